/*
 * Serves a logon form for a project server whose URL, mode and remembered user names are read from
 * request cookies, with captions taken from a language dictionary. On the first load it checks
 * those cookies and tests the connection through the MPPCentral object held in session under
 * "MSPCentral". If that object already has an mCookie value, it redirects straight to the projects
 * page; otherwise it prefills the user name. Pressing Go logs on through the same session object,
 * remembers the user name in a cookie and redirects. Errors are shown as a script alert that then
 * closes the window.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Xml.XPath;
using Velvario.ZENBETRO;

namespace Velvario.Web
{
	public class MSPCentralLogon : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Utils.LoadLanguage fills this; when it stays null, SetLanguage leaves the captions and
		/// message fields unset.
		/// </summary>
		Velvario.ZENBETRO.Mpp.Lang lang; 

		protected string Title;
		protected System.Web.UI.WebControls.Label lblServer;
		protected System.Web.UI.WebControls.Label lblUsername;
		protected System.Web.UI.WebControls.TextBox txtUsername;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		private string mServer;
		private string mNoUrl;
		private string mConnectionError;
		protected string URL = "about:blank";
		/// <summary>
		/// SetLanguage runs on postbacks too. SetFocus runs last, so the user name prefilled by
		/// SetWebBrowser is already in place when focus is chosen.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
			{
				SetLanguage();
			if (!IsPostBack)
				{
					if (CheckPreconditions())
						{	
							SetWebBrowser();	
						}
				}
			SetFocus();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
				this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			}
		#endregion

		private void SetLanguage()
			{
				Utils.LoadLanguage(ref lang, this);
				if (!(lang == null))
					{
						Title = lang.HPVDictionary["kFRMCentralLogon"].ToString();
						btnCancel.Text = lang.HPVDictionary["kCancel_na"].ToString();
						lblUsername.Text = lang.HPVDictionary["kFRMMSP_Login_Username"].ToString() + ":";
						lblPassword.Text = lang.HPVDictionary["kFRMMSP_Login_Password"].ToString() + ":";
						mServer = lang.HPVDictionary["kFRMCentralLogon_Server"].ToString();
						mNoUrl = lang.HPVDictionary["kFRMCentralLogon_NoURL"].ToString();
						mConnectionError =lang.HPVDictionary["kFRMCentralLogon_MsgErrConnection"].ToString();
						// The $URL$ placeholder is cleared here and filled with the encoded server
						// URL in SetWebBrowser.
						lblServer.Text = mServer.Replace("$URL$", "");
					}
			}
		
		private void WriteError(string sMessage)
			{
				string SJs;				
				// Newlines become the \n escape so the message stays inside one JavaScript string
				// literal; after the alert, the window closes.
				SJs = "<SCRIPT language='javascript'>alert(\"" + sMessage.Replace(System.Environment.NewLine, "\\n");
				SJs = SJs + "\");close();</SCRIPT>";
				RegisterStartupScript("ErrorMessage", SJs);
			}
		private bool CheckPreconditions()
			{
				bool bResult = false;
				// Passes only if the mode cookie exists and is not "2" and the server URL cookie
				// is not empty.
				if (Request.Cookies["MSPCCollaborateUsing"] == null || Request.Cookies["MSPCCollaborateUsing"].Value == "2" || Request.Cookies["MSPCProjectServerURL"].Value == string.Empty)
					{
						WriteError(mNoUrl);
						return false;
					}
				Velvario.ZENBETRO.Mpp.MPPCentral oMSPCentral;				
				oMSPCentral = (Velvario.ZENBETRO.Mpp.MPPCentral)Session["MSPCentral"];
				// Any nonzero result is treated as a failed connection.
				uint iRes = oMSPCentral.TestConnection(Request.Cookies["MSPCProjectServerURL"].Value, true);				
				if (iRes != 0)
					{
						WriteError(mConnectionError);
						return false;
					}
				// An empty mCookie means no logon yet, so the form is shown; otherwise
				// ShowProjects redirects and this request does not continue.
				if (oMSPCentral.mCookie == string.Empty)
					bResult = true;					
				else					
					ShowProjects();
				return bResult;				
			}
		private void SetWebBrowser()
			{								
				string SURL;
				SURL = Request.Cookies["MSPCProjectServerURL"].Value;
				// The URL is HTML-encoded because it comes from a cookie and goes into page
				// markup.
				lblServer.Text = mServer.Replace("$URL$", HttpUtility.HtmlEncode(SURL));
				btnCancel.Attributes.Add("onclick", "window.close();");
				// In Windows account mode the name comes from GetUsername, or "Anonymous" if that
				// is empty; otherwise a non-empty saved MSPCUsername cookie is used, or else
				// "Administrator".
				if (Request.Cookies["MSPCWindowsUserAccount"].Value.ToLower() == "true")
					txtUsername.Text = GetUsername() != string.Empty ? GetUsername() : "Anonymous";
				else
					txtUsername.Text = Request.Cookies["MSPCUsername"] != null && Request.Cookies["MSPCUsername"].Value != string.Empty ? Request.Cookies["MSPCUsername"].Value : "Administrator";
					
			}
		private void SetFocus()
			{				
				if (txtUsername.Text != string.Empty)
					RegisterStartupScript("SetFocus", "<SCRIPT language='javascript'>document.getElementById('txtPassword').focus();</SCRIPT>");										
				else 
					RegisterStartupScript("SetFocus", "<SCRIPT language='javascript'>document.getElementById('txtUsername').focus();</SCRIPT>");				
			}
		private void ShowProjects()
			{
				SetUsername();
				// Only the page name is swapped, so the query string is kept, e.g.
				// "MSPCentralLogon.aspx?a=1" becomes "MSPCentralProjects.aspx?a=1".
				Response.Redirect(Request.RawUrl.Replace("MSPCentralLogon", "MSPCentralProjects"));							
			}
		protected void btnGo_Click(object sender, System.EventArgs e)
			{				
				string sError = "";
				Velvario.ZENBETRO.Mpp.MPPCentral oMSPCentral = (Velvario.ZENBETRO.Mpp.MPPCentral)Session["MSPCentral"];
				bool bLogon = oMSPCentral.LogonToProjectServer(Request.Cookies["MSPCProjectServerURL"].Value, Request.Cookies["MSPCWindowsUserAccount"].Value.ToLower() == "true", txtUsername.Text, txtPassword.Text, out sError);
				if (bLogon == true)
					ShowProjects();				
				// On success the redirect ends the request, so this text is only shown after a
				// failed logon.
				lblError.Text = sError;
			}

		private string GetUsername()
			{
				// A saved MSPCWindowsUsername cookie takes priority over the server's LOGON_USER
				// variable.
				if (Request.Cookies["MSPCWindowsUsername"] != null && Request.Cookies["MSPCWindowsUsername"].Value != string.Empty)
					return Request.Cookies["MSPCWindowsUsername"].Value;
				else
					return Request.ServerVariables["LOGON_USER"] != string.Empty ? Request.ServerVariables["LOGON_USER"] : "";
			}
		/// <summary>
		/// Saves the typed name under the cookie that matches the current mode, with path "/" and a
		/// one-year expiry, so SetWebBrowser can prefill it on a later visit.
		/// </summary>
		private void SetUsername()
			{
				HttpCookie tempCookie = null;
				if (Request.Cookies["MSPCWindowsUserAccount"].Value.ToLower() != "true")
					{
						tempCookie = new HttpCookie("MSPCUsername", txtUsername.Text);
						tempCookie.Path = "/"; 
						tempCookie.Expires = DateTime.Now.AddYears(1);
						Response.Cookies.Add(tempCookie);						 
					}
				else
					{
						tempCookie = new HttpCookie("MSPCWindowsUsername", txtUsername.Text);
						tempCookie.Path = "/"; 
						tempCookie.Expires = DateTime.Now.AddYears(1);
						Response.Cookies.Add(tempCookie);
					}						
			}
	
		protected System.Web.Profile.DefaultProfile Profile
			{
				get
					{
						return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
					}
			}
	
		protected ASP.global_asax ApplicationInstance
			{
				get
					{
						return ((ASP.global_asax)(this.Context.ApplicationInstance));
					}
			}
	}
}
