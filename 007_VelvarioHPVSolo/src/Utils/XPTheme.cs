using System.Drawing;

namespace Velvario.HPV_Solo.Utils
{
	/// <summary>
	/// The colours the main window, the view bar and the grids draw with, taken from the current
	/// system colour scheme.
	/// </summary>
	public class XPTheme
	{
		/// <summary>
		/// Background of the caption bar and of the focus mark of the active pane.
		/// </summary>
		public static Color SystemColors_ControlDark
		{
			get { return SystemColors.ControlDark; }
		}

		/// <summary>
		/// Text of the caption bar.
		/// </summary>
		public static Color SystemColors_ActiveCaptionText
		{
			get { return SystemColors.ActiveCaptionText; }
		}

		/// <summary>
		/// Background of a selected or highlighted grid cell (TCell): a light shade of the
		/// selection colour, under which the cell's text stays readable.
		/// </summary>
		public static Color SystemColors_CellBackground
		{
			get { return LighterColor(SystemColors.Highlight, 0.75f); }
		}

		/// <summary>
		/// Moves color towards white by amount (0 keeps it, 1 gives white).
		/// </summary>
		public static Color LighterColor(Color color, float amount)
		{
			return Color.FromArgb(color.A,
				color.R + (int)((255 - color.R) * amount),
				color.G + (int)((255 - color.G) * amount),
				color.B + (int)((255 - color.B) * amount));
		}
	}
}
