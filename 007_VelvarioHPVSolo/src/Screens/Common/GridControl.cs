using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Common
{
	/// <summary>
	/// The table part of the sheet and chart screens: a title row with the columns of the view's
	/// table, one row per task or resource of the view (nested by outline or group, with the
	/// outline symbols to expand and collapse them), the fixed first column and scroll bars.
	/// Rows are scrolled whole; FirstRow counts the rows that are shown (not hidden under a
	/// collapsed row), the same way the Gantt chart beside it counts them.
	/// </summary>
	public class GridControl : UserControl
	{
		public MPPFile mFile;
		public ViewData mView;
		public ScreenTypes ScreenType;
		public ScreenControl ScreenControlParent;
		public TColumnsCollection TColumns;
		public TRowsCollection TRows;
		/// <summary>
		/// A row without an item, drawn to fill the space below the last row.
		/// </summary>
		public TRow TRowEmpty;
		/// <summary>
		/// Pictures of the auto-filter buttons: 2 a column without a filter, 3 one with a filter.
		/// </summary>
		public ImageList imageListContext;
		/// <summary>
		/// Resource rows take their level from the row nesting instead of staying at level 0.
		/// </summary>
		public bool UseLevel;
		public VScrollBar vScrollBar;
		public HScrollBar hScrollBar;

		public delegate void RowsEventHandler(int rowIndex, int count);
		/// <summary>
		/// A row was expanded or collapsed: its index in TRows and the number of rows under it.
		/// </summary>
		public event RowsEventHandler RowExpanded;
		public event RowsEventHandler RowCollapsed;
		/// <summary>
		/// A row grew to fit its text: its index in TRows and its new number of lines.
		/// </summary>
		public event RowsEventHandler NumberOfRowsForRowChanged;
		public event EventHandler FirstRowChanged;
		public event EventHandler SelectionChanged;

		private ArrayList mShown = new ArrayList();
		private ArrayList mFilterButtons = new ArrayList();
		private int mFirstRow;
		private int mFirstColumn = 1;
		private TCell mFocused;
		private TRow mAnchor;
		private TCell mTipCell;
		private ToolTip toolTip;

		public GridControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			vScrollBar = new VScrollBar();
			vScrollBar.Dock = DockStyle.Right;
			vScrollBar.Scroll += delegate(object sender, ScrollEventArgs e) { FirstRow = e.NewValue; };
			hScrollBar = new HScrollBar();
			hScrollBar.Dock = DockStyle.Bottom;
			hScrollBar.Minimum = 1;
			hScrollBar.Scroll += delegate(object sender, ScrollEventArgs e) { mFirstColumn = Math.Max(1, e.NewValue); LayoutChanged(); };
			Controls.Add(vScrollBar);
			Controls.Add(hScrollBar);
			toolTip = new ToolTip();
			imageListContext = Indicators.Make(Color.Black, "+", "-", "\u25bc");
			imageListContext.Images.Add(Indicators.Make(Color.Blue, "\u25bc").Images[0]);
		}

		/// <summary>
		/// The date format of the cells: the table's own, or the file's default (255).
		/// </summary>
		public int DatePattern
		{
			get
			{
				if (mView != null && mView.Table != null && mView.Table.DateFormat != 255)
					return mView.Table.DateFormat;
				return mFile != null && mFile.OptionsViewDate != null ? mFile.OptionsViewDate.Default : 0;
			}
		}

		public bool HasNoGroup
		{
			get { return mView == null || mView.HasNoGroup; }
		}

		/// <summary>
		/// The index of the Name column (task field 14, resource field 1), or -1.
		/// </summary>
		public int IndexOfNameColumnValue
		{
			get
			{
				if (TColumns == null)
					return -1;
				for (int i = 0; i < TColumns.Count; i++)
				{
					TColumn column = TColumns[i];
					if (column.FieldType == (column.ColumnType == ClassType.Task ? 14 : 1))
						return i;
				}
				return -1;
			}
		}

		/// <summary>
		/// The rows that are shown, in order: those not under a collapsed row.
		/// </summary>
		public ArrayList ShownRows
		{
			get { return mShown; }
		}

		public int HeaderHeight
		{
			get { return TColumns != null ? TColumns.Height : 0; }
		}

		/// <summary>
		/// The first shown row at the top, counted among the shown rows.
		/// </summary>
		public int FirstRow
		{
			get { return mFirstRow; }
			set
			{
				int row = Math.Max(0, Math.Min(value, mShown.Count - 1));
				if (row == mFirstRow)
					return;
				mFirstRow = row;
				if (vScrollBar.Maximum >= row)
					vScrollBar.Value = row;
				if (FirstRowChanged != null)
					FirstRowChanged(this, EventArgs.Empty);
				Invalidate();
			}
		}

		/// <summary>
		/// Builds the columns from the view's table and one row per item (tasks, resources, or the
		/// group rows among them), titles headerHeight pixels high. Rows of tasks the file keeps
		/// collapsed start collapsed.
		/// </summary>
		public void Fill(MPPFile file, ViewData view, ArrayList items, ScreenTypes screenType, int headerHeight)
		{
			Clear();
			mFile = file;
			mView = view;
			TColumns = new TColumnsCollection(this, view.Table, headerHeight);
			TRows = new TRowsCollection(this, items ?? new ArrayList(), TColumns, file.ProjectHeader.ShowProjectSummaryTask, screenType);
			TRowEmpty = new TRow(this, null, TColumns.GetList(), null, null);
			mFirstRow = 0;
			mFirstColumn = 1;
			LayoutChanged();
			foreach (TRow row in TRows)
			{
				if (row.Tag is Task && ((Task)row.Tag).Collapsed && row.SubRows.Count > 0)
					Collapse(row);
			}
			AutoFilterActivate(file.AutoFilterActive);
		}

		private void Clear()
		{
			AutoFilterActivate(false);
			if (TRows != null)
				TRows.Dispose();
			if (TColumns != null)
				TColumns.Dispose();
			mFocused = null;
			mAnchor = null;
			mTipCell = null;
		}

		public void RaiseNumberOfRowsForRowChanged(int rowIndex, int rows, bool invalidate)
		{
			if (NumberOfRowsForRowChanged != null && rowIndex >= 0)
				NumberOfRowsForRowChanged(rowIndex, rows);
			if (invalidate)
				Invalidate();
		}

		/// <summary>
		/// After rows were shown or hidden, columns scrolled or the size changed: the list of shown
		/// rows, the scroll bars and the auto-filter buttons follow.
		/// </summary>
		public void LayoutChanged()
		{
			mShown = new ArrayList();
			if (TRows != null)
			{
				foreach (TRow row in TRows)
				{
					if (row.Visible)
						mShown.Add(row);
				}
			}
			int rowHeight = TRowEmpty != null ? Math.Max(1, TRowEmpty.Height) : 19;
			vScrollBar.LargeChange = Math.Max(1, (ClientSize.Height - HeaderHeight - hScrollBar.Height) / rowHeight);
			vScrollBar.Maximum = Math.Max(0, mShown.Count - 1) + vScrollBar.LargeChange - 1;
			mFirstRow = Math.Max(0, Math.Min(mFirstRow, mShown.Count - 1));
			vScrollBar.Value = mFirstRow;
			int columns = TColumns != null ? TColumns.Count : 1;
			hScrollBar.Maximum = Math.Max(1, columns - 1);
			hScrollBar.LargeChange = 1;
			mFirstColumn = Math.Max(1, Math.Min(mFirstColumn, hScrollBar.Maximum));
			hScrollBar.Value = mFirstColumn;
			PositionFilterButtons();
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutChanged();
		}

		/// <summary>
		/// The left edge of a column, or -1 when it is scrolled out of sight. The first column is
		/// fixed; the others start at the first scrolled column.
		/// </summary>
		public int ColumnLeft(int index)
		{
			if (index == 0)
				return 0;
			if (index < mFirstColumn)
				return -1;
			int x = TColumns[0].Width;
			for (int i = mFirstColumn; i < index; i++)
				x += TColumns[i].Width;
			return x;
		}

		public int ColumnAt(int x)
		{
			if (TColumns == null)
				return -1;
			for (int i = 0; i < TColumns.Count; i++)
			{
				int left = ColumnLeft(i);
				if (left >= 0 && x >= left && x < left + TColumns[i].Width)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The shown row at a height in the control, or null.
		/// </summary>
		public TRow RowAt(int y)
		{
			int top = HeaderHeight;
			for (int i = mFirstRow; i < mShown.Count && top < ClientSize.Height; i++)
			{
				TRow row = (TRow)mShown[i];
				if (y >= top && y < top + row.Height)
					return row;
				top += row.Height;
			}
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(Color.White);
			if (TColumns == null || TColumns.Count == 0)
				return;
			int bottom = ClientSize.Height - (hScrollBar.Visible ? hScrollBar.Height : 0);
			int y = HeaderHeight;
			for (int i = mFirstRow; i < mShown.Count && y < bottom; i++)
			{
				TRow row = (TRow)mShown[i];
				DrawRow(g, row, y);
				y += row.Height;
			}
			while (y < bottom && TRowEmpty.Height > 0)
			{
				DrawRow(g, TRowEmpty, y);
				y += TRowEmpty.Height;
			}
			for (int i = 0; i < TColumns.Count; i++)
			{
				int left = ColumnLeft(i);
				if (left >= 0)
					TColumns[i].Draw(g, left, 0, HeaderHeight, false);
			}
		}

		private void DrawRow(Graphics g, TRow row, int y)
		{
			for (int i = 0; i < TColumns.Count && i < row.Cells.Count; i++)
			{
				int left = ColumnLeft(i);
				if (left >= 0 && left < ClientSize.Width)
					((TCell)row.Cells[i]).Draw(g, left, y);
			}
		}

		#region Outline
		public void Expand(TRow row)
		{
			if (row.Expanded)
				return;
			row.Expanded = true;
			if (row.Tag is Task)
				((Task)row.Tag).Collapsed = false;
			if (RowExpanded != null)
				RowExpanded(TRows.IndexOf(row), row.NumberOfChildren);
			LayoutChanged();
		}

		public void Collapse(TRow row)
		{
			if (!row.Expanded)
				return;
			row.Expanded = false;
			if (row.Tag is Task)
				((Task)row.Tag).Collapsed = true;
			if (RowCollapsed != null)
				RowCollapsed(TRows.IndexOf(row), row.NumberOfChildren);
			LayoutChanged();
		}

		public void ExpandAll()
		{
			ShowLevel(int.MaxValue);
		}

		public void CollapseAll()
		{
			ShowLevel(1);
		}

		/// <summary>
		/// Shows the rows down to the given outline level: rows above it are expanded, rows at it
		/// or below are collapsed.
		/// </summary>
		public void ShowLevel(int level)
		{
			if (TRows == null)
				return;
			foreach (TRow row in TRows)
			{
				if (row.SubRows.Count == 0)
					continue;
				if (row.Level < level)
					Expand(row);
				else
					Collapse(row);
			}
		}

		public void ExpandSelected()
		{
			foreach (TRow row in SelectedRows())
			{
				if (row.SubRows.Count > 0)
					Expand(row);
			}
		}

		public void CollapseSelected()
		{
			foreach (TRow row in SelectedRows())
			{
				if (row.SubRows.Count > 0)
					Collapse(row);
			}
		}
		#endregion

		#region Selection
		/// <summary>
		/// The selected rows; without any, the row of the active cell.
		/// </summary>
		public ArrayList SelectedRows()
		{
			ArrayList rows = new ArrayList();
			if (TRows == null)
				return rows;
			foreach (TRow row in TRows)
			{
				if (row.Selected)
					rows.Add(row);
			}
			if (rows.Count == 0 && mFocused != null && TRows.IndexOf(mFocused.PRow) >= 0)
				rows.Add(mFocused.PRow);
			return rows;
		}

		/// <summary>
		/// The tasks or resources of the selected rows.
		/// </summary>
		public ArrayList GetSelectedItems()
		{
			ArrayList items = new ArrayList();
			foreach (TRow row in SelectedRows())
			{
				if (row.Tag != null)
					items.Add(row.Tag);
			}
			return items;
		}

		/// <summary>
		/// Selects a row and makes the cell of the column the active one; with extend the row is
		/// added (or taken away), with range the rows from the last one clicked are selected.
		/// </summary>
		public void SelectRow(TRow row, int column, bool extend, bool range)
		{
			if (!extend)
				ClearSelection();
			if (range && mAnchor != null && mShown.Contains(mAnchor))
			{
				int from = mShown.IndexOf(mAnchor), to = mShown.IndexOf(row);
				for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
					((TRow)mShown[i]).Selected = true;
			}
			else
			{
				row.Selected = !extend || !row.Selected;
				mAnchor = row;
			}
			if (mFocused != null)
				mFocused.Focused = false;
			mFocused = (TCell)row.Cells[Math.Max(0, Math.Min(column, row.Cells.Count - 1))];
			mFocused.Focused = true;
			Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		public void SelectColumn(int index, bool extend)
		{
			if (!extend)
				ClearSelection();
			TColumns[index].Selected = !extend || !TColumns[index].Selected;
			Invalidate();
		}

		private void ClearSelection()
		{
			foreach (TRow row in TRows)
				row.Selected = false;
			foreach (TColumn column in TColumns)
				column.Selected = false;
		}

		public void SelectAll()
		{
			if (TRows == null)
				return;
			foreach (TRow row in TRows)
				row.Selected = true;
			Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shows a row: its collapsed parents are expanded and the grid scrolls to it.
		/// </summary>
		public void EnsureVisible(TRow row)
		{
			for (TRow parent = row.Parent; parent != null; parent = parent.Parent)
				Expand(parent);
			int index = mShown.IndexOf(row);
			if (index >= 0 && (index < mFirstRow || index >= mFirstRow + vScrollBar.LargeChange))
				FirstRow = index;
		}
		#endregion

		#region Columns
		/// <summary>
		/// The selected columns other than the fixed one; without any, the column of the active
		/// cell.
		/// </summary>
		public ArrayList SelectedColumns()
		{
			ArrayList columns = new ArrayList();
			if (TColumns == null)
				return columns;
			foreach (TColumn column in TColumns)
			{
				if (column.Selected && !column.Fixed)
					columns.Add(column);
			}
			if (columns.Count == 0 && mFocused != null && !mFocused.PColumn.Fixed && TColumns.IndexOf(mFocused.PColumn) >= 0)
				columns.Add(mFocused.PColumn);
			return columns;
		}

		/// <summary>
		/// Takes the selected columns out of the grid and of the view's table.
		/// </summary>
		public void HideColumn()
		{
			foreach (TColumn column in SelectedColumns())
			{
				int index = TColumns.IndexOf(column);
				TColumns.Remove(column);
				foreach (TRow row in AllRows())
					row.Cells.RemoveAt(index);
				if (mFocused != null && mFocused.PColumn == column)
					mFocused = null;
			}
			LayoutChanged();
		}

		/// <summary>
		/// Asks for a column and inserts it before the active column.
		/// </summary>
		public void InsertColumn()
		{
			if (mView == null || mView.Table == null)
				return;
			ArrayList selected = SelectedColumns();
			int index = selected.Count > 0 ? TColumns.IndexOf((TColumn)selected[0]) : TColumns.Count;
			ColumnDefinition dialog = new ColumnDefinition(mView);
			if (dialog.ShowDialog(this) == DialogResult.OK && dialog.Column != null)
				InsertColumn(dialog.Column, Math.Max(1, index));
			dialog.Dispose();
		}

		public void InsertColumn(Column column, int index)
		{
			column.Parent = mView.Table;
			TColumn tc = new TColumn(this, column, false);
			TColumns.Insert(index, tc);
			foreach (TRow row in AllRows())
			{
				TCell cell = new TCell(tc, row);
				row.Cells.Insert(index, cell);
				tc.Cells.Add(cell);
			}
			LayoutChanged();
		}

		private ArrayList AllRows()
		{
			ArrayList rows = new ArrayList(TRows.GetList());
			rows.Add(TRowEmpty);
			return rows;
		}
		#endregion

		#region Text
		/// <summary>
		/// The selected rows as text, one line per row, the cells separated by the list
		/// separator; without a selected row, the active cell.
		/// </summary>
		public string GetSelectionText()
		{
			StringBuilder text = new StringBuilder();
			foreach (TRow row in TRows)
			{
				if (row.Selected)
					text.Append(row.ToString());
			}
			if (text.Length == 0 && mFocused != null)
				text.Append(mFocused.ToString());
			return text.ToString();
		}

		public bool CopyToClipboard()
		{
			string text = GetSelectionText();
			if (text.Length > 0)
				Clipboard.SetDataObject(text, true);
			return true;
		}

		/// <summary>
		/// The column titles and every shown row, as CSV lines.
		/// </summary>
		public void WriteInString(StringBuilder text)
		{
			if (TColumns == null)
				return;
			string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			for (int i = 0; i < TColumns.Count; i++)
			{
				if (i > 0)
					text.Append(separator);
				text.Append(TColumns[i].ToString());
			}
			text.Append(Environment.NewLine);
			foreach (TRow row in mShown)
				text.Append(row.ToString());
		}

		public void ExportToCSV()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "CSV (*.csv)|*.csv";
			dialog.FileName = mView != null ? mView.Name + ".csv" : "";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				StringBuilder text = new StringBuilder();
				WriteInString(text);
				File.WriteAllText(dialog.FileName, text.ToString(), Encoding.UTF8);
			}
			dialog.Dispose();
		}
		#endregion

		#region Auto-filter
		/// <summary>
		/// Shows (or removes) the auto-filter buttons of the column titles.
		/// </summary>
		public void AutoFilterActivate(bool active)
		{
			foreach (TAutoFilterButton button in mFilterButtons)
				button.Dispose();
			mFilterButtons.Clear();
			if (active && TColumns != null && Global.app != null && Global.app.upperView != null && Global.app.upperView.View != null && Global.app.upperView.View.AutoFilter != null)
			{
				foreach (TColumn column in TColumns)
					mFilterButtons.Add(new TAutoFilterButton(this, column));
			}
			PositionFilterButtons();
		}

		private void PositionFilterButtons()
		{
			for (int i = 0; i < mFilterButtons.Count && i < TColumns.Count; i++)
			{
				TAutoFilterButton button = (TAutoFilterButton)mFilterButtons[i];
				int left = ColumnLeft(i);
				if (left < 0)
				{
					button.ButtonVisible = false;
				}
				else
				{
					button.SetNewPosition(left, 0, TColumns[i].Width, HeaderHeight);
					button.ButtonVisible = true;
				}
			}
		}
		#endregion

		#region Mouse and keys
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (TColumns == null)
				return;
			int column = ColumnAt(e.X);
			bool extend = (ModifierKeys & Keys.Control) != 0;
			if (e.Y < HeaderHeight)
			{
				if (column > 0)
					SelectColumn(column, extend);
				return;
			}
			TRow row = RowAt(e.Y);
			if (row == null || column < 0)
				return;
			TCell cell = (TCell)row.Cells[column];
			int left = ColumnLeft(column);
			if (cell.ShowPlusMinus && row.HasPlusMinus && e.X >= left + cell.Indent - 14 && e.X < left + cell.Indent)
			{
				if (row.Expanded)
					Collapse(row);
				else
					Expand(row);
				return;
			}
			SelectRow(row, column, extend, (ModifierKeys & Keys.Shift) != 0);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Point point = PointToClient(MousePosition);
			if (point.Y >= HeaderHeight && RowAt(point.Y) != null && ScreenControlParent != null)
				ScreenControlParent.TaskInformation();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			FirstRow = mFirstRow - e.Delta / 40;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			TRow row = e.Y >= HeaderHeight ? RowAt(e.Y) : null;
			int column = ColumnAt(e.X);
			TCell cell = row != null && column >= 0 ? (TCell)row.Cells[column] : null;
			if (cell != mTipCell)
			{
				mTipCell = cell;
				toolTip.SetToolTip(this, cell != null && cell.ShowTooltip() ? cell.Tooltip : "");
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// The arrow and page keys move the active cell.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (mShown.Count == 0)
				return;
			int row = mFocused != null ? Math.Max(0, mShown.IndexOf(mFocused.PRow)) : 0;
			int column = mFocused != null ? TColumns.IndexOf(mFocused.PColumn) : 1;
			switch (e.KeyCode)
			{
				case Keys.Up: row--; break;
				case Keys.Down: row++; break;
				case Keys.PageUp: row -= vScrollBar.LargeChange; break;
				case Keys.PageDown: row += vScrollBar.LargeChange; break;
				case Keys.Home: row = 0; break;
				case Keys.End: row = mShown.Count - 1; break;
				case Keys.Left: column = Math.Max(0, column - 1); break;
				case Keys.Right: column = Math.Min(TColumns.Count - 1, column + 1); break;
				default: return;
			}
			TRow target = (TRow)mShown[Math.Max(0, Math.Min(row, mShown.Count - 1))];
			SelectRow(target, column, false, e.Shift);
			EnsureVisible(target);
			e.Handled = true;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Clear();
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
