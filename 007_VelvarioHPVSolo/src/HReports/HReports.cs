using System;
using System.Collections;
using System.Windows.Forms;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// The desktop program's report catalogue: the reports of each category of the Reports dialog,
    /// their titles in the program's language, and the report of each kind built on the open
    /// project. Simple reports are a table of the project shown through a filter and a sort; the
    /// others lay out their own pages.
    /// </summary>
    public class HReports : IDisposable
    {
        public MPPFile mFile;
        public AdvancedPrintSettings PageSettings;
        public Lang lang;

        /// <summary>
        /// The categories of the dialog, by title key, each with its reports.
        /// </summary>
        public static readonly object[][] Categories =
        {
            new object[] { "kFRMReports_Overview", ReportsStandardEnum.ProjectSummary, ReportsStandardEnum.TopLevelTasks, ReportsStandardEnum.CriticalTasks, ReportsStandardEnum.Milestones, ReportsStandardEnum.WorkingDays },
            new object[] { "kFRMReports_CurrentActivities", ReportsStandardEnum.UnstartedTasks, ReportsStandardEnum.TasksStartingSoon, ReportsStandardEnum.TasksInProgress, ReportsStandardEnum.CompletedTasks, ReportsStandardEnum.ShouldHaveStartedTasks, ReportsStandardEnum.SlippingTasks },
            new object[] { "kFRMReports_Costs", ReportsStandardEnum.CashFlow, ReportsStandardEnum.BudgetReport, ReportsStandardEnum.OverbudgetTasks, ReportsStandardEnum.OverbudgetResources, ReportsStandardEnum.EarnedValue },
            new object[] { "kFRMReports_Assignments", ReportsStandardEnum.WhoDoesWhat, ReportsStandardEnum.WhoDoesWhatWhen, ReportsStandardEnum.ToDoList, ReportsStandardEnum.OverallocatedResource },
            new object[] { "kFRMReports_Custom", ReportsStandardEnum.Task, ReportsStandardEnum.Resource, ReportsStandardEnum.ResourceMaterial, ReportsStandardEnum.ResourceWork, ReportsStandardEnum.TaskUsage, ReportsStandardEnum.ResourceUsage },
        };

        /// <summary>
        /// The simple reports: title key, table key, filter key, summary tasks shown, outline kept,
        /// resource report, the details shown (N notes, P predecessors, S successors, A assignments,
        /// T totals), then one or two sort fields, each negative when descending.
        /// </summary>
        private static readonly Hashtable Simple = new Hashtable
        {
            { ReportsStandardEnum.BudgetReport, new object[] { "kFRMRep_BudgetReport", "kTable_Cost", "kFRMFilter_Filters_AllTasks", false, false, false, "T", -5 } },
            { ReportsStandardEnum.CompletedTasks, new object[] { "kFRMRep_CompletedTasks", "kTable_Summary", "kFRMFilter_Filters_CompletedTasks", false, false, false, "", 35, 23 } },
            { ReportsStandardEnum.CriticalTasks, new object[] { "kFRMRep_CriticalTasks", "kTable_Entry", "kFRMFilter_Filters_Critical", true, true, false, "NS", 23 } },
            { ReportsStandardEnum.EarnedValue, new object[] { "kFRMRep_EarnedValue", "kTable_Earned_Value", "kFRMFilter_Filters_AllTasks", false, true, false, "T", 23 } },
            { ReportsStandardEnum.Milestones, new object[] { "kFRMRep_Milestones", "kTable_Entry", "kFRMFilter_Filters_Milestones", true, false, false, "N", 35, 23 } },
            { ReportsStandardEnum.OverallocatedResource, new object[] { "kFRMRep_OverallocatedResource", "kTable_Usage", "kFRMFilter_Filters_OverallocatedResources", false, true, true, "AT", 1 } },
            { ReportsStandardEnum.OverbudgetResources, new object[] { "kFRMRep_OverbudgetResources", "kTable_Cost", "kFRMFilter_Filters_CostOverbudget", false, false, true, "T", -24 } },
            { ReportsStandardEnum.OverbudgetTasks, new object[] { "kFRMRep_OverbudgetTasks", "kTable_Cost", "kFRMFilter_Filters_CostOverbudget", false, false, false, "T", -9 } },
            { ReportsStandardEnum.Resource, new object[] { "kFRMRep_Resource", "kTable_Entry", "kFRMFilter_Filters_AllResources", false, false, true, "", 0 } },
            { ReportsStandardEnum.ResourceMaterial, new object[] { "kFRMRep_ResourceMaterial", "kTable_Entry_Material_Resources", "kFRMFilter_Filters_ResourcesMaterial", false, false, true, "", 0 } },
            { ReportsStandardEnum.ResourceWork, new object[] { "kFRMRep_ResourceWork", "kTable_Entry_Work_Resources", "kFRMFilter_Filters_ResourcesWork", false, false, true, "NA", 0 } },
            { ReportsStandardEnum.ShouldHaveStartedTasks, new object[] { "kFRMRep_ShouldHaveStartedTasks", "kTable_Variance", "kFRMFilter_Filters_ShouldStartBy", true, false, false, "NS", 35, 23 } },
            { ReportsStandardEnum.SlippingTasks, new object[] { "kFRMRep_SlippingTasks", "kTable_Variance", "kFRMFilter_Filters_SlippingTasks", true, false, false, "NS", 35 } },
            { ReportsStandardEnum.Task, new object[] { "kFRMRep_Task", "kTable_Entry", "kFRMFilter_Filters_AllTasks", false, true, false, "", 23 } },
            { ReportsStandardEnum.TasksInProgress, new object[] { "kFRMRep_TasksInProgress", "kTable_Entry", "kFRMFilter_Filters_InProgressTasks", false, false, false, "A", 35, 23 } },
            { ReportsStandardEnum.TasksStartingSoon, new object[] { "kFRMRep_TasksStartingSoon", "kTable_Entry", "kFRMFilter_Filters_DateRange", false, false, false, "NA", 35, 23 } },
            { ReportsStandardEnum.ToDoList, new object[] { "kFRMRep_ToDoList", "kTable_Entry", "kFRMFilter_Filters_UsingResource", false, false, false, "", 35 } },
            { ReportsStandardEnum.TopLevelTasks, new object[] { "kFRMRep_TopLevelTasks", "kTable_Summary", "kFRMFilter_Filters_TopLevelTasks", true, true, false, "N", 23 } },
            { ReportsStandardEnum.UnstartedTasks, new object[] { "kFRMRep_UnstartedTasks", "kTable_Entry", "kFRMFilter_Filters_UnstartedTasks", false, false, false, "NA", 35, 23 } },
            { ReportsStandardEnum.WhoDoesWhat, new object[] { "kFRMRep_WhoDoesWhat", "kTable_Usage", "kFRMFilter_Filters_ResourcesWork", false, false, true, "A", 0 } },
        };

        public HReports(MPPFile _file, AdvancedPrintSettings _PageSettings, Lang _lang)
        {
            mFile = _file;
            PageSettings = _PageSettings;
            lang = _lang;
            // The report classes read their texts and column titles from this language.
            Global.lang = _lang;
        }

        public string GetReportName(ReportsStandardEnum type)
        {
            switch (type)
            {
                case ReportsStandardEnum.ProjectSummary: return lang.ValueForKey("kFRMRep_ProjectSummary");
                case ReportsStandardEnum.WorkingDays: return lang.ValueForKey("kFRMRep_WorkingDays");
                case ReportsStandardEnum.WhoDoesWhatWhen: return lang.ValueForKey("kFRMRep_WhoDoesWhatWhen");
                // This is the only title not read from the language.
                case ReportsStandardEnum.CashFlow: return "Cash Flow";
                case ReportsStandardEnum.TaskUsage: return lang.ValueForKey("kView_TaskUsage");
                case ReportsStandardEnum.ResourceUsage: return lang.ValueForKey("kView_ResourceUsage");
            }
            // Every kind in Categories is either named above or in Simple. A kind in neither gets
            // an empty title, and GetReport returns null for it.
            object[] definition = (object[])Simple[type];
            return definition == null ? "" : lang.ValueForKey((string)definition[0]);
        }

        /// <summary>
        /// Builds the report of this kind on the project. A report whose filter asks for values
        /// (a date range, a resource) asks for them here, once; it is null when they are not given,
        /// and without page settings (no printer).
        /// </summary>
        public ReportBase GetReport(ReportsStandardEnum type)
        {
            // Without page settings every kind is null, and the Reports dialog says there is
            // nothing to show.
            if (PageSettings == null)
                return null;
            string name = GetReportName(type);
            switch (type)
            {
                case ReportsStandardEnum.ProjectSummary:
                    return new SummaryReport(mFile, PageSettings, new SummaryReport.rpDefinition { Name = name, Company = mFile.ProjectHeader.Company }, ClassType.Task);
                case ReportsStandardEnum.WorkingDays:
                    return new WorkingDays(mFile, PageSettings, new WorkingDays.rpDefinition { Name = name, Company = mFile.ProjectHeader.Company }, ClassType.Task);
                case ReportsStandardEnum.WhoDoesWhatWhen:
                    return new WhoDoesWhatWhenReport(mFile, PageSettings, new WhoDoesWhatWhenReport.rpDefinition { Name = name, Company = mFile.ProjectHeader.Company }, ClassType.Resource);
                case ReportsStandardEnum.CashFlow:
                    return new CashFlowReport(mFile, PageSettings, new CashFlowReport.rpDefinition { Name = name, Company = mFile.ProjectHeader.Company }, ClassType.Task);
                case ReportsStandardEnum.TaskUsage:
                case ReportsStandardEnum.ResourceUsage:
                    return new UsageReport(mFile, PageSettings, new UsageReport.rpDefinition { Name = name, Company = mFile.ProjectHeader.Company },
                        type == ReportsStandardEnum.TaskUsage ? ClassType.Task : ClassType.Resource);
            }
            object[] d = (object[])Simple[type];
            if (d == null)
                return null;
            SimpleReport.rpDefinition definition = new SimpleReport.rpDefinition();
            definition.Name = name;
            // Simple reports always cover the entire project.
            definition.Period = rpDurationEnum.rpdEntireProject;
            definition.Count = 1;
            // The table and the filter are matched by their names in the current language. A
            // project whose tables or filters carry names in another language finds neither and
            // gets no report.
            definition.Table = lang.ValueForKey((string)d[1]);
            definition.Filter = lang.ValueForKey((string)d[2]);
            // The report shows one of the project's tables through one of its filters: a project
            // that does not hold both (a file keeps only those its views use) has nothing to show.
            bool hasTable = false, hasFilter = false;
            foreach (Table table in mFile.Tables)
                hasTable |= table.Name == definition.Table && table.ResourceFlag == (bool)d[5];
            foreach (Filter filter in mFile.Filters)
                hasFilter |= filter != null && filter.Name == definition.Filter;
            if (!hasTable || !hasFilter)
                return null;
            definition.ShowSummaryTasks = (bool)d[3];
            // A letter missing from the string leaves its detail off, so "" shows no details.
            string details = (string)d[6];
            SimpleReport.rpDetails rpDetails = new SimpleReport.rpDetails();
            rpDetails.TaskNotes = details.Contains("N");
            rpDetails.TaskPredecessors = details.Contains("P");
            rpDetails.TaskSuccessors = details.Contains("S");
            rpDetails.AssignmentsSchedule = details.Contains("A");
            rpDetails.ShowTotals = details.Contains("T");
            Sort sort = new Sort();
            sort.KeepOutlineStructure = (bool)d[4];
            // Only elements 7 and 8 are read as sort fields; a third would be ignored.
            for (int i = 7; i < d.Length; i++)
            {
                // The sign carries the direction: -5 sorts field 5 descending, and CompletedTasks
                // (35, 23) sorts by 35 then 23, both ascending. Field 0 has no negative, so it
                // always sorts ascending.
                int field = Math.Abs((int)d[i]);
                bool ascending = (int)d[i] >= 0;
                if (i == 7) { sort.Sort_Criteria_1 = field; sort.Sort_Criteria_1_Ascending = ascending; }
                if (i == 8) { sort.Sort_Criteria_2 = field; sort.Sort_Criteria_2_Ascending = ascending; }
            }
            // Element 5 decides both the kind of table looked for and whether the report lists
            // resources or tasks.
            SimpleReport report = new SimpleReport(mFile, PageSettings, definition, rpDetails, sort, (bool)d[5] ? ClassType.Resource : ClassType.Task);
            // The report is built before the values are asked for, and cancelling the dialog drops
            // it. Values are asked for on every call, so Preview and then Print each ask again.
            if (report.mFilter != null && report.mFilter.RequestValues)
            {
                FilterValues values = new FilterValues(report.mFilter, mFile);
                if (values.ShowDialog() != DialogResult.OK)
                    return null;
            }
            return report;
        }

        public void Dispose()
        {
            // This clears the shared language even if another catalogue has set it since.
            Global.lang = null;
        }
    }
}
