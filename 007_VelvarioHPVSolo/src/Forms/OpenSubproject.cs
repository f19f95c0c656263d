using System;
using System.Drawing;
using System.Windows.Forms;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Loads the file of an inserted subproject under its task. txtSP holds the file (the task's
	/// subproject path to begin with; Browse picks another when it has moved). The screens call
	/// cmdOpenSub without showing the dialog when the file is there; the dialog then only comes up
	/// to ask for the password of a protected subproject.
	/// </summary>
	public class OpenSubproject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelSelect;
		public System.Windows.Forms.TextBox txtSP;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private MPPFile mFile;
		private Task mTask;
		private Control mParent;

		/// <param name="mppFile">the project that holds the subproject's task</param>
		/// <param name="task">the task the subproject is inserted at</param>
		/// <param name="parent">the window the dialog is shown over</param>
		public OpenSubproject(MPPFile mppFile, Task task, Control parent)
		{
			InitializeComponent();

			mFile = mppFile;
			mTask = task;
			mParent = parent;
			txtSP.Text = task.SubprojectFile;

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
			this.labelSelect = new System.Windows.Forms.Label();
			this.txtSP = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelSelect
			// 
			this.labelSelect.Location = new System.Drawing.Point(8, 8);
			this.labelSelect.Name = "labelSelect";
			this.labelSelect.Size = new System.Drawing.Size(392, 16);
			this.labelSelect.TabIndex = 0;
			this.labelSelect.Text = "Please select the subproject file.";
			// 
			// txtSP
			// 
			this.txtSP.Location = new System.Drawing.Point(8, 28);
			this.txtSP.Name = "txtSP";
			this.txtSP.Size = new System.Drawing.Size(312, 20);
			this.txtSP.TabIndex = 1;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(325, 27);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(8, 56);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(392, 16);
			this.labelPassword.TabIndex = 3;
			this.labelPassword.Visible = false;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(8, 76);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(312, 20);
			this.textBoxPassword.TabIndex = 4;
			this.textBoxPassword.Visible = false;
			// 
			// buttonOpen
			// 
			this.buttonOpen.Location = new System.Drawing.Point(244, 108);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(75, 23);
			this.buttonOpen.TabIndex = 5;
			this.buttonOpen.Text = "Open";
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(325, 108);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// OpenSubproject
			// 
			this.AcceptButton = this.buttonOpen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(408, 140);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.txtSP);
			this.Controls.Add(this.labelSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenSubproject";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Subproject";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fdg = new OpenFileDialog();
			fdg.Filter = "Project files (*.mpp)|*.mpp";
			fdg.FileName = txtSP.Text;
			fdg.CheckFileExists = true;
			if (fdg.ShowDialog(this) == DialogResult.OK)
			{
				txtSP.Text = fdg.FileName;
			}
			fdg.Dispose();
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			cmdOpenSub(sender, e, true);
		}

		/// <summary>
		/// Loads the file in txtSP into the project at the subproject's task, with the password
		/// typed in the dialog (none at first). The task keeps its collapsed or expanded state.
		/// A protected file brings up the password line: over the shown dialog, or by showing the
		/// dialog when it is called with shown false; its Open button then tries again.
		/// </summary>
		/// <param name="shown">whether the dialog is on the screen (and closes with OK once loaded)</param>
		public void cmdOpenSub(object sender, EventArgs e, bool shown)
		{
			try
			{
				bool collapsed = mTask.Collapsed;
				mFile.LoadSubproject(mTask.UniqueID, mTask.UniqueID, txtSP.Text, mTask.SubPrjInfo, mFile.Lang, textBoxPassword.Text);
				mFile.updateStructure();
				mTask.Collapsed = collapsed;
				if (shown)
				{
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (MPPPasswordException ex)
			{
				labelPassword.Text = Global.lang.ValueForKey(ex.Message == MPPPasswordException.INCORRECT_PASSWORD ? "kPassword_Text2" : "kPassword_Text1");
				labelPassword.Visible = true;
				textBoxPassword.Visible = true;
				textBoxPassword.Text = "";
				textBoxPassword.Focus();
				if (!shown)
				{
					this.ShowDialog(mParent);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.ShowError(this.Name, "cmdOpenSub", ex);
			}
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				labelSelect.Text = Global.lang.ValueForKey("kFRMOpenSubprj_PleaseSelect");
				buttonOpen.Text = Global.lang.ValueForKey("kOpen");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
