using Velvario.HPV_Solo.Screens.Common;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Utils
{
	/// <summary>
	/// Picks the text style of a grid cell, a column title or a timescale tier from the view's
	/// text styles (Format > Text Styles in the file). The view's array is indexed as the file
	/// stores it: 1 row and column titles; for tasks 2 noncritical, 3 critical, 4 summary,
	/// 5 milestone, and marked and project summary at 13 and 14 in the Gantt Chart (whose 6 and 7
	/// are the middle and bottom timescale tiers) or at 6 and 7 in the other task views; for
	/// resources 2 normal and 3 overallocated. A style the view lacks is the stock Arial 8.
	/// </summary>
	public class TextStyles
	{
		private static TextStyle Pick(ViewData view, int index)
		{
			if (view == null || view.TextStyles == null || index < 0 || index >= view.TextStyles.Length || view.TextStyles[index] == null)
				return null;
			return view.TextStyles[index];
		}

		public static TextStyle GetTitleStyle(ViewData view)
		{
			return Pick(view, 1) ?? new TextStyle();
		}

		/// <summary>
		/// Tier 1 is the bottom tier, 2 the middle tier.
		/// </summary>
		public static TextStyle GetTierStyle(ViewData view, int tier)
		{
			TextStyle style = null;
			if (view != null && view.ScreenType == ScreenTypes.GANTT_CHART)
				style = Pick(view, tier == 1 ? 7 : 6);
			return style ?? new TextStyle();
		}

		/// <summary>
		/// The style of a cell: the fixed first column takes the titles' style; a task takes, from
		/// the highest priority down, marked, project summary (or subproject), summary, milestone,
		/// then critical or noncritical; a resource overallocated or normal. A text format the
		/// task has in this view, for the cell's field or for all fields (65535), comes last and
		/// wins. inDrawing tells a cell of the upper pane from one of the lower pane, which shows
		/// the same styles.
		/// </summary>
		public static TextStyle GetStyle(TCell cell, ViewData view, bool inDrawing)
		{
			TextStyle style = null;
			object item = cell.PRow.Tag;
			if (cell.PColumn.Fixed)
			{
				style = Pick(view, 1);
			}
			else if (item is Task)
			{
				Task task = (Task)item;
				bool gantt = view != null && view.ScreenType == ScreenTypes.GANTT_CHART;
				if (task.Marked != null && task.Marked.Bool)
					style = Pick(view, gantt ? 13 : 6);
				else if (task.UniqueID == 0 || task.IsSubproject)
					style = Pick(view, gantt ? 14 : 7);
				else if (task.Summary != null && task.Summary.Bool)
					style = Pick(view, 4);
				else if (task.Milestone != null && task.Milestone.Bool)
					style = Pick(view, 5);
				if (style == null)
					style = Pick(view, task.Critical != null && task.Critical.Bool ? 3 : 2);

				Format format = view != null ? (Format)task.Styles[view.Name] : null;
				if (format != null && format.HasTextStyles && format.TextStyles != null)
				{
					TextStyleEx own = (TextStyleEx)(format.TextStyles[cell.PColumn.FieldType] ?? format.TextStyles[65535]);
					if (own != null)
						style = new TextStyle(own.FontName, own.FontSize, own.color, own.backColor, own.backPattern, own.Bold, own.Italic, own.Underline);
				}
			}
			else if (item is Resource)
			{
				Resource resource = (Resource)item;
				style = Pick(view, resource.Overallocated != null && resource.Overallocated.Bool ? 3 : 2);
			}
			return style ?? new TextStyle();
		}
	}
}
