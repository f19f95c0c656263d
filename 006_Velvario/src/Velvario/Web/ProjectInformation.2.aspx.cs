#region
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.Service;
using Velvario.Common.Util;
using Velvario.Common.Types;
#endregion

namespace Velvario.Web
{
    /// <summary>
    /// Obtains and displays the project information.
    /// </summary>
    public class ProjectInformation : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblStartDate;
        protected System.Web.UI.WebControls.TextBox txtStartDate;
        protected System.Web.UI.WebControls.Label lblFinishDate;
        protected System.Web.UI.WebControls.TextBox txtFinishDate;
        protected System.Web.UI.WebControls.Label lblSchedule;
        protected System.Web.UI.WebControls.TextBox txtSchedule;
        protected System.Web.UI.WebControls.Label lblTasksBegin;
        protected System.Web.UI.WebControls.Label lblCurrentDate;
        protected System.Web.UI.WebControls.TextBox txtCurrentDate;
        protected System.Web.UI.WebControls.Label lblStatusDate;
        protected System.Web.UI.WebControls.TextBox txtStatusDate;
        protected System.Web.UI.WebControls.Label lblCalendar;
        protected System.Web.UI.WebControls.TextBox txtCalendar;
        protected System.Web.UI.WebControls.Label lblPriority;
        protected System.Web.UI.WebControls.TextBox txtPriority;
        protected System.Web.UI.HtmlControls.HtmlForm frmProjectInformation;

        /// <summary>
        /// Page title text.
        /// </summary>
        protected string m_ProjInfo;

        /// <summary>
        /// Error text shown at the top of the page.
        /// </summary>
        protected string mError;

        #region Web Form Designer generated code

        /// <summary>
        /// Before any page event to initialize.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
            this.Load      += new System.EventHandler (this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Loads the project information and dates.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            //Obtain the project information from the database.
            DataRetrieval getData = new DataRetrieval(Application["ConnectionString"].ToString());
            // This call sits outside the try, so a database failure here is not shown in mError
            // and goes to the normal ASP.NET error handling.
            DataSet projSetup = getData.RetrieveProjectInformation();
            try
            {
                //Fill out the page with the project information.
                txtCurrentDate.Text      = projSetup.Tables[0].Rows[0]["CurrentDate"].ToString();
                // Every field reads row 0 of table 0. If the table has no rows, the first read
                // throws and all the text boxes stay empty.
                txtCalendar.Text         = projSetup.Tables[0].Rows[0]["DefaultDayDesignator"].ToString();
                txtStartDate.Text        = projSetup.Tables[0].Rows[0]["ScheduleDate"].ToString();
                // The cast throws if AllTasksBegin is DBNull. The error is caught below, and the
                // finish, priority and status boxes after this line are then never filled.
                txtSchedule.Text         = (Boolean) projSetup.Tables[0].Rows[0]["AllTasksBegin"] ? "All tasks begin as soon as posible": "All tasks start on project start date";
                txtFinishDate.Text       = projSetup.Tables[0].Rows[0]["FinishDate"].ToString();
                txtPriority.Text         = projSetup.Tables[0].Rows[0]["DefaultPriority"].ToString();
                // A DBNull column gives an empty string here, which the length checks below treat
                // as not set.
                txtStatusDate.Text       = projSetup.Tables[0].Rows[0]["StatusDate"].ToString();

                //Set the default status date to the current date if not set.
                if (txtStatusDate.Text.Length == 0)
                    txtStatusDate.Text = projSetup.Tables[0].Rows[0]["CurrentDate"].ToString();
                
                //Set the CurrentDate to the current date if not set.
                if (txtCurrentDate.Text.Length == 0)
                    txtCurrentDate.Text = Convert.ToString(DateTime.Now);
            }
            catch(Exception err)
            {
                // The text is added to mError rather than replacing it. It includes the full
                // exception text and stack trace, which are written into the page as HTML.
                mError = mError + "</BR>" + "Error:" + err + "<br />\r\n\t\t trace:" + err.StackTrace + "<br />\r\n";
            }
        }
    }
}
