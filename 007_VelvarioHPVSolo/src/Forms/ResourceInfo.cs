/*
 * Shows a fixed-size, read-only dialog with the name and notes of one resource. The constructor
 * builds the controls first, then fills them from the given object, then applies translated
 * captions. Closing is done through a button that returns DialogResult.OK.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Forms
{
	public class ResourceInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTaskName;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageNotes;
		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Windows.Forms.Label labelNotes;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The argument is cast straight to Resource, so any other type throws InvalidCastException
		/// before the dialog appears.
		/// </summary>
		public ResourceInfo(object item)
		{
			// Must run first, because every control field stays null until it does.
			InitializeComponent();
			Resource r = (Resource)item;
			// Notes is put into Rtf, not Text, so it is expected to hold RTF markup rather than
			// plain text.
			richTextBox.Rtf = r.Notes;
			textBoxName.Text = r.Name;

            // With false, captions are replaced only when Global.Language is not "En"; under "En"
            // the designer's English texts stay.
            SetLanguage(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelTaskName = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNotes = new System.Windows.Forms.TabPage();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.labelNotes = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabPageNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTaskName
            // 
            this.labelTaskName.AutoSize = true;
            this.labelTaskName.Location = new System.Drawing.Point(100, 8);
            this.labelTaskName.Name = "labelTaskName";
            this.labelTaskName.Size = new System.Drawing.Size(0, 13);
            this.labelTaskName.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(423, 284);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 20);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageNotes);
            this.tabControl.Location = new System.Drawing.Point(5, 5);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(521, 349);
            this.tabControl.TabIndex = 7;
            // 
            // tabPageNotes
            // 
            this.tabPageNotes.Controls.Add(this.richTextBox);
            this.tabPageNotes.Controls.Add(this.buttonClose);
            this.tabPageNotes.Controls.Add(this.labelNotes);
            this.tabPageNotes.Controls.Add(this.textBoxName);
            this.tabPageNotes.Controls.Add(this.labelName);
            this.tabPageNotes.Location = new System.Drawing.Point(4, 22);
            this.tabPageNotes.Name = "tabPageNotes";
            this.tabPageNotes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNotes.Size = new System.Drawing.Size(513, 323);
            this.tabPageNotes.TabIndex = 0;
            this.tabPageNotes.Text = "Notes";
            this.tabPageNotes.UseVisualStyleBackColor = true;
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.Color.White;
            this.richTextBox.Location = new System.Drawing.Point(9, 64);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(489, 208);
            this.richTextBox.TabIndex = 9;
            this.richTextBox.Text = "";
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(8, 39);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(100, 20);
            this.labelNotes.TabIndex = 8;
            this.labelNotes.Text = "Notes:";
            this.labelNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            this.textBoxName.BackColor = System.Drawing.Color.White;
            this.textBoxName.Location = new System.Drawing.Point(136, 14);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(320, 20);
            this.textBoxName.TabIndex = 7;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 14);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(103, 20);
            this.labelName.TabIndex = 6;
            this.labelName.Text = "Resource Name:";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResourceInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(531, 361);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.labelTaskName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemNotes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Resource Information";
            this.tabControl.ResumeLayout(false);
            this.tabPageNotes.ResumeLayout(false);
            this.tabPageNotes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        public void SetLanguage(bool ByPass)
        {
            // This reduces to ByPass or Language other than "En". For example, ByPass false with
            // "En" skips the block.
            if (ByPass || (!ByPass) && Global.Language != "En")
            {
                this.Text = Global.lang.HPVDictionary["kFRMResourceInfo"].ToString();
                labelName.Text = Global.lang.HPVDictionary["kFRMResourceInfo_Name"].ToString();
                tabPageNotes.Text = Global.lang.HPVDictionary["kFRMResourceInfo_Notes"].ToString();
                labelNotes.Text = Global.lang.HPVDictionary["kFRMResourceInfo_Notes_Notes"].ToString();

                buttonClose.Text = Global.lang.HPVDictionary["kFile_Close"].ToString();
            }
        }
		
	}
}
