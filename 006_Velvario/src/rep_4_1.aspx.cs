/*
 * Renders a resource workload grid for a project file, with one column per day of the project and
 * one row per resource. Page_Load opens the file named by the request and calls
 * reprocessResourceData. DisplayReport then returns the grid as an HTML string. Each resource row
 * lists its task names in the first cell and, under each day, the total and per-assignment
 * durations taken from each assignment's TPDList. DisplayReport has no error handling of its own
 * and reads mpp directly, so it relies on Page_Load having opened the file.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Velvario.ZENBETRO;
using Velvario.Web;
using Velvario.ZENBETRO.Mpp;

public partial class Reports_rep_4_1 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    Lang lang = new Lang();
    protected string strProjectName    = "";
    protected string strDate           = "";
    protected string mppfile     ="";
    protected string mError      = "";    
    MPPFile mpp;
    protected HtmlForm rep_4_1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            Response.Expires = 30;  // 30 minutes cache expiration
            Utils.LoadLanguage(ref lang, this);
            strDate = Utils.FormatDate(System.DateTime.Now, lang);
            mppfile = Request.QueryString["mppfile"];
            mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
            strProjectName = mpp.ProjectHeader.ProjectTab;
            mpp.reprocessResourceData();
        }
        catch (System.Exception exc)
        {
            mError = Utils.ErrorHandler("rep_4_1", "Page_Load", exc);
        }
    }

    protected string DisplayReport()
    {
        StringBuilder strHTML = new StringBuilder();
        // Despite its name, rowCount counts columns: it starts at 1 for the label column and gains
        // one per day. The later loop over i from 1 to rowCount - 1 therefore visits each day
        // column once.
        int rowCount = 1;
        strHTML.Append("<table class='ReportText' style='border-width: 1px 1px 1px 1px;border-spacing: 0px;border-style: none none none none;border-color: black black black black;");
        strHTML.Append("border-collapse: collapse;background-color: white;'>");
        strHTML.Append("<tr><td style='border-width: 1px 1px 1px 1px;padding: 0px 0px 0px 0px;border-style: solid solid solid solid;border-color: black black black black;background-color: white;'>&nbsp</td>");

        // Days step in 24-hour jumps from StartDate, including its time of day. A project starting
        // Monday 08:00 and finishing Wednesday 07:00 gets only Monday and Tuesday columns, because
        // Wednesday 08:00 is past the finish.
        for (System.DateTime dt = mpp.ProjectHeader.StartDate; dt <= mpp.ProjectHeader.FinishDate; dt=dt.AddDays(1.0))
        {
            strHTML.Append("<td style='border-width: 1px 1px 1px 1px;padding: 0px 0px 0px 0px;border-style: solid solid solid solid;border-color: black black black black;background-color: white;'>");
            strHTML.Append("&nbsp;&nbsp;" + dt.Month + "/" + dt.Day + "&nbsp;&nbsp;");
            strHTML.Append("</td>");
            rowCount++;
        }
        strHTML.Append("</tr>");
        foreach (Resource item in mpp.AllResources)
        {
            if (item != null)
            {
                strHTML.Append("<tr><td style='border-width: 1px 1px 1px 1px;padding: 0px 0px 0px 0px;border-style: solid solid solid solid;border-color: black black black black;background-color: white;white-space:pre;'>");
                strHTML.Append("<table style='width:100%;' class='ReportText'>");
                strHTML.Append("<tr>"); 
                strHTML.Append("<td align='left' style='white-space:pre;'>" + HttpUtility.HtmlEncode(item.Name) + "</td>");
                strHTML.Append("</tr>");
                // Assignments here pass the same null check as in the per-day loop below. That
                // keeps the name row level with each day cell's total row, and each task row level
                // with its duration row.
                foreach (ResourceAssignment raRessTask in item.ResourceAssignments)
                {
                    if (raRessTask.Resource != null && raRessTask.Task != null)
                    {
                        strHTML.Append("<tr>");
                        // The &nbsp; entities placed inside the value attribute indent the task
                        // name; only the task name itself is attribute-encoded.
                        strHTML.Append("<td align='left' style='white-space:pre;'><input type='text' readonly='readonly' style='width: 150px;overflow: visible;border-width:0;' value='&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlAttributeEncode(raRessTask.TaskName) + "' /></td>");
                        strHTML.Append("</tr>");
                    }
                }
                strHTML.Append("</table>");
                strHTML.Append("</td>");
                // Each day cell covers the 24 hours from start to end. The window moves forward
                // one day per column and is anchored at the project start's time of day, not at
                // midnight.
                DateTime start = mpp.ProjectHeader.StartDate;
                DateTime end = start.AddDays(1.0);
                MPXDuration durItem = null;
                for (int i = 1; i < rowCount; i++)
                {
                    StringBuilder strTaskHTML = new StringBuilder();
                    double taskHours = 0;
                    strHTML.Append("<td style='border-width: 1px 1px 1px 1px;padding: 0px 0px 0px 0px;border-style: solid solid solid solid;border-color: black black black black;background-color: white;white-space:pre;'>");

                    foreach (ResourceAssignment raRessTask in item.ResourceAssignments)
                    {
                        if (raRessTask.Resource != null && raRessTask.Task != null)
                        {
                            strTaskHTML.Append("<tr><td style='overflow:hidden;white-space:pre;'>");
                            durItem = raRessTask.TPDList.GetDurationForInterval(start, end);
                            strTaskHTML.Append((durItem != null && durItem.Duration > 0) ? durItem.ToString(lang, mpp) : "&nbsp;");
                            // A null interval adds nothing. The raw Duration values summed here
                            // are what the cell prints with an hrs suffix.
                            taskHours += (durItem != null ? durItem.Duration : 0);
                            strTaskHTML.Append("</td></tr>");
                        }
                    }
                    // The total is inserted at the front after the assignment rows are built, so
                    // it sits on top. A zero total still gets a blank row, keeping the rows
                    // aligned with the name cell.
                    if (taskHours > 0)
                        strTaskHTML.Insert(0, "<table class='ReportText'><tr><td style='white-space:pre;'>" + taskHours.ToString() + "hrs</td></tr>");
                    else strTaskHTML.Insert(0, "<table class='ReportText'><tr><td style='white-space:pre;'>&nbsp;</td></tr>");
                    strTaskHTML.Append("</table>");
                    strHTML.Append(strTaskHTML);
                    strHTML.Append("</td>");
                    start = start.AddDays(1.0);
                    end = end.AddDays(1.0);
                }
                strHTML.Append("</tr>");
            }
        }
        strHTML.Append("</table>");
        return strHTML.ToString();
    }
}
