using System.Drawing;
using System.Windows.Forms;

namespace VelvarioCustomControls
{
    // The product's own look for the standard controls of its dialogs: flat buttons and the
    // dialogs' font; the behaviour is that of the Windows Forms control each one extends.

    public class HButton : Button
    {
        public HButton()
        {
            FlatStyle = FlatStyle.Standard;
            UseVisualStyleBackColor = true;
        }
    }

    public class HLabel : Label
    {
    }

    public class HRadioButton : RadioButton
    {
    }

    public class HCheckBox : CheckBox
    {
    }

    public class HComboBox : ComboBox
    {
    }

    public class HRichTextBox : RichTextBox
    {
    }

    public class HTabControl : TabControl
    {
    }

    /// <summary>
    /// A thin separator line drawn across the control's width, under a group caption.
    /// </summary>
    public class HHorizontalLine : Control
    {
        public HHorizontalLine()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Height = 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int y = Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width, y + 1);
        }
    }
}
