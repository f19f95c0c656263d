/*
 * Handles the main window's menu commands for a loaded project, sharing the form's state: mFile
 * (the open project), mppIsOpen, activeView, upperView, m_Reports and recFiles. Most edit, format
 * and sort commands pass straight to activeView. Commands that change the table, options or
 * outline refill a view with Fill or with CreateItemsListForLowerView, and then call
 * ActionsAfterActivated. ConstructRecent lays out the recent-file entries right after the Export
 * item, and recentFile_Clicked relies on that layout to turn a clicked entry back into an index
 * into recFiles.items. Closing a file puts in a fresh, empty Gantt chart before the project is
 * disposed.
 */
namespace Velvario.HPV_Solo
{
    using Forms;
    using PrintEngine;
    using License;
    using Print;
    using HReports;
    using Velvario.HPV_Solo.Screens.Gantt_Chart;
    using Utils;
    using Velvario.ZENBETRO.Mpp;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;
    using TD.SandBar;

    public partial class MainSolo : Form
    {
        private void InitMenus()
        {
        }

        /// <summary>
        /// Rebuilds the tail of the File menu. Every item after Export is removed, Exit included;
        /// then one numbered entry is added for each recent path, and Exit is added back last. Any
        /// exception goes to ErrorHandler and can leave the menu only partly rebuilt.
        /// </summary>
        public void ConstructRecent()
        {
            try
            {
                System.EventHandler handler = new System.EventHandler(recentFile_Clicked);
                int index = menuFile.Items.IndexOf(menuFileExport);
                // The loop has no increment because RemoveAt shifts the following items down, so
                // slot i always holds the next item to drop. It ends when Count reaches i. If
                // Export is not found, IndexOf returns -1 and the whole menu is cleared.
                for (int i = index + 1; i < menuFile.Items.Count; )
                {
                    menuFile.Items.RemoveAt(i);
                }
                int count = menuFile.Items.Count;
                
                // This keeps only the first character of the application path, which is the drive
                // letter for a local path. Recent paths on the same drive are then shown without
                // their drive prefix; paths without a drive (such as "/home/a.mpp") are shown whole.
                string appPath = Global.GetAppPath().Substring(0, 1);
                // The counter starts at 1 because it serves both as the digit shown in the item
                // text and as one more than the recFiles.items index.
                for (int i = 1; i <= recFiles.items.Count; i++)
                {
                    MenuButtonItem menuItem;
                    string path = (string) recFiles.items[i - 1];
                    // For example, with the application at "C:\Prog", the recent path
                    // "C:\Work\plan.mpp" is shown as "\Work\plan.mpp", while "D:\x.mpp" is shown
                    // unchanged.
                    if (path.Length > 1 && path[1] == ':' && path.Substring(0, 1).CompareTo(appPath) == 0)
                    {
                        path = path.Substring(2);
                    }
                    // Long paths are cut to 64 characters. The text up to and including the first
                    // backslash is kept, then "...", then as much of the end as fits. For an
                    // 80-character "\Work\..." path, pos is 1, so the result is "\" plus "..."
                    // plus the last 60 characters. With no backslash, pos is 0, giving "..." plus
                    // the last 61 characters.
                    if (path.Length > 64)
                    {
                        int pos = path.IndexOf("\\") + 1;
                        if (pos >= 0)
                        {
                            path = path.Substring(0, pos) + "..." + path.Substring(path.Length - (64 - pos - 3));
                        }
                    }
                    // The ampersand makes the number the item's keyboard accelerator. Because the
                    // shown text may be shortened, the click handler finds the file by the item's
                    // position rather than by its text.
                    menuItem = new MenuButtonItem("&" + i.ToString() + " " + path, new System.EventHandler(recentFile_Clicked));
                    // Only the first recent entry begins a group, which places a separator between
                    // Export and the recent list.
                    menuItem.BeginGroup = i == 1;
                    menuFile.Items.Add(menuItem);
                }
                
                menuFile.Items.Add(menuFileExit);
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowError(this.Name, "ConstructRecent", ex);
            }
        }

        private void recentFile_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The item right after Export maps to index 0. For example, with Export at
                // position 5 and the clicked item at 7, the index is 7 - (1 + 5) = 1, which opens
                // recFiles.items[1]. This holds only while the menu still has the layout
                // ConstructRecent built from the current recFiles.
                int index = menuFile.Items.IndexOf((MenuButtonItem)sender) - (1 + menuFile.Items.IndexOf(menuFileExport));
                FileOpen((string)recFiles.items[index], null);
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowError(this.Name, "recentFile_Clicked", ex);
            }
        }

        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            fileOpen_Click(sender, e);
        }

        private void menuFileOpenProject_Activate(object sender, EventArgs e)
        {
            // The logon dialog is shown only when CentralLogon reports that a logon is needed.
            // Either way it is disposed before continuing.
            CentralLogon sf = new CentralLogon();
            if (sf.LogonNeeded)
            {
                sf.ShowDialog();
            }
            sf.Dispose();
            Application.DoEvents();
            // The central project list opens only when the settings hold a non-empty cookie, so a
            // cancelled or failed logon stops here.
            if (Global.app.AppSettings.CollaborateMPP.mCookie != string.Empty)
            {
                centralOpen_Click(sender, e);
            }
        }

        private void centralOpen_Click(object sender, EventArgs e)
        {
            OpenCentral ps = new OpenCentral();
            // Yes sends the user to the local file dialog instead. OK loads the chosen central
            // project. Any other result does nothing more than dispose the dialog.
            DialogResult ret = ps.ShowDialog();
            if (ret == DialogResult.Yes)
            {
                fileOpen_Click(sender, e);
            }
            else if (ret == DialogResult.OK)
            {
                Application.DoEvents();
                Cursor = Cursors.WaitCursor;
                // The project is built in memory from the central server rather than from a path,
                // with load progress routed to mFile_LoadProgressChanged. Its file name is set to
                // the project's name before it is handed to FileOpen.
                MPPFile mF = new MPPFile("", 0, Lang);
                mF.OptionsViewDate = Global.app.OptionsViewDate;
                mF.LoadProgressChanged += new MPPFile.LoadProgressChangedDelegate(mFile_LoadProgressChanged);
                mF.LoadMSPCentral(AppSettings.CollaborateMPP, ps.ProjectID);
                mF.mFileName = ps.ProjectName;
                FileOpen(mF, "");
            }
            ps.Dispose();
        }

        private void fileOpen_Click(object sender, EventArgs e)
        {
            // Only existing .mpp paths can be confirmed. The chosen path goes to FileOpen as a
            // string, the same route the recent-file entries take.
            OpenFileDialog fdg = new OpenFileDialog();
            fdg.Title = "Open MPP File";
            fdg.Filter = "Project files (*.mpp)|*.mpp";
            fdg.FileName = "";
            fdg.CheckFileExists = true;
            fdg.CheckPathExists = true;
            Application.DoEvents();
            if (fdg.ShowDialog() == DialogResult.OK)
            {
                FileOpen(fdg.FileName, null);
            }
            fdg.Dispose();
        }

        public void menuFileClose_Click(object sender, EventArgs e)
        {
            // Does nothing when no project is loaded. Status progress moves through 10, 30, 60 and
            // 100 as the steps complete.
            if (mFile != null)
            {
                Application.DoEvents();
                UpdateStatus(10, "Closing views", "");
                Cursor = Cursors.WaitCursor;
                DestroyViews();
                UpdateStatus(30, "New view", "");
                if (IsWindowSplit)
                {
                    // A split window is undone through the split toggle handler, called with null
                    // arguments, before the panel is repopulated.
                    menuSplit_Activate(null, null);
                }
                mppIsOpen = false;
                // Both fields point at one new, empty Gantt chart, so any later code that refills
                // either of them works on the single visible control.
                upperView = activeView = new SGanttChart();
                activeView.Dock = DockStyle.Fill;
                upperViewPanel.Controls.Clear();
                upperViewPanel.Controls.Add(activeView);
                activeView.Parent = upperViewPanel;
                activeView.Focus();
                activeView.ActionsAfterActivated();
                UpdateStatus(60, "Closing mpp file", "");
                // The reports object was built from mFile in menuViewReports_Click. It is disposed
                // and nulled before the project is, so the next Reports command builds a new one
                // for the next file.
                if (m_Reports != null)
                {
                    m_Reports.Dispose();
                    m_Reports = null;
                }
                UnassignedRes = null;
                mFile.Dispose();
                mFile = null;
                labelCaption.Text = Lang.ValueForKey("kView_Gantt_Chart");
                foreach (ListViewItem item in listViewShortcuts.Items)
                {
                    item.Selected = false;
                    item.Focused = false;
                }
                // Any error while resetting the filter combo is swallowed so that closing still
                // completes. The combo ends with the single all-tasks entry.
                try
                {
                    cboFilters.ComboBox.Items.Clear();
                    cboFilters.ComboBox.Items.Add(Lang.ValueForKey("kFRMFilter_Filters_AllTasks"));
                }
                catch
                {
                }
                // These run after mppIsOpen is cleared and mFile is nulled, so they see the
                // no-file state.
                SetMenuToolbarState(false);
                SetMenuToolbarView();
                this.Text = "Velvario Project Viewer 2007";
                sbpInfo.Text = "";
                Cursor = Cursors.Default;
                UpdateStatus(100, "", "");
                // Forces a full garbage collection so the project data just released is collected
                // now rather than at some later point.
                GC.Collect();
            }
        }

        private void menuFilePageSetup_Click(object sender, EventArgs e)
        {
            // Page setup first checks for a printer and then for printable data in the active
            // view. It then opens the print dialog with 0 as its second argument, where
            // menuViewHeader_Click passes 2.
            if (!PrinterAvailable)
            {
                MessageBox.Show(this, ErrPrinter, "Velvario Project Viewer 2007", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!activeView.HasPrintData())
            {
                // The resource text holds literal "\n" sequences, and Replace turns them into real
                // line breaks for the message box.
                MessageBox.Show(this, Global.lang.ValueForKey("kFRMMain_MessageNoDataPrint").Replace("\\n", "\n"), "Velvario Project Viewer 2007", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            AdvancedPrintDialog dlg = new AdvancedPrintDialog(SettingType.SingleView, 0, activeView.View, activeView as IPrintable);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        public void menuFilePrintPreview_Click(object sender, EventArgs e)
        {
            // Does nothing when the active view is not IPrintable. The view's stored print
            // settings and the printer error text are passed to PrintUtility.
            if (activeView is IPrintable)
            {
                PrintUtility.CallPrintPreview(this, (IPrintable)activeView, activeView.View.AdvancedPrintSettings, ErrPrinter);
            }
        }

        public void menuFilePrint_Click(object sender, EventArgs e)
        {
            // Takes the same route as print preview but calls CallPrint2.
            if (activeView is IPrintable)
            {
                PrintUtility.CallPrint2(this, (IPrintable)activeView, activeView.View.AdvancedPrintSettings, ErrPrinter);
            }
        }

        private void menuFileProperties_Click(object sender, EventArgs e)
        {
            Properties prDlg = new Properties(mFile);
            prDlg.ShowDialog();
            prDlg.Dispose();
        }

        private void menuFileExport_Click(object sender, EventArgs e)
        {
            activeView.ExportToCSV();
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menuEdit_Popup(object sender, EventArgs e)
        {
            // With no project loaded, the Hide item keeps whatever enabled state it last had.
            // Otherwise it is enabled only while a file is open and the active view allows hiding.
            if (mFile != null)
            {
                menuEditHide.Enabled = mppIsOpen && activeView.CanHide;
            }
        }

        private void menuEditCopy_Click(object sender, EventArgs e)
        {
            // Checks for a null view before asking whether copying is possible.
            if ((activeView != null) && activeView.CanCopy)
            {
                activeView.CopyToClipboard();
            }
        }

        private void menuEditSelectAll_Click(object sender, EventArgs e)
        {
            activeView.SelectAll();
            // A new StringBuilder is made each time so that text from an earlier selection does
            // not build up. idColumn starts at -1 and is passed by ref for WriteInString to use.
            mClipboardString = new StringBuilder();
            int idColumn = -1;
            activeView.WriteInString(ref mClipboardString, ref idColumn);
        }

        private void menuEditHide_Click(object sender, EventArgs e)
        {
            activeView.HideColumn();
        }

        private void menuEditFind_Click(object sender, EventArgs e)
        {
            try
            {
                FindTask dlg = new FindTask(activeView);
                dlg.Owner = this;
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowError(this.Name, "menuEditFind_Click", ex);
            }
        }

        private void menuView_Popup(object sender, EventArgs e)
        {
            if (mFile != null)
            {
                // Checks the entry whose text equals the active view's name. The loop stops after
                // the More Views item, so the entries below it keep their check state.
                foreach (MenuButtonItem menuItem in menuView.Items)
                {
                    menuItem.Checked = menuItem.Text == activeView.View.Name;
                    if (menuItem == menuViewMoreViews)
                    {
                        break;
                    }
                }
            }
        }

        private void menuViewMoreViews_Click(object sender, EventArgs e)
        {
            if (mppIsOpen)
            {
                MoreViews dlg = new MoreViews(mFile, activeView.View.Name);
                // The shortcut list is rebuilt only when the dialog returns something other than
                // OK.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    InitListViewShortcuts();
                }
            }
        }

        private void menuViewReports_Click(object sender, EventArgs e)
        {
            // The reports object is created once per open project and reused on later calls until
            // menuFileClose_Click drops it.
            if (m_Reports == null)
            {
                m_Reports = new Velvario.HReports.HReports(mFile, ReportsPageSettings, Global.lang);
            }
            frmReports dlg = new frmReports(m_Reports);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuViewViewBar_Click(object sender, EventArgs e)
        {
            menuContextViewBar_Click(sender, e);
        }

        private void menuViewHeader_Click(object sender, EventArgs e)
        {
            // Opens the same print dialog as page setup, with 2 as its second argument. Unlike
            // page setup, it checks only for a printer, not for print data.
            if (!PrinterAvailable)
            {
                MessageBox.Show(this, ErrPrinter, "Velvario Project Viewer 2007", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            AdvancedPrintDialog dlg = new AdvancedPrintDialog(SettingType.SingleView, 2, activeView.View, activeView as IPrintable);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuViewZoom_Click(object sender, EventArgs e)
        {
            activeView.ShowZoom();
            // The zoom buttons are refreshed after the dialog, since it may have changed whether
            // further zooming in or out is possible.
            toolBarZoomIn.Enabled = activeView.CanZoomIn;
            toolBarZoomOut.Enabled = activeView.CanZoomOut;
        }

        private void menuViewSwitch_Click(object sender, EventArgs e)
        {
            // The clicked item's text, after MPPUtility.RemoveAmp, is used as the view name.
            SwitchToView(MPPUtility.RemoveAmp(((MenuButtonItem) sender).Text));
        }

        public void menuViewTablesMore_Click(object sender, EventArgs e)
        {
            MoreTables ps = new MoreTables();
            Application.DoEvents();
            ps.ShowDialog();
            // After a cancel, the Table menu and the view are left as they were.
            if (ps.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            ArrayList al = new ArrayList();
            // Only tables of the view's kind are listed, and only those marked for the menu. They
            // are sorted by name and put ahead of the More Tables item.
            bool tFlag = activeView.View.ItemsType == ClassType.Resource;
            menuViewTable.Items.Clear();
            foreach (Table table in mFile.Tables)
            {
                if (table.ResourceFlag == tFlag)
                {
                    if (table.ShowInMenu)
                    {
                        al.Add(table.Name);
                    }
                }
            }
            al.Sort();
            int index;
            MenuButtonItem mi;
            foreach (string tableName in al)
            {
                // Each table name gets an item wired to menuViewTablesTable_Click, so picking one
                // switches the table directly.
                index = menuViewTable.Items.Add(tableName, new System.EventHandler(menuViewTablesTable_Click));
                if (activeView.View.TableName == tableName)
                {
                    mi = menuViewTable.Items[index];
                    mi.Checked = true;
                }
            }
            // More Tables is added back last because Clear removed it along with the old table
            // entries.
            menuViewTable.Items.Add(menuViewTablesMore);
            // This pass sets the check on every item, More Tables included. Exactly those items
            // whose text equals the current table name end up checked.
            foreach (MenuButtonItem menuItem in menuViewTable.Items)
            {
                menuItem.Checked = activeView.View.TableName == menuItem.Text;
            }

            // The menu caption is the m_Table prefix followed by the current table name.
            menuViewTable.Text = m_Table + activeView.View.TableName;
            
            ps.Dispose();
            Cursor = Cursors.WaitCursor;
            // A lower-pane view gets its visible items from CreateItemsListForLowerView, while an
            // upper view is refilled from the whole project. Both then run ActionsAfterActivated.
            if (activeView.IsLower)
            {
                activeView.SetVisibleListItemsForLowerView(CreateItemsListForLowerView());
            }
            else
            {
                activeView.Fill(mFile, activeView.View.Name);
            }
            activeView.ActionsAfterActivated();
            Cursor = Cursors.Default;
        }

        public void menuViewTablesTable_Click(object sender, EventArgs e)
        {
            // The sender can be a toolbar-style MenuButtonItem or a WinForms MenuItem. Any other
            // sender type makes the cast throw.
            string selectedTable = sender is MenuButtonItem ? ((MenuButtonItem)sender).Text : ((MenuItem)sender).Text;
            // Picking the table already in use does nothing.
            if (selectedTable != activeView.View.TableName)
            {
                foreach (MenuButtonItem menuItem in menuViewTable.Items)
                {
                    menuItem.Checked = selectedTable == menuItem.Text;
                }
                activeView.View.TableName = selectedTable;
                // SetRel is called with the project after the table name changes and before the
                // view is refilled.
                activeView.View.SetRel(mFile);
                menuViewTable.Text = m_Table + selectedTable;
                Application.DoEvents();
                Cursor = Cursors.WaitCursor;
                if (activeView.IsLower)
                {
                    activeView.SetVisibleListItemsForLowerView(CreateItemsListForLowerView());
                }
                else
                {
                    activeView.Fill(mFile, activeView.View.Name);
                }
                activeView.ActionsAfterActivated();
                Cursor = Cursors.Default;
            }
        }

        public void menuViewViewName_Click(object sender, EventArgs e)
        {
            // Reads the view name from either menu item type in the same way as the table handler,
            // and passes it to SwitchToView as it stands.
            SwitchToView(sender is MenuButtonItem ? ((MenuButtonItem)sender).Text : ((MenuItem)sender).Text);
        }

        private void menuInsertColumn_Click(object sender, EventArgs e)
        {
            activeView.InsertColumn();
        }

        private void menuFormatTimescale_Click(object sender, EventArgs e)
        {
            activeView.ShowTimescale();
        }

        private void menuFormatLayout_Click(object sender, EventArgs e)
        {
            activeView.ShowLayout();
        }

        private void menuFormatGridlines_Click(object sender, EventArgs e)
        {
            activeView.ShowGridlines();
        }

        private void menuToolsExternalLinks_Activate(object sender, EventArgs e)
        {
            ExternalLinks els = new ExternalLinks(mFile);
            els.ShowDialog();
            els.Dispose();
            // RefreshView is set before SwitchToView is called with the active view's own name, so
            // the switch runs with that flag raised after the links dialog.
            RefreshView = true;
            SwitchToView(activeView.View.Name);
        }

        private void menuToolsOptions_Click(object sender, EventArgs e)
        {
            // recFiles is passed to the dialog along with the project.
            ToolsOptions ts = new ToolsOptions(mFile, recFiles);
            if (ts.ShowDialog() == DialogResult.OK)
            {
                // On OK with a project loaded, the active view applies the options. The upper view
                // is then refilled separately, since the active view may be the lower pane.
                if (mFile != null)
                {
                    activeView.ApplyOptions();
                    upperView.Fill(mFile, upperView.View.Name);
                    upperView.ActionsAfterActivated();
                }
            }
            ts.Dispose();
        }

        private void menuProject_Popup(object sender, EventArgs e)
        {
            // Both labels come from the language resources. The filter label gets a trailing colon
            // only if it lacks one, while the group label always has ": " added. For example,
            // "Filtered for" becomes "Filtered for: All Tasks".
            string PrjFiltred = Lang.ValueForKey("kProject_Filter").ToString();
            string PrjGroupBy = Lang.ValueForKey("kProject_GroupBy").ToString();
            if (mppIsOpen && activeView.CanFilter)
            {
                if (PrjFiltred[PrjFiltred.Length - 1] != ':')
                {
                    PrjFiltred = PrjFiltred + ":";
                }
                menuProjectFiltered.Enabled = true;
                menuProjectFiltered.Text = PrjFiltred + " " + activeView.View.Filter.Name;
            }
            else
            {
                menuProjectFiltered.Text = PrjFiltred;
                menuProjectFiltered.Enabled = false;
            }
            if (mppIsOpen && activeView.CanGroup)
            {
                menuProjectGroup.Text = PrjGroupBy + ": " + activeView.View.Group.Name;
            }
            else
            {
                menuProjectGroup.Text = PrjGroupBy;
                // The group item is disabled here when there is no open file or the view cannot
                // group, and this handler has no branch that enables it.
                menuProjectGroup.Enabled = false;
            }
        }

        private void menuProjectSortSortBy_Click(object sender, EventArgs e)
        {
            // Sort By goes to the view's own Sort. The shortcuts below each pass a fixed numeric
            // key to SortBy.
            activeView.Sort();
        }

        private void menuProjectSortTStart_Click(object sender, EventArgs e)
        {
            activeView.SortBy(35);
        }

        private void menuProjectSortTFinish_Click(object sender, EventArgs e)
        {
            activeView.SortBy(36);
        }

        private void menuProjectSortTPriority_Click(object sender, EventArgs e)
        {
            activeView.SortBy(25);
        }

        private void menuProjectSortTCost_Click(object sender, EventArgs e)
        {
            activeView.SortBy(5);
        }

        private void menuProjectSortTID_Click(object sender, EventArgs e)
        {
            activeView.SortBy(23);
        }

        private void menuProjectSortRCost_Click(object sender, EventArgs e)
        {
            activeView.SortBy(12);
        }

        private void menuProjectSortRName_Click(object sender, EventArgs e)
        {
            activeView.SortBy(1);
        }

        private void menuProjectSortRID_Click(object sender, EventArgs e)
        {
            activeView.SortBy(0);
        }

        private void menuProjectFilteredMore_Click(object sender, EventArgs e)
        {
            if (activeView.CanFilter)
            {
                MoreFilters dlg = new MoreFilters();
                Application.DoEvents();
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }

        private void menuProjectFilter_Filter(object sender, EventArgs e)
        {
            MenuButtonItem menuItem = (MenuButtonItem)sender;
            // The clicked item's text is the filter name, and it is passed with false as the
            // second argument.
            SwitchToFilter(menuItem.Text, false);
        }

        private void menuProjectFiltered_Popup(object sender, EventArgs e)
        {
            if (activeView.CanFilter)
            {
                foreach (MenuButtonItem menuItem in menuProjectFiltered.Items)
                {
                    // The AutoFilter item is skipped because its check mark belongs to
                    // menuProjectAutoFilter_Click, not to the filter name.
                    if (menuItem != menuProjectAutoFilter)
                    {
                        menuItem.Checked = menuItem.Text == activeView.View.Filter.Name;
                    }
                }
            }
        }

        public void menuProjectAutoFilter_Click(object sender, EventArgs e)
        {
            // The check is toggled first. The auto filter is then always reset and turned off, and
            // it is switched back on only when a file is open, the upper view supports it and the
            // item is now checked. This handler reads mFile without a null check.
            menuProjectAutoFilter.Checked = !menuProjectAutoFilter.Checked;
            mFile.AutoFilterActive = false;
            upperView.View.AutoFilter.Reset();
            if (mppIsOpen && upperView.CanAutoFilter && menuProjectAutoFilter.Checked)
            {
                mFile.AutoFilterActive = true;
            }
            FillTasks = true;
            // When the auto filter ends up off, SwitchToAutoFilter handles the change. When it is
            // on, the upper view, not the active view, is told to activate it.
            if (!mFile.AutoFilterActive)
            {
                SwitchToAutoFilter();
            }
            else
            {
                upperView.AutoFilterActivate(mFile.AutoFilterActive);
            }
        }

        private void menuProjectGroupMore_Activate(object sender, EventArgs e)
        {
            if (activeView.CanGroup)
            {
                MoreGroups dlg = new MoreGroups();
                Application.DoEvents();
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }

        private void menuProjectGroup_Group(object sender, EventArgs e)
        {
            MenuButtonItem menuItem = (MenuButtonItem) sender;
            // The clicked item's text is used as the group name.
            SwitchToGroup(menuItem.Text);
        }

        private void menuProjectGroup_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            if (activeView.CanGroup)
            {
                // Checks the group entry whose text equals the active view's current group name.
                foreach (MenuButtonItem menuItem in menuProjectGroup.Items)
                {
                    menuItem.Checked = menuItem.Text == activeView.View.Group.Name;
                }
            }
        }

        private void menuProjectOutline1_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            // The check mark mirrors the project header flag, and the text offers the opposite
            // action. While symbols are shown, the item reads as hiding them.
            menuProjectOutlineShowSymbols.Checked = mFile.ProjectHeader.ShowOutlineSymbol;
            if (menuProjectOutlineShowSymbols.Checked)
            {
                menuProjectOutlineShowSymbols.Text = Global.lang.HPVDictionary[("kProject_Outline_HideOutline")].ToString();
            }
            else
            {
                menuProjectOutlineShowSymbols.Text = Global.lang.HPVDictionary[("kProject_Outline_ShowOutline")].ToString();
            }
        }

        private void menuProjectOutlineShowSymbols_Click(object sender, EventArgs e)
        {
            menuProjectOutlineShowSymbols.Checked = !menuProjectOutlineShowSymbols.Checked;
            if (menuProjectOutlineShowSymbols.Checked)
            {

                menuProjectOutlineShowSymbols.Text = Global.lang.HPVDictionary[("kProject_Outline_HideOutline")].ToString();
            }
            else
            {
                menuProjectOutlineShowSymbols.Text = Global.lang.HPVDictionary[("kProject_Outline_ShowOutline")].ToString();
            }
            // The new state is stored in the project header. Only the upper view is then refilled
            // to redraw the outline symbols.
            mFile.ProjectHeader.ShowOutlineSymbol = menuProjectOutlineShowSymbols.Checked;
            upperView.Fill(mFile, upperView.View.Name);
        }

        private void menuProjectTaskInformation_Click(object sender, EventArgs e)
        {
            activeView.TaskInformation();
        }

        private void menuProjectTaskNotes_Click(object sender, EventArgs e)
        {
            activeView.TaskNotes();
        }

        private void menuProjectProjectInformation_Click(object sender, EventArgs e)
        {
            ProjectInfo pif = new ProjectInfo(mFile.ProjectHeader);
            pif.ShowDialog();
            pif.Dispose();
        }

        private void menuCollaborateOptions_Activate(object sender, EventArgs e)
        {
            // Opens the same options dialog on its collaboration tab. On OK it only applies
            // options to the active view, with no refill and no check for a loaded project.
            ToolsOptions ts = new ToolsOptions(mFile, recFiles, ToolsOptions.Tab.COLLABORATE);
            if (ts.ShowDialog() == DialogResult.OK)
            {
                activeView.ApplyOptions();
            }
            ts.Dispose();
        }

        private void menuHelpHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is looked up in the application folder by language. For example, a
                // Language of "en" gives "HPV_Solo_2007_en.chm". A failure is reported with that
                // file name in the message.
                Help.ShowHelp(this, Global.GetAppPath() + "\\HPV_Solo_2007_" + Global.Language + ".chm");
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowError(this.Name, "Help file HPV_Solo_2007_" + Global.Language + ".chm not available", ex);
            }
        }

        private void menuHelpRegister_Click(object sender, EventArgs e)
        {
            try
            {
                Velvario.HPV_Solo.License.Register dlg = new Velvario.HPV_Solo.License.Register();
                dlg.Owner = this;
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowError(this.Name, "menuHelpRegister_Click", ex);
            }
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                About dlg = new About();
                dlg.Owner = this;
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                ErrorHandler.ShowError(this.Name, "menuHelpAbout_Click", ex);
            }
        }

        private void menuContextToolbar_Click(object sender, EventArgs e)
        {
        }

        private void menuContextStandard_Click(object sender, EventArgs e)
        {
            // Each toolbar toggle flips the control's visibility and both check marks, the
            // context-menu one and the View-menu one. Because all three are flipped rather than
            // set from Visible, the marks match visibility only as long as they started out
            // matching.
            toolBarStandard.Visible = !toolBarStandard.Visible;
            menuContextStandard.Checked = !menuContextStandard.Checked;
            menuViewToolbarsStandard.Checked = !menuViewToolbarsStandard.Checked;
        }

        private void menuContextFormatting_Click(object sender, EventArgs e)
        {
            toolBarFormatting.Visible = !toolBarFormatting.Visible;
            menuContextFormatting.Checked = !menuContextFormatting.Checked;
            menuViewToolbarsFormatting.Checked = !menuViewToolbarsFormatting.Checked;
        }

        private void menuContextCaption_Click(object sender, EventArgs e)
        {
            panelCaption.Visible = !panelCaption.Visible;
            menuContextCaption.Checked = !menuContextCaption.Checked;
            menuViewToolbarsCaption.Checked = !menuViewToolbarsCaption.Checked;
        }

        private void menuContextStatus_Click(object sender, EventArgs e)
        {
            statusBar.Visible = !statusBar.Visible;
            menuContextStatus.Checked = !menuContextStatus.Checked;
            menuViewToolbarsStatus.Checked = !menuViewToolbarsStatus.Checked;
        }

        private void menuContextViewBar_Click(object sender, EventArgs e)
        {
            // The View menu's View Bar command also comes here, so both of its check marks are
            // flipped together.
            listViewShortcuts.Visible = !listViewShortcuts.Visible;
            menuContextViewBar.Checked = !menuContextViewBar.Checked;
            menuViewViewBar.Checked = !menuViewViewBar.Checked;
        }
    }
}
