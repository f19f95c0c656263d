/*
 * Fills the bottom panel of a task form from one Task. FillBottomPanel builds six DataTables
 * (resources, predecessors, successors, resource schedule, resource work and resource cost), fills
 * the notes box, and binds each table to its list controls. Column headers are localized strings
 * looked up through the task's ParentFile.Lang. Rows are written by column position, so the order
 * of the headers and the dr[n] indexes must agree. Each table is padded with blank rows up to
 * mDefaultItemsNumber, the dropdown switches views by index, and SetLanguage relabels the dropdown
 * items using BottomPanelDDLSequence values as positions.
 */
using System;
using System.Data;
using System.Web;
using Velvario.ZENBETRO.Mpp;

public partial class Utils_TaskFormBottomPanel : System.Web.UI.UserControl
{
    #region Page Lifecycle

    protected void Page_Load(object sender, EventArgs e)
    {
    }
    #endregion

    /// <summary>
    /// Minimum row count for each table. The padding loops add blank rows until this count is
    /// reached, so a task with 3 usable assignments shows 3 filled rows and 17 blank ones, while
    /// one with 25 shows all 25 and no blanks.
    /// </summary>
    private int mDefaultItemsNumber = 20;

    protected void ddlMainMenu_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected item index is used directly as the view index, so the dropdown items and
        // the views of tabBottomPanel must be in the same order. SetLanguage relies on that same
        // order through BottomPanelDDLSequence.
        tabBottomPanel.ActiveViewIndex = ddlMainMenu.SelectedIndex;
    }

    /// <summary>
    /// Public entry point that refreshes every list and the notes for one task.
    /// </summary>
    public void FillBottomPanel(Task CurrentTask)
    {
        // With a null task nothing is rebound, so the controls keep whatever they already hold.
        if (CurrentTask == null)
        {
            return;
        }

        // Each Fill method builds and binds its own DataTable and reads only the task, so these
        // calls do not depend on one another's order.
        FillResourcesList(CurrentTask);
        FillPredecessorsList(CurrentTask);
        FillSuccessorsList(CurrentTask);
        FillResourceScheduleList(CurrentTask);
        FillResourceWorkList(CurrentTask);
        FillResourceCostList(CurrentTask);
        FillNotes(CurrentTask);
        FillObjectsList(CurrentTask);
    }

    private void FillObjectsList(Task CurrentTask)
    {
    }

    private void FillNotes(Task CurrentTask)
    {
        if (CurrentTask != null)
        {
            // Copies the notes text as it is, with no formatting.
            txtNotes.Text = CurrentTask.NotesText;
        }
    }

    /// <summary>
    /// Builds one row per assignment that has a resource: ID, name, units, cost, baseline cost,
    /// actual cost, and a remaining value computed here.
    /// </summary>
    private void FillResourceCostList(Task CurrentTask)
    {
        DataTable dt = new DataTable();

        #region Define Columns of datasource
        // The localized texts themselves become the column names. DataTable rejects a duplicate
        // column name with DuplicateNameException, so the keys must translate to distinct texts.
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ResourceName"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Units"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Cost"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_BaselineCost"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ActCost"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_RemCost"));
        #endregion
        if (CurrentTask != null && CurrentTask.ResourceAssignments != null)
        {
            foreach (ResourceAssignment ra in CurrentTask.ResourceAssignments)
            {
                // Assignments without a resource add no row and do not count toward the padding.
                if (ra != null && ra.Resource != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ra.Resource.ID.ToString();
                    dr[1] = ra.ResourceName;
                    // Null units give an empty cell here, whereas the resources list shows a zero
                    // percent instead.
                    dr[2] = ra.Units != null ? ra.Units.ToString() : "";
                    // rc carries the remaining amount, and rcEmpty is the zero value shown in
                    // place of any missing cost field. Both are created in the assignment's
                    // ParentFile.
                    MPPCost rc = new MPPCost(ra.ParentFile, 0);
                    MPPCost rcEmpty = new MPPCost(ra.ParentFile, 0);

                    if (ra.Cost != null)
                    {
                        dr[3] = ra.Cost.ToString();
                        // rc must be set from the cost before the actual-cost step subtracts from
                        // it. A cost of 500 with an actual cost of 200 yields 300. With no cost
                        // and an actual cost of 200, rc stays 0 and ends as -200.
                        rc = new MPPCost(ra.ParentFile, ra.Cost.Cost);
                    }
                    else
                    {
                        dr[3] = rcEmpty.ToString();
                    }

                    if (ra.BaselineCost != null)
                    {
                        // Baseline cost is only displayed and never changes rc.
                        dr[4] = ra.BaselineCost.ToString();
                    }
                    else
                    {
                        dr[4] = rcEmpty.ToString();
                    }

                    if (ra.ActualCost != null)
                    {
                        dr[5] = ra.ActualCost.ToString();
                        rc = new MPPCost(ra.ParentFile, rc.Cost - ra.ActualCost.Cost);
                    }
                    else
                    {
                        dr[5] = rcEmpty.ToString();
                    }

                    // The last column shows rc as it stands after the cost and actual steps
                    // above: the cost less the actual cost.
                    dr[6] = rc.ToString();

                    dt.Rows.Add(dr);
                }
            }
        }

        // Padding rows are added after the data rows, so filled rows always come first, and every
        // cell of a padding row is DBNull.
        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        }

        // Setting the data source and binding again replaces the previous rows each time the panel
        // is filled.
        lstResourceCost.DataSource = dt;
        lstResourceCost.DataBind();
    }

    /// <summary>
    /// Follows the cost table's row layout, null handling and padding. It adds an overtime work
    /// column and formats every work value with ToStringShort in the file's language.
    /// </summary>
    private void FillResourceWorkList(Task CurrentTask)
    {
        DataTable dt = new DataTable();

        #region Define Columns of datasource
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ResourceName"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Units"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Work"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_OvtWork"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_BaselineWork"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ActWork"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_RemWork"));
        #endregion
        if (CurrentTask != null && CurrentTask.ResourceAssignments != null)
        {
            foreach (ResourceAssignment ra in CurrentTask.ResourceAssignments)
            {
                if (ra != null && ra.Resource != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ra.Resource.ID.ToString();
                    dr[1] = ra.ResourceName;
                    dr[2] = ra.Units != null ? ra.Units.ToString() : "";

                    // rw follows the same pattern as rc in the cost list. It starts at zero and is
                    // reassigned in the work and actual work steps, whose order decides the value
                    // in the last column.
                    MPPWork rw = new MPPWork(ra.ParentFile, 0);
                    MPPWork rwEmpty = new MPPWork(ra.ParentFile, 0);

                    if (ra.Work != null)
                    {
                        dr[3] = ra.Work.ToStringShort(CurrentTask.ParentFile.Lang);
                        // Example: 40 hours of work and 15 hours of actual work leave 25 hours in
                        // the last column. Overtime work and baseline work are shown but never
                        // change rw.
                        rw = new MPPWork(ra.ParentFile, ra.Work.Work);
                    }
                    else
                    {
                        dr[3] = rwEmpty.ToStringShort(CurrentTask.ParentFile.Lang);
                    }

                    if (ra.OvertimeWork != null)
                    {
                        dr[4] = ra.OvertimeWork.ToStringShort(CurrentTask.ParentFile.Lang);
                    }
                    else
                    {
                        dr[4] = rwEmpty.ToStringShort(CurrentTask.ParentFile.Lang);
                    }

                    if (ra.BaselineWork != null)
                    {
                        dr[5] = ra.BaselineWork.ToStringShort(CurrentTask.ParentFile.Lang);
                    }
                    else
                    {
                        dr[5] = rwEmpty.ToStringShort(CurrentTask.ParentFile.Lang);
                    }

                    if (ra.ActualWork != null)
                    {
                        dr[6] = ra.ActualWork.ToStringShort(CurrentTask.ParentFile.Lang);
                        // When Work is null, rw is still zero here, so the last column shows the
                        // actual work negated.
                        rw = new MPPWork(ra.ParentFile, rw.Work - ra.ActualWork.Work);
                    }
                    else
                    {
                        dr[6] = rwEmpty.ToStringShort(CurrentTask.ParentFile.Lang);
                    }

                    dr[7] = rw.ToStringShort(CurrentTask.ParentFile.Lang);

                    dt.Rows.Add(dr);
                }
            }
        }

        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);          
        }

        lstResourceWork.DataSource = dt;
        lstResourceWork.DataBind();
    }

    /// <summary>
    /// Builds the schedule table per assignment: work, two resource fields read by number, delay,
    /// and start and finish dates.
    /// </summary>
    private void FillResourceScheduleList(Task CurrentTask)
    {
        DataTable dt = new DataTable();

        #region Define Columns of datasource
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ResourceName"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Work"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_RD"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_LevelingDelay"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Delay"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Start"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Finish"));
        #endregion
        if (CurrentTask != null && CurrentTask.ResourceAssignments != null)
        {
            foreach (ResourceAssignment ra in CurrentTask.ResourceAssignments)
            {
                if (ra != null && ra.Resource != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ra.Resource.ID.ToString();
                    dr[1] = ra.ResourceName;
                    // Work that is present is formatted with ToString and the language, while the
                    // zero fallback uses ToStringShort.
                    dr[2] =  ra.Work != null ? ra.Work.ToString(CurrentTask.ParentFile.Lang) : new MPPWork(ra.ParentFile, 0).ToStringShort(CurrentTask.ParentFile.Lang);
                    // Both of these columns are read from the assignment's Resource rather than
                    // from the assignment. They pass the same second argument, 255, and the file's
                    // language.
                    dr[3] =  ra.Resource.GetResourceFieldText(690, 255, CurrentTask.ParentFile.Lang);
                    dr[4] =  ra.Resource.GetResourceFieldText(263, 255, CurrentTask.ParentFile.Lang);
                    // A missing delay is shown as a duration built from the string "0".
                    dr[5] =  ra.Delay != null ? ra.Delay.ToString(CurrentTask.ParentFile.Lang) : new MPPDuration(ra.ParentFile, "0").ToString(CurrentTask.ParentFile.Lang);
                    // Dates use the file's default view date format, and a missing start or finish
                    // leaves the cell empty.
                    dr[6] =  ra.Start!=null?ra.Start.ToString(CurrentTask.ParentFile.OptionsViewDate.Default):"";
                    dr[7] =  ra.Finish != null ? ra.Finish.ToString(CurrentTask.ParentFile.OptionsViewDate.Default) : "";

                    dt.Rows.Add(dr);
                }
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

    /// <summary>
    /// Builds one row per successor relation: the related task's visible ID and name, the relation
    /// type text, and the lag.
    /// </summary>
    private void FillSuccessorsList(Task CurrentTask)
    {
        DataTable dt = new DataTable();

        #region Define Columns of datasource
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_SuccessorName"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Type"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Lag"));
        #endregion
        if (CurrentTask != null && CurrentTask.Successors != null)
        {
            foreach (MPPRelation pr in CurrentTask.Successors)
            {
                // Relations with a null RelTask are skipped and do not count toward the padding.
                if (pr != null && pr.RelTask != null)
                {
                    DataRow dr = dt.NewRow();
                    // Uses the related task's VisibleID, whereas the resource tables use
                    // Resource.ID.
                    dr[0] = pr.RelTask.VisibleID.ToString();
                    dr[1] = pr.RelTask.Name;
                    dr[2] = pr.TypeString;
                    // A missing lag duration is shown as a zero duration created in the current
                    // task's file.
                    dr[3] = pr.Duration!= null ? pr.Duration.ToString(CurrentTask.ParentFile.Lang) : new MPPDuration(CurrentTask.ParentFile, "0").ToString(CurrentTask.ParentFile.Lang);

                    dt.Rows.Add(dr);
                }
            }
        }

        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        }
        // One DataTable backs both successor lists, so they always show identical rows, padding
        // included.
        lstRandSSuccessors.DataSource = dt;
        lstPandSSuccessors.DataSource = dt;
        lstRandSSuccessors.DataBind();
        lstPandSSuccessors.DataBind();
    }

    /// <summary>
    /// Mirrors the successors table but reads CurrentTask.Predecessors. Its header key differs only
    /// in the name column.
    /// </summary>
    private void FillPredecessorsList(Task CurrentTask)
    {
        DataTable dt = new DataTable();

        #region Define Columns of datasource
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_PredecessorName"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Type"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Lag"));
        #endregion
        if (CurrentTask != null && CurrentTask.Predecessors != null)
        {
            foreach (MPPRelation pr in CurrentTask.Predecessors)
            {
                if (pr != null && pr.RelTask != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = pr.RelTask.VisibleID.ToString();
                    dr[1] = pr.RelTask.Name;
                    dr[2] = pr.TypeString;
                    dr[3] = pr.Duration != null ? pr.Duration.ToString(CurrentTask.ParentFile.Lang) : new MPPDuration(CurrentTask.ParentFile, "0").ToString(CurrentTask.ParentFile.Lang);

                    dt.Rows.Add(dr);
                }
            }
        }

        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        } 
        
        // Both predecessor lists share this single table and always match.
        lstRandPPredecessors.DataSource = dt;
        lstPandSPredecessors.DataSource = dt;
        lstRandPPredecessors.DataBind();
        lstPandSPredecessors.DataBind();
    }

    /// <summary>
    /// Builds the shortest table, with ID, name, units and work. It feeds both lstRandPResources
    /// and lstRandSResources.
    /// </summary>
    private void FillResourcesList(Task CurrentTask)
    {
        DataTable dt = new DataTable();

        #region Define Columns of datasource
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ID"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_ResourceName"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Units"));
        dt.Columns.Add(CurrentTask.ParentFile.Lang.ValueForKey("kFRMFormViews_ListColumn_Work"));
        #endregion
        if (CurrentTask != null && CurrentTask.ResourceAssignments != null)
        {
            foreach (ResourceAssignment ra in CurrentTask.ResourceAssignments)
            {
                if (ra!=null && ra.Resource != null)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ra.Resource.ID.ToString();
                    dr[1] = ra.ResourceName;
                    // Null units fall back to a percent built from the string "0", so this column
                    // is never empty for a data row.
                    dr[2] = ra.Units != null ? ra.Units.ToString() : new MPPPercent(CurrentTask.ParentFile, "0").ToString();
                    // As in the schedule table, present work uses ToString while the zero fallback
                    // uses ToStringShort.
                    dr[3] = ra.Work != null? ra.Work.ToString(CurrentTask.ParentFile.Lang) : new MPPWork(CurrentTask.ParentFile, 0).ToStringShort(CurrentTask.ParentFile.Lang);

                    dt.Rows.Add(dr);
                }
            }
        }

        while (dt.Rows.Count < mDefaultItemsNumber)
        {
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
        } 
        
        // Both resource lists get the same DataTable before either is bound, so the order of the
        // two DataBind calls does not matter.
        lstRandPResources.DataSource = dt;
        lstRandSResources.DataSource = dt;
        lstRandSResources.DataBind();
        lstRandPResources.DataBind();
    }

    /// <summary>
    /// Only changes the Text of existing dropdown items, leaving their values and the selection
    /// alone. Each BottomPanelDDLSequence value is used as an item position, so the dropdown must
    /// hold an item at every one of those positions or the indexer throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void SetLanguage(Lang lang)
    {
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.ResourcesAndPredecessors].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourcesAndPredecessors");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.ResourcesAndSuccessors].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourcesAndSuccessors");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.PredecessorsAndSuccessors].Text = lang.ValueForKey("kFRMFormViews_MenuItem_PredecessorsAndSuccessors");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.ResourceSchedule].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourceSchedule");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.ResourceWork].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourceWork");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.ResourceCost].Text = lang.ValueForKey("kFRMFormViews_MenuItem_ResourceCost");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.Notes].Text = lang.ValueForKey("kFRMFormViews_MenuItem_Notes");
        ddlMainMenu.Items[(int)BottomPanelDDLSequence.Objects].Text = lang.ValueForKey("kFRMFormViews_MenuItem_Objects");
    }
}
