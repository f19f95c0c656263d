using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Velvario.Tests.Web;
using Xunit;
using static Velvario.Tests.WebPages.WebPagesTests;

namespace Velvario.Tests.WebPages
{
    // The pages the main page's File and View menus open besides the views (jsmenu.aspx,
    // default.js): the reports (View > Reports: reports.aspx), the server folders (File > Server
    // Link), Project Server, the ODBC data source, and the administrator's pages, served as
    // WebPagesTests serves the site.
    public class ReportPagesTests : IClassFixture<WebPagesHost>
    {
        readonly WebPagesHost pages;
        readonly WebHost host;
        public ReportPagesTests(WebPagesHost pages) { this.pages = pages; host = pages.Web; }

        static string Get(HttpClient browser, string url)
        {
            var answer = browser.GetAsync(url).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        // View > Reports: the categories, each with its reports; a report with a page of its own
        // (Reports/rep_<category>_<n>.aspx) opens it, the others open their print
        [Fact]
        public void ReportsListTheCategoriesAndTheirReports()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string f = WebUtility.UrlEncode(mppfile);
                string reports = Get(browser, "reports.aspx?mppfile=" + f);
                var categories = Regex.Matches(reports, "<a href=\"([^\"]*)\">([^<]*)</a>");
                Assert.Equal("Overview Current Activities Costs Assignments Custom", string.Join(" ", new[] { 0, 1, 2, 3, 4 }.Select(i => categories[i].Groups[2].Value)));
                string current = Get(browser, WebUtility.HtmlDecode(categories[1].Groups[1].Value));
                Assert.Contains("Unstarted Tasks Tasks Starting Soon Tasks In Progress Completed Tasks Should Have Started Tasks Slipping Tasks", Text(current));
                Assert.Contains("javascript:OpenReport('Tasks In Progress','Tasks+In+Progress',3);", current);
                Assert.Contains("var page = '2_' + n, file = '" + f + "';", current);
                string costs = Text(Get(browser, WebUtility.HtmlDecode(categories[2].Groups[1].Value)));
                Assert.Contains("Budget Report Overbudget Tasks Overbudget Resources Earned Value", costs);
                string assignments = Get(browser, WebUtility.HtmlDecode(categories[3].Groups[1].Value));
                Assert.Contains("javascript:OpenReport('Who Does What When','Who+Does+What+When',2);", assignments);
                Assert.Contains("'4_2': '4_1'", assignments);
            }
        }

        // the report pages on the opened sample: its summary and totals, its top-level tasks, the
        // tasks by their progress (changed here by RefreshTask.aspx, as a task's edit does), and
        // each resource's hours per day
        [Fact]
        public void ReportPagesShowTheOpenedProjectsRowsAndTotals()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string f = "?mppfile=" + WebUtility.UrlEncode(mppfile);
                string summary = Text(Get(browser, "Reports/rep_1_1.aspx" + f));
                Assert.Contains("Start: 1/7/03 08:00 Finish: 3/18/03 08:00", summary);
                // the project's totals, from its summary task (which the session's file leaves
                // out of its tasks), not First Task's 500 hrs and £3,526.25
                Assert.Contains("Work: 580 hrs", summary);
                Assert.Contains("Cost: £4,171.25", summary);
                Assert.Contains("Total tasks: 22 Work resources: 2 Overallocated resources: 0 Material resources: 0 Total resources: 2", summary);
                string top = Text(Get(browser, "Reports/rep_1_2.aspx" + f));
                Assert.Matches("1 First Task 50 days .* 4 Recurring Task 21 days .* 7 Task Relationships 5 days 1/7/03 08:00 1/14/03 08:00 0% £645.00 80 hrs", top);
                Assert.DoesNotContain("Second Task", top);

                // Assigned Task 1 (unique ID 23) half done, Assigned Task 2 (24) done
                Get(browser, "RefreshTask.aspx" + f + "&uid=23&percent=50");
                Assert.Contains("refreshPParent();", Get(browser, "RefreshTask.aspx" + f + "&uid=24&percent=100"));
                string unstarted = Text(Get(browser, "Reports/rep_2_1.aspx" + f));
                Assert.Contains("2 Second Task 100 days 1/7/03 08:00 3/18/03 08:00 First Resource[50%],Second Resource[75%]", unstarted);
                Assert.Contains("1 First Resource 50% 200 hrs 1/7/03 08:00 3/17/03 17:00", unstarted);
                Assert.DoesNotContain("Assigned Task", unstarted);
                Assert.Contains("21 Assigned Task 1 5 days 1/7/03 08:00 1/13/03 17:00 First Resource", Text(Get(browser, "Reports/rep_2_3.aspx" + f)));
                string completed = Text(Get(browser, "Reports/rep_2_4.aspx" + f));
                Assert.Contains("22 Assigned Task 2 5 days", completed);
                Assert.DoesNotContain("Assigned Task 1", completed);

                // who does what when: First Resource's 12 hours of 7 January are Second Task's 4
                // and Assigned Task 1's 8; nothing on the weekend of the 11th
                var cells = Regex.Split(Get(browser, "Reports/rep_4_1.aspx" + f), "(?=<td style='border-width)");
                Assert.Contains("&nbsp;&nbsp;1/7&nbsp;&nbsp;", cells[2]);
                int first = Array.FindIndex(cells, c => c.Contains(">First Resource<"));
                Assert.Matches("Second Task'.*Assigned Task 1'", cells[first]);
                Assert.Equal(new[] { "12hrs 4 hrs 8 hrs", "", "12hrs 4 hrs 8 hrs" }, new[] { 1, 5, 7 }.Select(d => Text(cells[first + d]).Trim()));
            }
        }

        // Custom: every report by name; its preview opens the report's print (print/prepare.aspx)
        [Fact]
        public void CustomReportsListTheReportsAndOpenTheirPrint()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string custom = Get(browser, "CustomReports.aspx?mppfile=" + WebUtility.UrlEncode(mppfile));
                Assert.Contains("<option value=\"Project+Summary\">Project Summary</option>", custom);
                Assert.Contains("<option value=\"Who+Does+What+When\">Who Does What When</option>", custom);
                Assert.Contains("<option selected=\"selected\" value=\"First Resource\">First Resource</option>", custom);
                string url = Regex.Match(custom, "var s = '(print/prepare.aspx\\?mppfile=[^']*)' \\+ '&lng=' \\+ '(\\w+)' \\+ '(&Report=true&ReportName=)' \\+ mReport;").Result("$1&lng=$2$3");
                Assert.Equal("print/prepare.aspx?mppfile=" + mppfile + "&lng=English&Report=true&ReportName=", url);
                Assert.Contains("&preparephase2=true", Get(browser, url + "Project%20Summary"));
            }
        }

        // File > Server Link: the site's server folders, their folders and project files; a file
        // is copied to the site's files and opened in the main page
        [Fact]
        public void ServerLinkBrowsesTheServerFoldersAndOpensAProject()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                Assert.Contains("'javascript:ServerLink();'", Get(browser, "jsmenu.aspx"));
                string folders = Get(browser, "ServerLink.aspx?Item=/");
                Assert.Contains("var accessType = [0];", folders);
                string share = Regex.Match(folders, "ondblclick=\"Submit\\(escape\\(&#39;([^&]*)&#39;\\),0\\);\"").Groups[1].Value;
                Assert.Equal(pages.Share, share);
                string plans = Get(browser, "ServerLink.aspx?Item=" + WebUtility.UrlEncode(share));
                Assert.Contains("<td UNSELECTABLE=\"on\">Plans</td>", plans);
                string files = Get(browser, "ServerLink.aspx?Item=" + WebUtility.UrlEncode(Path.Combine(share, "Plans")));
                Assert.Contains("<td UNSELECTABLE=\"on\">sample.mpp</td><td style=\"width:80px;\">", files);

                string opened = Get(browser, "ServerLink.aspx?Item=" + WebUtility.UrlEncode(Path.Combine(share, "Plans", "sample.mpp")));
                string name = Regex.Match(opened, "OpenFile\\('([^']*)'\\);").Groups[1].Value;
                Assert.StartsWith("sample", name);
                Assert.Contains("document.title = 'sample2'", PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + name + "\"}"));
            }
        }

        // The administrator's page keeps to the licence; its tests of a server folder and of
        // Project Server post back to TestConnection.aspx, which answers in two lines
        [Fact]
        public void AdminPageKeepsToTheLicenceAndItsConnectionTestsTryTheServers()
        {
            using (var browser = host.Browser())
            {
                var admin = browser.GetAsync("Admin/default.aspx").Result;
                Assert.Equal("/License.aspx", admin.Headers.Location.OriginalString);

                string Test(string type, string path)
                {
                    string url = "Admin/TestConnection.aspx?type=" + type + "&path=" + WebUtility.UrlEncode(path);
                    string wait = Get(browser, url);
                    Assert.Contains("document.frmTest.submit();", wait);
                    return Regex.Match(Post(browser, url, wait).Content.ReadAsStringAsync().Result, "<span id=\"labelTest\"[^>]*>(.*?)</span>").Groups[1].Value;
                }
                Assert.Equal("The folder can be reached.<BR>The settings can be saved.", Test("SL", pages.Share));
                Assert.StartsWith("The folder could not be reached.<BR>", Test("SL", pages.Share + "-missing"));
                Assert.StartsWith("The connection to Project Server works.<BR>", Test("PC", pages.server.Url + "/"));
                Assert.StartsWith("The connection to Project Server failed.<BR>", Test("PC", "http://127.0.0.1:1/"));
            }
        }

        // The administrator's page, for a session behind the licence (tests/WebPages/licensed.aspx
        // leaves the session as a licensed site's start does): each tab shows web.config's values;
        // Apply (the form as the page's Collect() sends it, with a check box, the log-off page, a
        // second server folder and the allowed data sources changed) writes them to web.config,
        // which makes the application start again: the site goes on answering, with the settings saved
        [Fact]
        public void AdminPageShowsAndSavesWebConfigsSettingsAndTheSiteGoesOnAnswering()
        {
            string config = Path.Combine(host.AppDir, "web.config"), served = File.ReadAllText(config);
            string licensed = Path.Combine(host.AppDir, "licensed.aspx");
            File.Copy(Path.Combine(host.Root, "tests", "WebPages", "licensed.aspx"), licensed, true);
            string LogOffTo(string expected)
            {
                string location = null;
                for (var until = DateTime.Now.AddMinutes(2); location != expected && DateTime.Now < until; System.Threading.Thread.Sleep(500))
                    using (var browser = host.Browser())
                        location = browser.GetAsync("LogOff.aspx").Result.Headers.Location?.OriginalString;
                return location;
            }
            try
            {
                using (var browser = host.Browser())
                {
                    Get(browser, "licensed.aspx");
                    string admin = Get(browser, "Admin/default.aspx");
                    Assert.Contains("id=\"checkLoadSubprojects\" type=\"checkbox\" name=\"checkLoadSubprojects\" checked=\"checked\"", admin);
                    Assert.DoesNotContain("name=\"checkShowLinkOnTop\" checked", admin);
                    Assert.Equal("Default.aspx", Field(admin, "textExitRedirect"));
                    Assert.Contains("<option value=\"" + pages.Share + "\">", admin);
                    // ODBC_USE=yes: all data sources, from the registry
                    Assert.Contains("document.getElementById(true ? 'radioAllDSN' : 'radioAllowedDSN').checked = true; ShowDSN(true);", admin);
                    Assert.Contains("listODBCAllow: all ? ['" + WebPagesHost.Dsn + "'] : []", admin);

                    // the form as the browser sends it: its text boxes and checked boxes, then the changes
                    var fields = new Dictionary<string, string>();
                    foreach (Match input in Regex.Matches(admin, "<input[^>]*type=\"(text|checkbox)\"[^>]*name=\"([^\"]*)\"[^>]*>"))
                        if (input.Groups[1].Value == "text" || input.Value.Contains("checked"))
                            fields[input.Groups[2].Value] = Field(input.Value, input.Groups[2].Value) ?? "on";
                    string Options(string list, string before, string separator) => string.Join(separator, Regex.Matches(Regex.Match(admin, "<select name=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*value=\"([^\"]*)\"").Cast<Match>().Select(o => before + o.Groups[1].Value));
                    var changes = new[] { "checkShowLinkOnTop", "on", "textExitRedirect", "Default.aspx?upload=1",
                        "textShow", Options("listMenuEnabled", "-", ""), "textHide", "",
                        "textServerLink", Options("listMPPPath", "*", "") + "*" + pages.Share + "-2",
                        "radioDSN", "radioAllowedDSN", "textAllow", WebPagesHost.Dsn,
                        "DropListDefaultLanuage", "English", "DropListThemes", "XPSilver", "btnOK", "Apply" };
                    for (int i = 0; i < changes.Length; i += 2) fields[changes[i]] = changes[i + 1];
                    var answer = Post(browser, "Admin/default.aspx", admin, fields.SelectMany(f => new[] { f.Key, f.Value }).ToArray());
                    Assert.Contains("alert('The settings have been saved.');", answer.Content.ReadAsStringAsync().Result);
                }
                string saved = File.ReadAllText(config);
                foreach (var setting in new[] { "\"ShowLinkOnTop\" value=\"Yes\"", "\"LoadSubprojects\" value=\"Yes\"", "\"ServerLink2\" value=\"" + pages.Share + "-2\"",
                    "\"ODBC_USE\" value=\"No\"", "\"ODBC_ALLOWED_DSN_LIST\" value=\"" + WebPagesHost.Dsn + "\"", "\"kView_Zoom\" value=\"true\"" })
                    Assert.Contains("key=" + setting, saved);
                Assert.Equal("/Default.aspx?upload=1", LogOffTo("/Default.aspx?upload=1"));
            }
            finally
            {
                File.Delete(licensed);
                File.WriteAllText(config, served);
                Assert.Equal("/Default.aspx", LogOffTo("/Default.aspx"));
            }
        }

        // File > Project Server: the logon (MSPCentralLogin), the server's projects
        // (MSPCentralProjects) and one of them opened in the main page
        [Fact]
        public void ProjectServerListsTheProjectsAndOpensOneInTheMainPage()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                Assert.Contains("'javascript:ProjectServer();'", Get(browser, "jsmenu.aspx"));
                string form = Get(browser, "MSPCentralLogin.aspx");
                Post(browser, "MSPCentralLogin.aspx", form, "cboAuthType", "2", "txtUsername", "alice", "txtPassword", "secret", "btnLogin", "Login");
                string projects = Get(browser, "MSPCentralProjects.aspx");
                Assert.Matches("<TR id=\"trPrj1\" onclick=\"SetRow\\(1\\)\">\\s*<TD nowrap>&nbsp;1&nbsp;</TD>\\s*<TD nowrap>&nbsp;Small&nbsp;</TD>", projects);

                string opened = Post(browser, "MSPCentralProjects.aspx", projects, "Operation", "OPEN", "ProjectID", "1").Content.ReadAsStringAsync().Result;
                string project = WebUtility.UrlDecode(Regex.Match(opened, "window.opener.location.href = 'Views.aspx\\?mppfile=([^']*)'").Groups[1].Value);
                Assert.Equal("MSPCID=(1)", project);
                string main = PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + project + "\"}");
                Assert.Contains("document.title = 'Small project'", main);
                Assert.Contains("TasksCount = 2;", main);
            }
        }

        // MSPCentralLogon: the logon to the Project Server of the browser's settings (its
        // cookies), as the desktop's; a wrong password is refused, the right one leads to the
        // projects
        [Fact]
        public void ProjectServerLogonRefusesAWrongPassword()
        {
            var cookies = new CookieContainer();
            foreach (var setting in new[] { "MSPCCollaborateUsing=1", "MSPCProjectServerURL=" + pages.server.Url, "MSPCWindowsUserAccount=false", "MSPCUsername=alice" })
                cookies.SetCookies(new Uri(host.BaseUrl), setting);
            using (var browser = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false }) { BaseAddress = new Uri(host.BaseUrl) })
            {
                string form = Get(browser, "MSPCentralLogon.aspx");
                Assert.Contains("Server: " + pages.server.Url, form);
                Assert.Equal("alice", Field(form, "txtUsername"));
                string refused = Post(browser, "MSPCentralLogon.aspx", form, "txtUsername", "alice", "txtPassword", "wrong", "btnGo", "OK").Content.ReadAsStringAsync().Result;
                Assert.Matches("<span id=\"lblError\"[^>]*>8C04000E</span>", refused);
                var logged = browser.PostAsync("MSPCentralLogon.aspx", new FormUrlEncodedContent(new Dictionary<string, string> {
                    { "__VIEWSTATE", Field(form, "__VIEWSTATE") }, { "txtUsername", "alice" }, { "txtPassword", "secret" }, { "btnGo", "OK" } })).Result;
                Assert.Equal("/MSPCentralProjects.aspx", logged.Headers.Location.OriginalString);
                Assert.Contains("&nbsp;Small&nbsp;", Get(browser, "MSPCentralProjects.aspx"));
            }
        }

        // File > ODBC Data Source: the system's data sources (its registry), the projects of the
        // one chosen, and the project opened in the main page
        [Fact]
        public void OdbcDataSourceListsTheSourcesProjectsAndOpensOne()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                Assert.Contains("'javascript:OdbcDataSource();'", Get(browser, "jsmenu.aspx"));
                string sources = Get(browser, "odbcdatasource.aspx");
                Assert.Contains("<option selected=\"selected\" value=\"" + WebPagesHost.Dsn + "\">" + WebPagesHost.Dsn + " - SQLite3</option>", sources);
                string projects = Post(browser, "odbcdatasource.aspx", sources, "ListBoxSources", WebPagesHost.Dsn, "ButtonOk", "OK").Content.ReadAsStringAsync().Result;
                Assert.Matches("<option selected=\"selected\" value=\"1\">1 - Small - [^<]*</option>", projects);
                string opened = Post(browser, "odbcdatasource.aspx", projects, "ListBoxSources", "1", "ButtonOk", "OK").Content.ReadAsStringAsync().Result;
                string project = WebUtility.UrlDecode(Regex.Match(opened, "window.opener.location.href='Views.aspx\\?mppfile=([^']*)'").Groups[1].Value);
                Assert.Equal("DSN=(1)" + WebPagesHost.Dsn, project);
                Assert.Contains("document.title = 'Small project'", PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + project + "\"}"));
            }
        }
    }
}
