using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.HPV_Solo.Screens;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Edit > Find: looks for the next task of the view whose field (ID, name, notes or resource
	/// names) equals or contains the text, down or up from the last one found. The search itself
	/// is the screen's (FindTasks_Initiate, FindTasks_FindNext over its FindTasks_status); the
	/// dialog fills that status and starts the search again whenever a criterion changed.
	/// </summary>
	public class FindTask : System.Windows.Forms.Form
	{
		/// <summary>
		/// The fields of the "Look in field" list, in its order.
		/// </summary>
		private static readonly int[] Fields = new int[] { TaskFieldConstants.ID, TaskFieldConstants.Name, TaskFieldConstants.NotesText, TaskFieldConstants.ResourceNames };

		/// <summary>
		/// The tests of the test list, in its order.
		/// </summary>
		private static readonly ScreenControl.FindTasks_Status.ETestToPerform[] Tests = new ScreenControl.FindTasks_Status.ETestToPerform[] {
			ScreenControl.FindTasks_Status.ETestToPerform.Equals,
			ScreenControl.FindTasks_Status.ETestToPerform.Equals_Not,
			ScreenControl.FindTasks_Status.ETestToPerform.Contains,
			ScreenControl.FindTasks_Status.ETestToPerform.Contains_Not };

		private System.Windows.Forms.Label labelFindWhat;
		private System.Windows.Forms.TextBox textBoxFindWhat;
		private System.Windows.Forms.Label labelLookInField;
		private System.Windows.Forms.ComboBox comboBoxField;
		private System.Windows.Forms.ComboBox comboBoxTest;
		private System.Windows.Forms.Label labelSearch;
		private System.Windows.Forms.ComboBox comboBoxSearch;
		private System.Windows.Forms.CheckBox checkBoxMatchCase;
		private System.Windows.Forms.Label labelFound;
		private System.Windows.Forms.Button buttonFindNext;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.Container components = null;

		private ScreenControl mScreen;
		private string mFoundText = "Found the task (ID:%1) \"%2\"";
		private string mNotFoundText = "No task was found.";
		/// <summary>
		/// False until the screen's search has been started with the criteria shown.
		/// </summary>
		private bool mInitiated;

		public FindTask(ScreenControl screen)
		{
			InitializeComponent();

			mScreen = screen;
			SetLanguage(false);

			ScreenControl.FindTasks_Status status = mScreen.FindTasks_status;
			// FindWhat is static on FindTasks_Status, so the text carries over from one Find
			// dialog to the next.
			textBoxFindWhat.Text = ScreenControl.FindTasks_Status.FindWhat;
			// A field or test not in the lists (IndexOf gives -1) falls back to the first entry.
			comboBoxField.SelectedIndex = Math.Max(0, Array.IndexOf(Fields, status.FieldType));
			comboBoxTest.SelectedIndex = Math.Max(0, Array.IndexOf(Tests, status.TestToPerform));
			// Index 1 is Up; anything else searches down.
			comboBoxSearch.SelectedIndex = (status.Direction == ScreenControl.FindTasks_Status.EDirection.Up) ? 1 : 0;
			checkBoxMatchCase.Checked = status.MatchCase;
			// The first Find Next always starts the search afresh.
			mInitiated = false;

			// The handlers are attached after the controls are filled, so loading the saved
			// criteria does not count as a change. Direction is not watched, so changing it
			// continues the current search.
			textBoxFindWhat.TextChanged += new EventHandler(Criteria_Changed);
			comboBoxField.SelectedIndexChanged += new EventHandler(Criteria_Changed);
			comboBoxTest.SelectedIndexChanged += new EventHandler(Criteria_Changed);
			checkBoxMatchCase.CheckedChanged += new EventHandler(Criteria_Changed);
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
			this.labelFindWhat = new System.Windows.Forms.Label();
			this.textBoxFindWhat = new System.Windows.Forms.TextBox();
			this.labelLookInField = new System.Windows.Forms.Label();
			this.comboBoxField = new System.Windows.Forms.ComboBox();
			this.comboBoxTest = new System.Windows.Forms.ComboBox();
			this.labelSearch = new System.Windows.Forms.Label();
			this.comboBoxSearch = new System.Windows.Forms.ComboBox();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.labelFound = new System.Windows.Forms.Label();
			this.buttonFindNext = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelFindWhat
			// 
			this.labelFindWhat.Location = new System.Drawing.Point(8, 12);
			this.labelFindWhat.Name = "labelFindWhat";
			this.labelFindWhat.Size = new System.Drawing.Size(88, 16);
			this.labelFindWhat.TabIndex = 0;
			this.labelFindWhat.Text = "Find what:";
			// 
			// textBoxFindWhat
			// 
			this.textBoxFindWhat.Location = new System.Drawing.Point(100, 8);
			this.textBoxFindWhat.Name = "textBoxFindWhat";
			this.textBoxFindWhat.Size = new System.Drawing.Size(284, 20);
			this.textBoxFindWhat.TabIndex = 1;
			// 
			// labelLookInField
			// 
			this.labelLookInField.Location = new System.Drawing.Point(8, 40);
			this.labelLookInField.Name = "labelLookInField";
			this.labelLookInField.Size = new System.Drawing.Size(88, 16);
			this.labelLookInField.TabIndex = 2;
			this.labelLookInField.Text = "Look in field:";
			// 
			// comboBoxField
			// 
			this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxField.Items.AddRange(new object[] { "ID", "Name", "Notes", "Resource Names" });
			this.comboBoxField.Location = new System.Drawing.Point(100, 36);
			this.comboBoxField.Name = "comboBoxField";
			this.comboBoxField.Size = new System.Drawing.Size(140, 21);
			this.comboBoxField.TabIndex = 3;
			// 
			// comboBoxTest
			// 
			this.comboBoxTest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTest.Items.AddRange(new object[] { "equals", "does not equal", "contains", "does not contain" });
			this.comboBoxTest.Location = new System.Drawing.Point(244, 36);
			this.comboBoxTest.Name = "comboBoxTest";
			this.comboBoxTest.Size = new System.Drawing.Size(140, 21);
			this.comboBoxTest.TabIndex = 4;
			// 
			// labelSearch
			// 
			this.labelSearch.Location = new System.Drawing.Point(8, 68);
			this.labelSearch.Name = "labelSearch";
			this.labelSearch.Size = new System.Drawing.Size(88, 16);
			this.labelSearch.TabIndex = 5;
			this.labelSearch.Text = "Search:";
			// 
			// comboBoxSearch
			// 
			this.comboBoxSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSearch.Items.AddRange(new object[] { "Down", "Up" });
			this.comboBoxSearch.Location = new System.Drawing.Point(100, 64);
			this.comboBoxSearch.Name = "comboBoxSearch";
			this.comboBoxSearch.Size = new System.Drawing.Size(80, 21);
			this.comboBoxSearch.TabIndex = 6;
			// 
			// checkBoxMatchCase
			// 
			this.checkBoxMatchCase.Location = new System.Drawing.Point(192, 64);
			this.checkBoxMatchCase.Name = "checkBoxMatchCase";
			this.checkBoxMatchCase.Size = new System.Drawing.Size(140, 20);
			this.checkBoxMatchCase.TabIndex = 7;
			this.checkBoxMatchCase.Text = "Match case";
			// 
			// labelFound
			// 
			this.labelFound.Location = new System.Drawing.Point(8, 96);
			this.labelFound.Name = "labelFound";
			this.labelFound.Size = new System.Drawing.Size(376, 16);
			this.labelFound.TabIndex = 8;
			// 
			// buttonFindNext
			// 
			this.buttonFindNext.Location = new System.Drawing.Point(228, 120);
			this.buttonFindNext.Name = "buttonFindNext";
			this.buttonFindNext.Size = new System.Drawing.Size(75, 23);
			this.buttonFindNext.TabIndex = 9;
			this.buttonFindNext.Text = "Find Next";
			this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(309, 120);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 10;
			this.buttonClose.Text = "Close";
			// 
			// FindTask
			// 
			this.AcceptButton = this.buttonFindNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(392, 152);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonFindNext);
			this.Controls.Add(this.labelFound);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.comboBoxSearch);
			this.Controls.Add(this.labelSearch);
			this.Controls.Add(this.comboBoxTest);
			this.Controls.Add(this.comboBoxField);
			this.Controls.Add(this.labelLookInField);
			this.Controls.Add(this.textBoxFindWhat);
			this.Controls.Add(this.labelFindWhat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindTask";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void Criteria_Changed(object sender, EventArgs e)
		{
			mInitiated = false;
		}

		/// <summary>
		/// Writes the criteria into the screen's find status, starts the search over when they
		/// changed, and asks the screen for the next match. The direction may change between two
		/// finds without starting over.
		/// </summary>
		private void buttonFindNext_Click(object sender, System.EventArgs e)
		{
			ScreenControl.FindTasks_Status status = mScreen.FindTasks_status;
			ScreenControl.FindTasks_Status.FindWhat = textBoxFindWhat.Text;
			status.FieldType = Fields[comboBoxField.SelectedIndex];
			status.TestToPerform = Tests[comboBoxTest.SelectedIndex];
			status.Direction = (comboBoxSearch.SelectedIndex == 1) ? ScreenControl.FindTasks_Status.EDirection.Up : ScreenControl.FindTasks_Status.EDirection.Down;
			status.MatchCase = checkBoxMatchCase.Checked;
			if (!mInitiated)
			{
				// The search is started only after the status holds the new criteria, since
				// Initiate runs from that status.
				mScreen.FindTasks_Initiate();
				mInitiated = true;
			}
			if (mScreen.FindTasks_FindNext())
			{
				ArrayList selected = mScreen.GetSelectedItems();
				// The found task is read from the screen's selection. If the first selected item
				// is not a Task, the label is cleared.
				Task task = (selected != null && selected.Count > 0) ? selected[0] as Task : null;
				// For example, with the English text, ID 12 and name Design, this gives: Found the
				// task (ID:12) "Design".
				labelFound.Text = (task == null) ? "" : mFoundText.Replace("%1", task.ID.ToString()).Replace("%2", task.Name);
			}
			else
			{
				labelFound.Text = mNotFoundText;
				// After a miss, the next Find Next starts the search over.
				mInitiated = false;
			}
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMFindTask");
				labelFindWhat.Text = Global.lang.ValueForKey("kFRMFindTask_FindWhat") + ":";
				labelLookInField.Text = Global.lang.ValueForKey("kFRMFindTask_LookInField") + ":";
				labelSearch.Text = Global.lang.ValueForKey("kFRMFindTask_Search") + ":";
				checkBoxMatchCase.Text = Global.lang.ValueForKey("kFRMFindTask_MatchCase");
				comboBoxField.Items[0] = Global.lang.ValueForKey("TASK_ID");
				comboBoxField.Items[1] = Global.lang.ValueForKey("kFRMFindTask_Field_Name");
				comboBoxField.Items[2] = Global.lang.ValueForKey("kFRMFindTask_Field_Notes");
				comboBoxField.Items[3] = Global.lang.ValueForKey("kFRMFindTask_Field_ResourceNames");
				comboBoxTest.Items[0] = Global.lang.ValueForKey("kFRMFindTask_Test_Equals");
				comboBoxTest.Items[1] = Global.lang.ValueForKey("kFRMFindTask_Test_NotEqual");
				comboBoxTest.Items[2] = Global.lang.ValueForKey("kFRMFindTask_Test_Contains");
				comboBoxTest.Items[3] = Global.lang.ValueForKey("kFRMFindTask_Test_NotContain");
				comboBoxSearch.Items[0] = Global.lang.ValueForKey("kFRMFindTask_Search_Down");
				comboBoxSearch.Items[1] = Global.lang.ValueForKey("kFRMFindTask_Search_Up");
				buttonFindNext.Text = Global.lang.ValueForKey("kFRMFindTask");
				buttonClose.Text = Global.lang.ValueForKey("kFile_Close");
			}
			// These two texts are always taken from the language table, English included, unlike
			// the texts above.
			mFoundText = Global.lang.ValueForKey("kFRMFindTask_Found");
			mNotFoundText = Global.lang.ValueForKey("kFRMFindTask_Message1");
		}
	}
}
