using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Velvario.PrintEngine
{
   /// <summary>
   /// Holds one page of a document: a shared full-size image borrowed from the ring and a small
   /// image of its own kept for thumbnails.
   /// </summary>
   public class PageImage : IDisposable
   {
      /// <summary>
      /// the document where the page is
      /// </summary>
      public IPrintable PrintableDocument;

      public PageSettings PageSettings { get { return PrintableDocument.PageSettings; } }

      /// <summary>
      /// index of the page
      /// </summary>
      public int PageIndex;

      /// <summary>
      /// Contains the full page image, taken from the ring of images.
      /// The image is cleared to white before the page is drawn.
      /// It has just the page data.
      /// </summary>
      public Bitmap Image
      {
         get
         {
            // Another page can take the ring slot at any time, so ownership is checked on each
            // access and the page is drawn again once the slot has been lost.
            if (RingImage == null || RingImage.Owner != this)
            {
               RingImage = RingOfImages.GetNextImage(this);
               Graphics graph = Graphics.FromImage(RingImage.Image);
               graph.Clear(Color.White);
               // Margins come from the useful area of the page and the page bounds come from the
               // settings, so the page is drawn at the same size as the ring bitmap.
               PrintPageEventArgs ppe = new PrintPageEventArgs(graph, UsefulArea, PageBounds,
                  PageSettings);
               // sets the graphics at the correct position and center
               PrintableDocument.PrintPage(ppe, PageIndex, false);
               // The hatch is drawn only when blank pages are not being printed, so those pages
               // show up as skipped in the preview.
               if (!PrintableDocument.PrintBlankPages)
               {
                  if (PrintableDocument.IsPageBlank(PageIndex))
                  {
                     System.Drawing.Drawing2D.HatchBrush hb = new System.Drawing.Drawing2D.HatchBrush(
                        System.Drawing.Drawing2D.HatchStyle.Percent25,
                        Color.Gray, Color.Transparent);
                     graph.FillRectangle(hb, PageBounds);
                  }
               }
               graph.Dispose();
               // The time is updated only on a redraw, so the < and > operators compare the last
               // render time, not the last access.
               TimeOfCreation = System.DateTime.Now;
            }
            // The returned bitmap is owned by the ring and can be redrawn for another page later,
            // so callers should not keep it.
            return RingImage.Image;
         }
      }

      public bool HasBigImageInStorage { get { return _Image != null; } }

      private Bitmap _Image;

      private Bitmap _ImageSmall;

      /// <summary>
      /// Contains the page image scaled to SmallImageSize
      /// It has just the page data.
      /// </summary>
      public Bitmap ImageSmall
      {
         get
         {
            // The thumbnail is made once and then kept. It reads Image, which may take a ring slot
            // away from another page.
            if (_ImageSmall == null)
            {
               _ImageSmall = new Bitmap(SmallImageSize.Width, SmallImageSize.Height);
               Graphics graph = Graphics.FromImage(_ImageSmall);
               graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
               graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
               graph.DrawImage(Image, 0, 0, SmallImageSize.Width, SmallImageSize.Height);
               graph.Dispose();
            }
            return _ImageSmall;
         }
      }

      public bool HasSmallImageInStorage { get { return _ImageSmall != null; } }

      /// <summary>
      /// stores the timestamp of last time this image was drawn
      /// </summary>
      public DateTime TimeOfCreation = DateTime.Now;

      /// <summary>
      /// size of the image for preview
      /// </summary>
      public Size SmallImageSize;

      /// <summary>
      /// margin area and whole page, in the page's hundredths of an inch
      /// </summary>
      public Rectangle UsefulArea, PageBounds;

      /// <summary>
      /// Initializes the PageImage
      /// </summary>
      /// <param name="doc">document where the page is</param>
      /// <param name="pageindex">Index of the page</param>
      /// <param name="smallpagesize">size of the image for preview</param>
      /// <param name="RingOfImages">ring that provides the full page images</param>
      /// <param name="usefulArea">margin area of the page</param>
      /// <param name="pageBounds">the whole page</param>
      public PageImage(IPrintable doc, int pageindex, System.Drawing.Size smallpagesize,
         RingOfImages RingOfImages, Rectangle usefulArea, Rectangle pageBounds)
      {
         UsefulArea = usefulArea;
         PageBounds = pageBounds;
         PrintableDocument = doc;
         PageIndex = pageindex;
         SmallImageSize = smallpagesize;
         this.RingOfImages = RingOfImages;
      }

      /// <summary>
      /// compares PageImages using their TimeOfCreation. Usefull when searching for 
      /// unused images for Cache, to be deleted
      /// </summary>
      /// <param name="p1"></param>
      /// <param name="p2"></param>
      /// <returns>true if first is less than second</returns>
      public static bool operator <(PageImage p1, PageImage p2) { return p1.TimeOfCreation < p2.TimeOfCreation; }
      /// <summary>
      /// compares PageImages using their TimeOfCreation. Usefull when searching for 
      /// unused images for Cache.
      /// </summary>
      /// <param name="p1"></param>
      /// <param name="p2"></param>
      /// <returns>true if first is greatter than second</returns>
      public static bool operator >(PageImage p1, PageImage p2) { return p1.TimeOfCreation > p2.TimeOfCreation; }

      /// <summary>
      /// This always returns false.
      /// </summary>
      public bool CallbackFunction() { return false; }

      public RingOfImages RingOfImages;
      public RingOfImages.RingImage RingImage;

      #region IDisposable Members

      /// <summary>
      /// Only images this page owns are released. The ring slot belongs to RingOfImages and is left
      /// alone.
      /// </summary>
      public void Dispose()
      {
         if (_Image != null)
         {
            _Image.Dispose();
            _Image = null;
         }
         if (_ImageSmall != null)
         {
            _ImageSmall.Dispose();
            _ImageSmall = null;
         }
      }
      #endregion

   }
}
