using System;
using System.Drawing;

namespace Velvario.PrintEngine
{
   /// <summary>
   /// A cache of cached pages that are prepared to draw at any requested zoom level
   /// </summary>
   public class PagesCache : IDisposable
   {
      /// <summary>
      /// the cached pages, one slot per page of the document
      /// </summary>
      private PageImage[] CachedPages;

      /// <summary>
      /// One ring is shared by every page of this cache, so all pages compete for the same three
      /// full-size bitmaps.
      /// </summary>
      public readonly RingOfImages RingOfImages;

      /// <summary>
      /// the document to wich this cache belons,
      /// </summary>
      public readonly IPrintable PrintableDocument;

      public readonly Size SmallImageSize;

      /// <summary>
      /// The margin area and the whole page, handed to each page drawing.
      /// </summary>
      public readonly Rectangle UsefulArea, PageBounds;

      /// <summary>
      /// Clears all contents of the Cache
      /// </summary>
      public void Clear()
      {
         for (int i = 0; i < CachedPages.Length; i++)
         {
            if (CachedPages[i] != null) { CachedPages[i].Dispose(); CachedPages[i] = null; }
         }
      }

      /// <summary>
      /// Creates a new page cache for a PrinnablePreviewControl
      /// </summary>
      /// <param name="doc">IPRintable document to be printed at the preview control
      /// </param>
      /// <param name="smallpagesize">size in pixels of the visualizarion page image This is the
      /// size that the control dims onself to occupy on the screen</param>
      /// <param name="usefulArea">margin area of the page</param>
      /// <param name="pageBounds">the whole page</param>
      public PagesCache(IPrintable doc, Size smallpagesize, Rectangle usefulArea, Rectangle pageBounds)
      {
         PrintableDocument = doc;
         SmallImageSize = smallpagesize;
         UsefulArea = usefulArea;
         PageBounds = pageBounds;
         // There is one slot per page, filled on demand. A zero-page document gives an empty array
         // and every lookup returns null.
         CachedPages = new PageImage[doc.NumberOfPages];
         // Ring bitmaps use the page bounds size, the same rectangle the page drawing receives.
         RingOfImages = new RingOfImages(pageBounds.Size);
      }

      /// <summary>
      /// Looks for a given page. If existing returns it. If nonexisting creates, caches it and returns it.
      /// </summary>
      /// <param name="index">index of the page to look for.</param>
      /// <returns>The Page image of the record in the IPrintable object, or null if the index is out of range</returns>
      public PageImage GetImageForPageOfIndex(int index)
      {
         // Out-of-range indexes return null rather than throwing, so callers need to check the
         // result.
         if (index < 0 || index >= CachedPages.Length) return null;
         PageImage pi = CachedPages[index];
         // The page is created lazily and then reused for this index, so its thumbnail survives
         // later lookups.
         if (pi == null) CachedPages[index] = pi = new PageImage(PrintableDocument, index, SmallImageSize, RingOfImages, UsefulArea, PageBounds);
         return pi;
      }

      #region IDisposable Members

      /// <summary>
      /// Pages release their own thumbnails first, then the ring frees the shared full-size
      /// bitmaps.
      /// </summary>
      public void Dispose()
      {
         for (int i = 0; i < CachedPages.Length; i++)
         {
            if (CachedPages[i] != null) CachedPages[i].Dispose();
         }
         RingOfImages.Dispose();
      }
      #endregion

   }
}
