/*
 * Localizes the main form's captions and loads the resource pool that belongs to the open project.
 * SetLanguage can first build a new Lang from Global.LanguagePath and load it. It then reads every
 * menu caption, toolbar tooltip, shortcut item and cached message from Lang by key, and sorts the
 * shortcut list by the translated text. ProcessRP runs only when mFile has a resource pool. It can
 * ask the user first, then loads the pool, copies its resources into mFile.AllResources and
 * switches to the default view. On a password exception it shows the Password dialog and calls
 * itself again with no confirmation.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TD.SandBar;
using Microsoft.Win32;

using Velvario.ZENBETRO.Mpp;

using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Utils;


using Velvario.HReports;

namespace Velvario.HPV_Solo
{
	// Main Velvario Project Viewer/Solo Menu form
	#region Main Velvario Project Viewer/Solo Application form
	public partial class MainSolo : System.Windows.Forms.Form 
	{
		/// <summary>
		/// ByPass true replaces the Lang field with a freshly loaded instance. False reuses
		/// whatever Lang already holds, so Lang must already be assigned or every ValueForKey call
		/// below throws.
		/// </summary>
		public void SetLanguage(bool ByPass)
		{
			if (ByPass == true)
			{
				// The new instance replaces the field, so any later code that reads Lang sees the
				// newly loaded file.
				Lang = new Velvario.ZENBETRO.Mpp.Lang();

				Lang.PathToLangFile = Global.LanguagePath;
				Lang.LoadLangFile();
			}

			// menu
			this.menuFile.Text				 = Lang.ValueForKey("kFile");
			this.menuFileOpen.Text			 = Lang.ValueForKey("kFile_Open");
			this.menuFileClose.Text			 = Lang.ValueForKey("kFile_Close");
			this.menuFilePageSetup.Text		 = Lang.ValueForKey("kFile_PageSetup");
			this.menuFilePrintPreview.Text	 = Lang.ValueForKey("kFile_PrintPreview");
			this.menuFilePrint.Text			 = Lang.ValueForKey("kFile_Print");
			this.menuFileProperties.Text	 = Lang.ValueForKey("kFile_Properties");
			this.menuFileOpenProject.Text	 = Lang.ValueForKey("kFile_OpenProject");
			this.menuFileOpenODBC.Text		 = Lang.ValueForKey("kFile_OpenODBC");
			this.menuFileExport.Text		= Lang.ValueForKey("kFile_ExportToExcel");
			this.menuFileExit.Text			 = Lang.ValueForKey("kFile_Exit");
			this.menuEdit.Text				 = Lang.ValueForKey("kEdit");
			this.menuEditFind.Text			 = Lang.ValueForKey("kEdit_Find");
			this.menuEditSelectAll.Text		 = Lang.ValueForKey("kEdit_SelectAll");
			this.menuEditCopy.Text			 = Lang.ValueForKey("kEdit_Copy");
			this.menuEditHide.Text			 = Lang.ValueForKey("kFRMInsertColumn_HideColumn");
			this.menuView.Text				 = Lang.ValueForKey("kView");
			this.menuViewCalendar.Text		 = Lang.ValueForKey("kView_Calendar");
			this.menuViewGanttChart.Text	 = Lang.ValueForKey("kView_Gantt_Chart");
			this.menuViewNetworkDiagram.Text = Lang.ValueForKey("kView_Network_Diagram");
			this.menuViewTaskUsage.Text		 = Lang.ValueForKey("kView_Task_Usage");
			this.menuViewTrackingGantt.Text	 = Lang.ValueForKey("kView_Tracking_Gantt");
			this.menuViewResourceGraph.Text	 = Lang.ValueForKey("kView_Resource_Graph");
			this.menuViewResourceSheet.Text	 = Lang.ValueForKey("kView_Resource_Sheet");
			this.menuViewResourceUsage.Text	 = Lang.ValueForKey("kView_Resource_Usage");
			this.menuViewMoreViews.Text		 = Lang.ValueForKey("kView_MoreViews");
			this.menuViewReports.Text		 = Lang.ValueForKey("kView_Reports");
			this.menuViewToolbars.Text		 = Lang.ValueForKey("kView_Toolbars");

			this.menuContextToolbar.Text	 = Lang.ValueForKey("kView_Toolbars");

			this.menuViewToolbarsStandard.Text	 = Lang.ValueForKey("kView_Toolbars_Standard");
			this.menuViewToolbarsFormatting.Text = Lang.ValueForKey("kView_Toolbars_Formatting");
			this.menuContextStandard.Text	 = Lang.ValueForKey("kView_Toolbars_Standard");
			

			this.menuViewToolbarsCaption.Text	 = Lang.ValueForKey("kView_Toolbars_Caption");
			this.menuContextCaption.Text	 = Lang.ValueForKey("kView_Toolbars_Caption");

			this.menuViewToolbarsStatus.Text = Lang.ValueForKey("kView_Toolbars_Status");
			this.menuContextStatus.Text	 = Lang.ValueForKey("kView_Toolbars_Status");


			this.menuViewViewBar.Text	 = Lang.ValueForKey("kView_ViewBar");
			this.menuContextViewBar.Text	 = Lang.ValueForKey("kView_ViewBar");


			this.menuViewHeader.Text		 = Lang.ValueForKey("kView_HeaderFooter");
			this.menuViewZoom.Text			 = Lang.ValueForKey("kView_Zoom");

			this.menuInsert.Text			 = Lang.ValueForKey("kInsert");
			this.menuInsertColumn.Text		 = Lang.ValueForKey("kInsert_Column");
			this.menuFormat.Text			 = Lang.ValueForKey("kFormat");
			this.menuFormatTimescale.Text	 = Lang.ValueForKey("kFormat_Timescale");
			this.menuFormatGridlines.Text	 = Lang.ValueForKey("kFormat_Gridlines");
			this.menuFormatLayout.Text		 = Lang.ValueForKey("kFormat_Layout");
			this.menuTools.Text				 = Lang.ValueForKey("kTools");
			this.menuToolsExternalLinks.Text = Lang.ValueForKey("kTools_LinksBetweenProjects");
			this.menuToolsOptions.Text		 = Lang.ValueForKey("kTools_Options");
			// The ellipsis is added here in code, so the language entry holds only the bare word.
			this.menuToolsSelectLang.Text	 = Lang.ValueForKey("kFRMSelectLanguage_Language") + "...";
			this.menuProject.Text			 = Lang.ValueForKey("kProject");
			this.menuProjectSort.Text		 = Lang.ValueForKey("kProject_Sort");
			this.menuProjectFiltered.Text	 = Lang.ValueForKey("kProject_Filter");
			this.menuProjectFilteredMore.Text = Lang.ValueForKey("kProject_FilterMore");
			this.menuProjectAutoFilter.Text  = Lang.ValueForKey("kProject_Autofilter");
			this.menuProjectGroup.Text		 = Lang.ValueForKey("kProject_GroupBy");
			this.menuProjectGroupMore.Text	 = Lang.ValueForKey("kProject_GroupMore");
			this.menuProjectOutline1.Text		 = Lang.ValueForKey("kProject_Outline");
			this.menuProjectOutline.Text		 = Lang.ValueForKey("kProject_Show");
			this.menuProjectOutlineShowSub.Text	 = Lang.ValueForKey("kProject_Outline_ShowSubtasks");
			this.menuProjectOutlineHideSub.Text	 = Lang.ValueForKey("kProject_Outline_HideSubtasks");
			this.menuProjectTaskInformation.Text = Lang.ValueForKey("kProject_TaskInfo");
			this.menuProjectTaskNotes.Text	 = Lang.ValueForKey("kProject_TaskNotes");
			this.menuProjectProjectInformation.Text = Lang.ValueForKey("kProject_Information");
 
			this.menuProjectSortTStart.Text	 = Lang.ValueForKey("kFRMSort_ByStart");
			this.menuProjectSortTFinish.Text = Lang.ValueForKey("kFRMSort_ByFinish");
			this.menuProjectSortTPriority.Text = Lang.ValueForKey("kFRMSort_ByPriority");
			this.menuProjectSortTCost.Text	 = Lang.ValueForKey("kFRMSort_ByCost");
			this.menuProjectSortTID.Text	 = Lang.ValueForKey("kFRMSort_ByID");
			this.menuProjectSortSortBy.Text	 = Lang.ValueForKey("kFRMSort");
			this.menuProjectSortRCost.Text	 = Lang.ValueForKey("kFRMSort_ByCost");
			this.menuProjectSortRID.Text	 = Lang.ValueForKey("kFRMSort_ByID");
			this.menuProjectSortRName.Text	 = Lang.ValueForKey("kFRMSort_ByName");
			this.menuCollaborate.Text		 = Lang.ValueForKey("kCollaborate");
			this.menuCollaborateOptions.Text = Lang.ValueForKey("kCollaborate_Options");
			this.menuWindow.Text			 = Lang.ValueForKey("kWindow");
			this.menuSplit.Text				 = Lang.ValueForKey("kWindow_Split");
			this.menuHelp.Text				 = Lang.ValueForKey("kHelp");
			this.menuHelpHelp.Text			 = Lang.ValueForKey("kHelp_HPVHelp");
			this.menuHelpRegister.Text		 = Lang.ValueForKey("kHelp_Register");
			this.menuHelpAbout.Text			 = Lang.ValueForKey("kHelp_About");

			// Toolbars
			this.toolBarStandard.Text		 = Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kView_Toolbars_Standard"));
			// Toolbar texts and tooltips reuse the menu keys but pass each value through
			// MPPUtility.RemoveAmp, while menu captions take the raw value.
			this.toolBarFormatting.Text		 = Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kView_Toolbars_Formatting"));

			this.toolBarOpen.ToolTipText			= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_Open"));
			this.toolBarODBC.ToolTipText			= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_OpenODBC"));
			this.toolBarProject.ToolTipText			= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_OpenProject"));
			this.toolBarClose.ToolTipText			= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_Close"));
			this.toolBarPageSetup.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_PageSetup"));
			this.toolBarPrint.ToolTipText			= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_Print").ToString());
			this.toolBarPrintPreview.ToolTipText	= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFile_PrintPreview"));

			this.toolBarExpand.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_Outline_ShowSubtasks"));
			this.toolBarCollapse.ToolTipText	= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_Outline_HideSubtasks"));
			this.toolBarZoomIn.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kToolbar_ZoomIn"));
			this.toolBarZoomOut.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kToolbar_ZoomOut"));
			this.toolBarFind.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kEdit_Find"));
			this.toolBarGoToTask.ToolTipText	= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kToolbar_GoToTask"));
			this.toolBarSort.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_Sort"));
			this.toolBarFilter.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_FilterMore"));

			this.toolBarAbout.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kHelp_About"));
			this.toolBarReports.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kView_Reports"));
			this.toolBarCopy.ToolTipText		= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kEdit_Copy"));
			this.toolBarTaskInformation.ToolTipText = Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_TaskInfo"));
			this.toolBarTaskNotes.ToolTipText	= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_TaskNotes"));
			this.comboBoxGroupBy.ToolTipText	= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kProject_GroupBy"));
			this.cboFilters.ToolTipText			= Velvario.ZENBETRO.Mpp.MPPUtility.RemoveAmp(Lang.ValueForKey("kFRMFilter"));

			// Captions are set by position, and the regrouping below relies on the same index
			// ranges: 0–4 form the task group, 5–7 the resource group and 8 the More Views item.
			// Every index up to 8 must exist.
			this.listViewShortcuts.Items[0].Text = Lang.ValueForKey("kView_Calendar");
			this.listViewShortcuts.Items[1].Text = Lang.ValueForKey("kView_Gantt_Chart");
			this.listViewShortcuts.Items[2].Text = Lang.ValueForKey("kView_Network_Diagram");
			this.listViewShortcuts.Items[3].Text = Lang.ValueForKey("kView_Task_Usage");
			this.listViewShortcuts.Items[4].Text = Lang.ValueForKey("kView_Tracking_Gantt");
			this.listViewShortcuts.Items[5].Text = Lang.ValueForKey("kView_Resource_Graph");
			this.listViewShortcuts.Items[6].Text = Lang.ValueForKey("kView_Resource_Sheet");
			this.listViewShortcuts.Items[7].Text = Lang.ValueForKey("kView_Resource_Usage");
			this.listViewShortcuts.Items[8].Text = Lang.ValueForKey("kView_MoreViews");


			// Each SortedList is keyed by the translated caption, so its values come back in the
			// string order of Comparer.Default (current culture). Two items in one group with the
			// same translated text would make Add throw ArgumentException. For example, task
			// captions "Gantt" and "Calendar" come back as Calendar, Gantt.
			SortedList SLTask = new SortedList();
			SortedList SLResource = new SortedList();

			// The More Views item is held aside so it is always re-added last, whatever its
			// caption sorts to.
			ListViewItem lviMore = this.listViewShortcuts.Items[8];
			for(int i = 0;i<5;i++)
			{
				SLTask.Add(this.listViewShortcuts.Items[i].Text,this.listViewShortcuts.Items[i]);
			}

			for(int i = 5;i<8;i++)
			{
				SLResource.Add(this.listViewShortcuts.Items[i].Text,this.listViewShortcuts.Items[i]);
			}

			// The list is emptied before the same ListViewItem objects are added back. A
			// ListViewItem cannot be added while it still belongs to a ListView.
			this.listViewShortcuts.Items.Clear();

			for(int i = 0;i<5;i++)
			{
				// GetByIndex(i) returns the value at the i-th position in key order. After this
				// loop the task group fills indexes 0–4 again, now sorted.
				this.listViewShortcuts.Items.Add((ListViewItem)SLTask.GetByIndex(i));
			}

			for(int i = 0;i<3;i++)
			{
				this.listViewShortcuts.Items.Add((ListViewItem)SLResource.GetByIndex(i));
			}
			this.listViewShortcuts.Items.Add(lviMore);


			// The reused items may keep their earlier Selected or Focused state, so both are
			// cleared on every item.
			foreach (ListViewItem oLVItem in this.listViewShortcuts.Items)
			{
				oLVItem.Selected = false;
				oLVItem.Focused = false;
			}
		
			
			// The caption is always set to the Gantt Chart text, whichever view is showing.
			this.labelCaption.Text = Lang.ValueForKey("kView_Gantt_Chart");

			this.toolBarLevel.Text = Lang.ValueForKey("kProject_Show");
            this.menuContextLevelAll.Text = Lang.ValueForKey("kProject_ShowAll");
			this.menuOutlineLevelAll.Text = this.menuContextLevelAll.Text;


			// The template carries a %1 placeholder that is replaced by the level number. A
			// template "Level %1" gives "Level 3" for the third entry. Each context-menu caption
			// is then copied to the matching outline menu item, so both menus read the same.
			string sLevel = Lang.ValueForKey("kProject_ShowOutlineLevel");

			this.menuContextLevel1.Text	 = sLevel.Replace("%1","1");
			this.menuOutlineLevel1.Text = this.menuContextLevel1.Text;
			this.menuContextLevel2.Text	 = sLevel.Replace("%1","2");
			this.menuOutlineLevel2.Text = this.menuContextLevel2.Text;
			this.menuContextLevel3.Text	 = sLevel.Replace("%1","3");
			this.menuOutlineLevel3.Text = this.menuContextLevel3.Text;
			this.menuContextLevel4.Text	 = sLevel.Replace("%1","4");
			this.menuOutlineLevel4.Text = this.menuContextLevel4.Text;
			this.menuContextLevel5.Text	 = sLevel.Replace("%1","5");
			this.menuOutlineLevel5.Text = this.menuContextLevel5.Text;
			this.menuContextLevel6.Text	 = sLevel.Replace("%1","6");
			this.menuOutlineLevel6.Text = this.menuContextLevel6.Text;
			this.menuContextLevel7.Text	 = sLevel.Replace("%1","7");
			this.menuOutlineLevel7.Text = this.menuContextLevel7.Text;
			this.menuContextLevel8.Text	 = sLevel.Replace("%1","8");
			this.menuOutlineLevel8.Text = this.menuContextLevel8.Text;
			this.menuContextLevel9.Text	 = sLevel.Replace("%1","9");
			this.menuOutlineLevel9.Text = this.menuContextLevel9.Text;



			// Table, Filter and Group By
			m_Tasks		= Lang.ValueForKey("kFRMFilter_Filters_AllTasks");
			// Both strings are kept in fields for use elsewhere in the form, so they are only
			// refreshed when SetLanguage runs.
			m_Resources	= Lang.ValueForKey("kFRMFilter_Filters_AllResources");


			this.menuViewTablesMore.Text = Lang.ValueForKey("kTableMore");

			// menuViewTable keeps this "kTable" value with the ": " suffix. The m_Table field
			// itself is reassigned from a different key at the end of the method.
			m_Table				= Lang.ValueForKey("kTable").ToString()+": ";
			this.menuViewTable.Text		= this.m_Table;

			// Each drop-down list is made 100 pixels wider than its combo box. A 150-pixel combo
			// opens a 250-pixel list. This is recomputed from the current width on each call, not
			// added to the previous drop-down width.
			cboFilters.ComboBox.DropDownWidth		= this.cboFilters.ComboBox.Width + 100;
			comboBoxGroupBy.ComboBox.DropDownWidth	= this.comboBoxGroupBy.ComboBox.Width + 100;

			// These messages are cached for later dialogs. ProcessRP uses m_PasswordIncorrect when
			// the pool reports an incorrect password.
			mMessage1					= Lang.ValueForKey("kFRMMain_MessageNoDataPrint");
			m_PasswordIncorrect			= Lang.ValueForKey("kFRMPassword_pass_incorrect");
			ErrPrinter					= Lang.ValueForKey("kFRMMainSolo_PrinterConnectionError");
			m_Table						= Lang.ValueForKey("kFRMMainSolo_Table");

		}

		/// <summary>
		/// Does nothing unless the project has a resource pool. RequestConfirmation true shows
		/// OpenResourcePool, and loading goes ahead only on DialogResult.Yes. False skips the
		/// prompt, as the password retries below do.
		/// </summary>
		private void ProcessRP(bool RequestConfirmation)
		{
			if (this.mFile.HasResourcePool)
			{
				bool OpenRP = true;
				
				if (RequestConfirmation)
				{
					OpenResourcePool RP = new OpenResourcePool();
					OpenRP = RP.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
					RP.Dispose();
					// Handles pending window messages, such as repaints of the area the dialog
					// covered, before the blocking pool load starts.
					Application.DoEvents();
				}

				if (OpenRP)
				{
					try
					{
						// The pool is always loaded from its local path. That same path is shown
						// to the user if the load fails.
						mFile.LoadResourcePool(mFile.ResourcePool.ResourcePoolLocalPath);
						// ArrayList.Clone is a shallow copy. mFile gets its own list, but the
						// resource objects in it are shared with the pool file.
						mFile.AllResources = (ArrayList)mFile.ResourcePool.RPFile.AllResources.Clone();
						// The flag is set before SwitchToView, and the view chosen is the
						// project's default view, not the one currently shown.
						this.RefreshView = true;
						this.SwitchToView(mFile.DefaultViewName);
					}
					catch (Velvario.ZENBETRO.Mpp.MPPPasswordException ex)
					{
						// The cursor and status are reset before any dialog opens, so the user is
						// not left with a wait state behind the modal window.
						this.Cursor = System.Windows.Forms.Cursors.Default;
						this.UpdateStatus(0);

						// The branch is chosen by the message key MPPFile throws. Any other message
						// falls through to the generic error.
						if (ex.Message == "kException_InvalidPass") 
						{
							// The Password dialog works on the pool's RPFile. Afterward, a
							// non-empty PasswordProtection triggers a retry through
							// ProcessRP(false). Retries go on as long as loads keep failing and
							// the dialog keeps leaving a value. If PasswordProtection is empty,
							// the method simply ends.
							Password f = new Password(this, ex.File, this.mFile.ResourcePool.RPFile);
							f.ShowDialog();
							f.Dispose();
							if (this.mFile.ResourcePool.RPFile.PasswordProtection != "") 
							{ 
								// password&protection are populated from RPFile
									ProcessRP(false); // bypass user input
							}
						} 
						else if (ex.Message == "kException_IncorectPass") 
						{
							// m_PasswordIncorrect
							ex = new Velvario.ZENBETRO.Mpp.MPPPasswordException(m_PasswordIncorrect, ex.File);
							// The raw message key is replaced by the localized text before it is
							// shown. The same dialog-and-retry path then follows as for an invalid
							// password.
							ErrorHandler.ShowError(this.Name, "FileOpen", ex);

							Password f = new Password(this, ex.File, this.mFile.ResourcePool.RPFile);
							f.ShowDialog();
							f.Dispose();
							if (this.mFile.ResourcePool.RPFile.PasswordProtection != "") 
							{ 
								// password&protection are populated from RPFile
								ProcessRP(false); // bypass user input
							}

						} 
						else
						{
							// Any other password exception is shown as a generic FileOpen error,
							// with no retry.
							ErrorHandler.ShowError(this.Name, "FileOpen", ex);
						}
					}
					catch (System.Exception)
					{
						// Every other failure ends in one warning, with $RESPOOL$ in the text
						// replaced by the pool's local path. This text comes from Global.lang, not
						// the form's Lang field. Exceptions thrown inside a nested retry are
						// handled by that nested call's own catch blocks.
						MessageBox.Show(Global.lang.ValueForKey("kFRMMainSolo_ResourcePoolError").Replace("$RESPOOL$", this.mFile.ResourcePool.ResourcePoolLocalPath), ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}
	}
	#endregion
}
