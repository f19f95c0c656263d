using System.Drawing;
using System.Drawing.Printing;

namespace Velvario.PrintEngine
{
    /// <summary>
    /// Printing runs PrintStart, then PrintPage per page index, then PrintEnd.
    /// </summary>
    public interface IPrintable
    {
        /// <summary>
        /// Receives the printable area so pages and counts can be laid out before printing.
        /// </summary>
        void PrintStart(RectangleF UsefullPageSize);
        bool PrintBlankPages { get; }
        bool HasDataToPrint { get; }

        void ResetPagesCounters();
        int NumberOfPages { get; }                          // as determined by GetPageLayouts
        int NumberOfRows { get; }                           // in print layout
        int NumberOfColumns { get; }                        // in print layout
        /// <summary>
        /// Lets the preview skip pages already known to be blank.
        /// </summary>
        bool IsPageBlank(int index);                        // included for speedier processing of Preview
        void SetPageIsBlank(int index);
        void PrintEnd();

        /// <summary>
        /// isActualPrinting separates printer output from preview rendering of the same page.
        /// </summary>
        void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false);

        // if the project could have only one printable, the use this member rather than thru Core.Project, saves code
        PageSettings PageSettings { get; }
        string Name { get; }
    }
}
