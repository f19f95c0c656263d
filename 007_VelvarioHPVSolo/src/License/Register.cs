using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.License
{
	/// <summary>
	/// Takes the user name and registration key from the purchase and stores them if the key is
	/// valid for the name (LicenseRW.Register); the licence is then complete.
	/// </summary>
	public class Register : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public Register()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(100, 16);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(116, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(272, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(12, 43);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(100, 16);
			this.lblKey.TabIndex = 2;
			this.lblKey.Text = "Registration &key:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(116, 40);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(272, 20);
			this.txtKey.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(232, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(313, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// Register
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 108);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Register";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register Velvario Project Viewer";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A key that does not match the name leaves the dialog open so it can be corrected.
			if (LicenseRW.Register(txtName.Text, txtKey.Text))
			{
				MessageBox.Show(this, "Thank you for registering Velvario Project Viewer.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				// btnOK has no DialogResult of its own, so only a key accepted for the name makes
				// the dialog report OK; Esc, Cancel or the close box report Cancel.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				MessageBox.Show(this, "The registration key is not valid for this name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
