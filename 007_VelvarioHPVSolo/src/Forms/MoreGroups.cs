using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Project > Group by > More Groups: every task or resource group of the project by name.
	/// Apply groups the active view by the chosen group, only for groups of the view's own kind
	/// (tasks or resources).
	/// </summary>
	public class MoreGroups : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelGroups;
		private System.Windows.Forms.RadioButton radioButtonTask;
		private System.Windows.Forms.RadioButton radioButtonResource;
		private System.Windows.Forms.ListBox listBoxGroups;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;
		private ArrayList mTaskGroups = new ArrayList();
		private ArrayList mResourceGroups = new ArrayList();

		public MoreGroups()
		{
			InitializeComponent();

			mView = Global.app.activeView.View;
			ConstructList(Global.app.mFile);
			radioButtonTask.Checked = mView.ItemsType != ClassType.Resource;
			radioButtonResource.Checked = mView.ItemsType == ClassType.Resource;
			ShowList();
			// Set after ShowList so it replaces the first-item default; a name not in the list
			// leaves the first item selected.
			if (mView.Group != null)
			{
				listBoxGroups.SelectedItem = mView.Group.Name;
			}

			// Hooked after the radios and the selection are set, so it doesn't rebuild the list
			// and drop the view's group. One radio's event fires once per switch.
			radioButtonTask.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			SetLanguage(false);
		}

		/// <summary>
		/// The named groups of each kind, sorted by name.
		/// </summary>
		private void ConstructList(MPPFile mFile)
		{
			foreach (Group group in mFile.Groups)
			{
				if (group.Name == null || group.Name == String.Empty)
				{
					continue;
				}
				if (group.Type == ClassType.Resource)
				{
					mResourceGroups.Add(group.Name);
				}
				else
				{
					mTaskGroups.Add(group.Name);
				}
			}
			// Unlike the filter list, no entry is pinned to the top.
			mTaskGroups.Sort(new NamesComparer());
			mResourceGroups.Sort(new NamesComparer());
		}

		/// <summary>
		/// Lists the groups of the kind chosen, the first one selected. Groups of the other kind
		/// can be looked at but not applied.
		/// </summary>
		private void ShowList()
		{
			ArrayList names = radioButtonTask.Checked ? mTaskGroups : mResourceGroups;
			listBoxGroups.Items.Clear();
			listBoxGroups.Items.AddRange(names.ToArray());
			if (names.Count > 0)
			{
				listBoxGroups.SelectedIndex = 0;
			}
			// A view whose items type is anything but Resource counts as a task view.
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
			this.labelGroups = new System.Windows.Forms.Label();
			this.radioButtonTask = new System.Windows.Forms.RadioButton();
			this.radioButtonResource = new System.Windows.Forms.RadioButton();
			this.listBoxGroups = new System.Windows.Forms.ListBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelGroups
			// 
			this.labelGroups.Location = new System.Drawing.Point(8, 8);
			this.labelGroups.Name = "labelGroups";
			this.labelGroups.Size = new System.Drawing.Size(64, 16);
			this.labelGroups.TabIndex = 0;
			this.labelGroups.Text = "Groups:";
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
			// listBoxGroups
			// 
			this.listBoxGroups.Location = new System.Drawing.Point(8, 32);
			this.listBoxGroups.Name = "listBoxGroups";
			this.listBoxGroups.Size = new System.Drawing.Size(232, 199);
			this.listBoxGroups.TabIndex = 3;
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
			// MoreGroups
			// 
			this.AcceptButton = this.buttonApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(332, 240);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.listBoxGroups);
			this.Controls.Add(this.radioButtonResource);
			this.Controls.Add(this.radioButtonTask);
			this.Controls.Add(this.labelGroups);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreGroups";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "More Groups";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Groups the view by the selected group and closes.
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// With an empty list nothing happens, and the dialog stays open.
			if (listBoxGroups.SelectedItem == null)
			{
				return;
			}
			Global.app.SwitchToGroup(listBoxGroups.SelectedItem.ToString());
			// Setting DialogResult closes the modal dialog with OK.
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				// Any "..." in the key's text is dropped for the title.
				this.Text = Global.lang.ValueForKey("kProject_GroupMore").Replace("...", "");
				labelGroups.Text = Global.lang.ValueForKey("kProject_GroupBy") + ":";
				radioButtonTask.Text = Global.lang.ValueForKey("kFRMTableMore_Task");
				radioButtonResource.Text = Global.lang.ValueForKey("kFRMTableMore_Resource");
				buttonApply.Text = Global.lang.ValueForKey("kApply");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
