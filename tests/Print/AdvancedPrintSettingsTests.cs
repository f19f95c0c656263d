using System.Drawing;
using System.Drawing.Printing;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Print
{
    public class AdvancedPrintSettingsTests
    {
        private static AdvancedPrintSettings Settings(string header, string footer)
        {
            ViewData view = new ViewData();
            view.Header_RTF_Center = header;
            view.Footer_RTF_Center = footer;
            return new AdvancedPrintSettings(SettingType.Report, default(ScreenTypes), view);
        }

        private static PrintPageEventArgs Page(Graphics g, Rectangle margins)
        {
            PageSettings ps = new PrinterSettings().DefaultPageSettings;
            // PrintPageEventArgs bounds are in hundredths of an inch, so 827 x 1169 is an 8.27 x
            // 11.69 inch page.
            return new PrintPageEventArgs(g, margins, new Rectangle(0, 0, 827, 1169), ps);
        }

        [Fact]
        public void HeaderAndFooterTakeTheirRoomAndPagesAreNumberedFromTheFirstNumber()
        {
            AdvancedPrintSettings settings = Settings("Title", "Page &[Page] of &[Pages]");
            settings.FirstPageNumber = 5;
            PrintTestDocument doc = new PrintTestDocument(settings, 3, 3);
            SizeF size = new SizeF(700, 1000);
            // The width is left alone; only the height shrinks by the header and footer.
            settings.PrintStart(ref size);
            Assert.Equal(700, size.Width);
            Assert.True(size.Height < 1000);

            using (Bitmap page = new Bitmap(827, 1169))
            using (Graphics g = Graphics.FromImage(page))
            {
                PrintPageEventArgs e = Page(g, new Rectangle(50, 50, 700, 1000));
                // Index 1 is the second page, so it prints as number 5 + 1 = 6.
                settings.PrintPage(ref e, doc, 1);

                // the area left is the one PrintStart reserved, below the header
                Assert.Equal(new Rectangle(50, e.MarginBounds.Top, 700, (int)size.Height), e.MarginBounds);
                Assert.True(e.MarginBounds.Top > 50);
                Assert.Equal("Page 6 of 7", settings.ExpandFields("Page &[Page] of &[Pages]", null));
                // An unknown field is left in the text as written.
                Assert.Equal("&[No such field]", settings.ExpandFields("&[No such field]", null));
                // the border of every page runs along the margins
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(50, 600).ToArgb());
            }
        }

        [Fact]
        public void EmptyHeaderAndFooterTakeNoRoom()
        {
            // RTF holding only an empty paragraph counts as empty.
            AdvancedPrintSettings settings = Settings("", "{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\pard\\par}");
            SizeF size = new SizeF(700, 1000);
            settings.PrintStart(ref size);
            Assert.Equal(new SizeF(700, 1000), size);
        }

        [Fact]
        public void OneFrameAroundAllPagesDrawsOnlyTheOuterEdges()
        {
            AdvancedPrintSettings settings = Settings("", "");
            settings.Borders = BordersType.btOnceForAllPages;
            PrintTestDocument doc = new PrintTestDocument(settings, 4, 2);
            using (Bitmap page = new Bitmap(827, 1169))
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                PrintPageEventArgs e = Page(g, new Rectangle(50, 50, 700, 1000));
                // Page index 0 is the first of the grid. Of the shared frame, only its left and
                // top edges fall on it.
                settings.PrintPage(ref e, doc, 0);
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(50, 600).ToArgb());   // left
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(400, 50).ToArgb());   // top
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(750, 600).ToArgb());  // right: page 2 follows
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(400, 1050).ToArgb()); // bottom: pages 3, 4 follow
            }
        }

        [Fact]
        public void RtfTextPrintsLikeThePlainTextItHolds()
        {
            string rtf = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss\\fcharset0 Arial;}}{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs20 Plan\\par}";
            // The RTF also carries a font table, a generator group and alignment. Only the text
            // may change the printed pixels.
            Assert.Equal(Draw(Settings("", "Plan")), Draw(Settings("", rtf)));
        }

        [Fact]
        public void APictureInTheHeaderPrintsAtItsSize()
        {
            byte[] png;
            using (Bitmap black = new Bitmap(30, 30))
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(black)) g.Clear(Color.Black);
                black.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                png = ms.ToArray();
            }
            // 720 twips: half an inch, 50 hundredths
            string rtf = "{\\rtf1{\\pict\\pngblip\\picw30\\pich30\\picwgoal720\\pichgoal720 " + System.BitConverter.ToString(png).Replace("-", "") + "}}";
            AdvancedPrintSettings settings = Settings(rtf, "");
            using (Bitmap bmp = new Bitmap(300, 60))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                int h = 0;
                settings.MeasureHF(g, null, rtf, "", "", 300, ref h);
                // The height follows the picture's goal size, not its 30 pixels.
                Assert.Equal(56, h);
                settings.DrawHF(g, null, rtf, "", "", 300, 60, true);
                // Column 40 lies past 30 pixels, so the picture was drawn at its goal width and
                // not its pixel width.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(40, 40).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(60, 40).ToArgb());
            }
        }

        /// <summary>
        /// Draws the centre footer and reduces each pixel to dark or light. Two renderings then
        /// compare by their text shapes, not by exact shades.
        /// </summary>
        private static string Draw(AdvancedPrintSettings settings)
        {
            using (Bitmap bmp = new Bitmap(300, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                settings.DrawHF(g, null, "", settings.ViewData.Footer_RTF_Center, "", 300, 40, true);
                System.Text.StringBuilder pixels = new System.Text.StringBuilder();
                for (int y = 0; y < 40; y++)
                    for (int x = 0; x < 300; x++)
                        pixels.Append(bmp.GetPixel(x, y).R < 128 ? '#' : '.');
                return pixels.ToString();
            }
        }
    }
}
