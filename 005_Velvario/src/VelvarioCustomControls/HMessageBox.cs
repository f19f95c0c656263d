using System.Windows.Forms;

namespace VelvarioCustomControls
{
    /// <summary>
    /// The product's message box: the text goes to the standard message box, over the given owner
    /// when there is one.
    /// </summary>
    public static class HMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, IWin32Window owner)
        {
            return owner == null ? MessageBox.Show(text) : MessageBox.Show(owner, text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner)
        {
            return owner == null ? MessageBox.Show(text, caption, buttons, icon)
                                 : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
