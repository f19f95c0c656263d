using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Velvario.Tests.Web
{
    // Serves the web viewer as the README says (006_Velvario/start-web.sh: Apache and mod_mono on
    // 127.0.0.1, the application folder the build lays out in 006_Velvario/bin/web) and drives it
    // over HTTP like a browser.
    public sealed class WebHost : IDisposable
    {
        public readonly string Root, AppDir, BaseUrl;
        readonly string script, runDir;

        public WebHost()
        {
            Root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "Velvario.sln"))) Root = Path.GetDirectoryName(Root);
            AppDir = Path.Combine(Root, "006_Velvario", "bin", "web");
            script = Path.Combine(Root, "006_Velvario", "start-web.sh");
            runDir = Path.Combine(Path.GetTempPath(), "velvario-web-tests");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // the licence file is the installer's business: the tests run without one
            File.Delete(Path.Combine(AppDir, "bin", "License.key"));
            Run(AppDir + " " + port);
        }

        void Run(string arguments)
        {
            var start = new ProcessStartInfo("bash", "\"" + script + "\" " + arguments) { UseShellExecute = false };
            start.EnvironmentVariables["WEB_RUN_DIR"] = runDir;
            using (var process = Process.Start(start)) process.WaitForExit(120000);
        }

        public HttpClient Browser()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false };
            return new HttpClient(handler) { BaseAddress = new Uri(BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
        }

        public void Dispose() => Run("--stop");
    }

    public class WebViewerTests : IClassFixture<WebHost>
    {
        readonly WebHost host;
        public WebViewerTests(WebHost host) { this.host = host; }

        static string Field(string html, string name)
        {
            var m = Regex.Match(html, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        // Default.aspx: the upload form posts the file back; the file goes to Files/Mpp and the
        // browser is sent to the main page for it.
        static string Upload(HttpClient browser, string file)
        {
            string form = browser.GetStringAsync("Default.aspx?upload=1").Result;
            var post = new MultipartFormDataContent();
            foreach (var name in new[] { "__VIEWSTATE", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" })
                if (Field(form, name) != null) post.Add(new StringContent(Field(form, name)), name);
            post.Add(new ByteArrayContent(File.ReadAllBytes(file)), "txtMPPFile", Path.GetFileName(file));
            post.Add(new StringContent("View Project"), "cmdSubmit");
            var answer = browser.PostAsync("Default.aspx?upload=1", post).Result;
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            string location = WebUtility.UrlDecode(answer.Headers.Location.OriginalString);
            Assert.StartsWith("/Views.aspx?mppfile=", location);
            return location.Substring("/Views.aspx?mppfile=".Length);
        }

        static string PageMethod(HttpClient browser, string method, string json)
        {
            var answer = browser.PostAsync("Views.aspx/" + method, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            // the JSON escapes quotes and line ends (\u0027, \n)
            return Regex.Unescape(answer.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void UploadedProjectOpensInTheMainPageAndItsDefaultViewListsTheTasks()
        {
            string sample = Path.Combine(host.Root, "tests", "data", "assignment-assignments-project2003-mpp9.mpp");
            using (var browser = host.Browser())
            {
                string mppfile = Upload(browser, sample);
                Assert.True(File.Exists(Path.Combine(host.AppDir, "Files", "Mpp", mppfile)));

                // the main page's data requests (page methods) begin behind the licence check
                string opened = PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + mppfile + "\"}");
                Assert.Contains("\"Accept\":true", opened);
                Assert.Contains("document.title = 'assignment-assignments-project2003", opened);

                string view = Regex.Match(opened, @"LastViewName = '([^']*)'").Groups[1].Value;
                string page = Regex.Match(opened, @"LastView = '([^']*)'").Groups[1].Value;
                string prepared = PageMethod(browser, "PrepareView", "{\"ViewName\":\"" + view + "\"}");
                Assert.Contains("\"Accept\":true", prepared);
                Assert.Contains("_OpenView(", prepared);

                string tasks = browser.GetStringAsync("Views/" + page + ".aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=" + view).Result;
                foreach (var task in new[] { "Task 1", "Task 2", "Task 3" })
                    Assert.Contains(task, tasks);
            }
        }

        [Fact]
        public void MainPageSendsToTheLicencePageWhenTheLicenceCheckFails()
        {
            using (var browser = host.Browser())
            {
                var main = browser.GetAsync("Views.aspx").Result;
                Assert.Equal(HttpStatusCode.Found, main.StatusCode);
                Assert.Equal("/License.aspx", main.Headers.Location.OriginalString);

                string licence = browser.GetStringAsync("License.aspx").Result;
                Assert.Contains("LICENSE_FILE_INVALID", licence);
                Assert.Contains("NotValid", licence);
            }
        }
    }
}
