/*
 * Panel that clears itself to the dark control color and has the linked PrintPreviewControl draw
 * the preview; key releases are forwarded to that control too.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Velvario.PrintEngine
{
   /// <summary>
   /// provide double buffering
   /// </summary>
   public class PrintPreviewPanel : Panel
   {
      /// <summary>
      /// just to reference it
      /// </summary>
      public PrintPreviewControl ppc;

      public PrintPreviewPanel()
         : base()
      {
         // All painting happens in OnPaint with no separate background erase, drawn off screen to
         // avoid flicker.
         this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
            ControlStyles.DoubleBuffer, true);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         e.Graphics.Clear(SystemColors.ControlDark);
         if (ppc != null)
         {
            // The panel's whole size is passed so the preview fits it.
            ppc.DrawPreview(e.Graphics, this.Size);
         }
         else
            e.Graphics.DrawString("ppc is null", new Font("Arial", 10), Brushes.Red, 10f, 30f);
      }

      protected override void OnKeyUp(KeyEventArgs e)
      {
         base.OnKeyUp(e);
         if (ppc != null)
            ppc.DoActionsForKeys(e);
      }
   }
}
