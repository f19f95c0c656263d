/*
 * Button that cannot take focus, so clicking it leaves focus unchanged.
 */
using System.Windows.Forms;

namespace Velvario.Print
{
    public class NoSelectableButton : Button
    {
        public NoSelectableButton()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }
    }
}
