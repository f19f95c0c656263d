/*
 * Bottom strip of the date pop-up, holding a Time button and a Today button whose Click events the
 * DatePicker subscribes to. The buttons use flat styling with the shared UtilsColor values, and
 * SetButtons rearranges them depending on whether time editing is allowed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker
{
    public class DatePickerFooter : UserControl
    {
        #region Constructor

        public DatePickerFooter()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();
        }
        #endregion

        #region Variables
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button buttonTime;
        public System.Windows.Forms.Button buttonToday;
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonTime = new System.Windows.Forms.Button();
            this.buttonToday = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonTime
            // 
            this.buttonTime.Location = new System.Drawing.Point(140, 3);
            this.buttonTime.Name = "buttonTime";
            this.buttonTime.Size = new System.Drawing.Size(75, 23);
            this.buttonTime.TabIndex = 1;
            this.buttonTime.Text = "Time";
            this.buttonTime.UseVisualStyleBackColor = true;
            this.buttonTime.BackColor = UtilsColor.BackGround;
            this.buttonTime.ForeColor = Color.Black;
            this.buttonTime.FlatStyle = FlatStyle.Flat;
            this.buttonTime.FlatAppearance.MouseOverBackColor = UtilsColor.MouseOverCalendarFooterButton;
            this.buttonTime.FlatAppearance.MouseDownBackColor = UtilsColor.MouseDownCalendarFooterButton;
            this.buttonTime.FlatAppearance.BorderSize = 1;
            this.buttonTime.FlatAppearance.BorderColor = UtilsColor.BorderColor;
            // 
            // buttonToday
            // 
            this.buttonToday.Location = new System.Drawing.Point(30, 3);
            this.buttonToday.Name = "buttonToday";
            this.buttonToday.Size = new System.Drawing.Size(75, 23);
            this.buttonToday.TabIndex = 2;
            this.buttonToday.Text = "Today";
            this.buttonToday.UseVisualStyleBackColor = true;
            this.buttonToday.BackColor = UtilsColor.BackGround;
            this.buttonToday.ForeColor = Color.Black;
            this.buttonToday.FlatStyle = FlatStyle.Flat;
            this.buttonToday.FlatAppearance.MouseOverBackColor = UtilsColor.MouseOverCalendarFooterButton;
            this.buttonToday.FlatAppearance.MouseDownBackColor = UtilsColor.MouseDownCalendarFooterButton;
            this.buttonToday.FlatAppearance.BorderSize = 1;
            this.buttonToday.FlatAppearance.BorderColor = UtilsColor.BorderColor;
            // 
            // DatePickerFooter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonTime);
            this.Controls.Add(this.buttonToday);
            this.Name = "DatePickerFooter";
            this.Size = new System.Drawing.Size(410, 30);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hiding the Time button moves Today to x 83, near the middle of the 238-pixel footer
        /// width that the pop-up sets; showing it puts Today back at x 30.
        /// </summary>
        internal void SetButtons(bool showTimeButton)
        {
            if (!showTimeButton)
            {
                this.buttonTime.Visible = false;
                this.buttonToday.Location = new Point(83, 3);
            }
            else
            {
                buttonTime.Visible = true;
                this.buttonToday.Location = new Point(30, 3);
            }
        }
        #endregion
    }
}
