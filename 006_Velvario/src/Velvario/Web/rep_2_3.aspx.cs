/*
 * Renders a report of tasks in progress for an opened project file. Page_Load loads the language,
 * formats today's date, opens the project and reads its name. Any exception there is turned into
 * the mError text. DisplayTasks needs the project that Page_Load opened. It returns HTML table
 * rows for each task that is not null, not a summary and has a percent complete above 0 and below
 * 100. Under each task row it adds a nested table of resource assignments.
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
	public partial class rep_2_2 : System.Web.UI.Page
	{
		public Velvario.ZENBETRO.Mpp.MPPFile mpp;

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// HttpResponse.Expires is in minutes, so the page may be cached for 30 minutes.
				Response.Expires = 30;
				Utils.LoadLanguage(ref lang, this);
				strDate = Utils.FormatDate(System.DateTime.Now, lang);
				mppfile = Request.QueryString["mppfile"];
				// The query-string value read above is replaced by the out value this call
				// returns.
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
				strProjectName = mpp.ProjectHeader.ProjectTab;
			}
			catch(Exception ex)
			{
				// The page still renders; mpp may then be null, so DisplayTasks depends on this
				// load having succeeded.
				mError = Utils.ErrorHandler("rep_2_3", "Page_Load", ex);
			}
		}
		protected string DisplayTasks()
		{
			StringBuilder sb = new StringBuilder();
			string strResourceNames = "";
			foreach (Task t in mpp.AllTasks)
			{
				// A task at 50% is listed; tasks at 0% or 100% and summary tasks are skipped.
				if (!t.IsNull && t.PercentComplete.Percent > 0 && t.PercentComplete.Percent < 100 && !t.Summary.Bool )
				{
					int iVisibleID = t.VisibleID;
					string strID = iVisibleID.ToString();
					int iUniqueID = t.UniqueID;
					string strUniqueID = iUniqueID.ToString();
					string strTitle = t.Name;
					string strDuration = t.Duration.ToString();
                    string strStart = t.Start.ToString();
                    string strFinish = t.Finish.ToString();
					// Predecessors are formatted with the default relation type in the project's
					// language.
					string strPredecessors = t.Predecessors.ToString(RelationTypeEnum.DEFAULT, mpp.Lang);
					strResourceNames = t.ResourceNames.ToString();
					sb.Append("<TR>");
					sb.Append("<TD class='ReportText' align='center' nowrap>&nbsp;" + strID + "&nbsp;</TD>");
					sb.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
					// Only free-text fields (name, predecessors, resource names) are HTML-encoded;
					// the ID, duration and date strings are written as they are.
					sb.Append("<TD class='ReportText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(strTitle) + "&nbsp;</TD>");
					sb.Append("<TD class='ReportText' align='right' nowrap>&nbsp;" + strDuration + "&nbsp;</TD>");
					sb.Append("<TD class='ReportText' align='right' nowrap>&nbsp;" + strStart + "&nbsp;</TD>");
					sb.Append("<TD class='ReportText' align='right' nowrap>&nbsp;" + strFinish + "&nbsp;</TD>");
					sb.Append("<TD class='ReportText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(strPredecessors) + "&nbsp;</TD>");
					sb.Append("<TD class='ReportText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(strResourceNames) + "&nbsp;</TD>");
					sb.Append("</TR>\r\n");
					// A task with no resource names gets no assignment table, even if it has
					// assignments.
					if(strResourceNames != "")
					{
						ArrayList ra = t.ResourceAssignments;
						if(ra.Count > 0)
						{
							sb.Append("<TR>");
							// colspan 8 matches the eight cells of a task row: ID, spacer, name,
							// duration, start, finish, predecessors and resources.
							sb.Append("<TD valign='top' align='left' colspan='8'>");
							sb.Append("<TABLE cellpadding='0' cellspacing='2' border='0' id='Table3'>");
							sb.Append("<TR>");
							sb.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
							// These header labels are fixed English text and are not taken from
							// lang.
							sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;ID&nbsp;</TD>");
							sb.Append("<TD class='ReportSText' align='left' nowrap>&nbsp;Resource Name&nbsp;</TD>");
							sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Units&nbsp;</TD>");
							sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Work&nbsp;</TD>");
							sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Delay&nbsp;</TD>");
							sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Start&nbsp;</TD>");
							sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;Finish&nbsp;</TD>");
							sb.Append("</TR>");
							sb.Append("<TR>");
							sb.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
							sb.Append("<TD colspan='8'><IMG src='../Images/redline.gif' width='100%' height='1' border='0'></TD>");
							sb.Append("</TR>\r\n");
							for(int j=0; j<ra.Count; j++)
							{
								ResourceAssignment rA = (ResourceAssignment) ra[j];
								Resource r = rA.Resource;
								// Assignments without a resource are skipped, but the header is
								// still written, so the nested table can hold only its header
								// rows.
								if(r != null)
								{
									int iRID = r.ID;
									string strRID = iRID.ToString();
									string strRName = r.Name;
									string strUnits = rA.Units.ToString();
									string strWork = rA.Work.ToString();
									// A missing delay leaves the cell blank rather than failing on
									// ToString.
									string strDelay = rA.Delay != null ? rA.Delay.ToString() : "";
									string strRStart = rA.Start.ToString();
									string strRFinish = rA.Finish.ToString();
									sb.Append("<TR>");
									sb.Append("<TD><IMG src='../Images/pix.gif' width='50' height='1'></TD>");
									sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + strRID + "&nbsp;</TD>");
									sb.Append("<TD class='ReportSText' align='left' nowrap>&nbsp;" + HttpUtility.HtmlEncode(strRName) + "&nbsp;</TD>");
									sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + strUnits + "&nbsp;</TD>");
									sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + strWork + "&nbsp;</TD>");
									sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + strDelay + "&nbsp;</TD>");
									sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + strRStart + "&nbsp;</TD>");
									sb.Append("<TD class='ReportSText' align='center' nowrap>&nbsp;" + strRFinish + "&nbsp;</TD>");
									sb.Append("</TR>\r\n");
								}
							}
							sb.Append("</TABLE>");
							sb.Append("</TD>");
							sb.Append("</TR>\r\n");
						}
					}
				}
			}
			// Returns an empty string when no task is in progress.
			return sb.ToString();
		}
		#region Web Form Designer generated code
		/// <summary>
		/// Filled in by Utils.LoadLanguage during Page_Load and used to format strDate.
		/// </summary>
		public Lang				lang = new Lang();
		protected string strProjectName = "";
		protected string strDate = "";
		protected string mppfile = "";
		protected string mError = "";
		#endregion
	}
}
