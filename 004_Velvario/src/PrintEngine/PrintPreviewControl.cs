/*
 * Shows a print preview of an IPrintable document in one of three modes: a single page at native
 * size with scroll bars, a single page scaled to fit, or a grid of thumbnails. DoPreview starts
 * the document, sizes the thumbnails, builds a PagesCache and picks a mode. SwitchToPreviewType
 * then sets the scroll bars and status text and repaints. The custom panel paints by calling
 * DrawPreview. A 50 ms timer takes page indices from PagesToPreload one at a time and forces their
 * thumbnails into the cache. Mouse, wheel and Ctrl+arrow input move between pages and modes, and
 * all mouse input is ignored while the framework's print status dialog is open.
 */
#pragma warning disable CA1806, IDE0060

namespace Velvario.PrintEngine
{
    #region Namespace inclusions

    using Velvario.ZENBETRO.Mpp;
    using Velvario.MPPPCL.src.support.Exceptions;
    using Velvario.MPPPCL.src.support.Tracking;

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Reflection;
    using System.Windows.Forms;

    using Color = System.Drawing.Color;
    using Font = System.Drawing.Font;
    using Timer = System.Windows.Forms.Timer;
    #endregion Namespace inclusions

    /// ====================================================================================================================
    /// <summary>
    ///     Preview control </summary>
    /// ====================================================================================================================
    public class PrintPreviewControl : UserControl, IDisposable
    {
        #region Enumerations
        public enum ArrowType
        {
            Left,
            Right,
            Up,
            Down
        }
        public enum PreviewTypes
        {
            Zoom,
            OnePage,
            MultiplePages
        }
        #endregion Enumerations

        #region Data members
        public IPrintable PrintableDocument = null;
        public bool DistinguishBlankPages;
        /// <summary>
        /// Page images and thumbnails looked up by page index; each DoPreview builds a new one, and
        /// the explicit IDisposable method releases it.
        /// </summary>
        public PagesCache Cache;

        private bool _CancelDrawing = false;
        /// <summary>
        /// While this is true the preload timer takes no pages; setting it back to false repaints
        /// the panel so drawing resumes.
        /// </summary>
        public bool CancelDrawing
        {
            get
            {
                return (_CancelDrawing);
            }
            set
            {
                _CancelDrawing = value;
                if (!_CancelDrawing)
                {
                    panel1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Column and row of the current page in the document's page grid, not a pixel position.
        /// </summary>
        private Point _CurrentPage = new(0, 0);
        public Point Scroll = new();

        public Size PageSize
        {
            get
            {
                return (PageBounds.Size);
            }
        }

        public Point CurrentPage
        {
            get
            {
                return (_CurrentPage);
            }
            set
            {
                _CurrentPage = value;
                SetStatusPageIndex();
                RaisePreviewTypeChanged();
            }
        }

        /// <summary>
        /// Row-major index from the grid position: with 3 columns, page (1, 2) gives 3 * 2 + 1 = 7.
        /// Without a document it is 0.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                if (PrintableDocument == null)
                {
                    return 0;
                }
                else
                {
                    return PrintableDocument.NumberOfColumns * CurrentPage.Y + CurrentPage.X;
                }
            }
            // Clamps the value to 0..NumberOfPages-1 and splits it back into column and row: with
            // 3 columns and 8 pages, 10 clamps to 7 and becomes (1, 2).
            set
            {
                if (PrintableDocument == null)
                {
                    return;
                }

                if (value < 0)
                {
                    value = 0;
                }

                if (value >= PrintableDocument.NumberOfPages)
                {
                    value = PrintableDocument.NumberOfPages - 1;
                }

                CurrentPage = new Point(value % PrintableDocument.NumberOfColumns, value / PrintableDocument.NumberOfColumns);
                SetStatusPageIndex();
                RaisePreviewTypeChanged();
            }
        }

        /// <summary>
        /// Page size taken from the printer settings; Zoom uses it for its scroll range and
        /// DoPreview uses its width-to-height ratio for the thumbnails.
        /// </summary>
        public Rectangle PageBounds;
        public Size SmallPageSize;
        public Font Font = new("Arial", 10);
        /// <summary>
        /// Static, so the orientation swap in DoPreview and GetPagesCache changes it for every
        /// instance; its width and height order follows the last document sized.
        /// </summary>
        public static Size MinimumPageSize = new(200, 140);
        public static readonly Size SpaceBetweenPages = new(20, 20);

        /// <summary>
        /// Number of thumbnail cells across the panel, plus one for a partly visible cell: a
        /// 767-pixel panel with 159-pixel thumbnails and 20-pixel gaps gives 1 + 767 / 179 = 5.
        /// </summary>
        public int SmallPagesInWidth
        {
            get
            {
                return 1 + (panel1.Width / (SmallPageSize.Width + SpaceBetweenPages.Width));
            }
        }

        public int SmallPagesInHeight
        {
            get
            {
                return 1 + (panel1.Height / (SmallPageSize.Height + SpaceBetweenPages.Height));
            }
        }

        private PreviewTypes _PreviewType = PreviewTypes.Zoom;

        public PreviewTypes PreviewType
        {
            get
            {
                return _PreviewType;
            }
            // The backing field is set before the call, so SwitchToPreviewType sees no change of
            // mode, and the grid scroll positions are neither saved nor restored through this
            // setter.
            set
            {
                _PreviewType = value;
                SwitchToPreviewType(_PreviewType, CurrentPage);
            }
        }

        public Timer TimerPreload = new();
        /// <summary>
        /// Queue of boxed int page indices; the timer takes the head, and DrawPreview may insert a
        /// visible page at the front.
        /// </summary>
        public ArrayList PagesToPreload = new();

        /// <summary>
        /// Scroll positions of the grid, kept while another mode is shown so that returning to the
        /// grid restores them.
        /// </summary>
        public Point OldScrollbarPositionsForMultiple = new(0, 0);

        /// <summary>
        /// Set when PrintStart fails, so DrawPreview paints nothing until a later DoPreview
        /// completes.
        /// </summary>
        public bool ExceptionOccurred = false;

        private Velvario.ZENBETRO.Mpp.Lang lang;

        #endregion Data members

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Sets the value for a scroll bar according to a percentage </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void SetScrollbarValueForPercent(ScrollBar sb, int Percentage)
        {
            if (sb.Visible)
            {
                // Multiplies before dividing so integer math keeps precision: a range of 0..400 at
                // 25 percent gives 100. Hidden bars are left unchanged.
                sb.Value = sb.Minimum + ((sb.Maximum - sb.Minimum) * Percentage / 100);
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Gets set the value of a scroll bar, but keeps it inside the limits </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void SetScrollbarValue(ScrollBar sb, int value)
        {
            if (sb.Visible)
            {
                // Clamps into Minimum..Maximum, because assigning an out-of-range Value to a
                // ScrollBar throws.
                sb.Value = Math.Min(Math.Max(value, sb.Minimum), sb.Maximum);
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Loads the cursors that are used to zoom</summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void LoadZoomCursors()
        {
            // The cursors come from embedded resources. If any of them fails to load, zoom-in and
            // zoom-out fall back to stock cursors and CursorZoom keeps whatever it already held.
            try
            {
                Assembly asm = GetType().Assembly;
                CursorZoom = new Cursor(asm.GetManifestResourceStream("PrintEngine.Cursors.Zoom.cur"));
                CursorZoomIn = new Cursor(asm.GetManifestResourceStream("PrintEngine.Cursors.ZoomPlus.cur"));
                CursorZoomOut = new Cursor(asm.GetManifestResourceStream("PrintEngine.Cursors.ZoomMinus.cur"));
            }
            catch
            {
                CursorZoomIn = Cursors.Hand;
                CursorZoomOut = Cursors.SizeAll;
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Sets the status bar page index </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void SetStatusPageIndex()
        {
            if (PrintableDocument == null)
            {
                return;
            }

            // The grid shows the layout and page count, and the other modes show the 1-based
            // current page out of the total; both fill localized templates by replacing their
            // placeholders.
            if (PreviewType == PreviewTypes.MultiplePages)
            {
                statusBarPanelStatus.Text = lang.ValueForKey("kPrintPreview_Status_Rows").Replace("$ROWS$", PrintableDocument.NumberOfRows.ToString())
                                         .Replace("$COLUMNS$", PrintableDocument.NumberOfColumns.ToString())
                                         .Replace("$PAGES$", PrintableDocument.NumberOfPages.ToString());
            }
            else
            {
                statusBarPanelStatus.Text = lang.ValueForKey("kPrintPreview_Status_Page").Replace("$INDEX$", Convert.ToString(CurrentPageIndex + 1))
                                                             .Replace("$TOTAL$", PrintableDocument.NumberOfPages.ToString());
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Determines if an arrow may be enabled or not </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public bool ArrowEnabled(ArrowType at)
        {
            // Only Zoom and OnePage have arrows. Right needs both a further column and a later
            // page, because the last row may be only partly filled. Down needs a page one full row
            // later: with 3 columns and 8 pages, index 5 fails because 5 + 3 < 8 is false.
            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                case PreviewTypes.OnePage:
                    switch (at)
                    {
                        case ArrowType.Left:
                            return CurrentPage.X > 0;
                        case ArrowType.Right:
                            return (CurrentPage.X < (PrintableDocument.NumberOfColumns - 1)) && (CurrentPageIndex < (PrintableDocument.NumberOfPages - 1));
                        case ArrowType.Up:
                            return CurrentPage.Y > 0;
                        case ArrowType.Down:
                            return (CurrentPageIndex + PrintableDocument.NumberOfColumns) < PrintableDocument.NumberOfPages;
                    }
                    break;
                default:
                    return false;
            }

            return false;
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Moves the current page inside the preview area </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void MoveCurrentPage(ArrowType at)
        {
            if (PreviewType == PreviewTypes.MultiplePages || PrintableDocument == null)
            {
                return;
            }

            // The offsets are indexed by the ArrowType ordinal, so their order must match Left,
            // Right, Up, Down.
            int[] incX = { -1, 1, 0, 0 };
            int[] incY = { 0, 0, -1, 1 };

            int ad = (int)at, newX, newY;
            newX = CurrentPage.X + incX[ad];
            newY = CurrentPage.Y + incY[ad];

            // Rejects moves off the grid and into the empty cells of a short last row: with 3
            // columns and 8 pages, moving right from (1, 2) gives index 8 and is ignored.
            if ((newX >= 0) && (newX < PrintableDocument.NumberOfColumns) &&
                 (newY >= 0) && (newY < PrintableDocument.NumberOfRows) &&
                 ((newY * PrintableDocument.NumberOfColumns + newX) < PrintableDocument.NumberOfPages))
            {
                CurrentPage = new Point(newX, newY);
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Gets the screen rectangle of a determinate page index </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public Rectangle GetPlacementForPage(int index, PreviewTypes pt)
        {
            // The 1-by-1 rectangle at (-10, -10) lies outside the panel's client area, so hit
            // tests and intersection checks against it fail.
            if (PrintableDocument == null)
            {
                return new Rectangle(-10, -10, 1, 1);
            }

            Bitmap bmp = null;
            // In Zoom and OnePage the placement depends on the current page's bitmap and not on
            // index; without that bitmap there is no placement.
            switch (pt)
            {
                case PreviewTypes.Zoom:
                case PreviewTypes.OnePage:
                    try
                    {
                        bmp = Cache?.GetImageForPageOfIndex(CurrentPageIndex)?.Image;
                    }
                    catch { }
                    if (bmp == null)
                    {
                        return new Rectangle(-10, -10, 1, 1);
                    }

                    break;
            }

            switch (pt)
            {
                case PreviewTypes.Zoom:
                    // Native bitmap size, shifted by the scroll values with a 10-pixel margin, and
                    // centred on any axis where it fits inside the panel.
                    Rectangle nr = new(10 - hScrollBar1.Value, 10 - vScrollBar1.Value, bmp.Width, bmp.Height);
                    if (bmp.Width < panel1.Width)
                    {
                        nr.Offset((panel1.Width - nr.Width) / 2, 0);
                    }

                    if (bmp.Height < panel1.Height)
                    {
                        nr.Offset(0, (panel1.Height - nr.Height) / 2);
                    }

                    return nr;
                case PreviewTypes.OnePage:
                    // Scales to fit the panel less a 30-pixel margin, then centres. An 850 by 1100
                    // bitmap in a 767 by 473 panel uses min(737/850, 443/1100), about 0.403. That
                    // gives roughly 342 by 443, placed near (212, 15).
                    float ratio = Math.Min((panel1.Width - 30) / (float)bmp.Width,
                                            (panel1.Height - 30) / (float)bmp.Height);
                    Rectangle newRect = new(0, 0,
                                (int)(bmp.Width * ratio), (int)(bmp.Height * ratio));
                    newRect.Offset((panel1.Width - newRect.Width) / 2,
                                        (panel1.Height - newRect.Height) / 2);
                    return newRect;
                case PreviewTypes.MultiplePages:
                    // Finds the row-major cell from the index (with 3 columns, index 4 is column
                    // 1, row 1), then shifts it by the scroll values. The whole grid is centred on
                    // any axis where it is smaller than the panel.
                    int col = index % PrintableDocument.NumberOfColumns;
                    int row = index / PrintableDocument.NumberOfColumns;
                    int x = 10 + (SmallPageSize.Width + SpaceBetweenPages.Width) * col - hScrollBar1.Value;
                    int y = 10 + (SmallPageSize.Height + SpaceBetweenPages.Height) * row - vScrollBar1.Value;
                    Rectangle newRect2 = new(new Point(x, y), SmallPageSize);

                    int totalWidth = (SmallPageSize.Width + SpaceBetweenPages.Width) * PrintableDocument.NumberOfColumns;
                    int totalHeight = (SmallPageSize.Height + SpaceBetweenPages.Height) * PrintableDocument.NumberOfRows;
                    if (totalWidth < panel1.Width)
                    {
                        newRect2.Offset((panel1.Width - totalWidth) / 2, 0);
                    }

                    if (totalHeight < panel1.Height)
                    {
                        newRect2.Offset(0, (panel1.Height - totalHeight) / 2);
                    }

                    return newRect2;
            }

            return new Rectangle(-10, -10, 1, 1);
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Do the preview for the selected object </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void DoPreview(IPrintable doc)
        {
            // Documents without pages are ignored, and any earlier preview stays in place.
            if ((doc == null) || (doc.NumberOfPages == 0))
            {
                return;
            }

            // Through the explicit IDisposable method this releases only the old cache; the
            // control itself stays usable.
            PagesToPreload.Clear();
            ((IDisposable)this).Dispose();

            bool newDocument = doc != PrintableDocument;

            // The previous document gets PrintEnd only when another document replaces it;
            // rebuilding the same document calls PrintStart again without it.
            if (PrintableDocument != null && doc != PrintableDocument)
            {
                PrintableDocument.PrintEnd();
            }

            RectangleF ua1 = PrintEngine.GetUsefulAreaOfThePage(doc.PageSettings);
            Rectangle usefulArea = new((int)ua1.X, (int)ua1.Y, (int)ua1.Width, (int)ua1.Height);

            PageBounds = PrintEngine.GetPageBounds(doc.PageSettings);

            PrintableDocument = doc;

            // On failure the flag keeps DrawPreview away from the half-built state before the
            // exception passes to the caller.
            try
            {
                PrintableDocument.PrintStart(usefulArea);
            }
            catch (LocalizedException x)
            {
                ExceptionOccurred = true;
                throw x;
            }
            catch (PrintJobTooComplex x)
            {
                ExceptionOccurred = true;
                throw x;
            }
            // Starting thumbnail size is the panel less a 20-pixel margin, split among the columns
            // and rows, minus the gap. A 767 by 473 panel with 3 columns and 2 rows gives 229 by
            // 206.
            SmallPageSize = new Size((panel1.Width - 20) / doc.NumberOfColumns - SpaceBetweenPages.Width, (panel1.Height - 20) / doc.NumberOfRows - SpaceBetweenPages.Height);

            float pageRatio = (float)PageBounds.Width / PageBounds.Height;

            // Orients the minimum to the paper: portrait makes it taller than wide and landscape
            // wider than tall, so 200 by 140 becomes 140 by 200 for a portrait page.
            if (((PrintableDocument.PageSettings.Landscape && (MinimumPageSize.Width < MinimumPageSize.Height)) ||
                (!PrintableDocument.PageSettings.Landscape && (MinimumPageSize.Width > MinimumPageSize.Height))))
            {
                MinimumPageSize = new Size(MinimumPageSize.Height, MinimumPageSize.Width);
            }

            if (SmallPageSize.Width < MinimumPageSize.Width)
            {
                SmallPageSize.Width = MinimumPageSize.Width;
            }

            // The height that keeps the page's aspect ratio for the current width. The thumbnail
            // is then shrunk on whichever axis overflows its cell.
            int smallHeight = (int)(SmallPageSize.Width / pageRatio);

            // Continuing the example with 850 by 1100 page bounds (ratio about 0.773): 229 / 0.773
            // gives 296, which is above 206, so the width shrinks to 206 * 0.773 = 159 and the
            // thumbnail is 159 by 206.
            if (smallHeight > SmallPageSize.Height)
            {
                SmallPageSize.Width = (int)(SmallPageSize.Height * pageRatio);
            }
            else
            {
                SmallPageSize.Height = smallHeight;
            }

            // The minimum height wins over fitting the cell, and the width is recomputed from the
            // ratio. Thumbnails can therefore exceed their cell, and the grid then scrolls.
            if (SmallPageSize.Height < MinimumPageSize.Height)
            {
                SmallPageSize.Height = MinimumPageSize.Height;
                SmallPageSize.Width = (int)(SmallPageSize.Height * pageRatio);
            }

            Cache = new PagesCache(doc, SmallPageSize, usefulArea, PageBounds);
            OldScrollbarPositionsForMultiple = new Point(0, 0);
            SetScrollbarValue(hScrollBar1, 0);
            SetScrollbarValue(vScrollBar1, 0);

            // A new document opens at page 0 in OnePage. The same document keeps its mode and
            // page, clamped in case the page count has fallen.
            SwitchToPreviewType(newDocument ? PreviewTypes.OnePage : PreviewType, newDocument ? 0 : Math.Min(CurrentPageIndex, doc.NumberOfPages - 1));

            // Refills the queue that was emptied at the start, then starts the timer that works
            // through it.
            SetPagesToPreload();
            TimerPreload.Start();
            ExceptionOccurred = false;
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Do the Multiple Pages preview for the selected object, printing those that are not yet done</summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void SetPagesToPreload()
        {
            // Tests each page's grid placement, whatever the current mode, against the rectangle
            // obtained by RectangleToClient on the panel's bounds. Hits are appended in ascending
            // index order, so the timer loads them first to last.
            for (int i = 0; i < PrintableDocument.NumberOfPages; i++)
            {
                if (panel1.RectangleToClient(panel1.Bounds).IntersectsWith(GetPlacementForPage(i, PreviewTypes.MultiplePages)))
                {
                    PagesToPreload.Add(i);
                }
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Do the changes necessary to switch to a certain type of preview state </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void SwitchToPreviewType(PreviewTypes pt, int CurrentPageIndex)
        {
            // Index overload: converts the index to column and row, and does nothing without a
            // document.
            if (PrintableDocument != null)
            {
                SwitchToPreviewType(pt, new Point(CurrentPageIndex % PrintableDocument.NumberOfColumns, CurrentPageIndex / PrintableDocument.NumberOfColumns));
            }
        }
        public void SwitchToPreviewType(PreviewTypes pt, Point CurrentPage)
        {
            // Assigning the property first updates the status and raises the event while the old
            // mode is still in force; both are repeated below for the new mode.
            this.CurrentPage = CurrentPage;
            PreviewTypes oldType = PreviewType;

            // Leaving the grid saves its scroll positions for a later return.
            if ((pt != oldType) && (oldType == PreviewTypes.MultiplePages))
            {
                OldScrollbarPositionsForMultiple = new Point(hScrollBar1.Value, vScrollBar1.Value);
            }

            _PreviewType = pt;

            // Entering the grid drops pending preloads; DrawPreview queues again any visible page
            // that lacks a thumbnail.
            if ((pt == PreviewTypes.MultiplePages) && (PagesToPreload.Count > 0))
            {
                PagesToPreload.Clear();
            }

            // This resets the scroll values to 0 and sets the ranges, so restoring the grid
            // positions must come after it; SetScrollbarValue clamps them to the new range.
            SetScrollBarsVisibleAndMinMax();

            if ((pt != oldType) && (pt == PreviewTypes.MultiplePages))
            {
                SetScrollbarValue(hScrollBar1, OldScrollbarPositionsForMultiple.X);
                SetScrollbarValue(vScrollBar1, OldScrollbarPositionsForMultiple.Y);
            }

            SetStatusPageIndex();

            panel1.Invalidate();

            RaisePreviewTypeChanged();
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Sets the correct scrollbar values and visibility for the current preview state </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void SetScrollBarsVisibleAndMinMax()
        {
            // Each bar's Value and Minimum drop to 0, and the assignment inside each if both sets
            // Visible and tests it. Zoom scrolls over the full page size with 40 pixels to spare,
            // the grid over its total size with 30 to spare, and OnePage hides both bars.
            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                    Size s = PageSize;
                    hScrollBar1.Value = hScrollBar1.Minimum = 0;
                    if (hScrollBar1.Visible = (s.Width > panel1.Width))
                    {
                        hScrollBar1.Maximum = s.Width - panel1.Width + 40;
                    }

                    vScrollBar1.Value = vScrollBar1.Minimum = 0;
                    if (vScrollBar1.Visible = (s.Height > panel1.Height))
                    {
                        vScrollBar1.Maximum = s.Height - panel1.Height + 40;
                    }

                    break;
                case PreviewTypes.OnePage:
                    hScrollBar1.Visible = false;
                    vScrollBar1.Visible = false;
                    break;
                case PreviewTypes.MultiplePages:
                    hScrollBar1.Value = hScrollBar1.Minimum = 0;
                    if (hScrollBar1.Visible = (SmallPageSize.Width + SpaceBetweenPages.Width) * PrintableDocument.NumberOfColumns > panel1.Width)
                    {
                        hScrollBar1.Maximum = 30 + (SmallPageSize.Width + SpaceBetweenPages.Width) * PrintableDocument.NumberOfColumns - panel1.Width;
                    }

                    vScrollBar1.Value = vScrollBar1.Minimum = 0;
                    if (vScrollBar1.Visible = (SmallPageSize.Height + SpaceBetweenPages.Height) * PrintableDocument.NumberOfRows > panel1.Height)
                    {
                        vScrollBar1.Maximum = 30 + (SmallPageSize.Height + SpaceBetweenPages.Height) * PrintableDocument.NumberOfRows - panel1.Height;
                    }

                    break;
            }
        }

        #region Events
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // OnePage needs no repaint here because its scroll bars are hidden and its placement
            // ignores them.
            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                    panel1.Invalidate();
                    break;
                case PreviewTypes.OnePage:
                    break;
                case PreviewTypes.MultiplePages:
                    panel1.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Same rule as the vertical bar: only Zoom and the grid draw at scroll-dependent
        /// positions.
        /// </summary>
        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                    panel1.Invalidate();
                    break;
                case PreviewTypes.OnePage:
                    break;
                case PreviewTypes.MultiplePages:
                    panel1.Invalidate();
                    break;
            }
        }

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Do the drawing to the screen </summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void DrawPreview(Graphics g, Size size)
        {
            // Nothing is drawn before a document is set or after PrintStart has failed.
            if ((PrintableDocument == null) || (ExceptionOccurred))
            {
                return;     // Not ready to draw
            }

            Bitmap bmp = null;
            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                case PreviewTypes.OnePage:
                    try
                    {
                        // A failing cache lookup or a missing image ends the paint quietly,
                        // leaving the cleared background.
                        bmp = Cache?.GetImageForPageOfIndex(CurrentPageIndex)?.Image;
                    }
                    catch { }
                    if (bmp == null)
                    {
                        return;
                    }

                    break;
            }

            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                    // The index argument has no effect in this mode; the placement comes from the
                    // current page's bitmap.
                    Rectangle r = GetPlacementForPage(0, PreviewType);
                    g.DrawImageUnscaled(bmp, r.Location);
                    DrawShadowTo(GetPlacementForPage(0, PreviewType), g);
                    break;
                case PreviewTypes.OnePage:
                    Rectangle rect = GetPlacementForPage(0, PreviewType);
                    g.DrawImage(bmp, rect);
                    DrawShadowTo(rect, g);
                    break;
                case PreviewTypes.MultiplePages:
                    Rectangle? extent = new(0, 0, panel1.Width, panel1.Height);
                    DateTime dtStart = DateTime.Now;
                    int i, ii;
                    // Walks the grid row-major with ii as the page index and stops at the last
                    // page of a short final row. Pages outside the panel or outside the paint clip
                    // are skipped.
                    for (i = ii = 0; i < PrintableDocument.NumberOfRows; i++)
                    {
                        for (int j = 0; (j < PrintableDocument.NumberOfColumns) && (ii < PrintableDocument.NumberOfPages); j++, ii++)
                        {
                            Rectangle pageSnapshotRect = GetPlacementForPage(ii, PreviewType);
                            if (extent.Value.IntersectsWith(pageSnapshotRect))
                            {
                                if (g.ClipBounds.IntersectsWith(pageSnapshotRect))
                                {
                                    // Queued pages are left for the timer, so painting does not
                                    // load them itself.
                                    if (!PagesToPreload.Contains(ii))       // Preloading has the priority !
                                    {
                                        PageImage pageImage = null;
                                        try
                                        {
                                            pageImage = Cache?.GetImageForPageOfIndex(ii);
                                        }
                                        catch { }
                                        // Pages whose lookup fails or that have no thumbnail are
                                        // skipped until a later repaint.
                                        if (pageImage?.ImageSmall == null)
                                        {
                                            continue;
                                        }
                                        if (pageImage.HasSmallImageInStorage)
                                        {
                                            Image image = pageImage.ImageSmall;
                                            if (image != null)
                                            {
                                                g.DrawImageUnscaled(image, pageSnapshotRect.Left, pageSnapshotRect.Top);
                                            }

                                            DrawShadowTo(pageSnapshotRect, g);
                                        }
                                        else
                                        {
                                            // A visible page without a stored thumbnail goes to
                                            // the front of the queue, but only when the queue is
                                            // empty.
                                            if (PagesToPreload.Count == 0)
                                            {
                                                PagesToPreload.Insert(0, ii);   // Be sure that this page will be loaded, it is visible !
                                            }
                                        }
                                    }
                                }
                            }

                            // After one second spent in the loop, the wait cursor is shown.
                            if (DateTime.Now - dtStart > TimeSpan.FromSeconds(1.0))
                                Cursor = Cursors.WaitCursor;
                        }
                    }
                    break;
            }

            SetStatusPageIndex();
        }

        /// ----------------------------------------------------------------------------------------------------------------
                /// <summary>
                ///     Draws the shadow of a page</summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void DrawShadowTo(Rectangle where, Graphics g)
        {
            // Two black lines along the bottom and two along the right, each starting 2 pixels in
            // from the top-left corner, form a 2-pixel drop shadow just outside the rectangle.
            g.DrawLine(Pens.Black, where.Left + 2, where.Bottom, where.Right, where.Bottom);
            g.DrawLine(Pens.Black, where.Left + 2, where.Bottom + 1, where.Right + 1, where.Bottom + 1);
            g.DrawLine(Pens.Black, where.Right, where.Top + 2, where.Right, where.Bottom);
            g.DrawLine(Pens.Black, where.Right + 1, where.Top + 2, where.Right + 1, where.Bottom + 1);
        }
        #endregion Events

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Assigns action to a combination of keys</summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void DoActionsForKeys(KeyEventArgs e)
        {
            // Only Ctrl with an arrow key moves the page, and MoveCurrentPage ignores it in grid
            // mode.
            if ((e.Modifiers & Keys.Control) > 0)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        MoveCurrentPage(ArrowType.Left);
                        break;
                    case Keys.Right:
                        MoveCurrentPage(ArrowType.Right);
                        break;
                    case Keys.Down:
                        MoveCurrentPage(ArrowType.Down);
                        break;
                    case Keys.Up:
                        MoveCurrentPage(ArrowType.Up);
                        break;
                }
            }
        }

        #region Events
        public delegate void PreviewTypeChangedDelegate();
        public event PreviewTypeChangedDelegate PreviewTypeChanged;

        /// ----------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///     Raise the event that says that the user is now in a different preview type (or page)</summary>
        /// ----------------------------------------------------------------------------------------------------------------
        public void RaisePreviewTypeChanged()
        {
            if (PreviewTypeChanged != null)
            {
                PreviewTypeChanged();
            }

            // The repaint happens even when nobody is subscribed.
            panel1.Invalidate();
        }
        #endregion Events

        public PrintPreviewControl(Velvario.ZENBETRO.Mpp.Lang Lang) : base()
        {
            Load += (s, e) => Tracking.Track_DialogOpened(GetType().Name);

            // Call designer generated code.
            InitializeComponent();

            // Must follow InitializeComponent, which creates panel1; until this is set the panel
            // paints a notice instead of the preview.
            panel1.ppc = this; // Set this so that custom panel has access to this instance.
            // At each 50 ms tick the timer loads one queued page.
            TimerPreload.Interval = 50;

            // Add any event handlers.
            TimerPreload.Tick += TimerPreload_Tick;

            lang = Lang;
        }

        private void PrintPreviewControl_Load(object sender, EventArgs e)
        {
            // The cursors load before the first preview, and DoPreview does nothing while
            // PrintableDocument is null.
            LoadZoomCursors();
            DoPreview(PrintableDocument);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Preloading stops before the document is ended and the cache is released; a
                // failing PrintEnd is swallowed so that disposal still finishes.
                TimerPreload.Stop();
                if (PrintableDocument != null)
                {
                    try
                    {
                        PrintableDocument.PrintEnd();
                    }
                    catch (System.Exception)
                    {
                    }
                }

                if (Cache != null)
                {
                    Cache.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private VScrollBar vScrollBar1;
        private PrintPreviewPanel panel1;
        private StatusBar statusBar1;
        private HScrollBar hScrollBar1;
        private StatusBarPanel statusBarPanelStatus;
        private StatusBarPanel statusBarPanelAction;
        private ImageList imageList1;
        private ToolTip toolTip1;
        public Cursor CursorZoom, CursorZoomIn, CursorZoomOut;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vScrollBar1 = new VScrollBar();
            this.panel1 = new PrintPreviewPanel();
            this.statusBar1 = new StatusBar();
            this.statusBarPanelStatus = new StatusBarPanel();
            this.statusBarPanelAction = new StatusBarPanel();
            this.hScrollBar1 = new HScrollBar();
            this.imageList1 = new ImageList(this.components);
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.statusBarPanelStatus)).BeginInit();
            ((ISupportInitialize)(this.statusBarPanelAction)).BeginInit();
            this.SuspendLayout();
            //
            // vScrollBar1
            //
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(767, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 473);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.ValueChanged += vScrollBar1_ValueChanged;
            //
            // panel1
            //
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(767, 473);
            this.panel1.TabIndex = 2;
            this.panel1.MouseUp += panel1_MouseUp;
            this.panel1.MouseMove += panel1_MouseMove;
            this.panel1.MouseWheel += panel1_MouseWheel;
            //
            // statusBar1
            //
            this.statusBar1.Location = new System.Drawing.Point(0, 490);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new StatusBarPanel[] {
            this.statusBarPanelStatus,
            this.statusBarPanelAction});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new Size(784, 22);
            this.statusBar1.TabIndex = 3;
            this.statusBar1.Text = "statusBar1";
            //
            // statusBarPanelStatus
            //
            this.statusBarPanelStatus.Text = "Status";
            this.statusBarPanelStatus.Width = 250;
            //
            // statusBarPanelAction
            //
            this.statusBarPanelAction.AutoSize = StatusBarPanelAutoSize.Spring;
            this.statusBarPanelAction.Text = "Action";
            this.statusBarPanelAction.Width = 518;
            //
            // hScrollBar1
            //
            this.hScrollBar1.Dock = DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 473);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(784, 17);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.ValueChanged += hScrollBar1_ValueChanged;

            // imageList1
            //
            this.imageList1.ImageSize = new Size(32, 32);
            this.imageList1.TransparentColor = Color.Transparent;

            // toolTip1
            //
            this.toolTip1.AutomaticDelay = 50;
            this.toolTip1.ShowAlways = true;

            //
            // PrintPreviewControl
            //
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.statusBar1);
            this.Name = "PrintPreviewControl";
            this.Size = new Size(784, 512);
            this.Resize += PrintPreviewControl_Resize;
            this.Load += PrintPreviewControl_Load;
            this.KeyUp += PrintPreviewControl_KeyUp;
            ((ISupportInitialize)(this.statusBarPanelStatus)).EndInit();
            ((ISupportInitialize)(this.statusBarPanelAction)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The class lists IDisposable again, so calls through the interface, including a using
        /// statement, reach this method. It releases only the cache and leaves the control alive,
        /// which DoPreview relies on.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (Cache != null)
            {
                Cache.Dispose();
            }
        }

        private void PrintableDocument_SettingsChanged()
        {
            DoPreview(PrintableDocument);
        }

        private void PrintPreviewControl_Resize(object sender, EventArgs e)
        {
            // Each resize rebuilds the whole preview: PrintStart again, a new thumbnail size and a
            // fresh cache.
            DoPreview(PrintableDocument);
        }

        private void TimerPreload_Tick(object sender, EventArgs e)
        {
            if ((PagesToPreload.Count > 0) && !CancelDrawing)
            {
                // The timer stops while one page loads and restarts afterwards, so a slow load
                // does not let ticks pile up.
                TimerPreload.Stop();
                int index = (int)PagesToPreload[0];
                // The wording differs for loading in grid mode and preloading in other modes; the
                // page number is 1-based.
                statusBarPanelAction.Text = (PreviewType == PreviewTypes.MultiplePages) ? lang.ValueForKey("kPrintPreview_Status_Load").Replace("$INDEX$", Convert.ToString(index + 1)) : lang.ValueForKey("kPrintPreview_Status_Preload").Replace("$INDEX$", Convert.ToString(index + 1));
                try
                {
                    // Reading ImageSmall forces the thumbnail into the cache. Errors are dropped,
                    // and the page still leaves the queue.
                    _ = Cache.GetImageForPageOfIndex(index).ImageSmall;
                }
                catch { }
                PagesToPreload.RemoveAt(0);
                if (PreviewType == PreviewTypes.MultiplePages)
                {
                    // Only the grid shows thumbnails, so only the grid repaints after each load.
                    panel1.Invalidate();
                }

                TimerPreload.Start();
            }
            else
            {
                // Once the queue is empty, the action text is cleared only if it contains an
                // ellipsis; other text is left alone.
                if (statusBarPanelAction.Text.IndexOf("...") != -1)
                {
                    statusBarPanelAction.Text = "";
                }
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsPrintingStatusDialogShown())
            {
                // Disable mouse actions during printing
                return;
            }

            // Focusing the panel lets it receive the wheel and key events that follow.
            panel1.Focus();

            // A left click cycles the modes. Zoom goes to OnePage. In OnePage, a click on the page
            // zooms at that spot and a click beside it opens the grid. In the grid, a click on a
            // thumbnail opens that page.
            if (e.Button == MouseButtons.Left)
            {
                switch (PreviewType)
                {
                    case PreviewTypes.Zoom:
                        // Go to normal
                        SwitchToPreviewType(PreviewTypes.OnePage, CurrentPageIndex);
                        break;
                    case PreviewTypes.OnePage:
                        Rectangle onePageRectangle = GetPlacementForPage(0, PreviewType);
                        if (onePageRectangle.Contains(e.X, e.Y))
                        {
                            // Go to Zoom
                            SwitchToPreviewType(PreviewTypes.Zoom, CurrentPageIndex);
                            // Switching first makes the bars visible with their ranges set. Only
                            // then can the click's relative position, say 25 percent across the
                            // page, move the horizontal bar to 25 percent of its range.
                            SetScrollbarValueForPercent(hScrollBar1, 100 * (e.X - onePageRectangle.Left) / onePageRectangle.Width);
                            SetScrollbarValueForPercent(vScrollBar1, 100 * (e.Y - onePageRectangle.Top) / onePageRectangle.Height);
                        }
                        else
                        {
                            // Go to multiple pages
                            SwitchToPreviewType(PreviewTypes.MultiplePages, 0);
                        }

                        break;
                    case PreviewTypes.MultiplePages:
                        // Hit-tests each thumbnail in order and opens the first one that contains
                        // the click.
                        for (int i = 0; i < PrintableDocument.NumberOfPages; i++)
                        {
                            if (GetPlacementForPage(i, PreviewType).Contains(e.X, e.Y))
                            {
                                SwitchToPreviewType(PreviewTypes.OnePage, i);
                                break;
                            }
                        }

                        break;
                }
            }
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsPrintingStatusDialogShown())
            {
                // Disable mouse actions during printing
                return;
            }

            panel1.Focus();

            // The cursor shows what the next click will do; in the grid the tooltip gives the
            // 1-based page number under the mouse.
            switch (PreviewType)
            {
                case PreviewTypes.Zoom:
                    panel1.Cursor = CursorZoomOut;
                    toolTip1.SetToolTip(panel1, "");
                    break;
                case PreviewTypes.OnePage:
                    if (GetPlacementForPage(0, PreviewType).Contains(e.X, e.Y))
                    {
                        panel1.Cursor = CursorZoomIn;
                    }
                    else
                    {
                        panel1.Cursor = CursorZoomOut;
                    }
                    toolTip1.SetToolTip(panel1, "");
                    break;
                case PreviewTypes.MultiplePages:
                    for (int i = 0; i < PrintableDocument.NumberOfPages; i++)
                    {
                        if (GetPlacementForPage(i, PreviewType).Contains(e.X, e.Y))
                        {
                            panel1.Cursor = CursorZoomIn;
                            toolTip1.SetToolTip(panel1, (i + 1).ToString());
                            return;
                        }
                    }

                    panel1.Cursor = Cursors.Default;
                    toolTip1.SetToolTip(panel1, "");
                    break;
            }
        }

        private void panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (IsPrintingStatusDialogShown())
            {
                // Disable mouse actions during printing
                return;
            }

            if (vScrollBar1.Visible)
            {
                // A wheel notch is 120 units, and each notch scrolls four large steps, so a delta
                // of -120 raises the value by 4 * LargeChange. Integer division makes deltas
                // smaller than one notch do nothing.
                SetScrollbarValue(vScrollBar1, vScrollBar1.Value - ((e.Delta / 120) * vScrollBar1.LargeChange * 4));
            }

            // In OnePage the wheel also turns pages, going down for negative deltas.
            if (PreviewType == PreviewTypes.OnePage)
            {
                MoveCurrentPage(e.Delta < 0 ? ArrowType.Down : ArrowType.Up);
            }
        }

        private bool IsPrintingStatusDialogShown()
        {
            // Since .Net does not provide a reliable method to cancel a printing via Use interface,
            // we are going to block all user actions on the preview window, while printing
            try
            {
                // Looks for the framework's print status form by its type name and by the name of
                // its declaring type; any exception counts as not shown.
                foreach (object form in Application.OpenForms)
                {
                    System.Type type = form.GetType();
                    if (type != null)   // This is the local print dialog
                    {
                        if (type.Name == "StatusDialog")
                        {
                            if (type.ReflectedType?.Name == "PrintControllerWithStatusDialog")
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        private void PrintPreviewControl_KeyUp(object sender, KeyEventArgs e)
        {
            DoActionsForKeys(e);
        }

        /// <summary>
        /// Create a new page cache, for a supplied printable document
        /// </summary>
        /// <param name="PrintableDocument"></param>
        /// <returns>A cache of the pages</returns>
        public PagesCache GetPagesCache(IPrintable PrintableDocument)
        {
            // Sizing matches DoPreview but without PrintStart. It also overwrites PageBounds and
            // SmallPageSize, and possibly MinimumPageSize. The guard throws only when both the
            // column and row counts are zero.
            if ((PrintableDocument.NumberOfColumns == 0) && (PrintableDocument.NumberOfRows == 0))
            {
                throw new DivideByZeroException();
            }
            RectangleF usefulArea1 = PrintEngine.GetUsefulAreaOfThePage(PrintableDocument.PageSettings);
            Rectangle usefulArea = new((int)usefulArea1.X, (int)usefulArea1.Y, (int)usefulArea1.Width, (int)usefulArea1.Height);

            PageBounds = PrintEngine.GetPageBounds(PrintableDocument.PageSettings);

            SmallPageSize = new Size((panel1.Width - 20) / PrintableDocument.NumberOfColumns - SpaceBetweenPages.Width, (panel1.Height - 20) / PrintableDocument.NumberOfRows - SpaceBetweenPages.Height);

            float pageRatio = (float)PageBounds.Width / PageBounds.Height;

            if (((PrintableDocument.PageSettings.Landscape && (MinimumPageSize.Width < MinimumPageSize.Height)) ||
                (!PrintableDocument.PageSettings.Landscape && (MinimumPageSize.Width > MinimumPageSize.Height))))
            {
                MinimumPageSize = new Size(MinimumPageSize.Height, MinimumPageSize.Width);
            }

            if (SmallPageSize.Width < MinimumPageSize.Width)
            {
                SmallPageSize.Width = MinimumPageSize.Width;
            }

            int smallHeight = (int)(SmallPageSize.Width / pageRatio);

            if (smallHeight > SmallPageSize.Height)
            {
                SmallPageSize.Width = (int)(SmallPageSize.Height * pageRatio);
            }
            else
            {
                SmallPageSize.Height = smallHeight;
            }

            if (SmallPageSize.Height < MinimumPageSize.Height)
            {
                SmallPageSize.Height = MinimumPageSize.Height;
                SmallPageSize.Width = (int)(SmallPageSize.Height * pageRatio);
            }

            // The new cache is returned to the caller and is not stored in Cache.
            return new PagesCache(PrintableDocument, SmallPageSize, usefulArea, PageBounds);
        }
    }
}
