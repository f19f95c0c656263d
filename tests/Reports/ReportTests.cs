using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Velvario.HPV_Solo.Forms;
using Velvario.HReports;
using Velvario.Print;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Reports
{
    /// <summary>
    /// The reports of the desktop catalogue built on a sample project (3 tasks, 3 resources, 3
    /// assignments), their rows and totals, their exports read back, and the Reports dialog.
    /// </summary>
    public class ReportTests
    {
        private static string Find(string relative)
        {
            // Walks up from the test binaries toward the root, looking in each folder and in its
            // data subfolder. The first match wins, and it throws if none is found.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                foreach (string candidate in new[] { Path.Combine(dir.FullName, relative), Path.Combine(dir.FullName, "data", relative) })
                    if (File.Exists(candidate))
                        return candidate;
            }
            throw new FileNotFoundException(relative);
        }

        internal static Velvario.HReports.HReports Catalogue(string sample = "assignment-assignments-project2003-mpp9.mpp")
        {
            Lang lang = new Lang();
            lang.PathToLangFile = Find(Path.Combine("001_VelvarioZENBETRO", "Languages", "English.xml"));
            lang.LoadLangFile();
            MPPFile file = new MPPFile(Find(sample), 0, lang);
            file.OptionsViewDate = new OptionsViewDate(lang);
            file.Reprocess();
            ViewData view = new ViewData();
            view.mFile = file;
            AdvancedPrintSettings settings = new AdvancedPrintSettings(SettingType.Report, ScreenTypes.All, view);
            // The view and the settings refer to each other. The settings take the view, then the
            // view is given the settings.
            view.AdvancedPrintSettings = settings;
            return new Velvario.HReports.HReports(file, settings, lang);
        }

        private static string[] Names(SimpleReport report)
        {
            // Refreshed first, so the rows read are those the grid currently builds.
            report.mGrid.RefreshGrid();
            // Resource reports name their rows by the resource name field, while other reports use
            // the task Name field.
            int name = report.mGrid.TColumns.FindIndex(c => c.FieldType == (report.ReportClassType == ClassType.Resource ? HPV7Lib.FIELD_RESOURCE_NAME : TaskFieldConstants.Name));
            return report.mGrid.TRows.Select(r => ((RCell)r.Cells[name]).Text).ToArray();
        }

        [Fact]
        public void TaskAndResourceReportsListTheProjectsRows()
        {
            SimpleReport tasks = (SimpleReport)Catalogue().GetReport(ReportsStandardEnum.Task);
            Assert.Equal(new[] { "Task 1", "Task 2", "Task 3" }, Names(tasks));
            ((IPrintable)tasks).PrintStart(new RectangleF(0, 0, 1000, 700));
            Assert.Equal(1, ((IPrintable)tasks).NumberOfPages);
            // sample.mpp has the two resources this report lists.
            SimpleReport resources = (SimpleReport)Catalogue("sample.mpp").GetReport(ReportsStandardEnum.Resource);
            Assert.Equal(new[] { "First Resource", "Second Resource" }, Names(resources));
        }

        [Fact]
        public void ReportsWhoseTableOrFilterTheProjectLacksHaveNothingToShow()
        {
            Velvario.HReports.HReports reports = Catalogue();
            // The sample keeps the Entry table and the All Tasks filter only.
            Assert.Null(reports.GetReport(ReportsStandardEnum.Milestones));
            Assert.Null(reports.GetReport(ReportsStandardEnum.BudgetReport));
        }

        [Fact]
        public void UsageReportsTotalTheWeeksWork()
        {
            // sample.mpp: First Resource 240 h, Second Resource 340 h, one of them at 75 % units.
            UsageReport usage = (UsageReport)Catalogue("sample.mpp").GetReport(ReportsStandardEnum.ResourceUsage);
            UsageReport.CFItem[] items = usage.Items.Cast<UsageReport.CFItem>().ToArray();
            // The last item is the total row, which has no resource.
            UsageReport.CFItem total = items.Last();
            Assert.Null(total.resource);
            // Each row's last value is its total. For example, 240 + 340 = 580 hours, which equals
            // both the assignments' totals added up and the total row's own columns added up.
            int last = total.values.Length - 1;
            Assert.Equal(new[] { 240m, 340m }, items.Where(i => !i.isAssignment && i.resource != null).Select(i => i.Total()));
            Assert.Equal(580m, total.values[last]);
            Assert.Equal(items.Where(i => i.isAssignment).Sum(i => i.values[last]), total.values[last]);
            Assert.Equal(total.values.Take(last).Sum(), total.values[last]);
            UsageReport byTask = (UsageReport)Catalogue("sample.mpp").GetReport(ReportsStandardEnum.TaskUsage);
            Assert.Equal(580m, byTask.Items.Cast<UsageReport.CFItem>().Last().Total());

            string csv = Path.Combine(Path.GetTempPath(), "velvario-usage.csv");
            usage.ExportCSV(csv);
            // The trailing comma means a separator follows the total on the Total line.
            Assert.EndsWith(",580 hrs,", File.ReadAllLines(csv).Single(l => l.StartsWith("\"Total\"")));
        }

        [Fact]
        public void CashFlowReportCostsTheWeeksWork()
        {
            // sample.mpp: each assigned task costs its work at the resource's rate plus its cost per use.
            CashFlowReport cash = (CashFlowReport)Catalogue("sample.mpp").GetReport(ReportsStandardEnum.CashFlow);
            CashFlowReport.CFItem[] items = cash.Items.Cast<CashFlowReport.CFItem>().ToArray();
            // There is one value per HItems entry, so the last index holds the row total.
            int last = cash.HItems.Count - 1;
            foreach (string name in new[] { "Assigned Task 1", "Assigned Task 2" })
            {
                CashFlowReport.CFItem row = items.Single(i => i.task != null && i.task.Name == name);
                Assert.Equal(row.task.Cost.Cost, row.values[last]);
            }
            CashFlowReport.CFItem total = items.Last();
            Assert.Null(total.task);
            // Hidden rows stay out of the sum, so the total counts each task once.
            Assert.Equal(items.Where(i => i.task != null && !i.hidden).Sum(i => i.values[last]), total.values[last]);
            Assert.Equal(total.values.Take(last).Sum(), total.values[last]);

            string csv = Path.Combine(Path.GetTempPath(), "velvario-cashflow.csv");
            cash.ExportCSV(csv);
            // Assigned Task 1 totals 430.00, written quoted with a separator after it.
            Assert.EndsWith("430.00\",", File.ReadAllLines(csv).Single(l => l.StartsWith("\"Assigned Task 1\"")));
        }

        [Fact]
        public void CashFlowCsvKeepsEachTasksCostsUnderACollapsedSummary()
        {
            Velvario.HReports.HReports reports = Catalogue("sample.mpp");
            // Its two subtasks are left out of the rows, as in the outline.
            reports.mFile.AllTasks.Cast<Task>().Single(t => !t.IsNull && t.Name == "Recurring Task").Collapsed = true;
            CashFlowReport cash = (CashFlowReport)reports.GetReport(ReportsStandardEnum.CashFlow);
            string csv = Path.Combine(Path.GetTempPath(), "velvario-cashflow-collapsed.csv");
            cash.ExportCSV(csv);
            string[] lines = File.ReadAllLines(csv);
            Assert.DoesNotContain(lines, l => l.StartsWith("\"Recurring Task 1\""));
            // Collapsing the summary leaves the cost of Assigned Task 1 unchanged.
            Assert.EndsWith("430.00\",", lines.Single(l => l.StartsWith("\"Assigned Task 1\"")));
        }

        [Fact]
        public void OwnLayoutReportsHaveTheirLines()
        {
            Velvario.HReports.HReports reports = Catalogue();
            WorkingDays days = (WorkingDays)reports.GetReport(ReportsStandardEnum.WorkingDays);
            ArrayList bold;
            ArrayList lines = days.Lines(out bold);
            Assert.Contains("Base Calendar: Standard", lines.Cast<string>());
            Assert.Contains(lines.Cast<string>(), l => l.EndsWith("08:00 - 12:00, 13:00 - 17:00"));
            Assert.True(((IPrintable)days).NumberOfPages >= 1, "working days pages");

            WhoDoesWhatWhenReport when = (WhoDoesWhatWhenReport)reports.GetReport(ReportsStandardEnum.WhoDoesWhatWhen);
            Assert.Equal(6, when.Items.Count);
            // 2016-01-04 is a Monday, with 8 hours of work. 2016-01-09 is a Saturday, with none.
            Assert.Equal(new DateTime(2016, 1, 4), when.StartDate);
            Assert.Equal(8, when.HoursOn(when.Items[0], new DateTime(2016, 1, 4)));
            Assert.Equal(0, when.HoursOn(when.Items[0], new DateTime(2016, 1, 9)));

            SummaryReport summary = (SummaryReport)reports.GetReport(ReportsStandardEnum.ProjectSummary);
            object[] start = summary.Items.Cast<object[]>().First(l => (string)l[0] == "Start");
            // Only the "16" of the year is checked, so the assertion does not depend on the date
            // format.
            Assert.Contains("16", (string)start[1]);
        }

        [Fact]
        public void SimpleReportExportsReadBack()
        {
            SimpleReport tasks = (SimpleReport)Catalogue().GetReport(ReportsStandardEnum.Task);
            // As in the dialog, which asks whether the report has data before it exports it.
            Assert.True(((IPrintable)tasks).HasDataToPrint);
            string dir = Path.Combine(Path.GetTempPath(), "velvario-reports");
            Directory.CreateDirectory(dir);

            tasks.ExportCSV(Path.Combine(dir, "tasks.csv"));
            string[] csv = File.ReadAllLines(Path.Combine(dir, "tasks.csv"));
            Assert.Contains(csv, l => l.Contains("\"Task 2\""));
            // Three task rows plus four further lines.
            Assert.Equal(3 + 4, csv.Length);

            tasks.ExportXML(Path.Combine(dir, "tasks.xml"));
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(dir, "tasks.xml"));
            Assert.Equal(3, xml.SelectNodes("//root/Content/*").Count);
            // Rows are numbered from 0, so row2 is the third task.
            Assert.Equal("Task 3", xml.SelectSingleNode("//root/Content/row2/Task_Name").InnerText);

            string pdf = Path.Combine(dir, "tasks.pdf");
            // Deleted first, so Exists proves this export wrote the file.
            File.Delete(pdf);
            tasks.ExportPDF(pdf);
            Assert.True(File.Exists(pdf));
            // One PDF page (an image of the printed page) for each page of the report.
            PdfSharp.Pdf.PdfDocument read = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            Assert.Equal(((IPrintable)tasks).NumberOfPages, read.PageCount);
        }
    }
}
