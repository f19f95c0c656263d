/*
 * Renders the view's Gantt chart as a run of printable HTML pages, written with their images into
 * a cache directory for one request. The constructor binds the project file, its active view and
 * the request. SetPage then reads page size, margins, notes flag and optional timescale dates,
 * either from cookies or from query parameters o1–o10, and calls Initialize. Initialize converts
 * sizes to pixels, keeps only tasks not hidden under a collapsed ancestor, and fixes the chart's
 * date range. Draw must run after SetPage: it walks the tasks in row blocks and the dates in
 * horizontal strips, builds one Table per page into objHolder, writes GIF and JPEG images for
 * bars, grid, timescale and legend, and saves the pages through SavePage. Draw narrows _pagewidth
 * for margins and also changes it for a while when columns and chart share a page, so it carries
 * state between pages.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velvario.Web;
using Velvario.ZENBETRO.Mpp;
using Table = System.Web.UI.WebControls.Table;
using Image = System.Web.UI.WebControls.Image;


namespace Velvario.Web {
    public partial class PrintGanttChart {
        /// <summary>
        /// Estimated average character width in pixels, used by both StringToFit overloads to guess
        /// text width; the bold overload scales it by 1.1. Being public static, changing it changes
        /// truncation everywhere at once.
        /// </summary>
        public static double CharMediumWidth = 6.0;
        /// <summary>
        /// Per-task record; Draw creates one lazily in its tinfo array, indexed like Tasks, the
        /// first time a task's chart row is drawn.
        /// </summary>
        public class TaskSpecificInformation {
            public int TaskPercentComplete;

            public TaskSpecificInformation() {
            }
        }
        /// <summary>
        /// Request state captured by the constructor; Request is read all through Initialize, the
        /// Generate methods and Draw for layout parameters.
        /// </summary>
        protected System.Web.UI.Page page;
        protected MPPFile mpp;
        /// <summary>
        /// The project's active view; it supplies the task list, timescale tiers, bar layout, text
        /// styles and the rows each task occupies.
        /// </summary>
        protected ViewData CView;
        /// <summary>
        /// Tasks visible in the view once tasks under collapsed ancestors are removed; every index
        /// in Draw (from, to, trfrom, trto, k) points into this array.
        /// </summary>
        protected Task[] Tasks;
        protected string strProjectName;
        protected System.Web.HttpRequest Request;
        /// <summary>
        /// Page settings held as strings until Initialize parses them. Widths, heights and margins
        /// count as inches at 96 pixels per inch unless the MarginsUnit query parameter switches
        /// margins to centimetres or millimetres.
        /// </summary>
        protected string PaperSize = "7";
        protected string PaperOrientation = "1";
        protected string CustomWidth = "17";
        protected string CustomHeight = "11";
        protected string MgLeft = "1";
        protected string MgRight = "1";
        protected string MgTop = "1";
        protected string MgBottom = "1";
        protected string PageLang;
        /// <summary>
        /// Parsed by Convert.ToBoolean in Initialize, so it must hold "true" or "false", upper or
        /// lower case; a null value gives false.
        /// </summary>
        protected string PrintNotes = "false";
        /// <summary>
        /// Custom timescale limits in day/month/year order split on '/'; an empty string keeps the
        /// range computed from the view.
        /// </summary>
        protected string TimescaleFrom = "";
        protected string TimescaleTo = "";

        /// <summary>
        /// Cache directory for this request; every image and HTML page goes here, and the pages
        /// name their images with bare file names, so the pages and images have to stay side by
        /// side.
        /// </summary>
        protected string TempPath;
        /// <summary>
        /// Relative path to the shared images folder, used for the spacer images.
        /// </summary>
        protected string ImagesPath;
        protected int ProjectWeekStartDay;
        /// <summary>
        /// Positions in Tasks that limit the printed range; TaskRangeTo of -1 means print through
        /// the last task.
        /// </summary>
        protected int TaskRangeFrom;
        protected int TaskRangeTo = -1;
        /// <summary>
        /// sdate and edate bound the chart; cdate is the left date each row block starts from;
        /// tsdate and tfdate hold the padded date span of the task being drawn; rdate is a loop
        /// cursor.
        /// </summary>
        protected DateTime sdate;
        protected DateTime edate;
        protected DateTime cdate;
        protected DateTime tsdate;
        protected DateTime tfdate;
        protected DateTime rdate;
        /// <summary>
        /// Conversion factor from inches to pixels for page size and margins.
        /// </summary>
        private int _PixelsPerInch = 96;
        /// <summary>
        /// Page size in pixels: Initialize sets it from CustomWidth and CustomHeight, then Draw
        /// removes the margins. _pagewidth also drops for a while during a shared page and is set
        /// back afterwards.
        /// </summary>
        private int _pagewidth;
        private int _pageheight;
        /// <summary>
        /// Page count estimates computed in Draw from range length and row capacity.
        /// </summary>
        private int _vPages;
        private int _hPages;
        /// <summary>
        /// HTML preamble with relative stylesheet links; SavePage writes it before every page file
        /// except 0.html, and hFooter closes it.
        /// </summary>
        protected string hHeader = @"<HTML><HEAD><LINK rel=""stylesheet"" type=""text/css"" href=""../../../Include/site2.css""><LINK rel=""stylesheet"" type=""text/css"" href=""../../../Images/Themes/Standard/epc.css""></HEAD><body topmargin=""0"" leftmargin=""0"">";
        protected string hFooter = "</body></HTML>";
        /// <summary>
        /// Column source for the task table; Draw asks it for the columns that fit one page width,
        /// batch after batch.
        /// </summary>
        private TColumnCollection ColumnColl;
        private TColumn Column;
        /// <summary>
        /// Margins as parsed numbers in the unit the request gives; Draw converts them to pixels
        /// with its unit multiplier.
        /// </summary>
        private float _mgLeft;
        private float _mgRight;
        private float _mgTop;
        private float _mgBottom;
        /// <summary>
        /// True when one page holds the last batch of task columns on the left and the chart on the
        /// right; Draw recomputes it for each page.
        /// </summary>
        public bool ShareView;
        /// <summary>
        /// Collects one Table per output page in order; its count plus one serves as the current
        /// page number all through Draw.
        /// </summary>
        protected PlaceHolder objHolder;
        
        /// <summary>
        /// Notes printing state. ShowTaskNotes turns on a notes pass after the chart pages.
        /// ShowTaskNotesLeft counts notes still due. ShowTaskNotesShowTime becomes true once that
        /// pass starts.
        /// </summary>
        public bool ShowTaskNotes;
        public int ShowTaskNotesLeft;
        public bool ShowTaskNotesShowTime;
        /// <summary>
        /// Number of note lines still to print for a task whose notes spilled past the bottom of a
        /// page; -1 means no task is part-way through.
        /// </summary>
        public int ShowTaskNotesLinesLeftForTask = -1;

        /// <summary>
        /// Stores the file and page, takes the active view, and builds TempPath from the site path
        /// and the time string, e.g. path "X" and time "T" give "X\Files\Cache\T\". The directory
        /// is created only when Draw runs without Pseudo.
        /// </summary>
        public PrintGanttChart(MPPFile mFile, Page mPage, string url, string path, string time) {
            page = mPage;
            mpp = mFile;
            Request = mPage.Request;

            TempPath = path + @"\Files\Cache\" + time + @"\";
            ImagesPath = @"..\..\..\Images\";

            CView = mpp.ActiveViewData;

            objHolder = new PlaceHolder();

            // Set Page Lang
            PageLang = Utils.LangValue(mpp.Lang, "kFRMPageSetup_Page") + " ";
        }

        /// <summary>
        /// Pseudo false reads cookies through GetPage; Pseudo true reads query parameters o1–o10.
        /// In both cases Initialize runs last, so SetPage has to be called before Draw.
        /// </summary>
        public void SetPage(bool Pseudo) {
            if (!Pseudo)
                GetPage();
            else {
                // Query values use '.' as the decimal mark; replacing it with the current
                // culture's separator lets double.Parse and float.Parse in Initialize read them,
                // e.g. "8.5" becomes "8,5" under a comma culture.
                System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

                CustomHeight = Request.QueryString["o1"].Replace(".", nfi.NumberDecimalSeparator);
                CustomWidth = Request.QueryString["o2"].Replace(".", nfi.NumberDecimalSeparator);
                MgLeft = Request.QueryString["o3"].Replace(".", nfi.NumberDecimalSeparator);
                MgRight = Request.QueryString["o4"].Replace(".", nfi.NumberDecimalSeparator);
                MgTop = Request.QueryString["o5"].Replace(".", nfi.NumberDecimalSeparator);
                MgBottom = Request.QueryString["o6"].Replace(".", nfi.NumberDecimalSeparator);

                // Custom timescale limits apply only when o7 is "dates"; otherwise TimescaleFrom
                // and TimescaleTo stay empty and the computed range holds.
                if (Request.QueryString["o7"] == "dates") {
                    TimescaleFrom = Request.QueryString["o8"];
                    TimescaleTo = Request.QueryString["o9"];
                }

                // o10 carries the notes flag as text; Initialize turns it into ShowTaskNotes.
                PrintNotes = Request.QueryString["o10"];
            }

            Initialize();
        }

        /// <summary>
        /// Everything runs inside one catch-all, so an exception at any step, such as a bad number,
        /// leaves the later fields as they were without any error reaching the caller.
        /// </summary>
        private void Initialize() {
            try {
                // Inches to pixels at 96 per inch: the default 17 by 11 gives 1632 by 1056 pixels,
                // fractions cut off by the int cast.
                _pageheight = (int)(double.Parse(CustomHeight) * _PixelsPerInch);
                _pagewidth = (int)(double.Parse(CustomWidth) * _PixelsPerInch);

                // Margins stay in the request's unit here; Draw applies the cm or mm factor and
                // the pixel scaling.
                _mgLeft = float.Parse(MgLeft);
                _mgRight = float.Parse(MgRight);
                _mgTop = float.Parse(MgTop);
                _mgBottom = float.Parse(MgBottom);

                strProjectName = mpp.ProjectHeader.ProjectTab;

                // A task is kept only when no ancestor up the ParentTask chain is collapsed. A
                // collapsed task itself stays, but its children and deeper descendants are dropped
                // even when their own direct parent is expanded.
                ArrayList LVTasks = new ArrayList();
                foreach (Task t in CView.AllTasks) {
                    Boolean dee = true;
                    for (Task t1 = t.ParentTask; t1 != null; t1 = t1.ParentTask) {
                        if (t1.Collapsed) {
                            dee = false;
                            break;
                        }
                    }
                    if (dee) LVTasks.Add(t);
                }

                Tasks = MPPFile.ToArrayOfTasks(LVTasks);

                // Range bounds come from the query string as positions in the filtered Tasks
                // array, not in the file's own numbering.
                if (Request.QueryString["TaskRangeFrom"] != null)
                    TaskRangeFrom = int.Parse(Request.QueryString["TaskRangeFrom"]);
                if (Request.QueryString["TaskRangeTo"] != null)
                    TaskRangeTo = int.Parse(Request.QueryString["TaskRangeTo"]);

                ProjectWeekStartDay = mpp.ProjectHeader.WeekStartDay;

                // Start and finish come from the tasks in the view at the request's pixels-per-day
                // scale, then both pass through Utils.SetTime000.
                Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, Utils.PixelsPerDay(Request, CView), false);
                Utils.SetTime000(ref sdate);
                Utils.SetTime000(ref edate);

                // parse time scale information if custom dates are set
                if (TimescaleFrom != string.Empty) {
                    // Parts are read as day, month, year in that order; a value that fails to
                    // split into three numbers or forms no valid date is ignored, and the computed
                    // sdate stays.
                    string[] p = TimescaleFrom.Split('/');
                    try {
                        DateTime d = new DateTime(int.Parse(p[2]), int.Parse(p[1]), int.Parse(p[0]));
                        sdate = d;
                    }
                    catch {
                    }
                }
                if (TimescaleTo != string.Empty) {
                    string[] p = TimescaleTo.Split('/');
                    try {
                        DateTime d = new DateTime(int.Parse(p[2]), int.Parse(p[1]), int.Parse(p[0]));
                        edate = d;
                    }
                    catch {
                    }
                }

                // Both limits go through CorrectStartAndFinishDates against the timescale and week
                // start before cdate copies sdate, so later layout uses the corrected dates.
                Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, ProjectWeekStartDay);

                // Each row block in Draw starts its first horizontal strip at cdate.
                cdate = sdate;
                // Runs last; a value other than "true" or "false" throws here and the outer catch
                // swallows it, leaving ShowTaskNotes false.
                ShowTaskNotes = Convert.ToBoolean(PrintNotes);
            }
            catch {
            }
        }

        /// <summary>
        /// Fills the page settings from cookies; any cookie that is absent leaves that field at its
        /// default, and number cookies go through Utils.CorrectNumber.
        /// </summary>
        private void GetPage() {
            // get cookie
            HttpCookie cookie = Request.Cookies["PageFormat"];
            if (cookie != null) {
                // Cookie text may carry "%20" for spaces, so "Custom%20Size" matches the "Custom
                // Size" case; names not listed leave PaperSize unchanged.
                string c = cookie.Value.Replace("%20", " ");
                switch (c) {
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

            // orientation
            cookie = Request.Cookies["PageOrientation"];
            // "p" sets "0"; any other value sets "1".
            if (cookie != null)
                PaperOrientation = (cookie.Value == "p") ? "0" : "1";

            // custom width,height
            cookie = Request.Cookies["PageWidth"];
            // Size and margin cookies are independent; one set alone overrides only its own field.
            if (cookie != null)
                CustomWidth = Utils.CorrectNumber(cookie.Value);
            cookie = Request.Cookies["PageHeight"];
            if (cookie != null)
                CustomHeight = Utils.CorrectNumber(cookie.Value);

            // margins
            cookie = Request.Cookies["PageMarginTop"];
            if (cookie != null)
                MgTop = Utils.CorrectNumber(cookie.Value);
            cookie = Request.Cookies["PageMarginLeft"];
            if (cookie != null)
                MgLeft = Utils.CorrectNumber(cookie.Value);
            cookie = Request.Cookies["PageMarginRight"];
            if (cookie != null)
                MgRight = Utils.CorrectNumber(cookie.Value);
            cookie = Request.Cookies["PageMarginBottom"];
            if (cookie != null)
                MgBottom = Utils.CorrectNumber(cookie.Value);

            cookie = Request.Cookies["PrintNotes"];
            if (cookie != null)
                PrintNotes = cookie.Value;

            // time scale
            cookie = Request.Cookies["Timescale"];
            // Date cookies are read only when the Timescale cookie is "dates", the same rule
            // SetPage uses for o7.
            if (cookie != null) {
                string t = cookie.Value;
                if (t == "dates") {
                    cookie = Request.Cookies["TimescaleFrom"];
                    if (cookie != null)
                        TimescaleFrom = cookie.Value;
                    cookie = Request.Cookies["TimescaleTo"];
                    if (cookie != null)
                        TimescaleTo = cookie.Value;
                }
            }
        }

        /// <summary>
        /// Picks the smallest indexed format for the colour count: up to 2 colours gives 1 bpp, 3
        /// to 16 gives 4 bpp, and above 16 gives 8 bpp, so 256 colours yields the 8-bpp palette. It
        /// returns that format's palette.
        /// </summary>
        protected ColorPalette GetColorPalette(uint nColors) {
            // Declare a pixel format variable. At the same time we guess the correct pixel format
            // of the newly created bitmap, based on its maximal color depth.
            PixelFormat pixfmt = PixelFormat.Format1bppIndexed;
            if (nColors > 2) {
                pixfmt = PixelFormat.Format4bppIndexed;
            }
            if (nColors > 16) {
                pixfmt = PixelFormat.Format8bppIndexed;
            }
            // It doesn't matter what the image size is. This is sufficient for us to grab an initial color palette
            Bitmap bm = new Bitmap(1, 1, pixfmt);
            // The palette is read from a 1-by-1 bitmap, which is disposed before the palette is
            // returned.
            ColorPalette colpal = bm.Palette;
            bm.Dispose();
            return colpal;
        }

        /// <summary>
        /// Builds one style entry whose value is "relative; z-index:98; left:" plus the negated
        /// shift, so Shift 20 renders "relative; z-index:98; left:-20" with no unit added.
        /// </summary>
        public void DoShift(WebControl c, int Shift) {
            c.Style.Add("position", "relative; z-index:98; left:" + (-Shift));
        }

        /// <summary>
        /// Both ends are excluded: a date equal to ds or df returns false.
        /// </summary>
        public bool InsideInterval(DateTime ds, DateTime df, DateTime date) {
            return (ds < date) && (date < df);
        }

        /// <summary>
        /// Returns s unchanged when its estimated width, length times 6 px times 1.1 for bold, is
        /// under width. Otherwise it drops characters until the rest plus room for two more
        /// characters fits, and adds "...". Example, not bold, width 60, 20 characters: 120 is not
        /// under 60, and q falls from 20 until (q+2)*6 &lt;= 60, giving q 8, so 8 characters plus
        /// "..." come back.
        /// </summary>
        public static string StringToFit(string s, int width, bool bold) {
            double d = (bold) ? 1.1 : 1.0;
            if (s.Length == 0)
                return s;
            // Strict comparison: a string whose estimate equals width exactly is still cut.
            if (s.Length * PrintGanttChart.CharMediumWidth * d < width)
                return s;
            int q = s.Length;
            while ((q >= 0) && (q + 2) * PrintGanttChart.CharMediumWidth * d > width)
                q--;
            // When the fit search ends at exactly zero characters the result is empty, with no
            // ellipsis.
            if (q == 0)
                return @"";
            return s.Substring(0, Math.Max(1, q)) + "...";
        }

        /// <summary>
        /// Same rule without the bold factor; Draw uses it for note lines and footer text, and the
        /// note wrapping relies on the "..." suffix being three characters.
        /// </summary>
        public static string StringToFit(string s, int width) {
            if (s.Length == 0)
                return s;
            if (s.Length * PrintGanttChart.CharMediumWidth < width)
                return s;
            int q = s.Length;
            for (; (q >= 0) && (q + 2) * PrintGanttChart.CharMediumWidth > width; q--) ;
            if (q == 0)
                return @"";
            return s.Substring(0, Math.Max(1, q)) + "...";
        }

        /// <summary>
        /// Paints one task's bar rows into a Thistle-filled ARGB bitmap and saves it as TempPath
        /// plus mIndex plus ".gif", the name Draw puts in the bar's ImageUrl. Width is capped at
        /// 32760 pixels before the bitmap is made.
        /// </summary>
        private void GenerateTaskBar(Task task, long Width, long Height, float pixelsperday, int TRows, int TRowHeight, DateTime refdate, DateTime start, string mIndex) {
            float ppf;
            ppf = pixelsperday;

            if (Width > 32760)
                Width = 32760;

            Bitmap bitmap = new Bitmap((int)Width, (int)Height, PixelFormat.Format32bppArgb);
            Graphics gp = Graphics.FromImage(bitmap);
            // Thistle fills the canvas and is also passed to SaveGIFWithNewColorTable as its
            // colour argument.
            gp.Clear(Color.Thistle);

            float ppd = pixelsperday;
            float bh = CView.GLayout.BarHeight;

            // The drawing origin moves left by the pixel length from refdate to start. With Draw's
            // arguments, refdate is the project start plus (tsdate - s) and start is tsdate, so
            // the shift equals s minus the project start; e.g. 10 days at 16 px per day gives xpos
            // -160.
            TimeSpan n = start - refdate;
            int xpos = -(int)(n.TotalDays * pixelsperday);
            int ypos = 0;

            // A task can use several text rows. For each row, ypos first moves down TextTop rows,
            // the bar is drawn, then ypos moves past TextBottom plus one rows, all at TRowHeight
            // pixels per row (21 from Draw).
            for (int tr = 0; tr < TRows; tr++) {
                ypos += CView.TextTop[tr] * TRowHeight;
                task.DrawBar(gp, mpp, false, CView, new SizeF(ppd, bh), new Point(xpos, ypos), mpp.OptionsViewDate.Default, tr, true, ppf, true);
                ypos += (CView.TextBottom[tr] + 1) * TRowHeight;
            }

            // Saved under the same name Draw already set as the bar's ImageUrl.
            string url = TempPath + mIndex + ".gif";
            SaveGIFWithNewColorTable(bitmap, url, 256, true, Color.Thistle);

            bitmap.Dispose();
        }

        /// <summary>
        /// Paints the chart grid behind one page's task rows: grey lines at middle-tier boundaries,
        /// light grey bands on non-working days and a dashed line at the current hour. It steps one
        /// hour at a time and saves the result as "b" plus the index plus ".gif", which Draw sets
        /// as the table's background image.
        /// </summary>
        private void GenerateBackground(int mIndex, DateTime start, string mBackColor, int ProjectWeekStartDay, string MiddleUnits, int MiddleCount, string BottomUnits, int BottomCount, int size, int Width, int Height) {
            // create image
            if (Width > 32760)
                Width = 32760;

            // Draw passes a height of 10 pixels; used as an HTML table background the strip
            // repeats down the rows.
            Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Graphics gp = Graphics.FromImage(bitmap);

            Utils.SetTime000(ref start);
            float ppd = Utils.PixelsPerDay(Request, CView);

            // The span of dates the strip covers, Width divided by pixels per day; it bounds the
            // non-working-day lookup.
            DateTime end = start.AddDays(Width / ppd);

            Color backcolor = MPPColors.ColorFromStringWithComponents(mBackColor);

            // Hours per unit, with months taken as 30.4 days: year 8760, half-year 4380, quarter
            // 2189, month 730, third of a month 243, week 168, day 24. A code not listed leaves
            // the 168-hour default.
            UnitsTypes mfrom = Utils.UnitsTypesFromChar(MiddleUnits[0]);
            int unitHoursMiddle = 24 * 7;
            int countMiddle = 0;
            switch (MiddleUnits) {
                case "y":
                    unitHoursMiddle = Convert.ToInt32(365 * 24);
                    break;
                case "j":
                    unitHoursMiddle = Convert.ToInt32(365 * 24 / 2);
                    break;
                case "q":
                    unitHoursMiddle = Convert.ToInt32(24 * 30.4 * 3);
                    break;
                case "m":
                    unitHoursMiddle = Convert.ToInt32(24 * 30.4);
                    break;
                case "t":
                    unitHoursMiddle = Convert.ToInt32(24 * 30.4 / 3);
                    break;
                case "w":
                    unitHoursMiddle = 24 * 7;
                    break;
                case "d":
                    unitHoursMiddle = 24;
                    break;
            }

            // Bottom-tier hours use the same table plus "h" for 1 hour; a code not listed leaves
            // 24.
            UnitsTypes bfrom = Utils.UnitsTypesFromChar(BottomUnits[0]);
            int unitHoursBottom = 24;
            int countBottom = 0;
            switch (BottomUnits) {
                case "j":
                    unitHoursBottom = Convert.ToInt32(365 * 24 / 2.0);
                    break;
                case "q":
                    unitHoursBottom = Convert.ToInt32(24 * 30.4 * 3);
                    break;
                case "m":
                    unitHoursBottom = Convert.ToInt32(24 * 30.4);
                    break;
                case "t":
                    unitHoursBottom = Convert.ToInt32(24 * 30.4 / 3);
                    break;
                case "w":
                    unitHoursBottom = 24 * 7;
                    break;
                case "d":
                    unitHoursBottom = 24;
                    break;
                case "h":
                    unitHoursBottom = 1;
                    break;
            }

            string mildStr = null;
            // Non-working shading is fetched only when the bottom tier is single days or hours,
            // and only when the request carries an "mppfile" value; otherwise mildStr stays null
            // and no shading is drawn.
            if ((bfrom == UnitsTypes.Days && BottomCount == 1) || bfrom == UnitsTypes.Hours) {
                if (Request["mppfile"] != null) { // custom file
                    mildStr = Utils.AllDaysWorking(mpp, start, end);
                }
            }

            // wi is the pixel width of one bottom cell across BottomCount units, and middlePixels
            // is the width of one middle cell at the same scale. E.g. 20-px day columns with count
            // 1 and a weekly middle tier give 20 * 168 / 24 = 140 px, so both cursors move 20/24
            // px per hour.
            int wi = Utils.PixelsPerBottomColumn(Request, CView) * BottomCount;
            float middlePixels = wi * unitHoursMiddle * MiddleCount / (float)(unitHoursBottom * BottomCount);

            gp.Clear(backcolor);

            DateTime curdate = start;
            float addMiddle = 0, addBottom = 0;
            bool drawMiddle;

            // One pass per hour; the loop runs until both the bottom and middle cursors have
            // passed the right edge.
            while ((addBottom < Width) || (addMiddle < Width)) {
                TimeSpan ts = curdate - start;
                drawMiddle = false;
                // Days and Weeks draw a boundary by arithmetic on the offset from start. Calendar
                // units count each boundary they meet and draw only every MiddleCount-th one,
                // starting with the first; e.g. Months with count 3 draws at the 1st, 4th and 7th
                // month starts met.
                switch (mfrom) {
                    case UnitsTypes.Days:
                        drawMiddle = (curdate.Hour == 0 && (int)ts.TotalDays % MiddleCount == 0);
                        break;
                    case UnitsTypes.Weeks:
                        // A week boundary needs midnight on the project's week start day, with the
                        // whole-week offset from start divisible by MiddleCount.
                        drawMiddle = (curdate.Hour == 0 && (int)curdate.DayOfWeek == ProjectWeekStartDay && (int)ts.TotalDays / 7 % MiddleCount == 0);
                        break;
                    case UnitsTypes.ThirdsOfMonths:
                        // Thirds start on days 1, 11 and 21; Day < 30 keeps day 31 out of the Day
                        // % 10 == 1 match.
                        drawMiddle = (curdate.Hour == 0 && (curdate.Day % 10 == 1) && curdate.Day < 30);
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.Months:
                        drawMiddle = (curdate.Hour == 0 && curdate.Day == 1);
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.Quarters:
                        drawMiddle = (curdate.Hour == 0 && curdate.Day == 1 && curdate.Month % 3 == 1);
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.HalfYears:
                        // DayOfYear % 183 == 1 matches day 1 and day 184, the two half-year
                        // starts.
                        drawMiddle = (curdate.Hour == 0 && curdate.DayOfYear % 183 == 1);
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.Years:
                        drawMiddle = (curdate.Hour == 0 && curdate.DayOfYear == 1);
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;


                }
                bool drawBottom = false;
                switch (bfrom) {
                    case UnitsTypes.Hours:
                        drawBottom = ((int)ts.TotalHours % BottomCount == 0);
                        break;
                    case UnitsTypes.Days:
                        drawBottom = (curdate.Hour == 0 && (int)ts.TotalDays % BottomCount == 0);
                        break;
                    case UnitsTypes.Weeks:
                        drawBottom = (curdate.Hour == 0 && (int)curdate.DayOfWeek == ProjectWeekStartDay && (int)ts.TotalDays / 7 % BottomCount == 0);
                        break;
                    case UnitsTypes.ThirdsOfMonths:
                        drawBottom = (curdate.Hour == 0 && (curdate.Day % 10 == 1) && curdate.Day < 30);
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                    case UnitsTypes.Months:
                        drawBottom = (curdate.Hour == 0 && curdate.Day == 1);
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                    case UnitsTypes.Quarters:
                        drawBottom = (curdate.Hour == 0 && curdate.Day == 1 && curdate.Month % 3 == 1);
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                    case UnitsTypes.HalfYears:
                        drawBottom = (curdate.Hour == 0 && curdate.DayOfYear % 183 == 1);
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                }
                // weekend
                if (curdate.Hour == 0 && mildStr != null) {
                    TimeSpan m = curdate - start;
                    int mil = Convert.ToInt32(m.TotalDays);
                    try {
                        // mildStr has one character per day from start; '0' marks a day to shade,
                        // drawn as ppd one-pixel lines from the bottom cursor. An index past its
                        // end is caught and skipped.
                        if (mildStr[mil] == '0') {
                            for (int i = 0; i < ppd; i++)
                                gp.DrawLine(Pens.LightGray, addBottom + i, 0, addBottom + i, Height);
                        }
                    }
                    catch {
                    }
                }

                // current hour marker
                if (curdate.ToString("dd MMM yyyy HH") == DateTime.Now.ToString("dd MMM yyyy HH")) {
                    // Matches when the strip hour equals the current hour, down to the hour; the
                    // line alternates 2-px dark grey and white dashes starting dark at the top.
                    for (int i = 0; i < Height; i += 2) {
                        gp.DrawLine((i % 4 != 0) ? Pens.White : Pens.DarkGray, addBottom, i, addBottom, i + 1);
                    }
                }

                // Each cursor moves by one hour's worth of its tier's cell width, so lines stay
                // aligned however many units a cell spans.
                addBottom += wi / ((float)unitHoursBottom * BottomCount);
                if (drawMiddle)
                    gp.DrawLine(Pens.DarkGray, addMiddle, 0, addMiddle, Height);
                addMiddle += middlePixels / ((float)unitHoursMiddle * MiddleCount);
                curdate = curdate.AddHours(1);
            }

            // The "b" prefix keeps grid files apart from timescale "t" and legend "l" files that
            // share the same page number.
            string url = TempPath + "b" + mIndex.ToString() + ".gif";

            SaveGIFWithNewColorTableGray(bitmap, url, 256, true);
        }
        
        // generate timescale file
        private void GenerateTimescale(int mIndex, DateTime start, string mBackColor, int ProjectWeekStartDay, string MiddleUnits, int MiddleCount, string BottomUnits, int BottomCount, int size, int Width, int Height) {
            // Draws the two-tier timescale header for one page: middle-tier labels and ticks above
            // a centre line, bottom-tier labels centred in their cells below it. It then saves the
            // strip as a JPEG, "t" plus the index plus ".jpg", which Draw puts in the header row.
            Font font = new Font("Arial", 8);
            // create image
            if (Width > 32760)
                Width = 32760;

            Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Graphics gp = Graphics.FromImage(bitmap);

            Utils.SetTime000(ref start);

            Color backcolor = MPPColors.ColorFromStringWithComponents(mBackColor);

            // Unit tables match GenerateBackground's, so timescale ticks line up with the grid
            // lines behind the rows.
            UnitsTypes mfrom = Utils.UnitsTypesFromChar(MiddleUnits[0]);
            int unitHoursMiddle = 24 * 7;
            int countMiddle = 0;
            switch (MiddleUnits) {
                case "y":
                    unitHoursMiddle = Convert.ToInt32(365 * 24);
                    break;
                case "j":
                    unitHoursMiddle = Convert.ToInt32(365 * 24 / 2.0);
                    break;
                case "q":
                    unitHoursMiddle = Convert.ToInt32(24 * 30.4 * 3);
                    break;
                case "m":
                    unitHoursMiddle = Convert.ToInt32(24 * 30.4);
                    break;
                case "t":
                    unitHoursMiddle = Convert.ToInt32(24 * 30.4 / 3);
                    break;
                case "w":
                    unitHoursMiddle = 24 * 7;
                    break;
                case "d":
                    unitHoursMiddle = 24;
                    break;
            }

            UnitsTypes bfrom = Utils.UnitsTypesFromChar(BottomUnits[0]);
            int unitHoursBottom = 24;
            int countBottom = 0;
            switch (BottomUnits) {
                case "j":
                    unitHoursBottom = Convert.ToInt32(365 * 24 / 2.0);
                    break;
                case "q":
                    unitHoursBottom = Convert.ToInt32(24 * 30.4 * 3);
                    break;
                case "m":
                    unitHoursBottom = Convert.ToInt32(24 * 30.4);
                    break;
                case "t":
                    unitHoursBottom = Convert.ToInt32(24 * 30.4 / 3);
                    break;
                case "w":
                    unitHoursBottom = 24 * 7;
                    break;
                case "d":
                    unitHoursBottom = 24;
                    break;
                case "h":
                    unitHoursBottom = 1;
                    break;
            }

            int wi = Utils.PixelsPerBottomColumn(Request, CView) * BottomCount;
            float middlePixels = wi * unitHoursMiddle * MiddleCount / (float)(unitHoursBottom * BottomCount);

            gp.Clear(backcolor);
            // The centre line splits the strip: the middle tier takes the upper half and the
            // bottom tier the lower half.
            gp.DrawLine(Pens.DarkGray, 0, Height / 2, Width, Height / 2);

            // The UI culture's date separator and short date pattern decide label order; a pattern
            // starting with 'd' puts the day before the month.
            string ds = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator;
            string df = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;

            // The walk starts one middle cell early, with both cursors at -middlePixels. The
            // bottom cursor also covers exactly middlePixels in that many hours, so both reach 0
            // at start. Boundaries met in this lead-in still count toward every-Nth skipping but
            // are not drawn, because drawing needs a cursor at 0 or more.
            DateTime curdate = start.AddHours(-unitHoursMiddle * MiddleCount);
            float addMiddle = -middlePixels, addBottom = -middlePixels;
            bool drawMiddle;
            string textMiddle = "";

            while ((addBottom < Width) || (addMiddle < Width)) {
                TimeSpan ts = curdate - start;
                drawMiddle = false;
                textMiddle = "";
                switch (mfrom) {
                    case UnitsTypes.Days:
                        // A day label is the weekday abbreviation, a comma, then day and month in
                        // culture order, with dots taken out of the month abbreviation.
                        drawMiddle = (curdate.Hour == 0 && (int)ts.TotalDays % MiddleCount == 0);
                        if (df.ToLower()[0] == 'd')
                            textMiddle = curdate.ToString("ddd") + "," + curdate.ToString("dd") + " " + (curdate.ToString("MMM").Replace(".", ""));
                        else
                            textMiddle = curdate.ToString("ddd") + "," + (curdate.ToString("MMM")) + " " + curdate.ToString("dd").Replace(".", "");
                        break;
                    case UnitsTypes.Weeks:
                        // A week label joins two-digit day, month abbreviation and a
                        // quote-prefixed two-digit year. Day-first patterns give "dd MMM" +
                        // separator + "'yy", month-first patterns give "MMM dd 'yy", and any other
                        // gives "'yy, dd" + separator + "MMM".
                        drawMiddle = (curdate.Hour == 0 && (int)curdate.DayOfWeek == ProjectWeekStartDay && (int)ts.TotalDays / 7 % MiddleCount == 0);
                        string curdate2 = curdate.ToString("dd");
                        string curdate3 = curdate.ToString("MMM").Replace(".", "");
                        string curdate4 = "'" + curdate.ToString("yy");
                        if (df.ToLower()[0] == 'd')
                            textMiddle = curdate2 + " " + curdate3 + ds + curdate4;
                        else if (df.ToLower()[0] == 'm')
                            textMiddle = curdate3 + " " + curdate2 + " " + curdate4;
                        else
                            textMiddle = curdate4 + ", " + curdate2 + ds + curdate3;
                        break;
                    case UnitsTypes.ThirdsOfMonths:
                        drawMiddle = (curdate.Hour == 0 && (curdate.Day % 10 == 1) && curdate.Day < 30);
                        string[] q = new string[3] { "B", "M", "E" };
                        // B, M and E cover days 1–10, 11–20 and 21 on; Math.Min keeps day 31,
                        // which would give index 3, on E.
                        textMiddle = q[Math.Min(2, ((curdate.Day - 1) / 10))];
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.Months:
                        drawMiddle = (curdate.Hour == 0 && curdate.Day == 1);
                        // Under a three-day bottom tier the month label uses the longer month
                        // format with a four-digit year; otherwise the abbreviated month with a
                        // two-digit year.
                        if (bfrom == UnitsTypes.Days && BottomCount == 3) {
                            textMiddle = (curdate.ToString("MMMMM")) + curdate.ToString("yyyy");
                        }
                        else
                            textMiddle = (curdate.ToString("MMM")) + curdate.ToString("yy");
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.Quarters:
                        drawMiddle = (curdate.Hour == 0 && curdate.Day == 1 && curdate.Month % 3 == 1);
                        // Month / 3 + 1 gives quarter 1, 2, 3, 4 for months 1, 4, 7, 10, the only
                        // months where a quarter label is drawn.
                        textMiddle = "Qtr " + (curdate.Month / 3 + 1) + " " + curdate.Year;
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.HalfYears:
                        drawMiddle = (curdate.Hour == 0 && curdate.DayOfYear % 183 == 1);
                        // DayOfYear / 183 + 1 gives 1 on day 1 and 2 on day 184, the days this
                        // case draws.
                        textMiddle = "Half " + (1 + curdate.DayOfYear / 183) + " " + curdate.Year;
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                    case UnitsTypes.Years:
                        drawMiddle = (curdate.Hour == 0 && curdate.DayOfYear == 1);
                        textMiddle = "" + curdate.Year;
                        if (drawMiddle) {
                            if ((countMiddle % MiddleCount) != 0) drawMiddle = false;
                            countMiddle++;
                        }
                        break;
                }
                bool drawBottom = false;
                string textBottom = "";
                switch (bfrom) {
                    case UnitsTypes.Hours:
                        drawBottom = ((int)ts.TotalHours % BottomCount == 0);
                        // An hour cell is labelled with the hour number; the hour test uses the
                        // total-hours offset, so a count of 6 draws at hours 0, 6, 12, 18.
                        textBottom = "" + curdate.Hour;
                        break;
                    case UnitsTypes.Days:
                        drawBottom = (curdate.Hour == 0 && (int)ts.TotalDays % BottomCount == 0);
                        // Single-day cells show the upper-cased first letter of the day-name
                        // format; multi-day cells show the day of the month.
                        if (BottomCount == 1) {
                            char cc = Convert.ToChar(curdate.ToString("ddddd").ToUpper()[0]);
                            textBottom = cc.ToString();
                        }
                        else
                            textBottom = "" + curdate.Day;
                        break;
                    case UnitsTypes.Weeks:
                        drawBottom = (curdate.Hour == 0 && (int)curdate.DayOfWeek == ProjectWeekStartDay && (int)ts.TotalDays / 7 % BottomCount == 0);
                        if (df.ToLower()[0] == 'd')
                            textBottom = curdate.ToString("dd") + ds + curdate.ToString("MM");
                        else
                            textBottom = curdate.ToString("MM") + ds + curdate.ToString("dd");
                        break;
                    case UnitsTypes.ThirdsOfMonths:
                        drawBottom = (curdate.Hour == 0 && (curdate.Day % 10 == 1) && curdate.Day < 30);
                        string[] q = new string[3] { "B", "M", "E" };
                        textBottom = q[Math.Min(2, ((curdate.Day - 1) / 10))];
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                    case UnitsTypes.Months:
                        drawBottom = (curdate.Hour == 0 && curdate.Day == 1);
                        // Under a half-year middle tier months shrink to one upper-cased letter to
                        // fit; otherwise the abbreviation is used.
                        if (mfrom == UnitsTypes.HalfYears) {
                            char mc = Convert.ToChar(curdate.ToString("MMMMM").ToUpper()[0]);
                            textBottom = mc.ToString();
                        }
                        else
                            textBottom = (curdate.ToString("MMM"));
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                    case UnitsTypes.Quarters:
                        drawBottom = (curdate.Hour == 0 && curdate.Day == 1 && curdate.Month % 3 == 1);
                        // Bottom labels for quarters and halves use the short forms "Q" and "H"
                        // plus the same numbering as the middle tier.
                        textBottom = "Q" + (curdate.Month / 3 + 1);
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                    case UnitsTypes.HalfYears:
                        drawBottom = (curdate.Hour == 0 && curdate.DayOfYear % 183 == 1);
                        textBottom = "H" + (1 + curdate.DayOfYear / 183);
                        if (drawBottom) {
                            if ((countBottom % BottomCount) != 0) drawBottom = false;
                            countBottom++;
                        }
                        break;
                }

                // The label is clipped to one middle cell in the upper half so long text cannot
                // run into the next cell; the previous clip is put back before the tick line is
                // drawn.
                if (drawMiddle && addMiddle >= 0) {
                    Region origClip = gp.Clip;
                    gp.SetClip(new RectangleF(addMiddle, 0, middlePixels, Height / 2));
                    string t = textMiddle;
                    gp.DrawString(t, font, Brushes.Black, addMiddle, 0);
                    gp.SetClip(origClip, CombineMode.Replace);
                    gp.DrawLine(Pens.DarkGray, addMiddle, 0, addMiddle, Height / 2);
                }

                // Advances even when nothing was drawn, keeping the middle cursor in step with the
                // hour walk.
                addMiddle += middlePixels / ((float)unitHoursMiddle * MiddleCount);

                if (drawBottom && addBottom >= 0) {
                    string t = textBottom;
                    // Centred in a bottom cell: x is the cursor plus half of (wi minus the
                    // measured text width), 2 px below the centre line; e.g. a 20-px cell and 8-px
                    // text start 6 px in.
                    gp.DrawString(t, font, Brushes.Black, addBottom + (wi - gp.MeasureString(textBottom, font).Width) / 2, Height / 2 + 2);
                    gp.DrawLine(Pens.DarkGray, addBottom, Height / 2, addBottom, Height);
                }
                addBottom += wi / ((float)unitHoursBottom * BottomCount);

                curdate = curdate.AddHours(1);
            }

            // convert image to jpg using codec
            
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
            ImageCodecInfo icif = null;
            // Takes the first installed encoder whose description is "JPEG".
            for (int i = 0; i < codecs.Length; i++) {
                if (codecs[i].FormatDescription == "JPEG") {
                    icif = codecs[i];
                    break;
                }
            }
            // Passed as the JPEG Quality parameter, 100 on its 0–100 scale.
            long compression = 100;
            
            EncoderParameters eps = new EncoderParameters(1);
            eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, compression);

            // Name matches the ImageUrl Draw gave the header image for the same page number.
            string filename = TempPath + "t" + mIndex.ToString() + ".jpg";
            bitmap.Save(filename, icif, eps);
        }

        // generate legend file
        private void GenerateLegend(int mIndex, int Width, int Height) {
            // Only calls with index 1 or below write a file; Draw always links "l1.jpg", so one
            // legend image serves every page.
            if (mIndex > 1)
                return;
            Font font = new Font("Arial", 8);
            // create image
            if (Width > 32760)
                Width = 32760;

            Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Graphics gp = Graphics.FromImage(bitmap);

            gp.Clear(Color.White);

            Rectangle ms = new Rectangle(0, 0, Width, Height); // rect

            // The width splits into four equal columns; each entry uses 90 px for its caption and
            // the rest of its column for the sample drawing.
            int wi = ms.Width / (3 + 1);

            SolidBrush sb = new SolidBrush(Color.Black);
            Font ft = new Font("Arial Unicode MS", 7, FontStyle.Regular);
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.Character;
            sf.FormatFlags = StringFormatFlags.LineLimit;

            // Entries start 5 px in from the top-left corner, with rows spaced 15 px apart.
            Point t = new Point(ms.X + 5, ms.Top + 5);
            int h = 15;
            int ww = wi;

            int wbc = 90;
            int maxbarlen = ww - wbc;

            // TASK
            int bh = 3;
            // First column: task bar as a softened blue box with a blue border, split as 2-px blue
            // squares every 4 px, and progress as a thin black bar.
            gp.DrawString("Task", ft, Brushes.Black, t.X, t.Y + 2);
            gp.FillRectangle(new SolidBrush(MPPColors.GetSofterColor(Color.Blue)), t.X + wbc, t.Y + bh, ww - wbc, h - bh - 3);
            gp.DrawRectangle(Pens.Blue, t.X + wbc, t.Y + bh, ww - wbc, h - bh - 3);

            // SPLIT
            gp.DrawString("Split", ft, Brushes.Black, t.X, t.Y + h + 2);
            for (int i = 0; i < maxbarlen; i += 4) {
                gp.FillRectangle(Brushes.Blue, t.X + wbc + i, t.Y + 2 * h - bh - 4, 2, 2);
            }

            // Progress
            gp.DrawString("Progress", ft, Brushes.Black, t.X, t.Y + 2 * h + 2);
            
            gp.FillRectangle(Brushes.Black, t.X + wbc, t.Y + 2 * h + 7, ww - wbc, h - bh - 10);

            // Moves to the next column, column width plus 18 px on; each later column is drawn
            // only if it still fits inside the image.
            t.X += ww + bh * 6;

            if (t.X + ww < ms.Width + ms.X) {
                // milestone
                gp.DrawString(mpp.Lang.ValueForKey("TASK_MILESTONE"), ft, Brushes.Black, t.X, t.Y + 2);
                // Milestone diamond with a 7-px half-size: points top, right, bottom and left
                // around an axis 7 px past the caption area, 14 px tall in all.
                int th = 7;
                Point a1 = new Point(t.X + wbc + th, t.Y);
                Point a2 = a1;
                a2.Offset(th, th);
                Point a3 = a2;
                a3.Offset(-th, th);
                Point a4 = a3;
                a4.Offset(-th, -th);
                Point[] ap = { a1, a2, a3, a4 };

                gp.FillPolygon(Brushes.Black, ap);

                // summary
                gp.DrawString(mpp.Lang.ValueForKey("kTable_Summary"), ft, Brushes.Black, t.X, t.Y + h + 2);
                // Summary sample: a 5-px black bar with PointingDown end caps at both ends; the
                // next entry repeats it in grey for the project summary.
                gp.FillPolygon(Brushes.Black, PointingDown(10, t.X + wbc, t.Y + h + 3));
                gp.FillRectangle(Brushes.Black, t.X + wbc, t.Y + h + 3, ww - wbc, 5);
                gp.FillPolygon(Brushes.Black, PointingDown(10, t.X + ww - 10, t.Y + h + 3));

                // summary - non prj
                gp.DrawString(mpp.Lang.ValueForKey("kProject") + " " + mpp.Lang.ValueForKey("kTable_Summary"), ft, Brushes.Black, t.X, t.Y + 2 * h + 2);
                gp.FillPolygon(Brushes.Gray, PointingDown(10, t.X + wbc, t.Y + 2 * h + 3));
                gp.FillRectangle(Brushes.Gray, t.X + wbc, t.Y + 2 * h + 3, ww - wbc, 5);
                gp.FillPolygon(Brushes.Gray, PointingDown(10, t.X + ww - 10, t.Y + 2 * h + 3));

                t.X += ww + bh * 6;

                if (t.X + ww < ms.Width + ms.X) {
                    // External tasks
                    gp.DrawString(mpp.Lang.ValueForKey("kPrintPreview_ExternalTasks"), ft, Brushes.Black, t.X, t.Y + 2);
                    gp.FillRectangle(Brushes.LightGray, t.X + wbc, t.Y + bh, ww - wbc, h - bh - 3);
                    gp.DrawRectangle(Pens.Gray, t.X + wbc, t.Y + bh, ww - wbc, h - bh - 3);

                    // External milestones
                    gp.DrawString(mpp.Lang.ValueForKey("kPrintPreview_ExternalMilestone"), ft, Brushes.Black, t.X, t.Y + h + 2);
                    // Moves the milestone diamond to the next column and row. The loop runs from
                    // the last point to the first because each offset is computed from ap[0],
                    // which must be moved last.
                    for (int j = ap.Length - 1; j >= 0; j--) {
                        ap[j].Offset(t.X + wbc + th - ap[0].X, t.Y + h - ap[0].Y);
                    }

                    gp.FillPolygon(Brushes.Gray, ap);

                    // Deadlines
                    gp.DrawString(mpp.Lang.ValueForKey("kTaskFieldColumn_Deadline"), ft, Brushes.Black, t.X, t.Y + h * 2 + 2);
                    // Deadline marker as a seven-point outline: a 4-px stem from 3 to 9 px down,
                    // then an arrowhead 12 px wide ending in a point 15 px down.
                    Point[] sp = new Point[7];
                    sp[0].X = t.X + wbc + 4;
                    sp[0].Y = t.Y + h * 2 + 3;
                    sp[1].X = t.X + wbc + 4;
                    sp[1].Y = t.Y + h * 2 + 9;
                    sp[2].X = t.X + wbc;
                    sp[2].Y = t.Y + h * 2 + 9;
                    sp[3].X = t.X + wbc + 6;
                    sp[3].Y = t.Y + h * 2 + 15;
                    sp[4].X = t.X + wbc + 12;
                    sp[4].Y = t.Y + h * 2 + 9;
                    sp[5].X = t.X + wbc + 8;
                    sp[5].Y = t.Y + h * 2 + 9;
                    sp[6].X = t.X + wbc + 8;
                    sp[6].Y = t.Y + h * 2 + 3;
                    gp.DrawPolygon(Pens.Black, sp);
                }
            }

            ft.Dispose();
            
            // Saved as "l" plus the index plus ".jpg"; with the early return only "l1.jpg" is ever
            // written.
            string filename = TempPath + "l" + mIndex.ToString() + ".jpg";
            bitmap.Save(filename, ImageFormat.Jpeg);
        }

        /// <summary>
        /// Returns a five-point shape with a flat top of width size, sides down to size/2 and a
        /// point at the bottom centre, moved to (wherex, wherey); size 10 at the origin gives
        /// (0,0), (10,0), (10,5), (5,10), (0,5).
        /// </summary>
        public static Point[] PointingDown(int size, int wherex, int wherey) {
            Point[] s = { new Point(0, 0), new Point(size, 0), new Point(size, size/2), new Point(size/2 , size), new Point(0 , size/2)};
            for (int i = 0; i < s.Length; i++) {
                s[i].Offset(wherex, wherey);
            }
            return s;
        }

        /// <summary>
        /// Lays out every page and returns the page count. Pseudo true only counts pages, with no
        /// directory, images or files. Pseudo false fills content and makes images only for pages
        /// numbered StartIndex or above, stops once FinishIndex pages exist, and writes the kept
        /// pages to disk.
        /// </summary>
        public int Draw(bool Pseudo, int StartIndex, int FinishIndex) {
            int fin = 0;

            if (!Pseudo) {
                Directory.CreateDirectory(TempPath);
            }

            // A 1-by-1 bitmap supplies a Graphics for measuring bar text lengths without drawing
            // anywhere.
            Bitmap bitNormalPrinter = new Bitmap(1, 1);
            Graphics gNormalPrinter = Graphics.FromImage(bitNormalPrinter);
            Font font1 = new Font("Arial Unicode MS", 7, FontStyle.Regular);
            int cr = 0;
            // Each task's deadline is cast to DateTime up front; year 1 is later read as no
            // deadline.
            DateTime[] tdead = new DateTime[Tasks.Length];
            for (int i = 0; i < Tasks.Length; i++)
                tdead[i] = ((DateTime)Tasks[i].Deadline);

            // Turns the requested range into array bounds. Because actual always equals i, trfrom
            // becomes TaskRangeFrom and trto the index TaskRangeTo - TaskRangeFrom past it. E.g.
            // 10 tasks, range 2 to 5: trfrom 2, trto 5. With TaskRangeTo -1, trto follows i to the
            // last index.
            int trfrom = 0;
            int trto = (TaskRangeTo == -1) ? Tasks.Length - 1 : 0;
            int actual = 0;
            for (int i = 0; i < Tasks.Length; i++) {
                if (actual == TaskRangeFrom) {
                    trfrom = i;
                    cr = 0;
                }
                if ((TaskRangeTo != -1 && cr == TaskRangeTo - TaskRangeFrom) || TaskRangeTo == -1)
                    trto = i;
                cr++;
                actual++;
            }

            // For an explicit range the task count is the inclusive span, e.g. 2 to 5 gives 4.
            if (TaskRangeTo != -1)
                cr = TaskRangeTo - TaskRangeFrom + 1;

            // set dimensions
            float ppd = 16.0f;
            // wc is the pixel width of one bottom-tier column, and ppd, the pixels per day,
            // replaces the 16 default; both come from the request and view.
            int wc = Utils.PixelsPerBottomColumn(Request, CView);

            ppd = Utils.PixelsPerDay(Request, CView);

            // Starting guess only; each page recomputes ShareView from how much width the columns
            // use.
            ShareView = (_pagewidth > 1200);

            double mult = 1.0d;
            // Margins given in centimetres or millimetres are turned into inches, e.g. 2.54 cm
            // times 1/2.54 gives 1 inch.
            if (Request.QueryString["MarginsUnit"] != null) {
                if (Request.QueryString["MarginsUnit"] == "c")
                    mult = 1.0 / 2.54;
                if (Request.QueryString["MarginsUnit"] == "m")
                    mult = 1.0 / 25.4;
            }
            // Margins come off in pixels, grown by 1.04 raised to the average margin in inches (at
            // least 0.5), plus 10 px. E.g. 1-inch margins on 1632 px: 2 * 96 * 1.04 = 199.68, cut
            // to 199, plus 10 gives 209, leaving 1423; the height 1056 becomes 847.
            _pagewidth -= (int)((_mgLeft + _mgRight) * _PixelsPerInch * mult * Math.Pow(1.04, Math.Max(0.5, ((_mgLeft + _mgRight) / 2.0) * mult))) + 10;
            _pageheight -= (int)((_mgTop + _mgBottom) * _PixelsPerInch * mult * Math.Pow(1.04, Math.Max(0.5, ((_mgTop + _mgBottom) / 2.0) * mult))) + 10;
            // Margins averaging a quarter inch or less remove another 10 px from that dimension.
            if ((_mgLeft + _mgRight) / 2.0 * mult <= 0.251)
                _pagewidth -= 10;
            if ((_mgTop + _mgBottom) / 2.0 * mult <= 0.251)
                _pageheight -= 10;

            // The printable area never drops below 2 inches (192 px) in either direction.
            if (_pagewidth < _PixelsPerInch * 2)
                _pagewidth = _PixelsPerInch * 2;
            if (_pageheight < _PixelsPerInch * 2)
                _pageheight = _PixelsPerInch * 2;

            // tsh is the timescale header height, 2 px plus 14 for each tier shown, e.g. 44 with
            // all three tiers; hr_ht starts as the 21-px row height.
            int hr_ht = 21; // task_row_height 21
            int tsh = 2; //title_header_height
            if (CView.Timescale.ShowTopTier)
                tsh += 14;
            if (CView.Timescale.ShowMiddleTier)
                tsh += 14;
            if (CView.Timescale.ShowBottomTier)
                tsh += 14;
            int span_label_bar = 75; // panel

            // calculate _hPages and _vPages
            double bb = ppd;
            // Horizontal page estimate: chart length in pixels plus the cdate offset, divided by
            // page width, rounded up, plus one, at least 2. E.g. 100 days at 16 px with no offset
            // over 1423 px gives 2, then 3.
            _hPages = (int)Math.Ceiling(((double)(bb * Math.Ceiling(((double)(edate.Subtract(sdate).Days)))) + Utils.GetPixels2(cdate, ppd, sdate)) / _pagewidth) + 1;
            if (_hPages < 2)
                _hPages = 2;
            // Rows per page are floor((height - 15 - 75 - tsh) / 21) - 1; with 847 and 44 that is
            // 33 - 1 = 32, so 100 tasks give 3 full pages plus 1 for the remainder, 4 in all.
            _vPages = (cr % ((int)Math.Floor((double)(_pageheight - 15 - span_label_bar - tsh) / hr_ht) - 1) == 0) ? 0 : 1;
            _vPages += cr / ((int)Math.Floor((double)(_pageheight - 15 - span_label_bar - tsh) / hr_ht) - 1);
            if (_vPages < 1)
                _vPages = 1;
            // Number of whole bottom-tier columns that fit across the page, after 4 px for
            // borders.
            int ts_width = (int)Math.Floor((_pagewidth - 4) / (double)wc);

            int index = 0;
            int from = trfrom, to = -1;
            int span = 75;

            // Fresh column collection per Draw call; it feeds the column batches for each row
            // block.
            ColumnColl = new TColumnCollection(page, mpp, CView);

            // setup task specific information
            TaskSpecificInformation[] tinfo = new TaskSpecificInformation[Tasks.Length]; // from 0 to cr

            // c and cd are the left and right dates of the current strip, cd being page width over
            // ppd days later; e.g. 1423 / 16 gives about 88.9 days.
            DateTime c = cdate;
            DateTime cd = c.AddDays(_pagewidth / ppd);

            // create new 'page'
            bool drawTasks = Request["BarFormat"] != null ? Request["BarFormat"].ToLower() != "false" : true;

            Table tableMain = new Table();
            int vp = 0;
            int jj = 0;
            // One pass per row block. The loop goes on while tasks remain in range; with notes on
            // it then goes on into the notes pass while notes remain, and within that pass while
            // tasks remain.
            while ((from <= trto) || (ShowTaskNotes && ( (from > trto) && !ShowTaskNotesShowTime && (ShowTaskNotesLeft > 0)) || ((from <= trto) && ShowTaskNotesShowTime))) {
                // When the chart blocks are used up and notes are wanted, the notes pass starts
                // over from the first task in range.
                if (ShowTaskNotes == true && from > trto && !ShowTaskNotesShowTime) {
                    ShowTaskNotesShowTime = true;
                    from = trfrom;
                    to = -1;
                }
                // Every row block starts again at cdate, so each block prints the full date range
                // across its own pages.
                c = cdate;
                cd = c.AddDays(_pagewidth / ppd);
                
                // Called at the start of each block, before the column queries below.
                ColumnColl.Print_Start();

                // Each iteration makes one output page: in chart mode pages go on until the strip
                // start passes edate, and in notes mode a block makes exactly one page.
                for (int ii = 0; (!ShowTaskNotesShowTime && c < edate) || (ShowTaskNotesShowTime && ii < 1) ; ii++) {
                    // While columns remain, the next batch that fits the width is taken and
                    // stretched to fill the page. Once all are used an empty collection is made,
                    // so later pages hold only chart.
                    TColumnCollection col = (ColumnColl.AreColumnsStillToPrint) ? ColumnColl.NextCollumnsThatFitIn(_pagewidth) : new TColumnCollection();
                    if (ColumnColl.AreColumnsStillToPrint)
                        col.FillWholePage(_pagewidth);

                    // When more column batches remain the page is all columns (100). After the
                    // last batch, span is the percentage of width the columns used, e.g. 500 of
                    // 1423 px gives 35, and sharing needs a span between 0 and 100 with more than
                    // 1 px left beside it.
                    span = (ColumnColl.AreColumnsStillToPrint) ? 100 : (int)(col.Width * 100 / (double)(_pagewidth));
                    ShareView = (span > 0) && (span < 100) && ((_pagewidth - col.Width - 10) > 1);
                    if (!ShareView)
                        span = 100;

                    tableMain = new Table();
                    // Every page table breaks the printed page after itself; the break is removed
                    // from the final page after the loop.
                    tableMain.Style.Add("page-break-after", "always");
                    tableMain.CellPadding = 0;
                    tableMain.CellSpacing = 0;
                    tableMain.BorderWidth = new Unit("0px");

                    TableRow tr = new TableRow();
                    TableCell tc = new TableCell();
                    tc.ColumnSpan = 2;

                    Image pix = new Image();
                    pix.ImageUrl = ImagesPath + "pix.gif";
                    pix.Width = new Unit("1px");
                    pix.Height = new Unit((int)(_mgTop * _PixelsPerInch) + "px");
                    pix.BorderWidth = new Unit("0px");

                    tr = new TableRow();
                    tc = new TableCell();
                    Image pix1 = new Image();
                    pix1.ImageUrl = ImagesPath + "pix.gif";
                    pix1.Width = new Unit((int)(_mgLeft * _PixelsPerInch) + "px");
                    pix1.Height = new Unit("1px");
                    pix1.BorderWidth = new Unit("0px");
                    tc = new TableCell();

                    // tableTaskPanel
                    Table taskpanel = new Table();
                    // Bordered box sized to the printable area; the task or chart table goes in
                    // its first row and the footer in its second.
                    taskpanel.Width = new Unit(_pagewidth.ToString() + "px");
                    taskpanel.Height = new Unit(_pageheight.ToString() + "px");
                    taskpanel.CellPadding = 0;
                    taskpanel.CellSpacing = 0;
                    taskpanel.BorderWidth = new Unit("1px");
                    taskpanel.BorderColor = Color.Black;
                    TableRow trTaskPanel = new TableRow();
                    TableCell tdTaskPanel = new TableCell();
                    tdTaskPanel.VerticalAlign = VerticalAlign.Top;
                    // tableTaskPanel - end
                    
                    // tableMain
                    Table table = new Table();
                    // Full width for a page of its own, otherwise span percent of the page in
                    // pixels for the shared left part.
                    table.Width = new Unit((ShareView == false) ? "100%" : (_pagewidth * span / 100) + "px");
                    table.CellPadding = 0;
                    table.CellSpacing = 0;

                    int from_copy = from;
                    index = 0;
                    // Counts how many tasks fit: from the usable height minus one row, each task's
                    // pixel height is taken away until nothing is left. E.g. 847 - 15 - 75 - 44 -
                    // 21 = 692 with 21-px tasks leaves 20 after 32 tasks, so index is 32.
                    int rp = (int)Math.Floor(_pageheight - 15 - span_label_bar - tsh - (double)hr_ht);
                    while (from_copy < Tasks.Length) {
                        rp -= Utils.HeightPixelsForTask(Tasks[from_copy], CView);
                        if (rp <= 0)
                            break;
                        index++;
                        from_copy++;
                    }

                    // Two-cell layout for shared pages: the column table goes in the left cell and
                    // the chart table in the right.
                    Table tableContent = new Table();
                    tableContent.CellPadding = 0;
                    tableContent.CellSpacing = 0;
                    tableContent.BorderWidth = new Unit("0px");
                    TableRow trc1 = new TableRow();
                    tableContent.Rows.Add(trc1);
                    TableCell tdh1 = new TableCell();
                    trc1.Cells.Add(tdh1);
                    tdh1.VerticalAlign = VerticalAlign.Top;
                    TableCell td2c1 = new TableCell();
                    trc1.Cells.Add(td2c1);
                    td2c1.VerticalAlign = VerticalAlign.Top;
                    
                    // Chart mode. The do-loop's first pass builds the column table when the batch
                    // has columns; a later pass, or the first when there are none, builds the
                    // chart. With sharing, both land on the same page.
                    if (ShowTaskNotesShowTime == false) {
                        int restore_width = _pagewidth;
                        bool do_not_print_now = (col.Count == 0);
                        bool show_header = false;
                        do {
                            if (do_not_print_now == false) {
                                try {
                                    // header
                                    try {
                                        // Header row of column titles, its height matching the
                                        // timescale header so rows line up beside the chart.
                                        if (jj >= 0) {
                                            TableRow header = new TableRow();
                                            header.ID = "item_" + 0.ToString();
                                            header.Height = new Unit(tsh.ToString() + "px");
                                            foreach (TColumn r in col) {
                                                TableCell tch = r.Title_ToCell();
                                                // For field type 205 the cell HTML has its
                                                // "/Images/" paths rewritten to "/../../Images/".
                                                if (r.FieldType == 205) {
                                                    tch.Text = tch.Text.Replace("/Images/", "/../../Images/");
                                                }
                                                header.Cells.Add(tch);
                                            }
                                            table.Rows.Add(header);
                                        }

                                    }
                                    catch (Exception p) {
                                        // Any header failure comes back out with "Header:" before
                                        // its message.
                                        throw new Exception("Header:" + p.Message);
                                    }
                                    // body - task table
                                    {
                                        // to is from plus up to index tasks, limited by the array
                                        // end and trto; rows run from from to to inclusive, so a
                                        // page holds up to index + 1 tasks, and the next block
                                        // starts at to + 1.
                                        to = from;
                                        int ffff = 0;
                                        for (; ffff < index && to + ffff < Tasks.Length && to + ffff <= trto; ffff++) ;
                                        to += Math.Max(0, ffff);
                                    }
                                    // The first visible task's outline level is the base for
                                    // indenting the task name column.
                                    int o = Tasks[0].OutlineLevel;
                                    int k;
                                    for (k = from; k <= ((to < Tasks.Length) ? to : Tasks.Length - 1) && k <= trto; k++) {
                                        bool isNull = Tasks[k].IsNull;

                                        // hr_ht takes each task's own height; the last value also
                                        // sets the notes row height.
                                        hr_ht = Utils.HeightPixelsForTask(Tasks[k], CView);
                                        bool isSummary = (bool)Tasks[k].Summary;
                                        int o1 = Tasks[k].OutlineLevel - o;
                                        Image maskIcon = new Image();
                                        Image bugIcon = new Image();                                        

                                        TableRow r = new TableRow();
                                        r.ID = "item_" + k.ToString();
                                        r.Height = new Unit(hr_ht.ToString() + "px");

                                        // Cells are filled only for pages numbered StartIndex or
                                        // above; earlier pages still get their empty rows so the
                                        // page count stays the same.
                                        if (Pseudo == false && StartIndex <= objHolder.Controls.Count + 1) {
                                            StringBuilder sb = new StringBuilder();
                                            foreach (TColumn ff in col) {                                                
                                                // Fixed columns use view text style 1; others take
                                                // the style for this task from RTextStyles.
                                                TextStyle style = ff.Fixed ? CView.TextStyles[1] : Velvario.HReports.RTextStyles.GetStyle(Tasks[k], CView);

                                                TableCell tdT = ff.Data_ToCell(Tasks[k], k);
	                                            // Field type 14 is indented 16 px per outline level
	                                            // below the base, e.g. level 3 over base 1 gives 32
	                                            // px.
	                                            if (ff.FieldType == 14) {
                                                    tdT.Style.Add("TEXT-INDENT", (o1 * 16) + "px");
                                                }
                                                else if (ff.FieldType == 205) {
                                                    tdT.Text = tdT.Text.Replace("/Images/", "/../../Images/");
                                                }
                                                tdT.Font.Bold = style.Bold;
                                                tdT.Font.Italic = style.Italic;
                                                tdT.Font.Underline = style.Underline;
                                                tdT.Font.Name = style.FontName;
                                                tdT.Font.Size = new FontUnit(style.FontSize.ToString() + "pt");
                                                tdT.ForeColor = style.CellColor;

                                                r.Cells.Add(tdT);
                                            }
                                        }
                                        table.Rows.Add(r);
                                    }
                                    
                                    // On a shared page the column table goes into the left cell
                                    // and _pagewidth shrinks for a while to the space left beside
                                    // it, with cd moved to match. E.g. 1423 - 500 - 10 leaves 913
                                    // px, about 57 days at 16 px. If nothing is left the page
                                    // reverts to chart-only at full width.
                                    if (ShareView && span < 100) {
                                        tdh1.Controls.Add(table);
                                        int pr = 100 - span;
                                        TimeSpan fdiff = cd - c;
                                        cd = c.AddDays(fdiff.Days * pr / 100);
                                        _pagewidth = _pagewidth - col.Width - 10;
                                        if (_pagewidth < 1) {
                                            ShareView = false;
                                            do_not_print_now = false;
                                            _pagewidth = restore_width;
                                            cd = c;
                                        }
                                        else {
                                            cd = c.AddDays(_pagewidth / ppd);
                                            Utils.SetTime000(ref cd);
                                            do_not_print_now = true;

                                            table = new Table();
                                            table.Width = new Unit(_pagewidth + "px");
                                            table.Height = new Unit("1px");
                                            table.CellPadding = 0;
                                            table.CellSpacing = 0;
                                        }
                                    }
                                    else {
                                        // On a columns-only page the do-loop ends after this pass;
                                        // do_not_print_now records whether the next page still
                                        // gets columns or switches to chart.
                                        if (!ColumnColl.AreColumnsStillToPrint) {
                                            do_not_print_now = true;
                                        }
                                        else
                                            do_not_print_now = false;
                                    }
                                    
                                }
                                catch (Exception ex) {
                                    throw new Exception("Task panel: " + ex.Message);
                                }
                            }
                            else {
                                // Chart pass: setting show_header ends the do-loop after this page
                                // is built.
                                show_header = true;
                                StringBuilder sb = new StringBuilder("");
                                    hr_ht = 21;
                                    if (Pseudo == false && StartIndex <= objHolder.Controls.Count + 1) {
                                        int number = objHolder.Controls.Count + 1;
                                        // Each page gets its own grid image named after its page
                                        // number, set as the table background, with the timescale
                                        // units and counts read from the request.
                                        GenerateBackground(number, c, "255.255.255.255", ProjectWeekStartDay, Request["MiddleUnits"], int.Parse(Request["MiddleCount"]), Request["BottomUnits"], int.Parse(Request["BottomCount"]), int.Parse(Request["TsSize"]), _pagewidth, 10);
                                        table.BackImageUrl = "b" + number.ToString() + ".gif";
                                    }
                                    // Timescale header row of height tsh, holding the page's
                                    // generated "t" image when the page is being filled.
                                    if (jj >= 0) {
                                        TableRow dd = new TableRow();
                                        dd.Height = new Unit(tsh.ToString() + "px");
                                        Image fff = null;
                                        if (Pseudo == false && StartIndex <= objHolder.Controls.Count + 1) {
                                            int number = objHolder.Controls.Count + 1;
                                            fff = new Image();
                                            GenerateTimescale(number, c, "255.255.255.255", ProjectWeekStartDay, Request["MiddleUnits"], int.Parse(Request["MiddleCount"]), Request["BottomUnits"], int.Parse(Request["BottomCount"]), int.Parse(Request["TsSize"]), _pagewidth, tsh);
                                            fff.ImageUrl = "t" + number.ToString() + ".jpg";
                                        }
                                        TableCell tttd = new TableCell();
                                        tttd.HorizontalAlign = HorizontalAlign.Left;
                                        tttd.VerticalAlign = VerticalAlign.Top;
                                        tttd.Wrap = false;

                                        tttd.CssClass = "Header3";
                                        tttd.Height = tsh;
                                        tttd.Width = _pagewidth;
                                        if (fff != null)
                                            tttd.Controls.Add(fff);
                                        
                                        dd.Cells.Add(tttd);
                                        table.Rows.Add(dd);
                                    }

                                // Draws the same task range as the column table, so chart rows
                                // line up with task rows.
                                int actual2 = 0;
                                for (int k = from; k <= ((to < Tasks.Length) ? to : Tasks.Length - 1) && k <= trto; k++) {
                                    actual2++;

                                    if (true) {
                                        bool isNull = Tasks[k].IsNull;
                                        // Tasks with a hidden bar get the same blank spacer row as
                                        // null tasks.
                                        if ((bool)Tasks[k].HideBar)
                                            isNull = true;

                                        // Adds one for every chart row drawn whose task has notes;
                                        // the notes pass subtracts one for each task it finishes.
                                        if (Tasks[k].Notes != "")
                                            ShowTaskNotesLeft++;

                                        if (tinfo[k] == null) {
                                            tinfo[k] = new TaskSpecificInformation();
                                        }
                                        tsdate = (DateTime)Tasks[k].Start;
                                        tfdate = (DateTime)Tasks[k].Finish;

                                        int pppp = 0;
                                        rdate = tsdate;
                                        while (edate.Ticks - rdate.Ticks >= 0 && !isNull) {
                                            if (Convert.ToInt32(rdate.DayOfWeek) == 0 || Convert.ToInt32(rdate.DayOfWeek) == 6)
                                                pppp++;
                                            rdate = rdate.AddDays(1);
                                        }

                                        // Row and cell take the task's pixel height, so multi-row
                                        // tasks keep their full height.
                                        TableRow tp = new TableRow();
                                        tp.Height = Utils.HeightPixelsForTask(Tasks[k], CView);

                                        TableCell tdh = new TableCell();
                                        tdh.HorizontalAlign = HorizontalAlign.Left;
                                        tdh.VerticalAlign = VerticalAlign.Middle;
                                        tdh.Height = Utils.HeightPixelsForTask(Tasks[k], CView);

                                        tdh.Wrap = false;
                                        tdh.CssClass = "ReportSText";
                                        // image holes
                                        Image taskBarImg;
                                        // A null or hidden task gets a 1-px spacer image the
                                        // height of the task, keeping the row open.
                                        if (isNull) {
                                            taskBarImg = new Image();
                                            taskBarImg.ImageUrl = "../../../Images/pix.gif";
                                            taskBarImg.Width = new Unit("1px");
                                            taskBarImg.Height = Utils.HeightPixelsForTask(Tasks[k], CView);

                                            tdh.Controls.Add(taskBarImg);
                                            tdh.Height = taskBarImg.Height;
                                        }
                                        else {
                                            // bar positioning
                                            int taskBaselineDuration = 0;
                                            DateTime taskBaselineStart;
                                            DateTime taskBaselineFinish;
                                            // A baseline that fails to read or has a year-1 start
                                            // or finish is treated as missing: duration 0, so the
                                            // range widening below skips it.
                                            try {
                                                taskBaselineDuration = (int)Tasks[k].BaselineDuration.Duration;
                                                taskBaselineStart = (DateTime)Tasks[k].BaselineStart;
                                                taskBaselineFinish = (DateTime)Tasks[k].BaselineFinish;
                                                if ((taskBaselineStart.Year == 1) || (taskBaselineFinish.Year == 1))
                                                    throw new Exception();
                                            }
                                            catch {
                                                taskBaselineStart = DateTime.MinValue;
                                                taskBaselineFinish = DateTime.MaxValue;
                                                taskBaselineDuration = 0;
                                            }

                                            // deadline
                                            int szDeadline = 0;
                                            
                                            // The deadline icon goes only on tasks with a deadline
                                            // inside the current strip and only when drawTasks is
                                            // false; it is centred on its date by taking 6 px
                                            // (floor of 13/2) from its pixel offset.
                                            tdead[k] = (DateTime)Tasks[k].Deadline;
                                            if (tdead[k].Year != 1 && drawTasks == false && c <= tdead[k] && tdead[k] < cd) {
                                                szDeadline = 13;

                                                long l = Utils.GetPixels2(c, ppd, tdead[k]) - (int)Math.Floor((double)szDeadline / 2);

                                                Image deadline = new Image();
                                                
                                                deadline.ID = "Deadline" + k;
                                                deadline.ImageUrl = @"../../../images/deadline.gif";
                                                deadline.Style.Add("position", "relative");
                                                deadline.Style.Add("z-index", "99");
                                                deadline.Style.Add("left", l.ToString() + "px");
                                                deadline.Style.Add("top", "2px");
                                                deadline.BorderWidth = new Unit("0px");
                                                deadline.Width = new Unit("13px");
                                                deadline.Height = new Unit("16px");
                                                deadline.ToolTip = Tasks[k].Deadline.ToString();
                                                tdh.Controls.Add(deadline);
                                            }

                                            // The date span grows to take in the baseline and the
                                            // deadline, so the bar image also covers those
                                            // markers.
                                            if (taskBaselineDuration > 0) {
                                                if (taskBaselineStart < tsdate)
                                                    tsdate = taskBaselineStart;
                                                if (taskBaselineFinish > tfdate)
                                                    tfdate = taskBaselineFinish;
                                            }
                                            if (tdead[k].Year > 1) {
                                                if ((DateTime)Tasks[k].Deadline < tsdate)
                                                    tsdate = (DateTime)Tasks[k].Deadline;
                                                if ((DateTime)Tasks[k].Deadline > tfdate)
                                                    tfdate = (DateTime)Tasks[k].Deadline;
                                            }
                                            
                                            // Measures the text shown beside the bar;
                                            // LeftBarTextLength and RightBarTextLength then pad
                                            // the image span.
                                            Tasks[k].ComputeBarTextLength(mpp, gNormalPrinter, new SizeF(ppd, 17.0f),
                                                mpp.OptionsViewDate.Default, CView.Name, true, mpp.Lang, new Point(100,100), null);

                                            // Start moves back by (30 + left text) / ppd days, not
                                            // before cdate; finish moves on by (50 + right text) /
                                            // ppd. E.g. 34-px left text at 16 px per day starts 4
                                            // days earlier.
                                            tsdate = tsdate.AddDays(-(30 + Tasks[k].LeftBarTextLength) / (float)ppd);
                                            if (cdate > tsdate)
                                                tsdate = cdate;
                                            Utils.SetTime000(ref tsdate);
                                            tfdate = tfdate.AddDays(((50 + Tasks[k].RightBarTextLength) / (float)ppd));

                                            // s is where the bar image begins in this strip: at
                                            // the padded start when that falls in the strip, at
                                            // the strip start when the task runs across it, and
                                            // otherwise not set, so no image is made for this
                                            // strip.
                                            DateTime s = DateTime.MinValue, f = DateTime.MinValue;
                                            if (c <= tsdate && tsdate < cd) {
                                                s = tsdate;
                                            }
                                            else if (tsdate <= c && c < tfdate) {
                                                s = c;
                                            }
                                            if (s != DateTime.MinValue) {
                                                // f is the later of strip end and task end; the
                                                // width is then cut to the page, e.g. start 300 px
                                                // with width 1500 on 1423 px leaves 1123.
                                                f = (cd > tfdate) ? cd : tfdate;
                                                long sp = Utils.GetPixels2(c, ppd, s);
                                                long wp = Utils.GetPixels2(s, ppd, f);
                                                if (sp + wp > _pagewidth)
                                                    wp -= (sp + wp) - _pagewidth;
                                                // The project start date is the base for refdate, so
                                                // GenerateTaskBar shifts drawing by the gap from
                                                // project start to s.
                                                DateTime startDate = mpp.ProjectHeader.StartDate;
                                                Utils.SetTime000(ref startDate);
                                                int tht = Utils.HeightPixelsForTask(Tasks[k], CView);
                                                if (Pseudo == false && StartIndex <= objHolder.Controls.Count + 1) {
                                                    Image taskBar = new Image();
                                                    // Task id plus zero-based page index makes one bar
                                                    // file per task per page.
                                                    String result = Tasks[k].UniqueID.ToString() + "_" + (objHolder.Controls.Count).ToString();
                                                    taskBar.ImageUrl = result + ".gif";
                                                    // One pixel wider than wp, task height, the view's
                                                    // row count for the task and 21-px rows; when s
                                                    // equals tsdate, refdate is just the project start.
                                                    this.GenerateTaskBar(Tasks[k], wp + 1, Utils.HeightPixelsForTask(Tasks[k], CView), ppd, Utils.NumberOfRowsForTaskForView(Tasks[k], CView), 21, (startDate + (tsdate - s)), tsdate, result);
                                                    taskBar.Style.Add("position", "relative");
                                                    // Relative left offset at the strip position less
                                                    // the deadline icon width, since that icon comes
                                                    // first in the cell's flow.
                                                    taskBar.Style.Add("left", ((int)sp - szDeadline).ToString());

                                                    taskBar.Height = tht;

                                                    tdh.Controls.Add(taskBar);
                                                }

                                                tdh.Height = new Unit(tht.ToString() + "px");
                                            }
                                        }
                                        tp.Cells.Add(tdh);
                                        table.Rows.Add(tp);
                                    }
                                }
                                
                                // On a shared page the chart table goes in the right cell, the
                                // two-cell table becomes the page content, and the full page width
                                // comes back.
                                if (ShareView) {
                                    td2c1.Controls.Add(table);
                                    table = tableContent;
                                    _pagewidth = restore_width;
                                }
                                // The next page of this row block starts where this strip ended.
                                c = cd;
                                cd = c.AddDays(_pagewidth / ppd);
                            }
                        } while (ShareView && do_not_print_now != false && show_header == false);
                    } 
                    else {
                        // Notes mode: the footer shrinks to 50 px and each task's notes become
                        // lines that fit the page width less 40 px, headed by the task name in
                        // bold.
                        span_label_bar = 50;
                        int noteRows = 0;
                        int k;
                        for (k = from; k <= trto; k++) {
                            string lines = Tasks[k].NotesText;
                            if (lines != "" && lines != null) {
                                ArrayList ln = new ArrayList();
                                ln.Add(StringToFit(Tasks[k].Name, _pagewidth - 30 - 10, true));
                                // Each note line wraps: StringToFit's "..." is removed to get the
                                // part that fits, that many characters come off the front, and
                                // this repeats until the line is used up.
                                string[] parts = lines.Split('\n');
                                for (int li = 0; li < parts.Length; li++) {
                                    do {
                                        string s = StringToFit(parts[li], _pagewidth - 30 - 10);
                                        if (s != parts[li]) {
                                            if (s.Length >= 3)
                                                s = s.Remove(s.Length - 3, 3);
                                        }
                                        ln.Add(s);
                                        parts[li] = parts[li].Remove(0, Math.Min(parts[li].Length, s.Length));
                                    } while (parts[li].Length > 0);
                                }                                
                                int i;
                                // A task left part-way on the last page resumes at its first
                                // unprinted line, ln.Count minus the lines left.
                                for (i = ((ShowTaskNotesLinesLeftForTask == -1) ? 0 : ln.Count - ShowTaskNotesLinesLeftForTask); i < ln.Count; i++) {
                                    TableRow noteRow = new TableRow();
                                    // Note rows are four fifths of the last task row height plus
                                    // 2, e.g. 21 gives 16 + 2 = 18 px.
                                    noteRow.Height = hr_ht * 4 / 5 + 2;

                                    // When the next row would pass the page height less the
                                    // footer, i steps back to the last printed line and the page
                                    // ends.
                                    if (((1 + noteRows) * (int)noteRow.Height.Value > _pageheight - span_label_bar)) {
                                        i--;
                                        break;
                                    }
                                    TableCell td = new TableCell();
                                    td.Width = new Unit("30");
                                    // Only the bold name line carries the task's visible ID; a
                                    // continuation page starting mid-task shows a blank ID cell.
                                    td.Text = (i == 0) ? Tasks[k].VisibleID.ToString() : "";
                                    td.Font.Size = new FontUnit("8pt");
                                    noteRow.Cells.Add(td);
                                    td = new TableCell();
                                    // Note text is HTML-encoded before it goes into the cell.
                                    td.Text = HttpUtility.HtmlEncode(ln[i] as string);
                                    td.Font.Size = new FontUnit("8pt");
                                    if (i == 0)
                                        td.Font.Bold = true;
                                    noteRow.Cells.Add(td);
                                    table.Rows.Add(noteRow);
                                    noteRows++;
                                }
                                // A task done in full counts down ShowTaskNotesLeft. Otherwise the
                                // lines after i are kept for the next page: e.g. 10 lines with 0–5
                                // printed leaves 4.
                                if (i >= ln.Count) {
                                    ShowTaskNotesLeft--;
                                    ShowTaskNotesLinesLeftForTask = -1;
                                }
                                else {
                                    ShowTaskNotesLinesLeftForTask = ln.Count - i - 1;
                                    break;
                                }
                            }
                        }

                        // With no task part-way, to is where the loop stopped; otherwise to is one
                        // before that task, so the next page resumes on it.
                        if (ShowTaskNotesLinesLeftForTask == -1)
                            to = k;
                        else
                            to = k - 1;
                    }
                    
                    // The page's content table goes in the bordered panel's first row.
                    tdTaskPanel.Controls.Add(table);
                    trTaskPanel.Cells.Add(tdTaskPanel);
                    taskpanel.Rows.Add(trTaskPanel);
                    
                    // Footer for filled pages: project name and today's date on the left in a
                    // third-and-a-half of the width (1423 / 3.5 gives 406 px), the legend on the
                    // right in chart mode, and the page number below.
                    if (span_label_bar > 0 && Pseudo == false && StartIndex <= objHolder.Controls.Count + 1) {
                        Image legend = new Image();
                        trTaskPanel = new TableRow();
                        tdTaskPanel = new TableCell();
                        tdTaskPanel.VerticalAlign = VerticalAlign.Bottom;
                        tdTaskPanel.Height = new Unit(Convert.ToString(span_label_bar) + "px");
                        Table questable = new Table();
                        questable.Width = new Unit("100%");
                        questable.Height = new Unit(Convert.ToString(span_label_bar) + "px");
                        questable.CellPadding = 0;
                        questable.CellSpacing = 0;
                        questable.BorderWidth = new Unit("1px");
                        questable.BorderColor = Color.Black;
                        TableRow tr1 = new TableRow();
                        TableCell td1 = new TableCell();
                        td1.CssClass = "NormalText";
                        td1.Width = new Unit(Convert.ToString((int)(_pagewidth / 3.5)) + "px");
                        td1.Text = "&nbsp;" + HttpUtility.HtmlEncode(StringToFit(Utils.LangValue(mpp.Lang, "TASK_PROJECT") + ": " + mpp.ProjectHeader.ProjectTab, (int)td1.Width.Value)) + "<BR>&nbsp;" + StringToFit(Utils.LangValue(mpp.Lang, "kFRMODBC_DSA_Drivers_Date") + ": " + Utils.FormatDate(DateTime.Today, mpp.Lang), (int)td1.Width.Value);
                        tr1.Cells.Add(td1);
                        int ww = _pagewidth - (int)(_pagewidth / 3.5);
                        // The legend image fills the footer less the 20-px page-number row: 55 px
                        // in chart mode and 30 in notes mode.
                        int hh = span_label_bar - 20;
                        int number = objHolder.Controls.Count + 1;
                        GenerateLegend(number, ww, hh);
                        // Always "l1.jpg", the single file GenerateLegend writes.
                        legend.ImageUrl = "l1.jpg";
                        legend.Width = new Unit(ww.ToString() + "px");
                        legend.Height = new Unit(hh.ToString() + "px");
                        td1 = new TableCell();
                        td1.CssClass = "NormalText";
                        td1.Width = new Unit(Convert.ToString(_pagewidth - (int)(_pagewidth / 3.5)) + "px");
                        if (ShowTaskNotesShowTime == false)
                            td1.Controls.Add(legend);
                        tr1.Cells.Add(td1);
                        questable.Rows.Add(tr1);
                        tr1 = new TableRow();
                        td1 = new TableCell();
                        td1.ColumnSpan = 2;
                        td1.Height = new Unit("20px");
                        td1.CssClass = "NormalText";
                        td1.HorizontalAlign = HorizontalAlign.Center;
                        // The holder count plus one is this page's 1-based number, since the page
                        // is added after the footer.
                        td1.Text = PageLang + (objHolder.Controls.Count + 1).ToString();
                        vp++;
                        tr1.Cells.Add(td1);
                        questable.Rows.Add(tr1);

                        tdTaskPanel.Controls.Add(questable);
                        trTaskPanel.Cells.Add(tdTaskPanel);
                        taskpanel.Rows.Add(trTaskPanel);
                    }
                    
                    tc.Controls.Add(taskpanel);
                    tr.Cells.Add(tc);
                    tableMain.Rows.Add(tr);
                    
                    tr = new TableRow();
                    tc = new TableCell();
                    tc.ColumnSpan = 2;
                    pix = new Image();
                    pix.ImageUrl = ImagesPath + "pix.gif";
                    pix.Width = new Unit("1px");
                    pix.Height = new Unit((int)(_mgBottom * _PixelsPerInch) + "px");
                    pix.BorderWidth = new Unit("0px");

                    // Page finished. When not counting, layout stops as soon as FinishIndex pages
                    // exist, leaving this loop and then the outer one.
                    objHolder.Controls.Add(tableMain);
                    if (!Pseudo && FinishIndex == objHolder.Controls.Count) { // optimize
                        break;
                    }
                }

                if (!Pseudo && FinishIndex == objHolder.Controls.Count) { // optimize
                    break;
                }

                // The next row block starts after the last task this block printed.
                from = to + 1;
                jj++;
            }
            
            // The final page has no page break after it.
            tableMain.Style.Remove("page-break-after");

            if (!Pseudo) {
                // Pages before StartIndex are dropped, so the holder keeps pages StartIndex to
                // FinishIndex.
                for (int i = 1; i < StartIndex; i++) {
                    objHolder.Controls.RemoveAt(0);
                }
                // 0.html holds all kept pages in one file, with no HTML header or footer.
                SavePage(objHolder, 0);

                int i1 = objHolder.Controls.Count;
                // Each page is saved alone as StartIndex + i. Adding a page table to a new
                // PlaceHolder takes it out of objHolder, so position 0 holds the next page each
                // time.
                for (int i = 0; i < i1; i++) {
                    Table t = (Table)objHolder.Controls[0];
                    t.Style.Remove("page-break-after");
                    PlaceHolder ph = new PlaceHolder();
                    ph.Controls.Add(t);
                    SavePage(ph, i + StartIndex);
                }
                fin = i1;
            }
            else {
            fin = objHolder.Controls.Count;
            }

            // When no page was made, an empty 1.html is still written.
            if (!Pseudo && fin == 0) { // optimize
                Table ttt = new Table();
                PlaceHolder ph = new PlaceHolder();
                ph.Controls.Add(ttt);
                SavePage(ph, 1);
            }      
           
            return fin;
        }


        /// <summary>
        /// Writes index + ".html" into TempPath as UTF-8, overwriting any file of that name; only
        /// index 0 goes without the hHeader and hFooter wrapper.
        /// </summary>
        protected void SavePage(PlaceHolder mPage, int index) {
            StreamWriter objStreamWriter = new StreamWriter(TempPath + index.ToString() + ".html", false, System.Text.Encoding.UTF8);
            HtmlTextWriter objHtmlTextWriter = new HtmlTextWriter(objStreamWriter);
            if (index != 0) {
                objHtmlTextWriter.Write(hHeader);
            }
            mPage.RenderControl(objHtmlTextWriter);
            if (index != 0) {
                objHtmlTextWriter.Write(hFooter);
            }
            objHtmlTextWriter.Close();
        }


    }
}
