/*
 * Keeps the main form's menus, toolbar buttons, shortcut list and status bar in step with whether
 * a project file is open and what the active view can do. SetMenuToolbarState switches the broad
 * set of file-dependent commands together and rebuilds the View menu and the shortcut list. It
 * builds them either from language defaults with every entry disabled, or from the open file's
 * views with the active one checked. SetMenuToolbarView then sets each command from the active
 * view's own capabilities and refills the filter, group, sort and table menus and their combo
 * boxes. Load progress passes from mFile_LoadProgressChanged through UpdateStatus into
 * m_LoadProgress, which statusBar_DrawItem reads to paint a percentage bar.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.HPV_Solo.Utils;
using TD.SandBar;

namespace Velvario.HPV_Solo
{
    public partial class MainSolo : System.Windows.Forms.Form
    {
        #region Set Menu and Toolbar
        /// <summary>
        /// Enables or disables the file-dependent commands as a block and rebuilds the View menu
        /// and the shortcut list. A request for true is turned into false while mppIsOpen is false.
        /// Any exception inside is caught and reported through ErrorHandler, so it does not reach
        /// the caller.
        /// </summary>
        public void SetMenuToolbarState(bool state)
        {
            try
            {
                // Nothing can be enabled without an open file
                if (state && !mppIsOpen)
                {
                    state = false;
                }

                // Walks the View menu from the top and stops right after menuViewMoreViews, so the
                // per-view entries and that item take the new state while items after it are left
                // alone.
                foreach (MenuButtonItem submenu in menuView.Items)
                {
                    submenu.Enabled = state;
                    if (submenu == this.menuViewMoreViews) break;
                }

                this.menuFilePrint.Enabled = state;
                this.menuFilePageSetup.Enabled = state;
                this.menuFilePrintPreview.Enabled = state;
                this.toolBarPageSetup.Enabled = state;
                this.toolBarPrint.Enabled = state;
                this.toolBarPrintPreview.Enabled = state;

                this.menuFileProperties.Enabled = state;
                this.menuProjectProjectInformation.Enabled = state;
                this.menuFileClose.Enabled = state;

                this.menuViewHeader.Enabled = state;
                this.menuViewReports.Enabled = state;
                this.menuToolsExternalLinks.Enabled = state;

                this.menuSplit.Enabled = state;


                // Find needs state true, a non-null active view and CanFind; the toolbar button
                // then copies the menu item.
                this.menuEditFind.Enabled = (state ? (activeView != null ? activeView.CanFind : false) : state);
                this.toolBarFind.Enabled = this.menuEditFind.Enabled;

                // The filter command and its toolbar button follow only the active view's
                // CanFilter, not state; Copy below works the same way.
                this.menuProjectFiltered.Enabled = (activeView != null && activeView.CanFilter);
                this.toolBarFilter.Enabled = this.menuProjectFiltered.Enabled;

                // Export, task information and task notes take state only when the active view
                // supports them, and are off when it does not or when there is no active view.
                this.menuFileExport.Enabled = (activeView != null && activeView.CanExport ? state : false);

                this.menuEditCopy.Enabled = (activeView != null && activeView.CanCopy);
                this.menuProjectTaskInformation.Enabled = (activeView != null && activeView.CanViewTaskInformation ? state : false);
                this.menuProjectTaskNotes.Enabled = (activeView != null && activeView.CanViewTaskNotes ? state : false);

                // The filter and group-by combo boxes follow state directly; SetMenuToolbarView
                // narrows them later by view capability.
                this.cboFilters.Enabled = state;

                // Project - Group by.... 
                this.menuProjectGroup.Enabled = state;
                this.comboBoxGroupBy.Enabled = state;

                // Recomputes the print group set above: it keeps state only when a file is open
                // and the view can print. Because && short-circuits, activeView is not read when
                // mppIsOpen is false.
                this.menuFilePrint.Enabled = this.menuFilePageSetup.Enabled =
                    this.menuFilePrintPreview.Enabled = (mppIsOpen && activeView.CanPrint ? state : false);
                this.toolBarPageSetup.Enabled = this.toolBarPrint.Enabled =
                    this.toolBarPrintPreview.Enabled = (mppIsOpen && activeView.CanPrint ? state : false);

                // Disabled path: switches off the format and zoom commands and, when a language is
                // set, rebuilds the View menu from that language's default views so the entries
                // are visible but cannot be used.
                if (!state)
                {
                    this.menuFormatTimescale.Enabled = state;
                    this.menuFormatLayout.Enabled = state;
                    this.toolBarZoomIn.Enabled = state;
                    this.toolBarZoomOut.Enabled = state;

                    this.menuViewZoom.Enabled = state;

                    // Detaching the context menu means the shortcut list offers no view switching
                    // while the commands are disabled.
                    this.listViewShortcuts.ContextMenu = null;

                    // build menu
                    if (mLanguage != string.Empty)
                    {
                        // Defaults supplies the view definitions for mLanguage, standing in for
                        // the file's own views here.
                        Defaults _Defaults = new Defaults(mLanguage);

                        ArrayList tableOrd = new ArrayList();
                        ArrayList tableResOrd = new ArrayList();

                        // Splits menu-visible views into task views (tableOrd) and views of every
                        // other item type (tableResOrd). Each list is sorted by name, so the menu
                        // shows task views alphabetically, then the rest alphabetically.
                        foreach (ViewData vd in _Defaults.Views.Values)
                        {
                            if (vd.ShowInMenu)
                            {
                                if (vd.ItemsType == ClassType.Task)
                                {
                                    tableOrd.Add(vd.Name);
                                }
                                else
                                {
                                    tableResOrd.Add(vd.Name);
                                }
                            }
                        }
                        tableOrd.Sort();
                        tableResOrd.Sort();

                        ArrayList subMenuItems = new ArrayList();

                        foreach (string view in tableOrd)
                        {
                            MenuButtonItem submenu = new MenuButtonItem(view, new EventHandler(menuViewViewName_Click));
                            // Every entry built on this path starts disabled.
                            submenu.Enabled = false;
                            subMenuItems.Add(submenu);
                        }

                        foreach (string view in tableResOrd)
                        {
                            MenuButtonItem submenu = new MenuButtonItem(view, new EventHandler(menuViewViewName_Click));
                            // True only for the first non-task entry, because at that moment
                            // exactly the task entries have been added; that entry gets a
                            // separator above it. With three task views, the fourth item begins
                            // the new group.
                            if (subMenuItems.Count == tableOrd.Count)
                            {
                                submenu.BeginGroup = true;
                            }
                            submenu.Enabled = false;
                            subMenuItems.Add(submenu);
                        }


                        // Removes every item ahead of menuViewMoreViews, leaving it and anything
                        // after it in place; the new entries are then inserted from index 0 in
                        // list order, so they end up above it.
                        while (this.menuView.Items.Count > 0 && this.menuView.Items[0] != this.menuViewMoreViews)
                            menuView.Items.RemoveAt(0);

                        // Puts a separator between the rebuilt view entries and More Views.
                        this.menuViewMoreViews.BeginGroup = true;

                        int insertIndex = 0;
                        foreach (MenuButtonItem mi in subMenuItems)
                        {
                            this.menuView.Items.Insert(insertIndex++, mi);
                        }

                        // build shortcuts
                        ListViewItem listViewItem = this.listViewShortcuts.Items[this.listViewShortcuts.Items.Count - 1];

                        // The current last shortcut item is both the template cloned for new
                        // shortcuts and the More Views entry appended again at the end, so the
                        // list must hold at least one item.
                        ArrayList shortcuts = new ArrayList();
                        ListViewItem newItem = (ListViewItem)listViewItem.Clone();
                        // keyCount walks menuView.Items in the same order the entries were
                        // inserted, so each shortcut's Tag is its matching View menu item. With
                        // two task views and one other view, the shortcuts tag items 0, 1 and 2,
                        // and the More Views shortcut comes last.
                        int keyCount = 0;
                        foreach (string view in tableOrd)
                        {
                            ViewData vd = _Defaults.Views[view];

                            ListViewItem item = (ListViewItem)newItem.Clone();
                            item.Text = vd.Name;
                            // The image is picked by the numeric value of the view's ScreenType.
                            item.ImageIndex = (int)(vd.ScreenType);
                            item.Tag = this.menuView.Items[keyCount];
                            keyCount++;

                            shortcuts.Add(item);
                        }
                        foreach (string view in tableResOrd)
                        {
                            ViewData vd = _Defaults.Views[view];

                            ListViewItem item = (ListViewItem)newItem.Clone();
                            item.Text = vd.Name;
                            item.ImageIndex = (int)(vd.ScreenType);
                            item.Tag = this.menuView.Items[keyCount];
                            keyCount++;

                            shortcuts.Add(item);
                        }

                        // Add MoreViews Item
                        shortcuts.Add(listViewItem);

                        // update the listview for shortcuts
                        this.listViewShortcuts.Items.Clear();
                        foreach (ListViewItem item in shortcuts)
                        {
                            this.listViewShortcuts.Items.Add(item);
                        }
                        // After the list is cleared and refilled in the order task views, other
                        // views, More Views, its start position goes back to the first item and it
                        // is repainted.
                        this.listViewShortcuts.ListViewItemStart = 0;
                        this.listViewShortcuts.Invalidate();
                    }
                }
                else
                {
                    // Enabled path: rebuilds from the open file's own views; if mFile is null, the
                    // menu and shortcuts keep their previous contents.
                    if (mFile != null)
                    {
                        // View menu
                        ArrayList tableOrd = new ArrayList();
                        ArrayList tableResOrd = new ArrayList();

                        foreach (ViewData vd in mFile.Views.Values)
                        {
                            if (vd.ShowInMenu)
                            {
                                if (vd.ItemsType == ClassType.Task)
                                {
                                    tableOrd.Add(vd.Name);
                                }
                                else
                                {
                                    tableResOrd.Add(vd.Name);
                                }
                            }
                        }
                        tableOrd.Sort();
                        tableResOrd.Sort();

                        ArrayList subMenuItems = new ArrayList();

                        foreach (string view in tableOrd)
                        {
                            MenuButtonItem submenu = new MenuButtonItem(view, new EventHandler(menuViewViewName_Click));
                            // Checks the entry whose name equals the active view's current view;
                            // the check is skipped while the active view has no view.
                            if (activeView.View != null && activeView.View.Name == view)
                            {
                                submenu.Checked = true;
                            }
                            subMenuItems.Add(submenu);
                        }

                        foreach (string view in tableResOrd)
                        {
                            MenuButtonItem submenu = new MenuButtonItem(view, new EventHandler(menuViewViewName_Click));
                            if (subMenuItems.Count == tableOrd.Count)
                            {
                                submenu.BeginGroup = true;
                            }
                            if (activeView.View != null && activeView.View.Name == view)
                            {
                                submenu.Checked = true;
                            }
                            subMenuItems.Add(submenu);
                        }


                        // Same trim-and-insert as the disabled path, so the order rules and the
                        // separator before More Views are identical.
                        while (this.menuView.Items.Count > 0 && this.menuView.Items[0] != this.menuViewMoreViews)
                            menuView.Items.RemoveAt(0);

                        this.menuViewMoreViews.BeginGroup = true;

                        int insertIndex = 0;
                        foreach (MenuButtonItem mi in subMenuItems)
                        {
                            this.menuView.Items.Insert(insertIndex++, mi);
                        }

                        // shortcuts context menu
                        this.contextMenuShortcuts.MenuItems.Clear();
                        // Refills the shortcut context menu with one entry per View menu item, up
                        // to and including the one whose text matches More Views. Each entry is a
                        // new MenuItem made from the text and wired to the same
                        // menuViewViewName_Click handler.
                        foreach (MenuButtonItem mi in menuView.Items)
                        {
                            this.contextMenuShortcuts.MenuItems.Add(mi.Text, new EventHandler(menuViewViewName_Click));

                            if (mi.Text == this.menuViewMoreViews.Text)
                                break;
                        }

                        // Reattaches the context menu that the disabled path removes.
                        this.listViewShortcuts.ContextMenu = this.contextMenuShortcuts;

                        // build shortcuts
                        ListViewItem listViewItem = this.listViewShortcuts.Items[this.listViewShortcuts.Items.Count - 1];

                        // Shortcut items are built exactly as in the disabled path, now from
                        // mFile.Views, with the same Tag pairing to View menu items.
                        ArrayList shortcuts = new ArrayList();
                        ListViewItem newItem = (ListViewItem)listViewItem.Clone();
                        int keyCount = 0;
                        foreach (string view in tableOrd)
                        {
                            ViewData vd = mFile.Views[view];

                            ListViewItem item = (ListViewItem)newItem.Clone();
                            item.Text = vd.Name;
                            item.ImageIndex = (int)(vd.ScreenType);
                            item.Tag = this.menuView.Items[keyCount];
                            keyCount++;

                            shortcuts.Add(item);
                        }
                        foreach (string view in tableResOrd)
                        {
                            ViewData vd = mFile.Views[view];

                            ListViewItem item = (ListViewItem)newItem.Clone();
                            item.Text = vd.Name;
                            item.ImageIndex = (int)(vd.ScreenType);
                            item.Tag = this.menuView.Items[keyCount];
                            keyCount++;

                            shortcuts.Add(item);
                        }

                        // Add MoreViews Item
                        shortcuts.Add(listViewItem);

                        // update the listview for shortcuts
                        this.listViewShortcuts.Items.Clear();
                        foreach (ListViewItem item in shortcuts)
                        {
                            this.listViewShortcuts.Items.Add(item);
                        }
                        this.listViewShortcuts.ListViewItemStart = 0;
                        this.listViewShortcuts.Invalidate();

                    }
                }
            }
            catch (Exception e)
            {
                // Reports with the class and method name; settings applied before the exception
                // stay in effect.
                Velvario.HPV_Solo.Utils.ErrorHandler.ShowError("MainSolo", "SetMenuToolbarState", e);
            }
        }

        /// <summary>
        /// Sets each command from the active view's individual capabilities; most conditions start
        /// with mppIsOpen, so the view's flags are read only with a file open. The zoom branch
        /// reads activeView.IsLower without that guard, so activeView must be set whenever this
        /// runs. There is no try/catch here, so exceptions go to the caller.
        /// </summary>
        private void SetMenuToolbarView()
        {
            // Project - Outline...
            this.menuProjectOutlineHideSub.Enabled = (mppIsOpen && activeView.CanCollapse ? true : false);
            this.toolBarCollapse.Enabled = (mppIsOpen && activeView.CanCollapse ? true : false);
            this.menuProjectOutlineShowSub.Enabled = (mppIsOpen && activeView.CanExpand ? true : false);
            this.toolBarExpand.Enabled = (mppIsOpen && activeView.CanExpand ? true : false);
            this.toolBarLevel.Enabled = (mppIsOpen && activeView.CanExpand ? true : false);

            this.menuProjectOutline.Enabled = (mppIsOpen && activeView.CanExpand ? true : false);
            this.menuProjectOutline1.Enabled = (mppIsOpen && activeView.CanExpand ? true : false);
            // Project - FormatMenu
            this.menuFormatTimescale.Enabled = (mppIsOpen && activeView.HasTimescale && activeView.CanShowTimescaleDialog ? true : false);
            this.menuFormatLayout.Enabled = (mppIsOpen && activeView.HasLayout ? true : false);
            this.menuFormatGridlines.Enabled = (mppIsOpen && activeView.HasGridlines ? true : false);
            // Project - ZoomMenu
            if (activeView.IsLower)
            {
                if (activeView.HasZoom)
                {
                    // When the lower pane is active, zoom is offered only if the upper view has no
                    // zoom, or has zoom but no timescale. When the upper view has both, zoom in,
                    // zoom out and the zoom menu are disabled.
                    if (!upperView.HasZoom || (upperView.HasZoom && !upperView.HasTimescale))
                    {
                        this.toolBarZoomIn.Enabled = (mppIsOpen && activeView.CanZoomIn ? true : false);
                        this.toolBarZoomOut.Enabled = (mppIsOpen && activeView.CanZoomOut ? true : false);

                        this.menuViewZoom.Enabled = (mppIsOpen && activeView.HasZoom ? true : false);
                    }
                    else
                    {
                        this.toolBarZoomIn.Enabled = false;
                        this.toolBarZoomOut.Enabled = false;

                        this.menuViewZoom.Enabled = false;
                    }
                }
                else
                {
                    this.toolBarZoomIn.Enabled = false;
                    this.toolBarZoomOut.Enabled = false;

                    this.menuViewZoom.Enabled = false;
                }
            }
            else
            {
                // Upper pane active: zoom follows the view's own CanZoomIn, CanZoomOut and
                // HasZoom.
                this.toolBarZoomIn.Enabled = (mppIsOpen && activeView.CanZoomIn ? true : false);
                this.toolBarZoomOut.Enabled = (mppIsOpen && activeView.CanZoomOut ? true : false);

                this.menuViewZoom.Enabled = (mppIsOpen && activeView.HasZoom ? true : false);
            }

            // Edit - InsertMenu
            this.menuInsertColumn.Enabled = (mppIsOpen && activeView.CanInsert ? true : false);

            // Edit - Find Menu
            this.menuEditFind.Enabled = (mppIsOpen && activeView.CanFind ? true : false);
            this.toolBarFind.Enabled = this.menuEditFind.Enabled;

            // File - Print Menu
            bool printContol = (mppIsOpen && activeView.CanPrint ? true : false);
            // One computed flag drives all six print controls, menu and toolbar alike.
            this.menuFilePageSetup.Enabled = this.menuFilePrint.Enabled = this.menuFilePrintPreview.Enabled = printContol;
            this.toolBarPageSetup.Enabled = this.toolBarPrint.Enabled = this.toolBarPrintPreview.Enabled = printContol;

            // Edit - Select All
            this.menuEditSelectAll.Enabled = (mppIsOpen && activeView.CanSelectAll ? true : false);

            // Project - FilterMenu
            this.menuProjectFiltered.Enabled = (mppIsOpen && activeView.CanFilter && !activeView.IsLower ? true : false);
            // The filter button and combo copy menuProjectFiltered, which also requires the upper
            // pane.
            this.toolBarFilter.Enabled = this.menuProjectFiltered.Enabled;
            this.cboFilters.Enabled = this.menuProjectFiltered.Enabled;
            // The filter lists are rebuilt only when filtering applies; otherwise the previous
            // items stay in the now disabled controls.
            if (mppIsOpen && activeView.CanFilter && !activeView.IsLower)
            {
                ArrayList submenunames = new ArrayList();
                ArrayList allnames = new ArrayList();


                Filter nofilter = null;

                this.menuProjectFiltered.Items.Clear();

                this.cboFilters.Items.Clear();

                // Keeps filters whose Type matches the active view's item type: all go to the
                // combo, and those with ShowInMenu also go to the menu.
                foreach (Filter f in mFile.Filters)
                {
                    if (f.Type == activeView.View.ItemsType)
                    {
                        allnames.Add(f.Name);

                        if (f.ShowInMenu)
                            submenunames.Add(f.Name);

                        // A filter with no rows is the no-filter choice. The last such filter with
                        // a non-negative ID wins. A negative-ID one is kept only when no
                        // non-negative one exists, and then it is the first one met.
                        if (f.Rows.Count == 0)
                        {
                            if (f.ID >= 0)
                                nofilter = f;
                            else if (nofilter == null)
                                nofilter = f;
                        }
                    }
                }

                // Moves the no-filter entry to the top and sorts the rest: Late, Critical and a
                // row-less No Filter become No Filter, Critical, Late. nofilter is dereferenced
                // here, so at least one row-less filter of the view's type must exist.
                allnames.Remove(nofilter.Name);
                allnames.Sort();
                allnames.Insert(0, nofilter.Name);

                // The menu list is only sorted, so a no-filter entry with ShowInMenu set appears
                // in its alphabetical place.
                submenunames.Sort();

                foreach (string s in submenunames)
                {
                    this.menuProjectFiltered.Items.Add(s, new EventHandler(menuProjectFilter_Filter));
                }

                // More and AutoFilter are appended after the named filters each time, because
                // Items.Clear removed them above.
                this.menuProjectFiltered.Items.Add(this.menuProjectFilteredMore);
                this.menuProjectFiltered.Items.Add(this.menuProjectAutoFilter);

                foreach (string s in allnames)
                {
                    this.cboFilters.Items.Add(s);
                }

                // The flag is false only while the combo is set from code to the view's current
                // filter name.
                this.cboFilters_SelectedValueChanged_Allowed = false;
                this.cboFilters.ComboBox.SelectedItem = activeView.View.Filter.Name;
                this.cboFilters_SelectedValueChanged_Allowed = true;
            }

            // AutoFilter also requires the upper pane.
            this.menuProjectAutoFilter.Enabled = (mppIsOpen && activeView.CanAutoFilter && !activeView.IsLower ? true : false);
            this.toolBarAutoFilter.Enabled = (mppIsOpen && activeView.CanAutoFilter && !activeView.IsLower ? true : false);

            // AutoFilter shows checked only when the file's auto filter is active and its toolbar
            // button was just enabled.
            this.menuProjectAutoFilter.Checked = (mppIsOpen && mFile.AutoFilterActive && this.toolBarAutoFilter.Enabled ? true : false);

            // Project - GroupMenu
            this.menuProjectGroup.Enabled = (mppIsOpen && activeView.CanGroup && !activeView.IsLower ? true : false);
            this.comboBoxGroupBy.Enabled = this.menuProjectGroup.Enabled;
            if (mppIsOpen && activeView.CanGroup && !activeView.IsLower)
            {
                ArrayList submenunames = new ArrayList();
                ArrayList allnames = new ArrayList();

                Group nogroup = null;

                this.menuProjectGroup.Items.Clear();

                this.comboBoxGroupBy.Items.Clear();

                // Groups are collected like filters, with the same rule for picking the row-less
                // no-group entry.
                foreach (Group g in mFile.Groups)
                {
                    if (g.Type == activeView.View.ItemsType)
                    {
                        allnames.Add(g.Name);

                        if (g.ShowInMenu)
                            submenunames.Add(g.Name);

                        if (g.Rows.Count == 0)
                        {
                            if (g.ID >= 0)
                                nogroup = g;
                            else if (nogroup == null)
                                nogroup = g;
                        }
                    }
                }

                allnames.Remove(nogroup.Name);
                allnames.Sort();
                allnames.Insert(0, nogroup.Name);

                // The no-group entry is also forced to the top of the menu: Remove does nothing
                // when it was absent for lack of ShowInMenu, and Insert adds it either way.
                submenunames.Remove(nogroup.Name);
                submenunames.Sort();
                submenunames.Insert(0, nogroup.Name);


                foreach (string s in submenunames)
                {
                    this.menuProjectGroup.Items.Add(s, new EventHandler(menuProjectGroup_Group));
                }

                this.menuProjectGroup.Items.Add(this.menuProjectGroupMore);

                foreach (string s in allnames)
                {
                    this.comboBoxGroupBy.Items.Add(s);
                }

                this.comboBoxGroupBy_SelectedValueChanged_Allowed = false;
                this.comboBoxGroupBy.ComboBox.SelectedItem = activeView.View.Group.Name;
                this.comboBoxGroupBy_SelectedValueChanged_Allowed = true;
            }

            // Edit - Copy
            this.menuEditCopy.Enabled = (mppIsOpen && activeView != null && activeView.CanCopy);

            // Project - SortMenu
            this.menuProjectSort.Enabled = (mppIsOpen && activeView.HasSort);
            // The sort button follows the sort menu's HasSort condition.
            this.toolBarSort.Enabled = (mppIsOpen && activeView.HasSort);
            // The sort menu is emptied on every call and refilled only when the view has sort.
            // Task views get the five task sort items and other views the three resource sort
            // items.
            this.menuProjectSort.Items.Clear();
            if (activeView.HasSort && mppIsOpen)
            {
                if (activeView.View.ItemsType == ClassType.Task)
                {
                    this.menuProjectSort.Items.Add(this.menuProjectSortTStart);
                    this.menuProjectSort.Items.Add(this.menuProjectSortTFinish);
                    this.menuProjectSort.Items.Add(this.menuProjectSortTPriority);
                    this.menuProjectSort.Items.Add(this.menuProjectSortTCost);
                    this.menuProjectSort.Items.Add(this.menuProjectSortTID);
                }
                else
                {
                    this.menuProjectSort.Items.Add(this.menuProjectSortRCost);
                    this.menuProjectSort.Items.Add(this.menuProjectSortRName);
                    this.menuProjectSort.Items.Add(this.menuProjectSortRID);
                }

                // Sort By always comes last, behind a separator.
                this.menuProjectSortSortBy.BeginGroup = true;
                this.menuProjectSort.Items.Add(this.menuProjectSortSortBy);
            }

            // Project - FileMenu/Export
            this.menuFileExport.Enabled = (mppIsOpen && activeView != null && activeView.CanExport ? true : false);

            // Edit - Table Menu
            this.menuViewTable.Enabled = (mppIsOpen && activeView.CanChangeTable);
            if (mppIsOpen && activeView.CanChangeTable)
            {
                // The caption is the m_Table prefix followed by the current table's name.
                this.menuViewTable.Text = m_Table + activeView.View.TableName;

                ArrayList names = new ArrayList();

                // Lists only tables whose ResourceFlag matches the view's type (true for resource
                // views) and that have ShowInMenu, sorted by name, with the current table checked.
                bool isRes = (activeView.View.ItemsType == ClassType.Resource);

                this.menuViewTable.Items.Clear();

                foreach (Velvario.ZENBETRO.Mpp.Table tbl in mFile.Tables)
                {
                    if (tbl.ResourceFlag == isRes && tbl.ShowInMenu)
                    {
                        names.Add(tbl.Name);
                    }
                }

                names.Sort();

                foreach (string s in names)
                {
                    // Items.Add returns the new item's index, used to fetch the item and set its
                    // check mark.
                    int t = this.menuViewTable.Items.Add(s, new EventHandler(menuViewTablesTable_Click));
                    MenuButtonItem menuItem = this.menuViewTable.Items[t];
                    if (activeView.View.TableName == s)
                    {
                        menuItem.Checked = true;
                    }
                }

                // More Tables is appended after the named tables, since the clear above removed
                // it.
                this.menuViewTable.Items.Add(this.menuViewTablesMore);
            }

            // Edit - Go to Task
            this.toolBarGoToTask.Enabled = (mppIsOpen && activeView != null && activeView.CanGoToTask);

            // Tools - Options 
            this.menuToolsOptions.Enabled = true;

            // Task information and notes captions switch between task and resource wording from
            // Lang. With no file or view they return to the task wording and are disabled.
            if (mppIsOpen && activeView != null)
            {
                if (activeView.View.ItemsType == ClassType.Task)
                {
                    this.menuProjectTaskInformation.Text = Lang.ValueForKey("kProject_TaskInfo");
                    this.menuProjectTaskNotes.Text = Lang.ValueForKey("kProject_TaskNotes");
                }
                else
                {
                    this.menuProjectTaskInformation.Text = Lang.ValueForKey("kProject_ResInfo");
                    this.menuProjectTaskNotes.Text = Lang.ValueForKey("kProject_ResNotes");
                }

                this.menuProjectTaskInformation.Enabled = activeView.CanViewTaskInformation;
                this.menuProjectTaskNotes.Enabled = activeView.CanViewTaskNotes;

            }
            else
            {
                this.menuProjectTaskInformation.Text = Lang.ValueForKey("kProject_TaskInfo");
                this.menuProjectTaskNotes.Text = Lang.ValueForKey("kProject_TaskNotes");
                this.menuProjectTaskInformation.Enabled = false;
                this.menuProjectTaskNotes.Enabled = false;
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// Forwards load progress from mFile to the status bar with the default messages.
        /// </summary>
        private void mFile_LoadProgressChanged(int _NewValue)
        {
            UpdateStatus(_NewValue);
        }

        /// <summary>
        /// Uses an empty in-progress message and a fixed completion message.
        /// </summary>
        public void UpdateStatus(int _NewValue)
        {
            UpdateStatus(_NewValue, "", "File Succesfully Loaded.");
        }

        /// <summary>
        /// Exactly 100 ends the load: progress resets to 0, which stops the bar from being drawn,
        /// and the final message shows. Any other value, 0 included, is stored and shows the
        /// current message.
        /// </summary>
        public void UpdateStatus(int _NewValue, string _CurrentMessage, string _FinalMessage)
        {
            if (_NewValue == 100)
            {
                m_LoadProgress = 0;
                this.sbpInfo.Text = _FinalMessage;
            }
            else
            {
                m_LoadProgress = _NewValue;
                this.sbpInfo.Text = _CurrentMessage;
            }

            // Invalidate queues an owner-drawn repaint, and DoEvents pumps pending messages,
            // including that paint, before returning.
            this.statusBar.Invalidate();

            System.Windows.Forms.Application.DoEvents();
        }

        private void statusBar_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
        {
            // Owner-draws the status bar panel; nothing is painted while m_LoadProgress is 0 or
            // less.
            Graphics G = sbdevent.Graphics;
            Rectangle R = sbdevent.Bounds;

            if (m_LoadProgress > 0)
            {
                // The bar colour is the control-dark system colour lightened by 0.15.
                Color color = XPTheme.SystemColors_ControlDark;
                color = XPTheme.LighterColor(color, 0.15f);
                Brush brush = new SolidBrush(color);

                // Fills from the left a share of the panel width equal to the percentage, with
                // integer division: a 200-pixel panel at 37 % gets a 74-pixel bar.
                Rectangle statusRect = new Rectangle(R.X, R.Y, (R.Width * m_LoadProgress) / 100, R.Height);
                G.FillRectangle(brush, statusRect);

                Font font = new Font("Arial", 8.25f, FontStyle.Bold);
                string progressString = m_LoadProgress.ToString() + " %";
                int width = (int)G.MeasureString(progressString, font).Width;
                // Centres the text horizontally in the panel; the vertical position is a fixed 5
                // pixels and does not depend on R.Y.
                int textX = (R.Width - width) / 2 + R.X;
                int textY = 5;

                // Above 50 % the bar reaches past the panel's centre, under the centred text, so
                // white text is used; at or below 50 % black text sits on the unfilled part.
                if (m_LoadProgress > 50)
                {
                    G.DrawString(progressString, font, Brushes.White, textX, textY);
                }
                else
                {
                    G.DrawString(progressString, font, Brushes.Black, textX, textY);
                }
            }
        }
        #endregion
    }
}
