using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using Velvario.Print;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// Working Days: for each base calendar of the project, its working times on each day of the
    /// week and its exceptions. The pages are laid out by WorkingDaysPrintComputations, which counts
    /// six lines per calendar besides the days and the exceptions: the calendar's name, the title
    /// of the days, the title of the exceptions and three blank lines.
    /// </summary>
    public class WorkingDays : ReportBase, IPrintable
    {
        public struct rpDefinition
        {
            public string Name;
            public string Company;
        }

        public rpDefinition Definition;
        public Font fDetailsFont = new Font("Arial", 8.0f, FontStyle.Regular);
        /// <summary>
        /// The lines of the days of the week and of the exceptions of the calendar FillCalendars
        /// was last given.
        /// </summary>
        public ArrayList BaseCalendar = new ArrayList();
        public ArrayList ExceptionsCal = new ArrayList();
        private WorkingDaysPrintComputations _computations;

        /// <summary>
        /// Only the definition is kept here; the file is handed to the base class and to
        /// InitReport, and _APS is not used.
        /// </summary>
        public WorkingDays(MPPFile _file, AdvancedPrintSettings _APS, rpDefinition _Definition, ClassType _ClassType)
            : base(_file)
        {
            Definition = _Definition;
            WhoDoesWhatWhenReport.InitReport(this, _file, _Definition.Name, _ClassType);
        }

        public ArrayList GetBaseCalendars()
        {
            // A file without base calendars gives an empty list, so Lines then returns no lines
            // instead of failing on null.
            return ParentFile.BaseCalendars ?? new ArrayList();
        }

        public void FillCalendars(MPXCalendar calendar)
        {
            // Both lists are reused for each calendar, so they are cleared first; Lines copies
            // them before the next call refills them.
            BaseCalendar.Clear();
            ExceptionsCal.Clear();
            DateTimeFormatInfo names = CultureInfo.CurrentCulture.DateTimeFormat;
            // The calendar numbers the days from 1 (Sunday) to 7 (Saturday).
            for (int day = 1; day <= 7; day++)
                BaseCalendar.Add(names.GetDayName((DayOfWeek)(day - 1)) + "\t" +
                    (calendar.isWorkingDay(day) ? Times(calendar.getCalendarHours(day)) : "Nonworking"));
            // With no exceptions table, the calendar keeps only its "Exceptions:" title and no
            // exception lines.
            if (calendar.Exceptions != null)
                foreach (MPXCalendarException exception in calendar.Exceptions.Values)
                    ExceptionsCal.Add(exception.FromDate.ToShortDateString() + " - " + exception.ToDate.ToShortDateString() + "\t" +
                        (exception.IsWorking ? Times(exception) : "Nonworking"));
        }

        /// <summary>
        /// Joins up to three spans with ", "; a span with either end at DateTime.MinValue is left
        /// out, and null hours give "". Spans 08:00 to 12:00 and 13:00 to 17:00 give "08:00 -
        /// 12:00, 13:00 - 17:00".
        /// </summary>
        private static string Times(MPXCalendarHours hours)
        {
            if (hours == null)
                return "";
            string text = "";
            DateTime[,] spans = { { hours.FromTime1, hours.ToTime1 }, { hours.FromTime2, hours.ToTime2 }, { hours.FromTime3, hours.ToTime3 } };
            for (int i = 0; i < 3; i++)
                if (spans[i, 0] != DateTime.MinValue && spans[i, 1] != DateTime.MinValue)
                    text += (text == "" ? "" : ", ") + spans[i, 0].ToString("HH:mm") + " - " + spans[i, 1].ToString("HH:mm");
            return text;
        }

        /// <summary>
        /// Every line of the report, in the order the layout counts them; bold lines are titles.
        /// </summary>
        public ArrayList Lines(out ArrayList bold)
        {
            ArrayList lines = new ArrayList();
            bold = new ArrayList();
            foreach (MPXCalendar calendar in GetBaseCalendars())
            {
                FillCalendars(calendar);
                int start = lines.Count;
                lines.Add("Base Calendar: " + calendar.Name);
                lines.Add("");
                lines.Add("Day\tWorking Times");
                lines.AddRange(BaseCalendar);
                lines.Add("");
                lines.Add("Exceptions:");
                lines.AddRange(ExceptionsCal);
                lines.Add("");
                bold.Add(start);
                bold.Add(start + 2);
                // The blank line before the exceptions title sits at start + 3 +
                // BaseCalendar.Count.
                bold.Add(start + 4 + BaseCalendar.Count);
            }
            return lines;
        }

        public WorkingDaysPrintComputations Computations
        {
            get
            {
                // Built on first use and kept until ResetPagesCounters. It measures against
                // whatever AvailablePageSize holds at that moment, and zoom is the AdjustTo
                // percentage or else 100%.
                if (_computations == null)
                {
                    Point zoom = PageSettings.Scaling == ScalingType.Adjust ? new Point(PageSettings.AdjustTo, PageSettings.AdjustTo) : new Point(100, 100);
                    _computations = new WorkingDaysPrintComputations(this, zoom, PageSettings, AvailablePageSize);
                    _computations.Compute();
                }
                return _computations;
            }
        }

        public void PrintStart(RectangleF UsefullPageSize)
        {
            // The cached layout is dropped before the size changes, so the next read of
            // Computations counts pages on the new size.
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

        /// <summary>
        /// Through IPrintable this gives the printer's default page settings, not the report's own
        /// PageSettings object.
        /// </summary>
        PageSettings IPrintable.PageSettings
        {
            get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
        }

        public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
        {
            PageSettings.PrintPage(ref e, this, index, isActualPrinting);
            PageInfoSimpleReport page = (PageInfoSimpleReport)Computations.PagesInfo[index];
            ArrayList bold;
            // The report is rebuilt for every page. GridRowsIndexes index into this list, so its
            // order must stay the one the layout counted.
            ArrayList lines = Lines(out bold);
            Graphics g = e.Graphics;
            float y = e.MarginBounds.Y;
            // The height comes from a sample with tall and descending letters, plus 2 units of
            // spacing between lines.
            float height = g.MeasureString("ifgpqyYjJxW", fDetailsFont).Height + 2;
            StringFormat tabs = new StringFormat();
            // One tab stop, 150 from the left margin, puts the times after the day name or the
            // date range.
            tabs.SetTabStops(0, new float[] { 150 });
            // The bold font lives only for this page and is disposed after the last row is drawn.
            using (Font titleFont = new Font(fDetailsFont, FontStyle.Bold))
                foreach (int row in page.GridRowsIndexes)
                {
                    g.DrawString((string)lines[row], bold.Contains(row) ? titleFont : fDetailsFont, Brushes.Black, e.MarginBounds.X, y, tabs);
                    y += height;
                }
        }
    }
}
