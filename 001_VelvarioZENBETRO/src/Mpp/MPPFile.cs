/*
 * Holds one project's tasks, resources, assignments and calendars, along with the settings
 * records, formats and view state that go with them. The MPX path works in three steps:
 * InitBlockMPX creates empty collections and the settings singletons, configure queues those
 * singletons as records, and read checks the header, then feeds each tokenized record to add,
 * which dispatches on the record number. AllTasks and AllResources return filtered copies while a
 * resource-name filter is set. The editing methods insert tasks or move tasks and resources by
 * renumbering ID and VisibleID, then rebuild the TasksIDs lookup. Task moves also rewire parent,
 * child and dependency links and recompute the affected summary tasks from the deepest level up.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection.Emit;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

using Velvario.ZENBETRO.poifs.filesystem;


namespace Velvario.ZENBETRO.Mpp
{
    [Serializable()]
    public partial class MPPFile
    {

        #region constants

        internal const int NumberOfViews = 9;
        internal const string EOL = "\r\n";

        /// <summary>
        /// Upper bounds for record kinds; of these, only the project-name and DDE/OLE limits are
        /// checked in add below.
        /// </summary>
        private const int MAX_BASE_CALENDARS = 8000;
        private const int MAX_PROJECT_NAMES = 500;
        private const int MAX_DDE_OLE = 500;
        private const int MAX_RESOURCES = 9999;

        #endregion constants

        #region Member Variables

        /// <summary>
        /// Public switches describing how the file was opened and displayed; they are plain fields
        /// with no logic attached here.
        /// </summary>
        public bool IsEditable;
        public Task ProjectTask;
        public MPPFile RootParentFile;
        internal bool IsFrom2010;
        internal bool IsFrom2013;

        public bool IgnoreUnits;

        public int ManualPositioning = 0;


        public ViewTypes ActiveView;
        public ViewData ActiveViewData;
        public ViewData ActiveViewDataPrev;

        public MPPDatePattern DatePattern;

        public bool FromDB;
        public bool Edited = false;

        /// <summary>
        /// Split data for tasks, with a separate set for baselines; InitBlockMPX replaces both with
        /// empty instances.
        /// </summary>
        public MPXTaskSplits TaskSplits;
        internal MPXTaskSplits BaselineTaskSplits;

        public System.IO.Stream lockedFileStream;
        public MPPPassProtection Pass;

        /// <summary>
        /// Guards RemoveProjectSummary so the summary task is removed at most once.
        /// </summary>
        internal bool ProjectSummaryRemoved;

        public OptionsViewDate OptionsViewDate;

        #region MPX Variables


        /// <summary>
        /// Backing counters for the auto-incrementing ID properties below; each starts at 0, so the
        /// first value handed out is 1.
        /// </summary>
        private int m_taskUniqueID;
        private int m_calendarUniqueID;
        private int m_taskID;
        private int m_resourceUniqueID;
        private int m_resourceAssignmentUniqueID;
        private int m_resourceID;

        /// <summary>
        /// Also reassigned in InitBlockMPX, so the initializer here only matters if that method is
        /// never called.
        /// </summary>
        internal SortedList MPPFonts = new SortedList();

        /// <summary>
        /// Ordered list of MPX records; configure adds the settings singletons, and add appends
        /// comments, project names and DDE/OLE links as they are read.
        /// </summary>
        private ArrayList m_records;
        internal SortedList AssignmentsByAssignID = new SortedList();

        /// <summary>
        /// Reference between the Task UniqueID property and the Task referenced
        /// </summary>
        public SortedList TasksUniqueIDs;

        /// <summary>
        /// Specifies the options used in read/write process
        /// </summary>
        private Options m_options;

        /// <summary>
        /// Reference between the Task ID property and the Task referenced
        /// </summary>
        public SortedList TasksIDs;

        /// <summary>
        /// Unfiltered backing lists. The public AllTasks and AllResources properties return these
        /// directly only while no resource filter is set.
        /// </summary>
        private ArrayList m_allResources;
        private ArrayList m_allTasks;
        private ArrayList m_childTasks;
        private ArrayList m_allResourceAssignments;
        private ArrayList m_baseCalendars;
        private ArrayList m_calendars;

        private DateTimeFormatInfo m_dateFormat;
        private DateTimeFormatInfo m_timeFormat;
        private NumberFormatInfo m_currencyFormat;

        private FileCreationRecord m_fileCreationRecord;
        private CurrencySettings m_currencySettings;
        private DefaultSettings m_defaultSettings;
        private DateTimeSettings m_dateTimeSettings;
        private ProjectHeader m_projectHeader;

        /// <summary>
        /// Most recently created items during an MPX read; add uses m_lastResourceAssignment to
        /// attach workgroup assignment records (number 76) to the assignment read before them.
        /// </summary>
        private Task m_lastTask;
        private Resource m_lastResource;
        private MPXCalendar m_lastResourceCalendar;
        private ResourceAssignment m_lastResourceAssignment;
        private MPXCalendar m_lastBaseCalendar;
        private bool m_resourceTableDefinition;
        private bool m_taskTableDefinition;
        /// <summary>
        /// Running counts of project-name and DDE/OLE link records accepted by add, compared
        /// against MAX_PROJECT_NAMES and MAX_DDE_OLE.
        /// </summary>
        private int m_projectNames = 0;
        private int m_ddeOleClientLinks = 0;

        /// <summary>
        /// Flags that enable automatic numbering and outline generation; they are only stored and
        /// exposed here.
        /// </summary>
        private bool m_autoWBS;
        private bool m_autoOutlineLevel;
        private bool m_autoOutlineNumber;

        private bool m_autoTaskUniqueID;
        private bool m_autoCalendarUniqueID;
        private bool m_autoTaskID;
        private bool m_autoResourceUniqueID;
        private bool m_autoResourceID;
        private bool m_ignoreTextModel;

        public bool IsTPDFinishDateCalculated;
        public bool IsTPDAdded;

        #endregion

        public ArrayList DefaultVisibleItems;
        public string DefaultViewName;
        public string DefaultViewBottomName;
        public string DefaultFilterName;
        public bool AutoFilterActive;
        public string Path;
        public bool WindowSplit;
        public bool IsGlobal;
        internal SortedList SubProjects;
        internal readonly bool IsSubProject;
        public SubprojectsInfo SubProjectsInfo;
        public bool IsDashboardFile;
        public bool IsDashboardProject;
        public ArrayList DashboardProjects;
        public ArrayList DashboardColumns;
        public bool IsXML;
        public SortedList Task_Custom_Fields;
        public SortedList Resource_Custom_Fields;
        public SortedList Task_Enterprise_Extra_Fields;
        public SortedList Resource_Enterprise_Extra_Fields;
        public WBSCode WBS_Code;
        private bool m_preserveNoteFormatting;
        private int m_fileType;
        public string mFileName;
        public string PasswordProtection;
        internal string WriteReservationPassword;
        public bool SearchSubfolders;
        /// <summary>
        /// Named view definitions keyed by view name.
        /// </summary>
        private Dictionary<string, ViewData> m_views;
        private ArrayList m_tables;
        private ArrayList m_filters;
        private SortedList m_reports;
        private ArrayList m_groups;
        public ColumnTitles Column_Titles;
        private bool TaskSorted;
        private bool ResourceSorted;
        /// <summary>
        /// Column definitions for task and resource tables, keyed by an integer position.
        /// </summary>
        public SortedList<int, ColumnTitle> ColumnsTask;
        public SortedList<int, ColumnTitle> ColumnsResource;
        public ColumnTitle[] ColumnsTaskTitle;
        public ColumnTitle[] ColumnsResourceTitle;
        private List<SubprojectInfo> m_ExternalTasks;
        private Lang _Lang;
        private bool mHasResourcePool;
        private ResourcePoolInfo mResourcePool;
        private bool mIsResourcePool;
        private bool mRU_MergeResources;
        private Task focusedTask;
        public OutlineCode Outline_Code;
        /// <summary>
        /// Compound-document file system for binary project files; it is distinct from the
        /// text-based MPX path in this part of the class.
        /// </summary>
        internal POIFSFileSystem fs;
        private int nSP_DelayCurrent;
        public SortedList ExternalLinkedTasks;
        private LoadProgressChangedDelegate dg;
        public MemoryStream smpp;
        /// <summary>
        /// Raw entry contents keyed by entry name.
        /// </summary>
        private SortedList<string, byte[]> entriesData;
        private SortedList items;
        private int consIndex;

        #endregion

        #region Private Methods

        #region MPX private stuff


        /// <summary>
        /// Initialize the collections used in the reading/writting process.
        /// </summary>        
        private void InitBlockMPX()
        {
            // Every collection is replaced, not cleared, so any references handed out earlier keep
            // pointing at the old lists and no longer see changes.
            m_records = new ArrayList();
            m_allResources = new ArrayList();
            m_allTasks = new ArrayList();
            AssignmentsByAssignID = new SortedList();
            m_childTasks = new ArrayList();
            m_allResourceAssignments = new ArrayList();
            m_baseCalendars = new ArrayList();
            m_calendars = new ArrayList();

            // Format defaults are taken from the shared Number settings; records read later may
            // overwrite them through the format setters.
            m_dateFormat = Number.DATE_FORMAT;
            m_timeFormat = Number.DATE_FORMAT;
            m_currencyFormat = Number.CURRENCY_FORMAT;

            // The five settings records are built with a back-reference to this file; configure
            // and add expect these exact instances to exist.
            m_fileCreationRecord = new FileCreationRecord(this);
            m_currencySettings = new CurrencySettings(this);
            m_defaultSettings = new DefaultSettings(this);
            m_dateTimeSettings = new DateTimeSettings(this);
            m_projectHeader = new ProjectHeader(this);
            TaskSplits = new MPXTaskSplits();
            BaselineTaskSplits = new MPXTaskSplits();
            MPPFonts = new SortedList();
        }

        /// <summary>
        /// Remove Project Summary Task from Root file visible task collection.
        /// </summary>
        public void RemoveProjectSummary()
        {
            // The summary task is the one with UniqueID 0. Removal goes through AllTasks, which
            // returns the stored list only while FilterResourceName is empty; with a filter set,
            // only the returned copy loses the task, but the flag is still set.
            if (!ProjectHeader.ShowProjectSummaryTask && !ProjectSummaryRemoved)
            {
                AllTasks.Remove(getTaskByUniqueID(0));
                ProjectSummaryRemoved = true;
            }
        }

        /// <summary>
        /// Field separator for MPX records. read(Stream) sets it from the fourth header byte and
        /// passes it to the tokenizer.
        /// </summary>
        internal virtual char Delimiter
        {
            get
            {
                return m_delimiter;
            }

            set
            {
                this.m_delimiter = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers that modify it change this file's state directly.
        /// </summary>
        internal virtual ArrayList ChildTasks
        {
            get
            {
                return m_childTasks;
            }
        }

        /// <summary>
        /// Collection of visible Tasks for displaying purpose.
        /// </summary>
        public virtual ArrayList AllTasks
        {
            get
            {
                // With no filter, the stored list itself is returned and edits to it are kept;
                // with a filter, a new list is built on every call.
                if (FilterResourceName == string.Empty)
                {
                    return m_allTasks;
                }
                else
                {
                    // allow collects matching tasks in stored order; proj holds non-matching
                    // summary tasks by UniqueID as candidate ancestors. SortedList.Add throws if
                    // two such summaries share a UniqueID.
                    ArrayList allow = new ArrayList();
                    SortedList proj = new SortedList();
                    ArrayList result = new ArrayList();

                    foreach (Task t in m_allTasks)
                    {
                        // A task is kept when its resource names contain the filter name exactly,
                        // or when it is a subproject placeholder that has not been loaded yet.
                        if (t.ResourceNames.ContainsExactly(FilterResourceName) || (t.IsSubproject && !t.IsSubprojectLoaded))
                        {
                            allow.Add(t);
                        }
                        else if (t.Summary.Bool == true)
                        {
                            proj.Add(t.UniqueID, t);
                        }
                    }
                    // Each kept task is followed by a walk up its ancestors. Every summary
                    // ancestor not yet emitted is inserted before the task, and higher ancestors
                    // go in front of lower ones. Example: for task T under P under G, result goes
                    // [T], then [P,T], then [G,P,T]. A later sibling T2 of T finds P and G already
                    // removed from proj, so the result becomes [G,P,T,T2].
                    foreach (Task t in allow)
                    {
                        result.Add(t);
                        Task pt = t.ParentTask;
                        int count = 1;
                        while (pt != null)
                        {
                            if (proj.Contains(pt.UniqueID))
                            {
                                // count is the number of entries just added for this task, so
                                // Count - count points in front of all of them. That places each
                                // newly found ancestor ahead of the deeper ones already inserted.
                                result.Insert(result.Count - count, pt);
                                proj.Remove(pt.UniqueID);
                                count++;
                            }
                            pt = pt.ParentTask;
                        }
                    }
                    return result;
                }
            }

            
        }

        internal virtual bool AutoWBS
        {
            get
            {
                return m_autoWBS;
            }

            set
            {
                this.m_autoWBS = value;
            }
        }

        internal virtual bool AutoOutlineLevel
        {
            get
            {
                return m_autoOutlineLevel;
            }

            set
            {
                this.m_autoOutlineLevel = value;
            }
        }

        internal virtual bool AutoOutlineNumber
        {
            get
            {
                return m_autoOutlineNumber;
            }

            set
            {
                this.m_autoOutlineNumber = value;
            }
        }

        internal virtual bool AutoTaskUniqueID
        {
            get
            {
                return m_autoTaskUniqueID;
            }

            set
            {
                this.m_autoTaskUniqueID = value;
            }
        }

        internal virtual bool AutoCalendarUniqueID
        {
            get
            {
                return m_autoCalendarUniqueID;
            }

            set
            {
                this.m_autoCalendarUniqueID = value;
            }
        }

        internal virtual bool AutoTaskID
        {
            get
            {
                return m_autoTaskID;
            }

            set
            {
                this.m_autoTaskID = value;
            }
        }

        /// <summary>
        /// Reading the property consumes an ID: every get increments the counter first and returns
        /// the new value (1, 2, 3 ...). Reading it only for inspection therefore skips a number.
        /// </summary>
        internal virtual int TaskUniqueID
        {
            get
            {
                return m_taskUniqueID = m_taskUniqueID + 1;
            }

        }

        /// <summary>
        /// Same pre-increment pattern as TaskUniqueID: every read hands out the next calendar
        /// number.
        /// </summary>
        internal virtual int CalendarUniqueID
        {
            get
            {
                return m_calendarUniqueID = m_calendarUniqueID + 1;
            }
        }

        internal virtual int TaskID
        {
            get
            {
                return m_taskID = m_taskID + 1;
            }
        }

        internal virtual bool AutoResourceUniqueID
        {
            get
            {
                return m_autoResourceUniqueID;
            }

            set
            {
                this.m_autoResourceUniqueID = value;
            }
        }

        internal virtual bool AutoResourceID
        {
            get
            {
                return m_autoResourceID;
            }

            set
            {
                this.m_autoResourceID = value;
            }
        }

        internal virtual bool IgnoreTextModel
        {
            get
            {
                return m_ignoreTextModel;
            }

            set
            {
                this.m_ignoreTextModel = value;
            }
        }

        /// <summary>
        /// The resource, assignment and resource ID counters below also advance on every read.
        /// </summary>
        internal virtual int ResourceUniqueID
        {
            get
            {
                return m_resourceUniqueID = m_resourceUniqueID + 1;
            }
        }

        internal virtual int ResourceAssignmentUniqueID
        {
            get
            {
                return m_resourceAssignmentUniqueID = m_resourceAssignmentUniqueID + 1;
            }
        }

        internal virtual int ResourceID
        {
            get
            {
                return m_resourceID = m_resourceID + 1;
            }
        }

        internal virtual FileCreationRecord FileCreationRecord
        {
            get
            {
                return m_fileCreationRecord;
            }
        }

        /// <summary>
        /// Global currency settings for the file.
        /// </summary>
        public virtual CurrencySettings CurrencySettings
        {
            get
            {
                return m_currencySettings;
            }
        }

        /// <summary>
        /// Global settings for the file.
        /// </summary>
        public virtual DefaultSettings DefaultSettings
        {
            get
            {
                return m_defaultSettings;
            }
        }

        /// <summary>
        /// Global datetime settings for the file.
        /// </summary>
        public virtual DateTimeSettings DateTimeSettings
        {
            get
            {
                return m_dateTimeSettings;
            }
        }

        /// <summary>
        /// Collection of base calendars.
        /// </summary>
        public virtual ArrayList BaseCalendars
        {
            get
            {
                return m_baseCalendars;
            }

            set
            {
                this.m_baseCalendars = value;
            }
        }

        /// <summary>
        /// Collection of all calendars (base + "user" based).
        /// </summary>
        public virtual ArrayList Calendars
        {
            get
            {
                return m_calendars;
            }

            set
            {
                this.m_calendars = value;
            }
        }

        /// <summary>
        /// Global project header settings for the file.
        /// </summary>
        public virtual ProjectHeader ProjectHeader
        {
            get
            {
                return m_projectHeader;
            }
        } 

        /// <summary>
        /// Collection of all resources.
        /// </summary>
        public virtual ArrayList AllResources
        {
            get
            {
                // The filter is an exact, case-sensitive name match, and the result is a fresh
                // list. The setter below always replaces the stored list, whether or not a filter
                // is active.
                if (FilterResourceName == string.Empty)
                {
                    return m_allResources;
                }
                else
                {
                    ArrayList result = new ArrayList();
                    foreach (Resource r in m_allResources)
                    {
                        if (r.Name == FilterResourceName)
                        {
                            result.Add(r);
                        }
                    }
                    return result;
                }
            }

            set 
            {
                m_allResources = value;
            }
        }

        /// <summary>
        /// Collection of all resource assignments.
        /// </summary>
        public virtual ArrayList AllResourceAssignments
        {
            get
            {
                return m_allResourceAssignments;
            }
        }

        /// <summary>
        /// Specifies the date format used for time in MS Project.
        /// </summary>
        internal virtual DateTimeFormatInfo TimeFormat
        {
            get
            {
                return m_timeFormat;
            }

            // The setter replaces the format object; InitBlockMPX resets it to Number.DATE_FORMAT.
            set
            {
                m_timeFormat = value;
            }
        }

        /// <summary>
        /// Specifies the date format used for date in MS Project.
        /// </summary>
        internal virtual DateTimeFormatInfo DateFormat
        {
            get
            {
                return m_dateFormat;
            }

            set
            {
                m_dateFormat = value;
            }
        }

        /// <summary>
        /// Specifies the currency format used in MS Project.
        /// </summary>
        public NumberFormatInfo CurrencyFormat
        {
            get 
            {
                return m_currencyFormat;
            }

            set
            {
                m_currencyFormat = value;               
            }
        }

        internal virtual bool IgnoreCurrencyThousandsSeparator
        {
            get
            {
                return m_ignoreCurrencyThousandsSeparator;
            }

            set
            {
                this.m_ignoreCurrencyThousandsSeparator = value;
            }
        }

        #endregion

        #region Misc Private Methods

        /// <summary>
        /// Counts the stored child-task list directly; no filter is applied.
        /// </summary>
        internal virtual int ChildTaskCount
        {
            get
            {
                return m_childTasks.Count;
            }
        }

        public virtual Options Options
        {
            get
            {
                return m_options;
            }

            set
            {
                m_options = value;
            }
        }

        #endregion

        #region Read Private Methods

        /// <summary>
        /// Queues the settings singletons in a fixed order: creation record, currency, defaults,
        /// date/time, project header. Calling it twice adds them twice, because ArrayList allows
        /// duplicates.
        /// </summary>
        private void configure()
        {
            m_records.Add(m_fileCreationRecord);
            m_records.Add(m_currencySettings);
            m_records.Add(m_defaultSettings);
            m_records.Add(m_dateTimeSettings);
            m_records.Add(m_projectHeader);
        }

        #endregion

        #region MPX Private Methods

        /// <summary>
        /// Read a MPXFile.
        /// </summary>
        /// <param name="mInputStream">A stream based in the MPX file.</param> 
        internal virtual void read(Stream mInputStream)
        {
            try
            {
                // The buffered wrapper allows a mark so the stream can be rewound after the header
                // bytes are inspected.
                BufferedStream iStream = new BufferedStream(mInputStream);
                StreamReader tmp1 = null;
                
                sbyte[] tmp = new sbyte[4];

                // The first byte is read before the mark is set, so the mark is taken at offset 1.
                tmp[0] = (sbyte)iStream.ReadByte();


                SupportClass.BufferedStreamManager.manager.MarkPosition(1024, iStream);
                tmp[1] = (sbyte)iStream.ReadByte();
                tmp[2] = (sbyte)iStream.ReadByte();
                tmp[3] = (sbyte)iStream.ReadByte();

                // The first three bytes must match the fixed MPX signature; otherwise the file is
                // rejected with a localized error before any record is parsed.
                if (tmp[0] != 0x4D || tmp[1] != 0x50 || tmp[2] != 0x58)
                {
                    throw new MPXException(this.Lang.ValueForKeyNewLine("kException_InvalidFile"));
                }

                // The fourth header byte is the field delimiter for the rest of the file. It is
                // stored before the tokenizer is created and is then copied into the tokenizer.
                Delimiter = (char)tmp[3];
                // Position is reset from the mark taken after the first byte, so the reader starts
                // from there rather than from offset 0.
                iStream.Position = SupportClass.BufferedStreamManager.manager.ResetMark(iStream);
                tmp1 = new StreamReader(iStream);
                

                Tokenizer tokenizer = new Tokenizer(tmp1);
                tokenizer.Delimiter = m_delimiter;
                // The first record is always treated as the file creation record (number 999),
                // whatever number it carries.
                add("999", new Record(this, tokenizer));

                // Each following record supplies its own number. A null number marks the end of
                // input, and only then is updateStructure run over everything read.
                while (true)
                {
                    Record tmpRecord = new Record(this, tokenizer);

                    string block = tmpRecord.RecordNumber;

                    if (block == null)
                    {
                        break;
                    }

                    add(block, tmpRecord);
                }

                updateStructure();
            }
            catch (System.IO.IOException ex)
            {
                // Only IOException is translated. MPXException from add, and parse errors such as
                // a non-numeric record number, propagate unchanged.
                throw new MPXException(this.Lang.ValueForKeyNewLine("kException_ErrReading"), ex);
            }
        }

        /// <summary>
        /// Read a MPX file.
        /// </summary>
        /// <param name="file">Fully qualified path to a MPX file.</param> 
        internal virtual void read(string file)
        {
            try
            {
                // Opening the file happens inside the try block, so a missing file or an access
                // failure surfaces as MPXException with the reading-error message.
                System.IO.FileStream fis = new FileStream(file, FileMode.Open, FileAccess.Read);
                read(fis);
                fis.Close();
            }
            catch (System.IO.IOException ex)
            {
                throw new MPXException(this.Lang.ValueForKeyNewLine("kException_ErrReading"), ex);
            }
        }

        /// <summary>
        /// Read a MPX file.
        /// </summary>
        /// <param name="file">A file object representing to a MPX file.</param> 
        internal virtual void read(FileInfo file)
        {
            try
            {
                // Same flow as the string overload, using the FileInfo's full path.
                System.IO.FileStream fis = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                read(fis);
                fis.Close();
            }
            catch (System.IO.IOException ex)
            {
                throw new MPXException(this.Lang.ValueForKeyNewLine("kException_ErrReading"), ex);
            }
        }

        private MPXRecord add(int recordNumber)
        {
            // Registers a record number with no field data, by way of the shared empty record.
            return add(recordNumber.ToString(), Record.EMPTY_RECORD);
        }


        private MPXRecord add(string recordNumber, Record record)
        {
            MPXRecord ret = null;
            // int.Parse throws FormatException for non-numeric record numbers. Negative numbers
            // fall into the first branch and reach the default case.
            var switchTmp = int.Parse(recordNumber);
            if (switchTmp <= 45)
            {
                switch (switchTmp)
                {
                    case 0:
                        // Comment records are new objects each time and are kept in m_records in
                        // file order.
                        ret = new Comments(this, record);
                        m_records.Add(ret);
                        break;

                    case 10:
                        // Numbers 10, 11, 12 and 45 update the single settings instance in place.
                        // A repeated record overwrites the earlier values instead of adding a
                        // second object.
                        m_currencySettings.update(record);
                        ret = m_currencySettings;
                        break;

                    case 11:
                        m_defaultSettings.update(record);
                        ret = m_defaultSettings;
                        break;

                    case 12:
                        m_dateTimeSettings.update(record);
                        ret = m_dateTimeSettings;
                        break;

                    case 45:
                        m_projectHeader.update(record);
                        ret = m_projectHeader;
                        break;

                    default:
                        // Any number from 0 to 45 other than 0, 10, 11, 12 and 45 is rejected.
                        throw new MPXException(this.Lang.ValueForKeyNewLine("kException_InvalidRecord"));
                }
            }
            else if (switchTmp == 76)
            {
                // A workgroup record attaches to the assignment read most recently. If none has
                // been read, it is ignored and null is returned.
                if (m_lastResourceAssignment != null)
                {
                    ret = m_lastResourceAssignment.addWorkgroupAssignment(record);
                }
            }
            else if (switchTmp == 80)
            {
                // Once 500 project-name records (or 500 DDE/OLE records below) have been accepted,
                // further ones are dropped without error and null is returned.
                if (m_projectNames < MAX_PROJECT_NAMES)
                {
                    ret = new ProjectNames(this, record);
                    m_records.Add(ret);
                    m_projectNames++;
                }
            }
            else if (switchTmp == 81)
            {
                if (m_ddeOleClientLinks < MAX_DDE_OLE)
                {
                    ret = new DdeOleClientLinks(this, record);
                    m_records.Add(ret);
                    m_ddeOleClientLinks++;
                }
            }
            else if (switchTmp == 999)
            {
                // The creation record is a singleton whose values are replaced rather than updated
                // field by field.
                ret = FileCreationRecord;
                ((FileCreationRecord)ret).Values = record;
            }
            else
            {
                throw new MPXException(this.Lang.ValueForKeyNewLine("kException_InvalidRecord"));
            }

            return ret;
        }

        internal Task addTask(Task _ParentTask)
        {
            // The new task is appended to the unfiltered list. It is not registered in TasksIDs or
            // TasksUniqueIDs; InitTask does that when called through addInitTask.
            Task retVal = new Task(this, _ParentTask);
            m_allTasks.Add(retVal);

            return retVal;
        }

        internal Task insertTask(Task _ParentTask, int index)
        {
            Task retVal = new Task(this, _ParentTask);
            // ArrayList.Insert throws if index is greater than the current count. The index refers
            // to the unfiltered list, not to a filtered AllTasks view.
            m_allTasks.Insert(index, retVal);

            return retVal;
        }
        #endregion

        /// <summary>
        /// Returns the largest key in TasksUniqueIDs plus one, so gaps are never reused and an
        /// empty map yields 1. Example: keys {0, 3, 7} give 8.
        /// </summary>
        private int GetNextUniqueID()
        {
            int id = 0;

            foreach (int uniqueid in TasksUniqueIDs.Keys)
            {
                if (uniqueid > id)
                    id = uniqueid;
            }

            id++;

            return id;
        }

        #region XmlMethods
        /// <summary>
        /// Same max-plus-one rule over the stored resources' UniqueID; with no resources the result
        /// is 1.
        /// </summary>
        private int GetNextResourceUniqueID()
        {
            int id = 0;

            foreach (Resource r in m_allResources)
            {
                if (r.UniqueID > id)
                    id = r.UniqueID;
            }

            id++;

            return id;
        }

        /// <summary>
        /// The largest ID is searched in all tasks, including rows hidden by a resource filter.
        /// </summary>
        private int GetNextID()
        {
            int id = 0;

            foreach (Task task in m_allTasks)
            {
                if (task.ID > id)
                    id = task.ID;
            }

            id++;

            return id;
        }
        #endregion

        #region CreateTask
        /// <summary>
        /// The task is created first and then numbered and registered by InitTask.
        /// </summary>
        public Task addInitTask()
        {
            Task retVal = addTask();
            InitTask(retVal);

            return retVal;
        }

        /// <summary>
        /// Inserts a task at a list position, then opens a gap at myID: every other task in
        /// AllTasks whose VisibleID is at least myID moves up by one in both ID and VisibleID. The
        /// new task then takes myVID for both values.
        /// </summary>
        public Task addInitTask(int index, int myID, int myVID, Dictionary<int, int> assoc)
        {            
            Task retVal = insertTask(index);
            InitTask(retVal);
            
            foreach (Task t in AllTasks)
            {
                if (t.VisibleID >= myID && t.UniqueID != retVal.UniqueID)
                {
                    if (assoc != null)
                    {
                        // assoc maps task UniqueIDs to UniqueIDs. Iterating a snapshot (ToList)
                        // allows the dictionary to be changed inside the loop. Example: entry 5
                        // maps to 9 and the shifted task has UniqueID 5; the entry becomes 6 maps
                        // to 9. An entry whose value is 5 becomes that key mapped to 6. A value
                        // already stored under the new key is overwritten.
                        foreach (KeyValuePair<int, int> kvp in assoc.ToList())
                        {
                            if (kvp.Key == t.UniqueID)
                            {
                                assoc[t.UniqueID + 1] = kvp.Value;
                                assoc.Remove(kvp.Key);
                            }
                            if (kvp.Value == t.UniqueID)
                            {
                                assoc[kvp.Key] = t.UniqueID + 1;    //in key will be replaced successor UID
                            }
                        }
                    }
                    t.ID += 1;                    
                    t.VisibleID += 1;
                }
            }
            retVal.VisibleID = retVal.ID = myVID;
            
            // TasksIDs is rewritten from each task's current ID. Keys are overwritten, never
            // removed, so the lookup only stays consistent if the renumbered IDs cover the old
            // ones.
            foreach (Task task in AllTasks)
            {
                TasksIDs[task.ID] = task;                
            }

            return retVal;
        }
        #endregion

        #region MoveTask
        public void MoveDownTask(Task taskToMove)
        {
            // The exception's parameter name does not match the argument name taskToMove.
            if (taskToMove == null)
                throw new ArgumentNullException("task");
            
            int putId = Int32.MinValue;
            
            Task successor = null;

            // A breadth-first walk over the moved task and all its descendants finds the highest
            // ID in the block. The row after it is the successor the block swaps with. Example:
            // task 4 with children 5 and 6 gives putId 7.
            Queue<Task> _tmp = new Queue<Task>();
            _tmp.Enqueue(taskToMove);

            Task t;
            while (_tmp.Count > 0)
            {
                t = _tmp.Dequeue();

                if (putId < t.ID)
                    putId = t.ID;

                if (t.ChildTasks != null)
                    foreach (Task clT in t.ChildTasks)
                        _tmp.Enqueue(clT);

            }

            putId += 1;

            List<Task> toReCalc = new List<Task>();

            // The lookup happens only for putId from 1 to TasksIDs.Count - 1. The non-generic
            // SortedList indexer returns null for a missing key, and a null successor makes the
            // method a no-op apart from the recalculation step.
            if (putId > 0 && putId < TasksIDs.Count)
                successor = TasksIDs[putId] as Task;

            if(successor != null)
            {                    
                // The task leaves its old parent. If that parent has no children left, it stops
                // being a summary; otherwise it is queued so its totals can be recomputed.
                if (taskToMove.ParentTask != null && taskToMove.ParentTask.ChildTasks != null)
                {                     
                    taskToMove.ParentTask.ChildTasks.Remove(taskToMove);
                    if (taskToMove.ParentTask.ChildTasks.Count > 0)
                    {
                        toReCalc.Add(taskToMove.ParentTask);
                    }
                    else
                    {
                        taskToMove.ParentTask.Summary.Bool = false;
                    }
                }
                taskToMove.ParentTask = null;
                // A summary successor takes the moved task as its first child. Otherwise the task
                // joins the successor's parent as its last child. If the successor has no parent,
                // the task stays top-level with ParentTask null.
                if (successor.Summary.Bool)
                {   
                    successor.ChildTasks.Insert(0, taskToMove);
                    taskToMove.ParentTask = successor;
                    toReCalc.Add(successor);
                }
                else if (successor.ParentTask != null && successor.ParentTask.ChildTasks != null)
                {   
                    successor.ParentTask.ChildTasks.Add(taskToMove);
                    taskToMove.ParentTask = successor.ParentTask;
                    toReCalc.Add(successor.ParentTask);
                }                  

                // Every task in the moved block gains one in ID and VisibleID, and the successor
                // loses one for each of them. Example: block 4, 5, 6 with successor 7 becomes 5,
                // 6, 7 with the successor at 4. Descendants of the successor are not renumbered
                // here.
                _tmp = new Queue<Task>();
                _tmp.Enqueue(taskToMove);
                while (_tmp.Count > 0)
                {
                    t = _tmp.Dequeue();
                    if (t.ChildTasks != null)
                        foreach (Task clT in t.ChildTasks)
                            _tmp.Enqueue(clT);

                    t.ID += 1;
                    t.VisibleID += 1;

                    successor.ID -= 1;
                    successor.VisibleID -= 1;
                }

                // The ID lookup is refreshed from the renumbered tasks so later moves find their
                // neighbours.
                foreach (Task task in AllTasks)
                {
                    TasksIDs[task.ID] = task;
                }
                // // Links
                if (((successor.Predecessors != null && successor.Predecessors.Count > 0)
                    && successor.Predecessors.Contains(taskToMove))
                    || ((successor.Successors != null && successor.Successors.Count > 0)))
                {
                    // If the successor is linked and either depends on the moved task or has
                    // successors of its own, the two tasks swap places in the dependency chain.
                    // Their direct link is removed, the moved task's predecessors are passed to
                    // the successor, and the successor's successors are passed to the moved task.
                    // Finally the successor is linked before the moved task.
                    if (successor.Predecessors != null && successor.Predecessors.Contains(taskToMove))
                        this.UnlinkTasks(taskToMove, successor);

                    if (successor.Predecessors != null)
                    {
                        // Related tasks are copied into a list first, so that the loop does not
                        // enumerate a relation collection that UnlinkTasks or LinkTasks may
                        // change.
                        List<Task> spPred = new List<Task>();
                        foreach (MPPRelation rel in successor.Predecessors)
                        {
                            spPred.Add(rel.RelTask);
                        }
                        foreach (Task t1 in spPred)
                        {
                            this.UnlinkTasks(t1, successor);
                        }
                    }

                    if (taskToMove.Predecessors != null)
                    {
                        List<Task> tmPred = new List<Task>();
                        foreach (MPPRelation rel in taskToMove.Predecessors)
                        {
                            tmPred.Add(rel.RelTask);
                        }
                        foreach (Task t1 in tmPred)
                        {
                            this.UnlinkTasks(t1, taskToMove);
                            this.LinkTasks(t1, successor);
                        }
                    }
                    if (taskToMove.Successors != null)
                    {
                        List<Task> tmSuc = new List<Task>();
                        foreach (MPPRelation rel in taskToMove.Successors)
                        {
                            tmSuc.Add(rel.RelTask);
                        }
                        foreach (Task t1 in tmSuc)
                        {
                            this.UnlinkTasks(taskToMove, t1);
                        }
                    }
                    if (successor.Successors != null)
                    {
                        List<Task> spSuc = new List<Task>();
                        foreach (MPPRelation rel in successor.Successors)
                        {
                            spSuc.Add(rel.RelTask);
                        }
                        foreach (Task t1 in spSuc)
                        {
                            this.UnlinkTasks(successor, t1);
                            this.LinkTasks(taskToMove, t1);
                        }
                    }
                    this.LinkTasks(successor, taskToMove);
                }
            }
            if (toReCalc.Count > 0)
            {
                // Summaries are sorted by descending OutlineLevel so inner summaries are
                // recomputed before the outer ones whose totals depend on them.
                toReCalc.Sort(delegate(Task a, Task b)
                {
                        return b.OutlineLevel.CompareTo(a.OutlineLevel);
                });
                foreach (Task summary in toReCalc)
                {
                    // Dates, percent complete, work and cost are recomputed in this order for each
                    // affected summary.
                    CalculateNewStartFinishForSummary(summary);
                    CalculateNewPercentCompleteForSummary(summary);
                    CalculateWorkForSummary(summary);
                    CalculateCostForSummary(summary);
                }
            }
        }

        public void MoveUpTask(Task taskToMove)
        {
            if (taskToMove == null)
                throw new ArgumentNullException("task");

            // The neighbour is the row directly above the moved task. The range check and null
            // handling are the same as in MoveDownTask.
            int putId = taskToMove.ID - 1;

            Task predcessor = null;

            List<Task> toReCalc = new List<Task>();

            if (putId > 0 && putId < TasksIDs.Count)
                predcessor = TasksIDs[putId] as Task;

            if (predcessor != null)
            {

                // The task is reparented only when the neighbour has a different parent. It then
                // becomes the last child of the neighbour's parent, or top-level if that parent is
                // null. Its old parent loses its summary flag if left without children.
                if (taskToMove.ParentTask != predcessor.ParentTask)
                {
                    if (taskToMove.ParentTask != null && taskToMove.ParentTask.ChildTasks != null)
                    {
                        taskToMove.ParentTask.ChildTasks.Remove(taskToMove);
                        if (taskToMove.ParentTask.ChildTasks.Count > 0)
                        {
                            toReCalc.Add(taskToMove.ParentTask);
                        }
                        else
                        {
                            taskToMove.ParentTask.Summary.Bool = false;
                        }
                    }
                    taskToMove.ParentTask = null;
                    if (predcessor.ParentTask != null && predcessor.ParentTask.ChildTasks != null)
                    {
                        predcessor.ParentTask.ChildTasks.Add(taskToMove);
                        taskToMove.ParentTask = predcessor.ParentTask;
                        toReCalc.Add(predcessor.ParentTask);
                    }
                }

                // Each task in the moved block loses one in ID and VisibleID, and the neighbour
                // gains one for each of them. Example: task 5 with child 6 and neighbour 4 becomes
                // 4 and 5, with the neighbour at 6.
                Queue<Task> _tmp = new Queue<Task>();
                _tmp.Enqueue(taskToMove);

                Task t;
                while (_tmp.Count > 0)
                {
                    t = _tmp.Dequeue();
                    if(t.ChildTasks != null)
                        foreach (Task clT in t.ChildTasks)
                            _tmp.Enqueue(clT);

                    t.ID -= 1;
                    t.VisibleID -= 1;
                    
                    predcessor.ID += 1;
                    predcessor.VisibleID += 1;
                }

                foreach (Task task in AllTasks)
                {
                    TasksIDs[task.ID] = task;
                }

                // // Links

                if (((predcessor.Successors != null && predcessor.Successors.Count > 0)
                    && predcessor.Successors.Contains(taskToMove))                    
                    ||((predcessor.Predecessors != null) && (predcessor.Predecessors.Count > 0)))
                {
                    // Mirror of the link swap in MoveDownTask. The moved task takes over the
                    // neighbour's predecessors and drops its own, and the neighbour takes over the
                    // moved task's successors and drops its own. Finally the moved task is linked
                    // before the neighbour.
                    if (predcessor.Successors != null && predcessor.Successors.Contains(taskToMove))
                        this.UnlinkTasks(predcessor, taskToMove);


                    if (taskToMove.Predecessors != null)
                    {
                        List<Task> tmPred = new List<Task>();
                        foreach (MPPRelation rel in taskToMove.Predecessors)
                        {
                            tmPred.Add(rel.RelTask);
                        }
                        foreach (Task t1 in tmPred)
                        {
                            this.UnlinkTasks(t1, taskToMove);
                        }
                    }

                    if (predcessor.Predecessors != null)
                    {
                        List<Task> prPred = new List<Task>();
                        foreach (MPPRelation rel in predcessor.Predecessors)
                        {
                            prPred.Add(rel.RelTask);
                        }
                        foreach (Task t1 in prPred)
                        {
                            this.UnlinkTasks(t1, predcessor);
                            this.LinkTasks(t1, taskToMove);
                        }
                    }

                    if (predcessor.Successors != null)
                    {
                        List<Task> spSuc = new List<Task>();
                        foreach (MPPRelation rel in predcessor.Successors)
                        {
                            spSuc.Add(rel.RelTask);
                        }
                        foreach (Task t1 in spSuc)
                        {
                            this.UnlinkTasks(predcessor, t1);
                        }
                    }
                    if (taskToMove.Successors != null)
                    {
                        List<Task> tmSuc = new List<Task>();
                        foreach (MPPRelation rel in taskToMove.Successors)
                        {
                            tmSuc.Add(rel.RelTask);
                        }
                        foreach (Task t1 in tmSuc)
                        {
                            this.UnlinkTasks(taskToMove, t1);
                            this.LinkTasks(predcessor, t1);
                        }
                    }
                    this.LinkTasks(taskToMove, predcessor);
                }
            }
            if (toReCalc.Count > 0)
            {
                // Deepest summaries are recomputed first, as in MoveDownTask.
                toReCalc.Sort(delegate(Task a, Task b)
                {
                    return b.OutlineLevel.CompareTo(a.OutlineLevel);
                });
                foreach (Task t in toReCalc)
                {
                    CalculateNewStartFinishForSummary(t);
                    CalculateNewPercentCompleteForSummary(t);
                    CalculateWorkForSummary(t);
                    CalculateCostForSummary(t);
                }
            }
        }

        public void MoveUpResource(Resource resourceToMove)
        {
            // Resources are reordered only by swapping ID with the neighbour at ID - 1. If there
            // is no such resource, nothing changes. A null argument throws NullReferenceException
            // at the first line.
            int putId = resourceToMove.ID - 1;
            
            Resource predcessor = getResourceByID(putId);
            if(predcessor != null)
            {
                resourceToMove.ID -= 1;
                predcessor.ID += 1;
            }
        }

        public void MoveDownResource(Resource resourceToMove)
        {
            // Mirror of MoveUpResource: the resource swaps ID with the neighbour at ID + 1, if one
            // exists.
            int putId = resourceToMove.ID + 1;

            Resource predcessor = getResourceByID(putId);
            if (predcessor != null)
            {
                resourceToMove.ID += 1;
                predcessor.ID -= 1;
            }
        }
        #endregion
        
        #region localConstructInitItems
        public void InitTask(Task task)
        {
            // UniqueID and ID each come from the current maximum plus one, and VisibleID starts
            // equal to ID. Example: with a largest UniqueID of 12 and largest ID of 8, the task
            // gets UniqueID 13 and ID and VisibleID 9.
            task.UniqueID = GetNextUniqueID();
            if (task.UniqueID == 0)
            {
                task.UniqueID = GetNextUniqueID();
            }
            task.ID = GetNextID();
            task.VisibleID = task.ID;

            // Registration is skipped when a key is already taken, so an existing task under that
            // key is never replaced.
            if (!TasksUniqueIDs.ContainsKey(task.UniqueID))
                TasksUniqueIDs.Add(task.UniqueID, task);

            if (!TasksIDs.ContainsKey(task.ID))
                TasksIDs.Add(task.ID, task);

            // Field defaults are applied only after the task has its identifiers and is
            // registered.
            InitTaskFields(task);
        }
        #endregion 

        #endregion
    }
}
