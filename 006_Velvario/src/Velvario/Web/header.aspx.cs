using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Velvario.Web
{
	/// <summary>
	/// Summary description for header.
	/// </summary>
    public partial class Migrated_header : header, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// True when the request carries a "ps" value. It selects which script __Render__control1
        /// writes for Back().
        /// </summary>
        protected bool PageSetup;
        /// <summary>
        /// The English defaults are replaced in Page_Load by localized text.
        /// </summary>
        protected string m_print = "print";
        protected string m_pagesetup = "page setup";
        protected string m_close = "close";
        protected string m_na = "Not available. Use the browser's settings.";
        protected string m_wait = "Please Wait";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The language must be loaded first, because every lookup below reads from lang.
            Utils.LoadLanguage(ref lang, this);
            // The three link captions use LangValueAp, and the two messages use LangValue.
            m_print = Utils.LangValueAp(lang, "kPrintPreview_Print_sc");
            m_pagesetup = Utils.LangValueAp(lang, "kPrintPreview_PageSetup_sc");
            m_close = Utils.LangValueAp(lang, "kPrintPreview_Close_sc");
            m_na = Utils.LangValue(lang, "kPrintPreview_NotAvailable");
            m_wait = Utils.LangValue(lang, "kPrintPreview_PleaseWait");
            // Any "ps" value counts, even an empty one. Only its absence makes this false.
            PageSetup = (Request["ps"] !=  null);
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
    }
}
