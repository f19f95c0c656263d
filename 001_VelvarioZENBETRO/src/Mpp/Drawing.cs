using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// A shape drawn on a Gantt chart with the drawing tools (line, arrow, rectangle, oval, arc,
	/// polygon or text box). It is attached either to a task (Pos_ID_Task, with an offset from the
	/// start or finish of its bar) or to a date of the timescale (Pos_Date_Tml, Pos_V_Tml). ZOrder 0
	/// draws it behind the bars and 1 in front of them. Sizes and points are pixels at 100 % zoom;
	/// points are relative to the top left corner of the shape. A Line_Line or Fill_Pattern of 0
	/// means no line or no fill; the colours are indexes into the colour table.
	/// </summary>
	public class Drawing
	{
		public enum ShapeTypes
		{
			LINE = 1,
			ARROW = 2,
			RECTANGLE = 3,
			OVAL = 4,
			ARC = 5,
			POLYGON = 6,
			TEXT_BOX = 7
		}

		public int Type;
		public int ZOrder;
		public bool AttachedToTimescale;
		public int AttachmentPoint;
		public int Pos_ID_Task;
		public int Pos_H_Task;
		public int Pos_V_Task;
		public DateTime Pos_Date_Tml;
		public int Pos_V_Tml;
		public int SizeWidth;
		public int SizeHeight;
		public int Fill_Color;
		public int Fill_Pattern;
		public int Line_Color;
		public int Line_Line;
		public int Orientation;
		public string Text = "";
		public List<Point> Coordinates = new List<Point>();

		/// <summary>
		/// Draws the shape with its top left corner at origin; zoom holds the horizontal and
		/// vertical zoom in percent.
		/// </summary>
		public void Draw(Graphics g, Point origin, Point zoom)
		{
			float zx = zoom.X / 100f;
			float zy = zoom.Y / 100f;
			Rectangle bounds = new Rectangle(origin.X, origin.Y, (int)(SizeWidth * zx), (int)(SizeHeight * zy));
			Point[] points = new Point[Coordinates.Count];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new Point(origin.X + (int)(Coordinates[i].X * zx), origin.Y + (int)(Coordinates[i].Y * zy));
			}

			Pen pen = null;
			if (Line_Line != 0)
			{
				pen = new Pen(DrawShape.ScreenGantt.GetColor(Line_Color));
			}
			Brush fill = null;
			if (Fill_Pattern != 0)
			{
				Color fore = DrawShape.ScreenGantt.GetColor(Fill_Color);
				Color back = Color.White;
				fill = DrawShape.ScreenGantt.GetHatchBrush(Fill_Pattern, ref fore, ref back);
			}

			switch ((ShapeTypes)Type)
			{
				case ShapeTypes.LINE:
				case ShapeTypes.ARROW:
					if (pen != null && points.Length == 2)
					{
						if ((ShapeTypes)Type == ShapeTypes.ARROW)
						{
							pen.CustomEndCap = new AdjustableArrowCap(4, 4);
						}
						g.DrawLine(pen, points[0], points[1]);
					}
					break;
				case ShapeTypes.RECTANGLE:
				case ShapeTypes.TEXT_BOX:
					if (fill != null) g.FillRectangle(fill, bounds);
					if (pen != null) g.DrawRectangle(pen, bounds);
					if ((ShapeTypes)Type == ShapeTypes.TEXT_BOX && Text != null && Text != "")
					{
						using (Font font = new Font("Arial", 8f * zy))
						{
							g.DrawString(Text, font, new SolidBrush(DrawShape.ScreenGantt.GetColor(Line_Color)), bounds);
						}
					}
					break;
				case ShapeTypes.OVAL:
					if (fill != null) g.FillEllipse(fill, bounds);
					if (pen != null) g.DrawEllipse(pen, bounds);
					break;
				case ShapeTypes.ARC:
					// A quarter of the ellipse in the shape's box; Orientation picks the quarter,
					// turning clockwise from the upper right one.
					if (pen != null && bounds.Width > 0 && bounds.Height > 0)
					{
						g.DrawArc(pen, bounds, 270 + 90 * (Orientation % 4), 90);
					}
					break;
				case ShapeTypes.POLYGON:
					if (points.Length > 2)
					{
						if (fill != null) g.FillPolygon(fill, points);
						if (pen != null) g.DrawPolygon(pen, points);
					}
					break;
			}
		}
	}
}
