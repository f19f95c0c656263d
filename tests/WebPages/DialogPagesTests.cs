using System.IO;
using System.Net;
using System.Net.Http;
using Velvario.Tests.Web;
using Xunit;
using static Velvario.Tests.WebPages.WebPagesTests;

namespace Velvario.Tests.WebPages
{
    // The command dialogs the main page opens (Edit > Find, Go To, Link; a hyperlink; Project >
    // Filtered For; View > Table; Insert > Column; Format > Layout; the page size), driven as the
    // main page opens them for sample.mpp, whose Gantt chart is the active view; each dialog's OK
    // is followed by the view's next request (the main page's RefreshView prepares it again).
    public class DialogPagesTests : IClassFixture<WebHost>
    {
        readonly WebHost host;
        public DialogPagesTests(WebHost host) { this.host = host; }

        // The task sheet of the Gantt chart as the view shows it next.
        static string Sheet(HttpClient browser, string mppfile) => Text(View(browser, mppfile, "TasksView", "Gantt Chart"));

        // sample.mpp keeps no filters or tables but "All" and "Entry": a page of the test, served
        // for one request, gives the session's project a filter, an interactive filter and a
        // task table, built with the program's classes as a project file's reader builds them.
        void AddFiltersAndTable(HttpClient browser)
        {
            string page = Path.Combine(host.AppDir, "dialogtests.aspx");
            File.WriteAllText(page, @"<%@ Page Language=""C#"" %><%@ Import Namespace=""Velvario.ZENBETRO.Mpp"" %><%
                MPPFile mpp = (MPPFile)Session[""MPP""];
                foreach (string name in new[] { ""Related Tasks"", ""Name Contains..."" })
                {
                    Filter filter = new Filter();
                    filter.Name = name;
                    filter.Type = ClassType.TASK;
                    filter.RequestValues = name.EndsWith(""..."");
                    Filter.Row row = new Filter.Row();
                    row.FieldID = 14;
                    row.Test = Filter.TestTypes.CONTAINS;
                    FilterValue value = new FilterValue();
                    value.ValueType = filter.RequestValues ? FilterValue.ValueTypes.READ : FilterValue.ValueTypes.VALUE;
                    value.DataType = FilterValue.DataTypes.STRING;
                    value.Value = ""Related"";
                    value.Text = ""Name contains:"";
                    row.Values.Add(value);
                    filter.Rows.Add(row);
                    mpp.Filters.Add(filter);
                }
                Velvario.ZENBETRO.Mpp.Table table = new Velvario.ZENBETRO.Mpp.Table(""Names"", false, mpp.Lang);
                table.Columns.Add(new Column(table, 14, 20, 1, 1, """", false));
                mpp.Tables.Add(table); %>");
            try { Assert.Equal("", browser.GetStringAsync("dialogtests.aspx").Result); }
            finally { File.Delete(page); }
        }

        static string PostText(HttpClient browser, string url, params string[] fields)
        {
            return Post(browser, url, browser.GetStringAsync(url).Result, fields).Content.ReadAsStringAsync().Result;
        }

        // Edit > Find: each Find Next goes on from the task found last; the answer selects it in
        // the view (its row on the view's page, the page unchanged).
        [Fact]
        public void FindTaskFindsTheNextTaskWhoseFieldMatches()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string url = "FindTask.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                string form = browser.GetStringAsync(url).Result;
                Assert.Equal("Name", Selected(form, "DropDownList_Field"));
                Assert.Contains("<option value=\"ResourceNames\">Resource Names</option>", form);
                string[] find = { "TextBox_What", "related", "DropDownList_Field", "Name", "DropDownList_Test", "contains", "DropDownList_Search", "Down", "Button_FindNext", "Find" };
                string found = Post(browser, url, form, find).Content.ReadAsStringAsync().Result;
                Assert.Contains("Found the task (ID:8) \"Related Task 1a\"", found);
                Assert.Contains("GoToTask(7, -1);", found);
                string next = Post(browser, url, found, find).Content.ReadAsStringAsync().Result;
                Assert.Contains("Found the task (ID:9) \"Related Task 1b\"", next);
            }
        }

        // Edit > Go To: the task of the ID typed, selected in the view; an ID that no task has, or
        // that is no number, is refused.
        [Fact]
        public void GoToShowsTheTaskOfTheIdAndRefusesAnIdOfNoTaskOrNoNumber()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string url = "GoTo.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                Assert.Contains("GoToTask(7, -1);", PostText(browser, url, "TextBox_ID", "8", "btnOk", "OK"));
                Assert.Contains("alert('There is no task with this ID.');", PostText(browser, url, "TextBox_ID", "99", "btnOk", "OK"));
                Assert.Contains("alert('The ID must be a number.');", PostText(browser, url, "TextBox_ID", "abc", "btnOk", "OK"));
            }
        }

        // Edit > Go To: the search starts at the page's first row, so its task is found too.
        [Fact]
        public void GoToFindsTheFirstTaskOfThePage()
        {
            using (var browser = OpenSample(host, out string mppfile))
                Assert.Contains("GoToTask(0, -1);", PostText(browser, "GoTo.aspx?mppfile=" + WebUtility.UrlEncode(mppfile), "TextBox_ID", "1", "btnOk", "OK"));
        }

        // Edit > Link: Assigned Task 2 follows Assigned Task 1 and moves after it; Unlink parts them,
        // and it moves back to the project's start.
        [Fact]
        public void LinkMakesTheSecondTaskFollowTheFirstAndUnlinkPartsThem()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string url = "Link.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                Assert.Contains("_Submit();</Script>", browser.GetStringAsync(url + "&task_start=23&task_end=24").Result);
                Assert.Contains("22 Assigned Task 2 5 days 1/14/03 08:00 1/17/03 17:00 21 Second Resource", Sheet(browser, mppfile));
                browser.GetStringAsync(url + "&uids=23,24&unlink=true").Wait();
                Assert.Contains("22 Assigned Task 2 5 days 1/7/03 08:00 1/10/03 17:00 Second Resource", Sheet(browser, mppfile));
            }
        }

        // A hyperlink's warning names the target; Yes opens it as written (a file path's backslashes too).
        [Fact]
        public void HyperlinkWarnsOfTheTargetAndOpensItAsWritten()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string warning = browser.GetStringAsync("Hyperlink.aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&url=" + WebUtility.UrlEncode(@"\\server\plans\a.doc")).Result;
                Assert.Contains(@"You are about to open \\server\plans\a.doc. Continue?", Text(warning));
                Assert.Contains(@"window.open(""\\\\server\\plans\\a.doc"");", warning);
                Assert.Contains("value=\"Yes\"", warning);
            }
        }

        // Project > Filtered For > More Filters: the project's task filters, All Tasks first; Apply
        // filters the view; an interactive filter first asks for its values.
        [Fact]
        public void MoreFiltersAppliesTheChosenFilterToTheView()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                AddFiltersAndTable(browser);
                string url = "MoreFilters.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                Assert.Matches("selected=\"selected\" value=\"All Tasks\">All Tasks</option>\\s*<option value=\"Name Contains...\">Name Contains...</option>\\s*<option value=\"Related Tasks\">", browser.GetStringAsync(url).Result);
                Assert.Contains("_Submit();</Script>", PostText(browser, url, "listBoxFilters", "Related Tasks", "buttonApply", "Apply"));
                string sheet = Sheet(browser, mppfile);
                Assert.Contains("8 Related Task 1a", sheet);
                Assert.DoesNotContain("Assigned Task 1", sheet);
                Assert.Contains("_Prompt();</Script>", PostText(browser, url, "listBoxFilters", "Name Contains...", "buttonApply", "Apply"));
            }
        }

        // The menu's interactive filter: the main page opens FilterValues, which asks for the
        // value; OK filters the view by it.
        [Fact]
        public void FilterValuesAsksForTheInteractiveFiltersValueAndFiltersByIt()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                AddFiltersAndTable(browser);
                Assert.Contains("FilterValues();", PageMethod(browser, "MenuAction", "{\"Action\":\"Filter\",\"SubAction\":\"Name Contains...\"}"));
                string url = "FilterValues.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                Assert.Contains("Name contains:", Text(browser.GetStringAsync(url).Result));
                Assert.Contains("Final();</script>", PostText(browser, url, "TextBox1", "Assigned", "buttonOK", "OK"));
                Assert.Contains("Resource Names 21 Assigned Task 1 5 days 1/7/03 08:00 1/13/03 17:00 First Resource 22 Assigned Task 2 5 days", Sheet(browser, mppfile));
                Assert.DoesNotContain("Related Task", Sheet(browser, mppfile));
            }
        }

        // An interactive filter on Duration takes the answer as a duration: "10 days" keeps the
        // 50-day task and drops the 5-day ones.
        [Fact]
        public void FilterValuesTakesADurationAnswerAsADuration()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string page = Path.Combine(host.AppDir, "dialogtests.aspx");
                File.WriteAllText(page, @"<%@ Page Language=""C#"" %><%@ Import Namespace=""Velvario.ZENBETRO.Mpp"" %><%
                    Filter filter = new Filter();
                    filter.Name = ""Duration Greater Than..."";
                    filter.Type = ClassType.TASK;
                    filter.RequestValues = true;
                    Filter.Row row = new Filter.Row();
                    row.FieldID = TaskFieldConstants.Duration;
                    row.Test = Filter.TestTypes.IS_GREATER_THAN;
                    FilterValue value = new FilterValue();
                    value.ValueType = FilterValue.ValueTypes.READ;
                    value.DataType = FilterValue.DataTypes.DURATION;
                    value.Text = ""Duration is greater than:"";
                    row.Values.Add(value);
                    filter.Rows.Add(row);
                    ((MPPFile)Session[""MPP""]).Filters.Add(filter); %>");
                try { Assert.Equal("", browser.GetStringAsync("dialogtests.aspx").Result); }
                finally { File.Delete(page); }
                Assert.Contains("FilterValues();", PageMethod(browser, "MenuAction", "{\"Action\":\"Filter\",\"SubAction\":\"Duration Greater Than...\"}"));
                Assert.Contains("Final();</script>", PostText(browser, "FilterValues.aspx?mppfile=" + WebUtility.UrlEncode(mppfile), "TextBox1", "10 days", "buttonOK", "OK"));
                string sheet = Sheet(browser, mppfile);
                Assert.Contains("1 First Task 50 days", sheet);
                Assert.DoesNotContain("Assigned Task 1", sheet);
            }
        }

        // View > Table > More Tables: the project's task tables; Apply shows the view in the chosen one.
        [Fact]
        public void MoreTablesShowsTheViewInTheChosenTable()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                AddFiltersAndTable(browser);
                string url = "MoreTables.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                Assert.Matches("selected=\"selected\" value=\"Entry\">Entry</option>\\s*<option value=\"Names\">Names</option>", browser.GetStringAsync(url).Result);
                Assert.Contains("_Submit();</Script>", PostText(browser, url, "listBoxTables", "Names", "buttonApply", "Apply"));
                Assert.Contains(" Name First Task Second Task Third task ", Sheet(browser, mppfile));
            }
        }

        // Insert > Column: the task fields and the table's columns offered; OK inserts the field
        // after the chosen column.
        [Fact]
        public void ColumnDefinitionInsertsTheFieldAfterTheChosenColumn()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string url = "ColumnDefinition.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("<option value=\"Work\">Work</option>", form);
                Assert.Contains("<option value=\"Task Name\">Task Name</option>", form);
                Assert.Contains("_Submit();</Script>", Post(browser, url, form, "dropDownFields", "Work", "dropDownColumns", "Task Name", "textBoxTitle", "",
                    "dropDownTitle", "Center", "dropDownData", "Right", "textBoxWidth", "12", "buttonOK", "OK").Content.ReadAsStringAsync().Result);
                Assert.Contains("Task Name Work Duration Start", Sheet(browser, mppfile));
                Assert.Contains("1 First Task 500 hrs 50 days", Sheet(browser, mppfile));
            }
        }

        // Format > Layout: OK keeps the links and bar height on the Gantt chart, which draws the
        // links in the style chosen: sample.mpp's L-shaped (down onto the successor's bar, a mark
        // above it), S-shaped (into its start), none.
        [Fact]
        public void LayoutKeepsTheChosenLinksAndBarHeightOnTheView()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string url = "Layout.aspx?mppfile=" + WebUtility.UrlEncode(mppfile);
                string Chart() => View(browser, mppfile, "TrackingGanttView1", "Gantt Chart");
                const string Link = "background-color:#0000ff", MarkAbove = "width:5px;height:4px";
                Assert.Contains(MarkAbove, Chart());
                string form = browser.GetStringAsync(url).Result;
                Assert.Equal("12", Selected(form, "ddlBarHeight"));
                Assert.Contains("op.RefreshView();", Post(browser, url, form, "rblLinks", "2", "ddlDateFormat", Selected(form, "ddlDateFormat"), "ddlBarHeight", "24", "btnOk", "OK").Content.ReadAsStringAsync().Result);
                string again = browser.GetStringAsync(url).Result;
                Assert.Equal("24", Selected(again, "ddlBarHeight"));
                Assert.Contains("value=\"2\" checked=\"checked\"", again);
                string chart = Chart();
                Assert.Contains(Link, chart);
                Assert.DoesNotContain(MarkAbove, chart);
                Post(browser, url, again, "rblLinks", "0", "ddlDateFormat", Selected(again, "ddlDateFormat"), "ddlBarHeight", "24", "btnOk", "OK");
                Assert.DoesNotContain(Link, Chart());
            }
        }

        // The page size: the dialog offers the rows now; its OK opens the view's first page of that
        // many rows.
        [Fact]
        public void PaginationPageSizeOpensTheViewWithTheRowsChosen()
        {
            using (var browser = OpenSample(host, out string mppfile))
            {
                string dialog = browser.GetStringAsync("PaginationPageSize.aspx?PerPage=150&Units=resources").Result;
                Assert.Equal("150", Field(dialog, "Text1"));
                Assert.Contains("p.PerPage = rows; p.PageIndex = 0; main._OpenView(main.ViewName());", dialog);
                PageMethod(browser, "PrepareView", "{\"ViewName\":\"Resource Sheet\"}");
                string page = browser.GetStringAsync("Views/ResourceSheetView.aspx?mppfile=" + WebUtility.UrlEncode(mppfile) + "&ViewName=Resource+Sheet&PagIndex=0&PagPage=1").Result;
                Assert.Contains("First Resource", page);
                Assert.DoesNotContain("Second Resource", page);
            }
        }
    }
}
