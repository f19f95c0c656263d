using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Velvario.Stubs.Smtp;
using Velvario.Tests.Web;
using Xunit;

namespace Velvario.Tests.WebPrint
{
    // The print of the main page's view as the web viewer serves it (006_Velvario/web/print and the
    // print pages' markup), driven over HTTP like the browser's print windows: print/prepare.aspx
    // lays the view out in pages, printpages.aspx tells the preview their number and size,
    // PrintPage.aspx draws a page, createpdf.aspx makes the PDF and sendemail.aspx mails it to the
    // SMTP server web.config names (this machine: the stand-in of stubs/Smtp listens there).
    public class WebPrintTests : IClassFixture<WebHost>
    {
        readonly WebHost host;
        public WebPrintTests(WebHost host) { this.host = host; }

        const string Project = "task-links-project98-mpp8";

        // A browser that has opened the sample project in the main page, with the Page Setup
        // cookies of A5 paper (or the paper given), portrait, 3-inch top and bottom margins (so
        // the 16 tasks need more than one page).
        HttpClient OpenProject(out string query, string project = Project, string view = "Gantt Chart", CookieContainer cookies = null, string extension = ".mpp", string paper = "559%2C793")
        {
            string mppfile = project + "-print.mpp";
            File.Copy(Path.Combine(host.Root, "tests", "data", project + extension), Path.Combine(host.AppDir, "Files", "Mpp", mppfile), true);
            cookies = cookies ?? new CookieContainer();
            var site = new Uri(host.BaseUrl);
            // the page's script writes the size with its comma escaped
            foreach (var c in new[] { "HPVPageSize=" + paper, "HPVPageOrientationLanscape=false", "HPVPageUnitsCentimeters=false",
                "HPVMarginsTop=3", "HPVMarginsBottom=3", "HPVMarginsLeft=1", "HPVMarginsRight=1" })
                cookies.SetCookies(site, c);
            var browser = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false })
            { BaseAddress = site, Timeout = TimeSpan.FromMinutes(3) };
            browser.GetStringAsync("Default.aspx?upload=1").Wait();
            Assert.Contains("\"Accept\":true", PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + mppfile + "\"}"));
            Assert.Contains("_OpenView('" + view + "')", PageMethod(browser, "PrepareView", "{\"ViewName\":\"" + view + "\"}"));
            query = "mppfile=" + WebUtility.UrlEncode(mppfile);
            return browser;
        }

        static string PageMethod(HttpClient browser, string method, string json)
        {
            var answer = browser.PostAsync("Views.aspx/" + method, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            return Regex.Unescape(answer.Content.ReadAsStringAsync().Result);
        }

        // The print window (printsystem.aspx) of a view page: the print page its frame shows.
        static string PrintPage(HttpClient browser, string view, string query)
        {
            string window = browser.GetStringAsync("printsystem.aspx?spage=" + WebUtility.UrlEncode(view) + "&" + query).Result;
            return WebUtility.HtmlDecode(Regex.Match(window, "name=\"frmPrintPage\" src=\"([^\"]*)\"").Groups[1].Value);
        }

        static int Number(string page, string name) => int.Parse(Regex.Match(page, "var " + name + " = (\\d+);").Groups[1].Value);

        // The print preview window of the main page's view (print/printframes.aspx lays the view out
        // in pages) and the preview in its frame (printpages.aspx).
        static string Preview(HttpClient browser, string query)
        {
            browser.GetStringAsync("print/printframes.aspx?" + query).Wait();
            return browser.GetStringAsync("print/printpages.aspx?" + query).Result;
        }

        static Bitmap Image(HttpClient browser, string url)
        {
            var image = browser.GetAsync(url).Result;
            Assert.Equal("image/gif", image.Content.Headers.ContentType.MediaType);
            return new Bitmap(image.Content.ReadAsStreamAsync().Result);
        }

        // Page Setup (print/pagesetup.aspx at url): posts the form as it stands with the changes
        // given and the button pressed.
        static void PostPageSetup(HttpClient browser, string url, string button, params (string name, string value)[] changes)
        {
            string form = browser.GetStringAsync(url).Result;
            var values = new System.Collections.Generic.Dictionary<string, string>();
            foreach (Match input in Regex.Matches(form, "<input[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"[^>]*/?>"))
                if (!input.Value.Contains("type=\"submit\"") && (!input.Value.Contains("type=\"radio\"") && !input.Value.Contains("type=\"checkbox\"") || input.Value.Contains("checked")))
                    values[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
            foreach (var change in changes)
                values[change.name] = change.value;
            values[button] = "OK";
            browser.PostAsync(url, new FormUrlEncodedContent(values)).Result.EnsureSuccessStatusCode();
        }

        // the top of the table's title row (its gray top line) in the middle of a page image
        static int TitleRowTop(Bitmap page) => Enumerable.Range(0, page.Height).First(y => page.GetPixel(page.Width / 2, y).GetBrightness() is float b && b > 0.5f && b < 0.9f);

        // whether a part of a page image holds a Gantt bar's blue, or dark text and lines
        static bool Any(Bitmap page, Rectangle part, Func<Color, bool> test) =>
            Enumerable.Range(part.Left, part.Width).Any(x => Enumerable.Range(part.Top, part.Height).Any(y => test(page.GetPixel(x, y))));
        static bool Bar(Color c) => c.B > 150 && c.R < 150 && c.G < 150;
        static bool Dark(Color c) => c.GetBrightness() < 0.5f;

        // The HTML print of each view as the main page starts it: printsetup.aspx with the URL of the
        // view the main page's frame shows; its OK opens printsystem.aspx, which frames the view's
        // print page with the view's rows (the network diagram: a box for each task; the resource
        // graph: the first resource's peak units a day, 100 % on the days it works).
        [Fact]
        public void EachViewPrintsItsRowsThroughPrintSetup()
        {
            using (var browser = OpenProject(out string query, "assignment-assignments-project2013-mspdi", extension: ".xml"))
                foreach (var (view, page, print, row) in new[] {
                    ("Gantt Chart", "TrackingGantt", "GanttChartPrint", ">Task 3<"),
                    ("Tracking Gantt", "TrackingGantt", "GanttChartPrint", ">Task 3<"),
                    ("Network Diagram", "NetworkDiagramView", "NetworkDiagramPrint", "taskid=3\""),
                    ("Resource Sheet", "ResourceSheetView", "ResourceSheetPrint", ">Resource 3<"),
                    ("Resource Graph", "ResourceGraphView", "ResourceGraphPrint", ">100<"),
                    ("Task Sheet", "TasksView", "TasksViewPrint", ">Task 3<") })
                {
                    Assert.Contains("_OpenView(", PageMethod(browser, "PrepareView", "{\"ViewName\":\"" + view + "\"}"));
                    string url = "Views/" + page + ".aspx?" + query + "&ViewName=" + Uri.EscapeDataString(view);
                    browser.GetStringAsync(url).Wait();
                    string setup = browser.GetStringAsync("printsetup.aspx?" + query + "&URL=" + WebUtility.UrlEncode(url)).Result;
                    string spage = Regex.Unescape(Regex.Match(setup, "encodeURIComponent\\('([^']*)'\\)").Groups[1].Value);
                    Assert.Equal(url.Replace("TasksView", print), spage);
                    string printed = PrintPage(browser, spage, "r=0&s=0&f=0&" + query);
                    Assert.StartsWith("Views/" + print + ".aspx?", printed);
                    Assert.Contains(row, WebUtility.HtmlDecode(browser.GetStringAsync(printed).Result));
                }
        }

        // The print window's Page Setup (header.aspx opens PageSetup.aspx with the window's file and
        // page range): the Gantt chart's pages on the paper chosen (PageSetupRange.aspx), and the
        // print window laid out again prints the range chosen.
        [Fact]
        public void PrintWindowPageSetupPrintsTheGanttPagesChosen()
        {
            using (var browser = OpenProject(out string query))
            {
                string setup = browser.GetStringAsync("PageSetup.aspx?" + query + "&type=PageSetup&r=0&s=0&f=0").Result;
                Assert.Contains("'PageSetupRange.aspx?" + query + "&T=1'", setup);
                string range = browser.GetStringAsync("PageSetupRange.aspx?" + query + "&T=1&R=0&S=0&F=0&o1=8.27&o2=5.83&o3=1&o4=1&o5=1&o6=1&o10=").Result;
                int pages = Number(range, "PagesCount");
                Assert.True(pages > 2);
                Assert.Contains("var Finish = " + pages + ";", range);

                string view = "Views/TrackingGantt.aspx?" + query + "&ViewName=Gantt+Chart";
                int[] Printed(string r) => Regex.Matches(browser.GetStringAsync(PrintPage(browser, view, r + "&" + query)).Result, ">Page (\\d+)<")
                    .Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).Distinct().ToArray();
                Assert.Equal(1, Printed("r=0&s=0&f=0")[0]);
                Assert.Equal(new[] { 2 }, Printed("r=2&s=2&f=2"));
            }
        }

        // The preview window (its pages turned, zoomed and together in the browser: WebClientTests):
        // its buttons call what its script (updown.js) defines, their images are served, and the
        // pages PrintPage draws for it differ.
        [Fact]
        public void PreviewButtonsAreDefinedAndItsPagesDrawn()
        {
            using (var browser = OpenProject(out string query))
            {
                string preview = Preview(browser, query);
                int pages = Number(preview, "numberofpages");
                Assert.True(pages > 1);
                string script = browser.GetStringAsync("print/updown.js").Result + preview;
                foreach (Match handler in Regex.Matches(preview, "on\\w+=\"([^\"]*)\""))
                    foreach (Match call in Regex.Matches(handler.Groups[1].Value, "(?<![.\\w])(\\w+)\\("))
                        Assert.Contains("function " + call.Groups[1].Value + "(", script);
                foreach (Match gif in Regex.Matches(preview, "src=\"(\\w+\\.gif)\""))
                    Assert.Equal(HttpStatusCode.OK, browser.GetAsync("print/" + gif.Groups[1].Value).Result.StatusCode);

                var images = Enumerable.Range(1, pages).Select(i =>
                {
                    using (var page = Image(browser, "print/PrintPage.aspx?index=" + i))
                        return Enumerable.Range(0, page.Height).Select(y => page.GetPixel(page.Width / 3, y).ToArgb()).ToArray();
                }).ToArray();
                Assert.NotEqual(images[0], images[1]);
            }
        }

        // The preview's Page Setup (its paper and orientation lay the next preview out in the
        // browser: WebClientTests): the header chosen prints above the table of the next preview,
        // and the timescale prints the dates chosen (two days, beside the table: a page a band of
        // rows, where the whole timescale took more).
        [Fact]
        public void PageSetupHeaderAndDatesPrintOnTheNextPreview()
        {
            using (var browser = OpenProject(out string query))
            {
                Assert.True(Number(Preview(browser, query), "numberofpages") > 2);
                using (var page = Image(browser, "print/PrintPage.aspx?index=1"))
                    Assert.Equal(0, TitleRowTop(page));

                string url = browser.GetAsync("print/prepare.aspx?" + query + "&redirect=PageSetup&preparephase2=true").Result.Headers.Location.OriginalString;
                PostPageSetup(browser, url, "ButtonOk", ("TextAreaHeaderLeft", "Plan for review"), ("Timescale", "RadioButtonTimescaleDates"),
                    ("DropDownListTimescaleFromMonths", "10"), ("TextBoxTimescaleFromDay", "20"), ("TextBoxTimescaleFromYear", "2014"),
                    ("DropDownListTimescaleToMonths", "10"), ("TextBoxTimescaleToDay", "22"), ("TextBoxTimescaleToYear", "2014"));
                Assert.Equal(2, Number(Preview(browser, query), "numberofpages"));
                using (var page = Image(browser, "print/PrintPage.aspx?index=1"))
                {
                    // the header's line of text above the table
                    int top = TitleRowTop(page);
                    Assert.InRange(top, 10, 40);
                    Assert.Contains(Enumerable.Range(0, 60), x => page.GetPixel(x, top / 2).GetBrightness() < 0.5f);
                }
            }
        }

        // The preview's Print: the print dialog (printform.aspx) knows the pages, asks Actions.aspx
        // for their number for the timescale chosen (the Gantt chart's pages beside the table and
        // after it; two days fit beside it), and prints the pages chosen (printimages.aspx), each
        // on a sheet of its own (the page breaks of the stylesheet it links).
        [Fact]
        public void PrintDialogPrintsThePagesChosen()
        {
            using (var browser = OpenProject(out string query))
            {
                string url = browser.GetAsync("print/prepare.aspx?" + query + "&redirect=printform&preparephase2=true").Result.Headers.Location.OriginalString;
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("var totalpages = 4;", form);
                string search = url.Substring(url.IndexOf('?'));
                Assert.StartsWith("2", browser.GetStringAsync("Actions.aspx" + search + "&action=querynumberofpages&timescale=" + WebUtility.UrlEncode("1,0,2014,10,20,2014,10,22")).Result);
                Assert.StartsWith("4", browser.GetStringAsync("Actions.aspx" + search + "&action=querynumberofpages&timescale=" + WebUtility.UrlEncode("0,0,2024,1,1,2024,2,1")).Result);
                Assert.StartsWith("The dates must be consecutive.", browser.GetStringAsync("Actions.aspx" + search + "&action=querynumberofpages&timescale=" + WebUtility.UrlEncode("1,0,2024,3,1,2024,2,1")).Result);

                string print = browser.GetStringAsync("print/printimages.aspx" + search + "&pages=2-3&totalpages=4&copies=1&collate=1").Result;
                Assert.Contains("var pages = [ 2, 3 ];", print);
                Image(browser, "print/PrintPage.aspx?index=2").Dispose();
                string css = browser.GetStringAsync(new Uri(new Uri(host.BaseUrl + "print/"), Regex.Match(print, "<link[^>]*href=\"([^\"]+)\"").Groups[1].Value)).Result;
                Assert.Matches(@"\.imgpdfnormal\s*\{[^}]*display:\s*block;[^}]*page-break-after:\s*always", css);
            }
        }

        // The print dialog of a session that holds no print settings (it ended, or nothing was
        // prepared) still answers, with no pages.
        [Fact]
        public void PrintDialogWithoutPrintSettingsAnswersWithNoPages()
        {
            using (var browser = OpenProject(out string query))
                Assert.Contains("var totalpages = 0;", browser.GetStringAsync("print/printform.aspx?" + query).Result);
        }

        // The Page Setup's header preview (print/headerpreview.aspx) of a session that holds no
        // print settings (expired, or no print prepared yet) answers with an image all the same.
        [Fact]
        public void HeaderPreviewWithoutPrintSettingsAnswersWithAnImage()
        {
            using (var browser = OpenProject(out string query))
            {
                var header = browser.GetAsync("print/headerpreview.aspx?part=header").Result;
                Assert.Equal(HttpStatusCode.OK, header.StatusCode);
                using (var picture = new Bitmap(header.Content.ReadAsStreamAsync().Result))
                    Assert.Equal(466, picture.Width);
            }
        }

        // The preview's Send by E-mail (emailaddress.aspx) goes on to the PDF only with an address.
        [Fact]
        public void EmailWindowGoesOnOnlyWithAnAddress()
        {
            using (var browser = OpenProject(out string query))
            {
                string url = "print/emailaddress.aspx?" + query;
                string form = browser.GetStringAsync(url).Result;
                string Send(string address)
                {
                    var values = Regex.Matches(form, "<input[^>]*name=\"(__\\w+)\"[^>]*value=\"([^\"]*)\"").Cast<Match>()
                        .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
                    values["email"] = address;
                    values["ButtonOK"] = "ButtonOK";
                    return browser.PostAsync(url, new FormUrlEncodedContent(values)).Result.Content.ReadAsStringAsync().Result;
                }
                Assert.DoesNotContain("SendEmail();</Script>", Send(""));
                Assert.Contains("SendEmail();</Script>", Send("pm@example.org"));
            }
        }

        [Fact]
        public void ViewIsPreparedInPagesWhoseImagesThePreviewShows()
        {
            using (var browser = OpenProject(out string query))
            {
                var prepared = browser.GetAsync("print/prepare.aspx?" + query + "&redirect=printform&preparephase2=true").Result;
                Assert.Equal(HttpStatusCode.Found, prepared.StatusCode);
                Assert.StartsWith("/print/printform.aspx?", prepared.Headers.Location.OriginalString);
                string form = browser.GetStringAsync(prepared.Headers.Location.OriginalString).Result;

                string preview = browser.GetStringAsync("print/printpages.aspx?" + query).Result;
                int pages = Number(preview, "numberofpages");
                Assert.True(pages > 1);
                Assert.Contains("var totalpages = " + pages + ";", form);
                // A5 at 96 pixels an inch, less the margins
                Assert.Equal(559 - 2 * 96, Number(preview, "pagewidth"));
                Assert.Equal(793 - 6 * 96, Number(preview, "pageheight"));

                // the first page holds the first tasks' rows and their bars beside them (the view's
                // sheet is half the page), the second the timescale that goes on and the bars under it
                using (var page = Image(browser, "print/PrintPage.aspx?index=1"))
                {
                    Assert.Equal(new Size(559 - 2 * 96, 793 - 6 * 96), page.Size);
                    Assert.True(Any(page, new Rectangle(0, 40, page.Width / 2, 60), Dark));
                    Assert.True(Any(page, new Rectangle(page.Width / 2, 40, page.Width / 2, 60), Bar));
                }
                using (var page = Image(browser, "print/PrintPage.aspx?index=2"))
                {
                    Assert.True(Any(page, new Rectangle(0, 0, page.Width, 30), Dark));
                    Assert.True(Any(page, new Rectangle(0, 40, page.Width, 60), Bar));
                }
            }
        }

        // The HTML print of the Gantt chart: its rows, in the points of the view's text styles
        // (Mono reads a size without its unit as pixels, and refuses a fraction), and their bars.
        [Fact]
        public void GanttChartPrintsAsHtmlPagesWithEveryTaskAndItsBars()
        {
            using (var browser = OpenProject(out string query, "sample"))
            {
                // the print window of the view the main page shows: its header and the view's print page
                string view = "Views/TrackingGantt.aspx?" + query + "&ViewName=Gantt+Chart&BarFormat=true";
                string window = browser.GetStringAsync("printsystem.aspx?spage=" + WebUtility.UrlEncode(view) + "&r=0&s=0&f=0&" + query).Result;
                string page = WebUtility.HtmlDecode(Regex.Match(window, "name=\"frmPrintPage\" src=\"([^\"]*)\"").Groups[1].Value);
                Assert.StartsWith("Views/GanttChartPrint.aspx?", page);

                string print = WebUtility.HtmlDecode(browser.GetStringAsync(page).Result);
                // a row of the sheet for each of the 22 tasks (rows item_0 to item_21)
                Assert.Contains("id=\"item_21\"", print);
                Assert.Contains(">Related Task 1a<", print);
                Assert.Contains(">Assigned Task 2<", print);
                Assert.Contains("font-size:8pt", print);
                var bar = Regex.Match(print, "src=\"(GenerateTaskBar.aspx[^\"]*)\"");
                Assert.True(bar.Success);
                var image = browser.GetAsync("Views/" + bar.Groups[1].Value.Replace(" ", "%20")).Result;
                Assert.Equal("image/gif", image.Content.Headers.ContentType.MediaType);
            }
        }

        // The e-mail window sends the address to prepare.aspx, which makes the PDF of every page on
        // the paper chosen (Letter), then sendemail.aspx mails it; the next PDF of the session (of
        // the Resource Sheet) holds its own view's pages.
        [Fact]
        public void PrintIsMadeIntoAPdfAndMailedToTheAddressGiven()
        {
            string web = File.ReadAllText(Path.Combine(host.AppDir, "web.config"));
            var config = new XmlDocument();
            config.LoadXml(web);
            int port = int.Parse(config.SelectSingleNode("//system.net/mailSettings/smtp/network/@port").Value);
            using (var smtp = new SmtpServer(port))
            using (var browser = OpenProject(out string query, "sample", paper: "816%2C1056"))
            {
                (string page, string file, byte[] pdf) Pdf(string view)
                {
                    Assert.Contains("_OpenView('" + view + "')", PageMethod(browser, "PrepareView", "{\"ViewName\":\"" + view + "\"}"));
                    var prepared = browser.GetAsync("print/prepare.aspx?" + query + "&emailaddress=" + WebUtility.UrlEncode("pm@example.org") + "&redirect=emailform&preparephase2=true").Result;
                    string pdfPage = prepared.Headers.Location.OriginalString;
                    Assert.StartsWith("/print/createpdf.aspx?", pdfPage);
                    string created = browser.GetStringAsync(pdfPage + "&create=true").Result;
                    string pdfFile = Regex.Match(created, "&PDFFileName=([^\"]*)\"").Groups[1].Value;
                    Assert.StartsWith("sample-print.mpp - " + view + " - ", pdfFile);
                    return (pdfPage, pdfFile, browser.GetByteArrayAsync("Files/Cache/" + Uri.EscapeDataString(pdfFile)).Result);
                }
                // the picture of the first page, which is the page image inside the margins on Letter,
                // in a PDF of as many pages as the preview
                byte[] FirstPage(byte[] pdf)
                {
                    using (var document = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
                    {
                        Assert.Equal(Number(browser.GetStringAsync("print/printpages.aspx?" + query).Result, "numberofpages"), document.PageCount);
                        PdfPage page = document.Pages[0];
                        Assert.Equal(612, (int)page.Width.Point);
                        Assert.Equal(792, (int)page.Height.Point);
                        var images = page.Resources.Elements.GetDictionary("/XObject");
                        var picture = (PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)images.Elements.Values.Single()).Value;
                        Assert.Equal(816 - 2 * 96, picture.Elements.GetInteger("/Width"));
                        return picture.Stream.Value;
                    }
                }

                var (pdfPage, pdfFile, pdf) = Pdf("Gantt Chart");
                byte[] gantt = FirstPage(pdf);
                string sent = browser.GetStringAsync("print/sendemail.aspx" + pdfPage.Substring(pdfPage.IndexOf('?')) + "&PDFFileName=" + Uri.EscapeDataString(pdfFile)).Result;
                Assert.DoesNotContain("could not be sent", sent);
                SmtpMessage mail = smtp.Messages.Single();
                Assert.Contains("pm@example.org", mail.Recipients);
                var message = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(mail.Data)));
                Assert.Equal("HPV - sample2 - Gantt Chart", message.Subject);
                var attachment = (MimeKit.MimePart)message.Attachments.Single();
                Assert.Equal(pdfFile, attachment.FileName);
                var received = new MemoryStream();
                attachment.Content.DecodeTo(received);
                Assert.Equal(pdf, received.ToArray());

                // only a PDF of the print cache is sent
                string refused = browser.GetStringAsync("print/sendemail.aspx" + pdfPage.Substring(pdfPage.IndexOf('?')) + "&PDFFileName=" + Uri.EscapeDataString("../../web.config")).Result;
                Assert.Contains("The PDF file name is not valid.", refused);
                Assert.Single(smtp.Messages);

                Assert.NotEqual(gantt, FirstPage(Pdf("Resource Sheet").pdf));
            }
        }

        // the pages printimages.aspx prints (and createpdf.aspx puts in the PDF): the ranges given,
        // those past the last page left out, each page once, the copies collated or not
        [Fact]
        public void PrintedPagesFollowTheRangesCopiesAndCollation()
        {
            using (var browser = host.Browser())
            {
                int[] Pages(string query) => Regex.Matches(browser.GetStringAsync("print/printimages.aspx?html=1&totalpages=4&" + query).Result,
                    @"PrintPage\.aspx\?index=(\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
                Assert.Equal(new[] { 3, 3, 2, 2, 1, 1 }, Pages("pages=3-1,9&copies=2&collate=0"));
                Assert.Equal(new[] { 1, 2, 4, 1, 2, 4 }, Pages("pages=" + WebUtility.UrlEncode("1-2;4,2") + "&copies=2&collate=1"));
            }
        }

        // The print window of the resource sheet (printsystem.aspx) shows ResourceSheetPrint.
        [Fact]
        public void ResourceSheetPrintsAsHtmlPagesWithTheResourcesRows()
        {
            using (var browser = OpenProject(out string query, "sample", "Resource Sheet"))
            {
                string page = PrintPage(browser, "Views/ResourceSheetView.aspx?" + query + "&ViewName=Resource+Sheet", query);
                Assert.StartsWith("Views/ResourceSheetPrint.aspx?", page);
                string print = WebUtility.HtmlDecode(browser.GetStringAsync(page).Result);
                Assert.Contains(">First Resource<", print);
                Assert.Contains(">Second Resource<", print);
                Assert.Contains(">Page 1<", print);
            }
        }

        // The Page Setup of the image print (print/prepare.aspx?redirect=PageSetup): its lists of
        // header and footer fields, the header as it prints (headerpreview.aspx draws the texts the
        // page's script keeps in cookies), and OK keeps what the form holds for the print.
        [Fact]
        public void PageSetupListsItsFieldsAndKeepsTheSettings()
        {
            var cookies = new CookieContainer();
            using (var browser = OpenProject(out string query, cookies: cookies))
            {
                var prepared = browser.GetAsync("print/prepare.aspx?" + query + "&redirect=PageSetup&preparephase2=true").Result;
                string url = prepared.Headers.Location.OriginalString;
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("value=\"&amp;[Project Title]\"", form);
                Assert.Equal(2, Regex.Matches(form, "value=\"&amp;\\[Page\\]\"").Count);
                Assert.Contains("<IMG id=\"HeaderPreview\" src=\"headerpreview.aspx?part=header\">", form);
                cookies.SetCookies(new Uri(host.BaseUrl), "HPVRtfHeader_Left=Plan%20for%20review");
                var header = browser.GetAsync("print/headerpreview.aspx?part=header").Result;
                Assert.Equal("image/jpeg", header.Content.Headers.ContentType.MediaType);
                using (var picture = new Bitmap(header.Content.ReadAsStreamAsync().Result))
                    Assert.Contains(Enumerable.Range(0, 100), x => Enumerable.Range(0, picture.Height).Any(y => picture.GetPixel(x, y).GetBrightness() < 0.5f));

                PostPageSetup(browser, url, "ButtonOk", ("TextBoxScaling", "60"), ("TextAreaHeaderLeft", "&[Page] of &[Pages]"));

                string again = WebUtility.HtmlDecode(browser.GetStringAsync(url).Result);
                Assert.Matches("<input(?=[^>]*name=\"TextBoxScaling\")[^>]*value=\"60\"", again);
                Assert.Matches("name=\"TextAreaHeaderLeft\"[^>]*>&\\[Page\\] of &\\[Pages\\]\\s*</textarea>", again);
            }
        }

        // The page setup of a view's print (printsetup.aspx, opened with the view's URL) prints the
        // task sheet through TasksViewPrint: a page of rows for the tasks, then their notes.
        [Fact]
        public void TaskSheetPrintsThroughPrintSetupAsPagesOfTasks()
        {
            using (var browser = OpenProject(out string query, "sample"))
            {
                string setup = browser.GetStringAsync("printsetup.aspx?" + query + "&URL=" + WebUtility.UrlEncode("Views/TasksView.aspx?" + query)).Result;
                string view = Regex.Unescape(Regex.Match(setup, "encodeURIComponent\\('([^']*)'\\)").Groups[1].Value);
                Assert.StartsWith("Views/TasksViewPrint.aspx?", view);
                string page = PrintPage(browser, view, query + "&TaskNotes=true");
                string print = WebUtility.HtmlDecode(browser.GetStringAsync(page).Result);
                Assert.DoesNotContain("Page_Load:", print);
                // a row for each of sample.mpp's tasks on page 1, their notes on page 2
                Assert.Contains("id=\"item_21\"", print);
                Assert.Contains(">Second task note with some formatting!<", print);
                Assert.Contains(">Page 2<", print);
            }
        }

        // Custom > Task (Entry table, All Tasks filter, both of which sample.mpp holds): the print
        // the Custom page's preview opens (prepare.aspx with the report's name, as
        // ReportPagesTests.CustomReportsListTheReportsAndOpenTheirPrint finds it) goes on to the
        // print preview (printframes.aspx, which answers "There is no data to print." for a report
        // whose table or filter the file lacks), whose page holds the column titles and the file's
        // 22 tasks (a line under each row, seen in the empty indicators column)
        [Fact]
        public void CustomTaskReportPreviewsTheFilesTasks()
        {
            using (var browser = OpenProject(out string query, "sample", paper: "1122%2C1587"))
            {
                query += "&lng=English&Report=true&ReportName=Task";
                string frames = browser.GetAsync("print/prepare.aspx?" + query + "&preparephase2=true").Result.Headers.Location.OriginalString;
                Assert.StartsWith("/print/printframes.aspx?" + query, frames);
                Assert.DoesNotContain("There is no data to print.", browser.GetStringAsync(frames).Result);
                Assert.Equal(1, Number(browser.GetStringAsync("print/printpages.aspx?" + query).Result, "numberofpages"));
                using (var page = Image(browser, "print/PrintPage.aspx?index=1"))
                {
                    bool Line(int y) => page.GetPixel(85, y).GetBrightness() < 0.9f;
                    Assert.Equal(1 + 22, Enumerable.Range(1, page.Height - 1).Count(y => Line(y) && !Line(y - 1)));
                }
            }
        }

        // the main page header's Log Off (LogOff.aspx): the session ends, the browser goes to Default.aspx
        // and the project the session had open is gone
        [Fact]
        public void LogOffEndsTheSessionAndGoesBackToDefault()
        {
            using (var browser = OpenProject(out string query))
            {
                var logoff = browser.GetAsync("LogOff.aspx").Result;
                Assert.Equal(HttpStatusCode.Found, logoff.StatusCode);
                Assert.EndsWith("Default.aspx", logoff.Headers.Location.OriginalString);
                Assert.DoesNotContain("_OpenView(", PageMethod(browser, "PrepareView", "{\"ViewName\":\"Gantt Chart\"}"));
            }
        }
    }
}
