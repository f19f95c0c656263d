using System;
using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp
{
	public partial class Task : System.ICloneable
	{
		/// <summary>
		/// Both ends start as NaN and stay NaN for any style code the switches do not list, so an
		/// unknown code makes the method return false. mStyleFrom and mStyleTo are read
		/// independently and may pick the same field. Date cases use only the date part of the
		/// chosen field.
		/// </summary>
		public static bool SetDrawStartFinish(Task mTask, out double mStart, out double mFinish, int mStyleFrom, int mStyleTo, float mStep, bool mShowDeadline)		
		{
			mStart = double.NaN;
			mFinish = double.NaN;
			switch (mStyleFrom)
			{
				#region >>>>> Custom_Start1-9 <<<<<
				// Each date case subtracts ProjectStart from the chosen field's date; for example,
				// a field dated 5 days after ProjectStart gives 5, and a date before ProjectStart
				// gives a negative offset.
				case 52:
					mStart = (mTask.Start1.Date - mTask.ProjectStart).TotalDays;
					break;
				case 55:
					mStart = (mTask.Start2.Date - mTask.ProjectStart).TotalDays;
					break;
				case 58:
					mStart = (mTask.Start3.Date - mTask.ProjectStart).TotalDays;
					break;
				case 61:
					mStart = (mTask.Start4.Date - mTask.ProjectStart).TotalDays;
					break;
				case 64:
					mStart = (mTask.Start5.Date - mTask.ProjectStart).TotalDays;
					break;
				case 282:
					mStart = (mTask.Start6.Date - mTask.ProjectStart).TotalDays;
					break;
				case 284:
					mStart = (mTask.Start7.Date - mTask.ProjectStart).TotalDays;
					break;
				case 286:
					mStart = (mTask.Start8.Date - mTask.ProjectStart).TotalDays;
					break;
				case 288:
					mStart = (mTask.Start9.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
				#region >>>>> Custom_Finish1-9 <<<<<
				// Finish-type fields are also accepted for the start end of the bar; the switch
				// only chooses which date is used, not which end it becomes.
				case 53:
					mStart = (mTask.Finish1.Date - mTask.ProjectStart).TotalDays;
					break;
				case 56:
					mStart = (mTask.Finish2.Date - mTask.ProjectStart).TotalDays;
					break;
				case 59:
					mStart = (mTask.Finish3.Date - mTask.ProjectStart).TotalDays;
					break;
				case 62:
					mStart = (mTask.Finish4.Date - mTask.ProjectStart).TotalDays;
					break;
				case 65:
					mStart = (mTask.Finish5.Date - mTask.ProjectStart).TotalDays;
					break;
				case 283:
					mStart = (mTask.Finish6.Date - mTask.ProjectStart).TotalDays;
					break;
				case 285:
					mStart = (mTask.Finish7.Date - mTask.ProjectStart).TotalDays;
					break;
				case 287:
					mStart = (mTask.Finish8.Date - mTask.ProjectStart).TotalDays;
					break;
				case 289:
					mStart = (mTask.Finish9.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
				#region >>>>> Other Dates <<<<<
				case 37:
					mStart = (mTask.EarlyStart.Date - mTask.ProjectStart).TotalDays;
					break;
				case 38:
					mStart = (mTask.EarlyFinish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 39:
					mStart = (mTask.LateStart.Date - mTask.ProjectStart).TotalDays;
					break;
				case 40:
					mStart = (mTask.LateFinish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 32:
					mStart = (mTask.ActualStart.Date - mTask.ProjectStart).TotalDays;
					// Progress point along the actual duration. For example, an actual start 2 days
					// after the project start, a 10-day actual duration and 30% complete give 2 + 10 *
					// 30 / 100 = 5 days.
					mStart += (double)mTask.ActualDuration.Duration * (double)mTask.PercentComplete.Percent / 100;
					break;
				// Takes the actual start alone, without the progress offset added in the case
				// above.
				case 41:
					mStart = (mTask.ActualStart.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
				#region >>>>> Metrics / Slack <<<<<
				// Metrics values are copied as numbers that are already offsets, with no
				// subtraction of ProjectStart.
				case 35:
					mStart = mTask.Metrics.Start;
					break;										
				case 36:
					mStart = mTask.Metrics.Finish;
					break;			
				// The start moves back by the total slack only when that slack is negative; with
				// zero or positive slack mStart stays NaN and the method returns false. Any
				// fraction of the slack is dropped by the int cast.
				case 116:
					if( mTask.TotalSlack.Duration < 0 )
					{
						mStart = (mTask.AddDays(mTask.Start.Date, (int)mTask.TotalSlack.Duration) - mTask.ProjectStart).TotalDays;
					}
					break;
				// Both codes read the same value.
				case 119:
				case 372:
					mStart = mTask.Metrics.CompleteThrough;
					break;								
				case 437:
					mStart = mTask.Metrics.Deadline;
					break;	
				#endregion
				#region >>> Baseline Start and Finish Values <<<		
				case 43:
					mStart = mTask.Metrics.BaselineStart;
					break;	
				case 44:
					mStart = mTask.Metrics.BaselineFinish;
					break;
				#endregion					
				#region >>>> Baseline 1-10 <<<<
				case 482:
					mStart = (mTask.Baseline1Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 483:
					mStart = (mTask.Baseline1Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 493:
					mStart = (mTask.Baseline2Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 494:
					mStart = (mTask.Baseline2Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 504:
					mStart = (mTask.Baseline3Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 505:
					mStart = (mTask.Baseline3Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 515:
					mStart = (mTask.Baseline4Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 516:
					mStart = (mTask.Baseline4Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 526:
					mStart = (mTask.Baseline5Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 527:
					mStart = (mTask.Baseline5Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 544:
					mStart = (mTask.Baseline6Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 545:
					mStart = (mTask.Baseline6Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 555:
					mStart = (mTask.Baseline7Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 556:
					mStart = (mTask.Baseline7Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 566:
					mStart = (mTask.Baseline8Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 567:
					mStart = (mTask.Baseline8Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 577:
					mStart = (mTask.Baseline9Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 578:
					mStart = (mTask.Baseline9Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 588:
					mStart = (mTask.Baseline10Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 589:
					mStart = (mTask.Baseline10Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
			}
			
			// The end switch repeats the start switch's cases, except for the slack cases: 21 and
			// 22 appear only here and 116 appears only above, so 116 is not accepted as an end and
			// 21 and 22 are not accepted as a start.
			switch (mStyleTo)
			{
				#region >>>>> Custom_Start1-9 <<<<<
				case 52:
					mFinish = (mTask.Start1.Date - mTask.ProjectStart).TotalDays;
					break;
				case 55:
					mFinish = (mTask.Start2.Date - mTask.ProjectStart).TotalDays;
					break;
				case 58:
					mFinish = (mTask.Start3.Date - mTask.ProjectStart).TotalDays;
					break;
				case 61:
					mFinish = (mTask.Start4.Date - mTask.ProjectStart).TotalDays;
					break;
				case 64:
					mFinish = (mTask.Start5.Date - mTask.ProjectStart).TotalDays;
					break;
				case 282:
					mFinish = (mTask.Start6.Date - mTask.ProjectStart).TotalDays;
					break;
				case 284:
					mFinish = (mTask.Start7.Date - mTask.ProjectStart).TotalDays;
					break;
				case 286:
					mFinish = (mTask.Start8.Date - mTask.ProjectStart).TotalDays;
					break;
				case 288:
					mFinish = (mTask.Start9.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
				#region >>>>> Custom_Finish1-9 <<<<<
				case 53:
					mFinish = (mTask.Finish1.Date - mTask.ProjectStart).TotalDays;
					break;
				case 56:
					mFinish = (mTask.Finish2.Date - mTask.ProjectStart).TotalDays;
					break;
				case 59:
					mFinish = (mTask.Finish3.Date - mTask.ProjectStart).TotalDays;
					break;
				case 62:
					mFinish = (mTask.Finish4.Date - mTask.ProjectStart).TotalDays;
					break;
				case 65:
					mFinish = (mTask.Finish5.Date - mTask.ProjectStart).TotalDays;
					break;
				case 283:
					mFinish = (mTask.Finish6.Date - mTask.ProjectStart).TotalDays;
					break;
				case 285:
					mFinish = (mTask.Finish7.Date - mTask.ProjectStart).TotalDays;
					break;
				case 287:
					mFinish = (mTask.Finish8.Date - mTask.ProjectStart).TotalDays;
					break;
				case 289:
					mFinish = (mTask.Finish9.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
				#region >>>>> Other Dates <<<<<
				case 37:
					mFinish = (mTask.EarlyStart.Date - mTask.ProjectStart).TotalDays;
					break;
				case 38:
					mFinish = (mTask.EarlyFinish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 39:
					mFinish = (mTask.LateStart.Date - mTask.ProjectStart).TotalDays;
					break;
				case 40:
					mFinish = (mTask.LateFinish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 32:
					mFinish = (mTask.ActualStart.Date - mTask.ProjectStart).TotalDays;
					// The same progress point as in the start switch: the actual start offset plus
					// ActualDuration times PercentComplete over 100.
					mFinish += (double)mTask.ActualDuration.Duration * (double)mTask.PercentComplete.Percent / 100;
					break;
				case 41:
					mFinish = (mTask.ActualStart.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion
				#region >>>>> Metrics / Slack <<<<<
				// Extends the finish by FreeSlack whatever its sign, unlike the next case, which
				// applies TotalSlack only when it is positive and otherwise leaves mFinish NaN.
				case 21:
					mFinish = (mTask.AddDays(mTask.Finish.Date, (int)mTask.FreeSlack.Duration) - mTask.ProjectStart).TotalDays;
					break;										
				case 22:
					if( mTask.TotalSlack.Duration > 0 )
					{
						mFinish = (mTask.AddDays(mTask.Finish.Date, (int)mTask.TotalSlack.Duration) - mTask.ProjectStart).TotalDays;
					}
					break;
				case 35:
					mFinish = mTask.Metrics.Start;
					break;										
				case 36:
					mFinish = mTask.Metrics.Finish;
					break;										
				case 119:
				case 372:
					mFinish = mTask.Metrics.CompleteThrough;
					break;								
				case 437:
					mFinish = mTask.Metrics.Deadline;
					break;
				#endregion
				#region >>> Baseline Start and Finish Values <<<		
				case 43:
					mFinish = mTask.Metrics.BaselineStart;
					break;	
				case 44:
					mFinish = mTask.Metrics.BaselineFinish;
					break;	
				#endregion	
				#region >>>> Baseline 1-10 <<<<
				case 482:
					mFinish = (mTask.Baseline1Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 483:
					mFinish = (mTask.Baseline1Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 493:
					mFinish = (mTask.Baseline2Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 494:
					mFinish = (mTask.Baseline2Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 504:
					mFinish = (mTask.Baseline3Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 505:
					mFinish = (mTask.Baseline3Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 515:
					mFinish = (mTask.Baseline4Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 516:
					mFinish = (mTask.Baseline4Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 526:
					mFinish = (mTask.Baseline5Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 527:
					mFinish = (mTask.Baseline5Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 544:
					mFinish = (mTask.Baseline6Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 545:
					mFinish = (mTask.Baseline6Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 555:
					mFinish = (mTask.Baseline7Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 556:
					mFinish = (mTask.Baseline7Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 566:
					mFinish = (mTask.Baseline8Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 567:
					mFinish = (mTask.Baseline8Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 577:
					mFinish = (mTask.Baseline9Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 578:
					mFinish = (mTask.Baseline9Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				case 588:
					mFinish = (mTask.Baseline10Start.Date - mTask.ProjectStart).TotalDays;
					break;
				case 589:
					mFinish = (mTask.Baseline10Finish.Date - mTask.ProjectStart).TotalDays;
					break;
				#endregion	
			}
			
			// A deadline-to-deadline bar is dropped when deadlines are not to be shown; other
			// style pairs ignore mShowDeadline.
			if (mShowDeadline == false && mStyleFrom == 437 && mStyleFrom == mStyleTo)
			{
				mStart = double.NaN;
				mFinish = double.NaN;
			}
			
			// When two different style codes land on the same offset, the bar would have zero
			// length, so both ends are cleared unless the task is a milestone. NaN never equals
			// NaN, so ends that are already unset are not affected here.
			if (mStyleFrom != mStyleTo && mStart == mFinish && (bool)mTask.Milestone == false )
			{
				if (mStyleFrom != 437 || mStyleFrom != mStyleTo)
				{
					mStart = double.NaN;
					mFinish = double.NaN;
				}
			}

			// A bar that lies wholly before ProjectStart is hidden; a bar with only its start
			// negative is kept and drawn from that negative offset.
			if (mStart < 0 && mFinish < 0 )
			{
				mStart = double.NaN;
				mFinish = double.NaN;
			}
			
			// Scaling converts days into drawing units; for example, 3 days with mStep 20 gives
			// 60.
			if (!double.IsNaN(mStart))
			{
				mStart *= mStep;				
			}

			if (!double.IsNaN(mFinish))
			{
				mFinish *= mStep;
			}
			
			// True only when both ends are numbers, meaning a bar can be drawn.
			return !(double.IsNaN(mStart) || double.IsNaN(mFinish));
		}
		
		/// <summary>
		/// Works from the StartDate and FinishDate passed in rather than from a style code, and
		/// writes ProjectStart on this task as a side effect; the static overload reads that same
		/// field through mTask.ProjectStart.
		/// </summary>
		public bool SetDrawStartFinish(out double mStart, out double mFinish, DateTime StartDate, DateTime FinishDate, float mStep , ViewData mView)
		{
			mStart = double.NaN;
			mFinish = double.NaN;

			// ProjectStart is reset to the midnight of the header start date on every call, so
			// offsets here count from the beginning of that day.
			this.ProjectStart = this.ParentFile.ProjectHeader.StartDate.Date;
			// Times are snapped to day boundaries only when the bottom timescale tier uses hours
			// or a unit ordered before hours in UnitsTypes.
			if( mView.Timescale.BottomTier.Units <= UnitsTypes.Hours)
			{	
				// A start before the default start hour, or exactly at the default start time,
				// moves to midnight; for example, with a default start of 08:00, a start of
				// 08:00:00 becomes 00:00, while 08:30 keeps its time.
				if (StartDate.Hour < this.ParentFile.DateTimeSettings.DefaultStartTimeAsDate.Hour ||
				    (StartDate.Hour == this.ParentFile.DateTimeSettings.DefaultStartTimeAsDate.Hour && 
				     StartDate.Minute == this.ParentFile.DateTimeSettings.DefaultStartTimeAsDate.Minute &&
				     StartDate.Second == this.ParentFile.DateTimeSettings.DefaultStartTimeAsDate.Second ) )
				{
					StartDate = StartDate.Date;
				}

				// Only the hour is compared, so with a default end of 17:00 any finish from 17:00
				// to 23:59 moves to the next midnight, while 16:59 keeps its time.
				if (FinishDate.Hour >= this.ParentFile.DateTimeSettings.DefaultEndTimeAsDate.Hour)
				{
					FinishDate = FinishDate.Date.AddDays(1);
				}
			}
			// Time-of-day parts that were not snapped remain as fractions of a day; for example,
			// 12:00 on the day after ProjectStart gives 1.5.
			mStart = (StartDate - this.ProjectStart).TotalDays;
			mFinish = (FinishDate - this.ProjectStart).TotalDays;

			if (!double.IsNaN(mStart))
			{
				mStart *= mStep; 
			}

			if (!double.IsNaN(mFinish))
			{
				mFinish *= mStep;
				// The scaled finish is pulled in by one unit only when the bar is longer than one
				// unit; for example, 60 to 100 becomes 60 to 99, while 60 to 60.5 is left alone.
				if( mFinish > mStart + 1)
				{
					mFinish--;
				}
			}

			return !(double.IsNaN(mStart) || double.IsNaN(mFinish));

		}
		
		/// <summary>
		/// Uses Metrics.Start and Metrics.Finish as they stand, with no style lookup; the
		/// both-negative rule and the scaling match the public static overload.
		/// </summary>
		private bool SetDrawStartFinish(Task mTask, out double mStart, out double mFinish, float mStep)		
		{
			mStart = mTask.Metrics.Start;
			mFinish = mTask.Metrics.Finish;
			
			if (mStart < 0 && mFinish < 0 )
			{
				mStart = double.NaN;
				mFinish = double.NaN;
			}
			
			if (!double.IsNaN(mStart))
			{
				mStart *= mStep;
			}

			if (!double.IsNaN(mFinish))
			{
				mFinish *= mStep;
			}
			
			return !(double.IsNaN(mStart) || double.IsNaN(mFinish));
		}

		public static bool CheckStyleGantt(Task mTask, long mShowType, long mHideType)
		{
			return 
				CheckStyleGanttShow(mTask, mShowType) &&
				CheckStyleGanttHide(mTask, mHideType);
		}
		
		/// <summary>
		/// Every set bit in mType adds one condition the task must meet: mResult starts true, any
		/// failing condition clears it, and no check returns early, so all of them run. With mType
		/// 0 the task passes unless HideBar is set, and conflicting bits such as 8 and 16 together
		/// reject every task.
		/// </summary>
		public static bool CheckStyleGanttShow(Task mTask, long mType)
		{
			bool mResult = true;
			
			if ((mType & 8L) == 8L)		
			{
				if (mTask.Critical.Bool == false)
				{
					mResult = false;
				}
			}

			if ((mType & 16L) == 16L)		
			{
				if (mTask.Critical.Bool == true)
				{
					mResult = false;
				}
			}

			// Bit 1 rejects summaries, milestones, subprojects and the task with UniqueID 0.
			if ((mType & 1L) == 1L)
			{
				if (mTask.Summary.Bool == true ||
				    mTask.Milestone.Bool == true ||
				    mTask.IsSubproject == true ||
				    mTask.UniqueID == 0 )
				{
					mResult = false;
				}	
			}
			
			// Bit 2 passes only milestones that are not summaries.
			if ((mType & 2L) == 2L)
			{
				if (mTask.Milestone.Bool == false ||
				    mTask.Summary.Bool == true)
				{
					mResult = false;
				}	
			}
			
			// Because && binds tighter than ||, bit 4 rejects a task with a negative UniqueID, or
			// one that is not a summary, not a subproject and has a nonzero UniqueID; summaries,
			// subprojects and UniqueID 0 pass unless their UniqueID is negative.
			if ((mType & 4L) == 4L)
			{
				if (mTask.Summary.Bool == false &&
				    mTask.UniqueID != 0 &&
				    mTask.IsSubproject == false ||
				    mTask.UniqueID < 0)
				{
					mResult = false;
				}	
			}
			
			// Passes only the task with UniqueID 0 or subprojects.
			if ((mType & 134217728L) == 134217728L)
			{
				if (mTask.UniqueID != 0 &&
				    mTask.IsSubproject == false)
				{
					mResult = false;
				}
			}

			// Passes only tasks with a negative UniqueID.
			if ((mType & 1099511627776L) == 1099511627776L)
			{
				if (mTask.UniqueID >= 0)
				{
					mResult = false;					
				}
			}
			
			// Requires at least one entry in Splits.
			if ((mType & 268435456L) == 268435456L)
			{
				if (mTask.Splits.Count == 0)
				{
					mResult = false;					
				}
			}

			if ((mType & 32L) == 32L)
			{
				if (mTask.Marked.Bool == false)
				{
					mResult = false;
				}
			}

			if ((mType & 536870912L) == 536870912L)
			{
				if (mTask.ExternalTask.Bool == false)
				{
					mResult = false;
				}
			}
	
			// Each bit from here through Flag20 requires the matching flag to be set; the bits are
			// not in flag order, so Flag11 through Flag20 use higher bits than Flag10.
			if ((mType & 65536L) == 65536L)
			{
				if (mTask.Flag1.Bool == false)
				{
					mResult = false;
				}
			}
			
			if ((mType & 131072L) == 131072L)
			{
				if (mTask.Flag2.Bool == false)
				{
					mResult = false;
				}
			}

			if ((mType & 262144L) == 262144L)
			{
				if (mTask.Flag3.Bool == false)
				{
					mResult = false;
				}
			}
			
			if ((mType & 524288L) == 524288L)
			{
				if (mTask.Flag4.Bool == false)
				{
					mResult = false;
				}
			}
				
			if ((mType & 1048576L) == 1048576L)
			{
				if (mTask.Flag5.Bool == false)
				{
					mResult = false;
				}
			}
								
			if ((mType & 2097152L) == 2097152L)
			{
				if (mTask.Flag6.Bool == false)
				{
					mResult = false;
				}
			}
				
			if ((mType & 4194304L) == 4194304L)
			{
				if (mTask.Flag7.Bool == false)
				{
					mResult = false;
				}
			}
			
			if ((mType & 8388608L) == 8388608L)
			{
				if (mTask.Flag8.Bool == false)
				{
					mResult = false;
				}
			}
				
			if ((mType & 16777216L) == 16777216L)
			{
				if (mTask.Flag9.Bool == false)
				{
					mResult = false;
				}
			}
	
			if ((mType & 33554432L) == 33554432L)
			{
				if (mTask.Flag10.Bool == false)
				{
					mResult = false;
				}
			}

			if ((mType & 1073741824L) == 1073741824L)
			{
				if (mTask.Flag11.Bool == false)
				{
					mResult = false;
				}
			}
			
			if ((mType & 2147483648L) == 2147483648L)
			{
				if (mTask.Flag12.Bool == false)
				{
					mResult = false;
				}
			}
			
			if ((mType & 4294967296L) == 4294967296L)
			{
				if (mTask.Flag13.Bool == false)
				{
					mResult = false;
				}	
			}

			if ((mType & 8589934592L) == 8589934592L)
			{
				if (mTask.Flag14.Bool == false)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 17179869184L) == 17179869184L)
			{
				if (mTask.Flag15.Bool == false)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 34359738368L) == 34359738368L)
			{
				if (mTask.Flag16.Bool == false)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 68719476736L) == 68719476736L)
			{
				if (mTask.Flag17.Bool == false)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 137438953472L) == 137438953472L)
			{
				if (mTask.Flag18.Bool == false)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 274877906944L) == 274877906944L)
			{
				if (mTask.Flag19.Bool == false)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 549755813888L) == 549755813888L)
			{
				if (mTask.Flag20.Bool == false)
				{
					mResult = false;
				}	
			}

			// This bit, and the bits 2199023255552, 4398046511104, 35184372088832 and
			// 1125899906842624 below, reject every task outright, whatever its fields.
			if ((mType & 67108864L) == 67108864L)
			{
				mResult = false;
			}

			if ((mType & 2199023255552L) == 2199023255552L)
			{
				mResult = false;
			}

			if ((mType & 4398046511104L) == 4398046511104L)
			{
				mResult = false;
			}
			
			if ((mType & 17592186044416L) == 17592186044416L)
			{
				// A missing TaskMode counts as failing, and null is tested first so
				// TaskMode.TaskMode is never read from null.
				if (mTask.TaskMode == null || mTask.TaskMode.TaskMode == MPPTaskModeEnum.MANUALLY_SCHEDULED)
				{
					mResult = false;
				}	
			}
			
			if ((mType & 8796093022208L) == 8796093022208L)
			{
				// Unlike TaskMode, a missing Active passes; the task is rejected only when Active
				// is present and false.
				if (mTask.Active != null && mTask.Active.Bool == false)
				{
					mResult = false;
				}	
			}
			
			// The placeholder tests treat a null field as passing, so only a present false value
			// rejects.
			if ((mType & 562949953421312L) == 562949953421312L)
			{
				if (mTask.Placeholder != null && mTask.Placeholder.Bool == false)
				{
					mResult = false;
				}	
			}
			
			// Fails when either Placeholder or PlaceholderDuration is present and false; the next
			// two bits do the same with PlaceholderStart and PlaceholderFinish.
			if ((mType & 281474976710656L) == 281474976710656L)
			{
				if ((mTask.Placeholder != null && mTask.Placeholder.Bool == false) ||
				    (mTask.PlaceholderDuration != null && mTask.PlaceholderDuration.Bool == false))
				{
					mResult = false;
				}	
			}

			if ((mType & 70368744177664L) == 70368744177664L)
			{
				if ((mTask.Placeholder != null && mTask.Placeholder.Bool == false) ||
				    (mTask.PlaceholderStart != null && mTask.PlaceholderStart.Bool == false))
				{
					mResult = false;
				}	
			}

			if ((mType & 140737488355328L) == 140737488355328L)
			{
				if ((mTask.Placeholder != null && mTask.Placeholder.Bool == false) ||
				    (mTask.PlaceholderFinish != null && mTask.PlaceholderFinish.Bool == false))
				{
					mResult = false;
				}	
			}

			if ((mType & 35184372088832L) == 35184372088832L)
			{
				mResult = false;
			}
			
			if ((mType & 1125899906842624L) == 1125899906842624L)
			{
				mResult = false;
			}

			// HideBar rejects the task for any mType, including 0.
			if (mTask.HideBar.Bool)
			{
				mResult = false;
			}

			return mResult;
		}
	}
}
