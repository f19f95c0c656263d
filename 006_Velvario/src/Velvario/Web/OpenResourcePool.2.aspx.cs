/*
 * Attaches Page_Load to the resource pool page's Load event and turns on request input validation
 * while the framework initializes the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.IO.MicrosoftProjectFile;
using Velvario.Web;
using Velvario.Security;

namespace Velvario.Web
{
	public partial class OpenResourcePool : Page
	{
		#region Designer Code
		protected System.Web.UI.HtmlControls.HtmlInputHidden txtScreen;
		#endregion

		#region Web Form Designer generated code
		override protected void FrameworkInitialize()
		{
			// The handler is attached before base.FrameworkInitialize, so it is in place before
			// the page's Load event can be raised.
			InitializeComponent();
			base.FrameworkInitialize();
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			Request.ValidateInput();
		}
		#endregion
	}
}
