using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// A column of the HTML grid of a view (TColumnCollection), made from a column of the view's
	/// table: its title cell and the cell it writes for each task, the field's text in the
	/// file's date format, the task name indented by its outline level.
	/// </summary>
	public class TColumn
	{
		/// <summary>Pixels per character of a table column width.</summary>
		public static double iWidthMultiplier = 6.3;

		public Column Column;
		public int FieldType;
		public bool Fixed;
		public int Width;
		public string Title;
		public int Index;
		private readonly ViewData view;

		public TColumn(Column column, bool isFixed, ViewData view, int index, Page page)
		{
			Column = column;
			FieldType = column.FieldType;
			Fixed = isFixed;
			Index = index;
			this.view = view;
			Width = (int)Math.Ceiling(column.Width * iWidthMultiplier);
			Title = column.Title;
			if (string.IsNullOrEmpty(Title) && view.mFile != null)
			{
				ColumnTitles titles = view.mFile.Column_Titles ?? new ColumnTitles(view.mFile.Lang);
				System.Collections.Generic.List<string> names = view.ItemsType == ClassType.RESOURCE ? titles.RESOURCE_COLUMNS : titles.TASK_COLUMNS;
				Title = FieldType >= 0 && FieldType < names.Count ? names[FieldType] : "";
			}
		}

		static string Align(int align)
		{
			return align == 2 ? "center" : align == 3 ? "right" : "left";
		}

		public void Title_AppendToHtml(StringBuilder html, int index)
		{
			html.Append("<td class='GridTitle' id='title_" + index + "' width='" + Width + "' align='" + Align(Column.AlignTitle) + "' nowrap='nowrap'>");
			html.Append("<div style='width:" + Width + "px;overflow:hidden'>" + HttpUtility.HtmlEncode(Title ?? "") + "</div></td>");
		}

		/// <summary>The cell of a task: the text of the column's field.</summary>
		public void Data_AppendToHtml(StringBuilder html, Task task, int index, int height)
		{
			string text = "";
			int indent = 0;
			bool bold = false;
			if (!task.IsNull)
			{
				MPPFile file = view.mFile;
				int pattern = file != null && file.OptionsViewDate != null ? file.OptionsViewDate.Default : 0;
				text = task.GetTaskFieldText(FieldType, pattern, file != null ? file.Lang : null);
				if (FieldType == TaskFieldConstants.Name)
				{
					indent = Math.Max(0, task.OutlineLevel - 1) * 12;
					bold = task.Summary != null && task.Summary.Bool;
				}
			}
			html.Append("<td class='" + (Fixed ? "GridFixed" : "GridCell") + "' id='cell_" + index + "_" + Index + "' height='" + height + "' align='" + Align(Column.AlignData) + "' nowrap='nowrap'>");
			// a summary task's outline symbol shows or hides its subtasks (views.js ModifyTask)
			string symbol = bold ? "<img id='outline_" + task.UniqueID + "' src='../Images/" + (task.Collapsed ? "plus" : "minus") + ".gif' onclick='ModifyTask(" + task.UniqueID + ");' style='cursor:pointer' /> " : "";
			html.Append("<div style='width:" + Width + "px;overflow:hidden;padding-left:" + indent + "px" + (bold ? ";font-weight:bold" : "") + "'>" + symbol + HttpUtility.HtmlEncode(text ?? "") + "</div></td>");
		}

		/// <summary>The title cell, for the tables of the print pages.</summary>
		public TableCell Title_ToCell()
		{
			TableCell cell = new TableCell();
			cell.CssClass = "GridTitle";
			cell.Width = new Unit(Width);
			cell.HorizontalAlign = CellAlign(Column.AlignTitle);
			cell.Wrap = false;
			cell.Text = HttpUtility.HtmlEncode(Title ?? "");
			return cell;
		}

		/// <summary>The cell of a task in row index, for the tables of the print pages: the text of
		/// the column's field (the page indents the task name itself).</summary>
		public TableCell Data_ToCell(Task task, int index)
		{
			TableCell cell = new TableCell();
			cell.CssClass = Fixed ? "GridFixed" : "GridCell";
			cell.Width = new Unit(Width);
			cell.HorizontalAlign = CellAlign(Column.AlignData);
			cell.Wrap = false;
			if (!task.IsNull)
			{
				MPPFile file = view.mFile;
				int pattern = file != null && file.OptionsViewDate != null ? file.OptionsViewDate.Default : 0;
				cell.Text = HttpUtility.HtmlEncode(task.GetTaskFieldText(FieldType, pattern, file != null ? file.Lang : null) ?? "");
			}
			return cell;
		}

		static HorizontalAlign CellAlign(int align)
		{
			return align == 2 ? HorizontalAlign.Center : align == 3 ? HorizontalAlign.Right : HorizontalAlign.Left;
		}

		/// <summary>An empty cell of a row without a task.</summary>
		public void Data_AppendToHtml(StringBuilder html, int index, int height)
		{
			html.Append("<td class='" + (Fixed ? "GridFixed" : "GridCell") + "' id='cell_" + index + "_" + Index + "' height='" + height + "'><div style='width:" + Width + "px'></div></td>");
		}
	}
}
