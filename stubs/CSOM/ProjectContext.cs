// Stand-in for the Project Server client object model (Microsoft.ProjectServer.Client), see
// CSOM.csproj and ClientContext.cs: the project context and the published projects with their
// tasks, task links, resources and assignments, each property read from what the server gave.
using System;
using Microsoft.SharePoint.Client;

namespace Microsoft.ProjectServer.Client
{
    public class ProjectContext : ClientContext
    {
        private ProjectCollection projects;

        public ProjectContext(string webFullUrl) : base(webFullUrl)
        {
        }

        public ProjectCollection Projects
        {
            get { return projects ?? (projects = ClientObject.Create<ProjectCollection>(this, "Projects")); }
        }
    }

    public class ProjectCollection : ClientObjectCollection<PublishedProject>
    {
        public PublishedProject GetByGuid(Guid uid)
        {
            return Create<PublishedProject>(Context, Path + "('" + uid + "')");
        }
    }

    public class Calendar : ClientObject
    {
        public string Name => Get<string>();
    }

    public class PublishedProject : ClientObject
    {
        public Guid Id => Get<Guid>();
        public string Name => Get<string>();
        public Calendar Calendar => Child<Calendar>();
        public DateTime CreatedDate => Get<DateTime>();
        public DateTime LastSavedDate => Get<DateTime>();
        public DateTime StatusDate => Get<DateTime>();
        public int WeekStartDay => Get<int>();
        public int FiscalYearStartMonth => Get<int>();
        public DateTime DefaultStartTime => Get<DateTime>();
        public DateTime DefaultFinishTime => Get<DateTime>();
        public int MinutesPerDay => Get<int>();
        public int MinutesPerWeek => Get<int>();
        public double DefaultOvertimeRate => Get<double>();
        public double DefaultStandardRate => Get<double>();
        public int DefaultWorkFormat => Get<int>();
        public bool SplitInProgress => Get<bool>();
        public int CurrencyDigits => Get<int>();
        public string CurrencySymbol => Get<string>();
        public int CurrencyPosition => Get<int>();
        public ClientObjectCollection<PublishedProjectResource> ProjectResources => Child<ClientObjectCollection<PublishedProjectResource>>();
        public ClientObjectCollection<PublishedTask> Tasks => Child<ClientObjectCollection<PublishedTask>>();
        public ClientObjectCollection<PublishedTaskLink> TaskLinks => Child<ClientObjectCollection<PublishedTaskLink>>();
        public ClientObjectCollection<PublishedAssignment> Assignments => Child<ClientObjectCollection<PublishedAssignment>>();
    }

    public class PublishedProjectResource : ClientObject
    {
        public Guid Id => Get<Guid>();
        public string Name => Get<string>();
        public string Initials => Get<string>();
        public string Email => Get<string>();
        public string Group => Get<string>();
        public string MaterialLabel => Get<string>();
        public string Notes => Get<string>();
        public string Phonetics => Get<string>();
        public bool IsGenericResource => Get<bool>();
        public bool IsOverAllocated => Get<bool>();
        public DateTime AvailableFrom => Get<DateTime>();
        public DateTime AvailableTo => Get<DateTime>();
        public DateTime Start => Get<DateTime>();
        public DateTime Finish => Get<DateTime>();
        public double ActualCost => Get<double>();
        public double ActualOvertimeCost => Get<double>();
        public double BaselineCost => Get<double>();
        public double BudetCostWorkPerformed => Get<double>();
        public double BudgetedCostWorkScheduled => Get<double>();
        public double Cost => Get<double>();
        public double CostVariance => Get<double>();
        public double CostVarianceAtCompletion => Get<double>();
        public double OvertimeCost => Get<double>();
        public double RemainingCost => Get<double>();
        public double RemainingOvertimeCost => Get<double>();
        public double ScheduleCostVariance => Get<double>();
        public int PercentWorkComplete => Get<int>();
        public TimeSpan ActualOvertimeWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan ActualWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan BaselineWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan OvertimeWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan PeakWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan RegularWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan RemainingOvertimeWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan RemainingWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan WorkTimeSpan => Get<TimeSpan>();
        public TimeSpan WorkVarianceTimeSpan => Get<TimeSpan>();
    }

    public class PublishedTask : ClientObject
    {
        public Guid Id => Get<Guid>();
        public string Name => Get<string>();
        public string Contact => Get<string>();
        public string Notes => Get<string>();
        public string OutlinePosition => Get<string>();
        public string WorkBreakdownStructure => Get<string>();
        public int ConstraintType => Get<int>();
        public int FixedCostAccrual => Get<int>();
        public int TaskType => Get<int>();
        public int OutlineLevel => Get<int>();
        public int Priority => Get<int>();
        public int PercentComplete => Get<int>();
        public int PercentPhysicalWorkComplete => Get<int>();
        public int PercentWorkComplete => Get<int>();
        public int CostVariancePercentage => Get<int>();
        public int ScheduleVariancePercentage => Get<int>();
        public double CostPerformanceIndex => Get<double>();
        public double SchedulePerformanceIndex => Get<double>();
        public bool IsCritical => Get<bool>();
        public bool IsEffortDriven => Get<bool>();
        public bool IsExternalTask => Get<bool>();
        public bool IsMarked => Get<bool>();
        public bool IsMilestone => Get<bool>();
        public bool IsOverAllocated => Get<bool>();
        public bool IsRecurring => Get<bool>();
        public bool IsRolledUp => Get<bool>();
        public bool IsSubProject => Get<bool>();
        public bool IsSubProjectReadOnly => Get<bool>();
        public bool IsSummary => Get<bool>();
        public bool LevelingAdjustsAssignments => Get<bool>();
        public bool LevelingCanSplit => Get<bool>();
        public PublishedProject SubProject => Child<PublishedProject>();
        public DateTime ActualFinish => Get<DateTime>();
        public DateTime ActualStart => Get<DateTime>();
        public DateTime BaselineFinish => Get<DateTime>();
        public DateTime BaselineStart => Get<DateTime>();
        public DateTime ConstraintStartEnd => Get<DateTime>();
        public DateTime Created => Get<DateTime>();
        public DateTime Deadline => Get<DateTime>();
        public DateTime EarliestFinish => Get<DateTime>();
        public DateTime EarliestStart => Get<DateTime>();
        public DateTime Finish => Get<DateTime>();
        public DateTime LatestFinish => Get<DateTime>();
        public DateTime LatestStart => Get<DateTime>();
        public DateTime PreLevelingFinish => Get<DateTime>();
        public DateTime PreLevelingStart => Get<DateTime>();
        public DateTime Resume => Get<DateTime>();
        public DateTime Start => Get<DateTime>();
        public DateTime Stop => Get<DateTime>();
        public double ActualCost => Get<double>();
        public double ActualOvertimeCost => Get<double>();
        public double BaselineCost => Get<double>();
        public double BudgetedCostWorkPerformed => Get<double>();
        public double BudgetedCostWorkScheduled => Get<double>();
        public double Cost => Get<double>();
        public double CostVariance => Get<double>();
        public double EstimateAtCompletion => Get<double>();
        public double FixedCost => Get<double>();
        public double OvertimeCost => Get<double>();
        public double RemainingCost => Get<double>();
        public double RemainingOvertimeCost => Get<double>();
        public double ScheduleCostVariance => Get<double>();
        public TimeSpan ActualOvertimeWork => Get<TimeSpan>();
        public TimeSpan ActualDurationTimeSpan => Get<TimeSpan>();
        public TimeSpan ActualWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan BaselineDurationTimeSpan => Get<TimeSpan>();
        public TimeSpan BaselineWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan DurationTimeSpan => Get<TimeSpan>();
        public TimeSpan DurationVarianceTimeSpan => Get<TimeSpan>();
        public TimeSpan FinishSlackTimeSpan => Get<TimeSpan>();
        public TimeSpan FinishVarianceTimeSpan => Get<TimeSpan>();
        public TimeSpan FreeSlackTimeSpan => Get<TimeSpan>();
        public TimeSpan LevelingDelayTimeSpan => Get<TimeSpan>();
        public TimeSpan OvertimeWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan RegularWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan RemainingDurationTimeSpan => Get<TimeSpan>();
        public TimeSpan RemainingOvertimeWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan RemainingWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan StartSlackTimeSpan => Get<TimeSpan>();
        public TimeSpan StartVarianceTimeSpan => Get<TimeSpan>();
        public TimeSpan TotalSlackTimeSpan => Get<TimeSpan>();
        public TimeSpan WorkTimeSpan => Get<TimeSpan>();
        public TimeSpan WorkVarianceTimeSpan => Get<TimeSpan>();
    }

    public class PublishedTaskLink : ClientObject
    {
        public PublishedTask Start => Child<PublishedTask>();
        public PublishedTask End => Child<PublishedTask>();
        public int DependencyType => Get<int>();
    }

    public class PublishedAssignment : ClientObject
    {
        public PublishedTask Task => Child<PublishedTask>();
        public PublishedProjectResource Resource => Child<PublishedProjectResource>();
        public string Notes => Get<string>();
        public DateTime ActualFinish => Get<DateTime>();
        public DateTime ActualStart => Get<DateTime>();
        public DateTime BaselineFinish => Get<DateTime>();
        public DateTime BaselineStart => Get<DateTime>();
        public DateTime Created => Get<DateTime>();
        public DateTime Finish => Get<DateTime>();
        public DateTime Resume => Get<DateTime>();
        public DateTime Start => Get<DateTime>();
        public double ActualCost => Get<double>();
        public double BaselineCost => Get<double>();
        public double Cost => Get<double>();
        public TimeSpan ActualWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan BaselineWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan DelayTimeSpan => Get<TimeSpan>();
        public TimeSpan OvertimeWorkTimeSpan => Get<TimeSpan>();
        public TimeSpan WorkTimeSpan => Get<TimeSpan>();
    }
}
