/*
 * A two-digit numeric spinner: a text box between an up and a down button, holding one integer
 * that callers read and write through Value. Clicks, held mouse buttons and the Up and Down arrow
 * keys step the value through Increment and Decrement. Both wrap between MinValue and MaxValue and
 * assign through the Value setter, so the optional Validator and OnValueChangedByClick apply.
 * Typed digits go through numberTextBox_TextChanged, which raises OnValueChangedByKeyboardInput
 * instead. Display rewrites the box from the stored value, and Enter in the box or on either
 * button raises OnEnterKeyPressed.
 */
using System;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker.TimeEditor
{
    public class NumericUpAndDown : UserControl
    {
        /// <summary>
        /// Repeats Decrement every 100 ms while the down button is held; MouseDown starts it and
        /// MouseUp stops it.
        /// </summary>
        private readonly Timer m_TimerDown;

        /// <summary>
        /// Counterpart of m_TimerDown for the up button, driving Increment.
        /// </summary>
        private readonly Timer m_TimerUp;

        /// <summary>
        /// Set on each MouseDown so the first timer tick is skipped and repeating starts only on
        /// the second tick, about 200 ms after the press; both timers share this flag.
        /// </summary>
        private bool m_FirstTimeClick;


        /// <summary>
        /// Backing field of Validator; while it is null the Value setter accepts any value.
        /// </summary>
        public IsValueValid m_Validator;

        private int m_Value;

        /// <summary>
        /// Bounds start at the full int range and owners narrow them after construction; the text
        /// box keeps its designer text until Value is first assigned, because nothing here calls
        /// Display.
        /// </summary>
        public NumericUpAndDown()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);
            DoubleBuffered = true;
            InitializeComponent();
            MinValue = int.MinValue;
            MaxValue = int.MaxValue;
            m_TimerDown = new Timer();
            m_TimerDown.Tick += timerDown_Tick;
            m_TimerUp = new Timer();
            m_TimerUp.Tick += timerUp_Tick;
            incrementButton.MouseDown += incrementButton_MouseDown;
            incrementButton.MouseUp += incrementButton_MouseUp;
            decrementButton.MouseDown += decrementButton_MouseDown;
            decrementButton.MouseUp += decrementButton_MouseUp;
            incrementButton.KeyDown += button_KeyDown;
            decrementButton.KeyDown += button_KeyDown;
            numberTextBox.Leave += textBox_Leave;
            numberTextBox.KeyPress += numberTextBox_KeyPress;
            numberTextBox.TextChanged += numberTextBox_TextChanged;
            numberTextBox.KeyDown += numberTextBox_KeyDown;
        }

        private void button_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && OnEnterKeyPressed != null)
            {
                OnEnterKeyPressed();
            }
        }

        public int Value
        {
            get { return m_Value; }
            set
            {
                if (Validator != null)
                {
                    if (Validator(value))
                    {
                        m_Value = value;
                        Display();
                    }
                }
                else
                {
                    m_Value = value;
                    Display();
                }
                // Raised after every assignment, including one the Validator rejected, and it
                // passes the stored value rather than the requested one.
                if (OnValueChangedByClick != null) OnValueChangedByClick(m_Value);
            }
        }


        public IsValueValid Validator
        {
            get { return m_Validator; }
            set { m_Validator = value; }
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public event ChangeEventHandler OnValueChangedByKeyboardInput;

        public event ChangeEventHandler OnValueChangedByClick;
        public event KeyDownHandler OnEnterKeyPressed;


        private void numberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                Increment();
            }
            else if (e.KeyCode == Keys.Down)
            {
                Decrement();
            }
            else if (e.KeyCode == Keys.Return && OnEnterKeyPressed != null)
            {
                OnEnterKeyPressed();
            }
        }


        /// <summary>
        /// Empty text, "0" and "00" are left alone so the user can clear the box and type; Leave
        /// replaces them later. A parsed number is kept only when a Validator exists and accepts
        /// it, otherwise Display restores the stored value, so with no Validator typing never
        /// changes Value. An accepted number that differs from the stored one raises the keyboard
        /// event, not the click event.
        /// </summary>
        private void numberTextBox_TextChanged(object sender, EventArgs e)
        {
            if (numberTextBox.Text != "" &&
                numberTextBox.Text != "00" &&
                numberTextBox.Text != "0")
            {
                int val = Value;
                string text = numberTextBox.Text;
                if (int.TryParse(numberTextBox.Text, out val))
                {
                    if (Validator != null)
                    {
                        if (Validator(val))
                        {
                            if (!Equals(val, Value))
                            {
                                m_Value = val;
                                if (OnValueChangedByKeyboardInput != null) OnValueChangedByKeyboardInput(m_Value);
                            }
                            numberTextBox.Text = text; // to stay the same as the user typed
                        }
                        else
                        {
                            Display(); // reset value we are not in the validators range
                        }
                    }
                    else
                    {
                        Display(); // reset value no validator
                    }
                }
                else
                {
                    Display();
                }
            }
        }

        /// <summary>
        /// Blocks every key except digits and control characters such as Backspace; together with
        /// MaxLength 2 the box holds at most two digits.
        /// </summary>
        private void numberTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) &&
                        !char.IsControl(e.KeyChar);
        }


        /// <summary>
        /// Pads values below 10 with a leading zero, e.g. 7 shows as "07" while 12 shows as "12".
        /// </summary>
        private void Display()
        {
            if (Value < 10)
            {
                numberTextBox.Text = "0" + Value;
            }
            else
            {
                numberTextBox.Text = Value.ToString();
            }
        }

        /// <summary>
        /// Wraps to MinValue at the top, e.g. with bounds 1 and 12 the value 12 steps to 1; the
        /// check also keeps Value++ from running past int.MaxValue.
        /// </summary>
        private void Increment()
        {
            if (Value == MaxValue)
                Value = MinValue;
            else
                Value++;
        }

        /// <summary>
        /// Wraps to MaxValue at the bottom, e.g. with bounds 0 and 59 the value 0 steps to 59.
        /// </summary>
        private void Decrement()
        {
            if (Value == MinValue)
                Value = MaxValue;
            else
                Value--;
        }

        /// <summary>
        /// Steps once at once, then arms the repeat timer; m_FirstTimeClick turns its first tick
        /// into a no-op.
        /// </summary>
        private void decrementButton_MouseDown(object sender, MouseEventArgs e)
        {
            m_TimerDown.Enabled = true;
            m_TimerDown.Interval = 100;
            m_TimerDown.Start();
            m_FirstTimeClick = true;
            Decrement();
        }


        private void decrementButton_MouseUp(object sender, MouseEventArgs e)
        {
            m_TimerDown.Stop();
        }

        /// <summary>
        /// The first tick only clears the skip flag; each later tick steps once until MouseUp stops
        /// the timer.
        /// </summary>
        private void timerDown_Tick(object sender, EventArgs e)
        {
            if (!m_FirstTimeClick)
            {
                Decrement();
            }
            m_FirstTimeClick = false;
        }

        private void incrementButton_MouseDown(object sender, MouseEventArgs e)
        {
            m_TimerUp.Enabled = true;
            m_TimerUp.Interval = 100;
            m_TimerUp.Start();
            m_FirstTimeClick = true;
            Increment();
        }

        private void incrementButton_MouseUp(object sender, MouseEventArgs e)
        {
            m_TimerUp.Stop();
        }

        private void timerUp_Tick(object sender, EventArgs e)
        {
            if (!m_FirstTimeClick)
            {
                Increment();
            }
            m_FirstTimeClick = false;
        }

        /// <summary>
        /// Rewrites the box from the stored value, replacing an empty, "0", "00" or rejected entry
        /// with the padded current value.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            Display();
        }

        #region Designer Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the up button, the two-character text box and the down button vertically; the box
        /// reads "88" until a value is displayed.
        /// </summary>
        private void InitializeComponent()
        {
            decrementButton = new Button();
            numberTextBox = new TextBox();
            incrementButton = new Button();
            SuspendLayout();
            // 
            // decrementButton
            // 
            decrementButton.BackColor = System.Drawing.Color.White;
            decrementButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            decrementButton.FlatAppearance.BorderSize = 0;
            decrementButton.FlatStyle = FlatStyle.Flat;
            decrementButton.ForeColor = UtilsColor.ForeColorHeaderButton;
            decrementButton.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            decrementButton.Location = new System.Drawing.Point(0, 39);
            decrementButton.Margin = new Padding(0);
            decrementButton.MinimumSize = new System.Drawing.Size(31, 18);
            decrementButton.Name = "decrementButton";
            decrementButton.Size = new System.Drawing.Size(31, 18);
            decrementButton.TabIndex = 6;
            decrementButton.Text = "▼";
            decrementButton.UseVisualStyleBackColor = false;
            // 
            // numberTextBox
            // 
            numberTextBox.BorderStyle = BorderStyle.FixedSingle;
            numberTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            numberTextBox.Location = new System.Drawing.Point(0, 18);
            numberTextBox.MaxLength = 2;
            numberTextBox.Name = "numberTextBox";
            numberTextBox.Size = new System.Drawing.Size(32, 27);
            numberTextBox.TabIndex = 5;
            numberTextBox.Text = "88";
            numberTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // incrementButton
            // 
            incrementButton.BackColor = System.Drawing.Color.White;
            incrementButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            incrementButton.FlatAppearance.BorderSize = 0;
            incrementButton.FlatStyle = FlatStyle.Flat;
            incrementButton.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            incrementButton.ForeColor = UtilsColor.ForeColorHeaderButton;
            incrementButton.Location = new System.Drawing.Point(0, 0);
            incrementButton.Margin = new Padding(0);
            incrementButton.MinimumSize = new System.Drawing.Size(31, 18);
            incrementButton.Name = "incrementButton";
            incrementButton.Size = new System.Drawing.Size(31, 18);
            incrementButton.TabIndex = 4;
            incrementButton.Text = "▲";
            incrementButton.UseVisualStyleBackColor = false;
            // 
            // NumericUpAndDown
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(decrementButton);
            Controls.Add(numberTextBox);
            Controls.Add(incrementButton);
            Name = "NumericUpAndDown";
            Size = new System.Drawing.Size(35, 60);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        public Button decrementButton;
        private TextBox numberTextBox;
        public Button incrementButton;

        /// <summary>
        /// Signature of Validator: returns true when the given value may be stored.
        /// </summary>
        public delegate bool IsValueValid(int value);

        #endregion Designer Methods
    }
}
