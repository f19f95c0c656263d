using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Velvario.Tests.Io;
using Velvario.Tests.Web;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.poifs.filesystem;
using Xunit;
using static Velvario.Tests.WebPages.WebPagesTests;

namespace Velvario.Tests.WebPages
{
    // The information pages and the dialogs the main page opens on a project's links to other
    // files, served as the Web tests serve the site and reached as the main page's script
    // reaches them (page methods and the URLs it opens), behind the licence as those tests are.
    // No sample has a resource pool, an inserted project or a link to another project's task:
    // the tests write sample.mpp with them (LinkedProject) among the uploaded files, beside the
    // samples they name.
    public class InformationPagesTests : IClassFixture<WebHost>
    {
        readonly WebHost host;
        public InformationPagesTests(WebHost host) { this.host = host; }

        // sample.mpp (Project 2003) saved as NAME among the uploaded files, with a link of the
        // project to FILE (a sample saved beside it as LINKED) of type 1 (a project inserted
        // under the task of unique ID task), 4 (its resource pool) or 8 (the project of the task
        // of unique ID task; Related Task 1a (9), the predecessor of Related Task 1b, is made
        // that project's task 1). Its Calendar view is made a Task Name Form.
        HttpClient Open(string name, int type = 0, int task = 0, string file = null, string linked = null)
        {
            POIFSFileSystem fs = CompoundFileTests.Open("sample.mpp");
            DirectoryEntry project = (DirectoryEntry)fs.Root.getEntry("   19");
            string folder = Path.Combine(host.AppDir, "Files", "Mpp");
            if (file != null)
            {
                File.Copy(CompoundFileTests.Sample(file), Path.Combine(folder, linked), true);
                Props(project, Links(type, task, linked));
            }
            if (type == 8)
                VarData((DirectoryEntry)project.getEntry("TBkndTask"), 9, new[] { 79, 255 }, new[] { (2 << 22) | 1, 1 });
            DirectoryEntry views = (DirectoryEntry)((DirectoryEntry)fs.Root.getEntry("   29")).getEntry("CV_iew");
            byte[] data = CompoundFileTests.ReadAll(views, "FixedData");
            data[IndexOf(data, Encoding.Unicode.GetBytes("&Calendar\0")) - 4 + 112] = (byte)ScreenTypes.TASK_NAME_FORM;
            Write(views, "FixedData", data);
            using (FileStream saved = File.Create(Path.Combine(folder, name)))
                fs.writeFilesystem(saved);
            HttpClient browser = host.Browser();
            browser.GetAsync("Default.aspx?upload=1").Wait();
            return browser;
        }

        static string OpenFile(HttpClient browser, string name)
        {
            return PageMethod(browser, "OpenFile", "{\"mppfile\":\"" + name + "\"}");
        }

        static int IndexOf(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part)) return i;
            return -1;
        }

        static void Write(DirectoryEntry dir, string name, byte[] data)
        {
            POIFSDocument doc = ((DocumentNode)dir.getEntry(name)).Document;
            doc.SetData(doc.Name, new MemoryStream(data));
        }

        // The SUBPROJECTS table of one link: a 12-byte header (at 8 the place of the item count),
        // four (offset, field << 3) pairs: its type byte (16 bytes in), task unique ID, path (22
        // bytes in) and the end; then the count and the fields.
        static byte[] Links(int type, int task, string path)
        {
            byte[][] fields = { new byte[16].Concat(new[] { (byte)type }).ToArray(), BitConverter.GetBytes(task),
                new byte[22].Concat(Encoding.ASCII.GetBytes(path + "\0")).ToArray(), new byte[0] };
            var table = new List<byte>(new byte[12]);
            for (int field = 0, offset = 32; field < 4; offset += fields[field++].Length)
                table.AddRange(BitConverter.GetBytes((short)offset).Concat(BitConverter.GetBytes((short)(new[] { 1, 2, 4, 7 }[field] << 3))));
            byte[] result = table.Concat(BitConverter.GetBytes(1)).Concat(fields.SelectMany(f => f)).ToArray();
            BitConverter.GetBytes(28).CopyTo(result, 8);
            return result;
        }

        // Props: a 16-byte header and items of a 12-byte header (length, type) and data padded to
        // an even length, all masked with header byte 3. The links take the place of the file's
        // (empty) SUBPROJECTS item.
        static void Props(DirectoryEntry project, byte[] links)
        {
            byte[] props = CompoundFileTests.ReadAll(project, "Props");
            byte key = props[3];
            props = props.Select(b => (byte)(b ^ key)).ToArray();
            int pos = 16, length = BitConverter.ToInt32(props, pos);
            for (; BitConverter.ToInt32(props, pos + 4) != 0x024000A2; length = BitConverter.ToInt32(props, pos))
                pos += 12 + length + length % 2;
            props = props.Take(pos).Concat(BitConverter.GetBytes(links.Length)).Concat(props.Skip(pos + 4).Take(8)).Concat(links)
                .Concat(new byte[links.Length % 2]).Concat(props.Skip(pos + 12 + length + length % 2)).ToArray();
            Write(project, "Props", props.Select(b => (byte)(b ^ key)).ToArray());
        }

        // VarMeta (24-byte header, item count at 8; items of a 3-byte unique ID, type and offset)
        // and Var2Data (at each offset a size and the value): an int item per type for the task.
        static void VarData(DirectoryEntry tasks, int uid, int[] types, int[] values)
        {
            byte[] meta = CompoundFileTests.ReadAll(tasks, "VarMeta"), data = CompoundFileTests.ReadAll(tasks, "Var2Data");
            for (int i = 0; i < types.Length; i++)
            {
                meta = meta.Concat(BitConverter.GetBytes((short)uid)).Concat(new[] { (byte)0, (byte)types[i] })
                    .Concat(BitConverter.GetBytes(data.Length)).ToArray();
                data = data.Concat(BitConverter.GetBytes(4)).Concat(BitConverter.GetBytes(values[i])).ToArray();
            }
            BitConverter.GetBytes(BitConverter.ToInt32(meta, 8) + types.Length).CopyTo(meta, 8);
            Write(tasks, "VarMeta", meta);
            Write(tasks, "Var2Data", data);
        }

        [Fact]
        public void LinksBetweenProjectsShowTheOtherProjectsChangesAndAcceptTakesThem()
        {
            using (var browser = Open("links-external.mpp", 8, 9, "task-links-project2003-mpp9.mpp", "links-other.mpp"))
            {
                // Related Task 1a stands for Task 1 of the other project, which has another name
                // and dates: the main page opens the dialog
                Assert.Contains("ExternalLinks();", OpenFile(browser, "links-external.mpp"));
                string url = "ExternalLinks.aspx?mppfile=links-external.mpp";
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("9 Related Task 1b Related Task 1a Finish-to-Start (FS) 1/7/03 17:00 0% Name to Task 1 Start to 10/17/14 08:00 Finish to 10/17/14 17:00", Text(form));
                string accepted = Text(Post(browser, url, form, "hidden_selectedRow", "tabPredecessorsView2", "btnAccept", "Accept").Content.ReadAsStringAsync().Result);
                Assert.Contains("9 Related Task 1b Task 1 Finish-to-Start (FS) 1/7/03 17:00 0% None", accepted);
                Assert.DoesNotContain("ExternalLinks();", OpenFile(browser, "links-external.mpp"));
            }
        }

        [Fact]
        public void ResourcePoolDialogOpensThePoolOrIsNotAskedAgain()
        {
            using (var browser = Open("links-pool.mpp", 4, 0, "assignment-assignments-project2003-mpp9.mpp", "links-pool-resources.mpp"))
            using (var other = host.Browser())
            {
                Assert.Contains("OpenResourcePool();", OpenFile(browser, "links-pool.mpp"));
                string url = "OpenResourcePool.aspx?mppfile=links-pool.mpp";
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("This project shares resources from a resource pool.", Text(form));
                string opened = Post(browser, url, form, "txtScreen", "Screen_1", "rdoResPool", "rdoOpen", "btnOK", "OK").Content.ReadAsStringAsync().Result;
                Assert.Contains("Open( \"Views.aspx?mppfile=links-pool.mpp\" );", opened);
                // the main page opens the project again: its resource views show the pool's
                Assert.DoesNotContain("OpenResourcePool();", OpenFile(browser, "links-pool.mpp"));
                Assert.Contains("_OpenView('Resource Sheet')", PageMethod(browser, "PrepareView", "{\"ViewName\":\"Resource Sheet\"}"));
                string sheet = Text(browser.GetStringAsync("Views/ResourceSheetView.aspx?mppfile=links-pool.mpp&ViewName=Resource+Sheet").Result);
                Assert.Matches("1 Resource 1 .*2 Resource 2 .*3 Resource 3", sheet);
                Assert.DoesNotContain("First Resource", sheet);

                // "do not open": the session is not asked again
                other.GetAsync("Default.aspx?upload=1").Wait();
                Assert.Contains("OpenResourcePool();", OpenFile(other, "links-pool.mpp"));
                form = other.GetStringAsync(url).Result;
                Assert.Contains("DoNotOpen();", Post(other, url, form, "txtScreen", "Screen_1", "rdoResPool", "rdoDoNotOpen", "btnOK", "OK").Content.ReadAsStringAsync().Result);
                Assert.DoesNotContain("OpenResourcePool();", OpenFile(other, "links-pool.mpp"));
            }
        }

        [Fact]
        public void SubprojectPasswordLoadsTheInsertedProjectOnlyWithItsPassword()
        {
            using (var browser = Open("links-subproject.mpp", 1, 3, "password-protected-mpp9.mpp", "links-protected.mpp"))
            {
                Assert.Contains("TasksCount = 22;", OpenFile(browser, "links-subproject.mpp"));
                // the view waits for the password of the project inserted under Third task (3)
                Assert.Contains("new_window( 'SubprojectPassword.aspx?TaskID=3'", PageMethod(browser, "PrepareView", "{\"ViewName\":\"Gantt Chart\"}"));
                string url = "SubprojectPassword.aspx?TaskID=3";
                string form = browser.GetStringAsync(url).Result;
                Assert.Contains("links-protected.mpp Password", Text(form));
                Assert.Contains("alert( 'Incorrect password' )", Post(browser, url, form, "textPassword", "wrong", "buttonOk", "OK").Content.ReadAsStringAsync().Result);
                Assert.Contains("TasksCount = 22;", OpenFile(browser, "links-subproject.mpp"));
                Assert.Contains("window.close();", Post(browser, url, form, "textPassword", "password", "buttonOk", "OK").Content.ReadAsStringAsync().Result);
                Assert.Contains("TasksCount = 23;", OpenFile(browser, "links-subproject.mpp"));
                Assert.Contains("_OpenView('Gantt Chart')", PageMethod(browser, "PrepareView", "{\"ViewName\":\"Gantt Chart\"}"));
            }
        }

        [Fact]
        public void TaskInformationShowsTheTasksFieldsOnTheTabAsked()
        {
            using (var browser = Open("info-sample.mpp"))
            {
                OpenFile(browser, "info-sample.mpp");
                string page = browser.GetStringAsync("TaskInformation.aspx?mppfile=info-sample.mpp&TaskUniqueID=10&tab=2").Result;
                Assert.Contains("var tabindex = 2;", page);
                Assert.Equal("Related Task 1b", Field(page, "txtNameP"));
                Assert.Equal("1 day", Field(page, "txtDuration"));
                Assert.Equal("1/8/03 08:00", Field(page, "txtStart"));
                Assert.Equal("3.2", Field(page, "txtWBS"));
                Assert.Contains("ID Task Name Type Lag 8 Related Task 1a Finish-to-Start (FS) 0 days", Text(page));
                // no resource: the file's placeholder assignment is not listed
                Assert.Contains("Resource Name Assignment Owner Units Cost Name:", Text(page));
            }
        }

        [Fact]
        public void AssignmentInformationShowsTheAssignmentsFields()
        {
            using (var browser = Open("info-sample.mpp"))
            {
                OpenFile(browser, "info-sample.mpp");
                string page = browser.GetStringAsync("AssignmentInformation.aspx?mppfile=info-sample.mpp&AssignmentUniqueID=0").Result;
                Assert.Equal("Second Task", Field(page, "txtTask"));
                Assert.Equal("First Resource", Field(page, "txtResource"));
                Assert.Equal("200 hrs", Field(page, "txtWork"));
                Assert.Equal("50%", Field(page, "txtUnits"));
                Assert.Equal("1/7/03 08:00", Field(page, "txtStart"));
            }
        }

        // The Tracking tab of an assignment with 20 of its 80 hrs done
        [Fact]
        public void AssignmentInformationShowsThePercentOfWorkComplete()
        {
            using (var browser = Open("info-sample.mpp"))
            {
                File.Copy(CompoundFileTests.Sample("assignment-assignments-project2003-mpp9.mpp"), Path.Combine(host.AppDir, "Files", "Mpp", "assignments.mpp"), true);
                OpenFile(browser, "assignments.mpp");
                string page = browser.GetStringAsync("AssignmentInformation.aspx?mppfile=assignments.mpp&AssignmentUniqueID=5").Result;
                Assert.Equal("20 hrs", Field(page, "txtActual"));
                Assert.Equal("25%", Field(page, "txtPercent"));
            }
        }

        [Fact]
        public void ProjectInformationShowsTheProjectsDatesAndCalendar()
        {
            using (var browser = Open("info-sample.mpp"))
            {
                OpenFile(browser, "info-sample.mpp");
                string page = browser.GetStringAsync("ProjectInformation.aspx?mppfile=info-sample.mpp").Result;
                Assert.Contains("<title>For 'sample2'</title>", page);
                Assert.Equal("01/07/2003", Field(page, "txtStartDate"));
                Assert.Equal("03/18/2003", Field(page, "txtFinishDate"));
                Assert.Equal("Standard", Field(page, "txtCalendar"));
            }
        }

        [Fact]
        public void AboutShowsTheBuild()
        {
            using (var browser = host.Browser())
            {
                Version build = AssemblyName.GetAssemblyName(Path.Combine(host.AppDir, "bin", "Velvario.Web.dll")).Version;
                Assert.Contains("Velvario Project Viewer " + build, Text(browser.GetStringAsync("About.aspx").Result));
            }
        }

        // Open.aspx sends a session over the licence's count to the licence page
        [Fact]
        public void AnExceededLicenceGoesToTheLicencePage()
        {
            using (var browser = host.Browser())
                Assert.Equal("/License.aspx", browser.GetAsync("Open.aspx?licenseexceeded=true").Result.Headers.Location.OriginalString);
        }

        [Fact]
        public void LanguageSwitchesTheTextsOfTheNextPages()
        {
            string testish = Path.Combine(host.AppDir, "Languages", "Testish.xml");
            File.WriteAllText(testish, File.ReadAllText(Path.Combine(host.AppDir, "Languages", "English.xml"))
                .Replace("<LangName>English<", "<LangName>Testish<").Replace("<SLangName>En<", "<SLangName>Ts<")
                .Replace(">Start date<", ">Date de début<"));
            try
            {
                using (var browser = Open("info-sample.mpp"))
                {
                    OpenFile(browser, "info-sample.mpp");
                    string url = "ChangeLanguage.aspx?mppfile=info-sample.mpp";
                    string form = browser.GetStringAsync(url).Result;
                    Assert.Contains("<option selected=\"selected\" value=\"English\">English</option>", form);
                    Assert.Contains("SetLanguage();", Post(browser, url, form, "dropDownListLanguages", "Testish", "buttonOK", "OK").Content.ReadAsStringAsync().Result);
                    Assert.Contains("Date de début", Text(browser.GetStringAsync("ProjectInformation.aspx?mppfile=info-sample.mpp").Result));
                    // the project read again keeps its views' tables: the main page shows its view
                    Assert.Contains("_OpenView('Gantt Chart')", PageMethod(browser, "PrepareView", "{\"ViewName\":\"Gantt Chart\"}"));
                }
            }
            finally { File.Delete(testish); }
        }

        // A Task Name Form has no page here: as the desktop leaves such a view out of its View
        // menu, the main page does not offer it (the file's other views stay).
        [Fact]
        public void ATaskNameFormViewIsLeftOut()
        {
            using (var browser = Open("nameform.mpp"))
            {
                string opened = OpenFile(browser, "nameform.mpp");
                Assert.Contains("SetViewsArray( ViewIndex, 1, 'Resource Sheet', 1, 'ResourceSheetView');", opened);
                Assert.Contains("nViewIndex = 2;", opened);
                var refused = browser.PostAsync("Views.aspx/PrepareView", new StringContent("{\"ViewName\":\"Calendar\"}", Encoding.UTF8, "application/json")).Result;
                Assert.Contains("\"Accept\":false", refused.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
