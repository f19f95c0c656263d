/*
 * Top strip of the date pop-up: left and right arrow buttons at x 0 and 210 with the
 * month-and-year label between them, placed at fixed positions for the 232-pixel width that the
 * pop-up gives it. The DatePicker handles the arrow clicks and writes the label text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.Print.DatePicker
{
    public class DatePickerHeader : UserControl
    {
        #region Constructor

        public DatePickerHeader()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();
        }
        #endregion

        #region Variables
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button buttonLeftArrow;
        public System.Windows.Forms.Button buttonRightArrow;
        public System.Windows.Forms.Label labelMonthAndYear;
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
            this.buttonLeftArrow = new System.Windows.Forms.Button();
            this.buttonRightArrow = new System.Windows.Forms.Button();
            this.labelMonthAndYear = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonLeftArrow
            // 
            this.buttonLeftArrow.Location = new System.Drawing.Point(0, 0);
            this.buttonLeftArrow.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLeftArrow.Name = "buttonLeftArrow";
            this.buttonLeftArrow.Size = new System.Drawing.Size(22, 22);
            this.buttonLeftArrow.TabIndex = 0;
            this.buttonLeftArrow.Text = "◀";
            this.buttonLeftArrow.ForeColor = UtilsColor.ForeColorHeaderButton;
            this.buttonLeftArrow.FlatStyle = FlatStyle.Flat;
            this.buttonLeftArrow.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonLeftArrow.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonLeftArrow.FlatAppearance.BorderSize = 0;
            this.buttonLeftArrow.UseVisualStyleBackColor = true;
            // 
            // buttonRightArrow
            // 
            this.buttonRightArrow.Location = new System.Drawing.Point(210, 0);
            this.buttonRightArrow.Margin = new System.Windows.Forms.Padding(0);
            this.buttonRightArrow.Name = "buttonRightArrow";
            this.buttonRightArrow.Size = new System.Drawing.Size(22, 22);
            this.buttonRightArrow.TabIndex = 0;
            this.buttonRightArrow.Text = "▶";
            this.buttonRightArrow.ForeColor = UtilsColor.ForeColorHeaderButton;
            this.buttonRightArrow.FlatStyle = FlatStyle.Flat;
            this.buttonRightArrow.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonRightArrow.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonRightArrow.FlatAppearance.BorderSize = 0;
            this.buttonRightArrow.UseVisualStyleBackColor = true;
            // 
            // labelMonthAndYear
            // 
            this.labelMonthAndYear.Location = new System.Drawing.Point(40, 0);
            this.labelMonthAndYear.Name = "labelMonthAndYear";
            this.labelMonthAndYear.Size = new System.Drawing.Size(145, 22);
            this.labelMonthAndYear.TabIndex = 1;
            this.labelMonthAndYear.Text = "Month + Year";
            this.labelMonthAndYear.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DatePickerHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMonthAndYear);
            this.Controls.Add(this.buttonRightArrow);
            this.Controls.Add(this.buttonLeftArrow);
            this.Name = "DatePickerHeader";
            this.Size = new System.Drawing.Size(409, 22);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
