/*
 * Holds a zoom level for a Unit or a UnitUsage, where each level is a row of a seven-row table
 * giving a top units index, a bottom units index and a size index. The currentLevel setter is the
 * one path that writes a row into the held object; Increase and Decrease step the level, and
 * IsLastIn and IsLastOut report whether a step remains. GetLevel and Update map an object's
 * existing indexes back to a possibly fractional level without writing to the object. When the
 * form loads, a radio button is preselected from that level. On OK, the Week, Month and Year
 * choices apply fixed levels, and Custom searches for the largest units and size whose drawn width
 * is under viewSize, so Update and viewSize need setting before the dialog is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Common
{
	public class Zoom : System.Windows.Forms.Form
	{
        /// <summary>
        /// Columns are top units index, bottom units index and size index; in every row top is no
        /// greater than bottom, which the write order in currentLevel depends on.
        /// </summary>
        public int[,] levels = new int[,] {{3,3,4},   //  0
										   {3,3,2},   //  1
										   {2,3,2},   //  2
										   {1,2,2},   //  3
									       {0,1,2},   //  4
								           {0,0,2},   //  5
								           {0,0,0}};  //	6
		/// <summary>
		/// Width the Custom search must stay under; left at 0, no non-negative Size result fits and
		/// Custom falls back to level 6.
		/// </summary>
		public int viewSize;
        /// <summary>
        /// May hold a fraction from GetLevel, such as 1.1 or -0.9, meaning between two rows; 2.0 is
        /// the 1 Week row.
        /// </summary>
        double m_CurrentLevel = 2.0;

        private double currentLevel
        {
            get { return m_CurrentLevel; }
            set
            {
                m_CurrentLevel = value;
                // Adding 0.1 before truncating maps values from GetLevel to a row: 2.1 gives 2,
                // 1.1 (2 - 0.9) gives 1, and -0.9 gives 0 because the cast truncates toward zero.
                int index = (int)(value + 0.1);
                if (unit != null)
                {
                    // When the new bottom lies below the current top, top is written first,
                    // otherwise bottom is; with table rows having top ≤ bottom, the pair stays top
                    // ≤ bottom after each single write.
                    if (levels[index, 1] < unit.topUnitsIndex)
                    {
                        unit.topUnitsIndex = levels[index, 0];
                        unit.bottomUnitsIndex = levels[index, 1];
                    }
                    else
                    {
                        unit.bottomUnitsIndex = levels[index, 1];
                        unit.topUnitsIndex = levels[index, 0];
                    }
                    unit.sizeIndex = levels[index, 2];
                }
                else if (unitUsage != null)
                {
                    // Reached only when the dialog was built for a UnitUsage; the same write order
                    // applies.
                    if (levels[index, 1] < unitUsage.topUnitsIndex)
                    {
                        unitUsage.topUnitsIndex = levels[index, 0];
                        unitUsage.bottomUnitsIndex = levels[index, 1];
                    }
                    else
                    {
                        unitUsage.bottomUnitsIndex = levels[index, 1];
                        unitUsage.topUnitsIndex = levels[index, 0];
                    }
                    unitUsage.sizeIndex = levels[index, 2];
                }
            }
        }
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioButtonYear;
		private System.Windows.Forms.RadioButton radioButtonMonth;
		private System.Windows.Forms.RadioButton radioButtonWeek;
        private Unit unit = null;
		private System.Windows.Forms.RadioButton radioButtonCustom;
		private System.Windows.Forms.ComboBox comboBoxCustom;
		private System.Windows.Forms.NumericUpDown numericUpDownCustom;
        private UnitUsage unitUsage = null;

        public Zoom(Unit unit_ref) {
            InitializeComponent();
            unit = unit_ref;
			SetLanguage (false);

		}
        public Zoom(UnitUsage unitUsage_ref)
        {
            InitializeComponent();
            unitUsage = unitUsage_ref;
			SetLanguage (false);

		}
        
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxCustom = new System.Windows.Forms.ComboBox();
			this.numericUpDownCustom = new System.Windows.Forms.NumericUpDown();
			this.radioButtonYear = new System.Windows.Forms.RadioButton();
			this.radioButtonMonth = new System.Windows.Forms.RadioButton();
			this.radioButtonWeek = new System.Windows.Forms.RadioButton();
            this.radioButtonCustom = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustom)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBoxCustom);
			this.groupBox1.Controls.Add(this.numericUpDownCustom);
			this.groupBox1.Controls.Add(this.radioButtonYear);
			this.groupBox1.Controls.Add(this.radioButtonMonth);
			this.groupBox1.Controls.Add(this.radioButtonWeek);
			this.groupBox1.Controls.Add(this.radioButtonCustom);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Zoom to";
			// 
			// comboBoxCustom
			// 
			this.comboBoxCustom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCustom.Items.AddRange(new object[] {
																"Days",
																"Weeks",
																"Months",
																"Years"});
			this.comboBoxCustom.Location = new System.Drawing.Point(168, 120);
			this.comboBoxCustom.Name = "comboBoxCustom";
			this.comboBoxCustom.Size = new System.Drawing.Size(121, 21);
			this.comboBoxCustom.TabIndex = 5;
			// 
			// numericUpDownCustom
			// 
			this.numericUpDownCustom.Location = new System.Drawing.Point(112, 120);
			this.numericUpDownCustom.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.numericUpDownCustom.Name = "numericUpDownCustom";
			this.numericUpDownCustom.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownCustom.TabIndex = 4;
			this.numericUpDownCustom.Value = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			// 
			// radioButtonYear
			// 
			this.radioButtonYear.Location = new System.Drawing.Point(16, 88);
			this.radioButtonYear.Name = "radioButtonYear";
			this.radioButtonYear.Size = new System.Drawing.Size(88, 24);
			this.radioButtonYear.TabIndex = 2;
			this.radioButtonYear.Text = "1 Year";
			// 
			// radioButtonMonth
			// 
			this.radioButtonMonth.Location = new System.Drawing.Point(16, 56);
			this.radioButtonMonth.Name = "radioButtonMonth";
			this.radioButtonMonth.Size = new System.Drawing.Size(88, 24);
			this.radioButtonMonth.TabIndex = 1;
			this.radioButtonMonth.Text = "1 Month";
			// 
			// radioButtonWeek
			// 
			this.radioButtonWeek.Checked = true;
			this.radioButtonWeek.Location = new System.Drawing.Point(16, 24);
			this.radioButtonWeek.Name = "radioButtonWeek";
			this.radioButtonWeek.Size = new System.Drawing.Size(88, 24);
			this.radioButtonWeek.TabIndex = 0;
			this.radioButtonWeek.TabStop = true;
			this.radioButtonWeek.Text = "1 Week";
			// 
			// radioButtonCustom
			// 
			this.radioButtonCustom.Location = new System.Drawing.Point(16, 120);
			this.radioButtonCustom.Name = "radioButtonCustom";
			this.radioButtonCustom.Size = new System.Drawing.Size(88, 24);
			this.radioButtonCustom.TabIndex = 3;
			this.radioButtonCustom.Text = "Custom";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(80, 168);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(168, 168);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// Zoom
			// 
            this.AcceptButton = this.buttonOK;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
                this.ClientSize = new System.Drawing.Size(344, 198);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Zoom";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zoom";
			this.Load += new System.EventHandler(this.Zoom_Load);
            this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCustom)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

        //****************************************************************
        // IsLastIn() - 
        public bool IsLastIn()
        {
            try
            {
                // Returns true while the level is above 0, so a Decrease would still change it.
                if (currentLevel <= 0.0)
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        } //IsLastIn()

        //****************************************************************
        // IsLastOut() - 
        public bool IsLastOut()
        {
            try
            {
                // Returns true while the level is below 6, so an Increase would still change it.
                if (currentLevel >= 6.0)
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        } //IsLastOut()

        //****************************************************************
        // Increase() - 
        public void Increase()
        {
            try
            {
                // A negative level such as -0.9 snaps to 0; otherwise the fraction is dropped
                // before adding one, so 2.1 becomes 3 and 5.1 becomes 6, each written through the
                // setter.
                if (currentLevel == 6.0)
                    return;
                else if (currentLevel < 0.0)
                    currentLevel = 0;
                else
                    currentLevel = (int)(currentLevel) + 1;
            }
            catch (Exception) {}
        } //Increase()

        //****************************************************************
        // Decrease() - 
        public void Decrease()
        {
            try
            {
                if (currentLevel <= 0.0)
                    return;
                else
                {
                    // A fractional level drops to the row just below it (2.1 becomes 2, 1.1
                    // becomes 1), and only a whole level steps down one (3 becomes 2).
                    if (currentLevel != (int)(currentLevel))
                        currentLevel = (int)(currentLevel);
                    else
                        currentLevel = currentLevel - 1;
                }
            }
            catch (Exception) {}
        } //Decrease()

        //****************************************************************
        // GetLevel()
        // This function gets the index for the current level given
        // the Zoom Top, Zoom Bottom, and size index.  Searches list
        // for exact match.  If it can't find an exact match, it picks
        // between the closest match that below it and the closest match
        // that is above it.
        public double GetLevel(int ZoomTop, int ZoomBottom, int SizeIndex)
        {
            try
            {
                //1st find an exact match
                int closestMatchIndex = 2;
                // A later row whose top and bottom match replaces an earlier one in
                // closestMatchIndex; with no match at all it stays 2.
                for (int index = 0; index < 7; index++)
                {
                    if (levels[index, 0] == ZoomTop && levels[index, 1] == ZoomBottom)
                    {
                        if (levels[index, 2] == SizeIndex)
                            return index;
                        else
                            closestMatchIndex = index;
                    }
                }
                // Rows 0 and 1 both hold top 3 and bottom 3, so the loop ends on 1; a size above 4
                // gives -0.9 (below level 0), and size 3 gives 0.1 (between rows 0 and 1).
                if (closestMatchIndex == 1)
                {
                    if (SizeIndex > 4)
                        return 0.0 - 0.9;
                    else if (SizeIndex == 3)
                       return 0.0 + 0.1;
                }
                // Rows 5 and 6 both hold top 0 and bottom 0, so the loop ends on 6; sizes above 2
                // place the level at 4.1, and size 1 at 5.1.
                if (closestMatchIndex == 6)
                {
                    if (SizeIndex > 2)
                        return 4.0 + 0.1;
                    else if (SizeIndex == 1)
                        return 5.0 + 0.1;
                }
                // A row size larger than requested puts the level just above the row before (top
                // 2, bottom 3, size 1 gives 2 - 0.9 = 1.1); a smaller one puts it just above this
                // row (size 3 gives 2.1).
                if (levels[closestMatchIndex, 2] > SizeIndex)
                    return closestMatchIndex - 0.9;
                else
                    return closestMatchIndex + 0.1;

            }
            catch (Exception)
            {
                return 2.0;
            }
        } //GetLevel()

        //****************************************************************
        // Update()
        public void Update( int ZoomTop, int ZoomBottom, int SizeIndex)
        {
            // Sets the backing field directly, so the held object's indexes are left unchanged.
            m_CurrentLevel = GetLevel(ZoomTop, ZoomBottom, SizeIndex);
        } //Update()

        //****************************************************************
        // buttonOK_Click() - Applies the chosen zoom to the unit.
        // 1 Week sets level 2, 1 Month level 3, 1 Year level 4.
        // Custom searches for the largest units and size that fit
        // the requested span into the view, else uses level 6.
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (radioButtonWeek.Checked == true)
                    currentLevel = 2.0;
                else if (radioButtonMonth.Checked == true)
                    currentLevel = 3.0;
                else if (radioButtonYear.Checked == true)
                    currentLevel = 4.0;
                else if (radioButtonCustom.Checked == true)
                {
                    // The unit of whichever constructor built the dialog.
                    Unit unit = this.unit ?? unitUsage;
                    // Only the unit chosen in the combo box contributes; the other three stay 0.
                    int days = comboBoxCustom.SelectedIndex == 0 ?
                        (int)numericUpDownCustom.Value : 0;
                    int weeks = comboBoxCustom.SelectedIndex == 1 ?
                        (int)numericUpDownCustom.Value * 7 : 0;
                    int months = comboBoxCustom.SelectedIndex == 2 ?
                        (int)numericUpDownCustom.Value : 0;
                    int years = comboBoxCustom.SelectedIndex == 3 ?
                        (int)numericUpDownCustom.Value : 0;
                    // Months count as 30 days and years as 365, so 2 Months gives a 60-day span.
                    TimeSpan toDate =
                        new TimeSpan(days + weeks + (months * 30) + (years * 365),
                        0, 0, 0, 0);
                    int size = -1;
                    // Tries units from index 3 down to 0 and, for each, sizes from 5 down to 0,
                    // and stops at the first pair whose width is under viewSize.
                    for (int todateIndex = 3; todateIndex >= 0; todateIndex--)
                    {
                        for (int todateSize = 5; todateSize >= 0; todateSize--)
                        {
                            // The true call uses the same units on both rows.
                            size = unit.Size(toDate, todateIndex, todateSize, true);
                            if (size < viewSize)
                            {
                                // Records the matching level in the field only; the object is
                                // written directly below with the same write order the setter
                                // uses.
                                Update(todateIndex, todateIndex,
                                    todateSize);
                                if (todateIndex < unit.topUnitsIndex)
                                {
                                    unit.topUnitsIndex = todateIndex;
                                    unit.bottomUnitsIndex = todateIndex;
                                }
                                else
                                {
                                    unit.bottomUnitsIndex = todateIndex;
                                    unit.topUnitsIndex = todateIndex;
                                }
                                unit.sizeIndex = todateSize;
                                return;
                            }
                            if (todateIndex != 0)
                            {
                                // For units above 0, the false call tries one index lower on the
                                // top row than on the bottom row.
                                size = unit.Size(toDate, todateIndex, todateSize, false);
                                if (size < viewSize)
                                {
                                    Update(todateIndex - 1, todateIndex,
                                        todateSize);
                                    if (todateIndex < unit.topUnitsIndex)
                                    {
                                        unit.topUnitsIndex = todateIndex - 1;
                                        unit.bottomUnitsIndex = todateIndex;
                                    }
                                    else
                                    {
                                        unit.bottomUnitsIndex = todateIndex;
                                        unit.topUnitsIndex = todateIndex - 1;
                                    }
                                    unit.sizeIndex = todateSize;
                                    return;
                                }
                            }
                        }
                    }
                    // Reached when no units and size fit; writes the last table row through the
                    // setter.
                    currentLevel = 6.0;
                }
            }
            catch (Exception) {}
        } //buttonOK_Click()

		private void Zoom_Load(object sender, System.EventArgs e)
		{
            try
            {
                buttonOK.Select();
                // Thresholds 2.1 and 3.1 take in the fractional levels GetLevel returns just above
                // rows 2 and 3.
                if(currentLevel <= 2.1)
                    radioButtonWeek.Checked = true;
                else if(currentLevel <= 3.1)
                    radioButtonMonth.Checked = true;
                else
                    radioButtonYear.Checked = true;
                // Starting on Days gives the Custom span a unit; otherwise no combo entry is
                // selected and all four parts of the span are 0.
                comboBoxCustom.SelectedIndex = 0;               
            }
            catch (Exception) {}
		}//Zoom_Load()

		/// <summary>
		/// Has an empty body; both constructors call it with false.
		/// </summary>
		public void SetLanguage (bool ByPass)
		{
		} // SetLanguage()


	}
}
