namespace Velvario.Web.Print
{
	/// <summary>Base of the page that e-mails the PDF of the printed view (print/sendemail.aspx).</summary>
	public abstract class SendEmail : System.Web.UI.Page
	{
		public string mppfile;
		public Velvario.ZENBETRO.Mpp.MPPFile mpp;
		public string mError = "";
	}
}
