/*
 * Holds one split segment of a task: its ID plus start and finish times, of which only TaskId can
 * change after construction.
 */
namespace Velvario.ZENBETRO.Mpp
{
    #region Usings

    using System;

    #endregion Usings

    [Serializable]
    public struct MPXTaskSplit
    {
        public int TaskId;
        public readonly DateTime Start;
        public readonly DateTime Finish;
        
        internal MPXTaskSplit (int taskId, DateTime StartDate, DateTime FinishDate)
        {
            TaskId = taskId;
            Start = StartDate;
            Finish = FinishDate;
        }
    }
}
