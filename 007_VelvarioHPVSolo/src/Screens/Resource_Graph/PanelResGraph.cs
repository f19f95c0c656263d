using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Resource_Graph
{
	/// <summary>
	/// Double-buffered panel that paints one pane of the resource graph: the left pane (scale,
	/// resource name and legend) or the right pane (timescale and bars).
	/// </summary>
	public class PanelResGraph : Panel
	{
		public ResGraph resGraph;
		private bool left;

		public PanelResGraph(bool left)
		{
			this.left = left;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Left empty because OnPaint covers the whole area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(Color.White);
			if (resGraph != null)
			{
				if (left)
					resGraph.DrawLeft(e.Graphics);
				else
					resGraph.DrawRight(e.Graphics);
			}
			base.OnPaint(e);
		}
	}
}
