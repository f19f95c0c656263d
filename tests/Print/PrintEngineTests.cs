using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using PrintPreviewControl = Velvario.PrintEngine.PrintPreviewControl;

namespace Velvario.Tests.Print
{
    // The page settings come from the default printer: .ci/setup-print.sh makes a CUPS PDF queue.
    [Collection("WinForms")]
    public class PrintEngineTests
    {
        /// <summary>
        /// The tests compare the status bar against these exact texts, with the placeholders filled
        /// in.
        /// </summary>
        private static Lang StatusTexts()
        {
            Lang lang = new Lang();
            lang.HPVDictionary["kPrintPreview_Status_Page"] = "Page $INDEX$ of $TOTAL$";
            lang.HPVDictionary["kPrintPreview_Status_Rows"] = "$ROWS$ row(s) by $COLUMNS$ column(s); $PAGES$ page(s)";
            lang.HPVDictionary["kPrintPreview_Status_Load"] = "Loading page $INDEX$...";
            lang.HPVDictionary["kPrintPreview_Status_Preload"] = "Preloading page $INDEX$...";
            return lang;
        }

        [Fact]
        public void PreviewShowsTheTestDocumentPageByPageAndAsAGrid()
        {
            Ui.Run(() =>
            {
                using (Form form = new Form { Size = new Size(900, 700) })
                {
                    PrintPreviewControl preview = new PrintPreviewControl(StatusTexts()) { Dock = DockStyle.Fill };
                    form.Controls.Add(preview);
                    form.Show();
                    IPrintableTest doc = new IPrintableTest();
                    preview.DoPreview(doc);
                    StatusBar status = preview.Controls.OfType<StatusBar>().Single();

                    Assert.Equal(PrintPreviewControl.PreviewTypes.OnePage, preview.PreviewType);
                    // Index 0 is shown as page 1.
                    Assert.Equal("Page 1 of 1023", status.Panels[0].Text);

                    // a page is drawn at full size: its grid inside the margins, white outside
                    Rectangle page = PrintEngine.PrintEngine.GetPageBounds(doc.PageSettings);
                    Bitmap image = preview.Cache.GetImageForPageOfIndex(4).Image;
                    Assert.Equal(page.Size, image.Size);
                    RectangleF useful = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(doc.PageSettings);
                    // (5, 5) lies outside the margins, which are left white.
                    Assert.Equal(Color.White.ToArgb(), image.GetPixel(5, 5).ToArgb());
                    // Just inside the top-left of the margins the grid is drawn.
                    Assert.NotEqual(Color.White.ToArgb(), image.GetPixel((int)useful.Left, (int)useful.Top + 5).ToArgb());

                    // Down moves one row of 32 pages: index 0 becomes 32, shown as "Page 33".
                    preview.MoveCurrentPage(PrintPreviewControl.ArrowType.Down);
                    Assert.Equal("Page 33 of 1023", status.Panels[0].Text);

                    preview.SwitchToPreviewType(PrintPreviewControl.PreviewTypes.MultiplePages, 0);
                    Assert.Equal("32 row(s) by 32 column(s); 1023 page(s)", status.Panels[0].Text);
                }
            });
        }

        [Fact]
        public void NavigationStaysOnThePagesThatExist()
        {
            Ui.Run(() =>
            {
                using (Form form = new Form { Size = new Size(900, 700) })
                {
                    PrintPreviewControl preview = new PrintPreviewControl(StatusTexts()) { Dock = DockStyle.Fill };
                    form.Controls.Add(preview);
                    form.Show();
                    preview.DoPreview(new IPrintableTest());

                    // 32 x 32 - 1 pages: the last row ends one page short
                    preview.CurrentPageIndex = 5000;
                    // An index past the end is clamped to the last page, 1023 - 1 = 1022.
                    Assert.Equal(1022, preview.CurrentPageIndex);
                    Assert.False(preview.ArrowEnabled(PrintPreviewControl.ArrowType.Right));
                    Assert.False(preview.ArrowEnabled(PrintPreviewControl.ArrowType.Down));
                    Assert.True(preview.ArrowEnabled(PrintPreviewControl.ArrowType.Up));
                    preview.MoveCurrentPage(PrintPreviewControl.ArrowType.Right);
                    Assert.Equal(1022, preview.CurrentPageIndex);

                    // index 991 has no page below it
                    preview.CurrentPageIndex = 991;
                    preview.MoveCurrentPage(PrintPreviewControl.ArrowType.Down);
                    Assert.Equal(991, preview.CurrentPageIndex);
                }
            });
        }

        [Fact]
        public void AResizeKeepsTheCurrentPage()
        {
            Ui.Run(() =>
            {
                using (Form form = new Form { Size = new Size(900, 700) })
                {
                    PrintPreviewControl preview = new PrintPreviewControl(StatusTexts()) { Dock = DockStyle.Fill };
                    form.Controls.Add(preview);
                    form.Show();
                    preview.DoPreview(new IPrintableTest());
                    preview.CurrentPageIndex = 40;
                    // the resize lays the preview out again for the same document
                    form.Size = new Size(800, 600);
                    Assert.Equal(40, preview.CurrentPageIndex);
                }
            });
        }

        [Fact]
        public void TheCacheKeepsThreeFullPagesAndDrawsAnOlderPageAgain()
        {
            IPrintableTest doc = new IPrintableTest();
            Rectangle page = PrintEngine.PrintEngine.GetPageBounds(doc.PageSettings);
            Rectangle useful = Rectangle.Round(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(doc.PageSettings));
            using (PagesCache cache = new PagesCache(doc, new Size(60, 85), useful, page))
            {
                HashSet<Bitmap> bitmaps = new HashSet<Bitmap>();
                // The loop asks for MaximumFullPagesStored + 1 pages, one more than the ring has
                // bitmaps, so one bitmap must be reused.
                for (int i = 0; i <= RingOfImages.MaximumFullPagesStored; i++)
                    bitmaps.Add(cache.GetImageForPageOfIndex(i).Image);
                Assert.Equal(RingOfImages.MaximumFullPagesStored, bitmaps.Count);

                // the fourth page took the first page's bitmap; the first is drawn again in another
                PageImage first = cache.GetImageForPageOfIndex(0);
                Assert.NotSame(first, first.RingImage.Owner);
                // Reading Image draws the page again into a ring bitmap, and the page takes that
                // bitmap over.
                Assert.Contains(first.Image, bitmaps);
                Assert.Same(first, first.RingImage.Owner);
                Assert.Equal(new Size(60, 85), first.ImageSmall.Size);
                // An index equal to the page count is past the end and gives null rather than
                // throwing.
                Assert.Null(cache.GetImageForPageOfIndex(doc.NumberOfPages));
            }
        }

        [Fact]
        public void TheUsefulAreaTurnsWithTheLandscapePage()
        {
            PageSettings ps = new PrinterSettings().DefaultPageSettings;
            ps.PaperSize = new PaperSize("A4", 827, 1169);
            ps.Landscape = true;
            ps.Margins = new Margins(10, 20, 30, 40);

            // Landscape swaps the paper's width and height.
            Assert.Equal(new Rectangle(0, 0, 1169, 827), PrintEngine.PrintEngine.GetPageBounds(ps));
            // The margins are taken as given against the turned page: left 10, top 30, width less
            // 10 + 20, height less 30 + 40.
            Assert.Equal(new RectangleF(10, 30, 1169 - 30, 827 - 70), PrintEngine.PrintEngine.GetUsefulAreaOfThePage(ps));
        }
    }
}
