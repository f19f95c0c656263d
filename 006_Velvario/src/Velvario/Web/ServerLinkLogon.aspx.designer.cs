namespace Velvario.Web
{
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public partial class ServerLinkLogon
    {

        /// <summary>
        /// labelPath control.
        /// </summary>
        protected System.Web.UI.WebControls.Label labelPath;

        /// <summary>
        /// textPath control.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox textPath;

        /// <summary>
        /// labelUser control.
        /// </summary>
        protected System.Web.UI.WebControls.Label labelUser;

        /// <summary>
        /// textUser control.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox textUser;

        /// <summary>
        /// labelPassword control.
        /// </summary>
        protected System.Web.UI.WebControls.Label labelPassword;

        /// <summary>
        /// textPassword control.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox textPassword;

        /// <summary>
        /// labelDomain control.
        /// </summary>
        protected System.Web.UI.WebControls.Label labelDomain;

        /// <summary>
        /// textDomain control.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox textDomain;

        /// <summary>
        /// buttonOK control.
        /// </summary>
        protected System.Web.UI.WebControls.Button buttonOK;

        /// <summary>
        /// buttonCancel control.
        /// </summary>
        protected System.Web.UI.WebControls.Button buttonCancel;

        /// <summary>
        /// FormLogon control.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm FormLogon;
    }
}
