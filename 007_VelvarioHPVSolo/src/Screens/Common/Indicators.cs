using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Common
{
	/// <summary>
	/// The icons of the Indicators column (see TCell.SetImages). The original pictures are not in
	/// the repository: these are plain placeholders drawn here, a coloured frame with a letter.
	/// tasktype: 0 task calendar, 1 complete, 2 subproject, 6 recurring (3 to 5 unused);
	/// constraint: 0 flexible, 1 inflexible; miscellaneous: 0 missed deadline, 1 hyperlink,
	/// 3 notes (2 unused).
	/// </summary>
	public class Indicators
	{
		public static ImageList tasktype = Make(Color.SteelBlue, "C", "\u2713", "S", "", "", "", "R");
		public static ImageList constraint = Make(Color.SeaGreen, "c", "C");
		public static ImageList miscellaneous = Make(Color.Firebrick, "D", "H", "", "N");

		/// <summary>
		/// 16 by 16 images, one per letter.
		/// </summary>
		public static ImageList Make(Color color, params string[] letters)
		{
			ImageList list = new ImageList();
			list.ImageSize = new Size(16, 16);
			list.ColorDepth = ColorDepth.Depth32Bit;
			using (Font font = new Font("Arial", 8f, FontStyle.Bold))
			using (Pen pen = new Pen(color))
			using (Brush brush = new SolidBrush(color))
			{
				foreach (string letter in letters)
				{
					Bitmap bitmap = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						g.Clear(Color.Transparent);
						g.DrawRectangle(pen, 1, 1, 13, 13);
						StringFormat format = new StringFormat();
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
						g.DrawString(letter, font, brush, new RectangleF(1, 1, 14, 14), format);
					}
					list.Images.Add(bitmap);
				}
			}
			return list;
		}
	}
}
