/*
 * Turns the raw binary blocks of a project file into model objects: resource availability periods,
 * a map from resource unique IDs to their rows, and the task list with its IDs, custom fields,
 * status, parents and project-level dates. ProcessResourceAvailability walks a table of date/units
 * entries and opens or closes availability records as units switch between zero and non-zero.
 * createResourceMap scans the resource fixed blocks and keeps the first usable row for each unique
 * ID. processTaskData expects a task map of that same shape: it visits the map in key order and
 * builds one Task per usable row. It fills the project file's task maps, then links parents, sorts
 * the tasks and names task 0 after the project.
 */
using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    internal partial class MPP14File
    {
        /// <summary>
        /// Process resource availability information
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>ArrayList of resource availabilities</returns>
        private ArrayList ProcessResourceAvailability(byte[] data)
        {
            // Returns a list of ResourceAvailability records. A non-zero units value starts a
            // record at that entry's date. A zero entry ends the open record one minute before its
            // own date.
            ArrayList availaibilityList = new ArrayList();
            int offset;

            // With no data, the result is one default record instead of an empty list, so callers
            // always get at least one entry.
            if (data == null)
            {
                ResourceAvailability ra = new ResourceAvailability();
                availaibilityList.Add(ra);
            }
            else
            {
                ResourceAvailability ra = null;
                DateTime date;
                long units;
                int items;
                bool lastAvailable;
                bool available = true;
                bool startNewAvailabilityRecord = false;

                // The entry count is the sum of the first two bytes, not a 16-bit value built from
                // them.
                items = data[0] + data[1];

                // Stored units are divided by 100 and truncated to a whole number. For example, a
                // stored 250.0 gives 2, and a stored 50.0 gives 0.
                units = (long)(MPPUtility.getDouble2(data, ASSIGNMENT_FINISH) / 100.0);

                // The leading record gets only an end time: one minute before the date of the
                // first table entry. It has no From value.
                if (units > 0)
                {
                    date = MPPUtility.getAvailDate(data, DURATION_CONFIRMED_MASK);
                    ra = new ResourceAvailability();
                    availaibilityList.Add(ra);
                    ra.Units = units;
                    ra.To = (date.AddMinutes(-1.0));
                }

                // The loop runs items - 1 times. For example, items = 3 visits count 0 and 1, and
                // items = 1 or less visits nothing.
                for (int count = 0; count <= items - 2; count++)
                {
                    // Each entry sits ASSIGNMENT_RESUME_DATE bytes after the previous one. The
                    // first entry starts at DURATION_CONFIRMED_MASK, which is the same date the
                    // leading record above was closed on. The units for an entry are read 4 bytes
                    // after its date.
                    offset = (count * ASSIGNMENT_RESUME_DATE) + DURATION_CONFIRMED_MASK;
                    date = MPPUtility.getAvailDate(data, offset);
                    units = (long)(MPPUtility.getDouble2(data, offset + 4) / 100.0);
                    // The test runs on the truncated value, so a stored value below 100 counts as
                    // unavailable.
                    lastAvailable = (units != 0);

                    if (lastAvailable)
                    {
                        // Two non-zero entries in a row: the earlier record is closed one minute
                        // before the new date, then a fresh record is opened.
                        if (startNewAvailabilityRecord)
                        {
                            ra.To = (date.AddMinutes(-1.0));
                        }
                        ra = new ResourceAvailability();
                        availaibilityList.Add(ra);
                        ra.From = date;
                        ra.Units = units;
                        available = false;
                        startNewAvailabilityRecord = true;
                    }
                    else
                    {
                        // A zero entry when no record is open (at the start, or after another
                        // zero) creates a record that has only an end time. A zero entry after a
                        // non-zero one closes that open record instead.
                        if (available == true)
                        {
                            ra = new ResourceAvailability();
                            availaibilityList.Add(ra);
                        }
                        // Trace: entries (D0, 10000) then (D1, 0). The first makes a record From
                        // D0 with Units 100. The second finds available false, so it sets that
                        // record's To to D1 minus one minute.
                        ra.To = date.AddMinutes(-1.0);
                        available = true;
                        startNewAvailabilityRecord = false;
                    }
                }
            }

            return (availaibilityList);
        }


        /// <summary>
        /// Retrieve the uniqueID map from the meta. The map indicates which uniqueIDs are used for resources.
        /// </summary>
        /// <param name="resFixedMeta"></param>
        /// <param name="resFixedData"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        private SortedList createResourceMap(FixedMeta resFixedMeta, FixedData resFixedData, MPPFile file)
        {
            // The result maps each accepted unique ID to its row index in the fixed data.
            // SortedList keeps the keys in ascending order.
            SortedList result = new SortedList();
            SortedList tmpResMap = new SortedList();

            int items = resFixedMeta.ItemCount;
            for (int loop = 0; loop < items; loop++)
            {
                byte[] data = resFixedData.getByteArrayValue(loop);
                // Each data row is decrypted in place before its IDs are read, so the offsets
                // below refer to decrypted bytes.
                MPPUtility.Decrypt(file, data, true);
                byte[] meta = resFixedMeta.getByteArrayValue(loop);

                if (meta != null)
                {
                    if (meta.Length >= 4)
                    {
                        // The first four bytes of the meta block hold flag bits. Rows with bit 0x2
                        // set are skipped entirely, as are rows with short meta or data shorter
                        // than 8 bytes.
                        int metaType = MPPUtility.getInt(meta, 0);

                        if ((metaType & 0x2) == 0)
                        {
                            if (data != null)
                            {
                                if (data.Length >= 8)
                                {
                                    int uniqueID = MPPUtility.getInt(data, 0);
                                    int rscUniqueID = MPPUtility.getInt(data, 4);

                                    // When bit 0x4 is clear, only the first row for each value at
                                    // offset 4 is kept. A later row with the same value is skipped
                                    // by continue, so its unique ID is never added either. Rows
                                    // with bit 0x4 set bypass this check.
                                    if ((metaType & 0x4) == 0)
                                    {
                                        if (tmpResMap.ContainsKey(rscUniqueID) == true)
                                        {
                                            continue;
                                        }
                                        tmpResMap.Add(rscUniqueID, loop);
                                    }

                                    // Negative unique IDs are dropped. For a repeated unique ID,
                                    // the earliest row wins.
                                    if (uniqueID >= 0 && result.ContainsKey(uniqueID) == false)
                                    {
                                        result.Add(uniqueID, loop);
                                    }

                                }
                            }
                        }
                    }
                }
            }

            return result;
        }


        private void processTaskData(MPPFile mFile, Var2Data outlineCodeVarData, Var2Data mTaskVarData, FixedMeta mTaskFixedMeta, FixedData mTaskFixedData, FixedMeta mTaskFixed2Meta, FixedData mTaskFixed2Data, SortedList mTaskMap)
        {

            /*initialize*/

            Var2Data taskVarData = mTaskVarData;
            FixedMeta taskFixedMeta = mTaskFixedMeta;
            FixedData taskFixedData = mTaskFixedData;
            FixedMeta taskFixed2Meta = mTaskFixed2Meta;
            FixedData taskFixed2Data = mTaskFixed2Data;
            SortedList taskMap = mTaskMap;

            // Null tasks are kept by their displayed ID, so a later null row that claims the same
            // ID can find and replace the earlier one.
            SortedList nullTasks = new SortedList();
            int i, j;
            // Running ID shared by both branches. Real tasks set it from their stored ID, and null
            // tasks without an ID continue counting from it.
            int nullID = 0;
            RTFUtility outputMsg = new RTFUtility();

            byte[] metaMSP12;
            byte[] metaMSP9;
            byte[] data1;
            byte[] data2;

            MPXCalendar taskCal = null;
            MPXCalendar projectCal = mFile.GetProjectCalendar();

            Task t;
            SortedList childTasks = new SortedList();

            // When the header has no status date (MinValue), today is used as the reference for
            // the status classification below.
            DateTime projectStart = mFile.ProjectHeader.DateStatus;
            if (projectStart == System.DateTime.MinValue)
            {
                projectStart = System.DateTime.Today;
            }
            // A task counts as a future task only if it starts more than one day after the
            // reference date.
            DateTime projectStartPlus24Hours = projectStart.AddDays(1.0);

            // These var-data type codes are the ones read later for Duration1-10 and Number1-20,
            // plus ten more. They are copied into an ArrayList and passed to taskVarData before
            // any task is read.
            int[] MPP9_PERCENT_COMPLETE = {103, 104, 105, 275, 276, 277, 278, 279, 280, 281, 87, 88, 89, 90, 91, 302, 303, 304, 305, 306
            ,307, 308, 309, 310, 311, 312, 313, 314, 315, 316, 416, 418, 420, 422, 424, 426, 428, 430, 432, 434};

            IEnumerator myEnum = MPP9_PERCENT_COMPLETE.GetEnumerator();
            ArrayList metaList = new ArrayList();
            while (myEnum.MoveNext())
            {
                metaList.Add((int)myEnum.Current);
            }
            taskVarData.m_metaContainsAnytype(metaList);

            // The task maps and allTasks are cleared first, so a repeated call rebuilds them from
            // scratch.
            mFile.TasksUniqueIDs = new SortedList();
            mFile.TasksIDs = new SortedList();
            mFile.allTasks.Clear();

            TaskComparer taskComparer;
            // taskMap is a SortedList, so GetKey(j) visits unique IDs in ascending order. The
            // value stored under each key is the row index into the fixed blocks.
            for (j = 0; j < taskMap.Count; j++)
            {
                int taskID = (int)taskMap.GetKey(j);
                i = (int)taskMap[taskID];

                data2 = taskFixedData.getByteArrayValue(i);
                data1 = taskFixed2Data.getByteArrayValue(i);
                // Only the primary fixed row is decrypted. data1 and both meta rows are used as
                // read.
                MPPUtility.Decrypt(mFile, data2, true);
                metaMSP12 = taskFixedMeta.getByteArrayValue(i);
                metaMSP9 = taskFixed2Meta.getByteArrayValue(i);

                // A row is skipped only when it is shorter than 8 bytes and its length also
                // differs from MINIMUM_EXPECTED_TASK_SIZE.
                if (data2.Length != MPP14File.MINIMUM_EXPECTED_TASK_SIZE && data2.Length < 8)
                {
                    /*not an error, just skip */
                    continue;
                }

                // The task is created through mFile.addTask before its fields are set. Every row
                // that passes the size check yields a task, null or not.
                t = mFile.addTask();


                t.UniqueID = (taskID);
                // The first meta byte decides whether the row is a null (blank) task or a real
                // one.
                t.IsNull = (metaMSP12[0] == MPP14File.FLAGS.NULL);

                mFile.allTasks.Add(t.UniqueID, t);

                if (t.IsNull)
                {
                    // A null row can carry its own displayed ID at offset 4. Zero or a negative
                    // value means it has none.
                    int tid = MPPUtility.getInt(data2, 4);
                    if (tid > 0)
                    {
                        // If an earlier null task already holds this ID, it is removed from
                        // AllTasks, nullTasks and both ID maps, and the new row takes its place.
                        if (nullTasks.Contains(tid))
                        {
                            Task tx = (Task)nullTasks[tid];

                            mFile.AllTasks.Remove(tx);
                            nullTasks.RemoveAt(nullTasks.IndexOfKey(tid));
                            mFile.TasksUniqueIDs.Remove(tx.UniqueID);
                            mFile.TasksIDs.Remove(tx.ID);
                        }
                        nullID = tid;
                    }
                    else
                    {
                        // Without a stored ID, the null task takes the next number. For example,
                        // after a real task with ID 7, it becomes 8.
                        nullID++;
                    }


                    // Null tasks get neutral defaults: outline level 1, all flags false, zero
                    // duration and cost, and start, finish and baselines at the project start
                    // date.
                    t.VisibleID = t.ID = nullID;
                    t.OutlineLevel = 1;
                    t.OutlineLevelOriginal = t.OutlineLevel;
                    t.Marked = t.Milestone = t.Critical = t.HideBar = t.Rollup = t.Summary = (new MPPBool(mFile, false));
                    t.BaselineDuration = t.Duration = (new MPPDuration(mFile, 0, 0));
                    t.BaselineStart = t.BaselineFinish = t.Start = t.Finish = (new MPPDate(mFile, mFile.ProjectHeader.StartDate));
                    t.BaselineCost = t.Cost = new MPPCost(mFile, 0L);
                    t.Deadline = new MPPDate(mFile, DateTime.MinValue);
                    t.Name = ("");
                    t.Priority = (0);
                    t.Type = new MPPTaskType(0);
                    t.BaselineCost = t.Cost = new MPPCost(mFile, 0L);
                    t.ExternalTask = new MPPBool(mFile, false);
                    // The indexer assignment overwrites any entry already stored under this ID.
                    nullTasks[nullID] = t;


                    // Both maps keep the first task registered for a key; later tasks with the
                    // same unique ID or ID are not added.
                    if (mFile.TasksUniqueIDs.ContainsKey(t.UniqueID) == false)
                    {
                        mFile.TasksUniqueIDs.Add(t.UniqueID, t);
                    }
                    if (mFile.TasksIDs.ContainsKey(t.ID) == false)
                    {
                        mFile.TasksIDs.Add(t.ID, t);
                    }
                }
                else
                {
                    /*obtain id*/

                    bool mpp12 = mFile.IsFrom2013;
                    /*For mpp12 this is offset 0?*/
                    int idoffset = mpp12 ? 0 : 4;

                    t.OldUniqueID = (taskID);
                    // The ID offset is 0 for files flagged IsFrom2013 and 4 otherwise. The value
                    // is also copied into nullID so that following null rows are numbered after
                    // it.
                    t.VisibleID = t.ID = nullID = MPPUtility.getInt(data2, idoffset);
                    if (mFile.TasksUniqueIDs.ContainsKey(t.UniqueID) == false)
                    {
                        mFile.TasksUniqueIDs.Add(t.UniqueID, t);
                    }
                    if (mFile.TasksIDs.ContainsKey(t.ID) == false)
                    {
                        mFile.TasksIDs.Add(t.ID, t);
                    }

                    // Hyperlink fields come from var-data type 215 for this unique ID.
                    processHyperlinkData(t, taskVarData.getByteArray(taskID, 215));

                    // processTask14 fills the remaining task fields from both fixed rows, their
                    // meta and the var data. Start, duration, percent complete and the calendar
                    // used below depend on it.
                    processTask14(mFile, t, data2, data1, metaMSP12, metaMSP9, taskVarData, taskID);

                    // The task's own calendar is preferred. Otherwise the project calendar is used
                    // for both the status check and the variances.
                    if (t.TaskCalendar != null)
                    {
                        taskCal = t.TaskCalendar;
                    }
                    else
                    {
                        taskCal = projectCal;
                    }
                    // The checks run in order: 100 percent wins even for a future start. A task
                    // starting two days after the reference date is FUTURE_TASK. Otherwise the
                    // calendar projects the completed portion from the start, and the task is LATE
                    // only if that point falls before the reference date.
                    if (t.PercentComplete.Percent == 100)
                    {
                        t.Status.StatusType = (MPPStatusTypeEnum.COMPLETE);
                    }
                    else if (t.Start.Date > projectStartPlus24Hours)
                    {
                        t.Status.StatusType = (MPPStatusTypeEnum.FUTURE_TASK);
                    }
                    else
                    {
                        // AddDays receives the task start, the reference date, the duration and
                        // the percent complete; its result is compared with the reference date.
                        DateTime baseCalc = taskCal.AddDays((System.DateTime)t.Start, projectStart, t.Duration, t.PercentComplete);
                        if (baseCalc >= projectStart)
                        {
                            t.Status.StatusType = (MPPStatusTypeEnum.ON_SCHEDULE);
                        }
                        else
                        {
                            t.Status.StatusType = (MPPStatusTypeEnum.LATE);
                        }
                    }

                    // Both variances compare the current date with its baseline on the chosen
                    // calendar.
                    t.FinishVariance = (new MPPDurationVariance(mFile, t.Finish, t.BaselineFinish, taskCal, -1));
                    t.StartVariance = (new MPPDurationVariance(mFile, t.Start, t.BaselineStart, taskCal, -1));

                    // Cost1-3 use types 106-108 and Cost4-10 use 258-264. Each value is read
                    // through the outline-code lookup table values.
                    t.Cost1 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 106, mFile.Outline_Code.LookupTableValues)));
                    t.Cost2 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 107, mFile.Outline_Code.LookupTableValues)));
                    t.Cost3 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 108, mFile.Outline_Code.LookupTableValues)));
                    t.Cost4 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 258, mFile.Outline_Code.LookupTableValues)));
                    t.Cost5 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 259, mFile.Outline_Code.LookupTableValues)));
                    t.Cost6 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 260, mFile.Outline_Code.LookupTableValues)));
                    t.Cost7 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 261, mFile.Outline_Code.LookupTableValues)));
                    t.Cost8 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 262, mFile.Outline_Code.LookupTableValues)));
                    t.Cost9 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 263, mFile.Outline_Code.LookupTableValues)));
                    t.Cost10 = new MPPCost(mFile, MPPUtility.getDouble2(taskVarData.getArray(taskID, 264, mFile.Outline_Code.LookupTableValues)));

                    // Date1-10 use consecutive types 265-274, converted with getTimestamp.
                    t.Date1 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 265, mFile.Outline_Code.LookupTableValues)));
                    t.Date2 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 266, mFile.Outline_Code.LookupTableValues)));
                    t.Date3 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 267, mFile.Outline_Code.LookupTableValues)));
                    t.Date4 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 268, mFile.Outline_Code.LookupTableValues)));
                    t.Date5 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 269, mFile.Outline_Code.LookupTableValues)));
                    t.Date6 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 270, mFile.Outline_Code.LookupTableValues)));
                    t.Date7 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 271, mFile.Outline_Code.LookupTableValues)));
                    t.Date8 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 272, mFile.Outline_Code.LookupTableValues)));
                    t.Date9 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 273, mFile.Outline_Code.LookupTableValues)));
                    t.Date10 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 274, mFile.Outline_Code.LookupTableValues)));

                    // Each custom duration is read from a pair of var-data types. Duration1-3 use
                    // 103-105 with 183-185, and Duration4-10 use 275-281 with 337-343.
                    t.Duration1 = new MPPDuration(mFile, taskVarData.getArray(taskID, 103, 183, mFile.Outline_Code.LookupTableValues));
                    t.Duration2 = new MPPDuration(mFile, taskVarData.getArray(taskID, 104, 184, mFile.Outline_Code.LookupTableValues));
                    t.Duration3 = new MPPDuration(mFile, taskVarData.getArray(taskID, 105, 185, mFile.Outline_Code.LookupTableValues));
                    t.Duration4 = new MPPDuration(mFile, taskVarData.getArray(taskID, 275, 337, mFile.Outline_Code.LookupTableValues));
                    t.Duration5 = new MPPDuration(mFile, taskVarData.getArray(taskID, 276, 338, mFile.Outline_Code.LookupTableValues));
                    t.Duration6 = new MPPDuration(mFile, taskVarData.getArray(taskID, 277, 339, mFile.Outline_Code.LookupTableValues));
                    t.Duration7 = new MPPDuration(mFile, taskVarData.getArray(taskID, 278, 340, mFile.Outline_Code.LookupTableValues));
                    t.Duration8 = new MPPDuration(mFile, taskVarData.getArray(taskID, 279, 341, mFile.Outline_Code.LookupTableValues));
                    t.Duration9 = new MPPDuration(mFile, taskVarData.getArray(taskID, 280, 342, mFile.Outline_Code.LookupTableValues));
                    t.Duration10 = new MPPDuration(mFile, taskVarData.getArray(taskID, 281, 343, mFile.Outline_Code.LookupTableValues));

                    // Finish1-5 use every third type from 53 to 65, and Finish6-10 use the odd
                    // types 283-291. The matching Start fields use the type just before each
                    // Finish type.
                    t.Finish1 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 53, mFile.Outline_Code.LookupTableValues)));
                    t.Finish2 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 56, mFile.Outline_Code.LookupTableValues)));
                    t.Finish3 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 59, mFile.Outline_Code.LookupTableValues)));
                    t.Finish4 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 62, mFile.Outline_Code.LookupTableValues)));
                    t.Finish5 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 65, mFile.Outline_Code.LookupTableValues)));
                    t.Finish6 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 283, mFile.Outline_Code.LookupTableValues)));
                    t.Finish7 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 285, mFile.Outline_Code.LookupTableValues)));
                    t.Finish8 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 287, mFile.Outline_Code.LookupTableValues)));
                    t.Finish9 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 289, mFile.Outline_Code.LookupTableValues)));
                    t.Finish10 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 291, mFile.Outline_Code.LookupTableValues)));

                    // Number1-5 use types 87-91 and Number6-20 use 302-316, read directly as
                    // doubles without the lookup table.
                    t.Number1 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 87));
                    t.Number2 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 88));
                    t.Number3 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 89));
                    t.Number4 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 90));
                    t.Number5 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 91));
                    t.Number6 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 302));
                    t.Number7 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 303));
                    t.Number8 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 304));
                    t.Number9 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 305));
                    t.Number10 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 306));
                    t.Number11 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 307));
                    t.Number12 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 308));
                    t.Number13 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 309));
                    t.Number14 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 310));
                    t.Number15 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 311));
                    t.Number16 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 312));
                    t.Number17 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 313));
                    t.Number18 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 314));
                    t.Number19 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 315));
                    t.Number20 = new MPPNumber(mFile, taskVarData.getDouble(taskID, 316));

                    t.Start1 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 52, mFile.Outline_Code.LookupTableValues)));
                    t.Start2 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 55, mFile.Outline_Code.LookupTableValues)));
                    t.Start3 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 58, mFile.Outline_Code.LookupTableValues)));
                    t.Start4 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 61, mFile.Outline_Code.LookupTableValues)));
                    t.Start5 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 64, mFile.Outline_Code.LookupTableValues)));
                    t.Start6 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 282, mFile.Outline_Code.LookupTableValues)));
                    t.Start7 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 284, mFile.Outline_Code.LookupTableValues)));
                    t.Start8 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 286, mFile.Outline_Code.LookupTableValues)));
                    t.Start9 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 288, mFile.Outline_Code.LookupTableValues)));
                    t.Start10 = new MPPDate(mFile, MPPUtility.getTimestamp(taskVarData.getArray(taskID, 290, mFile.Outline_Code.LookupTableValues)));

                    // Every subproject entry is checked. If several share this unique ID, the last
                    // one's path and info remain on the task.
                    foreach (SubprojectInfo info in mFile.SubProjectsInfo.Values)
                    {
                        if (info.TaskUniqueId == t.UniqueID)
                        {
                            t.IsSubproject = true;
                            t.IsSubprojectLoaded = false;
                            t.SubprojectFile = info.SubProjectLocalPath;
                            t.SubPrjInfo = info;
                        }
                    }

                    // The parent's unique ID is a short at offset 142 for files flagged
                    // IsFrom2013, and at ASSIGNMENT_BASELINE_START otherwise. It is only recorded
                    // here; linking waits until every task has been registered.
                    int parentDataOffset = mpp12 ? 142 : ASSIGNMENT_BASELINE_START;
                    childTasks.Add(t.UniqueID, MPPUtility.getShort(data2, parentDataOffset));
                    /*check - we should always get the first task*/
                    if (mFile.ProjectHeader.IsFirst)
                    {
                        // Task 0 supplies the project priority, and StartSoon is set when its
                        // constraint is As Soon As Possible.
                        if (t.UniqueID == 0 && mFile.ProjectHeader.IsFirst)
                        {
                            mFile.ProjectHeader.Priority = (t.Priority);
                            mFile.ProjectHeader.StartSoon = (t.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE);
                        }

                        // IsFirst is cleared here, so only the first real task with a non-negative
                        // unique ID feeds the header dates below; later tasks skip this block.
                        if (t.UniqueID >= 0 && t.IsNull == false)
                        {
                            mFile.ProjectHeader.IsFirst = false;
                            // A header year before 1980 is treated as unset and replaced outright;
                            // otherwise the earlier start or later finish is kept.
                            if (mFile.ProjectHeader.StartDate.Year < 1980)
                            {
                                mFile.ProjectHeader.StartDate = t.Start.Date;
                            }
                            if (mFile.ProjectHeader.FinishDate.Year < 1980)
                            {
                                mFile.ProjectHeader.FinishDate = t.Finish.Date;
                            }

                            if (t.Start.Date.Ticks < mFile.ProjectHeader.StartDate.Ticks)
                            {
                                mFile.ProjectHeader.StartDate = t.Start.Date;
                            }
                            if (t.Finish.Date.Ticks > mFile.ProjectHeader.FinishDate.Ticks)
                            {
                                mFile.ProjectHeader.FinishDate = t.Finish.Date;
                            }

                            // Actual and baseline dates from the task count only if ValidateDate
                            // accepts them.
                            if (ValidateDate(t.ActualStart.Date) == true)
                            {
                                if (mFile.ProjectHeader.ActualStart.Year < 1980)
                                {
                                    mFile.ProjectHeader.ActualStart = t.ActualStart.Date;
                                }
                                else if (t.ActualStart.Date.Ticks < mFile.ProjectHeader.ActualStart.Ticks)
                                {
                                    mFile.ProjectHeader.ActualStart = t.ActualStart.Date;
                                }
                            }

                            // The baseline start defaults to the project start and is pulled
                            // earlier by either the project start or the task's baseline start.
                            if (mFile.ProjectHeader.BaselineStart.Year < 1980)
                            {
                                mFile.ProjectHeader.BaselineStart = mFile.ProjectHeader.StartDate;
                            }
                            else
                            {
                                if (mFile.ProjectHeader.StartDate.Ticks < mFile.ProjectHeader.BaselineStart.Ticks)
                                {
                                    mFile.ProjectHeader.BaselineStart = mFile.ProjectHeader.StartDate;
                                }
                            }

                            if (ValidateDate(t.BaselineStart.Date))
                            {
                                if (t.BaselineStart.Date.Ticks < mFile.ProjectHeader.BaselineStart.Ticks)
                                {
                                    mFile.ProjectHeader.BaselineStart = t.BaselineStart.Date;
                                }
                            }

                            if (ValidateDate(t.ActualFinish.Date))
                            {
                                if (mFile.ProjectHeader.ActualFinish.Year < 1980)
                                {
                                    mFile.ProjectHeader.ActualFinish = t.ActualFinish.Date;
                                }
                                else if (t.ActualFinish.Date.Ticks > mFile.ProjectHeader.ActualFinish.Ticks)
                                {
                                    mFile.ProjectHeader.ActualFinish = t.ActualFinish.Date;
                                }
                            }
                            // The baseline finish mirrors the baseline start but keeps the later
                            // value.
                            if (mFile.ProjectHeader.BaselineFinish.Year < 1980)
                            {
                                mFile.ProjectHeader.BaselineFinish = mFile.ProjectHeader.FinishDate;
                            }
                            else if (mFile.ProjectHeader.FinishDate.Ticks > mFile.ProjectHeader.BaselineFinish.Ticks)
                            {
                                mFile.ProjectHeader.BaselineFinish = mFile.ProjectHeader.FinishDate;
                            }
                            if (ValidateDate(t.BaselineFinish.Date))
                            {
                                if (t.BaselineFinish.Date.Ticks > mFile.ProjectHeader.BaselineFinish.Ticks)
                                {
                                    mFile.ProjectHeader.BaselineFinish = t.BaselineFinish.Date;
                                }
                            }
                        }
                    }
                }
            }
            // Parents are linked only when the parent's unique ID was registered. The child is
            // looked up by its own key, which every non-null task added above.
            foreach (DictionaryEntry item in childTasks)
            {
                if (mFile.TasksUniqueIDs.Contains(item.Value) == true)
                {
                    ((Task)mFile.TasksUniqueIDs[item.Key]).ParentTask = (Task)mFile.TasksUniqueIDs[item.Value];
                }
            }

            /*NOW resort with IDs*/
            taskComparer = new TaskComparer();
            // AllTasks was filled in unique-ID order. It is re-sorted with TaskComparer after all
            // tasks and parents are set.
            mFile.AllTasks.Sort(taskComparer);

            // SetNulls runs after sorting and linking, so it sees the final task list.
            SetNulls(mFile);


            // The task with unique ID 0 gets the project's ProjectTab as its name, replacing any
            // name read from its row.
            if (mFile.TasksUniqueIDs.Contains(0))
            {
                ((Task)mFile.TasksUniqueIDs[0]).Name = (mFile.ProjectHeader.ProjectTab);
            }

        }

    } /*class*/

}/*namespace*/
