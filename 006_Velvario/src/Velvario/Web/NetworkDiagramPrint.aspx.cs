/*
 * Renders a network diagram as printable HTML sheets, one table per sheet, with each task block
 * drawn as an image from GenerateImage.aspx. Page_Load gets the project in one of two ways: it
 * opens it and reads page setup from cookies through GetPage, or it takes an SID-keyed object from
 * Application state and reads the setup from the request. It then turns paper size and margins
 * into a pixel page size kept in _pagewidth and _pageheight. NetworkDiagramView.Fill runs with
 * Zoom and OLS placed in Session, and its Tasks, Lines and SizeBlocks are read back from Session.
 * Draw then cuts the sheets and adds them to objHolder in row-major order.
 */
using System;
using System.Collections;
using Velvario.ZENBETRO.Mpp;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Collections.Generic;
using Table = System.Web.UI.WebControls.Table;
using Image = System.Web.UI.WebControls.Image;

namespace Velvario.Web
{
	public partial class NetworkDiagramPrint : System.Web.UI.Page
	{
		/// <summary>
		/// Page-setup values are held as strings because they arrive from cookies or request
		/// fields; Page_Load parses them. PaperSize "7" selects the last PageSizes row, and GetPage
		/// keeps "7" for every format it lists.
		/// </summary>
		protected string PaperSize = "7";                
		protected string PaperOrientation = "1";
		/// <summary>
		/// Custom size is in inches; Page_Load multiplies by 96 pixels per inch, so the 17 by 11
		/// defaults become 1632 by 1056 pixels.
		/// </summary>
		protected string CustomWidth = "17";
		protected string CustomHeight = "11";
		/// <summary>
		/// Margins are in inches unless the MarginsUnit query value selects centimetres or
		/// millimetres, which Draw converts.
		/// </summary>
		protected string MgLeft = "1";
		protected string MgRight = "1";
		protected string MgTop = "1";
		protected string MgBottom = "1";
		protected string strProjectName = "";
		protected string strLocation = "";
		protected string strEmailLocation = "";
		protected string ImagesPath = "";
		protected string mppfile = "";
		protected string mError = "";

		public MPPFile mpp;
		public ArrayList AllTasks;
		public Lang lang;
		private ViewData CView;
		protected string PageLang;
		protected string LineLang;
		protected string ColumnLang;
		protected bool SessionEnd = false;
		protected DateTime sdate, edate, cdate;
		protected int Zoom;
		private int _pagewidth, _pageheight, _hPages, _vPages;
		private float _mgLeft, _mgRight, _mgTop, _mgBottom;
		protected int TaskRangeFrom;
		protected int TaskRangeTo = -1;
		/// <summary>
		/// Filled from Session after NetworkDiagramView.Fill; each task's Position is a grid
		/// coordinate in blocks, which Draw uses to choose its sheet.
		/// </summary>
		public NetworkDiagramView.TaskInfo[] Tasks;
		public List<NetworkDiagramView.Line> Lines;
		/// <summary>
		/// Grid extent from Session; Draw derives the sheet count per axis from it and the blocks
		/// that fit on one sheet.
		/// </summary>
		public Size SizeBlocks = new Size(0,0);
        
		private string[] mts = new string[]{"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};
		/// <summary>
		/// The last row is an empty pair that receives the custom width and height in Page_Load.
		/// </summary>
		private int[][] PageSizes = new int[][]{	new int[]{1580, 2230}, // A0
													new int[]{1125, 1580}, // A1
													new int[]{790, 1125}, // A2
													new int[]{559, 790}, // A3
													new int[]{816, 1340}, // A4 816 - 96 * 8.5 1340 - 96 * 14
													new int[]{816, 1050}, // A5 816 - 96 * 8.5 1050 - 96 * 11
													new int[]{1050, 1630}, // B4 1050 - 96 * 11 1630 - 96 * 17
													new int[2]
												 };

		private int _PixelsPerInch = 96;
		private int _pagesize = 6;
		private int _pagelayout = 1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A negative expiry marks the response as already expired, so the browser fetches the
			// print layout again instead of reusing a cached copy.
			Response.Expires = -1;
			mppfile = Request.QueryString["mppfile"];
			// Without both SID and CustomWidth this is a direct request, which opens the project
			// itself; with both, it is a follow-up that carries the project key and setup as
			// parameters.
			if(Request["SID"] == null || Request["CustomWidth"] == null)
			{
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
				GetPage();
			
			}
			else
			{
				// The project object is parked in Application state under "PDF" plus the SID.
				// Removing it at once makes the handoff single-use, so a repeated request with the
				// same SID gets null and stops with SessionEnd set.
				mpp = (MPPFile)Application["PDF" + Request["SID"]];
				Application.Remove("PDF" + Request["SID"]);
				if(mpp == null)
				{
					SessionEnd = true;
					return;
				}
				CustomWidth = Utils.CorrectNumber(Request["CustomWidth"]);
				CustomHeight = Utils.CorrectNumber(Request["CustomHeight"]);
				MgLeft = Utils.CorrectNumber(Request["MgLeft"]);
				MgRight = Utils.CorrectNumber(Request["MgRight"]);
				MgTop = Utils.CorrectNumber(Request["MgTop"]);
				MgBottom = Utils.CorrectNumber(Request["MgBottom"]);
			}
			CView = mpp.ActiveViewData;
			lang = mpp.Lang;
			// Footer captions, each ending in a space so a number can be appended directly.
			PageLang = Utils.LangValue(lang, "kFRMPageSetup_Page") + " ";
			LineLang = Utils.LangValue(lang, "kPrintPreview_NetworkDiagram_Line") + " ";
			ColumnLang = Utils.LangValue(lang, "kPrintPreview_NetworkDiagram_Column") + " ";
			
			// Keeps the absolute URL up to the page name. The URL must contain the page name
			// followed by '?', otherwise IndexOf returns -1 and Substring throws.
			strEmailLocation = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf("NetworkDiagramPrint.aspx?"));
			strLocation = "../";
			ImagesPath = strLocation + "Images/";
			AllTasks = new ArrayList();
			// A task is kept only if no ancestor is collapsed. The walk up ParentTask stops at the
			// first collapsed parent, and top-level tasks, having no parent, are always kept.
			foreach(Task task in CView.AllTasks)
			{
				bool ic = true;
				for(Task tp = task.ParentTask; tp != null; tp = tp.ParentTask)
				{
					if(tp.Collapsed)
					{
						ic = false;
						break;
					}
				}
				if(ic)
					AllTasks.Add(task);
			}                                               
			// Zoom is a percentage and defaults to 100.
			Zoom = int.Parse( (Request.QueryString["Zoom"] == null) ? "100" : Request.QueryString["Zoom"]);
			_pagesize = int.Parse(this.PaperSize);
			_pagelayout = int.Parse(this.PaperOrientation);
			string w = CustomWidth;
			string h = CustomHeight;
			// Orientation only chooses which slot of the row stores width and which stores height.
			// SetPageSize reads them back with the same indexes, so the width comes out as
			// CustomWidth × 96 either way. For example, with layout 1, slot 0 gets the height and
			// slot 1 the width, and the call is SetPageSize(row[1], row[0]).
			PageSizes[_pagesize][1-_pagelayout] = (int)(double.Parse(h) * _PixelsPerInch);
			PageSizes[_pagesize][_pagelayout] = (int)(double.Parse(w) * _PixelsPerInch);
			_mgLeft = float.Parse(MgLeft);
			_mgRight = float.Parse(MgRight);
			_mgTop = float.Parse(MgTop);
			_mgBottom = float.Parse(MgBottom);
			SetPageSize(PageSizes[_pagesize][_pagelayout], PageSizes[_pagesize][1-_pagelayout]);
			if(true)
			{
				try
				{
					// Zoom and OLS are placed in Session before Fill runs; OLS defaults to 1000.
					Session["Zoom"] = Zoom;
					Session["OLS"] = Convert.ToInt32(((Request["OLS"] != null) ? Request["OLS"] : "1000"));
					NetworkDiagramView.Fill();
					Tasks = Session["Tasks"] as NetworkDiagramView.TaskInfo[];
					Lines = Session["Lines"] as List<NetworkDiagramView.Line>;
					// If Session holds no SizeBlocks, unboxing null into Size throws and the catch
					// adds the error to mError. Tasks may already be set at that point, so Draw
					// then runs with the 0 by 0 default.
					SizeBlocks = (Size)Session["SizeBlocks"];
				}
				catch(Exception ex)
				{
					mError = Utils.ErrorHandler("NetworkDiagramPrint", "Page_Load_Draw", ex) + mError;
				}
			}
			// Draw reads the block size from Tasks[0], so it runs only when at least one task
			// exists.
			if(Tasks != null && Tasks.Length > 0)
			{
				Draw();
			}
		}

		/// <summary>
		/// Stores the full paper size in pixels. Draw subtracts the margins from these same fields
		/// in place, so it must run only once per request.
		/// </summary>
		public void SetPageSize(int _width, int _height) 
		{
			_pagewidth = _width;
			_pageheight = _height;
		}

		public void Draw()
		{
			try
			{
				// Factor that turns margin values into inches: 1 for inches, 10/25.4 for "c"
				// (centimetres), 1/25.4 for "m" (millimetres); any other unit value leaves 1.
				double mKoef = 1.0;
				if(Request.QueryString["MarginsUnit"] != null)
				{
					if(Request.QueryString["MarginsUnit"] == "c")
					{
						mKoef = 10.0 / 25.4;
					}
					if(Request.QueryString["MarginsUnit"] == "m")
					{
						mKoef = 1.0 / 25.4;
					}
				}
				
				// Pixels reserved at the foot of each sheet for the legend and page caption; block
				// rows are fitted into the height above this.
				int LegendHeight = 60;

				// The margin total in pixels is scaled by 1.09 raised to the mean margin in inches
				// (at least 0.5), then 10 pixels are added. With 1-inch margins on both sides: 2 ×
				// 96 × 1.09 = 209.28, cut to 209, plus 10 = 219, so a width of 1632 becomes 1413.
				_pagewidth -= (int)((_mgLeft + _mgRight) * _PixelsPerInch * mKoef * Math.Pow(1.09, Math.Max(0.5, ((_mgLeft + _mgRight) / 2.0 * mKoef)))) + 10;
				_pageheight -= (int)((_mgTop + _mgBottom) * _PixelsPerInch * mKoef * Math.Pow(1.09, Math.Max(0.5, ((_mgTop + _mgBottom) / 2.0 * mKoef)))) + 10;

				// A mean margin of about a quarter inch or less takes off 10 more pixels; the
				// 0.251 bound also catches values just above 0.25 caused by float rounding.
				if(((_mgTop + _mgBottom) / 2.0 * mKoef) <= 0.251)
				{
					_pageheight -= 10;
				}
				if(((_mgLeft + _mgRight) / 2.0 * mKoef) <= 0.251)
				{
					_pagewidth -= 10;
				}
				// The first task's block size at this zoom is used for every task.
				int h = Tasks[0].SizePixels(Zoom).Height;
				int w = Tasks[0].SizePixels(Zoom).Width;
				// PositionPixels of cells (0,0) and (1,1) gives the pitch between neighbouring
				// blocks, and subtracting the block size leaves the gap o. At zoom 100 the pitch
				// is 300 by 86, so a block 250 wide leaves o.X = 50.
				Point p = PositionPixels(new Point(0, 0), new Point(0), Zoom);
				Point p1 = PositionPixels(new Point(1, 1), new Point(0), Zoom);
				Point o = new Point(p1.X - p.X - w, p1.Y - p.Y - h);
				// The first block costs w and each later one w + o.X; a block counts only if its
				// right edge stays inside the width. For 1413 pixels with w = 250 and o.X = 50,
				// the edges fall at 250, 550, 850, 1150 and 1450, so countH is 4.
				int countH = 0;
				for(int i = 0; i < _pagewidth; )
				{
					if(i != 0)
						i += o.X;
					i += w ;
					if(i < _pagewidth)
						countH++;
				}
				int countV = 0;
				for(int i = 0; i < _pageheight - LegendHeight; )
				{
					if(i != 0)
						i += o.Y;
					i += h ;
					if(i < _pageheight - LegendHeight)
						countV++;
				}
				// The +1 and -1 cancel, leaving 1 + Width / countH in integer division; Width 9
				// with countH 4 gives 3 sheets across. A countH of 0 divides by zero, and the
				// catch records the message.
				_hPages = 1 + (SizeBlocks.Width + 1 - 1) / countH;
				_vPages = 1 + (SizeBlocks.Height + 1 - 1) / countV;

				Table tbl = new Table();
				for(int Line = 0; Line < _vPages; Line++)
					for(int Column = 0; Column < _hPages; Column++)
					{
						tbl = new Table();
						// Each sheet's outer table forces a page break after itself; the last
						// sheet's break is removed after the loops.
						tbl.Style.Add("page-break-after", "always");
						tbl.CellPadding = 0;
						tbl.CellSpacing = 0;
						tbl.BorderWidth = new Unit("0px");

						TableRow tr = new TableRow();
						TableCell td = new TableCell();

						td.ColumnSpan = 2;
						Image imgT = new Image();
						imgT.ImageUrl = ImagesPath + "pix.gif";
						imgT.Width = new Unit("1px");
						imgT.Height = new Unit((int)(_mgTop * _PixelsPerInch) + "px");
						imgT.BorderWidth = new Unit("0px");


						tr = new TableRow();
						td = new TableCell();

						Image img = new Image();
						img.ImageUrl = ImagesPath + "pix.gif";
						img.Width = new Unit((int)(_mgLeft * _PixelsPerInch) + "px");
						img.Height = new Unit("1px");
						img.BorderWidth = new Unit("0px");

						td = new TableCell();

						// Bordered table sized to the page after margins; its top cell holds the
						// blocks and its bottom row the legend.
						Table tTable = new Table();
						tTable.Width = new Unit(_pagewidth.ToString() + "px");
						tTable.Height = new Unit(_pageheight.ToString() + "px");
						tTable.CellPadding = 0;
						tTable.CellSpacing = 0;
						tTable.BorderWidth = new Unit("1px");
						tTable.BorderColor = Color.Black;


						TableRow t = new TableRow();
						TableCell tc = new TableCell();
						tc.VerticalAlign = VerticalAlign.Top;

						// Holds the tasks placed on this sheet so far; its count drives both the
						// left correction and the line breaks.
						ArrayList WPT = new ArrayList();

						int y = 0;
						for(int i = 0; i < Tasks.Length; i++)
						{
							// Converts grid coordinates to this sheet; a task is drawn here only
							// if it falls inside this sheet's countH by countV window.
							int x = Tasks[i].Position.X - Column * countH;
							int z = Tasks[i].Position.Y - Line * countV;
							if(x >= 0 && x < countH && z >= 0 && z < countV)
							{
								WPT.Add(Tasks[i]);
								Image imgTask = new Image();
								imgTask.ImageUrl = "GenerateImage.aspx?" + Tasks[i].StringForGenerateImage(Zoom) + "&taskid=" + Tasks[i].TaskUniqueId;
								// Images flow inline, so each already sits w pixels to the right
								// of the previous one. The left value removes that flow with
								// (WPT.Count - 1) % countH × w, and the top value removes the y
								// lines already broken. For example, the second image in a line at
								// x = 1, with w = 250 and o.X = 50, gets 1 × 300 − 250 = 50, which
								// moves it from 250 to 300.
								imgTask.Style.Add("position", "relative; left:" + (x * (w + o.X) - (WPT.Count - 1) % countH * w) + " ;top: " + (z * (h + o.Y) - y * h));
								if(Zoom != 100)
									imgTask.Attributes["onclick"] = "javascript:Show100(this.src," + Zoom + ");";
								tc.Controls.Add(imgTask);
								// A <br> after every countH placed images starts a new inline
								// line; y counts these lines for the top correction.
								if(WPT.Count % countH == 0)
								{
									Label lab = new Label();
									lab.Text = "<br>";
									tc.Controls.Add(lab);
									y++;
								}
							}
						}
						t.Cells.Add(tc);
						tTable.Rows.Add(t);

						if(LegendHeight > 0)
						{
							Image imgLegend = new Image();
							t = new TableRow();
							tc = new TableCell();
							tc.VerticalAlign = VerticalAlign.Bottom;
							tc.Height = new Unit(Convert.ToString(LegendHeight) + "px");
							Table tLegend = new Table();
							tLegend.Width = new Unit("100%"); 
							tLegend.Height = new Unit(Convert.ToString(LegendHeight) + "px"); 
							tLegend.CellPadding = 0;
							tLegend.CellSpacing = 0;
							tLegend.BorderWidth = new Unit("1px");
							tLegend.BorderColor = Color.Black;
					
							TableRow tr1 = new TableRow();
							TableCell td1 = new TableCell();
							td1.CssClass = "NormalText";
							// The left legend cell takes the page width divided by 3.5 and shows
							// the HTML-encoded project name and today's date; the rest of the
							// width goes to the empty second cell.
							td1.Width = new Unit(Convert.ToString((int)(_pagewidth / 3.5)) + "px");  
							td1.Font.Size = 8;
							td1.Text = "&nbsp;" + Utils.LangValue(lang, "TASK_PROJECT") + ": " + HttpUtility.HtmlEncode(mpp.ProjectHeader.ProjectTab) + "<BR>&nbsp;" + Utils.LangValue(lang, "kFRMODBC_DSA_Drivers_Date") + ": " + Utils.FormatDate(DateTime.Today, lang);
							tr1.Cells.Add(td1);
										
							int imgw  = _pagewidth - (int)(_pagewidth / 3.5);
							int imgh  = LegendHeight - 20;
							imgLegend.ImageUrl = "GenerateImage.aspx?What=GanttLegend&Width=" + imgw.ToString() + "&Height=" + imgh.ToString();
							imgLegend.Width = new Unit(imgw.ToString() + "px"); 
							imgLegend.Height = new Unit(imgh.ToString() + "px"); 


							td1 = new TableCell();
							td1.CssClass = "NormalText";
							td1.Width = new Unit(Convert.ToString(_pagewidth - (int)(_pagewidth / 3.5)) + "px");  

							tr1.Cells.Add(td1);
							tLegend.Rows.Add(tr1);

							tr1 = new TableRow();
							td1 = new TableCell();
				
							td1.ColumnSpan = 2;
							td1.Height = new Unit("20px");
							td1.CssClass = "NormalText";
							td1.HorizontalAlign = HorizontalAlign.Center;
							td1.Text = PageLang + Convert.ToString(Column + Line * _hPages + 1) + " - " + LineLang +(Line + 1) + ", " + ColumnLang +  (Column + 1);
							tr1.Cells.Add(td1);
							tLegend.Rows.Add(tr1);

							tc.Controls.Add(tLegend);

							t.Cells.Add(tc);
							tTable.Rows.Add(t);
						}
						td.Controls.Add(tTable);
						tr.Cells.Add(td);

						tbl.Rows.Add(tr);
 
						tr = new TableRow();
						td = new TableCell();
						td.ColumnSpan = 2;
						imgT = new Image();
						imgT.ImageUrl = ImagesPath + "pix.gif";
						imgT.Width = new Unit("1px");
						imgT.Height = new Unit((int)(_mgBottom * _PixelsPerInch) + "px");
						imgT.BorderWidth = new Unit("0px");

						// Each sheet is added to objHolder as soon as it is built.
						objHolder.Controls.Add(tbl);
					}
				// tbl now refers to the last sheet, so only that sheet loses its page break and no
				// blank page follows it.
				tbl.Style.Remove("page-break-after");
			}
			catch(Exception ex)
			{
				// A failure stops drawing at that point; sheets already added stay, and the
				// message is appended to mError.
				mError += "NetworkDiagramView1Print.Draw: " + ex.Message;
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is empty, so only the base class initialisation does any work here.
		/// </summary>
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
		/// Reads page setup from cookies and changes a field only when its cookie exists. "%20" is
		/// turned back into spaces first so that names like "Custom Size" match. Each listed format
		/// sets PaperSize to "7", the default, so the actual size comes from PageWidth and
		/// PageHeight.
		/// </summary>
		private void GetPage()
		{
			
			HttpCookie c = Request.Cookies["PageFormat"];
			if (c != null)
			{
			
				string pageFormat = c.Value.Replace("%20", " ");
				string format = pageFormat;
				switch (format)
				{
					case "Letter" :
						PaperSize = "7";
						break;
					case "Tabloid" :
						PaperSize = "7";
						break;
					case "Legal" :
						PaperSize = "7";
						break;
					case "A3" :
						PaperSize = "7";
						break;
					case "A4" :
						PaperSize = "7";
						break;
					case "A5" :
						PaperSize = "7";
						break;
					case "B4" :
						PaperSize = "7";
						break;
					case "B5" :
						PaperSize = "7";
						break;
					case "Japanese Postcard" :
						PaperSize = "7";
						break;
					case "Custom Size" :
						PaperSize = "7";
						break;
				}
				;
			}

			c = Request.Cookies["PageOrientation"];
			if (c != null)
			{
				// "p" gives orientation "0"; any other value gives "1".
				PaperOrientation = ((c.Value == "p") ? "0" : "1");
			}
			
			c = Request.Cookies["PageWidth"];
			if (c != null)
			{
				CustomWidth = Utils.CorrectNumber(c.Value);
			}

			c = Request.Cookies["PageHeight"];
			if (c != null)
			{
				CustomHeight = Utils.CorrectNumber(c.Value);
			}

			c = Request.Cookies["PageMarginTop"];
			if (c != null)
			{
				MgTop = Utils.CorrectNumber(c.Value);
			}

			c = Request.Cookies["PageMarginLeft"];
			if (c != null)
			{
				MgLeft = Utils.CorrectNumber(c.Value);
			}
			
			c = Request.Cookies["PageMarginRight"];
			if (c != null)
			{
				MgRight = Utils.CorrectNumber(c.Value);
			}
			
			c = Request.Cookies["PageMarginBottom"];
			if (c != null)
			{
				MgBottom = Utils.CorrectNumber(c.Value);
			}
		}

		/// <summary>
		/// Maps grid coordinates to pixels. The block is 250 by 72 at zoom 100 and is scaled by
		/// Zoom/100; the pitch is 1.2 times the block in integer math, and Offset is added last. At
		/// zoom 50 the block is 125 by 36 and the pitch 150 by 43.
		/// </summary>
		private Point PositionPixels(Point Position, Point Offset, int Zoom)
		{
			Size sblock = new Size(250 * Zoom / 100, 72 * Zoom / 100);
			Point p = new Point(Position.X, Position.Y);
			p.X *= sblock.Width * 12 / 10;
			p.Y *= sblock.Height * 12 / 10;    
			p.Offset(Offset.X, Offset.Y);
			return p;   
		}
	}
}
