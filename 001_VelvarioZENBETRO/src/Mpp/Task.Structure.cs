using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Velvario.ZENBETRO.Mpp
{
    #pragma warning disable 1591

    public partial class Task : ICloneable
    {
        #region Internal methods

        /// <summary>
        /// Adds a new task to the file. This new task becomes a child of this task.
        /// </summary>
        internal Task addTask()
        {
            MPPFile parent = ParentFile;
            Task t = new Task(parent, this);

            m_children.Add(t);
            parent.addTask(t);
            // Any task that gains a child becomes a summary.
            this.Summary.Bool = true;

            return t;
        }

        /// <summary>
        /// Internal function used for building the MPP hierarchy.
        /// </summary>
        internal void addChildTask(Task child, int childOutlineLevel)
        {
            // An internal child is placed directly under this task when it is exactly one level
            // deeper. Otherwise it descends through the last child. If there are no children at a
            // mismatched level, the child is dropped.
            int myOutlineLevel = this.OutlineLevel;
            if (myOutlineLevel + 1 == childOutlineLevel)
            {
                m_children.Add(child);
            }
            else if (m_children.Count > 0)
            {
                // Only the last child is followed, so tasks must arrive in outline order.
                Task task = (Task)Convert.ChangeType(m_children[m_children.Count - 1], typeof(Task));
                task.addChildTask(child, childOutlineLevel);
            }
        }

        /// <summary>
        /// Adds the child task.
        /// </summary>
        /// <param name="child">The child.</param>
        public void addChildTask(Task child)
        {
            // This public overload ignores outline levels and sets the back-reference itself.
            child.m_parent = this;
            m_children.Add(child);
        }

        /// <summary>
        /// Removes the child task from task list.
        /// </summary>
        /// <param name="child">The child.</param>
        public void removeChildTask(Task child)
        {
            child.m_parent = null;
            m_children.Remove(child);
        }

        /// <summary>
        /// Clears the child tasks.
        /// </summary>
        public void clearChildTasks()
        {
           m_children.Clear();
        }

        /// <summary>
        /// The calendar the task is scheduled on: its own calendar, or the project calendar when
        /// it has none.
        /// </summary>
        public MPXCalendar GetCalendar()
        {
            return TaskCalendar ?? ParentFile.GetProjectCalendar();
        }

        /// <summary>
        /// Adds the recurring task.
        /// </summary>
        internal RecurringTask addRecurringTask()
        {
            // A task holds at most one recurring definition. A second call throws.
            if (m_recurring != null)
            {
                throw new MPXException(ParentFile.Lang.ValueForKeyNewLine("kException_Maximum"));
            }

            m_recurring = new RecurringTask(ParentFile);

            return m_recurring;
        }

        /// <summary>
        /// Adds a new resource assignment for the task.
        /// </summary>
        public ResourceAssignment addResourceAssignment()
        {
            ResourceAssignment assignment = new ResourceAssignment(ParentFile, this);

            m_assignments.Add(assignment);
            ParentFile.addResourceAssignment(assignment);

            return assignment;
        }

        /// <summary>
        /// Assigns the specified resource to the task.
        /// </summary>
        /// <param name="resource">The resource to assign.</param>
        public ResourceAssignment addResourceAssignment(Resource resource)
        {
            // A null resource yields null and adds nothing.
            if (resource == null) { return (null); }

            IEnumerator e;
            ResourceAssignment assignment = null;
            int UniqueID = resource.UniqueID;

            for (e = m_assignments.GetEnumerator(); e.MoveNext(); )
            {
                assignment = (ResourceAssignment)e.Current;
                int resourceUniqueID = assignment.ResourceUniqueID;

                if (resourceUniqueID == UniqueID)
                {
                    break;
                }

                // After the scan, assignment is non-null only when the resource was already
                // assigned, which makes the call idempotent per resource.
                assignment = null;
            }

            if (assignment == null)
            {
                assignment = addResourceAssignment();
                assignment.ResourceID = resource.ID;
                assignment.ResourceUniqueID = UniqueID;
                assignment.Work = Work;
                // A new assignment starts with 100% units and takes the task's work, dates and the
                // project calendar.
                assignment.Units = new MPPPercent(ParentFile, (double)100.0);
                assignment.Calendar = ParentFile.GetProjectCalendar();
                assignment.Start = Start;
                assignment.Finish = Finish;

                resource.addResourceAssignment(assignment);
            }

            return assignment;
        }

        /// <summary>
        /// Internal function for adding a new task relation.
        /// </summary>
        internal MPPRelation addPredecessor()
        {
            return addPredecessor(null, null);
        }

        /// <summary>
        /// Adds a new task relation to the task list. If the specified task already has a relation in the list, no new relation is added.
        /// </summary>
        /// <param name="task">The task object for which we want to get last mpp relation from this task, if the task does not exist in the task list already.</param>
        /// <param name="file">The MPP file that the task belongs to.</param>
        /// <returns>A new <see cref="MPPRelation"/> that gets added to the task list or an existing one if the specified task already exists.</returns>
        public MPPRelation addPredecessor(Task task, MPPFile file)
        {
            if (Predecessors == null)
            {
                Predecessors = new MPPRelationList();
            }

            MPPRelation rel = null;

            if (task != null)
            {
                for (var itor = Predecessors.iterator(); itor.MoveNext(); )
                {
                    rel = (MPPRelation)itor.Current;
                    // Predecessors are matched by UniqueID, while successors below are matched by
                    // ID.
                    if (rel.RelTask.UniqueID == task.UniqueID) { break; }
                    rel = null;
                }
            }

            if (rel == null)
            {
                rel = new MPPRelation(file);
                if (task != null) { rel.RelTask = task; }
                Predecessors.add(rel);
            }

            return rel;
        }

        /// <summary>
        /// Adds the successor.
        /// </summary>
        internal MPPRelation addSuccessor()
        {
            return addSuccessor(null, null);
        }

        /// <summary>
        /// Adds a new successor, a successor meaning a new task relation.
        /// </summary>
        /// <param name="task">The task object for which we want to get a successor relation for this task, if the task does not exist in the task list already.</param>
        /// <param name="file">The MPP file that the task belongs to.</param>
        /// <returns>A new <see cref="MPPRelation"/> that gets added to the task list or an existing one if the specified task already exists in the task list.</returns>
        public MPPRelation addSuccessor(Task task, MPPFile file)
        {
            if (Successors == null)
            {
                Successors = new MPPRelationList();
            }

            MPPRelation rel = null;

            if (task != null)
            {
                for (var itor = Successors.iterator(); itor.MoveNext(); )
                {
                    rel = (MPPRelation)itor.Current;
                    if (rel.RelTask.ID == task.ID) { break; }
                    rel = null;
                }
            }

            if (rel == null)
            {
                rel = new MPPRelation(file);
                if (task != null) { rel.RelTask = task; }
                Successors.add(rel);
            }

            return rel;
        }

        /// <summary>
        /// Compares two Task objects by ID and returns -1, 0 or 1.
        /// </summary>
        /// <param name="o">The task to compare with.</param>
        internal int compareTo(Object o)
        {
            int myID = this.ID;
            int otherId = ((Task)o).ID;
            return (myID < otherId) ? -1 : ((myID == otherId) ? 0 : 1);
        }

        /// <summary>
        /// Exchanges the data of the two task objects.
        /// </summary>
        /// <param name="t1">The first task.</param>
        /// <param name="t2">The second task.</param>
        public static void xchangeTasks(Task t1, Task t2)
        {
            // This is a three-way swap through a temporary task. Each copy also runs the full
            // relinking and resource handling in fillTask.
            Task t = new Task();

            fillTask(t, t1, false);
            fillTask(t1, t2, false);
            fillTask(t2, t, false);
        }

        /// <summary>
        /// Updates the attributes of the old task object with the values of the new task object.
        /// </summary>
        /// <param name="oldTask">The task object for which we want to get (merge) features from a different one.</param>
        /// <param name="newTask">The different task object, to receive features from.</param>
        /// <param name="inTheFile">Whether the tasks are resolved within the parent file.</param>
        public static void fillTask(Task oldTask, Task newTask, bool inTheFile)
        {
            // With either task null, nothing is copied.
            if (oldTask == null || newTask == null)
            {
                return;
            }

            MPPFile parentFile = newTask.ParentFile;

            //Getting the defaults
            oldTask.Start = new MPPDate(parentFile, (DateTime)newTask.Start);
            // The target is moved into the source task's file before any lookups by ID are made
            // against it.
            oldTask.ParentFile = parentFile;

            if (newTask.ParentTask != null)
            {
                // When inTheFile is true, the parent is resolved by ID within the file. Otherwise
                // a detached copy of the parent chain is made.
                if (inTheFile)
                {
                    if (oldTask.ParentTask != null)
                    {
                        Task t = parentFile.GetTaskById(oldTask.ParentTask.ID);
                        t.ChildTasks.Remove(parentFile.GetTaskById(oldTask.ID));

                        // A former parent left with no children stops being a summary.
                        if (t.ChildTasks.Count == 0)
                        {
                            t.Summary.Bool = false;
                        }
                    }

                    oldTask.ParentTask = parentFile.GetTaskById(newTask.ParentTask.ID);
                    // The task is added under its new parent only if neither the source nor the
                    // target task is already listed, which avoids a duplicate child.
                    if (!(oldTask.ParentTask.ChildTasks.Contains(newTask) || oldTask.ParentTask.ChildTasks.Contains(oldTask)))
                    {
                        oldTask.ParentTask.addChildTask(oldTask);
                    }

                    oldTask.ParentTask.Summary.Bool = true;

                    if (inTheFile)
                    {
                        parentFile.RecalculateStartAndFinishDates(oldTask.ParentTask);
                    }
                }
                else
                {
                    if (oldTask.ParentTask != null)
                    {
                        Task t = oldTask.ParentTask;
                        foreach (Task t2 in t.ChildTasks)
                        {
                            if (t2.UniqueID == oldTask.UniqueID)
                            {
                                t.ChildTasks.Remove(t2);
                                break;
                            }
                        }

                        if (t.ChildTasks.Count == 0)
                        {
                            t.Summary.Bool = false;
                        }
                    }

                    // getMyCopy calls fillTask again, so the whole chain of parents is copied
                    // recursively.
                    oldTask.ParentTask = newTask.ParentTask.getMyCopy();
                }
            }

            if (newTask.Summary != null)
            {
                if (oldTask.Summary != null)
                {
                    oldTask.Summary.Bool = newTask.Summary.Bool;
                }
                else
                {
                    oldTask.Summary = new MPPBool(parentFile, newTask.Summary.Bool);
                }

                // Work and cost of a summary are not copied here, because ScheduleSummary derives
                // them from the subtasks.
                if (!newTask.Summary.Bool)
                {
                    oldTask.Work = newTask.Work;
                    oldTask.Cost = newTask.Cost;
                    oldTask.FixedCost = newTask.FixedCost;
                }
            }

            // The loop runs in reverse so that RemoveAt does not skip the entry that follows a
            // removed one.
            for (int i = parentFile.AllResourceAssignments.Count - 1; i >= 0; i--)
            {
                ResourceAssignment resourceAssignment = (ResourceAssignment)parentFile.AllResourceAssignments[i];
                if (resourceAssignment.Task.UniqueID == newTask.UniqueID)
                {
                    parentFile.AllResourceAssignments.RemoveAt(i);
                }
            }

            oldTask.Name = newTask.Name;
            oldTask.VisibleID = newTask.VisibleID;
            oldTask.ID = newTask.ID;
            oldTask.UniqueID = newTask.UniqueID;
            // A source task with UniqueID 0 copies only its identity fields and its start.
            // Everything below is left untouched.
            if (newTask.UniqueID == 0) { return; }

            oldTask.OutlineLevel = newTask.OutlineLevel;
            // The finish is derived from the project calendar, using the start and the duration's
            // MppValue divided by 10 as the offset.
            oldTask.Finish = new MPPDate(parentFile,
                                  parentFile.GetProjectCalendar().GetDate((DateTime)newTask.Start,
                                      (int)newTask.Duration.MppValue / 10));//MSPDI

            if (newTask.Work != null)
            {
                oldTask.Work = new MPPWork(parentFile, newTask.Work.Work.ToString());
            }
            else
            {
                oldTask.Work = new MPPWork(parentFile, "0");
            }

            if (newTask.Cost != null)
            {
                oldTask.Cost = new MPPCost(parentFile, newTask.Cost.Cost.ToString());
            }
            else
            {
                oldTask.Cost = new MPPCost(parentFile, "0");
            }

            if (newTask.FixedCost != null)
            {
                oldTask.FixedCost = new MPPCost(parentFile, newTask.FixedCost.Cost.ToString());
            }
            else
            {
                oldTask.FixedCost = new MPPCost(parentFile, "0");
            }

            if (newTask.ConstraintType != null && newTask.ConstraintType.Type != ConstraintTypeEnum.AS_SOON_AS_POSSIBLE)
            {
                oldTask.ConstraintType = new MPPConstraintType(newTask.ConstraintType.Type);
            }
            else
            {
                oldTask.ConstraintType = new MPPConstraintType(ConstraintTypeEnum.AS_SOON_AS_POSSIBLE);
            }

            // The target keeps its own task type. Only a target without a type gets fixed
            // duration.
            if (oldTask.Type != null)
            {
                oldTask.Type = new MPPTaskType(oldTask.Type.TaskType);
            }
            else
            {
                oldTask.Type = new MPPTaskType(MPPTaskTypeEnum.FIXED_DURATION);
            }

            // The milestone, deadline and baseline dates of the source are read without null
            // checks.
            if (oldTask.Milestone == null)
            {
                oldTask.Milestone = new MPPBool(parentFile, newTask.Milestone.Bool);
            }
            else
            {
                oldTask.Milestone.Bool = newTask.Milestone.Bool;
            }

            if (oldTask.Deadline == null)
            {
                oldTask.Deadline = new MPPDate(parentFile, newTask.Deadline.Date);
            }
            else
            {
                oldTask.Deadline.Date = newTask.Deadline.Date;
            }

            if (oldTask.BaselineFinish == null)
            {
                oldTask.BaselineFinish = new MPPDate(parentFile, newTask.BaselineFinish.Date);
            }
            else
            {
                oldTask.BaselineFinish.Date = newTask.BaselineFinish.Date;
            }

            if (oldTask.BaselineStart == null)
            {
                oldTask.BaselineStart = new MPPDate(parentFile, newTask.BaselineStart.Date);
            }
            else
            {
                oldTask.BaselineStart.Date = newTask.BaselineStart.Date;
            }


            // Percent Complete validations
            if (newTask.PercentComplete != null)
            {
                if (oldTask.PercentComplete == null)
                {
                    oldTask.PercentComplete = new MPPPercent(parentFile, newTask.PercentComplete.Percent);
                }
                else
                {
                    oldTask.PercentComplete.Percent = newTask.PercentComplete.Percent;
                }
            }
            else
            {
                // Both tasks are given a 0% value so that code reading either PercentComplete
                // later sees a non-null value.
                oldTask.PercentComplete = new MPPPercent(parentFile, 0);
                newTask.PercentComplete = new MPPPercent(parentFile, 0);
            }

            // remove task's resource assignments
            if (oldTask.ResourceAssignments != null)
            {
                foreach (ResourceAssignment RA in oldTask.ResourceAssignments)
                {
                    if (RA.Resource != null)
                    {
                        var ras = RA.Resource.ResourceAssignments;
                        // Assignments on the resource are matched by task name, not by ID, so
                        // tasks sharing a name lose theirs too.
                        for (int i = ras.Count - 1, ii = 0; i >= ii; i--)
                        {
                            ResourceAssignment ra = (ResourceAssignment)ras[i];
                            if (ra.Task.Name == newTask.Name)
                            {
                                RA.Resource.ResourceAssignments.RemoveAt(i);
                            }
                        }

                        RA.Resource.ResourceAssignments.Remove(RA);
                        parentFile.AllResourceAssignments.Remove(RA);
                        RA.setTPD();
                    }
                }
                oldTask.ResourceAssignments.Clear();
                oldTask.ResourceInitials.Clear();
                oldTask.ResourceNames.Clear();
            }

            // add new ResAss
            foreach (ResourceAssignment RA in newTask.ResourceAssignments)
            {
                // The first assignment without a resource ends the loop, and any assignments after
                // it are not copied.
                if (RA.Resource == null) { break; }

                var ras = RA.Resource.ResourceAssignments;
                for (int i = ras.Count - 1; i >= 0; i--)
                {
                    ResourceAssignment ra = (ResourceAssignment)ras[i];
                    if (ra.Task.Name == newTask.Name)
                    {
                        RA.Resource.ResourceAssignments.RemoveAt(i);
                    }
                }

                //add a new

                ResourceAssignment toAdd;
                // This returns the existing assignment when the resource is already on the task,
                // so only the fields set below change.
                toAdd = oldTask.addResourceAssignment(RA.Resource);

                oldTask.ResourceInitials.Add(RA.Resource.Initials, "");
                oldTask.m_ResourceNames.Add(RA.Resource.Name, "");

                toAdd.Finish = new MPPDate(parentFile, newTask.Finish.Date);
                toAdd.Start = new MPPDate(parentFile, newTask.Start.Date);
                toAdd.Calendar = parentFile.GetProjectCalendar();
                toAdd.Units.Percent = RA.Units.Percent;

                toAdd.setTPD();
            }

            // remove task's relations
            if (oldTask.Successors == null)
            {
                oldTask.Successors = new MPPRelationList();
            }
            else
            {
                // UnlinkTasks shrinks the successor list, so the loop walks backwards from the
                // end.
                for (int i = oldTask.Successors.Count - 1; i >= 0; i--)
                {
                    MPPRelation rel = oldTask.Successors[i];

                    ArrayList arr2 = new ArrayList();
                    if (!inTheFile)
                    {
                        arr2.Add(oldTask);
                        arr2.Add(rel.RelTask);
                    }
                    else
                    {
                        arr2.Add(oldTask);
                        arr2.Add(parentFile.getTaskByUniqueID(rel.RelTask.UniqueID));
                    }
                    parentFile.UnlinkTasks(arr2);
                }

            }

            if (oldTask.Predecessors == null)
            {
                oldTask.Predecessors = new MPPRelationList();
            }
            else
            {
                for (int i = oldTask.Predecessors.Count - 1; i >= 0; i--)
                {
                    // This guard is needed because unlinking one relation may remove more than one
                    // entry from the predecessor list.
                    if (i < oldTask.Predecessors.Count)
                    {
                        MPPRelation rel = oldTask.Predecessors[i];

                        ArrayList arr2 = new ArrayList();
                        if (!inTheFile)
                        {
                            arr2.Add(rel.RelTask);
                            arr2.Add(oldTask);
                        }
                        else
                        {
                            arr2.Add(parentFile.getTaskByUniqueID(rel.RelTask.UniqueID));
                            arr2.Add(oldTask);
                        }
                        parentFile.UnlinkTasks(arr2);
                    }
                }
            }


            if (oldTask.UndoPredecessors != null) { oldTask.UndoPredecessors.removeAll(); }
            if (oldTask.UndoSuccessors != null) { oldTask.UndoSuccessors.removeAll(); }



            // Outside the file, the relations are only remembered in the undo lists. Inside the
            // file they are linked for real through LinkTasks.
            if (!inTheFile) //read the tasks status as saved in database
            {
                //add back task's relations
                if (newTask.Predecessors != null)
                {
                    foreach (MPPRelation rel in newTask.Predecessors)
                    {
                        // Relations for which ParentFile.ParentTask reports true for this task are
                        // skipped.
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            oldTask.addUndoPredecessor(rel);
                        }
                    }
                }

                if (newTask.Successors != null)
                {
                    foreach (MPPRelation rel in newTask.Successors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            oldTask.addUndoSuccessor(rel);
                        }
                    }
                }

                if (newTask.UndoPredecessors != null)
                {
                    foreach (MPPRelation rel in newTask.UndoPredecessors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            oldTask.addUndoPredecessor(rel);
                        }
                    }
                }

                if (newTask.UndoSuccessors != null)
                {
                    foreach (MPPRelation rel in newTask.UndoSuccessors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            oldTask.addUndoSuccessor(rel);
                        }
                    }
                }
            }
            else    //read the tasks status in the view
            {
                //add back task's relations
                if (newTask.Predecessors != null)
                {
                    foreach (MPPRelation rel in newTask.Predecessors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            Task predecessor = parentFile.getTaskByUniqueID(rel.RelTask.UniqueID);
                            parentFile.LinkTasks(predecessor, parentFile.getTaskByUniqueID(oldTask.UniqueID),
                                                 rel.Type,
                                                 rel.Duration.Duration, "d?");
                        }

                    }
                }

                if (newTask.Successors != null)
                {

                    foreach (MPPRelation rel in newTask.Successors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            Task sucsessor = parentFile.getTaskByUniqueID(rel.RelTask.UniqueID);
                            parentFile.LinkTasks(parentFile.getTaskByUniqueID(oldTask.UniqueID), sucsessor,
                                                 rel.Type,
                                                 rel.Duration.Duration, "d?");
                        }
                    }
                }

                if (newTask.UndoPredecessors != null)
                {
                    foreach (MPPRelation rel in newTask.UndoPredecessors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            Task predecessor = parentFile.getTaskByUniqueID(rel.RelTask.UniqueID);
                            parentFile.LinkTasks(predecessor, parentFile.getTaskByUniqueID(oldTask.UniqueID),
                                                 rel.Type,
                                                 rel.Duration.Duration, "d?");
                        }

                    }
                }

                if (newTask.UndoSuccessors != null)
                {

                    foreach (MPPRelation rel in newTask.UndoSuccessors)
                    {
                        if (!parentFile.ParentTask(oldTask, rel.RelTask))
                        {
                            Task sucsessor = parentFile.getTaskByUniqueID(rel.RelTask.UniqueID);
                            parentFile.LinkTasks(parentFile.getTaskByUniqueID(oldTask.UniqueID), sucsessor,
                                                 rel.Type,
                                                 rel.Duration.Duration, "d?");
                        }
                    }
                }
            }



            // The duration is applied last, so ChangeDuration works on the final links, parent and
            // assignments.
            MPXDuration d = new MPXDuration(newTask.ParentFile, newTask.Duration.ToString());

            parentFile.ChangeDuration(oldTask, d);
        }

        /// <summary>
        /// Adds an undo successor, that is a backup for this task's next (in terms of linked tasks) task.
        /// </summary>
        /// <param name="rel">The backup (successor) MPP relation for the current task.</param>
        public void addUndoSuccessor(MPPRelation rel)
        {
            if (this.UndoSuccessors == null)
            {
                this.UndoSuccessors = new MPPRelationList();
            }

            this.UndoSuccessors.add(rel);
        }

        /// <summary>
        /// Adds an undo predecessor, that is a backup for this task's previous (in terms of linked tasks) task.
        /// </summary>
        /// <param name="rel">The backup (predecessor) MPP relation for the current task.</param>
        public void addUndoPredecessor(MPPRelation rel)
        {
            if (this.UndoPredecessors == null)
            {
                this.UndoPredecessors = new MPPRelationList();
            }

            this.UndoPredecessors.add(rel);

        }

        /// <summary>
        /// Creates and returns a copy of the task.
        /// </summary>
        /// <returns>The newly created task object.</returns>
        public Task getMyCopy()
        {
            Task task = new Task();

            fillTask(task, this, false);
            return task;
        }

        /// <summary>
        /// Creates and returns a copy of the task.
        /// </summary>
        /// <returns>The newly created, copy object.</returns>
        public Object Clone()
        {
            Task task = new Task();

            task.ParentFile = this.ParentFile;
            task.Name = this.Name;
            task.Duration = new MPPDuration(task.ParentFile, this.Duration.ToString());
            task.Start = new MPPDate(task.ParentFile, this.Start.Date);
            task.Finish = new MPPDate(task.ParentFile, this.Finish.Date);
            // Clone shares the Milestone object instead of copying it. Other members of the clone
            // are left at their defaults.
            task.Milestone = this.Milestone;
            task.IsNull = this.IsNull;

            return task;
        }

        /// <summary>
        /// Sets a new percentage to the current task, and recalculates the summary tasks' percentages.
        /// </summary>
        /// <param name="newPercent">The new percent of work complete on the task.</param>
        [Obsolete("This method does not recalculate the project entirely. UpdatePercentComplete(string value, Lang language) should be used instead")]
        public void SetPercent(decimal newPercent)
        {
            SetPercents(newPercent);
            CalculatePercent();
        }

        /// <summary>
        /// Sets a new percentage to all child tasks of the specified task, recursively.
        /// </summary>
        /// <param name="newPercent">The new percent of work complete on the task.</param>
        protected void SetPercents(decimal newPercent)
        {
            SetPercentData(newPercent);

            // Only summaries pass the percent down. Every descendant receives the same value.
            if (this.Summary.Bool)
            {
                foreach (Task task in this.ChildTasks)
                {
                    task.SetPercents(newPercent);
                }
            }
        }

        /// <summary>
        /// Recalculates the parent summary task's percentage, recursively.
        /// </summary>
        protected void CalculatePercent()
        {
            decimal hold = 0;
            decimal hold2 = 0;
            decimal newPercent = 0;

            // The self-parent check stops endless recursion on a task that is its own parent. The
            // walk then climbs until it reaches a task with no parent.
            if (this.ParentTask != null && this.ParentTask != this)
            {
                foreach (Task task in this.ParentTask.ChildTasks)
                {
                    // CalculatePercent weights each sibling by its duration. Example: durations 4
                    // and 6 at 50% and 0% give (2 + 0) / 10 = 20% for the parent. A parent whose
                    // children have no duration gets 0%.
                    task.ActualDuration = task.Duration * (task.PercentComplete.Percent / 100m);

                    hold += task.Duration.Duration;
                    hold2 += task.ActualDuration.Duration;
                }

                if (hold > 0)
                {
                    newPercent = ((hold2 / hold) * 100m);
                }

                ParentTask.SetPercentData(newPercent);
                ParentTask.CalculatePercent();
            }
        }

        /// <summary>
        /// Sets a new percentage to the task and recalculates the actual duration and metrics.
        /// </summary>
        /// <param name="newPercent">The new percent of work complete on the task.</param>
        protected void SetPercentData(decimal newPercent)
        {
            // tell MPX that the new percent is different, do barRefresh
            if (this.PercentComplete.Percent != newPercent)
            {
                this.BarRefresh = true;
            }

            this.PercentComplete.Percent = newPercent;

            this.ActualDuration = this.Duration * (newPercent / 100);
            // Complete-through is a linear interpolation between the metric start and finish.
            // Example: a 10-day span at 30% places it 3 days after the start.
            this.Metrics.CompleteThrough = this.Metrics.Start + (((this.Metrics.Finish - this.Metrics.Start) / 100d) * (double)newPercent);
        }

        /// <summary>
        /// Updates a task's percentage and ensures logical integrity.
        /// </summary>
        /// <param name="value">The new completion percentage value.</param>
        /// <param name="language">The language to output errors in (if any).</param>
        public void UpdatePercentComplete(string value, Lang language)
        {
            // When no project task is set, the task with key 0 in TasksUniqueIDs is used as the
            // project's summary. ScheduleSummary is called on it further down.
            if (this.ParentFile.ProjectTask == null && this.ParentFile.TasksUniqueIDs.Contains(0))
            {
                this.ParentFile.ProjectTask = (Task)this.ParentFile.TasksUniqueIDs[0];
            }

            // tell MPX that the new percent is different, do barRefresh
            if ((new MPPPercent(this.ParentFile, value)).Percent != this.PercentComplete.Percent)
            {
                this.BarRefresh = true;
            }

            this.SetPercentComplete(value);

            // The order matters. Assignment figures are set first, then resource totals are
            // reprocessed, then the whole outline is rolled up from the project task, and finally
            // this task's metrics are set.
            this.UpdateTaskResources();

            ParentFile.reprocessResourceData();
            this.ParentFile.ProjectTask.ScheduleSummary(language);

            this.ParentFile.SetMetricsForTask(this);
        }

        /// <summary>
        /// Sets the deltas for the task's percentage initially calculated.
        /// </summary>
        /// <param name="value">The new completion percentage value.</param>
        public void SetPercentComplete(string value)
        {
            // Any exception from parsing the value or from the arithmetic is swallowed. Fields
            // assigned before the failure keep their new values. A value outside 0 to 100 changes
            // nothing.
            try
            {
                MPPPercent newpercent = new MPPPercent(this.ParentFile, value);

                if (newpercent.Percent >= 0 && newpercent.Percent <= 100)
                {
                    this.PercentComplete = newpercent;
                    // Actual duration is the percent share of the total duration's MppValue.
                    // Example: an MppValue of 800 at 25% gives 200. The cast to int drops any
                    // fractional percent.
                    var TempActualdur = this.ActualDuration.GetDuration((decimal)(Duration.MppValue * (int)newpercent) / 100);
                    this.ActualDuration = new MPPDuration(this.ParentFile, TempActualdur, this.Duration.Type);
                    this.RemainingDuration = this.Duration - this.ActualDuration;

                    // A task without assignments always reports 0% work complete, whatever its
                    // duration percentage.
                    if (this.ResourceAssignments.Count < 1)
                    {
                        this.PercentWorkComplete = new MPPPercent(this.ParentFile, 0);
                    }
                    else
                    {
                        this.PercentWorkComplete = new MPPPercent(this.ParentFile, (int)newpercent);
                    }

                    this.ActualWork = new MPPWork(this.ParentFile, this.Work.Work * (decimal)PercentWorkComplete / 100);
                    this.RemainingWork = new MPPWork(this.ParentFile, this.Work.Work - this.ActualWork.Work);

                    // The fixed cost accrues by percent complete. Example: 30% of 500 gives 150,
                    // and assignment actual costs are added to that.
                    decimal hold = this.PercentComplete.Percent * this.FixedCost.Cost / 100;

                    foreach (ResourceAssignment assignment in this.ResourceAssignments)
                    {
                        if (assignment.Resource != null)
                        {
                            assignment.ActualWork = new MPPWork(this.ParentFile, assignment.Work.Work * (decimal)PercentWorkComplete / 100, assignment.Resource);
                            assignment.RemainingWork = new MPPWork(this.ParentFile, assignment.Work.Work - assignment.ActualWork.Work, assignment.Resource);

                            if (assignment.Resource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                            {
                                // Task with work resource
                                assignment.ActualCost = new MPPCost(this.ParentFile, ((this.PercentWorkComplete.Percent == 0) ?
                                               0 : assignment.Resource.CostPerUse.Cost * (decimal)assignment.Units) / 100 + (assignment.ActualWork.Work * assignment.Resource.StandardRate.Cost));
                            }
                            else
                            {
                                // Task for material or cost resource
                                assignment.ActualCost = new MPPCost(this.ParentFile, ((this.PercentWorkComplete.Percent == 0) ? 0 : assignment.Resource.CostPerUse.Cost) + (assignment.ActualWork.Work * assignment.Resource.StandardRate.Cost));
                            }

                            assignment.RemainingCost = new MPPCost(this.ParentFile, (assignment.Cost.Cost - assignment.ActualCost.Cost));
                            hold += assignment.ActualCost.Cost;

                            assignment.Resource.ResetActualsWorkCostPercentforResource();
                        }
                    }

                    this.ActualCost = new MPPCost(this.ParentFile, hold);
                    this.RemainingCost = new MPPCost(this.ParentFile, (Cost.Cost - ActualCost.Cost));

                    // Actual dates follow the percentage. Between 0 and 100 only the start is
                    // recorded. At 0 both dates are cleared to DateTime.MinValue. At 100 both take
                    // the planned dates.
                    if ((newpercent.Percent > 0) && (newpercent.Percent < 100))
                    {
                        ActualStart = new MPPDate(this.ParentFile, Start.Date);
                    }
                    else if (newpercent.Percent == 0)
                    {
                        ActualStart = new MPPDate(this.ParentFile, DateTime.MinValue);
                        ActualFinish = new MPPDate(this.ParentFile, DateTime.MinValue);
                    }
                    else if (newpercent.Percent == 100)
                    {
                        ActualStart = new MPPDate(this.ParentFile, Start.Date);
                        ActualFinish = new MPPDate(this.ParentFile, Finish.Date);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the task's resources.
        /// </summary>
        public void UpdateTaskResources()
        {
            string units = "";

            this.ResourceNames = new MPPTextList();
            this.ResourceInitials = new MPPTextList();
            this.ResourceGroup = new MPPTextList();

            foreach (ResourceAssignment assignment in this.ResourceAssignments)
            {
                if (assignment.Resource != null)
                {
                    if (assignment.Resource.Type.ResourceType == MPPResourceTypeEnum.MATERIAL)
                    {
                        // An empty material label is replaced with a single space.
                        if (assignment.Resource.MaterialLabel == string.Empty)
                        {
                            assignment.Resource.MaterialLabel = " ";
                        }
                        else
                        {
                            assignment.Work.ResourceMaterialLabel = assignment.Resource.MaterialLabel;
                        }
                    }
                    else
                    {
                        assignment.Work.ResourceMaterialLabel = "";
                    }
                    // For work resources the units are shown only when they differ from 100%.
                    // Other resources show their work amount instead.
                    units = assignment.Resource.IsWork() ? ((assignment.Units.Percent == 100) ? "" : assignment.Units.ToString()) : assignment.Work.ToString();

                    this.ResourceNames.Add(assignment.Resource.Name, units);
                    this.ResourceInitials.Add(assignment.Resource.Initials, "");
                    this.ResourceGroup.Add(assignment.Resource.Group, "");
                }
            }
        }

        /// <summary>
        /// Schedules a summary task to support the overall fixed costs of all its tasks.
        /// </summary>
        /// <returns>The total duration of the child tasks, or -1 if the task is not a summary task.</returns>
        public double ScheduleSummary(Lang language)
        {
            // Only summary tasks are recomputed. -1 tells a calling summary to fall back to this
            // task's own duration.
            if (IsNull || !Summary.Bool)
            {
                return -1;
            }

            // The dates are seeded with opposite extremes so that the first child always replaces
            // them through the min and max comparisons below. If there are no child tasks, these
            // seed values remain.
            Start.Date = DateTime.MaxValue;
            EarlyStart.Date = DateTime.MaxValue;
            Finish.Date = DateTime.MinValue;
            EarlyFinish.Date = DateTime.MinValue;

            decimal work = 0;
            decimal cost = 0;

            double duration = 0;
            double actualDuration = 0;

            decimal totalActualCost = 0;
            decimal totalActualWork = 0;
            Boolean totalIs100 = true;
            double backupMetricsPercentage;

            foreach (Task task in ChildTasks)
            {
                // Children are scheduled first so that their dates, work, cost and percentages are
                // current before this summary aggregates them. The recursion reaches every level
                // of the outline.
                var retval = task.ScheduleSummary(language);

                if (task.Start.Date < Start.Date)
                {
                    Start.Date = task.Start.Date;
                }

                if (task.EarlyStart.Date < EarlyStart.Date)
                {
                    EarlyStart.Date = task.EarlyStart.Date;
                }

                if (task.Finish.Date > Finish.Date)
                {
                    Finish.Date = task.Finish.Date;
                }

                if (task.EarlyFinish.Date > EarlyFinish.Date)
                {
                    EarlyFinish.Date = task.EarlyFinish.Date;
                }

                work += task.Work.Work;
                cost += task.Cost.Cost;

                // A non-summary child returns -1, so its own duration is used in the weighting
                // instead of a sum from below.
                if (retval == -1)
                {
                    retval = new MPPDuration(task.ParentFile, task.Duration.ToString()).MppValue;
                }

                duration += retval;
                actualDuration += ((retval * (double)task.PercentComplete.Percent) / 100);

                totalActualCost += task.ActualCost.Cost;
                totalActualWork += task.ActualWork.Work;

                if (totalIs100 && task.PercentComplete.Percent != 100)
                {
                    totalIs100 = false;
                }
            }

            // Summary completion is weighted by child duration, not a plain average. Example:
            // children of duration 10 and 30 at 100% and 50% give actual 10 + 15 = 25, and 100 *
            // 25 / 40 = 62.5%. If no child has progress the result is 0, which also avoids
            // dividing by a zero total duration.
            backupMetricsPercentage = (actualDuration > 0) ? ((100 * actualDuration) / duration) : 0;
            cost += FixedCost.Cost;
            // The summary's own fixed cost accrues in proportion to that percentage. Example: a
            // fixed cost of 200 at 62.5% adds 125 to the actual cost. The full 200 is added to the
            // planned cost on the line above.
            totalActualCost += (decimal)backupMetricsPercentage * FixedCost.Cost / 100;

            Work = new MPPWork(ParentFile, work);
            Cost = new MPPCost(ParentFile, cost);
            // The summary duration spans the earliest child start to the latest child finish. It
            // is not the sum of the child durations, which is what this method returns.
            Duration = Finish - Start;

            #region Summary Setup

            ParentFile.SetMetricsForTask(this);
            var newDurtn = Duration.GetDuration((decimal)(Duration.MppValue * backupMetricsPercentage / 100));
            ActualDuration = new MPPDuration(ParentFile, newDurtn, Duration.Type);
            RemainingDuration = Duration - ActualDuration;
            // This is work-weighted completion. Example: 40 hours done out of 160 gives 25%. With
            // zero total work it is 0 rather than a division by zero.
            PercentWorkComplete = new MPPPercent(ParentFile, (work > 0) ? (100 * totalActualWork / work) : 0);
            ActualWork = new MPPWork(ParentFile, totalActualWork);
            RemainingWork = new MPPWork(ParentFile, Work.Work - ActualWork.Work);
            ActualCost = new MPPCost(ParentFile, totalActualCost);
            RemainingCost = new MPPCost(ParentFile, Cost.Cost - ActualCost.Cost);

            // A rounded 100% summary is pulled back to 99 when any child is still below 100. This
            // way a summary never reads as finished while one of its subtasks is open. The
            // ActualWork, ActualCost and remaining figures above were already computed from the
            // unclamped value.
            if(backupMetricsPercentage == 100 && !totalIs100)    //if the percentage is 100% and not all tasks are 100% than adjust it back to 99%
                backupMetricsPercentage = 99;

            PercentComplete = new MPPPercent(ParentFile, (decimal)backupMetricsPercentage);

            if ((PercentComplete.Percent > 0) && (PercentComplete.Percent < 100))
            {
                ActualStart = new MPPDate(ParentFile, Start.Date);
            }
            else if (PercentComplete.Percent == 0)
            {
                ActualStart = new MPPDate(ParentFile, DateTime.MinValue);
                ActualFinish = new MPPDate(ParentFile, DateTime.MinValue);
            }
            else if (PercentComplete.Percent == 100)
            {
                ActualStart = new MPPDate(ParentFile, Start.Date);
                ActualFinish = new MPPDate(ParentFile, Finish.Date);
            }

            #endregion Summary Setup

            return duration;
        }

        #endregion Internal methods
    }
    /// <summary>
    /// Maintains a collection of time effect Date--Calendar objects for a particular task.
    /// </summary>
    /// <seealso cref="TPD" />
    [Serializable]
    public class TaskTPDCollection : CollectionBase
    {
        private Task m_ParentTask;

        /// <summary>
        /// Gets the parent task.
        /// </summary>
        /// <value>
        /// The parent task.
        /// </value>
        internal Task ParentTask
        {
            get
            {
                return m_ParentTask;
            }
        }

        /// <summary>
        /// Gets/ sets an element on a specific index.
        /// </summary>
        internal TPD this[int index]
        {
            get
            {
                return ((TPD)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskTPDCollection" /> class.
        /// </summary>
        /// <param name="_task">The task object.</param>
        public TaskTPDCollection(Task _task)
        {
            m_ParentTask = _task;
        }

        /// <summary>
        /// Gets the index of a Date--Calendar pair.
        /// </summary>
        /// <param name="_tpd">The TPD.</param>
        /// <returns>The index number of the provided object.</returns>
        internal int IndexOf(TPD _tpd)
        {
            return List.IndexOf(_tpd);
        }

        /// <summary>
        /// Adds a Date--Calendar pair.
        /// </summary>
        /// <param name="_tpd">The TPD.</param>
        public void Add(TPD _tpd)
        {
            List.Add(_tpd);
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void ClearAll()
        {
            List.Clear();
        }

        /// <summary>
        /// Gets the working duration of the collection within the given interval.
        /// </summary>
        /// <param name="_start">The interval start.</param>
        /// <param name="_finish">The interval finish.</param>
        public MPXDuration GetDurationForInterval(DateTime _start, DateTime _finish)
        {
            double ret = 0;

            foreach (TPD tpd in List)
            {
                DateTime tpdFinish = tpd.Finish;
                // Only entries that overlap the interval count. Each contributes its calendar
                // working intersection times its Peak.
                if (tpdFinish.Ticks > _start.Ticks)
                {
                    if (tpd.Start.Ticks < _finish.Ticks)
                    {
                        ret += tpd.Calendar.GetIntersectionForWork(_start, _finish, tpd.Start, tpd.Finish).Duration * tpd.Peak;
                    }
                }
            }

            // The summed result is returned as an MPXDuration built with a second argument of 1.
            return new MPXDuration(ret, 1);
        }
    }
    #region NumericBoolean Object

    /// <summary>
    /// A boolean value that is written as 0 or 1.
    /// </summary>
    [Serializable]
    internal class NumericBoolean
    {
        /// <summary>
        /// Only these two instances exist, so getInstance never allocates.
        /// </summary>
        internal static readonly NumericBoolean TRUE = new NumericBoolean(true);

        internal static readonly NumericBoolean FALSE = new NumericBoolean(false);

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericBoolean"/> class.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        private NumericBoolean(bool value)
        {
            m_value = value;
        }

        internal bool m_value;

        /// <summary>
        /// Builds and returns an instance of a NumericBoolean object.
        /// </summary>
        internal static NumericBoolean getInstance(bool value)
        {
            return ((value) ? TRUE : FALSE);
        }

        /// <summary>
        /// Builds and returns an instance of a NumericBoolean object.
        /// </summary>
        internal static NumericBoolean getInstance(int value)
        {
            return ((value != 0) ? TRUE : FALSE);
        }

        /// <summary>
        /// Builds and returns an instance of a NumericBoolean object based on a String.
        /// </summary>
        internal static NumericBoolean getInstance(string value)
        {
            // int.Parse throws on text that is not an integer. Any non-zero number is true.
            return getInstance(int.Parse(value));
        }

        internal bool booleanValue()
        {
            return m_value;
        }

        public override string ToString()
        {
            return ((!m_value) ? "0" : "1");
        }
    }

    #endregion NumericBoolean Object

    [Serializable]
    public class WBSCode
    {
        public ArrayList Rows;

        /// <summary>
        /// Initializes a new instance of the <see cref="WBSCode"/> class.
        /// </summary>
        public WBSCode()
        {
            Rows = new ArrayList();
        }

        internal class Row
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="Row"/> class.
            /// </summary>
            internal Row()
            {
            }
        }
    }
    #pragma warning restore 1591
}
