using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// File > Open from Project Server, after the logon: the projects the server lists (name,
	/// version, last change, who has it checked out). Open returns OK with the chosen project's
	/// ProjectID and ProjectName, which the caller loads from the server; Open Local returns Yes,
	/// for the caller's file dialog.
	/// </summary>
	public class OpenCentral : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.ListView listViewProjects;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonOpenLocal;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The chosen project's ID on the server, -1 until one is opened.
		/// </summary>
		public int ProjectID = -1;

		/// <summary>
		/// The chosen project's name.
		/// </summary>
		public string ProjectName = "";

		public OpenCentral()
		{
			InitializeComponent();

			// This runs before the URL is appended. SetLanguage replaces the label text, so the
			// other order would lose the URL outside English.
			SetLanguage(false);
			labelServer.Text += " " + Global.app.AppSettings.CollaborateURL;
			listViewProjects.Columns.Add(ColumnText("kFRMODBC_CP_ProjectName", "Name"), 220, HorizontalAlignment.Left);
			// The Version and Checked Out titles stay English in every language.
			listViewProjects.Columns.Add("Version", 90, HorizontalAlignment.Left);
			listViewProjects.Columns.Add(ColumnText("kFRMODBC_CP_LastUpdate", "Last Modified"), 120, HorizontalAlignment.Left);
			listViewProjects.Columns.Add("Checked Out", 110, HorizontalAlignment.Left);
			// If the server call throws, the message is shown and the dialog still opens with an
			// empty list. Open is then disabled, and Open Local still works.
			try
			{
				SortedList projects = Global.app.AppSettings.CollaborateMPP.GetProjects();
				// Rows follow the SortedList's key order.
				foreach (MPPCentral.Project project in projects.Values)
				{
					ListViewItem item = new ListViewItem(new string[] { project.Name, project.Version, project.LastModified.ToString(), project.Checkedout ? project.CheckedoutUser : "" });
					// The project is kept in Tag so buttonOpen_Click can read its ID and name.
					item.Tag = project;
					listViewProjects.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Global.app.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			if (listViewProjects.Items.Count > 0)
			{
				listViewProjects.Items[0].Selected = true;
			}
			buttonOpen.Enabled = listViewProjects.Items.Count > 0;
		}

		/// <summary>
		/// A column title: the English text, or the key's text in any other language.
		/// </summary>
		private static string ColumnText(string key, string english)
		{
			return (Global.Language == "En") ? english : Global.lang.ValueForKey(key);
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
			this.labelServer = new System.Windows.Forms.Label();
			this.listViewProjects = new System.Windows.Forms.ListView();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonOpenLocal = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelServer
			// 
			this.labelServer.Location = new System.Drawing.Point(8, 8);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(544, 16);
			this.labelServer.TabIndex = 0;
			this.labelServer.Text = "Project Server:";
			// 
			// listViewProjects
			// 
			this.listViewProjects.FullRowSelect = true;
			this.listViewProjects.HideSelection = false;
			this.listViewProjects.Location = new System.Drawing.Point(8, 28);
			this.listViewProjects.MultiSelect = false;
			this.listViewProjects.Name = "listViewProjects";
			this.listViewProjects.Size = new System.Drawing.Size(544, 240);
			this.listViewProjects.TabIndex = 1;
			this.listViewProjects.View = System.Windows.Forms.View.Details;
			this.listViewProjects.DoubleClick += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonOpen
			// 
			this.buttonOpen.Location = new System.Drawing.Point(315, 276);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(75, 23);
			this.buttonOpen.TabIndex = 2;
			this.buttonOpen.Text = "Open";
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonOpenLocal
			// 
			this.buttonOpenLocal.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonOpenLocal.Location = new System.Drawing.Point(8, 276);
			this.buttonOpenLocal.Name = "buttonOpenLocal";
			this.buttonOpenLocal.Size = new System.Drawing.Size(96, 23);
			this.buttonOpenLocal.TabIndex = 4;
			this.buttonOpenLocal.Text = "Open Local...";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(396, 276);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// OpenCentral
			// 
			this.AcceptButton = this.buttonOpen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(560, 308);
			this.Controls.Add(this.buttonOpenLocal);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.listViewProjects);
			this.Controls.Add(this.labelServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenCentral";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Open from Project Server";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			// This is also reached by a double click, which may come with nothing selected.
			if (listViewProjects.SelectedItems.Count == 0)
			{
				return;
			}
			MPPCentral.Project project = (MPPCentral.Project)listViewProjects.SelectedItems[0].Tag;
			// ProjectID stays -1 unless a project is opened.
			ProjectID = project.ID;
			ProjectName = project.Name;
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMMSP");
				labelServer.Text = Global.lang.ValueForKey("kFRMMSP") + ":";
				buttonOpen.Text = Global.lang.ValueForKey("kOpen");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
