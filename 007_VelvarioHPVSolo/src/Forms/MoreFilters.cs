using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Project > Filtered for > More Filters: every task or resource filter of the project, the
	/// "all" filter first and the others by name. Apply filters the active view with the chosen
	/// filter, Highlight shows its items highlighted instead; both only for filters of the view's
	/// own kind (tasks or resources).
	/// </summary>
	public class MoreFilters : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelFilters;
		private System.Windows.Forms.RadioButton radioButtonTask;
		private System.Windows.Forms.RadioButton radioButtonResource;
		private System.Windows.Forms.ListBox listBoxFilters;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonHighlight;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private ViewData mView;
		private ArrayList mTaskFilters = new ArrayList();
		private ArrayList mResourceFilters = new ArrayList();

		public MoreFilters()
		{
			InitializeComponent();

			mView = Global.app.activeView.View;
			ConstructList(Global.app.mFile);
			// Any items type other than Resource counts as tasks, here and in ShowList.
			radioButtonTask.Checked = mView.ItemsType != ClassType.Resource;
			radioButtonResource.Checked = mView.ItemsType == ClassType.Resource;
			ShowList();
			if (mView.Filter != null)
			{
				// Set after ShowList so it replaces the first-item default; a name not in the list
				// leaves the first item selected.
				listBoxFilters.SelectedItem = mView.Filter.Name;
			}

			// Hooked only after the radios and the list are set, so the constructor's own Checked
			// changes don't rebuild the list and drop the view's filter. Only the task radio is
			// hooked: a switch changes both radios, and one handler gives one ShowList per switch.
			radioButtonTask.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			SetLanguage(false);
		}

		/// <summary>
		/// The named filters of each kind, sorted by name, with the filter that has no rows (the
		/// "all" filter; one with a non-negative ID wins) at the top.
		/// </summary>
		private void ConstructList(MPPFile mFile)
		{
			Filter allTasks = null, allResources = null;
			foreach (Filter filter in mFile.Filters)
			{
				// Filters are applied by name, so unnamed ones are left out of the lists.
				if (filter.Name == null || filter.Name == String.Empty)
				{
					continue;
				}
				if (filter.Type == ClassType.Resource)
				{
					mResourceFilters.Add(filter.Name);
					// A filter without rows is the "all" candidate. One with a non-negative ID
					// replaces any earlier candidate, and a negative one is taken only while there
					// is none. Filters with IDs -1, 3 and 5, in that order, give 5.
					if (filter.Rows.Count == 0 && (filter.ID >= 0 || allResources == null))
					{
						allResources = filter;
					}
				}
				else
				{
					mTaskFilters.Add(filter.Name);
					if (filter.Rows.Count == 0 && (filter.ID >= 0 || allTasks == null))
					{
						allTasks = filter;
					}
				}
			}
			if (allTasks != null)
			{
				// Taken out before sorting and put back at index 0 after, so the "all" filter
				// heads the list whatever its name. Remove drops only the first entry with that
				// name.
				mTaskFilters.Remove(allTasks.Name);
			}
			if (allResources != null)
			{
				mResourceFilters.Remove(allResources.Name);
			}
			mTaskFilters.Sort(new NamesComparer());
			mResourceFilters.Sort(new NamesComparer());
			if (allTasks != null)
			{
				mTaskFilters.Insert(0, allTasks.Name);
			}
			if (allResources != null)
			{
				mResourceFilters.Insert(0, allResources.Name);
			}
		}

		/// <summary>
		/// Lists the filters of the kind chosen, the first one selected. Filters of the other kind
		/// can be looked at but not applied.
		/// </summary>
		private void ShowList()
		{
			ArrayList names = radioButtonTask.Checked ? mTaskFilters : mResourceFilters;
			listBoxFilters.Items.Clear();
			listBoxFilters.Items.AddRange(names.ToArray());
			if (names.Count > 0)
			{
				listBoxFilters.SelectedIndex = 0;
			}
			bool sameKind = radioButtonTask.Checked == (mView.ItemsType != ClassType.Resource);
			buttonApply.Enabled = sameKind;
			buttonHighlight.Enabled = sameKind;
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
			this.labelFilters = new System.Windows.Forms.Label();
			this.radioButtonTask = new System.Windows.Forms.RadioButton();
			this.radioButtonResource = new System.Windows.Forms.RadioButton();
			this.listBoxFilters = new System.Windows.Forms.ListBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonHighlight = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelFilters
			// 
			this.labelFilters.Location = new System.Drawing.Point(8, 8);
			this.labelFilters.Name = "labelFilters";
			this.labelFilters.Size = new System.Drawing.Size(64, 16);
			this.labelFilters.TabIndex = 0;
			this.labelFilters.Text = "Filters:";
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
			// listBoxFilters
			// 
			this.listBoxFilters.Location = new System.Drawing.Point(8, 32);
			this.listBoxFilters.Name = "listBoxFilters";
			this.listBoxFilters.Size = new System.Drawing.Size(232, 199);
			this.listBoxFilters.TabIndex = 3;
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
			// buttonHighlight
			// 
			this.buttonHighlight.Location = new System.Drawing.Point(248, 60);
			this.buttonHighlight.Name = "buttonHighlight";
			this.buttonHighlight.Size = new System.Drawing.Size(75, 23);
			this.buttonHighlight.TabIndex = 5;
			this.buttonHighlight.Text = "Highlight";
			this.buttonHighlight.Click += new System.EventHandler(this.buttonHighlight_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(248, 88);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// MoreFilters
			// 
			this.AcceptButton = this.buttonApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(332, 240);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonHighlight);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.listBoxFilters);
			this.Controls.Add(this.radioButtonResource);
			this.Controls.Add(this.radioButtonTask);
			this.Controls.Add(this.labelFilters);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreFilters";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "More Filters";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			Apply(false);
		}

		private void buttonHighlight_Click(object sender, System.EventArgs e)
		{
			Apply(true);
		}

		/// <summary>
		/// Switches the view to the selected filter (which asks for the values of a filter that
		/// prompts for them) and closes.
		/// </summary>
		private void Apply(bool highlight)
		{
			// Nothing is selected when the list is empty, and the dialog then stays open.
			if (listBoxFilters.SelectedItem == null)
			{
				return;
			}
			Global.app.SwitchToFilter(listBoxFilters.SelectedItem.ToString(), highlight);
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			// The designer texts are English. They are replaced for any other language, or always
			// when ByPass is set.
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMMoreFilters");
				labelFilters.Text = Global.lang.ValueForKey("kFRMFilter") + ":";
				radioButtonTask.Text = Global.lang.ValueForKey("kFRMTableMore_Task");
				radioButtonResource.Text = Global.lang.ValueForKey("kFRMTableMore_Resource");
				buttonApply.Text = Global.lang.ValueForKey("kApply");
				buttonHighlight.Text = Global.lang.ValueForKey("kFRMMoreFilters_Highlight");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
