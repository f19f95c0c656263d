namespace Velvario.HReports
{
    /// <summary>
    /// The reports start at 1; Unknown, 0, is the default value and names no report. Members are
    /// numbered explicitly; renumbering would change any value already stored or passed as an
    /// integer.
    /// </summary>
    public enum ReportsStandardEnum
    {
        Unknown = 0,

        BaseCalendar = 1,

        BudgetReport = 2,

        CashFlow = 3,

        CompletedTasks = 4,

        CriticalTasks = 5,

        Crosstab = 6,

        EarnedValue = 7,

        Milestones = 8,

        OverallocatedResource = 9,

        OverbudgetResources = 10,

        OverbudgetTasks = 11,

        WorkingDays = 12,

        ProjectSummary = 13,

        Resource = 14,

        ResourceMaterial = 15,

        ResourceWork = 16,

        ResourceUsage = 17,

        ResourceUsageMaterial = 18,

        ResourceUsageWork = 19,

        ShouldHaveStartedTasks = 20,

        SlippingTasks = 21,

        Task = 22,

        TaskUsage = 23,

        TasksInProgress = 24,

        TasksStartingSoon = 25,

        ToDoList = 26,

        TopLevelTasks = 27,

        UnstartedTasks = 28,

        WhoDoesWhat = 29,

        WhoDoesWhatWhen = 30
    }

}
