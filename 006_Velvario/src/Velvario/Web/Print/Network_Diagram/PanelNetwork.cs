/*
 * A panel that paints a NetworkDiagram on white at a percentage zoom with double buffering, and
 * steps that zoom by 25 between ZoomMin and ZoomMax.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Screens.Network_Diagram
{
	public class PanelNetwork : Panel
	{
        public NetworkDiagram networkDiagram;
        private Rectangle clip = new Rectangle(0, 0, 0 ,0);

        public int Zoom = 100;
        public static int ZoomMin = 25;
        public static int ZoomMax = 200;
        
		public PanelNetwork()
		{
			this.SetStyle (ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle (ControlStyles.DoubleBuffer, true);
    	}

        /// <summary>
        /// Left empty because OnPaint clears the surface to white itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        public virtual void Show()
        {
            base.Show();
        }

		protected override void OnPaint(PaintEventArgs pevent)
		{
            pevent.Graphics.Clear(Color.White);
			if (networkDiagram != null)
				networkDiagram.Draw(pevent.Graphics, Zoom);
            // The screen draws its selection over the diagram in its Paint handler.
            base.OnPaint(pevent);
        }

        /// <summary>
        /// Does nothing without a diagram, so Zoom then keeps its value; otherwise it resets the
        /// diagram's pixel size, applies the new zoom and requests a repaint.
        /// </summary>
        public void ChangeZoom(int newZoom)
        {
            if (networkDiagram != null)
            {
                networkDiagram.SizePixelsReset();
                networkDiagram.Zoom = Zoom = newZoom;
                Invalidate();
            }
        }

        public void ZoomIn()
        {
            // The step is capped: from 190 a step gives 200, not 215.
            ChangeZoom(Math.Min(ZoomMax, Zoom + 25));
        }

        public void ZoomOut()
        {
            ChangeZoom(Math.Max(ZoomMin, Zoom - 25));
        }

        /// <summary>
        /// True while ZoomIn can still raise the zoom.
        /// </summary>
        public bool ZoomInState()
        {
            return Zoom < ZoomMax;
        }

        public bool ZoomOutState()
        {
            return Zoom > ZoomMin;
        }
    }
}
