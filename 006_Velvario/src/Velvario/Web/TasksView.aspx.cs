/*
 * Renders the task grid for the project file kept in session under "MPP", and serves the static
 * page methods that the grid's script calls to change that file. Page_Load opens the file, picks
 * the view, sets the timescale header height and then calls InitTasks, which writes the header and
 * row HTML into sbHeader and sbDisplay along with a script that reports the paging state to an
 * enclosing window. Page_Load stores Session["TimescaleHeight"] and InitTasks stores
 * Session["Columns"]. RefreshRow reads the columns back and RefreshView reads both, so they only
 * succeed after the page has loaded once in the same session. The web methods that act on a view
 * resolve it the same way Page_Load does, hand the work to GridControlMethods, and return a
 * refusal when no file is in session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    /// <summary>
    /// Page class for the grid; IRequiresSessionState gives the page read-write session access,
    /// which it needs because the project file, the lower view and the column set all live in the
    /// session.
    /// </summary>
    public class Migrated_TasksView : TasksView, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// View whose tasks and timescale this request renders; Page_Load sets it before InitTasks
        /// reads it.
        /// </summary>
        protected Velvario.ZENBETRO.Mpp.ViewData CView;
        /// <summary>
        /// Column title HTML; it stays null until InitTasks runs.
        /// </summary>
        protected System.Text.StringBuilder sbHeader;
        /// <summary>
        /// Row HTML followed by the paging script; if InitTasks throws partway, it is left partly
        /// filled.
        /// </summary>
        protected System.Text.StringBuilder sbDisplay;
        protected bool bPrint;

        protected System.Web.UI.ScriptManager PageScriptManager;
        protected System.Web.UI.HtmlControls.HtmlForm frmTasksView;

        protected string strProjectName = "";
        protected string strLocation = "";
        protected string strEmailLocation = "";
        protected string ImagesPath = "";
        protected string mppfile = "";
        protected string viewname = "";
        /// <summary>
        /// Only the exact value "lower" selects the lower view; any other value, including a
        /// missing one, behaves as "upper".
        /// </summary>
        protected string ViewType = "upper";
        /// <summary>
        /// Kept as a string because Page_Load appends the pixel height to it.
        /// </summary>
        protected string sHeaderHeight = "";
        protected string sKeyDownEvent = "";
        protected string sKeyUpEvent = "";
        protected string sKeyPressEvent = "";
        /// <summary>
        /// Collects error text from OpenMppFile and from Utils.ErrorHandler, so failures end up
        /// here instead of escaping the request.
        /// </summary>
        protected string mError = "";

        #region Sets Custom Capabilities For View
        /// <summary>
        /// Sets only these eight capabilities to true; any capability not named here keeps whatever
        /// value Capabilities already holds.
        /// </summary>
        public override void SetCustomCapabilities()
        {
            Capabilities.CanSort = true;
            Capabilities.CanFilter = true;
            Capabilities.CanPagination = true;
            Capabilities.CanShowOutline = true;
            Capabilities.CanFind = true;
            Capabilities.CanInsertGridColumn = true;
            Capabilities.CanOutdent = true;
            Capabilities.CanIndent = true;
        }
        #endregion

        #region List Crap
        /// <summary>
        /// Falls back to GANTT_CHART when no file is in session, so this property can be read
        /// before Page_Load opens one.
        /// </summary>
        public override ScreenTypes AssociatedScreenType
        {
            get
            {
                MPPFile mpp = Session["MPP"] as MPPFile;
                if (mpp == null) return ScreenTypes.GANTT_CHART;

                return mpp.ActiveViewData.ScreenType;
            }
        }
        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent is empty, so base.OnInit does all of the real initialisation.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

        /// <summary>
        /// Prepares the view state for this request and then calls InitTasks last, because
        /// InitTasks reads mpp, CView and ViewType, which are set here. Any exception, such as a
        /// non-numeric NumTiers, stops the setup and leaves a message in mError instead of failing
        /// the request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A negative expiry marks the response as already expired, so the browser fetches
                // the grid again instead of reusing a cached copy.
                Response.Expires = -1;

                mppfile = Request.QueryString["mppfile"];
                viewname = Request.QueryString["ViewName"];

                // The mppfile value read from the query string above is replaced through this out
                // argument, so the file name that counts is the one OpenMppFile returns.
                mpp = Velvario.Web.Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                
                if (Request.QueryString["ViewType"] != null)
                {
                    ViewType = Request.QueryString["ViewType"];
                }

                // Lower view: the view object saved in Session["LowerView"] takes precedence, and
                // the view named in the query string is only used when the session has none.
                if (ViewType == "lower")
                {
                    // open the view from session
                    if (Session["LowerView"] != null)
                        CView = (Velvario.ZENBETRO.Mpp.ViewData)Session["LowerView"];
                    else
                        CView = mpp.Views[viewname];
                }
                else
                {
                    // Upper view, the default, is always the file's active view.
                    CView = mpp.ActiveViewData;
                }

                lang = mpp.Lang;

                // Without NumTiers the height stays 2. With NumTiers, the tier count also goes to
                // CView.Timescale.Show and the height becomes 14 px per tier, so NumTiers=3 gives
                // 42.
                int iHeaderHeight = 2;

                //Header Overhead
                if (Request["NumTiers"] != null)
                {
                    iHeaderHeight = int.Parse(Request["NumTiers"]);
                    CView.Timescale.Show = iHeaderHeight;
                    iHeaderHeight = iHeaderHeight * 14;
                }
                // String concatenation onto "", so sHeaderHeight ends up as "42" for three tiers
                // or "2" by default.
                sHeaderHeight += iHeaderHeight;

                // Keeps everything before "TasksView.aspx?", which is this page's folder URL. If
                // the URL lacks that text, IndexOf returns -1, Substring throws, and the catch
                // records the error.
                strEmailLocation = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("TasksView.aspx?"));
                strLocation = "../";

                ImagesPath = strLocation + "Images/";

                // Print mode needs both Print and Zoom2 in the query string; either one alone
                // leaves bPrint false.
                bPrint = (Request.QueryString["Print"] != null &&
                          Request.QueryString["Zoom2"] != null);

                // Key handler script is only emitted in HPPMode; otherwise these strings stay
                // empty.
                if (Global.HPPMode)
                {
                    sKeyDownEvent = "return KeyDownEventHandler(event);";
                    sKeyUpEvent = "return KeyUpEventHandler(event);";
                }

                // Stored in the same 14-per-tier pixel units that SetTimescaleHeight uses, because
                // RefreshView reads this value back as the header row height.
                Session["TimescaleHeight"] = iHeaderHeight;
                InitTasks();
            }
            catch (Exception ex)
            {
                // Records the error instead of rethrowing, so the page still renders, possibly
                // without grid content.
                mError = Utils.ErrorHandler("TasksView", "Page_Load", ex);
            }
        }

        /// <summary>
        /// Returns lowercase JavaScript literals; bool.ToString would give "True" or "False", which
        /// script does not accept.
        /// </summary>
        public override string jscriptbool(bool truth)
        {
            if (truth == false)
            {
                return "false";
            }
            else
            {
                return "true";
            }
        }

        /// <summary>
        /// Backslashes must be doubled before quotes are escaped. Otherwise the backslash added in
        /// front of each quote would itself be doubled. For a"b\ the result is a\"b\\.
        /// </summary>
        string EscapeJScript(string mStr)
        {
            mStr = mStr.Replace("\\", "\\\\");
            mStr = mStr.Replace("\"", "\\\"");
            return mStr;
        }

        private static string EncodeJScriptString(string value)
        {
            if (value == null) return "";
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == ' ')
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Initializes the tasks in the datagrid and creates a string of javascript code
        /// to retrieve the outline codes for all the visible rows.
        /// </summary>
        private void InitTasks()
        {
            try
            {
                sbHeader = new System.Text.StringBuilder("");
                sbDisplay = new System.Text.StringBuilder("");
                // The column set is saved in session so that RefreshRow and RefreshView can
                // rebuild rows later without a page instance.
                TColumnCollection cols = new TColumnCollection(this,mpp,CView);
                Session["Columns"] = cols;
                sbHeader.Append(cols.Titles_ToHtmlString());
                // store the next 50 tasks from the current starting point
                // in the array list
                int PageIndex = 0;

                // int.Parse throws on a non-numeric PagIndex; the catch below then records the
                // error and rendering stops.
                if (Request["PagIndex"] != null)
                {
                    PageIndex = int.Parse(Request["PagIndex"]);
                }

                int PageSize = 0;

                if (Request["PagPage"] != null)
                {
                    PageSize = int.Parse(Request["PagPage"]);
                }
                else
                {
                    // Without PagPage the page size is the count of all tasks in the view, so
                    // everything fits on one page.
                    PageSize = CView.AllTasks.Count;
                }

                int TotalCount = 0;

                // retrieve the required tasks from the utility class
                ArrayList filtnsrt;
                // PageIndex and PageSize are passed by ref and may be adjusted by this call; the
                // adjusted values, not the requested ones, are what the script reports. filtnsrt's
                // Count is sent to the script as the item count.
                Velvario.ZENBETRO.Mpp.Task[] tsks = Utils.GetTasksForThisPage(this, CView, ref PageIndex, ref PageSize, out TotalCount, out filtnsrt, false);

                //Tasks are from pagind to pagind + 50
                for (int i = 0; i < tsks.Length; i++)
                {
                    // Data rows are numbered from 1 because row 0 is the header row, as
                    // RefreshView's item_0 shows.
                    sbDisplay.Append(cols.Data_ToHtmlString(i + 1, tsks[i], true));
                }

                // In HPPMode, 50 extra rows from the two-argument overload follow the real rows
                // and continue the numbering, so 30 tasks give padding rows 31 to 80.
                if (Global.HPPMode)
                {
                    int endpage = tsks.Length + 50;
                    for (int i = tsks.Length; i < endpage; i++)
                    {
                        sbDisplay.Append(cols.Data_ToHtmlString(i + 1, 21));
                    }

                }

                // create the scripts
                sbDisplay.Append(" <script language='javascript'>");

                //sets the number of tasks that are initially in the view
                sbDisplay.Append("var TASKSINVIEW=");
                // TASKSINVIEW counts only real tasks, never the HPPMode padding rows.
                sbDisplay.Append(tsks.Length);
                sbDisplay.Append(";");

                // The script climbs to the parent window and, if that window has a parent, one
                // level further. It calls SetPageSizes only when that window defines it, so the
                // grid also loads standalone.
                sbDisplay.Append("if (window.parent != null) { ");
                sbDisplay.Append("var w = window.parent; ");
                sbDisplay.Append("if (w.parent != null) w = w.parent; ");
                sbDisplay.Append("if (w.SetPageSizes != null) w.SetPageSizes('");
                // ViewType comes from the query string and lands inside a quoted script string,
                // which is why it is encoded first.
                sbDisplay.Append(EncodeJScriptString(ViewType) + "',");
                // Produces a call such as SetPageSizes('upper',120,0, 50): view type, item count,
                // page index and page size.
                sbDisplay.Append(filtnsrt.Count.ToString() + "," + PageIndex + ", " + PageSize);
                sbDisplay.Append(");");
                sbDisplay.Append("}");
                sbDisplay.Append("</script>");
            }
            catch (Exception ex)
            {
                // On failure, sbDisplay keeps whatever was appended before the exception, and
                // mError holds the message.
                mError = Utils.ErrorHandler("TasksView", "InitTasks", ex);
            }
        }

        /// <summary>
        /// Static page method with no page instance, so it reaches the session and request through
        /// HttpContext.Current. The HttpRequest indexer searches the query string, form, cookies
        /// and server variables.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.GridControlPacket SubmitChanges(AJAXPackets.GridControlPacket param)
        {
            Velvario.ZENBETRO.Mpp.MPPFile mpp = HttpContext.Current.Session["MPP"] as Velvario.ZENBETRO.Mpp.MPPFile;

            AJAXPackets.GridControlPacket gridControl = param;
            // Changes are only applied when a file is in session; otherwise the caller's own
            // packet comes back with Accept set to false.
            if (mpp != null)
            {
                string viewname = HttpContext.Current.Request["ViewName"]; // Get Viewname from query string

                string ViewType = "";
                if (HttpContext.Current.Request["ViewType"] != null)
                {
                    ViewType = HttpContext.Current.Request.QueryString["ViewType"];
                }

                ViewData CView;
                // Resolves the view exactly as Page_Load does, so edits go to the view the grid
                // shows.
                if (ViewType == "lower")
                {
                    if (HttpContext.Current.Session["LowerView"] != null)
                        CView = (Velvario.ZENBETRO.Mpp.ViewData)HttpContext.Current.Session["LowerView"];
                    else
                        CView = mpp.Views[viewname];
                }
                else
                {
                    CView = mpp.ActiveViewData;
                }
                gridControl = Velvario.Web.GridControlMethods.SubmitChanges(param, mpp, CView);
            }
            else
            {
                gridControl.Accept = false;
            }
            return gridControl;
        }


        /// <summary>
        /// Resolves the view like Page_Load, turns the id list into integers and asks
        /// GridControlMethods to indent those tasks. It returns false when no file is in session or
        /// no view is found.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool Indent(string UniqueIds)
        {
            string ViewType = "";
          
            bool returnValue = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;
            if (mpp == null) return returnValue;
            string viewname = HttpContext.Current.Request.QueryString["ViewName"];
            if (HttpContext.Current.Request.QueryString["ViewType"] != null)
            {
                ViewType = HttpContext.Current.Request.QueryString["ViewType"];
            }

            ViewData CView;
            if (ViewType == "lower")
            {
                if (HttpContext.Current.Session["LowerView"] != null)
                    CView = (Velvario.ZENBETRO.Mpp.ViewData)HttpContext.Current.Session["LowerView"];
                else
                    CView = mpp.Views[viewname];
            }
            else
            {
                CView = mpp.ActiveViewData;
            }

            if (mpp != null && CView != null)
            {
                string[] delim = new string[] { ",", " " };
                // UniqueIds must not be null, since Split is called on it directly. Commas and
                // spaces both separate ids, and empty pieces are dropped.
                string[] IDS = UniqueIds.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                List<int> tasklist = new List<int>();
                for (int i = 0; i < IDS.Length; i++)
                {
                    int TUID;
                    // Non-numeric and negative pieces are skipped without error, and duplicates
                    // are kept. For "12, 7,x,-3" the list is [12, 7].
                    if (int.TryParse(IDS[i], out TUID) && TUID >= 0)
                    {
                        tasklist.Add(TUID);
                    }
                }

                returnValue = Velvario.Web.GridControlMethods.Indent(tasklist, mpp, CView);
            }
            return returnValue;
        }

        /// <summary>
        /// Same id parsing and view resolution as Indent, but the tasks are outdented.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool Outdent(string UniqueIds)
        {
            string ViewType = "";
            bool returnValue = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;
            if (mpp == null) return returnValue;
            string viewname = HttpContext.Current.Request.QueryString["ViewName"];
            if (HttpContext.Current.Request.QueryString["ViewType"] != null)
            {
                ViewType = HttpContext.Current.Request.QueryString["ViewType"];
            }

            ViewData CView;
            if (ViewType == "lower")
            {
                if (HttpContext.Current.Session["LowerView"] != null)
                    CView = (Velvario.ZENBETRO.Mpp.ViewData)HttpContext.Current.Session["LowerView"];
                else
                    CView = mpp.Views[viewname];
            }
            else
            {
                CView = mpp.ActiveViewData;
            }

            if (mpp != null && CView != null)
            {

                string[] delim = new string[] { ",", " " };
                // "4,,9 x" yields [4, 9]: the empty piece is removed by Split and "x" fails
                // TryParse.
                string[] IDS = UniqueIds.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                List<int> tasklist = new List<int>();
                for (int i = 0; i < IDS.Length; i++)
                {
                    int TUID;
                    if (int.TryParse(IDS[i], out TUID) && TUID >= 0)
                    {
                        tasklist.Add(TUID);
                    }
                }

                returnValue = Velvario.Web.GridControlMethods.Outdent(tasklist, mpp, CView);
            }
            return returnValue;
        }


        /// <summary>
        /// Links the listed tasks. The reply starts as a refusal and is replaced by
        /// GridControlMethods' packet only when both a file and a view are found.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.LinkTasksPacket Link(string UniqueIds)
        {
            string ViewType = "";
            AJAXPackets.LinkTasksPacket returnValue = new AJAXPackets.LinkTasksPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;
            if (mpp == null) return returnValue;
            string viewname = HttpContext.Current.Request.QueryString["ViewName"];
            if (HttpContext.Current.Request.QueryString["ViewType"] != null)
            {
                ViewType = HttpContext.Current.Request.QueryString["ViewType"];
            }

            ViewData CView;
            if (ViewType == "lower")
            {
                if (HttpContext.Current.Session["LowerView"] != null)
                    CView = (Velvario.ZENBETRO.Mpp.ViewData)HttpContext.Current.Session["LowerView"];
                else
                    CView = mpp.Views[viewname];
            }
            else
            {
                CView = mpp.ActiveViewData;
            }

            if (mpp != null && CView != null)
            {
                string[] delim = new string[] { ",", " " };
                // Same parsing rules as Indent: comma or space separators, and only non-negative
                // integers are kept.
                string[] IDS = UniqueIds.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                List<int> tasklist = new List<int>();
                for (int i = 0; i < IDS.Length; i++)
                {
                    int TUID;
                    if (int.TryParse(IDS[i], out TUID) && TUID >= 0)
                    {
                        tasklist.Add(TUID);
                    }
                }

                returnValue = Velvario.Web.GridControlMethods.Link(tasklist, mpp, CView);
            }
            return returnValue;
        }

        /// <summary>
        /// Unlinks the listed tasks, with the same refusal default, parsing and view resolution as
        /// Link.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.LinkTasksPacket Unlink(string UniqueIds)
        {
            string ViewType = "";
            AJAXPackets.LinkTasksPacket returnValue = new AJAXPackets.LinkTasksPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;
            if (mpp == null) return returnValue;
            string viewname = HttpContext.Current.Request.QueryString["ViewName"];
            if (HttpContext.Current.Request.QueryString["ViewType"] != null)
            {
                ViewType = HttpContext.Current.Request.QueryString["ViewType"];
            }

            ViewData CView;
            if (ViewType == "lower")
            {
                if (HttpContext.Current.Session["LowerView"] != null)
                    CView = (Velvario.ZENBETRO.Mpp.ViewData)HttpContext.Current.Session["LowerView"];
                else
                    CView = mpp.Views[viewname];
            }
            else
            {
                CView = mpp.ActiveViewData;
            }

            if (mpp != null && CView != null)
            {
                string[] delim = new string[] { ",", " " };
                // An input with no valid ids still reaches GridControlMethods.Unlink, with an
                // empty list.
                string[] IDS = UniqueIds.Split(delim, StringSplitOptions.RemoveEmptyEntries);

                List<int> tasklist = new List<int>();
                for (int i = 0; i < IDS.Length; i++)
                {
                    int TUID;
                    if (int.TryParse(IDS[i], out TUID) && TUID >= 0)
                    {
                        tasklist.Add(TUID);
                    }
                }

                returnValue = Velvario.Web.GridControlMethods.Unlink(tasklist, mpp, CView);
            }
            return returnValue;
        }


        /// <summary>
        /// Sends a query to the specified calendar control..  Returns the html for the body of the calendar to render.
        /// </summary>
        /// <param name="SelectedValue"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.CalendarControlPacket QueryCalendar(int FieldType, string SelectedValue)
        {
            // Accept starts false so the caller gets a refusal when no file is in session;
            // otherwise the whole packet comes from GridControlMethods.
            AJAXPackets.CalendarControlPacket returnValue = new AJAXPackets.CalendarControlPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                returnValue = Velvario.Web.GridControlMethods.QueryCalendar(FieldType, SelectedValue, mpp);
            }
            return returnValue;
        }

        /// <summary>
        /// Wrapper that needs only the file in session, not a view, because the query depends on
        /// the field type alone.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.NumericControlPacket QueryNumericControl(int FieldType)
        {
            AJAXPackets.NumericControlPacket returnValue = new AJAXPackets.NumericControlPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                returnValue = Velvario.Web.GridControlMethods.QueryNumericControl(FieldType, mpp);
            }
            return returnValue;
        }

        /// <summary>
        /// Same refusal default as the other query wrappers; the combo contents come from
        /// GridControlMethods for the given field type.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.ComboControlPacket QueryComboBox(int FieldType)
        {
            AJAXPackets.ComboControlPacket returnValue = new AJAXPackets.ComboControlPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                returnValue = Velvario.Web.GridControlMethods.QueryComboBox(FieldType, mpp);
            }
            return returnValue;
        }

        /// <summary>
        /// Date parsing is delegated with the session file, so it follows that file's settings.
        /// Without a file the reply is a refusal.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.DatePacket ParseDate(AJAXPackets.DatePacket Param)
        {
            AJAXPackets.DatePacket returnValue = new AJAXPackets.DatePacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                returnValue = Velvario.Web.GridControlMethods.ParseDate(Param, mpp);
            }
            return returnValue;
        }

        /// <summary>
        /// Steps a numeric editor value down; the new value comes from GridControlMethods, or a
        /// refusal when no file is in session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.NumericControlPacket NumericControlDown(string value, int FieldType)
        {
            AJAXPackets.NumericControlPacket returnValue = new AJAXPackets.NumericControlPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                returnValue = Velvario.Web.GridControlMethods.NumericControlDown(value, FieldType, mpp);
            }
            return returnValue;
        }

        /// <summary>
        /// Counterpart of NumericControlDown that steps the value up.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.NumericControlPacket NumericControlUp(string value, int FieldType)
        {
            AJAXPackets.NumericControlPacket returnValue = new AJAXPackets.NumericControlPacket();
            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;

            if (mpp != null)
            {
                returnValue = Velvario.Web.GridControlMethods.NumericControlUp(value, FieldType, mpp);
            }
            return returnValue;
        }

        /// <summary>
        /// Expands or collapses the task specified by its unique id.
        /// Then the tasksview.js will refresh the gridview to show the changes.
        /// </summary>
        /// <param name="UniqueId"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static bool ModifyTask(int UniqueId)
        {
            // Returns true whenever a file is in session; redrawing the grid is left to the
            // caller.
            bool returnValue = false;

            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;
            if (mpp != null)
            {
                Velvario.ZENBETRO.Mpp.Task task = mpp.getTaskByUniqueID(UniqueId);

                // Toggles the flag, so two calls for the same task restore its original state.
                task.Collapsed = !task.Collapsed;
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Sets the number of timescale tiers and resizes the grid accordingly
        /// </summary>
        /// <param name="NumTiers"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static bool SetTimescaleHeight(int NumTiers)
        {
            // Stores the height in session only; unlike Page_Load, it does not change
            // CView.Timescale.Show.
            bool returnValue = false;

            try
            {
                System.Web.SessionState.HttpSessionState s = HttpContext.Current.Session;
                // 14 px per tier, as in Page_Load, so NumTiers=3 stores 42. RefreshView uses this
                // as the header row height.
                s["TimescaleHeight"] = NumTiers * 14;
                returnValue = true;
            }
            catch (Exception)
            {
                // Any failure to write the session is reported as false, not thrown.
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Refreshes a given row in the grid view with the latest data
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.GridControlPacket RefreshRow(AJAXPackets.GridControlPacket param)
        {
            // Needs both the session file and the column set that InitTasks saved; if either is
            // missing, the reply is Accept false.
            AJAXPackets.GridControlPacket returnValue = new AJAXPackets.GridControlPacket();

            returnValue.Accept = false;
            MPPFile mpp = HttpContext.Current.Session["MPP"] as MPPFile;
            TColumnCollection cols = HttpContext.Current.Session["Columns"] as TColumnCollection;
            if (mpp != null && cols != null)
            {
                Task task = mpp.getTaskByUniqueID(param.ItemUniqueID);

                // Row HTML for one task at the caller's row index, from the same column set used
                // to render the grid.
                string newhtml = cols.Data_ToHtmlString_NoTags(param.RowIndex, task);

                string[] delim = new string[] { "</td>" };

                // Splitting on "</td>" leaves one piece per cell plus a trailing remainder.
                string[] subs = newhtml.Split(delim, StringSplitOptions.None);

                StringBuilder retval = new StringBuilder();
                // Keeps the text after each piece's first '>' (the end of the td tag) and follows
                // it with "%,%". For "<td a>x</td><td>y</td>", the pieces are "<td a>x", "<td>y"
                // and "", giving "x%,%y%,%". The empty last piece has no '>' and is skipped.
                for (int i = 0; i < subs.Length; i++)
                {
                    if (subs[i].IndexOf('>') >= 0)
                    {
                        retval.Append(subs[i].Substring(subs[i].IndexOf('>') + 1));
                        if (i != subs.Length)
                        {
                            retval.Append("%,%");
                        }
                    }
                }

                // The reply echoes the caller's ids and indexes so the script can find the row and
                // cell to update.
                returnValue.InnerHTML = retval.ToString();
                returnValue.ItemUniqueID = param.ItemUniqueID;
                returnValue.FieldType = param.FieldType;
                returnValue.RowIndex = param.RowIndex;
                returnValue.ColIndex = param.ColIndex;
                returnValue.Accept = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Refreshes the entire Tasks View;
        /// </summary>
        [System.Web.Services.WebMethod]
        public static AJAXPackets.GridControlPacket RefreshView(AJAXPackets.GridControlPacket param)
        {
            // Rebuilds the whole grid table. It needs the session file, the column set and the
            // timescale height, and any failure returns Accept false with no message.
            AJAXPackets.GridControlPacket returnValue = new AJAXPackets.GridControlPacket();

            returnValue.Accept = false;

            try
            {
                System.Web.SessionState.HttpSessionState s = HttpContext.Current.Session;
                HttpRequest request = HttpContext.Current.Request;

                MPPFile mpp = s["MPP"] as MPPFile;
                TColumnCollection cols = s["Columns"] as TColumnCollection;
                string viewname = request["ViewName"];
                string ViewType = "";
                if (request["ViewType"] != null)
                {
                    ViewType = request["ViewType"];
                }

                ViewData CView;
                // Same view resolution as Page_Load. With no file in session, mpp is null and this
                // throws, which the empty catch turns into a refusal.
                if (ViewType == "lower")
                {
                    if (s["LowerView"] != null)
                        CView = (Velvario.ZENBETRO.Mpp.ViewData)s["LowerView"];
                    else
                        CView = mpp.Views[viewname];
                }
                else
                {
                    CView = mpp.ActiveViewData;
                }

                // The unboxing cast throws when Page_Load or SetTimescaleHeight has never stored
                // the height; the catch then makes the reply a refusal.
                int iHeaderHeight = (int)s["TimescaleHeight"];

                StringBuilder sbDisplay = new StringBuilder();
                // Unlike InitTasks, the reply wraps the rows in the table and tbody, and opens
                // header row item_0 at the stored height.
                sbDisplay.Append("<table class=\"NormalText\" id=\"TasksHolder\" cellSpacing=\"0\" cellPadding=\"0\" align=\"left\" border=\"0\">");
                sbDisplay.Append("<tbody id=\"TasksHolderBody\" class=\"lefttop\">\r\n");
                sbDisplay.Append("<tr id=\"item_0\" height=\"" + iHeaderHeight + "\">");
                sbDisplay.Append(cols.Titles_ToHtmlString());

                // store the next 50 tasks from the current starting point
                // in the array list
                int PageIndex = 0;

                if (request["PagIndex"] != null)
                {
                    PageIndex = int.Parse(request["PagIndex"]);
                }

                int PageSize = 0;

                if (request["PagPage"] != null)
                {
                    PageSize = int.Parse(request["PagPage"]);
                }
                else
                {
                    PageSize = CView.AllTasks.Count;
                }

                int TotalCount = 0;

                // retrieve the required tasks from the utility class
                ArrayList filtnsrt;
                // Paging works as in InitTasks, but tasks come from GridControlMethods, using the
                // session instead of a page instance.
                Velvario.ZENBETRO.Mpp.Task[] tsks = GridControlMethods.getVisibleTasksForView(s, CView, ref PageIndex, ref PageSize, out TotalCount, out filtnsrt, false);

                // build an html string to store the information

                //Tasks are from pagind to pagind + 50
                for (int i = 0; i < tsks.Length; i++)
                {
                    sbDisplay.Append(cols.Data_ToHtmlString(i + 1, tsks[i], true));
                }

                // Adds the same 50 HPPMode padding rows as InitTasks, numbered after the real
                // rows.
                if (Global.HPPMode)
                {
                    int endpage = tsks.Length + 50;
                    for (int i = tsks.Length; i < endpage; i++)
                    {
                        sbDisplay.Append(cols.Data_ToHtmlString(i + 1, 21));
                    }

                }
                sbDisplay.Append("</tbody>");
                sbDisplay.Append("</table>");
                sbDisplay.Append(" <script language='javascript'>");
                // The same paging script as InitTasks, so the enclosing window's page sizes are
                // updated after a refresh too.
                sbDisplay.Append("var TASKSINVIEW=" + tsks.Length + ";");
                sbDisplay.Append("if (window.parent != null) { ");
                sbDisplay.Append("var w = window.parent; ");
                sbDisplay.Append("if (w.parent != null) w = w.parent; ");
                sbDisplay.Append("if (w.SetPageSizes != null) w.SetPageSizes('");
                sbDisplay.Append(EncodeJScriptString(ViewType) + "',");

                sbDisplay.Append(filtnsrt.Count.ToString() + "," + PageIndex + ", " + PageSize);
                sbDisplay.Append(");");
                sbDisplay.Append("}");
                sbDisplay.Append("</script>");

                // RowIndex and ColIndex are echoed back from the request, and Accept is set only
                // after the whole table has been built.
                returnValue.InnerHTML = sbDisplay.ToString();
                returnValue.RowIndex = param.RowIndex;
                returnValue.ColIndex = param.ColIndex;

                returnValue.Accept = true;
            }
            catch (Exception)
            {
            }
            return returnValue;
        }
    }

}
