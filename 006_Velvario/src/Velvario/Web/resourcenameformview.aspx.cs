/*
 * Code-behind for a page with a resource name text box and Previous/Next buttons. On load it
 * caches the plan's resource list in session state, and it passes each button click to the
 * matching shared handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Velvario.Schema;

namespace Velvario.Web
{
	public class Views_resourcenameformview : MetaPage
	{
		protected HtmlForm frmResourceNameFormView;
		protected Panel pnlTopPanel;
		protected Label lblResourceName;
		protected TextBox txtResourceName;
		protected Button btnPrevious;
		protected Button btnNext;
		protected UserControl pnlBottomPanel;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Arriving from the message entry page skips the session fill. Otherwise the list is
			// loaded only while the session holds none, so each session builds it once.
			if (PreviousPageName != "Views/EPCMsgEntryView.aspx")
			{
				if (Session["ResourcesList"] == null)
				{
					Plan p = EPCPlan();

					Session["ResourcesList"] = p.Resources.List;
				}
			}
		}

		protected void btnPrevious_Click(object sender, System.EventArgs e)
		{
			btnPrevious_Handler(sender, e);
		}

		protected void btnNext_Click(object sender, System.EventArgs e)
		{
			btnNext_Handler(sender, e);
		}
	}
}
