using System.Drawing.Imaging;
using System.Web;
using System.Web.SessionState;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Velvario.Web
{
	/// <summary>
	/// Base page used to generate task bar images for a Gantt chart
	/// on the fly.
	///	 </summary>
	public abstract class GenerateTaskBar: System.Web.UI.Page 
	{
		#region Helper Method
		// Used to get the color palette for an index color image.
		// This method was adapted from a Microsoft sample,
		// the following url is the reference for the
		// Microsoft sample.
		// http://support.microsoft.com/default.aspx?scid=kb%3ben-us%3b319061&
		//FR=1&Product=gdiglue
		public static ColorPalette GetColorPalette(uint nColors) 
		{
			// Devise a pixel format that Bitmap::Palette can handle
			// This logic is implemented in the follow lines. 
			// Where the number of colors is used to determine 
			// the bits per pixel. If the number of colors is
			// at most 2 then 1bpp is used. If the number of colors
			// is at most 16 then 4bpp is used. Else 8bpp is used.
			PixelFormat pf = PixelFormat.Format1bppIndexed;
			// Values above 256 still give 8bpp, so the palette has 2, 16 or 256 entries whatever
			// nColors asks for.
			if (nColors > 2) pf = PixelFormat.Format4bppIndexed;
			if (nColors > 16) pf = PixelFormat.Format8bppIndexed;

			// Create a small indexed bitmap to get default palette
			System.Drawing.Bitmap bmp = 
				new System.Drawing.Bitmap(1, 1, pf);
			System.Drawing.Imaging.ColorPalette clrPal = bmp.Palette;
			// Palette hands back a copy, so the returned palette stays usable after the 1x1 bitmap
			// is disposed.
			bmp.Dispose();
			return clrPal;
		}
	#endregion
	}
}
