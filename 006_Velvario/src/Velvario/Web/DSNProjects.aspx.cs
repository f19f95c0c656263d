/*
 * Lists the projects in the MSP_PROJECTS table reached through the ODBC connection string kept in
 * session, lets the user sort them, and opens a chosen project in the window that opened this
 * page. On the first load, FillProjects queries the table and keeps the DataSet in ViewState. On a
 * postback, the DataSet is read back from ViewState and a new DataView is built over it. The
 * hidden fields Operation, SortByField, SortByType and ProjectID carry the client's request: SORT
 * sets the view's sort order, and OPEN rewrites the session connection string and emits script
 * that sends the opener to Views.aspx.
 */
namespace Velvario.Web {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Odbc;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Velvario.ZENBETRO.Mpp;

    /// <summary>
    /// Summary description for DSNProjects.
    /// </summary>
    public class DSNProjects : System.Web.UI.Page {
        /// <summary>
        /// Web language collection.
        /// </summary>
        protected Lang  lang = new Lang();
        /// <summary>
        /// Web title.
        /// </summary>
        protected string	Title = "";
        protected DataSet dsProjects;
        protected DataView dvProjects;
        protected HtmlInputHidden SortByField;
        protected HtmlInputHidden SortByType;
        protected HtmlInputHidden ProjectID;
        protected HtmlInputHidden Operation;
        protected TextBox txtDataSource;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnOpen;

        protected System.Web.UI.HtmlControls.HtmlForm frmOpenODBC;
        
        protected void Page_Load(object sender, System.EventArgs e) {
            Utils.LoadLanguage(ref lang, this);
            this.btnOpen.Value = Utils.LangValueAp(lang, "kOpen");
            this.Title = Utils.LangValueAp(lang, "kFRMODBC_CP");

            // Session["DSN"] must already be set, because calling ToString on a missing session
            // entry throws.
            this.txtDataSource.Text = Session["DSN"].ToString();
            this.txtDataSource.ReadOnly = true;

            if(!IsPostBack) {
                FillProjects();
            } else {
                // This relies on FillProjects having stored the DataSet on the first load, so
                // dsProjects is only rebuilt from ViewState and never requeried on postbacks.
                dsProjects = (DataSet)this.ViewState["dsProjects"];
                dvProjects = dsProjects.DefaultViewManager.CreateDataView(dsProjects.Tables["MSP_PROJECTS"]);
            }
			
            if(Operation.Value == "SORT") {
                if(SortByField.Value != "") {
                    if(SortByType.Value == "DESC") {
                        // The sort expression is the field name followed by a direction, for
                        // example "PROJ_NAME DESC".
                        this.dvProjects.Sort = SortByField.Value + " DESC";
                    } else {
                        this.dvProjects.Sort = SortByField.Value + " ASC";
                    }
                }
            } else if(Operation.Value == "OPEN") {
                if(ProjectID.Value != "") {
                    // ProjectID must hold an integer string, because int.Parse throws on anything
                    // else.
                    int proj_id = int.Parse(ProjectID.Value);
                    string connectionStr;
                    connectionStr = ((string)Session["DSNConnection"]);
                    // Inserts the project id in parentheses straight after the four-character
                    // "DSN=" prefix, so the string is assumed to begin with it; with id 12,
                    // "DSN=Projects;..." becomes "DSN=(12)Projects;...".
                    connectionStr = connectionStr.Insert("DSN=".Length, "(" + proj_id + ")");
                    Session["DSNConnection"] = connectionStr;
                    Session["AbsolutePath"] = null;
                    // The script sets the opener's location to Views.aspx with the encoded
                    // connection string and then closes this window.
                    this.Page.RegisterStartupScript("OpenProject", "<SCRIPT language=\"JavaScript\">window.opener.location.href = 'Views.aspx?mppfile=" +
                        Utils.EncodedConnectionString(connectionStr) + "'; window.close();</SCRIPT>");
                }
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    

        }
        #endregion

        public void FillProjects() {
            OdbcConnection oCon = 
                    new OdbcConnection((string)Session["DSNConnection"]);
            OdbcCommand oCmd = null;
            OdbcDataAdapter oDA = new OdbcDataAdapter();
			
            try {
                // Open connection to the database
                oCon.Open();
                // Set up a command for manipulating project data

                oCmd = new OdbcCommand("SELECT PROJ_ID, PROJ_NAME, PROJ_PROP_AUTHOR, PROJ_LAST_SAVED FROM MSP_PROJECTS", oCon);
                oCmd.CommandType = CommandType.StoredProcedure;
                oDA.SelectCommand = oCmd;

                dsProjects = new DataSet("dsProjects");
                // The table is named MSP_PROJECTS here so that the lookups by that name, both here
                // and on postback, find it.
                oDA.Fill(dsProjects, "MSP_PROJECTS");
                this.dvProjects = dsProjects.DefaultViewManager.CreateDataView(dsProjects.Tables["MSP_PROJECTS"]);

                //Store the DataSet in ViewState for future reference
                this.ViewState["dsProjects"] = dsProjects;

            } catch(OdbcException oDBExc) {
                // Trap SQL Exception
                if(oDBExc.Errors.Count > 0)
                    Response.Write("ODBCChooseProject: " + oDBExc.Errors[0].Message);
                else
                    Response.Write("ODBCChooseProject: " + oDBExc.Message);
            } catch(Exception exc) {
                // Trap Exception
                Response.Write("Exception: " + exc.Message);
            } finally {
                // Dispose of command object
                if(oCmd != null) {
                    oCmd.Dispose();
                    oCmd = null;
                }
                // Close connection to the database
                if(oCon.State == ConnectionState.Open) {
                    oCon.Close();
                    oCon.Dispose();
                    oCon = null;
                }
            }
        }

        /// <summary>
        /// Returns "/\" when the view's sort starts with ColumnName and contains no "desc", returns
        /// "\/" when it starts with ColumnName and does contain "desc", and returns an empty string
        /// otherwise. The match ignores case. For example, with the sort "PROJ_NAME DESC" and the
        /// column "proj_name", the index is 0 and "desc" is found, so the result is "\/".
        /// </summary>
        public string GetSortIndicator(string ColumnName) {
            int iIndex;
            string strIndicator;
			
            // Only a match at position 0 counts, so a column that appears only after the first
            // sort field gets no indicator.
            iIndex = this.dvProjects.Sort.ToLower().IndexOf(ColumnName.ToLower());
            if(iIndex == 0) {
                if(-1 == this.dvProjects.Sort.ToLower().IndexOf("desc"))
                    strIndicator = "/\\";
                else
                    strIndicator = "\\/";
            } else {
                strIndicator = "";
            }
            return strIndicator;
        }

    }
}
