using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Resource_Graph
{
	/// <summary>
	/// The Resource Graph: the peak units of one resource at a time (ResGraph), its scale,
	/// name and legend on the left, the timescale and bars on the right. The scroll bar under the
	/// left pane steps through the view's resources, the one under the right pane through the
	/// timescale; Zoom In, Zoom Out and the Zoom dialog change the timescale's units (Unit). The
	/// resource shown prints over the project's dates, in as many pages as ResGraph.Print takes.
	/// </summary>
	public class SResourceGraph : ScreenControl, IPrintable
	{
		public ResGraph resGraph;
		public PanelResGraph panelLeft;
		public ResourceGraphControlRight controlRight;
		private SplitContainer splitContainer;
		private HScrollBar hScrollBarResources;
		private HScrollBar hScrollBarTime;
		private MPPFile file;
		/// <summary>
		/// The resources the graph steps through: the view's, or in the lower pane of a split
		/// window those that go with the selection above.
		/// </summary>
		private ArrayList resources = new ArrayList();
		/// <summary>
		/// Whether the left pane has had its width, which needs the screen to have its size.
		/// </summary>
		private bool leftWidthSet;

		public SResourceGraph()
		{
			panelLeft = new PanelResGraph(true);
			panelLeft.Dock = DockStyle.Fill;
			hScrollBarResources = new HScrollBar();
			hScrollBarResources.Dock = DockStyle.Bottom;
			hScrollBarResources.Scroll += new ScrollEventHandler(hScrollBarResources_Scroll);

			controlRight = new ResourceGraphControlRight();
			controlRight.Dock = DockStyle.Fill;
			hScrollBarTime = new HScrollBar();
			hScrollBarTime.Dock = DockStyle.Bottom;
			hScrollBarTime.Scroll += new ScrollEventHandler(hScrollBarTime_Scroll);

			splitContainer = new SplitContainer();
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Panel1.Controls.Add(panelLeft);
			splitContainer.Panel1.Controls.Add(hScrollBarResources);
			splitContainer.Panel2.Controls.Add(controlRight);
			splitContainer.Panel2.Controls.Add(hScrollBarTime);
			splitContainer.FixedPanel = FixedPanel.Panel1;
			splitContainer.Resize += new EventHandler(Graph_Resize);
			splitContainer.SplitterMoved += new SplitterEventHandler(splitContainer_SplitterMoved);
			Controls.Add(splitContainer);

			HasSort = true;
			HasZoom = true;
			CanFilter = true;
			CanPrint = true;
			CanShowTimescaleDialog = false;
		}

		/// <summary>
		/// The resource shown, or null.
		/// </summary>
		public Resource CurrentResource
		{
			get { return View != null ? View.Tag as Resource : null; }
		}

		/// <summary>
		/// Builds the graph on the view's resources and shows the first.
		/// </summary>
		public override void Fill(MPPFile mFile, string ViewName)
		{
			base.Fill(mFile, ViewName);
			FillGraph(mFile, View.AllResources);
			Filled = true;
		}

		public override void SetVisibleListItemsForLowerView(ArrayList visibleItems)
		{
			if (View != null && View.mFile != null)
				FillGraph(View.mFile, visibleItems ?? new ArrayList());
		}

		private void FillGraph(MPPFile mFile, ArrayList items)
		{
			file = mFile;
			resources = new ArrayList();
			if (items != null)
			{
				foreach (object item in items)
				{
					Resource r = item as Resource;
					if (r != null && !r.IsNull && !r.IsCreatedByAGroupStyle && r.Name != null && r.Name != "")
						resources.Add(r);
				}
			}
			View.Tag = resources.Count > 0 ? resources[0] : null;

			if (resGraph != null)
				resGraph.Dispose();
			WithView(delegate { resGraph = new ResGraph(mFile); });
			panelLeft.resGraph = resGraph;
			controlRight.panel.resGraph = resGraph;

			hScrollBarResources.Minimum = 0;
			hScrollBarResources.LargeChange = 1;
			hScrollBarResources.SmallChange = 1;
			hScrollBarResources.Maximum = Math.Max(0, resources.Count - 1);
			hScrollBarResources.Value = 0;
			hScrollBarResources.Enabled = resources.Count > 1;

			hScrollBarTime.Value = 0;
			UpdateTimeRange();
			Generate(true);
		}

		/// <summary>
		/// ResGraph reads the resource (Tag) and the resource list through the file's active
		/// view; this screen's view is put there while it works, then the active one is back.
		/// </summary>
		private void WithView(MethodInvoker work)
		{
			ViewData active = file.ActiveViewData;
			file.ActiveViewData = View;
			try
			{
				work();
			}
			finally
			{
				file.ActiveViewData = active;
			}
		}

		private Size GraphSize
		{
			get { return controlRight.panel.ClientSize; }
		}

		/// <summary>
		/// Computes the bars for the pane's width and height; resChange when the resource changed.
		/// </summary>
		private void Generate(bool resChange)
		{
			if (resGraph == null || file == null)
				return;
			Size size = GraphSize;
			WithView(delegate { resGraph.Generate(Math.Max(1, size.Width), Math.Max(1, size.Height), resChange); });
			panelLeft.Invalidate();
			controlRight.panel.Invalidate();
		}

		/// <summary>
		/// The time scroll bar runs over the project's bottom units (ResGraph.GetHSteps).
		/// </summary>
		private void UpdateTimeRange()
		{
			if (resGraph == null)
				return;
			int steps = Math.Max(0, resGraph.GetHSteps(GraphSize.Width));
			hScrollBarTime.Minimum = 0;
			hScrollBarTime.SmallChange = 1;
			hScrollBarTime.LargeChange = Math.Max(1, GraphSize.Width / Math.Max(1, resGraph.unit.width));
			hScrollBarTime.Maximum = steps + hScrollBarTime.LargeChange - 1;
			hScrollBarTime.Value = Math.Min(hScrollBarTime.Value, steps);
			hScrollBarTime.Enabled = steps > 0;
			SetTimePosition(hScrollBarTime.Value);
		}

		/// <summary>
		/// The first bottom unit on the screen is the project start's plus steps.
		/// </summary>
		private void SetTimePosition(int steps)
		{
			Unit unit = resGraph.unit;
			DateTime start = unit.StartOfUnit(resGraph.ProjectHeaderStartDate, unit.bottomUnitsIndex);
			unit.hDate = unit.AddUnits(start, unit.bottomUnitsIndex, steps);
			resGraph.hScroll = steps;
		}

		private void hScrollBarTime_Scroll(object sender, ScrollEventArgs e)
		{
			if (resGraph == null)
				return;
			SetTimePosition(e.NewValue);
			Generate(false);
		}

		private void hScrollBarResources_Scroll(object sender, ScrollEventArgs e)
		{
			ShowResource(e.NewValue);
		}

		/// <summary>
		/// Shows the resource at index in the screen's list.
		/// </summary>
		public void ShowResource(int index)
		{
			if (index < 0 || index >= resources.Count || View == null)
				return;
			View.Tag = resources[index];
			if (hScrollBarResources.Value != index)
				hScrollBarResources.Value = index;
			Generate(true);
			RaiseSelectionChanged(this, GetSelectedItems());
		}

		private void Graph_Resize(object sender, EventArgs e)
		{
			// The left pane is wide enough for the legend box, which ResGraph draws from 210
			// pixels on.
			if (!leftWidthSet && splitContainer.Width > 440)
			{
				leftWidthSet = true;
				splitContainer.SplitterDistance = 220;
			}
			UpdateTimeRange();
			Generate(false);
		}

		private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			UpdateTimeRange();
			Generate(false);
		}

		public override ArrayList GetSelectedItems()
		{
			ArrayList items = new ArrayList();
			if (CurrentResource != null)
				items.Add(CurrentResource);
			return items;
		}

		#region zoom
		/// <summary>
		/// Puts the Zoom's level where the unit is now.
		/// </summary>
		private Zoom CurrentZoom()
		{
			Unit unit = resGraph.unit;
			resGraph.zoom.Update(unit.topUnitsIndex, unit.bottomUnitsIndex, unit.sizeIndex);
			return resGraph.zoom;
		}

		/// <summary>
		/// The timescale changed: the same date stays first on the screen.
		/// </summary>
		private void Rezoom(DateTime first)
		{
			Unit unit = resGraph.unit;
			DateTime start = unit.StartOfUnit(resGraph.ProjectHeaderStartDate, unit.bottomUnitsIndex);
			int steps = Math.Max(0, unit.GetDistanceInUnits(start, first));
			hScrollBarTime.Value = 0;
			UpdateTimeRange();
			hScrollBarTime.Value = Math.Min(steps, Math.Max(0, hScrollBarTime.Maximum - hScrollBarTime.LargeChange + 1));
			SetTimePosition(hScrollBarTime.Value);
			Generate(false);
		}

		public override void ShowZoom()
		{
			if (resGraph == null)
				return;
			DateTime first = resGraph.unit.hDate;
			Zoom zoom = CurrentZoom();
			zoom.viewSize = GraphSize.Width;
			if (zoom.ShowDialog(this) == DialogResult.OK)
				Rezoom(first);
		}

		public override void ZoomIn()
		{
			if (resGraph == null)
				return;
			DateTime first = resGraph.unit.hDate;
			CurrentZoom().Decrease();
			Rezoom(first);
		}

		public override void ZoomOut()
		{
			if (resGraph == null)
				return;
			DateTime first = resGraph.unit.hDate;
			CurrentZoom().Increase();
			Rezoom(first);
		}

		protected override bool ZoomInState()
		{
			return resGraph != null && CurrentZoom().IsLastIn();
		}

		protected override bool ZoomOutState()
		{
			return resGraph != null && CurrentZoom().IsLastOut();
		}
		#endregion

		#region printing
		/// <summary>
		/// The size of the page's content and the number of pages, from PrintStart.
		/// </summary>
		private Size printSize;
		private int printPages;

		public override bool HasPrintData()
		{
			return HasDataToPrint;
		}

		public bool HasDataToPrint
		{
			get { return resGraph != null && resGraph.res != null; }
		}

		/// <summary>
		/// ResGraph prints a page at a time, from the project's start, and tells whether more
		/// follow: the pages are counted by printing them once on a scratch bitmap.
		/// </summary>
		public void PrintStart(RectangleF UsefullPageSize)
		{
			SizeF size = UsefullPageSize.Size;
			PageSettings.PrintStart(ref size);
			printSize = Size.Truncate(size);
			printPages = HasDataToPrint ? PrintPages(null, -1) : 0;
		}

		/// <summary>
		/// Prints pages 0 to last on a scratch bitmap, then page last (when not -1) on g at
		/// where; gives the number of pages printed, or of all pages when last is -1.
		/// </summary>
		private int PrintPages(PrintPageEventArgs e, int last)
		{
			MPPFile mFile = View.mFile;
			DateTime start = resGraph.ProjectHeaderStartDate, finish = mFile.ProjectHeader.FinishDate;
			bool blank, more = true;
			int page = 0;
			resGraph.prevLine = -1;
			using (Bitmap scratch = new Bitmap(Math.Max(1, printSize.Width), Math.Max(1, printSize.Height)))
			using (Graphics g = Graphics.FromImage(scratch))
			{
				for (; more && page < 1000 && (last == -1 || page < last); page++)
					more = resGraph.Print(g, start, finish, Point.Empty, printSize.Width, printSize.Height, 100, out blank);
			}
			if (last != -1 && more)
			{
				resGraph.Print(e.Graphics, start, finish, e.MarginBounds.Location, printSize.Width, printSize.Height, 100, out blank);
				page++;
			}
			return page;
		}

		public void PrintEnd()
		{
			if (resGraph != null)
				resGraph.prevLine = -1;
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
				if (printPages == 0 && HasDataToPrint)
					PrintStart(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(((IPrintable)this).PageSettings));
				return printPages;
			}
		}

		public int NumberOfRows
		{
			get { return 1; }
		}

		public int NumberOfColumns
		{
			get { return printPages; }
		}

		public bool IsPageBlank(int index)
		{
			return false;
		}

		public void SetPageIsBlank(int index)
		{
		}

		public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
		{
			PageSettings.PrintPage(ref e, this, index, isActualPrinting);
			PrintPages(e, index);
		}

		System.Drawing.Printing.PageSettings IPrintable.PageSettings
		{
			get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && resGraph != null)
			{
				resGraph.Dispose();
				resGraph = null;
			}
			base.Dispose(disposing);
		}
	}
}
