using System.Drawing;
using System.Drawing.Imaging;

namespace Velvario.Web
{
	// The GIF writers GenerateImage calls, over the one of GenerateTaskBar.
	public partial class GenerateImage
	{
		/// <summary>Writes the image as a GIF of nColors colours; with fTransparent,
		/// transparentColor is transparent.</summary>
		public void SaveGIFWithNewColorTableColor(Image image, System.IO.Stream stream, uint nColors, bool fTransparent, Color transparentColor)
		{
			GenerateTaskBar.SaveGIFWithNewColorTable(image, stream, nColors, fTransparent, transparentColor);
		}

		/// <summary>Writes the image in shades of gray as a GIF of nColors colours; with
		/// fTransparent, white (the background of the images) is transparent.</summary>
		public static void SaveGIFWithNewColorTableGray(Image image, System.IO.Stream stream, uint nColors, bool fTransparent)
		{
			using (Bitmap gray = new Bitmap(image.Width, image.Height))
			{
				using (Graphics g = Graphics.FromImage(gray))
				using (ImageAttributes attributes = new ImageAttributes())
				{
					float[] luminance = { 0.299f, 0.587f, 0.114f };
					attributes.SetColorMatrix(new ColorMatrix(new float[][] {
						new float[] { luminance[0], luminance[0], luminance[0], 0, 0 },
						new float[] { luminance[1], luminance[1], luminance[1], 0, 0 },
						new float[] { luminance[2], luminance[2], luminance[2], 0, 0 },
						new float[] { 0, 0, 0, 1, 0 },
						new float[] { 0, 0, 0, 0, 1 } }));
					g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
				}
				GenerateTaskBar.SaveGIFWithNewColorTable(gray, stream, nColors, fTransparent, Color.White);
			}
		}
	}
}
