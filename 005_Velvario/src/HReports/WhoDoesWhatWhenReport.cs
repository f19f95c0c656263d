using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using Velvario.Print;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// Who Does What When: each resource followed by its assignments, against one column per day
    /// of the project, with the hours of work of that day. The pages are laid out by
    /// WhoDoesWhatWhenReportPrintComputations.
    /// </summary>
    public class WhoDoesWhatWhenReport : ReportBase, IPrintable
    {
        public struct rpDefinition
        {
            public string Name;
            public string Company;
        }

        public rpDefinition Definition;
        public Font fReportFont = new Font("Arial", 8.0f, FontStyle.Regular);
        /// <summary>
        /// The rows: a Resource, then the ResourceAssignments of that resource.
        /// </summary>
        public ArrayList Items = new ArrayList();
        public DateTime StartDate;
        public DateTime FinishDate;
        private WhoDoesWhatWhenReportPrintComputations _computations;

        public WhoDoesWhatWhenReport(MPPFile _file, AdvancedPrintSettings _APS, rpDefinition _Definition, ClassType _ClassType)
            : base(_file)
        {
            Definition = _Definition;
            InitReport(this, _file, _Definition.Name, _ClassType);
            StartDate = _file.ProjectHeader.StartDate.Date;
            FinishDate = _file.ProjectHeader.FinishDate.Date;
            foreach (Resource resource in _file.AllResources)
            {
                if (resource == null || resource.IsNull || resource.ResourceAssignments == null || resource.ResourceAssignments.Count == 0)
                    continue;
                Items.Add(resource);
                foreach (ResourceAssignment assignment in resource.ResourceAssignments)
                    if (assignment.Task != null)
                        Items.Add(assignment);
            }
        }

        /// <summary>
        /// Sets up a report of the reports that lay out their own pages: a landscape page with the
        /// report's name, the date and the project in the header and the page number in the footer.
        /// </summary>
        internal static void InitReport(ReportBase report, MPPFile file, string name, ClassType type)
        {
            report.ReportType = ReportTypesEnum.rtSimple;
            report.ReportDest = ReportDestinationEnum.rdWin;
            report.ReportImg = ReportImageEnum.riSimpleOneLev;
            report.Name = name;
            report.ParentFile = file;
            report.ReportClassType = type;
            ViewData vData = new ViewData();
            vData.mFile = file;
            report.PageSettings = new AdvancedPrintSettings(SettingType.Report, ScreenTypes.NONE, vData);
            report.PageSettings.ReportName = name;
            report.PageSettings.ViewName = name;
            report.PageSettings.HasTimescale = false;
            report.PageSettings.HasScalingFitInto = false;
            vData.AdvancedPrintSettings = report.PageSettings;
            vData.Header_RTF_Left = vData.Header_RTF_Right = vData.Footer_RTF_Left = vData.Footer_RTF_Right = "";
            vData.Header_RTF_Center = report.Header_RTF_Center;
            vData.Footer_RTF_Center = report.Footer_RTF_Center;
            PageSettings page = report.PageSettings.GetPrinterSettings().DefaultPageSettings;
            page.Landscape = true;
            report.PageSettings.SetPageSettings(page);
            report.AvailablePageSize = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(page).Size;
        }

        /// <summary>
        /// Hours of work on the day that starts at day: of one assignment, or of all the
        /// assignments of a resource.
        /// </summary>
        public double HoursOn(object item, DateTime day)
        {
            if (item is ResourceAssignment)
            {
                ResourceAssignment assignment = (ResourceAssignment)item;
                return assignment.TPDList == null ? 0 : assignment.TPDList.GetDurationForInterval(day, day.AddDays(1)).Duration;
            }
            double hours = 0;
            foreach (ResourceAssignment assignment in ((Resource)item).ResourceAssignments)
                hours += HoursOn(assignment, day);
            return hours;
        }

        public WhoDoesWhatWhenReportPrintComputations Computations
        {
            get
            {
                if (_computations == null)
                {
                    Point zoom = PageSettings.Scaling == ScalingType.Adjust ? new Point(PageSettings.AdjustTo, PageSettings.AdjustTo) : new Point(100, 100);
                    _computations = new WhoDoesWhatWhenReportPrintComputations(this, zoom, PageSettings, AvailablePageSize);
                    if (Items.Count > 0)
                        _computations.Compute();
                }
                return _computations;
            }
        }

        public void PrintStart(RectangleF UsefullPageSize)
        {
            ResetPagesCounters();
            AvailablePageSize = UsefullPageSize.Size;
            PageSettings.PrintStart(ref AvailablePageSize);
            PageSettings.ReportName = Name;
        }

        public void PrintEnd()
        {
            ResetPagesCounters();
        }

        public void ResetPagesCounters()
        {
            if (_computations != null)
                _computations.Dispose();
            _computations = null;
        }

        public bool PrintBlankPages { get { return false; } }
        public bool HasDataToPrint { get { return Computations.NumberOfRows > 0; } }
        public int NumberOfPages { get { return Computations.NumberOfPages; } }
        public int NumberOfRows { get { return Computations.NumberOfRows; } }
        public int NumberOfColumns { get { return Computations.NumberOfColumns; } }
        public bool IsPageBlank(int index) { return ((PageInfoBase)Computations.PagesInfo[index]).IsBlank; }
        public void SetPageIsBlank(int index) { ((PageInfoBase)Computations.PagesInfo[index]).IsBlank = true; }

        PageSettings IPrintable.PageSettings
        {
            get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
        }

        /// <summary>
        /// A page holds the days from the first date of its column range up to the second (the
        /// last page across also the second date itself) for the rows of its row range.
        /// </summary>
        public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
        {
            PageSettings.PrintPage(ref e, this, index, isActualPrinting);
            WhoDoesWhatWhenReportPrintComputations c = Computations;
            PageInfoSimpleReport page = (PageInfoSimpleReport)c.PagesInfo[index];
            DateTime from = (DateTime)page.GridColumnsIndexes[0], to = (DateTime)page.GridColumnsIndexes[1];
            int days = (to - from).Days + (page.ColumnIndex == c.NumberOfColumns ? 1 : 0);
            int first = (int)page.GridRowsIndexes[0], last = (int)page.GridRowsIndexes[1];
            Graphics g = e.Graphics;
            float x0 = e.MarginBounds.X, y = e.MarginBounds.Y;
            float dayWidth = c.DateColumnWidth * c.Zoom.X / 100f, height = c.ItemHeight;
            StringFormat right = new StringFormat { Alignment = StringAlignment.Far };
            for (int d = 0; d < days; d++)
                g.DrawString(from.AddDays(d).ToString("dd/MM"), fReportFont, Brushes.Black, new RectangleF(x0 + c.TasksWidth + d * dayWidth, y, dayWidth, height), right);
            g.DrawLine(Pens.Black, x0, y + height, x0 + c.TasksWidth + days * dayWidth, y + height);
            for (int i = first; i <= last && i < Items.Count; i++)
            {
                y += height;
                object item = Items[i];
                bool isResource = item is Resource;
                string name = isResource ? "  " + ((Resource)item).Name : "     " + ((ResourceAssignment)item).Task.Name;
                g.DrawString(name, isResource ? new Font(fReportFont, FontStyle.Bold) : fReportFont, Brushes.Black, x0, y);
                for (int d = 0; d < days; d++)
                {
                    double hours = HoursOn(item, from.AddDays(d));
                    if (hours > 0)
                        g.DrawString(hours.ToString("0.##") + "h", fReportFont, Brushes.Black, new RectangleF(x0 + c.TasksWidth + d * dayWidth, y, dayWidth, height), right);
                }
                g.DrawLine(Pens.LightGray, x0, y + height, x0 + c.TasksWidth + days * dayWidth, y + height);
            }
        }
    }
}
