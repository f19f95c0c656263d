using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Task_Usage
{
	/// <summary>
	/// The Task Usage view: on the left the grid with each task of the view and under it a row
	/// per assignment (its resource), on the right the work of each row in each period of the
	/// timescale (UnitUsage), read from TUCachedColumns and laid out as a TaskUsageInfo row of
	/// TaskUsageDay cells. The right side follows the grid's rows; its own scroll bar moves
	/// through time, and Zoom In, Zoom Out and the Zoom dialog change the periods. The Resource
	/// Usage view is this screen on resources (SResourceUsage).
	/// </summary>
	public class STaskUsage : ScreenControl
	{
		public GridControl gridControl;
		public PanelUsage panelUsage;
		public UnitUsage unit;
		protected SplitContainer splitContainer;
		protected HScrollBar hScrollBarTime;
		protected TUCachedColumns cache;
		/// <summary>
		/// The items the grid shows: the view's, or in the lower pane of a split window those that
		/// go with the selection above.
		/// </summary>
		protected ArrayList mItems;
		private MPPFile file;
		private Zoom zoom;

		/// <summary>
		/// Background of the rows of tasks (or resources), as against their assignments.
		/// </summary>
		private static readonly Brush ItemRowBrush = new SolidBrush(Color.FromArgb(255, 255, 225));

		public STaskUsage()
		{
			gridControl = new GridControl();
			gridControl.Dock = DockStyle.Fill;
			gridControl.SelectionChanged += new EventHandler(gridControl_SelectionChanged);
			gridControl.FirstRowChanged += new EventHandler(gridControl_Changed);
			gridControl.RowExpanded += new GridControl.RowsEventHandler(gridControl_Rows);
			gridControl.RowCollapsed += new GridControl.RowsEventHandler(gridControl_Rows);
			gridControl.NumberOfRowsForRowChanged += new GridControl.RowsEventHandler(gridControl_Rows);

			panelUsage = new PanelUsage();
			panelUsage.Dock = DockStyle.Fill;
			panelUsage.BackColor = Color.White;
			panelUsage.Paint += new PaintEventHandler(panelUsage_Paint);
			panelUsage.MouseDown += new MouseEventHandler(panelUsage_MouseDown);
			panelUsage.MouseWheel += new MouseEventHandler(panelUsage_MouseWheel);
			panelUsage.Resize += new EventHandler(panelUsage_Resize);
			hScrollBarTime = new HScrollBar();
			hScrollBarTime.Dock = DockStyle.Bottom;
			hScrollBarTime.Scroll += new ScrollEventHandler(hScrollBarTime_Scroll);

			splitContainer = new SplitContainer();
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Panel1.Controls.Add(gridControl);
			splitContainer.Panel2.Controls.Add(panelUsage);
			splitContainer.Panel2.Controls.Add(hScrollBarTime);
			Controls.Add(splitContainer);

			HasSort = true;
			HasZoom = true;
			CanExpand = true;
			CanCollapse = true;
			CanChangeTable = true;
			CanFilter = true;
			CanGroup = true;
			CanCopy = true;
			CanSelectAll = true;
			CanExport = true;
			CanShowTimescaleDialog = false;
			CanViewTaskInformation = true;
			CanViewTaskNotes = true;
			CanFillControlsAgain = true;
			HasSplitter = true;
		}

		/// <summary>
		/// The kind of rows the grid builds under each item.
		/// </summary>
		protected virtual ScreenTypes GridScreenType
		{
			get { return ScreenTypes.TASK_USAGE; }
		}

		/// <summary>
		/// The view's tasks, or its resources on a resource usage view.
		/// </summary>
		protected virtual ArrayList ViewItems
		{
			get { return View.AllTasks; }
		}

		protected virtual TUCachedColumns CreateCache(MPPFile mFile)
		{
			return new TUCachedColumns(this, mFile);
		}

		public override void Fill(MPPFile mFile, string ViewName)
		{
			base.Fill(mFile, ViewName);
			FillControls(mFile, ViewItems);
			Filled = true;
		}

		/// <summary>
		/// Builds the grid on the items and the work of the periods afresh; the timescale keeps
		/// its units and its place.
		/// </summary>
		protected virtual void FillControls(MPPFile mFile, ArrayList items)
		{
			file = mFile;
			mItems = items;
			if (cache != null)
				cache.Dispose();
			cache = CreateCache(mFile);
			if (unit == null)
			{
				unit = new UnitUsage(mFile, mFile.ProjectHeader.StartDate.Date);
				zoom = new Zoom(unit);
			}
			gridControl.ScreenControlParent = this;
			gridControl.Fill(mFile, View, items, GridScreenType, 2 * Unit.TierHeight);
			UpdateTimeRange();
			panelUsage.Invalidate();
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
			panelUsage.Invalidate();
		}

		#region the timescale side
		/// <summary>
		/// The first period of the project, where the time scroll bar starts.
		/// </summary>
		private DateTime ProjectStart
		{
			get { return unit.StartOfUnit(file.ProjectHeader.StartDate, unit.bottomUnitsIndex); }
		}

		/// <summary>
		/// The time scroll bar runs over the project's periods, with three to spare.
		/// </summary>
		private void UpdateTimeRange()
		{
			if (unit == null || file == null)
				return;
			int visible = Math.Max(1, panelUsage.ClientSize.Width / unit.width);
			int steps = Math.Max(0, unit.GetDistanceInUnits(file.ProjectHeader.StartDate, file.ProjectHeader.FinishDate) + 3 - visible);
			hScrollBarTime.Minimum = 0;
			hScrollBarTime.SmallChange = 1;
			hScrollBarTime.LargeChange = visible;
			hScrollBarTime.Maximum = steps + visible - 1;
			hScrollBarTime.Value = Math.Max(0, Math.Min(unit.GetDistanceInUnits(ProjectStart, unit.hDate), steps));
			hScrollBarTime.Enabled = steps > 0;
			unit.hDate = unit.AddUnits(ProjectStart, unit.bottomUnitsIndex, hScrollBarTime.Value);
		}

		private void hScrollBarTime_Scroll(object sender, ScrollEventArgs e)
		{
			if (unit == null)
				return;
			unit.hDate = unit.AddUnits(ProjectStart, unit.bottomUnitsIndex, e.NewValue);
			panelUsage.Invalidate();
		}

		private void panelUsage_Resize(object sender, EventArgs e)
		{
			UpdateTimeRange();
			panelUsage.Invalidate();
		}

		/// <summary>
		/// What a row's work is kept under in the cache: the assignment of an assignment row,
		/// otherwise the row's task.
		/// </summary>
		protected virtual object UsageKey(TRow row)
		{
			return row.Tag2 is ResourceAssignment ? row.Tag2 : row.Tag;
		}

		/// <summary>
		/// The row of the grid as a usage row: one cell per period shown from the first date on,
		/// across width pixels, at y, holding the row's work in that period.
		/// </summary>
		public TaskUsageInfo UsageRow(TRow row, int y, int width)
		{
			TaskUsageInfo info = new TaskUsageInfo();
			info.objUsage = UsageKey(row);
			info.ResAssign = row.Tag2 as ResourceAssignment;
			info.OutlineLevel = row.Level;
			// Assignment rows are written in italics.
			info.isResource = row.Tag2 is ResourceAssignment;
			info.YOffset = y;
			DateTime start = unit.hDateBottom;
			for (int x = 0; x < width; x += unit.width)
			{
				DateTime finish = unit.AddUnits(start, unit.bottomUnitsIndex, 1);
				MPXDuration work = info.objUsage != null ? cache.GetDuration(info.objUsage, start, finish) : null;
				string key = start.ToString("yyyyMMddHHmm");
				TaskUsageDay day = new TaskUsageDay(key, null, info, work != null ? work.Duration : 0, new Point(x, y), new Size(unit.width, row.Height), x);
				if (work != null && work.ResourceMaterialLabel != null && work.Duration != 0)
					day.text = work.Duration.ToString("0.##");
				info.Days.Add(key, day);
				start = finish;
			}
			return info;
		}

		/// <summary>
		/// Whether the row's work in the period starting at start is more than its resource can
		/// do (resource usage shows it in red).
		/// </summary>
		protected bool Overallocated(TaskUsageInfo info, TaskUsageDay day)
		{
			DateTime start = DateTime.ParseExact(day.key, "yyyyMMddHHmm", null);
			MPXDuration work = info.objUsage != null ? cache.GetDuration(info.objUsage, start, unit.AddUnits(start, unit.bottomUnitsIndex, 1)) : null;
			return work != null && work.Overallocated && !(info.objUsage is Task);
		}

		private void panelUsage_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Color.White);
			if (unit == null || file == null || gridControl.ShownRows == null)
				return;
			int width = panelUsage.ClientSize.Width;
			int height = panelUsage.ClientSize.Height;
			int y = gridControl.HeaderHeight;
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
			format.Alignment = StringAlignment.Far;
			format.LineAlignment = StringAlignment.Center;
			ArrayList rows = gridControl.ShownRows;
			for (int i = gridControl.FirstRow; i < rows.Count && y < height; i++)
			{
				TRow row = (TRow)rows[i];
				TaskUsageInfo info = UsageRow(row, y, width);
				if (!(row.Tag2 is ResourceAssignment))
					g.FillRectangle(ItemRowBrush, 0, y, width, row.Height);
				for (int d = 0; d < info.Days.Count; d++)
				{
					TaskUsageDay day = info.Days.GetByIndex(d);
					g.DrawLine(Pens.LightGray, day.location.X, y, day.location.X, y + row.Height);
					if (day.text != "")
					{
						Rectangle cell = new Rectangle(day.location.X, day.location.Y, day.size.Width - 3, day.size.Height);
						g.DrawString(day.text, info.font, Overallocated(info, day) ? Brushes.Red : Brushes.Black, cell, format);
					}
				}
				y += row.Height;
				g.DrawLine(Pens.LightGray, 0, y - 1, width, y - 1);
			}
			unit.DrawHeader(g, unit.hDate, Point.Empty, width, height, false, false, file.OptionsViewDate);
		}

		private void panelUsage_MouseDown(object sender, MouseEventArgs e)
		{
			panelUsage.Focus();
			TRow row = gridControl.RowAt(e.Y);
			if (row != null && e.Y >= gridControl.HeaderHeight)
				gridControl.SelectRow(row, 1, (ModifierKeys & Keys.Control) != 0, (ModifierKeys & Keys.Shift) != 0);
		}

		private void panelUsage_MouseWheel(object sender, MouseEventArgs e)
		{
			gridControl.FirstRow = gridControl.FirstRow - e.Delta / 40;
		}

		private void gridControl_Changed(object sender, EventArgs e)
		{
			panelUsage.Invalidate();
		}

		private void gridControl_Rows(int rowIndex, int count)
		{
			panelUsage.Invalidate();
		}

		private void gridControl_SelectionChanged(object sender, EventArgs e)
		{
			RaiseSelectionChanged(this, GetSelectedItems());
		}
		#endregion

		#region zoom
		/// <summary>
		/// The periods changed: the cache keeps a column by its start only, so it starts afresh.
		/// </summary>
		private void Rezoom(DateTime first)
		{
			if (cache != null)
				cache.Dispose();
			cache = CreateCache(file);
			unit.hDate = unit.StartOfUnit(first, unit.bottomUnitsIndex);
			UpdateTimeRange();
			panelUsage.Invalidate();
		}

		private Zoom CurrentZoom()
		{
			zoom.Update(unit.topUnitsIndex, unit.bottomUnitsIndex, unit.sizeIndex);
			return zoom;
		}

		public override void ShowZoom()
		{
			if (unit == null)
				return;
			DateTime first = unit.hDate;
			Zoom dialog = CurrentZoom();
			dialog.viewSize = panelUsage.ClientSize.Width;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				Rezoom(first);
		}

		public override void ZoomIn()
		{
			if (unit == null)
				return;
			DateTime first = unit.hDate;
			CurrentZoom().Decrease();
			Rezoom(first);
		}

		public override void ZoomOut()
		{
			if (unit == null)
				return;
			DateTime first = unit.hDate;
			CurrentZoom().Increase();
			Rezoom(first);
		}

		protected override bool ZoomInState()
		{
			return unit != null && CurrentZoom().IsLastIn();
		}

		protected override bool ZoomOutState()
		{
			return unit != null && CurrentZoom().IsLastOut();
		}
		#endregion

		#region the grid's commands
		public override ArrayList GetSelectedItems()
		{
			return gridControl.GetSelectedItems();
		}

		/// <summary>
		/// The tasks of the selected rows: a task row's task, an assignment row's task.
		/// </summary>
		public ArrayList GetSelectedTasks()
		{
			ArrayList tasks = new ArrayList();
			foreach (TRow row in gridControl.SelectedRows())
			{
				Task task = row.Tag2 is ResourceAssignment ? ((ResourceAssignment)row.Tag2).Task : row.Tag as Task;
				if (task != null)
					tasks.Add(task);
			}
			return tasks;
		}

		public override bool CopyToClipboard()
		{
			return gridControl.CopyToClipboard();
		}

		public override void SelectAll()
		{
			gridControl.SelectAll();
		}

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

		public override void UpdateSplitterPosition(int newSplitPosition)
		{
			if (newSplitPosition > 0 && newSplitPosition < splitContainer.Width)
				splitContainer.SplitterDistance = newSplitPosition;
		}

		public override int GetSplitPosition()
		{
			return splitContainer.SplitterDistance;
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
		/// The information dialog of the first selected row's task (or resource).
		/// </summary>
		protected virtual void ShowInformation(bool notes)
		{
			ArrayList rows = gridControl.SelectedRows();
			if (rows.Count == 0)
				return;
			TRow row = (TRow)rows[0];
			Form dialog = null;
			Task task = row.Tag2 is ResourceAssignment ? ((ResourceAssignment)row.Tag2).Task : row.Tag as Task;
			Resource resource = row.Tag as Resource;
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
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && cache != null)
			{
				cache.Dispose();
				cache = null;
			}
			base.Dispose(disposing);
		}
	}
}
