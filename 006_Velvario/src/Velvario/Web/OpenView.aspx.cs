/*
 * Opens a named view of the project file held for this session and prepares it for the page's
 * client script. Page_Load opens the file through Utils and applies any menu action from the
 * request: table choice, collapse toggles, outline level, column hiding, sort or filter. On a
 * first open, or whenever the view is rebuilt, it copies, sorts and filters the file's tasks or
 * resources into the view's lists. It also fills protected fields with the view's filter and table
 * names as JavaScript array literals. The file's ActiveViewDataPrev reference is the shared state
 * that separates first opens, view switches and repeated requests on the same view. The page ends
 * by registering a startup script that either opens the view or warns that its table is missing.
 */
namespace Velvario.Web
{
    using Velvario.ZENBETRO.Mpp;
    using Velvario.ZENBETRO.util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Resources;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Implements IRequiresSessionState so that the Session values read below (TasksPasswords and
    /// FID) are available during the request.
    /// </summary>
    public class OpenView : Page, IRequiresSessionState
    {
        /// <summary>
        /// Names of every filter of the view's item type. Filters holds only those also marked
        /// ShowInMenu, and both lists are sorted with NamesComparer.
        /// </summary>
        protected System.Collections.ArrayList AllFilters;
        /// <summary>
        /// JavaScript array literal built from AllFilters, for example "['A','B']", or "[]" when
        /// the list is empty.
        /// </summary>
        protected string AllFiltersNames;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Collections.ArrayList Filters;
        protected string FiltersNames;
        protected ZENBETRO.Mpp.Lang lang;
        /// <summary>
        /// Starts empty. OpenMppFile may set it, and at the end it holds the localized
        /// table-deleted alert text.
        /// </summary>
        protected string mError = "";
        private MPPFile mFile;
        protected string mppfile = "";
        protected string viewname = "";
        protected string mpage = "";
        protected System.Collections.ArrayList Tables;
        protected string TablesNames;
        /// <summary>
        /// The view taken from the file's Views by name. It is the same object as
        /// mFile.ActiveViewData for the rest of the request.
        /// </summary>
        protected ViewData CView;
        protected string itemsType = "";
        /// <summary>
        /// True for Gantt chart and task sheet screens. It is read only at the end, to decide
        /// whether a view without a table is an error.
        /// </summary>
        protected bool HasTable;

        /// <summary>
        /// Casts the request's profile to the site's DefaultProfile type. The cast throws if the
        /// profile is of another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile) this.Context.Profile; }
        }

        /// <summary>
        /// Casts the running application instance to the compiled Global.asax class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax) this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // When the session holds any TasksPasswords entries, the page only asks the parent
            // window to open SubprojectPassword.aspx for the first key and then ends the response.
            // SortedList keeps its keys ordered, so this is the lowest key, and nothing below runs
            // on such a request.
            SortedList passwords = (SortedList) this.Session["TasksPasswords"];
            if ((passwords != null) && (passwords.Count > 0))
            {
                string script = "window.parent.new_window( 'SubprojectPassword.aspx?TaskID=" + passwords.GetKey(0).ToString() +
                             "', '', 300, 100);";
                base.Response.Write("<SCRIPT LANGUAGE='JavaScript'>" + script + "</Script>");
                base.Response.End();
            }
            // A negative expiry keeps the browser from reusing an earlier response, so each menu
            // action reaches the server.
            base.Response.Expires = -1;
            this.mppfile = base.Request.QueryString["mppfile"];
            this.viewname = base.Request.QueryString["ViewName"];
            this.mpage = base.Request.QueryString["PageName"];
            // OpenMppFile replaces the mppfile value read from the query string through its out
            // parameter, and it may write a message into mError. The returned file's Lang supplies
            // all localized text used later.
            this.mFile = Utils.OpenMppFile(this, ref this.mError, true, true, out this.mppfile);
            this.lang = this.mFile.Lang;
            // For a collapse toggle on a subproject task whose file is not loaded yet, the
            // subproject is loaded first so that its tasks exist. Collapsed is set to true here,
            // and the ModifyTaskCollapse branch further down then flips it to false, so the first
            // click both loads and expands the subproject.
            if (base.Request.QueryString["MenuAction"] == "ModifyTaskCollapse")
            {
                string taskUniqueId = base.Request.QueryString["MenuSubAction"];
                Task taskByUniqueID = this.mFile.getTaskByUniqueID(int.Parse(taskUniqueId));
                if (taskByUniqueID.IsSubproject && !taskByUniqueID.IsSubprojectLoaded)
                {
                    // The subproject path is resolved against the Files\Mpp folder under the
                    // page's directory, together with the session's FID. Nothing is loaded when
                    // the result is null or the file does not exist.
                    FileInfo info =
                        Utils.ProcessFileName(taskByUniqueID.SubprojectFile, base.Server.MapPath(".") + @"\Files\Mpp\",
                                              (string) base.Session["FID"]);
                    if ((info != null) && info.Exists)
                    {
                        SubprojectInfo subprj = taskByUniqueID.SubPrjInfo;
                        this.mFile.LoadSubproject(int.Parse(taskUniqueId), int.Parse(taskUniqueId), info.FullName, subprj, this.lang);
                        // Called right after the load and before any code reads the task tree, so
                        // that the merged tasks are visible to the steps below.
                        this.mFile.updateStructure();
                        taskByUniqueID.Collapsed = true;
                    }
                }
            }
            // Views is indexed by the ViewName query value. A null result leads to an HTML-encoded
            // message and the end of the response, so every later step can assume CView is set.
            this.mFile.ActiveViewData = this.mFile.Views[this.viewname];
            if (this.mFile.ActiveViewData == null)
            {
                base.Response.Write("The view name '" + HttpUtility.HtmlEncode(this.viewname) + "' does not exist in the file '" +
                                    HttpUtility.HtmlEncode(this.mppfile) + "'.");
                base.Response.End();
            }
            else
            {
                this.CView = this.mFile.ActiveViewData;
                // "Task" for task views, and "Resource" for every other ItemsType value.
                this.itemsType = (this.CView.ItemsType == ClassType.Task) ? "Task" : "Resource";
                this.HasTable = (this.CView.ScreenType == ScreenTypes.GANTT_CHART) ||
                                (this.CView.ScreenType == ScreenTypes.GANTT_CHART) ||
                                (this.CView.ScreenType == ScreenTypes.TASK_SHEET);
                this.AllFilters = new System.Collections.ArrayList();
                this.Filters = new System.Collections.ArrayList();
                this.Tables = new System.Collections.ArrayList();
                // Only filters whose Type equals the view's item type are listed. A filter that is
                // not ShowInMenu still goes into AllFilters.
                foreach (Filter filter in this.mFile.Filters)
                {
                    if (filter.Type == this.CView.ItemsType)
                    {
                        if (filter.ShowInMenu)
                        {
                            this.Filters.Add(filter.Name);
                        }
                        this.AllFilters.Add(filter.Name);
                    }
                }
                this.AllFilters.Sort(new NamesComparer());
                this.Filters.Sort(new NamesComparer());
                // Each name is passed through Utils.EscapeSQL, quoted and followed by a comma, and
                // TrimEnd then drops the last comma. Two names A and B give "['A','B']". With no
                // names the string stays "[" and becomes "[]".
                this.FiltersNames = "[";
                foreach (string filterName in this.Filters)
                {
                    this.FiltersNames = this.FiltersNames + "'" + Utils.EscapeSQL(filterName) + "',";
                }
                this.FiltersNames = this.FiltersNames.TrimEnd(',');
                this.FiltersNames = this.FiltersNames + "]";
                this.AllFiltersNames = "[";
                foreach (string allFilterName in this.AllFilters)
                {
                    this.AllFiltersNames = this.AllFiltersNames + "'" + Utils.EscapeSQL(allFilterName) + "',";
                }
                this.AllFiltersNames = this.AllFiltersNames.TrimEnd(',');
                this.AllFiltersNames = this.AllFiltersNames + "]";
                // ResourceFlag is compared with whether the view shows resources, so resource
                // views list resource tables and task views list the others. Only ShowInMenu
                // tables are listed.
                foreach (Table table in this.mFile.Tables)
                {
                    if ((table.ResourceFlag == (this.CView.ItemsType == ClassType.Resource)) && table.ShowInMenu)
                    {
                        this.Tables.Add(table.Name);
                    }
                }
                this.Tables.Sort(new NamesComparer());
                this.TablesNames = "[";
                foreach (string tableName in this.Tables)
                {
                    this.TablesNames = this.TablesNames + "'" + Utils.EscapeSQL(tableName) + "',";
                }
                this.TablesNames = this.TablesNames.TrimEnd(',');
                this.TablesNames = this.TablesNames + "]";
                // A reference comparison with the view shown on the previous request for this
                // file. When it differs, this session's cached print files are cleaned through
                // AbstractPrintFrames.
                bool viewChanged = this.mFile.ActiveViewData != this.mFile.ActiveViewDataPrev;
                if (viewChanged)
                {
                    Velvario.Web.Print.AbstractPrintFrames.CleanMyCacheFiles(base.Server, false,
                                                                               base.Session.SessionID);
                }
                // viewChanged and firstOpen must both be read before ActiveViewDataPrev is
                // overwritten. Read afterwards, both would always be false.
                bool firstOpen = this.mFile.ActiveViewDataPrev == null;
                this.mFile.ActiveViewDataPrev = this.mFile.ActiveViewData;
                ViewData activeViewData = this.mFile.ActiveViewData;
                // Set by the Table, ModifyTaskCollapse and Hide actions. These only change view
                // state, so they skip the list rebuild below and go straight to the closing
                // script.
                bool handled = false;
                // Read through Request here, so a form or cookie value also counts. The same-view
                // branch below reads it again from the query string only.
                string menuAction = base.Request["MenuAction"];
                string subAction = base.Request.QueryString["MenuSubAction"];
                if (menuAction == "Table")
                {
                    handled = true;
                    // Picks the first table of the view's kind whose name matches MenuSubAction.
                    // An unknown name leaves the current table in place.
                    foreach (Table menuTable in this.mFile.Tables)
                    {
                        if ((menuTable.ResourceFlag == (this.CView.ItemsType == ClassType.Resource)) &&
                            (menuTable.Name == subAction))
                        {
                            this.CView.Table = menuTable;
                            break;
                        }
                    }
                }
                else if (menuAction == "ModifyTaskCollapse")
                {
                    handled = true;
                    // Flips the task's collapse state. A non-numeric MenuSubAction makes int.Parse
                    // throw.
                    Task collapseTask = this.mFile.getTaskByUniqueID(int.Parse(subAction));
                    collapseTask.Collapsed = !collapseTask.Collapsed;
                }
                else if (menuAction == "ShowOutlineLevel")
                {
                    // With level 2, a collapsed task at level 1 is expanded and an expanded task
                    // at level 2 is collapsed, while deeper tasks keep their state. handled stays
                    // false, so the lists are rebuilt below with the new states.
                    int outlineLevel = int.Parse(subAction);
                    foreach (Task outlineTask in this.mFile.AllTasks)
                    {
                        if (outlineTask.Collapsed && (outlineTask.OutlineLevel < outlineLevel))
                        {
                            outlineTask.Collapsed = false;
                        }
                        if (!outlineTask.Collapsed && (outlineTask.OutlineLevel == outlineLevel))
                        {
                            outlineTask.Collapsed = true;
                        }
                    }
                }
                else if (menuAction == "Hide")
                {
                    handled = true;
                    try
                    {
                        // Removes the column at the given index of the current table. A
                        // non-numeric or out-of-range index is swallowed, and the columns stay
                        // unchanged.
                        this.CView.Table.Columns.RemoveAt(int.Parse(subAction));
                    }
                    catch
                    {
                    }
                }
                if (!handled)
                {
                    // On the first open of the file, the view's lists are filled from the file,
                    // with no sorting or filtering menu action involved.
                    if (firstOpen)
                    {
                        if (activeViewData.ItemsType == ClassType.Task)
                        {
                            // The sorter works on the view's AllTasks, and its result in
                            // AllItemsSorted is copied back as the view's task list.
                            activeViewData.AllTasks = (System.Collections.ArrayList) this.mFile.AllTasks.Clone();
                            SortFunctions sorter = new SortFunctions(activeViewData.ItemsType, this.mFile);
                            sorter.Sort(activeViewData);
                            activeViewData.AllTasks = (System.Collections.ArrayList) activeViewData.AllItemsSorted.Clone();
                        }
                        else
                        {
                            // Resource lists are cached in Application under "RP" or "OP" plus the
                            // view name and file name, written under the Application SyncRoot
                            // lock. When the file has a loaded resource pool, the RP entry is
                            // filled from the pool file. Otherwise the OP entry is filled from the
                            // file's own resources, only if it is not set yet.
                            if (((this.mFile.HasResourcePool && (this.mFile.ResourcePool != null)) &&
                                 (this.mFile.ResourcePool.RPFile != null)) && base.Application["RP" + this.CView.Name + this.mppfile] == null)
                            {
                                lock (((ICollection) base.Application).SyncRoot)
                                {
                                    base.Application["RP" + this.CView.Name + this.mppfile] =
                                        this.mFile.ResourcePool.RPFile.AllResources.Clone();
                                }
                            }
                            else if (activeViewData.ItemsType == ClassType.Resource && base.Application["OP" + this.CView.Name + this.mppfile] == null)
                            {
                                lock (((ICollection) base.Application).SyncRoot)
                                {
                                    base.Application["OP" + this.CView.Name + this.mppfile] = this.mFile.AllResources.Clone();
                                }
                            }
                            System.Collections.ArrayList poolResources = (System.Collections.ArrayList) base.Application["RP" + this.CView.Name + this.mppfile];
                            System.Collections.ArrayList ownResources = (System.Collections.ArrayList) base.Application["OP" + this.CView.Name + this.mppfile];
                            // Pool resources take precedence. The RP entry is cleared once it has
                            // been copied, so the next first open with a pool refills it from
                            // RPFile, while the OP entry stays and is reused.
                            if (poolResources != null)
                            {
                                activeViewData.AllResources = (System.Collections.ArrayList) poolResources.Clone();
                                lock (((ICollection) base.Application).SyncRoot)
                                {
                                    base.Application["RP" + this.CView.Name + this.mppfile] = null;
                                }
                            }
                            else
                            {
                                activeViewData.AllResources = (System.Collections.ArrayList) ownResources.Clone();
                            }
                            // As for tasks, the sorted copy from AllItemsSorted becomes the view's
                            // resource list.
                            SortFunctions sorter = new SortFunctions(activeViewData.ItemsType, this.mFile);
                            sorter.Sort(activeViewData);
                            activeViewData.AllResources = (System.Collections.ArrayList) activeViewData.AllItemsSorted.Clone();
                        }
                        // The first filter whose name is the file's DefaultFilterName and whose
                        // type matches the view becomes both the applied and the pending filter.
                        // When none matches, the view keeps the filter it already has.
                        foreach (Filter f in this.mFile.Filters)
                        {
                            if ((f.Name == this.mFile.DefaultFilterName) && (f.Type == activeViewData.ItemsType))
                            {
                                activeViewData.Filter = f;
                                activeViewData.NewFilter = f;
                                activeViewData.Highlight = activeViewData.HighlightFilter;
                                break;
                            }
                        }
                        // When the file lists default visible items, the first view is cut down to
                        // those UniqueIDs.
                        if (this.mFile.DefaultVisibleItems != null)
                        {
                            System.Collections.ArrayList tasks = (System.Collections.ArrayList) this.mFile.AllTasks.Clone();
                            System.Collections.ArrayList hiddenTasks = new System.Collections.ArrayList();
                            // External tasks are hidden when they are predecessors while
                            // ShowExternalPredecessors is off, or successors while
                            // ShowExternalSuccessors is off. Every external task with a negative
                            // VisibleID is hidden too. A task caught by both loops appears twice
                            // in hiddenTasks, and the second Remove finds nothing and changes
                            // nothing.
                            if (!this.mFile.ProjectHeader.ShowExternalPredecessors || !this.mFile.ProjectHeader.ShowExternalSuccessors)
                            {
                                foreach (Task externalTask in tasks)
                                {
                                    if (externalTask.ExternalTask.Bool && (((externalTask.ExternalPredecessor && !this.mFile.ProjectHeader.ShowExternalPredecessors) || (externalTask.ExternalSuccessor && !this.mFile.ProjectHeader.ShowExternalSuccessors))))
                                    {
                                        hiddenTasks.Add(externalTask);
                                    }
                                }
                            }
                            foreach (Task invisibleTask in tasks)
                            {
                                if (invisibleTask.ExternalTask.Bool && (invisibleTask.VisibleID < 0))
                                {
                                    hiddenTasks.Add(invisibleTask);
                                }
                            }
                            if (hiddenTasks.Count > 0)
                            {
                                foreach (Task hiddenTask in hiddenTasks)
                                {
                                    tasks.Remove(hiddenTask);
                                }
                            }
                            System.Collections.ArrayList shownTasks = tasks;
                            // Listed tasks are kept. An unlisted task is kept only when some
                            // ancestor is listed and collapsed. With parent 10 listed and
                            // collapsed, child 11 is kept, and with parent 10 expanded, 11 is
                            // dropped. The list is refilled in the order of the file's AllTasks,
                            // not in the order of the sort done above.
                            if (activeViewData.ItemsType == ClassType.Task)
                            {
                                activeViewData.AllTasks.Clear();
                                foreach (Task visibleTask in shownTasks)
                                {
                                    if (this.mFile.DefaultVisibleItems.Contains(visibleTask.UniqueID))
                                    {
                                        activeViewData.AllTasks.Add(visibleTask);
                                    }
                                    else
                                    {
                                        bool parentCollapsed = false;
                                        for (Task parent = visibleTask.ParentTask; parent != null; parent = parent.ParentTask)
                                        {
                                            if (this.mFile.DefaultVisibleItems.Contains(parent.UniqueID) &&
                                                parent.Collapsed)
                                            {
                                                parentCollapsed = true;
                                                break;
                                            }
                                        }
                                        if (parentCollapsed)
                                        {
                                            activeViewData.AllTasks.Add(visibleTask);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Resources are indexed by UniqueID and re-added in the order of
                                // DefaultVisibleItems, and listed IDs with no matching resource
                                // are skipped. SortedList.Add throws on a repeated key, so
                                // UniqueIDs in the view's resource list must be distinct.
                                SortedList resourcesById = new SortedList();
                                foreach (Resource resource in activeViewData.AllResources)
                                {
                                    resourcesById.Add(resource.UniqueID, resource);
                                }
                                activeViewData.AllResources.Clear();
                                foreach (int uniqueId in this.mFile.DefaultVisibleItems)
                                {
                                    if (resourcesById.Contains(uniqueId))
                                    {
                                        activeViewData.AllResources.Add(resourcesById[uniqueId]);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // On a switch to another view of an open file, the view's own named filter
                        // is reapplied before the rebuild below.
                        if (viewChanged)
                        {
                            Filter viewFilter = null;
                            // The loop has no break. viewFilter ends as the last filter of the
                            // view's type that carries the view's filter name. Any filter of that
                            // type with no rows becomes the applied filter, and the last such
                            // filter wins, as the fallback when the named filter is not applied at
                            // once.
                            foreach (Filter candidate in this.mFile.Filters)
                            {
                                if ((candidate.Type == activeViewData.ItemsType) && (candidate.Name == activeViewData.FilterName))
                                {
                                    viewFilter = candidate;
                                }
                                if ((candidate.Type == activeViewData.ItemsType) && (candidate.Rows.Count == 0))
                                {
                                    activeViewData.Filter = candidate;
                                    activeViewData.Highlight = activeViewData.HighlightFilter;
                                }
                            }
                            if (viewFilter != null)
                            {
                                // A filter that asks for values is not applied yet and only
                                // becomes NewFilter. The page then asks the parent window for the
                                // values and returns, skipping both the rebuild and the closing
                                // _Open script.
                                if (!viewFilter.RequestValues)
                                {
                                    activeViewData.Filter = viewFilter;
                                    activeViewData.Highlight = activeViewData.HighlightFilter;
                                }
                                activeViewData.NewFilter = viewFilter;
                                activeViewData.NewHighlight = activeViewData.HighlightFilter;
                            }
                            if (activeViewData.NewFilter.RequestValues)
                            {
                                this.Page.RegisterStartupScript("Postback",
                                                                "<script language=\"JavaScript\">window.parent.FilterValues();</script>");
                                return;
                            }
                        }
                        else
                        {
                            // On the same view, only Sort and Filter actions from the query string
                            // are handled here, and any other value simply leads to the rebuild.
                            menuAction = base.Request.QueryString["MenuAction"];
                            if (menuAction != null)
                            {
                                subAction = base.Request.QueryString["MenuSubAction"];
                                if (menuAction == "Sort")
                                {
                                    // An unrecognized MenuSubAction keeps the current primary
                                    // criterion. Cost and ID use different codes for task and
                                    // resource views. The second and third criteria are set to
                                    // 0xffff, and all three are set to ascending.
                                    int sortCriteria = this.CView.Sort_Criteria_1;
                                    switch (subAction)
                                    {
                                        case "StartDate":
                                            sortCriteria = 0x23;
                                            break;
                                        case "FinishDate":
                                            sortCriteria = 0x24;
                                            break;
                                        case "Priority":
                                            sortCriteria = 0x19;
                                            break;
                                        case "Name":
                                            sortCriteria = 1;
                                            break;
                                        case "Cost":
                                            sortCriteria = (this.CView.ItemsType != ClassType.Task) ? 12 : 5;
                                            break;
                                        case "ID":
                                            sortCriteria = (this.CView.ItemsType != ClassType.Task) ? 0 : 0x17;
                                            break;
                                        case "Status":
                                            sortCriteria = 0x21f;
                                            break;
                                    }
                                    this.CView.Sort_Criteria_1 = sortCriteria;
                                    this.CView.Sort_Criteria_2 = 0xffff;
                                    this.CView.Sort_Criteria_3 = 0xffff;
                                    this.CView.Sort_Criteria_1_Ascending = true;
                                    this.CView.Sort_Criteria_2_Ascending = true;
                                    this.CView.Sort_Criteria_3_Ascending = true;
                                }
                                else if (menuAction == "Filter")
                                {
                                    // Takes the first filter of the view's type with the requested
                                    // name. With an unknown name the filters stay as they are, and
                                    // the RequestValues check still uses the current NewFilter.
                                    Filter menuFilter = null;
                                    foreach (Filter candidate in this.mFile.Filters)
                                    {
                                        if ((candidate.Type == this.CView.ItemsType) && (candidate.Name == subAction))
                                        {
                                            menuFilter = candidate;
                                            break;
                                        }
                                    }
                                    if (menuFilter != null)
                                    {
                                        if (!menuFilter.RequestValues)
                                        {
                                            activeViewData.Filter = menuFilter;
                                            activeViewData.Highlight = activeViewData.HighlightFilter;
                                        }
                                        activeViewData.NewFilter = menuFilter;
                                        activeViewData.NewHighlight = activeViewData.HighlightFilter;
                                    }
                                    if (activeViewData.NewFilter.RequestValues)
                                    {
                                        this.Page.RegisterStartupScript("Postback",
                                                                        "<SCRIPT LANGUAGE=\"JavaScript\">window.parent.FilterValues();</Script>");
                                        return;
                                    }
                                }
                            }
                        }
                        // Rebuilds the view's lists both after a view switch and after a same-view
                        // request, using the filter and sort settings now stored on the view.
                        if (activeViewData.ItemsType == ClassType.Task)
                        {
                            System.Collections.ArrayList tasks =
                                (System.Collections.ArrayList) this.mFile.AllTasks.Clone();
                            System.Collections.ArrayList hiddenTasks = new System.Collections.ArrayList();
                            if (!this.mFile.ProjectHeader.ShowExternalPredecessors || !this.mFile.ProjectHeader.ShowExternalSuccessors)
                            {
                                foreach (Task externalTask in tasks)
                                {
                                    if (externalTask.ExternalTask.Bool &&
                                        (((externalTask.ExternalPredecessor && !this.mFile.ProjectHeader.ShowExternalPredecessors)
                                          || (externalTask.ExternalSuccessor && !this.mFile.ProjectHeader.ShowExternalSuccessors))))
                                    {
                                        hiddenTasks.Add(externalTask);
                                    }
                                }
                            }
                            foreach (Task invisibleTask in tasks)
                            {
                                if (invisibleTask.ExternalTask.Bool && (invisibleTask.VisibleID < 0))
                                {
                                    hiddenTasks.Add(invisibleTask);
                                }
                            }
                            if (hiddenTasks.Count > 0)
                            {
                                foreach (Task hiddenTask in hiddenTasks)
                                {
                                    tasks.Remove(hiddenTask);
                                }
                            }
                            System.Collections.ArrayList taskList = tasks;
                            // The project summary task is the entry under UniqueID 0 in
                            // TasksUniqueIDs. It is taken out of the list when the project header
                            // says it is not shown.
                            if (!this.mFile.ProjectHeader.ShowProjectSummaryTask && this.mFile.TasksUniqueIDs.Contains(0))
                            {
                                Task summaryTask = (Task) this.mFile.TasksUniqueIDs[0];
                                taskList.Remove(summaryTask);
                            }
                            // Each field gets its own clone, so the two fields never share one
                            // ArrayList instance with taskList.
                            activeViewData.AllTasks = (System.Collections.ArrayList) taskList.Clone();
                            activeViewData.m_allTasksViewsSortFilter = (System.Collections.ArrayList) taskList.Clone();
                            SortFunctions sorter = new SortFunctions(activeViewData.ItemsType, this.mFile);
                            sorter.Sort(activeViewData);
                            taskList = (System.Collections.ArrayList) activeViewData.AllItemsSorted.Clone();
                            // In highlight mode, every sorted task stays in the view, and the
                            // tasks that FilterList returns get the view's name added to
                            // Highlighted. Otherwise the filtered list becomes
                            // m_allTasksViewsFilter, and the view's name is removed from the
                            // Highlighted list of each task in it.
                            if (activeViewData.Highlight)
                            {
                                System.Collections.ArrayList highlightedTasks = activeViewData.Filter.FilterList(taskList, activeViewData.Highlight, activeViewData.Name);
                                activeViewData.m_allTasksViewsFilter = taskList;
                                activeViewData.AllItems = taskList;
                                foreach (Task highlightedTask in highlightedTasks)
                                {
                                    highlightedTask.Highlighted.Add(activeViewData.Name);
                                }
                            }
                            else
                            {
                                activeViewData.m_allTasksViewsFilter = activeViewData.Filter.FilterList(taskList, activeViewData.Highlight, activeViewData.Name);
                                activeViewData.AllItems = taskList;
                                foreach (Task filteredTask in activeViewData.m_allTasksViewsFilter)
                                {
                                    filteredTask.Highlighted.Remove(activeViewData.Name);
                                }
                            }
                            // A separate copy of the filtered list, so later changes to it leave
                            // m_allTasksViewsFilter as it is.
                            activeViewData.m_allTasksViewsSortFilterAutoFilter = (System.Collections.ArrayList) activeViewData.m_allTasksViewsFilter.Clone();
                        }
                        else
                        {
                            // Resources are sorted from the lists already set on the view, because
                            // on a later open they are not copied from the file again.
                            SortFunctions sorter = new SortFunctions(activeViewData.ItemsType, this.mFile);
                            sorter.Sort(activeViewData);
                            System.Collections.ArrayList sortedResources = (System.Collections.ArrayList) activeViewData.AllItemsSorted.Clone();
                            if (activeViewData.Highlight)
                            {
                                // In highlight mode, AllResources keeps every sorted resource, and
                                // the FilterList matches are marked with the view's name.
                                activeViewData.m_allResourcesViewsSortFilter = activeViewData.Filter.FilterList(sortedResources, activeViewData.Highlight, activeViewData.Name);
                                System.Collections.ArrayList highlightedResources = activeViewData.m_allResourcesViewsSortFilter;
                                activeViewData.AllResources = sortedResources;
                                activeViewData.AllItems = sortedResources;
                                foreach (Resource highlightedResource in highlightedResources)
                                {
                                    highlightedResource.Highlighted.Add(activeViewData.Name);
                                }
                            }
                            else
                            {
                                // Without highlighting, AllResources shrinks to the filtered list,
                                // while AllItems still holds every sorted resource. Only entries
                                // that are Resource objects have the view's name removed from
                                // Highlighted.
                                activeViewData.m_allResourcesViewsSortFilter = activeViewData.Filter.FilterList(sortedResources, activeViewData.Highlight, activeViewData.Name);
                                activeViewData.AllResources = activeViewData.m_allResourcesViewsSortFilter;
                                activeViewData.AllItems = sortedResources;
                                foreach (object item in activeViewData.AllResources)
                                {
                                    if (item is Resource)
                                    {
                                        Resource filteredResource = (Resource) item;
                                        filteredResource.Highlighted.Remove(activeViewData.Name);
                                    }
                                }
                            }
                        }
                    }
                }
                // A view that should show a table but has none, and is not a fixed view, alerts
                // the localized table-deleted text and reopens the last view. Any other request
                // opens this view. Both scripts share the "Postback" key, so only one of them is
                // registered.
                if ((this.HasTable && (activeViewData.Table == null)) && !this.CView.IsFixedView)
                {
                    this.mError = this.lang.ValueForKeyJS("kTable_Deleted");
                    // The $TABLE$ placeholder in the localized text is replaced with an empty
                    // string, so the alert names no table.
                    this.mError = this.mError.Replace("$TABLE$", string.Empty);
                    this.Page.RegisterStartupScript("Postback",
                                                    "<SCRIPT LANGUAGE=\"JavaScript\">alert('" + this.mError +
                                                    "'); _OpenLastView();</Script>");
                }
                else
                {
                    this.Page.RegisterStartupScript("Postback", "<SCRIPT LANGUAGE=\"JavaScript\">_Open();</Script>");
                }
            }
        }

        /// <summary>
        /// Runs InitializeComponent before the base Page initialization, as the page designer
        /// expects.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Reads the named appSettings entry and returns the string "0" when it equals "false" in
        /// any letter case. Any other value returns the string "null".
        /// </summary>
        protected string GetState(string _key)
        {
            string setting = ConfigurationSettings.AppSettings[_key];
            return ((setting.ToLower() == "false") ? "0" : "null");
        }
    }
}
