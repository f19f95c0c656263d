/*
 * Panel that paints everything in one double-buffered pass, reducing flicker for the hosted
 * pop-up.
 */
using System.Windows.Forms;

namespace Velvario.Print.DatePicker
{
    public class DoubleBufferedPanel:Panel
    {
         public DoubleBufferedPanel()
         {
             this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
         }
    }
}
