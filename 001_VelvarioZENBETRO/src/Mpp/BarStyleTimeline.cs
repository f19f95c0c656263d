using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// How a task bar is drawn on the Timeline: fill and text colours (ARGB values) and the font
	/// of its text, taken from the task's text style when it has one.
	/// </summary>
	[Serializable]
	public class BarStyleTimeline
	{
		public int Fill_Color;
		public int Text_Color;
		public string FontName = "";
		public bool IsBold;
		public bool IsItalic;
		public bool IsUnderline;

		public BarStyleTimeline(int fillColor, int textColor, TextStyleEx textStyle)
		{
			this.Fill_Color = fillColor;
			this.Text_Color = textColor;
			if (textStyle != null)
			{
				this.FontName = textStyle.FontName ?? "";
				this.IsBold = textStyle.Bold;
				this.IsItalic = textStyle.Italic;
				this.IsUnderline = textStyle.Underline;
			}
		}
	}
}
