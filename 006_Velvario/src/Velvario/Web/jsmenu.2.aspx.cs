namespace Velvario.Web
{
	using System.Data.SqlClient;
	using System.Web.UI.HtmlControls;
	using Velvario.ZENBETRO.Mpp;
	using Velvario.ZENBETRO.Mpp.Filters;
	using Velvario.ZENBETRO.Mpp.Filters.Types;
	using Velvario.ZENBETRO.Mpp.Filters.Types.Fields;
	using Velvario.ZENBETRO.Mpp.Filters.Types.Filters;
	using Velvario.ZENBETRO.Mpp.Filters.Filters;

	/// <summary>
	/// Summary description for jsmenu.
	/// </summary>
	public partial class jsmenu
	{
	}
}
