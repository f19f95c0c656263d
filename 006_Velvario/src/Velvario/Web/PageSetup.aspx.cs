using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Win32;
using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for PageSetup.
	/// </summary>
	public class PageSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        protected string Title = "";
        protected System.Web.UI.HtmlControls.HtmlForm FormPageSetup;
        public Lang lang = new Lang();

        /// <summary>
        /// OnPageLoad
        /// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Utils.LoadLanguage(ref lang,this);
			// Title is read by the page markup, so it must be set during load, before rendering.
			Title = Utils.LangValueAp(lang, "kFRMPageSetup_PageSetup");
		}

        #region " Form Defenition Code "
        /// <summary>
        /// OnInit
        /// </summary>
		override protected void OnInit(EventArgs e)
		{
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

        #region " Application Instance Profile "
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        #endregion

  }
}
