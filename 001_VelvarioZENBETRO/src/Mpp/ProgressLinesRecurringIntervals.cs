/*
 * Builds the list of dates on which progress lines recur, from a begin date up to, but not
 * including, the project's status date, or its finish date when no status date is set. The outer
 * class holds a choice of daily, weekly or monthly pattern, one settings object per pattern and a
 * begin-at object, all created by the constructor from the same MPPFile. The Date getter reads
 * only the settings of the chosen pattern. It walks a midnight-based day counter forward, jumping
 * whole weeks or months between occurrences. Four static helpers find the first or last working or
 * non-working day of a month for the named calendar.
 */
namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for ProgressLinesRecurringIntervals.
	/// </summary>
	public class ProgressLinesRecurringIntervals
	{
		public enum RecurringValueEnum
			{
				Daily = 0,
				Weekly = 1,
				Monthly = 2
			}
		private bool					mStatus;
		private RecurringValueEnum		mValue;
		private RecurringDaily			mIntervalDaily;
		private RecurringWeekly			mIntervalWeekly;
		private RecurringMonthly		mIntervalMonthly;
		private RecurringBeginAt		mBeginAt;

		private MPPFile					mFile;
		public bool Status
		{
			get {return mStatus;}
			set {mStatus=value;}
		}

		public RecurringValueEnum Value
		{
			get {return mValue;}
			set {mValue=value;}
		}
		
		public RecurringDaily IntervalDaily
		{
			get {return mIntervalDaily;}
			set {mIntervalDaily=value;}
		}
		public RecurringWeekly IntervalWeekly
		{
			get {return mIntervalWeekly;}
			set {mIntervalWeekly=value;}
		}
		public RecurringMonthly IntervalMonthly
		{
			get {return mIntervalMonthly;}
			set {mIntervalMonthly=value;}
		}
		public RecurringBeginAt BeginAt
		{
			get {return mBeginAt;}
			set {mBeginAt=value;}
		}
		public MPPFile File
		{
			get {return mFile;}
			set {mFile=value;}
		}
		/// <summary>
		/// Recomputes the list on every read, so a changed setting shows at once. The ArrayList
		/// holds boxed DateTime values, and every branch returns an empty list when begin is on or
		/// after end.
		/// </summary>
		public System.Collections.ArrayList Date
		{
			get
			{
				System.Collections.ArrayList	result=new System.Collections.ArrayList();
				System.DateTime					begin;
				System.DateTime					end;
				System.DateTime					counter;
				int								dailyCountEvery;
				int								dailyNightShiftCountEvery;
				System.DateTime					lastMonday;
				bool							foundLastMonday;
				System.DateTime					firstNonWorkingDayofMonth;
				System.DateTime					lastNonWorkingDayofMonth;
				System.DateTime					firstWorkingDayofMonth;
				System.DateTime					lastWorkingDayofMonth;
				int								countWhen;			
				// Both ends are cut to midnight so that the day-by-day comparisons ignore the time
				// of day.
				begin=new System.DateTime(BeginAt.Date.Year,BeginAt.Date.Month,BeginAt.Date.Day,0,0,0);
				end=new System.DateTime(mFile.ProjectHeader.DateStatus.Year,mFile.ProjectHeader.DateStatus.Month,mFile.ProjectHeader.DateStatus.Day,0,0,0);
				// A DateStatus in year 1, the DateTime.MinValue year, is treated as no status
				// date, and the project finish date becomes the end. Every loop stops before end,
				// so the end day itself is never added.
				if (end.Year==System.DateTime.MinValue.Year)
					end=new System.DateTime(mFile.ProjectHeader.FinishDate.Year,mFile.ProjectHeader.FinishDate.Month,mFile.ProjectHeader.FinishDate.Day,0,0,0);

				counter=new System.DateTime(begin.Year,begin.Month,begin.Day,0,0,0);

				switch (Value)
				{
					case RecurringValueEnum.Daily:
						switch (IntervalDaily.Day)
						{
							// Example: begin Jan 1, end Jan 8 and Every 3 give Jan 1, 4 and 7.
							case RecurringDaily.RecurringDailyEnum.DAY:
								while (System.DateTime.Compare(counter,end)<0)
								{
									result.Add(counter);
									counter=counter.AddDays((int) IntervalDaily.Every);
								}
								break;
							// Workdays follow the calendar name alone: Saturday and Sunday are off
							// under Standard, only Sunday under Night Shift, and no day under 24
							// Hours. Any other name adds no dates.
							case RecurringDaily.RecurringDailyEnum.WORKDAY:
								switch (mFile.ProjectHeader.Calendar)
								{
									case "Standard":
										// The count starts at Every, so the begin day is always
										// added, even on a weekend. After each hit it drops to 0
										// and only workdays raise it again. Example, Every 2 from
										// a Monday: Monday, Wednesday, Friday, then the next
										// Tuesday.
										dailyCountEvery=(int) IntervalDaily.Every;
										while (System.DateTime.Compare(counter,end)<0)
										{
											if (counter.DayOfWeek!=System.DayOfWeek.Saturday && counter.DayOfWeek!=System.DayOfWeek.Sunday)
												if (dailyCountEvery!=(int) IntervalDaily.Every)
													dailyCountEvery++;
											if (dailyCountEvery==(int) IntervalDaily.Every)
											{
												result.Add(counter);
												dailyCountEvery=0;
											}
											counter=counter.AddDays(1);
										}
										break;
									case "Night Shift":
										// Same counting as Standard, except that only Sunday
										// leaves the count unchanged.
										dailyNightShiftCountEvery=(int) IntervalDaily.Every;
										while (System.DateTime.Compare(counter,end)<0)
										{
											if (counter.DayOfWeek!=System.DayOfWeek.Sunday)
												if (dailyNightShiftCountEvery!=(int) IntervalDaily.Every)
													dailyNightShiftCountEvery++;
											if (dailyNightShiftCountEvery==(int) IntervalDaily.Every)
											{
												result.Add(counter);
												dailyNightShiftCountEvery=0;
											}
											counter=counter.AddDays(1);
										}
										break;
									case "24 Hours":
										// Every day counts as a workday here, so this steps like
										// the plain daily case.
										while (System.DateTime.Compare(counter,end)<0)
										{
											result.Add(counter);
											counter=counter.AddDays((int) IntervalDaily.Every);
										}
										break;
								}
								break;
						}
						break;
					case RecurringValueEnum.Weekly:
						// The loop walks one day at a time and adds each ticked weekday. On the
						// day before the start's weekday comes round again, it jumps (Every-1)
						// extra weeks. For example, with Every=2 and a Wednesday start, after
						// each Tuesday it skips 7 days.
						while (System.DateTime.Compare(counter,end)<0)
						{
							// A date has one weekday, so it matches at most one of these checks
							// and is added at most once.
							if (IntervalWeekly.Mon)
								if (counter.DayOfWeek==System.DayOfWeek.Monday)
									result.Add(counter);
							if (IntervalWeekly.Tue)
								if (counter.DayOfWeek==System.DayOfWeek.Tuesday)
									result.Add(counter);
							if (IntervalWeekly.Wed)
								if (counter.DayOfWeek==System.DayOfWeek.Wednesday)
									result.Add(counter);
							if (IntervalWeekly.Thu)
								if (counter.DayOfWeek==System.DayOfWeek.Thursday)
									result.Add(counter);
							if (IntervalWeekly.Fri)
								if (counter.DayOfWeek==System.DayOfWeek.Friday)
									result.Add(counter);
							if (IntervalWeekly.Sat)
								if (counter.DayOfWeek==System.DayOfWeek.Saturday)
									result.Add(counter);
							if (IntervalWeekly.Sun)
								if (counter.DayOfWeek==System.DayOfWeek.Sunday)
									result.Add(counter);
							if (counter.AddDays(1).DayOfWeek==begin.DayOfWeek)
								counter=counter.AddDays(((int) IntervalWeekly.Every-1)*7);
							counter=counter.AddDays(1);
						}
						break;
					case RecurringValueEnum.Monthly:
						// DAY picks a fixed day number every DayEvery months. THE picks an nth or
						// last weekday, day, workday or non-working day every Every months.
						switch (IntervalMonthly.Value)
						{
							case RecurringMonthly.ValueEnum.DAY:
								while (System.DateTime.Compare(counter,end)<0)
								{
									// Months shorter than DayValue add no date; for example,
									// DayValue 30 skips February.
									if (counter.Day==IntervalMonthly.DayValue)
										result.Add(counter);
									// On a month's last day the counter moves DayEvery-1 months on
									// and then to that month's last day, so the increment below
									// lands on a 1st. AddMonths clamps, so Jan 31 plus one month
									// is Feb 28 or 29, and the second step restores the
									// end-of-month position. Example: DayEvery 2, DayValue 15 and
									// begin Jan 10 give Jan 15, then a jump to Mar 1 and Mar 15.
									if (counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
									{
										counter=counter.AddMonths((int) IntervalMonthly.DayEvery-1);
										counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
									}
									counter=counter.AddDays(1);
								}
								break;
							case RecurringMonthly.ValueEnum.THE:
								switch (IntervalMonthly.Type)
								{
									case RecurringMonthly.TypeEnum.MONDAY:
									case RecurringMonthly.TypeEnum.TUESDAY:
									case RecurringMonthly.TypeEnum.WEDNESDAY:
									case RecurringMonthly.TypeEnum.THURSDAY:
									case RecurringMonthly.TypeEnum.FRIDAY:
									case RecurringMonthly.TypeEnum.SATURDAY:
									case RecurringMonthly.TypeEnum.SUNDAY:
										switch (IntervalMonthly.When)
										{
											case RecurringMonthly.WhenEnum.FIRST:
											case RecurringMonthly.WhenEnum.SECOND:
											case RecurringMonthly.WhenEnum.THIRD:
											case RecurringMonthly.WhenEnum.FOURTH:
												// A start after the 1st moves the counter Every-1
												// months ahead and then to the first day of the
												// following month. Counting starts from there.
												countWhen=0;
												if (counter.Day!=1)
												{
													counter=counter.AddMonths((int) IntervalMonthly.Every-1);
													counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day+1);
												}
												while (System.DateTime.Compare(counter,end)<0)
												{
													// countWhen counts matches of the chosen weekday
													// from the 1st of the month onward.
													if ((int) counter.DayOfWeek==(int) IntervalMonthly.Type)
														countWhen++;
													// The nth match is added. The counter then skips to
													// the month's last day, Every-1 months on, so the
													// count restarts on the 1st of the next counted
													// month. Example: SECOND and TUESDAY with Every 1
													// add March's second Tuesday, and counting restarts
													// on April 1.
													if (countWhen==(int) IntervalMonthly.When)
													{
														result.Add(counter);
														countWhen=0;
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
												break;
											case RecurringMonthly.WhenEnum.LAST:
												// Remembers the latest matching weekday seen, which
												// at month end is the month's last one. It is added
												// only if one was seen, so a first month whose
												// matching weekdays all fall before begin adds
												// nothing.
												lastMonday=counter;
												foundLastMonday=false;
												while (System.DateTime.Compare(counter,end)<0)
												{
													if ((int) counter.DayOfWeek==(int) IntervalMonthly.Type)
													{
														lastMonday=counter;
														foundLastMonday=true;
													}
													if (counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														if (foundLastMonday)
															result.Add(lastMonday);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
												break;
										}
										break;
									case RecurringMonthly.TypeEnum.DAY:
										switch (IntervalMonthly.When)
										{
											case RecurringMonthly.WhenEnum.FIRST:
												while (System.DateTime.Compare(counter,end)<0)
												{
													// Acts only on the 1st, which is added, or on the
													// last day, which covers a mid-month start. Both go
													// to the month's end, then Every-1 months on and to
													// that month's end, so the increment lands on the
													// 1st Every months later. Example: Every 2 from Jan
													// 10 reaches Jan 31 and then adds Mar 1.
													if (counter.Day==1 || counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														if (counter.Day==1)
															result.Add(counter);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
												break;
											case RecurringMonthly.WhenEnum.LAST:
												while (System.DateTime.Compare(counter,end)<0)
												{
													// Adds each month's last day, then jumps Every-1
													// further months.
													if (counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														result.Add(counter);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
												break;
										}
										break;
									case RecurringMonthly.TypeEnum.WORKDAY:
										switch (IntervalMonthly.When)
										{
											case RecurringMonthly.WhenEnum.FIRST:
												while (System.DateTime.Compare(counter,end)<0)
												{
													// The helper returns a date in the counter's month.
													// If that date is not behind the counter, it is
													// added at once and the counter skips the rest of
													// the month, so a month is usually handled in one
													// pass. A start after the first workday waits for
													// the month's last day and adds nothing for that
													// month.
													firstWorkingDayofMonth=GetFirstWorkingDay(counter,mFile.ProjectHeader.Calendar);
													if (firstWorkingDayofMonth.Day>=counter.Day || counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														if (firstWorkingDayofMonth.Day>=counter.Day)
															result.Add(firstWorkingDayofMonth);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
											
												break;
											case RecurringMonthly.WhenEnum.LAST:
												while (System.DateTime.Compare(counter,end)<0)
												{
													// Here the test is whether the month's last workday
													// falls before end, not whether it has passed. When
													// it does not, the loop walks on until end, so that
													// final month adds nothing. The added date must
													// still be on or after the counter's day.
													lastWorkingDayofMonth=GetLastWorkingDay(counter,mFile.ProjectHeader.Calendar);
													if (System.DateTime.Compare(lastWorkingDayofMonth,end)<0 || counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														if (lastWorkingDayofMonth.Day>=counter.Day)
															result.Add(lastWorkingDayofMonth);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
												break;
										}
										break;
									case RecurringMonthly.TypeEnum.NONWORKINGDAY:
										switch (IntervalMonthly.When)
										{
											case RecurringMonthly.WhenEnum.FIRST:
												while (System.DateTime.Compare(counter,end)<0)
												{
													// Mirrors the first-workday case, using the first
													// Saturday or Sunday under Standard, or the first
													// Sunday under Night Shift.
													firstNonWorkingDayofMonth=GetFirstNonWorkingDay(counter,mFile.ProjectHeader.Calendar);
													if (firstNonWorkingDayofMonth.Day>=counter.Day || counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														if (firstNonWorkingDayofMonth.Day>=counter.Day)
															result.Add(firstNonWorkingDayofMonth);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
											break;
											case RecurringMonthly.WhenEnum.LAST:
												while (System.DateTime.Compare(counter,end)<0)
												{
													// Mirrors the last-workday case, using the month's
													// last non-working day.
													lastNonWorkingDayofMonth=GetLastNonWorkingDay(counter,mFile.ProjectHeader.Calendar);
													if (System.DateTime.Compare(lastNonWorkingDayofMonth,end)<0 || counter.Day==System.DateTime.DaysInMonth(counter.Year,counter.Month))
													{
														if (lastNonWorkingDayofMonth.Day>=counter.Day)
															result.Add(lastNonWorkingDayofMonth);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
														counter=counter.AddMonths((int) IntervalMonthly.Every-1);
														counter=counter.AddDays(System.DateTime.DaysInMonth(counter.Year,counter.Month)-counter.Day);
													}
													counter=counter.AddDays(1);
												}
												break;
										}
										break;
								}
								break;
						}
						break;
				}
				return result;
			}
		} //Date

		/// <summary>
		/// Walks forward from the 1st of the given month, keeping the input's time of day, and
		/// stops at the first Saturday or Sunday under Standard or Sunday under Night Shift. The
		/// loop also stops at the month's last day, and any other calendar name returns the 1st.
		/// </summary>
		private static System.DateTime GetFirstNonWorkingDay(System.DateTime dateTime,string calendar)
		{
			System.DateTime result=new System.DateTime(dateTime.Year,dateTime.Month,1,dateTime.Hour,dateTime.Minute,dateTime.Second);
			switch (calendar)
			{
				case "Standard":
					while (result.Day<System.DateTime.DaysInMonth(dateTime.Year,dateTime.Month))
					{
						if (result.DayOfWeek==System.DayOfWeek.Saturday || result.DayOfWeek==System.DayOfWeek.Sunday)
							break;
						else
							result=result.AddDays(1);
					}
					break;
				case "Night Shift":
					while (result.Day<System.DateTime.DaysInMonth(dateTime.Year,dateTime.Month))
					{
						if (result.DayOfWeek==System.DayOfWeek.Sunday)
							break;
						else
							result=result.AddDays(1);
					}
					break;
			}
			return result;
		}
		/// <summary>
		/// Walks back from the month's last day to the nearest Saturday or Sunday under Standard,
		/// or Sunday under Night Shift. The loop has no bound of its own, but any seven days
		/// contain a Sunday, so it ends within six steps. Other names return the last day.
		/// </summary>
		private static System.DateTime GetLastNonWorkingDay(System.DateTime dateTime,string calendar)
		{
			System.DateTime result=new System.DateTime(dateTime.Year,dateTime.Month,System.DateTime.DaysInMonth(dateTime.Year,dateTime.Month),dateTime.Hour,dateTime.Minute,dateTime.Second);
			switch (calendar)
			{
				case "Standard":
					while (true)
					{
						if (result.DayOfWeek==System.DayOfWeek.Saturday || result.DayOfWeek==System.DayOfWeek.Sunday)
							break;
						else
							result=result.AddDays(-1);
					}
					break;
				case "Night Shift":
					while (true)
					{
						if (result.DayOfWeek==System.DayOfWeek.Sunday)
							break;
						else
							result=result.AddDays(-1);
					}
					break;
			}
			return result;
		}
		/// <summary>
		/// Walks forward from the 1st past the calendar's days off. For example, a month starting
		/// on a Saturday gives the 3rd under Standard and the 1st under Night Shift. Other names
		/// return the 1st.
		/// </summary>
		private static System.DateTime GetFirstWorkingDay(System.DateTime dateTime,string calendar)
		{
			System.DateTime result=new System.DateTime(dateTime.Year,dateTime.Month,1,dateTime.Hour,dateTime.Minute,dateTime.Second);
			switch (calendar)
			{
				case "Standard":
					while (result.Day<System.DateTime.DaysInMonth(dateTime.Year,dateTime.Month))
					{
						if (result.DayOfWeek==System.DayOfWeek.Saturday || result.DayOfWeek==System.DayOfWeek.Sunday)
							result=result.AddDays(1);
						else
							break;
					}
					break;
				case "Night Shift":
					while (result.Day<System.DateTime.DaysInMonth(dateTime.Year,dateTime.Month))
					{
						if (result.DayOfWeek==System.DayOfWeek.Sunday)
							result=result.AddDays(1);
						else
							break;
					}
					break;
			}
			return result;
		}
		/// <summary>
		/// Walks back from the month's last day past the calendar's days off. A month ending on a
		/// Sunday gives the Friday before under Standard and the Saturday under Night Shift. Other
		/// names return the last day.
		/// </summary>
		private static System.DateTime GetLastWorkingDay(System.DateTime dateTime,string calendar)
		{
			System.DateTime result=new System.DateTime(dateTime.Year,dateTime.Month,System.DateTime.DaysInMonth(dateTime.Year,dateTime.Month),dateTime.Hour,dateTime.Minute,dateTime.Second);
			switch (calendar)
			{
				case "Standard":
					while (true)
					{
						if (result.DayOfWeek==System.DayOfWeek.Saturday || result.DayOfWeek==System.DayOfWeek.Sunday)
							result=result.AddDays(-1);
						else
							break;
					}
					break;
				case "Night Shift":
					while (true)
					{
						if (result.DayOfWeek==System.DayOfWeek.Sunday)
							result=result.AddDays(-1);
						else
							break;
					}
					break;
			}
			return result;
		}
		/// <summary>
		/// The defaults are a weekly pattern with no weekday ticked and a start at the project
		/// start date. RecurringBeginAt reads mFile.ProjectHeader, so a null file throws here.
		/// </summary>
		public ProgressLinesRecurringIntervals(MPPFile mFile)
		{
			this.mFile=mFile;
			Status=false;
			Value=RecurringValueEnum.Weekly;
			IntervalDaily=new RecurringDaily(mFile);
			IntervalWeekly=new RecurringWeekly(mFile);
			IntervalMonthly=new RecurringMonthly(mFile);
			BeginAt=new RecurringBeginAt(mFile);
		}
		/// <summary>
		/// Empty base class shared by the daily, weekly and monthly settings; it carries no state.
		/// </summary>
		public class Recurring
		{
			public Recurring()
			{}
		}
		/// <summary>
		/// Settings for the daily pattern: Every is the step in days, or in workdays when Day is
		/// WORKDAY.
		/// </summary>
		public class RecurringDaily:Recurring
		{
			public enum RecurringDailyEnum
				{
					DAY = 0,
					WORKDAY = 1
				}
			private EveryEnum				mEvery;
			private RecurringDailyEnum		mDay;
			private MPPFile					mFile;
			public EveryEnum Every
			{
				get {return mEvery;}
				set {mEvery=value;}
			}

			public RecurringDailyEnum Day
			{
				get {return mDay;}
				set {mDay=value;}
			}
			public MPPFile File
			{
				get {return mFile;}
				set {mFile=value;}
			}
			public RecurringDaily(MPPFile mFile)
			{
				this.mFile=mFile;
				mEvery=EveryEnum.EVERY;
				mDay=RecurringDailyEnum.DAY;
			}
		} //RecurringDaily
		/// <summary>
		/// Settings for the weekly pattern: the week step and one flag per weekday. Each set flag
		/// adds that weekday in every counted week.
		/// </summary>
		public class RecurringWeekly:Recurring
		{
			private EveryEnum				mEvery;
			private bool					mMon;
			private bool					mTue;
			private bool					mWed;
			private bool					mThu;
			private bool					mFri;
			private bool					mSat;
			private bool					mSun;
			private MPPFile					mFile;
			public EveryEnum Every
			{
				get {return mEvery;}
				set {mEvery=value;}
			}

			public bool Mon
			{
				get {return mMon;}
				set {mMon=value;}
			}
			public bool Tue
			{
				get {return mTue;}
				set {mTue=value;}
			}
			public bool Wed
			{
				get {return mWed;}
				set {mWed=value;}
			}
			public bool Thu
			{
				get {return mThu;}
				set {mThu=value;}
			}
			public bool Fri
			{
				get {return mFri;}
				set {mFri=value;}
			}
			public bool Sat
			{
				get {return mSat;}
				set {mSat=value;}
			}
			public bool Sun
			{
				get {return mSun;}
				set {mSun=value;}
			}
			public MPPFile File
			{
				get {return mFile;}
				set {mFile=value;}
			}
			
			public RecurringWeekly(MPPFile mFile)
			{
				this.mFile=mFile;
				mEvery=EveryEnum.EVERY;
				mMon=false;
				mThu=false;
				mWed=false;
				mThu=false;
				mFri=false;
				mSat=false;
				mSun=false;
			}
		}//RecurringWeekly
		/// <summary>
		/// Settings for the monthly pattern. DayValue and DayEvery are read only when Value is DAY;
		/// When, Type and Every are read only when Value is THE.
		/// </summary>
		public class RecurringMonthly:Recurring
		{
			/// <summary>
			/// The weekday members share System.DayOfWeek's numbers, Sunday 0 to Saturday 6,
			/// because the Date getter compares the two as ints.
			/// </summary>
			public enum TypeEnum
				{
					MONDAY = 1,
					TUESDAY = 2,
					WEDNESDAY = 3,
					THURSDAY = 4,
					FRIDAY = 5,
					SATURDAY = 6,
					SUNDAY = 0,
					DAY = 7,
					WORKDAY = 8,
					NONWORKINGDAY = 9
				}
			public enum ValueEnum
				{
					DAY = 1,
					THE = 0
				}
			/// <summary>
			/// FIRST to FOURTH are compared directly with the running weekday count, so they must
			/// stay 1 to 4. The day, workday and non-working-day types act only on FIRST and LAST.
			/// </summary>
			public enum WhenEnum
			{ 
				FIRST = 1,
				SECOND = 2,
				THIRD = 3,
				FOURTH = 4,
				LAST = 5
			}
			private MPPFile					mFile;
			private int						mDayValue;
			private ValueEnum				mValue;
			private EveryEnum				mDayEvery;
			private WhenEnum				mWhen;
			private TypeEnum				mType;
			private EveryEnum				mEvery;
			public MPPFile File 
			{
				get {return mFile;}
				set {mFile=value;}
			}
			public int DayValue
			{
				get {return mDayValue;}
				set {mDayValue=value;}
			}
			public ValueEnum Value
			{
				get {return mValue;}
				set {mValue=value;}
			}
			public EveryEnum DayEvery
			{
				get {return mDayEvery;}
				set {mDayEvery=value;}
			}
			public WhenEnum When
			{
				get {return mWhen;}
				set {mWhen=value;}
			}
			public TypeEnum Type
			{
				get {return mType;}
				set {mType=value;}
			}
			public EveryEnum Every
			{
				get {return mEvery;}
				set {mEvery=value;}
			}
			/// <summary>
			/// Defaults to day 1 of every month.
			/// </summary>
			public RecurringMonthly(MPPFile mFile)
			{
				this.mFile=mFile;
				mDayValue=1;
				mValue=ValueEnum.DAY;
				mDayEvery=EveryEnum.EVERY;
				mWhen=WhenEnum.FIRST;
				mType=TypeEnum.WORKDAY;
				mEvery=EveryEnum.EVERY;
			}
		} //RecurringMonthly
		/// <summary>
		/// Chooses where the date list starts: the project start date stored at construction, or a
		/// custom date.
		/// </summary>
		public class RecurringBeginAt
		{
			public enum ValueEnum
				{
					DATE_PROJECT_START = 1,
					DATE_CUSTOM = 0
				}
			private System.DateTime			mDateProjectStart;
			private System.DateTime			mDateCustom;
	
			private ValueEnum				mBegin;
			private MPPFile					mFile;
			public System.DateTime DateProjectStart
			{
				get {return mDateProjectStart;}
				set {mDateProjectStart=value;}
			}
			public System.DateTime DateCustom
			{
				get {return mDateCustom;}
				set {mDateCustom=value;}
			}
			public ValueEnum Begin
			{
				get {return mBegin;}
				set {mBegin=value;}
			}
			/// <summary>
			/// Any Begin value other than these two members falls back to the project start date.
			/// </summary>
			public System.DateTime Date
			{
				get
				{
					System.DateTime			result=DateProjectStart;
					switch (Begin)
					{
						case ValueEnum.DATE_PROJECT_START:
							result=DateProjectStart;
							break;
						case ValueEnum.DATE_CUSTOM:
							result=DateCustom;
							break;
					}
					return result;
				}
			}
			public MPPFile File
			{
				get {return mFile;}
				set {mFile=value;}
			}
			public RecurringBeginAt(MPPFile mFile)
			{
				this.mFile=mFile;
				mBegin=ValueEnum.DATE_PROJECT_START;
				// The start date is stored as a value, so a later change to the file's start date
				// is not seen until DateProjectStart is set again.
				mDateProjectStart=mFile.ProjectHeader.StartDate;
				// The custom date defaults to today at midnight.
				mDateCustom=System.DateTime.Today;
			}
		}//RecurringBeginAt

		/// <summary>
		/// Each member's number is the step that the Date getter casts to int: days for daily,
		/// weeks for weekly and months for monthly. EVERY adds no extra jump.
		/// </summary>
		public enum EveryEnum
			{
				EVERY = 1,
				EVERY_OTHER = 2,
				EVERY_3RD = 3,
				EVERY_4TH = 4,
				EVERY_5TH = 5,
				EVERY_6TH = 6,
				EVERY_7TH = 7,
				EVERY_8TH = 8,
				EVERY_9TH = 9,
				EVERY_10TH = 10,
				EVERY_11TH = 11,
				EVERY_12TH = 12
			}
	} //ProgressLinesRecurringIntervals
} //namespace Velvario.ZENBETRO.Mpp
