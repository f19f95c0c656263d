using System.Drawing;
using System.IO;

namespace Velvario.Web
{
	// The GIF writers the printed Gantt chart saves its bar and background images with (files of
	// the page under Files/Cache), over those of GenerateTaskBar and GenerateImage.
	public partial class PrintGanttChart
	{
		void SaveGIFWithNewColorTable(Image image, string path, uint nColors, bool fTransparent, Color transparentColor)
		{
			using (FileStream file = File.Create(path))
				Velvario.Web.GenerateTaskBar.SaveGIFWithNewColorTable(image, file, nColors, fTransparent, transparentColor);
		}

		void SaveGIFWithNewColorTableGray(Image image, string path, uint nColors, bool fTransparent)
		{
			using (FileStream file = File.Create(path))
				GenerateImage.SaveGIFWithNewColorTableGray(image, file, nColors, fTransparent);
		}
	}
}
