using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;
using VelvarioCustomControls;

namespace Velvario.Print
{
    /// <summary>
    /// Printing and previewing any printable (a view or a report) with its page setup, for the
    /// desktop's File menu and the preview window.
    /// </summary>
    public partial class PrintUtility
    {
        /// <summary>
        /// Shows the print preview window for doc. Without page setup (no printer) errText is
        /// shown instead.
        /// </summary>
        public static void CallPrintPreview(IWin32Window owner, IPrintable doc, object aps, string errText)
        {
            AdvancedPrintSettings settings = aps as AdvancedPrintSettings;
            if (settings == null || settings.GetPrinterSettings() == null)
            {
                HMessageBox.Show(errText, owner);
                return;
            }
            Lang lang = settings.mFile != null && settings.mFile.Lang != null ? settings.mFile.Lang : new Lang();
            using (PrintPreview2 preview = new PrintPreview2(doc, settings.ViewData, lang))
            {
                preview.ShowDialog(owner);
            }
        }

        public static void CallPrint2(IWin32Window owner, IPrintable doc, object aps, string errText)
        {
            CallPrint2(owner, doc, aps, errText, false);
        }

        /// <summary>
        /// Asks in the print dialog for printer, pages and copies, then prints doc with its page
        /// setup: the chosen pages, leaving out blank pages unless doc prints them. Without page
        /// setup or printer errText is shown instead; without pages, that there is no data to print.
        /// </summary>
        public static void CallPrint2(IWin32Window owner, IPrintable doc, object aps, string errText, bool hppMode)
        {
            AdvancedPrintSettings settings = aps as AdvancedPrintSettings;
            PrinterSettings printer = settings != null ? settings.GetPrinterSettings() : null;
            if (printer == null || !printer.IsValid)
            {
                HMessageBox.Show(errText, owner);
                return;
            }

            doc.PrintStart(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(printer.DefaultPageSettings));
            if (doc.NumberOfPages == 0)
            {
                // An empty view (no boxes, no resources) is refused as Page Setup refuses it.
                doc.PrintEnd();
                Lang lang = settings.mFile != null && settings.mFile.Lang != null ? settings.mFile.Lang : new Lang();
                HMessageBox.Show(lang.ValueForKeyNewLine("kFRMMain_MessageNoDataPrint"), owner);
                return;
            }
            printer.MinimumPage = 1;
            printer.MaximumPage = doc.NumberOfPages;
            printer.FromPage = 1;
            printer.ToPage = doc.NumberOfPages;
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.PrinterSettings = printer;
                dialog.AllowSomePages = true;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    doc.PrintEnd();
                    return;
                }
                settings.SetPrinterSettings(dialog.PrinterSettings);
            }
            PrintPages(doc, settings.GetPrinterSettings());
        }

        /// <summary>
        /// Sends the pages of doc to the printer: all, or FromPage to ToPage when the print range
        /// says so; blank pages only when doc prints them.
        /// </summary>
        private static void PrintPages(IPrintable doc, PrinterSettings printer)
        {
            doc.PrintStart(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(printer.DefaultPageSettings));
            int first = 0, last = doc.NumberOfPages - 1;
            if (printer.PrintRange == PrintRange.SomePages)
            {
                first = System.Math.Max(first, printer.FromPage - 1);
                last = System.Math.Min(last, printer.ToPage - 1);
            }
            List<int> pages = new List<int>();
            for (int i = first; i <= last; i++)
                if (doc.PrintBlankPages || !doc.IsPageBlank(i)) pages.Add(i);
            if (pages.Count == 0)
            {
                doc.PrintEnd();
                return;
            }

            int next = 0;
            using (PrintDocument pd = new PrintDocument())
            {
                pd.DocumentName = doc.Name;
                pd.PrinterSettings = printer;
                pd.DefaultPageSettings = printer.DefaultPageSettings;
                pd.PrintPage += (s, e) =>
                {
                    // Mono's printer graphics place and size text (and pen widths) in points
                    // whatever the page unit, so there a page is drawn in points, scaled back to
                    // the hundredths of an inch of the page unit Display that printables draw in.
                    if (e.Graphics.PageUnit == GraphicsUnit.Display && System.Type.GetType("Mono.Runtime") != null)
                    {
                        e.Graphics.PageUnit = GraphicsUnit.Point;
                        e.Graphics.ScaleTransform(0.72f, 0.72f);
                    }
                    doc.PrintPage(e, pages[next], true);
                    e.HasMorePages = ++next < pages.Count;
                };
                pd.Print();
            }
            doc.PrintEnd();
        }
    }
}
