/*
 * Shows a text box with a drop button that opens a calendar pop-up for picking a date, with an
 * optional time editor. The pop-up holds the header, calendar, time editor and footer, and sits in
 * a panel that a ToolStripDropDown hosts. Opening the pop-up parses the text box into the calendar
 * and time editor. Each pick in the pop-up builds m_DateTime from the calendar's date and the
 * editor's hours and minutes, then writes it back to the text box using Format. A mouse-down on
 * the drop button decides whether the Click that follows may open the pop-up, and every text
 * change is raised as DatePickerTextChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Velvario.Print.DatePicker.Calendar;
using Velvario.Print.DatePicker.TimeEditor;

namespace Velvario.Print.DatePicker
{
    public class DatePicker : UserControl
    {
        #region Variables + Constructor

        #region Variables

        /// <summary>
        /// Width reserved for the drop button at the right edge; the button itself is drawn 15 wide
        /// inside this strip, leaving one pixel to its right.
        /// </summary>
        private const int WidthButton = 16;
        private const int TopMarginButton = 1;
        private const int RightMarginButton = 1;
        private const int BottomMarginButton = 1;
        private static readonly Point LocationTextBox = new Point(0, 0);

        private readonly Calendar.Calendar m_Calendar;
        private readonly TimeEditor.TimeEditor m_TimeEditor;
        private DatePickerPopUp m_DatePickerPopUp;

        private DateTime m_DateTime;
        /// <summary>
        /// Time the drop-down last closed, compared against by DropButtonOnMouseDown; it starts at
        /// today's midnight so the first press never falls inside the 10 ms window.
        /// </summary>
        private DateTime m_DateTimeToolStripClosed;
        private bool m_IsDateTimeSet;
        /// <summary>
        /// Gate for ShowToolStrip, rewritten by every mouse-down on the drop button; it is false by
        /// default, so a programmatic ShowToolStrip needs it set to true first.
        /// </summary>
        public bool ToShowToolStrip = false;
        private bool m_IsTimeEditorAllowed;

        private System.ComponentModel.IContainer components;
        protected NoSelectableButton dropButton;
        protected DoubleBufferedPanel panel;
        protected TextBox textBox;
        /// <summary>
        /// AutoClose lets a click outside close the drop-down, which raises Closed and stamps
        /// m_DateTimeToolStripClosed.
        /// </summary>
        protected readonly ToolStripDropDown ToolStrip = new System.Windows.Forms.ToolStripDropDown
            { CanOverflow = true, AutoClose = true, DropShadowEnabled = false };

        #endregion

        #region Constructor

        public DatePicker()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;

            // Order matters: InitializeComponent creates the panel, InitializePanel puts the
            // pop-up into it and sizes it, and InitializeToolStrip copies that size into its host;
            // the pop-up fields read below exist only after these calls.
            InitializeComponent();
            InitializePanel();
            InitializeToolStrip();

            // Runs before m_Calendar is assigned, so the setter only clears the text here, and the
            // flag is copied to the calendar a few steps below.
            IsDateTimeSet = true;
            CloseToolStripOnClick = true;
            m_DateTimeToolStripClosed = DateTime.Today;
            m_Calendar = m_DatePickerPopUp.calendar;
            m_TimeEditor = m_DatePickerPopUp.timeEditor;
            m_Calendar.IsMonthChangedIfCurrentLabelIsInOtherMonth = true;
            m_Calendar.IsDateTimeSet = IsDateTimeSet;
            // A date chosen in the calendar is joined with the time editor's hours and minutes;
            // the pop-up closes only when CloseToolStripOnClick is true.
            m_Calendar.OnDateTimeChanged += sender =>
            {
                RefreshDateTimeFromControls();
                if (this.CloseToolStripOnClick)
                {
                    this.ToolStrip.Close();
                }
            };

            m_TimeEditor.OnTimeChanged += sender => RefreshDateTimeFromControls();
            m_Calendar.KeyDown += DatePicker_KeyDown;
            m_DatePickerPopUp.datePickerFooter.KeyDown += DatePicker_KeyDown;
            m_DatePickerPopUp.datePickerHeader.KeyDown += DatePicker_KeyDown;
            m_DatePickerPopUp.datePickerHeader.buttonLeftArrow.Click += ButtonLeftArrow_Click;
            m_DatePickerPopUp.datePickerHeader.buttonRightArrow.Click += ButtonRightArrow_Click;
            m_Calendar.OnMouseDoubleClickOnLabels += sender => ToolStrip.Close();
            // Clicks on a day label carry the label as sender, and any other sender is ignored;
            // the label's date becomes the calendar's date before the value is rebuilt and the
            // pop-up closes.
            m_Calendar.OnMouseClickOnLabel += sender =>
            {
                LabelWithPosition labelWithPosition = sender as LabelWithPosition;

                if (labelWithPosition == null)
                {
                    return;
                }
                m_Calendar.DateTime = labelWithPosition.DateTime;
                RefreshDateTimeFromControls();
                ToolStrip.Close();
            };

            // Static, so each new picker replaces the font that every picker gives its drop button
            // when its font next changes.
            DropButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            m_DatePickerPopUp.datePickerFooter.buttonTime.Click += (sender, args) => ToggleTimeEditor();
            // Today replaces only the date part: RefreshDateTimeFromControls still takes hours and
            // minutes from the time editor, so the time of day is kept.
            m_DatePickerPopUp.datePickerFooter.buttonToday.Click += (sender, args) =>
            {
                m_Calendar.DateTime = DateTime.Today;
                RefreshDateTimeFromControls();
                ToolStrip.Close();
            };
            m_TimeEditor.OnEnterKeyPressed += timeEditor_EnterKeyPressed;
            // Writes the first month label and hooks it to later month changes, so it needs
            // m_Calendar assigned.
            SetLabelMonthAndYear();
        }

        #endregion

        #endregion

        #region Public Properties

        public bool CloseToolStripOnClick { get; set; }

        public bool IsMonthChangedIfCurrentLabelIsInOtherMonth
        {
            get
            {
                return m_Calendar.IsMonthChangedIfCurrentLabelIsInOtherMonth;
            }
            set
            {
                m_Calendar.IsMonthChangedIfCurrentLabelIsInOtherMonth = value;
            }
        }

        public bool IsMonthForSelectedDateTimeDisplayed
        {
            get
            {
                return m_Calendar.IsMonthForSelectedDateTimeDisplayed;
            }
            set
            {
                m_Calendar.IsMonthForSelectedDateTimeDisplayed = value;
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get
            {
                return this.textBox.Text;
            }
            set
            {
                textBox.Text = value;
            }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get
            {
                return m_Calendar.FirstDayOfWeek;
            }
            set
            {
                m_Calendar.FirstDayOfWeek = value;
            }
        }

        public string Format { get; set; }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }

        /// <summary>
        /// Setting pushes the value to the text box and also to the calendar and time editor; a
        /// null Format gives the general format of DateTime.ToString.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return this.m_DateTime;
            }
            set
            {
                m_DateTime = value;
                this.textBox.Text = m_DateTime.ToString(Format);
                SetDateTimeForViews(value);
            }
        }

        public static Font DropButtonFont { get; set; }

        public bool IsTimeEditorAllowed
        {
            get
            {
                return m_IsTimeEditorAllowed;
            }
            set
            {
                m_IsTimeEditorAllowed = value;
                // False hides the footer's Time button and moves Today toward the middle; until
                // this is true, ToggleTimeEditor does nothing.
                m_DatePickerPopUp.datePickerFooter.SetButtons(value);
            }
        }

        public void ToggleTimeEditor()
        {
            if (!IsTimeEditorAllowed)
            {
                return;
            }
            m_DatePickerPopUp.ToggleTimeEditor();
            // The panel takes the pop-up's new height so the added or removed time editor area is
            // shown.
            panel.Size = m_DatePickerPopUp.Size;
        }

        /// <summary>
        /// Setting clears the text box whichever value is given, and forwards the flag to the
        /// calendar once the calendar exists.
        /// </summary>
        public bool IsDateTimeSet
        {
            get
            {
                return m_IsDateTimeSet;
            }
            set
            {
                m_IsDateTimeSet = value;
                this.textBox.Text = "";
                if (m_Calendar != null)
                {
                    m_Calendar.IsDateTimeSet = value;
                }
            }
        }

        public int SelectionStart
        {
            get
            {
                return this.textBox.SelectionStart;
            }
            set
            {
                this.textBox.SelectionStart = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                return this.textBox.SelectionLength;
            }
            set
            {
                this.textBox.SelectionLength = value;
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Raised with this picker as sender on every change of the text box text, whether typed by
        /// the user or written by the picker itself.
        /// </summary>
        public event ChangedEventHandler DatePickerTextChanged;

        #endregion

        #region Private Methods

        /// <summary>
        /// Enter in the time editor confirms the pick by closing the pop-up; the value was already
        /// rebuilt on each time change.
        /// </summary>
        private void timeEditor_EnterKeyPressed()
        {
            if (ToolStrip.Visible)
            {
                ToolStrip.Close();
            }
        }

        private void DatePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ToolStrip.Visible)
            {
                ToolStrip.Close();
            }
        }

        /// <summary>
        /// Does nothing while the pop-up is closed. It writes the field, not the DateTime property,
        /// so the views are not pushed back. Seconds and milliseconds carry over from the old
        /// value: with m_DateTime at 10:15:42, calendar day 9 and editor 14:05, the result is day 9
        /// at 14:05:42.
        /// </summary>
        private void RefreshDateTimeFromControls()
        {
            if (ToolStrip.Visible)
            {
                m_DateTime = new DateTime(
                            m_Calendar.DateTime.Year,
                            m_Calendar.DateTime.Month,
                            m_Calendar.DateTime.Day,
                            m_TimeEditor.Hours24,
                            m_TimeEditor.Minutes,
                            m_DateTime.Second,
                            m_DateTime.Millisecond);
                this.textBox.Text = m_DateTime.ToString(Format);
            }
        }

        /// <summary>
        /// The calendar receives the whole value; the time editor receives only the hour, on a
        /// 24-hour clock, and the minute.
        /// </summary>
        private void SetDateTimeForViews(DateTime value)
        {
            m_Calendar.DateTime = value;
            m_TimeEditor.Hours24 = value.Hour;
            m_TimeEditor.Minutes = value.Minute;
        }

        /// <summary>
        /// Month names come from the current culture, read once here and reused by the handler; the
        /// calendar's 1-based month indexes the 0-based array, so month 3 picks monthNames[2],
        /// followed by ", " and the year.
        /// </summary>
        private void SetLabelMonthAndYear()
        {
            string[] monthNames = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            m_DatePickerPopUp.datePickerHeader.labelMonthAndYear.Text =
                monthNames[m_Calendar.FirstDayInShownMonth.Month - 1] + ", " +
                m_Calendar.FirstDayInShownMonth.Year;
            m_Calendar.OnFirstDayInShownMonthChanged += sender =>
                m_DatePickerPopUp.datePickerHeader.labelMonthAndYear.Text =
                    monthNames[m_Calendar.FirstDayInShownMonth.Month - 1] + ", " +
                    m_Calendar.FirstDayInShownMonth.Year;
        }

        private void ButtonRightArrow_Click(object sender, EventArgs e)
        {
            m_Calendar.NextMonth();
        }

        private void ButtonLeftArrow_Click(object sender, EventArgs e)
        {
            m_Calendar.PreviousMonth();
        }

        /// <summary>
        /// The pop-up starts at its collapsed 242 by 206 size, and the panel matches it so
        /// InitializeToolStrip can copy that size.
        /// </summary>
        private void InitializePanel()
        {
            m_DatePickerPopUp = new DatePickerPopUp { Size = new Size(242, 206) };
            this.panel.Controls.Add(m_DatePickerPopUp);
            this.panel.Size = m_DatePickerPopUp.Size;
        }

        protected void InitializeToolStrip()
        {
            // Clearing first leaves the host as the only item; the host and the drop-down take the
            // panel's current size, so this must run after InitializePanel.
            this.ToolStrip.Items.Clear();
            this.panel.AutoScroll = false;
            this.panel.AutoSize = false;
            var toolStripControlHost = new ToolStripControlHost(this.panel)
            {
                Margin = Padding.Empty,
                Padding = Padding.Empty,
                AutoSize = false,
                Size = this.panel.Size
            };
            this.ToolStrip.Size = this.panel.Size;
            this.ToolStrip.Items.Add(toolStripControlHost);
            this.ToolStrip.Closed += (sender, args) => { m_DateTimeToolStripClosed = DateTime.Now; };
            this.ToolStrip.VisibleChanged += OnToolStripOnVisibleChanged;
        }

        /// <summary>
        /// On opening, the calendar and time editor are loaded from whatever the text box holds;
        /// text that does not parse leaves them at their last values.
        /// </summary>
        private void OnToolStripOnVisibleChanged(object sender, EventArgs args)
        {
            if (ToolStrip.Visible)
            {
                // Mono's ToolStripControlHost leaves the hosted panel hidden, as it was made.
                panel.Visible = true;
                m_DatePickerPopUp.Focus();
                DateTime newDate;
                if (ParseDate(textBox.Text, out newDate))
                {
                    m_Calendar.IsDateTimeSet = true;
                    SetDateTimeForViews(newDate);
                }
            }
        }
        
        #endregion

        #region Overridden to support resizing

        /// <summary>
        /// Every resize lays out the text box and drop button again to fill the control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            SetNewSize(Size);
        }

        protected override void OnFontChanged(EventArgs eventArgs)
        {
            // The text box follows the control's font, while the drop button gets the shared
            // DropButtonFont instead.
            textBox.Font = Font;
            dropButton.Font = DropButtonFont;
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            this.textBox.ForeColor = this.ForeColor;
        }

        private void SetNewSize(Size size)
        {
            // Example: a 120 by 20 control gives a 104 by 20 text box at the origin and a 15 by 18
            // button at (104, 1), leaving one pixel at the top, bottom and right.
            int widthForTextBox = size.Width - WidthButton;
            SetSizeForDropButton(size, widthForTextBox);
            SetSizeForTextBox(size, widthForTextBox);
        }

        private void SetSizeForTextBox(Size size, int widthForTextBox)
        {
            textBox.Location = LocationTextBox;
            textBox.Size = new Size(widthForTextBox, size.Height);
        }

        private void SetSizeForDropButton(Size size, int widthForTextBox)
        {
            dropButton.Location = new Point(widthForTextBox, TopMarginButton);
            dropButton.Size = new Size(15, size.Height - TopMarginButton - BottomMarginButton);
        }

        #endregion

        #region ToolStrip Logic

        private void dropButton_Click(object sender, EventArgs e)
        {
            ShowToolStrip();
        }

        /// <summary>
        /// Places the pop-up below the control, with its right edge on the control's right edge.
        /// With a 120-wide control and the 242-wide panel, x moves left by 122. y moves down by the
        /// button height plus its two margins, which after SetNewSize equals the control height.
        /// </summary>
        public void ShowToolStrip()
        {
            if (!ToShowToolStrip)
            {
                return;
            }

            var p = PointToScreen(this.textBox.Location);
            p.X = p.X - (this.panel.Size.Width - this.Size.Width);
            p.Offset(0, (dropButton.Height - LocationTextBox.Y) + TopMarginButton + BottomMarginButton);
            ToolStrip.Show(p);
        }

        /// <summary>
        /// A mouse-down comes before its Click. If the drop-down closed less than 10 ms ago, this
        /// press is treated as the one whose outside click auto-closed it, so the Click that
        /// follows does not reopen it and the button works as a toggle.
        /// </summary>
        private void DropButtonOnMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            if (((DateTime.Now - m_DateTimeToolStripClosed).TotalMilliseconds < 10))
            {
                ToShowToolStrip = false;
            }
            else
            {
                ToShowToolStrip = true;
            }
        }

        #endregion

        #region LostFocus Logic

        /// <summary>
        /// First tries Format exactly with the invariant culture. Any exception there, including a
        /// mismatch or a null Format or text, falls back to a culture-aware TryParse. On failure
        /// the result is false and newDate holds DateTime.MinValue.
        /// </summary>
        private bool ParseDate(string text, out DateTime newDate)
        {
            bool success = false;
            try
            {
                newDate = DateTime.ParseExact(text, Format, CultureInfo.InvariantCulture);
                success = true;
            }
            catch
            {
                success = DateTime.TryParse(text, out newDate);
            }
            return success;
        }

        #endregion

        #region Boilerplate Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The pop-up is no child of this control; left to its finalizer, Mono's disposal of
            // its drawing buffer fails once the display is gone.
            if (disposing)
            {
                ToolStrip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup of the three child controls; SetNewSize replaces the text box and
        /// button positions and sizes on each resize, and the panel stays hidden until the
        /// drop-down opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.dropButton = new NoSelectableButton();
            this.textBox = new TextBox();
            this.panel = new DoubleBufferedPanel();
            this.SuspendLayout();
            // 
            // dropButton
            // 
            this.dropButton.Location = new System.Drawing.Point(96, -2);
            this.dropButton.Name = "dropButton";
            this.dropButton.Size = new System.Drawing.Size(75, 23);
            this.dropButton.TabIndex = 2;
            this.dropButton.Click += new System.EventHandler(this.dropButton_Click);
            this.dropButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DropButtonOnMouseDown);
            this.dropButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dropButton.Image = Velvario.Resources.down_arrow;
            this.dropButton.BackColor = UtilsColor.BackGround;
            this.dropButton.FlatStyle = FlatStyle.Flat;
            this.dropButton.FlatAppearance.MouseOverBackColor = UtilsColor.BackGround;
            this.dropButton.FlatAppearance.MouseDownBackColor = UtilsColor.BackGround;
            this.dropButton.FlatAppearance.BorderColor = UtilsColor.BorderColor;
            this.dropButton.FlatAppearance.BorderSize = 1;
            this.dropButton.UseVisualStyleBackColor = true;
            this.dropButton.Font = DropButtonFont;
            this.dropButton.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // textBox
            // 
            this.textBox.BackColor = System.Drawing.Color.White;
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.textBox.ForeColor = System.Drawing.Color.Black;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new Size(100, 14);
            this.textBox.TabIndex = 1;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);

            this.textBox.Tag = this;
            // 
            // panel
            // 
            this.panel.ForeColor = System.Drawing.Color.Black;
            this.panel.Location = new System.Drawing.Point(3, 27);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(100, 100);
            this.panel.TabIndex = 0;
            this.panel.Text = "panel";
            this.panel.Visible = false;

            //
            // DatePicker
            // 
            this.AutoScaleMode = AutoScaleMode.None;

            this.Controls.Add(this.panel);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.dropButton);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Name = "ComboBoxWithListBox";
            this.ResumeLayout(false);
        }

        #endregion

        #region OnDatePickerTextChanged
        private void textBox_TextChanged(object _sender, EventArgs e)
        {
            OnDatePickerTextChanged();
        }

        protected virtual void OnDatePickerTextChanged()
        {
            // The delegate is copied to a local before the null check, so a handler removed in
            // between cannot cause a call on null.
            ChangedEventHandler datePickerTexChanged = DatePickerTextChanged;
            if (datePickerTexChanged != null)
            {
                datePickerTexChanged(this);
            }
        }
        #endregion
    }
}
