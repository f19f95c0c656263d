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

		/// <summary>
		/// Writes the image to the stream as a GIF of nColors colours (2, 16 or 256): the colours
		/// of the image as they come, each further one drawn with the nearest of them; with
		/// fTransparent, transparentColor (the background the page cleared the image with) is
		/// the GIF's transparent colour.
		/// </summary>
		public static void SaveGIFWithNewColorTable(Image image, System.IO.Stream stream, uint nColors, bool fTransparent, Color transparentColor)
		{
			using (Bitmap source = new Bitmap(image))
			{
				ColorPalette palette = GetColorPalette(nColors);
				int size = palette.Entries.Length;
				System.Collections.Generic.List<Color> colors = new System.Collections.Generic.List<Color>();
				System.Collections.Generic.Dictionary<int, byte> indexOf = new System.Collections.Generic.Dictionary<int, byte>();
				if (fTransparent)
				{
					colors.Add(Color.FromArgb(0, transparentColor));
					indexOf[transparentColor.ToArgb()] = 0;
				}
				int width = source.Width, height = source.Height;
				byte[] pixels = new byte[width * height];
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
					{
						Color c = source.GetPixel(x, y);
						int argb = Color.FromArgb(255, c).ToArgb();
						byte index;
						if (!indexOf.TryGetValue(argb, out index))
						{
							if (colors.Count < size)
							{
								index = (byte)colors.Count;
								colors.Add(Color.FromArgb(255, c));
							}
							else
								index = Nearest(colors, c, fTransparent ? 1 : 0);
							indexOf[argb] = index;
						}
						pixels[y * width + x] = index;
					}
				PixelFormat format = size == 2 ? PixelFormat.Format1bppIndexed : size == 16 ? PixelFormat.Format4bppIndexed : PixelFormat.Format8bppIndexed;
				using (Bitmap gif = new Bitmap(width, height, format))
				{
					for (int i = 0; i < size; i++)
						palette.Entries[i] = i < colors.Count ? colors[i] : Color.Black;
					gif.Palette = palette;
					BitmapData data = gif.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
					int bits = size == 2 ? 1 : size == 16 ? 4 : 8;
					byte[] row = new byte[data.Stride];
					for (int y = 0; y < height; y++)
					{
						System.Array.Clear(row, 0, row.Length);
						for (int x = 0; x < width; x++)
						{
							int bit = x * bits;
							row[bit / 8] |= (byte)(pixels[y * width + x] << (8 - bits - bit % 8));
						}
						System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
					}
					gif.UnlockBits(data);
					if (!fTransparent)
					{
						gif.Save(stream, ImageFormat.Gif);
						return;
					}
					using (System.IO.MemoryStream written = new System.IO.MemoryStream())
					{
						gif.Save(written, ImageFormat.Gif);
						byte[] bytes = MarkTransparent(written.ToArray());
						stream.Write(bytes, 0, bytes.Length);
					}
				}
			}
		}

		/// <summary>
		/// Makes colour 0 of a written GIF transparent: a GIF89a with a graphic control extension
		/// (transparent index 0) before its image, where the encoder wrote none.
		/// </summary>
		static byte[] MarkTransparent(byte[] gif)
		{
			int at = 13;
			if ((gif[10] & 0x80) != 0) at += 3 << ((gif[10] & 7) + 1);
			if (gif.Length <= at || gif[at] != 0x2C) return gif;
			byte[] control = { 0x21, 0xF9, 0x04, 0x01, 0x00, 0x00, 0x00, 0x00 };
			byte[] marked = new byte[gif.Length + control.Length];
			System.Array.Copy(gif, marked, at);
			System.Array.Copy(control, 0, marked, at, control.Length);
			System.Array.Copy(gif, at, marked, at + control.Length, gif.Length - at);
			marked[3] = (byte)'8'; marked[4] = (byte)'9'; marked[5] = (byte)'a';
			return marked;
		}

		static byte Nearest(System.Collections.Generic.List<Color> colors, Color c, int first)
		{
			int best = first, distance = int.MaxValue;
			for (int i = first; i < colors.Count; i++)
			{
				int dr = colors[i].R - c.R, dg = colors[i].G - c.G, db = colors[i].B - c.B;
				int d = dr * dr + dg * dg + db * db;
				if (d < distance) { distance = d; best = i; }
			}
			return (byte)best;
		}
	#endregion
	}
}
