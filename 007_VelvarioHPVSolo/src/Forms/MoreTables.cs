using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// View > Table > More Tables: every task or resource table of the project by name. Apply
	/// makes the chosen table the active view's table, only for tables of the view's own kind
	/// (tasks or resources); the caller then lists the table in the menu and fills the view.
	/// </summary>
	public class MoreTables : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTables;
		private System.Windows.Forms.RadioButton radioButtonTask;
		private System.Windows.Forms.RadioButton radioButtonResource;
		private System.Windows.Forms.ListBox listBoxTables;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;
		private ArrayList mTaskTables = new ArrayList();
		private ArrayList mResourceTables = new ArrayList();

		public MoreTables()
		{
			InitializeComponent();

			mView = Global.app.activeView.View;
			ConstructList(Global.app.mFile);
			radioButtonTask.Checked = mView.ItemsType != ClassType.Resource;
			radioButtonResource.Checked = mView.ItemsType == ClassType.Resource;
			ShowList();
			// Set after ShowList, so the view's table replaces the first-item default.
			listBoxTables.SelectedItem = mView.TableName;

			// Hooked after the radios and the selection are set, so it doesn't rebuild the list
			// and drop the view's table. One radio's event fires once per switch.
			radioButtonTask.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			SetLanguage(false);
		}

		/// <summary>
		/// The named tables of each kind, sorted by name.
		/// </summary>
		private void ConstructList(MPPFile mFile)
		{
			foreach (Table table in mFile.Tables)
			{
				if (table.Name == null || table.Name == String.Empty)
				{
					continue;
				}
				// The kind comes from ResourceFlag here, not from a Type as it does for filters
				// and groups.
				if (table.ResourceFlag)
				{
					mResourceTables.Add(table.Name);
				}
				else
				{
					mTaskTables.Add(table.Name);
				}
			}
			mTaskTables.Sort(new NamesComparer());
			mResourceTables.Sort(new NamesComparer());
		}

		/// <summary>
		/// Lists the tables of the kind chosen, the first one selected. Tables of the other kind
		/// can be looked at but not applied.
		/// </summary>
		private void ShowList()
		{
			ArrayList names = radioButtonTask.Checked ? mTaskTables : mResourceTables;
			listBoxTables.Items.Clear();
			listBoxTables.Items.AddRange(names.ToArray());
			if (names.Count > 0)
			{
				listBoxTables.SelectedIndex = 0;
			}
			bool sameKind = radioButtonTask.Checked == (mView.ItemsType != ClassType.Resource);
			buttonApply.Enabled = sameKind;
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			ShowList();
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
			this.labelTables = new System.Windows.Forms.Label();
			this.radioButtonTask = new System.Windows.Forms.RadioButton();
			this.radioButtonResource = new System.Windows.Forms.RadioButton();
			this.listBoxTables = new System.Windows.Forms.ListBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTables
			// 
			this.labelTables.Location = new System.Drawing.Point(8, 8);
			this.labelTables.Name = "labelTables";
			this.labelTables.Size = new System.Drawing.Size(64, 16);
			this.labelTables.TabIndex = 0;
			this.labelTables.Text = "Tables:";
			// 
			// radioButtonTask
			// 
			this.radioButtonTask.Location = new System.Drawing.Point(80, 6);
			this.radioButtonTask.Name = "radioButtonTask";
			this.radioButtonTask.Size = new System.Drawing.Size(72, 20);
			this.radioButtonTask.TabIndex = 1;
			this.radioButtonTask.Text = "Task";
			// 
			// radioButtonResource
			// 
			this.radioButtonResource.Location = new System.Drawing.Point(156, 6);
			this.radioButtonResource.Name = "radioButtonResource";
			this.radioButtonResource.Size = new System.Drawing.Size(84, 20);
			this.radioButtonResource.TabIndex = 2;
			this.radioButtonResource.Text = "Resource";
			// 
			// listBoxTables
			// 
			this.listBoxTables.Location = new System.Drawing.Point(8, 32);
			this.listBoxTables.Name = "listBoxTables";
			this.listBoxTables.Size = new System.Drawing.Size(232, 199);
			this.listBoxTables.TabIndex = 3;
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(248, 32);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 4;
			this.buttonApply.Text = "Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(248, 60);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// MoreTables
			// 
			this.AcceptButton = this.buttonApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(332, 240);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.listBoxTables);
			this.Controls.Add(this.radioButtonResource);
			this.Controls.Add(this.radioButtonTask);
			this.Controls.Add(this.labelTables);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreTables";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "More Tables";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Gives the view the selected table, with the column relations of the new table, and
		/// closes.
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// With an empty list nothing happens, and the dialog stays open.
			if (listBoxTables.SelectedItem == null)
			{
				return;
			}
			// TableName is set before SetRel, so the relations are built for the new table.
			mView.TableName = listBoxTables.SelectedItem.ToString();
			mView.SetRel(Global.app.mFile);
			// Only the view data changes here. Listing the table in the menu and filling the view
			// are left to the caller on OK.
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				// Any "..." in the key's text is dropped for the title.
				this.Text = Global.lang.ValueForKey("kTableMore").Replace("...", "");
				labelTables.Text = Global.lang.ValueForKey("kFRMTableMore_Tables") + ":";
				radioButtonTask.Text = Global.lang.ValueForKey("kFRMTableMore_Task");
				radioButtonResource.Text = Global.lang.ValueForKey("kFRMTableMore_Resource");
				buttonApply.Text = Global.lang.ValueForKey("kApply");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
