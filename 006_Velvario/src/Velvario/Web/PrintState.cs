/*
 * Gathers the print settings for a project view from the browser's cookies and the project's
 * active view, works out the printable page area in pixels, and can compare two such states or
 * save and reload one as a file. GetFromPage fills most fields: paper, margins, notes and
 * timescale range from cookies, then a column signature list and an item list from the active
 * view, and finally the usable page size. Equals and the == and != operators compare URL, view,
 * page and column and item data to decide whether two states describe the same output. Serialize
 * and DeSerialize write and read the whole object with BinaryFormatter, so every referenced object
 * is stored as well.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.UI;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.PrintEngine;

namespace Velvario.Web
{
    #region " class PrintState "
    /// <summary>
    /// Needed by BinaryFormatter in Serialize and DeSerialize, which write every field, including
    /// the project in mpp and anything it references.
    /// </summary>
    [Serializable]
    public class PrintState
    {
        #region " vars "

        #region " Small "
        /// <summary>
        /// Set by GetFromPage from the project file argument and the active view's name.
        /// </summary>
        public string MPPName;
        public string URL;
        public string ViewName;
        #endregion
        #region " Big "
        public Velvario.ZENBETRO.Mpp.MPPFile mpp;
        #endregion
        #region " Medium "
        public string TimescaleFrom;
        public string TimescaleTo;
        public string Table;
        public string FileName;
        public Velvario.PrintEngine.IPrintable PrintableDocument;
        public Velvario.Print.SettingType Type;
        public Velvario.Print.BordersType Borders;
        #endregion
        #region " Binary "
        public bool HasPrintButton;
        public bool HasPrintPreviewButton;
        public bool HasBorder;
        public bool HasViewCalendar;
        public bool PrintColumns;
        public bool PrintAllColumns;
        public Velvario.Print.AdditionalType ShowAdditionalType;
        public Velvario.Print.TimescaleType Timescale;
        public DateTime TimescaleStart;
        public DateTime TimescaleFinish;
        public DateTime TimescaleAllStart;
        public DateTime TimescaleAllFinish;
        public bool PrintLeftColumnOfPagesOnly;
        public Graphics Hdr_Graphics;
        public Graphics Ftr_Graphics;
        public Bitmap Hdr_Image;
        public Bitmap Ftr_Image;
        #endregion
        #region " Basic types (String, int, ...) "

        #region Arial wordt neer default gezet
        // pagina rand boven instelling
        public string CustomWidth = "11";
        public string CustomHeight = "8";
        public string MgLeft = "0.6";
        public string MgRight = "0.6";
        public string MgTop = "0.6";
        public string MgBottom = "0.6";
        // wel / niet notes meegeven
        public string PrintNotes = "false";
        #endregion


        /// <summary>
        /// Filled by GetFromPage with one signature string per column of the active table, which
        /// Equals compares position by position.
        /// </summary>
        public ArrayList Columns = new ArrayList();
        /// <summary>
        /// Filled by GetFromPage with one encoded int per task or resource in view order; Equals
        /// casts each entry back to int.
        /// </summary>
        public ArrayList Items = new ArrayList();
        // pagina orientatie
        public string PaperOrientation = "0";
        // formaat pagina
        public string PaperSize = "7";
        // pagina size
        public Size PageUsefulPixels = new Size(100, 100);
        // aantal kolommen/rijen waarin de timeline afgedrukt wordt
        public int NumberOfColumns = 1;
        public int NumberOfRows = 1;
        public int NumberOfPages = 1;

        public int PrintColumnsCount = 3; // default number of extra table columns to print

        #endregion

        #region " Convert to Real Types "
        public ScalingType Scaling = ScalingType.Default;
        public int AdjustTo = 100;
        public Size FitTo = new Size(1, 1);
        public int FirstPageNumber = 1;

        public bool HasScaling = true;
        public bool HasScalingFitInto = true;
        public bool HasPageNumber = true;
        public bool HasLegend = true;
        public LegendType PrintLegend = LegendType.Timescale;
        public double PrintLegendWidth = 2.0d;
        public Font PrintLegendFont = new Font("Arial", 8.0f);
        public Color PrintLegendColor = Color.Black;
        public bool HasView = true;
        public bool PrintBlankPages = true;
        public bool HasNotes = true;
        public bool HasColumns = true;
        public bool HasAllColumns = true;
        public bool PrintTitle = true;
        public bool ShowAdditional = true;
        public int PrintMonthsPerPage = 1;
        public bool HasTimescale = true;

        private int MAX_HEADER_FOOTER_HEIGHT = 50;
        #endregion

        public ArrayList CLFields = new ArrayList();
        #region " Changeable values "
        public int Current_Page = 1;
        public int Total_Pages = 1;
        public int HeaderHeight = 20;
        public int FooterHeight = 20;
        #endregion

        #endregion

        /// <summary>
        /// Paired by index with _GeneralKeys: both hold 21 entries, so entry i of one belongs with
        /// entry i of the other, and changing one array means changing the other at the same index.
        /// </summary>
        public string[] _GeneralValues = new string[21] {
			"Page Number",
			"Total Page Count",
			"Project Title",
			"Company Name",
			"Manager Name",
			"Project Start Date",
			"Project Finish Date",
			"Project Current Date",
			"Project Status Date",
			"View Name",
			"Report Name",
			"Filter Name",
			"Group Name",
			"File Name",
			"File Name and Path",
			"Last Saved Date",
			"System Date",
			"System Time",
			"Subject",
			"Author",
			"Keyword"
		};

        public string[] _GeneralKeys = new string[21] {
			"Page", 
			"Pages", 
			"Project Title",
			"Company",
			"Manager", 
			"Start Date",
			"Finish Date",
			"Current Date",
			"Status Date",
			"View",
			"Report",
			"Filter",
			"Group name",
			"File",
			"File Name and Path",
			"Saved Date",
			"Date", 
			"Time",
			"Subject",
			"Author",
			"Keyword"
		};


        /// <summary>
        /// FileName set here is replaced by name plus ".pdf" when GetFromPage runs.
        /// </summary>
        public PrintState(string mFileName)
        {
            this.FileName = mFileName;
        }

        #region " methods "

        #region " GetFromPage "
        /// <summary>
        /// Reads the cookies first, then the view data, and computes PageUsefulPixels last, because
        /// that step uses the page size and margins the cookies may have changed.
        /// </summary>
        public void GetFromPage(Page page, MPPFile mpp, string mppfile, string name)
        {

            HttpCookie Cookie;
            string PaperSizeString;
            int PaperSizeInt;

            // Cookies get
            Cookie = page.Request.Cookies["PageFormat"];
            // Without a PageFormat cookie PaperSize keeps its default.
            if (Cookie != null)
            {
                // The cookie value may arrive with encoded spaces, so "Japanese%20Postcard"
                // becomes "Japanese Postcard" before matching.
                PaperSizeString = Cookie.Value.Replace("%20", " ");
                PaperSizeInt = -1;

                // Any name not listed leaves PaperSizeInt at -1.
                switch (PaperSizeString)
                {
                    case "Letter":
                        PaperSizeInt = 0;
                        break;
                    case "Tabloid":
                        PaperSizeInt = 1;
                        break;
                    case "Legal":
                        PaperSizeInt = 2;
                        break;
                    case "A3":
                        PaperSizeInt = 3;
                        break;
                    case "A4":
                        PaperSizeInt = 4;
                        break;
                    case "A5":
                        PaperSizeInt = 5;
                        break;
                    case "B4":
                        PaperSizeInt = 6;
                        break;
                    case "B5":
                        PaperSizeInt = 7;
                        break;
                    case "Japanese Postcard":
                        PaperSizeInt = 8;
                        break;
                    case "Custom Size":
                        PaperSizeInt = 9;
                        break;
                }


                // Each recognised size, Custom Size included, sets PaperSize to "7"; -1 matches no
                // case and leaves PaperSize as it was.
                switch (PaperSizeInt)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        PaperSize = "7";
                        break;
                    case 9:
                        PaperSize = "7";
                        break;
                }

            }

            Cookie = page.Request.Cookies["PageOrientation"];
            // Only the exact value "p" gives "0"; any other value gives "1".
            if (Cookie != null) PaperOrientation = Cookie.Value == "p" ? "0" : "1";

            Cookie = page.Request.Cookies["PageWidth"];
            // Size and margin cookies are stored as raw text; they are parsed only in the page
            // area steps below.
            if (Cookie != null) CustomWidth = Cookie.Value;
            Cookie = page.Request.Cookies["PageHeight"];
            if (Cookie != null) CustomHeight = Cookie.Value;

            Cookie = page.Request.Cookies["PageMarginTop"];
            if (Cookie != null) MgTop = Cookie.Value;
            Cookie = page.Request.Cookies["PageMarginLeft"];
            if (Cookie != null) MgLeft = Cookie.Value;
            Cookie = page.Request.Cookies["PageMarginRight"];
            if (Cookie != null) MgRight = Cookie.Value;
            Cookie = page.Request.Cookies["PageMarginBottom"];
            if (Cookie != null) MgBottom = Cookie.Value;

            Cookie = page.Request.Cookies["PrintNotes"];
            if (Cookie != null) PrintNotes = Cookie.Value;

            Cookie = page.Request.Cookies["Timescale"];
            if (Cookie != null)
            {
                string s_Timescale = Cookie.Value;
                // The From and To cookies are read only when Timescale is exactly "dates";
                // otherwise both fields keep their earlier values.
                if (s_Timescale == "dates")
                {
                    Cookie = page.Request.Cookies["TimescaleFrom"];
                    if (Cookie != null) TimescaleFrom = Cookie.Value;
                    Cookie = page.Request.Cookies["TimescaleTo"];
                    if (Cookie != null) TimescaleTo = Cookie.Value;
                }
            }

            // Replaces any FileName passed to the constructor.
            FileName = name + ".pdf";

            // Stores only the query part of the request URL, and Equals compares it first.
            this.URL = page.Request.Url.Query;

            this.ViewName = mpp.ActiveViewData.Name;
            this.Table = mpp.ActiveViewData.Table.Name;
            this.mpp = mpp;
            // Each signature joins field type, title, width and wrapping with no separator, so a
            // change to any one of them changes the string.
            this.Columns = new ArrayList();
            foreach (Column c in mpp.ActiveViewData.Table.Columns)
            {
                this.Columns.Add(c.FieldType.ToString() + c.Title + c.Width.ToString() + c.TextWrapping.ToString());
            }
            this.Items = new ArrayList();
            // The view shows either tasks or resources, so only one of the two loops runs.
            if (mpp.ActiveViewData.ItemsType == ClassType.Task)
            {
                foreach (Task thisTask in mpp.ActiveViewData.AllTasks)
                {
                    // A collapsed task's UniqueID is negated, and 1000000 is added if the task is
                    // highlighted in the active view: task 42, collapsed and highlighted, gives
                    // -42 + 1000000 = 999958.
                    this.Items.Add(thisTask.UniqueID * (thisTask.Collapsed ? -1 : 1) + (thisTask.Highlighted.Contains(mpp.ActiveViewData.Name) ? 1000000 : 0));
                }
            }
            else
            {
                foreach (Resource thisResource in mpp.ActiveViewData.AllResources)
                {
                    // Resources have no collapsed state, so only the highlight offset applies:
                    // resource 7, highlighted, gives 1000007.
                    this.Items.Add(thisResource.UniqueID + (thisResource.Highlighted.Contains(mpp.ActiveViewData.Name) ? 1000000 : 0));
                }
            }
            this.MPPName = mppfile;

            // Page sizes and margins are treated as inches and turned into pixels at 96 per inch.
            int imageResolution = 96;
            // Keeps at least 2 units of width between the margins: width 3 with margins 0.6 and
            // 0.6 leaves 1.8, so the width becomes 0.6 + 0.6 + 2 = 3.2.
            if ((double.Parse(Utils.CorrectNumber(this.CustomWidth))
                - double.Parse(Utils.CorrectNumber(this.MgLeft))
                - double.Parse(Utils.CorrectNumber(this.MgRight))) < 2)
            {
                this.CustomWidth = Utils.CorrectStringNumber(((double.Parse(Utils.CorrectNumber(this.MgLeft))
                    + double.Parse(Utils.CorrectNumber(this.MgRight))
                    + 2).ToString()));
            }
            // The same 2-unit minimum for height, using the top and bottom margins.
            if ((double.Parse(Utils.CorrectNumber(this.CustomHeight))
                - double.Parse(Utils.CorrectNumber(this.MgTop))
                - double.Parse(Utils.CorrectNumber(this.MgBottom))) < 2)
            {
                this.CustomHeight = Utils.CorrectStringNumber(((double.Parse(Utils.CorrectNumber(this.MgTop))
                    + double.Parse(Utils.CorrectNumber(this.MgBottom))
                    + 2).ToString()));
            }
            // The cast to int truncates before the 15 is subtracted: height 8 with margins 0.6 and
            // 0.6 gives 768 - 115.2 = 652.8, cut to 652, minus 15 = 637.
            this.PageUsefulPixels.Height = (int)((double.Parse(Utils.CorrectNumber(this.CustomHeight))
            * imageResolution)
            - ((double.Parse(Utils.CorrectNumber(this.MgTop))
                + double.Parse(Utils.CorrectNumber(this.MgBottom)))
              * imageResolution))
              - 15;
            // With the default width 11 and margins 0.6: 1056 - 115.2 = 940.8, cut to 940, minus
            // 15 = 925.
            this.PageUsefulPixels.Width = (int)((double.Parse(Utils.CorrectNumber(this.CustomWidth))
            * imageResolution)
            - ((double.Parse(Utils.CorrectNumber(this.MgLeft))
                + double.Parse(Utils.CorrectNumber(this.MgRight)))
              * imageResolution))
              - 15;
        }
        #endregion


        #region " GetAdvancedPrintSettingsFor "
        /// <summary>
        /// Builds settings only from the given view's screen type and the view itself, with borders
        /// on every page, 100 percent scaling and page numbering from 1; no field of this state is
        /// used.
        /// </summary>
        public AdvancedPrintSettings GetAdvancedPrintSettingsFor(ViewData view)
        {
            AdvancedPrintSettings Ret = new AdvancedPrintSettings_NoPrinter(Velvario.Print.SettingType.View, view.ScreenType, view);

            Ret.Borders = Velvario.Print.BordersType.EveryPage;
            Ret.AdjustTo = 100;
            Ret.FirstPageNumber = 1;

            return Ret;
        }
        #endregion


        #region " Equals "
        public override bool Equals(object obj)
        {
            // A null argument is never equal; the cast below assumes any other argument is a
            // PrintState.
            if (obj == null) return false;

            PrintState p1 = this;
            PrintState p2 = (PrintState)obj;

            bool b = true;

            // The else-if chain stops at the first field that differs; strings are compared as
            // text, so "0.6" and "0.60" count as different margins.
            if (p1.URL != p2.URL) b = false;
            else if (p1.ViewName != p2.ViewName) b = false;
            else if (p1.ViewName != p2.ViewName) b = false;
            else if (p1.CustomHeight != p2.CustomHeight) b = false;
            else if (p1.CustomWidth != p2.CustomWidth) b = false;
            else if (p1.MgTop != p2.MgTop) b = false;
            else if (p1.MgBottom != p2.MgBottom) b = false;
            else if (p1.MgLeft != p2.MgLeft) b = false;
            else if (p1.MgRight != p2.MgRight) b = false;
            else if (p1.PrintNotes != p2.PrintNotes) b = false;
            else if (p1.TimescaleFrom != p2.TimescaleFrom) b = false;
            else if (p1.TimescaleTo != p2.TimescaleTo) b = false;
            else if (p1.Table != p2.Table) b = false;
            else if (p1.Columns.Count != p2.Columns.Count) b = false;
            else if (p1.Items.Count != p2.Items.Count) b = false;


            // Element checks run only when all fields and both list counts match, so the indexes
            // below are within range for both lists.
            if (b)
            {
                for (int i = 0; i < p1.Columns.Count; i++)
                {
                    string C1 = (string)p1.Columns[i];
                    string C2 = (string)p2.Columns[i];
                    if (C1 != C2)
                    {
                        b = false;
                        break;
                    }
                }
            }

            // Items are compared as ints at the same index, so the same tasks in a different
            // order, or with a different collapsed or highlighted state, make the states unequal.
            if (b)
            {
                for (int i = 0; i < p1.Items.Count; i++)
                {
                    int i1 = (int)p1.Items[i];
                    int i2 = (int)p2.Items[i];
                    if (i1 != i2)
                    {
                        b = false;
                        break;
                    }
                }
            }

            return b;
        }
        #endregion


        #region " GetHasCode "
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion


        #endregion


        #region " operators "

        public static bool operator !=(PrintState ps1, PrintState ps2)
        {
            return !(ps1 == ps2);
        }

        /// <summary>
        /// The null check comes first so that null == null is true and a null left side never calls
        /// Equals; a non-null left side hands a null right side to Equals, which returns false.
        /// </summary>
        public static bool operator ==(PrintState ps1, PrintState ps2)
        {
            if (object.ReferenceEquals(ps1, null)) return object.ReferenceEquals(ps2, null);

            return ps1.Equals(ps2);
        }

        #endregion


        #region " object Serialize and DeSerialize"

        /// <summary>
        /// FileMode.Create replaces any existing file at FilePath, and FileShare.Read lets other
        /// readers open it while it is written.
        /// </summary>
        public void Serialize(string FilePath)
        {
            FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fs, this);
            fs.Close();
        }

        /// <summary>
        /// Reads back an object written by Serialize, casting the result to PrintState; a file
        /// holding another type fails at the cast.
        /// </summary>
        public static PrintState DeSerialize(string FilePath)
        {
            FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryFormatter bf = new BinaryFormatter();
            PrintState Ret;
            Ret = (PrintState)bf.Deserialize(fs);
            fs.Close();

            return Ret;
        }

        #endregion

    }
    #endregion
}
