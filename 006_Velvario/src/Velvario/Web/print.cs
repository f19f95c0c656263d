/*
 * Cuts a large image, either passed in or loaded from disk, into page-sized JPEG tiles plus a
 * thumbnail for each, labels every tile with its column-row position, and reports the range of
 * file numbers it wrote. SplitImage gets the page size in pixels from PageSize, draws each
 * fragment onto one reused page bitmap, and hands both the page and its thumbnail to
 * WritePageOnImage before saving. Small helpers hex-escape query string values and cut the view
 * name, query or mppfile value out of a page URL. TUCachedColumns builds tables that map tasks and
 * assignments to their durations in a time interval, rolls the durations up to parent tasks, and
 * caches each table by the interval start.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
    public abstract class print : System.Web.UI.Page
    {
        public string PageSetup = "";

        /// <summary>
        /// Looks up the JPEG codec through Utils.GetEncoderInfo and writes the bitmap to Path with
        /// a single quality parameter. It throws if no JPEG encoder is found.
        /// </summary>
        public static void SaveJpg(Bitmap img, string Path, int quality)
        {
            ImageCodecInfo jpgEncoder = Utils.GetEncoderInfo("image/jpeg");

            if (jpgEncoder == null)
            {
                throw new Exception("The requested format image/jpeg does not have an available codec installed");
            }

            EncoderParameters encParams = new EncoderParameters(1);

            EncoderParameter encParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            encParams.Param[0] = encParam;

            img.Save(Path, jpgEncoder, encParams);
        }

        /// <summary>
        /// Maps 0–9 to '0'–'9' and 10–15 to 'A'–'F'. For example, 11 gives 'A' + 1 = 'B'. Other
        /// values give characters outside the hex set.
        /// </summary>
        public static char ToHexaDigit(int digit)
        {
            return (char)((digit <= 9) ? '0' + digit : 'A' + digit - 10);
        }

        /// <summary>
        /// Reverses ToHexaDigit for upper-case hex: 'B' gives 11 and '7' gives 7. Any character at
        /// or above 'A' takes the letter branch, so lower-case 'b' gives 33.
        /// </summary>
        public static int ToDecimalDigit(char digit)
        {
            if (digit >= 'A')
                return digit - 'A' + 10;
            else
                return digit - '0';
        }

        // Escape every character of the value as %XX for use in a query string.
        public static string URLEncodeForQueryString(string URL)
        {
            // Each character is split into its code / 16 and code % 16 as two hex digits. For
            // example, 'A' (65) gives 4 and 1, so "%41". Letters and digits are escaped too, not
            // just reserved characters.
            char[] ctitle = URL.ToCharArray();
            string encoded_URL = "";

            for (int i = 0; i < ctitle.Length; i++)
            {
                encoded_URL = encoded_URL + "%" + ToHexaDigit(ctitle[i] / 16) +
                              ToHexaDigit(ctitle[i] % 16);
            }

            return encoded_URL;
        }

        // Decode values escaped as %XX in a query string.
        public static string URLDecodeForQueryString(string URL)
        {
            char[] cURL = URL.ToCharArray();
            string decoded_URL = "";

            // Characters other than '%' are copied as they are. A '%' reads the next two
            // characters as hex, so "%41" becomes 'A'.
            for (int i = 0; i < cURL.Length; i++)
            {
                if (cURL[i] != '%')
                    decoded_URL = decoded_URL + cURL[i];
                else
                {
                    // If fewer than two characters follow a '%', the index throws, the catch drops
                    // that escape, and the skip below still moves i past the end.
                    try
                    {
                        decoded_URL = decoded_URL + (char)(ToDecimalDigit(cURL[i + 1]) * 16 +
                                      ToDecimalDigit(cURL[i + 2]));
                    }
                    catch
                    {
                    }
                    // Skips the two hex digits so they are not copied as literal text on the next
                    // passes.
                    i = i + 2;
                }
            }

            return decoded_URL;
        }

        /// <summary>
        /// Returns page pixels for a paper index. Indices 0–4 are fixed sizes. Index 5 is 11×17
        /// inches at 72 dpi, which gives 792×1224. Index 6 multiplies custom inches by 72, so
        /// 8.5×11 gives 612×792. Any other index keeps the 610×900 default, the same as index 2.
        /// </summary>
        public static Size PageSize(int SelectedPageIndex, bool Landscape, float CustomWidth, float CustomHeight)
        {
            int PageWidth = 610;
            int PageHeight = 900;
            Point dpi = new Point(72, 72);

            switch (SelectedPageIndex)
            {
                case 0:
                    PageWidth = 1220;
                    PageHeight = 1800;
                    break;
                case 1:
                    PageWidth = 900;
                    PageHeight = 1220;
                    break;
                case 2:
                    PageWidth = 610;
                    PageHeight = 900;
                    break;
                case 3:
                    PageWidth = 450;
                    PageHeight = 610;
                    break;
                case 4:
                    PageWidth = 610;
                    PageHeight = 815;
                    break;

                // Tabloid
                case 5:
                    PageWidth = (11 * dpi.X);
                    PageHeight = (17 * dpi.Y);
                    break;

                // Custom size
                case 6:
                    PageWidth = (int)(CustomWidth * dpi.X);
                    PageHeight = (int)(CustomHeight * dpi.Y);
                    break;
            }
            // Swaps width and height without a temporary variable. With 610×900: W = 1510, H =
            // 1510 − 900 = 610, then W = 1510 − 610 = 900.
            if (Landscape)
            {
                PageWidth += PageHeight;
                PageHeight = PageWidth - PageHeight;
                PageWidth -= PageHeight;
            }
            return new Size(PageWidth, PageHeight);
        }

        // This code illustrates how to use the Graphics object to split a large image onto a set of smaller pages

        public static CSplitResults SplitImage(string Path, string ImageUrl, Bitmap image, int SelectedPageIndex,
                                               bool Landscape,
                                               float CustomWidth, float CustomHeight, string ViewAndQuery)
        {
            // Determine file names
            string ImageURL = ImageUrl;
            // Splits the name at its last '.', and the extension keeps the dot. So "img/chart.jpg"
            // gives "img/chart" and ".jpg". A name without a '.' makes LastIndexOf return −1, and
            // Substring then throws.
            string fileNameOnly = ImageURL.Substring(0, ImageURL.LastIndexOf('.'));
            string ext = ImageURL.Substring(ImageURL.LastIndexOf('.'), ImageURL.Length - ImageURL.LastIndexOf('.'));

            // Read large image
            Bitmap imgLarge;
            // A bitmap passed by the caller is used directly. Otherwise the image is loaded from
            // Path + ImageUrl. Either way it is disposed at the end.
            if (image != null)
                imgLarge = image;
            else
                imgLarge = new Bitmap(Path + ImageURL);

            // Determine small page size
            Size pageSize = PageSize(SelectedPageIndex, Landscape, CustomWidth, CustomHeight);
            int pw = pageSize.Width;
            int ph = pageSize.Height;


            // Calculate number of pages needed to print all pages
            int ph0 = ph;
            // Ceiling division over tile counts: width 1500 with pw 610 gives 2 + 1 = 3 columns.
            int xnPages = imgLarge.Size.Width / pw + ((imgLarge.Size.Width % pw) == 0 ? 0 : 1);
            int ynPages = imgLarge.Size.Height / ph + ((imgLarge.Size.Height % ph) == 0 ? 0 : 1);

            // Determine thumbnail size
            int thumbw = Math.Min((100 * pw) / 610, 700 / xnPages);
            // thumbw is the smaller of 100 px scaled by pw/610 and 700 px shared across the
            // columns. thumbh keeps the page aspect. With pw 610, ph 900 and 3 columns: thumbw =
            // min(100, 233) = 100 and thumbh = 147.
            int thumbh = (thumbw * ph) / pw;
            int thumbnPagePerRow = imgLarge.Size.Width / thumbw;

            // Output image
            Bitmap imgPage = new Bitmap(pw, ph);
            Rectangle r = new Rectangle();

            int filenumber = 0;
            // Finds the first unused number N, so tiles are written as nameN, nameN+1 and so on
            // without overwriting existing files. N is kept as Start for the results.
            for (; File.Exists(Path + fileNameOnly + filenumber + ext); filenumber++);
            int filenumberstart = filenumber;

            // Create header and footer fonts and labels
            Font hffont = new Font("Courier", 8.0f);
            Font hffontthumb = null;
            SolidBrush br = new SolidBrush(Color.DarkBlue);
            SolidBrush brW = new SolidBrush(Color.White);

            // Walks rows of tiles, with y as the top edge of the current row and nthpage2 as the
            // row number counted from 1.
            for (int nthpage2 = 1, y = 0; y < imgLarge.Size.Height; nthpage2++)
            {
                // For views whose query contains "tasksview" or "gantt", the row height snaps to
                // the 20 px grid. With ph0 = 900, the first row is 30 + 870/20*20 = 890 and later
                // rows are 900/20*20 = 900.
                if ((ViewAndQuery.ToLower().IndexOf("tasksview") != -1) ||
                    (ViewAndQuery.ToLower().IndexOf("gantt") != -1))
                {
                    // Make GanttChart be whole factor of Grid height
                    int ph1 = 20;
                    if (nthpage2 == 1) ph = 30 + (ph0 - 30) / ph1 * ph1;
                    else ph = (ph0 / ph1) * ph1;
                }

                r.Y = y;
                // The last row may be shorter than ph, so the source rectangle is clipped to the
                // image.
                r.Height = Math.Min(ph, imgLarge.Size.Height - y);

                // Walks the columns of the current row, with nthpage as the column number counted
                // from 1.
                for (int nthpage = 1, x = 0; x < imgLarge.Size.Width; nthpage++)
                {
                    // Copy all fragments from the large image (left to right, top to bottom)
                    // Determine fragment boundaries rectangle, take care of last not full pieces
                    r.X = x;
                    // Clips the last column the same way the last row is clipped.
                    r.Width = Math.Min(pw, imgLarge.Size.Width - x);

                    // Create new graphics object from new image for every piece
                    Graphics g = Graphics.FromImage(imgPage);
                    // Set background for small image
                    g.Clear(Color.White);

                    // Copies the fragment to the top-left of the page bitmap. Because of the Clear
                    // above, the rest of a partial edge tile stays white.
                    g.DrawImage(imgLarge, new Rectangle(0, 0, r.Width, r.Height), r, GraphicsUnit.Pixel);

                    // The thumbnail is taken before any label is drawn, so each image gets its own
                    // label in a font sized for it instead of a shrunken copy.
                    using (System.Drawing.Image imgSmall = imgPage.GetThumbnailImage(thumbw, thumbh, null, IntPtr.Zero))
                    {
                        // The thumbnail font is made once, on the first tile: 2 × the 8 pt size ×
                        // the ratio of page to thumbnail horizontal resolution.
                        if (hffontthumb == null)
                        {
                            hffontthumb = new Font("Courier",
                                                   2.0f*hffont.Size*imgPage.HorizontalResolution/imgSmall.HorizontalResolution);
                        }

                        WritePageOnImage(imgPage, g, hffont, brW, br, nthpage, nthpage2);
                        WritePageOnImage(imgSmall, null, hffontthumb, brW, br, nthpage, nthpage2);

                        int imgquality = 100;
                        ImageCodecInfo ici = Utils.GetEncoderInfo("image/jpeg");

                        if (ici == null)
                        {
                            throw new Exception("The requested format image/jpeg does not have an available codec installed");
                        }

                        EncoderParameters ep = new EncoderParameters(1);

                        EncoderParameter eqp = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, imgquality);
                        ep.Param[0] = eqp;

                        // The page and its thumbnail are saved at quality 100 under the same
                        // number, for example chart3.jpg and chart3thumb.jpg.
                        imgPage.Save(Path + fileNameOnly + filenumber + ext, ici, ep);
                        imgSmall.Save(Path + fileNameOnly + filenumber + "thumb" + ext, ici, ep);
                        imgSmall.Dispose();

                        // Save image
                        // (Do not dispose objects g and img until youre sure you dont need them any more!)
                        g.Dispose();
                    }

                    // Math.Min stops x at the image width, which ends the loop. filenumber goes up
                    // once per tile, so after the loops it is one past the last file written.
                    x = Math.Min(imgLarge.Size.Width, x + pw);
                    filenumber++;
                }
                y = Math.Min(imgLarge.Size.Height, y + ph);
            }

            // The image passed in as image is disposed here as well, so the caller must not use it
            // after this call.
            br.Dispose();
            brW.Dispose();
            hffontthumb.Dispose();
            hffont.Dispose();
            imgPage.Dispose();
            imgLarge.Dispose();
            // Start..End is the inclusive range of tile numbers written. PaperOrientation is 1 for
            // landscape and 0 for portrait.
            CSplitResults rv = new CSplitResults();
            rv.ImageURL = ImageURL;
            rv.xnPages = xnPages;
            rv.ynPages = ynPages;
            rv.Start = filenumberstart;
            rv.End = filenumber - 1;
            rv.PaperSize = SelectedPageIndex;
            rv.PaperOrientation = Landscape ? 1 : 0;
            rv.CustomHeight = CustomHeight;
            rv.CustomWidth = CustomWidth;
            return rv;
        }

        // For paging (Forward,Back) it writes the page position "x-y" in blue with a white outline.
        public static void WritePageOnImage(System.Drawing.Image img, Graphics g, Font font, SolidBrush brushWhite, SolidBrush brushBlue,
                                            int x, int y)
        {
            // Draws the text "x-y" in white at the nine offsets −1..1 around pixel (x, y), then
            // once in blue on top, which gives an outlined label. The x and y numbers are used
            // both as the label and as the drawing position. If g is null, a Graphics is made from
            // img and disposed here; a Graphics passed by the caller is left open.
            bool DisposeGraphics = false;
            if (g == null)
            {
                g = Graphics.FromImage(img);
                DisposeGraphics = true;
            }

            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    g.DrawString(x.ToString() + "-" + y, font, brushWhite, x + i, y + j);
                }
            }
            g.DrawString(x.ToString() + "-" + y, font, brushBlue, x, y);
            if (DisposeGraphics)
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Returns the text after "mppfile=" up to the next '&amp;' or the end of the URL. The
        /// match is case-sensitive. For example, "view.aspx?mppfile=a.mpp&amp;x=1" gives "a.mpp".
        /// </summary>
        public static string ExtractMPPFileFromURL(string url)
        {
            int start = url.IndexOf("mppfile=");
            int end = url.IndexOf("&", start);
            end = (end == -1) ? url.Length : end;
            return url.Substring(start + "mppfile=".Length, end - (start + "mppfile=".Length));
        }

        /// <summary>
        /// Returns the page name that ends in ".aspx", taken from after the last '/' before it. For
        /// "/app/tasks.aspx?q=1", end is 10 and start is 4, so it returns "tasks.aspx". The match
        /// here is case-sensitive.
        /// </summary>
        public static string ExtractViewFromURL(string url)
        {
            int end = url.IndexOf(".aspx");
            int start = url.LastIndexOf("/", end);
            return url.Substring(start + 1, (end - start) + ".aspx".Length - 1);
        }

        /// <summary>
        /// Looks for ".aspx" in a lower-cased copy of the URL, then returns everything after the
        /// '/' before it, query included. For example, "tasks.aspx?q=1".
        /// </summary>
        public static string ExtractViewAndQueryFromURL(string url)
        {
            int start = url.LastIndexOf("/", url.ToLower().IndexOf(".aspx"));
            return url.Substring(start + 1, url.Length - start - 1);
        }
    }

    /// <summary>
    /// Holds one duration table per interval, each built on demand from mFile and cached by
    /// interval start until Dispose clears them.
    /// </summary>
    public class TUCachedColumns : System.IDisposable
    {
        // Cache for Columns
        public System.Collections.SortedList ColumnsCache = new System.Collections.SortedList();
        public Velvario.ZENBETRO.Mpp.MPPFile mFile;

        public TUCachedColumns(Velvario.ZENBETRO.Mpp.MPPFile mFile)
        {
            this.mFile = mFile;
        }

        // Get Column either from cache or if not found create a new one
        public System.Collections.Hashtable GetColumn(System.DateTime start, System.DateTime finish)
        {
            // The cache key is only start. A later call with the same start but a different finish
            // returns the table built for the first finish.
            System.Collections.Hashtable s = (System.Collections.Hashtable)this.ColumnsCache[start];
            if (s == null)
            {
                s = this.CreateColumn(start, finish);
                this.ColumnsCache[start] = s;
            }
            return s;
        }

        // Compute Column values
        public virtual System.Collections.Hashtable CreateColumn(System.DateTime start, System.DateTime finish)
        {
            // Create new object
            System.Collections.Hashtable cl = new System.Collections.Hashtable();

            // Add all tasks, compute only nonsummary tasks, the rest compute in parents
            foreach (Velvario.ZENBETRO.Mpp.Task t in this.mFile.AllTasks)
            {
                // Every task is first given a zero duration in unit 1, which the existing comment
                // says means days. Durations are added onto this entry later.
                cl.Add(t, new Velvario.ZENBETRO.Mpp.MPXDuration(0, 1)); // 1 mean days
                // For a task with assignments, only assignments whose Task is t and whose Resource
                // is set are counted. Each one is stored under its own assignment key.
                if (!t.Unassigned)
                {
                    foreach (Velvario.ZENBETRO.Mpp.ResourceAssignment ra in t.ResourceAssignments)
                    {
                        if ((ra != null) && (ra.Task == t) && (ra.Resource != null))
                        {
                            // The assignment's time-phased list gives its duration inside [start,
                            // finish].
                            Velvario.ZENBETRO.Mpp.MPXDuration d = ra.TPDList.GetDurationForInterval(start, finish);
                            // Exception for material 
                            if (ra.Resource.Type.ResourceType == Velvario.ZENBETRO.Mpp.MPPResourceTypeEnum.MATERIAL)
                            {
                                // hardcode to cause the MaterialLable to display
                                d.ResourceMaterialLabel = " ";
                            }
                            cl.Add(ra, d);
                            // Work resources add into t itself and then each ancestor reached
                            // through ParentItem["viewnamehere"], until null. A missing ancestor
                            // entry is created as zero first. Type takes the last value added.
                            if ((ra.Resource != null) && (ra.Resource.IsWork()))
                                for (Velvario.ZENBETRO.Mpp.Task o = t; o != null; o = (Velvario.ZENBETRO.Mpp.Task) o.ParentItem["viewnamehere"])
                                {
                                    if (!cl.Contains(o)) cl.Add(o, new Velvario.ZENBETRO.Mpp.MPXDuration(0, 1));
                                    Velvario.ZENBETRO.Mpp.MPXDuration d1 = (Velvario.ZENBETRO.Mpp.MPXDuration) cl[o];
                                    d1.Duration += d.Duration;
                                    d1.Type = d.Type;
                                }
                        }
                    }
                }
                else
                {
                    // A task without assignments uses its own time-phased duration, stored new or
                    // added onto the zero entry made above.
                    Velvario.ZENBETRO.Mpp.MPXDuration d = t.TPDList.GetDurationForInterval(start, finish);
                    if (!cl.Contains(t)) cl.Add(t, d);
                    else
                    {
                        Velvario.ZENBETRO.Mpp.MPXDuration d1 = (Velvario.ZENBETRO.Mpp.MPXDuration) cl[t];
                        d1.Duration += d.Duration;
                        d1.Type = d.Type;
                    }
                    // You have to add also to summaries
                    for (Velvario.ZENBETRO.Mpp.Task o = (Velvario.ZENBETRO.Mpp.Task) t.ParentItem["viewnamehere"];
                         o != null;
                         o = (Velvario.ZENBETRO.Mpp.Task) o.ParentItem["viewnamehere"])
                    {
                        // Each ancestor receives the same duration, so a summary holds the sum of
                        // everything below it.
                        if (!cl.Contains(o)) cl.Add(o, new Velvario.ZENBETRO.Mpp.MPXDuration(0, 1));
                        Velvario.ZENBETRO.Mpp.MPXDuration d1 = (Velvario.ZENBETRO.Mpp.MPXDuration) cl[o];
                        d1.Duration += d.Duration;
                        d1.Type = d.Type;
                    }
                }
            }
            return cl;
        }

        // Get Duration - for task it is work, for assignments it is from assignments
        // Task can be task or assignment
        public Velvario.ZENBETRO.Mpp.MPXDuration GetDuration(object TaskOrAssignment, System.DateTime start, System.DateTime finish)
        {
            // Builds or reuses the table for the interval. An object that is not a key in it gives
            // null, since a Hashtable indexer returns null for a missing key.
            System.Collections.Hashtable column = this.GetColumn(start, finish);
            return (Velvario.ZENBETRO.Mpp.MPXDuration)column[TaskOrAssignment];
        }

        public void Dispose()
        {
            // Empties each cached table and then the cache itself. mFile is not touched.
            foreach (System.Collections.Hashtable ht in ColumnsCache.Values )
            {
                ht.Clear();
            }
            
            ColumnsCache.Clear();
        }
    }
}
