using System.Drawing;
using System.Drawing.Printing;

namespace Velvario.PrintEngine
{
    /// <summary>
    /// Page geometry shared by the preview, the reports and printing, in hundredths of an inch.
    /// Both rectangles come from the paper size and the margins, not from PageSettings.Bounds,
    /// which Mono returns already inset by the margins.
    /// </summary>
    public static class PrintEngine
    {
        /// <summary>
        /// The whole sheet as it is turned: with Landscape, width and height of the paper swap.
        /// </summary>
        public static Rectangle GetPageBounds(PageSettings ps)
        {
            PaperSize paper = ps.PaperSize;
            return ps.Landscape ? new Rectangle(0, 0, paper.Height, paper.Width)
                                : new Rectangle(0, 0, paper.Width, paper.Height);
        }

        /// <summary>
        /// The part of the page inside the margins, where a printable draws its content.
        /// </summary>
        public static RectangleF GetUsefulAreaOfThePage(PageSettings ps)
        {
            Rectangle page = GetPageBounds(ps);
            Margins m = ps.Margins;
            return new RectangleF(m.Left, m.Top, page.Width - m.Left - m.Right, page.Height - m.Top - m.Bottom);
        }
    }
}
