/*
 * Builds the startup splash form: it shows the build number, loads settings, the language file and
 * column relationships into shared Global state, reads the licence and then shows or hides the
 * try, register, purchase and cancel controls according to the licence type. HPVAction records the
 * outcome for whoever shows the form: 2 for a complete licence or a registration that completes
 * it, 1 for try, 3 for cancel, and for an expired licence the value returned by the
 * expired-licence dialog. The register handler reads the licence again and closes the form only
 * when it has become complete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.License
{
	/// <summary>
	/// This splash screen pops up at the program start
	/// It will allow the user to:
	/// 1. try out the program
	/// 2. register it
	/// 3. purchase it
	/// </summary>
	public class LicenseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblViewsLeft;
		private System.Windows.Forms.PictureBox imgTryIt;
		private System.Windows.Forms.PictureBox imgTrialVersion;
		/// <summary>
		/// Public so the caller can read the licence state after the form closes.
		/// </summary>
		public LicenseRW.LicenseTypes licenseType;
		public int		HPVAction;
		private System.Windows.Forms.PictureBox imgRegister;
		private System.Windows.Forms.PictureBox imgCancel;
		private System.Windows.Forms.Button btnTry;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Button btnPurchase;
		private System.Windows.Forms.Label lbl2007;
		private System.Windows.Forms.Label lblBuild;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// opening constructor for the LicenseForm splash screen.
		/// loads licenses and populates language
		/// </summary>
		public LicenseForm()
		{
			InitializeComponent();

			#region build version

			System.Reflection.Assembly	_thisAssemblyInformationExecutingAssembly;
			System.Version				_AssemblyVersion;

			// Getting back the path&name of my executing assembly
			_thisAssemblyInformationExecutingAssembly	= System.Reflection.Assembly.GetExecutingAssembly();
			// Read from the running assembly, so the label follows the assembly's version
			// attribute.
			_AssemblyVersion							= _thisAssemblyInformationExecutingAssembly.GetName().Version;

			this.lblBuild.Text = "build " + _AssemblyVersion.ToString() + "";

			#endregion

			Global.Settings                 = new Velvario.HPV_Solo.Utils.Recent(Global.GetAppPath());

			Velvario.ZENBETRO.Mpp.Lang l      = new Velvario.ZENBETRO.Mpp.Lang();
			l.PathToLangFile                = Global.LanguagePath;
			l.LoadLangFile();

			Global.lang                     = l;

			Velvario.ZENBETRO.Mpp.ColumnRelationship rel   = Velvario.ZENBETRO.Mpp.ColumnRelationship.Instance;
			rel.TaskPath              = Global.TaskRelationshipPath;
			rel.ResourcePath          = Global.ResourceRelationshipPath;
			// The relationships receive the language only after its file has been loaded.
			rel.SetLang(l); 

			// The result chooses which branch below arranges the controls.
			licenseType = LicenseRW.UpdateLicense();


			lblCopyright.Text = Global.lang.HPVDictionary["kFRMAbout_Copy"].ToString();
	

			if (licenseType == LicenseRW.LicenseTypes.Complete)
			{
				imgTrialVersion.Visible = false;
				lblViewsLeft.Visible = false;
				imgTryIt.Visible = false;
				imgRegister.Visible = false;
				imgCancel.Visible = false;

				btnTry.Visible		= false;
				btnOK.Visible		= false;
				btnCancel.Visible	= false;
				btnPurchase.Visible = false;

				// A complete licence needs no choice from the user, so the action is set without
				// any click.
				this.HPVAction = 2;
			}
			else if (licenseType == LicenseRW.LicenseTypes.Trial)
			{
				// Replaces the $REMAINING$ placeholder with the remaining views and $TOTAL$ with
				// 30.
				lblViewsLeft.Text = Global.lang.HPVDictionary["kLicense"].ToString().Replace("$REMAINING$", LicenseRW.RemainingViews.ToString()).Replace("$TOTAL$", 30.ToString());
			}
			else if (licenseType == LicenseRW.LicenseTypes.Expired)
			{
				imgTrialVersion.Visible = false;
				imgTryIt.Visible = false;
				lblViewsLeft.Visible = false;
				imgRegister.Visible = false;
				imgCancel.Visible = false;

				// Set before the dialog opens, then replaced by whatever the dialog reports.
				this.HPVAction = 0;

				TrialExpired trial = new TrialExpired();
				trial.ShowDialog();
				this.HPVAction = trial.HPVAction;

				// Read again because the expired dialog may have changed the stored licence. The
				// form is not closed here: closing a form that was never shown disposes it, and
				// Solo.Main still shows it as a splash when a registration made the licence
				// complete; when it is still expired, Main shows nothing and exits.
				licenseType = LicenseRW.GetLicenses();
			}
		}

		/// <summary>
		/// standard dispose method.
		/// cleans up all components
		/// </summary>
		/// <param name="disposing">bool value indicating if the components should be disposed</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            this.imgTryIt = new System.Windows.Forms.PictureBox();
            this.imgTrialVersion = new System.Windows.Forms.PictureBox();
            this.lblViewsLeft = new System.Windows.Forms.Label();
            this.imgRegister = new System.Windows.Forms.PictureBox();
            this.imgCancel = new System.Windows.Forms.PictureBox();
            this.btnTry = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.lbl2007 = new System.Windows.Forms.Label();
            this.lblBuild = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgTryIt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgTrialVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // imgTryIt
            // 
            this.imgTryIt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgTryIt.Image = ((System.Drawing.Image)(resources.GetObject("imgTryIt.Image")));
            this.imgTryIt.Location = new System.Drawing.Point(4, 224);
            this.imgTryIt.Name = "imgTryIt";
            this.imgTryIt.Size = new System.Drawing.Size(99, 27);
            this.imgTryIt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgTryIt.TabIndex = 0;
            this.imgTryIt.TabStop = false;
            this.imgTryIt.Click += new System.EventHandler(this.imgTryIt_Click);
            // 
            // imgTrialVersion
            // 
            this.imgTrialVersion.Image = ((System.Drawing.Image)(resources.GetObject("imgTrialVersion.Image")));
            this.imgTrialVersion.Location = new System.Drawing.Point(274, 151);
            this.imgTrialVersion.Name = "imgTrialVersion";
            this.imgTrialVersion.Size = new System.Drawing.Size(98, 22);
            this.imgTrialVersion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgTrialVersion.TabIndex = 1;
            this.imgTrialVersion.TabStop = false;
            // 
            // lblViewsLeft
            // 
            this.lblViewsLeft.BackColor = System.Drawing.Color.White;
            this.lblViewsLeft.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblViewsLeft.ForeColor = System.Drawing.Color.Red;
            this.lblViewsLeft.Location = new System.Drawing.Point(82, 176);
            this.lblViewsLeft.Name = "lblViewsLeft";
            this.lblViewsLeft.Size = new System.Drawing.Size(236, 24);
            this.lblViewsLeft.TabIndex = 2;
            this.lblViewsLeft.Text = "30 of 30 days left";
            this.lblViewsLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imgRegister
            // 
            this.imgRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgRegister.Image = ((System.Drawing.Image)(resources.GetObject("imgRegister.Image")));
            this.imgRegister.Location = new System.Drawing.Point(104, 224);
            this.imgRegister.Name = "imgRegister";
            this.imgRegister.Size = new System.Drawing.Size(99, 27);
            this.imgRegister.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgRegister.TabIndex = 3;
            this.imgRegister.TabStop = false;
            this.imgRegister.Click += new System.EventHandler(this.imgRegister_Click);
            // 
            // imgCancel
            // 
            this.imgCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgCancel.Image = ((System.Drawing.Image)(resources.GetObject("imgCancel.Image")));
            this.imgCancel.Location = new System.Drawing.Point(298, 224);
            this.imgCancel.Name = "imgCancel";
            this.imgCancel.Size = new System.Drawing.Size(100, 27);
            this.imgCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgCancel.TabIndex = 4;
            this.imgCancel.TabStop = false;
            this.imgCancel.Click += new System.EventHandler(this.imgCancel_Click);
            // 
            // btnTry
            // 
            this.btnTry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTry.ForeColor = System.Drawing.Color.White;
            this.btnTry.Image = ((System.Drawing.Image)(resources.GetObject("btnTry.Image")));
            this.btnTry.Location = new System.Drawing.Point(4, 224);
            this.btnTry.Name = "btnTry";
            this.btnTry.Size = new System.Drawing.Size(99, 27);
            this.btnTry.TabIndex = 0;
            this.btnTry.Click += new System.EventHandler(this.imgTryIt_Click);
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(104, 224);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new System.EventHandler(this.imgRegister_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(298, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new System.EventHandler(this.imgCancel_Click);
            // 
            // lblCopyright
            // 
            this.lblCopyright.BackColor = System.Drawing.Color.White;
            this.lblCopyright.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblCopyright.Location = new System.Drawing.Point(2, 276);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(397, 16);
            this.lblCopyright.TabIndex = 5;
            this.lblCopyright.Text = "Copyright © 2002 - 2007 Sample Software, Inc. All rights reserved.";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPurchase
            // 
            this.btnPurchase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPurchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPurchase.ForeColor = System.Drawing.Color.White;
            this.btnPurchase.Image = ((System.Drawing.Image)(resources.GetObject("btnPurchase.Image")));
            this.btnPurchase.Location = new System.Drawing.Point(202, 224);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(99, 27);
            this.btnPurchase.TabIndex = 2;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // lbl2007
            // 
            this.lbl2007.BackColor = System.Drawing.Color.White;
            this.lbl2007.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2007.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(94)))), ((int)(((byte)(146)))));
            this.lbl2007.Location = new System.Drawing.Point(187, 99);
            this.lbl2007.Name = "lbl2007";
            this.lbl2007.Size = new System.Drawing.Size(200, 24);
            this.lbl2007.TabIndex = 6;
            this.lbl2007.Text = "Solo/PC 2007";
            this.lbl2007.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuild
            // 
            this.lblBuild.BackColor = System.Drawing.Color.White;
            this.lblBuild.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuild.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(94)))), ((int)(((byte)(146)))));
            this.lblBuild.Location = new System.Drawing.Point(262, 123);
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.Size = new System.Drawing.Size(113, 15);
            this.lblBuild.TabIndex = 7;
            this.lblBuild.Text = "build";
            this.lblBuild.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LicenseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(401, 301);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.lbl2007);
            this.Controls.Add(this.btnPurchase);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnTry);
            this.Controls.Add(this.imgCancel);
            this.Controls.Add(this.imgRegister);
            this.Controls.Add(this.lblViewsLeft);
            this.Controls.Add(this.imgTrialVersion);
            this.Controls.Add(this.imgTryIt);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Velvario Project Viewer";
            ((System.ComponentModel.ISupportInitialize)(this.imgTryIt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgTrialVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Both the Try button and the Try image call this handler.
		/// </summary>
		private void imgTryIt_Click(object sender, System.EventArgs e)
		{
			// Value 1 is recorded for the caller when the user chooses to try the program.
			this.HPVAction = 1;
			this.Close();
		}

		private void imgRegister_Click(object sender, System.EventArgs e)
		{
			Register register  = new Register();
			register.ShowDialog();
			register.Dispose();

			// After the registration dialog closes the licence is read again; if it is not
			// complete the form stays open for another choice.
			licenseType = LicenseRW.GetLicenses();

			if (licenseType == LicenseRW.LicenseTypes.Complete)
			{
				this.HPVAction = 2;
				this.Close();
			}
		}

		private void imgCancel_Click(object sender, System.EventArgs e)
		{
			// Value 3 is recorded for the caller when the user cancels.
			this.HPVAction = 3;
			this.Close();
		}

		private void btnPurchase_Click(object sender, System.EventArgs e)
		{
			// Opens the purchase page in the default browser; the form stays open and HPVAction is
			// unchanged.
			System.Diagnostics.Process.Start("http://www.shop.example/solo_purchase.html");
		}
	}
}
