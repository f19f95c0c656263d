/*
 * Lets the user choose a Gantt zoom span, then rewrites the timescale passed in to match it. The
 * constructor stores the timescale, date pattern, task list, project dates and chart width. It
 * then presets the controls from the current bottom-tier units. On OK, buttonOK_Click turns the
 * chosen span into days and then days per column. From that it picks the bottom and middle tier
 * units, sets the timescale Size and labels, and for selected tasks also sets unitsOffset. The
 * caller's Timescale object is changed directly; Cancel leaves it as it was.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.HReports;
using Velvario.HPV_Solo;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	/// <summary>
	/// Summary description for ZoomGantt.
	/// </summary>
	public class ZoomGantt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Warning shown for a bad custom number; SetLanguage replaces it with the translated text
		/// when translation runs.
		/// </summary>
		string ErrMsg = "This value is not valid.\n\nThe custom zoom number is not valid. Try the following:\n\n• Type only positive, whole numbers.\n\n• Type a duration between 1 Day and 65 Years.";
		ZENBETRO.Mpp.MPPDatePattern DatePattern;
        /// <summary>
        /// Set only when the selected-tasks option is confirmed: the count of bottom-tier units
        /// between the adjusted view start and the adjusted selection start, as returned by
        /// GanttUnit.UnitsDif.
        /// </summary>
        public int unitsOffset;
		ArrayList mSelTasks;
		DateTime mPStart;
		DateTime mPFinish;
		/// <summary>
		/// The caller's timescale; buttonOK_Click writes its tier units, counts, labels and Size in
		/// place.
		/// </summary>
		ZENBETRO.Mpp.Timescale mNTimescale;
		/// <summary>
		/// Chart width from the caller; divided by 40 to get the number of columns for the
		/// days-per-column estimate.
		/// </summary>
		int mTotalWidth;
        public bool mUsageView;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.RadioButton radioButtonCustom;
		private System.Windows.Forms.ComboBox comboBoxCustom;
		private System.Windows.Forms.RadioButton radioButtonSelectedTask;
		private System.Windows.Forms.RadioButton radioButton1month;
		private System.Windows.Forms.RadioButton radioButton1week;
		private System.Windows.Forms.RadioButton radioButton2weeks;
		private System.Windows.Forms.RadioButton radioButton3months;
		private System.Windows.Forms.RadioButton radioButtonEntireProject;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelZoomTo;
		private System.Windows.Forms.TextBox textBoxCustom;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ZoomGantt(ZENBETRO.Mpp.Timescale mTimescale, ZENBETRO.Mpp.MPPDatePattern mDatePattern, ArrayList mTasks, DateTime mProjectStart, DateTime mProjectFinish, int mWidth, bool mUsageView)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.mSelTasks = mTasks;
			this.mPStart = mProjectStart;
			this.mPFinish = mProjectFinish;
			this.mTotalWidth = mWidth;
			this.mUsageView = mUsageView;
			this.DatePattern = mDatePattern;
			this.mNTimescale = mTimescale;

			// The selected-tasks option is enabled only if the list holds at least one non-null
			// Task whose IsNull is false. Because of this, buttonOK_Click always finds a real date
			// span when that option is picked.
			if (mTasks.Count == 0)
			{
				radioButtonSelectedTask.Enabled = false;
			}
			else
			{
				radioButtonSelectedTask.Enabled = false;
				foreach (object o in this.mSelTasks)
				{
					if (o != null && o is ZENBETRO.Mpp.Task)
					{
						ZENBETRO.Mpp.Task t = (ZENBETRO.Mpp.Task)o;
						if (!t.IsNull)
						{
							radioButtonSelectedTask.Enabled = true;
							break;
						}
					}
				}
			}
			// Order matters in each case: setting SelectedIndex and Text fires handlers that check
			// the Custom radio, so the preset radio must be checked last to win. Minutes maps to
			// combo index 0 (days), and Months keeps Custom checked.
			switch (mNTimescale.BottomTier.Units)
			{
				case UnitsTypes.Minutes:
					comboBoxCustom.SelectedIndex = 0;
					textBoxCustom.Text = "1";
					radioButton1week.Checked = true;
					break;
				case UnitsTypes.Hours:
					comboBoxCustom.SelectedIndex = 1;
					textBoxCustom.Text = "1";
					radioButton1week.Checked = true;
					break;
				case UnitsTypes.Days:
					comboBoxCustom.SelectedIndex = 1;
					textBoxCustom.Text = "2";
					radioButton2weeks.Checked = true;
					break;
				case UnitsTypes.Weeks:
					comboBoxCustom.SelectedIndex = 2;
					textBoxCustom.Text = "1";
					radioButton1month.Checked = true;
					break;
				case UnitsTypes.ThirdsOfMonths:
					comboBoxCustom.SelectedIndex = 4;
					textBoxCustom.Text = "1";
					radioButton3months.Checked = true;
					break;
				case UnitsTypes.Months:
					comboBoxCustom.SelectedIndex = 5;
					textBoxCustom.Text = "1";
					radioButtonCustom.Checked = true;
					break;
				case UnitsTypes.Quarters:
					comboBoxCustom.SelectedIndex = 4;
					textBoxCustom.Text = "3";
					radioButton3months.Checked = true;
					break;
				case UnitsTypes.HalfYears:
					comboBoxCustom.SelectedIndex = 5;
					textBoxCustom.Text = "3";
					radioButton3months.Checked = true;
					break;
				case UnitsTypes.Years:
					comboBoxCustom.SelectedIndex = 5;
					textBoxCustom.Text = "6";
					radioButton3months.Checked = true;
					break;
				default:
					break;
			}
			this.SetLanguage(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, then lets the base form
			// release its own resources.
			if( disposing )
			{
				if(components != null)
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxCustom = new System.Windows.Forms.ComboBox();
			this.radioButtonSelectedTask = new System.Windows.Forms.RadioButton();
			this.radioButton1month = new System.Windows.Forms.RadioButton();
			this.radioButton1week = new System.Windows.Forms.RadioButton();
			this.radioButtonCustom = new System.Windows.Forms.RadioButton();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelZoomTo = new System.Windows.Forms.Label();
			this.radioButton2weeks = new System.Windows.Forms.RadioButton();
			this.radioButton3months = new System.Windows.Forms.RadioButton();
			this.radioButtonEntireProject = new System.Windows.Forms.RadioButton();
			this.textBoxCustom = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(56, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 3);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// comboBoxCustom
			// 
			this.comboBoxCustom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustom.Items.AddRange(new object[] {
																"Day(s)",
																"Week(s)",
																"Thirds of Month(s)",
																"Month(s)",
																"Quarter(s)",
																"Half Year(s)",
																"Year(s)"});
			this.comboBoxCustom.Location = new System.Drawing.Point(176, 176);
			this.comboBoxCustom.Name = "comboBoxCustom";
			this.comboBoxCustom.Size = new System.Drawing.Size(100, 21);
			this.comboBoxCustom.TabIndex = 8;
			this.comboBoxCustom.SelectedIndexChanged += new System.EventHandler(this.comboBoxCustom_SelectedIndexChanged);
			// 
			// radioButtonSelectedTask
			// 
			this.radioButtonSelectedTask.Location = new System.Drawing.Point(24, 128);
			this.radioButtonSelectedTask.Name = "radioButtonSelectedTask";
			this.radioButtonSelectedTask.Size = new System.Drawing.Size(248, 20);
			this.radioButtonSelectedTask.TabIndex = 4;
			this.radioButtonSelectedTask.Text = "Selected tasks";
			// 
			// radioButton1month
			// 
			this.radioButton1month.Location = new System.Drawing.Point(24, 80);
			this.radioButton1month.Name = "radioButton1month";
			this.radioButton1month.Size = new System.Drawing.Size(248, 20);
			this.radioButton1month.TabIndex = 2;
			this.radioButton1month.Text = "1 month";
			// 
			// radioButton1week
			// 
			this.radioButton1week.Location = new System.Drawing.Point(24, 32);
			this.radioButton1week.Name = "radioButton1week";
			this.radioButton1week.Size = new System.Drawing.Size(248, 20);
			this.radioButton1week.TabIndex = 0;
			this.radioButton1week.Text = "1 week";
			// 
			// radioButtonCustom
			// 
			this.radioButtonCustom.Location = new System.Drawing.Point(24, 176);
			this.radioButtonCustom.Name = "radioButtonCustom";
			this.radioButtonCustom.Size = new System.Drawing.Size(104, 20);
			this.radioButtonCustom.TabIndex = 6;
			this.radioButtonCustom.Text = "Custom";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(160, 216);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 20);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			// 
			// labelZoomTo
			// 
			this.labelZoomTo.Location = new System.Drawing.Point(8, 8);
			this.labelZoomTo.Name = "labelZoomTo";
			this.labelZoomTo.Size = new System.Drawing.Size(56, 20);
			this.labelZoomTo.TabIndex = 3;
			this.labelZoomTo.Text = "Zoom to";
			this.labelZoomTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButton2weeks
			// 
			this.radioButton2weeks.Location = new System.Drawing.Point(24, 56);
			this.radioButton2weeks.Name = "radioButton2weeks";
			this.radioButton2weeks.Size = new System.Drawing.Size(248, 20);
			this.radioButton2weeks.TabIndex = 1;
			this.radioButton2weeks.Text = "2 weeks";
			// 
			// radioButton3months
			// 
			this.radioButton3months.Location = new System.Drawing.Point(24, 104);
			this.radioButton3months.Name = "radioButton3months";
			this.radioButton3months.Size = new System.Drawing.Size(248, 20);
			this.radioButton3months.TabIndex = 3;
			this.radioButton3months.Text = "3 months";
			// 
			// radioButtonEntireProject
			// 
			this.radioButtonEntireProject.Location = new System.Drawing.Point(24, 152);
			this.radioButtonEntireProject.Name = "radioButtonEntireProject";
			this.radioButtonEntireProject.Size = new System.Drawing.Size(248, 20);
			this.radioButtonEntireProject.TabIndex = 5;
			this.radioButtonEntireProject.Text = "Entire project";
			// 
			// textBoxCustom
			// 
			this.textBoxCustom.Location = new System.Drawing.Point(128, 176);
			this.textBoxCustom.Name = "textBoxCustom";
			this.textBoxCustom.Size = new System.Drawing.Size(40, 20);
			this.textBoxCustom.TabIndex = 7;
			this.textBoxCustom.Text = "";
			this.textBoxCustom.TextChanged += new System.EventHandler(this.textBoxCustom_TextChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(64, 216);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 20);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// ZoomGantt
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(290, 247);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxCustom);
			this.Controls.Add(this.radioButtonEntireProject);
			this.Controls.Add(this.radioButton3months);
			this.Controls.Add(this.radioButton2weeks);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelZoomTo);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.radioButtonSelectedTask);
			this.Controls.Add(this.radioButton1month);
			this.Controls.Add(this.radioButton1week);
			this.Controls.Add(this.radioButtonCustom);
			this.Controls.Add(this.comboBoxCustom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZoomGantt";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zoom";
			this.ResumeLayout(false);

		}
		#endregion    

        public void SetLanguage(bool ByPass)
        {
            // ByPass forces the translation. Otherwise it runs only when Global.Language is not
            // "En", and only if Global.app is set. Otherwise the designer English stays.
            if (ByPass || (!ByPass && Global.Language != "En"))
            {
                if (Global.app != null)
                {
                    this.Text = Global.lang.HPVDictionary["kFRMZoom"].ToString();
                    this.labelZoomTo.Text = Global.lang.HPVDictionary["kFRMZoom_ZoomTo"].ToString();
                    this.radioButton1week.Text = Global.lang.HPVDictionary["kFRMZoom_Week"].ToString();
                    this.radioButton2weeks.Text = Global.lang.HPVDictionary["kFRMZoom_2Weeks"].ToString();
                    this.radioButton1month.Text = Global.lang.HPVDictionary["kFRMZoom_Month"].ToString();
                    this.radioButton3months.Text = Global.lang.HPVDictionary["kFRMZoom_3Months"].ToString();
                    this.radioButtonSelectedTask.Text = Global.lang.HPVDictionary["kFRMZoom_SelectedTasks"].ToString();
                    this.radioButtonEntireProject.Text = Global.lang.HPVDictionary["kFRMZoom_Entire"].ToString();
                    this.radioButtonCustom.Text = Global.lang.HPVDictionary["kFRMZoom_Custom"].ToString();
                    // Combo items are replaced by index, so these keys must stay in the designer's
                    // order from Days (0) to Years (6).
                    this.comboBoxCustom.Items[0] = Global.lang.HPVDictionary["kFRMZoom_Custom_Days"].ToString();
                    this.comboBoxCustom.Items[1] = Global.lang.HPVDictionary["kFRMZoom_Custom_Weeks"].ToString();
                    this.comboBoxCustom.Items[2] = Global.lang.HPVDictionary["kFRMZoom_Custom_Thirds_of_Months"].ToString();
                    this.comboBoxCustom.Items[3] = Global.lang.HPVDictionary["kFRMZoom_Custom_Months"].ToString();
                    this.comboBoxCustom.Items[4] = Global.lang.HPVDictionary["kFRMZoom_Custom_Quarters"].ToString();
                    this.comboBoxCustom.Items[5] = Global.lang.HPVDictionary["kFRMZoom_Custom_HalfYears"].ToString();
                    this.comboBoxCustom.Items[6] = Global.lang.HPVDictionary["kFRMZoom_Custom_Years"].ToString();
                    this.buttonOK.Text = Global.lang.HPVDictionary["kOK"].ToString();
                    this.buttonCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString();
                    this.ErrMsg = Global.lang.HPVDictionary["kFRMZoom_ErrMsg"].ToString();

                }
            }//if language english then doesnt require translation
        }

		/// <summary>
		/// Choosing a unit implies a custom zoom, so Custom is checked and the number box is
		/// selected for typing.
		/// </summary>
		private void comboBoxCustom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			radioButtonCustom.Checked = true;
			textBoxCustom.Select();
			textBoxCustom.SelectAll();
		}

		private void textBoxCustom_TextChanged(object sender, System.EventArgs e)
		{
			radioButtonCustom.Checked = true;
		}

		/// <summary>
		/// Validates custom input and keeps the dialog open on failure. It turns the chosen option
		/// into a span in days, then picks tier units from days per column. It then sizes the
		/// columns, sets the tier labels and closes with OK.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			double days = 1;
			double daysPerPix = 1;
			int timeWidth;

			int customNumber = 1;
			ZENBETRO.Mpp.Task tempTask;

			DateTime SelTasksStart = DateTime.MaxValue;
			DateTime SelTasksFinish = DateTime.MinValue;

			if (radioButtonCustom.Checked)
			{
				try
				{
					// Non-numeric or out-of-range Int32 text throws and shows ErrMsg; zero or
					// negative values are rejected below, so customNumber is at least 1.
					customNumber = Convert.ToInt32(textBoxCustom.Text);
				}
				catch
				{
					MessageBox.Show(this, this.ErrMsg, "Velvario Project Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (customNumber < 1)
				{
					MessageBox.Show(this, this.ErrMsg, "Velvario Project Viewer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// Integer division: an 800-pixel width gives 20 columns.
			timeWidth = this.mTotalWidth / 40;
			if (radioButton1week.Checked)
				days = 7;
			if (radioButton2weeks.Checked)
				days = 14;
			if (radioButton1month.Checked)
				days = 30;
			if (radioButton3months.Checked)
				days = 91;
			if (radioButtonEntireProject.Checked)
			{
				TimeSpan ts = this.mPFinish.Subtract(this.mPStart);
				days = ts.TotalDays;
			}
			// Starts at MaxValue/MinValue so the first valid task sets both bounds. Dates are
			// truncated to midnight, so the span covers whole days.
			if (radioButtonSelectedTask.Checked)
			{
				foreach (object o in mSelTasks)
				{
					if (o != null && o is ZENBETRO.Mpp.Task)
					{
						tempTask = (ZENBETRO.Mpp.Task)o;
						if (!tempTask.IsNull)
						{
							if (tempTask.Start.Ticks < SelTasksStart.Ticks)
								SelTasksStart = tempTask.Start.Date;
							if (tempTask.Finish.Ticks > SelTasksFinish.Ticks)
								SelTasksFinish = tempTask.Finish.Date;
						}
					}
				}
				TimeSpan ts = SelTasksFinish.Subtract(SelTasksStart);
				days = ts.TotalDays;
			}
			if (radioButtonCustom.Checked)
			{
				// Unit lengths in days: week 7, third of month 10, month 30, quarter 91, half year
				// 182, year 365. For example, 3 of index 1 gives 21 days.
				if (comboBoxCustom.SelectedIndex == 0)
					days = customNumber;
				if (comboBoxCustom.SelectedIndex == 1)
					days = 7 * customNumber;
				if (comboBoxCustom.SelectedIndex == 2)
					days = (10) * customNumber;
				if (comboBoxCustom.SelectedIndex == 3)
					days = 30 * customNumber;
				if (comboBoxCustom.SelectedIndex == 4)
					days = 91 * customNumber;
				if (comboBoxCustom.SelectedIndex == 5)
					days = 182 * customNumber;
				if (comboBoxCustom.SelectedIndex == 6)
					days = 365 * customNumber;
			}

			// Example: 7 days over 20 columns gives 0.35, which picks days over weeks.
			daysPerPix = days / timeWidth;
			if (daysPerPix < .25)
			{
				this.mNTimescale.BottomTier.Units = UnitsTypes.Hours;
				this.mNTimescale.MiddleTier.Units = UnitsTypes.Days;
				this.mNTimescale.BottomTier.Count = 1;
				this.mNTimescale.MiddleTier.Count = 1;
			}
			// Values from 1 to under 5 also match the next block, which runs later and sets weeks
			// over thirds of months. So days over weeks stays only for 0.25 up to 1.
			if (daysPerPix >= .25 && daysPerPix < 5)
			{
				this.mNTimescale.BottomTier.Units = UnitsTypes.Days;
				this.mNTimescale.MiddleTier.Units = UnitsTypes.Weeks;
				this.mNTimescale.BottomTier.Count = 1;
				this.mNTimescale.MiddleTier.Count = 1;
			}
			if (daysPerPix >= 1 && daysPerPix < 8)
			{
				this.mNTimescale.BottomTier.Units = UnitsTypes.Weeks;
				this.mNTimescale.MiddleTier.Units = UnitsTypes.ThirdsOfMonths;
				this.mNTimescale.BottomTier.Count = 1;
				this.mNTimescale.MiddleTier.Count = 1;
			}
			// Picks the unit whose length in days (7, 10, 30, 90, 182, 365) is closest to
			// daysPerPix, that is, whose ratio is nearest 1. Example: 400 days over 20 columns
			// gives 20. The ratios are 2.86, 2, 0.67, 0.22 and smaller, so index 2 (months over
			// quarters) wins with distance 0.33.
			if (daysPerPix >= 8)
			{
				double[,] _nums = new double[3, 6];
				double _num = 1;
				double NumIndex = 0;
				_nums[0, 0] = daysPerPix / 7;
				_nums[0, 1] = daysPerPix / 10;
				_nums[0, 2] = daysPerPix / 30;
				_nums[0, 3] = daysPerPix / 90;
				_nums[0, 4] = daysPerPix / 182;
				_nums[0, 5] = daysPerPix / 365;
				_num = Double.MaxValue;
				for (int ii = 0; ii < 6; ii++)
				{
					if (Math.Abs(_nums[0, ii] - 1) < _num)
					{
						_num = Math.Abs(_nums[0, ii] - 1);
						NumIndex = ii;
					}
				}
				if (NumIndex == 0)
				{
					this.mNTimescale.BottomTier.Units = UnitsTypes.Weeks;
					this.mNTimescale.MiddleTier.Units = UnitsTypes.ThirdsOfMonths;
					this.mNTimescale.BottomTier.Count = 1;
					this.mNTimescale.MiddleTier.Count = 1;
				}
				if (NumIndex == 1)
				{
					this.mNTimescale.BottomTier.Units = UnitsTypes.ThirdsOfMonths;
					this.mNTimescale.MiddleTier.Units = UnitsTypes.Months;
					this.mNTimescale.BottomTier.Count = 1;
					this.mNTimescale.MiddleTier.Count = 1;
				}
				if (NumIndex == 2)
				{
					this.mNTimescale.BottomTier.Units = UnitsTypes.Months;
					this.mNTimescale.MiddleTier.Units = UnitsTypes.Quarters;
					this.mNTimescale.BottomTier.Count = 1;
					this.mNTimescale.MiddleTier.Count = 1;
				}
				if (NumIndex == 3)
				{
					this.mNTimescale.BottomTier.Units = UnitsTypes.Quarters;
					this.mNTimescale.MiddleTier.Units = UnitsTypes.HalfYears;
					this.mNTimescale.BottomTier.Count = 1;
					this.mNTimescale.MiddleTier.Count = 1;
				}
				if (NumIndex == 4)
				{
					this.mNTimescale.BottomTier.Units = UnitsTypes.HalfYears;
					this.mNTimescale.MiddleTier.Units = UnitsTypes.Years;
					this.mNTimescale.BottomTier.Count = 1;
					this.mNTimescale.MiddleTier.Count = 1;
				}
				if (NumIndex == 5)
				{
					this.mNTimescale.BottomTier.Units = UnitsTypes.Years;
					this.mNTimescale.MiddleTier.Units = UnitsTypes.Years;
					this.mNTimescale.BottomTier.Count = 1;
					this.mNTimescale.MiddleTier.Count = 1;
				}
			}


			//calculate start date
			DateTime NewStartFinish = GanttUnit.SetStart(this.mPStart, this.mNTimescale.BottomTier.Units, this.mNTimescale.BottomYearStartMonth, this.mNTimescale.WeekStart);

			//calculate finish date
			DateTime NewFinishFinish = NewStartFinish.AddDays(days);
			// The finish goes through GanttUnit.SetFinish, and days is recomputed from the
			// adjusted start and finish. The size calculation below then uses the adjusted span.
			NewFinishFinish = GanttUnit.SetFinish(NewFinishFinish, this.mNTimescale.BottomTier.Units, this.mNTimescale.BottomYearStartMonth, this.mNTimescale.WeekStart);
			days = NewFinishFinish.Subtract(NewStartFinish).TotalDays;


			int stepSize = 100;
			// The sixth argument is true when both tiers share units and count. The last argument
			// is 50 in usage view and -1 otherwise.
			double oneunitsize = GanttUnit.GetStep(this.mNTimescale, DatePattern, this.mNTimescale.BottomTier.Units, stepSize, 1,
				(this.mNTimescale.BottomTier.Units == this.mNTimescale.MiddleTier.Units && this.mNTimescale.BottomTier.Count == this.mNTimescale.MiddleTier.Count), 100, ((this.mUsageView == true) ? 50 : -1));
			oneunitsize = oneunitsize * days;
			// Size is the chart width divided by the step width for the whole span, times 100,
			// clamped to 25–1000.
			int size = (int)((this.mTotalWidth / oneunitsize) * stepSize);
			if (size < 25)
				size = 25;
			if (size > 1000)
				size = 1000;
			this.mNTimescale.Size = size;

			if (radioButtonSelectedTask.Checked)
			{
				// The selection start goes through the same SetStart adjustment as the view start,
				// so both ends of the offset use the bottom-tier units.
				SelTasksStart = GanttUnit.SetStart(SelTasksStart, this.mNTimescale.BottomTier.Units, this.mNTimescale.BottomYearStartMonth, this.mNTimescale.WeekStart);

				this.unitsOffset = GanttUnit.UnitsDif(NewStartFinish, SelTasksStart, this.mNTimescale.BottomTier.Units);
			}

			// The default label format for each tier (1 bottom, 2 middle) is looked up for its new
			// units.
			this.mNTimescale.BottomTier.Label = DatePattern.GetTimescaleDefaultID(1, this.mNTimescale.BottomTier.Units);
			this.mNTimescale.MiddleTier.Label = DatePattern.GetTimescaleDefaultID(2, this.mNTimescale.MiddleTier.Units);

			// OK is set here rather than on the button, so the early returns above leave the
			// dialog open.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
