/*
 * Shared highlight colours for day labels: one for mouse hover, one for the selected day.
 */
using System.Drawing;
using System.Globalization;

namespace Velvario.Print.DatePicker.Calendar
{
    public class CalendarUtils
    {
        public static readonly Color MouseHoverLabelColor = Color.FromArgb(153, 211, 255);

        public static readonly Color SelectedLabelColor = Color.FromArgb(117, 196, 255);
    }
}
