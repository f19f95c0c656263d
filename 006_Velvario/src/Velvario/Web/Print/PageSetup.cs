namespace Velvario.Web.Print
{
	/// <summary>Base of the Page Setup dialog (print/PageSetup.aspx).</summary>
	public abstract class PageSetup : System.Web.UI.Page
	{
		/// <summary>Width and height of the dialog's window, as the main page's script opens it.</summary>
		public static string RequiredWindowSize = "600,450";
	}
}
