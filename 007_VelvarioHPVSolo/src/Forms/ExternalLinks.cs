using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Tools > Links Between Projects: the tasks of this project linked to tasks of other
	/// projects, external predecessors on one page and external successors on the other, each
	/// link with the differences found between the task here and the task in its own file.
	/// Accept takes the differences of the selected link into this project, All those of every
	/// link; Browse points the selected link's project at another file and compares again.
	/// </summary>
	public class ExternalLinks : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPagePredecessors;
		private System.Windows.Forms.TabPage tabPageSuccessors;
		private System.Windows.Forms.ListView listViewPredecessors;
		private System.Windows.Forms.ListView listViewSuccessors;
		private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.Button buttonAll;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.Container components = null;

		private MPPFile mFile;

		public ExternalLinks(MPPFile mppFile)
		{
			InitializeComponent();

			mFile = mppFile;
			SetLanguage(false);
			// The project path is appended after SetLanguage so a translated title keeps it. A
			// later SetLanguage(true) would drop it.
			this.Text += " " + mFile.ProjectPath;
			// Both pages get the same six columns, in the order AddRow passes its strings.
			foreach (ListView listView in new ListView[] { listViewPredecessors, listViewSuccessors })
			{
				listView.Columns.Add("ID", 40, HorizontalAlignment.Left);
				listView.Columns.Add(ColumnText("kFRMTableMore_Task", "Task"), 150, HorizontalAlignment.Left);
				listView.Columns.Add(ColumnText("TASK_TYPE", "Type"), 60, HorizontalAlignment.Left);
				listView.Columns.Add(ColumnText("kFRMODBC_DSA_Drivers_Date", "Date"), 110, HorizontalAlignment.Left);
				listView.Columns.Add(ColumnText("kFRMExternalLinks_Completed", "% Complete"), 70, HorizontalAlignment.Left);
				listView.Columns.Add(ColumnText("kFRMExternalLinks_Differences", "Differences"), 160, HorizontalAlignment.Left);
			}
			FillLists();
		}

		/// <summary>
		/// A column title: the English text, or the key's text in any other language.
		/// </summary>
		private static string ColumnText(string key, string english)
		{
			return (Global.Language == "En") ? english : Global.lang.ValueForKey(key);
		}

		/// <summary>
		/// One row per linked task of this project, then one per link of that task: the first
		/// difference beside the link's data, every further difference on a row of its own. A link
		/// row (and each of its difference rows) carries the link in its Tag.
		/// </summary>
		private void FillLists()
		{
			listViewPredecessors.Items.Clear();
			listViewSuccessors.Items.Clear();
			// With no external linked tasks, both lists stay empty.
			if (mFile.ExternalLinkedTasks == null)
			{
				return;
			}
			foreach (ExternalLinkedTask linkedTask in mFile.ExternalLinkedTasks.GetValueList())
			{
				if (linkedTask == null)
				{
					continue;
				}
				// The task heading row has a null Tag, so selecting it makes SelectedLink null and
				// Accept and Browse do nothing.
				if (linkedTask.HasPredecessors())
				{
					AddRow(listViewPredecessors, null, linkedTask.LinkedTask.ID.ToString(), linkedTask.LinkedTask.Name, "", "", "", "");
				}
				if (linkedTask.HasSuccessors())
				{
					AddRow(listViewSuccessors, null, linkedTask.LinkedTask.ID.ToString(), linkedTask.LinkedTask.Name, "", "", "", "");
				}
				foreach (ExternalLink externalLink in linkedTask.ExternalLinks)
				{
					// Each link goes to the page for its own type. The task heading appears on a
					// page only when HasPredecessors or HasSuccessors says so.
					ListView listView = (externalLink.Type == LinkType.Predecessor) ? listViewPredecessors : listViewSuccessors;
					string date = (externalLink.Date == null) ? "" : externalLink.Date.ToString();
					string completed = (externalLink.Completed == null) ? "" : externalLink.Completed.ToString();
					// A link without visible differences gets one row, with "None" in the
					// Differences column.
					if (!externalLink.HasVisibleDifferences)
					{
						AddRow(listView, externalLink, "", externalLink.LocalTask.Name, externalLink.LinkingType, date, completed, "None");
						continue;
					}
					bool first = true;
					foreach (Difference difference in externalLink.Differences)
					{
						if (first)
						{
							AddRow(listView, externalLink, "", externalLink.LocalTask.Name, externalLink.LinkingType, date, completed, difference.TextToDisplay);
							first = false;
						}
						else
						{
							// Continuation rows still carry the link in Tag, so selecting any of
							// them selects the link.
							AddRow(listView, externalLink, "", "", "", "", "", difference.TextToDisplay);
						}
					}
				}
			}
		}

		private void AddRow(ListView listView, ExternalLink link, string id, string task, string type, string date, string completed, string difference)
		{
			// The order must match the Columns.Add order in the constructor: ID, task, type, date,
			// % complete, differences.
			ListViewItem item = new ListViewItem(new string[] { id, task, type, date, completed, difference });
			item.Tag = link;
			listView.Items.Add(item);
		}

		/// <summary>
		/// The link of the selected row on the page shown, or null.
		/// </summary>
		private ExternalLink SelectedLink
		{
			get
			{
				// Only the page on display is consulted; a selection on the hidden page is
				// ignored.
				ListView listView = (tabControl.SelectedTab == tabPagePredecessors) ? listViewPredecessors : listViewSuccessors;
				if (listView.SelectedItems.Count == 0)
				{
					return null;
				}
				// `as` yields null for heading rows, whose Tag is null.
				return listView.SelectedItems[0].Tag as ExternalLink;
			}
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
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPagePredecessors = new System.Windows.Forms.TabPage();
			this.tabPageSuccessors = new System.Windows.Forms.TabPage();
			this.listViewPredecessors = new System.Windows.Forms.ListView();
			this.listViewSuccessors = new System.Windows.Forms.ListView();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.buttonAll = new System.Windows.Forms.Button();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPagePredecessors.SuspendLayout();
			this.tabPageSuccessors.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPagePredecessors);
			this.tabControl.Controls.Add(this.tabPageSuccessors);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(616, 280);
			this.tabControl.TabIndex = 0;
			// 
			// tabPagePredecessors
			// 
			this.tabPagePredecessors.Controls.Add(this.listViewPredecessors);
			this.tabPagePredecessors.Name = "tabPagePredecessors";
			this.tabPagePredecessors.TabIndex = 0;
			this.tabPagePredecessors.Text = "External Predecessors";
			// 
			// tabPageSuccessors
			// 
			this.tabPageSuccessors.Controls.Add(this.listViewSuccessors);
			this.tabPageSuccessors.Name = "tabPageSuccessors";
			this.tabPageSuccessors.TabIndex = 1;
			this.tabPageSuccessors.Text = "External Successors";
			// 
			// listViewPredecessors
			// 
			this.listViewPredecessors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPredecessors.FullRowSelect = true;
			this.listViewPredecessors.HideSelection = false;
			this.listViewPredecessors.MultiSelect = false;
			this.listViewPredecessors.Name = "listViewPredecessors";
			this.listViewPredecessors.TabIndex = 0;
			this.listViewPredecessors.View = System.Windows.Forms.View.Details;
			// 
			// listViewSuccessors
			// 
			this.listViewSuccessors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewSuccessors.FullRowSelect = true;
			this.listViewSuccessors.HideSelection = false;
			this.listViewSuccessors.MultiSelect = false;
			this.listViewSuccessors.Name = "listViewSuccessors";
			this.listViewSuccessors.TabIndex = 0;
			this.listViewSuccessors.View = System.Windows.Forms.View.Details;
			// 
			// buttonAccept
			// 
			this.buttonAccept.Location = new System.Drawing.Point(8, 296);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(75, 23);
			this.buttonAccept.TabIndex = 1;
			this.buttonAccept.Text = "Accept";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonAll
			// 
			this.buttonAll.Location = new System.Drawing.Point(89, 296);
			this.buttonAll.Name = "buttonAll";
			this.buttonAll.Size = new System.Drawing.Size(75, 23);
			this.buttonAll.TabIndex = 2;
			this.buttonAll.Text = "All";
			this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(170, 296);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 3;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(549, 296);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Close";
			// 
			// ExternalLinks
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(632, 328);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.buttonAll);
			this.Controls.Add(this.buttonAccept);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExternalLinks";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Links Between Projects";
			this.tabControl.ResumeLayout(false);
			this.tabPagePredecessors.ResumeLayout(false);
			this.tabPageSuccessors.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			ExternalLink link = SelectedLink;
			if (link != null)
			{
				link.AcceptDifferences();
				// The lists are rebuilt because accepting changes the differences. The selection
				// is lost with the old rows.
				FillLists();
			}
		}

		private void buttonAll_Click(object sender, System.EventArgs e)
		{
			mFile.AcceptAllDifferences();
			FillLists();
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			ExternalLink link = SelectedLink;
			if (link == null)
			{
				return;
			}
			OpenFileDialog fdg = new OpenFileDialog();
			fdg.Filter = "Project files (*.mpp)|*.mpp";
			fdg.CheckFileExists = true;
			if (fdg.ShowDialog(this) == DialogResult.OK)
			{
				// The recomputation is keyed by the external project path of the selected link's
				// local task, and is compared against the chosen file.
				mFile.ReComputeExternalDifferences(link.LocalTask.ExternalProjectPath, fdg.FileName);
				FillLists();
			}
			// The dialog is disposed on both OK and Cancel.
			fdg.Dispose();
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMExternalLinks");
				tabPagePredecessors.Text = Global.lang.ValueForKey("kFRMExternalLinks_PredecessorsTab");
				tabPageSuccessors.Text = Global.lang.ValueForKey("kFRMExternalLinks_SuccessorsTab");
				buttonAccept.Text = Global.lang.ValueForKey("kFRMExternalLinks_Accept");
				buttonAll.Text = Global.lang.ValueForKey("kFRMExternalLinks_All");
				buttonClose.Text = Global.lang.ValueForKey("kFile_Close");
			}
		}
	}
}
