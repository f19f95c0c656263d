/*
 * Stacks header, calendar, hidden time editor and footer into the fixed-size pop-up body that
 * DatePicker hosts. Its controls are public so DatePicker can subscribe to their events directly.
 * ToggleTimeEditor switches between the 206-high layout without time editing and the 271-high
 * layout with it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker
{
    public class DatePickerPopUp : UserControl
    {
        #region Constructor

        public DatePickerPopUp()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();
        }
        #endregion

        #region Variables
        private System.ComponentModel.IContainer components = null;
        public Calendar.Calendar calendar;
        public TimeEditor.TimeEditor timeEditor;
        public DatePickerHeader datePickerHeader;
        public DatePickerFooter datePickerFooter;
        #endregion

        #region ToggleTimeEditor

        private bool IsTimeEditorShown()
        {
            return timeEditor.Visible;
        }

        /// <summary>
        /// Showing adds 65 pixels of height and moves the footer down by the same 65, from 179 to
        /// 244, making room for the 60-high editor at y 185. Hiding reverses this and sets the
        /// editor's size and maximum size to zero.
        /// </summary>
        public void ToggleTimeEditor()
        {
            var wasnot_Shown = true;
            var isTimeEditorShown = IsTimeEditorShown();
            if (isTimeEditorShown)
            {
                if (isTimeEditorShown == wasnot_Shown)
                {
                    Size = new Size(242, 206);
                    timeEditor.Size = new Size(0, 0);
                    timeEditor.MaximumSize = new Size(0, 0);
                    timeEditor.Visible = false;
                    datePickerFooter.Location = new Point(-1, 179);
                }
            }
            else
            {
                Size = new Size(242, 271);
                timeEditor.Size = new Size(170, 60);
                timeEditor.MaximumSize = new Size(170, 60);
                timeEditor.Visible = true;
                datePickerFooter.Location = new Point(-1, 244);
            }
        }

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
            this.datePickerFooter = new Velvario.Print.DatePicker.DatePickerFooter();
            this.datePickerHeader = new Velvario.Print.DatePicker.DatePickerHeader();
            this.timeEditor = new TimeEditor.TimeEditor();
            this.calendar = new Velvario.Print.DatePicker.Calendar.Calendar();
            this.SuspendLayout();
            // 
            // datePickerFooter
            // 
            this.datePickerFooter.BackColor = Color.White;
            this.datePickerFooter.Location = new System.Drawing.Point(-1, 179);
            this.datePickerFooter.Name = "datePickerFooter";
            this.datePickerFooter.Size = new System.Drawing.Size(238, 27);
            this.datePickerFooter.TabIndex = 3;
            // 
            // datePickerHeader
            // 
            this.datePickerHeader.BackColor = UtilsColor.DatePickerHeader;
            this.datePickerHeader.Location = new System.Drawing.Point(5, 0);
            this.datePickerHeader.Margin = new System.Windows.Forms.Padding(0);
            this.datePickerHeader.Name = "datePickerHeader";
            this.datePickerHeader.Size = new System.Drawing.Size(232, 22);
            this.datePickerHeader.TabIndex = 2;
            // 
            // timeEditor
            // 
            this.timeEditor.AutoSize = true;
            this.timeEditor.BackColor = System.Drawing.Color.White;
            this.timeEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.timeEditor.Hours24 = 0;
            this.timeEditor.Location = new System.Drawing.Point(36, 185);
            this.timeEditor.MaximumSize = new System.Drawing.Size(0, 0);
            this.timeEditor.Minutes = 0;
            this.timeEditor.Name = "timeEditor";
            this.timeEditor.Size = new System.Drawing.Size(0, 0);
            this.timeEditor.TabIndex = 1;
            this.timeEditor.Visible = false;
            // 
            // calendar
            // 
            this.calendar.AutoSize = true;
            this.calendar.BackColor = System.Drawing.Color.White;
            this.calendar.Location = new System.Drawing.Point(4, 29);
            this.calendar.Name = "calendar";
            this.calendar.Size = new System.Drawing.Size(236, 153);
            this.calendar.TabIndex = 0;
            // 
            // DatePickerPopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.datePickerFooter);
            this.Controls.Add(this.datePickerHeader);
            this.Controls.Add(this.timeEditor);
            this.Controls.Add(this.calendar);
            this.Name = "DatePickerPopUp";
            this.Size = new System.Drawing.Size(242, 206);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
