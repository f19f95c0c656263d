/*
 * Supplies print settings that work without any physical printer: the constructor sets
 * IgnorePhysicalPrinters before calling the inherited Init, and every printer, page, margin and
 * clone override either returns null or does nothing.
 */
using System.Drawing.Printing;
using System.Drawing;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.ZENBETRO.Print
{
    //Suppose no printer installed on web server
    public class AdvancedPrintSettings_NoPrinter : AdvancedPrintSettings
    {
        public AdvancedPrintSettings_NoPrinter(
            SettingType SType, 
            ScreenTypes mSType, 
            ViewData View)
        {
            // Assigned before Init so the flag is already true during that call.
            IgnorePhysicalPrinters = true;
            Init(SType, mSType, View);
        }

        /// <summary>
        /// Public field whose default is 300 wide by 200 high.
        /// </summary>
        public Size PageSizePixels = new Size(300, 200);

        public override PrinterSettings GetPrinterSettings()
        {
            // Callers receive null rather than printer settings and must handle it.
            return null;
        }

        public override void ResetFromClone()
        {
            return;
        }

        public override void SetClone()
        {
            return;
        }

        public override void SetPageSettings(PageSettings ps)
        {
            return;
        }

        public override void SetPrinterSettings(PrinterSettings p)
        {
            return;
        }

        public override void SetMargins(Margins m)
        {
            return;
        }

        public override void ConstructSettingsAndMargins(int margins)
        {
            return;
        }

        public override Margins GetMargins()
        {
            // Callers receive null rather than margins.
            return null;
        }
    }
}
