/*
 * Splits a summary report's fixed list of 32 detail lines into pages that fit the usable page
 * height, measured with the report's header and details fonts at the given zoom. The caller
 * constructs the object and calls Compute once. After that, PagesInfo and the count properties
 * describe the result, which always has a single page column.
 */
using System;
using System.Drawing;
using System.Collections;
using Velvario.ZENBETRO.Print;
using Velvario.Print;

namespace Velvario.Web.HReports
{
	/// <summary>
	/// Summary description for SummaryReportPrintComputations.
	/// </summary>
	public class SummaryReportPrintComputations : IDisposable
	{
		int m_NumberOfColumns;
	
		public ArrayList PagesInfo = new ArrayList();
		public AdvancedPrintSettings m_AdvancedPrintSettings;
		public Point Zoom;
		public Size PageSize;
		public SummaryReport SReport;
		public SummaryReportPrintComputations(SummaryReport _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, Size _UsefulPageSize)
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

			// Line height is the measured height of a sample string plus 2 pixels, scaled by
			// Zoom.Y percent; for example, 14 becomes 16, and at zoom 50 it becomes 8.
			SizeF mSize = mGraphics.MeasureString("ifgpqyYjJxW", SReport.fHeaderFont, 1000, mStringFormat);
			float mHeight = mSize.Height + 2;
			mHeight = mHeight * Zoom.Y/100;
			SizeF mSize1 = mGraphics.MeasureString("ifgpqyYjJxW", SReport.fDetailsFont, 1000, mStringFormat);
			float mHeight1 = mSize1.Height + 2;
			mHeight1 = mHeight1 * Zoom.Y/100;
			ArrayList tmpColumns = new ArrayList();
			ArrayList tmpColumnLine = new ArrayList();
			ArrayList tmpRowLine = new ArrayList();
			// These locals hide the field of the same name; the column count is copied to the
			// field at the end.
			int m_NumberOfColumns = 0;
			int m_NumberOfRows = 0;
			// The only column range holds the indices 0 and 1.
			tmpColumnLine.Add((int) 0);
			tmpColumnLine.Add((int) 1);
			m_NumberOfColumns ++;
			tmpColumns.Add(tmpColumnLine);
			int TotalHeight = (int) mHeight;
			tmpColumnLine = new ArrayList();
			for (int i = 0; i < 32; i++)
			{
				// Each page starts with one header height. When the next detail line would pass
				// the page height, the current list closes and a new page begins with line i,
				// counting the header and that line. If even the first line does not fit below the
				// header, the first list added is empty.
				if (TotalHeight + mHeight1 > PageSize.Height)
				{
					TotalHeight = (int) mHeight + (int) mHeight1;
					m_NumberOfRows ++;
					tmpRowLine.Add(tmpColumnLine);
					tmpColumnLine = new ArrayList();
					tmpColumnLine.Add((int) i);
				}
				else
				{
					TotalHeight += (int) mHeight1;
					tmpColumnLine.Add((int) i);
				}
			}
			m_NumberOfRows ++;
			tmpRowLine.Add(tmpColumnLine);
			PagesInfo.Clear();
			for (int i = 0; i < m_NumberOfRows; i++)
			{
				for (int j = 0; j < m_NumberOfColumns; j++)
				{
					PageInfoSimpleReport PageProperties = new PageInfoSimpleReport();
				
					// PageIndex and ColumnIndex are one-based.
					PageProperties.PageIndex = m_NumberOfColumns * i + j + 1;
					PageProperties.ColumnIndex = j + 1;
				
					PageProperties.GridColumnsIndexes = (ArrayList) tmpColumns[j];
				
					PageProperties.GridRowsIndexes = (ArrayList) tmpRowLine[i];

					PagesInfo.Add(PageProperties);
				}
			}

			this.m_NumberOfColumns = m_NumberOfColumns;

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
	
		
		public int NumberOfRows
		{
			get
			{
				if (m_NumberOfColumns == 0)
				{
					return 0;
				}
				// Rounds up, so 5 pages over 2 columns gives 3 rows.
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
