/*
 * Loads one project from Project Server 2007 into an MPPFile by reading it whole as a
 * ProjectDataSet and copying its tables across in a fixed sequence: header and settings,
 * resources, resource custom fields, tasks, task custom fields, dependencies, assignments, then
 * reprocessTaskData. Two SortedLists keyed by server GUIDs, one for resources and one for tasks,
 * link each later table to the objects built from earlier rows, so a section can only run after
 * the section that fills its lookup. One DataRow variable is pointed at the current row so the
 * shared Get helpers read from it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Resources;
using System.Security;
using System.Data;
using Velvario.ZENBETRO.PSIProject;
using Velvario.ZENBETRO;
using System.Globalization;
using System.Windows.Forms;
#pragma warning disable 1634, 1691

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// This class serves as retriever for MPP file data retrieval.
    /// </summary>
    public partial class MPPCentral
    {

        /// <summary>
        /// Reads project data from Project Server 2007
        /// </summary>
        /// <param name="file">The MPPFile to fill</param>
        /// <param name="_ProjectID">The id for project to load</param>
        private void Process2007(MPPFile file, int _ProjectID)
        {
            // initialize envirnment
            Task task;
            // task, task1, task2, resource and resourceassignment are declared once and reassigned
            // by each loop. task1 and task2 are used only by the dependency section, as the
            // predecessor and successor ends of each link.
            Task task1;
            Task task2;
            Resource resource;
            ResourceAssignment resourceassignment;
            ArrayList al1 = new ArrayList();
            // slKey maps each TASK_UID GUID to the Task built from that row, and slResourceKey
            // does the same for RES_UID and Resource. SortedList.Add throws on a repeated key, so
            // each GUID may appear only once in its table. Custom fields, dependencies and
            // assignments reach their owners only through these two lists.
            SortedList slKey = new SortedList();
            SortedList slResourceKey = new SortedList();
            // Progress is reported as fixed percentages at the end of each stage, from 1 here up
            // to 75 after reprocessTaskData, not in proportion to row counts.
            file.RaiseLoadProgressChanged(1);
            ProjectDataSet ds;
            // rProject is the source row for every GetText, GetInt32, GetDouble, GetDecimal,
            // GetBool, GetDateTime and GetGuid call. Each loop assigns its typed row to it first,
            // which works because the typed dataset rows derive from DataRow.
            DataRow rProject;

            // Projects must already hold an entry for _ProjectID. The server is asked for that
            // entry's UID, not for the integer key passed in.
            MPPCentral.Project project = (MPPCentral.Project)Projects[_ProjectID];
            // ReadProject returns the project with the Project, ProjectResource, Task, Dependency,
            // Assignment and custom field tables that the sections below walk, as held in the
            // working store.
            ds = WSProject.ReadProject(project.UID, DataStoreEnum.WorkingStore);
            file.RaiseLoadProgressChanged(5);

            // It has to exist before the header block writes DurationTypeUnits and WorkTypeUnits
            // through file.Options.Schedule.
            file.Options = new Options(new Byte[0]); // Need options to avoid error
            // Only the first Project row is read, and it stays the row behind every header Get
            // call until the resource loop reassigns rProject.
            rProject = ds.Project[0];
            if (rProject != null)
            {
                // ProjectTab takes the project title. The resource loop copies it into each
                // resource's Project, so the header must be filled first.
                file.ProjectHeader.ProjectTab = GetText(rProject, "PROJ_PROP_TITLE");
                file.ProjectHeader.Calendar = GetText(rProject, "CAL_NAME");
                file.ProjectHeader.DateCreated = GetDateTime(rProject, "CREATED_DATE");
                file.ProjectHeader.DateLastUpdated = GetDateTime(rProject, "PROJ_LAST_SAVED");
                file.ProjectHeader.DateStatus = GetDateTime(rProject, "PROJ_INFO_STATUS_DATE");
                // WeekStartDay and FiscalYear take the raw integers from the server options with
                // no mapping.
                file.ProjectHeader.WeekStartDay = GetInt32(rProject, "PROJ_OPT_WEEK_START_DAY");
                file.ProjectHeader.FiscalYear = GetInt32(rProject, "PROJ_OPT_FY_START_MONTH");

                // The settings objects are fetched from the file and written in place; the default
                // start and finish times come through GetDateTime.
                DateTimeSettings dts = file.DateTimeSettings;
                dts.setDefaultStartTime = GetDateTime(rProject, "PROJ_OPT_DEF_START_TIME");
                dts.setDefaultEndTime = GetDateTime(rProject, "PROJ_OPT_DEF_FINISH_TIME");

                DefaultSettings defaults = file.DefaultSettings;
                // The duration entry format is mapped through MPPUtility.getDurationUnits both
                // here and for the schedule options below, while the work entry format is stored
                // raw in setDefaultWorkUnits but mapped for WorkTypeUnits.
                defaults.setDefaultDurationUnits = MPPUtility.getDurationUnits(GetInt32(rProject, "PROJ_OPT_DUR_ENTRY_FMT"));
                // The server gives day and week lengths in minutes. Dividing by 60.0f yields hours
                // as a float, so 480 minutes becomes 8 hours per day and 2400 minutes a 40 hour
                // week.
                defaults.setDefaultHoursInDay = GetInt32(rProject, "PROJ_OPT_MINUTES_PER_DAY") / 60.0f;
                defaults.setDefaultHoursInWeek = GetInt32(rProject, "PROJ_OPT_MINUTES_PER_WEEK") / 60.0f;
                // Rates arrive as decimals and are cast to double for MPXRate. Overtime and
                // standard rates use the same second argument.
                defaults.setDefaultOvertimeRate = new MPXRate((double)GetDecimal(rProject, "PROJ_OPT_DEF_OVT_RATE"),1);
                defaults.setDefaultStandardRate = new MPXRate((double)GetDecimal(rProject, "PROJ_OPT_DEF_STD_RATE"),1);
                defaults.setDefaultWorkUnits = GetInt32(rProject, "PROJ_OPT_WORK_ENTRY_FMT");
                defaults.setSplitInProgressTasks = GetBool(rProject, "PROJ_OPT_SPLIT_IN_PROGRESS");
                defaults.setUpdatingTaskStatusUpdatesResourceStatus = GetBool(rProject, "PROJ_OPT_TASK_UPDATES_RES");

                CurrencySettings cs = file.CurrencySettings;
                cs.CurrencyDigits = GetInt32(rProject, "PROJ_OPT_CURRENCY_DIGITS");
                cs.CurrencySymbol = GetText(rProject, "PROJ_OPT_CURRENCY_SYMBOL");
                cs.SymbolPosition = GetInt32(rProject, "PROJ_OPT_CURRENCY_POSITION");
                // Runs only once digits, symbol and position have all been assigned on
                // CurrencySettings.
                file.UpdateCurrencyFormat();

                file.Options.Schedule.DurationTypeUnits = MPPUtility.getDurationUnits(GetInt32(rProject, "PROJ_OPT_DUR_ENTRY_FMT"));
                file.Options.Schedule.WorkTypeUnits = MPPUtility.getDurationUnits(GetInt32(rProject, "PROJ_OPT_WORK_ENTRY_FMT"));

            }
            file.RaiseLoadProgressChanged(20);

            // get resources
            MPXCalendar calendar;
            // calendar and ownCalendar are reset for each resource. calendar is reused later in
            // the assignment section to hold the calendar each assignment is scheduled on.
            bool ownCalendar;
            // Each ProjectResource row yields one Resource from file.addResource. It is registered
            // in slResourceKey under its RES_UID before any field is read, so custom field and
            // assignment rows can find it later.
            foreach (ProjectDataSet.ProjectResourceRow rr in ds.ProjectResource)
            {
                rProject = rr;
                resource = file.addResource();
                slResourceKey.Add(rr.RES_UID, resource);
                // UniqueID and ID are both taken from RES_ID, so the two numbers are equal for
                // every resource loaded here.
                resource.UniqueID = rr.RES_ID;
                resource.ID = rr.RES_ID;
                resource.IsNull = false;

                // get resource calendar
                calendar = null;
                ownCalendar = false;
                // A resource gets its own calendar only when al1 holds an entry for its UniqueID.
                // Otherwise it shares the project calendar. ownCalendar records which case applies,
                // so that only an own calendar is renamed below.
                if (al1.Contains(resource.UniqueID))
                {
                    calendar = al1[resource.UniqueID] as MPXCalendar;
                    ownCalendar = true;
                }
                else
                {
                    calendar = file.GetProjectCalendar();
                }

                // process resource data
                resource.AccrueAt = new MPPAccrueAt(file, GetInt32(rProject, "RES_ACCRUE_AT"));
                // Fields backed by a server column are read from the row. All others get fixed
                // blank values, DateTime.MinValue for dates, zero for costs, numbers and
                // durations, false for flags and empty strings for text, so no property is left
                // unset.
                resource.ActualCost = new MPPCost(file, GetDouble(rProject, "RES_ACT_COST"));
                resource.ActualFinish = new MPPDate(file, DateTime.MinValue);
                resource.ActualOvertimeCost = new MPPCost(file, GetDouble(rProject, "RES_ACT_OVT_COST"));
                // Resource work values are built with the resource as third argument, unlike the
                // task work values further down, which take only the file and the amount.
                resource.ActualOvertimeWork = new MPPWork(file, (GetDouble(rProject, "RES_ACT_OVT_WORK")), resource);
                resource.ActualStart = new MPPDate(file, DateTime.MinValue);
                resource.ActualWork = new MPPWork(file, GetDouble(rProject, "RES_ACT_WORK"), resource);
                resource.ACWP = new MPPCost(file, GetDouble(rProject, "RES_ACWP"));
                resource.AssignmentDelay = new MPPDuration(file, 0, -1);
                resource.Assignment = new MPPBool(file, false);
                resource.AssignmentFinish = new MPPDate(file, GetDateTime(rProject, "RES_ASSN_FINISH"));
                resource.AssignmentStart = new MPPDate(file, GetDateTime(rProject, "RES_ASSN_START"));
                resource.AssignmentUnits = new MPPPercent(file, 0);
                resource.AvailableFrom = new MPPDate(file, GetDateTime(rProject, "RES_AVAIL_FROM"));
                resource.AvailableTo = new MPPDate(file, GetDateTime(rProject, "RES_AVAIL_TO"));
                // BaseCalendar takes its name from whichever calendar was chosen above, the
                // resource's own or the project calendar.
                resource.BaseCalendar = calendar.BaseCalendarName;
                resource.BaselineCost = new MPPCost(file, GetDouble(rProject, "RB_BASE_COST"));
                resource.BaselineFinish = new MPPDate(file, DateTime.MinValue);
                resource.BaselineStart = new MPPDate(file, DateTime.MinValue);
                resource.BaselineWork = new MPPWork(file, GetDouble(rProject, "RB_BASE_WORK"), resource);
                resource.BCWP = new MPPCost(file, GetDouble(rProject, "RES_BCWP"));
                resource.BCWS = new MPPCost(file, GetDouble(rProject, "RES_BCWS"));
                resource.BookingType = new MPPBookingType(file, GetInt32(rProject, "RES_BOOKING_TYPE"));
                resource.CanLevel = new MPPBool(file, GetBool(rProject, "RES_CAN_LEVEL"));
                resource.Code = GetText(rProject, "RES_CODE");
                resource.Confirmed = new MPPBool(file, false);
                resource.Cost = new MPPCost(file, GetDouble(rProject, "RES_COST"));
                resource.CostPerUse = new MPPCost(file, GetDouble(rProject, "RES_COST_PER_USE"));
                resource.CostRateTable = new MPPCostRateTable(file, MPPCostRateTableEnum.NONE);
                resource.CostVariance = new MPPCost(file, GetDouble(rProject, "RES_COST_VAR"));
                resource.Cost1 = new MPPCost(file, 0);
                resource.Cost2 = new MPPCost(file, 0);
                resource.Cost3 = new MPPCost(file, 0);
                resource.Cost4 = new MPPCost(file, 0);
                resource.Cost5 = new MPPCost(file, 0);
                resource.Cost6 = new MPPCost(file, 0);
                resource.Cost7 = new MPPCost(file, 0);
                resource.Cost8 = new MPPCost(file, 0);
                resource.Cost9 = new MPPCost(file, 0);
                resource.Cost10 = new MPPCost(file, 0);
                resource.CV = new MPPCost(file, GetDouble(rProject, "RES_CV"));
                resource.Date1 = new MPPDate(file, DateTime.MinValue);
                resource.Date2 = new MPPDate(file, DateTime.MinValue);
                resource.Date3 = new MPPDate(file, DateTime.MinValue);
                resource.Date4 = new MPPDate(file, DateTime.MinValue);
                resource.Date5 = new MPPDate(file, DateTime.MinValue);
                resource.Date6 = new MPPDate(file, DateTime.MinValue);
                resource.Date7 = new MPPDate(file, DateTime.MinValue);
                resource.Date8 = new MPPDate(file, DateTime.MinValue);
                resource.Date9 = new MPPDate(file, DateTime.MinValue);
                resource.Date10 = new MPPDate(file, DateTime.MinValue);
                resource.Duration1 = new MPPDuration(file, 0, -1);
                resource.Duration2 = new MPPDuration(file, 0, -1);
                resource.Duration3 = new MPPDuration(file, 0, -1);
                resource.Duration4 = new MPPDuration(file, 0, -1);
                resource.Duration5 = new MPPDuration(file, 0, -1);
                resource.Duration6 = new MPPDuration(file, 0, -1);
                resource.Duration7 = new MPPDuration(file, 0, -1);
                resource.Duration8 = new MPPDuration(file, 0, -1);
                resource.Duration9 = new MPPDuration(file, 0, -1);
                resource.Duration10 = new MPPDuration(file, 0, -1);
                resource.EmailAddress = "";
                resource.EnterpriseBaseCalendar = new MPPBool(file, false);
                resource.EnterpriseCost1 = new MPPCost(file, 0);
                resource.EnterpriseCost2 = new MPPCost(file, 0);
                resource.EnterpriseCost3 = new MPPCost(file, 0);
                resource.EnterpriseCost4 = new MPPCost(file, 0);
                resource.EnterpriseCost5 = new MPPCost(file, 0);
                resource.EnterpriseCost6 = new MPPCost(file, 0);
                resource.EnterpriseCost7 = new MPPCost(file, 0);
                resource.EnterpriseCost8 = new MPPCost(file, 0);
                resource.EnterpriseCost9 = new MPPCost(file, 0);
                resource.EnterpriseCost10 = new MPPCost(file, 0);
                resource.EnterpriseDate1 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate2 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate3 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate4 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate5 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate6 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate7 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate8 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate9 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate10 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate11 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate12 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate13 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate14 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate15 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate16 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate17 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate18 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate19 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate20 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate21 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate22 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate23 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate24 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate25 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate26 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate27 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate28 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate29 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDate30 = new MPPDate(file, DateTime.MinValue);
                resource.EnterpriseDuration1 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration2 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration3 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration4 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration5 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration6 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration7 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration8 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration9 = new MPPDuration(file, 0, -1);
                resource.EnterpriseDuration10 = new MPPDuration(file, 0, -1);
                resource.EnterpriseFlag1 = new MPPBool(file, false);
                resource.EnterpriseFlag2 = new MPPBool(file, false);
                resource.EnterpriseFlag3 = new MPPBool(file, false);
                resource.EnterpriseFlag4 = new MPPBool(file, false);
                resource.EnterpriseFlag5 = new MPPBool(file, false);
                resource.EnterpriseFlag6 = new MPPBool(file, false);
                resource.EnterpriseFlag7 = new MPPBool(file, false);
                resource.EnterpriseFlag8 = new MPPBool(file, false);
                resource.EnterpriseFlag9 = new MPPBool(file, false);
                resource.EnterpriseFlag10 = new MPPBool(file, false);
                resource.EnterpriseFlag11 = new MPPBool(file, false);
                resource.EnterpriseFlag12 = new MPPBool(file, false);
                resource.EnterpriseFlag13 = new MPPBool(file, false);
                resource.EnterpriseFlag14 = new MPPBool(file, false);
                resource.EnterpriseFlag15 = new MPPBool(file, false);
                resource.EnterpriseFlag16 = new MPPBool(file, false);
                resource.EnterpriseFlag17 = new MPPBool(file, false);
                resource.EnterpriseFlag18 = new MPPBool(file, false);
                resource.EnterpriseFlag19 = new MPPBool(file, false);
                resource.EnterpriseFlag20 = new MPPBool(file, false);
                resource.EnterpriseNumber1 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber2 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber3 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber4 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber5 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber6 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber7 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber8 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber9 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber10 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber11 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber12 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber13 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber14 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber15 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber16 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber17 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber18 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber19 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber20 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber21 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber22 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber23 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber24 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber25 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber26 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber27 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber28 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber29 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber30 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber31 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber32 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber33 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber34 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber35 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber36 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber37 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber38 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber39 = new MPPNumber(file, 0m);
                resource.EnterpriseNumber40 = new MPPNumber(file, 0m);
                resource.EnterpriseRequiredValues = new MPPBool(file, false);
                resource.EnterpriseResourceOutlineCode1 = "";
                resource.EnterpriseResourceOutlineCode2 = "";
                resource.EnterpriseResourceOutlineCode3 = "";
                resource.EnterpriseResourceOutlineCode4 = "";
                resource.EnterpriseResourceOutlineCode5 = "";
                resource.EnterpriseResourceOutlineCode6 = "";
                resource.EnterpriseResourceOutlineCode7 = "";
                resource.EnterpriseResourceOutlineCode8 = "";
                resource.EnterpriseResourceOutlineCode9 = "";
                resource.EnterpriseResourceOutlineCode10 = "";
                resource.EnterpriseResourceOutlineCode11 = "";
                resource.EnterpriseResourceOutlineCode12 = "";
                resource.EnterpriseResourceOutlineCode13 = "";
                resource.EnterpriseResourceOutlineCode14 = "";
                resource.EnterpriseResourceOutlineCode15 = "";
                resource.EnterpriseResourceOutlineCode16 = "";
                resource.EnterpriseResourceOutlineCode17 = "";
                resource.EnterpriseResourceOutlineCode18 = "";
                resource.EnterpriseResourceOutlineCode19 = "";
                resource.EnterpriseResourceOutlineCode20 = "";
                resource.EnterpriseResourceOutlineCode21 = "";
                resource.EnterpriseResourceOutlineCode22 = "";
                resource.EnterpriseResourceOutlineCode23 = "";
                resource.EnterpriseResourceOutlineCode24 = "";
                resource.EnterpriseResourceOutlineCode25 = "";
                resource.EnterpriseResourceOutlineCode26 = "";
                resource.EnterpriseResourceOutlineCode27 = "";
                resource.EnterpriseResourceOutlineCode28 = "";
                resource.EnterpriseResourceOutlineCode29 = "";
                resource.EnterpriseTeamMember = new MPPBool(file, false);
                resource.EnterpriseText1 = "";
                resource.EnterpriseText2 = "";
                resource.EnterpriseText3 = "";
                resource.EnterpriseText4 = "";
                resource.EnterpriseText5 = "";
                resource.EnterpriseText6 = "";
                resource.EnterpriseText7 = "";
                resource.EnterpriseText8 = "";
                resource.EnterpriseText9 = "";
                resource.EnterpriseText10 = "";
                resource.EnterpriseText11 = "";
                resource.EnterpriseText12 = "";
                resource.EnterpriseText13 = "";
                resource.EnterpriseText14 = "";
                resource.EnterpriseText15 = "";
                resource.EnterpriseText16 = "";
                resource.EnterpriseText17 = "";
                resource.EnterpriseText18 = "";
                resource.EnterpriseText19 = "";
                resource.EnterpriseText20 = "";
                resource.EnterpriseText21 = "";
                resource.EnterpriseText22 = "";
                resource.EnterpriseText23 = "";
                resource.EnterpriseText24 = "";
                resource.EnterpriseText25 = "";
                resource.EnterpriseText26 = "";
                resource.EnterpriseText27 = "";
                resource.EnterpriseText28 = "";
                resource.EnterpriseText29 = "";
                resource.EnterpriseText30 = "";
                resource.EnterpriseText31 = "";
                resource.EnterpriseText32 = "";
                resource.EnterpriseText33 = "";
                resource.EnterpriseText34 = "";
                resource.EnterpriseText35 = "";
                resource.EnterpriseText36 = "";
                resource.EnterpriseText37 = "";
                resource.EnterpriseText38 = "";
                resource.EnterpriseText39 = "";
                resource.EnterpriseText40 = "";
                resource.EnterpriseUniqueID = 0;
                resource.Finish = new MPPDate(file, DateTime.MinValue);
                resource.Finish1 = new MPPDate(file, DateTime.MinValue);
                resource.Finish2 = new MPPDate(file, DateTime.MinValue);
                resource.Finish3 = new MPPDate(file, DateTime.MinValue);
                resource.Finish4 = new MPPDate(file, DateTime.MinValue);
                resource.Finish5 = new MPPDate(file, DateTime.MinValue);
                resource.Finish6 = new MPPDate(file, DateTime.MinValue);
                resource.Finish7 = new MPPDate(file, DateTime.MinValue);
                resource.Finish8 = new MPPDate(file, DateTime.MinValue);
                resource.Finish9 = new MPPDate(file, DateTime.MinValue);
                resource.Finish10 = new MPPDate(file, DateTime.MinValue);
                resource.Flag1 = new MPPBool(file, false);
                resource.Flag2 = new MPPBool(file, false);
                resource.Flag3 = new MPPBool(file, false);
                resource.Flag4 = new MPPBool(file, false);
                resource.Flag5 = new MPPBool(file, false);
                resource.Flag6 = new MPPBool(file, false);
                resource.Flag7 = new MPPBool(file, false);
                resource.Flag8 = new MPPBool(file, false);
                resource.Flag9 = new MPPBool(file, false);
                resource.Flag10 = new MPPBool(file, false);
                resource.Flag11 = new MPPBool(file, false);
                resource.Flag12 = new MPPBool(file, false);
                resource.Flag13 = new MPPBool(file, false);
                resource.Flag14 = new MPPBool(file, false);
                resource.Flag15 = new MPPBool(file, false);
                resource.Flag16 = new MPPBool(file, false);
                resource.Flag17 = new MPPBool(file, false);
                resource.Flag18 = new MPPBool(file, false);
                resource.Flag19 = new MPPBool(file, false);
                resource.Flag20 = new MPPBool(file, false);
                // Generic is read from the ResourceIsGeneric column, the only column in this loop
                // without a RES_ or RB_ prefix.
                resource.Generic = new MPPBool(file, GetBool(rProject, "ResourceIsGeneric"));
                resource.Group = GetText(rProject, "RES_GROUP");
                resource.GroupBySummary = new MPPBool(file, false);
                resource.Hyperlink = GetText(rProject, "RES_HYPERLINK_FRIENDLY_NAME");
                resource.HyperlinkAddress = GetText(rProject, "RES_HYPERLINK_ADDRESS");
                resource.HyperlinkSubAddress = GetText(rProject, "RES_HYPERLINK_SUB_ADDRESS");
                // The sub address is joined to the address with a hash only when it is not empty;
                // address a with sub address b gives a#b, and an empty sub address gives just a.
                resource.HyperlinkHref = resource.HyperlinkSubAddress == "" ? resource.HyperlinkAddress : resource.HyperlinkAddress + "#" + resource.HyperlinkSubAddress;
                resource.Inactive = new MPPBool(file, false);
                resource.Initials = GetText(rProject, "RES_INITIALS");
                resource.LevelingDelay = new MPPDuration(file, 0, -1);
                resource.LinkedFields = new MPPBool(file, GetBool(rProject, "RES_HAS_LINKED_FIELDS"));
                resource.MaterialLabel = GetText(rProject, "RES_MATERIAL_LABEL");
                // RES_MAX_UNITS is multiplied by 100 before it becomes a percentage, so 1.5
                // becomes 150 and 1 becomes 100. RES_PEAK below is passed without this scaling.
                resource.MaxUnits = new MPPPercent(file, GetDecimal(rProject, "RES_MAX_UNITS") * 100);
                resource.Name = GetText(rProject, "RES_NAME");
                resource.NotesText = GetText(rProject, "RES_NOTES");
                // Notes is derived from NotesText by file.GetTextNotes, so NotesText must be
                // assigned on the line before.
                resource.Notes = file.GetTextNotes(resource.NotesText);
                resource.Number1 = new MPPNumber(file, 0d);
                resource.Number2 = new MPPNumber(file, 0d);
                resource.Number3 = new MPPNumber(file, 0d);
                resource.Number4 = new MPPNumber(file, 0d);
                resource.Number5 = new MPPNumber(file, 0d);
                resource.Number6 = new MPPNumber(file, 0d);
                resource.Number7 = new MPPNumber(file, 0d);
                resource.Number8 = new MPPNumber(file, 0d);
                resource.Number9 = new MPPNumber(file, 0d);
                resource.Number10 = new MPPNumber(file, 0d);
                resource.Number11 = new MPPNumber(file, 0d);
                resource.Number12 = new MPPNumber(file, 0d);
                resource.Number13 = new MPPNumber(file, 0d);
                resource.Number14 = new MPPNumber(file, 0d);
                resource.Number15 = new MPPNumber(file, 0d);
                resource.Number16 = new MPPNumber(file, 0d);
                resource.Number17 = new MPPNumber(file, 0d);
                resource.Number18 = new MPPNumber(file, 0d);
                resource.Number19 = new MPPNumber(file, 0d);
                resource.Number20 = new MPPNumber(file, 0d);
                resource.OutlineCode1 = "";
                resource.OutlineCode2 = "";
                resource.OutlineCode3 = "";
                resource.OutlineCode4 = "";
                resource.OutlineCode5 = "";
                resource.OutlineCode6 = "";
                resource.OutlineCode7 = "";
                resource.OutlineCode8 = "";
                resource.OutlineCode9 = "";
                resource.OutlineCode10 = "";
                resource.Overallocated = new MPPBool(file, GetBool(rProject, "RES_IS_OVERALLOCATED"));
                resource.OvertimeCost = new MPPCost(file, GetDouble(rProject, "RES_OVT_COST"));
                resource.OvertimeRate = new MPPRate(file, (double)GetDecimal(rProject, "RES_OVT_RATE"));
                resource.OvertimeWork = new MPPWork(file, GetDouble(rProject, "RES_OVT_WORK"), resource);
                resource.Peak = new MPPPercent(file, GetDecimal(rProject, "RES_PEAK"));
                resource.Phonetics = GetText(rProject, "RES_PHONETICS");
                // PercentWorkComplete is read here as an integer, while the task loop reads its
                // percentages with GetDecimal.
                resource.PercentWorkComplete = new MPPPercent(file, GetInt32(rProject, "RES_PCT_WORK_COMPLETE"));
                // Copies the title that the header block put into ProjectHeader.ProjectTab; tasks,
                // by contrast, get an empty Project.
                resource.Project = file.ProjectHeader.ProjectTab;
                resource.RBS = "";
                resource.RegularWork = new MPPWork(file, GetDouble(rProject, "RES_REG_WORK"), resource);
                resource.RemainingCost = new MPPCost(file, GetDouble(rProject, "RES_REM_COST"));
                resource.RemainingOvertimeCost = new MPPCost(file, GetDouble(rProject, "RES_REM_OVT_COST"));
                resource.RemainingOvertimeWork = new MPPWork(file, GetDouble(rProject, "RES_REM_OVT_WORK"), resource);
                resource.RemainingWork = new MPPWork(file, GetDouble(rProject, "RES_REM_WORK"), resource);
                resource.ResponsePending = new MPPBool(file, false);
                // The calendar is attached before the rename below, which reaches it through
                // resource.ResourceCalendar.
                resource.ResourceCalendar = calendar;
                if (ownCalendar)
                {
                    resource.ResourceCalendar.Name = resource.Name;
                }
                // Only the low five bits of RES_STD_RATE_FMT are passed as the rate's unit, so a
                // stored 35 gives 35 & 31 = 3. The overtime rate above is built without a unit
                // argument.
                resource.StandardRate = new MPPRate(file, (double)GetDecimal(rProject, "RES_STD_RATE"), GetInt32(rProject, "RES_STD_RATE_FMT") & 31);
                resource.Start = new MPPDate(file, DateTime.MinValue);
                resource.Start1 = new MPPDate(file, DateTime.MinValue);
                resource.Start2 = new MPPDate(file, DateTime.MinValue);
                resource.Start3 = new MPPDate(file, DateTime.MinValue);
                resource.Start4 = new MPPDate(file, DateTime.MinValue);
                resource.Start5 = new MPPDate(file, DateTime.MinValue);
                resource.Start6 = new MPPDate(file, DateTime.MinValue);
                resource.Start7 = new MPPDate(file, DateTime.MinValue);
                resource.Start8 = new MPPDate(file, DateTime.MinValue);
                resource.Start9 = new MPPDate(file, DateTime.MinValue);
                resource.Start10 = new MPPDate(file, DateTime.MinValue);
                resource.SV = new MPPCost(file, GetDouble(rProject, "RES_SV"));
                resource.TaskSummaryName = "";
                resource.TeamStatusPending = new MPPBool(file, false);
                resource.Text1 = "";
                resource.Text2 = "";
                resource.Text3 = "";
                resource.Text4 = "";
                resource.Text5 = "";
                resource.Text6 = "";
                resource.Text7 = "";
                resource.Text8 = "";
                resource.Text9 = "";
                resource.Text10 = "";
                resource.Text11 = "";
                resource.Text12 = "";
                resource.Text13 = "";
                resource.Text14 = "";
                resource.Text15 = "";
                resource.Text16 = "";
                resource.Text17 = "";
                resource.Text18 = "";
                resource.Text19 = "";
                resource.Text20 = "";
                resource.Text21 = "";
                resource.Text22 = "";
                resource.Text23 = "";
                resource.Text24 = "";
                resource.Text25 = "";
                resource.Text26 = "";
                resource.Text27 = "";
                resource.Text28 = "";
                resource.Text29 = "";
                resource.Text30 = "";
                // Type is read from RES_TYPE. The assignment section checks it to choose between
                // the resource calendar and the project calendar.
                resource.Type = new MPPResourceType(file, GetInt32(rProject, "RES_TYPE"));
                resource.UpdateNeeded = new MPPBool(file, false);
                resource.VAC = new MPPCost(file, GetDouble(rProject, "RES_VAC"));
                resource.WindowsUserAccount = "";
                resource.Work = new MPPWork(file, GetDouble(rProject, "RES_WORK"), resource);
                resource.WorkVariance = new MPPWork(file, GetDouble(rProject, "RES_WORK_VAR"), resource);
                resource.Workgroup = new MPPWorkgroup(file, MPPWorkgroupEnum.DEFAULT);
            }

            // get resource custom fields
            foreach (ProjectDataSet.ProjectResourceCustomFieldsRow rc in ds.ProjectResourceCustomFields)
            {
                // Each row updates one property of a resource already loaded, found by RES_UID in
                // slResourceKey. The SortedList indexer returns null for a GUID the resource loop
                // did not register.
                rProject = rc;
                resource = slResourceKey[rc.RES_UID] as Resource;
                // Only the low 16 bits of MD_PROP_ID identify the field for MPPFields, so
                // 0x12340005 becomes 5.
                int iFieldConst = rc.MD_PROP_ID & 0xFFFF;
                Object oa = null;
                
                // The value columns are tried in a fixed order, date, duration, flag, number,
                // text, and the first that is not null decides the value and its type; later
                // non-null columns in the same row are ignored. A row with all five null sets
                // nothing.
                if (!rc.IsDATE_VALUENull())
                {
                    oa = new MPPDate(file, GetDateTime(rProject, "DATE_VALUE"));
                } 
                else if (!rc.IsDUR_VALUENull())
                {
                    oa = new MPPDuration(file, GetInt32(rProject, "DUR_VALUE"), GetInt32(rProject, "DUR_FMT"));
                }
                else if (!rc.IsFLAG_VALUENull())
                {
                    oa = new MPPBool(file, GetBool(rProject, "FLAG_VALUE"));
                }
                else if (!rc.IsNUM_VALUENull())
                {
                    oa = new MPPNumber(file, GetDecimal(rProject, "NUM_VALUE"));
                }
                else if (!rc.IsTEXT_VALUENull())
                {
                    oa = GetText(rProject, "TEXT_VALUE");
                }

                if (oa != null)
                {
                    // MPPFields.GetType gives the type the field constant expects on a resource.
                    // The value is kept only when its runtime type is exactly that type.
                    Type typ = MPPFields.GetType(iFieldConst, ClassType.RESOURCE);
                    if (typ != oa.GetType())
                    {
                        oa = null;
                        // The one conversion allowed is number to cost: a cost field whose row has
                        // NUM_VALUE gets that value divided by 100, so 12345 becomes 123.45. Any
                        // other type mismatch drops the value.
                        if (typ == typeof(MPPCost) && !rc.IsNUM_VALUENull())
                        {
                            oa = new MPPCost(file, GetDecimal(rProject, "NUM_VALUE") / 100);
                        }
                    }
                    if (oa != null)
                    {
                        MPPFields.SetResourcePropertyValue(iFieldConst, resource, oa);
                    }
                }
            }
            file.RaiseLoadProgressChanged(30);

            // get tasks
            foreach (ProjectDataSet.TaskRow rt in ds.Task)
            {
                // Each Task row becomes a Task from file.addTask, registered in slKey under
                // TASK_UID at once so custom fields, dependencies and assignments can reach it.
                rProject = rt;
                task = file.addTask();
                slKey.Add(rt.TASK_UID, task);
                // UniqueID, ID and VisibleID all start as TASK_ID.
                task.UniqueID = rt.TASK_ID;
                task.ID = rt.TASK_ID;
                task.VisibleID = task.ID;
                task.ActualCost = new MPPCost(file, GetDouble(rProject, "TASK_ACT_COST"));
                task.ActualDuration = new MPPDuration(file, GetInt32(rProject, "TASK_ACT_DUR"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.ActualFinish = new MPPDate(file, GetDateTime(rProject, "TASK_ACT_FINISH"));
                task.ActualOvertimeCost = new MPPCost(file, GetDouble(rProject, "TASK_ACT_OVT_COST"));
                // Task work values carry no resource argument, unlike the resource work values
                // built above.
                task.ActualOvertimeWork = new MPPWork(file, GetDouble(rProject, "TASK_ACT_OVT_WORK"));
                task.ActualStart = new MPPDate(file, GetDateTime(rProject, "TASK_ACT_START"));
                task.ActualWork = new MPPWork(file, GetDouble(rProject, "TASK_ACT_WORK"));
                task.ACWP = new MPPCost(file, GetDouble(rProject, "TASK_ACWP"));
                // Only the main baseline is read from the TB_ columns; baselines 1 to 10 are
                // filled with zero amounts and DateTime.MinValue dates.
                task.BaselineCost = new MPPCost(file, GetDouble(rProject, "TB_COST"));
                task.Baseline1Cost = new MPPCost(file, 0);
                task.Baseline2Cost = new MPPCost(file, 0);
                task.Baseline3Cost = new MPPCost(file, 0);
                task.Baseline4Cost = new MPPCost(file, 0);
                task.Baseline5Cost = new MPPCost(file, 0);
                task.Baseline6Cost = new MPPCost(file, 0);
                task.Baseline7Cost = new MPPCost(file, 0);
                task.Baseline8Cost = new MPPCost(file, 0);
                task.Baseline9Cost = new MPPCost(file, 0);
                task.Baseline10Cost = new MPPCost(file, 0);
                task.BaselineDuration = new MPPDuration(file, GetInt32(rProject, "TB_DUR"), GetInt32(rProject, "TB_DUR_FMT"));
                task.Baseline1Duration = new MPPDuration(file, 0, 3);
                task.Baseline2Duration = new MPPDuration(file, 0, 3);
                task.Baseline3Duration = new MPPDuration(file, 0, 3);
                task.Baseline4Duration = new MPPDuration(file, 0, 3);
                task.Baseline5Duration = new MPPDuration(file, 0, 3);
                task.Baseline6Duration = new MPPDuration(file, 0, 3);
                task.Baseline7Duration = new MPPDuration(file, 0, 3);
                task.Baseline8Duration = new MPPDuration(file, 0, 3);
                task.Baseline9Duration = new MPPDuration(file, 0, 3);
                task.Baseline10Duration = new MPPDuration(file, 0, 3);
                task.BaselineFinish = new MPPDate(file, GetDateTime(rProject, "TB_FINISH"));
                task.Baseline1Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline2Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline3Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline4Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline5Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline6Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline7Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline8Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline9Finish = new MPPDate(file, DateTime.MinValue);
                task.Baseline10Finish = new MPPDate(file, DateTime.MinValue);
                task.BaselineStart = new MPPDate(file, GetDateTime(rProject, "TB_START"));
                task.Baseline1Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline2Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline3Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline4Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline5Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline6Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline7Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline8Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline9Start = new MPPDate(file, DateTime.MinValue);
                task.Baseline10Start = new MPPDate(file, DateTime.MinValue);
                task.BaselineWork = new MPPWork(file, GetDouble(rProject, "TB_WORK"));
                task.Baseline1Work = new MPPWork(file, 0);
                task.Baseline2Work = new MPPWork(file, 0);
                task.Baseline3Work = new MPPWork(file, 0);
                task.Baseline4Work = new MPPWork(file, 0);
                task.Baseline5Work = new MPPWork(file, 0);
                task.Baseline6Work = new MPPWork(file, 0);
                task.Baseline7Work = new MPPWork(file, 0);
                task.Baseline8Work = new MPPWork(file, 0);
                task.Baseline9Work = new MPPWork(file, 0);
                task.Baseline10Work = new MPPWork(file, 0);
                task.BCWP = new MPPCost(file, GetDouble(rProject, "TASK_BCWP"));
                task.BCWS = new MPPCost(file, GetDouble(rProject, "TASK_BCWS"));
                // Tasks get a fixed PROPOSED booking type, whereas resources read theirs from
                // RES_BOOKING_TYPE.
                task.BookingType = new MPPBookingType(file, MPPBookingTypeEnum.PROPOSED);
                task.Confirmed = new MPPBool(file, false);
                
                task.ConstraintDate = new MPPDate(file, GetDateTime(rProject, "TASK_CONSTRAINT_DATE"));
                // ConstraintType is built from the raw integer. Its Type is compared with
                // AS_SOON_AS_POSSIBLE when the header takes StartSoon from task 0 further down.
                task.ConstraintType = new MPPConstraintType(GetInt32(rProject, "TASK_CONSTRAINT_TYPE"));
                task.Contact = GetText(rProject, "TASK_CONTACT");
                task.Cost = new MPPCost(file, GetDouble(rProject, "TASK_COST"));
                task.CostVariance = new MPPCost(file, GetDouble(rProject, "TASK_COST_VAR"));
                task.CPI = new MPPNumber(file, GetDouble(rProject, "TASK_CPI")); ;
                task.Created = new MPPDate(file, GetDateTime(rProject, "CREATED_DATE"));
                task.Critical = new MPPBool(file, GetBool(rProject, "TASK_IS_CRITICAL"));
                task.CV = new MPPCost(file, GetDouble(rProject, "TASK_CV"));
                // The percentage is CV divided by BCWP times 100, with 0 when BCWP is zero so
                // there is no division by zero; CV of -50 against BCWP of 200 gives -25.
                task.CVPercent = new MPPPercent(file, task.BCWP.Cost != 0 ? task.CV.Cost / task.BCWP.Cost * 100 : 0);
                task.Deadline = new MPPDate(file, GetDateTime(rProject, "TASK_DEADLINE"));
                // Estimated must be set first because its Bool is passed into Duration on the next
                // line.
                task.Estimated = new MPPBool(file, GetBool(rProject, "TASK_DUR_IS_EST"));
                task.Duration = new MPPDuration(file, GetInt32(rProject, "TASK_DUR"), GetInt32(rProject, "TASK_DUR_FMT"), task.Estimated.Bool);
                task.DurationVariance = new MPPDuration(file, GetInt32(rProject, "TASK_DUR_VAR"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.EAC = new MPPCost(file, GetDouble(rProject, "TASK_EAC"));
                task.EarlyFinish = new MPPDate(file, GetDateTime(rProject, "TASK_EARLY_FINISH"));
                task.EarlyStart = new MPPDate(file, GetDateTime(rProject, "TASK_EARLY_START"));
                task.EarnedValueMethod = new MPPEarnedValueMethod(file, GetInt32(rProject, "TASK_EVMETHOD"));
                task.EffortDriven = new MPPBool(file, GetBool(rProject, "TASK_IS_EFFORT_DRIVEN"));
                task.ExternalTask = new MPPBool(file, GetBool(rProject, "TASK_IS_EXTERNAL"));
                task.Finish = new MPPDate(file, GetDateTime(rProject, "TASK_FINISH_DATE"));
                task.FinishSlack = new MPPDuration(file, GetInt32(rProject, "TASK_FINISH_SLACK"), GetInt32(rProject, "TASK_DUR_FMT"));
                // Start and finish variances use MPPDurationVariance, while slacks and durations
                // use MPPDuration, all in the task's TASK_DUR_FMT unit.
                task.FinishVariance = new MPPDurationVariance(file, GetInt32(rProject, "TASK_FINISH_VAR"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.FixedCost = new MPPCost(file, GetDouble(rProject, "TASK_FIXED_COST"));
                task.FixedCostAccrual = new MPPAccrueType(GetInt32(rProject, "TASK_FIXED_COST_ACCRUAL"));
                task.Flag1 = new MPPBool(file, false);
                task.Flag2 = new MPPBool(file, false);
                task.Flag3 = new MPPBool(file, false);
                task.Flag4 = new MPPBool(file, false);
                task.Flag5 = new MPPBool(file, false);
                task.Flag6 = new MPPBool(file, false);
                task.Flag7 = new MPPBool(file, false);
                task.Flag8 = new MPPBool(file, false);
                task.Flag9 = new MPPBool(file, false);
                task.Flag10 = new MPPBool(file, false);
                task.Flag11 = new MPPBool(file, false);
                task.Flag12 = new MPPBool(file, false);
                task.Flag13 = new MPPBool(file, false);
                task.Flag14 = new MPPBool(file, false);
                task.Flag15 = new MPPBool(file, false);
                task.Flag16 = new MPPBool(file, false);
                task.Flag17 = new MPPBool(file, false);
                task.Flag18 = new MPPBool(file, false);
                task.Flag19 = new MPPBool(file, false);
                task.Flag20 = new MPPBool(file, false);
                task.FreeSlack = new MPPDuration(file, GetInt32(rProject, "TASK_FREE_SLACK"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.GroupBySummary = new MPPBool(file, false);
                task.HideBar = new MPPBool(file, false);
                task.Hyperlink = GetText(rProject, "TASK_HYPERLINK_FRIENDLY_NAME");
                task.HyperlinkAddress = GetText(rProject, "TASK_HYPERLINK_ADDRESS");
                task.HyperlinkSubAddress = GetText(rProject, "TASK_HYPERLINK_SUB_ADDRESS");
                task.HyperlinkHref = task.HyperlinkSubAddress == "" ? task.HyperlinkAddress : task.HyperlinkAddress + "#" + task.HyperlinkSubAddress;
                task.IgnoreResourceCalendar = new MPPBool(file, GetBool(rProject, "TASK_IGNORES_RES_CAL"));
                // IsNull becomes a plain bool taken from the MPPBool. Null tasks are overwritten
                // with blank values in the pass after sorting.
                task.IsNull = new MPPBool(file, GetBool(rProject, "TASK_IS_NULL")).Bool;
                // A task ends as a subproject only if TASK_IS_SUBPROJ is set, TASK_EXT_PROJ_UID is
                // a non-empty GUID, and that GUID matches the UID of some entry in Projects. sub
                // is cleared and set back only on a match, so a link to a project not in Projects
                // leaves IsSubproject false.
                bool sub = GetBool(rProject, "TASK_IS_SUBPROJ");
                Guid projectUID = GetGuid(rProject, "TASK_EXT_PROJ_UID");
                if (sub && projectUID != Guid.Empty)
                {
                    sub = false;
                    task.IsSubproject = true;
                    foreach (MPPCentral.Project proj in Projects.Values)
                    {
                        if (proj.UID == projectUID)
                        {
                            sub = true;
                            // On a match one path is built from the fixed prefix and the project's
                            // Name and reused for the path, local path and the task's
                            // SubprojectFile. The info is registered in file.SubProjectsInfo under
                            // the task's UniqueID.
                            task.SubPrjInfo = new SubprojectInfo();
                            task.SubPrjInfo.mPath = "<>/" + proj.Name;
                            task.SubPrjInfo.fileExists = true;
                            task.SubPrjInfo.SubProjectPath = task.SubPrjInfo.mPath;
                            task.SubPrjInfo.ID = proj.ID;
                            task.SubPrjInfo.SubProjectLocalPath = task.SubPrjInfo.mPath;
                            task.SubprojectFile = task.SubPrjInfo.mPath;
                            task.SubPrjInfo.TaskUniqueId = task.UniqueID;
                            task.OldUniqueID = task.UniqueID;
                            file.SubProjectsInfo.Add(task.UniqueID, task.SubPrjInfo);
                            break;
                        }
                    }
                    task.IsSubproject = sub;
                }
                else
                {
                    task.IsSubproject = false;
                }
                
                task.LateFinish = new MPPDate(file, GetDateTime(rProject, "TASK_LATE_FINISH"));
                task.LateStart = new MPPDate(file, GetDateTime(rProject, "TASK_LATE_START"));
                task.LevelAssignments = new MPPBool(file, GetBool(rProject, "TASK_LEVELING_ADJUSTS_ASSN"));
                task.LevelingCanSplit = new MPPBool(file, GetBool(rProject, "TASK_LEVELING_CAN_SPLIT"));
                task.LevelingDelay = new MPPDuration(file, GetInt32(rProject, "TASK_LEVELING_DELAY"), GetInt32(rProject, "TASK_LEVELING_DELAY_FMT"));
                task.LinkedFields = new MPPBool(file, GetBool(rProject, "TASK_HAS_LINKED_FIELDS"));
                task.Marked = new MPPBool(file, GetBool(rProject, "TASK_IS_MARKED"));
                task.Milestone = new MPPBool(file, GetBool(rProject, "TASK_IS_MILESTONE"));
                task.Name = GetText(rProject, "TASK_NAME");
                task.NotesText = GetText(rProject, "TASK_NOTES");
                task.Notes = file.GetTextNotes(task.NotesText);
                task.Number1 = new MPPNumber(file, 0m);
                task.Number2 = new MPPNumber(file, 0m);
                task.Number3 = new MPPNumber(file, 0m);
                task.Number4 = new MPPNumber(file, 0m);
                task.Number5 = new MPPNumber(file, 0m);
                task.Number6 = new MPPNumber(file, 0m);
                task.Number7 = new MPPNumber(file, 0m);
                task.Number8 = new MPPNumber(file, 0m);
                task.Number9 = new MPPNumber(file, 0m);
                task.Number10 = new MPPNumber(file, 0m);
                task.Number11 = new MPPNumber(file, 0m);
                task.Number12 = new MPPNumber(file, 0m);
                task.Number13 = new MPPNumber(file, 0m);
                task.Number14 = new MPPNumber(file, 0m);
                task.Number15 = new MPPNumber(file, 0m);
                task.Number16 = new MPPNumber(file, 0m);
                task.Number17 = new MPPNumber(file, 0m);
                task.Number18 = new MPPNumber(file, 0m);
                task.Number19 = new MPPNumber(file, 0m);
                task.Number20 = new MPPNumber(file, 0m);
                task.OutlineCode1 = null;
                task.OutlineCode2 = null;
                task.OutlineCode3 = null;
                task.OutlineCode4 = null;
                task.OutlineCode5 = null;
                task.OutlineCode6 = null;
                task.OutlineCode7 = null;
                task.OutlineCode8 = null;
                task.OutlineCode9 = null;
                task.OutlineCode10 = null;
                // The task with ID 0 is forced to outline level 0 whatever the server holds.
                // OutlineLevelOriginal keeps the loaded level, since the null task pass after
                // sorting may overwrite OutlineLevel.
                task.OutlineLevel = task.ID == 0 ? 0 : GetInt32(rProject, "TASK_OUTLINE_LEVEL");
                task.OutlineLevelOriginal = task.OutlineLevel;
                task.Overallocated = new MPPBool(file, GetBool(rProject, "TASK_IS_OVERALLOCATED"));
                task.OutlineNumber = GetText(rProject, "TASK_OUTLINE_NUM");
                task.OvertimeCost = new MPPCost(file, GetDouble(rProject, "TASK_OVT_COST"));
                task.OvertimeWork = new MPPWork(file, GetDouble(rProject, "TASK_OVT_WORK"));
                task.PercentComplete = new MPPPercent(file, GetDecimal(rProject, "TASK_PCT_COMP"));
                task.PercentWorkComplete = new MPPPercent(file, GetDecimal(rProject, "TASK_PCT_WORK_COMP"));
                task.PhysicalPercentComplete = new MPPPercent(file, GetDecimal(rProject, "TASK_PHY_PCT_COMP"));
                // Empty relation lists are created here. The dependency section later calls
                // addPredecessor and addSuccessor on these tasks, and the UniqueID and WBS
                // relation properties below are assigned these same values.
                task.Predecessors = new MPPRelationList();
                task.PreleveledFinish = new MPPDate(file, GetDateTime(rProject, "TASK_PRELEVELED_FINISH"));
                task.PreleveledStart = new MPPDate(file, GetDateTime(rProject, "TASK_PRELEVELED_START"));
                
                task.Priority = GetInt32(rProject, "TASK_PRIORITY");
                // Tasks get an empty Project, while each resource takes the project title.
                task.Project = "";
                task.Recurring = new MPPBool(file, GetBool(rProject, "TASK_IS_RECURRING"));
                task.RegularWork = new MPPWork(file, GetDouble(rProject, "TASK_REG_WORK"));
                task.RemainingCost = new MPPCost(file, GetDouble(rProject, "TASK_REM_COST"));
                task.RemainingDuration = new MPPDuration(file, GetInt32(rProject, "TASK_REM_DUR"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.RemainingOvertimeCost = new MPPCost(file, GetDouble(rProject, "TASK_REM_OVT_COST"));
                task.RemainingOvertimeWork = new MPPWork(file, GetDouble(rProject, "TASK_REM_OVT_WORK"));
                task.RemainingWork = new MPPWork(file, GetDouble(rProject, "TASK_REM_WORK"));
                task.Resume = new MPPDate(file, GetDateTime(rProject, "TASK_RESUME_DATE"));
                task.ResponsePending = new MPPBool(file, false);
                task.Resume = new MPPDate(file, GetDateTime(rProject, "TASK_RESUME_DATE"));
                task.Rollup = new MPPBool(file, GetBool(rProject, "TASK_IS_ROLLED_UP"));
                task.SPI = new MPPNumber(file, GetDouble(rProject, "TASK_SPI"));
                task.Start = new MPPDate(file, GetDateTime(rProject, "TASK_START_DATE"));
                task.StartSlack = new MPPDuration(file, GetInt32(rProject, "TASK_START_SLACK"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.StartVariance = new MPPDurationVariance(file, GetInt32(rProject, "TASK_START_VAR"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.Start1 = new MPPDate(file, DateTime.MinValue);
                task.Start2 = new MPPDate(file, DateTime.MinValue);
                task.Start3 = new MPPDate(file, DateTime.MinValue);
                task.Start4 = new MPPDate(file, DateTime.MinValue);
                task.Start5 = new MPPDate(file, DateTime.MinValue);
                task.Start6 = new MPPDate(file, DateTime.MinValue);
                task.Start7 = new MPPDate(file, DateTime.MinValue);
                task.Start8 = new MPPDate(file, DateTime.MinValue);
                task.Start9 = new MPPDate(file, DateTime.MinValue);
                task.Start10 = new MPPDate(file, DateTime.MinValue);
                task.Stop = new MPPDate(file, GetDateTime(rProject, "TASK_STOP_DATE"));
                task.SubprojectFile = "";
                task.SubprojectReadonly = new MPPBool(file, GetBool(rProject, "TASK_IS_READONLY_SUBPROJ"));
                task.Successors = new MPPRelationList();
                task.Summary = new MPPBool(file, GetBool(rProject, "TASK_IS_SUMMARY"));
                task.SV = new MPPCost(file, GetDouble(rProject, "TASK_SV"));
                // SVPercent is SV over BCWS times 100, with 0 when BCWS is zero; SV of 30 against
                // BCWS of 120 gives 25.
                task.SVPercent = new MPPPercent(file, task.BCWS.Cost != 0 ? task.SV.Cost / task.BCWS.Cost * 100 : 0);
                task.TeamStatusPending = new MPPBool(file, false);
                task.Text1 = "";
                task.Text2 = "";
                task.Text3 = "";
                task.Text4 = "";
                task.Text5 = "";
                task.Text6 = "";
                task.Text7 = "";
                task.Text8 = "";
                task.Text9 = "";
                task.Text10 = "";
                task.Text11 = "";
                task.Text12 = "";
                task.Text13 = "";
                task.Text14 = "";
                task.Text15 = "";
                task.Text16 = "";
                task.Text17 = "";
                task.Text18 = "";
                task.Text19 = "";
                task.Text20 = "";
                task.Text21 = "";
                task.Text22 = "";
                task.Text23 = "";
                task.Text24 = "";
                task.Text25 = "";
                task.Text26 = "";
                task.Text27 = "";
                task.Text28 = "";
                task.Text29 = "";
                task.Text30 = "";
                task.TotalSlack = new MPPDuration(file, GetInt32(rProject, "TASK_TOTAL_SLACK"), GetInt32(rProject, "TASK_DUR_FMT"));
                task.Type = new MPPTaskType(GetInt32(rProject, "TASK_TYPE"));
                task.UniqueIDPredecessors = task.Predecessors;
                task.UniqueIDSuccessors = task.Successors;
                task.UpdateNeeded = new MPPBool(file, false);
                task.VAC = new MPPCost(file, GetDouble(rProject, "TASK_VAC"));
                string s = GetText(rProject, "TASK_WBS");
                // An empty or null WBS is stored as null, never as an empty string.
                task.WBS = (s == "" || s == null || s == string.Empty) ? null : s;
                task.WBSPredecessors = task.Predecessors;
                task.WBSSuccessors = task.Successors;
                task.Work = new MPPWork(file, GetDouble(rProject, "TASK_WORK"));
                task.WorkVariance = new MPPWork(file, GetDouble(rProject, "TASK_WORK_VAR"));

                // The header's Priority and StartSoon come from the task with UniqueID 0, but only
                // while IsFirst is still true. This check runs before the block below clears
                // IsFirst, so task 0 counts when it is the first qualifying row. If another
                // qualifying task precedes it in server row order, it is ignored.
                if (task.UniqueID == 0 && file.ProjectHeader.IsFirst)
                {
                    file.ProjectHeader.Priority = task.Priority;
                    file.ProjectHeader.StartSoon = task.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
                }
                // Only tasks with a non-negative UniqueID that are not null feed the header dates.
                // A header date with a year before 1980, such as DateTime.MinValue, counts as
                // unset and is seeded from the current task. After that StartDate keeps the
                // earliest task start and FinishDate the latest task finish.
                if (task.UniqueID >= 0 && !task.IsNull)
                {
                    file.ProjectHeader.IsFirst = false;
                    System.DateTime dtmp = file.ProjectHeader.StartDate;
                    if (dtmp.Year < 1980)
                    {
                        file.ProjectHeader.StartDate = task.Start.Date;
                    }
                    dtmp = file.ProjectHeader.FinishDate;
                    if (dtmp.Year < 1980)
                    {
                        file.ProjectHeader.FinishDate = task.Finish.Date;
                    }
                    // Tasks starting on day 5, then day 3, then day 4: the first seeds StartDate
                    // to day 5, the second lowers it to day 3, and the third leaves it alone.
                    if (task.Start.Date.Ticks < file.ProjectHeader.StartDate.Ticks)
                    {
                        file.ProjectHeader.StartDate = task.Start.Date;
                    }
                    if (task.Finish.Date.Ticks > file.ProjectHeader.FinishDate.Ticks)
                    {
                        file.ProjectHeader.FinishDate = task.Finish.Date;
                    }
                    // ActualStart is rolled up only from tasks whose ActualStart is valid, keeping
                    // the earliest.
                    if (task.ActualStart.IsValid())
                    {
                        dtmp = file.ProjectHeader.ActualStart;
                        if (dtmp.Year < 1980)
                        {
                            file.ProjectHeader.ActualStart = task.ActualStart.Date;
                        }
                        if (task.ActualStart.Date.Ticks < file.ProjectHeader.ActualStart.Ticks)
                        {
                            file.ProjectHeader.ActualStart = task.ActualStart.Date;
                        }
                    }
                    // BaselineStart is seeded from StartDate, pulled down whenever StartDate is
                    // earlier, then down again to any earlier valid task baseline start. It ends
                    // as the earliest of all task starts and all valid task baseline starts.
                    dtmp = file.ProjectHeader.BaselineStart;
                    if (dtmp.Year < 1980)
                    {
                        file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
                    }
                    dtmp = file.ProjectHeader.StartDate;
                    if (dtmp.Ticks < file.ProjectHeader.BaselineStart.Ticks)
                    {
                        file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
                    }
                    if (task.BaselineStart.IsValid() && (task.BaselineStart.Date.Ticks < file.ProjectHeader.BaselineStart.Ticks))
                    {
                        file.ProjectHeader.BaselineStart = task.BaselineStart.Date;
                    }
                    // ActualFinish is rolled up only from tasks whose ActualFinish is valid,
                    // keeping the latest.
                    if (task.ActualFinish.IsValid())
                    {
                        dtmp = file.ProjectHeader.ActualFinish;
                        if (dtmp.Year < 1980)
                        {
                            file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
                        }
                        dtmp = task.ActualFinish.Date;
                        if (dtmp.Ticks > file.ProjectHeader.ActualFinish.Ticks)
                        {
                            file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
                        }
                    }
                    // BaselineFinish mirrors BaselineStart in the other direction and ends as the
                    // latest of all task finishes and all valid task baseline finishes.
                    dtmp = file.ProjectHeader.BaselineFinish;
                    if (dtmp.Year < 1980)
                    {
                        file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
                    }
                    dtmp = file.ProjectHeader.FinishDate;
                    if (dtmp.Ticks > file.ProjectHeader.BaselineFinish.Ticks)
                    {
                        file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
                    }
                    if (task.BaselineFinish.IsValid() && (task.BaselineFinish.Date.Ticks > file.ProjectHeader.BaselineFinish.Ticks))
                    {
                        file.ProjectHeader.BaselineFinish = task.BaselineFinish.Date;
                    }
                }
            }
            // With all tasks created, AllTasks is sorted with TaskComparer and both lookups,
            // TasksUniqueIDs and TasksIDs, are rebuilt from the sorted list with room for every
            // task.
            Mpp.TaskComparer comparer = new Mpp.TaskComparer();
            file.AllTasks.Sort(comparer);
            file.TasksUniqueIDs = new SortedList(file.AllTasks.Count);
            file.TasksIDs = new SortedList(file.AllTasks.Count);
            int lastlevel = 0;
            Task lastTask = null;
            // The walk runs from the end of the sorted list to the start. Where two tasks share a
            // UniqueID or an ID, the later one in the list is added and the earlier one skipped by
            // the ContainsKey checks.
            for (int ii = file.AllTasks.Count - 1; ii >= 0; ii--)
            {
                lastTask = (Task)file.AllTasks[ii];
                if (!file.TasksUniqueIDs.ContainsKey(lastTask.UniqueID))
                {
                    file.TasksUniqueIDs.Add(lastTask.UniqueID, lastTask);
                }
                if (!file.TasksIDs.ContainsKey(lastTask.ID))
                {
                    file.TasksIDs.Add(lastTask.ID, lastTask);
                }
                // A null task takes the outline level of the nearest non-null task after it in the
                // list, carried in lastlevel; null tasks at the very end get 0. For levels 2,
                // null, 3 in list order, the null task gets 3.
                if (lastTask.IsNull)
                {
                    lastTask.OutlineLevel = lastlevel;
                    // A null task's six flags are set to false by one chained assignment, its
                    // durations to zero, and its start, finish and baseline dates to the project
                    // StartDate. That StartDate is computed in the task loop, so this pass must
                    // come after it.
                    lastTask.Marked = lastTask.Milestone = lastTask.Critical = lastTask.HideBar = lastTask.Rollup = lastTask.Summary= new MPPBool(file, false);
                    lastTask.BaselineDuration = lastTask.Duration = new MPPDuration(file, 0, 0);
                    lastTask.BaselineStart = lastTask.BaselineFinish = lastTask.Start = lastTask.Finish = new MPPDate(file, file.ProjectHeader.StartDate);
                    lastTask.Deadline = new MPPDate(file, DateTime.MinValue);
                    lastTask.Name = "";
                    lastTask.Priority = 0;
                    lastTask.Type = new MPPTaskType(0);
                    lastTask.BaselineCost = lastTask.Cost = new MPPCost(file, 0);
                }
                else
                {
                    lastlevel = lastTask.OutlineLevel;
                }
            }

            // get task custom fields
            foreach (ProjectDataSet.TaskCustomFieldsRow rt in ds.TaskCustomFields)
            {
                rProject = rt;
                // Decoded like the resource custom fields above, except that the task comes from
                // slKey by TASK_UID, the expected type comes from MPPFields for TASK, and the
                // value goes to SetTaskPropertyValue.
                task = slKey[rt.TASK_UID] as Task;
                int iFieldConst = rt.MD_PROP_ID & 0xFFFF;
                Object oa = null;

                if (!rt.IsDATE_VALUENull())
                {
                    oa = new MPPDate(file, GetDateTime(rProject, "DATE_VALUE"));
                }
                else if (!rt.IsDUR_VALUENull())
                {
                    oa = new MPPDuration(file, GetInt32(rProject, "DUR_VALUE"), GetInt32(rProject, "DUR_FMT"));
                }
                else if (!rt.IsFLAG_VALUENull())
                {
                    oa = new MPPBool(file, GetBool(rProject, "FLAG_VALUE"));
                }
                else if (!rt.IsNUM_VALUENull())
                {
                    oa = new MPPNumber(file, GetDecimal(rProject, "NUM_VALUE"));
                }
                else if (!rt.IsTEXT_VALUENull())
                {
                    oa = GetText(rProject, "TEXT_VALUE");
                }

                if (oa != null)
                {
                    Type typ = MPPFields.GetType(iFieldConst, ClassType.TASK);
                    if (typ != oa.GetType())
                    {
                        oa = null;
                        // As for resources, NUM_VALUE is divided by 100 for a cost field, so 250
                        // becomes 2.5.
                        if (typ == typeof(MPPCost) && !rt.IsNUM_VALUENull())
                        {
                            oa = new MPPCost(file, GetDecimal(rProject, "NUM_VALUE") / 100);
                        }
                    }
                    if (oa != null)
                    {
                        MPPFields.SetTaskPropertyValue(iFieldConst, task, oa);
                    }
                }
            }
            file.RaiseLoadProgressChanged(50);

            // get task iid relationships
            foreach (ProjectDataSet.DependencyRow rd in ds.Dependency)
            {
                // Both GUIDs must be TASK_UIDs registered in slKey by the task loop; the indexer
                // returns null for any other.
                rProject = rd;
                task1 = slKey[rd.LINK_PRED_UID] as Task;
                task2 = slKey[rd.LINK_SUCC_UID] as Task;
                // LINK_TYPE is cast straight to RelationEnum, so its numbers must match that
                // enum's values.
                int type = GetInt32(rProject, "LINK_TYPE");
                // The link is recorded at both ends, as a predecessor relation on the successor
                // task and as a successor relation on the predecessor task, each with the same
                // type and lag.
                MPPRelation relation = task2.addPredecessor(task1, file);
                relation.Type = (RelationEnum)type;
                // The lag unit keeps only the low five bits of LINK_LAG_FMT, as the resource
                // standard rate does with its format.
                relation.Duration = new MPPDuration(file, GetInt32(rProject, "LINK_LAG"), GetInt32(rProject, "LINK_LAG_FMT") & 31);

                MPPRelation relation1 = task1.addSuccessor(task2, file);
                relation1.Type = (RelationEnum)type;
                relation1.Duration = new MPPDuration(file, GetInt32(rProject, "LINK_LAG"), GetInt32(rProject, "LINK_LAG_FMT") & 31);
            }

            file.RaiseLoadProgressChanged(55);

            // get assignments
            int n = 0;
            // Task and resource GUIDs are read with GetGuid and checked with Contains before
            // lookup, so an assignment row never assumes that its task or resource was loaded.
            Guid s1, s2;
            foreach (ProjectDataSet.AssignmentRow ra in ds.Assignment)
            {
                rProject = ra;
                s1 = GetGuid(rProject, "TASK_UID");
                s2 = GetGuid(rProject, "RES_UID");
                task = slKey.Contains(s1) ? slKey[s1] as Task : null;
                resource = slResourceKey.Contains(s2) ? slResourceKey[s2] as Resource : null;

                // Rows whose task is not in slKey are skipped entirely and use no assignment
                // number.
                if (task != null)
                {
                    // With a known resource the assignment is added to both the task and the
                    // resource; a work resource schedules on its own ResourceCalendar and any
                    // other type on the project calendar. Without a known resource the assignment
                    // is added to the task alone, on the project calendar.
                    if (resource != null)
                    {
                        resourceassignment = task.addResourceAssignment(resource);
                        resource.addResourceAssignment(resourceassignment);
                        if (resource.Type.ResourceType == MPPResourceTypeEnum.WORK)
                        {
                            calendar = resource.ResourceCalendar;
                        }
                        else
                        {
                            calendar = file.GetProjectCalendar();
                        }
                    }
                    else
                    {
                        resourceassignment = task.addResourceAssignment();
                        calendar = file.GetProjectCalendar();
                    }
                    // n counts the assignments kept, from 0, so the first gets 0, the second 1,
                    // and so on.
                    resourceassignment.AssignmentUniqueID = n++;

                    resourceassignment.ActualCost = new MPPCost(file, GetDouble(rProject, "ASSN_ACT_COST"));
                    resourceassignment.ActualFinish = new MPPDate(file, GetDateTime(rProject, "ASSN_ACT_FINISH"));
                    resourceassignment.ActualStart = new MPPDate(file, GetDateTime(rProject, "ASSN_ACT_START"));
                    // Actual, baseline and total work are built with resourceassignment.Resource,
                    // while OvertimeWork further down is built without a resource.
                    resourceassignment.ActualWork = new MPPWork(file, GetDouble(rProject, "ASSN_ACT_WORK"), resourceassignment.Resource);
                    resourceassignment.BaselineCost = new MPPCost(file, GetDouble(rProject, "AB_COST"));
                    resourceassignment.BaselineFinish = new MPPDate(file, GetDateTime(rProject, "AB_FINISH"));
                    resourceassignment.BaselineStart = new MPPDate(file, GetDateTime(rProject, "AB_START"));
                    resourceassignment.BaselineWork = new MPPWork(file, GetDouble(rProject, "AB_WORK"), resourceassignment.Resource);
                    resourceassignment.Calendar = calendar;
                    resourceassignment.Cost = new MPPCost(file, GetDouble(rProject, "ASSN_COST"));
                    resourceassignment.Created = new MPPDate(file, GetDateTime(rProject, "CREATED_DATE"));
                    resourceassignment.Delay = new MPPDuration(file, GetInt32(rProject, "ASSN_DELAY"), GetInt32(rProject, "ASSN_DELAY_FMT"));
                    resourceassignment.Finish = new MPPDate(file, GetDateTime(rProject, "ASSN_FINISH_DATE"));
                    resourceassignment.LinkedFields = new MPPBool(file, GetBool(rProject, "ASSN_HAS_LINKED_FIELDS"));
                    resourceassignment.NotesText = GetText(rProject, "ASSN_NOTES");
                    resourceassignment.Notes = file.GetTextNotes(resourceassignment.NotesText);
                    resourceassignment.OvertimeWork = new MPPWork(file, GetDouble(rProject, "ASSN_OVT_WORK"));
                    resourceassignment.resumeDate = GetDateTime(rProject, "ASSN_RESUME_DATE");
                    resourceassignment.Start = new MPPDate(file, GetDateTime(rProject, "ASSN_START_DATE"));
                    // ASSN_UNITS is divided by 100 before it becomes a percentage, so a stored 100
                    // gives 1. AssignmentPeakUnits takes the same figure.
                    resourceassignment.Units = new MPPPercent(file, GetDouble(rProject, "ASSN_UNITS") / 100);
                    resourceassignment.AssignmentPeakUnits = resourceassignment.Units.Percent;
                    resourceassignment.Work = new MPPWork(file, GetDouble(rProject, "ASSN_WORK"), resourceassignment.Resource);
                    resourceassignment.WorkContour = new MPPWorkContour(file, GetInt32(rProject, "ASSN_WORK_CONTOUR"));
                    // The key n - 1 equals the AssignmentUniqueID just assigned. The ContainsKey
                    // check keeps any entry already stored under that key.
                    if (!file.AssignmentsByAssignID.ContainsKey(n - 1))
                    {
                        file.AssignmentsByAssignID.Add(n - 1, resourceassignment);
                    }
                }
            }
            // reprocessTaskData runs only after tasks, custom fields, relationships and
            // assignments are all in place.
            reprocessTaskData(file);
            file.RaiseLoadProgressChanged(75);

            return;
        }
    }
}
