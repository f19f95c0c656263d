using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Common
{
	/// <summary>
	/// One column of a grid, made from a column of the view's table (001 Column): its field, title,
	/// alignment and width in pixels, and the cells the rows made for it.
	/// </summary>
	public class TColumn : IDisposable
	{
		/// <summary>
		/// Pixels per character of a table column width: 10 characters give 63 pixels.
		/// </summary>
		public static double WidthMultiplier = 6.3;

		/// <summary>
		/// The picture drawn in the title of the Indicators column.
		/// </summary>
		private static ImageList TitleImage = Velvario.HPV_Solo.Screens.Common.Indicators.Make(Color.DimGray, "i");

		public GridControl ParentGrid;
		public ArrayList Cells = new ArrayList();
		public Column mColumn;
		public string Title = "";
		public ClassType ColumnType;
		public bool Fixed;
		public bool Selected;
		public int Width;
		public int FieldType;
		public int AlignTitle;
		public int AlignData;
		/// <summary>
		/// The graphical indicators of the custom field the column shows, or null.
		/// </summary>
		public GraphicalIndicators Indicators;

		public TColumn(GridControl grid, Column column, bool isFixed)
		{
			ParentGrid = grid;
			mColumn = column;
			Fixed = isFixed;
			ColumnType = column.Parent != null && column.Parent.ResourceFlag ? ClassType.Resource : ClassType.Task;
			FieldType = column.FieldType;
			// Alignments run from 1 (left) to 3 (right); anything else is taken as left.
			AlignTitle = column.AlignTitle >= 1 && column.AlignTitle <= 3 ? column.AlignTitle : 1;
			AlignData = column.AlignData >= 1 && column.AlignData <= 3 ? column.AlignData : 1;
			Width = (int)Math.Ceiling(column.Width * WidthMultiplier);

			MPPFile file = grid.mFile;
			if (file != null)
			{
				SortedList fields = ColumnType == ClassType.Task ? file.Task_Custom_Fields : file.Resource_Custom_Fields;
				CustomField field = fields != null ? fields[FieldType] as CustomField : null;
				if (field != null)
					Indicators = field.Indicators;
			}
			SetTitle();
		}

		/// <summary>
		/// The task Indicators field (205) and the resource one (86) show a picture, not a title.
		/// </summary>
		public bool HasImage
		{
			get
			{
				return (FieldType == 205 && ColumnType == ClassType.Task) || (FieldType == 86 && ColumnType == ClassType.Resource);
			}
		}

		/// <summary>
		/// The column's own title, else the field's standard title in the file's language; the
		/// fixed first column showing the ID (task field 23, resource field 0) has none. Field
		/// 65535 is an empty column.
		/// </summary>
		public void SetTitle()
		{
			if (FieldType == 65535)
			{
				Title = "";
				return;
			}
			if (mColumn.Title != null && mColumn.Title != string.Empty)
			{
				Title = mColumn.Title;
				return;
			}
			Title = "";
			if (HasImage || (Fixed && FieldType == (ColumnType == ClassType.Task ? 23 : 0)))
				return;
			ColumnTitles titles = ParentGrid.mFile != null ? ParentGrid.mFile.Column_Titles : null;
			if (titles == null && Global.lang != null)
				titles = ParentGrid.mFile != null ? (ParentGrid.mFile.Column_Titles = new ColumnTitles(Global.lang)) : new ColumnTitles(Global.lang);
			if (titles != null)
			{
				System.Collections.Generic.List<string> list = ColumnType == ClassType.Task ? titles.TASK_COLUMNS : titles.RESOURCE_COLUMNS;
				if (FieldType >= 0 && FieldType < list.Count && list[FieldType] != null)
					Title = list[FieldType];
			}
		}

		public Column GetColumnBase()
		{
			return mColumn;
		}

		/// <summary>
		/// Draws the column's title cell, raised like a button and darker while the column is
		/// selected.
		/// </summary>
		public void Draw(Graphics g, int x, int y, int height, bool print)
		{
			if (Width <= 0)
				return;
			Rectangle rect = new Rectangle(x, y, Width, height);
			using (Brush back = new SolidBrush(Selected && !print ? SystemColors.ControlDark : (print ? Color.White : SystemColors.Control)))
				g.FillRectangle(back, rect);
			if (print)
				ControlPaint.DrawBorder(g, rect, Color.LightGray, ButtonBorderStyle.Solid);
			else
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
			if (HasImage)
			{
				g.DrawImage(TitleImage.Images[0], x + (Width - 16) / 2, y + (height - 16) / 2);
				return;
			}
			TextStyle style = TextStyles.GetTitleStyle(ParentGrid.mView);
			StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
			format.Alignment = (StringAlignment)(AlignTitle - 1);
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			using (Brush brush = new SolidBrush(style.CellColor))
				g.DrawString(Title, style.CellFont, brush, new Rectangle(x + 2, y + 1, Width - 4, height - 2), format);
		}

		public override string ToString()
		{
			return Title.Replace(",", " ");
		}

		public void Dispose()
		{
			Cells.Clear();
		}
	}

	/// <summary>
	/// The columns of a grid, in the order of the view's table. Removing or inserting a column
	/// here changes the table too, so the view keeps the change.
	/// </summary>
	public class TColumnsCollection : CollectionBase, IDisposable
	{
		public GridControl ParentGrid;
		private Table mTable;

		/// <summary>
		/// Height of the title row in pixels.
		/// </summary>
		public int Height;

		public TColumn this[int index]
		{
			get { return (TColumn)List[index]; }
		}

		/// <summary>
		/// Columns of zero width are hidden ones and are left out; the first column is fixed.
		/// </summary>
		public TColumnsCollection(GridControl grid, Table table, int height)
		{
			ParentGrid = grid;
			mTable = table;
			Height = height;
			if (table != null && table.Columns != null)
			{
				foreach (Column column in table.Columns)
				{
					if (column != null && column.Width > 0)
						List.Add(new TColumn(grid, column, List.Count == 0));
				}
			}
		}

		public int IndexOf(TColumn column)
		{
			return List.IndexOf(column);
		}

		/// <summary>
		/// Total width in pixels.
		/// </summary>
		public int Width
		{
			get
			{
				int width = 0;
				foreach (TColumn column in List)
					width += column.Width;
				return width;
			}
		}

		public void Remove(TColumn column)
		{
			List.Remove(column);
			if (mTable != null)
				mTable.Columns.Remove(column.GetColumnBase());
		}

		/// <summary>
		/// Inserts the column before the grid column at index (at the end when index is Count),
		/// and puts its table column before that column's table column.
		/// </summary>
		public void Insert(int index, TColumn column)
		{
			if (mTable != null)
			{
				int at = index < List.Count ? mTable.Columns.IndexOf(this[index].GetColumnBase()) : mTable.Columns.Count;
				mTable.Columns.Insert(at < 0 ? mTable.Columns.Count : at, column.GetColumnBase());
			}
			List.Insert(index, column);
		}

		public ArrayList GetList()
		{
			return InnerList;
		}

		public void Dispose()
		{
			foreach (TColumn column in InnerList)
				column.Dispose();
		}
	}
}
