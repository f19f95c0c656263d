namespace Velvario.Web
{
	using System.Web.UI.HtmlControls;
	using Velvario.ZENBETRO.Mpp;

	/// <summary>
	///		Summary description for ViewBar.
	/// </summary>
	public partial class ViewBar
	{
	}
}
