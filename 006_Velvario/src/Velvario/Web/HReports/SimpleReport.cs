/*
 * Builds a one-level web report over a project table and splits it into printable pages through
 * the IPrintable members. The constructor looks up the table, creates the grid and a printer-less
 * AdvancedPrintSettings tied to a placeholder ViewData. The page layout is built lazily in
 * Computations and cached until ResetPagesCounters drops it. A print run calls PrintStart, which
 * resets the layout and rebuilds it for the given page size, then PrintPage for each page index,
 * then PrintEnd. Every page-count property reads Computations, so reading one before PrintStart
 * builds the layout with the size set in the constructor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;
using Velvario.PrintEngine;
using Velvario.Web.Print;

using Velvario.HReports;

namespace Velvario.Web.HReports
{
	using Sort = Velvario.ZENBETRO.Mpp.Sort;

	public class SimpleReport : ReportBase, IPrintable
	{
		private String PathToIndicators;
		public SimpleReport.rpDefinition Definition;
		public SimpleReport.rpDetails Details;
		public SimpleReport(MPPFile _file, PrinterSettingsWeb settings, SimpleReport.rpDefinition _Definition, rpDetails _Details, Sort _Sort, ClassType _ClassType, String _PathToIndicators)
			: base(_file)
		{
			ReportType = ReportTypesEnum.rtSimple;
			ReportDest = ReportDestinationEnum.rdWeb;
			ReportImg = ReportImageEnum.riSimpleOneLev;
			Name = _Definition.Name;
			PathToIndicators = _PathToIndicators;

			ParentFile = _file;
			// A placeholder ViewData that holds only the file gives
			// AdvancedPrintSettings_NoPrinter a view; once configured, the settings are assigned
			// back to it.
			ViewData dummy = new ViewData();
			dummy.mFile = _file;

			PageSettings = new AdvancedPrintSettings_NoPrinter(SettingType.Report, ScreenTypes.NONE, dummy);

			PageSettings.ReportName = Name;
			PageSettings.ViewName = Name;

			PageSettings.HasBorder = true;
			PageSettings.HasTimescale = false;
			PageSettings.HasPrintButton = true;
			PageSettings.HasPrintPreviewButton = true;

			PageSettings.HasScaling = true;
			PageSettings.HasScalingFitInto = false;
			PageSettings.Borders = BordersType.None;

			dummy.AdvancedPrintSettings = PageSettings;
			
			dummy.Header_RTF_Left = "";
			// The centre header and footer are RTF with tokens such as &[Page] and &[Date]; the
			// left and right parts are empty strings.
			dummy.Header_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}" +
									  "{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16&[Report] &[AsOf] " +
									  "&[Date]\\par&[Project Title]\\par&[Manager]\\par\\par}";
			dummy.Header_RTF_Right = "";
			dummy.Footer_RTF_Left = "";
			dummy.Footer_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}" +
									  "{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16 Page &[Page]\\par}";
			dummy.Footer_RTF_Right = "";
			
			Definition = _Definition;
			Details = _Details;
			
			Sort = _Sort;
			ReportClassType = _ClassType;
			// The starting page size comes from the web printer settings; PrintStart replaces it
			// with the size it is given.
			AvailablePageSize = settings.UsefulSizePixels;

			mGrid = new RGridControl();

			// The second argument is true only for resource reports; mTable can end up null, and
			// HasDataToPrint checks for that.
			mTable = GetTableByName(Definition.Table, _ClassType == ClassType.Resource);
			mGrid.Init(ParentFile, this);
		}

		private SimpleReportPrintComputations _computations;
		
		
		/// <summary>
		/// Builds the layout lazily: recreates the grid if it was dropped, refreshes it, picks the
		/// zoom, passes the usable size through PageSettings, then runs Compute and caches the
		/// result until ResetPagesCounters.
		/// </summary>
		public SimpleReportPrintComputations Computations
		{
			get
			{
				if(mGrid == null)
				{
					mGrid = new RGridControl();
					mGrid.Init(ParentFile, this);
				}
				if (_computations == null)
				{
					mGrid.RefreshGrid();
					
					Point Index;
					// Zoom is a percentage on both axes: the AdjustTo value when scaling is set to
					// adjust-to, otherwise 100; for example, AdjustTo 75 gives Point(75, 75).
					if (PageSettings.Scaling == ScalingType.stAdjustTo)
					{
						Index = new Point(PageSettings.AdjustTo, PageSettings.AdjustTo);
					}
					else
					{
						Index = new Point(100, 100);
					}
					
					// The size is passed by ref, so the computations get whatever size PrintStart
					// leaves; Size.Round then rounds each float dimension to the nearest integer.
					PageSettings.PrintStart(ref AvailablePageSize);
					
					_computations = new SimpleReportPrintComputations(this, Index, PageSettings, Size.Round(AvailablePageSize));
					
					_computations.Compute();
				}
				return _computations;
			}
		}
		
		#region IPrintable Members

		/// <summary>
		/// Explicit implementation: a caller holding an IPrintable gets null here, while the
		/// report's own PageSettings member holds the settings built in the constructor.
		/// </summary>
		PageSettings IPrintable.PageSettings
		{
			get
			{
				return null;
			}
		}
		
		public void PrintStart(RectangleF UsefullPageSize)
		{
			ResetPagesCounters();
			
			AvailablePageSize = UsefullPageSize.Size;
			
			PageSettings.ReportName = Name;
			// The property is read for its side effect, which rebuilds the layout for the new size
			// at once.
			SimpleReportPrintComputations tmp = Computations;
		}
		
		public void PrintEnd()
		{
			ResetPagesCounters();
		}

		public void PrintPage(PrintPageEventArgs e, Int32 index, bool isActualPrinting = false)
		{
			// PageSettings handles the page first, then the grid prints that page's rows and
			// columns. index is zero-based into PagesInfo; with 3 page columns, index 7 is page
			// row 2 (7/3) and page column 1 (7%3).
			PageSettings.PrintPage(ref e, this, index);
			
			PageInfoSimpleReport PageProps = (PageInfoSimpleReport) Computations.PagesInfo[index];
			
			mGrid.Print(e.Graphics, e.MarginBounds.Location, PageProps.Zoom, 
				PageProps.GridRowsIndexes, PageProps.GridColumnsIndexes, index/NumberOfColumns, index%NumberOfColumns);
		}

		public bool IsPageBlank(Int32 index)
		{
			return ((PageInfoBase) Computations.PagesInfo[index]).IsBlank;
		}
		public void SetPageIsBlank(Int32 index)
		{
			((PageInfoBase) Computations.PagesInfo[index]).IsBlank = true;
		}

		public bool PrintBlankPages
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// As in the desktop's report catalogue: a report whose table or filter the project does
		/// not hold (a file keeps only those its views use) has nothing to show.
		/// </summary>
		public bool HasDataToPrint
		{
			get
			{
				// The short-circuit order matters: Computations, which builds the layout, is read
				// only when both the table and the filter exist.
				return mTable != null && mFilter != null && Computations.NumberOfRows > 0;
			}
		}
		
		public void ResetPagesCounters()
		{
			// Acts only when a layout exists: it is disposed and cleared, and the grid is flagged
			// so the next Computations read rebuilds both.
			if (_computations != null)
			{
				_computations.Dispose();
				_computations = null;
				
				mGrid.NeedsRefresh = true;
			}
		}

		public Int32 NumberOfPages
		{
			get
			{
				return Computations.NumberOfPages;
			}
		}

		public int NumberOfRows
		{
			get
			{
				return Computations.NumberOfRows;
			}
		}		

		public int NumberOfColumns
		{
			get
			{
				return Computations.NumberOfColumns;
			}
		}

		#endregion
		
		
		/// <summary>
		/// This is a value type, so assigning it to Definition copies its fields, but FilterValues
		/// stays a shared ArrayList reference.
		/// </summary>
		public struct rpDefinition
		{
			String mReportName;
			rpDurationEnum mReportDuration;
			ArrayList mFilterValues;
			Int32 mCount;
			String mReportTable;
			String mReportFilter;
			Boolean mHilight;
			Boolean mShowSummary;
			Boolean mShowGrayBands;

			public String Name
			{
				get
				{
					return mReportName;
				}
				set
				{
					mReportName = value;
				}
			}
			public rpDurationEnum Period
			{
				get
				{
					return mReportDuration;
				}
				set
				{
					mReportDuration = value;
				}
			}

			public Int32 Count
			{
				get
				{
					return mCount;
				}
				set
				{
					mCount = value;
				}
			}

			public String Table
			{
				get
				{
					return mReportTable;
				}
				set
				{
					mReportTable = value;
				}
			}
			public String Filter
			{
				get
				{
					return mReportFilter;
				}
				set
				{
					mReportFilter = value;
				}
			}

			public ArrayList FilterValues
			{
				get
				{
					return mFilterValues;
				}
				set
				{
					mFilterValues = value;
				}
			}
			
			public Boolean Highlight
			{
				get
				{
					return mHilight;
				}
				set
				{
					mHilight = value;
				}
			}
			public Boolean ShowSummaryTasks
			{
				get
				{
					return mShowSummary;
				}
				set
				{
					mShowSummary = value;
				}
			}
			public Boolean GrayBands
			{
				get
				{
					return mShowGrayBands;
				}
				set
				{
					mShowGrayBands = value;
				}
			}
		}
		/// <summary>
		/// A value-type set of detail flags; this file only stores it in Details.
		/// </summary>
		public struct rpDetails
		{
			bool mTaskNotes;
			bool mTaskObjects;
			bool mTaskPredecessors;
			bool mTaskSuccesors;
			bool mAssignmentsNotes;
			bool mAssignmentsSchedule;
			bool mAssignmentCost;
			bool mAssignmentsWork;
			bool mBorderAroundDetails;
			bool mGridlinesBetwDetails;
			bool mShowTotals;

			public bool TaskNotes
			{
				get
				{
					return mTaskNotes;
				}
				set
				{
					mTaskNotes = value;
				}
			}
			public bool TaskObjects
			{
				get
				{
					return mTaskObjects;
				}
				set
				{
					mTaskObjects = value;
				}
			}
			public bool TaskPredecessors
			{
				get
				{
					return mTaskPredecessors;
				}
				set
				{
					mTaskPredecessors = value;
				}
			}
			public bool TaskSuccessors
			{
				get
				{
					return mTaskSuccesors;
				}
				set
				{
					mTaskSuccesors = value;
				}
			}

			public bool AssignmentNotes
			{
				get
				{
					return mAssignmentsNotes;
				}
				set
				{
					mAssignmentsNotes = value;
				}
			}
			public bool AssignmentsSchedule
			{
				get
				{
					return mAssignmentsSchedule;
				}
				set
				{
					mAssignmentsSchedule = value;
				}
			}

			public bool AssignmentCost
			{
				get
				{
					return mAssignmentCost;
				}
				set
				{
					mAssignmentCost = value;
				}
			}
			public bool AssignmentsWork
			{
				get
				{
					return mAssignmentsWork;
				}
				set
				{
					mAssignmentsWork = value;
				}
			}
			public bool BorderAroundDetails
			{
				get
				{
					return mBorderAroundDetails;
				}
				set
				{
					mBorderAroundDetails = value;
				}
			}
			public bool GridlinesBetweenDetails
			{
				get
				{
					return mGridlinesBetwDetails;
				}
				set
				{
					mGridlinesBetwDetails = value;
				}
			}
			public bool ShowTotals
			{
				get
				{
					return mShowTotals;
				}
				set
				{
					mShowTotals = value;
				}
			}
		}
	}
}
