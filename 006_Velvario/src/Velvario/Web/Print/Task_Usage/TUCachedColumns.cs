using System;
using System.Collections;

using Velvario.HPV_Solo.Screens;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Task_Usage
{
    /// <summary>
    /// Cache all hashtables with columns.
    /// </summary>
    public class TUCachedColumns : IDisposable
    {
        public MPPFile mFile;
        public ScreenControl screenControl;

        /// <summary>
        /// Initialize cached columns.
        /// </summary>
        /// <param name="screenControl"></param>
        /// <param name="mFile"></param>
        public TUCachedColumns(ScreenControl screenControl, MPPFile mFile)
        {
            this.screenControl = screenControl;
            this.mFile = mFile;
        }

        public SortedList ColumnsCache = new System.Collections.SortedList();

        /// <summary>
        /// Get the column (hashtable) for start date.
        /// Each hashtable holds the Task or ResourceAssignment object as first parameter,
        /// and MPXDuration object as second.
        /// </summary>
        /// <param name="start">Start date of the column.</param>
        /// <param name="finish">Finish date of the column.</param>
        /// <returns>Hashtable for the column.</returns>
        public Hashtable GetColumn(DateTime start, DateTime finish)
        {
            // The cache is keyed by start date only, so a later call with the same start but a
            // different finish gets the column built for the first finish.
            Hashtable result = (Hashtable)ColumnsCache[start];

            if (result == null)
            {
                result = CreateColumn(start, finish);
                ColumnsCache[start] = result;
            }

            return result;
        }
        /// <summary>
        /// Create a new column.
        /// Each hashtable holds the Task or ResourceAssignment object as first parameter,
        /// and MPXDuration object as second.
        /// </summary>
        /// <param name="start">Start date of the column.</param>
        /// <param name="finish">Finish date of the column.</param>
        /// <returns>Hashtable for the column.</returns>
        virtual public Hashtable CreateColumn(DateTime start, DateTime finish)
        {
            Hashtable result = new Hashtable();

            foreach (Task _task in mFile.AllTasks)
            {
                // Seeds every task with a zero duration, so lookups for tasks with no assignments
                // still find an entry.
                if (!result.Contains(_task))
                {
                    result.Add(_task, new MPXDuration(0, 1));
                }

                if (!_task.Unassigned)
                {
                    foreach (ResourceAssignment _assign in _task.ResourceAssignments)
                    {
                        // Skips null assignments, assignments whose Task is another task and
                        // assignments without a resource, so each assignment is added once under
                        // its own task.
                        if (_assign != null && _assign.Task == _task && _assign.Resource != null)
                        {
                            MPXDuration _duration = _assign.TPDList.GetDurationForInterval(start, finish);

                            // Material assignments get a single-space label on their duration.
                            if (_assign.Resource.Type.ResourceType == MPPResourceTypeEnum.MATERIAL)
                                _duration.ResourceMaterialLabel = " ";

                            result.Add(_assign, _duration);


                            // Assign the duration to the task only for the Work resources
                            if (_assign.Resource != null && _assign.Resource.IsWork())
                            {
                                // Walks from the task up through ParentItem for the current view,
                                // so a two-hour assignment on a subtask adds two hours to the
                                // subtask, its summary and every summary above it.
                                Task _task2 = _task;
                                while (_task2 != null)
                                {
                                    // A parent may not have been reached by the outer loop yet, so
                                    // it is created here; the outer loop later keeps the existing
                                    // entry for the same task.
                                    if (!result.Contains(_task2))
                                    {
                                        result.Add(_task2, new MPXDuration(0, 1));
                                    }

                                    MPXDuration tsk = (MPXDuration)result[_task2];
                                    tsk.Duration += _duration.Duration;
                                    // The type of the last added duration wins for the total.
                                    tsk.Type = _duration.Type;

                                    _task2 = (Task)_task2.ParentItem[screenControl.View.Name];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Unassigned tasks take their duration from their own time-phased list instead
                    // of from assignments.
                    MPXDuration _duration = _task.TPDList.GetDurationForInterval(start, finish);

                    // Assign the duration to the task
                    if (!result.Contains(_task))
                    {
                        result.Add(_task, _duration);
                    }
                    else
                    {
                        MPXDuration tsk = (MPXDuration)result[_task];
                        tsk.Duration += _duration.Duration;
                        tsk.Type = _duration.Type;
                    }

                    // Assign the duration to the parent tasks
                    Task parentT = (Task)_task.ParentItem[screenControl.View.Name];
                    // Rolls the same duration up to every ancestor in the current view, as for
                    // assigned work.
                    while (parentT != null)
                    {
                        if (!result.Contains(parentT))
                        {
                            result.Add(parentT, new MPXDuration(0, 1));
                        }

                        MPXDuration tsk = (MPXDuration)result[parentT];
                        tsk.Duration += _duration.Duration;
                        tsk.Type = _duration.Type;

                        parentT = (Task)parentT.ParentItem[screenControl.View.Name];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get MPXDuration for TaskOrAssignment and specific interval.
        /// </summary>
        /// <param name="TaskOrAssignment">Task or ResourceAssignment object.</param>
        /// <param name="start">Start date of the interval.</param>
        /// <param name="finish">Finish date of the interval.</param>
        /// <returns>MPXDuration for the interval.</returns>
        public MPXDuration GetDuration(object TaskOrAssignment, DateTime start, DateTime finish)
        {
            // Returns null when the object is not in the column for that start date.
            return (MPXDuration)GetColumn(start, finish)[TaskOrAssignment];
        }

        /// <summary>
        /// Clean up internal memory
        /// </summary>
        public void Dispose()
        {
            // Clears each column before the cache so held task and assignment references are
            // dropped.
            foreach (Hashtable cols in ColumnsCache.Values)
            {
                cols.Clear();
            }
            ColumnsCache.Clear();
        }
    }
}
