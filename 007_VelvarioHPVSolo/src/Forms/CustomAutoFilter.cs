using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// The "(Custom...)" entry of a column's AutoFilter: shows the rows whose field passes one
	/// test, or two joined by And or Or (equals, is greater than, contains, ...), against a value
	/// picked from the column's values or typed. OK makes that the column's AutoFilter entry; the
	/// screen then filters the view again.
	/// </summary>
	public class CustomAutoFilter : System.Windows.Forms.Form
	{
		/// <summary>
		/// A test in the lists: its text and its filter type.
		/// </summary>
		private class Test
		{
			public string Text;
			public AutoFilter.FilterType.FilterTypesEnum Type;
			public Test(string text, AutoFilter.FilterType.FilterTypesEnum type)
			{
				Text = text;
				Type = type;
			}
			public override string ToString()
			{
				return Text;
			}
		}

		private System.Windows.Forms.Label labelShow;
		private System.Windows.Forms.Label labelField;
		private System.Windows.Forms.ComboBox comboBoxTest1;
		private System.Windows.Forms.ComboBox comboBoxValue1;
		private System.Windows.Forms.RadioButton radioButtonAnd;
		private System.Windows.Forms.RadioButton radioButtonOr;
		private System.Windows.Forms.ComboBox comboBoxTest2;
		private System.Windows.Forms.ComboBox comboBoxValue2;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private AutoFilter mAutoFilter;
		private ColumnAutoFilter mColumn;

		public CustomAutoFilter(AutoFilter af, ColumnAutoFilter caf)
		{
			InitializeComponent();

			mAutoFilter = af;
			mColumn = caf;
			SetLanguage(false);

			Test[] tests = new Test[] {
				new Test(Global.lang.ValueForKey("kFRMFindTask_Test_Equals"), AutoFilter.FilterType.FilterTypesEnum.EQUALS),
				new Test(Global.lang.ValueForKey("kFRMFindTask_Test_NotEqual"), AutoFilter.FilterType.FilterTypesEnum.DOES_NOT_EQUAL),
				new Test("is greater than", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN),
				new Test("is greater than or equal to", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO),
				new Test("is less than", AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN),
				new Test("is less than or equal to", AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO),
				new Test(Global.lang.ValueForKey("kFRMFindTask_Test_Contains"), AutoFilter.FilterType.FilterTypesEnum.CONTAINS),
				new Test(Global.lang.ValueForKey("kFRMFindTask_Test_NotContain"), AutoFilter.FilterType.FilterTypesEnum.DOES_NOT_CONTAIN) };
			comboBoxTest1.Items.AddRange(tests);
			// The empty NONE entry comes first so the second row is optional. This puts every test
			// in comboBoxTest2 one index past its place in tests.
			comboBoxTest2.Items.Add(new Test("", AutoFilter.FilterType.FilterTypesEnum.NONE));
			comboBoxTest2.Items.AddRange(tests);
			comboBoxTest1.SelectedIndex = 0;
			comboBoxTest2.SelectedIndex = 0;
			// The column's preset (contains for text fields, equals for the others).
			if (caf.SelectedItem != null && caf.SelectedItem.Value1 != null)
			{
				// comboBoxTest1 holds exactly the tests array in order, so i is also the list
				// index. With no matching type the first test (equals) stays selected.
				for (int i = 0; i < tests.Length; i++)
				{
					if (tests[i].Type == caf.SelectedItem.Value1.FilterType)
					{
						comboBoxTest1.SelectedIndex = i;
					}
				}
			}

			// A field missing from the project's column titles leaves the label empty rather than
			// failing.
			SortedList<int, ColumnTitle> columns = (caf.ClassType == ClassType.Resource) ? caf.mFile.ColumnsResource : caf.mFile.ColumnsTask;
			labelField.Text = columns.ContainsKey(caf.FieldType) ? columns[caf.FieldType].DisplayName : "";

			ViewData view = Global.app.upperView.View;
			// The values come from all tasks or resources of the upper view, and the same array
			// fills both value lists.
			object[] values = af.GetObjectList(caf.mFile, caf.ClassType == ClassType.Resource ? view.AllResources : view.AllTasks, caf.FieldType);
			comboBoxValue1.Items.AddRange(values);
			comboBoxValue2.Items.AddRange(values);
		}

		/// <summary>
		/// The value of a row: the column's own value when one of the list is chosen, else the text
		/// typed (which the AutoFilter compares as text).
		/// </summary>
		private static object ValueOf(ComboBox comboBox)
		{
			AutoFilterListItem item = comboBox.SelectedItem as AutoFilterListItem;
			// A DropDown combo can keep a selected item after the user edits its text. The item's
			// value is used only while the text still matches it; otherwise the typed text is
			// used.
			if (item != null && item.ToString() == comboBox.Text)
			{
				return item.Value1.First;
			}
			return comboBox.Text;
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
			this.labelShow = new System.Windows.Forms.Label();
			this.labelField = new System.Windows.Forms.Label();
			this.comboBoxTest1 = new System.Windows.Forms.ComboBox();
			this.comboBoxValue1 = new System.Windows.Forms.ComboBox();
			this.radioButtonAnd = new System.Windows.Forms.RadioButton();
			this.radioButtonOr = new System.Windows.Forms.RadioButton();
			this.comboBoxTest2 = new System.Windows.Forms.ComboBox();
			this.comboBoxValue2 = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelShow
			// 
			this.labelShow.Location = new System.Drawing.Point(8, 8);
			this.labelShow.Name = "labelShow";
			this.labelShow.Size = new System.Drawing.Size(120, 16);
			this.labelShow.Text = "Show rows where:";
			// 
			// labelField
			// 
			this.labelField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelField.Location = new System.Drawing.Point(132, 8);
			this.labelField.Name = "labelField";
			this.labelField.Size = new System.Drawing.Size(252, 16);
			// 
			// comboBoxTest1
			// 
			this.comboBoxTest1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTest1.Location = new System.Drawing.Point(8, 32);
			this.comboBoxTest1.Name = "comboBoxTest1";
			this.comboBoxTest1.Size = new System.Drawing.Size(168, 21);
			// 
			// comboBoxValue1
			// 
			this.comboBoxValue1.Location = new System.Drawing.Point(184, 32);
			this.comboBoxValue1.Name = "comboBoxValue1";
			this.comboBoxValue1.Size = new System.Drawing.Size(200, 21);
			// 
			// radioButtonAnd
			// 
			this.radioButtonAnd.Checked = true;
			this.radioButtonAnd.Location = new System.Drawing.Point(16, 60);
			this.radioButtonAnd.Name = "radioButtonAnd";
			this.radioButtonAnd.Size = new System.Drawing.Size(60, 20);
			this.radioButtonAnd.TabStop = true;
			this.radioButtonAnd.Text = "And";
			// 
			// radioButtonOr
			// 
			this.radioButtonOr.Location = new System.Drawing.Point(80, 60);
			this.radioButtonOr.Name = "radioButtonOr";
			this.radioButtonOr.Size = new System.Drawing.Size(60, 20);
			this.radioButtonOr.Text = "Or";
			// 
			// comboBoxTest2
			// 
			this.comboBoxTest2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTest2.Location = new System.Drawing.Point(8, 86);
			this.comboBoxTest2.Name = "comboBoxTest2";
			this.comboBoxTest2.Size = new System.Drawing.Size(168, 21);
			// 
			// comboBoxValue2
			// 
			this.comboBoxValue2.Location = new System.Drawing.Point(184, 86);
			this.comboBoxValue2.Name = "comboBoxValue2";
			this.comboBoxValue2.Size = new System.Drawing.Size(200, 21);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(228, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(309, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// CustomAutoFilter
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(392, 152);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxValue2);
			this.Controls.Add(this.comboBoxTest2);
			this.Controls.Add(this.radioButtonOr);
			this.Controls.Add(this.radioButtonAnd);
			this.Controls.Add(this.comboBoxValue1);
			this.Controls.Add(this.comboBoxTest1);
			this.Controls.Add(this.labelField);
			this.Controls.Add(this.labelShow);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomAutoFilter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom AutoFilter";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds the column's entry from the two rows (the second only when it has a test) and
		/// closes with OK; an entry the AutoFilter cannot use keeps the dialog open.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Test test1 = (Test)comboBoxTest1.SelectedItem;
			Test test2 = (Test)comboBoxTest2.SelectedItem;
			// When the second test is NONE, its value is passed as null, so an unused second row
			// never contributes a value.
			AutoFilterListItemValueTag entry = new AutoFilterListItemValueTag(mColumn.FieldType, mColumn.ClassType,
				new AutoFilterListItemGenericTag(mColumn.mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom).ToString(),
				test1.Type, ValueOf(comboBoxValue1),
				radioButtonOr.Checked ? AutoFilter.AndOrEnum.OR : AutoFilter.AndOrEnum.AND,
				test2.Type, (test2.Type == AutoFilter.FilterType.FilterTypesEnum.NONE) ? null : ValueOf(comboBoxValue2));
			// DialogResult stays unset here, so the dialog remains open for correction.
			if (!entry.IsValid())
			{
				return;
			}
			// The entry is stored on the column before AddColumn so the registered column carries
			// it.
			mColumn.SelectedItem = entry;
			mAutoFilter.AddColumn(mColumn.FieldType, mColumn);
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			// In English the designer texts stand unless ByPass forces the lookup.
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kProject_Autofilter") + " - " + Global.lang.ValueForKey("kCustom");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
