using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Asked after opening a project that shares the resources of a resource pool: whether to
	/// open the pool too. ShowDialog returns Yes to open it and No not to (Cancel as well).
	/// </summary>
	public class OpenResourcePool : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Label labelPool;
		private System.Windows.Forms.RadioButton radioButtonOpen;
		private System.Windows.Forms.RadioButton radioButtonDoNotOpen;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		public OpenResourcePool()
		{
			InitializeComponent();

			// This runs before the path is appended, since SetLanguage replaces labelPool's text.
			SetLanguage(false);
			// Without an app, a file or a pool, the label shows only its prefix.
			if (Global.app != null && Global.app.mFile != null && Global.app.mFile.ResourcePool != null)
			{
				labelPool.Text += " " + Global.app.mFile.ResourcePool.ResourcePoolLocalPath;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.labelPool = new System.Windows.Forms.Label();
			this.radioButtonOpen = new System.Windows.Forms.RadioButton();
			this.radioButtonDoNotOpen = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(8, 8);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(400, 16);
			this.labelText.TabIndex = 0;
			this.labelText.Text = "This project shares resources from a resource pool.";
			// 
			// labelPool
			// 
			this.labelPool.Location = new System.Drawing.Point(8, 28);
			this.labelPool.Name = "labelPool";
			this.labelPool.Size = new System.Drawing.Size(400, 32);
			this.labelPool.TabIndex = 1;
			this.labelPool.Text = "Resource pool:";
			// 
			// radioButtonOpen
			// 
			this.radioButtonOpen.Checked = true;
			this.radioButtonOpen.Location = new System.Drawing.Point(16, 64);
			this.radioButtonOpen.Name = "radioButtonOpen";
			this.radioButtonOpen.Size = new System.Drawing.Size(392, 20);
			this.radioButtonOpen.TabIndex = 2;
			this.radioButtonOpen.TabStop = true;
			this.radioButtonOpen.Text = "Open the resource pool to see the assignments of all sharing projects";
			// 
			// radioButtonDoNotOpen
			// 
			this.radioButtonDoNotOpen.Location = new System.Drawing.Point(16, 88);
			this.radioButtonDoNotOpen.Name = "radioButtonDoNotOpen";
			this.radioButtonDoNotOpen.Size = new System.Drawing.Size(392, 20);
			this.radioButtonDoNotOpen.TabIndex = 3;
			this.radioButtonDoNotOpen.Text = "Do not open other files";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(252, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonCancel.Location = new System.Drawing.Point(333, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// OpenResourcePool
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(416, 152);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.radioButtonDoNotOpen);
			this.Controls.Add(this.radioButtonOpen);
			this.Controls.Add(this.labelPool);
			this.Controls.Add(this.labelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenResourcePool";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Resource Pool";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Cancel and Escape give No as well, the same result as choosing not to open, so the
			// caller can't tell them apart.
			this.DialogResult = radioButtonOpen.Checked ? DialogResult.Yes : DialogResult.No;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				labelText.Text = Global.lang.ValueForKey("kResourcePool_Text1");
				labelPool.Text = Global.lang.ValueForKey("kResourcePool_Text5");
				radioButtonOpen.Text = Global.lang.ValueForKey("kResourcePool_Text2");
				radioButtonDoNotOpen.Text = Global.lang.ValueForKey("kResourcePool_Text3");
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
