using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Editing and rescheduling, as the web editing grid asks for it: links, new start, finish and
    /// duration of a task, the summaries above it, and the critical path. Tasks are scheduled as
    /// soon as their predecessors allow, in the working time of their calendar.
    /// </summary>
    public partial class MPPFile
    {
        #region Links

        /// <summary>
        /// Links two tasks finish-to-start without lag (the editing command), then moves the
        /// successor to the first date its predecessors allow.
        /// </summary>
        public void LinkTasks(Task predecessor, Task successor)
        {
            if (AddLink(predecessor, successor, RelationEnum.FS, 0m, "d"))
                ScheduleFromPredecessors(successor, new Hashtable());
        }

        /// <summary>Links each task of the list to the one after it.</summary>
        public void LinkTasks(ArrayList tasks)
        {
            for (int i = 0; i + 1 < tasks.Count; i++)
                LinkTasks((Task)tasks[i], (Task)tasks[i + 1]);
        }

        /// <summary>
        /// Links two tasks with the given type and lag ("d", "h", "w", ... as the lag's unit). The
        /// dates stay as they are: a file being read (XML import) keeps its stored dates.
        /// </summary>
        public void LinkTasks(Task predecessor, Task successor, RelationEnum type, decimal lag, string units)
        {
            AddLink(predecessor, successor, type, lag, units);
        }

        private bool AddLink(Task predecessor, Task successor, RelationEnum type, decimal lag, string units)
        {
            if (predecessor == null || successor == null || predecessor == successor || ParentTask(predecessor, successor))
                return false;
            MPPDuration lagDuration = new MPPDuration(this, lag, LagUnits(units));
            MPPRelation pr = successor.addPredecessor(predecessor, this);
            pr.Type = type;
            pr.Duration = lagDuration;
            MPPRelation sr = predecessor.addSuccessor(successor, this);
            sr.Type = type;
            sr.Duration = lagDuration;
            Edited = true;
            return true;
        }

        private static TimeUnitsEnum LagUnits(string units)
        {
            string u = units == null ? "" : units.Trim().ToLowerInvariant();
            if (u.StartsWith("m") && !u.StartsWith("mo")) return TimeUnitsEnum.MINUTES;
            if (u.StartsWith("h")) return TimeUnitsEnum.HOURS;
            if (u.StartsWith("w")) return TimeUnitsEnum.WEEKS;
            if (u.StartsWith("mo")) return TimeUnitsEnum.MONTHS;
            return TimeUnitsEnum.DAYS;
        }

        /// <summary>Removes the links between two tasks, both ways.</summary>
        public void UnlinkTasks(Task first, Task second)
        {
            if (first == null || second == null)
                return;
            RemoveRelation(first.Successors, second);
            RemoveRelation(first.Predecessors, second);
            RemoveRelation(second.Successors, first);
            RemoveRelation(second.Predecessors, first);
            Edited = true;
        }

        /// <summary>Removes the links between each task of the list and the one after it (the
        /// editing command), either way; the successor of each moves back (RemoveLink).</summary>
        public void UnlinkTasks(ArrayList tasks)
        {
            for (int i = 0; i + 1 < tasks.Count; i++)
            {
                RemoveLink((Task)tasks[i], (Task)tasks[i + 1]);
                RemoveLink((Task)tasks[i + 1], (Task)tasks[i]);
            }
        }

        /// <summary>Removes the link, if there is one, and lets the successor move back to the date
        /// its other predecessors allow, without any to the project start.</summary>
        public void RemoveLink(Task predecessor, Task successor)
        {
            if (predecessor == null || successor == null || !RemoveRelation(successor.Predecessors, predecessor))
                return;
            UnlinkTasks(predecessor, successor);
            MoveTaskToNewStart(successor, ProjectHeader.StartDate);
        }

        private static bool RemoveRelation(MPPRelationList list, Task task)
        {
            if (list == null)
                return false;
            bool removed = false;
            for (int i = list.Count - 1; i >= 0; i--)
            {
                MPPRelation rel = list[i];
                if (rel.RelTask != null && rel.RelTask.UniqueID == task.UniqueID)
                {
                    list.remove(rel);
                    removed = true;
                }
            }
            return removed;
        }

        /// <summary>True when one task is a summary above the other: such tasks are not linked.</summary>
        public bool ParentTask(Task first, Task second)
        {
            if (first == null || second == null)
                return false;
            for (Task t = first.ParentTask; t != null; t = t.ParentTask)
                if (t.UniqueID == second.UniqueID) return true;
            for (Task t = second.ParentTask; t != null; t = t.ParentTask)
                if (t.UniqueID == first.UniqueID) return true;
            return false;
        }

        #endregion

        #region Start, finish and duration

        private MPXCalendar CalendarOf(Task task)
        {
            return task.TaskCalendar != null ? task.TaskCalendar : GetProjectCalendar();
        }

        /// <summary>Working minutes between two instants in the task's calendar.</summary>
        private double WorkingMinutes(Task task, DateTime start, DateTime finish)
        {
            return CalendarOf(task).GetIntervalDuration(start, finish) * 60.0;
        }

        /// <summary>The instant reached after the given working minutes from start (or before it, when negative).</summary>
        private DateTime AddWorkingMinutes(Task task, DateTime start, double minutes)
        {
            MPXCalendar calendar = CalendarOf(task);
            DateTime date = start;
            int step = minutes < 0 ? -1 : 1;
            double left = Math.Abs(minutes);
            // Walks in steps of a quarter hour; a step counts when it lies in working time.
            for (int guard = 0; left > 0 && guard < 96 * 3660; guard++)
            {
                DateTime next = date.AddMinutes(15 * step);
                if (IsWorkingQuarter(calendar, step > 0 ? date : next))
                    left -= 15;
                date = next;
            }
            return date;
        }

        /// <summary>
        /// True when the quarter hour from the given instant is working time. Its middle is asked:
        /// the calendar counts the end of a working interval (17:00) as inside it.
        /// </summary>
        private static bool IsWorkingQuarter(MPXCalendar calendar, DateTime from)
        {
            DateTime middle = from.AddMinutes(7.5);
            return calendar.isWorkingDate(middle) && calendar.isWorkingHour(middle);
        }

        private void SetDates(Task task, DateTime start, double durationMinutes)
        {
            if (durationMinutes > 0 && !IsWorkingQuarter(CalendarOf(task), start))
                start = AddWorkingMinutes(task, start, 15).AddMinutes(-15);
            task.Start = new MPPDate(this, start);
            task.Finish = new MPPDate(this, durationMinutes > 0 ? AddWorkingMinutes(task, start, durationMinutes) : start);
            SetMetricsForTask(task);
            Edited = true;
        }

        /// <summary>Moves the task to the new start, keeping its duration, then its successors and summaries.</summary>
        public void ChangeStart(Task task, MPPDate newStart)
        {
            double minutes = WorkingMinutes(task, task.Start.Date, task.Finish.Date);
            SetDates(task, newStart.Date, minutes);
            task.Duration = new MPPDuration(this, task.Start.Date, task.Finish.Date, CalendarOf(task), task.Duration == null ? 7 : task.Duration.TypeAsInt);
            ScheduleSuccessors(task, new Hashtable());
            RecalculateStartAndFinishDates(task.ParentTask);
        }

        /// <summary>
        /// Moves the task to the given start, keeping its duration, then as early as its
        /// predecessors allow; its successors and summaries follow.
        /// </summary>
        public void MoveTaskToNewStart(Task task, DateTime start)
        {
            SetDates(task, start, WorkingMinutes(task, task.Start.Date, task.Finish.Date));
            ScheduleFromPredecessors(task, new Hashtable());
            ScheduleSuccessors(task, new Hashtable());
            RecalculateStartAndFinishDates(task.ParentTask);
        }

        /// <summary>Sets the finish; the duration becomes the working time from the start.</summary>
        public void ChangeFinish(Task task, MPPDate newFinish)
        {
            DateTime finish = newFinish.Date < task.Start.Date ? task.Start.Date : newFinish.Date;
            task.Finish = new MPPDate(this, finish);
            task.Duration = new MPPDuration(this, task.Start.Date, finish, CalendarOf(task), task.Duration == null ? 7 : task.Duration.TypeAsInt);
            SetMetricsForTask(task);
            Edited = true;
            ScheduleSuccessors(task, new Hashtable());
            RecalculateStartAndFinishDates(task.ParentTask);
        }

        /// <summary>Sets the duration; the finish follows from the start in working time.</summary>
        public void ChangeDuration(Task task, MPXDuration newDuration)
        {
            double minutes = newDuration.convertUnits(MPXDuration.MINUTES).Duration;
            if (newDuration.Type == MPXDuration.DAYS)
                minutes = (double)newDuration.Duration * HoursPerDay() * 60.0;
            SetDates(task, task.Start.Date, minutes);
            task.Duration = new MPPDuration(this, task.Start.Date, task.Finish.Date, CalendarOf(task), task.Duration == null ? 7 : task.Duration.TypeAsInt);
            ScheduleSuccessors(task, new Hashtable());
            RecalculateStartAndFinishDates(task.ParentTask);
        }

        private double HoursPerDay()
        {
            double hours = DefaultSettings.DefaultHoursInDay;
            return hours > 0 ? hours : 8.0;
        }

        /// <summary>
        /// The earliest start the task's predecessors allow (finish-to-start, start-to-start,
        /// finish-to-finish, start-to-finish, each with its lag); the task keeps its duration.
        /// </summary>
        private void ScheduleFromPredecessors(Task task, Hashtable visited)
        {
            if (task.Predecessors == null || task.Predecessors.Count == 0 || visited.Contains(task.UniqueID))
                return;
            visited.Add(task.UniqueID, null);
            double minutes = WorkingMinutes(task, task.Start.Date, task.Finish.Date);
            DateTime earliest = DateTime.MinValue;
            foreach (MPPRelation rel in task.Predecessors)
            {
                Task pred = rel.RelTask;
                if (pred == null || pred.Start == null || pred.Finish == null)
                    continue;
                double lag = rel.Duration == null ? 0 : LagMinutes(rel.Duration);
                DateTime start;
                switch (rel.Type)
                {
                    case RelationEnum.SS: start = AddWorkingMinutes(task, pred.Start.Date, lag); break;
                    case RelationEnum.FF: start = AddWorkingMinutes(task, AddWorkingMinutes(task, pred.Finish.Date, lag), -minutes); break;
                    case RelationEnum.SF: start = AddWorkingMinutes(task, AddWorkingMinutes(task, pred.Start.Date, lag), -minutes); break;
                    default: start = AddWorkingMinutes(task, pred.Finish.Date, lag); break;
                }
                if (start > earliest)
                    earliest = start;
            }
            if (earliest != DateTime.MinValue && earliest != task.Start.Date)
            {
                SetDates(task, earliest, minutes);
                ScheduleSuccessors(task, visited);
                RecalculateStartAndFinishDates(task.ParentTask);
            }
        }

        private double LagMinutes(MPPDuration lag)
        {
            switch (lag.Type)
            {
                case TimeUnitsEnum.MINUTES: return (double)lag.Duration;
                case TimeUnitsEnum.HOURS: return (double)lag.Duration * 60.0;
                case TimeUnitsEnum.WEEKS: return (double)lag.Duration * HoursPerDay() * 60.0 * 5;
                case TimeUnitsEnum.MONTHS: return (double)lag.Duration * HoursPerDay() * 60.0 * 20;
                default: return (double)lag.Duration * HoursPerDay() * 60.0;
            }
        }

        private void ScheduleSuccessors(Task task, Hashtable visited)
        {
            if (task.Successors == null)
                return;
            foreach (MPPRelation rel in task.Successors)
            {
                if (rel.RelTask != null)
                    ScheduleFromPredecessors(rel.RelTask, visited);
            }
        }

        /// <summary>A summary spans its sub-tasks; the summaries above it follow.</summary>
        public void RecalculateStartAndFinishDates(Task summary)
        {
            for (Task t = summary; t != null; t = t.ParentTask)
                CalculateNewStartFinishForSummary(t);
        }

        public void CalculateNewStartFinishForSummary(Task summary)
        {
            if (summary == null || summary.ChildTasks == null || summary.ChildTasks.Count == 0)
                return;
            DateTime start = DateTime.MaxValue, finish = DateTime.MinValue;
            foreach (Task child in summary.ChildTasks)
            {
                if (child.IsNull || child.Start == null || child.Finish == null) continue;
                if (child.Start.Date < start) start = child.Start.Date;
                if (child.Finish.Date > finish) finish = child.Finish.Date;
            }
            if (start == DateTime.MaxValue)
                return;
            summary.Start = new MPPDate(this, start);
            summary.Finish = new MPPDate(this, finish);
            summary.Duration = new MPPDuration(this, start, finish, CalendarOf(summary), summary.Duration == null ? 7 : summary.Duration.TypeAsInt);
            SetMetricsForTask(summary);
        }

        /// <summary>The percent complete of a summary, weighted by the working time of its sub-tasks.</summary>
        public void CalculateNewPercentCompleteForSummary(Task summary)
        {
            if (summary == null || summary.ChildTasks == null || summary.ChildTasks.Count == 0)
                return;
            double total = 0, done = 0;
            foreach (Task child in summary.ChildTasks)
            {
                if (child.IsNull || child.Start == null || child.Finish == null || child.PercentComplete == null) continue;
                double minutes = WorkingMinutes(child, child.Start.Date, child.Finish.Date);
                total += minutes;
                done += minutes * (double)child.PercentComplete.Percent / 100.0;
            }
            summary.PercentComplete = new MPPPercent(this, total > 0 ? Math.Round(100.0 * done / total) : 0);
        }

        public void CalculateWorkForSummary(Task summary)
        {
            if (summary == null || summary.ChildTasks == null || summary.ChildTasks.Count == 0)
                return;
            decimal work = 0;
            foreach (Task child in summary.ChildTasks)
                if (!child.IsNull && child.Work != null) work += child.Work.Work;
            summary.Work = new MPPWork(this, work);
        }

        public void CalculateCostForSummary(Task summary)
        {
            if (summary == null || summary.ChildTasks == null || summary.ChildTasks.Count == 0)
                return;
            decimal cost = 0;
            foreach (Task child in summary.ChildTasks)
                if (!child.IsNull && child.Cost != null) cost += child.Cost.Cost;
            summary.Cost = new MPPCost(this, cost);
        }

        /// <summary>
        /// Late dates by a backward pass from the project finish over the finish-to-start links;
        /// a task whose late finish is not after its finish is critical.
        /// </summary>
        public void CalculateCriticalPath()
        {
            DateTime projectFinish = DateTime.MinValue;
            foreach (Task t in m_allTasks)
                if (!t.IsNull && t.Finish != null && t.Finish.Date > projectFinish) projectFinish = t.Finish.Date;
            Hashtable lateFinish = new Hashtable();
            foreach (Task t in m_allTasks)
                if (!t.IsNull && t.Finish != null) LateFinish(t, projectFinish, lateFinish);
            foreach (Task t in m_allTasks)
            {
                if (t.IsNull || t.Finish == null || lateFinish[t.UniqueID] == null) continue;
                DateTime late = (DateTime)lateFinish[t.UniqueID];
                bool summary = t.ChildTasks != null && t.ChildTasks.Count > 0;
                t.TotalSlack = new MPPDuration(this, t.Finish.Date, late, CalendarOf(t), 7);
                t.Critical = new MPPBool(this, !summary && late <= t.Finish.Date);
            }
        }

        private DateTime LateFinish(Task task, DateTime projectFinish, Hashtable done)
        {
            if (done.Contains(task.UniqueID))
                return (DateTime)done[task.UniqueID];
            done[task.UniqueID] = projectFinish;
            DateTime late = projectFinish;
            if (task.Successors != null)
            {
                foreach (MPPRelation rel in task.Successors)
                {
                    Task succ = rel.RelTask;
                    if (succ == null || succ.IsNull || succ.Start == null || succ.Finish == null) continue;
                    double succMinutes = WorkingMinutes(succ, succ.Start.Date, succ.Finish.Date);
                    DateTime succLateStart = AddWorkingMinutes(succ, LateFinish(succ, projectFinish, done), -succMinutes);
                    double lag = rel.Duration == null ? 0 : LagMinutes(rel.Duration);
                    DateTime limit = AddWorkingMinutes(task, succLateStart, -lag);
                    if (limit < late) late = limit;
                }
            }
            done[task.UniqueID] = late;
            return late;
        }

        #endregion

        #region New tasks

        /// <summary>
        /// A task added in the editing grid: one working day from the project start, at the
        /// outline level of the top tasks, every other field empty.
        /// </summary>
        private void InitTaskFields(Task task)
        {
            MPP9File.SetResourceDefaults(this, task);
            task.Name = "";
            task.IsNull = false;
            if (task.OutlineLevel < 1)
                task.OutlineLevel = 1;
            task.TaskCalendar = GetProjectCalendar();
            DateTime start = ProjectHeader.StartDate;
            SetDates(task, start, HoursPerDay() * 60.0);
            task.Duration = new MPPDuration(this, 1m, TimeUnitsEnum.DAYS);
            task.PercentComplete = new MPPPercent(this, 0);
            if (!m_allTasksByUID.ContainsKey(task.UniqueID))
                m_allTasksByUID.Add(task.UniqueID, task);
        }

        #endregion

        #region Resources

        /// <summary>The work, actual work and cost of each resource, as the sums of its assignments.</summary>
        public void reprocessResourceData()
        {
            foreach (Resource resource in m_allResources)
            {
                if (resource.ResourceAssignments == null || resource.ResourceAssignments.Count == 0)
                    continue;
                decimal work = 0, actual = 0, cost = 0;
                foreach (ResourceAssignment ra in resource.ResourceAssignments)
                {
                    if (ra.Work != null) work += ra.Work.Work;
                    if (ra.ActualWork != null) actual += ra.ActualWork.Work;
                    if (ra.Cost != null) cost += ra.Cost.Cost;
                }
                resource.Work = new MPPWork(this, work);
                resource.ActualWork = new MPPWork(this, actual);
                resource.RemainingWork = new MPPWork(this, work - actual);
                resource.Cost = new MPPCost(this, cost);
                resource.PercentWorkComplete = new MPPPercent(this, work == 0 ? 0 : 100m * actual / work);
            }
        }

        #endregion
    }
}
