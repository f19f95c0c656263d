// Stand-in for the commercial ABCpdf 5 PDF library (WebSupergoo.ABCpdf5.XRect), which is not to be
// had: a rectangle in PDF points (origin at the bottom left), set from numbers or a paper name.
using System;
using System.Globalization;

namespace WebSupergoo.ABCpdf5
{
	public class XRect
	{
		public double Left, Bottom, Width, Height;

		/// <summary>Paper sizes in points (1/72 inch), portrait.</summary>
		static readonly string[] Papers = { "Letter", "A4", "Legal", "Tabloid", "Executive", "A3", "A5", "B4", "B5" };
		static readonly double[,] PaperPoints = { { 612, 792 }, { 595, 842 }, { 612, 1008 }, { 792, 1224 }, { 522, 756 }, { 842, 1191 }, { 420, 595 }, { 709, 1001 }, { 499, 709 } };

		public void SetRect(double left, double bottom, double width, double height)
		{
			Left = left; Bottom = bottom; Width = width; Height = height;
		}

		/// <summary>"left bottom width height"; set also from a paper name ("A4", "Letter", ...),
		/// which gives that paper at the origin.</summary>
		public string String
		{
			get { return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", Left, Bottom, Width, Height); }
			set
			{
				int paper = Array.FindIndex(Papers, p => string.Equals(p, value.Trim(), StringComparison.OrdinalIgnoreCase));
				if (paper >= 0)
				{
					SetRect(0, 0, PaperPoints[paper, 0], PaperPoints[paper, 1]);
					return;
				}
				string[] n = value.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
				if (n.Length != 4) throw new ArgumentException("Not a rectangle or a known paper size: " + value);
				SetRect(double.Parse(n[0], CultureInfo.InvariantCulture), double.Parse(n[1], CultureInfo.InvariantCulture),
					double.Parse(n[2], CultureInfo.InvariantCulture), double.Parse(n[3], CultureInfo.InvariantCulture));
			}
		}
	}
}
