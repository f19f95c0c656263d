/*
 * A fixed-size dialog with a Close button, two empty bordered panels and a "Percent complete"
 * group holding Duration and Work labels. The constructor only builds this layout; no code here
 * fills the panels or labels with project data.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Forms
{
	/// <summary>
	/// Closing through buttonOK returns DialogResult.OK, and Enter triggers it because it is the
	/// AcceptButton.
	/// </summary>
	public class ProjectStatistics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panelSF;
		private System.Windows.Forms.Panel panelDWC;
		private System.Windows.Forms.GroupBox groupBoxPercent;
		private System.Windows.Forms.Label labelDuration;
		private System.Windows.Forms.Label labelWork;
		private System.ComponentModel.Container components = null;

		public ProjectStatistics()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelSF = new System.Windows.Forms.Panel();
			this.panelDWC = new System.Windows.Forms.Panel();
			this.groupBoxPercent = new System.Windows.Forms.GroupBox();
			this.labelDuration = new System.Windows.Forms.Label();
			this.labelWork = new System.Windows.Forms.Label();
			this.groupBoxPercent.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(464, 224);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 20);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "Close";
			// 
			// panelSF
			// 
			this.panelSF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSF.Location = new System.Drawing.Point(16, 16);
			this.panelSF.Name = "panelSF";
			this.panelSF.Size = new System.Drawing.Size(524, 80);
			this.panelSF.TabIndex = 1;
			// 
			// panelDWC
			// 
			this.panelDWC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelDWC.Location = new System.Drawing.Point(16, 104);
			this.panelDWC.Name = "panelDWC";
			this.panelDWC.Size = new System.Drawing.Size(524, 88);
			this.panelDWC.TabIndex = 2;
			// 
			// groupBoxPercent
			// 
			this.groupBoxPercent.Controls.Add(this.labelWork);
			this.groupBoxPercent.Controls.Add(this.labelDuration);
			this.groupBoxPercent.Location = new System.Drawing.Point(16, 200);
			this.groupBoxPercent.Name = "groupBoxPercent";
			this.groupBoxPercent.Size = new System.Drawing.Size(216, 40);
			this.groupBoxPercent.TabIndex = 3;
			this.groupBoxPercent.TabStop = false;
			this.groupBoxPercent.Text = "Percent complete:";
			// 
			// labelDuration
			// 
			this.labelDuration.Location = new System.Drawing.Point(8, 16);
			this.labelDuration.Name = "labelDuration";
			this.labelDuration.Size = new System.Drawing.Size(96, 20);
			this.labelDuration.TabIndex = 4;
			this.labelDuration.Text = "Duration:";
			this.labelDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelWork
			// 
			this.labelWork.Location = new System.Drawing.Point(104, 16);
			this.labelWork.Name = "labelWork";
			this.labelWork.Size = new System.Drawing.Size(96, 20);
			this.labelWork.TabIndex = 5;
			this.labelWork.Text = "Work:";
			this.labelWork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProjectStatistics
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(554, 255);
			this.Controls.Add(this.groupBoxPercent);
			this.Controls.Add(this.panelDWC);
			this.Controls.Add(this.panelSF);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectStatistics";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Project Statistics";
			this.groupBoxPercent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
