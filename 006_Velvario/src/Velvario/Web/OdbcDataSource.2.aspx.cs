/*
 * Declares the server controls of the OdbcDataSource page as protected fields, so the page's other
 * partial class code can use them. ASP.NET assigns each field when it builds the control tree,
 * matching each field name to a control ID in the page markup.
 */
namespace Velvario.Web
{
	public partial class OdbcDataSource : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button ButtonTabUserDSN;
		protected System.Web.UI.WebControls.Button ButtonTabSystemDSN;
		protected System.Web.UI.WebControls.Button ButtonTabDrivers;
		protected System.Web.UI.WebControls.Button ButtonTabPassword;
		protected System.Web.UI.WebControls.Button ButtonTabChooseProject;
		protected System.Web.UI.WebControls.ListBox ListBoxSources;
		protected System.Web.UI.WebControls.Panel PanelTabs;
		protected System.Web.UI.WebControls.Label LabelUsername;
		protected System.Web.UI.WebControls.TextBox TextBoxUserName;
		protected System.Web.UI.WebControls.Label LabelPassword;
		protected System.Web.UI.WebControls.TextBox TextBoxPassword;
		protected System.Web.UI.WebControls.Panel PanelNamePassword;
		protected System.Web.UI.WebControls.Panel PanelWhole;
		protected System.Web.UI.WebControls.Label LabelMessage;
		protected System.Web.UI.WebControls.Button ButtonOk;
		protected System.Web.UI.WebControls.Button ButtonCancel;
		protected System.Web.UI.WebControls.Button ButtonTryAgain;
		/// <summary>
		/// Server-side form that hosts the other controls; a Web Forms page may contain only one
		/// server form.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
