namespace Velvario.Web {
    
    
    public partial class Default {
        
        /// <summary>
        /// frmDefault control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmDefault;
        
        /// <summary>
        /// lblTrial control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTrial;
        
        /// <summary>
        /// lblSessions control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSessions;
        
        /// <summary>
        /// Label_Licence control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label_Licence;
        
        /// <summary>
        /// registerbtn control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputButton registerbtn;
        
        /// <summary>
        /// Label_Password control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label_Password;
        
        /// <summary>
        /// TextBox_Password control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox TextBox_Password;
        
        /// <summary>
        /// Label_PasswordInfo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label_PasswordInfo;
        
        /// <summary>
        /// tblPassword control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTable tblPassword;
        
        /// <summary>
        /// tblProject control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTable tblProject;
        
        /// <summary>
        /// txtMPPFile control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputFile txtMPPFile;
        
        /// <summary>
        /// btnCancel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnCancel;
        
        /// <summary>
        /// cmdSubmit control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit cmdSubmit;
    }
}
