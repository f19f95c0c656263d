/*
 * Splits a network diagram into printable page tiles and draws each tile. Compute measures the
 * diagram at the print zoom, walks it in row-major page-sized steps to build one PageInfoNetwork
 * per tile with the tasks it touches, and then appends a legend page and notes pages as the
 * settings require. PrintPage later draws one of those page records, and Dispose releases them.
 * Compute must run before PrintPage, since PrintPage only reads the offsets, tasks and legend
 * flags that Compute stored.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.Web.Print.Network_Diagram;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
    public class NetworkPrintComputations : IDisposable
    {
        public AdvancedPrintSettings AdvancedPrintSettings;
        public NetworkDiagram NetworkDiagram;
        public int NumberOfColumns = 0;
        public int NumberOfRowsWithTasks = 0;
        /// <summary>
        /// Ceiling division of all pages, legend and notes pages included, by the column count: 7
        /// pages over 3 columns gives 2 remainder 1, so 3 rows. It returns 1 before Compute has
        /// counted any columns.
        /// </summary>
        public int NumberOfRows
        {
            get
            {
                if (this.NumberOfColumns == 0) return 1;
                return PagesInfo.Count % NumberOfColumns == 0 ? PagesInfo.Count / NumberOfColumns : PagesInfo.Count / NumberOfColumns + 1;
            }
        }
        public ArrayList PagesInfo = new ArrayList();
        public Size UsefulPageSize;
        public int Zoom = 100;

        public Velvario.ZENBETRO.Mpp.MPPFile mFile;
        public SNetworkDiagram activeView;

        public NetworkPrintComputations(NetworkDiagram NetworkDiagram, AdvancedPrintSettings AdvancedPrintSettings, int Zoom, Size UsefulPageSize, Velvario.ZENBETRO.Mpp.MPPFile mFile, SNetworkDiagram activeView)
        {
            this.AdvancedPrintSettings = AdvancedPrintSettings;
            this.NetworkDiagram = NetworkDiagram;
            this.Zoom = Zoom;
            this.UsefulPageSize = UsefulPageSize;
            this.mFile = mFile;
            this.activeView = activeView;
        }

        public void Compute()
        {
            Compute(false);
        }

        public void Compute(bool JustForMeasuring)
        {
            // A 1x1 bitmap only supplies a Graphics for measuring notes text; both are disposed at
            // the end of Compute.
            Bitmap Bmp = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(Bmp);
            this.PagesInfo.Clear();
            Size PageSize = UsefulPageSize;
            // The zoom is applied only long enough to read the pixel size, then the diagram's own
            // settings are restored.
            NetworkDiagram.SaveSettings();
            NetworkDiagram.Zoom = this.Zoom;
            NetworkDiagram.SizePixelsReset();
            Size DiagramSize = NetworkDiagram.SizePixels;
            NetworkDiagram.RestoreSettings();
            Point Offset = new Point(0, 0);
            ArrayList Notes = new ArrayList();
            Point MyZoom = new Point(this.Zoom, this.Zoom);

            this.NumberOfColumns = 0;

            // This takes 130 pixels off the tile height, the same band that PrintPage fills with
            // the legend.
            switch (AdvancedPrintSettings.PrintLegend)
            {
                case LegendType.OnFirstPageOnly:
                    // Legend is on first page only, so we take out the margins for that sheet.
                    PageSize.Height -= 130;
                    break;
            }

            // Tiles run left to right, then top to bottom. For example, a 2500x1500 diagram with
            // 1000x800 tiles gives x = 0, 1000, 2000 and y = 0, 800, which makes 3 columns, 2 rows
            // and 6 pages.
            for (int y = 0; y < DiagramSize.Height; y += PageSize.Height)
            {
                for (int x = 0; x < DiagramSize.Width; x += PageSize.Width)
                {
                    // Columns are counted on the first row only, because every row has the same
                    // width.
                    if (y == 0) this.NumberOfColumns++;

                    Rectangle R = new Rectangle(x, y, PageSize.Width, PageSize.Height);
                    PageInfoNetwork PIN = new PageInfoNetwork();
                    PIN.Zoom = MyZoom;
                    PIN.PageIndex = PagesInfo.Count;
                    PIN.ColumnIndex = this.NumberOfColumns - 1;
                    // The negative tile origin shifts the diagram so that the tile's top-left
                    // corner lands on the page's margin corner.
                    PIN.Offset.X = -x; PIN.Offset.Y = -y;

                    foreach (NetworkDiagram.NetworkTask t in NetworkDiagram.Tasks)
                    {
                        // A task is listed on each tile its rectangle intersects, so a task
                        // crossing a tile edge appears on several pages.
                        if (R.IntersectsWith(new Rectangle(t.PositionPixels(Offset, this.Zoom), t.SizePixels(this.Zoom))))
                        {
                            PIN.Tasks.Add(t);
                            // Notes are collected once per MppTask, however many tiles show the
                            // task.
                            if (AdvancedPrintSettings.PrintNotes &&
                                t.MppTask.Notes != null && t.MppTask.Notes != "" &&
                                !Notes.Contains(t.MppTask))
                            {
                                Notes.Add(t.MppTask);
                            }
                        }
                    }

                    PIN.LegendType = AdvancedPrintSettings.PrintLegend;
                    switch (AdvancedPrintSettings.PrintLegend)
                    {
                        case LegendType.OnFirstPageOnly:
                            if (AdvancedPrintSettings.PrintLegend == LegendType.OnFirstPageOnly) PIN.IncludesLegend = true;
                            break;
                    }

                    PagesInfo.Add(PIN);
                    // Going past 10000 pages aborts the whole computation with PrintJobTooComplex.
                    if (PagesInfo.Count > 10000) throw new PrintJobTooComplex();
                }
                NumberOfRowsWithTasks++;
            }

            switch (AdvancedPrintSettings.PrintLegend)
            {
                case LegendType.OnFirstPageOnly:
                    // The full height is restored before the notes pages below are laid out.
                    PageSize.Height += 130;
                    break;

                case LegendType.OnOwnPage:
                    PageInfoNetwork PINLeg = new PageInfoNetwork();
                    PINLeg.PageIndex = PagesInfo.Count;
                    // Legend and notes pages continue the column numbering as if the grid wrapped
                    // around. With no grid pages, NumberOfColumns is zero and the legend takes column zero.
                    PINLeg.ColumnIndex = this.NumberOfColumns == 0 ? 0 : PINLeg.PageIndex % this.NumberOfColumns;
                    PINLeg.Zoom = MyZoom;
                    PINLeg.IncludesLegend = true;
                    PINLeg.LegendType = AdvancedPrintSettings.PrintLegend;
                    PagesInfo.Add(PINLeg);
                    break;

            }
            // Measuring-only runs skip notes pagination. Notes are gathered only inside the tile
            // loop, so NumberOfColumns is at least one here.
            if (AdvancedPrintSettings.PrintNotes && Notes.Count > 0 && !JustForMeasuring)
            {
                NotesPrintComputations npc = new NotesPrintComputations(Notes, PageSize, MyZoom, g);
                foreach (PageInfoNotes p in npc.PagesInfo)
                {
                    p.PageIndex = PagesInfo.Count;
                    p.ColumnIndex = PagesInfo.Count % this.NumberOfColumns;
                    PagesInfo.Add(p);
                }
                // The notes pages now live in this PagesInfo, and the helper's list is emptied.
                npc.PagesInfo.Clear();
            }
            g.Dispose();
            Bmp.Dispose();

        }

        /// <summary>
        /// Draws one page record prepared by Compute. Legend-only pages skip the diagram entirely.
        /// </summary>
        public void PrintPage(PrintPageEventArgs e, PageInfoNetwork pin)
        {
            Rectangle bounds = e.MarginBounds;
            Point TopLeftCorner = bounds.Location;
            Point CellOffset = pin.Offset;

            // Margin corner plus the tile's negative origin: a tile starting at (1000, 800) with
            // margins at (50, 50) gives an offset of (-950, -750).
            Point Offset = new Point(TopLeftCorner.X + CellOffset.X, TopLeftCorner.Y + CellOffset.Y);
            if (!(pin.LegendType == LegendType.OnOwnPage && pin.IncludesLegend))
            {
                // Every connector line is drawn on every page, while tasks are limited to those
                // listed for the page. The last argument tells whether the line's first end lies
                // left of its last.
                foreach (NetworkDiagram.Line l in NetworkDiagram.Lines)
                {
                    l.Draw(e.Graphics, Offset, pin.Zoom.X, (l.first.Position.X < l.last.Position.X));
                }
                foreach (NetworkDiagram.NetworkTask t in pin.Tasks)
                {
                    t.Draw(e.Graphics, Offset, pin.Zoom.X, mFile, activeView);
                }
            }
            if (pin.IncludesLegend)
            {
                // The bottom 130 pixels of the margin area are painted white first, so the legend
                // covers any diagram drawn underneath.
                Rectangle LegendArea = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Bottom - 130, e.MarginBounds.Width, 130);
                e.Graphics.FillRectangle(Brushes.White, LegendArea);
                PrintUtility.DrawNetworkLegend(e.Graphics, LegendArea, AdvancedPrintSettings.ViewData);


            }

        }

        /// <summary>
        /// Disposes each page record that implements IDisposable, then empties the list.
        /// </summary>
        public void Dispose()
        {
            foreach (object o in PagesInfo)
            {
                if (o is IDisposable) ((IDisposable)o).Dispose();
            }
            PagesInfo.Clear();
        }

    }

    public class PageInfoNetwork : PageInfoBase, IDisposable
    {
        public Point Offset;
        public ArrayList Tasks = new ArrayList();
        public bool IncludesLegend = false;
        public LegendType LegendType = LegendType.OnOwnPage;
        /// <summary>
        /// A page holding only the own-page legend never counts as blank. Otherwise a page is blank
        /// exactly when it has no tasks. The getter ignores the value passed to the setter, which
        /// only reaches the base class.
        /// </summary>
        public override bool IsBlank
        {
            get
            {
                if (this.LegendType == LegendType.OnOwnPage && this.IncludesLegend) return false;
                return Tasks.Count == 0;
            }
            set
            {
                base.IsBlank = value;
            }
        }
        /// <summary>
        /// Only drops the task references, since the tasks are still shared with the diagram and
        /// with other pages.
        /// </summary>
        public void Dispose()
        {
            Tasks.Clear();
        }
    }

}
