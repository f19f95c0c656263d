using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Insert > Column: a new column of the view's table: the field it shows, a title of its own
	/// (the field's title when empty), the alignment of title and data, the width in characters
	/// and whether the text wraps. After OK, Column holds it; the grid puts it before its active
	/// column.
	/// </summary>
	public class ColumnDefinition : System.Windows.Forms.Form
	{
		/// <summary>
		/// A field in the list: its title and its field ID.
		/// </summary>
		private class ColumnField
		{
			public string Text;
			public int ID;
			public ColumnField(string text, int id)
			{
				Text = text;
				ID = id;
			}
			public override string ToString()
			{
				return Text;
			}
		}

		private System.Windows.Forms.Label labelFieldName;
		private System.Windows.Forms.ComboBox comboBoxFields;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Label labelAlignTitle;
		private System.Windows.Forms.ComboBox comboBoxAlignTitle;
		private System.Windows.Forms.Label labelAlignData;
		private System.Windows.Forms.ComboBox comboBoxAlignData;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.NumericUpDown numericUpDownWidth;
		private System.Windows.Forms.CheckBox checkBoxWrapping;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;

		/// <summary>
		/// The column defined, once the dialog is closed with OK; null before.
		/// </summary>
		public Column Column;

		/// <param name="view">the view whose table gets the column</param>
		public ColumnDefinition(ViewData view)
		{
			InitializeComponent();

			mView = view;
			MPPFile mFile = Global.app.mFile;
			// The fields are the file's column titles for the view's item type. Titles without a
			// name are skipped, and custom names show as "Custom ( Name )".
			SortedList<int, ColumnTitle> titles = (mView.ItemsType == ClassType.Resource) ? mFile.ColumnsResource : mFile.ColumnsTask;
			ArrayList fields = new ArrayList();
			foreach (ColumnTitle title in titles.Values)
			{
				if (title.Name == null || title.Name == "")
				{
					continue;
				}
				fields.Add(new ColumnField(title.HasCustom ? title.CustomName + " ( " + title.Name + " )" : title.Name, title.ID));
			}
			// Sorting before the search keeps each index in fields equal to its index in the combo
			// box, which the ID search relies on.
			fields.Sort(new NamesComparer());
			comboBoxFields.Items.AddRange(fields.ToArray());
			// The ID field first (task ID 23, resource ID 0).
			int idField = (mView.ItemsType == ClassType.Resource) ? 0 : TaskFieldConstants.ID;
			// There is no break, so if two entries share the ID the last one is selected.
			for (int i = 0; i < fields.Count; i++)
			{
				if (((ColumnField)fields[i]).ID == idField)
				{
					comboBoxFields.SelectedIndex = i;
				}
			}
			// Without the ID field the first field is selected. An empty list leaves nothing
			// selected, and OK then does nothing.
			if (comboBoxFields.SelectedIndex < 0 && fields.Count > 0)
			{
				comboBoxFields.SelectedIndex = 0;
			}

			// The title defaults to centre and the data to right, stored as 2 and 3.
			comboBoxAlignTitle.SelectedIndex = 1;
			comboBoxAlignData.SelectedIndex = 2;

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
			this.labelFieldName = new System.Windows.Forms.Label();
			this.comboBoxFields = new System.Windows.Forms.ComboBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelAlignTitle = new System.Windows.Forms.Label();
			this.comboBoxAlignTitle = new System.Windows.Forms.ComboBox();
			this.labelAlignData = new System.Windows.Forms.Label();
			this.comboBoxAlignData = new System.Windows.Forms.ComboBox();
			this.labelWidth = new System.Windows.Forms.Label();
			this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
			this.checkBoxWrapping = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
			this.SuspendLayout();
			Label[] labels = new Label[] { labelFieldName, labelTitle, labelAlignTitle, labelAlignData, labelWidth };
			string[] texts = new string[] { "Field name:", "Title:", "Align title:", "Align data:", "Width:" };
			// 
			// the labels, one line each
			// 
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Location = new System.Drawing.Point(8, 12 + i * 28);
				labels[i].Name = "label" + i;
				labels[i].Size = new System.Drawing.Size(88, 16);
				labels[i].Text = texts[i];
				this.Controls.Add(labels[i]);
			}
			// 
			// comboBoxFields
			// 
			this.comboBoxFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFields.Location = new System.Drawing.Point(100, 8);
			this.comboBoxFields.Name = "comboBoxFields";
			this.comboBoxFields.Size = new System.Drawing.Size(240, 21);
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Location = new System.Drawing.Point(100, 36);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(240, 20);
			// 
			// comboBoxAlignTitle
			// 
			this.comboBoxAlignTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlignTitle.Items.AddRange(new object[] { "Left", "Center", "Right" });
			this.comboBoxAlignTitle.Location = new System.Drawing.Point(100, 64);
			this.comboBoxAlignTitle.Name = "comboBoxAlignTitle";
			this.comboBoxAlignTitle.Size = new System.Drawing.Size(100, 21);
			// 
			// comboBoxAlignData
			// 
			this.comboBoxAlignData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlignData.Items.AddRange(new object[] { "Left", "Center", "Right" });
			this.comboBoxAlignData.Location = new System.Drawing.Point(100, 92);
			this.comboBoxAlignData.Name = "comboBoxAlignData";
			this.comboBoxAlignData.Size = new System.Drawing.Size(100, 21);
			// 
			// numericUpDownWidth
			// 
			this.numericUpDownWidth.Location = new System.Drawing.Point(100, 120);
			this.numericUpDownWidth.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownWidth.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// checkBoxWrapping
			// 
			this.checkBoxWrapping.Checked = true;
			this.checkBoxWrapping.Location = new System.Drawing.Point(176, 120);
			this.checkBoxWrapping.Name = "checkBoxWrapping";
			this.checkBoxWrapping.Size = new System.Drawing.Size(164, 20);
			this.checkBoxWrapping.Text = "Header text wrapping";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(184, 152);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(265, 152);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// ColumnDefinition
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(348, 184);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxWrapping);
			this.Controls.Add(this.numericUpDownWidth);
			this.Controls.Add(this.comboBoxAlignData);
			this.Controls.Add(this.comboBoxAlignTitle);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(this.comboBoxFields);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColumnDefinition";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Column Definition";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Alignments are stored 1 left, 2 centre, 3 right.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ColumnField field = comboBoxFields.SelectedItem as ColumnField;
			if (field == null)
			{
				return;
			}
			// Adding 1 turns the list index into the stored alignment, e.g. Center at index 1
			// becomes 2. An empty title is passed on as empty.
			Column = new Column(mView.Table, field.ID, (int)numericUpDownWidth.Value, comboBoxAlignTitle.SelectedIndex + 1,
				comboBoxAlignData.SelectedIndex + 1, textBoxTitle.Text, checkBoxWrapping.Checked);
			// DialogResult is set only here, so OK with no field leaves the dialog open and Column
			// null.
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMInsertColumn");
				labelFieldName.Text = Global.lang.ValueForKey("kFRMInsertColumn_FieldName") + ":";
				labelTitle.Text = Global.lang.ValueForKey("kFRMInsertColumn_Title") + ":";
				labelAlignTitle.Text = Global.lang.ValueForKey("kFRMInsertColumn_AlignTitle") + ":";
				labelAlignData.Text = Global.lang.ValueForKey("kFRMInsertColumn_AlignData") + ":";
				labelWidth.Text = Global.lang.ValueForKey("kFRMInsertColumn_Width") + ":";
				checkBoxWrapping.Text = Global.lang.ValueForKey("kFRMInsertColumn_Wrapping");
				// Items are replaced in place, keeping their positions so that the index + 1
				// mapping in buttonOK_Click still holds.
				for (int i = 0; i < 3; i++)
				{
					string key = (i == 0) ? "kFRMInsertColumn_Align_Left" : (i == 1) ? "kFRMInsertColumn_Align_Center" : "kFRMInsertColumn_Align_Right";
					comboBoxAlignTitle.Items[i] = Global.lang.ValueForKey(key);
					comboBoxAlignData.Items[i] = Global.lang.ValueForKey(key);
				}
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
