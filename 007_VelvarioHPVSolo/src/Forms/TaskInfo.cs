/*
 * Shows one task's scheduling data in a read-only, three-tab dialog with General, Advanced and
 * Notes pages. Both constructors go through SharedConstructor, which builds the controls, copies
 * the task's values into text boxes and check boxes, and then localizes the captions. Subproject
 * tasks get a reworked Advanced page that shows the linked project file instead of constraint
 * details. Changing tabs moves AcceptButton to that page's Close button, so Enter closes the
 * dialog from any page.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;


namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Summary description for TaskInfo.
	/// </summary>
	public class TaskInfo :  System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage General;
		private System.Windows.Forms.TabPage Advanced;
		private System.Windows.Forms.TabPage Notes;

		private System.Windows.Forms.GroupBox groupBoxLineCheck;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelGName;
		private System.Windows.Forms.TextBox textBoxGName;
		private System.Windows.Forms.TextBox textBoxGStart;
		private System.Windows.Forms.Label labelGStart;
		private System.Windows.Forms.TextBox textBoxGFinish;
		private System.Windows.Forms.Label labelGFinish;
		private System.Windows.Forms.TextBox textBoxGPriority;
		private System.Windows.Forms.Label labelGPriority;
		private System.Windows.Forms.TextBox textBoxGPercentComplete;
		private System.Windows.Forms.Label labelGPercentComplete;
		private System.Windows.Forms.TextBox textBoxGDuration;
		private System.Windows.Forms.Label labelGDuration;
		private System.Windows.Forms.CheckBox checkBoxGHideBar;
		private System.Windows.Forms.CheckBox checkBoxGRollUp;
		private System.Windows.Forms.GroupBox groupBoxGLineDates;
		private System.Windows.Forms.Label labeGDates;
		private System.Windows.Forms.Button buttonGClose;
		private System.Windows.Forms.TextBox textBoxADuration;
		private System.Windows.Forms.Label labelADuration;
		private System.Windows.Forms.TextBox textBoxAName;
		private System.Windows.Forms.Label labelAlName;
		private System.Windows.Forms.TextBox textBoxNDuration;
		private System.Windows.Forms.TextBox textBoxNName;
		private System.Windows.Forms.Label labelNName;
		private System.Windows.Forms.Button buttonNClose;
		private System.Windows.Forms.RichTextBox richTextBoxNNote;
		private System.Windows.Forms.Label labelNNote;
		private System.Windows.Forms.Label labelAConstrainTask;
		private System.Windows.Forms.GroupBox groupBoxALineConstraint;
		private System.Windows.Forms.GroupBox groupBoxALineConstraintTask;
		private System.Windows.Forms.TextBox textBoxADeadline;
		private System.Windows.Forms.Label labelADeadline;
		private System.Windows.Forms.GroupBox groupBoxALineTask;
		private System.Windows.Forms.TextBox textBoxAConstraintDate;
		private System.Windows.Forms.Label labelAConstraintDate;
		private System.Windows.Forms.TextBox textBoxAConstraintType;
		private System.Windows.Forms.Label labelAConstraintType;
		private System.Windows.Forms.Label labelATaskType;
		private System.Windows.Forms.TextBox textBoxATaskType;
		private System.Windows.Forms.CheckBox checkBoxAMilestone;
		private System.Windows.Forms.TextBox textBoxAWBSCode;
		private System.Windows.Forms.Label labelAWBSCode;
		private System.Windows.Forms.TabControl tabControlTaskInfo;
		private System.Windows.Forms.Button buttonAClose;
		private System.Windows.Forms.Label labelGHide;
		private System.Windows.Forms.Label labelGRollUp;
		private System.Windows.Forms.Label labelAMilestone;
		private System.Windows.Forms.TextBox textBoxACalendar;
		private System.Windows.Forms.Label labelACalendar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Leaves the dialog on the General tab, the designer's initial selection.
		/// </summary>
		public TaskInfo(Task task)
		{
			SharedConstructor(task, false);
		}
		/// <summary>
		/// Passes true to SharedConstructor, so this overload opens on the Notes tab.
		/// </summary>
		public TaskInfo(Task task, bool NotesTab)
		{
			SharedConstructor(task, true);
		}
		/// <summary>
		/// InitializeComponent must run first, because every control field is null until it has
		/// been called.
		/// </summary>
		private void SharedConstructor(Task task, bool NotesTab)
		{
			InitializeComponent();
			// A null task leaves every field empty and returns before SetLanguage, so all captions
			// keep their English designer text.
			if (task.IsNull)
			{
				return;
			}

			// Name and duration are repeated on each tab's header row, so all three copies are
			// filled from the same value.
			textBoxGName.Text = textBoxAName.Text = textBoxNName.Text = task.Name;
			textBoxGDuration.Text = textBoxADuration.Text = textBoxNDuration.Text = task.Duration.ToString(Global.lang);
			textBoxGPercentComplete.Text = task.PercentComplete.ToString();
			textBoxGPriority.Text = task.Priority.ToString();
			textBoxGStart.Text = task.Start.ToString();
			textBoxGFinish.Text = task.Finish.ToString();
			textBoxADeadline.Text = task.Deadline.ToString();
			textBoxAConstraintType.Text = task.ConstraintType.ToString(Global.lang);
			textBoxAConstraintDate.Text = task.ConstraintDate.ToString();
			textBoxATaskType.Text = task.Type.ToString(Global.lang);
			// A task with no calendar of its own shows the localized "none" entry from the
			// language dictionary instead of an empty box.
			textBoxACalendar.Text = task.TaskCalendar != null? task.TaskCalendar.Name : Global.lang.HPVDictionary["kcalendar_none"].ToString();
			textBoxAWBSCode.Text = task.WBS;

			// These check boxes are disabled in InitializeComponent, so they only display the
			// flags and the user cannot change them.
			checkBoxGHideBar.Checked = task.HideBar.Bool;
			checkBoxGRollUp.Checked = task.Rollup.Bool;

			checkBoxAMilestone.Checked = task.Milestone.Bool;

			// Notes are assigned as RTF markup, not plain text, so the rich text box keeps their
			// formatting.
			richTextBoxNNote.Rtf = task.Notes;
			// This runs before SetLanguage. When the language is not "En", SetLanguage afterwards
			// replaces the two label captions that ChangeAdvanced sets here.
			if (task.IsSubproject) ChangeAdvanced(task.SubprojectFile);

			SetLanguage(false);
			// Index 2 is the Notes page, the third page added to the tab control. Setting it
			// raises SelectedIndexChanged, which makes buttonNClose the accept button.
			if(NotesTab)
				this.tabControlTaskInfo.SelectedIndex = 2;
		}

		/// <summary>
		/// Reuses the deadline row to show the subproject file path and hides the constraint, task
		/// type, WBS, milestone and calendar rows along with two separator lines. The label grows
		/// from 96 to 121 pixels and the text box from 136 to 286 pixels, so a longer path fits.
		/// </summary>
		private void ChangeAdvanced(string name)
		{
			labelAConstrainTask.Text = "Source Project";
			labelADeadline.Text = "Link to project:";
			labelADeadline.Width += 25;
			textBoxADeadline.Width += 150;
			textBoxADeadline.Text = name;
			groupBoxALineConstraint.Visible = false;
			labelAConstraintType.Visible = false;
			textBoxAConstraintType.Visible = false;
			labelAConstraintDate.Visible = false;
			textBoxAConstraintDate.Visible = false;
			labelATaskType.Visible = false;
			textBoxATaskType.Visible = false;
			labelAWBSCode.Visible = false;
			textBoxAWBSCode.Visible = false;
			labelAMilestone.Visible = false;
			checkBoxAMilestone.Visible = false;
			groupBoxALineTask.Visible = false;
			labelACalendar.Visible = false;
			textBoxACalendar.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer-held components are released only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlTaskInfo = new System.Windows.Forms.TabControl();
			this.General = new System.Windows.Forms.TabPage();
			this.labelGRollUp = new System.Windows.Forms.Label();
			this.labelGHide = new System.Windows.Forms.Label();
			this.buttonGClose = new System.Windows.Forms.Button();
			this.labeGDates = new System.Windows.Forms.Label();
			this.groupBoxLineCheck = new System.Windows.Forms.GroupBox();
			this.groupBoxGLineDates = new System.Windows.Forms.GroupBox();
			this.checkBoxGRollUp = new System.Windows.Forms.CheckBox();
			this.checkBoxGHideBar = new System.Windows.Forms.CheckBox();
			this.textBoxGDuration = new System.Windows.Forms.TextBox();
			this.labelGDuration = new System.Windows.Forms.Label();
			this.textBoxGPercentComplete = new System.Windows.Forms.TextBox();
			this.labelGPercentComplete = new System.Windows.Forms.Label();
			this.textBoxGPriority = new System.Windows.Forms.TextBox();
			this.labelGPriority = new System.Windows.Forms.Label();
			this.textBoxGFinish = new System.Windows.Forms.TextBox();
			this.labelGFinish = new System.Windows.Forms.Label();
			this.textBoxGStart = new System.Windows.Forms.TextBox();
			this.labelGStart = new System.Windows.Forms.Label();
			this.textBoxGName = new System.Windows.Forms.TextBox();
			this.labelGName = new System.Windows.Forms.Label();
			this.Advanced = new System.Windows.Forms.TabPage();
			this.labelACalendar = new System.Windows.Forms.Label();
			this.textBoxACalendar = new System.Windows.Forms.TextBox();
			this.labelAMilestone = new System.Windows.Forms.Label();
			this.buttonAClose = new System.Windows.Forms.Button();
			this.textBoxAWBSCode = new System.Windows.Forms.TextBox();
			this.labelAWBSCode = new System.Windows.Forms.Label();
			this.checkBoxAMilestone = new System.Windows.Forms.CheckBox();
			this.textBoxATaskType = new System.Windows.Forms.TextBox();
			this.labelATaskType = new System.Windows.Forms.Label();
			this.groupBoxALineConstraintTask = new System.Windows.Forms.GroupBox();
			this.groupBoxALineTask = new System.Windows.Forms.GroupBox();
			this.textBoxAConstraintDate = new System.Windows.Forms.TextBox();
			this.labelAConstraintDate = new System.Windows.Forms.Label();
			this.textBoxAConstraintType = new System.Windows.Forms.TextBox();
			this.labelAConstraintType = new System.Windows.Forms.Label();
			this.labelAConstrainTask = new System.Windows.Forms.Label();
			this.groupBoxALineConstraint = new System.Windows.Forms.GroupBox();
			this.textBoxADeadline = new System.Windows.Forms.TextBox();
			this.labelADeadline = new System.Windows.Forms.Label();
			this.textBoxADuration = new System.Windows.Forms.TextBox();
			this.labelADuration = new System.Windows.Forms.Label();
			this.textBoxAName = new System.Windows.Forms.TextBox();
			this.labelAlName = new System.Windows.Forms.Label();
			this.Notes = new System.Windows.Forms.TabPage();
			this.labelNNote = new System.Windows.Forms.Label();
			this.richTextBoxNNote = new System.Windows.Forms.RichTextBox();
			this.buttonNClose = new System.Windows.Forms.Button();
			this.textBoxNDuration = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxNName = new System.Windows.Forms.TextBox();
			this.labelNName = new System.Windows.Forms.Label();
			this.tabControlTaskInfo.SuspendLayout();
			this.General.SuspendLayout();
			this.Advanced.SuspendLayout();
			this.Notes.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlTaskInfo
			// 
			this.tabControlTaskInfo.Controls.Add(this.General);
			this.tabControlTaskInfo.Controls.Add(this.Advanced);
			this.tabControlTaskInfo.Controls.Add(this.Notes);
			this.tabControlTaskInfo.Location = new System.Drawing.Point(0, 8);
			this.tabControlTaskInfo.Name = "tabControlTaskInfo";
			this.tabControlTaskInfo.SelectedIndex = 0;
			this.tabControlTaskInfo.Size = new System.Drawing.Size(512, 352);
			this.tabControlTaskInfo.TabIndex = 0;
			this.tabControlTaskInfo.SelectedIndexChanged += new System.EventHandler(this.tabControlTaskInfo_SelectedIndexChanged);
			// 
			// General
			// 
			this.General.Controls.Add(this.labelGRollUp);
			this.General.Controls.Add(this.labelGHide);
			this.General.Controls.Add(this.buttonGClose);
			this.General.Controls.Add(this.labeGDates);
			this.General.Controls.Add(this.groupBoxLineCheck);
			this.General.Controls.Add(this.groupBoxGLineDates);
			this.General.Controls.Add(this.checkBoxGRollUp);
			this.General.Controls.Add(this.checkBoxGHideBar);
			this.General.Controls.Add(this.textBoxGDuration);
			this.General.Controls.Add(this.labelGDuration);
			this.General.Controls.Add(this.textBoxGPercentComplete);
			this.General.Controls.Add(this.labelGPercentComplete);
			this.General.Controls.Add(this.textBoxGPriority);
			this.General.Controls.Add(this.labelGPriority);
			this.General.Controls.Add(this.textBoxGFinish);
			this.General.Controls.Add(this.labelGFinish);
			this.General.Controls.Add(this.textBoxGStart);
			this.General.Controls.Add(this.labelGStart);
			this.General.Controls.Add(this.textBoxGName);
			this.General.Controls.Add(this.labelGName);
			this.General.Location = new System.Drawing.Point(4, 22);
			this.General.Name = "General";
			this.General.Size = new System.Drawing.Size(504, 326);
			this.General.TabIndex = 0;
			this.General.Text = "General";
			// 
			// labelGRollUp
			// 
			this.labelGRollUp.Location = new System.Drawing.Point(24, 177);
			this.labelGRollUp.Name = "labelGRollUp";
			this.labelGRollUp.Size = new System.Drawing.Size(240, 14);
			this.labelGRollUp.TabIndex = 7;
			this.labelGRollUp.Text = "Roll up Gantt Bar to Summary";
			// 
			// labelGHide
			// 
			this.labelGHide.Location = new System.Drawing.Point(24, 153);
			this.labelGHide.Name = "labelGHide";
			this.labelGHide.Size = new System.Drawing.Size(240, 14);
			this.labelGHide.TabIndex = 6;
			this.labelGHide.Text = "Hide task bar";
			// 
			// buttonGClose
			// 
			this.buttonGClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonGClose.Location = new System.Drawing.Point(416, 296);
			this.buttonGClose.Name = "buttonGClose";
			this.buttonGClose.Size = new System.Drawing.Size(75, 22);
			this.buttonGClose.TabIndex = 8;
			this.buttonGClose.Text = "Close";
			this.buttonGClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labeGDates
			// 
			this.labeGDates.Location = new System.Drawing.Point(8, 80);
			this.labeGDates.Name = "labeGDates";
			this.labeGDates.Size = new System.Drawing.Size(40, 16);
			this.labeGDates.TabIndex = 17;
			this.labeGDates.Text = "Dates";
			// 
			// groupBoxLineCheck
			// 
			this.groupBoxLineCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxLineCheck.Location = new System.Drawing.Point(8, 136);
			this.groupBoxLineCheck.Name = "groupBoxLineCheck";
			this.groupBoxLineCheck.Size = new System.Drawing.Size(480, 8);
			this.groupBoxLineCheck.TabIndex = 16;
			this.groupBoxLineCheck.TabStop = false;
			// 
			// groupBoxGLineDates
			// 
			this.groupBoxGLineDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGLineDates.Location = new System.Drawing.Point(48, 80);
			this.groupBoxGLineDates.Name = "groupBoxGLineDates";
			this.groupBoxGLineDates.Size = new System.Drawing.Size(440, 8);
			this.groupBoxGLineDates.TabIndex = 15;
			this.groupBoxGLineDates.TabStop = false;
			// 
			// checkBoxGRollUp
			// 
			this.checkBoxGRollUp.BackColor = System.Drawing.SystemColors.Control;
			this.checkBoxGRollUp.Enabled = false;
			this.checkBoxGRollUp.Location = new System.Drawing.Point(8, 176);
			this.checkBoxGRollUp.Name = "checkBoxGRollUp";
			this.checkBoxGRollUp.Size = new System.Drawing.Size(16, 16);
			this.checkBoxGRollUp.TabIndex = 14;
			// 
			// checkBoxGHideBar
			// 
			this.checkBoxGHideBar.BackColor = System.Drawing.SystemColors.Control;
			this.checkBoxGHideBar.Enabled = false;
			this.checkBoxGHideBar.Location = new System.Drawing.Point(8, 152);
			this.checkBoxGHideBar.Name = "checkBoxGHideBar";
			this.checkBoxGHideBar.Size = new System.Drawing.Size(16, 16);
			this.checkBoxGHideBar.TabIndex = 13;
			// 
			// textBoxGDuration
			// 
			this.textBoxGDuration.BackColor = System.Drawing.Color.White;
			this.textBoxGDuration.Location = new System.Drawing.Point(408, 16);
			this.textBoxGDuration.Name = "textBoxGDuration";
			this.textBoxGDuration.ReadOnly = true;
			this.textBoxGDuration.Size = new System.Drawing.Size(80, 20);
			this.textBoxGDuration.TabIndex = 1;
			this.textBoxGDuration.Text = "";
			// 
			// labelGDuration
			// 
			this.labelGDuration.Location = new System.Drawing.Point(256, 19);
			this.labelGDuration.Name = "labelGDuration";
			this.labelGDuration.Size = new System.Drawing.Size(56, 14);
			this.labelGDuration.TabIndex = 10;
			this.labelGDuration.Text = "Duration:";
			// 
			// textBoxGPercentComplete
			// 
			this.textBoxGPercentComplete.BackColor = System.Drawing.Color.White;
			this.textBoxGPercentComplete.Location = new System.Drawing.Point(168, 48);
			this.textBoxGPercentComplete.Name = "textBoxGPercentComplete";
			this.textBoxGPercentComplete.ReadOnly = true;
			this.textBoxGPercentComplete.Size = new System.Drawing.Size(80, 20);
			this.textBoxGPercentComplete.TabIndex = 2;
			this.textBoxGPercentComplete.Text = "";
			// 
			// labelGPercentComplete
			// 
			this.labelGPercentComplete.Location = new System.Drawing.Point(8, 51);
			this.labelGPercentComplete.Name = "labelGPercentComplete";
			this.labelGPercentComplete.Size = new System.Drawing.Size(96, 14);
			this.labelGPercentComplete.TabIndex = 8;
			this.labelGPercentComplete.Text = "Percent complete:";
			// 
			// textBoxGPriority
			// 
			this.textBoxGPriority.BackColor = System.Drawing.Color.White;
			this.textBoxGPriority.Location = new System.Drawing.Point(408, 48);
			this.textBoxGPriority.Name = "textBoxGPriority";
			this.textBoxGPriority.ReadOnly = true;
			this.textBoxGPriority.Size = new System.Drawing.Size(80, 20);
			this.textBoxGPriority.TabIndex = 3;
			this.textBoxGPriority.Text = "";
			// 
			// labelGPriority
			// 
			this.labelGPriority.Location = new System.Drawing.Point(256, 51);
			this.labelGPriority.Name = "labelGPriority";
			this.labelGPriority.Size = new System.Drawing.Size(48, 14);
			this.labelGPriority.TabIndex = 6;
			this.labelGPriority.Text = "Priority:";
			// 
			// textBoxGFinish
			// 
			this.textBoxGFinish.BackColor = System.Drawing.Color.White;
			this.textBoxGFinish.Location = new System.Drawing.Point(344, 104);
			this.textBoxGFinish.Name = "textBoxGFinish";
			this.textBoxGFinish.ReadOnly = true;
			this.textBoxGFinish.Size = new System.Drawing.Size(144, 20);
			this.textBoxGFinish.TabIndex = 5;
			this.textBoxGFinish.Text = "";
			// 
			// labelGFinish
			// 
			this.labelGFinish.Location = new System.Drawing.Point(256, 107);
			this.labelGFinish.Name = "labelGFinish";
			this.labelGFinish.Size = new System.Drawing.Size(48, 14);
			this.labelGFinish.TabIndex = 4;
			this.labelGFinish.Text = "Finish:";
			// 
			// textBoxGStart
			// 
			this.textBoxGStart.BackColor = System.Drawing.Color.White;
			this.textBoxGStart.Location = new System.Drawing.Point(104, 104);
			this.textBoxGStart.Name = "textBoxGStart";
			this.textBoxGStart.ReadOnly = true;
			this.textBoxGStart.Size = new System.Drawing.Size(144, 20);
			this.textBoxGStart.TabIndex = 4;
			this.textBoxGStart.Text = "";
			// 
			// labelGStart
			// 
			this.labelGStart.Location = new System.Drawing.Point(24, 107);
			this.labelGStart.Name = "labelGStart";
			this.labelGStart.Size = new System.Drawing.Size(48, 14);
			this.labelGStart.TabIndex = 2;
			this.labelGStart.Text = "Start:";
			// 
			// textBoxGName
			// 
			this.textBoxGName.BackColor = System.Drawing.Color.White;
			this.textBoxGName.Location = new System.Drawing.Point(48, 16);
			this.textBoxGName.Name = "textBoxGName";
			this.textBoxGName.ReadOnly = true;
			this.textBoxGName.Size = new System.Drawing.Size(200, 20);
			this.textBoxGName.TabIndex = 0;
			this.textBoxGName.Text = "";
			// 
			// labelGName
			// 
			this.labelGName.Location = new System.Drawing.Point(8, 19);
			this.labelGName.Name = "labelGName";
			this.labelGName.Size = new System.Drawing.Size(40, 14);
			this.labelGName.TabIndex = 0;
			this.labelGName.Text = "Name:";
			// 
			// Advanced
			// 
			this.Advanced.Controls.Add(this.labelACalendar);
			this.Advanced.Controls.Add(this.textBoxACalendar);
			this.Advanced.Controls.Add(this.labelAMilestone);
			this.Advanced.Controls.Add(this.buttonAClose);
			this.Advanced.Controls.Add(this.textBoxAWBSCode);
			this.Advanced.Controls.Add(this.labelAWBSCode);
			this.Advanced.Controls.Add(this.checkBoxAMilestone);
			this.Advanced.Controls.Add(this.textBoxATaskType);
			this.Advanced.Controls.Add(this.labelATaskType);
			this.Advanced.Controls.Add(this.groupBoxALineConstraintTask);
			this.Advanced.Controls.Add(this.groupBoxALineTask);
			this.Advanced.Controls.Add(this.textBoxAConstraintDate);
			this.Advanced.Controls.Add(this.labelAConstraintDate);
			this.Advanced.Controls.Add(this.textBoxAConstraintType);
			this.Advanced.Controls.Add(this.labelAConstraintType);
			this.Advanced.Controls.Add(this.labelAConstrainTask);
			this.Advanced.Controls.Add(this.groupBoxALineConstraint);
			this.Advanced.Controls.Add(this.textBoxADeadline);
			this.Advanced.Controls.Add(this.labelADeadline);
			this.Advanced.Controls.Add(this.textBoxADuration);
			this.Advanced.Controls.Add(this.labelADuration);
			this.Advanced.Controls.Add(this.textBoxAName);
			this.Advanced.Controls.Add(this.labelAlName);
			this.Advanced.Location = new System.Drawing.Point(4, 22);
			this.Advanced.Name = "Advanced";
			this.Advanced.Size = new System.Drawing.Size(504, 326);
			this.Advanced.TabIndex = 1;
			this.Advanced.Text = "Advanced";
			// 
			// labelACalendar
			// 
			this.labelACalendar.Location = new System.Drawing.Point(8, 213);
			this.labelACalendar.Name = "labelACalendar";
			this.labelACalendar.Size = new System.Drawing.Size(80, 14);
			this.labelACalendar.TabIndex = 38;
			this.labelACalendar.Text = "Calendar:";
			// 
			// textBoxACalendar
			// 
			this.textBoxACalendar.BackColor = System.Drawing.Color.White;
			this.textBoxACalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxACalendar.Location = new System.Drawing.Point(112, 210);
			this.textBoxACalendar.Name = "textBoxACalendar";
			this.textBoxACalendar.ReadOnly = true;
			this.textBoxACalendar.Size = new System.Drawing.Size(136, 20);
			this.textBoxACalendar.TabIndex = 6;
			this.textBoxACalendar.Text = "";
			// 
			// labelAMilestone
			// 
			this.labelAMilestone.Location = new System.Drawing.Point(24, 272);
			this.labelAMilestone.Name = "labelAMilestone";
			this.labelAMilestone.Size = new System.Drawing.Size(200, 14);
			this.labelAMilestone.TabIndex = 8;
			this.labelAMilestone.Text = "Mark task as milestone";
			// 
			// buttonAClose
			// 
			this.buttonAClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAClose.Location = new System.Drawing.Point(416, 296);
			this.buttonAClose.Name = "buttonAClose";
			this.buttonAClose.Size = new System.Drawing.Size(75, 22);
			this.buttonAClose.TabIndex = 9;
			this.buttonAClose.Text = "Close";
			this.buttonAClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// textBoxAWBSCode
			// 
			this.textBoxAWBSCode.BackColor = System.Drawing.Color.White;
			this.textBoxAWBSCode.Location = new System.Drawing.Point(112, 239);
			this.textBoxAWBSCode.Name = "textBoxAWBSCode";
			this.textBoxAWBSCode.ReadOnly = true;
			this.textBoxAWBSCode.Size = new System.Drawing.Size(136, 20);
			this.textBoxAWBSCode.TabIndex = 7;
			this.textBoxAWBSCode.Text = "";
			// 
			// labelAWBSCode
			// 
			this.labelAWBSCode.Location = new System.Drawing.Point(8, 242);
			this.labelAWBSCode.Name = "labelAWBSCode";
			this.labelAWBSCode.Size = new System.Drawing.Size(80, 14);
			this.labelAWBSCode.TabIndex = 33;
			this.labelAWBSCode.Text = "WBS Code:";
			// 
			// checkBoxAMilestone
			// 
			this.checkBoxAMilestone.BackColor = System.Drawing.SystemColors.Control;
			this.checkBoxAMilestone.Enabled = false;
			this.checkBoxAMilestone.Location = new System.Drawing.Point(8, 271);
			this.checkBoxAMilestone.Name = "checkBoxAMilestone";
			this.checkBoxAMilestone.Size = new System.Drawing.Size(16, 16);
			this.checkBoxAMilestone.TabIndex = 32;
			// 
			// textBoxATaskType
			// 
			this.textBoxATaskType.BackColor = System.Drawing.Color.White;
			this.textBoxATaskType.Location = new System.Drawing.Point(112, 181);
			this.textBoxATaskType.Name = "textBoxATaskType";
			this.textBoxATaskType.ReadOnly = true;
			this.textBoxATaskType.Size = new System.Drawing.Size(136, 20);
			this.textBoxATaskType.TabIndex = 5;
			this.textBoxATaskType.Text = "";
			// 
			// labelATaskType
			// 
			this.labelATaskType.Location = new System.Drawing.Point(8, 184);
			this.labelATaskType.Name = "labelATaskType";
			this.labelATaskType.Size = new System.Drawing.Size(80, 14);
			this.labelATaskType.TabIndex = 30;
			this.labelATaskType.Text = "Task type:";
			// 
			// groupBoxALineConstraintTask
			// 
			this.groupBoxALineConstraintTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxALineConstraintTask.Location = new System.Drawing.Point(168, 56);
			this.groupBoxALineConstraintTask.Name = "groupBoxALineConstraintTask";
			this.groupBoxALineConstraintTask.Size = new System.Drawing.Size(320, 8);
			this.groupBoxALineConstraintTask.TabIndex = 22;
			this.groupBoxALineConstraintTask.TabStop = false;
			// 
			// groupBoxALineTask
			// 
			this.groupBoxALineTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxALineTask.Location = new System.Drawing.Point(8, 160);
			this.groupBoxALineTask.Name = "groupBoxALineTask";
			this.groupBoxALineTask.Size = new System.Drawing.Size(480, 8);
			this.groupBoxALineTask.TabIndex = 29;
			this.groupBoxALineTask.TabStop = false;
			// 
			// textBoxAConstraintDate
			// 
			this.textBoxAConstraintDate.BackColor = System.Drawing.Color.White;
			this.textBoxAConstraintDate.Location = new System.Drawing.Point(352, 133);
			this.textBoxAConstraintDate.Name = "textBoxAConstraintDate";
			this.textBoxAConstraintDate.ReadOnly = true;
			this.textBoxAConstraintDate.Size = new System.Drawing.Size(136, 20);
			this.textBoxAConstraintDate.TabIndex = 4;
			this.textBoxAConstraintDate.Text = "";
			// 
			// labelAConstraintDate
			// 
			this.labelAConstraintDate.Location = new System.Drawing.Point(256, 125);
			this.labelAConstraintDate.Name = "labelAConstraintDate";
			this.labelAConstraintDate.Size = new System.Drawing.Size(96, 37);
			this.labelAConstraintDate.TabIndex = 27;
			this.labelAConstraintDate.Text = "Constraint date:";
			this.labelAConstraintDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAConstraintType
			// 
			this.textBoxAConstraintType.BackColor = System.Drawing.Color.White;
			this.textBoxAConstraintType.Location = new System.Drawing.Point(112, 133);
			this.textBoxAConstraintType.Name = "textBoxAConstraintType";
			this.textBoxAConstraintType.ReadOnly = true;
			this.textBoxAConstraintType.Size = new System.Drawing.Size(136, 20);
			this.textBoxAConstraintType.TabIndex = 3;
			this.textBoxAConstraintType.Text = "";
			// 
			// labelAConstraintType
			// 
			this.labelAConstraintType.Location = new System.Drawing.Point(16, 125);
			this.labelAConstraintType.Name = "labelAConstraintType";
			this.labelAConstraintType.Size = new System.Drawing.Size(104, 37);
			this.labelAConstraintType.TabIndex = 25;
			this.labelAConstraintType.Text = "Constraint type:";
			this.labelAConstraintType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAConstrainTask
			// 
			this.labelAConstrainTask.Location = new System.Drawing.Point(8, 56);
			this.labelAConstrainTask.Name = "labelAConstrainTask";
			this.labelAConstrainTask.Size = new System.Drawing.Size(152, 16);
			this.labelAConstrainTask.TabIndex = 24;
			this.labelAConstrainTask.Text = "Constrain task";
			// 
			// groupBoxALineConstraint
			// 
			this.groupBoxALineConstraint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxALineConstraint.Location = new System.Drawing.Point(24, 112);
			this.groupBoxALineConstraint.Name = "groupBoxALineConstraint";
			this.groupBoxALineConstraint.Size = new System.Drawing.Size(464, 8);
			this.groupBoxALineConstraint.TabIndex = 23;
			this.groupBoxALineConstraint.TabStop = false;
			// 
			// textBoxADeadline
			// 
			this.textBoxADeadline.BackColor = System.Drawing.Color.White;
			this.textBoxADeadline.Location = new System.Drawing.Point(112, 85);
			this.textBoxADeadline.Name = "textBoxADeadline";
			this.textBoxADeadline.ReadOnly = true;
			this.textBoxADeadline.Size = new System.Drawing.Size(136, 20);
			this.textBoxADeadline.TabIndex = 2;
			this.textBoxADeadline.Text = "";
			// 
			// labelADeadline
			// 
			this.labelADeadline.Location = new System.Drawing.Point(16, 83);
			this.labelADeadline.Name = "labelADeadline";
			this.labelADeadline.Size = new System.Drawing.Size(96, 24);
			this.labelADeadline.TabIndex = 18;
			this.labelADeadline.Text = "Deadline:";
			this.labelADeadline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxADuration
			// 
			this.textBoxADuration.BackColor = System.Drawing.Color.White;
			this.textBoxADuration.Location = new System.Drawing.Point(408, 16);
			this.textBoxADuration.Name = "textBoxADuration";
			this.textBoxADuration.ReadOnly = true;
			this.textBoxADuration.Size = new System.Drawing.Size(80, 20);
			this.textBoxADuration.TabIndex = 1;
			this.textBoxADuration.Text = "";
			// 
			// labelADuration
			// 
			this.labelADuration.Location = new System.Drawing.Point(256, 19);
			this.labelADuration.Name = "labelADuration";
			this.labelADuration.Size = new System.Drawing.Size(56, 14);
			this.labelADuration.TabIndex = 14;
			this.labelADuration.Text = "Duration:";
			// 
			// textBoxAName
			// 
			this.textBoxAName.BackColor = System.Drawing.Color.White;
			this.textBoxAName.Location = new System.Drawing.Point(48, 16);
			this.textBoxAName.Name = "textBoxAName";
			this.textBoxAName.ReadOnly = true;
			this.textBoxAName.Size = new System.Drawing.Size(200, 20);
			this.textBoxAName.TabIndex = 0;
			this.textBoxAName.Text = "";
			// 
			// labelAlName
			// 
			this.labelAlName.Location = new System.Drawing.Point(8, 19);
			this.labelAlName.Name = "labelAlName";
			this.labelAlName.Size = new System.Drawing.Size(40, 14);
			this.labelAlName.TabIndex = 12;
			this.labelAlName.Text = "Name:";
			// 
			// Notes
			// 
			this.Notes.Controls.Add(this.labelNNote);
			this.Notes.Controls.Add(this.richTextBoxNNote);
			this.Notes.Controls.Add(this.buttonNClose);
			this.Notes.Controls.Add(this.textBoxNDuration);
			this.Notes.Controls.Add(this.label3);
			this.Notes.Controls.Add(this.textBoxNName);
			this.Notes.Controls.Add(this.labelNName);
			this.Notes.Location = new System.Drawing.Point(4, 22);
			this.Notes.Name = "Notes";
			this.Notes.Size = new System.Drawing.Size(504, 326);
			this.Notes.TabIndex = 2;
			this.Notes.Text = "Notes";
			// 
			// labelNNote
			// 
			this.labelNNote.Location = new System.Drawing.Point(8, 40);
			this.labelNNote.Name = "labelNNote";
			this.labelNNote.Size = new System.Drawing.Size(232, 14);
			this.labelNNote.TabIndex = 21;
			this.labelNNote.Text = "Notes:";
			// 
			// richTextBoxNNote
			// 
			this.richTextBoxNNote.BackColor = System.Drawing.Color.White;
			this.richTextBoxNNote.Location = new System.Drawing.Point(8, 56);
			this.richTextBoxNNote.Name = "richTextBoxNNote";
			this.richTextBoxNNote.ReadOnly = true;
			this.richTextBoxNNote.Size = new System.Drawing.Size(488, 232);
			this.richTextBoxNNote.TabIndex = 2;
			this.richTextBoxNNote.Text = "";
			// 
			// buttonNClose
			// 
			this.buttonNClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonNClose.Location = new System.Drawing.Point(416, 296);
			this.buttonNClose.Name = "buttonNClose";
			this.buttonNClose.Size = new System.Drawing.Size(75, 22);
			this.buttonNClose.TabIndex = 3;
			this.buttonNClose.Text = "Close";
			this.buttonNClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// textBoxNDuration
			// 
			this.textBoxNDuration.BackColor = System.Drawing.Color.White;
			this.textBoxNDuration.Location = new System.Drawing.Point(408, 16);
			this.textBoxNDuration.Name = "textBoxNDuration";
			this.textBoxNDuration.ReadOnly = true;
			this.textBoxNDuration.Size = new System.Drawing.Size(80, 20);
			this.textBoxNDuration.TabIndex = 1;
			this.textBoxNDuration.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(256, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 14);
			this.label3.TabIndex = 14;
			this.label3.Text = "Duration:";
			// 
			// textBoxNName
			// 
			this.textBoxNName.BackColor = System.Drawing.Color.White;
			this.textBoxNName.Location = new System.Drawing.Point(48, 16);
			this.textBoxNName.Name = "textBoxNName";
			this.textBoxNName.ReadOnly = true;
			this.textBoxNName.Size = new System.Drawing.Size(200, 20);
			this.textBoxNName.TabIndex = 0;
			this.textBoxNName.Text = "";
			// 
			// labelNName
			// 
			this.labelNName.Location = new System.Drawing.Point(8, 19);
			this.labelNName.Name = "labelNName";
			this.labelNName.Size = new System.Drawing.Size(40, 14);
			this.labelNName.TabIndex = 12;
			this.labelNName.Text = "Name:";
			// 
			// TaskInfo
			// 
			this.AcceptButton = this.buttonGClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 367);
			this.Controls.Add(this.tabControlTaskInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Task Information";
			this.tabControlTaskInfo.ResumeLayout(false);
			this.General.ResumeLayout(false);
			this.Advanced.ResumeLayout(false);
			this.Notes.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All three Close buttons share this handler. Each button also has DialogResult set to
		/// Cancel, so ShowDialog reports Cancel however the dialog is closed.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// ByPass true forces the dictionary captions for any language. When ByPass is false, they
		/// are applied only when Global.Language is not "En", because the designer text is already
		/// English. For example, ("En", false) skips the lookups, while ("En", true) and ("De",
		/// false) both apply them.
		/// </summary>
		public void SetLanguage(bool ByPass)
		{
			if(ByPass == true || (ByPass == false && Global.Language != "En"))
			{
				this.Text = Global.lang.HPVDictionary["kFRMTaskInfo"].ToString();
				
				// One dictionary key is shared by the three per-tab copies of the Name label, and
				// the Duration and Close keys below are shared the same way.
				labelGName.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Name"].ToString();
				labelAlName.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Name"].ToString();
				labelNName.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Name"].ToString();
				
				labelGDuration.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Duration"].ToString();
				labelADuration.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Duration"].ToString();
				label3.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Duration"].ToString();
				
				labelGStart.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_Start"].ToString();
				labelGFinish.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_Finish"].ToString();
				labeGDates.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_Dates"].ToString();
				labelGPercentComplete.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_PercCompl"].ToString();
				labelGPriority.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_Priority"].ToString();
				labelGHide.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_HideBar"].ToString();
				labelGRollUp.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen_RollUp"].ToString();

				labelAConstrainTask.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_Constr"].ToString();
				labelADeadline.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_Deadline"].ToString();
				labelAConstraintType.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_ConstrType"].ToString();
				labelAConstraintDate.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_ConstrDate"].ToString();
				labelATaskType.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_TaskType"].ToString();
				labelAWBSCode.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_WBS"].ToString();
				labelAMilestone.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_Milestone"].ToString();
				labelACalendar.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv_Calendar"].ToString();

				labelNNote.Text = Global.lang.HPVDictionary["kFRMTaskInfo_Notes_Notes"].ToString();

				// Pages are addressed by position: 0 General, 1 Advanced, 2 Notes, matching the
				// order of Controls.Add in InitializeComponent.
				tabControlTaskInfo.TabPages[0].Text = Global.lang.HPVDictionary["kFRMTaskInfo_Gen"].ToString();
				tabControlTaskInfo.TabPages[1].Text = Global.lang.HPVDictionary["kFRMTaskInfo_Adv"].ToString();
				tabControlTaskInfo.TabPages[2].Text = Global.lang.HPVDictionary["kFRMTaskInfo_Notes"].ToString();

				buttonAClose.Text = Global.lang.HPVDictionary["kFile_Close"].ToString();
				buttonGClose.Text = Global.lang.HPVDictionary["kFile_Close"].ToString();
				buttonNClose.Text = Global.lang.HPVDictionary["kFile_Close"].ToString();
			}
		}

		/// <summary>
		/// Each page has its own Close button at the same position, so the accept button follows
		/// the visible page. An index outside 0 to 2 leaves the current accept button as it is.
		/// </summary>
		private void tabControlTaskInfo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(tabControlTaskInfo.SelectedIndex)
			{
				case 0://General
					this.AcceptButton = this.buttonGClose;
					break;
				case 1://Advanced
					this.AcceptButton = this.buttonAClose;
					break;
				case 2://Notes
					this.AcceptButton = this.buttonNClose;
					break;
			}
		}
	}//END CLASS
}//END NAMESPACE
