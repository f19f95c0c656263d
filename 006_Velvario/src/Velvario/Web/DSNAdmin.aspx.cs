/*
 * Lists the machine's system ODBC data sources and installed ODBC drivers from the local-machine
 * registry, and on the OK postback test-opens the data source the user picked. Page_Load runs on
 * every request, including the postback, and rebuilds both lists. When ODBC_USE is not "yes" it
 * narrows the data sources to the application's allowed list, and btnOk_ServerClick relies on that
 * filtered list through IsAllowedDsn. A check that passes, or fails only on credentials, stores
 * the data source name, user and connection string in session. It then registers a client script
 * that opens either a login step or the project list. ComputeSortParameters reads two hidden
 * fields and drives both the sort and the column arrows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Win32;
using System.IO;
using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for DSNAdmin.
	/// </summary>
	public class DSNAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Rows of two strings: the data source name, then the registry value stored under that
		/// name. Sorted by the column chosen in the hidden sort fields.
		/// </summary>
		protected System.Collections.ArrayList colSystemDSN;
		/// <summary>
		/// Rows of five strings: driver name, file version, company, upper-cased file name and last
		/// write time as a short date. The last four stay empty when the driver file is not found.
		/// </summary>
		protected System.Collections.ArrayList colDrivers;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortBy_Field;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SortBy_Type;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit btnOk;
		protected System.Web.UI.HtmlControls.HtmlForm frmDSNAdmin;
        protected Lang lang = new Lang();
        protected void Page_Load(object sender, System.EventArgs e)
		{
			// A negative expiry makes the response stale at once, so the browser fetches the lists
			// again each time.
			Response.Expires = -1;
			Utils.LoadLanguage(ref lang,this);
			colSystemDSN = new System.Collections.ArrayList();
			colDrivers = new System.Collections.ArrayList();

			string mODBC_USE =	Application["ODBC_USE"].ToString();
			string mODBC_ALLOWED_DSN_LIST =	Application["ODBC_ALLOWED_DSN_LIST"].ToString();
			bool ifODBCLIMITED = false;
			System.Collections.SortedList tAllowedDSN = null;
			// The setting is compared in lower case, so "Yes" also turns the limit off; any other
			// value limits to the list. Example: "a, b,a" is trimmed to keys "a" and "b", and the
			// repeated "a" is skipped.
			if (!(mODBC_USE.ToLower() == "yes"))
			{
				ifODBCLIMITED = true;
				string[] tAllowedDSNList = mODBC_ALLOWED_DSN_LIST.Split(",".ToCharArray());
				tAllowedDSN = new System.Collections.SortedList();
				for (int i = 0; i < tAllowedDSNList.Length; i++)
				{
					tAllowedDSNList[i] = tAllowedDSNList[i].Trim();
					if(!tAllowedDSN.ContainsKey(tAllowedDSNList[i]))
						tAllowedDSN.Add(tAllowedDSNList[i],tAllowedDSNList[i]);
				}
			}


			#region Read System DSN
			// Each value name under this key is a system data source name; read-only access is
			// enough.
			Microsoft.Win32.RegistryKey mReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources", false);
			if (mReg != null)
			{
				string[] mKeys = mReg.GetValueNames();
				for (int i = 0; i < mKeys.Length; i++)
				{
					string[] mDSN = new string[2];
					mDSN[0] = mKeys[i];
					mDSN[1] = mReg.GetValue(mKeys[i], "").ToString();

					// In limited mode a name must match an allowed entry as the SortedList's
					// default comparer sees it; otherwise every registered data source is kept.
					if (ifODBCLIMITED)
					{
						if (tAllowedDSN.ContainsKey(mDSN[0]))
							colSystemDSN.Add(mDSN);
					}
					else
						colSystemDSN.Add(mDSN);
				}
			}
			StringArrayComparer.SortTypes iSortType;
			int iSortIndex;

			// Sort it
			ComputeSortParameters( out iSortIndex, out iSortType );
			// Sorting happens after all rows are read, so the index picks column 0 (name) or 1
			// (registry value) of each row.
			colSystemDSN.Sort(new StringArrayComparer(iSortIndex, iSortType));
			#endregion

			#region Read Installed Drivers
			mReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers", false);
			if (mReg != null)
			{
				string[] keys = mReg.GetValueNames();
				for (int i = 0; i < keys.Length; i++)
				{
					// driver
					string mVersion = "";
					string mCompanyName = "";
					string mFilename = "";
					string mModDate = "";

					string driver = keys[i];
					// Each value name under ODBC Drivers has a subkey of the same name whose
					// Driver value holds the path to the driver file.
					Microsoft.Win32.RegistryKey mDriver = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\" + driver, false);
					if (mDriver != null)
					{
						FileInfo fi = new FileInfo(mDriver.GetValue("Driver", "").ToString());

						if (fi.Exists)
						{
							mFilename = fi.Name.ToUpper();
							mModDate = fi.LastWriteTime.ToString("d");
							System.Diagnostics.FileVersionInfo mVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fi.FullName);
							mVersion = mVersionInfo.FileVersion;
							mCompanyName = mVersionInfo.CompanyName;
						}
					}
					// A row is added for every driver, with blanks when its subkey or file is
					// missing, so the table lists all registered drivers.
					string[] mDrivers = {driver, mVersion, mCompanyName, mFilename, mModDate};
					colDrivers.Add(mDrivers);
				}
			}
			#endregion
			btnOk.Value = Utils.LangValueAp(lang,"kOK");
		}

        #region " Form Defenition Code "
        /// <summary>
        /// OnInit
        /// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			btnOk.ServerClick += new System.EventHandler(this.btnOk_ServerClick);
		}
        #endregion

        #region " Application Instance Profile "
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        #endregion
        /// <summary>
        /// btnOk_ServerClick
        /// </summary>
		private void btnOk_ServerClick(object sender, System.EventArgs e)
		{
			bool loginRequired = false;
			bool error = false;
			string csvDatabase = "";
			string DSN = "";
			string DSNUser = "";

			// By the time this runs, Page_Load has rebuilt colSystemDSN for this postback, and
			// IsAllowedDsn reads that list.
			DSN = Request.Form["DSN"];

			DSN = DSN.Trim();
			System.Data.Odbc.OdbcConnectionStringBuilder builder = new System.Data.Odbc.OdbcConnectionStringBuilder();
			builder.Dsn = DSN;
			// The builder yields a connection string naming only the data source, e.g. "Sales"
			// gives "Dsn=Sales". Any credentials must come from the data source itself or from the
			// later login step.
			csvDatabase = builder.ConnectionString;
			// Test the connection
			if (csvDatabase != "" && IsAllowedDsn(DSN))
			{
				System.Data.Odbc.OdbcConnection conn = null;
				try 
				{
					conn = new System.Data.Odbc.OdbcConnection(csvDatabase);
					conn.Open();
				} 
				catch (System.Data.Odbc.OdbcException dbEx) 
				{
					// Check for login error. hard coded(evil) these values are:
					//   28000     Invalid Authorization
					//   42000     The user password is not valid/found
					//
					// These values are hard to find....
					if (dbEx.Errors.Count > 0)
					{
						int errCode=-1;
						
						try
						{
							// SQLState is text. A non-numeric state such as "HY000" fails to
							// convert, leaves -1 and falls through to the error branch.
							errCode = System.Convert.ToInt32(dbEx.Errors[0].SQLState);
						}
						catch{}

						if ((errCode == 28000) || (errCode==42000)) 
						{
							// The user name to offer at login is the fixed "Admin" for the driver
							// file named below. Otherwise it is the data source's LastUser value,
							// or empty if that value or the key is absent.
							RegistryKey mReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBC.INI\" + DSN, false);
							if (mReg != null)
							{
								string mDriver = mReg.GetValue("Driver", "").ToString();
								if (mDriver.IndexOf("odbcjt32.dll")>=0)
								{
									DSNUser = "Admin";
								}
								else
								{
									DSNUser = mReg.GetValue("LastUser", "").ToString();
								}
							}
							// Set even when the registry key is missing, so the login step still
							// opens, with an empty user.
							loginRequired = true;
						} 
						else 
						{
							//Some kind of error, probably server isn't there.
							Response.Write("<br>Test Connection 1 ("+dbEx.Errors[0].SQLState+"): " + dbEx.Errors[0].Message);
							// Response.End stops the request here, so the page returns only this
							// error text.
							Response.End();
							error = true;
						}
					}
					else
					{
						//Some kind of error, probably server isn't there.
						Response.Write("<br>Test Connection 2: " + dbEx.Message);
						Response.End();
						error = true;
					}
				} 
				finally 
				{
					// The connection is opened only to prove it works, and it is closed straight
					// away.
					if (conn.State==System.Data.ConnectionState.Open)
					{
						conn.Close();
						conn.Dispose();
						conn = null;
					}
				}
			} 
			else 
			{
				error = true;
			}

			
			if (!error)
			{
				// Reached only when the connection opened or was refused for credentials alone.
				Session["DSN"]=DSN;
				Session["DSNUser"]=DSNUser;
				Session["DSNConnection"]=csvDatabase;
				if (loginRequired)
				{
					string s = "<SCRIPT language=\"javascript\">OpenLogin();</SCRIPT>";
					// The key makes ASP.NET emit this block once per page even if it is registered
					// twice.
					RegisterClientScriptBlock("NeedPassword", s);
				}
				else
				{
					string s = "<SCRIPT language=\"javascript\">OpenProjects();</SCRIPT>";
					RegisterClientScriptBlock("ProjectsList", s);
				}
			}
		}

        /// <summary>
        /// IsAllowedDsn
        /// </summary>
		private bool IsAllowedDsn(string dsn)
		{
			// In open mode any name passes, even one not listed in the registry.
			if (Application["ODBC_USE"].ToString().ToLower() == "yes")
				return true;
			foreach (string[] mDSN in colSystemDSN)
			{
				// Matched without regard to case against the list Page_Load already narrowed to
				// allowed names.
				if (string.Equals(mDSN[0], dsn, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

        /// <summary>
        /// ComputeSortParameters
        /// </summary>
		public void ComputeSortParameters( out int Sort_Index, out StringArrayComparer.SortTypes Sort_Type )
		{
			Sort_Index = 0;
			Sort_Type = StringArrayComparer.SortTypes.Ascending;

			// Example: field "1" and type "desc" give index 1, Descending, and so does any type
			// other than "asc". Field "" makes Parse throw, which leaves index 0 Ascending
			// whatever the type says.
			try
			{
				string s1 = SortBy_Field.Value;
				string s2 = SortBy_Type.Value;
				Sort_Index = Int32.Parse( s1 );
				Sort_Type = ("asc"==s2)?StringArrayComparer.SortTypes.Ascending:StringArrayComparer.SortTypes.Descending;
			}
			catch {}
		}

        /// <summary>
        /// GetSortIndicator
        /// </summary>
        /// <returns>string</returns>
		public string GetSortIndicator( int ColumnIndex )
		{
			int iSortIndex;
			StringArrayComparer.SortTypes iSortType;
			ComputeSortParameters( out iSortIndex, out iSortType );
			if ( ColumnIndex == iSortIndex )
			{
				// The literals render as /\ for ascending and \/ for descending. Columns other
				// than the sorted one get no arrow.
				if ( StringArrayComparer.SortTypes.Descending != iSortType ) return "/\\";
				return "\\/";
			}
			return "";
		}


	}
}
