namespace Velvario.HPV_Solo.Screens
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using HPV_Solo.Forms;
	using Velvario.ZENBETRO;
	using Velvario.ZENBETRO.util;
	using Velvario.ZENBETRO.Mpp;
	using Velvario.PrintEngine;
	using Velvario.Print;

	public class ScreenControl : System.Windows.Forms.UserControl, IDisposable
	{
		/// <summary>
		/// All variables that describe how this screen looks
		/// </summary>
		public ViewData View;
		public ArrayList AllResources;
		public ArrayList AllTasks;

		public int HightlightRow
		{
			get
			{
				return this._HightlightRow;
			}
			set
			{
				// A new row is ignored once the view is disposed. Listeners are told only after
				// Fill has completed. DoEvents lets the repaint happen before the caller goes on.
				if (View != null && View.IsDisposed() == false)
				{
					this._HightlightRow = value;
			
					if (Filled && HighlightRowChanged != null )
					{
						HighlightEventArgs ea = new HighlightEventArgs();
						ea.HighlightedRow = this._HightlightRow;
						this.HighlightRowChanged(this, ea);
						Application.DoEvents();
					}
				}
			}
		}
		public void RaiseHighlightMousePositionChanged(object sender, int MouseY)
		{
			//happens when view disposed but screencontrol not yet disposed
			if (View == null || View.IsDisposed() == true)
				return;

			// Setting RaiseHighlightMousePositionChanged_Allowed to false turns off hover
			// notifications without unsubscribing the handlers.
			if (this.RaiseHighlightMousePositionChanged_Allowed == false)
				return;

			if (this.HighlightMousePositionChanged != null )
			{
				HighlightEventArgs ea = new HighlightEventArgs();
				ea.HighlightedRow = MouseY;
				this.HighlightMousePositionChanged(sender, ea);
				Application.DoEvents();
			}
		}

		public bool RaiseHighlightMousePositionChanged_Allowed = true;

		/// <summary>
		/// Event used to notify when rows are to be highlighted
		/// </summary>
		public delegate void HighlightEventHandler(object sender, HighlightEventArgs e);

		/// <summary>
		/// Raised only when highlighting rows by hover the mouse above a task name
		/// </summary>
		public event HighlightEventHandler HighlightRowChanged;

		/// <summary>
		/// Raised only when at Grid window, on mousemove over a row in the T+
		/// </summary>
		public event HighlightEventHandler HighlightMousePositionChanged;

		/// <summary>
		/// every control should have their scrollbars set to AdvancedPintSettings.NONE_Pages
		/// when fill is complete
		/// </summary>
		public bool Filled;
		/// <summary>
		/// Find tasks auxiliar
		/// </summary>
		public FindTasks_Status FindTasks_status = new FindTasks_Status();
		/// <summary>
		/// called by Solo Menu, View menu
		/// </summary>
		public virtual void FindTasks_Initiate()
		{
		}
		/// <summary>
		/// called by Solo Menu, View menu
		/// </summary>
		/// <returns></returns>
		public virtual bool FindTasks_FindNext()
		{
			return false;
		}
		/// <summary>
		/// called by FindTasks_FindnNext
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		public virtual bool FindTasks_DoesThisTaskMatches(ZENBETRO.Mpp.Task t)
		{
			// The task field is compared as display text, formatted with the default date option
			// and the current language. When MatchCase is off, both sides are lowercased. FindWhat
			// is static, so all screens share the same search text.
			string fieldText = t.GetTaskFieldText(FindTasks_status.FieldType, Global.app.OptionsViewDate.Default, Global.lang);
			string pFindWhat = FindTasks_Status.FindWhat;
			if (!FindTasks_status.MatchCase)
			{
				fieldText = fieldText.ToLower();
				pFindWhat = pFindWhat.ToLower();
			}
			switch (FindTasks_status.TestToPerform)
			{
				case FindTasks_Status.ETestToPerform.Contains:
					return (fieldText.IndexOf(pFindWhat) != -1);
				case FindTasks_Status.ETestToPerform.Contains_Not:
					return (fieldText.IndexOf(pFindWhat) == -1);
				case FindTasks_Status.ETestToPerform.Equals:
					return (fieldText.Equals(pFindWhat));
				case FindTasks_Status.ETestToPerform.Equals_Not:
					return (fieldText.Equals(pFindWhat) == false);				
			}
			return false;
		}


		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool HasSort;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool HasAutoFilter;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanShowTimescaleDialog = true;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		private bool _CanExpand;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		private bool _CanCollapse;
		/// <summary>
		/// not allowed when the sort doesn't keep the outline structure
		/// </summary>
		public bool CanExpand
		{
			get
			{
				// A sort that breaks the outline structure disables expand and collapse no matter
				// what value was set, and the stored value is returned again once the sort keeps
				// the outline.
				if (View != null && View.Sort != null && View.Sort.KeepOutlineStructure == false)
					return false;
				return this._CanExpand;
			}
			set
			{
				this._CanExpand = value;
			}
		}
		/// <summary>
		/// not allowed when the sort doesn't keep the outline structure
		/// </summary>
		public bool CanCollapse
		{
			get
			{
				if (View != null && View.Sort != null && View.Sort.KeepOutlineStructure == false)
					return false;
				return this._CanCollapse;
			}
			set
			{
				this._CanCollapse = value;
			}
		}
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanChangeTable;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanFind;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanFilter;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanAutoFilter;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanGroup;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanCopy;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanPrint;
		/// <summary>
		/// this is optional depending on the screen will set six variables
		/// </summary>
		public AditionalPrintData PrintData = null;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool HasTimescale;
		/// <summary>
		/// Whether the Gantt chart draws its bars in 3-D.
		/// </summary>
		public bool is3D;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool HasZoom;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanInsert;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanSelectAll;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanExport;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanViewTaskInformation;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanGoToTask;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool CanViewTaskNotes;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool HasLayout;
		/// <summary>
		/// used to specify what is allowed to do in our child windows
		/// </summary>
		public bool HasGridlines;
		/// <summary>
		/// used to specify what should be monitored for changes, since user can change settings in View/Options menu
		/// </summary>
		public bool HasSplitter;
		/// <summary>
		/// used to specify what should be monitored for changes, since user can change settings in Tools/Options menu
		/// </summary>
		public bool CanFillControlsAgain;
		/// <summary>
		/// used to specify the activation of LoadProgressChanged event
		/// </summary>
		public bool RaisesLoadProgressChanged;

		private System.ComponentModel.Container components;


		/// <summary>
		/// called by Solo Menu, Tools, Copy action
		/// </summary>
		/// <returns></returns>
		public virtual bool CopyToClipboard()
		{
			return true;
		}
		/// <summary>
		/// tells if ours child classes can ZoomIn( on the timescale )
		/// ,
		/// </summary>
		public bool CanZoomIn
		{
			get
			{
				return this.ZoomInState();
			}
		}
		/// <summary>
		/// tells if ours child classes canZoomOut( on the timescale )
		/// </summary>
		public bool CanZoomOut
		{
			get
			{
				return this.ZoomOutState();
			}
		}
		/// <summary>
		/// tells if ours child classes canHide( the selected the grid columns+row selector)
		/// </summary>
		public bool CanHide
		{
			get
			{
				return this.HideState();
			}
		}

		public ScreenControl()
		{
			this.InitializeComponent();
			this.Filled = false;
			this._HightlightRow = -1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public virtual void SetVisibleListItemsForLowerView(ArrayList visibleItems) {}
		/// <summary>
		/// Fill builds the lists that are shown for this view. It starts from a clone of
		/// mFile.AllTasks, so the removals made here do not change the file's own list. The
		/// first-fill checks run only while Filled is false, and they throw if there is no file.
		/// </summary>
		public virtual void Fill(ZENBETRO.Mpp.MPPFile mFile, string ViewName)
		{
			if (Filled == false)
			{
				if (mFile == null)
					throw new Exception("ScreenControl.Fill: mFile is null");

				if (View.mFile == null)
					View.mFile = mFile;

				if (View.mFile == null)
					throw new Exception("ScreenControl.Fill: View.mFile is null");

				// the web's print fills a screen without the main window, on the page settings it gave
				if (Global.app != null && Global.app.PrinterAvailable )
					PageSettings = new AdvancedPrintSettings(SettingType.NONE_Pages, View.ScreenType, View);
			}

			ArrayList MyAllTasks = (ArrayList) mFile.AllTasks.Clone();

			//filter out External Pred and Succ stuff
			if (!mFile.ProjectHeader.ShowExternalPredecessors || !mFile.ProjectHeader.ShowExternalSuccessors)
			{
				ArrayList alToRemove = new ArrayList();
				foreach (Task t in MyAllTasks)
					if (t.ExternalTask.Bool == true)
						if ((((t.ExternalPredecessor == true) && (mFile.ProjectHeader.ShowExternalPredecessors == false))) ||
							(((t.ExternalSuccessor == true) && (mFile.ProjectHeader.ShowExternalSuccessors == false))))
							alToRemove.Add(t);
				foreach (Task t in alToRemove)
					MyAllTasks.Remove(t);				
			}

			//Resources are also in the MyAllTasks Array
			
			//MyAllTasks is necessary in order to call the SortFunctions sort function

			// without the main window (the web's print) the view holds the lists its pages made
			if (Global.app != null && Global.app.SwitchFill == true)
			{
				//from whatever to highlighted view
				if (View.HighlightFilter == true)
					View.Highlight = View.HighlightFilter;

				if( View.ItemsType == ZENBETRO.Mpp.ClassType.Task )
				{
					ArrayList toWork = MyAllTasks;

					// The project summary task is the task with unique ID 0. It is removed from
					// the working list when the header hides it. toWork is the same object as
					// MyAllTasks, so the removal also applies to View.AllTasks.
					if( !mFile.ProjectHeader.ShowProjectSummaryTask && mFile.TasksUniqueIDs.Contains( 0 ) )
					{
						Task task = ( Task )mFile.TasksUniqueIDs[ 0 ];
						toWork.Remove( task );
					}			
					
					View.AllTasks = toWork; //all

					//TASK VIEWS
					SortFunctions sf_t = new SortFunctions(View.ItemsType, mFile);
					sf_t.Sort(this.View);
					// Sorting stores its result in View.AllItemsSorted, and the list is cloned
					// before filtering. In highlight mode, every sorted item stays visible and the
					// filter result is only used to mark items, by adding the view name to their
					// Highlighted set.
					toWork = (ArrayList) View.AllItemsSorted.Clone(); //work with sort

					if (View.Highlight == true)
					{
						ArrayList filtered = View.Filter.FilterList(toWork, View.Highlight, View.Name);

						View.m_allTasksViewsFilter = toWork;

						View.AllItems = toWork; //help all

						foreach (Task t in filtered)
							t.Highlighted.Add(View.Name);
					}
					else
					{
						View.m_allTasksViewsFilter = View.Filter.FilterList(toWork, View.Highlight, View.Name); //performe sort and filter

						View.AllItems = toWork; //help all

						foreach (Task t in View.m_allTasksViewsFilter)
							t.Highlighted.Remove(View.Name);
					}

					// The order is sort, then filter, then auto-filter when it is active, then
					// grouping last, so that group rows are built only from the items that
					// survive.
					if (mFile.AutoFilterActive == true)
					{
						View.m_allTasksViewsSortFilter = View.AutoFilter.AutoFilterList(View.m_allTasksViewsFilter, View.Name);

						View.m_allTasksViewsSortFilterAutoFilter = View.Group.GroupList(View.m_allTasksViewsSortFilter, Global.app.mFile, View.Name);
					}
					else
					{
						View.m_allTasksViewsSortFilterAutoFilter = View.Group.GroupList(View.m_allTasksViewsFilter, Global.app.mFile, View.Name);
					}
				} //end of TASK VIEWS
				else
				{
					SortFunctions sf_t = new SortFunctions(View.ItemsType, mFile);
					sf_t.Sort(this.View);
					ArrayList toWork = (ArrayList) View.AllItemsSorted.Clone(); //work with
					// In resource views, grouping runs before filtering, unlike task views. That
					// means the filter receives group rows as well as resources, which is why the
					// clearing loop checks the type of each item.
					toWork = View.Group.GroupList(toWork, Global.app.mFile, View.Name);

					//RESOURCE VIEWS
					if (View.Highlight == true)
					{
						View.m_allResourcesViewsSortFilter = View.Filter.FilterList(toWork, View.Highlight, View.Name); //performe sort and filter
						ArrayList rs = View.m_allResourcesViewsSortFilter;

						View.AllResources = toWork;
						View.AllItems = toWork; //help all

						foreach (object og in rs)
							if (og is Resource r)
								r.Highlighted.Add(View.Name);
					}
					else
					{
						View.m_allResourcesViewsSortFilter = View.Filter.FilterList(toWork, View.Highlight, View.Name); //performe sort and filter
						
						View.AllResources = View.m_allResourcesViewsSortFilter;
						View.AllItems = toWork; //help all

						foreach (object og in View.AllResources)
							if (og is ZENBETRO.Mpp.Resource)
							{
								Resource r = ( ZENBETRO.Mpp.Resource )og;
								r.Highlighted.Remove(View.Name);
							}
					}

					// The auto-filter result replaces both lists. It starts from the filter
					// output, which in highlight mode is the whole grouped list.
					if (mFile.AutoFilterActive == true)
					{
						toWork = View.AutoFilter.AutoFilterList(View.AllResources, View.Name);

						View.AllResources = toWork;
						View.AllItems = toWork;
					}
				}//end of RESOURCE VIEWS
			}//end of if(Global.app.SwitchFill == true)
		}//end of Fill(...)

		public virtual void FillControlsAgain() {}

		/// <summary>
		/// begin of properties from IPrintable interface
		/// </summary>
		public AdvancedPrintSettings PageSettings
		{
			set
			{
				if (View.mFile == null)
					throw new Exception("ScreenControl.PageSettings.set: View.mFile is null");

				if (value.mFile == null)
					throw new Exception("ScreenControl.PageSettings.set: value.mFile is null");

				View.AdvancedPrintSettings = value;
			}
			get
			{
				return (AdvancedPrintSettings) View.AdvancedPrintSettings;
			}
		}

		public virtual bool PrintBlankPages 
		{
			get
			{
				return PageSettings.PrintBlankPages;
			}
		}

		public class AditionalPrintData
		{
			public const int LEGEND_PAGE = 1000;
			public const int NOTES_PAGE = 1001;
			public const int BLANK_PAGE = 1002;
			public const int MAX_PRINTPREVIEW_PAGEROWS = 8;

			public bool PrintPreview;
			public PrintUtility PrintUtility;
			public bool Legend;

			//aux1 used "at this moment" to keep the real values
			public int LegendHeight;
			public int HeaderHeight;
			public int FooterHeight;

			//needed for print preview
			public int PageRow;
			public int PageColumn;

			//needed for print dialog
			public int PageRows;
			public int PageColumns;
			//only needed for pure print
			public int TotalPages;

			public int HorizontalSeparatorPosition;
			public PrinterSettings PrinterSettings;
			public ScreenControl View;
			public Size PageSize = new Size(0, 0);
			public ArrayList Notes = new ArrayList();
			public static int Copies = 1;
			public static bool Collate = true;

			public PrintUtility.PrintDirection PrintDirection = PrintUtility.PrintDirection.Downright;


			public Font Font = new Font("Arial", 9);
			public Size SizeInPixels = new Size( -1, -1 );
			public int Stage;
			public int InformationRowsToPrint;
			public int InformationRowStart;
			public int InformationRowVisibleStart;
			public int InformationRowFinish;
			public int InformationRowVisibleFinish;
			public int InformationColumnStart;
			public int InformationColumnFinish;

			/// <summary>
			/// Setting the header and footer graphics to null forces the first page of each print
			/// run to measure and build them again.
			/// </summary>
			public AditionalPrintData(ScreenControl view)
			{
				this.View = view;
				this.PrinterSettings = this.View.PageSettings.GetPrinterSettings();

				this.View.PageSettings.Hdr_Graphics = null;
				this.View.PageSettings.Ftr_Graphics = null;

				this.PrintUtility = new PrintUtility();
				this.PrintUtility.startLine = -1;
			}

			public void StartNewPage( PrintPageEventArgs e, out Rectangle DestinationRectangle )
			{
				// StartNewPage must be called once at the start of every page. It raises
				// TotalPages, draws the header and footer, and returns in DestinationRectangle the
				// area that is left for the child class to draw.
				this.PageSize = e.PageBounds.Size;
				this.TotalPages++;
				DestinationRectangle = e.MarginBounds;

				if (this.PrintPreview == true)
					e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;

				// Page numbers start from FirstPageNumber: with FirstPageNumber 5, the first page
				// printed is 5 and the second is 6. Total_Pages is set to the same value, so it
				// only ever counts the pages printed so far.
				this.View.PageSettings.Current_Page = this.View.PageSettings.FirstPageNumber - 1 + this.TotalPages;
				this.View.PageSettings.Total_Pages = this.View.PageSettings.FirstPageNumber - 1 + this.TotalPages;              
              
				//header
				if( this.View.PageSettings.Hdr_Graphics == null )
				{
					this.HeaderHeight = 20;
					this.View.PageSettings.MeasureHF( e.Graphics, Global.app.mFile, this.View.View.Header_RTF_Left, this.View.View.Header_RTF_Center, this.View.View.Header_RTF_Right, DestinationRectangle.Width, ref this.HeaderHeight );
					// When measuring gives a zero height or the margins have no width, no bitmap
					// is made, and the draw step below is skipped because HeaderHeight is not
					// above zero.
					if( this.HeaderHeight > 0 && DestinationRectangle.Width > 0 )
					{
						this.View.PageSettings.Hdr_Image = new Bitmap( DestinationRectangle.Width, this.HeaderHeight );
						this.View.PageSettings.Hdr_Graphics = Graphics.FromImage( this.View.PageSettings.Hdr_Image );

						if (this.PrintPreview == true)
							this.View.PageSettings.Hdr_Graphics.SmoothingMode = SmoothingMode.HighSpeed;
					}
				}

				// A print-preview blank page gets no header, footer or legend. The space they need
				// is still taken out of the rectangle below, so the layout matches the other
				// pages.
				if (this.PrintPreview == false || (this.PrintPreview == true && Stage != BLANK_PAGE))
				{
					if( this.HeaderHeight > 0 )
					{
						this.View.PageSettings.DrawHF( this.View.PageSettings.Hdr_Graphics, Global.app.mFile, this.View.View.Header_RTF_Left, this.View.View.Header_RTF_Center, this.View.View.Header_RTF_Right, DestinationRectangle.Width, this.HeaderHeight, true );
						e.Graphics.DrawImageUnscaled( this.View.PageSettings.Hdr_Image, DestinationRectangle.Left, DestinationRectangle.Top+1 );
						e.Graphics.DrawRectangle( Pens.Black, DestinationRectangle.Left, DestinationRectangle.Top, DestinationRectangle.Width - 1, HeaderHeight );
					}
				}

				//footer
				if( this.View.PageSettings.Ftr_Graphics == null )
				{
					this.FooterHeight = 20;
					this.View.PageSettings.MeasureHF( e.Graphics, Global.app.mFile, this.View.View.Footer_RTF_Left, this.View.View.Footer_RTF_Center, this.View.View.Footer_RTF_Right, DestinationRectangle.Width, ref this.FooterHeight );
					if( this.FooterHeight > 0 && DestinationRectangle.Width > 0 )
					{
						this.View.PageSettings.Ftr_Image = new Bitmap( DestinationRectangle.Width, this.FooterHeight );
						this.View.PageSettings.Ftr_Graphics = Graphics.FromImage( this.View.PageSettings.Ftr_Image );
						if (this.PrintPreview == true)
							this.View.PageSettings.Ftr_Graphics.SmoothingMode = SmoothingMode.HighSpeed;
					}
				}

				if (this.PrintPreview == false || (this.PrintPreview == true && Stage != BLANK_PAGE))
				{
					if( this.FooterHeight > 0 )
					{
						this.View.PageSettings.DrawHF( this.View.PageSettings.Ftr_Graphics, Global.app.mFile, this.View.View.Footer_RTF_Left, this.View.View.Footer_RTF_Center, this.View.View.Footer_RTF_Right, DestinationRectangle.Width, this.FooterHeight, true );
						// The footer is placed so that its bottom edge meets the bottom margin,
						// and its image is shifted down one pixel like the header image.
						e.Graphics.DrawImageUnscaled( this.View.PageSettings.Ftr_Image, DestinationRectangle.Left, ( DestinationRectangle.Bottom - this.FooterHeight ) +1);
						e.Graphics.DrawRectangle( Pens.Black, DestinationRectangle.Left, DestinationRectangle.Bottom - FooterHeight, DestinationRectangle.Width - 1, FooterHeight - 1 );
					}
				}

				//havng the data I calculate what is free, and allocate that space after drawing
				//part drawed by child classes

				DestinationRectangle.Height -= ( this.HeaderHeight + this.FooterHeight ) + 1;
				DestinationRectangle.Offset( 0, this.HeaderHeight );

				if (this.PrintPreview == false || (this.PrintPreview == true && Stage != BLANK_PAGE))
				{
					//Legend
					if( this.View.PageSettings.PrintLegend == LegendType.Bottom && Stage != NOTES_PAGE )
					{
						DestinationRectangle.Height = DestinationRectangle.Height - this.LegendHeight;
						Rectangle legend = new Rectangle( DestinationRectangle.Left, DestinationRectangle.Bottom, DestinationRectangle.Width - 1, this.LegendHeight - 1 );

						Region rg = e.Graphics.Clip;
						e.Graphics.SetClip( legend );
						this.View.PrintLegend( e, legend );
						e.Graphics.DrawRectangle( Pens.Black, legend );
						e.Graphics.SetClip( rg, CombineMode.Replace );
					}
				}

				//just while debuging: when the flag is down: it uses the last know print direccion 
				if (this.SizeInPixels.Width != -1)
					this.PrintDirection = this.PageColumn * DestinationRectangle.Width < this.SizeInPixels.Width ? PrintUtility.PrintDirection.Right : PrintUtility.PrintDirection.Downright;

				//blank page for Print Preview
				if (PrintPreview == true && Stage == BLANK_PAGE)
				{
					e.Graphics.DrawString("This blank page is for print preview purposes only, it will not appear when printing.", Font, Brushes.Red, DestinationRectangle);
					PrintDirection = PrintUtility.PrintDirection.Right;
				}

				//effectively prepare for a new page
				if (this.PrintDirection == PrintUtility.PrintDirection.Right)
				{
					//temporary: correction for pure print point of view			
					this.PageRow = Math.Max( 1, this.PageRow );

					this.PageColumn++;
				}
				else
				{
					this.PageRow++;
					this.PageColumn = 1;
				}

				this.PageColumns = Math.Max( this.PageColumn, this.PageColumns );
				this.PageRows = Math.Max( this.PageRow, this.PageRows );
			}
		}//end of class AditionalPrintData

		/// <summary>
		/// prints to default printer
		/// </summary>
		/// <param name="view"></param>
		/// <param name="index"></param>
		/// <param name="e"></param>
		public static void PrintPage(ScreenControl View, ref PrintPageEventArgs e, IPrintable doc, int index)
		{
			((AdvancedPrintSettings)View.View.AdvancedPrintSettings).PrintPage(ref e, doc, index);
		}


		public static void PrintStart(ScreenControl View, ref Size UsefullPageSize)
		{
			View.PageSettings.PrintStart(ref UsefullPageSize);
		}

		/// <summary>
		/// to prepare for print,, called by View, menu action
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void PrintStart(object sender, PrintEventArgs e)
		{
			this.PrintData = new AditionalPrintData(this);
		}
		/// <summary>
		/// called on the screen to print, called by PrintEngine.PrintDataCollectIndividual
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void Print(object sender, PrintPageEventArgs e)
		{
			e.HasMorePages = false;
		}
		/// <summary>
		/// to finish, called by View menu, and PrintDataBuilder
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void PrintEnd(object sender, PrintEventArgs e)
		{
		}

		/// <summary>
		/// to specify Legend page
		/// </summary>
		/// <param name="e"></param>
		/// <param name="Where"></param>
		public virtual void PrintLegend(PrintPageEventArgs e, Rectangle Where){}

		/// <summary>
		/// to specify Legend page
		/// </summary>
		/// <param name="e"></param>
		/// <param name="Where"></param>
		public virtual void PrintLegendPage(Object sender, PrintPageEventArgs e)
		{
			e.HasMorePages = false;
		}

		/// <summary>
		/// Tell us if screen is acceptable for printing
		/// </summary>
		/// <returns></returns>
		public virtual bool HasPrintData()
		{
			return false;
		}
		/// <summary>
		/// ope
		/// </summary>
		public virtual void Close()
		{
		}

		/// <summary>
		/// end of properties from IPrintable interface
		/// </summary>

		/// <summary>
		/// actions of menu buttons in Tools, View and chards menus
		/// </summary>
		public virtual void ShowTimescale()
		{
		}
		public virtual void ShowLayout()
		{
		}
		public virtual void ShowGridlines()
		{
		}
		public virtual void ShowZoom()
		{
		}

		public virtual void ZoomIn()
		{
		}
		public virtual void ZoomOut()
		{
		}

		//called by splitter and whitin resize of control
		public virtual void ScrollVTo(int index)
		{
		}
		public virtual void ScrollTimescaleLeft()
		{
		}
		public virtual void ScrollTimescaleRight()
		{
		}
		public virtual void ScrollTimescaleTo(int index)
		{
		}

		public virtual void SetScrollBarMaximumValue(int maxValue)
		{}
		public virtual int  GetScrollBarMaximumValue()
		{
			return 0;
		}
		public virtual void ResetScrollBarMaximumValueToDefault(){}

		/// <summary>
		/// Functionality for a column in view menu, and sheets menu
		/// </summary>
		public virtual void HideColumn(){}
		public virtual void InsertColumn(){}
		public virtual void SelectAll(){}
		public virtual void WriteInString(ref System.Text.StringBuilder mString, ref int mLevel)
		{}

		/// <summary>
		/// Sorting
		/// </summary>
		public virtual void Sort()
		{
			SoloSort f = new SoloSort(this.View.ItemsType, this.View);
			if (DialogResult.OK == f.ShowDialog())
			{
				Global.app.FillTasks = true;
				Application.DoEvents();
				this.Cursor = Cursors.WaitCursor; 
				Global.app.SwitchSort = true;

				//to avoid sync prob. between T+ and R+ must fill both T+ and R+ before switchViews
				if (Global.app.IsWindowSplit == true && Global.app.upperView.View.ScreenType == Global.app.lowerView.View.ScreenType)
				{
					Global.app.upperView.Filled = false;
					Global.app.lowerView.Filled = false;
					Global.app.SwitchToUpperView( this.View.Name, false ); //fill upper; don't switchApplicationViews
					Global.app.SwitchToLowerView( this.View.Name ); //fill,SwitchScreen,refresh lower; & display downthere
				}
				else
				{
					this.Filled = false;
					Global.app.SwitchToView(this.View.Name);
				}
				Global.app.SwitchSort = false;
				this.Cursor = Cursors.Default; 
			}
			f.Dispose();
		}
		/// <summary>
		/// Clicking a column sort always makes that column the first criterion, in ascending order.
		/// </summary>
		public virtual void SortBy(int index)
		{
			this.View.Sort_Criteria_1 = index;
			this.View.Sort_Criteria_1_Ascending = true;

			this.Filled = false;

			Global.app.FillTasks = true;
			Global.app.SwitchSort = true;
			Global.app.SwitchToView(this.View.Name);
			Global.app.SwitchSort = false;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Filtering
		/// </summary>
		public virtual void Filters_Choose()
		{
		}
		/// <summary>
		/// AutoFiltering
		/// </summary>
		public virtual void AutoFilter_Choose(AutoFilter af, ColumnAutoFilter caf)
		{
			if (Global.app.upperView.CanAutoFilter == true)
			{
				CustomAutoFilter f = new CustomAutoFilter(af, caf);
				f.ShowDialog();
				if (f.DialogResult == DialogResult.OK)
				{
					Application.DoEvents();
					this.Cursor  = Cursors.WaitCursor; 
					Global.app.FillTasks = true;
					Global.app.SwitchToAutoFilter();
					this.Cursor  = Cursors.Default; 
				}
				f.Dispose();
			}
		}
		public virtual void AutoFilterActivate(bool Active)
		{
		}


		/// <summary>
		/// EXPAND COLLAPSE
		/// </summary>
		public virtual void DefaultExpand()
		{
			// The loop repeats until a pass opens nothing. Each pass opens at most one expanded
			// subproject whose file exists, because loading one can add new tasks to AllTasks.
			do
			{}
			while (DefaultExpandSubprojects() == true);
		}

		private bool DefaultExpandSubprojects()
		{
			//Expand Subprojects
			bool result = false;
			foreach (Task t in Global.app.mFile.AllTasks)
			{
				if (t.Collapsed == false && t.IsSubproject == true && t.IsSubprojectLoaded == false)
				{
					System.IO.FileInfo file = new System.IO.FileInfo(t.SubprojectFile);
					if (file.Exists == true)
					{
						OpenSubproject f = new OpenSubproject(t.ParentFile, t, this.Parent);
						f.txtSP.Text = file.FullName;
						f.cmdOpenSub(null, null, false);
						f.Dispose();

						// The result is false when the subproject still did not load, which stops
						// the loop and prevents it from retrying the same task forever.
						result = t.IsSubprojectLoaded;
						break;
					}
				}
			}
			return result;
		}
		public virtual void ExpandAll()
		{
		}
		public virtual void CollapseAll()
		{
		}
		public virtual void ShowLevel(int level)
		{
		}
		public virtual void ExpandSelected()
		{
		}
		public virtual void CollapseSelected()
		{
		}

		/// <summary>
		/// Actions
		/// </summary>
		public virtual void ExportToCSV()
		{}
		public virtual void TaskInformation()
		{}
		public virtual void ApplyOptions()
		{}
		public virtual void GoToTask()
		{}
		public virtual void TaskNotes()
		{}

		/// <summary>
		/// for WindowSplit
		/// </summary>
		/// <param name="newSplitPosition"></param>
		public virtual void UpdateSplitterPosition(int newSplitPosition)
		{
		}
		public virtual int GetSplitPosition()
		{
			return 0;
		}

		/// <summary>
		/// only for WindowSplit
		/// minimize chance of time spent fill resources again in R+)
		/// </summary>
		public void SetLowerTimescale(bool Refill)
		{
			// This applies only when both halves of the split window have a timescale. A refill
			// rebuilds the lower view, while otherwise only the upper timescale's size is copied,
			// which avoids filling the resources again.
			if( Global.app.IsWindowSplit == true &&
				Global.app.upperView.HasTimescale == true && Global.app.upperView.View.Timescale != null &&
				Global.app.lowerView.HasTimescale == true && Global.app.lowerView.View.Timescale != null
				)
			{
				if( Refill == true )
					Global.app.SwitchToLowerView( Global.app.lowerView.View.Name, true );
				else
					Global.app.lowerView.View.LowerTimescale.CopySize( Global.app.upperView.View.Timescale );
			}
		}

		/// <summary>
		/// AssignmentUsage view uses this to save scroll position state
		/// </summary>
		/// <returns></returns>
		public virtual int GetTimescaleScrollBarValue()
		{
			return 0;
		}
		/// <summary>
		/// AssignmentUsage view uses this to save scroll position state
		/// </summary>
		/// <returns></returns>
		public virtual void HideTimescaleScrollBar()
		{
		}
		public virtual void UnhideTimescaleScrollBar()
		{
		}

		/// <summary>
		/// GanttChart uses this to collect taskContainer selection
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetSelectedItems()
		{
			return null;
		}

		public override string ToString()
		{
			return this.View.ToString();
		}

		/// <summary>
		/// virtual functions used to refresh table when reordered taskContainer and R+
		/// </summary>
		public virtual void RefreshTable()
		{}
		public virtual void ActionsAfterActivated()
		{}

		public virtual bool CanResizeRowsInGrid
		{
			get
			{
				return true;
			}
		}

		protected virtual void SetOptions()
		{
		}

		protected virtual bool ZoomInState()
		{
			return false;
		}
		protected virtual bool ZoomOutState()
		{
			return false;
		}
		protected virtual bool HideState()
		{
			return false;
		}

		private int _HightlightRow;
		public bool IsLower;

		void IDisposable.Dispose()
		{
			// The explicit interface Dispose releases only the print settings, not the control's
			// components.
			if( this.PageSettings != null )
				this.PageSettings.Dispose();
		}

		public bool HasGroupAssignmentsApplied
		{
			get
			{
				// The lower half of a split window never reports assignment grouping.
				if (IsLower == true)
					return false;
				
				return View.Group.GroupAssignments;
			}
		}

		public event MPPFile.LoadProgressChangedDelegate LoadProgressChanged;

		public void OnLoadProgressChanged(int NewValue)
		{
			if (LoadProgressChanged != null)
				this.LoadProgressChanged(NewValue);
		}

		/// <summary>
		/// if is at T+ then is an output, if is at R+ then is an input
		/// </summary>
		/// <param name="xNewAllItems"></param>
		/// <returns></returns>
		public delegate void DelegateSelectionChanged(object sender, ArrayList selectedItems);
		public event DelegateSelectionChanged SelectionChanged;

		public void RaiseSelectionChanged(object sender, ArrayList selectedItems)
		{
			if (SelectionChanged != null)
				this.SelectionChanged(sender, selectedItems);
		}

		public class FindTasks_Status
		{
			public enum EDirection
			{
				Down,
				Up
			}
			public enum ETestToPerform
			{
				Equals,
				Equals_Not,
				Contains,
				Contains_Not
			}
			/// <summary>
			/// changed then user decides to find leter value
			/// </summary>
			public int FieldType = 14;
			/// <summary>
			/// initialized with zero every time user decides an find operation
			/// </summary>
			public int Index;
			/// <summary>
			/// changed then user decides the up or down arrows between two nexts in FindTask dialog
			/// </summary>
			public ScreenControl.FindTasks_Status.EDirection Direction;
			/// <summary>
			/// changed then user decides the match case in FindTask dialog
			/// </summary>
			public bool MatchCase;
			public static string FindWhat = "";
			public ScreenControl.FindTasks_Status.ETestToPerform TestToPerform = ScreenControl.FindTasks_Status.ETestToPerform.Contains;
			public int MaximumIndex;
		}
	}
}
