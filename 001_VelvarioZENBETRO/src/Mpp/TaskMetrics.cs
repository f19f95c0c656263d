using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Where a task's bar is drawn: its dates as days from the project start (NaN when not yet
    /// computed or not set), the splits as pairs of such day values, and per view whether the
    /// bar has start, middle and finish shapes. A value type, so every task holds its own copy
    /// without a separate allocation (Task.Init fills it in place).
    /// </summary>
    [Serializable]
    public struct TaskMetrics
    {
        public double Start;
        public double Finish;
        public double Deadline;
        public double BaselineStart;
        public double BaselineFinish;
        public double CompleteThrough;
        public double[] Splits;
        public double[] BaselineSplits;
        public Hashtable ShapeStart;
        public Hashtable ShapeMiddle;
        public Hashtable ShapeFinish;
    }
}
