/*
 * Builds the row model for a task usage grid. Page_Load reads the request, opens the project and
 * picks the upper or lower view, then calls Initialize. Initialize flattens the view's tasks into
 * mTasks, placing each non-null task row directly before one row per matching resource assignment.
 * For each assignment it samples the work hours of every day in the zoom-dependent window of the
 * requested page, stores them in the row's Days list and, for work resources, adds them through
 * UpdateParent into every ancestor row. Failures end up as text in mError instead of escaping the
 * page.
 */
namespace Velvario.Web
{
    using Velvario.ZENBETRO.Mpp;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TaskUsageView : ScreenView, System.Web.SessionState.IRequiresSessionState
    {
        private const int MPP_WORK = 60000;
        protected System.Web.UI.HtmlControls.HtmlForm frmTaskUsageView;
        public MPPFile mpp;
        /// <summary>
        /// Every task of the current view, including null placeholders. The placeholders are
        /// skipped when rows are built and counted.
        /// </summary>
        public Task[] Tasks;
        /// <summary>
        /// The view whose tasks are listed: the session's LowerView or a named view when ViewType
        /// is "lower", otherwise the project's active view.
        /// </summary>
        private ViewData CView;
        public Lang lang;
        protected System.DateTime SplitStartDate;
        protected System.DateTime SplitFinishDate;
        protected string strProjectName = "";
        protected string strLocation = "";
        protected string strEmailLocation = "";
        protected string ImagesPath = "";
        protected string mppfile = "";
        protected string viewname = "";
        protected string ViewType = "upper";
        protected string mCurrentPage = "0";
        protected string m_Name = "Name";
        protected string m_Work = "Work";
        protected string m_Material = "Material";
        protected string m_Details = "Details";
        protected string m_Pages = "Pages:";
        protected string m_Hrs = "hrs";
        protected string m_Hr = "hr";
        protected string mError = "";
        protected System.DateTime sdate = System.DateTime.Now;
        protected System.DateTime edate = System.DateTime.Now;
        protected System.DateTime osdate;
        protected System.DateTime cdate = System.DateTime.Now;
        protected System.DateTime mDisplay;
        protected string key;
        protected double mWeeks;
        protected int mMaxLevel;
        protected int k;
        protected int i;
        protected int j;
        protected int mPages;
        protected string[] mts = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        protected TaskClass aTask;
        /// <summary>
        /// Flat list of grid rows in display order. ParentID values are indexes into this array,
        /// and it grows through Redim.
        /// </summary>
        protected TaskClass[] mTasks;
        protected DayClass aDay;
        protected DayClass aDayPar;
        /// <summary>
        /// Zoom 1 to 4 selects a 14, 42, 98 or 392 day window per page.
        /// </summary>
        protected int Zoom;
        /// <summary>
        /// PaginationIndex is first read as a page number and then converted to the ordinal of the
        /// first task on that page. PaginationIndexFiltered is that task's position in Tasks once
        /// null entries are counted in.
        /// </summary>
        public int PaginationIndex;
        public int PaginationIndexFiltered;
        public int PaginationTotal;
        public int PaginationPerPage = 1;
        /// <summary>
        /// Collects the script and HTML comment produced by Initialize.
        /// </summary>
        public StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Outline level of the first task. Row levels are stored relative to it, so the view's top
        /// level becomes 0.
        /// </summary>
        private int OutlineZero;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get 
			{
				// The "as" cast gives null when the context profile is of a different type.
				return (this.Context.Profile as System.Web.Profile.DefaultProfile);
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get 
			{
				return (this.Context.ApplicationInstance as ASP.global_asax);
			}
		}

        /// <summary>
        /// Declares which screen operations this view supports: sorting, filtering, pagination,
        /// zoom, resource assignment, linking and unlinking.
        /// </summary>
        public override void SetCustomCapabilities()
        {
            this.Capabilities.CanSort = true;
            this.Capabilities.CanFilter = true;
            this.Capabilities.CanPagination = true;
            this.Capabilities.CanZoom = true;
            this.Capabilities.CanAssignRessources = true;
            this.Capabilities.CanLink = true;
            this.Capabilities.CanUnlink = true;
        }

        public override ScreenTypes AssociatedScreenType
        {
            get { return ScreenTypes.TASK_USAGE; }
        }
        
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            base.OnInit(e);
        }
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

        /// <summary>
        /// Reads the request parameters, opens the project and picks the view before calling
        /// Initialize. Any exception is prefixed to mError rather than thrown.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                Response.Expires = -1;
                mppfile = Request.QueryString["mppfile"];
                viewname = Request.QueryString["ViewName"];
                mpp = Utils.OpenMppFile(this, ref mError,true,true,out mppfile);
                if (Request.QueryString["ViewType"] != null)
                    ViewType = Request.QueryString["ViewType"];
                // A lower view prefers the ViewData saved in the session and falls back to looking
                // the view up by its ViewName. Any other ViewType uses the active view.
                if (ViewType == "lower")
                {
                    if (Session["LowerView"] != null)
                        CView = (ViewData)Session["LowerView"];
                    else
                        CView = mpp.Views[viewname];
                }
                else
                    CView = mpp.ActiveViewData;

                lang = mpp.Lang;
                mpp.reprocessResourceData();
                // Replaces the default English column labels with entries from the project's
                // language dictionary.
                m_Name = lang.HPVDictionary["kInsertColumn_TaskName"].ToString();
                m_Work = lang.HPVDictionary["kFRMResSheet_Work"].ToString();
                m_Material = lang.HPVDictionary["kFRMResSheet_Material"].ToString();
                // Keeps the absolute URL up to, but not including, the page name and its query
                // string.
                this.strEmailLocation = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("TaskUsageView.aspx?"));
                strLocation = "../";
                ImagesPath = strLocation + "Images/";
                if (Request["CPage"] != null)
                    mCurrentPage = Request["CPage"].ToString();

                strProjectName = mpp.ProjectHeader.ProjectTab;
                // The query string's Zoom wins. Without it, the application-wide DefaultZoom
                // setting is used.
                Zoom = int.Parse((Request.QueryString["Zoom"] == null) ? Application["DefaultZoom"].ToString() : Request.QueryString["Zoom"]);
                Initialize();
            }
            catch (Exception ex)
            {
                mError = Utils.ErrorHandler("TaskUsageView", "Page_Load", ex) + mError;
            }
        } // Page_Load

        /// <summary>
        /// Builds mTasks and the pagination and page figures from the fields that Page_Load set. It
        /// needs mpp, CView, Zoom and ViewType to be in place first.
        /// </summary>
        private void Initialize()
        {
            try
            {
                int k = 0;

                sdate = mpp.ProjectHeader.StartDate;
                edate = mpp.ProjectHeader.FinishDate;

                Tasks = MPPFile.ToArrayOfTasks(CView.AllTasks);

                // Moves cdate back to the Sunday on or before the project start, because DayOfWeek
                // counts Sunday as 0. This happens only when the start year is after 1990;
                // otherwise cdate keeps its DateTime.Now value.
                if(sdate.Year>1990)cdate = sdate.AddDays(-1 * Convert.ToInt32(sdate.DayOfWeek));
                // Pads the project finish by the start day's weekday number plus six days.
                edate = edate.AddDays(Convert.ToInt32(sdate.DayOfWeek) + 6);
                if(Tasks.Length>0)
                    OutlineZero = Tasks[0].OutlineLevel;
                // PagIndex is a page number and PagPage is the number of rows per page. Without
                // PagPage, one page holds every task.
                PaginationIndex = Request["PagIndex"] != null ? int.Parse(Request["PagIndex"].ToString()) : 0;
                PaginationIndexFiltered = 0;
                PaginationPerPage = (Request["PagPage"] != null) ? int.Parse(Request["PagPage"].ToString()) : Tasks.Length;
                PaginationIndex = PaginationIndex * PaginationPerPage;
                PaginationTotal = 0;
                
                i=-1;
                // PaginationTotal counts the non-null tasks. PaginationIndexFiltered ends on the
                // array position of the non-null task whose ordinal equals PaginationIndex. For
                // example, with [A, null, B, C] and PaginationIndex 1, it is set at i = 1 and
                // again at i = 2, and ends at 2, which is B.
                foreach (Task aT in Tasks)
                {
                    i++;
                    if (PaginationTotal == PaginationIndex)
                        PaginationIndexFiltered = i;
                    if (aT.IsNull == false)
                        PaginationTotal++;
                }
                 
                Utils.QueryStringWithout(Request, "CPage", "PagIndex", "PagPage");
                mTasks = new TaskClass[0];
                int iTasksInView = 0;
                try
                {
                    // The local k is the next free slot in mTasks. Each task is stored at k, each
                    // of its resource rows at the following slots, and k then moves past them all.
                    for (i = 0; i < Tasks.Length; i++)
                    {
                        if (Tasks[i].IsNull == false)
                        {
                            iTasksInView++;
                            #region Task
                                string mTaskUniqueID = Tasks[i].UniqueID.ToString();
                                string mTaskID = Tasks[i].ID.ToString();
                                string mTaskVisibleID = Tasks[i].VisibleID.ToString();
                                string mTaskName = Utils.EscapeSQL(Tasks[i].Name);
                                System.DateTime mStart = Tasks[i].Start;
                                System.DateTime mFinish = Tasks[i].Finish;
                                float mHrs = 0;
                                bool mIsHighlighted = Tasks[i].Highlighted.Contains(this.viewname);
                                Utils.SetTime000(ref mStart);
                                Utils.SetTime235959(ref mFinish);
                                bool isSummary = Tasks[i].Summary.Bool;
                                string mBold = (isSummary == true) ? "class=\"BoldText\"" : "";
                                // The level is relative to OutlineZero, and mMaxLevel records the
                                // deepest row seen, including resource rows one level below their
                                // task.
                                int mLevel = Tasks[i].OutlineLevel - OutlineZero;
                                if (mLevel > mMaxLevel)
                                    mMaxLevel = mLevel;
                                string mOffsetNormal = "";
                                string mOffsetNormal2 = "";
                                // The spacer image is 16 pixels wide per level. Resource rows use
                                // the next level, so a task at level 2 gets 32 pixels and its
                                // resources get 48.
                                if (mLevel > 0)
                                    mOffsetNormal = "<IMG src='" + ImagesPath + "pix.gif' width='" + (16 * mLevel) + "' height='18' border='0' align='left'>";
                                if (mLevel + 1 > 0)
                                    mOffsetNormal2 = "<IMG src='" + ImagesPath + "pix.gif' width='" + (16 * (mLevel + 1)) + "' height='18' border='0' align='left'>";

                                aTask = new TaskClass();
                                aTask.TaskUniqueID = mTaskUniqueID;
                                aTask.TaskID = mTaskID;
                                aTask.TaskVisibleID = mTaskVisibleID;
                                aTask.TaskName = mTaskName;
                                aTask.TaskWork = mHrs;
                                float work;
                                aTask.TaskWorkReadFromMPPFormatedFloat = work = (float)((Tasks[i].Work != null)?Tasks[i].Work.Work:0);
                                double mWork = work;

                                // Values whose text is longer than seven characters are cut to two
                                // decimals by taking the whole part plus the first three
                                // characters of the fractional text. For example, 12.3333333
                                // becomes "12" + ".33", which gives "12.33 hrs".
                                aTask.TaskWorkReadFromMPPFormatedString = ((mWork.ToString().Length > 7) ? Math.Floor(mWork) + (mWork - Math.Floor(mWork)).ToString().Substring(1, 3) : mWork.ToString()) + " " + m_Hrs;

                                // mHrs is 0 at this point, so the formatted work starts as zero
                                // hours in the current culture's "F" format.
                                aTask.TaskWorkFormated = mHrs.ToString("F") + " " + m_Hrs;
                                aTask.TaskStart = mStart;
                                aTask.TaskFinish = mFinish;
                                aTask.OutlineLevel = mLevel;
                                aTask.Offset = mOffsetNormal;
                                aTask.Bold = mBold;
                                aTask.Detail = m_Work;
                                aTask.ParentID = -1;
                                aTask.IsResource = false;
                                aTask.IsHighlighted = mIsHighlighted;
                                aTask.Days = new SortedList();

                                if (mLevel > 0)
                                    aTask.ParentID = FindParent(k, mLevel);
                                // Redim grows the array before the store so that index k exists.
                                if (k > mTasks.Length - 1) mTasks = Redim(mTasks, k + 1);
                                mTasks[k] = aTask;
                                int mTaskRefernce = k;
                                ArrayList aAssignments = Tasks[i].ResourceAssignments != null ? Tasks[i].ResourceAssignments : new ArrayList();
                                if (aAssignments.Count > 0)
                                {
                                    j = -1;
                                    foreach (var asgnOne in aAssignments)
                                    {
                                        j++;
                                        var aAssignment = asgnOne as ResourceAssignment;

                                        // When a resource-name filter is set, assignments for
                                        // other resources are skipped and j is moved back so it
                                        // counts only the assignments kept.
                                        if (mpp.FilterResourceName != string.Empty && aAssignment.ResourceName != mpp.FilterResourceName)
                                        {
                                            j--;
                                            continue;
                                        }
                                        // An assignment that names a different task is skipped
                                        // only when its ResourceUniqueID is positive.
                                        if (aAssignment.TaskUniqueId != Tasks[i].UniqueID && aAssignment.ResourceUniqueID > 0) continue;
                                        float mUnits = Convert.ToSingle(aAssignment.AssignmentPeakUnits);
                                        string mResourceUniqueID = (aAssignment.Resource != null) ? aAssignment.Resource.UniqueID.ToString() : "";
                                        if (aAssignment.Resource != null)
                                        {
                                            string mResourceName = Utils.EscapeSQL(aAssignment.Resource.Name);
                                            string mMaterialLabel = aAssignment.Resource.MaterialLabel != null ? aAssignment.Resource.MaterialLabel : "";
                                            // "1" marks a non-work resource and "0" a work
                                            // resource. Only work-resource hours are added to
                                            // parent rows, and only non-work resources show their
                                            // material label in parentheses.
                                            string mResType = (!aAssignment.Resource.IsWork()) ? "1" : "0";
                                            DateTime mStartA = aAssignment.Start;
                                            DateTime mFinishA = aAssignment.Finish;
                                            float mwork = (float)((aAssignment.Work != null) ? aAssignment.Work.Work : 0);
                                            int workingdays = GetWorkingDays(mStartA, mFinishA, mTaskUniqueID);
                                            if (mMaterialLabel != "" && mResType == "1")
                                                mMaterialLabel = " (" + mMaterialLabel + ")&nbsp;";
                                            if (mLevel + 1 > mMaxLevel)
                                                mMaxLevel = mLevel + 1;
                                            // The resource row takes the next slot after the task
                                            // row or after the previous resource row.
                                            k++;

                                            aTask = new TaskClass();
                                            aTask.TaskUniqueID = aAssignment.AssignmentUniqueID.ToString();
                                            if (mTaskRefernce != -1)
                                                aTask.TaskID = "";
                                            aTask.TaskName = mResourceName;
                                            aTask.TaskWork = 0;
                                            float workmainformated;
                                            aTask.TaskWorkReadFromMPPFormatedFloat = workmainformated = (float)((aAssignment.Work != null) ? aAssignment.Work.Work : 0);
                                            double awork = workmainformated;
                                            double awork1 = Math.Floor(awork);
                                            double awork2 = awork - awork1;
                                            string aawork = awork1.ToString();
                                            string aawork2 = awork2.ToString();
                                            // Keeps at most two decimals of the fraction text. A
                                            // short fraction such as "0.5" becomes ".5" through
                                            // the else branch.
                                            if (aawork2.Length > 3)
                                                aawork2 = aawork2.Substring(1, 3);
                                            else
                                                aawork2 = aawork2.Substring(1, aawork2.Length - 1);
                                            aTask.TaskWorkReadFromMPPFormatedString = ((awork.ToString().Length > 7) ? aawork + aawork2 : awork.ToString()) + " " + ((mMaterialLabel == "") ? " h" : mMaterialLabel);
                                            aTask.TaskWorkFormated = FormatResourceMain(mwork, mMaterialLabel, mResType);
                                            aTask.Offset = mOffsetNormal2;
                                            aTask.OutlineLevel = mLevel + 1;
                                            aTask.Bold = "";
                                            aTask.Detail = m_Work + mMaterialLabel;
                                            // Resource rows point straight at their task's row,
                                            // which is the start of the UpdateParent chain.
                                            aTask.ParentID = mTaskRefernce;
                                            aTask.IsResource = true;
                                            aTask.Days = new SortedList();
                                            if (k > mTasks.Length - 1) mTasks = Redim(mTasks, k + 1);
                                            mTasks[k] = aTask;

                                            #region Weeks
                                            // Days per page for each zoom level: 2, 6, 14 or 56
                                            // weeks. Any other zoom value keeps 14.
                                            int mView = 14;
                                            switch (this.Zoom)
                                            {
                                                case 1:
                                                    mView = 14; break;
                                                case 2:
                                                    mView = 42; break;
                                                case 3:
                                                    mView = 98; break;
                                                case 4:
                                                    mView = 392; break;
                                            }
                                            int mCurrentPage = 0;
                                            // A non-numeric CPage falls back to page 0. This local
                                            // shadows the string field of the same name.
                                            try
                                            {
                                                mCurrentPage = (Request["CPage"] != null) ? System.Convert.ToInt32(Request["CPage"]) : 0;
                                            }
                                            catch
                                            {
                                            }
                                            // The page window is counted from the Sunday on or
                                            // before the project start. For example, with zoom 2
                                            // and CPage 1, it runs from day 42 to day 84 after
                                            // that Sunday.
                                            mDisplay = sdate.AddDays(-1 * Convert.ToInt32(sdate.DayOfWeek));

                                            mStart = mDisplay.AddDays(mCurrentPage * mView);
                                            mFinish = mDisplay.AddDays((mCurrentPage + 1) * mView);
                                            cdate = mStart.AddDays(-1);
                                            // Samples from one day before the window start through
                                            // one day after its end, inclusive. Each pass asks the
                                            // assignment's time-phased data for one day's duration
                                            // and converts it to hours.
                                            while (mFinish.AddDays(1).Ticks - cdate.Ticks >= 0)
                                            {
                                                // Day keys take the form "Year_Month_Day" without
                                                // zero padding. UpdateParent uses the same keys, so
                                                // rows line up by day.
                                                this.key = cdate.Year + "_" + cdate.Month + "_" + cdate.Day;
                                                aDay = new DayClass();
                                                MPXDuration aMPXDuration = aAssignment.TPDList.GetDurationForInterval(cdate, cdate.AddDays(1));
                                                aMPXDuration.convertToUnits(MPXDuration.HOURS);
                                                aDay.Hours = (float)aMPXDuration.Duration;
                                                // The resource row's total is the sum of hours
                                                // inside the sampled window, not the assignment's
                                                // whole work.
                                                mTasks[k].TaskWork = mTasks[k].TaskWork + aDay.Hours;
                                                aDay.HoursFormated = FormatResource(aDay.Hours, mResType);
                                                aDay.ResourceType = mResType;
                                                // Days with no hours get no entry, and GetNullDay
                                                // shows a blank cell for a missing entry.
                                                if (aDay.Hours > 0)
                                                {
                                                    if (mTasks[k].Days.Contains(key) == false)
                                                    {
                                                        mTasks[k].Days.Add(key, aDay);
                                                        if (mResType == "0")
                                                            UpdateParent(mTasks[k].ParentID, key, aDay.Hours);
                                                    }
                                                    else
                                                    {
                                                        DayClass aDayClassAssignment = (DayClass)mTasks[k].Days[key];
                                                        mError = mError + mTaskID +
                                                           ", Assignments: key of the day already in list " +
                                                           key + " dc.h=" + aDayClassAssignment.Hours + " ad.h=" + aDay.Hours + " <br>";
                                                        aDayClassAssignment.Hours = aDayClassAssignment.Hours + aDay.Hours;
                                                    }
                                                }
                                                cdate = cdate.AddDays(1);


                                            } // end of while
                                            #endregion

                                        } // End if Task is well referenced

                                    } // End of Assignments
                                }
                                k++;
                            #endregion

                        } // end if task is not null

                    } // end of tasks
                }
                catch (Exception ex)
                {
                    // Re-throws with a "Main loop:" prefix, and the outer catch turns it into
                    // mError text, so an error stops row building for every task after it.
                    throw new Exception("Main loop: " + ex.Message);
                }

                osdate = sdate;
                // 864000000000 ticks is one day. The long division first drops partial days and
                // then partial weeks, so mWeeks is a whole number of weeks.
                mWeeks = (edate.Ticks - sdate.Ticks) / 864000000000 / 7;
                mPages = System.Convert.ToInt32(mWeeks / 2);
                switch (this.Zoom)
                {
                    case 1: mPages = System.Convert.ToInt32(mWeeks / 2); break;
                    case 2: mPages = System.Convert.ToInt32(mWeeks / 2 / 3); break;
                    case 3: mPages = System.Convert.ToInt32(mWeeks / 2 / 7); break;
                    case 4: mPages = System.Convert.ToInt32(mWeeks / 2 / 28); break;
                }
                // The page count is rounded up against mWeeks using two weeks per page at every
                // zoom. For example, zoom 1 with 9 weeks gives Convert.ToInt32(4.5) = 4, and since
                // 8 < 9 the count becomes 5.
                if ((mPages * 2) < mWeeks)
                    mPages++;
                // Passes the total number of non-null tasks to SetPageSizes on the parent or
                // grandparent window, when that function exists. ViewType is encoded as a
                // JavaScript string first.
                sb.Append("<SCRIPT language=javascript>var TASKSINVIEW=" + iTasksInView + ";if(window.parent!=null){var w=window.parent;if(w.parent!=null)w=w.parent;if(w.SetPageSizes!=null)w.SetPageSizes('" + HttpUtility.JavaScriptStringEncode(ViewType) + "'," + PaginationTotal + ");}</SCRIPT>");
                this.sb.Append("\r\n<!--PaginationIndex:" + PaginationIndex + " PaginationIndexFiltered:" + PaginationIndexFiltered + "\r\n PaginationPerPage:" + PaginationPerPage + " PaginationTotal: " + PaginationTotal + "-->");
            }
            catch (Exception ex)
            {
                mError = Utils.ErrorHandler("TaskUsageView", "Initialize", ex) + mError;
            }
        }// end Initialize

        /// <summary>
        /// Hours for one row on one day, stored in TaskClass.Days under the day key.
        /// </summary>
        protected class DayClass
        {
            public float Hours;
            public bool Split;
            public string HoursFormated;
            public string ResourceType;
        } // end class

        /// <summary>
        /// One grid row, either a task (IsResource false) or one of its resource assignments.
        /// ParentID indexes mTasks, and -1 means there is no parent.
        /// </summary>
        protected class TaskClass
        {
            public string TaskUniqueID;
            public string TaskID;
            public string TaskVisibleID;
            public string TaskName;
            public string TaskWorkFormated;
            public string Offset;
            public string Bold;
            public string Detail;
            public int OutlineLevel;
            public int ParentID;
            public bool IsResource;
            public SortedList Days;
            public float TaskWork;
            public string TaskWorkReadFromMPPFormatedString;
            public float TaskWorkReadFromMPPFormatedFloat;
            public System.DateTime TaskStart;
            public System.DateTime TaskFinish;
            public bool IsHighlighted;
        } // end class

        /// <summary>
        /// Fetches the project calendar on every call and asks it whether the date is a working
        /// day.
        /// </summary>
        protected bool CheckDayIsWorking(DateTime mDate)
        {
            MPXCalendar mCalendar = mpp.GetProjectCalendar();
            return mCalendar.isWorkingDate(mDate);
        }

        /// <summary>
        /// Without splits, counts the calendar working days from start to finish, both ends
        /// included. With splits, counts the working days from the previous split's finish, or the
        /// start for the first split, through each split's start. Any error returns 0 and replaces
        /// mError.
        /// </summary>
        protected int GetWorkingDays(DateTime mStart, DateTime mFinish, string mUniqueID)
        {
            int iresult;
            iresult = 0;
            try
            {

                MPXTaskSplits TaskSplits = mpp.TaskSplits.SelectByUniqueID(Convert.ToInt32(mUniqueID));

                if (TaskSplits.Count == 0)
                {
                    for (DateTime mWorkingDate = mStart; mFinish.Ticks - mWorkingDate.Ticks >= 0; mWorkingDate = mWorkingDate.AddDays(1))
                    {
                        if (this.CheckDayIsWorking(mWorkingDate))
                        {
                            iresult++;
                        }
                    }
                }
                else
                {
                    DateTime mLastFinish = mStart;
                    for (int splitsindex = 0; splitsindex < TaskSplits.Count; splitsindex++)
                    {
                        MPXTaskSplit TaskSplit = TaskSplits[splitsindex];
                        DateTime mSplitedStart = TaskSplit.Start;
                        DateTime mSplitedFinish = TaskSplit.Finish;

                        for (DateTime mWorkingDate = mLastFinish; mSplitedStart.Ticks - mWorkingDate.Ticks >= 0; mWorkingDate = mWorkingDate.AddDays(1))
                        {
                            if (this.CheckDayIsWorking(mWorkingDate))
                            {
                                iresult++;
                            }
                        }
                        mLastFinish = mSplitedFinish;

                    }
                }

                return iresult;
            }
            catch (Exception ex)
            {
                mError = Utils.ErrorHandler("TaskUsageView", "GetWorkingDays", ex);
                return 0;
            }
        }

        /// <summary>
        /// A missing day entry renders as a non-breaking space so that the table cell is not empty.
        /// </summary>
        protected string GetNullDay(DayClass mDayValue)
        {
            if (mDayValue == null)
                return "&nbsp;";
            return mDayValue.HoursFormated;
        }
        /// <summary>
        /// Work resources ("0") get the hours label. Other resources get the label that was passed
        /// in, such as the material label.
        /// </summary>
        protected string FormatResourceMain(float mValue, string mLabel, string mType)
        {
            if (mType == "0")
            {
                return Utils.FormatFloat(mValue) + " " + this.m_Hrs;
            }
            return Utils.FormatFloat(mValue) + " " + mLabel;
        }

        /// <summary>
        /// Only work resources have " h" appended. Other types show the bare number.
        /// </summary>
        protected string FormatResource(float mValue, string mType)
        {
            if (mType == "0")
            {
                return Utils.FormatFloat(mValue) + " " + "h";
            }
            return Utils.FormatFloat(mValue);
        }

        /// <summary>
        /// Grows to at least double the current length so that repeated single-row appends copy the
        /// array rarely. Sizes go 0, 1, 2, 4, 8, and for example a length of 4 with a requested 5
        /// gives 8. An array that is already large enough is returned unchanged.
        /// </summary>
        static TaskClass[] Redim(TaskClass[] OriginalArray, int DesiredSize)
        {
            if (DesiredSize < OriginalArray.Length * 2)
                DesiredSize = OriginalArray.Length * 2;
            if (OriginalArray.Length >= DesiredSize)
                return OriginalArray;
            TaskClass[] NewArray = new TaskClass[DesiredSize];
            Array.Copy(OriginalArray, NewArray, OriginalArray.Length);
            return NewArray;
        }

        protected string FDS(DateTime mDate)
        {
            return Utils.FDS(mDate);
        }

        int FindParent(int mIndex)
        {
            for (int i = mIndex - 1; i >= 0; i--)
            {
                if (mTasks[mIndex].OutlineLevel > mTasks[i].OutlineLevel)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Scans backwards from mIndex for the closest row with a lower outline level and returns
        /// -1 when none exists.
        /// </summary>
        int FindParent(int mIndex, int CurrentOutlineLevel)
        {
            for (int i = mIndex - 1; i >= 0; i--)
            {
                if (CurrentOutlineLevel > mTasks[i].OutlineLevel)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Adds one day's hours to the parent row's total and to its entry for that day, creating
        /// the entry when it is missing. It then recurses through the parent's ParentID, so every
        /// ancestor up to a row with ParentID -1 gets the same hours. A negative ID ends the chain.
        /// </summary>
        private void UpdateParent(int mParentID, string key, float mValue)
        {
            if (mParentID < 0)
                return;

            mTasks[mParentID].TaskWork = mTasks[mParentID].TaskWork + mValue;
            DayClass aDay;
            if (mTasks[mParentID].Days[key] == null)
                aDay = null;
            else
                aDay = (DayClass)Convert.ChangeType(mTasks[mParentID].Days[key], typeof(DayClass));
            if (aDay == null)
            {
                aDay = new DayClass();
                aDay.Hours = mValue;
                aDay.ResourceType = "0";
                aDay.HoursFormated = FormatResource(aDay.Hours, "0");
                if (!mTasks[mParentID].Days.ContainsKey(key))
                    mTasks[mParentID].Days.Add(key, aDay);
            }
            else
            {
                aDay.Hours = aDay.Hours + mValue;
                aDay.HoursFormated = FormatResource(aDay.Hours, "0");
                aDay.ResourceType = "0";
                mTasks[mParentID].Days[key] = aDay;
            }
            if (mTasks[mParentID].ParentID >= 0)
                UpdateParent(mTasks[mParentID].ParentID, key, mValue);
        }
    } // end class

} // end namespace
