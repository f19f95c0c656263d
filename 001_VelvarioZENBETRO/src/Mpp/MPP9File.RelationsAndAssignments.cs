/*
 * Decodes relation, assignment, split, hyperlink and view-setting data from the compound-document
 * directories of an MPP project file, and attaches the results to the file's tasks, resources and
 * header. Fixed-size records are read through FixedMeta/FixedData and variable fields through
 * VarMeta/Var2Data keyed by an item's ID. Several record types are XOR-unmasked with their own
 * fourth byte before any field is read. Assignment readers link each record to a task and a
 * resource, fill in costs, work, dates and contour, then call processTimePhasedData, which turns
 * cumulative work samples into TPD rate segments or task split dates. Relations and ordinary
 * assignments look tasks and resources up by unique ID, so those must already be loaded, and
 * records whose task keys find nothing are skipped; resource-pool assignments instead get
 * generated tasks under a generated summary task and widen the project start and finish.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Collections;
using Velvario.ZENBETRO.poifs.filesystem;


namespace Velvario.ZENBETRO.Mpp
{
    internal partial class MPP9File
    {
        //***************************MPP Split Task Data*******************

        //This method is used to process base line split task data for MPP file.
        private void processBaselineTaskSplits(MPPFile file, byte[] data, System.Int32 taskId)
        {
            // Adds one baseline split for each record whose finish is after its start; a null
            // buffer adds nothing. The record count is a short at offset 0, and records start at
            // offset 16, 12 bytes apart, with a start timestamp at +0 and a finish at +8. For a
            // count of 2 the reads are at 16/24 and 28/36. A record whose finish is equal to or
            // before its start is skipped, but the position still advances.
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

        //*******************MPP Hyperlink Data***********************
        //This method is used to process MPP Task hyperlink data
        private void processHyperlinkData(Task task, byte[] data)
        {
            // Fills the task's hyperlink fields from three consecutive Unicode strings, and flags
            // the combined href when it does not begin like a link of a listed scheme. Returns
            // with nothing changed when there is no data.
            if (data == null)
            {
                return;
            }

            System.Int32 firstVarLen, nextVar;
            Regex hrefRegex;
            // The pattern is anchored only at the start and has no end anchor, so only the scheme
            // and separator prefix decide the match, whatever follows.
            hrefRegex = new Regex("^((mailto|https?|ftp|gopher|telnet|file):((//)|(\\\\\\\\)|())+[\\w\\d:#@%/;$()~_?\\+-=\\\\\\.&]*)");

            firstVarLen = 12;
            nextVar = firstVarLen;
            //A. Read first var.
            nextVar = nextVar + 12;
            // Each string is preceded by 12 bytes, so the first one starts at 24; a string takes
            // (length + 1) * 2 bytes including its two-byte terminator. With a first string of 2
            // characters, the next string starts at 24 + 6 + 12 = 42.
            System.String FirstString = MPPUtility.getUnicodeString(data, nextVar);
            nextVar = nextVar + ((FirstString.Length + 1) * 2);
            //B. Read second var.
            nextVar = nextVar + 12;
            System.String secondString = MPPUtility.getUnicodeString(data, nextVar);
            nextVar = nextVar + ((secondString.Length + 1) * 2);
            //C. Read third var.
            nextVar = nextVar + 12;
            System.String thirdString = MPPUtility.getUnicodeString(data, nextVar);

            // A value of 1 in byte 16 swaps the roles of the first two strings, making the second
            // the display text and the first the address; any other value keeps the first as
            // display text. The third string is the sub-address in both cases.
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
            // An empty display text falls back to the address, so a link holding only an address
            // still shows that address.
            if (task.Hyperlink.Length == 0)
            {
                task.Hyperlink = task.HyperlinkAddress;
            }
            // The href is the address alone when the sub-address is null or empty, otherwise
            // address + "#" + sub-address; for example, "plan.doc" and "Part2" give
            // "plan.doc#Part2".
            task.HyperlinkHref = task.HyperlinkSubAddress == null || task.HyperlinkSubAddress == "" ? task.HyperlinkAddress : task.HyperlinkAddress + "#" + task.HyperlinkSubAddress;
            // Flag the url if it looks dangerous
            if (!hrefRegex.IsMatch(task.HyperlinkHref))
            {
                // Any href that lacks a listed scheme followed by a colon at its start, such as a
                // bare relative path, sets this flag. This method only sets the flag and never
                // clears it.
                task.isHyperlinkHrefDangerous = true;
            }
        }

        /// <summary>
        /// Resource counterpart of the task overload, with the same byte layout, offsets, role swap
        /// on byte 16 and href building, but writing to the resource's hyperlink fields.
        /// </summary>
        private void processHyperlinkData(Resource resource, byte[] data)
        {
            if (data == null)
            {
                return;
            }

            System.Int32 firstVarLen, nextVar;
            Regex hrefRegex;
            // Accepts the same schemes as the task pattern plus notes and ms-help, so links with
            // those schemes are flagged on tasks but not on resources.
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

        /// <summary>
        /// Returns true when any bit of DURATION_CONFIRMED_MASK is set in the type value, and false
        /// otherwise.
        /// </summary>
        private bool getDurationEstimated(System.Int32 type)
        {
            return (type & DURATION_CONFIRMED_MASK) != 0 ? true : false;
        }

        /// <summary>
        /// Builds predecessor and successor links from the TBkndCons directory. Each accepted
        /// record names two tasks by unique ID, and the link is added on both tasks with the same
        /// type and lag.
        /// </summary>
        private void processConstraintData(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry constraints = (DirectoryEntry) projectDir.getEntry("TBkndCons");
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) constraints.getEntry("FixedMeta"))), 10);
            FixedData fixedData = new FixedData(20, new DocumentInputStream(((DocumentEntry) constraints.getEntry("FixedData"))));
            // FixedMeta is read a second time as raw bytes only to get the record count, which is
            // the int at offset 8 of the stream.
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

                // Only meta entries whose first int is 0 become relations. The int at offset 4 is
                // a byte offset into FixedData; an offset with no matching record gives -1 and is
                // skipped.
                if (metaData2 == 0)
                {
                    offset = MPPUtility.getInt(metaData, 4);
                    index = fixedData.getIndexFromOffset(offset);
                    if (index == -1)
                    {
                        continue;
                    }
                    data = fixedData.getByteArrayValue(index);
                    // A non-zero fourth byte acts as a mask: every byte of the record, the mask
                    // byte included, is XORed with it in place before any field is read, so the
                    // fourth byte reads 0 afterwards.
                    if (data[3] != 0)
                    {
                        int xor1 = data[3];
                        for (int xorLoop = 0; xorLoop < data.Length; xorLoop++)
                        {
                            data[xorLoop] = (byte)(data[xorLoop] ^ xor1);
                        }

                    }


                    // key1 is the unique ID of the predecessor task and key2 that of the
                    // successor, as the addPredecessor and addSuccessor calls below show; a link
                    // from a task to itself is dropped.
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
                    // The relation type is the short at offset 12, cast directly to RelationEnum.
                    // The lag is built from the int at 16, with the short at 14 passed as its unit
                    // argument, and both sides of the link get identical values.
                    System.Int32 type = MPPUtility.getShort(data, 12);
                    // The successor records the predecessor and the predecessor records the
                    // successor, so each task can reach the other.
                    pr = task2.addPredecessor(task1, file);
                    pr.Type = (RelationEnum) type;
                    pr.Duration = new MPPDuration(file, MPPUtility.getInt(data, 16), MPPUtility.getShort(data, 14));

                    sr = task1.addSuccessor(task2, file);
                    sr.Type = (RelationEnum) type;
                    sr.Duration = new MPPDuration(file, MPPUtility.getInt(data, 16), MPPUtility.getShort(data, 14));

                }
            }
        }

        // ********** MPP 2nd Kind of Assignment Data
        //Process headerless MPP ResourceAssignment data 
        private void processAssignmentData(MPPFile file, DirectoryEntry projectDir)
        {
            // Reads the TBkndAssn tables, which hold 142-byte fixed records plus variable data
            // keyed by assignment ID. It builds one ResourceAssignment per record whose ID has
            // variable data and whose task exists and is not a null task.
            DirectoryEntry assignDir = (DirectoryEntry) projectDir.getEntry("TBkndAssn");
            FixedMeta fileMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedMeta"))), 34);
            FixedData fileData = new FixedData(142, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedData"))));
            VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("VarMeta"))));
            Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("Var2Data"))));
            System.Int32 assignCount = fileData.ItemCount;

            byte[] data;
            System.Int32 assignID, taskID, resourceID;
            Task matchingTask;
            Resource matchingResource;
            ResourceAssignment assign;
            MPXCalendar cal = null;
            bool noTimephasedData = true;
            // xor is declared outside the loop, so once a record with a non-zero fourth byte has
            // been seen, later records whose fourth byte is 0 are still XORed with the last mask
            // found.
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
                // Records with no VarMeta entry for their ID are ignored entirely.
                if (varMeta.m_table.ContainsKey(assignID))
                {
                    taskID = MPPUtility.getInt(data, 4);
                    resourceID = MPPUtility.getInt(data, 8);
                    matchingTask = file.getTaskByUniqueID(taskID);
                    matchingResource = file.getResourceByUniqueID(resourceID);
                    // A missing or null task skips the record. A missing resource still produces
                    // an unassigned assignment on the task, and that assignment uses the project
                    // calendar.
                    if (matchingTask != null && !matchingTask.IsNull)
                    {
                        if (matchingResource != null)
                        {
                            assign = matchingTask.addResourceAssignment(matchingResource);
                            matchingResource.addResourceAssignment(assign);
                            // Work resources schedule on their own calendar; every other resource
                            // type uses the project calendar.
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

                        // Cost and work values are doubles read at the ASSIGNMENT_* offsets, and
                        // the work values also receive the assignment's resource.
                        assign.Work = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_WORK), assign.Resource);
                        assign.ActualWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_ACTUAL_WORK), assign.Resource);
                        assign.BaselineWork = new MPPWork(file, MPPUtility.getDouble(data, ASSIGNMENT_BASELINE_WORK), assign.Resource);

                        // When the task itself has zero work, the assignment work read above is
                        // replaced by that zero for work resources and for unassigned records, so
                        // such assignments show no work.
                        if (matchingTask.Work.Work == 0)
                        {
                            if (matchingResource == null || matchingResource.IsWork())
                            {
                                assign.Work = new MPPWork(file, matchingTask.Work.Work);
                            }
                        }

                        assign.Start = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_START));
                        assign.BaselineStart = new MPPDate(file, MPPUtility.getTimestamp(data, ASSIGNMENT_BASELINE_START));
                        // Actual start copies the planned start once the task shows any progress;
                        // actual finish copies the planned finish only at exactly 100 percent.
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

                        // Stored units are divided by 100 before wrapping, so a raw 100.0 becomes
                        // 1.0; peak units copy the same value.
                        assign.Units = new MPPPercent(file, MPPUtility.getDouble(data, ASSIGNMENT_UNITS) / 100.0);
                        assign.AssignmentPeakUnits = assign.Units.Percent;

                        // The resume date is stored because processTimePhasedData anchors the
                        // remaining-work samples on it.
                        assign.resumeDate = MPPUtility.getTimestamp(data, ASSIGNMENT_RESUME_DATE);

                        assign.Calendar = cal;
                        // The block under var key 9 is kept as dataPast and the one under key 7 as
                        // dataRemaining; processTimePhasedData decodes both.
                        assign.dataPast = var2Data.getByteArray(assignID, 9);
                        assign.dataRemaining = var2Data.getByteArray(assignID, 7);

                        byte[] createdTimephased = var2Data.getByteArray(assignID, ASSIGNMENT_DATA_CREATED_KEY);
                        // The created date is a timestamp at offset 24 of its block, and it is
                        // read only when the block has at least 30 bytes.
                        if (createdTimephased != null && createdTimephased.Length >= 30)
                        {
                            assign.Created = new MPPDate(file, MPPUtility.getTimestamp(createdTimephased, 24));
                        }
                        // Null notes become an empty string before the plain-text version is
                        // derived from them.
                        assign.Notes = var2Data.getString(assignID, 6);
                        if (assign.Notes == null)
                        {
                            assign.Notes = "";
                        }
                        assign.NotesText = file.GetNotesText(assign.Notes);

                        bool matchingTaskFixedData2 = false;
                        // Byte 8 of the FixedMeta entry at the same index decides the contour. A
                        // value above 10 forces CONTOURED. Otherwise byte 28 of the remaining-work
                        // data is cast to the contour enum when that data is longer than 28 bytes,
                        // and FLAT is used when it is not.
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


                        // Any non-empty past or remaining block clears the flag, so the fallback
                        // after the loop runs only when no assignment read here had samples.
                        if ((assign.dataPast != null && assign.dataPast.Length > 0) || (assign.dataRemaining != null && assign.dataRemaining.Length > 0))
                        {
                            noTimephasedData = false;
                        }
                        // Time-phased decoding reads Start, resumeDate, Calendar, Work and both
                        // data blocks from the assignment, so this call has to stay after all of
                        // them are set.
                        processTimePhasedData(file, assign);

                        // The first assignment seen for an ID is kept in the lookup. Later
                        // duplicates are still attached to their task and resource but are not
                        // indexed.
                        if (!file.AssignmentsByAssignID.ContainsKey(assignID))
                        {
                            file.AssignmentsByAssignID.Add(assignID, assign);
                        }
                    }
                }
            }

            if (noTimephasedData)
            {
                // Walks every assignment in the file, not only those read here. Each qualifying
                // assignment sets the project header to the start and finish of the task with
                // unique ID 0. A work resource whose assignment has neither sample block also gets
                // one TPD: for 8 work units, its time and work values are both 480 and its rate is
                // 1.0.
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

        /// <summary>
        /// Converts an assignment's cumulative work samples into TPD rate segments, or into split
        /// dates on the task where the work stays flat. Past samples are laid out from the
        /// assignment start, and remaining samples from the resume date.
        /// </summary>
        private void processTimePhasedData(MPPFile file, ResourceAssignment assign)
        {
            byte[] dataPast = assign.dataPast;
            byte[] dataRemaining = assign.dataRemaining;
            System.DateTime assignStart = assign.Start.Date;
            System.DateTime assignResumeDate = assign.resumeDate;
            MPXCalendar cal = assign.Calendar;
            Resource resource = assign.Resource;
            // A task calendar, when present, overrides the calendar chosen for the assignment.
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
                // In the past block, the sample count is the short at offset 0, and samples start
                // at offset 36, 20 bytes apart. Each sample has a cumulative time int at +16,
                // divided by 80, and a cumulative work double at +0, divided by 1000 and truncated
                // to an int.
                count = MPPUtility.getShort(dataPast, 0);
                startIndex = 36;
                currentDate = assignStart;
                lastDate = assignStart;

                for (System.Int32 loop = 0; loop < count; loop++)
                {
                    timeRateSetTo = MPPUtility.getInt(dataPast, startIndex + 16) / 80;
                    // A sample with the same time as the last change is skipped. Otherwise the
                    // rate is the work added divided by the time elapsed since the last change:
                    // from 0 to a raw time of 38400 (480) with raw work 480000 (480), the rate is
                    // 1.0. Falling or unchanged work gives a rate of 0.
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

                        // A rate of 0 marks a gap. Its start comes from moving timeRateSetFrom
                        // along the calendar from the assignment start; its end comes from moving
                        // the gap length further and then on to the next working date. Both dates
                        // are appended to the task's split list as a pair.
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
                            // Segments are recorded only when both the assignment and its task
                            // have positive work; the true flag marks them as past work.
                            assign.TPDList.Add(new TPD(timeRateSetTo, currentWork, timeRateSetFrom, lastWork, rate, true, cal, assign, resource));
                        }
                        // The running totals advance only when the time changes, so the next rate
                        // is measured from this sample.
                        lastWork = currentWork;
                        timeRateSetFrom = timeRateSetTo;
                    }
                    startIndex = startIndex + 20;
                }
            }
            // Without a remaining block of at least two bytes, the method ends here, after any
            // past segments.
            if (dataRemaining == null || dataRemaining.Length < 2)
            {
                return;
            }

            count = MPPUtility.getShort(dataRemaining, 0);
            // A zero count means a single remaining segment, described in the header by a time int
            // at 24 (divided by 80) and a work double at 16 (divided by 1000), starting at time 0.
            // With time 480 and work 240, the rate is 0.5. No segment is added when the time is 0.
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
                // Remaining samples start at offset 44, 28 bytes apart, with time at +24 and work
                // at +0. They are measured from the resume date, so the counters restart at zero
                // instead of continuing from the past block.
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
                            // Gap dates are computed as in the past block, but starting from the
                            // resume date.
                            currentDate = cal.GetDate(assignResumeDate, timeRateSetFrom);
                            lastDate = cal.GetDate(currentDate, timeRateSetTo - timeRateSetFrom);
                            lastDate = cal.getNextWorkingDate(lastDate);
                            //using splits
                            assign.Task.Splits.Add(currentDate);
                            assign.Task.Splits.Add(lastDate);
                        }
                        else if (assign.Work.Work > 0 && assign.Task.Work.Work > 0)
                        {
                            // The false flag marks these segments as remaining work.
                            assign.TPDList.Add(new TPD(timeRateSetTo, currentWork, timeRateSetFrom, lastWork, rate, false, cal, assign, resource));
                        }
                        lastWork = currentWork;
                        timeRateSetFrom = timeRateSetTo;
                    }
                    startIndex = startIndex + 28;
                }
            }
            // This point is reached only when a remaining block is present, so the inner condition
            // holds here for resources that are not work resources. Those get the header dates
            // from task 0 and one TPD covering the task duration: a duration of 5 gives 5 * 8 * 60
            // = 2400, and units of 100 give a rate of 100 / 100 / 8 / 5 = 0.025.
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

        //Process headerless MPP ResourcePool assignment data
        private void processAssignmentRPData(MPPFile file, DirectoryEntry projectDir)
        {
            // Builds assignments from the per-pool TBkndAssn tables without looking tasks up. Each
            // record gets a generated task, placed under one generated summary task whose parent
            // is the task with unique ID 0.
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

            // Generated task unique IDs are numberStart plus the record's task ID. numberStart
            // grows by numberStep after each pool whose directory is read, so task 5 gets 10485765
            // in the first such pool and 14680069 in the second.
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
                // A pool's directory is TBkndAssn followed by the pool ID plus 1, so pool ID 1
                // reads TBkndAssn2. When getEntry yields null, the pool is skipped and numberStart
                // does not advance.
                tableNumber = currentpool.ID + 1;

                DirectoryEntry assignDir = (DirectoryEntry) projectDir.getEntry("TBkndAssn" + tableNumber);
                if (assignDir != null)
                {
                    FixedMeta fileMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedMeta"))), 34);
                    FixedData fileData = new FixedData(142, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("FixedData"))));
                    VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) assignDir.getEntry("VarMeta"))));
                    Var2Data var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) assignDir.getEntry("Var2Data"))));
                    assignCount = fileData.ItemCount;

                    for (index = 0; index < assignCount; index++)
                    {
                        data = fileData.getByteArrayValue(index);

                        // As in processAssignmentData, a mask persists once found. Here it even
                        // carries across pools, because xor is declared before the pool loop.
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

                            // Each record gets its own new task at level 2 under the summary, with
                            // the record's task ID as its visible ID and a complete percentage of
                            // 0.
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
                                // The task name is the Unicode string stored in Var2Data under the
                                // key found at entry 106 of this assignment's VarMeta list. Any
                                // failure here, such as a missing entry, is swallowed and leaves
                                // the name empty or as already set.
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

                                // Each generated task takes its work from its one assignment's
                                // work value, read without the resource.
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


                                // processTimePhasedData runs before the header is widened. For
                                // non-work resources it may reset the header dates from task 0,
                                // and the checks below then widen them again.
                                processTimePhasedData(file, assign);

                                System.DateTime projectStart = file.ProjectHeader.StartDate;
                                // Header dates before 1980 are treated as unset and replaced by
                                // this assignment's dates. The header is then stretched so that it
                                // takes in this assignment's start and finish.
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
                    // Advances once per pool directory read, so the next pool's generated IDs
                    // start a full step higher.
                    numberStart += numberStep;
                }
                tableNumber++;
            }
        }


        /// <summary>
        /// Recomputes each non-null resource's work totals from the assignments it holds. Work and
        /// RegularWork become the summed work, and RemainingWork becomes that sum minus the summed
        /// actual work: assignments of 8 and 16 with 4 actual give 24, 24 and 20.
        /// </summary>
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

        private void process_29_CCommandBar(MPPFile file, DirectoryEntry projectDir)
        {
        }

        //Finds the active filter of the project file and the default visible items.
        private void process_29_CEdl(MPPFile file, DirectoryEntry projectDir)
        {
            // Reads two settings from the CEdl directory: the default filter name, taken from the
            // last fixed record with a non-zero filter byte, and the default visible item list,
            // taken from a tagged block inside the variable data.
            DirectoryEntry currentDir;
            byte[] data, data2;
            Var2Data var2Data;
            VarMeta varMeta;
            System.Int32 loop, index;
            System.Collections.SortedList localMap;
            // Stays -2 when no record names a filter, in which case only a filter with ID -2 could
            // become the default.
            System.Int32 activeViewForAll = -2;

            currentDir = (DirectoryEntry) projectDir.getEntry("CEdl");

            varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) currentDir.getEntry("VarMeta"))));
            var2Data = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry) currentDir.getEntry("Var2Data"))));
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) currentDir.getEntry("FixedMeta"))), 10, true);
            FixedData fixedData = new FixedData(fixedMeta, new DocumentInputStream(((DocumentEntry) currentDir.getEntry("FixedData"))));
            //Examine where active filter for allFilters!

            System.Boolean filterWasDefined = false;
            // Records are scanned from last to first, each decrypted in place. The first non-zero
            // byte at offset 128 found this way, in a record longer than 129 bytes, wins.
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

            // The first filter whose ID equals that value supplies its name; when none matches,
            // DefaultFilterName keeps its previous value.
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


            // Each variable item is split into blocks starting at offset 16, each with a length
            // int and a type int in a 12-byte header. Odd lengths are rounded up and the header is
            // added, so a length of 13 takes 26 bytes. A negative or oversized length stops the
            // scan of that item, and only the first block of each type is kept.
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

                // A block of this type lists visible item IDs: its first int is its length, and
                // (length - 12) / 4 ints follow from offset 12, so a length of 28 yields four IDs,
                // read at 12, 16, 20 and 24. The list is replaced for each item that has such a
                // block, so the last one wins. The list stays empty when the count is 0 or the
                // lengths do not fit.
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
    }


}
