/*
 * Prepares the report chooser page. It marks the response as already expired, opens the project
 * file through Utils, takes the file's language, and reads the report number and name from the
 * query string. It then fills ReportsDetails with localized report names, lists the project's
 * resources in ddlResources and seeds the three date inputs. Any exception in these steps is
 * passed to Utils.ErrorHandler, its result is kept in mError, and the later steps are left undone.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Globalization;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for sreports.
	/// </summary>
	public class sreports : System.Web.UI.Page
	{
        protected XmlDocument  xmlDoc;
        protected int ReportID;
        protected string mppfile = "";
        protected string txtProject = "";
        protected string ReportName = "";
        protected string mError = "";
        /// <summary>
        /// The row is the report group and the column is the slot within it; Page_Load fills groups
        /// 1 to 4, and an empty string marks a slot with no report.
        /// </summary>
        protected string[,] ReportsDetails = new string[6, 6];

        protected string sm_chooserep = "Choose Report";
        protected string m_close = "Close";
        protected MPPFile mpp;
        protected DropDownList ddlResources;
        protected Lang lang = new Lang();
        
        protected HtmlInputText txtStartAfter;
        protected HtmlInputText txtStartBefore;
        protected HtmlInputText txtStartBy;
        protected HtmlForm frmSReports;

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

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A value of -1 makes the response expire at once, so the browser asks the server
				// again instead of reusing a cached copy.
				Response.Expires = -1 ;

				this.mppfile = Request.QueryString["mppfile"];
				this.txtProject = HttpUtility.UrlEncode(txtProject);

				mpp = Utils.OpenMppFile(this, ref mError, false, false, out mppfile);
                lang = mpp.Lang;
				// The text "undefined" selects report 1. A missing parameter becomes an empty
				// string, which Convert.ToByte rejects, as it does any value over 255, and the
				// exception goes to the catch below.
				ReportID = Convert.ToByte( ( Request.QueryString["rep"] + "" == "undefined") ? "1" : Request.QueryString["rep"] + "");

				// A supplied name is escaped for use inside a JavaScript string literal;
				// "undefined" falls back to the localized overview title.
				ReportName = ((Request.QueryString["rname"] + "") == "undefined") ? Utils.LangValueAp(lang, "kFRMReports_Overview") : HttpUtility.JavaScriptStringEncode(Request.QueryString["rname"] + "");
				sm_chooserep = Utils.LangValueAp(lang, "kFRMChooseReport");
				m_close = Utils.LangValueAp(lang, "kPrintPreview_Close");

				ReportsDetails[1,0] = Utils.LangValueAp(lang, "kFRMRep_ProjectSummary");
				ReportsDetails[1,1] = Utils.LangValueAp(lang, "kFRMRep_TopLevelTasks");
				ReportsDetails[1,2] = Utils.LangValueAp(lang, "kFRMRep_CriticalTasks");
				ReportsDetails[1,3] = Utils.LangValueAp(lang, "kFRMRep_Milestones");
				ReportsDetails[1,4] = Utils.LangValueAp(lang, "kFRMRep_WorkingDays");
				ReportsDetails[1,5] = "";

				ReportsDetails[2,0] = Utils.LangValueAp(lang, "kFRMRep_UnstartedTasks");
				ReportsDetails[2,1] = Utils.LangValueAp(lang, "kFRMRep_TasksStartingSoon");
				ReportsDetails[2,2] = Utils.LangValueAp(lang, "kFRMRep_TasksInProgress");
				ReportsDetails[2,3] = Utils.LangValueAp(lang, "kFRMRep_CompletedTasks");
				ReportsDetails[2,4] = Utils.LangValueAp(lang, "kFRMRep_ShouldHaveStartedTasks");
				ReportsDetails[2,5] = Utils.LangValueAp(lang, "kFRMRep_SlippingTasks");

				ReportsDetails[3,0] = Utils.LangValueAp(lang, "kFRMRep_BudgetReport");
				ReportsDetails[3,1] = Utils.LangValueAp(lang, "kFRMRep_OverbudgetTasks");
				ReportsDetails[3,2] = Utils.LangValueAp(lang, "kFRMRep_OverbudgetResources");
				ReportsDetails[3,3] = Utils.LangValueAp(lang, "kFRMRep_EarnedValue");
				ReportsDetails[3,4] = "";
				ReportsDetails[3,5] = "";

				ReportsDetails[4,0] = Utils.LangValueAp(lang, "kFRMRep_WhoDoesWhat");
				ReportsDetails[4,1] = Utils.LangValueAp(lang, "kFRMRep_WhoDoesWhatWhen");
				ReportsDetails[4,2] = Utils.LangValueAp(lang, "kFRMRep_ToDoList");
				ReportsDetails[4,3] = Utils.LangValueAp(lang, "kFRMRep_OverallocatedResource");
				ReportsDetails[4,4] = "";
				ReportsDetails[4,5] = "";

                // Null entries in AllResources are skipped, so the dropdown may hold fewer items
                // than the collection.
                foreach (Resource res in this.mpp.AllResources)
                {
                    if (res != null)
                    {
                        ddlResources.Items.Add(res.Name);
                    }
                } 
                
                if(ddlResources.Items.Count>0)
                {
                    ddlResources.SelectedIndex = 0;
                }

                // The inputs start out holding the pattern text itself, for example M/d/yyyy under
                // en-US, and not a date.
                this.txtStartAfter.Value=CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                this.txtStartBefore.Value=CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                this.txtStartBy.Value=CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			}
			catch(Exception ex)
			{
				this.mError = Utils.ErrorHandler("SReports", "Page_Load", ex) ;
			}
		}
		
	}
}
