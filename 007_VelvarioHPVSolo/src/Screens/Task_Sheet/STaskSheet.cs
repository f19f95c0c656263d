using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Task_Sheet
{
	/// <summary>
	/// The Task Sheet: the tasks of the view, through its filter, sort, group and auto-filter,
	/// in a grid with the columns of the view's table. The menu commands of a sheet (outline,
	/// selection, columns, copy, export, find, information) act on the grid. The Gantt Chart is
	/// this screen with a chart beside the grid, the Resource Sheet this screen on resources.
	/// </summary>
	public class STaskSheet : ScreenControl
	{
		public GridControl gridControl;
		/// <summary>
		/// Holds the grid, which the auto-filter buttons find as the screen's grandchild.
		/// </summary>
		protected Panel panelGrid;
		/// <summary>
		/// The items the grid shows: the view's, or in the lower pane of a split window those
		/// that go with the selection above.
		/// </summary>
		protected ArrayList mItems;

		public STaskSheet()
		{
			gridControl = new GridControl();
			gridControl.Dock = DockStyle.Fill;
			gridControl.SelectionChanged += new EventHandler(gridControl_SelectionChanged);
			panelGrid = new Panel();
			panelGrid.Dock = DockStyle.Fill;
			panelGrid.Controls.Add(gridControl);
			Controls.Add(panelGrid);

			HasSort = true;
			HasAutoFilter = true;
			CanExpand = true;
			CanCollapse = true;
			CanChangeTable = true;
			CanFind = true;
			CanFilter = true;
			CanAutoFilter = true;
			CanGroup = true;
			CanCopy = true;
			CanInsert = true;
			CanSelectAll = true;
			CanExport = true;
			CanViewTaskInformation = true;
			CanViewTaskNotes = true;
			CanFillControlsAgain = true;
		}

		/// <summary>
		/// The view's tasks, or its resources in a resource view.
		/// </summary>
		protected ArrayList ViewItems
		{
			get { return View.ItemsType == ClassType.Resource ? View.AllResources : View.AllTasks; }
		}

		public override void Fill(MPPFile mFile, string ViewName)
		{
			base.Fill(mFile, ViewName);
			FillControls(mFile, ViewItems);
			Filled = true;
		}

		/// <summary>
		/// Builds the grid on the items.
		/// </summary>
		protected virtual void FillControls(MPPFile file, ArrayList items)
		{
			mItems = items;
			gridControl.ScreenControlParent = this;
			gridControl.Fill(file, View, items, View.ScreenType, 24);
		}

		public override void SetVisibleListItemsForLowerView(ArrayList visibleItems)
		{
			if (View != null && View.mFile != null)
				FillControls(View.mFile, visibleItems ?? new ArrayList());
		}

		public override void FillControlsAgain()
		{
			if (View != null && View.mFile != null && mItems != null)
				FillControls(View.mFile, mItems);
		}

		public override void RefreshTable()
		{
			FillControlsAgain();
		}

		public override void ApplyOptions()
		{
			FillControlsAgain();
		}

		public override void ActionsAfterActivated()
		{
			gridControl.LayoutChanged();
		}

		private void gridControl_SelectionChanged(object sender, EventArgs e)
		{
			RaiseSelectionChanged(this, GetSelectedItems());
		}

		public override ArrayList GetSelectedItems()
		{
			return gridControl.GetSelectedItems();
		}

		public override bool CopyToClipboard()
		{
			return gridControl.CopyToClipboard();
		}

		public override void SelectAll()
		{
			gridControl.SelectAll();
		}

		/// <summary>
		/// Writes the titles and the shown rows; mLevel gets the index of the ID column, the fixed
		/// first one.
		/// </summary>
		public override void WriteInString(ref StringBuilder mString, ref int mLevel)
		{
			gridControl.WriteInString(mString);
			mLevel = 0;
		}

		public override void ExportToCSV()
		{
			gridControl.ExportToCSV();
		}

		public override void HideColumn()
		{
			gridControl.HideColumn();
		}

		protected override bool HideState()
		{
			return gridControl.SelectedColumns().Count > 0;
		}

		public override void InsertColumn()
		{
			gridControl.InsertColumn();
		}

		public override void AutoFilterActivate(bool Active)
		{
			gridControl.AutoFilterActivate(Active);
		}

		public override void ExpandAll()
		{
			gridControl.ExpandAll();
		}

		public override void CollapseAll()
		{
			gridControl.CollapseAll();
		}

		public override void ShowLevel(int level)
		{
			gridControl.ShowLevel(level);
		}

		public override void ExpandSelected()
		{
			gridControl.ExpandSelected();
		}

		public override void CollapseSelected()
		{
			gridControl.CollapseSelected();
		}

		public override void ScrollVTo(int index)
		{
			gridControl.FirstRow = index;
		}

		/// <summary>
		/// The first selected row (or the row of the active cell) is brought into sight.
		/// </summary>
		public override void GoToTask()
		{
			ArrayList rows = gridControl.SelectedRows();
			if (rows.Count > 0)
				gridControl.EnsureVisible((TRow)rows[0]);
		}

		public override void TaskInformation()
		{
			ShowInformation(false);
		}

		public override void TaskNotes()
		{
			ShowInformation(true);
		}

		/// <summary>
		/// The information dialog of the first selected task or resource; rows made by a group
		/// have none.
		/// </summary>
		private void ShowInformation(bool notes)
		{
			ArrayList items = GetSelectedItems();
			if (items.Count == 0)
				return;
			Form dialog = null;
			Task task = items[0] as Task;
			Resource resource = items[0] as Resource;
			if (task != null && !task.IsNull && !task.IsCreatedByAGroupStyle)
				dialog = new TaskInfo(task, notes);
			else if (resource != null && !resource.IsNull && !resource.IsCreatedByAGroupStyle)
				dialog = new ResourceInfo(resource);
			if (dialog != null)
			{
				dialog.ShowDialog(this);
				dialog.Dispose();
			}
		}

		public override void FindTasks_Initiate()
		{
			ArrayList rows = gridControl.SelectedRows();
			FindTasks_status.Index = rows.Count > 0 ? gridControl.TRows.IndexOf((TRow)rows[0]) : -1;
			FindTasks_status.MaximumIndex = gridControl.TRows != null ? gridControl.TRows.Count : 0;
		}

		/// <summary>
		/// Selects the next row, down or up from the last one found, whose task matches the find
		/// dialog's test; false when there is none.
		/// </summary>
		public override bool FindTasks_FindNext()
		{
			if (gridControl.TRows == null)
				return false;
			int step = FindTasks_status.Direction == FindTasks_Status.EDirection.Up ? -1 : 1;
			for (int i = FindTasks_status.Index + step; i >= 0 && i < gridControl.TRows.Count; i += step)
			{
				TRow row = gridControl.TRows[i];
				Task task = row.Tag as Task;
				if (task != null && !task.IsNull && !task.IsCreatedByAGroupStyle && FindTasks_DoesThisTaskMatches(task))
				{
					FindTasks_status.Index = i;
					gridControl.EnsureVisible(row);
					gridControl.SelectRow(row, 1, false, false);
					return true;
				}
			}
			return false;
		}
	}
}
