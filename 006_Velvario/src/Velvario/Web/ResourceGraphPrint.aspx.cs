/*
 * Renders a printable, paginated bar graph of one resource's allocation over the project's date
 * range, built from ASP.NET table controls. Page_Load gets the project either by opening it or
 * from a one-time Application entry keyed by SID. It then fixes page size, margins and zoom, and
 * calls Initialize for the date range and Draw for the pages, in that order. Draw asks
 * ResourceGraphView.Initialize for the per-day allocation list, column width and scaling values.
 * It then walks the dates day by day, closing one bar column every pCols days and starting a new
 * page table when the page width is full. Errors from Initialize and Draw are added to mError
 * instead of being thrown.
 */
namespace Velvario.Web
{
    using System;
    using System.Collections;
    using System.Xml;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Drawing;
    using Velvario.ZENBETRO.Mpp;
    using Table = System.Web.UI.WebControls.Table;
   /// <summary>
   /// IRequiresSessionState gives the page read/write access to session state.
   /// </summary>
   public class ResourceGraphPrint : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
   {
      protected System.Web.UI.WebControls.PlaceHolder objHolder;
      protected System.Web.UI.HtmlControls.HtmlForm Form1;
      public Velvario.ZENBETRO.Mpp.MPPFile mpp;
      public bool[] FilteredOk;
      public Velvario.ZENBETRO.Mpp.Resource[] Resources;
      public Velvario.ZENBETRO.Mpp.ViewData CView;
      public Velvario.ZENBETRO.Mpp.Lang lang;
      protected string PageLang;
      protected bool SessionEnd;

      /// <summary>
      /// Defaults are used when neither cookies nor request values replace them; PaperSize "7"
      /// selects the last row of PageSizes.
      /// </summary>
      protected string PaperSize = "7";
      protected string PaperOrientation = "1";
      protected string CustomWidth = "17";
      protected string CustomHeight = "11";
      protected string MgLeft = "1";
      protected string MgRight = "1";
      protected string MgTop = "1";
      protected string MgBottom = "1";

      protected System.DateTime sdate;
      protected System.DateTime edate;
      protected System.DateTime cdate;
      protected string strProjectName = "";
      protected string strLocation = "";
      protected string strEmailLocation = "";
      protected string ImagesPath = "";
      protected string mppfile = "";
      protected string mError = "";
      public System.Xml.XmlNodeList xmlResources;
      public bool[] DayWorking;
      public string mResourceUniqueID;
      public string key;
      public string tuid;
      public bool mHasResources;
      public float mMaxUnits;
      public float mMax;
      public float slider;

      public System.DateTime ocdate;
      public System.DateTime sdate2;
      public System.DateTime edate2;

      /// <summary>
      /// Filled by ResourceGraphView.Initialize and read in Draw by keys of the form
      /// Year_Month_Day, built from unpadded numbers.
      /// </summary>
      public System.Collections.SortedList aAllocation;
      public System.Collections.SortedList aAllocationZoom;
      public ResourceGraphView.Allocation mAlloc;
      public float MaxResourceValue;

      protected int Zoom;
      /// <summary>
      /// Passed by ref to ResourceGraphView.Initialize, so the value Draw uses for column widths
      /// may differ from 16.
      /// </summary>
      public int ColumnWidthInPixels = 16;
      public int CharacterWidthInPixels = 6;
      string[] mts = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
      /// <summary>
      /// Page_Load overwrites the chosen row with the custom width and height on every request, so
      /// the stored numbers are only starting values.
      /// </summary>
      int[][] PageSizes = new int[][]{    new int[] {1580, 2230},    /* Letter psLetter */
                                      	 new int[] {1125, 1580},    /* Tabloid psTabloid */
                                          new int[] {790, 1125},     /* Legal psLegal */
                                          new int[] {559, 790},      /* A3 psA3 */
                                          new int[] {816, 1340},     /* A4 psA4 */
                                          new int[] {816, 1050},     /* A5 psA5 */
                                          new int[] {1050, 1630},    /* B4 psB4 */
                                          new int[] {0,0}            /* B5 psB5 */};
      /// <summary>
      /// Every inch-to-pixel conversion on this page uses this factor, so a 17-inch width becomes
      /// 1632 pixels.
      /// </summary>
      int _PixelsPerInch = 96;
      int _pagesize = 6;
      int _pagelayout = 1;
      int _pagewidth = 0, _pageheight = 0;
      /// <summary>
      /// Draw sets _hPages but it only feeds the page-number formula; the number of pages comes
      /// from the date loop.
      /// </summary>
      int _hPages, _vPages;
      float _mgLeft, _mgRight, _mgTop, _mgBottom; //Inches
      ///////////////////////////////////////////
      protected void Page_Load(object sender, System.EventArgs e)
      {
         // A negative expiry marks the response as already expired, so the browser fetches a fresh
         // render each time.
         Response.Expires = -1;
         mppfile = Request.QueryString["mppfile"];
         if(Request["SID"] == null)
         {
            // Without a SID the project is opened directly and paper settings come from the user's
            // cookies through GetPage.
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
            GetPage();
         }
         else
         {
            mpp = (MPPFile)Application["PDF" + Request["SID"]];
            // The entry is removed straight after being read, so each SID works for one render
            // only. A second request finds null and ends the page.
            Application.Remove("PDF" + Request["SID"]);
            // SessionEnd tells the page markup that nothing was rendered, and the early return
            // skips all drawing.
            if(mpp == null)
            {
               SessionEnd = true;
               return;
            }
            // In the SID path only size and margins come from the request; PaperSize and
            // PaperOrientation keep their defaults.
            CustomWidth = Velvario.Web.Utils.CorrectNumber(Request["CustomWidth"]);	
            CustomHeight = Velvario.Web.Utils.CorrectNumber(Request["CustomHeight"]);	
            MgLeft = Velvario.Web.Utils.CorrectNumber(Request["MgLeft"]);
            MgRight = Velvario.Web.Utils.CorrectNumber(Request["MgRight"]);
            MgTop = Velvario.Web.Utils.CorrectNumber(Request["MgTop"]);
            MgBottom = Velvario.Web.Utils.CorrectNumber(Request["MgBottom"]);
         }
         CView = mpp.ActiveViewData;
         lang = mpp.Lang;
         PageLang = Utils.LangValue(lang, "kFRMPageSetup_Page") + " ";
         // Keeps the absolute URL up to the page name, e.g. everything before
         // "ResourceGraphPrint.aspx?"; if that text is absent, IndexOf returns -1 and Substring
         // throws.
         strEmailLocation = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("ResourceGraphPrint.aspx?"));
         strLocation = "../";
         ImagesPath = strLocation + "Images/";

         // int.Parse throws on a non-numeric Zoom, and nothing in Page_Load catches it.
         this.Zoom = int.Parse(Request.QueryString["Zoom"] == null ? Application["DefaultZoom"].ToString() : Request.QueryString["Zoom"]);

         _pagesize = int.Parse(this.PaperSize);
         _pagelayout = int.Parse(this.PaperOrientation);
         string width = this.CustomWidth;
         string height = this.CustomHeight;
         this.PageSizes[_pagesize][1 - _pagelayout] = (int)(double.Parse(height) * _PixelsPerInch);
         this.PageSizes[_pagesize][_pagelayout] = (int)(double.Parse(width) * _PixelsPerInch);

         // Margins stay in whatever unit the request used; Draw converts them with the MarginsUnit
         // factor.
         _mgLeft = float.Parse(MgLeft);
         _mgRight = float.Parse(MgRight);
         _mgTop = float.Parse(MgTop);
         _mgBottom = float.Parse(MgBottom);
         SetPageSize(this.PageSizes[_pagesize][_pagelayout], this.PageSizes[_pagesize][1 - _pagelayout]);
         // With no resources in the active view, nothing is drawn and the placeholder stays empty.
         if (CView.AllResources.Count > 0)
         {
            Initialize();
            Draw();
         }
      }
      public void SetPageSize(int _width, int _height)
      {
         _pagewidth = _width;
         _pageheight = _height;
      }
      /////////////////////////////////////////////
      private void Initialize()
      {
         try
         {
            strProjectName = this.mpp.ProjectHeader.ProjectTab;
            sdate = this.mpp.ProjectHeader.StartDate;
            // Dates are cut to midnight so that day differences and allocation keys line up with
            // whole days.
            Utils.SetTime000(ref sdate);
            edate = this.mpp.ProjectHeader.FinishDate;
            Utils.SetTime000(ref edate);
            // Moving the end one day forward includes the finish day, because the page loop runs
            // while the start is before edate.
            edate = edate.AddDays(1);
            if (Request.QueryString["DateRangeFrom"] != null)
            {
               // The range is read as day/month/year. A missing part or invalid date throws inside
               // the inner try and is ignored, so the project date stays in use.
               string[] vdf_split = Request.QueryString["DateRangeFrom"].Split('/');
               try
               {
                  System.DateTime vdt = new System.DateTime(System.Convert.ToInt32(vdf_split[2]), System.Convert.ToInt32(vdf_split[1]), System.Convert.ToInt32(vdf_split[0]));
                  sdate = vdt;
               }
               catch
               {
               }
            }

            if (Request.QueryString["DateRangeTo"] != null)
            {
               string[] vdf_split = Request.QueryString["DateRangeTo"].Split('/');
               try
               {
                  System.DateTime vdt = new System.DateTime(System.Convert.ToInt32(vdf_split[2]), System.Convert.ToInt32(vdf_split[1]), System.Convert.ToInt32(vdf_split[0]));
                  edate = vdt;
               }
               catch
               {
               }
            }
            // cdate moves sdate back to the Sunday of its week (DayOfWeek counts Sunday as 0),
            // e.g. a Wednesday goes back 3 days. Graph pages start at cdate, so for years up to
            // 1990 cdate keeps its default value.
            if (sdate.Year > 1990)
            {
               cdate = sdate.AddDays(-1 * System.Convert.ToInt32(sdate.DayOfWeek));
            }
         }
         catch (Exception x)
         {
            // Failures are added to mError, and Draw still runs on whatever dates were set.
            mError += Utils.ErrorHandler("ResourceGraphViewPrint", "Initialize", x);
         }
      }
      /////////////////////////////////////////////
      protected void Draw()
      {
         try
         {
            // This call fills the allocation lists, the maximum value, slider scale, maximum
            // units, the resource list and the selected resource ID. All later steps depend on
            // these values.
            ResourceGraphView.Initialize(this.mpp, this.CView, Request, Zoom, ref this.ColumnWidthInPixels, this.CharacterWidthInPixels, ref this.mError, ref this.aAllocation, ref this.aAllocationZoom, out this.MaxResourceValue, ref this.sdate2, ref this.edate2, ref this.ocdate, ref this.Resources, ref this.mHasResources, out this.slider, out this.mMaxUnits, ref this.mResourceUniqueID, ref this.DayWorking);

            Velvario.ZENBETRO.Mpp.Resource r = null;
            // The loop does not stop early, so if several resources share the ID the last one
            // wins. If none matches, r stays null and r.Name throws into the outer catch, so no
            // pages are drawn.
            for (int i = 0; i < Resources.Length; i++)
            {
               int c = Resources[i].UniqueID;
               if (c.ToString() == mResourceUniqueID)
                  r = Resources[i];
            }
            string lblResource = r.Name; //Get name of Resource

            // dr becomes pixels per day: the column width divided by the days one column covers.
            // For example, 16 px at Weeks zoom gives 16 / 7 ≈ 2.29, and at Months 16 / 32 = 0.5.
            float dr = ColumnWidthInPixels;
            switch (this.Zoom)
            {
               default:
                  dr = dr;
                  break;
               case (int)ZOOM.Bi_Weeks: //Bi-weeks
                  dr = dr / 3;
                  break;
               case (int)ZOOM.Weeks: //Weeks
                  dr = dr / 7;
                  break;
               case (int)ZOOM.HalfMonths: //Bi-weeks
                  dr = dr / 14;
                  break;
               case (int)ZOOM.Months: //Months
                  dr = dr / (32);
                  break;
               case (int)ZOOM.HalfQuarters:
                  dr = dr / (32 * 2); //Half Quarters
                  break;
               case (int)ZOOM.Quarters:
                  dr = dr / 32 / 3; //Quarters
                  break;
               case (int)ZOOM.HalfYears:
                  dr = dr / 32 / 6; //Half-Year
                  break;
            }

            // pCols is the number of days summed into one bar column, and it has to match the
            // divisor used for dr. Months uses 32 both here and above.
            int pCols;
            switch (this.Zoom)
            {
               default:
                  pCols = 1;
                  break;
               case (int)ZOOM.Bi_Weeks:
                  pCols = 3;
                  break;
               case (int)ZOOM.Weeks:
                  pCols = 7;
                  break;
               case (int)ZOOM.HalfMonths:
                  pCols = 14;
                  break;
               case (int)ZOOM.Months:
                  pCols = 32;
                  break;
               case (int)ZOOM.HalfQuarters:
                  pCols = 2;
                  break;
               case (int)ZOOM.Quarters:
                  pCols = 3;
                  break;
               case (int)ZOOM.HalfYears:
                  pCols = 6;
                  break;
            }

            // Converts margin values to inches: "c" means centimetres, "m" millimetres, and
            // anything else is taken as inches.
            double InchesPerInch = 1;
            if (Request.QueryString["MarginsUnit"] != null)
            {
               if (Request.QueryString["MarginsUnit"] == "c")
                  InchesPerInch = 0.393700787401575; //CM to Inches
               if (Request.QueryString["MarginsUnit"] == "m")
                  InchesPerInch = 0.03937007874015748; //millimeters to Inches
            }
            // Each margin pair costs its pixel size grown by 1.09 raised to the average margin in
            // inches (at least 0.5), plus 10 pixels. For 1-inch margins that is 192 × 1.09 = 209,
            // plus 10, so 1632 becomes 1413. The width is then cut to whole columns plus one
            // pixel: 88 × 16 + 1 = 1409.
            _pagewidth -= ((int)((_mgLeft + _mgRight) * _PixelsPerInch * InchesPerInch * (Math.Pow(1.09, Math.Max(0.5, (_mgLeft + _mgRight) / 2 * InchesPerInch))))) + 10;
            _pageheight -= (int)((_mgTop + _mgBottom) * _PixelsPerInch * InchesPerInch * (Math.Pow(1.09, Math.Max(0.5, (_mgTop + _mgBottom) / 2 * InchesPerInch)))) + 10;
            // Very small margins (average up to about a quarter inch) take off 10 more pixels.
            if ((((_mgTop + _mgBottom) / 2 * InchesPerInch) <= 0.251))
               _pageheight -= 10;
            if ((((_mgLeft + _mgRight) / 2 * InchesPerInch) <= 0.251))
               _pagewidth -= 10;

            //Second, set dates
            _pagewidth = (_pagewidth / ColumnWidthInPixels) * ColumnWidthInPixels + 1;

            // hHeader is the height of the footer legend block, hSHeader the timescale image, and
            // hgfooter the row of value labels; the bar area gets what is left.
            int hHeader = 60;
            int hSHeader = 30;
            int hgfooter = 12;

            double dhpdays = dr;
            // Pixel span of the date range plus the lead-in GetPixels2 gives from cdate to sdate.
            // It is used only to estimate _hPages.
            int totalpixels = (int)(dhpdays * Math.Ceiling((double)(edate.Subtract(sdate).Days))) + Utils.GetPixels2(cdate, dr, sdate);
            _hPages = (int)(Math.Ceiling((double)(totalpixels) / _pagewidth)) + 1;
            if (_hPages < 1) _hPages = 1;
            _vPages = 1;

            DateTime sdategraphs = cdate;
            Utils.SetTime000(ref sdategraphs);
            // The end is a fractional day count (int divided by float). It is only a first guess;
            // the column loop below resets it to where the last column ended.
            DateTime edategraphs = sdategraphs.AddDays(_pagewidth / dr);
            Utils.SetTime000(ref edategraphs);

            Table myPageTable = new Table();
            for (int v = 0; v < _vPages; v++)
            {
               sdategraphs = cdate;
               Utils.SetTime000(ref sdategraphs);
               edategraphs = sdategraphs.AddDays(_pagewidth / dr);
               Utils.SetTime000(ref edategraphs);

               int hk = 0;
               // Each pass builds one printed page. The loop stops when a page starts on or after
               // edate, so a range of zero days produces no pages.
               while (sdategraphs < edate)
               {
                  myPageTable = new Table();
                  // Every page table forces a page break after it; the last one has the break
                  // removed after the loop.
                  myPageTable.Style.Add("page-break-after", "always");
                  myPageTable.CellPadding = 0;
                  myPageTable.CellSpacing = 0;
                  myPageTable.BorderWidth = new Unit("0px");

                  //Create the page Rows, Cells and Tables that will shape the MPP Print
                  TableRow myTableRow = new TableRow();
                  TableCell myCell = new TableCell();
                  myCell.ColumnSpan = 2;
                  System.Web.UI.WebControls.Image wSpacerImg = new System.Web.UI.WebControls.Image();
                  wSpacerImg.ImageUrl = ImagesPath + "pix.gif";
                  wSpacerImg.Width = new Unit("1px");
                  wSpacerImg.Height = new Unit((int)(_mgTop * _PixelsPerInch) + "px");
                  wSpacerImg.BorderWidth = new Unit("0px");

                  myTableRow = new TableRow();
                  myCell = new TableCell();
                  System.Web.UI.WebControls.Image hSpacer = new System.Web.UI.WebControls.Image();
                  hSpacer.ImageUrl = ImagesPath + "pix.gif";
                  hSpacer.Width = new Unit((int)(_mgLeft * _PixelsPerInch) + "px");
                  hSpacer.Height = new Unit("1px");
                  hSpacer.BorderWidth = new Unit("0px");

                  myCell = new TableCell();
                  Table wActualPage = new Table();
                  // Bordered box of the printable area; all bars, the header and the footer are
                  // placed inside it.
                  wActualPage.Width = new Unit(this._pagewidth.ToString() + "px");
                  wActualPage.Height = new Unit(this._pageheight.ToString() + "px");
                  wActualPage.CellPadding = 0;
                  wActualPage.CellSpacing = 0;
                  wActualPage.BorderWidth = new Unit("1px");
                  wActualPage.BorderColor = Color.Black;

                  TableRow wPageRow = new TableRow();
                  TableCell wPageCell = new TableCell();
                  wPageCell.VerticalAlign = VerticalAlign.Top;


                  Table GanttHolder = new Table();
                  GanttHolder.Width = new Unit("100%");
                  // Bar-area height is the page height minus the header, subheader and label row.
                  GanttHolder.Height = new Unit(_pageheight - hHeader - hSHeader - hgfooter + " px");
                  GanttHolder.CellPadding = 0;
                  GanttHolder.CellSpacing = 0;
                  GanttHolder.BorderWidth = 0;
                  TableRow wGanttSiteGanttRow = null;

                  // Two pixels less than the page so that the header image fits inside the 1-pixel
                  // borders on each side.
                  int wwpw = _pagewidth - 2;
                  System.Web.UI.WebControls.Image gifHead = new System.Web.UI.WebControls.Image();
                  // The timescale header is a generated image that receives the same dates, zoom,
                  // week start day and column width, so its ticks line up with the bar columns.
                  gifHead.ImageUrl = "GenerateImage.aspx?What=GCHeaderAdv&Print=true&Height=" + hSHeader.ToString() + "&Zoom=" + this.Zoom.ToString() + "&DateFrom=" + sdategraphs.ToString() + "&DateTo=" + edategraphs.ToString() + "&PWSD=" + mpp.ProjectHeader.WeekStartDay + "&PixelsPerDay=" + ColumnWidthInPixels.ToString();
                  gifHead.Width = new Unit(wwpw.ToString() + "px");
                  gifHead.AlternateText = "Header";
                  gifHead.Height = new Unit(hSHeader.ToString() + "px");
                  wPageCell.Controls.Add(gifHead);
                  wGanttSiteGanttRow = new TableRow();
                  Table GanttTable = new Table();
                  GanttTable.Width = new Unit("100%");
                  GanttTable.Height = new Unit(hgfooter + "px");
                  GanttTable.CellPadding = 0;
                  GanttTable.CellSpacing = 0;
                  GanttTable.BorderWidth = 0;

                  TableRow GanttRow = new TableRow();
                  GanttTable.Rows.Add(GanttRow);

                  try
                  {
                     string vDayWorking = "";
                     // Working-day shading is only requested at Days zoom; at other zooms the
                     // parameter is sent empty.
                     if (this.Zoom == (int)ZOOM.Days)
                        vDayWorking = Utils.AllDaysWorking(this.mpp, sdategraphs, edategraphs);
                     GanttHolder.BackImageUrl = "GenerateImage.aspx?What=GCBackLong&Height=10&print=true&R=240&G=240&B=240&DateFrom=" + sdategraphs.ToString() + "&DateTo=" + edategraphs.ToString() + "&Zoom=" + this.Zoom.ToString() + "&PWSD=" + mpp.ProjectHeader.WeekStartDay + "&WorkingDays=" + vDayWorking + "&PixelsPerDay=" + ColumnWidthInPixels;

                     double value_pixel_ratio;
                     // With a zero maximum the ratio is 0, so every bar falls back to the 1-pixel
                     // minimum height.
                     if (System.Math.Abs(MaxResourceValue) < 0.00001)
                        value_pixel_ratio = 0; //Can't divide by zero.
                     else
                        value_pixel_ratio = (_pageheight - hHeader - hSHeader - hgfooter - 5) / (MaxResourceValue * slider);
                     double maxvalue = 0;
                     DateTime udate = sdategraphs;
                     int dayscounter = 0;
                     DateTime vdate = sdategraphs;
                     // Goes day by day until the page's date span or pixel width runs out,
                     // whichever comes first.
                     while (vdate < edategraphs && Utils.GetPixels2(sdategraphs, dr, vdate) < _pagewidth)
                     {
                        String allocation_key = vdate.Year + "_" + vdate.Month + "_" + vdate.Day;

                        if (aAllocation != null)
                        {
                           Object xobj = aAllocation[allocation_key];
                           if (xobj != null)
                           {
                              // A column shows the highest scaled daily value among its days, not
                              // their total.
                              maxvalue = Math.Max(((ResourceGraphView.Allocation)xobj).Value * slider, maxvalue);
                           }
                        }

                        vdate = vdate.AddDays(1);
                        // A column closes once pCols days have passed since udate, e.g. every 7th
                        // day at Weeks zoom.
                        if ((vdate - udate).Days >= pCols) //Day or Last AddDays
                        {
                           dayscounter++;
                           // Last column if one more column would pass the page width. It then
                           // takes up the remaining width: with a width of 1409, column 88 gets
                           // 1409 − 16 × 87 − 1 = 16.
                           bool lastcol = (Utils.GetPixels2(sdategraphs, dr, vdate.AddDays(pCols)) > _pagewidth);
                           TableCell gc = new TableCell();
                           gc.HorizontalAlign = HorizontalAlign.Left;
                           gc.VerticalAlign = VerticalAlign.Bottom;
                           gc.Width = lastcol ? (_pagewidth - ColumnWidthInPixels * (dayscounter - 1) - 1) : ColumnWidthInPixels;
                           // Over-allocation is drawn as two stacked images. The over-allocated
                           // part goes first, so it sits on top in the bottom-aligned cell, and
                           // the allocated part up to max units goes below it.
                           if (maxvalue > mMaxUnits * slider)
                           {
                              System.Web.UI.WebControls.Image gcphase2 = new System.Web.UI.WebControls.Image();
                              gcphase2.ImageUrl = "../Images/RGOverAllocatedBar.gif";
                              // Only the part above max units is scaled here; Math.Max keeps each
                              // image at least 1 pixel high.
                              gcphase2.Height = Math.Max(1, System.Convert.ToInt32(Math.Round((maxvalue - mMaxUnits * slider) * value_pixel_ratio)));
                              gcphase2.Width = lastcol ? (_pagewidth - ColumnWidthInPixels * (dayscounter - 1) - 2) : (ColumnWidthInPixels - 1);
                              gc.Controls.Add(gcphase2);
                              gcphase2 = new System.Web.UI.WebControls.Image();
                              gcphase2.ImageUrl = "../Images/RGAllocatedBar.gif";
                              gcphase2.Height = Math.Max(1, System.Convert.ToInt32(mMaxUnits * slider * value_pixel_ratio));
                              gcphase2.Width = lastcol ? (_pagewidth - ColumnWidthInPixels * (dayscounter - 1) - 2) : (ColumnWidthInPixels - 1);
                              gc.Controls.Add(gcphase2);
                           }
                           else
                           {
                              System.Web.UI.WebControls.Image gcphase2 = new System.Web.UI.WebControls.Image();
                              // Empty columns get the blank spacer image at 1-pixel height, so the
                              // cell still takes up its width.
                              if (maxvalue > 0)
                                 gcphase2.ImageUrl = "../Images/RGAllocatedBar.gif";
                              else
                                 gcphase2.ImageUrl = "../Images/pix.gif";
                              gcphase2.Height = Math.Max(1, System.Convert.ToInt32(maxvalue * value_pixel_ratio));
                              gcphase2.Width = lastcol ? (_pagewidth - ColumnWidthInPixels * (dayscounter - 1) - 2) : (ColumnWidthInPixels - 2);
                              gc.Controls.Add(gcphase2);
                           }
                           wGanttSiteGanttRow.Cells.Add(gc);

                           gc = new TableCell();
                           // Values of 100 or more get group separators; smaller ones are shown as
                           // plain rounded integers.
                           gc.Text = maxvalue < 100 ? Math.Round(maxvalue).ToString() : Math.Round(maxvalue).ToString("#,###");
                           gc.Font.Size = 7;
                           gc.HorizontalAlign = HorizontalAlign.Center;
                           gc.Width = lastcol ? (_pagewidth - ColumnWidthInPixels * (dayscounter - 1)) : ColumnWidthInPixels;
                           GanttRow.Cells.Add(gc);


                           // The next column starts where this one ended, and its peak is reset.
                           udate = vdate;
                           maxvalue = 0;
                           if (lastcol)
                              break;
                        }
                     }
                     // The page's end date becomes the end of the last full column drawn, so the
                     // next page starts right after it with no gap or overlap.
                     edategraphs = udate;
                  }
                  catch (Exception z)
                  {
                     // Adds a "Column: " prefix to the message; the outer catch records it in
                     // mError and stops drawing.
                     throw new Exception("Column: " + z.Message);
                  }
                  GanttHolder.Rows.Add(wGanttSiteGanttRow);

                  wPageCell.Controls.Add(GanttHolder);
                  wPageCell.Controls.Add(GanttTable);
                  wPageRow.Cells.Add(wPageCell);
                  wActualPage.Rows.Add(wPageRow);

                  //Create a legend at page footer
                  if (hHeader > 0)
                  {
                     System.Web.UI.WebControls.Image lgnd = new System.Web.UI.WebControls.Image();
                     wPageRow = new TableRow();
                     wPageCell = new TableCell();
                     wPageCell.VerticalAlign = VerticalAlign.Bottom;
                     wPageCell.Height = new Unit(Convert.ToString(hHeader) + "px");

                     Table FooterTable = new Table();
                     FooterTable.Width = new Unit("100%");
                     FooterTable.Height = new Unit(Convert.ToString(hHeader) + "px");
                     FooterTable.CellPadding = 0;
                     FooterTable.CellSpacing = 0;
                     FooterTable.BorderWidth = new Unit("1px");
                     FooterTable.BorderColor = Color.Black;

                     TableRow FooterRow = new TableRow();
                     TableCell FooterSubCell = new TableCell();
                     FooterSubCell.CssClass = "NormalText";
                     // The left footer cell takes 1/3.5 of the page width, and the project name is
                     // cut to that same number.
                     FooterSubCell.Width = new Unit(Convert.ToString((int)(_pagewidth / 3.5)) + "px");
                     FooterSubCell.Font.Size = 8;
                     FooterSubCell.Text = "&nbsp;" + Server.HtmlEncode(Utils.TruncatedString(Utils.LangValue(lang, "RESOURCE_PROJECT") + ": " + this.mpp.ProjectHeader.ProjectTab, (int)(_pagewidth / 3.5), false)) + "<BR>&nbsp;" + Utils.LangValue(lang, "kFRMODBC_DSA_Drivers_Date") + ": " + Utils.FormatDate(System.DateTime.Today, lang);
                     FooterRow.Cells.Add(FooterSubCell);
                     int wfp = _pagewidth - (int)(_pagewidth / 3.5);
                     int hfp = (hHeader - 20);
                     lgnd.ImageUrl = "GenerateImage.aspx?What=GanttLegend&Width=" + wfp.ToString() + "&Height=" + hfp.ToString();
                     lgnd.Width = new Unit(wfp.ToString() + "px");
                     lgnd.Height = new Unit(hfp.ToString() + "px");

                     FooterSubCell = new TableCell();
                     FooterSubCell.CssClass = "NormalText";
                     FooterSubCell.Width = new Unit(Convert.ToString(_pagewidth - (int)(_pagewidth / 3.5)) + "px");
                     FooterSubCell.Font.Size = 8;
                     FooterSubCell.Text = Utils.LangValue(lang, "kResourceFieldColumn_ResourceName") + ": " + Server.HtmlEncode(lblResource) + "<br>";
                     if (Request.QueryString["DateRangeFrom"] != null)
                     {

                        // Shows the dates actually used only when a start date was given in the
                        // query; otherwise it shows the word for the entire range.
                        FooterSubCell.Text += Utils.LangValue(lang, "kFRMPageSetup_DateRange") + ": " + Utils.FormatDate(sdate, lang) + " to " + Utils.FormatDate(edate, lang);
                     }
                     else
                     {
                        FooterSubCell.Text += Utils.LangValue(lang, "kFRMPageSetup_DateRange") + ": " + Utils.LangValue(lang, "kFRMZoom_Entire");
                     }
                     FooterRow.Cells.Add(FooterSubCell);
                     FooterTable.Rows.Add(FooterRow);
                     FooterRow = new TableRow();
                     FooterSubCell = new TableCell();
                     FooterSubCell.ColumnSpan = 2;
                     FooterSubCell.Height = new Unit("20px");
                     FooterSubCell.CssClass = "NormalText";
                     FooterSubCell.HorizontalAlign = HorizontalAlign.Center;
                     // With one vertical page v is 0, so page numbers run 1, 2, 3 from hk.
                     FooterSubCell.Text = PageLang + Convert.ToString(hk + v * _hPages + 1);
                     FooterRow.Cells.Add(FooterSubCell);
                     FooterTable.Rows.Add(FooterRow);
                     wPageCell.Controls.Add(FooterTable);
                     wPageRow.Cells.Add(wPageCell);
                     wActualPage.Rows.Add(wPageRow);
                  }

                  myCell.Controls.Add(wActualPage);
                  myTableRow.Cells.Add(myCell);
                  myPageTable.Rows.Add(myTableRow);

                  myTableRow = new TableRow();
                  myCell = new TableCell();
                  myCell.ColumnSpan = 2;
                  wSpacerImg = new System.Web.UI.WebControls.Image();
                  wSpacerImg.ImageUrl = ImagesPath + "pix.gif";
                  wSpacerImg.Width = new Unit("1px");
                  wSpacerImg.Height = new Unit((int)(_mgBottom * _PixelsPerInch) + "px");
                  wSpacerImg.BorderWidth = new Unit("0px");
                  // The next page begins at the end date the column loop settled on.
                  sdategraphs = edategraphs;
                  edategraphs = sdategraphs.AddDays(_pagewidth / dr);
                  objHolder.Controls.Add(myPageTable);
                  hk++;
               }
            }
            // Only the last page added loses its break, which avoids a blank trailing sheet. If no
            // page was built, this acts on an unused table.
            myPageTable.Style.Remove("page-break-after");
         }
         catch (Exception e)
         {
            // Any failure while drawing, including a missing resource, ends up in mError instead
            // of an error page.
            mError += Utils.ErrorHandler("ResourceGraphViewPrint", "Draw", e);
         }
      }

      protected override void OnInit(EventArgs e)
      {
         //
         // CODEGEN: This call is required by the ASP.NET Web Form Designer.
         //
         InitializeComponent();
         // The empty InitializeComponent runs before base.OnInit.
         base.OnInit(e);
      }

      /// <summary>
      /// Reads paper settings from cookies; any cookie that is missing keeps the field's default
      /// value.
      /// </summary>
      void GetPage()
      {
         System.Web.HttpCookie cookie;
         cookie = Request.Cookies["PageFormat"];
         if (cookie != null)
         {
            // Replacing encoded spaces lets values such as "Japanese Postcard" and "Custom Size"
            // match. A value that matches no case leaves PaperSize unchanged.
            string val=cookie.Value.Replace("%20"," ");
            switch (val)
            {
               case "Letter":
                  PaperSize = ((int)PAGE_SIZE.psLetter).ToString();
                  break;
               case "Tabloid":
                  PaperSize = ((int)PAGE_SIZE.psTabloid).ToString();
                  break;
               case "Legal":
                  PaperSize = ((int)PAGE_SIZE.psLegal).ToString();
                  break;
               case "A3":
                  PaperSize = ((int)PAGE_SIZE.psA3).ToString();
                  break;
               case "A4":
                  PaperSize = ((int)PAGE_SIZE.psA4).ToString();
                  break;
               case "A5":
                  PaperSize = ((int)PAGE_SIZE.psA5).ToString();
                  break;
               case "B4":
                  PaperSize = ((int)PAGE_SIZE.psB4).ToString();
                  break;
               case "B5":
                  PaperSize = ((int)PAGE_SIZE.psB5).ToString();
                  break;
               case "Japanese Postcard":
                  PaperSize = ((int)PAGE_SIZE.psJPostcard).ToString();
                  break;
               case "Custom Size":
                  PaperSize = ((int)PAGE_SIZE.psCustom).ToString();
                  break;
            }
         }
         cookie = Request.Cookies["PageOrientation"];
         if (cookie != null)
            PaperOrientation = (cookie.Value == "v") ? ((int)PAGE_ORIENTATION.poPortrait).ToString() : ((int)PAGE_ORIENTATION.poLandscape).ToString();

         cookie = Request.Cookies["PageWidth"];
         if (cookie != null)
            CustomWidth = Velvario.Web.Utils.CorrectNumber(cookie.Value);

         cookie = Request.Cookies["PageHeight"];
         if (cookie != null)
            CustomHeight = Velvario.Web.Utils.CorrectNumber(cookie.Value);

         cookie = Request.Cookies["PageMarginTop"];
         if (cookie != null)
            MgTop = Velvario.Web.Utils.CorrectNumber(cookie.Value);

         cookie = Request.Cookies["PageMarginLeft"];
         if (cookie != null)
            MgLeft = Velvario.Web.Utils.CorrectNumber(cookie.Value);

         cookie = Request.Cookies["PageMarginRight"];
         if (cookie != null)
            MgRight = Velvario.Web.Utils.CorrectNumber(cookie.Value);

         cookie = Request.Cookies["PageMarginBottom"];
         if (cookie != null)
            MgBottom = Velvario.Web.Utils.CorrectNumber(cookie.Value);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {

      }
   }
}
