using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Asks for the password of a protected project file (a file, a resource pool or a
	/// subproject). OK puts the typed text into the file's PasswordProtection, so the caller opens
	/// the file again with it; any other way out leaves PasswordProtection empty, which ends the
	/// caller's retries.
	/// </summary>
	public class Password : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		private MPPFile mFile;

		/// <param name="owner">the window the dialog is centred on</param>
		/// <param name="file">path of the protected file, shown by its name</param>
		/// <param name="mppFile">the file object that is opened again with the password</param>
		public Password(Form owner, string file, MPPFile mppFile)
		{
			InitializeComponent();

			mFile = mppFile;
			this.Owner = owner;
			labelFile.Text = (file == null) ? "" : Path.GetFileName(file);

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
			this.labelText = new System.Windows.Forms.Label();
			this.labelFile = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(8, 8);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(296, 32);
			this.labelText.TabIndex = 0;
			this.labelText.Text = "This file is protected by a password. Type the password:";
			// 
			// labelFile
			// 
			this.labelFile.Location = new System.Drawing.Point(8, 40);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(296, 16);
			this.labelFile.TabIndex = 1;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(8, 60);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(296, 20);
			this.textBoxPassword.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(148, 92);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(229, 92);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// Password
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(312, 124);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.labelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Password";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Password";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Password_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The answer goes into the file when the dialog closes: the typed password after OK, an
		/// empty one after Cancel or the close box, even if an earlier attempt left one there.
		/// </summary>
		private void Password_FormClosed(object sender, FormClosedEventArgs e)
		{
			mFile.PasswordProtection = (this.DialogResult == DialogResult.OK) ? textBoxPassword.Text : "";
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kLoginPassword");
				labelText.Text = Global.lang.ValueForKey("kPassword_Text1");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
