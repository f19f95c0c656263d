/*
 * Converts each task's dates into day offsets from the top-level project start, rebuilds the task
 * outline tree and the per-view task and resource lists, and merges subproject files into this
 * file by shifting their unique IDs into a fresh range per subproject. LoadSubproject clears
 * IsTPDFinishDateCalculated, so the next updateStructure call rebuilds time-phased data that
 * includes the merged assignments. The offset nSP_DelayCurrent is shared state that grows after
 * every merge. The rest loads a resource pool, finds views and filters by ID, builds the currency
 * format, converts notes between RTF and plain text through the shared _rtf box, loads from ODBC
 * or a central server, and rebuilds the ExternalLinkedTasks list for links to tasks in other
 * project files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// This class contains all elements of the project :
    /// - Header (dates, start, priority,...)
    /// - Tasks (tasks, customs, sub-tasks)
    /// - Resources
    /// - Views (Gantt, Resource's Graph, Table)
    /// In addition, MPP File contains also the notes of the project and filters.
    /// Every important elements of the project is linked to MPPFile object.
	/// </summary>
    public partial class MPPFile
    {
        #region Recompute DateTime to int
        /* This function is used to store project's start date in all tasks. 
         * This allow to avoid any complex computing later (such as at drawing TimeScaleGrid)
         * Actually, DateTime's opreators are slow.
         */
        public void SetMetricsForTask(Task mTask)
        {
            // Defaults to this file's start, but tasks whose parent file has a root parent file
            // are measured from the root's start instead, so tasks merged from subprojects share
            // one origin with the top-level tasks.
            DateTime StartDate = this.ProjectHeader.StartDate;
            // We just need mTask.RootParentFile.ProjectHeader.StartDate
            if(mTask.ParentFile.RootParentFile!=null)
                StartDate = mTask.ParentFile.RootParentFile.ProjectHeader.StartDate;
            // !! Don't keep time !!
            DateTime projectStart = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day);
            // Tasks with IsNull set get no metrics; their previous Metrics values stay as they
            // were.
            if (!mTask.IsNull)
            {
                mTask.ProjectStart = projectStart;
                // Both sides drop the time of day, so the offsets are whole days: a task starting
                // at 15:00 two days after the project start gets Start = 2, not 2.625.
                mTask.Metrics.Start = (mTask.Start.Date - projectStart).TotalDays;
                mTask.Metrics.Finish = (mTask.Finish.Date - projectStart).TotalDays;
                // A deadline left at DateTime.MinValue counts as unset and becomes NaN, the same
                // marker used below for a missing baseline or completion.
                if (mTask.Deadline != null && mTask.Deadline.Date != DateTime.MinValue)
                    mTask.Metrics.Deadline = (mTask.Deadline.Date - projectStart).TotalDays;
                else
                    mTask.Metrics.Deadline = double.NaN;

                // A baseline counts as defined only when its finish day is strictly after its
                // start day; equal days give zero ticks and leave it undefined.
                bool IsBaselineDefined = false;
                if (mTask.BaselineStart != null && mTask.BaselineFinish != null)
                {
                    TimeSpan mTimeSpan = mTask.BaselineFinish.Date - mTask.BaselineStart.Date;
                    IsBaselineDefined = (mTimeSpan.Ticks > 0);
                }
                // Milestones have zero-length baselines, so they pass here as long as both
                // baseline dates exist, even though the span test above failed.
                if (IsBaselineDefined || (mTask.Milestone != null && mTask.Milestone.Bool && mTask.BaselineStart != null && mTask.BaselineFinish != null))
                {
                    mTask.Metrics.BaselineStart = (mTask.BaselineStart.Date - projectStart).TotalDays;
                    mTask.Metrics.BaselineFinish = (mTask.BaselineFinish.Date - projectStart).TotalDays;
                }
                else
                {
                    // NaN in both fields marks the task as having no baseline.
                    mTask.Metrics.BaselineStart = double.NaN;
                    mTask.Metrics.BaselineFinish = double.NaN;
                }

                // Linear interpolation from start to finish: Start 2, Finish 12 and 30 percent
                // give 2 + 10 / 100 * 30 = 5. Zero percent or no value gives NaN.
                if (mTask.PercentComplete != null && mTask.PercentComplete.Percent > 0)
                    mTask.Metrics.CompleteThrough = mTask.Metrics.Start + ((mTask.Metrics.Finish - mTask.Metrics.Start) / 100.0 * (double)mTask.PercentComplete.Percent);
                else
                    mTask.Metrics.CompleteThrough = double.NaN;

                // Split
                mTask.Splits.Sort();
                // Sort runs first, in place on the task's own list, so the offset array comes out
                // in ascending order.
                mTask.Metrics.Splits = new double[mTask.Splits.Count];
                int i = 0;
                foreach (DateTime s in mTask.Splits)
                {
                    mTask.Metrics.Splits[i++] = (s - projectStart).TotalDays;
                }

                // Baseline splits get the same in-place sort and conversion, into their own array.
                mTask.BaselineSplits.Sort();
                mTask.Metrics.BaselineSplits = new double[mTask.BaselineSplits.Count];
                i = 0;
                foreach (DateTime s in mTask.BaselineSplits)
                {
                    mTask.Metrics.BaselineSplits[i++] = (s - projectStart).TotalDays;
                }

            }
        }
        #endregion

        #region Process tasks to update tasks' structure 
        /// <summary>
        /// Runs three stages in order: it rebuilds parent and child links from outline levels in
        /// list order, recomputes time-phased data if the flag is cleared, then refills each
        /// non-timeline view's lists. Any failure is rethrown as a plain Exception whose message
        /// names the stage and carries the original message.
        /// </summary>
        public void updateStructure()
        {
            // Holds the current stage name, so the wrapped error message tells which stage failed.
            string lasttreated = "";
            try
            {

                lasttreated = "parents";
                // With zero or one task the tree is not rebuilt, and m_childTasks keeps whatever
                // it held before.
                if (m_allTasks.Count > 1)
                {
                    // m_childTasks receives the top-level tasks, which are the ones that end up
                    // with no parent.
                    m_childTasks.Clear();
					Task mTask;
					Task mLastTask = null;
					Task mParentTask;
					int nTaskLevel;
					int nLastTaskLevel = -1;

					foreach (Task t in m_allTasks)
					{
						mTask = t;
						// Each task's children are cleared as it is reached, so calling this again
						// does not add a child twice.
						mTask.clearChildTasks();
						nTaskLevel = mTask.OutlineLevel;
						mParentTask = null;

						if (mLastTask != null)
						{
							// Same level as the previous task means a sibling sharing its parent.
							// A deeper level means the previous task is the parent. A shallower
							// level climbs the ancestors in the loop below.
							if (nTaskLevel == nLastTaskLevel)
								mParentTask = mLastTask.ParentTask;
							else if (nTaskLevel > nLastTaskLevel)
								mParentTask = mLastTask;
							else
								while (nTaskLevel <= nLastTaskLevel)
								{
									// Climb trace for levels 1, 2, 3 followed by 2: from the
									// level-3 task the loop moves to its level-2 parent (2 <= 2,
									// so it goes on), then to the level-1 task (2 <= 1 fails), and
									// the level-1 task becomes the parent. Reaching a null parent
									// ends the climb with a top-level task.
									mParentTask = mLastTask.ParentTask;
									if (mParentTask == null)
										break;
									nLastTaskLevel = mParentTask.OutlineLevel;
									mLastTask = mParentTask;
								}
						}
						// The current task becomes the reference for the next one; this also
						// undoes the reassignments the climb loop made.
						mLastTask = mTask;
						nLastTaskLevel = nTaskLevel;

						if (AutoWBS)
						{
							// WBS and outline numbers are built from the parent. Because list
							// order puts parents first, the parent's own numbers are already
							// generated when its children reach this point.
							mTask.generateWBS(mParentTask);
						}
						if (AutoOutlineNumber)
						{
							mTask.generateOutlineNumber(this, mParentTask);
						}
                        
                        if (mParentTask == null)
                            m_childTasks.Add(mTask);
                        else
                        {
                            // A child that is not IsNull marks its parent as a summary. The flag
                            // is only ever set here, never cleared.
                            mParentTask.addChildTask(mTask);
                            // A task with subtasks is a summary task: the readers do not read it.
                            if (!mTask.IsNull)
                                mParentTask.Summary = new MPPBool(this, true);
                        }
					}
                }

                lasttreated = "time-phased dates";
                // The readers give each period in working minutes; its dates are computed once
                // after a read, and again after a merge clears the flag. A resource's periods are
                // then those of its assignments laid over each other: its peak units at any time
                // (the resource graph and the overallocation of the usage view read them).
                if (!IsTPDFinishDateCalculated)
                {
                    // Finish dates are computed per assignment first, because each resource's list
                    // below is built from those same TPD objects.
                    foreach (ResourceAssignment ra in AllResourceAssignments)
                        ra.TPDList.CalculateTPDFinishDates();
                    foreach (Resource res in AllResources)
                    {
                        // The resource list is emptied before refilling, so repeated runs do not
                        // pile up periods.
                        res.TPDList.ClearAll();
                        foreach (ResourceAssignment ra in res.ResourceAssignments)
                            foreach (TPD tpd in ra.TPDList)
                                res.TPDList.Add(tpd);
                        res.TPDList.ProcessIntervalItems();
                    }
                    // Later calls skip this stage until LoadSubproject or LoadResourcePool clears
                    // the flag again.
                    IsTPDFinishDateCalculated = true;
                }

                lasttreated = "foreach ViewData";
                // A null entry in Views throws here, and the catch reports it under the "foreach
                // ViewData" stage.
                foreach (ViewData mView in Views.Values)
                {
                    if (mView == null)
                        throw new Exception("mView in Views.Values is null");
                    // Timeline views are skipped, and their lists keep their previous contents.
                    if (mView.ScreenType != ScreenTypes.TIMELINE)
                    {
                        mView.MakeSureOfReferences();
                        // All three task lists and both resource lists start over holding every
                        // task and resource, in AllTasks and AllResources order, with nothing
                        // filtered out.
                        mView.m_allTasksViewsFilter.Clear();
                        mView.m_allTasksViewsSortFilter.Clear();
                        mView.m_allTasksViewsSortFilterAutoFilter.Clear();
                        mView.m_allResourcesViewsFilter.Clear();
                        mView.m_allResourcesViewsSortFilter.Clear();
                        foreach (Task mTask in AllTasks)
                        {
                            mView.m_allTasksViewsFilter.Add(mTask);
                            mView.m_allTasksViewsSortFilter.Add(mTask);
                            mView.m_allTasksViewsSortFilterAutoFilter.Add(mTask);
                        }
                        foreach (Resource mResource in AllResources)
                        {
                            mView.m_allResourcesViewsFilter.Add(mResource);
                            mView.m_allResourcesViewsSortFilter.Add(mResource);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message survives; the original exception's type is not kept in the new
                // one.
                throw new Exception("MPPFile.updateStructure (" + lasttreated + "): " + e.Message);
            }
        }
        #endregion

        #region Loading SubProject
        /// <summary>
        /// Same as the overload taking a password, with an empty password.
        /// </summary>
        public void LoadSubproject(int _TaskUniqueID, int _OldTaskUniqueID, string _SPFile, SubprojectInfo _SPInfo, Lang lang)
        {
            LoadSubproject(_TaskUniqueID, _OldTaskUniqueID, _SPFile, _SPInfo, lang, "");
        }

        /// <summary>
        /// Splices an already-loaded subproject file into this one, directly below the task whose
        /// unique ID is _TaskUniqueID. Its resources, tasks, assignments and nested subproject
        /// entries all get their unique IDs shifted by nSP_DelayCurrent. The parent task is then
        /// marked as a loaded, expanded summary.
        /// </summary>
        public void LoadSubproject(MPPFile mSPFile, int _TaskUniqueID, int _OldTaskUniqueID, SubprojectInfo _SPInfo, Lang lang, string _Password)
        {
            RaiseLoadProgressChanged(30);

            // SubProjects keeps one file per SubprojectInfo; loading the same info again replaces
            // the earlier file.
            if (mSPFile != null)
            {
                if (SubProjects.ContainsKey(_SPInfo))
                    SubProjects[_SPInfo] = mSPFile;
                else
                    SubProjects.Add(_SPInfo, mSPFile);
            }
            // The first merge starts the offset at nSP_DelayStart, and each merge adds
            // nSP_DelayInc at the end. With start S and increment D, unique ID 5 becomes S+5 in
            // the first subproject and S+D+5 in the second, so the two do not collide.
            if (nSP_DelayCurrent == 0)
                nSP_DelayCurrent = nSP_DelayStart;


            TaskComparer tc = new TaskComparer();

            Task mParentOfSubProject = (Task)TasksUniqueIDs[_TaskUniqueID];
            Task mTask = null;
            // Every task visited below is renumbered as its list index plus this value. For
            // example, with a parent ID of 4, the task at index 0 gets ID 4 and the first inserted
            // child gets the parent's index + 1 + 4.
            int iIDStart = mParentOfSubProject.ID;
            int iIDSPStart = 0;


            // 1 Adding ITEM
            // Resources
            SortedList sl_Unique3ForResources = new SortedList();
            // Only resources with a positive unique ID are taken. Each one is shifted by the
            // offset, whether it is merged or added.
            for (int i = 0; i < mSPFile.AllResources.Count; i++)
            {
                Resource spResource = (Resource)mSPFile.AllResources[i];
                if (spResource.UniqueID > 0)
                {
                    if (MergeResources)
                    {
                        // foreach resource we have to compare with existing
                        // if same => duplicatan
                        bool bIsDuplicate = false;

                        // The shift happens before matching, so the key stored below equals the
                        // shifted ResourceUniqueID that the assignment loop looks up.
                        spResource.UniqueID += nSP_DelayCurrent;

                        foreach (Resource mResource in AllResources)
                        {
                            if (mResource.Name == spResource.Name && mResource.Type.ResourceType == spResource.Type.ResourceType && mResource.Group == spResource.Group)
                            {
                                // A resource counts as a duplicate when its name, resource type
                                // and group all match. AllResources already includes resources
                                // added earlier in this loop, so two identical subproject
                                // resources also collapse into one.
                                sl_Unique3ForResources.Add(spResource.UniqueID, mResource);
                                bIsDuplicate = true;
                                break;
                            }
                        }

                        // A duplicate is not added; its assignments are repointed to the existing
                        // resource further down.
                        if (!bIsDuplicate)
                            AllResources.Add(spResource);

                    }
                    else
                    {
                        spResource.UniqueID += nSP_DelayCurrent;
                        AllResources.Add(spResource);
                    }
                }
            }

            RaiseLoadProgressChanged(35);

            // Process Parents
            while (iIDSPStart < m_allTasks.Count)
            {
                // Walks this file's tasks by index and renumbers each one. When it reaches the
                // parent task, the subproject tasks are inserted right after it. The loop then
                // carries on past them, renumbering the rest.
                Task nComp = (Task)m_allTasks[iIDSPStart];
                nComp.ID = iIDSPStart + iIDStart;
                if (TasksIDs.Contains(nComp.ID))
                    TasksIDs[nComp.ID] = nComp;
                else
                    TasksIDs.Add(nComp.ID, nComp);
                if (mParentOfSubProject.UniqueID != nComp.UniqueID)
                {
                    iIDSPStart++;
                    continue;
                }

                // The subproject's own list is sorted in place with TaskComparer before its tasks
                // are inserted.
                mSPFile.m_allTasks.Sort(tc);
                // Process All Child
                for (int i2 = 0; i2 < mSPFile.m_allTasks.Count; i2++)
                {
                    mTask = (Task)mSPFile.m_allTasks[i2];
                    // Tasks with a unique ID of zero or less are not inserted and do not move the
                    // insertion index.
                    if (mTask.UniqueID <= 0) continue;
                    iIDSPStart++;
                    // 2 Update Tasks
                    // UniqueID
                    mTask.UniqueID += nSP_DelayCurrent;
                    // VisibleID keeps the task's ID from inside the subproject, while ID becomes
                    // its position in the merged list.
                    mTask.VisibleID = mTask.ID;
                    mTask.ID = iIDSPStart + iIDStart;
                    mTask.ParentFile = this;
                    // The outline level is shifted by the parent's level. With a parent at level
                    // 2, a subproject task at level 1 becomes level 3, so updateStructure places
                    // it under the parent.
                    mTask.OutlineLevel += nComp.OutlineLevel;
                    mTask.IsFromSubProject = _SPInfo;
                    // The insertion index was advanced first, so the first subproject task goes
                    // just after the parent. The outer while loop indexes the growing list again
                    // on each pass.
                    m_allTasks.Insert(iIDSPStart, mTask);
                    TasksUniqueIDs.Add(mTask.UniqueID, mTask);
                    if (TasksIDs.Contains(mTask.ID))
                        TasksIDs[mTask.ID] = mTask;
                    else
                        TasksIDs.Add(mTask.ID, mTask);

                    // changement de fichier : MPPRelation.File = this;
                    if (mTask.Predecessors != null)
                    {
                        // Each relation now names this file, so it resolves against the merged
                        // task set.
                        IEnumerator enPredecessors = mTask.Predecessors.iterator();
                        while (enPredecessors.MoveNext())
                            ((MPPRelation)enPredecessors.Current).File = this;
                    }
                    if (mTask.Successors != null)
                    {
                        IEnumerator enSuccessors = mTask.Successors.iterator();
                        while (enSuccessors.MoveNext())
                            ((MPPRelation)enSuccessors.Current).File = this;
                    }
                    // Link colors are set once per view name for each inserted task.
                    foreach (string sName in Views.Keys)
                        mTask.SetLinksColor(this, sName);
                }
                // Moves past the last inserted task to the next original task; if nothing was
                // inserted, this moves past the parent itself.
                iIDSPStart++;
            }

            RaiseLoadProgressChanged(45);
            // Process Resources
            for (int i = 0; i < mSPFile.AllResourceAssignments.Count; i++)
            {
                // Every assignment's own unique ID is shifted. Its resource ID is shifted only
                // when it is positive, which keeps it equal to the shifted resource unique IDs
                // above.
                ResourceAssignment ra = (ResourceAssignment)mSPFile.AllResourceAssignments[i];
                ra.AssignmentUniqueID += nSP_DelayCurrent;
                if (ra.ResourceUniqueID > 0)
                {
                    ra.ResourceUniqueID += nSP_DelayCurrent;

                    // When the subproject resource was merged into an existing one, the assignment
                    // takes that resource's ID and unique ID and is added to that resource's
                    // assignments.
                    if (MergeResources && sl_Unique3ForResources.ContainsKey(ra.ResourceUniqueID))
                    {
                        Resource rs = (Resource)sl_Unique3ForResources[ra.ResourceUniqueID];
                        ra.ResourceID = rs.ID;
                        ra.ResourceUniqueID = rs.UniqueID;
                        rs.ResourceAssignments.Add(ra);
                    }
                }
                // Every assignment is appended, whether it was repointed or not.
                AllResourceAssignments.Add(ra);
            }

            RaiseLoadProgressChanged(50);
            
            // Process Splits of Baseline
            for (int i = 0; i < mSPFile.BaselineTaskSplits.Count; i++)
            {
                // Shifts the TaskId of the subproject's baseline splits inside its own list; they
                // are not added to this file's list here.
                MPXTaskSplit ts = mSPFile.BaselineTaskSplits[i];
                ts.TaskId += nSP_DelayCurrent;
            }

            // Process SubProject recursively
            for (int i = 0; i < mSPFile.SubProjectsInfo.Count; i++)
            { 
                // Nested subproject entries are shifted and registered in this file under the
                // shifted task unique ID. That ID is the same one their host tasks now carry after
                // the merge, so these entries can be loaded later.
                SubprojectInfo sp = (SubprojectInfo)mSPFile.SubProjectsInfo.GetByIndex(i);
                sp.TaskUniqueId += nSP_DelayCurrent;
                SubProjectsInfo.Add(sp.TaskUniqueId, sp);
            }

            // The host task becomes a loaded, expanded summary. Summary must already hold an
            // object, because its Bool is set directly.
            mParentOfSubProject.IsSubprojectLoaded = true;
            mParentOfSubProject.Summary.Bool = true;
            mParentOfSubProject.Collapsed = false;

            RaiseLoadProgressChanged(60);

            // copy refs
            mSPFile.Options = this.Options;
            // Clearing the flag makes the next updateStructure rebuild time-phased data, now
            // including the merged assignments.
            IsTPDFinishDateCalculated = false;

            // Advances the offset so the next subproject gets a separate unique ID range.
            nSP_DelayCurrent += nSP_DelayInc;

        }

        /// <summary>
        /// Opens _SPFile with the given password, then runs the same merge as the overload taking
        /// an MPPFile, without the per-view link-color step.
        /// </summary>
        public void LoadSubproject(int _TaskUniqueID, int _OldTaskUniqueID, string _SPFile, SubprojectInfo _SPInfo, Lang lang, string _Password)
        {
            RaiseLoadProgressChanged(5);
            // The subproject takes this file's OptionsViewDate before merging. After merging, it
            // also shares this file's Options.
            MPPFile mSPFile = new MPPFile(_SPFile, lang, _Password, true);
            mSPFile.OptionsViewDate = this.OptionsViewDate;

            RaiseLoadProgressChanged(30);

            // Registration here depends on the path being non-null, while the other overload
            // checks the file object.
            if (_SPFile != null)
            {
                if (SubProjects.ContainsKey(_SPInfo))
                    SubProjects[_SPInfo] = mSPFile;
                else
                    SubProjects.Add(_SPInfo, mSPFile);
            }
            // Same offset scheme as above: the offset starts at nSP_DelayStart and grows by
            // nSP_DelayInc after each merge.
            if (nSP_DelayCurrent == 0)
                nSP_DelayCurrent = nSP_DelayStart;


            TaskComparer tc = new TaskComparer();

            Task mParentOfSubProject = (Task)TasksUniqueIDs[_TaskUniqueID];
            Task mTask = null;
            int iIDStart = mParentOfSubProject.ID;
            int iIDSPStart = 0;


            #region 1 Adding ITEM
            // Resources
            SortedList sl_Unique3ForResources = new SortedList();
            for (int i = 0; i < mSPFile.AllResources.Count; i++)
            {
                Resource spResource = (Resource)mSPFile.AllResources[i];
                if (spResource.UniqueID > 0)
                {
                    if (MergeResources)
                    {
                        // foreach resource we have to compare with existing
                        // if same => duplicatan
                        bool bIsDuplicate = false;

                        spResource.UniqueID += nSP_DelayCurrent;

                        foreach (Resource mResource in AllResources)
                        {
                            if (mResource.Name == spResource.Name && mResource.Type.ResourceType == spResource.Type.ResourceType && mResource.Group == spResource.Group)
                            {
                                sl_Unique3ForResources.Add(spResource.UniqueID, mResource);
                                bIsDuplicate = true;
                                break;
                            }
                        }

                        if (!bIsDuplicate)
                            AllResources.Add(spResource);

                    }
                    else
                    {
                        spResource.UniqueID += nSP_DelayCurrent;
                        AllResources.Add(spResource);
                    }
                }
            }

            RaiseLoadProgressChanged(35);

            // Process Parents
            while (iIDSPStart < m_allTasks.Count)
            {
                Task nComp = (Task)m_allTasks[iIDSPStart];
                nComp.ID = iIDSPStart + iIDStart;
                if (TasksIDs.Contains(nComp.ID))
                    TasksIDs[nComp.ID] = nComp;
                else
                    TasksIDs.Add(nComp.ID, nComp);
                if (mParentOfSubProject.UniqueID != nComp.UniqueID)
                {
                    iIDSPStart++;
                    continue;
                }

                mSPFile.m_allTasks.Sort(tc);
                // Process All Child
                for (int i2 = 0; i2 < mSPFile.m_allTasks.Count; i2++)
                {
                    mTask = (Task)mSPFile.m_allTasks[i2];
                    if (mTask.UniqueID <= 0) continue;
                    iIDSPStart++;
                    // 2 Update Tasks
                    // UniqueID
                    mTask.UniqueID += nSP_DelayCurrent;
                    mTask.VisibleID = mTask.ID;
                    mTask.ID = iIDSPStart + iIDStart;
                    mTask.ParentFile = this;
                    mTask.OutlineLevel += nComp.OutlineLevel;
                    mTask.IsFromSubProject = _SPInfo;
                    m_allTasks.Insert(iIDSPStart, mTask);
                    TasksUniqueIDs.Add(mTask.UniqueID, mTask);
                    if (TasksIDs.Contains(mTask.ID))
                        TasksIDs[mTask.ID] = mTask;
                    else
                        TasksIDs.Add(mTask.ID, mTask);

                    // changement de fichier : MPPRelation.File = this;
                    if (mTask.Predecessors != null)
                    {
                        IEnumerator enPredecessors = mTask.Predecessors.iterator();
                        while (enPredecessors.MoveNext())
                            ((MPPRelation)enPredecessors.Current).File = this;
                    }
                    if (mTask.Successors != null)
                    {
                        IEnumerator enSuccessors = mTask.Successors.iterator();
                        while (enSuccessors.MoveNext())
                            ((MPPRelation)enSuccessors.Current).File = this;
                    }
                }
                iIDSPStart++;
            }

            RaiseLoadProgressChanged(45);
            // Process Resources
            for (int i = 0; i < mSPFile.AllResourceAssignments.Count; i++)
            {
                ResourceAssignment ra = (ResourceAssignment)mSPFile.AllResourceAssignments[i];
                ra.AssignmentUniqueID += nSP_DelayCurrent;
                if (ra.ResourceUniqueID > 0)
                {
                    ra.ResourceUniqueID += nSP_DelayCurrent;

                    if (MergeResources && sl_Unique3ForResources.ContainsKey(ra.ResourceUniqueID))
                    {
                        Resource rs = (Resource)sl_Unique3ForResources[ra.ResourceUniqueID];
                        ra.ResourceID = rs.ID;
                        ra.ResourceUniqueID = rs.UniqueID;
                        rs.ResourceAssignments.Add(ra);
                    }
                }
                AllResourceAssignments.Add(ra);
            }

            RaiseLoadProgressChanged(50);
            
            // Process Splits of Baseline
            for (int i = 0; i < mSPFile.BaselineTaskSplits.Count; i++)
            {
                MPXTaskSplit ts = mSPFile.BaselineTaskSplits[i];
                ts.TaskId += nSP_DelayCurrent;
            }

            // Process SubProject recursively
            for (int i = 0; i < mSPFile.SubProjectsInfo.Count; i++)
            { 
                SubprojectInfo sp = (SubprojectInfo)mSPFile.SubProjectsInfo.GetByIndex(i);
                sp.TaskUniqueId += nSP_DelayCurrent;
                SubProjectsInfo.Add(sp.TaskUniqueId, sp);
            }
            #endregion

            mParentOfSubProject.IsSubprojectLoaded = true;
            mParentOfSubProject.Summary.Bool = true;
            mParentOfSubProject.Collapsed = false;

            RaiseLoadProgressChanged(60);

            // copy refs
            mSPFile.Options = this.Options;
            IsTPDFinishDateCalculated = false;

            nSP_DelayCurrent += nSP_DelayInc;
        }
        #endregion
        
        #region Load Resource Pool
        /// <summary>
        /// The pool file is opened only on the first call; later calls reuse RPFile and only
        /// reprocess it. Afterwards this project's date range is widened to cover the pool's.
        /// Password exceptions pass through unchanged, and any other error is rewrapped with a
        /// "LoadResourcePool: " prefix.
        /// </summary>
        public void LoadResourcePool(string sResourcePoolFile)
        {
            try
            {
                // A missing file is only checked on this first load, and its error message is
                // prefixed twice after the catch wraps it.
                if (ResourcePool.RPFile == null)
                {
	        	    FileInfo fi = new FileInfo(sResourcePoolFile);
		            if (fi.Exists == false)
                    {
                        throw new Exception("LoadResourcePool: Cannot find file " + fi.FullName);
                    }
                    this.IsTPDFinishDateCalculated = false;
                    // Loading a new pool clears the flag, so time-phased data is rebuilt on the
                    // next updateStructure.
                    ResourcePool.RPFile = new MPPFile(sResourcePoolFile, 53199, this.Lang);
                    ResourcePool.RPFile.OptionsViewDate = this.OptionsViewDate;
                }
                // Re-process mRPFile (RPFile)
                ResourcePool.RPFile.Reprocess();
                ResourcePool.IsResourcePoolLoaded = true;
                // The dates only ever widen. A pool starting earlier moves this start back, and a
                // pool finishing later moves this finish forward; a narrower pool leaves both as
                // they were.
                if (this.ProjectHeader.StartDate > this.ResourcePool.RPFile.ProjectHeader.StartDate)
                    this.ProjectHeader.StartDate = this.ResourcePool.RPFile.ProjectHeader.StartDate;
                if (this.ProjectHeader.FinishDate < this.ResourcePool.RPFile.ProjectHeader.FinishDate)
                    this.ProjectHeader.FinishDate = this.ResourcePool.RPFile.ProjectHeader.FinishDate;
            }
            catch (MPPPasswordException mppe)
            {
                throw mppe;
            }
            catch (Exception e)
            {
                throw new Exception("LoadResourcePool: " + e.Message);
            }
        }
        /// <summary>
        /// Opens the pool object from the path the first time, without any existence check, then
        /// reprocesses it from the given stream.
        /// </summary>
        public void LoadResourcePool(Stream resourcePoolStream, string resourcePoolFile)
        {
            try
            {
                if (ResourcePool.RPFile == null)
                {
                    this.IsTPDFinishDateCalculated = false;
                    ResourcePool.RPFile = new MPPFile(resourcePoolFile, 53199, this.Lang);
                    ResourcePool.RPFile.OptionsViewDate = this.OptionsViewDate;
                }
                // Re-process mRPFile (RPFile)
                ResourcePool.RPFile.Reprocess(resourcePoolStream);
                // Widens this project's start and finish to the pool's range, as in the path
                // overload.
                if (this.ProjectHeader.StartDate > this.ResourcePool.RPFile.ProjectHeader.StartDate)
                    this.ProjectHeader.StartDate = this.ResourcePool.RPFile.ProjectHeader.StartDate;
                if (this.ProjectHeader.FinishDate < this.ResourcePool.RPFile.ProjectHeader.FinishDate)
                    this.ProjectHeader.FinishDate = this.ResourcePool.RPFile.ProjectHeader.FinishDate;
            }
            catch (MPPPasswordException mppe)
            {
                throw mppe;
            }
            catch (Exception e)
            {
                throw new Exception("LoadResourcePool: " + e.Message);
            }
        }

        #endregion Load Resource Pool

        #region ViewData functions
        /// <summary>
        /// Linear scan of Views that skips null entries; returns the first view with a matching ID,
        /// or null if none matches.
        /// </summary>
        internal ViewData GetViewByID(int id)
        {
            ViewData mView = null;
            foreach (ViewData m in Views.Values)
            {
                if (m != null && m.ID == id)
                {
                    mView = m;
                    break;
                }
            }
            return mView;
        }
        #endregion

        #region Filter functions
        /// <summary>
        /// Same first-match scan over m_filters; returns null when no filter has the ID.
        /// </summary>
        internal Filter GetFilterByID(int id)
        {
            Filter mFilter = null;
            foreach (Filter m in m_filters)
            {
                if (m != null && m.ID == id)
                {
                    mFilter = m;
                    break;
                }
            }
            return mFilter;
        }
        #endregion

        #region Currency functions
        /// <summary>
        /// Builds CurrencyFormat from the current culture's number format, with this file's
        /// currency symbol, digit count and symbol position applied.
        /// </summary>
        public void UpdateCurrencyFormat()
        {
            // Clones the format so the settings below do not change the current culture's own
            // format.
            NumberFormatInfo mFormat = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            mFormat.CurrencySymbol = this.CurrencySettings.CurrencySymbol;
            mFormat.CurrencyDecimalDigits = this.CurrencySettings.CurrencyDigits;
            // SymbolPosition is used directly as the .NET positive pattern: 0 "$n", 1 "n$", 2 "$
            // n", 3 "n $". Any value outside 0 to 3 makes this setter throw before the switch
            // runs.
            mFormat.CurrencyPositivePattern = this.CurrencySettings.SymbolPosition;
            switch (this.CurrencySettings.SymbolPosition)
            {
                // Each negative pattern wraps the value in parentheses and keeps the same symbol
                // placement: 0 "($n)", 4 "(n$)", 14 "($ n)", 15 "(n $)".
                case 0:
                    mFormat.CurrencyNegativePattern = 0;
                    break;
                case 1:
                    mFormat.CurrencyNegativePattern = 4;
                    break;
                case 2:
                    mFormat.CurrencyNegativePattern = 14;
                    break;
                case 3:
                    mFormat.CurrencyNegativePattern = 15;
                    break;
            }
            // Percentages show no decimals, with the sign attached: pattern 1 gives "n%" and
            // "-n%".
            mFormat.PercentDecimalDigits = 0;
            mFormat.PercentPositivePattern = 1;
            mFormat.PercentNegativePattern = 1;
            CurrencyFormat = mFormat;
        }
        #endregion

        #region Rich Text (Notes) functions

        /// <summary>
        /// Converts RTF notes to plain text through the shared _rtf box. Empty input returns ""
        /// without touching the box, and any failure also returns "".
        /// </summary>
        internal string GetNotesText(string _rtfnotes)
        {
            string s = "";
            if (_rtfnotes == "" || _rtfnotes == String.Empty)
                return s;
            try
            {
                _rtf.Rtf = _rtfnotes;
                s = _rtf.Text;
            }
            catch
            {
                s = "";
            }
            return s;
        }
        /// <summary>
        /// The reverse of GetNotesText: plain text is loaded into _rtf and read back as RTF, with
        /// "" for empty input or any failure.
        /// </summary>
        public string GetTextNotes(string _text)
        {
            string s = "";
            if (_text == "" || _text == String.Empty)
                return s;
            try
            {
                _rtf.Text = _text;
                s = _rtf.Rtf;
            }
            catch
            {
                s = "";
            }
            return s;
        }
        
        /// <summary>
        /// Unlike the two methods above, this one does not short-circuit on empty input.
        /// </summary>
        public string GetNotesRTF(string notes)
        {
            string s = "";
			try
			{
				// Replaces the shared _rtf with a new box, which GetNotesText and GetTextNotes
				// then reuse.
				_rtf = new RichTextBox();
				_rtf.Text = notes;
				s = _rtf.Rtf;
			}
			catch
			{
				s = "";
            }
            return s;
        }
        #endregion

		#region Loading from ODBC
		/// <summary>
		/// Resolves the project either by parsing _ProjectID as an integer or by looking it up by
		/// name. A non-numeric ID with _ByID set makes int.Parse throw, and nothing here catches
		/// it.
		/// </summary>
		public void LoadODBC(string _ConnectionString, string _ProjectID, bool _ByID)
		{
			int _ProjectIDINT;
			if (_ByID)
				_ProjectIDINT = int.Parse(_ProjectID);
			else
				_ProjectIDINT = MPPODBC.ProjectIDByName(_ConnectionString, _ProjectID);
			LoadODBC(_ConnectionString, _ProjectIDINT);
		}
		/// <summary>
		/// Fills this file from the database, then runs the same PostProcessing as the
		/// central-server path.
		/// </summary>
		public void LoadODBC(string _ConnectionString, int _ProjectID)
		{
			MPPODBC.Process(this, _ConnectionString, _ProjectID);
            PostProcessing();
		}
        /// <summary>
        /// Same flow as LoadODBC, with the data supplied by the given MPPCentral.
        /// </summary>
        public void LoadMSPCentral(MPPCentral mMPPCentral, int _ProjectID)
        {
            mMPPCentral.Process(this, _ProjectID);
            PostProcessing();
        }
	#endregion

        #region External Task
        /// <summary>
        /// Rebuilds ExternalLinkedTasks from scratch. First, each real local task's links to
        /// external placeholder tasks are recorded, and each external file is opened at most once.
        /// Second, links in those files that point back at this project and are not yet recorded
        /// are added. Finally the opened files are disposed, and all differences are accepted if
        /// the header asks for it.
        /// </summary>
        public void ComputeExternalDifferences()
        {
            // create new
            this.ExternalLinkedTasks = new SortedList();

            MPPFile mFile = null;
            // Caches opened external files by path. A path that is missing or fails with
            // MPXException is not cached and is tried again on the next link that uses it.
            Dictionary<string, MPPFile> dictFilesPath = new Dictionary<string, MPPFile>();
            foreach (Task mTask in this.m_allTasks)
            {
                if (mTask.IsNull)
                    continue;
                if (mTask.ExternalTask.Bool)
                    continue;

                // Successors
                if (mTask.Successors!=null && mTask.Successors.Count > 0)
                {
                    foreach (MPPRelation rel in mTask.Successors)
                    {
                        Task rel_task = rel.RelTask;
                        // this is not necessary, we should not get non external tasks linked with external ones
                        if (!rel_task.ExternalTask.Bool)
                            continue;
                        // One entry per local task, keyed by its ID and created on its first
                        // external link.
                        ExternalLinkedTask extTask = this.GetExternalLinkedTaskFromList(mTask, true);
                        mFile = null;
                        // A null path or an unreadable file still records the link, but with a
                        // null counterpart task.
                        String externalProjectPath = rel_task.ExternalProjectPath;
                        if (externalProjectPath != null)
                        {
                            if (!dictFilesPath.TryGetValue(externalProjectPath, out mFile))
                            {
                                try
                                {
                                    // avoid exceptions with non existing files
                                    if (File.Exists(externalProjectPath))
                                    {
                                        // The successor pass opens files with true as the last
                                        // argument and the predecessor pass with false. Whichever
                                        // pass opens a path first decides which flag the cached
                                        // file carries.
                                        mFile = new MPPFile(externalProjectPath, this.Lang, null, true);
                                        mFile.OptionsViewDate = this.OptionsViewDate;
                                        dictFilesPath.Add(externalProjectPath, mFile);
                                    }
                                    else
                                    {
                                        mFile = null;
                                    }
                                }
                                catch (MPXException)
                                {
                                    mFile = null;
                                }
                            }


                        }
                        // The counterpart is looked up in the external file by ExternalTask_ID
                        // through getTaskByID.
                        rel_task.ExternalSuccessor = new MPPBool(this, true);
                        // found external task, get the local copy
                        if (mFile != null)
                            extTask.addExternalLink(rel_task, mFile.getTaskByID(rel_task.ExternalTask_ID), rel, LinkType.Successor);
                        else
                            extTask.addExternalLink(rel_task, null, rel, LinkType.Successor);
                    }
                }
                // Predecessors
                if (mTask.Predecessors!=null && mTask.Predecessors.Count > 0)
                {
                    foreach (MPPRelation rel in mTask.Predecessors)
                    {
                        Task rel_task = rel.RelTask;
                        // this is not necessary, we should not get non external tasks linked with external ones
                        if (!rel_task.ExternalTask.Bool)
                            continue;
                        ExternalLinkedTask extTask = this.GetExternalLinkedTaskFromList(mTask, true);
                        mFile = null;
                        String externalProjectPath = rel_task.ExternalProjectPath;
                        if (externalProjectPath != null)
                        {
                            if (!dictFilesPath.TryGetValue(externalProjectPath, out mFile))
                            {
                                try
                                {
                                    // avoid exceptions with non existing files
                                    if (File.Exists(externalProjectPath))
                                    {
                                        // The predecessor pass mirrors the successor pass, marking
                                        // ExternalPredecessor and recording Predecessor links.
                                        mFile = new MPPFile(externalProjectPath, this.Lang, null, false);
                                        mFile.OptionsViewDate = this.OptionsViewDate;
                                        dictFilesPath.Add(externalProjectPath, mFile);
                                    }
                                    else
                                    {
                                        mFile = null;
                                    }
                                }
                                catch (MPXException)
                                {
                                    mFile = null;
                                }
                            }


                        }
                        rel_task.ExternalPredecessor = new MPPBool(this, true);
                        // found external task, get the local copy
                        if (mFile != null)
                            extTask.addExternalLink(rel_task, mFile.getTaskByID(rel_task.ExternalTask_ID), rel, LinkType.Predecessor);
                        else
                            extTask.addExternalLink(rel_task, null, rel, LinkType.Predecessor);
                    }
                }
            } // end of tasks importing

            // fill local tasks containing External pointing tasks
            foreach (MPPFile mF in dictFilesPath.Values)
            {
                // Second pass: for each real task in each opened file, finds the local placeholder
                // whose external path and ExternalTask_UID match it. This pass matches by unique
                // ID, while the first pass looked up by ID.
                foreach (Task mTask in mF.AllTasks)
                {
                    Task localTask = null;
                    if (mTask.IsNull)
                        continue;
                    if (mTask.ExternalTask.Bool)
                        continue; ;
                    foreach (Task t in this.AllTasks)
                    {
                        if (t.IsNull)
                            continue;
                        if (!t.ExternalTask.Bool)
                            continue;
                        // Equals is an exact string comparison, so the two paths must be spelled
                        // the same way to match.
                        if (mF.ProjectPath.Equals(t.ExternalProjectPath) && mTask.UniqueID == t.ExternalTask_UID)
                        {
                            localTask = t;
                            break;
                        }
                    }
                    if (localTask != null)
                    {
                        // Directions are flipped. When the external task has a successor that
                        // points into this project, that local task comes after it, so the link is
                        // recorded as a Predecessor, and the other way round.
                        this.LookForNewLinks(mF, mTask, localTask, mTask.Successors, LinkType.Predecessor);
                        this.LookForNewLinks(mF, mTask, localTask, mTask.Predecessors, LinkType.Successor);
                    }
                }
            }
            // close all external files
            foreach (MPPFile mF in dictFilesPath.Values)
            {
                // The opened files are disposed only after both passes, because the second pass
                // still walks their tasks.
                mF.Dispose();
            }
            // With AutoAcceptExternalChanges set, every difference found is accepted right away.
            if (ProjectHeader.AutoAcceptExternalChanges)
            {
                AcceptAllDifferences();
            }
        }

        /// <summary>
        /// For each relation of an external task that points at a placeholder for this project's
        /// path, finds the local task by ExternalTask_ID and adds a link unless one already exists.
        /// Null or empty relation lists return at once.
        /// </summary>
        internal void LookForNewLinks(MPPFile mFile, Task mTask, Task correspondingLocalTask, MPPRelationList RelationList, LinkType linkType)
        {
            if (RelationList == null)
                return;
            if (RelationList.Count == 0)
                return;
            IEnumerator en2 = RelationList.GetEnumerator();
            while (en2.MoveNext())
            {
                MPPRelation r = (MPPRelation)en2.Current;
                Task rel_task = r.RelTask;
                if (!rel_task.ExternalTask.Bool)
                    continue;
                // not a pointing external tasks
                if (rel_task.ExternalProjectPath == null || !rel_task.ExternalProjectPath.Equals(this.ProjectPath))
                    continue;
                // i don't know how degraded data could reference themselve by position
                // so checking contents is hard, will always prefer UID
                Task mRoot_task = this.getTaskByID(rel_task.ExternalTask_ID);
                // A link already exists when some recorded link's placeholder has this file's path
                // and this external task's unique ID.
                bool already_processed = false;

                ExternalLinkedTask extTask = this.GetExternalLinkedTaskFromList(mRoot_task, true);
                foreach (ExternalLink extlink in extTask.ExternalLinks)
                {
                    if (extlink.LocalTask.ExternalProjectPath.Equals(mFile.ProjectPath) && mTask.UniqueID == extlink.LocalTask.ExternalTask_UID)
                    {
                        already_processed = true;
                        break;
                    }
                }

                if (!already_processed)
                {
                    // The new link has no relation object and passes true as its last argument.
                    extTask.addExternalLink(correspondingLocalTask, mTask, null, linkType, true);
                }
            }
            return;
        }

        /// <summary>
        /// Opens the file at the new path and recomputes against it every link whose placeholder
        /// still names the old path, then moves those placeholders to the new path. A null for
        /// either path does nothing.
        /// </summary>
        public void ReComputeExternalDifferences(string oldExternalFilePath, string newExternalFilePath)
        {
            if (oldExternalFilePath == null || newExternalFilePath == null)
                return;
            MPPFile mFile = new MPPFile(newExternalFilePath, this.Lang, null, true);
            mFile.OptionsViewDate = this.OptionsViewDate;
            foreach (ExternalLinkedTask task in this.ExternalLinkedTasks.GetValueList())
            {
                foreach (ExternalLink extlink in task.ExternalLinks)
                {
                    // update the path for all the links where it changes
                    if (extlink.LocalTask.ExternalProjectPath == oldExternalFilePath)
                    {
                        // Differences are recomputed before the path is changed, while the old
                        // path still selects which links to update.
                        extlink.RecomputeDifferences(mFile);
                        //set link with the new File
                        extlink.LocalTask.ExternalProjectPath = newExternalFilePath;
                    }
                }
            }
        }
        /// <summary>
        /// Accepts the differences on every link of every entry; does nothing when the list has
        /// never been built.
        /// </summary>
        public void AcceptAllDifferences()
        {
            if (this.ExternalLinkedTasks == null)
                return;
            foreach (ExternalLinkedTask task in this.ExternalLinkedTasks.Values)
            {
                foreach (ExternalLink extlink in task.ExternalLinks)
                {
                    extlink.AcceptDifferences();
                }
            }
        }

        /// <summary>
        /// Stops at the first link reporting visible differences; a list that was never built
        /// counts as none.
        /// </summary>
        public bool HasVisibleDifferences()
        {
            if (this.ExternalLinkedTasks == null)
                return false;
            foreach (ExternalLinkedTask task in this.ExternalLinkedTasks.Values)
            {
                foreach (ExternalLink extlink in task.ExternalLinks)
                {
                    if (extlink.HasVisibleDifferences)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lazily creates the list, then returns the entry keyed by the task's ID. A missing entry
        /// is created only when createIfNotExists is set; otherwise the method returns null.
        /// </summary>
        private ExternalLinkedTask GetExternalLinkedTaskFromList(Task sourceTask, bool createIfNotExists)
        {
            ExternalLinkedTask ext = null;
            if (this.ExternalLinkedTasks == null)
                this.ExternalLinkedTasks = new SortedList();
            if (this.ExternalLinkedTasks.ContainsKey(sourceTask.ID))
            {
                ext = (ExternalLinkedTask)this.ExternalLinkedTasks[sourceTask.ID];
            }
            else
                if (createIfNotExists)
            {
                // The SortedList keeps entries ordered by task ID, and a task ID maps to at most
                // one entry.
                ext = new ExternalLinkedTask(this, sourceTask);
                this.ExternalLinkedTasks.Add(sourceTask.ID, ext);
            }
            return ext;
        }
        #endregion

    }
}
