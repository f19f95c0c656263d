using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.License
{
	/// <summary>
	/// Shown at start-up once the trial has ended. The user can register, go to the purchase page
	/// or leave; the program runs on only if a registration gives a full licence.
	/// </summary>
	public class TrialExpired : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read by the licence form once this closes: 2 when a registration gave a full licence,
		/// otherwise 0 (the program does not start).
		/// </summary>
		public int HPVAction;

		private System.Windows.Forms.Label lblExpired;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnPurchase;
		private System.Windows.Forms.Button btnExit;

		public TrialExpired()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblExpired = new System.Windows.Forms.Label();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnPurchase = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblExpired
			// 
			this.lblExpired.Location = new System.Drawing.Point(12, 12);
			this.lblExpired.Name = "lblExpired";
			this.lblExpired.Size = new System.Drawing.Size(336, 48);
			this.lblExpired.TabIndex = 0;
			this.lblExpired.Text = "The trial period of Velvario Project Viewer has ended. Register the program or purchase a licence to go on using it.";
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(12, 72);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(104, 24);
			this.btnRegister.TabIndex = 1;
			this.btnRegister.Text = "&Register...";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnPurchase
			// 
			this.btnPurchase.Location = new System.Drawing.Point(128, 72);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(104, 24);
			this.btnPurchase.TabIndex = 2;
			this.btnPurchase.Text = "&Purchase";
			this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
			// 
			// btnExit
			// 
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(244, 72);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(104, 24);
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "E&xit";
			// 
			// TrialExpired
			// 
			this.AcceptButton = this.btnRegister;
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(360, 108);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnPurchase);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.lblExpired);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrialExpired";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Velvario Project Viewer";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			Register register = new Register();
			register.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			register.Dispose();

			// The stored licence decides, not the dialog's result. If it is not Complete, this
			// form stays open and HPVAction keeps its value.
			if (LicenseRW.GetLicenses() == LicenseRW.LicenseTypes.Complete)
			{
				this.HPVAction = 2;
				this.Close();
			}
		}

		private void btnPurchase_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.shop.example/solo_purchase.html");
		}
	}
}
