/*
 * Handles the main form's outline-level context menu, window split toggle, standard and formatting
 * toolbars, filter and group-by combo boxes, view shortcut list and language choice. Each handler
 * works on the current active view, so these actions apply to whichever pane has focus. Init fills
 * the shortcut list, and InitListViewShortcuts then links each entry to the View menu item with
 * the same text. Splitting creates a lower view, and the two views share one timescale scroll
 * position. While the window is split, only the lower view shows that scroll bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Velvario.HReports;
using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.HPV_Solo.Utils;
using Velvario.HPV_Solo.Screens;
using TD.SandBar;

namespace Velvario.HPV_Solo
{
	public partial class MainSolo : System.Windows.Forms.Form
	{
		/// <summary>
		/// The level is found from the clicked item's position relative to the first level item.
		/// For example, if level 1 is at index 2 and the clicked item is at index 4, nLevel is 2
		/// and ShowLevel(3) runs. An item above level 1 gives a negative value, which expands
		/// everything. A sender with no parent keeps nLevel at 0, which shows level 1.
		/// </summary>
		private void menuContextLevel_Click(object sender, System.EventArgs e)
		{
			int nLevel = 0;

			MenuButtonItem mbi = (MenuButtonItem)sender;
			if (mbi.Parent != null)
			{
				int index = IndexOfTextIn_MenuItemBase_Items(this.contextMenuLevel, mbi.Text);
				if (index == -1)
					MessageBox.Show("contextMenuLevel doesn't contain any " + mbi.Text);

				int individualIndex = IndexOfTextIn_MenuItemBase_Items(this.contextMenuLevel, this.menuContextLevel1.Text);
				if (individualIndex == -1)
					MessageBox.Show("contextMenuLevel doesn't contain any " + this.menuContextLevel1.Text);

				nLevel = index - individualIndex;
			}

			if (nLevel < 0)
				this.activeView.ExpandAll();
			else
				this.activeView.ShowLevel(nLevel + 1);
		}

		/// <summary>
		/// Clears the check mark on all nine numbered level items and on the All item.
		/// </summary>
		private void LevelContextMenuCheck(object sender)
		{
			this.menuContextLevel1.Checked = false;
			this.menuContextLevel2.Checked = false;
			this.menuContextLevel3.Checked = false;
			this.menuContextLevel4.Checked = false;
			this.menuContextLevel5.Checked = false;
			this.menuContextLevel6.Checked = false;
			this.menuContextLevel7.Checked = false;
			this.menuContextLevel8.Checked = false;
			this.menuContextLevel9.Checked = false;
			this.menuContextLevelAll.Checked = false;
		}

		/// <summary>
		/// Sets the Split entry's label to match the current split state each time the Window menu
		/// opens.
		/// </summary>
		private void menuWindow_BeforePopup(object sender, MenuPopupEventArgs e)
		{
			if (this.IsWindowSplit)
				this.menuSplit.Text = this.Lang.ValueForKey("kWindow_RemoveSplit");
			else
				this.menuSplit.Text = this.Lang.ValueForKey("kWindow_Split");
		}

		/// <summary>
		/// Does nothing until a project file is open.
		/// </summary>
		public void menuSplit_Activate(object sender, System.EventArgs e)
		{
			if (!this.mppIsOpen)
				return;
			if (this.IsWindowSplit) {
				this.RemoveSplit();
				// Before the lower view is dropped, the upper view gets its timescale scroll bar
				// back, with the lower view's range and position. This keeps the visible dates the
				// same.
				if (upperView.HasTimescale && lowerView.HasTimescale) {
					upperView.UnhideTimescaleScrollBar();
					upperView.SetScrollBarMaximumValue(lowerView.GetScrollBarMaximumValue());
					upperView.ScrollTimescaleTo(lowerView.GetTimescaleScrollBarValue());
				}
				// Focus moves to the upper pane before lowerView is cleared, so the active view no
				// longer points at the removed pane.
				this.OnPanelEnter(this.viewContainer.Panel1, null);
				this.lowerView = null;
			}
			else {
				this.SplitWindow();
				// The lower pane shows the same view as the upper one. A fixed Gantt screen is the
				// exception: then the lower pane gets the localized Gantt Chart view.
				if (upperView.View.ScreenType != ScreenTypes.Fixed_Gantt) {
					this.SwitchToLowerView(upperView.View.Name);
				}
				else {
					this.SwitchToLowerView(this.Lang.HPVDictionary["kView_Gantt_Chart"].ToString());
				}
				this.lowerView.SetVisibleListItemsForLowerView(this.CreateItemsListForLowerView());
				// Only the lower view keeps a timescale scroll bar, and it starts at the upper
				// view's position, so both panes stay aligned.
				upperView.HideTimescaleScrollBar();
				this.lowerView.ScrollTimescaleTo(upperView.GetTimescaleScrollBarValue());
				this.OnPanelEnter(this.viewContainer.Panel2, null);
			}
		}

		/// <summary>
		/// Rebuilds the shortcut list with nine fixed entries, each with an image index, white text
		/// and a gray background. InitListViewShortcuts expects More Views to be the last entry.
		/// </summary>
		private void Init()
		{
			this.listViewShortcuts.Items.Clear();

			System.Windows.Forms.ListViewItem lvi1 = new System.Windows.Forms.ListViewItem(new string[] {"Calendar"}, 13, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi2 = new System.Windows.Forms.ListViewItem(new string[] {"Gantt Chart"}, 1, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi3 = new System.Windows.Forms.ListViewItem(new string[] {"Network Diagram"}, 2, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi4 = new System.Windows.Forms.ListViewItem(new string[] {"Task Usage"}, 14, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi5 = new System.Windows.Forms.ListViewItem(new string[] {"Tracking Gantt"}, 1, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi6 = new System.Windows.Forms.ListViewItem(new string[] {"Resource Graph"}, 8, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi7 = new System.Windows.Forms.ListViewItem(new string[] {"Resource Sheet"}, 7, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi8 = new System.Windows.Forms.ListViewItem(new string[] {"Resource Usage"}, 15, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);
			System.Windows.Forms.ListViewItem lvi9 = new System.Windows.Forms.ListViewItem(new string[] {"More Views"}, 9, System.Drawing.Color.White, System.Drawing.SystemColors.GrayText, this.listViewShortcuts.Font);

			this.listViewShortcuts.Items.AddRange(new System.Windows.Forms.ListViewItem[] {lvi1, lvi2, lvi3, lvi4, lvi5, lvi6, lvi7, lvi8, lvi9});
		}

		private void InitToolBarStandard()
		{
			this.labelCaption.BackColor = XPTheme.SystemColors_ControlDark;
			this.labelCaption.ForeColor = XPTheme.SystemColors_ActiveCaptionText;

			// Each button's Tag holds the menu item it stands for.
			this.toolBarOpen.Tag = this.menuFileOpen;
			this.toolBarODBC.Tag = this.menuFileOpenODBC;
			this.toolBarPageSetup.Tag = this.menuFilePageSetup;
			this.toolBarPrint.Tag = this.menuFilePrint;
			this.toolBarPrintPreview.Tag = this.menuFilePrintPreview;
			this.toolBarAbout.Tag = this.menuHelpAbout;
			this.toolBarSort.Tag = this.menuProjectSortSortBy;
			this.toolBarFilter.Tag = this.menuProjectFilteredMore;
			this.toolBarFind.Tag = this.menuEditFind;

            // The filter combo starts disabled. Both combos are drop-down lists, so only existing
            // entries can be chosen, and their string Tags label them for the shared hover
            // handler.
            this.cboFilters.ComboBox.Enabled = false;
			this.cboFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFilters.ComboBox.Tag = "Filter";
            this.cboFilters.ComboBox.SelectedValueChanged += new EventHandler(this.cboFilters_SelectedValueChanged);
            this.cboFilters.ComboBox.MouseHover += new EventHandler(ComboBox_ToolTip);

			this.comboBoxGroupBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroupBy.ComboBox.Tag = "Group By";
            this.comboBoxGroupBy.ComboBox.SelectedValueChanged += new EventHandler(this.ComboBox_SelectedValueChanged);
            this.comboBoxGroupBy.ComboBox.MouseHover += new EventHandler(ComboBox_ToolTip);
		}

		private void cboFilters_SelectedValueChanged(object sender, EventArgs e)
		{
			// While this flag is false, selection changes are ignored, so the list can be filled
			// or reset without switching filters.
			if (!this.cboFilters_SelectedValueChanged_Allowed)
				return;
			this.SwitchToFilter(this.cboFilters.ComboBox.SelectedItem.ToString(), false);
		}

		private void ComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			// This flag works the same way for the group-by combo.
			if (!this.comboBoxGroupBy_SelectedValueChanged_Allowed)
				return;
			this.SwitchToGroup(this.comboBoxGroupBy.ComboBox.SelectedItem.ToString());
		}

		private void toolBarStandard_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			// The handler picks an action from the clicked item's Tag, cast to a button item.
			// Items whose Tag is not a ButtonItem do nothing.
			ButtonItem ti = e.Item.Tag as TD.SandBar.ButtonItem;
			if (ti != null) {
				if (ti == this.toolBarPrint) {
					this.menuFilePrint_Click(e.Item, null);
				}
				else if (ti == this.toolBarZoomIn) {
					this.activeView.ZoomIn();
					// After zooming in, zooming out is always possible again. Zoom in stays
					// enabled only while the view reports it can zoom further.
					this.toolBarZoomIn.Enabled = this.activeView.CanZoomIn;
					this.toolBarZoomOut.Enabled = true;
				}
				else if (ti == this.toolBarZoomOut) {
					this.activeView.ZoomOut();
					this.toolBarZoomIn.Enabled = true;
					this.toolBarZoomOut.Enabled = this.activeView.CanZoomOut;
				}
                else if (ti == this.toolBarGoToTask)
                    this.activeView.GoToTask();
            }
		}

		private void toolBarFormatting_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			if (e.Item == this.toolBarExpand) {
				this.activeView.ExpandAll();
			}
			else if (e.Item == this.toolBarCollapse) {
				this.activeView.CollapseAll();
			}
		}

		public void InitListViewShortcuts()
		{
			this.menuView_Popup(null, null);
			// The last shortcut entry is More Views, so its Tag is set directly to that menu item.
			this.listViewShortcuts.Items[this.listViewShortcuts.Items.Count - 1].Tag = menuViewMoreViews;
			foreach (ListViewItem li in this.listViewShortcuts.Items){
				// Entries are matched to View menu items by text with ampersands removed. A
				// matched entry is selected exactly when its menu item is checked. An entry with
				// no matching item keeps the Tag it already had.
				foreach(MenuButtonItem mbi in this.menuView.Items){
					if(li.Text == MPPUtility.RemoveAmp(mbi.Text)){
						li.Tag = mbi;
						if(li.Selected != mbi.Checked){
							li.Selected = mbi.Checked;
						}
						break;
					}
				}
				li.Focused = false;
			}
			this.contextMenuViews.Items.Clear();
			// The context menu gets clones of the View menu items, in order, up to and including
			// More Views. Later items are left out.
			foreach(MenuButtonItem mbi in this.menuView.Items){
				this.contextMenuViews.Items.Add(mbi.CloneItem());
				if (mbi == this.menuViewMoreViews) {
					break;
				}
			}
			this.listViewShortcuts.ContextMenu = null;
			this.listViewShortcuts.SetCorectXPColors();
			this.listViewShortcuts.Invalidate(true);
		}

        private void menuToolsSelectLang_Click(object sender, EventArgs e)
        {
            // The language dialog is modal and owned by this form, and it is disposed once it
            // closes.
            SelectLang selectLang = new SelectLang(Global.GetAppPath());
            selectLang.Owner = this;
            selectLang.ShowDialog();
			selectLang.Dispose();
		}

		/// <summary>
		/// Sets the global language name and path, then stores both through the recent-files
		/// object.
		/// </summary>
		public void SaveLanguage(string lang, string path)
		{
			Global.Language = lang;
			Global.LanguagePath = path;
			this.recFiles.SaveLanguage(lang, path);
		}

	}
}
