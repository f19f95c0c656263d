using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Reports
{
    public class ReportDialogTests
    {
        /// <summary>
        /// The dialog is the desktop program's: it opens behind the licence, after the set-up the
        /// licence form's constructor does (settings, language).
        /// </summary>
        [Fact]
        public void ReportsDialogListsTheCategoriesReports()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            Velvario.HPV_Solo.Global.mAppPath = appPath;
            MPPFile.AppPath = appPath;
            Velvario.HPV_Solo.Global.Settings = new Velvario.HPV_Solo.Utils.Recent(Velvario.HPV_Solo.Global.GetAppPath());
            Lang lang = new Lang();
            lang.PathToLangFile = Velvario.HPV_Solo.Global.LanguagePath;
            lang.LoadLangFile();
            Velvario.HPV_Solo.Global.lang = lang;
            Velvario.HReports.HReports reports = ReportTests.Catalogue();
            using (frmReports dialog = new frmReports(reports))
            {
                dialog.Show();
                Application.DoEvents();
                ListBox categories = dialog.Controls.OfType<ListBox>().First();
                ListBox list = dialog.Controls.OfType<ListBox>().Last();
                Assert.Equal(5, categories.Items.Count);
                Assert.Equal("Project Summary", list.Items[0]);
                categories.SelectedIndex = 2;
                Assert.Equal("Budget Report", list.Items[1]);
                dialog.Refresh();
                Application.DoEvents();
                string screens = Environment.GetEnvironmentVariable("VELVARIO_SCREENS") ?? "/work/screens";
                if (Directory.Exists(screens))
                    using (Bitmap shot = new Bitmap(dialog.Width, dialog.Height))
                    {
                        using (Graphics g = Graphics.FromImage(shot))
                            g.CopyFromScreen(dialog.Location, Point.Empty, dialog.Size);
                        shot.Save(Path.Combine(screens, "reports-dialog.png"));
                    }
            }
        }
    }
}
