/*
 * Prints and previews project views through one reusable PrintDocument, and draws the legend boxes
 * for the Gantt chart, tracking Gantt and network views. Each print run starts by resetting the
 * page, note and direction state in printDoc_BeginPrint. When a run was started by PrintPreview,
 * the UController applies the printer settings from mAPS before the standard controller begins the
 * job. PrintPreview builds page settings from mAPS and, for a custom paper with no width, reads
 * the paper size from the printer's DEVMODE. PrintNotes spreads task or resource notes over as
 * many pages as needed, keeping its place in startLine and lines between calls. The static legend
 * painters lay out sample bars, milestones and arrows in columns, using PointingDown for
 * summary-bar end caps.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO;
using System.Runtime.InteropServices;

namespace Velvario.Print
{ 
    public partial class PrintUtility
    {
        /// <summary>
        /// Cleared at the start of every print run by printDoc_BeginPrint.
        /// </summary>
        private bool Legend = false;

        /// <summary>
        /// These kernel32 imports work on global memory handles, such as the DEVMODE handle from
        /// PrinterSettings.GetHdevmode; GlobalLock turns such a handle into a pointer to its bytes.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true)]
        public static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalAlloc(uint uFlags, uint dwBytes);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalFree(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern uint GlobalSize(IntPtr hMem);

        /// <summary>
        /// Maps to RtlMoveMemory, which copies Length bytes from Source to Destination; the
        /// overload below reuses the name but takes only the source.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="RtlMoveMemory")]
        public static extern void CopyMemory(IntPtr Destination, IntPtr Source, uint Length);

        /// <summary>
        /// Duplicates a global memory block. GlobalSize gives the block's byte count, GlobalAlloc
        /// with flags 0 asks for fixed memory, whose handle is also its address, and RtlMoveMemory
        /// copies that many bytes from Source into it. The caller owns the returned block and
        /// releases it with GlobalFree.
        /// </summary>
        public static IntPtr CopyMemory(IntPtr Source)
        {
            uint Length = GlobalSize(Source);
            IntPtr pHandle = GlobalAlloc(0, Length);
            CopyMemory(pHandle, Source, Length);
            return pHandle; // return the value of the new memory pointer
        }

        // Page Size Error Messages:
        private string ErrPagesH = "The current project is to large to fit on specified number of horizontal pages.\n\n" +
            "Solo has set the printer scaling to 10 percent and will print your project at 10\npercent of normal size.";

        private string ErrPagesV = "The current project is to large to fit on specified number of vertical pages.\n\n" +
            "Solo has set the printer scaling to 10 percent and will print your project at 10\npercent of normal size.";

        private string ErrPages = "The current project is to large to fit on specified number of pages.\n\n" +
            "Solo has set the printer scaling to 10 percent and will print your project at 10\npercent of normal size.";

        /// <summary>
        /// Reset to false at the start of each print run.
        /// </summary>
        private bool printNotes = false; // flag for printing notes in addition to other printing

        /// <summary>
        /// Replaced with a new empty list at the start of each print run.
        /// </summary>
        private ArrayList notes = null; // store notes for currently printing task or resource
        /// <summary>
        /// Holds the current note as chunks of at most 128 characters. It survives between
        /// PrintNotes calls so a note cut off at the bottom of one page resumes on the next.
        /// </summary>
        private string[] lines = null; // store lines for current note
        /// <summary>
        /// -1 means no note is in progress and the next PrintNotes call starts a new note with its
        /// header. Any other value is the index in lines of the next chunk to draw.
        /// </summary>
        public int startLine = -1; // which line to start printing the current note at

        /// <summary>
        /// Managed mirror of the printer part of the Windows DEVMODE, laid out in order with
        /// Unicode strings so each 32-character name field takes 32 UTF-16 units. PrintPreview
        /// reads it only for dmPaperWidth and dmPaperLength, which Windows gives in tenths of a
        /// millimetre.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEVMODE {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
            public string dmDeviceName;
            [MarshalAs(UnmanagedType.U2)]
            public short dmSpecVersion;
            [MarshalAs(UnmanagedType.U2)]
            public short dmDriverVersion;
            [MarshalAs(UnmanagedType.U2)]
            public short dmSize;
            [MarshalAs(UnmanagedType.U2)]
            public short dmDriverExtra;
            [MarshalAs(UnmanagedType.U4)]
            public int dmFields;
            [MarshalAs(UnmanagedType.I2)]
            public short dmOrientation;
            [MarshalAs(UnmanagedType.I2)]
            public short dmPaperSize;
            [MarshalAs(UnmanagedType.I2)]
            public short dmPaperLength;
            [MarshalAs(UnmanagedType.I2)]
            public short dmPaperWidth;
            [MarshalAs(UnmanagedType.I2)]
            public short dmScale;
            [MarshalAs(UnmanagedType.I2)]
            public short dmCopies;
            [MarshalAs(UnmanagedType.I2)]
            public short dmDefaultSource;
            [MarshalAs(UnmanagedType.I2)]
            public short dmPrintQuality;
            [MarshalAs(UnmanagedType.I2)]
            public short dmColor;
            [MarshalAs(UnmanagedType.I2)]
            public short dmDuplex;
            [MarshalAs(UnmanagedType.I2)]
            public short dmYResolution;
            [MarshalAs(UnmanagedType.I2)]
            public short dmTTOption;
            [MarshalAs(UnmanagedType.I2)]
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            [MarshalAs(UnmanagedType.U2)]
            public short dmLogPixels;
            [MarshalAs(UnmanagedType.U4)]
            public int dmBitsPerPel;
            [MarshalAs(UnmanagedType.U4)]
            public int dmPelsWidth;
            [MarshalAs(UnmanagedType.U4)]
            public int dmPelsHeight;
            [MarshalAs(UnmanagedType.U4)]
            public int dmNup;
            [MarshalAs(UnmanagedType.U4)]
            public int dmDisplayFrequency;
            [MarshalAs(UnmanagedType.U4)]
            public int dmICMMethod;
            [MarshalAs(UnmanagedType.U4)]
            public int dmICMIntent;
            [MarshalAs(UnmanagedType.U4)]
            public int dmMediaType;
            [MarshalAs(UnmanagedType.U4)]
            public int dmDitherType;
            [MarshalAs(UnmanagedType.U4)]
            public int dmReserved1;
            [MarshalAs(UnmanagedType.U4)]
            public int dmReserved2;

            /// <summary>
            /// An orientation of 1 shows as Portrait and any other value as Landscape; the paper
            /// size is shown as its raw number.
            /// </summary>
            public override string ToString(){
                return "Copies: " + this.dmCopies + "\nOrientation: " + (this.dmOrientation == 1 ? "Portrait" : "Landscape") + "\nPage size: " + this.dmPaperSize;
            }
        }

        /// <summary>
        /// Must be assigned before PrintPreview or a preview run starts, because both PrintPreview
        /// and UController read printer settings and margins from it.
        /// </summary>
        public AdvancedPrintSettings mAPS = null;
        /// <summary>
        /// The same document is reused for every preview and print, with its handler and controller
        /// attached once in the constructor.
        /// </summary>
        private PrintDocument mPrintDoc = null;
        private Point mLastPrintPosition;
        private int mNodeHeight;
        /// <summary>
        /// Set back to Vertical at the start of each print run.
        /// </summary>
        private PrintDirection mCurrentDir;
        public string mTitle = "";

        public enum PrintDirection
        {
            /// <summary>
            /// Right and Downright share their values with Horizontal and Vertical, so they compare
            /// equal, and a switch cannot list both names of one value as separate cases.
            /// </summary>
            Horizontal,
            Vertical,

            // the same directions under the names the desktop views use
            Right = Horizontal,
            Downright = Vertical
        }

        private int mScrollBarHeight;
        private int mScrollBarWidth;
        private int mSeparatorX;

        /// <summary>
        /// Zeroed at the start of each run, while mDate is stamped once per run so every page of
        /// that run carries the same time.
        /// </summary>
        private int mPageNumber = 0;
        private DateTime mDate;

        private int tasktd;
        /// <summary>
        /// Default page range runs from 1 to 1000.
        /// </summary>
        private int FromPage = 1;
        private int ToPage = 1000;

        /// <summary>
        /// Zoom factors start at 100 on both axes.
        /// </summary>
        private Point GanttZoomFactor = new Point(100, 100);
        private Point GanttZoomFactorForTasksView = new Point(100, 100);

        private int mTasksPrinted = 0;
        private int mTasksPrintedBefore = 0;

        public Panel mPanel = null;

        private int GanttStartColumnIndex;
        private int GanttTotalWidth;
        private DateTime GanttDateFrom;
        private DateTime GanttDateTo;

        /// <summary>
        /// Decides whether UController applies the mAPS settings when the next print run starts.
        /// </summary>
        public enum PrintType
        {
            Print,
            PrintPreview
        }

        /// <summary>
        /// Set to PrintPreview by PrintPreview and turned back to Print by UController once the
        /// settings have been applied.
        /// </summary>
        private PrintType mPrintType;

        /// <summary>
        /// Creates the document and hooks up the reset handler and the settings-applying
        /// controller. mAPS stays null until a caller assigns it.
        /// </summary>
        public PrintUtility()
        {
            try{
                mLastPrintPosition = new Point(0, 0);
                mPrintDoc = new PrintDocument();

                // Attached once here, so every run of this document, preview or print, starts from
                // reset state.
                mPrintDoc.BeginPrint += new PrintEventHandler(this.printDoc_BeginPrint);
            
                UController controller = new UController(this);

                // The status-dialog controller shows print progress and passes the start, page and
                // end calls on to the inner UController, so its OnStartPrint still runs.
                mPrintDoc.PrintController = new PrintControllerWithStatusDialog(controller);

                mAPS = null; // by default advanced print settings are not initialized
                // Default node height is 17 pixels.
                mNodeHeight = 17;
            }catch(Exception ex){
                
            }
        }

        /// <summary>
        /// Standard print controller that keeps a reference to its PrintUtility, so it can read
        /// mPrintType and mAPS when a run starts.
        /// </summary>
        public class UController: StandardPrintController
        {
            private PrintUtility obj;
            public UController(PrintUtility p)
            {
                obj = p;
            }

            /// <summary>
            /// Runs at the start of every print run. Only when a preview was requested does it copy
            /// the printer settings and default page settings from mAPS onto the document.
            /// </summary>
            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                if (obj.mPrintType == PrintUtility.PrintType.PrintPreview)
                {
                    // set the printer settings
                    document.PrinterSettings = obj.mAPS.GetPrinterSettings();
                    // set the default margins (important in Preview)
                    document.DefaultPageSettings = obj.mAPS.GetPrinterSettings().DefaultPageSettings;

                    // Clearing the flag makes the settings apply once per PrintPreview call. A
                    // later run through the same document keeps whatever settings it already has.
                    obj.mPrintType = PrintUtility.PrintType.Print;
                }

                // Called after the settings are assigned, so the standard controller begins the
                // job with the updated document.
                base.OnStartPrint(document, e);
            }
        }

        /// <summary>
        /// Prepares the shared document with margins and page settings from mAPS, shows it in a
        /// full-screen preview dialog and blocks until the dialog closes. Any exception, including
        /// one from an unassigned mAPS, ends the method without a dialog.
        /// </summary>
        public void PrintPreview()
        {
            try
            {
                PageSettings Settings;

                // mAPS must be set here; a null throws and the catch ends the call before any
                // dialog is created.
                Settings = mAPS.GetPrinterSettings().DefaultPageSettings;

                // set the print type to Print Preview
                // (for some reason PrinterSettings are null only in Print Preview)
                mPrintType = PrintType.PrintPreview;

                // create a dialog
                PrintPreviewDialog ppDlg = new PrintPreviewDialog();
                // The dialog and the class share mPrintDoc, so the page settings set through
                // ppDlg.Document are the ones later print runs use.
                ppDlg.Document = mPrintDoc; 

                // a custom paper size without width is read from the printer's DEVMODE
                if (Settings.PaperSize.Kind == PaperKind.Custom && Settings.PaperSize.Width == 0)
                {
                    // pageSettings refers to the same object as Settings, so the new paper size
                    // and margins are written onto that object.
                    PageSettings pageSettings = Settings;

                    // GetHdevmode returns a global memory handle to a DEVMODE. GlobalLock gives a
                    // pointer to it, and PtrToStructure copies its fields into the managed struct.
                    IntPtr pdm = pageSettings.PrinterSettings.GetHdevmode();
                    IntPtr pd = GlobalLock(pdm);
                    DEVMODE devmode = (PrintUtility.DEVMODE)Marshal.PtrToStructure(pd, typeof(PrintUtility.DEVMODE));

                    // Converts tenths of a millimetre to the hundredths of an inch that PaperSize
                    // expects. For example, a width of 2100 (210 mm) gives 2100 / 2.54 = 826.77,
                    // rounded to 827.
                    pageSettings.PaperSize = new System.Drawing.Printing.PaperSize(pageSettings.PaperSize.PaperName,
                        (int)Math.Round(devmode.dmPaperWidth / 2.54), (int)Math.Round(devmode.dmPaperLength / 2.54));
                    // In this branch the document's printer settings are not assigned here; during
                    // the preview run UController sets them from mAPS.
                    pageSettings.Margins = mAPS.GetMargins();


                    // set document's default page settings
                    ppDlg.Document.DefaultPageSettings = pageSettings;
                }
                else
                {
                    // set the margins
                    Settings.Margins = mAPS.GetMargins();
                    // set document's default page settings
                    ppDlg.Document.DefaultPageSettings = Settings;

                    // set document's printer settings
                    ppDlg.Document.PrinterSettings = Settings.PrinterSettings;
                }

                // set dialog size
                ppDlg.SetBounds(0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

                // show the dialog
                ppDlg.ShowDialog();
                // ShowDialog renders the preview by running the document, which fires BeginPrint
                // and OnStartPrint. The dialog is disposed only after the user closes it.
                ppDlg.Dispose();
            }catch(Exception exc){
                
            }
        }

        /// <summary>
        /// Resets all per-run state at the start of each run. Preview and print reuse one document,
        /// so without this a second run would continue the previous page count or start mid-note.
        /// </summary>
        private void printDoc_BeginPrint(System.Object sender, PrintEventArgs e)
        {
            try
            {
                mLastPrintPosition = new Point(0, 0);
                Legend = false;
                printNotes = false;
                mCurrentDir = PrintDirection.Vertical;

                mPageNumber = 0;
                mDate = DateTime.Now;
                notes = new System.Collections.ArrayList();
                // -1 makes the first PrintNotes call of the run begin a new note with its header.
                startLine = -1;

                System.Threading.Thread.Sleep(10);
            }catch(Exception ee){
                
            }
        }

        /// <summary>
        /// Same as the four-argument overload with a zoom of 100.
        /// </summary>
        public bool PrintNotes(Graphics g, Rectangle rectangle, ArrayList notes)
        {
            return this.PrintNotes(g, rectangle, notes, 100);
        }
        /// <summary>
        /// Draws notes into the rectangle until it is full, removing each finished note from the
        /// list passed in. Returns true while notes remain, so the caller calls again on the next
        /// page until false. Progress inside a note is kept in startLine and lines. The list
        /// parameter hides the field of the same name, so only the argument is changed.
        /// </summary>
        public bool PrintNotes(Graphics g, Rectangle rectangle, ArrayList notes, int Zoom)
        {
            bool tasks = true;
            RichTextBox rbox = new RichTextBox();

            // Text starts 10 pixels inside the rectangle, and every header or body line takes 15
            // pixels.
            int y = rectangle.Y + 10;
            int x = rectangle.X + 10;
            int lineHeight = 15;


            // One line height is reserved. For example, a height of 300 gives (300 - 15) / 15 = 19
            // lines.
            int lines_left = (rectangle.Height - lineHeight) / lineHeight; // how many lines are left on current page

            Font f = new Font("Arial", 8);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            // The kind of the first entry decides how every entry is read, so the list must hold
            // only Task objects or only Resource objects; a mixed list fails the cast.
            if (notes.Count > 0)
                tasks = notes[0] is Task;

            while (notes.Count > 0)
            {
                // Starts a new note: the header, with its ID right-aligned in a 30-pixel box and
                // its name 40 pixels in, takes one line. The RTF notes are loaded into a
                // RichTextBox to get their plain-text lines.
                if (startLine == -1)
                {
                    // not entirely printed note, start from the beginning
                    object t;

                    t = notes[0];

                    if (tasks)
                    {
                        Task task = (Task)t;
                        g.DrawString(task.VisibleID.ToString(), f, Brushes.Black, new Rectangle(x, y, 30, lineHeight), sf);
                        g.DrawString(task.Name, f, Brushes.Black, x + 40, y);
                        rbox.Rtf = task.Notes;
                    }
                    else
                    {
                        Velvario.ZENBETRO.Mpp.Resource r = (Velvario.ZENBETRO.Mpp.Resource)t;
                        g.DrawString(r.ID.ToString(), f, Brushes.Black, new Rectangle(x, y, 30, lineHeight), sf);
                        g.DrawString(r.Name, f, Brushes.Black, x + 40, y);
                        rbox.Rtf = r.Notes;
                    }
                    string[] toprint = rbox.Lines;
                    ArrayList l = new ArrayList();

                    for (int i = 0; i < toprint.Length; i++)
                    {
                        int pos = 0;

                        // Cuts each text line into 128-character chunks. For example, a
                        // 300-character line gives chunks of 128, 128 and 44. An empty line adds
                        // one empty chunk, so blank lines keep their space.
                        while (toprint[i].Length > pos + 128)
                        {
                            l.Add(toprint[i].Substring(pos, 128));
                            pos += 128;
                        }
                        l.Add(toprint[i].Substring(pos, toprint[i].Length - pos));
                    }

                    lines = new string[l.Count];
                    for (int i = 0; i < l.Count; i++)
                    {
                        lines[i] = (string)l[i];
                    }
                    // The header has used a line. If it was the last one, the break leaves
                    // startLine at 0, so the next page continues with the note body without
                    // repeating the header.
                    startLine = 0;

                    y += lineHeight;
                    lines_left--;
                    
                    if (lines_left == 0)
                    {
                        break;
                    }
                }

                // Draws body chunks from startLine, advancing startLine with each one, so a page
                // break resumes right after the last chunk drawn.
                for (int i = startLine; i < lines.Length; i++)
                {
                    g.DrawString(lines[i], f, Brushes.Black, x + 40, y);

                    y = y + lineHeight;
                    lines_left--;

                    startLine = startLine + 1;
                    if (lines_left == 0)
                    {
                        break;
                    }
                }

                // When every chunk has been drawn, the note is removed and startLine returns to
                // -1. A note with no lines matches at once (0 == 0) and is removed after its
                // header only.
                if (startLine == lines.Length)
                {
                    startLine = -1;
                    notes.RemoveAt(0);
                }

                // The page is full, so the outer loop stops with the current position saved.
                if (lines_left == 0)
                {
                    break;
                }
            }
            rbox.Dispose();
            // True means notes remain and another page is needed.
            return (notes.Count > 0);
        }

        private int ZoomXFactorForDateRange(int pageWidth, int firstPageTreeWidth, ViewTypes type)
        {
            return 0;
        }

        private bool IsZoomXFactorCorrect(int factor, int pageWidth, int numberOfPages, int firstPageTreeWidth, int totalGanttWidth, ViewTypes type)
        {
            bool result = true;

            return result;
        }

        // Gantt Chart Legend
        public static void DrawGanttChartLegend(Graphics g, Rectangle rect, bool border, ViewData view)
        {
            try{
                // Width of the text column and of each sample column: a quarter of the legend
                // width minus 20.
                int dac = rect.Width / 4 - 20;
                System.Drawing.SolidBrush bTextBrush = new SolidBrush(Color.Black);
                Font bTextFont = new Font("Arial", 8);
                StringFormat bFormatter = new StringFormat();
                bFormatter.Trimming = StringTrimming.Character;

                // project name
                string subject = view.mFile.ProjectHeader.ProjectTab;
                string file = view.mFile.mFileName;
                // Keeps only the part after the last backslash, so a name like dir\plan.ext
                // becomes plan.ext.
                int startFileName = file.LastIndexOf('\\');
                if (startFileName >= 0)
                {
                    file = file.Remove(0, startFileName + 1);
                }
                // If the project tab equals the file name without its last four characters, the
                // full file name is shown instead.
                if (file.Length >= 4 && subject == file.Substring(0, file.Length - 4))
                    subject = file;
                
                Lang lang = view.mFile.Lang;

                g.DrawString(lang.ValueForKey("kProject") + ": " + subject, bTextFont, bTextBrush,
                    new Rectangle(rect.X + 10, rect.Top + 27, dac - 12, 14), bFormatter);
                // The date label comes from the file's date options, with today's date as the
                // default.
                g.DrawString(lang.ValueForKey("kFRMODBC_DSA_Drivers_Date") + ": " + view.mFile.OptionsViewDate.GetDefaultDate(DateTime.Today, view.mFile), 
                    bTextFont, bTextBrush, new Rectangle(rect.X + 10, rect.Top + 42, dac - 12, 14), bFormatter);

                if (border)
                    g.DrawRectangle(Pens.Black, rect);
                
                int width = dac;
                Point coord = new Point(width + rect.X + 10, rect.Top + 10);
                int height = 20;
                int right = dac;
                int minTaskWidth = 110;
                // Raises right so swatches, which start 110 pixels into a column, are always at
                // least 10 pixels wide; for example, a width of 400 gives dac 80, raised to 120.
                if (right - minTaskWidth < 10)
                    right = minTaskWidth + 10;
                int taskBounds = right - minTaskWidth;
                int offset = 4;

                if (border)
                    g.DrawLine(Pens.Silver, rect.Left + width, rect.Top, rect.Left + width, rect.Bottom);

                // Task
                g.DrawString(lang.ValueForKey("kFRMTableMore_Task"), bTextFont, Brushes.Black, coord.X, coord.Y + 2);
                g.FillRectangle(new SolidBrush(MPPColors.GetSofterColor(Color.Blue)), 
                    coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);
                if (border)
                    g.DrawRectangle(Pens.Blue, coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);
                // Task Split
                g.DrawString(lang.ValueForKey("kPrintPreview_Split"), bTextFont, Brushes.Black, coord.X, coord.Y + height + 2);
                // The split row is a line of 2-by-2 dots every 4 pixels. With taskBounds 70, dots
                // fall at 0, 4, ..., 68, which makes 18 dots.
                for (int cnt = 0; cnt < taskBounds; cnt += 4)
                {
                    g.FillRectangle(Brushes.Blue, coord.X + minTaskWidth + cnt, coord.Y + height * 2 - offset - 4, 2, 2);
                }

                g.DrawString(lang.ValueForKey("kPrintPreview_Progress"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 2 + 2);
                g.FillRectangle(Brushes.Black, coord.X + minTaskWidth, coord.Y + height * 2 + 7, right - minTaskWidth, height - offset - 10);

                // Moves to the next column: column width plus a 24-pixel gap.
                coord.X += right + offset * 6;

                // Milestone
                if (coord.X + right < rect.Width + rect.X)
                {
                    g.DrawString(lang.ValueForKey("TASK_MILESTONE"), bTextFont, Brushes.Black, coord.X, coord.Y + 2);
                    int diameter = 7;
                    // Builds a diamond 14 pixels tall and wide: top at 7 pixels right of the
                    // swatch start, then right, bottom and left points each offset by 7.
                    Point firstPoint = new Point(coord.X + minTaskWidth + diameter, coord.Y);
                    Point secondPoint = firstPoint;
                    secondPoint.Offset(diameter, diameter);
                    Point thirdPoint = secondPoint;
                    thirdPoint.Offset(-diameter, diameter);
                    Point fourthPoint = thirdPoint;
                    fourthPoint.Offset(-diameter, -diameter);
                    Point[] points = { firstPoint, secondPoint, thirdPoint, fourthPoint };

                    g.FillPolygon(Brushes.Black, points);
                    g.DrawString(lang.ValueForKey("kFRMProperties_Summary"), bTextFont, Brushes.Black, coord.X, coord.Y + height + 2);
                    // The summary sample is a 5-pixel bar with a 10-pixel PointingDown cap at each
                    // end. The right cap starts at right - 10 so it ends flush with the bar.
                    g.FillPolygon(Brushes.Black, PrintUtility.PointingDown(10, coord.X + minTaskWidth, coord.Y + height + 3));
                    g.FillRectangle(Brushes.Black, coord.X + minTaskWidth, coord.Y + height + 3, right - minTaskWidth, 5);
                    g.FillPolygon(Brushes.Black, PrintUtility.PointingDown(10, coord.X + right - 10, coord.Y + height + 3));
                    
                    g.DrawString(lang.ValueForKey("kFRMRep_ProjectSummary"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 2 + 2);
                    g.FillPolygon(Brushes.Gray, PrintUtility.PointingDown(10, coord.X + minTaskWidth, coord.Y + height * 2 + 3));
                    g.FillRectangle(Brushes.Gray, coord.X + minTaskWidth, coord.Y + height * 2 + 3, right - minTaskWidth, 5);
                    g.FillPolygon(Brushes.Gray, PrintUtility.PointingDown(10, coord.X + right - 10, coord.Y + height * 2 + 3));
                    
                    coord.X += right + offset * 6;

                    // External Task
                    if (coord.X + right < rect.Width + rect.X)
                    {
                        g.DrawString(lang.ValueForKey("kPrintPreview_ExternalTasks"), bTextFont, Brushes.Black, coord.X, coord.Y + 2);
                        g.FillRectangle(Brushes.LightGray, coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);
                        if (border)
                            g.DrawRectangle(Pens.Gray, coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);
                        
                        // External Milestone
                        g.DrawString(lang.ValueForKey("kPrintPreview_ExternalMilestone"), bTextFont, Brushes.Black, coord.X, coord.Y + height + 2);
                        // Shifts the diamond into the next column's second row. The offset is
                        // measured from points[0], so the loop runs backwards and moves points[0]
                        // last; moving it first would make the delta zero for the other points.
                        for (int i = points.Length - 1; i >= 0; i--)
                        {
                            points[i].Offset(coord.X + minTaskWidth + diameter - points[0].X, coord.Y + height - points[0].Y);
                        }

                        g.FillPolygon(Brushes.Gray, points);

                        // External Task deadline
                        g.DrawString(lang.ValueForKey("TASK_DEADLINE"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 2 + 2);
                        // The starting coordinates are all overwritten below; only the count of
                        // seven points matters.
                        Point[] arrow = 
    					{
    						new Point(0, 0),
    						new Point(0, 6),
    						new Point(-4, 6),
                            new Point(1, 12),
                            new Point(8, 6),
                            new Point(4, 6),
                            new Point(4, 0)
    					};
                        // A downward arrow: a shaft between 4 and 8 pixels from the swatch start,
                        // from 3 to 9 pixels down, then a head from 0 to 12 pixels wide with its
                        // tip 15 pixels down at 5.
                        arrow[0].X = coord.X + minTaskWidth + 4;
                        arrow[0].Y = coord.Y + height * 2 + 3;
                        arrow[1].X = coord.X + minTaskWidth + 4;
                        arrow[1].Y = coord.Y + height * 2 + 9;
                        arrow[2].X = coord.X + minTaskWidth;
                        arrow[2].Y = coord.Y + height * 2 + 9;
                        arrow[3].X = coord.X + minTaskWidth + 5;
                        arrow[3].Y = coord.Y + height * 2 + 15;
                        arrow[4].X = coord.X + minTaskWidth + 12;
                        arrow[4].Y = coord.Y + height * 2 + 9;
                        arrow[5].X = coord.X + minTaskWidth + 8;
                        arrow[5].Y = coord.Y + height * 2 + 9;
                        arrow[6].X = coord.X + minTaskWidth + 8;
                        arrow[6].Y = coord.Y + height * 2 + 3;
                        g.DrawPolygon(Pens.Black, arrow);
                    }
                }

                // The font is released here; an exception before this line skips that.
                bTextFont.Dispose();
            }catch(Exception ex){
                
            }
        }

        // Gantt Chart Tracking Legend
        public static void DrawGanttTrackingLegend(Graphics g, Rectangle rect, bool border, ViewData view)
        {
            // Draws the tracking Gantt legend in the same column layout, with a 7-point font and
            // 13-pixel rows. Critical and normal task samples fill six rows in the first column.
            // Baseline, milestone and summary samples go in the second column, and summary
            // progress, external task, external milestone and deadline samples go in the third,
            // each column only if it fits.
            try {

            int dac = rect.Width / 4 - 20;
            System.Drawing.SolidBrush bTextBrush = new SolidBrush(Color.Black);
			Font bTextFont = new Font("Arial", 7);
			StringFormat bFormatter = new StringFormat();
			bFormatter.Trimming = StringTrimming.Character;
			bFormatter.FormatFlags = StringFormatFlags.LineLimit;

            // project name
			string subject = view.mFile.ProjectHeader.ProjectTab;
            string file = view.mFile.mFileName;
            int startFileName = file.LastIndexOf('\\');
            if (startFileName >= 0)
            {
                file = file.Remove(0, startFileName + 1);
            }
			if (file.Length >= 4 && subject == file.Substring(0, file.Length - 4))
				subject = file;

			g.DrawString(view.mFile.Lang.ValueForKey("kProject") + ": " + subject, bTextFont, bTextBrush,
				new Rectangle(rect.X + 10, rect.Top + 27, 180, 20), bFormatter);
			g.DrawString(view.mFile.Lang.ValueForKey("kFRMODBC_DSA_Drivers_Date") + ": " + view.mFile.OptionsViewDate.GetDefaultDate(DateTime.Today, view.mFile), 
                bTextFont, bTextBrush, new Rectangle(rect.X + 10, rect.Top + 42, dac - 20, 20));

            if (border)
                g.DrawRectangle(Pens.Black, rect);

			int width = dac;
			Point coord = new Point(width + rect.X + 10, rect.Top + 1);
			// Rows are 13 pixels apart, and bar swatches are 13 - 3 - 3 = 7 pixels tall.
			int height = 13;
			int right = dac;
			int minTaskWidth = 110;
            // Unlike the chart legend, right is not raised to a minimum here. A rect.Width below
            // 524 makes taskBounds zero or negative, so the dotted and hatched rows draw nothing.
            int taskBounds = right - minTaskWidth;
			int offset = 3;

            if (border)
                g.DrawLine(Pens.Silver, rect.Left + width, rect.Top, rect.Left + width, rect.Bottom);

            // Critical Task
			g.DrawString(view.mFile.Lang.ValueForKey("TASK_CRITICAL"), bTextFont, Brushes.Black, coord.X, coord.Y + 2);
            // Every sample sits at coord.Y plus a multiple of the row height, so row k of a column
            // starts k * 13 pixels down.
            g.FillRectangle(Brushes.LightPink, coord.X +  minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);
            if (border)
                g.DrawRectangle(Pens.Red, coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);

            // Critical Split
            g.DrawString(view.mFile.Lang.ValueForKey("TASK_CRITICAL") + " " + view.mFile.Lang.ValueForKey("kPrintPreview_Split"), bTextFont, Brushes.Black, coord.X, coord.Y + height + 2);
            for (int cnt = 0; cnt < taskBounds; cnt += 4)
            {
                g.FillRectangle(Brushes.Red, coord.X + minTaskWidth + cnt, coord.Y + height * 2 - offset - 4, 2, 2);
            }

            // Critical Progress
            g.DrawString(view.mFile.Lang.ValueForKey("TASK_CRITICAL") + " " + view.mFile.Lang.ValueForKey("kPrintPreview_Progress"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 2 + 2);
            g.FillRectangle(Brushes.Red, coord.X + minTaskWidth, coord.Y + height * 2 + 3, right - minTaskWidth, height - offset - 3);


            // Task
            g.DrawString(view.mFile.Lang.ValueForKey("kFRMRep_Task"), bTextFont, Brushes.Black, coord.X, coord.Y + 2 + height * 3);
			g.FillRectangle(Brushes.LightBlue, coord.X +  minTaskWidth, coord.Y + 3 + height * 3, right - minTaskWidth, height - offset - 3);
            if (border)
                g.DrawRectangle(Pens.Blue, coord.X + minTaskWidth, coord.Y + 3 + height * 3, right - minTaskWidth, height - offset - 3);

            // Task Split
            g.DrawString(view.mFile.Lang.ValueForKey("kPrintPreview_Split"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 4 + 2);
            for (int cnt = 0; cnt < taskBounds; cnt += 4)
            {
                g.FillRectangle(Brushes.Blue, coord.X + minTaskWidth + cnt, coord.Y + height * 5 - offset - 4, 2, 2);
            }

            // Task Progress
            g.DrawString(view.mFile.Lang.ValueForKey("kFRMRep_Task") + " " + view.mFile.Lang.ValueForKey("kPrintPreview_Progress"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 5 + 2);
            g.FillRectangle(Brushes.Blue, coord.X + minTaskWidth, coord.Y + height * 5 + 3, right - minTaskWidth, height - offset - 3);


            // Column step is the column width plus 3 * 6 = 18 pixels.
            coord.X += right + offset * 6;

            if (coord.X + right < rect.Width + rect.X)
            {
                // Baseline

                g.DrawString(view.mFile.Lang.ValueForKey("kTable_Baseline"), bTextFont, Brushes.Black, coord.X, coord.Y + 2);
                g.FillRectangle(Brushes.Gray, coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);
                if (border)
                    g.DrawRectangle(Pens.Black, coord.X + minTaskWidth, coord.Y + 3, right - minTaskWidth, height - offset - 3);

                //Baseline Split
                g.DrawString(view.mFile.Lang.ValueForKey("kTable_Baseline") + " " + view.mFile.Lang.ValueForKey("kPrintPreview_Split"), bTextFont, Brushes.Black, coord.X, coord.Y + height + 2);
                for (int cnt = 0; cnt < taskBounds; cnt += 4)
                {
                    g.FillRectangle(Brushes.Gray, coord.X + minTaskWidth + cnt, coord.Y + height * 2 - offset - 4, 2, 2);
                }

                // Baseline milestones
                g.DrawString(view.mFile.Lang.ValueForKey("kTable_Baseline") + " " + view.mFile.Lang.ValueForKey("TASK_MILESTONE"), bTextFont, Brushes.Black, coord.X, coord.Y + 2 + (2 * height));
                int diameter = 7;
                // The baseline milestone is an outlined diamond in row 2. The plain milestone
                // below it is filled, in row 3.
                Point firstPoint = new Point(coord.X + minTaskWidth + diameter, coord.Y + (2 * height));
                Point secondPoint = firstPoint;
                secondPoint.Offset(diameter, diameter);
                Point thirdPoint = secondPoint;
                thirdPoint.Offset(-diameter, diameter);
                Point fourthPoint = thirdPoint;
                fourthPoint.Offset(-diameter, -diameter);
                Point[] points = { firstPoint, secondPoint, thirdPoint, fourthPoint };

                g.DrawPolygon(Pens.Black, points);

                g.DrawString(view.mFile.Lang.ValueForKey("TASK_MILESTONE"), bTextFont, Brushes.Black, coord.X, coord.Y + 2 + (3 * height));
                diameter = 7;
                firstPoint = new Point(coord.X + minTaskWidth + diameter, coord.Y + (3 * height));
                secondPoint = firstPoint;
                secondPoint.Offset(diameter, diameter);
                thirdPoint = secondPoint;
                thirdPoint.Offset(-diameter, diameter);
                fourthPoint = thirdPoint;
                fourthPoint.Offset(-diameter, -diameter);
                Point[] points1 = { firstPoint, secondPoint, thirdPoint, fourthPoint };

                g.FillPolygon(Brushes.Black, points1);

                g.DrawString(view.mFile.Lang.ValueForKey("TASK_SUMMARY") + " " + view.mFile.Lang.ValueForKey("kPrintPreview_Progress"), bTextFont, Brushes.Black, coord.X, coord.Y + 4 * height + 4);
                // Summary progress is drawn as vertical hatch lines every 4 pixels across the
                // swatch.
                for (int i = 0; i < taskBounds; i += 4)
                {
                    g.DrawLine(Pens.Black, coord.X + minTaskWidth + i, coord.Y + 4 * height + 3, coord.X + minTaskWidth + i, coord.Y + 5 * height - 3);
                }

                // Summary
                if (border)
                    g.DrawRectangle(Pens.Black, coord.X + minTaskWidth, coord.Y + 3 + 4 * height, right - minTaskWidth,height - offset - 3);
                g.DrawString(view.mFile.Lang.ValueForKey("TASK_SUMMARY"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 5 + 2);
                g.FillPolygon(Brushes.Black, PrintUtility.PointingDown(10, coord.X + minTaskWidth, coord.Y + height * 5 + 3));
                g.FillRectangle(Brushes.Black, coord.X + minTaskWidth, coord.Y + height * 5 + 3, right - minTaskWidth, 5);
                g.FillPolygon(Brushes.Black, PrintUtility.PointingDown(10, coord.X + right - 10, coord.Y + height * 5 + 3));

                coord.X += right + offset * 6;

                if (coord.X + right < rect.Width + rect.X)
                {
                    // Progress
                    g.DrawString(view.mFile.Lang.ValueForKey("kPrintPreview_Progress") + " " + view.mFile.Lang.ValueForKey("TASK_SUMMARY"), bTextFont, Brushes.Black, coord.X, coord.Y + 2);
                    g.FillPolygon(Brushes.Gray, PrintUtility.PointingDown(10, coord.X + minTaskWidth, coord.Y + 3));
                    g.FillRectangle(Brushes.Gray, coord.X +  minTaskWidth, coord.Y + 3, right - minTaskWidth, 5);
                    g.FillPolygon(Brushes.Gray, PrintUtility.PointingDown(10, coord.X + right - 10, coord.Y + 3));

                    //External Task

                    g.DrawString(view.mFile.Lang.ValueForKey("TASK_EXTERNAL_TASK"), bTextFont, Brushes.Black, coord.X, coord.Y + 2 + height);
                    g.FillRectangle(Brushes.LightGray, coord.X +  minTaskWidth, coord.Y + 3 + height, right - minTaskWidth, height - offset - 3);
                    if (border)
                        g.DrawRectangle(Pens.Gray, coord.X + minTaskWidth, coord.Y + 3 + height, right - minTaskWidth,
                            height - offset - 3);

                    // External Milestone
                    g.DrawString(view.mFile.Lang.ValueForKey("kPrintPreview_ExternalMilestone"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 2 + 2);
                    // Moves the filled milestone from the second column's row 3 to this column's
                    // row 2. As in the chart legend, the loop runs backwards because the offset is
                    // measured from points1[0].
                    for (int i = points1.Length - 1; i >= 0; i--)
                    {
                        points1[i].Offset(coord.X + minTaskWidth + diameter - points1[0].X, coord.Y + height * 2 - points1[0].Y);
                    }

                    g.FillPolygon(Brushes.Gray, points1);

                    // External Task deadline
                    g.DrawString(view.mFile.Lang.ValueForKey("kTaskFieldColumn_Deadline"), bTextFont, Brushes.Black, coord.X, coord.Y + height * 3 + 2);
                    // The deadline arrow has the same shape as in the chart legend, placed in row
                    // 3 of this column.
                    Point[] arrow = 
					{
						new Point(0, 0),
						new Point(0, 6),
						new Point(-4, 6),
                        new Point(1, 12),
                        new Point(8, 6),
                        new Point(4, 6),
                        new Point(4, 0)
					};
                    arrow[0].X = coord.X + minTaskWidth + 4;
                    arrow[0].Y = coord.Y + height * 3 + 3;
                    arrow[1].X = coord.X + minTaskWidth + 4;
                    arrow[1].Y = coord.Y + height * 3 + 9;
                    arrow[2].X = coord.X + minTaskWidth;
                    arrow[2].Y = coord.Y + height * 3 + 9;
                    arrow[3].X = coord.X + minTaskWidth + 5;
                    arrow[3].Y = coord.Y + height * 3 + 15;
                    arrow[4].X = coord.X + minTaskWidth + 12;
                    arrow[4].Y = coord.Y + height * 3 + 9;
                    arrow[5].X = coord.X + minTaskWidth + 8;
                    arrow[5].Y = coord.Y + height * 3 + 9;
                    arrow[6].X = coord.X + minTaskWidth + 8;
                    arrow[6].Y = coord.Y + height * 3 + 3;
                    g.DrawPolygon(Pens.Black, arrow);
                }
            }
            bTextFont.Dispose();

            }catch(Exception ee){
                
            }
		}

        // Network legend
        public static void DrawNetworkLegend(Graphics g, Rectangle rect, ViewData view)
        {
            // Draws the network legend with literal English labels and a border that is always
            // drawn. Each sample shape reuses one pen and one brush, and each shape sets their
            // colour and width just before drawing. Reordering the shapes would let one shape's
            // pen carry over to the next. Critical samples use a red pen 3 wide and others a blue
            // pen 1 wide.
            try {
			int dac = rect.Width / 4 - 20;
			System.Drawing.Pen boxPenS = new System.Drawing.Pen(Color.Black);
            System.Drawing.SolidBrush bTextBrush = new SolidBrush(Color.Black);
			Font bTextFont = new Font("Arial", 8);
			StringFormat bFormatter = new StringFormat();
			bFormatter.Trimming = StringTrimming.Character;
			bFormatter.FormatFlags = StringFormatFlags.LineLimit;

            // project name
			string subject = view.mFile.ProjectHeader.ProjectTab;
            string file = view.mFile.mFileName;
            int startFileName = file.LastIndexOf('\\');
            if (startFileName >= 0)
            {
                file = file.Remove(0, startFileName + 1);
            }
            if (file.Length >= 4 && subject == file.Substring(0, file.Length - 4))
				subject = file;

			// Project and date labels sit lower here than in the Gantt legends, at 47 and 62
			// pixels below the top.
			g.DrawString("Project: " + subject, bTextFont, bTextBrush,
				new Rectangle(rect.X + 10, rect.Top + 47, 150, 20), bFormatter);
			g.DrawString("Date: " + view.mFile.OptionsViewDate.GetDefaultDate(DateTime.Today, view.mFile), 
                bTextFont, bTextBrush, new Rectangle(rect.X + 10, rect.Top + 62,
				dac - 20, 20));

			g.DrawRectangle(Pens.Black, rect);

			int width = dac;
			Point coord = new Point(width + rect.X + 10, rect.Top + 4);
			// Shapes are 25 - 4 - 3 = 18 pixels tall.
			int height = 25;
			int right = dac;
			int minTaskWidth = 120;
			int taskBounds = right - minTaskWidth;
			int offset = 4;

            // Caps sample shapes at 50 pixels wide, whatever the column width.
            if (taskBounds > 50)
                taskBounds = 50;

			g.DrawLine(Pens.Silver, rect.Left + width, rect.Top, rect.Left + width, rect.Bottom);

			g.DrawString("Critical", bTextFont, Brushes.Black, coord.X, coord.Y + 2);
            // Pen settings persist on boxPenS, so each shape below restates colour and width
            // before drawing.
            boxPenS.Color = Color.Red;
            boxPenS.Width = 3;
            g.DrawRectangle(boxPenS, coord.X + minTaskWidth, coord.Y + 3, taskBounds, height - offset - 3);
			g.DrawString("Noncritical", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + height);
            bTextBrush.Color = System.Drawing.Color.LightCyan;
            boxPenS.Color = Color.Blue;
            boxPenS.Width = 1;
			g.FillRectangle(bTextBrush, coord.X + minTaskWidth, coord.Y + 3 + height, taskBounds, height - offset - 3);
            g.DrawRectangle(boxPenS, coord.X + minTaskWidth, coord.Y + 3 + height, taskBounds, height - offset - 3);

				g.DrawString("Critical Milestone", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 2 * height);
                boxPenS.Color = Color.Red;
                boxPenS.Width = 3;
				// Hexagon milestone with pointed ends. With an 18-pixel height, half is 9; for
				// taskBounds 50 the shape spans from the swatch start to 50 pixels, with the
				// points 7 pixels in from the top and bottom corners.
				Point[] P = new Point[6];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3 + 2 * height;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3) / 2;
				P[2].X = P[1].X + 7;
				P[2].Y = P[1].Y + (height - offset - 3) / 2;
                P[3].X = P[2].X + taskBounds - 14;
				P[3].Y = P[2].Y;
				P[4].X = P[3].X + 7;
				P[4].Y = P[3].Y - (height - offset - 3) / 2;
				P[5].X = P[4].X - 7;
				P[5].Y = P[4].Y - (height - offset - 3) / 2;

				g.DrawPolygon(boxPenS, P);

				g.DrawString("Milestone", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 3 * height);
                bTextBrush.Color = System.Drawing.Color.LightCyan;
                boxPenS.Color = Color.Blue;
                boxPenS.Width = 1;
				P = new Point[6];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3 + 3 * height;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3) / 2;
				P[2].X = P[1].X + 7;
				P[2].Y = P[1].Y + (height - offset - 3) / 2;
				P[3].X = P[2].X + taskBounds - 14;
				P[3].Y = P[2].Y;
				P[4].X = P[3].X + 7;
				P[4].Y = P[3].Y - (height - offset - 3) / 2;
				P[5].X = P[4].X - 7;
				P[5].Y = P[4].Y - (height - offset - 3) / 2;

				g.FillPolygon(bTextBrush, P);
				g.DrawPolygon(boxPenS, P);
				
				g.DrawString("Highlighted Critical", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 4 * height);
                bTextBrush.Color = System.Drawing.Color.Yellow;
                boxPenS.Color = Color.Red;
                boxPenS.Width = 3;
				g.FillRectangle(bTextBrush, coord.X + minTaskWidth, 
					coord.Y + 3 + 4 * height, taskBounds, height - offset - 3);
				g.DrawRectangle(boxPenS, coord.X + minTaskWidth, 
					coord.Y + 3 + 4 * height, taskBounds, height - offset - 3);

			coord.X += right + offset * 6;
			if (coord.X + right < rect.Width + rect.X)
			{
				g.DrawString("Critical Summary", bTextFont, Brushes.Black, coord.X, coord.Y + 2);
				boxPenS.Color = Color.Red;
                boxPenS.Width = 3;
				// Summary samples are parallelograms: the top edge is shifted 7 pixels right of
				// the bottom edge, and both edges are taskBounds - 7 long.
				P = new Point[4];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3);
                P[2].X = P[1].X + taskBounds - 7;
				P[2].Y = P[1].Y;
				P[3].X = P[2].X + 7;
				P[3].Y = P[2].Y - (height - offset - 3);

				g.DrawPolygon(boxPenS, P);
				
				g.DrawString("Summary", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + height);
                bTextBrush.Color = System.Drawing.Color.LightCyan;
                boxPenS.Color = Color.Blue;
                boxPenS.Width = 1;
				P = new Point[4];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3 + height;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3);
                P[2].X = P[1].X + taskBounds - 7;
				P[2].Y = P[1].Y;
				P[3].X = P[2].X + 7;
				P[3].Y = P[2].Y - (height - offset - 3);

				g.FillPolygon(bTextBrush, P);
				g.DrawPolygon(boxPenS, P);
				
				g.DrawString("Critical Inserted", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 2 * height);
                bTextBrush.Color = System.Drawing.Color.LightGray;
                boxPenS.Color = Color.Red;
                boxPenS.Width = 3;
				P = new Point[4];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3 + 2 * height;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3);
                P[2].X = P[1].X + taskBounds - 7;
				P[2].Y = P[1].Y;
				P[3].X = P[2].X + 7;
				P[3].Y = P[2].Y - (height - offset - 3);

				g.FillPolygon(bTextBrush, P);
				g.DrawPolygon(boxPenS, P);
				
				g.DrawString("Inserted", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 3 * height);
                bTextBrush.Color = System.Drawing.Color.LightGray;
                boxPenS.Color = Color.Blue;
                boxPenS.Width = 1;
				P = new Point[4];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3 + 3 * height;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3);
				P[2].X = P[1].X + taskBounds - 7;
				P[2].Y = P[1].Y;
				P[3].X = P[2].X + 7;
				P[3].Y = P[2].Y - (height - offset - 3);

				g.FillPolygon(bTextBrush, P);
				g.DrawPolygon(boxPenS, P);

				g.DrawString("Project Summary", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 4 * height);
                bTextBrush.Color = System.Drawing.Color.LightCyan;
                boxPenS.Color = Color.Blue;
                boxPenS.Width = 3;
				P = new Point[4];
				P[0].X = coord.X + minTaskWidth + 7;
				P[0].Y = coord.Y + 3 + 4 * height;
				P[1].X = P[0].X - 7;
				P[1].Y = P[0].Y + (height - offset - 3);
                P[2].X = P[1].X + taskBounds - 7;
				P[2].Y = P[1].Y;
				P[3].X = P[2].X + 7;
				P[3].Y = P[2].Y - (height - offset - 3);

				g.FillPolygon(bTextBrush, P);
				g.DrawPolygon(boxPenS, P);

				coord.X += right + offset * 6;
				if (coord.X + right < rect.Width + rect.X)
				{
					g.DrawString("Critical Marked", bTextFont, Brushes.Black, coord.X, coord.Y + 2);
					boxPenS.Color = Color.Red;
                    boxPenS.Width = 3;
					// Marked samples are octagons: like the milestone hexagon, but each side point
					// is cut into a 6-pixel vertical edge.
					P = new Point[8];
					P[0].X = coord.X + minTaskWidth + 7;
					P[0].Y = coord.Y + 3;
					P[1].X = P[0].X - 7;
					P[1].Y = P[0].Y + (height - offset - 3) / 2 - 3;
					P[2].X = P[1].X;
					P[2].Y = P[1].Y + 6;
					P[3].X = P[2].X + 7;
					P[3].Y = P[2].Y + (height - offset - 3) / 2 - 3;
                    P[4].X = P[3].X + taskBounds - 14;
					P[4].Y = P[3].Y;
					P[5].X = P[4].X + 7;
					P[5].Y = P[4].Y - (height - offset - 3) / 2 + 3;
					P[6].X = P[5].X;
					P[6].Y = P[5].Y - 6;
					P[7].X = P[6].X - 7;
					P[7].Y = P[6].Y - (height - offset - 3) / 2 + 3;

					g.DrawPolygon(boxPenS, P);

					g.DrawString("Marked", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + height);
                    bTextBrush.Color = System.Drawing.Color.LightCyan;
                    boxPenS.Color = Color.Blue;
                    boxPenS.Width = 1;
					P = new Point[8];
					P[0].X = coord.X + minTaskWidth + 7;
					P[0].Y = coord.Y + 3 + height;
					P[1].X = P[0].X - 7;
					P[1].Y = P[0].Y + (height - offset - 3) / 2 - 3;
					P[2].X = P[1].X;
					P[2].Y = P[1].Y + 6;
					P[3].X = P[2].X + 7;
					P[3].Y = P[2].Y + (height - offset - 3) / 2 - 3;
                    P[4].X = P[3].X + taskBounds - 14;
					P[4].Y = P[3].Y;
					P[5].X = P[4].X + 7;
					P[5].Y = P[4].Y - (height - offset - 3) / 2 + 3;
					P[6].X = P[5].X;
					P[6].Y = P[5].Y - 6;
					P[7].X = P[6].X - 7;
					P[7].Y = P[6].Y - (height - offset - 3) / 2 + 3;

					g.FillPolygon(bTextBrush, P);
					g.DrawPolygon(boxPenS, P);

					g.DrawString("Critical External", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 2 * height);
                    bTextBrush.Color = System.Drawing.Color.LightGray;
                    boxPenS.Color = Color.Brown;
                    boxPenS.Width = 3;
					// External samples are rectangles with 3-pixel corners cut off.
					P = new Point[8];
					P[0].X = coord.X + minTaskWidth + 3;
					P[0].Y = coord.Y + 3 + 2 * height;
					P[1].X = P[0].X - 3;
					P[1].Y = P[0].Y + 3;
					P[2].X = P[1].X;
					P[2].Y = P[1].Y + (height - offset - 3) - 6;
					P[3].X = P[2].X + 3;
					P[3].Y = P[2].Y + 3;
                    P[4].X = P[3].X + taskBounds - 6;
					P[4].Y = P[3].Y;
					P[5].X = P[4].X + 3;
					P[5].Y = P[4].Y - 3;
					P[6].X = P[5].X;
					P[6].Y = P[5].Y - (height - offset - 3) + 6;
					P[7].X = P[6].X - 3;
					P[7].Y = P[6].Y - 3;

					g.FillPolygon(bTextBrush, P);
					g.DrawPolygon(boxPenS, P);

					g.DrawString("External", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 3 * height);
                    bTextBrush.Color = System.Drawing.Color.LightGray;
                    boxPenS.Color = Color.Blue;
                    boxPenS.Width = 1;
					P = new Point[8];
					P[0].X = coord.X + minTaskWidth + 3;
					P[0].Y = coord.Y + 3 + 3 * height;
					P[1].X = P[0].X - 3;
					P[1].Y = P[0].Y + 3;
					P[2].X = P[1].X;
					P[2].Y = P[1].Y + (height - offset - 3) - 6;
					P[3].X = P[2].X + 3;
					P[3].Y = P[2].Y + 3;
                    P[4].X = P[3].X + taskBounds - 6;
					P[4].Y = P[3].Y;
					P[5].X = P[4].X + 3;
					P[5].Y = P[4].Y - 3;
					P[6].X = P[5].X;
					P[6].Y = P[5].Y - (height - offset - 3) + 6;
					P[7].X = P[6].X - 3;
					P[7].Y = P[6].Y - 3;

					g.FillPolygon(bTextBrush, P);
					g.DrawPolygon(boxPenS, P);

					g.DrawString("Highlighted Noncritical", bTextFont, Brushes.Black, coord.X, coord.Y + 2 + 4 * height);
                    bTextBrush.Color = System.Drawing.Color.Yellow;
                    boxPenS.Color = Color.Blue;
                    boxPenS.Width = 1;
					g.FillRectangle(bTextBrush, coord.X + minTaskWidth, 
						coord.Y + 3 + 4 * height, taskBounds, height - offset - 3);
					g.DrawRectangle(boxPenS, coord.X + minTaskWidth, 
						coord.Y + 3 + 4 * height, taskBounds, height - offset - 3);
				}
            }
			bTextFont.Dispose();
            }catch(Exception ee){
                
            }

        }

        // returns the array pointing down
        public static Point[] PointingDown(int size, int wherex, int wherey)
        {
            Point[] Q = { new Point(0, 0), new Point(size, 0), new Point(size, size / 2), new Point(size / 2, size), new Point(0, size / 2) };

            for (int i = 0; i < Q.Length; i++)
                Q[i].Offset(wherex, wherey);

            return Q;
        }
    }
}
