using System;
using System.Collections;
using System.Drawing;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// The grid of a simple report: one column per column of the report's table and one row per
    /// task or resource that passes the report's filter, in the order of its sort. It is built again
    /// by RefreshGrid whenever NeedsRefresh is set, and prints any block of its rows and columns
    /// at a point of a page.
    /// </summary>
    public class RGridControl : IDisposable
    {
        /// <summary>
        /// Height of the column titles, in pixels at 100%.
        /// </summary>
        private const int HeaderHeight = 24;

        public MPPFile mFile;
        public ReportBase ParentReport;
        public Lang Lang;
        public int DatePattern;
        public ScreenTypes ScreenType = ScreenTypes.NONE;
        public RColumnsCollection TColumns;
        public RRowsCollection TRows;
        public bool NeedsRefresh = true;

        public void Init(MPPFile _File, ReportBase _Report)
        {
            mFile = _File;
            ParentReport = _Report;
            Lang = mFile.Lang;
            DatePattern = mFile.OptionsViewDate.Default;
            // The filter is looked up once, so the values a filter asks for are kept between
            // refreshes. Both simple reports, this library's and the web's
            // (Velvario.Web.HReports.SimpleReport), name it in their Definition.
            if (_Report.mFilter == null)
                _Report.mFilter = _Report.GetFilterByName((string)((dynamic)_Report).Definition.Filter);
            NeedsRefresh = true;
        }

        public int ItemsCount
        {
            get { return TRows == null ? 0 : TRows.Count; }
        }

        /// <summary>
        /// The measuring surface the detail lists size their text on.
        /// </summary>
        public Graphics CreateGraphics()
        {
            return RCell.GraphicsForMeasurement;
        }

        /// <summary>
        /// Builds the columns from the report's table and the rows from the project's tasks or
        /// resources: sorted by the report's sort, then filtered by its filter.
        /// </summary>
        public void RefreshGrid()
        {
            if (!NeedsRefresh && TRows != null)
                return;
            Dispose();
            Table table = ParentReport.mTable;
            TColumns = table == null ? new RColumnsCollection(this) : new RColumnsCollection(this, table, HeaderHeight);
            bool resources = ParentReport.ReportClassType == ClassType.Resource;
            ArrayList items = resources ? mFile.AllResources : mFile.AllTasks;
            if (ParentReport.Sort != null)
                items = ParentReport.Sort.SortList(items);
            if (ParentReport.mFilter != null)
                items = ParentReport.mFilter.FilterList(items, false, "");
            TRows = new RRowsCollection(this, items, TColumns, mFile.ProjectHeader.ShowProjectSummaryTask, ScreenType);
            NeedsRefresh = false;
        }

        /// <summary>
        /// Prints the columns colsIdx of the rows rowsIdx with the column titles above them, from
        /// the point location on; the rows' details (links, assignments, notes) go below each row,
        /// on the first page across only.
        /// </summary>
        public void Print(Graphics g, Point location, Point zoom, ArrayList rowsIdx, ArrayList colsIdx, int pageRow, int pageCol)
        {
            float x = location.X, y = location.Y;
            float headerHeight = TColumns.Height * zoom.Y / 100f;
            foreach (int c in colsIdx)
            {
                RColumn column = TColumns[c];
                float width = column.Width * zoom.X / 100f;
                g.FillRectangle(Brushes.Gainsboro, x, y, width, headerHeight);
                g.DrawRectangle(Pens.Gray, x, y, width, headerHeight);
                column.Draw(g, x, y, true, zoom.X, zoom.Y);
                x += width;
            }
            y += headerHeight;
            foreach (int r in rowsIdx)
            {
                RRow row = TRows[r];
                x = location.X;
                foreach (int c in colsIdx)
                {
                    RCell cell = (RCell)row.Cells[c];
                    cell.Draw(g, x, y, zoom.X, zoom.Y);
                    x += cell.PColumn.Width * zoom.X / 100f;
                }
                y += row.Height * zoom.Y / 100f;
                if (row.ExtraInfoHeight > 0)
                {
                    if (pageCol == 0)
                        row.DrawExtraInfo(g, location.X + TColumns[0].Width * zoom.X / 100f, y);
                    y += row.ExtraInfoHeight;
                }
            }
        }

        public void Dispose()
        {
            if (TRows != null)
                TRows.Dispose();
            if (TColumns != null)
                TColumns.Dispose();
            TRows = null;
            TColumns = null;
        }
    }
}
