using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Velvario.Print;
using Velvario.PrintEngine;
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
	/// there are expanded, collapsed, grown or scrolled in the chart. It prints the columns left
	/// of the splitter (or all of them, as the page setup says) and then the timescale.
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

		#region printing
		/// <summary>
		/// Width of the timescale beside the last columns (0: none), and on the pages after it.
		/// </summary>
		private int chartFirst, chartOthers;

		protected override ArrayList PrintedColumns()
		{
			if (PageSettings.PrintAllColumns)
				return base.PrintedColumns();
			ArrayList columns = new ArrayList();
			for (int i = 0; i < gridControl.TColumns.Count; i++)
			{
				int left = gridControl.ColumnLeft(i);
				if (left >= 0 && left < panelGrid.Width)
					columns.Add(gridControl.TColumns[i]);
			}
			return columns;
		}

		/// <summary>
		/// As high as the timescale prints: 17 pixels a tier shown.
		/// </summary>
		protected override int PrintHeaderHeight
		{
			get
			{
				Timescale timescale = ganttControl.gantt.mTimescale;
				return 17 * ((timescale.ShowTopTier ? 1 : 0) + (timescale.ShowMiddleTier ? 1 : 0) + (timescale.ShowBottomTier ? 1 : 0));
			}
		}

		/// <summary>
		/// Counts the chart's pages (once, on a scratch bitmap) as GanttControl.Print cuts them:
		/// whole bottom-tier units of the page setup's dates, or of the shown tasks' bars. The
		/// chart starts beside the last columns when a unit fits there.
		/// </summary>
		protected override int PrintChartPages(Graphics g, ref int first, int others, int height)
		{
			int unit = GanttUnit.GetUnitSize(ganttControl.gantt.mTimescale, View.mFile.DatePattern, 100);
			chartFirst = first = first >= unit ? first : 0;
			chartOthers = Math.Max(unit, others);
			PrintPageInfo counting = new PrintPageInfo { Height = height };
			ganttControl.SetPrintStart();
			int pages = 1;
			while (PrintChartPage(g, Point.Empty, counting, pages - 1))
			{
				if (++pages > 10000)
					throw new PrintJobTooComplex();
			}
			return pages;
		}

		/// <summary>
		/// GanttControl.Print goes on from page to page of a row of pages, so the pages of the
		/// timescale before this one are printed again on a scratch bitmap first.
		/// </summary>
		protected override void PrintChart(Graphics g, Point at, PrintPageInfo page)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics scratch = Graphics.FromImage(bitmap))
			{
				ganttControl.SetPrintStart();
				for (int k = 0; k < page.ChartPage; k++)
					PrintChartPage(scratch, Point.Empty, page, k);
			}
			PrintChartPage(g, at, page, page.ChartPage);
		}

		private bool PrintChartPage(Graphics g, Point at, PrintPageInfo page, int chartPage)
		{
			bool dates = PageSettings.Timescale == TimescaleType.Dates;
			return ganttControl.Print(g, at, page.Rows.X, page.Rows.Y, chartPage == 0 && chartFirst > 0 ? chartFirst : chartOthers, page.Height,
				dates ? PageSettings.TimescaleStart : DateTime.MinValue, dates ? PageSettings.TimescaleFinish : DateTime.MinValue, new Point(100, 100), PrintHeaderHeight);
		}

		/// <summary>
		/// The legend of the Tracking Gantt's bars in that view, of the Gantt Chart's in the others.
		/// </summary>
		public override void PrintLegend(PrintPageEventArgs e, Rectangle Where)
		{
			if (View.Name == Global.lang.ValueForKey("kView_TrackingGantt"))
				PrintUtility.DrawGanttTrackingLegend(e.Graphics, Where, true, View);
			else
				PrintUtility.DrawGanttChartLegend(e.Graphics, Where, true, View);
		}
		#endregion
	}
}
