/*
 * Builds a weekly cash-flow table for a project file and exports it to CSV or prints it as a paged
 * grid. ProcessFile fills Items with one row per task not hidden under a collapsed parent, plus a
 * Total row, and fills HItems with one column per Sunday-based week, plus a Total column. It
 * prices each task-week cell through ComputeCostForSpecificWeek. Printing takes its layout from a
 * CashFlowReportPrintComputations object that is built lazily and discarded by ResetPagesCounters,
 * so the next access rebuilds it. PrintPage then draws only the row and column ranges that the
 * page info gives for each page.
 */
using System;
using System.IO;
using System.Drawing;
using VelvarioCustomControls;
using Velvario.Print;

using System.Collections;
using Velvario.ZENBETRO.Mpp;
using System.Drawing.Printing;
using Velvario.HReports;
using Velvario.PrintEngine;

namespace Velvario.HReports
{
    public class CashFlowReport : ReportBase, IExportable, IPrintable
    {
        /// <summary>
        /// Holds the report name and company chosen by the caller; the full constructor copies Name
        /// into the report and keeps the whole struct in Definition.
        /// </summary>
        public struct rpDefinition
        {
            string mReportName;
            public string Name { get { return mReportName; } set { mReportName = value; } }

            string mCompany;
            public string Company { get { return mCompany; } set { mCompany = value; } }

        } // struct rpDefinition

        public rpDefinition Definition;

        private MPPFile mReportFile;
        private string sTReportName;
        private string sTCompany;
        private DateTime dtStartDate;
        private DateTime dtFinishDate;

        /// <summary>
        /// One report row: the task it prices (null for the Total row), its indented label, one
        /// value per HItems column, and whether its values are kept out of the row total and left
        /// undrawn.
        /// </summary>
        public class CFItem
        {
            public Task task;
            public string name;
            public decimal[] values;
            public bool hidden;
        }

        /// <summary>
        /// One report column: the Sunday that starts its week, and its header text; the Total
        /// column keeps the default date, DateTime.MinValue, which is how later code tells it
        /// apart.
        /// </summary>
        public class CFHItem
        {
            public DateTime date;
            public string name;
        }

        public DateTime StartDate
        {
            get { return this.dtStartDate; }
        }

        public DateTime FinishDate
        {
            get { return this.dtFinishDate; }
        }
        public ArrayList Items;
        public ArrayList HItems;
        public System.Drawing.Font fReportFont;
        /// <summary>
        /// Builds the rows and columns right away, so Items and HItems are filled as soon as
        /// construction returns.
        /// </summary>
        public CashFlowReport(MPPFile _file)
            : base(_file)
        {
            this.mReportFile = _file;
            this.Items = new ArrayList();
            this.HItems = new ArrayList();
            this.ProcessFile();
        }
        /// <summary>
        /// Sets up print settings before ProcessFile runs: header and footer RTF with placeholders,
        /// the report font, and AvailablePageSize taken from the printable area of the printer's
        /// default page. The header and footer text is set on vData after vData already refers to
        /// PageSettings.
        /// </summary>
        public CashFlowReport(MPPFile _file, AdvancedPrintSettings _APS, rpDefinition _Definition, ClassType _ClassType)
            : base(_file)
        {
            this.mReportFile = _file;
            this.ReportType = ReportTypesEnum.rtCrosstab;
            this.ReportDest = ReportDestinationEnum.rdWin;
            this.ReportImg = ReportImageEnum.riCrossTab;
            this.Name = _Definition.Name;
            this.ParentFile = _file;
            ViewData vData = new ViewData();
            vData.mFile = _APS.mFile;
            this.PageSettings = new AdvancedPrintSettings(SettingType.stForDetail, ScreenTypes.NONE, vData);
            this.PageSettings.ReportName = this.Name;
            this.PageSettings.ViewName = this.Name;
            this.PageSettings.HasBorder = true;
            this.PageSettings.HasTimescale = false;
            this.PageSettings.HasPrintButton = true;
            this.PageSettings.HasPrintPreviewButton = true;

            this.PageSettings.HasScaling = true;
            this.PageSettings.HasScalingFitInto = false;

            this.PageSettings.Borders = BordersType.btOnceForAllPages;

            string stAS = Global.lang.HPVDictionary["kReports_AsOf"].ToString();
            vData.AdvancedPrintSettings = this.PageSettings;

            vData.Header_RTF_Left = "";
            vData.Header_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16&[Report] &[AsOf] &[Date]\\par&[Project Title]\\par&[Manager]\\par\\par}";
            vData.Header_RTF_Right = "";

            vData.Footer_RTF_Left = "";
            vData.Footer_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16 Page &[Page]\\par}";
            vData.Footer_RTF_Right = "";
            fReportFont = new System.Drawing.Font("Arial", 8.0f, System.Drawing.FontStyle.Regular);
            this.Definition = _Definition;
            this.ReportClassType = _ClassType;
            this.AvailablePageSize = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(this.PageSettings.GetPrinterSettings().DefaultPageSettings).Size;
            this.Items = new ArrayList();
            this.HItems = new ArrayList(); // Stores the date of each item for columns
            this.ProcessFile();
        }
        /// <summary>
        /// Returns the cost a task adds in the interval [start, next). The first loop sums calendar
        /// hours for each day of the interval that falls within the task's dates. Fixed cost and
        /// cost-resource cost are either charged in full or spread by those hours. Work resources
        /// are charged by their hours in the interval. Cost per use is charged only when firstUse
        /// is true, which ProcessFile sets only for the week that contains the task start.
        /// </summary>
        private decimal ComputeCostForSpecificWeek(Task task, DateTime start, DateTime next, bool firstUse)
        {
            decimal cost = new decimal();
            double workingDurationInMinutes = 0;

            for (DateTime i = start; i < next; i = i.AddDays(1))
            {
                if (i >= task.Start && i <= task.Finish)
                {
                    workingDurationInMinutes += task.GetCalendar().GetHoursTillDayEnd(i);
                }
            }
            // Fixed cost is charged whole only when the task both starts in this interval
            // (firstUse) and finishes by its end. Otherwise it is spread in proportion to the
            // working time that falls in this interval, and only when the task has a positive
            // duration, so the division is never by zero.
            if (task.Finish <= next && firstUse)
            {
                cost += task.FixedCost.Cost;
            }
            else if (task.FixedCost.Cost != 0 && task.Duration.MppValue > 0)
            {
                cost += task.FixedCost.Cost / (decimal)(task.Duration.MppValue / (60 * 10)) * (decimal)workingDurationInMinutes;
            }
            foreach (ResourceAssignment ra in task.ResourceAssignments)
            {
                // The check on ra.Task keeps assignments that point at another task from being
                // charged here.
                if (ra != null && ra.Task == task && ra.Resource != null)
                {
                    MPXDuration dur = ra.TPDList.GetDurationForInterval_(start, next);

                    // Hours for the interval are scaled by peak units (a percent, as the readers
                    // keep it), then priced at the resource's standard rate.
                    dur.Duration *= (double)ra.AssignmentPeakUnits / 100;
                    cost += (decimal)dur.Duration * ra.Resource.StandardRate.Cost;
                    // Cost-type resources follow the same rule as fixed cost: charged in full in a
                    // start week that also holds the finish, otherwise spread by working time. The
                    // duration check limits this branch to tasks that take time.
                    if (ra.Resource.Type.ResourceType == MPPResourceTypeEnum.COST && task.Duration.Duration > 0)
                    {
                        if (task.Finish <= next && firstUse)
                        {
                            cost += ra.Cost.Cost;
                        }
                        else
                        {
                            cost += ra.Cost.Cost / (decimal)(task.Duration.MppValue / (60 * 10)) * (decimal)workingDurationInMinutes;
                        }
                    }
                    if (firstUse)
                    {
                        cost += ra.CostPerUseCalculated;
                        // For a cost resource on a zero-duration task, the spread branch above is
                        // skipped, so its cost is charged once here, in the start week.
                        if (ra.Resource.Type.ResourceType == MPPResourceTypeEnum.COST && task.Duration.Duration == 0)
                        {
                            cost += ra.Cost.Cost;
                        }
                    }
                }
            }
            return cost;
        }
        /// <summary>
        /// Fills Items and HItems, then the values of each row. Rows are filled first; the Total
        /// row is filled last from a separate pass over all tasks. Items must be built before the
        /// final loop, because that loop writes into the last entry of Items.
        /// </summary>
        private void ProcessFile()
        {
            sTReportName = this.mReportFile.ProjectHeader.ProjectTab;
            sTCompany = this.mReportFile.ProjectHeader.Company;
            // Both ends are moved back to Sunday. The finish gets 7 days added first, so the week
            // holding the finish is covered. For example, a finish on a Wednesday becomes the next
            // Wednesday, whose Sunday is 4 days after the finish, so the week loop stops after the
            // finish week.
            dtStartDate = GetSunday(this.mReportFile.ProjectHeader.StartDate);
            this.dtFinishDate = GetSunday(this.mReportFile.ProjectHeader.FinishDate.AddDays(7));

            // Build Rows of Column Titles
            CFItem SI = null;
            foreach (Task task in mReportFile.AllTasks)
            {
                bool ok = true;
                Task parent = task.ParentTask;
                // Tasks with UniqueID 0 or less, and null tasks, never get a row; a task gets a
                // row only if no ancestor with a positive UniqueID is collapsed.
                if (task.UniqueID > 0 && !task.IsNull)
                {
                    while (parent != null && parent.UniqueID > 0)
                    {
                        if (parent.Collapsed)
                        {
                            ok = false;
                            break;
                        }
                        else
                        {
                            parent = parent.ParentTask;
                        }
                    }
                    if (ok)
                    {
                        SI = new CFItem();
                        SI.task = task;
                        SI.name = "";
                        // Each outline level adds five spaces before the name, so a level-2 task's
                        // label starts with ten spaces.
                        for (int i = 0; i < task.OutlineLevel; i++)
                        {
                            SI.name = SI.name + "     ";
                        }
                        SI.name = SI.name + task.Name;
                        this.Items.Add(SI);
                    }
                }
            }
            // The Total row is added only when at least one task row exists, so an empty project
            // has no rows at all.
            if (this.Items.Count > 0)
            {
                SI = new CFItem();
                SI.name = "Total";
                this.Items.Add(SI);
            }
            CFHItem HI = null;
            string formatDate = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // A four-digit year in the short date pattern is cut to two digits, keeping the week
            // headers narrow.
            formatDate = formatDate.Replace("yyyy", "yy");
            for (DateTime dtDateW = dtStartDate; dtDateW < dtFinishDate; dtDateW = dtDateW.AddDays(7))
            {
                HI = new CFHItem();
                HI.date = dtDateW;
                HI.name = "" + dtDateW.ToString(formatDate);
                this.HItems.Add(HI);
            }
            // The Total column comes last and keeps date MinValue; later code relies on that to
            // tell it from week columns.
            HI = new CFHItem();
            HI.name = "       Total";
            this.HItems.Add(HI);

            int i0 = 0;
            foreach (CFItem item in Items)
            {
                decimal total = 0.0M;
                // Each row gets one slot per HItems entry, including the Total column. For the
                // Total row, this pass only allocates the array, because its task is null.
                item.values = new decimal[HItems.Count];
                i0 = 0;
                foreach (CFHItem hItem in HItems)
                {
                    if (item.task != null)
                    {
                        if (hItem.date > DateTime.MinValue)
                        {
                            DateTime date = hItem.date.AddDays(7);
                            // The last argument is true only for the week in which the task
                            // starts, so one-time charges land in that week alone.
                            decimal cost = ComputeCostForSpecificWeek(item.task, hItem.date, date, hItem.date <= item.task.Start && item.task.Start < date);
                            item.values[i0] = cost;
                            // Summary tasks are flagged hidden: their weekly values are still
                            // stored, but they add nothing to the row total, and DrawItem shows
                            // none of their values.
                            item.hidden = item.task.Summary;
                            if (!item.hidden)
                            {
                                total += cost;
                            }
                        }
                        else
                        {
                            // When the loop reaches the Total column, which is last in HItems,
                            // total holds the sum of every week, so the row's last cell gets the
                            // row total.
                            item.values[i0] = total;
                        }
                    }
                    ++i0;
                }
            }

            decimal projectTotal = 0.0M;
            i0 = 0;
            // Each week's column total is recomputed over all of AllTasks that are not summaries,
            // not only over the rows in Items. Tasks under collapsed parents are therefore counted
            // in the Total row even though they have no row of their own.
            foreach (CFHItem hItem in HItems)
            {
                decimal total = 0.0M;
                if (hItem.date > DateTime.MinValue)
                {
                    DateTime atDate = hItem.date.AddDays(7);
                    foreach (Task task in mReportFile.AllTasks)
                    {
                        if (!task.IsNull && task.UniqueID > 0 && !task.Summary)
                        {
                            total += ComputeCostForSpecificWeek(task, hItem.date, atDate, hItem.date <= task.Start && task.Start < atDate);
                        }
                    }

                    if (this.Items.Count > 0)
                    {
                        projectTotal += total;
                        ((CFItem)Items[Items.Count - 1]).values[i0] = total;
                    }
                }
                else
                {
                    // Reaching the Total column, projectTotal holds the sum of all weekly column
                    // totals, which becomes the grand total cell.
                    if (this.Items.Count > 0)
                    {
                        ((CFItem)Items[Items.Count - 1]).values[i0] = projectTotal;
                    }
                }
                ++i0;
            }
        }

        public string CEscape(string _input)
        {
            return "\"" + _input + "\"";
        }
        /// <summary>
        /// After the base export, rows and columns are cleared and rebuilt from the file, so the
        /// report reflects its current data, and then a success message is shown.
        /// </summary>
        public override void Export(string FileName)
        {
            base.Export(FileName);

            this.Items.Clear();
            this.HItems.Clear();
            this.ProcessFile();
            HMessageBox.Show(KeyMessageSucces, KeyMessageSuccesTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
        public override bool CanExportCSV
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Writes one header row, then one line per task row. Each cell ends with the
        /// CommaInternational separator, the last one included. Values use a fresh invariant-style
        /// NumberFormatInfo with two decimals, so 1234.5 becomes "1,234.50" with the file's
        /// currency symbol in front, quoted by CEscape.
        /// </summary>
        public override void ExportCSV(string FileName)
        {
            System.Globalization.NumberFormatInfo NFI = new System.Globalization.NumberFormatInfo();
            NFI.NumberDecimalDigits = 2;
            string com = CommaInternational;
            StreamWriter sw = new StreamWriter(FileName);
            sw.Write("Task Name" + com);
            foreach (CFHItem item in this.HItems)
            {
                sw.Write(item.name + com);
            }
            sw.WriteLine();
            int i0 = 0;
            // Rows are written from Items, so tasks left out as collapsed are skipped and the
            // Total row is not written.
            foreach (CFItem item in Items)
            {
                if (item.task != null)
                {
                    // The raw task name is used here, not the indented label shown when printing.
                    sw.Write(CEscape(item.task.Name) + com);
                    foreach (decimal value in item.values)
                    {
                        sw.Write(CEscape(this.mReportFile.CurrencySettings.CurrencySymbol + value.ToString("N", NFI)));
                        sw.Write(com);
                    }
                    sw.WriteLine();
                }
            }
            sw.Dispose();
        }


        public override bool CanExportXML
        {
            get
            {
                return false;
            }
        }
        public override void ExportXML(string FileName)
        {
        }
        public override bool CanExportRTF
        {
            get
            {
                return false;
            }
        }
        public override void ExportRTF(string FileName)
        {
        }
        #region IPrintable Members
        private CashFlowReportPrintComputations _computations = null;
        /// <summary>
        /// The layout is built on first use and then cached until ResetPagesCounters. The zoom is
        /// 100 percent on both axes unless custom scaling is chosen, in which case AdjustTo is used
        /// for both.
        /// </summary>
        public CashFlowReportPrintComputations Computations
        {
            get
            {
                if (this._computations == null)
                {

                    Point WorkingZoom = new Point(100, 100);
                    if (PageSettings.Scaling == ScalingType.stCustom)
                    {
                        WorkingZoom = new Point(this.PageSettings.AdjustTo, this.PageSettings.AdjustTo);
                    }
                    _computations = new CashFlowReportPrintComputations(this, WorkingZoom, this.PageSettings, this.AvailablePageSize);
                    this._computations.Compute();
                }
                return this._computations;
            }
        }

        /// <summary>
        /// Dropping the cached computations before storing the new useful page size makes the next
        /// Computations access recompute pages for that size.
        /// </summary>
        public void PrintStart(RectangleF UsefullPageSize)
        {
            this.ResetPagesCounters();
            this.AvailablePageSize = UsefullPageSize.Size;
            this.PageSettings.PrintStart(ref this.AvailablePageSize);
            this.PageSettings.ReportName = this.Name;

        }

        public void PrintEnd()
        {
            this.ResetPagesCounters();
        }
        public int NumberOfColumns
        {
            get
            {
                return Computations.NumberOfColumns;
            }
        }
        public bool HasDataToPrint
        {
            get
            {
                return Computations.NumberOfRows > 0;
            }
        }
        public int NumberOfRows
        {
            get
            {
                return Computations.NumberOfRows;
            }
        }
        public void ResetPagesCounters()
        {
            if (this._computations != null)
            {
                this._computations.Dispose();
                this._computations = null;
            }
        }



        #region IPrintable Members

        string IPrintable.Name
        {
            get
            {
                return null;
            }
        }

        public bool PrintBlankPages
        {
            get { return false; }
        }

        /// <summary>
        /// Draws one page. The page info gives inclusive index ranges into HItems (columns) and
        /// Items (rows). Grid lines and the header row are drawn first, then each row one
        /// ItemHeight lower, after skipping the header row's height.
        /// </summary>
        public void PrintPage(System.Drawing.Printing.PrintPageEventArgs e, int index, bool isForActualPrint = false)
        {
            this.PageSettings.PrintPage(ref e, this, index);
            PageInfoSimpleReport page = ((PageInfoSimpleReport)Computations.PagesInfo[index]);
            Graphics g = e.Graphics;
            Point pt0 = e.MarginBounds.Location;
            // Both column indexes are inclusive, so a page holding columns 3 to 6 draws four date
            // columns.
            int ItemStartDate = (int)page.GridColumnsIndexes[0];
            int ItemFinishDate = (int)page.GridColumnsIndexes[1];
            int ItemStartIndex = (int)page.GridRowsIndexes[0];
            int ItemFinishIndex = (int)page.GridRowsIndexes[1];

            this.DrawGridLines(g, pt0, ItemStartDate, ItemFinishDate, ItemFinishIndex - ItemStartIndex, Computations.ItemHeight, Computations.DateColumnWidth, Computations.TasksWidth);
            this.DrawTimeScale(g, pt0, ItemStartDate, ItemFinishDate, ItemFinishIndex - ItemStartIndex + 2, Computations.ItemHeight, Computations.DateColumnWidth, Computations.TasksWidth);
            pt0.Y += Computations.ItemHeight;
            for (int i = ItemStartIndex; i <= ItemFinishIndex; i++)
            {
                this.DrawItem(g, pt0, Items[i], ItemStartDate, ItemFinishDate, Computations.ItemHeight, Computations.DateColumnWidth, Computations.TasksWidth);
                pt0.Y += Computations.ItemHeight;
            }
        }
        /// <summary>
        /// Frames the page's rows, starting one ItemHeight below the origin. It draws the top and
        /// bottom borders, the left edge, a line after the task column, and one line at the right
        /// edge of each date column. With row indexes 0 to 4, ItemsCount is 4 and the frame spans
        /// five rows.
        /// </summary>
        private void DrawGridLines(Graphics g, PointF pOffset, int ItemStartDate, int ItemFinishDate, int ItemsCount, int ItemHeight, int DateColumnWidth, int TasksWidth)
        {
            int Days = ItemFinishDate - ItemStartDate + 1;
            int width = TasksWidth + (Days * DateColumnWidth);
            //Horizontal Lines
            int height = (ItemsCount + 1) * ItemHeight;
            pOffset.Y += ItemHeight;
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y + height, pOffset.X + width, pOffset.Y + height);
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X + width, pOffset.Y);
            //Vertical Lines
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X, pOffset.Y + height);
            pOffset.X += TasksWidth;
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X, pOffset.Y + height);
            for (int x = 0; x < Days; x++)
            {
                pOffset.X += DateColumnWidth;
                g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X, pOffset.Y + height);
            }
        }
        /// <summary>
        /// Draws each column header as a boxed cell with its name. For the Total column, it adds a
        /// second vertical line one unit to the right, running down ItemsCount rows, which sets the
        /// totals apart with a double rule.
        /// </summary>
        private void DrawTimeScale(Graphics g, PointF pOffset, int ItemStartDate, int ItemFinishDate, int ItemsCount, int ItemHeight, int DateColumnWidth, int TasksWidth)
        {
            pOffset.X += TasksWidth;
            for (int i = ItemStartDate; i <= ItemFinishDate; i++)
            {
                g.DrawRectangle(Pens.Black, pOffset.X, pOffset.Y, DateColumnWidth, ItemHeight);
                g.DrawString(((CFHItem)HItems[i]).name, fReportFont, System.Drawing.Brushes.Black, pOffset.X, pOffset.Y);
                if (((CFHItem)HItems[i]).date == DateTime.MinValue)
                {
                    g.DrawLine(Pens.Black, pOffset.X + 1, pOffset.Y, pOffset.X + 1, pOffset.Y + ItemHeight * ItemsCount);
                }
                pOffset.X += DateColumnWidth;
            }
        }
        /// <summary>
        /// Draws one row: a top rule, plus a second rule one unit lower for the Total row (task
        /// null). Then it draws the label and the row's values for the page's column range,
        /// right-aligned and formatted as file currency. Only values above zero are written, so
        /// empty weeks stay blank; hidden summary rows show their label only.
        /// </summary>
        private void DrawItem(Graphics g, PointF pOffset, object Item, int ItemStartDate, int ItemFinishDate, int ItemHeight, int DateColumnWidth, int TasksWidth)
        {
            string val = "";
            int Days = ItemFinishDate - ItemStartDate + 1;
            val = ((CashFlowReport.CFItem)Item).name;
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X + TasksWidth + (Days * DateColumnWidth), pOffset.Y);
            if (((CFItem)Item).task == null)
            {
                g.DrawLine(Pens.Black, pOffset.X, pOffset.Y + 1, pOffset.X + TasksWidth + (Days * DateColumnWidth), pOffset.Y + 1);
            }
            g.DrawString(val, fReportFont, System.Drawing.Brushes.Black, pOffset.X, pOffset.Y + 1);
            pOffset.X += TasksWidth;
            MPPCost mppCost = new MPPCost(mReportFile, 0m);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            if (!((CFItem)Item).hidden)
            {
                for (int i = ItemStartDate; i <= ItemFinishDate; i++)
                {
                    decimal value = ((CFItem)Item).values[i];
                    if (value > 0)
                    {
                        mppCost.Cost = value;
                        g.DrawString(mppCost.ToString(), fReportFont, System.Drawing.Brushes.Black, new RectangleF(pOffset.X, pOffset.Y, DateColumnWidth, ItemHeight), sf);
                    }
                    pOffset.X += DateColumnWidth;
                }
            }
        }
        public bool IsPageBlank(int index)
        {
            return false;
        }
        #endregion
        /// <summary>
        /// Moves back by the day-of-week number, with Sunday as 0. A Wednesday (3) moves back three
        /// days, and a Sunday is returned unchanged.
        /// </summary>
        public DateTime GetSunday(DateTime date)
        {
            return date.AddDays(-1 * ((int)date.DayOfWeek));
        }

        public void SetPageIsBlank(int index)
        {
        }
        /// <summary>
        /// Reading this builds the computations if they are not cached yet, and returns the default
        /// page settings of the printer chosen in their print settings.
        /// </summary>
        System.Drawing.Printing.PageSettings IPrintable.PageSettings
        {
            get
            {
                return this.Computations.m_AdvancedPrintSettings.GetPrinterSettings().DefaultPageSettings;
            }

        }

        public int NumberOfPages
        {
            get { return Computations.NumberOfPages; }
        }
        #endregion
    }
}
