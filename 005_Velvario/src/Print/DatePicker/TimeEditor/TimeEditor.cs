/*
 * A 12-hour time picker made of an hours spinner, a minutes spinner and an AM/PM switch, exposing
 * the time as Hours24 and Minutes. The constructor limits the spinners to 1–12 and 0–59 through
 * their validators and wrap bounds before subscribing to their events, so the initial assignments
 * raise nothing outward. Spinner changes update the m_Hours12 and m_Minutes cache and raise
 * OnTimeChanged, and stepping between 11 and 12 also flips the switch. Enter in either spinner is
 * forwarded as OnEnterKeyPressed.
 */
using System;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker.TimeEditor
{
    public class TimeEditor : UserControl
    {
        /// <summary>
        /// Exclusive bound of the hours validator, so accepted hours are 1 through 12.
        /// </summary>
        private const int MaximumNumberOfHours = 13;

        /// <summary>
        /// Exclusive bound, so accepted minutes are 0 through 59.
        /// </summary>
        private const int MaximumNumberOfMinutes = 60;


        private const int MinimumNumberOfHours = 0;

        private const int MinimumNumberOfMinutes = 0;

        private const int MaximumHourInAmPmTime = 12;
        private const int MinimumHourInAmPmTime = 1;

        /// <summary>
        /// Hour as shown on the spinner, 1 to 12; Hours24 derives the 24-hour value from it and the
        /// switch.
        /// </summary>
        private int m_Hours12;
        private int m_Minutes;

        public TimeEditor()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);
            DoubleBuffered = true;
            InitializeComponent();
            // Validators are set before the first Value assignment so that assignment is checked;
            // the MinValue and MaxValue lines replace the designer's full-int bounds and decide
            // where stepping wraps.
            hoursNumericUpAndDown.Validator = value => value > MinimumNumberOfHours && value < MaximumNumberOfHours;
            hoursNumericUpAndDown.Value = MinimumHourInAmPmTime;
            minutesNumericUpAndDown.Validator = value => value >= MinimumNumberOfMinutes && value < MaximumNumberOfMinutes;
            hoursNumericUpAndDown.MinValue = MinimumHourInAmPmTime;
            hoursNumericUpAndDown.MaxValue = MaximumHourInAmPmTime;
            minutesNumericUpAndDown.MinValue = MinimumNumberOfMinutes;
            minutesNumericUpAndDown.MaxValue = 59;
            minutesNumericUpAndDown.Value = MinimumNumberOfMinutes;
            // The crossing handler is subscribed before hoursNumericUpAndDown_OnValueChanged so it
            // still sees the previous hour in m_Hours12; swapping these two lines would stop the
            // AM/PM flip.
            hoursNumericUpAndDown.OnValueChangedByClick += hoursNumericUpAndDown_OnValueChangedByClick;
            hoursNumericUpAndDown.OnValueChangedByClick += hoursNumericUpAndDown_OnValueChanged;
            hoursNumericUpAndDown.OnValueChangedByKeyboardInput += hoursNumericUpAndDown_OnValueChanged;
            minutesNumericUpAndDown.OnValueChangedByClick += minutesNumericUpAndDown_OnValueChanged;
            minutesNumericUpAndDown.OnValueChangedByKeyboardInput += minutesNumericUpAndDown_OnValueChanged;
            switchButtonAm.ValueChanged += switchButtonAm_ValueChanged;

            hoursNumericUpAndDown.OnEnterKeyPressed += control_EnterKeyPressed;
            minutesNumericUpAndDown.OnEnterKeyPressed += control_EnterKeyPressed;
        }

        private void control_EnterKeyPressed()
        {
            if (OnEnterKeyPressed != null)
            {
                OnEnterKeyPressed();
            }
        }


        /// <summary>
        /// Passes 0 when the switch shows AM, its OnText, and 1 when it shows PM, not the hour
        /// itself.
        /// </summary>
        private void switchButtonAm_ValueChanged(object sender, EventArgs e)
        {
            if (OnTimeChanged != null)
            {
                OnTimeChanged(switchButtonAm.Value ? MinimumNumberOfHours : MinimumHourInAmPmTime);
            }
        }

        public event ChangeEventHandler OnTimeChanged;
        public event KeyDownHandler OnEnterKeyPressed;

        /// <summary>
        /// 12 AM gives 0, 1–11 PM give 13–23, and every other case returns the shown hour, e.g. 3
        /// PM gives 15 and 12 PM gives 12.
        /// </summary>
        public int Hours24
        {
            get
            {
                if (m_Hours12 == MaximumHourInAmPmTime && switchButtonAm.Value)
                {
                    return m_Hours12 - MaximumHourInAmPmTime;
                }
                if (m_Hours12 >= MinimumHourInAmPmTime && m_Hours12 < MaximumHourInAmPmTime && !switchButtonAm.Value)
                {
                    return m_Hours12 + MaximumHourInAmPmTime;
                }
                return m_Hours12;
            }
            // 0 becomes 12 AM, 1–11 stay AM, 12 becomes 12 PM and larger values drop by 12 as PM,
            // e.g. 15 becomes 3 PM. m_Hours12 is written before the spinner so the crossing
            // handler sees no 11/12 step and leaves the switch to this setter.
            set
            {
                if (value < MaximumHourInAmPmTime && value != MinimumNumberOfHours)
                {
                    m_Hours12 = value;
                    hoursNumericUpAndDown.Value = value;
                    switchButtonAm.Value = true;
                }
                else if (value == MaximumHourInAmPmTime)
                {
                    m_Hours12 = value;
                    hoursNumericUpAndDown.Value = value;
                    switchButtonAm.Value = false;
                }
                else if (value == MinimumNumberOfHours)
                {
                    m_Hours12 = MaximumHourInAmPmTime;
                    hoursNumericUpAndDown.Value = MaximumHourInAmPmTime;
                    switchButtonAm.Value = true;
                }
                else
                {
                    m_Hours12 = value - MaximumHourInAmPmTime;
                    hoursNumericUpAndDown.Value = value - MaximumHourInAmPmTime;
                    switchButtonAm.Value = false;
                }
            }
        }


        public int Minutes
        {
            get { return m_Minutes; }
            // The spinner raises its click event with its stored value, which
            // minutesNumericUpAndDown_OnValueChanged copies back into m_Minutes; a value the
            // validator rejects, such as 75, therefore leaves the previous minute in place.
            set
            {
                m_Minutes = value;
                minutesNumericUpAndDown.Value = value;
            }
        }

        /// <summary>
        /// The spinner's value arrives boxed in the sender parameter; the outward event carries the
        /// minute.
        /// </summary>
        private void minutesNumericUpAndDown_OnValueChanged(object sender)
        {
            m_Minutes = (int)sender;
            if (OnTimeChanged != null)
            {
                OnTimeChanged(Minutes);
            }
        }

        private void hoursNumericUpAndDown_OnValueChanged(object sender)
        {
            m_Hours12 = (int)sender;
            if (OnTimeChanged != null)
            {
                OnTimeChanged(Hours24);
            }
        }

        /// <summary>
        /// Compares the new hour with the old one before m_Hours12 is updated: stepping 11 to 12 or
        /// 12 to 11 flips AM/PM, e.g. 11 AM up to 12 PM, while wrapping 12 to 1 leaves it. Typed
        /// hours raise only the keyboard event and never reach this check.
        /// </summary>
        private void hoursNumericUpAndDown_OnValueChangedByClick(object sender)
        {
            int val = (int)sender;
            if ((val == MaximumHourInAmPmTime && m_Hours12 == MaximumHourInAmPmTime - 1) || (val == MaximumHourInAmPmTime - 1 && m_Hours12 == MaximumHourInAmPmTime))
            {
                switchButtonAm.Value = !switchButtonAm.Value;
            }
        }


        #region Designer Methods

        #region Override

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Override

        /// <summary>
        /// Places hours, a colon label, minutes and the switch side by side; the bounds and null
        /// validators set here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            switchButtonAm = new DevComponents.DotNetBar.Controls.SwitchButton();
            label = new Label();
            minutesNumericUpAndDown = new NumericUpAndDown();
            hoursNumericUpAndDown = new NumericUpAndDown();
            SuspendLayout();
            // 
            // switchButtonAm
            // 
            switchButtonAm.AnimationEnabled = false;
            switchButtonAm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            switchButtonAm.Cursor = Cursors.Hand;
            switchButtonAm.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            switchButtonAm.Location = new System.Drawing.Point(102, 18);
            switchButtonAm.Name = "switchButtonAm";
            switchButtonAm.OffBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            switchButtonAm.OffText = "PM";
            switchButtonAm.OffTextColor = System.Drawing.Color.White;
            switchButtonAm.OnBackColor = System.Drawing.Color.WhiteSmoke;
            switchButtonAm.OnText = "AM";
            switchButtonAm.OnTextColor = System.Drawing.Color.DarkSlateGray;
            switchButtonAm.Size = new System.Drawing.Size(62, 22);
            switchButtonAm.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            switchButtonAm.SwitchBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(196)))), ((int)(((byte)(255)))));
            switchButtonAm.TabIndex = 7;
            switchButtonAm.Text = "AM";
            // 
            // label
            // 
            label.AutoSize = true;
            label.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            label.Location = new System.Drawing.Point(44, 17);
            label.MinimumSize = new System.Drawing.Size(14, 31);
            label.Name = "label";
            label.Size = new System.Drawing.Size(15, 31);
            label.TabIndex = 8;
            label.Text = ":";
            // 
            // minutesNumericUpAndDown
            // 
            minutesNumericUpAndDown.AutoSize = true;
            minutesNumericUpAndDown.Location = new System.Drawing.Point(59, 0);
            minutesNumericUpAndDown.MaxValue = int.MaxValue;
            minutesNumericUpAndDown.MinValue = int.MinValue;
            minutesNumericUpAndDown.Name = "minutesNumericUpAndDown";
            minutesNumericUpAndDown.Size = new System.Drawing.Size(35, 60);
            minutesNumericUpAndDown.TabIndex = 10;
            minutesNumericUpAndDown.Validator = null;
            // 
            // hoursNumericUpAndDown
            // 
            hoursNumericUpAndDown.AutoSize = true;
            hoursNumericUpAndDown.Location = new System.Drawing.Point(7, 0);
            hoursNumericUpAndDown.MaxValue = int.MaxValue;
            hoursNumericUpAndDown.MinValue = int.MinValue;
            hoursNumericUpAndDown.Name = "hoursNumericUpAndDown";
            hoursNumericUpAndDown.Size = new System.Drawing.Size(35, 60);
            hoursNumericUpAndDown.TabIndex = 9;
            hoursNumericUpAndDown.Validator = null;
            // 
            // TimeEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = System.Drawing.Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(minutesNumericUpAndDown);
            Controls.Add(hoursNumericUpAndDown);
            Controls.Add(switchButtonAm);
            Controls.Add(label);
            MaximumSize = new System.Drawing.Size(170, 60);
            Name = "TimeEditor";
            Size = new System.Drawing.Size(168, 60);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.SwitchButton switchButtonAm;
        private Label label;
        private NumericUpAndDown hoursNumericUpAndDown;
        private NumericUpAndDown minutesNumericUpAndDown;

        #endregion Designer Methods
    }
}
