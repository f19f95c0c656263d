// Stand-in for the commercial ABCpdf 5 PDF library (WebSupergoo.ABCpdf5.Doc), which is not to be
// had: the members print/CreatePDF calls (pages of a paper size, an image file placed in a
// rectangle of the current page, save), written from those calls over PDFsharp 6.2.4.
// Coordinates are PDF points with the origin at the bottom left of the page, as the caller's
// margins are given (left and bottom).
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace WebSupergoo.ABCpdf5
{
	public class Doc
	{
		PdfDocument document = new PdfDocument();
		readonly Hashtable info = new Hashtable();

		/// <summary>The paper of the pages added next.</summary>
		public XRect MediaBox = new XRect();
		/// <summary>Where the next image goes on the current page.</summary>
		public XRect Rect = new XRect();
		/// <summary>The current page: the id AddPage returned (1 for the first page).</summary>
		public int Page;

		public Doc()
		{
			MediaBox.String = "Letter";
			Rect.String = MediaBox.String;
		}

		/// <summary>Sets a named value of an object of the document (0: the document itself).</summary>
		public void SetInfo(int id, string type, string value)
		{
			info[id + "/" + type] = value;
		}

		/// <summary>Adds a page of the MediaBox's size after the last one; returns its id.</summary>
		public int AddPage()
		{
			PdfPage page = document.AddPage();
			page.Width = XUnit.FromPoint(MediaBox.Width);
			page.Height = XUnit.FromPoint(MediaBox.Height);
			return document.PageCount;
		}

		/// <summary>Draws the image of a file (the frame-th of a multi-frame file, from 1) into
		/// Rect on the current page, stretched to it; returns the page's id.</summary>
		public int AddImageFile(string path, int frame)
		{
			PdfPage page = document.Pages[Page - 1];
			MemoryStream png = new MemoryStream();
			using (System.Drawing.Image image = System.Drawing.Image.FromFile(path))
			{
				if (frame > 1)
					image.SelectActiveFrame(FrameDimension.Page, frame - 1);
				// PDFsharp reads PNG on every platform (not TIFF or GIF)
				image.Save(png, ImageFormat.Png);
			}
			png.Position = 0;
			using (XGraphics g = XGraphics.FromPdfPage(page))
			using (XImage image = XImage.FromStream(png))
			{
				double top = page.Height.Point - Rect.Bottom - Rect.Height;
				g.DrawImage(image, Rect.Left, top, Rect.Width, Rect.Height);
			}
			return Page;
		}

		public void Save(string path)
		{
			document.Save(path);
		}

		/// <summary>Drops every page: the document is empty again.</summary>
		public void Clear()
		{
			document = new PdfDocument();
			info.Clear();
			Page = 0;
		}
	}
}
