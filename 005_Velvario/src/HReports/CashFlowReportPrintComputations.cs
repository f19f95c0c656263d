using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    public class CashFlowReportPrintComputations : IDisposable
    {
        private int m_DateColumnWidth = 75;
        private int m_NumberOfColumns = 0;
        private int m_TasksWidth;
        private int m_ItemHeight;
        //Used Internally
        public AdvancedPrintSettings m_AdvancedPrintSettings;
        public Point Zoom;
        public SizeF PageSize;
        public CashFlowReport SReport;
        public ArrayList PagesInfo = new ArrayList();
        public CashFlowReportPrintComputations(CashFlowReport _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, SizeF _UsefulPageSize)
        {
            this.PageSize = _UsefulPageSize;
            this.SReport = _Report;
            this.Zoom = _Zoom;
            this.m_AdvancedPrintSettings = _AdvancedPrintSettings;
        }
        public void Compute()
        {
            //We compute how much pages we need
            Bitmap bmp = new Bitmap(1, 1);
            Graphics graph = Graphics.FromImage(bmp);

            StringFormat TextFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);

            //Compute the wisth and height of the columns
            SizeF size = graph.MeasureString("ifgpqyYjJxW", SReport.fReportFont, 1000, TextFormat);
            // Two pixels of padding over the measured text height; the string takes in ascenders
            // and descenders so the height covers the tallest glyphs.
            float ItemHeight = size.Height + 2; //The height of columns
            //The width of the columns is the size of the text
            float TasksWidth = 0;


            // Zoom is a percentage, so 100 keeps the measured size.
            ItemHeight = ItemHeight * this.Zoom.Y / 100;

            this.m_ItemHeight = (int)ItemHeight;

            using (StringFormat stringFormat = new StringFormat())
            {
                stringFormat.Trimming = StringTrimming.Character;
                foreach (CashFlowReport.CFItem item in SReport.Items)
                {
                    float width = 0;
                    int charactersFitted;
                    int linesFilled;
                    // The name is measured in a box as wide as the page less three date columns,
                    // one line high, so charactersFitted tells how much of the name fits.
                    width = graph.MeasureString(item.name, SReport.fReportFont, new SizeF(this.PageSize.Width - ((this.m_DateColumnWidth * 3)), this.m_ItemHeight), stringFormat, out charactersFitted, out linesFilled).Width;
                    // Names of four characters or fewer are never cut, since cutting four
                    // characters and adding the ellipsis would leave nothing.
                    if (charactersFitted < item.name.Length && !string.IsNullOrEmpty(item.name) && item.name.Length > 4)
                    {
                        // This replaces the item's name in the report itself, so every later draw
                        // or export shows the shortened name.
                        item.name = item.name.Substring(0, charactersFitted - 4) + "...";
                        width = graph.MeasureString(item.name, SReport.fReportFont).Width;
                    }

                    if (width > TasksWidth)
                    {
                        TasksWidth = width;
                    }
                }
            }
            // The cast comes before the zoom multiply, so the width is truncated first and the
            // zoomed result is an integer.
            this.m_TasksWidth = (int)TasksWidth * this.Zoom.X / 100;
            // Number of whole item rows that fit the page height, with item height already zoomed;
            // e.g. page 1000 tall, zoom 100 and item height 15 gives 66 rows. One of them is taken
            // by the date header row, hence the ZoomedPageHeight - 1 below.
            int ZoomedPageHeight = (int)(this.PageSize.Height * Zoom.Y / (m_ItemHeight * 100));
            // Number of date columns that fit beside the task name column. With page width 800,
            // zoom 100, tasks width 200 and date width 75 this is 600 / 75 = 8 columns per page.
            int ZoomedPageWidth = (int)(this.PageSize.Width * Zoom.X / 100.0f - m_TasksWidth) / (m_DateColumnWidth * Zoom.X / 100);

            // Pages across are the date columns split into chunks of ZoomedPageWidth, rounded up;
            // e.g. 20 columns at 8 per page give 3.
            int VerticalPages = SReport.HItems.Count / ZoomedPageWidth + (SReport.HItems.Count % ZoomedPageWidth == 0 ? 0 : 1);
            int HorizontalPages;
            // Pages down are the items split into chunks of ZoomedPageHeight - 1, rounded up. This
            // divides by zero when only one row fits.
            HorizontalPages = SReport.Items.Count / (ZoomedPageHeight - 1) + (SReport.Items.Count % (ZoomedPageHeight - 1) == 0 ? 0 : 1);
            for (int horizontalCounter = 0; horizontalCounter < HorizontalPages; horizontalCounter++)
            {
                for (int verticalCounter = 0; verticalCounter < VerticalPages; verticalCounter++)
                {
                    PageInfoSimpleReport Ppi = new PageInfoSimpleReport();
                    // Pages are numbered row by row: every page across for the first band of
                    // items, then the next band.
                    Ppi.PageIndex = VerticalPages * horizontalCounter + verticalCounter + 1;
                    Ppi.ColumnIndex = verticalCounter + 1;
                    Ppi.GridColumnsIndexes = new ArrayList();
                    Ppi.GridColumnsIndexes.Add(verticalCounter * ZoomedPageWidth);
                    // The last band across can be short, so its end index is clamped to the last
                    // date column.
                    if ((verticalCounter + 1) * ZoomedPageWidth > SReport.HItems.Count)
                    {
                        // GridColumnsIndexes holds an inclusive [first, last] pair of HItems
                        // indexes, read that way by PrintPage.
                        Ppi.GridColumnsIndexes.Add(SReport.HItems.Count - 1);
                    }
                    else
                    {
                        Ppi.GridColumnsIndexes.Add((verticalCounter + 1) * ZoomedPageWidth - 1);
                    }
                    Ppi.GridRowsIndexes = new ArrayList();
                    Ppi.GridRowsIndexes.Add(horizontalCounter * (ZoomedPageHeight - 1));
                    // Same clamp for rows; GridRowsIndexes is an inclusive [first, last] pair of
                    // Items indexes.
                    if ((horizontalCounter + 1) * (ZoomedPageHeight - 1) > SReport.Items.Count)
                    {
                        Ppi.GridRowsIndexes.Add(SReport.Items.Count - 1);
                    }
                    else
                    {
                        Ppi.GridRowsIndexes.Add((horizontalCounter + 1) * (ZoomedPageHeight - 1) - 1);
                    }
                    this.PagesInfo.Add(Ppi);
                }
            }
            this.m_NumberOfColumns = VerticalPages;
            graph.Dispose();
            bmp.Dispose();
        }
        public int NumberOfPages
        {
            get
            {
                return this.PagesInfo.Count;
            }
        }
        public int DateColumnWidth
        {
            get
            {
                return this.m_DateColumnWidth;
            }
        }
        public int ItemHeight
        {
            get
            {
                return this.m_ItemHeight;
            }
        }
        public int TasksWidth
        {
            get
            {
                return this.m_TasksWidth;
            }
        }
        public int NumberOfRows
        {
            get
            {
                if (this.m_NumberOfColumns == 0) return 0;
                return ((this.PagesInfo.Count % this.m_NumberOfColumns == 0) ? 0 : 1) + (this.PagesInfo.Count / this.m_NumberOfColumns);
            }
        }
        public int NumberOfColumns
        {
            get
            {
                return this.m_NumberOfColumns;
            }
        }
        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion
    }
}
