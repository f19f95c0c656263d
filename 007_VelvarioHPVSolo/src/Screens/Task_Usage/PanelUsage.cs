using System;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Task_Usage
{
	/// <summary>
	/// Double-buffered panel for the timescale side of the usage screens, which paint it in its
	/// Paint event.
	/// </summary>
	public class PanelUsage : Panel
	{
		public PanelUsage()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Left empty because the Paint handler covers the whole area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
	}
}
