/*
 * Reads the task records of a project file into Task objects, rebuilding the file's task lookups
 * and widening the project header's dates as it goes. processTaskData visits the task map in key
 * order. It takes each row's fixed metadata and fixed data by the mapped index, and reads custom
 * fields from variable data by the key, which also becomes the task's unique ID. Null rows become
 * placeholder tasks, records of 206 or 214 bytes are decoded by MPP14File.processTask14, and other
 * accepted records are decoded here from fixed byte offsets and variable-data keys. The task map,
 * metadata and variable data must be loaded before the call, and at the end AllTasks is sorted
 * with TaskComparer.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// This class represents MPP9 files and maintains all necessary
	/// MPX information about how this particular project has been configured.
	/// </summary>
	partial class MPP9File
	{
		/// <summary>
		/// This method extracts task data from an MPP file.
		/// </summary>
		/// <param name="mFile">Parent MPX file instance</param>
		/// <param name="outlineCodeVarData">Var2 data</param>
		/// <param name="mTaskVarData">Var2 data</param>
		/// <param name="mTaskFixedMeta">fixed data</param>
		/// <param name="mTaskFixedData">fixed data</param>
		/// <param name="mTaskMap">map of the task unique ID to the task offset</param>
		private void processTaskData(MPPFile mFile, Var2Data outlineCodeVarData, Var2Data mTaskVarData, FixedMeta mTaskFixedMeta, FixedData mTaskFixedData, SortedList mTaskMap)
		{
			// Short local names for the parameters; the rest of the method reads the task map,
			// metadata, fixed data and variable data only through these.
			Var2Data varData = mTaskVarData;
			FixedMeta fixedMeta = mTaskFixedMeta;
			FixedData fixedData = mTaskFixedData;
			SortedList taskMap = mTaskMap;
			int index;
			int offset;
            // Running task ID shared across loop passes. A non-null record sets it from its bytes
            // 4 to 7, and a null row with no stored ID takes the next number. For example, after a
            // task with ID 7, such a null row gets ID 8.
            int id = 0;
			RTFUtility rtf = new RTFUtility();
			byte[] data, metaData;
            // Calendar for the task being decoded: the task's own calendar when one is found,
            // otherwise the project calendar. Both layouts set it before it is used for the start
            // and finish variances and for the status check.
            MPXCalendar taskCalendar = null;

            // Fallback calendar for tasks with no calendar of their own, fetched once before the
            // loop.
            MPXCalendar projectCalendar = mFile.GetProjectCalendar();

			Task task;
			// Holds only the placeholder tasks built for null rows, indexed by their ID. A later
			// null row that carries the same ID in bytes 4 to 7 looks the earlier placeholder up
			// here to remove it.
			SortedList recordMap = new SortedList();         // 07/04/2008
            // Set when the variable-data metadata check below fails for the keys in flags1.
            // Duration1 to Duration10, Number1 to Number20 and OutlineCode1 to OutlineCode10 then
            // get fixed defaults instead of values read from variable data.
            bool convertDurationToNormalizedDuration = false;

            // Keys passed to the metadata check: ten custom durations, twenty custom numbers and
            // ten outline codes, forty in all.
            int[] flags1 = {
                               TASK_DURATION1,  TASK_DURATION2,  TASK_DURATION3,  TASK_DURATION4,  TASK_DURATION5 ,
  	                           TASK_DURATION6,  TASK_DURATION7,  TASK_DURATION8,  TASK_DURATION9,  TASK_DURATION10,
  	                           TASK_NUMBER1,    TASK_NUMBER2,    TASK_NUMBER3,    TASK_NUMBER4,    TASK_NUMBER5,
  	                           TASK_NUMBER6,    TASK_NUMBER7,    TASK_NUMBER8,    TASK_NUMBER9,    TASK_NUMBER10,
    	                       TASK_NUMBER11,   TASK_NUMBER12,   TASK_NUMBER13,   TASK_NUMBER14,   TASK_NUMBER15,
  	                           TASK_NUMBER16,   TASK_NUMBER17,   TASK_NUMBER18,   TASK_NUMBER19,   TASK_NUMBER20,
                               TASK_OUTLINECODE1, TASK_OUTLINECODE2, TASK_OUTLINECODE3,  TASK_OUTLINECODE4,  TASK_OUTLINECODE5,
    	                       TASK_OUTLINECODE6, TASK_OUTLINECODE7, TASK_OUTLINECODE8,  TASK_OUTLINECODE9,  TASK_OUTLINECODE10,
                           };

            // m_metaContainsAnytype takes an ArrayList, so the int array is copied into one
            // element by element before the check.
            IEnumerator<int> enum1 = ((IEnumerable<int>)flags1).GetEnumerator();
            ArrayList alFlags1 = new ArrayList();
            while(enum1.MoveNext())
            {
                alFlags1.Add(enum1.Current);
            }
			if (!varData.m_metaContainsAnytype(alFlags1))
 			{
				convertDurationToNormalizedDuration = true;
			}
			else
			{
				convertDurationToNormalizedDuration = false;
			}

			// Status date that the status check near the end of the loop compares against. An
			// unset header status date, DateTime.MinValue, falls back to today.
			DateTime ps = mFile.ProjectHeader.DateStatus;

			if (ps == DateTime.MinValue)
				ps = DateTime.Today;

			// Cut-off for future tasks: a task whose start is later than one day after the status
			// date gets FUTURE_TASK. With a status date of 10 March the cut-off is 11 March, so a
			// task starting on 12 March is a future task and one starting on 10 March is not.
			DateTime tm = ps.AddDays(1);

			// Both lookups are rebuilt from scratch on every call. The ContainsKey checks below
			// let the first task to claim a unique ID or an ID keep that slot, and later tasks
			// with the same key are left out of that lookup.
			mFile.TasksUniqueIDs = new SortedList();
			mFile.TasksIDs = new SortedList();

			// Turns on at the first record of 206 or 214 bytes and stays on for the rest of the
			// loop. Records read before that point are not affected by it.
			bool checkFor214 = false;

			// allTasks is keyed by unique ID and refilled in this loop, so tasks from an earlier
			// call are cleared first.
			mFile.allTasks.Clear();         // 07/04/2008

			// Each task map key is both the task's unique ID and its offset into variable data;
			// the matching value is the row index into the fixed metadata and fixed data.
			for (int cnt = 0; cnt < taskMap.Count; cnt++)
			{
				offset = (int)taskMap.GetKey(cnt);
				index = (int)taskMap[offset];

 				// Metadata and data are taken from the same row index, so metaData[0] and the
 				// field bytes read below describe the same task.
 				metaData = fixedMeta.getByteArrayValue(index);
				data = fixedData.getByteArrayValue(index);

                if (data.Length == 206 || data.Length == 214)
                    checkFor214 = true;

                // Reading the task ID from bytes 4 to 7 needs at least 8 bytes. A shorter record
                // that is neither a null row nor of 206 or 214 bytes is skipped, as the newer
                // layout reads up to byte 240.
                if (data.Length >= MINIMUM_EXPECTED_TASK_SIZE ||        // 07/15/2008
                    (data.Length >= 8 && (metaData[0] == FLAGS.NULL || data.Length == 206 || data.Length == 214)))
                {
                    // With the flag on, a longer record is dropped and no task is created for it.
                    // For record sizes 240, 214 and 240 in map order, the first is decoded with
                    // the newer layout, the second by processTask14, and the third is skipped.
                    if (checkFor214 && data.Length > 214)
                    {
                        continue;
                    }
                    // The new task is registered in allTasks straight away, before the null-row
                    // check, so placeholders are listed there too.
                    task = mFile.addTask();
					task.UniqueID = offset;
					// The first metadata byte alone decides between the placeholder path and the
					// full decode.
					task.IsNull = (metaData[0] == FLAGS.NULL);
                    mFile.allTasks.Add(task.UniqueID, task);        // 07/04/2008

                    if (task.IsNull == true)
                    {
                        // Bytes 4 to 7 of a null row may hold an earlier task ID. If they do, and
                        // a placeholder for that ID was already built, that placeholder is removed
                        // from AllTasks, recordMap, TasksUniqueIDs and TasksIDs, and this row
                        // takes the ID. Two null rows both holding 12 thus leave only the second
                        // in those collections, with ID 12.
                        int oldUniqueID = MPPUtility.getInt(data, 4);
                        if (oldUniqueID > 0)
                        {
                            Task remTask;
                            if (recordMap.Contains(oldUniqueID))
                            {
                                remTask = (Task)recordMap[oldUniqueID];
                                mFile.AllTasks.Remove(remTask);
                                recordMap.RemoveAt(recordMap.IndexOfKey(oldUniqueID));
                                mFile.TasksUniqueIDs.Remove(remTask.UniqueID);
                                mFile.TasksIDs.Remove(remTask.ID);
                            }

                            id = oldUniqueID;
                        }
                        else
                        {
                            // With no stored ID, the row takes the ID after the last one assigned,
                            // whether that came from a real task or an earlier placeholder.
                            id++;
                        }

                        // ID and VisibleID both take the chosen id.
                        task.VisibleID = task.ID = id;
						
                        // A placeholder gets neutral values: outline level 1, every flag false,
                        // zero durations and costs, start, finish and baseline dates at the
                        // project start date, no deadline, priority 0 and an empty name.
                        task.OutlineLevel = 1;
                        task.OutlineLevelOriginal = task.OutlineLevel;
                        task.Marked = task.Milestone = task.Critical = task.HideBar = task.Rollup = task.Summary = new MPPBool(mFile, false);
                        task.BaselineDuration = task.Duration = new MPPDuration(mFile, 0, 0);
                        task.BaselineStart = task.BaselineFinish = task.Start = task.Finish = new MPPDate(mFile, mFile.ProjectHeader.StartDate);
                        task.BaselineCost = task.Cost = new MPPCost(mFile, 0);
                        task.Deadline = new MPPDate(mFile, DateTime.MinValue);
                        task.Name = "";
                        task.Priority = 0;
                        task.Type = new MPPTaskType(0);
                        task.BaselineCost = task.Cost = new MPPCost(mFile, 0);
                        task.ExternalTask = new MPPBool(mFile, false);

                        // Recorded under its ID so that a later null row carrying the same ID can
                        // replace it through the check above.
                        recordMap[id] = task;                        // 07/03/2008

                        if (!mFile.TasksUniqueIDs.ContainsKey(task.UniqueID))
                        {
                            mFile.TasksUniqueIDs.Add(task.UniqueID, task);
                        }
                        if (!mFile.TasksIDs.ContainsKey(task.ID))
                        {
                            mFile.TasksIDs.Add(task.ID, task);
                        }
                    }
                    else
                    {
                        // For a real task, OldUniqueID keeps the map key and the ID comes from
                        // bytes 4 to 7. Because id is updated too, a following null row with no
                        // stored ID gets this ID plus one.
                        task.OldUniqueID = offset;
                        task.VisibleID = task.ID = id = MPPUtility.getInt(data, 4);  // 07/03/2008
                        if (!mFile.TasksUniqueIDs.ContainsKey(task.UniqueID))
                        {
                            mFile.TasksUniqueIDs.Add(task.UniqueID, task);
                        }
                        if (!mFile.TasksIDs.ContainsKey(task.ID))
                        {
                            mFile.TasksIDs.Add(task.ID, task);
                        }
                        // Baseline splits are read from variable-data key 145 at this task's
                        // offset, for both record layouts.
                        processBaselineTaskSplits(mFile, varData.getByteArray(offset, 145), offset);

						if (data.Length == 206 || data.Length == 214)  //  extract task data from pre mpp 12 formats
                        {
                             // After processTask14 decodes the shorter record, the name is read
                             // from variable-data key 26, and the finish and start variances are
                             // built from the dates it set.
                             MPP14File.processTask14(mFile, task, data, null, metaData, null, varData, offset);
                            task.Name = varData.getUnicodeString(offset, 26);
                            // The variance calendar is the calendar processTask14 left on the
                            // task, or the project calendar when it left none.
                            taskCalendar = (task.TaskCalendar != null) ? task.TaskCalendar : projectCalendar;
                            task.FinishVariance = new MPPDurationVariance(mFile, task.Finish, task.BaselineFinish, taskCalendar, -1);
                            task.StartVariance = new MPPDurationVariance(mFile, task.Start, task.BaselineStart, taskCalendar, -1);
                        }
                        else       // extract the task data newer format
                        {
                            // Newer layout: fixed fields are read at byte offsets in data, custom
                            // fields from variable data keyed by this task's offset, and fields
                            // with no source here get zero, false or DateTime.MinValue defaults.
                            // Values that others are computed from (costs, dates, work, EAC) are
                            // assigned before the fields derived from them.
                            task.ActualCost = new MPPCost(mFile, MPPUtility.getDouble(data, 216));
                            // The units short at byte 64 serves this duration and also Duration,
                            // FinishSlack, FreeSlack, StartSlack and RemainingDuration, each of
                            // which reads its own int value.
                            task.ActualDuration = new MPPDuration(mFile, MPPUtility.getInt(data, 66), MPPUtility.getShort(data, 64));
                            task.ActualFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, 100));
                            task.ActualOvertimeCost = new MPPCost(mFile, varData.getDouble(offset, TASK_ACTUAL_OVERTIME_COST));
                            task.ActualOvertimeWork = new MPPWork(mFile, varData.getDouble(offset, TASK_ACTUAL_OVERTIME_WORK));
                            task.ActualOvertimeWorkProtected = new MPPWork(mFile, 0);
                            task.ActualStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, 96));
                            task.ActualWork = new MPPWork(mFile, MPPUtility.getDouble(data, 184));
                            task.ActualWorkProtected = new MPPWork(mFile, 0);
                            task.ACWP = new MPPCost(mFile, 0);
                            task.Assignment = new MPPBool(mFile, false);
                            task.AssignmentDelay = new MPPDuration(mFile, 0, -1); // NONE
                            task.AssignmentUnits = new MPPPercent(mFile, 0);
                            // Only the primary baseline comes from fixed data: cost at 232,
                            // duration at 74 with units at 78, start at 104, finish at 108 and
                            // work at 176. Baseline1 to Baseline10 are all left empty or zero.
                            task.BaselineCost = new MPPCost(mFile, MPPUtility.getDouble(data, 232));
                            task.Baseline1Cost = new MPPCost(mFile, 0);
                            task.Baseline2Cost = new MPPCost(mFile, 0);
                            task.Baseline3Cost = new MPPCost(mFile, 0);
                            task.Baseline4Cost = new MPPCost(mFile, 0);
                            task.Baseline5Cost = new MPPCost(mFile, 0);
                            task.Baseline6Cost = new MPPCost(mFile, 0);
                            task.Baseline7Cost = new MPPCost(mFile, 0);
                            task.Baseline8Cost = new MPPCost(mFile, 0);
                            task.Baseline9Cost = new MPPCost(mFile, 0);
                            task.Baseline10Cost = new MPPCost(mFile, 0);
                            task.BaselineDuration = new MPPDuration(mFile, MPPUtility.getInt(data, 74), MPPUtility.getShort(data, 78));
                            task.Baseline1Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline2Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline3Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline4Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline5Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline6Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline7Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline8Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline9Duration = new MPPDuration(mFile, 0, 2); //DAYS
                            task.Baseline10Duration = new MPPDuration(mFile, 0, 2); //DAYS

                            task.BaselineFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, 108));
                            task.Baseline1Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline2Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline3Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline4Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline5Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline6Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline7Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline8Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline9Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline10Finish = new MPPDate(mFile, DateTime.MinValue);
                            task.BaselineStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, 104));
                            task.Baseline1Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline2Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline3Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline4Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline5Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline6Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline7Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline8Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline9Start = new MPPDate(mFile, DateTime.MinValue);
                            task.Baseline10Start = new MPPDate(mFile, DateTime.MinValue);
                            task.BaselineWork = new MPPWork(mFile, MPPUtility.getDouble(data, 176));
                            task.Baseline1Work = new MPPWork(mFile, 0);
                            task.Baseline2Work = new MPPWork(mFile, 0);
                            task.Baseline3Work = new MPPWork(mFile, 0);
                            task.Baseline4Work = new MPPWork(mFile, 0);
                            task.Baseline5Work = new MPPWork(mFile, 0);
                            task.Baseline6Work = new MPPWork(mFile, 0);
                            task.Baseline7Work = new MPPWork(mFile, 0);
                            task.Baseline8Work = new MPPWork(mFile, 0);
                            task.Baseline9Work = new MPPWork(mFile, 0);
                            task.Baseline10Work = new MPPWork(mFile, 0);
                            task.BCWP = new MPPCost(mFile, 0);
                            task.BCWS = new MPPCost(mFile, 0);
                            task.BookingType = new MPPBookingType(mFile, MPPBookingTypeEnum.PROPOSED);
                            // Collapsed is bit 0x02 of the metadata byte at ASSIGNMENT_START; it
                            // is stored as a plain bool, not an MPPBool.
                            task.Collapsed = (((metaData[ASSIGNMENT_START] & 0x02) == 0) ? false : true); // 07/03/2008
                            task.Confirmed = new MPPBool(mFile, false);
                            task.ConstraintDate = new MPPDate(mFile, MPPUtility.getTimestamp(data, 112));
                            task.ConstraintType = new MPPConstraintType(MPPUtility.getShort(data, 80));
                            task.Contact = varData.getUnicodeString(offset, TASK_CONTACT);
                            task.Cost = new MPPCost(mFile, MPPUtility.getDouble(data, 200));
                            // Computed from the two costs already read, so it must stay after both
                            // the BaselineCost and the Cost assignments.
                            task.CostVariance = task.Cost - task.BaselineCost;
                            task.Cost1 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST1));
                            task.Cost2 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST2));
                            task.Cost3 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST3));
                            task.Cost4 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST4));
                            task.Cost5 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST5));
                            task.Cost6 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST6));
                            task.Cost7 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST7));
                            task.Cost8 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST8));
                            task.Cost9 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST9));
                            task.Cost10 = new MPPCost(mFile, varData.getDouble(offset, TASK_COST10));
                            // Calendar unique ID at byte 160; -1 means the task has none and the
                            // project calendar is used for its variances and status. If the lookup
                            // yields null, the status check further down falls back to the project
                            // calendar.
                            int calID = MPPUtility.getInt(data, 160);
                            if (calID != -1)
                            {
                                task.TaskCalendar = mFile.getBaseCalendarByUniqueID(calID);
                                taskCalendar = task.TaskCalendar;
                            }
                            else
                            {
                                taskCalendar = projectCalendar;
                            }
                            // ACWP and BCWP were set to zero above, so the guard gives CPI 0
                            // instead of dividing by zero. CV and CVPercent below work out to 0
                            // the same way.
                            task.CPI = new MPPNumber(mFile, (task.ACWP.Cost != 0) ? task.BCWP.Cost / task.ACWP.Cost : 0);
                            task.Created = new MPPDate(mFile, MPPUtility.getTimestamp(data, 130));
                            task.Critical = new MPPBool(mFile, ((metaData[8] & 0x40) == 0) ? false : true);
                            task.CV = task.BCWP - task.ACWP;
                            task.CVPercent = new MPPPercent(mFile, (task.BCWP.Cost != 0) ? task.CV.Cost / task.BCWP.Cost * 100 : 0);
                            // Date1 to Date10 are read from variable data by their own keys at
                            // this task's offset.
                            task.Date1 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE1));
                            task.Date2 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE2));
                            task.Date3 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE3));
                            task.Date4 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE4));
                            task.Date5 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE5));
                            task.Date6 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE6));
                            task.Date7 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE7));
                            task.Date8 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE8));
                            task.Date9 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE9));
                            task.Date10 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_DATE10));
                            // Bit 0x04 of byte 147 tells whether a deadline is stored; only then
                            // is the timestamp at 164 read, otherwise the deadline is
                            // DateTime.MinValue.
                            if ((data[147] & 0x04) != 0)
                                task.Deadline = new MPPDate(mFile, MPPUtility.getTimestamp(data, 164));
                            else
                                task.Deadline = new MPPDate(mFile, DateTime.MinValue);
                            // The estimated flag is derived from the units short at 64, and
                            // Duration is built from the same units, so the two stay consistent.
                            task.Estimated = new MPPBool(mFile, getDurationEstimated(MPPUtility.getShort(data, 64)));
                            task.Duration = new MPPDuration(mFile, MPPUtility.getInt(data, 60), MPPUtility.getShort(data, 64), task.Estimated.Bool);
                            // Needs Duration and BaselineDuration already set, so it must follow
                            // both.
                            task.DurationVariance = task.Duration - task.BaselineDuration;
                            // With none of the custom keys found, each custom duration is zero
                            // with units -1 and is not marked estimated.
                            if (convertDurationToNormalizedDuration)
                            {
                                task.Duration1 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration2 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration3 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration4 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration5 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration6 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration7 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration8 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration9 = new MPPDuration(mFile, 0, -1, false);
                                task.Duration10 = new MPPDuration(mFile, 0, -1, false);
                            }
                            else
                            {
                                // Each custom duration reads its value and its units from two
                                // separate variable-data keys.
                                task.Duration1 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION1), varData.getShort2(offset, TASK_DURATION1_UNITS));
                                task.Duration2 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION2), varData.getShort2(offset, TASK_DURATION2_UNITS));
                                task.Duration3 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION3), varData.getShort2(offset, TASK_DURATION3_UNITS));
                                task.Duration4 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION4), varData.getShort2(offset, TASK_DURATION4_UNITS));
                                task.Duration5 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION5), varData.getShort2(offset, TASK_DURATION5_UNITS));
                                task.Duration6 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION6), varData.getShort2(offset, TASK_DURATION6_UNITS));
                                task.Duration7 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION7), varData.getShort2(offset, TASK_DURATION7_UNITS));
                                task.Duration8 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION8), varData.getShort2(offset, TASK_DURATION8_UNITS));
                                task.Duration9 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION9), varData.getShort2(offset, TASK_DURATION9_UNITS));
                                task.Duration10 = new MPPDuration(mFile, varData.getInt2(offset, TASK_DURATION10), varData.getShort2(offset, TASK_DURATION10_UNITS));
                            }
                            // A CPI of 0 or less counts as 1, so EAC = ACWP + (BaselineCost -
                            // BCWP). With ACWP and BCWP at zero and a baseline cost of 500, EAC is
                            // 500.
                            decimal cpi = task.CPI.Number > 0 ? task.CPI.Number : 1;   // avoid dividing by zero
                            task.EAC = new MPPCost(mFile, task.ACWP.Cost + (task.BaselineCost.Cost - task.BCWP.Cost) / cpi);
                            task.EarlyFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, 8));
                            task.EarlyStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, 148));
                            task.EarnedValueMethod = new MPPEarnedValueMethod(mFile, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
                            task.EffortDriven = new MPPBool(mFile, ((metaData[11] & ASSIGNMENT_FINISH) == 0) ? false : true);
                            // Stays 0 unless field 1119 turns up in the extended data below.
                            task.PhysicalPercentComplete = new MPPPercent(mFile, 0);
                            // Extended block layout: bytes 4 to 7 give an item count. Item n is an
                            // 8-byte entry at byte 8 × n, made of a 2-byte field number and, 4
                            // bytes later, an int position of the value within the same block.
                            // Blocks shorter than 8 bytes are ignored.
                            byte[] varDataExtendedTask = varData.getByteArray(offset, TASK_EXTENDED_DATA);
                            if (varDataExtendedTask != null && varDataExtendedTask.Length >= 8)
                            {
                                int itemCount = MPPUtility.getInt(varDataExtendedTask, 4);
                                for (int count = 1; count <= itemCount; count++)
                                {
                                    // The loop stops before an entry would run past the block. A
                                    // 40-byte block allows (40 - 8) / 8 = 4 items, so only items 1
                                    // to 4 are read even if the count says more.
                                    if (count > (varDataExtendedTask.Length - 8) / 8) { break; }
                                    int val = MPPUtility.getShort(varDataExtendedTask, count * 8);
                                    int valPos;
                                    valPos = MPPUtility.getInt(varDataExtendedTask, count * 8 + 4);
                                    // A bad position skips only this item; the remaining entries
                                    // are still read.
                                    if (valPos < 0 || valPos >= varDataExtendedTask.Length) { continue; }  // something wrong here

                                    // Field numbers 482 to 531 come in groups of 11, and the place
                                    // in the group picks the type: 0 and 1 are dates, 2 a cost, 3
                                    // work, 5 a duration, and other places are not read. For
                                    // example, 495 gives (495 - 482) % 11 = 2, so it is read as a
                                    // cost.
                                    if (val >= 482 && val <= 531)
                                    {
                                        switch ((val - 482) % 11)
                                        {
                                            case 0:
                                            case 1:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPDate(mFile, MPPUtility.getTimestamp(varDataExtendedTask, valPos)));
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPCost(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPWork(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                                    break;
                                                }
                                            case 5:
                                                {
                                                    // Duration value is the int at the value position
                                                    // and the units the short 4 bytes later; the
                                                    // estimated flag comes from those same units.
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPDuration(mFile, MPPUtility.getInt(varDataExtendedTask, valPos), MPPUtility.getShort(varDataExtendedTask, valPos + 4), getDurationEstimated(MPPUtility.getShort(varDataExtendedTask, valPos + 4))));
                                                    break;
                                                }
                                        }
                                    }
                                    else if (val >= 544 && val <= 593)
                                    {
                                        switch ((val - 544) % 11)
                                        {
                                            case 0:
                                            case 1:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPDate(mFile, MPPUtility.getTimestamp(varDataExtendedTask, valPos)));
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPCost(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPWork(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                                    break;
                                                }
                                            case 5:
                                                {
                                                    MPPFields.SetTaskPropertyValue(val, task, new MPPDuration(mFile, MPPUtility.getInt(varDataExtendedTask, valPos), MPPUtility.getShort(varDataExtendedTask, valPos + 4), getDurationEstimated(MPPUtility.getShort(varDataExtendedTask, valPos + 4))));
                                                    break;
                                                }
                                        }
                                    }
                                    else if (val >= 599 && val <= 608)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPCost(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                    }
                                    else if (val >= 609 && val <= 638)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPDate(mFile, MPPUtility.getTimestamp(varDataExtendedTask, valPos)));
                                    }
                                    else if (val >= 639 && val <= 648)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPDuration(mFile, MPPUtility.getInt(varDataExtendedTask, valPos), MPPUtility.getShort(varDataExtendedTask, valPos + 4)));
                                    }
                                    else if (val >= 699 && val <= 738)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPNumber(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                    }
                                    else if (val == 72 && valPos + 1 < varDataExtendedTask.Length)
                                    {
                                        task.EnterpriseFlag1 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & 0x02) == 0) ? false : true);
                                        task.EnterpriseFlag2 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & 0x04) == 0) ? false : true);
                                        task.EnterpriseFlag3 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & 0x08) == 0) ? false : true);
                                        task.EnterpriseFlag4 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & ASSIGNMENT_FINISH) == 0) ? false : true);
                                        task.EnterpriseFlag5 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & DURATION_CONFIRMED_MASK) == 0) ? false : true);
                                        task.EnterpriseFlag6 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & 0x40) == 0) ? false : true);
                                        task.EnterpriseFlag7 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 0] & 0x80) == 0) ? false : true);
                                        task.EnterpriseFlag8 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & 0x01) == 0) ? false : true);
                                        task.EnterpriseFlag9 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & 0x02) == 0) ? false : true);
                                        task.EnterpriseFlag10 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & 0x04) == 0) ? false : true);
                                        task.EnterpriseFlag11 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & 0x08) == 0) ? false : true);
                                        task.EnterpriseFlag12 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & ASSIGNMENT_FINISH) == 0) ? false : true);
                                        task.EnterpriseFlag13 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & DURATION_CONFIRMED_MASK) == 0) ? false : true);
                                        task.EnterpriseFlag14 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & 0x40) == 0) ? false : true);
                                        task.EnterpriseFlag15 = new MPPBool(mFile, ((varDataExtendedTask[valPos + 1] & 0x80) == 0) ? false : true);
                                        // Flags 16 to 20 are in the third byte, which a shorter value leaves out (all false).
                                        byte flags16To20 = (valPos + 2 < varDataExtendedTask.Length) ? varDataExtendedTask[valPos + 2] : (byte)0;
                                        task.EnterpriseFlag16 = new MPPBool(mFile, ((flags16To20 & 0x01) == 0) ? false : true);
                                        task.EnterpriseFlag17 = new MPPBool(mFile, ((flags16To20 & 0x02) == 0) ? false : true);
                                        task.EnterpriseFlag18 = new MPPBool(mFile, ((flags16To20 & 0x04) == 0) ? false : true);
                                        task.EnterpriseFlag19 = new MPPBool(mFile, ((flags16To20 & 0x08) == 0) ? false : true);
                                        task.EnterpriseFlag20 = new MPPBool(mFile, ((flags16To20 & ASSIGNMENT_FINISH) == 0) ? false : true);
                                    }
                                    else if (val >= 799 && val <= 838)
                                    {
                                        // Text fields are read as Unicode strings starting at the
                                        // value position.
                                        MPPFields.SetTaskPropertyValue(val, task, MPPUtility.getUnicodeString(varDataExtendedTask, valPos));
                                    }
                                    else if (val >= 859 && val <= 888)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPDate(mFile, MPPUtility.getTimestamp(varDataExtendedTask, valPos)));
                                    }
                                    else if (val >= 889 && val <= 898)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPDuration(mFile, MPPUtility.getInt(varDataExtendedTask, valPos), MPPUtility.getShort(varDataExtendedTask, valPos + 4)));
                                    }
                                    else if (val >= 1009 && val <= 1048)
                                    {
                                        // A second pair of ranges: 1009 to 1048 are numbers and
                                        // 1049 to 1088 text, handled like 699 to 738 and 799 to
                                        // 838.
                                        MPPFields.SetTaskPropertyValue(val, task, new MPPNumber(mFile, MPPUtility.getDouble(varDataExtendedTask, valPos)));
                                    }
                                    else if (val >= 1049 && val <= 1088)
                                    {
                                        MPPFields.SetTaskPropertyValue(val, task, MPPUtility.getUnicodeString(varDataExtendedTask, valPos));
                                    }
                                    // A separate if, not part of the range chain, so 1119 is
                                    // tested on every item; its value is a short used as the
                                    // physical percent complete.
                                    if (val == 1119)
                                    {
                                        task.PhysicalPercentComplete = new MPPPercent(mFile, MPPUtility.getShort(varDataExtendedTask, valPos));
                                    }
                                }
                            }
                            // The external UID is the low 22 bits of the stored int. The external
                            // project ID is the bits from 22 up, minus 1. For example, 0x00C00005
                            // gives UID 5 and project ID (3 - 1) = 2. A value below 1 << 22 gives
                            // -1, and only IDs above 0 mark the task as external.
                            task.ExternalTask_ID = varData.getInt(offset, TASK_EXTERNAL_ID);
                            task.ExternalTask_UID = varData.getInt(offset, TASK_EXTERNAL_UID) & 0x3FFFFF;
                            task.ExternalProject_ID = (varData.getInt(offset, TASK_EXTERNAL_UID) >> 22) - 1;
                            bool external = task.ExternalProject_ID > 0;
                            // The path comes from the first entry in ExternalTasks whose ID equals
                            // the external project ID; with no match it is left as it was. The
                            // external flag was fixed above and does not depend on this lookup.
                            foreach (SubprojectInfo s in mFile.ExternalTasks)
                            {
                                if (task.ExternalProject_ID == s.ID)
                                {
                                    task.ExternalProjectPath = s.BrowsePath;
                                    break;
                                }
                            }
                            task.ExternalTask = new MPPBool(mFile, external);
                            task.ExternalPredecessor = new MPPBool(mFile, false);
                            task.ExternalSuccessor = new MPPBool(mFile, false);
                            // Finish must be read before FinishVariance, which compares it with
                            // BaselineFinish on the task calendar.
                            task.Finish = new MPPDate(mFile, MPPUtility.getTimestamp(data, 92));
                            task.FinishSlack = new MPPDuration(mFile, MPPUtility.getInt(data, DURATION_CONFIRMED_MASK), MPPUtility.getShort(data, 64));
                            task.FinishVariance = new MPPDurationVariance(mFile, task.Finish, task.BaselineFinish, taskCalendar, -1);
                            task.Finish1 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH1));
                            task.Finish2 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH2));
                            task.Finish3 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH3));
                            task.Finish4 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH4));
                            task.Finish5 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH5));
                            task.Finish6 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH6));
                            task.Finish7 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH7));
                            task.Finish8 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH8));
                            task.Finish9 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH9));
                            task.Finish10 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_FINISH10));
                            task.FixedCost = new MPPCost(mFile, MPPUtility.getDouble(data, 208));
                            task.FixedCostAccrual = new MPPAccrueType(MPPUtility.getShort(data, 128));
                            // Flag1 to Flag20 are bits spread over metadata bytes 37, 38 and 39
                            // and the byte at ASSIGNMENT_BASELINE_FINISH. Flag4 starts byte 38 at
                            // bit 0x01 and Flag12 starts byte 39 the same way.
                            task.Flag1 = new MPPBool(mFile, ((metaData[37] & DURATION_CONFIRMED_MASK) == 0) ? false : true);
                            task.Flag2 = new MPPBool(mFile, ((metaData[37] & 0x40) == 0) ? false : true);
                            task.Flag3 = new MPPBool(mFile, ((metaData[37] & 0x80) == 0) ? false : true);
                            task.Flag4 = new MPPBool(mFile, ((metaData[38] & 0x01) == 0) ? false : true);
                            task.Flag5 = new MPPBool(mFile, ((metaData[38] & 0x02) == 0) ? false : true);
                            task.Flag6 = new MPPBool(mFile, ((metaData[38] & 0x04) == 0) ? false : true);
                            task.Flag7 = new MPPBool(mFile, ((metaData[38] & 0x08) == 0) ? false : true);
                            task.Flag8 = new MPPBool(mFile, ((metaData[38] & ASSIGNMENT_FINISH) == 0) ? false : true);
                            task.Flag9 = new MPPBool(mFile, ((metaData[38] & DURATION_CONFIRMED_MASK) == 0) ? false : true);
                            task.Flag10 = new MPPBool(mFile, ((metaData[38] & 0x40) == 0) ? false : true);
                            task.Flag11 = new MPPBool(mFile, ((metaData[38] & 0x80) == 0) ? false : true);
                            task.Flag12 = new MPPBool(mFile, ((metaData[39] & 0x01) == 0) ? false : true);
                            task.Flag13 = new MPPBool(mFile, ((metaData[39] & 0x02) == 0) ? false : true);
                            task.Flag14 = new MPPBool(mFile, ((metaData[39] & 0x04) == 0) ? false : true);
                            task.Flag15 = new MPPBool(mFile, ((metaData[39] & 0x08) == 0) ? false : true);
                            task.Flag16 = new MPPBool(mFile, ((metaData[39] & ASSIGNMENT_FINISH) == 0) ? false : true);
                            task.Flag17 = new MPPBool(mFile, ((metaData[39] & DURATION_CONFIRMED_MASK) == 0) ? false : true);
                            task.Flag18 = new MPPBool(mFile, ((metaData[39] & 0x40) == 0) ? false : true);
                            task.Flag19 = new MPPBool(mFile, ((metaData[39] & 0x80) == 0) ? false : true);
                            task.Flag20 = new MPPBool(mFile, ((metaData[ASSIGNMENT_BASELINE_FINISH] & 0x01) == 0) ? false : true);
                            task.FreeSlack = new MPPDuration(mFile, MPPUtility.getInt(data, 24), MPPUtility.getShort(data, 64));
                            task.GroupBySummary = new MPPBool(mFile, false);
                            task.HideBar = new MPPBool(mFile, ((metaData[10] & 0x80) == 0) ? false : true);
                            // The hyperlink block is the variable-data byte array at
                            // TASK_HYPERLINK for this task's offset.
                            processHyperlinkData(task, varData.getByteArray(offset, TASK_HYPERLINK));
                            task.IgnoreResourceCalendar = new MPPBool(mFile, false);
                            task.LateFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, 152));
                            task.LateStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, ASSIGNMENT_START));
                            // Levelling options are bits 0x04 and 0x02 of metadata byte 13.
                            task.LevelAssignments = new MPPBool(mFile, ((metaData[13] & 0x04) == 0) ? false : true);
                            task.LevelingCanSplit = new MPPBool(mFile, ((metaData[13] & 0x02) == 0) ? false : true);
                            // The stored leveling delay is divided by 3 as a decimal before use. A
                            // stored 1440 becomes 480, in the units read at byte 86.
                            task.LevelingDelay = new MPPDuration(mFile, ((decimal)MPPUtility.getInt(data, 82)) / 3, MPPUtility.getShort(data, 86));
                            task.LinkedFields = new MPPBool(mFile, false);
                            task.Marked = new MPPBool(mFile, ((metaData[9] & 0x40) == 0) ? false : true);
                            task.Milestone = new MPPBool(mFile, ((metaData[8] & DURATION_CONFIRMED_MASK) == 0) ? false : true);
                            task.Name = varData.getUnicodeString(offset, TASK_NAME);
                            // A missing note becomes an empty string, so GetNotesText never
                            // receives null.
                            task.Notes = varData.getString(offset, TASK_NOTES);
                            if (task.Notes == null)
                                task.Notes = "";
                            task.NotesText = mFile.GetNotesText(task.Notes);
                            // Same flag as the custom durations: without the keys, Number1 to
                            // Number20 are 0 and OutlineCode1 to OutlineCode10 are null.
                            if (convertDurationToNormalizedDuration)
                            {
                                task.Number1 = new MPPNumber(mFile, 0m);
                                task.Number2 = new MPPNumber(mFile, 0m);
                                task.Number3 = new MPPNumber(mFile, 0m);
                                task.Number4 = new MPPNumber(mFile, 0m);
                                task.Number5 = new MPPNumber(mFile, 0m);
                                task.Number6 = new MPPNumber(mFile, 0m);
                                task.Number7 = new MPPNumber(mFile, 0m);
                                task.Number8 = new MPPNumber(mFile, 0m);
                                task.Number9 = new MPPNumber(mFile, 0m);
                                task.Number10 = new MPPNumber(mFile, 0m);
                                task.Number11 = new MPPNumber(mFile, 0m);
                                task.Number12 = new MPPNumber(mFile, 0m);
                                task.Number13 = new MPPNumber(mFile, 0m);
                                task.Number14 = new MPPNumber(mFile, 0m);
                                task.Number15 = new MPPNumber(mFile, 0m);
                                task.Number16 = new MPPNumber(mFile, 0m);
                                task.Number17 = new MPPNumber(mFile, 0m);
                                task.Number18 = new MPPNumber(mFile, 0m);
                                task.Number19 = new MPPNumber(mFile, 0m);
                                task.Number20 = new MPPNumber(mFile, 0m);

                                task.OutlineCode1 = null;
                                task.OutlineCode2 = null;
                                task.OutlineCode3 = null;
                                task.OutlineCode4 = null;
                                task.OutlineCode5 = null;
                                task.OutlineCode6 = null;
                                task.OutlineCode7 = null;
                                task.OutlineCode8 = null;
                                task.OutlineCode9 = null;
                                task.OutlineCode10 = null;
                            }
                            else
                            {
                                task.Number1 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER1));
                                task.Number2 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER2));
                                task.Number3 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER3));
                                task.Number4 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER4));
                                task.Number5 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER5));
                                task.Number6 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER6));
                                task.Number7 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER7));
                                task.Number8 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER8));
                                task.Number9 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER9));
                                task.Number10 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER10));
                                task.Number11 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER11));
                                task.Number12 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER12));
                                task.Number13 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER13));
                                task.Number14 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER14));
                                task.Number15 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER15));
                                task.Number16 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER16));
                                task.Number17 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER17));
                                task.Number18 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER18));
                                task.Number19 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER19));
                                task.Number20 = new MPPNumber(mFile, varData.getDouble(offset, TASK_NUMBER20));

                                // Each outline code is looked up in mFile.Outline_Code by the int
                                // stored under its own variable-data key.
                                task.OutlineCode1 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE1));
                                task.OutlineCode2 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE2));
                                task.OutlineCode3 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE3));
                                task.OutlineCode4 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE4));
                                task.OutlineCode5 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE5));
                                task.OutlineCode6 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE6));
                                task.OutlineCode7 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE7));
                                task.OutlineCode8 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE8));
                                task.OutlineCode9 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE9));
                                task.OutlineCode10 = mFile.Outline_Code.GetCode(varData.getInt(offset, TASK_OUTLINECODE10));
                            }
                            task.Objects = 0;
                            // The outline level is the short at ASSIGNMENT_BASELINE_FINISH, and
                            // OutlineLevelOriginal keeps a copy of it.
                            task.OutlineLevel = MPPUtility.getShort(data, ASSIGNMENT_BASELINE_FINISH);
                            task.OutlineLevelOriginal = task.OutlineLevel;
                            task.Overallocated = new MPPBool(mFile, false);
                            task.OvertimeCost = new MPPCost(mFile, varData.getDouble(offset, TASK_OVERTIME_COST));
                            task.OvertimeWork = new MPPWork(mFile, 0);
                            // Percent complete and percent work complete are shorts at 122 and
                            // 124; exactly 100 in the first gives the COMPLETE status below.
                            task.PercentComplete = new MPPPercent(mFile, MPPUtility.getShort(data, 122));
                            task.PercentWorkComplete = new MPPPercent(mFile, MPPUtility.getShort(data, 124));
                            // Predecessors and Successors start empty. The UniqueID and WBS
                            // predecessor and successor fields near the end are assigned these
                            // same values.
                            task.Predecessors = new MPPRelationList();
                            task.PreleveledFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, 140));
                            task.PreleveledStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, 136));
                            task.Priority = MPPUtility.getShort(data, 120);
                            // The task's project name is mFile.Project, or the header's ProjectTab
                            // when that is null or empty.
                            task.Project = string.IsNullOrEmpty(mFile.Project) ? mFile.ProjectHeader.ProjectTab : mFile.Project;
                            task.Recurring = new MPPBool(mFile, false);
                            task.RegularWork = new MPPWork(mFile, 0);
                            task.RemainingCost = new MPPCost(mFile, MPPUtility.getDouble(data, 224));
                            task.RemainingDuration = new MPPDuration(mFile, MPPUtility.getInt(data, ASSIGNMENT_ACTUAL_WORK), MPPUtility.getShort(data, 64));
                            task.RemainingOvertimeCost = new MPPCost(mFile, varData.getDouble(offset, TASK_REMAINING_OVERTIME_COST));
                            task.RemainingOvertimeWork = new MPPWork(mFile, varData.getDouble(offset, TASK_REMAINING_OVERTIME_WORK));
                            task.RemainingWork = new MPPWork(mFile, MPPUtility.getDouble(data, 192));
                            task.ResponsePending = new MPPBool(mFile, false);
                            task.Resume = new MPPDate(mFile, MPPUtility.getTimestamp(data, ASSIGNMENT_RESUME_DATE));
                            task.Rollup = new MPPBool(mFile, ((metaData[10] & 0x08) == 0) ? false : true);
                            // BCWS is zero here, so the guard gives SPI 0 rather than dividing by
                            // zero; SV and SVPercent below come out as 0 the same way.
                            task.SPI = new MPPNumber(mFile, (task.BCWS.Cost != 0) ? task.BCWP.Cost / task.BCWS.Cost : 0);
                            task.Start = new MPPDate(mFile, MPPUtility.getTimestamp(data, 88));
                            task.StartSlack = new MPPDuration(mFile, MPPUtility.getInt(data, 28), MPPUtility.getShort(data, 64));
                            task.StartVariance = new MPPDurationVariance(mFile, task.Start, task.BaselineStart, taskCalendar, -1);
                            task.Start1 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START1));
                            task.Start2 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START2));
                            task.Start3 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START3));
                            task.Start4 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START4));
                            task.Start5 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START5));
                            task.Start6 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START6));
                            task.Start7 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START7));
                            task.Start8 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START8));
                            task.Start9 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START9));
                            task.Start10 = new MPPDate(mFile, varData.getTimestamp(offset, TASK_START10));
                            // Status is checked in order: 100 percent complete gives COMPLETE; a
                            // start after the cut-off gives FUTURE_TASK; otherwise the date that
                            // the calendar's AddDays returns for start, status date, duration and
                            // percent complete is compared with the status date.
                            if (task.PercentComplete.Percent == 100)
                            {
                                task.Status.StatusType = MPPStatusTypeEnum.COMPLETE;
                            }
                            else
                            {
                                if (task.Start.Date > tm)
                                {
                                    task.Status.StatusType = MPPStatusTypeEnum.FUTURE_TASK;
                                }
                                else
                                {
                                    // A task calendar lookup that gave null falls back to the
                                    // project calendar here, before AddDays is called on it.
                                    if (taskCalendar == null) taskCalendar = mFile.GetProjectCalendar();
                                    DateTime endDate = taskCalendar.AddDays((DateTime)task.Start, ps, task.Duration, task.PercentComplete);
                                    // A date on or after the status date is ON_SCHEDULE and an
                                    // earlier one is LATE. With a status date of 10 March, a
                                    // returned 9 March gives LATE.
                                    if (endDate >= ps)
                                    {
                                        task.Status.StatusType = MPPStatusTypeEnum.ON_SCHEDULE;
                                    }
                                    else
                                    {
                                        task.Status.StatusType = MPPStatusTypeEnum.LATE;
                                    }
                                }
                            }
                            task.Stop = new MPPDate(mFile, MPPUtility.getTimestamp(data, ASSIGNMENT_FINISH));
                            // Every task starts with the project path here; a task matched to a
                            // subproject after this block gets that subproject's local path
                            // instead.
                            task.SubprojectFile = mFile.ProjectPath; // 07/12/2008
                            task.SubprojectReadonly = new MPPBool(mFile, false);
                            task.Successors = new MPPRelationList();
                            task.Summary = new MPPBool(mFile, false);
                            task.SV = task.BCWP - task.BCWS;
                            task.SVPercent = new MPPPercent(mFile, (task.BCWS.Cost != 0) ? task.SV.Cost / task.BCWS.Cost * 100 : 0);
                            task.TeamStatusPending = new MPPBool(mFile, false);
                            // Text1 to Text30 are read with getUnicodeString2 from their own
                            // variable-data keys.
                            task.Text1 = varData.getUnicodeString2(offset, TASK_TEXT1);
                            task.Text2 = varData.getUnicodeString2(offset, TASK_TEXT2);
                            task.Text3 = varData.getUnicodeString2(offset, TASK_TEXT3);
                            task.Text4 = varData.getUnicodeString2(offset, TASK_TEXT4);
                            task.Text5 = varData.getUnicodeString2(offset, TASK_TEXT5);
                            task.Text6 = varData.getUnicodeString2(offset, TASK_TEXT6);
                            task.Text7 = varData.getUnicodeString2(offset, TASK_TEXT7);
                            task.Text8 = varData.getUnicodeString2(offset, TASK_TEXT8);
                            task.Text9 = varData.getUnicodeString2(offset, TASK_TEXT9);
                            task.Text10 = varData.getUnicodeString2(offset, TASK_TEXT10);
                            task.Text11 = varData.getUnicodeString2(offset, TASK_TEXT11);
                            task.Text12 = varData.getUnicodeString2(offset, TASK_TEXT12);
                            task.Text13 = varData.getUnicodeString2(offset, TASK_TEXT13);
                            task.Text14 = varData.getUnicodeString2(offset, TASK_TEXT14);
                            task.Text15 = varData.getUnicodeString2(offset, TASK_TEXT15);
                            task.Text16 = varData.getUnicodeString2(offset, TASK_TEXT16);
                            task.Text17 = varData.getUnicodeString2(offset, TASK_TEXT17);
                            task.Text18 = varData.getUnicodeString2(offset, TASK_TEXT18);
                            task.Text19 = varData.getUnicodeString2(offset, TASK_TEXT19);
                            task.Text20 = varData.getUnicodeString2(offset, TASK_TEXT20);
                            task.Text21 = varData.getUnicodeString2(offset, TASK_TEXT21);
                            task.Text22 = varData.getUnicodeString2(offset, TASK_TEXT22);
                            task.Text23 = varData.getUnicodeString2(offset, TASK_TEXT23);
                            task.Text24 = varData.getUnicodeString2(offset, TASK_TEXT24);
                            task.Text25 = varData.getUnicodeString2(offset, TASK_TEXT25);
                            task.Text26 = varData.getUnicodeString2(offset, TASK_TEXT26);
                            task.Text27 = varData.getUnicodeString2(offset, TASK_TEXT27);
                            task.Text28 = varData.getUnicodeString2(offset, TASK_TEXT28);
                            task.Text29 = varData.getUnicodeString2(offset, TASK_TEXT29);
                            task.Text30 = varData.getUnicodeString2(offset, TASK_TEXT30);
                            // TotalSlack is not read from the record: it is zero with units -1.
                            task.TotalSlack = new MPPDuration(mFile, 0, -1);
                            task.Type = new MPPTaskType(MPPUtility.getShort(data, ASSIGNMENT_BASELINE_COST));
                            task.UniqueIDPredecessors = task.Predecessors;
                            task.UniqueIDSuccessors = task.Successors;
                            task.UpdateNeeded = new MPPBool(mFile, false);
                            // Uses EAC, so it must stay after the EAC assignment above.
                            task.VAC = task.BaselineCost - task.EAC;
                            task.WBS = varData.getUnicodeString(offset, TASK_WBS);
                            task.WBSPredecessors = task.Predecessors;
                            task.WBSSuccessors = task.Successors;
                            // Work is actual plus remaining work, and WorkVariance then subtracts
                            // the baseline work, so the three assignments it needs must come
                            // first.
                            task.Work = task.ActualWork + task.RemainingWork;
                            task.WorkVariance = task.Work - task.BaselineWork;
                        }

                        // Runs for every non-null task in both layouts. A task whose unique ID
                        // equals a subproject's TaskUniqueId is marked as an unloaded subproject
                        // and points at that subproject's local path; if several entries match,
                        // the last one wins.
                        foreach (SubprojectInfo s in mFile.SubProjectsInfo.Values)
                        {
                            if (s.TaskUniqueId == task.UniqueID)
                            {
                                task.IsSubproject = true;
                                task.IsSubprojectLoaded = false;
                                task.SubprojectFile = s.SubProjectLocalPath;
                                task.SubPrjInfo = s;
                            }
                        }
                        // While IsFirst is set, the header takes its priority and start-soon
                        // setting from the task with unique ID 0. The first non-null task with a
                        // unique ID of 0 or more then clears IsFirst and merges its dates into the
                        // header, so no later task changes the header here.
                        if (mFile.ProjectHeader.IsFirst == true)
                        {
                            if (task.UniqueID == 0 && mFile.ProjectHeader.IsFirst == true)
                            {
                                mFile.ProjectHeader.Priority = task.Priority;
                                mFile.ProjectHeader.StartSoon = task.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
                            }
                            if (task.UniqueID >= 0 && task.IsNull == false)
                            {
                                mFile.ProjectHeader.IsFirst = false;
                                // A header year before 1980 counts as unset and is replaced by the
                                // task's date; the following checks then keep the earlier start
                                // and the later finish.
                                if (mFile.ProjectHeader.StartDate.Year < 1980) // 07/14/2008
                                    mFile.ProjectHeader.StartDate = task.Start.Date;
                                if (mFile.ProjectHeader.FinishDate.Year < 1980)
                                    mFile.ProjectHeader.FinishDate = task.Finish.Date;
                                if (task.Start.Date.Ticks < mFile.ProjectHeader.StartDate.Ticks)
                                    mFile.ProjectHeader.StartDate = task.Start.Date;
                                if (task.Finish.Date.Ticks > mFile.ProjectHeader.FinishDate.Ticks)
                                    mFile.ProjectHeader.FinishDate = task.Finish.Date;
                                // Actual dates are merged only when ValidateDate accepts them,
                                // with the same before-1980 rule and earliest-start choice.
                                if (ValidateDate(task.ActualStart.Date))
                                {
                                    if (mFile.ProjectHeader.ActualStart.Year < 1980)
                                        mFile.ProjectHeader.ActualStart = task.ActualStart.Date;
                                    if (task.ActualStart.Date.Ticks < mFile.ProjectHeader.ActualStart.Ticks)
                                        mFile.ProjectHeader.ActualStart = task.ActualStart.Date;
                                }
                                // The baseline start defaults to the header start, is moved back
                                // to the header start if that is earlier, and then moves to the
                                // task's baseline start when that is valid and earlier.
                                if (mFile.ProjectHeader.BaselineStart.Year < 1980) // 07/14/2008
                                    mFile.ProjectHeader.BaselineStart = mFile.ProjectHeader.StartDate;
                                if (mFile.ProjectHeader.StartDate.Ticks < mFile.ProjectHeader.BaselineStart.Ticks)
                                    mFile.ProjectHeader.BaselineStart = mFile.ProjectHeader.StartDate;
                                if (ValidateDate(task.BaselineStart.Date))
                                {
                                    if (task.BaselineStart.Date.Ticks < mFile.ProjectHeader.BaselineStart.Ticks)
                                        mFile.ProjectHeader.BaselineStart = task.BaselineStart.Date;
                                }
                                if (ValidateDate(task.ActualFinish.Date))
                                {
                                    if (mFile.ProjectHeader.ActualFinish.Year < 1980)
                                        mFile.ProjectHeader.ActualFinish = task.ActualFinish.Date;
                                    if (task.ActualFinish.Date.Ticks > mFile.ProjectHeader.ActualFinish.Ticks)
                                        mFile.ProjectHeader.ActualFinish = task.ActualFinish.Date;
                                }
                                // The baseline finish follows the same rules in the other
                                // direction, keeping the latest of the header finish and the
                                // task's valid baseline finish.
                                if (mFile.ProjectHeader.BaselineFinish.Year < 1980) // 07/14/2008
                                    mFile.ProjectHeader.BaselineFinish = mFile.ProjectHeader.FinishDate;
                                if (mFile.ProjectHeader.FinishDate.Ticks > mFile.ProjectHeader.BaselineFinish.Ticks)
                                    mFile.ProjectHeader.BaselineFinish = mFile.ProjectHeader.FinishDate;
                                if (ValidateDate(task.BaselineFinish.Date))
                                {
                                    if (task.BaselineFinish.Date.Ticks > mFile.ProjectHeader.BaselineFinish.Ticks)
                                        mFile.ProjectHeader.BaselineFinish = task.BaselineFinish.Date;
                                }
                            }
                        }
                    }
				}
			}
            // Sorting happens once, after every record has been added, so the order of AllTasks
            // afterwards follows TaskComparer rather than the task map.
            TaskComparer tc = new TaskComparer(); ;
            mFile.AllTasks.Sort(tc);
            // After sorting, a first task with unique ID 0 is renamed to the header's ProjectTab.
            if (((Task)mFile.AllTasks[0]).UniqueID == 0)
            {
                ((Task)mFile.AllTasks[0]).Name = mFile.ProjectHeader.ProjectTab;
            }

            return;
        }   // end method

    }   // end class

}
