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
	/// <summary>
	/// Summary description for PrintMultiplePages.
	/// </summary>
    public class PrintMultiplePages : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState
	{
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so designer wiring exists before Init
            // handlers fire.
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

        /// <summary>
        /// Hides the base property to give the application object typed as ASP.global_asax; the
        /// cast throws InvalidCastException if the running application is of another class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Typed view of the request's profile; the cast throws if the configured profile is not a
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
