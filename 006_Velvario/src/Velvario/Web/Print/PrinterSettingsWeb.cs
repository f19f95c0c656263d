/*
 * Works out the page geometry for printing a screen or a report: page size and name, orientation,
 * margins in pixels, and the printable area inside the margins. The two Page constructors read
 * everything from request cookies through SharedConstruct. The third constructor takes explicit
 * values instead. Both paths swap width and height to match the orientation, copy the result to
 * PageSize, and then subtract the margins from UsefulSizePixels.
 */
using System;
using System.Web.UI;
using Velvario.HPV_Solo.Screens;
using Velvario.ZENBETRO.Mpp;
using Velvario.PrintEngine;
using Velvario.Web.HReports;
using Velvario.HReports;
using System.Globalization;
using System.Drawing;

namespace Velvario.Web.Print
{
    public class PrinterSettingsWeb
    {
        /// <summary>
        /// Full page size in pixels after the orientation swap, with margins not subtracted.
        /// </summary>
        public System.Drawing.Size PageSize;
        /// <summary>
        /// Holds the page size at first, then the printable area once the margins are subtracted.
        /// </summary>
        public System.Drawing.Size UsefulSizePixels;
        public String PageSizeName = "A4";

        public bool Landscape = true;

        public MPPFile mpp;
        public ScreenControl sc;
        public ReportBase rb;

        /// <summary>
        /// True only when built with a ReportBase; in that case sc is null, and otherwise rb is
        /// null.
        /// </summary>
        public bool isReport;

        /// <summary>
        /// Margins are in pixels at 96 per inch.
        /// </summary>
        public int MarginLeft;
        public int MarginBottom;
        public int MarginRight;
        public int MarginTop;

        public PrinterSettingsWeb(Page page, MPPFile mpp, ScreenControl sc)
        {
            this.mpp = mpp;
            this.sc = sc;
            this.isReport = false;
            this.rb = null;
            this.SharedConstruct(page);
        }

        public PrinterSettingsWeb(Page page, MPPFile mpp, ReportBase rb)
        {
            this.mpp = mpp;
            this.rb = rb;
            this.isReport = true;
            this.sc = null;
            this.SharedConstruct(page);
        }

        /// <summary>
        /// Expects the cookies HPVPageSize, HPVPageOrientationLanscape, HPVPageUnitsCentimeters and
        /// the four HPVMargins cookies; the Value reads assume each one is present.
        /// </summary>
        private void SharedConstruct(Page page)
        {
            // The cookie carries "width,height" in pixels, with the comma possibly URL-encoded as
            // %2C.
            String pageSize = page.Request.Cookies["HPVPageSize"].Value.Replace("%2C", ",");
            String[] dims = pageSize.Split(new char[] { ',' });
            this.UsefulSizePixels = new System.Drawing.Size(int.Parse(dims[0]), int.Parse(dims[1]));

            //Automatically determine the name of this page size.
            this.PageSizeName = "";
            bool knownHeight = false;
            // The size of the same width and height names the page (Letter and Legal share their
            // width), or the constructor throws below.
            foreach (PageSize ps in PageSetup.GetPageSizes(null))
            {
                if (ps.SizePixels.Width == this.UsefulSizePixels.Width && ps.SizePixels.Height == this.UsefulSizePixels.Height)
                {
                    this.PageSizeName = ps.Name;
                    knownHeight = true;
                }
            }

            if ("" == this.PageSizeName || !knownHeight)
            {
                throw new Exception("Unknown page size");
            }

            // The page-size match above uses the cookie's own width/height order, before this
            // orientation swap.
            this.Landscape = page.Request.Cookies["HPVPageOrientationLanscape"].Value == "true";

            // Swaps when the shape disagrees with the flag, e.g. 800x1100 with landscape true
            // becomes 1100x800.
            if ((this.Landscape && this.UsefulSizePixels.Width < this.UsefulSizePixels.Height) || (this.UsefulSizePixels.Width > this.UsefulSizePixels.Height && !this.Landscape))
            {
                int temp = this.UsefulSizePixels.Width;
                this.UsefulSizePixels.Width = this.UsefulSizePixels.Height;
                this.UsefulSizePixels.Height = temp;
            }

            // Size is a struct, so this copy keeps the full page while UsefulSizePixels is shrunk
            // below.
            this.PageSize = this.UsefulSizePixels;

            {
                // Margin cookies use "." as the separator; it is swapped for the culture's
                // separator so float.Parse reads "1.5" as 1,5 in comma cultures.
                String fixSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                // Centimeters become inches, e.g. 2.5 cm → 0.984 in × 96 = 94.49, truncated to 94
                // px.
                float UnitMultiplier = (page.Request.Cookies["HPVPageUnitsCentimeters"].Value == "true" ? 0.39370078f : 1.0f);

                MarginLeft = (int)(UnitMultiplier * float.Parse(page.Request.Cookies["HPVMarginsLeft"].Value.Replace(".", fixSeparator)) * 96.0f);
                MarginBottom = (int)(UnitMultiplier * float.Parse(page.Request.Cookies["HPVMarginsBottom"].Value.Replace(".", fixSeparator)) * 96.0f);
                MarginRight = (int)(UnitMultiplier * float.Parse(page.Request.Cookies["HPVMarginsRight"].Value.Replace(".", fixSeparator)) * 96.0f);
                MarginTop = (int)(UnitMultiplier * float.Parse(page.Request.Cookies["HPVMarginsTop"].Value.Replace(".", fixSeparator)) * 96.0f);

                if (MarginLeft < 0 || MarginBottom < 0 || MarginRight < 0 || MarginTop < 0)
                {
                    throw new Exception("Invalid margins");
                }

                this.UsefulSizePixels.Width -= MarginLeft + MarginRight;
                this.UsefulSizePixels.Height -= MarginBottom + MarginTop;
            }
        }

        /// <summary>
        /// Margins is one pixel value applied to all four sides.
        /// </summary>
        public PrinterSettingsWeb(MPPFile mpp, ScreenControl sc, int Width, int Height, bool Landscape, int Margins)
        {
            this.mpp = mpp;
            this.sc = sc;
            isReport = false;
            rb = null;
            this.UsefulSizePixels = new System.Drawing.Size(Width, Height);

            //Automatically determine the name of this page size.
            this.PageSizeName = "";
            // Matches on width alone, so when several sizes share a width the last listed wins;
            // with no match the name stays empty and nothing throws.
            foreach (PageSize ps in PageSetup.GetPageSizes(null))
            {
                if (ps.SizePixels.Width == this.UsefulSizePixels.Width)
                {
                    this.PageSizeName = ps.Name;
                }
            }

            this.Landscape = Landscape;

            if ((this.Landscape && this.UsefulSizePixels.Width < this.UsefulSizePixels.Height) || (this.UsefulSizePixels.Width > this.UsefulSizePixels.Height && !this.Landscape))
            {
                int temp = this.UsefulSizePixels.Width;
                this.UsefulSizePixels.Width = this.UsefulSizePixels.Height;
                this.UsefulSizePixels.Height = temp;
            }

            this.PageSize = this.UsefulSizePixels;

            this.MarginLeft = Margins;
            this.MarginBottom = Margins;
            this.MarginRight = Margins;
            this.MarginTop = Margins;

            this.UsefulSizePixels.Width -= MarginLeft + MarginRight;
            this.UsefulSizePixels.Height -= MarginBottom + MarginTop;
        }
    }
}
