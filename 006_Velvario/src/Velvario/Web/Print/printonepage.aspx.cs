namespace Velvario.Web.Print {
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Velvario.ZENBETRO.util;
    using System.Web.Profile;

	/// <summary>
	/// Print page with no server-side logic; session state is enabled through the marker interface.
	/// </summary>
	public class PrintOnePage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected DefaultProfile Profile
        {
            // Hard cast: throws InvalidCastException if the configured profile is not a
            // DefaultProfile.
            get { return (DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            // Hides the base property to expose the typed application class.
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

		// ***********************************************************************************
		protected void Page_Load(object sender, System.EventArgs e) {
	    }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so anything it wires is in place before base.OnInit
			// raises Init.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
	
		}
		#endregion
  }
}
