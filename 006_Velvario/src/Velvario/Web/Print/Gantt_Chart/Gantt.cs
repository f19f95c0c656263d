/*
 * Paints a Gantt chart of the tasks in AllTasks onto a Graphics surface, either on screen at 100%
 * zoom or for printing at a given zoom, and tracks which rows are shown or hidden under collapsed
 * summaries. The constructor builds mCollapsed as one visibility slot per AllTasks entry, picks
 * the timescale and builds the background drawer. Every drawing pass walks AllTasks and mCollapsed
 * in step and adds a per-task block of bar and text rows to a running y. Expand and Collapse
 * change that visibility, and NumberOfRowsForRowChanged changes a block's height. The paged Print
 * keeps its progress across calls in mPrintDate, mPrintStart, mPrintFinish and mPrevLine.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.ZENBETRO.Mpp;
using static Velvario.ZENBETRO.Mpp.DrawShape;


namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{ 
    public class Gantt : IDisposable
    {
		private string Name = "Gantt class";
		/// <summary>
		/// Timescale behind every unit width and step in this class. The constructor picks the
		/// view's lower timescale for a lower pane when the view has one, and the view's main
		/// timescale otherwise.
		/// </summary>
		public Timescale mTimescale;
		/// <summary>
		/// Background and gridline drawer built once in the constructor for the screen panel. Draw
		/// and both Print overloads draw through this same instance, and the print paths pass their
		/// own start date and size.
		/// </summary>
		public DrawBackground mDrawBack;
		/// <summary>
		/// Left-edge date for screen drawing. It is set to the project start in the constructor and
		/// passed as the time origin to each drawing step of Draw.
		/// </summary>
		public DateTime mDate;
		public DateTime mStart;

        /// <summary>
        /// HighlightOld and Highlight hold a task highlight, with -1 meaning none. Draw passes
        /// Highlight into the row drawers, and both Print overloads pass -1.
        /// </summary>
        public int HighlightOld = -1;
        public int Highlight = -1;

        private int mStartTask = 0;
		private int mFinishTask = 0;
		public int mPrintStartTask = 0;
		public int mPrintFinishTask = 0;
		/// <summary>
		/// mPrintStart and mPrintFinish bound the date range that the paged Print walks across.
		/// mPrintDate is the left edge of the next page and moves right by the units printed on
		/// each call.
		/// </summary>
		public DateTime mPrintStart;
		public DateTime mPrintFinish;
		public DateTime mPrintDate;
        /// <summary>
        /// mPrintHead is rebuilt by the paged Print only for a new start row, or when it is still
        /// null. The first Print overload also replaces it on every call. mPrintBack is built with
        /// it but the page body is drawn through mDrawBack.
        /// </summary>
        private DrawHeader mPrintHead;
        private DrawBackground mPrintBack;
        private string ViewName;

        /// <summary>
        /// Set to 1 when the first task is the project summary (UniqueID 0) and that summary is not
        /// shown, and 0 otherwise. Expand and Collapse add it to the row index they are given and
        /// start renumbering at it, so the hidden summary slot is never touched.
        /// </summary>
        private int mDStart;
        
        /// <summary>
        /// Panel whose Size gives the drawing area in Draw. It is also handed to the background
        /// drawer.
        /// </summary>
        public PanelDB panelTasks;

		/// <summary>
		/// First row to draw on screen, counted among shown rows only. The row walkers compare it
		/// with mCollapsed Index values, not with AllTasks positions.
		/// </summary>
		public int vScroll = 0;
		public int hScroll = 0;

		public bool OnlyDrawHighlight =false;
		/// <summary>
		/// Start row of the last paged Print call. When a call comes with a different start row,
		/// the date range and header are worked out again. Calls with the same start row continue
		/// from mPrintDate.
		/// </summary>
		public int mPrevLine = -1;

        /// <summary>
        /// Count of shown rows. The constructor subtracts one for a hidden summary row, and Expand
        /// and Collapse recount it after each change.
        /// </summary>
        public int mVisibleCount;
        private MPPFile mFile;
        private ViewData mView;
        public ScreenControl screenControl;
        /// <summary>
        /// One Collaps per AllTasks entry, matched by position. Every row walker indexes it with
        /// the AllTasks position, so it must stay as long as AllTasks. DrawLinks2 and
        /// NumberOfRowsForRowChanged check this and refuse to work otherwise.
        /// </summary>
        public Collaps[] mCollapsed;
        /// <summary>
        /// The tasks of the chart, one per row: the view's tasks, or in the lower pane of a split
        /// window those that go with the selection above (the view is shared by both panes).
        /// </summary>
        public ArrayList AllTasks;
        public GridControl linkedGrid;


		//**********************************************************************************
		public class LinksStructure{
			public Task mTask = null;
			/// <summary>
			/// Count of shown rows from the first drawn row up to this task, minus one. It is -1
			/// for tasks before the first drawn row, which the link code treats as above the top.
			/// Tasks after the last drawn row keep the last count.
			/// </summary>
			public int IndexInScreen;
			/// <summary>
			/// Link y of the task relative to the drawing origin. Before any row has been laid out
			/// it is -mRowHeight, and once the running height passes the area it is
			/// VisibleHeightPixels + mRowHeight. This puts off-screen link ends just outside the
			/// area.
			/// </summary>
			public int Y;
		}

		//**********************************************************************************
		public Gantt(MPPFile File, ViewData View, PanelDB panelTasks, ArrayList AllTasks, ScreenControl screenControl)
		{
            // dOffset becomes -1 when the first task has UniqueID 0 and the project summary is set
            // not to show. That row is then hidden and every later row's shown index moves down by
            // one.
            int dOffset = 0;
            this.AllTasks = AllTasks;
            this.mView = View;
            this.mFile = File;
            this.screenControl = screenControl;
            this.panelTasks = panelTasks;

			mDate = mFile.ProjectHeader.StartDate;
			mStart=mFile.ProjectHeader.StartDate;

		    // Every row starts out shown. mVisibleCount is corrected below when the summary row is
		    // hidden.
		    mVisibleCount = AllTasks.Count;
            mCollapsed = new Collaps[mVisibleCount];

            if (AllTasks.Count > 0 && ((Task)AllTasks[0]).UniqueID == 0
                && !mFile.ProjectHeader.ShowProjectSummaryTask)
            {
                dOffset = -1;
                mDStart = 1;
            }

            // Each slot is one row of AllTasks, matched by position. Level 0 means the row
            // is shown and any higher value means it is hidden under that many collapsed
            // ancestors. Index is the row's position among shown rows only, and -1 marks a hidden
            // summary row.
            for (int i = 0; i < mCollapsed.Length; i++)
            {
                mCollapsed[i].Level = 0;
                mCollapsed[i].Index = i + dOffset;
            }
            mVisibleCount += dOffset;
            

            // The summary row's Level becomes -1, and every walker treats any Level other than 0
            // as not shown. Example: three tasks with the first UniqueID 0 and the summary hidden
            // give Index -1, 0, 1, Level -1, 0, 0 and mVisibleCount 2.
            if (mCollapsed.Length > 0)
            {
                mCollapsed[0].Level += dOffset;
            }

            // A lower pane uses the view's lower timescale when one is set. Otherwise both panes
            // share the view's timescale.
            mTimescale = screenControl.IsLower && mView.LowerTimescale != null ? mView.LowerTimescale : mView.Timescale;
			// The drawer gets the project start and finish, the file's date pattern and the task
			// panel. Its later calls pass the actual start date and size each time.
			mDrawBack = new DrawBackground(mView,mTimescale,mDate,mFile.ProjectHeader.StartDate,mFile.ProjectHeader.FinishDate,mFile.DatePattern,panelTasks,-1);

			mStartTask=0;
			mFinishTask=AllTasks.Count;

			mPrintStartTask=0;
			mPrintFinishTask=AllTasks.Count;
            // The view name keys each task's per-view tables: link colour, styles, link row and
            // shape metrics.
            ViewName = mView.Name;

            // Links are drawn in the colour of each task's bar in this view (DrawLinks2); a view
            // charted for the first time takes them from its bar styles.
            foreach (Task task in AllTasks)
            {
                if (!task.LinkColor.Contains(ViewName))
                    task.SetLinksColor(mFile, ViewName);
            }
		}

		//**********************************************************************************
		public void Draw(System.Drawing.Graphics g, int Height)
		{
            // Returns without painting if the view has been disposed. Any exception in the body is
            // swallowed by the empty catch, so a chart that fails halfway is left partly painted.
            if (mView.IsDisposed()) return;
            try
            {
                // Screen drawing is at 100% on both axes. Row height is the larger of the view's
                // minimum row height and its bar height.
                Point Zoom = new Point(100, 100);
                Point mPoint;
                mPoint = new Point(0, 0);
                mDrawBack.mClear = false;
                
                // Layers are painted in a fixed order over white: row gridlines, then the
                // background when mTimescale.Draw is 0, then timescale lines and drawings behind
                // (ZOrder 0). After that come the bars, the background over the bars when Draw is
                // 1, bar-row separators, links, and finally drawings in front (ZOrder 1).
                g.Clear(Color.White);

                DrawGanttRows(g, new Point(0, 0), vScroll, mDate, Highlight, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight), false, panelTasks.Size);
                if (mTimescale.Draw == 0) mDrawBack.DrawBack(g, true, panelTasks.Size);
                mDrawBack.DrawLines(g, true, panelTasks.Size);
                // Task-attached drawings in this pass read each task's DrawStart, DrawFinish and
                // DrawOffset before DrawTasks zeroes them for this pass. They therefore see what
                // the previous pass left on the tasks.
                if (mView.GLayout.ShowDrawings) DrawDrawings(g, mPoint, panelTasks.Size, Zoom, mDate, vScroll, 0);
                // DrawTasks zeroes the geometry stored on every task and then draws each shown bar
                // from vScroll down. The blank flag it can report is not used on screen.
                DrawTasks(g, new Point(0, 0), vScroll, mDate, Highlight, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight), false, panelTasks.Size);
                if (mTimescale.Draw == 1) mDrawBack.DrawBack(g, true, panelTasks.Size);
                DrawBarRows(g, new Point(0, 0), vScroll, mDate, Highlight, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight), false, panelTasks.Size);
                // vScroll is the first shown row here too. DrawLinks2 matches it against its own
                // running count of shown rows.
                if (mView.GLayout.LinkType != LinkTypeEnum.None) DrawLinks2(g, mPoint, vScroll, Height, mDate, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight));
                if (mView.GLayout.ShowDrawings) DrawDrawings(g, new Point(0, 0), panelTasks.Size, Zoom, mDate, vScroll, 1);
                OnlyDrawHighlight = false;
            }
            catch (Exception)
            {
            }
        }
        

        //***************************************************************************************************************
        public bool Print(System.Drawing.Graphics g, System.Drawing.Point startPoint, System.Drawing.Size size, System.Drawing.Point Zoom, System.DateTime start, int startTask)
        {
            // The header takes 17 pixels per visible tier at 100%. Example: with all three tiers
            // shown that is 51, and at Zoom.Y 150 the header takes 51*150/100 = 76 pixels.
            int HeaderHeight100Percent = 0;
            int m=0;
            if (mTimescale.ShowBottomTier) m++;
            if (mTimescale.ShowMiddleTier) m++;
            if (mTimescale.ShowTopTier) m++;
            
            HeaderHeight100Percent = m*17;
            
                mDrawBack.mClear = false;
                // A new header drawer is built on every call and stored in mPrintHead, which the
                // paged Print reuses while its own start row is unchanged.
                mPrintHead = new DrawHeader(mView, mTimescale, start, mFile.ProjectHeader.StartDate, mFile.ProjectHeader.FinishDate, mFile.DatePattern, null, HeaderHeight100Percent * Zoom.Y / 100);
                // The tier height passed here is the header height divided by the tier count m. If
                // all three tiers are hidden, m is 0 and the divisor is taken as 1.
                mPrintHead.Print(g, startPoint, start, Zoom.X, HeaderHeight100Percent * Zoom.Y / 100 / Math.Max(m, 1));

                // The body is moved below the zoomed header and its height reduced by the same
                // amount, so the bars fill the rest of size.
                startPoint.Offset(0, HeaderHeight100Percent * Zoom.Y / 100);
                size.Height -= HeaderHeight100Percent * Zoom.Y / 100;

                // The caller's clip is saved and put back at the end. Bars and links running past
                // the body rectangle are cut off in between.
                Region regClip = g.Clip;
                g.SetClip(new Rectangle(startPoint, size));
                if (mTimescale.Draw == 0) mDrawBack.PrintBack(g, startPoint, start, Zoom.X, size);
                mDrawBack.PrintLines(g, startPoint, start, Zoom.X, size);
                Boolean IsBlank;
                // Row height is scaled by Zoom.Y here, unlike Draw. startTask is a shown-row
                // index. IsBlank comes back true when no bar rectangle, widened by its side text,
                // meets the body rectangle.
                DrawTasks(g, startPoint, startTask, start, -1, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight) * Zoom.Y / 100, true, size, out IsBlank);
                if (mTimescale.Draw == 1) mDrawBack.PrintBack(g, startPoint, start, Zoom.X, size);
                DrawBarRows(g, startPoint, startTask, start, -1, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight) * Zoom.Y / 100, true, size);
                if (mView.GLayout.LinkType != LinkTypeEnum.None) DrawLinks2(g, startPoint, startTask, size.Height, start, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight) * Zoom.Y / 100);

                g.SetClip(regClip, CombineMode.Replace);

            // Returns the blank flag from DrawTasks. Unlike the paged overload this one does not
            // catch exceptions, so a failure reaches the caller.
            return IsBlank;
        }


        //***************************************************************************************************************
        public bool Print(System.Drawing.Graphics g, System.Drawing.Point startPoint, int startTask, int tasksCount, 
            int pWidth, int pHeight, System.DateTime DateFrom, System.DateTime DateTo, System.Drawing.Point Zoom, int HeaderHeight100Percent)
        {
            // Prints one page-wide slice of the chart starting at mPrintDate and returns true
            // while more of the date range remains. Any exception, including those thrown below,
            // makes it return false, the same answer as reaching the end.
            try
            {
                // Zoom is a struct passed by value, so raising Zoom.X to at least 10 here, or
                // searching it below, never changes the caller's value.
                if (Zoom.X < 10) Zoom.X = 10;

                if (mFile == null) throw new Exception("no file");
                if (mTimescale == null) throw new Exception("no timescale");

                // A negative start row is treated as row 0.
                startTask = Math.Max(0, startTask);
                // Example: HeaderHeight100Percent 34 and Zoom.Y 150 give a 51 pixel header. With
                // pHeight 600 the chart body gets 549 pixels.
                int HeaderPrintH = HeaderHeight100Percent * Zoom.Y / 100;
                int GanttPrintH = pHeight - HeaderPrintH;
                // The date range and header are worked out only for a new start row or a missing
                // header. Later pages of the same rows keep the range and go on from mPrintDate,
                // which moves right at the end of each call.
                if (mPrevLine != startTask || mPrintHead == null)
                {
                    mPrevLine = startTask;

                    // Both dates at MinValue mean no range was given. The range is then taken from
                    // the shown tasks' extents through GetPrintStartFinish.
                    if (DateFrom.Ticks == DateTime.MinValue.Ticks && DateTo.Ticks == DateTime.MinValue.Ticks)
                    {
                        // baseSize.Width is at most -1 and is used below as a step count before
                        // the start. baseSize.Height is at least 1 and is used as a step count for
                        // the length.
                        Size baseSize = GetPrintStartFinish(g);

                        // The project start is aligned by GanttUnit.SetStartCount using the bottom
                        // tier's units and count, its year start month and the week start.
                        mPrintStart = GanttUnit.SetStartCount(
                            mFile.ProjectHeader.StartDate,
                            mTimescale.BottomTier.Units,
                            mTimescale.BottomYearStartMonth,
                            mTimescale.WeekStart,
                            mTimescale.BottomTier.Count);
                        // The finish is baseSize.Height bottom-tier steps of Count units each past
                        // the aligned start, then aligned by SetFinishCount. It is computed before
                        // the start is moved, so the length is measured from the project start.
                        mPrintFinish = GanttUnit.AddUnit(mPrintStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count * baseSize.Height);
                        mPrintFinish = GanttUnit.SetFinishCount(mPrintStart, mPrintFinish,
                            mTimescale.BottomTier.Units,
                            mTimescale.BottomYearStartMonth,
                            mTimescale.WeekStart,
                            mTimescale.BottomTier.Count);

                        // Width is negative, so this moves the start back by that many steps.
                        // Example: Width -2 with Count 1 starts the range two bottom-tier units
                        // before the aligned project start.
                        mPrintStart = GanttUnit.AddUnit(mPrintStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count * baseSize.Width);
                        mPrintDate = mPrintStart;
                    }
                    else
                    {
                        // Given dates are aligned with the same tier settings. DateTo is aligned
                        // relative to the already aligned start.
                        mPrintStart = GanttUnit.SetStartCount(
                            DateFrom,
                            mTimescale.BottomTier.Units,
                            mTimescale.BottomYearStartMonth,
                            mTimescale.WeekStart,
                            mTimescale.BottomTier.Count);
                        mPrintFinish = GanttUnit.SetFinishCount(mPrintStart, DateTo,
                            mTimescale.BottomTier.Units,
                            mTimescale.BottomYearStartMonth,
                            mTimescale.WeekStart,
                            mTimescale.BottomTier.Count);

                        mPrintDate = mPrintStart;
                    }
                    // Header and background drawers are built for the new range with the zoomed
                    // header height and the remaining body height.
                    mPrintHead = new DrawHeader(mView, mTimescale, mPrintStart, mFile.ProjectHeader.StartDate, mFile.ProjectHeader.FinishDate, mFile.DatePattern, null, HeaderPrintH);
                    mPrintBack = new DrawBackground(mView, mTimescale, mPrintStart, mFile.ProjectHeader.StartDate, mFile.ProjectHeader.FinishDate, mFile.DatePattern, null, GanttPrintH);
                }
                // mPrintDate is aligned to the start of a bottom-tier unit with the project's week
                // start day on every call, including later pages.
                mPrintDate = GanttUnit.SetStart(mPrintDate, mTimescale.BottomTier.Units, 0, mFile.ProjectHeader.WeekStartDay);

                // Pixel width of one bottom-tier unit at Zoom.X. The flag tells GetUnitSize
                // whether the bottom and middle tiers use the same unit and count.
                int mUnitSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size,
                    mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count,
                    Zoom.X);

                // A zero width would divide by zero in the next step. Zero and negative widths are
                // thrown and end as false through the catch.
                if (mUnitSize <= 0) throw new Exception("Gantt.Print: mUnitSize is <=0 (Zoom.X=" + Zoom.X + ")");

                // Whole units that fit the page. Example: pWidth 700 and a 30 pixel unit give 23
                // units, or 690 pixels, and the last 10 pixels stay empty.
                int unitsToPrint = pWidth / mUnitSize;

                // When not even one unit fits, it returns true without drawing and without moving
                // mPrintDate.
                if (unitsToPrint <= 0) return true;
                // On the last page fewer units remain than would fit. unitsToPrint becomes the
                // remaining count, at least 1, and Zoom.X is searched upward from 10 to stretch
                // those units across the page.
                if (GanttUnit.AddUnit(mPrintDate, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count * unitsToPrint) > mPrintFinish)
                {
                    unitsToPrint = GanttUnit.UnitsDifCount(mPrintDate, mPrintFinish, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
                    if (unitsToPrint <= 0) unitsToPrint = 1;

                    Zoom.X = 9;
                    // Zoom.X rises one step at a time until the units reach pWidth or Zoom.X
                    // reaches 1001, and the step back then takes the previous zoom. Example: 5
                    // units, pWidth 700, widths 139 at zoom 56 and 141 at 57: 695 is below 700,
                    // 705 is not, so zoom 56 and 695 pixels are used.
                    do
                    {
                        Zoom.X++;
                        mUnitSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units
                                                          && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, Zoom.X);
                    }
                    while (mUnitSize * unitsToPrint < pWidth && Zoom.X < 1001);

                    Zoom.X--;
                    mUnitSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units
                                                          && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, Zoom.X);
                }
                // Printed width of the slice. If it still exceeds the page, the throw ends the
                // call as false.
                int mWidth = mUnitSize*unitsToPrint;
                if (mWidth > pWidth) { throw new Exception("Gantt.Print: mWidth > pWidth"); }

                RectangleF prevClip;
                // The current clip bounds are kept as a rectangle and restored at the end. The
                // header and body each get their own clip in between.
                prevClip = g.ClipBounds;

                Size sizeGantt = new Size(mWidth, GanttPrintH);

                RectangleF rectHead = new RectangleF(startPoint.X, startPoint.Y, mWidth, HeaderPrintH);
                g.SetClip(rectHead);
                if (mPrintHead == null)
                    throw new Exception("mPrintHead is null");
                // The header is printed from mPrintDate. The tier height passed is half of the
                // zoomed header height.
                mPrintHead.Print(g, startPoint, mPrintDate, Zoom.X, HeaderPrintH / 2);
                                
                // The body starts directly below the header at the same x and uses the same width.
                Point pntGantt = new System.Drawing.Point(startPoint.X, startPoint.Y + HeaderPrintH);
                RectangleF rectGantt = new RectangleF(pntGantt.X, pntGantt.Y, mWidth, GanttPrintH);
                g.SetClip(rectGantt);
                if (mTimescale.Draw == 0) 
                    mDrawBack.PrintBack(g, pntGantt, mPrintDate, Zoom.X, sizeGantt);

                mDrawBack.PrintLines(g, pntGantt, mPrintDate, Zoom.X, sizeGantt);
                // Bars are drawn with the row height scaled by Zoom.Y, from the shown row
                // startTask down, and with the isPrinting flag false.
                DrawTasks(g, pntGantt, startTask, mPrintDate, -1, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight) * Zoom.Y / 100, false, new Size(mWidth, GanttPrintH));

                if (mTimescale.Draw == 1) 
                    mDrawBack.PrintBack(g, pntGantt, mPrintDate, Zoom.X, sizeGantt);
                
                // Links use the same start row, origin and body height as the bars, so their ends
                // line up with the printed rows.
                if (mView.GLayout.LinkType != LinkTypeEnum.None) 
                    DrawLinks2(g, pntGantt, startTask, GanttPrintH, mPrintDate, Zoom, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight) * Zoom.Y / 100);

                g.SetClip(prevClip);

               
                
                // mPrintDate moves right by the units just printed. The next call with the same
                // start row then prints the next slice.
                mPrintDate = GanttUnit.AddUnit(mPrintDate, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count * unitsToPrint);

                // More pages remain while mPrintDate is before mPrintFinish and UnitsDifCount
                // between the two is not negative.
                return mPrintDate.Ticks < mPrintFinish.Ticks && (0 <= GanttUnit.UnitsDifCount(mPrintDate, mPrintFinish, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count));

            }
            catch (Exception)
            {
                return false;
            }
        }

        //***************************************************************************************************************
        private Size GetPrintStartFinish(System.Drawing.Graphics g)
        {
            // Width starts at -1 and can only fall, and Height starts at 1 and can only rise. The
            // resulting range therefore reaches at least one step before the start and one after
            // it, even with no shown tasks.
            Size tmpSize = new Size(-1, 1);

            int index = -1;
            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, 
                mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, 100);
            int dateFormatType = mFile.OptionsViewDate.Default;
            int mMinUnitSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size,
                    mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count,
                    100, false, -1);

            
            foreach (Task mTask in AllTasks)
            {
                index++;
                // Only shown rows (Level 0) take part. Each is measured at 100% with the view's
                // row height and the file's default date format.
                if (mCollapsed[index].Level != 0) continue;
                Size mSize = mTask.GetMinMax(g, mFile, mView.Name, new SizeF(mUnitStep, Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight)), dateFormatType, mFile.Lang, mMinUnitSize);
                tmpSize.Width = Math.Min(tmpSize.Width, mSize.Width);
                tmpSize.Height = Math.Max(tmpSize.Height, mSize.Height);
            }
            return tmpSize;
        }

        //***************************************************************************************************************
        public int mVisNow = 0;
        /// <summary>
        /// Rules a horizontal gridline under each shown task's block of rows, then keeps ruling
        /// lines at the empty grid row's height until the area is full. Returns the y after the
        /// last task. The row arithmetic is the same as in DrawTasks, so the lines fall between the
        /// bar blocks.
        /// </summary>
        private int DrawGanttRows(System.Drawing.Graphics g, 
            System.Drawing.Point mPoint, int mStartTask, System.DateTime mSDate, int Highlight, System.Drawing.Point Zoom,
            int mTaskHeight, bool isPrinting, System.Drawing.Size AreaSize)
        {
            int xZoom = Zoom.X;
            int index = -1;
            int rowIndex = 0;
            int count = 0;
            float yy = mPoint.Y;
            // 255 in the layout's date format means the file's default date format is used.
            int dateFormat = mView.GLayout.DateFormatType == 255 ? mFile.OptionsViewDate.Default : mView.GLayout.DateFormatType;

            Boolean IsBlank = true;

            int areaWidth = AreaSize.Width;
            int areaHeight = AreaSize.Height;

            Rectangle rc2 = new Rectangle(mPoint, AreaSize);
            SolidBrush fillBrushHigh = new SolidBrush(Color.Yellow);
            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, 
                mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count
                , xZoom);
            // A view with no minimum row height gets 18 written back into it. Every later reader
            // of MinRowHeight sees that value.
            if (mView.MinRowHeight == 0) mView.MinRowHeight = 18;

            float mMinUnitStep = Math.Min(mUnitStep, GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size,
                    mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count,
                    xZoom, false, -1));

            Pen mPen2 = new Pen(Color.Transparent);

            // Rows per task that the view's bar rows need: one per bar row, plus one for each text
            // row above or below it. Example: BarRows 2 with TextTop {1,0} and TextBottom {0,1}
            // gives 2+1+0+0+1 = 4.
            int PropertiesTextRowsCount = mView.BarRows;
            for (int i = 0; i < mView.BarRows; i++)
            {
                PropertiesTextRowsCount = PropertiesTextRowsCount + mView.TextTop[i] + mView.TextBottom[i];
            }

            index = -1;
            foreach (Task mTask in AllTasks)
            {
                index++;
                // Hidden rows are skipped unless the layout both always rolls up and hides
                // rollups. In that mode every task passes here, and only the height steps below
                // look at Level.
                if (!(mView.GLayout.AllwaysRollup && mView.GLayout.HideRollup))
                {
                    if (mCollapsed[index].Level != 0) continue;
                }
                
                // Tasks whose shown index is below the requested first row are skipped without
                // moving yy.
                int realIndex = mCollapsed[index].Index - mStartTask;
                if (realIndex < 0) continue;

                int mRowsCount = 0;
                if (mTask.Styles.Contains(mView.Name))
                    mRowsCount = ((Format)mTask.Styles[mView.Name]).Rows;
                // A task's row count is its per-view style Rows when set, else the table's
                // RowHeight, but never fewer than the view's text rows. Example: text rows 4, Rows
                // 0 and RowHeight 1 give 4.
                int RowsCount = (mRowsCount == 0) ? Math.Max(PropertiesTextRowsCount, mView.Table.RowHeight) : Math.Max(PropertiesTextRowsCount,mRowsCount);
                int rowOffset = 0;

                // Stops once the running height has passed the bottom of the area.
                if ((yy - mPoint.Y) > areaHeight) break;
                
                if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || mCollapsed[index].Level == 0)
                    rowIndex++;
                
                // Each step adds one bar row, plus a row before it when TextTop is 1 and one after
                // it when TextBottom is 1. rowOffset counts those extra rows so the total stays
                // RowsCount. Example: RowsCount 4 with TextTop {1,0} and TextBottom {0,1} adds
                // text, bar, bar, text. Only the first four bar rows can have text rows.
                for (int currentRow = 0; currentRow + rowOffset < RowsCount; currentRow++)
                {
                    if (currentRow < 4 && mView.TextTop[currentRow] == 1)
                    {
                        yy += mTaskHeight;
                        rowOffset++;
                        if (currentRow + rowOffset >= RowsCount) break;
                    }
                    
                    // In the always-rollup-and-hide mode a hidden task's bar rows add no height.
                    // Its text rows above and below still do.
                    if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || mCollapsed[index].Level == 0)
                        yy += mTaskHeight;

                    if (!mTask.IsNull)
                    {
                        // The rest of this task's rows are dropped once y is more than one row
                        // past the area bottom.
                        if (yy > (areaHeight + mPoint.Y) + mTaskHeight) break;
                        
                        // Ticks divided by 864000000000 give days. The task's Metrics.Start is
                        // taken off and the result is multiplied by mUnitStep. Example: a start 3
                        // days after mSDate, Metrics.Start 0 and step 20 give x 60 before the
                        // origin is added.
                        int xBar = (int)((((mTask.Start.Ticks - mSDate.Ticks) / 864000000000f) - mTask.Metrics.Start) * mUnitStep);
                        xBar = xBar + mPoint.X;
                        // The bar is centred in the row just added. Example: a 20 pixel row and a
                        // 12 pixel bar at 100% put the bar top 4 pixels below the row top.
                        Point ptCurTask = new Point(xBar, (int)((yy - mTaskHeight) + (mTaskHeight - mView.GLayout.BarHeight * Zoom.Y / 100) / 2));

                        if (IsBlank && !mTask.IsNull)
                        {
                            Rectangle rc = new System.Drawing.Rectangle(mTask.DrawStart + mTask.DrawOffset.X - mTask.LeftBarTextLength,
                                            ptCurTask.Y, mTask.DrawFinish - mTask.DrawStart + mTask.LeftBarTextLength + mTask.RightBarTextLength, mTaskHeight);

                            if (rc2.IntersectsWith(rc))
                                IsBlank = false;
                        }
                    }

                    if (currentRow < 4 && mView.TextBottom[currentRow] == 1)
                    {
                        yy += mTaskHeight;
                        rowOffset++;
                        if (currentRow + rowOffset >= RowsCount) break;
                    }
                }
                
                count++;
                Pen mPenRows;
                if (mView.GGridlines.GanttRows.SInterval > 0 && count % mView.GGridlines.GanttRows.SInterval == 0)
                {
                    mPenRows = ScreenGantt.GetPen(mView.GGridlines.GanttRows.SColor, mView.GGridlines.GanttRows.SType, mView.GGridlines.ColorRGB); 
                }
                else
                {
                    mPenRows = ScreenGantt.GetPen(mView.GGridlines.GanttRows.Color, mView.GGridlines.GanttRows.Type, mView.GGridlines.ColorRGB); 
                }

                //*******************
                g.DrawLine(mPenRows, 0 + g.ClipBounds.X, (int)yy - 1, areaWidth + g.ClipBounds.X, (int)yy - 1);


            }


            //*******************
            TRow templateRow = ((SGanttChart)this.screenControl).gridControl.TRowEmpty;
            // Below the last task, lines go on at the empty grid row's height until the area is
            // full. The count continues, so the SInterval pattern carries on through the empty
            // rows.
            float tmpRowHeight = yy;
            while (tmpRowHeight - mPoint.Y <= areaHeight)
            {
                count++;
                tmpRowHeight += templateRow.Height;
                Pen mPenRows;
                if (mView.GGridlines.GanttRows.SInterval > 0 && count % mView.GGridlines.GanttRows.SInterval == 0)
                {
                    mPenRows = ScreenGantt.GetPen(mView.GGridlines.GanttRows.SColor, mView.GGridlines.GanttRows.SType, mView.GGridlines.ColorRGB);
                }
                else
                {
                    mPenRows = ScreenGantt.GetPen(mView.GGridlines.GanttRows.Color, mView.GGridlines.GanttRows.Type, mView.GGridlines.ColorRGB);
                }
                //*******************
                int i1 = (int)tmpRowHeight - 1;
                // These filler lines run from x 0 to the area width, while task lines are offset
                // by the clip's left edge.
                g.DrawLine(mPenRows, 0, i1, areaWidth, i1);

            }
            
        {
            // mVisNow includes the filler rows here. DrawBarRows and DrawTasks overwrite it with
            // their own counts, and Draw calls DrawBarRows last. The returned y covers task rows
            // only.
            mVisNow = count;
            return (int)yy;
        }
        }
        

        //***************************************************************************************************************
        private int DrawBarRows(System.Drawing.Graphics g,
            System.Drawing.Point mPoint, int mStartTask, System.DateTime mSDate, int Highlight, System.Drawing.Point Zoom,
            int mTaskHeight, bool isPrinting, System.Drawing.Size AreaSize)
        {
            // Draws a separator line at the top of each bar row but the first inside every shown
            // task's block, using the same row walk as DrawTasks. It then repeats the pattern
            // through the empty rows below. All of these lines use the view's bar-row gridline
            // pen.
            int xZoom = Zoom.X;
            int index = -1;
            int rowIndex = 0;
            int count = 0;
            float yy = mPoint.Y;
            int dateFormat = mView.GLayout.DateFormatType == 255 ? mFile.OptionsViewDate.Default : mView.GLayout.DateFormatType;
            Pen mPen2 = new Pen(Color.Transparent);
            // The transparent pen is replaced at once by the bar-row gridline pen.
            mPen2 = ScreenGantt.GetPen(mView.GGridlines.BarRows.Color, mView.GGridlines.BarRows.Type, mView.GGridlines.ColorRGB);
            
            Boolean IsBlank = true;

            int areaWidth = AreaSize.Width;
            int areaHeight = AreaSize.Height;

            Rectangle rc2 = new Rectangle(mPoint, AreaSize);

            SolidBrush fillBrushHigh = new SolidBrush(Color.Yellow);
            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units
                && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, xZoom);
            if (mView.MinRowHeight == 0) mView.MinRowHeight = 18;
            float mMinUnitStep = Math.Min(mUnitStep, GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size,
                    mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count,
                    xZoom, false, -1));
                        
            int PropertiesTextRowsCount = mView.BarRows;
            for (int i = 0; i < mView.BarRows; i++)
            {
                PropertiesTextRowsCount = PropertiesTextRowsCount + mView.TextTop[i] + mView.TextBottom[i];
            }
            
            index = -1;
            foreach (Task mTask in AllTasks)
            {
                index++;
                if (!(mView.GLayout.AllwaysRollup && mView.GLayout.HideRollup))
                {
                    if (mCollapsed[index].Level != 0) continue;
                }

                int realIndex = mCollapsed[index].Index - mStartTask;
                if (realIndex < 0) continue;

                int mRowsCount = 0;
                if (mTask.Styles.Contains(mView.Name))
                    mRowsCount = ((Format)mTask.Styles[mView.Name]).Rows;
                int RowsCount = (mRowsCount == 0) ? Math.Max(PropertiesTextRowsCount, mView.Table.RowHeight) : Math.Max(PropertiesTextRowsCount,mRowsCount);
                int rowOffset = 0;

                if ((yy - mPoint.Y) > areaHeight) break;
                
                bool DrawBarRows = true;
                
                if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || mCollapsed[index].Level == 0)
                    rowIndex++;

                for (int currentRow = 0; currentRow + rowOffset < RowsCount; currentRow++)
                {
                    if (currentRow < 4 && mView.TextTop[currentRow] == 1)
                    {
                        yy += mTaskHeight;
                        rowOffset++;
                        if (currentRow + rowOffset >= RowsCount) break;
                    }

                    if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || mCollapsed[index].Level == 0)
                        yy += mTaskHeight;

                    if (!mTask.IsNull)
                    {
                        if (yy > (areaHeight + mPoint.Y) + mTaskHeight) break;
                        
                        int xBar = (int)((((mTask.Start.Ticks - mSDate.Ticks) / 864000000000f) - mTask.Metrics.Start) * mUnitStep);
                        xBar = xBar + mPoint.X;
                        Point ptCurTask = new Point(xBar, (int)((yy - mTaskHeight) + (mTaskHeight - mView.GLayout.BarHeight * Zoom.Y / 100) / 2));

                       
                        // When rollups are both always on and hidden, a collapsed summary task
                        // gets no separators.
                        if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || !mTask.Summary.Bool || !mTask.Collapsed)
                        {
                            // A separator goes at the top of every bar row after the first, as
                            // long as the row number is below the view's text-row count. Extra
                            // rows that come only from a larger per-task Rows get none.
                            // ptCurTask.Y minus half the row-to-bar gap is the row's top at 100%
                            // zoom.
                            if (DrawBarRows && currentRow < PropertiesTextRowsCount && currentRow > 0)
                            {
                                g.DrawLine(mPen2, 0 + g.ClipBounds.X, ptCurTask.Y - (mTaskHeight - mView.GLayout.BarHeight) / 2, areaWidth + g.ClipBounds.X, ptCurTask.Y - (mTaskHeight - mView.GLayout.BarHeight) / 2);
                            }
                        }

                        if (IsBlank && !mTask.IsNull)
                        {
                            Rectangle rc = new System.Drawing.Rectangle(mTask.DrawStart + mTask.DrawOffset.X - mTask.LeftBarTextLength,
                                            ptCurTask.Y, mTask.DrawFinish - mTask.DrawStart + mTask.LeftBarTextLength + mTask.RightBarTextLength, mTaskHeight);

                            if (rc2.IntersectsWith(rc))
                                IsBlank = false;
                        }
                    }

                    if (currentRow < 4 && mView.TextBottom[currentRow] == 1)
                    {
                        yy += mTaskHeight;
                        rowOffset++;
                        if (currentRow + rowOffset >= RowsCount) break;
                    }
                }

                count++;
                                
                
                
                
            }

            //*******************
            TRow templateRow = ((SGanttChart)this.screenControl).gridControl.TRowEmpty;
            float tmpRowHeight = yy;
            while (tmpRowHeight - mPoint.Y <= areaHeight)
            {
                float rowTop = tmpRowHeight;
                for (int barRow = 1; barRow < mView.BarRows; barRow++)
                {
                    tmpRowHeight += (mView.TextTop[barRow - 1] + mView.TextBottom[barRow - 1] + 1) * mTaskHeight;
                    g.DrawLine(mPen2, 0f, tmpRowHeight, areaWidth, tmpRowHeight);
                }
                tmpRowHeight = rowTop + templateRow.Height;
            }

        {
            mVisNow = count;
            return (int)yy;
        }
        }



        //***************************************************************************************************************
        private int DrawTasks(System.Drawing.Graphics g, 
            System.Drawing.Point mPoint, int mStartTask, System.DateTime mSDate, int Highlight, System.Drawing.Point Zoom,
            int mTaskHeight, bool isPrinting, System.Drawing.Size AreaSize)
        {
            // Overload for callers that do not need the blank flag.
            bool IsBlank;
            return DrawTasks (g, mPoint, mStartTask, mSDate, Highlight, Zoom,
            mTaskHeight, isPrinting, AreaSize, out IsBlank);
        }

        /// <summary>
        /// Draws the bars of each shown task from the shown row mStartTask downward and reports in
        /// IsBlank whether none of them meets the area. Before drawing, every task's DrawStart,
        /// DrawFinish, DrawOffset and DrawHeight are zeroed. Tasks not reached in this pass
        /// therefore keep zeros, which DrawDrawings treats as a task with no placed bar.
        /// </summary>
        private int DrawTasks(System.Drawing.Graphics g,
            System.Drawing.Point mPoint, int mStartTask, System.DateTime mSDate, int Highlight, System.Drawing.Point Zoom,
            int mTaskHeight, bool isPrinting, System.Drawing.Size AreaSize, out bool IsBlank)
        {
            int xZoom = Zoom.X;
            int index = -1;
            int rowIndex = 0;
            int count = 0;
            float yy = mPoint.Y;
            int dateFormat = mView.GLayout.DateFormatType == 255 ? mFile.OptionsViewDate.Default : mView.GLayout.DateFormatType;
            
            IsBlank = true;

            int areaWidth = AreaSize.Width;
            int areaHeight = AreaSize.Height;

            Rectangle rc2 = new Rectangle(mPoint, AreaSize);
            
            SolidBrush fillBrushHigh = new SolidBrush(Color.Yellow);
            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units
                && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, xZoom);
            if (mView.MinRowHeight == 0) mView.MinRowHeight = 18;
            float mMinUnitStep = Math.Min(mUnitStep, GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size,
                    mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count,
                    xZoom, false, -1));
            
            foreach (Task qTask in AllTasks)
            {
                qTask.DrawStart = 0;
                qTask.DrawFinish = 0;
                qTask.DrawOffset = new Point(0, 0);
                qTask.DrawHeight = 0;
            }

            int PropertiesTextRowsCount = mView.BarRows;
            for (int i = 0; i < mView.BarRows; i++)
            {
                PropertiesTextRowsCount = PropertiesTextRowsCount + mView.TextTop[i] + mView.TextBottom[i];
            }
            
            index = -1;
            foreach (Task mTask in AllTasks)
            {
                index++;
                // Same visibility rule as the gridline walker: hidden tasks are walked only in the
                // always-rollup-and-hide mode.
                if (!(mView.GLayout.AllwaysRollup && mView.GLayout.HideRollup))
                {
                    if (mCollapsed[index].Level != 0) continue;
                }

                int realIndex = mCollapsed[index].Index - mStartTask;
                if (realIndex < 0) continue;

                int mRowsCount = 0;
                if (mTask.Styles.Contains(mView.Name))
                    mRowsCount = ((Format)mTask.Styles[mView.Name]).Rows;
                int RowsCount = (mRowsCount == 0) ? Math.Max(PropertiesTextRowsCount, mView.Table.RowHeight) : Math.Max(PropertiesTextRowsCount,mRowsCount);
                int rowOffset = 0;

                if ((yy - mPoint.Y) > areaHeight) break;
                
                bool DrawBarRows = true;

               
                
                if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || mCollapsed[index].Level == 0)
                    rowIndex++;

                for (int currentRow = 0; currentRow + rowOffset < RowsCount; currentRow++)
                {
                    if (currentRow < 4 && mView.TextTop[currentRow] == 1)
                    {
                        yy += mTaskHeight;
                        rowOffset++;
                        if (currentRow + rowOffset >= RowsCount) break;
                    }

                    if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || mCollapsed[index].Level == 0)
                        yy += mTaskHeight;

                    if (!mTask.IsNull)
                    {
                        if (yy > (areaHeight + mPoint.Y) + mTaskHeight) break;
                        
                        int xBar = (int)((((mTask.Start.Ticks - mSDate.Ticks) / 864000000000f) - mTask.Metrics.Start) * mUnitStep);
                        xBar = xBar + mPoint.X;
                        Point ptCurTask = new Point(xBar, (int)((yy - mTaskHeight) + (mTaskHeight - mView.GLayout.BarHeight * Zoom.Y / 100) / 2));

                       
                        // Collapsed summary bars are left out only when rollups are both always on
                        // and hidden. The bar row number and whether the task is shown (Level 0)
                        // are passed on to the bar drawing.
                        if (!mView.GLayout.AllwaysRollup || !mView.GLayout.HideRollup || !mTask.Summary.Bool || !mTask.Collapsed)
                        {
                            if (DrawBarRows)
                            {
                                // screenControl.is3D selects DrawBar3D over DrawBar. Both get the
                                // unit step and the zoomed bar height as the size and the position
                                // from ptCurTask.
                                if (screenControl.is3D)
                                {
                                    mTask.DrawBar3D(g, mFile, isPrinting, mView, new SizeF(mUnitStep, (mView.GLayout.BarHeight * Zoom.Y / 100)), ptCurTask, dateFormat, currentRow, true, mMinUnitStep, mCollapsed[index].Level == 0);
                                }
                                else
                                {
                                    mTask.DrawBar(g, mFile, isPrinting, mView, new SizeF(mUnitStep, (mView.GLayout.BarHeight * Zoom.Y / 100)), ptCurTask, dateFormat, currentRow, true, mMinUnitStep, mCollapsed[index].Level == 0);
                                }
                            }
                        }


                        // With rollups always on but not hidden, each descendant's bar is drawn
                        // once more at this task's position through DrawSubtasks.
                        if (mView.GLayout.AllwaysRollup && !mView.GLayout.HideRollup)
                        {
                            if (DrawBarRows)
                            {
                                foreach (Task chTask in mTask.ChildTasks)
                                {
                                    DrawSubtasks(chTask, g, mFile, isPrinting, mView, new SizeF(mUnitStep, (mView.GLayout.BarHeight * Zoom.Y / 100)), ptCurTask, dateFormat, currentRow, true, mMinUnitStep);
                                }
                            }
                        }
       


                        // The blank test builds the bar's rectangle from the task's DrawStart,
                        // DrawFinish and DrawOffset.X, widened by its left and right bar text, and
                        // checks it against the area rectangle. Once any rectangle overlaps,
                        // IsBlank stays false.
                        if (IsBlank && !mTask.IsNull)
                        {
                            Rectangle rc = new System.Drawing.Rectangle(mTask.DrawStart + mTask.DrawOffset.X - mTask.LeftBarTextLength,
                                            ptCurTask.Y, mTask.DrawFinish - mTask.DrawStart + mTask.LeftBarTextLength + mTask.RightBarTextLength, mTaskHeight);

                            if (rc2.IntersectsWith(rc))
                                IsBlank = false;
                        }
                    }

                    if (currentRow < 4 && mView.TextBottom[currentRow] == 1)
                    {
                        yy += mTaskHeight;
                        rowOffset++;
                        if (currentRow + rowOffset >= RowsCount) break;
                    }
                }
                
                count++;
                               
                
                
                
            }

            {
                // mVisNow is the number of task blocks walked, including one cut short at the
                // bottom.
                mVisNow = count;
                return (int)yy;
            }
        }

        //***************************************************************************************************************
        private void DrawSubtasks(Task xTask, System.Drawing.Graphics g, MPPFile mFile, bool isPrinting, 
            ViewData mView, SizeF mSize, Point mOffset, int mDatePattern, int mRow, bool mShowDeadline, float mUnitSize)
        {
            // Recurses through every descendant of xTask. Summary tasks are not drawn but their
            // children are. Every bar goes at the same offset and bar row, with false passed as
            // the shown flag.
            if (!xTask.IsNull)
            {
                if (!xTask.Summary.Bool)
                {
                    if (screenControl.is3D)
                    {
                        xTask.DrawBar3D(g, mFile, isPrinting, mView, mSize,
                            mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize, false);
                    }
                    else
                    {
                        xTask.DrawBar(g, mFile, isPrinting, mView, mSize,
                            mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize, false);
                    }
                }
                foreach (Task chTask in xTask.ChildTasks)
                {
                    DrawSubtasks(chTask, g, mFile, isPrinting, mView, mSize,
                        mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize);
                }
            }
        }

        /// <summary>
        /// Maps a y position in the chart to a task index, or returns -1 below the last row. Shown
        /// rows before vScroll, which is a shown-row index, are skipped.
        /// </summary>
        public int RowIndexForYPosition(int y, int VisibleHeightPixels)
        {
            // Works at 100% zoom: each task block is this row height times the task's row count,
            // computed the same way as in the drawing walkers.
            int mRowHeight = Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight);
            int mStartTask = this.vScroll;

            int PropertiesTextRowsCount = mView.BarRows;
            for (int i = 0; i < mView.BarRows; i++)
            {
                PropertiesTextRowsCount = PropertiesTextRowsCount + mView.TextTop[i] + mView.TextBottom[i];
            }
            
            int ypos = 0;
            // rowIndex counts shown rows only. Hidden rows take no height, and the search ends
            // once ypos reaches the visible height. Example: rows of 20, 4 rows per task and
            // vScroll 0 put y 100 in the second shown task, which spans 80 to 159.
            for (int index = 0, rowIndex = -1; index < mCollapsed.Length && ypos < VisibleHeightPixels; index++)
            {

                Collaps mColapsed = mCollapsed[index];
                if (mColapsed.Level != 0) continue;
                rowIndex++;
                if (rowIndex < mStartTask) continue;
            
                Task mTask = (Task)AllTasks[index];
                int mRowsCount = 0;
                if (mTask.Styles.Contains(mView.Name))
                    mRowsCount = ((Format)mTask.Styles[mView.Name]).Rows;
                int RowsCount = (mRowsCount == 0) ? Math.Max(PropertiesTextRowsCount, mView.Table.RowHeight) : Math.Max(PropertiesTextRowsCount,mRowsCount);

                int rowHeight = mRowHeight*RowsCount;
                // The result is the task's position in AllTasks, not its shown-row index.
                if (ypos <= y && y < (ypos + rowHeight)  )
                {
                    return index;
                }
                else
                {
                    ypos += rowHeight;
                }
            }
            return -1; 
        }

        //***************************************************************************************************************
        private void DrawLinks2(System.Drawing.Graphics g, 
            System.Drawing.Point mPoint, int mStartVisibleTask, int VisibleHeightPixels, System.DateTime mSDate, System.Drawing.Point Zoom, int mRowHeight)
        {
            // Draws dependency lines in two passes. The first lays out the rows to find the first
            // and last drawn task and each task's link y. The second draws each successor relation
            // whose ends fall in that range.
            int mZoomX = Zoom.X;
            // A length mismatch between AllTasks and mCollapsed is written on the chart in red
            // instead of drawing links, since every lookup below indexes both by the same
            // position.
            if (AllTasks.Count != mCollapsed.Length)
            {
                g.DrawString("DrawLinks2: AllTasks.Count != mCollapsed.Length",
                    new Font("Arial", 10, FontStyle.Bold), Brushes.Red, mPoint);
                return;
            }

            int PropertiesTextRowsCount = mView.BarRows;
            for (int i = 0; i < mView.BarRows; i++)
            {
                PropertiesTextRowsCount = PropertiesTextRowsCount + mView.TextTop[i] + mView.TextBottom[i];
            }
            
            // AllTasks positions of the first and last drawn task for this pass. These locals hide
            // the fields of the same name.
            int mStartTask = -1;
            int mFinishTask = -1;

            //********************************************** Finding mStartTask, mFinishTask  
            int index = -1;
            // mCountShowed becomes each task's IndexInScreen: -1 before the first drawn row, then
            // 0, 1, 2 for drawn rows. Tasks after the bottom keep the last value.
            int mCountShowed = -1;
            int Y = 0;

            //********* make collection of linked tasks 
            LinksStructure[] ls = new LinksStructure[mCollapsed.Length];
            index = -1;
            int i1 = -1;
            foreach (Task mTask in AllTasks)
            {
                index++;
                Collaps mCollaps = mCollapsed[index];
                // i1 counts shown rows. The first position where it equals mStartVisibleTask
                // becomes mStartTask.
                if (mCollaps.Level == 0) i1++;

                int myY=0;
                // Link y used when the task gets no layout: above the top while nothing has been
                // laid out, below the bottom once the running height has passed it, and 0
                // otherwise.
                if (Y == 0) myY = -mRowHeight;
                if (Y > VisibleHeightPixels)
                    myY = VisibleHeightPixels + mRowHeight;

                if (mStartTask == -1 && i1 == mStartVisibleTask)
                {
                    mStartTask = index;
                }

                // Only shown rows from the first drawn one onward are laid out and counted, and
                // only while the running height Y has not passed the area.
                if (mCollaps.Level == 0 && mStartTask > -1 && Y <= VisibleHeightPixels)
                {
                    mCountShowed++;
                    mFinishTask = index;

                    int mRowsCount = 0;
                    if (mTask.Styles.Contains(mView.Name))
                        mRowsCount = ((Format)mTask.Styles[mView.Name]).Rows;
                    int RowsCount = (mRowsCount == 0) ? Math.Max(PropertiesTextRowsCount, mView.Table.RowHeight) : Math.Max(PropertiesTextRowsCount,mRowsCount);
                    int rowOffset = 0;
                    int bottomTextHeight = 0;
                    for (int currentRow = 0; currentRow + rowOffset < RowsCount; currentRow++)
                    {
                        if (currentRow < 4 && mView.TextTop[currentRow] == 1)
                        {
                            Y = Y + mRowHeight;
                            bottomTextHeight = bottomTextHeight + mRowHeight;
                            rowOffset++;
                            if (currentRow + rowOffset >= RowsCount) break;
                        }

                        // LinkRow picks which bar row the links attach to, and it is 0 when the
                        // view has no entry. The link y is that row's top with the text rows above
                        // it scaled once more by Zoom.Y. Example: Y 90 with 30 pixels of text rows
                        // at Zoom.Y 150 gives 90 - 30 + 45 = 105.
                        int linkRow = mTask.LinkRow.Contains(mView.Name) ? (int)mTask.LinkRow[mView.Name] : 0;
                        if (linkRow == currentRow)
                        {
                            myY = Y - bottomTextHeight + bottomTextHeight*Zoom.Y/100;
                        }
                        
                        Y = Y + mRowHeight;
                        
                        if (currentRow < 4 && mView.TextBottom[currentRow] == 1)
                        {
                            Y = Y + mRowHeight;
                            bottomTextHeight = bottomTextHeight + mRowHeight;
                            rowOffset++;
                            if (currentRow + rowOffset >= RowsCount) break;
                        }
                    }
                }
                // Every task gets an entry, shown or not, so ls can be indexed by AllTasks
                // position for both ends of a relation.
                LinksStructure mLS = new LinksStructure();
                ls[index] = mLS;
                ls[index].mTask = mTask;
                ls[index].IndexInScreen = mCountShowed;
                ls[index].Y = myY; 
            }

            Point[] points = new Point[3];
            RectangleF totalClip = g.ClipBounds;
            int totalClipWidth = (int)totalClip.Width;
            int totalClipHeight = VisibleHeightPixels;
            

            // The unit step here takes mTimescale.Same as the same-tiers flag, where the other
            // methods compare the bottom and middle tiers themselves.
            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, mTimescale.Same, mZoomX);

            index = -1;
            foreach (Task mTask in AllTasks)
            {
                index++;
                Collaps colaps = mCollapsed[index];
                // Only shown tasks with a link colour for this view and a successor list draw
                // links.
                if (colaps.Level != 0) continue;
                if (!mTask.LinkColor.Contains(mView.Name)) continue;
                if (mTask.UniqueIDSuccessors == null) continue;

                
                LinksStructure mLS = ls[index];
                int indexInScreen = mLS.IndexInScreen;

                foreach (MPPRelation relation in mTask.UniqueIDSuccessors)
                {
                    Task reltask;
                    reltask = relation.RelTask;

                    if (!reltask.LinkColor.Contains(mView.Name)) continue;

                    // The successor is found by reference in AllTasks. A successor not in
                    // AllTasks, or a hidden one, gets no link.
                    int reltask_index = AllTasks.IndexOf(reltask);
                    if (reltask_index < 0) continue;
                    if (mCollapsed[reltask_index].Level != 0) continue;

                    LinksStructure mLS_rel = ls[reltask_index];
                    int indexInScreen_rel = mLS_rel.IndexInScreen;

                   
                    // A link is kept when either end is at or after the first drawn task and
                    // either end is at or before the last one. Links whose ends are both above the
                    // top, or both below the bottom, are skipped.
                    if (!(index >= mStartTask || reltask_index >= mStartTask)) continue;
                    if (!(index <= mFinishTask || reltask_index <= mFinishTask)) continue;


                    //***********
                    int yPos1 = mPoint.Y + mLS.Y;
                    int yPos2 = ( indexInScreen_rel);
                    int yPos2_rel = mPoint.Y + mLS_rel.Y;

                    // Arrow and elbow sizes scale with Zoom.Y. At 100% the arrow head is 10 pixels
                    // across and 6 long, and elbows reach 10 pixels out from the bar.
                    int mLinkSize = 2;
                    int mhW = 10 * Zoom.Y / 100;
                    int mhH = 6 * Zoom.Y / 100;
                    int mw2 = 10 * Zoom.Y / 100;
                    int mh2 = 6 * Zoom.Y / 100;

                    int mShapeStart = 0;
                    int mShapeMiddle = 0;
                    int mShapeFinish = 0;
                    int mShapeStart_rel = 0;
                    int mShapeMiddle_rel = 0;
                    int mShapeFinish_rel = 0;

                    System.Drawing.Color mColor = (System.Drawing.Color)mTask.LinkColor[mView.Name];

                    mShapeStart = (int)mTask.Metrics.ShapeStart[mView.Name];
                    mShapeFinish = (int)mTask.Metrics.ShapeFinish[mView.Name];
                    mShapeMiddle = (int)mTask.Metrics.ShapeMiddle[mView.Name];
                    
                    mShapeStart_rel = (int)reltask.Metrics.ShapeStart[mView.Name];
                    mShapeFinish_rel = (int)reltask.Metrics.ShapeFinish[mView.Name];
                    mShapeMiddle_rel = (int)reltask.Metrics.ShapeMiddle[mView.Name];

                    // Bar ends in pixels: the days from mSDate to the task's start or finish,
                    // times the unit step.
                    int startX = (int)((mTask.Start.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);
                    int finishX = (int)((mTask.Finish.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);
                    int reltaskX = (int)((reltask.Start.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);
                    int reltaskFinishX = (int)((reltask.Finish.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);

                    float mMinUnitStep = Math.Min(mUnitStep, GanttUnit.GetUnitSize(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.Same, mZoomX));
                    // With RoundBars set and a bottom-tier unit value of 2 or less, both tasks'
                    // ends are snapped to unit boundaries by RoundBarEnds.
                    if (mView.GLayout.RoundBars && (int)mTimescale.BottomTier.Units <= 2)
                    {
                        RoundBarEnds(mTask, ref startX, ref finishX, mMinUnitStep);
                        RoundBarEnds(reltask, ref reltaskX, ref reltaskFinishX, mMinUnitStep);
                    }

                    // A task with no middle or finish shape code gets a finish mh2 pixels after
                    // its start, so its links leave from just right of the start point.
                    if (mShapeMiddle == 0 && mShapeFinish == 0) 
                    {
                        finishX = startX + mh2;
                    }

                    if (mShapeMiddle_rel == 0 && mShapeFinish_rel == 0) 
                    {
                        reltaskFinishX = reltaskX + mh2; 
                    }

                    // Each shape code pushes the link point out by mhH pixels per unit of code:
                    // leftward at the start, rightward at the finish. Example: ShapeFinish 1 at
                    // 100% moves the finish 6 pixels right.
                    startX = startX + mShapeStart * mhH * (-1);
                    finishX = finishX + mShapeFinish * mhH;

                    reltaskX = reltaskX + mShapeStart_rel * mhH * (-1);
                    reltaskFinishX = reltaskFinishX + mShapeFinish_rel * mhH;

                    // The origin is added only after rounding and shape offsets, so RoundBarEnds
                    // works on x values measured from mSDate.
                    startX = startX + mPoint.X;
                    finishX = finishX + mPoint.X;

                    reltaskX = reltaskX + mPoint.X;
                    reltaskFinishX = reltaskFinishX + mPoint.X;

                    RelationEnum mType = relation.Type;
                    int mX;
                    switch (mType)
                    {
                            //************ Finish to Finish
                        case RelationEnum.FINISH_FINISH:
                            // Finish-to-finish: the line runs right from the source finish to a
                            // vertical past the later finish, then to the target row, then back
                            // left into an arrow at the target finish. The source stub is drawn
                            // only while the source is on screen, and the arrow part is skipped
                            // when the target is off screen.
                            yPos1 = yPos1 + mRowHeight / 2;
                            mX = (reltaskFinishX > finishX ? reltaskFinishX : finishX) + mw2;
                            if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(mColor), finishX, yPos1, mX, yPos1);
                            }
                            yPos2 = yPos2_rel + mRowHeight / 2;
                            g.DrawLine(new Pen(mColor), mX, yPos1, mX, yPos2);
                            if (indexInScreen_rel < 0 || yPos2_rel > totalClipHeight + mPoint.Y) continue;
                            g.DrawLine(new Pen(mColor), mX, yPos2, mX - mw2, yPos2);
                            points[0].X = mX - mw2 + mh2;
                            points[0].Y = yPos2 - mhW / 2;
                            points[1].X = mX - mw2 + mh2;
                            points[1].Y = yPos2 + mhW / 2;
                            points[2].X = mX - mw2;
                            points[2].Y = yPos2;
                            g.FillPolygon(new SolidBrush(mColor), points);
                            break;

                        //*********** Finish to Start
                        case RelationEnum.FINISH_START:
                            // S-shaped finish-to-start. When the target starts more than 2*mh2
                            // pixels after the source finish (12 at 100%), the line runs right,
                            // drops at mw2 before the target start, and enters a right-pointing
                            // arrow. Otherwise it runs right, steps half a row toward the target,
                            // goes back left, then drops.
                            if (mView.GLayout.LinkType == LinkTypeEnum.SShaped)
                            {
                                if (reltaskX - finishX > mh2 * 2)
                                {
                                    yPos1 = yPos1 + mRowHeight / 2;
                                    mX = (reltaskX > finishX ? reltaskX : finishX) - mw2;
                                    if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                                    {
                                        g.DrawLine(new Pen(mColor), finishX, yPos1, mX, yPos1);
                                    }

                                    g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos1, reltaskX - mw2, yPos2_rel + mRowHeight / 2);
                                    if (indexInScreen_rel < 0 || yPos2_rel > totalClipHeight + mPoint.Y) continue;
                                    g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos2_rel + mRowHeight / 2,
                                               reltaskX, yPos2_rel + mRowHeight / 2);
                                    mX = reltaskX;
                                    yPos2 = yPos2_rel + mRowHeight / 2;

                                    points[0].X = mX - mhH;
                                    points[0].Y = yPos2 - mhW / 2;
                                    points[1].X = mX - mhH;
                                    points[1].Y = yPos2 + mhW / 2;
                                    points[2].X = mX;
                                    points[2].Y = yPos2;
                                    g.FillPolygon(new SolidBrush(mColor), points);
                                    continue;
                                }

                                else
                                {
                                    yPos1 = yPos1 + mRowHeight / 2;
                                    mX = (reltaskX > finishX ? reltaskX : finishX) + mw2 / 2;
                                    if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                                    {
                                        g.DrawLine(new Pen(mColor), finishX, yPos1, mX, yPos1);
                                    }

                                    // direction is 1 when the target row is below the source and
                                    // -1 when it is above. The half-row jog follows it.
                                    int direction = indexInScreen < indexInScreen_rel ? 1 : (-1);
                                    if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                                    {
                                        g.DrawLine(new Pen(mColor), mX, yPos1, mX, yPos1 + mRowHeight / 2 * direction);
                                        yPos1 = yPos1 + mRowHeight / 2 * direction;
                                        g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos1, mX, yPos1);
                                    }
                                    g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos1, reltaskX - mw2, yPos2_rel + mRowHeight / 2);
                                    if (indexInScreen_rel < 0 || yPos2_rel > totalClipHeight + mPoint.Y) continue;
                                    g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos2_rel + mRowHeight / 2,
                                               reltaskX, yPos2_rel + mRowHeight / 2);
                                    mX = reltaskX;
                                    yPos2 = yPos2_rel + mRowHeight / 2;

                                    points[0].X = mX - mhH;
                                    points[0].Y = yPos2 - mhW / 2;
                                    points[1].X = mX - mhH;
                                    points[1].Y = yPos2 + mhW / 2;
                                    points[2].X = mX;
                                    points[2].Y = yPos2;
                                    g.FillPolygon(new SolidBrush(mColor), points);
                                    continue;
                                }
                            }
                            else
                            {
                                // Finish-to-start for other link types. If the target starts less
                                // than 2*mhH pixels before the source finish, or any time after
                                // it, a vertical runs from mX to the target row's top (target
                                // below) or bottom (target above) with a vertical arrow. Otherwise
                                // the half-row jog path is used.
                                yPos1 = yPos1 + mRowHeight / 2;
                                mX = (reltaskX > finishX ? reltaskX : finishX) + mw2 / 2;
                                if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                                {
                                    g.DrawLine(new Pen(mColor), finishX, yPos1, mX, yPos1);
                                }

                                int mDirection;
                                if (reltaskX - finishX > mhH * (-2))
                                {
                                    yPos2 = indexInScreen < indexInScreen_rel ? yPos2_rel : yPos2_rel + mRowHeight;
                                    g.DrawLine(new Pen(mColor), mX, yPos1, mX, yPos2);
                                    if (indexInScreen_rel < 0 || yPos2_rel > totalClipHeight + mPoint.Y) continue;
                                    mDirection = indexInScreen < indexInScreen_rel ? 1 : (-1);
                                    int yOffset = indexInScreen < indexInScreen_rel ? 0 : (-1);
                                    points[0].X = mX - mhW / 2;
                                    points[0].Y = yPos2 + (mLinkSize - mhH) * mDirection + yOffset;
                                    points[1].X = mX + mhW / 2;
                                    points[1].Y = yPos2 + (mLinkSize - mhH) * mDirection + yOffset;
                                    points[2].X = mX;
                                    points[2].Y = yPos2 + (mLinkSize) * mDirection + yOffset;
                                    g.FillPolygon(new SolidBrush(mColor), points);
                                    continue;
                                }
                                mDirection = indexInScreen < indexInScreen_rel ? 1 : (-1);
                                if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                                {
                                    g.DrawLine(new Pen(mColor), mX, yPos1, mX, yPos1 + mRowHeight / 2 * mDirection);
                                    yPos1 = yPos1 + mRowHeight / 2 * mDirection;
                                    g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos1, mX, yPos1);
                                }

                                g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos1, reltaskX - mw2, yPos2_rel + mRowHeight / 2);
                                if (indexInScreen_rel < 0 || yPos2_rel > totalClipHeight + mPoint.Y) continue;
                                g.DrawLine(new Pen(mColor), reltaskX - mw2, yPos2_rel + mRowHeight / 2,
                                           reltaskX, yPos2_rel + mRowHeight / 2);
                                mX = reltaskX;
                                yPos2 = yPos2_rel + mRowHeight / 2;
                                points[0].X = mX - mhH;
                                points[0].Y = yPos2 - mhW / 2;
                                points[1].X = mX - mhH;
                                points[1].Y = yPos2 + mhW / 2;
                                points[2].X = mX;
                                points[2].Y = yPos2;
                                g.FillPolygon(new SolidBrush(mColor), points);
                                continue;
                            }

                            //************ Start to Finish
                        case RelationEnum.START_FINISH:
                            // Start-to-finish: the line goes left mw2 from the source start, half
                            // a row toward the target, across to mw2 right of the target finish,
                            // then vertically to the target row and left into an arrow at the
                            // target finish.
                            yPos1 = yPos1 + mRowHeight / 2;
                            mX = startX - mw2;
                            if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(mColor), startX, yPos1, mX, yPos1);
                                g.DrawLine(new Pen(mColor), mX, yPos1, mX,
                                           (indexInScreen < indexInScreen_rel
                                                ? yPos1 + mRowHeight / 2
                                                : yPos1 - mRowHeight / 2));
                                g.DrawLine(new Pen(mColor), mX,
                                           (indexInScreen < indexInScreen_rel
                                                ? yPos1 + mRowHeight / 2
                                                : yPos1 - mRowHeight / 2), reltaskFinishX + mw2,
                                           (indexInScreen < indexInScreen_rel
                                                ? yPos1 + mRowHeight / 2
                                                : yPos1 - mRowHeight / 2));
                            }
                            // yPos1 moves half a row toward the target whether or not the source
                            // part was drawn, so the vertical always starts at the jog.
                            yPos1 = yPos1 + (indexInScreen < indexInScreen_rel
                                                 ? mRowHeight / 2
                                                 : (-1) * mRowHeight / 2);
                            mX = reltaskFinishX + mw2;
                            yPos2 = yPos2_rel + mRowHeight / 2;
                            g.DrawLine(new Pen(mColor), mX, yPos1, mX, yPos2);
                            if (indexInScreen_rel >= 0 && yPos2_rel <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(mColor), mX, yPos2, mX - mw2, yPos2);
                                points[0].X = mX - mw2 + mh2;
                                points[0].Y = yPos2 - mhW / 2;
                                points[1].X = mX - mw2 + mh2;
                                points[1].Y = yPos2 + mhW / 2;
                                points[2].X = mX - mw2;
                                points[2].Y = yPos2;
                                g.FillPolygon(new SolidBrush(mColor), points);
                            }
                            break;
                            
                        //*************** Start to Start
                        case RelationEnum.START_START:
                            // Start-to-start: the line goes left from the source start to mw2
                            // before the earlier of the two starts, vertically to the target row,
                            // then right into an arrow at the target start.
                            yPos1 = yPos1 + mRowHeight / 2;
                            mX = (startX < reltaskX ? startX : reltaskX) - mw2;
                            if (indexInScreen >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(mColor), startX, yPos1, mX, yPos1);
                            }
                            yPos2 = yPos2_rel + mRowHeight / 2;
                            g.DrawLine(new Pen(mColor), mX, yPos1, mX, yPos2);
                            if (indexInScreen_rel < 0 || yPos2_rel > totalClipHeight + mPoint.Y) continue;
                            g.DrawLine(new Pen(mColor), mX, yPos2, reltaskX, yPos2);
                            mX = reltaskX - mw2;
                            points[0].X = mX + mw2 - mh2;
                            points[0].Y = yPos2 - mhW / 2;
                            points[1].X = mX + mw2 - mh2;
                            points[1].Y = yPos2 + mhW / 2;
                            points[2].X = mX + mw2;
                            points[2].Y = yPos2;
                            g.FillPolygon(new SolidBrush(mColor), points);
                            break;

                        default:
                            break;
                            
                    }


                }
            }
            //*********************
        }

        //***************************************************************************************************************
        private void RoundBarEnds(Task xTask, ref int startX, ref int finishX, float unitSize)
        {
            // Snaps bar ends to unit boundaries in x. A start whose hour and minute match the
            // default start time is rounded down, and a finish matching the default end time is
            // rounded up unless it is already on a boundary. Milestones and zero-length bars
            // collapse both ends to one snapped point.
            DateTime defaultStart = mFile.DateTimeSettings.DefaultStartTimeAsDate;
            DateTime defaultEnd = mFile.DateTimeSettings.DefaultEndTimeAsDate;
            bool startsAtDefault = xTask.Start.Date.Hour == defaultStart.Hour && xTask.Start.Date.Minute == defaultStart.Minute;

            if (startX == finishX || xTask.Milestone.Bool)
            {
                if (startsAtDefault)
                {
                    // Example: unitSize 20 and startX 47 give (int)(47/20) = 2, so startX becomes
                    // 40.
                    startX = (int)((int)(startX / unitSize) * unitSize);
                    finishX = startX;
                }
                else
                {
                    // Rounds up to the next boundary: 47 with unitSize 20 gives 2 + 1, so 60. A
                    // finish of 40 stays 40 because 40/20 is whole.
                    finishX = (int)(((int)(finishX / unitSize) + ((int)(finishX / unitSize) == finishX / unitSize ? 0 : 1)) * unitSize);
                    startX = finishX;
                }
            }
            else
            {
                if (xTask.Finish.Date.Hour == defaultEnd.Hour && xTask.Finish.Date.Minute == defaultEnd.Minute)
                {
                    finishX = (int)(((int)(finishX / unitSize) + ((int)(finishX / unitSize) == finishX / unitSize ? 0 : 1)) * unitSize);
                }
                if (startsAtDefault)
                {
                    startX = (int)((int)(startX / unitSize) * unitSize);
                }
            }
        }

        //***************************************************************************************************************
        private void DrawLinks(System.Drawing.Graphics g, 
            System.Drawing.Point mPoint, int mStartTask, System.DateTime mSDate, int mRStart, int mRFinish, int xZoom, int mRowHeight)
        {

            // Draws links only for tasks whose AllTasks positions lie between mRStart and
            // mRFinish. For each relation it finds each end's y by walking every drawn row from
            // the top. Arrow and elbow sizes here are fixed pixel values, not scaled by zoom.
            System.Drawing.Point[] points = new Point[3];

            int index = -1;
            int mLinkSize = 2;
            int mhW = 10;
            int mhH = 6;
            int mw2 = 10;
            int mh2 = 6;

            // The visible clip's height is the bottom limit for placing and drawing link ends.
            RectangleF totalClip = g.VisibleClipBounds;
            int totalClipWidth = (int)totalClip.Width;
            int totalClipHeight = (int)totalClip.Height;

            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, xZoom);

            foreach (Task mTask in AllTasks)
            {
                index++;
                if (index < mRStart || index > mRFinish) continue;
                if (mCollapsed[index].Level != 0) continue;
                if (mTask.IsNull) continue;
                if (mTask.HideBar.Bool) continue;
                if (!mTask.LinkColor.Contains(mView.Name)) continue;
                if (mTask.UniqueIDSuccessors == null) continue;

                // Shown-row position relative to the first drawn row. A negative value means the
                // task is above the top.
                int Srcrealindex = mCollapsed[index].Index - mStartTask;

                foreach (MPPRelation relation in mTask.UniqueIDSuccessors)
                {
                    Task reltask;
                    // The successor is looked up again in the file by its UniqueID before its
                    // position in AllTasks is found.
                    reltask = mFile.getTaskByUniqueID(relation.RelTask.UniqueID);

                    if (!reltask.LinkColor.Contains(mView.Name)) continue;
                    int reltask_index = AllTasks.IndexOf(reltask);

                    if (reltask_index < mRStart || reltask_index > mRFinish) continue;
                    if (mCollapsed[reltask_index].Level != 0) continue;
                    if (reltask.IsNull) continue;
                    if (reltask.HideBar.Bool) continue;

                    int targetrealindex = mCollapsed[reltask_index].Index - mStartTask;
                    // Skipped when both ends are above the top.
                    if (Srcrealindex < 0 && targetrealindex < 0) continue;

                    int yPos1;
                    // Default ys: above the top for an end before the first drawn row, otherwise
                    // just below the bottom. The row walk below replaces them when it reaches the
                    // end's link row.
                    if (Srcrealindex < 0) yPos1 = mPoint.Y - mRowHeight;
                    else yPos1 = mPoint.Y + totalClipHeight + 1;
                    int yPos2;
                    if (targetrealindex < 0) yPos2 = mPoint.Y - mRowHeight;
                    else yPos2 = mPoint.Y + totalClipHeight + 1;

                    int rowInd = -1;
                    int currY = mPoint.Y;

                    // Walks every drawn row, adding text and bar rows as DrawTasks does, and takes
                    // the y of the link row for each end. Once currY reaches the bottom, each
                    // remaining block stops adding height.
                    foreach (Task curTask in AllTasks)
                    {
                        rowInd++;
                        if (mCollapsed[rowInd].Level != 0) continue;
                        int curRealInd = mCollapsed[rowInd].Index - mStartTask;
                        if (curRealInd < 0) continue;

                        int mRowCount = 0;
                        int Headersheight=mView.BarRows;
                        for (int i=0;i<mView.BarRows;i++)
				        {
				            Headersheight=Headersheight+mView.TextTop[i]+mView.TextBottom[i];
				        }
                        if (curTask.Styles.Contains(mView.Name))
                               mRowCount = ((Format)curTask.Styles[mView.Name]).Rows;
                        int RowsCount = (mRowCount == 0) ? Math.Max(Headersheight, mView.Table.RowHeight) : Math.Max(Headersheight,mRowCount);
                        
                        int rowOffset = 0;
                        for (int currentRow = 0; currentRow + rowOffset < RowsCount; currentRow++)
                        {
                            if (currentRow < 4 && mView.TextTop[currentRow] == 1)
                            {
                                currY = currY + mRowHeight;
                                rowOffset++;
                                if (currentRow + rowOffset >= RowsCount) break;
                            }
                            if (currY >= totalClipHeight + mPoint.Y) break;
                            if (curRealInd == Srcrealindex)
                            {
                                int row1 = curTask.LinkRow.Contains(mView.Name) ?
                                            (int)curTask.LinkRow[mView.Name] : 0;
                                if (row1 == currentRow) yPos1 = currY;
                            }
                            if (curRealInd == targetrealindex)
                            {
                                int row2 = curTask.LinkRow.Contains(mView.Name) ?
                                    (int)curTask.LinkRow[mView.Name] : 0;
                                if (row2 == currentRow) yPos2 = currY;
                            }
                            currY = currY + mRowHeight;
                            if (currentRow < 4 && mView.TextBottom[currentRow] == 1)
                            {
                                currY = currY + mRowHeight;
                                rowOffset++;
                                if (currentRow + rowOffset >= RowsCount) break;
                            }
                        }
                    }
                    // Skipped when both ends lie below the clip height. This check compares
                    // without adding mPoint.Y.
                    if (!(yPos1 <= totalClipHeight || yPos2 <= totalClipHeight)) continue;

                    int xSrcbarleft = 0;
                    int xSrcbarid = 0;
                    int xSrcbarright = 0;

                    // Black is only the starting colour, because tasks without a link colour for
                    // this view were already skipped.
                    System.Drawing.Color xColor = Color.Black;
                    if (mTask.LinkColor.Contains(mView.Name))
                    {
                        xColor = (System.Drawing.Color)mTask.LinkColor[mView.Name];
                        xSrcbarleft = (int)mTask.Metrics.ShapeStart[mView.Name];
                        xSrcbarright = (int)mTask.Metrics.ShapeFinish[mView.Name];
                        xSrcbarid = (int)mTask.Metrics.ShapeMiddle[mView.Name];
                    }

                    // Both ends take the source task's shape codes for their start and finish
                    // offsets.
                    int startX = xSrcbarleft * mhH * -1 + (int)((mTask.Start.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);
                    int finishX = xSrcbarright * mhH + (int)((mTask.Finish.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);
                    int reltaskX = xSrcbarleft * mhH * -1 + (int)((reltask.Start.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);
                    int reltaskFinishX = xSrcbarright * mhH + (int)((reltask.Finish.Ticks - mSDate.Ticks) / 864000000000f * mUnitStep);

                    // With no middle or finish shape on the source, both finishes are placed 2*mhH
                    // pixels after their starts.
                    if (xSrcbarid == 0 && xSrcbarright == 0) { finishX = startX + 2 * mhH; }
                    if (xSrcbarid == 0 && xSrcbarright == 0) { reltaskFinishX = reltaskX + 2 * mhH; }

                    startX = startX + mPoint.X;
                    finishX = finishX + mPoint.X;
                    reltaskX = reltaskX + mPoint.X;
                    reltaskFinishX = reltaskFinishX + mPoint.X;



                    RelationEnum r = relation.Type;
                    switch (r)
                    {
                        //************ Finish to Finish
                        case RelationEnum.FINISH_FINISH:
                            // The paths match those in DrawLinks2. yPos2 here is the target's link
                            // row top, which is why the checks take back the half row added to it.
                            yPos1 = yPos1 + mRowHeight / 2;
                            int mX = (reltaskFinishX > finishX ? reltaskFinishX : finishX) + mw2;
                            if (Srcrealindex >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(xColor), finishX, yPos1, mX, yPos1);
                            }
                            yPos2 = yPos2 + mRowHeight / 2;
                            g.DrawLine(new Pen(xColor), mX, yPos1, mX, yPos2);
                            if (targetrealindex < 0 || yPos2 - mRowHeight / 2 > totalClipHeight + mPoint.Y) continue;
                            g.DrawLine(new Pen(xColor), mX, yPos2, mX - mw2, yPos2);
                            points[0].X = mX - mw2 + mh2;
                            points[0].Y = yPos2 - mhW / 2;
                            points[1].X = mX - mw2 + mh2;
                            points[1].Y = yPos2 + mhW / 2;
                            points[2].X = mX - mw2;
                            points[2].Y = yPos2;
                            g.FillPolygon(new SolidBrush(xColor), points);
                            break;

                        //*********** Finish to Start
                        case RelationEnum.FINISH_START:
                            // Finish-to-start always uses the non-S-shaped paths here: a vertical
                            // arrow when the target starts no more than 2*mh2 pixels before the
                            // source finish, otherwise the half-row jog.
                            yPos1 = yPos1 + mRowHeight / 2;
                            mX = (reltaskX > finishX ? reltaskX : finishX) + mw2 / 2;
                            if (Srcrealindex >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(xColor), finishX, yPos1, mX, yPos1);
                            }

                            int mDirection;
                            if (reltaskX - finishX > mh2 * (-2))
                            {
                                int yArrow = Srcrealindex < targetrealindex ? yPos2 : yPos2 + mRowHeight;
                                g.DrawLine(new Pen(xColor), mX, yPos1, mX, yArrow);
                                if (targetrealindex < 0 || yPos2 > totalClipHeight + mPoint.Y) continue;
                                mDirection = Srcrealindex < targetrealindex ? 1 : (-1);
                                int yOffset = Srcrealindex < targetrealindex ? 0 : (-1);
                                points[0].X = mX - mhW / 2;
                                points[0].Y = yArrow + (mLinkSize - mhH) * mDirection + yOffset;
                                points[1].X = mX + mhW / 2;
                                points[1].Y = yArrow + (mLinkSize - mhH) * mDirection + yOffset;
                                points[2].X = mX;
                                points[2].Y = yArrow + (mLinkSize) * mDirection + yOffset;
                                g.FillPolygon(new SolidBrush(xColor), points);
                                continue;
                            }
                            mDirection = Srcrealindex < targetrealindex ? 1 : (-1);
                            if (Srcrealindex >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(xColor), mX, yPos1, mX, yPos1 + mRowHeight / 2 * mDirection);
                                yPos1 = yPos1 + mRowHeight / 2 * mDirection;
                                g.DrawLine(new Pen(xColor), reltaskX - mw2, yPos1, mX, yPos1);
                            }
                            g.DrawLine(new Pen(xColor), reltaskX - mw2, yPos1, reltaskX - mw2, yPos2 + mRowHeight / 2);
                            if (targetrealindex < 0 || yPos2 > totalClipHeight + mPoint.Y) continue;
                            g.DrawLine(new Pen(xColor), reltaskX - mw2, yPos2 + mRowHeight / 2,
                                   reltaskX, yPos2 + mRowHeight / 2);
                            mX = reltaskX;
                            yPos2 = yPos2 + mRowHeight / 2;
                            points[0].X = mX - mhH;
                            points[0].Y = yPos2 - mhW / 2;
                            points[1].X = mX - mhH;
                            points[1].Y = yPos2 + mhW / 2;
                            points[2].X = mX;
                            points[2].Y = yPos2;
                            g.FillPolygon(new SolidBrush(xColor), points);
                            continue;

                        //************ Start to Finish
                        case RelationEnum.START_FINISH:
                            // The first stub is drawn as a two-point polyline from the source
                            // start to mX.
                            yPos1 = yPos1 + mRowHeight / 2;
                            mX = startX - mw2;
                            Point[] mPoints = new Point[2];
                            if (Srcrealindex >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                mPoints[0] = new Point(startX, yPos1);
                                mPoints[1] = new Point(mX, yPos1);
                                g.DrawLines(new Pen(xColor), mPoints);
                                g.DrawLine(new Pen(xColor), mX, yPos1, mX,
                                           (Srcrealindex < targetrealindex
                                                ? yPos1 + mRowHeight / 2
                                                : yPos1 - mRowHeight / 2));
                                g.DrawLine(new Pen(xColor), mX,
                                           (Srcrealindex < targetrealindex
                                                ? yPos1 + mRowHeight / 2
                                                : yPos1 - mRowHeight / 2), reltaskFinishX + mw2,
                                           (Srcrealindex < targetrealindex
                                                ? yPos1 + mRowHeight / 2
                                                : yPos1 - mRowHeight / 2));
                            }
                            yPos1 = yPos1 + (Srcrealindex < targetrealindex
                                                 ? mRowHeight / 2
                                                 : (-1) * mRowHeight / 2);
                            mX = reltaskFinishX + mw2;
                            yPos2 = yPos2 + mRowHeight / 2;
                            g.DrawLine(new Pen(xColor), mX, yPos1, mX, yPos2);
                            if (targetrealindex >= 0 && yPos2 - mRowHeight / 2 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(xColor), mX, yPos2, mX - mw2, yPos2);
                                points[0].X = mX - mw2 + mh2;
                                points[0].Y = yPos2 - mhW / 2;
                                points[1].X = mX - mw2 + mh2;
                                points[1].Y = yPos2 + mhW / 2;
                                points[2].X = mX - mw2;
                                points[2].Y = yPos2;
                                g.FillPolygon(new SolidBrush(xColor), points);
                            }
                            break;

                        //*************** Start to Start
                        case RelationEnum.START_START:
                            yPos1 = yPos1 + mRowHeight / 2;
                            mX = (startX < reltaskX ? startX : reltaskX) - mw2;
                            if (Srcrealindex >= 0 && yPos1 <= totalClipHeight + mPoint.Y)
                            {
                                g.DrawLine(new Pen(xColor), startX, yPos1, mX, yPos1);
                            }
                            yPos2 = yPos2 + mRowHeight / 2;
                            g.DrawLine(new Pen(xColor), mX, yPos1, mX, yPos2);
                            if (targetrealindex < 0 || yPos2 - mRowHeight / 2 > totalClipHeight + mPoint.Y) continue;
                            g.DrawLine(new Pen(xColor), mX, yPos2, reltaskX, yPos2);
                            mX = reltaskX - mw2;
                            points[0].X = mX + mw2 - mh2;
                            points[0].Y = yPos2 - mhW / 2;
                            points[1].X = mX + mw2 - mh2;
                            points[1].Y = yPos2 + mhW / 2;
                            points[2].X = mX + mw2;
                            points[2].Y = yPos2;
                            g.FillPolygon(new SolidBrush(xColor), points);
                            break;

                        default:
                            break;
                    }


                }
            }
        }

        //***************************************************************************************************************
        private void DrawDrawings(System.Drawing.Graphics g, 
            System.Drawing.Point startPoint, System.Drawing.Size size, System.Drawing.Point Zoom, System.DateTime start, int startTask, int inFront)
        {
            // Draws the view's drawings whose ZOrder equals inFront, which Draw calls with 0
            // before the bars and 1 after them. With no drawings list nothing is drawn.
            if (mView.Drawings == null) return;

            float mUnitStep = GanttUnit.GetStep(mTimescale.BottomTier.Units, mTimescale.Size, mTimescale.BottomTier.Count, mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count, Zoom.X);

            foreach (Drawing mDrawing in mView.Drawings)
            {
                if (inFront != mDrawing.ZOrder) continue;

                // Timescale-attached drawings take x from their date. y is their stored vertical
                // position minus the height of the shown rows among the first startTask entries of
                // AllTasks.
                if (mDrawing.AttachedToTimescale)
                {
                    Point tmpPoint = new Point(0, 0);
                    tmpPoint.X = startPoint.X + (int)((mDrawing.Pos_Date_Tml.Ticks - start.Ticks) / 864000000000f * mUnitStep);

                    int yy2 = 0;
                    int index2 = -1;
                    foreach (Task mTask2 in AllTasks)
                    {
                        index2++;
                        if (index2 == startTask) break;
                        if (mCollapsed[index2].Level == 0)
                        {
                            int mRowHeight = Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight);

                            int PropertiesTextRowsCount = mView.BarRows;
                            for (int i = 0; i < mView.BarRows; i++)
                            {
                                PropertiesTextRowsCount = PropertiesTextRowsCount + mView.TextTop[i] + mView.TextBottom[i];
                            }
                            
                            int mRowsCount = 0;
                            if (mTask2.Styles.Contains(mView.Name))
                                mRowsCount = ((Format)mTask2.Styles[mView.Name]).Rows;
                            int RowsCount = (mRowsCount == 0) ? Math.Max(PropertiesTextRowsCount, mView.Table.RowHeight) : Math.Max(PropertiesTextRowsCount,mRowsCount);

                            // Example: a shown task with 4 rows of 20 at Zoom.Y 100 adds 80 to the
                            // height taken off.
                            yy2 = yy2 + RowsCount * mRowHeight * Zoom.Y / 100;


                        }
                    }
                    tmpPoint.Y = startPoint.Y + mDrawing.Pos_V_Tml - yy2;

                    mDrawing.Draw(g, tmpPoint, Zoom);
                }
                else
                {
                    // Task-attached drawings find their task in the file's TasksIDs table by the
                    // drawing's task id. A null result skips the drawing.
                    Task qTask = (Task)mFile.TasksIDs[mDrawing.Pos_ID_Task];

                    if (qTask != null)
                    {
                        Point tmpPoint = new Point(0, 0);

                        int mRowHeight = Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight) * Zoom.Y / 100;

                        tmpPoint.X = qTask.DrawOffset.X;
                        tmpPoint.Y = qTask.DrawOffset.Y;

                        // AttachmentPoint 1 anchors at the bar's DrawStart and any other value at
                        // DrawFinish. The drawing's own offsets and the start point are added
                        // after that.
                        if (mDrawing.AttachmentPoint == 1) tmpPoint.X = tmpPoint.X + qTask.DrawStart;
                        else tmpPoint.X = tmpPoint.X + qTask.DrawFinish;
                        tmpPoint.X = tmpPoint.X + mDrawing.Pos_H_Task + startPoint.X;
                        tmpPoint.Y = tmpPoint.Y + mDrawing.Pos_V_Task + startPoint.Y;

                        // A task whose stored bar geometry is all zero, as DrawTasks leaves tasks
                        // it did not reach, gets no attached drawing.
                        if (qTask.DrawFinish != 0 || qTask.DrawOffset.X != 0 || qTask.DrawOffset.Y != 0 || qTask.DrawStart != 0)
                        {
                            mDrawing.Draw(g, tmpPoint, Zoom);
                        }
                    }
                }
            }
        }


		//**********************************************************************************
		//**********************************************************************************
		//**********************************************************************************
        public int RealIndexForCollapsedWithIndexField(int index)
        {

            // Maps a shown-row index to the first AllTasks position whose Index equals it, or
            // returns -1. After Expand or Collapse, hidden rows carry the Index of the shown row
            // before them, so the first match is that shown row.
            int j = -1;
            foreach (Collaps c in mCollapsed)
            {
                j++;
                if (c.Index == index)
                {
                    return j;
                }
            }
            return -1;
        }

        //************************************************************
        public void NumberOfRowsForRowChanged(int RowRealIndex, int NewNumberOfRows)
        {
            // Stores a new row count for one task in this view's style and creates the style when
            // it is missing. RowRealIndex is an AllTasks position. A length mismatch or an
            // out-of-range index throws.
            if (AllTasks.Count != mCollapsed.Length)
            {
                throw new Exception("Gantt.NumberOfRowsForRowChanged: AllTasks.Count - mCollapsed.Length = " + (AllTasks.Count - mCollapsed.Length));
            }
            if (0 <= RowRealIndex && RowRealIndex < mCollapsed.Length)
            {
                Collaps mColapsed = mCollapsed[RowRealIndex];
                int index = RowRealIndex;
                if (0 <= index && index < AllTasks.Count)
                {

                    Task mTask = (Task)AllTasks[index];
                    if (mTask.Styles.Contains(ViewName))
                    {
                        Format mFrmt = (Format)mTask.Styles[mView.Name];
                        mFrmt.Rows = NewNumberOfRows;
                    }
                    else
                    {
                        Format mFrmt = new Format();
                        mFrmt.Rows = NewNumberOfRows;
                        // The new Format is stored under the view name with only Rows set, and the
                        // drawing walkers read its Rows on the next pass.
                        mTask.Styles[ViewName] = mFrmt;
                    }

                }
                else
                {
                    throw new Exception("Gantt.NumberOfRowsForRowChanged: index=" + index + "  mCollapsed.Length=" + mCollapsed.Length);
                }
            }
            else
            {
                throw new Exception("Gantt.NumberOfRowsForRowChanged: RowRealIndex=" + RowRealIndex + "  mCollapsed.Length=" + mCollapsed.Length);
            }
        }

        //***************************************************************************************************************
        public void Expand(int index, int count)
        {
            // Lowers by one level each of the count rows after the row at index + mDStart, then
            // renumbers Index from mDStart onward. Any exception, such as running past the array,
            // is swallowed, and the level changes made before it stay in place.
            try
            {
                for (int i = 1; i <= count; i++)
                {
                    mCollapsed[index + mDStart + i].Level--;
                }
                // Index numbering: yy rises at each shown row, and hidden rows share the preceding
                // shown row's number. Example: Levels [0,1,1,0] with mDStart 0 and Expand(0,2)
                // become [0,0,0,0] with Index 0,1,2,3.
                int yy = -1;
                for (int i = mDStart; i < mCollapsed.Length; i++)
                {
                    if (mCollapsed[i].Level == 0) yy++;
                    mCollapsed[i].Index = yy;
                }
                // mVisibleCount counts shown rows from mDStart on, so a hidden summary row stays
                // out of the count.
                mVisibleCount = yy + 1;
            }
            catch (Exception)
            {
            }
        }

        //***************************************************************************************************************
        public void Collapse(int index, int count)
        {
            try
            {
                // Each of the count rows after the row gains a level, so nested collapses stack
                // and a row shows again only when every level is taken off. Example: Levels
                // [0,0,0] with Collapse(0,2) become [0,1,1] with Index 0,0,0 and mVisibleCount 1.
                for (int i = 1; i <= count; i++)
                {
                    mCollapsed[index + mDStart + i].Level++;
                }
                int yy = -1;
                for (int i = mDStart; i < mCollapsed.Length; i++)
                {
                    if (mCollapsed[i].Level == 0) yy++;
                    mCollapsed[i].Index = yy;
                }
                mVisibleCount = yy + 1;
            }
            catch (Exception)
            {
            }
        }
		#region structures
		/// <summary>
		/// A value type. Code changes a row's state in place through mCollapsed[i], and a copy
		/// taken into a local does not write back to the array.
		/// </summary>
		public struct Collaps
		{
			public int Level;
			public int Index;
		}
		#endregion

	    //************************ Dispose **********************
        public void Dispose()
        {
            // Only the row-visibility array is cleared, and the other fields keep their
            // references.
            mCollapsed = null;
        }
        //*********** End Dispose *************
	}

}
