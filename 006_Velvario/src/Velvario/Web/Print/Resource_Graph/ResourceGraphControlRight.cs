using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Resource_Graph
{
	/// <summary>
	/// Summary description for ResourceGraphControlRight.
	/// </summary>
	public class ResourceGraphControlRight : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Fills the whole control; it is created with false in InitializeComponent.
		/// </summary>
		public PanelResGraph  panel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// All child setup happens in InitializeComponent.
		/// </summary>
		public ResourceGraphControlRight()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is only disposed on an explicit Dispose, not during
			// finalization.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            panel = new PanelResGraph(false);
			this.SuspendLayout();

			#region panel
			panel.Dock						= DockStyle.Fill;
			panel.Location					= new System.Drawing.Point(0, 0);
			panel.Name						= "panel";
			panel.Size						= new System.Drawing.Size(150, 150);
			panel.TabIndex					= 0;
			#endregion

			#region this
			this.Controls.Add(panel);
			this.Name = "ResourceGraphControlLeft";
			this.ResumeLayout(false);
			#endregion
		}
		#endregion
	}
}
