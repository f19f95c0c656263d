/*
 * Shows one resource assignment from a project file as read-only text in three tabs: general,
 * tracking and notes. Page_Load loads the language and opens the project file through
 * Utils.OpenMppFile. It then finds the assignment whose unique ID is in the AssignmentUniqueID
 * query value and keeps the raw tab query value in TabIndex. SetLanguage fills the captions, and
 * SetGeneral, SetTracking and SetNotes copy assignment and resource values into each tab's text
 * boxes. Any exception in this chain is caught and turned into the mError text, and the fill steps
 * after the failing one do not run.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;
using System.Drawing.Imaging;
using Velvario.ZENBETRO.Mpp;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velvario.PrintEngine;
using System.Web.UI.HtmlControls;
using System.Web;
using Velvario.Web;

namespace Velvario.Web
{
	public class AssignmentInformation : System.Web.UI.Page
	{
		/// <summary>
		/// After Page_Load, mpp and mFile refer to the same opened project file; mFile is the one
		/// passed to MPPPercent.
		/// </summary>
		protected MPPFile mpp;
		protected MPPFile mFile;
		private Lang lang;
		protected ResourceAssignment mAssignment;
		protected string Title = "";
		protected string mppfile = "";
		/// <summary>
		/// Receives error text from Utils.OpenMppFile by reference, or from Utils.ErrorHandler when
		/// Page_Load throws.
		/// </summary>
		protected string mError = "";
		protected string Notes = "";
		protected string Name = "";
		/// <summary>
		/// Raw value of the tab query parameter, kept as text and not parsed here.
		/// </summary>
		protected string TabIndex = "";
		protected System.Web.UI.WebControls.Label lblTabGeneral;
		protected System.Web.UI.WebControls.Label lblTabTracking;
		protected System.Web.UI.WebControls.Label lblTabNotes;
		
		protected Label lblTask;
		protected TextBox txtTask;
		protected Label lblResource;
		protected TextBox txtResource;
		protected Label lblWork;
		protected TextBox txtWork;
		protected Label lblUnits;
		protected TextBox txtUnits;
		protected Label lblContour;
		protected TextBox txtContour;
		protected Label lblStart;
		protected TextBox txtStart;
		protected Label lblBooking;
		protected TextBox txtBooking;
		protected Label lblFinish;
		protected TextBox txtFinish;
		protected Label lblCost;
		protected TextBox txtCost;
		protected Label lblRate;
		protected TextBox txtRate;
		protected Label lblOwner;
		protected TextBox txtOwner;

		protected Label lblTaskT;
		protected TextBox txtTaskT;
		protected Label lblResourceT;
		protected TextBox txtResourceT;
		protected Label lblWorkT;
		protected TextBox txtWorkT;
		protected Label lblPercent;
		protected TextBox txtPercent;
		protected Label lblActual;
		protected TextBox txtActual;
		protected Label lblRemaining;
		protected TextBox txtRemaining;
		protected Label lblAStart;
		protected TextBox txtAStart;
		protected Label lblAFinish;
		protected TextBox txtAFinish;
		protected Label lblACost;
		protected TextBox txtACost;
		protected Label lblRateT;
		protected TextBox txtRateT;

		protected Label lblTaskN;
		protected TextBox txtTaskN;
		protected Label lblResourceN;
		protected TextBox txtResourceN;
		protected Label lblNotes;
		protected TextBox txtNotes;

		protected TextBox txtTab;
		protected Button btnOK;
		protected HtmlForm frmAssignmentInformation;
        

		//-----------------------------------------------------------------------------------------
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				Utils.LoadLanguage(ref lang, this);
				mppfile = Request.QueryString["mppfile"];
				// The out parameter replaces the query-string value just stored in mppfile with
				// the name the helper returns.
				mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
				mFile = mpp;
				// Convert.ToInt32 turns a missing query value into 0, and text that is not a
				// number throws FormatException, which the catch below handles.
				mAssignment = mpp.getAssignmentByUniqueID(Convert.ToInt32(Request.QueryString["AssignmentUniqueID"]));
				TabIndex = Request.QueryString["tab"];
				// SetLanguage runs first so that lang is loaded, and the three fill methods all
				// read mAssignment, so they must follow the lookup above.
				SetLanguage();
				SetGeneral();
				SetTracking();
				SetNotes();
			}
			catch (System.Exception ex)
			{
				mError = Utils.ErrorHandler("TaskInformation", "Page_Load", ex);
			}
		}
		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit, which raises the page's Init event.
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
		}
		//-----------------------------------------------------------------------------------------
		protected void SetLanguage()
		{
			// Captions are set only on the first request; on postbacks this method sets no text.
			if (!IsPostBack)
			{
				Title = lang.ValueForKey("kFRMAssignmentInfo");
				lblTabGeneral.Text = lang.ValueForKey("kFRMTaskInfo_Gen");
				lblTabTracking.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking");
				lblTabNotes.Text = lang.ValueForKey("kFRMTaskInfo_Notes");
				lblOwner.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Owner");
				lblBooking.Text = lang.ValueForKey("kFRMResourceInfo_Gen_Booking");
				lblCost.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Cost");
				lblRate.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Rate");
				lblFinish.Text = lang.ValueForKey("kFRMTaskInfo_Gen_Finish");
				lblResource.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Resource");
				lblStart.Text = lang.ValueForKey("kFRMTaskInfo_Gen_Start");
				lblTask.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Task");
				lblUnits.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Units");
				lblWork.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Work");
				lblContour.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Contour");
				lblACost.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking_ActualCost");
				lblAFinish.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking_ActualFinish");
				lblAStart.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking_ActualStart");
				lblActual.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking_ActualWork");
				// The tracking and notes tabs reuse the general tab's keys for their rate,
				// resource, task and work captions.
				lblRateT.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Rate");
				lblRemaining.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking_RemainingWork");
				lblResourceT.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Resource");
				lblTaskT.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Task");
				lblWorkT.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Work");
				lblPercent.Text = lang.ValueForKey("kFRMAssignmentInfo_Tracking_PercentWork");
				lblTaskN.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Task");
				lblResourceN.Text = lang.ValueForKey("kFRMAssignmentInfo_Gen_Resource");
				lblNotes.Text = lang.ValueForKey("kFRMTaskInfo_Notes_Notes");
				btnOK.Text = lang.ValueForKey("kOK_na");
			}
		}
		//-----------------------------------------------------------------------------------------
		protected void SetGeneral()
		{
			txtOwner.Text = "";
			// A null booking type is shown as an empty box instead of calling ToString on it.
			txtBooking.Text = mAssignment.Resource.BookingType == null ? "" : mAssignment.Resource.BookingType.ToString();
			txtCost.Text = mAssignment.Cost.ToString();
			// The rate box shows the resource's cost rate table as text; the tracking tab repeats
			// the same value.
			txtRate.Text = mAssignment.Resource.CostRateTable.ToString();
			txtFinish.Text = mAssignment.Finish.ToString();
			txtResource.Text = mAssignment.ResourceName;
			txtStart.Text = mAssignment.Start.ToString();
			txtTask.Text = mAssignment.TaskName;
			txtUnits.Text = mAssignment.Units.ToString();
			txtWork.Text = mAssignment.Work.ToString();
			txtContour.Text = mAssignment.WorkContour.ToString();
		}
		//-----------------------------------------------------------------------------------------
		protected void SetTracking()
		{

			txtACost.Text = mAssignment.ActualCost.ToString();
			// A null actual finish or start date is shown as the localized text for key
			// kDate_NotAvailable, so this must run after lang is loaded.
			txtAFinish.Text = mAssignment.ActualFinish == null ? lang.ValueForKey("kDate_NotAvailable") : mAssignment.ActualFinish.ToString();
			txtAStart.Text = mAssignment.ActualStart == null ? lang.ValueForKey("kDate_NotAvailable") : mAssignment.ActualStart.ToString();
			txtActual.Text = mAssignment.ActualWork.ToString();
			txtRateT.Text = mAssignment.Resource.CostRateTable.ToString();
			txtRemaining.Text = "";
			txtResourceT.Text = mAssignment.ResourceName;
			txtTaskT.Text = mAssignment.TaskName;
			txtWorkT.Text = mAssignment.Work.ToString();
			// Percent complete is 100 times actual work over planned work, with zero planned work
			// giving 0 so that there is no division by zero. For example, planned work 40 and
			// actual work 10 give 100 * 10 / 40 = 25. The result and mFile go to MPPPercent, whose
			// ToString gives the box text.
			txtPercent.Text = new MPPPercent(mFile, mAssignment.Work.Work == 0 ? 0 : 100 * mAssignment.ActualWork.Work / mAssignment.Work.Work).ToString();
		}
		//-----------------------------------------------------------------------------------------
		protected void SetNotes()
		{
			// Notes text, task name and resource name are copied straight from the assignment
			// without formatting.
			txtNotes.Text = mAssignment.NotesText;
			txtTaskN.Text = mAssignment.TaskName;
			txtResourceN.Text = mAssignment.ResourceName;
		}
		//-----------------------------------------------------------------------------------------
		protected new System.Web.Profile.DefaultProfile Profile
		{
			// Typed view of Context.Profile; the cast throws InvalidCastException if the profile
			// is of another type.
			get
			{
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		//-----------------------------------------------------------------------------------------
		protected new ASP.global_asax ApplicationInstance
		{
			// Typed view of Context.ApplicationInstance, cast to the site's global application
			// class.
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		} 
	}
}
