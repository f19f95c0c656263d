using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Reports
{
    [Collection("WinForms")]
    public class ReportDialogTests
    {
        /// <summary>
        /// The dialog is the desktop program's: it opens behind the licence, after the set-up the
        /// licence form's constructor does (settings, language).
        /// </summary>
        private static frmReports OpenDialog()
        {
            // BaseDirectory ends with a separator, and the stored path is kept without it.
            string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            Velvario.HPV_Solo.Global.mAppPath = appPath;
            MPPFile.AppPath = appPath;
            Velvario.HPV_Solo.Global.Settings = new Velvario.HPV_Solo.Utils.Recent(Velvario.HPV_Solo.Global.GetAppPath());
            Lang lang = new Lang();
            lang.PathToLangFile = Velvario.HPV_Solo.Global.LanguagePath;
            lang.LoadLangFile();
            Velvario.HPV_Solo.Global.lang = lang;
            // The dialog lists the reports of ReportTests' sample catalogue.
            frmReports dialog = new frmReports(ReportTests.Catalogue());
            dialog.Show();
            // Lets the shown form handle its pending messages before the test reads its controls.
            Application.DoEvents();
            return dialog;
        }

        [Fact]
        public void ReportsDialogListsTheCategoriesReports()
        {
            using (frmReports dialog = OpenDialog())
            {
                // The test relies on the categories being the first ListBox among the controls and
                // the reports list the last.
                ListBox categories = dialog.Controls.OfType<ListBox>().First();
                ListBox list = dialog.Controls.OfType<ListBox>().Last();
                Assert.Equal(5, categories.Items.Count);
                Assert.Equal("Project Summary", list.Items[0]);
                // Choosing a category refills the reports list, which the next assertion reads.
                categories.SelectedIndex = 2;
                Assert.Equal("Budget Report", list.Items[1]);
                dialog.Refresh();
                Application.DoEvents();
                string screens = Environment.GetEnvironmentVariable("SCREENSHOTS");
                // A screenshot is taken only when SCREENSHOTS names a folder that exists.
                if (!string.IsNullOrEmpty(screens) && Directory.Exists(screens))
                    using (Bitmap shot = new Bitmap(dialog.Width, dialog.Height))
                    {
                        using (Graphics g = Graphics.FromImage(shot))
                            g.CopyFromScreen(dialog.Location, Point.Empty, dialog.Size);
                        shot.Save(Path.Combine(screens, "reports-dialog.png"));
                    }
            }
        }

        private static string Run(string tool, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(tool, args) { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Preview and Print of the dialog go through the print engine: the preview window's page
        /// cache draws the Task report's rows on page 1, and Print sends its pages to the CUPS PDF
        /// queue of .ci/setup-print.sh.
        /// </summary>
        [Fact]
        public void PreviewAndPrintShowTheChosenReportsRows()
        {
            int pages = 0, inked = 0;
            string pdf = null;
            Velvario.Tests.Print.Ui.Run(() =>
            {
                using (frmReports dialog = OpenDialog())
                {
                    // The test takes the first button as Preview and the second as Print.
                    dialog.Controls.OfType<ListBox>().First().SelectedIndex = 4;
                    Button[] buttons = dialog.Controls.OfType<Button>().ToArray();
                    using (Timer look = new Timer { Interval = 1000 })
                    {
                        look.Tick += (s, e) =>
                        {
                            look.Stop();
                            PrintPreview2 preview = PrintPreview2.OpenedInstance;
                            Velvario.PrintEngine.PrintPreviewControl control = (Velvario.PrintEngine.PrintPreviewControl)preview.Controls.Find("printPreviewControl1", true)[0];
                            pages = preview.PrintableDocument.NumberOfPages;
                            Bitmap page = control.Cache.GetImageForPageOfIndex(0).Image;
                            // The column titles lie on a Gainsboro band; the first row is drawn right under it.
                            Func<int, int, bool> gainsboro = (x, y) => page.GetPixel(x, y).ToArgb() == Color.Gainsboro.ToArgb();
                            // The lowest pixel row where more than a quarter of the pixels are
                            // Gainsboro is the band's bottom. For example, an 850 px wide page
                            // needs more than 212 such pixels.
                            int header = Enumerable.Range(0, page.Height).Last(y => Enumerable.Range(0, page.Width).Count(x => gainsboro(x, y)) > page.Width / 4);
                            int[] across = Enumerable.Range(0, page.Width).Where(x => gainsboro(x, header)).ToArray();
                            // Looks at 15 pixel rows under the band, kept 2 px inside its ends. A
                            // pixel with brightness below 0.4 counts as ink.
                            for (int y = header + 1; y < header + 16; y++)
                                for (int x = across.First() + 2; x < across.Last() - 2; x++)
                                    if (page.GetPixel(x, y).GetBrightness() < 0.4f) inked++;
                            preview.Close();
                        };
                        look.Start();
                        buttons[0].PerformClick();
                    }
                    // Taken before Print, so only the new file counts.
                    string[] before = Directory.GetFiles("/var/spool/cups-pdf/out", "*.pdf");
                    using (Timer accept = new Timer { Interval = 300 })
                    {
                        accept.Tick += Velvario.Tests.Print.PrintTestDocument.AcceptDialogs;
                        accept.Start();
                        buttons[1].PerformClick();
                    }
                    // Waits about a minute, as PrintAndWaitForPdf does.
                    for (int wait = 0; wait < 600 && pdf == null; wait++, System.Threading.Thread.Sleep(100))
                        pdf = Directory.GetFiles("/var/spool/cups-pdf/out", "*.pdf").Except(before).FirstOrDefault(f => Run("pdfinfo", f).Contains("Pages:"));
                }
            });
            Assert.True(pages > 0);
            Assert.True(inked > 0, "page 1 shows no first row");
            Assert.NotNull(pdf);
            // The "\n" ends the number, so a count of 1 cannot match a line saying 10.
            Assert.Matches("Pages: +" + pages + "\n", Run("pdfinfo", pdf));
            string text = Run("pdftotext", "-f 1 -l 1 " + pdf + " -");
            Assert.All(new[] { "Task 1", "Task 2", "Task 3" }, name => Assert.Contains(name, text));
        }
    }
}
