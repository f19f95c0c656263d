/*
 * Web page that reports a project's unstarted tasks. Each non-summary task at 0 percent complete
 * gets a row, and a task with assigned resources is followed by a nested table with one line per
 * assignment. Page_Load sets up the language, the date and the opened project in mpp, and stores
 * any failure in mError. DisplayTasks then reads mpp and returns all rows as one HTML string.
 * DisplayTasks has no try/catch of its own, so an exception there, for example from a null mpp
 * after a failed load, propagates to its caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// The session marker interface gives this page read and write session state for the Utils
	/// calls that receive the page.
	/// </summary>
	public class rep_2_1 : System.Web.UI.Page, IRequiresSessionState
	{
    public Lang lang = new Lang();
    protected string	strProjectName            = "";
    protected string	mppfile                   = "";
    protected string	strDate;
    /// <summary>
    /// Empty until Utils.ErrorHandler returns text for an exception caught in Page_Load.
    /// </summary>
    protected string    mError                    = "";
    /// <summary>
    /// Remains null when opening the file throws, and DisplayTasks dereferences it without a check.
    /// </summary>
    public  MPPFile     mpp;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // A null profile passes through the cast unchanged, while a profile object of another
            // type throws InvalidCastException.
            return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            // Exposes the application object typed as ASP.global_asax, and the cast fails if the
            // application is of another class.
            return (ASP.global_asax)(this.Context.ApplicationInstance);
        }
    }
		
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit raises the Init event, after the empty InitializeComponent has run.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Expires counts minutes, so a cached copy of the report is valid for 30 minutes.
                Response.Expires= 30;
                Utils.LoadLanguage(ref lang, this);

                // Get current date and format
                strDate = Utils.FormatDate(System.DateTime.Now, lang);

                // Get the file to work with.  Use the query string, and compare to a list of auth'd files.
                mppfile = Request.QueryString["mppfile"];
                // mppfile is an out argument, so the value OpenMppFile writes replaces the one
                // just read from the query string.
                mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
                // Throws NullReferenceException into the catch if OpenMppFile returned null, which
                // leaves strProjectName empty.
                strProjectName = mpp.ProjectHeader.ProjectTab;
            }
            catch (Exception exc)
            {
                // The handled error is kept in mError, and mpp may still be null afterwards.
                this.mError = Utils.ErrorHandler("rep_2_1", "Page_Load", exc);
            }
        }


        /// <summary>
        /// Returns the report body as a string of rows. Each task row has eight cells, and a task
        /// with assignments is followed by one more row whose single cell spans those eight columns
        /// and holds the assignment table. An empty string means no task qualified.
        /// </summary>
        protected string DisplayTasks()
        {
            System.Text.StringBuilder sbLine = new StringBuilder();
            // Declared outside the loop, but each qualifying task overwrites it before it is
            // tested further down.
            string sAssnResources = "";

            // Unstarted tasks
            foreach (Task tempTask in mpp.AllTasks)
            {
                // Skip null's and any tasks that are started or Summary
                if ((tempTask.IsNull == true) ||
                    ((tempTask.PercentComplete.Percent != 0) ||
                     (tempTask.Summary.Bool == true)))
                {
                    // Because || stops at the first true test, PercentComplete and Summary are
                    // never read on a null task. For example, a non-summary task at 0 percent
                    // passes, while a task at 35 percent, or a summary task at 0 percent, is
                    // skipped here.
                    continue;
                }
                // This is not null and it's unstarted.
                string sID = tempTask.VisibleID.ToString();
                string sUID = tempTask.UniqueID.ToString();
                string sTask = tempTask.Name;
                string sDuration = tempTask.Duration.ToString();
                string sStart = tempTask.Start.ToString();
                string sFinish = tempTask.Finish.ToString();
                // Predecessors are formatted with the default relation type and the project's own
                // Lang, not the page's lang field.
                string sPreds = tempTask.Predecessors.ToString(RelationTypeEnum.DEFAULT, mpp.Lang);
                sAssnResources = tempTask.ResourceNames.ToString();


                sbLine.Append("<TR>");
                sbLine.Append("<TD class='ReportText' align='center' nowrap>&nbsp;" + sID + "&nbsp;</TD>");
                // A 50-pixel-wide transparent spacer cell that sits between the ID and the task
                // name.
                sbLine.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
                // Name, predecessors and resource names are HTML-encoded because they are free
                // text. The ID, duration and dates are written as their ToString output.
                sbLine.Append("<TD class='ReportText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(sTask) + "&nbsp;</TD>");
                sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;" + sDuration + "&nbsp;</TD>");
                sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;" + sStart + "&nbsp;</TD>");
                sbLine.Append("<TD class='ReportText' align='right' nowrap>&nbsp;" + sFinish + "&nbsp;</TD>");
                sbLine.Append("<TD class='ReportText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(sPreds) + "&nbsp;</TD>");
                sbLine.Append("<TD class='ReportText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(sAssnResources) + "&nbsp;</TD>");
                sbLine.Append("</TR>\r\n");

                // The nested table needs both a non-empty resource-names string and at least one
                // entry in ResourceAssignments. If either check fails, the task has only its
                // single row.
                if (sAssnResources != "")
                {
                    // Check to see how many resources the task has
                    ArrayList alListResources = tempTask.ResourceAssignments;
                    int iListCount = alListResources.Count;
                    if (iListCount > 0)
                    {
                        sbLine.Append("<TR>");
                        // colspan 8 matches the eight cells of the task row, so the nested table
                        // sits under the whole row.
                        sbLine.Append("<TD valign='top' align='left' colspan='8'>");

                        sbLine.Append("<TABLE cellpadding='0' cellspacing='2' border='0' id='Table3'>");

                        // Column Headers
                        sbLine.Append("<TR>");
                        // Every nested row begins with the same 50-pixel spacer, which indents the
                        // assignment columns.
                        sbLine.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
                        sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;ID&nbsp;</TD>");
                        sbLine.Append("<TD class='ReportSText' align='left' nowrap>&nbsp;Resource Name&nbsp;</TD>");
                        sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Units&nbsp;</TD>");
                        sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Work&nbsp;</TD>");
                        sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Delay&nbsp;</TD>");
                        sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Start&nbsp;</TD>");
                        sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Finish&nbsp;</TD>");
                        sbLine.Append("</TR>");
                        sbLine.Append("<TR>");
                        sbLine.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
                        // Separator row in which a 1-pixel red line image is stretched to the full
                        // cell width beneath the headers.
                        sbLine.Append("<TD colspan='8'><IMG src='../Images/redline.gif' width='100%' height='1' border='0'></TD>");
                        sbLine.Append("</TR>\r\n");

                        // Print out the resources
                        for (int i = 0; i < iListCount; i++)
                        {
                            ResourceAssignment tempResourceAssignment = alListResources[i] as ResourceAssignment;
                            Resource tempResource = tempResourceAssignment.Resource;
                            // An assignment whose Resource is null produces no row. If no
                            // assignment has one, the header and red line still appear with
                            // nothing beneath them.
                            if (tempResource != null)
                            {
                                string sResID = tempResource.ID.ToString();
                                string sResourceName = tempResource.Name;
                                string sUnits = tempResourceAssignment.Units.ToString();
                                string sWork = tempResourceAssignment.Work.ToString();
                                string sDelay = "";
                                // A null Delay leaves the cell blank instead of calling ToString
                                // on null.
                                if (tempResourceAssignment.Delay != null) sDelay = tempResourceAssignment.Delay.ToString();
                                string sResourceStart = tempResourceAssignment.Start.ToString();
                                string sResourceFinish = tempResourceAssignment.Finish.ToString();

                                // Print line
                                sbLine.Append("<TR>");
                                sbLine.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
                                sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + sResID + "&nbsp;</TD>");
                                sbLine.Append("<TD class='ReportSText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(sResourceName) + "&nbsp;</TD>");
                                sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + sUnits + "&nbsp;</TD>");
                                sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + sWork + "&nbsp;</TD>");
                                sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + sDelay + "&nbsp;</TD>");
                                sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + sResourceStart + "&nbsp;</TD>");
                                sbLine.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + sResourceFinish + "&nbsp;</TD>");
                                sbLine.Append("</TR>\r\n");
                            }
                        }

                        // Closes the nested table, then its cell and the spanning row, in the
                        // reverse order they were opened.
                        sbLine.Append("</TABLE>");

                        sbLine.Append("</TD>");
                        sbLine.Append("</TR>\r\n");
                    }
                }
            }

            return sbLine.ToString();
        }
	}
}
