/*
 * Builds an in-memory project file from a project published on a Project Server or Project Online
 * site, reading it through the client object model. The work happens in one method that loads the
 * server collections, copies project-level settings into the file header, then turns each
 * published resource and task into a local Resource or Task. Two lookup tables map server Guids to
 * these new objects, so task links and assignments, which are read afterwards, can be attached to
 * the right local objects. Progress is reported in fixed steps from 1 to 75 as each stage
 * finishes, and reprocessTaskData runs last on the fully linked file.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Security.Principal;
using Microsoft.SharePoint.Client;
using System.Collections;
using Microsoft.ProjectServer.Client;

namespace Velvario.ZENBETRO.Mpp {
    public partial class MPPCentral {
        /// <summary>
        /// Fills file from the published project that matches Projects[_ProjectID]; each stage
        /// depends on the previous one, because links and assignments are resolved through the Guid
        /// tables filled while resources and tasks are created.
        /// </summary>
        private void ProcessOnline(MPPFile file, int _ProjectID) {
            Task task;
            ArrayList calsUsed = new ArrayList();

            // Keys are server task Guids and values are the Task objects created below; links and
            // assignments use it to find their local tasks.
            SortedList TaskByUID = new SortedList();
            // Keys are server resource Guids and values are the Resource objects created below;
            // the assignment stage uses it to find each assignment's local resource.
            SortedList ResourceByUID = new SortedList();

            // Progress is reported as 1, 5, 20, 30, 50, 55 and then 75 at the end, so this method
            // covers only part of the full load range.
            file.RaiseLoadProgressChanged(1);

            Task t, st;
            MPPRelation r, r2;
            Resource r2Res;
            ResourceAssignment a;
            MPXCalendar c;
            int dependency;

           
            Guid taskGUID;
            // The local Project entry supplies the UID, which identifies the server project to
            // load.
            Project project = (Project)Projects[_ProjectID];
            Guid resGUID;

            // The project is first fetched by Guid; if the loop below finds a matching entry in
            // the Projects collection, that enumerated object is used instead, and if none
            // matches, mpp keeps the object returned here.
            PublishedProject mpp = CSOMProject.Projects.GetByGuid(project.UID);

            // A break on the first match means that if two entries share an Id, the one that comes
            // first in the collection is used.
            foreach (PublishedProject p in CSOMProject.Projects) {
                if (p.Id == project.UID) {
                    mpp = p;
                    break;
                }
            }


           // Each collection is loaded and fetched in its own round trip; all four must be loaded
           // before their AreItemsAvailable checks and foreach loops further down.
           mpp.Context.Load(mpp.ProjectResources);
           mpp.Context.ExecuteQuery();

            // Tasks are loaded here in full, but the objects at the two ends of each link and each
            // assignment's task and resource are fetched later, one at a time, inside their loops.
            mpp.Context.Load(mpp.Tasks);
            mpp.Context.ExecuteQuery();

            mpp.Context.Load(mpp.TaskLinks);
            mpp.Context.ExecuteQuery();

            mpp.Context.Load(mpp.Assignments);
            mpp.Context.ExecuteQuery();

            // Project data is now on the client, so the header and the settings can be filled.
            file.RaiseLoadProgressChanged(5);


            // The options object is replaced before any header work because the DefaultWorkFormat
            // step near the end of the header section writes into file.Options.Schedule.
            file.Options = new Options(new byte[0]);

            // Each header field is copied only when the server returned that property; otherwise
            // the file keeps whatever value the field already had.
            if (mpp.IsPropertyAvailable("Name")) {
                // The project name becomes ProjectTab, which every resource later copies into its
                // Project field, so this must run before the resource loop.
                file.ProjectHeader.ProjectTab = mpp.Name;
            }

            if (mpp.IsPropertyAvailable("Calendar")) {
                // When ServerObjectIsNull is false, the server calendar's name is used. Otherwise
                // the header calendar is "Standard".
                file.ProjectHeader.Calendar = (mpp.Calendar.ServerObjectIsNull == false) ? mpp.Calendar.Name : "Standard";
            }

            // Creation, last-saved and status dates go straight into the header as DateTime
            // values, with no conversion.
            if (mpp.IsPropertyAvailable("CreatedDate")) {
                file.ProjectHeader.DateCreated = mpp.CreatedDate;
            }

            if (mpp.IsPropertyAvailable("LastSavedDate")) {
                file.ProjectHeader.DateLastUpdated = mpp.LastSavedDate;
            }

            if (mpp.IsPropertyAvailable("StatusDate")) {
                file.ProjectHeader.DateStatus = mpp.StatusDate;
            }

            // Week start day and fiscal year start month are copied as given by the server.
            if (mpp.IsPropertyAvailable("WeekStartDay")) {
                file.ProjectHeader.WeekStartDay = mpp.WeekStartDay;
            }

            if (mpp.IsPropertyAvailable("FiscalYearStartMonth")) {
                file.ProjectHeader.FiscalYear = mpp.FiscalYearStartMonth;
            }

            // dateTimeSettings is the file's own settings object, so the assignments below change
            // file.DateTimeSettings directly.
            DateTimeSettings dateTimeSettings = file.DateTimeSettings;

            // The server's default start and finish times of day become the file's defaults,
            // guarded like the header fields above.
            if (mpp.IsPropertyAvailable("DefaultStartTime")) {
                dateTimeSettings.setDefaultStartTime = mpp.DefaultStartTime;
            }

            if (mpp.IsPropertyAvailable("DefaultFinishTime")) {
                dateTimeSettings.setDefaultEndTime = mpp.DefaultFinishTime;
            }

            // defaults is the file's DefaultSettings object, so the setters below change the
            // file's settings.
            DefaultSettings defaults = file.DefaultSettings;

            if (mpp.IsPropertyAvailable("MinutesPerDay")) {
                // The server gives minutes and the file stores hours; for example, 480 minutes per
                // day gives 8.0 hours, and 2400 minutes per week below gives 40.0 hours.
                defaults.setDefaultHoursInDay = (mpp.MinutesPerDay / 60.0f);
            }

            if (mpp.IsPropertyAvailable("MinutesPerWeek")) {
                defaults.setDefaultHoursInWeek = (mpp.MinutesPerWeek / 60.0f);
            }

            if (mpp.IsPropertyAvailable("DefaultOvertimeRate")) {
                // The server's decimal rate is cast to double before the MPXRate is built; the
                // second argument is passed as 1 for both the overtime and the standard rate.
                defaults.setDefaultOvertimeRate = new MPXRate((double)mpp.DefaultOvertimeRate, 1);
            }

            if (mpp.IsPropertyAvailable("DefaultStandardRate")) {
                defaults.setDefaultStandardRate = new MPXRate((double)mpp.DefaultStandardRate, 1);
            }

            if (mpp.IsPropertyAvailable("DefaultWorkFormat")) {
                // The same DefaultWorkFormat value is used again after the currency section to set
                // the schedule's work units.
                defaults.setDefaultWorkUnits = mpp.DefaultWorkFormat;
            }

            if (mpp.IsPropertyAvailable("DefaultSplitInProgress")) {
                defaults.setSplitInProgressTasks = mpp.SplitInProgress;
            }


            /* we need defaults calls before we figure out our currency formatting */
            CurrencySettings currency = file.CurrencySettings;

            // The currency digit count, symbol and symbol position are each copied only when
            // present, before the format is rebuilt.
            if (mpp.IsPropertyAvailable("CurrencyDigits")) {
                currency.CurrencyDigits = mpp.CurrencyDigits;
            }

            if (mpp.IsPropertyAvailable("CurrencySymbol")) {
                currency.CurrencySymbol = mpp.CurrencySymbol;
            }

            if (mpp.IsPropertyAvailable("CurrencyPosition")) {
                currency.SymbolPosition = mpp.CurrencyPosition;
            }


            // The currency format is rebuilt only after all three currency fields above are set,
            // so it reflects whatever values they now hold.
            file.UpdateCurrencyFormat();

            if (mpp.IsPropertyAvailable("DefaultWorkFormat")) {
                // MPPUtility.getDurationUnits turns the server's work format into the duration
                // units stored in the schedule options that were reset at the start of the header
                // section.
                file.Options.Schedule.WorkTypeUnits = MPPUtility.getDurationUnits(mpp.DefaultWorkFormat);
            }


            // Header and settings are done; resources come next.
            file.RaiseLoadProgressChanged(20);

            // rescount numbers the resources from 1 in server order; it is reset and reused for
            // tasks and then for assignments.
            int rescount = 0;
            // If the resource items were not returned, no resources are created and ResourceByUID
            // stays empty, so every assignment later falls back to the unassigned path.
            if (mpp.ProjectResources.AreItemsAvailable) {
                foreach (PublishedProjectResource pr in mpp.ProjectResources) {

                    rescount++;

                    // addResource adds the new resource to the file before any of its fields are
                    // set.
                    r2Res = file.addResource();
                    // SortedList.Add throws ArgumentException if two server resources share an Id,
                    // which would stop the whole load.
                    ResourceByUID.Add(pr.Id, r2Res);

                    // UniqueID and ID are both the 1-based position in the server collection; for
                    // example, the third resource read gets UniqueID 3 and ID 3.
                    r2Res.UniqueID = rescount;
                    r2Res.ID = rescount;

                    // IsNull is cleared so the resource counts as a real entry rather than a blank
                    // row.
                    r2Res.IsNull = false;
                    c = null;
                    bool createCalendar = false;

                    if (calsUsed.Contains(r2Res.UniqueID)) {
                        c = (MPXCalendar)calsUsed[r2Res.UniqueID];
                        createCalendar = true;
                    } else
                        c = file.GetProjectCalendar();

                    // *************** RESSOURCE ASSIGNMENTS ATTRIBUTES ************  

                    r2Res.AccrueAt = new MPPAccrueAt(file, 0);
                    // From here on each field is either copied from the server resource or set to
                    // a fixed default: zero costs and numbers, empty strings, false flags and
                    // DateTime.MinValue dates for fields the server does not supply.
                    r2Res.ActualCost = new MPPCost(file, pr.ActualCost);
                    // Actual, assignment and baseline start and finish dates are not read from the
                    // server for resources; only the resource's own Start, Finish and availability
                    // dates are.
                    r2Res.ActualFinish = new MPPDate(file, DateTime.MinValue);
                    r2Res.ActualOvertimeCost = new MPPCost(file, pr.ActualOvertimeCost);
                    // Work values are built from the server's TimeSpan properties, so the MPPWork
                    // constructor receives durations rather than raw numbers.
                    r2Res.ActualOvertimeWork = new MPPWork(file, pr.ActualOvertimeWorkTimeSpan);
                    r2Res.ActualStart = new MPPDate(file, DateTime.MinValue);
                    r2Res.ActualWork = new MPPWork(file, pr.ActualWorkTimeSpan);
                    r2Res.ACWP = new MPPCost(file, 0L);
                    r2Res.AssignmentDelay = new MPPDuration(file, 0, -1);
                    r2Res.Assignment = new MPPBool(file, false);
                    // AssignmentFinish is set to DateTime.MaxValue while AssignmentStart is
                    // DateTime.MinValue, giving the resource an unbounded assignment window.
                    r2Res.AssignmentFinish = new MPPDate(file, DateTime.MaxValue);
                    r2Res.AssignmentStart = new MPPDate(file, DateTime.MinValue);
                    r2Res.AssignmentUnits = new MPPPercent(file, 0);
                    // Availability dates are passed through unchanged from the server resource.
                    r2Res.AvailableFrom = new MPPDate(file, pr.AvailableFrom);
                    r2Res.AvailableTo = new MPPDate(file, pr.AvailableTo);
                    // BaseCalendar stores only the calendar's name; the calendar object itself is
                    // stored in ResourceCalendar later.
                    r2Res.BaseCalendar = c.Name;
                    r2Res.BaselineCost = new MPPCost(file, pr.BaselineCost);
                    r2Res.BaselineFinish = new MPPDate(file, DateTime.MinValue);
                    r2Res.BaselineStart = new MPPDate(file, DateTime.MinValue);
                    r2Res.BaselineWork = new MPPWork(file, pr.BaselineWorkTimeSpan);
                    // Earned-value costs BCWP and BCWS come from the server, while ACWP above and
                    // VAC further down are set to zero.
                    r2Res.BCWP = new MPPCost(file, pr.BudetCostWorkPerformed);
                    r2Res.BCWS = new MPPCost(file, pr.BudgetedCostWorkScheduled);
                    r2Res.BookingType = new MPPBookingType(file, 0);
                    r2Res.CanLevel = new MPPBool(file, true);
                    r2Res.Code = "";
                    r2Res.Confirmed = new MPPBool(file, false);
                    r2Res.Cost = new MPPCost(file, pr.Cost);
                    r2Res.CostPerUse = new MPPCost(file, 0L);
                    // The cost rate table is set to NONE and StandardRate and OvertimeRate further
                    // down are zero, so rates are not taken from the server.
                    r2Res.CostRateTable = new MPPCostRateTable(file, MPPCostRateTableEnum.NONE);
                    r2Res.CostVariance = new MPPCost(file, pr.CostVariance);
                    // Custom cost fields 1 to 10 are filled with decimal zero; the enterprise cost
                    // fields below use a long zero instead.
                    r2Res.Cost1 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost2 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost3 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost4 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost5 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost6 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost7 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost8 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost9 = new MPPCost(file, decimal.Zero);
                    r2Res.Cost10 = new MPPCost(file, decimal.Zero);
                    // CV receives the server's cost variance at completion, which is a different
                    // value from CostVariance on the line before the custom cost fields.
                    r2Res.CV = new MPPCost(file, pr.CostVarianceAtCompletion);
                    r2Res.Date1 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date2 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date3 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date4 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date5 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date6 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date7 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date8 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date9 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Date10 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Duration1 = new MPPDuration(file, 0, -1);
                    r2Res.Duration2 = new MPPDuration(file, 0, -1);
                    r2Res.Duration3 = new MPPDuration(file, 0, -1);
                    r2Res.Duration4 = new MPPDuration(file, 0, -1);
                    r2Res.Duration5 = new MPPDuration(file, 0, -1);
                    r2Res.Duration6 = new MPPDuration(file, 0, -1);
                    r2Res.Duration7 = new MPPDuration(file, 0, -1);
                    r2Res.Duration8 = new MPPDuration(file, 0, -1);
                    r2Res.Duration9 = new MPPDuration(file, 0, -1);
                    r2Res.Duration10 = new MPPDuration(file, 0, -1);
                    // The e-mail address is copied as a string and may be null if the server
                    // returns none.
                    r2Res.EmailAddress = pr.Email;
                    // Every enterprise custom field, covering costs, dates, durations, flags,
                    // numbers, outline codes and texts, gets an empty or zero value; none is read
                    // from the server.
                    r2Res.EnterpriseBaseCalendar = new MPPBool(file, false);
                    r2Res.EnterpriseCost1 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost2 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost3 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost4 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost5 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost6 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost7 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost8 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost9 = new MPPCost(file, 0L);
                    r2Res.EnterpriseCost10 = new MPPCost(file, 0L);
                    r2Res.EnterpriseDate1 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate2 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate3 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate4 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate5 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate6 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate7 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate8 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate9 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate10 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate11 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate12 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate13 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate14 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate15 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate16 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate17 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate18 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate19 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate20 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate21 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate22 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate23 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate24 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate25 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate26 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate27 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate28 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate29 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDate30 = new MPPDate(file, DateTime.MinValue);
                    r2Res.EnterpriseDuration1 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration2 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration3 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration4 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration5 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration6 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration7 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration8 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration9 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseDuration10 = new MPPDuration(file, 0, -1);
                    r2Res.EnterpriseFlag1 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag2 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag3 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag4 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag5 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag6 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag7 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag8 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag9 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag10 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag11 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag12 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag13 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag14 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag15 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag16 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag17 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag18 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag19 = new MPPBool(file, false);
                    r2Res.EnterpriseFlag20 = new MPPBool(file, false);
                    r2Res.EnterpriseNumber1 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber2 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber3 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber4 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber5 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber6 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber7 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber8 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber9 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber10 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber11 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber12 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber13 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber14 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber15 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber16 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber17 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber18 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber19 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber20 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber21 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber22 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber23 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber24 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber25 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber26 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber27 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber28 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber29 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber30 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber31 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber32 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber33 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber34 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber35 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber36 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber37 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber38 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber39 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseNumber40 = new MPPNumber(file, decimal.Zero);
                    r2Res.EnterpriseRequiredValues = new MPPBool(file, false);
                    r2Res.EnterpriseResourceOutlineCode1 = "";
                    r2Res.EnterpriseResourceOutlineCode2 = "";
                    r2Res.EnterpriseResourceOutlineCode3 = "";
                    r2Res.EnterpriseResourceOutlineCode4 = "";
                    r2Res.EnterpriseResourceOutlineCode5 = "";
                    r2Res.EnterpriseResourceOutlineCode6 = "";
                    r2Res.EnterpriseResourceOutlineCode7 = "";
                    r2Res.EnterpriseResourceOutlineCode8 = "";
                    r2Res.EnterpriseResourceOutlineCode9 = "";
                    r2Res.EnterpriseResourceOutlineCode10 = "";
                    r2Res.EnterpriseResourceOutlineCode11 = "";
                    r2Res.EnterpriseResourceOutlineCode12 = "";
                    r2Res.EnterpriseResourceOutlineCode13 = "";
                    r2Res.EnterpriseResourceOutlineCode14 = "";
                    r2Res.EnterpriseResourceOutlineCode15 = "";
                    r2Res.EnterpriseResourceOutlineCode16 = "";
                    r2Res.EnterpriseResourceOutlineCode17 = "";
                    r2Res.EnterpriseResourceOutlineCode18 = "";
                    r2Res.EnterpriseResourceOutlineCode19 = "";
                    r2Res.EnterpriseResourceOutlineCode20 = "";
                    r2Res.EnterpriseResourceOutlineCode21 = "";
                    r2Res.EnterpriseResourceOutlineCode22 = "";
                    r2Res.EnterpriseResourceOutlineCode23 = "";
                    r2Res.EnterpriseResourceOutlineCode24 = "";
                    r2Res.EnterpriseResourceOutlineCode25 = "";
                    r2Res.EnterpriseResourceOutlineCode26 = "";
                    r2Res.EnterpriseResourceOutlineCode27 = "";
                    r2Res.EnterpriseResourceOutlineCode28 = "";
                    r2Res.EnterpriseResourceOutlineCode29 = "";
                    r2Res.EnterpriseTeamMember = new MPPBool(file, false);
                    r2Res.EnterpriseText1 = "";
                    r2Res.EnterpriseText2 = "";
                    r2Res.EnterpriseText3 = "";
                    r2Res.EnterpriseText4 = "";
                    r2Res.EnterpriseText5 = "";
                    r2Res.EnterpriseText6 = "";
                    r2Res.EnterpriseText7 = "";
                    r2Res.EnterpriseText8 = "";
                    r2Res.EnterpriseText9 = "";
                    r2Res.EnterpriseText10 = "";
                    r2Res.EnterpriseText11 = "";
                    r2Res.EnterpriseText12 = "";
                    r2Res.EnterpriseText13 = "";
                    r2Res.EnterpriseText14 = "";
                    r2Res.EnterpriseText15 = "";
                    r2Res.EnterpriseText16 = "";
                    r2Res.EnterpriseText17 = "";
                    r2Res.EnterpriseText18 = "";
                    r2Res.EnterpriseText19 = "";
                    r2Res.EnterpriseText20 = "";
                    r2Res.EnterpriseText21 = "";
                    r2Res.EnterpriseText22 = "";
                    r2Res.EnterpriseText23 = "";
                    r2Res.EnterpriseText24 = "";
                    r2Res.EnterpriseText25 = "";
                    r2Res.EnterpriseText26 = "";
                    r2Res.EnterpriseText27 = "";
                    r2Res.EnterpriseText28 = "";
                    r2Res.EnterpriseText29 = "";
                    r2Res.EnterpriseText30 = "";
                    r2Res.EnterpriseText31 = "";
                    r2Res.EnterpriseText32 = "";
                    r2Res.EnterpriseText33 = "";
                    r2Res.EnterpriseText34 = "";
                    r2Res.EnterpriseText35 = "";
                    r2Res.EnterpriseText36 = "";
                    r2Res.EnterpriseText37 = "";
                    r2Res.EnterpriseText38 = "";
                    r2Res.EnterpriseText39 = "";
                    r2Res.EnterpriseText40 = "";
                    // EnterpriseUniqueID is zero for every resource imported here.
                    r2Res.EnterpriseUniqueID = 0;
                    // Finish and Start are the only resource schedule dates copied from the
                    // server.
                    r2Res.Finish = new MPPDate(file, pr.Finish);
                    r2Res.Finish1 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish2 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish3 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish4 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish5 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish6 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish7 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish8 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish9 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Finish10 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Flag1 = new MPPBool(file, false);
                    r2Res.Flag2 = new MPPBool(file, false);
                    r2Res.Flag3 = new MPPBool(file, false);
                    r2Res.Flag4 = new MPPBool(file, false);
                    r2Res.Flag5 = new MPPBool(file, false);
                    r2Res.Flag6 = new MPPBool(file, false);
                    r2Res.Flag7 = new MPPBool(file, false);
                    r2Res.Flag8 = new MPPBool(file, false);
                    r2Res.Flag9 = new MPPBool(file, false);
                    r2Res.Flag10 = new MPPBool(file, false);
                    r2Res.Flag11 = new MPPBool(file, false);
                    r2Res.Flag12 = new MPPBool(file, false);
                    r2Res.Flag13 = new MPPBool(file, false);
                    r2Res.Flag14 = new MPPBool(file, false);
                    r2Res.Flag15 = new MPPBool(file, false);
                    r2Res.Flag16 = new MPPBool(file, false);
                    r2Res.Flag17 = new MPPBool(file, false);
                    r2Res.Flag18 = new MPPBool(file, false);
                    r2Res.Flag19 = new MPPBool(file, false);
                    r2Res.Flag20 = new MPPBool(file, false);
                    // Generic comes from IsGenericResource, and Group and Initials are copied as
                    // strings.
                    r2Res.Generic = new MPPBool(file, pr.IsGenericResource);
                    r2Res.Group = pr.Group;
                    r2Res.GroupBySummary = new MPPBool(file, false);
                    r2Res.Hyperlink = "";
                    r2Res.HyperlinkAddress = "";
                    r2Res.HyperlinkSubAddress = "";
                    // With the address and sub-address both empty, the href is the empty address;
                    // had the sub-address been "s" and the address "a", the result would be "a#s".
                    r2Res.HyperlinkHref = (r2Res.HyperlinkSubAddress == "") ? r2Res.HyperlinkAddress : (r2Res.HyperlinkAddress + "#" + r2Res.HyperlinkSubAddress);
                    r2Res.Inactive = new MPPBool(file, false);
                    r2Res.Initials = pr.Initials;
                    r2Res.LevelingDelay = new MPPDuration(file, 0, -1);
                    r2Res.LinkedFields = new MPPBool(file, false);
                    r2Res.MaterialLabel = pr.MaterialLabel;
                    // MaxUnits is a fixed 100 percent rather than a server value.
                    r2Res.MaxUnits = new MPPPercent(file, 100);
                    r2Res.Name = pr.Name;
                    // NotesText must be set before Notes, because Notes is built from it by
                    // GetTextNotes.
                    r2Res.NotesText = pr.Notes;
                    r2Res.Notes = file.GetTextNotes(r2Res.NotesText);
                    // Custom number fields use a double zero here, while the enterprise numbers
                    // above use decimal zero.
                    r2Res.Number1 = new MPPNumber(file, 0d);
                    r2Res.Number2 = new MPPNumber(file, 0d);
                    r2Res.Number3 = new MPPNumber(file, 0d);
                    r2Res.Number4 = new MPPNumber(file, 0d);
                    r2Res.Number5 = new MPPNumber(file, 0d);
                    r2Res.Number6 = new MPPNumber(file, 0d);
                    r2Res.Number7 = new MPPNumber(file, 0d);
                    r2Res.Number8 = new MPPNumber(file, 0d);
                    r2Res.Number9 = new MPPNumber(file, 0d);
                    r2Res.Number10 = new MPPNumber(file, 0d);
                    r2Res.Number11 = new MPPNumber(file, 0d);
                    r2Res.Number12 = new MPPNumber(file, 0d);
                    r2Res.Number13 = new MPPNumber(file, 0d);
                    r2Res.Number14 = new MPPNumber(file, 0d);
                    r2Res.Number15 = new MPPNumber(file, 0d);
                    r2Res.Number16 = new MPPNumber(file, 0d);
                    r2Res.Number17 = new MPPNumber(file, 0d);
                    r2Res.Number18 = new MPPNumber(file, 0d);
                    r2Res.Number19 = new MPPNumber(file, 0d);
                    r2Res.Number20 = new MPPNumber(file, 0d);
                    r2Res.OutlineCode1 = "";
                    r2Res.OutlineCode2 = "";
                    r2Res.OutlineCode3 = "";
                    r2Res.OutlineCode4 = "";
                    r2Res.OutlineCode5 = "";
                    r2Res.OutlineCode6 = "";
                    r2Res.OutlineCode7 = "";
                    r2Res.OutlineCode8 = "";
                    r2Res.OutlineCode9 = "";
                    r2Res.OutlineCode10 = "";
                    // The over-allocation flag comes from the server resource.
                    r2Res.Overallocated = new MPPBool(file, pr.IsOverAllocated);
                    r2Res.OvertimeCost = new MPPCost(file, pr.OvertimeCost);
                    r2Res.OvertimeRate = new MPPRate(file, 0d);
                    r2Res.OvertimeWork = new MPPWork(file, pr.OvertimeWorkTimeSpan);
                    // Peak is built from the total hours of the server's peak work span.
                    r2Res.Peak = new MPPPercent(file, pr.PeakWorkTimeSpan.TotalHours);
                    r2Res.Phonetics = pr.Phonetics;
                    r2Res.PercentWorkComplete = new MPPPercent(file, pr.PercentWorkComplete);
                    // Project copies the header tab name set from mpp.Name earlier, so every
                    // resource in this import carries the same project name.
                    r2Res.Project = file.ProjectHeader.ProjectTab;
                    r2Res.RBS = "";
                    r2Res.RegularWork = new MPPWork(file, pr.RegularWorkTimeSpan);
                    r2Res.RemainingCost = new MPPCost(file, pr.RemainingCost);
                    r2Res.RemainingOvertimeCost = new MPPCost(file, pr.RemainingOvertimeCost);
                    r2Res.RemainingOvertimeWork = new MPPWork(file, pr.RemainingOvertimeWorkTimeSpan);
                    r2Res.RemainingWork = new MPPWork(file, pr.RemainingWorkTimeSpan);
                    r2Res.ResponsePending = new MPPBool(file, false);
                    // ResourceCalendar holds the calendar chosen before the field list, and
                    // assignments of work resources use it as their calendar.
                    r2Res.ResourceCalendar = c;

                    if (createCalendar)
                        r2Res.ResourceCalendar.Name = r2Res.Name;

                    // StandardRate is zero with the third constructor argument 0.
                    r2Res.StandardRate = new MPPRate(file, 0d, 0);
                    r2Res.Start = new MPPDate(file, pr.Start);
                    r2Res.Start1 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start2 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start3 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start4 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start5 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start6 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start7 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start8 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start9 = new MPPDate(file, DateTime.MinValue);
                    r2Res.Start10 = new MPPDate(file, DateTime.MinValue);
                    // SV receives the server's schedule cost variance.
                    r2Res.SV = new MPPCost(file, pr.ScheduleCostVariance);
                    r2Res.TaskSummaryName = "";
                    r2Res.TeamStatusPending = new MPPBool(file, false);
                    r2Res.Text1 = "";
                    r2Res.Text2 = "";
                    r2Res.Text3 = "";
                    r2Res.Text4 = "";
                    r2Res.Text5 = "";
                    r2Res.Text6 = "";
                    r2Res.Text7 = "";
                    r2Res.Text8 = "";
                    r2Res.Text9 = "";
                    r2Res.Text10 = "";
                    r2Res.Text11 = "";
                    r2Res.Text12 = "";
                    r2Res.Text13 = "";
                    r2Res.Text14 = "";
                    r2Res.Text15 = "";
                    r2Res.Text16 = "";
                    r2Res.Text17 = "";
                    r2Res.Text18 = "";
                    r2Res.Text19 = "";
                    r2Res.Text20 = "";
                    r2Res.Text21 = "";
                    r2Res.Text22 = "";
                    r2Res.Text23 = "";
                    r2Res.Text24 = "";
                    r2Res.Text25 = "";
                    r2Res.Text26 = "";
                    r2Res.Text27 = "";
                    r2Res.Text28 = "";
                    r2Res.Text29 = "";
                    r2Res.Text30 = "";
                    // Resource type is derived from MaterialLabel alone: a null or empty label
                    // gives type 0, any other label gives type 1; the assignment stage reads this
                    // type to choose a calendar.
                    r2Res.Type = new MPPResourceType(file, (string.IsNullOrEmpty(pr.MaterialLabel)) ? 0 : 1);
                    r2Res.UpdateNeeded = new MPPBool(file, false);
                    r2Res.VAC = new MPPCost(file, 0L);
                    r2Res.WindowsUserAccount = "";
                    // Work and work variance are the last server values copied; the workgroup is
                    // set to its DEFAULT value.
                    r2Res.Work = new MPPWork(file, pr.WorkTimeSpan);
                    r2Res.WorkVariance = new MPPWork(file, pr.WorkVarianceTimeSpan);
                    r2Res.Workgroup = new MPPWorkgroup(file, MPPWorkgroupEnum.DEFAULT);


                }
            }

            // Resources are done; tasks come next.
            file.RaiseLoadProgressChanged(30);

            // Tasks are numbered from 1 again, independently of the resources.
            rescount = 0;
            // If the task items were not returned, no tasks are created, and every link or
            // assignment that refers to a task cannot be resolved.
            if (mpp.Tasks.AreItemsAvailable) {
                foreach (PublishedTask pTask in mpp.Tasks) {
                    rescount++;

                    // addTask adds the task to the file; the list is sorted after this loop ends.
                    task = file.addTask();
                    // A duplicate server task Id makes SortedList.Add throw, stopping the load.
                    TaskByUID.Add(pTask.Id, task);

                    // As with resources, UniqueID, ID and VisibleID all equal the task's 1-based
                    // position in the server collection.
                    task.UniqueID = rescount;
                    task.ID = rescount;
                    task.VisibleID = task.ID;

                    // Task fields follow the same pattern as resources: server values where a
                    // counterpart exists, fixed empty or zero values elsewhere.
                    task.ActualCost = new MPPCost(file, pTask.ActualCost);
                    task.ActualDuration = new MPPDuration(file, pTask.ActualDurationTimeSpan);
                    task.ActualFinish = new MPPDate(file, pTask.ActualFinish);
                    task.ActualOvertimeCost = new MPPCost(file, pTask.ActualOvertimeCost);
                    task.ActualOvertimeWork = new MPPWork(file, pTask.ActualOvertimeWork);
                    task.ActualStart = new MPPDate(file, pTask.ActualStart);
                    task.ActualWork = new MPPWork(file, pTask.ActualWorkTimeSpan);
                    task.ACWP = new MPPCost(file, 0L);
                    // Only the main baseline comes from the server; baselines 1 to 10 get zero
                    // cost, zero duration, MinValue dates and zero work.
                    task.BaselineCost = new MPPCost(file, pTask.BaselineCost);
                    task.Baseline1Cost = new MPPCost(file, 0L);
                    task.Baseline2Cost = new MPPCost(file, 0L);
                    task.Baseline3Cost = new MPPCost(file, 0L);
                    task.Baseline4Cost = new MPPCost(file, 0L);
                    task.Baseline5Cost = new MPPCost(file, 0L);
                    task.Baseline6Cost = new MPPCost(file, 0L);
                    task.Baseline7Cost = new MPPCost(file, 0L);
                    task.Baseline8Cost = new MPPCost(file, 0L);
                    task.Baseline9Cost = new MPPCost(file, 0L);
                    task.Baseline10Cost = new MPPCost(file, 0L);
                    task.BaselineDuration = new MPPDuration(file, pTask.BaselineDurationTimeSpan);
                    // Baseline durations 1 to 10 are built with value 0 and a second argument of
                    // 3, which differs from the -1 used for resource durations.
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
                    task.BaselineFinish = new MPPDate(file, pTask.BaselineFinish);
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
                    task.BaselineStart = new MPPDate(file, pTask.BaselineStart);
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
                    task.BaselineWork = new MPPWork(file, pTask.BaselineWorkTimeSpan);
                    task.Baseline1Work = new MPPWork(file, 0L);
                    task.Baseline2Work = new MPPWork(file, 0L);
                    task.Baseline3Work = new MPPWork(file, 0L);
                    task.Baseline4Work = new MPPWork(file, 0L);
                    task.Baseline5Work = new MPPWork(file, 0L);
                    task.Baseline6Work = new MPPWork(file, 0L);
                    task.Baseline7Work = new MPPWork(file, 0L);
                    task.Baseline8Work = new MPPWork(file, 0L);
                    task.Baseline9Work = new MPPWork(file, 0L);
                    task.Baseline10Work = new MPPWork(file, 0L);
                    // BCWP and BCWS come from the server; ACWP above and VAC further down are
                    // zero.
                    task.BCWP = new MPPCost(file, pTask.BudgetedCostWorkPerformed);
                    task.BCWS = new MPPCost(file, pTask.BudgetedCostWorkScheduled);
                    // Every task gets the PROPOSED booking type.
                    task.BookingType = new MPPBookingType(file, MPPBookingTypeEnum.PROPOSED);
                    task.Confirmed = new MPPBool(file, false);
                    // The constraint date comes from ConstraintStartEnd, and the constraint type
                    // is wrapped directly from the server's value.
                    task.ConstraintDate = new MPPDate(file, pTask.ConstraintStartEnd);
                    task.ConstraintType = new MPPConstraintType(pTask.ConstraintType);
                    task.Contact = pTask.Contact;
                    task.Cost = new MPPCost(file, pTask.Cost);
                    task.CostVariance = new MPPCost(file, pTask.CostVariance);
                    task.CPI = new MPPNumber(file, pTask.CostPerformanceIndex);
                    task.Created = new MPPDate(file, pTask.Created);
                    task.Critical = new MPPBool(file, pTask.IsCritical);
                    // CV and CostVariance receive the same server value.
                    task.CV = new MPPCost(file, pTask.CostVariance);
                    task.CVPercent = new MPPPercent(file, pTask.CostVariancePercentage);
                    task.Deadline = new MPPDate(file, pTask.Deadline);
                    task.Estimated = new MPPBool(file, false);
                    task.Duration = new MPPDuration(file, pTask.DurationTimeSpan);
                    task.DurationVariance = new MPPDuration(file, pTask.DurationVarianceTimeSpan);
                    task.EAC = new MPPCost(file, pTask.EstimateAtCompletion);
                    // Early and late dates come from the server's earliest and latest start and
                    // finish, not from a local schedule calculation.
                    task.EarlyFinish = new MPPDate(file, pTask.EarliestFinish);
                    task.EarlyStart = new MPPDate(file, pTask.EarliestStart);
                    task.EarnedValueMethod = new MPPEarnedValueMethod(file, 0);
                    task.EffortDriven = new MPPBool(file, pTask.IsEffortDriven);
                    task.ExternalTask = new MPPBool(file, pTask.IsExternalTask);
                    task.Finish = new MPPDate(file, pTask.Finish);
                    task.FinishSlack = new MPPDuration(file, pTask.FinishSlackTimeSpan);
                    task.FinishVariance = new MPPDurationVariance(file, pTask.FinishVarianceTimeSpan);
                    task.FixedCost = new MPPCost(file, pTask.FixedCost);
                    // Fixed cost accrual is wrapped from the server value without a file argument,
                    // unlike most of the other wrappers.
                    task.FixedCostAccrual = new MPPAccrueType(pTask.FixedCostAccrual);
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
                    task.FreeSlack = new MPPDuration(file, pTask.FreeSlackTimeSpan);
                    task.GroupBySummary = new MPPBool(file, false);
                    task.HideBar = new MPPBool(file, false);
                    task.Hyperlink = "";
                    task.HyperlinkAddress = "";
                    task.HyperlinkSubAddress = "";
                    // Both hyperlink parts are empty, so HyperlinkHref ends up empty as well.
                    task.HyperlinkHref = (task.HyperlinkSubAddress == "") ? task.HyperlinkAddress : (task.HyperlinkAddress + "#" + task.HyperlinkSubAddress);
                    task.IgnoreResourceCalendar = new MPPBool(file, false);
                    // Every task created in this loop has IsNull false, so each of them passes the
                    // non-null check in the header roll-up below.
                    task.IsNull = (bool)new MPPBool(file, false);

                    bool isSubProject = pTask.IsSubProject;
                    // The SubProject reference is read only if the server returned it; otherwise
                    // the Guid is empty and the task is treated as a plain task.
                    Guid subProjectGUID = (pTask.IsPropertyAvailable("SubProject")) ? pTask.SubProject.Id : Guid.Empty;

                    // A task is marked as a subproject only when the server flags it and its
                    // subproject Guid matches the UID of an entry in Projects; in every other case
                    // IsSubproject ends up false.
                    if (isSubProject && subProjectGUID != Guid.Empty) {
                        // isSubProject is cleared here and set back to true only by a matching
                        // entry in the loop, so the final value reflects whether a match was
                        // found.
                        isSubProject = false;
                        task.IsSubproject = (bool)new MPPBool(file, true);
                        foreach (Project subProject in Projects.Values) {
                            if (subProject.UID == subProjectGUID) {
                                isSubProject = true;
                                task.SubPrjInfo = new SubprojectInfo();
                                // The subproject path is the literal prefix "<>/" plus the matched
                                // project's name; for a project named "Build", this gives
                                // "<>/Build", which is also used as the local path and the
                                // subproject file name.
                                task.SubPrjInfo.mPath = "<>/" + subProject.Name;
                                task.SubPrjInfo.fileExists = true;
                                task.SubPrjInfo.SubProjectPath = task.SubPrjInfo.mPath;
                                task.SubPrjInfo.ID = subProject.ID;
                                task.SubPrjInfo.SubProjectLocalPath = task.SubPrjInfo.mPath;
                                task.SubprojectFile = task.SubPrjInfo.mPath;
                                // The subproject record is keyed by the task's UniqueID, and
                                // OldUniqueID keeps the same number alongside it.
                                task.SubPrjInfo.TaskUniqueId = task.UniqueID;
                                task.OldUniqueID = task.UniqueID;
                                file.SubProjectsInfo.Add(task.UniqueID, task.SubPrjInfo);
                                break;
                            }
                        }
                        // This overwrites the provisional true set at the start of the block with
                        // the result of the search.
                        task.IsSubproject = (bool)new MPPBool(file, isSubProject);
                    } else {
                        task.IsSubproject = (bool)new MPPBool(file, false);
                    }

                    // Leveling flags, leveling delay, marked and milestone come from the server.
                    task.LateFinish = new MPPDate(file, pTask.LatestFinish);
                    task.LateStart = new MPPDate(file, pTask.LatestStart);
                    task.LevelAssignments = new MPPBool(file, pTask.LevelingAdjustsAssignments);
                    task.LevelingCanSplit = new MPPBool(file, pTask.LevelingCanSplit);
                    task.LevelingDelay = new MPPDuration(file, pTask.LevelingDelayTimeSpan);
                    task.LinkedFields = new MPPBool(file, false);
                    task.Marked = new MPPBool(file, pTask.IsMarked);
                    task.Milestone = new MPPBool(file, pTask.IsMilestone);
                    // As with resources, NotesText is set first because Notes is built from it.
                    task.Name = pTask.Name;
                    task.NotesText = pTask.Notes;
                    task.Notes = file.GetTextNotes(task.NotesText);
                    // Task custom numbers 1 to 20 are decimal zero, and outline codes 1 to 10 are
                    // null rather than empty strings.
                    task.Number1 = new MPPNumber(file, decimal.Zero);
                    task.Number2 = new MPPNumber(file, decimal.Zero);
                    task.Number3 = new MPPNumber(file, decimal.Zero);
                    task.Number4 = new MPPNumber(file, decimal.Zero);
                    task.Number5 = new MPPNumber(file, decimal.Zero);
                    task.Number6 = new MPPNumber(file, decimal.Zero);
                    task.Number7 = new MPPNumber(file, decimal.Zero);
                    task.Number8 = new MPPNumber(file, decimal.Zero);
                    task.Number9 = new MPPNumber(file, decimal.Zero);
                    task.Number10 = new MPPNumber(file, decimal.Zero);
                    task.Number11 = new MPPNumber(file, decimal.Zero);
                    task.Number12 = new MPPNumber(file, decimal.Zero);
                    task.Number13 = new MPPNumber(file, decimal.Zero);
                    task.Number14 = new MPPNumber(file, decimal.Zero);
                    task.Number15 = new MPPNumber(file, decimal.Zero);
                    task.Number16 = new MPPNumber(file, decimal.Zero);
                    task.Number17 = new MPPNumber(file, decimal.Zero);
                    task.Number18 = new MPPNumber(file, decimal.Zero);
                    task.Number19 = new MPPNumber(file, decimal.Zero);
                    task.Number20 = new MPPNumber(file, decimal.Zero);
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
                    // The outline level comes from the server and is also kept in
                    // OutlineLevelOriginal; the reverse pass after sorting uses OutlineLevel to
                    // fill blank rows.
                    task.OutlineLevel = (task.ID == 0) ? 0 : pTask.OutlineLevel;
                    task.OutlineLevelOriginal = task.OutlineLevel;
                    task.Overallocated = new MPPBool(file, pTask.IsOverAllocated);
                    // The outline number is the server's outline position string.
                    task.OutlineNumber = pTask.OutlinePosition;
                    task.OvertimeCost = new MPPCost(file, pTask.OvertimeCost);
                    task.OvertimeWork = new MPPWork(file, pTask.OvertimeWorkTimeSpan);
                    task.PercentComplete = new MPPPercent(file, pTask.PercentComplete);
                    task.PercentWorkComplete = new MPPPercent(file, pTask.PercentWorkComplete);
                    task.PhysicalPercentComplete = new MPPPercent(file, pTask.PercentPhysicalWorkComplete);
                    // Predecessor and successor lists start empty here and are filled only in the
                    // link stage, after every task exists.
                    task.Predecessors = new MPPRelationList();
                    task.PreleveledFinish = new MPPDate(file, pTask.PreLevelingFinish);
                    task.PreleveledStart = new MPPDate(file, pTask.PreLevelingStart);
                    // Priority is copied as a plain value.
                    task.Priority = pTask.Priority;
                    task.Project = "";
                    // The recurring and rollup flags are read from the server's IsRecurring and
                    // IsRolledUp.
                    task.Recurring = new MPPBool(file, pTask.IsRecurring);
                    task.RegularWork = new MPPWork(file, pTask.RegularWorkTimeSpan);
                    task.RemainingCost = new MPPCost(file, pTask.RemainingCost);
                    task.RemainingDuration = new MPPDuration(file, pTask.RemainingDurationTimeSpan);
                    task.RemainingOvertimeCost = new MPPCost(file, pTask.RemainingOvertimeCost);
                    task.RemainingOvertimeWork = new MPPWork(file, pTask.RemainingOvertimeWorkTimeSpan);
                    task.RemainingWork = new MPPWork(file, pTask.RemainingWorkTimeSpan);
                    task.ResponsePending = new MPPBool(file, false);
                    // Resume and Stop dates come from the server, like Start and Finish.
                    task.Resume = new MPPDate(file, pTask.Resume);
                    task.Rollup = new MPPBool(file, pTask.IsRolledUp);
                    task.SPI = new MPPNumber(file, pTask.SchedulePerformanceIndex);
                    task.Start = new MPPDate(file, pTask.Start);
                    task.StartSlack = new MPPDuration(file, pTask.StartSlackTimeSpan);
                    task.StartVariance = new MPPDurationVariance(file, pTask.StartVarianceTimeSpan);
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
                    task.Stop = new MPPDate(file, pTask.Stop);
                    // This resets SubprojectFile for every task not linked to a subproject above.
                    if (!task.IsSubproject)
                        task.SubprojectFile = "";
                    // The read-only subproject flag is copied even for tasks that are not
                    // subprojects.
                    task.SubprojectReadonly = new MPPBool(file, pTask.IsSubProjectReadOnly);
                    task.Successors = new MPPRelationList();
                    task.Summary = new MPPBool(file, pTask.IsSummary);
                    task.SV = new MPPCost(file, pTask.ScheduleCostVariance);
                    task.SVPercent = new MPPPercent(file, pTask.ScheduleVariancePercentage);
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
                    task.TotalSlack = new MPPDuration(file, pTask.TotalSlackTimeSpan);
                    // The task type is wrapped from the server's TaskType without a file argument.
                    task.Type = new MPPTaskType(pTask.TaskType);
                    // The unique-ID and WBS predecessor and successor fields are assigned the
                    // lists created above rather than new lists.
                    task.UniqueIDPredecessors = task.Predecessors;
                    task.UniqueIDSuccessors = task.Successors;
                    task.UpdateNeeded = new MPPBool(file, false);
                    task.VAC = new MPPCost(file, 0L);

                    string wbs = pTask.WorkBreakdownStructure;
                    // An empty or missing WBS code is stored as null rather than an empty string.
                    task.WBS = string.IsNullOrEmpty(wbs) ? null : wbs;
                    task.WBSPredecessors = task.Predecessors;
                    task.WBSSuccessors = task.Successors;
                    task.Work = new MPPWork(file, pTask.WorkTimeSpan);
                    task.WorkVariance = new MPPWork(file, pTask.WorkVarianceTimeSpan);

                    if (task.UniqueID == 0 && file.ProjectHeader.IsFirst) {
                        file.ProjectHeader.Priority = task.Priority;
                        file.ProjectHeader.StartSoon = task.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
                    }

                    // Header roll-up: each imported task widens the header's date ranges, and a
                    // header date whose year is below 1980 is treated as not yet set.
                    if (task.UniqueID >= 0 && !task.IsNull) {
                        // IsFirst is cleared once the first real task has been seen.
                        file.ProjectHeader.IsFirst = false;

                        // The first task seeds any unset header start and finish; for example, a
                        // header start still at year 1 takes the first task's start date.
                        if (file.ProjectHeader.StartDate.Year < 1980)
                            file.ProjectHeader.StartDate = task.Start.Date;

                        if (file.ProjectHeader.FinishDate.Year < 1980)
                            file.ProjectHeader.FinishDate = task.Finish.Date;

                        // Later tasks only widen the range: with task starts on day 5 and then day
                        // 2, the header start ends at day 2; with finishes on day 10 and then day
                        // 20, the header finish ends at day 20.
                        if (task.Start.Date.Ticks < file.ProjectHeader.StartDate.Ticks)
                            file.ProjectHeader.StartDate = task.Start.Date;

                        if (task.Finish.Date.Ticks > file.ProjectHeader.FinishDate.Ticks)
                            file.ProjectHeader.FinishDate = task.Finish.Date;

                        // Actual start is rolled up only for tasks whose actual start is valid,
                        // and it keeps the earliest valid value.
                        if (task.ActualStart.IsValid()) {
                            if (file.ProjectHeader.ActualStart.Year < 1980)
                                file.ProjectHeader.ActualStart = task.ActualStart.Date;

                            if (task.ActualStart.Date.Ticks < file.ProjectHeader.ActualStart.Ticks)
                                file.ProjectHeader.ActualStart = task.ActualStart.Date;
                        }

                        // The header baseline start is seeded from the header start, is pulled
                        // earlier whenever the header start moves earlier, and then moves earlier
                        // again for any valid task baseline start that is earlier still.
                        if (file.ProjectHeader.BaselineStart.Year < 1980)
                            file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;

                        if (file.ProjectHeader.StartDate.Ticks < file.ProjectHeader.BaselineStart.Ticks)
                            file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;

                        if (task.BaselineStart.IsValid()) {
                            if (task.BaselineStart.Date.Ticks < file.ProjectHeader.BaselineStart.Ticks)
                                file.ProjectHeader.BaselineStart = task.BaselineStart.Date;
                        }

                        // Actual finish keeps the latest valid task actual finish, seeded the same
                        // way as actual start.
                        if (task.ActualFinish.IsValid()) {
                            if (file.ProjectHeader.ActualFinish.Year < 1980)
                                file.ProjectHeader.ActualFinish = task.ActualFinish.Date;

                            if (task.ActualFinish.Date.Ticks > file.ProjectHeader.ActualFinish.Ticks)
                                file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
                        }

                        // The header baseline finish mirrors the start logic in the other
                        // direction: seeded from the header finish, it keeps the latest of the
                        // header finish and any valid task baseline finish.
                        if (file.ProjectHeader.BaselineFinish.Year < 1980)
                            file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;

                        if (file.ProjectHeader.FinishDate.Ticks > file.ProjectHeader.BaselineFinish.Ticks)
                            file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;

                        if (task.BaselineFinish.IsValid()) {
                            if (task.BaselineFinish.Date.Ticks > file.ProjectHeader.BaselineFinish.Ticks)
                                file.ProjectHeader.BaselineFinish = task.BaselineFinish.Date;
                        }
                    }
                }
            }


        // Tasks are put in TaskComparer order before the ID indexes are built, so the pass below
        // walks them in that order.
        TaskComparer tc = new TaskComparer();
            file.AllTasks.Sort(tc);

            // Both indexes are rebuilt from scratch with capacity for every task, replacing any
            // earlier contents.
            file.TasksUniqueIDs = new SortedList(file.AllTasks.Count);
            file.TasksIDs = new SortedList(file.AllTasks.Count);

            int lastLevel = 0;
            Task prevTask = null;
            // The pass runs from the last task to the first, so a blank row takes the outline
            // level of the nearest non-blank row after it; for rows A at level 2, a blank row,
            // then B at level 3, the blank row gets 3, and blank rows at the very end get 0.
            for (int i = file.AllTasks.Count - 1; i >= 0; i--) {
                prevTask = (Task)file.AllTasks[i];
                Task task2 = prevTask;

                // If two tasks share a UniqueID or an ID, the one nearer the end of the sorted
                // list is indexed and the other is left out.
                if (!file.TasksUniqueIDs.ContainsKey(task2.UniqueID)) {
                    file.TasksUniqueIDs.Add(task2.UniqueID, task2);
                }

                if (!file.TasksIDs.ContainsKey(task2.ID)) {
                    file.TasksIDs.Add(task2.ID, task2);
                }

                // A blank row is reset to an empty, zero-length entry dated at the header start,
                // so it does not affect later processing.
                if (task2.IsNull) {
                    task2.OutlineLevel = lastLevel;
                    // The chained assignment gives all six flags the same false MPPBool value.
                    task2.Marked = task2.Milestone = task2.Critical = task2.HideBar = task2.Rollup = task2.Summary = new MPPBool(file, false);
                    task2.BaselineDuration = task2.Duration = new MPPDuration(file, 0, 0);
                    // Start, finish and both baseline dates of a blank row are set to the header
                    // start date found by the roll-up.
                    task2.BaselineStart = task2.BaselineFinish = task2.Start = task2.Finish = new MPPDate(file, file.ProjectHeader.StartDate);
                    task2.Deadline = new MPPDate(file, DateTime.MinValue);
                    task2.Name = "";
                    task2.Priority = 0;
                    task2.Type = new MPPTaskType(0);
                    task2.BaselineCost = task2.Cost = new MPPCost(file, 0L);
                } else {
                    // Only non-blank rows update lastLevel, which the next blank row met in this
                    // reverse walk then uses.
                    lastLevel = task2.OutlineLevel;
                }
            }

            // Tasks are indexed; links come next.
            file.RaiseLoadProgressChanged(50);


           

            // If no link items were returned, tasks keep empty predecessor and successor lists.
            if (mpp.TaskLinks.AreItemsAvailable) {
                foreach (PublishedTaskLink link in mpp.TaskLinks) {
                    // The task objects at both ends of each link are fetched in two separate round
                    // trips, so a project with many links makes many server calls.
                    link.Context.Load(link.Start);
                    link.Context.ExecuteQuery();

                    link.Context.Load(link.End  );
                    link.Context.ExecuteQuery();


                    // The Start end is the predecessor t and the End end is the successor st; the
                    // indexer returns null for an unknown Id, so both ends must be tasks created
                    // above.
                    t = (Task)TaskByUID[link.Start.Id];
                    st = (Task)TaskByUID[link.End.Id];
                    dependency = link.DependencyType;
                    // Each link is stored twice, as a predecessor on the successor task and as a
                    // successor on the predecessor task, so both tasks see it.
                    r = st.addPredecessor(t, file);
                    // The server's dependency number is cast straight to RelationEnum, so the two
                    // numbering schemes must match value for value.
                    r.Type = (RelationEnum)dependency;
                    // Lag is set to zero on both records; no lag is read from the server link.
                    r.Duration = new MPPDuration(file, new TimeSpan(0L));
                    r2 = t.addSuccessor(st, file);
                    r2.Type = (RelationEnum)dependency;
                    r2.Duration = new MPPDuration(file, new TimeSpan(0L));
                }                   
                                    
            }


            // Links are done; assignments come next.
            file.RaiseLoadProgressChanged(55);


            // Assignments are numbered from 1, and the count goes up even for assignments that are
            // skipped, so the numbers can have gaps: if the second assignment's task cannot be
            // found, the ones added get 1 and 3.
            rescount = 0;
            if (mpp.Assignments.AreItemsAvailable) {
                foreach (PublishedAssignment pa in mpp.Assignments) {
                    rescount++;

                    // The assignment's task and resource are each fetched in their own round trip,
                    // giving two server calls per assignment.
                    pa.Context.Load(pa.Task);
                    pa.Context.ExecuteQuery();

                    pa.Context.Load(pa.Resource);
                    pa.Context.ExecuteQuery();

                    // A task or resource without an Id becomes Guid.Empty, which the lookups below
                    // do not find unless a server object itself had that Guid.
                    taskGUID = (pa.Task.IsPropertyAvailable("Id")) ? pa.Task.Id : Guid.Empty;
                    resGUID = (pa.Resource.IsPropertyAvailable("Id")) ? pa.Resource.Id : Guid.Empty;

                    // SortedList.Contains checks keys, so an unknown Guid gives null rather than
                    // an exception.
                    task = TaskByUID.Contains(taskGUID) ? (Task)TaskByUID[taskGUID] : null;
                    r2Res = ResourceByUID.Contains(resGUID) ? (Resource)ResourceByUID[resGUID] : null;

                    // An assignment whose task is not found is dropped entirely; one whose
                    // resource is not found is kept as an assignment without a resource.
                    if (task != null) {
                        if (r2Res != null) {
                            // The assignment is linked both ways, from the task and from the
                            // resource.
                            a = task.addResourceAssignment(r2Res);
                            r2Res.addResourceAssignment(a);
                            // Only resources of the work type use their own calendar; other
                            // resources fall back to the project calendar.
                            if (r2Res.Type.ResourceType == MPPResourceTypeEnum.WORK)
                                c = r2Res.ResourceCalendar;
                            else
                                c = file.GetProjectCalendar();
                        }
                        else {
                            // The parameterless overload adds an assignment that has no resource,
                            // and it uses the project calendar.
                            a = task.addResourceAssignment();
                            c = file.GetProjectCalendar();
                        }

                        // The assignment's unique ID is the running assignment count, including
                        // any skipped assignments.
                        a.AssignmentUniqueID = rescount;
                        a.ActualCost = new MPPCost(file, pa.ActualCost);
                        a.ActualFinish = new MPPDate(file, pa.ActualFinish);
                        a.ActualStart = new MPPDate(file, pa.ActualStart);
                        a.ActualWork = new MPPWork(file, pa.ActualWorkTimeSpan);  
                        a.BaselineCost = new MPPCost(file, pa.BaselineCost);
                        a.BaselineFinish = new MPPDate(file, pa.BaselineFinish);
                        a.BaselineStart = new MPPDate(file, pa.BaselineStart);
                        a.BaselineWork = new MPPWork(file, pa.BaselineWorkTimeSpan);
                        // The calendar chosen above is stored on the assignment.
                        a.Calendar = c;
                        a.Cost = new MPPCost(file, pa.Cost);
                        a.Created = new MPPDate(file, pa.Created);
                        a.Delay = new MPPDuration(file, pa.DelayTimeSpan);
                        a.Finish = new MPPDate(file, pa.Finish);
                        a.LinkedFields = new MPPBool(file, false);
                        a.NotesText = pa.Notes;
                        // As for tasks and resources, NotesText is set first because Notes is
                        // built from it.
                        a.Notes = file.GetTextNotes(a.NotesText);
                        a.OvertimeWork = new MPPWork(file, pa.OvertimeWorkTimeSpan);
                        // The resume date is stored as the raw server value, not wrapped like the
                        // other dates.
                        a.resumeDate = pa.Resume;
                        a.Start = new MPPDate(file, pa.Start);
                        // Units are fixed at 100 percent regardless of the server, and peak units
                        // copy that same percent.
                        a.Units = new MPPPercent(file, 100);
                        a.AssignmentPeakUnits = a.Units.Percent;
                        a.Work = new MPPWork(file, pa.WorkTimeSpan);
                        // Every assignment gets work contour 0.
                        a.WorkContour = new MPPWorkContour(file, 0);
                        // An assignment is indexed by its number only if that number is not
                        // already present, so an existing entry with the same key is kept.
                        if (!file.AssignmentsByAssignID.ContainsKey(rescount))
                            file.AssignmentsByAssignID.Add(rescount, a);
                    }
                }
            }

            // reprocessTaskData runs only after tasks, links and assignments are all in place,
            // since it receives the fully built file.
            reprocessTaskData(file);

            // The last progress value this method reports is 75.
            file.RaiseLoadProgressChanged(75);
        }

    }
}
