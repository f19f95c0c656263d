/*
 * Splits the network diagram into page-sized tiles at the print zoom. For each tile it records the
 * tasks that overlap it and the offset to the tile's top-left corner, then appends a separate
 * legend page and notes pages if the settings ask for them. Compute fills PagesInfo, and PrintPage
 * then draws one recorded page at a time onto the printer graphics. Dispose clears each page's
 * task list and empties PagesInfo, and Compute also clears it before refilling.
 */
using System;
using System.Collections    ;
using System.Drawing        ;
using System.Windows.Forms  ;
using Velvario.Reports.NewVisualReports;

namespace Velvario.HPV_Solo.Screens.Print
{
	/// <summary>
	/// Computes and contains the total page info AND the draw calls of network screen
	/// </summary>

	public class NetworkPrintComputations : System.IDisposable
	{
		#region > DECLARATIONS <

		public Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram NetworkDiagram;
		public System.Drawing.Size UsefulPageSize;
		
		public System.Collections.ArrayList PagesInfo      = new System.Collections.ArrayList();
		public int                    	    NumberOfRows
		{
			get
			{ 
				if (NumberOfColumns == 0) return 1;
				// Rounds up. With 7 pages and 3 columns this gives 7/3 = 2 plus 1, so 3 rows.
				// Legend and notes pages count toward the rows, and zero columns yields 1 row.
				return (PagesInfo.Count % NumberOfColumns == 0 ? 0 : 1) + PagesInfo.Count / NumberOfColumns;
			}
		}

		public int  NumberOfColumns;
		/// <summary>
		/// Compute increments this once per tile row of the diagram, so it leaves out legend and
		/// notes pages.
		/// </summary>
		public int  NumberOfRowsWithTasks;
		/// <summary>
		/// Used both as the diagram's zoom when measuring and as the per-unit pixel value copied
		/// into every page's Zoom point.
		/// </summary>
		public int  Zoom                 = 100;
		public Velvario.Print.AdvancedPrintSettings
				    AdvancedPrintSettings;
		#endregion

		public NetworkPrintComputations(Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram NetworkDiagram, Velvario.Print.AdvancedPrintSettings AdvancedPrintSettings, int Zoom, Size UsefulPageSize)
		{
			// --- STORE ---
			this.AdvancedPrintSettings = AdvancedPrintSettings;
			this.NetworkDiagram        = NetworkDiagram;
			this.Zoom                  = Zoom;
			this.UsefulPageSize        = UsefulPageSize;
		}

		/// <summary>
		/// Full pagination, including notes pages.
		/// </summary>
		public void Compute() { Compute(false) ; }

		/// <summary>
		/// When JustForMeasuring is true, the notes pages are left out. The diagram tiles and any
		/// separate legend page are still built.
		/// </summary>
		public void Compute(bool JustForMeasuring)
		{
			// --- SET RUBBER GRAPHICS SENSOR ---

			Bitmap   Bitmap   = new Bitmap(1, 1);
			// A 1x1 bitmap supplies a Graphics object that the notes pagination can measure
			// against without a printer.
			Graphics Graphics = Graphics.FromImage(Bitmap);

			// --- CLEAR OLD ---

			PagesInfo.Clear();

			// --- COPY USEFUL SIZE ---

			Size UsefulPageSize = this.UsefulPageSize;

			// --- GET PROJECT SIZE IN DIAGRAM ---

			NetworkDiagram.SaveSettings();

			// The print zoom is set only between SaveSettings and RestoreSettings, and SizePixels
			// is read in between. This means the diagram's own settings are restored once the size
			// has been taken.
			NetworkDiagram.Zoom = Zoom; NetworkDiagram.SizePixelsReset();

			Size Size = NetworkDiagram.SizePixels;

			NetworkDiagram.RestoreSettings();

			// --- DEFINE ABSOLUTE ORIGIN ---

			Point Origin = new Point(0, 0);

			// --- NOTES TASK LIST ---

			ArrayList NotesTaskList = new ArrayList();

			// --- DEFINE PIXELS IN ONE UNIT ---

			Point Pixels = new Point(Zoom, Zoom);

			// --- SCAN LINES AND COLUMNS ---

			NumberOfColumns = 0;

			// --- RESERVE INLINE LEGEND SPACE ---

			switch (AdvancedPrintSettings.PrintLegend)
			{
				case Velvario.ZENBETRO.Mpp.LegendType.Inline:
					{
						// Each tile loses 130 pixels of height to leave room for the 130-pixel
						// legend band that PrintPage draws at the bottom of every page. For
						// example, a height of 1000 gives tiles 870 high.
						UsefulPageSize.Height -= 130;
						break;
					}

				case Velvario.ZENBETRO.Mpp.LegendType.Separate:
					{
						break;
					}

				case Velvario.ZENBETRO.Mpp.LegendType.None:
					{
						break;
					}
			}

			// Tiles cover the diagram in row-major order. A 2500x1500 diagram with 1000x870 tiles
			// has columns at 0, 1000 and 2000, and rows at 0 and 870, which makes 6 pages. If the
			// diagram has no width or height, no tiles are created and NumberOfColumns stays 0.
			for (int LinesScanned = 0; LinesScanned < Size.Height; LinesScanned += UsefulPageSize.Height)
			{
				for (int PixelsLeft = 0; PixelsLeft < Size.Width; PixelsLeft += UsefulPageSize.Width)
				{
					// --- COUNT COLUMNS ---

					if (LinesScanned == 0) NumberOfColumns ++;

					// --- CREATE SEARCH RECTANGLE ---

					Rectangle SearchRect = new Rectangle(PixelsLeft, LinesScanned, UsefulPageSize.Width, UsefulPageSize.Height);

					// --- CREATE PAGE INFO OBJECT ---

					PageInfoNetwork PageInfoNetwork = new PageInfoNetwork();

					PageInfoNetwork.Zoom = Pixels;

					PageInfoNetwork.PageIndex   = PagesInfo.Count;

					// Zero-based, since the counter has already been incremented for this tile.
					PageInfoNetwork.ColumnIndex = NumberOfColumns - 1;

					// --- CRAETE OFFSET TO UPPER LEFT CORNER ---

					PageInfoNetwork.Offset.X = -PixelsLeft ;
					// Negative offsets shift the drawing so that the tile's top-left corner lands
					// on the page's margin origin.
					PageInfoNetwork.Offset.Y = -LinesScanned ;

					// --- SCAN FOR INTERSCTING TASKS ---

					foreach (Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.NetworkTask Task in NetworkDiagram.Tasks)
					{
						// The task's rectangle is taken at the print zoom from origin (0,0). A
						// task that crosses a tile border is added to every page it touches.
						if (SearchRect.IntersectsWith(new Rectangle(Task.PositionPixels(Origin, Zoom), Task.SizePixels(Zoom))))
						{
							PageInfoNetwork.Tasks.Add(Task);
							// Only tasks with non-empty notes are collected, each MppTask once,
							// however many tiles it appears on.
							if (AdvancedPrintSettings.PrintNotes &&
								Task.MppTask.Notes != null && Task.MppTask.Notes != "" &&
								!NotesTaskList.Contains(Task.MppTask)
							   ) NotesTaskList.Add(Task.MppTask);
						}
					}
					
					// --- ADD LEGEND ---

					PageInfoNetwork.LegendType = AdvancedPrintSettings.PrintLegend;

					if (AdvancedPrintSettings.PrintLegend == Velvario.ZENBETRO.Mpp.LegendType.Inline) PageInfoNetwork.IncludesLegend = true;

					// --- SAVE INFO ---

					PagesInfo.Add(PageInfoNetwork);

					// --- PREVENT RUNAWAY CONDITIONS ---

					if (PagesInfo.Count > 10000) throw new Velvario.PrintEngine.PrintJobTooComplex();
				}

				NumberOfRowsWithTasks ++;
			}

			// --- ADD NECESSARY LEGEND SPACE ---
            {
                switch (AdvancedPrintSettings.PrintLegend)
                {
                    case Velvario.ZENBETRO.Mpp.LegendType.Inline:
                        {
                            // Gives back the height reserved for the inline legend, so notes pages
                            // are paginated at full height.
                            UsefulPageSize.Height += 130;
                            break;
                        }

                    case Velvario.ZENBETRO.Mpp.LegendType.Separate:
                        {
                            // --- ADD OWN PAGE ---

                            PageInfoNetwork PageInfoNetwork = new PageInfoNetwork();

                            PageInfoNetwork.PageIndex = PagesInfo.Count;

                            // NumberOfColumns is zero when the diagram has no width or height, and
                            // the legend page then takes the first column.
                            PageInfoNetwork.ColumnIndex = NumberOfColumns == 0 ? 0 : PageInfoNetwork.PageIndex % NumberOfColumns;

                            PageInfoNetwork.Zoom = Pixels; PageInfoNetwork.IncludesLegend = true;

                            PageInfoNetwork.LegendType = AdvancedPrintSettings.PrintLegend;

                            PagesInfo.Add(PageInfoNetwork);
                            break;
                        }

                    case Velvario.ZENBETRO.Mpp.LegendType.None:
                        {
                            break;
                        }
                }
            }
			// --- ADD NOTES ---
            {
                // Notes pages are added only when notes are enabled, at least one task has notes,
                // and the call is not just for measuring.
                if (AdvancedPrintSettings.PrintNotes && NotesTaskList.Count > 0 && JustForMeasuring != true)
                {
                    // --- COMPUTE NOTES PAGINATION ---

                    NotesPrintComputations NotesPrintComputations = new NotesPrintComputations(NotesTaskList, UsefulPageSize, Pixels, Graphics);

                    // --- ADD NOTES PAGES ---

                    foreach (PageInfoNotes NotesPageInfo in NotesPrintComputations.PagesInfo)
                    {
                        NotesPageInfo.PageIndex = PagesInfo.Count;

                        // Notes tasks come only from tiles that were scanned, so NumberOfColumns
                        // is at least 1 here. The column index continues the grid's column
                        // pattern.
                        NotesPageInfo.ColumnIndex = PagesInfo.Count % NumberOfColumns;

                        PagesInfo.Add(NotesPageInfo);
                    }

                    // --- DETACH ---

                    NotesPrintComputations.PagesInfo.Clear();
                }

                // --- CLEAN UP ---

                Graphics.Dispose(); Bitmap.Dispose();
            }
        }

		#region PrintPage
		/// <summary>
		/// Position is the margin corner plus the page offset. With margins at (100,100) and an
		/// offset of (-1000,-870), drawing starts at (-900,-770), which brings that tile's area
		/// into the margins.
		/// </summary>
		public void PrintPage(System.Drawing.Printing.PrintPageEventArgs e, PageInfoNetwork pin)
		{
			// --- BEGIN WITH OFFSET ---

			System.Drawing.Rectangle Marginsbounds = e.MarginBounds;

			Point Offset = Marginsbounds.Location;

			Point Shift = pin.Offset;

			Point Position = new Point(Offset.X + Shift.X, Offset.Y + Shift.Y);

			// --- DRAW LINES ---

			if (pin.LegendType != Velvario.ZENBETRO.Mpp.LegendType.Separate ||
				pin.IncludesLegend != true)
			{
				// Every line of the diagram is drawn on each page, and only a separate legend page
				// skips them. The last argument is true when the line's first end lies left of its
				// last end.
				foreach (Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.Line Line in NetworkDiagram.Lines)
				{
					Line.Draw(e.Graphics, Position, pin.Zoom.X, Line.first.Position.X < Line.last.Position.X);
				}

				// --- DRAW THIS PAGES TASKS ---

				// The boxes' text in the font of the print's zoom, as NetworkDiagram.Draw sets it
				// for the screen (a diagram never shown, as the web prints it, has none).
				if (NetworkDiagram.Tasks.Count > 0)
					Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.NetworkTask.font = Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.FontForHeight(e.Graphics,
						((Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.NetworkTask)NetworkDiagram.Tasks[0]).SizePixels(pin.Zoom.X).Height / 4.5f, pin.Zoom.X, false);

				// Only the tasks recorded for this page in Compute are drawn.
				foreach (Velvario.HPV_Solo.Screens.Network_Diagram.NetworkDiagram.NetworkTask NetworkTask in pin.Tasks)
				{
					NetworkTask.Draw(e.Graphics, Position, pin.Zoom.X);
				}
			}

            // --- PAINT THE LEGEND, WHEN NECESSARY ---
            {
                // The 130-pixel band matches the height Compute reserved for the inline legend.
                // The white fill hides any diagram content drawn underneath it.
                if (pin.IncludesLegend)
                {
                    var _Boundry = e.MarginBounds;
                    // --- COMPOSE LEGEND RECTANGLE ---
                    System.Drawing.Rectangle LegendRectangle = new System.Drawing.Rectangle(_Boundry.Left, e.MarginBounds.Bottom - 130, e.MarginBounds.Width, 130);
                    // --- DRAW WHITE BACKGROUND ---
                    e.Graphics.FillRectangle(System.Drawing.Brushes.White, LegendRectangle);
                    // --- DRAW ---
                    Velvario.Print.PrintUtility.DrawNetworkLegend(e.Graphics, LegendRectangle, this.AdvancedPrintSettings.ViewData);
                }
            }
		}
		#endregion

		public void Dispose()
		{
			foreach (var Page in PagesInfo)
			{
				// Network pages implement Dispose by clearing their task lists.
				if (Page is System.IDisposable) (Page as System.IDisposable).Dispose(); 
			}

			PagesInfo.Clear();
		}
	}

	public class PageInfoNetwork : PageInfoBase, System.IDisposable
	{
		#region > DECLARATION <

		public Point        Offset;
		public bool         IncludesLegend;

		#endregion

		/// <summary>
		/// A separate legend page never counts as blank. Any other page is blank when it holds no
		/// tasks, and the getter does not read the value passed to the setter.
		/// </summary>
		public override bool IsBlank
		{
			set { base.IsBlank = value; }
			get
			{
				if (LegendType == Velvario.ZENBETRO.Mpp.LegendType.Separate && IncludesLegend == true) return false;
				return Tasks.Count == 0;
			}
		}

		public void Dispose() { Tasks.Clear(); }
		public System.Collections.ArrayList Tasks = new System.Collections.ArrayList();
		/// <summary>
		/// Compute overwrites this default on every page it creates for the diagram tiles or the
		/// separate legend.
		/// </summary>
		public Velvario.ZENBETRO.Mpp.LegendType LegendType = Velvario.ZENBETRO.Mpp.LegendType.Separate;
	}
}
