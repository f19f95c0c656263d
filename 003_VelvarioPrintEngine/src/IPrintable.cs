using System.Drawing;
using System.Drawing.Printing;

namespace Velvario.PrintEngine
{
   /// <summary>
   /// Contract that a document fulfils so the engine can preview and print it page by page.
   /// </summary>
   public interface IPrintable
   {
      // called befor any paging operation
      void PrintStart(Rectangle UsefullPageSize);

      // called after any paging operation
      void PrintEnd();

      //
      // called from zero to NumberOfPages when sending it to PrintDocument.Printer. The index is passed and
      // you can define a WHOLE PAGE in the PrintPageEventArgs e using e.MarginBounds
      // and then outputing it through e.Graphics
      void PrintPage(PrintPageEventArgs e, int index);


      /// <summary>
      /// Tells if the page has data to print
      /// </summary>
      /// <param name="index"></param>
      /// <returns>true if the page does not contain data</returns>
      bool IsPageBlank(int index);

      /// <summary>
      /// tells the document that the page has no data and should not be printed
      /// If the page already contains data this operation should be ignored
      /// </summary>
      /// <param name="index">zero based index</param>
      void SetPageIsBlank(int index);

      /// <summary>
      /// idicates if blank pages should be printed or not
      /// </summary>
      bool PrintBlankPages { get; }

      /// <summary>
      /// Indicates if there is data to print
      /// </summary>
      bool HasDataToPrint { get; }

      /// <summary>
      /// Resets the page counters
      /// </summary>
      void ResetPagesCounters();

      /// <summary>
      /// Number of pages of the document.
      /// </summary>
      int NumberOfPages { get; }

      /// <summary>
      /// Rows times columns is not required to equal NumberOfPages. The test document returns one
      /// page fewer.
      /// </summary>
      int NumberOfRows { get; }
      int NumberOfColumns { get; }

      /// <summary>
      /// Pages parameters. Set the parameters in this object not in the PrintDocument
      /// </summary>
      PageSettings PageSettings { get; }

      /// <summary>
      /// Name of the document to be displayed on print list
      /// </summary>
      string Name { get; }

   }
}
