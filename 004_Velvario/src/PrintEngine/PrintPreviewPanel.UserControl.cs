using Velvario.MPPPCL.src.support.Tracking;
using System.Windows.Forms;

namespace Velvario.PrintEngine
{
    public partial class PrintPreviewPanel : UserControl
    {
        public PrintPreviewControl ppc;

        // I've extended the Panel class to ensure the Control property ResizeRedraw is set to True.
        // This is because the print preview panel below only contains three images, but these images
        // are images of the current print page that is being previewed.
        // So basically the print preview panel simply displays an image of a page.
        // When the user resizes the main window, the aspect ratio of the page image below must be maintained
        // and therefore the image is stretched in order to fit into the print preview panel below and
        // still maintain its original aspect ratio.
        // The print preview panel below is also expected to resize along with the image it is displaying.
        // But due to a "bug" in the Panel class preventing it from stretching the image, I created the custom
        // print preview panel below.
        public PrintPreviewPanel() : base()
        {
            Load += (s, e) => Tracking.Track_DialogOpened(GetType().Name);
            InitializeComponent();
            // ResizeRedraw repaints the whole panel on every resize, because the one-page and grid
            // layouts are computed from the full panel size.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // Painting is delegated to the owning control. Until ppc is set, only the base
            // background is painted.
            ppc?.DrawPreview(e.Graphics, Size);
        }
    }
}
