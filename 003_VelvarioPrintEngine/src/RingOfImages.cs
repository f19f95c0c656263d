using System;
using System.Drawing;

namespace Velvario.PrintEngine
{
   /// <summary>
   /// This is a ring of images used in PrintEngine.PageImage
   /// every page of a document needs an image as big as the page.
   /// In order to lower the total memory used a ring is used.
   /// The PagesCache is used to request an image. A reference
   /// is then made to the image in the ring. If a new image is requested
   /// the next image is taken from the ring and handed back.
   /// Using this approach the number of images in memory is fixed to the Ring Size.
   /// </summary>
   public class RingOfImages : IDisposable
   {
      /// <summary>
      /// At most three full-page bitmaps exist at once, however many pages the document has.
      /// </summary>
      public const int MaximumFullPagesStored = 3;

      public readonly Size PageSize;

      /// <summary>
      /// pointer to the last image in use
      /// </summary>
      public int CurrentIndex = 0;

      /// <summary>
      /// The ring itself never sets or reads this field. Ownership is tracked for each slot in
      /// RingImage.Owner.
      /// </summary>
      public PageImage Owner;

      private RingImage[] Images = new RingImage[MaximumFullPagesStored];

      /// <summary>
      /// Images are associated to CachedPages
      /// </summary>
      /// <param name="PageSize">image size in pixels</param>
      public RingOfImages(Size PageSize)
      {
         this.PageSize = PageSize;
      }

      /// <summary>
      /// Returns the next image 
      /// </summary>
      /// <returns></returns>
      public RingImage GetNextImage(PageImage WhoNeedsIt)
      {
         // The index moves forward before use, so the first request gets slot 1, then 2, then 0.
         int index = NextRoundRobinIndex;
         if (Images[index] == null)
         {
            Images[index] = new RingImage();
            // Slots are created lazily and then reused. The bitmap is not cleared here, so the new
            // owner has to redraw it.
            Images[index].Image = new Bitmap(PageSize.Width, PageSize.Height);
         }
         // Reassigning a slot silently takes it from its previous owner, and that page notices
         // through its Owner check.
         Images[index].Owner = WhoNeedsIt;
         return Images[index];
      }


      /// <summary>
      /// Calculates the index of the next image in ring and returns it.
      /// </summary>
      public int NextRoundRobinIndex { get { return CurrentIndex = (CurrentIndex = CurrentIndex + 1) < MaximumFullPagesStored ? CurrentIndex : 0; } }

      public void Dispose()
      {
         // clear the Ring
         for (int i = 0; i < MaximumFullPagesStored; i++)
         {
            if (Images[i] != null) Images[i].Dispose();
         }
     }

      public class RingImage : IDisposable
      {
         public Bitmap Image;
         /// <summary>
         /// the PageImage who owns the image
         /// </summary>
         public PageImage Owner;

         public void Dispose()
         {
            if (Image != null)
            {
               Image.Dispose();
            }
         }
      }


   }
}
