using System;
using System.Collections;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// One bar style of a Calendar view, as the Bar Styles dialog of that view shows it: the bar
	/// type, its colour index and pattern, how split tasks are drawn, the fields written in the
	/// bar (field IDs) and their alignment.
	/// </summary>
	[Serializable]
	public class BarStyleCalendar
	{
		public int BarType;
		public int Pattern;
		public int Color;
		public int SplitPattern;
		public int Align;
		public bool WrapTextInBars;
		public bool Shadow;
		public bool BarRounding;
		public ArrayList Fields = new ArrayList();

		/// <summary>
		/// The colour of the bar, from the colour index.
		/// </summary>
		public System.Drawing.Color CellColor
		{
			get { return DrawShape.ScreenGantt.GetColor(this.Color); }
		}
	}
}
