/*
 * Checks a user's login name and password against an ODBC data source whose name is held in
 * session, using a trial connection. The button handler builds a connection string and opens it
 * once as a test. A credential rejection shows a localized alert. Any other ODBC error is written
 * to the page and the response is ended. On success, the credentials and the connection string are
 * stored in session and a client script calling OpenProjects() is emitted.
 */
using System;
using System.Data;
using System.Web;
using System.Data.Odbc;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	public partial class DSNLogin : System.Web.UI.Page
	{
		#region Variables
		protected string Title = "";
		protected Lang lang = new Lang();
		#endregion

		protected System.Web.UI.HtmlControls.HtmlForm frmDSNLogin;
		protected Label lblDataSource;
		protected Label lblDSN;
		protected Label lblAuthorization;
		protected Label lblLoginName;
		protected TextBox txtLoginName;
		protected Label lblPassword;
		protected TextBox txtPassword;
		protected HtmlInputSubmit btnOK;

		#region Loads
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Utils.LoadLanguage(ref lang, this);
			// Session["DSN"] must be set before this page loads. The label then serves as the DSN
			// source for btnOK_ServerClick.
			lblDSN.Text	   = Session["DSN"].ToString();
			if (!IsPostBack)
			{
				// The stored user name is prefilled only on the first request, so a postback keeps
				// what was typed.
				txtLoginName.Text = Session["DSNUser"].ToString();
			}
			// SetLanguage runs after LoadLanguage because it reads from lang.
			SetLanguage();
		}
		#endregion


		#region Events
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP+ Windows Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.ServerClick += new System.EventHandler(this.btnOK_ServerClick);
		}
		#endregion

		#region Methods
		private void SetLanguage()
		{
			Title                    = Utils.LangValueAp(lang, "kFRMODBC");
			lblDataSource.Text       = Utils.LangValueAp(lang, "kFRMODBC_DataSource");
			lblAuthorization.Text    = Utils.LangValueAp(lang, "kFRMODBC_Authorization");
			lblLoginName.Text		 = Utils.LangValueAp(lang, "kFRMODBC_Username");
			lblPassword.Text		 = Utils.LangValueAp(lang, "kFRMODBC_Password");
			btnOK.Value				 = Utils.LangValueAp(lang, "kOK");
		}

		/// <summary>
		/// Wraps values containing ';', '{' or '}' in braces and doubles each closing brace, e.g.
		/// "ab;c" becomes "{ab;c}", "a}b" becomes "{a}}b}", and "abc" is unchanged.
		/// </summary>
		private static string OdbcValue(string value)
		{
			if (value.IndexOfAny(new char[] { ';', '{', '}' }) < 0)
			{
				return value;
			}
			return "{" + value.Replace("}", "}}") + "}";
		}
		#endregion

		private void btnOK_ServerClick(object sender, System.EventArgs e)
		{
			string DSN	     = lblDSN.Text;
			string strUsername	     = txtLoginName.Text;
			string strPassword	     = txtPassword.Text;

			string CONNECTIONSTRING=""; 
			// UID is added only with a DSN, and PWD only with a UID. For example, DSN "Sales",
			// user "bob" and an empty password give "DSN=Sales;UID=bob".
			if (DSN != "") 
			{   				
				CONNECTIONSTRING = "DSN=" + DSN;
				if (strUsername != "")
				{
					CONNECTIONSTRING = CONNECTIONSTRING + ";UID=" + OdbcValue(strUsername);
					if (strPassword != "")
					{
						CONNECTIONSTRING = CONNECTIONSTRING + ";PWD=" + OdbcValue(strPassword);
					}
				}
			}

			bool loginError = false;
			bool testError = false;
			if (CONNECTIONSTRING != "")
			{
				OdbcConnection cnn = null;
				try
				{
					cnn = new OdbcConnection(CONNECTIONSTRING);
					cnn.Open();
				}
				catch (OdbcException myOdbcException)
				{
					if (myOdbcException.Errors.Count > 0)
					{
						int iCode = -1;
						try
						{
							// SQLState values with letters, such as "HY000", fail conversion,
							// leave iCode at -1 and fall to the default branch.
							iCode = Convert.ToInt32(myOdbcException.Errors[0].SQLState);
						}
						catch
						{
						}
						switch (iCode)
						{
							// These two states are treated as rejected credentials rather than a
							// broken data source.
							case 28000:
							case 42000:
								loginError = true;
								break;
							default:
								Response.Write("<br>Test Connection 1 (" + myOdbcException.Errors[0].SQLState + "): " + myOdbcException.Errors[0].Message);
								Response.End();
								testError = true;
								break;
						}
					}
					else
					{
						Response.Write("<br>Test Connection 2: " + myOdbcException.Message);
						Response.End();
						testError = true;
					}
				}
				finally
				{
					// The connection is opened only as a test, so it is closed as soon as it
					// succeeds.
					if (cnn != null && cnn.State == ConnectionState.Open)
					{
						cnn.Close();
						cnn.Dispose();
						cnn = null;
					}
				}
			}
			else
			{
				// An empty DSN ends the handler without any message.
				testError = true;	
			}
			if (testError == false)
			{
				if (loginError == true)
				{
					txtLoginName.Text = strUsername;
					string msg = Utils.LangValue(lang, "kFRMODBC_AlertLogin");
					string strJS1 = "<SCRIPT language=\"javascript\">alert('" + msg + "');</SCRIPT>";
					RegisterClientScriptBlock("PasswordIncorrect", strJS1);
					return;
				}
				else
				{
					// Later requests can read the full connection string from session.
					Session["DSNUser"     ] = strUsername;
					Session["DSNPassword" ] = strPassword;
					Session["DSNConnection"] = CONNECTIONSTRING;

					string strJS1 = "<SCRIPT language=\"javascript\">OpenProjects();</SCRIPT>";
					RegisterClientScriptBlock("ProjectsList", strJS1);
				}
			}
		}
	}
}
