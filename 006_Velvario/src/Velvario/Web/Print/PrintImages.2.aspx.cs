using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Velvario.Web.Print
{
	public class PrintImages : PrintPage
	{

		public string imagesHTML;
		protected void Reset()
		{
			HReports.Report rp;
			// When isReport is false the report comes from rb; when it is true it comes from rp.
			if( !_settings.isReport )
				rp = _settings.rb.Report;
			else
				rp = _settings.rp;
			rp.DefaultPagination();
			fixPagination(  );
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			string rebuild;
			if( Request["rebuild"] == null )
				rebuild = "false";
			else
				rebuild = Request["rebuild"];
			
			// Any value other than exactly "true", including a missing parameter, skips the full
			// base load. It only reloads settings, and for reports it also restores default
			// pagination.
			if( !rebuild.Equals("true") )
			{
				InitializeSettings( false );				
				if( _settings.isReport )
					Reset();
			}
			else
				base.Page_Load( sender, e );
			

		}
		protected override void GetControlAndImages()
		{
			// This builds a JavaScript array literal. For pages {"a","b"} it gives [
			// "GetImage.aspx?frame=true&image=a.bmp" ,"GetImage.aspx?frame=true&image=b.bmp"].
			// With no pages it gives [ ].
			imagesHTML = "var images_for_print = [ ";
			string link = "GetImage.aspx?frame=true&image=";
			for( int i = 0; i < pages.Length; i++ )
			{
				imagesHTML += "\"" + link + pages[i] + ".bmp\"";
				if( i < (pages.Length -1 ) )
					imagesHTML += " ,";
			}
			imagesHTML += "]";

		}
		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
            base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
