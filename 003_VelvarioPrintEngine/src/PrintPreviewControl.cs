using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Velvario.PrintEngine
{
	/// <summary>
	/// A user control for the preview of printable documents.
	/// </summary>
	public class PrintPreviewControl : System.Windows.Forms.UserControl, IDisposable
	{
		#region Fields
		/// <summary>The directions of the navigation arrows.</summary>
		public enum ArrowType {Left, Right, Up, Down};
        private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// The document shown in the preview.
		/// </summary>
		public IPrintable PrintableDocument;

		/// <summary>
		/// True if blank pages should be distinguished.
		/// </summary>
		public bool DistinguishBlankPages;

		/// <summary>
		/// The cache of the page images.
		/// </summary>
		public PagesCache Cache;

		/// <summary>
		/// The regular zoom cursor.
		/// </summary>
		public System.Windows.Forms.Cursor CursorZoom;

		/// <summary>
		/// The magnifying glass with a plus sign.
		/// </summary>
		public System.Windows.Forms.Cursor CursorZoomIn;

		/// <summary>
		/// The magnifying glass with a minus sign.
		/// </summary>
		public System.Windows.Forms.Cursor CursorZoomOut;

		private Point _CurrentPage = new Point(0,0);
        /// <summary>
        /// Indicator of the cancelation of the draw function.
        /// </summary>
        private bool _CancelDrawing = false;

		/// <summary>
		/// The font used to draw texts.
		/// </summary>
		public Font Font = new Font("Arial",10);

		/// <summary>
		/// A scroll offset.
		/// </summary>
		public Point Scroll = new Point(0,0);

		/// <summary>
		/// The timer for image preloading.
		/// The component users its Tick event to preload images for pages that don't have small images.
		/// </summary>
		public Timer TimerPreload = new Timer();

		/// <summary>
		/// The indexes of the pages waiting to be preloaded.
		/// </summary>
		public ArrayList PagesToPreload = new ArrayList();
        /// <summary>
        /// This data member is necessary to store the scroolbars positions for the pages if they are changed in the multiplePages mode.
        /// </summary>
        public Point OldScrollbarPositionsForMultiple = new Point(0, 0);
        /// <summary>
        /// Used to set the size of the small page.
        /// </summary>
        public Size SmallPageSize = new Size(0, 0);

		/// <summary>
		/// The minimum size of a page shown in the multiple pages mode.
		/// </summary>
		public static Size MinimumPageSize = new Size(200,140);

        /// <summary>
        /// The page are the margins for the smaller pages (in the MultiplePages view)
        /// </summary>
		public static readonly Size SpaceBetweenPages = new Size(20,20);
        /// <summary>
        /// The three preview types.
        /// </summary>
        public enum PreviewTypes
        {
            /// <summary>
            /// The current page is shown at its full size.
            /// </summary>
            Zoom,
            /// <summary>
            /// The current page is shown fitted into the visible area.
            /// </summary>
            OnePage,
            /// <summary>
            /// Multiple pages are shown at a time.
            /// The pages are smaller when there are more pages in the document.
            /// </summary>
            MultiplePages
        }

		private PreviewTypes _PreviewType = PreviewTypes.OnePage;
        /// <summary>
        /// True if a exceptionOccures. It is used by the ppc not to draw anything.
        /// </summary>
        public bool ExceptionOccured = false;

        /// <summary>
        /// This delegate is triger by every change in the Preview type, current page, etc.
        /// </summary>
        public delegate void PreviewTypeChangedDelegate();

		private System.Windows.Forms.HScrollBar hScrollBar1;
		private PrintPreviewPanel panel1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanelStatus;
		private System.Windows.Forms.StatusBarPanel statusBarPanelAction;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// True if the drawing has to be canceled.
        /// </summary>
        public bool CancelDrawing
        {
            get
            {
                return _CancelDrawing;
            }
            set
            {
                // Resuming drawing forces a repaint. Cancelling does not repaint.
                this._CancelDrawing = value;
                if (!_CancelDrawing)
                {
                    this.panel1.Invalidate();
                }
            }
        }

		#endregion Fields

		#region Properties
        /// <summary>
        /// Gets the paged bounds from PrintableDocument.
        /// </summary>
		public System.Drawing.Size PageSize
		{
			get
			{
			    // Without a document or page settings, the size is 0x0, so Zoom shows no
			    // scrollbars.
			    if (this.PrintableDocument != null && this.PrintableDocument.PageSettings != null) 
			    	return PrintableDocument.PageSettings.Bounds.Size;
				return new Size(0,0);
			}
		}
        /// <summary>
        /// The page number (x,y) for the indicated page (the indexes starts with zero).
        /// </summary>
        public Point CurrentPage 
		{
			set
			{
				this._CurrentPage = value;
				SetStatusPageIndex();
				RaisePreviewTypeChanged();
			}
			get
			{
				return _CurrentPage;
			}
		}
        /// <summary>
        /// Gives or sets the page's page index for the indicated page (the indexes starts with zero).
        /// </summary>
        public int CurrentPageIndex 
		{
			set
			{
			    if (this.PrintableDocument == null) 
			    	return;
				// Out-of-range values are clamped to the first or last page instead of being
				// rejected.
				if (value < 0) value = 0;
				if (value >= this.PrintableDocument.NumberOfPages) 
			    	value = this.PrintableDocument.NumberOfPages-1;
				// Row-major mapping. For example, index 7 with 3 columns gives column 1, row 2.
				this.CurrentPage = new Point(value % this.PrintableDocument.NumberOfColumns, value / this.PrintableDocument.NumberOfColumns);
				SetStatusPageIndex();
				RaisePreviewTypeChanged();
			}
			get
			{
			    if (this.PrintableDocument == null) 
			    	return 0;
				// Inverse of the mapping above: row 2, column 1 with 3 columns gives 7.
				return this.PrintableDocument.NumberOfColumns*CurrentPage.Y + CurrentPage.X;
			}
		}
        /// <summary>
        /// Gets the number of small pages in width.
        /// </summary>
		public int SmallPagesInWidth
		{
			get
			{
				// The added 1 counts a partly visible column as well.
				return 1 + this.panel1.Width / (SmallPageSize.Width + Velvario.PrintEngine.PrintPreviewControl.SpaceBetweenPages.Width);
			}
		}
        /// <summary>
        /// Gets the number of small pages in height.
        /// </summary>
		public int SmallPagesInHeight
		{
			get
			{
				return 1 + this.panel1.Height / (SmallPageSize.Height + Velvario.PrintEngine.PrintPreviewControl.SpaceBetweenPages.Height);
			}
		}

        /// <summary>
        /// Sets PreviewType and swithes it to the indicated preview type.
        /// </summary>
        public PreviewTypes PreviewType 
		{
			set
			{
			    this._PreviewType = value;
			    this.SwitchToPreviewType(_PreviewType,this.CurrentPage);
			}
			get{return _PreviewType;}
		}

		#endregion Properties

		#region Methods
        /// <summary>
        /// Sets the value of a scrollbar for some percent in the range (min,max) of the scrollbar.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="Percentage"></param>
        public void SetScrollbarValueForPercent(ScrollBar sb, int Percentage)
		{
			// Multiplies before dividing so integer math keeps precision. For example, Minimum 0,
			// Maximum 400 and 25 percent give 100. Hidden scrollbars are left untouched.
			if (sb.Visible) 
			    sb.Value = sb.Minimum + (sb.Maximum-sb.Minimum)*Percentage/100;
		}

        /// <summary>
        /// Sets the value of a scrollbar, limited to the range (min,max) of the scrollbar.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="value"></param>
        public void SetScrollbarValue(ScrollBar sb, int value)
		{
			// Clamped, because assigning Value outside Minimum..Maximum throws in Windows Forms.
			if (sb.Visible) 
			    sb.Value = Math.Min(Math.Max(value,sb.Minimum),sb.Maximum);
		}

        /// <summary>
        /// Loads the zoom cursors from the startup directory in the Images folder.
        /// If the load fails, the standard cursors are used instead.
        /// </summary>
        public void LoadZoomCursors()
		{
			try { // try to use animated cursors
				this.CursorZoom = new Cursor(Application.StartupPath+"\\Images\\Zoom.cur");
				this.CursorZoomIn = new Cursor(Application.StartupPath+"\\Images\\ZoomPlus.cur");
				this.CursorZoomOut = new Cursor(Application.StartupPath+"\\Images\\ZoomMinus.cur");
			}
			catch { // load default cursors
				// On failure, only the plus and minus cursors get standard replacements.
				// CursorZoom keeps whatever value it had.
				this.CursorZoomIn = Cursors.Hand;
				this.CursorZoomOut = Cursors.SizeAll;
			}
		}

        /// <summary>
        /// Sets the status bar's panel text to indicate the current page index, for example "Page 1 of 5".
        /// </summary>
        public void SetStatusPageIndex()
		{
			if (this.PrintableDocument == null) return;
			// The multiple pages view reports the grid size instead of a single page position.
			if (this.PreviewType == PreviewTypes.MultiplePages)
			    this.statusBarPanelStatus.Text = PrintableDocument.NumberOfRows.ToString()+" row(s) by "+PrintableDocument.NumberOfColumns+" column(s); "+PrintableDocument.NumberOfPages+" total page(s)";
			else
			    this.statusBarPanelStatus.Text = "Page "+(CurrentPageIndex+1)+" of "+PrintableDocument.NumberOfPages;
		}

        /// <summary>
        /// True if the indicated navigator is enabled (a navigator is enabled iff it is possible to use it to change the Current page).
        /// Always returns false for MultiplePages PreviewType.
        /// </summary>
        /// <param name="at">Which window navigator?</param>
        /// <returns>True/false.</returns>
        public bool ArrowEnabled(ArrowType at)
		{
			switch (at)
			{
				case ArrowType.Left: 
					switch (this.PreviewType) 
					{
						case PreviewTypes.OnePage : 
						case PreviewTypes.Zoom : return CurrentPage.X > 0;
						case PreviewTypes.MultiplePages : return false;
					}
					break;
				case ArrowType.Right: 
					switch (this.PreviewType) 
					{
						case PreviewTypes.OnePage : 
						// In the last row, moving right also stops at the last existing page.
						case PreviewTypes.Zoom : return CurrentPage.X < this.PrintableDocument.NumberOfColumns - 1 && CurrentPageIndex < this.PrintableDocument.NumberOfPages-1;
						case PreviewTypes.MultiplePages : return false;
					}
					break;
				case ArrowType.Up: 
					switch (this.PreviewType) 
					{
						case PreviewTypes.OnePage : 
						case PreviewTypes.Zoom : return CurrentPage.Y > 0;
						case PreviewTypes.MultiplePages : return false;
					}
					break;
				case ArrowType.Down: 
					switch (this.PreviewType) 
					{
						case PreviewTypes.OnePage : 
						// Down is possible only if a page exists directly below, which is the
						// current index plus one full row.
						case PreviewTypes.Zoom : return ((this.CurrentPageIndex + this.PrintableDocument.NumberOfColumns) < this.PrintableDocument.NumberOfPages);
						case PreviewTypes.MultiplePages : return false;
					}
					break;
			}
			return false; // compiller happyness
		}

        /// <summary>
        /// Changes the CurrentPage in the indicated direction. Can't be used in the MultiplePages mode - then does nothing.
        /// </summary>
        /// <param name="at">In what direction.</param>
        public void MoveCurrentPage(ArrowType at)
		{
		    if (this.PreviewType == PreviewTypes.MultiplePages || this.PrintableDocument == null) return;
		    // Indexed by the integer value of ArrowType, which is Left, Right, Up, Down.
		    // Reordering that enum changes the direction each arrow moves.
		    int [] Right = new int[4]{-1, 1, 0, 0};
		    int [] Down = new int[4]{0, 0, -1, 1};
		    int Incr = (int)at;
		    int x = CurrentPage.X + Right[Incr];
		    int y = CurrentPage.Y + Down[Incr];
		    // The last row may be partial, so a cell inside the grid can still be past
		    // NumberOfPages. Out-of-range moves are silently ignored.
		    if (x < 0 || x >= PrintableDocument.NumberOfColumns || y < 0 || y >= PrintableDocument.NumberOfRows || y*PrintableDocument.NumberOfColumns+x >= PrintableDocument.NumberOfPages) return;
		    CurrentPage = new Point(x,y);
		}

        /// <summary>
        /// Returns the visible screen placement for the indicated page in the indicated preview mode.
        /// </summary>
        /// <param name="index">The index of the page.</param>
        /// <param name="pt">The preview mode.</param>
        /// <returns>The rectangle of the placement.</returns>
        public Rectangle GetPlacementForPage(int index, PreviewTypes pt)
		{
			// Without a document, an off-screen 1x1 rectangle is returned, so hit tests and
			// intersections fail.
			if (PrintableDocument == null) return new Rectangle(-10,-10,1,1);
			switch (pt) 
			{
				case PreviewTypes.Zoom: // zoom
                    {
                        Bitmap bmp3 = Cache.GetImageForPageOfIndex(CurrentPageIndex).Image;
                        // Full-size image placed 10 pixels in from the corner and moved by the
                        // scroll offset. Along each axis where it is smaller than the panel, it is
                        // centered instead.
                        Rectangle r2 = new Rectangle(10 - hScrollBar1.Value, 10 - vScrollBar1.Value, bmp3.Width, bmp3.Height);
                        if (bmp3.Width < panel1.Width) r2.Offset((panel1.Width - r2.Width) / 2, 0);
                        if (bmp3.Height < panel1.Height) r2.Offset(0, (panel1.Height - r2.Height) / 2);
                        return r2;
                    }
				case PreviewTypes.OnePage: // one page
                    {
                        Bitmap bmp = Cache.GetImageForPageOfIndex(CurrentPageIndex).Image;
                        // Scale that fits the page inside the panel less a 30-pixel margin. For
                        // example, a 767x473 panel and an 850x1100 image give min(0.87, 0.40) =
                        // 0.40, so the page is drawn at 340x440 and centered.
                        float ratio = Math.Min((float)(panel1.Width - 30) / (float)bmp.Width, (float)(panel1.Height - 30) / (float)bmp.Height);
                        Rectangle r1 = new Rectangle(0, 0, (int)(bmp.Width * ratio), (int)(bmp.Height * ratio));
                        r1.Offset((panel1.Width - r1.Width) / 2, (panel1.Height - r1.Height) / 2);
                        return r1;
                    }
				case PreviewTypes.MultiplePages: // multiple pages
                    {
                        int Column = index % PrintableDocument.NumberOfColumns;
                        int Row = index / PrintableDocument.NumberOfColumns;
                        // Grid cell origin: 10-pixel margin plus whole cells of thumbnail and gap,
                        // minus the scroll offset. A grid smaller than the panel is centered.
                        int X = 10 + (SmallPageSize.Width + SpaceBetweenPages.Width) * Column - hScrollBar1.Value;
                        int Y = 10 + (SmallPageSize.Height + SpaceBetweenPages.Height) * Row - vScrollBar1.Value;
                        Rectangle pageRect = new Rectangle(new Point(X, Y), SmallPageSize);
                        int GlobalWidth = (SmallPageSize.Width + SpaceBetweenPages.Width) * PrintableDocument.NumberOfColumns;
                        int GlobalHeight = (SmallPageSize.Height + SpaceBetweenPages.Height) * PrintableDocument.NumberOfRows;
                        if (GlobalWidth < panel1.Width) pageRect.Offset((panel1.Width - GlobalWidth) / 2, 0);
                        if (GlobalHeight < panel1.Height) pageRect.Offset(0, (panel1.Height - GlobalHeight) / 2);
                        return pageRect;
                    }
			}
			return new Rectangle(-10,-10,1,1); // compiller happyness
		}

        /// <summary>
        /// Shows the preview for the indicated published document (if the printing produced an exception, this exception is rethrown).
        /// </summary>
        /// <param name="doc">Printable document.</param>
        public void DoPreview(IPrintable doc)
		{
			// Null or empty documents are ignored and leave the current preview in place.
			if (doc == null || doc.NumberOfPages == 0) return;
		    // The cache from any earlier preview is disposed right after this, and the pending
		    // preload queue is emptied first, so no queued index refers to pages of the disposed
		    // cache.
		    this.PagesToPreload.Clear();
		    ((IDisposable)this).Dispose();
		    bool OnePageWhenOpening = false;
		    int OldPageIndex = this.CurrentPageIndex;
		    // A new document always opens as OnePage. Calling this again with the same document
		    // (on resize or settings change) keeps the current preview type.
		    if (doc != this.PrintableDocument)
				OnePageWhenOpening = true;
			// The previous document gets PrintEnd before being replaced. Its PrintStart/PrintEnd
			// pair is then closed before the new one starts.
			if (this.PrintableDocument != null && doc != this.PrintableDocument)
				this.PrintableDocument.PrintEnd();
			this.PrintableDocument = doc;
			try {
				// If layout fails, ExceptionOccured stays true, so DrawPreview paints nothing
				// until a later DoPreview succeeds. The exception still reaches the caller.
				this.PrintableDocument.PrintStart(PrintEngine.GetUsefulAreaOfThePage(doc.PageSettings));
			} catch (ColumnTooWideException CTWE) {
				this.ExceptionOccured = true;
				throw CTWE;
			} catch (PrintJobTooComplex PJTC) {
				this.ExceptionOccured = true;
				throw PJTC;
			}
			
			// Starts from an even split of the panel, minus a 10-pixel margin on each side and one
			// gap per page. For example, a 767x473 panel and a 2x2 grid give (747/2-20, 453/2-20)
			// = (353, 206) before the aspect correction below.
			this.SmallPageSize = new Size((this.panel1.Width - 20)/doc.NumberOfColumns - PrintPreviewControl.SpaceBetweenPages.Width,(this.panel1.Height - 20) / doc.NumberOfRows - PrintPreviewControl.SpaceBetweenPages.Height);
			{
				// Page width over height. For example, 850x1100 gives about 0.77. Every later
				// width or height of the small page is derived from this ratio.
				float pageRatio = (float)this.PrintableDocument.PageSettings.Bounds.Width / (float)this.PrintableDocument.PageSettings.Bounds.Height;
				// Turns MinimumPageSize to match the page orientation (wider than tall for
				// landscape), so the minimum never forces a portrait thumbnail onto a landscape
				// page. The swap stays in the static field and carries over to later previews.
				if ((this.PrintableDocument.PageSettings.Landscape && MinimumPageSize.Width < MinimumPageSize.Height) ||
				    (!this.PrintableDocument.PageSettings.Landscape && MinimumPageSize.Width > MinimumPageSize.Height))
				    MinimumPageSize = new Size(MinimumPageSize.Height, MinimumPageSize.Width);
				if (SmallPageSize.Width < MinimumPageSize.Width) SmallPageSize.Width = MinimumPageSize.Width;
				// Fits the thumbnail into the cell while keeping the aspect ratio. With 353x206
				// and a ratio of 0.77, the height would be 458, which is more than 206, so the
				// width shrinks to 158 instead.
				int smallHeight = (int)((float)SmallPageSize.Width / pageRatio);
				if (smallHeight > SmallPageSize.Height) SmallPageSize.Width = (int)((float)SmallPageSize.Height * pageRatio);
				else SmallPageSize.Height = smallHeight;
				// The minimum height wins over fitting the panel, so thumbnails can overflow the
				// panel. In that case the multiple pages view shows scrollbars.
				if (SmallPageSize.Height < MinimumPageSize.Height) {
					SmallPageSize.Height = MinimumPageSize.Height;
					SmallPageSize.Width = (int)((float)SmallPageSize.Height * pageRatio);
				}
			}
			// The cache is built after SmallPageSize is final, because the thumbnails are rendered
			// at that size.
			this.Cache = new PagesCache(doc, SmallPageSize);
            OldScrollbarPositionsForMultiple = new Point(0, 0);
            SetScrollbarValue(hScrollBar1, 0);
            SetScrollbarValue(vScrollBar1, 0);
            // Scrollbars and the saved multiple-pages positions are reset first, so the new
            // document does not inherit offsets from the previous layout.
            SwitchToPreviewType(OnePageWhenOpening ? PreviewTypes.OnePage : this.PreviewType, OnePageWhenOpening ? 0 : Math.Min(OldPageIndex, doc.NumberOfPages - 1));
			this.SetPagesToPreload();
			this.TimerPreload.Start();
			// Cleared only at the end, after every step succeeded.
			this.ExceptionOccured = false;
		}

        /// <summary>
        /// Puts the indexes of all visible pages into PagesToPreload.
        /// </summary>
        public void SetPagesToPreload()
		{
			// The panel bounds converted to client coordinates give the area visible inside the
			// panel. Only pages intersecting it are queued.
			Rectangle visibleArea = this.panel1.RectangleToClient(this.panel1.Bounds);
			for (int i=0;i<PrintableDocument.NumberOfPages;i++)
				if (visibleArea.IntersectsWith(this.GetPlacementForPage(i, PreviewTypes.MultiplePages)))
			    	this.PagesToPreload.Add(i);
		}

        /// <summary>
        /// Switches the preview type.
        /// </summary>
        /// <param name="pt">Indicated preview type.</param>
        /// <param name="CurrentPageIndex">The page index of the page that becomes etc.</param>
        public void SwitchToPreviewType(PreviewTypes pt, int CurrentPageIndex)
		{
			// Does nothing without a document, because the index cannot be mapped without a column
			// count.
			if (this.PrintableDocument != null)
				this.SwitchToPreviewType(pt,new Point(CurrentPageIndex % this.PrintableDocument.NumberOfColumns, CurrentPageIndex / this.PrintableDocument.NumberOfColumns));
		}

        /// <summary>
        /// Switches the preview type.
        /// </summary>
        /// <param name="pt">Indicated preview type.</param>
        /// <param name="CurrentPage">The page (x,y) number of the page that becomes etc.</param>
        public void SwitchToPreviewType(PreviewTypes pt, Point CurrentPage)
		{
			this.CurrentPage = CurrentPage;
			PreviewTypes OldPreviewType = this.PreviewType;
			// Leaving the multiple pages view saves its scroll offsets.
			// SetScrollBarsVisibleAndMinMax resets both values to 0, so the saved offsets are
			// restored only after it runs.
			if (pt != OldPreviewType && OldPreviewType == PreviewTypes.MultiplePages) 
			    this.OldScrollbarPositionsForMultiple = new Point(hScrollBar1.Value, vScrollBar1.Value);
			this._PreviewType = pt;
		    // Entering the multiple pages view drops queued preloads. DrawPreview then queues the
		    // visible pages that are missing, one at a time.
		    if (pt == PreviewTypes.MultiplePages && this.PagesToPreload.Count > 0) this.PagesToPreload.Clear();
			this.SetScrollBarsVisibleAndMinMax();
			if (pt != OldPreviewType && pt == PreviewTypes.MultiplePages) {
				this.SetScrollbarValue(hScrollBar1, OldScrollbarPositionsForMultiple.X);
				this.SetScrollbarValue(vScrollBar1, OldScrollbarPositionsForMultiple.Y);
			}
			this.SetStatusPageIndex();
			this.panel1.Invalidate();
			this.RaisePreviewTypeChanged();
		}		

        /// <summary>
        /// The method sets min, max, value to the scrollbars in the dependance on the current preview type.
        /// </summary>
        public void SetScrollBarsVisibleAndMinMax()
		{
		    switch (this.PreviewType)
		    {
		        case PreviewTypes.OnePage : 
				    hScrollBar1.Visible = false;
				    vScrollBar1.Visible = false;
				    break;
		        case PreviewTypes.Zoom : 
				    Size Size = this.PageSize;
				    // Chained assignment: Minimum is set to 0 first, then Value is set to 0. The
				    // next condition both sets Visible and tests it.
				    hScrollBar1.Value = hScrollBar1.Minimum = 0;
				    if (hScrollBar1.Visible = Size.Width > this.panel1.Width) 
				    	hScrollBar1.Maximum = Size.Width - this.panel1.Width + 40;
				    vScrollBar1.Value = vScrollBar1.Minimum = 0;
				    if (vScrollBar1.Visible = Size.Height > this.panel1.Height) 
				    	vScrollBar1.Maximum = Size.Height - this.panel1.Height + 40;
				    break;
		        case PreviewTypes.MultiplePages :
				    hScrollBar1.Value = hScrollBar1.Minimum = 0;
				    if (hScrollBar1.Visible = (SmallPageSize.Width + SpaceBetweenPages.Width) * PrintableDocument.NumberOfColumns > this.panel1.Width) 
				    	hScrollBar1.Maximum = 30 + (SmallPageSize.Width + SpaceBetweenPages.Width) * PrintableDocument.NumberOfColumns - this.panel1.Width;
				    vScrollBar1.Value = vScrollBar1.Minimum = 0;
				    if (vScrollBar1.Visible = (SmallPageSize.Height + SpaceBetweenPages.Height) * PrintableDocument.NumberOfRows > this.panel1.Height) 
				    	vScrollBar1.Maximum = 30 + (SmallPageSize.Height + SpaceBetweenPages.Height) * PrintableDocument.NumberOfRows - this.panel1.Height;
				    break;
		    }
		}

        /// <summary>
        /// On vertical scrollbar scroll does the required actions.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			switch (this.PreviewType)
			{
				case PrintPreviewControl.PreviewTypes.Zoom: 
					this.panel1.Invalidate();
					break;
				case PrintPreviewControl.PreviewTypes.OnePage: 
					break;
				case PrintPreviewControl.PreviewTypes.MultiplePages: 
					this.panel1.Invalidate();
					break;
			}
		}

        /// <summary>
        /// On horizontal scrollbar scroll does the required actions.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			switch (this.PreviewType)
			{
				case PrintPreviewControl.PreviewTypes.Zoom: 
					this.panel1.Invalidate();
					break;
				case PrintPreviewControl.PreviewTypes.OnePage: 
					break;
				case PrintPreviewControl.PreviewTypes.MultiplePages: 
					this.panel1.Invalidate();
					break;
			}
		}

        /// <summary>
        /// Draws preview for the current preview type and the current pages on the given graphics.
        /// </summary>
        /// <param name="g">The graphics object to draw on.</param>
        /// <param name="size">The size of the visible area clipRectangle (not used).</param>
        public void DrawPreview(Graphics g, Size size)
        {
	        if (this.PrintableDocument == null  || this.ExceptionOccured) return;
	        switch (this.PreviewType) 
	        {
		        case PrintPreviewControl.PreviewTypes.Zoom: // Zoom
		        {
                    Rectangle rec = GetPlacementForPage(0, PreviewType);
                    // Zoom draws the page image unscaled at its rendered size.
                    g.DrawImageUnscaled(Cache.GetImageForPageOfIndex(CurrentPageIndex).Image, rec.Location);
			        DrawShadowTo(GetPlacementForPage(0, PreviewType), g);
			        break;
                }
		        case PrintPreviewControl.PreviewTypes.OnePage: // Page
		        {
                    Bitmap bmp = Cache.GetImageForPageOfIndex(CurrentPageIndex).Image;
                    Rectangle rec = GetPlacementForPage(0, PreviewType);
			        g.DrawImage(bmp, rec);
			        DrawShadowTo(rec, g);
			        break;
                }
		        case PrintPreviewControl.PreviewTypes.MultiplePages: // MultiplePages
		        {
                    Rectangle r = new Rectangle(0, 0, panel1.Width, panel1.Height);
                    // Pages still in the preload queue are skipped. A missing thumbnail is queued
                    // only when the queue is empty, so loading follows what is on screen, one page
                    // per timer tick.
                    DateTime lastDrawTime = DateTime.Now;
                    int i = 0, j = 0;
                    for (; i < PrintableDocument.NumberOfRows; i++)
                    {
                        for (int k = 0; k < PrintableDocument.NumberOfColumns && j < this.PrintableDocument.NumberOfPages; k++, j++)
                        {
                            // Each page is drawn only if it overlaps both the panel and the
                            // current clip region.
                            Rectangle pageRect = GetPlacementForPage(j, PreviewType);
                            if (r.IntersectsWith(pageRect))
                                if (g.ClipBounds.IntersectsWith(pageRect))
                                    if (!PagesToPreload.Contains(j))
                                    {
                                        PageImage PI = Cache.GetImageForPageOfIndex(j);
                                        if (PI.HasSmallImageInStorage)
                                        {
                                            Image im = PI.ImageSmall;
                                            if (im != null) g.DrawImageUnscaled(im, pageRect.Left, pageRect.Top);
                                            this.DrawShadowTo(pageRect, g);
                                        }
                                        else
                                            if (this.PagesToPreload.Count == 0) this.PagesToPreload.Insert(0, j);
                                    }
                            // Once drawing has lasted more than a second, the control shows the
                            // wait cursor.
                            if ((DateTime.Now - lastDrawTime).TotalSeconds > 1) this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        }
                    }
                    break;
                }
	        }
	        SetStatusPageIndex();
        }

        /// <summary>
        /// Draws a not-transparent shadow (black) on a rectangle.
        /// </summary>
        /// <param name="where">The rectangle.</param>
        /// <param name="g">The graphics object.</param>
        public void DrawShadowTo(Rectangle where, Graphics g)
		{
            //	 Page:
            //   AAAAAAAA
            //   ABCCCCCC  On the all inner borders there is black shadows.
            //   ADABCCCC  There is +1 on the both sides of the border to get a thicker shadow.
            //   ADDDABCC
            //	 ADDDDDAB
            //	 ADDDDDDA
            //	 AAAAAAAA
            g.DrawLine(Pens.Black, where.Left + 2, where.Bottom, where.Right, where.Bottom);
            // Each edge gets two 1-pixel lines, giving a 2-pixel shadow on the right and bottom.
            g.DrawLine(Pens.Black, where.Left + 2, where.Bottom + 1, where.Right + 1, where.Bottom + 1);
            g.DrawLine(Pens.Black, where.Right, where.Top + 2, where.Right, where.Bottom);
            g.DrawLine(Pens.Black, where.Right + 1, where.Top + 2, where.Right + 1, where.Bottom + 1);
		}

        /// <summary>
        /// For the 4 key presses: switches the page in the indicated direction.
        /// </summary>
        /// <param name="e">The KeyEventArgs for the pressed key.</param>
        public void DoActionsForKeys(KeyEventArgs e)
		{
			// Page navigation keys act only while Alt is held.
			if ((int)(e.Modifiers & Keys.Alt) <= 0) return;
			switch (e.KeyCode)
			{
				case Keys.Up : MoveCurrentPage(ArrowType.Up); break;
				case Keys.Down : MoveCurrentPage(ArrowType.Down); break;
				case Keys.Left : MoveCurrentPage(ArrowType.Left); break;
				case Keys.Right : MoveCurrentPage(ArrowType.Right); break;
			}
		}

        /// <summary>
        /// The event which is raised when the preview type or the current page changes.
        /// </summary>
        public event PreviewTypeChangedDelegate PreviewTypeChanged;
        /// <summary>
        /// The method raises the triger for handling by the clients.
        /// </summary>
        public void RaisePreviewTypeChanged()
        {
            if (PreviewTypeChanged != null) PreviewTypeChanged();
            this.panel1.Invalidate();
        }
		#endregion Methods
		#region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public PrintPreviewControl() :base()
		{
			InitializeComponent();
			this.panel1.ppc = this;
		    // Preload ticks every 125 ms.
		    this.TimerPreload.Interval = 500/4;
		    this.TimerPreload.Tick +=new EventHandler(TimerPreload_Tick);
		}

        /// <summary>
        /// Disposes the pages cache.
        /// </summary>
        void IDisposable.Dispose()
		{
			if (Cache != null) Cache.Dispose();
		}

        /// <summary>
        /// On load event handler.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void PrintPreviewControl_Load(object sender, System.EventArgs e)
		{
			LoadZoomCursors();
			DoPreview(PrintableDocument);
		}

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// Control is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">"True" releases both managed and unmanaged code.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (components != null)
					components.Dispose();
				// The preload timer stops before the cache is disposed, so no tick can run against
				// a disposed cache.
				this.TimerPreload.Stop();
				if (this.PrintableDocument != null)
					this.PrintableDocument.PrintEnd();
				if (this.Cache != null) Cache.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designers Stuff

        /// <summary>
        /// Component designer function to initialiaze the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel1 = new Velvario.PrintEngine.PrintPreviewPanel();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanelStatus = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelAction = new System.Windows.Forms.StatusBarPanel();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelAction)).BeginInit();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(767, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 473);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(767, 473);
            this.panel1.TabIndex = 2;
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseWheel);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 490);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelStatus,
            this.statusBarPanelAction});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(784, 22);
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
            this.statusBarPanelAction.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelAction.Text = "Action";
            this.statusBarPanelAction.Width = 518;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 473);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(784, 17);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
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
            this.Size = new System.Drawing.Size(784, 512);
            this.Resize += new System.EventHandler(this.PrintPreviewControl_Resize);
            this.Load += new System.EventHandler(this.PrintPreviewControl_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PrintPreviewControl_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelAction)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		#endregion Constructors
		#region Handlers

        /// <summary>
        /// A handler for a change in the Settings of the current document.
        /// </summary>
        private void PrintableDocument_SettingsChanged()
		{
			DoPreview(PrintableDocument);
		}

        /// <summary>
        /// On resize event handler.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void PrintPreviewControl_Resize(object sender, System.EventArgs e)
		{
			// A resize rebuilds the whole preview, because the thumbnail size depends on the panel
			// size.
			DoPreview(this.PrintableDocument);
		}

		#region Interface events and handlers

        /// <summary>
        /// TimerPreload.Tick eventhandler.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void TimerPreload_Tick(object sender, System.EventArgs e)
		{
			if (PagesToPreload.Count > 0 && !this.CancelDrawing)
			{
				// The timer is stopped while a page renders, so a slow render cannot overlap the
				// next tick. It is restarted after the page leaves the queue.
				this.TimerPreload.Stop();
				int i = (int)PagesToPreload[0];
				// The text says "Loading" in the multiple pages view, because the queued page is
				// on screen there.
				this.statusBarPanelAction.Text = (this.PreviewType != PreviewTypes.MultiplePages ? "Preloading" : "Loading")+" page index "+(i+1)+" ... ";
				try
				{
					Image img = Cache.GetImageForPageOfIndex(i).ImageSmall;
				}
				catch { }
				PagesToPreload.RemoveAt(0);
				// Repaints so the thumbnail that just loaded appears.
				if (this.PreviewType == PreviewTypes.MultiplePages) this.panel1.Invalidate();
				this.TimerPreload.Start();
			} else {
				// Clears the action text only if it is this timer's own progress message.
				if (statusBarPanelAction.Text.IndexOf("page index") != -1)
					statusBarPanelAction.Text = "";
			}
		}

        /// <summary>
        /// On mouse up event handler.
        /// Actions: zoom in the indicated view.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Focusing the panel lets arrow keys reach the key handlers.
			panel1.Focus(); // to get the keystrokes
			if (e.Button == MouseButtons.Left) // left mouse button
			    switch (this.PreviewType) 
			    {
				    case PrintPreviewControl.PreviewTypes.Zoom : // switch to Page on zoom image click
					    this.SwitchToPreviewType(PrintPreviewControl.PreviewTypes.OnePage, CurrentPageIndex);
					    break;
				    case PrintPreviewControl.PreviewTypes.OnePage : // switch to Zoom or Multiple pages if on the page
				    {
					    Rectangle r = this.GetPlacementForPage(0, PreviewType);
					    if (r.Contains(e.X, e.Y)) 
					    {
						    this.SwitchToPreviewType(PrintPreviewControl.PreviewTypes.Zoom, CurrentPageIndex);
						    // Runs after the switch, because switching to Zoom resets the
						    // scrollbars to 0. The clicked point, as a percentage of the fitted
						    // page, becomes the scroll position in the full-size page.
						    this.SetScrollbarValueForPercent(hScrollBar1, (e.X-r.Left)*100/r.Width);
						    this.SetScrollbarValueForPercent(vScrollBar1, (e.Y-r.Top)*100/r.Height);
					    } else
						    this.SwitchToPreviewType(PrintPreviewControl.PreviewTypes.MultiplePages, 0);
					    break;
				    }
				    case PrintPreviewControl.PreviewTypes.MultiplePages : // switch to One Page
					    for (int i=0;i<PrintableDocument.NumberOfPages;i++)
						    if (this.GetPlacementForPage(i, this.PreviewType).Contains(e.X, e.Y)) {
							    this.SwitchToPreviewType(PrintPreviewControl.PreviewTypes.OnePage, i);
							    break;
						    }
					    break;
			    }
		}

        /// <summary>
        /// Mouse move event handler.
        /// Shows zooming cursor and the tooltip depending on the mouse location and current preview type.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			panel1.Focus(); // to get the keystrokes
			switch (this.PreviewType) 
			{
				case PrintPreviewControl.PreviewTypes.Zoom : // minus cursor
					panel1.Cursor = this.CursorZoomOut;
					this.toolTip1.SetToolTip(panel1,"");
					break;
				case PrintPreviewControl.PreviewTypes.OnePage : // plus cursor if in rect, minus otherwise
				{
					Rectangle r = this.GetPlacementForPage(0, this.PreviewType);
					if (r.Contains(e.X, e.Y)) panel1.Cursor = this.CursorZoomIn;
					else panel1.Cursor = this.CursorZoomOut;
					this.toolTip1.SetToolTip(panel1,"");
					break;
				}
				case PrintPreviewControl.PreviewTypes.MultiplePages : // default cursor, tooltips
					for (int i=0;i<this.PrintableDocument.NumberOfPages;i++)
					if (this.GetPlacementForPage(i, this.PreviewType).Contains(e.X, e.Y)) 
					{
						panel1.Cursor = this.CursorZoomIn;
						this.toolTip1.SetToolTip(panel1,(i+1).ToString());
						return;
					}
					panel1.Cursor = System.Windows.Forms.Cursors.Default;
					this.toolTip1.SetToolTip(panel1,"");
					break;
			}
		}

        /// <summary>
        /// On mouse wheel event handler sroll in the mentioned directions.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void panel1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// One wheel notch (Delta 120) scrolls 4 large steps. For example, Delta -120 with
			// LargeChange 10 moves down 40. Integer division turns deltas below 120 into no
			// scroll.
			if (vScrollBar1.Visible) SetScrollbarValue(vScrollBar1,vScrollBar1.Value - e.Delta / 120 * vScrollBar1.LargeChange * 4);
			switch (this.PreviewType) // OnePage previewType only
			{
				case PreviewTypes.OnePage : 
					// In OnePage view, the wheel changes the page instead, because the scrollbars
					// are hidden there.
					MoveCurrentPage(e.Delta < 0 ? ArrowType.Down : ArrowType.Up);
					break;
			}
		}

        /// <summary>
        /// On KeyUp event handler.
        /// </summary>
        /// <param name="sender">Useless parameter.</param>
        /// <param name="e">Useless parameter.</param>
        private void PrintPreviewControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.DoActionsForKeys(e);
		}
		#endregion
		#endregion Events
	}
}
