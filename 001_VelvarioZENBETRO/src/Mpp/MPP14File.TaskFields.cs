/*
 * Fills one Task from the raw records of an MPP14-format project file. processTask14 takes a
 * fixed-data block, a metadata block, an optional second metadata block and a variable-data store
 * keyed by the task's unique ID. It reads each field at a byte offset or var-data key and wraps
 * the value in the file-aware MPP value types. The fixed-data and flag offsets differ between two
 * layouts, chosen once by the file's IsFrom2013 flag, while the var-data keys are the same for
 * both. Several fields are derived from others set earlier in the same call, so the order of
 * assignments matters, and fields not read from the file get zero, false or DateTime.MinValue
 * defaults.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// This class extracts task data from an MPP14 file.
    /// </summary>
    internal partial class MPP14File
    {
        /// <summary>
        /// This method is used to extract task data from an MPP14 file.
        /// </summary>
        /// <param name="mFile">parent file</param>
        /// <param name="task">Task instance</param>
        /// <param name="data">Fixed Data</param>
        /// <param name="data2">Data 2</param>
        /// <param name="metaData">Meta data</param>
        /// <param name="meta2Data">Meta data 2</param>
        /// <param name="TaskVarData">Task Var Data</param>
        /// <param name="uniqueID">Unique ID</param>
        public static void processTask14(MPPFile mFile, Task task, byte[] data, byte[] data2, byte[] metaData, byte[] meta2Data, Var2Data TaskVarData, int uniqueID)
        {
            // The layout is chosen once here. Every offset and mask below is a pair of the form
            // from2013 ? newer : older, so a field that moves between layouts needs both values
            // updated together. Some pairs, such as offsetActive or collapsedMask, hold the same
            // value in both layouts.
            bool from2013 = mFile.IsFrom2013;
            // These are offsets into the fixed-data array data. Some are given by named constants
            // of the class rather than literals; they are used here only as byte positions, so
            // changing such a constant elsewhere also moves the field read here. Nothing checks
            // that data is long enough for an offset; the only length test guards the calendar
            // read near the end.
            int offsetACost = from2013 ? ASSIGNMENT_BASELINE_FINISH : 166;
            int offsetADur = from2013 ? 80 : 48;
            int offsetAFinish = from2013 ? 124 : 76;
            int offsetAStart = from2013 ? 120 : 72;
            int offsetAWork = from2013 ? ASSIGNMENT_FINISH : 134;
            int offsetCalendarID = from2013 ? 178 : 118;
            int offsetDate = from2013 ? 66 : 80;
            int offsetDuration = from2013 ? 64 : 56;
            int offsetEstimated = from2013 ? DURATION_CONFIRMED_MASK : 150;
            int offsetFinish = from2013 ? 128 : 98;
            int offsetDeadline = from2013 ? 182 : 122;
            int offsetID = from2013 ? 164 : 46;
            int offsetEarlyFinish = from2013 ? 108 : 8;
            int offsetEarlyStart = from2013 ? 104 : 106;
            int offsetFixedCost = from2013 ? 48 : 158;
            int offsetFixedCostAccrual = from2013 ? 166 : 96;
            int offsetFreeSlack = from2013 ? 74 : 24;
            int offsetLateFinish = from2013 ? 116 : ASSIGNMENT_ACTUAL_COST;
            int offsetLateStart = from2013 ? 112 : ASSIGNMENT_START;
            int offsetOutlineLevel = from2013 ? 172 : ASSIGNMENT_BASELINE_FINISH;
            int offsetPercentComplete = from2013 ? 92 : 90;
            int offsetPCWork = from2013 ? ASSIGNMENT_BASELINE_WORK : 92;
            int offsetPriority = from2013 ? 78 : 88;
            int offsetResource = from2013 ? 56 : 174;
            int offsetRemainingDuration = from2013 ? 88 : 52;
            int offsetRemainingWork = from2013 ? 24 : 142;
            int offsetResume = from2013 ? 132 : ASSIGNMENT_RESUME_DATE;
            int offsetScheduledDuration = from2013 ? 84 : 42;
            int offsetScheduledFinish = from2013 ? 100 : 68;
            int offsetScheduledStart = from2013 ? 96 : 64;
            int offsetStop = from2013 ? 136 : ASSIGNMENT_FINISH;
            int offsetType = from2013 ? 140 : ASSIGNMENT_BASELINE_WORK;
            int offsetWork = from2013 ? 8 : ASSIGNMENT_BASELINE_COST;
            // Offset and mask pairs for single-bit flags. offsetActive and offsetTaskMode index
            // meta2Data; the rest index metaData. A flag is true when the byte ANDed with its mask
            // is non-zero. For example, a byte of 0x45 with activeMask 64 (0x40) in the 2013
            // layout gives true, and with mask 4 in the older layout also gives true.
            int offsetActive = from2013 ? 8 : 8;
            int activeMask = from2013 ? 64 : 4;
            int offsetCollapsed = from2013 ? 15 : ASSIGNMENT_START;
            int collapsedMask = from2013 ? 2 : 2;
            int offsetHideBar = from2013 ? ASSIGNMENT_START : 10;
            int hideBarMask = from2013 ? 128 : 128;
            int offsetMarked = from2013 ? ASSIGNMENT_START : 9;
            int markedMask = from2013 ? 2 : 64;
            int offsetMilestone = from2013 ? 10 : 8;
            int milestoneMask = from2013 ? 2 : DURATION_CONFIRMED_MASK;
            int offsetTaskMode = from2013 ? 8 : 8;
            int taskModeMask = from2013 ? 128 : 8;
            int offsetRollup = from2013 ? ASSIGNMENT_START : 10;
            int rollupMask = from2013 ? 4 : 8;
            // meta2Data may be null, and then Active keeps whatever value the Task already held,
            // while TaskMode further down falls back to auto-scheduled. metaData has no such check
            // and must be non-null.
            if (meta2Data != null)
            {
                task.Active = new MPPBool(mFile, (meta2Data[offsetActive] & activeMask) != 0x00);
            }

            // Actual values come from the fixed data. Costs and work are read as doubles, dates
            // via getTimestamp, and durations as an int amount paired with the short stored at
            // offsetID. That same short is passed with every fixed-data duration in this method,
            // so all of them share it.
            task.ActualCost = new MPPCost(mFile, MPPUtility.getDouble(data, offsetACost));
            task.ActualDuration = new MPPDuration(mFile, MPPUtility.getInt(data, offsetADur), MPPUtility.getShort(data, offsetID));
            task.ActualFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetAFinish));
            // Overtime, protected work, earned-value and assignment fields are not read from the
            // file here; they are set to zero, to false, or to the PROPOSED booking type.
            task.ActualOvertimeCost = new MPPCost(mFile, 0L);
            task.ActualOvertimeWork = new MPPWork(mFile, 0L);
            task.ActualOvertimeWorkProtected = new MPPWork(mFile, 0L);
            task.ActualStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetAStart));
            task.ActualWork = new MPPWork(mFile, MPPUtility.getDouble(data, offsetAWork));
            task.ActualWorkProtected = new MPPWork(mFile, 0L);
            task.ACWP = new MPPCost(mFile, 0L);
            task.Assignment = new MPPBool(mFile, false);
            task.AssignmentDelay = new MPPDuration(mFile, 0, -1);
            task.AssignmentUnits = new MPPPercent(mFile, 0);
            // Baseline fields come from the variable-data store, looked up by the task's uniqueID
            // and a numeric key. The unnumbered baseline uses its own keys: cost 6, duration 27
            // and 28, finish 44, start 43 and work 1. For Baseline1 to Baseline10, each set starts
            // at a base key, with finish at base + 1, cost at base + 2, work at base + 3 and
            // duration at base + 5 and base + 6. Baseline1 has base 482, and bases step by 11
            // except for the gap from 526 (Baseline5) to 544 (Baseline6).
            task.BaselineCost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 6));
            task.Baseline1Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 484));
            task.Baseline2Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 495));
            task.Baseline3Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 506));
            task.Baseline4Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 517));
            task.Baseline5Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 528));
            task.Baseline6Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 546));
            task.Baseline7Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 557));
            task.Baseline8Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 568));
            task.Baseline9Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 579));
            task.Baseline10Cost = new MPPCost(mFile, TaskVarData.getDouble(uniqueID, 590));
            // Each baseline duration is built from an int amount at one key and a short at the
            // next key; for example, Baseline3 reads the int at 509 and the short at 510.
            task.BaselineDuration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 27), TaskVarData.getShort(uniqueID, 28));
            task.Baseline1Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 487), TaskVarData.getShort(uniqueID, 488));
            task.Baseline2Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 498), TaskVarData.getShort(uniqueID, 499));
            task.Baseline3Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 509), TaskVarData.getShort(uniqueID, 510));
            task.Baseline4Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 520), TaskVarData.getShort(uniqueID, 521));
            task.Baseline5Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 531), TaskVarData.getShort(uniqueID, 532));
            task.Baseline6Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 549), TaskVarData.getShort(uniqueID, 550));
            task.Baseline7Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 560), TaskVarData.getShort(uniqueID, 561));
            task.Baseline8Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 571), TaskVarData.getShort(uniqueID, 572));
            task.Baseline9Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 582), TaskVarData.getShort(uniqueID, 583));
            task.Baseline10Duration = new MPPDuration(mFile, TaskVarData.getInt(uniqueID, 593), TaskVarData.getShort(uniqueID, 594));
            task.BaselineFinish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 44));
            task.Baseline1Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 483));
            task.Baseline2Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 494));
            task.Baseline3Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 505));
            task.Baseline4Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 516));
            task.Baseline5Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 527));
            task.Baseline6Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 545));
            task.Baseline7Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 556));
            task.Baseline8Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 567));
            task.Baseline9Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 578));
            task.Baseline10Finish = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 589));
            task.BaselineStart = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 43));
            task.Baseline1Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 482));
            task.Baseline2Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 493));
            task.Baseline3Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 504));
            task.Baseline4Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 515));
            task.Baseline5Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 526));
            task.Baseline6Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 544));
            task.Baseline7Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 555));
            task.Baseline8Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 566));
            task.Baseline9Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 577));
            task.Baseline10Start = new MPPDate(mFile, TaskVarData.getTimestamp(uniqueID, 588));
            task.BaselineWork = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 1));
            task.Baseline1Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 485));
            task.Baseline2Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 496));
            task.Baseline3Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 507));
            task.Baseline4Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 518));
            task.Baseline5Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 529));
            task.Baseline6Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 547));
            task.Baseline7Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 558));
            task.Baseline8Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 569));
            task.Baseline9Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 580));
            task.Baseline10Work = new MPPWork(mFile, TaskVarData.getDouble(uniqueID, 591));
            task.BCWP = new MPPCost(mFile, 0L);
            task.BCWS = new MPPCost(mFile, 0L);
            task.BookingType = new MPPBookingType(mFile, MPPBookingTypeEnum.PROPOSED);
            // Collapsed is stored as a plain bool, not wrapped in MPPBool like the other flags.
            task.Collapsed = (metaData[offsetCollapsed] & collapsedMask) != 0x00;
            task.Confirmed = new MPPBool(mFile, false);
            // ConstraintDate and ConstraintType are read here, before Start and Finish are chosen
            // below, because that choice depends on ConstraintType.
            task.ConstraintDate = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetDate));
            task.ConstraintType = new MPPConstraintType(MPPUtility.getShort(data, offsetDuration));
            // Cost must be set before CostVariance, which subtracts the already-set BaselineCost
            // from it using MPPCost subtraction.
            task.Cost = new MPPCost(mFile, MPPUtility.getDouble(data, offsetEstimated));
            task.CostVariance = task.Cost - task.BaselineCost;
            // The custom cost, date, duration, finish, start and number fields are never read from
            // the file in this method; they always get zero or DateTime.MinValue.
            task.Cost1 = new MPPCost(mFile, 0L);
            task.Cost2 = new MPPCost(mFile, 0L);
            task.Cost3 = new MPPCost(mFile, 0L);
            task.Cost4 = new MPPCost(mFile, 0L);
            task.Cost5 = new MPPCost(mFile, 0L);
            task.Cost6 = new MPPCost(mFile, 0L);
            task.Cost7 = new MPPCost(mFile, 0L);
            task.Cost8 = new MPPCost(mFile, 0L);
            task.Cost9 = new MPPCost(mFile, 0L);
            task.Cost10 = new MPPCost(mFile, 0L);
            // Contact is a Unicode string from var-data key 112.
            task.Contact = TaskVarData.getUnicodeString(uniqueID, 112);
            task.CPI = new MPPNumber(mFile, 0.0);
            // Created is read with getTimestamp at the offset held in offsetFinish.
            task.Created = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetFinish));
            // Critical and EffortDriven read fixed metaData bytes (8 and 11) that are the same in
            // both layouts; only the masks shown decide the result.
            task.Critical = new MPPBool(mFile, (metaData[8] & 0x40) != 0x00);
            task.CV = new MPPCost(mFile, 0L);
            task.CVPercent = new MPPPercent(mFile, 0);
            task.Date1 = new MPPDate(mFile, DateTime.MinValue);
            task.Date2 = new MPPDate(mFile, DateTime.MinValue);
            task.Date3 = new MPPDate(mFile, DateTime.MinValue);
            task.Date4 = new MPPDate(mFile, DateTime.MinValue);
            task.Date5 = new MPPDate(mFile, DateTime.MinValue);
            task.Date6 = new MPPDate(mFile, DateTime.MinValue);
            task.Date7 = new MPPDate(mFile, DateTime.MinValue);
            task.Date8 = new MPPDate(mFile, DateTime.MinValue);
            task.Date9 = new MPPDate(mFile, DateTime.MinValue);
            task.Date10 = new MPPDate(mFile, DateTime.MinValue);
            // Deadline is a timestamp at a layout-dependent offset, read independently of
            // ConstraintDate.
            task.Deadline = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetDeadline));
            // Estimated is decided from the same short at offsetID that goes with the durations.
            // It must be set before RemainingDuration and ScheduledDuration, which receive
            // task.Estimated.Bool as their third argument.
            task.Estimated = new MPPBool(mFile, getDurationEstimated(MPPUtility.getShort(data, offsetID)));
            task.RemainingDuration = new MPPDuration(mFile, MPPUtility.getInt(data, offsetRemainingDuration), MPPUtility.getShort(data, offsetID), task.Estimated.Bool);
            // Duration is the sum of ActualDuration and RemainingDuration, both set above, and
            // DurationVariance then subtracts BaselineDuration from that sum. Moving any of these
            // assignments below its use would feed a stale or unset value into the arithmetic.
            task.Duration = task.ActualDuration + task.RemainingDuration;
            task.DurationVariance = task.Duration - task.BaselineDuration;
            // Custom durations are zero with the same second argument of -1 used for
            // AssignmentDelay and TotalSlack, and they are not marked estimated.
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
            task.EAC = new MPPCost(mFile, 0L);
            task.EarlyFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetEarlyFinish));
            task.EarlyStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetEarlyStart));
            task.EarnedValueMethod = new MPPEarnedValueMethod(mFile, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
            task.EffortDriven = new MPPBool(mFile, (metaData[11] & ASSIGNMENT_FINISH) != 0x00);
            // ExternalTask_ID is read directly from var data, while the UID and project ID below
            // are split out of one packed int at the TASK_EXTERNAL_UID key.
            task.ExternalTask_ID = TaskVarData.getInt(uniqueID, TASK_EXTERNAL_ID);
            // The external UID is the low 22 bits of the stored int. The project ID is the bits
            // from 22 upward, minus one. For example, a raw value of 0x00C00005 gives UID 5,
            // project ID 3 - 1 = 2, and a raw value of 0 gives project ID -1.
            task.ExternalTask_UID = TaskVarData.getInt(uniqueID, TASK_EXTERNAL_UID) & 0x3FFFFF;
            task.ExternalProject_ID = (TaskVarData.getInt(uniqueID, TASK_EXTERNAL_UID) >> 22) - 1;
            // Only a project ID above zero marks the task as external. A raw value of 0x00400007
            // has 1 in the bits from position 22 upward, so it gives project ID 0, UID 7 and
            // isExternalTask false. A raw value of 0 gives project ID -1 and also false.
            bool isExternalTask = task.ExternalProject_ID > 0;
            // The project path is looked up among the file's ExternalTasks by comparing IDs. The
            // first match wins and ends the loop; if nothing matches, ExternalProjectPath keeps
            // whatever value it had. The search does not depend on isExternalTask.
            foreach (SubprojectInfo info in mFile.ExternalTasks)
            {
                if (task.ExternalProject_ID == info.ID)
                {
                    task.ExternalProjectPath = info.BrowsePath;
                    break;
                }
            }

            task.ExternalTask = new MPPBool(mFile, isExternalTask);
            task.ExternalPredecessor = new MPPBool(mFile, false);
            task.ExternalSuccessor = new MPPBool(mFile, false);
            // LateStart and LateFinish must be set before the constraint check that may copy them
            // into Start and Finish.
            task.LateFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetLateFinish));
            task.LateStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetLateStart));
            // Start and Finish come from the late dates for an as-late-as-possible constraint and
            // from the early dates otherwise. This choice is provisional: for auto-scheduled tasks
            // both are overwritten further down with the scheduled dates, so the constraint
            // decides Start and Finish only for tasks in another task mode.
            if (task.ConstraintType.Type == ConstraintTypeEnum.AS_LATE_AS_POSSIBLE)
            {
                task.Start = task.LateStart;
                task.Finish = task.LateFinish;
            }
            else
            {
                task.Start = task.EarlyStart;
                task.Finish = task.EarlyFinish;
            }

            // FinishSlack and StartSlack are zero durations with second argument 0, unlike
            // TotalSlack, which uses -1.
            task.FinishSlack = new MPPDuration(mFile, 0, 0);
            task.Finish1 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish2 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish3 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish4 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish5 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish6 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish7 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish8 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish9 = new MPPDate(mFile, DateTime.MinValue);
            task.Finish10 = new MPPDate(mFile, DateTime.MinValue);
            // FixedCost is a double, and FixedCostAccrual is a short converted by MPPAccrueType,
            // both taken from the fixed data.
            task.FixedCost = new MPPCost(mFile, MPPUtility.getDouble(data, offsetFixedCost));
            task.FixedCostAccrual = new MPPAccrueType(MPPUtility.getShort(data, offsetFixedCostAccrual));
            // The twenty custom flags sit in metadata bytes whose position depends on the layout.
            // In the 2013 layout they start at byte 24 and run through byte 26. In the older
            // layout they start at byte 35 and end at byte 38, with the middle byte given by the
            // named constant ASSIGNMENT_BASELINE_START. Within a byte the literal masks rise from
            // low bit to high bit, with named constants used for some bit positions.
            if (from2013)
            {
                // Flag1 uses the 0x02 bit of byte 24, so the 0x01 bit of that byte is not read as
                // a flag here.
                task.Flag1 = new MPPBool(mFile, (metaData[24] & 0x02) != 0x00);
                task.Flag2 = new MPPBool(mFile, (metaData[24] & 0x04) != 0x00);
                task.Flag3 = new MPPBool(mFile, (metaData[24] & 0x08) != 0x00);
                task.Flag4 = new MPPBool(mFile, (metaData[24] & ASSIGNMENT_FINISH) != 0x00);
                task.Flag5 = new MPPBool(mFile, (metaData[24] & DURATION_CONFIRMED_MASK) != 0x00);
                task.Flag6 = new MPPBool(mFile, (metaData[24] & 0x40) != 0x00);
                task.Flag7 = new MPPBool(mFile, (metaData[24] & 0x80) != 0x00);
                task.Flag8 = new MPPBool(mFile, (metaData[25] & 0x01) != 0x00);
                task.Flag9 = new MPPBool(mFile, (metaData[25] & 0x02) != 0x00);
                task.Flag10 = new MPPBool(mFile, (metaData[25] & 0x04) != 0x00);
                task.Flag11 = new MPPBool(mFile, (metaData[25] & 0x08) != 0x00);
                task.Flag12 = new MPPBool(mFile, (metaData[25] & ASSIGNMENT_FINISH) != 0x00);
                task.Flag13 = new MPPBool(mFile, (metaData[25] & DURATION_CONFIRMED_MASK) != 0x00);
                task.Flag14 = new MPPBool(mFile, (metaData[25] & 0x40) != 0x00);
                task.Flag15 = new MPPBool(mFile, (metaData[25] & 0x80) != 0x00);
                task.Flag16 = new MPPBool(mFile, (metaData[26] & 0x01) != 0x00);
                task.Flag17 = new MPPBool(mFile, (metaData[26] & 0x02) != 0x00);
                task.Flag18 = new MPPBool(mFile, (metaData[26] & 0x04) != 0x00);
                task.Flag19 = new MPPBool(mFile, (metaData[26] & 0x08) != 0x00);
                task.Flag20 = new MPPBool(mFile, (metaData[26] & ASSIGNMENT_FINISH) != 0x00);
            }
            else
            {
                // Flag1 and Flag2 take the top two bits, 0x40 and 0x80, of byte 35, and Flag19 and
                // Flag20 take the low two bits of byte 38.
                task.Flag1 = new MPPBool(mFile, (metaData[35] & 0x40) != 0x00);
                task.Flag2 = new MPPBool(mFile, (metaData[35] & 0x80) != 0x00);
                task.Flag3 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & 0x01) != 0x00);
                task.Flag4 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & 0x02) != 0x00);
                task.Flag5 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & 0x04) != 0x00);
                task.Flag6 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & 0x08) != 0x00);
                task.Flag7 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & ASSIGNMENT_FINISH) != 0x00);
                task.Flag8 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & DURATION_CONFIRMED_MASK) != 0x00);
                task.Flag9 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & 0x40) != 0x00);
                task.Flag10 = new MPPBool(mFile, (metaData[ASSIGNMENT_BASELINE_START] & 0x80) != 0x00);
                task.Flag11 = new MPPBool(mFile, (metaData[37] & 0x01) != 0x00);
                task.Flag12 = new MPPBool(mFile, (metaData[37] & 0x02) != 0x00);
                task.Flag13 = new MPPBool(mFile, (metaData[37] & 0x04) != 0x00);
                task.Flag14 = new MPPBool(mFile, (metaData[37] & 0x08) != 0x00);
                task.Flag15 = new MPPBool(mFile, (metaData[37] & ASSIGNMENT_FINISH) != 0x00);
                task.Flag16 = new MPPBool(mFile, (metaData[37] & DURATION_CONFIRMED_MASK) != 0x00);
                task.Flag17 = new MPPBool(mFile, (metaData[37] & 0x40) != 0x00);
                task.Flag18 = new MPPBool(mFile, (metaData[37] & 0x80) != 0x00);
                task.Flag19 = new MPPBool(mFile, (metaData[38] & 0x01) != 0x00);
                task.Flag20 = new MPPBool(mFile, (metaData[38] & 0x02) != 0x00);
            }

            // FreeSlack pairs its int with the same offsetID short as the other fixed-data
            // durations.
            task.FreeSlack = new MPPDuration(mFile, MPPUtility.getInt(data, offsetFreeSlack), MPPUtility.getShort(data, offsetID));
            task.GroupBySummary = new MPPBool(mFile, false);
            // HideBar uses mask 128 in both layouts, but the byte it reads differs by layout.
            task.HideBar = new MPPBool(mFile, (metaData[offsetHideBar] & hideBarMask) != 0x00);
            task.IgnoreResourceCalendar = new MPPBool(mFile, false);
            // LevelAssignments and LevelingCanSplit read two bits of metaData byte 13, at the same
            // position in both layouts.
            task.LevelAssignments = new MPPBool(mFile, (metaData[13] & 0x04) != 0x00);
            task.LevelingCanSplit = new MPPBool(mFile, (metaData[13] & 0x02) != 0x00);
            // LevelingDelay uses the MPPDuration constructor that takes a string.
            task.LevelingDelay = new MPPDuration(mFile, "0");
            task.LinkedFields = new MPPBool(mFile, false);
            // Marked and Milestone use layout-dependent offset and mask pairs from the block at
            // the top, so both values in each pair must stay in step.
            task.Marked = new MPPBool(mFile, (metaData[offsetMarked] & markedMask) != 0x00);
            task.Milestone = new MPPBool(mFile, (metaData[offsetMilestone] & milestoneMask) != 0x00);
            // Name is a Unicode string from var-data key 14.
            task.Name = TaskVarData.getUnicodeString(uniqueID, 14);
            // Notes is read with getString rather than getUnicodeString. A missing entry becomes
            // an empty string, so GetNotesText and later readers of Notes never see null.
            task.Notes = TaskVarData.getString(uniqueID, TASK_RTF_NOTES);
            if (task.Notes == null) task.Notes = "";
            // NotesText is derived from the raw Notes by the file's GetNotesText, so it must come
            // after the null replacement above.
            task.NotesText = mFile.GetNotesText(task.Notes);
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
            // Each outline code is found by reading an array index from var data at an odd key
            // from 417 to 435, two apart, and passing that index to the file's Outline_Code table.
            task.OutlineCode1 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 417));
            task.OutlineCode2 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 419));
            task.OutlineCode3 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 421));
            task.OutlineCode4 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 423));
            task.OutlineCode5 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 425));
            task.OutlineCode6 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 427));
            task.OutlineCode7 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 429));
            task.OutlineCode8 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 431));
            task.OutlineCode9 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 433));
            task.OutlineCode10 = mFile.Outline_Code.GetCode(TaskVarData.getArrayIndex(uniqueID, 435));
            task.Objects = 0;
            // OutlineLevel is a short from the fixed data, and OutlineLevelOriginal keeps a copy
            // of the level as read here.
            task.OutlineLevel = MPPUtility.getShort(data, offsetOutlineLevel);
            task.OutlineLevelOriginal = task.OutlineLevel;
            task.Overallocated = new MPPBool(mFile, false);
            task.OvertimeCost = new MPPCost(mFile, 0L);
            task.OvertimeWork = new MPPWork(mFile, 0L);
            // PercentComplete and PercentWorkComplete are shorts from the fixed data, while
            // PhysicalPercentComplete is a short from var-data key 1119.
            task.PercentComplete = new MPPPercent(mFile, MPPUtility.getShort(data, offsetPercentComplete));
            task.PercentWorkComplete = new MPPPercent(mFile, MPPUtility.getShort(data, offsetPCWork));
            task.PhysicalPercentComplete = new MPPPercent(mFile, TaskVarData.getShort(uniqueID, 1119));
            // Each of the three placeholder parts is true when its var-data entry (1287, 1285 or
            // 1286) is absent. Placeholder negates all three taken together, so it is false only
            // when every entry is missing. For example, absent duration and start entries with a
            // present finish entry give true.
            task.PlaceholderDuration = new MPPBool(mFile, TaskVarData.getByteArray(uniqueID, 1287) == null);
            task.PlaceholderStart = new MPPBool(mFile, TaskVarData.getByteArray(uniqueID, 1285) == null);
            task.PlaceholderFinish = new MPPBool(mFile, TaskVarData.getByteArray(uniqueID, 1286) == null);
            task.Placeholder = new MPPBool(mFile, !(task.PlaceholderDuration.Bool && task.PlaceholderStart.Bool && task.PlaceholderFinish.Bool));
            // A new, empty predecessor list and successor list are created on each call.
            // UniqueIDPredecessors, WBSPredecessors and their successor counterparts are assigned
            // from these same values near the end.
            task.Predecessors = new MPPRelationList();
            task.PreleveledFinish = new MPPDate(mFile, DateTime.MinValue);
            task.PreleveledStart = new MPPDate(mFile, DateTime.MinValue);
            // Priority is the raw short from the fixed data.
            task.Priority = MPPUtility.getShort(data, offsetPriority);
            // Project falls back to the project header's ProjectTab when the file's Project string
            // is null or empty.
            task.Project = String.IsNullOrEmpty(mFile.Project) ? mFile.ProjectHeader.ProjectTab : mFile.Project;
            // Recurring depends only on whether var-data key 203 has an entry; the bytes
            // themselves are not inspected here.
            byte[] recurring = TaskVarData.getByteArray(uniqueID, 203);
            task.Recurring = new MPPBool(mFile, (recurring != null));
            task.RegularWork = new MPPWork(mFile, 0L);
            // RemainingCost is the double at offsetResource, and RemainingWork is the double at
            // offsetRemainingWork.
            task.RemainingCost = new MPPCost(mFile, MPPUtility.getDouble(data, offsetResource));
            task.RemainingOvertimeCost = new MPPCost(mFile, 0L);
            task.RemainingOvertimeWork = new MPPWork(mFile, 0L);
            task.RemainingWork = new MPPWork(mFile, MPPUtility.getDouble(data, offsetRemainingWork));
            task.ResponsePending = new MPPBool(mFile, false);
            // Resume and Stop are timestamps read at layout-dependent offsets.
            task.Resume = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetResume));
            // Rollup is read from metaData at a layout-dependent offset and mask.
            task.Rollup = new MPPBool(mFile, (metaData[offsetRollup] & rollupMask) != 0x00);
            if (meta2Data != null)
            {
                // The expression maps the task-mode bit to 0 or 1. With the bit set, (byte & mask)
                // / mask is 1 and the value is 0; with the bit clear, the value is 1. For example,
                // in the 2013 layout a byte of 0xC0 with mask 128 gives 1 - 128 / 128 = 0. A mask
                // with exactly one bit keeps the result to 0 or 1.
                task.TaskMode = new MPPTaskMode(mFile, (1 - ((meta2Data[offsetTaskMode] & taskModeMask) / taskModeMask)));
            }
            else
            {
                // Without meta2Data the mode defaults to auto-scheduled, which also makes the
                // scheduled dates below replace Start and Finish.
                task.TaskMode = new MPPTaskMode(mFile, MPPTaskModeEnum.AUTO_SCHEDULED);
            }

            // The scheduled duration and dates are read for every task, whatever its mode.
            task.ScheduledDuration = new MPPDuration(mFile, MPPUtility.getInt(data, offsetScheduledDuration), MPPUtility.getShort(data, offsetID), task.Estimated.Bool);
            task.ScheduledFinish = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetScheduledFinish));
            task.ScheduledStart = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetScheduledStart));
            // This overrides the constraint-based Start and Finish chosen earlier, so for
            // auto-scheduled tasks Start and Finish always equal ScheduledStart and
            // ScheduledFinish.
            if (task.TaskMode.TaskMode == MPPTaskModeEnum.AUTO_SCHEDULED)
            {
                task.Start = task.ScheduledStart;
                task.Finish = task.ScheduledFinish;
            }

            // Slack, schedule indices and variance percentages that are not read from the file get
            // zero values.
            task.SPI = new MPPNumber(mFile, 0.0);
            task.StartSlack = new MPPDuration(mFile, 0, 0);
            task.Start1 = new MPPDate(mFile, DateTime.MinValue);
            task.Start2 = new MPPDate(mFile, DateTime.MinValue);
            task.Start3 = new MPPDate(mFile, DateTime.MinValue);
            task.Start4 = new MPPDate(mFile, DateTime.MinValue);
            task.Start5 = new MPPDate(mFile, DateTime.MinValue);
            task.Start6 = new MPPDate(mFile, DateTime.MinValue);
            task.Start7 = new MPPDate(mFile, DateTime.MinValue);
            task.Start8 = new MPPDate(mFile, DateTime.MinValue);
            task.Start9 = new MPPDate(mFile, DateTime.MinValue);
            task.Start10 = new MPPDate(mFile, DateTime.MinValue);
            task.Stop = new MPPDate(mFile, MPPUtility.getTimestamp(data, offsetStop));
            // SubprojectFile is set to the parent file's ProjectPath for every task.
            task.SubprojectFile = mFile.ProjectPath;
            task.SubprojectReadonly = new MPPBool(mFile, false);
            task.Successors = new MPPRelationList();
            task.Summary = new MPPBool(mFile, false);
            // SV is BCWP minus BCWS, both set to zero above, so it is computed from zeros. VAC
            // likewise subtracts the zero EAC from BaselineCost.
            task.SV = task.BCWP - task.BCWS;
            task.SVPercent = new MPPPercent(mFile, 0);
            task.TeamStatusPending = new MPPBool(mFile, false);
            task.TotalSlack = new MPPDuration(mFile, 0, -1);
            // Type is a short from the fixed data, converted by MPPTaskType.
            task.Type = new MPPTaskType(MPPUtility.getShort(data, offsetType));
            // These take the values created for Predecessors and Successors. If MPPRelationList is
            // a reference type, all three names refer to one list, and a relation added through
            // any of them shows in the others.
            task.UniqueIDPredecessors = task.Predecessors;
            task.UniqueIDSuccessors = task.Successors;
            task.UpdateNeeded = new MPPBool(mFile, false);
            task.VAC = task.BaselineCost - task.EAC;
            // WBS is a Unicode string from var data, keyed by the named constant
            // ASSIGNMENT_FINISH.
            task.WBS = TaskVarData.getUnicodeString(uniqueID, ASSIGNMENT_FINISH);
            task.WBSPredecessors = task.Predecessors;
            task.WBSSuccessors = task.Successors;
            // Work must be set before WorkVariance, which subtracts BaselineWork from it.
            task.Work = new MPPWork(mFile, MPPUtility.getDouble(data, offsetWork));
            task.WorkVariance = task.Work - task.BaselineWork;
            // The calendar is the only read guarded by a length check. When data is shorter than
            // 122 bytes, or the stored ID is -1, TaskCalendar is not assigned and keeps its
            // previous value. Otherwise the base calendar is looked up by unique ID through the
            // parent file.
            if (data.Length >= 122)
            {
                int calendarUniqueId = MPPUtility.getInt(data, offsetCalendarID);
                if (calendarUniqueId != -1)
                    task.TaskCalendar = mFile.getBaseCalendarByUniqueID(calendarUniqueId);
            }

            // Each of the thirty text fields reads a byte array from var data at a given key,
            // passing the outline-code lookup table values to getArray, then decodes it as
            // Unicode. Text1 to Text10 use scattered keys, some of them named constants, and
            // Text11 to Text30 use consecutive keys 317 to 336.
            task.Text1 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 51, mFile.Outline_Code.LookupTableValues));
            task.Text2 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, ASSIGNMENT_UNITS, mFile.Outline_Code.LookupTableValues));
            task.Text3 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 57, mFile.Outline_Code.LookupTableValues));
            task.Text4 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 60, mFile.Outline_Code.LookupTableValues));
            task.Text5 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 63, mFile.Outline_Code.LookupTableValues));
            task.Text6 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 66, mFile.Outline_Code.LookupTableValues));
            task.Text7 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 67, mFile.Outline_Code.LookupTableValues));
            task.Text8 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 68, mFile.Outline_Code.LookupTableValues));
            task.Text9 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 69, mFile.Outline_Code.LookupTableValues));
            task.Text10 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, ASSIGNMENT_ACTUAL_WORK, mFile.Outline_Code.LookupTableValues));
            task.Text11 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 317, mFile.Outline_Code.LookupTableValues));
            task.Text12 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 318, mFile.Outline_Code.LookupTableValues));
            task.Text13 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 319, mFile.Outline_Code.LookupTableValues));
            task.Text14 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 320, mFile.Outline_Code.LookupTableValues));
            task.Text15 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 321, mFile.Outline_Code.LookupTableValues));
            task.Text16 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 322, mFile.Outline_Code.LookupTableValues));
            task.Text17 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 323, mFile.Outline_Code.LookupTableValues));
            task.Text18 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 324, mFile.Outline_Code.LookupTableValues));
            task.Text19 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 325, mFile.Outline_Code.LookupTableValues));
            task.Text20 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 326, mFile.Outline_Code.LookupTableValues));
            task.Text21 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 327, mFile.Outline_Code.LookupTableValues));
            task.Text22 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 328, mFile.Outline_Code.LookupTableValues));
            task.Text23 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 329, mFile.Outline_Code.LookupTableValues));
            task.Text24 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 330, mFile.Outline_Code.LookupTableValues));
            task.Text25 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 331, mFile.Outline_Code.LookupTableValues));
            task.Text26 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 332, mFile.Outline_Code.LookupTableValues));
            task.Text27 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 333, mFile.Outline_Code.LookupTableValues));
            task.Text28 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 334, mFile.Outline_Code.LookupTableValues));
            task.Text29 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 335, mFile.Outline_Code.LookupTableValues));
            task.Text30 = MPPUtility.getUnicodeString(TaskVarData.getArray(uniqueID, 336, mFile.Outline_Code.LookupTableValues));
        }
    }
}
