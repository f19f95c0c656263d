/*
 * Serves an e-mail address form for a project file. Each load reopens the file named in the query
 * string through Utils.OpenMppFile. A postback with a non-empty address hands off to the browser
 * by emitting a startup script that calls SendEmail().
 */
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;

using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
	public class EmailAddress : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Starts empty and receives any error text from Utils.OpenMppFile, which takes it by ref.
        /// </summary>
        public string mError = "";
        public string mppfile;
        public MPPFile mpp;

        protected System.Web.UI.WebControls.TextBox email;
        protected System.Web.UI.WebControls.Button ButtonOK;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
     
        protected void Page_Load(object sender, EventArgs e)
        {
            // This value is replaced right away, because OpenMppFile also writes mppfile through
            // its out parameter.
            mppfile = Request.QueryString["mppfile"];
            mpp = Utils.OpenMppFile(this, ref mError, true, false, out mppfile);
            if (IsPostBack)
            {
                // An empty box emits no script, so submitting without an address just redisplays
                // the form.
                if ("" != email.Text)
                {
                    // The script runs in the browser after the page reloads; nothing is sent from
                    // the server at this point.
                    RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">SendEmail();</Script>");
                }            
            }            
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

        protected void ButtonOK_Click(object sender, EventArgs e)
        {
            
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

    }

}
