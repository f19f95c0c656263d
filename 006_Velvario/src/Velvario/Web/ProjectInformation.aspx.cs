/*
 * Shows a read-only summary of one project's header: start, finish, status and current dates,
 * calendar, priority and scheduling direction. Page_Load opens the file through Utils.OpenMppFile,
 * loads the language, then fills each label with translated text and each text box with a project
 * value. Any exception ends the fill early and is turned into mError by Utils.ErrorHandler.
 */
using System;
using System.Data.Odbc;
using System.Globalization;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Mpp = Velvario.ZENBETRO.Mpp.MPPCentral;
using Model = Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for ProjectInformation.
	/// </summary>
	public class ProjectInformation : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Web Form Elements

		protected System.Web.UI.WebControls.Label lblStartDate;
		protected System.Web.UI.WebControls.TextBox txtStartDate;
		protected System.Web.UI.WebControls.Label lblFinishDate;
		protected System.Web.UI.WebControls.TextBox txtFinishDate;
		protected System.Web.UI.WebControls.Label lblSchedule;
		protected System.Web.UI.WebControls.TextBox txtSchedule;
		protected System.Web.UI.WebControls.Label lblTasksBegin;
		protected System.Web.UI.WebControls.Label lblCurrentDate;
		protected System.Web.UI.WebControls.TextBox txtCurrentDate;
		protected System.Web.UI.WebControls.Label lblStatusDate;
		protected System.Web.UI.WebControls.TextBox txtStatusDate;
		protected System.Web.UI.WebControls.Label lblCalendar;
		protected System.Web.UI.WebControls.TextBox txtCalendar;
		protected System.Web.UI.WebControls.Label lblPriority;
		protected System.Web.UI.WebControls.TextBox txtPriority;
		protected System.Web.UI.HtmlControls.HtmlForm frmProjectInformation;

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

		public Model.MPPFile mpp;
		protected string mError = "";
		protected string mppfile = "";
		/// <summary>
		/// Keeps this English default if loading fails before the caption is built at the end of
		/// Page_Load.
		/// </summary>
		protected string m_ProjInfo = "Project Information";
		public Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();

		#region Web Page Events

		/// <summary>
		/// Handle the page load event
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				mppfile = Request.QueryString["mppfile"];

				// Opening comes before the language load, so if it throws, lang is never loaded
				// and only mError is set.
				mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
				Utils.LoadLanguage(ref lang, this);

				lblStartDate.Text = Utils.LangValue(lang, "kFRMProperties_Startdate");
				txtStartDate.Text = Utils.FormatDate(mpp.ProjectHeader.StartDate, lang);

				lblFinishDate.Text = Utils.LangValue(lang, "kFRMProperties_Finishdate");
				txtFinishDate.Text = Utils.FormatDate(mpp.ProjectHeader.FinishDate, lang);

				lblCurrentDate.Text = Utils.LangValue(lang, "kFRMProperties_Currentdate");
				// The current date is the server clock at request time, not a value stored in the
				// project.
				txtCurrentDate.Text = Utils.FormatDate(System.DateTime.Now, lang);

				lblStatusDate.Text = Utils.LangValue(lang, "kFRMProperties_Statusdate");
				DateTime status = mpp.ProjectHeader.DateStatus;
				txtStatusDate.Text = Utils.FormatDate(status, lang);

				lblCalendar.Text = Utils.LangValue(lang, "kFRMProperties_Calendar");
				txtCalendar.Text = mpp.ProjectHeader.Calendar;
				
				lblPriority.Text = Utils.LangValue(lang, "kFRMProperties_Priority");
                // Priority is taken from the first task in AllTasks; with no tasks the box is left
                // unset.
                if (mpp.AllTasks.Count > 0)
                {
                    txtPriority.Text = ((Model.Task)mpp.AllTasks[0]).Priority.ToString();
                }
				
				lblSchedule.Text = Utils.LangValue(lang, "kFRMProperties_Schedulefrom");
				// StartSoon picks the caption pair: the start and soon texts when true, the finish
				// and late texts when false.
				if (mpp.ProjectHeader.StartSoon == true)
				{
					txtSchedule.Text = Utils.LangValue(lang, "kFRMProperties_Schedulefrom_start");
					lblTasksBegin.Text = Utils.LangValue(lang, "kFRMProperties_Schedulefrom_soon");
				}
				else
				{
					txtSchedule.Text = Utils.LangValue(lang, "kFRMProperties_Schedulefrom_finish");
					lblTasksBegin.Text = Utils.LangValue(lang, "kFRMProperties_Schedulefrom_late");
				}

				// A translated prefix of "Properties for" and ProjectTab "Plan" give "Properties
				// for 'Plan'".
				m_ProjInfo = Utils.LangValueAp(lang, "kFRMProperties_For") + " '" +  mpp.ProjectHeader.ProjectTab + "'";
			}
			catch (Exception ex) 
			{
				// Controls filled before the failure keep their values; later ones stay at their
				// defaults.
				mError = Utils.ErrorHandler("ProjectInformation", "Page_Load", ex);
			}
		}
		#endregion				
	}
}
