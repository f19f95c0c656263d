/*
 * Builds the HTML for a tracking Gantt chart of a project read from an MPP file: a timescale
 * header strip, and one table row per task whose img asks GenerateTaskBar.aspx to draw the bar,
 * plus JavaScript arrays of row heights and row tops. Page_Load reads the file, view, timescale
 * tiers, zoom and paging from the request and writes them into session. It then calls Initialize,
 * which computes the chart date range and fills sHeader and sDisplay through Header and Display.
 * The static web methods RefreshView, RefreshRow and RefreshTimescale rebuild the same markup from
 * those session values, so Page_Load must have run earlier in the same session. Task bars are
 * placed by pixel offsets from the view start date at a pixels-per-day rate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Velvario.Web.AJAXPackets;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// The session keys this class writes in Page_Load (mppfile, pass, CView, Zoom, BarFormat,
	/// PixelsPerDay, PaginationIndex, PaginationPerPage, ViewType) are read back by its static web
	/// methods, so renaming or dropping a key on one side breaks the other.
	/// </summary>
	public class TrackingGanttView1 : ScreenView, System.Web.SessionState.IRequiresSessionState
	{
		protected string strProjectName = "";
		/// <summary>
		/// Relative prefix set to "../" in Page_Load; ImagesPath is derived from it, and the static
		/// methods hard-code the same "../Images/" path.
		/// </summary>
		protected string strLocation = "";
		/// <summary>
		/// Holds the absolute request URL cut just before the page name and its query string, so it
		/// ends with the page's folder.
		/// </summary>
		protected string strEmailLocation = "";
		protected string ImagesPath = "";
		protected string mppfile = "";
		protected string viewname = "";
		/// <summary>
		/// Only the value "lower" changes behaviour: it makes Page_Load and GetGCBack pick the
		/// lower view instead of the active view.
		/// </summary>
		protected string ViewType = "upper";
		/// <summary>
		/// Receives the message from Utils.ErrorHandler in each catch; later failures overwrite
		/// earlier ones, so only the last error is kept.
		/// </summary>
		protected string mError = "";
		/// <summary>
		/// Set by Page_Load; Initialize, Header and Display all dereference it, so they must run
		/// after Page_Load has loaded the file.
		/// </summary>
		MPPFile mpp;
		public string pass;

		protected float CellWidth = 16;

		//Project properties
		protected bool SessionEnd=false;
		public Lang lang;
		protected int ProjectWeekStartDay;
		/// <summary>
		/// sdate and edate are the midnight-aligned bounds of the chart; cdate is reset to sdate
		/// for every task in Display; sbdate and ebdate copy the bounds; cbdate is the Sunday on or
		/// before sdate.
		/// </summary>
		protected DateTime sdate, edate, cdate, sbdate, ebdate, cbdate;
		protected string sSpacer;
		/// <summary>
		/// Final zoom value, taken from Zoom2 if present, otherwise Zoom, otherwise the application
		/// default; Header and Display pass it on to Utils.
		/// </summary>
		protected int Zoom;
		/// <summary>
		/// Sized to the full task count, not the page, so each row's entry sits at its absolute
		/// task position and the link drawing can find it.
		/// </summary>
		private Utils.GanttLocation[] GanttLocations;


		/// <summary>
		/// Filled in Display with a JavaScript array literal of per-row pixel heights; the
		/// progressive builder below holds the running top of each row.
		/// </summary>
		public System.Text.StringBuilder sbJSBarHeight = new System.Text.StringBuilder();
		public System.Text.StringBuilder sbJSBarHeightProgressive = new System.Text.StringBuilder();

		// Data for view rendering.
		public ViewData CView;

		/// <summary>
		/// Built as Show*14 in Header, so three tiers give "42"; used as the height of both the
		/// header cell and each header image.
		/// </summary>
		protected string sHeaderHeight = "";

		/// <summary>
		/// Produced by Initialize and emitted by the page markup; both stay empty if Initialize
		/// fails before reaching them.
		/// </summary>
		public string sHeader;
		public string sDisplay;

		protected System.Web.UI.ScriptManager PageScriptManager;
		protected System.Web.UI.HtmlControls.HtmlForm frmTrackingGanttView;

		/// <summary>
		/// Enables sorting, filtering, pagination, outline, zoom and layout for this screen.
		/// </summary>
		public override void SetCustomCapabilities()
		{
			this.Capabilities.CanSort = true;
			this.Capabilities.CanFilter = true;
			this.Capabilities.CanPagination = true;
			this.Capabilities.CanShowOutline = true;
			this.Capabilities.CanZoom = true;
			this.Capabilities.CanLayout = true;
		}

		/// <summary>
		/// Reports the screen type of the active view in the session's MPP file, falling back to
		/// GANTT_CHART when no file is in session yet.
		/// </summary>
		public override ScreenTypes AssociatedScreenType
		{
			get
			{
				MPPFile currentMPP = Session["MPP"] as MPPFile;
				if (currentMPP == null)
				{
					// Return the default one.
					return ScreenTypes.GANTT_CHART;
				}
				return currentMPP.ActiveViewData.ScreenType;
			}
		}

		/// <summary>
		/// Typed access to the request's profile; the cast throws if the context holds another
		/// profile type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		protected override void OnInit(EventArgs e)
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

		/// <summary>
		/// Reads every request parameter, applies timescale overrides to the chosen view, stores
		/// the values the web methods need in session, and then calls Initialize. Any failure,
		/// including int.Parse on a non-numeric parameter, jumps to the catch and skips the
		/// remaining steps and Initialize.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A negative Expires makes the page already expired, so browsers fetch a fresh
				// copy each time.
				Response.Expires = -1;

				mppfile = Request.QueryString["mppfile"];
				viewname = Request.QueryString["ViewName"];
				pass = Request["pass"];

				//Retrieve mpp and lower view if need it
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
				if (Request.QueryString["ViewType"] != null)ViewType = Request.QueryString["ViewType"];
				// The lower view comes from session LowerView when present, otherwise by looking
				// up ViewName in the file; any other ViewType uses the active view.
				if (ViewType == "lower")
				{
					if(Session["LowerView"]!=null)
						CView = (ViewData)Session["LowerView"];
					else
						CView = mpp.Views[viewname];
				}
				else
				{
					CView = mpp.ActiveViewData;
				}
				// These three session values are read by RefreshView, RefreshRow and
				// RefreshTimescale, which have no request-scoped fields of their own.
				Session["mppfile"] = mppfile;
				Session["pass"] = pass;
				Session["CView"] = CView;
				//Retrieve main vars
				lang = mpp.Lang;

				// Check timescale
				if(Request["TsSize"] != null && Request["TsSize"]!="")
				{
					// Each timescale parameter is applied only when present and non-empty; these
					// overrides change CView before the header URLs are built from it.
					CView.Timescale.Size = int.Parse(Request["TsSize"]);
				}

				if(Request["TopUnits"] != null && Request["TopUnits"]!="")
				{
					// Only the first character of the units parameter is used;
					// Utils.CharFromUnitsTypes in Header writes the same one-character form back
					// into the image URLs.
					CView.Timescale.TopTier.Units = Utils.UnitsTypesFromChar(Request["TopUnits"][0]);
				}
				if(Request["TopCount"] != null && Request["TopCount"]!="")
				{
					CView.Timescale.TopTier.Count = int.Parse(Request["TopCount"]);
				}

				if(Request["MiddleUnits"] != null && Request["MiddleUnits"]!="")
				{
					CView.Timescale.MiddleTier.Units = Utils.UnitsTypesFromChar(Request["MiddleUnits"][0]);
				}
				if(Request["MiddleCount"] != null && Request["MiddleCount"]!="")
				{
					CView.Timescale.MiddleTier.Count = int.Parse(Request["MiddleCount"]);
				}

				if(Request["BottomUnits"] != null && Request["BottomUnits"]!="")
				{
					CView.Timescale.BottomTier.Units = Utils.UnitsTypesFromChar(Request["BottomUnits"][0]);
				}
				if(Request["BottomCount"] != null && Request["BottomCount"]!="")
				{
					CView.Timescale.BottomTier.Count = int.Parse(Request["BottomCount"]);
				}

				if(Request["NumTiers"] != null && Request["NumTiers"]!="")
				{
					// Show is the number of header tiers and also sets the header height, at 14
					// pixels per tier.
					CView.Timescale.Show = int.Parse(Request["NumTiers"]);
				}

				// For a request to ".../Web/TrackingGanttView1.aspx?mppfile=x" this keeps
				// ".../Web/"; if the page name is not followed by "?", IndexOf returns -1,
				// Substring throws, and the catch records the error.
				strEmailLocation = Request.Url.AbsoluteUri.Substring(0,Request.Url.AbsoluteUri.IndexOf("TrackingGanttView1.aspx?"));

				strLocation = "../";

				ImagesPath = strLocation + "Images/";
				strProjectName = mpp.ProjectHeader.ProjectTab;

				// Zoom=5 gives 5; with no Zoom parameter, the application's DefaultZoom is parsed
				// instead.
				Zoom=int.Parse(Request.QueryString["Zoom"]==null ? Application["DefaultZoom"].ToString() : Request.QueryString["Zoom"]);

				// Zoom2, when given, replaces the value just computed; otherwise the Zoom value is
				// kept by reparsing its own string.
				this.Zoom=int.Parse(Request.QueryString["Zoom2"]==null ? Zoom.ToString() : Request.QueryString["Zoom2"]);
				
				// Any value except a case-insensitive "false" turns BarFormat on, and a missing
				// parameter also means true.
				bool BarFormat = Request["BarFormat"] != null ? Request["BarFormat"].ToLower() != "false" : true;

				Session["Zoom"] = this.Zoom;
				Session["BarFormat"] = BarFormat;

					// Pixels per day for this gantt.
					Session["PixelsPerDay"]=Utils.PixelsPerDay(Request, CView);

				// Defaults are page 0 with a page size equal to the full task count, which puts
				// every task on one page.
				Session["PaginationIndex"] = (Request["PagIndex"]!=null ? int.Parse(Request["PagIndex"]) : 0);
				Session["PaginationPerPage"] = (Request["PagPage"] != null ? int.Parse(Request["PagPage"]) : CView.AllTasks.Count);

				Session["ViewType"] = ViewType;

				// Called last so it sees the timescale overrides and the session values written
				// above.
				Initialize();
			}
			catch(Exception ex)
			{
				mError = Utils.ErrorHandler("TrackingGanttView1","Page_Load",ex);
			}
		}

		/// <summary>
		/// Computes the chart's date range, then builds the header and task HTML; Header and
		/// Display read the dates set here, so this order must stay.
		/// </summary>
		private void Initialize()
		{
			try
			{
				// Init header
				strProjectName = mpp.ProjectHeader.ProjectTab;
				ProjectWeekStartDay = mpp.ProjectHeader.WeekStartDay;
				// Adjust start/end of gantt in order to fit margins.
				Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, Utils.PixelsPerDay(Request, CView), false);
				Utils.SetTime000(ref sdate);
				Utils.SetTime000(ref edate);
				// Lets Utils adjust the bounds to the timescale and the project's first weekday
				// after the midnight alignment.
				Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, ProjectWeekStartDay);

				cdate = sdate;
				
				try
				{
					sbdate = sdate;
					ebdate = edate;
					// cbdate moves back by the DayOfWeek number (Sunday is 0), so a Wednesday
					// start goes back 3 days to Sunday; for years up to 1990 cbdate keeps its
					// previous value.
					if (sbdate.Year > 1990)
					{
						cbdate = sbdate.AddDays(-1 * Convert.ToInt32(sbdate.DayOfWeek));
						
					}
				}
				catch
				{
					// If copying or shifting the dates throws, all three baseline dates fall back
					// to MinValue.
					sbdate = System.DateTime.MinValue;
					ebdate = System.DateTime.MinValue;
					cbdate = System.DateTime.MinValue;
				}
				// Prepare the header
				sHeader=this.Header();

				// Prepare the tasks
				sDisplay =this.Display();
			}
			catch(Exception ex)
			{
				mError = Utils.ErrorHandler("TrackingGanttView1","Initialize",ex);
			}
		}

		/// <summary>
		/// Returns one table cell holding header tier images from sdate to edate, splitting the
		/// range into several images when one would be too wide.
		/// </summary>
		protected string Header()
		{
			System.Text.StringBuilder sbBuilder=new System.Text.StringBuilder("");
			try
			{
				float zoomImg=Utils.PixelsPerDay(Request, CView);

				// The number of rows to show is directly controlled by the Timescale.Show field.
				sHeaderHeight += CView.Timescale.Show*14;

				// The cell and every image share sHeaderHeight, so Show=3 gives 42-pixel-high
				// tiers.
				sbBuilder.Append("<td valign='top' height='"+sHeaderHeight+"' align='left' nowrap='nowrap'>");
				DateTime bucleDate=sdate;
				DateTime endBucleDate=bucleDate;
				
				// Each pass covers at most 32000/zoomImg days: at 100 pixels per day a 500-day
				// range becomes a 320-day image and then a 180-day image.
				while(bucleDate<edate)
				{
					endBucleDate=edate;
					TimeSpan d=endBucleDate-bucleDate;
					if (d.TotalDays * zoomImg > 32000)
						endBucleDate = bucleDate.AddDays(Convert.ToInt32(32000 / zoomImg));
					
					sbBuilder.Append("<img src='GenerateImage.aspx?What=GCHeaderTiers");
					sbBuilder.Append("&Height="); sbBuilder.Append(sHeaderHeight);
					sbBuilder.Append("&DateFrom="); sbBuilder.Append(bucleDate.ToString());
					// The width comes from d, the span from bucleDate to edate measured before the
					// cap, and is never less than 1200 pixels.
					sbBuilder.Append("&Width="); sbBuilder.Append(Math.Max(1200, Convert.ToInt32(d.TotalDays * zoomImg)).ToString());
					sbBuilder.Append("&TsSize="); sbBuilder.Append(CView.Timescale.Size);
					sbBuilder.Append("&NumTiers="); sbBuilder.Append(CView.Timescale.Show);
					sbBuilder.Append("&TopUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.TopTier.Units));
					sbBuilder.Append("&TopCount="); sbBuilder.Append(CView.Timescale.TopTier.Count);
					sbBuilder.Append("&MiddleUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.MiddleTier.Units));
					sbBuilder.Append("&MiddleCount="); sbBuilder.Append(CView.Timescale.MiddleTier.Count);
					sbBuilder.Append("&BottomUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.BottomTier.Units));
					sbBuilder.Append("&BottomCount="); sbBuilder.Append(CView.Timescale.BottomTier.Count);
					// Reads session header_rgb; if it is missing, ToString throws and the catch
					// records the error, returning only the partial cell.
					sbBuilder.Append("&BackColor=255."+Session["header_rgb"].ToString());
					sbBuilder.Append("&PWSD="); sbBuilder.Append(this.ProjectWeekStartDay.ToString());
					sbBuilder.Append("&lng="); sbBuilder.Append(HttpUtility.UrlEncode(Request["lng"]));
					sbBuilder.Append("&mppfile="); sbBuilder.Append(HttpUtility.UrlEncode(mppfile));
					sbBuilder.Append("&ViewName="); sbBuilder.Append(Utils.EscapeURL(HttpUtility.UrlEncode(CView.Name)));
					// Double-clicking the header calls the page's SetTimescale script.
					sbBuilder.Append("' height='"+sHeaderHeight+"' border='0' ondblclick='SetTimescale();' />");
					// The next image starts where this one ended; the loop ends once bucleDate
					// reaches edate.
					bucleDate=endBucleDate;
				}
				sbBuilder.Append("</td>");
			}
			catch(Exception ex)
			{
				mError = Utils.ErrorHandler("GanttChartView","Header",ex);
			}
			return sbBuilder.ToString();
		}

		/// <summary>
		/// URL of the chart background image covering the view range, built from the same timescale
		/// settings as the header but on a white background.
		/// </summary>
		protected string GCBack
		{
			get
			{
				float zoomImg=Utils.PixelsPerDay(Request, CView);
				
				System.Text.StringBuilder sbBuilder=new System.Text.StringBuilder();
				sbBuilder.Append("GenerateImage.aspx?What=GCBackTiers");	
				sbBuilder.Append("&Height=10"); 
				sbBuilder.Append("&DateFrom="); sbBuilder.Append(sdate.ToString());
				// Width is 500 plus the whole days times pixels per day, with a floor of 1700: 30
				// days at 16 px/day gives 980, so 1700 is used; 100 days at 20 gives 2500.
				sbBuilder.Append("&Width="); sbBuilder.Append(Math.Max(1700, 500 + Convert.ToInt32((edate - sdate).Days * zoomImg)).ToString());
				sbBuilder.Append("&TsSize="); sbBuilder.Append(CView.Timescale.Size);
				sbBuilder.Append("&NumTiers="); sbBuilder.Append(CView.Timescale.Show);
				sbBuilder.Append("&TopUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.TopTier.Units));
				sbBuilder.Append("&TopCount="); sbBuilder.Append(CView.Timescale.TopTier.Count);
				sbBuilder.Append("&MiddleUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.MiddleTier.Units));
				sbBuilder.Append("&MiddleCount="); sbBuilder.Append(CView.Timescale.MiddleTier.Count);
				sbBuilder.Append("&BottomUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.BottomTier.Units));
				sbBuilder.Append("&BottomCount="); sbBuilder.Append(CView.Timescale.BottomTier.Count);
				sbBuilder.Append("&BackColor=255.255.255.255");
				sbBuilder.Append("&PWSD="); sbBuilder.Append(this.ProjectWeekStartDay.ToString());
				sbBuilder.Append("&lng="); sbBuilder.Append(HttpUtility.UrlEncode(Request["lng"]));
				sbBuilder.Append("&mppfile="); sbBuilder.Append(HttpUtility.UrlEncode(mppfile));
				// The pass parameter is added only when the request carried one.
				sbBuilder.Append((pass != null ? "&pass="+HttpUtility.UrlEncode(pass) : ""));
				sbBuilder.Append("&ViewName="); sbBuilder.Append(HttpUtility.UrlEncode(CView.Name));
				return sbBuilder.ToString();
			}
		}
		/// <summary>
		/// Builds one table row per visible task on the current page, each with a spacer cell and a
		/// GenerateTaskBar image positioned by pixel offset. It also fills the two JavaScript
		/// arrays, records each task's GanttLocation, and appends link HTML and a script reporting
		/// page sizes to the parent window.
		/// </summary>
		protected string Display()
		{
			System.Text.StringBuilder sbBuilder=new System.Text.StringBuilder("");
			// Check work mode to draw task or task bar.
			bool BarFormat = Request["BarFormat"] != null ? Request["BarFormat"].ToLower() != "false" : true;
			try
			{
				float zoomImg=Utils.PixelsPerDay(Request, CView);
				
				bool bData=false;
				DateTime projectStartDate=mpp.ProjectHeader.StartDate;
				Utils.SetTime000(ref projectStartDate);
				// Heights 21, 42, 21 produce "var sbJSBarHeight = [ 21,42,21" and tops "0,21,63";
				// the closing brackets are added after the loop.
				sbJSBarHeight.Append("var sbJSBarHeight = [ ");
				sbJSBarHeightProgressive.Append("var sbJSBarHeightProgressive = [ ");
				int top=0;
				System.Text.StringBuilder sbCompleteC=new System.Text.StringBuilder();
				System.Text.StringBuilder sbCompleteR=new System.Text.StringBuilder();
				System.Text.StringBuilder sbCompleteL=new System.Text.StringBuilder();
				System.Text.StringBuilder sbForTaskCaptionR=new System.Text.StringBuilder();
				
				int iByte=0;
				// A 1x1 bitmap supplies a Graphics object so ComputeBarTextLength can measure bar
				// text.
				System.Drawing.Bitmap bitmap=new Bitmap(1,1);
				Graphics g = Graphics.FromImage(bitmap);
				DateTime ProjectFinishDate=mpp.ProjectHeader.FinishDate;
				// Pagination is read again from the request with the same defaults Page_Load
				// stored in session.
				int pagIndex = Request["PagIndex"] != null ? int.Parse(Request["PagIndex"]) : 0;
				int pagPage = Request["PagPage"] != null ? int.Parse(Request["PagPage"]) : CView.AllTasks.Count;
				int resourcesCount;
				System.Collections.ArrayList unprintableTasks;
				
				// pagIndex and pagPage are passed by reference and may be adjusted;
				// unprintableTasks receives the full task list that the locations and link drawing
				// are based on.
				Task[] visibleTasks=Utils.GetTasksForThisPage(this,CView, ref pagIndex, ref pagPage, out resourcesCount, out unprintableTasks,false);

				// tasksInPage starts at pagIndex*pagPage, so page 2 with 20 per page fills entries
				// 40 to 59.
				GanttLocations=new Utils.GanttLocation[unprintableTasks.Count];
				int tasksInPage=pagIndex*pagPage;
				for(int t=0;t<visibleTasks.Length;t++,tasksInPage++)
				{
					iByte=t+1;
					// When BarFormat is off, the four cell builders are renewed for every task;
					// when it is on they are not used for output.
					if (!BarFormat)
					{
						sbCompleteR = new System.Text.StringBuilder("");
						sbCompleteC = new System.Text.StringBuilder("");
						sbCompleteL = new System.Text.StringBuilder("");
						sbForTaskCaptionR = new System.Text.StringBuilder("");
					}
					Task currentTask=visibleTasks[t];
					int height = Utils.HeightPixelsForTask(currentTask, CView);
					// The comma goes before every element except the first, and top is added
					// before it grows, so each row gets the sum of the heights above it.
					sbJSBarHeight.Append((t!=0 ? "," : "")+height);
					sbJSBarHeightProgressive.Append((t!=0 ? "," : "")+top);
					top+=height;
					// A null task gets a spacer row and a one-pixel location (0 to 1) linked to
					// the previous row's location, or null for the first row on the page.
					if(currentTask.IsNull)
					{
						GanttLocations[tasksInPage]=new Utils.GanttLocation(0,1,(iByte>1? GanttLocations[tasksInPage-1] : null),CView,currentTask);
						sbBuilder.Append("<tr id='item_"+iByte+"' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
						sbBuilder.Append("<td><img src='"+this.ImagesPath+"pix.gif' width='1' height='"+Utils.HeightPixelsForTask(currentTask,CView)+"' border='0' /></td><td width='100%'></td></tr>");
						continue;
					}
					Boolean mHideBar = (Boolean)currentTask.HideBar;
					Boolean mRollup = (Boolean)currentTask.Rollup;
					
					int dbBaselineDuration = 0;
					DateTime dtb;
					DateTime dte;
					
					try
					{
						// Casting a baseline value to DateTime can throw; the catch sets Start to
						// MinValue, Finish to MaxValue and the duration to 0, so the bData test
						// below fails.
						dtb = (System.DateTime)visibleTasks[t].BaselineStart;
						dte = (System.DateTime)visibleTasks[t].BaselineFinish;
						TimeSpan spans = dte-dtb;
						// Only a baseline finish later than its start gives a positive value here.
						dbBaselineDuration=(int)(spans.TotalDays*4800);
					}
					catch
					{
						dtb =System.DateTime.MinValue;
						dte=System.DateTime.MaxValue;
						dbBaselineDuration=0;
					}
					int Y2B=0;
					int YmasLB=0;
					
					// Full chart width in pixels from Utils for the whole sdate to edate range,
					// used for the spacer image string.
					int XB2=Utils.GetWidthByRange(sdate,edate,zoomImg,this.Zoom,false);
					sSpacer="<img src='"+this.ImagesPath+"pix.gif' width='"+XB2+"' height='1' /><br />";
					
					float fbText;
					DateTime dtbucle;
					// Baseline data counts only when it has a positive length and lies wholly
					// inside sdate to edate.
					if(dbBaselineDuration>0 && dtb>=sdate && dte<=edate)
					{
						bData=true;//has baseline data

						//Count weekend days
						YmasLB=0;
						dtbucle=dtb;
						// Counts Saturdays and Sundays (DayOfWeek 6 and 0) from the baseline start
						// through ebdate, one day per pass.
						while(ebdate.Ticks - dtbucle.Ticks >=0)
						{
							if(Convert.ToInt32(dtbucle.DayOfWeek)==0 || Convert.ToInt32(dtbucle.DayOfWeek)==6)
								YmasLB++;
							dtbucle=dtbucle.AddDays(1);	
						}

						//Line values
						Utils.GetPixels2(cbdate,zoomImg,dtb);
						Y2B=Utils.GetPixels2(cbdate,zoomImg,dte)-Utils.GetPixels2(cbdate,zoomImg,dtb);
					}
					else
					{
						bData=false;
						dtb=System.DateTime.MinValue;
						dte=System.DateTime.MinValue;
						fbText=0;
						dtbucle=System.DateTime.MinValue;
					}
					
					int dbPercentageCompleted=(int)currentTask.PercentComplete;

					// A DefaultHoursInDay of 0 falls back to 8 hours, giving 480 minutes.
					int workingTimePerDay = Convert.ToInt32((mpp.DefaultSettings.DefaultHoursInDay == 0 ? 8 : mpp.DefaultSettings.DefaultHoursInDay) * 60);

					// Date start gantt
					cdate=this.sdate;
					
					// The scheduled start and finish begin the bar range; below they are widened
					// for baseline and deadline and then for text margins.
					DateTime FechaBaselineStartR = (DateTime)visibleTasks[t].Start;
					DateTime FechaBaselineFinishR = (DateTime)visibleTasks[t].Finish;
					
					//Left borders.....
					fbText=currentTask.IsNull ? 0 : (FechaBaselineStartR.Ticks-cdate.Ticks)/86400000;
					//Count weekends
					YmasLB=0;
					dtbucle=FechaBaselineStartR;
					// Same weekend count, run from the task start through edate.
					while(	edate.Ticks - dtbucle.Ticks >=0 && !currentTask.IsNull)
					{
						if(Convert.ToInt32(dtbucle.DayOfWeek)  ==0 || Convert.ToInt32(dtbucle.DayOfWeek)==6)
							YmasLB++;
						dtbucle=dtbucle.AddDays(1);	
					}
					
					// The pixel offsets from cdate to start and finish also define this task's
					// GanttLocation, chained to the previous row's location.
					Utils.GetPixels2(cdate, zoomImg, FechaBaselineStartR);
					//Line values
					int X2R=Utils.GetPixels2(cdate,zoomImg,FechaBaselineFinishR)-Utils.GetPixels2(cdate,zoomImg,FechaBaselineStartR);

					//Recalculate Rows
					GanttLocations[tasksInPage]=new Utils.GanttLocation(Utils.GetPixels2(cdate,zoomImg,FechaBaselineStartR),Utils.GetPixels2(cdate,zoomImg,FechaBaselineFinishR),(iByte>1? GanttLocations[tasksInPage-1] : null),CView,currentTask);
					// ***************************************************************************************
					bool isTaskCritical=(bool)currentTask.Critical;
					
					// Both widths are made non-negative so a finish before the start still yields
					// a positive length.
					X2R= X2R>=0? X2R : -X2R;
					Y2B= Y2B>=0? Y2B : -Y2B;

					// Now, you need to request the image.
					sbBuilder.Append("<tr id='item_"+iByte+"' valign='top' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
					// The one-pixel-wide spacer image's height fixes the row height to the value
					// placed in sbJSBarHeight.
					sbBuilder.Append("<td><img src='"+this.ImagesPath+"pix.gif' width='1' height='"+Utils.HeightPixelsForTask(currentTask,CView)+"' border='0' /></td>");
					sbBuilder.Append("<td width='100%' nowrap='nowrap' class='ReportSText' valign='top' align='left'>");
					// ***************************************************************************************
					if(!currentTask.IsNull)
					{
						// A missing deadline becomes MinValue; later checks also require IsValid
						// and a year above 1.
						DateTime FechaTSD = currentTask.Deadline != null ? currentTask.Deadline.Date : System.DateTime.MinValue;
						int TSD_Xend=0;
						bool TSDvalid = currentTask.Deadline.IsValid();
						
						int TSD_Y1=0;
						// The deadline offset is computed only for a valid deadline on a shown bar
						// in non-BarFormat mode; otherwise it stays 0.
						if (TSDvalid && !mHideBar && !BarFormat)
						{
							TSD_Y1=Utils.GetPixels2(cdate,zoomImg,FechaTSD);
						}							
						else
							TSD_Y1=0;

						// With baseline data the range grows to cover both the scheduled and the
						// baseline dates.
						if (bData)
						{
							if(dtb<FechaBaselineStartR) FechaBaselineStartR = dtb;
							if(dte>FechaBaselineFinishR) FechaBaselineFinishR = dte;
						}

						if (currentTask.Deadline != null)
						{
							DateTime dtTmp = currentTask.Deadline.Date;
							// Year 1 is DateTime.MinValue, so an empty deadline does not pull the
							// range back to that date.
							if (dtTmp.Year > 1)
							{
								if((DateTime)currentTask.Deadline<FechaBaselineStartR)FechaBaselineStartR = (DateTime)currentTask.Deadline;
								if((DateTime)currentTask.Deadline>FechaBaselineFinishR)FechaBaselineFinishR = (DateTime)currentTask.Deadline;
							}
						}

						// Both text lengths are reset to -1 before measuring; the margin
						// arithmetic below reads them after the call.
						visibleTasks[t].LeftBarTextLength = visibleTasks[t].RightBarTextLength = -1;
						// Measures with a cell size of pixels-per-day by the layout's bar height,
						// using the project's default date format and this view's name.
						visibleTasks[t].ComputeBarTextLength(mpp, 
							g, 
							new SizeF(zoomImg, CView.GLayout.BarHeight),
							mpp.OptionsViewDate.Default,
							CView.Name,
							true, // We assume that people will allways print later a column.
							this.lang, new System.Drawing.Point(100,100),null); 

						//Moving start and Finish adding margin
						FechaBaselineStartR = FechaBaselineStartR.AddDays((-1)*(30 + visibleTasks[t].LeftBarTextLength) / zoomImg);
						// The start moves left by (30 + left text length) pixels turned into days:
						// at 16 px/day with 50-pixel text that is 80/16 = 5 days, but never
						// earlier than sdate.
						if (this.sdate > FechaBaselineStartR)FechaBaselineStartR = this.sdate;
						
						// The finish moves right by (50 + right text length) pixels in days, with
						// no clamp at edate.
						FechaBaselineFinishR = FechaBaselineFinishR.AddDays((50 + visibleTasks[t].RightBarTextLength)/zoomImg);
						// Rounding to whole days (midnight start, 23:59:59 finish) makes the image
						// cover complete days.
						Utils.SetTime000(ref FechaBaselineStartR);
						Utils.SetTime235959(ref FechaBaselineFinishR);
						
						// XTotal is the image's day-range width; PixelsAcc is its left offset from
						// the chart start, used as the CSS left position.
						int XTotal=Utils.GetPixels2(FechaBaselineStartR,zoomImg,FechaBaselineFinishR);
						int PixelsAcc=Utils.GetPixels2(sdate,zoomImg,FechaBaselineStartR)-TSD_Xend;
						
						// Convert the data in a group of strings for helping you in the image generation.
						StringBuilder sb = new System.Text.StringBuilder("");
						// The task name is HTML-encoded because the whole text goes into a
						// double-quoted title attribute.
						sb.Append(" "+HttpUtility.HtmlEncode(currentTask.Name));
						int borders = sb.ToString().Length;
						sb.Append("\n Start: " + currentTask.Start.ToString());
						sb.Append(" Duration: " + currentTask.Duration.ToString());
						sb.Append("\n Finish: " + currentTask.Finish.ToString());
						// Short tooltips are padded after the name with twice the shortfall: a
						// 60-character text gets (85-60)*2 = 50 spaces.
						if (sb.ToString().Length < 85)
						{
							int space = (85 - sb.ToString().Length) * 2;
							sb.Insert(borders, " ", space);
						}
						
						if (bData)
						{
							sb.Append("\n Baseline Start: " + currentTask.BaselineStart.ToString());
							sb.Append(" Baseline Duration: " + currentTask.BaselineDuration.ToString());
							sb.Append("\n Baseline Finish: " + currentTask.BaselineFinish.ToString());
						}
						
						// The image height is taskRows times the fixed 21-pixel row height.
						int taskRows=Utils.NumberOfRowsForTaskForView(visibleTasks[t],CView);
						
						int rowHeight = 21;
						
						// One week of extra width per started week, capped at 7: a 20-day range
						// gives 20/7+1 = 3 weeks, adding 3*zoomImg pixels plus one.
						int weeks = (FechaBaselineFinishR - FechaBaselineStartR).Days / 7 + 1;
						if (weeks > 7) weeks = 7;
						int imageTaskWidth = Convert.ToInt32(XTotal + zoomImg * weeks + 1);
						// Stores the task in session under its row position on this page.
						Session["taskindex" + t] = currentTask;

						// pass is URL-encoded and sent only when present; the view name is
						// URL-encoded and then passed through Utils.EscapeURL.
						sbBuilder.Append("<img src='GenerateTaskBar.aspx?mppfile="+HttpUtility.UrlEncode(mppfile)+(pass != null ? "&pass="+HttpUtility.UrlEncode(pass) : "")+"&ViewName="+Utils.EscapeURL(HttpUtility.UrlEncode(CView.Name))+"&What=GanttTaskMppReader");
						sbBuilder.Append("&Width=" + imageTaskWidth + "&Height=" + (rowHeight*taskRows) + "&taskindex=" + visibleTasks[t].UniqueID);
						
						sbBuilder.Append("&pixelsperday=" + zoomImg);
						sbBuilder.Append("&taskrows=" + taskRows);
						sbBuilder.Append("&rowheight=" + rowHeight);
						sbBuilder.Append("&refdate=" + projectStartDate.ToString());
						sbBuilder.Append("&startdate=" + FechaBaselineStartR);
						// The current ticks make every URL unique, so the browser requests a fresh
						// bar image instead of a cached one.
						sbBuilder.Append("&timestamp=" + DateTime.Now.Ticks);
						
						// relative positioning with PixelsAcc shifts the image right to its date
						// within the full-width cell.
						sbBuilder.Append("' style='position:relative;left:"+PixelsAcc+";' title=\""+sb.ToString()+"\" />");
					}

					
					// In non-BarFormat mode an inner table with two or three short rows follows
					// the image; the third row appears only with baseline data and content in the
					// center builder.
					if(!BarFormat)
					{
						sbCompleteL.Append("</td>");
						sbCompleteC.Append("</td>");
						sbCompleteR.Append("</td>");
						sbBuilder.Append("<table width='100%' height='1' border='0' cellspacing='0' cellpadding='0'>");
						sbBuilder.Append("<tr height='5'>");
						sbBuilder.Append(sbForTaskCaptionR.ToString());
						sbBuilder.Append(sbCompleteL.ToString());
						sbBuilder.Append("</tr>");
						sbBuilder.Append("<tr height='5'>");
						sbBuilder.Append(sbCompleteR.ToString());
						sbBuilder.Append("</tr>");
						if(bData && sbCompleteC.Length>0)
						{
							sbBuilder.Append("<tr height='5'>");
							sbBuilder.Append(sbCompleteC.ToString());
							sbBuilder.Append("</tr>");
						}
						sbBuilder.Append("</table></td></tr>\r\n\r\n");
					}
					else
					{
						// BarFormat mode just closes the cell and row after the image.
						sbBuilder.Append("</td></tr>\r\n\r\n");
					}
				} //End Loop

				// In HPP mode 50 empty 21-pixel rows follow, continuing the item ids, heights and
				// running tops.
				if(Global.HPPMode)
				{
					//To fill up the screen, add empty rows. 
					for(int t=visibleTasks.Length;t<(visibleTasks.Length+50);t++)
					{
						iByte=t+1;
						int height = 21;
						sbJSBarHeight.Append((t!=0 ? "," : "")+height);
						sbJSBarHeightProgressive.Append((t!=0 ? "," : "")+top);
						top+=height;
						sbBuilder.Append("<tr id='item_"+iByte+"' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
						sbBuilder.Append("<td><img src='"+this.ImagesPath+"pix.gif' width='1' height='21' border='0' /></td><td width='100%'></td></tr>");
					}
				}

				// Closes both arrays as JavaScript statements.
				sbJSBarHeight.Append("];");
				sbJSBarHeightProgressive.Append("];");

				// Draws links for the page's slice of tasks, starting at the absolute position
				// pagIndex*pagPage and using the locations filled above.
				Utils.HtmlForGanttLinks(
					mpp,
					unprintableTasks,
					sdate,
					edate,
					GanttLocations,
					zoomImg,
					pagIndex*pagPage	/* int startlocation */,
					visibleTasks.Length	/* int endlocation */,
					sbBuilder,
					0,	/*	int left */
					CView,
					this.Zoom
					);

				//Beware, this parte, that affects TasksHolderBody innerHtml must be the last one.
				sbBuilder.Append("<script language=\"javascript\">var TASKSINVIEW=" + visibleTasks.Length + ";if(window.parent!=null){var w=window.parent;if(w.parent!=null)w=w.parent;if(w.SetPageSizes!=null)w.SetPageSizes('"+HttpUtility.JavaScriptStringEncode(ViewType)+"',"+unprintableTasks.Count+"," + pagIndex + ", " + pagPage + " );}</script>");
			}
			catch(Exception ex)
			{
				// The error context includes the BarFormat value in effect.
				mError = Utils.ErrorHandler("TrackingGanttView1","Display BarFormatImproved="+BarFormat,ex);
			}
			return sbBuilder.ToString();
		}

		/// <summary>
		/// Returns the tooltip text used by the static Display: encoded name, then start, duration
		/// and finish, padded like the inline versions, with baseline lines added when mBaseLine is
		/// true.
		/// </summary>
		public static string GetAltTextForTask(Velvario.ZENBETRO.Mpp.Task task, bool mBaseLine)
		{
			StringBuilder sb = new System.Text.StringBuilder("");
			sb.Append(" "+HttpUtility.HtmlEncode(task.Name));
			int borders = sb.ToString().Length;
			sb.Append("\n Start: " + task.Start.ToString());
			sb.Append(" Duration: " + task.Duration.ToString());
			sb.Append("\n Finish: " + task.Finish.ToString());
			// Padding is inserted right after the name: a 70-character text gets 30 spaces.
			if (sb.ToString().Length < 85)
			{
				int space = (85 - sb.ToString().Length) * 2;
				sb.Insert(borders, " ", space);
			}
			
			if (mBaseLine)
			{
				sb.Append("\n Baseline Start: " + task.BaselineStart.ToString());
				sb.Append(" Baseline Duration: " + task.BaselineDuration.ToString());
				sb.Append("\n Baseline Finish: " + task.BaselineFinish.ToString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Session-only version of Display for the web methods. It returns the heights array, then
		/// the tops array, then the rows, links and script; RefreshView depends on that leading
		/// order.
		/// </summary>
		private static string Display(GridControlPacket param)
		{
			System.Text.StringBuilder sbBuilder=new System.Text.StringBuilder("");
			try
			{
				System.Web.SessionState.HttpSessionState session=HttpContext.Current.Session;

				String mppfile=session["mppfile"] as string;
				String pass=session["pass"] as string;
				MPPFile mpp=session["MPP"] as MPPFile;
				ViewData CView=session["CView"] as ViewData;
				// The unboxing casts throw if Page_Load never stored these keys; the empty catch
				// then returns whatever was built.
				bool BarFormat=(bool)session["BarFormat"];
				string ViewType=session["ViewType"] as string;
				float zoomImg=(float)session["PixelsPerDay"];

				// Display view dates.
				DateTime sdate, edate;
				// The view range is recomputed from the session view and pixels per day, with the
				// same three steps as Initialize.
				Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, zoomImg, false);
				Utils.SetTime000(ref sdate);
				Utils.SetTime000(ref edate);
				Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, mpp.ProjectHeader.WeekStartDay);

				bool bData=false;
				DateTime projectStartDate=mpp.ProjectHeader.StartDate;
				Utils.SetTime000(ref projectStartDate);
				System.Text.StringBuilder sbBarHeight=new System.Text.StringBuilder();
				System.Text.StringBuilder sbBarHeightProgressive=new System.Text.StringBuilder();
				sbBarHeight.Append("[");
				sbBarHeightProgressive.Append("[");
				int top=0;
				int iByte=0;
				string ImagesPath = "../Images/";
				System.Drawing.Bitmap bitmap=new Bitmap(1,1);
				Graphics g = Graphics.FromImage(bitmap);
				// Zoom and pagination come from session values written in Page_Load.
				int zoom=(int)session["Zoom"];
				int pagIndex=(int)session["PaginationIndex"];
				int pagPage=(int)session["PaginationPerPage"];
				int resourcesCount;
				System.Collections.ArrayList unprintableTasks;

				// pagIndex and pagPage may be adjusted by reference, as in the instance Display.
				Task[] visibleTasks=GridControlMethods.getVisibleTasksForView(session, CView, ref pagIndex, ref pagPage, out resourcesCount, out unprintableTasks, false);

				Utils.GanttLocation[] ganttLocations=new Utils.GanttLocation[unprintableTasks.Count];
				int tasksInPage=pagIndex*pagPage;
				for(int t=0;t<visibleTasks.Length;t++,tasksInPage++)
				{
					iByte=t+1;
					Task currentTask=visibleTasks[t];
					int height = Utils.HeightPixelsForTask(currentTask, CView);
					sbBarHeight.Append((t!=0 ? "," : "")+height);
					sbBarHeightProgressive.Append((t!=0 ? "," : "")+top);
					top+=height;
					// Null-task rows here use a fixed 21-pixel spacer rather than
					// HeightPixelsForTask, while the heights array above still uses the computed
					// height.
					if(currentTask.IsNull)
					{
						ganttLocations[tasksInPage]=new Utils.GanttLocation(0,1,(iByte>1? ganttLocations[tasksInPage-1] : null),CView,currentTask);
						sbBuilder.Append("<tr id='item_"+iByte+"' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
						sbBuilder.Append("<td><img src='"+ImagesPath+"pix.gif' width='1' height='21' border='0' /></td><td width='100%'></td></tr>");
						continue;
					}

					int dbBaselineDuration = 0;
					DateTime dtb;
					DateTime dte;
					try
					{
						dtb = (System.DateTime)visibleTasks[t].BaselineStart;
						dte = (System.DateTime)visibleTasks[t].BaselineFinish;
						TimeSpan spans = dte-dtb;
						dbBaselineDuration=(int)(spans.TotalDays*4800);
					}
					catch
					{
						dtb=System.DateTime.MinValue;
						dte=System.DateTime.MaxValue;
						dbBaselineDuration=0;
					}
					// Same baseline test as Display; without baseline data both dates are cleared
					// to MinValue.
					if(dbBaselineDuration>0 && dtb>=sdate && dte<=edate)
					{
						bData=true;
					}
					else
					{
						bData=false;
						dtb=System.DateTime.MinValue;
						dte=System.DateTime.MinValue;
					}

					// The location uses the unwidened scheduled dates; the range is widened only
					// afterwards for the image.
					DateTime FechaBaselineStartR = (DateTime)currentTask.Start;
					DateTime FechaBaselineFinishR = (DateTime)currentTask.Finish;

					//Recalculate Rows
					ganttLocations[tasksInPage]=new Utils.GanttLocation(Utils.GetPixels2(sdate,zoomImg,FechaBaselineStartR),Utils.GetPixels2(sdate,zoomImg,FechaBaselineFinishR),(iByte>1? ganttLocations[tasksInPage-1] : null),CView,currentTask);

					if(bData)
					{
						if(dtb<FechaBaselineStartR) FechaBaselineStartR = dtb;
						if(dte>FechaBaselineFinishR) FechaBaselineFinishR = dte;
					}
					if(currentTask.Deadline!=null)
					{
						DateTime dtTmp = currentTask.Deadline.Date;
						if(dtTmp.Year > 1)
						{
							if((DateTime)currentTask.Deadline < FechaBaselineStartR) FechaBaselineStartR=(DateTime)currentTask.Deadline;
							if((DateTime)currentTask.Deadline > FechaBaselineFinishR) FechaBaselineFinishR=(DateTime)currentTask.Deadline;
						}
					}

					// The margin steps below mirror the instance Display: reset, measure, shift by
					// text length, clamp to sdate, and round to whole days.
					currentTask.LeftBarTextLength = currentTask.RightBarTextLength = -1;
					currentTask.ComputeBarTextLength(mpp, 
						g, 
						new SizeF(zoomImg, CView.GLayout.BarHeight),
						mpp.OptionsViewDate.Default,
						CView.Name,
						true,
						mpp.Lang, new System.Drawing.Point(100,100),null); 

					//Moving start and Finish adding margin
					FechaBaselineStartR = FechaBaselineStartR.AddDays((-1)*(30 + currentTask.LeftBarTextLength) / zoomImg);
					if (sdate > FechaBaselineStartR)FechaBaselineStartR = sdate;

					FechaBaselineFinishR = FechaBaselineFinishR.AddDays((50 + currentTask.RightBarTextLength)/zoomImg);
					Utils.SetTime000(ref FechaBaselineStartR);
					Utils.SetTime235959(ref FechaBaselineFinishR);

					// No deadline term is subtracted from PixelsAcc here.
					int XTotal=Utils.GetPixels2(FechaBaselineStartR,zoomImg,FechaBaselineFinishR);
					int PixelsAcc=Utils.GetPixels2(sdate,zoomImg,FechaBaselineStartR);

					int taskRows=Utils.NumberOfRowsForTaskForView(currentTask,CView);
					int rowHeight = 21;

					// Same week-based extra width as Display, capped at 7 weeks.
					int weeks = (FechaBaselineFinishR - FechaBaselineStartR).Days / 7 + 1;
					if (weeks > 7) weeks = 7;
					int imageTaskWidth = Convert.ToInt32(XTotal + zoomImg * weeks + 1);

					// Now, you need to request the image.
					sbBuilder.Append("<tr id='item_"+iByte+"' valign='top' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
					sbBuilder.Append("<td><img src='"+ImagesPath+"pix.gif' width='1' height='"+Utils.HeightPixelsForTask(currentTask,CView)+"' border='0' /></td>");
					sbBuilder.Append("<td width='100%' nowrap='nowrap' class='ReportSText' valign='top' align='left'>");
					sbBuilder.Append("<img src='GenerateTaskBar.aspx?mppfile="+HttpUtility.UrlEncode(mppfile)+(pass != null ? "&pass="+HttpUtility.UrlEncode(pass) : "")+"&ViewName="+Utils.EscapeURL(HttpUtility.UrlEncode(CView.Name))+"&What=GanttTaskMppReader");
					sbBuilder.Append("&Width=" + imageTaskWidth + "&Height=" + (rowHeight*taskRows) + "&taskindex=" + currentTask.UniqueID);
					sbBuilder.Append("&pixelsperday=" + zoomImg);
					sbBuilder.Append("&taskrows=" + taskRows);
					sbBuilder.Append("&rowheight=" + rowHeight);
					sbBuilder.Append("&refdate=" + projectStartDate.ToString());
					sbBuilder.Append("&startdate=" + FechaBaselineStartR);
					sbBuilder.Append("&timestamp=" + DateTime.Now.Ticks);
					// The tooltip comes from GetAltTextForTask with the bData flag.
					sbBuilder.Append("' style='position:relative;left:"+PixelsAcc+";' title=\""+GetAltTextForTask(currentTask,bData)+"\" />");

					// Empty cell builders are created for each task, so the optional third inner
					// row never appears here.
					if(!BarFormat)
					{
						System.Text.StringBuilder sbCompleteC=new System.Text.StringBuilder();
						System.Text.StringBuilder sbCompleteR=new System.Text.StringBuilder();
						System.Text.StringBuilder sbCompleteL=new System.Text.StringBuilder();
						sbCompleteL.Append("</td>");
						sbCompleteC.Append("</td>");
						sbCompleteR.Append("</td>");
						sbBuilder.Append("<table width='100%' height='1' border='0' cellspacing='0' cellpadding='0'>");
						sbBuilder.Append("<tr height='5'>");
						sbBuilder.Append(sbCompleteL.ToString());
						sbBuilder.Append("</tr>");
						sbBuilder.Append("<tr height='5'>");
						sbBuilder.Append(sbCompleteR.ToString());
						sbBuilder.Append("</tr>");
						if(bData && sbCompleteC.Length>0)
						{
							sbBuilder.Append("<tr height='5'>");
							sbBuilder.Append(sbCompleteC.ToString());
							sbBuilder.Append("</tr>");
						}
						sbBuilder.Append("</table></td></tr>\r\n\r\n");
					}
					else
					{
						sbBuilder.Append("</td></tr>\r\n\r\n");
					}
				}

				// Same 50 filler rows as Display when HPP mode is on.
				if(Global.HPPMode)
				{
					//To fill up the screen, add empty rows. 
					for(int t=visibleTasks.Length;t<(visibleTasks.Length+50);t++)
					{
						iByte=t+1;
						int height = 21;
						sbBarHeight.Append((t!=0 ? "," : "")+height);
						sbBarHeightProgressive.Append((t!=0 ? "," : "")+top);
						top+=height;
						sbBuilder.Append("<tr id='item_"+iByte+"' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
						sbBuilder.Append("<td><img src='"+ImagesPath+"pix.gif' width='1' height='21' border='0' /></td><td width='100%'></td></tr>");
					}
				}

				// Plain bracketed lists with no variable names, so the caller can cut them out by
				// their closing brackets.
				sbBarHeight.Append("]");
				sbBarHeightProgressive.Append("]");

				Utils.HtmlForGanttLinks(
					mpp,
					unprintableTasks,
					sdate,
					edate,
					ganttLocations,
					zoomImg,
					pagIndex*pagPage	/* int startlocation */,
					visibleTasks.Length	/* int endlocation */,
					sbBuilder,
					0,	/*	int left */
					CView,
					zoom
					);

				sbBuilder.Append("<script language=\"javascript\">\nvar TASKSINVIEW=" + visibleTasks.Length + "; \nif(window.parent!=null){var w=window.parent;if(w.parent!=null)w=w.parent;if(w.SetPageSizes!=null)w.SetPageSizes('"+HttpUtility.JavaScriptStringEncode(ViewType)+"',"+unprintableTasks.Count+"," + pagIndex + ", " + pagPage + " );}</script>");

				// Heights and tops go first, in this order.
				sbBuilder.Insert(0, sbBarHeightProgressive.ToString());
				// Tops are inserted at 0 first, then heights at 0 in front of them, giving
				// heights, tops, then rows.
				sbBuilder.Insert(0, sbBarHeight.ToString());
			}
			catch(Exception)
			{
			}
			// An exception anywhere above is swallowed, and the HTML built until then is returned.
			return sbBuilder.ToString();
		}

		/// <summary>
		/// Rebuilds the single row for the task with ItemUniqueID, giving it the id item_ followed
		/// by param.RowIndex, using the file, view and pixels per day from session.
		/// </summary>
		[WebMethod]
		public static GridControlPacket RefreshRow(GridControlPacket param)
		{    
			GridControlPacket gcp = new GridControlPacket();
			System.Web.SessionState.HttpSessionState session=HttpContext.Current.Session;

			String mppfile=session["mppfile"] as string;
			String pass=session["pass"] as string;
			MPPFile mpp=session["MPP"] as MPPFile;
			ViewData CView=session["CView"] as ViewData;

			Velvario.ZENBETRO.Mpp.Task task = mpp.getTaskByUniqueID(param.ItemUniqueID);
			int item = param.RowIndex;

			string ImagesPath = "../Images/";
			System.Text.StringBuilder sbBuilder=new System.Text.StringBuilder("");

			// A null task returns just a spacer row sized by HeightPixelsForTask.
			if(task.IsNull)
			{
				sbBuilder.Append("<tr id='item_"+item+"' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
				sbBuilder.Append("<td><img src='"+ImagesPath+"pix.gif' width='1' height='"+Utils.HeightPixelsForTask(task,CView)+"' border='0' /></td><td></td></tr>");
				gcp.Accept=true;
				gcp.InnerHTML = sbBuilder.ToString();	
				return gcp;
			}

			// Read after the null-task check, so null rows do not need PixelsPerDay in session.
			float zoomImg=(float)session["PixelsPerDay"];

			// Display view dates.
			DateTime sdate, edate;
			Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, zoomImg, false);
			Utils.SetTime000(ref sdate);
			Utils.SetTime000(ref edate);
			Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, mpp.ProjectHeader.WeekStartDay);
			int dbBaselineDuration = 0;
			DateTime dtb;
			DateTime dte;
			try
			{
				dtb = (System.DateTime)task.BaselineStart;
				dte = (System.DateTime)task.BaselineFinish;
				System.TimeSpan spans = dte-dtb;
				// As in Display, a throwing cast leaves the duration at 0 so no baseline is drawn.
				dbBaselineDuration=(int)(spans.TotalDays*4800);
			}
			catch
			{
				dtb=System.DateTime.MinValue;
				dte=System.DateTime.MaxValue;
				dbBaselineDuration=0;
			}
			bool bData;
			//Line
			if(dbBaselineDuration>0 && dtb>=sdate && dte<=edate)
			{
				bData=true;
			}
			else
			{
				bData=false;
				dtb=System.DateTime.MinValue;
				dte=System.DateTime.MinValue;
			}

			// Starts from the scheduled dates and widens for baseline and deadline, as the page
			// builders do.
			DateTime FechaBaselineStartR = (DateTime)task.Start;
			DateTime FechaBaselineFinishR = (DateTime)task.Finish;

			//Recalculate Rows
			if(bData)
			{
				if(dtb<FechaBaselineStartR) FechaBaselineStartR = dtb;
				if(dte>FechaBaselineFinishR) FechaBaselineFinishR = dte;
			}
			if(task.Deadline!=null)
			{
				DateTime dtTmp = task.Deadline.Date;
				if(dtTmp.Year > 1)
				{
					if((DateTime)task.Deadline < FechaBaselineStartR) FechaBaselineStartR=(DateTime)task.Deadline;
					if((DateTime)task.Deadline > FechaBaselineFinishR) FechaBaselineFinishR=(DateTime)task.Deadline;
				}
			}

			// Bar text is measured with the project's language and a fresh 1x1 drawing surface.
			task.LeftBarTextLength = task.RightBarTextLength = -1;
			System.Drawing.Bitmap bitmap=new Bitmap(1,1);
			Graphics g = Graphics.FromImage(bitmap);
			task.ComputeBarTextLength(mpp, 
				g, 
				new SizeF(zoomImg, CView.GLayout.BarHeight),
				mpp.OptionsViewDate.Default,
				CView.Name,
				true,
				mpp.Lang, new System.Drawing.Point(100,100),null); 

			//Tratando con el ancho de la/s fechas de inicio/fin de la tarea (de line y de barra)
			FechaBaselineStartR = FechaBaselineStartR.AddDays((-1)*(30+task.LeftBarTextLength)/zoomImg);
			// Clamp to the chart start after the (30 + left text) pixel margin is applied.
			if (sdate > FechaBaselineStartR)FechaBaselineStartR = sdate;

			FechaBaselineFinishR = FechaBaselineFinishR.AddDays((50+task.RightBarTextLength)/zoomImg);
			Utils.SetTime000(ref FechaBaselineStartR);
			Utils.SetTime235959(ref FechaBaselineFinishR);

			// The reference date here is the task's ProjectStart at midnight, not the project
			// header start used by the page builders.
			DateTime projectStart = task.ProjectStart;
			Utils.SetTime000(ref projectStart);
			
			// XTotal and PixelsAcc use the same GetPixels2 scale and sdate origin as Display, so
			// the refreshed row lines up with the others.
			int XTotal=Utils.GetPixels2(FechaBaselineStartR,zoomImg,FechaBaselineFinishR);
			//PixelsAcc:  x position of left border of a task within grid row
			int PixelsAcc=Utils.GetPixels2(sdate,zoomImg,FechaBaselineStartR);
			

			// Now, you need to request the image.
			sbBuilder.Append("<tr id='item_"+item+"' valign='top' onmouseover=\"HighlightRow( this, '#E8e8E8' );\" onmouseout=\"HighlightRow( this, 'transparent' );\" >");
			sbBuilder.Append("<td><img src='"+ImagesPath+"pix.gif' width='1' height='"+Utils.HeightPixelsForTask(task,CView)+"' border='0' /></td>");
			sbBuilder.Append("<td width='100%' nowrap='nowrap' class='ReportSText' valign='top' align='left'>");

			// Convert the data in a group of strings for helping you in the image generation.
			StringBuilder sb = new System.Text.StringBuilder("");
			sb.Append(" "+HttpUtility.HtmlEncode(task.Name));
			int borders = sb.ToString().Length;
			sb.Append("\n Start: " + task.Start.ToString());
			sb.Append(" Duration: " + task.Duration.ToString());
			sb.Append("\n Finish: " + task.Finish.ToString());
			// Same tooltip padding: shortfall from 85 characters, doubled, inserted after the
			// name.
			if (sb.ToString().Length < 85)
			{
				int space = (85 - sb.ToString().Length) * 2;
				sb.Insert(borders, " ", space);
			}
			
			if (bData)
			{
				sb.Append("\n Baseline Start: " + task.BaselineStart.ToString());
				sb.Append(" Baseline Duration: " + task.BaselineDuration.ToString());
				sb.Append("\n Baseline Finish: " + task.BaselineFinish.ToString());
			}
			
			int taskRows=Utils.NumberOfRowsForTaskForView(task,CView);
			
			int rowHeight = 21;
			
			int weeks = (FechaBaselineFinishR - FechaBaselineStartR).Days / 7 + 1;
			if(weeks>7) weeks=7;
			int imageTaskWidth=Convert.ToInt32(XTotal + zoomImg * weeks + 1);
			
			// Same GenerateTaskBar request as the page builders, including pass only when present.
			sbBuilder.Append("<img src='GenerateTaskBar.aspx?mppfile="+HttpUtility.UrlEncode(mppfile)+(pass != null ? "&pass="+HttpUtility.UrlEncode(pass) : "")+"&ViewName="+Utils.EscapeURL(HttpUtility.UrlEncode(CView.Name))+"&What=GanttTaskMppReader&Width=" + imageTaskWidth + "&Height=" + (rowHeight*taskRows) + "&taskindex=" + task.UniqueID);
			sbBuilder.Append("&pixelsperday=" + zoomImg);
			sbBuilder.Append("&taskrows=" + taskRows);
			sbBuilder.Append("&rowheight=" + rowHeight);
			sbBuilder.Append("&refdate=" + projectStart);
			sbBuilder.Append("&startdate=" + FechaBaselineStartR);
			sbBuilder.Append("&timestamp=" + DateTime.Now.Ticks);
			// This image tag ends with ">" rather than "/>".
			sbBuilder.Append("' style='position:relative;left:"+PixelsAcc+";' title=\""+sb.ToString()+"\">");
			
			sbBuilder.Append("</td></tr>\r\n\r\n");
			
			// Accept is set only on paths that reach the end; an exception above propagates out of
			// the web method.
			gcp.InnerHTML = sbBuilder.ToString();	
			gcp.Accept = true;
			
			return gcp;
		}
		
		/// <summary>
		/// Rebuilds the whole task area: the heights and tops arrays first, then a table whose
		/// background is the GetGCBack image and whose TasksHolderBody holds the rows.
		/// </summary>
		[WebMethod]
		public static GridControlPacket RefreshView(GridControlPacket param)
		{    
			string tasks = Display(param);
			// Takes text up to the first "]", the heights array; for example "[21,42][0,21]<tr..."
			// yields "[21,42]".
			string tasksHeightAndTop=tasks.Substring(0,tasks.IndexOf(']')+1);
			tasks=tasks.Substring(tasks.IndexOf(']')+1);
			// The second "]" closes the tops array, so this part holds the tops despite its
			// variable name; everything after it is rows, links and script.
			string links=tasks.Substring(0,tasks.IndexOf(']')+1);
			tasks=tasks.Substring(tasks.IndexOf(']')+1);
			System.Text.StringBuilder sbOut = new System.Text.StringBuilder();
			sbOut.Append(tasksHeightAndTop);
			sbOut.Append(links);
			// The background URL is placed inside double quotes in the table tag.
			sbOut.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" background=\""+GetGCBack(param)+"\" style='background-position: left top;'>");
			sbOut.Append("<tbody id=\"TasksHolderBody\">");
			sbOut.Append(tasks);
			sbOut.Append("</tbody></table>");
			
			GridControlPacket gcp = new GridControlPacket();
			// Row and column indexes are echoed back unchanged so the client can match the reply
			// to its call.
			gcp.RowIndex = param.RowIndex;
			gcp.ColIndex = param.ColIndex;
			gcp.InnerHTML = sbOut.ToString();
			gcp.Accept = true;
			return gcp;
		}

		/// <summary>
		/// Builds the background image URL from the calling request's parameters and the session
		/// file, choosing the view the same way Page_Load does.
		/// </summary>
		private static string GetGCBack(GridControlPacket param)
		{
			System.Web.HttpRequest request=HttpContext.Current.Request;
			System.Web.SessionState.HttpSessionState session=HttpContext.Current.Session;

			// These values are read from the web method call's own request, not from session.
			String mppfile=request["mppfile"];
			String pass=request["pass"];
			MPPFile mpp=session["MPP"] as MPPFile;
			string viewname = request["ViewName"];
			string ViewType = "";
			if (request["ViewType"] != null)ViewType = request["ViewType"];
			ViewData CView;
			if (ViewType == "lower")
			{
				if(session["LowerView"]!=null)
					CView = (ViewData)session["LowerView"];
				else
					CView = mpp.Views[viewname];
			}
			else
			{
				CView = mpp.ActiveViewData;
			}

			mpp.getTaskByUniqueID(param.ItemUniqueID);
			// Pixels per day is computed from this request rather than read from session, so it
			// follows the request's zoom parameters.
			float zoomImg=Utils.PixelsPerDay(request, CView);
			
			// Display view dates.
			DateTime sdate, edate;
			Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, Utils.PixelsPerDay(request, CView), false);
			Utils.SetTime000(ref sdate);
			Utils.SetTime000(ref edate);
			Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, mpp.ProjectHeader.WeekStartDay);
			
			System.Text.StringBuilder sbBuilder = new System.Text.StringBuilder();
			sbBuilder.Append("GenerateImage.aspx?What=GCBackTiers");	
			sbBuilder.Append("&Height=10"); 
			sbBuilder.Append("&DateFrom="); sbBuilder.Append(sdate.ToString());
			// Same width rule as GCBack: 500 plus days times pixels per day, at least 1700.
			sbBuilder.Append("&Width="); sbBuilder.Append(Math.Max(1700, 500 + Convert.ToInt32((edate - sdate).Days * zoomImg)).ToString());
			sbBuilder.Append("&TsSize="); sbBuilder.Append(CView.Timescale.Size);
			sbBuilder.Append("&NumTiers="); sbBuilder.Append(CView.Timescale.Show);
			sbBuilder.Append("&TopUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.TopTier.Units));
			sbBuilder.Append("&TopCount="); sbBuilder.Append(CView.Timescale.TopTier.Count);
			sbBuilder.Append("&MiddleUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.MiddleTier.Units));
			sbBuilder.Append("&MiddleCount="); sbBuilder.Append(CView.Timescale.MiddleTier.Count);
			sbBuilder.Append("&BottomUnits="); sbBuilder.Append(Utils.CharFromUnitsTypes(CView.Timescale.BottomTier.Units));
			sbBuilder.Append("&BottomCount="); sbBuilder.Append(CView.Timescale.BottomTier.Count);
			sbBuilder.Append("&BackColor=255.255.255.255");
			sbBuilder.Append("&PWSD="); sbBuilder.Append(mpp.ProjectHeader.WeekStartDay.ToString());
			sbBuilder.Append("&lng="); sbBuilder.Append(HttpUtility.UrlEncode(request["lng"]));
			sbBuilder.Append("&mppfile="); sbBuilder.Append(HttpUtility.UrlEncode(mppfile));
			sbBuilder.Append((pass != null ? "&pass="+HttpUtility.UrlEncode(pass) : ""));
			// The view name is URL-encoded and then passed through Utils.EscapeSQL.
			sbBuilder.Append("&ViewName="); sbBuilder.Append(Utils.EscapeSQL(HttpUtility.UrlEncode(CView.Name)));

			return sbBuilder.ToString();

		}
		/// <summary>
		/// Returns the header tier images wrapped in a table with id GCHeader, using session
		/// values; Accept is false when building fails.
		/// </summary>
		[WebMethod]
		public static GridControlPacket RefreshTimescale(GridControlPacket param)
		{    
			GridControlPacket gcp = new GridControlPacket();
			System.Web.SessionState.HttpSessionState session=HttpContext.Current.Session;

			String mppfile=session["mppfile"] as string;
			MPPFile mpp=session["MPP"] as MPPFile;
			ViewData CView=session["CView"] as ViewData;
			System.Text.StringBuilder sbTimescale = new System.Text.StringBuilder("");

			// Unboxed outside the try, so a missing PixelsPerDay throws out of the web method.
			float zoomImg=(float)session["PixelsPerDay"];
			// Display view dates.
			DateTime sdate, edate;
			Utils.GetStartAndFinishDatesForTasksInView(out sdate, out edate, CView, CView.Timescale, zoomImg, false);
			Utils.SetTime000(ref sdate);
			Utils.SetTime000(ref edate);
			Utils.CorrectStartAndFinishDates(ref sdate, ref edate, CView.Timescale, mpp.ProjectHeader.WeekStartDay);

// Set HTML Timescale rendering.
			try
			{
				// The number of rows to show is directly controlled by the Timescale.Show field.
				string sHeaderHeight = (CView.Timescale.Show*14).ToString();
				
				// The table height is Show*14, so three tiers give 42 pixels.
				sbTimescale.Append("<table border=\"0\" width=\"100%\" height=\"" + sHeaderHeight + "\" cellpadding=\"0\" cellspacing=\"0\" class=\"GCHeaderText\" id=\"GCHeader\">");

				sbTimescale.Append("<tr><td valign='top' height='"+sHeaderHeight+"' align='left' nowrap='nowrap'>");
				DateTime bucleDate=sdate;
				DateTime endBucleDate=bucleDate;

				// Same splitting as Header: each image covers at most 32000/zoomImg days.
				while(bucleDate<edate)
				{
					endBucleDate=edate;
					TimeSpan d=endBucleDate-bucleDate;
					if (d.TotalDays * zoomImg > 32000)
						endBucleDate = bucleDate.AddDays(Convert.ToInt32(32000 / zoomImg));
					
					sbTimescale.Append("<img src='GenerateImage.aspx?What=GCHeaderTiers");
					sbTimescale.Append("&Height="); sbTimescale.Append(sHeaderHeight);
					sbTimescale.Append("&DateFrom="); sbTimescale.Append(bucleDate.ToString());
					sbTimescale.Append("&Width="); sbTimescale.Append(Math.Max(1200, Convert.ToInt32(d.TotalDays * zoomImg)).ToString());
					sbTimescale.Append("&TsSize="); sbTimescale.Append(CView.Timescale.Size);
					sbTimescale.Append("&NumTiers="); sbTimescale.Append(CView.Timescale.Show);
					sbTimescale.Append("&TopUnits="); sbTimescale.Append(Utils.CharFromUnitsTypes(CView.Timescale.TopTier.Units));
					sbTimescale.Append("&TopCount="); sbTimescale.Append(CView.Timescale.TopTier.Count);
					sbTimescale.Append("&MiddleUnits="); sbTimescale.Append(Utils.CharFromUnitsTypes(CView.Timescale.MiddleTier.Units));
					sbTimescale.Append("&MiddleCount="); sbTimescale.Append(CView.Timescale.MiddleTier.Count);
					sbTimescale.Append("&BottomUnits="); sbTimescale.Append(Utils.CharFromUnitsTypes(CView.Timescale.BottomTier.Units));
					sbTimescale.Append("&BottomCount="); sbTimescale.Append(CView.Timescale.BottomTier.Count);
					sbTimescale.Append("&BackColor=255."+session["header_rgb"].ToString());
					sbTimescale.Append("&PWSD="); sbTimescale.Append(mpp.ProjectHeader.WeekStartDay);
					// The language comes from the project's Lang value rather than a request
					// parameter.
					sbTimescale.Append("&lng="); sbTimescale.Append(mpp.Lang.ToString());
					sbTimescale.Append("&mppfile="); sbTimescale.Append(HttpUtility.UrlEncode(mppfile));
					sbTimescale.Append("&ViewName="); sbTimescale.Append(Utils.EscapeURL(CView.Name));
					sbTimescale.Append("' height='"+sHeaderHeight+"' border='0' ondblclick='SetTimescale();' />");
					bucleDate=endBucleDate;
				}
				sbTimescale.Append("</td>");
				sbTimescale.Append("<td valign=\"top\" align=\"left\" width=\"100%\">&nbsp;</td>");
				sbTimescale.Append("</tr></table>");
				// Accept is set only after the whole table is closed.
				gcp.Accept = true;
			}
			catch(Exception)
			{
				// On failure, InnerHTML below still carries the partial markup, with Accept false.
				gcp.Accept = false;
			}

		// Always assigned, whether or not the build succeeded.
		gcp.InnerHTML = sbTimescale.ToString();
			return gcp;
		}
	}
}
