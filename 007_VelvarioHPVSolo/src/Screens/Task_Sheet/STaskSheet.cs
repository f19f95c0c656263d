using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.HPV_Solo.Screens.Print;
using Velvario.Print;
using Velvario.PrintEngine;
using Velvario.Reports.NewVisualReports;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Task_Sheet
{
	/// <summary>
	/// The Task Sheet: the tasks of the view, through its filter, sort, group and auto-filter,
	/// in a grid with the columns of the view's table. The menu commands of a sheet (outline,
	/// selection, columns, copy, export, find, information) act on the grid. The Gantt Chart is
	/// this screen with a chart beside the grid, the Resource Sheet this screen on resources.
	/// It prints its shown rows, a page high at a time, across the pages of its columns.
	/// </summary>
	public class STaskSheet : ScreenControl, IPrintable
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
			CanPrint = true;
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

		#region printing
		/// <summary>
		/// Height of the legend of a timescale, at the foot of every page or on a page of its own.
		/// </summary>
		private const int LegendHeight = 80;
		/// <summary>
		/// The pages of the printout being made, from PrintStart to PrintEnd: the pages of rows
		/// and columns, the legend's page, the notes pages.
		/// </summary>
		public ArrayList PrintPages = new ArrayList();
		/// <summary>
		/// Scale of the printout in percent: the page setup's, or the largest (in steps of 5) at
		/// which the pages fit the number across and down that the page setup asks for.
		/// </summary>
		public int PrintZoom = 100;
		private int printColumns = 1;

		/// <summary>
		/// A page of rows and columns: the shown rows it holds (X the first, Y how many), their
		/// height with the title row, the sheet's columns and the page of the timescale that
		/// follows them (-1 none); or the legend's page.
		/// </summary>
		public class PrintPageInfo : PageInfoBase
		{
			public Point Rows;
			public int Height;
			public ArrayList Columns = new ArrayList();
			public int ChartPage = -1;
			public bool Legend;
		}

		public override bool HasPrintData()
		{
			return HasDataToPrint;
		}

		public bool HasDataToPrint
		{
			get { return gridControl.TColumns != null && gridControl.ShownRows.Count > 0; }
		}

		/// <summary>
		/// The columns that print: all of the table's.
		/// </summary>
		protected virtual ArrayList PrintedColumns()
		{
			return new ArrayList(gridControl.TColumns.GetList());
		}

		protected virtual int PrintHeaderHeight
		{
			get { return gridControl.HeaderHeight; }
		}

		/// <summary>
		/// The number of pages of a timescale beside the columns: the first in the width first
		/// that the last columns leave (0 when it takes a page of its own), the others in the
		/// width others. A sheet has none.
		/// </summary>
		protected virtual int PrintChartPages(Graphics g, ref int first, int others, int height)
		{
			return 0;
		}

		protected virtual void PrintChart(Graphics g, Point at, PrintPageInfo page)
		{
		}

		/// <summary>
		/// Lays the printout out in the useful size less the page setup's header and footer (and
		/// the legend of a timescale on every page): the shown rows, a page high at a time, each
		/// time across the pages of the columns (the page setup's first columns again on every
		/// page) and of the timescale; then the legend's page and the notes of the tasks.
		/// </summary>
		public void PrintStart(RectangleF UsefullPageSize)
		{
			SizeF size = UsefullPageSize.Size;
			PageSettings.PrintStart(ref size);
			AdvancedPrintSettings settings = PageSettings;
			float height = size.Height - (HasTimescale && settings.PrintLegend == LegendType.EveryPage ? LegendHeight : 0);
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				for (PrintZoom = settings.Scaling == ScalingType.Fit ? 100 : Math.Max(10, settings.AdjustTo); ; PrintZoom -= 5)
				{
					int rows = PrintLayout(g, (int)(size.Width * 100 / PrintZoom), (int)(height * 100 / PrintZoom));
					if (settings.Scaling != ScalingType.Fit || PrintZoom <= 10 || (printColumns <= settings.FitTo.Width && rows <= settings.FitTo.Height))
						break;
				}
				if (HasTimescale && settings.PrintLegend == LegendType.LegendPage)
					PrintPages.Add(new PrintPageInfo { Legend = true });
				if (settings.PrintNotes)
				{
					ArrayList tasks = new ArrayList();
					foreach (TRow row in gridControl.ShownRows)
					{
						if (row.Tag is Task && !string.IsNullOrEmpty(((Task)row.Tag).Notes))
							tasks.Add(row.Tag);
					}
					PrintPages.AddRange(new NotesPrintComputations(tasks, Size.Truncate(size), new Point(100, 100), g).PagesInfo);
				}
			}
		}

		/// <summary>
		/// The pages of rows and columns in a page of width by height layout pixels; returns how
		/// many pages down the rows take.
		/// </summary>
		private int PrintLayout(Graphics g, int width, int height)
		{
			ArrayList columns = PrintedColumns();
			int repeat = PageSettings.PrintColumns ? Math.Max(0, Math.Min(PageSettings.PrintColumnsCount, columns.Count)) : 0;
			ArrayList repeated = columns.GetRange(0, repeat);
			int repeatedWidth = 0, used;
			foreach (TColumn column in repeated)
				repeatedWidth += column.Width;
			ArrayList across = new ArrayList();
			PrintPageInfo last = new PrintPageInfo { Columns = new ArrayList(repeated) };
			across.Add(last);
			used = repeatedWidth;
			for (int i = repeat; i < columns.Count; i++)
			{
				TColumn column = (TColumn)columns[i];
				if (last.Columns.Count > repeat && used + column.Width > width)
				{
					across.Add(last = new PrintPageInfo { Columns = new ArrayList(repeated) });
					used = repeatedWidth;
				}
				last.Columns.Add(column);
				used += column.Width;
			}
			int first = width - used, chartPages = PrintChartPages(g, ref first, width - repeatedWidth, height);
			for (int k = 0; k < chartPages; k++)
			{
				if (k == 0 && first > 0)
					last.ChartPage = 0;
				else
					across.Add(new PrintPageInfo { Columns = repeated, ChartPage = k });
			}
			printColumns = across.Count;

			PrintPages = new ArrayList();
			ArrayList shown = gridControl.ShownRows;
			int bands = 0;
			for (int row = 0; row < shown.Count || bands == 0; bands++)
			{
				int count = 0, y = PrintHeaderHeight;
				while (row + count < shown.Count && (count == 0 || y + ((TRow)shown[row + count]).Height <= height))
					y += ((TRow)shown[row + count++]).Height;
				foreach (PrintPageInfo page in across)
					PrintPages.Add(new PrintPageInfo { Rows = new Point(row, count), Height = y, Columns = page.Columns, ChartPage = page.ChartPage });
				row += count;
			}
			return bands;
		}

		public void PrintEnd()
		{
			PrintPages.Clear();
		}

		public void ResetPagesCounters()
		{
		}

		/// <summary>
		/// Before PrintStart (the preview asks first) the pages are laid out on the page setup's page.
		/// </summary>
		public int NumberOfPages
		{
			get
			{
				if (PrintPages.Count == 0)
					PrintStart(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(((IPrintable)this).PageSettings));
				return PrintPages.Count;
			}
		}

		public int NumberOfRows
		{
			get { return (PrintPages.Count + printColumns - 1) / printColumns; }
		}

		public int NumberOfColumns
		{
			get { return printColumns; }
		}

		public bool IsPageBlank(int index)
		{
			return ((PageInfoBase)PrintPages[index]).IsBlank;
		}

		public void SetPageIsBlank(int index)
		{
			((PageInfoBase)PrintPages[index]).IsBlank = true;
		}

		/// <summary>
		/// The page's header, footer and border, then its titles and rows, column by column, at
		/// the printout's scale, and the timescale beside them; or the legend, or notes.
		/// </summary>
		public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
		{
			PageSettings.PrintPage(ref e, this, index, isActualPrinting);
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			GraphicsState state = g.Save();
			g.SetClip(area);
			PrintPageInfo page = PrintPages[index] as PrintPageInfo;
			if (page == null)
				((PageInfoNotes)PrintPages[index]).Print(g, area);
			else if (page.Legend)
				PrintLegend(e, new Rectangle(area.Left, area.Top, area.Width - 1, LegendHeight));
			else
			{
				if (HasTimescale && PageSettings.PrintLegend == LegendType.EveryPage)
				{
					area.Height -= LegendHeight;
					PrintLegend(e, new Rectangle(area.Left, area.Bottom, area.Width - 1, LegendHeight - 1));
					g.SetClip(area);
				}
				g.TranslateTransform(area.Left, area.Top);
				g.ScaleTransform(PrintZoom / 100f, PrintZoom / 100f);
				int x = 0;
				foreach (TColumn column in page.Columns)
				{
					column.Draw(g, x, 0, PrintHeaderHeight, true);
					int i = gridControl.TColumns.IndexOf(column), y = PrintHeaderHeight;
					for (int r = page.Rows.X; r < page.Rows.X + page.Rows.Y; r++)
					{
						TRow row = (TRow)gridControl.ShownRows[r];
						((TCell)row.Cells[i]).Draw(g, x, y, true, 100, 100);
						y += row.Height;
					}
					x += column.Width;
				}
				if (page.ChartPage >= 0)
					PrintChart(g, new Point(x, 0), page);
			}
			g.Restore(state);
		}

		System.Drawing.Printing.PageSettings IPrintable.PageSettings
		{
			get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
		}
		#endregion
	}
}
