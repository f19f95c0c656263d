/*
 * A read-only dialog that shows one project header's dates, calendar, priority and scheduling
 * direction. The constructor fills each box from the header, formatting dates through the
 * application's shared date options and open file. It keeps the tab name and the StartSoon flag in
 * fields, then calls SetLanguage(false). That call reads those fields, so they must be assigned
 * before it runs. SetLanguage replaces the English texts with dictionary strings when the language
 * is not "En", or whenever it is called with true.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;


namespace Velvario.HPV_Solo.Forms
{
	public class ProjectInfo : System.Windows.Forms.Form
	{
		#region Class Declaration & Var

		/// <summary>
		/// Copy of the header's StartSoon flag, kept so SetLanguage can pick the translated
		/// schedule texts again on a later call without the header.
		/// </summary>
		private	bool	mSoon = true;
		/// <summary>
		/// Tab name wrapped as space, quote, name, quote; SetLanguage appends it to the translated
		/// title prefix.
		/// </summary>
		private string	mName = "";
		private System.Windows.Forms.Label labelStartDate;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelScheduleFrom;
		private System.Windows.Forms.Label labelCalendar;
		private System.Windows.Forms.Label labelStatusDate;
		private System.Windows.Forms.Label labelCurrentDate;
		private System.Windows.Forms.Label labelFinishDate;
		private System.Windows.Forms.Label labelPriority;
		private System.Windows.Forms.Label labelTasks;
		private System.Windows.Forms.TextBox textBoxStart;
		private System.Windows.Forms.TextBox textBoxFinish;
		private System.Windows.Forms.TextBox textBoxSchedule;
		private System.Windows.Forms.TextBox textBoxCurrent;
		private System.Windows.Forms.TextBox textBoxStatus;
		private System.Windows.Forms.TextBox textBoxCalendar;
		private System.Windows.Forms.TextBox textBoxPriority;
		private System.ComponentModel.Container components = null;

		#endregion


		#region Constructor

		public ProjectInfo(ProjectHeader mProjectHeader)
		{
			InitializeComponent();
			
			// Each date goes through the shared date options together with the currently open
			// file, so these boxes use the same date settings as the rest of the application.
			textBoxStart.Text = Global.app.OptionsViewDate.GetDefaultDate(mProjectHeader.StartDate, Global.app.mFile);

			textBoxFinish.Text = Global.app.OptionsViewDate.GetDefaultDate(mProjectHeader.FinishDate, Global.app.mFile);

			textBoxCurrent.Text = Global.app.OptionsViewDate.GetDefaultDate(mProjectHeader.CurrentDate, Global.app.mFile);

			textBoxStatus.Text = Global.app.OptionsViewDate.GetDefaultDate(mProjectHeader.DateStatus, Global.app.mFile);
			
			textBoxCalendar.Text =  mProjectHeader.Calendar ;

			textBoxPriority.Text = mProjectHeader.Priority.ToString();

			// StartSoon true means scheduling from the start date; false means scheduling from the
			// finish date, with tasks placed as late as possible.
			if	(mProjectHeader.StartSoon)
			{
				textBoxSchedule.Text = "Project Start Date";
				labelTasks.Text = "All tasks begin as soon as posibble.";
			}
			else
			{
				textBoxSchedule.Text = "Project Finish Date";
				labelTasks.Text = "All tasks begin as late as posibble.";
			}
			// The designer sets the title to "Project Information For", so a tab named Plan A
			// gives "Project Information For 'Plan A'".
			this.Text = this.Text + " '" + mProjectHeader.ProjectTab + "'";
			mName = " '" + mProjectHeader.ProjectTab + "'";
			mSoon = mProjectHeader.StartSoon;
			// Gives the Close button initial focus, so Enter closes the dialog at once.
			buttonOK.Select();
			// Must stay after the mName and mSoon assignments, because SetLanguage reads both.
			SetLanguage(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelStartDate = new System.Windows.Forms.Label();
			this.labelScheduleFrom = new System.Windows.Forms.Label();
			this.labelCalendar = new System.Windows.Forms.Label();
			this.labelStatusDate = new System.Windows.Forms.Label();
			this.labelCurrentDate = new System.Windows.Forms.Label();
			this.labelFinishDate = new System.Windows.Forms.Label();
			this.labelPriority = new System.Windows.Forms.Label();
			this.labelTasks = new System.Windows.Forms.Label();
			this.textBoxStart = new System.Windows.Forms.TextBox();
			this.textBoxFinish = new System.Windows.Forms.TextBox();
			this.textBoxSchedule = new System.Windows.Forms.TextBox();
			this.textBoxCurrent = new System.Windows.Forms.TextBox();
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.textBoxCalendar = new System.Windows.Forms.TextBox();
			this.textBoxPriority = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStartDate
			// 
			this.labelStartDate.Location = new System.Drawing.Point(8, 16);
			this.labelStartDate.Name = "labelStartDate";
			this.labelStartDate.Size = new System.Drawing.Size(120, 20);
			this.labelStartDate.TabIndex = 0;
			this.labelStartDate.Text = "Start date:";
			this.labelStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelScheduleFrom
			// 
			this.labelScheduleFrom.Location = new System.Drawing.Point(8, 64);
			this.labelScheduleFrom.Name = "labelScheduleFrom";
			this.labelScheduleFrom.Size = new System.Drawing.Size(120, 20);
			this.labelScheduleFrom.TabIndex = 1;
			this.labelScheduleFrom.Text = "Schedule from:";
			this.labelScheduleFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCalendar
			// 
			this.labelCalendar.Location = new System.Drawing.Point(320, 64);
			this.labelCalendar.Name = "labelCalendar";
			this.labelCalendar.Size = new System.Drawing.Size(100, 20);
			this.labelCalendar.TabIndex = 2;
			this.labelCalendar.Text = "Calendar:";
			this.labelCalendar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelStatusDate
			// 
			this.labelStatusDate.Location = new System.Drawing.Point(320, 40);
			this.labelStatusDate.Name = "labelStatusDate";
			this.labelStatusDate.Size = new System.Drawing.Size(100, 20);
			this.labelStatusDate.TabIndex = 3;
			this.labelStatusDate.Text = "Status date:";
			this.labelStatusDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCurrentDate
			// 
			this.labelCurrentDate.Location = new System.Drawing.Point(320, 16);
			this.labelCurrentDate.Name = "labelCurrentDate";
			this.labelCurrentDate.Size = new System.Drawing.Size(100, 20);
			this.labelCurrentDate.TabIndex = 4;
			this.labelCurrentDate.Text = "Current date:";
			this.labelCurrentDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFinishDate
			// 
			this.labelFinishDate.Location = new System.Drawing.Point(8, 40);
			this.labelFinishDate.Name = "labelFinishDate";
			this.labelFinishDate.Size = new System.Drawing.Size(120, 20);
			this.labelFinishDate.TabIndex = 5;
			this.labelFinishDate.Text = "Finish date:";
			this.labelFinishDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPriority
			// 
			this.labelPriority.Location = new System.Drawing.Point(320, 88);
			this.labelPriority.Name = "labelPriority";
			this.labelPriority.Size = new System.Drawing.Size(100, 20);
			this.labelPriority.TabIndex = 6;
			this.labelPriority.Text = "Priority:";
			this.labelPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTasks
			// 
			this.labelTasks.Location = new System.Drawing.Point(8, 88);
			this.labelTasks.Name = "labelTasks";
			this.labelTasks.Size = new System.Drawing.Size(280, 20);
			this.labelTasks.TabIndex = 7;
			this.labelTasks.Text = "All tasks begin as soon as possible. ";
			this.labelTasks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxStart
			// 
			this.textBoxStart.BackColor = System.Drawing.Color.White;
			this.textBoxStart.Location = new System.Drawing.Point(128, 16);
			this.textBoxStart.Name = "textBoxStart";
			this.textBoxStart.ReadOnly = true;
			this.textBoxStart.Size = new System.Drawing.Size(176, 20);
			this.textBoxStart.TabIndex = 8;
			this.textBoxStart.Text = "";
			// 
			// textBoxFinish
			// 
			this.textBoxFinish.BackColor = System.Drawing.Color.White;
			this.textBoxFinish.Location = new System.Drawing.Point(128, 40);
			this.textBoxFinish.Name = "textBoxFinish";
			this.textBoxFinish.ReadOnly = true;
			this.textBoxFinish.Size = new System.Drawing.Size(176, 20);
			this.textBoxFinish.TabIndex = 9;
			this.textBoxFinish.Text = "";
			// 
			// textBoxSchedule
			// 
			this.textBoxSchedule.BackColor = System.Drawing.Color.White;
			this.textBoxSchedule.Location = new System.Drawing.Point(128, 64);
			this.textBoxSchedule.Name = "textBoxSchedule";
			this.textBoxSchedule.ReadOnly = true;
			this.textBoxSchedule.Size = new System.Drawing.Size(176, 20);
			this.textBoxSchedule.TabIndex = 10;
			this.textBoxSchedule.Text = "";
			// 
			// textBoxCurrent
			// 
			this.textBoxCurrent.BackColor = System.Drawing.Color.White;
			this.textBoxCurrent.Location = new System.Drawing.Point(408, 16);
			this.textBoxCurrent.Name = "textBoxCurrent";
			this.textBoxCurrent.ReadOnly = true;
			this.textBoxCurrent.Size = new System.Drawing.Size(176, 20);
			this.textBoxCurrent.TabIndex = 11;
			this.textBoxCurrent.Text = "";
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.BackColor = System.Drawing.Color.White;
			this.textBoxStatus.Location = new System.Drawing.Point(408, 40);
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.Size = new System.Drawing.Size(176, 20);
			this.textBoxStatus.TabIndex = 12;
			this.textBoxStatus.Text = "";
			// 
			// textBoxCalendar
			// 
			this.textBoxCalendar.BackColor = System.Drawing.Color.White;
			this.textBoxCalendar.Location = new System.Drawing.Point(408, 64);
			this.textBoxCalendar.Name = "textBoxCalendar";
			this.textBoxCalendar.ReadOnly = true;
			this.textBoxCalendar.Size = new System.Drawing.Size(176, 20);
			this.textBoxCalendar.TabIndex = 13;
			this.textBoxCalendar.Text = "";
			// 
			// textBoxPriority
			// 
			this.textBoxPriority.BackColor = System.Drawing.Color.White;
			this.textBoxPriority.Location = new System.Drawing.Point(408, 88);
			this.textBoxPriority.Name = "textBoxPriority";
			this.textBoxPriority.ReadOnly = true;
			this.textBoxPriority.Size = new System.Drawing.Size(176, 20);
			this.textBoxPriority.TabIndex = 14;
			this.textBoxPriority.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(480, 136);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 20);
			this.buttonOK.TabIndex = 15;
			this.buttonOK.Text = "Close";
			// 
			// ProjectInfo
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(594, 167);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxPriority);
			this.Controls.Add(this.textBoxCalendar);
			this.Controls.Add(this.textBoxStatus);
			this.Controls.Add(this.textBoxCurrent);
			this.Controls.Add(this.textBoxSchedule);
			this.Controls.Add(this.textBoxFinish);
			this.Controls.Add(this.textBoxStart);
			this.Controls.Add(this.labelTasks);
			this.Controls.Add(this.labelPriority);
			this.Controls.Add(this.labelFinishDate);
			this.Controls.Add(this.labelCurrentDate);
			this.Controls.Add(this.labelStatusDate);
			this.Controls.Add(this.labelCalendar);
			this.Controls.Add(this.labelScheduleFrom);
			this.Controls.Add(this.labelStartDate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Project Information For";
			this.ResumeLayout(false);

		}
		#endregion

		#region Language
		/// <summary>
		/// ByPass true forces translation; with false, it translates only when Global.Language is
		/// not "En". The title is rebuilt from the translated prefix plus mName rather than
		/// appended to, so calling this more than once does not repeat the project name.
		/// </summary>
		public void SetLanguage(bool ByPass)
		{
			if ((ByPass)||(!ByPass && Global.Language !="En")) //user changed language
			{
				this.Text = Global.lang.HPVDictionary["kFRMProperties_For"].ToString() + this.mName;
				this.labelStartDate.Text = Global.lang.HPVDictionary["kFRMProperties_Startdate"].ToString();
				this.labelFinishDate.Text = Global.lang.HPVDictionary["kFRMProperties_Finishdate"].ToString();
				this.labelScheduleFrom.Text = Global.lang.HPVDictionary["kFRMProperties_Schedulefrom"].ToString();
				// Uses the stored mSoon flag because the header is not available outside the
				// constructor.
				if	(mSoon)
				{
					this.textBoxSchedule.Text = Global.lang.HPVDictionary["kFRMProperties_Schedulefrom_start"].ToString();
					this.labelTasks.Text = Global.lang.HPVDictionary["kFRMProperties_Schedulefrom_soon"].ToString();
				}
				else
				{
					this.textBoxSchedule.Text = Global.lang.HPVDictionary["kFRMProperties_Schedulefrom_finish"].ToString();
					this.labelTasks.Text = Global.lang.HPVDictionary["kFRMProperties_Schedulefrom_late"].ToString();
				}

				this.labelCurrentDate.Text = Global.lang.HPVDictionary["kFRMProperties_Currentdate"].ToString();
				this.labelStatusDate.Text = Global.lang.HPVDictionary["kFRMProperties_Statusdate"].ToString();
				this.labelCalendar.Text = Global.lang.HPVDictionary["kFRMProperties_Calendar"].ToString();
				this.labelPriority.Text = Global.lang.HPVDictionary["kFRMProperties_Priority"].ToString();
				this.buttonOK.Text = Global.lang.HPVDictionary["kFile_Close"].ToString();
			}
		}

		#endregion
	}
}//namespace
