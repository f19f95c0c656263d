/*
 * Test document that draws a grid of labelled gray boxes inside the page margins. It reports a
 * fixed 32 by 32 layout, never has blank pages, and takes its page settings from the default
 * printer.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Velvario.PrintEngine
{
   /// <summary>
   /// implements a IPrintable just for test purposes
   /// </summary>
   public class IPrintableTest : IPrintable
   {
      #region IPrintable Members
      public void PrintStart(RectangleF UsefullPageSize)
      {
      }

      public void PrintEnd()
      {
      }

      public void PrintPage(PrintPageEventArgs e, int index, bool isActualPrinting = false)
      {
         e.Graphics.DrawRectangle(Pens.Black, e.MarginBounds);
         // Clipping to the margins cuts off boxes that would cross the right or bottom margin.
         e.Graphics.SetClip(e.MarginBounds);
         Font f = new Font("Arial", 8);
         const int w = 100;
         const int h = 17;
         // Boxes step by twice their size, leaving a one-box gap; with a left margin of 100, boxes
         // start at x = 100, 300, 500 and so on.
         for (int x = e.MarginBounds.Left; x < e.MarginBounds.Right; x += 2 * w)
            for (int y = e.MarginBounds.Top; y < e.MarginBounds.Bottom; y += 2 * h)
            {
               Rectangle r = new Rectangle(x, y, w, h);
               e.Graphics.DrawString("test " + index + " - " + x, f, Brushes.Black, r);
               e.Graphics.DrawRectangle(Pens.Gray, r);
            }
         // Writes the margin rectangle's coordinates in red near its top-left corner.
         e.Graphics.DrawString(e.MarginBounds.ToString(), f, Brushes.Red, e.MarginBounds.X + 10,
            e.MarginBounds.Y + 10);
      }

      public bool IsPageBlank(int index) { return false; }
      public void SetPageIsBlank(int index) { }
      public bool PrintBlankPages { get { return true; } }
      public bool HasDataToPrint { get { return true; } }
      public void ResetPagesCounters() { }
      /// <summary>
      /// 32 * 32 - 1 gives 1023.
      /// </summary>
      public int NumberOfPages { get { return NumberOfRows * NumberOfColumns - 1; } }
      public int NumberOfRows { get { return 32; } }
      public int NumberOfColumns { get { return 32; } }
      public System.Drawing.Printing.PageSettings PageSettings
      {
         get
         {
            // A new PrinterSettings is built on each read, so every call returns settings from a
            // fresh object.
            return new PrinterSettings().DefaultPageSettings;
         }
      }

      public string Name { get { return "Testing engine"; } }


      #endregion

   }
}
