using System;
using System.Drawing;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// One cell of the report grid: the text of its row's task or resource in its column's field,
    /// in the style RTextStyles gives it. The text is read from the row the first time it is asked
    /// for.
    /// </summary>
    public class RCell : IDisposable
    {
        /// <summary>
        /// A 1x1 bitmap gives a Graphics that measures text without any window.
        /// </summary>
        public static Bitmap BitmapForGraphics = new Bitmap(1, 1);
        public static Graphics GraphicsForMeasurement = Graphics.FromImage(BitmapForGraphics);

        public RColumn PColumn;
        public RRow PRow;
        public bool Fixed;

        private string _Text;
        private Font mFont;
        private Color mColor;

        public RCell(RColumn _Column, RRow _Row)
        {
            PColumn = _Column;
            PRow = _Row;
            ReportBase report = PRow.ParentGrid.ParentReport;
            TextStyle style = RTextStyles.GetStyle(this, report.PageSettings == null ? null : report.PageSettings.ViewData);
            mFont = style.CellFont;
            mColor = style.CellColor;
        }

        public string Text
        {
            get
            {
                if (_Text == null)
                    _Text = PRow.GetText(PColumn.FieldType, PColumn.Fixed);
                return _Text;
            }
            set { _Text = value; }
        }

        /// <summary>
        /// The width the text needs, with 5 pixels of padding on each side.
        /// </summary>
        public int TextWidth
        {
            get { return 10 + (int)GraphicsForMeasurement.MeasureString(Text, mFont).Width; }
        }

        /// <summary>
        /// Draws the cell in the box at (x, y) of its column's width and its row's height, both
        /// scaled by the zoom percentages; the text is cut at the box's edge.
        /// </summary>
        public void Draw(Graphics g, float x, float y, int xZoom, int yZoom)
        {
            RectangleF box = new RectangleF(x, y, PColumn.Width * xZoom / 100f, PRow.Height * yZoom / 100f);
            if (box.Width <= 0)
                return;
            g.FillRectangle(Brushes.White, box);
            g.DrawRectangle(Pens.LightGray, box.X, box.Y, box.Width, box.Height);
            Font font = mFont;
            int zoom = Math.Min(xZoom, yZoom);
            if (zoom != 100)
                font = new Font(mFont.Name, mFont.Size * zoom / 100f, mFont.Style);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(mColor))
            {
                // AlignData runs from 1 (left) to 3 (right).
                format.Alignment = (StringAlignment)(PColumn.AlignData - 1);
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.Character;
                box.Inflate(-2, 0);
                g.DrawString(Text, font, brush, box, format);
            }
            if (font != mFont)
                font.Dispose();
        }

        public override string ToString()
        {
            return Text;
        }

        public void Dispose()
        {
        }
    }
}
