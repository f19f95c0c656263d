/*
 * Runs a popup page that walks the user from an ODBC data source to a single project, then sends
 * the opener window to Views.aspx with a connection string for that project. The current step is
 * stored as the border style of the tab buttons. SelectedTabHeader reads that step back, and
 * SetTabHeaders alone changes it, also refilling the shared list box for the new step.
 * ButtonOk_Click drives the steps: it test-opens a chosen user or system DSN, detours to a user
 * name and password panel on an authentication failure, and otherwise moves on to the project list
 * read from MSP_PROJECTS. The DSN and connection string travel between postbacks in view state
 * under "DSN" and "ConnectionString".
 */
namespace Velvario.Web
{
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.IO;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Velvario.ZENBETRO.Mpp;
    using System.Diagnostics;


	/// <summary>
	/// Marks the page as needing read/write session state, which ButtonOk_Click uses to clear the
	/// AbsolutePath entry.
	/// </summary>
	public class OdbcDataSource : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// One value per tab button; SetTabHeaders and SelectedTabHeader map between these values
        /// and the buttons' border styles.
        /// </summary>
        public enum TabTypes
        {
            UserDSN,
            SystemDSN,
            Drivers,
            UserPassword,
            ChooseProject
        }

        /// <summary>
        /// SelectedTabHeader recognises the current tab only by StyleForSelected, so these two
        /// styles must stay different.
        /// </summary>
        public const BorderStyle StyleForSelected = BorderStyle.Groove;
        public const BorderStyle StyleForNotSelected = BorderStyle.Ridge;

        protected System.Web.UI.WebControls.Button ButtonTabUserDSN;
        protected System.Web.UI.WebControls.Button ButtonTabSystemDSN;
        protected System.Web.UI.WebControls.Button ButtonTabDrivers;
        protected System.Web.UI.WebControls.Button ButtonTabPassword;
        protected System.Web.UI.WebControls.Button ButtonTabChooseProject;
        /// <summary>
        /// Shared by every step: it holds DSNs, drivers or projects depending on the tab, and each
        /// item's value is what ButtonOk_Click reads.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox ListBoxSources;
        protected System.Web.UI.WebControls.Panel PanelTabs;
        protected System.Web.UI.WebControls.Label LabelUsername;
        protected System.Web.UI.WebControls.TextBox TextBoxUserName;
        protected System.Web.UI.WebControls.Label LabelPassword;
        protected System.Web.UI.WebControls.TextBox TextBoxPassword;
        protected System.Web.UI.WebControls.Panel PanelNamePassword;
        protected System.Web.UI.WebControls.Panel PanelWhole;
        protected System.Web.UI.WebControls.Label LabelMessage;
        protected System.Web.UI.WebControls.Button ButtonOk;
        protected System.Web.UI.WebControls.Button ButtonCancel;
        protected System.Web.UI.WebControls.Button ButtonTryAgain;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Load runs before click handlers on a postback, so the OK script chosen below follows the
        /// tab that was showing when the postback was sent.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
			// First request only: Cancel closes the popup in the browser with no server handler,
			// and the UserDSN, Password and ChooseProject tab buttons start hidden, leaving System
			// DSN and Drivers on offer.
			if ( !this.IsPostBack )
			{
				this.ButtonCancel.Attributes["onclick"] = "window.close();";
				SetTabHeaders(TabTypes.SystemDSN);
                Hide(ButtonTabUserDSN);
                Hide(ButtonTabPassword);
                Hide(ButtonTabChooseProject);
            }
			switch ( this.SelectedTabHeader )
			{
				case TabTypes.UserPassword:
					ButtonOk.Attributes["onclick"] = "if(!IsSomethingSelected()){AlertNothingSelected();return;}";
					break;
				case TabTypes.ChooseProject:
					ButtonOk.Attributes["onclick"] = "if(!IsSomethingSelected()){AlertNothingSelected();return;}";
					break;
				default:
					// On the DSN tabs, FillSourcesList preselects the first item and disables OK
					// when the list is empty, and the client-side check is removed.
					ButtonOk.Attributes.Remove("onclick");
					break;
			}
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Only the three DSN tab buttons, OK and Try Again get server handlers; the Password and
        /// ChooseProject tabs are reached only through ButtonOk_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonTabUserDSN.Click += new System.EventHandler(this.ButtonTabUserDSN_Click);
            this.ButtonTabSystemDSN.Click += new System.EventHandler(this.ButtonTabSystemDSN_Click);
            this.ButtonTabDrivers.Click += new System.EventHandler(this.ButtonTabDrivers_Click);
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            this.ButtonTryAgain.Click+= new System.EventHandler(this.ButtonTryAgain_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Show and Hide toggle only the CSS display style, so hidden controls are still rendered
        /// and keep their view state, unlike setting Visible to false.
        /// </summary>
        public void Show(WebControl c)
        {
			c.Style.Remove("display");
        }
        public void Hide(WebControl c)
        {
			c.Style["display"] = "none";
        }

        /// <summary>
        /// Marks exactly one tab button as selected before the switch, which matters because
        /// FillSourcesList reads SelectedTabHeader to decide which registry list to load.
        /// </summary>
        public void SetTabHeaders(TabTypes tab)
        {
            ButtonTabUserDSN.BorderStyle = (tab == TabTypes.UserDSN) ? StyleForSelected : StyleForNotSelected;
            ButtonTabSystemDSN.BorderStyle = (tab == TabTypes.SystemDSN) ? StyleForSelected : StyleForNotSelected;
            ButtonTabDrivers.BorderStyle = (tab == TabTypes.Drivers) ? StyleForSelected : StyleForNotSelected;
            ButtonTabPassword.BorderStyle = (tab == TabTypes.UserPassword) ? StyleForSelected : StyleForNotSelected;
            ButtonTabChooseProject.BorderStyle = (tab == TabTypes.ChooseProject) ? StyleForSelected : StyleForNotSelected;

            switch ( tab )
            {
                // Credentials step: the name and password panel takes the place of the tab panel,
                // and nothing is loaded.
                case OdbcDataSource.TabTypes.UserPassword:
                    Hide(PanelTabs);
                    Show(PanelNamePassword);
                    break;
                case OdbcDataSource.TabTypes.ChooseProject:
                    // FillProjects reads ViewState["ConnectionString"], so ButtonOk_Click must
                    // have stored it before this tab is chosen.
                    FillProjects();
                    Show(PanelTabs);
                    Hide(PanelNamePassword);
                    Hide(ButtonTabUserDSN);
                    Hide(ButtonTabSystemDSN);
                    Hide(ButtonTabDrivers);
                    break;
                default:	// DSN tabs
                    // Used by the DSN tabs and by Try Again; it restores the buttons that the
                    // error paths of FillProjects and ButtonOk_Click hide.
                    FillSourcesList();
                    Show(PanelTabs);
                    Hide(PanelNamePassword);
                    Show(ButtonTabSystemDSN);
                    Show(ButtonTabDrivers);
                    Show(ButtonOk);
                    Show(ButtonCancel);
                    Hide(ButtonTryAgain);
                    break;
            }
        }

        /// <summary>
        /// Derives the tab from whichever button carries StyleForSelected; border styles are kept
        /// in each control's view state, so the answer survives postbacks. When no button matches,
        /// ChooseProject is returned.
        /// </summary>
        public TabTypes SelectedTabHeader
        {
			get
			{
				if (ButtonTabUserDSN.BorderStyle == StyleForSelected)
					return TabTypes.UserDSN;
				else if (ButtonTabSystemDSN.BorderStyle == StyleForSelected)
					return TabTypes.SystemDSN;
				else if (ButtonTabDrivers.BorderStyle == StyleForSelected)
					return TabTypes.Drivers;
				else if (ButtonTabPassword.BorderStyle == StyleForSelected)
					return TabTypes.UserPassword;
				else
					return TabTypes.ChooseProject;
			}
        }



        /// <summary>
        /// Each DSN item shows "name - value data" and carries the bare name as its value; for
        /// example, a value named Sales holding "SQL Server" becomes the text "Sales - SQL Server"
        /// with the value "Sales", which ButtonOk_Click puts after "DSN=".
        /// </summary>
        public void FillSourcesList()
        {
			this.ListBoxSources.Items.Clear();
			Microsoft.Win32.RegistryKey rk;
			string[] saNames;

			// User DSN Registry entries.
			if ( this.SelectedTabHeader == TabTypes.UserDSN )
			{
				rk= Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources", false);
				// A missing key leaves the list empty rather than failing.
				if ( rk != null )
				{
					saNames = rk.GetValueNames();
					for ( int i=0; i<saNames.Length; ++i )
					{
						this.ListBoxSources.Items.Add( new ListItem(saNames[i] + " - " + rk.GetValue(saNames[i], "").ToString(), saNames[i]) );
					}
				}
			}
			

			// System DSN Registry entries.
			rk= Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources", false);
			// The machine-wide key is opened whatever the tab; the tab check decides whether its
			// entries are listed.
			if ( rk != null && this.SelectedTabHeader == TabTypes.SystemDSN )
			{
				saNames = rk.GetValueNames();
				for ( int i=0; i<saNames.Length; ++i )
				{
					this.ListBoxSources.Items.Add( new ListItem(saNames[i] + " - " + rk.GetValue(saNames[i], "").ToString(), saNames[i]) );
				}
			}
			
			// ODBC Drivers
			rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Drivers", false);
			// Driver names are the value names under ODBC Drivers; each driver's own subkey gives
			// the DLL path in its Driver value, which supplies the file version, company,
			// upper-cased file name and short-date modification time.
			if ( rk != null && this.SelectedTabHeader == TabTypes.Drivers )
			{
				saNames = rk.GetValueNames();
				for ( int i=0; i<saNames.Length; ++i )
				{
					string sFileVersion = "";
					string sCompanyName = "";
					string sDriverName = "";
					string sLastModified = "";

					string sODBCDriver = saNames[i];
					Microsoft.Win32.RegistryKey rkDriver = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( "SOFTWARE\\ODBC\\ODBCINST.INI\\" + sODBCDriver, false);
					if ( rkDriver != null )
					{
						FileInfo fi = new FileInfo(rkDriver.GetValue("Driver", "").ToString());
						// When the file does not exist, the four detail fields stay empty and the
						// item still appears under its driver name.
						if (fi.Exists)
						{
							sDriverName = fi.Name.ToUpper();
							sLastModified = fi.LastWriteTime.ToString("d");
							FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(fi.FullName);
							sFileVersion = fvi.FileVersion;
							sCompanyName = fvi.CompanyName;
						}
					}

					this.ListBoxSources.Items.Add( new ListItem(sODBCDriver + " - " + sFileVersion + " - " + sCompanyName + " - " +  sDriverName + " - " + sLastModified, sODBCDriver) );
				}
			}

			// OK is enabled only when something is listed, and the first item is preselected so
			// SelectedValue starts non-empty.
			ButtonOk.Enabled = (this.ListBoxSources.Items.Count > 0);
			if ( this.ListBoxSources.Items.Count > 0 )
				this.ListBoxSources.SelectedIndex = 0;

 		}



		/// <summary>
		/// Lists each MSP_PROJECTS row as "id - name - author - last saved" with PROJ_ID as the
		/// item value, which ButtonOk_Click later parses as an int. It connects with the string in
		/// view state, which ButtonOk_Click must have stored first.
		/// </summary>
		public void FillProjects()
		{
			this.ListBoxSources.Items.Clear();

			OdbcConnection devodbcConnection = new OdbcConnection((string)this.ViewState["ConnectionString"]);

			OdbcCommand odbcCommand = null;
			OdbcDataReader drData = null;
			try
			{
				devodbcConnection.Open();
				odbcCommand = new OdbcCommand("SELECT * FROM MSP_PROJECTS", devodbcConnection);
				odbcCommand.CommandType = CommandType.Text;
				drData = odbcCommand.ExecuteReader();
				while (drData.Read())
				{
					string sProjID = MPPODBC.GetText(drData, "PROJ_ID");
					ListBoxSources.Items.Add(new ListItem(sProjID + " - " + MPPODBC.GetText(drData, "PROJ_NAME") + " - " + MPPODBC.GetText(drData, "PROJ_PROP_AUTHOR") + " - " + MPPODBC.GetDateTime(drData, "PROJ_LAST_SAVED").ToString("d"), sProjID));
				}
				
			}
			catch (OdbcException odbExc)
			{
				// SQLStates 28000 and 42000 get fixed credential messages; any other state shows
				// the driver's first error text.
				if (odbExc.Errors.Count > 0)
				{
					// A non-numeric SQLState leaves iSQLState at 0, so it lands in the default
					// branch.
					int iSQLState;
					int.TryParse(odbExc.Errors[0].SQLState, out iSQLState);
					switch (iSQLState)
					{
						case 28000:
							LabelMessage.Text += ("SQL: Username or Password are incorrect.");
							break;
						case 42000:
							LabelMessage.Text += ("<br>MDB: Username or Password are incorrect.");
							break;
						default:
							LabelMessage.Text += ("ODBCChooseProject: " + odbExc.Errors[0].Message);
							break;
					}
				}
				else
				{
					LabelMessage.Text += ("ODBCChooseProject: " + odbExc.Message);
				}
				// Every failure ends in the same layout: the message is appended, tabs, OK and
				// Cancel are hidden, and Try Again is shown.
				this.ButtonOk.Enabled = false;
				Hide(PanelTabs);
				Hide(ButtonOk);
				Hide(ButtonCancel);
				Show(ButtonTryAgain);
			}
			catch (Exception exc)
			{
				LabelMessage.Text += ("Exception: " + exc.Message);
				this.ButtonOk.Enabled = false;
				Hide(PanelTabs);
				Hide(ButtonOk);
				Hide(ButtonCancel);
				Show(ButtonTryAgain);
			}
			finally
			{
				// Each resource is released only if it was created, so a failure at Open or
				// ExecuteReader still reaches this cleanup.
				if ( drData != null )
				{
					drData.Close();
					drData = null;
				}
				if (odbcCommand != null)
				{
					odbcCommand.Dispose();
					odbcCommand = null;
				}
				// Releases the connection back into the pool
				if(devodbcConnection.State == ConnectionState.Open)
				{
					devodbcConnection.Close();
					devodbcConnection.Dispose();
					devodbcConnection = null;
				}
			}

			// After an error the list is empty, so OK ends up disabled here as well.
			ButtonOk.Enabled = (this.ListBoxSources.Items.Count > 0);
			if ( this.ListBoxSources.Items.Count > 0 )
				this.ListBoxSources.SelectedIndex = 0;
		}

 
		private void ButtonTabUserDSN_Click(object sender, System.EventArgs e)
		{
			SetTabHeaders(TabTypes.UserDSN);
		}


		private void ButtonTabSystemDSN_Click(object sender, System.EventArgs e)
		{
			SetTabHeaders(TabTypes.SystemDSN);
		}

		private void ButtonTabDrivers_Click(object sender, System.EventArgs e)
		{
			SetTabHeaders(TabTypes.Drivers);
		}

		/// <summary>
		/// Advances one step depending on the current tab. bOKPress set to true means no move to
		/// the project list; when it stays false, a successful DSN test or stored credentials lead
		/// on to ChooseProject.
		/// </summary>
		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			bool bOKPress = false;

			switch ( this.SelectedTabHeader )
			{
				case TabTypes.UserDSN:
				case TabTypes.SystemDSN:
				case TabTypes.Drivers:
				{
					string sConnectionString = "";
					string sDSN = "";

					switch ( this.SelectedTabHeader )
					{
						case TabTypes.UserDSN:
							sConnectionString += "DSN=" + (sDSN = this.ListBoxSources.SelectedValue);
							break;
						case TabTypes.SystemDSN:
							sConnectionString += "DSN=" + (sDSN = this.ListBoxSources.SelectedValue);
							break;
						// Choosing a driver builds no connection string, so the empty-string
						// branch below leaves the page on the Drivers tab.
						case TabTypes.Drivers:
							break;
					}
					// Saved even when empty; the UserPassword step later rebuilds the connection
					// string from this DSN.
					this.ViewState["DSN"] = sDSN;
					this.ViewState["ConnectionString"] = sConnectionString;
					// Replaces any earlier message; later messages on this path are appended to
					// it.
					this.LabelMessage.Text = HttpUtility.HtmlEncode(sConnectionString);
					if ( sConnectionString != "" )
					{
						OdbcConnection devodbcConnection = null;
						try
						{
							// If Open succeeds, no catch runs and bOKPress stays false.
							devodbcConnection= new System.Data.Odbc.OdbcConnection(sConnectionString);
							devodbcConnection.Open();
						}
						catch ( OdbcException odbExc )
						{
							if ( odbExc.Errors.Count > 0 )
							{
								int iErrorSQLState = -1;
								try
								{
									// Convert.ToInt32 throws for a non-numeric state such as
									// "HY000", leaving -1 so the default branch reports it;
									// "28000" converts to 28000.
									iErrorSQLState = Convert.ToInt32(odbExc.Errors[0].SQLState);
								}
								catch
								{ }

								switch ( iErrorSQLState )
								{
									case 28000:
									case 42000:
										// Try to get the last user used in the MDB file
										switch ( this.SelectedTabHeader )
										{
											// The user name is taken from the DSN's registry
											// entry: "Admin" when its Driver path contains
											// odbcjt32.dll, otherwise its LastUser value.
											case TabTypes.UserDSN:
											{
												Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + sDSN, false);
												if ( rk != null )
												{
													string sDriver = rk.GetValue("Driver", "").ToString();
													if ( sDriver.IndexOf("odbcjt32.dll") >= 0 )
													{
														this.TextBoxUserName.Text = "Admin";
													}
													else
													{
														this.TextBoxUserName.Text = rk.GetValue("LastUser", "").ToString();
													}
												}
												break;
											}
											case TabTypes.SystemDSN:
											{
												Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + sDSN, false);
												if ( rk != null )
												{
													string sDriver = rk.GetValue("Driver", "").ToString();
													if ( sDriver.IndexOf("odbcjt32.dll") >= 0 )
													{
														this.TextBoxUserName.Text = "Admin";
													}
													else
													{
														this.TextBoxUserName.Text = rk.GetValue("LastUser", "").ToString();
													}
												}
												break;
											}
										}
										// From here SelectedTabHeader reads UserPassword, which
										// stops the check at the end of this case from moving on
										// to ChooseProject.
										this.SetTabHeaders(TabTypes.UserPassword);
										break;
									default:
										// Any other failure ends the dialog: tabs and OK are
										// hidden, Cancel is relabelled Close, and bOKPress blocks
										// any step change.
										bOKPress = true;
										this.LabelMessage.Text += ("<br>Test Connection 1 (" + odbExc.Errors[0].SQLState + "): " + odbExc.Errors[0].Message);
										this.Hide(PanelTabs);
										this.Hide(ButtonOk);
										this.ButtonCancel.Text = "Close";
										break;
								}
							}
							else
							{
								bOKPress = true;
								this.LabelMessage.Text += ("<br>Test Connection 2: " + odbExc.Message);
								this.Hide(PanelTabs);
								this.Hide(ButtonOk);
								this.ButtonCancel.Text = "Close";
							}
						}
						finally
						{
							// Closes only a connection that actually opened.
							if(devodbcConnection.State == ConnectionState.Open)
							{
								devodbcConnection.Close();
								devodbcConnection.Dispose();
								devodbcConnection = null;
							}
						}
					}
					else
					{
						bOKPress = true;
					}
					// bOKPress is still false here only after a successful Open, so the project
					// list loads with the connection string just stored.
					if ( bOKPress == false && this.SelectedTabHeader != TabTypes.UserPassword )
						this.SetTabHeaders(TabTypes.ChooseProject);
					break;
				}
				case TabTypes.UserPassword:
				{
					// Test the userID and Password
					string sConnectionString = "";
					// Builds "DSN=name;UID=...;PWD=...", adding PWD only when a user name is
					// given; DSN Sales, user bob and password a;b give
					// "DSN=Sales;UID=bob;PWD={a;b}". The credentials are not tested here, since
					// FillProjects opens the connection and reports any failure.
					if ( this.ViewState["DSN"] != null )
					{
						sConnectionString += "DSN=" + (string)this.ViewState["DSN"];
						if ( TextBoxUserName.Text!= "" )
						{
							sConnectionString += ";UID=" + QuoteOdbcValue(TextBoxUserName.Text);
							if ( TextBoxPassword.Text!= "" )
							{
								sConnectionString += ";PWD=" + QuoteOdbcValue(TextBoxPassword.Text);
							}
						}
					}
					
					// Without a stored DSN the string stays empty, and the page remains on the
					// credentials step.
					if ( sConnectionString == "" )
					{
						bOKPress = true;
					}
					else
					{
						this.ViewState["ConnectionString"] = sConnectionString;
						LabelMessage.Text += "<br>" + HttpUtility.HtmlEncode(sConnectionString);
					}

					if ( bOKPress == false )
						SetTabHeaders(TabTypes.ChooseProject);
					break;
				}
				case TabTypes.ChooseProject:
				{
					// The selected value is a PROJ_ID placed there by FillProjects.
					int iProjectId = int.Parse(this.ListBoxSources.SelectedValue);
					string sConnectionString = (string)this.ViewState["ConnectionString"];
					// Both builders start the string with "DSN=", so the id goes right after it:
					// "DSN=Sales;UID=bob" with id 3 becomes "DSN=(3)Sales;UID=bob".
					sConnectionString = sConnectionString.Insert("DSN=".Length,"(" + iProjectId + ")");
	                this.Page.Session["AbsolutePath"] = null;	// Remove reference to a local file so that views.aspx will use this connection string.
					// The startup script sends the opener to Views.aspx with this string, passed
					// through Utils.EncodedConnectionString, as mppfile, and then closes the
					// popup.
					this.Page.RegisterStartupScript( "Postback", "<SCRIPT LANGUAGE=\"JavaScript\">window.opener.location.href='Views.aspx?mppfile=" + Velvario.Web.Utils.EncodedConnectionString(sConnectionString) + "';window.close();</Script>");
				}
					break;
			}
		}

		/// <summary>
		/// Returns to the System DSN step; the default branch of SetTabHeaders restores OK and
		/// Cancel and hides Try Again.
		/// </summary>
		private void ButtonTryAgain_Click(object sender, System.EventArgs e)
		{
			SetTabHeaders(TabTypes.SystemDSN);
			this.LabelMessage.Text = "";
		}

		/// <summary>
		/// Returns the value unchanged unless it holds ; { } = or leading or trailing whitespace;
		/// otherwise it is wrapped in braces with each } doubled, so "p}w" becomes "{p}}w}" and "
		/// x" becomes "{ x}".
		/// </summary>
		private static string QuoteOdbcValue(string value)
		{
			if ( value.IndexOfAny(new char[] { ';', '{', '}', '=' }) < 0 && value.Trim() == value )
				return value;
			return "{" + value.Replace("}", "}}") + "}";
		}
	}
}
