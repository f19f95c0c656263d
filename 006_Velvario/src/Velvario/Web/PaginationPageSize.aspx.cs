/*
 * Reads the Units and PerPage request values on load. Units is HTML-encoded before it is stored
 * for the page to write out, and PerPage goes into the text box as given.
 */
namespace Velvario.Web
{
	public class PaginationPageSize : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlInputText Text1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		public string Units;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			Units = System.Web.HttpUtility.HtmlEncode(Request["Units"]);		
			Text1.Value = Request["PerPage"];
		
		}

		protected override void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Page_Load runs only because this handler, wired during OnInit, attaches it to Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
