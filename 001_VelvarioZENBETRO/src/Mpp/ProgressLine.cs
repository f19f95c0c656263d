/*
 * Supplies data for drawing progress lines. ProgressLineInfo wraps a Task with its screen
 * coordinates and picks start, finish, metric positions and duration from either the actual or the
 * baseline plan. ProgressLineDataItem stores one progress line's date with its drawing position
 * and display state. ProgressLineComparer orders boxed DateTime values newest first.
 */
using System;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>ProgressLineInfo Class</summary>
    /// <remarks> This class encapsulate all task class properties and variables pertient 
    /// to the drawing of the Progress Lines for the Selected task window.
    /// </remarks>
    [Serializable()]
    public class ProgressLineInfo
    {
        /// <summary>
        /// Top, Middle and Bottom hold the task's vertical extent and midpoint on screen; they
        /// start at default values and are only set from outside this class.
        /// </summary>
        public int Top;
        public Point Middle;
        public int Bottom;
        public bool TaskVisible;

        public Task Task;

        public ProgressLineInfo(Task mTask)
        {
            this.Task = mTask;
        }

        /// <summary>
        /// ACTUAL_PLAN gives the task's Start. BASELINE_PLAN gives BaselineStart when the task has
        /// a baseline and otherwise falls back to Start, so a task without a baseline still gets a
        /// position. Any other enum value returns null.
        /// </summary>
        public MPPDate Start(ProgressLinesRelationTo.ValueEnum mRelationTo)
        {
            MPPDate value = null;
            switch (mRelationTo)
            {
                case (ProgressLinesRelationTo.ValueEnum.ACTUAL_PLAN):
                    value = Task.Start;
                    break;
                case (ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN):
                    if (Task.HasBaseline)
                        value = Task.BaselineStart;
                    else
                        value = Task.Start;
                    break;
            }

            return (value);
        }

        /// <summary>
        /// Same selection as Start, but for the finish date; callers must handle null for any
        /// relation value other than the two handled.
        /// </summary>
        public MPPDate Finish(ProgressLinesRelationTo.ValueEnum mRelationTo)
        {
            MPPDate value = null;
            switch (mRelationTo)
            {
                case (ProgressLinesRelationTo.ValueEnum.ACTUAL_PLAN):
                    value = Task.Finish;
                    break;
                case (ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN):
                    if (Task.HasBaseline)
                        value = Task.BaselineFinish;
                    else
                        value = Task.Finish;
                    break;
            }

            return (value);
        }

        /// <summary>
        /// Picks the numeric start position from Task.Metrics with the same actual-or-baseline
        /// rule; an unhandled relation value yields 0 rather than null.
        /// </summary>
        public double MetricStart(ProgressLinesRelationTo.ValueEnum mRelationTo)
        {
            double value = 0;
            switch (mRelationTo)
            {
                case (ProgressLinesRelationTo.ValueEnum.ACTUAL_PLAN):
                    value = Task.Metrics.Start;
                    break;
                case (ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN):
                    if (Task.HasBaseline)
                        value = Task.Metrics.BaselineStart;
                    else
                        value = Task.Metrics.Start;
                    break;
            }

            return (value);
        }

        /// <summary>
        /// Finish counterpart of MetricStart, with the same baseline fallback and 0 for unhandled
        /// relations.
        /// </summary>
        public double MetricFinish(ProgressLinesRelationTo.ValueEnum mRelationTo)
        {
            double value = 0;
            switch (mRelationTo)
            {
                case (ProgressLinesRelationTo.ValueEnum.ACTUAL_PLAN):
                    value = Task.Metrics.Finish;
                    break;
                case (ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN):
                    if (Task.HasBaseline)
                        value = Task.Metrics.BaselineFinish;
                    else
                        value = Task.Metrics.Finish;
                    break;
            }

            return (value);
        }

        /// <summary>
        /// Duration under the chosen plan, falling back to the actual duration when no baseline
        /// exists; null for other relation values.
        /// </summary>
        public MPPDuration Duration(ProgressLinesRelationTo.ValueEnum mRelationTo)
        {
            MPPDuration value = null;
            switch (mRelationTo)
            {
                case (ProgressLinesRelationTo.ValueEnum.ACTUAL_PLAN):
                    value = Task.Duration;
                    break;
                case (ProgressLinesRelationTo.ValueEnum.BASELINE_PLAN):
                    if (Task.HasBaseline)
                        value = Task.BaselineDuration;
                    else
                        value = Task.Duration;
                    break;
            }

            return (value);
        }
    }

    /// <summary>ProgressLineDataItem Class</summary>
    /// <remarks> 
    /// This class holds a progress line date together with its position, height,
    /// type, title and visibility.
    /// </remarks>
    public class ProgressLineDataItem
    {
        public enum ProgressLineType
        {
            CURRENT,
            OTHER
        };

        private DateTime mData;
        private int mLeft;
        private int mTotalHeight;
        private ProgressLineDataItem.ProgressLineType mType;
        public string mTitle;
        public bool mVisible;

        public DateTime Data
        {
            get { return (mData); }
            set { mData = value; }
        }

        public int Left
        {
            get { return (mLeft); }
            set { mLeft = value; }
        }

        public int TotalHeight
        {
            get { return (mTotalHeight); }
            set { mTotalHeight = value; }
        }

        public ProgressLineDataItem.ProgressLineType Type
        {
            get { return (mType); }
            set { mType = value; }
        }

        public string Title
        {
            get { return (mTitle); }
            set { mTitle = value; }
        }

        public bool Visible
        {
            get { return (mVisible); }
            set { mVisible = value; }
        }


        /// <summary>
        /// A new item starts hidden at left 0 with zero height and an empty title, so it stays
        /// invisible until a caller positions it and sets Visible.
        /// </summary>
        public ProgressLineDataItem(DateTime mDataTime, ProgressLineDataItem.ProgressLineType mType)
        {
            Visible = false;
            Data = mDataTime;
            Left = 0;
            TotalHeight = 0;
            Type = mType;
            Title = "";
        }

    }

    /// <summary>ProgressLineComparer Class</summary>
    /// <remarks> This class compares dates in descending order, so that sorted
    ///     collections of progress lines keep the latest date first.
    ///</remarks>
    public class ProgressLineComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Casts both arguments to DateTime, so anything else throws InvalidCastException. The
        /// arguments are swapped in the comparison: if x is earlier than y the result is positive
        /// and y sorts first, and equal dates return 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            DateTime dateX = (DateTime)x;
            DateTime dateY = (DateTime)y;
            return dateY.CompareTo(dateX);
        }
    }

}
