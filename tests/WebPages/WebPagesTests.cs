using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Velvario.Tests.Sources;
using Velvario.Tests.Web;
using Xunit;

namespace Velvario.Tests.WebPages
{
    // The web viewer as the Web tests serve it (start-web.sh), with an ODBC data source: a user
    // DSN of unixODBC (ODBCINI) naming an SQLite database of MSP_* tables with one project. The
    // DSN lists come from the Windows registry (Mono's, at MONO_REGISTRY_PATH, where the fixture
    // names the data source as a system DSN); the served web.config's ODBC_USE=yes (any data
    // source name) lets a site use one; the tests set it. No licence
    // key is installed: the tests drive the page methods and pages that the main page's script
    // calls, as the Web tests do.
    // The Project Server stand-in serves the same database, named in the MSPCentral settings.
    // The site's server folder (ServerLink1) holds a copy of sample.mpp.
    public sealed class WebPagesHost : IDisposable
    {
        public const string Dsn = "VelvarioProjects";
        public readonly WebHost Web;
        internal readonly Velvario.Stubs.ProjectServer.ProjectServer server;
        internal readonly string Share;
        readonly string database, ini, config, servedConfig, registry;

        public WebPagesHost()
        {
            database = SourcesData.CreateSmallProject();
            ini = Path.Combine(Path.GetTempPath(), "webpages-" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(ini, "[" + Dsn + "]\nDriver=SQLite3\nDatabase=" + database + "\n");
            Environment.SetEnvironmentVariable("ODBCINI", ini);
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new Velvario.Stubs.ProjectServer.ProjectServer(port, database, "alice", "secret");
            server.Start();
            Share = Path.Combine(Path.GetTempPath(), "webpages-share-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Share, "Plans"));
            File.Copy(Path.Combine(SourcesData.Repo, "tests", "data", "sample.mpp"), Path.Combine(Share, "Plans", "sample.mpp"));
            registry = Share + "-registry";
            string dsns = Path.Combine(registry, "LocalMachine", "software", "odbc", "odbc.ini", "odbc data sources");
            Directory.CreateDirectory(dsns);
            File.WriteAllText(Path.Combine(dsns, "values.xml"), "<values><value name=\"" + Dsn + "\" type=\"string\">SQLite3</value></values>");
            config = Path.Combine(SourcesData.Repo, "006_Velvario", "bin", "web", "web.config");
            servedConfig = File.ReadAllText(config);
            File.WriteAllText(config, servedConfig.Replace("key=\"ODBC_USE\" value=\"no\"", "key=\"ODBC_USE\" value=\"yes\"")
                .Replace("key=\"MSPCentral_Link\" value=\"\"", "key=\"MSPCentral_Link\" value=\"" + server.Url + "\"")
                .Replace("key=\"MSPCentral_Connection\" value=\"\"", "key=\"MSPCentral_Connection\" value=\"" + SourcesData.ConnectionString(database) + "\"")
                .Replace("<!-- server link -->", "<!-- server link -->\n    <add key=\"ServerLink1\" value=\"" + Share + "\" />"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            Web = new WebHost();
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", null);
        }

        public void Dispose()
        {
            Web.Dispose();
            server.Dispose();
            File.WriteAllText(config, servedConfig);
            Environment.SetEnvironmentVariable("ODBCINI", null);
            File.Delete(ini);
            File.Delete(database);
            Directory.Delete(Share, true);
            Directory.Delete(registry, true);
        }
    }

    public class WebPagesTests : IClassFixture<WebPagesHost>
    {
        readonly WebHost host;
        public WebPagesTests(WebPagesHost pages) { host = pages.Web; }

        // The value of a form's input (written before or after its name).
        internal static string Field(string html, string name)
        {
            var input = Regex.Match(html, "<input[^>]*name=\"" + name + "\"[^>]*>");
            var m = Regex.Match(input.Value, "value=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        // A form's postback: its page state and the given fields.
        internal static HttpResponseMessage Post(HttpClient browser, string url, string form, params string[] fields)
        {
            var values = new List<KeyValuePair<string, string>>();
            foreach (var name in new[] { "__VIEWSTATE", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" })
                if (Field(form, name) != null) values.Add(new KeyValuePair<string, string>(name, Field(form, name)));
            for (int i = 0; i < fields.Length; i += 2) values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            var answer = browser.PostAsync(url, new FormUrlEncodedContent(values)).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer;
        }

        internal static string PageMethod(HttpClient browser, string method, string json)
        {
            var answer = browser.PostAsync("Views.aspx/" + method, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            string packet = Regex.Unescape(answer.Content.ReadAsStringAsync().Result);
            Assert.Contains("\"Accept\":true", packet);
            return packet;
        }

        // The text of a page without its tags and scripts.
        internal static string Text(string html)
        {
            html = Regex.Replace(html, "<script.*?</script>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", " ")), @"\s+", " ");
        }

        // sample.mpp uploaded and opened as the main page's script opens it, its default view
        // (Gantt Chart) prepared; the browser and the name the pages know the file by.
        HttpClient OpenSample(out string mppfile) => OpenSample(host, out mppfile);

        internal static HttpClient OpenSample(WebHost host, out string mppfile)
        {
            var browser = host.Browser();
            string form = browser.GetStringAsync("Default.aspx?upload=1").Result;
            var post = new MultipartFormDataContent();
            foreach (var name in new[] { "__VIEWSTATE", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" })
                if (Field(form, name) != null) post.Add(new StringContent(Field(form, name)), name);
            post.Add(new ByteArrayContent(File.ReadAllBytes(Path.Combine(host.Root, "tests", "data", "sample.mpp"))), "txtMPPFile", "sample.mpp");
            post.Add(new StringContent("View Project"), "cmdSubmit");
            string location = browser.PostAsync("Default.aspx?upload=1", post).Result.Headers.Location.OriginalString;
            mppfile = WebUtility.UrlDecode(Regex.Match(location, "mppfile=([^&]*)").Groups[1].Value);
            PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + mppfile + "\"}");
            PageMethod(browser, "PrepareView", "{\"ViewName\":\"Gantt Chart\"}");
            return browser;
        }

        // A view page for a view of the file, as the main page's frame shows it after PrepareView.
        internal static string View(HttpClient browser, string mppfile, string page, string view, bool lower = false)
        {
            if (!lower) PageMethod(browser, "PrepareView", "{\"ViewName\":\"" + view + "\"}");
            return browser.GetStringAsync("Views/" + page + ".aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=" + WebUtility.UrlEncode(view) + (lower ? "&ViewType=lower" : "")).Result;
        }

        [Fact]
        public void CalendarShowsTheTasksOfTheMonthInTheirWeeks()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string calendar = Text(View(browser, mppfile, "CalendarView", "Calendar"));
                // the project starts in January 2003: the month opens on its first week
                Assert.Contains("January 2003", calendar);
                Assert.Matches("05 06 07 08 09 10 11 .*Assigned Task 1, 5 days", calendar);
                // summary tasks (First Task holds Second Task and Third task) are not shown
                Assert.Matches("26 27 28 29 30 31 February 01 Second Task, 100 days", calendar);
                Assert.DoesNotContain("First Task", calendar);
            }
        }

        // The month kept in the session from one project's calendar lies outside the years of
        // the next project opened: the calendar opens on that project's first month.
        [Fact]
        public void CalendarOfTheNextProjectOpensInItsOwnYears()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                Assert.Contains("January 2003", Text(View(browser, mppfile, "CalendarView", "Calendar")));
                File.Copy(Path.Combine(host.Root, "tests", "data", "task-links-project2013-mspdi.xml"), Path.Combine(host.AppDir, "Files", "Mpp", "calendar-2014.xml"), true);
                PageMethod(browser, "OpenFile", "{\"mppfile\":\"calendar-2014.xml\"}");
                Assert.Contains("October 2014", Text(View(browser, "calendar-2014.xml", "CalendarView", "Calendar")));
            }
        }

        [Fact]
        public void ResourceSheetListsTheResourcesWithTheTablesFields()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string sheet = Text(View(browser, mppfile, "ResourceSheetView", "Resource Sheet"));
                Assert.Contains("Resource Name Type Material Label Initials Group Max. Units Std. Rate", sheet);
                Assert.Contains("1 First Resource Work FR 100% £10.00/hr £20.00/hr £30.00 Prorated Standard", sheet);
                Assert.Contains("2 Second Resource Work SR 100% £5.00/hr £10.00/hr £15.00 Prorated Night Shift", sheet);
            }
        }

        // The test files hold no usage, graph or network diagram views (a file keeps the views
        // that were used); those pages show the items of the active view, so they are shown for
        // the file's resource sheet and Gantt chart.
        [Fact]
        public void ResourceUsageShowsEachResourcesWorkAndItsAssignmentsPerDay()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string usage = Text(View(browser, mppfile, "ResourceUsageView", "Resource Sheet"));
                Assert.Contains("1 First Resource 240 hrs Work 12 hrs 12 hrs 12 hrs 12 hrs 12 hrs 4 hrs", usage);
                Assert.Contains("Assigned Task 1 40 hrs Work 8 hrs 8 hrs 8 hrs 8 hrs 8 hrs", usage);
                Assert.Contains("2 Second Resource 340 hrs Work 14 hrs", usage);
            }
        }

        [Fact]
        public void TaskUsageShowsEachTasksWorkAndItsAssignmentsPerDay()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string usage = Text(View(browser, mppfile, "TaskUsageView", "Gantt Chart"));
                Assert.Contains("2 Second Task 500 hrs Work 4 h 10 h 10 h", usage);
                Assert.Contains("First Resource 200 h Work 4 h 4 h", usage);
                Assert.Contains("21 Assigned Task 1 40 hrs Work 8 h 8 h 8 h 8 h 8 h First Resource 40 h Work 8 h", usage);
            }
        }

        [Fact]
        public void ResourceGraphShowsThePeakUnitsOfTheResourcePerDay()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string graph = View(browser, mppfile, "ResourceGraphView", "Resource Sheet");
                // First Resource: Second Task at 50 % and Assigned Task 1 at 100 % from 7 January,
                // over its 100 % maximum (the part above it drawn as over-allocated)
                Assert.Contains("<option value=\"1\" selected>First Resource</option>", graph);
                Assert.Matches("title=\"01/07/2003: 150%\"><img src=\"../Images/RGOverAllocatedBar.gif\"", graph);
                Assert.Contains("title=\"01/20/2003: 50%\"><img src=\"../Images/RGAllocatedBar.gif\"", graph);
                string second = browser.GetStringAsync("Views/ResourceGraphView.aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=Resource+Sheet&ResourceGraphOption=2").Result;
                Assert.Contains("title=\"01/07/2003: 175%\"", second);
            }
        }

        [Fact]
        public void NetworkDiagramDrawsABoxPerTaskAfterItsPredecessor()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string diagram = View(browser, mppfile, "NetworkDiagramView", "Gantt Chart");
                var boxes = Regex.Matches(diagram, "<img id='task_(\\d+)'  src='(GenerateImage.aspx[^']*)' style='position:absolute;z-index: 5;left:(\\d+);top:(\\d+)'");
                Assert.Equal(22, boxes.Count);
                var left = new Dictionary<string, int>();
                foreach (Match box in boxes) left[box.Groups[1].Value] = int.Parse(box.Groups[3].Value);
                // Related Task 1b (10) follows Related Task 1a (9) one column to the right
                Assert.Equal(left["9"] + 300, left["10"]);
                var image = browser.GetAsync("Views/" + WebUtility.HtmlDecode(boxes[0].Groups[2].Value).Replace(" ", "%20")).Result;
                Assert.Equal("image/gif", image.Content.Headers.ContentType.MediaType);
                Assert.Equal("GIF8", Encoding.ASCII.GetString(image.Content.ReadAsByteArrayAsync().Result, 0, 4));
            }
        }

        [Fact]
        public void NetworkDiagramPrintLaysOutEveryBoxAtTheViewsSize()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                // the print window of the view (no zoom given: the view's 100 %) shows NetworkDiagramPrint
                string view = "Views/NetworkDiagramView.aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=Gantt+Chart";
                View(browser, mppfile, "NetworkDiagramView", "Gantt Chart");
                string window = browser.GetStringAsync("printsystem.aspx?spage=" + WebUtility.UrlEncode(view) + "&mppfile=" + WebUtility.UrlEncode(mppfile)).Result;
                string page = WebUtility.HtmlDecode(Regex.Match(window, "name=\"frmPrintPage\" src=\"([^\"]*)\"").Groups[1].Value);
                Assert.StartsWith("Views/NetworkDiagramPrint.aspx?", page);
                string print = browser.GetStringAsync(page.Replace(" ", "%20")).Result;
                Assert.Equal(22, Regex.Matches(print, "src=\"GenerateImage.aspx\\?What=ND\\w+&amp;Width=250&amp;Height=72&amp;[^\"]*&amp;Zoom=100&amp;").Count);
            }
        }

        [Fact]
        public void SortOrdersTheViewByTheChosenField()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                View(browser, mppfile, "ResourceSheetView", "Resource Sheet");
                string url = "Sort.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                string form = browser.GetStringAsync(url).Result;
                string sorted = Post(browser, url, form, "dropDown_SortBy", "Resource Name", "field1", "radioButton_SortBy_Descending",
                    "dropDown_ThenBy1", "", "dropDown_ThenBy2", "", "button_Sort", "Sort").Content.ReadAsStringAsync().Result;
                Assert.Contains("_Submit();", sorted);
                // the main page's RefreshView prepares the view again
                string sheet = Text(View(browser, mppfile, "ResourceSheetView", "Resource Sheet"));
                Assert.True(sheet.IndexOf("Second Resource") < sheet.IndexOf("First Resource"));
            }
        }

        [Fact]
        public void HideColumnTakesTheColumnOutOfTheView()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                View(browser, mppfile, "ResourceSheetView", "Resource Sheet");
                string url = "HideColumn.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("<option value=\"Type\">Type</option>", form);
                Assert.Contains("_Submit();", Post(browser, url, form, "dropDownColumns", "Type", "buttonOK", "OK").Content.ReadAsStringAsync().Result);
                string sheet = Text(View(browser, mppfile, "ResourceSheetView", "Resource Sheet"));
                Assert.Contains("Resource Name Material Label Initials", sheet);
                Assert.Contains("1 First Resource FR 100%", sheet);
            }
        }

        [Fact]
        public void OdbcDataSourceListsItsProjectsAndOpensOneInTheMainPage()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                // the data source chosen: it needs no login, so its projects come next
                string admin = browser.GetStringAsync("DSNAdmin.aspx").Result;
                string chosen = Post(browser, "DSNAdmin.aspx", admin, "DSN", WebPagesHost.Dsn, "btnOk", "OK").Content.ReadAsStringAsync().Result;
                Assert.Contains("OpenProjects();", chosen);
                string projects = browser.GetStringAsync("DSNProjects.aspx").Result;
                Assert.Matches("<TR id=\"trPrj1\".*\\s*.*&nbsp;1&nbsp;</TD>\\s*<TD class=\"Content\" nowrap>&nbsp;Small&nbsp;", projects);

                // Open: the main page is sent the project's connection, and opens the project from it
                string opened = Post(browser, "DSNProjects.aspx", projects, "Operation", "OPEN", "ProjectID", "1").Content.ReadAsStringAsync().Result;
                string project = WebUtility.UrlDecode(Regex.Match(opened, "window.opener.location.href = 'Views.aspx\\?mppfile=([^']*)'").Groups[1].Value);
                Assert.Equal("Dsn=(1)" + WebPagesHost.Dsn, project);
                string main = PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + project + "\"}");
                Assert.Contains("document.title = 'Small project'", main);
                Assert.Contains("TasksCount = 2;", main);
                Assert.Contains("ResourcesCount = 1;", main);

                // a data source the system does not have: the connection's error, no next step
                string missing = Post(browser, "DSNAdmin.aspx", admin, "DSN", "Other", "btnOk", "OK").Content.ReadAsStringAsync().Result;
                Assert.StartsWith("<br>Test Connection 1 (IM002)", missing);
            }
        }

        // File > Open via ODBC in the browser, on a project of the data source: a click on a column
        // of the data source's projects sorts them by it
        [Fact]
        public void OdbcProjectsSortByTheColumnClickedInTheBrowser()
        {
            const string Odbc = "win:ODBC:";
            string[] notes = WebClientTests.Browse(host, "mppfile=" + Uri.EscapeDataString("Dsn=(1)" + WebPagesHost.Dsn), "File>Open via ODBC...",
                Odbc + "click:input[value='" + WebPagesHost.Dsn + "']", Odbc + "click:#btnOk", Odbc + "click:#colProjectName", Odbc + "text:#colProjectName");
            Assert.Contains("text Project Name /\\", notes[5]);
        }

        [Fact]
        public void ProjectServerLoginFindsTheAccountLoggedOn()
        {
            using (var browser = host.Browser())
            {
                // a Project Server account: logged on at the server, then found among its web resources
                string form = browser.GetStringAsync("MSPCentralLogin.aspx").Result;
                string logged = Post(browser, "MSPCentralLogin.aspx", form, "cboAuthType", "2", "txtUsername", "alice", "txtPassword", "secret", "btnLogin", "Login").Content.ReadAsStringAsync().Result;
                Assert.Contains("<SCRIPT language='JavaScript'>OpenProjects();</SCRIPT>", logged);
                string refused = Post(browser, "MSPCentralLogin.aspx", form, "cboAuthType", "2", "txtUsername", "alice", "txtPassword", "wrong", "btnLogin", "Login").Content.ReadAsStringAsync().Result;
                Assert.DoesNotContain("<SCRIPT language='JavaScript'>OpenProjects();</SCRIPT>", refused);
            }
        }

        [Fact]
        public void FormViewsShowTheFieldsOfTheTaskOrResourceSelectedAbove()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                // Assigned Task 1 (unique ID 23) selected in the Gantt chart: the lower pane's forms
                PageMethod(browser, "PrepareLowerView", "{\"ViewName\":\"Gantt Chart\",\"ItemUniqueId\":23,\"ItemType\":\"task\"}");
                string task = View(browser, mppfile, "TaskFormView", "Gantt Chart", true);
                Assert.Equal("Assigned Task 1", Field(task, "txtTaskName"));
                Assert.Equal("5 days", Field(task, "txtDuration"));
                Assert.Contains("ID Resource Name Units Work 1 First Resource 100% 40 hrs", Text(task));

                PageMethod(browser, "PrepareLowerView", "{\"ViewName\":\"Resource Sheet\",\"ItemUniqueId\":23,\"ItemType\":\"task\"}");
                string resource = View(browser, mppfile, "ResourceFormView", "Resource Sheet", true);
                Assert.Equal("First Resource", Field(resource, "txtResourceName"));
                Assert.Equal("FR", Field(resource, "txtInitials"));
                Assert.Equal("Standard", Field(resource, "txtBaseCal"));
                Assert.Matches("21 Assigned Task 1 40 hrs 0 days 1/7/03 08:00 1/13/03 17:00", Text(resource));
            }
        }

        // The Task and Resource Forms' Resource Work and Resource Cost lists, for an assignment
        // with a baseline and overtime (Task 2's by Resource 2, 80 hrs with 20 done, given 8 hrs
        // overtime, £800 with £200 spent and a baseline of 40 hrs and £500): what remains is the
        // work and cost less the actual ones
        [Fact]
        public void FormViewsRemainingWorkAndCostAreWhatIsLeftAfterTheActuals()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                File.WriteAllText(Path.Combine(host.AppDir, "Files", "Mpp", "baseline.xml"), File.ReadAllText(Path.Combine(host.Root, "tests", "data", "assignment-assignments-project2013-mspdi.xml"))
                    .Replace("<TaskUID>2</TaskUID>", "<TaskUID>2</TaskUID><Cost>800</Cost><ActualCost>200</ActualCost><OvertimeWork>PT8H0M0S</OvertimeWork><BaselineWork>PT40H0M0S</BaselineWork><BaselineCost>500</BaselineCost>"));
                PageMethod(browser, "OpenFile", "{\"mppfile\":\"baseline.xml\"}");
                foreach (string form in new[] { "Gantt Chart:TaskFormView:2 Resource 2", "Resource Sheet:ResourceFormView:2 Task 2" })
                {
                    string[] f = form.Split(':');
                    PageMethod(browser, "PrepareLowerView", "{\"ViewName\":\"" + f[0] + "\",\"ItemUniqueId\":2,\"ItemType\":\"task\"}");
                    string page = View(browser, "baseline.xml", f[1], f[0], true), url = "Views/" + f[1] + ".aspx?mppfile=baseline.xml&ViewName=" + WebUtility.UrlEncode(f[0]) + "&ViewType=lower";
                    Assert.Matches(f[2] + " 100% 80h 8h 40h 20h 60h ", Text(Post(browser, url, page, "pnlBottomPanel$ddlMainMenu", "Resource Work").Content.ReadAsStringAsync().Result));
                    Assert.Matches(f[2] + " 100% £800.00 £500.00 £200.00 £600.00 ", Text(Post(browser, url, page, "pnlBottomPanel$ddlMainMenu", "Resource Cost").Content.ReadAsStringAsync().Result));
                }
            }
        }

        // The Task Form of an effort-driven task (Task 1 of the assignments file) in a language
        // whose yes is not the English word: its Effort Driven box is checked
        [Fact]
        public void TaskFormChecksEffortDrivenInTheChosenLanguage()
        {
            string ouiish = Path.Combine(host.AppDir, "Languages", "Ouiish.xml");
            File.WriteAllText(ouiish, File.ReadAllText(Path.Combine(host.AppDir, "Languages", "English.xml"))
                .Replace("<LangName>English<", "<LangName>Ouiish<").Replace("<SLangName>En<", "<SLangName>Ou<").Replace(">Yes<", ">Oui<"));
            try
            {
                using (var browser = OpenSample(out string mppfile))
                {
                    File.Copy(Path.Combine(host.Root, "tests", "data", "assignment-assignments-project2003-mpp9.mpp"), Path.Combine(host.AppDir, "Files", "Mpp", "effort.mpp"), true);
                    PageMethod(browser, "OpenFile", "{\"mppfile\":\"effort.mpp\"}");
                    string url = "ChangeLanguage.aspx?mppfile=effort.mpp";
                    Post(browser, url, browser.GetStringAsync(url).Result, "dropDownListLanguages", "Ouiish", "buttonOK", "OK");
                    PageMethod(browser, "PrepareLowerView", "{\"ViewName\":\"Gantt Chart\",\"ItemUniqueId\":1,\"ItemType\":\"task\"}");
                    string form = View(browser, "effort.mpp", "TaskFormView", "Gantt Chart", true);
                    Assert.Equal("Task 1", Field(form, "txtTaskName"));
                    Assert.Matches("<input[^>]*id=\"chkEffortDriven\"[^>]*checked", form);
                }
            }
            finally { File.Delete(ouiish); }
        }

        // A split window: the Gantt chart above, the resource sheet below. The chart drawn again
        // in place (as views.js RefreshRows asks it after an edit) still shows its own tasks.
        [Fact]
        public void ResourceSheetBelowLeavesTheViewAboveItsOwn()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string chart = "Views/TrackingGanttView1.aspx/RefreshView?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=Gantt+Chart";
                View(browser, mppfile, "TrackingGanttView1", "Gantt Chart");
                PageMethod(browser, "PrepareLowerView", "{\"ViewName\":\"Resource Sheet\",\"ItemUniqueId\":23,\"ItemType\":\"task\"}");
                Assert.Contains("First Resource", Text(View(browser, mppfile, "ResourceSheetView", "Resource Sheet", true)));
                var answer = browser.PostAsync(chart, new StringContent("{\"param\":{}}", Encoding.UTF8, "application/json")).Result;
                Assert.Contains("Assigned Task 1", Regex.Unescape(answer.Content.ReadAsStringAsync().Result));
            }
        }

        // The Task Details Form's Next fills its lists with the next task's constraint, date and
        // type alone (the earlier task's entries do not stay first)
        [Fact]
        public void TaskDetailsFormsNextShowsTheNextTasksListsAlone()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string url = "Views/TaskDetailsFormView.aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=Gantt+Chart";
                string form = browser.GetStringAsync(url).Result;
                string next = Post(browser, url, form, "rdlRadioList", "Current", "btnNext", "Next").Content.ReadAsStringAsync().Result;
                Assert.NotEqual(Field(form, "txtTaskName"), Field(next, "txtTaskName"));
                foreach (string list in new[] { "cmbConstraint", "cmbDate", "cmbTaskType" })
                    Assert.Single(Regex.Matches(Regex.Match(next, "<select[^>]*id=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value, "<option"));
            }
        }

        // The value a select of a page has chosen.
        internal static string Selected(string html, string id)
        {
            string select = Regex.Match(html, "<select[^>]*id=\"" + id + "\".*?</select>", RegexOptions.Singleline).Value;
            return Regex.Match(select, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        // Format > Timescale: the dialog opens on the tiers the main page holds for the view (as
        // views.js SetTimescale passes them); its OK opens the view again with the chosen tiers,
        // which the view keeps: the next request of the view draws its header with them.
        [Fact]
        public void TimescaleDialogShowsTheViewsTiersAndItsChoiceStaysWithTheView()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string f = WebUtility.UrlEncode(mppfile);
                var t = Regex.Match(PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + mppfile + "\"}"),
                    "AddTimescale\\( 'Gantt Chart', (\\d+), '(\\w)', (\\d+), '(\\w)', (\\d+), '(\\w)', (\\d+), (\\d+) \\)").Groups;
                string dialog = browser.GetStringAsync("TimeScale.aspx?mppfile=" + f + "&TsSize=" + t[1] + "&NumTiers=" + t[8] + "&TopUnits=" + t[2] + "&TopCount=" + t[3]
                    + "&MiddleUnits=" + t[4] + "&MiddleCount=" + t[5] + "&BottomUnits=" + t[6] + "&BottomCount=" + t[7]).Result;
                Assert.Equal("w", Selected(dialog, "DropDownList_Middle_Units"));
                Assert.Equal("d", Selected(dialog, "DropDownList_Bottom_Units"));
                Assert.Equal("2", Selected(dialog, "DropDownList_Show"));
                Assert.Equal("100", Selected(dialog, "DropDownList_Size"));

                string view = "Views/TrackingGanttView1.aspx?mppfile=" + f + "&ViewName=Gantt+Chart";
                browser.GetStringAsync(view + "&TsSize=150&NumTiers=3&TopUnits=y&TopCount=1&MiddleUnits=q&MiddleCount=1&BottomUnits=m&BottomCount=2").Wait();
                Assert.Contains("&TsSize=150&NumTiers=3&TopUnits=y&TopCount=1&MiddleUnits=q&MiddleCount=1&BottomUnits=m&BottomCount=2&", browser.GetStringAsync(view).Result);
            }
        }

        // View > Zoom on the task usage: the dialog offers the usage view's zooms; its OK opens
        // the view at the chosen one, here columns of 28 days.
        [Fact]
        public void ZoomDialogOffersTheViewsZoomsAndItsChoiceZoomsTheView()
        {
            using (var browser = OpenSample(out string mppfile))
            {
                string f = WebUtility.UrlEncode(mppfile);
                string dialog = browser.GetStringAsync("Views/Zoom.aspx?mppfile=" + f + "&View=TaskUsage").Result;
                Assert.Matches("<select name=\"SelectZoomTaskUsage\"[^>]*>\\s*<option value=\"1\">1</option>\\s*<option value=\"2\">3</option>\\s*<option value=\"3\">7</option>\\s*<option value=\"4\">28</option>", dialog);
                Assert.Matches("id=\"cmdOK3\"[^>]*value=\"OK\"", dialog);

                PageMethod(browser, "PrepareView", "{\"ViewName\":\"Gantt Chart\"}");
                string usage = Text(browser.GetStringAsync("Views/TaskUsageView.aspx?mppfile=" + f + "&ViewName=Gantt+Chart&Zoom=4").Result);
                Assert.Contains("Jan 5, 2003 Jul 20, 2003 1 First Task 500 hrs Work 184 h 200 h 116 h", usage);
            }
        }
    }
}
