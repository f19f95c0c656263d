/*
 * Signs a user in against the project server and keeps their ID, GUID, name and signed-in flag in
 * session state, optionally also in year-long cookies. On the first request, HasValidTicket checks
 * the remember-me cookies. If they pass, the session is filled from them and the browser is told
 * to run OpenProjects; otherwise the session is reset and the auth-type list is built. On the
 * login click, btnLogin_Click checks the credentials with Utils.MSP_ProjectAuth, looks up the
 * resource row over ODBC and fills the same four session keys. TicketCookie seals those values
 * into an encrypted forms ticket that HasValidTicket later compares against the plain cookies.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.ComponentModel;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.IO;
using System.Xml.XPath;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;
using Mpp = Velvario.ZENBETRO.Mpp.MPPCentral;
using Model = Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for MSPCentralLogin.
	/// </summary>
	public class MSPCentralLogin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Reused for each of the four plain cookies; each instance is added to the response before
		/// the field is reassigned to the next one.
		/// </summary>
		private HttpCookie cookie;
		
		#region Language
		
		protected Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();

        protected string Title = "";
		
		#endregion
		
		#region Web User Interface Designer generated code
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtLogonUser;
		protected System.Web.UI.WebControls.Label lblAuthType;
		protected System.Web.UI.HtmlControls.HtmlSelect cboAuthType;
		protected System.Web.UI.WebControls.Label lblUsername;
		protected System.Web.UI.WebControls.TextBox txtUsername;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.CheckBox chkRememberMe;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.HtmlControls.HtmlForm frmMSPCentralLogin;
		
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
			this.Load += new System.EventHandler(this.MSPCentralLogin_Load);
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
		}
		#endregion

		/// <summary>
		/// Runs on every request, so translated captions are reapplied on postbacks too; the
		/// session and list setup below runs only on the first, non-postback request.
		/// </summary>
		private void MSPCentralLogin_Load(object sender, System.EventArgs e)
		{
			Utils.LoadLanguage(ref lang, this);
			SetLanguage();

			if (IsPostBack == false)
			{
				// The session is seeded from cookies only when the ticket checks out; otherwise it
				// gets the signed-out defaults: empty name, ID "-1", empty GUID and false.
				bool trusted = HasValidTicket();
				Session["MSPC_UserName"] = (trusted ? Request.Cookies["MSPC_UserName"].Value : "");
				Session["MSPC_UserID"] = (trusted ? Request.Cookies["MSPC_UserID"].Value : "-1");
				Session["MSPC_UserGUID"] = (trusted ? Request.Cookies["MSPC_UserGUID"].Value : "");
				Session["MSPC_UserLogged"] = trusted;
				// Reads the stored bool back through its text form; a signed-in flag with an empty
				// user name still shows the login form.
				if (Convert.ToBoolean(Session["MSPC_UserLogged"].ToString().ToLower()) == true && Session["MSPC_UserName"].ToString() != "")
				{
					RegisterClientScriptBlock("OpenProjects", "<SCRIPT language='JavaScript'>OpenProjects();</SCRIPT>");
				}
				else
				{
					// LOGON_USER is the server-reported Windows account name and is empty for
					// anonymous requests.
					txtLogonUser.Value = Request.ServerVariables["LOGON_USER"];
					// Index 0 carries value "1" and index 1 value "2"; btnLogin_Click branches on
					// the index, not the value, so the order of these Add calls decides which
					// query runs.
					cboAuthType.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMMSP_Login_NTAuth"), "1"));
					cboAuthType.Items.Add(new ListItem(Utils.LangValue(lang, "kFRMMSP_Login_ProjAuth"), "2"));
					cboAuthType.Items[1].Selected = true;					
				}
			}
		}

		/// <summary>
		/// Opens the ODBC connection named by the application setting, checks the credentials, then
		/// loads the matching resource into session. A failed check or missing row resets the
		/// session to signed-out defaults; exceptions are written to the response prefixed with the
		/// method name.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)  
		{
			OdbcConnection oConn = new OdbcConnection(Application["MSPCentral_Connection"].ToString());
			OdbcCommand oCmd = null;
			OdbcDataReader oData = null;
			
			try 
			{
				oConn.Open();

				// The first list item matches the typed name against WRES_NT_ACCOUNT on rows
				// flagged WRES_USE_NT_LOGON = 1.
				if (cboAuthType.SelectedIndex == 0)
				{
					bool logged = false;
					if (Utils.MSP_ProjectAuth(Application["MSPCentral_Link"].ToString(), txtUsername.Text, txtPassword.Text) == true)
					{
						logged = true;
					}
					
					if (logged == true)
					{
						// ODBC binds '?' placeholders by position, so "@account" is only a label;
						// the single parameter fills the single placeholder.
						oCmd = new OdbcCommand("SELECT WRES_ID, WRES_GUID, RES_NAME FROM MSP_WEB_RESOURCES MWR WHERE WRES_USE_NT_LOGON = 1 AND WRES_NT_ACCOUNT = ?", oConn);
						oCmd.CommandType = CommandType.Text;
						oCmd.Parameters.AddWithValue("@account", txtUsername.Text);
						oData = oCmd.ExecuteReader();					
						if (oData.HasRows)
						{
							// Only the first matching row is read; further rows with the same
							// account are ignored.
							if (oData.Read() == true)
							{
								Session["MSPC_UserName"] = Mpp.GetText(oData, "RES_NAME");
								Session["MSPC_UserID"] = Mpp.GetInt32(oData, "WRES_ID").ToString();
								Session["MSPC_UserGUID"] = Mpp.GetText(oData, "WRES_GUID");
								Session["MSPC_UserLogged"] = true;
								// Session must already hold the new values here, because
								// TicketCookie builds the ticket from them.
								if (chkRememberMe.Checked == true)
								{
									// The encrypted ticket goes in first, then the four plain
									// cookies it vouches for; all use path "/" and expire one year
									// from now.
									Response.Cookies.Add(TicketCookie());
									cookie = new HttpCookie("MSPC_UserName", Session["MSPC_UserName"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);										
									cookie = new HttpCookie("MSPC_UserID", Session["MSPC_UserID"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);
									cookie = new HttpCookie("MSPC_UserGUID", Session["MSPC_UserGUID"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);
									cookie = new HttpCookie("MSPC_UserLogged", Session["MSPC_UserLogged"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);
								}
								RegisterClientScriptBlock("OpenProjects", "<SCRIPT language='JavaScript'>OpenProjects();</SCRIPT>");
							}
						}
						else
						{
							Session["MSPC_UserName"] = "";
							Session["MSPC_UserID"] = "-1";
							Session["MSPC_UserGUID"] = "";
							Session["MSPC_UserLogged"] = false;
							Response.Write("Incorrect UserName or Password!");
						}
					}
					else
					{
						Session["MSPC_UserName"] = "";
						Session["MSPC_UserID"] = "-1";
						Session["MSPC_UserGUID"] = "";
						Session["MSPC_UserLogged"] = false;
						Response.Write("Incorrect UserName or Password!");
					}
				}
				else
				{
					if (Utils.MSP_ProjectAuth(Application["MSPCentral_Link"].ToString(), txtUsername.Text, txtPassword.Text) == true)
					{
						// The second list item matches by RES_NAME on rows flagged
						// WRES_USE_NT_LOGON = 0, again with one positional parameter.
						oCmd = new OdbcCommand("SELECT WRES_ID, WRES_GUID, RES_NAME FROM MSP_WEB_RESOURCES MWR WHERE WRES_USE_NT_LOGON = 0 AND RES_NAME = ?", oConn);
						oCmd.CommandType = CommandType.Text;
						oCmd.Parameters.AddWithValue("@name", txtUsername.Text);
						oData = oCmd.ExecuteReader();					
						if (oData.HasRows)
						{
							if (oData.Read() == true)
							{
								Session["MSPC_UserName"] = Mpp.GetText(oData, "RES_NAME");
								Session["MSPC_UserID"] = Mpp.GetInt32(oData, "WRES_ID").ToString();
								Session["MSPC_UserGUID"] = Mpp.GetText(oData, "WRES_GUID");
								Session["MSPC_UserLogged"] = true;
								if (chkRememberMe.Checked == true)
								{
									Response.Cookies.Add(TicketCookie());
									cookie = new HttpCookie("MSPC_UserName", Session["MSPC_UserName"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);										
									cookie = new HttpCookie("MSPC_UserID", Session["MSPC_UserID"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);
									cookie = new HttpCookie("MSPC_UserGUID", Session["MSPC_UserGUID"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);
									cookie = new HttpCookie("MSPC_UserLogged", Session["MSPC_UserLogged"].ToString());
									cookie.Path = "/";
									cookie.Expires = DateTime.Now.AddYears(1);
									Response.Cookies.Add(cookie);
								}
								RegisterClientScriptBlock("OpenProjects", "<SCRIPT language='JavaScript'>OpenProjects();</SCRIPT>");
							}
						}
						else
						{
							// A missing row here resets the session without writing a message to
							// the response.
							Session["MSPC_UserName"] = "";
							Session["MSPC_UserID"] = "-1";
							Session["MSPC_UserGUID"] = "";
							Session["MSPC_UserLogged"] = false;
						}						
					}
					else
					{
						Session["MSPC_UserName"] = "";
						Session["MSPC_UserID"] = "-1";
						Session["MSPC_UserGUID"] = "";
						Session["MSPC_UserLogged"] = false;
					}
				}
			} 
			catch (OdbcException ex) 
			{
				// Reports the first driver error when the exception carries any, otherwise the
				// exception's own message.
				if (ex.Errors.Count > 0)
				{
					Response.Write("btnLogin_Click: " + ex.Errors[0].Message);
				}
				else
				{
					Response.Write("btnLogin_Click: " + ex.Message);
				}
			}
			catch (Exception ex) 
			{
				Response.Write("btnLogin_Click: " + ex.Message);
			}
			finally 
			{
				// Cleanup runs reader, then command, then connection. The connection is closed
				// only if Open succeeded; a failed Open leaves it unopened and this check skips
				// it.
				if (oData != null)
				{
					oData.Close();
					oData = null;
				}
				
				if (oCmd != null)
				{
					oCmd.Dispose();
					oCmd = null;
				}
				
				if (oConn.State == ConnectionState.Open)
				{
					oConn.Close();
					oConn.Dispose();
					oConn = null;
				}
			}
		}

		/// <summary>
		/// Joins the values with '|': ID "42", GUID "ab-1" and name "Ann" give "42|ab-1|Ann".
		/// HasValidTicket rebuilds this string from cookies, so both sides must go through this
		/// method.
		/// </summary>
		private static string TicketData(string userID, string userGUID, string userName)
		{
			return userID + "|" + userGUID + "|" + userName;
		}

		/// <summary>
		/// Builds a version 1 ticket named by the user ID, issued now, expiring in a year and
		/// marked persistent, with TicketData of the session values as user data.
		/// FormsAuthentication.Encrypt seals it with the application's machine key settings, so
		/// Decrypt under the same settings reads it back.
		/// </summary>
		private HttpCookie TicketCookie()
		{
			FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, Session["MSPC_UserID"].ToString(), DateTime.Now, DateTime.Now.AddYears(1), true, TicketData(Session["MSPC_UserID"].ToString(), Session["MSPC_UserGUID"].ToString(), Session["MSPC_UserName"].ToString()));
			HttpCookie ticketCookie = new HttpCookie("MSPC_UserTicket", FormsAuthentication.Encrypt(ticket));
			ticketCookie.Path = "/";
			ticketCookie.Expires = DateTime.Now.AddYears(1);
			return ticketCookie;
		}

		/// <summary>
		/// True only when all five remember-me cookies exist and the ticket decrypts and is
		/// unexpired. Its user data must also equal TicketData built from the ID, GUID and name
		/// cookies, and the logged cookie must read "true" in any letter case. An unreadable ticket
		/// makes Decrypt throw or return null, and both end in false.
		/// </summary>
		private bool HasValidTicket()
		{
			HttpCookie ticketCookie = Request.Cookies["MSPC_UserTicket"];
			if (ticketCookie == null || Request.Cookies["MSPC_UserName"] == null || Request.Cookies["MSPC_UserID"] == null || Request.Cookies["MSPC_UserGUID"] == null || Request.Cookies["MSPC_UserLogged"] == null)
			{
				return false;
			}
			try
			{
				FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(ticketCookie.Value);
				return ticket != null && ticket.Expired == false
					&& ticket.UserData == TicketData(Request.Cookies["MSPC_UserID"].Value, Request.Cookies["MSPC_UserGUID"].Value, Request.Cookies["MSPC_UserName"].Value)
					&& Request.Cookies["MSPC_UserLogged"].Value.ToLower() == "true";
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Must run after Utils.LoadLanguage has filled lang, since every caption is looked up in
		/// it.
		/// </summary>
		private void SetLanguage()
		{
			Title = Utils.LangValueAp(lang, "kFRMMSP_Login");

			lblAuthType.Text = Utils.LangValueAp(lang, "kFRMMSP_Login_AuthType");
			lblUsername.Text = Utils.LangValueAp(lang, "kFRMMSP_Login_Username");
			lblPassword.Text = Utils.LangValueAp(lang, "kFRMMSP_Login_Password");
			chkRememberMe.Text = Utils.LangValueAp(lang, "kFRMMSP_Login_Remember");
			btnLogin.Text = Utils.LangValueAp(lang, "kFRMMSP_Login_Login");
		}
	}
}
