using System;
using System.Collections;
using System.Windows.Forms;

using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.util;

using Velvario.Print;

using TD.SandBar;

using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Utils;

using Velvario.HReports;
using System.Data;

namespace Velvario.HPV_Solo
{
	public partial class MainSolo : System.Windows.Forms.Form
	{
		private void FileOpen(string fileName, string password)
		{
			Application.DoEvents();
			Cursor = Cursors.WaitCursor;
			try
			{
				// Any split left from the previous file is removed before loading, so the window
				// starts from a single view.
				RemoveSplit();
				// The new file is built in newFile and only replaces mFile after Reprocess
				// succeeds, so a failed or password-protected load leaves the current file in
				// place.
				newFile = new MPPFile(fileName, 0, this.Lang);
				newFile.OptionsViewDate = Global.app.OptionsViewDate;
				newFile.LoadProgressChanged += new MPPFile.LoadProgressChangedDelegate(mFile_LoadProgressChanged);
				newFile.SearchSubfolders = this.SearchSubfolders;
				if ((password != "") && (password != null))
				{
					newFile.PasswordProtection = password;
				}
				// A password exception from here reaches the handler below, which asks for a
				// password and calls FileOpen again.
				newFile.Reprocess();
				newFile.ComputeExternalDifferences();
								
				// The reports object and the old file are disposed only once the new file has
				// loaded, and before the new file takes the mFile slot.
				if (m_Reports != null)
				{
					m_Reports.Dispose();
					m_Reports = null;
				}
				if (mFile != null)
				{
					mFile.Dispose();
					mFile = null;
				}
				mFile = newFile;
				// Each subproject is linked to the first task whose UniqueID matches its
				// TaskUniqueId. Subprojects with no matching task are skipped.
				foreach (SubprojectInfo subprojectInfo in mFile.SubProjectsInfo.Values)
				{
					foreach (Task task in mFile.AllTasks)
					{
						if (subprojectInfo.TaskUniqueId == task.UniqueID)
						{
							task.SubprojectFile = subprojectInfo.SubProjectLocalPath;
							break;
						}
					}
				}
				// The views name their table, filter, group and sort; they are bound to the
				// file's own before any of them is shown.
				foreach (ViewData view in mFile.Views.Values)
				{
					view.SetRel(mFile);
				}
				// initialize Report Library
				if (PrinterAvailable)
				{
					ReportsViewData = new ViewData();
					ReportsViewData.mFile = mFile;
					ReportsPageSettings = new AdvancedPrintSettings(SettingType.Report,
																	ScreenTypes.All,
																	ReportsViewData);
					ReportsPageSettings.HasBorder = true;
					ReportsPageSettings.HasPageNumber = true;
					ReportsPageSettings.HasPrintButton = true;
					ReportsPageSettings.HasPrintPreviewButton = true;
					ReportsPageSettings.HasScalingFitInto = false;
					ReportsPageSettings.HasScaling = true;

					ReportsViewData.AdvancedPrintSettings = ReportsPageSettings;
				}
				if (mFile == null)
				{
					return;
				}

				mppIsOpen = true;

				mFile.RaiseLoadProgressChanged(80);
				mFile.RaiseLoadProgressChanged(82);
				
				// Only the part after the last backslash or slash goes in the caption. A name with
				// neither is shown whole.
				string[] s = fileName.Split(new char[] { '\\', '/' });
				this.Text = "Velvario Project Viewer 2007 - " + s[s.Length - 1];

				// update recent files
				recFiles.Add(fileName);
				ConstructRecent(); // update window menu & tooltips.
				ConstructViews();
				mLanguage = mFile.Lang.Language;

				mFile.RaiseLoadProgressChanged(85);

				// An empty or unknown default view name falls back to the localized Gantt Chart
				// view. This keeps the Views lookup below from missing.
				if ((mFile.DefaultViewName == "") || (this.AllViews[mFile.DefaultViewName] == null))
				{
					mFile.DefaultViewName = Global.lang.ValueForKey("kView_Gantt_Chart");
				}
				if ((mFile.DefaultViewBottomName == "") || (this.AllViews[mFile.DefaultViewBottomName] == null))
				{
					mFile.DefaultViewBottomName = Global.lang.ValueForKey("kView_Gantt_Chart");
				}
				ViewData GanttView = mFile.Views[mFile.DefaultViewName];
				
				//sorting
				if (GanttView.ItemsType == ClassType.Task)
				{
					// Sorting works on a clone, so the file's own task order is left unchanged.
					GanttView.AllTasks = (ArrayList)mFile.AllTasks.Clone();
					SortFunctions sf = new SortFunctions(GanttView.ItemsType, mFile);
					sf.Sort(GanttView);
				}
				else
				{
					GanttView.AllResources = (ArrayList)mFile.AllResources.Clone();
					SortFunctions sf = new SortFunctions(GanttView.ItemsType, mFile);
					sf.Sort(GanttView);
					// For resources the sorted result replaces the list. For tasks the sorter's
					// output is left in the view.
					GanttView.AllResources = (ArrayList)GanttView.AllItemsSorted.Clone();
				}

				// SwitchToUpperView reads this flag once for the default view to reapply its saved
				// filter, then clears it.
				ResetDefaultFilter = true;
				
				// A filter is used only when both its name and its item type match. The first
				// match wins, and with no match the view keeps its current filter.
				foreach (Filter myfilter in mFile.Filters) 
				{
					// Default filter selection
					if ((myfilter.Name == mFile.DefaultFilterName) && (myfilter.Type == GanttView.ItemsType)) 
					{
						GanttView.Filter = myfilter;
						break;
					}
				}
				
				// Set DefaultVisibleItems for GanttView
				if (mFile.DefaultVisibleItems != null)
				{
					// This is a snapshot, because the next step clears AllTasks and rebuilds it
					// from these items.
					ArrayList allItemsTemp = (ArrayList)GanttView.AllTasks.Clone();					
					
					if ( GanttView.ItemsType == ClassType.Task )
					{
						GanttView.AllTasks.Clear();
						foreach (Task t in allItemsTemp)
						{
							if (mFile.DefaultVisibleItems.Contains(t.UniqueID))
							{
								GanttView.AllTasks.Add(t);
							}
							else
							{
								// check if task has a parent in DefaultVisibleItems and is collapsed
								bool expand = false;
								// Every ancestor is checked, not just the direct parent. A task
								// stays if any listed ancestor is collapsed.
								for (Task tParent = t.ParentTask; tParent != null; tParent = tParent.ParentTask )
								{
									if (mFile.DefaultVisibleItems.Contains(tParent.UniqueID) && (tParent.Collapsed == true))
									{
										expand = true;
										break;
									}
								}
								if (expand) GanttView.AllTasks.Add(t);
							}
						}
					}
					else
					{
						// The list is keyed by UniqueID, so a duplicate resource ID throws on Add.
						SortedList olows = new SortedList();
						foreach (Resource res in GanttView.AllResources)
						{
							olows.Add(res.UniqueID, res);
						}
						GanttView.AllResources.Clear();
						// Resources come back in DefaultVisibleItems order. IDs with no matching
						// resource are dropped.
						foreach (int iu in mFile.DefaultVisibleItems)
						{
							if (olows.Contains(iu))
							{
								GanttView.AllResources.Add(olows[iu]);
							}
						}
					}
				}

				// Group items for GanttView
				if (GanttView.ItemsType == ClassType.Task)
				{
					// Grouping runs after the visible-item pass, so it only sees the items kept
					// above.
					GanttView.AllTasks = GanttView.Group.GroupList(GanttView.AllTasks, mFile, GanttView.Name);
				}
				else
				{

					GanttView.AllResources = GanttView.Group.GroupList(GanttView.AllResources, mFile, GanttView.Name);
				}
				
				mFile.RaiseLoadProgressChanged(87);

				UnassignedRes = new Resource(mFile, true);

				// activate menu and toolbar
				SetMenuToolbarState(true);

				// then clean activ views
				activeView = upperView = null;
				
				// then switch to the new file default view
				SwitchToView(mFile.DefaultViewName);

				// The lower view is set up before focus goes back to the upper view, so the upper
				// view ends up active.
				if (mFile.WindowSplit)
				{
					SplitWindow();
					SwitchToLowerView(mFile.DefaultViewBottomName);
					upperView.Focus();
				}

				mFile.RaiseLoadProgressChanged(95);
				activeView.DefaultExpand();
				mFile.RaiseLoadProgressChanged(100);


				if (mFile.ProjectHeader.ShowExternaLinkForm && mFile.HasVisibleDifferences())
				{
					menuToolsExternalLinks_Activate( null, null );
				}

				ProcessRP(true);
			}

			catch (Velvario.ZENBETRO.Mpp.MPPPasswordException ex)
			{
				Cursor = Cursors.Default;
				UpdateStatus(0);
				// The case is chosen by the message key MPPFile throws. An empty password after the
				// dialog means no retry.
				if (ex.Message == "kException_InvalidPass")
				{
					Password dlgPass = new Password(this, ex.File, newFile);
					dlgPass.ShowDialog();
					dlgPass.Dispose();
					if (newFile.PasswordProtection != "")
					{
						// This is a recursive retry with the entered password. A wrong password
						// raises the second message below and loops until the dialog returns
						// empty.
						FileOpen(fileName, newFile.PasswordProtection);
					}
					else
					{
						newFile = null;
					}
				}
				else if (ex.Message == "kException_IncorectPass")
				{
					MessageBox.Show(this, Global.lang.ValueForKey(ex.Message), ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Password dlgPass = new Password(this, ex.File, newFile);
					dlgPass.ShowDialog();
					dlgPass.Dispose();
					if (newFile.PasswordProtection != "")
					{
						FileOpen(fileName, newFile.PasswordProtection);
					}
					else
					{
						newFile = null;
					}
				}
				else
				{
					ErrorHandler.ShowError(this.Name, "FileOpen", ex);
				}
			}
			catch (Velvario.ZENBETRO.Mpp.MPXException ex)
			{
				// Only this exact message is shown. Other MPXException messages leave this handler
				// without showing anything.
				if (ex.Message == "Velvario Project Viewer cannot open file.\n\n* Check that the file name and path are correct.\n\n* Check that the file format is recognized by Microsoft Project.\n\nProject files saved in a version earlier than Microsoft Project 98 can't be opened.")
				{
					MessageBox.Show(this, ex.Message, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				Cursor = Cursors.Default;
				UpdateStatus(0);
				ErrorHandler.ShowError(this.Name, "FileOpen", ex);
			}
			Cursor = Cursors.Default;

			
		}

		/// <summary>
		/// This overload opens a file that is already loaded, so it skips Reprocess, sorting and
		/// grouping. It marks the file as FromDB.
		/// </summary>
		private void FileOpen(MPPFile _newfile, string password)
		{
			Application.DoEvents();
			this.Cursor = Cursors.WaitCursor;
			try
			{
				RemoveSplit();

				if(m_Reports != null)
				{
					m_Reports.Dispose();
					m_Reports = null;
				}
				if (mFile != null)
				{
					mFile.Dispose();
					mFile = null;
				}
				mFile = _newfile;
				foreach (SubprojectInfo subprojectInfo in mFile.SubProjectsInfo.Values)
				{
					foreach (Task task in mFile.AllTasks)
					{
						if (subprojectInfo.TaskUniqueId == task.UniqueID)
						{
							task.SubprojectFile = subprojectInfo.SubProjectLocalPath;
							break;
						}
					}
				}
				// The views name their table, filter, group and sort; they are bound to the
				// file's own before any of them is shown.
				foreach (ViewData view in mFile.Views.Values)
				{
					view.SetRel(mFile);
				}
				// initialize Report Library
				if (PrinterAvailable)
				{
					ReportsViewData = new ViewData();
					ReportsViewData.mFile = mFile;
					ReportsPageSettings = new AdvancedPrintSettings(SettingType.Report,
																	ScreenTypes.All,
																	ReportsViewData);
					ReportsPageSettings.HasBorder = true;
					ReportsPageSettings.HasPageNumber = true;
					ReportsPageSettings.HasPrintButton = true;
					ReportsPageSettings.HasPrintPreviewButton = true;
					ReportsPageSettings.HasScalingFitInto = false;
					ReportsPageSettings.HasScaling = true;

					ReportsViewData.AdvancedPrintSettings = ReportsPageSettings;
				}
				if (mFile == null)
				{
					return;
				}

				mppIsOpen = true;
				mFile.RaiseLoadProgressChanged(80);
				mFile.RaiseLoadProgressChanged(82);
				this.Text = "Velvario Project Viewer 2007 - " + mFile.mFileName;
				mFile.FromDB = true;
				ConstructViews();

				mFile.RaiseLoadProgressChanged(85);

				if ((mFile.DefaultViewName == null) || (mFile.DefaultViewName == "") || (this.AllViews[mFile.DefaultViewName] == null))
				{
					mFile.DefaultViewName = Global.lang.ValueForKey("kView_Gantt_Chart");
				}
				// A file loaded this way (from a database or a server) may have no default view
				// names at all, hence the null checks.
				if ((mFile.DefaultViewBottomName == null) || (mFile.DefaultViewBottomName == "") || (this.AllViews[mFile.DefaultViewBottomName] == null))
				{
					mFile.DefaultViewBottomName = Global.lang.ValueForKey("kView_Gantt_Chart");
				}
				//set the filter
				Filter defaultFilter = null;
				ViewData GanttView = mFile.Views[mFile.DefaultViewName];
				foreach (Filter myfilter in mFile.Filters)
				{
					// Default filter selection
					if ((myfilter.Name == mFile.DefaultFilterName) && (GanttView.ItemsType == myfilter.Type))
					{
						GanttView.Filter = myfilter;
						defaultFilter = myfilter;
						break;
					}
				}

				// Set DefaultVisibleItems for GanttView
				if (mFile.DefaultVisibleItems != null)
				{
					if (GanttView.ItemsType == ClassType.Task)
					{
						GanttView.AllTasks.Clear();
						foreach (Task t in mFile.AllTasks)
						{
							if (mFile.DefaultVisibleItems.Contains(t.UniqueID))
							{
								// A listed task is kept unless it is a summary task that fails the
								// default filter. Filters that ask for values are not applied
								// here.
								if ((defaultFilter != null) && (defaultFilter.RequestValues == false))
								{
									// check if task should be visible (Mpp file has filter/group and missing options for DefaultVisibleItems)
									if (!t.Summary.Bool || defaultFilter.Passes(t))
									{
										GanttView.AllTasks.Add(t);
									}
								}
								else
								{
									GanttView.AllTasks.Add(t);
								}
							}
							else
							{
								// check if task has a collapsed parent
								bool expand = false;
								// Unlike the path-based overload, any collapsed ancestor keeps the
								// task, whether or not that ancestor is listed.
								for (Task tParent = t.ParentTask; tParent != null; tParent = tParent.ParentTask)
								{
									if (tParent.Collapsed == true)
									{
										expand = true;
										break;
									}
								}
								if (expand) GanttView.AllTasks.Add(t);
							}
						}
					}
					else
					{
						SortedList olows = new SortedList();
						foreach (Resource res in GanttView.AllResources)
						{
							olows.Add(res.UniqueID, res);
						}
						GanttView.AllResources.Clear();
						foreach (int iu in mFile.DefaultVisibleItems)
						{
							if (olows.Contains(iu))
							{
								GanttView.AllResources.Add(olows[iu]);
							}
						}
					}
				}

				mFile.RaiseLoadProgressChanged(87);

				// activate menu and toolbar
				SetMenuToolbarState(true);

				// then clean activ views
				activeView = upperView = null;

				// then switch to the new file default view
				SwitchToView(mFile.DefaultViewName);

				if (mFile.WindowSplit)
				{
					SplitWindow();
					SwitchToLowerView(mFile.DefaultViewBottomName);
					upperView.Focus();
				}

				mFile.RaiseLoadProgressChanged(95);
				// DefaultExpand runs only when visible items were saved.
				if( mFile.DefaultVisibleItems != null && (mFile.DefaultVisibleItems.Count > 0 ) )
				{
					activeView.DefaultExpand();
				}
				mFile.RaiseLoadProgressChanged(100);
			}
			catch (Exception ex)
			{
				Cursor = Cursors.Default;
				UpdateStatus(0);
				ErrorHandler.ShowError(this.Name, "FileOpen", ex );
			}
			Cursor = Cursors.Default;
		}

		public void SwitchToView(string view)
		{
			
			// An unknown view only refreshes the shortcut list and changes nothing else.
			if(!CheckView(view))
			{
				InitListViewShortcuts();
				return;
			}

			ViewData viewData = mFile.Views[view];
			
			//check layout
			if (viewData.Layout == ViewData.LayoutType.Full)
			{
				//check to see if we are looking at the top view
				if (activeView == upperView)
				{
					SwitchToUpperView(view, false);
					mFile.ActiveViewData = activeView.View;
				}
				else if (activeView == lowerView)
				{
					//make sure we aren't trying to change beneath our calendar view
					if (view == "Calendar")
					{
						MessageBox.Show(Global.lang.ValueForKey("kFRMMainSolo_LowerViewError"), "HPV Solo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					//call on the other view, and set it as active
					SwitchToLowerView(view);
					mFile.ActiveViewData = activeView.View;
				}
			}
			else
			{
				//if we are already split, just move the top and bottom views
				if (IsWindowSplit)
				{
					// In a combined layout the two panes get their own view names. When newly
					// splitting, the lower pane is filled first so the upper pane ends up active.
					SwitchToUpperView(viewData.ViewTop, false);
					SwitchToLowerView(viewData.ViewBottom);
				}
				//otherwise, we need to activate the whole split window, then set the views
				else
				{
					SplitWindow();
					SwitchToLowerView(viewData.ViewBottom);
					SwitchToUpperView(viewData.ViewTop, false);
				}
				// Entering Panel1 makes the upper pane the focused pane after a combined switch.
				OnPanelEnter(this.viewContainer.Panel1, null);
			}
		}

		public void SwitchToUpperView(string view, bool close)
		{
			ScreenControl newScreenControl = (ScreenControl)AllViews[view];
			//if we don't find a valid view
			if (newScreenControl == null)
			{
				//we've clicked on the 'more views' button, so run the menu
				if (view == listViewShortcuts.Items[listViewShortcuts.Items.Count-1].Text)
				{
					menuViewMoreViews_Click(null, EventArgs.Empty);
				}
				else
				{
					MessageBox.Show("'" + view + "' is not a valid name for a view");
				}
				
				return;
			}

			// Use newScreenControl to see if a different window was selected
			// than the current active window

			// Check to see if we've switched to the upper view from the lower view, if we have, there is no activeview
			bool switching = ((upperView != newScreenControl) || (RefreshView == true));
			bool isFill = ((switching == true) && (activeView != null) || (RefreshView == true));

			//did we successfully get a new screen for the upper view
			if (newScreenControl != null)
			{
				//set the filled based on whether or not it's currently filled, meaning whether or not we are just looking at a new calendar view and need to redo it, or whether or not we're coming back from the lower view which has been altered by the split timescale
				newScreenControl.Filled = newScreenControl.Filled || RefreshView;
				upperView = newScreenControl;
				activeView = upperView;
				//make sure a call on the timescalelower is false
				newScreenControl.SetLowerTimescale(false);
			}
			// The view stays hidden while it is refilled, and is shown again near the end.
			upperView.Visible = false;

			RefreshView = false;

			// A subproject switch skips the filter prompt but still forces a resort and refill.
			if (SwitchSubproject == true)
			{
				isFill = false;
				SwitchSort = true;
			}

			ViewData newView = mFile.Views[view];
			Filter tempFilter = newView.Filter;
			bool newHighlight = newView.Highlight;

			//reset the outline numbers - we have to check to make sure we've switched
			if ((isFill == true) || (SwitchSort == true))
			{
				if (newView.ItemsType == ClassType.Task)
				{
					ResetOutline();
				}
			}
          
			if (isFill == true)
			{
				// set the view's filter
				if (newView.FilterName == newView.Filter.Name && newScreenControl.Filled == true)
				{
					//we don't want to display a filter with a passed in value if this is our current screenview
					if ((ResetDefaultFilter == true && newView.Name == mFile.DefaultViewName) || 
						(newView.Highlight != newView.HighlightFilter))
					{
						foreach (Filter f in mFile.Filters)
						{
							if ((f.Name == newView.FilterName) && (f.Type == newView.ItemsType))
							{
								newView.Filter = f;
								newView.Highlight = newView.HighlightFilter;
								this.cboFilters_SelectedValueChanged_Allowed = false;
								this.cboFilters.ComboBox.SelectedItem = newView.Filter.Name;
								this.cboFilters_SelectedValueChanged_Allowed = true;
								break;
							}
						}
					}
					else
					{
						//see if the filter is valid
						isFill = false;
						{
							// For a filled view that keeps its filter, a refill happens only when
							// the filter has prompt values.
							foreach (Filter.Row row in newView.Filter.Rows)
							{
								foreach (FilterValue value in row.Values)
								{
									if (value.ValueType == FilterValue.ValueTypes.FilterValue)
									{
										isFill = true;
										break;
									}
								}
							}
						}
					}
				}
				else
				{
					foreach (Filter f in mFile.Filters)
					{
						if ((f.Name == newView.FilterName) && (f.Type == newView.ItemsType))
						{
							newView.Filter = f;
							newView.Highlight = newView.HighlightFilter;
							this.cboFilters_SelectedValueChanged_Allowed = false;
							this.cboFilters.ComboBox.SelectedItem = newView.Filter.Name;
							this.cboFilters_SelectedValueChanged_Allowed = true;
							break;
						}
					}
				}

				// The default-filter reset is used once, on the first refill of the default view.
				if ((isFill == true) && (ResetDefaultFilter == true) && (newView.Name == mFile.DefaultViewName))
				{
					ResetDefaultFilter = false;
				}
			}

			if (mppIsOpen)
			{
				// fill the upper view
				if ((upperView.Filled == false) || (isFill))
				{
					upperView.View = mFile.Views[view];
				}
			}

			if (switching)
			{
				upperView.Dock = DockStyle.Fill;
				this.labelCaption.Text = upperView.View.Name;
				this.upperViewPanel.Controls.Clear();
				this.upperViewPanel.Controls.Add(upperView);
				upperView.Parent = this.upperViewPanel;
				upperView.Focus();
			}
			// When staying on the same view with FillTasks set, the user is prompted only if a
			// prompt value is still empty.
			if ((isFill == false) && (switching == false) && (activeView != null) && (FillTasks == true))
			{
				bool requestValues = false;
				foreach (Filter.Row fr in newView.Filter.Rows)
				{
					foreach (FilterValue fv in fr.Values)
					{
						if (fv.ValueType == FilterValue.ValueTypes.FilterValue && fv.Value == null)
						{
							requestValues = true;
							break;
						}
					}
					if (requestValues)
					{
						break;
					}
				}
				if (requestValues)
				{
					newView.Filter.RequestValues = true;
					Velvario.ZENBETRO.Mpp.FilterValues fv = new Velvario.ZENBETRO.Mpp.FilterValues(upperView.View.Filter, mFile);
					if (fv.ShowDialog() != DialogResult.OK)
					{
						// If the dialog is cancelled, the filter and highlight in force before the
						// switch are restored.
						upperView.View.Filter = tempFilter;
						upperView.View.Highlight = newHighlight;
						this.SwitchFill = false;
					}
				}
			}

			FillTasks = false;

			if (this.mppIsOpen)
			{
				if ((upperView.Filled == false) || (isFill == true))
				{
					this.SwitchFill = ((isFill == true) || (SwitchSort == true));
					Cursor = Cursors.WaitCursor;
					if (this.upperView.RaisesLoadProgressChanged)
					{
						this.upperView.LoadProgressChanged += new MPPFile.LoadProgressChangedDelegate(this.activeView_LoadProgressChanged);
					}
					if (isFill == true)
					{
						Velvario.ZENBETRO.Mpp.FilterValues fv = new Velvario.ZENBETRO.Mpp.FilterValues(upperView.View.Filter, mFile);
						if (fv.ShowDialog() != DialogResult.OK)
						{
							upperView.View.Filter = tempFilter;
							upperView.View.Highlight = newHighlight;
							this.SwitchFill = false;
						}
					}
					this.upperView.Fill(this.mFile, view);
					Cursor = Cursors.Default;
					this.SwitchFill = false;
					this.SwitchSubproject = false;
				}
			}
			this.upperView.ActionsAfterActivated();
			this.activeView = this.upperView;
			this.InitListViewShortcuts();
			this.upperView.Visible = true;
			this.upperView.Invalidate(true);
			this.SetMenuToolbarView();
			// In split mode the lower splitter follows the upper one, so both grids line up.
			if (((this.IsWindowSplit && this.lowerView.HasSplitter) && (this.upperView.HasSplitter)))
			{

				this.lowerView.UpdateSplitterPosition(this.upperView.GetSplitPosition());
			}
			this.upperView.UnhideTimescaleScrollBar();
			// When both panes have a timescale, the upper scrollbar is hidden and the lower pane's
			// scrollbar drives both.
			if (((this.IsWindowSplit && this.upperView.HasTimescale) && this.lowerView.HasTimescale))
			{
				this.upperView.HideTimescaleScrollBar();
			}
			if (((this.IsWindowSplit && this.upperView.HasTimescale) && this.lowerView.HasTimescale))
			{
				// Both scroll ranges are set to the larger maximum. For example, 500 and 300 both
				// become 500, so scrolling to the same value matches.
				int iUpperMaxValue = this.upperView.GetScrollBarMaximumValue();
				int iLowerMaxValue = this.lowerView.GetScrollBarMaximumValue();
				if (iUpperMaxValue > iLowerMaxValue)
				{
					this.lowerView.SetScrollBarMaximumValue(iUpperMaxValue);
				}
				else
				{
					this.upperView.SetScrollBarMaximumValue(iLowerMaxValue);
				}
			}
			// Sync splitter timescales
			if (((this.IsWindowSplit && this.upperView.HasTimescale) && this.lowerView.HasTimescale))
			{
				this.lowerView.ScrollTimescaleTo(this.upperView.GetTimescaleScrollBarValue());
			}

			// Sync views  & hide items.
			if (this.IsWindowSplit)
			{
				// The lower pane shows only the items picked from the upper selection. The
				// timescale is synced again after that, since the item set may have changed.
				this.lowerView.SetVisibleListItemsForLowerView(this.CreateItemsListForLowerView());
				if (((this.IsWindowSplit && this.upperView.HasTimescale) && this.lowerView.HasTimescale))
				{
					this.lowerView.ScrollTimescaleTo(this.upperView.GetTimescaleScrollBarValue());
				}
			}

			//after everything else, make sure to update the toolbar&menu items
			this.toolBarLevel.Items.Clear();
			// The outline-level toolbar is rebuilt from clones of the menu items, so that both can
			// hold the same entries.
			foreach (MenuButtonItem mb in menuProjectOutline.Items)
			{
				toolBarLevel.Items.Add(mb.CloneItem());
			}
		}

		public void SwitchToLowerView(string view)
		{
			SwitchToLowerView(view, false);
		}

		/// <summary>
		/// With JustTimescale set, the pane stays visible and is refilled, but the active view and
		/// menu state are left unchanged.
		/// </summary>
		public void SwitchToLowerView(string view, bool JustTimescale)
		{
			//grab the selected view from the view hashtable
			ScreenControl newScreen = (ScreenControl)AllLowerViews[view];
			//if we don't find a valid view
			if (newScreen == null)
			{
				//we've clicked on the 'more views' button, so run the menu
				if (view == listViewShortcuts.Items[listViewShortcuts.Items.Count-1].Text)
				{
					menuViewMoreViews_Click(null, EventArgs.Empty);
				}
				else
				{
					MessageBox.Show("'" + view + "' is not a valid name for a view");
				}

				return;
			}

			System.Boolean bSwitching = (lowerView != newScreen);
			if (newScreen != null)
			{
				lowerView = newScreen;
				//make sure a call on the timescalelower is false
				newScreen.SetLowerTimescale(false);
			}
			if (!JustTimescale)
			{
				lowerView.Visible = false;
			}
			if (bSwitching == true)
			{				
				
				if (mppIsOpen)
				{
					lowerView.View = mFile.Views[view];
				}
				lowerView.Dock = DockStyle.Fill;
				this.labelCaption.Text = this.lowerView.View.Name;
				this.lowerViewPanel.Controls.Clear();
				this.lowerViewPanel.Controls.Add(lowerView);
				lowerView.Parent = this.lowerViewPanel;

			}
			// A resort also forces a refill when the screen has not changed. SwitchFill is only
			// set during the Fill call.
			if ((bSwitching == true) || (JustTimescale == true) || (SwitchSort == true))
			{
				SwitchFill = true;
				this.lowerView.Fill(this.mFile, view);
				SwitchFill = false;
			}            
			if (!JustTimescale)
			{
				activeView = lowerView;
				// Expand, collapse and the timescale dialog are turned off in the lower pane,
				// which follows the upper pane's items.
				this.lowerView.CanExpand = false;
				this.lowerView.CanCollapse = false;
				this.lowerView.CanShowTimescaleDialog = false;
				this.SetMenuToolbarView();
				if (this.lowerView.HasSplitter && this.upperView.HasSplitter)
				{

					this.lowerView.UpdateSplitterPosition(this.upperView.GetSplitPosition());
				}
			}
			//if upperiew and lowerview has been opened
			if (((this.IsWindowSplit && this.upperView.HasTimescale) && this.lowerView.HasTimescale))
			{
				int iUpperMaxValue = this.upperView.GetScrollBarMaximumValue();
				int iLowerMaxValue = this.lowerView.GetScrollBarMaximumValue();
				if (iUpperMaxValue > iLowerMaxValue)
				{
					this.lowerView.SetScrollBarMaximumValue(iUpperMaxValue);
				}
				else
				{
					this.upperView.SetScrollBarMaximumValue(iLowerMaxValue);
				}
			}
			// Without a lower timescale, the upper pane needs its own timescale scrollbar back.
			if (!this.lowerView.HasTimescale)
			{
				this.upperView.UnhideTimescaleScrollBar();
			}
			if ((this.lowerView.HasTimescale && this.upperView.HasTimescale))
			{
				this.upperView.HideTimescaleScrollBar();
			}
			// Sync splitter timescales
			if ((this.upperView.HasSplitter && this.lowerView.HasSplitter))
			{
				this.lowerView.ScrollTimescaleTo(this.upperView.GetTimescaleScrollBarValue());
			}

			this.lowerView.SetVisibleListItemsForLowerView(this.CreateItemsListForLowerView());
			this.lowerView.Visible = true;
			this.lowerView.Invalidate(true);
		}  

		//this fires any time a selection change in the upper view -> from the event triggered within treelistview
		private void upperView_SelectionChanged(object sender, ArrayList selectedItems)
		{
			if (this.IsWindowSplit == true)
			{
				//changing lower view based on upper view
				this.lowerView.SetVisibleListItemsForLowerView(this.CreateItemsListForLowerView());
				
				//changing scrollbar based on upper view
				if ((this.upperView.HasTimescale == true) && (this.lowerView.HasTimescale == true))
				{
					this.lowerView.ScrollTimescaleTo(this.upperView.GetTimescaleScrollBarValue());
				}
			}
		}
	}
}
