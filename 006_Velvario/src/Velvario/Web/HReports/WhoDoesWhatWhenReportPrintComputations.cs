/*
 * Splits a who-does-what-when report into a grid of pages. Rows of pages divide the resource and
 * assignment lines by page height. Columns of pages divide the date range by how many days fit
 * beside the label column. Compute must run before any property is read; after it, NumberOfColumns
 * holds the number of page columns rather than the days per page used inside Compute.
 */
using System;
using System.Drawing;
using System.Collections;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;

namespace Velvario.Web.HReports
{
	public class WhoDoesWhatWhenReportPrintComputations : IDisposable
	{
		int m_NumberOfColumns;
		/// <summary>
		/// Width of one day column in pixels, before zoom.
		/// </summary>
		int m_DateColumnWidth = 40;
		int m_TasksWidth;
		
		int m_ItemHeight;
		public ArrayList PagesInfo = new ArrayList();
		public AdvancedPrintSettings m_AdvancedPrintSettings;
		public Point Zoom;
		public Size PageSize;
		public WhoDoesWhatWhenReport SReport;
		public WhoDoesWhatWhenReportPrintComputations(WhoDoesWhatWhenReport _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, Size _UsefulPageSize)
		{
			PageSize = _UsefulPageSize;
			SReport = _Report;
			Zoom = _Zoom;
			m_AdvancedPrintSettings = _AdvancedPrintSettings;
		}

		public void Compute()
		{
			Bitmap mBitmap = new Bitmap(1, 1);
			Graphics mGraphics = Graphics.FromImage(mBitmap);

			StringFormat mStringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);

			SizeF mSize = mGraphics.MeasureString("ifgpqyYjJxW", SReport.fReportFont, 1000, mStringFormat);
			float mHeight = mSize.Height + 2;
			mHeight = mHeight * Zoom.Y/100;
			m_ItemHeight = (int) mHeight;
		
			// calculate the longest box left
			float longestWidth = 0;
			foreach (object Item in SReport.Items)
			{
				float tmpWid = 0;
				// Only items whose exact type is Resource get a two-space indent; every other item
				// is cast to ResourceAssignment and its task name gets a five-space indent.
				if (Item.GetType() == typeof(Resource))
				{
					Resource currItem = (Resource)Item;
					SizeF tmpSize = mGraphics.MeasureString("  " + currItem.Name, SReport.fReportFont);
					
					tmpWid = tmpSize.Width;
				}
				else
				{
					ResourceAssignment currItem = (ResourceAssignment)Item;
					SizeF tmpSize = mGraphics.MeasureString("     " + currItem.Task.Name, SReport.fReportFont);
					
					tmpWid = tmpSize.Width;
				}
				if (tmpWid > longestWidth)
				{
					longestWidth = tmpWid;
				}
			}

			// apply the zoom
			m_TasksWidth = (int) longestWidth * Zoom.X/100;

			// Lines per page is height*Zoom.Y/(m_ItemHeight*100) minus one line. For example,
			// height 1000, zoom 100 and item height 20 give 49, so 100 items fill 2 pages plus
			// part of a third: 3 page rows.
			int m_NumberOfRows = (SReport.Items.Count/(PageSize.Height*Zoom.Y/(m_ItemHeight*100)-1)) + ((SReport.Items.Count % (PageSize.Height*Zoom.Y/(m_ItemHeight*100)-1) == 0)?0:1);
					
			// Days per page is the usable width less the label column, divided by one zoomed day
			// column, with a minimum of 1; for example, width 800, zoom 100 and labels 200 give
			// 600/40 = 15.
			m_NumberOfColumns = (PageSize.Width * Zoom.X/100 - m_TasksWidth)/(m_DateColumnWidth*Zoom.X/100);
			if (m_NumberOfColumns < 1)
			{
				m_NumberOfColumns = 1;
			}

			TimeSpan totalDuration = SReport.FinishDate - SReport.StartDate;
			int totalDays = (int)Math.Ceiling(totalDuration.TotalDays);

			// Page columns round up, so 40 days at 15 per page gives 3.
			int ColumnIndexes = totalDays / m_NumberOfColumns + ((totalDays % m_NumberOfColumns == 0) ? 0 : 1);

			for (int i = 0; i < m_NumberOfRows; i++)
			{
				// Each row of pages restarts at StartDate, so all rows share the same date ranges.
				DateTime Start = SReport.StartDate;
				for (int j = 0; j < ColumnIndexes; j++)
				{
					PageInfoSimpleReport PageProperties = new PageInfoSimpleReport();
				
					PageProperties.PageIndex = ColumnIndexes * i + j + 1;
					PageProperties.ColumnIndex = j + 1;
					
					PageProperties.GridColumnsIndexes = new ArrayList();
				
					PageProperties.GridColumnsIndexes.Add(Start);
					Start = Start.AddDays(m_NumberOfColumns);
					
					// On the last page column, the end of the range is clamped to FinishDate.
					if (Start > SReport.FinishDate)
					{
						PageProperties.GridColumnsIndexes.Add(SReport.FinishDate);
					}
					else
					{
						PageProperties.GridColumnsIndexes.Add(Start);	
					}			

					PageProperties.GridRowsIndexes = new ArrayList();
					// The row range holds the first and last item index, both inclusive; with 49
					// lines per page and 100 items, page row 2 spans 98 to 146, clamped to 99.
					PageProperties.GridRowsIndexes.Add(i*((PageSize.Height*Zoom.Y/(m_ItemHeight*100))-1));
					if ((i+1)*(PageSize.Height*Zoom.Y/(m_ItemHeight*100)-1) > SReport.Items.Count)
					{
						PageProperties.GridRowsIndexes.Add(SReport.Items.Count-1);
					}
					else
					{	
						PageProperties.GridRowsIndexes.Add((i+1)*(PageSize.Height*Zoom.Y/(m_ItemHeight*100)-1)-1);
					}
					PagesInfo.Add(PageProperties);
				}
			}

			// From here on, NumberOfColumns and NumberOfRows count pages, not days.
			m_NumberOfColumns = ColumnIndexes;

			mGraphics.Dispose();
			mBitmap.Dispose();
		}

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
				if (m_NumberOfColumns == 0)
				{
					return 0;
				}
				return ((PagesInfo.Count % m_NumberOfColumns == 0) ? 0 : 1) + PagesInfo.Count / m_NumberOfColumns;
			}
		}

		public int NumberOfColumns
		{
			get
			{
				return m_NumberOfColumns;
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
