/*
 * NumericUpDown that commits its typed text when focus leaves, so a value typed without pressing
 * Enter still reaches Value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velvario.Print
{
    public class SoloNumericUpDown : NumericUpDown
    {
        private System.ComponentModel.IContainer components = null;
        public SoloNumericUpDown() : base()
        {
            InitializeComponent();
        }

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
            this.components = new System.ComponentModel.Container();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Runs after the base leave handling and parses the edit text into Value, as
            // NumericUpDown does for its own validation.
            this.ValidateEditText();
        }
    }
}
