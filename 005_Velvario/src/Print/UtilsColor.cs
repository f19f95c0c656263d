/*
 * Shared colours for the date picker's buttons, borders and header. They are static fields and not
 * readonly, so assigning one changes what controls styled afterwards read.
 */
using System.Drawing;

namespace Velvario.Print
{
    public static class UtilsColor
    {
        public static Color BackGround = Color.FromArgb(225, 225, 225);
        public static Color BorderColor = Color.FromArgb(173, 173, 173);
        public static Color ForeColorHeaderButton = Color.FromArgb(74, 125, 177);
        public static Color DatePickerHeader = Color.FromArgb(232, 233, 242);
        public static Color MouseOverCalendarFooterButton = Color.FromArgb(229, 241, 251);
        public static Color MouseDownCalendarFooterButton = Color.FromArgb(204, 228, 247);
    }
}
