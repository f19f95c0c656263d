using System;
using System.Collections;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Zusammenfassung für Task.
	/// </summary>
	public partial class Task : ICloneable
	{
		/// <summary>
		/// Returns true unless some flag set in mType matches the task: each set bit whose
		/// condition holds forces false, and unset bits are ignored, so a zero mask returns true.
		/// For example, with NO_MILESTONE and NO_FLAG3 set, a non-summary milestone returns false
		/// even when Flag3 is clear.
		/// </summary>
		public static bool CheckStyleGanttHide(Task mTask, long mType)
		{
			bool mValue = true;
			if ((mType & (long)TaskTypeFilters.NOT_CRITICAL) == (long)TaskTypeFilters.NOT_CRITICAL)
				if (mTask.Critical.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.CRITICAL) == (long)TaskTypeFilters.CRITICAL)
				if (!mTask.Critical.Bool) mValue = false;
			// NO_SUMMARY_TASK also returns false for a task that is neither summary nor milestone,
			// for subproject tasks and for UniqueID 0.
			if ((mType & (long)TaskTypeFilters.NO_SUMMARY_TASK) == (long)TaskTypeFilters.NO_SUMMARY_TASK)
				if ((!mTask.Summary.Bool && !mTask.Milestone.Bool) || mTask.IsSubproject || mTask.UniqueID == 0) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_MILESTONE) == (long)TaskTypeFilters.NO_MILESTONE)
				if (mTask.Milestone.Bool && !mTask.Summary.Bool) mValue = false;
			// NO_TASK rejects summaries, UniqueID 0 and subprojects only when UniqueID is not
			// negative; negative IDs are caught only by NO_RECURRING below.
			if ((mType & (long)TaskTypeFilters.NO_TASK) == (long)TaskTypeFilters.NO_TASK)
				if (mTask.Summary.Bool || mTask.UniqueID == 0 || mTask.IsSubproject)
					if (mTask.UniqueID >= 0) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_PROJECT_SUMMARY) == (long)TaskTypeFilters.NO_PROJECT_SUMMARY)
				if (mTask.UniqueID == 0 || mTask.IsSubproject) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_RECURRING) == (long)TaskTypeFilters.NO_RECURRING)
				if (mTask.UniqueID < 0) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_SPLIT) == (long)TaskTypeFilters.NO_SPLIT)
				if (mTask.Splits.Count > 0) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_MARKED) == (long)TaskTypeFilters.NO_MARKED)
				if (mTask.Marked.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_EXTERNAL) == (long)TaskTypeFilters.NO_EXTERNAL)
				if (mTask.ExternalTask.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG1) == (long)TaskTypeFilters.NO_FLAG1)
				if (mTask.Flag1.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG2) == (long)TaskTypeFilters.NO_FLAG2)
				if (mTask.Flag2.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG3) == (long)TaskTypeFilters.NO_FLAG3)
				if (mTask.Flag3.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG4) == (long)TaskTypeFilters.NO_FLAG4)
				if (mTask.Flag4.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG5) == (long)TaskTypeFilters.NO_FLAG5)
				if (mTask.Flag5.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG6) == (long)TaskTypeFilters.NO_FLAG6)
				if (mTask.Flag6.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG7) == (long)TaskTypeFilters.NO_FLAG7)
				if (mTask.Flag7.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG8) == (long)TaskTypeFilters.NO_FLAG8)
				if (mTask.Flag8.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG9) == (long)TaskTypeFilters.NO_FLAG9)
				if (mTask.Flag9.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG10) == (long)TaskTypeFilters.NO_FLAG10)
				if (mTask.Flag10.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG11) == (long)TaskTypeFilters.NO_FLAG11)
				if (mTask.Flag11.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG12) == (long)TaskTypeFilters.NO_FLAG12)
				if (mTask.Flag12.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG13) == (long)TaskTypeFilters.NO_FLAG13)
				if (mTask.Flag13.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG14) == (long)TaskTypeFilters.NO_FLAG14)
				if (mTask.Flag14.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG15) == (long)TaskTypeFilters.NO_FLAG15)
				if (mTask.Flag15.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG16) == (long)TaskTypeFilters.NO_FLAG16)
				if (mTask.Flag16.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG17) == (long)TaskTypeFilters.NO_FLAG17)
				if (mTask.Flag17.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG18) == (long)TaskTypeFilters.NO_FLAG18)
				if (mTask.Flag18.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG19) == (long)TaskTypeFilters.NO_FLAG19)
				if (mTask.Flag19.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_FLAG20) == (long)TaskTypeFilters.NO_FLAG20)
				if (mTask.Flag20.Bool) mValue = false;
			// A null TaskMode does not trigger this filter.
			if ((mType & (long)TaskTypeFilters.NO_MANUALLY_SCHEDULED) == (long)TaskTypeFilters.NO_MANUALLY_SCHEDULED)
				if (mTask.TaskMode != null && mTask.TaskMode.TaskMode == MPPTaskModeEnum.MANUALLY_SCHEDULED) mValue = false;
			// For the active and placeholder filters a null field is treated like a true one, so
			// the method returns false in both cases.
			if ((mType & (long)TaskTypeFilters.NO_INACTIVE) == (long)TaskTypeFilters.NO_INACTIVE)
				if (mTask.Active == null || mTask.Active.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_PLACEHOLDER) == (long)TaskTypeFilters.NO_PLACEHOLDER)
				if (mTask.Placeholder == null || mTask.Placeholder.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_PLACEHOLDER_DATE) == (long)TaskTypeFilters.NO_PLACEHOLDER_DATE)
				if (mTask.PlaceholderDuration == null || mTask.PlaceholderDuration.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_PLACEHOLDER_START) == (long)TaskTypeFilters.NO_PLACEHOLDER_START)
				if (mTask.PlaceholderStart == null || mTask.PlaceholderStart.Bool) mValue = false;
			if ((mType & (long)TaskTypeFilters.NO_PLACEHOLDER_FINISH) == (long)TaskTypeFilters.NO_PLACEHOLDER_FINISH)
				if (mTask.PlaceholderFinish == null || mTask.PlaceholderFinish.Bool) mValue = false;
			return mValue;
		}

		/// <summary>
		/// Shifts Offset.X by the day gap between the subproject's start and the master project's
		/// start, converted to pixels, so that a task loaded from a subproject lands on the master
		/// timeline. Example: a subproject starting 3 days later at 20 pixels per day adds 60, and
		/// an earlier start gives a negative shift. Tasks with no ParentFile or no IsFromSubProject
		/// key are left unchanged.
		/// </summary>
		internal void CorrectOffsetForSubprojects(MPPFile mpp, ref Point Offset, double pixelsperday)
		{
			if (this.ParentFile != null && this.IsFromSubProject != null)
			{
				// bad hack, if bar has beginning before subprojectbar (for example Milestones) 
				// to get also this bar on graph, first correct offset
				MPPFile m = (MPPFile)mpp.SubProjects[this.IsFromSubProject];
				// Convert.ToInt32 rounds the fractional pixel count to the nearest integer, and
				// halves go to the even neighbour.
				Offset.X += Convert.ToInt32((m.ProjectHeader.StartDate - mpp.ProjectHeader.StartDate).TotalDays * pixelsperday);
			}
		}

        /// <summary>
        /// Same as ComputeBarTextLength, but deadlines are left out of the bar extent.
        /// </summary>
        internal void ComputeBarTextLengthND(MPPFile mFile, Graphics g, SizeF mSize, int mDatePattern, string mView, Velvario.ZENBETRO.Mpp.Lang mLang, Point Zoom)
        {
            this.ComputeBarTextLength(mFile, g, mSize, mDatePattern, mView, false, mLang, Zoom, null);
        }

        /// <summary>
        /// Measures with deadlines included and with the view's own fonts, which are scaled by row
        /// height when needed.
        /// </summary>
        internal void ComputeBarTextLength(MPPFile mFile, Graphics g, SizeF mSize, int mDatePattern, string mView, Velvario.ZENBETRO.Mpp.Lang mLang, Point Zoom)
        {
            this.ComputeBarTextLength(mFile, g, mSize, mDatePattern, mView, true, mLang, Zoom, null);
        }


        /// <summary>
        /// Works out how many pixels of text and slack stick out to the left and right of the
        /// task's bars, and keeps the largest value over every bar style that applies. Once both
        /// lengths differ from -1 the method returns at once, so reset them to -1 before measuring
        /// again after a change. If no style applies, both stay -1 and the next call measures
        /// again. A font that is passed in replaces the text style fonts for all four texts.
        /// </summary>
        public void  ComputeBarTextLength(MPPFile mFile, Graphics g, SizeF mSize, int mDatePattern, string mView, bool mShowDeadline, Velvario.ZENBETRO.Mpp.Lang mLang, Point Zoom, System.Drawing.Font font)
		{
			if (this.LeftBarTextLength != -1 &&  this.RightBarTextLength != -1)
				return;
			
			try
			{
				ArrayList mStyles = mFile.Views[mView].BarStyles;
				TextStyle[] mTextStyles = mFile.Views[mView].TextStyles;
				// The task's per-view Format may be null when the task has no overrides for this
				// view.
				Format mFormat = (Format)this.Styles[mView];
				BarStyleGanttChartEx mBarStyleEx;
				double mLeftEnd;
				double mRightEnd;
				string mLeft, mRight, mTop, mBottom;
				TextStyle mTextLeft, mTextRight, mTextTop, mTextBottom;

				foreach(BarStyleGanttChart mStyle in mStyles)
				{
					if (CheckStyleGantt(this, mStyle.Style_ShowForTasks, mStyle.Style_HideForTasks))
					{
						mBarStyleEx = null;
						// The first override with the same Bar_Type wins, and its text fields
						// replace the view style's texts.
						if (mFormat != null)
							if (mFormat.HasBarStyles)
								foreach (BarStyleGanttChartEx mLoop in mFormat.BarStyles) 
									if (mLoop.Bar_Type == mStyle.Bar_Type) 
									{
										mBarStyleEx = mLoop;
										break;
									}
					

						try
						{
							// SetDrawStartFinish supplies the bar's left and right pixel ends for
							// the style's from and to dates; a false result means the style adds
							// nothing.
							if (SetDrawStartFinish(this, out mLeftEnd, out mRightEnd, mStyle.Style_From, mStyle.Style_To, mSize.Width, mShowDeadline))
							{
								mLeft = "";
								mRight = "";
								mTop = "";
								mBottom = "";
								
                                mTextLeft   = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_LEFT];
								mTextRight  = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_RIGHT];
								mTextTop    = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_TOP];
								mTextBottom = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_BOTTOM];

							
								if(mBarStyleEx != null)	
								{
									mLeft   = GetTaskFieldText(mBarStyleEx.Bar_Left,   mDatePattern, mLang);
									mRight  = GetTaskFieldText(mBarStyleEx.Bar_Right,  mDatePattern, mLang);
									mTop    = GetTaskFieldText(mBarStyleEx.Bar_Top,    mDatePattern, mLang);
									mBottom = GetTaskFieldText(mBarStyleEx.Bar_Bottom, mDatePattern, mLang);
								}
								else
								{
									mLeft   = GetTaskFieldText(mStyle.Bar_Left,    mDatePattern, mLang);
									mRight  = GetTaskFieldText(mStyle.Bar_Right,   mDatePattern, mLang);
									mTop    = GetTaskFieldText(mStyle.Bar_Top,     mDatePattern, mLang);
									mBottom = GetTaskFieldText(mStyle.Bar_Bottom,  mDatePattern, mLang);
								}

								// When the row height differs from the view's MinRowHeight, a font
								// scaled by the height ratio is built from the left text style. It
								// is then used for all four texts and for all later styles in this
								// call. Example: a 10 pt font in a 30 pixel row with MinRowHeight
								// 20 becomes 15 pt.
								if(font==null && mSize.Height != mFile.Views[mView].MinRowHeight)
									font=new System.Drawing.Font(mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_LEFT].CellFont.Name,mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_LEFT].CellFont.Size*mSize.Height/mFile.Views[mView].MinRowHeight ,mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_LEFT].CellFont.Style,GraphicsUnit.Point);

								int mLengthBar = (int)(mRightEnd - mLeftEnd);
								// Each text width gets 3 percent plus 2 pixels of margin. Top and
								// bottom texts are centred over the bar, so only half of their
								// excess over the bar length sticks out on each side. For example,
								// a 100 pixel top text becomes 105, and over a 45 pixel bar that
								// leaves (105-45)/2 = 30 per side; a text shorter than the bar
								// gives a negative value that the Max calls ignore.
								int mWidthTop    = 2+(int)(1.03*g.MeasureString(mTop,font==null? mTextTop.CellFont:font).Width);
								int mWidthBottom = 2+(int)(1.03*g.MeasureString(mBottom,font==null? mTextBottom.CellFont:font).Width);
								mWidthTop    = (mWidthTop    - mLengthBar)/2;
								mWidthBottom = (mWidthBottom - mLengthBar)/2;
								int mTextWidth = Math.Max(mWidthTop,mWidthBottom);
								// Each side keeps the largest of three values: its earlier length,
								// the top/bottom overhang and its own side text.
								this.LeftBarTextLength  = Math.Max(this.LeftBarTextLength,  Math.Max(mTextWidth,2 + (int)(1.03*g.MeasureString(mLeft,font==null? mTextLeft.CellFont:font).Width)));
								this.RightBarTextLength = Math.Max(this.RightBarTextLength, Math.Max(mTextWidth,2 + (int)(1.03*g.MeasureString(mRight,font==null? mTextRight.CellFont:font).Width)));
								
								// Negative total slack widens the left side and other total slack
								// widens the right, and positive free slack may widen the right
								// further. The duration is cut to whole units before it is
								// multiplied by the unit width, so a slack of 2.7 at 20 pixels
								// counts as 40.
								if (this.TotalSlack.Duration < 0)
									this.LeftBarTextLength = Math.Max(this.LeftBarTextLength, (int)this.TotalSlack.Duration * -1 * (int)mSize.Width);
								else
									this.RightBarTextLength = Math.Max(this.RightBarTextLength, (int)this.TotalSlack.Duration * (int)mSize.Width);
								if (this.FreeSlack.Duration > 0)
									this.RightBarTextLength = Math.Max(this.RightBarTextLength, (int)this.FreeSlack.Duration * (int)mSize.Width);
							}
						}
						catch (Exception ex)
						{
							// Only the message is passed on, so callers see it with this prefix
							// and then with the outer handler's prefix.
							throw new Exception("SetDrawStartFinish: " + ex.Message);
						}
					}
				}

			}
			catch(Exception ex)
			{
				throw new Exception("Task.ComputeBarTextLength: " +ex.Message);
			}

			// The right length is capped at 300 pixels after all styles are measured; the left
			// length has no cap.
			if (RightBarTextLength > 300)
				RightBarTextLength = 300;
		}

		/// <summary>
		/// For the GANTT_CHART screen type, returns the lowest and highest timescale unit indices
		/// that the task's bars and side texts reach, packed into a Size with Width as the minimum
		/// and Height as the maximum. The start values are -1 and 1, so Width never rises above -1
		/// and Height never drops below 1. Null tasks and other screen types return these start
		/// values unchanged, and deadlines are included.
		/// </summary>
		public Size GetMinMax(Graphics g, MPPFile mFile, string mView, SizeF mSize, int mDatePattern, Velvario.ZENBETRO.Mpp.Lang mLang, int mUnitSize)
		{
			Size mRet = new Size(-1, 1);
			if (IsNull)
				return mRet;

			ArrayList mStyles = mFile.Views[mView].BarStyles;
			TextStyle[] mTextStyles = mFile.Views[mView].TextStyles;
			Format mFormat = (Format)this.Styles[mView];
			ScreenTypes mScreenType = mFile.Views[mView].ScreenType;
			BarStyleGanttChartEx mBarStyleEx;
			double mLeftEnd;
			double mRightEnd;
			BarStyleGanttChart mStyle;
			string mLeft, mRight, mTop, mBottom;
			TextStyle mTextLeft, mTextRight, mTextTop, mTextBottom;
			int mTextWidth;
			int mValue;

			switch(mScreenType)
			{
				case ScreenTypes.GANTT_CHART:
					foreach(BarStyleGanttChart mLoop in mStyles)
					{
						mStyle = mLoop;
						
						if (CheckStyleGantt(this, mLoop.Style_ShowForTasks, mLoop.Style_HideForTasks) )
						{
							mBarStyleEx = null;
							if (mFormat != null)
								if (mFormat.HasBarStyles)
									foreach (BarStyleGanttChartEx mLoopEx in mFormat.BarStyles) 
									{
										// A null entry in the task's override list stops the scan
										// with this exception rather than a null reference error.
										if (mLoopEx == null)
											throw new Exception("mLoop is null");
										if (mLoopEx.Bar_Type == mStyle.Bar_Type) 
										{
											mBarStyleEx = mLoopEx;
											break;
										}
									}
					

							{
								
								if (SetDrawStartFinish(this, out mLeftEnd, out mRightEnd, mStyle.Style_From, mStyle.Style_To, mSize.Width, true))
								{
									mLeft = "";
									mRight = "";
									mTop = "";
									mBottom = "";
								
									mTextLeft   = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_LEFT];
									mTextRight  = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_RIGHT];
									mTextTop    = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_TOP];
									mTextBottom = mTextStyles[(int)ViewData.FieldsTextStyle.FIELDTEXT_BOTTOM];;

							
									if(mBarStyleEx != null)	
									{
										mLeft   = GetTaskFieldText(mBarStyleEx.Bar_Left,    mDatePattern, mLang);
										mRight  = GetTaskFieldText(mBarStyleEx.Bar_Right,   mDatePattern, mLang);
										mTop    = GetTaskFieldText(mBarStyleEx.Bar_Top,     mDatePattern, mLang);
										mBottom = GetTaskFieldText(mBarStyleEx.Bar_Bottom,  mDatePattern, mLang);
									}
									else
									{
										mLeft   = GetTaskFieldText(mStyle.Bar_Left,    mDatePattern, mLang);
										mRight  = GetTaskFieldText(mStyle.Bar_Right,   mDatePattern, mLang);
										mTop    = GetTaskFieldText(mStyle.Bar_Top,     mDatePattern, mLang);
										mBottom = GetTaskFieldText(mStyle.Bar_Bottom,  mDatePattern, mLang);
									}

									mTextWidth = 0;
									// Unlike ComputeBarTextLength, texts here are measured with
									// the unscaled cell fonts, with no 3 percent margin. The left
									// text gets 15 pixels of margin.
									if (mLeft != "")
									{
										SizeF mWidthLeft    = g.MeasureString(mLeft,    mTextLeft.CellFont);
										mTextWidth	= (int)mWidthLeft.Width;
										mTextWidth	+= 15;
									}
									// One unit is subtracted after truncation. Example: a left end
									// of 120, a 45 pixel text and 30 pixel units give (120-60)/30
									// - 1 = 1, which leaves Width at -1. The cast truncates toward
									// zero, so -45/30 gives -1 and the result is -2.
									mValue	= (int)((mLeftEnd - mTextWidth)/mUnitSize) -1;
									if (mValue < mRet.Width)
										mRet.Width = mValue;
							

									mTextWidth = 0;
									// The right text gets 10 pixels of margin and one unit is
									// added: a right end of 200 with a 50 pixel text and 30 pixel
									// units gives (int)(260/30)+1 = 9.
									if (mRight != "")
									{
										mTextWidth	= (int)g.MeasureString(mRight,mTextRight.CellFont).Width;
										mTextWidth	+= 10;
									}
									mValue		= (int)((mRightEnd + mTextWidth)/mUnitSize) +1;
									if (mValue > mRet.Height)
										mRet.Height = mValue;
								}
							}
						}
					}
					break;
			}

			return mRet;

		}
		
		/// <summary>
		/// Draws with the file's default date pattern.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, string mView, SizeF mSize, Point mOffset, Boolean mShowDeadline, Lang mLang)
		{
			DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mFile.OptionsViewDate.Default, mShowDeadline, mLang);
		}
		/// <summary>
		/// Draws with deadlines shown.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, string mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Lang mLang)
		{
			DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, true, mLang);
		}
		/// <summary>
		/// Draws with deadlines hidden.
		/// </summary>
		internal void DrawBarND(Graphics g, MPPFile mFile, Boolean isPrinting, string mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Velvario.ZENBETRO.Mpp.Lang mLang)
		{
			DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, false, mLang);
		}
		/// <summary>
		/// Applies the subproject offset correction by default.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, string mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Boolean mShowDeadline, Lang mLang)
		{
			DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mShowDeadline, true, mLang);
		}
		/// <summary>
		/// Draws the bar styles of row 0.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, string mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Boolean mShowDeadline, Boolean CorrectionNeeded, Lang mLang)
		{
			DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mShowDeadline, CorrectionNeeded, mLang, 0);
		}

		/// <summary>
		/// Offset is a Point passed by value, so the subproject shift changes only this call's copy
		/// before the view name is resolved to its ViewData.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, string mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Boolean mShowDeadline, Boolean CorrectionNeeded, Lang mLang, Int32 mRow)
		{
			if (CorrectionNeeded)
				CorrectOffsetForSubprojects(mFile, ref mOffset, (double)mSize.Width);
			DrawBar(g, mFile, isPrinting, mFile.Views[mView], mSize, mOffset, mDatePattern, mRow, mShowDeadline);
		}
		/// <summary>
		/// Uses mSize.Width, the same pixels-per-day value used for the offset correction, as the
		/// unit size.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, ViewData mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Int32 mRow, Boolean mShowDeadline)
		{
			this.DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mRow, mShowDeadline, mSize.Width);
		}

		/// <summary>
		/// Draws the bar texts as well.
		/// </summary>
		internal void DrawBar(Graphics g, MPPFile mFile, Boolean isPrinting, ViewData mView, SizeF mSize, Point mOffset, Int32 mDatePattern, Int32 mRow, Boolean mShowDeadline, Single mUnitSize)
		{
			this.DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize, true);
		}

		/// <summary>
		/// Returns how far into the task, in ProgressLineStart metric units, the progress line
		/// reaches on mDate for the view's progress-line relation, or -1 when mDate is before the
		/// task starts. Elapsed days run from midnight of the task start to the day after mDate, so
		/// mDate itself counts. Example: a Monday start, a Wednesday mDate and a duration of 10
		/// give 100/10*3 = 30 percent, capped at PercentComplete; with a metric span of 14 that is
		/// 4.2. Any exception, including one from a zero duration, returns 0.
		/// </summary>
		internal double GetMetricPercentCompleteForDate(DateTime mDate, ViewData mView)
		{
			double mRet = 0;
			try
			{
				MPPDate mStart = this.ProgressLineStart.Start(mView.ProgressLines.ProgressLinesRelationTo.Value);
				MPPDuration mDurationTask = this.ProgressLineStart.Duration(mView.ProgressLines.ProgressLinesRelationTo.Value);

				DateTime mParsedDateStart = new DateTime(mStart.Date.Year,mStart.Date.Month,mStart.Date.Day,0,0,0);
				DateTime mParsedDateEnd = mDate.Date.AddDays(1);
				int mElapsedDays = (mParsedDateEnd - mParsedDateStart).Days;
				if (mElapsedDays < 0)
				{
					mRet = -1;
					return mRet;
				}
				decimal mPercentCompleteForDateView = 100 / mDurationTask.Duration * mElapsedDays;
				if (mPercentCompleteForDateView > PercentComplete.Percent)
					mPercentCompleteForDateView = PercentComplete.Percent;

				double mMetricStart = ProgressLineStart.MetricStart(mView.ProgressLines.ProgressLinesRelationTo.Value);
				double mMetricFinish = ProgressLineStart.MetricFinish(mView.ProgressLines.ProgressLinesRelationTo.Value);
				double mMetricDurationForDateView =  (double)((mMetricFinish - mMetricStart) * (double)mPercentCompleteForDateView/100);

				DateTime start = ProgressLineStart.Start(mView.ProgressLines.ProgressLinesRelationTo.Value).Date;
				// The end date is moved on to the date getNextWorkingDate returns for it, and that
				// gap in days is added to the result.
				DateTime mNextWorkingDate = start.AddDays(mMetricDurationForDateView);
				
				mMetricDurationForDateView += this.ParentFile.GetProjectCalendar().getNextWorkingDate(mNextWorkingDate).Subtract(mNextWorkingDate).TotalDays;

				mRet = mMetricDurationForDateView;

			}
			catch(Exception)
			{
				
			}
			return mRet;
		}
		
		private void SetMetricPercentCompleteWorking(double mMetricPercentComplete, DateTime mStart)
		{

		}

		/// <summary>
		/// False when either the baseline start or the baseline finish is DateTime.MinValue.
		/// </summary>
		public Boolean HasBaseline
        {
			get
			{
				Boolean mRet = true;
				if (this.BaselineStart.Date == DateTime.MinValue || this.BaselineFinish.Date == DateTime.MinValue)
					mRet = false;
				return mRet;
			}
		}

		    /// <summary>
		    /// Gives the progress line's point for this task on mDate, measured from
		    /// ProgressLineStart.Middle. Ordinary tasks move right by the metric distance from
		    /// GetMetricPercentCompleteForDate times mWidth. A -1 result therefore puts the point
		    /// mWidth to the left, and a failed computation leaves it at the middle.
		    /// </summary>
		    internal Point GetProgressLineStart(MPPFile mFile, DateTime mDate, ViewData mView, Single mWidth, Single mUnitSize)
		    {
		        double mTaskStart;

				if( this.Milestone.Bool == false )
				{
					mTaskStart = this.GetMetricPercentCompleteForDate(mDate, mView) * mWidth;
				}
				else
				{
					// get Milestonestart
					double mMetricStart = ProgressLineStart.MetricStart(mView.ProgressLines.ProgressLinesRelationTo.Value);
					double mMetricStartPixel = (double)(mMetricStart * mWidth);
					
					// Milestones use their metric start in pixels, rounded up to the next multiple
					// of mUnitSize: 47 pixels at 20 per unit gives 2.35, which rounds up to 3
					// units, so 60; exactly 40 stays 40.
					mTaskStart = (int)(((int)((double)mMetricStartPixel / mUnitSize) + (((int)((double)mMetricStartPixel / mUnitSize)==((double)mMetricStartPixel / mUnitSize)) ? 0 : 1)) * mUnitSize);
				}

				return new Point(ProgressLineStart.Middle.X + (int)mTaskStart, ProgressLineStart.Middle.Y);
		    }

        /// <summary>
        /// Finds where the task's bar begins in row mRow, using the first style in that row that
        /// applies to the task and runs from the start date to the start or finish date. Returns
        /// false with an empty Point when no such style passes. The Y value is the row offset plus
        /// half the bar height, using integer division.
        /// </summary>
        public bool GetTaskStartPoint(MPPFile mFile, ViewData mView, Single mWidth, Point mOffset, int mRow, Single mUnitSize, out Point mOffsetRet)
        {
            bool mRet = false;
            mOffsetRet = new Point();
            foreach( BarStyleGanttChart mStyle in mView.BarStyles )
            {
                if( mStyle.Style_Row == mRow && CheckStyleGantt(this, mStyle.Style_ShowForTasks, mStyle.Style_HideForTasks) )
                {
                    if( mStyle.Style_From == (int)TaskDateTypes.START_DATE && (mStyle.Style_To == (int)TaskDateTypes.START_DATE || mStyle.Style_To == (int)TaskDateTypes.FINISH_DATE) )
                    {
                        // A style is skipped only when rollup is always on, rollups are hidden and
                        // the task is a collapsed summary; if any one of those is false, the style
                        // is used.
                        if ((mView.GLayout.AllwaysRollup == false) || (mView.GLayout.HideRollup == false) || (this.Summary.Bool == false) || (this.Collapsed == false))
                        {
                            double mTaskLeft;

                            // Milestones start at the offset itself, while GetProgressLineStart
                            // places them at their rounded metric start.
                            if (this.Milestone.Bool)
                            {
                                mTaskLeft = 0;
                            }
                            else
                            {
                                double mMetricStart = ProgressLineStart.MetricStart(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                double mMetricStartPixel = (double)(mMetricStart * mWidth);
                                mTaskLeft = mMetricStartPixel;
                            }

                            // Round to quarter or hours
                            if (mView.GLayout.RoundBars && (int)mView.Timescale.BottomTier.Units >= 2)
                            {
                                // Snapping down to a whole multiple of mUnitSize happens only when
                                // bar rounding is on, the bottom tier's unit value is at least 2,
                                // and the task starts at the file's default start hour and minute;
                                // 47 pixels with 20 pixel units becomes 40.
                                if (this.Start.Date.Hour == mFile.DateTimeSettings.DefaultStartTimeAsDate.Hour &&
                                    this.Start.Date.Minute == mFile.DateTimeSettings.DefaultStartTimeAsDate.Minute)
                                {
                                    mTaskLeft = (int)((double)mTaskLeft / (double)mUnitSize) * (double)mUnitSize;
                                }
                            }

                            mOffsetRet = new Point(mOffset.X + (int)mTaskLeft, mOffset.Y + mView.GLayout.BarHeight / 2);
                            mRet = true;
                            break;
                        }
                    }
                }
            }
            
            return mRet;
        }
        
		/// <summary>
		/// Draws the flat bar; DrawBar3D below makes the same call with the last flag set to true.
		/// </summary>
		public void DrawBar(Graphics g, 
			MPPFile mFile, 
			Boolean isPrinting,  
			ViewData mView, 
			SizeF mSize, 
			Point mOffset,
			Int32 mDatePattern, 
			Int32 mRow, 
			Boolean mShowDeadline, 
			Single mUnitSize, 
			Boolean mDrawText)
		{
			this.DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize, mDrawText, false);
		}


		/// <summary>
		/// Same call as the DrawBar above, with the last flag set to true.
		/// </summary>
		public void DrawBar3D(Graphics g, 
			MPPFile mFile, 
			Boolean isPrinting, 
			ViewData mView, 
			SizeF mSize, 
			Point mOffset,
			Int32 mDatePattern, 
			Int32 mRow, 
			Boolean mShowDeadline, 
			Single mUnitSize, 
			Boolean mDrawText)
		{
			this.DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize, mDrawText, true);
		}
	} 
}
