/*
 * Shows a logon dialog for a network path. Page_Load escapes the "Item" request value for a
 * JavaScript string, prefills the path box with its share root and translates the captions. OK
 * passes path, user, password and domain to WinNet.UseRecord and, only when that returns true,
 * emits script calling OK().
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for ServerLinkLogon.
	/// </summary>
	public partial class ServerLinkLogon : System.Web.UI.Page, IRequiresSessionState
	{
		protected string Item;
		protected string Title;
		protected Lang lang = new Lang();

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Utils.LoadLanguage(ref lang, this);
			
			// Backslashes are doubled and single quotes escaped so Item can sit inside a
			// single-quoted JavaScript literal.
			Item = Request["Item"].Replace("\\", "\\\\").Replace("'", "\\'");
			buttonCancel.Attributes.Add("onclick", "window.close();");

			//default path is to first to 2nd '\\' spec all else in path.
			//if no second '\\' exists, full path
			String path = Request["item"];
			// The search starts at index 2 to skip a leading "\\"; for example
			// "\\srv\share\dir\f.mpp" finds 5, then 11, giving "\\srv\share".
			int n = path.IndexOf("\\", 2);
			n = path.IndexOf("\\", n + 1);
			// With no second separator, as in "\\srv\share", the whole value is kept.
			path = (n == -1) ? path : path.Substring(0, n);
			textPath.Text = path;
			
			SetLanguage();
		}
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
		}
		protected void buttonOK_Click(object sender, System.EventArgs e)
		{
			// On a false result no script is registered, so the dialog stays open.
			if (WinNet.UseRecord(textPath.Text, textUser.Text, textPassword.Text, textDomain.Text))	
			{
				this.Page.RegisterStartupScript("Postback",
					"<SCRIPT LANGUAGE=\"JavaScript\">" +
						"OK();" + 
					"</Script>"); 
			}
		}
		
		private void SetLanguage()
		{
          Title				= Utils.LangValue(lang, "kFRMMPPFoldersLogon");
          labelPath.Text	= Utils.LangValue(lang, "kFRMMPPFoldersLogon_Path");
          labelUser.Text	= Utils.LangValue(lang, "kFRMMPPFoldersLogon_User");
          labelPassword.Text= Utils.LangValue(lang, "kFRMMPPFoldersLogon_Password");
          labelDomain.Text	= Utils.LangValue(lang, "kFRMMPPFoldersLogon_Domain");
		  // Buttons use LangValueAp while the labels use LangValue.
		  buttonOK.Text		= Utils.LangValueAp(lang, "kOK");
          buttonCancel.Text	= Utils.LangValueAp(lang, "kCancel");
		}

	}
}
