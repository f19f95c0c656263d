using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Velvario.Tests.Sources;
using Xunit;

namespace Velvario.Tests.Web
{
    // The web viewer as the Web tests serve it, with two menu switches of web.config off (View >
    // More Views, Project > Sort > by Priority), one resource a page, and the sample project
    // among its files.
    public sealed class WebClientHost : IDisposable
    {
        public const string File = "webclient-sample.mpp";
        public readonly WebHost Web;
        readonly string config, served;

        public WebClientHost()
        {
            config = Path.Combine(SourcesData.Repo, "006_Velvario", "bin", "web", "web.config");
            served = System.IO.File.ReadAllText(config);
            System.IO.File.WriteAllText(config, served.Replace("key=\"kView_MoreViews\" value=\"true\"", "key=\"kView_MoreViews\" value=\"false\"")
                .Replace("key=\"kProject_Sort_Priority\" value=\"true\"", "key=\"kProject_Sort_Priority\" value=\"false\"")
                .Replace("key=\"Pagination_ResourcesPageSize\" value=\"150\"", "key=\"Pagination_ResourcesPageSize\" value=\"1\""));
            Web = new WebHost();
            System.IO.File.Copy(SourcesData.Data("sample.mpp"), Path.Combine(Web.AppDir, "Files", "Mpp", File), true);
        }

        public void Dispose()
        {
            Web.Dispose();
            System.IO.File.WriteAllText(config, served);
        }
    }

    // The main page's menus, view bar, toolbar and the script the views call, in a browser
    // (headless Chromium): tests/Web/mainpage.html stands for Views.aspx, which the licence keeps
    // from the tests, with its parts and scripts; it opens the sample project and clicks through
    // the steps, noting the windows and page methods each one starts.
    public class WebClientTests : IClassFixture<WebClientHost>
    {
        readonly WebHost host;
        const string Query = "mppfile=" + WebClientHost.File;
        public WebClientTests(WebClientHost client) { host = client.Web; }

        // What the main page did at its start and at each step, as lines: "open URL STATUS",
        // "post URL BODY -> JSToInvoke (or the answer's HTML)", "entries a|-disabled|---",
        // "text ...", "alert ...", and the view frames' pages, the toolbar's text. No script
        // error may happen in any of its frames. The sample project, or the project of the query given.
        string[] Browse(params string[] steps) => Browse(host, Query, steps);

        internal static string[] Browse(WebHost host, string query, params string[] steps)
        {
            string page = "webclient-" + Guid.NewGuid().ToString("N") + ".html";
            System.IO.File.Copy(Path.Combine(host.Root, "tests", "Web", "mainpage.html"), Path.Combine(host.AppDir, page));
            try
            {
                string url = host.BaseUrl + page + "?" + query + "&steps=" + Uri.EscapeDataString(string.Join("|", steps));
                var start = new ProcessStartInfo("chromium-headless-shell", "--no-sandbox --enable-logging=stderr --v=0 --virtual-time-budget="
                    + (steps.Length + 3) * 4000 + " --dump-dom \"" + url + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var chromium = Process.Start(start))
                {
                    var errors = chromium.StandardError.ReadToEndAsync();
                    string dom = chromium.StandardOutput.ReadToEnd();
                    chromium.WaitForExit();
                    Assert.True(!errors.Result.Contains("Uncaught"), errors.Result);
                    string json = WebUtility.HtmlDecode(Regex.Match(dom, "<pre id=\"log\">(.*?)</pre>", RegexOptions.Singleline).Groups[1].Value);
                    var log = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<List<Dictionary<string, object>>>(json);
                    Assert.Equal(steps.Length + 1, log.Count);
                    string[] notes = log.Select(Notes).ToArray();
                    Assert.DoesNotContain("\nerror ", string.Concat(notes));
                    return notes;
                }
            }
            finally { System.IO.File.Delete(Path.Combine(host.AppDir, page)); }
        }

        static string Notes(Dictionary<string, object> step)
        {
            string notes = "view " + step["view"] + "\nlower " + step["lower"] + "\nupload " + step["upload"] + "\ntool " + step["tool"] + "\n";
            foreach (Dictionary<string, object> a in (IEnumerable)step["actions"])
            {
                if (a.ContainsKey("open")) notes += "open " + a["open"] + " " + a["status"];
                else if (a.ContainsKey("post"))
                {
                    var packet = a.ContainsKey("answer") ? a["answer"] as Dictionary<string, object> : null;
                    object answer = packet == null ? (a.ContainsKey("answer") ? a["answer"] : null) : packet.ContainsKey("JSToInvoke") ? packet["JSToInvoke"] : packet.ContainsKey("InnerHTML") ? packet["InnerHTML"] : new JavaScriptSerializer().Serialize(packet);
                    notes += "post " + a["post"] + " " + a["body"] + " -> " + answer;
                }
                else if (a.ContainsKey("entries")) notes += "entries " + string.Join("|", ((IEnumerable)a["entries"]).Cast<object>());
                else notes += a.Keys.First() + " " + a.Values.First();
                notes += "\n";
            }
            return notes;
        }

        const string Task23 = "click:[onclick*='SetSelectedTask(23)']";

        // Each command of the menus opens its page with the query that page reads; the pages
        // served now answer. File > Open shows Open.aspx in its frame; View > More Views (its
        // menu entry switched off) is the view bar's; Task Information is the selected task's.
        [Fact]
        public void MenuEntriesOpenTheirPagesForTheProjectAndView()
        {
            string tiers = "&TsSize=100&NumTiers=2&TopUnits=m&TopCount=1&MiddleUnits=w&MiddleCount=1&BottomUnits=d&BottomCount=1";
            var expected = new[]
            {
                "File>Open...", "upload Open.aspx?" + Query,
                "File>Open via ODBC...", "open DSNAdmin.aspx 200",
                "File>Page Setup...", "open print/prepare.aspx?redirect=PageSetup&" + Query + " 200",
                "File>Print Preview", "open print/printframes.aspx?" + Query + " 200",
                "File>Print...", "open print/prepare.aspx?redirect=printform&" + Query + " 200",
                "File>Send by E-mail...", "open print/emailaddress.aspx?" + Query + " 200",
                "Edit>Find...", "open FindTask.aspx?" + Query + "&PagIndex=1&PagPerPage=150 200",
                "Edit>Go To...", "open GoTo.aspx?" + Query + "&PagIndex=1&PagPerPage=150 200",
                "click:#clist td[title='More Views']", "open MoreViews.aspx?" + Query + " 200",
                "View>Table>More Tables...", "open MoreTables.aspx?" + Query + " 200",
                "View>Reports...", "open reports.aspx?" + Query + " 200",
                "View>Zoom...", "open Views/Zoom.aspx?" + Query + " 200",
                "Insert>Column...", "open ColumnDefinition.aspx?" + Query + " 200",
                "Insert>Hide Column...", "open HideColumn.aspx?" + Query + " 200",
                "Format>Timescale...", "open TimeScale.aspx?" + Query + tiers + " 200",
                "dblclick:img[ondblclick*='SetTimescale']", "open TimeScale.aspx?" + Query + tiers + " 200",
                "Format>Layout...", "open Layout.aspx?" + Query + " 200",
                "Project>Sort>Sort by...", "open Sort.aspx?" + Query + " 200",
                "Project>Filtered for>More Filters...", "open MoreFilters.aspx?" + Query + " 200",
                Task23, "",
                "Project>Task Information...", "open TaskInformation.aspx?" + Query + "&TaskUniqueID=23 200",
                "Project>Project Information...", "open ProjectInformation.aspx?" + Query + " 200",
                "Tools>Links Between Projects...", "open ExternalLinks.aspx?" + Query + " 200",
                "Tools>Language...", "open ChangeLanguage.aspx?" + Query + " 200",
                "Help>About...", "open About.aspx?" + Query + " 200",
            };
            string[] notes = Browse(expected.Where((s, i) => i % 2 == 0).ToArray());
            for (int i = 1; i < expected.Length; i += 2)
                Assert.Contains(expected[i], notes[(i + 1) / 2]);
        }

        // The menus follow the view shown: its tables, filters and sort entries come from the
        // page methods, the commands its page does not allow (ScreenView's script) are disabled,
        // and the switches of web.config hide an entry or disable it. The toolbar lists the
        // view's filters, and its pages while it has them.
        [Fact]
        public void MenusFollowTheViewShownAndTheSwitches()
        {
            string[] notes = Browse("?View", "?View>Table", "?Project>Sort", "?Project>Filtered for", "?Project>Outline",
                "View>Calendar", "?View", "?Project>Outline", "?Insert", "View>Resource Sheet", "?Project>Sort", "?Insert", "View>Calendar");
            Assert.Contains("tool All Tasks", notes[0]);
            Assert.Contains("entries Calendar|Gantt Chart|---|Resource Sheet|---|Table|Reports...|---|Zoom...", notes[1]);
            Assert.Contains("entries Entry|---|More Tables...", notes[2]);
            Assert.Contains("entries by Start Date|by Finish Date|-by Priority|by Cost|by ID|Status|---|Sort by...", notes[3]);
            Assert.Contains("entries All Tasks|---|More Filters...", notes[4]);
            Assert.Contains("entries Indent|Outdent|---|Show Subtasks|Hide Subtasks", notes[5]);
            Assert.Contains("view Views/CalendarView.aspx?" + Query + "&ViewName=Calendar", notes[6]);
            Assert.Contains("entries Calendar|Gantt Chart|---|Resource Sheet|---|-Table|Reports...|---|-Zoom...", notes[7]);
            Assert.Contains("entries -Indent|-Outdent|---|Show Subtasks|Hide Subtasks", notes[8]);
            Assert.Contains("entries -Column...|-Hide Column...", notes[9]);
            Assert.Contains("entries by Cost|by Name|by ID|---|Sort by...", notes[11]);
            Assert.Contains("entries Column...|Hide Column...", notes[12]);
            Assert.Contains("tool All Resources\n1 2", notes[12]);
            Assert.DoesNotContain("tool All Tasks\n1 2", notes[13]);
        }

        // Format > Timescale: its tabs and Show list name the tiers; a tier's units smaller than
        // those of the tier below are refused (the bottom tier's, then with three tiers the
        // middle's); OK shows the view in the tiers chosen, and the dialog opens on them again.
        [Fact]
        public void TimescaleRefusesAWrongTierOrderAndOpensAgainOnTheTiersChosen()
        {
            const string Dialog = "win:TimeScale:";
            string[] notes = Browse("Format>Timescale...", Dialog + "text:tr:has(> td > #toptab_lnk)", Dialog + "text:td:has(> #DropDownList_Show)",
                Dialog + "click:#DropDownList_Bottom_Units option[value='m']", Dialog + "click:#DropDownList_Show option[value='3']",
                Dialog + "click:#DropDownList_Middle_Units option[value='q']", Dialog + "click:#DropDownList_Bottom_Count option[value='2']",
                Dialog + "click:input[value='OK']", "Format>Timescale...");
            Assert.Contains("text Top Tier Middle Tier Bottom Tier", Regex.Replace(notes[2], "\\s+", " "));
            Assert.Contains("One tier (Middle) Two tiers (Middle, Bottom) Three tiers (Top, Middle, Bottom)", Regex.Replace(notes[3], "\\s+", " "));
            string mismatch = "alert Tier size mismatch: An upper tier has less time per tick than one of the tiers below it.";
            Assert.Contains(mismatch, notes[4]);
            Assert.Contains(mismatch, notes[6]);
            string tiers = "&TsSize=100&NumTiers=3&TopUnits=m&TopCount=1&MiddleUnits=w&MiddleCount=1&BottomUnits=d&BottomCount=2";
            Assert.Contains("view Views/TrackingGantt.aspx?" + Query + "&ViewName=Gantt+Chart" + tiers, notes[8]);
            Assert.Contains("TimeScale.aspx?" + Query + tiers + " 200", notes[9]);
        }

        // Link, Unlink, Indent and Outdent go to the task sheet's page methods with the tasks
        // selected (Ctrl adds one), which then draws its rows again (the successor unlinked is
        // back at the project's start); a summary task's outline symbol and Project > Outline
        // hide and show its subtasks, Project > Show an outline level.
        [Fact]
        public void TaskCommandsChangeTheTasksThroughTheTaskSheet()
        {
            string[] notes = Browse(Task23, "click+:[onclick*='SetSelectedTask(24)']", "Edit>Link Tasks", "text:tr[class='24']",
                "Edit>Unlink Tasks", "text:tr[class='24']", "click:[onclick*='SetSelectedTask(24)']", "Project>Outline>Indent",
                "Project>Outline>Outdent", "click:#outline_22", "text:#TasksHolder", "click:[onclick*='SetSelectedTask(22)']",
                "Project>Outline>Show Subtasks", "text:#TasksHolder", "Project>Show>Outline Level 1", "text:#TasksHolder");
            Assert.Contains("post Views/TasksView.aspx/Link?ViewName=Gantt%20Chart {\"UniqueIds\":\"23,24\"} -> ", notes[3]);
            Assert.Matches("Assigned Task 2.*21Second Resource", notes[4]);
            Assert.Contains("post Views/TasksView.aspx/Unlink?ViewName=Gantt%20Chart {\"UniqueIds\":\"23,24\"} -> ", notes[5]);
            Assert.Contains("text 22Assigned Task 25 days1/7/03 08:001/10/03 17:00Second Resource", notes[6]);
            Assert.Contains("post Views/TasksView.aspx/Indent?ViewName=Gantt%20Chart {\"UniqueIds\":\"24\"} -> True", notes[8]);
            Assert.Matches("class='24' >(<td.*?</td>){2}<td[^>]*><div [^>]*padding-left:36px", notes[8]);
            Assert.Contains("post Views/TasksView.aspx/Outdent?ViewName=Gantt%20Chart {\"UniqueIds\":\"24\"} -> True", notes[9]);
            Assert.Matches("class='24' >(<td.*?</td>){2}<td[^>]*><div [^>]*padding-left:24px", notes[9]);
            Assert.Contains("/Views/TasksView.aspx/ModifyTask?" + Query + "&ViewName=Gantt%20Chart&PagIndex=0&PagPage=150&NumTiers=2 {\"UniqueId\":22} -> True", notes[10]);
            Assert.DoesNotContain("Assigned Task 1", notes[11]);
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"ModifyTaskCollapse\",\"SubAction\":\"22\"} -> RefreshView();", notes[13]);
            Assert.Contains("Assigned Task 1", notes[14]);
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"ShowOutlineLevel\",\"SubAction\":\"1\"} -> RefreshView();", notes[15]);
            Assert.Contains("post Views.aspx/PrepareView {\"ViewName\":\"Gantt Chart\"} -> _OpenView('Gantt Chart');", notes[15]);
            Assert.Contains("Recurring Task", notes[16]);
            Assert.DoesNotContain("Second Task", notes[16]);
        }

        // Sort (by cost, by status), filter, table and a column's context menu (here: hide
        // Resource Name) go through MenuAction and show the view again; the resource sheet's
        // pages are the toolbar's; Window > Split shows the selected task in the lower view, which
        // follows the selection until the split is removed.
        [Fact]
        public void ViewChangesPagesAndTheLowerViewFollowTheMenus()
        {
            string[] notes = Browse("Project>Sort>by Cost", "Project>Sort>Status", "Project>Filtered for>All Tasks", "View>Table>Entry", "View>Resource Sheet",
                "contextmenu:td[oncontextmenu*='ContextColumn( event,2 )']", "click:#contextMenu div", "text:#tableRes", "click:#toolPages a", "text:#tableRes",
                "View>Gantt Chart", Task23, "Window>Split", "text:#txtTaskName", "click:[onclick*='SetSelectedTask(24)']", "text:#txtTaskName", "Window>Remove Split");
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"Sort\",\"SubAction\":\"Cost\"} -> RefreshView();", notes[1]);
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"Sort\",\"SubAction\":\"Status\"} -> RefreshView();", notes[2]);
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"Filter\",\"SubAction\":\"All Tasks\"} -> RefreshView();", notes[3]);
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"Table\",\"SubAction\":\"Entry\"} -> RefreshView();", notes[4]);
            foreach (string n in notes.Skip(1).Take(4)) Assert.Contains("post Views.aspx/PrepareView {\"ViewName\":\"Gantt Chart\"} -> _OpenView('Gantt Chart');", n);
            Assert.Contains("post Views.aspx/MenuAction {\"Action\":\"Hide\",\"SubAction\":\"2\"} -> RefreshView();", notes[7]);
            Assert.Contains("tool All Resources\n1 2", notes[8]);
            Assert.Contains("TypeMaterial LabelInitials", notes[8]);
            Assert.Contains("1WorkFR", notes[8]);
            Assert.Contains("£10.00/hr", notes[8]);
            Assert.DoesNotContain("First Resource", notes[8]);
            Assert.DoesNotContain("2WorkSR", notes[8]);
            Assert.Contains("view Views/ResourceSheetView.aspx?" + Query + "&ViewName=Resource%20Sheet&PagIndex=1&PagPage=1", notes[10]);
            Assert.Contains("2WorkSR", notes[10]);
            Assert.Contains("post Views.aspx/PrepareLowerView {\"ViewName\":\"Gantt Chart\",\"ItemUniqueId\":23,\"ItemType\":\"task\"} -> _OpenLowerView('Gantt Chart');", notes[13]);
            Assert.Contains("lower Views/TaskFormView.aspx?" + Query + "&ViewType=lower&ViewName=Gantt%20Chart", notes[13]);
            Assert.Contains("text Assigned Task 1", notes[14]);
            Assert.Contains("text Assigned Task 2", notes[16]);
            Assert.Contains("lower \n", notes[17]);
        }

        // File > Print Preview in its window (print/printframes.aspx): its Page Setup's OK (landscape
        // A5, kept by the page's script) lays it out again, in twice the pages; its buttons show the next
        // and previous page in the frame below them, the page zoomed, and all pages together.
        [Fact]
        public void PrintPreviewTurnsZoomsAndFollowsItsPageSetup()
        {
            const string Preview = "win:preview:", Setup = "win:PageSetup:";
            string[] notes = Browse("File>Print Preview", Preview + "text:#divTop", Preview + "text:#page", Preview + "click:td[onclick='pagesetupform();']",
                Setup + "click:#RadioButtonOrientationLandscape", Setup + "click:option[value='559,793']", Setup + "click:#ButtonOk", Preview + "text:#divTop",
                Preview + "click:#rightimg", Preview + "text:#page", Preview + "click:#leftimg", Preview + "text:#page",
                Preview + "click:td[onclick='zoom();']", Preview + "text:#page", Preview + "click:td[onclick='multiplepage();']", Preview + "text:img[title='2']");
            bool Landscape(string note)
            {
                var size = Regex.Match(note, "width=\"(\\d+)\".* height=\"(\\d+)\"");
                return int.Parse(size.Groups[1].Value) > int.Parse(size.Groups[2].Value);
            }
            Assert.Contains("text 1 / 4 pages", notes[2]);
            Assert.Contains("src=\"PrintPage.aspx?index=1\"", notes[3]);
            Assert.False(Landscape(notes[3]));
            Assert.Contains("text 1 / 8 pages", notes[8]);
            Assert.Contains("src=\"PrintPage.aspx?index=2\"", notes[10]);
            Assert.True(Landscape(notes[10]));
            Assert.Contains("src=\"PrintPage.aspx?index=1\"", notes[12]);
            Assert.Contains("<img id=\"page\" src=\"PrintPage.aspx?index=1\" border=\"1\">", notes[14]);
            // A5 landscape less an inch all round, at 96 pixels an inch
            Assert.Contains("src=\"PrintPage.aspx?index=2\" width=\"601\" height=\"367\"", notes[16]);
        }

        // View > Reports, Overview: a report without a page of its own opens its print preview
        // (print/prepare.aspx goes on to it): Working Days in two pages, one for each base calendar
        // of the file; Critical Tasks has nothing to show, as the file holds no Critical filter.
        [Fact]
        public void ReportWithoutAPageOpensItsPrintPreview()
        {
            const string Reports = "win:Reports:", Report = "win:ReportWindow:";
            string[] notes = Browse("View>Reports...", Reports + "click:a", Reports + "click:a[href*=\"OpenReport('Working\"]", Report + "text:#divTop",
                Reports + "click:a[href*=\"OpenReport('Critical\"]", Report + "text:script");
            Assert.Contains("text 1 / 2 pages", notes[4]);
            Assert.Contains("alert(' There is no data to print. ' );window.close();", notes[6]);
        }

        // Names of the functions a script defines: function declarations, functions and values
        // assigned to a name.
        static HashSet<string> Defined(string script) => new HashSet<string>(Regex.Matches(script,
            @"function\s+([A-Za-z_]\w*)\s*\(|\b([A-Za-z_]\w*)\s*=\s*function\b|\bvar\s+([A-Za-z_]\w*)\s*=").Cast<Match>()
            .Select(m => m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value));

        // The script of a page: its script blocks, event attributes and javascript: links.
        static string ScriptOf(string html) => string.Join("\n", Regex.Matches(html,
            "<script[^>]*>(.*?)</script>|\\son\\w+\\s*=\\s*\"([^\"]*)\"|\\son\\w+\\s*=\\s*'([^']*)'|href\\s*=\\s*[\"']javascript:([^\"']*)",
            RegexOptions.Singleline | RegexOptions.IgnoreCase).Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value)));

        static readonly HashSet<string> Language = new HashSet<string>(("if for while switch return function catch typeof new void alert confirm eval parseInt "
            + "isNaN escape encodeURIComponent decodeURIComponent setTimeout clearTimeout Array Date Object String Number RegExp Error close focus print open").Split(' '));

        // The functions a script calls that are not defined: those called on the main page
        // (views., opener., parent., ...) by its scripts, the others by the page's own.
        static IEnumerable<string> Undefined(string name, string script, HashSet<string> own, HashSet<string> main)
        {
            script = Regex.Replace(Regex.Replace(script, @"/\*.*?\*/", "", RegexOptions.Singleline), @"(?<![:'""\\])//[^\n]*", "");
            var onMain = Regex.Matches(script, @"\b(?:views|main|opener|parent|top|w)\.([A-Za-z_]\w*)\s*\(").Cast<Match>().Select(m => m.Groups[1].Value).Where(f => !main.Contains(f) && !Language.Contains(f));
            var bare = Regex.Matches(script, @"(?<![\w.$])(?<!function\s+)([A-Za-z_]\w*)\s*\(").Cast<Match>().Select(m => m.Groups[1].Value).Where(f => !own.Contains(f) && !Language.Contains(f));
            return onMain.Concat(bare).Distinct().Select(f => name + ": " + f);
        }

        // The main page's markup, menus (with a file and without) and page methods' answers, and
        // the pages it frames and opens (with ScreenView's script in the views) call only
        // functions that the scripts of their window define.
        [Fact]
        public void EveryFunctionThePagesAndAnswersCallIsDefined()
        {
            using (var browser = host.Browser())
            {
                string Get(string url) => browser.GetStringAsync(url).Result;
                string Answer(string method, string json) => WebViewerTests.PageMethod(browser, "Views.aspx", method, json);
                string markup = Regex.Replace(System.IO.File.ReadAllText(Path.Combine(host.AppDir, "Views.aspx")), "<%.*?%>", "", RegexOptions.Singleline);
                var main = Defined(Get("scripts/default.js") + Get("scripts/animframes.js") + ScriptOf(markup));
                var missing = new List<string>();
                Get("Default.aspx?upload=1");
                missing.AddRange(Undefined("Views.aspx", ScriptOf(markup), main, main));
                // without a file the main page holds the empty project, whose menus open one
                Answer("OpenFile", "{\"mppfile\":\"\"}");
                string empty = Get("jsmenu.aspx?mppfile=");
                Assert.Contains("'javascript:OpenFileForm();'", empty);
                missing.AddRange(Undefined("jsmenu.aspx", empty, main, main));
                missing.AddRange(Undefined("OpenFile", Answer("OpenFile", "{\"mppfile\":\"" + WebClientHost.File + "\"}"), main, main));
                missing.AddRange(Undefined("jsmenu.aspx", Get("jsmenu.aspx?" + Query), main, main));
                // a page: the functions of its scripts (served ones too) are its own
                void Page(string url)
                {
                    string html = Get(url), own = ScriptOf(html), folder = url.Contains("/") ? url.Substring(0, url.IndexOf('/') + 1) : "";
                    foreach (Match src in Regex.Matches(html, "<script[^>]*src\\s*=\\s*[\"']([^\"']+)", RegexOptions.IgnoreCase))
                    {
                        string s = WebUtility.HtmlDecode(src.Groups[1].Value);
                        own += Get(s.StartsWith("/") ? s.Substring(1) : s.StartsWith("../") ? s.Substring(3) : folder + s);
                    }
                    missing.AddRange(Undefined(url, ScriptOf(html), Defined(own), main));
                }
                foreach (var view in new[] { "Gantt Chart:TrackingGantt,TasksView,TrackingGanttView1,NetworkDiagramView,TaskUsageView,CalendarView",
                    "Resource Sheet:ResourceSheetView,ResourceUsageView,ResourceGraphView" })
                {
                    string name = view.Split(':')[0];
                    missing.AddRange(Undefined("PrepareView", Answer("PrepareView", "{\"ViewName\":\"" + name + "\"}"), main, main));
                    foreach (string page in view.Split(':')[1].Split(','))
                        Page("Views/" + page + ".aspx?" + Query + "&ViewName=" + Uri.EscapeDataString(name));
                }
                foreach (string action in new[] { "Sort:Cost", "Filter:All Resources", "Table:Entry", "ShowOutlineLevel:2", "ModifyTaskCollapse:1", "Hide:9" })
                    missing.AddRange(Undefined("MenuAction", Answer("MenuAction", "{\"Action\":\"" + action.Split(':')[0] + "\",\"SubAction\":\"" + action.Split(':')[1] + "\"}"), main, main));
                foreach (string lower in new[] { "Gantt Chart:TaskFormView", "Gantt Chart:TaskDetailsFormView", "Resource Sheet:ResourceFormView", "Resource Sheet:ResourceNameFormView" })
                {
                    string name = lower.Split(':')[0];
                    missing.AddRange(Undefined("PrepareLowerView", Answer("PrepareLowerView", "{\"ViewName\":\"" + name + "\",\"ItemUniqueId\":23,\"ItemType\":\"task\"}"), main, main));
                    Page("Views/" + lower.Split(':')[1] + ".aspx?" + Query + "&ViewType=lower&ViewName=" + Uri.EscapeDataString(name));
                }
                foreach (string dialog in new[] { "Open.aspx", "MoreViews.aspx", "Views/Zoom.aspx", "TimeScale.aspx", "HideColumn.aspx", "Sort.aspx", "FindTask.aspx", "GoTo.aspx",
                    "MoreTables.aspx", "MoreFilters.aspx", "ColumnDefinition.aspx", "Layout.aspx", "ProjectInformation.aspx", "ExternalLinks.aspx", "ChangeLanguage.aspx",
                    "About.aspx", "reports.aspx", "print/emailaddress.aspx" })
                    Page(dialog + "?" + Query);
                Assert.True(missing.Count == 0, string.Join("; ", missing));
            }
        }
    }
}
