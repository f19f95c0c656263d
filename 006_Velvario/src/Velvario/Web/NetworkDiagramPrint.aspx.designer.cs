namespace Velvario.Web
{
	// The controls of NetworkDiagramPrint.aspx (the designer half of the page's code).
	public partial class NetworkDiagramPrint
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.PlaceHolder objHolder;
	}
}
