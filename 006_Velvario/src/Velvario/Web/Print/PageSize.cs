using System.Drawing;

namespace Velvario.Web.Print
{
	/// <summary>A paper size of the Page Setup dialog: its name and its size in pixels at
	/// AbstractPrintFrames.DPI, portrait.</summary>
	public class PageSize
	{
		public string Name;
		public Size SizePixels;

		public PageSize(string name, Size sizePixels)
		{
			Name = name;
			SizePixels = sizePixels;
		}
	}
}
