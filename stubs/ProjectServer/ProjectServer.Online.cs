// Stand-in for Project Online (see ProjectServer.cs), in the 2007 mode: the sign-in service
// (POST /signin, a form of user and password, answered with the session cookie that the PSI logon
// gives too) and the client object model's queries (POST /_vti_bin/client.svc/ProcessQuery, the
// wire format of stubs/CSOM/ClientContext.cs), answered for a signed-on session from the same
// MSP_* tables. Property names are the client object model's; works are sent in hours from
// thousandths of minutes, durations in hours from tenths of minutes. Object GUIDs are made as
// in ProjectServer.Psi.cs (a link's is its rowid); the project summary task (UID 0) is no task.
namespace Velvario.Stubs.ProjectServer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Odbc;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;

    public partial class ProjectServer
    {
        private static readonly Regex Segment = new Regex(@"^(\w+)(?:\('([^']*)'\))?$");

        private const string ProjectsQuery = "SELECT PROJ_ID AS Id, PROJ_NAME AS Name, PROJ_INFO_CAL_NAME AS Calendar_Name, " +
            "PROJ_CREATION_DATE AS CreatedDate, PROJ_LAST_SAVED AS LastSavedDate, PROJ_INFO_STATUS_DATE AS StatusDate, " +
            "PROJ_OPT_WEEK_START_DAY AS WeekStartDay, PROJ_OPT_FY_START_MONTH AS FiscalYearStartMonth, PROJ_OPT_DEF_START_TIME AS DefaultStartTime, " +
            "PROJ_OPT_DEF_FINISH_TIME AS DefaultFinishTime, PROJ_OPT_MINUTES_PER_DAY AS MinutesPerDay, PROJ_OPT_MINUTES_PER_WEEK AS MinutesPerWeek, " +
            "PROJ_OPT_DEF_OVT_RATE AS DefaultOvertimeRate, PROJ_OPT_DEF_STD_RATE AS DefaultStandardRate, PROJ_OPT_WORK_ENTRY_FMT AS DefaultWorkFormat, " +
            "PROJ_OPT_SPLIT_IN_PROGRESS AS SplitInProgress, PROJ_OPT_CURRENCY_DIGITS AS CurrencyDigits, PROJ_OPT_CURRENCY_SYMBOL AS CurrencySymbol, " +
            "PROJ_OPT_CURRENCY_POSITION AS CurrencyPosition FROM MSP_PROJECTS";

        // A project's collections: the kind of their GUIDs and their query (of a PROJ_ID).
        private static readonly Dictionary<string, KeyValuePair<int, string>> Collections = new Dictionary<string, KeyValuePair<int, string>>
        {
            { "ProjectResources", new KeyValuePair<int, string>(3, "SELECT RES_UID AS Id, RES_NAME AS Name, RES_INITIALS AS Initials, " +
                "RES_IS_OVERALLOCATED AS IsOverAllocated, RES_AVAIL_FROM AS AvailableFrom, RES_AVAIL_TO AS AvailableTo, RES_ACT_COST AS ActualCost, " +
                "RES_ACT_OVT_COST AS ActualOvertimeCost, RES_BASE_COST AS BaselineCost, RES_BCWP AS BudetCostWorkPerformed, RES_BCWS AS BudgetedCostWorkScheduled, " +
                "RES_COST AS Cost, RES_OVT_COST AS OvertimeCost, RES_REM_COST AS RemainingCost, RES_REM_OVT_COST AS RemainingOvertimeCost, " +
                "RES_ACT_OVT_WORK / 60000.0 AS ActualOvertimeWorkTimeSpan, RES_ACT_WORK / 60000.0 AS ActualWorkTimeSpan, RES_BASE_WORK / 60000.0 AS BaselineWorkTimeSpan, " +
                "RES_OVT_WORK / 60000.0 AS OvertimeWorkTimeSpan, RES_REG_WORK / 60000.0 AS RegularWorkTimeSpan, RES_REM_OVT_WORK / 60000.0 AS RemainingOvertimeWorkTimeSpan, " +
                "RES_REM_WORK / 60000.0 AS RemainingWorkTimeSpan, RES_WORK / 60000.0 AS WorkTimeSpan FROM MSP_RESOURCES WHERE PROJ_ID = ?") },
            { "Tasks", new KeyValuePair<int, string>(2, "SELECT TASK_UID AS Id, TASK_NAME AS Name, TASK_OUTLINE_NUM AS OutlinePosition, " +
                "TASK_WBS AS WorkBreakdownStructure, TASK_CONSTRAINT_TYPE AS ConstraintType, TASK_FIXED_COST_ACCRUAL AS FixedCostAccrual, TASK_TYPE AS TaskType, " +
                "TASK_OUTLINE_LEVEL AS OutlineLevel, TASK_PRIORITY AS Priority, TASK_PCT_COMP AS PercentComplete, TASK_PHY_PCT_COMP AS PercentPhysicalWorkComplete, " +
                "TASK_PCT_WORK_COMP AS PercentWorkComplete, TASK_IS_CRITICAL AS IsCritical, TASK_IS_EFFORT_DRIVEN AS IsEffortDriven, TASK_IS_EXTERNAL AS IsExternalTask, " +
                "TASK_IS_MARKED AS IsMarked, TASK_IS_MILESTONE AS IsMilestone, TASK_IS_OVERALLOCATED AS IsOverAllocated, TASK_IS_RECURRING AS IsRecurring, " +
                "TASK_IS_ROLLED_UP AS IsRolledUp, TASK_IS_READONLY_SUBPROJ AS IsSubProjectReadOnly, TASK_IS_SUMMARY AS IsSummary, " +
                "TASK_LEVELING_ADJUSTS_ASSN AS LevelingAdjustsAssignments, TASK_LEVELING_CAN_SPLIT AS LevelingCanSplit, TASK_ACT_FINISH AS ActualFinish, " +
                "TASK_ACT_START AS ActualStart, TASK_BASE_FINISH AS BaselineFinish, TASK_BASE_START AS BaselineStart, TASK_CONSTRAINT_DATE AS ConstraintStartEnd, " +
                "TASK_CREATION_DATE AS Created, TASK_DEADLINE AS Deadline, TASK_EARLY_FINISH AS EarliestFinish, TASK_EARLY_START AS EarliestStart, " +
                "TASK_FINISH_DATE AS Finish, TASK_LATE_FINISH AS LatestFinish, TASK_LATE_START AS LatestStart, TASK_PRELEVELED_FINISH AS PreLevelingFinish, " +
                "TASK_PRELEVELED_START AS PreLevelingStart, TASK_RESUME_DATE AS Resume, TASK_START_DATE AS Start, TASK_STOP_DATE AS Stop, " +
                "TASK_ACT_COST AS ActualCost, TASK_ACT_OVT_COST AS ActualOvertimeCost, TASK_BASE_COST AS BaselineCost, TASK_BCWP AS BudgetedCostWorkPerformed, " +
                "TASK_BCWS AS BudgetedCostWorkScheduled, TASK_COST AS Cost, TASK_FIXED_COST AS FixedCost, TASK_OVT_COST AS OvertimeCost, " +
                "TASK_REM_COST AS RemainingCost, TASK_REM_OVT_COST AS RemainingOvertimeCost, TASK_ACT_OVT_WORK / 60000.0 AS ActualOvertimeWork, " +
                "TASK_ACT_DUR / 600.0 AS ActualDurationTimeSpan, TASK_ACT_WORK / 60000.0 AS ActualWorkTimeSpan, TASK_BASE_DUR / 600.0 AS BaselineDurationTimeSpan, " +
                "TASK_BASE_WORK / 60000.0 AS BaselineWorkTimeSpan, TASK_DUR / 600.0 AS DurationTimeSpan, TASK_DUR_VAR / 600.0 AS DurationVarianceTimeSpan, " +
                "TASK_FINISH_VAR / 600.0 AS FinishVarianceTimeSpan, TASK_FREE_SLACK / 600.0 AS FreeSlackTimeSpan, TASK_LEVELING_DELAY / 600.0 AS LevelingDelayTimeSpan, " +
                "TASK_OVT_WORK / 60000.0 AS OvertimeWorkTimeSpan, TASK_REG_WORK / 60000.0 AS RegularWorkTimeSpan, TASK_REM_DUR / 600.0 AS RemainingDurationTimeSpan, " +
                "TASK_REM_OVT_WORK / 60000.0 AS RemainingOvertimeWorkTimeSpan, TASK_REM_WORK / 60000.0 AS RemainingWorkTimeSpan, " +
                "TASK_START_VAR / 600.0 AS StartVarianceTimeSpan, TASK_TOTAL_SLACK / 600.0 AS TotalSlackTimeSpan, TASK_WORK / 60000.0 AS WorkTimeSpan " +
                "FROM MSP_TASKS WHERE PROJ_ID = ? AND TASK_UID <> 0") },
            { "TaskLinks", new KeyValuePair<int, string>(5, "SELECT rowid AS Id, LINK_TYPE AS DependencyType FROM MSP_LINKS WHERE PROJ_ID = ?") },
            { "Assignments", new KeyValuePair<int, string>(4, "SELECT ASSN_UID AS Id, ASSN_ACT_FINISH AS ActualFinish, ASSN_ACT_START AS ActualStart, " +
                "ASSN_BASE_FINISH AS BaselineFinish, ASSN_BASE_START AS BaselineStart, ASSN_CREATION_DATE AS Created, ASSN_FINISH_DATE AS Finish, " +
                "ASSN_START_DATE AS Start, ASSN_ACT_COST AS ActualCost, ASSN_BASE_COST AS BaselineCost, ASSN_COST AS Cost, " +
                "ASSN_ACT_WORK / 60000.0 AS ActualWorkTimeSpan, ASSN_BASE_WORK / 60000.0 AS BaselineWorkTimeSpan, ASSN_WORK / 60000.0 AS WorkTimeSpan " +
                "FROM MSP_ASSIGNMENTS WHERE PROJ_ID = ?") },
        };

        // The ends of a link and of an assignment: the collection the end is in, its UID column, and
        // the query of that UID (of a PROJ_ID and the link's or assignment's UID).
        private static readonly Dictionary<string, string[]> Ends = new Dictionary<string, string[]>
        {
            { "TaskLinks/Start", new[] { "Tasks", "TASK_UID", "SELECT LINK_PRED_UID FROM MSP_LINKS WHERE PROJ_ID = ? AND rowid = ?" } },
            { "TaskLinks/End", new[] { "Tasks", "TASK_UID", "SELECT LINK_SUCC_UID FROM MSP_LINKS WHERE PROJ_ID = ? AND rowid = ?" } },
            { "Assignments/Task", new[] { "Tasks", "TASK_UID", "SELECT TASK_UID FROM MSP_ASSIGNMENTS WHERE PROJ_ID = ? AND ASSN_UID = ?" } },
            { "Assignments/Resource", new[] { "ProjectResources", "RES_UID", "SELECT RES_UID FROM MSP_ASSIGNMENTS WHERE PROJ_ID = ? AND ASSN_UID = ?" } },
        };

        private void SignIn(HttpListenerContext context)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            if (form["user"] == user && form["password"] == password)
            {
                NewSession(context.Response);
                Write(context.Response, "text/plain", "Signed in");
            }
            else
            {
                context.Response.StatusCode = 401;
                Write(context.Response, "text/plain", "Unauthorized");
            }
        }

        private void AnswerOnline(HttpListenerContext context)
        {
            if (!Authorized(context.Request))
            {
                context.Response.StatusCode = 401;
                Write(context.Response, "text/plain", "Unauthorized");
                return;
            }
            string[] paths = new StreamReader(context.Request.InputStream).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder sb = new StringBuilder("<Results ServerVersion=\"15.0.0.0\">");
            using (OdbcConnection conn = new OdbcConnection(ConnectionString))
            {
                conn.Open();
                foreach (string path in paths)
                    sb.Append("<Result>").Append(Query(conn, path)).Append("</Result>");
            }
            Write(context.Response, "text/xml; charset=utf-8", sb.Append("</Results>").ToString());
        }

        // One path: Web; Projects or Projects('GUID'); then one of the project's collections; then
        // an end of one of its links or assignments.
        private static string Query(OdbcConnection conn, string path)
        {
            if (path == "Web")
                return "<Object/>";
            string[] parts = path.Split('/');
            Match project = Segment.Match(parts[0]);
            if (project.Groups[1].Value != "Projects" || parts.Length > 3)
                throw new InvalidOperationException("Not answered by this stand-in: " + path);
            bool keyed = project.Groups[2].Success;
            int projectId = keyed ? BitConverter.ToInt16(new Guid(project.Groups[2].Value).ToByteArray(), 6) : 0;
            OdbcCommand cmd = new OdbcCommand(ProjectsQuery, conn);
            string collection = "Projects";
            if (keyed)
                cmd.Parameters.AddWithValue("project", projectId);
            if (parts.Length == 1 && keyed)
                cmd.CommandText += " WHERE PROJ_ID = ?";
            else if (parts.Length == 2)
            {
                collection = parts[1];
                cmd.CommandText = Collections[collection].Value;
            }
            else if (parts.Length == 3)
            {
                Match item = Segment.Match(parts[1]);
                string[] end = Ends[item.Groups[1].Value + "/" + parts[2]];
                collection = end[0];
                cmd.CommandText = Collections[collection].Value + " AND " + end[1] + " = (" + end[2] + ")";
                cmd.Parameters.AddWithValue("project2", projectId);
                cmd.Parameters.AddWithValue("uid", BitConverter.ToInt32(new Guid(item.Groups[2].Value).ToByteArray(), 0));
            }
            return Objects(cmd, collection == "Projects" ? 1 : Collections[collection].Key, projectId);
        }

        // The rows as <Object> elements, each column an attribute under its name; a column named
        // Child_Name is an attribute of a related object given with the row. Id becomes a GUID.
        private static string Objects(OdbcCommand cmd, int kind, int projectId)
        {
            StringBuilder sb = new StringBuilder();
            using (OdbcDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    StringBuilder children = new StringBuilder();
                    sb.Append("<Object");
                    for (int c = 0; c < r.FieldCount; c++)
                    {
                        if (r.IsDBNull(c))
                            continue;
                        string name = r.GetName(c);
                        object value = r.GetValue(c);
                        if (name == "Id")
                            value = kind == 1 ? Uid(1, Convert.ToInt32(value), 0) : Uid(kind, projectId, Convert.ToInt32(value));
                        string text = value is DateTime ? ((DateTime)value).ToString("s") : Convert.ToString(value, CultureInfo.InvariantCulture);
                        int cut = name.IndexOf('_');
                        string attribute = " " + name.Substring(cut + 1) + "=\"" + SecurityElement.Escape(text) + "\"";
                        if (cut < 0)
                            sb.Append(attribute);
                        else
                            children.Append("<").Append(name, 0, cut).Append(attribute).Append("/>");
                    }
                    sb.Append(">").Append(children).Append("</Object>");
                }
            return sb.ToString();
        }
    }
}
