using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// File > Properties: the file (name, folder, size, dates) and the project's summary
	/// properties (title, subject, author, manager, company, category, comments), read only. A
	/// project opened from a database or a server has no file, so its General page stays empty
	/// but for the name.
	/// </summary>
	public class Properties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageSummary;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.Container components = null;

		private int mTop;

		public Properties(MPPFile mFile)
		{
			InitializeComponent();

			FileInfo fi = null;
			// FileInfo.Length throws for a file that does not exist, so only an existing file gets
			// a FileInfo. A project from a database or a server, or a file that has since moved,
			// keeps fi null and shows its name alone.
			if (mFile.mFileName != null && mFile.mFileName != "" && File.Exists(mFile.mFileName))
			{
				fi = new FileInfo(mFile.mFileName);
			}
			mTop = 12;
			AddField(tabPageGeneral, "textBoxFileName", "File Name:", "kFRMPageSetup_Header_General_FileName", fi == null ? mFile.mFileName : fi.Name);
			AddField(tabPageGeneral, "textBoxLocation", "Location:", null, fi == null ? "" : fi.DirectoryName);
			AddField(tabPageGeneral, "textBoxSize", "Size:", "kFRMMPPFolders_Size", fi == null ? "" : fi.Length.ToString("N0") + " bytes");
			AddField(tabPageGeneral, "textBoxModified", "Modified:", "kFRMPageSetup_Header_General_LastSavedDate", fi == null ? "" : fi.LastWriteTime.ToString());

			ProjectHeader header = mFile.ProjectHeader;
			// Each page lays out its rows from the top again.
			mTop = 12;
			AddField(tabPageSummary, "textBoxTitle", "Title:", "kFRMPageSetup_Header_General_ProjectTitle", header.ProjectTab);
			AddField(tabPageSummary, "textBoxSubject", "Subject:", "kFRMPageSetup_Header_General_Subject", header.Subject);
			AddField(tabPageSummary, "textBoxAuthor", "Author:", "kFRMPageSetup_Header_General_Author", header.Author);
			AddField(tabPageSummary, "textBoxManager", "Manager:", "kFRMPageSetup_Header_General_ManagerName", header.Manager);
			AddField(tabPageSummary, "textBoxCompany", "Company:", "kFRMPageSetup_Header_General_CompanyName", header.Company);
			AddField(tabPageSummary, "textBoxCategory", "Category:", null, header.Category);
			TextBox comments = AddField(tabPageSummary, "textBoxComments", "Comments:", null, header.Comments);
			// Multiline must be set before Height, because a single-line TextBox keeps the height
			// of its font.
			comments.Multiline = true;
			comments.ScrollBars = ScrollBars.Vertical;
			comments.Height = 60;

			this.Text = (fi == null ? mFile.mFileName : fi.Name) + " " + this.Text;
			SetLanguage(false);
		}

		/// <summary>
		/// One read-only line of the page: a label (in the current language when a key is given
		/// and the language is not English) and the value.
		/// </summary>
		private TextBox AddField(TabPage page, string name, string label, string key, string value)
		{
			Label labelField = new Label();
			labelField.Location = new Point(8, mTop + 3);
			labelField.Size = new Size(96, 16);
			// A field with no key keeps its English label in every language.
			labelField.Text = (key != null && Global.Language != "En") ? Global.lang.ValueForKey(key) + ":" : label;
			TextBox textBox = new TextBox();
			textBox.Name = name;
			textBox.Location = new Point(108, mTop);
			textBox.Size = new Size(252, 20);
			textBox.ReadOnly = true;
			textBox.Text = (value == null) ? "" : value;
			page.Controls.Add(labelField);
			page.Controls.Add(textBox);
			// Rows are 26 pixels apart, starting from the top the caller set: 12, 38, 64 and so
			// on. The seventh Summary row, Comments, starts at 168 and with its height of 60 ends
			// at 228, inside the 264-pixel tab.
			mTop += 26;
			return textBox;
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
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.tabPageSummary = new System.Windows.Forms.TabPage();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageGeneral);
			this.tabControl.Controls.Add(this.tabPageSummary);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(380, 264);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			// 
			// tabPageSummary
			// 
			this.tabPageSummary.Name = "tabPageSummary";
			this.tabPageSummary.TabIndex = 1;
			this.tabPageSummary.Text = "Summary";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(313, 280);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// Properties
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(396, 312);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Properties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Properties";
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				tabPageSummary.Text = Global.lang.ValueForKey("kFRMProperties_Summary");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
			}
		}
	}
}
