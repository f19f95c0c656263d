using System;

namespace Velvario.ZENBETRO.Mpp
{
    // The enumerations of the project model. Where a reader casts a number taken from a file to
    // one of them, the values are those of the file format (MS Project's Pj* numbering); the other
    // values only need to be distinct.

    /// <summary>
    /// The screen a view shows (PjViewScreen). Read as a byte from the view records, so the values
    /// follow the file: 1 Gantt chart ... 16 timeline. COMBINATION_VIEW marks a split view, which
    /// the file stores as two single views; it is set by the readers, never read.
    /// </summary>
    [Serializable]
    public enum ScreenTypes
    {
        NONE = 0,
        GANTT_CHART = 1,
        NETWORK_DIAGRAM = 2,
        TASK_FORM = 4,
        TASK_SHEET = 5,
        RESOURCE_FORM = 6,
        RESOURCE_SHEET = 7,
        RESOURCE_GRAPH = 8,
        TASK_DETAILS_FORM = 10,
        TASK_NAME_FORM = 11,
        RESOURCE_NAME_FORM = 12,
        CALENDAR = 13,
        TASK_USAGE = 14,
        RESOURCE_USAGE = 15,
        TIMELINE = 16,
        TEAM_PLANNER = 17,
        COMBINATION_VIEW = 255,
        // Page settings that belong to no one screen (the desktop's report settings); never in a file.
        All = 256,
        // The same screens under the names the desktop viewer (007) gives them.
        Calendar = CALENDAR, Gantt_Chart = GANTT_CHART, Network_Diagram = NETWORK_DIAGRAM,
        Resource_Graph = RESOURCE_GRAPH, Resource_Sheet = RESOURCE_SHEET, Resource_Usage = RESOURCE_USAGE,
        Task_Sheet = TASK_SHEET, Task_Usage = TASK_USAGE,
        // A Gantt screen the desktop would not show in both panes of a split window; no view of
        // a file has it.
        Fixed_Gantt = 257
    }

    /// <summary>
    /// The fields whose grid cells the desktop draws apart from the others: the task and
    /// resource names (indented, with the outline symbol) and the task and resource indicator
    /// columns (icons), by field ID; the resource ID field, and Null, the field of a blank column.
    /// </summary>
    public enum FieldTypeEnum
    {
        ID = 0,
        ResourceName = 1,
        Name = 14,
        ResourceType = 86,
        Indicators = 205,
        Null = 65535
    }

    /// <summary>
    /// The kind of view that is active in the file (MPPFile.ActiveView), as named in MS Project XML.
    /// </summary>
    [Serializable]
    public enum ViewTypes
    {
        GanttChart,
        TrackingGantt,
        TaskSheet,
        TaskUsage,
        Calendar,
        NetworkDiagram,
        ResourceSheet,
        ResourceUsage,
        ResourceGraph
    }

    /// <summary>
    /// Whether a view, table, filter, group or field belongs to tasks or to resources. Groups read
    /// it as a byte from the file: 0 for tasks, 1 for resources.
    /// </summary>
    [Serializable]
    public enum ClassType
    {
        TASK = 0,
        RESOURCE = 1,
        NONE = 2,
        Task = TASK,
        Resource = RESOURCE
    }

    /// <summary>
    /// The units of a timescale tier, read as a byte from the view data: from minutes (0) up to
    /// years (8), so a larger value is a coarser unit.
    /// </summary>
    [Serializable]
    public enum UnitsTypes
    {
        Minutes = 0,
        Hours = 1,
        Days = 2,
        Weeks = 3,
        ThirdsOfMonths = 4,
        Months = 5,
        Quarters = 6,
        HalfYears = 7,
        Years = 8
    }

    /// <summary>
    /// Time units of durations and work. The values of the units that project files store (the
    /// default duration units of the project properties) are the file's codes: 3 minutes, 5 hours,
    /// 7 days, 9 weeks, 11 months, with the elapsed unit one above each.
    /// </summary>
    [Serializable]
    public enum TimeUnitsEnum
    {
        MINUTES = 3,
        ELAPSED_MINUTES = 4,
        HOURS = 5,
        ELAPSED_HOURS = 6,
        DAYS = 7,
        ELAPSED_DAYS = 8,
        WEEKS = 9,
        ELAPSED_WEEKS = 10,
        MONTHS = 11,
        ELAPSED_MONTHS = 12,
        YEARS = 13,
        ELAPSED_YEARS = 14,
        PERCENT = 19
    }

    /// <summary>
    /// The unit code that the start and finish variances are built with (the file's code for
    /// weeks, as MPPDurationVariance decodes it).
    /// </summary>
    public static class MPPDurationVarianceEnum
    {
        public const int WEEKS = 9;
    }

    /// <summary>
    /// Default time unit of the rates in the project settings, as the MPX unit code that MPXRate
    /// keeps: 1, hours (TimeUnit.Hours, MPXDuration.HOURS). The other readers pass the same 1.
    /// </summary>
    public static class TimeUnitDefaultsType
    {
        public const int HOURS = 1;
    }

    /// <summary>
    /// Link type of a dependency (PjTaskLinkType), cast from the link records: 0 finish-to-finish,
    /// 1 finish-to-start, 2 start-to-finish, 3 start-to-start. FF, FS, SF and SS are the same
    /// values under their short names.
    /// </summary>
    [Serializable]
    public enum RelationEnum
    {
        FINISH_FINISH = 0,
        FINISH_START = 1,
        START_FINISH = 2,
        START_START = 3,
        FF = FINISH_FINISH,
        FS = FINISH_START,
        SF = START_FINISH,
        SS = START_START
    }

    /// <summary>
    /// How a relation names its task in text: by ID, by unique ID or by WBS code. DEFAULT writes
    /// the ID with the full type and lag.
    /// </summary>
    [Serializable]
    public enum RelationTypeEnum
    {
        ID,
        UNIQUEID,
        WBS,
        DEFAULT
    }

    /// <summary>
    /// The side of an external (cross-project) link.
    /// </summary>
    [Serializable]
    public enum LinkType
    {
        Predecessor,
        Successor
    }

    /// <summary>
    /// How the Gantt chart draws dependency lines (layout option), read as a byte: none, L-shaped
    /// (end to top) or S-shaped (end to start).
    /// </summary>
    [Serializable]
    public enum LinkTypeEnum : byte
    {
        None = 0,
        LShaped = 1,
        SShaped = 2
    }

    /// <summary>
    /// What an external link reports as different from the external project.
    /// </summary>
    [Serializable]
    public enum DifferenceType
    {
        Name,
        StartDate,
        FinishDate,
        Lag,
        FileNotFound,
        CreateExternal
    }

    /// <summary>
    /// Fixed cost accrual of a task (PjAccrueAt): 1 start, 2 end, 3 prorated.
    /// </summary>
    [Serializable]
    public enum AccrueTypeEnum
    {
        START = 1,
        END = 2,
        PRORATED = 3
    }

    /// <summary>
    /// Cost accrual of a resource (PjAccrueAt): 1 start, 2 end, 3 prorated.
    /// </summary>
    [Serializable]
    public enum MPPAccrueAtEnum
    {
        START = 1,
        END = 2,
        PRORATED = 3
    }

    /// <summary>
    /// Task constraint (PjConstraint), 0 to 7 as stored. NONE stands for an empty value.
    /// </summary>
    [Serializable]
    public enum ConstraintTypeEnum
    {
        AS_SOON_AS_POSSIBLE = 0,
        AS_LATE_AS_POSSIBLE = 1,
        MUST_START_ON = 2,
        MUST_FINISH_ON = 3,
        START_NO_EARLIER_THAN = 4,
        START_NO_LATER_THAN = 5,
        FINISH_NO_EARLIER_THAN = 6,
        FINISH_NO_LATER_THAN = 7,
        NONE = 8
    }

    /// <summary>
    /// Booking type (PjBookingType): 0 committed, 1 proposed.
    /// </summary>
    [Serializable]
    public enum MPPBookingTypeEnum
    {
        COMMITTED = 0,
        PROPOSED = 1
    }

    /// <summary>
    /// Cost rate table A to E, stored as 1 to 5; NONE when no table is set.
    /// </summary>
    [Serializable]
    public enum MPPCostRateTableEnum
    {
        NONE = 0,
        A = 1,
        B = 2,
        C = 3,
        D = 4,
        E = 5
    }

    /// <summary>
    /// Earned value method (PjEarnedValueMethod): 0 percent complete, 1 physical percent complete.
    /// </summary>
    [Serializable]
    public enum MPPEarnedValueMethodEnum
    {
        PERCENT_COMPLETE = 0,
        PHYSICAL_PERCENT_COMPLETE = 1
    }

    /// <summary>
    /// Resource type as the readers pass it: 1 work, 2 material; 3 cost (Project 2007 and later,
    /// counted apart by the cash-flow report; no reader sets it yet).
    /// </summary>
    [Serializable]
    public enum MPPResourceTypeEnum
    {
        WORK = 1,
        MATERIAL = 2,
        COST = 3
    }

    /// <summary>
    /// Task status, worked out from the dates and the status date. The values order the statuses
    /// when they are compared.
    /// </summary>
    [Serializable]
    public enum MPPStatusTypeEnum
    {
        COMPLETE = 0,
        ON_SCHEDULE = 1,
        LATE = 2,
        FUTURE_TASK = 3,
        NONE = 4
    }

    /// <summary>
    /// Task mode: the file's "manual" bit, so 1 is manually scheduled.
    /// </summary>
    [Serializable]
    public enum MPPTaskModeEnum
    {
        AUTO_SCHEDULED = 0,
        MANUALLY_SCHEDULED = 1
    }

    /// <summary>
    /// Task type (PjTaskFixedType): 0 fixed units, 1 fixed duration, 2 fixed work.
    /// </summary>
    [Serializable]
    public enum MPPTaskTypeEnum
    {
        FIXED_UNITS = 0,
        FIXED_DURATION = 1,
        FIXED_WORK = 2
    }

    /// <summary>
    /// Work contour of an assignment (PjWorkContourType), 0 to 8 as stored.
    /// </summary>
    [Serializable]
    public enum MPPWorkContourEnum
    {
        FLAT = 0,
        BACK_LOADED = 1,
        FRONT_LOADED = 2,
        DOUBLE_PEAK = 3,
        EARLY_PEAK = 4,
        LATE_PEAK = 5,
        BELL = 6,
        TURTLE = 7,
        CONTOURED = 8
    }

    /// <summary>
    /// Workgroup messaging of a resource (PjWorkgroupMessages), 0 to 3 as stored.
    /// </summary>
    [Serializable]
    public enum MPPWorkgroupEnum
    {
        DEFAULT = 0,
        NONE = 1,
        E_MAIL_ONLY = 2,
        PROJECT_SERVER = 3
    }

    /// <summary>
    /// The three working-time ranges of a calendar day.
    /// </summary>
    [Serializable]
    public enum IntervalType
    {
        Interval_1,
        Interval_2,
        Interval_3
    }

    /// <summary>
    /// Whether a time-phased boundary opens or closes a period.
    /// </summary>
    [Serializable]
    public enum IntervalItemTypes
    {
        Start,
        Finish
    }

    /// <summary>
    /// The task date fields a bar style can run from and to (the field IDs of Start and Finish).
    /// </summary>
    [Serializable]
    public enum TaskDateTypes
    {
        START_DATE = 35,
        FINISH_DATE = 36
    }

    /// <summary>
    /// Which copy of a stream the save path reads and writes.
    /// </summary>
    [Serializable]
    public enum TypeSavePeice
    {
        Normal
    }

    /// <summary>
    /// The bits of a Gantt bar style's "hide for" mask (the same bits as its "show for" mask, see
    /// BarStyleGanttChart.TYPE_*): a set bit hides the bar for tasks that have the property.
    /// </summary>
    [Flags]
    [Serializable]
    public enum TaskTypeFilters : long
    {
        NO_SUMMARY_TASK = 1L,
        NO_MILESTONE = 2L,
        NO_TASK = 4L,
        NOT_CRITICAL = 8L,
        CRITICAL = 16L,
        NO_MARKED = 32L,
        NO_FLAG1 = 65536L,
        NO_FLAG2 = 131072L,
        NO_FLAG3 = 262144L,
        NO_FLAG4 = 524288L,
        NO_FLAG5 = 1048576L,
        NO_FLAG6 = 2097152L,
        NO_FLAG7 = 4194304L,
        NO_FLAG8 = 8388608L,
        NO_FLAG9 = 16777216L,
        NO_FLAG10 = 33554432L,
        NO_PROJECT_SUMMARY = 134217728L,
        NO_SPLIT = 268435456L,
        NO_EXTERNAL = 536870912L,
        NO_FLAG11 = 1073741824L,
        NO_FLAG12 = 2147483648L,
        NO_FLAG13 = 4294967296L,
        NO_FLAG14 = 8589934592L,
        NO_FLAG15 = 17179869184L,
        NO_FLAG16 = 34359738368L,
        NO_FLAG17 = 68719476736L,
        NO_FLAG18 = 137438953472L,
        NO_FLAG19 = 274877906944L,
        NO_FLAG20 = 549755813888L,
        NO_RECURRING = 1099511627776L,
        NO_INACTIVE = 8796093022208L,
        NO_MANUALLY_SCHEDULED = 17592186044416L,
        NO_PLACEHOLDER_START = 70368744177664L,
        NO_PLACEHOLDER_FINISH = 140737488355328L,
        NO_PLACEHOLDER_DATE = 281474976710656L,
        NO_PLACEHOLDER = 562949953421312L
    }

    /// <summary>
    /// The task fields the dashboard editor sets (task field IDs, see TaskFieldConstants).
    /// </summary>
    [Serializable]
    public enum FieldConstantsEnum
    {
        TASK_WORK = TaskFieldConstants.Work,
        TASK_COST = TaskFieldConstants.Cost,
        TASK_FIXED_COST = TaskFieldConstants.FixedCost,
        TASK_NAME = TaskFieldConstants.Name,
        TASK_DURATION = TaskFieldConstants.Duration,
        TASK_PERCENT_COMPLETE = TaskFieldConstants.PercentComplete,
        TASK_PERCENT_WORK_COMPLETE = TaskFieldConstants.PercentWorkComplete,
        TASK_START = TaskFieldConstants.Start,
        TASK_FINISH = TaskFieldConstants.Finish,
        TASK_PREDECESSORS = TaskFieldConstants.Predecessors,
        TASK_SUMMARY = TaskFieldConstants.Summary,
        // Not a field of the file: the outline's collapsed state of the row.
        TASK_COLLAPSED = -2
    }
}
