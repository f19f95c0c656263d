/*
 * Paints the grid behind the Gantt bars. DrawBack hatches non-working bottom-tier units, and
 * DrawLines draws the bottom- and middle-tier column lines plus vertical markers for project
 * start, project finish, status date and today. Both walk the bottom tier one unit at a time,
 * advancing dates with GanttUnit.AddUnit and pixels by a width from GanttUnit.GetUnitSize, so x 0
 * corresponds to the start date passed in. Draw serves the screen with the inherited panel size,
 * start date and zoom 100, and picks the layer order from mTimescale.Draw. PrintLines and
 * PrintBack take an explicit origin, date, zoom and area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Mpp.DrawShape;

namespace Velvario.Web.Print.Gantt_Chart
{
    public  class DrawBackground: DrawHeadBack
    {
        /// <summary>
        /// Origin used by the screen overloads; the print overloads take their own offset instead.
        /// </summary>
        private Point mDrawPoint = new Point(0, 0);

        public DrawBackground(ViewData _View, Timescale _Timescale, DateTime _Start,DateTime _ProjectStartDate, Panel _Panel, int _Height) : base(_View, _Timescale, _Start, _ProjectStartDate, _Panel, _Height)
        {


        }


        /// <summary>
        /// Layer order follows mTimescale.Draw. At 1, lines are drawn first and hatching is painted
        /// over them. At 0 or below, hatching comes first and lines go on top. At 2 or more, only
        /// lines are drawn. The white clear happens only while mClear is still set.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g, bool DrawNW)
        {
            if (mClear)
                g.Clear(Color.White);
            if(mTimescale.Draw==1)
                DrawLines(g, DrawNW, mPanel.Size);
            if(mTimescale.Draw<2)
                DrawBack(g, DrawNW, mPanel.Size);
                if(mTimescale.Draw!=1)
                DrawLines(g, DrawNW, mPanel.Size);
        }
        /// <summary>
        /// Screen overload: origin (0,0), the inherited start date and zoom 100.
        /// </summary>
        public void DrawLines(Graphics g, bool DrawNW, Size AreaSize)
        {
            DrawLines(g, this.mDrawPoint, this.mStart, DrawNW, 100, AreaSize);
        }
        public void DrawBack(Graphics g, bool DrawNW, Size AreaSize)
        {
            DrawBack(g, this.mDrawPoint, this.mStart, DrawNW, 100, AreaSize);
        }
        /// <summary>
        /// Clearing mClear means later Draw calls on this instance no longer wipe the surface
        /// before painting.
        /// </summary>
        public void PrintLines(Graphics g, System.Drawing.Point mStartPoint, DateTime mStartDate
            , int xZoom, Size AreaSize)
        {
            mClear = false;
            DrawLines(g, mStartPoint, mStartDate, true, xZoom, AreaSize);
        }
        /// <summary>
        /// Same mClear reset as PrintLines; DrawNW is forced true, so hatching depends only on
        /// mTimescale.Draw being below 2.
        /// </summary>
        public void PrintBack(Graphics g, System.Drawing.Point mStartPoint, DateTime mStartDate
            , int xZoom,Size AreaSize)
        {
            mClear = false;
            DrawBack(g, mStartPoint, mStartDate, true, xZoom, AreaSize);
        }
        /// <summary>
        /// Adds the inherited mUnitSize; the next overload passes mUnitSize != -1 to GetUnitSize as
        /// a flag alongside the value.
        /// </summary>
        private void DrawLines(Graphics g, Point mStartPoint, DateTime mStartDate
            , bool DrawNW, int xZoom, Size AreaSize)
        {
            DrawLines(g, mStartPoint, mStartDate
            , DrawNW, xZoom, mUnitSize, AreaSize);
        }
        private void DrawLines(Graphics g, Point mStartPoint, DateTime mStartDate
            , bool DrawNW, int xZoom, int mUnitSize, Size AreaSize)
        {
            DateTime mBStart = mStartDate;
            // Align the middle tier to the project start, then move it by whole middle units
            // toward mStartDate, so middle boundaries fall on the same dates wherever the view
            // starts.
            DateTime mMStart = GanttUnit.SetStartCount(mProjectStart, mTimescale.MiddleTier.Units, mTimescale.MiddleYearStartMonth, mTimescale.WeekStart, mTimescale.MiddleTier.Count);

            int mCount = GanttUnit.UnitsDifCount(mMStart, mStartDate, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
            mMStart = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count * mCount);

            DateTime mBEnd = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);

            DateTime mMEnd = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);

            // The fourth argument is true only when bottom and middle tiers share both unit and
            // count.
            int mBSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units,
                                               mTimescale.Size,
                                               (mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && 
                                                mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count),
                                               xZoom,
                                               mUnitSize != -1,
                                               mUnitSize
                                              );
            // mBTicks is the length of the bottom unit ending at mBStart and serves as ticks per
            // mBSize pixels; one-day units give 864,000,000,000 ticks per column.
            long mBTicksLong = mBStart.Ticks;
            DateTime mPreviousBStart = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, -mTimescale.BottomTier.Count);
            double mBTicks = mBTicksLong - mPreviousBStart.Ticks;
            
            int mWidth = AreaSize.Width;
            int mHeight = AreaSize.Height;
            // One extra column covers a partial unit at the right edge: width 500 and mBSize 30
            // give 17 columns, 510 pixels.
            int mBCount = mWidth / mBSize + 1;
            
            int mBStartX = 0;
            int mBEndX = 0;

            int mMEndX = mBEndX - (int)((double)(mBStart.Ticks - mMStart.Ticks) / (double)mBTicks * (double)mBSize);

            // Defaults when no view is attached: bottom-tier and marker pens are transparent, so
            // only dotted silver middle-tier lines show.
            Pen mPDayL = new Pen(Color.Transparent);
            Pen mPwkL = new Pen(Color.Silver);
            mPwkL.DashPattern = new float[] { 1, 1 };

            Pen mPStart = new Pen(Color.Transparent);
            Pen mPFinsih = new Pen(Color.Transparent);
            Pen mPStatd = new Pen(Color.Transparent);
            Pen mPCurrent = new Pen(Color.Transparent);
            Pen mPbar = new Pen(Color.Transparent);

            float mRatio = 0.0f;
            int temp;

            // Replace the defaults with the pens from the view's gridline settings.
            if (mView != null)
            {
                 mPDayL = ScreenGantt.GetPen(mView.GGridlines.BottomTierColumn.Color, mView.GGridlines.BottomTierColumn.Type, mView.GGridlines.ColorRGB);
                 mPwkL = ScreenGantt.GetPen(mView.GGridlines.MiddleTierColumn.Color, mView.GGridlines.MiddleTierColumn.Type, mView.GGridlines.ColorRGB);
                 mPCurrent = ScreenGantt.GetPen(mView.GGridlines.CurrentDate.Color, mView.GGridlines.CurrentDate.Type, mView.GGridlines.ColorRGB);
                 mPStart = ScreenGantt.GetPen(mView.GGridlines.ProjectStart.Color, mView.GGridlines.ProjectStart.Type, mView.GGridlines.ColorRGB);
                 mPFinsih = ScreenGantt.GetPen(mView.GGridlines.ProjectFinish.Color, mView.GGridlines.ProjectFinish.Type, mView.GGridlines.ColorRGB);
                 mPStatd = ScreenGantt.GetPen(mView.GGridlines.StatusDate.Color, mView.GGridlines.StatusDate.Type, mView.GGridlines.ColorRGB);
                
            }
            for (int i = 0; i < mBCount; i++)
            {
                // x 0 is mStartDate, so after these steps mBStartX is the x of mBStart; with
                // mBSize 30, iteration 0 spans x 30 to 60 for the second unit after mStartDate.
                mBEndX = mBStartX;
                mBStartX = mBEndX + mBSize;

                mBStart = mBEnd;
                mBEnd = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
                mRatio = 0f;

                if (mView != null)
                {
                    
                    // The date-only test is inclusive at both ends, so a start on a unit boundary
                    // matches two adjacent units; ratio 1 in the first and 0 in the second give
                    // the same x, so the lines coincide.
                    if(mBStart.Date <= mView.mFile.ProjectHeader.StartDate.Date && 
                        mBEnd.Date >= mView.mFile.ProjectHeader.StartDate.Date
                      )
                    {
                        mPbar = mPStart;
                        // With RoundBars the start is cut to midnight, otherwise its exact time is
                        // used. Example: daily units, start at 12:00, mBSize 30 gives ratio 0.5
                        // and x = mBStartX + 14 + mStartPoint.X.
                        DateTime mTemp = (mView.GLayout.RoundBars) ? new DateTime(mView.mFile.ProjectHeader.StartDate.Year, mView.mFile.ProjectHeader.StartDate.Month, mView.mFile.ProjectHeader.StartDate.Day, 0, 0, 0, 0) : mView.mFile.ProjectHeader.StartDate;
                        mRatio = (float)(mTemp.Ticks-mBStart.Ticks) / (float)(mBEnd.Ticks-mBStart.Ticks);
                        g.DrawLine(mPbar, mBStartX - 1 + mStartPoint.X + (mBSize*mRatio), mStartPoint.Y, mBStartX - 1 + mStartPoint.X + (mBSize*mRatio), mHeight - 1 + mStartPoint.Y);
                    }
                }
                if (mView != null)
                {
                    // The unit test uses the day after the finish date; with RoundBars the line
                    // sits at that following midnight, otherwise at the exact finish time measured
                    // from this unit's start.
                    if (mBStart.Date <= mView.mFile.ProjectHeader.FinishDate.Date.AddDays(1) &&
                        mBEnd.Date >= mView.mFile.ProjectHeader.FinishDate.Date.AddDays(1)
                      )
                    {
                        mPbar = mPFinsih;
                        DateTime mTemp = (mView.GLayout.RoundBars) ? new DateTime(mView.mFile.ProjectHeader.FinishDate.Year, mView.mFile.ProjectHeader.FinishDate.Month, mView.mFile.ProjectHeader.FinishDate.Day, 0, 0, 0, 0).AddDays(1) : mView.mFile.ProjectHeader.FinishDate;
                        mRatio = (float)(mTemp.Ticks - mBStart.Ticks) / (float)(mBEnd.Ticks - mBStart.Ticks);
                        g.DrawLine(mPbar, mBStartX - 1 + mStartPoint.X + (mBSize * mRatio), mStartPoint.Y, mBStartX - 1 + mStartPoint.X + (mBSize * mRatio), mHeight - 1 + mStartPoint.Y);
                    }
                }
                if (mView != null)
                {
                    if (mBStart.Date <= mView.mFile.ProjectHeader.DateStatus.Date.AddDays(1) &&
                        mBEnd.Date >= mView.mFile.ProjectHeader.DateStatus.Date.AddDays(1)
                      )
                    {
                        mPbar = mPStatd;
                        // The status line goes at the status date-time plus one day, with no
                        // RoundBars truncation.
                        DateTime mTemp = mView.mFile.ProjectHeader.DateStatus.AddDays(1);
                        mRatio = (float)(mTemp.Ticks - mBStart.Ticks) / (float)(mBEnd.Ticks - mBStart.Ticks);
                        g.DrawLine(mPbar, mBStartX - 1 + mStartPoint.X + (mBSize * mRatio), mStartPoint.Y, mBStartX - 1 + mStartPoint.X + (mBSize * mRatio), mHeight - 1 + mStartPoint.Y);
                    }
                }
                // Compares full DateTime values; Today is midnight, so on a daily scale starting
                // at midnight the ratio is 0 and the line lands on the unit's left edge.
                if (mBStart <= System.DateTime.Today && mBEnd >= System.DateTime.Today)
                {
                    mPbar = mPCurrent;
                    mRatio = (float)(System.DateTime.Today.Ticks - mBStart.Ticks) / (float)(mBEnd.Ticks - mBStart.Ticks);
                    g.DrawLine(mPbar, mBStartX - 1 + mStartPoint.X + (mBSize * mRatio), mStartPoint.Y, mBStartX - 1 + mStartPoint.X + (mBSize * mRatio), mHeight - 1 + mStartPoint.Y);
                }

                // The bottom-tier line at this unit's left edge is drawn only when no middle
                // boundary lies before mBEnd. Where a middle boundary falls on that edge, the loop
                // below draws it at offset 0 in the middle-tier pen instead.
                if (mMEnd.Ticks >= mBEnd.Ticks)
                    g.DrawLine(mPDayL, mBStartX - 1 + mStartPoint.X, mStartPoint.Y, mBStartX - 1 + mStartPoint.X, mHeight - 1 + mStartPoint.Y);

                // Several middle boundaries may fall inside one bottom unit, so loop until the
                // middle end passes mBEnd; with mBSize 30 on a daily scale, a boundary at 06:00
                // gives temp 7.
                while (mMEnd.Ticks < mBEnd.Ticks)
                {
                    temp = (int)((mMEnd.Ticks - mBStart.Ticks) / mBTicks * mBSize);

                    mMEndX = mBStartX + temp;
                    g.DrawLine(mPwkL, mMEndX - 1 + mStartPoint.X, mStartPoint.Y, mMEndX - 1 + mStartPoint.X, mHeight - 1 + mStartPoint.Y);

                    mMStart = mMEnd;
                    mMEnd = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
                }
            }
        }

        /// <summary>
        /// Adds the inherited mUnitSize, as the DrawLines overload does.
        /// </summary>
        private void DrawBack(Graphics g, Point mStartPoint, DateTime mStartDate, bool DrawNW, int xZoom, Size AreaSize)
        {
            DrawBack(g, mStartPoint, mStartDate, DrawNW, xZoom,this.mUnitSize , AreaSize);
        }
        private void DrawBack(Graphics g, Point mStartPoint, DateTime mStartDate, bool DrawNW, int xZoom, int mUnitSize,Size AreaSize)
        {
            int mStart = 0;
            DateTime mBStart = mStartDate;
            // mBEnd starts at mStartDate, so the first iteration's unit begins at mStartDate at x
            // 0, matching the mapping in DrawLines.
            DateTime mBEnd = mStartDate;

            Color c1 =  Color.Black;
            Color c2 = Color.White;

            int mWidth = AreaSize.Width;
            int mHeight = AreaSize.Height;

            // Unlike DrawLines, the same-units flag is read directly from mTimescale.Same.
            int mBSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units,
                                               mTimescale.Size, mTimescale.Same,
                                               xZoom, mUnitSize != -1, mUnitSize);
            int mBCount = mWidth / mBSize + 1;
            
            c1 = Color.Black;
            HatchBrush mHB = ScreenGantt.GetHatchBrush(mTimescale.Pattern, 
                                                  ref c1, ref c2);
            // Non-working time comes from the calendar whose unique ID is mTimescale.Calendar;
            // with no view, no file or no match, the weekend test below is used.
            MPXCalendar mCalendar = null;
            if (mTimescale != null && mView != null && mView.mFile != null)
            {
                mCalendar = mView.mFile.getCalendarByUniqueID(mTimescale.Calendar);
            }

            for (int i = 0; i < mBCount; i++)
            {
                // DrawNW and mTimescale.Draw do not change inside the loop, so either every column
                // is tested or none; mStart advances either way.
                if (DrawNW && mTimescale.Draw < 2)
                {
                    mBStart = mBEnd;
                    mBEnd = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
                    if (mCalendar != null)
                    {
                        // The fill starts one pixel left and is one pixel wider so adjacent fills
                        // meet; a column at x 60 with mBSize 30 fills x 59 to 89.
                        if (!mCalendar.isWorkingRange(mBStart, mBEnd))
                            g.FillRectangle(mHB, new Rectangle(mStart - 1 + mStartPoint.X, mStartPoint.Y, mBSize + 1, mHeight));
                    }
                    else if (mBStart.DayOfWeek == System.DayOfWeek.Saturday || mBStart.DayOfWeek == System.DayOfWeek.Sunday)
                    {
                        g.FillRectangle(mHB, new Rectangle(mStart - 1 + mStartPoint.X, mStartPoint.Y, mBSize + 1, mHeight));
                    }
                }
                mStart += mBSize;
            }
        }
    }
}
