/*
 * Builds an MPPFile from project tables read over ODBC. Process runs the stages in a fixed order
 * because later stages look up what earlier ones created. Calendars come before resources and
 * tasks, and tasks and resources come before links and assignments. A SortedList of resource UID
 * to calendar passes from the calendar stage to the resource stage. Every stage opens its own
 * connection, and each task and resource row triggers extra queries for its custom fields.
 * Afterwards the tasks are sorted, indexed by unique ID and ID, and blank rows are filled with
 * neutral values, while the Get* helpers turn DBNull into a default for each column read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Static-only reader: every member is static and the private constructor below stops callers
    /// from creating instances, so all state produced by a load lives in the MPPFile handed to each
    /// stage.
    /// </summary>
    public class MPPODBC
  {

        private MPPODBC()
        {
        }

    /// <summary>
    /// Entry point for a load: the caller supplies an MPPFile to fill, an ODBC connection string
    /// and a PROJ_ID, for example one returned by ProjectIDByName. Any stage failure is caught here
    /// and rethrown as a plain Exception whose message gets one more prefix, so a failed task query
    /// surfaces as "ODBC Process: ODBC ProcessTasks: " followed by the driver message. Only the
    /// message text is carried over, not the caught exception object or its stack trace.
    /// </summary>
    internal static void Process (MPPFile file, string _ConnectionString, int _ProjectID)
    {

      try {
    
         SortedList deferedAssnTaskUIDs = new SortedList ();
         // Shared between two stages: ProcessCalendars adds resource UID to MPXCalendar entries
         // for resource calendars, and ProcessResources reads them to give each resource its own
         // calendar and rename that calendar after the resource.
         SortedList resourceCalendarMap = new SortedList ();

        // Properties come first: this stage creates file.Options and fills the project header,
        // whose ProjectTab is later copied into each resource's Project field and used as the name
        // of a summary task with UID 0.
        ProcessProperties (file, _ConnectionString, _ProjectID);
        // Calendars must be loaded before resources, which read resourceCalendarMap, and before
        // tasks, which look up their calendar by unique ID through getBaseCalendarByUniqueID.
        ProcessCalendars (file, _ConnectionString, _ProjectID, resourceCalendarMap);
        ProcessResources (file, _ConnectionString, _ProjectID, resourceCalendarMap);
        // Tasks must precede links and assignments, which find tasks by unique ID and skip rows
        // whose task is not found, so moving these calls earlier would silently drop every
        // relation and assignment.
        ProcessTasks (file, _ConnectionString, _ProjectID);
        ProcessConstraints (file, _ConnectionString, _ProjectID);
        ProcessAssignments (file, _ConnectionString, _ProjectID);

        // Subproject marking runs once tasks exist, since it matches each task's UniqueID against
        // the entries in file.SubProjectsInfo.
        ProcessTaskWithSubProjects(file);

        // Must run last: it re-sorts and re-indexes the tasks, derives TotalSlack using the
        // successor lists set by ProcessConstraints, and builds the resource name, initials and
        // group lists from the assignments added by ProcessAssignments.
        ReprocessTaskData (file, deferedAssnTaskUIDs);
      
      } catch (Exception e) {
        throw new Exception("ODBC Process: " + e.Message);
      }
    }


    /// <summary>
    /// Looks up a project's PROJ_ID by exact name match against MSP_PROJECTS. Returns -1 when no
    /// row matches; if several projects share the name, the first row the driver returns wins. A
    /// null name is sent as an empty string. Any failure is rethrown as a plain Exception with a
    /// prefixed message, and the connection is released in the finally block.
    /// </summary>
    public static int ProjectIDByName(string _ConnectionString, string _ProjectName)
    {
      int projId = -1;

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;
      
      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
        
        string SQL = "SELECT * FROM MSP_PROJECTS WHERE (PROJ_NAME = ?)";

        command = new OdbcCommand(SQL, conn);
        // The name is bound to the ? placeholder rather than pasted into the SQL text; ODBC binds
        // parameters by position, so the "@ProjectName" label does not need to appear anywhere in
        // the statement.
        command.Parameters.AddWithValue("@ProjectName", _ProjectName ?? "");
        reader = command.ExecuteReader();
        if (reader.Read()) {
          projId = GetInt32 (reader, "PROJ_ID");
    }
      } catch (Exception e) {
      throw new Exception("ODBC ProcessProperties: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        // The connection is closed and disposed only if it reached the Open state; every stage
        // below releases its reader, then its command, then its connection with this same pattern.
        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }

      return projId;
    }

    /// <summary>
    /// Fills project-wide settings from the single MSP_PROJECTS row for the given ID: header title,
    /// calendar name and dates, default start and end times, duration and work units, hours per day
    /// and week, default rates and currency settings. If no row matches, only the empty Options
    /// object is set and the header keeps whatever values it had.
    /// </summary>
    private static void ProcessProperties (MPPFile file, string _ConnectionString, int _ProjectID)
    {
      
      // Options is created from an empty byte array before the query runs, so file.Options exists
      // even when the query fails or finds no row; the Schedule unit settings at the end of this
      // method write into this object.
      file.Options = new Options(new byte[0]);

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;
      
      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
        
        // The ID is an int, so concatenating it produces a plain numeric literal in the SQL text;
        // the other stages build their WHERE clauses the same way from the project ID and from
        // task, resource or calendar UIDs.
        string SQL = "SELECT * FROM MSP_PROJECTS WHERE (PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
        if (reader.Read()) {
          
          ProjectHeader header = file.ProjectHeader;
          header.ProjectTab = GetText(reader, "PROJ_PROP_TITLE");
          header.Calendar = GetText(reader, "PROJ_INFO_CAL_NAME");
          header.DateCreated = GetDateTime(reader, "PROJ_CREATION_DATE");
          header.DateLastUpdated = GetDateTime(reader, "PROJ_LAST_SAVED");
          header.DateStatus = GetDateTime(reader, "PROJ_INFO_STATUS_DATE");
          header.WeekStartDay = GetInt32(reader, "PROJ_OPT_WEEK_START_DAY");
          header.FiscalYear = GetInt32(reader, "PROJ_OPT_FY_START_MONTH");
          
          DateTimeSettings t_dSettings = file.DateTimeSettings;
          t_dSettings.setDefaultStartTime = GetDateTime (reader, "PROJ_OPT_DEF_START_TIME");
          t_dSettings.setDefaultEndTime = GetDateTime (reader, "PROJ_OPT_DEF_FINISH_TIME");
          
          DefaultSettings t_defaultSettings = file.DefaultSettings;
          // The stored duration entry format code is converted to units by
          // MPPUtility.getDurationUnits; the same column is read and converted again below for
          // Options.Schedule.
          t_defaultSettings.setDefaultDurationUnits = MPPUtility.getDurationUnits(GetInt32 (reader, "PROJ_OPT_DUR_ENTRY_FMT"));
          // The database stores minutes, divided by 60 after the float cast: 480 minutes per day
          // gives 8 hours and 2400 minutes per week gives 40. A null column reads as 0 and gives 0
          // hours.
          t_defaultSettings.setDefaultHoursInDay = (float) GetInt32 (reader, "PROJ_OPT_MINUTES_PER_DAY") / 60;
          t_defaultSettings.setDefaultHoursInWeek = (float) GetInt32 (reader, "PROJ_OPT_MINUTES_PER_WEEK") / 60;
          // Both rates are read as decimals, narrowed to double for MPXRate and built with the
          // same second constructor argument of 1.
          t_defaultSettings.setDefaultOvertimeRate = new MPXRate((double) GetDecimal (reader, "PROJ_OPT_DEF_OVT_RATE"), 1);
          t_defaultSettings.setDefaultStandardRate = new MPXRate((double) GetDecimal (reader, "PROJ_OPT_DEF_STD_RATE"), 1);
          t_defaultSettings.setDefaultWorkUnits = GetInt32 (reader, "PROJ_OPT_WORK_ENTRY_FMT");
          t_defaultSettings.setSplitInProgressTasks = GetBool (reader, "PROJ_OPT_SPLIT_IN_PROGRESS");
          t_defaultSettings.setUpdatingTaskStatusUpdatesResourceStatus = GetBool (reader, "PROJ_OPT_TASK_UPDATES_RES");
          
          CurrencySettings t_cSettings = file.CurrencySettings;
          t_cSettings.CurrencyDigits = GetInt32 (reader, "PROJ_OPT_CURRENCY_DIGITS");
          t_cSettings.CurrencySymbol = GetText (reader, "PROJ_OPT_CURRENCY_SYMBOL");
          t_cSettings.SymbolPosition = GetInt32 (reader, "PROJ_OPT_CURRENCY_POSITION");
          
          // Called only after the currency digits, symbol and position above have been stored, so
          // any format it derives from them reflects this project's row.
          file.UpdateCurrencyFormat ();

      
          // These repeat the entry-format conversions made for the default settings, storing the
          // results in the Options object created at the top of the method; the work units use the
          // same getDurationUnits conversion as durations.
          file.Options.Schedule.DurationTypeUnits = MPPUtility.getDurationUnits(GetInt32 (reader, "PROJ_OPT_DUR_ENTRY_FMT"));
          file.Options.Schedule.WorkTypeUnits = MPPUtility.getDurationUnits(GetInt32 (reader, "PROJ_OPT_WORK_ENTRY_FMT"));
          
        }
      } catch (Exception e) {
        throw new Exception("ODBC ProcessProperties: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
     
    
    }

    /// <summary>
    /// Loads calendars in two passes over MSP_CALENDARS on one connection: pass one adds base
    /// calendars, pass two adds per-resource calendars that derive from a base. calendarMap records
    /// each calendar UID added so a UID seen twice is added once. resourceMap, the shared map from
    /// Process, receives resource UID to calendar for every resource calendar, which
    /// ProcessResources then consumes. Each added calendar also gets its weekly hours and
    /// exceptions through two more queries with their own connections.
    /// </summary>
    private static void ProcessCalendars (MPPFile file, string _ConnectionString, int _ProjectID, SortedList resourceMap)
    {
      

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      MPXCalendar calendar = null;

      // Local to this call: the key is calendar UID and the value its base calendar UID; it is
      // only used to skip calendar UIDs already added, across both passes.
      SortedList calendarMap = new SortedList ();

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
        
        // First pass: only rows flagged as base calendars for this project.
        string SQL = "SELECT * FROM MSP_CALENDARS WHERE (CAL_IS_BASE_CAL <> 0 AND PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();

      object calendarUID = null;  
            object baseCalUID = null;  
            object mappedResourceUID = null;  
      int baseCalUIDInt = -1, calendarUIDInt = -1;  

            while (reader.Read()) {
              calendarUID = reader["CAL_UID"];
        baseCalUID = reader["CAL_BASE_UID"];
        mappedResourceUID = reader["RES_UID"];
        // A row is used only if it has a base UID and a non-negative calendar UID. The (int)
        // unboxing requires CAL_UID to arrive as a boxed Int32, while Convert.ToInt32 handles the
        // other columns.
        if (baseCalUID != DBNull.Value && (int) calendarUID >= 0) {
          baseCalUIDInt = Convert.ToInt32 (baseCalUID);
          // In this pass only rows whose base UID is negative become base calendars, for example
          // CAL_BASE_UID -1 with CAL_UID 1; a base-flagged row pointing at another calendar is
          // skipped.
          if (baseCalUIDInt < 0) {
            calendarUIDInt = Convert.ToInt32 (calendarUID);
            if (calendarUIDInt >= 0 && !calendarMap.ContainsKey (calendarUIDInt)) {
              calendar = file.addBaseCalendar ();
              calendar.UniqueID = calendarUIDInt;
              calendar.Name = GetText (reader, "CAL_NAME");
              // Hours and exceptions are selected by CAL_UID, so UniqueID must be assigned before
              // these calls; each call opens its own connection while this reader is still open.
              ProcessCalendarHours (_ConnectionString, _ProjectID, calendar);
              ProcessCalendarExceptions (_ConnectionString, _ProjectID, calendar);
              // Recorded here so the second pass cannot add the same CAL_UID again as a resource
              // calendar.
              calendarMap.Add (calendarUIDInt, baseCalUIDInt);
              file.Calendars.Add(calendar);
            }
          }
        }
      }
      
      if (reader != null) {
        reader.Close ();
        reader = null;
      }

  
        // Second pass: calendars not flagged as base, with non-negative UIDs, which are tied to
        // resources through RES_UID.
        SQL = "SELECT * FROM MSP_CALENDARS WHERE (CAL_IS_BASE_CAL = 0 AND CAL_UID >= 0 AND PROJ_ID = " + _ProjectID + ")";

          command = new OdbcCommand(SQL, conn);
          reader = command.ExecuteReader();

            while (reader.Read()) {
         calendarUID = reader["CAL_UID"];
      baseCalUID = reader["CAL_BASE_UID"];
      mappedResourceUID = reader["RES_UID"];
      if (baseCalUID != DBNull.Value && (int) calendarUID >= 0) {
        baseCalUIDInt = Convert.ToInt32 (baseCalUID);
                // Here the base UID must be non-negative, since it names the base calendar that
                // addResourceCalendar derives the new calendar from.
                if (baseCalUIDInt >= 0) {
                  calendarUIDInt = Convert.ToInt32 (calendarUID);
                  int t_ResourceUID = Convert.ToInt32 (mappedResourceUID);
          // A row is kept only when the calendar UID is new, the resource UID is positive and that
          // resource has no calendar yet, so each resource gets at most one calendar: with two
          // rows for RES_UID 5, the first one read wins.
          if (calendarUIDInt >= 0 && !calendarMap.ContainsKey (calendarUIDInt)&& t_ResourceUID >0 && !resourceMap.Contains(t_ResourceUID)) {
            calendar = file.addResourceCalendar (baseCalUIDInt);
                    calendar.UniqueID = calendarUIDInt;
            // The resource UID serves as a temporary name; ProcessResources replaces it with the
            // resource's name when it takes the calendar from resourceMap.
            calendar.Name = t_ResourceUID.ToString ();
            ProcessCalendarHours (_ConnectionString, _ProjectID, calendar);
            ProcessCalendarExceptions (_ConnectionString, _ProjectID, calendar);
            calendarMap.Add (calendarUIDInt, baseCalUIDInt);
            // This entry is how ProcessResources finds the calendar, looking it up by the
            // resource's UniqueID.
            resourceMap.Add (t_ResourceUID, calendar);
            file.Calendars.Add (calendar);
                    }
                  }
                }
              }
      
       } catch (Exception e) {
        throw new Exception("ODBC ProcessCalendars: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
     
    }

    /// <summary>
    /// Reads the weekly working pattern for one calendar from MSP_CALENDAR_DATA rows whose
    /// CD_DAY_OR_EXCEPTION is positive, in ascending day order. Each row sets one day as working or
    /// not and adds a calendar-hours entry for it; working days get up to three time intervals. The
    /// calendar's UniqueID and the project ID select the rows.
    /// </summary>
    private static void ProcessCalendarHours (string _ConnectionString, int _ProjectID, MPXCalendar cal)
    {
      
      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      SortedList t_dayofWeeks = new SortedList ();

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
        
        // Rows with CD_DAY_OR_EXCEPTION 0 are left to ProcessCalendarExceptions; each positive
        // value is the day index passed unchanged to SetWorkingDay and addCalendarHours.
        string SQL = "SELECT * FROM MSP_CALENDAR_DATA WHERE (CAL_UID = " + cal.UniqueID + " AND PROJ_ID = " + _ProjectID + " AND CD_DAY_OR_EXCEPTION > 0) ORDER BY CD_DAY_OR_EXCEPTION";
  
        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();

      int t_dayOfWeek = 0;

      bool working = false;

          while (reader.Read()) {
        t_dayOfWeek = GetInt32 (reader, "CD_DAY_OR_EXCEPTION"); //Integer index

              working = GetInt32 (reader, "CD_WORKING") == 1; //ByteBool
        
        // A non-working day still gets an hours entry, with no intervals set on it.
        if (!working) {
                cal.SetWorkingDay (t_dayOfWeek, false);
                cal.addCalendarHours (t_dayOfWeek);
              } else {
                cal.SetWorkingDay (t_dayOfWeek, true);
                MPXCalendarHours hours = cal.addCalendarHours (t_dayOfWeek);
                DateTime start; 
                DateTime end;
                
                start = GetDateTime (reader, "CD_FROM_TIME1");
                end = GetDateTime (reader, "CD_TO_TIME1");
                // The first interval is set for every working day; a null CD_FROM_TIME1 or
                // CD_TO_TIME1 is passed as DateTime.MinValue by GetDateTime.
                hours.SetInterval (start, end, IntervalType.Interval_1);
                
                // Intervals are read in a chain: slot 3 is read only when slot 2's start is
                // present, so a row with times in slots 1 and 3 but not 2 yields one interval. A
                // null end time arrives as DateTime.MinValue.
                if (reader ["CD_FROM_TIME2"] != DBNull.Value) {
                  start = GetDateTime (reader, "CD_FROM_TIME2");
                  end = GetDateTime (reader, "CD_TO_TIME2");
                  hours.SetInterval (start, end, IntervalType.Interval_2);
                  
                  if (reader ["CD_FROM_TIME3"] != DBNull.Value) {
                    start = GetDateTime (reader, "CD_FROM_TIME3");
                    end = GetDateTime (reader, "CD_TO_TIME3");                  
                    hours.SetInterval (start, end, IntervalType.Interval_3);
                  }          
                }
                
              }

      }
      
       } catch (Exception e) {
        throw new Exception("ODBC ProcessCalendarHours: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }

      }
      
       /// <summary>
       /// Reads the exception rows (CD_DAY_OR_EXCEPTION = 0) for one calendar, ordered by CD_UID,
       /// and adds one calendar exception per row with its date range, working flag and, for
       /// working exceptions, up to three intervals chained the same way as the weekly hours.
       /// </summary>
       private static void ProcessCalendarExceptions (string _ConnectionString, int _ProjectID, MPXCalendar cal)
    {
      
      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      SortedList t_dayofWeeks = new SortedList ();

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
        
        string SQL = "SELECT * FROM MSP_CALENDAR_DATA WHERE (CAL_UID = " + cal.UniqueID + " AND PROJ_ID = " + _ProjectID + " AND CD_DAY_OR_EXCEPTION = 0) ORDER BY CD_UID";
  
        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();

      bool working = false;

          while (reader.Read()) {
        
        MPXCalendarException t_mce = cal.addCalendarException();
        
        t_mce.FromDate = GetDateTime (reader, "CD_FROM_DATE");
        t_mce.ToDate = GetDateTime (reader, "CD_TO_DATE");
      // A row whose from and to dates are identical would give a zero-length range, so the end is
      // moved to the last millisecond of that day: from D 00:00 to D 00:00 becomes from D 00:00 to
      // D 23:59:59.999. Ranges whose ends differ are kept as read.
      if (t_mce.FromDate.Ticks == t_mce.ToDate.Ticks) {
        t_mce.ToDate = t_mce.ToDate.AddDays(1);
        t_mce.ToDate = t_mce.ToDate.AddMilliseconds(-1);
      }

              working = GetInt32 (reader, "CD_WORKING") == 1; //ByteBool

        // A non-working exception keeps no intervals; only working exceptions read the time
        // columns.
        if (!working) {
          t_mce.IsWorking = false;
                 } else {
                   t_mce.IsWorking = true;
                    
                   DateTime start; 
             DateTime end;
                
                   start = GetDateTime (reader, "CD_FROM_TIME1");
                   end = GetDateTime (reader, "CD_TO_TIME1");
                   t_mce.SetInterval (start, end, IntervalType.Interval_1);
                
                   // As in ProcessCalendarHours, slot 3 is read only when slot 2 is present.
                   if (reader ["CD_FROM_TIME2"] != DBNull.Value) {
                       start = GetDateTime (reader, "CD_FROM_TIME2");
                       end = GetDateTime (reader, "CD_TO_TIME2");
                       t_mce.SetInterval (start, end, IntervalType.Interval_2);
                  
                       if (reader ["CD_FROM_TIME3"] != DBNull.Value) {
                           start = GetDateTime (reader, "CD_FROM_TIME3");
                           end = GetDateTime (reader, "CD_TO_TIME3");                  
                           t_mce.SetInterval (start, end, IntervalType.Interval_3);
                       }          
           }
                
       }

      }
      
       } catch (Exception e) {
        throw new Exception("ODBC ProcessCalendarExceptions: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }

      }
      
    /// <summary>
    /// Creates one Resource per MSP_RESOURCES row with a positive RES_UID, copying cost, work,
    /// date, rate and flag columns and filling every other field with an empty or zero value. Each
    /// resource takes the calendar ProcessCalendars stored for its UID in resourceCalendarMap, or
    /// the project calendar otherwise, then runs one more query for its custom text fields.
    /// ProcessProperties must have run, since the header's ProjectTab is copied into each resource.
    /// </summary>
    private static void ProcessResources (MPPFile file, string _ConnectionString, int _ProjectID, SortedList resourceCalendarMap)
    {
      
      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;
      
      Resource resource = null;
      MPXCalendar calendar = null;

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
        
        // RES_UID 0 and negative UIDs are excluded by the SQL itself.
        string SQL = "SELECT * FROM MSP_RESOURCES WHERE (RES_UID > 0 AND PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();

      object resourceID = null;
      object resourceUID = null;
      bool isCalendarMapped = false;

        while (reader.Read()) {
                resourceID = reader["RES_ID"];
                resourceUID = reader["RES_UID"];
                // Rows with a null RES_ID are skipped. The (int) unboxing requires RES_UID to
                // arrive as a boxed Int32.
                if (resourceID != DBNull.Value && (int) resourceUID >= 0) {
                  resource = file.addResource();
                  resource.IsNull = false;
                  resource.UniqueID = Convert.ToInt32 (resourceUID);
                  resource.ID = Convert.ToInt32 (resourceID);
                  isCalendarMapped = false;
                  // A mapped calendar belongs to this resource alone and is renamed after it
                  // further down; unmapped resources share the project calendar, which is never
                  // renamed here.
                  if (resourceCalendarMap.Contains (resource.UniqueID)) {
                     calendar = (MPXCalendar) resourceCalendarMap [resource.UniqueID];
                     isCalendarMapped = true;
                  } else 
                       calendar = file.GetProjectCalendar ();

                  // Actual, baseline and current values come from columns; the variances further
                  // down subtract Cost, BaselineCost, BCWP, ACWP, BCWS, Work and BaselineWork, so
                  // those must be assigned above the lines that use them.
                  resource.AccrueAt = new MPPAccrueAt (file, GetInt32 (reader, "RES_ACCRUE_AT"));
                  resource.ActualCost = new MPPCost (file, GetDouble (reader, "RES_ACT_COST"));
                  resource.ActualFinish = new MPPDate (file, DateTime.MinValue);
                  resource.ActualOvertimeCost = new MPPCost (file, GetDouble (reader, "RES_ACT_OVT_COST"));
                  resource.ActualOvertimeWork = new MPPWork (file, GetDouble (reader, "RES_ACT_OVT_WORK"), resource);
                  resource.ActualStart = new MPPDate (file, DateTime.MinValue);
                  resource.ActualWork = new MPPWork (file, GetDouble (reader, "RES_ACT_WORK"), resource);
                  resource.ACWP = new MPPCost (file, GetDouble (reader, "RES_ACWP"));
                  // Fields without a source column get neutral values from here on: zero durations
                  // with format -1, DateTime.MinValue dates, false flags, zero costs and numbers,
                  // and empty strings.
                  resource.AssignmentDelay = new MPPDuration(file, 0, -1);
                  resource.Assignment = new MPPBool (file, false);
                  resource.AssignmentUnits = new MPPPercent (file, 0);
                  resource.AvailableFrom = new MPPDate (file, GetDateTime (reader, "RES_AVAIL_FROM"));
                  resource.AvailableTo = new MPPDate (file, GetDateTime (reader, "RES_AVAIL_TO"));
                  // Takes the name reported by the chosen calendar's BaseCalendarName, for a
                  // mapped resource calendar and for the project calendar alike.
                  resource.BaseCalendar = calendar.BaseCalendarName;
                  resource.BaselineCost = new MPPCost (file, GetDouble (reader, "RES_BASE_COST"));
                  resource.BaselineFinish = new MPPDate (file, DateTime.MinValue);
                  resource.BaselineStart = new MPPDate (file, DateTime.MinValue);
                  resource.BaselineWork = new MPPWork (file, GetDouble (reader, "RES_BASE_WORK"), resource);
                  resource.BCWP = new MPPCost (file, GetDouble (reader, "RES_BCWP"));
                  resource.BCWS = new MPPCost(file, GetDouble (reader, "RES_BCWS"));
                  resource.CanLevel = new MPPBool(file, GetBool (reader, "RES_CAN_LEVEL"));
                  resource.Code = "";
                  resource.Confirmed = new MPPBool (file, false);
                  resource.Cost = new MPPCost (file, GetDouble (reader, "RES_COST"));
                  resource.CostPerUse = new MPPCost (file, GetDouble (reader, "RES_COST_PER_USE"));
                  resource.CostRateTable = new MPPCostRateTable (file, MPPCostRateTableEnum.NONE);
                  // Cost variance is current cost minus baseline: Cost 1200 and BaselineCost 1000
                  // give 200, computed with the MPPCost subtraction operator.
                  resource.CostVariance = resource.Cost - resource.BaselineCost;
                  resource.Cost1 = new MPPCost (file, new Decimal (0));
                  resource.Cost2 = new MPPCost (file, new Decimal (0));
                  resource.Cost3 = new MPPCost (file, new Decimal (0));
                  resource.Cost4 = new MPPCost (file, new Decimal (0));
                  resource.Cost5 = new MPPCost (file, new Decimal (0));
                  resource.Cost6 = new MPPCost (file, new Decimal (0));
                  resource.Cost7 = new MPPCost (file, new Decimal (0));
                  resource.Cost8 = new MPPCost (file, new Decimal (0));
                  resource.Cost9 = new MPPCost (file, new Decimal (0));
                  resource.Cost10 = new MPPCost (file, new Decimal (0));
                  // CV is earned value minus actual cost: BCWP 800 and ACWP 1000 give -200.
                  resource.CV = resource.BCWP - resource.ACWP;
                  resource.Date1 = new MPPDate (file, DateTime.MinValue);
                  resource.Date2 = new MPPDate (file, DateTime.MinValue);
                  resource.Date3 = new MPPDate (file, DateTime.MinValue);
                  resource.Date4 = new MPPDate (file, DateTime.MinValue);
                  resource.Date5 = new MPPDate (file, DateTime.MinValue);
                  resource.Date6 = new MPPDate (file, DateTime.MinValue);
                  resource.Date7 = new MPPDate (file, DateTime.MinValue);
                  resource.Date8 = new MPPDate (file, DateTime.MinValue);
                  resource.Date9 = new MPPDate (file, DateTime.MinValue);
                  resource.Date10 = new MPPDate (file, DateTime.MinValue);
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
                  resource.EnterpriseCost1 = new MPPCost (file, 0L);
                  resource.EnterpriseCost2 = new MPPCost (file, 0L);
                  resource.EnterpriseCost3 = new MPPCost (file, 0L);
                  resource.EnterpriseCost4 = new MPPCost (file, 0L);
                  resource.EnterpriseCost5 = new MPPCost (file, 0L);
                  resource.EnterpriseCost6 = new MPPCost (file, 0L);
                  resource.EnterpriseCost7 = new MPPCost (file, 0L);
                  resource.EnterpriseCost8 = new MPPCost (file, 0L);
                  resource.EnterpriseCost9 = new MPPCost (file, 0L);
                  resource.EnterpriseCost10 = new MPPCost (file, 0L);
                  resource.EnterpriseDate1 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate2 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate3 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate4 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate5 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate6 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate7 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate8 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate9 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate10 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate11 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate12 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate13 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate14 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate15 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate16 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate17 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate18 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate19 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate20 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate21 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate22 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate23 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate24 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate25 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate26 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate27 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate28 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate29 = new MPPDate (file, DateTime.MinValue);
                  resource.EnterpriseDate30 = new MPPDate (file, DateTime.MinValue);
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
                  resource.EnterpriseNumber1 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber2 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber3 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber4 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber5 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber6 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber7 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber8 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber9 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber10 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber11 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber12 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber13 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber14 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber15 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber16 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber17 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber18 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber19 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber20 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber21 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber22 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber23 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber24 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber25 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber26 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber27 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber28 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber29 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber30 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber31 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber32 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber33 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber34 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber35 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber36 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber37 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber38 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber39 = new MPPNumber(file, new Decimal (0));
                  resource.EnterpriseNumber40 = new MPPNumber(file, new Decimal (0));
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
                  resource.Generic = new MPPBool (file, false);
                  resource.Group = "";
                  resource.GroupBySummary = new MPPBool(file, false);
                  resource.Hyperlink = "";
                  resource.HyperlinkAddress = "";
                  resource.HyperlinkHref = "";
                  resource.HyperlinkSubAddress = "";
                  resource.Inactive = new MPPBool(file, false);
                  resource.Initials = GetText (reader, "RES_INITIALS");
                  resource.LevelingDelay = new MPPDuration(file, 0, -1);
                  resource.LinkedFields = new MPPBool(file, false);
                  resource.MaterialLabel = "";
                  // The stored value is scaled by 100, so 1.0 becomes 100 and 0.5 becomes 50;
                  // GetDecimal has already turned null or negative values into 0. RES_PEAK below
                  // is not scaled.
                  resource.MaxUnits = new MPPPercent (file, GetDecimal (reader, "RES_MAX_UNITS") * 100);
                  resource.Name = GetText (reader, "RES_NAME");
                  // GetNotes already returns an empty string for a null column; this extra test
                  // also replaces a null result from MPPUtility.getString, so GetNotesText always
                  // receives a non-null string.
                  resource.Notes = GetNotes (reader, "RES_RTF_NOTES");
                  if (resource.Notes == null)
                    resource.Notes = "";
                  resource.NotesText = file.GetNotesText (resource.Notes);
                  resource.Number1 = new MPPNumber (file, 0d);
                  resource.Number2 = new MPPNumber (file, 0d);
                  resource.Number3 = new MPPNumber (file, 0d);
                  resource.Number4 = new MPPNumber (file, 0d);
                  resource.Number5 = new MPPNumber (file, 0d);
                  resource.Number6 = new MPPNumber (file, 0d);
                  resource.Number7 = new MPPNumber (file, 0d);
                  resource.Number8 = new MPPNumber (file, 0d);
                  resource.Number9 = new MPPNumber (file, 0d);
                  resource.Number10 = new MPPNumber (file, 0d);
                  resource.Number11 = new MPPNumber (file, 0d);
                  resource.Number12 = new MPPNumber (file, 0d);
                  resource.Number13 = new MPPNumber (file, 0d);
                  resource.Number14 = new MPPNumber (file, 0d);
                  resource.Number15 = new MPPNumber (file, 0d);
                  resource.Number16 = new MPPNumber (file, 0d);
                  resource.Number17 = new MPPNumber (file, 0d);
                  resource.Number18 = new MPPNumber (file, 0d);
                  resource.Number19 = new MPPNumber (file, 0d);
                  resource.Number20 = new MPPNumber (file, 0d);
                  resource.Objects = GetInt32 (reader, "RES_NUM_OBJECTS");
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
                  resource.Overallocated = new MPPBool(file, GetBool (reader, "RES_IS_OVERALLOCATED"));
                  resource.OvertimeCost = new MPPCost (file, GetDouble (reader, "RES_OVT_COST"));
                  resource.OvertimeRate = new MPPRate (file, (double) GetDecimal (reader, "RES_OVT_RATE"));
                  resource.OvertimeWork = new MPPWork (file, GetDouble (reader, "RES_OVT_WORK"), resource);
                  resource.Peak = new MPPPercent (file, GetDecimal (reader, "RES_PEAK"));
                  resource.Phonetics = "";
                  // Copies the header title set in ProcessProperties, so that stage must already
                  // have run.
                  resource.Project = file.ProjectHeader.ProjectTab;
                  resource.RBS = "";
                  resource.RegularWork = new MPPWork (file, GetDouble (reader, "RES_REG_WORK"), resource);
                  resource.RemainingCost = new MPPCost (file, GetDouble (reader, "RES_REM_COST"));
                  resource.RemainingOvertimeCost = new MPPCost (file, GetDouble (reader, "RES_REM_OVT_COST"));
                  resource.RemainingOvertimeWork = new MPPWork (file, GetDouble (reader, "RES_REM_OVT_WORK"), resource);
                  resource.RemainingWork = new MPPWork (file, GetDouble (reader, "RES_REM_WORK"), resource);
                  // The rename goes through ResourceCalendar, which is the mapped calendar object
                  // itself, replacing the resource-UID name given to it in ProcessCalendars.
                  resource.ResourceCalendar  = calendar;
                  if (isCalendarMapped) resource.ResourceCalendar.Name = resource.Name;
                  resource.ResponsePending = new MPPBool(file, false);
                  // Only the low five bits of the rate format are kept: a stored 35 gives 35 & 31
                  // = 3. ProcessConstraints masks link lag formats the same way.
                  resource.StandardRate = new MPPRate (file, (double) GetDecimal (reader, "RES_STD_RATE"), GetInt32 (reader, "RES_STD_RATE_FMT") & 31);
                  resource.Start = new MPPDate (file, DateTime.MinValue);
                  resource.Start1 = new MPPDate (file, DateTime.MinValue);
                  resource.Start2 = new MPPDate (file, DateTime.MinValue);
                  resource.Start3 = new MPPDate (file, DateTime.MinValue);
                  resource.Start4 = new MPPDate (file, DateTime.MinValue);
                  resource.Start5 = new MPPDate (file, DateTime.MinValue);
                  resource.Start6 = new MPPDate (file, DateTime.MinValue);
                  resource.Start7 = new MPPDate (file, DateTime.MinValue);
                  resource.Start8 = new MPPDate (file, DateTime.MinValue);
                  resource.Start9 = new MPPDate (file, DateTime.MinValue);
                  resource.Start10 = new MPPDate (file, DateTime.MinValue);
                  // SV is earned value minus planned value: BCWP 800 and BCWS 1000 give -200.
                  resource.SV = resource.BCWP - resource.BCWS;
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
                  resource.Type = new MPPResourceType (file, GetInt32 (reader, "RES_RTYPE"));
                  resource.UpdateNeeded = new MPPBool(file, false);
                  resource.VAC = new MPPCost (file, 0L);
                  resource.WindowsUserAccount = "";
                  resource.Work = new MPPWork (file, GetDouble (reader, "RES_WORK"), resource);
                  // Work variance uses the Work assigned on the line above, which is why Work is
                  // set first.
                  resource.WorkVariance = resource.Work - resource.BaselineWork;
                  resource.Workgroup = new MPPWorkgroup (file, MPPWorkgroupEnum.DEFAULT);
                  // Percent of work done, rounded to a whole number: ActualWork 10 against Work 40
                  // gives 100 * 10 / 40 = 25. A zero Work yields 0 instead of dividing by zero.
                  resource.PercentWorkComplete = new MPPPercent (file, resource.Work.Work == 0 ? 0 : Math.Round (new Decimal (100) * resource.ActualWork.Work / resource.Work.Work));
                  
                  // Opens a separate connection and query for this resource while the resources
                  // reader is still open; it may overwrite the empty Group assigned above.
                  ProcessCustomResourceFields (file, resource, _ConnectionString, _ProjectID);
                }
        }

       } catch (Exception e) {
        throw new Exception("ODBC ProcessResources: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
    }

    /// <summary>
    /// Creates one Task per MSP_TASKS row with a non-null TASK_ID and non-negative TASK_UID,
    /// reading its fields, deriving earned-value figures, loading its custom fields and widening
    /// the project header's start, finish, actual and baseline dates to cover it. After the reader
    /// is drained the tasks are sorted and indexed by unique ID and ID, and rows with no start date
    /// are reset to neutral values. Calendars must be loaded already for the TASK_CAL_UID lookups.
    /// </summary>
    private static void ProcessTasks (MPPFile file, string _ConnectionString, int _ProjectID)
    {

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      Task task = null;

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();

        
        // Rows whose RESERVED_DATA is neither null nor '0' are excluded before they reach the
        // loop.
        string SQL = "SELECT * FROM MSP_TASKS WHERE ((RESERVED_DATA Is Null OR RESERVED_DATA = '0') AND PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();

      string text = "";
      // Starting values only; each row overwrites both from TASK_DUR_FMT and TASK_BASE_DUR_FMT
      // before any duration is built.
      int taskDurationFormat = 7;
      int baselineDurationFormat = 7;
      object taskID = null;
      object taskUID = null;
      Decimal defaultCPI;
      int calendarUID;
      

      
      while (reader.Read()) {
        
              taskID = reader["TASK_ID"];
        taskUID = reader["TASK_UID"];
        // Same guard as for resources: a null TASK_ID skips the row, and TASK_UID must arrive as a
        // boxed Int32 for the unboxing cast.
        if (taskID != DBNull.Value && (int) taskUID >= 0) {
          
            task = file.addTask ();
        taskDurationFormat = GetInt32(reader, "TASK_DUR_FMT");
        baselineDurationFormat = GetInt32(reader, "TASK_BASE_DUR_FMT");
                
            task.ID = Convert.ToInt32 (taskID);
        task.UniqueID = Convert.ToInt32 (taskUID);
        task.OldUniqueID = task.UniqueID;
        task.VisibleID = task.ID;
        task.ActualCost = new MPPCost (file, GetDouble (reader, "TASK_ACT_COST"));
        // Durations are built from the raw integer value plus the task's own format code, which is
        // passed here without the & 31 mask used for lag and rate formats.
        task.ActualDuration = new MPPDuration (file, GetInt32 (reader, "TASK_ACT_DUR"), taskDurationFormat);
        task.ActualFinish = new MPPDate (file, GetDateTime (reader, "TASK_ACT_FINISH"));
        task.ActualOvertimeCost = new MPPCost (file, GetDouble (reader, "TASK_ACT_OVT_COST"));
        task.ActualOvertimeWork = new MPPWork (file, GetDouble (reader, "TASK_ACT_OVT_WORK"));
        task.ActualOvertimeWorkProtected = new MPPWork (file, GetDouble (reader, "TASK_ACT_OVT_WORK_PROT"));
        task.ActualStart = new MPPDate (file, GetDateTime (reader, "TASK_ACT_START"));
        task.ActualWork = new MPPWork (file, GetDouble (reader, "TASK_ACT_WORK"));
        task.ActualWorkProtected = new MPPWork (file, GetDouble (reader, "TASK_ACT_WORK_PROT"));
        task.ACWP = new MPPCost (file, GetDouble (reader, "TASK_ACWP"));
        task.BaselineCost = new MPPCost (file, GetDouble (reader, "TASK_BASE_COST"));
        task.Baseline1Cost = new MPPCost (file, 0L);
        task.Baseline2Cost = new MPPCost (file, 0L);
        task.Baseline3Cost = new MPPCost (file, 0L);
        task.Baseline4Cost = new MPPCost (file, 0L);
        task.Baseline5Cost = new MPPCost (file, 0L);
        task.Baseline6Cost = new MPPCost (file, 0L);
        task.Baseline7Cost = new MPPCost (file, 0L);
        task.Baseline8Cost = new MPPCost (file, 0L);
        task.Baseline9Cost = new MPPCost (file, 0L);
        task.Baseline10Cost = new MPPCost (file, 0L);
        task.BaselineDuration = new MPPDuration (file, GetInt32 (reader, "TASK_BASE_DUR"), baselineDurationFormat);
        // The numbered baselines have no source column: their durations are zero with format 3,
        // and their costs, dates and work are zero or DateTime.MinValue.
        task.Baseline1Duration = new MPPDuration (file, 0, 3);
        task.Baseline2Duration = new MPPDuration (file, 0, 3);
        task.Baseline3Duration = new MPPDuration (file, 0, 3);
        task.Baseline4Duration = new MPPDuration (file, 0, 3);
        task.Baseline5Duration = new MPPDuration (file, 0, 3);
        task.Baseline6Duration = new MPPDuration (file, 0, 3);
        task.Baseline7Duration = new MPPDuration (file, 0, 3);
        task.Baseline8Duration = new MPPDuration (file, 0, 3);
        task.Baseline9Duration = new MPPDuration (file, 0, 3);
        task.Baseline10Duration = new MPPDuration (file, 0, 3);
        task.BaselineFinish = new MPPDate (file, GetDateTime (reader, "TASK_BASE_FINISH"));
        task.Baseline1Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline2Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline3Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline4Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline5Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline6Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline7Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline8Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline9Finish = new MPPDate (file, DateTime.MinValue);
        task.Baseline10Finish = new MPPDate (file, DateTime.MinValue); 
        task.BaselineStart = new MPPDate (file, GetDateTime (reader, "TASK_BASE_START"));
        task.Baseline1Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline2Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline3Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline4Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline5Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline6Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline7Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline8Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline9Start = new MPPDate (file, DateTime.MinValue);
        task.Baseline10Start = new MPPDate (file, DateTime.MinValue); 
        task.BaselineWork = new MPPWork (file, GetDouble (reader, "TASK_BASE_WORK"));
        task.Baseline1Work = new MPPWork (file, 0L);
        task.Baseline2Work = new MPPWork (file, 0L);
        task.Baseline3Work = new MPPWork (file, 0L);
        task.Baseline4Work = new MPPWork (file, 0L);
        task.Baseline5Work = new MPPWork (file, 0L);
        task.Baseline6Work = new MPPWork (file, 0L);
        task.Baseline7Work = new MPPWork (file, 0L);
        task.Baseline8Work = new MPPWork (file, 0L);
        task.Baseline9Work = new MPPWork (file, 0L);
        task.Baseline10Work = new MPPWork (file, 0L);
        task.BCWP = new MPPCost (file, GetDouble (reader, "TASK_BCWP"));
        task.BCWS = new MPPCost (file, GetDouble (reader, "TASK_BCWS"));
        task.BookingType = new MPPBookingType (file, MPPBookingTypeEnum.PROPOSED);
        task.Collapsed = GetBool (reader, "TASK_IS_COLLAPSED");
        task.Confirmed = new MPPBool (file, false);
        task.ConstraintDate = new MPPDate(file, GetDateTime (reader, "TASK_CONSTRAINT_DATE"));
        task.ConstraintType = new MPPConstraintType (GetInt32 (reader, "TASK_CONSTRAINT_TYPE"));
        task.Contact = "";
        task.Cost = new MPPCost (file, GetDouble (reader, "TASK_COST"));
        // Cost variance as for resources: Cost 1200 minus BaselineCost 1000 gives 200.
        task.CostVariance = task.Cost - task.BaselineCost;
        // Cost performance index BCWP / ACWP, or 0 when ACWP is 0: BCWP 80 and ACWP 100 give 0.8.
        task.CPI = new MPPNumber (file, task.ACWP.Cost != 0 ? task.BCWP.Cost / task.ACWP.Cost : 0);
        task.Created = new MPPDate (file, GetDateTime (reader, "TASK_CREATION_DATE"));
        task.Critical = new MPPBool (file, GetBool (reader, "TASK_IS_CRITICAL"));
        task.CV = task.BCWP - task.ACWP;
        // CV% is CV / BCWP * 100, or 0 when BCWP is 0: BCWP 80 and ACWP 100 give CV -20 and -25%.
        // It needs CV assigned on the line before.
        task.CVPercent = new MPPPercent (file, task.BCWP.Cost != 0 ? (task.CV.Cost / task.BCWP.Cost) * new Decimal (100) : 0);
        task.Deadline = new MPPDate (file, GetDateTime (reader, "TASK_DEADLINE"));
        task.Estimated = new MPPBool (file, GetBool (reader, "TASK_DUR_IS_EST"));
        // Estimated is read on the line before so its flag can be passed into the Duration.
        task.Duration = new MPPDuration (file, GetInt32 (reader, "TASK_DUR"), taskDurationFormat, task.Estimated.Bool);
        task.DurationVariance = new MPPDuration (file, GetInt32 (reader, "TASK_DUR_VAR"), taskDurationFormat);
        // A non-positive CPI, including the 0 produced when ACWP is 0, is replaced by 1 so the EAC
        // division below never divides by zero.
        defaultCPI = task.CPI.Number > 0 ? task.CPI.Number : 1;
        // Estimate at completion is ACWP + (BaselineCost - BCWP) / CPI: ACWP 100, BCWP 80,
        // BaselineCost 200 and CPI 0.8 give 100 + 120 / 0.8 = 250. With CPI replaced by 1 it
        // reduces to ACWP + BaselineCost - BCWP.
        task.EAC = new MPPCost (file, task.ACWP.Cost + (task.BaselineCost.Cost - task.BCWP.Cost) / defaultCPI);
        task.EarlyFinish = new MPPDate(file, GetDateTime (reader, "TASK_EARLY_FINISH"));
        task.EarlyStart = new MPPDate(file, GetDateTime (reader, "TASK_EARLY_START"));
        task.EarnedValueMethod = new MPPEarnedValueMethod (file, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
        task.EffortDriven = new MPPBool (file, GetBool (reader, "TASK_IS_EFFORT_DRIVEN"));
        task.ExternalTask = new MPPBool (file, GetBool (reader, "TASK_IS_EXTERNAL"));
        task.Finish = new MPPDate (file, GetDateTime (reader, "TASK_FINISH_DATE"));
        // StartSlack and FinishSlack are set to zero here rather than read from the database;
        // ReprocessTaskData compares them when deriving TotalSlack.
        task.FinishSlack = new MPPDuration (file, 0, taskDurationFormat);
        task.FinishVariance = new MPPDurationVariance (file, GetInt32 (reader, "TASK_FINISH_VAR"), taskDurationFormat);
        task.FixedCost = new MPPCost (file, GetDouble (reader, "TASK_FIXED_COST"));
        task.FixedCostAccrual = new MPPAccrueType (GetInt32 (reader, "TASK_FIXED_COST_ACCRUAL"));
        task.Flag1 = new MPPBool (file, false);
        task.Flag2 = new MPPBool (file, false);
        task.Flag3 = new MPPBool (file, false);
        task.Flag4 = new MPPBool (file, false);
        task.Flag5 = new MPPBool (file, false);
        task.Flag6 = new MPPBool (file, false);
        task.Flag7 = new MPPBool (file, false);
        task.Flag8 = new MPPBool (file, false);
        task.Flag9 = new MPPBool (file, false);
        task.Flag10 = new MPPBool (file, false);
        task.Flag11 = new MPPBool (file, false);
        task.Flag12 = new MPPBool (file, false);
        task.Flag13 = new MPPBool (file, false);
        task.Flag14 = new MPPBool (file, false);
        task.Flag15 = new MPPBool (file, false);
        task.Flag16 = new MPPBool (file, false);
        task.Flag17 = new MPPBool (file, false);
        task.Flag18 = new MPPBool (file, false);
        task.Flag19 = new MPPBool (file, false);
        task.Flag20 = new MPPBool (file, false);
        task.FreeSlack = new MPPDuration (file, GetInt32 (reader, "TASK_FREE_SLACK"), taskDurationFormat);
        task.GroupBySummary = new MPPBool (file, false);
        task.HideBar = new MPPBool (file, GetBool (reader, "TASK_BAR_IS_HIDDEN"));
        task.IgnoreResourceCalendar = new MPPBool (file, GetBool (reader, "TASK_IGNORES_RES_CAL"));
        task.LateFinish = new MPPDate (file, GetDateTime (reader, "TASK_LATE_FINISH"));
        task.LateStart = new MPPDate (file, GetDateTime (reader, "TASK_LATE_START"));
        task.LevelAssignments = new MPPBool (file, GetBool (reader, "TASK_LEVELING_ADJUSTS_ASSN"));
        task.LevelingCanSplit = new MPPBool (file, GetBool (reader, "TASK_LEVELING_CAN_SPLIT"));
        task.LevelingDelay = new MPPDuration (file, GetInt32 (reader, "TASK_LEVELING_DELAY"), GetInt32 (reader, "TASK_LEVELING_DELAY_FMT"));
        task.LinkedFields = new MPPBool (file, GetBool (reader, "TASK_HAS_LINKED_FIELDS"));
        task.Marked = new MPPBool (file, GetBool (reader, "TASK_IS_MARKED"));
        task.Milestone = new MPPBool (file, GetBool (reader, "TASK_IS_MILESTONE"));
        task.Name = GetText (reader, "TASK_NAME");
        task.Notes = GetNotes (reader, "TASK_RTF_NOTES");
        task.NotesText = file.GetNotesText (task.Notes);
        task.Number1 = new MPPNumber (file, new Decimal (0));
        task.Number2 = new MPPNumber (file, new Decimal (0));
        task.Number3 = new MPPNumber (file, new Decimal (0));
        task.Number4 = new MPPNumber (file, new Decimal (0));
        task.Number5 = new MPPNumber (file, new Decimal (0));
        task.Number6 = new MPPNumber (file, new Decimal (0));
        task.Number7 = new MPPNumber (file, new Decimal (0));
        task.Number8 = new MPPNumber (file, new Decimal (0));
        task.Number9 = new MPPNumber (file, new Decimal (0));
        task.Number10 = new MPPNumber (file, new Decimal (0));
        task.Number11 = new MPPNumber (file, new Decimal (0));
        task.Number12 = new MPPNumber (file, new Decimal (0));
        task.Number13 = new MPPNumber (file, new Decimal (0));
        task.Number14 = new MPPNumber (file, new Decimal (0));
        task.Number15 = new MPPNumber (file, new Decimal (0));
        task.Number16 = new MPPNumber (file, new Decimal (0));
        task.Number17 = new MPPNumber (file, new Decimal (0));
        task.Number18 = new MPPNumber (file, new Decimal (0));
        task.Number19 = new MPPNumber (file, new Decimal (0));
        task.Number20 = new MPPNumber (file, new Decimal (0));
        // Outline codes start as null rather than empty strings; ProcessCustomTaskFields fills the
        // slots for which this task has code rows.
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
        task.Objects = GetInt32 (reader, "TASK_NUM_OBJECTS");
        task.OutlineLevel = GetInt32 (reader, "TASK_OUTLINE_LEVEL");
        task.Overallocated = new MPPBool (file, GetBool (reader, "TASK_IS_OVERALLOCATED"));
        task.OutlineNumber = GetText (reader, "TASK_OUTLINE_NUM");
        task.OvertimeCost = new MPPCost (file, GetDouble (reader, "TASK_OVT_COST"));
        task.OvertimeWork = new MPPWork (file, GetDouble (reader, "TASK_OVT_WORK"));
        task.PercentComplete = new MPPPercent (file, GetDecimal (reader, "TASK_PCT_COMP"));
        task.PercentWorkComplete = new MPPPercent (file, GetDecimal (reader, "TASK_PCT_WORK_COMP"));
        task.PhysicalPercentComplete = new MPPPercent (file, GetDecimal (reader, "TASK_PHY_PCT_COMP"));
        task.Predecessors = new MPPRelationList ();
        task.PreleveledFinish = new MPPDate (file, GetDateTime (reader, "TASK_PRELEVELED_FINISH"));
        task.PreleveledStart = new MPPDate (file, GetDateTime (reader, "TASK_PRELEVELED_START"));
        task.Priority = GetInt32 (reader, "TASK_PRIORITY");
        task.Project = "";
        task.Recurring = new MPPBool (file, GetBool (reader, "TASK_IS_RECURRING"));
        task.RegularWork = new MPPWork (file, GetDouble (reader, "TASK_REG_WORK"));
        task.RemainingCost = new MPPCost (file, GetDouble (reader, "TASK_REM_COST"));
        task.RemainingDuration = new MPPDuration (file, GetInt32 (reader, "TASK_REM_DUR"), taskDurationFormat);
        task.RemainingOvertimeCost = new MPPCost (file, GetDouble (reader, "TASK_REM_OVT_COST"));
        task.RemainingOvertimeWork = new MPPWork (file, GetDouble (reader, "TASK_REM_OVT_WORK"));
        task.RemainingWork = new MPPWork (file, GetDouble (reader, "TASK_REM_WORK"));
        task.ResponsePending = new MPPBool (file, false);
        task.Resume = new MPPDate(file, GetDateTime (reader, "TASK_RESUME_DATE"));
        task.Rollup = new MPPBool (file, GetBool (reader, "TASK_IS_ROLLED_UP"));
        // Schedule performance index BCWP / BCWS, or 0 when BCWS is 0.
        task.SPI = new MPPNumber (file, task.BCWS.Cost != 0 ? task.BCWP.Cost / task.BCWS.Cost : 0);
        task.Start = new MPPDate (file, GetDateTime (reader, "TASK_START_DATE"));
        // A task whose start column is null reads as DateTime.MinValue and is marked IsNull; such
        // tasks skip the header aggregation below and are reset to neutral values after the loop.
        if (task.Start.Date == DateTime.MinValue) task.IsNull = true;
        task.StartSlack = new MPPDuration (file, 0, taskDurationFormat);
        task.StartVariance = new MPPDurationVariance (file, GetInt32 (reader, "TASK_START_VAR"), taskDurationFormat);
        task.Start1 = new MPPDate (file, DateTime.MinValue);
        task.Start2 = new MPPDate (file, DateTime.MinValue);
        task.Start3 = new MPPDate (file, DateTime.MinValue);
        task.Start4 = new MPPDate (file, DateTime.MinValue);
        task.Start5 = new MPPDate (file, DateTime.MinValue);
        task.Start6 = new MPPDate (file, DateTime.MinValue);
        task.Start7 = new MPPDate (file, DateTime.MinValue);
        task.Start8 = new MPPDate (file, DateTime.MinValue);
        task.Start9 = new MPPDate (file, DateTime.MinValue);
        task.Start10 = new MPPDate (file, DateTime.MinValue);
        task.Stop = new MPPDate (file, GetDateTime (reader, "TASK_STOP_DATE"));
        task.SubprojectFile = "";
        task.SubprojectReadonly = new MPPBool (file, GetBool (reader, "TASK_IS_READONLY_SUBPROJ"));
        task.Successors = new MPPRelationList();
        task.Summary = new MPPBool (file, GetBool (reader, "TASK_IS_SUMMARY"));
        task.SV = task.BCWP - task.BCWS;
        task.SVPercent = new MPPPercent (file, task.BCWS.Cost != 0 ? (task.SV.Cost / task.BCWS.Cost) * new Decimal(100) : 0);
        // GetInt32 returns 0 for a null column, so only an explicit -1 leaves TaskCalendar unset;
        // a null TASK_CAL_UID is looked up as calendar UID 0.
        calendarUID = GetInt32 (reader, "TASK_CAL_UID");
        if (calendarUID != -1) task.TaskCalendar = file.getBaseCalendarByUniqueID (calendarUID);
        task.TeamStatusPending = new MPPBool (file, false);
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
        // The TotalSlack read here is replaced later in ReprocessTaskData.
        task.TotalSlack = new MPPDuration(file, GetInt32 (reader, "TASK_TOTAL_SLACK"), taskDurationFormat);
        task.Type = new MPPTaskType (GetInt32 (reader, "TASK_TYPE"));
        // The unique-ID and WBS relation properties receive the same Predecessors and Successors
        // values assigned above.
        task.UniqueIDPredecessors = task.Predecessors;
        task.UniqueIDSuccessors = task.Successors;
        task.UpdateNeeded = new MPPBool (file, false);
        task.VAC = new MPPCost (file, GetDouble (reader, "TASK_VAC"));
                text =  GetText (reader, "TASK_WBS");
        // An empty WBS text is stored as null.
        task.WBS = text == "" || text == null || text == string.Empty ? null : text;
        task.WBSPredecessors = task.Predecessors;
        task.WBSSuccessors = task.Successors;
        task.Work = new MPPWork (file, GetDouble (reader, "TASK_WORK"));
        task.WorkVariance = task.Work - task.BaselineWork;
        
        // Opens another connection and runs six queries for this task while the task reader stays
        // open, so a project with 500 tasks issues 3000 extra queries in this stage.
        ProcessCustomTaskFields (file, task, _ConnectionString, _ProjectID);

        // Task UID 0 supplies the project priority and the start-as-soon flag, but only while
        // IsFirst is still true, that is before any task with a start date has been folded into
        // the header below.
        if (task.UniqueID == 0 && file.ProjectHeader.IsFirst) {
          file.ProjectHeader.Priority = task.Priority;
          file.ProjectHeader.StartSoon = task.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
        }
        if (task.UniqueID >= 0 && !task.IsNull) {
          file.ProjectHeader.IsFirst = false;
          // Header dates with a year before 1980 count as unset, so the first task with a start
          // date seeds StartDate and FinishDate; later tasks can only move StartDate earlier and
          // FinishDate later. For tasks starting on day 10 and on day 3, StartDate ends at day 3
          // whichever row is read first.
          if (file.ProjectHeader.StartDate.Year < 1980) {
            file.ProjectHeader.StartDate = task.Start.Date;
          }
          if (file.ProjectHeader.FinishDate.Year < 1980) {
            file.ProjectHeader.FinishDate = task.Finish.Date;
          }
          if (task.Start.Date < file.ProjectHeader.StartDate) {
            file.ProjectHeader.StartDate = task.Start.Date;
          }
          if (task.Finish.Date > file.ProjectHeader.FinishDate) {
            file.ProjectHeader.FinishDate = task.Finish.Date;
          }
          // Actual start becomes the earliest valid actual start among the tasks; tasks whose
          // ActualStart fails IsValid() leave it unchanged.
          if (task.ActualStart.IsValid()) {
            if (file.ProjectHeader.ActualStart.Year < 1980) {
              file.ProjectHeader.ActualStart = task.ActualStart.Date;
            }
            if (task.ActualStart.Date < file.ProjectHeader.ActualStart) {
              file.ProjectHeader.ActualStart = task.ActualStart.Date;
            }
          }
          // Baseline start is seeded from StartDate when unset, kept no later than StartDate, then
          // lowered by any earlier valid task baseline start, so it tracks the minimum of the
          // scheduled and baseline starts seen so far.
          if (file.ProjectHeader.BaselineStart.Year < 1980) {
            file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
          }
          if (file.ProjectHeader.StartDate < file.ProjectHeader.BaselineStart) {
            file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
          }
          if (task.BaselineStart.IsValid()) {
            if (task.BaselineStart.Date < file.ProjectHeader.BaselineStart) {
              file.ProjectHeader.BaselineStart = task.BaselineStart.Date;
            }
          }
          // Actual finish becomes the latest valid actual finish, seeded the same way.
          if (task.ActualFinish.IsValid()) {
            if (file.ProjectHeader.ActualFinish.Year < 1980) {
              file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
            }
            if (task.ActualFinish.Date > file.ProjectHeader.ActualFinish) {
              file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
            }
          }
          // Mirror of the baseline start logic: baseline finish is kept at least as late as
          // FinishDate and as any valid task baseline finish.
          if (file.ProjectHeader.BaselineFinish.Year < 1980) {
            file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
          }
          if (file.ProjectHeader.FinishDate > file.ProjectHeader.BaselineFinish) {
            file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
          }
          if (task.BaselineFinish.IsValid()) {
            if (task.BaselineFinish.Date > file.ProjectHeader.BaselineFinish) {
              file.ProjectHeader.BaselineFinish = task.BaselineFinish.Date;
            }
          }

        }
      }
    }
    TaskComparer t_comp = new TaskComparer();
      // Tasks are sorted with TaskComparer before indexing; ReprocessTaskData repeats this sort
      // and indexing at the end of the load.
      file.AllTasks.Sort(t_comp);
      file.TasksUniqueIDs = new SortedList (file.AllTasks.Count);
      file.TasksIDs = new SortedList (file.AllTasks.Count);
      int t_level = 0;
      Task t_t = null;
      // The loop walks backwards so t_level holds the outline level of the nearest non-null task
      // after the current one: for [A level 1, blank, B level 2], B sets 2 first and the blank row
      // gets level 2. A blank row with no non-null task after it gets 0.
      for (int i=file.AllTasks.Count - 1; i >= 0; i--) {
        t_t = (Task) file.AllTasks [i];
        // Walking backwards with a ContainsKey check means that when two tasks share a UID or an
        // ID, the one later in sorted order is indexed and the earlier one is not.
        if (!file.TasksUniqueIDs.ContainsKey (t_t.UniqueID)) file.TasksUniqueIDs.Add (t_t.UniqueID, t_t);
        if (!file.TasksIDs.ContainsKey (t_t.ID)) file.TasksIDs.Add (t_t.ID, t_t); 
        // Blank rows get neutral values: false flags, zero duration and cost, an empty name,
        // priority 0, and every date equal to the project StartDate worked out above.
        if (t_t.IsNull) {
          t_t.OutlineLevel = t_level;
          t_t.Marked = t_t.Milestone = t_t.Critical = t_t.HideBar = t_t.Rollup = t_t.Summary = new MPPBool(file, false);
          t_t.BaselineDuration = t_t.Duration = new MPPDuration(file, 0, 0);
          t_t.BaselineStart = t_t.BaselineFinish = t_t.Start = t_t.Finish = new MPPDate(file, file.ProjectHeader.StartDate);
          t_t.Deadline = new MPPDate (file, DateTime.MinValue);
          t_t.Name = "";
          t_t.Priority = 0;
          t_t.Type = new MPPTaskType(0);
          t_t.BaselineCost = t_t.Cost = new MPPCost(file, 0L);   
        }
        else
          t_level = t_t.OutlineLevel;  
      }

      } catch (Exception e) {
        throw new Exception("ODBC ProcessTasks: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
    
    }

    /// <summary>
    /// Turns MSP_LINKS rows into relations. Both tasks are found by unique ID; the successor gets a
    /// predecessor entry and the predecessor gets a successor entry, each with the same type and
    /// lag, so one link appears on both tasks.
    /// </summary>
    private static void ProcessConstraints (MPPFile file, string _ConnectionString, int _ProjectID)
    {
      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();

        
        string SQL = "SELECT * FROM MSP_LINKS WHERE (PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();

      
      Task t_task;
      Task t_task2;
      MPPRelation t_predecessor;
      MPPRelation t_successor;
      
      while (reader.Read()) {
        int t_predecessorUID = GetInt32 (reader, "LINK_PRED_UID");
        int t_succssorUID = GetInt32 (reader, "LINK_SUCC_UID");
        // Links from a task to itself are ignored, as are links whose either end is not among the
        // loaded tasks, such as one pointing at a row excluded by RESERVED_DATA.
        if (t_predecessorUID != t_succssorUID) {
          t_task = file.getTaskByUniqueID (t_predecessorUID);
          t_task2 = file.getTaskByUniqueID (t_succssorUID);
          if (t_task != null && t_task2 != null)
          {
            int linktype = GetInt32 (reader, "LINK_TYPE");
            t_predecessor = t_task2.addPredecessor (t_task, file);
            // LINK_TYPE is cast straight to RelationEnum, so the stored integer is taken as the
            // enum value.
            t_predecessor.Type = (RelationEnum) linktype;
            // The lag format keeps its low five bits: a stored 39 gives 39 & 31 = 7. The same lag
            // and format are read again for the successor entry.
            t_predecessor.Duration = new MPPDuration (file, GetInt32 (reader, "LINK_LAG"), GetInt32 (reader, "LINK_LAG_FMT") & 31);
            t_successor = t_task.addSuccessor (t_task2, file);
            t_successor.Type = (RelationEnum) linktype;
            t_successor.Duration = new MPPDuration (file, GetInt32 (reader, "LINK_LAG"), GetInt32 (reader, "LINK_LAG_FMT") & 31);
          }
        }
      }

       } catch (Exception e) {
        throw new Exception("ODBC ProcessConstraints: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
    }

    /// <summary>
    /// Adds a ResourceAssignment for each MSP_ASSIGNMENTS row with a non-negative ASSN_UID whose
    /// task was loaded; rows whose resource is missing become assignments without a resource. Each
    /// assignment gets costs, work, dates, units, a calendar and a contour, and, when work and
    /// units allow, one TPD entry built from its total work. Tasks and resources must be loaded
    /// first.
    /// </summary>
    private static void ProcessAssignments (MPPFile file, string _ConnectionString, int _ProjectID)
    {

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      string SQL;
      Task task;
      Resource res;
      ResourceAssignment ra;

      MPXCalendar calendar = null;

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();

        SQL = "SELECT * FROM MSP_ASSIGNMENTS WHERE (PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
        while (reader.Read()) {
          int t_assnUID = GetInt32(reader, "ASSN_UID");
          if (t_assnUID >= 0) {
            
            int t_taskUID = GetInt32(reader, "TASK_UID");
            int t_resUID = GetInt32(reader, "RES_UID");

            task = file.getTaskByUniqueID (t_taskUID);
            res = file.getResourceByUniqueID (t_resUID);
            
            
            // Rows whose task is not found are skipped entirely.
            if (task != null) {

              if (res != null){
                // The assignment is registered on both the task and the resource.
                ra = task.addResourceAssignment (res);
                res.addResourceAssignment (ra);
                // Work resources use their own resource calendar; every other resource type uses
                // the project calendar.
                if (res.Type.ResourceType == MPPResourceTypeEnum.WORK)
                  calendar = res.ResourceCalendar;
                else
                    calendar = file.GetProjectCalendar (); 
              } else {
                      // No matching resource: the overload without a resource is used, so
                      // ra.Resource and the res passed to the TPD below can be null.
                      ra = task.addResourceAssignment();
                      calendar = file.GetProjectCalendar ();
              }
              ra.AssignmentUniqueID = t_assnUID;
              ra.Cost = new MPPCost (file, GetDouble (reader, "ASSN_COST"));
              ra.ActualCost = new MPPCost (file, GetDouble (reader, "ASSN_ACT_COST"));
              ra.BaselineCost = new MPPCost (file, GetDouble (reader, "ASSN_BASE_COST"));
              ra.Work = new MPPWork (file, GetDouble (reader, "ASSN_WORK"), ra.Resource);
              ra.ActualWork = new MPPWork (file, GetDouble (reader, "ASSN_ACT_WORK"), ra.Resource);
              ra.BaselineWork = new MPPWork (file, GetDouble (reader, "ASSN_BASE_WORK"), ra.Resource);
              ra.Start = new MPPDate (file, GetDateTime (reader, "ASSN_START_DATE"));
              ra.ActualStart = new MPPDate (file, GetDateTime (reader, "ASSN_ACT_START"));
              ra.BaselineStart = new MPPDate (file, GetDateTime (reader, "ASSN_BASE_START"));
              ra.Finish = new MPPDate (file, GetDateTime (reader, "ASSN_FINISH_DATE"));
              ra.ActualFinish = new MPPDate (file, GetDateTime (reader, "ASSN_ACT_FINISH"));
              ra.BaselineFinish = new MPPDate (file, GetDateTime (reader, "ASSN_BASE_FINISH"));
              // Units are scaled by 100, so 1.0 becomes 100, and peak units are taken equal to
              // those units.
              ra.Units = new MPPPercent (file, GetDecimal (reader, "ASSN_UNITS") * 100);
              ra.AssignmentPeakUnits = ra.Units.Percent;
              ra.resumeDate = DateTime.MinValue;
              ra.Calendar = calendar;
              ra.Created = new MPPDate (file, GetDateTime (reader, "ASSN_CREATION_DATE"));
              ra.WorkContour = new MPPWorkContour (file, GetInt32 (reader, "ASSN_WORK_CONTOUR"));
              // A TPD entry is added only when work and peak units are nonzero, their integer
              // quotient is nonzero and the task has positive work. Work 4800 at peak 100 gives
              // units 48 and new TPD(48, 4800, ...); Work 50 at peak 100 gives 0.5, truncated to
              // 0, so no entry.
              if (ra.Work.Work != 0 && ra.AssignmentPeakUnits != 0) {
                    int units = (int) (ra.Work.Work / ra.AssignmentPeakUnits);
                  if (units != 0 && ra.Task.Work.Work > 0) {
                    ra.TPDList.Add(new TPD(units, (int) ra.Work.Work, 0, 0, (double) ra.AssignmentPeakUnits, false, calendar, ra, res));
                  }
                }
            }
          }
        }
      } catch (Exception e) {
        throw new Exception("ODBC ProcessAssignments: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }

    }

    private static void ProcessTPD (MPPFile file, string _ConnectionString, int _ProjectID, ResourceAssignment assignment)
    {

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      string SQL = "";

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();

        SQL = "SELECT * FROM MSP_ASSIGNMENTS WHERE (PROJ_ID = " + _ProjectID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
        while (reader.Read()) {
     
      }
      } catch (Exception e) {
        throw new Exception("ODBC ProcessAssignments: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
    }
    /// <summary>
    /// Loads one task's custom fields with six queries on one connection, against the number, date,
    /// duration, flag, code and text field tables. Each row carries a field ID that a switch maps
    /// to one numbered slot; rows with an unlisted ID are ignored, and when two rows map to the
    /// same slot the last one read wins.
    /// </summary>
    private static void ProcessCustomTaskFields (MPPFile file, Task task, string _ConnectionString, int _ProjectID)
    {

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      string SQL = "";

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();

        // Every field table is keyed by project and the task's UniqueID, which must be set before
        // this method runs.
        SQL = "SELECT * FROM MSP_NUMBER_FIELDS WHERE (PROJ_ID = " + _ProjectID + " AND NUM_REF_UID = " + task.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      int t_fieldType = 0;
      double t_value = 0;

      while (reader.Read()) {
     
      t_fieldType = GetInt32 (reader, "NUM_FIELD_ID");
      t_value = GetDouble (reader, "NUM_VALUE");

      // The field IDs map one-to-one onto the ten Cost and twenty Number slots; they do not run in
      // slot order, so check each case rather than assuming a sequence.
      switch (t_fieldType) {
        case 188743786:
          task.Cost1 = new MPPCost (file, t_value);
          break;
        case 188743787:
          task.Cost2 = new MPPCost (file, t_value);
          break;
        case 188743788:
          task.Cost3 = new MPPCost (file, t_value);
          break;
        case 188743938:
          task.Cost4 = new MPPCost (file, t_value);
          break;
        case 188743939:
          task.Cost5 = new MPPCost (file, t_value);
          break;
        case 188743940:
          task.Cost6 = new MPPCost (file, t_value);
          break;
        case 188743941:
          task.Cost7 = new MPPCost (file, t_value);
          break;
        case 188743942:
          task.Cost8 = new MPPCost (file, t_value);
          break;
        case 188743943:
          task.Cost9 = new MPPCost (file, t_value);
          break;
        case 188743944:
          task.Cost10 = new MPPCost (file, t_value);
          break;
        case 188743767:
          task.Number1 = new MPPNumber(file, t_value);
          break;
        case 188743768:
          task.Number2 = new MPPNumber(file, t_value);
          break;
        case 188743769:
          task.Number3 = new MPPNumber(file, t_value);
          break;
        case 188743770:
          task.Number4 = new MPPNumber(file, t_value);
          break;
        case 188743771:
          task.Number5 = new MPPNumber(file, t_value);
          break;
        case 188743982:
          task.Number6 = new MPPNumber(file, t_value);
          break;
        case 188743983:
          task.Number7 = new MPPNumber(file, t_value);
          break;
        case 188743984:
          task.Number8 = new MPPNumber(file, t_value);
          break;
        case 188743985:
          task.Number9 = new MPPNumber(file, t_value);
          break;
        case 188743986:
          task.Number10 = new MPPNumber(file, t_value);
          break;
        case 188743987:
          task.Number11 = new MPPNumber(file, t_value);
          break;
        case 188743988:
          task.Number12 = new MPPNumber(file, t_value);
          break;
        case 188743989:
          task.Number13 = new MPPNumber(file, t_value);
          break;
        case 188743990:
          task.Number14 = new MPPNumber(file, t_value);
          break;
        case 188743991:
          task.Number15 = new MPPNumber(file, t_value);
          break;
        case 188743992:
          task.Number16 = new MPPNumber(file, t_value);
          break;
        case 188743993:
          task.Number17 = new MPPNumber(file, t_value);
          break;
        case 188743994:
          task.Number18 = new MPPNumber(file, t_value);
          break;
        case 188743995:
          task.Number19 = new MPPNumber(file, t_value);
          break;
        case 188743996:
          task.Number20 = new MPPNumber(file, t_value);
          break;
      }
      }
      // The reader is closed before the next query is executed on the same connection, and each
      // following table is read the same way.
      reader.Close ();

        SQL = "SELECT * FROM MSP_DATE_FIELDS WHERE (PROJ_ID = " + _ProjectID + " AND DATE_REF_UID = " + task.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      DateTime t_date;

      while (reader.Read()) {
     
      t_fieldType = GetInt32 (reader, "DATE_FIELD_ID");
      t_date = GetDateTime (reader, "DATE_VALUE");

      // The ten Date, ten Finish and ten Start slots take the value as read, DateTime.MinValue for
      // a null.
      switch (t_fieldType) {
        case 188743945:
          task.Date1 = new MPPDate (file, t_date);
          break;
        case 188743946:
          task.Date2 = new MPPDate (file, t_date);
          break;
        case 188743947:
          task.Date3 = new MPPDate (file, t_date);
          break;
        case 188743948:
          task.Date4 = new MPPDate (file, t_date);
          break;
        case 188743949:
          task.Date5 = new MPPDate (file, t_date);
          break;
        case 188743950:
          task.Date6 = new MPPDate (file, t_date);
          break;
        case 188743951:
          task.Date7 = new MPPDate (file, t_date);
          break;
        case 188743952:
          task.Date8 = new MPPDate (file, t_date);
          break;
        case 188743953:
          task.Date9 = new MPPDate (file, t_date);
          break;
        case 188743954:
          task.Date10 = new MPPDate (file, t_date);
          break;
        case 188743733:
          task.Finish1 = new MPPDate (file, t_date);
          break;
        case 188743736:
          task.Finish2 = new MPPDate (file, t_date);
          break;
        case 188743739:
          task.Finish3 = new MPPDate (file, t_date);
          break;
        case 188743742:
          task.Finish4 = new MPPDate (file, t_date);
          break;
        case 188743745:
          task.Finish5 = new MPPDate (file, t_date);
          break;
        case 188743963:
          task.Finish6 = new MPPDate (file, t_date);
          break;
        case 188743965:
          task.Finish7 = new MPPDate (file, t_date);
          break;
        case 188743967:
          task.Finish8 = new MPPDate (file, t_date);
          break;
        case 188743969:
          task.Finish9 = new MPPDate (file, t_date);
          break;
        case 188743971:
          task.Finish10 = new MPPDate (file, t_date);
          break;
        case 188743732:
          task.Start1 = new MPPDate (file, t_date);
          break;
        case 188743735:
          task.Start2 = new MPPDate (file, t_date);
          break;
        case 188743738:
          task.Start3 = new MPPDate (file, t_date);
          break;
        case 188743741:
          task.Start4 = new MPPDate (file, t_date);
          break;
        case 188743744:
          task.Start5 = new MPPDate (file, t_date);
          break;
        case 188743962:
          task.Start6 = new MPPDate (file, t_date);
          break;
        case 188743964:
          task.Start7 = new MPPDate (file, t_date);
          break;
        case 188743966:
          task.Start8 = new MPPDate (file, t_date);
          break;
        case 188743968:
          task.Start9 = new MPPDate (file, t_date);
          break;
        case 188743970:
          task.Start10 = new MPPDate (file, t_date);
          break;
      }
      }
      reader.Close ();

        SQL = "SELECT * FROM MSP_DURATION_FIELDS WHERE (PROJ_ID = " + _ProjectID + " AND DUR_REF_UID = " + task.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      int t_duration = 0;
      int t_durationFormat = 0;
      bool t_durationEstimated;

      while (reader.Read()) {
     
      t_fieldType = GetInt32 (reader, "DUR_FIELD_ID");
      t_duration = GetInt32 (reader, "DUR_VALUE");
      // The format is kept unmasked here: getDurationEstimated reads bit 32 from it, and the full
      // value is passed on as the duration format.
      t_durationFormat = GetInt32 (reader, "DUR_FMT");
      t_durationEstimated = getDurationEstimated(t_durationFormat);

      switch (t_fieldType) {
        case 188743783:
          task.Duration1 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743784:
          task.Duration2 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743785:
          task.Duration3 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743955:
          task.Duration4 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743956:
          task.Duration5 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743957:
          task.Duration6 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743958:
          task.Duration7 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743959:
          task.Duration8 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743960:
          task.Duration9 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
        case 188743961:
          task.Duration10 = new MPPDuration (file, t_duration, t_durationFormat, t_durationEstimated);
          break;
      }
      }
      reader.Close ();

        SQL = "SELECT * FROM MSP_FLAG_FIELDS WHERE (PROJ_ID = " + _ProjectID + " AND FLAG_REF_UID = " + task.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      bool t_flag;

      while (reader.Read()) {
     
      t_fieldType = GetInt32 (reader, "FLAG_FIELD_ID");
      t_flag = GetBool (reader, "FLAG_VALUE");

      switch (t_fieldType) {
        case 188743752:
          task.Flag1 = new MPPBool (file, t_flag);
          break;
        case 188743753:
          task.Flag2 = new MPPBool (file, t_flag);
          break;
        case 188743754:
          task.Flag3 = new MPPBool (file, t_flag);
          break;
        case 188743755:
          task.Flag4 = new MPPBool (file, t_flag);
          break;
        case 188743756:
          task.Flag5 = new MPPBool (file, t_flag);
          break;
        case 188743757:
          task.Flag6 = new MPPBool (file, t_flag);
          break;
        case 188743758:
          task.Flag7 = new MPPBool (file, t_flag);
          break;
        case 188743759:
          task.Flag8 = new MPPBool (file, t_flag);
          break;
        case 188743760:
          task.Flag9 = new MPPBool (file, t_flag);
          break;
        case 188743761:
          task.Flag10 = new MPPBool (file, t_flag);
          break;
        case 188743972:
          task.Flag11 = new MPPBool (file, t_flag);
          break;
        case 188743973:
          task.Flag12 = new MPPBool (file, t_flag);
          break;
        case 188743974:
          task.Flag13 = new MPPBool (file, t_flag);
          break;
        case 188743975:
          task.Flag14 = new MPPBool (file, t_flag);
          break;
        case 188743976:
          task.Flag15 = new MPPBool (file, t_flag);
          break;
        case 188743977:
          task.Flag16 = new MPPBool (file, t_flag);
          break;
        case 188743978:
          task.Flag17 = new MPPBool (file, t_flag);
          break;
        case 188743979:
          task.Flag18 = new MPPBool (file, t_flag);
          break;
        case 188743980:
          task.Flag19 = new MPPBool (file, t_flag);
          break;
        case 188743981:
          task.Flag20 = new MPPBool (file, t_flag);
          break;
      }        
      }
      reader.Close ();


        // The code rows are joined to MSP_OUTLINE_CODES on CODE_UID and PROJ_ID, and each of the
        // ten slots receives the joined OC_NAME rather than a value from the code row itself.
        SQL = "SELECT MOCF.*, MOC.OC_NAME FROM (MSP_CODE_FIELDS MOCF INNER JOIN MSP_OUTLINE_CODES MOC ON MOC.CODE_UID = MOCF.CODE_UID AND MOC.PROJ_ID = MOCF.PROJ_ID) WHERE (MOCF.PROJ_ID = " + _ProjectID + " AND MOCF.CODE_REF_UID = " + task.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      string t_outlineName;

      while (reader.Read()) {
     
      t_fieldType = GetInt32 (reader, "CODE_FIELD_ID");
      t_outlineName = GetText (reader, "OC_NAME");

      switch (t_fieldType) {
        case 188744096:
          task.OutlineCode1 = t_outlineName;
          break;
        case 188744098:
          task.OutlineCode2 = t_outlineName;
          break;
        case 188744100:
          task.OutlineCode3 = t_outlineName;
          break;
        case 188744102:
          task.OutlineCode4 = t_outlineName;
          break;
        case 188744104:
          task.OutlineCode5 = t_outlineName;
          break;
        case 188744106:
          task.OutlineCode6 = t_outlineName;
          break;
        case 188744108:
          task.OutlineCode7 = t_outlineName;
          break;
        case 188744110:
          task.OutlineCode8 = t_outlineName;
          break;
        case 188744112:
          task.OutlineCode9 = t_outlineName;
          break;
        case 188744114:
          task.OutlineCode10 = t_outlineName;
          break;
      }        
      }
      reader.Close ();

        // The thirty text slots take the string as read, an empty string when null.
        SQL = "SELECT * FROM MSP_TEXT_FIELDS WHERE (PROJ_ID = " + _ProjectID + " AND TEXT_REF_UID = " + task.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      string t_text;

      while (reader.Read()) {
     
      t_fieldType = GetInt32 (reader, "TEXT_FIELD_ID");
      t_text = GetText (reader, "TEXT_VALUE");

      switch (t_fieldType) {
        case 188743731:
          task.Text1 = t_text;
          break;
        case 188743734:
          task.Text2 = t_text;
          break;
        case 188743737:
          task.Text3 = t_text;
          break;
        case 188743740:
          task.Text4 = t_text;
          break;
        case 188743743:
          task.Text5 = t_text;
          break;
        case 188743746:
          task.Text6 = t_text;
          break;
        case 188743747:
          task.Text7 = t_text;
          break;
        case 188743748:
          task.Text8 = t_text;
          break;
        case 188743749:
          task.Text9 = t_text;
          break;
        case 188743750:
          task.Text10 = t_text;
          break;
        case 188743997:
          task.Text11 = t_text;
          break;
        case 188743998:
          task.Text12 = t_text;
          break;
        case 188743999:
          task.Text13 = t_text;
          break;
        case 188744000:
          task.Text14 = t_text;
          break;
        case 188744001:
          task.Text15 = t_text;
          break;
        case 188744002:
          task.Text16 = t_text;
          break;
        case 188744003:
          task.Text17 = t_text;
          break;
        case 188744004:
          task.Text18 = t_text;
          break;
        case 188744005:
          task.Text19 = t_text;
          break;
        case 188744006:
          task.Text20 = t_text;
          break;
        case 188744007:
          task.Text21 = t_text;
          break;
        case 188744008:
          task.Text22 = t_text;
          break;
        case 188744009:
          task.Text23 = t_text;
          break;
        case 188744010:
          task.Text24 = t_text;
          break;
        case 188744011:
          task.Text25 = t_text;
          break;
        case 188744012:
          task.Text26 = t_text;
          break;
        case 188744013:
          task.Text27 = t_text;
          break;
        case 188744014:
          task.Text28 = t_text;
          break;
        case 188744015:
          task.Text29 = t_text;
          break;
        case 188744016:
          task.Text30 = t_text;
          break;
      }        
      }
      reader.Close ();

      } catch (Exception e) {
        throw new Exception("ODBC ProcessCustomTaskFields: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
    }

    /// <summary>
    /// Reads custom text rows keyed by the resource's UniqueID from the same table the tasks use.
    /// Only one field ID is acted on: it sets resource.Group, replacing the empty Group assigned in
    /// ProcessResources. Other rows are read and ignored.
    /// </summary>
    private static void ProcessCustomResourceFields (MPPFile file, Resource resource, string _ConnectionString, int _ProjectID)
    {

      OdbcConnection conn = null;
      OdbcCommand command = null;
      OdbcDataReader reader = null;

      string SQL = "";

      try {
        conn = new OdbcConnection(_ConnectionString);
        conn.Open();
 
        SQL = "SELECT * FROM MSP_TEXT_FIELDS WHERE (PROJ_ID = " + _ProjectID + " AND TEXT_REF_UID = " + resource.UniqueID + ")";

        command = new OdbcCommand(SQL, conn);
        reader = command.ExecuteReader();
      
      int t_fieldType = 0;
      string t_text;

      while (reader.Read()) {
     
        t_fieldType = GetInt32 (reader, "TEXT_FIELD_ID");
        t_text = GetText (reader, "TEXT_VALUE");
        
      int fg = t_fieldType;
        if (fg == 205520899)
          resource.Group = t_text;
      }
      reader.Close ();
      } catch (Exception e) {
        throw new Exception("ODBC ProcessCustomResourceFields: " + e.Message);
      } finally {
        if (reader != null) {
            reader.Close();
            reader = null;
        }

        if (command != null) {
            command.Dispose();
            command = null;
        }

        if (conn.State == System.Data.ConnectionState.Open) {
          conn.Close();
          conn.Dispose();
          conn = null;
        }
      }
    }

    /// <summary>
    /// Marks tasks that stand for subprojects: every entry of file.SubProjectsInfo whose
    /// TaskUniqueId equals a task's UniqueID flags that task as a subproject not yet loaded and
    /// copies the entry and its local path onto it. Any exception is caught and ignored, so a
    /// failure stops the marking without stopping the load.
    /// </summary>
    private static void ProcessTaskWithSubProjects(MPPFile mMPP)
    {
        try
        {
            // Nothing happens when no subprojects are listed, including the rename below.
            if (mMPP.SubProjectsInfo.Count <= 0) return;
            // A first task with UID 0 takes the project title as its name.
            if (((Task)mMPP.AllTasks[0]).UniqueID == 0)
            {
                ((Task)mMPP.AllTasks[0]).Name = mMPP.ProjectHeader.ProjectTab;
            }

            Task t_tsk = null;
            Velvario.ZENBETRO.Mpp.SubprojectInfo t_spInfo = null;

            for (int i = 0; i < mMPP.AllTasks.Count; i++)
            {

                t_tsk = (Task)mMPP.AllTasks[i];
                // Every task is compared with every entry, so the work grows as tasks times
                // subprojects; if several entries match one task, the last one iterated sets its
                // fields.
                foreach (Velvario.ZENBETRO.Mpp.SubprojectInfo t_lsInfo in mMPP.SubProjectsInfo.Values)
                {
                    t_spInfo = t_lsInfo;

                    if (t_spInfo.TaskUniqueId == t_tsk.UniqueID)
                    {
                        t_tsk.IsSubproject = true;
                        t_tsk.IsSubprojectLoaded = false;

                        t_tsk.SubprojectFile = t_spInfo.SubProjectLocalPath;

                        t_tsk.SubPrjInfo = t_spInfo;
                    }

                }

            }
        }
        catch (System.Exception)
        {
        }
    }


    /// <summary>
    /// Final pass over the tasks: sorts them, rebuilds the unique-ID and ID indexes, derives
    /// TotalSlack for tasks with a start date, resets blank rows as ProcessTasks does, and fills
    /// each task's resource name, initials and group lists from its assignments. It relies on links
    /// and assignments being loaded and on the header StartDate worked out in ProcessTasks.
    /// </summary>
    private static void ReprocessTaskData(MPPFile file, SortedList SPs)
    {
      
      // The indexes are rebuilt after this sort, so they reflect the final order of AllTasks.
      file.AllTasks.Sort(new TaskComparer());
      
      
      file.TasksUniqueIDs = new SortedList (file.AllTasks.Count);
      file.TasksIDs = new SortedList (file.AllTasks.Count);
      
      
      int t_level = 0;
      Task t_t = null;
      for (int i=file.AllTasks.Count - 1; i >= 0; i--) {
        t_t = (Task) file.AllTasks [i];
        if (!t_t.IsNull) {
          // A task counts as having no successor when its list is null or empty.
          bool doesNotHaveSuccessor = t_t.Successors == null || t_t.Successors.Count == 0;
          // Replaces the TotalSlack read from the database: a task with no successors and positive
          // FreeSlack takes FreeSlack, so FreeSlack 480 gives 480. Otherwise the smaller of
          // StartSlack and FinishSlack is chosen, and on a tie, including the zero values
          // ProcessTasks assigns to both, FinishSlack is used.
          t_t.TotalSlack = doesNotHaveSuccessor && (t_t.FreeSlack.Duration > 0) ? t_t.FreeSlack : (t_t.StartSlack.Duration < t_t.FinishSlack.Duration) ? t_t.StartSlack : t_t.FinishSlack;
      
        }
        // Same rule as in ProcessTasks: walking backwards, the later task in sorted order wins a
        // shared UID or ID.
        if (!file.TasksUniqueIDs.ContainsKey (t_t.UniqueID)) 
          file.TasksUniqueIDs.Add (t_t.UniqueID, t_t);
        if (!file.TasksIDs.ContainsKey (t_t.ID)) 
          file.TasksIDs.Add (t_t.ID, t_t); 
        // Blank rows take the outline level of the nearest following non-null task and the neutral
        // values used in ProcessTasks, with their dates set to the project StartDate.
        if (t_t.IsNull) {
          t_t.OutlineLevel = t_level;
          t_t.Critical = t_t.HideBar = t_t.Rollup = t_t.Summary = new MPPBool (file, false);
          t_t.BaselineDuration = t_t.Duration = new MPPDuration (file , 0, 0);
          t_t.BaselineStart = t_t.BaselineFinish = t_t.Start = t_t.Finish = new MPPDate (file, file.ProjectHeader.StartDate);
          t_t.Deadline = new MPPDate (file, DateTime.MinValue);
          t_t.Name = "";
          t_t.Priority = 0;
          t_t.Type = new MPPTaskType (0);
          t_t.BaselineCost = t_t.Cost = new MPPCost (file, 0L);
          t_t.Marked = new MPPBool(file, false);
        } else {
          t_level = t_t.OutlineLevel;
          string resources = "";
          foreach (ResourceAssignment assignment in t_t.ResourceAssignments) {
                // Assignments without a resource add nothing to the lists.
                if (assignment.Resource == null)
              continue;
            // When IsWork() is true, units of exactly 100 show nothing and other units show their
            // text; otherwise the units are divided by 100 and followed by the material label, so
            // units 250 with label kg show 2.5 kg.
            resources = assignment.Resource.IsWork () ? (assignment.Units.Percent == 100 ? "" : assignment.Units.ToString ()) : (assignment.Units.Percent / 100).ToString () + " " + assignment.Resource.MaterialLabel;
            // Each list is keyed by resource name, initials or group, with the units text stored
            // only in the name list.
            t_t.ResourceNames.Add(assignment.Resource.Name, resources);
            t_t.ResourceInitials.Add(assignment.Resource.Initials, "");
            t_t.ResourceGroup.Add(assignment.Resource.Group, "");
          }
        }
      }
      

      Task t_task;
      // With the project summary task shown and a first task of UID 0, that task is named after
      // the project title; ProcessTaskWithSubProjects makes the same rename when subprojects
      // exist.
      if (file.ProjectHeader.ShowProjectSummaryTask && ((Task) file.AllTasks [0]).UniqueID == 0) {
        t_task = (Task) file.AllTasks[0];
        t_task.Name = file.ProjectHeader.ProjectTab;
      }
      
    }

    /// <summary>
    /// Reads a column as a non-negative decimal by way of double. Null and negative values give 0.
    /// A double above the bound cannot be cast to decimal without an OverflowException, so a fixed
    /// decimal constant is returned instead; smaller values are cast directly, so 0.75 stays 0.75.
    /// </summary>
    internal static decimal GetDecimal (OdbcDataReader _Reader, string _Field)
    {

      double value = _Reader [_Field] != DBNull.Value ? Convert.ToDouble (_Reader [_Field]) : 0;
      if (value < 0)
        return 0;

      return value > 7.9228162514264338E+28 ? new Decimal (-1717986918, -1717986919, 429496729, false, 2) : (decimal) value;
    }

    internal static double GetDouble (OdbcDataReader _Reader, string _Field)
    {
      return _Reader [_Field] != DBNull.Value ? Convert.ToDouble (_Reader [_Field]) : 0;
    }

    /// <summary>
    /// Null dates come back as DateTime.MinValue, which the callers treat as no date, as in the
    /// IsNull test for task starts.
    /// </summary>
    public static DateTime GetDateTime (OdbcDataReader _Reader, string _Field)
    {
    return _Reader [_Field] != DBNull.Value ? Convert.ToDateTime (_Reader [_Field]) : DateTime.MinValue;
      
    }

    /// <summary>
    /// Null gives false; other values go through Convert.ToBoolean, so a numeric column reads as
    /// true when nonzero.
    /// </summary>
    internal static bool GetBool (OdbcDataReader _Reader, string _Field)
    {
      return _Reader [_Field] != DBNull.Value ? Convert.ToBoolean (_Reader [_Field]) : false;
    }

    /// <summary>
    /// Null gives 0, so callers cannot tell a null column from a stored 0; the TASK_CAL_UID lookup
    /// depends on this.
    /// </summary>
    internal static int GetInt32 (OdbcDataReader _Reader, string _Field)
    {
      return _Reader [_Field] != DBNull.Value ? Convert.ToInt32 (_Reader [_Field]) : 0;
    }

    /// <summary>
    /// Null gives an empty string; other values go through Convert.ToString.
    /// </summary>
    public static string GetText (OdbcDataReader _Reader, string _Field)
    {

      return _Reader [_Field] != DBNull.Value ? Convert.ToString (_Reader [_Field]) : "";
    }

    /// <summary>
    /// Notes columns are cast to byte[] and decoded by MPPUtility.getString; null gives an empty
    /// string.
    /// </summary>
    internal static string GetNotes (OdbcDataReader _Reader, string _Field)
    {

      return _Reader [_Field] != DBNull.Value ? MPPUtility.getString ((byte[]) _Reader [_Field]) : "";
    }

    /// <summary>
    /// Bit 32 of a duration format marks an estimated value: 39 &amp; 32 is 32, so 39 is estimated,
    /// while 7 is not. The low five bits are what the &amp; 31 masks elsewhere keep.
    /// </summary>
    private static bool getDurationEstimated (int type)
    {
      return ((type & 32) != 0);
    }
  }
}
