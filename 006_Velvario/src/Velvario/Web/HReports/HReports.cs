/*
 * Builds the printable project reports for a web page from a loaded project file, and maps between
 * report types, their localized display names and the report objects. A caller usually passes a
 * localized name to GetReport. GetReport turns it back into a ReportsStandardEnum with
 * GetReportType, then either reuses the report cached in session state or collects the Value1,
 * Value2, ... query-string filter values into the session and dispatches to one builder per report
 * type. The builders read the PrinterSettingsWeb and the filter values back from session state, so
 * GetReport must store the settings before it calls them. The built report is then attached to
 * those settings and cached under the session key ReportBase, where a later call can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using Velvario.PrintEngine;

using Velvario.ZENBETRO.Mpp;
using Velvario.HReports;
using Velvario.Print;
using Velvario.ZENBETRO.Print;
using Velvario.Web.Print;

namespace Velvario.Web.HReports
{
	using Sort = Velvario.ZENBETRO.Mpp.Sort;

	/// <summary>
	/// Holds only static helpers apart from the empty constructor. The state kept between requests
	/// lives in ASP.NET session entries (ReportBase, PrinterSettingsWeb, FilterValues) and in the
	/// Velvario.HReports.Global language field.
	/// </summary>
	public class HReports
	{
		/// <summary>
		/// Instances carry no data and the constructor does nothing, so the static methods can be
		/// called without creating one.
		/// </summary>
		public HReports()
		{
		}


        /// <summary>
        /// Returns a table keyed by each enum member's integer value, with the member's localized
        /// name as the value, for example to fill a selection list. Eight members are left out.
        /// Hashtable keeps no order, so a caller that needs a fixed order must sort the entries
        /// itself.
        /// </summary>
        public static Hashtable GetReportNames(Lang lang)
        {
            // Enum.GetValues returns one entry per named member of the enum, sorted by underlying
            // value.
            Array ReportsType = Enum.GetValues(typeof(ReportsStandardEnum));
            Hashtable Ht = new Hashtable();
            foreach (ReportsStandardEnum value in ReportsType)
            {
                switch (value)
                {
                    // These eight members are skipped, so they never get an entry. GetReportName
                    // has no case for any of them and would return an empty string, and
                    // GetReport(page, file, type) builds nothing for them.
                    case ReportsStandardEnum.Unknown:
                    case ReportsStandardEnum.BaseCalendar:
                    case ReportsStandardEnum.CashFlow:
                    case ReportsStandardEnum.Crosstab:
                    case ReportsStandardEnum.ResourceUsage:
                    case ReportsStandardEnum.ResourceUsageMaterial:
                    case ReportsStandardEnum.ResourceUsageWork:
                    case ReportsStandardEnum.TaskUsage:
                        continue;
                    // Any other member is added under its name from GetReportName. A member that
                    // is not skipped here but is unknown to GetReportName still gets an entry,
                    // with an empty string as its name.
                    default:
                        {
                            // Hashtable.Add throws ArgumentException when a key is already
                            // present, so two enum members sharing one integer value would make
                            // this call fail.
                            Ht.Add((int)value, GetReportName(value, lang));
                            break;
                        }
                }
            }
            return Ht;
        }

        /// <summary>
        /// Maps a report type to its display text by reading one language key per type. Each case
        /// uses the same key that GetReportType compares against, so the two methods must be
        /// changed together to stay inverse to each other.
        /// </summary>
        public static string GetReportName(ReportsStandardEnum ReportType, Lang lang)
        {
            switch (ReportType)
            {
                case ReportsStandardEnum.BudgetReport:
                    return lang.ValueForKey("kFRMRep_BudgetReport");
                case ReportsStandardEnum.CompletedTasks:
                    return lang.ValueForKey("kFRMRep_CompletedTasks");
                case ReportsStandardEnum.CriticalTasks:
                    return lang.ValueForKey("kFRMRep_CriticalTasks");
                case ReportsStandardEnum.EarnedValue:
                    return lang.ValueForKey("kFRMRep_EarnedValue");
                case ReportsStandardEnum.Milestones:
                    return lang.ValueForKey("kFRMRep_Milestones");
                case ReportsStandardEnum.OverallocatedResource:
                    return lang.ValueForKey("kFRMRep_OverallocatedResource");
                case ReportsStandardEnum.OverbudgetResources:
                    return lang.ValueForKey("kFRMRep_OverbudgetResources");
                case ReportsStandardEnum.OverbudgetTasks:
                    return lang.ValueForKey("kFRMRep_OverbudgetTasks");
                case ReportsStandardEnum.WorkingDays:
                    return lang.ValueForKey("kFRMRep_WorkingDays");  
                case ReportsStandardEnum.ProjectSummary:
                    return lang.ValueForKey("kFRMRep_ProjectSummary");                 
                case ReportsStandardEnum.Resource:
                    return lang.ValueForKey("kFRMRep_Resource");
                case ReportsStandardEnum.ResourceMaterial:
                    return lang.ValueForKey("kFRMRep_ResourceMaterial");
                case ReportsStandardEnum.ResourceWork:
                    return lang.ValueForKey("kFRMRep_ResourceWork");
                case ReportsStandardEnum.ShouldHaveStartedTasks:
                    return lang.ValueForKey("kFRMRep_ShouldHaveStartedTasks");
                case ReportsStandardEnum.SlippingTasks:
                    return lang.ValueForKey("kFRMRep_SlippingTasks");
                case ReportsStandardEnum.Task:
                    return lang.ValueForKey("kFRMRep_Task");
                case ReportsStandardEnum.TasksInProgress:
                    return lang.ValueForKey("kFRMRep_TasksInProgress");
                case ReportsStandardEnum.TasksStartingSoon:
                    return lang.ValueForKey("kFRMRep_TasksStartingSoon");
                case ReportsStandardEnum.ToDoList:
                    return lang.ValueForKey("kFRMRep_ToDoList");
                case ReportsStandardEnum.TopLevelTasks:
                    return lang.ValueForKey("kFRMRep_TopLevelTasks");
                case ReportsStandardEnum.UnstartedTasks:
                    return lang.ValueForKey("kFRMRep_UnstartedTasks");
                case ReportsStandardEnum.WhoDoesWhat:
                    return lang.ValueForKey("kFRMRep_WhoDoesWhat");
                case ReportsStandardEnum.WhoDoesWhatWhen:
                    return lang.ValueForKey("kFRMRep_WhoDoesWhatWhen");
                // Types without a case, including Unknown and every member GetReportNames skips,
                // get an empty string. GetReport(page, file, type) treats that empty string as "no
                // report".
                default:
                    return "";

            }
        }

        /// <summary>
        /// Inverse of GetReportName. It compares the given text with each localized name in turn,
        /// so a match must be exact, case-sensitive and in the same language as lang. The first
        /// match wins: if two keys translate to the same text, the earlier branch decides the type.
        /// Text that matches nothing, such as a name with extra spaces or one from another
        /// language, gives Unknown.
        /// </summary>
        public static ReportsStandardEnum GetReportType(string ReportName, Lang lang)
        {
            // Each branch calls ValueForKey again, so an unmatched name costs one lookup for every
            // known type, twenty-three in all.
            if (ReportName == lang.ValueForKey("kFRMRep_BudgetReport"))
            {
                return ReportsStandardEnum.BudgetReport;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_CompletedTasks"))
            {
                return ReportsStandardEnum.CompletedTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_CriticalTasks"))
            {
                return ReportsStandardEnum.CriticalTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_EarnedValue"))
            {
                return ReportsStandardEnum.EarnedValue;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_Milestones"))
            {
                return ReportsStandardEnum.Milestones;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_OverallocatedResource"))
            {
                return ReportsStandardEnum.OverallocatedResource;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_OverbudgetResources"))
            {
                return ReportsStandardEnum.OverbudgetResources;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_OverbudgetTasks"))
            {
                return ReportsStandardEnum.OverbudgetTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_WorkingDays"))
            {
                return ReportsStandardEnum.WorkingDays;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_ProjectSummary"))
            {
                return ReportsStandardEnum.ProjectSummary;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_Resource"))
            {
                return ReportsStandardEnum.Resource;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_ResourceMaterial"))
            {
                return ReportsStandardEnum.ResourceMaterial;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_ResourceWork"))
            {
                return ReportsStandardEnum.ResourceWork;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_ShouldHaveStartedTasks"))
            {
                return ReportsStandardEnum.ShouldHaveStartedTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_SlippingTasks"))
            {
                return ReportsStandardEnum.SlippingTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_Task"))
            {
                return ReportsStandardEnum.Task;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_TasksInProgress"))
            {
                return ReportsStandardEnum.TasksInProgress;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_TasksStartingSoon"))
            {
                return ReportsStandardEnum.TasksStartingSoon;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_ToDoList"))
            {
                return ReportsStandardEnum.ToDoList;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_TopLevelTasks"))
            {
                return ReportsStandardEnum.TopLevelTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_UnstartedTasks"))
            {
                return ReportsStandardEnum.UnstartedTasks;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_WhoDoesWhat"))
            {
                return ReportsStandardEnum.WhoDoesWhat;
            }
            else if (ReportName == lang.ValueForKey("kFRMRep_WhoDoesWhatWhen"))
            {
                return ReportsStandardEnum.WhoDoesWhatWhen;
            }
            else
            {
                // Callers of GetReport see this as a null result, and nothing in the session
                // changes.
                return ReportsStandardEnum.Unknown;
            }
        }

        /// <summary>
        /// Shorthand that prefers the report already cached in session. See the four-argument
        /// overload for what happens when that cache is empty.
        /// </summary>
        public static ReportBase GetReport(Page page, MPPFile file, string _ReportName)
        {
            return GetReport(page, file, _ReportName, true);
        }

        /// <summary>
        /// Resolves a localized report name and returns a report bound to newly created web print
        /// settings. With FromCache true, the report cached in session is reused; otherwise the
        /// query string is read for filter values and a new report is built. In both cases the
        /// result ends up in session under ReportBase and PrinterSettingsWeb. Returns null when the
        /// name is unknown or no builder matches its type.
        /// </summary>
        public static ReportBase GetReport(Page page, MPPFile file, string _ReportName, bool FromCache)
        {
            // Stays null unless a cached report is found or a builder produces one, so null is
            // what the method returns when neither happens.
            ReportBase _Report = null;           
            // The name is resolved with the file's own language, so a name shown in one language
            // will not resolve against a file loaded in another.
            ReportsStandardEnum RereportsType = GetReportType(_ReportName, file.Lang);

            // An unknown name leaves the session and the global language untouched and returns
            // null.
            if (RereportsType != ReportsStandardEnum.Unknown)
            {
                // the report classes read their texts and column titles from this language
                Velvario.HReports.Global.lang = file.Lang;
                // The cached entry is used as found, whatever report type it holds; the requested
                // name only decides whether anything happens at all. If the entry is missing or is
                // not a ReportBase, the as cast gives null and the build step further down runs
                // instead.
                if (FromCache)
                {
                    _Report = page.Session["ReportBase"] as ReportBase;
                }
                else
                {
                    //Request contain the Parameters.

                    page.Request.Cookies.Set(new HttpCookie("HPVPageOrientationLanscape", "true"));

                    // Filter values come from consecutive query-string parameters Value1, Value2
                    // and so on, and the loop stops at the first missing number. For
                    // ?Value1=04/23/2007&Value2=05/01/2007 the list holds those two strings and
                    // stops at Value3. With only Value2 present, nothing is read.
                    ArrayList arr_FilterValues = new ArrayList();
                    // Prefix of the numbered parameter names; the counter starts at 1, so a
                    // parameter named Value0 is never read.
                    string _value = "Value";

                    // get the filter values
                    for (int i = 1; page.Request.QueryString[_value + i.ToString()] != null; i++)
                    {
                        // Values are kept as text here; the date-based builders parse them later
                        // with DateTime.Parse.
                        arr_FilterValues.Add(page.Request.QueryString[_value + i.ToString()].ToString());
                    }

                    // The session is written only when at least one value arrived, so a request
                    // without Value1 keeps whatever list an earlier request stored in the same
                    // session.
                    if (arr_FilterValues.Count > 0)
                    {
                        page.Session["FilterValues"] = arr_FilterValues;
                    }
                }

                //Create PrinterSettingsWeb
                PrinterSettingsWeb PSWeb = new PrinterSettingsWeb(page, file, _Report);
                // Stored before any builder runs, because each builder reads its print settings
                // back from this session key. The settings are created with the cached report, or
                // with null when a new report is about to be built.
                page.Session["PrinterSettingsWeb"] = PSWeb;
                
                //if _Report is null, a new Report is created,
                if (_Report == null)
                {
                    // Builds the report for the resolved type. The result can still be null if the
                    // type has no case in that overload.
                    _Report = GetReport(page, file, RereportsType);
                }

                 
                // Links the settings to the final report, replacing the null given to the
                // constructor when the report was just built.
                PSWeb.rb = _Report;
                // Caching the report here lets a later call with FromCache true reuse it. A null
                // result is stored as well, which empties the cache.
                page.Session["ReportBase"] = _Report;
            }
            // Null both for unknown names and for known types that no builder handled.
            return _Report;
        }
        
        /// <summary>
        /// Dispatches a report type to its builder. It returns null for types whose localized name
        /// is empty, which covers Unknown and every member GetReportNames skips, and for any type
        /// the switch has no case for. The builders expect the session entry PrinterSettingsWeb to
        /// be in place, and the filtered reports also expect FilterValues.
        /// </summary>
        public static ReportBase GetReport(Page page, MPPFile file, ReportsStandardEnum _ReportType)
        {
            ReportBase _Report = null;
            // The name serves only as a guard; each builder looks up its own title again from the
            // file's language.
            string _ReportName = GetReportName(_ReportType, file.Lang);
            
            // This guard depends on GetReportName returning an empty string for every type that
            // has no builder.
            if (_ReportName != "")
            {
                // Identificamos el Report apropiado
                switch (_ReportType)
                {
                    case ReportsStandardEnum.BudgetReport:
                        _Report = BudgetReport_Report(page, file);
                        break;
                    case ReportsStandardEnum.CompletedTasks:
                        _Report = CompletedTasks_Report(page, file);
                        break;
                    case ReportsStandardEnum.CriticalTasks:
                        _Report = CriticalTasks_Report(page, file);
                        break;
                    case ReportsStandardEnum.EarnedValue:
                        _Report = EarnedValue_Report(page, file);
                        break;
                    case ReportsStandardEnum.Milestones:
                        _Report = Milestones_Report(page, file);
                        break;
                    case ReportsStandardEnum.OverallocatedResource:
                        _Report = OverallocatedResources_Report(page, file);
                        break;
                    case ReportsStandardEnum.OverbudgetResources:
                        _Report = OverbudgetResources_Report(page, file);
                        break;
                    case ReportsStandardEnum.OverbudgetTasks:
                        _Report = OverbudgetTasks_Report(page, file);
                        break;
                    // ProjectSummary, WorkingDays and WhoDoesWhatWhen use their own report
                    // classes; every other case builds a SimpleReport.
                    case ReportsStandardEnum.ProjectSummary:
                        _Report = ProjectSummary_Report(page, file);
                        break;
                    case ReportsStandardEnum.WorkingDays:
                        _Report = WorkingDays_Report(page, file);
                        break;
                    case ReportsStandardEnum.Resource:
                        _Report = Resource_Report(page, file);
                        break;
                    case ReportsStandardEnum.ResourceMaterial:
                        _Report = ResourceMaterial_Report(page, file);
                        break;
                    case ReportsStandardEnum.ResourceWork:
                        _Report = ResourceWork_Report(page, file);
                        break;
                    case ReportsStandardEnum.ShouldHaveStartedTasks:
                        _Report = ShouldHaveStartedTasks_Report(page, file);
                        break;
                    case ReportsStandardEnum.SlippingTasks:
                        _Report = SlippingTasks_Report(page, file);
                        break;
                    case ReportsStandardEnum.Task:
                        _Report = Task_Report(page, file);
                        break;
                    case ReportsStandardEnum.TasksInProgress:
                        _Report = TasksInProgress_Report(page, file);
                        break;
                    case ReportsStandardEnum.TasksStartingSoon:
                        _Report = TasksStartingSoon_Report(page, file);
                        break;
                    case ReportsStandardEnum.ToDoList:
                        _Report = ToDoList_Report(page, file);
                        break;
                    case ReportsStandardEnum.TopLevelTasks:
                        _Report = TopLevelTasks_Report(page, file);
                        break;
                    case ReportsStandardEnum.UnstartedTasks:
                        _Report = UnstartedTasks_Report(page, file);
                        break;
                    case ReportsStandardEnum.WhoDoesWhat:
                        _Report = WhoDoesWhat_Report(page, file);
                        break;
                    case ReportsStandardEnum.WhoDoesWhatWhen:
                        _Report = WhoDoesWhatWhen_Report(page, file);
                        break;
                    default:
                        break;
                }
            }
            // Null when the guard failed or the switch reached its default branch.
            return _Report;
        }

        /// <summary>
        /// Produces a Cost table over all tasks for the whole project, with totals on and rows
        /// sorted descending on sort criterion 5. Like every SimpleReport builder here, it fills a
        /// definition (title, period, table, filter), a details block of on/off flags and a
        /// three-level Sort. It then passes them, with the session print settings and an indicator
        /// image path, to SimpleReport.
        /// </summary>
        public static ReportBase BudgetReport_Report(Page page, MPPFile file)
        {
            // Each builder creates its own definition, details and Sort instances, so changing one
            // report's settings here affects no other report.
            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            // Title, table and filter are all given as localized text from the file's language,
            // not as identifiers.
            rpD.Name = file.Lang.ValueForKey("kFRMRep_BudgetReport");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = file.Lang.ValueForKey("kTable_Cost");
            rpD.Filter = file.Lang.ValueForKey("kFRMFilter_Filters_AllTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            // Every flag in the details block is set explicitly, so nothing depends on the type's
            // defaults. In this report only totals are on.
            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            // ShowTotals is true in only five builders: BudgetReport, EarnedValue,
            // OverallocatedResources, OverbudgetResources and OverbudgetTasks.
            rpDe.ShowTotals = true;

            Sort sort = new Sort();
            // BudgetReport, OverbudgetResources and OverbudgetTasks are the only builders whose
            // first sort level is descending. Levels two and three here both get 65535.
            sort.Sort_Criteria_1 = 5;
            sort.Sort_Criteria_1_Ascending = false;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            // The report holds the print settings that GetReport stored in session just before the
            // call. If a builder is called directly without that entry, the as cast yields null
            // and SimpleReport receives null settings. The indicator file path comes from
            // Server.MapPath with a relative path, so it is resolved against the folder of the
            // current request's page.
            return report;
        }


        /// <summary>
        /// Produces a Summary table filtered to completed tasks, grouped by month rather than over
        /// the whole project. Rows are sorted ascending on criterion 35, then 23. CompletedTasks,
        /// Milestones, ShouldHaveStartedTasks, TasksInProgress, TasksStartingSoon and
        /// UnstartedTasks all use this same 35-then-23 pair.
        /// </summary>
        public static ReportBase CompletedTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_CompletedTasks");
            rpD.Period = rpDurationEnum.rpdMonths;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Summary");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_CompletedTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 23;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpleReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }
        

        /// <summary>
        /// Produces an Entry table filtered to critical tasks, with summary tasks, task notes and
        /// successors shown. It is sorted on criterion 23 with the outline structure kept.
        /// </summary>
        public static ReportBase CriticalTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_CriticalTasks");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_Critical");
            rpD.Highlight = false;
            // Summary tasks are shown only in CriticalTasks, Milestones, ShouldHaveStartedTasks,
            // SlippingTasks and TopLevelTasks.
            rpD.ShowSummaryTasks = true;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            // Successors are listed only here, in ShouldHaveStartedTasks and in SlippingTasks. No
            // builder turns on predecessors, task objects, borders or gridlines.
            rpDe.TaskSuccessors = true;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 23;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            // Outline structure is kept only in CriticalTasks, EarnedValue,
            // OverallocatedResources, Task and TopLevelTasks.
            sort.KeepOutlineStructure = true;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces the Earned Value table over all tasks for the whole project, with totals and
        /// the outline structure kept, sorted ascending on criterion 23.
        /// </summary>
        public static ReportBase EarnedValue_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_EarnedValue");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Earned_Value");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_AllTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = true;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 23;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = true;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces an Entry table filtered to milestones, showing summary tasks and task notes,
        /// sorted on criterion 35 then 23 without keeping the outline.
        /// </summary>
        public static ReportBase Milestones_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_Milestones") + " ";
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_Milestones");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = true;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 23;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// This builder works on resources (ClassType.RESOURCE) even though the enum member's name
        /// is singular.
        /// </summary>
        public static ReportBase OverallocatedResources_Report(Page page, MPPFile file)
        {
            // Produces a Usage table over resources filtered to overallocated ones, with
            // assignment schedules and totals shown. It is sorted on criterion 1 with the outline
            // kept and is built with ClassType.RESOURCE.
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_OverallocatedResource");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Usage");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_OverallocatedResources");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;
            
            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            // AssignmentsSchedule is on here and in ResourceWork, TasksInProgress,
            // TasksStartingSoon, UnstartedTasks and WhoDoesWhat. Assignment cost, work and notes
            // stay off in every builder.
            rpDe.AssignmentsSchedule = true;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = true;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 1;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = true;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.RESOURCE, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces a Cost table for resources under the CostOverbudget filter, the same filter
        /// OverbudgetTasks applies to tasks. Totals are shown and rows are sorted descending on
        /// criterion 24.
        /// </summary>
        public static ReportBase OverbudgetResources_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_OverbudgetResources");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Cost");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_CostOverbudget");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = true;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 24;
            sort.Sort_Criteria_1_Ascending = false;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.RESOURCE, binaryPath);

            return report;
        }


        /// <summary>
        /// Task counterpart of OverbudgetResources: same Cost table and CostOverbudget filter, but
        /// built with ClassType.TASK and sorted descending on criterion 9.
        /// </summary>
        public static ReportBase OverbudgetTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_OverbudgetTasks");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Cost");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_CostOverbudget");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = true;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 9;
            sort.Sort_Criteria_1_Ascending = false;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }




        /// <summary>
        /// Builds a SummaryReport instead of a SimpleReport. It has no table, filter or sort; it
        /// takes the company name from the project header and a list of five fonts. It receives a
        /// printer-independent AdvancedPrintSettings_NoPrinter rather than the web print settings
        /// held in session.
        /// </summary>
        public static ReportBase ProjectSummary_Report(Page page, MPPFile file)
        {
             
            SummaryReport.rpDefinition rpD = new SummaryReport.rpDefinition();
            rpD.Name = file.Lang.ValueForKey("kFRMRep_ProjectSummary");
            // Copied as is from the project header, so whatever that header holds, including null,
            // reaches the report.
            rpD.Company = file.ProjectHeader.Company;
            rpD.ArrFonts = new ArrayList();
            
            // The Font(string, float) constructor gives regular style measured in points, so Fnt1
            // matches Fnt5, and Fnt2 to Fnt4 are identical bold fonts. SummaryReport receives them
            // in this list order, so keep the order when editing.
            Font Fnt1 = new Font("Arial", 8);
            Font Fnt2 = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
            Font Fnt3 = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
            Font Fnt4 = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
            Font Fnt5 = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);

            rpD.ArrFonts.AddRange(new Font[] { Fnt1, Fnt2, Fnt3, Fnt4, Fnt5 });

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //SummaryReport
            SummaryReport report = new SummaryReport(file, new AdvancedPrintSettings_NoPrinter(SettingType.Report, ScreenTypes.NONE, null), rpD, ClassType.TASK);

            return report;       
        }


        /// <summary>
        /// Builds a WorkingDays report from the localized title and the company name, with the same
        /// printer-independent settings as ProjectSummary_Report.
        /// </summary>
        public static ReportBase WorkingDays_Report(Page page, MPPFile file)
        {
            WorkingDays.rpDefinition rpD = new WorkingDays.rpDefinition();

            rpD.Name = file.Lang.ValueForKey("kFRMRep_WorkingDays");
            rpD.Company = file.ProjectHeader.Company;
            
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            // Print settings come from AdvancedPrintSettings_NoPrinter built with
            // SettingType.Report and ScreenTypes.NONE, not from the session value read just above.
            WorkingDays report = new WorkingDays(file, new AdvancedPrintSettings_NoPrinter(SettingType.Report, ScreenTypes.NONE, null), rpD, ClassType.TASK);

            return report;
        }
        
        /// <summary>
        /// Produces an Entry table over all resources with every detail off, sorted ascending on
        /// criterion 0. ResourceMaterial, ResourceWork and WhoDoesWhat use the same single-level
        /// sort.
        /// </summary>
        public static ReportBase Resource_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_Resource"); 
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_AllResources");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 0;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;

            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpleReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.RESOURCE, binaryPath);

            // ClassType.RESOURCE is passed by OverallocatedResources, OverbudgetResources,
            // Resource, ResourceMaterial, ResourceWork and WhoDoesWhat. Every other SimpleReport
            // builder passes ClassType.TASK.
            return report;
        }


        /// <summary>
        /// Same as Resource_Report in every setting except its title, its material-resource Entry
        /// table and its ResourcesMaterial filter.
        /// </summary>
        public static ReportBase ResourceMaterial_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_ResourceMaterial");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry_Material_Resources");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_ResourcesMaterial");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 0;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.RESOURCE, binaryPath);

            return report;
        }
        

        /// <summary>
        /// Produces the work-resource Entry table under the ResourcesWork filter, with task notes
        /// and assignment schedules on and totals off.
        /// </summary>
        public static ReportBase ResourceWork_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_ResourceWork");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry_Work_Resources");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_ResourcesWork");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = true;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 0;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.RESOURCE, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces a Variance table under the ShouldStartBy filter, with summary tasks, task notes
        /// and successors. Its filter dates come from the session FilterValues list, which
        /// GetReport fills from Value1, Value2, ... in the query string.
        /// </summary>
        public static ReportBase ShouldHaveStartedTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_ShouldHaveStartedTasks");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Variance");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_ShouldStartBy");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = true;
            rpD.GrayBands = false;
           
            // Convert string to DateTime
            ArrayList arr_FilterValues = page.Session["FilterValues"] as ArrayList;
            // Each stored string is parsed with DateTime.Parse, which uses the server's current
            // culture and throws FormatException on text it cannot read, so one bad query value
            // makes the whole build fail. With no FilterValues in session, the list stays empty.
            ArrayList arr_FilterValue = new ArrayList();
            
            if (arr_FilterValues != null)
            foreach (string value in arr_FilterValues)
            {
                // value = "04/23/2007"
                arr_FilterValue.Add(DateTime.Parse(value));
            }
            
            rpD.FilterValues = arr_FilterValue;
            
            

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = true;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 23;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces a Variance table under the SlippingTasks filter, with summary tasks, task notes
        /// and successors, sorted on criterion 35 alone.
        /// </summary>
        public static ReportBase SlippingTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_SlippingTasks");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Variance");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_SlippingTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = true;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = true;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces an Entry table over all tasks with every detail off, sorted on criterion 23
        /// with the outline structure kept. TopLevelTasks uses the same sort.
        /// </summary>
        public static ReportBase Task_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_Task");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_AllTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 23;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = true;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces an Entry table of in-progress tasks grouped by month, with assignment
        /// schedules, sorted on criterion 35 then 23.
        /// </summary>
        public static ReportBase TasksInProgress_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_TasksInProgress");
            rpD.Period = rpDurationEnum.rpdMonths;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_InProgressTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = true;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 23;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces an Entry table under the DateRange filter, fed with dates parsed from session
        /// FilterValues in the same way as ShouldHaveStartedTasks_Report.
        /// </summary>
        public static ReportBase TasksStartingSoon_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_TasksStartingSoon");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_DateRange");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            // The same parsing rules apply: current culture, FormatException on unreadable text,
            // and an empty list when the session holds no values.
            ArrayList arr_FilterValues = page.Session["FilterValues"] as ArrayList;
            ArrayList arr_FilterValue = new ArrayList();

            if (arr_FilterValues != null)
            foreach (string value in arr_FilterValues)
            {
                // value = "04/23/2007"
                arr_FilterValue.Add(DateTime.Parse(value));
            }
            
            rpD.FilterValues = arr_FilterValue;
              

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = true;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 23;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces an Entry table grouped by week under the UsingResource filter, sorted on
        /// criterion 35 alone.
        /// </summary>
        public static ReportBase ToDoList_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_ToDoList");
            rpD.Period = rpDurationEnum.rpdWeeks;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_UsingResource");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;
                       
            // The session list is passed on as is, without parsing and without a null check. So
            // rpD.FilterValues is null when no Value1 was ever given in this session, and it holds
            // plain strings otherwise.
            ArrayList arr_FilterValues = page.Session["FilterValues"] as ArrayList;
            // value = "Administrator"
            
            rpD.FilterValues = arr_FilterValues;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces a Summary table under the TopLevelTasks filter, showing summary tasks and task
        /// notes, with the outline kept and rows sorted on criterion 23.
        /// </summary>
        public static ReportBase TopLevelTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_TopLevelTasks");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Summary");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_TopLevelTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = true;
            rpD.GrayBands = false;
            
            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = false;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 23;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = true;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }

        /// <summary>
        /// Produces an Entry table of unstarted tasks with task notes and assignment schedules,
        /// sorted on criterion 35 then 23.
        /// </summary>
        public static ReportBase UnstartedTasks_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_UnstartedTasks");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Entry");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_UnstartedTasks");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = true;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = true;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 35;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 23;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.TASK, binaryPath);

            return report;
        }


        /// <summary>
        /// Produces a Usage table over resources under the ResourcesWork filter, the same filter
        /// ResourceWork_Report uses, with assignment schedules shown and rows sorted on criterion
        /// 0.
        /// </summary>
        public static ReportBase WhoDoesWhat_Report(Page page, MPPFile file)
        {
            Lang _Lang = file.Lang;

            SimpleReport.rpDefinition rpD = new SimpleReport.rpDefinition();
            rpD.Name = _Lang.ValueForKey("kFRMRep_WhoDoesWhat");
            rpD.Period = rpDurationEnum.rpdEntireProject;
            rpD.Count = 1;
            rpD.Table = _Lang.ValueForKey("kTable_Usage");
            rpD.Filter = _Lang.ValueForKey("kFRMFilter_Filters_ResourcesWork");
            rpD.Highlight = false;
            rpD.ShowSummaryTasks = false;
            rpD.GrayBands = false;

            SimpleReport.rpDetails rpDe = new SimpleReport.rpDetails();
            rpDe.TaskNotes = false;
            rpDe.TaskObjects = false;
            rpDe.TaskPredecessors = false;
            rpDe.TaskSuccessors = false;
            rpDe.AssignmentNotes = false;
            rpDe.AssignmentsSchedule = true;
            rpDe.AssignmentCost = false;
            rpDe.AssignmentsWork = false;
            rpDe.BorderAroundDetails = false;
            rpDe.GridlinesBetweenDetails = false;
            rpDe.ShowTotals = false;

            Sort sort = new Sort();
            sort.Sort_Criteria_1 = 0;
            sort.Sort_Criteria_1_Ascending = true;
            sort.Sort_Criteria_2 = 65535;
            sort.Sort_Criteria_2_Ascending = true;
            sort.Sort_Criteria_3 = 65535;
            sort.Sort_Criteria_3_Ascending = true;
            sort.KeepOutlineStructure = false;

            //PrinterSettingsWeb
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            
            //Indicators
            string binaryPath = page.Server.MapPath("..\\Images\\Indicators\\Indicators.binary");

            //SimpletReport
            SimpleReport report = new SimpleReport(file, PSWeb, rpD, rpDe, sort, ClassType.RESOURCE, binaryPath);
            // The Sort object given to the constructor is also assigned through the Sort property;
            // no other builder does this.
            report.Sort = sort;

            return report;
        }


        /// <summary>
        /// Builds a WhoDoesWhatWhenReport in the same way as WorkingDays_Report, from the localized
        /// title, the company name and printer-independent settings, but with ClassType.RESOURCE.
        /// </summary>
        public static ReportBase WhoDoesWhatWhen_Report(Page page, MPPFile file)
        {
            WhoDoesWhatWhenReport.rpDefinition rpD = new WhoDoesWhatWhenReport.rpDefinition();

            rpD.Name = file.Lang.ValueForKey("kFRMRep_WhoDoesWhatWhen");
            rpD.Company = file.ProjectHeader.Company;
            
            PrinterSettingsWeb PSWeb = page.Session["PrinterSettingsWeb"] as PrinterSettingsWeb;
            WhoDoesWhatWhenReport report = new WhoDoesWhatWhenReport(file, new AdvancedPrintSettings_NoPrinter(SettingType.Report, ScreenTypes.NONE, null), rpD, ClassType.RESOURCE);

            return report;
        }
    }
}
