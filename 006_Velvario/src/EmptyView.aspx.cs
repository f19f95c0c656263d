/*
 * Defines a page with a server form field and an empty load handler, so nothing happens on load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class Views_EmptyView : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
	}

	protected System.Web.UI.HtmlControls.HtmlForm form1;
}
