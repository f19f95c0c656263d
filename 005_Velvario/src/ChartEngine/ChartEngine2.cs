/*
 * Plain data for Chart: labels placed along X by OrderId, and named series whose data points pair
 * a label with a Y value. Chart reads Color and Style for both the lines and the legend.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Velvario.ChartEngine
{
    public class ChartLabel
    {
        public readonly int OrderId;
        public readonly string Text;

        public ChartLabel(int orderId, string text)
        {
            this.OrderId = orderId;
            this.Text = text;
        }
    }

    public class ChartSeries
    {
        public class DataPoint
        {
            public readonly ChartLabel Label;
            public readonly float Y;

            public DataPoint(ChartLabel label, float y)
            {
                this.Label = label;
                this.Y = y;
            }
        }

        public string Name;
        public Color Color;
        public DashStyle Style;
        public DataPoint[] Data;
    }
}
