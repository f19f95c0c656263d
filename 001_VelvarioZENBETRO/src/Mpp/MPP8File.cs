/*
 * Turns the streams of an MPP8 project file into the MPPFile object model. That model covers
 * calendars, resources, tasks, links, assignments with their time-phased work and, for a main
 * file, fonts, tables and views. process is the single entry point. It runs the readers against
 * the "   1" directory in a fixed order, because later readers look up what earlier ones stored:
 * task unique IDs for subprojects, calendars for resources, and tasks for links, assignments and
 * view styles. Most readers open a FixFix stream of fixed-size rows and reach variable data in a
 * FixDeferFix stream through offsets decoded by getOffset. The "   2" directory is read only when
 * the file is neither a subproject nor standard. reprocessTaskData then folds null rows into real
 * tasks and derives slack and resource names, while progress is reported from 2 to 75.
 */
using System;
using System.IO;
using System.Collections;
using Velvario.ZENBETRO.poifs.filesystem;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// This class represents an MPP8 Microsoft project File.
	/// </summary>
internal sealed class MPP8File
{	
	private CultureInfo en;
	/// <summary>
	/// The MPPFile handed to the constructor. process also receives a file argument: the IsGlobal
	/// and IsSubProject flags, the status date and the project name are read from mFile, while most
	/// results are written through file. The header dates in the no-time-phased handling are
	/// written through mFile.
	/// </summary>
	internal MPPFile mFile;
	private int defaultViewID = -1;

	/// <summary>
	/// Keys of task values in the ExtendedData block of each task row. They are looked up only in
	/// task blocks, so they may repeat numbers used by the resource keys below; 104 is both
	/// TASK_WBS and RESOURCE_FINISH1. Each DURATIONn key sits directly before its _UNITS key, and
	/// processTaskData reads the two together to build one MPPDuration.
	/// </summary>
	private readonly int TASK_WBS = 104;
	private readonly int TASK_CONTACT = 105;
	private readonly int TASK_TEXT1 = 106;
	private readonly int TASK_TEXT2 = 107;
	private readonly int TASK_TEXT3 = 108;
	private readonly int TASK_TEXT4 = 109;
	private readonly int TASK_TEXT5 = 110;
	private readonly int TASK_TEXT6 = 111;
	private readonly int TASK_TEXT7 = 112;
	private readonly int TASK_TEXT8 = 113;
	private readonly int TASK_TEXT9 = 114;
	private readonly int TASK_TEXT10 = 115;
	private readonly int TASK_START1 = 116;
	private readonly int TASK_FINISH1 = 117;
	private readonly int TASK_START2 = 118;
	private readonly int TASK_FINISH2 = 119;
	private readonly int TASK_START3 = 120;
	private readonly int TASK_FINISH3 = 121;
	private readonly int TASK_START4 = 122;
	private readonly int TASK_FINISH4 = 123;
	private readonly int TASK_START5 = 124;
	private readonly int TASK_FINISH5 = 125;
	private readonly int TASK_START6 = 126;
	private readonly int TASK_FINISH6 = 127;
	private readonly int TASK_START7 = 128;
	private readonly int TASK_FINISH7 = 129;
	private readonly int TASK_START8 = 130;
	private readonly int TASK_FINISH8 = 131;
	private readonly int TASK_START9 = 132;
	private readonly int TASK_FINISH9 = 133;
	private readonly int TASK_START10 = 134;
	private readonly int TASK_FINISH10 = 135;
	private readonly int TASK_NUMBER1 = 137;
	private readonly int TASK_NUMBER2 = 138;
	private readonly int TASK_NUMBER3 = 139;
	private readonly int TASK_NUMBER4 = 140;
	private readonly int TASK_NUMBER5 = 141;
	private readonly int TASK_NUMBER6 = 142;
	private readonly int TASK_NUMBER7 = 143;
	private readonly int TASK_NUMBER8 = 144;
	private readonly int TASK_NUMBER9 = 145;
	private readonly int TASK_NUMBER10 = 146;
	private readonly int TASK_DURATION1 = 147;
	private readonly int TASK_DURATION1_UNITS = 148;
	private readonly int TASK_DURATION2 = 149;
	private readonly int TASK_DURATION2_UNITS = 150;
	private readonly int TASK_DURATION3 = 151;
	private readonly int TASK_DURATION3_UNITS = 152;
	private readonly int TASK_DURATION4 = 153;
	private readonly int TASK_DURATION4_UNITS = 154;
	private readonly int TASK_DURATION5 = 155;
	private readonly int TASK_DURATION5_UNITS = 156;
	private readonly int TASK_DURATION6 = 157;
	private readonly int TASK_DURATION6_UNITS = 158;
	private readonly int TASK_DURATION7 = 159;
	private readonly int TASK_DURATION7_UNITS = 160;
	private readonly int TASK_DURATION8 = 161;
	private readonly int TASK_DURATION8_UNITS = 162;
	private readonly int TASK_DURATION9 = 163;
	private readonly int TASK_DURATION9_UNITS = 164;
	private readonly int TASK_DURATION10 = 165;
	private readonly int TASK_DURATION10_UNITS = 166;
	private readonly int TASK_DATE1 = 174;
	private readonly int TASK_DATE2 = 175;
	private readonly int TASK_DATE3 = 176;
	private readonly int TASK_DATE4 = 177;
	private readonly int TASK_DATE5 = 178;
	private readonly int TASK_DATE6 = 179;
	private readonly int TASK_DATE7 = 180;
	private readonly int TASK_DATE8 = 181;
	private readonly int TASK_DATE9 = 182;
	private readonly int TASK_DATE10 = 183;
	private readonly int TASK_TEXT11 = 184;
	private readonly int TASK_TEXT12 = 185;
	private readonly int TASK_TEXT13 = 186;
	private readonly int TASK_TEXT14 = 187;
	private readonly int TASK_TEXT15 = 188;
	private readonly int TASK_TEXT16 = 189;
	private readonly int TASK_TEXT17 = 190;
	private readonly int TASK_TEXT18 = 191;
	private readonly int TASK_TEXT19 = 192;
	private readonly int TASK_TEXT20 = 193;
	private readonly int TASK_TEXT21 = 194;
	private readonly int TASK_TEXT22 = 195;
	private readonly int TASK_TEXT23 = 196;
	private readonly int TASK_TEXT24 = 197;
	private readonly int TASK_TEXT25 = 198;
	private readonly int TASK_TEXT26 = 199;
	private readonly int TASK_TEXT27 = 200;
	private readonly int TASK_TEXT28 = 201;
	private readonly int TASK_TEXT29 = 202;
	private readonly int TASK_TEXT30 = 203;
	private readonly int TASK_NUMBER11 = 204;
	private readonly int TASK_NUMBER12 = 205;
	private readonly int TASK_NUMBER13 = 206;
	private readonly int TASK_NUMBER14 = 207;
	private readonly int TASK_NUMBER15 = 208;
	private readonly int TASK_NUMBER16 = 209;
	private readonly int TASK_NUMBER17 = 210;
	private readonly int TASK_NUMBER18 = 211;
	private readonly int TASK_NUMBER19 = 212;
	private readonly int TASK_NUMBER20 = 213;
	private readonly int TASK_HYPERLINK = 236;
	private readonly int TASK_COST1 = 237;
	private readonly int TASK_COST2 = 238;
	private readonly int TASK_COST3 = 239;
	private readonly int TASK_COST4 = 240;
	private readonly int TASK_COST5 = 241;
	private readonly int TASK_COST6 = 242;
	private readonly int TASK_COST7 = 243;
	private readonly int TASK_COST8 = 244;
	private readonly int TASK_COST9 = 245;
	private readonly int TASK_COST10 = 246;
	private readonly int TASK_NOTES = 247;

	/// <summary>
	/// Keys into the ExtendedData block of each resource row. Unlike the task keys, the ten
	/// durations come first as one run and their unit codes follow as a second run. So DURATION3
	/// (136) pairs with DURATION3_UNITS (146), ten keys later, in processResourceData.
	/// </summary>
	private readonly int RESOURCE_WINDOWS_USER_ACCOUNT = 9;
	private readonly int RESOURCE_GROUP = 61;
	private readonly int RESOURCE_CODE = 62;
	private readonly int RESOURCE_EMAIL = 63;
	private readonly int RESOURCE_TEXT1 = 64;
	private readonly int RESOURCE_TEXT2 = 65;
	private readonly int RESOURCE_TEXT3 = 66;
	private readonly int RESOURCE_TEXT4 = 67;
	private readonly int RESOURCE_TEXT5 = 68;
	private readonly int RESOURCE_TEXT6 = 69;
	private readonly int RESOURCE_TEXT7 = 70;
	private readonly int RESOURCE_TEXT8 = 71;
	private readonly int RESOURCE_TEXT9 = 72;
	private readonly int RESOURCE_TEXT10 = 73;
	private readonly int RESOURCE_TEXT11 = 74;
	private readonly int RESOURCE_TEXT12 = 75;
	private readonly int RESOURCE_TEXT13 = 76;
	private readonly int RESOURCE_TEXT14 = 77;
	private readonly int RESOURCE_TEXT15 = 78;
	private readonly int RESOURCE_TEXT16 = 79;
	private readonly int RESOURCE_TEXT17 = 80;
	private readonly int RESOURCE_TEXT18 = 81;
	private readonly int RESOURCE_TEXT19 = 82;
	private readonly int RESOURCE_TEXT20 = 83;
	private readonly int RESOURCE_TEXT21 = 84;
	private readonly int RESOURCE_TEXT22 = 85;
	private readonly int RESOURCE_TEXT23 = 86;
	private readonly int RESOURCE_TEXT24 = 87;
	private readonly int RESOURCE_TEXT25 = 88;
	private readonly int RESOURCE_TEXT26 = 89;
	private readonly int RESOURCE_TEXT27 = 90;
	private readonly int RESOURCE_TEXT28 = 91;
	private readonly int RESOURCE_TEXT29 = 92;
	private readonly int RESOURCE_TEXT30 = 93;
	private readonly int RESOURCE_START1 = 94;
	private readonly int RESOURCE_START2 = 95;
	private readonly int RESOURCE_START3 = 96;
	private readonly int RESOURCE_START4 = 97;
	private readonly int RESOURCE_START5 = 98;
	private readonly int RESOURCE_START6 = 99;
	private readonly int RESOURCE_START7 = 100;
	private readonly int RESOURCE_START8 = 101;
	private readonly int RESOURCE_START9 = 102;
	private readonly int RESOURCE_START10 = 103;
	private readonly int RESOURCE_FINISH1 = 104;
	private readonly int RESOURCE_FINISH2 = 105;
	private readonly int RESOURCE_FINISH3 = 106;
	private readonly int RESOURCE_FINISH4 = 107;
	private readonly int RESOURCE_FINISH5 = 108;
	private readonly int RESOURCE_FINISH6 = 109;
	private readonly int RESOURCE_FINISH7 = 110;
	private readonly int RESOURCE_FINISH8 = 111;
	private readonly int RESOURCE_FINISH9 = 112;
	private readonly int RESOURCE_FINISH10 = 113;
	private readonly int RESOURCE_NUMBER1 = 114;
	private readonly int RESOURCE_NUMBER2 = 115;
	private readonly int RESOURCE_NUMBER3 = 116;
	private readonly int RESOURCE_NUMBER4 = 117;
	private readonly int RESOURCE_NUMBER5 = 118;
	private readonly int RESOURCE_NUMBER6 = 119;
	private readonly int RESOURCE_NUMBER7 = 120;
	private readonly int RESOURCE_NUMBER8 = 121;
	private readonly int RESOURCE_NUMBER9 = 122;
	private readonly int RESOURCE_NUMBER10 = 123;
	private readonly int RESOURCE_NUMBER11 = 124;
	private readonly int RESOURCE_NUMBER12 = 125;
	private readonly int RESOURCE_NUMBER13 = 126;
	private readonly int RESOURCE_NUMBER14 = 127;
	private readonly int RESOURCE_NUMBER15 = 128;
	private readonly int RESOURCE_NUMBER16 = 129;
	private readonly int RESOURCE_NUMBER17 = 130;
	private readonly int RESOURCE_NUMBER18 = 131;
	private readonly int RESOURCE_NUMBER19 = 132;
	private readonly int RESOURCE_NUMBER20 = 133;
	private readonly int RESOURCE_DURATION1 = 134;
	private readonly int RESOURCE_DURATION2 = 135;
	private readonly int RESOURCE_DURATION3 = 136;
	private readonly int RESOURCE_DURATION4 = 137;
	private readonly int RESOURCE_DURATION5 = 138;
	private readonly int RESOURCE_DURATION6 = 139;
	private readonly int RESOURCE_DURATION7 = 140;
	private readonly int RESOURCE_DURATION8 = 141;
	private readonly int RESOURCE_DURATION9 = 142;
	private readonly int RESOURCE_DURATION10 = 143;
	private readonly int RESOURCE_DURATION1_UNITS = 144;
	private readonly int RESOURCE_DURATION2_UNITS = 145;
	private readonly int RESOURCE_DURATION3_UNITS = 146;
	private readonly int RESOURCE_DURATION4_UNITS = 147;
	private readonly int RESOURCE_DURATION5_UNITS = 148;
	private readonly int RESOURCE_DURATION6_UNITS = 149;
	private readonly int RESOURCE_DURATION7_UNITS = 150;
	private readonly int RESOURCE_DURATION8_UNITS = 151;
	private readonly int RESOURCE_DURATION9_UNITS = 152;
	private readonly int RESOURCE_DURATION10_UNITS = 153;
	private readonly int RESOURCE_DATE1 = 157;
	private readonly int RESOURCE_DATE2 = 158;
	private readonly int RESOURCE_DATE3 = 159;
	private readonly int RESOURCE_DATE4 = 160;
	private readonly int RESOURCE_DATE5 = 161;
	private readonly int RESOURCE_DATE6 = 162;
	private readonly int RESOURCE_DATE7 = 163;
	private readonly int RESOURCE_DATE8 = 164;
	private readonly int RESOURCE_DATE9 = 165;
	private readonly int RESOURCE_DATE10 = 166;
	private readonly int RESOURCE_HYPERLINK = 168;
	private readonly int RESOURCE_NOTES = 169;
	private readonly int RESOURCE_COST1 = 170;
	private readonly int RESOURCE_COST2 = 171;
	private readonly int RESOURCE_COST3 = 172;
	private readonly int RESOURCE_COST4 = 173;
	private readonly int RESOURCE_COST5 = 174;
	private readonly int RESOURCE_COST6 = 175;
	private readonly int RESOURCE_COST7 = 176;
	private readonly int RESOURCE_COST8 = 177;
	private readonly int RESOURCE_COST9 = 178;
	private readonly int RESOURCE_COST10 = 179;

	/// <summary>
	/// Working-day pattern used for base calendars whose day record is marked as default.
	/// processCalendarHours maps index 0 to 6 to day numbers 1 to 7, so days 1 and 7 come out
	/// non-working and days 2 to 6 working.
	/// </summary>
	private readonly bool[] DEFAULT_WORKING_WEEK = new bool[] { false, true, true, true, true, true, false };

	// Keys of the data blocks stored for each view
	private const int VIEW_BLOCK_FIRST = 574619649;
	/// <summary>
	/// With VIEW_BLOCK_FIRST, bounds the keys process_2_CView accepts as block keys. A key counts
	/// only when it lies strictly between the two bounds; a key equal to either bound or outside
	/// them is treated as no key at all.
	/// </summary>
	private const int VIEW_BLOCK_LAST = 574619903;
	private const int VIEW_BLOCK_FLAGS = 574619655;
	private const int VIEW_BLOCK_DATA = 574619656;
	private const int VIEW_BLOCK_LEGEND = 574619657;
	private const int VIEW_BLOCK_TABLE = 574619658;
	private const int VIEW_BLOCK_FILTER = 574619659;
	private const int VIEW_BLOCK_TEXT_STYLES = 574619660;
	private const int VIEW_BLOCK_BAR_STYLES = 574619661;
	private const int VIEW_BLOCK_PROGRESS_LINES = 574619671;

	// Keys of the entries in the "Props" document of the second directory
	private const int PROPS_FONTS = 54525952;
	private const int PROPS_DEFAULT_VIEW = 54525959;
	private const int PROPS_DEFAULT_VIEW_BOTTOM = 54525960;
	private const int PROPS_SHOW_SUMMARY_TASK = 54525961;
	private const int PROPS_AUTO_FILTER = 54525962;
	private const int PROPS_SHOW_EXTERNAL_SUCCESSORS = 54525977;
	private const int PROPS_SHOW_EXTERNAL_PREDECESSORS = 54525978;

   /// <summary>
   /// Internal object
   /// </summary>
   /// <param name="mFile">mFile</param>
   internal MPP8File(MPPFile mFile)
   {
      // The constructor builds its own English (US) culture object and pins its short date pattern
      // to MM/dd/yyyy. It also keeps the mFile reference, whose flags and header the readers
      // consult during process.
      en = new CultureInfo("en-us");
      en.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
      this.mFile = mFile;
   }
   
   /// <summary>
   /// This method extracts and collates the information relating to Microsoft
   /// Project files.
   /// </summary>
   /// <param name="file">parent MPPFile instance</param>
   /// <param name="root">Root of the POI file system.</param>
   internal void process(MPPFile file, DirectoryEntry root)
   {
      // TUID collects the unique IDs of task rows that pass the row filter; processPropertyData
      // needs it to accept only subprojects whose task really exists. TID stays empty and is
      // handed to reprocessTaskData. calendarMap links calendar unique IDs to calendars for
      // processResourceData.
      SortedList TUID = new SortedList();
      SortedList TID = new SortedList();
      SortedList calendarMap = new SortedList();
      file.RaiseLoadProgressChanged(2);

      // Every project data reader works inside the child directory named by three spaces followed
      // by 1. The second directory, three spaces followed by 2, is read later by process_2.
      DirectoryEntry projectDir = (DirectoryEntry)root.getEntry("   1");

      file.RaiseLoadProgressChanged(4);

      // The order of these calls matters. The task ID list must exist before processPropertyData
      // reads subprojects, calendars must be mapped before resources pick theirs, and tasks must
      // exist before links and assignments look them up by unique ID.
      processGetTaskUniqueList(file, projectDir, TUID);

      file.RaiseLoadProgressChanged(5);

      processPropertyData(file, projectDir, TUID);

      file.RaiseLoadProgressChanged(7);

      processCalendarData(file, projectDir, calendarMap);

      file.RaiseLoadProgressChanged(10);

      processResourceData(file, projectDir, calendarMap);

      file.RaiseLoadProgressChanged(20);

      processTaskData(file, projectDir);

      file.RaiseLoadProgressChanged(35);

      // Task links are not read for global files. Their progress step of 40 is skipped as well, so
      // progress jumps from 35 to 55.
      if (!this.mFile.IsGlobal)
      {
        processConstraintData(file, projectDir);
        file.RaiseLoadProgressChanged(40);
      }

      processAssignmentData(file, projectDir);

      file.RaiseLoadProgressChanged(55);

      // For a resource pool, each resource's work totals are rebuilt from its assignments once all
      // assignments have been read.
      if (file.IsResourcePool)
      {
      	reprocessResourceRPWork(file);
       }

       //We don't want to read this for subprojects which are stored in their
       //own file within the archive.
      if (!this.mFile.IsSubProject && !MPPFile.IsStandard)
      {
      	// Runs after assignments, because row text styles in process_2_CView look assignments up
      	// through AssignmentsByAssignID. It also runs after tasks and resources, because bar and
      	// text styles are attached to them by unique ID.
      	process_2(file, root);
      }

      // Runs after constraints and assignments, because it reads each task's successors and
      // resource assignments to derive slack and resource names.
      reprocessTaskData(file, TID);

      file.RaiseLoadProgressChanged(75);
	}

    /// <summary>
    /// Read the unique task
    /// </summary>
    /// <param name="file">MPPFile</param>
    /// <param name="projectDir">projectdir</param>
    /// <param name="TUID">TUID sortedList</param>
	private void processGetTaskUniqueList(MPPFile file, DirectoryEntry projectDir, SortedList TUID)
    {
      DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndTask");
      // recordOffset records which row layout the FixFix stream uses: 1 for 366-byte rows, and 2
      // for the 316-byte rows tried when the first read reports a nonzero Diff.
      int recordOffset = 1;

      FixFix taskFF;
      
      //############################
      //Taken from org.apache.poi.hmpp.cdr.Constroller.java
      taskFF = new FixFix(366, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));
      // When Diff is not zero, the 366-byte read is discarded and the stream is reopened with
      // 316-byte rows. processTaskData repeats the same test, so both methods read rows of the
      // same size.
      if (taskFF.Diff != 0)
      {
         // Fixer fonctionnement initial pour project 2002
         taskFF = new FixFix(316, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));
         recordOffset = 2;
      }
      //############################

      // Task data rows
      int rows = taskFF.ItemCount;
      byte[] data;
      int id;
      for (int loop=0; loop < rows; loop++)
      {
         data = taskFF.getByteArrayValue(loop);

         // The first four bytes of a row are the value stored in TUID. Negative values are
         // skipped.
         id = MPPUtility.getInt(data, 0);
         if (id >= 0)
         {
            // The two nested tests check just one byte, chosen by layout: byte 322 for 366-byte
            // rows and byte 272 for 316-byte rows. A row is kept only when that byte is zero.
            // processTaskData applies the same filter, so TUID holds exactly the IDs of the tasks
            // created there.
            if (recordOffset != 1 || MPPUtility.getByte(data, 322) == 0)
            {
               if (recordOffset != 2 || MPPUtility.getByte(data, 272) == 0)
               {
				  // A repeated ID is added only once. Only the keys matter, and the values stay
				  // null.
				  if (!(TUID.ContainsKey(id)))
				  {
                     TUID.Add(id, null);
				  }
               }
            }
         }
      }
	}

    /// <summary>
    /// Read props data from mpp8 dll.
    /// </summary>
    /// <param name="file">MPPFile </param>
    /// <param name="projectDir">projectdir</param>
    /// <param name="TUID">TUID sortedlist</param>
	private void processPropertyData(MPPFile file, DirectoryEntry projectDir, SortedList TUID)
	{
      // Any failure other than SubprojectNotFoundException ends this method silently. Every header
      // or settings value after the failing step then keeps whatever it held before.
      try
      {
         // The Props stream is read twice: first as raw bytes for Options, then again through
         // Props8, whose map is consulted key by key below.
         DocumentEntry propsDoc = (DocumentEntry)projectDir.getEntry("Props");
         DocumentInputStream propsStream = new DocumentInputStream(propsDoc);
         byte[] propsData = new byte[propsStream.Length];
         propsStream.Read(propsData, 0, (int)propsStream.Length);
         file.Options = new Options(propsData);
         //###########################
         //Taken from org.apache.poi.hmpp.prop.Controller.java
         Props8 props8 = new Props8(new DocumentInputStream(((DocumentEntry)projectDir.getEntry("Props"))));
         // Each header value is written only when its key exists in the Props8 map, so a missing
         // key leaves the current header value untouched.
         if (props8.m_map.ContainsKey(Props.NAME))
         {
            file.ProjectHeader.ProjectTab = props8.getUnicodeString(Props.NAME);
         }
         if (props8.m_map.ContainsKey(Props.CALENDAR))
         {
            file.ProjectHeader.Calendar = props8.getUnicodeString(Props.CALENDAR);
         }
         if (props8.m_map.ContainsKey(Props.START))
         {
            file.ProjectHeader.SavedStartDate = props8.getTimestamp(Props.START);
         }
         if (props8.m_map.ContainsKey(Props.FINISH))
         {
            file.ProjectHeader.SavedFinishDate = props8.getTimestamp(Props.FINISH);
         }
         // IsFirst is cleared when both StartDate and FinishDate already differ from
         // DateTime.MinValue. processTaskData then skips deriving the header dates from the first
         // real task.
         if (file.ProjectHeader.StartDate != DateTime.MinValue && file.ProjectHeader.FinishDate != DateTime.MinValue) file.ProjectHeader.IsFirst = false;
         if (props8.m_map.ContainsKey(Props.DATE_CREATED))
         {
            file.ProjectHeader.DateCreated = props8.getTimestamp(Props.DATE_CREATED);
         }
         if (props8.m_map.ContainsKey(Props.DATE_LAST_UPDATED))
         {
            file.ProjectHeader.DateLastUpdated = props8.getTimestamp(Props.DATE_LAST_UPDATED);
         }
         if (props8.m_map.ContainsKey(Props.DATE_STATUS))
         {
            file.ProjectHeader.DateStatus = props8.getTimestamp(Props.DATE_STATUS);
         }
         if (props8.m_map.ContainsKey(Props.WEEK_START_DAY))
         {
            file.ProjectHeader.WeekStartDay = props8.getShort(Props.WEEK_START_DAY);
         }
         if (props8.m_map.ContainsKey(Props.FISCAL_YEAR_START))
         {
            file.ProjectHeader.FiscalYear = props8.getShort(Props.FISCAL_YEAR_START);
         }
         if (props8.m_map.ContainsKey(Props.SHOW_LINKS_BETWEEN_PROJECTS))
         {
            file.ProjectHeader.ShowExternaLinkForm = props8.getBoolean(Props.SHOW_LINKS_BETWEEN_PROJECTS);
         }
         if (props8.m_map.ContainsKey(Props.ACCEPT_EXTERNAL_DATA))
         {
            file.ProjectHeader.AutoAcceptExternalChanges = props8.getBoolean(Props.ACCEPT_EXTERNAL_DATA);
         }

         if (props8.m_map.ContainsKey(Props.CULTURE_IDENTIFIER))
         {
            // An identifier that cannot become a CultureInfo throws inside the inner try. The
            // exception is swallowed, so FileCulture keeps its previous value and reading goes on
            // with the rest of the properties.
            int cultureIdentifier = props8.getShort(Props.CULTURE_IDENTIFIER);
            try
            {
               CultureInfo culture = new CultureInfo(cultureIdentifier);
               file.Lang.FileCulture = culture;
            }
            catch
            {
            	;
            }
            
         }
		 //###########################

         processSubProjectsData(file, props8, TUID);

         DateTimeSettings dateSettings = file.DateTimeSettings;
         // Unlike the guarded header values above, the settings from here on are read without
         // checking that their key exists.
         dateSettings.setDefaultStartTime = props8.getTime(Props.START_TIME);
         dateSettings.setDefaultEndTime = props8.getTime(Props.END_TIME);

         DefaultSettings defSettings = file.DefaultSettings;
         defSettings.setDefaultDurationUnits = MPPUtility.getDurationUnits(props8.getShort(Props.DURATION_UNITS));
         // Hours per day and per week are stored as values divided by 60 here: a stored 480 gives
         // 8 hours per day, and 2400 gives 40 hours per week.
         defSettings.setDefaultHoursInDay = props8.getInt(Props.HOURS_PER_DAY) / 60f;
         defSettings.setDefaultHoursInWeek = props8.getInt(Props.HOURS_PER_WEEK) / 60f;
         defSettings.setDefaultOvertimeRate = new MPXRate(props8.getDouble(Props.OVERTIME_RATE), TimeUnitDefaultsType.HOURS);
         defSettings.setDefaultStandardRate = new MPXRate(props8.getDouble(Props.STANDARD_RATE), TimeUnitDefaultsType.HOURS);
         defSettings.setDefaultWorkUnits = props8.getShort(Props.WORK_UNITS);
         defSettings.setSplitInProgressTasks = props8.getBoolean(Props.SPLIT_TASKS);
         defSettings.setUpdatingTaskStatusUpdatesResourceStatus = props8.getBoolean(Props.TASK_UPDATES_RESOURCE);

         CurrencySettings curSettings = file.CurrencySettings;
         curSettings.CurrencyDigits = props8.getShort(Props.CURRENCY_DIGITS);
         curSettings.CurrencySymbol = props8.getUnicodeString(Props.CURRENCY_SYMBOL);
         curSettings.SymbolPosition = props8.getShort(Props.CURRENCY_PLACEMENT);
         // UpdateCurrencyFormat runs only after digits, symbol and placement have all been
         // assigned.
         file.UpdateCurrencyFormat();
      }
      catch (SubprojectNotFoundException e)
      {
      	// SubprojectNotFoundException is passed on to the caller instead of being ignored like
      	// every other exception in this method.
      	throw e;
      }
      catch
      {
      	//We don't really care if we can't read the properties data.
      }
	}

    /// <summary>
    /// Read the subprojects referenced by the tasks of the project.
    /// </summary>
    /// <param name="file">MPPFile</param>
    /// <param name="props">properties data</param>
    /// <param name="TUID">TUID sortedlist</param>
	private void processSubProjectsData(MPPFile file, Props8 props, SortedList TUID)
	{
		// SUBPROJECTS holds one raw block. A missing block, or one of 16 bytes or less, means
		// there is nothing to read.
		byte[] fixedData = (byte[])props.m_map[Props.SUBPROJECTS];
		if (fixedData == null || fixedData.Length <= 16)
		{
			return;
		}
		SubprojectsInfo lostSubprojectsTasksList = new SubprojectsInfo();

		int pos;
		int val;
		// prevDummy and dummyAdd rebuild growing values from 16-bit ones. Whenever a raw value is
		// smaller than the raw value before it, 65536 is added to it and to every later value. For
		// raw values 65530 then 10, the second becomes 65546.
		int prevDummy = 0;
		int dummyAdd = 0;
		int field = 0;

		// The int at byte 8 gives the position where the record area ends (lastpos), and the int
		// stored at that position is the number of records. The records themselves start at byte
		// 12.
		pos = MPPUtility.getInt(fixedData, 8);
		int lastpos = pos;
		int count = MPPUtility.getInt(fixedData, pos); 
		pos = 12;
		for (int loop = 0; loop < count; loop++)
		{
			SubprojectInfo subp = new SubprojectInfo();
			field = -1;
			// Each record is a run of pairs of 16-bit values: a value, then a code from which the
			// field number is computed. A record ends once a field number of 7 or more is read, or
			// when pos reaches lastpos.
			while (field < 7)
			{
				if (pos >= lastpos) break;
				val = MPPUtility.getShort(fixedData, pos);
				if (prevDummy > val) 
				{
					dummyAdd += 65536;
				}

				prevDummy = val;
				val += dummyAdd;
				
				pos += 2;
				if (pos >= lastpos) break;
				// The code is shifted back by 64 for each earlier record and divided by 8. In
				// record 1 a code of 72 gives field (72 - 64) / 8 = 1; in record 0 a code of 56
				// gives 7, which ends the record.
				field = (MPPUtility.getShort(fixedData, pos) - (256 / 4) * loop) / 8;
				pos += 2;

				subp.SetValue(field, val, fixedData, file.Path, file.ProjectPath);

			}
			// A subproject is registered only when its task unique ID is non-negative, its path is
			// not empty, the ID is in TUID, and no subproject is already registered for that ID.
			// The first record for a task therefore wins.
			if (subp.TaskUniqueId >= 0 && subp.SubProjectPath != "" && TUID.ContainsKey(subp.TaskUniqueId) && !file.SubProjectsInfo.Contains(subp.TaskUniqueId))
			{
				file.SubProjectsInfo.Add(subp.TaskUniqueId, subp);
				if (!subp.Exists)
				{
					lostSubprojectsTasksList.Add(subp.TaskUniqueId, subp);
				}
			}
			// The outer loop also stops at lastpos, so a record count larger than the data holds
			// reads nothing beyond the record area.
			if (pos >= lastpos) break;
		}
	}

    /// <summary>
    /// Create calendars.
    /// </summary>
    /// <param name="file">MPPFile</param>
    /// <param name="projectDir">projectdir</param>
    /// <param name="calendarMap">calendarMap sortedList</param>
	private void processCalendarData(MPPFile file, DirectoryEntry projectDir, SortedList calendarMap)
	{
		DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndCal");
		// Calendar rows are 36 bytes. Names and extended data live in the FixDeferFix stream and
		// are reached through getOffset on bytes 20 and 32 of the row.
		FixFix calFF = new FixFix(36, new DocumentInputStream((DocumentEntry)dir.getEntry("FixFix   0")));
		FixDeferFix calFDFF = new FixDeferFix(new DocumentInputStream((DocumentEntry)dir.getEntry("FixDeferFix   0")));
		MPXCalendar cal;
		String calName;
		byte[] data;
		byte[] extData;

		int rows = calFF.ItemCount;
		int uniqueID;
		int calendarUniqueID;
		ExtendedData ed;
		int offset;

		int loop;
      		// First process base calendars
      		for (loop = 0; loop < rows; loop++)
      		{
      			data = calFF.getByteArrayValue(loop);
      			uniqueID = MPPUtility.getInt(data, 0);
      			calendarUniqueID = MPPUtility.getInt(data, 4);
      			calName = calFDFF.getUnicodeString(getOffset(data, 20));

      			// A non-negative row ID with a negative value in bytes 4 to 7 marks a base
      			// calendar. The second pass takes the rows where that value is non-negative and
      			// passes it to addResourceCalendar.
      			if (uniqueID >= 0 && calendarUniqueID < 0)
      			{
      				ed = new ExtendedData(calFDFF, getOffset(data, 32));
      				// Key 8 of the calendar's extended data gives the position of its hours block
      				// through the -1 - x rule. A stored 0 gives -1, which selects a default
      				// calendar with no block read; a stored -41 gives position 40.
      				offset = -1 - ed.getInt(8);
      				if (offset == -1)
      				{
      					cal = file.addDefaultBaseCalendar();
      				}
      				else
      				{
      					cal = file.addBaseCalendar();

      					// Get calendar data if present
      					extData = calFDFF.getByteArray(offset);
      					// A null block leaves the calendar as addBaseCalendar created it, with no
      					// hours or exceptions read.
      					if (extData != null)
      					{
      						// Both readers work on the same block: the seven day records start at
      						// byte 4, and the exceptions at byte 284.
      						processCalendarHours(extData, cal);
      						processCalendarExceptions(extData, cal);
      					}
      				}
      				cal.UniqueID = uniqueID;
      				cal.Name = calName;

      				// Only the first calendar seen for a unique ID goes into calendarMap, but
      				// every calendar created here is still added to file.Calendars.
      				if (!(calendarMap.Contains(uniqueID)))
      				{
      					calendarMap.Add(uniqueID, cal);
      				}

      				file.Calendars.Add(cal);
      			}
      		}

      		// Now process resource calendars
      		for (loop = 0; loop < rows; loop++)
      		{
      			// This pass repeats the row reads of the first, so all base calendars are created
      			// before any resource calendar is.
      			data = calFF.getByteArrayValue(loop);
      			uniqueID = MPPUtility.getInt(data, 0);
      			calendarUniqueID = MPPUtility.getInt(data, 4);
      			calName = calFDFF.getUnicodeString(getOffset(data, 20));

      			if (uniqueID >= 0 && calendarUniqueID >= 0)
      			{
      				ed = new ExtendedData(calFDFF, getOffset(data, 32));
      				offset = -1 - ed.getInt(8);
      				if (offset == -1)
      				{
      					// Resource calendars pass calendarUniqueID, taken from bytes 4 to 7, into
      					// the add calls; otherwise this pass mirrors the base calendar pass.
      					cal = file.addDefaultResourceCalendar(calendarUniqueID);
      				}
      				else
      				{
      					cal = file.addResourceCalendar(calendarUniqueID);

      					// Get calendar data if present
      					extData = calFDFF.getByteArray(offset);
      					if (extData != null)
      					{
      						processCalendarHours(extData, cal);
      						processCalendarExceptions(extData, cal);
      					}
      				}
      				cal.UniqueID = uniqueID;
      				cal.Name = calName;

      				if (!(calendarMap.Contains(uniqueID)))
      				{
      					calendarMap.Add(uniqueID, cal);
      				}

      				file.Calendars.Add(cal);
      			}
      		}
      		
      		//BEGIN remove duplicates
      		SortedList baseCalendarFromName = new SortedList();
      		// Duplicate removal on base calendars: every unnamed calendar is removed. For a
      		// repeated name, the calendar first stored under that name is removed and the later
      		// one is kept. With three calendars of one name, the first is queued twice and the
      		// second and third both stay.
      		ArrayList baseCalendarToRelease = new ArrayList();
      		foreach(MPXCalendar c in file.BaseCalendars)
      		{
      			if (c.Name == null)
      			{
      				baseCalendarToRelease.Add(c);
      				continue;
      			}
      			if (baseCalendarFromName.ContainsKey(c.Name))
      			{
      				baseCalendarToRelease.Add((MPXCalendar)baseCalendarFromName[c.Name]);
      				continue;
      				
      			}
      			baseCalendarFromName.Add(c.Name, c);
      		}
      		
      		// Removal happens after the scan, so BaseCalendars is not changed while it is being
      		// enumerated.
      		foreach(MPXCalendar c in baseCalendarToRelease)
      		{	
      			file.BaseCalendars.Remove(c);
      		}
      		//END remove duplicates
	}

    /// <summary>
    /// Process the Calendar hours and update the MPXCalendar accordingly.
    /// </summary>
    /// <param name="extData">extData byte array from mpp8 dll</param>
    /// <param name="cal">cal</param>
	private void processCalendarHours(byte[] extData, MPXCalendar cal)
	{
		int offset;
		int loop;
		int calendarHoursSpecialCount;

		// Seven day records of 40 bytes start at byte 4, one for each day number from 1 to 7. For
		// day 3 (loop 2) the record starts at 4 + 80 = 84.
		for (loop = 0; loop < 7; loop++)
		{
			offset = 4 + 40 * loop;
			int calendarHoursRecordType = MPPUtility.getShort(extData, offset);
			MPXCalendarHours bch;
			// Type 1 marks a day that follows the default. A base calendar gets the
			// DEFAULT_WORKING_WEEK value, with default intervals on working days. A resource
			// calendar gets no hours entry for that day at all.
			if (calendarHoursRecordType == 1)
			{
				if (cal.IsBaseCalendar)
				{
					cal.SetWorkingDay(loop + 1, DEFAULT_WORKING_WEEK[loop]);
					bch = cal.addCalendarHours(loop + 1);
					if (cal.isWorkingDay(loop + 1))
					{
						bch.SetDefaultIntervals();
					}
				}
				continue;
			}

			// The short after the type counts the working intervals. A count of 0 makes the day
			// non-working, 1 to 3 read that many intervals, and a larger count still reads only
			// three.
			calendarHoursSpecialCount = MPPUtility.getShort(extData, offset + 2);
			if (calendarHoursSpecialCount == 0)
			{
				cal.SetWorkingDay(loop + 1, false);
				bch = cal.addCalendarHours(loop + 1);
			}
			else
			{
				cal.SetWorkingDay(loop + 1, true);
				bch = cal.addCalendarHours(loop + 1);

				DateTime date;
				long msDuration;

				// Start times are 2 bytes apart from record offset 8, and durations 4 bytes apart
				// from offset 16. For the record at 84, the starts are at 92, 94 and 96, and the
				// durations at 100, 104 and 108.
				date = MPPUtility.getTime(extData, offset + 8);
            	msDuration = MPPUtility.getDuration(extData, offset + 16);
				bch.SetInterval(date, msDuration, IntervalType.Interval_1);
				
				if (calendarHoursSpecialCount > 1)
				{
					date = MPPUtility.getTime(extData, offset + 10);
            		msDuration = MPPUtility.getDuration(extData, offset + 20);
					bch.SetInterval(date, msDuration, IntervalType.Interval_2);

					if (calendarHoursSpecialCount > 2)
					{
						date = MPPUtility.getTime(extData, offset + 12);
            			msDuration = MPPUtility.getDuration(extData, offset + 24);
						bch.SetInterval(date, msDuration, IntervalType.Interval_3);
					}
				}
			}
		}
	}

    /// <summary>
    /// Process a calendar exception.
    /// </summary>
    /// <param name="extData">raw from mpp8 dll</param>
    /// <param name="cal">cal</param>
	private void processCalendarExceptions(byte[] extData, MPXCalendar cal)
	{
		// First we need to find out how many exceptions there are
		int exceptionCount = MPPUtility.getShort(extData, 0);
	
		// Exception records of 44 bytes follow the seven day records directly, since 4 + 7 * 40 =
		// 284; exception 2 therefore starts at 284 + 88 = 372. A count of zero reads nothing.
		if(exceptionCount != 0)
		{
			// Extract the exceptions
			for (int loop=0; loop < exceptionCount; loop++)
			{
				int offset = 284 + (loop * 44);
			
				MPXCalendarException bce = cal.addCalendarException();
				
				bce.FromDate = MPPUtility.getDate(extData, offset);      
				bce.ToDate = MPPUtility.getDate(extData, offset + 2);
				// When From and To hold the same moment, To is moved to one millisecond before the
				// next day. A one-day exception stored as midnight to midnight therefore covers
				// that whole day.
				if (bce.FromDate.Ticks == bce.ToDate.Ticks) //in MS Project .mpp binary files, the ToDate is not set to the ToDate + 1 day. 
				{
					bce.ToDate = bce.ToDate.AddDays(1);
					bce.ToDate = bce.ToDate.AddMilliseconds(-1);
				}

				// The short at record offset 6 counts the working intervals, and zero makes the
				// exception non-working. Starts are read at 12, 14 and 16, durations at 20, 24 and
				// 28, and no more than three intervals are read.
				int exceptionTypeCount = MPPUtility.getShort(extData, offset + 6);

            	long msDuration;

				if (exceptionTypeCount == 0)
				{
					bce.IsWorking = false;
				}
				else
				{
					bce.IsWorking = true;

               		DateTime date;
					date = MPPUtility.getTime(extData, offset + 12);
               		msDuration = MPPUtility.getDuration(extData, offset + 20);
					bce.SetInterval(date, msDuration, IntervalType.Interval_1);

					if (exceptionTypeCount > 1)
					{
						date = MPPUtility.getTime(extData, offset + 14);
                  		msDuration = MPPUtility.getDuration(extData, offset + 24);
						bce.SetInterval(date, msDuration, IntervalType.Interval_2);
						
						if (exceptionTypeCount > 2)
						{
							date = MPPUtility.getTime(extData, offset + 16);
                     		msDuration = MPPUtility.getDuration(extData, offset + 28);
							bce.SetInterval(date, msDuration, IntervalType.Interval_3);
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Create Resources.
    /// </summary>
    /// <param name="file">file</param>
    /// <param name="projectDir">projectDir</param>
    /// <param name="calendarMap">calendarMap</param>
	private void processResourceData(MPPFile file, DirectoryEntry projectDir, SortedList calendarMap)
	{
		DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndRsc");
		// Resource rows are 196 bytes. The int at offset 192, near the end of the row, leads
		// through getOffset to the resource's extended data.
		FixFix rscFF = new FixFix(196, new DocumentInputStream((DocumentEntry)dir.getEntry("FixFix   0")));
		FixDeferFix rscFDFF = null;
		ExtendedData ed = null;

		// Resource data rows
		int rows = rscFF.ItemCount;
		byte[] data;
		int resID;
		int offset;
		Resource resource;
		new RTFUtility();
		ArrayList writenOut1 = new ArrayList();
		ArrayList writenOut2 = new ArrayList();
		for(int loop=0; loop < rows; loop++)
		{
			data = rscFF.getByteArrayValue(loop);

			resID = MPPUtility.getInt(data, 0);
			// Only rows with an ID of 1 or more and a zero short at byte 164 become resources.
			if (resID >= 1)
			{
				if (MPPUtility.getShort(data, 164) == 0)
				{
					// The FixDeferFix stream is opened for the first resource that needs it and
					// reused for the rest. With no qualifying rows, it is never opened.
					if(rscFDFF == null)
					{
						rscFDFF = new FixDeferFix(new DocumentInputStream((DocumentEntry)dir.getEntry("FixDeferFix   0")));
					}
					ed = new ExtendedData(rscFDFF, getOffset(data, 192));
				
					// Values the file holds come from the row or from the extended data. Every
					// other field gets a fixed empty value: zero costs and numbers,
					// DateTime.MinValue dates, durations of 0 with unit -1, false flags and empty
					// strings.
					resource = file.addResource();
					resource.Type = new MPPResourceType(file, MPPResourceTypeEnum.WORK);
					resource.AccrueAt = new MPPAccrueAt(file, MPPUtility.getShort(data, 20));
					resource.ActualCost = new MPPCost(file, MPPUtility.getLong6(data, 114));
					resource.ActualFinish = new MPPDate(file, DateTime.MinValue);
					resource.ActualOvertimeCost = new MPPCost(file, MPPUtility.getLong6(data, 144));
					resource.ActualOvertimeWork = new MPPWork(file, 0L, resource);
					resource.ActualStart = new MPPDate(file, DateTime.MinValue);
					resource.ActualWork = new MPPWork(file, MPPUtility.getLong6(data, 62), resource);
					resource.ACWP = new MPPCost(file, 0L);
					resource.AssignmentDelay = new MPPDuration(file, 0, -1);
					resource.Assignment = new MPPBool(file, false);
					resource.AssignmentUnits = new MPPPercent(file, 0);
					resource.AvailableFrom = new MPPDate(file, MPPUtility.getTimestamp(data, 28));
					resource.AvailableTo = new MPPDate(file, MPPUtility.getTimestamp(data, 32));
					resource.BaselineCost = new MPPCost(file, MPPUtility.getLong6(data, 126));
					resource.BaselineFinish = new MPPDate(file, DateTime.MinValue);
					resource.BaselineStart = new MPPDate(file, DateTime.MinValue);
					resource.BaselineWork = new MPPWork(file, MPPUtility.getLong6(data, 68), resource);
					resource.BCWP = new MPPCost(file, 0L);
					resource.BCWS = new MPPCost(file, 0L);
					resource.CanLevel = new MPPBool(file, false);
					resource.Code = ed.getUnicodeString(RESOURCE_CODE);
					resource.Confirmed = new MPPBool(file, false);
					resource.Cost = new MPPCost(file, MPPUtility.getLong6(data, 120));
					resource.CostPerUse = new MPPCost(file, MPPUtility.getLong6(data, 80));
					resource.CostRateTable = new MPPCostRateTable(file, MPPCostRateTableEnum.NONE);
					// CostVariance is set here from Cost and BaselineCost, and may be set again
					// the same way at the end of the row once both costs have been checked.
					resource.CostVariance = (resource.Cost - resource.BaselineCost);
					resource.Cost1 = new MPPCost(file, ed.getLong(RESOURCE_COST1));
					resource.Cost2 = new MPPCost(file, ed.getLong(RESOURCE_COST2));
					resource.Cost3 = new MPPCost(file, ed.getLong(RESOURCE_COST3));
					resource.Cost4 = new MPPCost(file, ed.getLong(RESOURCE_COST4));
					resource.Cost5 = new MPPCost(file, ed.getLong(RESOURCE_COST5));
					resource.Cost6 = new MPPCost(file, ed.getLong(RESOURCE_COST6));
					resource.Cost7 = new MPPCost(file, ed.getLong(RESOURCE_COST7));
					resource.Cost8 = new MPPCost(file, ed.getLong(RESOURCE_COST8));
					resource.Cost9 = new MPPCost(file, ed.getLong(RESOURCE_COST9));
					resource.Cost10 = new MPPCost(file, ed.getLong(RESOURCE_COST10));
					resource.Created = new MPPDate(file, DateTime.MinValue);
					resource.CV = (resource.BCWP - resource.ACWP);
					resource.Date1 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE1));
					resource.Date2 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE2));
					resource.Date3 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE3));
					resource.Date4 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE4));
					resource.Date5 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE5));
					resource.Date6 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE6));
					resource.Date7 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE7));
					resource.Date8 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE8));
					resource.Date9 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE9));
					resource.Date10 = new MPPDate(file, ed.getTimestamp(RESOURCE_DATE10));
					resource.Duration1 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION1), ed.getShort(RESOURCE_DURATION1_UNITS));
					resource.Duration2 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION2), ed.getShort(RESOURCE_DURATION2_UNITS));
					resource.Duration3 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION3), ed.getShort(RESOURCE_DURATION3_UNITS));
					resource.Duration4 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION4), ed.getShort(RESOURCE_DURATION4_UNITS));
					resource.Duration5 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION5), ed.getShort(RESOURCE_DURATION5_UNITS));
					resource.Duration6 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION6), ed.getShort(RESOURCE_DURATION6_UNITS));
					resource.Duration7 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION7), ed.getShort(RESOURCE_DURATION7_UNITS));
					resource.Duration8 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION8), ed.getShort(RESOURCE_DURATION8_UNITS));
					resource.Duration9 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION9), ed.getShort(RESOURCE_DURATION9_UNITS));
					resource.Duration10 = new MPPDuration(file, ed.getInt(RESOURCE_DURATION10), ed.getShort(RESOURCE_DURATION10_UNITS));
					resource.EmailAddress = ed.getUnicodeString(RESOURCE_EMAIL);
					resource.EnterpriseBaseCalendar = new MPPBool(file, false);
					resource.EnterpriseCost1 = new MPPCost(file, 0L);
					resource.EnterpriseCost2 = new MPPCost(file, 0L);
					resource.EnterpriseCost3 = new MPPCost(file, 0L);
					resource.EnterpriseCost4 = new MPPCost(file, 0L);
					resource.EnterpriseCost5 = new MPPCost(file, 0L);
					resource.EnterpriseCost6 = new MPPCost(file, 0L);
					resource.EnterpriseCost7 = new MPPCost(file, 0L);
					resource.EnterpriseCost8 = new MPPCost(file, 0L);
					resource.EnterpriseCost9 = new MPPCost(file, 0L);
					resource.EnterpriseCost10 = new MPPCost(file, 0L);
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
					resource.EnterpriseNumber1 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber2 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber3 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber4 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber5 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber6 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber7 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber8 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber9 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber10 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber11 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber12 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber13 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber14 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber15 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber16 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber17 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber18 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber19 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber20 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber21 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber22 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber23 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber24 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber25 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber26 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber27 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber28 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber29 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber30 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber31 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber32 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber33 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber34 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber35 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber36 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber37 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber38 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber39 = new MPPNumber(file, new decimal(0));
					resource.EnterpriseNumber40 = new MPPNumber(file, new decimal(0));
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
					resource.Finish1 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH1));
					resource.Finish2 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH2));
					resource.Finish3 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH3));
					resource.Finish4 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH4));
					resource.Finish5 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH5));
					resource.Finish6 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH6));
					resource.Finish7 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH7));
					resource.Finish8 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH8));
					resource.Finish9 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH9));
					resource.Finish10 = new MPPDate(file, ed.getTimestamp(RESOURCE_FINISH10));
					resource.Generic = new MPPBool(file, false);
					resource.Group = ed.getUnicodeString(RESOURCE_GROUP);
					resource.GroupBySummary = new MPPBool(file, false);
					// The hyperlink block is found through the same -1 - x rule as getOffset,
					// applied to the value stored under RESOURCE_HYPERLINK.
					processHyperlinkData(resource, rscFDFF.getByteArray(-1 - ed.getInt(RESOURCE_HYPERLINK)));
					resource.ID = MPPUtility.getInt(data, 4);
					resource.Inactive = new MPPBool(file, false);
					offset = getOffset(data, 160);
					// writenOut1 remembers which initials offsets were already read. A resource
					// whose offset repeats an earlier one does not read Initials from the stream.
					// writenOut2 does the same for names below.
					if(!(writenOut1.Contains(offset)))
					{
						resource.Initials = rscFDFF.getUnicodeString(offset);
						writenOut1.Add(offset);
					}
					// Bit 0 of byte 8 marks a null row. The flag is stored, but the resource is
					// still created and filled like any other.
					resource.IsNull = ((((data[8] & (1 << 0)) == 0) ? false : true));
					resource.LevelingDelay = new MPPDuration(file, 0, -1);
					resource.LinkedFields = new MPPBool(file, false);
					resource.MaterialLabel = "";
					// Integer division by 100 drops any fraction: a stored 10000 gives 100
					// percent, and a stored 150 gives 1. Peak below is computed the same way.
					resource.MaxUnits = new MPPPercent(file, (MPPUtility.getInt(data, 52) / 100));
					offset = getOffset(data, 156);
					if(!(writenOut2.Contains(offset)))
					{
						resource.Name = rscFDFF.getUnicodeString(offset);
						writenOut2.Add(offset);
					}
					// Missing notes become an empty string before GetNotesText derives the plain
					// text, so NotesText is never built from null.
					resource.Notes = ed.getString(RESOURCE_NOTES);
					if (resource.Notes == null)
						resource.Notes = "";
					resource.NotesText = file.GetNotesText(resource.Notes);
					// A calendar found in calendarMap is given to the resource and renamed to the
					// resource's name; otherwise the project calendar is used. Name is read
					// earlier in the row, so it is already set when this rename happens.
					int calendarUniqueID = MPPUtility.getInt(data, 24);
					if(calendarMap.Contains(calendarUniqueID))
					{
						resource.ResourceCalendar = (MPXCalendar)calendarMap[calendarUniqueID];
						resource.ResourceCalendar.Name = resource.Name;
					}
					else
					{
						resource.ResourceCalendar = file.GetProjectCalendar();
					}
					// When no calendar is available, BaseCalendar becomes an empty string instead
					// of a base calendar name.
					if(resource.ResourceCalendar != null)
					{
						resource.BaseCalendar = resource.ResourceCalendar.BaseCalendarName;
					}
					else
					{
						resource.BaseCalendar = "";
					}
					resource.Number1 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER1));
					resource.Number2 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER2));
					resource.Number3 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER3));
					resource.Number4 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER4));
					resource.Number5 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER5));
					resource.Number6 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER6));
					resource.Number7 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER7));
					resource.Number8 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER8));
					resource.Number9 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER9));
					resource.Number10 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER10));
					resource.Number11 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER11));
					resource.Number12 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER12));
					resource.Number13 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER13));
					resource.Number14 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER14));
					resource.Number15 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER15));
					resource.Number16 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER16));
					resource.Number17 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER17));
					resource.Number18 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER18));
					resource.Number19 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER19));
					resource.Number20 = new MPPNumber(file, ed.getDouble(RESOURCE_NUMBER20));
					resource.Objects = 0;
					resource.Overallocated = new MPPBool(file, false);
					resource.OvertimeCost = new MPPCost(file, MPPUtility.getLong6(data, 138));
					resource.OvertimeRate = new MPPRate(file, (double)MPPUtility.getDecimal(data, 44), (int)TimeUnitsEnum.HOURS);
					resource.OvertimeWork = new MPPWork(file, MPPUtility.getLong6(data, 74), resource);
					resource.Peak = new MPPPercent(file, (MPPUtility.getInt(data, 110) / 100));
					resource.RegularWork = new MPPWork(file, MPPUtility.getLong6(data, 92), resource);
					resource.RemainingCost = new MPPCost(file, MPPUtility.getLong6(data, 132));
					resource.RemainingOvertimeCost = new MPPCost(file, MPPUtility.getLong6(data, 150));
					resource.RemainingWork = new MPPWork(file, MPPUtility.getLong6(data, 86), resource);
					// StandardRate's third argument is true unless the resource type is material.
					// The type was fixed to WORK above, so the argument is true here.
					resource.StandardRate = new MPPRate(file, (double)MPPUtility.getDecimal(data, 36),(resource.Type.ResourceType == MPPResourceTypeEnum.MATERIAL) ? false:true);
					resource.Start1 = new MPPDate(file, ed.getTimestamp(RESOURCE_START1));
					resource.Start2 = new MPPDate(file, ed.getTimestamp(RESOURCE_START2));
					resource.Start3 = new MPPDate(file, ed.getTimestamp(RESOURCE_START3));
					resource.Start4 = new MPPDate(file, ed.getTimestamp(RESOURCE_START4));
					resource.Start5 = new MPPDate(file, ed.getTimestamp(RESOURCE_START5));
					resource.Start6 = new MPPDate(file, ed.getTimestamp(RESOURCE_START6));
					resource.Start7 = new MPPDate(file, ed.getTimestamp(RESOURCE_START7));
					resource.Start8 = new MPPDate(file, ed.getTimestamp(RESOURCE_START8));
					resource.Start9 = new MPPDate(file, ed.getTimestamp(RESOURCE_START9));
					resource.Start10 = new MPPDate(file, ed.getTimestamp(RESOURCE_START10));
					resource.Text1 = ed.getUnicodeString(RESOURCE_TEXT1);
					resource.Text2 = ed.getUnicodeString(RESOURCE_TEXT2);
					resource.Text3 = ed.getUnicodeString(RESOURCE_TEXT3);
					resource.Text4 = ed.getUnicodeString(RESOURCE_TEXT4);
					resource.Text5 = ed.getUnicodeString(RESOURCE_TEXT5);
					resource.Text6 = ed.getUnicodeString(RESOURCE_TEXT6);
					resource.Text7 = ed.getUnicodeString(RESOURCE_TEXT7);
					resource.Text8 = ed.getUnicodeString(RESOURCE_TEXT8);
					resource.Text9 = ed.getUnicodeString(RESOURCE_TEXT9);
					resource.Text10 = ed.getUnicodeString(RESOURCE_TEXT10);
					resource.Text11 = ed.getUnicodeString(RESOURCE_TEXT11);
					resource.Text12 = ed.getUnicodeString(RESOURCE_TEXT12);
					resource.Text13 = ed.getUnicodeString(RESOURCE_TEXT13);
					resource.Text14 = ed.getUnicodeString(RESOURCE_TEXT14);
					resource.Text15 = ed.getUnicodeString(RESOURCE_TEXT15);
					resource.Text16 = ed.getUnicodeString(RESOURCE_TEXT16);
					resource.Text17 = ed.getUnicodeString(RESOURCE_TEXT17);
					resource.Text18 = ed.getUnicodeString(RESOURCE_TEXT18);
					resource.Text19 = ed.getUnicodeString(RESOURCE_TEXT19);
					resource.Text20 = ed.getUnicodeString(RESOURCE_TEXT20);
					resource.Text21 = ed.getUnicodeString(RESOURCE_TEXT21);
					resource.Text22 = ed.getUnicodeString(RESOURCE_TEXT22);
					resource.Text23 = ed.getUnicodeString(RESOURCE_TEXT23);
					resource.Text24 = ed.getUnicodeString(RESOURCE_TEXT24);
					resource.Text25 = ed.getUnicodeString(RESOURCE_TEXT25);
					resource.Text26 = ed.getUnicodeString(RESOURCE_TEXT26);
					resource.Text27 = ed.getUnicodeString(RESOURCE_TEXT27);
					resource.Text28 = ed.getUnicodeString(RESOURCE_TEXT28);
					resource.Text29 = ed.getUnicodeString(RESOURCE_TEXT29);
					resource.Text30 = ed.getUnicodeString(RESOURCE_TEXT30);
					// UniqueID comes from the row's first four bytes, while ID came from bytes 4
					// to 7.
					resource.UniqueID = resID;
					resource.WindowsUserAccount = "";
					resource.Work = new MPPWork(file, MPPUtility.getLong6(data, 56), resource);
					// Percent of work complete is 100 * ActualWork / Work, and zero Work gives 0.
					// For example, 120 actual out of 480 work gives 25.
					if (resource.Work.Work == new decimal(0))
					{
						resource.PercentWorkComplete = new MPPPercent(file, 0);
					}
					else
					{
						resource.PercentWorkComplete = new MPPPercent(file, new decimal(100) * resource.ActualWork.Work / resource.Work.Work);
					}
					
					// decimal(-1, -1, -1, true, 0) is decimal.MinValue. The variance is recomputed
					// only when neither cost holds that value.
					if (resource.Cost.Cost != new decimal(-1, -1, -1, true, 0) && resource.BaselineCost.Cost != new decimal(-1, -1, -1, true, 0)) resource.CostVariance = resource.Cost - resource.BaselineCost;
					if (resource.Work != null && resource.BaselineWork != null) resource.WorkVariance = resource.Work - resource.BaselineWork;
					
				}
			}
		}
	}
	
	/// <summary>
	/// Create Tasks from mpp8 dll internal data .. then reprocessTaskData ==> build the project diagram.
	/// </summary>
	/// <param name="file">file</param>
	/// <param name="projectDir">projectDir</param>
	private void processTaskData(MPPFile file, DirectoryEntry projectDir)
	{
		DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndTask");
		// The row size test repeats processGetTaskUniqueList's test, so both methods read rows of
		// the same size and apply the same filter.
		int recordOffset = 1;
		
		FixFix taskFF;
		
		//############################
		//Taken from org.apache.poi.hpmp.cdr.Constroller.java
		taskFF = new FixFix(366, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));
		if (taskFF.Diff != 0)
		{
			// Fixer fonctionnement initial pour project 2002
			taskFF = new FixFix(316, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));
			recordOffset = 2;
		}
		//############################
	
		FixDeferFix taskFDFF = null;
		ExtendedData taskED = null;
		// mpxColl is the project calendar. Every task uses it as taskCal for start and finish
		// variances and for its status, because TaskCalendar is cleared for each task.
		MPXCalendar taskCal = null, mpxColl = file.GetProjectCalendar();
      
		// Task data rows
		int rows = taskFF.ItemCount;
		byte[] data;
		int id;
		Task task;
		byte[] typeArray = new byte[3];
		new RTFUtility();
		ArrayList writenOut = new ArrayList();
		// Task status is judged against the project status date, or today when the status date is
		// unset. cd is the day after, and a task starting after cd counts as a future task.
		DateTime ds = mFile.ProjectHeader.DateStatus;
		if (ds == DateTime.MinValue) ds = DateTime.Today;
		DateTime cd = ds.AddDays(1);
		// TasksUniqueIDs is keyed by the row's first int and TasksIDs by bytes 4 to 7. A repeated
		// key keeps the first task stored under it. Both lists are rebuilt on every call.
		file.TasksUniqueIDs = new SortedList();
		file.TasksIDs = new SortedList();
		mFile.allTasks.Clear();
	   for(int loop=0; loop < rows; loop++)
	   {
		   data = taskFF.getByteArrayValue(loop);
	   		
		   id = MPPUtility.getInt(data, 0);
		   if (id >= 0)
		   {
			   // Same one-byte filter as in processGetTaskUniqueList: byte 322 for 366-byte rows
			   // and byte 272 for 316-byte rows must be zero.
			   if (recordOffset != 1 || MPPUtility.getByte(data, 322) == 0)
			   {
				   if (recordOffset != 2 || MPPUtility.getByte(data, 272) == 0)
				   {
					   int uniqueId = MPPUtility.getInt(data, 4);
		        
					   if(taskFDFF == null)
					   {
						   taskFDFF = new FixDeferFix(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixDeferFix   0"))));
					   }
		        
					   	// The extended data offset sits in the last four bytes of the row, so the
					   	// same expression works for both row sizes.
					   	taskED  = new ExtendedData(taskFDFF, getOffset(data, data.Length - 4));
					   	
						// Each flag byte is the AND of two bytes 35 positions apart. A flag is
						// therefore set only when its bit is set in both bytes.
						typeArray[0] = (byte) (data[268] & data[303]);
						typeArray[1] = (byte) (data[269] & data[304]);
						typeArray[2] = (byte) (data[270] & data[305]);
						       
						task = file.addTask();
						mFile.allTasks.Add(id, task);
						if (!file.TasksUniqueIDs.ContainsKey(id))
						{
							file.TasksUniqueIDs.Add(id, task);
						}
						if (!file.TasksIDs.ContainsKey(uniqueId))
						{
							file.TasksIDs.Add(uniqueId, task);
						}
						task.ActualCost = new MPPCost(file, MPPUtility.getLong6(data, 234));
						task.ActualDuration = new MPPDuration(file, MPPUtility.getInt(data, 74), MPPUtility.getShort(data, 72));
						task.ActualFinish = new MPPDate(file, MPPUtility.getTimestamp(data, 108));
						task.ActualOvertimeCost = new MPPCost(file, MPPUtility.getLong6(data, 210));
						task.ActualOvertimeWork = new MPPWork(file, MPPUtility.getLong6(data, 192));
						task.ActualOvertimeWorkProtected = new MPPWork(file, 0L);
						task.ActualStart = new MPPDate(file, MPPUtility.getTimestamp(data, 104));
						task.ActualWork = new MPPWork(file, MPPUtility.getLong6(data, 180));
						task.ActualWorkProtected = new MPPWork(file, 0L);
						task.ACWP = new MPPCost(file, 0L);
						task.Assignment = new MPPBool(file, false);
						task.AssignmentDelay = new MPPDuration(file, 0, -1);
						task.AssignmentUnits = new MPPPercent(file, 0);
						task.BaselineCost = new MPPCost(file, MPPUtility.getLong6(data, 246));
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
						// Baseline and actual durations share the unit code at byte 72 with the
						// main duration, the remaining duration and both slack values.
						task.BaselineDuration = new MPPDuration(file, MPPUtility.getInt(data, 82), MPPUtility.getShort(data, 72));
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
						task.BaselineFinish = new MPPDate(file, MPPUtility.getTimestamp(data, 116));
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
						task.BaselineStart = new MPPDate(file, MPPUtility.getTimestamp(data, 112));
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
						task.BaselineWork = new MPPWork(file, MPPUtility.getLong6(data, 174));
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
						task.BCWP = new MPPCost(file, 0L);
						task.BCWS = new MPPCost(file, 0L);
						task.BookingType = new MPPBookingType(file, MPPBookingTypeEnum.PROPOSED);
						task.Collapsed = ((data[18] & (1 <<3)) == 0) ? false : true;
						task.Confirmed = new MPPBool(file, false);
						task.ConstraintDate = new MPPDate(file, MPPUtility.getTimestamp(data, 120));
						task.ConstraintType = new MPPConstraintType(MPPUtility.getShort(data, 88));
						task.Contact = taskED.getUnicodeString(TASK_CONTACT);
						task.Cost = new MPPCost(file, MPPUtility.getLong6(data, 222));
						task.CostVariance = (task.Cost - task.BaselineCost);
						task.Cost1 = new MPPCost(file, taskED.getLong(TASK_COST1));
						task.Cost2 = new MPPCost(file, taskED.getLong(TASK_COST2));
						task.Cost3 = new MPPCost(file, taskED.getLong(TASK_COST3));
						task.Cost4 = new MPPCost(file, taskED.getLong(TASK_COST4));
						task.Cost5 = new MPPCost(file, taskED.getLong(TASK_COST5));
						task.Cost6 = new MPPCost(file, taskED.getLong(TASK_COST6));
						task.Cost7 = new MPPCost(file, taskED.getLong(TASK_COST7));
						task.Cost8 = new MPPCost(file, taskED.getLong(TASK_COST8));
						task.Cost9 = new MPPCost(file, taskED.getLong(TASK_COST9));
						task.Cost10 = new MPPCost(file, taskED.getLong(TASK_COST10));
						// ACWP and BCWP were set to zero above, so CPI comes out as 0 / 1 = 0. A
						// non-positive ACWP is replaced by 1 as the divisor, so there is no
						// division by zero.
						decimal d1 = task.ACWP.Cost > new decimal(0) ? task.ACWP.Cost: 1;
						task.CPI = new MPPNumber(file, task.BCWP.Cost / d1);
						task.Created = new MPPDate(file, MPPUtility.getTimestamp(data, 138));
						task.Critical = new MPPBool(file, ((data[12] & (1<<1)) == 0) ? false : true);
						task.CV = (task.BCWP - task.ACWP);
						// CVPercent is CV as a percentage of BCWP, and a zero BCWP gives 0 instead
						// of a division.
						task.CVPercent = new MPPPercent(file, (task.BCWP.Cost != new decimal(0)) ? ((task.CV.Cost / task.BCWP.Cost) * new decimal(100)) : new decimal(0));
						task.TaskCalendar = null;
						taskCal = mpxColl;
						task.Date1 = new MPPDate(file, taskED.getTimestamp(TASK_DATE1));
						task.Date2 = new MPPDate(file, taskED.getTimestamp(TASK_DATE2));
						task.Date3 = new MPPDate(file, taskED.getTimestamp(TASK_DATE3));
						task.Date4 = new MPPDate(file, taskED.getTimestamp(TASK_DATE4));
						task.Date5 = new MPPDate(file, taskED.getTimestamp(TASK_DATE5));
						task.Date6 = new MPPDate(file, taskED.getTimestamp(TASK_DATE6));
						task.Date7 = new MPPDate(file, taskED.getTimestamp(TASK_DATE7));
						task.Date8 = new MPPDate(file, taskED.getTimestamp(TASK_DATE8));
						task.Date9 = new MPPDate(file, taskED.getTimestamp(TASK_DATE9));
						task.Date10 = new MPPDate(file, taskED.getTimestamp(TASK_DATE10));
						task.Estimated = new MPPBool(file, false);
						task.Deadline = new MPPDate(file, DateTime.MinValue);
						task.Duration = new MPPDuration(file, MPPUtility.getInt(data, 68), MPPUtility.getShort(data, 72), task.Estimated.Bool);
						task.DurationVariance = task.Duration - task.BaselineDuration;
						task.Duration1 = new MPPDuration(file, taskED.getInt(TASK_DURATION1), taskED.getShort(TASK_DURATION1_UNITS));
						task.Duration2 = new MPPDuration(file, taskED.getInt(TASK_DURATION2), taskED.getShort(TASK_DURATION2_UNITS));
						task.Duration3 = new MPPDuration(file, taskED.getInt(TASK_DURATION3), taskED.getShort(TASK_DURATION3_UNITS));
						task.Duration4 = new MPPDuration(file, taskED.getInt(TASK_DURATION4), taskED.getShort(TASK_DURATION4_UNITS));
						task.Duration5 = new MPPDuration(file, taskED.getInt(TASK_DURATION5), taskED.getShort(TASK_DURATION5_UNITS));
						task.Duration6 = new MPPDuration(file, taskED.getInt(TASK_DURATION6), taskED.getShort(TASK_DURATION6_UNITS));
						task.Duration7 = new MPPDuration(file, taskED.getInt(TASK_DURATION7), taskED.getShort(TASK_DURATION7_UNITS));
						task.Duration8 = new MPPDuration(file, taskED.getInt(TASK_DURATION8), taskED.getShort(TASK_DURATION8_UNITS));
						task.Duration9 = new MPPDuration(file, taskED.getInt(TASK_DURATION9), taskED.getShort(TASK_DURATION9_UNITS));
						task.Duration10 = new MPPDuration(file, taskED.getInt(TASK_DURATION10), taskED.getShort(TASK_DURATION10_UNITS));
						// With CPI at 0 the divisor falls back to 1, so EAC = 0 + (BaselineCost -
						// 0) / 1, which equals BaselineCost.
						decimal d2 = task.CPI.Number > new decimal(0) ? task.CPI.Number : 1;
						task.EAC = new MPPCost(file, task.ACWP.Cost + ((task.BaselineCost.Cost - task.BCWP.Cost) / d2));
						task.EarlyFinish = new MPPDate(file, MPPUtility.getTimestamp(data, 20));
						task.EarlyStart = new MPPDate(file, MPPUtility.getTimestamp(data, 156));
						task.EarnedValueMethod = new MPPEarnedValueMethod(file, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
						task.EffortDriven = new MPPBool(file, ((((data[17] & (1<<3))) == 0) ? false : true));
						task.ExternalTask = new MPPBool(file, false);
						task.Finish = new MPPDate(file, MPPUtility.getTimestamp(data, 100));
						task.FinishSlack = new MPPDuration(file, 0, MPPUtility.getShort(data, 72));
						task.FinishVariance = new MPPDurationVariance(file, task.Finish, task.BaselineFinish, taskCal, -1);
						task.Finish1 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH1));
						task.Finish2 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH2));
						task.Finish3 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH3));
						task.Finish4 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH4));
						task.Finish5 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH5));
						task.Finish6 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH6));
						task.Finish7 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH7));
						task.Finish8 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH8));
						task.Finish9 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH9));
						task.Finish10 = new MPPDate(file, taskED.getTimestamp(TASK_FINISH10));
						task.FixedCost = new MPPCost(file, MPPUtility.getLong6(data, 228));
						task.FixedCostAccrual = new MPPAccrueType(MPPUtility.getShort(data, 136));
						// Flag1 to Flag7 take bits 1 to 7 of the first AND byte, Flag8 to Flag15
						// take bits 0 to 7 of the second, and Flag16 to Flag20 take bits 0 to 4 of
						// the third. Bit 0 of the first byte feeds no flag.
						task.Flag1 = new MPPBool(file, ((typeArray[0] & (1 << 1)) == 0) ? false : true);
						task.Flag2 = new MPPBool(file, ((typeArray[0] & (1 << 2)) == 0) ? false : true);
						task.Flag3 = new MPPBool(file, ((typeArray[0] & (1 << 3)) == 0) ? false : true);
						task.Flag4 = new MPPBool(file, ((typeArray[0] & (1 << 4)) == 0) ? false : true);
						task.Flag5 = new MPPBool(file, ((typeArray[0] & (1 << 5)) == 0) ? false : true);
						task.Flag6 = new MPPBool(file, ((typeArray[0] & (1 << 6)) == 0) ? false : true);
						task.Flag7 = new MPPBool(file, ((typeArray[0] & (1 << 7)) == 0) ? false : true);
						task.Flag8 = new MPPBool(file, ((typeArray[1] & 1) == 0) ? false : true);
						task.Flag9 = new MPPBool(file, ((typeArray[1] & (1 << 1)) == 0) ? false : true);
						task.Flag10 = new MPPBool(file, ((typeArray[1] & (1 << 2)) == 0) ? false : true);
						task.Flag11 = new MPPBool(file, ((typeArray[1] & (1 << 3)) == 0) ? false : true);
						task.Flag12 = new MPPBool(file, ((typeArray[1] & (1 << 4)) == 0) ? false : true);
						task.Flag13 = new MPPBool(file, ((typeArray[1] & (1 << 5)) == 0) ? false : true);
						task.Flag14 = new MPPBool(file, ((typeArray[1] & (1 << 6)) == 0) ? false : true);
						task.Flag15 = new MPPBool(file, ((typeArray[1] & (1 << 7)) == 0) ? false : true);
						task.Flag16 = new MPPBool(file, ((typeArray[2] & 1) == 0) ? false : true);
						task.Flag17 = new MPPBool(file, ((typeArray[2] & (1 << 1)) == 0) ? false : true);
						task.Flag18 = new MPPBool(file, ((typeArray[2] & (1 << 2)) == 0) ? false : true);
						task.Flag19 = new MPPBool(file, ((typeArray[2] & (1 << 3)) == 0) ? false : true);
						task.Flag20 = new MPPBool(file, ((typeArray[2] & (1 << 4)) == 0) ? false : true);
						task.FreeSlack = new MPPDuration(file, MPPUtility.getInt(data, 36), MPPUtility.getShort(data, 72));
						task.GroupBySummary = new MPPBool(file, false);
						task.HideBar = new MPPBool(file, ((data[16] & (1<<0)) == 0) ? false : true);
						// The hyperlink block is found through the -1 - x rule on the value stored
						// under TASK_HYPERLINK.
						processHyperlinkData(task, taskFDFF.getByteArray(-1 - taskED.getInt(TASK_HYPERLINK)));
						// ID takes bytes 4 to 7 of the row, and UniqueID below takes the first
						// four bytes, the same value TUID and TasksUniqueIDs are keyed by.
						task.ID = uniqueId;
						task.IgnoreResourceCalendar = new MPPBool(file, false);
						task.IsNull = ((data[8] & (1 << 0)) == 0) ? false : true;
						task.LateFinish = new MPPDate(file, MPPUtility.getTimestamp(data, 160));
						task.LateStart = new MPPDate(file, MPPUtility.getTimestamp(data, 24));
						task.LevelAssignments = new MPPBool(file, ((data[19] & (1 <<4)) == 0) ? false : true);
						task.LevelingCanSplit = new MPPBool(file, ((data[19] & (1 << 3)) == 0) ? false : true);
						// The stored int is divided by 3 as a decimal, so 4800 gives 1600, in the
						// unit read from byte 94.
						task.LevelingDelay = new MPPDuration(file, (decimal) MPPUtility.getInt(data, 90) / 3, MPPUtility.getShort(data, 94));
						task.LinkedFields = new MPPBool(file, false);
						task.Marked = new MPPBool(file, ((data[13] & (1<<1)) == 0) ? false : true);
						task.Milestone = new MPPBool(file, ((data[12] & (1<<0)) == 0) ? false : true);
						int offset = getOffset(data, 264);
						// Names are read only for offsets not yet seen in this call, so a later
						// task sharing a name offset keeps the Name it was created with.
						if(!(writenOut.Contains(offset)))
						{
							task.Name = taskFDFF.getUnicodeString(offset);
							writenOut.Add(offset);
						}
						task.Notes = taskED.getString(TASK_NOTES);
						if (task.Notes == null)
							task.Notes = "";
						task.NotesText = file.GetNotesText(task.Notes);
						task.Number1 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER1));
						task.Number2 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER2));
						task.Number3 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER3));
						task.Number4 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER4));
						task.Number5 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER5));
						task.Number6 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER6));
						task.Number7 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER7));
						task.Number8 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER8));
						task.Number9 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER9));
						task.Number10 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER10));
						task.Number11 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER11));
						task.Number12 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER12));
						task.Number13 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER13));
						task.Number14 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER14));
						task.Number15 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER15));
						task.Number16 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER16));
						task.Number17 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER17));
						task.Number18 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER18));
						task.Number19 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER19));
						task.Number20 = new MPPNumber(file, taskED.getDouble(TASK_NUMBER20));
						task.Objects = 0;
						// Null rows get outline level 1 here. reprocessTaskData later overwrites
						// it with the level of the real task they are attached to.
						if (!task.IsNull)
						{
							task.OutlineLevel = MPPUtility.getShort(data, 48);
							task.OutlineLevelOriginal = task.OutlineLevel;
						}
						else
						{
							task.OutlineLevel = 1;
							task.OutlineLevelOriginal = task.OutlineLevel;
						}
						task.Overallocated = new MPPBool(file, false);
						task.OvertimeCost = new MPPCost(file, MPPUtility.getLong6(data, 204));
						task.OvertimeWork = new MPPWork(file, 0L);
						task.PercentComplete = new MPPPercent(file, MPPUtility.getShort(data, 130));
						task.PercentWorkComplete = new MPPPercent(file, MPPUtility.getShort(data, 132));
						task.Predecessors = new MPPRelationList();
						task.PreleveledFinish = new MPPDate(file, MPPUtility.getTimestamp(data, 148));
						task.PreleveledStart = new MPPDate(file, MPPUtility.getTimestamp(data, 144));
						// The stored short is scaled by 100 and shifted by 100: 0 gives 100, 4
						// gives 500, and 9 gives 1000.
						task.Priority = MPPUtility.getShort(data, 128) * 100 + 100;
						// Project falls back to the project tab name read from Props when
						// mFile.Project is null or empty.
						task.Project = String.IsNullOrEmpty(mFile.Project) ? mFile.ProjectHeader.ProjectTab : mFile.Project;
						task.Recurring = new MPPBool(file, false);
						task.RegularWork = new MPPWork(file, 0L);
						task.RemainingCost = new MPPCost(file, MPPUtility.getLong6(data, 240));
						task.RemainingDuration = new MPPDuration(file, MPPUtility.getInt(data, 78), MPPUtility.getShort(data, 72));
						task.RemainingOvertimeCost = new MPPCost(file, MPPUtility.getLong6(data, 216));
						task.RemainingOvertimeWork = new MPPWork(file, MPPUtility.getLong6(data, 198));
						task.RemainingWork = new MPPWork(file, MPPUtility.getLong6(data, 186));
						task.ResponsePending = new MPPBool(file, false);
						task.Resume = new MPPDate(file, MPPUtility.getTimestamp(data, 32));
						task.Rollup = new MPPBool(file, ((data[15] & (1 << 2)) == 0) ? false : true);
						// SPI is BCWP over BCWS, and a zero BCWS gives 0. With both set to zero
						// above, SPI is 0.
						task.SPI = new MPPNumber(file, task.BCWS.Cost!=new decimal(0) ? task.BCWP.Cost / task.BCWS.Cost : new decimal(0));
						task.Start = new MPPDate(file, MPPUtility.getTimestamp(data, 96));
						task.StartSlack = new MPPDuration(file, 0, -1);
						task.StartVariance = new MPPDurationVariance(file, task.Start, task.BaselineStart, taskCal, -1);
						task.Start1 = new MPPDate(file, taskED.getTimestamp(TASK_START1));
						task.Start2 = new MPPDate(file, taskED.getTimestamp(TASK_START2));
						task.Start3 = new MPPDate(file, taskED.getTimestamp(TASK_START3));
						task.Start4 = new MPPDate(file, taskED.getTimestamp(TASK_START4));
						task.Start5 = new MPPDate(file, taskED.getTimestamp(TASK_START5));
						task.Start6 = new MPPDate(file, taskED.getTimestamp(TASK_START6));
						task.Start7 = new MPPDate(file, taskED.getTimestamp(TASK_START7));
						task.Start8 = new MPPDate(file, taskED.getTimestamp(TASK_START8));
						task.Start9 = new MPPDate(file, taskED.getTimestamp(TASK_START9));
						task.Start10 = new MPPDate(file, taskED.getTimestamp(TASK_START10));
						DateTime edt;
						// Status is decided in order. 100 percent complete wins. Otherwise a start
						// after cd makes the task a future task. Otherwise the calendar's AddDays,
						// given start, status date, duration and percent complete, decides: a
						// result on or after the status date is on schedule, and an earlier one is
						// late.
						if (task.PercentComplete.Percent == new decimal(100))
						{
							task.Status.StatusType = MPPStatusTypeEnum.COMPLETE;
						}
						else if (task.Start.Date > cd)
						{
							task.Status.StatusType = MPPStatusTypeEnum.FUTURE_TASK;
						}
						else
						{
							edt = taskCal.AddDays((DateTime)task.Start, ds, task.Duration, task.PercentComplete);
							if (edt >= ds) 
							{
								task.Status.StatusType = MPPStatusTypeEnum.ON_SCHEDULE;
							}
							else
							{
								task.Status.StatusType = MPPStatusTypeEnum.LATE;
							}
						}
						task.Stop = new MPPDate(file, MPPUtility.getTimestamp(data, 124));
						task.SubprojectFile = file.ProjectPath;
						task.SubprojectReadonly = new MPPBool(file, false);
						task.Successors = new MPPRelationList();
						task.Summary = new MPPBool(file, false);
						task.SV = (task.BCWP - task.BCWS);
						task.SVPercent = new MPPPercent(file, (task.BCWS.Cost != new decimal(0)) ? (task.SV.Cost / task.BCWS.Cost) * new decimal(100) : new decimal(0));
						task.TeamStatusPending = new MPPBool(file, false);
						task.Text1 = taskED.getUnicodeString(TASK_TEXT1);
						task.Text2 = taskED.getUnicodeString(TASK_TEXT2);
						task.Text3 = taskED.getUnicodeString(TASK_TEXT3);
						task.Text4 = taskED.getUnicodeString(TASK_TEXT4);
						task.Text5 = taskED.getUnicodeString(TASK_TEXT5);
						task.Text6 = taskED.getUnicodeString(TASK_TEXT6);
						task.Text7 = taskED.getUnicodeString(TASK_TEXT7);
						task.Text8 = taskED.getUnicodeString(TASK_TEXT8);
						task.Text9 = taskED.getUnicodeString(TASK_TEXT9);
						task.Text10 = taskED.getUnicodeString(TASK_TEXT10);
						task.Text11 = taskED.getUnicodeString(TASK_TEXT11);
						task.Text12 = taskED.getUnicodeString(TASK_TEXT12);
						task.Text13 = taskED.getUnicodeString(TASK_TEXT13);
						task.Text14 = taskED.getUnicodeString(TASK_TEXT14);
						task.Text15 = taskED.getUnicodeString(TASK_TEXT15);
						task.Text16 = taskED.getUnicodeString(TASK_TEXT16);
						task.Text17 = taskED.getUnicodeString(TASK_TEXT17);
						task.Text18 = taskED.getUnicodeString(TASK_TEXT18);
						task.Text19 = taskED.getUnicodeString(TASK_TEXT19);
						task.Text20 = taskED.getUnicodeString(TASK_TEXT20);
						task.Text21 = taskED.getUnicodeString(TASK_TEXT21);
						task.Text22 = taskED.getUnicodeString(TASK_TEXT22);
						task.Text23 = taskED.getUnicodeString(TASK_TEXT23);
						task.Text24 = taskED.getUnicodeString(TASK_TEXT24);
						task.Text25 = taskED.getUnicodeString(TASK_TEXT25);
						task.Text26 = taskED.getUnicodeString(TASK_TEXT26);
						task.Text27 = taskED.getUnicodeString(TASK_TEXT27);
						task.Text28 = taskED.getUnicodeString(TASK_TEXT28);
						task.Text29 = taskED.getUnicodeString(TASK_TEXT29);
						task.Text30 = taskED.getUnicodeString(TASK_TEXT30);
						task.TotalSlack = new MPPDuration(file, 0, -1);
						task.Type = new MPPTaskType(MPPUtility.getShort(data, 134));
						task.UniqueID = id;
						task.UniqueIDPredecessors = task.Predecessors;
						task.UniqueIDSuccessors = task.Successors;
						task.UpdateNeeded = new MPPBool(file, false);
						task.VAC = (task.BaselineCost - task.EAC);
            		   	task.VisibleID = task.ID;
            		   task.WBS = taskED.getUnicodeString(TASK_WBS);
            		   	task.WBSPredecessors = task.Predecessors;
            		   	task.WBSSuccessors = task.Successors;
						task.Work = new MPPWork(file, MPPUtility.getLong6(data, 168));
						task.WorkVariance = (task.Work - task.BaselineWork);
						// Work of zero or less is replaced by 1 as the divisor. For example, 120
						// actual out of 480 work gives a physical percent complete of 25.
						decimal dp = task.Work.Work > new decimal(0) ?  task.Work.Work: 1;
						task.PhysicalPercentComplete = new MPPPercent(file, task.ActualWork.Work / dp * new decimal(100));
						// Every SubprojectInfo whose task unique ID matches marks this task as a
						// subproject that is not yet loaded. It also points SubprojectFile at the
						// local path, replacing the ProjectPath set above.
						foreach(SubprojectInfo subp in file.SubProjectsInfo.Values)
						{
							if (subp.TaskUniqueId == task.UniqueID)
							{
								task.IsSubproject = true;
								task.IsSubprojectLoaded = false;
								task.SubprojectFile = subp.SubProjectLocalPath;
								task.SubPrjInfo = subp;
							}
						}
						
						// Header dates come from tasks only while IsFirst is set, that is, when
						// processPropertyData did not find both dates. The outer test reads
						// mFile's flag and the inner block clears file's flag; when both are the
						// same header, only the first real task with a non-negative UniqueID
						// passes. Header dates before 1980 count as unset and take that task's
						// dates.
						if(mFile.ProjectHeader.IsFirst)
						{	
							// The task with UniqueID 0 also supplies the header priority and
							// whether the project starts as soon as possible, but only while
							// IsFirst is still set.
							if(task.UniqueID == 0 && file.ProjectHeader.IsFirst)
							{
								file.ProjectHeader.Priority = task.Priority;
								file.ProjectHeader.StartSoon = task.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
							}
							if(task.UniqueID >= 0 && !task.IsNull)
							{
								file.ProjectHeader.IsFirst = false;
								if (file.ProjectHeader.StartDate.Year < 1980) file.ProjectHeader.StartDate = task.Start.Date;
								if (file.ProjectHeader.FinishDate.Year < 1980) file.ProjectHeader.FinishDate = task.Finish.Date;
								if (task.Start.Date.Ticks < file.ProjectHeader.StartDate.Ticks) file.ProjectHeader.StartDate = task.Start.Date;
								if (task.Finish.Date.Ticks > file.ProjectHeader.FinishDate.Ticks) file.ProjectHeader.FinishDate = task.Finish.Date;
								// ValidateDate limits actual and baseline task dates to years 1984
								// to 2050 before they may widen the header range.
								if (ValidateDate(task.ActualStart.Date))
								{
									if (file.ProjectHeader.ActualStart.Year < 1980) file.ProjectHeader.ActualStart = task.ActualStart.Date;
									if (task.ActualStart.Date.Ticks < file.ProjectHeader.ActualStart.Ticks) file.ProjectHeader.ActualStart = task.ActualStart.Date;
								}
								// A baseline start before 1980 is first taken from the header
								// start, then moved earlier to the header start or to a valid task
								// baseline start. The baseline finish mirrors this with later
								// dates.
								if (file.ProjectHeader.BaselineStart.Year < 1980) file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
								if (file.ProjectHeader.StartDate.Ticks < file.ProjectHeader.BaselineStart.Ticks) file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
								if (ValidateDate(task.BaselineStart.Date))
								{
									if (task.BaselineStart.Date.Ticks < file.ProjectHeader.BaselineStart.Ticks) file.ProjectHeader.BaselineStart = task.BaselineStart.Date;
								}
								if (ValidateDate(task.ActualFinish.Date))
								{
									if (file.ProjectHeader.ActualFinish.Year < 1980) file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
									if (	task.ActualFinish.Date.Ticks > file.ProjectHeader.ActualFinish.Ticks) file.ProjectHeader.ActualFinish = task.ActualFinish.Date;
								}
								if (file.ProjectHeader.BaselineFinish.Year < 1980) file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
								if (file.ProjectHeader.FinishDate.Ticks > file.ProjectHeader.BaselineFinish.Ticks) file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
								if (ValidateDate(task.BaselineFinish.Date))
								{
									if (task.BaselineFinish.Date.Ticks > file.ProjectHeader.BaselineFinish.Ticks) file.ProjectHeader.BaselineFinish = task.BaselineFinish.Date;
								}
							}
						}
					}
				}
			}
		}
		{
			// After all rows, tasks are sorted with TaskComparer. If the first task then has
			// UniqueID 0, it is renamed to the project tab name from Props.
			TaskComparer tc = new TaskComparer();
			file.AllTasks.Sort(tc);
			if (((Task)(file.AllTasks [0])).UniqueID == 0) ((Task)(file.AllTasks [0])).Name = file.ProjectHeader.ProjectTab;
		}
	}

    /// <summary>
    /// Set hyperlink
    /// </summary>
    /// <param name="task"> task object</param>
    /// <param name="data">hyperlink from mpp8 dll</param>
	private void processHyperlinkData(Task task, byte[] data)
	{
		if (data != null)
		{
			// Links whose href fails this pattern are flagged through isHyperlinkHrefDangerous.
			// The pattern requires one of the listed schemes and a colon, followed by slashes,
			// doubled backslashes or nothing.
			Regex r = new Regex( "^((mailto|https?|ftp|gopher|telnet|file|notes|ms-help):((//)|(\\\\\\\\)|())+[\\w\\d:#@%/;$()~_?\\+-=\\\\\\.&]*)");
		   // Three UTF-16 strings follow each other. The first starts at byte 24, and each later
		   // one starts 12 bytes after the end of the previous string and its 2-byte terminator. A
		   // 3-character first string ends at 24 + 8, so the second starts at 44.
		   int offset = 12;
		   offset += 12;
		   System.String str1 = MPPUtility.getUnicodeString(data, offset);
		   offset += ((str1.Length + 1) * 2);

		   offset += 12;
		   System.String str2 = MPPUtility.getUnicodeString(data, offset);
		   offset += ((str2.Length + 1) * 2);

		   offset += 12;
		   System.String str3 = MPPUtility.getUnicodeString(data, offset);

		   //#######################
		   //Taken from org.apache.poi.hmpp.field.ext.Controller.java
		   if (MPPUtility.getByte(data, 16) == 0)
		   {
			   // Byte 16 sets the order of the strings: 0 means text, address, sub-address; 1
			   // swaps the first two; any other value leaves all three fields as they were.
			   task.Hyperlink = str1;
			   task.HyperlinkAddress = str2;
			   task.HyperlinkSubAddress = str3;
		   }

		   if (MPPUtility.getByte(data, 16) == 1)
		   {
			   task.Hyperlink = str2;
			   task.HyperlinkAddress = str1;
			   task.HyperlinkSubAddress = str3;
		   }
		   //#######################

		   if (task.Hyperlink.Length == 0) task.Hyperlink = task.HyperlinkAddress;
		   // An empty display text has already fallen back to the address on the line above. The
		   // href joins address and sub-address with "#" only when the sub-address is non-empty,
		   // so page and part give page#part.
		   task.HyperlinkHref = ((task.HyperlinkSubAddress == null) || (task.HyperlinkSubAddress == "")) ? task.HyperlinkAddress : task.HyperlinkAddress + "#" + task.HyperlinkSubAddress;
		   if(!r.IsMatch(task.HyperlinkHref)){task.isHyperlinkHrefDangerous=true;}
	   }
	}


    /// <summary>
    /// /Set hyperlink
    /// </summary>
    /// <param name="resource">resource object</param>
    /// <param name="data">hyperlink from mpp8 dll</param>
	private void processHyperlinkData(Resource resource, byte[] data)
	{
		if (data != null)
		{
			// The same layout, string order and pattern check as the task overload, applied to a
			// resource's hyperlink fields.
			Regex r = new Regex( "^((mailto|https?|ftp|gopher|telnet|file|notes|ms-help):((//)|(\\\\\\\\)|())+[\\w\\d:#@%/;$()~_?\\+-=\\\\\\.&]*)");
		   int offset = 12;
		   offset += 12;
		   System.String str1 = MPPUtility.getUnicodeString(data, offset);
		   offset += ((str1.Length + 1) * 2);
	
		   offset += 12;
		   System.String str2 = MPPUtility.getUnicodeString(data, offset);
		   offset += ((str2.Length + 1) * 2);
	
		   offset += 12;
		   System.String str3 = MPPUtility.getUnicodeString(data, offset);
	
		   //#######################
		   //Taken from org.apache.poi.hmpp.field.ext.Controller.java
		   if (MPPUtility.getByte(data, 16) == 0)
		   {
			   resource.Hyperlink = str1;
			   resource.HyperlinkAddress = str2;
			   resource.HyperlinkSubAddress = str3;
		   }
	
		   if (MPPUtility.getByte(data, 16) == 1)
		   {
			   resource.Hyperlink = str2;
			   resource.HyperlinkAddress = str1;
			   resource.HyperlinkSubAddress = str3;
		   }
		   //#######################
	
		   if (resource.Hyperlink.Length == 0) resource.Hyperlink = resource.HyperlinkAddress;
		   resource.HyperlinkHref = ((resource.HyperlinkSubAddress == null) || (resource.HyperlinkSubAddress == "")) ? resource.HyperlinkAddress : resource.HyperlinkAddress + "#" + resource.HyperlinkSubAddress;
		   if(!r.IsMatch(resource.HyperlinkHref)){resource.isHyperlinkHrefDangerous=true;}
	   }
	}
    /// <summary>
    /// Set Link (manage future constraint relation) 
    /// </summary>
    /// <param name="file">file</param>
    /// <param name="projectDir">projectDir</param>
	private void processConstraintData(MPPFile file, DirectoryEntry projectDir)
	{
		// Any exception ends link reading silently, and links already added stay in place.
		try
		{
			DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndCons");
			// Link rows are 36 bytes. A row is used only when the int at 28 is zero, and bytes 12
			// and 16 hold the source and target task unique IDs.
			FixFix consFF = new FixFix(36, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));

			// Constraint data rows
			int rows = consFF.ItemCount;
			byte[] data;
			int taskID1;
			int taskID2;

			for(int loop=0; loop < rows; loop++)
			{
				data = consFF.getByteArrayValue(loop);

				if(MPPUtility.getInt(data, 28) == 0)
				{
				 	taskID1 = MPPUtility.getInt(data, 12);
				 	taskID2 = MPPUtility.getInt(data, 16);
				 	// Self-links and links that name an unknown task unique ID are skipped.
				 	if (taskID1 != taskID2)
				 	{
						Task sourceTask = file.getTaskByUniqueID(taskID1);
						Task targetTask = file.getTaskByUniqueID(taskID2);
						if(sourceTask != null && targetTask != null)
					  	{
							// Each link is stored twice: as a predecessor of the target and as a
							// successor of the source. Both copies get the same type from the
							// short at 20 and the same lag from the int at 24, with its unit at
							// 22.
							MPPRelation pred = targetTask.addPredecessor(sourceTask, file);
							pred.Type = (RelationEnum)MPPUtility.getShort(data, 20);
							pred.Duration = new MPPDuration(file, MPPUtility.getInt(data, 24), MPPUtility.getShort(data, 22));
							MPPRelation succ = sourceTask.addSuccessor(targetTask, file);
							succ.Type = pred.Type;
							succ.Duration = new MPPDuration(file, MPPUtility.getInt(data, 24), MPPUtility.getShort(data, 22));
						}
					}
				 }
	    	}
		}
		catch{;}
	}
	
    /// <summary>
    /// Process assignment data.	
    /// </summary>
    /// <param name="file">file</param>
    /// <param name="projectDir">projectDir</param>
	private void processAssignmentData(MPPFile file, DirectoryEntry projectDir) 
	{
		DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("TBkndAssn");

		// Assignment rows are 238 bytes, or 204 bytes when the 238-byte read reports a nonzero
		// Diff.
		FixFix assnFF = new FixFix(238, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));

		if (assnFF.Diff != 0) {
         // Some files store the assignment records with a block size of 204.
         assnFF = new FixFix(204, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixFix   0"))));
		}

		FixDeferFix assnFDFF;
		try
        {
            // Without a FixDeferFix stream, no assignment is read at all, and the no-time-phased
            // pass at the end does not run.
            assnFDFF = new FixDeferFix(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixDeferFix   0"))));
		}
		catch
		{
			return;
		}
		ResourceAssignment assn;
		MPXCalendar taskCal = null;
		// no_tpd_ stays true only if no assignment in the file has a non-empty past or remaining
		// time-phased block.
		bool no_tpd_ = true;
		// Assignment data rows
		int rows = assnFF.ItemCount;
		byte[] data;
		int assnID;
		int taskID;
      		int resourceID;
      		Task task;
		Resource resource;
		ExtendedData ed;
		int dataPastOffset;
		int dataProjectOffset_FrozenLevelling;
		int timephasedRemaining;
		for(int loop=0; loop < rows; loop++)
		{
			data = assnFF.getByteArrayValue(loop);
			assnID = MPPUtility.getInt(data, 0);
			taskID = MPPUtility.getInt(data, 16);
      			resourceID = MPPUtility.getInt(data, 20);
      			task = file.getTaskByUniqueID(taskID);
    		  	resource = file.getResourceByUniqueID(resourceID);

			// The extended data keys 73, 71 and 70 give, through the -1 - x rule, the positions of
			// the past block, the remaining block and the notes string.
			ed = new ExtendedData(assnFDFF, getOffset(data, data.Length - 4));
			dataPastOffset = -1 - ed.getInt(73);
			dataProjectOffset_FrozenLevelling = -1 - ed.getInt(71);
			timephasedRemaining = -1 - ed.getInt(70);
 
			// Rows whose task is unknown are dropped. Rows with an unknown resource become
			// unassigned assignments that use the project calendar.
			if (task != null)
			{
				if (resource != null)
				{
         				//Associated to resource and Assignment collection contained by the resource object
					assn = task.addResourceAssignment(resource);
					// The assignment is linked from both sides: the task creates it, the resource
					// lists it, and the resource's calendar becomes the assignment's calendar.
					resource.addResourceAssignment(assn);
					taskCal = resource.ResourceCalendar;
				}
				else
				{
         				// Not associated to any resource 
					assn = task.addResourceAssignment();
					taskCal = file.GetProjectCalendar();
				}
				assn.AssignmentUniqueID = assnID ;
				assn.LinkedFields = new MPPBool(file, false);
				assn.Cost = new MPPCost(file, MPPUtility.getLong6(data, 132));
				assn.ActualCost = new MPPCost(file, MPPUtility.getLong6(data, 138));
				assn.BaselineCost = new MPPCost(file, MPPUtility.getLong6(data, 162));
				//add setResource in constructor because work need it to process TPD 
				assn.Work = new MPPWork(file, MPPUtility.getLong6(data, 84), assn.Resource);
				assn.ActualWork = new MPPWork(file, MPPUtility.getLong6(data, 96), assn.Resource);
				assn.BaselineWork = new MPPWork(file, MPPUtility.getLong6(data, 126), assn.Resource);
				assn.OvertimeWork = new MPPWork(file, MPPUtility.getLong6(data, 90), assn.Resource);
				// A task with zero work forces the assignment's work to zero, built without a
				// resource.
				if (task.Work.Work == new decimal(0))
				{
				   assn.Work = new MPPWork(file, task.Work.Work);
				}
				assn.Start = new MPPDate(file, MPPUtility.getTimestamp(data, 24));
				assn.BaselineStart = new MPPDate(file, MPPUtility.getTimestamp(data, 64));
				// Actual dates are copied from the planned dates: the start once the task shows
				// any progress, and the finish only at 100 percent.
				if (task.PercentComplete.Percent > new decimal(0)) assn.ActualStart = new MPPDate(file, assn.Start.Date);
				assn.Finish = new MPPDate(file, MPPUtility.getTimestamp(data, 28));
				assn.BaselineFinish = new MPPDate(file, MPPUtility.getTimestamp(data, 68));
				if (task.PercentComplete.Percent == new decimal(100))
					assn.ActualFinish = new MPPDate(file, assn.Finish.Date);
				// Integer division by 100: a stored 10000 gives units of 100 percent, and 150
				// gives 1. Peak units copy the result.
				assn.Units = new MPPPercent(file, MPPUtility.getShort(data, 80) / 100);
				assn.AssignmentPeakUnits = assn.Units.Percent;
				// resumeDate is the base date for the remaining-block offsets in
				// processTimePhasedData.
				assn.resumeDate = MPPUtility.getTimestamp (data, 32);
				assn.Calendar = taskCal;
				assn.dataPast = assnFDFF.getByteArray(dataPastOffset);
				assn.dataRemaining = assnFDFF.getByteArray(dataProjectOffset_FrozenLevelling);
				if (assn.dataPast != null && assn.dataPast.Length > 0|| assn.dataRemaining != null && assn.dataRemaining.Length > 0) no_tpd_ = false;//THIS IS SO ,WE CAN CHECK LATER IF THERE ARE ANY MPD DATA AT ALL IN THIS .MPP file. A SPECIAL CASE.
				assn.Notes = assnFDFF.getString(timephasedRemaining);
				if (assn.Notes == null)
					assn.Notes = "";
				assn.NotesText = file.GetNotesText(assn.Notes);
				// Time-phased data is read right away, so every field it uses, including dates,
				// work, calendar and both blocks, must already be set.
				processTimePhasedData(file, assn);
				// The first assignment with a given ID is kept in AssignmentsByAssignID, which
				// process_2_CView uses to style assignment rows.
				if (!file.AssignmentsByAssignID.ContainsKey(assnID)) 
				{
					 file.AssignmentsByAssignID.Add(assnID, assn);
				}
			}
		}

		// When the file has no time-phased data at all, assignments on null tasks that have a
		// resource get special handling. Header dates are reset to task 0's start and finish. Work
		// resources get one TPD covering Work * 60 minutes, so 8 hours gives 480. taskCal here is
		// the calendar left by the last row of the loop above.
		if (no_tpd_)
		{
		   	foreach (ResourceAssignment resA in file.AllResourceAssignments)
		   	{
		      		if (resA.Task != null && resA.Task.IsNull)
		      		{
		         		if (resA.Resource != null)
				 	{
				        	if (resA.dataPast == null && resA.dataRemaining == null || !resA.Resource.IsWork())
				        	{//See above for explanation of no_tpd_ and this "test" because of a special case in a .mpp File
				        	 mFile.ProjectHeader.StartDate   = mFile.getTaskByUniqueID(0).Start.Date;
				        	 mFile.ProjectHeader.FinishDate = mFile.getTaskByUniqueID(0).Finish.Date;
				        	 if (resA.Resource.IsWork())
				        	 	resA.TPDList.Add(new TPD((int)(resA.Work.Work * 60), (int)(resA.Work.Work * 60), 0, 0, 1, false, taskCal, resA, resA.Resource));
				        	}
				    	}
				}
			}
		}
	}
	
    /// <summary>
    /// /Timephased
    /// </summary>
    /// <param name="file">file</param>
    /// <param name="assign">assign</param>
	private void processTimePhasedData(MPPFile file,  ResourceAssignment assign)
	{
		byte[] dataPast = assign.dataPast;
		byte[] dataRemaining = assign.dataRemaining;
		int taskUniqueID = assign.TaskUniqueId;
		DateTime startDate = assign.Start.Date; // Date of pec/work block.
		DateTime baseDate = assign.resumeDate; // Start of availability.  Used for remaining block offset.
		MPXCalendar calendar = assign.Calendar;
		Resource resource = assign.Resource;
		// A task calendar, when set, overrides the assignment calendar for turning minute
		// positions into dates.
		if (assign.Task.TaskCalendar != null)
		{
			calendar = assign.Task.TaskCalendar;
		}
		
		int numItems;
		int loop;
		int offset;

		// Total offset in minutes for entire assignment.
		DateTime offsetPast = startDate;
		DateTime offsetRemaining = startDate;

		 // How many minutes (work) were worked in each time
		 // interval? Divide by duration from TPD to get minutes
		 // per minute for the time phased record.

		double units = 0;
		
		int minutes = 0; // For interim values in later calcs.
		int lastMinutes = 0;

		int weeks = 0;  // Used only to screen out negative values
		int lastWeeks = 0; //


      		// Past block: a short count at byte 0, then 16-byte records from byte 28. In each
      		// record, the int at +12 divided by 80 gives the minute position, and the 6-byte value
      		// at +0 divided by 1000 gives the cumulative amount held in weeks.
      		if(dataPast != null && dataPast.Length >=2 )
      		{
      			numItems = MPPUtility.getShort(dataPast, 0);
      			offset = 28;
         
			for (loop = 0; loop < numItems; loop++)
         		{
            		// The following data element contains the number of minutes into the assignment ^blocks are seperated
            		// by a day worth of datapast
            		minutes = MPPUtility.getInt(dataPast, offset + 12) / 80;
			
            		// Records repeating the previous minute position are skipped. units is the
            		// growth of weeks per minute since the last kept record: from (0, 0) to (480,
            		// 28800) it is 28800 / 480 = 60. When weeks does not grow, units is 0.
            		if (minutes != lastMinutes)
            		{
               			// The following data element contains the number of 10ths of a minute worked per day
               			weeks = (int) (MPPUtility.getLong6(dataPast, offset) / 1000);
               			if (weeks > lastWeeks)
               			   units = (weeks - lastWeeks) / (double) (minutes - lastMinutes);
               			else units = 0;
               			
               			// A zero-growth stretch becomes a split. Its start and end dates, counted
               			// in calendar minutes from the assignment start, are added to the task's
               			// Splits as a pair.
               			if (units == 0)
               			{
               				offsetPast = calendar.GetDate(startDate, lastMinutes);
	         				offsetRemaining = calendar.GetDate(offsetPast, minutes - lastMinutes);
					 
					 		assign.Task.Splits.Add(offsetPast);
							assign.Task.Splits.Add(offsetRemaining);
               			}
               			else
		       			{
		       				// A TPD is recorded only when both the assignment and its task have
		       				// positive work. The true argument marks it as coming from the past
		       				// block.
		       				if (assign.Work.Work > new decimal(0) && assign.Task.Work.Work > new decimal(0))
								assign.TPDList.Add(new TPD(minutes, weeks, lastMinutes, lastWeeks, units, true, calendar, assign, resource));
						}
               			lastWeeks = weeks;
               			lastMinutes = minutes;
            		}
            		offset += 16;
         		}
      		}

      		// Without a usable remaining block the method returns here, so the handling at the end
      		// runs only when a remaining block exists.
      		if(dataRemaining == null || dataRemaining.Length < 2 )
      		{
      			return;
      		}
      		numItems = MPPUtility.getShort(dataRemaining, 0);

		// A remaining count of zero still holds one record. The minutes come from the int at 20
		// and weeks from the 6-byte value at 12, giving a single TPD that starts from zero.
		if (numItems == 0)
		{
			// One at start, One at end
			minutes = MPPUtility.getInt(dataRemaining, 20) / 80;
         		if (minutes != 0)
         		{
         			weeks = (int)(MPPUtility.getLong6(dataRemaining, 12) / 1000);
         			units = (weeks / (double) minutes);

         			if (units != 0  && assign.Work.Work > new decimal(0) && assign.Task.Work.Work > new decimal(0))
         			{
					assign.TPDList.Add(new TPD(minutes, weeks, 0, 0, units, false, calendar, assign, resource));
         			}
			}
      		}
      		else
      		{
      			// Remaining records are 24 bytes from byte 36, with minutes at +20 and weeks at
      			// +0. Splits are placed from resumeDate instead of the start, and zero positions
      			// are skipped as well.
      			offsetPast = baseDate;
      			offsetRemaining = baseDate;
			offset = 36;
			lastMinutes = 0;
			lastWeeks = 0;
			for (loop = 0; loop < numItems; loop++)
         		{
				// The following data element contains the number of minutes into the assignment
				minutes = MPPUtility.getInt(dataRemaining, offset + 20) / 80; //was 1 for 8 hours in mpp..
				if (minutes != lastMinutes && minutes != 0)
         			{
					weeks = (int) (MPPUtility.getLong6(dataRemaining, offset) / 1000);
               				if (weeks > lastWeeks)
						units = (weeks - lastWeeks) / (double) (minutes - lastMinutes);
	        			else units = 0;

					if (units == 0)
					{
						offsetPast = calendar.GetDate(baseDate, lastMinutes);
         			       		offsetRemaining = calendar.GetDate(offsetPast, minutes - lastMinutes);
						
						assign.Task.Splits.Add(offsetPast);
						assign.Task.Splits.Add(offsetRemaining);
					}
					else
					{
						if (assign.Work.Work > new decimal(0) && assign.Task.Work.Work > new decimal(0))
							assign.TPDList.Add(new TPD(minutes, weeks, lastMinutes, lastWeeks, units, false, calendar, assign, resource));
					}

					lastWeeks = weeks;
               				lastMinutes = minutes;
            			}
            			offset += 24;
         		}
		}
      	
      		// When this point is reached a remaining block exists, so the test passes only for
      		// non-work resources. They reset the header dates from task 0 and get one TPD sized
      		// from the task duration. Duration 5, work 10 and units 100 give 5 * 8 * 60 = 2400
      		// minutes, 600 work minutes, and 100 / 100 / 8 / 5 = 0.025 units.
      		if (assign.Resource != null)
      		{
         		if (assign.dataPast == null && assign.dataRemaining == null || !assign.Resource.IsWork())
         		{//See above for explanation of no_tpd_ and this "test" because of a special case in a .mpp File
          		mFile.ProjectHeader.StartDate = mFile.getTaskByUniqueID(0).Start.Date;
          		mFile.ProjectHeader.FinishDate = mFile.getTaskByUniqueID(0).Finish.Date;
          		if (assign.Resource.IsWork()) return;
			
	          	assign.TPDList.Add(new TPD((int) (assign.Task.Duration.Duration * new decimal(8) * new decimal(60)), (int) (assign.Work.Work * 60),
	   				0, 0, (double) assign.Units.Percent / 100 / 8 / (double) assign.Task.Duration.Duration, false, calendar, assign, resource));
	      		   }
	    	}
	}
	
    /// <summary>
    /// Reprocess the resource Rp work.
    /// </summary>
    /// <param name="file">file</param>
	private void reprocessResourceRPWork(MPPFile file)
    {
        MPPWork workActual;
        Resource resource;
        // Null resources are skipped. For every other resource, Work and RegularWork become the
        // sum of its assignments' work, and RemainingWork is that sum minus their actual work.
        // Assignments of 40 and 24 work with 10 actual give 64 and 54.
        foreach(object tempResource in file.AllResources)
        {
			resource = (Resource)tempResource;
            if (resource.IsNull) continue;
            workActual = new MPPWork (file, 0L);
            MPPWork temp = new MPPWork (file, 0L);
            foreach(ResourceAssignment resourceAssignment in resource.ResourceAssignments)
            {
                 temp += resourceAssignment.ActualWork;
                 workActual += resourceAssignment.Work;
            }
            resource.Work = new MPPWork(file, workActual.Work);
            resource.RemainingWork = new MPPWork (file, workActual.Work - temp.Work);
            resource.RegularWork = new MPPWork (file, workActual.Work); 
        }
    }

	private void process_2_CEdl(MPPFile file, DirectoryEntry projectDir)
	{
	}

	private void process_2_CFilter(MPPFile file, DirectoryEntry projectDir)
	{
	}

	/// <summary>
	/// Read the tables (column layouts) of the project.
	/// </summary>
	/// <param name="file">file</param>
	/// <param name="projectDir">projectDir</param>
	private void process_2_CTable(MPPFile file, DirectoryEntry projectDir)
	{
		DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("CTable");
		// Table rows are 126 bytes: the ID at 0, the name at 4 with "&" removed by RemoveAmp, a
		// menu flag in bit 0 of byte 110, and a column data offset at 122. Unnamed tables are
		// skipped.
		FixFix tableFF = new FixFix(126, new DocumentInputStream((DocumentEntry)dir.getEntry("FixFix   0")));
		FixDeferFix tableFDFF = new FixDeferFix(new DocumentInputStream((DocumentEntry)dir.getEntry("FixDeferFix   0")));

		int rows = tableFF.ItemCount;
		for (int loop = 0; loop < rows; loop++)
		{
			byte[] data = tableFF.getByteArrayValue(loop);
			Table table = new Table();
			table.ID = MPPUtility.getInt(data, 0);
			table.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));
			if (table.Name == String.Empty)
			{
				continue;
			}
			table.ShowInMenu = (MPPUtility.getByte(data, 110) & 1) != 0;
			table.AutoAdjust = true;

			byte[] columnData;
			try
			{
				// Column data is either a FixDeferFix block whose position is read from byte 8 of
				// a first block, or a separate Var stream named with the row index, whose first 8
				// bytes are dropped. Any failure leaves the table without columns.
				byte[] extData = tableFDFF.getByteArray(getOffset(data, 122));
				if (extData != null)
				{
					columnData = tableFDFF.getByteArray(getOffset(extData, 8));
				}
				else
				{
					// The column data is stored in its own stream
					DocumentInputStream varStream = new DocumentInputStream((DocumentEntry)dir.getEntry("Var       1_       " + loop.ToString()));
					extData = new byte[varStream.Length];
					varStream.Read(extData, 0, (int)varStream.Length);
					columnData = new byte[extData.Length - 8];
					Array.Copy(extData, 8, columnData, 0, columnData.Length);
				}
			}
			catch
			{
				columnData = null;
			}

			if (columnData != null)
			{
				// Bytes 7 and 6 of the column data hold the date format and the row height;
				// processColumnData reads the columns from byte 8 on.
				table.DateFormat = MPPUtility.getByte(columnData, 7);
				table.RowHeight = MPPUtility.getByte(columnData, 6);
				processColumnData(table, columnData);
			}

			ArrayList columns = table.Columns;
			// The first column's field type sets the flags. Type 65535 leaves the first column
			// unlocked and sets ResourceFlag when a second column has type 0. Type 0 locks the
			// first column and sets ResourceFlag. Other types leave both flags as they are.
			if (columns.Count != 0)
			{
				if (((Column)columns[0]).FieldType == 65535)
				{
					table.LockFirstColumn = false;
					if (columns.Count > 1 && ((Column)columns[1]).FieldType == 0)
					{
						table.ResourceFlag = true;
					}
				}
				else if (((Column)columns[0]).FieldType == 0)
				{
					table.LockFirstColumn = true;
					table.ResourceFlag = true;
				}
			}
			file.addTable(table);
		}
	}

	/// <summary>
	/// Read the columns of a table.
	/// </summary>
	/// <param name="table">table</param>
	/// <param name="data">column data</param>
	private void processColumnData(Table table, byte[] data)
	{
		// The short at 4 holds the column count minus one. Columns are 12-byte records from byte
		// 8, so a stored 2 reads three columns, at 8, 20 and 32.
		int columnCount = MPPUtility.getShort(data, 4) + 1;
		int offset = 8;
		for (int loop = 0; loop < columnCount; loop++)
		{
			Column column = new Column(table);
			column.FieldType = MPPUtility.getShort(data, offset);
			column.Width = MPPUtility.getByte(data, offset + 4);

			// Title offsets count from the start of the column data, and 0 means the column has no
			// title.
			int titleOffset = MPPUtility.getShort(data, offset + 6);
			if (titleOffset != 0)
			{
				column.Title = MPPUtility.getUnicodeString(data, titleOffset);
			}

			// The low two bits of the title alignment byte map 0 to 1, 1 to 2, and 2 or 3 to 3.
			// The data alignment byte maps 32 to 1, 33 to 2, and any other value to 3.
			int alignment = MPPUtility.getByte(data, offset + 8);
			if ((alignment & 3) == 0)
			{
				column.AlignTitle = 1;
			}
			else if ((alignment & 3) == 1)
			{
				column.AlignTitle = 2;
			}
			else
			{
				column.AlignTitle = 3;
			}

			alignment = MPPUtility.getByte(data, offset + 10);
			if (alignment == 32)
			{
				column.AlignData = 1;
			}
			else if (alignment == 33)
			{
				column.AlignData = 2;
			}
			else
			{
				column.AlignData = 3;
			}

			table.addColumn(column);
			offset += 12;
		}
	}

	/// <summary>
	/// Read the views of the project and their display settings.
	/// </summary>
	/// <param name="file">file</param>
	/// <param name="projectDir">projectDir</param>
	private void process_2_CView(MPPFile file, DirectoryEntry projectDir)
	{
		byte[] data;
		DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("CV_iew");
		// The view list is read in two passes over the same 138-byte rows. The first pass creates
		// the views; the second fills in the settings of the views the first pass kept.
		FixFix viewFF = new FixFix(138, new DocumentInputStream((DocumentEntry)dir.getEntry("FixFix   0")));
		int rows = viewFF.ItemCount;

		// First the list of views
		for (int loop = 0; loop < rows; loop++)
		{
			bool supported = true;
			data = viewFF.getByteArrayValue(loop);
			ViewData view = new ViewData();
			view.Layout = (ViewData.LayoutType)MPPUtility.getByte(data, 114);
			view.ID = MPPUtility.getInt(data, 0);
			view.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data, 4));
			if (view.Name == String.Empty)
			{
				continue;
			}
			view.ShowInMenu = (MPPUtility.getByte(data, 110) & 1) != 0;
			// Single views keep only the screen types listed below, marked as task or resource
			// views. Other screen types are not added, so their settings are skipped later when
			// GetViewByID finds nothing. Combination views are always added.
			if (view.Layout == ViewData.LayoutType.SingleView)
			{
				view.ScreenType = (ScreenTypes)MPPUtility.getByte(data, 116);
				switch (view.ScreenType)
				{
					case ScreenTypes.GANTT_CHART:
					case ScreenTypes.NETWORK_DIAGRAM:
					case ScreenTypes.TASK_FORM:
					case ScreenTypes.TASK_SHEET:
					case ScreenTypes.TASK_DETAILS_FORM:
					case ScreenTypes.TASK_NAME_FORM:
					case ScreenTypes.CALENDAR:
					case ScreenTypes.TASK_USAGE:
						view.ItemsType = ClassType.TASK;
						break;
					case ScreenTypes.RESOURCE_FORM:
					case ScreenTypes.RESOURCE_SHEET:
					case ScreenTypes.RESOURCE_GRAPH:
					case ScreenTypes.RESOURCE_NAME_FORM:
					case ScreenTypes.RESOURCE_USAGE:
						view.ItemsType = ClassType.RESOURCE;
						break;
					default:
						supported = false;
						break;
				}
			}
			else
			{
				view.ScreenType = ScreenTypes.COMBINATION_VIEW;
			}
			if (supported)
			{
				file.addView(view);
			}
		}

		// Then the settings of each view
		dir = (DirectoryEntry)projectDir.getEntry("CV_iew");
		viewFF = new FixFix(138, new DocumentInputStream((DocumentEntry)dir.getEntry("FixFix   0")));
		// This FixDeferFix is built with the FixFix rows, and its m_array is indexed by row number
		// below.
		FixDeferFix viewFDFF = new FixDeferFix(viewFF, new DocumentInputStream((DocumentEntry)dir.getEntry("FixDeferFix   0")));
		String varPrefix = "Var       1_       ";
		rows = viewFF.ItemCount;
		bool fromFixDeferFix = false;
		ArrayList pendingKeys = null;
		for (int loop = 0; loop < rows; loop++)
		{
			// Any failure while reading a view's settings abandons the rest of that view. Settings
			// already assigned stay, and the next row is read.
			try
			{
				SortedList blocks = new SortedList();
				int viewID;
				int pos;
				// Settings come from the Var stream named after the row index when it exists, with
				// the view ID in byte 37 and blocks from byte 24. Otherwise the view ID is a byte
				// read from the FixFix row, and the blocks come from that row's FixDeferFix entry,
				// starting at 0.
				try
				{
					DocumentInputStream varStream = new DocumentInputStream((DocumentEntry)dir.getEntry(varPrefix + loop.ToString()));
					data = new byte[varStream.Length];
					varStream.Read(data, 0, (int)varStream.Length);
					viewID = MPPUtility.getByte(data, 37);
					fromFixDeferFix = false;
					pos = 24;
					pendingKeys = new ArrayList();
				}
				catch
				{
					viewID = MPPUtility.getByte(viewFF.getByteArrayValue(loop));
					data = (byte[])viewFDFF.m_array[loop];
					fromFixDeferFix = true;
					pos = 0;
				}

				ViewData view = file.GetViewByID(viewID);
				// Rows whose view ID names no view, because the first pass skipped it as unnamed
				// or unsupported, are passed over.
				if (view == null)
				{
					continue;
				}
				ScreenTypes screenType = view.ScreenType;

				// Split the view data into blocks by key
				byte[] block;
				// Each block has a size int, a key int and a flag short at +10, then its data
				// after a 12-byte header. In a Var stream, an in-range key with a nonzero flag is
				// queued and its 16 bytes skipped. The next out-of-range key takes the oldest
				// queued key and is read 8 bytes earlier.
				while (pos < data.Length - 12)
				{
					int size = MPPUtility.getInt(data, pos);
					int key = MPPUtility.getInt(data, pos + 4);
					int flag = MPPUtility.getShort(data, pos + 10);
					if (!fromFixDeferFix)
					{
						if (key <= VIEW_BLOCK_FIRST || key >= VIEW_BLOCK_LAST)
						{
							if (pendingKeys.Count > 0)
							{
								key = (int)pendingKeys[0];
								pendingKeys.RemoveAt(0);
								pos -= 8;
							}
						}
						else if (flag != 0)
						{
							pendingKeys.Add(key);
							pos += 16;
							continue;
						}
					}
					// Odd sizes are rounded up to even. A block of size 7 at position 24 has its
					// data at 36 to 43, and the next block starts at 44.
					if (size % 2 != 0)
					{
						size++;
					}
					// Only a block read at position 0, which occurs for FixDeferFix data, skips 24
					// extra header bytes.
					if (pos == 0)
					{
						pos += 24;
					}
					pos += 12;
					// A negative size, or one that runs past the data, ends the split. Blocks read
					// so far are still used.
					if (pos + size > data.Length || size < 0)
					{
						break;
					}
					block = new byte[size];
					Array.Copy(data, pos, block, 0, size);
					pos += size;
					// The first block for a key wins, and later blocks with the same key are
					// dropped.
					if (!blocks.Contains(key))
					{
						blocks.Add(key, block);
					}
					// In FixDeferFix data the position moves on in 2-byte steps until an in-range
					// key appears or the data ends.
					if (fromFixDeferFix)
					{
						key = MPPUtility.getInt(data, pos + 4);
						while ((key <= VIEW_BLOCK_FIRST || key >= VIEW_BLOCK_LAST) && pos < data.Length - 12)
						{
							pos += 2;
							key = MPPUtility.getInt(data, pos + 4);
						}
					}
				}

				if (!fromFixDeferFix && blocks.Contains(VIEW_BLOCK_FLAGS))
				{
					block = (byte[])blocks[VIEW_BLOCK_FLAGS];
					view.HighlightFilter = Convert.ToBoolean(block[7]);
					if (block.Length > 36)
					{
						view.Split = MPPUtility.getShort(block, 35);
					}
				}

				// Legend
				if (blocks.Contains(VIEW_BLOCK_LEGEND))
				{
					block = (byte[])blocks[VIEW_BLOCK_LEGEND];
					// Bit 0 of byte 23 picks the divisor for the legend width: clear gives 1000
					// and set gives 2540. A stored 2000 therefore becomes 2.0 or about 0.79.
					bool inches = (MPPUtility.getByte(block, 23) & 1) == 0;
					double divisor = inches ? 1000 : 2540;
					view.LegendWidth = MPPUtility.getInt(block, 16) / divisor;
					view.LegendType = (LegendType)(MPPUtility.getByte(block, 24) & 3);
					// Byte 87 carries the bar label color in its high four bits and font flags in
					// its low bits: 1 bold, 2 italic, 4 underline. Fonts come from MPPFonts,
					// filled by process_2_Props, and are set only for a known index.
					view.LegendBarLabelsColor = DrawShape.ScreenGantt.GetColor(MPPUtility.getByte(block, 87) >> 4);
					int fontIndex = MPPUtility.getByte(block, 86);
					int fontFlags = MPPUtility.getByte(block, 87);
					FontStyle fontStyle = FontStyle.Regular;
					if ((fontFlags & 1) != 0) fontStyle |= FontStyle.Bold;
					if ((fontFlags & 2) != 0) fontStyle |= FontStyle.Italic;
					if ((fontFlags & 4) != 0) fontStyle |= FontStyle.Underline;
					if (file.MPPFonts.ContainsKey(fontIndex))
					{
						String fontName = ((MPPFont)file.MPPFonts[fontIndex]).FontName;
						float fontSize = ((MPPFont)file.MPPFonts[fontIndex]).FontSize;
						view.LegendBarLabelsFont = new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point);
					}
				}

				// Table name (or top view of a combination view)
				if (blocks.Contains(VIEW_BLOCK_TABLE))
				{
					block = (byte[])blocks[VIEW_BLOCK_TABLE];
					String name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(block));
					// In single views this block names the table; in combination views it names
					// the top view. The filter block below does the same for the filter name and
					// the bottom view.
					if (view.Layout == ViewData.LayoutType.SingleView)
					{
						view.TableName = name;
					}
					else
					{
						view.ViewTop = name;
					}
				}

				// Progress lines
				if (blocks.Contains(VIEW_BLOCK_PROGRESS_LINES))
				{
					block = (byte[])blocks[VIEW_BLOCK_PROGRESS_LINES];
					// Progress line settings are single bytes at fixed even positions of the
					// block. Colors keep only the low four bits, so a byte of 18 gives 2.
					view.ProgressLines = new ProgressLines(mFile);
					ProgressLines progressLines = view.ProgressLines;
					progressLines.ProgressLinesAlwaysDisplayCurrent.Status = MPPUtility.getByte(block, 0) == 1;
					progressLines.ProgressLinesAlwaysDisplayCurrent.Value = (ProgressLinesAlwaysDisplayCurrent.ValueEnum)MPPUtility.getByte(block, 2);
					progressLines.ProgressLinesRecurringInterval.Status = MPPUtility.getByte(block, 4) == 1;
					progressLines.ProgressLinesRecurringInterval.Value = (ProgressLinesRecurringIntervals.RecurringValueEnum)MPPUtility.getByte(block, 6);
					progressLines.ProgressLinesRecurringInterval.IntervalDaily.Every = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block, 8);
					progressLines.ProgressLinesRecurringInterval.IntervalDaily.Day = (ProgressLinesRecurringIntervals.RecurringDaily.RecurringDailyEnum)MPPUtility.getByte(block, 10);
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Every = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block, 12);
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Sun = MPPUtility.getByte(block, 14) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Mon = MPPUtility.getByte(block, 16) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Tue = MPPUtility.getByte(block, 18) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Wed = MPPUtility.getByte(block, 20) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Thu = MPPUtility.getByte(block, 22) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Fri = MPPUtility.getByte(block, 24) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalWeekly.Sat = MPPUtility.getByte(block, 26) == 1;
					progressLines.ProgressLinesRecurringInterval.IntervalMonthly.Value = (ProgressLinesRecurringIntervals.RecurringMonthly.ValueEnum)MPPUtility.getByte(block, 32);
					progressLines.ProgressLinesRecurringInterval.IntervalMonthly.DayEvery = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block, 28);
					progressLines.ProgressLinesRecurringInterval.IntervalMonthly.Every = (ProgressLinesRecurringIntervals.EveryEnum)MPPUtility.getByte(block, 30);
					progressLines.ProgressLinesRecurringInterval.IntervalMonthly.DayValue = MPPUtility.getByte(block, 34);
					progressLines.ProgressLinesRecurringInterval.IntervalMonthly.Type = (ProgressLinesRecurringIntervals.RecurringMonthly.TypeEnum)MPPUtility.getByte(block, 36);
					if (MPPUtility.getByte(block, 40) == 1)
					{
						progressLines.ProgressLinesRecurringInterval.IntervalMonthly.When = ProgressLinesRecurringIntervals.RecurringMonthly.WhenEnum.FIRST;
					}
					else
					{
						progressLines.ProgressLinesRecurringInterval.IntervalMonthly.When = ProgressLinesRecurringIntervals.RecurringMonthly.WhenEnum.LAST;
					}
					progressLines.ProgressLinesRecurringInterval.BeginAt.Begin = (ProgressLinesRecurringIntervals.RecurringBeginAt.ValueEnum)MPPUtility.getByte(block, 44);
					progressLines.ProgressLinesRecurringInterval.BeginAt.DateProjectStart = mFile.ProjectHeader.StartDate;
					progressLines.ProgressLinesRecurringInterval.BeginAt.DateCustom = MPPUtility.getDate(block, 46);
					progressLines.ProgressLinesDateList.Status = MPPUtility.getByte(block, 48) == 1;
					progressLines.ProgressLinesRelationTo.Value = (ProgressLinesRelationTo.ValueEnum)MPPUtility.getByte(block, 52);
					// Byte 50 counts the listed dates, 2 bytes each from byte 72, so three dates
					// are read at 72, 74 and 76. The list is created only when there is at least
					// one date.
					for (int index = 0; index < MPPUtility.getByte(block, 50); index++)
					{
						if (progressLines.ProgressLinesDateList.List == null)
						{
							progressLines.ProgressLinesDateList.List = new ArrayList();
						}
						progressLines.ProgressLinesDateList.List.Add(MPPUtility.getDate(block, 72 + index * 2));
					}
					progressLines.ProgressLinesType.Type = (ProgressLinesType.TypeEnum)MPPUtility.getByte(block, 54);
					progressLines.ProgressLinesLineStyle.LineColorCurrent = MPPUtility.getByte(block, 62) % 16;
					progressLines.ProgressLinesLineStyle.LineTypeCurrent = (ProgressLinesLineStyle.LineDashStyleEnum)MPPUtility.getByte(block, 63);
					progressLines.ProgressLinesLineStyle.LinePointColorCurrent = MPPUtility.getByte(block, 64) % 16;
					progressLines.ProgressLinesLineStyle.LinePointShapeCurrent = MPPUtility.getByte(block, 65);
					progressLines.ProgressLinesLineStyle.LineColorAllOther = MPPUtility.getByte(block, 66) % 16;
					progressLines.ProgressLinesLineStyle.LineTypeAllOther = (ProgressLinesLineStyle.LineDashStyleEnum)MPPUtility.getByte(block, 67);
					progressLines.ProgressLinesLineStyle.LinePointColorAllOther = MPPUtility.getByte(block, 68) % 16;
					progressLines.ProgressLinesLineStyle.LinePointShapeAllOther = MPPUtility.getByte(block, 71);
					progressLines.ProgressLinesDateDisplay.Show = MPPUtility.getByte(block, 56) == 1;
					progressLines.ProgressLinesDateDisplay.Value = MPPUtility.getByte(block, 58);

					// The label font starts as Arial, 8 points, regular. If the index at byte 60
					// is not in MPPFonts, the lookup fails inside the try, and the values set so
					// far stay.
					String labelFontName = "Arial";
					float labelFontSize = 8f;
					FontStyle labelFontStyle = FontStyle.Regular;
					try
					{
						int fontIndex = MPPUtility.getByte(block, 60);
						labelFontName = ((MPPFont)file.MPPFonts[fontIndex]).FontName;
						labelFontSize = ((MPPFont)file.MPPFonts[fontIndex]).FontSize;
						int fontFlags = MPPUtility.getByte(block, 61);
						if ((fontFlags & 1) != 0) labelFontStyle |= FontStyle.Bold;
						if ((fontFlags & 2) != 0) labelFontStyle |= FontStyle.Italic;
						if ((fontFlags & 4) != 0) labelFontStyle |= FontStyle.Underline;
					}
					catch
					{
					}
					progressLines.ProgressLinesDateDisplay.Label = new Font(labelFontName, labelFontSize, labelFontStyle, GraphicsUnit.Point);
				}

				// Filter name (or bottom view of a combination view)
				if (blocks.Contains(VIEW_BLOCK_FILTER))
				{
					block = (byte[])blocks[VIEW_BLOCK_FILTER];
					String name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(block));
					if (view.Layout == ViewData.LayoutType.SingleView)
					{
						view.FilterName = name;
					}
					else
					{
						view.ViewBottom = name;
					}
				}

				// Text styles
				if (blocks.Contains(VIEW_BLOCK_DATA))
				{
					// The number of text style records depends on the screen type. They are 2-byte
					// pairs of a font index and flags; for Gantt and calendar views there are 16
					// from byte 26, so style 3 sits at 32 and 33. Other screen types get an empty
					// array.
					block = (byte[])blocks[VIEW_BLOCK_DATA];
					int recordSize;
					int count;
					int start;
					switch (screenType)
					{
						case ScreenTypes.CALENDAR:
						case ScreenTypes.GANTT_CHART:
							recordSize = 2; count = 16; start = 26;
							break;
						case ScreenTypes.TASK_SHEET:
							recordSize = 2; count = 9; start = 22;
							break;
						case ScreenTypes.TASK_USAGE:
							recordSize = 2; count = 12; start = 26;
							break;
						case ScreenTypes.RESOURCE_SHEET:
							recordSize = 2; count = 4; start = 22;
							break;
						case ScreenTypes.RESOURCE_USAGE:
							recordSize = 2; count = 7; start = 26;
							break;
						default:
							recordSize = 0; count = 0; start = 0;
							break;
					}
					view.TextStyles = new TextStyle[count];
					for (int index = 0; index < count; index++)
					{
						TextStyle textStyle = new TextStyle();
						int fontIndex = MPPUtility.getByte(block, recordSize * index + start);
						int fontFlags = MPPUtility.getByte(block, recordSize * index + start + 1);
						textStyle.Bold = (fontFlags & 1) != 0;
						textStyle.Italic = (fontFlags & 2) != 0;
						textStyle.Underline = (fontFlags & 4) != 0;
						// The high four bits of the flags byte hold the color, and the low three
						// bits the bold, italic and underline flags.
						textStyle.color = fontFlags >> 4;
						if (file.MPPFonts.ContainsKey(fontIndex))
						{
							textStyle.FontName = ((MPPFont)file.MPPFonts[fontIndex]).FontName;
							textStyle.FontSize = ((MPPFont)file.MPPFonts[fontIndex]).FontSize;
						}
						view.TextStyles[index] = textStyle;
					}
				}

				// Bar styles of the Gantt chart
				if (!fromFixDeferFix && blocks.Contains(VIEW_BLOCK_DATA) && screenType == ScreenTypes.GANTT_CHART)
				{
					// Bar styles: the count is in byte 1164, and 50-byte records start at 1188.
					// The names follow the records as consecutive null-terminated strings. Nothing
					// is read when the block is shorter than all the records.
					block = (byte[])blocks[VIEW_BLOCK_DATA];
					int recordSize = 50;
					int start = 1168;
					int count = MPPUtility.getByte(block, start - 4);
					start += 20;
					if (block.Length >= start + count * recordSize)
					{
						view.BarStyles = new ArrayList();
						int namePos = start + count * recordSize;
						for (int index = 0; index < count; index++)
						{
							int recordStart = recordSize * index + start;
							int middleShape = MPPUtility.getByte(block, recordStart);
							int middlePattern = MPPUtility.getByte(block, recordStart + 1);
							int middleColor = MPPUtility.getByte(block, recordStart + 2);
							// The start and end bytes each pack two values: the remainder by 21
							// gives the shape and the quotient the type, so 44 gives shape 2 and
							// type 2.
							int startShape = MPPUtility.getByte(block, recordStart + 3) % 21;
							int startColor = MPPUtility.getByte(block, recordStart + 4);
							int startType = MPPUtility.getByte(block, recordStart + 3) / 21;
							int endShape = MPPUtility.getByte(block, recordStart + 5) % 21;
							int endColor = MPPUtility.getByte(block, recordStart + 6);
							int endType = MPPUtility.getByte(block, recordStart + 5) / 21;
							int fromField = MPPUtility.getShort(block, recordStart + 8);
							int toField = MPPUtility.getShort(block, recordStart + 12);
							long showFor = MPPUtility.getLong(block, recordStart + 16);
							int row = MPPUtility.getByte(block, recordStart + 24);
							int leftText = MPPUtility.getShort(block, recordStart + 26);
							int rightText = MPPUtility.getShort(block, recordStart + 30);
							int topText = MPPUtility.getShort(block, recordStart + 34);
							int bottomText = MPPUtility.getShort(block, recordStart + 38);
							int insideText = MPPUtility.getShort(block, recordStart + 42);
							// Rows with a top or bottom text field other than 65535 are marked in
							// TextTop and TextBottom. BarRows grows to one past the highest row
							// used.
							if (bottomText != 65535)
							{
								view.TextBottom[row] = 1;
							}
							if (topText != 65535)
							{
								view.TextTop[row] = 1;
							}
							int styleOption = MPPUtility.getShort(block, recordStart + 48);
							String name = MPPUtility.getUnicodeString(block, namePos);
							namePos += (name.Length + 1) * 2;
							if (row >= view.BarRows)
							{
								view.BarRows = row + 1;
							}
							view.BarStyles.Add(new BarStyleGanttChart(startShape, startType, startColor, middleShape, middlePattern, middleColor, endShape, endType, endColor, leftText, rightText, topText, bottomText, insideText, name, showFor, row, fromField, toField, styleOption));
						}
					}
				}

				// Bar styles set on single tasks of the Gantt chart
				if (!fromFixDeferFix && blocks.Contains(VIEW_BLOCK_BAR_STYLES) && screenType == ScreenTypes.GANTT_CHART)
				{
					// Per-task bar styles are 23-byte records keyed by a task unique ID. Text
					// fields stored as 255 are widened to 65535 to match the main bar styles.
					// Matching by bar type uses view.BarStyles as filled by the step above.
					block = (byte[])blocks[VIEW_BLOCK_BAR_STYLES];
					int recordSize = 23;
					int count = block.Length / recordSize;
					for (int index = 0; index < count; index++)
					{
						int recordStart = recordSize * index;
						int taskUniqueID = MPPUtility.getShort(block, recordStart);
						int barType = MPPUtility.getShort(block, recordStart + 4);
						int middleShape = MPPUtility.getByte(block, recordStart + 6);
						int middlePattern = MPPUtility.getByte(block, recordStart + 7);
						int middleColor = MPPUtility.getByte(block, recordStart + 8);
						int startShape = MPPUtility.getByte(block, recordStart + 9) % 21;
						int startColor = MPPUtility.getByte(block, recordStart + 10);
						int endShape = MPPUtility.getByte(block, recordStart + 11) % 21;
						int endColor = MPPUtility.getByte(block, recordStart + 12);
						int startType = MPPUtility.getByte(block, recordStart + 13);
						int endType = MPPUtility.getByte(block, recordStart + 14);
						int leftText = MPPUtility.getByte(block, recordStart + 16);
						int rightText = MPPUtility.getByte(block, recordStart + 17);
						int topText = MPPUtility.getByte(block, recordStart + 18);
						int bottomText = MPPUtility.getByte(block, recordStart + 19);
						int insideText = MPPUtility.getByte(block, recordStart + 20);
						if (leftText == 255) leftText = 65535;
						if (rightText == 255) rightText = 65535;
						if (topText == 255) topText = 65535;
						if (bottomText == 255) bottomText = 65535;
						if (insideText == 255) insideText = 65535;
						foreach (BarStyleGanttChart barStyle in view.BarStyles)
						{
							if (barStyle.Bar_Type == barType)
							{
								if (bottomText != 65535)
								{
									view.TextBottom[barStyle.Style_Row] = 1;
								}
								if (topText != 65535)
								{
									view.TextTop[barStyle.Style_Row] = 1;
								}
							}
						}
						// Each task gets one Format per view name, created on first use, and the
						// Format collects that task's bar styles.
						Task task = file.getTaskByUniqueID(taskUniqueID);
						if (task != null)
						{
							if (!task.Styles.Contains(view.Name))
							{
								task.Styles.Add(view.Name, new Format());
							}
							Format format = (Format)task.Styles[view.Name];
							format.HasBarStyles = true;
							format.BarStyles.Add(new BarStyleGanttChartEx(startShape, startType, startColor, middleShape, middlePattern, middleColor, endShape, endType, endColor, leftText, rightText, topText, bottomText, insideText, barType));
						}
					}
				}

				// Text styles set on single rows
				if (blocks.Contains(VIEW_BLOCK_TEXT_STYLES))
				{
					// Row text styles are 8-byte records: the ID at 0, an assignment flag at 2,
					// the field at 5, the font index at 6 and the flags at 7. A field of 255
					// becomes 65535.
					block = (byte[])blocks[VIEW_BLOCK_TEXT_STYLES];
					int recordSize = 8;
					int count = block.Length / recordSize;
					for (int index = 0; index < count; index++)
					{
						int recordStart = recordSize * index;
						int uniqueID = MPPUtility.getShort(block, recordStart);
						int assignmentFlag = MPPUtility.getShort(block, recordStart + 2);
						int field = MPPUtility.getByte(block, recordStart + 5);
						int fontIndex = MPPUtility.getByte(block, recordStart + 6);
						int fontFlags = MPPUtility.getByte(block, recordStart + 7);
						if (field == 255)
						{
							field = 65535;
						}

						Format format = null;
						Task task = null;
						Resource resource = null;
						ResourceAssignment assignment;
						// What the ID names depends on the view. In resource usage an assignment
						// row styles the assignment's task, and in task usage the assignment's
						// resource. Resource sheets use resource IDs, and every other view uses
						// task IDs.
						switch (screenType)
						{
							case ScreenTypes.RESOURCE_USAGE:
								if (assignmentFlag > 0)
								{
									assignment = (ResourceAssignment)file.AssignmentsByAssignID[uniqueID];
									if (assignment != null)
									{
										task = file.getTaskByUniqueID(assignment.TaskUniqueId);
									}
								}
								else
								{
									resource = file.getResourceByUniqueID(uniqueID);
								}
								break;
							case ScreenTypes.TASK_USAGE:
								if (assignmentFlag > 0)
								{
									assignment = (ResourceAssignment)file.AssignmentsByAssignID[uniqueID];
									if (assignment != null)
									{
										resource = file.getResourceByUniqueID(assignment.ResourceUniqueID);
									}
								}
								else
								{
									task = file.getTaskByUniqueID(uniqueID);
								}
								break;
							case ScreenTypes.RESOURCE_SHEET:
								resource = file.getResourceByUniqueID(uniqueID);
								break;
							default:
								task = file.getTaskByUniqueID(uniqueID);
								break;
						}

						if (task != null)
						{
							if (!task.Styles.Contains(view.Name))
							{
								task.Styles.Add(view.Name, new Format());
							}
							format = (Format)task.Styles[view.Name];
						}
						else if (resource != null)
						{
							if (!resource.Styles.Contains(view.Name))
							{
								resource.Styles.Add(view.Name, new Format());
							}
							format = (Format)resource.Styles[view.Name];
						}

						if (format != null)
						{
							// Rows is reset, and an existing style for the field is reused, so a
							// later record for the same field overwrites the earlier one.
							format.Rows = 0;
							format.HasTextStyles = true;
							TextStyleEx textStyle;
							if (format.TextStyles.ContainsKey(field))
							{
								textStyle = (TextStyleEx)format.TextStyles[field];
							}
							else
							{
								textStyle = new TextStyleEx();
								format.TextStyles.Add(field, textStyle);
							}
							textStyle.Bold = (fontFlags & 1) != 0;
							textStyle.Italic = (fontFlags & 2) != 0;
							textStyle.Underline = (fontFlags & 4) != 0;
							textStyle.color = fontFlags >> 4;
							if (file.MPPFonts.ContainsKey(fontIndex))
							{
								textStyle.FontName = ((MPPFont)file.MPPFonts[fontIndex]).FontName;
								textStyle.FontSize = ((MPPFont)file.MPPFonts[fontIndex]).FontSize;
							}
						}
					}
				}

				// Timescale, layout and gridline settings are taken only from Var stream blocks.
				if (!fromFixDeferFix && blocks.Contains(VIEW_BLOCK_DATA))
				{
					block = (byte[])blocks[VIEW_BLOCK_DATA];

					// Timescale
					if (screenType == ScreenTypes.GANTT_CHART)
					{
						if (view.Timescale == null)
						{
							view.Timescale = new Timescale();
						}
						Timescale timescale = view.Timescale;
						timescale.Draw = MPPUtility.getByte(block, 1154);
						// The color byte is shifted by one modulo 17: 0 gives 1, and 16 gives 0.
						timescale.Color = (MPPUtility.getByte(block, 1155) + 1) % 17;
						timescale.Pattern = MPPUtility.getByte(block, 1156);
						timescale.CalendarName = MPPUtility.getUnicodeString(block, 354);
						timescale.Size = MPPUtility.getShort(block, 254);
						timescale.ScaleSeparator = (MPPUtility.getByte(block, 218) & 4) == 4;
						timescale.Repair();
					}
					else if (screenType == ScreenTypes.TASK_USAGE || screenType == ScreenTypes.RESOURCE_USAGE)
					{
						if (view.Timescale == null)
						{
							view.Timescale = new Timescale();
						}
						Timescale timescale = view.Timescale;
						timescale.Size = MPPUtility.getShort(block, 254);
						timescale.Repair();
					}

					// Timescale tiers
					if (screenType == ScreenTypes.GANTT_CHART || screenType == ScreenTypes.TASK_USAGE || screenType == ScreenTypes.RESOURCE_USAGE)
					{
						if (view.Timescale == null)
						{
							view.Timescale = new Timescale();
						}
						Timescale timescale = view.Timescale;
						timescale.MiddleTier.Units = (UnitsTypes)MPPUtility.getByte(block, 228);
						timescale.BottomTier.Units = (UnitsTypes)MPPUtility.getByte(block, 230);
						timescale.MiddleTier.Count = MPPUtility.getByte(block, 232);
						timescale.BottomTier.Count = MPPUtility.getByte(block, 234);
						timescale.MiddleTier.Align = MPPUtility.getByte(block, 242) & 3;
						timescale.BottomTier.Align = MPPUtility.getByte(block, 240) & 3;
						timescale.MiddleTier.TickLines = (MPPUtility.getByte(block, 218) & 1) != 0;
						timescale.BottomTier.TickLines = (MPPUtility.getByte(block, 218) & 2) != 0;
						timescale.MiddleTier.UseFiscalYear = (MPPUtility.getByte(block, 218) & 8) != 0;
						timescale.BottomTier.UseFiscalYear = (MPPUtility.getByte(block, 218) & 16) != 0;
						timescale.MiddleTier.Label = MPPUtility.getByte(block, 236);
						timescale.BottomTier.Label = MPPUtility.getByte(block, 238);
						// When bit 0 of byte 244 is set one tier is shown, and when it is clear
						// two; HeightRows follows the same count.
						timescale.Show = 2 - (MPPUtility.getByte(block, 244) & 1);
						timescale.HeightRows = timescale.Show;
						timescale.Repair();
					}

					// Layout
					int linkType = 1;
					int dateFormat = 255;
					int barHeight = 3;
					int roundBars = 1;
					int showSplit = 1;
					int showDrawings = 1;
					// Layout bytes are read only from blocks longer than 1184 bytes. Shorter
					// blocks keep the defaults above, and values outside their ranges fall back to
					// the same defaults.
					if (block.Length > 1184)
					{
						linkType = MPPUtility.getByte(block, 1157);
						if (linkType < 0 || linkType > 2) linkType = 1;
						dateFormat = MPPUtility.getByte(block, 1184);
						if (dateFormat < 0 || dateFormat > 255) dateFormat = 255;
						barHeight = MPPUtility.getByte(block, 1165);
						if (barHeight < 0 || barHeight > 6) barHeight = 3;
						roundBars = MPPUtility.getByte(block, 1160);
						if (roundBars < 0 || roundBars > 1) roundBars = 1;
						showSplit = MPPUtility.getByte(block, 1162);
						if (showSplit < 0 || showSplit > 1) showSplit = 1;
						showDrawings = MPPUtility.getByte(block, 1158);
						if (showDrawings < 0 || showDrawings > 1) showDrawings = 1;
					}
					view.GLayout.LinkType = (LinkTypeEnum)(byte)linkType;
					view.GLayout.DateFormatType = dateFormat;
					view.GLayout.BarHeight = barHeight;
					view.GLayout.AllwaysRollup = false;
					view.GLayout.HideRollup = false;
					view.GLayout.RoundBars = roundBars == 1;
					view.GLayout.ShowSplit = showSplit == 1;
					view.GLayout.ShowDrawings = showDrawings == 1;

					// Gridlines
					int color;
					view.GGridlines.GanttRows.Type = MPPUtility.getByte(block, 139);
					view.GGridlines.GanttRows.Color = MPPUtility.getByte3(block, 135);
					view.GGridlines.GanttRows.SInterval = MPPUtility.getByte(block, 140);
					view.GGridlines.GanttRows.SType = MPPUtility.getByte(block, 141);
					view.GGridlines.GanttRows.SColor = MPPUtility.getByte3(block, 142);
					view.GGridlines.BarRows.Type = MPPUtility.getByte(block, 151);
					view.GGridlines.BarRows.Color = MPPUtility.getByte3(block, 147);
					view.GGridlines.MiddleTierColumn.Type = MPPUtility.getByte(block, 115);
					view.GGridlines.MiddleTierColumn.Color = MPPUtility.getByte3(block, 105);
					view.GGridlines.BottomTierColumn.Type = MPPUtility.getByte(block, 127);
					view.GGridlines.BottomTierColumn.Color = MPPUtility.getByte3(block, 123);
					view.GGridlines.CurrentDate.Type = MPPUtility.getByte(block, 163);
					view.GGridlines.CurrentDate.Color = MPPUtility.getByte3(block, 159);
					view.GGridlines.SheetRows.Type = MPPUtility.getByte(block, 67);
					// Sheet row and column gridline colors of 0 are replaced by 15; other colors
					// are kept as read.
					color = MPPUtility.getByte3(block, 63);
					view.GGridlines.SheetRows.Color = color == 0 ? 15 : color;
					view.GGridlines.SheetRows.SInterval = MPPUtility.getByte(block, 68);
					view.GGridlines.SheetRows.SType = MPPUtility.getByte(block, 69);
					color = MPPUtility.getByte3(block, 70);
					view.GGridlines.SheetRows.SColor = color == 0 ? 15 : color;
					view.GGridlines.SheetColumns.Type = MPPUtility.getByte(block, 79);
					color = MPPUtility.getByte3(block, 75);
					view.GGridlines.SheetColumns.Color = color == 0 ? 15 : color;
					view.GGridlines.SheetColumns.SInterval = MPPUtility.getByte(block, 80);
					view.GGridlines.SheetColumns.SType = MPPUtility.getByte(block, 81);
					color = MPPUtility.getByte3(block, 82);
					view.GGridlines.SheetColumns.SColor = color == 0 ? 15 : color;
					view.GGridlines.TitleVertical.Type = MPPUtility.getByte(block, 91);
					view.GGridlines.TitleVertical.Color = MPPUtility.getByte3(block, 87);
					view.GGridlines.TitleHorizontal.Type = MPPUtility.getByte(block, 103);
					view.GGridlines.TitleHorizontal.Color = MPPUtility.getByte3(block, 99);
					view.GGridlines.PageBreaks.Type = MPPUtility.getByte(block, 175);
					view.GGridlines.PageBreaks.Color = MPPUtility.getByte3(block, 171);
					view.GGridlines.ProjectStart.Type = MPPUtility.getByte(block, 187);
					view.GGridlines.ProjectStart.Color = MPPUtility.getByte3(block, 183);
					view.GGridlines.ProjectFinish.Type = MPPUtility.getByte(block, 199);
					view.GGridlines.ProjectFinish.Color = MPPUtility.getByte3(block, 195);
					view.GGridlines.StatusDate.Type = MPPUtility.getByte(block, 211);
					view.GGridlines.StatusDate.Color = MPPUtility.getByte3(block, 207);
					view.GGridlines.TopTierColumn.Type = 0;
					view.GGridlines.TopTierColumn.Color = 0;
				}
			}
			catch
			{
				// A view we can't read is skipped.
			}
		}
	}

	/// <summary>
	/// Read the fonts and the display options of the project.
	/// </summary>
	/// <param name="file">file</param>
	/// <param name="projectDir">projectDir</param>
	private void process_2_Props(MPPFile file, DirectoryEntry projectDir)
	{
		byte[] data;
		DocumentInputStream propsStream = new DocumentInputStream((DocumentEntry)projectDir.getEntry("Props"));
		byte[] propsData = new byte[propsStream.Length];
		propsStream.Read(propsData, 0, (int)propsStream.Length);
		// getMap8 turns the Props bytes into a map from keys to byte blocks, and each setting
		// below is read only when its key is present.
		SortedList props = MPPUtility.getMap8(propsData);

		if (props.Contains(PROPS_FONTS))
		{
			data = (byte[])props[PROPS_FONTS];
			ArrayList installedFonts = new ArrayList();
			foreach (FontFamily family in FontFamily.Families)
			{
				installedFonts.Add(family.Name);
			}
			// Fonts are 64 slots of 68 bytes each: a used count at +2, a size at +4 and a name at
			// +6, so slot 5 starts at 340. Names not installed on the machine become Arial. Slots
			// with no size or no name are left out of MPPFonts.
			for (int loop = 0; loop < 64; loop++)
			{
				int used = MPPUtility.getShort(data, loop * 68 + 2);
				if (used > 0)
				{
					float fontSize = MPPUtility.getShort(data, loop * 68 + 4);
					String fontName = MPPUtility.getUnicodeString(data, loop * 68 + 6);
					if (!installedFonts.Contains(fontName))
					{
						fontName = "Arial";
					}
					if (fontSize > 0f && fontName != "")
					{
						file.MPPFonts.Add(loop, new MPPFont(fontName, fontSize));
					}
				}
			}
		}
		if (props.Contains(PROPS_DEFAULT_VIEW))
		{
			data = (byte[])props[PROPS_DEFAULT_VIEW];
			file.DefaultViewName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data));
		}
		if (props.Contains(PROPS_DEFAULT_VIEW_BOTTOM))
		{
			data = (byte[])props[PROPS_DEFAULT_VIEW_BOTTOM];
			file.DefaultViewBottomName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(data));
		}
		// The window counts as split whenever a bottom view name is set.
		file.WindowSplit = file.DefaultViewBottomName != null && file.DefaultViewBottomName != String.Empty;
		if (props.Contains(PROPS_SHOW_SUMMARY_TASK))
		{
			data = (byte[])props[PROPS_SHOW_SUMMARY_TASK];
			// Each display flag is bit 0 of the first byte of its block.
			file.ProjectHeader.ShowProjectSummaryTask = (data[0] & 1) == 1;
		}
		if (props.Contains(PROPS_AUTO_FILTER))
		{
			data = (byte[])props[PROPS_AUTO_FILTER];
			file.AutoFilterActive = (data[0] & 1) == 1;
		}
		if (props.Contains(PROPS_SHOW_EXTERNAL_SUCCESSORS))
		{
			data = (byte[])props[PROPS_SHOW_EXTERNAL_SUCCESSORS];
			file.ProjectHeader.ShowExternalSuccessors = (data[0] & 1) == 1;
		}
		if (props.Contains(PROPS_SHOW_EXTERNAL_PREDECESSORS))
		{
			data = (byte[])props[PROPS_SHOW_EXTERNAL_PREDECESSORS];
			file.ProjectHeader.ShowExternalPredecessors = (data[0] & 1) == 1;
		}
	}

	/// <summary>
	/// Read the second directory: fonts, tables and views.
	/// </summary>
	/// <param name="file">file</param>
	/// <param name="root">Root of the POI file system.</param>
	private void process_2(MPPFile file, DirectoryEntry root)
	{
		DirectoryEntry dir = (DirectoryEntry)root.getEntry("   2");
		// Fonts are loaded first because process_2_CView looks font indices up in MPPFonts.
		process_2_Props(file, dir);
		file.RaiseLoadProgressChanged(60);
		process_2_CTable(file, dir);
		file.RaiseLoadProgressChanged(65);
		process_2_CView(file, dir);
		file.RaiseLoadProgressChanged(70);
	}

	/// <summary>
	/// Attach the null tasks to the preceding task, compute the total slack and collect the resource names of each task.
	/// </summary>
	/// <param name="file">file</param>
	/// <param name="SPs">SPs sortedlist</param>
	private void reprocessTaskData(MPPFile file, SortedList SPs)
	{
		Task[] tasks = MPPFile.ToArrayOfTasks(file.AllTasks);
		Task task = null;
		Task lastTask = null;
		int outlineLevel = 0;
		// Walking backwards, each null task is attached to lastTask, the nearest real task after
		// it in list order, and takes that task's outline level. Null tasks after the last real
		// task stay unattached, with level 0. For the order A, n1, n2, B, task B collects n2 and
		// then n1.
		for (int loop = tasks.Length - 1; loop >= 0; loop--)
		{
			task = tasks[loop];
			if (!task.IsNull)
			{
				if (lastTask != null)
				{
					// The collected nulls are reversed once their task has been passed, so B ends
					// up with n1, n2 in list order.
					lastTask.Nulls.Reverse();
				}
				lastTask = task;
				outlineLevel = task.OutlineLevel;
				bool noSuccessors = task.Successors == null || task.Successors.Count == 0;
				// Total slack is the free slack when the task has no successors and its free slack
				// is positive; otherwise it is the smaller of start and finish slack.
				task.TotalSlack = noSuccessors && task.FreeSlack.Duration > new decimal(0) ? task.FreeSlack : (task.StartSlack.Duration < task.FinishSlack.Duration ? task.StartSlack : task.FinishSlack);
				String units = "";
				foreach (ResourceAssignment assignment in task.ResourceAssignments)
				{
					if (assignment.Resource != null)
					{
						// The unit text is empty for a work resource at 100 percent, and the
						// units' string for other work units. Material resources show the units
						// divided by 100 and the material label, so 250 shows as 2.5 followed by a
						// space and the label.
						units = assignment.Resource.IsWork() ? (assignment.Units.Percent == new decimal(100) ? "" : assignment.Units.ToString()) : (assignment.Units.Percent / new decimal(100)).ToString() + " " + assignment.Resource.MaterialLabel;
						task.ResourceNames.Add(assignment.Resource.Name, units);
						task.ResourceInitials.Add(assignment.Resource.Initials, "");
						task.ResourceGroup.Add(assignment.Resource.Group, "");
					}
				}
			}
			else
			{
				task.OutlineLevel = outlineLevel;
				if (lastTask != null)
				{
					lastTask.Nulls.Add(task);
				}
			}
		}
		// If the first task is null, its group was never reversed inside the loop, so it is
		// reversed here.
		if (task != null && lastTask != null && task.IsNull)
		{
			lastTask.Nulls.Reverse();
		}
	}

    /// <summary>
    /// Check if the date is "real" experimental... it seem that MS tune it to display nice graphic.
    /// </summary>
    /// <param name="mDate">mDate</param>
    /// <returns></returns>
	private bool ValidateDate(DateTime mDate)
	{
		// Years 1984 to 2050, both inclusive, count as valid.
		if ((mDate.Year < 1984) || (mDate.Year > 2050))
		{
		  	return false;
		}
		else
		{
			return true;
		}
	}
	
	/// <summary>
	/// In mpp8 library there are two type of offset, positive and a negative one.
	/// </summary>
	/// <param name="data">data</param>
	/// <param name="offset">offset</param>
	/// <returns>result</returns>
	private int getOffset(byte[] data, int offset)
	{
		// Offsets are stored as -1 - n: a stored -1 gives 0, a stored -11 gives 10, and a stored 0
		// gives -1.
		return - 1 - MPPUtility.getInt(data, offset);
	}
	
}
}
