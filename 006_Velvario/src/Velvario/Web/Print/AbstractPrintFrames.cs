/*
 * AbstractPrintFrames is a base page whose static helpers drive web printing. InitializeEngine
 * runs first: it writes default page-setup cookies or repairs a bad page-size cookie, clears
 * cached page images, opens the MPP file named by the request and throws when there is nothing to
 * print. For a view it also fills the screen control and stores a PrinterSettingsWeb in the
 * session. InitializeDataAfterEngine later reopens the file, reaches the same report or filled
 * screen, and starts printing inside the margins taken from that session entry, so the entry must
 * already exist. Rendered pages are cache files named sessionID.pageIndex.format, a naming that
 * PageFileName, InCache and both cleaning methods share.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;
using System.Drawing.Imaging;
using Velvario.PrintEngine;
using System.IO;
using Velvario.Web.HReports;
using Velvario.HReports;
using Velvario.HPV_Solo.Screens;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.Print
{
    public abstract class AbstractPrintFrames : Page
    {
        public const int Interval = 60; // in seconds
        /// <summary>
        /// Both the cached page file names and the cleaning patterns are built from this format, so
        /// they must agree for the cleanup to find the files.
        /// </summary>
        public static ImageFormat ImageFormat = ImageFormat.Gif;
        public const String RelativePath = "../Files/Cache/";
        public const String RelativePathNoParent = "Files/Cache/";
        public const int DPI = 96;
        public String jsOnStart = "";
        public MPPFile mpp;

        #region Utils Functions
        /// <summary>
        /// The cookie lasts one year and has path "/", so every page of the site reads it.
        /// </summary>
        public static HttpCookie NewCookie(string name, string value)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Expires = System.DateTime.Now.AddYears(1);
            cookie.Path = "/";
            return cookie;
        }

        public static MPPFile InitializeEngine(Page page)
        {
            string fn = "";
            MPPFile mpp = null;

            string err = "";

            PageSize[] arr = PageSetup.GetPageSizes(null);
            // Starts at 1 and is replaced by the index of the size named A4, the last one if there
            // are several. With no A4 entry, the second size becomes the default.
            int indexLetter = 1;
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].Name == "A4")
                {
                    indexLetter = i;
                }
            }

            // Check if client doesn't have any cookies
            if (page.Request.Cookies["HPVPageSize"] == null || page.Request.Cookies["HPVPageSize"].Value == "" || page.Request.Cookies["HPVPageSize"].Value == null)
            {
                // The value is "width,height" in pixels of the default size.
                page.Response.Cookies.Add(NewCookie("HPVPageSize", arr[indexLetter].SizePixels.Width.ToString() + "," + arr[indexLetter].SizePixels.Height));
                page.Response.Cookies.Add(NewCookie("HPVPageOrientationLanscape", "false"));
                page.Response.Cookies.Add(NewCookie("HPVPageUnitsCentimeters", "false"));
                page.Response.Cookies.Add(NewCookie("HPVMarginsTop", "1"));
                page.Response.Cookies.Add(NewCookie("HPVMarginsLeft", "1"));
                page.Response.Cookies.Add(NewCookie("HPVMarginsBottom", "1"));
                page.Response.Cookies.Add(NewCookie("HPVMarginsRight", "1"));
                page.Response.Cookies.Add(NewCookie("HPVMarginsEveryPage", "1"));
                // the settings of this request read them too (.NET's Response.Cookies.Add hands
                // them to Request.Cookies, Mono's does not)
                foreach (string name in page.Response.Cookies.AllKeys)
                    page.Request.Cookies.Set(page.Response.Cookies[name]);
            }
            else
            {
                // Check the correctness of cookies
                HttpCookie cookie = page.Request.Cookies["HPVPageSize"];
                // A comma may arrive URL-encoded. ToUpper turns "%2c" into "%2C" so that one
                // Replace covers both cases: "816%2c1056" becomes "816,1056" and x is taken from
                // "816".
                string val = cookie.Value.ToUpper().Replace("%2C", ",");
                int x = PageSetup.intParse(val.Split(',')[0], 1);
                bool OK = false;
                foreach (PageSize size in arr)
                {
                    // Only the first number is checked, and it must equal the shorter side of some
                    // known size. If no size matches, the cookie is reset to the default size.
                    if (Math.Min(size.SizePixels.Width, size.SizePixels.Height) == x)
                    {
                        OK = true;
                        break;
                    }
                }
                if (!OK)
                {
                    cookie.Value = arr[indexLetter].SizePixels.Width.ToString() + "," + arr[indexLetter].SizePixels.Height;
                    // The cookie object is the one from Request.Cookies, so changing its Value
                    // also corrects it for the rest of this request.
                    page.Response.Cookies.Set(cookie);
                }
            }

            // Old files of all sessions go first, then every page of this session, so InCache does
            // not find pages rendered by an earlier print.
            CleanOldCacheFiles(page.Server);
            CleanMyCacheFiles(page.Server, SessionIDForPage(page));

            if (page.Request["mppfile"] != null)
            {
                fn = page.Request["mppfile"];
                mpp = Utils.OpenMppFile(page, ref err, true, true, out fn);
            }

            if (page.Request["Report"] != null)
            {
                string rn = page.Request["ReportName"];
                if (rn == null)
                    throw (new Exception(mpp.Lang.ValueForKey("kFRMMain_MessageNoDataPrint")));
                // For a report, the page settings come from GetReport, as the later comment notes,
                // rather than from this method.
                ReportBase rpt = HReports.HReports.GetReport(page, mpp, rn, false);
                IPrintable ipr = (IPrintable)rpt;
                if (ipr.HasDataToPrint == false)
                    throw (new Exception(mpp.Lang.ValueForKey("kFRMMain_MessageNoDataPrint")));
            }
            else
            {
                ViewData vd = mpp.ActiveViewData;
                ScreenControl scr = AbstractViews.ScreenControl(page);
                // InitializeDataAfterEngine throws for a screen control that is not Filled, so
                // this fill has to happen first.
                scr.Fill(mpp, vd.Name);
                // the page settings of the print, as HReports.GetReport keeps them for a report
                page.Session["PrinterSettingsWeb"] = new PrinterSettingsWeb(page, mpp, scr);
                // the usage views print nothing, as on the desktop
                IPrintable ipr = scr as IPrintable;
                if (ipr == null || ipr.HasDataToPrint == false)
                    throw (new Exception(mpp.Lang.ValueForKey("kFRMMain_MessageNoDataPrint")));
            }

            return mpp;
        }

        public static IPrintable InitializeDataAfterEngine(Page page, out PrinterSettingsWeb psw)
        {
            string fn = "";
            MPPFile mpp = null;

            string err = "";

            fn = page.Request["mppfile"];
            mpp = Utils.OpenMppFile(page, ref err, true, true, out fn);

            IPrintable scr;
            if (page.Request["Report"] != null)
            {
                string rn = page.Request["ReportName"];
                if (rn == null)
                {
                    throw (new Exception(page.Title + ": ReportName not specified"));
                }
                ReportBase rpt = HReports.HReports.GetReport(page, mpp, rn);
                scr = (IPrintable)rpt;
            }
            else
            {
                ScreenControl sc = AbstractViews.ScreenControl(page);
                if (sc.Filled == false)
                {
                    throw new Exception(sc.GetType().ToString() + " is not Filled");
                }
                scr = (IPrintable)sc;
            }

            // Without a PrinterSettingsWeb stored by InitializeEngine or GetReport, this is null
            // and the next use of its margins throws NullReferenceException.
            PrinterSettingsWeb dummy = (PrinterSettingsWeb)page.Session["PrinterSettingsWeb"];

            scr.ResetPagesCounters();
            // The print area is the rectangle whose corner is (MarginLeft, MarginTop) and whose
            // size is UsefulSizePixels, so printing happens only inside the margins.
            scr.PrintStart(new System.Drawing.Rectangle(new System.Drawing.Point(dummy.MarginLeft, dummy.MarginTop), dummy.UsefulSizePixels));
            psw = dummy;
            return scr;
        }

        public static ScreenControl CurrentScreenControl(Page page)
        {
            return AbstractViews.ScreenControl(page);
        }

        public static string SessionIDForPage(Page Page)
        {
            // A SessionID request value takes precedence over the session's own ID. Because it
            // becomes part of cache file names and search patterns, it is rejected with HTTP 400
            // unless it is a valid file-name part.
            string id = Page.Request["SessionID"];
            if (id == null)
                return Page.Session.SessionID;
            if (!IsValidFileNamePart(id))
                throw new HttpException(400, "Invalid SessionID");
            return id;
        }

        private static bool IsValidFileNamePart(string value)
        {
            // The value must be non-empty and free of invalid file-name characters. The explicit
            // list adds the wildcards and slashes, because GetInvalidFileNameChars may not contain
            // them on every platform.
            return !String.IsNullOrEmpty(value)
                && value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && value.IndexOfAny(new char[] { '*', '?', '/', '\\' }) < 0;
        }

        public static string PageFileName(Page Page, int PageIndex, ImageFormat imageFormat)
        {
            // Whether ..\Files\ exists next to the current page decides which relative cache path
            // to map. With session "abc", page 3 and Gif, this gives "../Files/Cache/abc.3.Gif" as
            // a physical path.
            DirectoryInfo dir01 = new DirectoryInfo(Page.Server.MapPath("..\\Files\\"));

            return Page.Server.MapPath((dir01.Exists ? RelativePath : RelativePathNoParent) + SessionIDForPage(Page) + "." + PageIndex + "." + imageFormat);
        }

        public static bool InCache(Page page, int PageIndex, ImageFormat imageFormat)
        {
            // The check is existence only, so a file found here has no age limit until
            // CleanOldCacheFiles removes it.
            FileInfo fi = new FileInfo(PageFileName(page, PageIndex, imageFormat));
            return fi.Exists;
        }

        public static void CleanMyCacheFiles(HttpServerUtility server, string SessionID)
        {
            // This default overload always maps the path with the parent prefix.
            CleanMyCacheFiles(server, true, SessionID);
        }

        public static void CleanMyCacheFiles(HttpServerUtility server, bool AddParentPath, string SessionID)
        {
            if (!IsValidFileNamePart(SessionID))
                throw new ArgumentException("Invalid SessionID", "SessionID");
            // ImageFormat.ToString gives its name, as the pages are written: "*.Gif" and "*.Tiff"
            // (the PDF's), which a file system that tells case apart matches only so.
            string[] pttrns = new string[] { "*." + ImageFormat, "*." + ImageFormat.Tiff };
            foreach (string s in pttrns)
            {
                DirectoryInfo di = new DirectoryInfo(server.MapPath(AddParentPath ? RelativePath : RelativePathNoParent));
                // The session ID is prefixed to each pattern, so "abc*.Gif" matches "abc.3.Gif".
                FileInfo[] files = di.GetFiles(SessionID + s);
                foreach (FileInfo fi in files)
                {
                    fi.Delete();
                }
            }
        }

        public static void CleanOldCacheFiles(HttpServerUtility server)
        {
            DateTime dt = System.DateTime.Now;
            string[] pttrns = new string[] { "*." + ImageFormat, "*." + ImageFormat.Tiff };
            foreach (string s in pttrns)
            {
                DirectoryInfo di = new DirectoryInfo(server.MapPath(RelativePath));
                FileInfo[] files = di.GetFiles(s);
                foreach (FileInfo fi in files)
                {
                    // TotalHours > 1 means older than 60 minutes, whatever the session: a file
                    // written 61 minutes ago is deleted, one written 59 minutes ago stays.
                    if ((dt - fi.LastWriteTime).TotalHours > 1)
                    {
                        fi.Delete();
                    }
                }
            }
        }
        #endregion
    }
}
