using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The recurrence of a recurring task: the range it repeats over and how many occurrences it
    /// has. A task holds at most one (Task.addRecurringTask).
    /// </summary>
    [Serializable]
    public class RecurringTask
    {
        public RecurringTask(MPPFile file)
        {
            ParentFile = file;
        }

        public MPPFile ParentFile { get; private set; }

        /// <summary>Start of the recurrence range.</summary>
        public DateTime StartDate { get; set; }

        /// <summary>End of the recurrence range.</summary>
        public DateTime FinishDate { get; set; }

        public int NumberOfOccurances { get; set; }
    }
}
