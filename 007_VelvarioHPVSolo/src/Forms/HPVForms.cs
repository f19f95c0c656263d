/*
 * Two modal dialogs. ODBC shows a read-only data source name and fills in the username from the
 * ODBC.INI registry key of the current user (type 0) or the local machine (type 1). It then builds
 * an ODBC connection string from the three text boxes. MoreViews lists the names of an MPP file's
 * views, sorted with NamesComparer, selects the view it was given, and on Apply asks Global.app to
 * switch to the chosen view. Both constructors call SetLanguage(false) last, after
 * InitializeComponent has set the English captions, so that dictionary text can replace them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using Microsoft.Win32;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
  public class ODBC : System.Windows.Forms.Form
  {
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox txtUsername;
    private System.Windows.Forms.Label lblUsername;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Label lblDataSource;
    private System.Windows.Forms.Button cmdOpen;
    private System.ComponentModel.Container components = null;
    private string _dsn;
    private System.Windows.Forms.TextBox txtDSN;
    private int _type;
    /// <summary>
    /// Returns an empty string when the DSN box is empty. UID is added only with a username, and
    /// PWD only inside that branch, so a password with no username is dropped. For example, DSN
    /// "Sales", user "bob" and password "a;b" give "DSN=Sales;UID=bob;PWD={a;b}".
    /// </summary>
    public string ConnectionString
    {
      get
      {
        StringBuilder sb = new StringBuilder("");
        if (txtDSN.Text != "")
        {
          // build connection string
          sb.Append("DSN=" + QuoteValue(txtDSN.Text));

          if (txtUsername.Text != "")
          {
            // login used
            sb.Append(";UID=" + QuoteValue(txtUsername.Text));

            if (txtPassword.Text != "")
            {
              // password used
              sb.Append(";PWD=" + QuoteValue(txtPassword.Text));
            }
          }
        }
        return sb.ToString();
      }
    }
    /// <summary>
    /// Values holding ';', '{' or '}' are wrapped in braces with each '}' doubled, so "x}y" becomes
    /// "{x}}y}". Any other value is returned unchanged.
    /// </summary>
    private static string QuoteValue(string value)
    {
      if (value.IndexOfAny(new char[] { ';', '{', '}' }) < 0)
        return value;
      return "{" + value.Replace("}", "}}") + "}";
    }
    /// <summary>
    /// Any _Type other than 0 or 1 skips the registry lookup and leaves the username blank.
    /// </summary>
    public ODBC(string _DSN, int _Type)
    {
      InitializeComponent();

      _dsn = _DSN;
      _type = _Type;

      //////////////////////////////////////////////////////////////////////

      txtDSN.Text = _dsn;

      RegistryKey rk;

      switch (_type)
      {
        case 0:
          // user dsn

          rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + _dsn, false);
          // The key is null when the DSN is not registered in that hive, and the username then
          // stays empty.
          if (rk != null)
          {
            string DBQ = rk.GetValue("Driver", "").ToString();
            // A Driver value containing "odbcjt32.dll" gets the fixed username "Admin". Otherwise
            // the stored LastUser value is used, or "" when it is absent.
            if (DBQ.IndexOf("odbcjt32.dll") >= 0)
            {
              this.txtUsername.Text = "Admin";
            }
            else
            {
              this.txtUsername.Text = rk.GetValue("LastUser", "").ToString();
            }
          }

          break;
        case 1:
          // system dsn

          rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + _dsn, false);
          if (rk != null)
          {
            string DBQ = rk.GetValue("Driver", "").ToString();
            if (DBQ.IndexOf("odbcjt32.dll") >= 0)
            {
              this.txtUsername.Text = "Admin";
            }
            else
            {
              this.txtUsername.Text = rk.GetValue("LastUser", "").ToString();
            }
          }

          break;
      }

      //////////////////////////////////////////////////////////////////////

      SetLanguage(false);
    }
    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
    #endregion
    #region InitializeComponent
		private void InitializeComponent() {
			txtUsername = new System.Windows.Forms.TextBox();
			lblUsername = new System.Windows.Forms.Label();
			lblPassword = new System.Windows.Forms.Label();
			txtPassword = new System.Windows.Forms.TextBox();
			cmdCancel = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			txtDSN = new System.Windows.Forms.TextBox();
			lblDataSource = new System.Windows.Forms.Label();
			cmdOpen = new System.Windows.Forms.Button();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtUsername
			// 
			txtUsername.Location = new System.Drawing.Point(88, 48);
			txtUsername.Name = "txtUsername";
			txtUsername.Size = new System.Drawing.Size(208, 20);
			txtUsername.TabIndex = 3;
			txtUsername.Text = "";
			// 
			// lblUsername
			// 
			lblUsername.Location = new System.Drawing.Point(8, 48);
			lblUsername.Name = "lblUsername";
			lblUsername.Size = new System.Drawing.Size(80, 21);
			lblUsername.TabIndex = 2;
			lblUsername.Text = "Username:";
			lblUsername.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPassword
			// 
			lblPassword.Location = new System.Drawing.Point(8, 80);
			lblPassword.Name = "lblPassword";
			lblPassword.Size = new System.Drawing.Size(80, 21);
			lblPassword.TabIndex = 4;
			lblPassword.Text = "Password:";
			lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPassword
			// 
			txtPassword.Location = new System.Drawing.Point(88, 80);
			txtPassword.Name = "txtPassword";
			txtPassword.PasswordChar = '*';
			txtPassword.Size = new System.Drawing.Size(208, 20);
			txtPassword.TabIndex = 5;
			txtPassword.Text = "";
			// 
			// cmdCancel
			// 
			cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cmdCancel.Location = new System.Drawing.Point(8, 120);
			cmdCancel.Name = "cmdCancel";
			cmdCancel.Size = new System.Drawing.Size(88, 24);
			cmdCancel.TabIndex = 2;
			cmdCancel.Text = "Cancel";
			// 
			// groupBox1
			// 
			groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			groupBox1.Controls.Add(txtDSN);
			groupBox1.Controls.Add(txtPassword);
			groupBox1.Controls.Add(lblPassword);
			groupBox1.Controls.Add(lblDataSource);
			groupBox1.Controls.Add(lblUsername);
			groupBox1.Controls.Add(txtUsername);
			groupBox1.Location = new System.Drawing.Point(8, 0);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(312, 112);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			// 
			// txtDSN
			// 
			txtDSN.Location = new System.Drawing.Point(88, 16);
			txtDSN.Name = "txtDSN";
			txtDSN.ReadOnly = true;
			txtDSN.Size = new System.Drawing.Size(208, 20);
			txtDSN.TabIndex = 1;
			txtDSN.Text = "";
			// 
			// lblDataSource
			// 
			lblDataSource.Location = new System.Drawing.Point(8, 16);
			lblDataSource.Name = "lblDataSource";
			lblDataSource.Size = new System.Drawing.Size(80, 21);
			lblDataSource.TabIndex = 0;
			lblDataSource.Text = "Data Source:";
			lblDataSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdOpen
			// 
			cmdOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			cmdOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
			cmdOpen.Location = new System.Drawing.Point(232, 120);
			cmdOpen.Name = "cmdOpen";
			cmdOpen.Size = new System.Drawing.Size(88, 24);
			cmdOpen.TabIndex = 1;
			cmdOpen.Text = "Open";
			// 
			// ODBC
			// 
			this.AcceptButton = cmdOpen;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = cmdCancel;
			this.ClientSize = new System.Drawing.Size(328, 151);
			this.Controls.Add(cmdOpen);
			this.Controls.Add(groupBox1);
			this.Controls.Add(cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(334, 208);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(334, 144);
			this.Name = "ODBC";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ODBC Connection";
			this.Activated += new System.EventHandler(this.ODBC_Activated);
			groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    #region ODBC_Activated
    /// <summary>
    /// Activated fires each time the dialog becomes active, so focus returns to the password box,
    /// which is usually the only field left to fill.
    /// </summary>
    private void ODBC_Activated(object sender, System.EventArgs e)
    {
      this.txtPassword.Focus();
    }
    #endregion
    /// <summary>
    /// The condition reduces to ByPass || Language != "En". ByPass forces the lookup even for
    /// English, and every key used must exist in HPVDictionary.
    /// </summary>
    public void SetLanguage(bool ByPass)
    {
      if (ByPass || !ByPass && Global.Language != "En")
      {
        this.Text = Global.lang.HPVDictionary["kFRMODBC"].ToString();

        lblDataSource.Text = Global.lang.HPVDictionary["kFRMODBC_DataSource"].ToString();
        lblUsername.Text = Global.lang.HPVDictionary["kFRMODBC_Username"].ToString();
        lblPassword.Text = Global.lang.HPVDictionary["kFRMODBC_Password"].ToString();

        cmdCancel.Text = Global.lang.HPVDictionary["kCancel"].ToString();
        cmdOpen.Text = Global.lang.HPVDictionary["kFile_Open"].ToString();
      }
    }
  }
  public class MoreViews : System.Windows.Forms.Form
  {
    private System.Windows.Forms.ListBox listBoxViews;
    private Velvario.ZENBETRO.Mpp.MPPFile mFile = null;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.Label labelViews;
    private System.ComponentModel.Container components = null;

    public MoreViews(Velvario.ZENBETRO.Mpp.MPPFile mppFile, string ViewName)
    {
      InitializeComponent();

      mFile = mppFile;

      //////////////////////////////////////////////////////////////////////

      object[] views = new object[ mFile.Views.Keys.Count ];

      int i = 0;

      // The keys are copied into an array so they can be sorted with NamesComparer before being
      // added in one AddRange call.
      foreach (object s in mFile.Views.Keys)
      {
        views[i] = s;
        i++;
      }

      Array.Sort(views, new NamesComparer());

      listBoxViews.Items.AddRange(views);

      // ViewName is matched against the listed key objects to preselect the current view.
      listBoxViews.SelectedItem = ViewName;

      //////////////////////////////////////////////////////////////////////

      SetLanguage(false);
    }
    #region Dispose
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
		#endregion
		#region InitializeComponent
		private void InitializeComponent()
		{
			this.listBoxViews = new System.Windows.Forms.ListBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelViews = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBoxViews
			// 
			this.listBoxViews.Location = new System.Drawing.Point(8, 24);
			this.listBoxViews.Name = "listBoxViews";
			this.listBoxViews.Size = new System.Drawing.Size(216, 160);
			this.listBoxViews.TabIndex = 0;
			// 
			// buttonApply
			// 
			this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonApply.Location = new System.Drawing.Point(32, 200);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.TabIndex = 1;
			this.buttonApply.Text = "Appl&y";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(120, 200);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// labelViews
			// 
			this.labelViews.Location = new System.Drawing.Point(8, 4);
			this.labelViews.Name = "labelViews";
			this.labelViews.Size = new System.Drawing.Size(64, 16);
			this.labelViews.TabIndex = 3;
			this.labelViews.Text = "Views:";
			this.labelViews.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MoreViews
			// 
			this.AcceptButton = this.buttonApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(234, 231);
			this.Controls.Add(this.labelViews);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.listBoxViews);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreViews";
			this.ShowInTaskbar = false;
			this.Text = "More Views";
			this.ResumeLayout(false);
		}
		#endregion
		#region buttonApply_Click
		/// <summary>
		/// buttonApply's DialogResult is OK, so the dialog closes after this handler runs. The view
		/// switches only when a row is selected.
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
      if (listBoxViews.SelectedItem != null)
        Global.app.SwitchToView(listBoxViews.SelectedItem.ToString());
		}
    #endregion
    public void SetLanguage(bool ByPass)
    {
      if (ByPass || !ByPass && Global.Language != "En")
      {
        this.Text = Global.lang.HPVDictionary["kView_MoreViews"].ToString();

        buttonApply.Text = Global.lang.HPVDictionary["kApply"].ToString();
        buttonCancel.Text = Global.lang.HPVDictionary["kOK"].ToString();
      }
    }

  }
}
