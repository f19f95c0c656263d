namespace Velvario.Web
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Diagnostics;
    /// <summary>
    /// Lists the projects of the session's MPPCentral. When a post-back carries Operation "OPEN"
    /// and a project ID, the opener window is sent to Views.aspx for that project and this popup
    /// closes.
    /// </summary>
    public class MSPCentralProjects : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected Velvario.ZENBETRO.Mpp.Lang lang = new Velvario.ZENBETRO.Mpp.Lang();
        protected string Title = "";
        protected string LoggedUserName = "";
        protected ArrayList Projects = new ArrayList();
        #region "Server Only"
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortByField;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SortByType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ProjectID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Operation;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnOpen;
        protected System.Web.UI.HtmlControls.HtmlForm frmOpenODBC;
        #endregion
        protected void Page_Load(object sender, System.EventArgs e)
        {
            Velvario.Web.Utils.LoadLanguage(ref lang, this);
            SetLanguage();
            if (!(IsPostBack))
            {
                GetProjects();
            }
            else
            {
                // On post-backs the list comes from the view state that GetProjects saved on the
                // first load. The session's MPPCentral is not asked again.
                Projects = ((ArrayList)(this.ViewState["Projects"]));
            }
            // With no projects there is nothing to open, so the Open button is hidden.
            if ((Projects.Count <= 0))
            {
                btnOpen.Visible = false;
            }
            if ((Operation.Value == "OPEN"))
            {
                if ((ProjectID.Value != ""))
                {
                    // Parsing the ID as an int keeps the value that reaches the script to digits.
                    // For example, ProjectID "42" gives "MSPCID=(42)", which then goes through
                    // EncodedConnectionString.
                    int projectIDValue = int.Parse(ProjectID.Value);
                    string url = ("MSPCID=(" + (projectIDValue + ")"));
                    Session["AbsolutePath"] = null;
                    this.Page.RegisterStartupScript("OpenProject", ("<SCRIPT language=\"JavaScript\">" +
                                    ("window.opener.location.href = \'Views.aspx?mppfile=" +
                                    (Velvario.Web.Utils.EncodedConnectionString(url) + "\'; window.close();</SCRIPT>"))));
                }
            }
        }
        private bool GetProjects()
        {
            // Session["MSPCentral"] must hold an MPPCentral before the first load of this page.
            Velvario.ZENBETRO.Mpp.MPPCentral mc = ((Velvario.ZENBETRO.Mpp.MPPCentral)(Session["MSPCentral"]));
            System.Collections.SortedList centralProjects = mc.GetProjects();
            // Only the sorted list's values are kept, in the list's key order.
            this.Projects.AddRange(centralProjects.Values);
            this.ViewState["Projects"] = this.Projects;
            return true;
        }
        private void WriteError(string sMessage, System.Drawing.Color clColor)
        {
            string script = string.Format("<SCRIPT language=\'javascript\'>alert(\'{0}\')</SCRIPT>", sMessage.Replace(Environment.NewLine, "\\n"));
            RegisterStartupScript("ErrorMessage", script);
        }
        private void SetLanguage()
        {
            if ((lang != null))
            {
                Title = Velvario.Web.Utils.LangValue(lang, "kFRMMSP");
                btnOpen.Value = Velvario.Web.Utils.LangValueAp(lang, "kOpen");
            }
        }
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        
        
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
