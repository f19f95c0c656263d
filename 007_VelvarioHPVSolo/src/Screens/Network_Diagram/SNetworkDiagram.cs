using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens.Print;
using Velvario.PrintEngine;
using Velvario.Reports.NewVisualReports;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Network_Diagram
{
	/// <summary>
	/// The Network Diagram: one box per task of the view, laid out by outline and predecessors,
	/// with the links between them (NetworkDiagram), painted by a PanelNetwork and scrolled by two
	/// scroll bars. A click selects a box, a double click opens the task's information. It
	/// prints as the pages NetworkPrintComputations cuts the diagram into, at the screen's zoom,
	/// with the legend and the notes pages the page setup asks for.
	/// </summary>
	public class SNetworkDiagram : ScreenControl, IPrintable
	{
		public NetworkDiagram networkDiagram;
		public PanelNetwork panel;
		private HScrollBar hScrollBar;
		private VScrollBar vScrollBar;
		/// <summary>
		/// The selected box, or null.
		/// </summary>
		private NetworkDiagram.NetworkTask selected;
		/// <summary>
		/// The pages of the printout being made, from PrintStart to PrintEnd.
		/// </summary>
		public NetworkPrintComputations printComputations;

		public SNetworkDiagram()
		{
			panel = new PanelNetwork();
			panel.Dock = DockStyle.Fill;
			panel.BackColor = Color.White;
			panel.MouseDown += new MouseEventHandler(panel_MouseDown);
			panel.DoubleClick += new EventHandler(panel_DoubleClick);
			panel.Paint += new PaintEventHandler(panel_Paint);
			panel.Resize += new EventHandler(panel_Resize);

			hScrollBar = new HScrollBar();
			hScrollBar.Dock = DockStyle.Bottom;
			hScrollBar.Scroll += new ScrollEventHandler(ScrollBar_Scroll);
			vScrollBar = new VScrollBar();
			vScrollBar.Dock = DockStyle.Right;
			vScrollBar.Scroll += new ScrollEventHandler(ScrollBar_Scroll);

			Controls.Add(panel);
			Controls.Add(vScrollBar);
			Controls.Add(hScrollBar);

			HasSort = true;
			CanFilter = true;
			CanPrint = true;
			CanShowTimescaleDialog = false;
			CanViewTaskInformation = true;
			CanViewTaskNotes = true;
			RaisesLoadProgressChanged = true;
		}

		/// <summary>
		/// Lays the view's tasks out as boxes, after the base class has sorted and filtered them.
		/// </summary>
		public override void Fill(MPPFile mFile, string ViewName)
		{
			base.Fill(mFile, ViewName);
			FillDiagram(mFile, View.AllTasks);
			Filled = true;
		}

		/// <summary>
		/// In the lower pane of a split window the diagram shows the tasks that go with the
		/// selection above.
		/// </summary>
		public override void SetVisibleListItemsForLowerView(ArrayList visibleItems)
		{
			if (View != null && View.mFile != null)
				FillDiagram(View.mFile, visibleItems ?? new ArrayList());
		}

		private void FillDiagram(MPPFile mFile, ArrayList tasks)
		{
			if (networkDiagram != null)
				networkDiagram.Dispose();
			selected = null;
			networkDiagram = new NetworkDiagram(mFile, panel);
			networkDiagram.allTasks = tasks;
			networkDiagram.Zoom = panel.Zoom;
			networkDiagram.FillProgressChanged += new MPPFile.LoadProgressChangedDelegate(OnLoadProgressChanged);
			networkDiagram.Fill();
			panel.networkDiagram = networkDiagram;
			UpdateScrollBars();
			panel.Invalidate();
		}

		/// <summary>
		/// The scroll ranges cover the diagram at the current zoom; the values are the diagram's
		/// offset in pixels.
		/// </summary>
		private void UpdateScrollBars()
		{
			if (networkDiagram == null)
				return;
			networkDiagram.SizePixelsReset();
			Size size = networkDiagram.SizePixels;
			SetRange(hScrollBar, size.Width, panel.ClientSize.Width);
			SetRange(vScrollBar, size.Height, panel.ClientSize.Height);
			networkDiagram.Offset = new Point(hScrollBar.Value, vScrollBar.Value);
		}

		private static void SetRange(ScrollBar bar, int total, int visible)
		{
			int large = Math.Max(1, visible);
			bar.Minimum = 0;
			bar.LargeChange = large;
			bar.SmallChange = Math.Max(1, large / 10);
			// A scroll bar reaches Maximum - LargeChange + 1, so the last page ends on the diagram's
			// edge plus a small margin.
			bar.Maximum = Math.Max(0, total + 20);
			bar.Enabled = total + 20 > visible;
			bar.Value = Math.Max(0, Math.Min(bar.Value, bar.Maximum - large + 1));
		}

		private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if (networkDiagram == null)
				return;
			networkDiagram.Offset = new Point(hScrollBar.Value, vScrollBar.Value);
			panel.Invalidate();
		}

		private void panel_Resize(object sender, EventArgs e)
		{
			UpdateScrollBars();
		}

		/// <summary>
		/// The box under a point of the panel, or null.
		/// </summary>
		public NetworkDiagram.NetworkTask TaskAt(Point location)
		{
			if (networkDiagram == null)
				return null;
			Point origin = new Point(-networkDiagram.Offset.X, -networkDiagram.Offset.Y);
			foreach (NetworkDiagram.NetworkTask task in networkDiagram.Tasks)
			{
				Rectangle box = new Rectangle(task.PositionPixels(origin, panel.Zoom), task.SizePixels(panel.Zoom));
				if (box.Contains(location))
					return task;
			}
			return null;
		}

		private void panel_MouseDown(object sender, MouseEventArgs e)
		{
			panel.Focus();
			NetworkDiagram.NetworkTask task = TaskAt(e.Location);
			if (task == selected)
				return;
			selected = task;
			panel.Invalidate();
			RaiseSelectionChanged(this, GetSelectedItems());
		}

		private void panel_DoubleClick(object sender, EventArgs e)
		{
			if (selected != null)
				TaskInformation();
		}

		/// <summary>
		/// A dotted frame around the selected box.
		/// </summary>
		private void panel_Paint(object sender, PaintEventArgs e)
		{
			if (selected == null || networkDiagram == null)
				return;
			Point origin = new Point(-networkDiagram.Offset.X, -networkDiagram.Offset.Y);
			Rectangle box = new Rectangle(selected.PositionPixels(origin, panel.Zoom), selected.SizePixels(panel.Zoom));
			box.Inflate(3, 3);
			using (Pen pen = new Pen(Color.Black))
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				e.Graphics.DrawRectangle(pen, box);
			}
		}

		public override ArrayList GetSelectedItems()
		{
			ArrayList items = new ArrayList();
			if (selected != null)
				items.Add(selected.MppTask);
			return items;
		}

		public override void TaskInformation()
		{
			ShowInformation(false);
		}

		public override void TaskNotes()
		{
			ShowInformation(true);
		}

		private void ShowInformation(bool notes)
		{
			if (selected == null || selected.MppTask == null || selected.MppTask.IsNull)
				return;
			TaskInfo dialog = new TaskInfo(selected.MppTask, notes);
			dialog.ShowDialog(this);
			dialog.Dispose();
		}

		public override void ZoomIn()
		{
			panel.ZoomIn();
			UpdateScrollBars();
		}

		public override void ZoomOut()
		{
			panel.ZoomOut();
			UpdateScrollBars();
		}

		protected override bool ZoomInState()
		{
			return panel.ZoomInState();
		}

		protected override bool ZoomOutState()
		{
			return panel.ZoomOutState();
		}

		#region printing
		public override bool HasPrintData()
		{
			return HasDataToPrint;
		}

		public bool HasDataToPrint
		{
			get { return networkDiagram != null && networkDiagram.Tasks.Count > 0; }
		}

		/// <summary>
		/// Cuts the diagram, at the screen's zoom, into pages of the useful size less the page
		/// setup's header and footer.
		/// </summary>
		public void PrintStart(RectangleF UsefullPageSize)
		{
			SizeF size = UsefullPageSize.Size;
			PageSettings.PrintStart(ref size);
			PrintEnd();
			printComputations = new NetworkPrintComputations(networkDiagram, PageSettings, panel.Zoom, Size.Truncate(size));
			printComputations.Compute();
		}

		public void PrintEnd()
		{
			if (printComputations != null)
				printComputations.Dispose();
			printComputations = null;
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
				if (printComputations == null && HasDataToPrint)
					PrintStart(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(((IPrintable)this).PageSettings));
				return printComputations != null ? printComputations.PagesInfo.Count : 0;
			}
		}

		public int NumberOfRows
		{
			get { return printComputations != null ? printComputations.NumberOfRows : 0; }
		}

		public int NumberOfColumns
		{
			get { return printComputations != null ? printComputations.NumberOfColumns : 0; }
		}

		public bool IsPageBlank(int index)
		{
			return ((PageInfoBase)printComputations.PagesInfo[index]).IsBlank;
		}

		public void SetPageIsBlank(int index)
		{
			((PageInfoBase)printComputations.PagesInfo[index]).IsBlank = true;
		}

		/// <summary>
		/// The page's header, footer and border, then its part of the diagram, or its notes.
		/// </summary>
		public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
		{
			PageSettings.PrintPage(ref e, this, index, isActualPrinting);
			object page = printComputations.PagesInfo[index];
			Region clip = e.Graphics.Clip;
			e.Graphics.SetClip(e.MarginBounds);
			if (page is PageInfoNetwork)
				printComputations.PrintPage(e, (PageInfoNetwork)page);
			else if (page is PageInfoNotes)
				((PageInfoNotes)page).Print(e.Graphics, e.MarginBounds);
			e.Graphics.Clip = clip;
		}

		System.Drawing.Printing.PageSettings IPrintable.PageSettings
		{
			get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				PrintEnd();
			if (disposing && networkDiagram != null)
			{
				networkDiagram.Dispose();
				networkDiagram = null;
			}
			base.Dispose(disposing);
		}
	}
}
