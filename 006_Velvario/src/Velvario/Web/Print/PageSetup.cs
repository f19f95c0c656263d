using System.Drawing;
using System.Drawing.Printing;

namespace Velvario.Web.Print
{
	/// <summary>Base of the Page Setup dialog (print/PageSetup.aspx).</summary>
	public abstract class PageSetup : System.Web.UI.Page
	{
		/// <summary>Width and height of the dialog's window, as the main page's script opens it.</summary>
		public static string RequiredWindowSize = "600,450";

		/// <summary>Pixels per inch of the page images (AbstractPrintFrames.DPI).</summary>
		const int DPI = 96;

		/// <summary>
		/// The paper sizes offered: those of the printer, or without one (the server prints to
		/// images) the common sizes. Sizes are in pixels at DPI.
		/// </summary>
		public static PageSize[] GetPageSizes(PrinterSettings printer)
		{
			if (printer != null)
			{
				PageSize[] sizes = new PageSize[printer.PaperSizes.Count];
				for (int i = 0; i < sizes.Length; i++)
				{
					PaperSize paper = printer.PaperSizes[i];
					// PaperSize measures in hundredths of an inch
					sizes[i] = new PageSize(paper.PaperName, new Size(paper.Width * DPI / 100, paper.Height * DPI / 100));
				}
				return sizes;
			}
			// width and height in inches
			string[] names = { "Letter", "A4", "Legal", "Tabloid", "Executive", "A3", "A5", "B4", "B5" };
			float[,] inches = { { 8.5f, 11f }, { 8.27f, 11.69f }, { 8.5f, 14f }, { 11f, 17f }, { 7.25f, 10.5f }, { 11.69f, 16.54f }, { 5.83f, 8.27f }, { 9.84f, 13.9f }, { 6.93f, 9.84f } };
			PageSize[] common = new PageSize[names.Length];
			for (int i = 0; i < names.Length; i++)
				common[i] = new PageSize(names[i], new Size((int)(inches[i, 0] * DPI), (int)(inches[i, 1] * DPI)));
			return common;
		}

		/// <summary>The number a text holds, or defaultValue when it holds none.</summary>
		public static int intParse(string text, int defaultValue)
		{
			int value;
			return int.TryParse(text, out value) ? value : defaultValue;
		}
	}
}
