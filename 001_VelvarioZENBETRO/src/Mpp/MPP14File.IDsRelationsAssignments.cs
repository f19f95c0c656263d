/*
 * Reorders and renumbers the task list, and reads task links, hyperlinks, baseline splits,
 * resource assignments and their timephased data from the project's fixed- and variable-length
 * records. SetIDsAll runs the reorder, duplicate-ID and null-task steps in a fixed sequence; they
 * share mFile.AllTasks and each task's Nulls list, and each step rewrites them in place.
 * processConstraintData and processAssignmentData14 walk the TBkndCons and TBkndAssn directories,
 * decrypt each fixed record, and look up tasks and resources by unique ID. processAssignmentData14
 * passes each assignment to processTimePhasedData14, which turns its two byte blobs into TPD
 * entries and task split dates.
 */
using System;
using System.Collections;
using Velvario.ZENBETRO.poifs.filesystem;
using System.Text.RegularExpressions;

namespace Velvario.ZENBETRO.Mpp {
    internal partial class MPP14File {
        /// <summary>
        /// Attaches each null task to the nearest non-null task that follows it in TaskComparer
        /// order. It also gives the null task that owner's outline level, so later steps can emit
        /// the null task just before its owner.
        /// </summary>
        private void SetNulls(MPPFile file) {
            TaskComparer comp = new TaskComparer();
            // Sorts a clone, so the order of AllTasks itself is unchanged here.
            ArrayList tasks = (ArrayList)mFile.AllTasks.Clone();
            tasks.Sort(comp);
            Task[] ts = (Task[])tasks.ToArray(typeof(Task));
            Task actual = null;
            Task potentialParent = null;
            int level = 0;
            // Walks backwards so the nearest later non-null task is already known. Example: with
            // order N1, A, N2, N3, B, the walk gives B.Nulls = [N2, N3] and A.Nulls = [N1]. Null
            // tasks after the last non-null task get level 0 and no owner.
            for (int i = ts.Length - 1; i >= 0; --i) {
                actual = ts[i];
                if (!actual.IsNull) {
                    if (potentialParent != null) {
                        // Nulls were appended in descending order during the backward walk, so
                        // reversing the finished list restores ascending order.
                        potentialParent.Nulls.Reverse();
                    }
                    potentialParent = actual;
                    level = actual.OutlineLevel;
                }
                else {
                    actual.OutlineLevel = level;
                    if (potentialParent != null) {
                        potentialParent.Nulls.Add(actual);
                    }
                }
            }
            // If the walk ended on a null task, the last owner's list was never reversed inside
            // the loop, so it is reversed here.
            if (actual != null && potentialParent != null && actual.IsNull) {
                potentialParent.Nulls.Reverse();
            }
        }

        /// <summary>
        /// Makes task IDs unique. The first task in AllTasks order holding an ID keeps it, and
        /// later holders are bumped upward until they reach a free value.
        /// </summary>
        public void SetIDs(MPPFile file) {
            TaskComparer comp = new TaskComparer();
            SortedList lists = new SortedList();
            bool goodOrder = true;
            ArrayList items = (ArrayList)file.AllTasks.Clone();
            do {
                lists.Clear();
                goodOrder = true;
                foreach (Task t in items) {
                    if (!lists.Contains(t.ID))
                        lists.Add(t.ID, t);
                }
                foreach (Task t in items) {
                    // The map is not updated while bumping. Example: A(3), B(3), C(4) gives a map
                    // of {3:A, 4:C}, so B moves to 4, then to 5. Two bumped tasks can still land
                    // on the same value, which is why the outer loop repeats until a pass changes
                    // nothing.
                    while (lists.Contains(t.ID) && (Task)lists[t.ID] != t) {
                        t.ID++;
                        goodOrder = false;
                    }
                }
                items = (ArrayList)file.AllTasks.Clone();
            } while (!goodOrder);
        }

        /// <summary>
        /// Builds a parent-before-child order of non-null tasks. Each task is inserted after its
        /// placed ancestor and, among siblings, in ascending ID order. The list is then rewritten
        /// with each task's Nulls in front of it.
        /// </summary>
        private void SetIDsOrder(MPPFile file, bool all) {
            SortedList levels = new SortedList();
            ArrayList items = new ArrayList();
            SortedList parents = new SortedList();
            ArrayList nulls = new ArrayList();
            foreach (Task t in mFile.AllTasks) {
                if (t.IsNull)
                    nulls.Add(t);
            }
            // SortedList keeps outline levels ascending, so every level's tasks are placed before
            // deeper levels look for their ancestors.
            foreach (Task t in mFile.AllTasks) {
                if (!t.IsNull) {
                    int levelNo = t.OutlineLevel;
                    ArrayList level = new ArrayList();
                    if (parents.Contains(levelNo))
                        ((ArrayList)parents[levelNo]).Add(t);
                    else {
                        level = new ArrayList();
                        level.Add(t);
                        parents.Add(levelNo, level);
                    }
                }
            }
            foreach (ArrayList sametasks in parents.Values) {
                foreach (Task t in sametasks) {
                    int index = -1;
                    // Climbs ParentTask links until it finds an ancestor already in items; index
                    // stays -1 if none is placed.
                    for (Task lastT = t.ParentTask; index == -1 && lastT != null; lastT = lastT.ParentTask) {
                        index = items.IndexOf(lastT);
                    }
                    Int32 lastParentIndex = index;
                    Int32 lastID = t.ID;
                    // Skips past earlier siblings with smaller IDs. Example: [P, S(5), S(9)] with
                    // t(7) under P stops after S(5). With all false, tasks whose outline level is
                    // at least the level count minus one skip this step and go straight after the
                    // ancestor.
                    while ((lastParentIndex <= items.Count - 2) && (lastParentIndex >= 0) && (lastID.CompareTo(((Task)items[lastParentIndex + 1]).ID) == 1) && ((t.OutlineLevel < parents.Count - 1 || all) && t.ParentTask == ((Task)items[lastParentIndex + 1]).ParentTask))
                        lastParentIndex++;
                    // With no placed ancestor the index is -1, so the task goes to the front.
                    items.Insert(lastParentIndex + 1, t);
                }
            }
            mFile.AllTasks.Clear();
            foreach (Task t in items) {
                foreach (Task tt in t.Nulls)
                    mFile.AllTasks.Add(tt);
                mFile.AllTasks.Add(t);
            }
            // Null tasks are inserted at position 0 one by one, so they end up at the head in
            // reverse of their AllTasks order.
            foreach (Task t in nulls)
                mFile.AllTasks.Insert(0, t);
        }
        
        /// <summary>
        /// Numbers tasks consecutively in list order and rebuilds the TasksIDs index to match.
        /// </summary>
        private void SetIDsRenum(MPPFile file) {
            ArrayList ts = new ArrayList();
            foreach (Task t in mFile.AllTasks) {
                    // Null tasks survive only through an owner's Nulls list, so null tasks without
                    // an owner are dropped from AllTasks.
                    if (!t.IsNull) {
                        foreach (Task tt in t.Nulls) {
                            ts.Add(tt);
                        }
                        ts.Add(t);
                    }
                }
            // Numbering starts at 0 when a task with unique ID 0 exists, otherwise at 1.
            int i = mFile.TasksUniqueIDs.Contains(0) ? 0 : 1;
            mFile.TasksIDs.Clear();
            mFile.AllTasks.Clear();
            foreach (Task t in ts) {
                mFile.AllTasks.Add(t);
                // ID and VisibleID are set to the same value, so both follow list position.
                t.ID = t.VisibleID = i;
                mFile.TasksIDs.Add(t.ID, t);
                ++i;
            }
        }

        /// <summary>
        /// The first ordering pass runs before duplicates are resolved; the second reorders using
        /// the now-unique IDs. SetNulls must come before SetIDsRenum, because renumbering only
        /// reaches null tasks through Nulls lists.
        /// </summary>
        private void SetIDsAll(MPPFile file) {
            SetIDsOrder(file, false);
            SetIDs(file);
            SetIDsOrder(file, true);
            SetNulls(file);
            SetIDsRenum(file);
        }

        /// <summary>
        /// Reads a count followed by fixed-size pairs of start and finish timestamps and records
        /// each pair as a baseline split of the given task.
        /// </summary>
        private void processBaselineTaskSplits(MPPFile file, byte[] data, int taskId) {
            if (data == null) {
                return;
            }
            if (data.Length < 2) {
                return;
            }
            // The leading short is the number of records; buffers under two bytes cannot hold it
            // and are ignored.
            int lastSplit = MPPUtility.getShort(data, 0);
            int index = ASSIGNMENT_FINISH;
            // Records start at the ASSIGNMENT_FINISH offset and step by ASSIGNMENT_START. The loop
            // also stops when fewer than 16 bytes remain, so an oversized count cannot read past
            // the buffer.
            for (int i = 0; i < lastSplit && index + 16 <= data.Length; i++) {
                DateTime start = MPPUtility.getTimestamp(data, index);
                DateTime finish = MPPUtility.getTimestamp(data, index + 8);
                // Pairs whose finish is not after their start are skipped.
                if (finish > start) {
                    file.BaselineTaskSplits.Add(new MPXTaskSplit(taskId, start, finish));
                }
                index += ASSIGNMENT_START;
            }
        }

        /// <summary>
        /// Reads three consecutive Unicode strings and assigns them to the display text, address
        /// and sub-address according to a selector byte. It then builds the combined href and flags
        /// any href that does not begin with one of the listed schemes.
        /// </summary>
        private void processHyperlinkData(Task task, byte[] data) {
            if (data != null) {
                Regex r = new Regex(@"^((mailto|https?|ftp|gopher|telnet|file|notes|ms-help):((//)|(\\\\)|())+[\w\d:#@%/;$()~_?\+-=\\\.&]*)");
                int index = ASSIGNMENT_START;
                index += ASSIGNMENT_START;
                // The advance below adds (Length + 1) * 2, which assumes two bytes per character
                // plus a two-byte terminator; each string is also preceded by an ASSIGNMENT_START
                // gap.
                String str1 = MPPUtility.getUnicodeString(data, index);
                // advance past string
                index += (str1.Length + 1) * 2;
                index += ASSIGNMENT_START;
                String str2 = MPPUtility.getUnicodeString(data, index);
                // advance past string
                index += (str2.Length + 1) * 2;
                index += ASSIGNMENT_START;
                String str3 = MPPUtility.getUnicodeString(data, index);
                // Selector 0 keeps the read order, 1 swaps display text and address, and 2 reuses
                // the first string as the sub-address. Any other value leaves the fields
                // unchanged.
                if (MPPUtility.getByte(data, ASSIGNMENT_FINISH) == 0) {
                    task.Hyperlink = str1;
                    task.HyperlinkAddress = str2;
                    task.HyperlinkSubAddress = str3;
                }
                if (MPPUtility.getByte(data, ASSIGNMENT_FINISH) == 1) {
                    task.Hyperlink = str2;
                    task.HyperlinkAddress = str1;
                    task.HyperlinkSubAddress = str3;
                }
                if (MPPUtility.getByte(data, ASSIGNMENT_FINISH) == 2) {
                    task.Hyperlink = str1;
                    task.HyperlinkAddress = str2;
                    task.HyperlinkSubAddress = str1;
                }
                // Empty display text falls back to the address.
                if (task.Hyperlink.Length == 0)
                    task.Hyperlink = task.HyperlinkAddress;
                // An address A with sub-address S becomes "A#S"; with a null or empty sub-address
                // the href is just A.
                task.HyperlinkHref = (task.HyperlinkSubAddress == null || task.HyperlinkSubAddress == "") ? task.HyperlinkAddress : task.HyperlinkAddress + "#" + task.HyperlinkSubAddress;
                // The pattern is anchored at the start and needs a listed scheme followed by a
                // colon; any other href is marked with isHyperlinkHrefDangerous.
                if (!r.IsMatch(task.HyperlinkHref)) {
                    task.isHyperlinkHrefDangerous = true;
                }
            }
        }

        /// <summary>
        /// Same layout and selector rules as the Task overload, applied to a resource.
        /// </summary>
        private void processHyperlinkData(Resource resource, byte[] data) {
            if (data != null) {
                Regex r = new Regex(@"^((mailto|https?|ftp|gopher|telnet|file|notes|ms-help):((//)|(\\\\)|())+[\w\d:#@%/;$()~_?\+-=\\\.&]*)");
                int index = ASSIGNMENT_START;
                index += ASSIGNMENT_START;
                String str1 = MPPUtility.getUnicodeString(data, index);
                // advance past string
                index += (str1.Length + 1) * 2;
                index += ASSIGNMENT_START;
                String str2 = MPPUtility.getUnicodeString(data, index);
                // advance past string
                index += (str2.Length + 1) * 2;
                index += ASSIGNMENT_START;
                String str3 = MPPUtility.getUnicodeString(data, index);
                if (MPPUtility.getByte(data, ASSIGNMENT_FINISH) == 0) {
                    resource.Hyperlink = str1;
                    resource.HyperlinkAddress = str2;
                    resource.HyperlinkSubAddress = str3;
                }
                if (MPPUtility.getByte(data, ASSIGNMENT_FINISH) == 1) {
                    resource.Hyperlink = str2;
                    resource.HyperlinkAddress = str1;
                    resource.HyperlinkSubAddress = str3;
                }
                if (MPPUtility.getByte(data, ASSIGNMENT_FINISH) == 2) {
                    resource.Hyperlink = str1;
                    resource.HyperlinkAddress = str2;
                    resource.HyperlinkSubAddress = str1;
                }
                if (resource.Hyperlink.Length == 0)
                    resource.Hyperlink = resource.HyperlinkAddress;
                resource.HyperlinkHref = (resource.HyperlinkSubAddress == null || resource.HyperlinkSubAddress == "") ? resource.HyperlinkAddress : resource.HyperlinkAddress + "#" + resource.HyperlinkSubAddress;
                if (!r.IsMatch(resource.HyperlinkHref)) {
                    resource.isHyperlinkHrefDangerous = true;
                }
            }
        }
        
        /// <summary>
        /// True when any bit of DURATION_CONFIRMED_MASK is set in the type value.
        /// </summary>
        public static bool getDurationEstimated(int type) {
            return ((type & DURATION_CONFIRMED_MASK) != 0);
        }

        /// <summary>
        /// Reads the link records under TBkndCons and connects each pair of tasks as predecessor
        /// and successor with the same type and lag.
        /// </summary>
        private void processConstraintData(MPPFile file, DirectoryEntry projectDir) {
            DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndCons");
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta"))), 10);
            FixedData fixedData = new FixedData(20, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedData"))));
            // FixedMeta is read a second time as raw bytes only to get the item count at offset 8.
            DocumentInputStream metaStream = new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta")));
            byte[] metaData = new byte[metaStream.Length];
            metaStream.Read(metaData, 0, metaData.Length);
            int itemCount = MPPUtility.getInt(metaData, 8);
            int index;
            byte[] data;
            Task task1;
            Task task2;
            MPPRelation relation1;
            MPPRelation relation2;
            int type;
            int type1;
            int type2;
            byte[] fieldMap;

            // The lag value and its unit are read from different offsets depending on IsFrom2013.
            int thisPtr = file.IsFrom2013 ? 14 : 16;
            int nextPtr = file.IsFrom2013 ? 18 : 14;
      
            for (int loop4 = 0; loop4 < itemCount; loop4++) {
                fieldMap = fixedMeta.getByteArrayValue(loop4);
                // Only entries whose first int is zero are read; an offset that FixedData cannot
                // resolve gives -1 and is skipped.
                if (MPPUtility.getInt(fieldMap, 0) == 0) {
                    index = fixedData.getIndexFromOffset(MPPUtility.getInt(fieldMap, 4));
                    if (index != -1) {
                        data = fixedData.getByteArrayValue(index);
                        MPPUtility.Decrypt(file, data, true);

                        // These two ints are used as task unique IDs: the first becomes the
                        // predecessor and the second the successor.
                        type1 = MPPUtility.getInt(data, 4);
                        type2 = MPPUtility.getInt(data, 8);

                        // Self-links and links to unknown tasks are ignored.
                        if (type1 != type2) {
                            task1 = file.getTaskByUniqueID(type1);
                            task2 = file.getTaskByUniqueID(type2);
                            if (task1 != null && task2 != null) {
                                type = MPPUtility.getShort(data, 12);
                                // The link is stored on both tasks, so the predecessor and
                                // successor lists agree.
                                relation1 = task2.addPredecessor(task1, file);
                                relation1.Type = (RelationEnum)type;
                                relation1.Duration = new MPPDuration(file, MPPUtility.getInt(data, thisPtr), MPPUtility.getShort(data, nextPtr));
                                relation2 = task1.addSuccessor(task2, file);
                                relation2.Type = (RelationEnum)type;
                                relation2.Duration = new MPPDuration(file, MPPUtility.getInt(data, thisPtr), MPPUtility.getShort(data, nextPtr));
                            }
                        }
                    }
                }
            } // loop4
        }

        public void processAssignmentData(MPPFile file, DirectoryEntry projectDir) {
                processAssignmentData14(file, projectDir);
        }
        
        public static void processAssignmentData14(MPPFile file, DirectoryEntry projectDir) {
            // The file's IgnoreUnits flag and the assignment index group for pass protection are
            // set before any record is read.
            file.IgnoreUnits = true;

            file.Pass.SetIndexGroup(MPPPassProtection.GROUP_ASSIGNMENT);

            DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndAssn");
            new FixedMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta"))), 34);
            // Fixed records are 110 bytes each and are decoded as a whole before the per-record
            // Decrypt.
            FixedData fixedData = new FixedData(110, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedData"))), file);
            fixedData.Decode(file);

            VarMeta varMeta = new VarMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("VarMeta"))), 12);
            Var2Data varData = new Var2Data(varMeta, new DocumentInputStream(((DocumentEntry)dir.getEntry("Var2Data"))), file);

            int count = fixedData.ItemCount;
            byte[] data;
            Task task;
            Resource resource;
            ResourceAssignment assignment;
            MPXCalendar cal = null;

            /* if nothing is in the varmeta just go ahead and add all the assignments */
            bool varMetaEmpty = (varMeta.m_table.Count == 0);

            MPPUtility.getWorkUnits((int) file.Options.Schedule.WorkTypeUnits);

            for (int loop = 0; loop < count; loop++) {
                data = fixedData.getByteArrayValue(loop);
                MPPUtility.Decrypt(file, data, true);

                int uniqueID = MPPUtility.getInt(data, 0);

                // When VarMeta lists no entries, every fixed record is taken; otherwise only
                // records whose unique ID has variable data are taken.
                if (varMetaEmpty || varMeta.m_table.ContainsKey(uniqueID)) {
                    int taskID = MPPUtility.getInt(data, 4);
                    int resourceID = MPPUtility.getInt(data, 8);

                    task = file.getTaskByUniqueID(taskID);
                    resource = file.getResourceByUniqueID(resourceID);
                    // Records pointing at missing or null tasks create no assignment.
                    if (task != null) {
                        if (!task.IsNull) {
                            if (resource != null) {
                                assignment = task.addResourceAssignment(resource);
                                resource.addResourceAssignment(assignment);
                                // Work resources schedule on their own calendar; other resources,
                                // and assignments without a resource, use the project calendar.
                                if (resource.Type.ResourceType == MPPResourceTypeEnum.WORK) {
                                    cal = resource.ResourceCalendar;
                                } else {
                                    cal = file.GetProjectCalendar();
                                }
                            } else {
                                assignment = task.addResourceAssignment();
                                cal = file.GetProjectCalendar();
                            }

                            // Field offsets inside the fixed record differ when IsFrom2013.
                            int pos_64 = file.IsFrom2013 ? 76 : 94;
                            int pos_30 = file.IsFrom2013 ? 28 : 62;
                            int pos_68 = file.IsFrom2013 ? 68 : 86;
                            int pos_16 = file.IsFrom2013 ? 56 : 16;
                            int pos_20 = file.IsFrom2013 ? 60 : 20;
                            int pos_12 = file.IsFrom2013 ? 52 : 12;
                            int pos_46 = file.IsFrom2013 ? 12 : 46;
                            int pos_54 = file.IsFrom2013 ? 20 : 54;

                            assignment.AssignmentUniqueID = uniqueID;
                            assignment.LinkedFields = new MPPBool(file, false);
                            assignment.Cost = new MPPCost(file, MPPUtility.getDouble(data, pos_68));

                            assignment.ActualCost = new MPPCost(file , MPPUtility.getDouble(data, pos_64));
                            assignment.Work = new MPPWork(file, MPPUtility.getDouble(data, pos_54), assignment.Resource);
                            assignment.ActualWork = new MPPWork(file, MPPUtility.getDouble(data, pos_30), assignment.Resource);

                            // If the task has no work, an assignment of a work resource, or one
                            // without a resource, gets the task's zero work instead of the stored
                            // value.
                            if (task.Work.Work == 0) {
                                if (resource == null || resource.Type.ResourceType == MPPResourceTypeEnum.WORK) {
                                    assignment.Work = new MPPWork(file, task.Work.Work);
                                }
                            }

                            assignment.Start = new MPPDate(file, MPPUtility.getTimestamp(data, pos_12));
                            // Actual start is copied from the start once any progress exists, and
                            // actual finish only at 100 percent.
                            if (task.PercentComplete.Percent > 0) {
                                assignment.ActualStart = new MPPDate(file, assignment.Start.Date);
                            }

                            assignment.Finish = new MPPDate(file, MPPUtility.getTimestamp(data, pos_16));
                            if (task.PercentComplete.Percent == 100) {
                                assignment.ActualFinish = new MPPDate(file, assignment.Finish.Date);
                            }
                            // The stored units are divided by 100, and peak units are set equal to
                            // them.
                            assignment.Units = new MPPPercent(file, MPPUtility.getDouble(data, pos_46) / 100);
                            assignment.AssignmentPeakUnits = assignment.Units.Percent;
                            assignment.resumeDate = MPPUtility.getTimestamp(data, pos_20);
                            assignment.Calendar = cal;
                            // These blobs hold the timephased records that processTimePhasedData14
                            // reads next; either may be null.
                            assignment.dataPast = varData.getByteArray(uniqueID, ASSIGNMENT_DATA_PAST_KEY);
                            assignment.dataRemaining = varData.getByteArray(uniqueID, ASSIGNMENT_DATA_REMAINING_KEY);
                            assignment.Notes = varData.getString(uniqueID, ASSIGNMENT_RTF_NOTES_KEY);
                            if (assignment.Notes == null) {
                                assignment.Notes = "";
                            }
                            // Missing notes become an empty string before their plain text is
                            // extracted.
                            assignment.NotesText = file.GetNotesText(assignment.Notes);
                            processTimePhasedData14(file, assignment);
                            // If a unique ID repeats, the first assignment stays in the lookup.
                            if (!file.AssignmentsByAssignID.ContainsKey(uniqueID)) {
                                file.AssignmentsByAssignID.Add(uniqueID, assignment);
                            }

                        } // if (!task.IsNull)
                    } // if (task != null)
                }  // if (varMetaEmpty || varMeta.m_table.ContainsKey(uniqueID))
            } // loop

            /* Asmnts w/o timephased data */
            if (varMetaEmpty) {
                // Only when VarMeta is empty: work-resource assignments without timephased blobs
                // get one TPD built from their total work. For non-work resources,
                // processTimePhasedData14 has already added the fallback TPD.
                foreach (ResourceAssignment ra in file.AllResourceAssignments) {
                    if (ra.Task != null && !ra.Task.IsNull &&ra.Resource != null) {
                        if (((ra.dataPast == null) && (ra.dataRemaining == null)) || !ra.Resource.IsWork()) {
                            // The project header's start and finish are taken from the task with
                            // unique ID 0, which must exist at this point.
                            file.ProjectHeader.StartDate = file.getTaskByUniqueID(0).Start.Date;
                            file.ProjectHeader.FinishDate = file.getTaskByUniqueID(0).Finish.Date;
                            if (ra.Resource.IsWork()) {
                                ra.TPDList.Add(new TPD((int)(ra.Work.Work * 60), (int)(ra.Work.Work * 60), 0, 0, 1.0, false, ra.Calendar, ra, ra.Resource));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the two timephased blobs into TPD entries and split dates. Entries from the
        /// first blob are marked true and are measured from the assignment start; entries from the
        /// second are marked false and are measured from the resume date.
        /// </summary>
        private static void processTimePhasedData14(MPPFile file, ResourceAssignment assign) {
            byte[] currStruct = assign.dataPast;
            byte[] pastData = assign.dataRemaining;
            DateTime timeFrom = assign.Start.Date;
            DateTime currTime = assign.resumeDate;
            MPXCalendar cal = assign.Calendar;
            Resource res = assign.Resource;
            // A task calendar, when present, overrides the assignment's calendar for all date
            // arithmetic here.
            if (assign.Task.TaskCalendar != null) {
                cal = assign.Task.TaskCalendar;
            }
           

            DateTime tStart = timeFrom, jStart = timeFrom;
            double work = 0;
            int dateOffset, offset;
            int prevDateOffset = 0, duration, currDur, prevDur = 0;

            /* timephased data that already happened */
            if (currStruct != null && currStruct.Length >= 2) {
                // Records start at ASSIGNMENT_BASELINE_START and step by ASSIGNMENT_RESUME_DATE;
                // the bound check stops at the end of the buffer.
                int items = MPPUtility.getShort(currStruct, 0);
                offset = ASSIGNMENT_BASELINE_START;
                for (int i = 0; i < items && offset + ASSIGNMENT_RESUME_DATE <= currStruct.Length; i++) {
                    // Both the date offset and the duration are cumulative values. A record with
                    // the same date offset as the previous one is skipped.
                    dateOffset = MPPUtility.getInt(currStruct, offset + ASSIGNMENT_FINISH) / 80;
                    if (dateOffset != prevDateOffset) {
                        duration = (int) (MPPUtility.getDouble(currStruct, offset) / 1000);
                        if ((duration - prevDur) > 0) {
                            // The rate is the duration gained over the offset gained. Example:
                            // from (0, 0) to offset 10 with duration 30 gives 3.0; a next record
                            // at offset 15 still at 30 gives 0.
                            work = (double)(duration - prevDur) / (dateOffset - prevDateOffset);
                        } else {
                            work = 0;
                        }
                        // A period with no gain is stored as a pair of split dates: the gap's
                        // start, and the first working date after its end.
                        if (work == 0) {
                            tStart = cal.GetDate(timeFrom, prevDateOffset);
                            jStart = cal.GetDate(tStart, dateOffset - prevDateOffset);
                            jStart = cal.getNextWorkingDate(jStart);
                            assign.Task.Splits.Add(tStart);
                            assign.Task.Splits.Add(jStart);
                        } else if (assign.Work.Work > 0 && assign.Task.Work.Work > 0) {
                            // TPDs are added only when both the assignment and its task have
                            // positive work.
                            assign.TPDList.Add(new TPD(dateOffset, duration, prevDateOffset, prevDur, work, true, cal, assign, res));
                        }
                        prevDur = duration;
                        prevDateOffset = dateOffset;
                    }
                    offset += ASSIGNMENT_RESUME_DATE;
                }
            }
            /* timephased data remaining */
            if (pastData != null && pastData.Length > 1) {
                // A second blob with a zero count but at least 28 bytes holds one record at fixed
                // positions, turned into a single TPD from offset 0.
                int items = MPPUtility.getShort(pastData, 0);
                if (items == 0 && pastData.Length >= 28) {
                    dateOffset = (MPPUtility.getInt(pastData, 24) / 80);
                    if (dateOffset != 0) {
                        duration = (int) (MPPUtility.getDouble(pastData, ASSIGNMENT_FINISH) / 1000);
                        work = (double)duration / dateOffset;
                        if (work != 0 && assign.Work.Work > 0 && assign.Task.Work.Work > 0) {
                            assign.TPDList.Add(new TPD(dateOffset, duration, 0, 0, work, false, cal, assign, res));
                        }
                    }
                } else {
                    // Otherwise the records start at byte 44 and step by 28, using the same gain
                    // logic as above but measured from the resume date. A zero count with a
                    // shorter buffer adds nothing.
                    tStart = currTime;
                    jStart = currTime;
                    offset = 44;
                    prevDateOffset = 0;
                    prevDur = 0;
                    for (int i = 0; i < items && offset + 28 <= pastData.Length; i++) {
                        dateOffset = (MPPUtility.getInt(pastData, offset + 24) / 80);
                        if (dateOffset != prevDateOffset) {
                            currDur = (int) (MPPUtility.getDouble(pastData, offset) / 1000);
                            if ((currDur - prevDur) > 0) {
                                work = (double)(currDur - prevDur) / (dateOffset - prevDateOffset);
                            } else {
                                work = 0;
                            }
                            if (work == 0) {
                                tStart = cal.GetDate(currTime, prevDateOffset);
                                jStart = cal.GetDate(tStart, dateOffset - prevDateOffset);
                                jStart = cal.getNextWorkingDate(jStart);
                                assign.Task.Splits.Add(tStart);
                                assign.Task.Splits.Add(jStart);
                            } else if (assign.Work.Work > 0 && assign.Task.Work.Work > 0) {
                                assign.TPDList.Add(new TPD(dateOffset, currDur, prevDateOffset, prevDur, work, false, cal, assign, res));
                            }
                            prevDur = currDur;
                            prevDateOffset = dateOffset;
                        }
                        offset += 28;
                    }
                }
            }
            // With no blobs at all, or with a non-work resource, the project dates are refreshed.
            // Work resources stop here and get their fallback TPD in processAssignmentData14.
            if (assign.Resource != null) {
                if (((currStruct == null) && (pastData == null)) || !assign.Resource.IsWork()) {
                    file.ProjectHeader.StartDate = file.getTaskByUniqueID(0).Start.Date;
                    file.ProjectHeader.FinishDate = file.getTaskByUniqueID(0).Finish.Date;
                    if (assign.Resource.IsWork()) {
                        return;
                    }
                    // A non-work resource gets one TPD spanning the task duration, with a rate
                    // derived from units divided by the duration.
                    assign.TPDList.Add(new TPD((int)(assign.Task.Duration.Duration * 8 * 60), (int)(assign.Work.Work * 60), 0, 0, (double)assign.Units.Percent / 100 / 8 / (double)assign.Task.Duration.Duration, false, cal, assign, res));
                }
            }
        }

    } // end class

} // end namespace
