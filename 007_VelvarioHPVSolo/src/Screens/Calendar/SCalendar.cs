using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Calendar
{
	/// <summary>
	/// The Calendar view: the month caption, the week-day header and a table of weeks
	/// (CalendarTable) whose days carry the view's task bars (CalendarMPP). The scroll bar and the
	/// mouse wheel move by weeks; a click selects a bar, a double click opens the task's
	/// information, or on a day the choice of the calendar that shades non-working days. It
	/// prints a month (or the page setup's number of months) a page, from the project's start to
	/// its finish, each month as its weeks with the days' bars.
	/// </summary>
	public class SCalendar : ScreenControl, IPrintable
	{
		public CalendarTable calendarTable;
		public CalendarHeader calendarHeader;
		public CalendarMPP calendarMPP;
		private Label labelMonth;
		private VScrollBar vScrollBar;

		public SCalendar()
		{
			calendarTable = new CalendarTable();
			calendarTable.Dock = DockStyle.Fill;
			calendarTable.MouseUp += new MouseEventHandler(calendarTable_MouseUp);
			calendarTable.MouseWheel += new MouseEventHandler(calendarTable_MouseWheel);
			calendarTable.Resize += new EventHandler(calendarTable_Resize);

			vScrollBar = new VScrollBar();
			vScrollBar.Dock = DockStyle.Right;
			vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);

			calendarHeader = new CalendarHeader();
			calendarHeader.Dock = DockStyle.Top;
			calendarHeader.Height = 20;
			// The blank first column is taken off, leaving Sunday to Saturday.
			calendarHeader.SetScroll(0);

			labelMonth = new Label();
			labelMonth.Dock = DockStyle.Top;
			labelMonth.Height = 24;
			labelMonth.TextAlign = ContentAlignment.MiddleCenter;
			labelMonth.Font = new Font("Arial", 10f, FontStyle.Bold);
			labelMonth.BackColor = Color.White;
			calendarTable.SetLabelLink(ref labelMonth);

			// The last control added docks first: caption on top, then the header, the scroll
			// bar on the right and the weeks in the rest.
			Controls.Add(calendarTable);
			Controls.Add(vScrollBar);
			Controls.Add(calendarHeader);
			Controls.Add(labelMonth);

			HasSort = true;
			CanFilter = true;
			CanPrint = true;
			CanShowTimescaleDialog = false;
			CanViewTaskInformation = true;
			CanViewTaskNotes = true;
		}

		/// <summary>
		/// Places the view's tasks on the weeks from the project's start to its finish and shows
		/// the first week.
		/// </summary>
		public override void Fill(MPPFile mFile, string ViewName)
		{
			base.Fill(mFile, ViewName);

			calendarMPP = new CalendarMPP(mFile, View);
			calendarTable.MPPCalendar = calendarMPP;

			DateTime start = mFile.ProjectHeader.StartDate;
			DateTime finish = mFile.ProjectHeader.FinishDate;
			if (start == DateTime.MinValue || finish == DateTime.MinValue)
				start = finish = DateTime.Today;
			calendarTable.SetDates(start.Date, finish.Date);

			int rows = Math.Max(1, calendarTable.GetRowsCount());
			vScrollBar.Minimum = 0;
			vScrollBar.LargeChange = calendarTable.GetRowsPerPage();
			vScrollBar.SmallChange = 1;
			vScrollBar.Maximum = rows - 1 + vScrollBar.LargeChange - 1;
			vScrollBar.Value = 0;
			calendarTable.SetVBScroll(0);
			Filled = true;
		}

		private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			calendarTable.SetVBScroll(e.NewValue);
		}

		/// <summary>
		/// One week per notch; the scroll bar follows, within its range.
		/// </summary>
		private void calendarTable_MouseWheel(object sender, MouseEventArgs e)
		{
			if (calendarMPP == null)
				return;
			int row = calendarTable.GetRow() - Math.Sign(e.Delta);
			if (row < vScrollBar.Minimum || row > vScrollBar.Maximum - vScrollBar.LargeChange + 1)
				return;
			calendarTable.SetVScroll(e.Delta);
			vScrollBar.Value = calendarTable.GetRow();
		}

		/// <summary>
		/// The week-day titles take the width of the table's day columns.
		/// </summary>
		private void calendarTable_Resize(object sender, EventArgs e)
		{
			int width = Math.Max(1, calendarTable.Width / 7);
			calendarHeader.ColumnWidth = width;
			foreach (ColumnHeader column in calendarHeader.Columns)
				column.Width = width;
		}

		/// <summary>
		/// The table has just selected the bar (or day) under the mouse.
		/// </summary>
		private void calendarTable_MouseUp(object sender, MouseEventArgs e)
		{
			RaiseSelectionChanged(this, GetSelectedItems());
		}

		public override ArrayList GetSelectedItems()
		{
			ArrayList items = new ArrayList();
			if (calendarMPP != null && calendarMPP.Selected != null)
				items.Add(calendarMPP.Selected);
			return items;
		}

		public override void TaskInformation()
		{
			calendarTable.ShowTaskInfo();
		}

		public override void TaskNotes()
		{
			calendarTable.ShowNotes();
		}
	
		#region printing
		/// <summary>
		/// The first day of each month the printout covers, from PrintStart.
		/// </summary>
		private ArrayList printMonths = new ArrayList();
		private static Font MonthFont = new Font("Arial", 12f, FontStyle.Bold);
		private static Font DayNameFont = new Font("Arial", 8f);

		public override bool HasPrintData()
		{
			return HasDataToPrint;
		}

		public bool HasDataToPrint
		{
			get { return calendarMPP != null; }
		}

		private int MonthsPerPage
		{
			get { return Math.Max(1, PageSettings.PrintMonthsPerPage); }
		}

		public void PrintStart(RectangleF UsefullPageSize)
		{
			SizeF size = UsefullPageSize.Size;
			PageSettings.PrintStart(ref size);
			printMonths = new ArrayList();
			MPPFile mFile = View.mFile;
			DateTime start = mFile.ProjectHeader.StartDate, finish = mFile.ProjectHeader.FinishDate;
			if (start == DateTime.MinValue || finish == DateTime.MinValue)
				start = finish = DateTime.Today;
			for (DateTime month = new DateTime(start.Year, start.Month, 1); month <= finish; month = month.AddMonths(1))
				printMonths.Add(month);
		}

		public void PrintEnd()
		{
		}

		public void ResetPagesCounters()
		{
		}

		/// <summary>
		/// Before PrintStart (the preview asks first) the pages are laid out on the page setup's page.
		/// </summary>
		public int NumberOfPages
		{
			get
			{
				if (printMonths.Count == 0 && HasDataToPrint)
					PrintStart(PrintEngine.PrintEngine.GetUsefulAreaOfThePage(((IPrintable)this).PageSettings));
				return (printMonths.Count + MonthsPerPage - 1) / MonthsPerPage;
			}
		}

		public int NumberOfRows
		{
			get { return NumberOfPages; }
		}

		public int NumberOfColumns
		{
			get { return 1; }
		}

		public bool IsPageBlank(int index)
		{
			return false;
		}

		public void SetPageIsBlank(int index)
		{
		}

		/// <summary>
		/// The page's months one below the other, each with its title, the week-day names and its
		/// weeks from Sunday to Saturday, the days of other months without their number.
		/// </summary>
		public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
		{
			PageSettings.PrintPage(ref e, this, index, isActualPrinting);
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			int perPage = MonthsPerPage;
			int monthHeight = area.Height / perPage;
			int columnWidth = area.Width / 7;
			StringFormat center = new StringFormat();
			center.Alignment = StringAlignment.Center;
			for (int m = index * perPage; m < printMonths.Count && m < (index + 1) * perPage; m++)
			{
				DateTime month = (DateTime)printMonths[m];
				int top = area.Top + (m - index * perPage) * monthHeight;
				int titleHeight = (int)g.MeasureString("M", MonthFont).Height + 6;
				g.DrawString(month.ToString("MMMM yyyy"), MonthFont, Brushes.Black, new RectangleF(area.Left, top, area.Width, titleHeight), center);
				top += titleHeight;
				for (int d = 0; d < 7; d++)
					g.DrawString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[d], DayNameFont, Brushes.Black, new RectangleF(area.Left + d * columnWidth, top, columnWidth, 16), center);
				top += 16;

				DateTime first = month.AddDays(-(int)month.DayOfWeek);
				DateTime end = month.AddMonths(1);
				int weeks = ((end - first).Days + 6) / 7;
				int rowHeight = (area.Top + (m - index * perPage + 1) * monthHeight - top) / Math.Max(1, weeks);
				for (int w = 0; w < weeks; w++)
				{
					DateTime week = first.AddDays(7 * w);
					Point at = new Point(area.Left, top + w * rowHeight);
					for (int d = 0; d < 7; d++)
					{
						DateTime day = week.AddDays(d);
						calendarTable.DrawCell(g, day, rowHeight, columnWidth, new Point(at.X + d * columnWidth, at.Y), true, day.Month == month.Month);
					}
					calendarTable.DrawTasks(g, week, rowHeight, columnWidth, at, true);
				}
			}
		}

		System.Drawing.Printing.PageSettings IPrintable.PageSettings
		{
			get { return PageSettings.GetPrinterSettings().DefaultPageSettings; }
		}
		#endregion
	}
}
