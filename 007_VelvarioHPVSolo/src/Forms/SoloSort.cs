using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Project > Sort > Sort by: up to three fields of the view's tasks or resources, each
	/// ascending or descending, and whether tasks keep their outline. Sort writes them into the
	/// view's sort criteria (65535 for a "then by" left empty); the screen then fills the view
	/// again. Reset only puts the choices back to the ID field, ascending.
	/// </summary>
	public class SoloSort : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sort_Criteria value of an unused criterion.
		/// </summary>
		private const int NoCriteria = 65535;

		/// <summary>
		/// A field in the lists: its title and its field ID.
		/// </summary>
		private class SortField
		{
			public string Text;
			public int ID;
			public SortField(string text, int id)
			{
				Text = text;
				ID = id;
			}
			public override string ToString()
			{
				return Text;
			}
		}

		private System.Windows.Forms.Label labelSortBy;
		private System.Windows.Forms.ComboBox comboBoxSortBy;
		private System.Windows.Forms.RadioButton radioButtonSortByAscending;
		private System.Windows.Forms.RadioButton radioButtonSortByDescending;
		private System.Windows.Forms.Label labelThenBy1;
		private System.Windows.Forms.ComboBox comboBoxThenBy1;
		private System.Windows.Forms.RadioButton radioButtonThenBy1Ascending;
		private System.Windows.Forms.RadioButton radioButtonThenBy1Descending;
		private System.Windows.Forms.Label labelThenBy2;
		private System.Windows.Forms.ComboBox comboBoxThenBy2;
		private System.Windows.Forms.RadioButton radioButtonThenBy2Ascending;
		private System.Windows.Forms.RadioButton radioButtonThenBy2Descending;
		private System.Windows.Forms.CheckBox checkBoxKeepOutlineStructure;
		private System.Windows.Forms.Button buttonSort;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;
		private ClassType mType;
		private ArrayList mFields = new ArrayList();

		public SoloSort(ClassType type, ViewData view)
		{
			InitializeComponent();

			mType = type;
			mView = view;
			FillFields(Global.app.mFile);

			comboBoxSortBy.Items.AddRange(mFields.ToArray());
			comboBoxThenBy1.Items.Add("");
			comboBoxThenBy1.Items.AddRange(mFields.ToArray());
			comboBoxThenBy2.Items.Add("");
			comboBoxThenBy2.Items.AddRange(mFields.ToArray());

			// The first list has no empty entry, so a criterion that is not found falls back to
			// the first field.
			comboBoxSortBy.SelectedIndex = Math.Max(0, IndexOfField(mView.Sort_Criteria_1));
			// The "Then by" lists start with an empty entry, so they sit one past mFields. A field
			// at 4 in mFields is at 5 here, and a criterion that is not found (-1, such as 65535)
			// selects the empty entry.
			comboBoxThenBy1.SelectedIndex = IndexOfField(mView.Sort_Criteria_2) + 1;
			comboBoxThenBy2.SelectedIndex = IndexOfField(mView.Sort_Criteria_3) + 1;
			radioButtonSortByAscending.Checked = mView.Sort_Criteria_1_Ascending;
			radioButtonSortByDescending.Checked = !mView.Sort_Criteria_1_Ascending;
			radioButtonThenBy1Ascending.Checked = mView.Sort_Criteria_2_Ascending;
			radioButtonThenBy1Descending.Checked = !mView.Sort_Criteria_2_Ascending;
			radioButtonThenBy2Ascending.Checked = mView.Sort_Criteria_3_Ascending;
			radioButtonThenBy2Descending.Checked = !mView.Sort_Criteria_3_Ascending;
			// The outline can only be kept by tasks that are not grouped.
			checkBoxKeepOutlineStructure.Enabled = mType == ClassType.Task && mView.HasNoGroup;
			// A view with no Sort counts as keeping its outline.
			checkBoxKeepOutlineStructure.Checked = mView.Sort == null || mView.Sort.KeepOutlineStructure;

			SetLanguage(false);
		}

		/// <summary>
		/// The fields of the project's task or resource columns by title. A field with a custom
		/// name is listed under both names, custom name first and built-in name first.
		/// </summary>
		private void FillFields(MPPFile mFile)
		{
			SortedList<int, ColumnTitle> columns = (mType == ClassType.Resource) ? mFile.ColumnsResource : mFile.ColumnsTask;
			foreach (ColumnTitle title in columns.Values)
			{
				// A column without a title is not listed, so it can never be chosen here.
				if (title.Name == null || title.Name == "")
				{
					continue;
				}
				if (title.HasCustom)
				{
					mFields.Add(new SortField(title.CustomName + " ( " + title.Name + " )", title.ID));
					mFields.Add(new SortField(title.Name + " ( " + title.CustomName + " )", title.ID));
				}
				else
				{
					mFields.Add(new SortField(title.Name, title.ID));
				}
			}
			// The list is sorted after it is filled, so the two entries of a custom-named field
			// need not be neighbours; IndexOfField picks whichever comes first.
			mFields.Sort(new NamesComparer());
		}

		/// <summary>
		/// Position of the first entry of a field in the list of fields, or -1.
		/// </summary>
		private int IndexOfField(int id)
		{
			for (int i = 0; i < mFields.Count; i++)
			{
				if (((SortField)mFields[i]).ID == id)
				{
					return i;
				}
			}
			return -1;
		}

		private static int FieldOf(ComboBox comboBox)
		{
			SortField field = comboBox.SelectedItem as SortField;
			// The empty entry is a string, not a SortField, so choosing it writes NoCriteria.
			return (field == null) ? NoCriteria : field.ID;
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
			this.labelSortBy = new System.Windows.Forms.Label();
			this.comboBoxSortBy = new System.Windows.Forms.ComboBox();
			this.radioButtonSortByAscending = new System.Windows.Forms.RadioButton();
			this.radioButtonSortByDescending = new System.Windows.Forms.RadioButton();
			this.labelThenBy1 = new System.Windows.Forms.Label();
			this.comboBoxThenBy1 = new System.Windows.Forms.ComboBox();
			this.radioButtonThenBy1Ascending = new System.Windows.Forms.RadioButton();
			this.radioButtonThenBy1Descending = new System.Windows.Forms.RadioButton();
			this.labelThenBy2 = new System.Windows.Forms.Label();
			this.comboBoxThenBy2 = new System.Windows.Forms.ComboBox();
			this.radioButtonThenBy2Ascending = new System.Windows.Forms.RadioButton();
			this.radioButtonThenBy2Descending = new System.Windows.Forms.RadioButton();
			this.checkBoxKeepOutlineStructure = new System.Windows.Forms.CheckBox();
			this.buttonSort = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			Panel[] rows = new Panel[3];
			Label[] labels = new Label[] { labelSortBy, labelThenBy1, labelThenBy2 };
			ComboBox[] comboBoxes = new ComboBox[] { comboBoxSortBy, comboBoxThenBy1, comboBoxThenBy2 };
			RadioButton[] ascending = new RadioButton[] { radioButtonSortByAscending, radioButtonThenBy1Ascending, radioButtonThenBy2Ascending };
			RadioButton[] descending = new RadioButton[] { radioButtonSortByDescending, radioButtonThenBy1Descending, radioButtonThenBy2Descending };
			string[] names = new string[] { "SortBy", "ThenBy1", "ThenBy2" };
			// 
			// one row per criterion: its title, the field list and the two directions in a panel
			// of their own, so each row's radio buttons are a group
			// 
			for (int i = 0; i < 3; i++)
			{
				labels[i].Location = new System.Drawing.Point(8, 8 + i * 52);
				labels[i].Name = "label" + names[i];
				labels[i].Size = new System.Drawing.Size(200, 16);
				labels[i].Text = (i == 0) ? "Sort by" : "Then by";
				comboBoxes[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				comboBoxes[i].Location = new System.Drawing.Point(8, 26 + i * 52);
				comboBoxes[i].Name = "comboBox" + names[i];
				comboBoxes[i].Size = new System.Drawing.Size(224, 21);
				rows[i] = new Panel();
				rows[i].Location = new System.Drawing.Point(240, 22 + i * 52);
				rows[i].Size = new System.Drawing.Size(104, 40);
				ascending[i].Location = new System.Drawing.Point(0, 0);
				ascending[i].Name = "radioButton" + names[i] + "Ascending";
				ascending[i].Size = new System.Drawing.Size(104, 18);
				ascending[i].Text = "Ascending";
				descending[i].Location = new System.Drawing.Point(0, 20);
				descending[i].Name = "radioButton" + names[i] + "Descending";
				descending[i].Size = new System.Drawing.Size(104, 18);
				descending[i].Text = "Descending";
				rows[i].Controls.Add(ascending[i]);
				rows[i].Controls.Add(descending[i]);
				this.Controls.Add(labels[i]);
				this.Controls.Add(comboBoxes[i]);
				this.Controls.Add(rows[i]);
			}
			// 
			// checkBoxKeepOutlineStructure
			// 
			this.checkBoxKeepOutlineStructure.Location = new System.Drawing.Point(8, 164);
			this.checkBoxKeepOutlineStructure.Name = "checkBoxKeepOutlineStructure";
			this.checkBoxKeepOutlineStructure.Size = new System.Drawing.Size(224, 20);
			this.checkBoxKeepOutlineStructure.Text = "Keep outline structure";
			// 
			// buttonSort
			// 
			this.buttonSort.Location = new System.Drawing.Point(352, 8);
			this.buttonSort.Name = "buttonSort";
			this.buttonSort.Size = new System.Drawing.Size(75, 23);
			this.buttonSort.Text = "Sort";
			this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(352, 36);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonReset
			// 
			this.buttonReset.Location = new System.Drawing.Point(352, 64);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.Text = "Reset";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// SoloSort
			// 
			this.AcceptButton = this.buttonSort;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(436, 192);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSort);
			this.Controls.Add(this.checkBoxKeepOutlineStructure);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SoloSort";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sort";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonSort_Click(object sender, System.EventArgs e)
		{
			mView.Sort_Criteria_1 = FieldOf(comboBoxSortBy);
			mView.Sort_Criteria_2 = FieldOf(comboBoxThenBy1);
			mView.Sort_Criteria_3 = FieldOf(comboBoxThenBy2);
			mView.Sort_Criteria_1_Ascending = radioButtonSortByAscending.Checked;
			mView.Sort_Criteria_2_Ascending = radioButtonThenBy1Ascending.Checked;
			mView.Sort_Criteria_3_Ascending = radioButtonThenBy2Ascending.Checked;
			// The box is enabled only for an ungrouped task view. Otherwise the view's Sort is
			// left as it was, and a Sort is created only when there is a value to write.
			if (checkBoxKeepOutlineStructure.Enabled)
			{
				if (mView.Sort == null)
				{
					mView.Sort = new Velvario.ZENBETRO.Mpp.Sort();
				}
				mView.Sort.KeepOutlineStructure = checkBoxKeepOutlineStructure.Checked;
			}
			// Setting DialogResult closes the modal form.
			this.DialogResult = DialogResult.OK;
		}

		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			// Reset changes only the controls; nothing reaches the view until Sort is pressed.
			// Resources reset to field 0 and tasks to TaskFieldConstants.ID.
			comboBoxSortBy.SelectedIndex = Math.Max(0, IndexOfField(mType == ClassType.Resource ? 0 : TaskFieldConstants.ID));
			comboBoxThenBy1.SelectedIndex = 0;
			comboBoxThenBy2.SelectedIndex = 0;
			radioButtonSortByAscending.Checked = true;
			radioButtonThenBy1Ascending.Checked = true;
			radioButtonThenBy2Ascending.Checked = true;
			// This is set even when the box is disabled, but Sort stores it only while the box is
			// enabled.
			checkBoxKeepOutlineStructure.Checked = true;
		}

		public void SetLanguage(bool ByPass)
		{
			// ByPass forces the language's texts even in English; otherwise English keeps the
			// designer's texts.
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMSort");
				labelSortBy.Text = Global.lang.ValueForKey("kFRMSort_SortBy");
				labelThenBy1.Text = Global.lang.ValueForKey("kFRMSort_ThenBy");
				labelThenBy2.Text = Global.lang.ValueForKey("kFRMSort_ThenBy");
				foreach (RadioButton radioButton in new RadioButton[] { radioButtonSortByAscending, radioButtonThenBy1Ascending, radioButtonThenBy2Ascending })
				{
					radioButton.Text = Global.lang.ValueForKey("kFRMSort_Asc");
				}
				foreach (RadioButton radioButton in new RadioButton[] { radioButtonSortByDescending, radioButtonThenBy1Descending, radioButtonThenBy2Descending })
				{
					radioButton.Text = Global.lang.ValueForKey("kFRMSort_Desc");
				}
				checkBoxKeepOutlineStructure.Text = Global.lang.ValueForKey("kFRMSort_KeepOutlineStructure");
				buttonSort.Text = Global.lang.ValueForKey("kFRMSort_Sort");
				buttonReset.Text = Global.lang.ValueForKey("kFRMSort_Reset");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
