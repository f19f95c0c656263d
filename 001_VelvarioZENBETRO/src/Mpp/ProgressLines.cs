/*
 * Builds the set of dates at which progress lines are shown, and draws those lines over a Gantt
 * chart with GDI+. The constructor creates one settings object of each kind for the given MPPFile.
 * The ProgressLineDates getter merges the dates enabled in the recurring-interval, date-list and
 * current-date settings into one sorted list. ProgressLinesDraw walks that list, gets pen and
 * point style from SetColorTools and, following the chosen line type, joins each date's vertical
 * line to the progress points of the view's visible tasks, drawing date titles along the top edge
 * last. ProgressLinesList is a separate filter over a list of items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
    public class ProgressLines
    {
        // DataMember
        private SortedList mProgressLineDates;
        private ProgressLinesAlwaysDisplayCurrent mProgressLinesAlwaysDisplayCurrent;
        private ProgressLinesRecurringIntervals mProgressLinesRecurringInterval;
        private ProgressLinesRelationTo mProgressLinesRelationTo;
        private ProgressLinesDateList mProgressLinesDateList;
        private ProgressLinesType mProgressLinesType;
        private ProgressLinesLineStyle mProgressLinesLineStyle;
        private ProgressLinesDateDisplay mProgressLinesDateDisplay;
        private MPPFile mFile;
        // Property
        public SortedList ProgressLineDates
        {
            // The list is built only when the field is null, which happens at construction or
            // after null is assigned through the setter. Later reads return the same list even if
            // the settings objects have changed since, so assigning null is the way to make the
            // next read pick up new dates.
            get
            {
                if (mProgressLineDates == null)
                {
                    // Keys are the DateTime of each item, ordered by ProgressLineComparer; values
                    // are the ProgressLineDataItem objects that the drawing code iterates.
                    mProgressLineDates = new SortedList(new ProgressLineComparer());

                    // Recurring dates go in first and the date list second, both typed OTHER. A
                    // date already present is skipped, so a list date equal to a recurring date
                    // adds nothing new.
                    if (ProgressLinesRecurringInterval.Status)
                    {
                        foreach (DateTime mDate in ProgressLinesRecurringInterval.Date)
                        {
                            ProgressLineDataItem mProgressLineDataItem = new ProgressLineDataItem(mDate, ProgressLineDataItem.ProgressLineType.OTHER);
                            if (!mProgressLineDates.ContainsKey(mProgressLineDataItem.Data))
                            {
                                mProgressLineDates.Add(mProgressLineDataItem.Data, mProgressLineDataItem);
                            }
                        }
                    }

                    if (ProgressLinesDateList.Status)
                    {
                        ArrayList mList = ProgressLinesDateList.List;
                        // A null List while the date list is enabled simply contributes no dates.
                        if (mList != null)
                        {
                            foreach (DateTime mDate in mList)
                            {
                                ProgressLineDataItem mProgressLineDataItem = new ProgressLineDataItem(mDate, ProgressLineDataItem.ProgressLineType.OTHER);
                                if (!mProgressLineDates.ContainsKey(mProgressLineDataItem.Data))
                                {
                                    mProgressLineDates.Add(mProgressLineDataItem.Data, mProgressLineDataItem);
                                }
                            }
                        }
                    }

                    // The current-date entry is added last and replaces any OTHER item with the
                    // same date. A date found in all three sources therefore ends up once, typed
                    // CURRENT, and SetColorTools gives it the current-line style.
                    if (this.ProgressLinesAlwaysDisplayCurrent.Status)
                    {
                        ProgressLineDataItem mProgressLineDataItem = new ProgressLineDataItem(this.ProgressLinesAlwaysDisplayCurrent.Date, ProgressLineDataItem.ProgressLineType.CURRENT);

                        if (mProgressLineDates.ContainsKey(mProgressLineDataItem.Data))
                        {
                            mProgressLineDates.Remove(mProgressLineDataItem.Data);
                        }

                        mProgressLineDates.Add(mProgressLineDataItem.Data, mProgressLineDataItem);
                    }
                }

                // Titles are refreshed on every read while date display is on, even when the list
                // is cached, so a change of display format shows on the next read without a
                // rebuild. The same date is passed as all three GetTimescaleText arguments.
                if (mProgressLinesDateDisplay.Show) {
                    foreach (ProgressLineDataItem mItem in mProgressLineDates.Values) {
                        DateTime mDate1 = mItem.Data;
                        DateTime mDate2 = mItem.Data;
                        DateTime mDate3 = mItem.Data;

                        mItem.Title = mFile.DatePattern.GetTimescaleText(mProgressLinesDateDisplay.Value, mDate1, mDate2, mDate3);
                    }
                }

                return mProgressLineDates;
            }

            set { mProgressLineDates = value; }
        }
        public ProgressLinesAlwaysDisplayCurrent ProgressLinesAlwaysDisplayCurrent
        {
            get { return mProgressLinesAlwaysDisplayCurrent; }
            set { mProgressLinesAlwaysDisplayCurrent = value; }
        }
        public ProgressLinesRecurringIntervals ProgressLinesRecurringInterval
        {
            get { return mProgressLinesRecurringInterval; }
            set { mProgressLinesRecurringInterval = value; }
        }
        public ProgressLinesRelationTo ProgressLinesRelationTo
        {
            get { return mProgressLinesRelationTo; }
            set { mProgressLinesRelationTo = value; }
        }
        public ProgressLinesDateList ProgressLinesDateList
        {
            get { return mProgressLinesDateList; }
            set { mProgressLinesDateList = value; }
        }
        public ProgressLinesType ProgressLinesType
        {
            get { return mProgressLinesType; }
            set { mProgressLinesType = value; }
        }
        public ProgressLinesLineStyle ProgressLinesLineStyle
        {
            get { return mProgressLinesLineStyle; }
            set { mProgressLinesLineStyle = value; }
        }
        public ProgressLinesDateDisplay ProgressLinesDateDisplay
        {
            get { return mProgressLinesDateDisplay; }
            set { mProgressLinesDateDisplay = value; }
        }
        public MPPFile File
        {
            get { return mFile; }
            set { mFile = value; }
        }
        // Constructor
        public ProgressLines(MPPFile mFile)
        {
            // Every settings object receives the same MPPFile. The date list stays null so that
            // the first read of ProgressLineDates builds it.
            this.mFile = mFile;
            mProgressLineDates = null;
            mProgressLinesAlwaysDisplayCurrent = new ProgressLinesAlwaysDisplayCurrent(mFile);
            mProgressLinesRecurringInterval = new ProgressLinesRecurringIntervals(mFile);
            mProgressLinesRelationTo = new ProgressLinesRelationTo(mFile);
            mProgressLinesDateList = new ProgressLinesDateList(mFile);
            mProgressLinesType = new ProgressLinesType(mFile);
            mProgressLinesLineStyle = new ProgressLinesLineStyle(mFile);
            mProgressLinesDateDisplay = new ProgressLinesDateDisplay(mFile);
        }

        // Method
        public ArrayList ProgressLinesList(ArrayList mItems, string mViewName, DateTime mDate) {
            ArrayList mTaskList = new ArrayList();

            foreach (object mItem in mItems) {
                // mIsCollapsed starts true and turns false as soon as the walk up the parent chain
                // meets a collapsed parent; only then is the date test skipped.
                bool mIsCollapsed = true;
                bool mIsTrue = false;
                Task mTask = mItem as Task;
                if (null != mTask)
                {
                    Task mParentTask;
                    // 檢查是否為折疊中工項
                    for (mParentTask = mTask.ParentItem[mViewName] as Task; mParentTask != null; mParentTask = mParentTask.ParentItem[mViewName] as Task)
                    {
                        if (mParentTask.Collapsed)
                        {
                            // 摺疊中，不輸出
                            mIsCollapsed = false;
                            break;
                        }
                    }

                    if (mIsCollapsed)
                    {
                        // 工項開始時間大於目前日期，不繪製
                        mIsTrue = DateTime.Compare(mTask.Start.Date, mDate) <= 0;
                    }
                }

                if (mIsCollapsed)
                {
                    if (mIsTrue)
                    {
                        mTaskList.Add(mItem);
                    }
                }
            }

            return mTaskList;
        }
        /// <summary>
        /// CURRENT items take the Current pen, point shape and point colour from the line style;
        /// every other type takes the AllOther set.
        /// </summary>
        public void SetColorTools(ProgressLineDataItem mItem, out Pen mPen, out int mPointShape, out int mPointColor) {
            mPen = (mItem.Type == ProgressLineDataItem.ProgressLineType.CURRENT) ? mProgressLinesLineStyle.PenLineColorCurrent : mProgressLinesLineStyle.PenLineColorAllOther;
            mPointShape = (mItem.Type == ProgressLineDataItem.ProgressLineType.CURRENT) ? mProgressLinesLineStyle.LinePointShapeCurrent : mProgressLinesLineStyle.LinePointShapeAllOther;
            mPointColor = (mItem.Type == ProgressLineDataItem.ProgressLineType.CURRENT) ? mProgressLinesLineStyle.LinePointColorCurrent : mProgressLinesLineStyle.LinePointColorAllOther;
        }
        /// <summary>
        /// Reads ProgressLineDates, so the first draw may build the list. Each visible date item is
        /// drawn at its own Left x position, which this method reads but does not set. Tasks come
        /// from mView.AllTasks in order, and only those with TaskVisible set take part. The
        /// relation setting is read from mView.ProgressLines rather than from this object, and
        /// mWidth and mUnitSize are only passed on to GetProgressLineStart.
        /// </summary>
        public void ProgressLinesDraw(Graphics g, ViewData mView, Size AreaSize, float mWidth, float mUnitSize) {
            // 預設時間線參數
            Pen mPen;
            int mPointShape, mPointColor, mPreviousY;

            // A type value that matches no case draws no lines, but the titles below are still
            // drawn.
            switch (mProgressLinesType.Type) {
                // Each visible task adds either a straight vertical segment at mItem.Left over its
                // Top to Bottom band, or two segments that bend out to its progress point and
                // back. Nothing is drawn above the first visible task's Top or between task bands.
                case ProgressLinesType.TypeEnum.LEFT_TOP:
                    // 左上雞爪圖
                    foreach(ProgressLineDataItem mItem in ProgressLineDates.Values) {
                        // 顯示或抑制
                        if (mItem.Visible) {
                            SetColorTools(mItem, out mPen, out mPointShape, out mPointColor);

                            // 繪製，時間線
                            mPreviousY = 0;
                            foreach (Task mTask in mView.AllTasks) {
                                if (mTask.ProgressLineStart.TaskVisible) {
                                    MPPDate mStart = mTask.ProgressLineStart.Start(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    MPPDate mFinish = mTask.ProgressLineStart.Finish(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    // The line stays straight through a task when the line date is
                                    // before the task's start, when the task is 100% complete and
                                    // finished on or before that date, or, in relation to the
                                    // baseline plan, when the task has no baseline. Otherwise the line bends out to
                                    // the task's progress point.
                                    bool dateStatus = (DateTime.Compare(mItem.Data, mStart.Date.Date) < 0);
                                    // A null PercentComplete counts as not complete. Example: a
                                    // 100% task starting 1 Mar and finishing 10 Mar bends at a 5
                                    // Mar line, because the date is on or after its start and
                                    // before its finish, but stays straight at a 12 Mar line,
                                    // because it finished by then.
                                    bool mComp = (mTask.PercentComplete != null ? (mTask.PercentComplete.Percent == 100) : false);
                                    bool mDate = (mComp ? (DateTime.Compare(mFinish.Date.Date, mItem.Data) <= 0) : false);

                                    bool mComm = ((!dateStatus) && (!mDate));

                                    // An empty Middle also forces the straight segment, in
                                    // addition to the cases listed above.
                                    if (mTask.ProgressLineStart.Middle.IsEmpty || (!mComm) || (mView.ProgressLines.ProgressLinesRelationTo.Value == ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN && !mTask.HasBaseline)) {
                                        g.DrawLine(mPen, mItem.Left, mTask.ProgressLineStart.Top, mItem.Left, mTask.ProgressLineStart.Bottom);
                                        mPreviousY = mTask.ProgressLineStart.Bottom;
                                    }
                                    else {
                                        // The returned point is where the line bends to for this
                                        // date; both segments meet there.
                                        Point mLeftCenter = mTask.GetProgressLineStart(mFile, mItem.Data, mView, mWidth, mUnitSize);

                                        g.DrawLine(mPen, mItem.Left, mTask.ProgressLineStart.Top, mLeftCenter.X, mLeftCenter.Y);
                                        g.DrawLine(mPen, mLeftCenter.X, mLeftCenter.Y, mItem.Left, mTask.ProgressLineStart.Bottom);
                                        mPreviousY = mTask.ProgressLineStart.Bottom;

                                        // The point mark is placed with Y - 6 and a size of 12,
                                        // the same band that the bottom-style cases leave around
                                        // the point.
                                        DrawShape.ScreenGantt.PStartEnd(g, mPointShape, 0, mPointColor, mLeftCenter.X, mLeftCenter.Y - 6, 12, mProgressLinesLineStyle.ColorRGB);
                                    }
                                }
                            }

                            // mPreviousY holds the last visible task's Bottom, or 0 when no task
                            // is visible, in which case this single line covers the full height.
                            g.DrawLine(mPen, mItem.Left, mPreviousY, mItem.Left, AreaSize.Height);
                        }
                    }
                    break;
                // Only tasks that would bend take part here. Their progress points are joined to
                // one another in task order, starting from (Left, 0). Tasks that would be straight
                // draw nothing, so the line runs diagonally past them to the next bending task.
                case ProgressLinesType.TypeEnum.RIGHT_TOP:
                    // 右上雞膀圖
                    foreach (ProgressLineDataItem mItem in ProgressLineDates.Values) {
                        // 顯示或抑制
                        if (mItem.Visible) {
                            SetColorTools(mItem, out mPen, out mPointShape, out mPointColor);

                            // 繪製，時間線
                            Task mPreviousTask = null;
                            int mPreviousX = 0;
                            mPreviousY = 0;
                            foreach (Task mTask in mView.AllTasks) {
                                if (mTask.ProgressLineStart.TaskVisible) {
                                    MPPDate mStart = mTask.ProgressLineStart.Start(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    MPPDate mFinish = mTask.ProgressLineStart.Finish(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    bool dateStatus = (DateTime.Compare(mItem.Data, mStart.Date.Date) < 0);
                                    bool mComp = (mTask.PercentComplete != null ? (mTask.PercentComplete.Percent == 100) : false);
                                    bool mDate = (mComp ? (DateTime.Compare(mFinish.Date.Date, mItem.Data) <= 0) : false);

                                    bool mComm = ((!dateStatus) && (!mDate));

                                    if (!mTask.ProgressLineStart.Middle.IsEmpty && (mComm) && (!(mView.ProgressLines.ProgressLinesRelationTo.Value == ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN && !mTask.HasBaseline))) {
                                        Point mLeftCenter = mTask.GetProgressLineStart(mFile, mItem.Data, mView, mWidth, mUnitSize);
                                        // The first bending task is reached straight from the top
                                        // edge at Left.
                                        if (mPreviousTask == null)
                                        {
                                            g.DrawLine(mPen, mItem.Left, 0, mLeftCenter.X, mLeftCenter.Y);
                                            mPreviousTask = mTask;
                                            mPreviousX = mLeftCenter.X;
                                            mPreviousY = mLeftCenter.Y;
                                        }
                                        else
                                        {
                                            // The previous point is computed again with
                                            // GetProgressLineStart instead of being taken from
                                            // mPreviousX and mPreviousY.
                                            Point mLeftCenter2 = mPreviousTask.GetProgressLineStart(mFile, mItem.Data, mView, mWidth, mUnitSize);
                                            if (!mTask.ProgressLineStart.Middle.IsEmpty)
                                            {
                                                g.DrawLine(mPen, mLeftCenter2.X, mLeftCenter2.Y, mLeftCenter.X, mLeftCenter.Y);
                                                mPreviousTask = mTask;
                                                mPreviousX = mLeftCenter.X;
                                                mPreviousY = mLeftCenter.Y;
                                            }
                                        }

                                        DrawShape.ScreenGantt.PStartEnd(g, mPointShape, 0, mPointColor, mLeftCenter.X, mLeftCenter.Y - 6, 12, mProgressLinesLineStyle.ColorRGB);
                                    }
                                }
                            }

                            // After the last point, the line returns to Left at the last bending
                            // task's Bottom and then runs down to the area height. With no bending
                            // task, one full-height vertical is drawn instead.
                            if(mPreviousTask != null)
                            {
                                // 繪製 最下方線段
                                g.DrawLine(mPen, mPreviousX, mPreviousY, mItem.Left, mPreviousTask.ProgressLineStart.Bottom);
                                g.DrawLine(mPen, mItem.Left, mPreviousTask.ProgressLineStart.Bottom, mItem.Left, AreaSize.Height);
                            }
                            else {
                                g.DrawLine(mPen, mItem.Left, 0, mItem.Left, AreaSize.Height);
                            }
                        }
                    }
                    break;
                // Like LEFT_TOP, except that around each progress point the line splits into a
                // 12-pixel vertical piece at the point's X. Example: point (150, 80), Left 200,
                // Top 70, Bottom 90 gives the segments (200,70)-(150,74), (150,86)-(200,90) and
                // (150,74)-(150,86).
                case ProgressLinesType.TypeEnum.LEFT_BOTTOM:
                    // 左下雞尾圖
                    foreach (ProgressLineDataItem mItem in ProgressLineDates.Values) {
                        // 顯示或抑制
                        if (mItem.Visible) {
                            SetColorTools(mItem, out mPen, out mPointShape, out mPointColor);

                            // 繪製，時間線
                            mPreviousY = 0;
                            foreach (Task mTask in mView.AllTasks) {
                                if (mTask.ProgressLineStart.TaskVisible) {
                                    MPPDate mStart = mTask.ProgressLineStart.Start(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    MPPDate mFinish = mTask.ProgressLineStart.Finish(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    bool dateStatus = (DateTime.Compare(mItem.Data, mStart.Date) < 0);
                                    bool mComp = (mTask.PercentComplete != null ? (mTask.PercentComplete.Percent == 100) : false);
                                    bool mDate = (mComp ? (DateTime.Compare(mFinish.Date.Date, mItem.Data) <= 0) : false);

                                    bool mComm = ((!dateStatus) && (!mDate));

                                    if (mTask.ProgressLineStart.Middle.IsEmpty || (!mComm) || (mView.ProgressLines.ProgressLinesRelationTo.Value == ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN && !mTask.HasBaseline)) {
                                        g.DrawLine(mPen, mItem.Left, mTask.ProgressLineStart.Top, mItem.Left, mTask.ProgressLineStart.Bottom);
                                        mPreviousY = mTask.ProgressLineStart.Bottom;
                                    }
                                    else {
                                        Point mLeftCenter = mTask.GetProgressLineStart(mFile, mItem.Data, mView, mWidth, mUnitSize);

                                        g.DrawLine(mPen, mItem.Left, mTask.ProgressLineStart.Top, mLeftCenter.X, mLeftCenter.Y - 6);
                                        g.DrawLine(mPen, mLeftCenter.X, mLeftCenter.Y + 6, mItem.Left, mTask.ProgressLineStart.Bottom);
                                        g.DrawLine(mPen, mLeftCenter.X, mLeftCenter.Y - 6, mLeftCenter.X, mLeftCenter.Y + 6);

                                        DrawShape.ScreenGantt.PStartEnd(g, mPointShape, 0, mPointColor, mLeftCenter.X, mLeftCenter.Y - 6, 12, mProgressLinesLineStyle.ColorRGB);

                                        // mPreviousY takes the point's lower end rather than the
                                        // task's Bottom, so when the last visible task bends, the
                                        // closing vertical starts at Left from Y + 6.
                                        mPreviousY = mLeftCenter.Y + 6;
                                    }
                                }
                            }

                            g.DrawLine(mPen, mItem.Left, mPreviousY, mItem.Left, AreaSize.Height);
                        }
                    }
                    break;
                // Joins bending tasks' points in order, as RIGHT_TOP does, but each point gets the
                // 12-pixel vertical piece, and links run from the previous point's Y + 6 to the
                // next point's Y - 6. The first point also gets a vertical from (Left, 0) down to
                // its Y - 6 and a slant from (Left, Top) into it.
                case ProgressLinesType.TypeEnum.RIGHT_BOTTOM:
                    // 右下雞嘴圖
                    foreach (ProgressLineDataItem mItem in ProgressLineDates.Values) {
                        // 顯示或抑制
                        if (mItem.Visible) {
                            SetColorTools(mItem, out mPen, out mPointShape, out mPointColor);

                            // 繪製，時間線
                            Task mPreviousTask = null;
                            int mPreviousX = 0;
                            mPreviousY = 0;
                            foreach (Task mTask in mView.AllTasks) {
                                if (mTask.ProgressLineStart.TaskVisible) {
                                    MPPDate mStart = mTask.ProgressLineStart.Start(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    MPPDate mFinish = mTask.ProgressLineStart.Finish(mView.ProgressLines.ProgressLinesRelationTo.Value);
                                    bool dateStatus = (DateTime.Compare(mItem.Data, mStart.Date) < 0);
                                    bool mComp = (mTask.PercentComplete != null ? (mTask.PercentComplete.Percent == 100) : false);
                                    bool mDate = (mComp ? (DateTime.Compare(mFinish.Date.Date, mItem.Data) <= 0) : false);

                                    bool mComm = ((!dateStatus) && (!mDate));

                                    if (!mTask.ProgressLineStart.Middle.IsEmpty && (mComm) && (!(mView.ProgressLines.ProgressLinesRelationTo.Value == ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN && !mTask.HasBaseline))) {
                                        Point mLeftCenter = mTask.GetProgressLineStart(mFile, mItem.Data, mView, mWidth, mUnitSize);

                                        if (mPreviousTask == null)
                                        {
                                            g.DrawLine(mPen, mItem.Left, 0, mItem.Left, mLeftCenter.Y - 6);
                                            g.DrawLine(mPen, mItem.Left, mTask.ProgressLineStart.Top, mLeftCenter.X, mLeftCenter.Y - 6);
                                            g.DrawLine(mPen, mLeftCenter.X, mLeftCenter.Y - 6, mLeftCenter.X, mLeftCenter.Y + 6);
                                            mPreviousTask = mTask;
                                            mPreviousX = mLeftCenter.X;
                                            mPreviousY = mLeftCenter.Y + 6;
                                        }
                                        else
                                        {
                                            if (!mTask.ProgressLineStart.Middle.IsEmpty)
                                            {
                                                Point mLeftCenter2 = mPreviousTask.GetProgressLineStart(mFile, mItem.Data, mView, mWidth, mUnitSize);
                                                g.DrawLine(mPen, mLeftCenter2.X, mLeftCenter2.Y + 6, mLeftCenter.X, mLeftCenter.Y - 6);
                                                g.DrawLine(mPen, mLeftCenter.X, mLeftCenter.Y - 6, mLeftCenter.X, mLeftCenter.Y + 6);
                                                mPreviousTask = mTask;
                                                mPreviousX = mLeftCenter.X;
                                                mPreviousY = mLeftCenter.Y + 6;
                                            }
                                        }

                                        DrawShape.ScreenGantt.PStartEnd(g, mPointShape, 0, mPointColor, mLeftCenter.X, mLeftCenter.Y - 6, 12, mProgressLinesLineStyle.ColorRGB);
                                    }
                                }
                            }

                            // 繪製 最下方線段
                            g.DrawLine(mPen, mPreviousX, mPreviousY, mItem.Left, mPreviousY);
                            // Together with the horizontal line above, this closes the line: from
                            // the last point's lower end across to Left, then down to the area
                            // height. With no bending task, mPreviousX and mPreviousY stay 0, so
                            // the horizontal runs along the top edge from x 0 to Left and the
                            // vertical covers the full height.
                            g.DrawLine(mPen, mItem.Left, mPreviousY, mItem.Left, AreaSize.Height);
                        }
                    }
                    break;
            }

            // 繪製，時間標題
            if (this.ProgressLinesDateDisplay.Show)
            {
                // Reading ProgressLineDates again refreshes every Title while Show is on.
                foreach (ProgressLineDataItem mItem in ProgressLineDates.Values)
                {
                    if (mItem.Visible)
                    {
                        // 取得日期標題
                        string mTitle = mItem.Title;

                        // 開始繪製日期標題
                        int mIndex = (mItem.Type == ProgressLineDataItem.ProgressLineType.CURRENT) ? mProgressLinesLineStyle.LineColorCurrent : mProgressLinesLineStyle.LineColorAllOther;
                        // The title colour comes from the line colour index for the item's type,
                        // turned into a Color by GetColor with ColorRGB.
                        SolidBrush mBrush = new SolidBrush(ProgressLinesLineStyle.GetColor(mIndex, this.ProgressLinesLineStyle.ColorRGB));

                        // 計算日期標題繪製範圍
                        Size mSize = System.Windows.Forms.TextRenderer.MeasureText(mTitle, this.ProgressLinesDateDisplay.Label);
                        // The box is centred on Left with 3 pixels of padding on each side.
                        // Example: Left 200 and a text width of 60 give x = 200 - 30 - 3 = 167 and
                        // width 66, so the box spans 167 to 233.
                        Rectangle mRect = new Rectangle(mItem.Left - (mSize.Width / 2) - 3, 1, mSize.Width + 6, mSize.Height);
                        StringFormat mFormat = new StringFormat();
                        mFormat.Alignment = StringAlignment.Center;
                        mFormat.LineAlignment = StringAlignment.Center;

                        // 繪製日期標題外框
                        g.FillRectangle(Brushes.White, mRect);
                        // The white fill goes down before the outline and text, so it covers any
                        // progress lines already drawn under the title.
                        g.DrawRectangle(new Pen(mBrush), mRect);

                        // 繪製日期標題字串
                        g.DrawString(mTitle, this.ProgressLinesDateDisplay.Label, mBrush, mRect, mFormat);
                    }
                }
            }
        }
    }
}
