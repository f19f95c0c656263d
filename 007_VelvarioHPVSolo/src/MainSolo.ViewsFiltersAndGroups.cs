/*
 * Builds the screens for the loaded file's views and keeps the split window's lower pane in step
 * with the upper pane. ConstructViews first disposes old screens through DestroyViews, then
 * creates an upper and a lower screen control for every single-layout view with a supported screen
 * type, both sharing that view's ViewData and stored under the view name. SwitchToFilter,
 * SwitchToAutoFilter and SwitchToGroup change the filter or group, refill a view while SwitchFill
 * is true, and rebuild the lower pane's items when IsWindowSplit is set.
 * CreateItemsListForLowerView turns the upper selection into the tasks or resources the lower pane
 * shows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;
using Velvario.HPV_Solo.Screens.Calendar;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Screens.Gantt_Chart;
using Velvario.HPV_Solo.Screens.Network_Diagram;
using Velvario.HPV_Solo.Screens.Resource_Graph;
using Velvario.HPV_Solo.Screens.Resource_Sheet;
using Velvario.HPV_Solo.Screens.Resource_Usage;
using Velvario.HPV_Solo.Screens.Task_Sheet;
using Velvario.HPV_Solo.Screens.Task_Usage;
using TD.SandBar;

namespace Velvario.HPV_Solo
{
	public partial class MainSolo : System.Windows.Forms.Form
	{
		# region Functions

		/// <summary>
		/// Maps the upper pane's selection onto the item type of the lower pane and sorts the
		/// result with a LowerViewComparer built from the lower view's AllItems. The usage-screen
		/// cases are tested before the generic item-type cases, because a usage screen would
		/// otherwise fall into the plainer task or resource branches. It returns null when no
		/// branch matches.
		/// </summary>
		private System.Collections.ArrayList CreateItemsListForLowerView()
		{
			
			System.Collections.ArrayList SelectedItems=upperView.GetSelectedItems();
			System.Collections.ArrayList NewSelectedItems=null;

				// Rows that a group style created are dropped here, so the branches below never
				// see group headers.
				SelectedItems=RemoveGroupSpecificItems(SelectedItems);
				//Special handling for resource usage
				
				if(upperView.View.ScreenType==ScreenTypes.RESOURCE_USAGE && lowerView.View.ItemsType==ClassType.Resource)
				{
					// A resource usage selection is read again through GetSelectedResources. Only
					// Resource objects are kept, and the Contains check keeps the first occurrence
					// of each.
					SelectedItems=RemoveGroupSpecificItems(((SResourceUsage)upperView).GetSelectedResources());
					//delete double entries and add only resources
					NewSelectedItems=new System.Collections.ArrayList();
					foreach (object p in SelectedItems)
						if(p is Resource && !NewSelectedItems.Contains(p))
						{
							NewSelectedItems.Add(p);
						}
						
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}//if(upperView.View.ScreenType==ScreenTypes.RESOURCE_USAGE && 
				// lowerView.View.ItemsType==ClassType.Resource)

				if(upperView.View.ScreenType==ScreenTypes.RESOURCE_USAGE && 
					lowerView.View.ItemsType==ClassType.Task)
				{
					NewSelectedItems=new System.Collections.ArrayList();
					
					foreach (object Obj in SelectedItems)
					{
						if (Obj is Resource)
						{
							Resource Res=(Resource)Obj;
							if (Res==UnassignedRes)
							{
								foreach (Task t in mFile.AllTasks)
								{
									if (!t.IsNull && !t.Summary.Bool)
									{
										bool UnAssigned=t.ResourceAssignments.Count>0;
										if (UnAssigned)
											foreach (ResourceAssignment ra in t.ResourceAssignments)
												if (ra.Resource!=null && ra.Task!=null)
												{
													UnAssigned=false;
													break;
												}
										if (UnAssigned && !NewSelectedItems.Contains(t))
											NewSelectedItems.Add(t);
									}
								}
							}

							AddAllAssignedTasks((Resource)Obj,NewSelectedItems);							
						}
						if (Obj is Task && !NewSelectedItems.Contains(Obj))
						{
							NewSelectedItems.Add(Obj);
						}
					}
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}//if(upperView.View.ScreenType==ScreenTypes.RESOURCE_USAGE && 
				// lowerView.View.ItemsType==ClassType.Task)

				if(upperView.View.ScreenType==ScreenTypes.TASK_USAGE && lowerView.View.ItemsType==ClassType.Task)
				{
					// The task usage selection is taken again from GetSelectedTasks and filtered
					// to non-group Task objects. Unlike the other branches, nothing here removes
					// duplicates.
					SelectedItems=((STaskUsage)upperView)
						.GetSelectedTasks();
					NewSelectedItems=new System.Collections.ArrayList();
					
					SelectedItems=RemoveGroupSpecificItems(SelectedItems);
					foreach (object p in SelectedItems)
					{
						if (p is Task)
						{
							NewSelectedItems.Add(p);
						}
					}
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}//if(upperView.View.ScreenType==ScreenTypes.TASK_USAGE && 
				// lowerView.View.ItemsType==ClassType.Task)
				
				if(upperView.View.ScreenType==ScreenTypes.TASK_USAGE && lowerView.View.ItemsType==ClassType.Resource)
				{
					// Selected tasks expand to their assigned resources, and selected resources
					// are added directly. The Contains checks keep the list free of repeats.
					NewSelectedItems=new System.Collections.ArrayList();
					
					foreach (object Obj in SelectedItems)
					{
						if (Obj is Task)
						{
							AddAllAssignedResources((Task)Obj,NewSelectedItems);
						}
						if (Obj is Resource && !NewSelectedItems.Contains(Obj))
						{
							NewSelectedItems.Add(Obj);
						}
					}
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}//if(upperView.View.ScreenType==ScreenTypes.TASK_USAGE && 
				// lowerView.View.ItemsType==ClassType.Resource)
				
				if(upperView.View.ItemsType==ClassType.Task && lowerView.View.ItemsType==ClassType.Task)
				{
					// When both panes show the same item type, the group-filtered list is passed
					// on as it is. It was built new in RemoveGroupSpecificItems, so sorting it
					// does not reorder the list returned by GetSelectedItems.
					NewSelectedItems=SelectedItems;
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}

				if(upperView.View.ItemsType==ClassType.Resource && lowerView.View.ItemsType==ClassType.Resource)
				{
					NewSelectedItems=SelectedItems;
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}

				// Anything in the selection that is not a Task is ignored. Each task contributes
				// its assigned resources without repeats.
				if(upperView.View.ItemsType==ClassType.Task && lowerView.View.ItemsType==ClassType.Resource)
				{
					NewSelectedItems=new System.Collections.ArrayList();
					foreach (object Obj in SelectedItems)
					{
						if (Obj is Task)
						{
							AddAllAssignedResources((Task)Obj,NewSelectedItems);
						}
					}
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}

				if(upperView.View.ItemsType==ClassType.Resource && lowerView.View.ItemsType==ClassType.Task)
				{
					NewSelectedItems=new System.Collections.ArrayList();
					foreach (object Obj in SelectedItems)
					{
						if (Obj is Resource)
						{
							AddAllAssignedTasks((Resource)Obj,NewSelectedItems);
						}
					}
					NewSelectedItems.Sort(new LowerViewComparer(this.lowerView.View.AllItems));
					return NewSelectedItems;
				}
			// Reached only when the two item types match none of the cases above, so the result is
			// null.
			return NewSelectedItems;
		}//private System.Collections.ArrayList CreateItemsListForLowerView()

		/// <summary>
		/// Returns a new list holding the tasks and resources whose IsCreatedByAGroupStyle is
		/// false. Objects of any other type are dropped too, and the input list is left unchanged.
		/// </summary>
		private System.Collections.ArrayList RemoveGroupSpecificItems(System.Collections.ArrayList list)
		{
			System.Collections.ArrayList newList=new System.Collections.ArrayList();
			foreach (object obj in list)
			{
				if (obj is Task)
					if(!((Task)obj).IsCreatedByAGroupStyle)
						newList.Add(obj);
				if (obj is Resource)
					if(!((Resource)obj).IsCreatedByAGroupStyle)
						newList.Add(obj);
			}
			return newList;
		}

		/// <summary>
		/// Appends each assignment's task in assignment order, skipping null tasks and tasks
		/// already in the list. Items that the caller has already added are therefore not repeated.
		/// </summary>
		private void AddAllAssignedTasks(Resource res ,System.Collections.ArrayList list)
		{
			if (res.ResourceAssignments!=null && res.ResourceAssignments.Count>0)
			{
				foreach (ResourceAssignment ra in res.ResourceAssignments)
				{
					if((ra.Task!=null) && !list.Contains(ra.Task))
					{
						list.Add(ra.Task);
					}
				}
			}
		}
		
		/// <summary>
		/// The count check uses ResourceAssignments, but the loop follows
		/// ResourceAssignmentsSorted, so resources arrive in that sorted order. Null resources and
		/// resources already in the list are skipped.
		/// </summary>
		private void AddAllAssignedResources(Task mTask ,System.Collections.ArrayList list)
		{
			if (mTask.ResourceAssignments!=null && mTask.ResourceAssignments.Count>0)
			{
				foreach (ResourceAssignment ra in mTask.ResourceAssignmentsSorted())
				{
					if ((ra.Resource!=null) && !list.Contains(ra.Resource))
					{
						list.Add(ra.Resource);
					}
				}
			}
		}

		/// <summary>
		/// Besides hiding the second panel, this points activeView back at upperView, so later
		/// filter and group commands act on the pane that is still shown.
		/// </summary>
		private void RemoveSplit()
		{
			lowerViewPanel.Controls.Clear();
			viewContainer.Panel2Collapsed = true;
			IsWindowSplit=false;
			activeView=upperView;
		}

		/// <summary>
		/// Only shows the second panel and sets the flag; the lower pane is not filled here.
		/// </summary>
		private void SplitWindow()
		{
			viewContainer.Panel2Collapsed = false;
			IsWindowSplit = true;
		}

		/// <summary>
		/// Returns true for an unknown view name. For a single view that names a table, it binds a
		/// matching table when none is bound yet. If none matches, it warns with the table name put
		/// in place of $TABLE$ and returns false. For a combined view it checks the top view and
		/// then the bottom view. Because of the &amp;&amp; short-circuit, the bottom view is not
		/// checked once the top one fails, so only one warning appears.
		/// </summary>
		private bool CheckView(string mViewName)
		{
			bool ret=true;

			ViewData DataView=mFile.Views[mViewName];
			if (DataView==null)
				return ret;
			if (DataView.Layout==ViewData.LayoutType.SingleView)
			{
				if (DataView.TableName!=null && DataView.TableName!=string.Empty)
				{
					if (DataView.Table==null)
						foreach (Table Tab in mFile.Tables)
						{
							// A table matches only when its ResourceFlag agrees with whether the
							// view lists resources, so a task table and a resource table with the
							// same name are told apart.
							if (Tab.Name==DataView.TableName && Tab.ResourceFlag==(DataView.ItemsType==ClassType.Resource))
							{
								DataView.Table=Tab;
								break;
							}
						}
					if (DataView.Table==null)
					{
						ret=false;
						MessageBox.Show(Lang.HPVDictionary["kTable_Deleted"].ToString().Replace("$TABLE$",DataView.TableName),
							this.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
			else
			{
				ret=ret && CheckView(DataView.ViewTop);
				ret=ret && CheckView(DataView.ViewBottom);
			}
			return ret;
		}

		/// <summary>
		/// This function switches the views to a dedicated filter.
		/// </summary>
		/// <param name="name">The filter name</param>
		public void SwitchToFilter(string name,bool highlight)
		{
			// Only the first filter whose name and item type both match is used. The FilterValues
			// dialog runs before anything changes, and a result other than OK leaves the current
			// filter in place.
			foreach (Filter Filt in mFile.Filters)
			{
				if(Filt.Name==name && Filt.Type==activeView.View.ItemsType)
				{
					FilterValues FV=new FilterValues(Filt,mFile);
					if (FV.ShowDialog()==DialogResult.OK)
					{
						activeView.View.Filter=Filt;
						activeView.View.Highlight=highlight;

						// cboFilters_SelectedValueChanged_Allowed is held false while the combo
						// selection is set in code, then set back to true.
						cboFilters_SelectedValueChanged_Allowed=false;
						cboFilters.ComboBox.SelectedItem=activeView.View.Filter.Name;
						cboFilters_SelectedValueChanged_Allowed=true;
						// SwitchFill is true only for the duration of the Fill call.
						SwitchFill=true;
						upperView.Fill(mFile, upperView.View.Name);
						SwitchFill=false;
						upperView.ActionsAfterActivated();
						upperView.Invalidate(true);
						if (IsWindowSplit)
						{
							lowerView.SetVisibleListItemsForLowerView(CreateItemsListForLowerView());
						}
					}
					// The combo is set to the active filter's name again after the dialog,
					// whatever its result, so a cancelled dialog shows the filter still in use.
					cboFilters_SelectedValueChanged_Allowed=false;
					cboFilters.ComboBox.SelectedItem=activeView.View.Filter.Name;
					cboFilters_SelectedValueChanged_Allowed=true;
					break;
				}//if type && name
			}//foreach Filter
		}//public void SwitchToFilter(string name,bool highlight)

		/// <summary>
		/// This function switches the views to an AutoFilter.
		/// </summary>
		
		public void SwitchToAutoFilter()
		{
						// Refills with the current filter. Unlike SwitchToFilter, the lower pane
						// is rebuilt while SwitchFill is still true.
						SwitchFill = true;
						upperView.Fill(mFile, upperView.View.Name);
						if (IsWindowSplit)
						{
							lowerView.SetVisibleListItemsForLowerView(CreateItemsListForLowerView());
						}
						SwitchFill = false;
						upperView.ActionsAfterActivated();
						upperView.Invalidate(true);
				
		}//public void SwitchToAutoFilter()
		
		/// <summary>
		/// This function switches the views to a dedicated group.
		/// </summary>
		/// <param name="name">The group name</param>
		public void SwitchToGroup(string name)
		{
			
			// Acts on the first group whose name and item type match the active view.
			foreach (Group Grp in mFile.Groups)
			{
				if(Grp.Name==name && Grp.Type==activeView.View.ItemsType)
				{
					// A group that groups assignments is refused outside the task and resource
					// usage screens. The combo is put back to the current group, a message is
					// shown, and the view is left unchanged.
					if (Grp.GroupAssignments && activeView.View.ScreenType!=ScreenTypes.TASK_USAGE && activeView.View.ScreenType!=ScreenTypes.RESOURCE_USAGE)
					{
						this.comboBoxGroupBy_SelectedValueChanged_Allowed=false;
						comboBoxGroupBy.ComboBox.SelectedItem=activeView.View.Group.Name;
						this.comboBoxGroupBy_SelectedValueChanged_Allowed=true;
						MessageBox.Show(this,msgGroup,
							"Velvario Project Viewer 2007",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						break;
					}

					activeView.View.Group=Grp;
					this.comboBoxGroupBy_SelectedValueChanged_Allowed=false;
					comboBoxGroupBy.ComboBox.SelectedItem=activeView.View.Group.Name;
					this.comboBoxGroupBy_SelectedValueChanged_Allowed=true;
					// FillTasks stays true from here through the optional values dialog and is
					// cleared before the fill.
					FillTasks=true;
					bool RequestAnyValue=false;
					// Looks for any filter value of type AnyValue that has no value yet. The inner
					// break and the outer check stop the scan at the first one found, and a dialog
					// then asks for the values. The dialog's result is not checked.
					foreach (Filter.Row fr in upperView.View.Filter.Rows)
					{
						foreach(FilterValue fv in fr.Values)
						{
							if (fv.ValueType==FilterValue.ValueTypes.AnyValue && fv.Value==null)
							{
								RequestAnyValue=true;
								break;
							}
						}
						if (RequestAnyValue)
							break;
					}
					if (RequestAnyValue)
					{
						upperView.View.Filter.RequestValues=true;
						FilterValues FV=new FilterValues(upperView.View.Filter,mFile);
						FV.ShowDialog();					
					}
					FillTasks=false;
					SwitchFill=true;
					activeView.Fill(mFile,this.activeView.View.Name);
					SwitchFill=false;

					if (IsWindowSplit)
						lowerView.SetVisibleListItemsForLowerView(CreateItemsListForLowerView());
					
					activeView.ActionsAfterActivated();
					activeView.Invalidate(true);
					break;
				}//if type && name
			}//foreach Group
		}//public void SwitchToGroup(string name)
		#endregion Functions

		/// <summary>
		/// Sets every non-summary task that has a parent to one level below that parent, for
		/// example 3 under a parent at level 2. Summary tasks and tasks with no parent keep their
		/// levels.
		/// </summary>
		private void ResetOutline()
		{
			foreach(Task t in mFile.AllTasks)
			{
				if (!t.Summary.Bool)
				{
					if (t.ParentTask != null)
						t.OutlineLevel=t.ParentTask.OutlineLevel+1;
				}
			}
		}//private void ResetOutline()

		#region Construct Views
		/// <summary>
		/// This function initializes each view accordant to its type uses ViewData clases if there are some on MPP file
		/// </summary>
		public void ConstructViews()
		{
			// Same as ConstructViews(false).
			ConstructViews(false);
		}

		public void ConstructViews(bool JustGantt)
		{
			//Free memory used by screens
			DestroyViews();

			// When no file is loaded, the old screens are already disposed and AllViews and
			// AllLowerViews stay as the emptied tables.
			if (mFile==null)
				return;

			AllViews = new System.Collections.Hashtable();
			AllLowerViews = new System.Collections.Hashtable();

			foreach (ViewData dataView in mFile.Views.Values)
			{
				ScreenControl currentView=null, currentLowerView=null;

				// A single view shows the file's table, filter and group of its names; nothing
				// binds them to the view when the file is read.
				if (dataView.Layout==ViewData.LayoutType.SingleView)
					dataView.SetRel(mFile);

				if (dataView.Timescale!=null)
					dataView.LowerTimescale=(Timescale)dataView.Timescale.Clone();

				if (dataView.Layout==ViewData.LayoutType.SingleView)
				{
					if (JustGantt && dataView.ScreenType==ScreenTypes.GANTT_CHART)
					{
						// Hashtable.Add throws ArgumentException if two views share a name, so
						// view names must be unique.
						AllViews.Add(dataView.Name,currentView=new SGanttChart());
						AllLowerViews.Add(dataView.Name,currentLowerView=new SGanttChart());
					}
					else
					{
						switch(dataView.ScreenType)
						{
				
							case ScreenTypes.CALENDAR:
								AllViews.Add(dataView.Name,currentView=new SCalendar());
								AllLowerViews.Add(dataView.Name,currentLowerView=new SCalendar());
								break;
							case ScreenTypes.GANTT_CHART:
								AllViews.Add(dataView.Name,currentView=new SGanttChart());
								AllLowerViews.Add(dataView.Name,currentLowerView=new SGanttChart());
								break;
							case ScreenTypes.NETWORK_DIAGRAM:
								AllViews.Add(dataView.Name,currentView=new  SNetworkDiagram());
								AllLowerViews.Add(dataView.Name,currentLowerView=new  SNetworkDiagram());
								break;
							case ScreenTypes.RESOURCE_GRAPH:
								AllViews.Add(dataView.Name,currentView=new  SResourceGraph());
								AllLowerViews.Add(dataView.Name,currentLowerView=new  SResourceGraph());
								break;
							case ScreenTypes.RESOURCE_SHEET:
								AllViews.Add(dataView.Name,currentView=new  SResourceSheet());
								AllLowerViews.Add(dataView.Name,currentLowerView=new  SResourceSheet());
								break;
							case ScreenTypes.RESOURCE_USAGE:
								AllViews.Add(dataView.Name,currentView=new  SResourceUsage());
								AllLowerViews.Add(dataView.Name,currentLowerView=new  SResourceUsage());
								break;
							case ScreenTypes.TASK_SHEET:
								AllViews.Add(dataView.Name,currentView=new  STaskSheet());
								AllLowerViews.Add(dataView.Name,currentLowerView=new  STaskSheet());
								break;
							case ScreenTypes.TASK_USAGE:
								AllViews.Add(dataView.Name,currentView=new  STaskUsage());
								AllLowerViews.Add(dataView.Name,currentLowerView=new  STaskUsage());
								break;
							default:
								// Views of a type that has no screen here (forms, timeline,
								// team planner) are left out of the View menu.
								continue;
						}//switch(dataView.ScreenType)
					}//if

					// The upper and lower controls share one ViewData, and IsLower tells them
					// apart. Only the upper control is wired to upperView_SelectionChanged.
					currentView.View=dataView;
					currentView.IsLower=false;
				
					currentLowerView.View=dataView;
					currentLowerView.IsLower=true;

					//Create event handler for Selection changes of the views
					currentView.SelectionChanged+=new ScreenControl.DelegateSelectionChanged(upperView_SelectionChanged);
				}
			}
		}//public void ConstructViews(bool JustGantt)
		
		/// <summary>
		/// Disposes every screen in both tables and empties them. The tables themselves are kept,
		/// not set to null.
		/// </summary>
		public void DestroyViews()
		{
			if (AllViews!=null)
			{
				foreach(object obj in AllViews.Values)
				{
					if(obj is IDisposable)
					{
						((IDisposable)obj).Dispose();
					}

					if(obj is System.Windows.Forms.Control)
					{
						((System.Windows.Forms.Control)obj).Dispose();
					}
				}
				AllViews.Clear();
			}
			if (AllLowerViews!=null)
			{
				foreach(object obj in AllLowerViews.Values)
				{
					if(obj is IDisposable)
					{
						((IDisposable)obj).Dispose();
					}

					if(obj is System.Windows.Forms.Control)
					{
						((System.Windows.Forms.Control)obj).Dispose();
					}
				}
				AllLowerViews.Clear();
			}
			// Forces a full garbage collection once the screens are disposed.
			System.GC.Collect();
		}
		#endregion Construct Views
	}
}
