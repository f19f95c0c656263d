using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The gridline settings of a Gantt view, one GridlinesDetails per kind of line as in the
	/// Gridlines dialog. It is a struct like GanttLayout, so a copied view gets its own copy, and
	/// the readers set the details in place (view.GGridlines.GanttRows.Type = ...). ColorRGB tells
	/// that the colours are RGB values rather than indexes into the colour table.
	/// </summary>
	[Serializable]
	public struct Gridlines
	{
		public GridlinesDetails GanttRows;
		public GridlinesDetails BarRows;
		public GridlinesDetails TopTierColumn;
		public GridlinesDetails MiddleTierColumn;
		public GridlinesDetails BottomTierColumn;
		public GridlinesDetails CurrentDate;
		public GridlinesDetails SheetRows;
		public GridlinesDetails SheetColumns;
		public GridlinesDetails TitleVertical;
		public GridlinesDetails TitleHorizontal;
		public GridlinesDetails PageBreaks;
		public GridlinesDetails ProjectStart;
		public GridlinesDetails ProjectFinish;
		public GridlinesDetails StatusDate;
		public bool ColorRGB;
	}
}
