/*
 * Splits a resource report into printed pages. It measures row height and the widest item label
 * using the Graphics of a throwaway 1x1 bitmap, works out how many item rows and day columns fit
 * on a page at the given zoom, and then appends one page entry per page to PagesInfo with that
 * page's date range and item index range. Call Compute after construction and before reading the
 * page-count properties.
 */
using System;
using System.Drawing;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;
using System.Drawing.Printing;
using System.Collections;

namespace Velvario.HReports
{
    public class WhoDoesWhatWhenReportPrintComputations : IDisposable
	{
		public WhoDoesWhatWhenReportPrintComputations(WhoDoesWhatWhenReport _Report, Point _Zoom, 
			AdvancedPrintSettings _AdvancedPrintSettings, SizeF _UsefulPageSize)
		{
			this.PageSize = _UsefulPageSize;
			this.SReport = _Report;
			this.Zoom = _Zoom;
			this.m_AdvancedPrintSettings = _AdvancedPrintSettings;
		}

		public void Compute()
		{
			Bitmap theBitmap = new Bitmap(1, 1);
			Graphics theGraphic = Graphics.FromImage(theBitmap);
			StringFormat format = new StringFormat(StringFormatFlags.LineLimit | StringFormatFlags.MeasureTrailingSpaces);
			// The sample string mixes ascenders and descenders so the height covers the full line,
			// and 2 adds padding.
			float Height = theGraphic.MeasureString("ifgpqyYjJxW", SReport.fReportFont, 1000, format).Height + 2;
			Height = Height * Zoom.Y / 100;			
			m_ItemHeight = (int)Height;

			//Calcul de m_TasksWidth
			float longTasksWidth=0;
			foreach (object o in SReport.Items)
			{
				float currWidth = 0;
				// Any item that is not a Resource is cast as a ResourceAssignment, with more
				// leading spaces so its task name measures as indented.
				if (o.GetType() == typeof(Resource))
				{
					var theRes = (Resource)(o);
					currWidth = theGraphic.MeasureString("  " + theRes.Name, SReport.fReportFont).Width;
				}
				else
				{
					var theAssignment = (ResourceAssignment)(o);
					currWidth = theGraphic.MeasureString("     " + theAssignment.Task.Name, SReport.fReportFont).Width;
				}
				if (currWidth > longTasksWidth)
				{
					longTasksWidth = currWidth;
				}
			}
			// The float is truncated before the integer zoom scaling, so 150.7 at zoom 50 gives
			// 75.
			m_TasksWidth = (int)longTasksWidth * Zoom.X / 100;

			//Nombre de colonnes et de lignes par page
			int numberOfLines;
			int numberOfColumns;
			numberOfLines = (int)((PageSize.Height * Zoom.Y / (m_ItemHeight * 100)));
			numberOfColumns = (int)(PageSize.Width * Zoom.X/100 - m_TasksWidth) / (m_DateColumnWidth * Zoom.X/100);
			// Keeps at least one day column when the label column fills the page width.
			if (numberOfColumns < 1)
			{
				numberOfColumns = 1;
			}
			// Rounds up inclusive days over columns: a 10-day span is 11 days, so with 4 columns
			// this gives 3 pages.
			var numberOfPagesPerLine = ((SReport.FinishDate-SReport.StartDate).Days+1) / numberOfColumns + (((SReport.FinishDate - SReport.StartDate).Days + 1) % numberOfColumns == 0 ? 0 : 1);

			//Calcul du nombre de pages 
			int numberOfPageLayouts;
			// Each page gives one fewer line than fits to items: 25 items with 11 lines gives 10
			// per page, so 3 layouts.
			numberOfPageLayouts = SReport.Items.Count / (numberOfLines - 1) + (SReport.Items.Count % (numberOfLines - 1) == 0 ? 0 : 1);

			for (int i = 0; i < numberOfPageLayouts; i++)
			{
				var dateCursorFrom = SReport.StartDate;
				for (int j = 0; j < numberOfPagesPerLine; j++)
				{
					var pageInfo = new PageInfoSimpleReport();
					// Pages are numbered band by band: with 3 pages per band, layout 1, column 0
					// is page 4.
					pageInfo.PageIndex = numberOfPagesPerLine * i + j + 1;
					pageInfo.ColumnIndex = j + 1;
					pageInfo.GridColumnsIndexes = new ArrayList();
					pageInfo.GridColumnsIndexes.Add(dateCursorFrom);
					dateCursorFrom = dateCursorFrom.AddDays(numberOfColumns);
					// The last page's end date is clipped to FinishDate.
					if (dateCursorFrom > SReport.FinishDate)
					{
						pageInfo.GridColumnsIndexes.Add(SReport.FinishDate);
					}
					else
					{
						pageInfo.GridColumnsIndexes.Add(dateCursorFrom);
					}
					pageInfo.GridRowsIndexes = new ArrayList();
					pageInfo.GridRowsIndexes.Add(i * (numberOfLines - 1));
					// The last item index is inclusive: with 25 items and 10 per page, layout 2
					// ends at 24 instead of 29.
					if (((i + 1) * (numberOfLines - 1)) > (SReport.Items.Count))
					{
						pageInfo.GridRowsIndexes.Add((SReport.Items.Count - 1));
					}
					else
					{
						pageInfo.GridRowsIndexes.Add(((i + 1) * (numberOfLines - 1) - 1));
					}
					this.PagesInfo.Add(pageInfo);
				}
			}
			// Stores the number of pages across one band, not the number of day columns.
			m_NumberOfColumns = numberOfPagesPerLine;

			//Libérations
			theGraphic.Dispose();
			theBitmap.Dispose();
		}

		#region Variables Locales
		private int m_DateColumnWidth = 40;
		private int m_NumberOfColumns;
		private int m_TasksWidth;
		private int m_ItemHeight;
		#endregion
		public int NumberOfPages
		{
			get
			{
				return PagesInfo.Count;
			}
		}
		public int DateColumnWidth
		{
			get
			{
				return m_DateColumnWidth;
			}
		}
		public int ItemHeight
		{
			get
			{
				return m_ItemHeight;
			}
		}
		public int TasksWidth
		{
			get
			{
				return m_TasksWidth;
			}
		}
		public int NumberOfRows
		{
			get
			{
				if(m_NumberOfColumns==0)
				{
					return 0;
				}
				int i=0;
				// Rounds the page count up over pages per band, and returns 0 before Compute has
				// run.
				if (this.PagesInfo.Count % m_NumberOfColumns != 0) i = 1;
                return i + PagesInfo.Count / m_NumberOfColumns;
			}
		}
		public int NumberOfColumns
		{
			get
			{
				return m_NumberOfColumns;
			}
		}
		#region Variables Publiques
		public AdvancedPrintSettings m_AdvancedPrintSettings;
		public Point Zoom;
		public SizeF PageSize;
		public WhoDoesWhatWhenReport SReport;
		public ArrayList PagesInfo = new ArrayList();
		#endregion
		public void Dispose()
		{
        }
	}
}
