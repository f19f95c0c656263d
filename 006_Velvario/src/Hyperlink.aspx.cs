/*
 * Prepares a yes/no confirmation page for following a link: it opens the project file for the
 * request, takes the target URL from the query string, and fills the button captions and warning
 * text from that file's language strings.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;
using Table = System.Web.UI.WebControls.Table;

public class Hyperlink : System.Web.UI.Page, IRequiresSessionState
{
	protected MPPFile MPPFile;
	protected string HyperLinkWarning;
	protected string HyperLink;
	protected Button cmdYes;
	protected Button cmdNo;
	protected Table Table1;
	protected HtmlForm form1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		string sHost = Request.QueryString["mppfile"];
		string sFilePath = string.Empty;
		MPPFile = Velvario.Web.Utils.OpenMppFile(this, ref sFilePath, false, false, out sHost);
		HyperLink = Request.QueryString["url"];
		cmdYes.Text = MPPFile.Lang.ValueForKey("kBool_yes");
		cmdNo.Text = MPPFile.Lang.ValueForKey("kBool_no");
		// The URL is HTML-encoded before it replaces $URL$ in the localized message, while
		// HyperLink keeps the raw query value.
		HyperLinkWarning = MPPFile.Lang.ValueForKey("kHyperlink_WarningMsg").Replace("$URL$", HttpUtility.HtmlEncode(HyperLink));
	}
}
