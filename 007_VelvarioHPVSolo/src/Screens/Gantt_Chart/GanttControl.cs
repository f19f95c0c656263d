/*
 * Hosts a Gantt chart in a WinForms user control made of a header panel drawn by DrawHeader, a
 * task panel drawn by DrawBackground and a Gantt, and a horizontal scroll bar. Init binds a
 * project file and view, picks the upper or lower timescale, aligns the project start and finish
 * to bottom-tier units and builds the drawers. With no file it shows a three-month default range
 * and no gantt. The Date field is the shared scroll position: scrolling, zooming and the timescale
 * dialogs recompute it and then pass it through SetDate to the gantt's background, the header
 * drawer and the task panel drawer before invalidating. Row highlighting goes through the
 * ScreenControl ancestors, and the linked grid's focus gates the mouse handling.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.HPV_Solo.Utils.MenuImageLib;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens.Common;
using System.Drawing.Printing;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	/// <summary>
	/// Container for the Gantt header and graph panels
	/// </summary>
	public class GanttControl : System.Windows.Forms.UserControl, IDisposable
	{
		/// <summary>
		/// The owning screen. Its IsLower flag selects the lower view's timescale in Init and
		/// blocks the timescale dialog in ShowTimescale.
		/// </summary>
		private ScreenControl Screen;

		/// <summary>
		/// Read from the gantt, and 0 until a file has been loaded and a gantt exists.
		/// </summary>
		public int vScroll 
		{ 
			get
			{
				if (gantt == null) return 0;
				return gantt.vScroll;
			}
		}

        /// <summary>
        /// Setting this only swaps the stored file; the header, range and gantt stay as the last
        /// Init call built them.
        /// </summary>
        public MPPFile File { get { return mFile; } set { mFile = value; } }

		public Gantt gantt;
		/// <summary>
		/// Grid whose focus gates the mouse-move and mouse-leave handlers here; Init copies it into
		/// the gantt, so assign it before calling Init with a file.
		/// </summary>
		public GridControl linkedGrid;

		/// <summary>
		/// Setting records the previous row in gantt.HighlightOld and sets OnlyDrawHighlight before
		/// invalidating the task panel; the value is stored even while there is no gantt.
		/// </summary>
		public int Highlight 
		{ 
			set
			{
				_Highlight = value;
				if (gantt != null) 
				{
					gantt.HighlightOld = gantt.Highlight;
					gantt.Highlight = _Highlight;
					gantt.OnlyDrawHighlight = true;
				}

				if (panelTasks != null)
				{
					panelTasks.Invalidate();
				}
			}
		
			get
			{
				return _Highlight;
			}
		}

		/// <summary>
		/// Current scroll date; every scroll and zoom path recomputes it and hands it to
		/// gantt.mDate and to each drawer through SetDate.
		/// </summary>
		private DateTime Date;
		/// <summary>
		/// Project start and finish aligned to bottom-tier units; SetHorizontal sizes the scroll
		/// bar from the number of steps between them.
		/// </summary>
		private DateTime mStart;
		private DateTime mFinish;

		public int ZoomX = 100;

		private DrawHeader mHeader;
		private DrawBackground mBackground;

		/// <summary>
		/// When false, Expand and Collapse update the counts without repainting, so a caller can
		/// batch several changes and invalidate once.
		/// </summary>
		public Boolean AllowExpandCollapseInvalidate = true;

		private MPPFile mFile;
		private ViewData mView;

		public Timescale mTimescale;

		private System.Collections.ArrayList mCalendars;

		private Int32 mProjectCalendar;

		private MenuImage NiceMenuImage;

		public HScrollBar hScrollBar;

		private System.Windows.Forms.ToolTip toolTipHeader;

		/// <summary>
		/// -1 means no highlighted row.
		/// </summary>
		private int _Highlight = -1;

		private ContextMenu GanttContextMenu;
		private MenuItem menuContextLayout;
		private MenuItem menuContextGridlines;
		private MenuItem menuContextNonworking;
		private MenuItem menuSeparator;
		private MenuItem menuContextSplit;

		public System.Collections.ArrayList AllTasks;

		/// <summary>
		/// (-1, -1) means no header tooltip is shown; see Tip.
		/// </summary>
		private Point mTip = new Point(-1, -1);

		public PanelDB panelHeader;
		public PanelDB panelTasks;

		/// <summary>
		/// Cached row count; assigning VisibleCount calls SetVertical only when the number changes.
		/// </summary>
		private int mVisibleCount;
		private int mVisibleNow;

		#region Dispose and Init
		/// <summary>
		/// InitializeComponent must run first, because Init(null, null) already uses the panels and
		/// the scroll bar it creates.
		/// </summary>
		public GanttControl(ScreenControl _Screen)
		{
			Screen = _Screen;
			InitializeComponent();
			Init(null, null);

			NiceMenuImage = new MenuImage(this.components);
			NiceMenuImage.SetMenuImage(this.menuContextGridlines, null);
			NiceMenuImage.SetMenuImage(this.menuContextLayout, null);
			NiceMenuImage.SetMenuImage(this.menuContextNonworking, null);
			NiceMenuImage.SetMenuImage(this.menuContextSplit, null);
			NiceMenuImage.SetMenuImage(this.menuSeparator, null);

			SetLanguage(false);
		}

		/// <summary>
		/// A null file gets an empty task list. A non-null file takes View.AllTasks, so View must
		/// then be non-null.
		/// </summary>
		public void Init(MPPFile mppFile, ViewData View)
		{
			if (mppFile == null)
			{
				Init(mppFile, View, new System.Collections.ArrayList());
			}
			else
			{
				Init(mppFile, View, View.AllTasks);
			}
		}

		/// <summary>
		/// Both branches end by sizing the scroll bar, rebuilding the header drawer and binding the
		/// drawers and the gantt to the panels.
		/// </summary>
		public void Init(MPPFile mppFile, ViewData View, System.Collections.ArrayList AllTasks)
		{
			mFile = mppFile;
			mView = View;
			this.AllTasks = AllTasks;
			DateTime start;
			DateTime finish;
			MPPDatePattern DatePattern;

			if (mFile == null)
			{
				// With no file there is no gantt: a default timescale shows three months from the
				// aligned start of today's unit.
				mTimescale = new Timescale();
				start = DateTime.Today;
				finish = DateTime.Today;
				mStart = GanttUnit.SetStartCount(start, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, 1);
				mFinish = mStart.AddMonths(3);
				Date = mStart;
				mCalendars = new System.Collections.ArrayList();

				gantt = null;
			
				// without the main window (the web's print) the file's pattern comes with Init(file)
				DatePattern = Global.app != null ? new MPPDatePattern(Global.app.Lang) : null;

				// mBackground is built only here, so a later Init with a file keeps the background
				// made by the constructor's file-less call.
				mBackground = new DrawBackground(View, mTimescale, Date, start, finish, DatePattern, panelTasks, -1);
			}
			else
			{
				start = mFile.ProjectHeader.StartDate;
				finish = mFile.ProjectHeader.FinishDate;

				// The labels of the file's timescale; the readers leave the file without its date
				// pattern, so it is made on first use.
				if (mFile.DatePattern == null)
					mFile.DatePattern = new MPPDatePattern(mFile.Lang);
				DatePattern = mFile.DatePattern;

				// The lower pane of a split window draws with the view's separate lower timescale.
				if (Screen.IsLower)
                {
                    mTimescale = mView.LowerTimescale;
                }
                else
                {
                    mTimescale = mView.Timescale;
                }

                // When Show is 1 the bottom tier is taken from the middle tier before any unit
                // arithmetic, so the range and the scroll steps follow the middle tier.
                if (mTimescale.Show == 1)
                {
                    mTimescale.BottomTier = mTimescale.MiddleTier;
                }

                // The finish is counted in steps of BottomTier.Count units from the aligned start;
                // Date begins at that start, so the scroll bar sits at value 0.
                mStart = GanttUnit.SetStartCount(start, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
                mFinish = GanttUnit.SetFinishCount(mStart, mFile.ProjectHeader.FinishDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);

				Date = mStart;
				mCalendars = mFile.BaseCalendars;

				mProjectCalendar = mFile.GetProjectCalendar().UniqueID;

				// The gantt gets the same start and date, so its bars line up with the header's
				// first unit.
				gantt = new Gantt(mFile, mView, panelTasks, AllTasks, Screen);

                gantt.mStart = Date;
                gantt.mDate = Date;
                gantt.mDrawBack.SetDate(Date);

				gantt.linkedGrid = this.linkedGrid;

				// Requires this control to sit two levels below a ScreenControl; a missing
				// grandparent throws here.
				gantt.mDrawBack.parentIsLowerView = ((ScreenControl)Parent.Parent).IsLower;
				// Rows that fit the task panel at the larger of the minimum row height and the bar
				// height, e.g. 279 pixels / max(18, 12) gives 15.
				mVisibleNow = panelTasks.Size.Height / System.Math.Max(mView.MinRowHeight, mView.GLayout.BarHeight);

				this.VisibleCount = gantt.mVisibleCount;
			}

			SetHorizontal();

			// The header drawer is rebuilt on every Init with the current timescale, range and
			// date pattern.
			mHeader = new DrawHeader(View, mTimescale, Date, start, finish, DatePattern, panelHeader, -1);

			panelHeader.mDraw = mHeader;
			panelTasks.mDraw = mBackground;
			panelTasks.mGantt = gantt;
		}

		/// <summary>
		/// Disposes the designer components; the gantt is released only by the explicit
		/// IDisposable.Dispose further down.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.GanttContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuContextGridlines = new System.Windows.Forms.MenuItem();
			this.menuContextLayout = new System.Windows.Forms.MenuItem();
			this.menuContextNonworking = new System.Windows.Forms.MenuItem();
			this.menuContextSplit = new System.Windows.Forms.MenuItem();
			this.toolTipHeader = new System.Windows.Forms.ToolTip(this.components);
			this.menuSeparator = new System.Windows.Forms.MenuItem();

			this.panelTasks = new PanelDB();
			this.panelHeader = new PanelDB();

			this.SuspendLayout();
			// 
			// hScrollBar
			// 
			this.hScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar.Location = new System.Drawing.Point(0, 313);
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(320, 16);
			this.hScrollBar.TabIndex = 2;
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			// 
			// GanttContextMenu
			// 
			this.GanttContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuContextGridlines,
																							  this.menuContextLayout,
																							  this.menuContextNonworking,
																							  this.menuSeparator,
																							  this.menuContextSplit});
			this.GanttContextMenu.Popup += new System.EventHandler(this.GanttContextMenu_Popup);
			// 
			// menuContextGridlines
			// 
			this.menuContextGridlines.Index = 0;
			this.menuContextGridlines.Text = "Gridlines...";
			this.menuContextGridlines.Click += new System.EventHandler(this.menuContextGridlines_Click);
			// 
			// menuContextLayout
			// 
			this.menuContextLayout.Index = 1;
			this.menuContextLayout.Text = "Layout...";
			this.menuContextLayout.Click += new System.EventHandler(this.menuContextLayout_Click);
			// 
			// menuContextNonworking
			// 
			this.menuContextNonworking.Index = 2;
			this.menuContextNonworking.Text = "&Nonworking Time...";
			this.menuContextNonworking.Click += new System.EventHandler(this.menuContextNonworking_Click);
			// 
			// menuContextSplit
			// 
			this.menuContextSplit.Index = 4;
			this.menuContextSplit.Text = "&Split";
			this.menuContextSplit.Click += new System.EventHandler(this.menuSplit_Click);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Index = 3;
			this.menuSeparator.Text = "-";

			// 
			// panelTasks
			// 
			this.panelTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTasks.ContextMenu = this.GanttContextMenu;
			this.panelTasks.Location = new System.Drawing.Point(0, 34);
			this.panelTasks.Name = "panelTasks";
			this.panelTasks.Size = new System.Drawing.Size(320, 279);
			this.panelTasks.TabIndex = 4;
			this.panelTasks.DoubleClick += new System.EventHandler(this.panelTasks_DoubleClick);
			this.panelTasks.MouseLeave += new System.EventHandler(this.panelTasks_MouseLeave);
			this.panelTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTasks_MouseDown);
			this.panelTasks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTasks_MouseMove);
			this.panelTasks.MouseEnter += new System.EventHandler(this.panelTasks_MouseEnter);
			// 
			// panelHeader
			// 
			this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(320, 34);
			this.panelHeader.TabIndex = 3;
			this.panelHeader.DoubleClick += new System.EventHandler(this.panelHeader_DoubleClick);
			this.panelHeader.MouseLeave += new System.EventHandler(this.panelHeader_MouseLeave);
			this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
			this.panelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseMove);
			// 
			// GanttControl
			// 
			this.Controls.Add(this.panelTasks);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.hScrollBar);
			this.Name = "GanttControl";
			this.Size = new System.Drawing.Size(320, 329);
			this.Resize += new System.EventHandler(this.GanttControl_Resize);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Opens the timescale dialog on tab index 2.
		/// </summary>
		private void panelHeader_DoubleClick(Object sender, System.EventArgs e)
		{
			ShowTimescale(2);
		}

		/// <summary>
		/// Hit-tests the double-click against each task bar and opens the task information dialog
		/// for the first bar it hits.
		/// </summary>
		private void panelTasks_DoubleClick(Object sender, System.EventArgs e)
		{
			if (mFile != null)
			{
				Point mouse;
				Point mStart = new Point(0, 0);

				// The mouse position is in this control's coordinates, so the header height is
				// added to the origin to match task offsets, which are measured inside the task
				// panel.
				mouse = this.PointToClient(System.Windows.Forms.Control.MousePosition);

				mStart.Y += this.panelHeader.Height;


				// Row advances for every task in the active view's list and indexes
				// gantt.mCollapsed in the same order. A task matches only when that entry's Level
				// is 0, the point lies inside its drawn rectangle and the task is not null.
				Int32 Row = -1;
				foreach (Task task in Global.app.activeView.View.AllTasks)
				{
					Row = Row + 1;

					if (gantt.mCollapsed[Row].Level == 0 && 
						mouse.X >= mStart.X + task.DrawStart + task.DrawOffset.X &&
						mouse.X <= mStart.X + task.DrawFinish + task.DrawOffset.X &&
						mouse.Y >= mStart.Y + task.DrawOffset.Y &&
						mouse.Y <= mStart.Y + task.DrawHeight + task.DrawOffset.Y &&
						task.IsNull == false)
					{
						Forms.TaskInfo TI = new Velvario.HPV_Solo.Forms.TaskInfo(task);
						TI.ShowDialog();
						TI.Dispose();

						// Stopping at the first hit means overlapping bars open only one dialog.
						break;
					}
				}
			}
		}
		#endregion

		#region Mouse Functions
		/// <summary>
		/// Both panels redraw on any resize, so the header units and the bars follow the new width.
		/// </summary>
		private void GanttControl_Resize(object sender, System.EventArgs e)
		{
			panelHeader.Invalidate();
			panelTasks.Invalidate();
		}

		/// <summary>
		/// Forwarded only once a gantt exists; otherwise ignored.
		/// </summary>
		public void NumberOfRowsForRowChanged(int RowRealIndex, int NewNumberOfRows)
		{
			if (gantt != null)
			{
				gantt.NumberOfRowsForRowChanged(RowRealIndex, NewNumberOfRows);
			}
		}

		/// <summary>
		/// Expand and Collapse refresh VisibleCount from the gantt after the change.
		/// </summary>
		public void Expand(Int32 index, Int32 count)
		{
			if (gantt != null) 
			{
				gantt.Expand(index, count);
				this.VisibleCount = gantt.mVisibleCount;

				if (AllowExpandCollapseInvalidate) panelTasks.Invalidate();
			}
		}
	
		public void Collapse(Int32 index, Int32 count)
		{
			if (gantt != null) 
			{
				gantt.Collapse(index, count);
				this.VisibleCount = gantt.mVisibleCount;

				if (AllowExpandCollapseInvalidate) panelTasks.Invalidate();
			}
		}

		private int VisibleCount
		{
			get 
			{
				return mVisibleCount;
			}
			set
			{
				if (mVisibleCount != value)
				{
					mVisibleCount = value;
				
					SetVertical();
				}
			}
		}

		public void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
		}

		/// <summary>
		/// Invalidate followed by Update repaints the task panel at once instead of waiting for the
		/// next paint message.
		/// </summary>
		public void ScrollVTo(Int32 index)
		{
			if (gantt == null) return;

            gantt.vScroll = index;

            panelTasks.Invalidate();
            panelTasks.Update();
		}

		private void SetVertical()
		{
		}
		#endregion

		#region HorizontalScroll
		/// <summary>
		/// In a split window the same value goes to the upper view, so both timescales stay
		/// aligned.
		/// </summary>
		private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			ScrollHTo(e.NewValue);

			if (Global.app.IsWindowSplit)
			{
				Global.app.upperView.ScrollTimescaleTo(e.NewValue);
			}
		}

		/// <summary>
		/// ScrollLeft and ScrollRight move one scroll step; at either end ScrollHTo ignores the
		/// request.
		/// </summary>
		public void ScrollLeft()
		{
			ScrollHTo(hScrollBar.Value -1);
		}
		public void ScrollRight()
		{
			ScrollHTo(hScrollBar.Value +1);
		}
		/// <summary>
		/// Moves the timescale to scroll value NewValue by shifting Date, then passes the new Date
		/// to the gantt and to both panel drawers.
		/// </summary>
		public void ScrollHTo(int NewValue)
		{
			// Maximum - LargeChange + 1 is the highest value a user can reach on a WinForms scroll
			// bar; values outside the range are dropped without any change.
			if (NewValue < hScrollBar.Minimum || NewValue > hScrollBar.Maximum - hScrollBar.LargeChange + 1)
				return;

			// The difference must be taken before hScrollBar.Value changes. Each step is
			// BottomTier.Count units, e.g. moving from 3 to 5 with Count 2 adds 4 units.
			int Value = (NewValue - hScrollBar.Value) * mTimescale.BottomTier.Count;

			Date = GanttUnit.AddUnit(Date, mTimescale.BottomTier.Units, Value);
			hScrollBar.Value = NewValue;
			if (gantt != null)
			{
				gantt.mDate = this.Date;
				gantt.mDrawBack.SetDate(Date);
			}
			if (panelHeader.mDraw != null)
			{
				panelHeader.mDraw.SetDate(Date);
				panelHeader.Invalidate();
			}
			if (panelTasks.mDraw != null)
			{
				panelTasks.mDraw.SetDate(Date);
				panelTasks.Invalidate();
			}
		}

		/// <summary>
		/// Sizes the scroll bar so that value 0 is the aligned project start, with five steps
		/// before it.
		/// </summary>
		public void SetHorizontal()
		{
			
			hScrollBar.Minimum = -5; // Small one for rest to complete values values
			// And 9 more after
			
			hScrollBar.Value = 0;
			// Value is reset to 0 first so it stays inside both the old and the new range while
			// Maximum changes. With 30 steps from mStart to mFinish, Maximum is -5 + 30 + 19 = 44,
			// so with the default LargeChange of 10 the highest reachable value is 35.
			hScrollBar.Maximum = hScrollBar.Minimum 
				+ GanttUnit.UnitsDifCount(mStart, mFinish, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count) 
				+ 9 + 10;
			// Puts the bar where Date lies, counted in steps from mStart; a Date outside the range
			// makes the scroll bar throw ArgumentOutOfRangeException.
			hScrollBar.Value = GanttUnit.UnitsDifCount(mStart, Date, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
		}
		#endregion

		#region MouseScroll
		protected override void OnMouseWheel(MouseEventArgs e)
		{
		}
		#endregion 

		#region Highlighted Mouse
		private void panelTasks_MouseEnter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Focusing the grid is what lets the move and leave handlers below do any work.
		/// </summary>
		private void panelTasks_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			linkedGrid.Focus();
		}

		/// <summary>
		/// Sends the pointer's Y, moved into this control's coordinates by adding the header
		/// height, to every ScreenControl ancestor and not only the nearest.
		/// </summary>
		private void panelTasks_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!linkedGrid.Focused) return;
			

			if (gantt == null)
				return;
			
			for (Control ctrl = this.Parent; ctrl != null; ctrl = ctrl.Parent)
			{
				if (ctrl is ScreenControl)
				{
					((ScreenControl)ctrl).RaiseHighlightMousePositionChanged(this, e.Y + this.panelHeader.Height);
				}
			}
		}

		/// <summary>
		/// Takes the row chosen from a forwarded position and assigns Highlight only when it
		/// changes; Update then paints any pending invalidation right away.
		/// </summary>
		public void HighlightEventHandler (object sender, HighlightEventArgs e)
		{
            
			if (gantt == null)
				return;

		    int NewHighLite = e.HighlightedRow;

		    if (NewHighLite != Highlight)
		    {
		        Highlight = NewHighLite;
		    }
			
		    this.Update();
		}

		private void panelTasks_MouseLeave(object sender, System.EventArgs e)
		{
			if (!linkedGrid.Focused) return;
			SetHighlight(-1);
		}

		private void panelHeader_MouseDown(object sender, System.EventArgs e)
		{
			if (!linkedGrid.Focused)
			{
				linkedGrid.Focus();
			}
		}

		/// <summary>
		/// Sets the row on every ScreenControl ancestor; -1 clears the highlight.
		/// </summary>
		private void SetHighlight(int _NewHighlite)
		{
			for (Control ctrl = this.Parent; ctrl != null; ctrl = ctrl.Parent)
			{
				if (ctrl is ScreenControl)
				{
					((ScreenControl)ctrl).HightlightRow = _NewHighlite;
				}
			}
		}
		#endregion

		#region ScrollHTo
		/// <summary>
		/// Sets Date ahead of mDate: one unit earlier for unit values of 5 and above, four units
		/// earlier below that, then aligned to a unit start.
		/// </summary>
		public void ScrollHTo(DateTime mDate)
		{
			if ((int)mTimescale.BottomTier.Units >= 5)
			{
				this.Date = GanttUnit.AddUnit(mDate, mTimescale.BottomTier.Units, -1);
			}
			else
			{
				this.Date = GanttUnit.AddUnit(mDate, mTimescale.BottomTier.Units, -4);
			}

			// Needs a loaded file for the project's week start day.
			this.Date = GanttUnit.SetStart(this.Date, mTimescale.BottomTier.Units, 0, mFile.ProjectHeader.WeekStartDay);
			
			if (gantt != null)
			{
				gantt.mDate = this.Date;
				gantt.mDrawBack.SetDate(Date);
			}
			if (this.panelHeader.mDraw != null)
			{
				panelHeader.mDraw.SetDate(Date);
				panelHeader.Invalidate();
			}
			if (this.panelTasks.mDraw != null)
			{
				panelTasks.mDraw.SetDate(Date);
				panelTasks.Invalidate();
			}

			// SetHorizontal places the bar from the new Date; a Date outside the scrollable range
			// makes setting Value throw.
			this.SetHorizontal();
		}
		#endregion

		#region right-click
		/// <summary>
		/// Does nothing in the lower pane or when the application disallows the dialog. After OK it
		/// rebuilds the range and the scroll bar, then updates the lower timescale through
		/// Screen.SetLowerTimescale.
		/// </summary>
		public void ShowTimescale(byte mTabToStart)
		{
			if (this.Screen.IsLower) return;

			if (!Global.app.CanShowTimescaleDialog)
				return;

			if (mFile != null)
			{
				TimescaleDialog tsd = new TimescaleDialog(mView, mTimescale, mCalendars, mProjectCalendar,
					Date, mFile.ProjectHeader.StartDate, mFile.ProjectHeader.FinishDate, mFile.DatePattern, mTabToStart);

				if (tsd.ShowDialog() == DialogResult.OK)
				{
					RedrawWindowToAccommodateTimescaleChanges();
                    Screen.SetLowerTimescale(true);
				}
			}
		}

		/// <summary>
		/// Recomputes the range in the current bottom-tier units and resets to the start, then
		/// reapplies the old scroll value as a count of the new steps, e.g. 12 means twelve steps
		/// from the new start. If that value no longer fits, ScrollHTo ignores it and the view
		/// stays at the start.
		/// </summary>
		public void RedrawWindowToAccommodateTimescaleChanges()
		{
			int OldHScroll = hScrollBar.Value;

			mStart = GanttUnit.SetStartCount(
                mFile.ProjectHeader.StartDate,
                mTimescale.BottomTier.Units, 
                mTimescale.BottomYearStartMonth, 
                mTimescale.WeekStart, 
                mTimescale.BottomTier.Count);
            
			mFinish = GanttUnit.SetFinishCount(
                mStart,
                mFile.ProjectHeader.FinishDate, 
                mTimescale.BottomTier.Units, 
                mTimescale.BottomYearStartMonth, 
                mTimescale.WeekStart, 
                mTimescale.BottomTier.Count);
			
            Date = mStart;
			gantt.mDate = Date;
			
            gantt.mDrawBack.SetDate(Date);
			panelHeader.mDraw.SetDate(Date);
			SetHorizontal();
			panelHeader.Invalidate();
			panelTasks.Invalidate();
			ScrollHTo(OldHScroll);
		}
		#endregion

		#region Layout
		/// <summary>
		/// The layout and gridlines dialogs are shown only when a file is loaded and are given the
		/// view.
		/// </summary>
		public void ShowLayout()
		{
			if (mFile == null) return;

            Layout l = new Layout(mView);
            l.ShowDialog();
		}


		private void menuContextLayout_Click(object sender, System.EventArgs e)
		{
			ShowLayout();
		}

		public void ShowGridlines()
		{
			if (mFile == null)
			{
				return;
			}

			GridlinesForm gf = new GridlinesForm(mView);

			gf.ShowDialog();
		}

		private void menuContextGridlines_Click(object sender, System.EventArgs e)
		{
			ShowGridlines();
		}

		private void menuContextNonworking_Click(object sender, System.EventArgs e)
		{
			ShowTimescale(4);
		}
		#endregion

		/// <summary>
		/// Updates the header tooltip point as the pointer moves; Tip ignores repeated points.
		/// </summary>
		private void panelHeader_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!linkedGrid.Focused) return;
			Tip = panelHeader.mDraw.GetTipPoint(e.X, e.Y);
		}

		private void panelHeader_MouseLeave(object sender, System.EventArgs e)
		{
			if (!linkedGrid.Focused) return;
			Tip = new Point(-1, -1);
		}

		/// <summary>
		/// Writes the tooltip only when the point changes; a point with X or Y equal to -1 removes
		/// all tooltips.
		/// </summary>
		private Point Tip
		{
			set
			{
				if (mTip.X != value.X || mTip.Y != value.Y)
				{
					mTip = value;

					if (mTip.X != -1 && mTip.Y != -1)
					{
						toolTipHeader.SetToolTip(panelHeader, panelHeader.mDraw.GetTipText(mTip));
					}
					else
					{
						toolTipHeader.RemoveAll();
					}
				}
			}
		}

		/// <summary>
		/// Steps the middle tier down first unless it already equals the bottom tier, then steps
		/// the bottom tier down unless it is at 0, and resets both labels to their defaults. For
		/// example, middle 4 and bottom 3 become 3 and 2, and middle 3 and bottom 3 also become 3
		/// and 2.
		/// </summary>
		public void ZoomIn()
		{
			if (mFile == null || gantt == null) return;

			if (mTimescale.MiddleTier.Units != mTimescale.BottomTier.Units)
			{
				mTimescale.MiddleTier.Units--;
				mTimescale.MiddleTier.Label = mFile.DatePattern.GetTimescaleDefaultID(2, mTimescale.MiddleTier.Units);
			}
			if (mTimescale.BottomTier.Units != 0)
			{
				mTimescale.BottomTier.Units--;
				mTimescale.BottomTier.Label = mFile.DatePattern.GetTimescaleDefaultID(1, mTimescale.BottomTier.Units);
			}

			// If GanttUnit.Compare rejects the pair of tiers, the bottom count is copied from the
			// middle tier.
			if (!GanttUnit.Compare(mTimescale.BottomTier.Units, mTimescale.BottomTier.Count, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count))
			{
				mTimescale.BottomTier.Count = mTimescale.MiddleTier.Count;
			}

			mStart = GanttUnit.SetStartCount(mFile.ProjectHeader.StartDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
			mFinish = GanttUnit.SetFinishCount(mStart, mFile.ProjectHeader.FinishDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
				
			// The range is recomputed for the new units and the view goes back to its start; the
			// previous scroll position is not kept.
			Date = mStart;
			gantt.mDate = Date;
			gantt.mDrawBack.SetDate(Date);
			panelHeader.mDraw.SetDate(Date);
			SetHorizontal();
			panelHeader.Invalidate();
			panelTasks.Invalidate();
		}

		/// <summary>
		/// Mirrors ZoomIn: the bottom tier steps up first unless it equals the middle tier, then
		/// the middle tier steps up unless it is at 8.
		/// </summary>
		public void ZoomOut()
		{
			if (mFile == null || gantt == null) return;

			if (mTimescale.BottomTier.Units != mTimescale.MiddleTier.Units)
			{
				mTimescale.BottomTier.Units++;
				mTimescale.BottomTier.Label = mFile.DatePattern.GetTimescaleDefaultID(1, mTimescale.BottomTier.Units);
			}
			if (mTimescale.MiddleTier.Units != (UnitsTypes)(8))
			{
				mTimescale.MiddleTier.Units++;
				mTimescale.MiddleTier.Label = mFile.DatePattern.GetTimescaleDefaultID(2, mTimescale.MiddleTier.Units);
			}

			if (!GanttUnit.Compare(mTimescale.BottomTier.Units, mTimescale.BottomTier.Count, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count))
			{
				mTimescale.BottomTier.Count = mTimescale.MiddleTier.Count;
			}

			mStart = GanttUnit.SetStartCount(mFile.ProjectHeader.StartDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
			mFinish = GanttUnit.SetFinishCount(mStart, mFile.ProjectHeader.FinishDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
				
			Date = mStart;
			gantt.mDate = Date;
			gantt.mDrawBack.SetDate(Date);
			panelHeader.mDraw.SetDate(Date);
			SetHorizontal();
			panelHeader.Invalidate();
			panelTasks.Invalidate();
		}

		/// <summary>
		/// Zooming in is offered while the middle tier is not at 0, and zooming out (below) while
		/// the bottom tier is not at 8.
		/// </summary>
		public Boolean ZoomInState()
		{
			return mTimescale.MiddleTier.Units != 0;
		}

		public Boolean ZoomOutState()
		{
			return mTimescale.BottomTier.Units != (UnitsTypes)(8);
		}

		/// <summary>
		/// Acts only when the header is wider than 100 pixels and needs a loaded file. After OK the
		/// range is recomputed and Date moves TheForm.unitsOffset bottom units from the start.
		/// </summary>
		public void Zoom(System.Collections.ArrayList mSelectedItems)
		{
			Size headerArea;
			ZoomGantt TheForm;

			headerArea = panelHeader.ClientSize;
			if (headerArea.Width > 100)
			{
				TheForm = new ZoomGantt(mTimescale, mFile.DatePattern, mSelectedItems,
					mFile.ProjectHeader.StartDate, mFile.ProjectHeader.FinishDate,
					panelHeader.ClientSize.Width, false);

				if (TheForm.ShowDialog() == DialogResult.OK)
				{
					mStart = GanttUnit.SetStartCount(mFile.ProjectHeader.StartDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
					mFinish = GanttUnit.SetFinishCount(mStart, mFile.ProjectHeader.FinishDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
					Date = mStart;
					Date = GanttUnit.AddUnit(Date, mTimescale.BottomTier.Units, TheForm.unitsOffset);
					gantt.mDate = Date;
					gantt.mDrawBack.SetDate(Date);
					panelHeader.mDraw.SetDate(Date);
					SetHorizontal();
					panelHeader.Invalidate();
					panelTasks.Invalidate();


                    Screen.SetLowerTimescale(true);
				}
			}
		}

        /// <summary>
        /// Returns false without drawing when no file has been loaded.
        /// </summary>
        public Boolean Print(Graphics g, Point startPoint, int startTask, int tasksCount, int pWidth, int pHeight, DateTime DateFrom, DateTime DateTo, Point Zoom, int HeaderHeight100Percent)
		{
			Boolean Result = false;

			if (gantt != null) 
			{
				Result = gantt.Print(g, startPoint, startTask, tasksCount, pWidth, pHeight, DateFrom, DateTo, Zoom, HeaderHeight100Percent);
			}

			return Result;
		}

		/// <summary>
		/// Call before a print run to reset the gantt's previous-line marker to -1.
		/// </summary>
		public void SetPrintStart()
		{
			if (gantt != null) 
			{
				gantt.mPrevLine = -1;
			}
		}

		/// <summary>
		/// The parameters hide the date fields and hold task indices; without a range the whole
		/// view, 0 to AllTasks.Count, is printed.
		/// </summary>
		public void SetPrintRange(Boolean mRange, Int32 mStart, Int32 mFinish)
		{
			if (gantt != null) 
			{
				if (mRange)
				{
					gantt.mPrintStartTask = mStart;
					gantt.mPrintFinishTask = mFinish;
				}
				else
				{
					gantt.mPrintStartTask = 0;
					gantt.mPrintFinishTask = mView.AllTasks.Count;
				}
			}		
		}

		/// <summary>
		/// Returns the largest zoom from 100 down to 10 at which the pages together hold more units
		/// than the range spans.
		/// </summary>
		public int ZoomFit(DateTime mStart, DateTime mFinish, int mFirstWidth, int mOthersWidth, int mPages)
		{
			DateTime start;
			DateTime finish;
			int mCountDif;
			int mUnitSize;
			int mCountPages;
			int mCountOPages;

			// Both bounds at DateTime.MinValue mean no range was given: the project range is used,
			// widened by one bottom-tier step at each end.
			if (mStart.Ticks == DateTime.MinValue.Ticks 
				&& mFinish.Ticks == DateTime.MinValue.Ticks)
			{
				start = GanttUnit.SetStartCount(this.mFile.ProjectHeader.StartDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
				finish = GanttUnit.SetFinishCount(start, mFile.ProjectHeader.FinishDate, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);

				// Add one unit at each end
				start = GanttUnit.AddUnit(start, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count * -1);
				finish = GanttUnit.AddUnit(finish , mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
			}
			else
			{
				start = GanttUnit.SetStartCount(mStart, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
				finish = GanttUnit.SetFinishCount(start, mFinish, mTimescale.BottomTier.Units, mTimescale.BottomYearStartMonth, mTimescale.WeekStart, mTimescale.BottomTier.Count);
			}
			mCountDif = GanttUnit.UnitsDifCount(start, finish, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
			// E.g. a first page of 800 and other pages of 900 pixels, 2 pages and a unit size of
			// 40 give 20 + 22 = 42 units, which fits a range of 40 units (42 > 41) but not one of
			// 41.
			for (int Zoom = 100; Zoom >= 10; Zoom--)
			{
				mUnitSize = GanttUnit.GetUnitSize(mTimescale, mFile.DatePattern, Zoom);
				mCountPages = mFirstWidth / mUnitSize;
				mCountOPages = mOthersWidth / mUnitSize;
				if (mCountPages + (mPages - 1) * mCountOPages > mCountDif + 1)
				{
					return Zoom;
				}
			}
			// No zoom in the range fits, so the smallest is returned.
			return 10;
		}
		#region IDisposable Members

		/// <summary>
		/// Calls through an IDisposable reference reach this method and dispose the gantt. Calling
		/// Dispose() on the control itself runs Dispose(bool) and disposes the components instead.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (gantt != null) gantt.Dispose();
		}

		#endregion

		/// <summary>
		/// Menu texts come from the language dictionary unless the language is English and ByPass
		/// is false; the nonworking item gets "..." appended.
		/// </summary>
		public void SetLanguage(bool ByPass)
		{
			if (ByPass || (!ByPass && Global.Language != "En"))
			{
				this.menuContextGridlines.Text = Global.lang.HPVDictionary["kFormat_Gridlines"].ToString();
				this.menuContextLayout.Text = Global.lang.HPVDictionary["kFormat_Layout"].ToString();
				this.menuContextNonworking.Text = Global.lang.HPVDictionary["kFRMTimescale_Nonwork"].ToString() + "...";
			}
		}

		private void menuSplit_Click(object sender, System.EventArgs e)
		{
			Global.app.menuSplit_Activate(null, null);
		}

		/// <summary>
		/// The split item's text is set on each popup to match whether the window is currently
		/// split.
		/// </summary>
		private void GanttContextMenu_Popup(object sender, System.EventArgs e)
		{
			if (Global.app.IsWindowSplit)
			{
				menuContextSplit.Text = "Remove &Split";
			}
			else
			{
				menuContextSplit.Text = "&Split";
			}
		}

		private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}
	}
}
