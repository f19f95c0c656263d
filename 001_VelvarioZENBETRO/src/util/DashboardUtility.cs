/*
 * Builds and edits the tasks of an MPPFile project model: it creates blank tasks and places them
 * in the outline, applies single-field edits, and keeps the dependent schedule data in step. An
 * edit enters through SetTaskField. That method changes the field, recomputes finish or start
 * through GetStart, GetFinish and GetDuration, and reruns SetWorkCost for assignment work and
 * cost. It then rolls summary tasks up through ScheduleSummary from the edited task to the outline
 * root. Slack and critical flags are refreshed by setCritical, which pushes results up via
 * SetSummaryCritical, and updateCriticalPathsExcept re-walks chains backward from tasks without
 * successors. The three counters are the only instance state; every other method is static and
 * shares state only through the task and file objects passed in.
 */
namespace Velvario.ZENBETRO.util
{
    using System;

    using Mpp;

    public class DashboardUtility
    {
        /// <summary>
        /// Last ID handed out by GetNextUniqueID; it starts at 0, so the first call on a new
        /// instance returns 1.
        /// </summary>
        private int lastUniqueID;
        /// <summary>
        /// Last ID handed out by GetNextResourceUniqueID, counted independently of the other two
        /// counters.
        /// </summary>
        private int lastResUniqueID;
        /// <summary>
        /// Last ID handed out by GetNextResAssignmentUniqueID, counted independently of the other
        /// two counters.
        /// </summary>
        private int lastRessAssUniqueID;

        /// <summary>
        /// Pre-increments and then returns, so successive calls on one instance yield 1, 2, 3;
        /// separate instances keep separate sequences.
        /// </summary>
        public int GetNextUniqueID()
        {
            ++lastUniqueID;
            return lastUniqueID;
        }
        public int GetNextResourceUniqueID()
        {
            ++lastResUniqueID;
            return lastResUniqueID;
        }
        public int GetNextResAssignmentUniqueID()
        {
            ++lastRessAssUniqueID;
            return lastRessAssUniqueID;
        }
        /// <summary>
        /// Adds a task to the file through addTask and gives every schedule, cost, link and flag
        /// member a default value, so later edits and rollups find no null members. It also moves
        /// the project header start to 8:00 AM today, or to the coming Monday when today falls on a
        /// weekend.
        /// </summary>
        private static Task CreateEmptyTask(MPPFile file)
        {
            Task newTask = file.addTask();
            newTask.Name = "";
            // Builds today at 8:00 AM by formatting the date with the current culture's short date
            // pattern and parsing it back with the same culture.
            DateTime parsedDate = DateTime.Parse(DateTime.Today.ToShortDateString() + " 8:00 AM");
            // A weekday start is kept as is. A Saturday adds 2 days and a Sunday adds 1, so both
            // land on Monday at 8:00 AM.
            if (parsedDate.DayOfWeek != DayOfWeek.Saturday && parsedDate.DayOfWeek != DayOfWeek.Sunday)
            {
                file.ProjectHeader.StartDate = (DateTime)new MPPDate(file, parsedDate);
            }
            else if (DateTime.Today.DayOfWeek == DayOfWeek.Saturday)
            {
                file.ProjectHeader.StartDate = (DateTime)new MPPDate(file, parsedDate.AddDays(2));
            }
            else file.ProjectHeader.StartDate = (DateTime)new MPPDate(file, parsedDate.AddDays(1));

            // Start is the calendar's next working date from the header start. Finish adds the
            // minutes the calendar reports as left in that start's day, so the task spans the rest
            // of one working day.
            newTask.Start = new MPPDate(file, file.GetProjectCalendar().getNextWorkingDate(file.ProjectHeader.StartDate));
            newTask.Finish = new MPPDate(file, file.GetProjectCalendar().GetDate(newTask.Start.Date, file.GetProjectCalendar().GetMinutesTillDayEnd(newTask.Start.Date)));

            // The project finish is only widened here, when it lies before the new task's finish;
            // a later project finish is left alone.
            if (DateTime.Compare(file.ProjectHeader.FinishDate, newTask.Finish.Date) < 0)
            {
                file.ProjectHeader.FinishDate = newTask.Finish.Date;
            }

            // The duration and work strings use unit words looked up in the file's language
            // dictionary, giving 1 day of duration and 0 hours of work.
            newTask.Duration = new MPPDuration(file, "1 " + file.Lang.HPVDictionary["kDate_2_Day"]);
            newTask.Work = new MPPWork(file, "0 " + file.Lang.HPVDictionary["kDate_2_Hrs"]);
            newTask.Cost = new MPPCost(file, 0);
            newTask.FixedCost = new MPPCost(file, 0);
            newTask.Predecessors = new MPPRelationList();
            newTask.Successors = new MPPRelationList();
            newTask.UniqueIDPredecessors = newTask.Predecessors;
            newTask.UniqueIDSuccessors = newTask.Successors;
            newTask.ResourceNames = new MPPTextList();
            newTask.IsNull = false;

            newTask.PercentComplete = new MPPPercent(file, 0);
            newTask.Deadline = new MPPDate(file, DateTime.MinValue);
            newTask.Milestone = new MPPBool(file, false);
            newTask.Summary = new MPPBool(file, false);
            newTask.Marked = new MPPBool(file, false);
            newTask.ExternalTask = new MPPBool(file, false);
            newTask.Highlighted = new System.Collections.ArrayList();
            newTask.HideBar = new MPPBool(file, false);

            newTask.ActualStart = new MPPDate(file, DateTime.MinValue);
            newTask.ActualFinish = new MPPDate(file, DateTime.MinValue);
            newTask.BaselineStart = new MPPDate(file, DateTime.MinValue);
            newTask.BaselineFinish = new MPPDate(file, DateTime.MinValue);

            // Early dates copy the computed start and finish. Late finish is the project finish,
            // and late start is found by walking back from it by the duration, so slack measures
            // how far the task can slide before the project end.
            newTask.EarlyStart = new MPPDate(file, newTask.Start.Date);
            newTask.EarlyFinish = new MPPDate(file, newTask.Finish.Date);
            newTask.LateFinish = new MPPDate(file, file.ProjectHeader.FinishDate);
            newTask.LateStart = GetStart(newTask.LateFinish, newTask.Duration);
            newTask.StartSlack = GetDuration(newTask.EarlyStart, newTask.LateStart);
            newTask.FinishSlack = GetDuration(newTask.EarlyFinish, newTask.LateFinish);

            // Total slack is the smaller of start slack and finish slack, and free slack takes the
            // same value. For example, a one-day task whose finish equals the project finish has
            // zero finish slack and is marked critical.
            newTask.TotalSlack = (newTask.StartSlack.Duration < newTask.FinishSlack.Duration) ? newTask.StartSlack : newTask.FinishSlack;
            newTask.FreeSlack = newTask.TotalSlack;

            if (newTask.TotalSlack.Duration == 0)
                newTask.Critical = new MPPBool(newTask.ParentFile, true);
            else newTask.Critical = new MPPBool(newTask.ParentFile, false);

            newTask.Type = new MPPTaskType(MPPTaskTypeEnum.FIXED_UNITS);
            newTask.ConstraintType = new MPPConstraintType(ConstraintTypeEnum.AS_SOON_AS_POSSIBLE);
            newTask.ConstraintDate = new MPPDate(file, DateTime.MinValue);
            // Sets the remaining defaults: priority 500, an as-soon-as-possible constraint with a
            // minimum-value date, and WBS "1". SetMetricsForTask runs last, after every field has
            // its default.
            newTask.Priority = 500;
            newTask.NotesText = "";
            newTask.WBS = "1";
            newTask.Rollup = new MPPBool(file, false);
            newTask.PercentComplete = new MPPPercent(file, "0%");
            newTask.ParentFile.SetMetricsForTask(newTask);

            return newTask;
        }

        /// <summary>
        /// Walks backward from finish by the duration, using arithmetic chosen by the duration's
        /// unit. Only the DAYS case consults the project calendar. Minutes and hours round up to
        /// whole calendar days, weeks subtract seven calendar days each, and months and years use
        /// DateTime arithmetic on the integer part. A unit outside these six keeps the default of
        /// one calendar day before finish.
        /// </summary>
        public static MPPDate GetStart(MPPDate finish, MPPDuration duration)
        {
            //MSP work calendar
            DateTime date1 = finish.Date.AddDays(-1);

            MPXCalendar clnd = finish.ParentFile.GetProjectCalendar();
            // Full-day duration of the finish's day on the project calendar, cast to int; only the
            // DAYS branch uses it.
            int hoursInDay = (int)clnd.getFullDayDuration(finish.Date);

            switch (duration.Type)
            {
                case TimeUnitsEnum.MINUTES:
                    // For example, 600 minutes gives Ceiling(1.25) = 2, so start is two calendar
                    // days before finish, with the time of day unchanged.
                    date1 = finish.Date.AddDays(-1 * Math.Ceiling((double)duration.Duration / 480));
                    break;
                case TimeUnitsEnum.HOURS:
                    // For example, 10 hours gives Ceiling(1.25) = 2 days back, while exactly 8
                    // hours gives 1 day.
                    date1 = finish.Date.AddDays(-1 * Math.Ceiling((double)duration.Duration / 8));
                    break;
                case TimeUnitsEnum.DAYS:
                    // Converts days to working minutes using the finish day's hours and passes a
                    // negative count to GetDateTimeNegative; for example, 2 days at 8 hours is
                    // -960 minutes.
                    date1 = new MPPDate(finish.ParentFile, clnd.GetDateTimeNegative(finish.Date, (int)(-1 * duration.Duration * hoursInDay * 60)));
                    break;
                case TimeUnitsEnum.WEEKS:
                    // Weeks are counted in calendar days here, weekends included: 1.5 weeks moves
                    // back 10.5 days.
                    date1 = finish.Date.AddDays(-1 * (double)duration.Duration * 7);
                    break;
                case TimeUnitsEnum.MONTHS:
                    // The int cast drops fractions, so 1.5 months moves back one month and 2.7
                    // years moves back two years.
                    date1 = finish.Date.AddMonths(-1 * (int)duration.Duration);
                    break;
                case TimeUnitsEnum.YEARS:
                    date1 = finish.Date.AddYears(-1 * (int)duration.Duration);
                    break;
            }

            return new MPPDate(finish.ParentFile, date1);
        }

        /// <summary>
        /// Moves forward from start by the duration. Minutes through months go through the project
        /// calendar as working minutes, using GetDateNegative for negative durations and GetDate
        /// otherwise. Years use plain calendar arithmetic. A unit outside the listed ones keeps the
        /// default of one calendar day after start.
        /// </summary>
        public static MPPDate GetFinish(MPPDate start, MPPDuration duration)
        {
            //MSP work calendar
            DateTime date1 = start.Date.AddDays(1);

            MPXCalendar clnd = start.ParentFile.GetProjectCalendar();
            // Hours in the start's day on the project calendar, used to turn days, weeks and
            // months into minutes.
            int hoursInDay = (int)clnd.getFullDayDuration(start.Date);
            switch (duration.Type)
            {
                case TimeUnitsEnum.MINUTES:
                    // A negative duration is passed to GetDateNegative with its negative minute
                    // count unchanged.
                    if (duration.Duration < 0)
                    {
                        date1 = new MPPDate(start.ParentFile, clnd.GetDateNegative(start.Date, (int)duration.Duration));
                    }
                    else date1 = new MPPDate(start.ParentFile, clnd.GetDate(start.Date, (int)duration.Duration));
                    break;
                case TimeUnitsEnum.HOURS:
                    if (duration.Duration < 0)
                    {
                        date1 = new MPPDate(start.ParentFile, clnd.GetDateNegative(start.Date, (int)(duration.Duration * 60)));
                    }
                    else date1 = new MPPDate(start.ParentFile, clnd.GetDate(start.Date, (int)(duration.Duration * 60)));
                    break;
                case TimeUnitsEnum.DAYS:
                    if (duration.Duration < 0)
                    {
                        // For example, 2 days on an 8-hour day is 2 * 60 * 8 = 960 working
                        // minutes.
                        date1 = new MPPDate(start.ParentFile, clnd.GetDateNegative(start.Date, (int)(duration.Duration * 60 * hoursInDay)));
                    }
                    else date1 = new MPPDate(start.ParentFile, clnd.GetDate(start.Date, (int)(duration.Duration * 60 * hoursInDay)));
                    break;
                case TimeUnitsEnum.WEEKS:
                    if (duration.Duration < 0)
                    {
                        // A week counts as 5 working days, so 1 week on an 8-hour day is 2400
                        // minutes.
                        date1 = new MPPDate(start.ParentFile, clnd.GetDateNegative(start.Date, (int)(duration.Duration * 5 * hoursInDay * 60)));
                    }
                    else date1 = new MPPDate(start.ParentFile, clnd.GetDate(start.Date, (int)(duration.Duration * 5 * hoursInDay * 60)));
                    break;
                case TimeUnitsEnum.MONTHS:
                    if (duration.Duration < 0)
                    {
                        // A month counts as 20 working days, so 1 month on an 8-hour day is 9600
                        // minutes.
                        date1 = new MPPDate(start.ParentFile, clnd.GetDateNegative(start.Date, (int)(duration.Duration * 20 * 60 * hoursInDay)));
                    }
                    else date1 = new MPPDate(start.ParentFile, clnd.GetDate(start.Date, (int)(duration.Duration * 20 * 60 * hoursInDay)));
                    break;
                case TimeUnitsEnum.YEARS:
                    // Adds the integer part of the years and then takes 15 hours off. For example,
                    // a start at 08:00 gives 17:00 on the previous day, one year later.
                    date1 = start.Date.AddYears((int)duration.Duration);
                    // MSP year always ends at COB
                    date1 = date1.AddHours(-15);
                    break;
            }

            return new MPPDate(start.ParentFile, date1);
        }

        public static MPPDuration GetDuration(MPPDate start, MPPDate finish)
        {
            // The result is whatever MPPDate subtraction yields, so the order matters: finish
            // minus start.
            return finish - start;
        }

        /// <summary>
        /// Creates a default task and places it in both the flat task list and the outline.
        /// rowIndex is a 1-based position among the active view's filtered rows; 0 or less leaves
        /// the list order as addTask left it. The outline parent then follows from the nearest
        /// non-null task above the new one.
        /// </summary>
        public static Task CreateTask(MPPFile file, int rowIndex)
        {
            Task newTask = CreateEmptyTask(file);

            if (rowIndex > 0)
            {
                // Moves the task just ahead of the row shown at rowIndex. For example, rowIndex 3
                // looks up the third filtered row and inserts before it in AllTasks, and the
                // view's list is then pointed at AllTasks.
                file.AllTasks.Remove(newTask);
                Task task = (Task)file.ActiveViewData.AllFiltredTasks[rowIndex - 1];
                int index = file.AllTasks.IndexOf(task);
                file.AllTasks.Insert(index, newTask);
                file.ActiveViewData.AllTasks = file.AllTasks;
            }

            Task aboveTask = GetAboveTask(newTask);

            // Nesting happens only when the task above is real, isn't the project task, and is
            // either a summary or already indented. A summary above takes the new task as a child
            // one level deeper. A plain indented task above makes it a sibling: with a level-2
            // task above, the new task gets level 2 and the same parent.
            if (aboveTask != null && aboveTask != file.ProjectTask && (aboveTask.OutlineLevel > 1 || aboveTask.Summary))
            {
                if (aboveTask.Summary)
                {
                    newTask.OutlineLevel = aboveTask.OutlineLevel + 1;
                    // Detaches the task from any current parent first; RemoveSubTask returns at
                    // once when that parent is null or marked null.
                    RemoveSubTask(newTask.ParentTask, newTask);
                    AddSubTask(aboveTask, newTask);
                }
                else
                {
                    newTask.OutlineLevel = aboveTask.OutlineLevel;
                    RemoveSubTask(newTask.ParentTask, newTask);
                    AddSubTask(aboveTask.ParentTask, newTask);
                }
            }
            else
            {
                // Otherwise the task goes to level 1 under the project task. When the file has no
                // project task yet, AddSubTask returns without acting, and the new task itself
                // becomes the project task at level 0, named from ProjectTab.
                newTask.OutlineLevel = 1;
                AddSubTask(file.ProjectTask, newTask);
                if (file.ProjectTask == null)
                {
                    file.ProjectTask = newTask;
                    file.ProjectTask.OutlineLevel = 0;
                    file.ProjectTask.IsNull = false;
                    file.ProjectTask.Name = file.ProjectHeader.ProjectTab;
                }
            }

            // Records the level just assigned as the task's original outline level.
            newTask.OutlineLevelOriginal = newTask.OutlineLevel;

            return newTask;
        }

        /// <summary>
        /// Detaches subTask from task's children, then sets field 92 of task to "true" or "false"
        /// according to whether any children remain. That SetTaskField call also runs its rollup
        /// and follow-up steps. A null or null-marked parent is skipped.
        /// </summary>
        public static void RemoveSubTask(Task task, Task subTask)
        {
            if (task == null || task.IsNull)
            {
                return;
            }

            task.removeChildTask(subTask);

            SetTaskField(task, 92, (task.ChildTasks.Count != 0).ToString().ToLower());
        }

        /// <summary>
        /// Adds subTask to task's children, sets the ParentTask back-link, and sets field 92 of
        /// task to "true" through SetTaskField. When the parent is null or marked null, nothing
        /// changes, including the back-link.
        /// </summary>
        public static void AddSubTask(Task task, Task subTask)
        {
            if (task == null || task.IsNull)
            {
                return;
            }

            task.addChildTask(subTask);
            subTask.ParentTask = task;
            SetTaskField(task, 92, "true");
        }

        /// <summary>
        /// Scans AllTasks in order and returns the last non-null task before task. It returns null
        /// when nothing but null entries precede task. If task is absent from the list, the loop
        /// never breaks and the last non-null task of the whole list is returned.
        /// </summary>
        public static Task GetAboveTask(Task task)
        {
            Task result = null;

            foreach (Task item in task.ParentFile.AllTasks)
            {
                if (item == task)
                {
                    break;
                }

                if (!item.IsNull)
                {
                    result = item;
                }
            }

            return result;
        }

        public static Task GetAboveTask(Task task, bool sameOutline)
        {
            // Matches against the task's own outline level.
            return GetAboveTask(task, sameOutline, task.OutlineLevel);
        }

        /// <summary>
        /// Works like the one-argument form, except the scan skips AllTasks up to and including the
        /// topmost ancestor of task. With sameOutline true, only tasks at the given level count. A
        /// task without a parent is scanned from the first item.
        /// </summary>
        public static Task GetAboveTask(Task task, bool sameOutline, int level)
        {
            Task result = null;
            bool pastRoot = false;

            Task parentTask = task.ParentTask;
            // Climbs to the topmost ancestor, the one whose ParentTask is null.
            while (parentTask != null && parentTask.ParentTask != null)
            {
                parentTask = parentTask.ParentTask;
            }

            if (parentTask == null)
            {
                pastRoot = true;
            }

            foreach (Task item in task.ParentFile.AllTasks)
            {
                // Items before the root, and the root itself, are skipped. For example, when the
                // project task heads the list, the scan starts at the row after it.
                if (!pastRoot)
                {
                    if (parentTask == item)
                    {
                        pastRoot = true;
                    }

                    continue;
                }

                if (item == task)
                {
                    break;
                }

                if (!item.IsNull)
                {
                    // With sameOutline false, every non-null task qualifies, so past the root the
                    // result matches the one-argument overload.
                    if (item.OutlineLevel == level || !sameOutline)
                    {
                        result = item;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies one edited value, given as text, to the field selected by field, then repairs
        /// what depends on it: summary rollups up the outline, metrics, link colours in each Gantt
        /// view, project start and finish, and critical-path data. For most fields, unparsable
        /// input is caught by an empty catch, which ends that branch while the follow-up steps
        /// still run. Several branches call back into SetTaskField with the predecessors field, and
        /// SetWorkCost can call it with the duration field, so one edit can nest further passes.
        /// </summary>
        public static bool SetTaskField(Task task, int field, string value)
        {
            if (task == null)
            {
                return false;
            }

            // An empty value on a task still marked null is ignored. Any other call marks the task
            // as real first, so a blank row becomes a task on its first edit.
            if (task.IsNull && value == string.Empty)
            {
                return false;
            }

            task.IsNull = false;
            MPPDuration previousDuration;
            DateTime parsedDate;

            switch (field)
            {
                case (int)FieldConstantsEnum.TASK_NAME:
                    {
                        // An unchanged name returns before any rollup or metrics work.
                        if (task.Name == value)
                        {
                            return false;
                        }
                        task.Name = value;
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_PERCENT_COMPLETE:
                    {
                        try
                        {
                            task.PercentComplete = new MPPPercent(task.ParentFile, value);
                        }
                        catch
                        {
                        }
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_DURATION:
                    {
                        try
                        {
                            // The old duration is rebuilt from its string form into a new object
                            // before the field is replaced, so the ratio below can still use it.
                            previousDuration = new MPPDuration(task.ParentFile, task.Duration.GetDurationAsString());
                            task.Duration = new MPPDuration(task.ParentFile, value);

                            double calculatedPercentComplete;
                            // Keeps the completed amount the same when the duration changes. For
                            // example, 50% of 4 days changed to 8 days gives 50 * 4 / 8 = 25%,
                            // while a shrink to 1 day gives 200, which is capped at 100.
                            if (task.PercentComplete.Percent > 0 && previousDuration != task.Duration)
                            {
                                calculatedPercentComplete = (double)task.PercentComplete.Percent * previousDuration.MppValue / task.Duration.MppValue;
                                if (calculatedPercentComplete > 100) calculatedPercentComplete = 100;
                                SetTaskField(task, (int)FieldConstantsEnum.TASK_PERCENT_COMPLETE, Math.Round(calculatedPercentComplete).ToString());
                            }

                            // A positive duration recomputes finish on the calendar and clears the
                            // milestone flag. Zero or negative makes the task a milestone that
                            // finishes at its start.
                            if (task.Duration.Duration > 0)
                            {
                                task.Finish = GetFinish(task.Start, task.Duration);
                                task.Milestone.Bool = false;
                            }
                            else
                            {
                                task.Finish.Date = task.Start.Date;
                                task.Milestone.Bool = true;
                            }

                            task.EarlyFinish.Date = task.Finish.Date;

                            // A linked task goes back through SetTaskField with the predecessors
                            // field, passing its current predecessor list prefixed by a comma. An
                            // unlinked task has its slack recomputed directly.
                            if (task.Predecessors.Count > 0 || task.Successors.Count > 0)
                            {
                                SetTaskField(task, (int)FieldConstantsEnum.TASK_PREDECESSORS, "," + task.Predecessors);
                            }
                            else
                            {
                                setCritical(task);
                            }

                            // Reprices the assignments for the new duration.
                            SetWorkCost(task, (int)FieldConstantsEnum.TASK_DURATION);
                        }
                        catch
                        {
                        }
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_COLLAPSED:
                    {
                        // The value is ignored; each call flips the collapsed state.
                        task.Collapsed = !task.Collapsed;
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_FIXED_COST:
                    {
                        try
                        {
                            // Total cost keeps its non-fixed part. For example, cost 300 with
                            // fixed cost 100 and a new fixed cost of 150 gives 300 - 100 + 150 =
                            // 350.
                            decimal prevFixedCost = task.FixedCost.Cost;
                            task.FixedCost = new MPPCost(task.ParentFile, value);
                            task.Cost.Cost = task.Cost.Cost - prevFixedCost + task.FixedCost.Cost;
                        }
                        catch
                        {
                        }
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_COST:
                    {
                        try
                        {
                            // Mirrors the fixed-cost rule with the roles swapped: the change in
                            // Cost is added to FixedCost. For example, cost going from 300 to 400
                            // with fixed cost 100 gives a fixed cost of 200.
                            decimal prevCost = task.Cost.Cost;
                            task.Cost = new MPPCost(task.ParentFile, value);
                            task.FixedCost.Cost = task.FixedCost.Cost - prevCost + task.Cost.Cost;
                        }
                        catch
                        {
                        }
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_WORK:
                    {
                        try
                        {
                            decimal workInHours;
                            // A bare number gets one "h" appended, so "16" is read as 16 hours.
                            if (Decimal.TryParse(value, out workInHours))
                            {
                                value = value.PadRight(value.Length + 1, 'h');
                            }

                            MPPDuration work = new MPPDuration(task.ParentFile, value);
                            workInHours = work.Duration;
                            // Non-hour units are converted with fixed factors: minutes divide by
                            // 60, days multiply by 8, weeks by 40 and months by 160, so "2d"
                            // becomes 16. Years and other units pass their number through
                            // unchanged.
                            if (work.Type != TimeUnitsEnum.HOURS)
                            {
                                switch (work.Type)
                                {
                                    case TimeUnitsEnum.MINUTES:
                                        workInHours /= 60;
                                        break;
                                    case TimeUnitsEnum.DAYS:
                                        workInHours = 8 * workInHours;
                                        break;
                                    case TimeUnitsEnum.WEEKS:
                                        workInHours = 40 * workInHours;
                                        break;
                                    case TimeUnitsEnum.MONTHS:
                                        workInHours = 160 * workInHours;
                                        break;
                                }
                            }

                            task.Work = new MPPWork(task.ParentFile, workInHours);
                            SetWorkCost(task, 0);
                        }
                        catch
                        {
                        }
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_START:
                    {
                        // Unparsable text leaves the start as it was, but the rollup and follow-up
                        // steps after the switch still run.
                        if (!DateTime.TryParse(value, out parsedDate))
                            break;

                        // Minutes and seconds are dropped, and a midnight time becomes 08:00. For
                        // example, 14:35 becomes 14:00, and a date without a time becomes 08:00.
                        if (parsedDate.Hour > 0)
                        {
                            parsedDate = new DateTime(parsedDate.Year, parsedDate.Month, parsedDate.Day, parsedDate.Hour, 0, 0);
                        }
                        else parsedDate = new DateTime(parsedDate.Year, parsedDate.Month, parsedDate.Day, 8, 0, 0);

                        // A changed start pins the task with a start-no-earlier-than constraint.
                        // An unchanged start returns before any follow-up.
                        if (DateTime.Compare(parsedDate, task.Start) != 0)
                            task.ConstraintType.Type = ConstraintTypeEnum.START_NO_EARLIER_THAN;
                        else return false;

                        task.EarlyStart.Date = parsedDate;
                        // The typed start is moved to the calendar's next working hour, and that
                        // shifted value becomes both the start and the constraint date.
                        task.EarlyStart.Date = task.ParentFile.GetProjectCalendar().getNextWorkingDateHour(task.EarlyStart.Date);

                        task.Start.Date = task.EarlyStart.Date;
                        task.ConstraintDate = new MPPDate(task.ParentFile, task.Start.Date);

                        // A milestone keeps its finish equal to its start, while other tasks
                        // recompute finish from the new start. EarlyStart was just copied into
                        // Start, so the first inner branch is the one normally taken.
                        if (task.Milestone.Bool)
                        {
                            task.Finish.Date = task.Start.Date;
                            task.EarlyFinish.Date = task.EarlyStart.Date;
                        }
                        else
                        {
                            task.Finish = GetFinish(task.Start, task.Duration);
                            if (DateTime.Compare(task.EarlyStart, task.Start) == 0)
                            {
                                task.EarlyFinish.Date = task.Finish.Date;
                            }
                            else
                            {
                                task.EarlyFinish = GetFinish(task.EarlyStart, task.Duration);
                            }
                        }

                        if (task.Predecessors.Count > 0 || task.Successors.Count > 0)
                        {
                            SetTaskField(task, (int)FieldConstantsEnum.TASK_PREDECESSORS, "," + task.Predecessors);
                        }
                        else
                        {
                            setCritical(task);
                        }

                        SetWorkCost(task, (int)FieldConstantsEnum.TASK_START);
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_FINISH:
                    {
                        // Unparsable text skips the edit. A value equal to the current start,
                        // compared before any hour adjustment, returns at once.
                        if (!DateTime.TryParse(value, out parsedDate))
                            break;
                        if (DateTime.Compare(parsedDate, task.Start) == 0)
                        {
                            return false;
                        }

                        // A midnight time becomes 17:00, and other times are truncated to the
                        // hour, so a date without a time finishes at 17:00.
                        if (parsedDate.Hour == 0)
                        {
                            parsedDate = new DateTime(parsedDate.Year, parsedDate.Month, parsedDate.Day, 17, 0, 0);
                        }
                        else parsedDate = new DateTime(parsedDate.Year, parsedDate.Month, parsedDate.Day, parsedDate.Hour, 0, 0);

                        task.Finish = new MPPDate(task.ParentFile, parsedDate);
                        // A weekend finish snaps back to the Friday before: Saturday moves back 1
                        // day and Sunday moves back 2.
                        if (task.Finish.Date.DayOfWeek == DayOfWeek.Saturday)
                        {
                            task.Finish.Date = task.Finish.Date.AddDays(-1);
                        }
                        else if (task.Finish.Date.DayOfWeek == DayOfWeek.Sunday)
                        {
                            task.Finish.Date = task.Finish.Date.AddDays(-2);
                        }

                        task.EarlyFinish.Date = task.Finish.Date;
                        // A milestone moves its start along with the finish and is pinned by a
                        // start-no-earlier-than constraint.
                        if (task.Milestone.Bool)
                        {
                            task.Start.Date = task.Finish.Date;
                            task.ConstraintType.Type = ConstraintTypeEnum.START_NO_EARLIER_THAN;
                            task.EarlyStart.Date = task.Start.Date;
                        }

                        // The start is compared with the hour-adjusted input, not the
                        // weekend-adjusted finish, and equality makes the task a milestone. A
                        // finish before the start moves the start back by the duration; otherwise
                        // the duration becomes finish minus start.
                        if (task.Start.Date == parsedDate)
                        {
                            task.Milestone.Bool = true;
                        }
                        else
                            if (task.Finish.Date < task.Start.Date)
                            {
                                task.Start = GetStart(task.Finish, task.Duration);
                                task.ConstraintType.Type = ConstraintTypeEnum.START_NO_EARLIER_THAN;
                                task.EarlyStart.Date = task.Start.Date;
                            }
                            else task.Duration = GetDuration(task.Start, task.Finish);

                        if (task.Predecessors.Count > 0 || task.Successors.Count > 0)
                        {
                            SetTaskField(task, (int)FieldConstantsEnum.TASK_PREDECESSORS, "," + task.Predecessors);
                        }
                        else
                        {
                            setCritical(task);
                        }

                        SetWorkCost(task, (int)FieldConstantsEnum.TASK_FINISH);
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_SUMMARY:
                    {
                        // Convert.ToBoolean accepts "true" and "false" in any letter case and
                        // throws on other text, and this branch has no catch.
                        bool isSummary = Convert.ToBoolean(value);
                        if (isSummary == task.Summary.Bool)
                            break;

                        task.Summary.Bool = isSummary;
                        // Turning a task into a summary clears its milestone flag and removes its
                        // links and resource assignments.
                        if (task.Summary.Bool)
                        {
                            task.Milestone.Bool = false;
                            RemovePredecessors(task);
                            RemoveSuccessors(task);
                            RemoveAssignments(task);
                        }
                        // Either change moves the start forward by one tick.
                        task.Start.Date = task.Start.Date.AddTicks(1);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            #region modificata
            // Each summary from the edited task up to the outline root is rolled up in turn, so
            // nested totals are current before their parents read them.
            Task rootTask = task;
            for (; ; )
            {
                ScheduleSummary(rootTask);
                if (rootTask.ParentTask != null)
                    rootTask = rootTask.ParentTask;
                else break;
            }
            // The loop stops at the outline root, and the root is then rolled up once more.
            ScheduleSummary(rootTask);
            #endregion

            // Every edit that reaches this point overwrites the actual start with the current
            // start.
            task.ActualStart = new MPPDate(task.ParentFile, task.Start.Date);

            task.ParentFile.SetMetricsForTask(task);

            // Link colours are refreshed only in views whose screen type is the Gantt chart.
            foreach (ViewData vd in task.ParentFile.Views.Values)
            {
                if (vd.ScreenType == ScreenTypes.GANTT_CHART)
                {
                    task.SetLinksColor(task.ParentFile, vd.Name);
                }
            }

            // An earlier start widens the project start, and then SetMetricsForTask runs for every
            // task in the file.
            if (task.Start.Date < task.ParentFile.ProjectHeader.StartDate)
            {
                task.ParentFile.ProjectHeader.StartDate = task.Start.Date;
                foreach (Task item in task.ParentFile.AllTasks)
                {
                    task.ParentFile.SetMetricsForTask(item);
                }
            }

            // The project finish only grows here.
            if (task.Finish.Date > task.ParentFile.ProjectHeader.FinishDate)
            {
                task.ParentFile.ProjectHeader.FinishDate = task.Finish.Date;
            }

            // Critical data is refreshed only when the header finish and the project task's finish
            // differ. For a non-summary task, every other chain end is refreshed too.
            if (DateTime.Compare(task.ParentFile.ProjectHeader.FinishDate, task.ParentFile.ProjectTask.Finish.Date) != 0)
            {
                setCritical(task);
                if (!(bool)task.Summary)
                {
                    updateCriticalPathsExcept(task);
                }
            }
            return false;
        }

        /// <summary>
        /// Unlinks task from each predecessor by rebuilding that predecessor's successor list
        /// without task; predecessors no longer in AllTasks are skipped. Afterwards task gets empty
        /// predecessor lists.
        /// </summary>
        public static void RemovePredecessors(Task task)
        {
            foreach (MPPRelation predRel in task.Predecessors)
            {
                MPPRelationList successors = new MPPRelationList();
                Task predTask = predRel.RelTask;
                if (task.ParentFile.AllTasks.Contains(predTask))
                {
                    foreach (MPPRelation succRel in predTask.Successors)
                    {
                        if (succRel.RelTask != task)
                        {
                            successors.add(succRel);
                        }
                    }
                    // The plain and UniqueID successor properties both receive the rebuilt list.
                    predTask.Successors = predTask.UniqueIDSuccessors = successors;
                }
            }
            task.Predecessors = task.UniqueIDPredecessors = new MPPRelationList();
        }

        /// <summary>
        /// Works like RemovePredecessors in the other direction. Each successor also has its
        /// predecessors field set through SetTaskField with the text of the rebuilt list, which
        /// runs the rollup and follow-up steps for that successor.
        /// </summary>
        public static void RemoveSuccessors(Task task)
        {
            foreach (MPPRelation succRel in task.Successors)
            {
                MPPRelationList predecessors = new MPPRelationList();
                Task succTask = succRel.RelTask;
                if (task.ParentFile.AllTasks.Contains(succTask))
                {
                    foreach (MPPRelation predRel in succTask.Predecessors)
                    {
                        if (predRel.RelTask != task)
                        {
                            predecessors.add(predRel);
                        }
                    }
                    succTask.Predecessors = succTask.UniqueIDPredecessors = predecessors;
                    SetTaskField(succTask, (int)FieldConstantsEnum.TASK_PREDECESSORS, predecessors.ToString());
                }
            }
            task.Successors = task.UniqueIDSuccessors = new MPPRelationList();
        }

        /// <summary>
        /// Removes each assignment from its resource's list and from the file's list. The task's
        /// own list is cleared only after the loop, so it is never changed while being enumerated.
        /// </summary>
        public static void RemoveAssignments(Task task)
        {
            foreach (ResourceAssignment item in task.ResourceAssignments)
            {
                if (item.Resource != null)
                {
                    item.Resource.ResourceAssignments.Remove(item);
                }
                task.ParentFile.AllResourceAssignments.Remove(item);
            }
            task.ResourceAssignments.Clear();
        }

        /// <summary>
        /// Recomputes late dates, slack and the critical flag for one task. Late finish starts at
        /// the project task's finish and is pulled earlier by any finish-to-start successor with an
        /// earlier late start. A start-to-start successor moves the late start instead. The
        /// parent's successors constrain the task the same way unless the parent's UniqueID is 0.
        /// Finally the summary slack is rebuilt from the outline root.
        /// </summary>
        private static void setCritical(Task task)
        {
            task.LateFinish.Date = task.ParentFile.ProjectTask.Finish.Date;
            task.LateStart = GetStart(task.LateFinish, task.Duration);
            // Free slack first measures to the project finish. A binding finish-to-start successor
            // later replaces it with the gap to that successor's start.
            task.FreeSlack = GetDuration(task.EarlyFinish, task.ParentFile.ProjectTask.Finish);
            foreach (MPPRelation rel in task.Successors)
            {
                // For example, with the project finishing Friday and a successor whose late start
                // is Wednesday, late finish moves to Wednesday and late start is walked back from
                // it.
                if (rel.Type == RelationEnum.FINISH_START && DateTime.Compare(rel.RelTask.LateStart.Date, task.LateFinish.Date) < 0)
                {
                    task.LateFinish.Date = rel.RelTask.LateStart.Date;
                    task.FreeSlack = GetDuration(task.EarlyFinish, rel.RelTask.Start);
                    task.LateStart = GetStart(task.LateFinish, task.Duration);
                }
                else if (rel.Type == RelationEnum.START_START && DateTime.Compare(rel.RelTask.LateStart.Date, task.LateStart.Date) < 0)
                {
                    // For a start-to-start successor with an earlier late start, the task takes
                    // that late start and its late finish is rebuilt forward from it by the
                    // duration.
                    task.LateStart = rel.RelTask.LateStart;
                    task.LateFinish = GetFinish(task.LateStart, task.Duration);
                }
            }

            if (task.ParentTask != null && task.ParentTask.UniqueID != 0)
            {
                foreach (MPPRelation rel in task.ParentTask.Successors)
                {
                    if (rel.Type == RelationEnum.FINISH_START && DateTime.Compare(rel.RelTask.LateStart.Date, task.LateFinish.Date) < 0)
                    {
                        task.LateFinish.Date = rel.RelTask.LateStart.Date;
                        task.FreeSlack = GetDuration(task.EarlyFinish, rel.RelTask.Start);
                        task.LateStart = GetStart(task.LateFinish, task.Duration);
                    }
                    else if (rel.Type == RelationEnum.START_START && DateTime.Compare(rel.RelTask.LateStart.Date, task.LateStart.Date) < 0)
                    {
                        task.LateStart = rel.RelTask.LateStart;
                        task.LateFinish = GetFinish(task.LateStart, task.Duration);
                    }
                }
            }

            task.StartSlack = GetDuration(task.EarlyStart, task.LateStart);
            task.FinishSlack = GetDuration(task.EarlyFinish, task.LateFinish);

            // Uses the smaller of start slack and finish slack; zero means critical.
            task.TotalSlack = (task.StartSlack.Duration < task.FinishSlack.Duration) ? task.StartSlack : task.FinishSlack;

            if (task.TotalSlack.Duration == 0)
                task.Critical = new MPPBool(task.ParentFile, true);
            else task.Critical = new MPPBool(task.ParentFile, false);

            // Climbs to the topmost ancestor so summary slack is rebuilt from the root downward.
            Task parent = task;
            while (parent.ParentTask != null)
            {
                parent = parent.ParentTask;
            }
            SetSummaryCritical(parent);
        }

        /// <summary>
        /// Sets a summary's late dates and slack from its children, recursing into child summaries
        /// first so their values are current. Late start is the earliest child late start, late
        /// finish the latest child late finish, and each slack the smallest child value. A null,
        /// null-marked or non-summary task returns untouched.
        /// </summary>
        public static void SetSummaryCritical(Task task)
        {
            if (task == null || task.IsNull || !task.Summary.Bool)
            {
                return;
            }

            // Seeds each value with an extreme that child values replace: the maximum date for
            // late start, the minimum for late finish, and 100000d for each slack.
            task.LateStart.Date = DateTime.MaxValue;
            task.LateFinish.Date = DateTime.MinValue;
            // Free slack is left null on summaries.
            task.FreeSlack = null;
            task.TotalSlack = new MPPDuration(task.ParentFile, "100000d");
            task.StartSlack = new MPPDuration(task.ParentFile, "100000d");
            task.FinishSlack = new MPPDuration(task.ParentFile, "100000d");
            foreach (Task subTask in task.ChildTasks)
            {
                if (subTask.Summary)
                {
                    SetSummaryCritical(subTask);
                }

                if (subTask.LateStart.Date < task.LateStart.Date)
                {
                    task.LateStart.Date = subTask.LateStart.Date;
                }
                if (subTask.LateFinish.Date > task.LateFinish.Date)
                {
                    task.LateFinish.Date = subTask.LateFinish.Date;
                }
                if (task.TotalSlack.Duration > subTask.TotalSlack.Duration)
                {
                    // The smaller slack is rebuilt from its string form into a new duration rather
                    // than taken from the child directly.
                    task.TotalSlack = new MPPDuration(task.ParentFile, subTask.TotalSlack.ToString());
                }
                if (task.StartSlack.Duration > subTask.StartSlack.Duration)
                {
                    task.StartSlack = new MPPDuration(task.ParentFile, subTask.StartSlack.ToString());
                }
                if (task.FinishSlack.Duration > subTask.FinishSlack.Duration)
                {
                    task.FinishSlack = new MPPDuration(task.ParentFile, subTask.FinishSlack.ToString());
                }
            }
            if (task.TotalSlack.Duration == 0)
            {
                task.Critical.Bool = true;
            }
            else
            {
                task.Critical.Bool = false;
            }
        }

        /// <summary>
        /// Picks every non-summary task without successors other than the edited one, that is, each
        /// chain end, recomputes its slack, and then walks its predecessors backward.
        /// </summary>
        private static void updateCriticalPathsExcept(Task sourceTask)
        {
            foreach (Task task in sourceTask.ParentFile.AllTasks)
            {
                if (task.Successors.Count <= 0 && task.UniqueID != sourceTask.UniqueID && !task.Summary)
                {
                    setCritical(task);
                    updateCriticalPreviousTasksOnPath(task);
                }
            }
        }

        /// <summary>
        /// Recomputes each predecessor and recurses into it only when its late finish moved, so a
        /// chain stops once its dates settle. For example, in A→B→C visited from C, A is reached
        /// only if B's late finish changed.
        /// </summary>
        private static void updateCriticalPreviousTasksOnPath(Task task)
        {
            if (task.Predecessors.Count > 0)
            {
                foreach (MPPRelation rel in task.Predecessors)
                {
                    // Late finish before the recomputation, kept for the change check.
                    DateTime prevDate = rel.RelTask.LateFinish.Date;
                    setCritical(rel.RelTask);
                    if (DateTime.Compare(rel.RelTask.LateFinish.Date, prevDate) != 0)
                    {
                        updateCriticalPreviousTasksOnPath(rel.RelTask);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes assignment work and cost after an edit, with the path chosen by the field
        /// code. A work edit turns work back into a duration when work-type units exist. Percent
        /// work complete redirects to the work or duration path. Schedule edits price every
        /// assignment from the duration and then re-total every resource. Any other code returns
        /// with the task's TPD list just cleared.
        /// </summary>
        public static void SetWorkCost(Task task, int modifiedField)
        {
            decimal calculatedCost = 0, currentWork = 0, currentCost = 0;

            #region update work cost
            // update work cost
            currentCost += task.FixedCost.Cost;

            // The TPD list is emptied before the switch and rebuilt only on the schedule path.
            task.TPDList.ClearAll();

            switch (modifiedField)
            {
                case (int)FieldConstantsEnum.TASK_WORK:
                case 258:
                    {
                        // Sums the units of work resources only; for example, assignments at 100
                        // and 50 give 150.
                        decimal totalUnits = 0;
                        foreach (ResourceAssignment resAssignment in task.ResourceAssignments)
                        {
                            if (resAssignment.Resource != null && resAssignment.Resource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                            {
                                totalUnits += resAssignment.Units;
                            }
                        }

                        if (totalUnits != 0)
                        {
                            // Divides work by the units times 100, then by 8. For example, 24 work
                            // at 150 units gives 16, and 16 / 8 = 2 is sent as a day duration
                            // through SetTaskField.
                            decimal newDuration = task.Work.Work / totalUnits * 100;
                            SetTaskField(task, (int)FieldConstantsEnum.TASK_DURATION, (newDuration / 8) + "d");
                            return;
                        }
                        break;
                    }
                case (int)FieldConstantsEnum.TASK_PERCENT_WORK_COMPLETE:
                    {
                        // Zero work takes the duration path; any other work takes the work path.
                        if (task.Work.Work == 0)
                        {
                            SetWorkCost(task, (int)FieldConstantsEnum.TASK_DURATION);
                            return;
                        }
                        else
                        {
                            SetWorkCost(task, (int)FieldConstantsEnum.TASK_WORK);
                            return;
                        }
                    }
                case 6:
                case 18:
                case (int)FieldConstantsEnum.TASK_START:
                case (int)FieldConstantsEnum.TASK_FINISH:
                case (int)FieldConstantsEnum.TASK_DURATION:
                case (int)FieldConstantsEnum.TASK_PREDECESSORS:
                case 300:
                    {
                        // Converts the task duration with the same factors as the work edit, so 2
                        // days gives 16 and 1 week gives 40.
                        decimal workHours = task.Duration.Duration;
                        if (task.Duration.Type != TimeUnitsEnum.HOURS)
                        {
                            switch (task.Duration.Type)
                            {
                                case TimeUnitsEnum.MINUTES:
                                    workHours /= 60;
                                    break;
                                case TimeUnitsEnum.DAYS:
                                    workHours = 8 * workHours;
                                    break;
                                case TimeUnitsEnum.WEEKS:
                                    workHours = 40 * workHours;
                                    break;
                                case TimeUnitsEnum.MONTHS:
                                    workHours = 160 * workHours;
                                    break;
                            }
                        }

                        bool hasSetAssignment = false;
                        foreach (ResourceAssignment resAssignment in task.ResourceAssignments)
                        {
                            // Every assignment, with or without a resource, takes the task's
                            // dates.
                            resAssignment.Start.Date = task.Start.Date;
                            resAssignment.Finish.Date = task.Finish.Date;

                            if (resAssignment.Resource != null)
                            {
                                hasSetAssignment = true;
                                if (resAssignment.Resource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                                {
                                    // Assignment work is the duration hours scaled by units; for
                                    // example, 16 hours at 50% gives 8 hours.
                                    decimal prevWork = workHours * resAssignment.Units.Percent / 100;
                                    resAssignment.Work = new MPPWork(task.ParentFile, prevWork + " hrs");

                                    currentWork += prevWork;
                                    // Cost per use is scaled by units as well, so a 50% assignment
                                    // pays half the per-use cost. The standard rate is multiplied
                                    // by work, which already includes units.
                                    calculatedCost = resAssignment.Resource.CostPerUse.Cost * resAssignment.Units / 100
                                        + resAssignment.Resource.StandardRate.Cost * resAssignment.Work.Work;

                                    // For example, a per-use cost of 20, a rate of 10 and 8 hours
                                    // at 50% give 20 * 50 / 100 + 10 * 8 = 90.
                                    resAssignment.Cost = new MPPCost(task.ParentFile, calculatedCost);
                                }
                                else
                                {
                                    // A non-work resource carries no work and pays its per-use
                                    // cost plus its standard rate once, regardless of units.
                                    resAssignment.Work = new MPPWork(task.ParentFile, "0");
                                    calculatedCost = resAssignment.Resource.CostPerUse.Cost + resAssignment.Resource.StandardRate.Cost;
                                    resAssignment.Cost = new MPPCost(task.ParentFile, calculatedCost);
                                }

                                currentCost += calculatedCost;

                                TPD tpd = new TPD(resAssignment);
                                task.TPDList.Add(tpd);
                            }
                        }

                        task.Cost = new MPPCost(task.ParentFile, currentCost);
                        // Task work is replaced only when some assignment has a resource or the
                        // summed work is nonzero; otherwise the existing work stays.
                        if (currentWork != 0 || hasSetAssignment)
                        {
                            task.Work = new MPPWork(task.ParentFile, currentWork + " h");
                        }

                        // Every resource in the file, not just those on this task, is re-totalled
                        // from all of its assignments, and its overallocated flag is reset.
                        foreach (Resource resAssignment in task.ParentFile.AllResources)
                        {
                            currentWork = 0;
                            currentCost = 0;
                            resAssignment.TPDList.ClearAll();
                            resAssignment.Overallocated.Bool = false;
                            foreach (ResourceAssignment resass in resAssignment.ResourceAssignments)
                            {
                                // Each assignment's work is truncated to an integer before
                                // summing, so 7.5 counts as 7.
                                currentWork += (int)resass.Work.Work;
                                currentCost += resass.Cost.Cost;
                                TPD tpd = new TPD(resass);
                                resAssignment.TPDList.Add(tpd);
                            }
                            resAssignment.Work = new MPPWork(task.ParentFile, currentWork + " hrs");
                            resAssignment.Cost = new MPPCost(task.ParentFile, currentCost);
                        }
                        break;
                    }
                default: return;

            }

            #endregion
        }

        /// <summary>
        /// Rolls a summary task's dates, work, cost and progress up from its non-null children, and
        /// returns at once for null, null-marked or non-summary tasks. Dates become the earliest
        /// start and latest finish among the children. Duration is the span between those dates,
        /// and percent complete is a duration-weighted average.
        /// </summary>
        public static void ScheduleSummary(Task task)
        {
            if (task == null || task.IsNull || !task.Summary.Bool)
            {
                return;
            }

            decimal workSum = 0;
            decimal costSum = 0;
            double durationSum = 0;
            double completeDurationSum = 0;
            decimal actualCostSum = 0;
            decimal actualWorkSum = 0;
            bool firstChild = true;

            foreach (Task subtask in task.ChildTasks)
            {
                if (!subtask.IsNull)
                {
                    // Start and Finish are taken from the first child, then widened to cover the
                    // remaining children.
                    if (firstChild)
                    {
                        task.Start.Date = subtask.Start.Date;
                        task.EarlyStart.Date = subtask.EarlyStart.Date;
                        task.Finish.Date = subtask.Finish.Date;
                        task.EarlyFinish.Date = subtask.EarlyFinish.Date;
                        firstChild = false;
                    }
                    if (subtask.Start.Date < task.Start.Date)
                    {
                        task.Start.Date = subtask.Start.Date;
                    }
                    if (subtask.EarlyStart.Date < task.EarlyStart.Date)
                    {
                        task.EarlyStart.Date = subtask.EarlyStart.Date;
                    }
                    if (subtask.Finish.Date > task.Finish.Date)
                    {
                        task.Finish.Date = subtask.Finish.Date;
                    }
                    if (subtask.EarlyFinish.Date > task.EarlyFinish.Date)
                    {
                        task.EarlyFinish.Date = subtask.EarlyFinish.Date;
                    }

                    // Null-marked children are skipped, so blank rows add nothing to the sums.
                    workSum += subtask.Work.Work;
                    costSum += subtask.Cost.Cost;

                    MPPDuration taskDuration = new MPPDuration(subtask.ParentFile, subtask.Duration.GetDurationAsString());
                    durationSum += taskDuration.MppValue;
                    // Weights each child's percent by its duration value. For example, children of
                    // 2 and 6 days at 100% and 0% give 2 * 100 / 8 = 25% for the summary.
                    completeDurationSum += taskDuration.MppValue * (double)subtask.PercentComplete.Percent;
                    actualCostSum += subtask.ActualCost.Cost;
                    actualWorkSum += subtask.ActualWork.Work;
                }
            }

            task.Work = new MPPWork(task.ParentFile, workSum);
            task.Cost = new MPPCost(task.ParentFile, costSum);

            // Duration is the span from earliest start to latest finish, gaps included, not the
            // sum of the child durations.
            task.Duration = GetDuration(task.Start, task.Finish);

            // Metrics run before percent complete and the actual values below are rewritten.
            task.ParentFile.SetMetricsForTask(task);

            // With nothing complete the percent is 0, and no division takes place.
            double percentComplete = (completeDurationSum > 0) ? completeDurationSum / durationSum : 0;
            task.PercentComplete = new MPPPercent(task.ParentFile, (decimal)percentComplete);

            // Multiplies the duration value by the percent, divides by 20000, truncates to an
            // integer, then divides by 24, storing the result in days.
            task.ActualDuration = new MPPDuration(task.ParentFile, (int)(task.Duration.MppValue * percentComplete / 20000) / 24.0M, TimeUnitsEnum.DAYS);
            task.RemainingDuration = task.Duration - task.ActualDuration;
            // Actual work over total work times 100, or 0 when total work is 0; for example, 10 of
            // 40 gives 25.
            task.PercentWorkComplete = new MPPPercent(task.ParentFile, (workSum > 0) ? 100 * actualWorkSum / workSum : 0);

            #region actual values
            task.ActualWork = new MPPWork(task.ParentFile, actualWorkSum);
            // Remaining work and remaining cost are total minus actual, so they go negative when
            // the actuals exceed the totals.
            task.RemainingWork = new MPPWork(task.ParentFile, task.Work.Work - task.ActualWork.Work);
            task.ActualCost = new MPPCost(task.ParentFile, actualCostSum);
            task.RemainingCost = new MPPCost(task.ParentFile, task.Cost.Cost - task.ActualCost.Cost);
            #endregion
        }
    }
}
