/*
 * Declares the page's single server form, which ASP.NET binds from markup.
 */
namespace Velvario.Web
{
	public partial class OpenLowerView : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
