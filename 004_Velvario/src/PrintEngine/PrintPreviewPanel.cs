/*
 * A double-buffered panel that clears itself to the dark control colour and hands painting and
 * key-ups to the PrintPreviewControl held in ppc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.PrintEngine
{
    public class PrintPreviewPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Set by the preview control after construction; until then painting shows a red notice.
        /// </summary>
        public PrintPreviewControl ppc;                                 ///* needs to be instatiated

        public PrintPreviewPanel()
        {
            this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
        }
        

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(System.Drawing.SystemColors.ControlDark);
            if (ppc != null)
            {
                ppc.DrawPreview(e.Graphics, this.Size);
            }
            else
            {
                e.Graphics.DrawString("ppc is null", new Font("Arial", 10), Brushes.Red, 10, 30);
            }
        }
        
        /// <summary>
        /// Forwards key-ups so that Ctrl+arrow page moves work while the panel has focus.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if(ppc != null)
            {
                ppc.DoActionsForKeys(e);
            }
        }

    }
}
