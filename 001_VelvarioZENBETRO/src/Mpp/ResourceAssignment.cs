using System;
using System.Collections;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The assignment of a resource to a task: its work, cost, dates, units and time-phased work.
    /// It belongs to its task (Task.ResourceAssignments) and to its resource
    /// (Resource.ResourceAssignments); the resource is found in the file by ResourceUniqueID.
    /// In the usage views an assignment is a row below its task or resource, and in the team
    /// planner a bar on its resource's row (DrawBar).
    /// </summary>
    [Serializable]
    public class ResourceAssignment
    {
        private MPPFile m_file;
        private Task m_task;
        private Resource m_resource;
        private int m_resourceUniqueID;

        /// <summary>The time-phased work the readers unpack, as stored in the file.</summary>
        public byte[] dataPast;

        public byte[] dataRemaining;

        /// <summary>Where the remaining work resumes; the remaining periods are counted from it.</summary>
        public DateTime resumeDate;

        /// <summary>
        /// An assignment of resource to task; used by the readers and by Task.addResourceAssignment.
        /// </summary>
        public ResourceAssignment(MPPFile file, Task task)
        {
            m_file = file;
            m_task = task;
            Init();
        }

        /// <summary>
        /// The row of a task shown under a resource when a view groups assignments.
        /// </summary>
        public ResourceAssignment(MPPFile file, Task task, Resource resource)
            : this(file, task)
        {
            SetResource(resource);
        }

        /// <summary>
        /// The unscheduled stand-in for a summary task in the team planner's rollup: only the task
        /// and the resource, without dates.
        /// </summary>
        public ResourceAssignment(Task task, Resource resource)
            : this(task.ParentFile, task)
        {
            SetResource(resource);
            AssignmentUniqueID = -1;
        }

        /// <summary>
        /// The rollup of an assignment to a summary task (the team planner at a higher outline
        /// level): the assignment's resource, dates, units and work under the summary task. The
        /// dates are copies, because overlapping rollups are merged by extending the finish.
        /// </summary>
        public ResourceAssignment(Task task, ResourceAssignment assignment)
            : this(task.ParentFile, task)
        {
            SetResource(assignment.Resource);
            ResourceID = assignment.ResourceID;
            AssignmentUniqueID = -1;
            Start = assignment.Start == null ? null : new MPPDate(m_file, assignment.Start.Date);
            Finish = assignment.Finish == null ? null : new MPPDate(m_file, assignment.Finish.Date);
            Units = assignment.Units;
            AssignmentPeakUnits = assignment.AssignmentPeakUnits;
            Work = assignment.Work;
            Cost = assignment.Cost;
            Calendar = assignment.Calendar;
        }

        private void Init()
        {
            TPDList = new AssignmentTPDCollection(this);
            Highlighted = new ArrayList();
            ParentItem = new Hashtable();
            Notes = "";
            NotesText = "";
        }

        private void SetResource(Resource resource)
        {
            m_resource = resource;
            if (resource != null)
            {
                m_resourceUniqueID = resource.UniqueID;
            }
        }

        public MPPFile ParentFile
        {
            get { return m_file; }
        }

        public Task Task
        {
            get { return m_task; }
        }

        public int TaskUniqueId
        {
            get { return m_task == null ? -1 : m_task.UniqueID; }
        }

        /// <summary>
        /// The assigned resource, looked up in the file by ResourceUniqueID; null when the task
        /// has no resource for this assignment.
        /// </summary>
        public Resource Resource
        {
            get
            {
                if (m_resource != null && m_resource.UniqueID == m_resourceUniqueID)
                {
                    return m_resource;
                }
                m_resource = null;
                if (m_file != null && m_file.AllResources != null)
                {
                    foreach (Resource resource in m_file.AllResources)
                    {
                        if (resource != null && resource.UniqueID == m_resourceUniqueID)
                        {
                            m_resource = resource;
                            break;
                        }
                    }
                }
                return m_resource;
            }
        }

        public int ResourceUniqueID
        {
            get { return m_resourceUniqueID; }
            set { m_resourceUniqueID = value; }
        }

        public int ResourceID { get; set; }

        public int AssignmentUniqueID { get; set; }

        public string TaskName
        {
            get { return m_task == null ? "" : m_task.Name; }
        }

        public string ResourceName
        {
            get { return Resource == null ? "" : Resource.Name; }
        }

        public MPPWork Work { get; set; }

        public MPPWork ActualWork { get; set; }

        public MPPWork BaselineWork { get; set; }

        public MPPWork RemainingWork { get; set; }

        public MPPWork OvertimeWork { get; set; }

        public MPPCost Cost { get; set; }

        public MPPCost ActualCost { get; set; }

        public MPPCost BaselineCost { get; set; }

        public MPPCost RemainingCost { get; set; }

        public MPPDate Start { get; set; }

        public MPPDate Finish { get; set; }

        public MPPDate ActualStart { get; set; }

        public MPPDate ActualFinish { get; set; }

        public MPPDate BaselineStart { get; set; }

        public MPPDate BaselineFinish { get; set; }

        public MPPDate Created { get; set; }

        /// <summary>The assignment units, 100 % being one full-time resource.</summary>
        public MPPPercent Units { get; set; }

        /// <summary>The highest units the assignment works at, in percent.</summary>
        public decimal AssignmentPeakUnits { get; set; }

        /// <summary>
        /// The resource's cost per use as this assignment incurs it: once for a material
        /// resource, once per started full-time unit for a work resource (200 % units pay it
        /// twice, 50 % once).
        /// </summary>
        public decimal CostPerUseCalculated
        {
            get
            {
                Resource resource = Resource;
                if (resource == null || resource.CostPerUse == null)
                {
                    return 0;
                }
                decimal uses = 1;
                if (resource.IsWork() && Units != null)
                {
                    uses = Math.Max(1, Math.Ceiling(Units.Percent / 100));
                }
                return resource.CostPerUse.Cost * uses;
            }
        }

        /// <summary>How long after the task's start the assignment starts.</summary>
        public MPPDuration Delay { get; set; }

        public MPPWorkContour WorkContour { get; set; }

        public MPPBool LinkedFields { get; set; }

        /// <summary>The calendar the time-phased work is laid out on.</summary>
        public MPXCalendar Calendar { get; set; }

        /// <summary>The notes as stored (RTF).</summary>
        public string Notes { get; set; }

        /// <summary>The notes as plain text.</summary>
        public string NotesText { get; set; }

        public AssignmentTPDCollection TPDList { get; set; }

        /// <summary>The time-phased lists a grouped row shares with the assignment it stands for.</summary>
        public ArrayList TimePhasedAssignments { get; set; }

        public ArrayList TimePhasedAssignmentsIntervals { get; set; }

        /// <summary>The row of the resource the team planner draws this assignment on, from 0.</summary>
        public int Row { get; set; }

        /// <summary>Filter highlighting, per view.</summary>
        public ArrayList Highlighted { get; private set; }

        /// <summary>The row each grouped view shows this assignment under, keyed by view name.</summary>
        public Hashtable ParentItem { get; set; }

        /// <summary>The workgroup fields of an MPX file (record 76).</summary>
        public MPXRecord WorkgroupFields { get; private set; }

        /// <summary>
        /// True when the assignment has no dates to place it on a timeline (the team planner lists
        /// it among the unscheduled tasks).
        /// </summary>
        public bool IsUnscheduled
        {
            get
            {
                return Start == null || Finish == null ||
                    Start.Date == DateTime.MinValue || Finish.Date == DateTime.MinValue;
            }
        }

        public MPXRecord addWorkgroupAssignment(Record record)
        {
            WorkgroupFields = new AssignmentWorkgroupFields(m_file, record);
            return WorkgroupFields;
        }

        /// <summary>
        /// Replaces the time-phased work with one period over the assignment's dates at its units,
        /// after the assignment was edited.
        /// </summary>
        public void setTPD()
        {
            TPDList.Clear();
            if (!IsUnscheduled)
            {
                TPDList.Add(new TPD(this));
            }
        }

        /// <summary>
        /// The text of a field in the assignment's row of a usage view. The field is a task field
        /// in the task usage view (TASK) and a resource field in the resource usage view
        /// (RESOURCE); see MPPFields.GetAssignmentPropertyValue.
        /// </summary>
        public string GetAssignmetFieldText(int fieldid, ResourceAssignment assignment, ClassType type, int mPattern, Lang mLang)
        {
            return MPPFields.FormatValue(MPPFields.GetAssignmentPropertyValue(fieldid, assignment, type), mPattern, mLang);
        }

        /// <summary>
        /// Draws the assignment's bar in the team planner: from its start to its finish, in the
        /// view's bar style for the task's kind (manually or automatically scheduled, late,
        /// external) or the task's own style for the view, with the done part in the actual-work
        /// style and the task name on it. Unscheduled assignments are not drawn.
        /// </summary>
        public void DrawBar(Graphics g, MPPFile mFile, bool isPrinting, ViewData mView,
            SizeF mSize, Point mOffset, int mDatePattern, int mRow, bool mShowDeadline,
            float mUnitSize, bool mDrawText, bool is3D)
        {
            if (mView == null || m_task == null || IsUnscheduled || mView.ScreenType != ScreenTypes.TEAM_PLANNER)
            {
                return;
            }
            BarStyleTeamPlanner style = BarStyle(mView);
            if (style == null)
            {
                return;
            }
            DateTime projectStart = mFile.ProjectHeader.StartDate.Date;
            int start = (int)((Start.Date - projectStart).TotalDays * mSize.Width);
            int finish = (int)((Finish.Date - projectStart).TotalDays * mSize.Width);
            if (finish <= start)
            {
                finish = start + Math.Max(1, (int)(mSize.Width / 2));
            }
            int height = (int)mSize.Height;
            DrawShape.ScreenTeamPlanner.Bar(g, style.Fill_Color, style.Border_Color, start, finish, mOffset,
                height, mSize.Width, "", true, true, true, false);

            BarStyleTeamPlanner actual = FindStyle(mView, BarStyleTeamPlanner.TYPE_ACTUAL_WORK);
            decimal complete = m_task.PercentComplete == null ? 0 : m_task.PercentComplete.Percent;
            if (actual != null && complete > 0)
            {
                int done = start + (int)((finish - start) * Math.Min(complete, 100) / 100);
                DrawShape.ScreenTeamPlanner.Bar(g, actual.Fill_Color, actual.Border_Color, start, done, mOffset,
                    height, mSize.Width, "", true, true, true, false);
            }
            if (mDrawText)
            {
                DrawShape.ScreenTeamPlanner.Bar(g, style.Fill_Color, style.Border_Color, start, finish, mOffset,
                    height, mSize.Width, m_task.Name, true, true, true, true);
            }
        }

        private BarStyleTeamPlanner BarStyle(ViewData mView)
        {
            Format format = m_task.Styles == null ? null : m_task.Styles[mView.Name] as Format;
            if (format != null && format.HasBarStyles && format.BarStyles != null)
            {
                foreach (object style in format.BarStyles)
                {
                    if (style is BarStyleTeamPlanner)
                    {
                        return (BarStyleTeamPlanner)style;
                    }
                }
            }
            long type = BarStyleTeamPlanner.TYPE_AUTO_SCHEDULED;
            if (m_task.ExternalTask != null && m_task.ExternalTask.Bool)
            {
                type = BarStyleTeamPlanner.TYPE_EXTERNAL;
            }
            else if (m_task.Status != null && m_task.Status.StatusType == MPPStatusTypeEnum.LATE)
            {
                type = BarStyleTeamPlanner.TYPE_LATE;
            }
            else if (m_task.TaskMode != null && m_task.TaskMode.TaskMode == MPPTaskModeEnum.MANUALLY_SCHEDULED)
            {
                type = BarStyleTeamPlanner.TYPE_MANUALLY_SCHEDULED;
            }
            return FindStyle(mView, type) ?? FindStyle(mView, BarStyleTeamPlanner.TYPE_AUTO_SCHEDULED);
        }

        private static BarStyleTeamPlanner FindStyle(ViewData mView, long type)
        {
            if (mView.BarStyles == null)
            {
                return null;
            }
            foreach (object style in mView.BarStyles)
            {
                BarStyleTeamPlanner teamPlanner = style as BarStyleTeamPlanner;
                if (teamPlanner != null && teamPlanner.Bar_Type == type)
                {
                    return teamPlanner;
                }
            }
            return null;
        }

        /// <summary>
        /// The workgroup fields of an assignment in an MPX file: message unique ID, confirmed,
        /// response pending, update start, update finish, schedule ID, kept as read.
        /// </summary>
        [Serializable]
        private class AssignmentWorkgroupFields : MPXRecord
        {
            internal AssignmentWorkgroupFields(MPPFile file, Record record)
                : base(file, 0)
            {
                Values = record;
            }

            internal Record Values { get; private set; }
        }
    }
}
