/*
 * Holds the controls of a login form (authentication type, user name, password and remember-me)
 * and relabels them when the requested language changes. ChangeLanguage compares the lng request
 * value with the loaded language, reloads the lang table only on a difference, drops the aMppLang
 * session entry, and then calls SetLanguage to copy the translated strings into each label, the
 * button and the page title.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using System.Web.Security;


namespace Velvario.Web
{
    /// <summary>
    /// Summary description for MSPCentralLogin.
    /// </summary>

    public class MSPCentralLogin : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden txtLogonUser;
        protected System.Web.UI.WebControls.Label lblAuthType;
        protected System.Web.UI.HtmlControls.HtmlSelect cboAuthType;
        protected System.Web.UI.WebControls.Label lblUsername;
        protected System.Web.UI.WebControls.TextBox txtUsername;
        protected System.Web.UI.WebControls.Label lblPassword;
        protected System.Web.UI.WebControls.TextBox txtPassword;
        protected System.Web.UI.WebControls.CheckBox chkRememberMe;
        protected System.Web.UI.WebControls.Button btnLogin;
        protected System.Web.UI.HtmlControls.HtmlForm frmMSPCentralLogin;

        protected Lang lang;

        #region WebForms Designer

        protected virtual void InitializeComponent()
        {
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so anything it sets up exists before the
        /// base Init processing fires the page's Init handlers.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #endregion WebForms Designer

        /// <summary>
        /// A request whose lng matches the current code does nothing, so the labels and the session
        /// entry keep their state.
        /// </summary>
        protected void ChangeLanguage()
        {
            if (lang.LangCode != Request["lng"])
            {
                lang.LangCode = Request["lng"];
                Utils.LoadLanguage(ref lang, this);
                // The aMppLang session entry is removed so the session no longer holds a copy
                // stored under that key before the new strings are applied.
                Session.Remove("aMppLang");

                SetLanguage();
            }
        }

        /// <summary>
        /// Needs lang to be loaded already, because each LangValueAp call looks up one key in it.
        /// </summary>
        private void SetLanguage()
        {
            btnLogin.Text = Utils.LangValueAp(lang, "kLoginLogin");
            lblAuthType.Text = Utils.LangValueAp(lang, "kLoginAuthType");
            lblUsername.Text = Utils.LangValueAp(lang, "kLoginUserName");
            lblPassword.Text = Utils.LangValueAp(lang, "kLoginPassword");
            chkRememberMe.Text = Utils.LangValueAp(lang, "kLoginRememberMe");
            Title = Utils.LangValueAp(lang, "kFRMLogin");
        }
    }
}
