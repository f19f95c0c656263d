using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Web.UI;
using Velvario.PrintEngine;

namespace Velvario.Web.Print
{
	/// <summary>
	/// Base of the page-image page (print/PrintPage.aspx?index=n): the images of the printed pages,
	/// drawn by the view or report that print/Prepare laid out (PrinterSettingsWeb in the session)
	/// and kept in the session's cache files.
	/// </summary>
	public abstract class PrintPage : AbstractPrintFrames
	{
		public string mError = "";

		/// <summary>
		/// The file of the image of page <paramref name="index"/> (from 1) in the given format: the
		/// page's useful area (the paper less its margins), drawn on first use; the bitmap drawn is
		/// handed back in <paramref name="image"/> for the caller to dispose.
		/// </summary>
		public static string GetImageFilePath(Page page, PrinterSettingsWeb settings, int index, ImageFormat format, ref Bitmap image)
		{
			string path = PageFileName(page, index, format);
			if (InCache(page, index, format))
				return path;
			IPrintable printable = settings.isReport ? (IPrintable)settings.rb : (IPrintable)settings.sc;
			Size size = settings.UsefulSizePixels;
			if (image != null)
				image.Dispose();
			image = new Bitmap(size.Width, size.Height);
			image.SetResolution(DPI, DPI);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.White);
				Rectangle area = new Rectangle(Point.Empty, size);
				printable.PrintPage(new PrintPageEventArgs(g, area, area, null), index - 1, true);
			}
			image.Save(path, format);
			return path;
		}
	}
}
