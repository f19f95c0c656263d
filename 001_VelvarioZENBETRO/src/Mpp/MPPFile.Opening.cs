using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Opening a project file: the constructors, Reprocess, the choice of the reader by the file
    /// format named in CompObj, the password check, and the collections and lookups the readers
    /// and the viewers fill and read.
    /// </summary>
    public partial class MPPFile
    {
        /// <summary>Reports the load progress, in percent.</summary>
        public delegate void LoadProgressChangedDelegate(int e);

        /// <summary>The type handed to the constructor by LoadResourcePool for a pool file.</summary>
        internal const int RESOURCE_POOL_FILE = 53199;

        /// <summary>Folder of the program's data files (Views\start*.dat, Save.xml, ...).</summary>
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Folder of the user settings written by the viewers.</summary>
        public static string SettingsPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>When set, the view definitions of a file are not read (the standard edition).</summary>
        public static bool IsStandard;

        /// <summary>Task and resource unique IDs of a merged sub-project are moved by these amounts.</summary>
        internal int nSP_DelayStart = 100000;
        internal int nSP_DelayInc = 100000;

        private char m_delimiter = ',';
        private bool m_ignoreCurrencyThousandsSeparator;
        private string m_filterResourceName = string.Empty;
        private SortedList m_allTasksByUID = new SortedList();
        private SortedList m_resourcePoolColl = new SortedList();

        [NonSerialized]
        private RichTextBox m_rtf;

        /// <summary>The risk report's settings: the task field its third column shows.</summary>
        [Serializable]
        public class RiskSettings
        {
            public int RiskFieldId = TaskFieldConstants.Text1;
        }

        public RiskSettings RiskManagement = new RiskSettings();

        /// <summary>Number formats used by the MPX reader.</summary>
        internal static class Number
        {
            internal static DateTimeFormatInfo DATE_FORMAT
            {
                get { return (DateTimeFormatInfo)CultureInfo.InvariantCulture.DateTimeFormat.Clone(); }
            }

            internal static NumberFormatInfo CURRENCY_FORMAT
            {
                get { return (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone(); }
            }
        }

        #region Constructors

        /// <summary>An empty project, filled by the copy that SaveHPPToStream writes.</summary>
        public MPPFile()
        {
            InitFile("", null);
        }

        /// <summary>
        /// Prepares a file for reading; Reprocess reads it. A type of 53199 opens the file as a
        /// resource pool.
        /// </summary>
        public MPPFile(string path, int type, Lang lang)
        {
            m_fileType = type;
            mIsResourcePool = (type == RESOURCE_POOL_FILE);
            InitFile(path, lang);
        }

        /// <summary>
        /// Reads a second file at once: a sub-project or an external project. A sub-project does
        /// not read the view definitions.
        /// </summary>
        public MPPFile(string path, Lang lang, string password, bool isSubProject)
        {
            IsSubProject = isSubProject;
            InitFile(path, lang);
            PasswordProtection = password;
            Reprocess();
        }

        private void InitFile(string path, Lang lang)
        {
            _Lang = lang != null ? lang : new Lang();
            Path = path;
            mFileName = path;
            PasswordProtection = "";
            IsEditable = true;
            RootParentFile = null;
            InitCollections();
        }

        /// <summary>
        /// Empties everything a read fills, so that a file can be read again.
        /// </summary>
        private void InitCollections()
        {
            InitBlockMPX();
            configure();
            m_allTasksByUID = new SortedList();
            TasksUniqueIDs = new SortedList();
            TasksIDs = new SortedList();
            m_views = new Dictionary<string, ViewData>();
            m_tables = new ArrayList();
            m_filters = new ArrayList();
            m_groups = new ArrayList();
            m_reports = new SortedList();
            SubProjects = new SortedList();
            SubProjectsInfo = new SubprojectsInfo();
            m_ExternalTasks = new List<SubprojectInfo>();
            m_resourcePoolColl = new SortedList();
            ExternalLinkedTasks = new SortedList();
            Task_Custom_Fields = new SortedList();
            Resource_Custom_Fields = new SortedList();
            Task_Enterprise_Extra_Fields = new SortedList();
            Resource_Enterprise_Extra_Fields = new SortedList();
            CustomField.CreateCustomFields(this);
            Outline_Code = new OutlineCode();
            WBS_Code = new WBSCode();
            m_options = new Options(new byte[0]);
            ProjectSummaryRemoved = false;
            nSP_DelayCurrent = 0;
            IsTPDFinishDateCalculated = false;
        }

        #endregion

        #region Reading

        /// <summary>Reads (again) the file named at construction.</summary>
        public void Reprocess()
        {
            using (FileStream stream = new FileStream(mFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                Reprocess(stream);
            }
        }

        /// <summary>
        /// Reads a project from the stream: MS Project XML (.xml), MPX text, or an MS Project
        /// file, whose reader is chosen by the format that CompObj names.
        /// </summary>
        public void Reprocess(Stream stream)
        {
            InitCollections();
            RaiseLoadProgressChanged(1);

            byte[] head = new byte[8];
            long start = stream.CanSeek ? stream.Position : 0;
            int count = stream.Read(head, 0, head.Length);
            if (stream.CanSeek)
                stream.Position = start;
            else
            {
                MemoryStream copy = new MemoryStream();
                copy.Write(head, 0, count);
                stream.CopyTo(copy);
                copy.Position = 0;
                stream = copy;
            }

            bool isCompoundFile = count == 8 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0;
            if (!isCompoundFile && count >= 3 && head[0] == 'M' && head[1] == 'P' && head[2] == 'X')
            {
                read(stream);
            }
            else if (!isCompoundFile)
            {
                IsXML = true;
                if (!new XMLConvertor(this).Import(stream))
                    throw new MPXException(Lang.ValueForKeyNewLine("kException_InvalidFile"));
                updateStructure();
            }
            else
            {
                ReadProjectFile(stream);
                AddDefaultViews();
                updateStructure();
            }

            if (m_views.Count > 0)
            {
                if (DefaultViewName == null || !m_views.ContainsKey(DefaultViewName))
                    DefaultViewName = new List<string>(m_views.Keys)[0];
                ActiveViewData = m_views[DefaultViewName];
            }
            SetMetrics();
            ColumnTitles.SetFileColumns(this);
            RaiseLoadProgressChanged(100);
        }

        private void ReadProjectFile(Stream stream)
        {
            fs = new POIFSFileSystem(stream);
            DirectoryEntry root = fs.Root;
            CompObj compObj = new CompObj(new DocumentInputStream((DocumentEntry)root.getEntry("\u0001CompObj")));
            string format = compObj.FileFormat;
            // "Microsoft Project 9.0", "Microsoft.Project 14.0", "Microsoft.Project 15.0", ...
            int version = ApplicationVersion(compObj.ApplicationName);
            IsFrom2010 = version >= 14;
            IsFrom2013 = version >= 15;

            CheckPassword(root, format);

            if (format.StartsWith("MSProject.MPP8") || format.StartsWith("MSProject.MPT8") || format.StartsWith("MSProject.GLOBAL8"))
            {
                IsGlobal = format.StartsWith("MSProject.GLOBAL");
                new MPP8File(this).process(this, root);
            }
            else if (format.StartsWith("MSProject.MPP9") || format.StartsWith("MSProject.MPT9") || format.StartsWith("MSProject.GLOBAL9"))
            {
                IsGlobal = format.StartsWith("MSProject.GLOBAL");
                new MPP9File(this).process(this, root);
            }
            else if (format.StartsWith("MSProject.MPP12") || format.StartsWith("MSProject.MPT12") || format.StartsWith("MSProject.GLOBAL12"))
            {
                IsGlobal = format.StartsWith("MSProject.GLOBAL");
                new MPP12File(this).process(this, root);
            }
            else if (format.StartsWith("MSProject.MPP14") || format.StartsWith("MSProject.MPT14") || format.StartsWith("MSProject.GLOBAL14"))
            {
                IsGlobal = format.StartsWith("MSProject.GLOBAL");
                new MPP14File(this).process(this, root);
            }
            else
            {
                throw new MPXException(Lang.ValueForKeyNewLine("kException_InvalidFile"));
            }
        }

        private static int ApplicationVersion(string applicationName)
        {
            int version = 0;
            if (applicationName != null)
            {
                string[] words = applicationName.Split(' ');
                string number = words[words.Length - 1];
                int dot = number.IndexOf('.');
                int.TryParse(dot < 0 ? number : number.Substring(0, dot), out version);
            }
            return version;
        }

        /// <summary>
        /// Refuses a protected file without its password or with a wrong one, and sets up Pass,
        /// which decrypts the blocks of a protected file. Files of Project 2000-2003 keep the
        /// password masked in the properties and XOR their fixed data with one byte; later files
        /// check it by SHA-1 (2007) or by the encryption XML header (2010 and later).
        /// </summary>
        private void CheckPassword(DirectoryEntry root, string format)
        {
            bool isMPP14 = format.StartsWith("MSProject.MPP14") || format.StartsWith("MSProject.MPT14") || format.StartsWith("MSProject.GLOBAL14");
            FileProps props = new FileProps(root, format);
            string password = PasswordProtection == null ? "" : PasswordProtection;
            MPPPassProtection98 pass98 = new MPPPassProtection98(props.PasswordFlag, props.PassProtectedData, props.WriteReservationData);
            if (!pass98.IsPasswordProtected)
            {
                Pass = new MPPPassProtection(0, null, null, "", root, isMPP14);
                return;
            }
            if (password.Length == 0)
                throw new MPPPasswordException(MPXException.INVALID_PASSWORD_PROTECTED, mFileName);

            if (pass98.Matches(password, props.EncryptionCode))
            {
                Pass = new MPPPassProtection(0, null, null, "", root, isMPP14);
                Pass.UseXorKey((byte)~props.EncryptionCode, password);
                return;
            }
            Pass = new MPPPassProtection(props.PasswordFlag, props.PassProtectedData, props.WriteReservationData, password, root, isMPP14);
            if (Pass.PasswordProtection != password)
                throw new MPPPasswordException(MPPPasswordException.INCORRECT_PASSWORD, mFileName);
        }

        /// <summary>Runs the steps that follow the reading of a project from a database or server.</summary>
        internal void PostProcessing()
        {
            AddDefaultViews();
            updateStructure();
            SetMetrics();
            ColumnTitles.SetFileColumns(this);
        }

        /// <summary>
        /// Gives a project from a source that holds no view definitions (MS Project XML, a
        /// database, Project Server) the standard views that an XML file's dashboard can name,
        /// each on the Entry table of its items, with the stock text styles and, for the Gantt
        /// charts, the standard bars and the layout a file's view has when its layout data is
        /// missing (linked bars, bar height index 3, splits shown). A project that has views keeps
        /// them. Every project gets, for tasks and for resources, the standard filter and group
        /// that select and group nothing where it holds no such filter or group (Project 98 files
        /// have no groups and their filters are not read; the 2010 files hold only the filters
        /// their views use): a view whose filter or group is not found takes them (ViewData.SetRel).
        /// </summary>
        internal void AddDefaultViews()
        {
            string[] keys = { "kView_Task_Sheet", "kView_Gantt_Chart", "kView_Tracking_Gantt", "kView_Task_Usage", "kView_Calendar", "kView_Network_Diagram",
                "kView_Resource_Sheet", "kView_Resource_Usage", "kView_Resource_Graph", "kView_Team_Planner" };
            ScreenTypes[] screens = { ScreenTypes.TASK_SHEET, ScreenTypes.GANTT_CHART, ScreenTypes.GANTT_CHART, ScreenTypes.TASK_USAGE, ScreenTypes.CALENDAR, ScreenTypes.NETWORK_DIAGRAM,
                ScreenTypes.RESOURCE_SHEET, ScreenTypes.RESOURCE_USAGE, ScreenTypes.RESOURCE_GRAPH, ScreenTypes.TEAM_PLANNER };
            bool addViews = m_views.Count == 0;
            for (int i = 0; addViews && i < keys.Length; i++)
            {
                ViewData view = new ViewData();
                view.Name = Lang.ValueForKey(keys[i]);
                view.ScreenType = screens[i];
                view.ItemsType = i < 6 ? ClassType.TASK : ClassType.RESOURCE;
                view.ShowInMenu = true;
                view.TextStyles = new TextStyle[17];
                for (int j = 0; j < view.TextStyles.Length; j++)
                    view.TextStyles[j] = new TextStyle();
                if (screens[i] == ScreenTypes.GANTT_CHART)
                {
                    view.BarStyles = StandardGanttBars();
                    view.GLayout.LinkType = LinkTypeEnum.LShaped;
                    view.GLayout.BarHeight = 3;
                    view.GLayout.ShowSplit = true;
                }
                addView(view);
            }
            foreach (ClassType type in new ClassType[] { ClassType.TASK, ClassType.RESOURCE })
            {
                if (addViews)
                {
                    Table table = new Table("Entry", type == ClassType.RESOURCE, Lang);
                    table.Name = Lang.ValueForKey("kTable_Entry");
                    table.ShowInMenu = true;
                    addTable(table);
                }
                bool hasFilter = false, hasGroup = false;
                foreach (Filter f in m_filters)
                    hasFilter |= f.Type == type && f.Rows.Count == 0;
                foreach (Group g in m_groups)
                    hasGroup |= g.Type == type && g.Rows.Count == 0;
                if (!hasFilter)
                {
                    Filter filter = new Filter();
                    filter.Type = type;
                    filter.Name = Lang.ValueForKey(type == ClassType.TASK ? "kFRMFilter_Filters_AllTasks" : "kFRMFilter_Filters_AllResources");
                    filter.ShowInMenu = true;
                    addFilter(filter);
                }
                if (!hasGroup)
                {
                    Group group = new Group();
                    group.Type = type;
                    group.Name = "No Group";
                    group.ShowInMenu = true;
                    addGroup(group);
                }
            }
        }

        /// <summary>
        /// The standard bars of a Gantt chart, as a project file's Gantt Chart holds them: each
        /// style's start, middle and end shape, type or pattern and colour, its right-hand text
        /// field, the tasks it is shown for, its row, the fields it is drawn from and to, and its
        /// bar type.
        /// </summary>
        private static ArrayList StandardGanttBars()
        {
            const int none = 65535;
            long normal = BarStyleGanttChart.TYPE_NORMAL;
            ArrayList bars = new ArrayList();
            bars.Add(new BarStyleGanttChart(0, 0, 0, 1, 3, 5, 0, 0, 0, none, 49, none, none, none, "Task", normal, 0, 35, 36, 1));
            bars.Add(new BarStyleGanttChart(0, 0, 0, 7, 8, 5, 0, 0, 0, none, none, none, none, none, "Split", BarStyleGanttChart.TYPE_SPLIT | normal, 0, 35, 36, 2));
            bars.Add(new BarStyleGanttChart(0, 0, 0, 3, 1, 0, 0, 0, 0, none, none, none, none, none, "Progress", normal, 0, 41, 119, 3));
            bars.Add(new BarStyleGanttChart(3, 0, 0, 0, 1, 0, 0, 0, 0, none, 35, none, none, none, "Milestone", BarStyleGanttChart.TYPE_MILESTONE, 0, 35, 35, 4));
            bars.Add(new BarStyleGanttChart(2, 0, 0, 2, 1, 0, 2, 0, 0, none, none, none, none, none, "Summary", BarStyleGanttChart.TYPE_SUMMARY, 0, 35, 36, 5));
            bars.Add(new BarStyleGanttChart(2, 0, 14, 2, 1, 14, 2, 0, 14, none, none, none, none, none, "Project Summary", BarStyleGanttChart.TYPE_PROJECT_SUMMARY, 0, 35, 36, 6));
            return bars;
        }

        /// <summary>Computes the drawing metrics of every task.</summary>
        public void SetMetrics()
        {
            foreach (Task task in m_allTasks)
                SetMetricsForTask(task);
        }

        /// <summary>Releases the file and the lookups of a project that is no longer shown.</summary>
        public void Dispose()
        {
            if (lockedFileStream != null)
            {
                lockedFileStream.Close();
                lockedFileStream = null;
            }
            fs = null;
            if (m_rtf != null)
            {
                m_rtf.Dispose();
                m_rtf = null;
            }
        }

        #endregion

        #region Properties

        public Lang Lang
        {
            get { return _Lang; }
            set { _Lang = value; }
        }

        public Dictionary<string, ViewData> Views
        {
            get { return m_views; }
        }

        public ArrayList Tables
        {
            get { return m_tables; }
        }

        public ArrayList Filters
        {
            get { return m_filters; }
        }

        public ArrayList Groups
        {
            get { return m_groups; }
        }

        /// <summary>The project fields a page header or footer can show (MPPFields.HF_TASKS).</summary>
        public string[] TaskFields
        {
            get { return MPPFields.HF_TASKS; }
        }

        /// <summary>Every task read from the file, by unique ID.</summary>
        internal SortedList allTasks
        {
            get { return m_allTasksByUID; }
        }

        /// <summary>The file name without its folder and extension: the Project field of the tasks.</summary>
        public string Project
        {
            get { return string.IsNullOrEmpty(mFileName) ? "" : System.IO.Path.GetFileNameWithoutExtension(mFileName); }
        }

        /// <summary>The full path of the file.</summary>
        public string ProjectPath
        {
            get { return string.IsNullOrEmpty(mFileName) ? "" : System.IO.Path.GetFullPath(mFileName); }
        }

        /// <summary>Shows only the tasks of this resource (and their summaries); empty shows all.</summary>
        public string FilterResourceName
        {
            get { return m_filterResourceName; }
            set { m_filterResourceName = value == null ? string.Empty : value; }
        }

        public bool IsResourcePool
        {
            get { return mIsResourcePool; }
            set { mIsResourcePool = value; }
        }

        public bool HasResourcePool
        {
            get { return mHasResourcePool; }
            set { mHasResourcePool = value; }
        }

        public ResourcePoolInfo ResourcePool
        {
            get { return mResourcePool; }
            set { mResourcePool = value; }
        }

        /// <summary>The sharer files listed by a resource pool, by position.</summary>
        public SortedList ResourcePoolColl
        {
            get { return m_resourcePoolColl; }
        }

        /// <summary>Resources of a sub-project that match one of this project merge with it.</summary>
        public bool MergeResources
        {
            get { return mRU_MergeResources; }
            set { mRU_MergeResources = value; }
        }

        /// <summary>The projects that external tasks of this project belong to.</summary>
        public List<SubprojectInfo> ExternalTasks
        {
            get { return m_ExternalTasks; }
        }

        public ColumnRelationship ColumnRelationship
        {
            get { return ColumnRelationship.Instance; }
        }

        /// <summary>Converts rich-text notes; made on first use.</summary>
        private RichTextBox _rtf
        {
            get
            {
                if (m_rtf == null)
                    m_rtf = new RichTextBox();
                return m_rtf;
            }
            set { m_rtf = value; }
        }

        #endregion

        #region Lookups

        public Task getTaskByUniqueID(int uniqueID)
        {
            return TasksUniqueIDs == null ? null : (Task)TasksUniqueIDs[uniqueID];
        }

        public Task getTaskByID(int id)
        {
            return TasksIDs == null ? null : (Task)TasksIDs[id];
        }

        public Task GetTaskById(int id)
        {
            return getTaskByID(id);
        }

        public Resource getResourceByUniqueID(int uniqueID)
        {
            foreach (Resource resource in m_allResources)
            {
                if (resource.UniqueID == uniqueID)
                    return resource;
            }
            return null;
        }

        public Resource getResourceByID(int id)
        {
            foreach (Resource resource in m_allResources)
            {
                if (resource.ID == id)
                    return resource;
            }
            return null;
        }

        public Resource getResourceByName(string name)
        {
            foreach (Resource resource in m_allResources)
            {
                if (resource.Name == name)
                    return resource;
            }
            return null;
        }

        public ResourceAssignment getAssignmentByUniqueID(int uniqueID)
        {
            foreach (ResourceAssignment assignment in m_allResourceAssignments)
            {
                if (assignment.AssignmentUniqueID == uniqueID)
                    return assignment;
            }
            return null;
        }

        public MPXCalendar getCalendarByUniqueID(int uniqueID)
        {
            foreach (MPXCalendar calendar in m_calendars)
            {
                if (calendar.UniqueID == uniqueID)
                    return calendar;
            }
            return getBaseCalendarByUniqueID(uniqueID);
        }

        public MPXCalendar getBaseCalendarByUniqueID(int uniqueID)
        {
            foreach (MPXCalendar calendar in m_baseCalendars)
            {
                if (calendar.UniqueID == uniqueID)
                    return calendar;
            }
            return null;
        }

        /// <summary>
        /// The base calendar of that name; else the first base calendar; a file without base
        /// calendars gets the default one.
        /// </summary>
        public MPXCalendar getBaseCalendar(string name)
        {
            foreach (MPXCalendar calendar in m_baseCalendars)
            {
                if (calendar.Name == name)
                    return calendar;
            }
            if (m_baseCalendars.Count > 0)
                return (MPXCalendar)m_baseCalendars[0];
            return addDefaultBaseCalendar();
        }

        /// <summary>The calendar that the project header names.</summary>
        public MPXCalendar GetProjectCalendar()
        {
            return getBaseCalendar(ProjectHeader.Calendar);
        }

        public static Task[] ToArrayOfTasks(ArrayList tasks)
        {
            Task[] result = new Task[tasks.Count];
            tasks.CopyTo(result);
            return result;
        }

        #endregion

        #region Adders

        internal Task addTask()
        {
            Task task = new Task(this);
            m_allTasks.Add(task);
            return task;
        }

        internal Task insertTask(int index)
        {
            Task task = new Task(this);
            m_allTasks.Insert(index, task);
            return task;
        }

        internal Resource addResource()
        {
            Resource resource = new Resource(this);
            m_allResources.Add(resource);
            return resource;
        }

        /// <summary>A new work resource with the next free unique ID and ID, as the editing grid adds it.</summary>
        public Resource addInitResource()
        {
            Resource resource = new Resource(this, true);
            resource.UniqueID = GetNextResourceUniqueID();
            int id = 0;
            foreach (Resource r in m_allResources)
                id = Math.Max(id, r.ID);
            resource.ID = id + 1;
            resource.Name = "";
            resource.ResourceCalendar = GetProjectCalendar();
            MPP9File.SetResourceDefaults(this, resource);
            m_allResources.Add(resource);
            return resource;
        }

        internal void addResourceAssignment(ResourceAssignment assignment)
        {
            m_allResourceAssignments.Add(assignment);
        }

        internal MPXCalendar addBaseCalendar()
        {
            MPXCalendar calendar = new MPXCalendar(this, -1);
            m_baseCalendars.Add(calendar);
            return calendar;
        }

        internal MPXCalendar addDefaultBaseCalendar()
        {
            MPXCalendar calendar = addBaseCalendar();
            calendar.addDefaultCalendarHours();
            return calendar;
        }

        internal MPXCalendar addResourceCalendar(int baseCalendarUniqueID)
        {
            return new MPXCalendar(this, baseCalendarUniqueID);
        }

        internal MPXCalendar addDefaultResourceCalendar(int baseCalendarUniqueID)
        {
            return new MPXCalendar(this, baseCalendarUniqueID);
        }

        /// <summary>A view whose name is taken already is not added again.</summary>
        internal void addView(ViewData view)
        {
            if (view != null && view.Name != null && !m_views.ContainsKey(view.Name))
                m_views.Add(view.Name, view);
        }

        internal void addTable(Table table)
        {
            m_tables.Add(table);
        }

        internal void addFilter(Filter filter)
        {
            m_filters.Add(filter);
        }

        internal void addGroup(Group group)
        {
            m_groups.Add(group);
        }

        #endregion
    }
}
