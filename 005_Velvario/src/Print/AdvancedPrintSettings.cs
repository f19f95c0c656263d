using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Print
{
    /// <summary>
    /// The page setup of one view or report, shared by the desktop and the web: paper, orientation
    /// and margins (kept on the printer settings), scaling, borders, header and footer, legend,
    /// page numbers, the timescale range and the other print options; which of them the page-setup
    /// dialog offers (Has*); and the drawing of header, footer and borders on each page.
    /// Margins are in hundredths of an inch, like the rest of System.Drawing.Printing.
    /// </summary>
    public class AdvancedPrintSettings : IDisposable
    {
        #region What is printed
        public ScreenTypes ScreenType;
        public ViewData ViewData;
        public MPPFile mFile;
        public string ReportName = "";
        public string ViewName = "";
        #endregion

        #region Which choices the page-setup dialog offers
        public bool HasBorder = true;
        public bool HasTimescale;
        public bool HasPrintButton = true;
        public bool HasPrintPreviewButton = true;
        public bool HasScaling = true;
        public bool HasScalingFitInto = true;
        public bool HasPageNumber = true;
        public bool HasLegend;
        #endregion

        #region The choices
        public BordersType Borders = BordersType.EveryPage;
        public ScalingType Scaling = ScalingType.Adjust;
        /// <summary>percent of the normal size</summary>
        public int AdjustTo = 100;
        /// <summary>pages wide by pages tall</summary>
        public Size FitTo = new Size(1, 1);
        public LegendType PrintLegend = LegendType.EveryPage;
        public bool PrintNotes;
        public bool PrintBlankPages = true;
        public bool PrintTitle = true;
        public bool PrintColumns;
        public int PrintColumnsCount = 3;
        public bool PrintAllColumns;
        public bool PrintLeftColumnOfPagesOnly;
        public int PrintMonthsPerPage = 1;
        public bool ShowAdditional;
        public AdditionalType ShowAdditionalType = AdditionalType.AfterEveryPage;
        public TimescaleType Timescale = TimescaleType.All;
        public DateTime TimescaleStart = DateTime.Today;
        public DateTime TimescaleFinish = DateTime.Today.AddMonths(1);
        public int FirstPageNumber = 1;
        #endregion

        #region State while printing
        /// <summary>the numbers &amp;[Page] and &amp;[Pages] print</summary>
        public int Current_Page = 1;
        public int Total_Pages = 1;
        /// <summary>header and footer bitmaps the views keep from page to page</summary>
        public Graphics Hdr_Graphics, Ftr_Graphics;
        public Bitmap Hdr_Image, Ftr_Image;
        #endregion

        /// <summary>
        /// Set where no printer may be asked (the web server): page and margins then stay unset.
        /// </summary>
        public bool IgnorePhysicalPrinters;

        private PrinterSettings printerSettings;
        private Margins margins;
        private AdvancedPrintSettings clone;
        // header and footer heights reserved by PrintStart, used by PrintPage; -1 until measured
        private int headerHeight = -1, footerHeight = -1;

        protected AdvancedPrintSettings()
        {
        }

        public AdvancedPrintSettings(SettingType SType, ScreenTypes mSType, ViewData View)
        {
            Init(SType, mSType, View);
        }

        /// <summary>
        /// Takes the view, its file and names, offers the choices that suit reports or views, and
        /// (unless printers are ignored) asks the default printer for paper and orientation, with
        /// half-inch margins.
        /// </summary>
        public void Init(SettingType SType, ScreenTypes mSType, ViewData View)
        {
            ScreenType = mSType;
            ViewData = View;
            if (View != null)
            {
                mFile = View.mFile;
                ViewName = View.Name ?? "";
                PrintLegend = View.LegendType;
            }
            bool view = SType == SettingType.View;
            HasTimescale = view;
            HasLegend = view;
            HasScalingFitInto = view;
            if (!IgnorePhysicalPrinters)
                ConstructSettingsAndMargins(50);
        }

        #region Printer, paper and margins
        public virtual PrinterSettings GetPrinterSettings()
        {
            return printerSettings;
        }

        /// <summary>
        /// Another printer (chosen in the print dialog) keeps the paper, orientation and margins
        /// set here.
        /// </summary>
        public virtual void SetPrinterSettings(PrinterSettings p)
        {
            PageSettings old = printerSettings != null ? printerSettings.DefaultPageSettings : null;
            printerSettings = p;
            if (old != null) SetPageSettings(old);
        }

        /// <summary>
        /// Paper, orientation and margins of ps become those of the printer's page. Mono keeps one
        /// DefaultPageSettings per PrinterSettings, so they are read back from there.
        /// </summary>
        public virtual void SetPageSettings(PageSettings ps)
        {
            if (printerSettings == null) return;
            PageSettings page = printerSettings.DefaultPageSettings;
            if (!ReferenceEquals(page, ps))
            {
                page.PaperSize = ps.PaperSize;
                page.Landscape = ps.Landscape;
            }
            SetMargins(ps.Margins);
        }

        public virtual Margins GetMargins()
        {
            return margins;
        }

        public virtual void SetMargins(Margins m)
        {
            margins = new Margins(m.Left, m.Right, m.Top, m.Bottom);
            if (printerSettings != null)
                printerSettings.DefaultPageSettings.Margins = new Margins(m.Left, m.Right, m.Top, m.Bottom);
        }

        /// <summary>
        /// The default printer's settings, with the same margin on the four sides.
        /// </summary>
        public virtual void ConstructSettingsAndMargins(int margins)
        {
            printerSettings = new PrinterSettings();
            SetMargins(new Margins(margins, margins, margins, margins));
        }

        /// <summary>
        /// Keeps a copy of every choice, so that a dialog can be cancelled (ResetFromClone).
        /// </summary>
        public virtual void SetClone()
        {
            clone = (AdvancedPrintSettings)MemberwiseClone();
            clone.clone = null;
            if (printerSettings != null)
            {
                PageSettings page = printerSettings.DefaultPageSettings;
                clone.printerSettings = (PrinterSettings)printerSettings.Clone();
                clone.printerSettings.DefaultPageSettings.PaperSize = page.PaperSize;
                clone.printerSettings.DefaultPageSettings.Landscape = page.Landscape;
                clone.printerSettings.DefaultPageSettings.Margins = (Margins)page.Margins.Clone();
            }
        }

        /// <summary>
        /// Puts back the choices kept by SetClone.
        /// </summary>
        public virtual void ResetFromClone()
        {
            if (clone == null) return;
            foreach (FieldInfo f in typeof(AdvancedPrintSettings).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.Name != "clone") f.SetValue(this, f.GetValue(clone));
            clone = null;
        }
        #endregion

        #region Page decorations
        /// <summary>
        /// Before the pages are laid out: the area for the content shrinks by the header and the
        /// footer, measured for the width given.
        /// </summary>
        public void PrintStart(ref Size UsefullPageSize)
        {
            SizeF size = UsefullPageSize;
            PrintStart(ref size);
            UsefullPageSize = new Size((int)size.Width, (int)size.Height);
        }

        public void PrintStart(ref SizeF UsefullPageSize)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                int width = (int)UsefullPageSize.Width;
                headerHeight = footerHeight = 0;
                if (ViewData != null)
                {
                    MeasureHF(g, mFile, ViewData.Header_RTF_Left, ViewData.Header_RTF_Center, ViewData.Header_RTF_Right, width, ref headerHeight);
                    MeasureHF(g, mFile, ViewData.Footer_RTF_Left, ViewData.Footer_RTF_Center, ViewData.Footer_RTF_Right, width, ref footerHeight);
                }
            }
            UsefullPageSize.Height -= headerHeight + footerHeight;
        }

        /// <summary>
        /// Draws the header, the footer and the border of page index of doc, then hands back in e
        /// the margin area left between header and footer, where the page's content goes.
        /// </summary>
        public void PrintPage(ref PrintPageEventArgs e, IPrintable doc, int index, bool isActualPrinting = false)
        {
            Current_Page = FirstPageNumber + index;
            Total_Pages = FirstPageNumber - 1 + doc.NumberOfPages;
            Rectangle area = e.MarginBounds;
            Graphics g = e.Graphics;
            int hh = headerHeight, fh = footerHeight;
            if (ViewData != null)
            {
                if (hh < 0) { hh = 0; MeasureHF(g, mFile, ViewData.Header_RTF_Left, ViewData.Header_RTF_Center, ViewData.Header_RTF_Right, area.Width, ref hh); }
                if (fh < 0) { fh = 0; MeasureHF(g, mFile, ViewData.Footer_RTF_Left, ViewData.Footer_RTF_Center, ViewData.Footer_RTF_Right, area.Width, ref fh); }
                DrawAt(g, area.Left, area.Top, ViewData.Header_RTF_Left, ViewData.Header_RTF_Center, ViewData.Header_RTF_Right, area.Width, hh);
                DrawAt(g, area.Left, area.Bottom - fh, ViewData.Footer_RTF_Left, ViewData.Footer_RTF_Center, ViewData.Footer_RTF_Right, area.Width, fh);
            }
            else hh = fh = 0;

            DrawBorder(g, area, doc, index);
            Rectangle body = new Rectangle(area.Left, area.Top + hh, area.Width, area.Height - hh - fh);
            bool more = e.HasMorePages;
            e = new PrintPageEventArgs(g, body, e.PageBounds, e.PageSettings);
            e.HasMorePages = more;
        }

        private void DrawAt(Graphics g, int x, int y, string l, string c, string r, int width, int height)
        {
            if (height <= 0) return;
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(x, y);
            DrawHF(g, mFile, l, c, r, width, height, false);
            g.Restore(state);
        }

        /// <summary>
        /// A frame on every page, or one frame around the whole printout: then each page draws only
        /// its edges that lie on the outside of the grid of pages.
        /// </summary>
        private void DrawBorder(Graphics g, Rectangle r, IPrintable doc, int index)
        {
            if (!HasBorder || Borders == BordersType.None) return;
            if (Borders == BordersType.EveryPage)
            {
                g.DrawRectangle(Pens.Black, r);
                return;
            }
            int columns = Math.Max(1, doc.NumberOfColumns), rows = Math.Max(1, (doc.NumberOfPages + columns - 1) / columns);
            int col = index % columns, row = index / columns;
            if (col == 0) g.DrawLine(Pens.Black, r.Left, r.Top, r.Left, r.Bottom);
            if (col == columns - 1 || index == doc.NumberOfPages - 1) g.DrawLine(Pens.Black, r.Right, r.Top, r.Right, r.Bottom);
            if (row == 0) g.DrawLine(Pens.Black, r.Left, r.Top, r.Right, r.Top);
            if (row == rows - 1 || index + columns >= doc.NumberOfPages) g.DrawLine(Pens.Black, r.Left, r.Bottom, r.Right, r.Bottom);
        }

        /// <summary>
        /// The height the three parts (left, center, right) of a header or footer need at this
        /// width; 0 when all three are empty.
        /// </summary>
        public void MeasureHF(Graphics g, MPPFile file, string l, string c, string r, int width, ref int h)
        {
            float most = 0;
            foreach (string part in new[] { l, c, r })
                most = Math.Max(most, Layout(g, file, part, width, null));
            h = most > 0 ? (int)Math.Ceiling(most) + 4 : 0;
        }

        /// <summary>
        /// Draws the left, center and right parts of a header or footer in the box (0, 0, width, h)
        /// of g, each aligned on its side; clear paints the box white first.
        /// </summary>
        public void DrawHF(Graphics g, MPPFile file, string l, string c, string r, int width, int h, bool clear)
        {
            if (clear) g.Clear(Color.White);
            Layout(g, file, l, width, StringAlignment.Near);
            Layout(g, file, c, width, StringAlignment.Center);
            Layout(g, file, r, width, StringAlignment.Far);
        }

        /// <summary>
        /// Measures (align null) or draws a part, line by line from the top; returns its height.
        /// </summary>
        private float Layout(Graphics g, MPPFile file, string part, int width, StringAlignment? align)
        {
            HeaderFooterText text = HeaderFooterText.Parse(part);
            if (text.IsEmpty) return 0;
            StringFormat sf = StringFormat.GenericTypographic;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float y = 2, scale;
            // GetHeight gives page units; the world transform may scale them (a printout on
            // Mono is drawn in points, scaled to hundredths of an inch)
            using (System.Drawing.Drawing2D.Matrix transform = g.Transform)
                scale = transform.Elements[3];
            foreach (List<HeaderFooterText.Run> line in text.Lines)
            {
                List<Font> fonts = new List<Font>();
                List<string> texts = new List<string>();
                List<float> widths = new List<float>();
                float lineWidth = 0, lineHeight = 0;
                foreach (HeaderFooterText.Run run in line)
                {
                    if (run.Picture != null)
                    {
                        fonts.Add(null); texts.Add(null); widths.Add(run.PictureSize.Width);
                        lineWidth += run.PictureSize.Width;
                        lineHeight = Math.Max(lineHeight, run.PictureSize.Height);
                        continue;
                    }
                    Font f = new Font(run.FontName, run.Size, run.Style);
                    string s = ExpandFields(run.Text, file);
                    float w = g.MeasureString(s, f, PointF.Empty, sf).Width;
                    fonts.Add(f); texts.Add(s); widths.Add(w);
                    lineWidth += w;
                    lineHeight = Math.Max(lineHeight, f.GetHeight(g) / scale);
                }
                if (lineHeight == 0) lineHeight = new Font("Arial", 10).GetHeight(g) / scale;
                if (align != null)
                {
                    float x = align == StringAlignment.Near ? 2 : align == StringAlignment.Center ? (width - lineWidth) / 2 : width - lineWidth - 2;
                    for (int i = 0; i < texts.Count; i++)
                    {
                        if (line[i].Picture != null)
                            g.DrawImage(line[i].Picture, x, y, line[i].PictureSize.Width, line[i].PictureSize.Height);
                        else
                            using (Brush b = new SolidBrush(line[i].Color))
                                g.DrawString(texts[i], fonts[i], b, x, y, sf);
                        x += widths[i];
                    }
                }
                foreach (Font f in fonts) if (f != null) f.Dispose();
                y += lineHeight;
            }
            return y;
        }

        /// <summary>
        /// Replaces the fields the page-setup dialog inserts (&amp;[Page], &amp;[Pages],
        /// &amp;[Date], &amp;[Project Title], ...) by their values; an unknown field stays as it is.
        /// </summary>
        public string ExpandFields(string text, MPPFile file)
        {
            int start = text.IndexOf("&[");
            while (start >= 0)
            {
                int end = text.IndexOf(']', start);
                if (end < 0) break;
                string value = FieldValue(text.Substring(start + 2, end - start - 2), file);
                if (value != null)
                {
                    text = text.Substring(0, start) + value + text.Substring(end + 1);
                    end = start + value.Length - 1;
                }
                start = text.IndexOf("&[", end + 1);
            }
            return text;
        }

        private string FieldValue(string name, MPPFile file)
        {
            switch (name)
            {
                case "Page": return Current_Page.ToString();
                case "Pages": return Total_Pages.ToString();
                case "Date": return DateTime.Now.ToShortDateString();
                case "Time": return DateTime.Now.ToShortTimeString();
                case "View": return ViewName;
                case "Report": return ReportName;
                case "Filter": return ViewData != null ? ViewData.FilterName : "";
                case "Group name": return ViewData != null ? ViewData.GroupName : "";
            }
            if (file == null) return null;
            switch (name)
            {
                case "File": return System.IO.Path.GetFileName((file.mFileName ?? "").Replace('\\', '/'));
                case "File Name and Path": return file.mFileName;
                case "AsOf": return file.Lang != null ? file.Lang.ValueForKey("kReports_AsOf") : "";
            }
            ProjectHeader header = file.ProjectHeader;
            if (header == null) return null;
            switch (name)
            {
                case "Project Title": return header.ProjectTab;
                case "Company": return header.Company;
                case "Manager": return header.Manager;
                case "Subject": return header.Subject;
                case "Author": return header.Author;
                case "Start Date": return DateText(header.StartDate);
                case "Finish Date": return DateText(header.FinishDate);
                case "Current Date": return DateText(header.CurrentDate);
                case "Status Date": return DateText(header.DateStatus);
            }
            return null;
        }

        private static string DateText(object date)
        {
            return date is DateTime d ? d.ToShortDateString() : Convert.ToString(date);
        }
        #endregion

        public void Dispose()
        {
            if (Hdr_Graphics != null) Hdr_Graphics.Dispose();
            if (Ftr_Graphics != null) Ftr_Graphics.Dispose();
            if (Hdr_Image != null) Hdr_Image.Dispose();
            if (Ftr_Image != null) Ftr_Image.Dispose();
            Hdr_Graphics = Ftr_Graphics = null;
            Hdr_Image = Ftr_Image = null;
        }
    }
}
