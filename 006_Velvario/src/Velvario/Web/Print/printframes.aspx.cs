/*
 * Prepares a print-preview frame page. Page_Load gets the project from the inherited
 * InitializeEngine, then builds a JavaScript statement in jsOnStart that sets the window title.
 * The title is the file name plus either the active view name or, when a Report parameter is
 * present, the ReportName parameter. Any failure along the way becomes a script that shows the
 * message in an alert and closes the window.
 */
using System;
using System.ComponentModel;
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
    public class PrintFrames : AbstractPrintFrames, System.Web.SessionState.IRequiresSessionState
	{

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

        protected void Page_Load(object sender, EventArgs e)
        {
            // Expires of -1 asks the browser not to reuse a cached copy, so each preview is built
            // fresh.
            Response.Expires = -1;
            
            try
            {

                mpp = InitializeEngine(this);

                if (mpp == null)
                {
                    throw new Exception("mpp is null"); 
                }
                if (this.Request["Report"] == null)
                {
                    if (mpp.ActiveViewData == null)
                    {
                        throw new Exception("mpp.ActiveViewData is null. Refresh the browser`s window");
                    }
                    // Single quotes are stripped before JavaScript encoding, so a file "a'b.mpp"
                    // shows as "ab.mpp" inside the quoted title literal.
                    jsOnStart = "window.document.title = 'Print preview - " + HttpUtility.JavaScriptStringEncode(Request["mppfile"].Replace("'", "")) + " - " + HttpUtility.JavaScriptStringEncode(mpp.ActiveViewData.Name.Replace("'", "")) + "'";
                }
                else
                {
                    if (this.Request["ReportName"] == null) {
                        throw new Exception("ReportName is null.");
                    }
                    
                    jsOnStart = "window.document.title = 'Print preview - " + HttpUtility.JavaScriptStringEncode(Request["mppfile"].Replace("'", "")) + " - " + HttpUtility.JavaScriptStringEncode(Request["ReportName"].Replace("'", "")) + "'";
                }
            }
            catch (Exception ee)
            {

                // Carriage returns are replaced with spaces before encoding, and the window closes
                // once the alert is dismissed.
                jsOnStart = "alert(' " + HttpUtility.JavaScriptStringEncode(ee.Message.Replace("\r", " "))  + " ' );window.close();" ;
            }

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion
    }
}
