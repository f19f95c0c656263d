/*
 * Builds and holds a grid's rows as TRow objects in one list. ShareConstructor turns a list of
 * tasks, resources or resource assignments into rows. On usage screens it adds child rows for
 * assignments. On resource usage screens it can also add a parent row for tasks with no usable
 * assignment. When the grid has a view, the rows are then linked to parent rows by UniqueID, using
 * the view name as the key into each item's ParentItem. Highlight moves the Highlighted flag from
 * the old index to the new one, and Dispose disposes every row.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Velvario.ZENBETRO;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Common.TGridEvents
{
	public class TRowsCollection : CollectionBase, IDisposable
	{
		/// <summary>
		/// -1 means no row is highlighted. An index at or past Count is stored but flags no row.
		/// </summary>
		private int mHighlight = -1;
		private TColumnsCollection mColumns;
		
		public GridControl ParentGrid;

		public int Highlight
		{
			get
			{
				return(mHighlight);
			}
			
			set
			{
				// The old row is cleared first. The bounds check skips an index that no longer
				// exists because rows were removed.
				if(mHighlight != -1 &&
					mHighlight < Count)
				{
					this[mHighlight].Highlighted = false;
				}

				mHighlight = value;
				if(mHighlight != -1 &&
					mHighlight < Count)
				{
					this[mHighlight].Highlighted = true;
				}
			}
		}

		public TRow this[int index] 
		{ 
			get{ return((TRow)List[index]); } 
			set{ List[index] = value; } 
		}

		/// <summary>
		/// Leaves the list empty and does not set the grid's ScreenType; rows come later through
		/// Add.
		/// </summary>
		public TRowsCollection(GridControl grid, TColumnsCollection _Columns) {
			mColumns = _Columns;
			ParentGrid = grid;
		}

		public TRowsCollection(GridControl grid, ArrayList _Rows , TColumnsCollection _Columns, bool _ShowProjectSummary) {
			// Passes -1 cast to ScreenTypes as the screen type, which ShareConstructor stores on
			// the grid.
			ShareConstructor(grid, _Rows, _Columns, _ShowProjectSummary, unchecked((ScreenTypes)(-1)));
		}

		public TRowsCollection(GridControl grid, ArrayList _Rows , TColumnsCollection _Columns, bool _ShowProjectSummary, ScreenTypes ScreenType) {
			ShareConstructor(grid, _Rows, _Columns, _ShowProjectSummary, ScreenType);
		}
		public void ShareConstructor(GridControl grid, ArrayList _Rows , TColumnsCollection _Columns, bool _ShowProjectSummary, ScreenTypes ScreenType) {
			// An empty view name turns off the parent-linking pass further down.
			string sParentItem = (grid.mView != null ? grid.mView.Name : "");
			ParentGrid = grid;
			ParentGrid.ScreenType = ScreenType;
			mColumns = _Columns;
			ArrayList aCols = mColumns.GetList();
			TRow trUnassignedParent = null;

			if(ScreenType == ScreenTypes.RESOURCE_USAGE && grid.mView != null && !grid.mView.Group.GroupAssignments) {
				bool bShowUnassigned = true;
				Resource r = new Resource(ParentGrid.mFile, true);
				// Unassigned rows are added only if the view filter accepts a new Resource built
				// from the file.
				bShowUnassigned = ParentGrid.mView.Filter.Passes(r);
				if(bShowUnassigned) {
					ArrayList aUnassigned = new ArrayList();
					foreach(Task t in grid.mView.mFile.AllTasks) {
						if(!t.IsNull && !t.Summary.Bool) {
							// A task counts as unassigned only if it has assignments and none of
							// them has both a resource and a task. Tasks with no assignments are
							// skipped, so ResourceAssignments[0] below always exists.
							bool bNoAssi = t.ResourceAssignments.Count > 0;
							if(bNoAssi) {
								foreach(ResourceAssignment ra in t.ResourceAssignments) {
									if(ra.Resource != null && ra.Task != null) {
										bNoAssi = false;
										break;
									}
								}
							}
							if(bNoAssi) {
								aUnassigned.Add(t);
							}
						}
					}
					if(aUnassigned.Count > 0) {
						trUnassignedParent = new TRow(ParentGrid, null, aCols, null, null);
						trUnassignedParent.Level = 1;
						foreach(TColumn tc in aCols) {
							// The label goes into the first column whose FieldType is 1.
							if(tc.FieldType == 1) {
								((TCell)trUnassignedParent.Cells[aCols.IndexOf(tc)]).Text = "Unassigned";
								break;
							}
						}
						List.Add(trUnassignedParent);
						foreach(Task t in aUnassigned) {
							TRow trr = new TRow(ParentGrid, t, aCols, trUnassignedParent, t.ResourceAssignments[0]);
							List.Add(trr);
						}
					}
				}
			}
			//Rows  
			TRow trParent = null;
			Hashtable hRows = new Hashtable();
			foreach (object o in _Rows) {
				if(ScreenType != ScreenTypes.TASK_USAGE || (o is Task && !((Task)o).IsNull)) {
					TRow trNew;
					if(o is ResourceAssignment) {
						// The parent row is found only if the item that ParentItem returns for the
						// view name came earlier in _Rows; otherwise the parent is null.
						trParent = (TRow)hRows[((ResourceAssignment)o).ParentItem[sParentItem]];
						trNew = new TRow(ParentGrid, ((ResourceAssignment)o).Task, aCols, trParent, o);
					}else {
						trNew = new TRow(ParentGrid, o, aCols, null, null);
					}
					// Hashtable.Add throws if the same object appears twice in _Rows.
					hRows.Add(o, trNew );
					List.Add(trNew);
					if(ScreenType == ScreenTypes.TASK_USAGE && o is Task) {
						Task t = (Task)o;
						if(t.ResourceAssignments != null && t.ResourceAssignments.Count > 0) {
							foreach(ResourceAssignment ra in t.ResourceAssignmentsSorted()) {
								if(ra.Resource != null) {
									TRow tr = new TRow(ParentGrid, ra.Resource, aCols, trNew, ra);
									List.Add(tr);
								}
							}
						}
					}
					if(ScreenType == ScreenTypes.RESOURCE_USAGE && o is Resource) {
						trNew.Level = 1;
						if(grid.mView != null && !grid.mView.Group.GroupAssignments) {
							Resource r = (Resource)o;
							if(r.ResourceAssignments != null && r.ResourceAssignments.Count > 0) {
								foreach(ResourceAssignment ra in r.ResourceAssignments) {
									if(ra != null) {
										TRow tr = new TRow(ParentGrid, ra.Task, aCols, trNew, ra);
										List.Add(tr);
									}
								}
							}
						}
					}
				}
			}
			if(sParentItem != "") {
				if(ParentGrid.mView.ItemsType == ClassType.Task) {
					Hashtable hWBS = new Hashtable();
					foreach(TRow r in List) {
						// Only the first row seen for each UniqueID is indexed, so only that row
						// is linked.
						if(r.Tag is Task && !hWBS.ContainsKey(((Task)r.Tag).UniqueID)) {
							hWBS.Add(((Task)r.Tag).UniqueID, r);
						}
					}

					foreach(TRow r in hWBS.Values) {
						Task t = (Task)r.Tag;
						Task tt = (Task)t.ParentItem[sParentItem];
						if(tt != null && hWBS.Contains(tt.UniqueID)) {
							TRow trt = (TRow)hWBS[tt.UniqueID];
							r.Parent = trt;
							trt.SubRows.Add(r);
						}
					}
				}else {
					Hashtable hWBS = new Hashtable();
					foreach(TRow r in List) {
						if(r.Tag is Resource && !hWBS.ContainsKey(((Resource)r.Tag).UniqueID)) {
							hWBS.Add(((Resource)r.Tag).UniqueID, r);
						}
					}

					foreach(TRow r in hWBS.Values) {
						Resource t = (Resource)r.Tag;
						Resource tt = (Resource)t.ParentItem[sParentItem];
						if(tt != null && hWBS.Contains(tt.UniqueID)) {
							TRow trt = (TRow)hWBS[tt.UniqueID];
							r.Parent = trt;
							trt.SubRows.Add(r);
							// The parent's level may not be final yet, because Hashtable order is
							// arbitrary; the next loop recomputes it.
							r.Level = trt.Level + 1;
						}
					}

					// Walks up to the topmost indexed ancestor and sets the level to that
					// ancestor's level plus the depth. For example, a root at level 1 with a row
					// two steps below gives level 3.
					foreach(TRow r in hWBS.Values) {
						TRow trRoot = r;
						int iDepth = 0;
						Resource tt = (Resource)((Resource)r.Tag).ParentItem[sParentItem];
						while(tt != null && hWBS.Contains(tt.UniqueID)) {
							trRoot = (TRow)hWBS[tt.UniqueID];
							iDepth++;
							tt = (Resource)tt.ParentItem[sParentItem];
						}
						if(iDepth > 0) {
							r.Level = trRoot.Level + iDepth;
						}
					}
				}
			}
			//Don't show Project Summary
			if(!_ShowProjectSummary && List.Count > 0 && _Rows.Count > 0 && _Rows[0] is Task && ((Task)_Rows[0]).UniqueID == 0) {
				// Drops the first row of the list when the first input item is the task with
				// UniqueID 0.
				List.RemoveAt(0);
			}
		}
		public void Add(object _Value) {
			// The new row has no parent or assignment and uses the current column list.
			List.Add( new TRow(ParentGrid, _Value, mColumns.GetList(), null, null));
		}
		public ArrayList GetListClone() {
			// Shallow copy, so the rows themselves are shared.
			return((ArrayList)InnerList.Clone());
		}
		public ArrayList GetList() {
			// Returns the live inner list, so changes to it change this collection.
			return(InnerList);
		}

		public int IndexOf(TRow mRow) {
			return(InnerList.IndexOf(mRow));
		}

		public void Dispose() {
			if(InnerList != null) {
				// Rows are disposed but stay in the list.
				foreach(TRow t in InnerList) { t.Dispose(); }
			}
		}
	}
}
