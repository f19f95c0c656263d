using System;
using System.Diagnostics;
using System.IO;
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
    // over HTTP like a browser. No licence key is installed: the main page itself sends every
    // session to the licence page, so the tests go as far as the site lets a session without a
    // licence: the upload page, the licence page, and the page methods and view pages that the
    // main page's script calls.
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
            runDir = Path.Combine(Path.GetTempPath(), "velvario-web-tests-" + Process.GetCurrentProcess().Id);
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

        // Default.aspx: the upload form posts back what the browser sends: the page's state, the
        // file (or, once the page asks for it, the password) and the submit button.
        static HttpResponseMessage Post(HttpClient browser, string form, string file, string password)
        {
            var post = new MultipartFormDataContent();
            foreach (var name in new[] { "__VIEWSTATE", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" })
                if (Field(form, name) != null) post.Add(new StringContent(Field(form, name)), name);
            if (file != null) post.Add(new ByteArrayContent(File.ReadAllBytes(file)), "txtMPPFile", Path.GetFileName(file));
            if (password != null) post.Add(new StringContent(password), "TextBox_Password");
            post.Add(new StringContent("View Project"), "cmdSubmit");
            return browser.PostAsync("Default.aspx?upload=1", post).Result;
        }

        // the main page the upload sends the browser to: Views.aspx?mppfile=NAME[&pass=HEX]
        static string MainPage(HttpResponseMessage answer)
        {
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            string location = answer.Headers.Location.OriginalString;
            Assert.StartsWith("/Views.aspx?mppfile=", location);
            return location.Substring("/Views.aspx?".Length);
        }

        static string Query(string query, string key)
        {
            var m = Regex.Match(query, "(?:^|&)" + key + "=([^&]*)");
            return m.Success ? WebUtility.UrlDecode(m.Groups[1].Value) : null;
        }

        internal static string PageMethod(HttpClient browser, string page, string method, string json)
        {
            var answer = browser.PostAsync(page + "/" + method, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            // the JSON escapes quotes and line ends (\u0027, \n)
            return Regex.Unescape(answer.Content.ReadAsStringAsync().Result);
        }

        string Sample(string name) => Path.Combine(host.Root, "tests", "data", name);

        [Fact]
        public void UploadedProjectOpensInTheMainPageAndItsDefaultViewListsTheTasks()
        {
            using (var browser = host.Browser())
            {
                string form = browser.GetStringAsync("Default.aspx?upload=1").Result;
                // before an upload the page tells no error
                Assert.Contains("<TD>If a file does not open, the reason is shown here. </TD>", form);
                string main = MainPage(Post(browser, form, Sample("task-links-project98-mpp8.mpp"), null));
                string mppfile = Query(main, "mppfile");
                Assert.True(File.Exists(Path.Combine(host.AppDir, "Files", "Mpp", mppfile)));

                // the main page's script opens the file and the default view (Gantt chart)
                string opened = PageMethod(browser, "Views.aspx", "OpenFile", "{\"mppfile\":\"" + mppfile + "\"}");
                Assert.Contains("\"Accept\":true", opened);
                Assert.Contains("document.title = 'task-links-project98-mpp8'", opened);
                Assert.Contains("TasksCount = 16;", opened);
                string view = Regex.Match(opened, @"LastViewName = '([^']*)'").Groups[1].Value;
                Assert.Equal("TrackingGantt", Regex.Match(opened, @"LastView = '([^']*)'").Groups[1].Value);
                string prepared = PageMethod(browser, "Views.aspx", "PrepareView", "{\"ViewName\":\"" + WebUtility.UrlDecode(view) + "\"}");
                Assert.Contains("_OpenView('Gantt Chart')", prepared);

                // the view: task sheet and bars side by side
                string query = "mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=" + view;
                string gantt = WebUtility.HtmlDecode(browser.GetStringAsync("Views/TrackingGantt.aspx?" + query).Result);
                Assert.Contains("TasksView.aspx?" + query, gantt);
                Assert.Contains("TrackingGanttView1.aspx?" + query, gantt);

                // the task sheet, then its data request: one row per task with the table's fields
                string sheet = browser.GetStringAsync("Views/TasksView.aspx?" + query).Result;
                Assert.Contains("Task Name", sheet);
                string rows = PageMethod(browser, "Views/TasksView.aspx", "RefreshView?ViewName=" + view, "{\"param\":{}}");
                Assert.Contains("\"Accept\":true", rows);
                for (int task = 1; task <= 16; task++)
                    Assert.Contains("SetSelectedTask(" + task + ")", rows);
                Assert.DoesNotContain("SetSelectedTask(0)", rows);
                Assert.Contains(">Task 2<", rows);
                Assert.Contains(">3FS+1 day<", rows);

                // the bars: one image per task, drawn by GenerateTaskBar
                string bars = browser.GetStringAsync("Views/TrackingGanttView1.aspx?" + query).Result;
                var bar = Regex.Match(bars, "src='(GenerateTaskBar.aspx[^']*)'");
                Assert.True(bar.Success);
                var image = browser.GetAsync("Views/" + WebUtility.HtmlDecode(bar.Groups[1].Value).Replace(" ", "%20")).Result;
                Assert.Equal("image/gif", image.Content.Headers.ContentType.MediaType);
                Assert.Equal("GIF89a", Encoding.ASCII.GetString(image.Content.ReadAsByteArrayAsync().Result, 0, 6));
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

        [Fact]
        public void PasswordProtectedUploadAsksForThePasswordAndOpensWithIt()
        {
            using (var browser = host.Browser())
            {
                string form = browser.GetStringAsync("Default.aspx?upload=1").Result;
                var asked = Post(browser, form, Sample("password-protected-mpp9.mpp"), null);
                Assert.Equal(HttpStatusCode.OK, asked.StatusCode);
                string prompt = asked.Content.ReadAsStringAsync().Result;
                Assert.Contains("name=\"TextBox_Password\"", prompt);

                // a wrong password is refused, the right one opens the file in the main page
                var refused = Post(browser, prompt, null, "wrong");
                Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
                string wrong = refused.Content.ReadAsStringAsync().Result;
                Assert.Contains("name=\"TextBox_Password\"", wrong);
                string main = MainPage(Post(browser, wrong, null, "password"));
                string mppfile = Query(main, "mppfile");
                Assert.StartsWith("password-protected-mpp9", mppfile);
                string pass = Query(main, "pass");
                Assert.False(string.IsNullOrEmpty(pass));
                string opened = PageMethod(browser, "Views.aspx", "OpenFileWithPassword", "{\"mppfile\":\"" + mppfile + "\",\"pass\":\"" + pass + "\"}");
                Assert.Contains("\"Accept\":true", opened);
                Assert.DoesNotContain("OpenMPPPassword();", opened);

                string view = Regex.Match(opened, @"LastViewName = '([^']*)'").Groups[1].Value;
                PageMethod(browser, "Views.aspx", "PrepareView", "{\"ViewName\":\"" + WebUtility.UrlDecode(view) + "\"}");
                string bars = browser.GetStringAsync("Views/TrackingGanttView1.aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&pass=" + pass + "&ViewName=" + view).Result;
                Assert.Contains("Task from a password protected file", bars);
            }
        }
    }
}
