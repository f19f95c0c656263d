/*
 * Builds a printable, paged HTML version of a project's Gantt view. Page_Load reads paper,
 * orientation, margin and note settings from cookies (GetPage) and from query values, and opens
 * the project through Utils.OpenMppFile. It then calls Initialize to collect the visible tasks and
 * the date range, and Draw to lay out the pages. Draw steps through bands of task rows; for each
 * band it produces pages across the grid columns and then across the timescale, adding one
 * bordered table per page to objHolder. Headers, backgrounds, bars and legends are image URLs to
 * GenerateImage.aspx and GenerateTaskBar.aspx. When notes printing is on, a second pass lists task
 * notes on extra pages.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using Velvario.ZENBETRO.Mpp;
using System.Web.Hosting;
using System.Web.Compilation;
using System.Collections.Generic;
using Table = System.Web.UI.WebControls.Table;
using Image = System.Web.UI.WebControls.Image;

namespace Velvario.Web
{
    public partial class GanttChartPrint : System.Web.UI.Page, IRequiresSessionState
    {

        /// <summary>
        /// StartIndex is the one-based number of the first page kept in the output; after
        /// generating the pages, Draw removes StartIndex - 1 pages from the front of objHolder.
        /// </summary>
        protected int StartIndex = 1;
        /// <summary>
        /// Generation stops once objHolder holds this many pages. int.MaxValue means no page limit
        /// unless Page_Load replaces it from the query or from PrintThrottle.Print.
        /// </summary>
        protected int FinishIndex = 2147483647;
        protected string Title = "Print PDF";

        public Velvario.ZENBETRO.Mpp.MPPFile mpp;

        /// <summary>
        /// Index into PageSizes. GetPage also sets it to "7" for every recognised PageFormat
        /// cookie, so the zero-filled last entry is the one used; Page_Load overwrites that entry
        /// from CustomWidth and CustomHeight.
        /// </summary>
        protected string PaperSize = "7";
        /// <summary>
        /// Selects which slot of a PageSizes pair holds the width. Page_Load writes and reads the
        /// pair with the same index, so the page width is CustomWidth in either orientation.
        /// </summary>
        protected string PaperOrientation = "1"; // Landscape

        /// <summary>
        /// Custom page size in inches; Page_Load multiplies each value by _PixelsPerInch, so 17 x
        /// 11 becomes 1632 x 1056 pixels.
        /// </summary>
        protected string CustomWidth = "17";
        protected string CustomHeight = "11";
        /// <summary>
        /// Margins as text, parsed into the _mg floats. They are inches unless the MarginsUnit
        /// query value has Draw convert them.
        /// </summary>
        protected string MgLeft = "1";
        protected string MgRight = "1";
        protected string MgTop = "1";
        protected string MgBottom = "1";


        /// <summary>
        /// Initialize parses this with Convert.ToBoolean, so only "true" or "false" (any case) are
        /// accepted. Any other value throws, and the error ends up in mError.
        /// </summary>
        protected string PrintNotes = "false";

        /// <summary>
        /// Optional day/month/year values from cookies, split on '/'. They override the start and
        /// end of the printed timescale; when empty, the computed range is kept.
        /// </summary>
        protected string TimescaleFrom = "";
        protected string TimescaleTo = "";

        /// <summary>
        /// Tasks visible in the active view (no collapsed ancestor), in view order. Every task
        /// index used in Draw refers to this array.
        /// </summary>
        public Task[] Tasks;
        protected string strProjectName = "";

        private string[] mts = new string[] {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};

        private ViewData CView;

        /// <summary>
        /// Zero-based positions in Tasks that bound the printed range; a TaskRangeTo of -1 means up
        /// to the last task.
        /// </summary>
        protected int TaskRangeFrom;
        protected int TaskRangeTo = -1;
        protected string PageLang;
        private TColumnCollection ColumnColl;
        private TColumn Column;
        public Lang lang;

        protected string strLocation = "";
        protected string strEmailLocation = "";
        protected string ImagesPath = "";
        protected string mppfile = "";
        public string pass = "";
        protected bool SessionEnd = false;

        public StringBuilder sbDeadlines = new StringBuilder();

        protected int ProjectWeekStartDay = 0;
        public bool ShareView = false;

        protected DateTime sdate;// Day of first working task
        protected DateTime edate;// Day of last working task
        /// <summary>
        /// Left-edge date of the first horizontal page. Initialize sets it to the corrected start
        /// date, and Draw clamps bar starts to it.
        /// </summary>
        protected DateTime cdate;// = sdate;
        protected int Zoom;

        protected System.Web.UI.WebControls.PlaceHolder objHolder;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Per-task holder, created lazily in Draw's tsi array for each task whose bar row is
        /// drawn.
        /// </summary>
        public class TaskSpecificInformation
        {
            public int TaskPercentComplete;
        }

        /// <summary>
        /// Estimated average character width in pixels; StringToFit uses it to judge how many
        /// characters fit a pixel width.
        /// </summary>
        public static double CharMediumWidth = 6.0;

        /// <summary>
        /// A dated interval tagged as a task segment or a split.
        /// </summary>
        public class SplitInterval
        {
            public enum SplitType
            {
                Task = 0,
                Split = 1
            };
            public DateTime start;
            public DateTime finish;
            public SplitType type;

            public SplitInterval(DateTime start, DateTime finish, SplitType type)
		    {
                this.start = start;
                this.finish = finish;
                this.type = type;
		    }

            /// <summary>
            /// Finish minus start; negative when finish comes before start.
            /// </summary>
            public TimeSpan Duration
            {
                get
                {
                    return this.finish - this.start;
                }
            }
        }

        private int _pagewidth;
        private int _pageheight;
        private int _hPages;
        private int _vPages;
        private float _mgLeft;
        private float _mgRight;
        private float _mgTop;
        private float _mgBottom;
        /// <summary>
        /// Resolution used for every inch-to-pixel conversion of page size and margins.
        /// </summary>
        private int _PixelsPerInch = 96;
        private int _pagesize = 6;
        private int _pagelayout = 1; // Landscape
        /// <summary>
        /// Width/height pixel pairs per paper-size index, at 96 pixels per inch. The last pair
        /// starts as zeros and is filled from CustomWidth and CustomHeight before use.
        /// </summary>
        private int[][] PageSizes = new int[][]
		        {   new int[] {1580, 2230},
                    new int[] {1125, 1580},
                        new int[] {790, 1125},
                        new int[] {559, 790},
                        new int[] {816, 1340},
                        new int[] {816, 1050},
                        new int[] {1050, 1630},
                        new int[2]};

        /// <summary>
        /// Order matters here. GetPage must run before the paper fields are parsed, and mpp must be
        /// open before CView and lang are read. Initialize must run before Draw, because Draw uses
        /// Tasks, the dates and ShowTaskNotes set there. Any exception, including a bad number in a
        /// cookie or query value, stops setup and is kept only as text in mError.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                Response.Expires = -1;
                mppfile = Request.QueryString["mppfile"];
                pass = Request["pass"];

                // The out argument replaces the mppfile value read from the query string just
                // above.
                mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                this.GetPage();
                CView = mpp.ActiveViewData;

                lang = mpp.Lang;
                this.PageLang = Utils.LangValue(this.lang, "kFRMPageSetup_Page") + " ";

                // Base URL is the request URL cut just before the page name and its query. If the
                // URL lacks "GanttChartPrint.aspx?", IndexOf returns -1, Substring throws, and the
                // catch below records the error.
                strEmailLocation = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("GanttChartPrint.aspx?"));
                strLocation = "../";
                this.ImagesPath = strLocation + "Images/";

                // Zoom comes from the Zoom query value, or else from the DefaultZoom application
                // setting; a Zoom2 value overrides both.
                Zoom = int.Parse(Request.QueryString["Zoom"] == null ? Application["DefaultZoom"].ToString() : Request.QueryString["Zoom"]);
                Zoom = int.Parse(Request.QueryString["Zoom2"] == null ? Zoom.ToString() : Request.QueryString["Zoom2"]);

                _pagesize = int.Parse(this.PaperSize);
                _pagelayout = int.Parse(this.PaperOrientation);
                string w = this.CustomWidth;
                string h = this.CustomHeight;
                // In landscape (1) the height goes into slot 0 and the width into slot 1; portrait
                // swaps the slots. The SetPageSize call below reads them back with the same
                // indices.
                this.PageSizes[_pagesize][1 - _pagelayout] = (int)(double.Parse(h) * this._PixelsPerInch); //page height
                this.PageSizes[_pagesize][_pagelayout] = (int)(double.Parse(w) * this._PixelsPerInch); //page width

                this._mgLeft = float.Parse(this.MgLeft);
                this._mgRight = float.Parse(this.MgRight);
                this._mgTop = float.Parse(this.MgTop);
                this._mgBottom = float.Parse(this.MgBottom);

                ShareView = false;
                this.SetPageSize(this.PageSizes[_pagesize][_pagelayout], this.PageSizes[_pagesize][1 - _pagelayout]); //used SetPageSize(width, height)
                // r = 2 selects an explicit page window from s and f. Any other nonzero r keeps
                // StartIndex 1 and no limit. A missing or zero r takes the page limit from
                // PrintThrottle.Print.
                if (Request["r"] != null && int.Parse(Request["r"]) != 0)
                {
                    if (int.Parse(Request["r"]) == 2)
                    {
                        this.StartIndex = int.Parse(Request["s"]);
                        this.FinishIndex = int.Parse(Request["f"]);
                    }
                }
                else
                {
                    this.FinishIndex = PrintThrottle.Print();
                }

                Initialize();

                Draw();
   
            }
            catch (Exception ex)
            {
                mError = "TrackingGanttView1Print.PageLoad: " + ex.Message;
            }
        }

        public void SetPageSize(int _width, int _height)
        {
            this._pagewidth = _width;
            this._pageheight = _height;
        }

         public int ShowTaskNotesLeft = 0;
         public int ShowTaskNotesLinesLeftForTask = -1;

         public bool ShowTaskNotes = false;
         public bool ShowTaskNotesShowTime = false;



        /// <summary>
        /// Fills Tasks, the task range, the week start day and the sdate/edate/cdate bounds, then
        /// reads ShowTaskNotes. Failures go to mError through Utils.ErrorHandler instead of
        /// propagating, so Draw can run with partly set state.
        /// </summary>
        private void Initialize()
        {
            try
            {
                this.strProjectName = mpp.ProjectHeader.ProjectTab;

                //Collect visible tasks

                ArrayList vtasks = new ArrayList();

                // A task is kept only if its ParentTask chain contains no collapsed ancestor. Its
                // own Collapsed flag is not checked, so a collapsed summary task still prints but
                // its children do not.
                foreach (Task t1 in CView.AllTasks)
                {
                    bool all_expanded = true;
                    Task p = t1.ParentTask;
                    while (p != null)
                    {
                        if (p.Collapsed == true)
                        {
                            all_expanded = false;
                            break;
                        }
                        p = p.ParentTask;
                    }

                    if (all_expanded)
                    {
                        vtasks.Add(t1);
                    }
                }

                Tasks = MPPFile.ToArrayOfTasks(vtasks);

                // Missing query values leave TaskRangeFrom at 0 and TaskRangeTo at -1, which
                // together cover the whole list.
                if (Request.QueryString["TaskRangeFrom"] != null)
                {
                    TaskRangeFrom = int.Parse(Request.QueryString["TaskRangeFrom"]);
                }
                if (Request.QueryString["TaskRangeTo"] != null)
                {
                    TaskRangeTo = int.Parse(Request.QueryString["TaskRangeTo"]);
                }

                    //set first day of week
                    this.ProjectWeekStartDay = mpp.ProjectHeader.WeekStartDay;

                    // Start and end of the view's tasks are taken from the view's timescale and
                    // pixels per day; both then pass through SetTime000.
                    Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, Utils.PixelsPerDay(Request, CView), false);
                    
                    Utils.SetTime000(ref sdate);
                    Utils.SetTime000(ref edate);

                    // Read as day/month/year: t[0] is the day, t[1] the month, t[2] the year. A
                    // malformed value (too few parts, non-numbers, an impossible date) is
                    // swallowed, and the computed sdate stays.
                    if (TimescaleFrom != string.Empty)
                    {
                        string[] t = TimescaleFrom.Split('/');
                        try
                        {
                            DateTime tsdate = new DateTime(int.Parse(t[2]), int.Parse(t[1]), int.Parse(t[0]));
                            sdate = tsdate;
                        }
                        catch 
                        {
                        }
                    }
                    if (TimescaleTo != string.Empty)
                    {
                        string[] t = TimescaleTo.Split('/');
                        try
                        {
                            DateTime tedate = new DateTime(int.Parse(t[2]), int.Parse(t[1]), int.Parse(t[0]));
                            edate = tedate;
                        }
                        catch 
                        {
                        }
                    }
                    // The bounds, which may come from the user, are adjusted to the timescale and
                    // the week start. cdate then keeps the adjusted start as the fixed origin for
                    // all horizontal pages.
                    Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, ProjectWeekStartDay);
                    cdate = sdate;

                    this.ShowTaskNotes = Convert.ToBoolean(this.PrintNotes);
            }
            catch (Exception e)
            {
                mError = Utils.ErrorHandler("TrackingGanttView1Print", "Initialize", e);
            }
        }


        /// <summary>
        /// Lays out every page as a Table and adds it to objHolder. The outer loop advances through
        /// bands of task rows. For each band, the inner loop makes the pages: first grid columns
        /// that did not fit, then timescale slices from cdate to edate. In notes mode the outer
        /// loop makes a second pass over the range, one notes page per step. Exceptions are
        /// rethrown with a prefix and caught in Page_Load.
        /// </summary>
        protected void Draw()
        {
            try
            {
                // A 1x1 bitmap exists only to give ComputeBarTextLength a Graphics object for
                // measuring text.
                Bitmap bmap = new System.Drawing.Bitmap(1, 1);
                Graphics g = Graphics.FromImage(bmap);

                Font task_font = new Font("Arial Unicode MS",7);

                int CTaskCnt = 0;//number of tasks in the selected range
                                
                // Deadline per task index; each drawn task's value is read again below.
                DateTime [] deadlines = new DateTime[Tasks.Length];
                
                int i;
                for (i = 0; i < Tasks.Length; i++)
                {
                    deadlines[i] = (DateTime)Tasks[i].Deadline;
                }

                int Ctindex = 0;//first task of the range

                int Ctindex2 = TaskRangeTo == -1 ? Tasks.Length - 1 : 0;//last task of the range

                // Finds the range bounds. Ctindex becomes the TaskRangeFrom position. Ctindex2 is
                // where the count since that position reaches TaskRangeTo - TaskRangeFrom.
                // Example, From 2 and To 5: the count resets to 0 at index 2 and reaches 3 at
                // index 5, so Ctindex2 = 5. With To = -1 every index matches, so Ctindex2 ends at
                // the last task.
                int k1 = 0;
                int i1;
                for (i1 = 0; i1 < Tasks.Length; i1++)
                {
                    if (k1 == TaskRangeFrom)
                    {
                        Ctindex = i1;
                        CTaskCnt = 0;
                    }

                    if (TaskRangeTo != -1 && CTaskCnt == TaskRangeTo - TaskRangeFrom || TaskRangeTo == -1)
                    {
                        Ctindex2 = i1;
                    }
                    CTaskCnt++;
                    k1++;
                }


                // For an explicit range the count is To - From + 1 (4 in the example above). With
                // To = -1 it stays at the number of tasks from TaskRangeFrom to the end, because
                // the counter restarted there.
                if (TaskRangeTo != -1)
                {
                    CTaskCnt = TaskRangeTo - TaskRangeFrom + 1;
                }

                float ppd = 16.0F; //Pixels Per Day  
                int col_width = Utils.PixelsPerBottomColumn(Request, CView);

                // Pixels per day for the current view; every date-to-pixel conversion below
                // multiplies or divides by it.
                ppd = Utils.PixelsPerDay(Request, CView);


                this.ShareView = this._pagewidth > 1200 ? true : false;

                //Subtract margin sizes
                double cf = 1;
                // cf converts margin values to inches: 1 for inches, about 0.3937 per centimetre
                // for "c", about 0.03937 per millimetre for "m".
                if (Request.QueryString["MarginsUnit"] != null)
                {
                    if (Request.QueryString["MarginsUnit"] == "c")
                    {
                        cf = 0.39370078740157477;
                    }
                    if (Request.QueryString["MarginsUnit"] == "m")
                    {
                        cf = 0.03937007874015748;
                    }
               
                }
                // The usable width loses the left plus right margin in pixels, scaled by 1.04
                // raised to the average margin (at least 0.5), plus 10 pixels. Example: 1-inch
                // margins give 192 * 1.04 = 199, so 209 in all; a 1632-pixel page keeps 1423.
                // Height is reduced the same way.
                this._pagewidth -= (int)(((_mgLeft + _mgRight) * this._PixelsPerInch) * cf * Math.Pow(1.04, Math.Max(0.5, ((_mgLeft + _mgRight) / 2) * cf))) + 10;

                this._pageheight -= (int)(((_mgTop + _mgBottom) * this._PixelsPerInch) * cf * Math.Pow(1.04, Math.Max(0.5, ((_mgTop + _mgBottom) / 2) * cf))) + 10;

                // Margins averaging a quarter inch or less take another 10 pixels off.
                if (((_mgLeft + _mgRight) / 2) * cf <= 1.0 / 4.0 + 0.001)
                {
                    this._pagewidth -= 10;
                }
                if (((_mgTop + _mgBottom) / 2) *cf <= 1.0 / 4.0 + 0.001)
                {
                    this._pageheight -= 10;
                }


                // Neither dimension may drop below two inches (192 pixels), whatever the margins.
                if (this._pagewidth < this._PixelsPerInch * 2)
                {
                    this._pagewidth = this._PixelsPerInch * 2;
                }
                if (this._pageheight < this._PixelsPerInch * 2)
                {
                    this._pageheight = this._PixelsPerInch * 2;
                }

                int rh = 21;//row height
                int hh = 30;//headers height
                int lh = 75;//legend height: height of legend image + height of legend text

                double fm = ppd;

                TimeSpan ts = edate.Subtract(sdate);
                // Pixel length of the whole timescale and a page-count estimate from it, with a
                // floor of two horizontal pages.
                int pixels_for_timespan = (int) (fm * Math.Ceiling((double) ts.Days)) + Utils.GetPixels2(cdate, ppd, sdate);
                this._hPages = (int) Math.Ceiling((double) (pixels_for_timespan) / this._pagewidth) + 1;

                if (this._hPages < 2)
                {
                    this._hPages = 2;
                }

                // Rows of rh pixels that fit after a 15-pixel reserve, the legend and the header,
                // minus one. Example: an 847-pixel height gives floor(727 / 21) - 1 = 33 lines, so
                // 70 tasks need ceil(70 / 33) = 3 vertical pages.
                int lppn = (int) Math.Floor((double)(this._pageheight - 15 - lh - hh) / rh) - 1; //lines per page number
                this._vPages = CTaskCnt % lppn == 0 ? 0 + CTaskCnt / lppn : 1 + CTaskCnt / lppn;
                if (this._vPages < 1) 
                {
                    this._vPages = 1;
                }

                int NumColumns = (int)Math.Floor((this._pagewidth - 4) / (double)col_width);
                int OTaskCnt = 0; //tasks that fit on a page
                int Ctindex_2 = Ctindex; //first task of the range, kept for the notes pages
                int Ctm = -1; //last task printed on the page
                int horizontalpcnt = 75;

                ColumnColl = new TColumnCollection(this, mpp, CView);

                TaskSpecificInformation[] tsi = new TaskSpecificInformation[Tasks.Length];

                DateTime d1, d2;

                d1 = cdate;
                d2 = d1.AddDays(this._pagewidth / ppd);

                // A missing BarFormat value counts as true; deadline icons are drawn only when it
                // is present and equals "false".
                bool BarFormat = Request["BarFormat"] != null ? Request["BarFormat"].ToLower() != "false" : true;

                Table sheetTable = new Table();
                int page_number = 0;
                int vpage = 0; //vertical page counter

                // Continue while range tasks remain for the chart pass. With notes enabled, also
                // continue when the chart pass is done but notes are still counted as pending, or
                // during the notes pass while tasks remain.
                while (Ctindex <= Ctindex2 || (this.ShowTaskNotes && ((Ctindex > Ctindex2 && !this.ShowTaskNotesShowTime && this.ShowTaskNotesLeft > 0) || (Ctindex <= Ctindex2 && this.ShowTaskNotesShowTime))))
                {
                    // Switches to the notes pass once. The range is rewound to its first task, and
                    // the inner loop is limited to a single page per step.
                    if (this.ShowTaskNotes && Ctindex > Ctindex2 && !this.ShowTaskNotesShowTime)
                    {
                        this.ShowTaskNotesShowTime = true;
                        Ctindex = Ctindex_2; //back to the first
                        Ctm = -1;
                    }

                    d1 = cdate;
                    d2 = d1.AddDays(this._pagewidth / ppd); //end date => start date + page width / pixels per day

                    ColumnColl.Print_Start();
                    int hpage = 0; //horizontal page counter
                    // In the notes pass each outer step makes one page. Otherwise pages are made
                    // until the slice start reaches edate. Grid-only pages do not advance d1, so
                    // they add pages without moving through time.
                    while (ShowTaskNotesShowTime ? hpage < 1 : d1 < edate)
                    {
                        // ColumnColl hands out the next batch of columns that fits the page width.
                        // Once all are handed out, an empty collection makes the page pure
                        // timescale. FillWholePage is called only for a batch that still leaves
                        // columns after it.
                        TColumnCollection columns = ColumnColl.AreColumnsStillToPrint ? ColumnColl.NextCollumnsThatFitIn(this._pagewidth) : new TColumnCollection();
                        if (ColumnColl.AreColumnsStillToPrint)
                        {
                            columns.FillWholePage(this._pagewidth);
                        }

                        // For the last batch, horizontalpcnt is the share of the page it uses.
                        // ShareView puts grid and chart side by side when that share is strictly
                        // between 0 and 100 and more than 11 pixels remain. Example: 600 pixels of
                        // columns on a 1423-pixel page give 42 percent and 813 spare pixels, so
                        // the page is shared.
                        horizontalpcnt = ColumnColl.AreColumnsStillToPrint ? 100 : (columns.Width * 100) / this._pagewidth;
                        this.ShareView = horizontalpcnt > 0 && horizontalpcnt < 100 && this._pagewidth - columns.Width - 10 > 1;
                        if (!ShareView)
                        {
                            horizontalpcnt = 100;
                        }

                        //*********************************************** PAGE STARTS
                        sheetTable = new Table();

                        // Each page forces a printer page break after itself; after the loop, the
                        // break is removed from the last page.
                        sheetTable.Style.Add("page-break-after", "always");
                        sheetTable.CellPadding = 0;
                        sheetTable.CellSpacing = 0;
                        sheetTable.BorderWidth = Unit.Parse("0px");

                        TableRow sheetRow = new TableRow();
                        TableCell sheetCell = new TableCell();
                        sheetCell.ColumnSpan = 2;
                        Image topMarginImage = new Image();
                        topMarginImage.ImageUrl = ImagesPath + "pix.gif";
                        topMarginImage.Width = Unit.Parse("1px");
                        topMarginImage.Height = Unit.Parse((int)(this._mgTop * this._PixelsPerInch) + "px");
                        topMarginImage.BorderWidth = Unit.Parse("0px");


                        sheetRow = new TableRow();
                        sheetCell = new TableCell();
                        Image leftMarginImage = new Image();
                        leftMarginImage.ImageUrl = ImagesPath + "pix.gif";
                        leftMarginImage.Width = Unit.Parse((int)(this._mgLeft * this._PixelsPerInch) + "px");
                        leftMarginImage.Height = Unit.Parse("1px");
                        leftMarginImage.BorderWidth = Unit.Parse("0px");

                        sheetCell = new TableCell();
                        Table pagetable = new Table();
                        pagetable.Width = Unit.Parse(this._pagewidth.ToString() + "px");
                        pagetable.Height = Unit.Parse((this._pageheight).ToString() + "px");
                        pagetable.CellPadding = 0;
                        pagetable.CellSpacing = 0;
                        pagetable.BorderWidth = Unit.Parse("1px");
                        pagetable.BorderColor = Color.Black;

                        TableRow pageRow = new TableRow();
                        TableCell pageCell = new TableCell();
                        pageCell.VerticalAlign = VerticalAlign.Top;

                        Table contentTable = new Table();
                        contentTable.Width = Unit.Parse(this.ShareView ? this._pagewidth * horizontalpcnt / 100 + "px" : "100%");
                        contentTable.CellPadding = 0;
                        contentTable.CellSpacing = 0;

                        int OTaskCnt2 = Ctindex;
                        OTaskCnt = 0;

                        // Space for task rows starts as page height minus the 15-pixel reserve,
                        // the legend, the header and one row. Each task's own height is then
                        // subtracted until the space runs out. Example: 847 pixels give 706, which
                        // 21-pixel tasks use up after 33 tasks, so OTaskCnt = 33.
                        int rows_left = (int)Math.Floor((double)(this._pageheight - 15 - lh - hh)) - rh;
                        for (; OTaskCnt2 < Tasks.Length; OTaskCnt2++)
                        {
                            rows_left -= Utils.HeightPixelsForTask(Tasks[OTaskCnt2], CView);
                            if (rows_left <= 0)
                            {
                                break;
                            }
                            OTaskCnt++;
                        }

                        //RIGHT

                        Table righttable = new Table();
                        righttable.CellPadding = 0;
                        righttable.CellSpacing = 0;
                        righttable.BorderWidth = Unit.Parse("0px");


                        TableRow sharedRow = new TableRow(); righttable.Rows.Add(sharedRow);
                        TableCell gridCell = new TableCell(); sharedRow.Cells.Add(gridCell);
                        gridCell.VerticalAlign = VerticalAlign.Top;

                        TableCell chartCell = new TableCell(); sharedRow.Cells.Add(chartCell);
                        chartCell.VerticalAlign = VerticalAlign.Top;

                        // Notes pass: lh drops to 50 for the rest of the run. Notes of tasks from
                        // Ctindex to the end of the range are laid out as rows of a 30-pixel id
                        // cell plus a text cell until the page is full.
                        if (this.ShowTaskNotesShowTime)
                        {
                            lh = 50; //height of time header
                            int tni = Ctindex; // task notes index
                            int line_counter=0;//how many lines the page already holds
                            for (; tni <= Ctindex2; tni++)
                            {
                                string tnotes = Tasks[tni].NotesText;
                                if (tnotes != "" && tnotes != null)
                                {

                                    // The first entry is the bold task name fitted to the page.
                                    // Each newline-separated part of the notes follows, wrapped
                                    // into pieces that StringToFit says fit. An empty part still
                                    // yields one empty line.
                                    ArrayList lin = new ArrayList();
                                    //Add task name to section, line 0
                                    lin.Add(StringToFit(Tasks[tni].Name, this._pagewidth - 30 - 10, true));
                                    //break task notes into subsections
                                    string[] subsects = tnotes.Split('\n');
                                    for (int j = 0; j < subsects.Length; j++) //each subsection will have subsequent lines of itself
                                    {
                                        while (subsects[j].Length == 0 || subsects[j].Length > 0)
                                        {
                                            string line = StringToFit(subsects[j], this._pagewidth - 30 - 10); //10 px right margin and 30 px for the task ids
                                            // A truncated piece ends with the "..." that
                                            // StringToFit appended; it is stripped so only real
                                            // text is printed and removed from the remainder.
                                            if (line != subsects[j] && line.Length >= 3) //removes the trailing "..."
                                            {
                                                line = line.Remove(line.Length - 3, 3);
                                            }
                                            lin.Add(line);
                                            // Drops the printed characters from the part so the
                                            // next round wraps the rest; the loop ends when
                                            // nothing is left.
                                            subsects[j] = subsects[j].Remove(0, Math.Min(subsects[j].Length, line.Length));
                                            if (subsects[j].Length <= 0)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    
                                    // For a task continued from the previous page, printing
                                    // resumes at lin.Count - ShowTaskNotesLinesLeftForTask, the
                                    // first line not yet printed.
                                    int start_linenumber = this.ShowTaskNotesLinesLeftForTask == -1 ? 0 : lin.Count - ShowTaskNotesLinesLeftForTask;//proper index to show for task notes continued in a new page
                                    for (; start_linenumber < lin.Count; start_linenumber++)
                                    {
                                        TableRow notesRow = new TableRow();
                                        // Note rows are rh * 4 / 5 + 2 pixels high, 18 when rh is
                                        // 21. With 797 pixels left after lh, 44 rows fit, since a
                                        // 45th would need 810.
                                        notesRow.Height = (Unit)(rh * 4 / 5 + 2);

                                        if ((1 + line_counter) * Convert.ToInt32(notesRow.Height.Value) > this._pageheight - lh) //adding 1 for the header of the page
                                        {
                                            // On overflow the index steps back to the last printed
                                            // line, so lin.Count - start_linenumber - 1 below is
                                            // the number of lines still to print.
                                            start_linenumber--;
                                            break;
                                        }

                                        TableCell notesCell = new TableCell();
                                        notesCell.Width = (Unit)30;
                                        notesCell.Text = start_linenumber == 0 ? Tasks[tni].VisibleID.ToString() : ""; 
                                        notesCell.Font.Size = (FontUnit)8;
                                        notesRow.Cells.Add(notesCell); //setting task number
                                        
                                        notesCell = new TableCell();
                                        notesCell.Text = HttpUtility.HtmlEncode(lin[start_linenumber] as string);
                                        notesCell.Font.Size = (FontUnit)8;
                                        if (start_linenumber == 0)
                                        {
                                            notesCell.Font.Bold = true;
                                        }   
    
                                        notesRow.Cells.Add(notesCell); //setting string as cell text
                                        contentTable.Rows.Add(notesRow); //adding line to virtual table
                                        line_counter++;
                                    }
                                    // The task is finished when every line was printed: one fewer
                                    // task is counted as pending, and the continuation marker
                                    // returns to -1.
                                    if (start_linenumber >= lin.Count)
                                    {
                                        ShowTaskNotesLeft--;
                                        ShowTaskNotesLinesLeftForTask = -1;
                                    }
                                    else
                                    {
                                        ShowTaskNotesLinesLeftForTask = lin.Count - start_linenumber - 1;
                                        break; //page full, continue on another page
                                    }
                                }
                            }
                            // Ctm marks the last task handled. After a complete pass tni is past
                            // the range end, so the outer loop stops. When a task overflowed, Ctm
                            // is the task before it, so Ctindex = Ctm + 1 resumes that same task
                            // on the next page.
                            if (ShowTaskNotesLinesLeftForTask == -1)
                            {
                                Ctm = tni;
                            }
                            else
                            {
                                Ctm = tni - 1;
                            }
                        }
                        else
                        {
                            int totalpixels = this._pagewidth;
                            bool columns_done = columns.Count == 0;
                            bool done_with_linear_timescale = false;
                            // Builds one page body. A grid batch is drawn first. On a shared page
                            // the loop goes round again and draws the timescale beside the grid;
                            // otherwise a grid page ends after its columns. A page with no columns
                            // goes straight to the timescale.
                            do
                            {
                                if (!columns_done)
                                {
                                    try
                                    {
                                        //TABLE WITH TASKS
                                        try
                                        {
                                            if (vpage >= 0)
                                            {
                                                TableRow column_titles = new TableRow();
                                                column_titles.ID = "item_0";
                                                column_titles.Height = Unit.Parse(hh.ToString() + "px");
                                                foreach (TColumn t in columns)
                                                {
                                                    column_titles.Cells.Add(t.Title_ToCell());
                                                }
                                                contentTable.Rows.Add(column_titles);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new Exception("Header:" + ex.Message);
                                        }

                                        // Ctm becomes Ctindex plus the number of fitting tasks,
                                        // capped at the list and range ends. Rows are drawn from
                                        // Ctindex through Ctm inclusive. With Ctindex 0, OTaskCnt
                                        // 33 and enough tasks, rows 0 to 33 appear and the next
                                        // band starts at 34.
                                        Ctm = Ctindex;
                                        int counted = 0;
                                        for (; counted < OTaskCnt && Ctm + counted < Tasks.Length && Ctm + counted <= Ctindex2; counted++)
                                        {
                                        }
                                        Ctm += Math.Max(0, counted);

                                        // Indentation is measured from the outline level of the
                                        // first visible task, at 16 pixels per level.
                                        int first_outline = Tasks[0].OutlineLevel;
                                        int ti = Ctindex;
                                        for (; ti <= (Ctm < Tasks.Length ? Ctm : Tasks.Length - 1) && ti <= Ctindex2; ti++)
                                        {
                                            // rh takes each task's own height while rows are
                                            // drawn; it is reset to 21 before the timescale part.
                                            rh = Utils.HeightPixelsForTask(Tasks[ti], CView);

                                            int indent = Tasks[ti].OutlineLevel - first_outline;

                                            TableRow taskRow = new TableRow(); 
                                            taskRow.ID = "item_" + ti.ToString();
                                            taskRow.Height = Unit.Parse(rh.ToString()+"px");

                                            foreach (TColumn t in columns)
                                            {
                                                // Fixed columns use the view's text style at index
                                                // 1; other cells take the style that matches the
                                                // task.
                                                TextStyle tstyle = t.Fixed ? CView.TextStyles[1] : Velvario.HReports.RTextStyles.GetStyle(Tasks[ti], CView);

                                                TableCell taskCell = t.Data_ToCell(Tasks[ti], ti);
                                    
                                                if (t.FieldType == 14) //if task name indent
                                                {
                                                    taskCell.Style.Add("TEXT-INDENT", (indent * 16) + "px");
                                                }

                                                taskCell.Font.Bold = tstyle.Bold;
                                                taskCell.Font.Italic = tstyle.Italic;
                                                taskCell.Font.Underline = tstyle.Underline;
                                                taskCell.Font.Name = tstyle.FontName;
                                                taskCell.Font.Size = new FontUnit(tstyle.FontSize.ToString() + "pt");
                                                taskCell.ForeColor = tstyle.CellColor;
                                                taskCell.Style.Add("border-right", "1px outset");

                                                taskRow.Cells.Add(taskCell);
                                            }
                                            contentTable.Rows.Add(taskRow);
                                        }

                                        // On a shared page the grid goes into the left cell of
                                        // righttable. The remaining width, minus a 10-pixel gap,
                                        // becomes the chart width, and d2 is moved to match. If
                                        // nothing would remain, sharing is dropped and the full
                                        // width restored.
                                        if (this.ShareView && horizontalpcnt < 100)
                                        {
                                            gridCell.Controls.Add(contentTable);
                                            this._pagewidth = this._pagewidth - columns.Width - 10;
                                            if (this._pagewidth < 1)
                                            {
                                                this.ShareView = false;
                                                columns_done = false;
                                                this._pagewidth = totalpixels;
                                                d2 = d1; //no other page to fill
                                            }
                                            else
                                            {
                                                d2 = d1.AddDays(this._pagewidth / ppd);
                                                Utils.SetTime000(ref d2);
                                                columns_done = true;

                                                contentTable = new Table();
                                                contentTable.Width = Unit.Parse(this._pagewidth + "px");
                                                contentTable.Height = Unit.Parse("1px");
                                                contentTable.CellPadding = 0;
                                                contentTable.CellSpacing = 0;
                                            }
                                        }
                                        else if (ColumnColl.AreColumnsStillToPrint)
                                        {
                                            columns_done = false;
                                        }
                                        else
                                        {
                                            columns_done = true;
                                        }
                                        // In a do-while, continue jumps to the loop condition, so
                                        // the chart part below runs on this page only when sharing
                                        // left columns_done true.
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception("Task panel: " + ex.Message);
                                    }
                                }

                                // Timescale part: GenerateImage.aspx renders the background tiers
                                // and the header tiers for this slice's start date and width. The
                                // URLs pass through the timescale settings from the request, the
                                // week start, and the project and view names.
                                done_with_linear_timescale = true;

                                rh = 21;

                                StringBuilder backUrl = new StringBuilder();
                                backUrl.Append("GenerateImage.aspx?What=GCBackTiers");
                                backUrl.Append("&Height=10");
                                backUrl.Append("&DateFrom=");
                                backUrl.Append(d1.ToString());
                                backUrl.Append("&Width=");
                                backUrl.Append(this._pagewidth.ToString());

                                backUrl.Append("&TsSize=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["TsSize"]));
                                backUrl.Append("&NumTiers=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["NumTiers"]));
                                backUrl.Append("&TopUnits=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["TopUnits"]));
                                backUrl.Append("&TopCount=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["TopCount"]));
                                backUrl.Append("&MiddleUnits=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["MiddleUnits"]));
                                backUrl.Append("&MiddleCount=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["MiddleCount"]));
                                backUrl.Append("&BottomUnits=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["BottomUnits"]));
                                backUrl.Append("&BottomCount=");
                                backUrl.Append(HttpUtility.UrlEncode(Request["BottomCount"]));

                                backUrl.Append("&BackColor=255.255.255.255");

                                backUrl.Append("&PWSD=");
                                backUrl.Append(this.ProjectWeekStartDay.ToString());
                                backUrl.Append("&lng=" + HttpUtility.UrlEncode(Request["lng"]));
                            
                                backUrl.Append("&mppfile=");
                                backUrl.Append(HttpUtility.UrlEncode(mppfile));
                                backUrl.Append((pass != null ? "&pass=" + HttpUtility.UrlEncode(pass) : "") + "&ViewName=" + HttpUtility.UrlEncode(CView.Name));
                                contentTable.BackImageUrl = backUrl.ToString();

                                if (vpage >= 0)
                                {
                                    TableRow headerRow = new TableRow();
                                    headerRow.Height = Unit.Parse(hh.ToString() + "px");
                                    Image headerImage = new Image();

                                    StringBuilder headerUrl = new StringBuilder();
                                    headerUrl.Append("GenerateImage.aspx?What=GCHeaderTiers");
                                    headerUrl.Append("&Height=" + hh);
                                    headerUrl.Append("&DateFrom=");
                                    headerUrl.Append(d1.ToString());
                                    headerUrl.Append("&Width=");
                                    headerUrl.Append(this._pagewidth.ToString());
                                    headerUrl.Append("&TsSize=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["TsSize"]));
                                    headerUrl.Append("&NumTiers=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["NumTiers"]));
                                    headerUrl.Append("&TopUnits=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["TopUnits"]));
                                    headerUrl.Append("&TopCount=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["TopCount"]));
                                    headerUrl.Append("&MiddleUnits=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["MiddleUnits"]));
                                    headerUrl.Append("&MiddleCount=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["MiddleCount"]));
                                    headerUrl.Append("&BottomUnits=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["BottomUnits"]));
                                    headerUrl.Append("&BottomCount=");
                                    headerUrl.Append(HttpUtility.UrlEncode(Request["BottomCount"]));

                                    headerUrl.Append("&BackColor=255.255.255.255");
                                    headerUrl.Append("&PWSD=");
                                    headerUrl.Append(this.ProjectWeekStartDay.ToString());
                                    headerUrl.Append("&lng=" + HttpUtility.UrlEncode(Request["lng"]));
                                    headerUrl.Append("&mppfile=" + HttpUtility.UrlEncode(mppfile) + (pass != null ? "&pass=" + HttpUtility.UrlEncode(pass) : "") + "&ViewName=" + HttpUtility.UrlEncode(CView.Name));

                                    headerImage.ImageUrl = headerUrl.ToString();
                                    headerImage.AlternateText = "Header";

                                    TableCell headerCell = new TableCell();

                                    headerCell.HorizontalAlign = HorizontalAlign.Left;

                                    headerCell.VerticalAlign = VerticalAlign.Top;

                                    headerCell.Wrap = false;
                                    headerCell.CssClass = "Header3";

                                    headerCell.Controls.Add(headerImage);
                                    headerRow.Cells.Add(headerCell);
                                    contentTable.Rows.Add(headerRow);
                                }

                                //TASKS
                                int ot_count = Ctindex;
                                for (; ot_count <= (Ctm < Tasks.Length ? Ctm : Tasks.Length - 1) && ot_count <= Ctindex2; ot_count++)
                                {
                                    // Null tasks and tasks with HideBar get only a 1-pixel spacer
                                    // of the task's height, so bar rows stay aligned with the grid
                                    // rows.
                                    bool Tnull = Tasks[ot_count].IsNull;

                                    if ((bool)Tasks[ot_count].HideBar)
                                    {
                                        Tnull = true;
                                    }

                                    // Counts tasks with notes each time one gets a bar row. The
                                    // notes pass decrements the count as it finishes each task,
                                    // and the outer loop starts that pass only while the count is
                                    // positive.
                                    if (Tasks[ot_count].Notes != "")
                                    {
                                        ShowTaskNotesLeft++;
                                    }

                                    if (tsi[ot_count] == null)
                                    {
                                        tsi[ot_count] = new TaskSpecificInformation();
                                    }

                                    DateTime tstart = (DateTime)Tasks[ot_count].Start;
                                    DateTime tfinish = (DateTime)Tasks[ot_count].Finish;

                                    //TABLE WITH ACTIVITY
                                    TableRow barRow = new TableRow();

                                    barRow.Height = (Unit)Utils.HeightPixelsForTask(Tasks[ot_count], CView);

                                    TableCell barCell = new TableCell();

                                    barCell.HorizontalAlign = HorizontalAlign.Left;
                                    barCell.VerticalAlign = VerticalAlign.Middle;
                                    barCell.Height = (Unit)Utils.HeightPixelsForTask(Tasks[ot_count], CView);

                                    barCell.Wrap = false;
                                    barCell.CssClass = "ReportSText";

                                    if (Tnull)
                                    {
                                        Image bbmp = new Image();
                                        bbmp.ImageUrl = "../Images/pix.gif";
                                        bbmp.Width = Unit.Parse("1px");
                                        bbmp.Height = Unit.Parse(Utils.HeightPixelsForTask(Tasks[ot_count], CView) + "px");

                                        barCell.Controls.Add(bbmp);

                                        barCell.Height = bbmp.Height;
                                    }
                                    else
                                    {
                                        // Baseline values are used only when both dates are set. A
                                        // failed cast or a year-1 date falls back to
                                        // MinValue/MaxValue and zero duration, which the
                                        // BaselineDuration > 0 test below ignores.
                                        int BaselineDuration = 0;
                                        DateTime BaselineStart, BaselineFinish;
                                        try
                                        {
                                            BaselineDuration = (int)Tasks[ot_count].BaselineDuration.Duration;
                                            BaselineStart = (DateTime)Tasks[ot_count].BaselineStart;
                                            BaselineFinish = (DateTime)Tasks[ot_count].BaselineFinish;

                                            if (BaselineStart.Year == 1 || BaselineFinish.Year == 1)
                                            {
                                                throw new Exception(); //dates are null
                                            }
                                        }
                                        catch
                                        {
                                            BaselineStart = DateTime.MinValue;
                                            BaselineFinish = DateTime.MaxValue;
                                            BaselineDuration = 0;
                                        }

                                        int DeadlineIconWidth = 0;

                                        deadlines[ot_count] = (DateTime)Tasks[ot_count].Deadline;

                                        // The icon is placed only when a deadline is set,
                                        // BarFormat is false and the deadline falls in [d1, d2).
                                        // It is 13 pixels wide, so its left offset is the
                                        // deadline's pixel position minus 6 to centre it.
                                        if (deadlines[ot_count].Year != 1 && !BarFormat && d1.Ticks <= deadlines[ot_count].Ticks && deadlines[ot_count].Ticks < d2.Ticks)
                                        {
                                            DeadlineIconWidth = 13;
                                            int DLFP = Utils.GetPixels2(d1, ppd, deadlines[ot_count]) - (int)Math.Floor(DeadlineIconWidth / 2.0);
                                            Image icon = new Image();
                                            icon.ID = "Deadline" + ot_count;
                                            icon.ImageUrl = "../images/deadline.gif";
                                            icon.Style.Add("position", "relative");
                                            icon.Style.Add("z-index", "99");
                                            icon.Style.Add("left", DLFP.ToString() + "px");
                                            icon.Style.Add("top", "2px");
                                            icon.BorderWidth = Unit.Parse("0px");
                                            icon.Width = Unit.Parse("13px");
                                            icon.Height = Unit.Parse("16px");
                                            icon.ToolTip = Tasks[ot_count].Deadline.ToString();

                                            barCell.Controls.Add(icon);
                                        }

                                        // The bar span is widened to cover the baseline and the
                                        // deadline, so whichever element starts first or ends last
                                        // sets the image extent.
                                        if (BaselineDuration > 0)
                                        {
                                            if (BaselineStart < tstart)
                                            {
                                                tstart = BaselineStart;
                                            }
                                            if (BaselineFinish > tfinish)
                                            {
                                                tfinish = BaselineFinish;
                                            }
                                        }
                                        if (deadlines[ot_count].Year > 1)
                                        {
                                            if ((DateTime)Tasks[ot_count].Deadline < tstart)
                                            {
                                                tstart = (DateTime)Tasks[ot_count].Deadline;
                                            }
                                            if ((DateTime)Tasks[ot_count].Deadline > tfinish)
                                            {
                                                tfinish = (DateTime)Tasks[ot_count].Deadline;
                                            }
                                        }

                                        Tasks[ot_count].ComputeBarTextLength(mpp, g, new SizeF(ppd, 17f), mpp.OptionsViewDate.Default, this.CView.Name, true, this.lang, new Point(100, 100), null);
                                    
                                        // Leaves room for bar text. The start moves back by (30 +
                                        // left text width) pixels' worth of days, but not before
                                        // cdate; the finish moves forward by (50 + right text
                                        // width). Example: at 16 pixels per day, a 50-pixel left
                                        // text moves the start back 5 days.
                                        tstart = tstart.AddDays(-(30 + Tasks[ot_count].LeftBarTextLength) / ppd);
                                        if (cdate > tstart)
                                        {
                                            tstart = cdate;
                                        }
                                        Utils.SetTime000(ref tstart);

                                        tfinish = tfinish.AddDays(((50 + Tasks[ot_count].RightBarTextLength) / ppd));

                                        DateTime xi = DateTime.MinValue;
                                        DateTime xf = DateTime.MinValue;

                                        // xi is where the bar image begins on this slice: the
                                        // task's own start if it falls in the slice, or the slice
                                        // start if the bar is already running there. Otherwise no
                                        // image is drawn.
                                        if (d1 <= tstart && tstart < d2)
                                        {
                                            xi = tstart;
                                        }
                                        else if (tstart <= d1 && d1 < tfinish)
                                        {
                                            xi = d1;
                                        }

                                        if (xi != DateTime.MinValue)
                                        {
                                            // The image runs from xi to the later of the slice end
                                            // and the task end, then is clipped to the page.
                                            // Example: a 400-pixel offset with 1200 pixels of bar
                                            // on a 1423-pixel page is cut to 1023.
                                            xf = d2 > tfinish ? d2 : tfinish;

                                            int dii_1 = Utils.GetPixels2(d1, ppd, xi);
                                            int dii = Utils.GetPixels2(xi, ppd, xf);

                                            if (dii_1 + dii > this._pagewidth)
                                            {
                                                dii -= (dii_1 + dii - this._pagewidth);
                                            }

                                            DateTime reftime = mpp.ProjectHeader.StartDate;
                                            Utils.SetTime000(ref reftime);

                                            string id = "taskindex" + ot_count;
                                            // The task object goes into session under a key built
                                            // from its index in Tasks; the bar URL itself
                                            // identifies the task by UniqueID.
                                            Session[id] = Tasks[ot_count];

                                            Image barImage = new Image();
                                            barImage.ImageUrl = "GenerateTaskBar.aspx?mppfile=" + HttpUtility.UrlEncode(mppfile) + (pass != null ? "&pass=" + HttpUtility.UrlEncode(pass) : "") + "&ViewName=" + HttpUtility.UrlEncode(CView.Name) + "&Width=" + (dii + 1) + "&Height=" + Utils.HeightPixelsForTask(Tasks[ot_count], CView) + "&taskindex=" + Tasks[ot_count].UniqueID + "&pixelsperday=" + ppd + "&refdate=" + reftime.Add(tstart - xi) + "&startdate=" + tstart + "&taskrows=" + Utils.NumberOfRowsForTaskForView(Tasks[ot_count], CView) + "&rowheight=" + 21;
                                            barImage.Style.Add("position", "relative");
                                            // The bar is shifted relatively by its offset, minus
                                            // the deadline icon's width when an icon precedes it
                                            // in the same cell.
                                            barImage.Style.Add("left", (dii_1 - DeadlineIconWidth).ToString());
                                            barImage.Height = (Unit)Utils.HeightPixelsForTask(Tasks[ot_count], CView);

                                            barCell.Controls.Add(barImage);
                                            barCell.Height = barImage.Height;
                                        }
                                    }

                                    barRow.Cells.Add(barCell);
                                    contentTable.Rows.Add(barRow);
                                }

                                // After a shared page, righttable (grid and chart cells) becomes
                                // the page content, and the full width is restored for the next
                                // page.
                                if (this.ShareView)
                                {
                                    chartCell.Controls.Add(contentTable);
                                    contentTable = righttable;
                                
                                    this._pagewidth = totalpixels; // now page is not shrinked!
                                }
                                // Moves the slice forward by one page width of days for the next
                                // horizontal page.
                                d1 = d2;
                                d2 = d1.AddDays(this._pagewidth / ppd);
                            }
                            while (this.ShareView && columns_done && !done_with_linear_timescale);
                        }

                        pageCell.Controls.Add(contentTable);
                        pageRow.Cells.Add(pageCell);
                        pagetable.Rows.Add(pageRow);


                        //STATUS BAR WITH DATES PAGE NUMBERS
                        if (lh > 0)
                        {
                            Image legendImage = new Image();

                            pageRow = new TableRow();
                            pageCell = new TableCell();
                            pageCell.VerticalAlign = VerticalAlign.Bottom;
                            pageCell.Height = Unit.Parse(Convert.ToString(lh) + "px");


                            Table pagetable2 = new Table();
                            pagetable2.Width = Unit.Parse("100%");
                            pagetable2.Height = Unit.Parse(Convert.ToString(lh) + "px");
                            pagetable2.CellPadding = 0;
                            pagetable2.CellSpacing = 0;
                            pagetable2.BorderWidth = Unit.Parse("1px");
                            pagetable2.BorderColor = Color.Black;


                            TableRow footerRow = new TableRow();

                            TableCell footerCell = new TableCell();
                            footerCell.CssClass = "NormalText";
                            // The left footer cell takes width / 3.5 and holds the fitted project
                            // name and today's date; the legend cell takes the rest.
                            footerCell.Width = Unit.Parse(Convert.ToString((int)(this._pagewidth / 3.5)) + "px");

                            footerCell.Text = "&nbsp;" + HttpUtility.HtmlEncode(StringToFit(Utils.LangValue(lang, "TASK_PROJECT") + ": " + mpp.ProjectHeader.ProjectTab, (int)footerCell.Width.Value)) + "<BR>&nbsp;" + HttpUtility.HtmlEncode(StringToFit(Utils.LangValue(lang, "kFRMODBC_DSA_Drivers_Date") + ": " + Utils.FormatDate(DateTime.Today, lang), (int)footerCell.Width.Value));

                            footerRow.Cells.Add(footerCell);


                            //IMAGE IN BOTTOM OF PAGE
                            int leghwidth = (this._pagewidth - (int)(this._pagewidth / 3.5));
                            int leghheigh = (lh - 20);
                            legendImage.ImageUrl = "GenerateImage.aspx?What=GanttLegend&Width=" + leghwidth.ToString() + "&Height=" + leghheigh.ToString();
                            legendImage.Width = Unit.Parse(leghwidth.ToString() + "px");
                            legendImage.Height = Unit.Parse(leghheigh.ToString() + "px");
                            
                            footerCell = new TableCell();
                            footerCell.CssClass = "NormalText";
                            footerCell.Width = Unit.Parse(Convert.ToString(this._pagewidth - (int)(this._pagewidth / 3.5)) + "px");
                            // The legend is left out on notes pages.
                            if (!this.ShowTaskNotesShowTime)
                            {
                                footerCell.Controls.Add(legendImage);
                            }
                            footerRow.Cells.Add(footerCell);
                            pagetable2.Rows.Add(footerRow);
                            footerRow = new TableRow();
                            footerCell = new TableCell();
                            footerCell.ColumnSpan = 2;
                            footerCell.Height = Unit.Parse("20px");

                            footerCell.CssClass = "NormalText";
                            footerCell.HorizontalAlign = HorizontalAlign.Center;
                            // Page numbers count every generated page, including those later
                            // removed for StartIndex.
                            footerCell.Text = this.PageLang + (++page_number);

                            footerRow.Cells.Add(footerCell);
                            pagetable2.Rows.Add(footerRow);

                            pageCell.Controls.Add(pagetable2);
                            pageRow.Cells.Add(pageCell);
                            pagetable.Rows.Add(pageRow);
                         }

                        sheetCell.Controls.Add(pagetable);
                        sheetRow.Cells.Add(sheetCell);

                        sheetTable.Rows.Add(sheetRow);

                        //BOTTOM MARGIN
                        sheetRow = new TableRow();
                        sheetCell = new TableCell();
                        sheetCell.ColumnSpan = 2;
                        Image bottomMarginImage
                            = new Image();
                        bottomMarginImage.ImageUrl = ImagesPath + "pix.gif";
                        bottomMarginImage.Width = Unit.Parse("1px");
                        bottomMarginImage.Height = Unit.Parse((int)(this._mgBottom * this._PixelsPerInch) + "px");
                        bottomMarginImage.BorderWidth = Unit.Parse("0px");

                        objHolder.Controls.Add(sheetTable);

                        // Generation stops as soon as the page count reaches FinishIndex; the same
                        // check after the inner loop also leaves the outer loop.
                        if (this.FinishIndex == objHolder.Controls.Count) //count is normally the total number of pages so far
                        {
                            break;
                        }
                        hpage++;
                    } //while VPage

                    if (this.FinishIndex == objHolder.Controls.Count)
                    {
                        break;
                    }

	                // The next band starts after the last task handled in this one.
	                Ctindex = Ctm + 1;//next task iterator
                    vpage++;
                } // while Content

                // sheetTable is the last page built, so no page break follows the final page.
                sheetTable.Style.Remove("page-break-after");

                int i3 = 1;
                // Pages before StartIndex are removed from the front: StartIndex 3 removes two, so
                // the third page becomes the first one output.
                for (; i3 < this.StartIndex; i3++)
                {
                    this.objHolder.Controls.RemoveAt(0);
                } 
            }
            catch (Exception e)
            {
                throw new Exception("TrackingGanttViewPrint.Draw: " + e.Message);
            }
        }

        private int Page = -1;

        /// <summary>
        /// Applies a negative left offset; the position style value also carries the z-index and
        /// left declarations in the same string.
        /// </summary>
        public void DoShift(WebControl ApClick, int Shift)
        {
            ApClick.Style.Add("position", "relative; z-index:98; left:" + (-Shift));
        }






        /// <summary>
        /// True only strictly between ds and df; a date equal to either end counts as outside.
        /// </summary>
        public bool InsideInterval(DateTime ds, DateTime df, DateTime date)
        {
            return date.Ticks < df.Ticks && date.Ticks > ds.Ticks;
        }




        protected string mError = "";

        /// <summary>
        /// Estimates text width as characters times CharMediumWidth, times 1.1 when bold. Text that
        /// fits is returned unchanged. Otherwise it keeps the longest prefix whose length plus two
        /// characters of room fits, and appends "...". Example, not bold, width 100: 6 * (i + 2)
        /// &lt;= 100 gives i = 14, so 14 characters plus "...".
        /// </summary>
        public static string StringToFit(string s, int width, bool bold)
        {
            //width is the available width in pixels

            if (s.Length == 0)
            {
                return s;
            }

            if ((s.Length * CharMediumWidth * (bold ? 1.1 : 1)) < width) 
            {
                return s;
            }

            int i = s.Length;
            while (i >= 0 && (i + 2) * CharMediumWidth * (bold ? 1.1 : 1) > width) //second term of inequality is length with padding
            {
                i--;
            }

            if (i == 0)
            {
                return "";
            }

            return s.Substring(0, Math.Max(1, i)) + "...";
        }


        /// <summary>
        /// Same fitting as the overload above without the bold factor; Draw uses it for the footer
        /// and for notes lines, where it strips the appended "..." again.
        /// </summary>
        public static string StringToFit(string s, int width)
        {
            if (s.Length == 0)
            {
                return s;
            }
            if (s.Length * CharMediumWidth < width)
            {
                return s;
            }

            int i = s.Length;
            while (i >= 0 && (i + 2) * CharMediumWidth > width)
            {
                i--;
            }
            if (i == 0)
            {
                return "";
            }

            return s.Substring(0, Math.Max(1, i)) + "...";
        }




        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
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
        /// Reads print settings from cookies into the string fields; an absent cookie leaves the
        /// field's default. Numeric values pass through Utils.CorrectNumber and are parsed later in
        /// Page_Load.
        /// </summary>
        private void GetPage()
        {
            HttpCookie cookie;
            string ps, s;

            cookie = Request.Cookies["PageFormat"];
            if (cookie != null)
            {
                ps = cookie.Value;
                // Encoded spaces are restored so names such as "Custom Size" match. Every listed
                // name, like any unlisted one, leaves PaperSize at "7".
                ps = ps.Replace("%20", " ");
                s = ps;
                switch (s)
                {
                    case "Letter":
                        PaperSize = "7";
                        break;
                    case "Tabloid":
                        PaperSize = "7";
                        break;
                    case "Legal":
                        PaperSize = "7";
                        break;
                    case "A3":
                        PaperSize = "7";
                        break;
                    case "A4":
                        PaperSize = "7";
                        break;
                    case "A5":
                        PaperSize = "7";
                        break;
                    case "B4":
                        PaperSize = "7";
                        break;
                    case "B5":
                        PaperSize = "7";
                        break;
                    case "Japanese Postcard":
                        PaperSize = "7";
                        break;
                    case "Custom Size":
                        PaperSize = "7";
                        break;
                }
            }

            cookie = Request.Cookies["PageOrientation"];
            if (cookie != null)
            {
                // "p" selects portrait; any other value selects landscape.
                PaperOrientation = (cookie.Value == "p") ? "0" : "1";
            }

            cookie = Request.Cookies["PageWidth"];
            if (cookie != null)
            {
                CustomWidth = Utils.CorrectNumber(cookie.Value);
            }

            cookie = Request.Cookies["PageHeight"];
            if (cookie != null)
            {
                CustomHeight = Utils.CorrectNumber(cookie.Value);
            }

            cookie = Request.Cookies["PageMarginTop"];
            if (cookie != null)
            {
                MgTop = Utils.CorrectNumber(cookie.Value);
            }

            cookie = Request.Cookies["PageMarginLeft"];
            if (cookie != null)
            {
                MgLeft = Utils.CorrectNumber(cookie.Value);
            }

            cookie = Request.Cookies["PageMarginRight"];
            if (cookie != null)
            {
                MgRight = Utils.CorrectNumber(cookie.Value);
            }

            cookie = Request.Cookies["PageMarginBottom"];
            if (cookie != null)
            {
                MgBottom = Utils.CorrectNumber(cookie.Value);
            }

            cookie = Request.Cookies["PrintNotes"];
            if (cookie != null)
            {
                PrintNotes = cookie.Value;
            }

            cookie = Request.Cookies["Timescale"];
            if (cookie != null)
            {
                string cv = cookie.Value;
                // Only a Timescale value of "dates" reads the From and To cookies; other values
                // keep the range computed from the tasks.
                switch (cv)
                {
                    case "dates":
                        cookie = Request.Cookies["TimescaleFrom"];
                        if (cookie != null)
                        {
                            TimescaleFrom = cookie.Value;
                        }

                       cookie = Request.Cookies["TimescaleTo"];
                        if (cookie != null)
                        {
                            TimescaleTo = cookie.Value;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Typed access to the application object, hiding the base property.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }


        /// <summary>
        /// Typed access to the request's profile, hiding the base property.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }


    }
}
