using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Calendar
{
    /// <summary>
    /// Shows RowsPerPage rows of one week each, starting at CurrentDate. SetDates moves the start
    /// back to a Sunday, so every row runs Sunday to Saturday.
    /// </summary>
    public class CalendarTable : System.Windows.Forms.UserControl
    {
        public CalendarMPP MPPCalendar;

        int RowsPerPage = 4;
        int CurrentRow = 0;                //number of the row we are painting now

        // Horizontal Scrolling
        int TotalRows;                     //total number of rows of the calendar
        int CurrentColumn = 0;
        int ColumnsPerPage = 7;

        int RowHeight;                     //height of each row
        int ColumnWidth;                   //width of each column

        //Calendar Data
        DateTime StartDate;                // the first day of the calendar
        DateTime FinishDate;               //the last day of the calendar
        DateTime CurrentDate;            //day for which we starting painting now
        DateTime SelectedDay;

        System.Windows.Forms.Label LabelMonth;

        private Font font = new Font("Arial", 8);         //font for day number and title
        StringFormat format = new StringFormat();
        private System.ComponentModel.Container components = null;

        int[] coord = new int[2];  

        public CalendarTable()
        {
            InitializeComponent();

            // These styles, together with the empty OnPaintBackground, draw every paint into an
            // off-screen buffer in one pass, so scrolling and selection do not flicker.
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);

            format.Alignment = StringAlignment.Far;
            format.Trimming = StringTrimming.Character;
        }

    
        public void Process(MPPFile mFile)
        {
            MPPCalendar = new CalendarMPP(mFile, mFile.ActiveViewData);
        }

      

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "CalendarTable";
            this.Size = new Size(0, 0);
            this.Resize += new EventHandler(CalendarTable_Resize);
        }
        #endregion

        /// <summary>
        /// OnPaint clears the whole surface itself, so erasing the background first would only add
        /// a visible flash.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Overriding to do nothing.
        }

        #region drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.LightGray);
            DrawTable(e.Graphics);
        }

        #endregion
        #region mouse methods

        protected override void OnMouseDown(MouseEventArgs e)
        {
            coord[0] = e.X;
            coord[1] = e.Y;

            // RowHeight and ColumnWidth are only set on Resize, so the control must have been
            // resized to a non-zero size before it is clicked.
            int currentYcell = e.Y / RowHeight;
            int currentXcell = e.X / ColumnWidth;
            // Each task line in a cell is 16 px high and the first 16 px belong to the day header,
            // so that band gives -1. For example, 50 px into a cell gives 50 / 16 - 1 = 2. The
            // last 2 px of each band count as a gap and give -1 too.
            int noverflow = ((e.Y % RowHeight) / 16 ) - 1;
            if ((e.Y % RowHeight) % 16 >= 14)
                noverflow = -1;

            // The click's position across the cell as a fraction from 0 up to 1. For example, 30
            // px into a 120 px cell gives 0.25.
            double weekportion = (e.X % ColumnWidth / (double) ColumnWidth);
            bool bSelectedDay = true;

            // Each row down adds 7 days and each column adds 1. Row 2, column 3 gives CurrentDate
            // + 17 days.
            SelectedDay = CurrentDate.AddDays(7 * currentYcell + currentXcell);

            if (MPPCalendar != null)
            {
                if (noverflow >= 0)
                    bSelectedDay = !MPPCalendar.SelectTask(SelectedDay, noverflow, weekportion); //select the task under the cursor
                else
                    MPPCalendar.SetNotSeleted(); //clear selected task
            }

            // When a task was hit, SelectedDay becomes MinValue. OnDoubleClick relies on that
            // marker to open task info instead of the calendar options.
            if (bSelectedDay == false)
            {
                SelectedDay = DateTime.MinValue;    // Indicate that cell does not contain any days.
            }

            Refresh();                              // Repaint.
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            //show options or task info
            if (SelectedDay != DateTime.MinValue)
            {
                ShowOptions();
            }
            else
            {
                MPPCalendar.ShowTaskInfo();
            }
        }

        #endregion

        #region drawing calendar

        private void CalendarTable_Resize(object sender, EventArgs e)
        {
            // Integer division leaves the remainder unused. A width of 710 gives columns of 101 px
            // and a 3 px strip that only the LightGray clear fills.
            ColumnWidth = this.Width / ColumnsPerPage;
            RowHeight = this.Height / RowsPerPage;
            this.Refresh();
        }

        private void DrawTable(Graphics g)
        {
            Point pt = new Point(-1, -1);
            DateTime nextStartDate = CurrentDate;

            // Each week is drawn in three passes over the same days: cell backgrounds, then task
            // bars on top, then the selection frame last, so neither fill hides what follows.
            for (int i = CurrentRow; i < CurrentRow + RowsPerPage; i++)  //draw all rows
            {
                // Used to rewind to the week's first day before the second and third passes.
                DateTime savets = nextStartDate;
                for (int j = CurrentColumn; j < ColumnsPerPage; j++)         //draw columns
                {
                    DrawCell(g, nextStartDate, RowHeight, ColumnWidth,
                                  pt, false, true);
                    pt.X += ColumnWidth;            //position to draw next column
                    nextStartDate = nextStartDate.AddDays(1);  // Day to draw next
                }
                pt.X = -1;
                nextStartDate = savets;
                DrawTasks(g, nextStartDate, RowHeight, ColumnWidth, pt, false);
                for (int j = CurrentColumn; j < ColumnsPerPage; j++)         //draw columns
                {
                    if( nextStartDate == SelectedDay )
                    {
                        // Two nested rectangles give a 2 px frame inside the selected cell.
                        g.DrawRectangle(Pens.Black, pt.X, pt.Y, ColumnWidth - 1, RowHeight - 1);
                        g.DrawRectangle(Pens.Black, pt.X + 1, pt.Y + 1, ColumnWidth - 3, RowHeight - 3);
                    }
                    pt.X += ColumnWidth;            //position to draw next column
                    nextStartDate = nextStartDate.AddDays(1);  // Day to draw next
                }
                pt.X = -1;
                pt.Y += RowHeight;                //position to draw next row
            }
        }

        /*
         * This method draws the box that represents a single day in the 
         * calendar.
         */
        public void DrawCell(Graphics g, DateTime date, 
                                         int rowHeight, 
                                         int columnWidth,
                                         Point start, 
                                         bool printing, 
                                         bool showDay)
        {
            if (WorkingDay(date))
                g.FillRectangle(Brushes.White,
                                start.X, start.Y,
                                columnWidth - 1, rowHeight - 1);
            else
                g.FillRectangle(Brushes.WhiteSmoke,
                                start.X, start.Y,
                                columnWidth - 1, rowHeight - 1);

            // A 14 px header band for the day number. This is why the first 16 px of a cell never
            // selects a task in OnMouseDown.
            g.FillRectangle(Brushes.Gainsboro,
                            start.X, start.Y,
                            columnWidth - 1, 14);

            g.DrawLine(Pens.Gray,
                       start.X,                    start.Y + rowHeight - 1,
                       start.X + columnWidth - 1,  start.Y + rowHeight - 1);
            g.DrawLine(Pens.Gray,
                       start.X + columnWidth - 1,  start.Y,
                       start.X + columnWidth - 1,  start.Y + rowHeight - 1);

            //draw the day number
            string dayText = "";
            // On screen only, the first day of a month also shows the abbreviated month name
            // before the day number.
            if (!printing && date.Day == 1)  // Is it the start of a new month?
                dayText = date.ToString("MMM") + " ";   //add the month name
            dayText += date.Day.ToString();
            // Right-align the text
            if (!printing || (printing && showDay != false))
                g.DrawString(dayText, font, Brushes.Black, new Rectangle(
                    start.X, start.Y,columnWidth - 4, 14), format);
        }
        public void DrawTasks(Graphics g, DateTime date, int RowHeight, int ColumnWidth, Point start, bool printing)
        {
            if (MPPCalendar != null)
                MPPCalendar.DrawWeekTasks(g,date,RowHeight,ColumnWidth,start,printing);
        }
        #endregion

        #region MPP methods
        public void ShowTaskInfo()
        {
            if (MPPCalendar != null)
                MPPCalendar.ShowTaskInfo();
        }

        public void ShowNotes()
        {
            if (MPPCalendar != null)
                MPPCalendar.ShowNotes();
        }


        public bool HasInfo()
        {
            return MPPCalendar != null && MPPCalendar.HasInfo();
        }

        public bool HasNotes()
        {
            return MPPCalendar != null && MPPCalendar.HasNotes();
        }
        #endregion

        public void AddOverflowForWeek(DateTime currentDate, SortedList overflows, int RowHeight) 
        {
            if (MPPCalendar != null)
                MPPCalendar.AddOverflowForWeek(currentDate, overflows, RowHeight);
        }

        #region navigating
        /// <summary>
        /// Also sets TotalRows to whole weeks between the adjusted Sunday start and Saturday finish
        /// plus one. A span of 20 days from Sunday to Saturday gives 20 / 7 + 1 = 3 rows.
        /// </summary>
        public void SetDates(DateTime startDate, DateTime finishDate)
        {
            SelectedDay = startDate;
            // DayOfWeek is 0 for Sunday, so a Wednesday start moves back 3 days. FinishDate moves
            // forward to the Saturday of its week.
            StartDate = startDate.AddDays(-1 * (int)startDate.DayOfWeek); //first day of the calendar
            FinishDate = finishDate.AddDays(-1 * (int)finishDate.DayOfWeek + 6);     //last day of the calendar
            CurrentDate = StartDate;                //start day to print		

            //calculate number of rows. 
            TotalRows = (FinishDate.Subtract(StartDate).Days / 7) + 1;
        }

        public int GetRowsCount()
        {
            return TotalRows;
        }

        public void SetDate(DateTime date)
        {
            CurrentDate = date;
            // Whole weeks since StartDate. A date 10 days after StartDate gives row 1.
            CurrentRow = date.Subtract(StartDate).Days / 7;
        }

        public DateTime GetDate()
        {
            return CurrentDate;
        }

        /*
         * Change current position of the calendar while we are scrolling the
         * Vertical scrollbar on the calendar.
         */
        public void SetVScroll(int rows)
        {
            // Only the sign of rows counts. A positive value moves one week earlier and a negative
            // value one week later.
            if (rows > 0) rows = 1;
            if (rows < 0) rows = -1;
            CurrentRow += -rows;
            CurrentDate = StartDate.AddDays(CurrentRow * 7);
            SetLabel();
            Refresh();                              /* Refresh display. */
        }

        /// <summary>
        /// Jumps straight to an absolute row index, unlike SetVScroll's one-row steps.
        /// </summary>
        public void SetVBScroll(int row)
        {
            CurrentRow = row;
            CurrentDate = StartDate.AddDays(CurrentRow * 7);
            SetLabel();
            Refresh();                              /* Refresh display. */
        }

        public int GetRow()
        {
            return CurrentRow;
        }
        public int GetRowsPerPage()
        {
            return RowsPerPage;
        }

        public void SetRowsPerPage(int rows)
        {
            RowsPerPage = rows;
            // ColumnWidth is left as it is, and nothing is repainted here.
            RowHeight = this.Height / RowsPerPage;
        }
        #endregion

        #region calendar options
        public void ShowOptions()
        {
            if (MPPCalendar != null)
                if (MPPCalendar.SetCalendar()) this.Refresh();
        }
        #endregion

        #region helper methods
        public void SetLabelLink(ref Label label)
        {
            LabelMonth = label;
        }

        private void SetLabel()
        {
            // The label takes the month of the row's Saturday. A row that crosses from one month
            // into the next is labelled with the later month.
            DateTime labelDate = CurrentDate.AddDays(6);
            string lMonth = labelDate.ToString("MMMM yyyy");
            // LabelMonth must be linked through SetLabelLink before any scrolling.
            LabelMonth.Text = lMonth;
        }

        private bool WorkingDay(DateTime day)
        {
            // Without a loaded calendar, only Saturday and Sunday count as non-working.
            if(MPPCalendar == null)
                return !(day.DayOfWeek == DayOfWeek.Sunday || day.DayOfWeek == DayOfWeek.Saturday);
            return MPPCalendar.WorkingDay(day);
        }
        #endregion

    }
}
