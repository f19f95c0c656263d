/*
 * Builds a week-by-week work crosstab from a project file, which can then be printed or exported.
 * The constructor calls ProcessFile, which fills Items and HItems and then every row's values
 * array. Items holds one row per visible task or per resource, each followed by its assignment
 * rows, with a Total row last. HItems holds one Sunday-based column per week plus a Total column.
 * Assignment values are filled first so that the summary and Total rows can add them up. Export
 * rebuilds these lists and ExportCSV writes them out, while the IPrintable members page them
 * through UsageReportPrintComputations, which is created lazily by Computations and dropped by
 * ResetPagesCounters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelvarioCustomControls;
using Velvario.MPPPCL.src.support.Exceptions;
using System.Collections;
using Velvario.PrintEngine;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// Feeds the print engine through the IPrintable members and file output through the overridden
    /// export members, all from the same Items and HItems lists.
    /// </summary>
    public class UsageReport : ReportBase, Velvario.Print.IExportable, IPrintable
    {
        /// <summary>
        /// Caller-supplied labels; the constructor copies Name into the report's own Name.
        /// </summary>
        public rpDefinition Definition;
        /// <summary>
        /// Project file the rows and work values are read from; ProcessFile reads it again on every
        /// rebuild.
        /// </summary>
        private ZENBETRO.Mpp.MPPFile mReportFile;
        private string sTReportName, sTCompany;
        /// <summary>
        /// Both are Sundays at midnight, set by ProcessFile; the finish is exclusive and lies one
        /// week past the Sunday of the project finish.
        /// </summary>
        private DateTime dtStartDate, dtFinishDate;		// Start and end of the report period
        /// <summary>
        /// Rows in printed order: each task or resource row is directly followed by its assignment
        /// rows, and the Total row comes last when any row exists. PrintPage indexes this list by
        /// each page's row range.
        /// </summary>
        public ArrayList Items = new ArrayList();
        public ArrayList RItems = new ArrayList();
        /// <summary>
        /// Column headers: one per week from StartDate up to FinishDate, then a Total column whose
        /// date stays DateTime.MinValue; every row's values array has the same length and order.
        /// </summary>
        public ArrayList HItems = new ArrayList();
        /// <summary>
        /// Arial 8 regular, used both to measure rows in UsageReportPrintComputations and to draw
        /// them, so changing it changes pagination.
        /// </summary>
        public Font fReportFont;
        /// <summary>
        /// Pagination cache, built on first use of Computations and cleared by ResetPagesCounters.
        /// </summary>
        private UsageReportPrintComputations _computations;

        public DateTime StartDate
        {
            get
            {
                return dtStartDate;
            }
        }
        /// <summary>
        /// Exclusive: the last week column starts seven days before this date.
        /// </summary>
        public DateTime FinishDate
        {
            get
            {
                return dtFinishDate;
            }
        }
        /// <summary>
        /// Caller-supplied labels for the report; the shown code reads only Name.
        /// </summary>
        public struct rpDefinition
        {
            private string mReportName, mCompany;
            public string Name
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
            public string Company
            {
                get
                {
                    return mCompany;
                }
                set
                {
                    mCompany = value;
                }
            }
        }
        /// <summary>
        /// Configures a crosstab report with its own page settings, then builds the rows and
        /// columns at once; the class type chooses between task mode and resource mode.
        /// </summary>
        public UsageReport(MPPFile _file, Velvario.Print.AdvancedPrintSettings _APS, rpDefinition _Definition, ZENBETRO.Mpp.ClassType _ClassType)
            : base(_file)
        {
            mReportFile = _file;
            bool tasksReport;

            ReportType = ReportTypesEnum.rtCrosstab;
            ReportDest = ReportDestinationEnum.rdWin;
            ReportImg = ReportImageEnum.riCrossTab;

            this.Name = _Definition.Name;
            this.ParentFile = _file;
            // The view data takes only the file from the passed settings; the page settings are a
            // new timescaled-grid setup that is linked back to this view data further down.
            ViewData vd = new ViewData();
            vd.mFile = _APS.mFile;
            PageSettings = new Velvario.Print.AdvancedPrintSettings(SettingType.TimescaledGrid, Velvario.ZENBETRO.Mpp.ScreenTypes.NONE, vd);
            PageSettings.ReportName = this.Name;
            PageSettings.ViewName = this.Name;
            PageSettings.HasBorder = true;
            PageSettings.HasTimescale = false;
            PageSettings.HasPrintButton = true;
            PageSettings.HasPrintPreviewButton = true;
            PageSettings.HasScaling = true;
            PageSettings.HasScalingFitInto = false;
            PageSettings.Borders = BordersType.All;

            vd.AdvancedPrintSettings = PageSettings;

            // Only the centre header and footer carry RTF text with &[...] placeholders; the other
            // four slots are empty.
            vd.Header_RTF_Left = "";
            vd.Header_RTF_Center = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Arial;}}{\*\generator Riched20 5.50.30.2002;}\viewkind4\uc1\pard\qc\f0\fs16&[Report] &[AsOf] &[Date]\par&[Project Title]\par&[Manager]\par\par}";
            vd.Header_RTF_Right = "";
            vd.Footer_RTF_Left = "";
            vd.Footer_RTF_Center = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Arial;}}{\*\generator Riched20 5.50.30.2002;}\viewkind4\uc1\pard\qc\f0\fs16 Page &[Page]\par}";
            vd.Footer_RTF_Right = "";

            fReportFont = new Font("Arial", 8.0f, FontStyle.Regular);

            Definition = _Definition;
            this.ReportClassType = _ClassType;
            // Initial printable size comes from the printer's default page; PrintStart replaces it
            // with the actual margin area before printing.
            this.AvailablePageSize = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(PageSettings.GetPrinterSettings().DefaultPageSettings).Size;

            Items = new ArrayList();
            HItems = new ArrayList();
            RItems = new ArrayList();
            // Any exception from ProcessFile is caught and discarded, so construction completes
            // with whatever rows and columns were added before it.
            try
            {
                tasksReport = (ReportClassType == ZENBETRO.Mpp.ClassType.Task);
                ProcessFile(tasksReport);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One grid row. Task and resource rows own children, which are their assignment rows, and
        /// assignment rows carry their assignment. The Total row has neither task nor resource,
        /// which is how the value and drawing code recognise it.
        /// </summary>
        public class CFItem
        {
            public ZENBETRO.Mpp.Task task;
            public string name;
            public decimal[] values;
            /// <summary>
            /// Taken from the task's Summary flag in task mode; a hidden row's name is shown, but
            /// its values are neither drawn nor exported, and it is left out of the Total row.
            /// </summary>
            public bool hidden;
            public bool isAssignment;
            public ResourceAssignment assignment;
            public Resource resource;
            public List<CFItem> children;
            /// <summary>
            /// The Total column is the last slot of values, so this returns the row total; it
            /// returns 0 before values is built.
            /// </summary>
            public decimal Total()
            {
                return (values == null) ? 0 : values.LastOrDefault();
            }
        }
        /// <summary>
        /// One column header: date is the week's Sunday, or DateTime.MinValue for the Total column.
        /// </summary>
        public class CFHItem
        {
            public DateTime date;
            public string name;
        }

        /// <summary>
        /// Appends rows and columns to Items and HItems and fills every row's values, so callers
        /// must start from empty lists, as the constructor and Export do.
        /// </summary>
        private void ProcessFile(bool tasksReport)
        {
            CFItem cfItem = null;
            CFHItem cfhItem = null;
            string dateFormat;
            DateTime dtDate;

			sTReportName = mReportFile.ProjectHeader.ProjectTab;
			sTCompany = mReportFile.ProjectHeader.Company;
			// The start snaps back to the Sunday of the project start. Adding seven days before
			// snapping the finish puts the exclusive end one week after the finish week's Sunday,
			// so the finish week gets its own column. Example: start on a Wednesday and finish the
			// following Tuesday gives two week columns.
			dtStartDate = GetSunday(mReportFile.ProjectHeader.StartDate);
			dtFinishDate = GetSunday(mReportFile.ProjectHeader.FinishDate.AddDays(7));

            cfItem = null;
            // Build up the table of assignments
            
            if (tasksReport) {
                foreach (Task task in mReportFile.AllTasks)
                {
                    bool visible = true;
                    Task parent = task.ParentTask;			// Determine if the task is "visible" if you had the outline open

                    // Tasks with UniqueID 0 or less and null tasks are skipped. The walk up stops
                    // at the first ancestor with UniqueID 0 or less, and any collapsed ancestor
                    // below that point hides the task together with its assignments.
                    if ((task.UniqueID > 0) && (!task.IsNull))
                    {
                        while (parent != null && parent.UniqueID > 0)
                        {
                            if (parent.Collapsed)
                            {
                                visible = false;
                                break;
                            }

                            parent = parent.ParentTask;
                        }

                        // If the task is visible, then add the task and all its assignments to the list
                        if (visible)
                        {
                            cfItem = new CFItem();
                            cfItem.task = task;
                            cfItem.hidden = (bool)cfItem.task.Summary;
                            cfItem.name = "";

                            // Five spaces per outline level: a level-2 task is indented ten
                            // spaces, and its assignment rows fifteen because they start with five
                            // extra.
                            for (int j = 0; j < task.OutlineLevel; j++)
                                cfItem.name += "     ";

                            cfItem.name += task.Name;
                            cfItem.isAssignment = false;

                            Items.Add(cfItem);

                            // taskItem keeps hold of the task row while cfItem is reused for the
                            // assignment rows; children later drives the task's per-week sums.
                            CFItem taskItem = cfItem;
                            taskItem.children = new List<CFItem>();


                            for (int j = 0; j < task.ResourceAssignments.Count; j++)
                            {
                                ResourceAssignment assignment = (ResourceAssignment)(task.ResourceAssignments[j]);

                                // Assignments with an empty resource name get no row, so they add
                                // nothing to the task's sums.
                                if (assignment.ResourceName != "")
                                {
                                    cfItem = new CFItem();
                                    cfItem.task = task;
                                    cfItem.hidden = (bool)cfItem.task.Summary;
                                    cfItem.name = "     ";

                                    for (int k = 0; k < task.OutlineLevel; k++)
                                        cfItem.name += "     ";

                                    cfItem.name += assignment.ResourceName;
                                    cfItem.isAssignment = true;
                                    cfItem.assignment = assignment;

                                    Items.Add(cfItem);
                                    taskItem.children.Add(cfItem);
                                }
                            }
                        }
                    }
                }
            } else {
                mReportFile.reprocessResourceData();
                // Resources are listed in ID order, and null resources are skipped. Assignment
                // rows here are named after their task and indented by five spaces, with no
                // outline indent.
                foreach (Resource resource in mReportFile.AllResources.Cast<object>().OrderBy(r => ((Resource)r).ID)) {
                    if (!resource.IsNull) {
                        cfItem = new CFItem();
                        cfItem.resource = resource;

                        cfItem.name = "";
                        cfItem.name += resource.Name;
                        cfItem.isAssignment = false;

                        Items.Add(cfItem);

                        CFItem resourceItem = cfItem;
                        // Resource rows keep hidden at its default of false, so all their values
                        // print and count toward the Total row.
                        resourceItem.children = new List<CFItem>();


                        for (int j = 0; j < resource.ResourceAssignments.Count; j++) {
                            ResourceAssignment assignment = (ResourceAssignment)(resource.ResourceAssignments[j]);

                            if (assignment.ResourceName != "") {
                                cfItem = new CFItem();
                                cfItem.resource = resource;

                                cfItem.name = "     ";
                                cfItem.name += assignment.TaskName;
                                cfItem.isAssignment = true;
                                cfItem.assignment = assignment;

                                Items.Add(cfItem);
                                resourceItem.children.Add(cfItem);
                            }
                        }
                    }
                }
            }

            // Create a total row
            if (Items.Count > 0)
            {
                // Has no task or resource; the value pass below sums it across rows, and DrawItem
                // gives it a double top rule.
                cfItem = new CFItem();
                cfItem.name = "Total";
                Items.Add(cfItem);
            }

            cfhItem = null;
            // Build up the table of dates along the grid		
            dateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // Four-digit years are shortened to two to keep the headers narrow, so M/d/yyyy
            // becomes M/d/yy; patterns without yyyy stay unchanged.
            dateFormat = dateFormat.Replace("yyyy", "yy");

            // Half-open range [dtStartDate, dtFinishDate) in seven-day steps, giving one column
            // per Sunday.
            for (dtDate = dtStartDate; dtDate < dtFinishDate; dtDate = dtDate.AddDays(7))
            {
                cfhItem = new CFHItem();
                cfhItem.date = dtDate;
                cfhItem.name = dtDate.ToString(dateFormat);

                HItems.Add(cfhItem);
            }

            // Added even when there are no weeks; its date stays DateTime.MinValue, which every
            // later check uses to detect the Total column.
            cfhItem = new CFHItem();
            cfhItem.name = "       Total";
            HItems.Add(cfhItem);

            // Create every task's assignment values

            int index = 0;
            // Assignment rows must be filled first because the summary and Total rows are sums of
            // them.
            foreach (CFItem item1 in Items)
            {
                if (item1.isAssignment)
                {
                    item1.values = new decimal[HItems.Count];
                    index = 0;
                    foreach (CFHItem item2 in HItems)
                    {
                        if (item1.task != null || item1.resource != null)
                        {
                            if (item2.date > System.DateTime.MinValue)
                            {
                                DateTime endDate = item2.date.AddDays(7);
                                // Work in the week is the assignment's duration over [Sunday, next
                                // Sunday) scaled by peak units (a percent, as the readers keep it).
                                decimal value = (decimal)item1.assignment.TPDList.GetDurationForInterval_(item2.date, endDate).Duration;
                                value *= item1.assignment.AssignmentPeakUnits / 100;
                                // Example: a week whose Duration is 480, at peak units of 50,
                                // stores 240.
                                item1.values[index] = value;
                            }
                            else
                            {
                                // The Total column is last, so its own slot is still 0 when
                                // summed: weekly values of 3, 5 and 0 give a total of 8.
                                item1.values[index] = item1.values.Sum();
                            }
                        }
                        index++;
                    }
                }
            }

            // Create every summary's values

            foreach (CFItem item1 in Items)
            {
                if (!item1.isAssignment)
                {
                    item1.values = new decimal[HItems.Count];
                    index = 0;
                    foreach (CFHItem item2 in HItems)
                    {
                        if (item1.task != null || item1.resource != null)
                        {
                            if (item2.date > System.DateTime.MinValue)
                            {
                                // Per-week sum of this row's assignment rows; a task or resource
                                // with no assignment rows gets 0.
                                item1.values[index] = item1.children.Sum(c => c.values[index]);
                            }
                            else
                            {
                                // Count of all minutes for the task is entered in total row
                                item1.values[index] = item1.values.Sum();
                            }
                        }
                        else
                        {
                            // Total row: each column adds up the task or resource rows only. It
                            // skips assignment rows, which their parents already contain, and
                            // hidden rows. The Total row's own slot is still 0 at this point, so
                            // counting it adds nothing. Its Total column therefore sums the row
                            // totals in the same way.
                            item1.values[index] = Items.Cast<object>().Sum(i => ((CFItem)i).isAssignment || ((CFItem)i).hidden || ((CFItem)i).values == null
                                ? 0 : ((CFItem)i).values[index]);
                        }
                        index++;
                    }
                }
            }
        }
        
        /// <summary>
        /// After the base export, rows and columns are rebuilt from the file and a success message
        /// is shown.
        /// </summary>
        public override void Export(string FileName)
        {
            base.Export(FileName);
            Items.Clear();
            HItems.Clear();
            ProcessFile(ReportClassType == ZENBETRO.Mpp.ClassType.Task);
            HMessageBox.Show(KeyMessageSucces, KeyMessageSuccesTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public override bool CanExportCSV { get { return true; } }

        /// <summary>
        /// Writes a header row that starts with an empty cell, then one line per row in Items;
        /// every cell, including the last, is followed by the delimiter.
        /// </summary>
        public override void ExportCSV(string FileName) {
            string delim = CommaInternational;
            var writer = new StreamWriter(FileName);

            // Top row
            writer.Write(delim);
            foreach (CFHItem item in HItems) {
                writer.Write(item.name + delim);
            }
            writer.WriteLine();

            // Other rows
            foreach (var item in Items) {
                string s = ((CFItem)item).name;
                writer.Write(CEscape(s) + delim);

                // Hidden rows and rows without values get only their quoted name; zero or negative
                // values leave an empty cell.
                if (!((CFItem)item).hidden && ((CFItem)item).values != null) {
                    for (int i = 0; i < ((CFItem)item).values.Length; i++) {
                        decimal value = ((CFItem)item).values[i];

                        if (value > 0) {
                            var work = new ZENBETRO.Mpp.MPPWork(ParentFile, value);
                            // The class type's name picks the format. Under TASK, assignment rows
                            // write the raw value rounded by Convert.ToInt32, which rounds halves
                            // to even so 2.5 becomes 2, and other rows write the MPPWork text.
                            // Otherwise every row uses the MPPWork text.
                            if (ReportClassType.ToString() == "TASK") {
                                if (!((CFItem)item).isAssignment) {
                                    writer.Write(work);
                                }
                                else {
                                    writer.Write(Convert.ToInt32(value).ToString());
                                }
                            }
                            else {
                                writer.Write(work);
                            }
                        }
                        writer.Write(delim);
                    }
                }

                writer.WriteLine();
            }
            writer.Dispose();
        }

        /// <summary>
        /// Wraps the text in double quotes without altering it, so the indent spaces stay inside
        /// the quotes.
        /// </summary>
        public string CEscape(string _input) {
            return "\"" + _input + "\"";
        }

        public override bool CanExportXML { get { return false; } }
        public override void ExportXML(string FileName)
        {

        }

        public override bool CanExportRTF { get { return false; } }
        public override void ExportRTF(string FileName)
        {

		}

        /// <summary>
        /// Built on first access. Zoom is 100 on both axes unless scaling is AdjustTo, in which
        /// case the AdjustTo percentage applies to both; the result stays cached until
        /// ResetPagesCounters.
        /// </summary>
        public UsageReportPrintComputations Computations
        {
            get
            {
                if (_computations == null)
                {
                    Point zoom = new Point(100, 100);
                    if (PageSettings.Scaling == ScalingType.AdjustTo)
                    {
                        zoom = new Point(PageSettings.AdjustTo, PageSettings.AdjustTo);
                    }
                    _computations = new UsageReportPrintComputations(this, zoom, PageSettings, this.AvailablePageSize);
                    _computations.Compute();
                }

                return _computations;
            }
        }
        #region IPrintable Members

        /// <summary>
        /// Drops the cached pagination and takes the usable area, which PageSettings.PrintStart may
        /// adjust by reference, so that the next Computations access paginates for this page size.
        /// </summary>
        public void PrintStart(RectangleF UsefullPageSize)
        {
            ResetPagesCounters();
            this.AvailablePageSize = UsefullPageSize.Size;
            PageSettings.PrintStart(ref this.AvailablePageSize);
            PageSettings.ReportName = this.Name;
        }

        public void PrintEnd()
        {
            ResetPagesCounters();
        }

        public int NumberOfColumns
        {
            get
            {
                return this.Computations.NumberOfColumns;
            }
        }

        /// <summary>
        /// True when at least one row band exists; with no Items no pages are built, so this is
        /// false.
        /// </summary>
        public bool HasDataToPrint
        {
            get
            {
                return this.Computations.NumberOfRows > 0;
            }
        }

        public int NumberOfRows
        {
            get
            {
                return this.Computations.NumberOfRows;
            }
        }

        /// <summary>
        /// Must run whenever the page size, zoom or Items change, because Computations otherwise
        /// keeps returning the old page ranges.
        /// </summary>
        public void ResetPagesCounters()
        {
            if (_computations != null)
            {
                _computations.Dispose();
                _computations = null;
            }
        }

        /// <summary>
        /// Explicit interface member; it returns null rather than the Name set in the constructor.
        /// </summary>
        string IPrintable.Name
        {
            get
            {
                return null;
            }
        }

        public bool PrintBlankPages
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Applies the page settings, then draws grid lines, the header row of week names, and each
        /// row in the page's range, one ItemHeight apart below the header.
        /// </summary>
        public void PrintPage(PrintPageEventArgs e, int index, bool isForActualPrint = false)
        {
            this.PageSettings.PrintPage(ref e, this, index, isForActualPrint);
            PageInfoSimpleReport pi = (PageInfoSimpleReport)this.Computations.PagesInfo[index];
            var g = e.Graphics;
            Point offset = e.MarginBounds.Location;
            // StartDate and FinishDate are column indexes into HItems, not dates; both ends are
            // inclusive, as are the row indexes into Items.
            int StartDate = (int)pi.GridColumnsIndexes[0];
            int FinishDate = (int)pi.GridColumnsIndexes[1];
            int StartIndex = (int)pi.GridRowsIndexes[0];
            int FinishIndex = (int)pi.GridRowsIndexes[1];

            //  Draw grid lines
            DrawGridLines(g, offset, StartDate, FinishDate,
                FinishIndex - StartIndex, this.Computations.ItemHeight, this.Computations.DateColumnWidth, this.Computations.TasksWidth);
            // Passing the row count plus one makes the Total column's extra line span both the
            // header and every row.
            DrawTimeScale(g, offset, StartDate, FinishDate,
                FinishIndex - StartIndex + 2, this.Computations.ItemHeight, this.Computations.DateColumnWidth, this.Computations.TasksWidth);
            offset.Y += this.Computations.ItemHeight;

            for (int i = StartIndex; i <= FinishIndex; i++)
            {
                DrawItem(g, offset, this.Items[i],
                    StartDate, FinishDate, this.Computations.ItemHeight, this.Computations.DateColumnWidth, this.Computations.TasksWidth);
                offset.Y += this.Computations.ItemHeight;
            }
        }

        /// <summary>
        /// Draws the outer frame below the header row, the line after the name column, and a line
        /// after each date column. fMaxHeight covers ItemsCount + 1 rows, which is every row on the
        /// page, since ItemsCount is the last index minus the first.
        /// </summary>
        private void DrawGridLines(Graphics g, Point pOffset,
             int ItemStartDate, int ItemFinishDate, int ItemsCount, int ItemHeight,
            int DateColumnWidth, int TasksWidth)
        {
            int ItemsMax = ItemFinishDate - ItemStartDate + 1;
            int fMaxWidth = TasksWidth + ItemsMax * DateColumnWidth;
            int fMaxHeight = (ItemsCount + 1) * ItemHeight;



            pOffset.Y += ItemHeight;
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y + fMaxHeight, pOffset.X + fMaxWidth, pOffset.Y + fMaxHeight); // Bottom
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X + fMaxWidth, pOffset.Y);		// Top

            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X, pOffset.Y + fMaxHeight);		// Left
            pOffset.X += TasksWidth;
            g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X, pOffset.Y + fMaxHeight);		// Left 
            for (int i = 0; i < ItemsMax; i++)
            {
                pOffset.X += DateColumnWidth;
                g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X, pOffset.Y + fMaxHeight);		// Left 
            }
        }

        /// <summary>
        /// Boxes each header cell and writes its week name; the Total column gets a second vertical
        /// line one pixel right of its left edge, drawn down ItemsCount rows, which forms a double
        /// rule.
        /// </summary>
        private void DrawTimeScale(Graphics g, Point pOffset,
            int ItemStartDate, int ItemFinishDate, int ItemsCount, int ItemHeight,
            int DateColumnWidth, int TasksWidth)
        {
            pOffset.X += TasksWidth;
            for (int i = ItemStartDate; i <= ItemFinishDate; i++)
            {
                g.DrawRectangle(Pens.Black, new Rectangle(pOffset, new Size(DateColumnWidth, ItemHeight)));
                g.DrawString(((CFHItem)HItems[i]).name, this.fReportFont, Brushes.Black, pOffset.X, pOffset.Y);

                if (((CFHItem)HItems[i]).date == DateTime.MinValue)
                {
                    g.DrawLine(Pens.Black, pOffset.X + 1, pOffset.Y, pOffset.X + 1, pOffset.Y + ItemHeight * ItemsCount);
                }

                pOffset.X += DateColumnWidth;
            }
        }

        /// <summary>
        /// Draws one row: non-assignment rows get a top rule, and the Total row a second one a
        /// pixel lower. The name is drawn at the left edge, and values are right-aligned inside
        /// each date cell. Hidden rows show only their name.
        /// </summary>
        private void DrawItem(Graphics g, Point pOffset, object Item,
            int ItemStartDate, int ItemFinishDate, int ItemHeight,
            int DateColumnWidth, int TasksWidth)
        {
            string name = "";
            int ItemsMax = ItemFinishDate - ItemStartDate + 1;


            name = ((CFItem)Item).name;

            if (!((CFItem)Item).isAssignment) {
                g.DrawLine(Pens.Black, pOffset.X, pOffset.Y, pOffset.X + TasksWidth + ItemsMax * DateColumnWidth, pOffset.Y); // Top
            }

            if (((CFItem)Item).task == null && ((CFItem)Item).resource == null) {
                g.DrawLine(Pens.Black, pOffset.X, pOffset.Y + 1, pOffset.X + TasksWidth + ItemsMax * DateColumnWidth, pOffset.Y + 1); // Top
            }

            // Print name
            g.DrawString(name, this.fReportFont, Brushes.Black, pOffset.X, pOffset.Y + 1);

            pOffset.X += TasksWidth;

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            if (!((CFItem)Item).hidden)
            {
                for (int x = ItemStartDate; x <= ItemFinishDate; x++)
                {
                    // The values index is the HItems index, so the page's column range addresses
                    // the same slots that ProcessFile filled.
                    decimal value = ((CFItem)Item).values[x];

                    // Zero cells stay empty, and the choice of format follows the same rule as
                    // ExportCSV.
                    if (value > 0)
                    {
                        var work = new ZENBETRO.Mpp.MPPWork(this.mReportFile, value);
                        if (this.ReportClassType.ToString() == "TASK") {
                            if (!((CFItem)Item).isAssignment) {
                                g.DrawString(work.ToString(), this.fReportFont, Brushes.Black,
                                             new RectangleF( pOffset.X, pOffset.Y, DateColumnWidth, ItemHeight), format);
                            }
                            else {
                                g.DrawString(Convert.ToInt32(value).ToString(), this.fReportFont, Brushes.Black,
                                             new RectangleF(pOffset.X, pOffset.Y, DateColumnWidth, ItemHeight), format);
                            }
                        }
                        else {
                            g.DrawString(work.ToString(), this.fReportFont, Brushes.Black,
                                         new RectangleF(pOffset.X, pOffset.Y, DateColumnWidth, ItemHeight), format);
                        }

                    }
                    pOffset.X += DateColumnWidth;
                }
            }
        }

        public bool IsPageBlank(int index)
        {
            return false;
        }

        /// <summary>
        /// DayOfWeek counts from Sunday as 0, so subtracting it lands on the same or preceding
        /// Sunday, and .Date drops the time: a Wednesday at 10:30 becomes the Sunday three days
        /// earlier at midnight.
        /// </summary>
        public DateTime GetSunday(DateTime date)
    {
        return date.AddDays(0 - (int)date.DayOfWeek).Date;
    }


        public void SetPageIsBlank(int index)
        {
        }

        /// <summary>
        /// Reading this goes through Computations, so it builds the pagination if needed.
        /// </summary>
        PageSettings IPrintable.PageSettings
        {
            get
            {
                return this.Computations.m_AdvancedPrintSettings.GetPrinterSettings().DefaultPageSettings;
            }
        }

        /// <summary>
        /// Row bands times column bands, one entry per PageInfoSimpleReport.
        /// </summary>
        public int NumberOfPages
        {
            get
            {
                return this.Computations.NumberOfPages;
            }
        }
        #endregion
    }

    /// <summary>
    /// Pagination for a UsageReport: measures row height and name width, splits Items into row
    /// bands and HItems into column bands, and stores one PageInfoSimpleReport for each pair of
    /// bands.
    /// </summary>
    public class UsageReportPrintComputations : IDisposable
    {
        public AdvancedPrintSettings m_AdvancedPrintSettings;
        /// <summary>
        /// Fixed at 75 and scaled by zoom only when counting columns per page; drawing uses the
        /// unscaled value.
        /// </summary>
        private int m_DateColumnWidth = 75;
        private int m_NumberOfColumns = 0;
        private int m_TasksWidth = 0;
        private int m_ItemHeight = 0;
        public Point Zoom;
        public SizeF PageSize;

        public ArrayList PagesInfo = new ArrayList();
        public UsageReport SReport;

        public UsageReportPrintComputations(UsageReport _Report, Point _Zoom, AdvancedPrintSettings  _AdvancedPrintSettings, SizeF _UsefulPageSize) {
            this.PageSize = _UsefulPageSize;
            this.SReport = _Report;
            this.Zoom = _Zoom;
            m_AdvancedPrintSettings = _AdvancedPrintSettings;
        }

        /// <summary>
        /// Appends to PagesInfo, so it must run only once per instance, which is what the
        /// Computations getter does.
        /// </summary>
        public void Compute()
        {
            Bitmap bmp = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bmp);
            StringFormat sf = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);
            // A sample with tall ascenders and descenders, measured at width 1000, gives the
            // font's tallest line height.
            SizeF sfMaxMeasure = g.MeasureString("ifgpqyYjJxW", this.SReport.fReportFont, 1000, sf);
            float fItemHeight = sfMaxMeasure.Height + 2; // 2 for incline lines of high items
            fItemHeight = fItemHeight * this.Zoom.Y / 100;
            this.m_ItemHeight = (int)fItemHeight;

            //find Tasks rows max width without multiply counter
            float maxRowWidth = 0.0f;
            foreach (Velvario.HReports.UsageReport.CFItem item in (System.Collections.IEnumerable)this.SReport.Items)
            {
                float ft = 0.0f;
                ft = (float)g.MeasureString(item.name, this.SReport.fReportFont).Width;
                if (ft > maxRowWidth)
                {
                    maxRowWidth = ft;
                }
            }
            // The width is cast before scaling, so it is truncated first: 180.6 at zoom 75 gives
            // 180 * 75 / 100 = 135.
            this.m_TasksWidth = (int)maxRowWidth * this.Zoom.X / 100;

            // Compute grid items counts
            int PageItemsCount = (int)(this.PageSize.Height * this.Zoom.Y / (this.m_ItemHeight * 100));
            // Example at 100 percent: a 750-wide page with a 150-wide name column fits (750 - 150)
            // / 75 = 8 week columns.
            int PageDatesCount = (int)(this.PageSize.Width * this.Zoom.X / 100 - this.m_TasksWidth) / (this.m_DateColumnWidth * this.Zoom.X / 100);

            // With no room for even one date column beside the name column, pagination stops with
            // an exception.
            if (PageDatesCount == 0)
            {//task title too long
                throw (new TaskTitleTooLongException());
            }

            // Ceiling divisions, with one slot per page reserved for the header row. Ten columns
            // at 8 per page give 2 column bands. Twenty rows with PageItemsCount 9 give 8 rows per
            // band and so 3 row bands, for 6 pages in all.
            int DateColumnPagesCount = this.SReport.HItems.Count / PageDatesCount + (this.SReport.HItems.Count % PageDatesCount == 0 ? 0 : 1);
            int ItemColumnPagesCount = this.SReport.Items.Count / (PageItemsCount - 1) + (this.SReport.Items.Count % (PageItemsCount - 1) == 0 ? 0 : 1);

            // Pages run across the column bands within each row band, and PageIndex is 1-based:
            // with 2 column bands, row band 1 and column band 0 make page 3.
            for (int j = 0; j < ItemColumnPagesCount; j++)
            {
                for (int i = 0; i < DateColumnPagesCount; i++)
                {
                    PageInfoSimpleReport pi = new PageInfoSimpleReport();
                    pi.PageIndex = DateColumnPagesCount * j + i + 1;
                    pi.ColumnIndex = i + 1;
                    pi.GridColumnsIndexes = new ArrayList();
                    pi.GridColumnsIndexes.Add(i * PageDatesCount);
                    // The last band's end is clipped to the final index; both stored indexes are
                    // inclusive.
                    if ((i + 1) * PageDatesCount > this.SReport.HItems.Count)
                    {
                        pi.GridColumnsIndexes.Add(this.SReport.HItems.Count - 1);
                    }
                    else
                    {
                        pi.GridColumnsIndexes.Add((i + 1) * PageDatesCount - 1);
                    }

                    pi.GridRowsIndexes = new ArrayList();
                    pi.GridRowsIndexes.Add(j * (PageItemsCount - 1));
                    if ((j + 1) * (PageItemsCount - 1) > this.SReport.Items.Count)
                    {
                        pi.GridRowsIndexes.Add(this.SReport.Items.Count - 1);
                    }
                    else
                    {
                        pi.GridRowsIndexes.Add((j + 1) * (PageItemsCount - 1) - 1);
                    }
                    PagesInfo.Add(pi);
                }
            }
            this.m_NumberOfColumns = DateColumnPagesCount;
            g.Dispose();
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

        /// <summary>
        /// Row bands: pages divided by column bands, rounded up, so 6 pages over 2 columns give 3;
        /// it is 0 while no column bands are set.
        /// </summary>
        public int NumberOfRows
        {
            get
            {
                if (m_NumberOfColumns == 0)
                {
                    return 0;
                }
                else { 
                    return (PagesInfo.Count % m_NumberOfColumns == 0 ? 0 : 1) + PagesInfo.Count / m_NumberOfColumns;
                }
            }
        }

        /// <summary>
        /// Number of column bands, set by Compute.
        /// </summary>
        public int NumberOfColumns
        {
            get
            {
                return m_NumberOfColumns;
            }
        }

        public void Dispose()
        {
        }
    }
}
