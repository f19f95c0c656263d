using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;
using VelvarioCustomControls;
using Xunit;

namespace Velvario.Tests.Print
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so only one of these tests has forms
    /// open at a time.
    /// </summary>
    [Collection("WinForms")]
    public class AdvancedPrintDialogTests
    {
        // the dialog's date boxes start the week on the project's day, so it needs a project file
        private static ViewData SampleView()
        {
            string dir = System.AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Velvario.Tests.csproj"))) dir = Path.GetDirectoryName(dir);
            MPPFile file = new MPPFile(Path.Combine(dir, "data", "sample.mpp"), 0, new Lang());
            return new ViewData { mFile = file, Name = "Gantt Chart" };
        }

        private static T Find<T>(Form dialog, string name) where T : Control
        {
            // Searches every nested control. A missing name throws on [0].
            return (T)dialog.Controls.Find(name, true)[0];
        }

        [Fact]
        public void PageSetupOpensOnTheSettingsGivenAndHandsBackTheChoicesMade()
        {
            Ui.Run(() =>
            {
                ViewData view = SampleView();
                AdvancedPrintSettings settings = new AdvancedPrintSettings(SettingType.View, view.ScreenType, view);
                settings.Scaling = ScalingType.Adjust;
                settings.AdjustTo = 80;
                settings.FirstPageNumber = 1;
                float shownAdjust = 0;
                bool shownPortrait = false;
                DialogResult result;
                using (AdvancedPrintDialog dialog = new AdvancedPrintDialog(SettingType.View, 0, view, null, false, settings))
                {
                    // ShowDialog blocks until the dialog closes. The checks and changes therefore
                    // run in Shown, once the dialog has loaded the settings.
                    dialog.Shown += (s, e) =>
                    {
                        // Read before anything is changed, so the value is the one the dialog took
                        // from the settings.
                        shownAdjust = Find<HSimpleUpAndDown>(dialog, "numericUpDownAdjust").Amount;
                        shownPortrait = Find<RadioButton>(dialog, "radioButtonPortrait").Checked;
                        Find<RadioButton>(dialog, "radioButtonLandscape").Checked = true;
                        Find<RadioButton>(dialog, "radioButtonFit").Checked = true;
                        Find<HSimpleUpAndDown>(dialog, "numericUpDownFitWide").Amount = 2;
                        Find<HSimpleUpAndDown>(dialog, "numericUpDownPageNumber").Amount = 3;
                        Find<RadioButton>(dialog, "radioButtonBNone").Checked = true;
                        TabControl tabs = Find<TabControl>(dialog, "tabControl");
                        tabs.SelectedIndex = tabs.TabPages.IndexOfKey("tabView");
                        Find<RadioButton>(dialog, "radioButtonNTimescaleDates").Checked = true;
                        // Ordered by position: the upper picker is the start, the lower one the
                        // finish.
                        HDatePicker[] dates = tabs.SelectedTab.Controls.OfType<HDatePicker>().OrderBy(d => d.Top).ToArray();
                        // The text is written in the picker's own Format so that it parses back to
                        // the same date.
                        dates[0].Text = new DateTime(2024, 3, 1).ToString(dates[0].Format);
                        dates[1].Text = new DateTime(2024, 5, 31).ToString(dates[1].Format);
                        Find<TabControl>(dialog, "tabControl").SelectedIndex = 2;
                        Find<RichTextBox>(dialog, "txtHeadAlignment").Text = "Left header";
                        // The asserted OK result depends on this click closing the dialog.
                        Find<Button>(dialog, "cmdHeadOK").PerformClick();
                    };
                    result = dialog.ShowDialog();
                }

                Assert.Equal(80, shownAdjust);
                Assert.True(shownPortrait);
                Assert.Equal(DialogResult.OK, result);
                Assert.True(settings.GetPrinterSettings().DefaultPageSettings.Landscape);
                Assert.Equal(ScalingType.Fit, settings.Scaling);
                // Only the width is set, so the pages-tall value stays at 1.
                Assert.Equal(new System.Drawing.Size(2, 1), settings.FitTo);
                Assert.Equal(3, settings.FirstPageNumber);
                Assert.Equal(BordersType.None, settings.Borders);
                Assert.Contains("Left header", view.Header_RTF_Left);
                Assert.Equal(TimescaleType.Dates, settings.Timescale);
                Assert.Equal(new DateTime(2024, 3, 1), settings.TimescaleStart);
                Assert.Equal(new DateTime(2024, 5, 31), settings.TimescaleFinish);
                // The settings object is stored on the view itself, not as a copy.
                Assert.Same(settings, view.AdvancedPrintSettings);
            });
        }
    }
}
