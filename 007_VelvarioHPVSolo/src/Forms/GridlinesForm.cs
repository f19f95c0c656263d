using System;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Format > Gridlines of a Gantt view: for each kind of line (Gantt rows, tier columns,
	/// current date, project start, ...) its type and colour, and for rows a second type and
	/// colour used every so many rows. OK writes them into the view's gridlines and redraws the
	/// view. Types are the pen shapes of DrawShape (0 none, 1 solid, 2 dotted, 3 small dashes,
	/// 4 large dashes), colours the sixteen colours of the colour table, or their RGB values when
	/// the view keeps RGB colours.
	/// </summary>
	public class GridlinesForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Order must match mLines and the indices written in buttonOK_Click, since the list
		/// position is the index into mLines.
		/// </summary>
		private static readonly string[] LineNames = new string[] { "Gantt Rows", "Bar Rows", "Top Tier Column", "Middle Tier Column",
			"Bottom Tier Column", "Current Date", "Sheet Rows", "Sheet Columns", "Title Vertical", "Title Horizontal",
			"Page Breaks", "Project Start", "Project Finish", "Status Date" };
		/// <summary>
		/// The position is the stored type, so this list must keep the order of the DrawShape pen
		/// shapes.
		/// </summary>
		private static readonly string[] TypeNames = new string[] { "None", "Solid", "Dotted", "Small dashes", "Large dashes" };
		private static readonly string[] ColorNames = new string[] { "Black", "Red", "Yellow", "Lime", "Aqua", "Blue", "Fuchsia", "White",
			"Maroon", "Green", "Olive", "Navy", "Purple", "Teal", "Gray", "Silver" };
		/// <summary>
		/// Position k stands for an interval of k + 1 rows, and position 0 stores 0.
		/// </summary>
		private static readonly string[] IntervalNames = new string[] { "None", "2", "3", "4", "5", "6", "7", "8", "9", "10" };

		private System.Windows.Forms.Label labelLine;
		private System.Windows.Forms.ListBox listBoxLines;
		private System.Windows.Forms.GroupBox groupBoxNormal;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.Label labelColor;
		private System.Windows.Forms.ComboBox comboBoxColor;
		private System.Windows.Forms.GroupBox groupBoxInterval;
		private System.Windows.Forms.ComboBox comboBoxInterval;
		private System.Windows.Forms.Label labelIntervalType;
		private System.Windows.Forms.ComboBox comboBoxIntervalType;
		private System.Windows.Forms.Label labelIntervalColor;
		private System.Windows.Forms.ComboBox comboBoxIntervalColor;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;
		/// <summary>
		/// The lines being edited, in the order of LineNames; written to the view on OK.
		/// </summary>
		private GridlinesDetails[] mLines;
		/// <summary>
		/// Stays -1 until the first selection, so KeepLine has nothing to keep then.
		/// </summary>
		private int mLine = -1;

		public GridlinesForm(ViewData view)
		{
			InitializeComponent();

			mView = view;
			Gridlines g = mView.GGridlines;
			mLines = new GridlinesDetails[] { g.GanttRows, g.BarRows, g.TopTierColumn, g.MiddleTierColumn, g.BottomTierColumn,
				g.CurrentDate, g.SheetRows, g.SheetColumns, g.TitleVertical, g.TitleHorizontal, g.PageBreaks, g.ProjectStart,
				g.ProjectFinish, g.StatusDate };
			listBoxLines.Items.AddRange(LineNames);
			comboBoxType.Items.AddRange(TypeNames);
			comboBoxIntervalType.Items.AddRange(TypeNames);
			comboBoxColor.Items.AddRange(ColorNames);
			comboBoxIntervalColor.Items.AddRange(ColorNames);
			comboBoxInterval.Items.AddRange(IntervalNames);
			// This runs listBoxLines_SelectedIndexChanged, so mLines and every combo list must be
			// filled before this line.
			listBoxLines.SelectedIndex = 0;

			SetLanguage(false);
		}

		/// <summary>
		/// Position of a stored colour in the colour list, or -1 for a colour not in it (such as
		/// "automatic").
		/// </summary>
		private int ColorIndex(int color)
		{
			// Without RGB colours the stored value is the index itself, and any value outside the
			// list shows no colour.
			if (!mView.GGridlines.ColorRGB)
			{
				return (color >= 0 && color < ColorNames.Length) ? color : -1;
			}
			for (int i = 0; i < ColorNames.Length; i++)
			{
				if (color == ColorValue(i))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The stored value of a colour of the list: its index, or its RGB value (red in the low
		/// byte) when the view keeps RGB colours.
		/// </summary>
		private int ColorValue(int index)
		{
			if (!mView.GGridlines.ColorRGB)
			{
				return index;
			}
			Color c = DrawShape.ScreenGantt.GetColor(index);
			// For example, R 0x12, G 0x34 and B 0x56 give 0x563412.
			return c.R | (c.G << 8) | (c.B << 16);
		}

		/// <summary>
		/// Shows the settings of the line selected, after keeping those of the line shown before.
		/// </summary>
		private void listBoxLines_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Must run before mLine changes, or the edits of the line shown before are lost.
			KeepLine();
			mLine = listBoxLines.SelectedIndex;
			if (mLine < 0)
			{
				return;
			}
			GridlinesDetails d = mLines[mLine];
			// A stored type outside the list is shown as Solid.
			comboBoxType.SelectedIndex = (d.Type >= 0 && d.Type < TypeNames.Length) ? d.Type : 1;
			// At -1 the combo stays empty, and KeepLine then keeps the stored colour.
			comboBoxColor.SelectedIndex = ColorIndex(d.Color);
			// A stored 2 to 10 maps to positions 1 to 9, so 5 shows at position 4; anything else
			// shows None.
			comboBoxInterval.SelectedIndex = (d.SInterval >= 2 && d.SInterval <= 10) ? d.SInterval - 1 : 0;
			comboBoxIntervalType.SelectedIndex = (d.SType >= 0 && d.SType < TypeNames.Length) ? d.SType : 1;
			comboBoxIntervalColor.SelectedIndex = ColorIndex(d.SColor);
		}

		/// <summary>
		/// Takes the choices shown into the line being edited; a colour left unchosen keeps its
		/// stored value.
		/// </summary>
		private void KeepLine()
		{
			if (mLine < 0)
			{
				return;
			}
			GridlinesDetails d = mLines[mLine];
			d.Type = comboBoxType.SelectedIndex;
			if (comboBoxColor.SelectedIndex >= 0)
			{
				d.Color = ColorValue(comboBoxColor.SelectedIndex);
			}
			// Position 4 stores 5, while None or no selection stores 0.
			d.SInterval = (comboBoxInterval.SelectedIndex <= 0) ? 0 : comboBoxInterval.SelectedIndex + 1;
			d.SType = comboBoxIntervalType.SelectedIndex;
			if (comboBoxIntervalColor.SelectedIndex >= 0)
			{
				d.SColor = ColorValue(comboBoxIntervalColor.SelectedIndex);
			}
			// Written back so mLines holds the edits whether GridlinesDetails is a value or a
			// reference type.
			mLines[mLine] = d;
		}

		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
			this.labelLine = new System.Windows.Forms.Label();
			this.listBoxLines = new System.Windows.Forms.ListBox();
			this.groupBoxNormal = new System.Windows.Forms.GroupBox();
			this.labelType = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.labelColor = new System.Windows.Forms.Label();
			this.comboBoxColor = new System.Windows.Forms.ComboBox();
			this.groupBoxInterval = new System.Windows.Forms.GroupBox();
			this.comboBoxInterval = new System.Windows.Forms.ComboBox();
			this.labelIntervalType = new System.Windows.Forms.Label();
			this.comboBoxIntervalType = new System.Windows.Forms.ComboBox();
			this.labelIntervalColor = new System.Windows.Forms.Label();
			this.comboBoxIntervalColor = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxNormal.SuspendLayout();
			this.groupBoxInterval.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelLine
			// 
			this.labelLine.Location = new System.Drawing.Point(8, 8);
			this.labelLine.Name = "labelLine";
			this.labelLine.Size = new System.Drawing.Size(160, 16);
			this.labelLine.Text = "Line to change:";
			// 
			// listBoxLines
			// 
			this.listBoxLines.Location = new System.Drawing.Point(8, 28);
			this.listBoxLines.Name = "listBoxLines";
			this.listBoxLines.Size = new System.Drawing.Size(160, 199);
			this.listBoxLines.SelectedIndexChanged += new System.EventHandler(this.listBoxLines_SelectedIndexChanged);
			// 
			// groupBoxNormal
			// 
			this.groupBoxNormal.Controls.Add(this.labelType);
			this.groupBoxNormal.Controls.Add(this.comboBoxType);
			this.groupBoxNormal.Controls.Add(this.labelColor);
			this.groupBoxNormal.Controls.Add(this.comboBoxColor);
			this.groupBoxNormal.Location = new System.Drawing.Point(176, 24);
			this.groupBoxNormal.Name = "groupBoxNormal";
			this.groupBoxNormal.Size = new System.Drawing.Size(216, 80);
			this.groupBoxNormal.Text = "Normal";
			// 
			// labelType
			// 
			this.labelType.Location = new System.Drawing.Point(8, 24);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(52, 16);
			this.labelType.Text = "Type:";
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Location = new System.Drawing.Point(64, 20);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(140, 21);
			// 
			// labelColor
			// 
			this.labelColor.Location = new System.Drawing.Point(8, 52);
			this.labelColor.Name = "labelColor";
			this.labelColor.Size = new System.Drawing.Size(52, 16);
			this.labelColor.Text = "Color:";
			// 
			// comboBoxColor
			// 
			this.comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxColor.Location = new System.Drawing.Point(64, 48);
			this.comboBoxColor.Name = "comboBoxColor";
			this.comboBoxColor.Size = new System.Drawing.Size(140, 21);
			// 
			// groupBoxInterval
			// 
			this.groupBoxInterval.Controls.Add(this.comboBoxInterval);
			this.groupBoxInterval.Controls.Add(this.labelIntervalType);
			this.groupBoxInterval.Controls.Add(this.comboBoxIntervalType);
			this.groupBoxInterval.Controls.Add(this.labelIntervalColor);
			this.groupBoxInterval.Controls.Add(this.comboBoxIntervalColor);
			this.groupBoxInterval.Location = new System.Drawing.Point(176, 112);
			this.groupBoxInterval.Name = "groupBoxInterval";
			this.groupBoxInterval.Size = new System.Drawing.Size(216, 112);
			this.groupBoxInterval.Text = "At interval";
			// 
			// comboBoxInterval
			// 
			this.comboBoxInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInterval.Location = new System.Drawing.Point(64, 20);
			this.comboBoxInterval.Name = "comboBoxInterval";
			this.comboBoxInterval.Size = new System.Drawing.Size(72, 21);
			// 
			// labelIntervalType
			// 
			this.labelIntervalType.Location = new System.Drawing.Point(8, 56);
			this.labelIntervalType.Name = "labelIntervalType";
			this.labelIntervalType.Size = new System.Drawing.Size(52, 16);
			this.labelIntervalType.Text = "Type:";
			// 
			// comboBoxIntervalType
			// 
			this.comboBoxIntervalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIntervalType.Location = new System.Drawing.Point(64, 52);
			this.comboBoxIntervalType.Name = "comboBoxIntervalType";
			this.comboBoxIntervalType.Size = new System.Drawing.Size(140, 21);
			// 
			// labelIntervalColor
			// 
			this.labelIntervalColor.Location = new System.Drawing.Point(8, 84);
			this.labelIntervalColor.Name = "labelIntervalColor";
			this.labelIntervalColor.Size = new System.Drawing.Size(52, 16);
			this.labelIntervalColor.Text = "Color:";
			// 
			// comboBoxIntervalColor
			// 
			this.comboBoxIntervalColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIntervalColor.Location = new System.Drawing.Point(64, 80);
			this.comboBoxIntervalColor.Name = "comboBoxIntervalColor";
			this.comboBoxIntervalColor.Size = new System.Drawing.Size(140, 21);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(236, 236);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(317, 236);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// GridlinesForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(400, 268);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxInterval);
			this.Controls.Add(this.groupBoxNormal);
			this.Controls.Add(this.listBoxLines);
			this.Controls.Add(this.labelLine);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GridlinesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gridlines";
			this.groupBoxNormal.ResumeLayout(false);
			this.groupBoxInterval.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Keeps the line still shown, whose edits are otherwise only in the combos.
			KeepLine();
			// These indices follow the order of LineNames and mLines.
			mView.GGridlines.GanttRows = mLines[0];
			mView.GGridlines.BarRows = mLines[1];
			mView.GGridlines.TopTierColumn = mLines[2];
			mView.GGridlines.MiddleTierColumn = mLines[3];
			mView.GGridlines.BottomTierColumn = mLines[4];
			mView.GGridlines.CurrentDate = mLines[5];
			mView.GGridlines.SheetRows = mLines[6];
			mView.GGridlines.SheetColumns = mLines[7];
			mView.GGridlines.TitleVertical = mLines[8];
			mView.GGridlines.TitleHorizontal = mLines[9];
			mView.GGridlines.PageBreaks = mLines[10];
			mView.GGridlines.ProjectStart = mLines[11];
			mView.GGridlines.ProjectFinish = mLines[12];
			mView.GGridlines.StatusDate = mLines[13];
			Global.app.activeView.Invalidate(true);
			// Closes the dialog when it was shown with ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFormat_Gridlines");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
