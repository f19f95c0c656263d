/*
 * A two-phase print preparation page. On the first request it only fills jsOnStart with a script
 * that reloads the same URL with preparephase2=true appended. On the second request it initializes
 * the print engine and its settings, then redirects to page setup, the print form, or PDF creation
 * for email, passing the original query string on. Engine errors for print or email become an
 * alert that closes the window instead of a redirect.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.PrintEngine;


namespace Velvario.Web.Print
{
	public class Prepare : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        public string jsOnStart = "";
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// An already-expired response keeps the browser from reusing a cached copy between the
			// two phases.
			Response.Expires = -1;
			
			if( Request["preparephase2"] == null )
			{
				// JavaScriptStringEncode escapes quotes in the raw URL so it stays inside the
				// single-quoted script string.
				jsOnStart = "window.location.href = '" + HttpUtility.JavaScriptStringEncode(Request.RawUrl) + "&preparephase2=true'";
				return;
			}
			 
			string redirectTo = Request["redirect"];
			string newQS = "";

			// Without a redirect parameter, a report goes on to its print preview (the reports
			// pages open it so), and anything else does nothing in phase two.
			if( redirectTo == null && Request["Report"] != null )
				Response.Redirect("printframes.aspx?" + Request.QueryString, true);
			if( redirectTo != null )
			{
				redirectTo = redirectTo.ToLower();
				// Any value starting with "pagesetup", such as "pagesetup2", becomes "pagesetup";
				// any other unknown target throws.
				if( redirectTo.StartsWith("pagesetup") )
					redirectTo = "pagesetup";
				else if( redirectTo == "printform" || redirectTo == "emailform" )
				{}
				else
					throw new Exception("unexpected redirection: " + redirectTo );
								
				PrinterSettingsWeb settings = null;
				try{
					AbstractPrintFrames.InitializeEngine(this);
					AbstractPrintFrames.InitializeDataAfterEngine(this, out settings);
				}catch(Exception ex)
				{
					// For pagesetup no script is set here, so the redirect below still runs.
					if( redirectTo == "printform" || redirectTo == "emailform" )
						jsOnStart = "alert(' " + ex.Message.Replace("'","\\'").Replace("\n","\\n").Replace("\r"," ") + " ' );window.close();";
				}

				if( jsOnStart == "" )
				{
					if( redirectTo == "emailform" )
					{
						IPrintable oPrintable;
						if( settings.isReport)
							oPrintable = settings.rb as IPrintable;
						else
							oPrintable = settings.sc as IPrintable;

						redirectTo = "createpdf";
						// For a 3-page document this adds
						// "&pages=1-3&totalpages=3&copies=1&collate=0": every page, one copy.
						newQS = "&pages=1-" + oPrintable.NumberOfPages + "&totalpages=" + oPrintable.NumberOfPages + "&copies=1&collate=0";
					}

					// Passing true ends the response once the redirect is sent.
					Response.Redirect(redirectTo + ".aspx?" + Request.QueryString + newQS, true);
				}
			}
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
