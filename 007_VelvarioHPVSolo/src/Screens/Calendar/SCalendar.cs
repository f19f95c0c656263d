using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Calendar
{
	/// <summary>
	/// The Calendar view: the month caption, the week-day header and a table of weeks
	/// (CalendarTable) whose days carry the view's task bars (CalendarMPP). The scroll bar and the
	/// mouse wheel move by weeks; a click selects a bar, a double click opens the task's
	/// information, or on a day the choice of the calendar that shades non-working days.
	/// </summary>
	public class SCalendar : ScreenControl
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
	}
}
