/*
 * Builds the URL of a printable page and of its header from the page being viewed and the
 * request's options. Page_Load swaps a known view page for its print counterpart, then appends
 * zoom, range, margin, note, sharing and project parameters. It leaves the results in sPage and
 * sHeader.
 */
namespace Velvario.Web
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Drawing.Text;
	using System.Security.Cryptography;
	using System.Data.Odbc;
	using System.Xml.XPath;

	using Model = Velvario.ZENBETRO.Mpp;

	/// <summary>
	///		Summary description for printsystem.
	/// </summary>
	public class printsystem : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{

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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
#endregion

		/// <summary>
		/// Target page URL built by Page_Load; sHeader starts as header.aspx and may gain query
		/// parameters.
		/// </summary>
		protected string sPage;
		protected string sHeader = "header.aspx";

		protected string mppfile;
		protected String txtProject;
		protected String StartBy; 
		protected String StartAfter; 
		protected String StartBefore; 

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string ZoomFlag = "";

			// Request[...] searches query string, form, cookies and server variables. The spage
			// value must be present, since IndexOf is called on it directly.
			sPage = Server.UrlDecode(Request["spage"]);
			// Each view name is checked in turn; a match is rewritten to its print page and sets
			// ZoomFlag to "&ps=y". For example "/TasksView.aspx?id=3" becomes
			// "/TaskSheetPrint.aspx?id=3". A page that matches none keeps its name and an empty
			// ZoomFlag.
			if (sPage.IndexOf("/TrackingGantt.aspx?") >= 0)
			{
				sPage = sPage.Replace("/TrackingGantt.aspx?", "/GanttChartPrint.aspx?");
				ZoomFlag = "&ps=y";
				// Only the Gantt print gets r, s and f, copied as given; an absent value still
				// appends its key with nothing after it, such as "&r=".
				sPage = sPage + "&r=" + Request["r"] + "&s=" + Request["s"] + "&f=" + Request["f"];
			}
			if (sPage.IndexOf("/NetworkDiagramView.aspx?") >= 0)
			{
				sPage = sPage.Replace("/NetworkDiagramView.aspx?", "/NetworkDiagramPrint.aspx?");
				ZoomFlag = "&ps=y";
			}
			if (sPage.IndexOf("/TasksView.aspx?") >= 0)
			{
				sPage = sPage.Replace("/TasksView.aspx?", "/TaskSheetPrint.aspx?");
				ZoomFlag = "&ps=y";
			}
			if (sPage.IndexOf("/ResourceSheetView.aspx?") >= 0)
			{
				sPage = sPage.Replace("/ResourceSheetView.aspx?", "/ResourceSheetPrint.aspx?");
				ZoomFlag = "&ps=y";
			}
			if (sPage.IndexOf("/ResourceGraphView.aspx?") >= 0)
			{
				sPage = sPage.Replace("/ResourceGraphView.aspx?", "/ResourceGraphPrint.aspx?");
				ZoomFlag = "&ps=y";
			}
			// Ensures a '?' exists so every later parameter can start with '&'; "Report.aspx"
			// becomes "Report.aspx?a=1".
			sPage = sPage + ((sPage.IndexOf("?") == -1) ? "?a=1" : "");
			sPage = sPage + ((Request.QueryString["Zoom2"] != null) ? "&Zoom2=" + Request.QueryString["Zoom2"] : "");

			// Ranges are passed on only as complete pairs; a lone From or To is dropped.
			if (Request.QueryString["TaskRangeFrom"] != null && Request.QueryString["TaskRangeTo"] != null)
			{
				sPage = sPage + "&TaskRangeFrom=" + Request.QueryString["TaskRangeFrom"];
				sPage = sPage + "&TaskRangeTo=" + Request.QueryString["TaskRangeTo"];
			}
			if (Request.QueryString["DateRangeFrom"] != null && Request.QueryString["DateRangeTo"] != null)
			{
				sPage = sPage + "&DateRangeFrom=" + Request.QueryString["DateRangeFrom"];
				sPage = sPage + "&DateRangeTo=" + Request.QueryString["DateRangeTo"];
			}

			if (Request.QueryString["MarginsUnit"] != null)
			{
				sPage = sPage + "&MarginsUnit=" + Request.QueryString["MarginsUnit"];
			}

			if (Request.QueryString["TaskNotes"] != null)
			{
				sPage = sPage + "&TaskNotes=" + Request.QueryString["TaskNotes"];
			}
			if (Request.QueryString["ShareView"] != null)
			{
				sPage = sPage + "&ShareView=" + Request.QueryString["ShareView"];
			}
			if (Request.QueryString["OSL"] != null)
			{
				sPage = sPage + "&OSL=" + Request.QueryString["OSL"];
			}

			mppfile = Request["mppfile"];
			txtProject = Request["txtProject"];
			StartBy = Request["StartBy"];
			StartAfter = Request["StartAfter"];
            StartBefore = Request["StartBefore"];
			
            // These values are URL-encoded and skipped when missing, empty or the literal text
            // "undefined".
            if (mppfile != "" && mppfile != "undefined" && mppfile != null)
            {
                sPage = sPage + "&mppfile=" + Server.UrlEncode(mppfile);
            }

			if (txtProject != "" && txtProject != "undefined" && txtProject != null)
			{
				sPage = sPage + "&txtProject=" + Server.UrlEncode(txtProject);
			}

			if (StartBy != "" && StartBy != "undefined" && StartBy != null)
			{
				sPage = sPage + "&StartBy=" + Server.UrlEncode(StartBy);
			}

			if (StartAfter != "" && StartAfter != "undefined" && StartAfter != null)
			{
				sPage = sPage + "&StartAfter=" + Server.UrlEncode(StartAfter);
			}
			
            if (StartBefore != "" && StartBefore != "undefined" && StartBefore != null)
            {
                sPage = sPage + "&StartBefore=" + Server.UrlEncode(StartBefore);
            }

            // Every rewritten page name contains "Print.aspx", so when ZoomFlag is set the header
            // becomes "header.aspx?wait=true&ps=y". A page without that text leaves ZoomFlag empty
            // and the header as plain "header.aspx".
            if (sPage.IndexOf("Print.aspx") != -1)
            {
                sHeader = sHeader + "?wait=true";
            }
            sHeader = sHeader + ZoomFlag;
		}

	}
}
