using System;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Format > Layout of a Gantt view: how links are drawn (none, L-shaped, S-shaped), the date
	/// format of the bar texts, the bar height, rolled-up bars and task splits. OK writes them into
	/// the view's Gantt layout and redraws the view.
	/// </summary>
	public class Layout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxLinks;
		private System.Windows.Forms.RadioButton radioButtonNone;
		private System.Windows.Forms.RadioButton radioButtonLShaped;
		private System.Windows.Forms.RadioButton radioButtonSShaped;
		private System.Windows.Forms.GroupBox groupBoxBars;
		private System.Windows.Forms.Label labelDateFormat;
		private System.Windows.Forms.ComboBox comboBoxDateFormat;
		private System.Windows.Forms.Label labelBarHeight;
		private System.Windows.Forms.ComboBox comboBoxBarHeight;
		private System.Windows.Forms.CheckBox checkBoxAllwaysRollup;
		private System.Windows.Forms.CheckBox checkBoxHideRollup;
		private System.Windows.Forms.CheckBox checkBoxRoundBars;
		private System.Windows.Forms.CheckBox checkBoxShowSplits;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;

		public Layout(ViewData view)
		{
			InitializeComponent();

			mView = view;
			// A link type other than these three leaves no button checked, and OK then stores
			// SShaped.
			radioButtonNone.Checked = mView.GLayout.LinkType == LinkTypeEnum.None;
			radioButtonLShaped.Checked = mView.GLayout.LinkType == LinkTypeEnum.LShaped;
			radioButtonSShaped.Checked = mView.GLayout.LinkType == LinkTypeEnum.SShaped;
			Global.app.OptionsViewDate.Fill(comboBoxDateFormat, mView.GLayout.DateFormatType, false);
			for (int i = 0; i < ViewData.BarHeightList.Length; i++)
			{
				comboBoxBarHeight.Items.Add(ViewData.BarHeightList[i].ToString());
				if (ViewData.BarHeightList[i] == mView.GLayout.BarHeight)
				{
					// When no entry matches, the combo stays empty and OK keeps the stored height.
					comboBoxBarHeight.SelectedIndex = i;
				}
			}
			checkBoxAllwaysRollup.Checked = mView.GLayout.AllwaysRollup;
			checkBoxHideRollup.Checked = mView.GLayout.HideRollup;
			// Setting Checked fires CheckedChanged only on a change, so the enabled state is also
			// set here for a view with rollup off.
			checkBoxHideRollup.Enabled = checkBoxAllwaysRollup.Checked;
			checkBoxRoundBars.Checked = mView.GLayout.RoundBars;
			checkBoxShowSplits.Checked = mView.GLayout.ShowSplit;

			SetLanguage(false);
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
			this.groupBoxLinks = new System.Windows.Forms.GroupBox();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.radioButtonLShaped = new System.Windows.Forms.RadioButton();
			this.radioButtonSShaped = new System.Windows.Forms.RadioButton();
			this.groupBoxBars = new System.Windows.Forms.GroupBox();
			this.labelDateFormat = new System.Windows.Forms.Label();
			this.comboBoxDateFormat = new System.Windows.Forms.ComboBox();
			this.labelBarHeight = new System.Windows.Forms.Label();
			this.comboBoxBarHeight = new System.Windows.Forms.ComboBox();
			this.checkBoxAllwaysRollup = new System.Windows.Forms.CheckBox();
			this.checkBoxHideRollup = new System.Windows.Forms.CheckBox();
			this.checkBoxRoundBars = new System.Windows.Forms.CheckBox();
			this.checkBoxShowSplits = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxLinks.SuspendLayout();
			this.groupBoxBars.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxLinks
			// 
			this.groupBoxLinks.Controls.Add(this.radioButtonNone);
			this.groupBoxLinks.Controls.Add(this.radioButtonLShaped);
			this.groupBoxLinks.Controls.Add(this.radioButtonSShaped);
			this.groupBoxLinks.Location = new System.Drawing.Point(8, 8);
			this.groupBoxLinks.Name = "groupBoxLinks";
			this.groupBoxLinks.Size = new System.Drawing.Size(320, 48);
			this.groupBoxLinks.Text = "Links";
			// 
			// radioButtonNone
			// 
			this.radioButtonNone.Location = new System.Drawing.Point(12, 20);
			this.radioButtonNone.Name = "radioButtonNone";
			this.radioButtonNone.Size = new System.Drawing.Size(90, 20);
			this.radioButtonNone.Text = "No links";
			// 
			// radioButtonLShaped
			// 
			this.radioButtonLShaped.Location = new System.Drawing.Point(112, 20);
			this.radioButtonLShaped.Name = "radioButtonLShaped";
			this.radioButtonLShaped.Size = new System.Drawing.Size(90, 20);
			this.radioButtonLShaped.Text = "L-shaped";
			// 
			// radioButtonSShaped
			// 
			this.radioButtonSShaped.Location = new System.Drawing.Point(212, 20);
			this.radioButtonSShaped.Name = "radioButtonSShaped";
			this.radioButtonSShaped.Size = new System.Drawing.Size(90, 20);
			this.radioButtonSShaped.Text = "S-shaped";
			// 
			// groupBoxBars
			// 
			this.groupBoxBars.Controls.Add(this.labelDateFormat);
			this.groupBoxBars.Controls.Add(this.comboBoxDateFormat);
			this.groupBoxBars.Controls.Add(this.labelBarHeight);
			this.groupBoxBars.Controls.Add(this.comboBoxBarHeight);
			this.groupBoxBars.Controls.Add(this.checkBoxAllwaysRollup);
			this.groupBoxBars.Controls.Add(this.checkBoxHideRollup);
			this.groupBoxBars.Controls.Add(this.checkBoxRoundBars);
			this.groupBoxBars.Controls.Add(this.checkBoxShowSplits);
			this.groupBoxBars.Location = new System.Drawing.Point(8, 64);
			this.groupBoxBars.Name = "groupBoxBars";
			this.groupBoxBars.Size = new System.Drawing.Size(320, 176);
			this.groupBoxBars.Text = "Bars";
			// 
			// labelDateFormat
			// 
			this.labelDateFormat.Location = new System.Drawing.Point(12, 24);
			this.labelDateFormat.Name = "labelDateFormat";
			this.labelDateFormat.Size = new System.Drawing.Size(96, 16);
			this.labelDateFormat.Text = "Date format:";
			// 
			// comboBoxDateFormat
			// 
			this.comboBoxDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDateFormat.Location = new System.Drawing.Point(112, 20);
			this.comboBoxDateFormat.Name = "comboBoxDateFormat";
			this.comboBoxDateFormat.Size = new System.Drawing.Size(196, 21);
			// 
			// labelBarHeight
			// 
			this.labelBarHeight.Location = new System.Drawing.Point(12, 52);
			this.labelBarHeight.Name = "labelBarHeight";
			this.labelBarHeight.Size = new System.Drawing.Size(96, 16);
			this.labelBarHeight.Text = "Bar height:";
			// 
			// comboBoxBarHeight
			// 
			this.comboBoxBarHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBarHeight.Location = new System.Drawing.Point(112, 48);
			this.comboBoxBarHeight.Name = "comboBoxBarHeight";
			this.comboBoxBarHeight.Size = new System.Drawing.Size(60, 21);
			// 
			// checkBoxAllwaysRollup
			// 
			this.checkBoxAllwaysRollup.Location = new System.Drawing.Point(12, 80);
			this.checkBoxAllwaysRollup.Name = "checkBoxAllwaysRollup";
			this.checkBoxAllwaysRollup.Size = new System.Drawing.Size(296, 20);
			this.checkBoxAllwaysRollup.Text = "Always roll up Gantt bars";
			this.checkBoxAllwaysRollup.CheckedChanged += new System.EventHandler(this.checkBoxAllwaysRollup_CheckedChanged);
			// 
			// checkBoxHideRollup
			// 
			this.checkBoxHideRollup.Location = new System.Drawing.Point(28, 102);
			this.checkBoxHideRollup.Name = "checkBoxHideRollup";
			this.checkBoxHideRollup.Size = new System.Drawing.Size(280, 20);
			this.checkBoxHideRollup.Text = "Hide rollup bars when summary expanded";
			// 
			// checkBoxRoundBars
			// 
			this.checkBoxRoundBars.Location = new System.Drawing.Point(12, 124);
			this.checkBoxRoundBars.Name = "checkBoxRoundBars";
			this.checkBoxRoundBars.Size = new System.Drawing.Size(296, 20);
			this.checkBoxRoundBars.Text = "Round bars to whole days";
			// 
			// checkBoxShowSplits
			// 
			this.checkBoxShowSplits.Location = new System.Drawing.Point(12, 146);
			this.checkBoxShowSplits.Name = "checkBoxShowSplits";
			this.checkBoxShowSplits.Size = new System.Drawing.Size(296, 20);
			this.checkBoxShowSplits.Text = "Show bar splits";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(172, 248);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(253, 248);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// Layout
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(336, 280);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxBars);
			this.Controls.Add(this.groupBoxLinks);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Layout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Layout";
			this.groupBoxLinks.ResumeLayout(false);
			this.groupBoxBars.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Rollup bars can only be hidden when they are always rolled up.
		/// </summary>
		private void checkBoxAllwaysRollup_CheckedChanged(object sender, System.EventArgs e)
		{
			checkBoxHideRollup.Enabled = checkBoxAllwaysRollup.Checked;
		}

		/// <summary>
		/// The bar height is stored as its position in ViewData.BarHeightList and the date format
		/// as its pattern ID.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (radioButtonNone.Checked)
			{
				mView.GLayout.LinkType = LinkTypeEnum.None;
			}
			else
			{
				// Neither None nor L-shaped checked means S-shaped.
				mView.GLayout.LinkType = radioButtonLShaped.Checked ? LinkTypeEnum.LShaped : LinkTypeEnum.SShaped;
			}
			// Without a selection the stored format stays.
			if (comboBoxDateFormat.SelectedIndex >= 0)
			{
				mView.GLayout.DateFormatType = Global.app.OptionsViewDate.GetID(comboBoxDateFormat.SelectedIndex);
			}
			if (comboBoxBarHeight.SelectedIndex >= 0)
			{
				mView.GLayout.BarHeight = comboBoxBarHeight.SelectedIndex;
			}
			mView.GLayout.AllwaysRollup = checkBoxAllwaysRollup.Checked;
			// Saved as shown even while disabled, so the choice is kept for when rollup is turned
			// on again.
			mView.GLayout.HideRollup = checkBoxHideRollup.Checked;
			mView.GLayout.RoundBars = checkBoxRoundBars.Checked;
			mView.GLayout.ShowSplit = checkBoxShowSplits.Checked;
			// Redraws the active view and its child controls so the new layout shows.
			Global.app.activeView.Invalidate(true);
			// Closes the dialog when it was shown with ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			// English texts come from the designer; only ByPass or another language loads them
			// from Global.lang.
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMLayout");
				groupBoxLinks.Text = Global.lang.ValueForKey("kFRMLayout_Links");
				groupBoxBars.Text = Global.lang.ValueForKey("kFRMLayout_Bars");
				// The colon is appended to match the designer's English labels.
				labelDateFormat.Text = Global.lang.ValueForKey("kFRMLayout_DateFormat") + ":";
				labelBarHeight.Text = Global.lang.ValueForKey("kFRMLayout_BarHeight") + ":";
				checkBoxAllwaysRollup.Text = Global.lang.ValueForKey("kFRMLayout_AllwaysRollup");
				checkBoxHideRollup.Text = Global.lang.ValueForKey("kFRMLayout_HideRollup");
				checkBoxRoundBars.Text = Global.lang.ValueForKey("kFRMLayout_RoundBars");
				checkBoxShowSplits.Text = Global.lang.ValueForKey("kFRMLayout_ShowSplits");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
