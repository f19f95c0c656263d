/*
 * Splits a visual table report into printed pages laid out as a grid of page rows and page
 * columns. Compute first flows the title and charts onto leading pages. It then groups grid
 * columns by page width and grid rows by page height, splitting rows that are too tall into extra
 * rows. Finally it numbers each page as columns * row + column + 1, where row and column count
 * from zero. Chart-only pages get blank companion pages so that each page row spans every column
 * group. Compute changes the report's column widths, element positions and grid row list in place,
 * and the page and row counts are only meaningful after it has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Velvario.HReports;
using Velvario.MPPPCL.Mpp;
using Velvario.MPPPCL.Support.Collections;
using Velvario.MPPPCL.Support.Strings;
using Velvario.Print;
using Velvario.Reports.NewVisualReports.VisualElements;

namespace Velvario.Reports.NewVisualReports
{
    public class VisualReportPrintComputations : IDisposable
    {
        /// <summary>
        /// Compute clears this list, then swaps in a new list in final page order.
        /// </summary>
        public List<PageInfoVisualTableReport> PagesInfo = new List<PageInfoVisualTableReport>();
        /// <summary>
        /// Read as percentages; Y scales the column header height.
        /// </summary>
        public Point Zoom;
        /// <summary>
        /// Usable printable area; every width and height test below is made against it.
        /// </summary>
        public SizeF PageSize;
        public VisualTableReport Report;
        /// <summary>
        /// Number of column groups from the last Compute, zero before the first call.
        /// </summary>
        private int m_NumberOfColumns;



        /// <summary>
        /// Stores the report, zoom and usable page size; no layout happens until Compute runs.
        /// </summary>
        public VisualReportPrintComputations(VisualTableReport _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, SizeF _UsefulPageSize)
        {
            PageSize = _UsefulPageSize;
            Report = _Report;
            Zoom = _Zoom;
        }


        public void Compute()
        {
            // The 1x1 bitmap exists only to supply a Graphics object for measuring text.
            using (Bitmap bitmap = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    RGridControl tmpGrid = Report.mGrid;
                    // Zoomed header height, truncated by integer division: a header 20 high at
                    // zoom 150 gives 30. Each grid page starts below it.
                    int y = tmpGrid.TColumns.Height * Zoom.Y / 100;

                    // l_GC gets one list of column indexes per column group and l_GR one list of
                    // row indexes per grid page row; l_GroupRow is the group being filled.
                    ArrayList l_GC = new ArrayList();
                    ArrayList l_GR = new ArrayList();
                    ArrayList l_GroupRow = new ArrayList();

                    // l_NumberOfRows counts page rows of both kinds, while l_BlanckRowsNumber
                    // records how many hold only charts, so grid page row j maps to l_GR[j -
                    // l_BlanckRowsNumber].
                    int l_NumberOfColumns = 0;
                    int l_NumberOfRows = 0;
                    int l_BlanckRowsNumber = 0;

                    // topPosPlus is the top of the current chart line, leftPosPlus the next free x
                    // on it, and topPosPlusMax the lowest chart bottom so far, which becomes the
                    // next line's top.
                    float topPosPlus = 0;
                    float leftPosPlus = 0;
                    float topPosPlusMax = 0;

                    PagesInfo.Clear();
                    PageInfoVisualTableReport info;

                    //process charts
                    info = new PageInfoVisualTableReport();
                    // The title sits at the page origin and pushes the charts down by its height
                    // plus 10.
                    if (Report.m_Title != null)
                    {
                        topPosPlus += Report.m_Title.Rectangle.Height + 10;
                        info.VisualElements.Add(new PageInfoVisualTableReport.VisualElementInfo(Report.m_Title, Point.Empty));
                    }

                    foreach (ChartElement item in Report.m_Charts)
                    {
                        // Each chart is reset to the origin so the Offset calls below give an
                        // absolute position, even when Compute runs again.
                        item.Rectangle.X = 0;
                        item.Rectangle.Y = 0;

                        // Charts go left to right: with a width of 600, charts of 250, 250 and 200
                        // put the third one on a new line at the lowest bottom of the first two.
                        if (leftPosPlus + item.Rectangle.Width <= PageSize.Width)
                        {
                            item.Rectangle.Offset(leftPosPlus, topPosPlus);
                            leftPosPlus += item.Rectangle.Width;
                            topPosPlusMax = Math.Max(topPosPlusMax, item.Rectangle.Bottom);
                        }
                        else
                        {
                            leftPosPlus = 0;
                            topPosPlus = topPosPlusMax;

                            // After wrapping, the page is closed when 100 units or less would
                            // remain below the new line, and the next line starts at the top of a
                            // fresh page.
                            if (topPosPlus + 100 >= PageSize.Height)
                            {
                                // This stores the chart-row index; it is renumbered after
                                // the grid pass.
                                info.PageIndex = l_NumberOfRows;
                                info.ColumnIndex = 1;
                                PagesInfo.Add(info);
                                l_NumberOfRows++;
                                info = new PageInfoVisualTableReport();
                                topPosPlus = 0;
                                topPosPlusMax = 0;
                            }

                            // The wrapped chart starts at the left edge of the new line.
                            item.Rectangle.Offset(leftPosPlus, topPosPlus);
                            leftPosPlus += item.Rectangle.Width;
                            topPosPlusMax = Math.Max(topPosPlusMax, item.Rectangle.Bottom);
                        }

                        // The recorded offset is the chart's absolute position on its page.
                        info.VisualElements.Add(new PageInfoVisualTableReport.VisualElementInfo(item, item.Rectangle.Location));

                        // Also closes the page right after placing a chart when the current line
                        // top leaves 100 units or less.
                        if (topPosPlus + 100 >= PageSize.Height)
                        {
                            info.PageIndex = l_NumberOfRows;
                            info.ColumnIndex = 1;
                            PagesInfo.Add(info);
                            l_NumberOfRows++;
                            info = new PageInfoVisualTableReport();
                        }
                    }

                    // Chart-only page rows end here; grid page rows are numbered from this count.
                    l_BlanckRowsNumber = l_NumberOfRows;

                    if (info != null)
                    {
                        // The open page's content ends at its lowest element bottom, or 0 when it
                        // is empty; the grid starts 10 below that.
                        topPosPlus = info.VisualElements.Count == 0 ? 0 : info.VisualElements.Select(el => el.DrawOffset.Y + el.VisualElement.Rectangle.Height).Max();
                        topPosPlus += 10; //additional space after charts 

                        // If less than 100 units would be left for the grid, the chart page is
                        // closed and the grid starts at the top of the next page, which also moves
                        // the first grid page row.
                        if (topPosPlus + 100 > PageSize.Height)
                        {
                            info.PageIndex = l_NumberOfRows;
                            info.ColumnIndex = 1;
                            PagesInfo.Add(info);
                            l_NumberOfRows++;
                            info = new PageInfoVisualTableReport();
                            topPosPlus = 0;
                            l_BlanckRowsNumber = l_NumberOfRows;
                        }
                    }


                    // Columns and rows are grouped only when the grid has items; otherwise both
                    // counts stay as the chart pass left them.
                    if (tmpGrid.ItemsCount > 0)
                    {
                        float sumCol = 0;
                        //Process the columns
                        for (int c = 0; c < tmpGrid.TColumns.Count; c++)
                        {
                            // A column wider than the page is narrowed to 5 less than the page
                            // width so that it fits alone on one page.
                            if (tmpGrid.TColumns[c].Width > PageSize.Width)
                            {
                                tmpGrid.TColumns[c].Width = PageSize.Width - 5;
                            }

                            // Greedy grouping: with a page width of 600 and column widths of 300,
                            // 400 and 200, the groups are [0] and [1, 2], because 400 + 200 = 600
                            // is not over the limit.
                            if (sumCol + tmpGrid.TColumns[c].Width > PageSize.Width)
                            {
                                l_NumberOfColumns++;
                                sumCol = tmpGrid.TColumns[c].Width;

                                l_GC.Add(l_GroupRow);
                                l_GroupRow = new ArrayList();
                                l_GroupRow.Add(c);
                            }
                            else
                            {
                                sumCol += tmpGrid.TColumns[c].Width;
                                l_GroupRow.Add(c);
                            }
                        }
                        // Counts the last open group, which the loop never closes; after this,
                        // l_NumberOfColumns equals the number of lists in l_GC.
                        l_NumberOfColumns++;


                        l_GC.Add(l_GroupRow);


                        //Process the rows
                        StringFormat format = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);
                        Font font7 = new Font("Arial", 7);
                        // One detail line is the measured height of a sample text in 7 point Arial
                        // plus 2; every extra row height below is built from this value.
                        float singleLineHeight2 = (g.MeasureString("ifgpqyYjJxW", font7, 1000, format).Height + 2);
                        // Used height on the current page starts below the column header.
                        int l_CurrentRowHeight = y;
                        l_GroupRow = new ArrayList();
                        for (int c = 0; c < tmpGrid.TRows.Count; c++)
                        {
                            RRow actualRow = tmpGrid.TRows[c];
                            // Extra height is rebuilt from zero on each Compute so repeated calls
                            // do not add to it.
                            actualRow.ExtraInfoHeight = 0;

                            if (actualRow.Tag != null)
                            {
                                int indent;
                                int predcount;
                                int sucCount;
                                if (actualRow.Tag is Task)
                                {
                                    Task task = (Task)actualRow.Tag;
                                    // A relation list takes one line per entry plus one heading
                                    // line, or none when the detail is off or the list is empty: 3
                                    // predecessors give 4 lines.
                                    predcount = Report.Details.TaskPredecessors && task.Predecessors != null &&
                                                task.Predecessors.Count > 0
                                        ? task.Predecessors.Count + 1
                                        : 0;
                                    sucCount = Report.Details.TaskSuccessors && task.Successors != null &&
                                               task.Successors.Count > 0
                                        ? task.Successors.Count + 1
                                        : 0;
                                    // Predecessors and successors reserve only the larger of their
                                    // two line counts, so 4 and 2 lines reserve 4.
                                    indent = Math.Max(sucCount, predcount);

                                    if (predcount > 0)
                                    {
                                        // Relation lists are rebuilt from the task with this row
                                        // as owner, true for predecessors and false for
                                        // successors.
                                        actualRow._RepPredecessors = new RepRelationsList(actualRow, true);
                                        for (int i = 0; i < task.Predecessors.Count; i++)
                                        {
                                            actualRow._RepPredecessors.Add(new RepRelation(actualRow, task.Predecessors[i]));
                                        }
                                    }

                                    if (sucCount > 0)
                                    {
                                        actualRow._RepSuccessors = new RepRelationsList(actualRow, false);
                                        for (int i = 0; i < task.Successors.Count; i++)
                                        {
                                            actualRow._RepSuccessors.Add(new RepRelation(actualRow, task.Successors[i]));
                                        }
                                    }

                                    actualRow.ExtraInfoHeight += (int)(indent * singleLineHeight2);

                                    if (Report.Details.AssignmentsSchedule && task.ResourceAssignments != null && task.ResourceAssignments.Count > 0)
                                    {
                                        // Schedules take one line per assignment plus a heading
                                        // line.
                                        actualRow.ExtraInfoHeight += (int)((task.ResourceAssignments.Count + 1) * singleLineHeight2);

                                        actualRow._RepSchedules = new RepSchedulesList(actualRow, true);
                                        // The array is filled once per assignment with ID, name,
                                        // units, work, delay, start and finish, then passed to a
                                        // new RepSchedule.
                                        string[] strRow = new string[7];
                                        for (int i = 0; i < task.ResourceAssignments.Count; i++)
                                        {
                                            ResourceAssignment ra = (ResourceAssignment)(task.ResourceAssignments[i]);

                                            if (ra.Resource != null)
                                            {
                                                strRow[0] = ra.Resource.ID.ToString();
                                                strRow[1] = ra.ResourceName;
                                                strRow[2] = ra.Units.ToString();
                                                strRow[3] = ra.Work.ToString(Global.lang);
                                                // A missing delay is shown as an empty string.
                                                strRow[4] = ra.Delay != null ? ra.Delay.ToString(Global.lang) : "";
                                                // Dates use the owning grid's date pattern.
                                                strRow[5] = ra.Start.ToString(actualRow.ParentGrid.DatePattern);
                                                strRow[6] = ra.Finish.ToString(actualRow.ParentGrid.DatePattern);

                                                actualRow._RepSchedules.Add(new RepSchedule(actualRow, strRow));
                                            }
                                        }
                                    }

                                    if (Report.Details.TaskNotes && task.Notes != null && task.NotesText != "")
                                    {
                                        // Notes are measured wrapped at 50 less than the page
                                        // width and take one extra line on top of their measured
                                        // height.
                                        int h = (int)g.MeasureString(task.NotesText, font7, (int)PageSize.Width - 50, format).Height;
                                        actualRow.ExtraInfoHeight += (int)(singleLineHeight2 + h);
                                        actualRow._Notes = task.NotesText;
                                    }
                                }
                                else if (actualRow.Tag is Resource)
                                {
                                    Resource resource = (Resource)actualRow.Tag;

                                    if (Report.Details.AssignmentsSchedule && resource.ResourceAssignments != null && resource.ResourceAssignments.Count > 0)
                                    {
                                        // Resource rows reserve lines the same way, listing the
                                        // task side of each assignment.
                                        actualRow.ExtraInfoHeight += (int)((resource.ResourceAssignments.Count + 1) * singleLineHeight2);

                                        actualRow._RepSchedules = new RepSchedulesList(actualRow, false);
                                        string[] strRow = new string[7];
                                        for (int i = 0; i < resource.ResourceAssignments.Count; i++)
                                        {
                                            ResourceAssignment ra = (ResourceAssignment)(resource.ResourceAssignments[i]);

                                            strRow[0] = ra.Task.VisibleID.ToString();
                                            strRow[1] = ra.TaskName;
                                            strRow[2] = ra.Units.ToString();
                                            strRow[3] = ra.Work.ToString(Global.lang);
                                            strRow[4] = (ra.Delay != null) ? ra.Delay.ToString(Global.lang) : "";
                                            strRow[5] = ra.Start.ToString(actualRow.ParentGrid.DatePattern);
                                            strRow[6] = ra.Finish.ToString(actualRow.ParentGrid.DatePattern);

                                            actualRow._RepSchedules.Add(new RepSchedule(actualRow, strRow));
                                        }
                                    }

                                    // Resource notes are controlled by the same TaskNotes setting
                                    // as task notes.
                                    if (Report.Details.TaskNotes && resource.Notes != null && resource.NotesText != "")
                                    {
                                        int h = (int)g.MeasureString(resource.NotesText, font7, (int)PageSize.Width - 50, format).Height;
                                        actualRow.ExtraInfoHeight += (int)(singleLineHeight2 + h);
                                        actualRow._Notes = resource.NotesText;
                                    }
                                }
                            }

                            // Height available to grid rows; only the first grid page row loses
                            // the space taken by the charts above it.
                            float l_CurrentPageHeight = PageSize.Height;

                            if (l_NumberOfRows == l_BlanckRowsNumber)
                            {
                                l_CurrentPageHeight -= topPosPlus;
                                // On that page the grid element moves down to start below the
                                // charts.
                                Report.m_Grid.Rectangle.Y = topPosPlus;
                            }

                            // A row that does not fit closes the current page row, unless that
                            // page holds only the header; either way the row then starts the next
                            // page row.
                            if (l_CurrentRowHeight + actualRow.Height + actualRow.ExtraInfoHeight > l_CurrentPageHeight)
                            {
                                if (l_CurrentRowHeight > y)
                                {
                                    l_NumberOfRows++;
                                    l_GR.Add(l_GroupRow);
                                }

                                // A row too tall for a page even on its own is split: detail lines
                                // are moved from its front into new rows inserted before it, and
                                // each new row becomes its own page row.
                                while (y + actualRow.Height + actualRow.ExtraInfoHeight >= l_CurrentPageHeight)
                                {
                                    RRow newRow = new RRow(actualRow.ParentGrid, actualRow.Tag, tmpGrid.TColumns.GetList(), actualRow.Parent, actualRow.Tag2);

                                    // Items move one at a time, each shifting one line of height
                                    // from the original row to the new row, while the header plus
                                    // the new row stay under the page height less another header
                                    // height.
                                    while (actualRow._RepPredecessors.Count > 0 &&
                                           y + newRow.Height + newRow.ExtraInfoHeight < l_CurrentPageHeight - y)
                                    {
                                        newRow._RepPredecessors.Add(actualRow._RepPredecessors.GetAt(0));
                                        actualRow._RepPredecessors.RemoveAt(0);
                                        newRow.ExtraInfoHeight += (int)singleLineHeight2;
                                        actualRow.ExtraInfoHeight -= (int)singleLineHeight2;
                                    }

                                    while (actualRow._RepSuccessors.Count > 0 &&
                                           y + newRow.Height + newRow.ExtraInfoHeight < l_CurrentPageHeight - y)
                                    {
                                        newRow._RepSuccessors.Add(actualRow._RepSuccessors.GetAt(0));
                                        actualRow._RepSuccessors.RemoveAt(0);
                                        newRow.ExtraInfoHeight += (int)singleLineHeight2;
                                        actualRow.ExtraInfoHeight -= (int)singleLineHeight2;
                                    }

                                    while (actualRow._RepSchedules.Count > 0 &&
                                           y + newRow.Height + newRow.ExtraInfoHeight < l_CurrentPageHeight - y)
                                    {
                                        newRow._RepSchedules.Add(actualRow._RepSchedules.GetAt(0));
                                        actualRow._RepSchedules.RemoveAt(0);
                                        newRow.ExtraInfoHeight += (int)singleLineHeight2;
                                        actualRow.ExtraInfoHeight -= (int)singleLineHeight2;
                                    }

                                    // When nothing could be moved, splitting stops and the rest of
                                    // the row is placed as is, so the loop cannot run forever.
                                    if (newRow.ExtraInfoHeight == 0)
                                    {
                                        break;
                                    }

                                    // Inserting at c pushes the original row to c + 1, and the
                                    // increment keeps c on it so that the outer loop does not
                                    // visit it twice.
                                    tmpGrid.TRows.InsertAt(c, newRow);
                                    l_GroupRow = new ArrayList();
                                    l_GroupRow.Add(c);
                                    l_NumberOfRows++;
                                    l_GR.Add(l_GroupRow);
                                    c++;
                                }
                                // The rest of the row opens a new page row below the header.
                                l_CurrentRowHeight = y + actualRow.Height + actualRow.ExtraInfoHeight;
                                l_GroupRow = new ArrayList();
                                l_GroupRow.Add(c);
                            }
                            else
                            {
                                l_CurrentRowHeight += actualRow.Height + actualRow.ExtraInfoHeight;
                                l_GroupRow.Add(c);
                            }
                        }
                        // Closes the last page row of the grid.
                        l_NumberOfRows++;
                        l_GR.Add(l_GroupRow);
                    }

                    // With no grid items, a chart page that still holds elements is closed here,
                    // and an empty one is dropped.
                    if (tmpGrid.ItemsCount == 0 && info != null && info.VisualElements.Count > 0)
                    {
                        info.PageIndex = l_NumberOfRows;
                        info.ColumnIndex = 1;
                        PagesInfo.Add(info);
                        l_NumberOfRows++;
                        info = null;
                    }

                    // Chart pages are renumbered into the page grid and padded with blank pages:
                    // with 3 column groups, chart row 1 becomes page 4, and blank pages 5 and 6
                    // take columns 2 and 3.
                    List<PageInfoVisualTableReport> l_PagesInfoTemp = new List<PageInfoVisualTableReport>();
                    foreach (PageInfoVisualTableReport item in PagesInfo)
                    {
                        int rowindex = item.PageIndex;
                        item.PageIndex = l_NumberOfColumns * rowindex + 1;
                        l_PagesInfoTemp.Add(item);
                        for (int i = 1; i < l_NumberOfColumns; i++)
                        {
                            l_PagesInfoTemp.Add(new PageInfoVisualTableReport() { PageIndex = l_NumberOfColumns * rowindex + i + 1, ColumnIndex = i + 1, IsBlank = true });  //add blanks for charts
                        }
                    }
                    PagesInfo = l_PagesInfoTemp;


                    // Each grid page row gets one page per column group, numbered columns * j + i
                    // + 1; with 2 groups and j = 3, these are pages 7 and 8.
                    for (int j = l_BlanckRowsNumber; j < l_NumberOfRows; j++)
                    {
                        for (int i = 0; i < l_NumberOfColumns; i++)
                        {
                            // A chart page that is still open becomes the first grid page, so its
                            // title and charts share that page with the first grid slice; later
                            // pages are created new.
                            if (info == null)
                            {
                                info = new PageInfoVisualTableReport();
                            }

                            info.PageIndex = l_NumberOfColumns * j + i + 1;
                            info.ColumnIndex = i + 1;
                            info.GridColumnsIndexes = (ArrayList)l_GC[i];
                            info.GridRowsIndexes = (ArrayList)l_GR[j - l_BlanckRowsNumber];

                            // The grid element is one shared object, and its rectangle is set to
                            // the whole page on each pass.
                            Report.m_Grid.Rectangle.Width = PageSize.Width;
                            Report.m_Grid.Rectangle.Height = PageSize.Height;

                            PointF drawOffset = PointF.Empty;
                            // Only the first grid page row is drawn below the charts; all other
                            // rows start at the top.
                            if (j == l_BlanckRowsNumber)
                            {
                                drawOffset = new PointF(0, topPosPlus);
                            }

                            info.VisualElements.Add(new PageInfoVisualTableReport.VisualElementInfo(Report.m_Grid, drawOffset));
                            PagesInfo.Add(info);
                            info = null;
                        }
                    }

                    // Kept for NumberOfColumns and NumberOfRows.
                    m_NumberOfColumns = l_NumberOfColumns;
                }
            }
        }

        /// <summary>
        /// Counts every page, blank chart companion pages included.
        /// </summary>
        public int NumberOfPages
        {
            get { return PagesInfo.Count; }
        }

        public int NumberOfRows
        {
            get
            {
                // With zero column groups the row count is zero, which also avoids dividing by
                // zero.
                if (m_NumberOfColumns == 0) { return 0; }

                // Ceiling of pages divided by columns: 7 pages in 3 columns give 2 full rows plus
                // 1.
                return (PagesInfo.Count % m_NumberOfColumns == 0 ? 0 : 1) + PagesInfo.Count / m_NumberOfColumns;
            }
        }

        public int NumberOfColumns { get { return m_NumberOfColumns; } }

        public void Dispose()
        {
        }
    }
}
