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
    /// Project Summary: the dates, durations, work and costs of the project, read from its project
    /// summary task (unique ID 0), in four titled groups of lines; a line is a field's title and its
    /// value.
    /// </summary>
    public class SummaryReport : ReportBase, IPrintable
    {
        public struct rpDefinition
        {
            public string Name;
            public string Company;
            /// <summary>
            /// Fonts by position: 0 the values, 1 the project's name, 2 the company, 3 the group
            /// titles, 4 the field titles.
            /// </summary>
            public ArrayList ArrFonts;
        }

        /// <summary>
        /// The groups of fields shown: the title key of the group, then the task fields.
        /// </summary>
        private static readonly object[][] Groups =
        {
            new object[] { "kFRMTaskInfo_Gen_Dates", TaskFieldConstants.Start, TaskFieldConstants.Finish, TaskFieldConstants.BaselineStart, TaskFieldConstants.BaselineFinish, TaskFieldConstants.ActualStart, TaskFieldConstants.ActualFinish, TaskFieldConstants.StartVariance, TaskFieldConstants.FinishVariance },
            new object[] { null, TaskFieldConstants.Duration, TaskFieldConstants.BaselineDuration, TaskFieldConstants.ActualDuration, TaskFieldConstants.RemainingDuration, TaskFieldConstants.PercentComplete },
            new object[] { "kFRMRep_Work", TaskFieldConstants.Work, TaskFieldConstants.BaselineWork, TaskFieldConstants.ActualWork, TaskFieldConstants.RemainingWork },
            new object[] { "kFRMRep_Cost", TaskFieldConstants.Cost, TaskFieldConstants.BaselineCost, TaskFieldConstants.ActualCost, TaskFieldConstants.RemainingCost, TaskFieldConstants.FixedCost },
        };

        public rpDefinition Definition;
        /// <summary>
        /// The report's lines: { title, value, font index }.
        /// </summary>
        public ArrayList Items = new ArrayList();
        private int m_LinesPerPage;

        public SummaryReport(MPPFile _file, AdvancedPrintSettings _APS, rpDefinition _Definition, ClassType _ClassType)
            : base(_file)
        {
            Definition = _Definition;
            WhoDoesWhatWhenReport.InitReport(this, _file, _Definition.Name, _ClassType);
            Lang lang = _file.Lang;
            ColumnTitles titles = new ColumnTitles(lang);
            Task project = _file.TasksUniqueIDs != null ? _file.TasksUniqueIDs[0] as Task : null;
            Items.Add(new object[] { _file.ProjectHeader.ProjectTab, "", 1 });
            Items.Add(new object[] { _Definition.Company, "", 2 });
            foreach (object[] group in Groups)
            {
                Items.Add(new object[] { "", "", 0 });
                Items.Add(new object[] { group[0] == null ? titles.TASK_COLUMNS[TaskFieldConstants.Duration] : lang.ValueForKey((string)group[0]), "", 3 });
                for (int i = 1; i < group.Length; i++)
                {
                    int field = (int)group[i];
                    string value = project == null ? "" : project.GetTaskFieldText(field, _file.OptionsViewDate.Default, lang);
                    Items.Add(new object[] { titles.TASK_COLUMNS[field], value, 4 });
                }
            }
        }

        private Font FontAt(int index)
        {
            if (Definition.ArrFonts != null && index < Definition.ArrFonts.Count)
                return (Font)Definition.ArrFonts[index];
            return new Font("Arial", index == 0 ? 8f : 9f, index == 0 || index == 4 ? FontStyle.Regular : FontStyle.Bold);
        }

        private float LineHeight
        {
            get { return RCell.GraphicsForMeasurement.MeasureString("ifgpqyYjJxW", FontAt(3)).Height + 4; }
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
            m_LinesPerPage = 0;
        }

        private int LinesPerPage
        {
            get
            {
                if (m_LinesPerPage == 0)
                    m_LinesPerPage = Math.Max(1, (int)(AvailablePageSize.Height / LineHeight));
                return m_LinesPerPage;
            }
        }

        public bool PrintBlankPages { get { return false; } }
        public bool HasDataToPrint { get { return Items.Count > 0; } }
        public int NumberOfPages { get { return (Items.Count + LinesPerPage - 1) / LinesPerPage; } }
        public int NumberOfRows { get { return NumberOfPages; } }
        public int NumberOfColumns { get { return 1; } }
        public bool IsPageBlank(int index) { return false; }
        public void SetPageIsBlank(int index) { }

        PageSettings IPrintable.PageSettings
        {
            get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
        }

        /// <summary>
        /// The titles stand in the left half of the page and the values in the right half.
        /// </summary>
        public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
        {
            PageSettings.PrintPage(ref e, this, index, isActualPrinting);
            Graphics g = e.Graphics;
            float y = e.MarginBounds.Y, half = e.MarginBounds.Width / 2f;
            for (int i = index * LinesPerPage; i < Items.Count && i < (index + 1) * LinesPerPage; i++)
            {
                object[] line = (object[])Items[i];
                Font font = FontAt((int)line[2]);
                StringFormat format = new StringFormat { Alignment = (int)line[2] == 4 ? StringAlignment.Far : StringAlignment.Center };
                RectangleF left = new RectangleF(e.MarginBounds.X, y, (int)line[2] == 4 ? half - 10 : e.MarginBounds.Width, LineHeight);
                g.DrawString((string)line[0], font, Brushes.Black, left, format);
                g.DrawString((string)line[1], FontAt(0), Brushes.Black, e.MarginBounds.X + half + 10, y);
                y += LineHeight;
            }
        }
    }
}
