using System;
using System.Collections;
using System.Windows.Forms;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.HPV_Solo.Screens.Task_Sheet;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	/// <summary>
	/// The Gantt Chart (and the Tracking Gantt, a Gantt Chart view with other bar styles): the
	/// task sheet on the left and, beyond a splitter, the timescale and the bars of the same rows
	/// on the right. The chart follows the grid: rows expanded, collapsed, grown or scrolled
	/// there are expanded, collapsed, grown or scrolled in the chart.
	/// </summary>
	public class SGanttChart : STaskSheet
	{
		public GanttControl ganttControl;
		private Panel panelChart;
		private Splitter splitter;

		public SGanttChart()
		{
			ganttControl = new GanttControl(this);
			ganttControl.Dock = DockStyle.Fill;
			ganttControl.linkedGrid = gridControl;
			panelChart = new Panel();
			panelChart.Dock = DockStyle.Fill;
			panelChart.Controls.Add(ganttControl);
			splitter = new Splitter();
			splitter.Dock = DockStyle.Left;
			splitter.SplitterMoved += new SplitterEventHandler(splitter_SplitterMoved);
			panelGrid.Dock = DockStyle.Left;
			panelGrid.Width = 300;
			Controls.Clear();
			Controls.Add(panelChart);
			Controls.Add(splitter);
			Controls.Add(panelGrid);

			gridControl.RowExpanded += delegate(int row, int count) { ganttControl.Expand(row, count); };
			gridControl.RowCollapsed += delegate(int row, int count) { ganttControl.Collapse(row, count); };
			gridControl.NumberOfRowsForRowChanged += delegate(int row, int rows)
			{
				ganttControl.NumberOfRowsForRowChanged(row, rows);
				ganttControl.panelTasks.Invalidate();
			};
			gridControl.FirstRowChanged += delegate(object sender, EventArgs e) { ganttControl.ScrollVTo(gridControl.FirstRow); };

			HasTimescale = true;
			HasZoom = true;
			CanGoToTask = true;
			HasLayout = true;
			HasGridlines = true;
			HasSplitter = true;
		}

		/// <summary>
		/// The chart is built before the grid, so the rows the grid collapses are collapsed in
		/// the chart too. The title row is as high as the timescale.
		/// </summary>
		protected override void FillControls(MPPFile file, ArrayList items)
		{
			mItems = items;
			gridControl.ScreenControlParent = this;
			ganttControl.linkedGrid = gridControl;
			ganttControl.Init(file, View, items);
			gridControl.Fill(file, View, items, View.ScreenType, ganttControl.panelHeader.Height);
			ganttControl.ScrollVTo(gridControl.FirstRow);
			// The view keeps the width of the table part in pixels; views that never had a
			// splitter keep a value out of range (32769).
			if (View.Split >= 50 && View.Split < 4000)
				panelGrid.Width = View.Split;
		}

		/// <summary>
		/// Also scrolls the timescale to the start of the task.
		/// </summary>
		public override void GoToTask()
		{
			base.GoToTask();
			ArrayList rows = gridControl.SelectedRows();
			if (rows.Count > 0 && ((TRow)rows[0]).Tag is Task && ganttControl.File != null)
				ganttControl.ScrollHTo(((Task)((TRow)rows[0]).Tag).Start);
		}

		public override void ShowTimescale()
		{
			ganttControl.ShowTimescale(2);
		}

		public override void ShowLayout()
		{
			ganttControl.ShowLayout();
			ganttControl.panelTasks.Invalidate();
		}

		public override void ShowGridlines()
		{
			ganttControl.ShowGridlines();
			ganttControl.Invalidate(true);
		}

		public override void ShowZoom()
		{
			ganttControl.Zoom(GetSelectedItems());
		}

		public override void ZoomIn()
		{
			ganttControl.ZoomIn();
		}

		public override void ZoomOut()
		{
			ganttControl.ZoomOut();
		}

		protected override bool ZoomInState()
		{
			return ganttControl.File != null && ganttControl.ZoomInState();
		}

		protected override bool ZoomOutState()
		{
			return ganttControl.File != null && ganttControl.ZoomOutState();
		}

		public override void ScrollTimescaleLeft()
		{
			ganttControl.ScrollLeft();
		}

		public override void ScrollTimescaleRight()
		{
			ganttControl.ScrollRight();
		}

		public override void ScrollTimescaleTo(int index)
		{
			ganttControl.ScrollHTo(index);
		}

		public override int GetTimescaleScrollBarValue()
		{
			return ganttControl.hScrollBar.Value;
		}

		public override void HideTimescaleScrollBar()
		{
			ganttControl.hScrollBar.Visible = false;
		}

		public override void UnhideTimescaleScrollBar()
		{
			ganttControl.hScrollBar.Visible = true;
		}

		public override void SetScrollBarMaximumValue(int maxValue)
		{
			ganttControl.hScrollBar.Maximum = maxValue;
		}

		public override int GetScrollBarMaximumValue()
		{
			return ganttControl.hScrollBar.Maximum;
		}

		public override void ResetScrollBarMaximumValueToDefault()
		{
			if (ganttControl.File != null)
				ganttControl.SetHorizontal();
		}

		/// <summary>
		/// In a split window the lower pane's table keeps the width of the upper one's.
		/// </summary>
		private void splitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (!IsLower && Global.app != null && Global.app.IsWindowSplit && Global.app.lowerView != null && Global.app.lowerView.HasSplitter)
				Global.app.lowerView.UpdateSplitterPosition(GetSplitPosition());
		}

		public override void UpdateSplitterPosition(int newSplitPosition)
		{
			panelGrid.Width = newSplitPosition;
		}

		public override int GetSplitPosition()
		{
			return panelGrid.Width;
		}
	}
}
