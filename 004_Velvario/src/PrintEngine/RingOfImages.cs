/*
 * Keeps a fixed ring of three full-size bitmaps that page images borrow in turn. Each GetNextImage
 * call advances the round-robin index, creates that slot's bitmap on first use and records the
 * requester as its owner. Dispose releases every bitmap that was created.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace Velvario.PrintEngine
{
    public class RingOfImages : IDisposable
    {
        public const int MaximumFullPagesStored = 3;
        public readonly Size PageSize;
        public int CurrentIndex = 0;
        public PageImage Owner = null;

        public class RingImage : IDisposable
        {
            public Bitmap Image = null;
            public PageImage Owner = null;

            public void Dispose()
            {
                if (this.Image != null) this.Image.Dispose();
                this.Image = null;
            }
        }

        /// <summary>
        /// Slots stay null until first requested.
        /// </summary>
        private RingImage[] Images = new RingImage[MaximumFullPagesStored];

        public RingOfImages(Size PageSize)
        {
            this.PageSize = PageSize;
        }
        public RingImage GetNextImage(PageImage WhoNeedsIt)
        {
            int ix = this.NextRoundRobinIndex;
            if (this.Images[ix] == null)
            {
                this.Images[ix] = new RingImage();
                this.Images[ix].Image = new Bitmap(PageSize.Width, PageSize.Height);        // full resolution size
            }

            this.Images[ix].Owner = WhoNeedsIt;
            return this.Images[ix];                                     // pick up the next one available
        }
        /// <summary>
        /// Pre-increments, then wraps to zero at the limit: starting from 0, successive reads give
        /// 1, 2, 0, 1. Reading this property changes state, so the first slot used is 1.
        /// </summary>
        public int NextRoundRobinIndex { get { return (this.CurrentIndex = (++this.CurrentIndex < MaximumFullPagesStored) ? this.CurrentIndex : 0); } }

        public void Dispose()
        {
            foreach (RingImage Image in this.Images)
            {
                if (Image != null)
                {
                    Image.Dispose();
                }
            }
        }
    }
}
