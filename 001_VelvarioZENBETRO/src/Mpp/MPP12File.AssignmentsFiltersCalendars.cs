using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Drawing;
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Steps of process() for MPP12 files. MPP12 files keep constraints, assignments (142-byte
    /// rows), the view block ("   212") and the sub-project list in the same layout as MPP9
    /// files, and calendars as MPP14 files do, so these steps read them as the MPP9 and MPP14
    /// readers do.
    /// </summary>
    internal partial class MPP12File
    {
        private struct FLAGS
        {
            internal static Int32 DELETED_NULL = 6;
            internal static Int32 NULL = 4;
            internal static Int32 DELETED_NORMAL = 2;
        }

        /// <summary>
        /// Set by process_212_CGrouping: grouping rows of 10-byte meta items are laid out as in
        /// MPP12 files.
        /// </summary>
        private bool from12;

        /// <summary>
        /// Makes task IDs unique (a repeated ID moves up past the IDs already taken) and puts the
        /// tasks in ID order.
        /// </summary>
        private void SetID()
        {
            SortedList ids = new SortedList();
            bool goodOrder;
            do
            {
                ids.Clear();
                goodOrder = true;
                foreach (Task t in mFile.AllTasks)
                {
                    if (!ids.Contains(t.ID))
                        ids.Add(t.ID, t);
                }
                foreach (Task t in mFile.AllTasks)
                {
                    while (ids.Contains(t.ID) && (Task)ids[t.ID] != t)
                    {
                        t.ID++;
                        goodOrder = false;
                    }
                }
            } while (!goodOrder);
            mFile.AllTasks.Sort(new TaskComparer());
            mFile.TasksIDs = new SortedList();
            foreach (Task t in mFile.AllTasks)
            {
                if (!mFile.TasksIDs.ContainsKey(t.ID))
                    mFile.TasksIDs.Add(t.ID, t);
            }
        }

        private void processResourceData(MPPFile file, DirectoryEntry projectDir, Var2Data outlineCodeVarData, SortedList calendarMap)
        {
            MPP9File.processResourceData(file, projectDir, calendarMap, 12, 2, 3, RESOURCE_RTF_NOTES);
        }

        private void processBaselineTaskSplits(MPPFile file, byte[] data, System.Int32 taskId)
        {
            if (data == null)
            {
                return;
            }

            System.Int32 count = MPPUtility.getShort(data, 0);
            System.Int32 dataPosition = 16;
            System.DateTime finish;

            for (System.Int32 loop = 0; loop < count; loop++)
            {
                System.DateTime start = MPPUtility.getTimestamp(data, dataPosition);
                finish = MPPUtility.getTimestamp(data, dataPosition + 8);
                if (finish > start)
                {
                    file.BaselineTaskSplits.Add(new MPXTaskSplit(taskId, start, finish));
                }
                dataPosition += 12;
            }
        }

        private void processHyperlinkData(Task task, byte[] data)
        {
            if (data == null)
            {
                return;
            }

            System.Int32 firstVarLen, nextVar;
            Regex hrefRegex;
            hrefRegex = new Regex("^((mailto|https?|ftp|gopher|telnet|file):((//)|(\\\\\\\\)|())+[\\w\\d:#@%/;$()~_?\\+-=\\\\\\.&]*)");

            firstVarLen = 12;
            nextVar = firstVarLen;
            //A. Read first var.
            nextVar = nextVar + 12;
            System.String FirstString = MPPUtility.getUnicodeString(data, nextVar);
            nextVar = nextVar + ((FirstString.Length + 1) * 2);
            //B. Read second var.
            nextVar = nextVar + 12;
            System.String secondString = MPPUtility.getUnicodeString(data, nextVar);
            nextVar = nextVar + ((secondString.Length + 1) * 2);
            //C. Read third var.
            nextVar = nextVar + 12;
            System.String thirdString = MPPUtility.getUnicodeString(data, nextVar);

            if (MPPUtility.getByte(data, 16) != 1)
            {
                task.Hyperlink = FirstString;
                task.HyperlinkAddress = secondString;
                task.HyperlinkSubAddress = thirdString;
            }
            if (MPPUtility.getByte(data, 16) == 1)
            {
                task.Hyperlink = secondString;
                task.HyperlinkAddress = FirstString;
                task.HyperlinkSubAddress = thirdString;
            }
            if (task.Hyperlink.Length == 0)
            {
                task.Hyperlink = task.HyperlinkAddress;
            }
            task.HyperlinkHref = task.HyperlinkSubAddress == null || task.HyperlinkSubAddress == "" ? task.HyperlinkAddress : task.HyperlinkAddress + "#" + task.HyperlinkSubAddress;
            // Flag the url if it looks dangerous
            if (!hrefRegex.IsMatch(task.HyperlinkHref))
            {
                task.isHyperlinkHrefDangerous = true;
            }
        }

        private void processHyperlinkData(Resource resource, byte[] data)
        {
            if (data == null)
            {
                return;
            }

            System.Int32 firstVarLen, nextVar;
            Regex hrefRegex;
            hrefRegex = new Regex("^((mailto|https?|ftp|gopher|telnet|file|notes|ms-help):((//)|(\\\\\\\\)|())+[\\w\\d:#@%/;$()~_?\\+-=\\\\\\.&]*)");

            firstVarLen = 12;
            nextVar = firstVarLen;
            //A. Read first var.
            nextVar = nextVar + 12;
            System.String FirstString = MPPUtility.getUnicodeString(data, nextVar);
            nextVar = nextVar + ((FirstString.Length + 1) * 2);
            //B. Read second var.
            nextVar = nextVar + 12;
            System.String secondString = MPPUtility.getUnicodeString(data, nextVar);
            nextVar = nextVar + ((secondString.Length + 1) * 2);
            //C. Read third var.
            nextVar = nextVar + 12;
            System.String thirdString = MPPUtility.getUnicodeString(data, nextVar);

            if (MPPUtility.getByte(data, 16) != 1)
            {
                resource.Hyperlink = FirstString;
                resource.HyperlinkAddress = secondString;
                resource.HyperlinkSubAddress = thirdString;
            }
            if (MPPUtility.getByte(data, 16) == 1)
            {
                resource.Hyperlink = secondString;
                resource.HyperlinkAddress = FirstString;
                resource.HyperlinkSubAddress = thirdString;
            }
            if (resource.Hyperlink.Length == 0)
            {
                resource.Hyperlink = resource.HyperlinkAddress;
            }
            resource.HyperlinkHref = resource.HyperlinkSubAddress == null || resource.HyperlinkSubAddress == "" ? resource.HyperlinkAddress : resource.HyperlinkAddress + "#" + resource.HyperlinkSubAddress;
            // Flag the url if it looks dangerous
            if (!hrefRegex.IsMatch(resource.HyperlinkHref))
            {
                resource.isHyperlinkHrefDangerous = true;
            }
        }

        private bool getDurationEstimated(System.Int32 type)
        {
            return (type & DURATION_CONFIRMED_MASK) != 0 ? true : false;
        }

        private void processConstraintData(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry constraints = (DirectoryEntry) projectDir.getEntry("TBkndCons");
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) constraints.getEntry("FixedMeta"))), 10);
            FixedData fixedData = new FixedData(20, new DocumentInputStream(((DocumentEntry) constraints.getEntry("FixedData"))));
            DocumentInputStream dis = new DocumentInputStream(((DocumentEntry) constraints.getEntry("FixedMeta")));
            byte[] metaDataBytes = new byte[dis.Length];
            dis.Read(metaDataBytes, 0, metaDataBytes.Length);
            System.Int32 constraintCount = MPPUtility.getInt(metaDataBytes, 8);

            byte[] data;
            System.Int32 index = 0;
            System.Int32 offset;
            System.Int32 key1;
            System.Int32 key2;
            for (int loop = 0; loop < constraintCount; loop++)
            {
                byte[] metaData = fixedMeta.getByteArrayValue(loop);
                System.Int32 metaData2 = MPPUtility.getInt(metaData, 0);

                if (metaData2 == 0)
                {
                    offset = MPPUtility.getInt(metaData, 4);
                    index = fixedData.getIndexFromOffset(offset);
                    if (index == -1)
                    {
                        continue;
                    }
                    data = fixedData.getByteArrayValue(index);
                    if (data[3] != 0)
                    {
                        int xor1 = data[3];
                        for (int xorLoop = 0; xorLoop < data.Length; xorLoop++)
                        {
                            data[xorLoop] = (byte)(data[xorLoop] ^ xor1);
                        }

                    }


                    key1 = MPPUtility.getInt(data, 4);
                    key2 = MPPUtility.getInt(data, 8);
                    if (key1 == key2)
                    {
                        // Bad data!
                        continue;
                    }
                    Task task1 = (file.getTaskByUniqueID(key1));
                    Task task2 = (file.getTaskByUniqueID(key2));
                    if (task1 == null || task2 == null)
                    {
                        // If we are missing either task then we can't build the relation!
                        continue;
                    }
                    MPPRelation pr;
                    MPPRelation sr;
                    System.Int32 type = MPPUtility.getShort(data, 12);
                    pr = task2.addPredecessor(task1, file);
                    pr.Type = (RelationEnum) type;
                    pr.Duration = new MPPDuration(file, MPPUtility.getInt(data, 16), MPPUtility.getShort(data, 14));

                    sr = task1.addSuccessor(task2, file);
                    sr.Type = (RelationEnum) type;
                    sr.Duration = new MPPDuration(file, MPPUtility.getInt(data, 16), MPPUtility.getShort(data, 14));

                }
            }
        }

        private void processAssignmentData(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry assignDir = (DirectoryEntry) projectDir.getEntry("TBkndAssn");
            FixedMeta fileMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedMeta"))), 34);
            FixedData fileData = new FixedData(142, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedData"))));
            VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("VarMeta"))), 12);
            Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("Var2Data"))));
            System.Int32 assignCount = fileData.ItemCount;

            byte[] data;
            System.Int32 assignID, taskID, resourceID;
            Task matchingTask;
            Resource matchingResource;
            ResourceAssignment assign;
            MPXCalendar cal = null;
            bool noTimephasedData = true;
            System.Int32 xor = 0;

            for (System.Int32 loop = 0; loop < assignCount; loop++)
            {
                data = fileData.getByteArrayValue(loop);
                if (data[3] != 0)
                {
                    xor = data[3];
                }

                if (xor != 0)
                {
                    for (int xorLoop = 0; xorLoop < data.Length; xorLoop++)
                    {
                        data[xorLoop] = (byte)(data[xorLoop] ^ xor);
                    }

                }

                assignID = MPPUtility.getInt(data, 0);
                if (varMeta.m_table.ContainsKey(assignID))
                {
                    taskID = MPPUtility.getInt(data, 4);
                    resourceID = MPPUtility.getInt(data, 8);
                    matchingTask = file.getTaskByUniqueID(taskID);
                    matchingResource = file.getResourceByUniqueID(resourceID);
                    if (matchingTask != null && !matchingTask.IsNull)
                    {
                        if (matchingResource != null)
                        {
                            assign = matchingTask.addResourceAssignment(matchingResource);
                            matchingResource.addResourceAssignment(assign);
                            if (matchingResource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                            {
                                cal = matchingResource.ResourceCalendar;
                            }
                            else
                            {
                                cal = file.GetProjectCalendar();
                            }
                        }
                        else
                        {
                            assign = matchingTask.addResourceAssignment();
                            cal = file.GetProjectCalendar();
                        }

                        assign.AssignmentUniqueID = assignID;
                        assign.LinkedFields = new MPPBool(file, false);
                        assign.Cost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_COST));
                        assign.ActualCost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_COST));
                        assign.BaselineCost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_COST));

                        assign.Work = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_WORK), assign.Resource);
                        assign.ActualWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_WORK), assign.Resource);
                        assign.BaselineWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_WORK), assign.Resource);

                        if (matchingTask.Work.Work == 0)
                        {
                            if (matchingResource == null || matchingResource.IsWork())
                            {
                                assign.Work = new MPPWork(file, matchingTask.Work.Work);
                            }
                        }

                        assign.Start = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_START));
                        assign.BaselineStart = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_START));
                        if (matchingTask.PercentComplete.Percent > 0)
                        {
                            assign.ActualStart = new MPPDate(file, assign.Start.Date);
                        }

                        assign.Finish = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_FINISH));
                        assign.BaselineFinish = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_FINISH));
                        if (matchingTask.PercentComplete.Percent == 100)
                        {
                            assign.ActualFinish = new MPPDate(file, assign.Finish.Date);
                        }

                        assign.Units = new MPPPercent(file, MPPUtility.getDouble(data, ASSIGNMENT_UNITS) / 100.0);
                        assign.AssignmentPeakUnits = assign.Units.Percent;

                        assign.resumeDate = MPPUtility.getTimestamp(data, ASSIGNMENT_RESUME_DATE);

                        assign.Calendar = cal;
                        assign.dataPast = var2Data.getByteArray(assignID, ASSIGNMENT_DATA_PAST_KEY);
                        assign.dataRemaining = var2Data.getByteArray(assignID, ASSIGNMENT_DATA_REMAINING_KEY);

                        byte[] createdTimephased = var2Data.getByteArray(assignID, ASSIGNMENT_DATA_CREATED_KEY);
                        if (createdTimephased != null && createdTimephased.Length >= 30)
                        {
                            assign.Created = new MPPDate(file, MPPUtility.getTimestamp(createdTimephased, 24));
                        }
                        assign.Notes = var2Data.getString(assignID, ASSIGNMENT_RTF_NOTES_KEY);
                        if (assign.Notes == null)
                        {
                            assign.Notes = "";
                        }
                        assign.NotesText = file.GetNotesText(assign.Notes);

                        bool matchingTaskFixedData2 = false;
                        if (fileMeta.ItemCount > (loop - 1))
                        {
                            data = fileMeta.getByteArrayValue(loop);
                            if (data != null)
                            {
                                matchingTaskFixedData2 = data[8] > 10 ? true : false;
                            }
                        }

                        MPPWorkContourEnum workContour = MPPWorkContourEnum.FLAT;
                        if (!matchingTaskFixedData2)
                        {
                            if (assign.dataRemaining != null && assign.dataRemaining.Length > 28)
                            {
                                workContour = (MPPWorkContourEnum) MPPUtility.getByte(assign.dataRemaining, 28);
                            }
                        }
                        else
                        {
                            workContour = MPPWorkContourEnum.CONTOURED;

                        }
                        assign.WorkContour = new MPPWorkContour(file, workContour);


                        if ((assign.dataPast != null && assign.dataPast.Length > 0) || (assign.dataRemaining != null && assign.dataRemaining.Length > 0))
                        {
                            noTimephasedData = false;
                        }
                        processTimePhasedData(file, assign);

                        if (!file.AssignmentsByAssignID.ContainsKey(assignID))
                        {
                            file.AssignmentsByAssignID.Add(assignID, assign);
                        }
                    }
                }
            }

            if (noTimephasedData)
            {
                foreach (ResourceAssignment assignment in file.AllResourceAssignments)
                {
                    if (assignment.Task != null && !assignment.Task.IsNull && assignment.Resource != null)
                    {
                        if ((assignment.dataPast == null && assignment.dataRemaining == null) ||
                            !assignment.Resource.IsWork())
                        {
                            mFile.ProjectHeader.StartDate = mFile.getTaskByUniqueID(0).Start.Date;
                            mFile.ProjectHeader.FinishDate = mFile.getTaskByUniqueID(0).Finish.Date;

                            if (assignment.Resource.IsWork())
                            {
                                assignment.TPDList.Add(new TPD((System.Int32) (assignment.Work.Work * 60), (System.Int32) (assignment.Work.Work * 60), 0, 0, 1.0, false, assignment.Calendar, assignment, assignment.Resource));
                            }
                        }
                    }
                }
            }
        }

        private void processTimePhasedData(MPPFile file, ResourceAssignment assign)
        {
            byte[] dataPast = assign.dataPast;
            byte[] dataRemaining = assign.dataRemaining;
            System.DateTime assignStart = assign.Start.Date;
            System.DateTime assignResumeDate = assign.resumeDate;
            MPXCalendar cal = assign.Calendar;
            Resource resource = assign.Resource;
            if (assign.Task.TaskCalendar != null)
            {
                cal = assign.Task.TaskCalendar;
            }

            System.Int32 count;
            System.Int32 startIndex;
            System.DateTime currentDate, lastDate;
            System.Double rate = 0;
            System.Int32 timeRateSetFrom = 0;
            System.Int32 timeRateSetTo = 0;
            System.Int32 currentWork = 0;
            System.Int32 lastWork = 0;
            if (dataPast != null && dataPast.Length >= 2)
            {
                count = MPPUtility.getShort(dataPast, 0);
                startIndex = 36;
                currentDate = assignStart;
                lastDate = assignStart;

                for (System.Int32 loop = 0; loop < count; loop++)
                {
                    timeRateSetTo = MPPUtility.getInt(dataPast, startIndex + 16) / 80;
                    if (timeRateSetTo != timeRateSetFrom)
                    {
                        currentWork = (System.Int32) (MPPUtility.getDouble(dataPast, startIndex + 0) / 1000);
                        if (currentWork > lastWork)
                        {
                            rate = (currentWork - lastWork) / (double) ((timeRateSetTo - timeRateSetFrom));
                        }
                        else
                        {
                            rate = 0;
                        }

                        if (rate == 0)
                        {
                            currentDate = cal.GetDate(assignStart, timeRateSetFrom);
                            lastDate = cal.GetDate(currentDate, timeRateSetTo - timeRateSetFrom);
                            lastDate = cal.getNextWorkingDate(lastDate);
                            assign.Task.Splits.Add(currentDate);
                            assign.Task.Splits.Add(lastDate);
                        }
                        else if (assign.Work.Work > 0 && assign.Task.Work.Work > 0)
                        {
                            assign.TPDList.Add(new TPD(timeRateSetTo, currentWork, timeRateSetFrom, lastWork, rate, true, cal, assign, resource));
                        }
                        lastWork = currentWork;
                        timeRateSetFrom = timeRateSetTo;
                    }
                    startIndex = startIndex + 20;
                }
            }
            if (dataRemaining == null || dataRemaining.Length < 2)
            {
                return;
            }

            count = MPPUtility.getShort(dataRemaining, 0);
            if (count == 0)
            {
                timeRateSetTo = MPPUtility.getInt(dataRemaining, 24) / 80;
                if (timeRateSetTo != 0)
                {
                    currentWork = (System.Int32) (MPPUtility.getDouble(dataRemaining, 16) / 1000);
                    rate = currentWork / (double) timeRateSetTo;
                    if (rate != 0 && assign.Work.Work > 0 && assign.Task.Work.Work > 0)
                    {
                        assign.TPDList.Add(new TPD(timeRateSetTo, currentWork, 0, 0, rate, false, cal, assign, resource));
                    }
                }
            }
            else
            {
                currentDate = assignResumeDate;
                lastDate = assignResumeDate;
                startIndex = 44;
                timeRateSetTo = 0;
                timeRateSetFrom = 0;
                lastWork = 0;

                for (System.Int32 loop = 0; loop < count; loop++)
                {
                    timeRateSetTo = MPPUtility.getInt(dataRemaining, startIndex + 24) / 80;
                    if (timeRateSetTo != timeRateSetFrom)
                    {
                        currentWork = (System.Int32) (MPPUtility.getDouble(dataRemaining, startIndex) / 1000);
                        if (currentWork > lastWork)
                        {
                            rate = (currentWork - lastWork) / (double) ((timeRateSetTo - timeRateSetFrom));
                        }
                        else
                        {
                            rate = 0;
                        }

                        if (rate == 0)
                        {
                            currentDate = cal.GetDate(assignResumeDate, timeRateSetFrom);
                            lastDate = cal.GetDate(currentDate, timeRateSetTo - timeRateSetFrom);
                            lastDate = cal.getNextWorkingDate(lastDate);
                            //using splits
                            assign.Task.Splits.Add(currentDate);
                            assign.Task.Splits.Add(lastDate);
                        }
                        else if (assign.Work.Work > 0 && assign.Task.Work.Work > 0)
                        {
                            assign.TPDList.Add(new TPD(timeRateSetTo, currentWork, timeRateSetFrom, lastWork, rate, false, cal, assign, resource));
                        }
                        lastWork = currentWork;
                        timeRateSetFrom = timeRateSetTo;
                    }
                    startIndex = startIndex + 28;
                }
            }
            if (assign.Resource != null)
            {
                if ((assign.dataPast == null && assign.dataRemaining == null) ||
                    !assign.Resource.IsWork())
                {
                    mFile.ProjectHeader.StartDate = mFile.getTaskByUniqueID(0).Start.Date;
                    mFile.ProjectHeader.FinishDate = mFile.getTaskByUniqueID(0).Finish.Date;

                    if (assign.Resource.IsWork()) return;
                    assign.TPDList.Add(new TPD((System.Int32) (assign.Task.Duration.Duration * 8 * 60), (System.Int32) (assign.Work.Work * 60), 0, 0, (double) assign.Units.Percent / 100.0 / 8.0 / (double) assign.Task.Duration.Duration, false, cal, assign, resource));
                }
            }

        }

        private void processAssignmentRPData(MPPFile file, DirectoryEntry projectDir)
        {
            Task summary = new Task();

            System.Int32 tableNumber = 2;
            System.Int32 assignCount;
            byte[] data;
            System.Int32 assignID, taskID, resourceID;
            Task matchingTask;
            Resource matchingResource;
            ResourceAssignment assign;
            MPXCalendar cal = null;
            System.Int32 xor = 0;

            System.Int32 numberStart = 10485760;
            System.Int32 numberStep = 4194304;

            SortedList resourcePoolArray;
            System.Int32 index;
            System.Int32 varDataKey;

            summary.OutlineLevel = 1;
            summary.Summary = new MPPBool(file, true);
            summary.ID = -1;
            summary.UniqueID = 1;
            summary.ParentTask = (file.getTaskByUniqueID(0));
            summary.PercentComplete = new MPPPercent(file, 0);
            summary.IsNull = false;
            summary.Name = "0";

            foreach (ResourcePoolInfo currentpool in file.ResourcePoolColl.Values)
            {
                tableNumber = currentpool.ID + 1;

                DirectoryEntry assignDir = (DirectoryEntry) projectDir.getEntry("TBkndAssn" + tableNumber);
                if (assignDir != null)
                {
                    FixedMeta fileMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedMeta"))), 34);
                    FixedData fileData = new FixedData(142, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedData"))));
                    VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("VarMeta"))), 12);
                    Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("Var2Data"))));
                    assignCount = fileData.ItemCount;

                    for (index = 0; index < assignCount; index++)
                    {
                        data = fileData.getByteArrayValue(index);

                        if (data[3] != 0)
                        {
                            xor = data[3];
                        }

                        if (xor != 0)
                        {
                            for (int xorLoop = 0; xorLoop < data.Length; xorLoop++)
                            {
                                data[xorLoop] = (byte)(data[xorLoop] ^ xor);
                            }

                        }
                        assignID = MPPUtility.getInt(data, 0);
                        if (varMeta.m_table.ContainsKey(assignID))
                        {
                            taskID = MPPUtility.getInt(data, 4);
                            resourceID = MPPUtility.getInt(data, 8);

                            matchingTask = new Task();
                            matchingTask.ID = -1;
                            matchingTask.VisibleID = taskID;
                            matchingTask.UniqueID = numberStart + taskID;
                            matchingTask.PercentComplete = new MPPPercent(file, 0);
                            matchingTask.Summary = new MPPBool(file, false);
                            matchingTask.ParentFile = file;
                            matchingTask.ParentTask = summary;
                            matchingTask.IsNull = false;
                            matchingTask.Name = "";
                            matchingTask.OutlineLevel = 2;

                            try
                            {
                                resourcePoolArray = (SortedList) varMeta.m_table[assignID];

                                varDataKey = (System.Int32) resourcePoolArray[106];

                                if (var2Data.m_map.Contains(varDataKey))
                                {
                                    byte[] b2Data = (byte[]) var2Data.m_map[varDataKey];
                                    matchingTask.Name = MPPUtility.getUnicodeString(b2Data);
                                }

                                //additional TPD data:
                                varDataKey = (System.Int32) resourcePoolArray[107];

                                if (var2Data.m_map.Contains(varDataKey))
                                {
                                    byte[] b2Data = (byte[]) var2Data.m_map[varDataKey];
                                    MPPUtility.getUnicodeString(b2Data);
                                }
                            }
                            catch (System.Exception)
                            {
                            }


                            matchingResource = file.getResourceByUniqueID(resourceID);
                            if (matchingTask != null && !matchingTask.IsNull)
                            {
                                if (matchingResource != null)
                                {
                                    assign = matchingTask.addResourceAssignment(matchingResource);
                                    matchingResource.addResourceAssignment(assign);
                                    if (matchingResource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                                    {
                                        cal = matchingResource.ResourceCalendar;
                                    }
                                    else
                                    {
                                        cal = file.GetProjectCalendar();
                                    }
                                }
                                else
                                {
                                    assign = matchingTask.addResourceAssignment();
                                    cal = file.GetProjectCalendar();
                                }

                                assign.AssignmentUniqueID = assignID;

                                assign.Cost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_COST));
                                assign.ActualCost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_COST));
                                assign.BaselineCost = new MPPCost(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_COST));

                                assign.Work = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_WORK), assign.Resource);
                                assign.ActualWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_WORK), assign.Resource);
                                assign.BaselineWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_WORK), assign.Resource);

                                assign.Task.Work = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_WORK));
                                assign.Start = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_START));
                                assign.BaselineStart = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_START));
                                if (matchingTask.PercentComplete.Percent > 0)
                                {
                                    assign.ActualStart = new MPPDate(file, assign.Start.Date);
                                }

                                assign.Finish = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_FINISH));
                                assign.BaselineFinish = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_FINISH));
                                if (matchingTask.PercentComplete.Percent == 100)
                                {
                                    assign.ActualFinish = new MPPDate(file, assign.Finish.Date);
                                }

                                assign.Units = new MPPPercent(file, MPPUtility.getDouble(data, ASSIGNMENT_UNITS) / 100.0);
                                assign.AssignmentPeakUnits = assign.Units.Percent;
                                assign.resumeDate = MPPUtility.getTimestamp(data, ASSIGNMENT_RESUME_DATE);

                                assign.Calendar = cal;


                                assign.dataPast = var2Data.getByteArray(assignID, 9);
                                assign.dataRemaining = var2Data.getByteArray(assignID, 7);


                                byte[] createdTimephased = var2Data.getByteArray(assignID, ASSIGNMENT_DATA_CREATED_KEY);
                                if (createdTimephased != null && createdTimephased.Length >= 30)
                                {
                                    assign.Created = new MPPDate(file, MPPUtility.getTimestamp(createdTimephased, 24));
                                }

                                bool matchingTaskFixedData2 = false;
                                if (fileMeta.ItemCount > (index - 1))
                                {
                                    data = fileMeta.getByteArrayValue(index);
                                    if (data != null)
                                    {
                                        matchingTaskFixedData2 = data[8] > 10 ? true : false;
                                    }
                                }

                                MPPWorkContourEnum workContour = MPPWorkContourEnum.FLAT;
                                if (!matchingTaskFixedData2)
                                {
                                    if (assign.dataRemaining != null && assign.dataRemaining.Length > 28)
                                    {
                                        workContour = (MPPWorkContourEnum) MPPUtility.getByte(assign.dataRemaining, 28);
                                    }
                                }
                                else
                                {
                                    workContour = MPPWorkContourEnum.CONTOURED;

                                }
                                assign.WorkContour = new MPPWorkContour(file, workContour);


                                processTimePhasedData(file, assign);

                                System.DateTime projectStart = file.ProjectHeader.StartDate;
                                if (projectStart.Year < 1980)
                                {
                                    file.ProjectHeader.StartDate = assign.Start.Date;
                                }

                                System.DateTime projectFinish = file.ProjectHeader.FinishDate;
                                if (projectFinish.Year < 1980)
                                {
                                    file.ProjectHeader.FinishDate = assign.Finish.Date;
                                }


                                System.DateTime startDate = assign.Start.Date;
                                if (startDate.Ticks < file.ProjectHeader.StartDate.Ticks)
                                    file.ProjectHeader.StartDate = assign.Start.Date;
                                if (assign.Finish.Date.Ticks > file.ProjectHeader.FinishDate.Ticks)
                                    file.ProjectHeader.FinishDate = assign.Finish.Date;
                            }
                        }
                    }
                    numberStart += numberStep;
                }
                tableNumber++;
            }
        }

        private void reprocessResourceRPWork(MPPFile file)
        {
            foreach (Resource resource in file.AllResources)
            {
                if (resource.IsNull)
                    continue;

                MPPWork work = new MPPWork(file, 0L);
                MPPWork actualWork = new MPPWork(file, 0L);
                foreach (ResourceAssignment assignment in resource.ResourceAssignments)
                {
                    actualWork += assignment.ActualWork;
                    work += assignment.Work;
                }

                resource.Work = new MPPWork(file, work.Work);
                resource.RemainingWork = new MPPWork(file, work.Work - actualWork.Work);
                resource.RegularWork = new MPPWork(file, work.Work);

            }
        }

        private void process_212_CEdl(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry currentDir;
            byte[] data, data2;
            Var2Data var2Data;
            VarMeta varMeta;
            System.Int32 loop, index;
            System.Collections.SortedList localMap;
            System.Int32 activeViewForAll = -2;

            currentDir = (DirectoryEntry) projectDir.getEntry("CEdl");

            varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) currentDir.getEntry("VarMeta"))), 12);
            var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) currentDir.getEntry("Var2Data"))));
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) currentDir.getEntry("FixedMeta"))), 10, true);
            FixedData fixedData = new FixedData(fixedMeta, new DocumentInputStream(((DocumentEntry) currentDir.getEntry("FixedData"))));
            fixedData.Decode(file);
            //Examine where active filter for allFilters!

            System.Boolean filterWasDefined = false;
            for (loop = fixedData.ItemCount - 1; loop >= 0; loop--)
            {
                data = fixedData.getByteArrayValue(loop);
                MPPUtility.Decrypt(file, data, true);
                if (data.Length > 129)
                {
                    int filterID = MPPUtility.getByte(data, 128);
                    if (filterID > 0)
                    {
                        activeViewForAll = filterID;
                        filterWasDefined = true;
                        break;
                    }
                }
            }

            foreach (Filter filter in file.Filters)
            {

                if (activeViewForAll == filter.ID)
                {
                    file.DefaultFilterName = filter.Name;
                    if (!filterWasDefined)
                        break;
                    break;
                }
            }


            for (loop = 0; loop < var2Data.m_map.Count; loop++)
            {
                data = (byte[]) var2Data.m_map.GetByIndex(loop);

                localMap = new System.Collections.SortedList();
                index = 16;
                while (index < data.Length - 12)
                {
                    System.Int32 blockLength = MPPUtility.getInt(data, index);
                    System.Int32 blockType = MPPUtility.getInt(data, index + 4);
                    if (blockLength < 0 || blockLength > data.Length - index - 12)
                    {
                        break;
                    }
                    if (blockLength % 2 == 1)
                    {
                        blockLength++;
                    }
                    blockLength += 12;
                    if ((index + blockLength) > data.Length)
                    {
                        break;
                    }
                    byte[] block = new byte[blockLength];
                    System.Array.Copy(data, index, block, 0, blockLength);
                    index = index + blockLength;
                    if (!localMap.Contains(blockType))
                    {
                        localMap.Add(blockType, block);
                    }
                }

                if (localMap.Contains(641728565))
                {
                    file.DefaultVisibleItems = new System.Collections.ArrayList();
                    data2 = (byte[]) localMap[641728565];
                    int visibleItemsBlockLength = MPPUtility.getInt(data2);
                    int visibleColumnCount = (visibleItemsBlockLength - 12) / 4;
                    if (data.Length >= visibleItemsBlockLength && data2.Length >= visibleItemsBlockLength && visibleColumnCount > 0)
                    {
                        for (index = 0; index < visibleColumnCount; index++)
                        {
                            file.DefaultVisibleItems.Add(MPPUtility.getInt(data2, 12 + (index * 4)));
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Builds filters from the CFilter directory in two passes. The fixed records give ID, name
		/// and menu flag; the variable records give the rules, but only for IDs the first pass
		/// kept.
		/// </summary>
		private void process_212_CFilter(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry filterDir = (DirectoryEntry) projectDir.getEntry("CFilter");
			byte[] data;
			byte[] metaData;
			int itemHeaderOffset;
			int itemHeaderSkip;
			Hashtable filters = new Hashtable();
			
			
			FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) filterDir.getEntry("FixedMeta"))), 9);
			FixedData fixedData = new FixedData(110, new DocumentInputStream(((DocumentEntry) filterDir.getEntry("FixedData"))));
			fixedData.Decode(file);
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) filterDir.getEntry("VarMeta"))), 12);
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) filterDir.getEntry("Var2Data"))));
			
			for (int loop = 0; loop < fixedData.ItemCount; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop);
				
				// If the meta data says it's deleted, skip
				if (metaData == null)
					continue;
				
				// Records are decrypted in place before any field is read. The length check below
				// applies to the decrypted buffer.
				MPPUtility.Decrypt(file, data, true);
				
				if (data.Length >= 110)
				{
					// All bits of mask 23 must be set. A value of exactly 31 also marks the filter
					// as shown in the menu.
					if ((metaData[8] & 23) == 23)
					{
						Filter filter = new Filter();
						filter.ID = MPPUtility.getShort(data, 0);
						filter.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));
						if (filter.Name == "")
							continue;
						if (metaData[8] == 31)
							filter.ShowInMenu = true;
						else
							filter.ShowInMenu = false;
						
						// When IDs repeat, the first record wins and later ones are dropped.
						if (!(filters.Contains(filter.ID)))
							filters.Add(filter.ID, filter);
					}
				}
			}
			
			itemHeaderOffset = 20;
			itemHeaderSkip = 80;
			for (int loop = 0; loop < var2Data.m_map.Count; ++loop)
			{
				data = (byte[]) var2Data.m_map.GetByIndex(loop);
				
				int id = MPPUtility.getShort(data, 0);
				Filter filter = (Filter) filters[id];
				
				if (filter == null)
					continue;
				
				int rules = MPPUtility.getShort(data, 14);
				
				// The class name string sits just past the rule blocks, at 20 + rules * 80. With 3
				// rules it starts at byte 260. Rule text strings use the same base.
				String xx = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip);
				ClassType type = xx == "tasks" ? ClassType.TASK : xx == "resources" ? ClassType.RESOURCE : ClassType.NONE;
				
				if (type == ClassType.NONE)
					continue;
				
				filter.Type = type;
				// The filter is registered before its rules are read, so it is listed even if it
				// has no rows.
				file.addFilter(filter);
				
				
				// prime the first rule
				Filter.Row dr = null;
				Filter.ColumnTypes columnType = Filter.ColumnTypes.NONE;
				
				for (int rule = 0; rule < rules; ++rule)
				{
					int type1 = MPPUtility.getShort (data, itemHeaderOffset + rule * itemHeaderSkip);
					columnType = Filter.ColumnTypes.NONE;
					
					if (type1 == 39)
					{
						filter.ShowSummaryRows = true;
					}
					
					if (type1 >= 1000)
					{
						columnType = Filter.ColumnTypes.TEST;
					}
					
					if (type1 == 7)
					{
						int y = MPPUtility.getShort (data, itemHeaderOffset + rule * itemHeaderSkip + 20);
						if (y == 3)
						{
							columnType = Filter.ColumnTypes.FIELD_NAME;
						}
						
						if (y == 4)
						{
							columnType = Filter.ColumnTypes.VALUES;
						}
					}
					
					if (type1 >= 25 && type1 <= 28)
					{
						columnType = Filter.ColumnTypes.AND_OR;
					}
					
					// Rule types 0 and 1 are rewritten from the byte at +64 as 1 minus that byte,
					// then handled as values. The switch below therefore sees the new type1, not
					// the stored one.
					if (type1 >= 0 && type1 <= 1)
					{
						type1 = 1 - MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 64);
						columnType = Filter.ColumnTypes.VALUES;
					}
					
					switch (columnType)
					{
						case Filter.ColumnTypes.AND_OR:
							dr = new Filter.Row();
							filter.Rows.Add(dr);
							dr.AndOr = (Filter.AndOrTypes) type1;
							
							break;
						
						case Filter.ColumnTypes.TEST:
							// A test opens a new row when there is no row yet, when the current
							// row already has a test, or when the current row is DEFAULT,
							// GROUP_AND or GROUP_OR. Otherwise it fills in the row that the
							// preceding AND/OR created.
							if (dr == null || dr.Test != Filter.TestTypes.UNKNOWN || dr.AndOr == Filter.AndOrTypes.DEFAULT || dr.AndOr == Filter.AndOrTypes.GROUP_AND || dr.AndOr == Filter.AndOrTypes.GROUP_OR)
							{
								dr = new Filter.Row();
								filter.Rows.Add(dr);
							}
							dr.Test = (Filter.TestTypes) type1;
							
							break;
						
						case Filter.ColumnTypes.FIELD_NAME:
							// Assumes an AND/OR or test rule came first, because dr is still null
							// before any row exists.
							dr.FieldID = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
							break;
						
						case Filter.ColumnTypes.VALUES:
							FilterValue fv = new FilterValue();
							dr.Values.Add(fv);
							fv.ValueType = (FilterValue.ValueTypes) type1;
							switch (fv.ValueType)
							{
								case FilterValue.ValueTypes.READ:
									int y = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 72);
									// The +72 value is relative to the string area after the rule
									// blocks, not to this rule's block.
									fv.Text = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip + y);
									fv.DataType = (FilterValue.DataTypes) MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
									filter.RequestValues = true;
									break;
								
								case FilterValue.ValueTypes.FIELD:
									fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
									break;
								
								case FilterValue.ValueTypes.VALUE:
									fv.DataType = (FilterValue.DataTypes) MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
									switch (fv.DataType)
									{
										case FilterValue.DataTypes.BOOL:
											fv.Value = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.COST:
											fv.Value = MPPUtility.getDouble(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.TIME:
										case FilterValue.DataTypes.DATE:
											fv.Value = MPPUtility.getDate(data, itemHeaderOffset + rule * itemHeaderSkip + 34);
											break;
										
										case FilterValue.DataTypes.WORK:
											// Work values are truncated toward negative infinity.
											// For example, 7.9 becomes 7.
											fv.Value = System.Math.Floor(MPPUtility.getDouble(data, itemHeaderOffset + rule * itemHeaderSkip + 32));
											break;
										
										case FilterValue.DataTypes.DURATION:
											fv.Value = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.ENUMERATION:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.SHORT:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.PERCENT:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
										
										case FilterValue.DataTypes.STRING:
											y = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 68);
											// 0xffff marks a rule with no stored string, which
											// gives an empty value.
											if (y != 0xffff)
												fv.Value = MPPUtility.getUnicodeString(data, itemHeaderOffset + rules * itemHeaderSkip + y);
											else
												fv.Value = "";
											break;
										
										default:
											fv.Value = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
											break;
									}
									
									break;
							}
							break;
					}
				}
				
				// This is a bit iffy. The logic is that a blank filter represents all
				// lines under it are grouped in brackets. 
				Filter.AndOrTypes prev = Filter.AndOrTypes.DEFAULT, cur = Filter.AndOrTypes.DEFAULT;
				// Each DEFAULT row takes the AND/OR of the row before it, if that was AND or OR.
				// The carried value then passes on to later DEFAULT rows in a run.
				for (int rule = 0; rule < filter.Rows.Count; ++rule)
				{
					cur = ((Filter.Row) filter.Rows[rule]).AndOr;
					if (cur == Filter.AndOrTypes.DEFAULT)
					{
						if (prev == Filter.AndOrTypes.AND || prev == Filter.AndOrTypes.OR)
						{
							((Filter.Row) filter.Rows[rule]).AndOr = prev;
							cur = prev;
						}
					}
					prev = cur;
				}
			}
		}

		/// <summary>
		/// Builds groupings from CGrouping. Each grouping rule is a 48-byte block starting at byte
		/// 8, and the rule count is the byte at 6.
		/// </summary>
		private void process_212_CGrouping(MPPFile file, DirectoryEntry projectDir)
		{
			DirectoryEntry groupDir = (DirectoryEntry) projectDir.getEntry("CGrouping");
			byte[] data;
			byte[] metaData;
			int itemHeaderOffset = 8;
			int itemHeaderSkip = 48;
			int rule;
			Hashtable groupings = new Hashtable();
			
			
			FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) groupDir.getEntry("FixedMeta"))), 9, true);
			
			// Fixed meta entries of 10 bytes select the larger 0xE6 (230) byte record size.
			// Otherwise records are 110 bytes, as are files with no meta entries.
			from12 = fixedMeta.ItemCount > 0?fixedMeta.getByteArrayValue(0).Length == 10:false;
			
			int gs = from12?0xE6:110;
			
			FixedData fixedData = new FixedData(gs, new DocumentInputStream(((DocumentEntry) groupDir.getEntry("FixedData"))));
			fixedData.Decode(file);
			VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) groupDir.getEntry("VarMeta"))), 12);
			Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) groupDir.getEntry("Var2Data"))));
			
			for (int loop = 0; loop < fixedData.ItemCount; loop++)
			{
				data = fixedData.getByteArrayValue(loop);
				metaData = fixedMeta.getByteArrayValue(loop);
				
				// If the meta data says it's deleted, skip
				if (metaData == null)
					continue;
				
				MPPUtility.Decrypt(file, data, true);
				
				if (data.Length >= 110)
				{
					Group group = new Group();
					group.ID = MPPUtility.getShort(data, 0);
					group.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));
					if (group.Name == "")
						continue;
					if (metaData[8] == 31)
						group.ShowInMenu = true;
					else
						group.ShowInMenu = false;
					
					// Byte 108 is cast directly to ClassType.
					group.Type = (ClassType) data[108];
					if (!groupings.Contains(group.ID))
						groupings.Add(group.ID, group);
				}
			}
			
			itemHeaderOffset = 8;
			itemHeaderSkip = 48;
			
			int rules2;
			int item;
			Group.GroupBy gb;
			Group grp;
			
			for (item = 0; item < var2Data.m_map.Count; ++item)
			{
				data = (byte[]) var2Data.m_map.GetByIndex(item);
				
				int id = MPPUtility.getShort(data, 0);
				grp = (Group) groupings[id];
				if (grp == null)
					continue;
				
				grp.ShowSummaryTasks = MPPUtility.getByte(data, 4) == 1;
				grp.GroupAssignments = MPPUtility.getByte(data, 7) == 1;
				rules2 = MPPUtility.getByte(data, 6);
				
				file.addGroup(grp);
				
				for (rule = 0; rule < rules2; ++rule)
				{
					gb = new Group.GroupBy();
					
					gb.FieldName = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip);
					gb.FieldType = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 5);
					gb.Order = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 4) == 1;
					
					gb.CellBackground = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 12);
					// Only the low 4 bits of the short at +13 give the pattern.
					gb.Pattern = MPPUtility.getShort(data, itemHeaderOffset + rule * itemHeaderSkip + 13) & 15;
					
					gb.Style = new TextStyle();
					int ff = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 8);
					int typ = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 9);
					int clr = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 10);
					// Style byte bits: 1 is bold, 2 is italic, 4 is underline.
					gb.Style.Bold = (typ & 1) != 0;
					gb.Style.Italic = (typ & 2) != 0;
					gb.Style.Underline = (typ & 4) != 0;
					gb.Style.color = clr;
					
					// Font name and size are set only when the font index is known. Otherwise the
					// TextStyle keeps its defaults.
					if (file.MPPFonts.ContainsKey(ff))
					{
						gb.Style.FontName = ((MPPFont) file.MPPFonts[ff]).FontName;
						gb.Style.FontSize = ((MPPFont) file.MPPFonts[ff]).FontSize;
					}
					
					gb.Interval = new Group.GroupInterval();
					gb.Interval.GroupOn = (Group.GroupOn) MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 14);
					int sep = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 16);
					int skip = MPPUtility.getByte(data, itemHeaderOffset + rule * itemHeaderSkip + 32);
					
					gb.Interval.StartAt = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 24);
					gb.Interval.Interval = MPPUtility.getInt(data, itemHeaderOffset + rule * itemHeaderSkip + 40);
					
					grp.Rows.Add(gb);
				}
			}
		}

        private void process_212_Props(MPPFile file,
                                      DirectoryEntry projectDir)
        {
            DocumentInputStream dis = null;
            byte[] data;
            SortedList varmeta;
            byte[] fontBytes;
            byte[] tempBytes;

            dis = new DocumentInputStream((DocumentEntry)projectDir.getEntry("Props"));
            data = new byte[dis.Length];
            dis.Read(data, 0, (int)dis.Length);
            MPPUtility.Decrypt(file, data, false);
            varmeta = MPPUtility.getMap9(data);

            //Get font bytes
            if (varmeta.Contains(0x3400000))
            {
                //This code search through all installed fonts on the local machine.
                //If MS Project uses a font that is not on the current machine, Arial is used instead.
                fontBytes = (byte[])varmeta[0x3400000];
                System.Collections.ArrayList localFonts = new System.Collections.ArrayList();

                foreach (FontFamily oneFont in FontFamily.Families)
                {
                    localFonts.Add(oneFont.Name);
                }


                // The font block holds 64 records of 68 bytes each. Record i starts at i * 68,
                // with the flag at +2, the size at +4 and the Unicode name at +6.
                for (Int32 i = 0; i < 64; i++)
                {
                    if (MPPUtility.getShort(fontBytes, i * 68 + 2) > 0) //If this font exists
                    {
                        Single size = MPPUtility.getShort(fontBytes, i * 68 + 4);
                        string name = MPPUtility.getUnicodeString(fontBytes, i * 68 + 6);

                        // A name that is not among the installed families is replaced by Arial, so
                        // file.MPPFonts only holds fonts this machine can draw.
                        if (!localFonts.Contains(name))
                        {
                            name = "Arial";
                        }

                        // Only records with a positive size are added, and they are keyed by their
                        // slot index i.
                        if (size > 0 && name != String.Empty)
                        {
                            file.MPPFonts.Add(i, new MPPFont(name, size));
                        }
                    }
                }
            }

            //Get other properties
            if (varmeta.Contains(0x3400007))
            {
                tempBytes = (byte[])varmeta[0x3400007];
                file.DefaultViewName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(tempBytes));
            } // if

            if (varmeta.Contains(0x3400008))
            {
                tempBytes = (byte[])varmeta[0x3400008];
                file.DefaultViewBottomName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(tempBytes));
            }
            // The window is split only when a bottom view name was read and is not empty.
            file.WindowSplit = (file.DefaultViewBottomName != null && file.DefaultViewBottomName != string.Empty);

            if (varmeta.Contains(0x3400009))
            {
                tempBytes = (byte[])varmeta[0x3400009];
                // Only bit 0 of the first byte is used for this flag and for the other display
                // flags below.
                file.ProjectHeader.ShowProjectSummaryTask = ((tempBytes[0] & 0x01) == 0x01);
            } // if

            if (varmeta.Contains(0x340000A))
            {
                tempBytes = (byte[])varmeta[0x340000A];
                file.AutoFilterActive = ((tempBytes[0] & 0x01) == 0x01);
            } // if

            if (varmeta.Contains(0x3400019))
            {
                tempBytes = (byte[])varmeta[0x3400019];
                file.ProjectHeader.ShowExternalSuccessors = ((tempBytes[0] & 0x01) == 0x01);
            } // if

            if (varmeta.Contains(0x340001A))
            {
                tempBytes = (byte[])varmeta[0x340001A];
                file.ProjectHeader.ShowExternalPredecessors = ((tempBytes[0] & 0x01) == 0x01);
            } // if
        }

        private void process_212(MPPFile file,
                                DirectoryEntry root)
        {
            DirectoryEntry dir;
            // The directory name is read with its leading spaces, exactly as written.
            dir = (DirectoryEntry)root.getEntry("   212");
            process_212_Props(file, dir);
            // Each step reports load progress after it finishes, so the steps run in this order.
            file.RaiseLoadProgressChanged(60);
            process_212_CTable(file, dir);
            file.RaiseLoadProgressChanged(62);
            process_212_CView(file, dir);
            file.RaiseLoadProgressChanged(64);
            process_212_CGrouping(file, dir);
            file.RaiseLoadProgressChanged(66);
            process_212_CFilter(file, dir);
            file.RaiseLoadProgressChanged(68);
            process_212_CEdl(file, dir);
            file.RaiseLoadProgressChanged(70);
        }

        private void reprocessTaskData(MPPFile file,
                                       SortedList SPs)
        {
            Task[] tasks;
            tasks = MPPFile.ToArrayOfTasks(file.AllTasks);
            Task ptask = null;
            Task ctask = null;
            Int32 l = 0;
            // Walks tasks from last to first, so each null (placeholder) task is met before the
            // real task above it and inherits that task's outline level through l.
            for (Int32 i = tasks.Length - 1; i >= 0; i--)
            {
                ptask = tasks[i];

                if (!ptask.IsNull)
                {
                    if (ctask != null)
                    {
                        // Null rows were collected in reverse file order, so they are reversed
                        // once the owning task is finished, which puts them back in file order.
                        ctask.Nulls.Reverse();
                    }
                    ctask = ptask;
                    l = ptask.OutlineLevel;

                    bool hasSuccessors = ptask.Successors != null && ptask.Successors.Count > 0;
                    // A task with successors, or with no positive free slack, takes the smaller of
                    // start and finish slack, and otherwise takes its free slack. For example,
                    // start slack 2d and finish slack 3d with a successor gives 2d.
                    ptask.TotalSlack = (hasSuccessors || ptask.FreeSlack.Duration <= 0)
                        ? (ptask.StartSlack.Duration < ptask.FinishSlack.Duration ? ptask.StartSlack : ptask.FinishSlack)
                        : ptask.FreeSlack;

                    String units = "";
                    foreach (ResourceAssignment ra in ptask.ResourceAssignments)
                    {
                        if (ra.Resource != null)
                        {
                            // Work resources show units only when they differ from 100 percent.
                            // Material resources show Percent / 100 followed by the material label
                            // when it is not empty.
                            units = ra.Resource.IsWork()
                                        ? (ra.Units.Percent == 100 ? "" : ra.Units.ToString())
                                        : ((ra.Units.Percent / 100).ToString() + (ra.Resource.MaterialLabel != String.Empty ? (" " + ra.Resource.MaterialLabel) : ""));
                            // ResourceNames keeps each name with its units string, while initials,
                            // group and phonetics are stored with empty values.
                            ptask.ResourceNames.Add(ra.Resource.Name, units);
                            ptask.ResourceInitials.Add(ra.Resource.Initials, "");
                            ptask.ResourceGroup.Add(ra.Resource.Group, "");
                            ptask.ResourcePhonetics.Add(ra.Resource.Phonetics, "");
                        }
                    }
                }
                else
                {
                    ptask.OutlineLevel = l;
                    if (ctask != null)
                    {
                        ctask.Nulls.Add(ptask);
                    }
                }
            } // end for
            // Reverses the last collected null rows if the loop ended on null rows.
            if (ptask != null && ctask != null && ptask.IsNull)
            {
                ctask.Nulls.Reverse();
            }
        }

        private bool ValidateDate(DateTime mDate)
        {
            //
            // Check that the date is within reason
            //
            if (mDate.Year < 1984 ||
                mDate.Year > 2050)
            {
                return false;
            } // if

            return true;
        }

        private string ReplaceKeys(string sSource)
        {
            //
            // Replace field markers with descriptions
            //
            Int32 i;
            string mstrReplace;
            mstrReplace = sSource;
            // Saved keys are replaced before header and footer keys, so the tags from the first
            // pass are already in place when the second pass runs.
            for (i = 0; i < _SavedKeys.Length; i++)
            {
                if (mstrReplace.IndexOf(_SavedKeys[i]) >= 0)
                {
                    // Each marker is replaced by &[name], where the name is taken from the table
                    // entry at the same index.
                    mstrReplace = mstrReplace.Replace(_SavedKeys[i], "&[" + _GeneralKeys[i] + "]");
                } //  end if
            } // end for

            for (i = 0; i < MPPFields.HF_KEYS.Length; i++)
            {
                if (mstrReplace.IndexOf(MPPFields.HF_KEYS[i]) >= 0)
                {
                    mstrReplace = mstrReplace.Replace(MPPFields.HF_KEYS[i], "&[" + MPPFields.HF_TASKS[i] + "]");
                } // end if
            } // end for
            return mstrReplace;
        }

        /// <summary>
        /// Method to extract sub project data
        /// </summary>
        /// <param name="file"></param>
        /// <param name="props"></param>
        private void processSubProjectsData(MPPFile file, Props12 props, SortedList TUID)
        {
            byte[] subProjectData = (byte[])props.m_map[Props.SUBPROJECTS];
            // Data no longer than ASSIGNMENT_FINISH bytes is treated as holding no subprojects.
            if (subProjectData == null || subProjectData.Length <= ASSIGNMENT_FINISH) // empty, that means no sub project data
                return;
            SubprojectsInfo addedSbinfo = new SubprojectsInfo();

            int offset;
            int s;
            int startOffset = 0;
            int nullOffset = 0;
            int type = 0;
            // The int at byte 8 gives the position of the item count, and that position also marks
            // the end of the offset/descriptor pairs.
            offset = MPPUtility.getInt(subProjectData, 8);
            int stOffset = offset;
            int itemCount = MPPUtility.getInt(subProjectData, offset);

            offset = 12; // skip past header

            int id = -1;
            for (int loop = 0; loop < itemCount; loop++)
            {
                SubprojectInfo sinfo = new SubprojectInfo();
                sinfo.ID = loop + 1;
                type = -1;
                // Reads (offset, descriptor) short pairs until the type in bits 3 to 5 of the
                // descriptor reaches 7. The pair area ends where the item table begins.
                while (type < 7)
                {
                    if (offset >= stOffset)
                        break;
                    s = MPPUtility.getShort(subProjectData, offset);
                    // Subproject field offsets are stored as unsigned 16-bit values, so a value
                    // smaller than the previous one means a 64K boundary was crossed. For example,
                    // 65000 followed by 200 is read as 65736.
                    if (startOffset > s)
                        nullOffset += 65536;
                    startOffset = s;
                    s += nullOffset;

                    offset += 2;
                    if (offset >= stOffset)
                        break;

                    type = ((MPPUtility.getShort(subProjectData, offset) >> 3) & 7);
                    offset += 2;
                    sinfo.SetValue(type, s, subProjectData, file.Path, file.ProjectPath);
                }

                if (sinfo.SubProjectPath != "") // null value, ignore it
                {
                    int infoType = sinfo.Type;
                    // Keep table and subprojectid for future use.
                    if ((infoType & 1) != 0 && sinfo.TaskUniqueId >= 0 && TUID.ContainsKey(sinfo.TaskUniqueId)
                        && !file.SubProjectsInfo.Contains(sinfo.TaskUniqueId))
                    {
                        // A subproject is registered only when type bit 1 is set, its task unique
                        // ID is non-negative and present in TUID, and it has not been registered
                        // yet. Duplicates are ignored.
                        file.SubProjectsInfo.Add(sinfo.TaskUniqueId, sinfo);
                        if (!sinfo.Exists)
                            addedSbinfo.Add(sinfo.TaskUniqueId, sinfo);
                    }
                    if ((infoType & 4) != 0 || (infoType & 64) != 0)
                    {
                        // Only the first pool reference is kept, and none is kept once this file
                        // is itself a resource pool.
                        if (!file.HasResourcePool && !file.IsResourcePool)
                        {
                            file.HasResourcePool = true;
                            file.ResourcePool = new ResourcePoolInfo(sinfo.SubProjectPath, sinfo.SubProjectRelativePath, sinfo.SubProjectLocalPath, sinfo.BrowsePath, sinfo.Exists, sinfo.ID);
                        }
                    }
                    if ((infoType & 8) != 0)
                    {
                        // External tasks need a positive task unique ID, so zero is excluded.
                        if (sinfo.TaskUniqueId > 0) // add sub project task uid
                            file.ExternalTasks.Add(sinfo);
                    }
                    if ((infoType & 2) != 0) // Resouce pool project
                    {
                        file.IsResourcePool = true;
                        // id is incremented before and after each add, so pool keys are 0, 2, 4
                        // and so on.
                        id++;
                        file.ResourcePoolColl.Add(id++, new ResourcePoolInfo(sinfo.SubProjectPath, sinfo.SubProjectRelativePath, sinfo.SubProjectLocalPath, sinfo.BrowsePath, sinfo.Exists, sinfo.ID));
                    }
                }
            }
        }

        /// <summary>
        /// This method extracts calendar data from an MPP14 file.
        /// </summary>
        /// <param name="projectDir">Directory entry</param>
        /// <throws>MPXJException</throws>
        private void processCalendarData(MPPFile file, DirectoryEntry projectDir, SortedList resourceMap)
        {
            DirectoryEntry calDir = (DirectoryEntry)projectDir.getEntry("TBkndCal");
            VarMeta varMeta = new VarMeta(new DocumentInputStream((DocumentEntry)calDir.getEntry("VarMeta")),
                                          12);
            Var2Data varData = new Var2Data(varMeta, new DocumentInputStream((DocumentEntry)calDir.getEntry("Var2Data")), file);
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream((DocumentEntry)calDir.getEntry("FixedMeta")), 10);
            FixedData fixedData = new FixedData(fixedMeta, new DocumentInputStream((DocumentEntry)calDir.getEntry("FixedData")), file);
            fixedData.Decode(file);
            SortedList calendarMap = new SortedList();

            int items = fixedData.ItemCount;
            byte[] fixedDataItem;
            byte[] data;
            int calID;
            int baseID;
            int resourceID;
            int resID;
            int i;
            MPXCalendar cal;
            bool is2013 = file.IsFrom2013;
            // Field positions within each calendar record depend on the format. For 2013 files,
            // base ID is at 0, resource ID at 4 and calendar ID at 8. For earlier files, calendar
            // ID is at 0, base ID at 4 and resource ID at 8.
            int offset1 = is2013 ? 0 : 4;
            int offset2 = is2013 ? 8 : 0;
            int offset3 = is2013 ? 4 : 8;

            // The first pass creates only base calendars (base ID <= 0). Resource calendars are
            // built in the second pass, where each one refers to its base ID.
            for (i = 0; i < items; i++)
            {
                fixedDataItem = fixedData.getByteArrayValue(i);
                MPPUtility.Decrypt(file, fixedDataItem, true);
                // Records are ASSIGNMENT_START bytes long. An item whose length is not an exact
                // multiple of that size is skipped entirely.
                if (fixedDataItem.Length % ASSIGNMENT_START == 0)
                {
                    for (int j = 0; j < fixedDataItem.Length / ASSIGNMENT_START; j++)
                    {
                        baseID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset1);
                        if (baseID <= 0)
                        {
                            calID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset2);
                            // When a calendar ID is repeated, the first record wins and later ones
                            // are ignored.
                            if (calID >= 0 && !calendarMap.ContainsKey(calID))
                            {
                                data = varData.getByteArray(calID, CALENDAR_DATA);
                                if (data != null)
                                {
                                    cal = file.addBaseCalendar();
                                    processCalendarHours(data, cal);
                                    processCalendarExceptions(data, cal);
                                } else
                                {
                                    // A calendar with no variable data still gets its ID and name,
                                    // but uses default hours.
                                    cal = file.addDefaultBaseCalendar();
                                }
                                cal.UniqueID = (calID);
                                cal.Name = (varData.getUnicodeString(calID, CALENDAR_NAME));
                                calendarMap.Add(calID, baseID);
                                file.Calendars.Add(cal);
                            }
                        }
                    }
                }
            }
            // Creates  resource map
            for (i = 0; i < items; i++)
            {
                fixedDataItem = fixedData.getByteArrayValue(i);
                if (fixedDataItem.Length % ASSIGNMENT_START == 0)
                {
                    for (int j = 0; j < fixedDataItem.Length / ASSIGNMENT_START; j++)
                    {
                        baseID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset1);
                        if (baseID > 0)
                        {
                            calID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset2);
                            resourceID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset3);
                            // Each resource gets at most one calendar, taken from the first record
                            // that names it.
                            if (calID >= 0 && !calendarMap.ContainsKey(calID) && resourceID > 0
                                && !resourceMap.Contains(resourceID))
                            {
                                data = varData.getByteArray(calID, CALENDAR_DATA);
                                if (data != null)
                                {
                                    cal = file.addResourceCalendar(baseID);
                                    processCalendarHours(data, cal);
                                    processCalendarExceptions(data, cal);
                                } else
                                {
                                    cal = file.addDefaultResourceCalendar(baseID);
                                }
                                cal.UniqueID = (calID);
                                // Resource calendars are named after the resource ID instead of a
                                // stored name.
                                cal.Name = (resourceID.ToString());
                                calendarMap.Add(calID, baseID);
                                resourceMap.Add(resourceID, cal);
                                file.Calendars.Add(cal);
                            }
                        }
                    }
                }
            }

            // Base calendars without a name are dropped. When a name repeats, the calendar first
            // registered under that name is dropped.
            SortedList list = new SortedList();
            ArrayList rem = new ArrayList();
            foreach (MPXCalendar calendar in file.BaseCalendars)
            {
                if (calendar.Name == null)
                {
                    rem.Add(calendar);
                }
                else if (list.ContainsKey(calendar.Name))
                {
                    rem.Add(list[calendar.Name]);
                } else
                    list.Add(calendar.Name, calendar);
            }
            // Removal happens in a separate loop so that BaseCalendars is not changed while it is
            // being enumerated.
            foreach (MPXCalendar calendar in rem)
            {
                file.BaseCalendars.Remove(calendar);
            }
        }

        /// <summary>
        /// Process working hours for a day. 
        /// 
        /// Seems to be 7 blocks of 60 bytes. A block seems to start with a 
        /// value indicating day type. 0 = exception/working day, 1 = day off.
        /// Next two bytes count how many ranges are defined in the
        /// block. 
        /// </summary>
        /// <param name="data">calendar data block</param>
        /// <param name="cal">parent calendar</param>
        private void processCalendarHours(byte[] data, MPXCalendar cal)
        {
            int offset;
            for (int i = 0; i < 7; i++)
            {
                // Day i occupies bytes 60*i to 60*i+59 and maps to day number i+1. For example, i
                // = 2 starts at byte 120.
                offset = 60 * i;
                int dayType = MPPUtility.getShort(data, offset);
                MPXCalendarHours hours;
                // For base calendars, a day-off marker falls back to the default working week.
                // Resource calendars leave the day unset.
                if (dayType == 1) // day not working
                {
                    //for base calendar work day = false.
                    if (cal.IsBaseCalendar)
                    {
                        cal.SetWorkingDay(i + 1, DEFAULT_WORKING_WEEK[i]);
                        hours = cal.addCalendarHours(i + 1);
                        if (cal.isWorkingDay(i + 1))
                        {
                            hours.SetDefaultIntervals();
                        }
                    }
                } else
                {
                    int hourCount = MPPUtility.getShort(data, offset + 2);
                    if (hourCount == 0) // No working hours so non-working day
                    {
                        cal.SetWorkingDay(i + 1, false);
                        hours = cal.addCalendarHours(i + 1);
                    } else // Working 
                    {
                        cal.SetWorkingDay(i + 1, true);
                        hours = cal.addCalendarHours(i + 1);

                        // Up to three ranges per day are read. Their 2-byte start times are at +8,
                        // +10 and +12, and their 4-byte durations are at +20, +24 and +28.
                        DateTime start = MPPUtility.getTime(data, offset + 8);
                        long duration = MPPUtility.getDuration(data, offset + 20);
                        hours.SetInterval(start, duration, IntervalType.Interval_1);

                        if (hourCount > 1)
                        {
                            start = MPPUtility.getTime(data, offset + 10);
                            duration = MPPUtility.getDuration(data, offset + 24);
                            hours.SetInterval(start, duration, IntervalType.Interval_2);
                            if (hourCount > 2)
                            {
                                start = MPPUtility.getTime(data, offset + 12);
                                duration = MPPUtility.getDuration(data, offset + 28);
                                hours.SetInterval(start, duration, IntervalType.Interval_3);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// process exceptions for calendar
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cal"></param>
        private void processCalendarExceptions(byte[] data, MPXCalendar cal)
        {
            // Any read error ends exception parsing without reporting it. Exceptions added before
            // the error remain on the calendar.
            try
            {
                // The exception count is at byte 420, and the records start at byte 424, just
                // after the seven 60-byte day blocks.
                int exceptionCount = MPPUtility.getShort(data, 420); // Read exception count

                int moreDetails = 0; // Size of extra data following the exceptions read so far

                if (exceptionCount != 0)
                {
                    int exceptionStartOffset = 424; // Starting offset for Exceptions
                    int exceptionStopOffset;

                    for (int i = 0; i < exceptionCount; i++)
                    {
                        // Each exception record is 92 bytes plus a variable-length trailer. The
                        // trailer's length sits in the record's last four bytes, and all trailers
                        // seen so far are added to find the next record's start.
                        int cursorpos = exceptionStartOffset + (i * 92) + moreDetails;
                        exceptionStopOffset = MPPUtility.getInt(data, cursorpos + 92 - 4); // Last bytes of the default 92 bytes
                        // Trailer lengths that are not multiples of four get two padding bytes
                        // added. For example, 6 becomes 8.
                        if (exceptionStopOffset > 0 && (exceptionStopOffset % 4) != 0)
                            exceptionStopOffset = exceptionStopOffset + 2;
                        moreDetails += exceptionStopOffset;

                        // Only records with 0 at +8 become exceptions, but every record still
                        // advances the cursor.
                        int isWorkingValue = MPPUtility.getShort(data, cursorpos + 8);
                        if (isWorkingValue == 0) // Exception
                        {
                            MPXCalendarException calendarException = cal.addCalendarException();

                            // Start and End date for exception
                            calendarException.FromDate = MPPUtility.getDate(data, cursorpos);
                            calendarException.ToDate = MPPUtility.getDate(data, cursorpos + 2);
                            DateTime startDate = calendarException.FromDate;
                            // A one-day exception is stored with equal start and end dates. The
                            // end is moved one millisecond short of the next day so that the whole
                            // day is covered.
                            if (startDate.Ticks == calendarException.ToDate.Ticks)
                            {
                                //make at least one day:
                                calendarException.ToDate = calendarException.ToDate.AddDays(1);
                                calendarException.ToDate = calendarException.ToDate.AddMilliseconds(-1);
                            }

                            // Get all coming data
                            int numberExceptions = MPPUtility.getShort(data, cursorpos + 6);
                            // A zero range count makes the exception a non-working period.
                            // Otherwise its one to three time ranges are read the same way as
                            // weekday hours.
                            if (numberExceptions == 0)
                            {
                                calendarException.IsWorking = false;

                            } else
                            {
                                calendarException.IsWorking = true;

                                // Added time specified
                                // 1st Time Period
                                DateTime fStart = MPPUtility.getTime(data, cursorpos + 12);
                                long fDuration = MPPUtility.getDuration(data, cursorpos + 24);
                                calendarException.SetInterval(fStart, fDuration, IntervalType.Interval_1);

                                // 2nd Time
                                if (numberExceptions > 1)
                                {
                                    fStart = MPPUtility.getTime(data, cursorpos + 14);
                                    fDuration = MPPUtility.getDuration(data, cursorpos + 28);
                                    calendarException.SetInterval(fStart, fDuration, IntervalType.Interval_2);

                                    // 3rd Time Value
                                    if (numberExceptions > 2)
                                    {
                                        fStart = MPPUtility.getTime(data, cursorpos + 16);
                                        fDuration = MPPUtility.getDuration(data, cursorpos + 32);
                                        calendarException.SetInterval(fStart, fDuration, IntervalType.Interval_3);
                                    }
                                }
                            }
                        }
                    }
                }

            } catch (Exception)
            {
            }
        }
    }
}
