/*
 * Copies a project from this MPPFile into a target MPPFile and writes the underlying
 * compound-document file system to a file or a stream. SetMPP and SetHPP rebuild the target's
 * tasks, task links, resources and resource assignments in separate passes, and later passes find
 * the objects made by earlier passes by looking them up by ID. SetTasks, SetResources and
 * SetAssignments feed each in-memory object through the Add*Manual helpers and then regenerate the
 * backing streams in a fixed order. Lower-level helpers open documents under the root storage "
 * 112" and patch single bytes inside their small or big blocks, and the dump helpers write raw
 * stream bytes to disk for inspection.
 */
using System;
using System.Collections;
using Velvario.ZENBETRO.poifs.filesystem;
using Velvario.ZENBETRO.util;
using System.IO;
using Velvario.ZENBETRO.poifs.storage;
using System.Collections.Generic;
namespace Velvario.ZENBETRO.Mpp {
    public partial class MPPFile {

		/// <summary>
		/// Builds a full copy in the target: settings first, then tasks, links, resources,
		/// assignments, per-resource work totals, filters, fonts, sort order and table columns.
		/// Both files are expected to hold a Gantt view under the localized or the English key, and
		/// a "Timeline" view.
		/// </summary>
		private void SetMPP(MPPFile mpp)
		{
			string Gantt = this.Lang.ValueForKey("kView_Gantt_Chart");
			string GanttA = "Gantt Chart";
			// The source prefers the localized Gantt name and falls back to "Gantt Chart", while
			// the target tries the English key first, so the two views can be found under
			// different keys.
			ViewData view = this.Views.ContainsKey(Gantt) ? this.Views[Gantt] : this.Views[GanttA];
			ViewData gview = mpp.Views.ContainsKey(GanttA) ? mpp.Views[GanttA] : mpp.Views[Gantt];
			mpp.Views["Timeline"].AllTasks = this.Views["Timeline"].AllTasks;
			mpp.ProjectHeader.Calendar = this.ProjectHeader.Calendar;
			mpp.ProjectHeader.WeekStartDay = this.ProjectHeader.WeekStartDay;
			mpp.ProjectHeader.StartDate = this.ProjectHeader.StartDate;
			mpp.ProjectHeader.FinishDate = this.ProjectHeader.FinishDate;
			mpp.ProjectHeader.ShowProjectSummaryTask = this.ProjectHeader.ShowProjectSummaryTask;
			// When a task with unique ID 0 exists, its name becomes the project tab, so a renamed
			// summary task wins over the stored header value; SetProjectName keeps the two in
			// step.
			mpp.ProjectHeader.ProjectTab = getTaskByUniqueID(0) != null ? getTaskByUniqueID(0).Name : this.ProjectHeader.ProjectTab;
			// A null, empty or whitespace-only comment is stored as an empty string.
			mpp.ProjectHeader.Comments = string.IsNullOrWhiteSpace(this.ProjectHeader.Comments) ? string.Empty : this.ProjectHeader.Comments;
			mpp.DefaultSettings.DefaultDaysPerMonth = this.DefaultSettings.DefaultDaysPerMonth;
			mpp.DefaultSettings.DefaultHoursInWeek = this.DefaultSettings.DefaultHoursInWeek;
			mpp.DefaultSettings.DefaultTaskType = this.DefaultSettings.DefaultTaskType;
			mpp.CurrencySettings.CurrencyDigits = this.CurrencySettings.CurrencyDigits;
			mpp.CurrencySettings.CurrencyName = this.CurrencySettings.CurrencyName;
			mpp.CurrencySettings.CurrencySymbol = this.CurrencySettings.CurrencySymbol;
			mpp.CurrencySettings.SymbolPosition = this.CurrencySettings.SymbolPosition;
			mpp.ActiveViewData = this.ActiveViewData;
			mpp.DefaultViewName = this.ActiveViewData.Name;
			mpp.DefaultFilterName = this.ActiveViewData.FilterName;
			// All three task collections are cleared, so the target ends up holding only the
			// source tasks; TasksUniqueIDs is refilled one task at a time inside the loop.
			mpp.AllTasks.Clear();
			mpp.allTasks.Clear();
			mpp.TasksUniqueIDs.Clear();
			foreach (Task task in this.AllTasks)
			{
				// Tasks are copied in source order, so the parent lookup further down finds a
				// parent only if it was copied in an earlier iteration.
				Task mppTask = mpp.addTask();
				mppTask.UniqueID = task.UniqueID;
				mppTask.IsNull = task.IsNull;
				mppTask.Name = task.Name;
				mppTask.OutlineLevel = task.OutlineLevel;
				mppTask.NotesText = task.NotesText;
                mppTask.Notes = GetNotesRTF(mppTask.NotesText);
				mppTask.ConstraintType = new MPPConstraintType(task.ConstraintType.Type);
				mppTask.ConstraintDate = new MPPDate(mpp, (DateTime) task.ConstraintDate);
				// CorrectMPPValue is called on the source's own work objects, and all three use
				// the type of Work, before they are wrapped in new MPPWork values for the target.
				task.Work.CorrectMPPValue(task.Work.Type);
				task.ActualWork.CorrectMPPValue(task.Work.Type);
				task.RemainingWork.CorrectMPPValue(task.Work.Type);
				mppTask.Work = new MPPWork(mpp, task.Work);
				mppTask.ActualWork = new MPPWork(mpp, task.ActualWork);
				mppTask.RemainingWork = new MPPWork(mpp, task.RemainingWork);
				mppTask.Start = new MPPDate(mpp, (DateTime) task.Start);
				mppTask.Finish = new MPPDate(mpp, (DateTime) task.Finish);
				mppTask.EarlyStart = new MPPDate(mpp, (DateTime) task.EarlyStart);
				mppTask.EarlyFinish = new MPPDate(mpp, (DateTime) task.EarlyFinish);
				mppTask.LateStart = new MPPDate(mpp, (DateTime) task.LateStart);
				mppTask.LateFinish = new MPPDate(mpp, (DateTime) task.LateFinish);
				mppTask.Created = new MPPDate(mpp, (DateTime) task.Created);
				mppTask.Duration = new MPPDuration(mpp, task.Duration);
				mppTask.ActualDuration = new MPPDuration(mpp, task.ActualDuration);
				mppTask.RemainingDuration = new MPPDuration(mpp, task.RemainingDuration);
				mppTask.FreeSlack = new MPPDuration(mpp, task.FreeSlack);
				mppTask.StartSlack = new MPPDuration(mpp, task.StartSlack);
				mppTask.FinishSlack = new MPPDuration(mpp, task.FinishSlack);
				mppTask.Summary = new MPPBool(mpp, task.Summary.Bool);
				mppTask.Milestone = new MPPBool(mpp, task.Milestone.Bool);
				mppTask.Critical = new MPPBool(mpp, task.Critical.Bool);
				mppTask.Cost = new MPPCost(mpp, task.Cost.Cost);
				mppTask.FixedCost = new MPPCost(mpp, task.FixedCost.Cost);
				mppTask.ActualCost = new MPPCost(mpp, task.ActualCost.Cost);
				mppTask.RemainingCost = new MPPCost(mpp, task.RemainingCost.Cost);
				mppTask.PercentComplete = new MPPPercent(mpp, (decimal) task.PercentComplete);
				mppTask.PercentWorkComplete = new MPPPercent(mpp, (decimal) task.PercentWorkComplete);
				mppTask.Type = new MPPTaskType(task.Type.TaskType);
				// Predecessors starts empty, and Successors is set to the source's predecessor
				// list, which the next loop reads to build predecessor links that point at target
				// tasks.
				mppTask.Predecessors = new MPPRelationList();
				mppTask.Successors = task.Predecessors;
				mppTask.Hyperlink = task.Hyperlink;
				mppTask.HyperlinkHref = task.HyperlinkHref;
				mppTask.Styles = new Hashtable();
				// Only the style stored under the source Gantt view name is carried over, and it
				// is re-keyed to the target Gantt view name; styles for other views are dropped.
				if (task.Styles.Contains(view.Name))
				{
					mppTask.Styles.Add(gview.Name, task.Styles[view.Name]);
				}
				if (task.ParentTask != null)
				{
					mppTask.ParentTask = mpp.getTaskByUniqueID(task.ParentTask.ID);
				}
				mpp.TasksUniqueIDs.Add(mppTask.UniqueID, mppTask);
			}
			// Links are resolved in a second pass because a link can point at a task that comes
			// later in the list. Each relation is rebuilt against the target task with the same
			// unique ID, and relations whose task is not found are skipped.
			foreach (Task task in mpp.AllTasks)
			{
				if (task != null && task.Successors != null)
				{
					foreach (MPPRelation relation in task.Successors)
					{
						MPPRelation newRelation = new MPPRelation(mpp);
						Task newRelTask = mpp.getTaskByUniqueID(relation.RelTask.UniqueID);
						if (newRelTask != null)
						{
							newRelation.RelTask = newRelTask;
							newRelation.Type = relation.Type;
							newRelation.Duration = relation.Duration;
							task.Predecessors.add(newRelation);
						}
					}
				}
			}
			// Resources with unique ID 0 are not copied.
			foreach (Resource resource in this.AllResources)
			{
				if (resource.UniqueID != 0)
				{
					Resource newResource = mpp.addResource();
					newResource.UniqueID = resource.UniqueID;
					newResource.ID = resource.ID;
					newResource.Name = resource.Name;
					newResource.Code = resource.Code;
					newResource.Group = resource.Group;
					newResource.Initials = resource.Initials;
					newResource.MaterialLabel = resource.MaterialLabel;
					newResource.MaxUnits = new MPPPercent(mpp, resource.MaxUnits.Percent);
					// The standard rate is always rebuilt per hour from the source rate's Cost
					// value.
					newResource.StandardRate = new MPPRate(mpp, resource.StandardRate.Cost, TimeUnitsEnum.HOURS);
					newResource.Type = new MPPResourceType(mpp, resource.Type.ResourceType);
					// A null cost per use becomes 0.
					newResource.CostPerUse = new MPPCost(mpp, resource.CostPerUse == null ? 0 : resource.CostPerUse.Cost);
					newResource.Cost = new MPPCost(mpp, resource.Cost.Cost);
					newResource.ActualCost = new MPPCost(mpp, resource.ActualCost.Cost);
					newResource.RemainingCost = new MPPCost(mpp, resource.RemainingCost.Cost);
					// Work is multiplied by 60000 (8 becomes 480000), while actual and remaining
					// work are passed unchanged; the summing loop below replaces Work with the
					// total of the resource's assignment work anyway.
					newResource.Work = new MPPWork(mpp, resource.Work.Work * 60000M, newResource);
					newResource.ActualWork = new MPPWork(mpp, resource.ActualWork.Work, newResource);
					newResource.RemainingWork = new MPPWork(mpp, resource.RemainingWork.Work, newResource);
					newResource.PercentWorkComplete = new MPPPercent(mpp, resource.PercentWorkComplete.Percent);
				}
			}
			// counter hands out assignment unique IDs 1, 2, 3 in the order assignments are
			// actually copied; skipped assignments use no number.
			ResourceAssignment newResourceAssignment = null;
			Task newParentTask = null;
			Resource newParentResource = null;
			int counter = 1;
			foreach (ResourceAssignment resourceAssignment in this.AllResourceAssignments)
			{
				if (resourceAssignment.Task != null && resourceAssignment.Resource != null)
				{
					// The target task and resource are looked up by the source objects' ID values
					// passed as unique IDs, and an assignment is copied only when both are found.
					newParentTask = mpp.getTaskByUniqueID(resourceAssignment.Task.ID);
					newParentResource = mpp.getResourceByUniqueID(resourceAssignment.Resource.ID);
					if (newParentTask != null && newParentResource != null)
					{
						// The assignment is registered on both the task and the resource, and the
						// resource's list is what the work-summing loop below reads.
						newResourceAssignment = newParentTask.addResourceAssignment(newParentResource);
						newParentResource.addResourceAssignment(newResourceAssignment);
						newResourceAssignment.AssignmentUniqueID = counter;
						newResourceAssignment.Work = new MPPWork(mpp, resourceAssignment.Work.Work, newResourceAssignment.Resource);
						newResourceAssignment.ActualWork = new MPPWork(mpp, resourceAssignment.ActualWork == null ? 0 : resourceAssignment.ActualWork.Work, newResourceAssignment.Resource);
						// When remaining work is null it is derived as Work minus ActualWork; for
						// example Work 40 and a null ActualWork (already turned into 0) give 40,
						// and Work 40 with ActualWork 10 gives 30.
						newResourceAssignment.RemainingWork = new MPPWork(mpp, resourceAssignment.RemainingWork == null ? newResourceAssignment.Work.Work - newResourceAssignment.ActualWork.Work : resourceAssignment.RemainingWork.Work, newResourceAssignment.Resource);
						newResourceAssignment.Cost = new MPPCost(mpp, resourceAssignment.Cost.Cost);
						newResourceAssignment.ActualCost = new MPPCost(mpp, resourceAssignment.ActualCost == null ? 0 : resourceAssignment.ActualCost.Cost);
						// Remaining cost follows the same rule: Cost 500 with ActualCost 200 gives
						// 300, and a null ActualCost gives 500.
						newResourceAssignment.RemainingCost = new MPPCost(mpp, resourceAssignment.RemainingCost == null ? newResourceAssignment.Cost.Cost - newResourceAssignment.ActualCost.Cost : resourceAssignment.RemainingCost.Cost);
						// Assignment dates come from the target task, not from the source
						// assignment, and the resume date is set to the start date.
						newResourceAssignment.Start = new MPPDate(mpp, (DateTime) newResourceAssignment.Task.Start);
						newResourceAssignment.Finish = new MPPDate(mpp, (DateTime) newResourceAssignment.Task.Finish);
						newResourceAssignment.resumeDate = newResourceAssignment.Start.Date;
						// Units is cast to int for the percent value, which truncates 150.7 to
						// 150, while the peak units keep the full decimal value.
						newResourceAssignment.Units = new MPPPercent(mpp, (int) resourceAssignment.Units);
						newResourceAssignment.AssignmentPeakUnits = (decimal) resourceAssignment.Units;
						newResourceAssignment.Created = new MPPDate(mpp, DateTime.Today);
						// The time-phased data starts out as empty arrays.
						newResourceAssignment.dataPast = new byte[0];
						newResourceAssignment.dataRemaining = new byte[0];
						counter++;
					}
				}
			}
			// Each resource's work is reset and then set to the sum of its assignments' work;
			// assignments of 8 and 16 give 24.
			foreach (Resource resource in mpp.AllResources)
			{
				resource.Work = new MPPWork(mpp, 0L, resource);
				foreach (ResourceAssignment resourceAssignment in resource.ResourceAssignments)
				{
					resource.Work = new MPPWork(mpp, resource.Work.Work + resourceAssignment.Work.Work, resource);
				}
			}
			// The filter list is replaced by a fixed set of task filters followed by resource
			// filters. Names shared by both groups, such as "Cost Overbudget", are added twice,
			// once for each group.
			mpp.Filters.Clear();
			mpp.Filters.Add("All Tasks");
			mpp.Filters.Add("Completed Tasks");
			mpp.Filters.Add("Cost Greater Than...");
			mpp.Filters.Add("Cost Overbudget");
			mpp.Filters.Add("Created After...");
			mpp.Filters.Add("Critical");
			mpp.Filters.Add("Date Range...");
			mpp.Filters.Add("In Progress Tasks");
			mpp.Filters.Add("Incomplete Tasks");
			mpp.Filters.Add("Late/Overbudget Tasks Assigned To...");
			mpp.Filters.Add("Linked Fields");
			mpp.Filters.Add("Milestones");
			mpp.Filters.Add("Resource Group...");
			mpp.Filters.Add("Should Start By...");
			mpp.Filters.Add("Should Start/Finish By...");
			mpp.Filters.Add("Slipped/Late Progress");
			mpp.Filters.Add("Slipping Tasks");
			mpp.Filters.Add("Summary Tasks");
			mpp.Filters.Add("Task Range...");
			mpp.Filters.Add("Tasks With A Task Calendar Assigned");
			mpp.Filters.Add("Tasks With Attachments");
			mpp.Filters.Add("Tasks With Deadlines");
			mpp.Filters.Add("Tasks With Estimated Durations");
			mpp.Filters.Add("Tasks With Fixed Dates");
			mpp.Filters.Add("Tasks/Assignments With Overtime");
			mpp.Filters.Add("Top Level Tasks");
			mpp.Filters.Add("Unstarted Tasks");
			mpp.Filters.Add("Using Resource In Date Range...");
			mpp.Filters.Add("Work Overbudget");
			mpp.Filters.Add("Using Resource...");
			mpp.Filters.Add("All Resources");
			mpp.Filters.Add("Budget Resources");
			mpp.Filters.Add("Cost Greater Than...");
			mpp.Filters.Add("Cost Overbudget");
			mpp.Filters.Add("Created After...");
			mpp.Filters.Add("Date Range...");
			mpp.Filters.Add("Group...");
			mpp.Filters.Add("In Progress Assignments");
			mpp.Filters.Add("Linked Fields");
			mpp.Filters.Add("Non-budget Resources");
			mpp.Filters.Add("Overallocated Resources");
			mpp.Filters.Add("Resource Range...");
			mpp.Filters.Add("Resources - Cost");
			mpp.Filters.Add("Resources - Material");
			mpp.Filters.Add("Resources - Work");
			mpp.Filters.Add("Resources With Attachments");
			mpp.Filters.Add("Resources/Assignments With Overtime");
			mpp.Filters.Add("Should Start By...");
			mpp.Filters.Add("Should Start/Finish By...");
			mpp.Filters.Add("Slipped/Late Progress");
			mpp.Filters.Add("Slipping Assignments");
			mpp.Filters.Add("Unstarted Assignments");
			mpp.Filters.Add("Work Complete");
			mpp.Filters.Add("Work Incomplete");
			mpp.Filters.Add("Work Overbudget");
			gview.TextStyles = view.TextStyles;
			// The font table is reset to five fixed fonts at keys 0 to 4, so mppCount starts at 5
			// and new fonts are appended at 5, 6 and so on.
			mpp.MPPFonts.Clear();
			mpp.MPPFonts.Add(0, new MPPFont("Segoe UI", 10f));
			mpp.MPPFonts.Add(1, new MPPFont("Calibri", 12f));
			mpp.MPPFonts.Add(2, new MPPFont("Calibri", 11f));
			mpp.MPPFonts.Add(3, new MPPFont("Segoe UI", 9f));
			mpp.MPPFonts.Add(4, new MPPFont("Segoe UI", 22f));
			TextStyle[] serializedFonts = gview.TextStyles;
			int mppCount = mpp.MPPFonts.Count;
            int i;
			// A view text style font is appended only if no existing entry has the same name and
			// size; a first Arial 10 would go to key 5, and a second Arial 10 would match it and
			// be skipped.
			for (i = 0; i < serializedFonts.Length; i++)
			{
				bool found = false;
                foreach (MPPFont font in mpp.MPPFonts.Values)
                {
                    if (serializedFonts[i].FontName == font.FontName && serializedFonts[i].FontSize == font.FontSize)
                    {
                        found = true;
                        break;
                    }
                }
				if (!found)
				{
					mpp.MPPFonts.Add(mppCount, new MPPFont(serializedFonts[i].FontName, serializedFonts[i].FontSize));
					mppCount++;
				}
			}
			// Fonts used by per-task text styles go through the same name-and-size check and
			// continue the same mppCount keys.
			foreach (Task task in mpp.AllTasks)
			{
				foreach (Format format in task.Styles.Values)
				{
					if (format.HasTextStyles)
					{
						Hashtable textStyles = format.TextStyles;
						foreach (DictionaryEntry style in textStyles)
						{
							TextStyleEx textStyle = (TextStyleEx) style.Value;
							bool found = false;
							foreach (MPPFont font in mpp.MPPFonts.Values)
							{
								if (textStyle.FontName == font.FontName && textStyle.FontSize == font.FontSize)
								{
									found = true;
									break;
								}
							}
							if (!found)
							{
								mpp.MPPFonts.Add(mppCount, new MPPFont(textStyle.FontName, textStyle.FontSize));
								mppCount++;
							}
						}
					}
				}
			}
			gview.Sort_Criteria_1 = view.Sort_Criteria_1;
			gview.Sort_Criteria_1_Ascending = view.Sort_Criteria_1_Ascending;
			gview.Sort_Criteria_2 = view.Sort_Criteria_2;
			gview.Sort_Criteria_2_Ascending = view.Sort_Criteria_2_Ascending;
			gview.Sort_Criteria_3 = view.Sort_Criteria_3;
			gview.Sort_Criteria_3_Ascending = view.Sort_Criteria_3_Ascending;
			Table table1 = view.Table;
			// The first table in the target's Tables gets its columns cleared and replaced by the
			// source Gantt view table's columns.
			Table table2 = (Table) mpp.Tables[0];
			table2.Columns.Clear();
			table2.Columns.AddRange(table1.Columns);
			gview.Split = view.Split;
		}
        /// <summary>
        /// Renames the task with unique ID 0 when it exists and always sets the header tab, so both
        /// places that SetMPP reads the project name from stay in step.
        /// </summary>
        public void SetProjectName(string name)
        {
            Task task = getTaskByUniqueID(0);
            if (task != null)
            {
                task.Name = name;
            }
            this.ProjectHeader.ProjectTab = name;
        }

		/// <summary>
		/// Builds a lighter copy than SetMPP: header dates, tasks with names, dates, durations and
		/// flags, predecessor links, resources without costs or work, and assignments whose work
		/// comes from task duration.
		/// </summary>
		private void SetHPP(MPPFile mpp)
		{
			mpp.ProjectHeader.StartDate = this.ProjectHeader.StartDate;
			mpp.ProjectHeader.FinishDate = this.ProjectHeader.FinishDate;
			mpp.AllTasks.Clear();
			foreach (Task task in this.AllTasks)
			{
				Task mppTask = mpp.addTask();
				// The target task's ID and UniqueID are both set to the source unique ID, which
				// lets later lookups by ID and by unique ID meet.
				mppTask.UniqueID = mppTask.ID = task.UniqueID;
				mppTask.IsNull = task.IsNull;
				mppTask.Name = task.Name;
				// Task work starts at zero and is not copied from the source.
				mppTask.Work = new MPPWork(mpp, "0 hours");
				mppTask.OutlineLevel = task.OutlineLevel;
				mppTask.Start = new MPPDate(mpp, (DateTime) task.Start);
				mppTask.Finish = new MPPDate(mpp, (DateTime) task.Finish);
				// The duration is passed through its string form rather than as an object.
				mppTask.Duration = new MPPDuration(mpp, task.Duration.ToString());
				mppTask.Summary = new MPPBool(mpp, task.Summary.Bool);
				mppTask.Milestone = new MPPBool(mpp, task.Milestone.Bool);
				if (task.ParentTask != null)
				{
					mppTask.ParentTask = mpp.getTaskByUniqueID(task.ParentTask.ID);
				}
				mpp.TasksUniqueIDs.Add(mppTask.UniqueID, mppTask);
				// Both link lists start empty, and the next pass fills only the predecessors.
				mppTask.Predecessors = new MPPRelationList();
				mppTask.Successors = new MPPRelationList();
			}
			// A second pass over the source tasks finds each target counterpart by unique ID and
			// copies its predecessors directly, dropping links whose task is not in the target. It
			// also sets percent complete and fixed cost.
			foreach (Task task in this.AllTasks)
			{
				Task mppTask = mpp.getTaskByUniqueID(task.UniqueID);
				if (task.Predecessors != null)
				{
					foreach (MPPRelation relation in task.Predecessors)
					{
						MPPRelation newRelation = new MPPRelation(mpp);
						Task newRelTask = mpp.getTaskByUniqueID(relation.RelTask.UniqueID);
						if (newRelTask != null)
						{
							newRelation.RelTask = newRelTask;
							newRelation.Type = relation.Type;
							newRelation.Duration = relation.Duration;
							mppTask.Predecessors.add(newRelation);
						}
					}
				}
				mppTask.PercentComplete = new MPPPercent(mpp, task.PercentComplete.Percent);
				mppTask.FixedCost = new MPPCost(mpp, task.FixedCost.Cost);
			}
			foreach (Resource resource in this.AllResources)
			{
				if (resource.UniqueID != 0)
				{
					Resource newResource = mpp.addResource();
					newResource.UniqueID = resource.UniqueID;
					newResource.ID = resource.ID;
					newResource.Name = resource.Name;
					newResource.Code = resource.Code;
					newResource.Group = resource.Group;
					newResource.Initials = resource.Initials;
					newResource.MaterialLabel = resource.MaterialLabel;
					newResource.MaxUnits = new MPPPercent(mpp, resource.MaxUnits.Percent);
					newResource.StandardRate = new MPPRate(mpp, resource.StandardRate.Cost, TimeUnitsEnum.HOURS);
					newResource.Type = new MPPResourceType(mpp, resource.Type.ResourceType);
					newResource.CostPerUse = new MPPCost(mpp, resource.CostPerUse == null ? 0 : resource.CostPerUse.Cost);
				}
			}
			ResourceAssignment newResourceAssignment = null;
			Task newParentTask = null;
			Resource newParentResource = null;
			int counter = 1;
			foreach (ResourceAssignment resourceAssignment in this.AllResourceAssignments)
			{
				if (resourceAssignment.Task != null && resourceAssignment.Resource != null)
				{
					newParentTask = mpp.getTaskByUniqueID(resourceAssignment.Task.ID);
					newParentResource = mpp.getResourceByUniqueID(resourceAssignment.Resource.ID);
					if (newParentTask != null && newParentResource != null)
					{
						newResourceAssignment = newParentTask.addResourceAssignment(newParentResource);
						newParentResource.addResourceAssignment(newResourceAssignment);
						newResourceAssignment.AssignmentUniqueID = counter;
						// For a work resource, work is the task duration times 8, so a duration of
						// 5 gives 40; for any other resource the units value is used as the work.
						newResourceAssignment.Work = new MPPWork(mpp, newResourceAssignment.Resource.IsWork() ? newResourceAssignment.Task.Duration.Duration * 8 : (decimal) resourceAssignment.Units, newResourceAssignment.Resource);
						newResourceAssignment.Start = new MPPDate(mpp, (DateTime) newResourceAssignment.Task.Start);
						newResourceAssignment.Finish = new MPPDate(mpp, (DateTime) newResourceAssignment.Task.Finish);
						newResourceAssignment.resumeDate = newResourceAssignment.Start.Date;
						newResourceAssignment.Units = new MPPPercent(mpp, (int) resourceAssignment.Units);
						newResourceAssignment.AssignmentPeakUnits = (decimal) resourceAssignment.Units;
						newResourceAssignment.Created = new MPPDate(mpp, DateTime.Today);
						newResourceAssignment.dataPast = new byte[0];
						newResourceAssignment.dataRemaining = new byte[0];
						counter++;
					}
				}
			}
			// Resource work is summed from assignments as in SetMPP, but here the MPPWork objects
			// are made without a resource argument.
			foreach (Resource resource in mpp.AllResources)
			{
				resource.Work = new MPPWork(mpp, 0L);
				foreach (ResourceAssignment resourceAssignment in resource.ResourceAssignments)
				{
					resource.Work = new MPPWork(mpp, resource.Work.Work + resourceAssignment.Work.Work);
				}
			}
		}
		/// <summary>
		/// Creates or truncates the file, opens it with no sharing, writes the file system and then
		/// closes the stream.
		/// </summary>
		public void Save(string Path)
		{
			FileStream stream = new FileStream(Path, FileMode.Create, FileAccess.Write, FileShare.None);
			this.fs.writeFilesystem(stream);
			stream.Close();
		}
		/// <summary>
		/// Writes to a stream the caller owns; the stream is left open.
		/// </summary>
		public void Save(Stream stream)
		{
			this.fs.writeFilesystem(stream);
		}
		/// <summary>
		/// Stores entries in entriesData before any task is added, then regenerates Var2Data,
		/// VarMeta, Fixed2Data and Fixed2Meta in that order, and finishes with the fixed data of
		/// the task with unique ID 0.
		/// </summary>
		public void SetTasks(SortedList<string, byte[]> entries)
		{
			this.entriesData = entries;
			foreach (Task task in this.AllTasks)
			{
				this.AddTaskManual(task);
			}
			SetTBkndTaskVar2Data();
			SetTBkndTaskVarMeta();
			SetTBkndTaskFixed2Data();
			SetTBkndTaskFixed2Meta();
			SetSummaryTaskFixedData(getTaskByUniqueID(0));
		}
		/// <summary>
		/// Adds each resource and then regenerates the resource Var2Data, VarMeta, Fixed2Data and
		/// Fixed2Meta streams in that order.
		/// </summary>
		public void SetResources(SortedList<string, byte[]> entries)
		{
			foreach (Resource resource in this.AllResources)
			{
				this.AddResourceManual(resource);
			}
			SetTBkndRscVar2Data();
			SetTBkndRscVarMeta();
			SetTBkndRscFixed2Data();
			SetTBkndRscFixed2Meta();
		}
		/// <summary>
		/// Adds each assignment and then regenerates only the assignment Var2Data and VarMeta
		/// streams.
		/// </summary>
		public void SetAssignments(SortedList<string, byte[]> entries)
		{
			foreach (ResourceAssignment resourceAssignment in this.AllResourceAssignments)
			{
				this.AddAssignmentManual(resourceAssignment);
			}
			SetTBkndAssnVar2Data();
			SetTBkndAssnVarMeta();
		}
		/// <summary>
		/// Patches four bytes of the task FixedMeta document. Byte 4 is set to 6, and the record
		/// base is 157 + id * 47; for id 2 the base is 251, so byte 251 becomes 2, byte 253 becomes
		/// 0 and byte 206 becomes 4.
		/// </summary>
		internal void DeleteTask(int id)
		{
			DirectoryEntry clsId = (DirectoryEntry) this.fs.Root.getEntry("   112");
			DirectoryEntry tBkndTask = (DirectoryEntry) clsId.getEntry("TBkndTask");
			DocumentNode tBkndTaskFixedMeta = (DocumentNode) tBkndTask.getEntry("FixedMeta");
			POIFSDocument tBkndTaskFixedMetaDoc = tBkndTaskFixedMeta.Document;
			int offsetBase = 157 + id * 47;
			SetDocumentByte(tBkndTaskFixedMetaDoc, 4, 6);
			SetDocumentByte(tBkndTaskFixedMetaDoc, offsetBase, 2);
			SetDocumentByte(tBkndTaskFixedMetaDoc, offsetBase + 2, 0);
			SetDocumentByte(tBkndTaskFixedMetaDoc, offsetBase - 45, 4);
		}
		/// <summary>
		/// Only field 14 is handled, and any other field value writes nothing.
		/// </summary>
		internal void SetTaskVarData(int id, int field, object value, int count)
		{
			DirectoryEntry clsId = (DirectoryEntry) this.fs.Root.getEntry("   112");
			DirectoryEntry tBkndTask = (DirectoryEntry) clsId.getEntry("TBkndTask");
			DocumentNode tBkndTaskVar2Data = (DocumentNode) tBkndTask.getEntry("Var2Data");
			POIFSDocument tBkndTaskVar2DataDoc = tBkndTaskVar2Data.Document;
			switch (field)
			{
			case 14:
				string text = (string) value;
				int offset = 0;
				// For count up to 5 the offset is count * 4 (3 gives 12). From 6 to 9 the two
				// terms cancel down to 20 (7 gives 28 - 8). Above 9 the offset is 22.
				if (count <= 5)
				{
					offset = count * 4;
				}
				else if (count <= 9)
				{
					offset = count * 4 - ((count - 5) * 4);
				}
				else
				{
					offset = count * 4 - ((count - 5) * 4) + 2;
				}
				// The loop uses <= so it writes one extra character, 0, after the text. Only the
				// UTF-16 code unit of the text is stored as 16 bits, low byte first.
				for (int i = 0; i <= text.Length; i++)
				{
					// Each task gets a 126-byte stride; for id 1, count 3 and i 0 the position is
					// 48 + 0 + 0 - 24 + 12 = 36, and each later character moves it 2 bytes on.
					int offsetBase = (48 + (id - 1) * 126) + (i * 2) - 24 + offset;
					int textVal = 0;
					if (i < text.Length)
					{
						textVal = text[i];
					}
					// The low byte is written first, then the high byte.
					SetDocumentByte(tBkndTaskVar2DataDoc, offsetBase, (byte) (textVal & 0xff));
					SetDocumentByte(tBkndTaskVar2DataDoc, offsetBase + 1, (byte) ((textVal >> 8) & 0xff));
				}
				break; 
			}
		}
		/// <summary>
		/// Uses 64-byte small blocks when the document has any, and 512-byte big blocks otherwise.
		/// Offset 130 maps to small block 2 at index 2, and offset 1030 maps to big block 2 at
		/// index 6. The value is written into the Data array of the block found.
		/// </summary>
		internal void SetDocumentByte(POIFSDocument mDoc, int mOffset, byte mVal)
		{
			int mBlockIndex;
			int mRelativeOffSet;
			int mDocumentOffset = mOffset;
			if (mDoc.SmallBlocks.Length > 0)
			{
				mBlockIndex = mDocumentOffset / 64;
				mRelativeOffSet = mDocumentOffset % 64;
				SmallDocumentBlock mSMBlocks = mDoc.SmallBlocks[mBlockIndex];
				byte[] mSmBlockData = mSMBlocks.Data;
				mSmBlockData[mRelativeOffSet] = mVal;
			}
			else
			{
				mBlockIndex = mDocumentOffset / 512;
				mRelativeOffSet = mDocumentOffset % 512;
				DocumentBlock mBlock = mDoc.BigBlocks[mBlockIndex];
				byte[] mBData = mBlock.Data;
				mBData[mRelativeOffSet] = mVal;
			}
		}
		/// <summary>
		/// Reads the whole task FixedData document into a buffer of its size and dumps it to a file
		/// named by the current tick count; nothing in the document is changed.
		/// </summary>
		internal void DeleteTaskInfo()
		{
			DirectoryEntry clsId = (DirectoryEntry) this.fs.Root.getEntry("   112");
			DirectoryEntry tBkndTask = (DirectoryEntry) clsId.getEntry("TBkndTask");
			DocumentNode tBkndTaskFixedData = (DocumentNode) tBkndTask.getEntry("FixedData");
			POIFSDocument tBkndTaskFixedDataDoc = tBkndTaskFixedData.Document;
			byte[] b = new byte[tBkndTaskFixedDataDoc.Size];
			tBkndTaskFixedDataDoc.read(b, 0);
			Debugging.DumpBinaryToFile(b, @"c:\" + DateTime.Now.Ticks.ToString());
		}
		/// <summary>
		/// Dumps seven fixed stream names from the named storage under "   112", one file per
		/// stream.
		/// </summary>
		internal void DumpDirEntry(string dirEntry, int Count)
		{
			DirectoryEntry clsId = (DirectoryEntry) this.fs.Root.getEntry("   112");
			DirectoryEntry tBkndTask = (DirectoryEntry) clsId.getEntry(dirEntry);
			this.DumpEntry(tBkndTask, "Fixed2Data", dirEntry, Count);
			this.DumpEntry(tBkndTask, "Fixed2Meta", dirEntry, Count);
			this.DumpEntry(tBkndTask, "FixedData", dirEntry, Count);
			this.DumpEntry(tBkndTask, "FixedMeta", dirEntry, Count);
			this.DumpEntry(tBkndTask, "Props", dirEntry, Count);
			this.DumpEntry(tBkndTask, "Var2Data", dirEntry, Count);
			this.DumpEntry(tBkndTask, "VarMeta", dirEntry, Count);
		}
		/// <summary>
		/// Reads the whole stream into a buffer sized to its length and writes it to a file whose
		/// name joins the storage label and the stream name.
		/// </summary>
		internal void DumpEntry(DirectoryEntry dir, string entry, string dirEntry, int count)
		{
			DocumentInputStream dInfoF2D = new DocumentInputStream((DocumentEntry) dir.getEntry(entry));
			byte[] b = new byte[dInfoF2D.Length];
			dInfoF2D.Read(b);
			dInfoF2D.Close();
			Debugging.DumpBinaryToFile(b, @"c:\hpp\w" + dirEntry + "_" + entry);
		}
		/// <summary>
		/// Dumps Fixed2Data and Fixed2Meta from TBkndRsc, but the output files are labelled
		/// "TBkndCons".
		/// </summary>
		public void DumpVar()
		{
			DirectoryEntry clsId = (DirectoryEntry) this.fs.Root.getEntry("   112");
			DirectoryEntry tBkndRsc = (DirectoryEntry) clsId.getEntry("TBkndRsc");
			this.DumpEntry(tBkndRsc, "Fixed2Data", "TBkndCons", 0);
			this.DumpEntry(tBkndRsc, "Fixed2Meta", "TBkndCons", 0);
		}
	}
}
