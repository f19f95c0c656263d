/*
 * Builds the schedule, work and cost grids of a resource form's bottom panel from one resource's
 * task assignments. The dropdown picks which view of the MultiView is shown, and SetLanguage
 * relabels its five items. FillBottomPanel calls one method per grid. Each of those builds a
 * DataTable whose headers come from the resource file's language table, adds one row per
 * assignment that has a task, pads the table with blank rows up to a minimum, and binds it to its
 * GridView. The only state these methods share is that minimum row count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Velvario.ZENBETRO.Mpp;
using Velvario.Web;

public partial class Utils_ResourceFormBottomPanel : System.Web.UI.UserControl
{
    protected DropDownList ddlMainMenu;
    protected Panel pnlMenuPanel;
    protected GridView lstResourceSchedule;
    protected View tabResourceSchedule;
    protected GridView lstResourceWork;
    protected View tabResourceWork;
    protected GridView lstResourceCost;
    protected View tabResourceCost;
    protected View tabNotes;
    protected View tabObjects;
    protected MultiView tabBottomPanel;
    protected Panel pnlListsPanel;
    protected Panel pnlBottomPanel;

    /// <summary>
    /// Hides the base Profile with a typed cast of the current context's profile, taken again on
    /// each access.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    /// <summary>
    /// The same pattern for the application instance, cast to the site's global application class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    #region Variables
    /// <summary>
    /// This is the minimum row count for every grid. With 3 assignments, 17 blank rows are added to
    /// reach 20. With more than 20 assignments, no rows are added.
    /// </summary>
    private int mDefaultItemsNumber = 20;
    #endregion

    /// <summary>
    /// Nothing happens on load; the grids are filled only when FillBottomPanel is called.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #region Events
    protected void ddlMainMenu_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The dropdown's selected index is used directly as the MultiView's active view index, so
        // item order in the dropdown must match view order in the MultiView. Selecting item 2
        // shows the third view.
        tabBottomPanel.ActiveViewIndex = ddlMainMenu.SelectedIndex;
    }
    #endregion

    #region Show Lists
    /// <summary>
    /// A null resource returns at once and leaves every grid as it was. As a result the fill
    /// methods below are reached only with a non-null resource, which they need because they read
    /// its ParentFile before their own null checks.
    /// </summary>
    public void FillBottomPanel(Resource CurrentResource)
    {
        if (CurrentResource == null)
            return;

        FillResourceScheduleList(CurrentResource);
        FillResourceWorkList(CurrentResource);
        FillResourceCostList(CurrentResource);
        FillNotes(CurrentResource);
        FillObjectsList(CurrentResource);
    }

    #region Objects ????
    private void FillObjectsList(Resource CurrentResource)
    {
        
    }
    #endregion

    #region Notes ????
    private void FillNotes(Resource CurrentResource)
    {
        
    }
    #endregion

    #region Cost
    private void FillResourceCostList(Resource CurrentResource)
    {
        // Columns are added by position and rows are filled by index, so the column added i-th
        // here matches dr[i] below. Reordering one without the other puts values under the wrong
        // header.
        DataTable dt = new DataTable();

        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Project"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_TaskName"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Units"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Cost"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_BaselineCost"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ActCost"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_RemCost"));

        // Assignments without a task are skipped, so they get no row and do not count toward the
        // minimum.
        if (CurrentResource != null && CurrentResource.ResourceAssignments != null)
            foreach (ResourceAssignment ra in CurrentResource.ResourceAssignments)
            {
                if (ra != null && ra.Task != null)
                {
                    DataRow dr = dt.NewRow();
                    // Column 0 holds the task's project field text and column 1 its visible ID.
                    // Missing units give an empty cell.
                    dr[0] = ra.Task.GetTaskFieldText(TaskFieldConstants.Project, 255, CurrentResource.ParentFile.Lang);
                    dr[1] = ra.Task.VisibleID.ToString();
                    dr[2] = ra.TaskName;
                    dr[3] = ra.Units != null ? ra.Units.ToString() : "";
                    // Both start at zero cost. AllCost accumulates the remaining cost, while
                    // DefaultCost is what a missing cost, baseline cost or actual cost shows as.
                    MPPCost AllCost = new MPPCost(ra.ParentFile, 0);
                    MPPCost DefaultCost = new MPPCost(ra.ParentFile, 0);

                    if (ra.Cost != null)
                    {
                        dr[4] = ra.Cost.ToString();
                        // The last column starts from the cost, then the actual cost is taken off;
                        // for example cost 100 and actual 20 give 80.
                        AllCost = new MPPCost(ra.ParentFile, ra.Cost.Cost);
                    }
                    else
                        dr[4] = DefaultCost.ToString();
                    if (ra.BaselineCost != null)
                    {
                        dr[5] = ra.BaselineCost.ToString();
                    }
                    else
                        dr[5] = DefaultCost.ToString();
                    if (ra.ActualCost != null)
                    {
                        dr[6] = ra.ActualCost.ToString();
                        // The subtraction starts from AllCost, which stays zero when the cost was
                        // missing. A missing cost with an actual cost of 20 therefore gives -20.
                        AllCost = new MPPCost(ra.ParentFile, AllCost.Cost - ra.ActualCost.Cost);
                    }
                    else
                        dr[6] = DefaultCost.ToString();
                    // With neither a cost nor an actual cost, this column shows the zero default.
                    dr[7] = AllCost.ToString();
                    dt.Rows.Add(dr);
                }
            }

        // Added rows are empty, with every column null, until the minimum is reached. Tables
        // already at or above it are left as they are.
        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        }

        // The grid is rebound with the new table, so it shows only the resource passed to the
        // latest call.
        lstResourceCost.DataSource = dt;
        lstResourceCost.DataBind();
    }
    #endregion

    #region Work
    private void FillResourceWorkList(Resource CurrentResource)
    { 
        // This uses the same layout rule as the cost grid, where the column added i-th matches
        // dr[i]. All work values are formatted with ToStringShort in the file's language.
        DataTable dt = new DataTable();

        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Project"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_TaskName"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Units"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Work"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_OvtWork"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_BaselineWork"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ActWork"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_RemWork"));

        if (CurrentResource != null && CurrentResource.ResourceAssignments != null)
            foreach (ResourceAssignment ra in CurrentResource.ResourceAssignments)
            {
                if (ra != null && ra.Task != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ra.Task.GetTaskFieldText(TaskFieldConstants.Project, 255, CurrentResource.ParentFile.Lang);
                    dr[1] = ra.Task.VisibleID.ToString();
                    dr[2] = ra.TaskName;
                    dr[3] = ra.Units != null ? ra.Units.ToString() : "";
                    // AllWork ends as work minus actual work. DefaultWork is the zero value shown
                    // for any missing work field.
                    MPPWork AllWork = new MPPWork(ra.ParentFile, 0);
                    MPPWork DefaultWork = new MPPWork(ra.ParentFile, 0);

                    if (ra.Work != null)
                    {
                        dr[4] = ra.Work.ToStringShort(CurrentResource.ParentFile.Lang);
                        // The last column starts from work, then actual work is taken off; for
                        // example 40 and 15 give 25. Missing values count as zero.
                        AllWork = new MPPWork(ra.ParentFile, ra.Work.Work);
                    }
                    else
                        dr[4] = DefaultWork.ToStringShort(CurrentResource.ParentFile.Lang);
                    // Overtime and baseline work are shown only and do not affect the remaining
                    // work.
                    if (ra.OvertimeWork != null)
                    {
                        dr[5] = ra.OvertimeWork.ToStringShort(CurrentResource.ParentFile.Lang);
                    }
                    else
                        dr[5] = DefaultWork.ToStringShort(CurrentResource.ParentFile.Lang);

                    if (ra.BaselineWork != null)
                    {
                        dr[6] = ra.BaselineWork.ToStringShort(CurrentResource.ParentFile.Lang);
                    }
                    else
                        dr[6] = DefaultWork.ToStringShort(CurrentResource.ParentFile.Lang);
                    if (ra.ActualWork != null)
                    {
                        dr[7] = ra.ActualWork.ToStringShort(CurrentResource.ParentFile.Lang);
                        AllWork = new MPPWork(ra.ParentFile, AllWork.Work - ra.ActualWork.Work);
                    }
                    else
                        dr[7] = DefaultWork.ToStringShort(CurrentResource.ParentFile.Lang);
                    dr[8] = AllWork.ToStringShort(CurrentResource.ParentFile.Lang);
                    dt.Rows.Add(dr);
                }
            }

        // The table is padded with blank rows to the same minimum as the other grids.
        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        }

        lstResourceWork.DataSource = dt;
        lstResourceWork.DataBind();
    }
    #endregion

    #region Schedule
    private void FillResourceScheduleList(Resource CurrentResource)
    {
        // This grid holds durations and dates instead of amounts and has no remaining column.
        DataTable dt = new DataTable();

        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Project"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_TaskName"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Work"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_LevelingDelay"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Delay"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Start"));
        dt.Columns.Add(CurrentResource.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Finish"));

        if (CurrentResource != null && CurrentResource.ResourceAssignments != null)
            foreach (ResourceAssignment ra in CurrentResource.ResourceAssignments)
            {
                if (ra != null && ra.Task != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ra.Task.GetTaskFieldText(TaskFieldConstants.Project, 255, CurrentResource.ParentFile.Lang);
                    dr[1] = ra.Task.VisibleID.ToString();
                    dr[2] = ra.TaskName;
                    // A present work value uses the long ToString form, while a missing one falls
                    // back to the short form of zero work. The two cases can therefore be
                    // formatted differently.
                    dr[3] = ra.Work != null ? ra.Work.ToString(CurrentResource.ParentFile.Lang) : new MPPWork(ra.ParentFile, 0).ToStringShort(CurrentResource.ParentFile.Lang);
                    // The leveling delay is read from a field of the assignment's resource, not
                    // from the assignment itself. A missing resource shows a zero duration.
                    dr[4] = ra.Resource != null ? ra.Resource.GetResourceFieldText(HPV7Lib.FIELD_RESOURCE_LEVELING_DELAY, 255, CurrentResource.ParentFile.Lang) : new MPPDuration(ra.ParentFile, "0").ToString(CurrentResource.ParentFile.Lang);
                    dr[5] = ra.Delay != null ? ra.Delay.ToString(CurrentResource.ParentFile.Lang) : new MPPDuration(ra.ParentFile, "0").ToString(CurrentResource.ParentFile.Lang);
                    // Dates use the file's default date view option. A missing start or finish
                    // gives an empty cell, not a zero value.
                    dr[6] = ra.Start != null ? ra.Start.ToString(CurrentResource.ParentFile.OptionsViewDate.Default) : "";
                    dr[7] = ra.Finish != null ? ra.Finish.ToString(CurrentResource.ParentFile.OptionsViewDate.Default) : "";
                    dt.Rows.Add(dr);
                }
            }

        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        }
        
        lstResourceSchedule.DataSource = dt;
        lstResourceSchedule.DataBind();
    }
    #endregion
    #endregion

    #region Set Language
    /// <summary>
    /// Relabels the dropdown items by index with localized text, so the dropdown must hold at least
    /// five items. These indexes are the ones ddlMainMenu_SelectedIndexChanged passes on as view
    /// indexes.
    /// </summary>
    public void SetLanguage(Lang lang)
    {
        ddlMainMenu.Items[0].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourceSchedule");
        ddlMainMenu.Items[1].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourceWork");
        ddlMainMenu.Items[2].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourceCost");
        ddlMainMenu.Items[3].Text = lang.ValueForKey("kFRMFormViews_MenuItem_Notes");
        ddlMainMenu.Items[4].Text = lang.ValueForKey("kFRMFormViews_MenuItem_Objects");
    }
    #endregion
}
