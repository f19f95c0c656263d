/*
 * Applies edits passed in the query string to one task of an open project, then asks the parent
 * page to refresh. It needs both mppfile and uid; if either is missing, it only closes the window.
 * Each other parameter is optional and is applied only if present and parseable; bad values are
 * skipped without an error. Start and finish are read as month/day/year, and any missing part is
 * taken from the task's current date.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Velvario.Web;
using Velvario.ZENBETRO.Mpp;

public class RefreshTask : System.Web.UI.Page
{
	Lang lang;
	MPPFile mpp;
	protected string mppfile = "";
	protected string mError = "";
	protected Task task;
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	
	protected void Page_Load(object sender, System.EventArgs e)
	{
		if (Request.QueryString["mppfile"] == null || Request.QueryString["mppfile"] == "")
		{
			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">window.close();</Script>");
		}
		else if (Request.QueryString["uid"] == null || Request.QueryString["uid"] == "")
		{
			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">window.close();</Script>");
		}
		else
		{
			int uid;
			// If uid is not an integer, nothing is changed, but the refresh script below is still
			// registered.
			if (int.TryParse(Request.QueryString["uid"], out uid))
			{
				mppfile = Request.QueryString["mppfile"];
				mpp = Utils.OpenMppFile(this, ref mError, true, true, out mppfile);
				lang = mpp.Lang;
				task = mpp.getTaskByUniqueID(uid);
				if (Request.QueryString["name"] != null && Request.QueryString["name"] != "")
				{
					task.Name = Request.QueryString["name"];
				}
				decimal percent;
				if (Request.QueryString["percent"] != null && Request.QueryString["percent"] != "" &&
					decimal.TryParse(Request.QueryString["percent"], out percent))
				{
					task.PercentComplete.Percent = percent;
				}
				int priority;
				if (Request.QueryString["prior"] != null && Request.QueryString["prior"] != "" &&
					int.TryParse(Request.QueryString["prior"], out priority))
				{
					task.Priority = priority;
				}
				// An exception while building the duration is swallowed, so the task keeps its
				// previous duration.
				if (Request.QueryString["dur"] != null && Request.QueryString["dur"] != "")
				{
					try
					{
						task.Duration = new MPPDuration(mpp, Request.QueryString["dur"]);
					}
					catch (Exception)
					{
					}
				}
				int wbs;
				if (Request.QueryString["wbs"] != null && Request.QueryString["wbs"] != "" &&
					int.TryParse(Request.QueryString["wbs"], out wbs))
				{
					// WBS must parse as an integer and is stored as its text, so "007" becomes "7"
					// and "1.2" is ignored.
					task.WBS = wbs.ToString();
				}
				Boolean isest;
				if (Request.QueryString["estim"] != null && Request.QueryString["estim"] != "" &&
					Boolean.TryParse(Request.QueryString["estim"], out isest))
				{
					// Boolean.TryParse accepts only "true" or "false", in any letter case.
					task.Estimated.Bool = isest;
				}
				if (Request.QueryString["start"] != null && Request.QueryString["start"] != "")
				{
					String startStr = Request.QueryString["start"];
					// For "3/15/24", month is 3, then day is 15 from "15/24", then year is 24.
					// With a current start year of 2019, 2019 / 100 * 100 + 24 gives 2024. With no
					// slash, ix is -1, the month falls back to the task's value and Substring(0)
					// keeps the whole string for the next step.
					int ix = startStr.IndexOf("/");
					int month;
					if (!int.TryParse(ix < 0 ? "" : startStr.Substring(0, ix), out month)) {month = task.Start.Date.Month;}
					startStr = startStr.Substring(ix + 1);
					ix = startStr.IndexOf("/");
					int day;
					if (!int.TryParse(ix < 0 ? "" : startStr.Substring(0, ix), out day)) {day = task.Start.Date.Day;}
					startStr = startStr.Substring(ix + 1);
					int year;
					if (!int.TryParse(startStr, out year)) {year = task.Start.Date.Year;}
					else if (year < 100) {year = task.Start.Date.Year / 100 * 100 + year;}
					// The new DateTime throws for an impossible date such as month 13; that
					// exception is not caught here.
					mpp.ChangeStart(task, new MPPDate(mpp, new DateTime(year, month, day)));
				}
				// Same parsing as the start date, with the fallbacks taken from the task's current
				// finish.
				if (Request.QueryString["finish"] != null && Request.QueryString["finish"] != "")
				{
					String finishStr = Request.QueryString["finish"];
					int ix = finishStr.IndexOf("/");
					int month;
					if (!int.TryParse(ix < 0 ? "" : finishStr.Substring(0, ix), out month)) {month = task.Finish.Date.Month;}
					finishStr = finishStr.Substring(ix + 1);
					ix = finishStr.IndexOf("/");
					int day;
					if (!int.TryParse(ix < 0 ? "" : finishStr.Substring(0, ix), out day)) {day = task.Finish.Date.Day;}
					finishStr = finishStr.Substring(ix + 1);
					int year;
					if (!int.TryParse(finishStr, out year)) {year = task.Finish.Date.Year;}
					else if (year < 100) {year = task.Finish.Date.Year / 100 * 100 + year;}
					mpp.ChangeFinish(task, new MPPDate(mpp, new DateTime(year, month, day)));
				}
				// Only null is checked, so an empty notes parameter sets NotesText to an empty
				// string.
				if (Request.QueryString["notes"] != null)
				{
					task.NotesText = Request.QueryString["notes"];
				}
			}
			this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">refreshPParent();</Script>");
		}
	}
}
