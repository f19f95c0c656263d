/*
 * Prepares the lower pane view for one selected task or resource. It opens the project file named
 * by the request, clones the requested view, fills the clone's task or resource list from the
 * selected item, stores it in Session["LowerView"] and registers a script that calls _Open() on
 * the client. Pending subproject passwords in the session take precedence and end the response
 * before any of this runs.
 */
using System;
using System.Collections;

using Velvario.ZENBETRO.Mpp;
using Velvario.Web;
public partial class OpenLowerView : System.Web.UI.Page
{
    protected Lang lang;
    private MPPFile mFile;
    /// <summary>
    /// Set from the view's ItemsType: "Task" for task views and "Resource" for any other; the item
    /// lists below compare against this text.
    /// </summary>
    protected string itemsType = "";
    protected string mppfile = "";
    protected string mError = "";
    protected string viewname = "";
    protected string mpage = "";
    /// <summary>
    /// Stays 0 when the query string has no ItemUniqueId.
    /// </summary>
    protected int ItemUniqueId;
    protected string ItemType = "";
    protected ViewData CView;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
		SortedList list = (SortedList)Session["TasksPasswords"];
		if(list != null && list.Count > 0)
		{
			// Only the first key of the sorted list is sent to the password page.
			string _script = "window.parent.new_window( 'SubprojectPassword.aspx?TaskID=" + list.GetKey(0).ToString() + "', '', 300, 100);";
			System.Web.HttpContext.Current.Response.Write("<SCRIPT LANGUAGE='JavaScript'>" + _script + "</Script>");
		    // Response.End stops the page here, so no view is built while passwords are pending.
		    System.Web.HttpContext.Current.Response.End();
		}

        Response.Expires = -1;
        this.mppfile = Request.QueryString["mppfile"];
        this.viewname = Request.QueryString["ViewName"];
        this.mpage = Request.QueryString["PageName"];
        this.ItemType = Request.QueryString["ItemType"];
        if (!string.IsNullOrEmpty(Request.QueryString["ItemUniqueId"]))
        {
            this.ItemUniqueId = int.Parse(Request.QueryString["ItemUniqueId"].ToString());
        }
        // The out argument overwrites the mppfile read from the query string above.
        this.mFile = Utils.OpenMppFile(this, ref this.mError, true, true, out this.mppfile);
        this.lang = this.mFile.Lang;
        ViewData v = this.mFile.Views[this.viewname];
        // The view is cloned so the lists set below go on the copy, not on the view held in
        // mFile.Views.
        this.CView = (ViewData)((ICloneable)v).Clone();
        this.CView.mFile = this.mFile;
        bool IsTable = this.CView.ScreenType == ScreenTypes.TASK_SHEET || this.CView.ScreenType == ScreenTypes.GANTT_CHART || this.CView.ScreenType == ScreenTypes.NETWORK_DIAGRAM;
        if (IsTable)
        {
            if (v.Table != null)
            {
                this.CView.Table = (Velvario.ZENBETRO.Mpp.Table)((ICloneable)v.Table).Clone();
            }
            else
            {
                this.mError = this.lang.ValueForKeyJS("kTable_Deleted");
                this.mError = this.mError.Replace("$TABLE$", this.CView.Table != null ? this.CView.Table.Name : "");
                // When the table is missing, nothing is stored in the session; the client gets an
                // alert and _OpenLastView is called instead of _Open.
                Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">alert('" + this.mError + "'); _OpenLastView();</Script>");
                return;
            }
        }
        this.itemsType = (this.CView.ItemsType == ClassType.Task) ? "Task" : "Resource";
		this.CView.AllTasks = new ArrayList();
		this.CView.AllResources = new ArrayList();
        // The match is case-sensitive, so any other ItemType, including none, is treated as a
        // resource. A task in a resource view yields its assigned resources, and a resource in a
        // task view yields its assigned tasks, in assignment order and without removing
        // duplicates.
        if (this.ItemType == "task")
        {
            Task t = this.mFile.getTaskByUniqueID(this.ItemUniqueId);
            if (t != null)
                if (itemsType == "Task")
                {
                    this.CView.AllTasks.Add(t);
                }
                else
                {
                    foreach (ResourceAssignment ra in t.ResourceAssignments)
                        if (ra.Resource != null)
                            this.CView.AllResources.Add(ra.Resource);
                }
        }
        else
        {
            Resource r = this.mFile.getResourceByUniqueID(this.ItemUniqueId);
            if (r != null)
                if (itemsType == "Task")
                {
                    foreach (ResourceAssignment ra in r.ResourceAssignments)
                        if (ra.Task != null)
                            this.CView.AllTasks.Add(ra.Task);
                }
                else
                {
                    this.CView.AllResources.Add(r);
                }
        }
        Session["LowerView"] = this.CView;
        Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Open();</Script>");

    }
}
