/*
 * An admin page that runs a connection test chosen by the "type" query value and reports the
 * result through a single label. On the first request it shows a localized wait message and
 * registers a script that submits the form at once. The resulting postback runs the test and
 * replaces the label with localized success or failure text, turning newlines into line breaks.
 * "SL" checks a directory path, and "PC" requests a page under a server address and looks for an
 * XML reply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.Admin
{
	/// <summary>
	/// Summary description for TestConnection.
	/// </summary>
	public class TestConnection : System.Web.UI.Page, IRequiresSessionState
	{
		protected Velvario.ZENBETRO.Mpp.Lang lang;
		protected string Title;
		protected string mOK;
protected System.Web.UI.HtmlControls.HtmlHead Head1;
protected System.Web.UI.WebControls.Label labelTest;
protected System.Web.UI.HtmlControls.HtmlForm frmTest;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			lang = new Lang();
			Utils.LoadLanguage(ref lang, this);

			Title = Utils.LangValue(lang, "kAdmin_TestConnection");
			mOK = Utils.LangValueAp(lang, "kOK_na");
			if(!IsPostBack)
			{			
				labelTest.Style.Add("TEXT-ALIGN", "center");
				labelTest.Text = Utils.LangValue(lang, "kPrintPreview_PleaseWait");
				// The tests only run on postback, so without this automatic submit the page would
				// stay on the wait message.
				Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">document.frmTest.submit();</Script>");
			}
			else
			{
				labelTest.Style.Remove("TEXT-ALIGN");
				labelTest.Font.Name = "Microsoft Sans Serif";;
				labelTest.Font.Size = new FontUnit("8pt");

				// Any other type value, or none, runs no test and leaves the label text as it is.
				switch(Request.QueryString["type"])
				{
					case "SL":
						if(TestSL(Request["path"]))
							labelTest.Text = Utils.LangValue(lang, "kAdmin_TestConnection_SL_OK").Replace("\n","<BR>");
						else
							labelTest.Text = Utils.LangValue(lang, "kAdmin_TestConnection_SL_Failed").Replace("\n","<BR>");
						break;
					case "PC":
						if(TestMSP(Request["path"]))
							labelTest.Text = Utils.LangValue(lang, "kAdmin_TestConnection_MSP_OK").Replace("\n","<BR>");
						else
							labelTest.Text = Utils.LangValue(lang, "kAdmin_TestConnection_MSP_Failed").Replace("\n","<BR>");
						break;
				}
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private bool TestMSP(string server)
		{
			bool ret=false;
			// The address is joined as is, so it must already end with a slash to name the page
			// inside that folder.
			string strUrl=server+"LgnPSAu.asp";
			System.Net.HttpWebRequest hrwRequest=(System.Net.HttpWebRequest)System.Net.WebRequest.Create(strUrl);
			System.Net.HttpWebResponse hrwResponse=null;
			System.Net.CookieContainer cookieContainer=new System.Net.CookieContainer(); 
			hrwRequest.CookieContainer=cookieContainer;
			// A redirect answer is read directly, and it fails the test unless its body holds the
			// expected node.
			hrwRequest.AllowAutoRedirect=false;
			hrwRequest.Credentials=System.Net.CredentialCache.DefaultCredentials;
			try
			{
				// Try to parse XML
				hrwResponse=(System.Net.HttpWebResponse)hrwRequest.GetResponse();
				System.Xml.XmlDocument xmlResult=new System.Xml.XmlDocument();
				// A null resolver stops external resources from being fetched while the reply is
				// parsed.
				xmlResult.XmlResolver=null;
				xmlResult.Load(hrwResponse.GetResponseStream());

				// Only the node's presence counts. Its value is never inspected.
				System.Xml.XmlNode xmlMsgNode=xmlResult.SelectSingleNode("//Reply/HRESULT");
				if(xmlMsgNode!=null)
					ret=true;
			}
			catch
			{
				// Network errors, HTTP error statuses and unparsable bodies all end up here and
				// report failure.
				ret=false;
			}
			return ret;
		}

		private bool TestSL(string path)
		{
			// Prueba Serverlink
			bool ret=false;
			if(path.StartsWith("file://"))
				path=path.Substring(7);
			if(System.IO.Directory.Exists(path))
			{
				try
				{
					// The listing itself is discarded. It only proves read access, which Exists
					// alone does not show.
					System.IO.Directory.GetDirectories(path);
					ret=true;
				}
				catch(Exception ex)
				{
					// Only access denial triggers the client-side ServerLinkLogon call. Every
					// other error just returns false.
					if(ex is UnauthorizedAccessException)
						Page.RegisterStartupScript("Logon","<SCRIPT LANGUAGE=\"JavaScript\">ServerLinkLogon();</Script>");
				}
			}
			return ret;
		}
	}
}
