/*
 * Declares an export contract: a default Export, an Export to a named file, and for each of PDF,
 * CSV, XML, RTF and PNG a capability flag paired with its export method.
 */
namespace Velvario.Print
{
    public interface IExportable
    {
        void Export();
        void Export(string FileName);

        bool CanExportPDF { get; }
        void ExportPDF(string FileName);

        bool CanExportCSV { get; }
        void ExportCSV(string FileName);

        bool CanExportXML { get; }
        void ExportXML(string FileName);

        bool CanExportRTF { get; }
        void ExportRTF(string FileName);

        bool CanExportPNG { get; }
        void ExportPNG(string FileName);


        string ExportSuggestedFileName { get; }
    }
}
