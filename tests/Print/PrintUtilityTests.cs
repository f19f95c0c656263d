using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Print
{
    // Prints through the CUPS queue "PDF" that .ci/setup-print.sh sets up as the default printer;
    // cups-pdf writes each job to /var/spool/cups-pdf/out.
    [Collection("WinForms")]
    public class PrintUtilityTests
    {
        private const string PdfFolder = "/var/spool/cups-pdf/out";

        private static AdvancedPrintSettings ReportSettings()
        {
            ViewData view = new ViewData();
            view.Footer_RTF_Center = "Page &[Page] of &[Pages]";
            return new AdvancedPrintSettings(SettingType.Report, default(ScreenTypes), view);
        }

        private static string PrintAndWaitForPdf(PrintTestDocument doc, AdvancedPrintSettings settings)
        {
            // Files from earlier runs stay in the folder, so only a PDF missing from this list can
            // come from this job.
            string[] before = Directory.GetFiles(PdfFolder, "*.pdf");
            Ui.Run(() =>
            {
                // A WinForms timer ticks on the UI thread even while CallPrint2 runs a modal loop
                // there, so AcceptDialogs gets its turn during the call.
                using (System.Windows.Forms.Timer accept = new System.Windows.Forms.Timer { Interval = 300 })
                {
                    accept.Tick += PrintTestDocument.AcceptDialogs;
                    accept.Start();
                    PrintUtility.CallPrint2(null, doc, settings, "No printer installed");
                }
            });
            // Polls at most 600 times, 100 ms apart, so it gives up after about a minute. A file
            // counts only once pdfinfo reports a page count, because the file can appear before it
            // is complete.
            for (int wait = 0; wait < 600; wait++)
            {
                string pdf = Directory.GetFiles(PdfFolder, "*.pdf").Except(before).FirstOrDefault();
                if (pdf != null && Run("pdfinfo", pdf).Contains("Pages:")) return pdf;
                Thread.Sleep(100);
            }
            throw new Exception("no PDF came out of the queue");
        }

        private static string Run(string tool, string args)
        {
            // Redirecting output requires UseShellExecute to be false.
            ProcessStartInfo start = new ProcessStartInfo(tool, args) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            using (Process p = Process.Start(start))
            {
                // The output is read before WaitForExit, so a full pipe cannot leave the tool
                // blocked while this waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static int Pages(string pdf)
        {
            string line = Run("pdfinfo", pdf).Split('\n').First(l => l.StartsWith("Pages:"));
            // "Pages:" is 6 characters long. For example, "Pages:          3" gives 3.
            return int.Parse(line.Substring(6).Trim());
        }

        private static string PageText(string pdf, int page)
        {
            // -f and -l name the same page, so only that page's text is returned. "-" sends the
            // text to standard output.
            return Run("pdftotext", "-f " + page + " -l " + page + " " + pdf + " -");
        }

        [Fact]
        public void CallPrint2PrintsEveryPageWithItsFooter()
        {
            AdvancedPrintSettings settings = ReportSettings();
            string pdf = PrintAndWaitForPdf(new PrintTestDocument(settings, 3, 3), settings);

            Assert.Equal(3, Pages(pdf));
            Assert.Contains("page 2 of the test", PageText(pdf, 2));
            // The footer from ReportSettings expands its page placeholders on every page.
            Assert.Contains("Page 2 of 3", PageText(pdf, 2));
            Assert.Contains("Page 3 of 3", PageText(pdf, 3));
        }

        // The words of a page with their boxes in points: text, left, top, right.
        private static Tuple<string, float, float, float>[] Words(string pdf, int page)
        {
            string html = Run("pdftotext", "-bbox -f " + page + " -l " + page + " " + pdf + " -");
            // Only xMin, yMin and xMax are captured, along with the word. The numbers are parsed
            // with the invariant culture because pdftotext writes them with a dot whatever the
            // locale.
            return Regex.Matches(html, "xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\" xMax=\"([0-9.]+)\" yMax=\"[0-9.]+\">([^<]*)<").Cast<Match>()
                .Select(m => Tuple.Create(m.Groups[4].Value, float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture),
                    float.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture)))
                .ToArray();
        }

        [Fact]
        public void PrintedTextHasItsSizeAndPlace()
        {
            AdvancedPrintSettings settings = ReportSettings();
            settings.ViewData.Header_RTF_Center = "top line\nunder it";
            string pdf = PrintAndWaitForPdf(new PrintTestDocument(settings, 1, 1), settings);

            // The page's text starts at the left margin (hundredths of an inch, 0.72 points
            // each), as wide as Arial 12 measures on the screen; the header's lines are Arial
            // 10's line spacing apart.
            var words = Words(pdf, 1);
            var page = words.First(w => w.Item1 == "page");
            var test = words.Last(w => w.Item1 == "test");
            // At 72 units per inch, one unit is one point, so this is the line spacing in points.
            float width, spacing = new Font("Arial", 10).GetHeight(72);
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font("Arial", 12))
                width = g.MeasureString("page 1 of the test", font, PointF.Empty, StringFormat.GenericTypographic).Width * 72 / g.DpiX;
            Assert.InRange(words.First(w => w.Item1 == "under").Item3 - words.First(w => w.Item1 == "top").Item3, spacing - 1, spacing + 1);
            // For example, a margin of 100 hundredths of an inch is 72 pt. The range allows 1 pt
            // to the left and 2 pt to the right.
            Assert.InRange(page.Item2, settings.GetMargins().Left * 0.72f - 1, settings.GetMargins().Left * 0.72f + 2);
            // The ±5 % range allows for the printed text not matching the screen measurement
            // exactly.
            Assert.InRange(test.Item4 - page.Item2, width * 0.95f, width * 1.05f);
        }

        [Fact]
        public void CallPrintPreviewShowsThePagesAndItsArrowsTurnThem()
        {
            AdvancedPrintSettings settings = ReportSettings();
            float pageShown = 0, pageAfterRight = 0;
            Ui.Run(() =>
            {
                // The timer starts before CallPrintPreview, so its tick reaches the preview while
                // it is open. The Close in the tick lets the call return.
                System.Windows.Forms.Timer look = new System.Windows.Forms.Timer { Interval = 1000 };
                look.Tick += (s, e) =>
                {
                    // Stopped first so the handler runs only once.
                    look.Stop();
                    PrintPreview2 preview = PrintPreview2.OpenedInstance;
                    VelvarioCustomControls.HSimpleUpAndDown page = (VelvarioCustomControls.HSimpleUpAndDown)preview.Controls.Find("soloNumericUpDown_Page", true)[0];
                    pageShown = page.Amount;
                    ((System.Windows.Forms.Button)preview.Controls.Find("buttonRight", true)[0]).PerformClick();
                    pageAfterRight = page.Amount;
                    preview.Close();
                };
                look.Start();
                PrintUtility.CallPrintPreview(null, new PrintTestDocument(settings, 3, 3), settings, "No printer installed");
                look.Dispose();
            });

            Assert.Equal(1, pageShown);
            Assert.Equal(2, pageAfterRight);
            Assert.Null(PrintPreview2.OpenedInstance);
        }

        [Fact]
        public void BlankPagesAreLeftOutUnlessTheyArePrinted()
        {
            AdvancedPrintSettings settings = ReportSettings();
            settings.PrintBlankPages = false;
            PrintTestDocument doc = new PrintTestDocument(settings, 3, 3) { BlankPage = 1 };
            string pdf = PrintAndWaitForPdf(doc, settings);

            // With blank pages left out, the document's third page becomes the PDF's second.
            Assert.Equal(2, Pages(pdf));
            Assert.Contains("page 3 of the test", PageText(pdf, 2));
        }
    }
}
