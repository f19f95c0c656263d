/*
 * Holds the settings shared by the reports of a project file and carries out their export. A
 * report keeps its type, destination, table, filter, sort, grid, page settings and RTF header and
 * footer texts, and looks tables and filters up by name in the parent file. Export shows a save
 * dialog offering the formats whose CanExport properties return true. It then dispatches on the
 * chosen file's extension to ExportPDF, ExportCSV, ExportXML, ExportRTF or ExportPNG, which
 * derived reports override. PDF and PNG export render the report's pages through
 * PrintEngine.IPrintable. The base ReadReport, PrintPreview, Print and CSV, XML and Word exports
 * do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using System.Drawing;
using Velvario.Print;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using PdfSharp.Pdf;

namespace Velvario.HReports
{
    public class ReportBase : IExportable
    {

        private ReportTypesEnum mReportType;
        private ReportDestinationEnum mReportDest;
        private ReportImageEnum mReportImg;

        private ClassType m_ReportClassType;

        private MPPFile mFile;
        private string mReportName;
        public bool CanBeCustomized;

        public Sort Sort;
        public Table mTable;
        public Filter mFilter;
        public RGridControl mGrid;
        public AdvancedPrintSettings PageSettings;

        /// <summary>
        /// Left and right header and footer texts start empty; the center ones are set to RTF in
        /// the constructor.
        /// </summary>
        public string Header_RTF_Left = "";
        public string Header_RTF_Center;
        public string Header_RTF_Right = "";

        public string Footer_RTF_Left = "";
        public string Footer_RTF_Center;
        public string Footer_RTF_Right = "";

        public int iColsCount = -1;

        public SizeF AvailablePageSize;

        /// <summary>
        /// Texts read from the file's language table in the constructor.
        /// </summary>
        public string KeyMessageSucces;
        public string KeyMessageSuccesTitle;

        public string KeyAsOf;

        public virtual ReportTypesEnum ReportType
        {
            get { return mReportType; }
            set { mReportType = value; }
        }
        public virtual ReportDestinationEnum ReportDest
        {
            get { return mReportDest; }
            set { mReportDest = value; }
        }
        public virtual ReportImageEnum ReportImg
        {
            get { return mReportImg; }
            set { mReportImg = value; }
        }

        public ClassType ReportClassType
        {
            get { return m_ReportClassType; }
            set { m_ReportClassType = value; }
        }

        public virtual MPPFile ParentFile
        {
            get { return mFile; }
            set { mFile = value; }
        }

        public virtual string Name
        {
            get { return mReportName; }
            set { mReportName = value; }
        }

        /// <summary>
        /// mMPPFile is used only to read language strings and is not stored. ParentFile stays null
        /// until it is set, and GetFilterByName, GetTableByName, GetMPPCurrentDate and
        /// ExportSuggestedFileName need it set first.
        /// </summary>
        public ReportBase(MPPFile mMPPFile)
        {
            this.AvailablePageSize = new System.Drawing.Size(0, 0);

            KeyMessageSucces = mMPPFile.Lang.ValueForKey("kReportMessageSucces");
            KeyMessageSuccesTitle = mMPPFile.Lang.ValueForKey("kReportMessageSuccesTitle");

            KeyAsOf = mMPPFile.Lang.ValueForKey("kReports_AsOf");

            // Default center header and footer: centered Arial at 8 points (fs16 counts
            // half-points), with &[...] placeholders for report name, date, project title, manager
            // and page number.
            this.Header_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16&[Report] &[AsOf] &[Date]\\par&[Project Title]\\par&[Manager]\\par\\par}";
            this.Footer_RTF_Center = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Arial;}}{\\*\\generator Riched20 5.50.30.2002;}\\viewkind4\\uc1\\pard\\qc\\f0\\fs16 Page &[Page]\\par}";
        
        }

    
        /// <summary>
        /// Returns the first filter in the file with exactly this name, skipping null entries;
        /// returns null when none matches.
        /// </summary>
        public Filter GetFilterByName(string sFilterName)
        {

            Filter filter = null;
            foreach (Filter f in mFile.Filters)
            {
                if (f != null)
                    if (f.Name == sFilterName)
                    {
                        filter = f;
                        break;
                    }

            }
            return filter;
        }

        /// <summary>
        /// Returns the first table matching both the name and the resource flag, or null.
        /// </summary>
        public Table GetTableByName(string sTableName, bool bResourceFlag)
        {

            // The risk report table is not looked up. A new table is built on each call,
            // bResourceFlag is ignored, and its third column is set to the file's risk field.
            if (sTableName == "Risk Report Table")
            {

                Table table = new Table(sTableName,false, 
                     ParentFile.Lang);
                table.AutoAdjust = true;
                ((Column)table.Columns[2]).FieldType = ParentFile.RiskManagement.RiskFieldId;
                return table;
            }

            Table key = null;
            foreach (Table table in ParentFile.Tables)
            {
                if ((table.Name == sTableName) && (table.ResourceFlag == bResourceFlag))
                {
                    key = table;
                    break;
                }
            }
            return key;

        }
        public virtual void ReadReport(string RepName)
        { }


        public virtual void PrintPreview()
        {
        }
        public virtual void Print()
        {
        }

        /// <summary>
        /// Today's date, formatted by the file's view-date options.
        /// </summary>
        public string GetMPPCurrentDate()
        {
            return mFile.OptionsViewDate.GetDefaultDate(DateTime.Now, mFile);
        }

        /// <summary>
        /// Offers only the formats this report supports. When there are none, a message is shown
        /// and no dialog opens.
        /// </summary>
        public virtual void Export()
        {
            SaveFileDialog mDialog = new SaveFileDialog();

            mDialog.AddExtension = true;
            mDialog.FileName = ExportSuggestedFileName;

            // Each enabled format adds a "description|pattern|" pair, and the trailing bar is
            // removed afterwards. Example: with PDF and PNG enabled the filter becomes "PDF
            // export(*.pdf)|*.pdf|Image file(*.png)|*.png".
            string sFilter = "";

            if (CanExportPDF)
                sFilter += "PDF export(*.pdf)|*.pdf|";

            if (CanExportCSV)
                sFilter += "Excel export(*.csv)|*.csv|";

            if (CanExportXML)
                sFilter += "XML File(*.xml)|*.xml|";

            if (CanExportRTF)
                sFilter += "Word Document(*.doc)|*.doc|";

            if (CanExportPNG)
                sFilter += "Image file(*.png)|*.png|";

            if (sFilter == "")
            {
                VelvarioCustomControls.HMessageBox.Show("Export not supported");
                return;
            }
            else
            {
                sFilter = sFilter.Remove(sFilter.Length - 1, 1);
            }

            mDialog.Filter = sFilter;
            mDialog.FilterIndex = 0;

            // Cancel exports nothing; the dialog is disposed once ShowDialog and any export have
            // returned.
            if (mDialog.ShowDialog() == DialogResult.OK)
            {
                this.Export(mDialog.FileName);
            }

            mDialog.Dispose();
        }

        /// <summary>
        /// Picks the export by the file name's ending, ignoring case: the last occurrence of the
        /// extension must sit at the very end. Example: "Plan.PDF" lowercases to "plan.pdf", where
        /// ".pdf" is found at 4 = 8 - 4, so ExportPDF runs. The checks are separate ifs, and a name
        /// with any other ending exports nothing.
        /// </summary>
        public virtual void Export(string FileName)
        {
            if (FileName.ToLowerInvariant().LastIndexOf(".pdf") == FileName.Length - ".pdf".Length)
            {
                this.ExportPDF(FileName);
            }
            if (FileName.ToLowerInvariant().LastIndexOf(".csv") == FileName.Length - ".csv".Length)
            {
                this.ExportCSV(FileName);
            }
            if (FileName.ToLowerInvariant().LastIndexOf(".xml") == FileName.Length - ".xml".Length)
            {
                this.ExportXML(FileName);
            }
            if (FileName.ToLowerInvariant().LastIndexOf(".doc") == FileName.Length - ".doc".Length)
            {
                this.ExportRTF(FileName);
            }
            if (FileName.ToLowerInvariant().LastIndexOf(".png") == FileName.Length - ".png".Length)
            {
                this.ExportPNG(FileName);
            }
        }

        /// <summary>
        /// The current culture's list separator, such as "," in en-US.
        /// </summary>
        public string CommaInternational
        {
            get 
            {
                return (System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
            }
        }

        /// <summary>
        /// Appends Text plus a newline at the end of the box, then selects exactly the appended
        /// range and gives it a copy of the font and the alignment. The selection stays on that
        /// range, and the next call's start is read from TextLength, not from the selection.
        /// </summary>
        public void WriteRTF(RichTextBox rtfBox, string Text, System.Drawing.Font fTextFont, HorizontalAlignment strAlign)
        {
            int selectionPositionStart = rtfBox.TextLength;
            rtfBox.AppendText(Text + "\n");
            int selectionPositionEnd = rtfBox.TextLength;
            rtfBox.SelectionStart = selectionPositionStart;
            rtfBox.SelectionLength = selectionPositionEnd - selectionPositionStart;
            rtfBox.SelectionFont = new System.Drawing.Font(fTextFont.FontFamily, fTextFont.Size, fTextFont.Style);
            rtfBox.SelectionAlignment = strAlign;
        }

        /// <summary>
        /// Measures the pixel width of sTemp in fFont. It lays the text out in a temporary
        /// unwrapped RichTextBox and reads the x position just after the last character. The box is
        /// disposed before the width is returned.
        /// </summary>
        public int GetRTFLength(string sTemp, System.Drawing.Font fFont)
        {
            RichTextBox richTextBox = new RichTextBox();

            richTextBox.WordWrap = false;
            richTextBox.Text = sTemp;

            richTextBox.SelectionStart = 0;

            richTextBox.SelectionLength = richTextBox.TextLength;
            richTextBox.SelectionFont = fFont ;
            
            int titleWidth = richTextBox.GetPositionFromCharIndex(richTextBox.TextLength).X;
            
            richTextBox.Clear();
            richTextBox.Dispose();
            return titleWidth;
        }

        public virtual bool CanExportPDF
        {
            get { return true; }
        }

        /// <summary>
        /// Renders each cached preview page as an image and places one image on each PDF page, then
        /// opens the finished file. An error of the export is shown to the user in a message box.
        /// </summary>
        public virtual void ExportPDF(string FileName)
        {
            // The cursor is reset after the finally block, so it is restored after a failure as
            // well.
            Cursor.Current = Cursors.WaitCursor;

            PrintEngine.IPrintable mImg = this as PrintEngine.IPrintable;
            PrintPreview2 mPreview = null;

            string ImageFileName = FileName.Substring(0, FileName.LastIndexOf("."));

            try
            {
                // The preview is built only to obtain its page cache; it is closed and disposed in
                // the finally block.
                mPreview = new PrintPreview2(mImg, PageSettings.ViewData, Global.lang, false);

                PrintEngine.PagesCache mCache = mPreview.GetPagesCache();

                PdfDocument pdfDocument = new PdfDocument();

                // Pages are fetched by index until the cache returns null, giving one PDF page per
                // cached image.
                int iIndx = 0;
                PrintEngine.PageImage pageimage = mCache.GetImageForPageOfIndex(iIndx);
                while (pageimage != null)
                {
                    PdfPage pdfpage = pdfDocument.AddPage();

                    // Pages are portrait unless the report's page settings ask for landscape,
                    // which then applies to every page alike.
                    if (mImg.PageSettings.Landscape)
                    {
                        pdfpage.Orientation = PdfSharp.PageOrientation.Landscape;
                    }

                    PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfpage);

                    DrawImage(gfx, pageimage.Image);

                    iIndx++;
                    pageimage = mCache.GetImageForPageOfIndex(iIndx);
                }

                

                pdfDocument.Save(FileName);

                // The file is saved: a system that cannot open it shows no export error.
                try { System.Diagnostics.Process.Start(FileName); }
                catch (Exception) { }
            }
            catch (Exception ex) { VelvarioCustomControls.HMessageBox.Show(ex.Message); }
            finally
            {
                if (mPreview != null)
                {

                    mPreview.Close();
                    mPreview.Dispose();
                }
            }

            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// CSV, XML and Word exports are off by default. A derived report enables one by overriding
        /// its CanExport property and its Export method.
        /// </summary>
        public virtual bool CanExportCSV
        {
            get { return false; }
        }

        public virtual void ExportCSV(string FileName)
        {
        }

        public virtual bool CanExportXML
        {
            get { return false; }
        }

        public virtual void ExportXML(string FileName)
        {
        }

        public virtual bool CanExportRTF
        {
            get { return false; }
        }

        public virtual void ExportRTF(string FileName)
        {
        }
        
        /// <summary>
        /// True exactly when the report implements PrintEngine.IPrintable, the interface both image
        /// exports render through.
        /// </summary>
        public virtual bool CanExportPNG
        {
            get { return (this is PrintEngine.IPrintable); }
        }

        /// <summary>
        /// Writes one PNG per printed page, drawn into one reused bitmap the size of the page
        /// bounds and named after FileName without its extension. Example: for "Plan.png" with 12
        /// pages, iLength is 2 and page 3 is saved as "Plan - Page 03.png". A report that is not
        /// IPrintable writes nothing.
        /// </summary>
        public virtual void ExportPNG(string FileName)
        {
            if (this is PrintEngine.IPrintable == false) return;

            PrintEngine.IPrintable mImg = (PrintEngine.IPrintable)this;

            string ImageFileName = FileName.Substring(0, FileName.LastIndexOf("."));

            Bitmap img = new Bitmap(mImg.PageSettings.Bounds.Width, mImg.PageSettings.Bounds.Height);
            Graphics mg = Graphics.FromImage(img);
            RectangleF PageBounds = PrintEngine.PrintEngine.GetUsefulAreaOfThePage(mImg.PageSettings);

            // The useful page area is truncated to whole pixels and passed to PrintStart and to
            // each page's event args.
            Rectangle r = new Rectangle((int)PageBounds.X, (int)PageBounds.Y, (int)PageBounds.Width, (int)PageBounds.Height);
            Rectangle rClip = new Rectangle(r.Location, mImg.PageSettings.Bounds.Size - r.Size);

            // PrintStart and ResetPagesCounters run before NumberOfPages is read, and PrintEnd
            // runs after the loop.
            mImg.PrintStart(r);
            mImg.ResetPagesCounters();
            int iNumberOfPages = mImg.NumberOfPages;

            int iLength = iNumberOfPages.ToString().Length;

            for (int i = 0; i < iNumberOfPages; i++)
            {
                PrintPageEventArgs args = new PrintPageEventArgs(mg, r, mImg.PageSettings.Bounds, mImg.PageSettings);

                // Prints when blank pages are wanted or the page is not blank. A skipped page
                // leaves a gap in the numbering, because the file name uses the page index.
                if (mImg.PrintBlankPages || (mImg.PrintBlankPages == false && mImg.IsPageBlank(i) == false))
                {
                    // Cleared to white because the same bitmap holds every page in turn.
                    mg.Clear(Color.White);
                    mImg.PrintPage(args, i, false);
                    img.Save(ImageFileName + " - Page " + (i + 1).ToString().PadLeft(iLength, '0') + ".png", System.Drawing.Imaging.ImageFormat.Png);
                }

            }

            mImg.PrintEnd();

            mg.Dispose();
            img.Dispose();

        }

        /// <summary>
        /// The project file name without folder or extension, then " - " and the report name. For
        /// example, "Plan.mpp" and "Overview" give "Plan - Overview".
        /// </summary>
        public virtual string ExportSuggestedFileName
        {
            get
            {
                return System.IO.Path.GetFileNameWithoutExtension(ParentFile.ProjectPath) + " - " + this.Name;
            }
        }

        /// <summary>
        /// Draws one page image onto a PDF page, stretched to the page size minus 60 units and
        /// offset 10 from the top-left. This leaves 10 on the left and top and 50 on the right and
        /// bottom, and the image takes the page's proportions, not its own.
        /// </summary>
        private void DrawImage(PdfSharp.Drawing.XGraphics gfx, System.Drawing.Image imag)
        {

            // The page image goes into the PDF as PNG data, which PDFsharp reads on every platform.
            MemoryStream png = new MemoryStream();
            imag.Save(png, ImageFormat.Png);
            // Rewound so XImage reads the PNG from its first byte.
            png.Position = 0;
            PdfSharp.Drawing.XImage image = PdfSharp.Drawing.XImage.FromStream(png);

            gfx.DrawImage(image, 10, 10, gfx.PageSize.Width - 60, gfx.PageSize.Height - 60);
        }
        

    }
}
