using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Table = System.Web.UI.WebControls.Table;

namespace Velvario.Web
{
	/// <summary>
	/// Project > Task Information and a view's double-click (OpenTaskInfo): the fields of one task
	/// (query TaskUniqueID) on the General, Predecessors, Resources, Advanced and Notes tabs
	/// (query tab, 1 to 6), read-only as the viewer shows them. The page's markup is
	/// TaskInformation.aspx; its controls are those of the generated ASP.taskinformation_aspx.
	/// </summary>
	public class TaskInformation : System.Web.UI.Page
	{
		protected ScriptManager PageScriptManager;
		protected Label lblTabGeneral, lblTabPredecessors, lblTabResources, lblTabAdvanced, lblTabNotes, lblTabCustom;
		protected Label lblName, lblDuration, lblPercent, lblPriority, lblDates, lblStart, lblFinish;
		protected Label lblNameP, lblDurationP, lblPredecessors, lblNameR, lblDurationR, lblRessources;
		protected Label lblNameA, lblDurationA, lblConstrain, lblDeadline, lblType, lblDate, lblTask, lblCalendar, lblWBS;
		protected Label lblNameN, lblDurationN, lblNotes, lblNameC, lblDurationC, lblCustom;
		protected TextBox txtName, txtDuration, txtPercent, txtPriority, txtStart, txtFinish;
		protected TextBox txtNameP, txtDurationP, txtNameR, txtDurationR, txtNameA, txtDurationA;
		protected TextBox txtDeadline, txtType, txtDate, txtTask, txtCalendar, txtWBS;
		protected TextBox txtNameN, txtDurationN, txtNotes, txtNameC, txtDurationC, txtTab;
		protected CheckBox chkEstimated, chkHide, chkRollup, chkEstimatedP, chkEstimatedR, chkEstimatedA, chkMilestone, chkEstimatedN, chkEstimatedC;
		protected TableHeaderCell tblID, tblName, tblPType, tblLag, tblResource, tblAssignment, tblUnits, tblCost, tblField, tblValue;
		protected Table tblPredeccesors, tblResources, tblCustom;
		protected Button btnOK, btnCancel;
		protected HtmlForm frmTaskInformation;

		protected string Title = "";
		protected string TabIndex = "1";
		protected int TaskUniqueId;
		protected string mError = "";
		protected string mppfile = "";
		private Lang lang;
		private MPPFile mpp;

		protected void Page_Load(object sender, EventArgs e)
		{
			try
			{
				Utils.LoadLanguage(ref lang, this);
				mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
				// A missing TaskUniqueID converts to 0. A non-numeric one throws and lands in the
				// catch below.
				TaskUniqueId = Convert.ToInt32(Request.QueryString["TaskUniqueID"]);
				if (Request.QueryString["tab"] != null)
					TabIndex = Convert.ToInt32(Request.QueryString["tab"]).ToString();
				Title = lang.ValueForKey("kFRMTaskInfo");
				Task task = mpp.getTaskByUniqueID(TaskUniqueId);
				// the name and duration head every tab
				foreach (TextBox name in new[] { txtName, txtNameP, txtNameR, txtNameA, txtNameN, txtNameC })
					name.Text = task.Name;
				foreach (TextBox duration in new[] { txtDuration, txtDurationP, txtDurationR, txtDurationA, txtDurationN, txtDurationC })
					duration.Text = task.Duration != null ? task.Duration.ToString(lang) : "";
				foreach (CheckBox estimated in new[] { chkEstimated, chkEstimatedP, chkEstimatedR, chkEstimatedA, chkEstimatedN, chkEstimatedC })
					estimated.Checked = task.Estimated != null && task.Estimated.Bool;
				txtPercent.Text = task.PercentComplete != null ? task.PercentComplete.ToString() : "";
				txtPriority.Text = task.Priority.ToString();
				txtStart.Text = Date(task.Start);
				txtFinish.Text = Date(task.Finish);
				chkHide.Checked = task.HideBar != null && task.HideBar.Bool;
				chkRollup.Checked = task.Rollup != null && task.Rollup.Bool;
				if (task.Predecessors != null)
					foreach (MPPRelation relation in task.Predecessors)
						Row(tblPredeccesors, relation.RelTask.ID.ToString(), relation.RelTask.Name, relation.FullTypeString, relation.Duration != null ? relation.Duration.ToString(lang) : "");
				// the file's placeholder assignments (resource unique ID 0) are no resource's
				if (task.ResourceAssignments != null)
					foreach (ResourceAssignment assignment in task.ResourceAssignments)
						if (assignment.ResourceUniqueID > 0)
							Row(tblResources, assignment.ResourceName, "", assignment.Units != null ? assignment.Units.ToString() : "", assignment.Cost != null ? assignment.Cost.ToString() : "");
				txtDeadline.Text = Date(task.Deadline);
				txtType.Text = task.ConstraintType != null ? task.ConstraintType.ToString(lang) : "";
				txtDate.Text = Date(task.ConstraintDate);
				txtTask.Text = task.Type != null ? task.Type.ToString() : "";
				txtCalendar.Text = task.TaskCalendar != null ? task.TaskCalendar.Name : "";
				txtWBS.Text = task.WBS;
				chkMilestone.Checked = task.Milestone != null && task.Milestone.Bool;
				txtNotes.Text = task.NotesText;
			}
			catch (Exception ex)
			{
				// Fields filled before the failure keep their values; the message goes to mError.
				mError = Utils.ErrorHandler("TaskInformation", "Page_Load", ex);
			}
		}

		string Date(MPPDate date)
		{
			// A missing or invalid date shows the language's "not available" text. A valid one
			// uses the file's default view date format.
			return date != null && date.IsValid() ? date.ToString(mpp.OptionsViewDate.Default) : lang.ValueForKey("kDate_NotAvailable");
		}

		/// <summary>
		/// One row with one cell per text, in argument order. Each text is HTML-encoded because
		/// cell.Text is rendered as is.
		/// </summary>
		static void Row(Table table, params string[] cells)
		{
			TableRow row = new TableRow();
			foreach (string text in cells)
			{
				TableCell cell = new TableCell();
				cell.Text = System.Web.HttpUtility.HtmlEncode(text);
				row.Cells.Add(cell);
			}
			table.Rows.Add(row);
		}

		/// <summary>The dialog's background: the colour of the session's theme.</summary>
		protected string GetBackGroundColor()
		{
			return "#" + Session["menu_backcolor"];
		}
	}
}
