/*
 * A label that records its grid row and column, its date, and whether that date lies in the
 * previous, shown or next month, so the calendar can navigate from it and page to that month.
 */
using System;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker.Calendar
{
    public class LabelWithPosition : Label
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public TypeOfMonth TypeOfMonth { get; set; }

        public DateTime DateTime { get; set; }

        public LabelWithPosition()
        {
            // Marked selectable so the label can take focus.
            SetStyle(ControlStyles.Selectable, true);
            // Enable double buffering to remove flicker
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            DoubleBuffered = true;
        }
    }
}
