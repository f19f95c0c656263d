/*
 * A WinForms control that draws one month as a 6-by-7 grid of day labels under a row of
 * abbreviated weekday names. Grey days from the previous and next months fill the cells around the
 * shown month. DisplayCurrentMonth rebuilds all 42 labels from FirstDayInShownMonth and
 * FirstDayOfWeek, and records each label in a row/column matrix that the arrow keys use. Selecting
 * a label, by click, by arrow key or by assigning DateTime, colours it, copies its date into
 * DateTime, and raises OnDateTimeChanged and then OnSelectedLabelChanged. If
 * IsMonthChangedIfCurrentLabelIsInOtherMonth is true, selecting a grey day pages to that day's
 * month.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Velvario.Print.DatePicker.Calendar;

namespace Velvario.Print.DatePicker.Calendar
{
    /// <summary>
    /// Used for the control's events; depending on the event, the sender argument is the selected
    /// label or a boxed DateTime rather than the control.
    /// </summary>
    public delegate void OnChangeHandler(Object sender);

    /// <summary>
    /// Says which month a grid label belongs to, relative to the month being shown.
    /// </summary>
    public enum TypeOfMonth
    {
        Previous, Current, Next
    }

    public class Calendar : UserControl
    {
        #region EVENTS

        /// <summary>
        /// Event triggered when first day in shown month changed.
        /// Usually the first day is calculated on every month change.
        /// </summary>
        public event OnChangeHandler OnFirstDayInShownMonthChanged;

        /// <summary>
        /// Attached to OnSelectedLabelChanged only while IsMonthChangedIfCurrentLabelIsInOtherMonth
        /// is true; selecting a grey leading or trailing day pages the grid back or forward, while
        /// current-month labels and senders that are not LabelWithPosition are ignored.
        /// </summary>
        private void OnOnSelectedLabelChangedChangeMonth(Object sender)
        {
            var label = sender as LabelWithPosition;
            if (label == null)
            {
                return;
            }

            switch (label.TypeOfMonth)
            {
                case TypeOfMonth.Previous:
                    PreviousMonth();
                    break;
                case TypeOfMonth.Next:
                    NextMonth();
                    break;
            }
        }

        public delegate void OnMouseClick(Object sender);

        public delegate void OnMouseDoubleClick(Object sender);

        public event OnChangeHandler OnSelectedLabelChanged;

        /// <summary>
        /// These are public delegate fields, not events, so callers assign them directly; they are
        /// invoked with the clicked label as the sender.
        /// </summary>
        public OnMouseDoubleClick OnMouseDoubleClickOnLabels;

        public OnMouseClick OnMouseClickOnLabel;

        /// <summary>
        /// Raised from the SelectedLabel setter with the new date as the sender.
        /// </summary>
        public event OnChangeHandler OnDateTimeChanged;

        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        /// 42 cells always fit a month: 31 days plus at most 6 leading days is 37.
        /// </summary>
        private const int NumberOfCalendarRows = 6, NumberOfDaysInWeek = 7;

        /// <summary>
        /// Holds a date with no time part, because the DateTime setter rebuilds it from year, month
        /// and day.
        /// </summary>
        private DateTime m_DateTime;

        /// <summary>
        /// Indexed [row, column] and refilled by AddLabeInMatrix on every rebuild; the arrow-key
        /// handlers read their neighbouring cells from it.
        /// </summary>
        private readonly LabelWithPosition[,] m_LabelDays = new LabelWithPosition[NumberOfCalendarRows, NumberOfDaysInWeek];

        private bool m_IsMonthChangedIfCurrentLabelIsInOtherMonth;

        private LabelWithPosition m_SelectedLabel;

        /// <summary>
        /// After InitializeDays, NextMonth or PreviousMonth this is day 1 of the month shown.
        /// </summary>
        private DateTime m_FirstDayInShownMonth;

        private DayOfWeek m_FirstDayOfWeek;
        /// <summary>
        /// Only resets the colour; the m_SelectedLabel reference is kept.
        /// </summary>
        private void RemoveSelectedLabelColor()
        {
            if (SelectedLabel != null)
            {
                SelectedLabel.BackColor = Color.White;
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        public bool IsMonthChangedIfCurrentLabelIsInOtherMonth
        {
            get { return m_IsMonthChangedIfCurrentLabelIsInOtherMonth; }
            // The handler is detached before it may be reattached, so assigning true several times
            // still attaches it only once.
            set
            {
                m_IsMonthChangedIfCurrentLabelIsInOtherMonth = value;
                OnSelectedLabelChanged -= OnOnSelectedLabelChangedChangeMonth;

                if (m_IsMonthChangedIfCurrentLabelIsInOtherMonth)
                    OnSelectedLabelChanged += OnOnSelectedLabelChangedChangeMonth;
            }
        }

        public DateTime DateTime
        {
            get { return m_DateTime; }
            // Drops the time part and uncolours the old selection if it is on another day; then
            // either rebuilds the grid for a new month or selects the existing label with this
            // date, which raises the change events.
            set
            {
                var previous = m_DateTime;
                m_DateTime = new DateTime(value.Year, value.Month, value.Day);
                if (SelectedLabel != null && SelectedLabel.DateTime != DateTime)
                    RemoveSelectedLabelColor();
                // Example: with the flag set, moving from 31 Jan to 2 Mar rebuilds around March
                // and returns without selecting, unless IsDateTimeSet makes the rebuild select 2
                // Mar.
                if (IsMonthForSelectedDateTimeDisplayed)
                {
                    if (previous.Month != m_DateTime.Month || previous.Year != m_DateTime.Year)
                    {
                        InitializeDays();
                        return;
                    }
                }
                // Only LabelWithPosition controls are added to CalendarPanel, so the Cast holds,
                // and a date appears at most once in 42 consecutive cells; with no match, nothing
                // is selected.
                foreach (var c in CalendarPanel.Controls.Cast<LabelWithPosition>().Where(label => label.DateTime == m_DateTime))
                {
                    SelectedLabel = c;
                    return;
                }
            }
        }

        /// <summary>
        /// When true, assigning a DateTime in another month or year redraws the grid around it.
        /// </summary>
        public bool IsMonthForSelectedDateTimeDisplayed { get; set; }

        public DayOfWeek FirstDayOfWeek
        {
            get { return m_FirstDayOfWeek; }
            set
            {
                m_FirstDayOfWeek = value;
                InitializeHeaderDays();
                InitializeDays();
            }
        }

        public LabelWithPosition SelectedLabel
        {
            get { return m_SelectedLabel; }
            // The value must be non-null, because its BackColor is set directly; Focus makes later
            // arrow keys arrive at CalendarKeyDown.
            set
            {
                RemoveSelectedLabelColor();
                m_SelectedLabel = value;
                Focus();
                SelectedLabel.BackColor = CalendarUtils.SelectedLabelColor;
                m_DateTime = m_SelectedLabel.DateTime;

                if (OnDateTimeChanged != null)
                    OnDateTimeChanged(m_DateTime);

                if (OnSelectedLabelChanged != null)
                    OnSelectedLabelChanged(m_SelectedLabel);
            }
        }

        public DateTime FirstDayInShownMonth
        {
            get { return m_FirstDayInShownMonth; }
            // Only stores the value and raises the event; the grid is redrawn by whoever calls
            // DisplayCurrentMonth.
            set
            {
                m_FirstDayInShownMonth = value;
                if (OnFirstDayInShownMonthChanged != null)
                    OnFirstDayInShownMonthChanged(value);
            }
        }

        /// <summary>
        /// When true, each rebuild selects the current-month label that matches DateTime.
        /// </summary>
        public Boolean IsDateTimeSet { get; set; }

        #endregion

        #region INITIALIZE

        public Calendar()
        {
            // Enable double buffering to remove flicker
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            DoubleBuffered = true;

            // The panels must exist before DateTime is assigned, because its setter enumerates
            // CalendarPanel.Controls; the panel is still empty, so no label is selected yet.
            InitializeComponent();
            DateTime = DateTime.Today;
            // This setter already builds the header and the grid for today's month.
            FirstDayOfWeek = DayOfWeek.Sunday;
            IsMonthForSelectedDateTimeDisplayed = false;
            KeyDown += CalendarKeyDown;
            InitializeHeaderDays();
            InitializeDays();
            // Leaves month paging off and makes sure the paging handler is detached.
            IsMonthChangedIfCurrentLabelIsInOtherMonth = false;
        }

        /// <summary>
        /// Builds seven header labels starting at FirstDayOfWeek and wrapping from Saturday to
        /// Sunday; AbbreviatedDayNames is indexed with Sunday as 0, as DayOfWeek is, so a Monday
        /// start reads Mon through Sat, then Sun.
        /// </summary>
        public void InitializeHeaderDays()
        {
            DaysOfWeekPanel.Controls.Clear();

            var namesOfDays = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            var dayOfWeek = FirstDayOfWeek;
            for (int index = 0; index < NumberOfDaysInWeek; index++)
            {
                var label = new Label
                    {
                        Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                        TextAlign = ContentAlignment.TopRight,
                        Text = namesOfDays[(int) dayOfWeek],
                        Margin = Padding.Empty
                    };

                DaysOfWeekPanel.Controls.Add(label);
                dayOfWeek++;
                if (dayOfWeek > DayOfWeek.Saturday)
                    dayOfWeek = DayOfWeek.Sunday;
            }
        }

        /// <summary>
        /// Grey text marks days outside the shown month; callers set DateTime and TypeOfMonth after
        /// the label is placed.
        /// </summary>
        private LabelWithPosition GetLabelNotCurrentMonth(DateTime dateTime)
        {
            LabelWithPosition label = new LabelWithPosition
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    TextAlign = ContentAlignment.MiddleRight,
                    Text = dateTime.Day.ToString(),
                    Margin = Padding.Empty,
                    ForeColor = Color.Gray,
                    BackColor = Color.White,
                };

            AddStyleIfItsToday(label, dateTime);
            SetLabelEvents(label);

            return label;
        }

        /// <summary>
        /// Today's cell gets a border, whether it lies inside the shown month or in the grey days
        /// around it.
        /// </summary>
        private void AddStyleIfItsToday(LabelWithPosition label, DateTime dateTime)
        {
            if (dateTime == DateTime.Today)
                label.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The external callback runs before the selection changes, so it still sees the previous
        /// SelectedLabel and DateTime.
        /// </summary>
        private void LabelOnMouseClick(Object sender, EventArgs eventArgs)
        {
            if (OnMouseClickOnLabel != null)
                OnMouseClickOnLabel(sender);
            SelectedLabel = sender as LabelWithPosition;
        }

        /// <summary>
        /// The hover colour is skipped on the selected label so that its selection colour stays.
        /// </summary>
        public void LabelMouseEnter(Object sender, EventArgs e)
        {
            var lbl = sender as LabelWithPosition;
            if (lbl != SelectedLabel)
                lbl.BackColor = CalendarUtils.MouseHoverLabelColor;
        }

        public void LabelMouseLeave(Object sender, EventArgs e)
        {
            var lbl = sender as LabelWithPosition;
            if (lbl != SelectedLabel)
                lbl.BackColor = Color.White;
        }

        private LabelWithPosition GetLabelCurrentMonth(DateTime dateTime)
        {
            var label = new LabelWithPosition
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    TextAlign = ContentAlignment.MiddleRight,
                    Text = dateTime.Day.ToString(),
                    Margin = Padding.Empty,
                    BackColor = Color.White
                };

            AddStyleIfItsToday(label, dateTime);
            SetLabelEvents(label);

            return label;

        }

        private void SetLabelEvents(LabelWithPosition label)
        {
            label.MouseEnter += LabelMouseEnter;
            label.MouseLeave += LabelMouseLeave;
            label.MouseClick += LabelOnMouseClick;
            label.DoubleClick += LabelOnDoubleClick;
        }

        private void LabelOnDoubleClick(Object sender, EventArgs eventArgs)
        {
            if (OnMouseDoubleClickOnLabels != null)
                OnMouseDoubleClickOnLabels(sender);
        }

        /// <summary>
        /// Every dialog key is reported as unhandled, so arrow keys are not used to move focus
        /// between controls and are delivered as KeyDown to CalendarKeyDown.
        /// </summary>
        protected override Boolean ProcessDialogKey(Keys keyData)
        {
            return false;
        }

        private void CalendarKeyDown(Object sender, KeyEventArgs keyEventArgs)
        {
            if (SelectedLabel == null)
                return;

            switch (keyEventArgs.KeyCode)
            {
                case Keys.Down:
                    DownArrowKeyDown();
                    break;
                case Keys.Up:
                    UpArrowKeyDown();
                    break;
                case Keys.Left:
                    LeftArrowKeyDown();
                    break;
                case Keys.Right:
                    RightArrowKeyDown();
                    break;
            }
        }

        /// <summary>
        /// Up and down stop at the top and bottom rows; left and right wrap to the end of the
        /// previous row or the start of the next row. Landing on a grey cell can page the month
        /// through the selection event.
        /// </summary>
        private void DownArrowKeyDown()
        {
            if (SelectedLabel.RowIndex < NumberOfCalendarRows - 1)
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex + 1, SelectedLabel.ColumnIndex];
        }

        private void UpArrowKeyDown()
        {
            if (SelectedLabel.RowIndex > 0)
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex - 1, SelectedLabel.ColumnIndex];
        }

        private void LeftArrowKeyDown()
        {
            if (SelectedLabel.ColumnIndex > 0)
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex, SelectedLabel.ColumnIndex - 1];
            else if (SelectedLabel.RowIndex > 0)
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex - 1, NumberOfDaysInWeek - 1];
        }

        private void RightArrowKeyDown()
        {
            if (SelectedLabel.ColumnIndex < NumberOfDaysInWeek - 1)
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex, SelectedLabel.ColumnIndex + 1];
            else if (SelectedLabel.RowIndex < NumberOfCalendarRows - 1)
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex + 1, 0];
        }

        #endregion

        #region CALENDAR METHODS

        /// <summary>
        /// Example: for DateTime 17 Mar, AddDays(1 - 17) gives 1 Mar as the first day shown.
        /// </summary>
        public void InitializeDays()
        {
            var firstDayInMonth = DateTime;
            FirstDayInShownMonth = firstDayInMonth.AddDays(1 - DateTime.Day);

            DisplayCurrentMonth();
        }

        /// <summary>
        /// Rebuilds the whole grid: leading days from the previous month, the shown month, then
        /// trailing days up to 42 cells.
        /// </summary>
        public void DisplayCurrentMonth()
        {
            // The controls are copied before Clear, because Clear only removes them; disposing the
            // copies frees the old labels.
            var oldLabels = CalendarPanel.Controls.Cast<Control>().ToArray();
            CalendarPanel.Controls.Clear();
            foreach (var oldLabel in oldLabels)
                oldLabel.Dispose();
            int columnIndex = 0, rowIndex = 0;

            var daysIntroduced = 0;

            var firstDayOfWeek = FirstDayInShownMonth;
            // The number of leading days is the weekday of the 1st minus FirstDayOfWeek, modulo 7.
            // Example: the 1st on Wednesday (3) with a Monday (1) start gives 2; the 1st on Sunday
            // (0) with a Monday start gives -1 + 7 = 6; the 1st on the start day gives 0.
            var daysInPreviousMonth = (firstDayOfWeek.DayOfWeek - FirstDayOfWeek);

            if (daysInPreviousMonth < 0)
                daysInPreviousMonth += NumberOfDaysInWeek;

            daysIntroduced += daysInPreviousMonth;

            AddDaysInPreviousMonth(firstDayOfWeek, daysInPreviousMonth, ref columnIndex, ref rowIndex);

            // By ref so that afterwards the date is the 1st of the next month and the column, row
            // and count continue from where the shown month ended.
            AddDaysInCurrentMonth(ref firstDayOfWeek, ref columnIndex, ref rowIndex, ref daysIntroduced);

            AddDaysInNextMonth(daysIntroduced, firstDayOfWeek, columnIndex, rowIndex);
        }

        /// <summary>
        /// Example: 2 leading days plus 31 days is 33 cells, so 9 trailing labels follow.
        /// </summary>
        private void AddDaysInNextMonth(int daysIntroducted, DateTime firstDayOfWeek, int columnIndex, int rowIndex)
        {
            for (int index = daysIntroducted; index < 42; index++)
            {
                var label = GetLabelNotCurrentMonth(firstDayOfWeek);
                
                CalendarPanel.Controls.Add(label);
                AddLabeInMatrix(ref columnIndex, ref rowIndex, label);

                label.DateTime = firstDayOfWeek;
                label.TypeOfMonth = TypeOfMonth.Next;

                firstDayOfWeek = firstDayOfWeek.AddDays(1);
            }
        }

        /// <summary>
        /// Wraps to a new row before placing when the column has reached 7, so the matrix follows
        /// the same left-to-right, top-to-bottom order in which labels are added to CalendarPanel.
        /// </summary>
        private void AddLabeInMatrix(ref int columnIndex, ref int rowIndex, LabelWithPosition label)
        {
            if (columnIndex >= NumberOfDaysInWeek)
            {
                rowIndex++;
                columnIndex = 0;
            }
            m_LabelDays[rowIndex, columnIndex] = label;
            label.RowIndex = rowIndex;
            label.ColumnIndex = columnIndex;
            columnIndex++;
        }

        /// <summary>
        /// Adds labels until the month number changes, counting each one; the ref date ends on the
        /// next month's 1st.
        /// </summary>
        void AddDaysInCurrentMonth(ref DateTime firstDayOfWeek, ref int columnIndex, ref int rowIndex, ref int daysIntroducted)
        {
            var currentMonth = firstDayOfWeek.Month;

            while (firstDayOfWeek.Month == currentMonth)
            {
                var label = GetLabelCurrentMonth(firstDayOfWeek);
                
                CalendarPanel.Controls.Add(label);
                AddLabeInMatrix(ref columnIndex, ref rowIndex, label);

                label.DateTime = firstDayOfWeek;
                label.TypeOfMonth = TypeOfMonth.Current;

                // Selecting here raises OnDateTimeChanged and OnSelectedLabelChanged in the middle
                // of a rebuild.
                if (IsDateTimeSet && DateTime == firstDayOfWeek)
                    SelectedLabel = label;

                firstDayOfWeek = firstDayOfWeek.AddDays(1);
                daysIntroducted++;
            }
        }

        /// <summary>
        /// It adds the days that are part of the previous month, which are shown to complete the first row. 
        /// </summary>
        void AddDaysInPreviousMonth(DateTime firstDayOfWeek, int differenceDays, ref int columnIndex, ref int rowIndex)
        {
            // Example: with 2 leading days and the 1st on 1 May, the labels are 29 and 30 April.
            var dateTime = firstDayOfWeek.AddDays(-differenceDays);
            for (int index = 0; index < differenceDays; index++)
            {
                LabelWithPosition label = GetLabelNotCurrentMonth(dateTime);

                CalendarPanel.Controls.Add(label);
                AddLabeInMatrix(ref columnIndex, ref rowIndex, label);

                label.DateTime = dateTime;
                label.TypeOfMonth = TypeOfMonth.Previous;

                dateTime = dateTime.AddDays(1);
            }
        }

        #endregion

        #region NEXT & PREVIOUS MONTH

        /// <summary>
        /// Adding 40 days to a 1st always lands in the following month, and the next line snaps it
        /// back to day 1. The event fires for both assignments, first with the intermediate date.
        /// The panel is hidden while the labels are rebuilt.
        /// </summary>
        public void NextMonth()
        {
            CalendarPanel.Visible = false;

            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(40);
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(1 - FirstDayInShownMonth.Day);

            DisplayCurrentMonth();

            CalendarPanel.Visible = true;
        }

        public void PreviousMonth()
        {
            CalendarPanel.Visible = false;
            // Going back 10 days from a 1st lands in the previous month, for example 1 Mar becomes
            // 19 or 20 Feb, and the next line snaps it to day 1.
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(-10);
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(1 - FirstDayInShownMonth.Day);

            DisplayCurrentMonth();

            CalendarPanel.Visible = true;
        }

        #endregion

        #region MAIN COMPONENETS

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel CalendarPanel;

        private TableLayoutPanel DaysOfWeekPanel;
        private Panel DelimiterPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region COMPONENTS INIT

        /// <summary>
        /// Builds a 1-by-7 header table, a 1-pixel highlight-coloured line and a 6-by-7 day table;
        /// giving every row and column the same percent splits the space equally.
        /// </summary>
        private void InitializeComponent()
        {
            CalendarPanel = new TableLayoutPanel();
            DaysOfWeekPanel = new TableLayoutPanel();
            DelimiterPanel = new Panel();
            SuspendLayout();
            // -----
            // CalendarPanel
            // -----
            CalendarPanel.BackColor = Color.White;
            CalendarPanel.ColumnCount = 7;
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.Location = new Point(3, 20);
            CalendarPanel.Name = "CalendarPanel";
            CalendarPanel.RowCount = 6;
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.Size = new Size(224, 130);
            CalendarPanel.TabIndex = 0;
            // -----
            // DaysOfWeekPanel
            // -----
            DaysOfWeekPanel.BackColor = Color.White;
            DaysOfWeekPanel.ColumnCount = 7;
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.Location = new Point(3, 2);
            DaysOfWeekPanel.Name = "DaysOfWeekPanel";
            DaysOfWeekPanel.RowCount = 1;
            DaysOfWeekPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            DaysOfWeekPanel.Size = new Size(224, 15);
            DaysOfWeekPanel.TabIndex = 1;
            // -----
            // DelimiterPanel
            // -----
            DelimiterPanel.BackColor = SystemColors.Highlight;
            DelimiterPanel.Location = new Point(3, 18);
            DelimiterPanel.Name = "DelimiterPanel";
            DelimiterPanel.Size = new Size(224, 1);
            DelimiterPanel.TabIndex = 2;
            // -----
            // Calendar
            // -----
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.White;
            Controls.Add(DelimiterPanel);
            Controls.Add(DaysOfWeekPanel);
            Controls.Add(CalendarPanel);
            Name = "Calendar";
            Size = new Size(230, 153);
            ResumeLayout(false);

        }

        #endregion
    }
}
