using System;
using System.Drawing;
using System.Windows.Forms;
using Velvario.HReports;
using Velvario.Print;
using Velvario.PrintEngine;

namespace Velvario.HPV_Solo.Forms
{
    /// <summary>
    /// The Reports dialog (View > Reports): the categories of the report catalogue on the left,
    /// the reports of the chosen category on the right; the chosen report is previewed, printed or
    /// exported. Double-clicking a report previews it.
    /// </summary>
    public class frmReports : Form
    {
        private readonly HReports.HReports mReports;
        private ListBox listCategories;
        private ListBox listReports;
        private Label labelChoose;
        private Button buttonPreview;
        private Button buttonPrint;
        private Button buttonExport;
        private Button buttonClose;

        public frmReports(HReports.HReports reports)
        {
            mReports = reports;
            InitializeComponent();
            // Element 0 of each category is its title key, so list positions match Categories.
            foreach (object[] category in HReports.HReports.Categories)
                listCategories.Items.Add(mReports.lang.ValueForKey((string)category[0]));
            // Choosing the first category raises SelectedIndexChanged, which fills the report
            // list.
            listCategories.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            labelChoose = new Label { Location = new Point(12, 12), Size = new Size(420, 18) };
            listCategories = new ListBox { Location = new Point(12, 34), Size = new Size(150, 210), IntegralHeight = false };
            listReports = new ListBox { Location = new Point(170, 34), Size = new Size(262, 210), IntegralHeight = false };
            buttonPreview = new Button { Location = new Point(12, 256), Size = new Size(100, 26) };
            buttonPrint = new Button { Location = new Point(120, 256), Size = new Size(100, 26) };
            buttonExport = new Button { Location = new Point(228, 256), Size = new Size(100, 26) };
            buttonClose = new Button { Location = new Point(336, 256), Size = new Size(96, 26), DialogResult = DialogResult.Cancel };
            listCategories.SelectedIndexChanged += listCategories_SelectedIndexChanged;
            listReports.DoubleClick += buttonPreview_Click;
            buttonPreview.Click += buttonPreview_Click;
            buttonPrint.Click += buttonPrint_Click;
            buttonExport.Click += buttonExport_Click;
            Controls.AddRange(new Control[] { labelChoose, listCategories, listReports, buttonPreview, buttonPrint, buttonExport, buttonClose });
            CancelButton = buttonClose;
            ClientSize = new Size(444, 294);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = mReports.lang.ValueForKey("kFRMReports");
            labelChoose.Text = mReports.lang.ValueForKey("kFRMChooseReport");
            buttonPreview.Text = mReports.lang.ValueForKey("kPreview");
            buttonPrint.Text = mReports.lang.ValueForKey("kFRMPrint");
            buttonExport.Text = mReports.lang.ValueForKey("kExport");
            buttonClose.Text = mReports.lang.ValueForKey("kCancel");
        }

        private void listCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            listReports.Items.Clear();
            object[] category = HReports.HReports.Categories[listCategories.SelectedIndex];
            // The loop starts at 1 because element 0 is the title key.
            for (int i = 1; i < category.Length; i++)
                listReports.Items.Add(mReports.GetReportName((ReportsStandardEnum)category[i]));
            // Every category holds at least one report, so index 0 always exists.
            listReports.SelectedIndex = 0;
        }

        /// <summary>
        /// The chosen report, built on the project; null (after saying so) when there is nothing
        /// to show.
        /// </summary>
        public ReportBase SelectedReport()
        {
            object[] category = HReports.HReports.Categories[listCategories.SelectedIndex];
            // The report list is one behind the category array, whose element 0 is the title key;
            // category 2, report 0 is Categories[2][1].
            ReportBase report = mReports.GetReport((ReportsStandardEnum)category[listReports.SelectedIndex + 1]);
            // Missing page settings, a missing table or filter, and filter values not given all
            // leave the report null and end here.
            if (report == null || !((IPrintable)report).HasDataToPrint)
            {
                MessageBox.Show(this, mReports.lang.ValueForKey("kFRMRep_Nothing"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            return report;
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            ReportBase report = SelectedReport();
            if (report != null)
                PrintUtility.CallPrintPreview(this, (IPrintable)report, report.PageSettings, mReports.lang.ValueForKey("kFRMRep_Nothing"));
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            ReportBase report = SelectedReport();
            if (report != null)
                PrintUtility.CallPrint2(this, (IPrintable)report, report.PageSettings, mReports.lang.ValueForKey("kFRMRep_Nothing"));
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            ReportBase report = SelectedReport();
            if (report != null)
                report.Export();
        }
    }
}
