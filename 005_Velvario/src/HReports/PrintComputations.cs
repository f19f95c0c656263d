/*
 * Estimates how many pages a project status report needs. It measures fonts on a throwaway 1×1
 * bitmap, counts the logical rows the report will draw (a fixed header block, goal lines, and the
 * late and over-budget task blocks), and simulates filling pages with them. The result is a single
 * column of pages with one PageInfoSimpleReport each. The constructor only stores its inputs;
 * Compute must run before the page and row counts mean anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvario.Print;
using System.Collections;
using Velvario.ZENBETRO.Mpp;
using Velvario.MPPPCL.src.support.ProjectGoals;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Velvario.HReports
{
    public class ProjectStatusReportPrintComputations:IDisposable
    {
        private int m_NumberOfColumns = 0;
        //Used Internally
        public AdvancedPrintSettings m_AdvancedPrintSettings;
        public Point Zoom;
        public SizeF PageSize;
        public ProjectStatusReport SReport;
        public ArrayList PagesInfo = new ArrayList();
        private int m_NumberOfRowsInPages;
        public ProjectStatusReportPrintComputations(ProjectStatusReport _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, SizeF _UsefulPageSize)
        {
            this.PageSize = _UsefulPageSize;
            this.SReport = _Report;
            this.Zoom = _Zoom;
            this.m_AdvancedPrintSettings = _AdvancedPrintSettings;
        }
        /// <summary>
        /// Uses the sample text with tall and deep letters so that the measured heights cover
        /// ascenders and descenders. Each height gets 8 units of padding and is scaled by the
        /// vertical zoom percent. For example, a height of 14 becomes 22, or 11 at 50 percent zoom.
        /// </summary>
        public void Compute(ProjectStatusReport projectStatusReport, Velvario.ZENBETRO.Mpp.MPPFile file)
        {
            //We compute how much pages we need
            Bitmap bmp = new Bitmap(1, 1);
            Graphics graph = Graphics.FromImage(bmp);

            StringFormat TextFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);

            //Compute the wisth and height of the columns
            SizeF size = graph.MeasureString("ifgpqyYjJxW", SReport.fHeaderFont, 1000, TextFormat);
            float HeaderHeight = size.Height + 8;

            // Heigth
            HeaderHeight = HeaderHeight * this.Zoom.Y / 100;

            size = graph.MeasureString("ifgpqyYjJxW", SReport.fDetailsFont, 1000, TextFormat);
            float RowHeight = size.Height + 8;
            // Height
            RowHeight = RowHeight * this.Zoom.Y / 100;


            int RowsCount = 0;
            int ColumnsCount = 0;
            ColumnsCount++;
            int CurrentHeight = (int)HeaderHeight;
            int RowsNumber = 0;
            //1 Headers
            {
                //Row with report name
                RowsNumber += 12;
                List<ProjectGoalModel> goals = file.ProjectGoalsList.GetViewModel().ProjectGoalsList;
                // Goals add a heading row and a separator row, then one row each. A goal gets one
                // more row when its measured message is wider than the page width less 20, so a
                // long message is given room to wrap.
                if (goals != null)
                {
                    RowsNumber += 2;//Header and separator
                    foreach (ProjectGoalModel goal in goals)
                    {
                        RowsNumber++;
                        string message = goal.GoalName + ": " + projectStatusReport.GetGoalStatusMessage(goal);
                        size = graph.MeasureString(message, SReport.fDetailsFont);

                        if ((int)size.Width > this.PageSize.Width - 20)
                        {
                            RowsNumber++;
                        }
                    }
                }
                //2 Grid
                List<Task> items = projectStatusReport.GetLateTasks();
                // Each task list adds one heading row; the rows for each task come from the report
                // itself, which measures with the same Graphics.
                if (items != null)
                {
                    RowsNumber++;
                    foreach (Task task in items)
                    {
                        RowsNumber += projectStatusReport.NumberOfRowsNeededForTaskItem(graph, task);
                    }
                }

                List<Task> OverbudgetItems = projectStatusReport.GetOverbudgetTasks();
                if (OverbudgetItems != null)
                {
                    RowsNumber++;
                    foreach (Task task in OverbudgetItems)
                    {
                        RowsNumber += projectStatusReport.NumberOfRowsNeededForTaskItem(graph, task);
                    }
                }

            }
            // Simulates filling pages: when the running height already exceeds the page height, a
            // page break is counted and the height restarts at header plus one row. With a header
            // of 20, rows of 20, a page height of 100 and six rows, only the sixth row breaks, and
            // the final increment below gives two pages.
            for (int i = 0; i < RowsNumber; i++)
            {
                if (CurrentHeight > this.PageSize.Height)
                {
                    CurrentHeight = (int)HeaderHeight + (int)RowHeight;
                    RowsCount++;
                }
                else
                {
                    CurrentHeight += (int)RowHeight;
                }
            }


            // Compute the number of rows per pages

            this.m_NumberOfRowsInPages = 1;

            int curentDepth = (int)HeaderHeight;
            while ((curentDepth + RowHeight) < this.PageSize.Height)
            {
                curentDepth += (int)RowHeight;
                this.m_NumberOfRowsInPages++;
            }

            // The simulation counts only breaks, so one more is added for the last, partly filled
            // page.
            RowsCount++;
            PagesInfo.Clear();
            for (int i = 0; i < RowsCount; i++)
            {
                for (int j = 0; j < ColumnsCount; j++)
                {
                    PageInfoSimpleReport pageInfo = new PageInfoSimpleReport();
                    // Page numbers are 1-based and run across each row of pages; with one column
                    // this is simply i + 1.
                    pageInfo.PageIndex = ColumnsCount * i + j + 1;
                    this.PagesInfo.Add(pageInfo);
                }
            }
            this.m_NumberOfColumns = ColumnsCount;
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
        public int NumberOfRowsInPages
        {
            get
            {
                return this.m_NumberOfRowsInPages;
            }
        }
        public int NumberOfRows
        {
            get
            {
                // Before Compute, the column count is 0, so this reports no rows instead of
                // dividing by zero.
                if (this.m_NumberOfColumns == 0) return 0;
                // Rounds pages divided by columns up, so 7 pages in 2 columns give 4 rows of
                // pages.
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
