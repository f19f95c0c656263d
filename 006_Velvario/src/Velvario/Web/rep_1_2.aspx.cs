/*
 * Web page that lists a project file's top-level tasks as HTML table rows. Page_Load loads the
 * language, formats today's date and opens the project through Utils.OpenMppFile. It keeps the
 * project in mpp, its name in strProjectName and any failure text in mError. DisplayTasks reads
 * mpp, so it must run after Page_Load, and it also writes to mError when building the rows fails.
 * Both methods catch every exception and hand it to Utils.ErrorHandler instead of letting it reach
 * the page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using System.Text;

namespace Velvario.Web
{
	/// <summary>
	/// IRequiresSessionState is a marker interface that makes ASP.NET give this page read and write
	/// access to session state.
	/// </summary>
	public class frmrep_1_2 : System.Web.UI.Page, IRequiresSessionState
	{

    public Lang lang = new Lang();
    protected string strProjectName = "";
    protected string strDate;
    /// <summary>
    /// Stays null if Utils.OpenMppFile throws before returning, and DisplayTasks then fails inside
    /// its own try block.
    /// </summary>
    public MPPFile mpp;

    protected string mppfile = "";
    /// <summary>
    /// Holds the text returned by Utils.ErrorHandler, and an empty string means no error has been
    /// handled. A later failure replaces an earlier one.
    /// </summary>
    protected string mError = "";

    protected System.Web.UI.HtmlControls.HtmlForm frmRep_1_2;


    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            // The cast throws InvalidCastException if the running application object is not an
            // ASP.global_asax.
            return (ASP.global_asax)(this.Context.ApplicationInstance);
        }
    }


    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
        }
    }
		override protected void OnInit(EventArgs e)
		{
			// Runs before base.OnInit, which raises the Init event, so the page ID is already
			// "rep_1_2" when Init handlers run.
			InitializeComponent();
			base.OnInit(e);
		}

		void InitializeComponent()
		{    
            this.ID = "rep_1_2";
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // HttpResponse.Expires is in minutes, so cached copies of this report expire after
                // 30 minutes.
                Response.Expires= 30;
                Utils.LoadLanguage(ref lang, this);

                // Get current date and format
                strDate = Utils.FormatDate(System.DateTime.Now, lang);

                // Get the file to work with.  Use the query string, and compare to a list of auth'd files.
                mppfile = Request.QueryString["mppfile"];
                // The out argument overwrites mppfile, so the query-string value read just above
                // is replaced by what OpenMppFile hands back.
                mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                // If OpenMppFile returned null, this line throws NullReferenceException into the
                // catch below.
                strProjectName = mpp.ProjectHeader.ProjectTab;
            }
            catch (Exception exc)
            {
                // mpp may still be null here, and the page goes on to render with this error text
                // in mError.
                this.mError = Utils.ErrorHandler("rep_1_2", "Page_Load", exc);
            }
		}

        /// <summary>
        /// Builds one TR per qualifying task and returns only the rows, with no enclosing TABLE
        /// element. On an exception, including one caused by a null mpp, the rows appended so far
        /// are still returned and the error text goes to mError.
        /// </summary>
        protected string DisplayTasks()
        {
            System.Text.StringBuilder sbLine = new StringBuilder();

            try
            {
                // Loop through the tasks
                foreach (Task tempTask in mpp.AllTasks)
                {
                    // Skip null tasks
                    if (tempTask.IsNull)  continue;

                    // Look at top level tasks.
                    if (tempTask.OutlineLevel > 1) continue;
                    // Only tasks with OutlineLevel 1 or lower get this far. A level-2 subtask is
                    // skipped, so only its level-1 parent appears.
                    sbLine.Append("<TR>");

                    // ID
                    sbLine.Append("<TD class='ReportText' align='center' nowrap>&nbsp;");
                    sbLine.Append(tempTask.ID.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    // Task Name
                    sbLine.Append("<TD class='ReportText' align='left' nowrap>&nbsp;");
                    // Only the name is HTML-encoded. The other seven cells hold each value's own
                    // ToString output.
                    sbLine.Append(HttpUtility.HtmlEncode(tempTask.Name));
                    sbLine.Append("&nbsp;</TD>");

                    // Duration
                    sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;");
                    sbLine.Append(tempTask.Duration.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    // Start
                    sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;");
                    sbLine.Append(tempTask.Start.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    // Finish
                    sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;");
                    sbLine.Append(tempTask.Finish.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    // Percent Complete
                    sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;");
                    sbLine.Append(tempTask.PercentComplete.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    // Cost
                    sbLine.Append("<TD class='ReportText' align='center' nowrap>&nbsp;");
                    sbLine.Append(tempTask.Cost.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    // Work
                    sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;");
                    sbLine.Append(tempTask.Work.ToString());
                    sbLine.Append("&nbsp;</TD>");

                    sbLine.Append("</TR>");
                }
            }
            catch (Exception exc)
            {
                this.mError = Utils.ErrorHandler("rep_1_2", "DisplayTasks", exc);
            }

            return sbLine.ToString();
        }
	}
}
