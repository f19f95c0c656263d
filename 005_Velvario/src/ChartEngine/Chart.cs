/*
 * Renders a line chart onto a GDI+ Graphics: a title, Y gridlines with value labels, X category
 * labels, one line per series and a legend. After SetXAxis and SetSeries, Draw works out a rounded
 * Y range through GetSuitableMultiple, Floor and Ceiling, keeps the X labels that do not overlap
 * via GetLabels, plots the series and passes a clipped area below the plot to DrawLegend. Labels,
 * ticks and points share one X rule: stepX times one plus the number of axis labels with a smaller
 * OrderId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Velvario.ChartEngine
{
    public class Chart
    {
        #region Internal Variables

        /// <summary>
        /// When true, Draw and DrawLegend add red outlines and blue X step lines that show the
        /// layout.
        /// </summary>
        internal bool m_Debug = false;
        /// <summary>
        /// For small ranges, GetSuitableMultiple then returns a step of 1 instead of 0.1.
        /// </summary>
        public bool WholeNumbersOnly = false;

        #endregion Internal Variables

        #region Labels on X Axis

        private ChartLabel[] m_LabelsOnX;

        public void SetXAxis(ChartLabel[] xLabels)
        {
            // Sorted so that GetLabels can take the first and last entries as the ends of the
            // axis.
            this.m_LabelsOnX = xLabels.OrderBy(label => label.OrderId).ToArray();
        }

        #endregion Labels on X Axis

        #region Datapoints on Y Axis

        private ChartSeries[] m_Series;

        public void SetSeries(ChartSeries[] series)
        {
            this.m_Series = series;
        }

        #endregion Datapoints on Y Axis

        public string Title = "Chart Title";
        /// <summary>
        /// Formats the Y labels and the bound used to size the label column; the constructor
        /// defaults it to ToString.
        /// </summary>
        public Func<float, string> FormatYValue;

        public float Width = 300f;
        public float Height = 300f;
        public float LegendHeight = 50f;
        /// <summary>
        /// Number of Y intervals; it also steers the step chosen by GetSuitableMultiple.
        /// </summary>
        public int NumberOfValuesOnY = 5;

        private readonly Font LabelsFont = new Font("Arial", 7, FontStyle.Bold);
        private readonly Font LegendFont = new Font("Arial", 8, FontStyle.Regular);

        public Chart()
        {
            this.FormatYValue = new Func<float, string>(val => val.ToString());
        }

        #region Calculation

        private float GetMaxLabelWidth(Graphics g)
        {
            // Max throws on an empty sequence, so Draw needs at least one X label.
            return this.m_LabelsOnX.Select(label => g.MeasureString(label.Text, this.LabelsFont).Width)
                .Max();
        }

        /// <summary>
        /// Keeps the first and last labels, and each middle label whose box clears both ends and
        /// the last label kept; with fewer than two labels the array comes back unchanged. Each box
        /// starts half a width left of rank*stepX and spans 1.5 widths. With stepX 20 and width 40,
        /// ranks 1 and 2 overlap the first box [-20, 40) and are dropped. Rank 3 starts at 40, and
        /// touching edges do not intersect, so it stays unless it meets the last box.
        /// </summary>
        private ChartLabel[] GetLabels(Graphics g, float stepX, float labelWidth)
        {
            var vals = new List<ChartLabel>();

            if (this.m_LabelsOnX.Length < 2)
                return this.m_LabelsOnX;

            var firstLabel = this.m_LabelsOnX.First();
            var lastLabel = this.m_LabelsOnX.Last();

            var firstRect = new RectangleF(0 - (labelWidth / 2), 0, labelWidth + (labelWidth / 2), 10);
            var lastRect = new RectangleF(stepX * this.m_LabelsOnX.Count(l => l.OrderId < lastLabel.OrderId) - (labelWidth / 2), 0, labelWidth + (labelWidth / 2), 10);

            vals.Add(firstLabel);
            vals.Add(lastLabel);

            var previousRect = firstRect;

            for (var i = 1; i < this.m_LabelsOnX.Length - 1; i++)
            {
                var label = this.m_LabelsOnX[i];

                var rect = new RectangleF(stepX * this.m_LabelsOnX.Count(l => l.OrderId < label.OrderId) - (labelWidth / 2), 0, labelWidth + (labelWidth / 2), 10);

                if (rect.IntersectsWith(firstRect) || rect.IntersectsWith(lastRect) || rect.IntersectsWith(previousRect))
                    continue;

                vals.Add(label);
                previousRect = rect;
            }

            return vals.OrderBy(label => label.OrderId).ToArray();
        }

        /// <summary>
        /// Rounds down to a multiple: Floor(-7, 5) = -10, and Ceiling below gives Ceiling(23, 5) =
        /// 25.
        /// </summary>
        private static float Floor(float val, float multipleOf)
        {
            return (float)Math.Floor(val / multipleOf) * multipleOf;
        }

        private static float Ceiling(float val, float multipleOf)
        {
            return (float)Math.Ceiling(val / multipleOf) * multipleOf;
        }

        /// <summary>
        /// Below one unit per interval the step is 0.1, or 1 with WholeNumbersOnly; below five
        /// units per interval it is 1. Otherwise the loop tries 5, 10, 50, 100 and so on, and
        /// returns the last one that still leaves numberOfIntervals steps. For val 230 and 5
        /// intervals, 10 gives 23 steps but 50 gives only 4.6, so 10 is returned.
        /// </summary>
        private float GetSuitableMultiple(float val, int numberOfIntervals)
        {
            if (val < numberOfIntervals)
            {
                if (this.WholeNumbersOnly)
                {
                    return 1;
                }

                return 0.1f;
            }

            if (val < (5 * numberOfIntervals))
                return 1;

            var multiples = new[] { 5, 10 };

            var multiple = 5;

            for (var i = 0; i < val / 10; i++)
            {
                foreach (var mult in multiples)
                {
                    var val2 = mult * (int)Math.Pow(10, i);

                    if (val / val2 >= numberOfIntervals)
                    {
                        multiple = val2;
                    }
                    else
                    {
                        return multiple;
                    }
                }
            }

            return 5;
        }

        #endregion Calculation

        #region Draw Chart

        /// <summary>
        /// SetXAxis and SetSeries must be called first, with at least one series that holds points,
        /// because the Y bounds take Min and Max over all of them.
        /// </summary>
        public void Draw(Graphics graphics)
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            if (this.m_Debug)
            {
                graphics.DrawRectangle(Pens.Red, 0, 0, this.Width, this.Height);
                graphics.DrawString("Debug Mode", SystemFonts.DefaultFont, Brushes.Red, 0, 0);
            }

            var seriesData = this.m_Series.Select(s => s.Data).ToArray();

            var minVal = seriesData.Select(dataPoints =>
                            dataPoints.Min(dataPoint => dataPoint.Y))
                            .Min();

            var maxVal = seriesData.Select(dataPoints =>
                            dataPoints.Max(dataPoint => dataPoint.Y))
                            .Max();

            // Using the larger magnitude gives negative data the same step; values 3 to 230 with 5
            // intervals give a step of 10 and bounds of 0 and 230.
            var multipleOf = this.GetSuitableMultiple(Math.Max(Math.Abs(maxVal), Math.Abs(minVal)), this.NumberOfValuesOnY);

            minVal = Floor(minVal, multipleOf);
            maxVal = Ceiling(maxVal, multipleOf);

            // When all values round to one grid value, maxVal is set to 10 per interval, or one
            // grid step per interval above minVal when that is not higher, which still leaves a
            // usable scale.
            if (minVal == maxVal)
            {
                maxVal = 10 * this.NumberOfValuesOnY;
                if (maxVal <= minVal)
                    maxVal = minVal + multipleOf * this.NumberOfValuesOnY;
            }

            var longestVal = minVal.ToString().Length > maxVal.ToString().Length ? minVal : maxVal;

            // The added X pads the text by one character; the width is then clamped to between 50
            // and 100.
            var labelXValueWidth = Math.Min(Math.Max(graphics.MeasureString(this.FormatYValue(longestVal) + "X", LabelsFont).Width, 50), 100);

            var margin = 10f + labelXValueWidth;
            float rightMargin = 25;
            float topMargin = 35;
            float legendMargin = 50;

            var innerWidth = this.Width - margin - rightMargin;
            var innerHeight = this.Height - legendMargin - topMargin;

            //Adjust legend height for DPI scaling
            if (this.LegendHeight == 50)
            {
                // The result is written back to the field, so after one draw at 120 or 144 DPI the
                // field is no longer 50 and is not scaled again.
                float dpiX = graphics.DpiX;
                float factor = dpiX == 144f ? 1.5f : dpiX == 120f ? 1.2f : 1f;
                this.LegendHeight = this.LegendHeight * factor;
            }
            var coordHeight = innerHeight - this.LegendHeight;

            graphics.DrawString(this.Title, SystemFonts.CaptionFont, Brushes.Black, 0f, 0f);

            var rootState = graphics.Save();

            graphics.TranslateTransform(margin, topMargin);

            var top = 0f;
            var bottom = coordHeight;

            // The spacing is the range per interval rounded up to the step: 230 / 5 = 46 becomes
            // 50, and maxVal rises to 250 so the top line sits on the grid.
            var coordDist = Ceiling((maxVal - minVal) / this.NumberOfValuesOnY, multipleOf);
            maxVal = Ceiling(maxVal, (int)Math.Ceiling(coordDist));

            int max = (int)maxVal;
            int min = (int)Math.Floor(minVal);

            var values = new List<float> { min };

            for (int i = 0, len = (int)((max - min) / coordDist) + 1; i < len; i++)
            {
                var val = minVal + (i * coordDist);

                // ReSharper disable once ConvertIfStatementToSwitchStatement
                if (i == 0)
                {
                    // The list already begins with min, so the first grid value is added only if
                    // it lies more than one spacing above zero.
                    if ((val - coordDist) > 0)
                        values.Add(val);
                }
                else
                {
                    values.Add(val);
                }
            }

            // Zero is always included for the axis line; Distinct drops the duplicate when the
            // grid already has zero, and the sort makes the list run from top to bottom.
            values.Add(0);
            values = values.Distinct().OrderByDescending(v => v).ToList();

            var sepValue = 0f;

            // Pixels per unit; it is left at 0 when max equals min, which puts every line at the
            // top.
            if (max - min > 0)
                sepValue = (bottom - top) / Math.Abs(max - min);

            for (int i = 0, len = values.Count; i < len; i++)
            {
                var weight = values[i];
                // max maps to y 0 and min to coordHeight: a height of 200 over 0 to 250 gives 0.8
                // pixels per unit, so 50 lands at y 160.
                var y = (max - values[i]) * sepValue;

                Pen pen = null;
                var stringFormat = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };

                if (weight == 0)
                {
                    pen = new Pen(Color.Black, 2);
                }
                else
                {
                    pen = new Pen(Color.LightGray);
                }

                graphics.DrawLine(pen, 0, y - pen.Width / 2, innerWidth, y - pen.Width / 2);

                var labelRect = new RectangleF(-labelXValueWidth - 5, y - LabelsFont.Height / 2, labelXValueWidth, LabelsFont.Height);

                if (this.m_Debug)
                {
                    graphics.DrawRectangles(Pens.Red, new[] { labelRect });
                }

                graphics.DrawString(this.FormatYValue(values[i]), LabelsFont, Brushes.Black, labelRect, stringFormat);
            }

            // One more step than there are labels pads both sides: a width of 300 with 5 labels
            // gives 50, which places the labels at 50 through 250.
            var stepX = innerWidth / (m_LabelsOnX.Length + 1);

            if (m_Debug)
            {
                for (var i = 0; i < this.m_LabelsOnX.Length + 2; i++)
                {
                    graphics.DrawLine(Pens.Blue, stepX * i, 0, stepX * i,
                        coordHeight);
                }
            }

            var labelWidth = this.GetMaxLabelWidth(graphics) * 1.25f;

            var labelsToDraw = this.GetLabels(graphics, stepX, labelWidth);

            for (var i = 0; i < labelsToDraw.Length; i++)
            {
                var label = labelsToDraw[i];
                var text = label.Text;
                var countLessThan = this.m_LabelsOnX.Count(l => l.OrderId < label.OrderId);

                var state = graphics.Save();

                graphics.TranslateTransform(
                    stepX * (countLessThan + 1),
                    coordHeight + 5);

                // The tick is 1.5 px wide and runs from 2.5 px above to 2.5 px below the bottom
                // edge of the plot.
                graphics.FillRectangle(Brushes.Black, 0f, -7.5f, 1.5f, 5f);

                var stringFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                graphics.DrawString(
                     text,
                     this.LabelsFont, Brushes.Black,
                     new RectangleF(
                            -(labelWidth / 2),
                            0, //Theres already some gap so I put at the top
                            labelWidth,
                            LabelsFont.Height
                                            ),
                    stringFormat);

                if (this.m_Debug)
                {
                    graphics.DrawRectangles(Pens.Red, new[]
                    {
                        new RectangleF(
                            -(labelWidth / 2),
                            0,
                            labelWidth,
                            LabelsFont.Height
                        )
                    });
                }

                graphics.Restore(state);
            }

            for (var i = 0; i < this.m_Series.Length; i++)
            {
                var series = this.m_Series[i];

                var onePointSeriesPoints = new PointF[series.Data.Length];

                // A single point cannot form a line, so it is drawn as a 3 px dot.
                if (series.Data.Length == 1)
                {
                    var dataPoint = series.Data[0];
                    float y = (max - dataPoint.Y) * sepValue - 1;

                    graphics.FillEllipse(new SolidBrush(series.Color),
                        stepX * (this.m_LabelsOnX.Count(label => label.OrderId < dataPoint.Label.OrderId) + 1),
                        y, 3, 3);
                }
                else if (series.Data.Length > 1)
                {
                    for (var j = 0; j < series.Data.Length; j++)
                    {
                        var dataPoint = series.Data[j];
                        // Points are joined in Data order, so Data must follow OrderId for the
                        // line to run left to right.
                        float x = stepX * (this.m_LabelsOnX.Count(label => label.OrderId < dataPoint.Label.OrderId) + 1);
                        float y = (max - dataPoint.Y) * sepValue - 1;

                        onePointSeriesPoints[j] = new PointF(x, y);
                    }

                    graphics.DrawLines(new Pen(series.Color, 2)
                    {
                        DashStyle = series.Style
                    }, onePointSeriesPoints);
                }
            }

            var legendState = graphics.Save();
            // The legend sits below the X labels: their height, plus the 5 px label offset, plus a
            // 10 px gap.
            graphics.TranslateTransform(0, coordHeight + LabelsFont.Height + 5 + 10);
            // Series rows that fall outside the plot width or LegendHeight are cut off.
            graphics.Clip = new Region(new RectangleF(0, 0, innerWidth, this.LegendHeight));

            this.DrawLegend(graphics);

            graphics.Restore(legendState);
            graphics.Restore(rootState);
        }

        /// <summary>
        /// For each series it draws a 25 px sample in the series colour and dash style, centred on
        /// the text line, and then the name 10 px to its right.
        /// </summary>
        private void DrawLegend(Graphics g)
        {
            if (this.m_Debug)
            {
                g.DrawRectangles(Pens.Red, new[]
                {
                    new RectangleF(0, 0, g.ClipBounds.Width - 1, g.ClipBounds.Height - 1)
                });
            }

            var x = 25f;
            var textPadding = 10;

            foreach (var series in this.m_Series)
            {
                using (var p = new Pen(series.Color, 2.5f))
                {
                    p.DashStyle = series.Style;
                    var height = this.LegendFont.Height / 2f;
                    g.DrawLine(p, 0, height, x, height);
                }

                g.DrawString(series.Name, this.LegendFont, Brushes.Black, x + textPadding, 0);
                // Moves down one row; Draw's Restore(legendState) undoes these offsets.
                g.TranslateTransform(0, this.LegendFont.Height + 5);
            }
        }

        #endregion Draw Chart
    }
}
