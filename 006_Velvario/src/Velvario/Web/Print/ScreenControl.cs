using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using Velvario.Print;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;

namespace Velvario.Web.Print
{
	/// <summary>
	/// The view of the main page as the server prints it into page images (print/Prepare,
	/// PrintPage): filled with the project and the view's name, it prints the view's table, the
	/// column titles and one line per task or resource of the view, as many lines as fit a page.
	/// The server has no printer, so its page settings are AdvancedPrintSettings_NoPrinter.
	/// </summary>
	public class ScreenControl : IPrintable
	{
		public MPPFile mFile;
		public ViewData View;
		public bool Filled;
		public AdvancedPrintSettings PageSettings;
		/// <summary>Whether the view shows task notes (the page setup offers to print them); the
		/// table print has none.</summary>
		public bool CanViewTaskNotes;

		/// <summary>Whether the print has a timescale (the print form offers a date range): the
		/// table print has none.</summary>
		public bool HasTimescale { get { return false; } }

		private ArrayList items = new ArrayList();
		private int rowsPerPage = 1;
		private int pages;
		private const int RowHeight = 18;
		// the useful size of the page PrintStart laid the pages out for
		private RectangleF pageSize;

		public void Fill(MPPFile mFile, string ViewName)
		{
			this.mFile = mFile;
			View = mFile.Views[ViewName];
			PageSettings = new AdvancedPrintSettings_NoPrinter(SettingType.View, View.ScreenType, View);
			ArrayList viewItems = View.ItemsType == ClassType.RESOURCE ? View.AllResources : View.AllTasks;
			if (viewItems == null || viewItems.Count == 0)
				viewItems = View.ItemsType == ClassType.RESOURCE ? mFile.AllResources : mFile.AllTasks;
			items = new ArrayList();
			foreach (object item in viewItems)
			{
				Task task = item as Task;
				if (task == null || !task.IsNull)
					items.Add(item);
			}
			Filled = true;
		}

		#region IPrintable
		public void PrintStart(RectangleF UsefullPageSize)
		{
			pageSize = UsefullPageSize;
			// the page setup's header and footer take their height from the page
			SizeF size = UsefullPageSize.Size;
			PageSettings.PrintStart(ref size);
			UsefullPageSize.Height = size.Height;
			rowsPerPage = Math.Max(1, (int)UsefullPageSize.Height / RowHeight - 1);
			pages = Math.Max(1, (items.Count + rowsPerPage - 1) / rowsPerPage);
		}

		public bool PrintBlankPages { get { return PageSettings == null || PageSettings.PrintBlankPages; } }

		public bool HasDataToPrint { get { return items.Count > 0; } }

		public void ResetPagesCounters() { PrintStart(pageSize); }

		public int NumberOfPages { get { return pages; } }

		public int NumberOfRows { get { return pages; } }

		public int NumberOfColumns { get { return 1; } }

		public bool IsPageBlank(int index) { return false; }

		public void SetPageIsBlank(int index) { }

		public void PrintEnd() { }

		public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
		{
			// the page setup's header, footer and border; the rows go between header and footer
			PageSettings.PrintPage(ref e, this, index, isActualPrinting);
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			ArrayList columns = View.Table != null ? View.Table.Columns : null;
			if (columns == null || columns.Count == 0) return;
			int total = 0;
			foreach (Column c in columns) total += Math.Max(1, c.Width);
			bool resources = View.ItemsType == ClassType.RESOURCE;
			int pattern = mFile.OptionsViewDate != null ? mFile.OptionsViewDate.Default : 0;
			using (Font font = new Font("Arial", 8))
			using (Font bold = new Font("Arial", 8, FontStyle.Bold))
			{
				int x = area.Left;
				foreach (Column c in columns)
				{
					int w = area.Width * Math.Max(1, c.Width) / total;
					RectangleF cell = new RectangleF(x, area.Top, w, RowHeight);
					g.DrawString(Title(c, resources), bold, Brushes.Black, cell);
					g.DrawRectangle(Pens.Gray, x, area.Top, w, RowHeight);
					int y = area.Top + RowHeight;
					for (int i = index * rowsPerPage; i < Math.Min(items.Count, (index + 1) * rowsPerPage); i++, y += RowHeight)
					{
						string text = resources ? ((Resource)items[i]).GetResourceFieldText(c.FieldType, pattern, mFile.Lang)
							: ((Task)items[i]).GetTaskFieldText(c.FieldType, pattern, mFile.Lang);
						g.DrawString(text, font, Brushes.Black, new RectangleF(x, y, w, RowHeight));
						g.DrawRectangle(Pens.LightGray, x, y, w, RowHeight);
					}
					x += w;
				}
			}
		}

		private string Title(Column c, bool resources)
		{
			if (!string.IsNullOrEmpty(c.Title)) return c.Title;
			ColumnTitles titles = mFile.Column_Titles ?? new ColumnTitles(mFile.Lang);
			System.Collections.Generic.List<string> names = resources ? titles.RESOURCE_COLUMNS : titles.TASK_COLUMNS;
			return c.FieldType >= 0 && c.FieldType < names.Count ? names[c.FieldType] : "";
		}

		// no printer on the server: the page images take their size from the Page Setup cookies
		PageSettings IPrintable.PageSettings { get { return null; } }

		public string Name { get { return View != null ? View.Name : ""; } }
		#endregion
	}
}
