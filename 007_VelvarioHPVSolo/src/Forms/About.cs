using System;
using System.Drawing;
using System.Windows.Forms;
using Velvario.HPV_Solo.License;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Help > About: the program's name, build, copyright and the licence in force (the trial
	/// line shows the days left, as on the licence form).
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelBuild;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelLicense;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.Container components = null;

		public About()
		{
			InitializeComponent();

			// The build line shows the assembly version.
			labelBuild.Text = "build " + typeof(About).Assembly.GetName().Version.ToString();
			LicenseRW.LicenseTypes licenseType = LicenseRW.GetLicenses();
			if (licenseType == LicenseRW.LicenseTypes.Trial)
			{
				// For a trial, $REMAINING$ is filled from RemainingViews and $TOTAL$ from
				// TrialDays.
				labelLicense.Text = Global.lang.ValueForKey("kLicense").Replace("$REMAINING$", LicenseRW.RemainingViews.ToString()).Replace("$TOTAL$", LicenseRW.TrialDays.ToString());
			}
			else if (licenseType == LicenseRW.LicenseTypes.Expired)
			{
				labelLicense.Text = Global.lang.ValueForKey("kLicense_Text2");
			}
			else
			{
				// Licence types other than trial and expired show no licence line.
				labelLicense.Text = "";
			}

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
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelBuild = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelLicense = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelProduct.Location = new System.Drawing.Point(12, 12);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(328, 24);
			this.labelProduct.TabIndex = 0;
			this.labelProduct.Text = "Velvario Project Viewer 2007";
			// 
			// labelBuild
			// 
			this.labelBuild.Location = new System.Drawing.Point(12, 40);
			this.labelBuild.Name = "labelBuild";
			this.labelBuild.Size = new System.Drawing.Size(328, 16);
			this.labelBuild.TabIndex = 1;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(12, 60);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(328, 16);
			this.labelCopyright.TabIndex = 2;
			this.labelCopyright.Text = "Copyright (c) Velvario. All rights reserved.";
			// 
			// labelLicense
			// 
			this.labelLicense.Location = new System.Drawing.Point(12, 84);
			this.labelLicense.Name = "labelLicense";
			this.labelLicense.Size = new System.Drawing.Size(328, 32);
			this.labelLicense.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(265, 124);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(352, 156);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelLicense);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelBuild);
			this.Controls.Add(this.labelProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion

		public void SetLanguage(bool ByPass)
		{
			// Without ByPass, English keeps the texts set in InitializeComponent; ByPass forces
			// the lookup.
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kHelp_About");
				labelCopyright.Text = Global.lang.ValueForKey("kFRMAbout_Copy");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
			}
		}
	}
}
