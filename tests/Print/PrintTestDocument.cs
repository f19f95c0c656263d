using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Velvario.Print;
using Velvario.PrintEngine;

namespace Velvario.Tests.Print
{
    // A printable of a few pages in a row, drawn like the reports: page decorations from the page
    // setup, then "page N of the test" at the top of the area left.
    internal class PrintTestDocument : IPrintable
    {
        private readonly AdvancedPrintSettings settings;
        private readonly int pages, columns;
        public int BlankPage = -1;

        public PrintTestDocument(AdvancedPrintSettings settings, int pages, int columns)
        {
            this.settings = settings;
            this.pages = pages;
            this.columns = columns;
        }

        public void PrintStart(RectangleF usefulArea) { SizeF size = usefulArea.Size; settings.PrintStart(ref size); }
        public bool PrintBlankPages => settings.PrintBlankPages;
        public bool HasDataToPrint => true;
        public void ResetPagesCounters() { }
        public int NumberOfPages => pages;
        public int NumberOfRows => (pages + columns - 1) / columns;
        public int NumberOfColumns => columns;
        public bool IsPageBlank(int index) => index == BlankPage;
        public void SetPageIsBlank(int index) => BlankPage = index;
        public void PrintEnd() { }
        public PageSettings PageSettings => settings.GetPrinterSettings().DefaultPageSettings;
        public string Name => "print test";

        public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
        {
            settings.PrintPage(ref e, this, index, isActualPrinting);
            using (Font font = new Font("Arial", 12))
                e.Graphics.DrawString("page " + (index + 1) + " of the test", font, Brushes.Black, e.MarginBounds.Location);
        }

        // Presses OK in any dialog the code under test opens (the print dialog).
        public static void AcceptDialogs(object sender, System.EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                if (form.Modal && form.AcceptButton != null) form.AcceptButton.PerformClick();
        }
    }
}
