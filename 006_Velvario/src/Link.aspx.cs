/*
 * Links or unlinks tasks of a project file opened from the query string, then emits a startup
 * script that calls the client-side _Submit function. Page_Load must call LoadMpp first, because
 * every other method works on the mpp field it fills. With unlink=true only the uids list is
 * unlinked. Otherwise a start/end pair is linked first and then the uids list is linked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;

/// <summary>
/// Summary description for Link.
/// </summary>
public class Link : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	protected string mppfile = "";
	protected string mError = "";
  
    private Velvario.ZENBETRO.Mpp.MPPFile mpp;
    public string onload = "";
    protected System.Web.UI.HtmlControls.HtmlForm form1;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Opens the file before either branch runs, since UnlinkTaskArray, Link2Tasks and
		// LinkTaskArray all dereference mpp.
		LoadMpp();
        // Any value other than exactly "true", including a missing parameter, takes the link
        // branch; both link methods do nothing when their parameters are absent.
        if( Request.QueryString["unlink"] == "true" )
        {
            UnlinkTaskArray();
        }
        else
        {
            Link2Tasks();
            LinkTaskArray();
        }
        // Registered on every request whatever the branch, so _Submit runs even when nothing was
        // linked.
        this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Submit();</Script>");
	}
    private void UnlinkTaskArray()
    {
        if( Request.QueryString["uids"] != null && "" != Request.QueryString["uids"] )
        {
             ArrayList tasks = new ArrayList();
            // uids is a comma-separated list of task unique IDs, for example "4,7,4".
            string[] values = Request.QueryString["uids"].Split(',');

            foreach( string s in values )
            {
                // int.Parse throws on an empty entry or non-numeric text, so a trailing comma as
                // in "4,7," fails the request.
                int i = int.Parse(s);
                Task task = mpp.getTaskByUniqueID(i);
                // The same task is added only once, so "4,7,4" yields the list [task 4, task 7].
                if( !tasks.Contains(task))
                {
                    tasks.Add(task);
                }
            }
            mpp.UnlinkTasks(tasks);
        }
    }
    private void LinkTaskArray()
    {
        if( Request.QueryString["uids"] != null && "" != Request.QueryString["uids"] )
        {
             ArrayList tasks = new ArrayList();
             string[] values = Request.QueryString["uids"].Split(',');
             
             foreach( string s in values )
             {
                 int i = int.Parse(s);
                 Task task = mpp.getTaskByUniqueID(i);
                 if( !tasks.Contains(task))
                 {
                    tasks.Add(task);
                 }
             }
             mpp.LinkTasks(tasks);
        }
    }
    
    
    private void Link2Tasks()
    {
        if(Request.QueryString["task_start"] != null && Request.QueryString["task_end"]!= null)
        {
            // Both parameters must be present, as checked above, and must parse as integers, or
            // int.Parse throws.
            int task_from = int.Parse(Request.QueryString["task_start"]);
            int task_to = int.Parse(Request.QueryString["task_end"]);

            Task tfrom = mpp.getTaskByUniqueID(task_from);
            Task tto = mpp.getTaskByUniqueID(task_to);
            // tfrom is linked to tto, and only tto is then moved and rescheduled.
            mpp.LinkTasks(tfrom, tto);

            // Moves tto to the project start date before the recalculation below computes its
            // start and finish.
            mpp.MoveTaskToNewStart(tto, mpp.ProjectHeader.StartDate);
            mpp.RecalculateStartAndFinishDates(tto);
        }
    }
    
    private void LoadMpp()
	{
		mppfile = Request.QueryString["mppfile"];

		// The out argument replaces the value just read from the query string, and errors are
		// reported through mError.
		mpp = Utils.OpenMppFile(this,ref mError,true,true, out mppfile);
	}

	#region Web Form Designer generated code
	override protected void OnInit(EventArgs e)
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
	
	}
	#endregion
}
