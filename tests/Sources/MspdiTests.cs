/*
 * Checks the MS Project XML reader and writer against the .mpp samples and against themselves.
 * Open builds a file from a sample path and calls Reprocess. ReadBack exports a file to memory and
 * imports the bytes into a fresh NewFile. ImportWithResourceValues and several tests edit the XML
 * in memory before importing it. AssertSameTasks then compares two files task by task, matching
 * tasks by ID. One test changes the thread's culture and restores it in a finally block, so the
 * tests that follow still parse numbers under the original culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using static Velvario.Tests.Sources.SourcesData;

namespace Velvario.Tests.Sources
{
    // MS Project XML (MSPDI): the sample XML files are the .mpp samples saved as XML, so reading
    // them must find what the .mpp readers find.
    public class MspdiTests
    {
        // A file opened the way the viewers open one: constructed with its path, then read.
        private static MPPFile Open(string name)
        {
            // The file gets the sample's path and the English language file loaded by SourcesData.
            // The tests below query its tasks only after Reprocess has run.
            MPPFile file = new MPPFile(Data(name), 0, English());
            file.Reprocess();
            return file;
        }

        private static Task TaskWithID(MPPFile file, int id)
        {
            // The IsNull check comes first, so ID is read only on real tasks. Single throws when
            // no task or more than one task has the ID, and that failure fails the test.
            return file.AllTasks.Cast<Task>().Single(t => !t.IsNull && t.ID == id);
        }

        private static Resource ResourceNamed(MPPFile file, string name)
        {
            // Unlike TaskWithID, this does not skip IsNull entries. A name that is missing, or
            // held by two resources, throws.
            return file.AllResources.Cast<Resource>().Single(r => r.Name == name);
        }

        // The file saved by this program's export and read back by its import into a new file.
        private static MPPFile ReadBack(MPPFile file)
        {
            // The export writes into a MemoryStream whose position is left at its end.
            MemoryStream stream = new MemoryStream();
            file.SaveXMLToStream(stream);
            MPPFile again = NewFile();
            // ToArray copies every byte written, whatever the position, into a new stream that
            // starts at 0. Without that copy, Import would need the first stream rewound. Import
            // reports success as a bool, and a false result fails the test here.
            Assert.True(new XMLConvertor(again).Import(new MemoryStream(stream.ToArray())));
            return again;
        }

        // The 2013 assignments sample, read with the given elements of one resource set to the
        // given values (name, value, name, value...).
        private static MPPFile ImportWithResourceValues(string resource, params string[] namesAndValues)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Data("assignment-assignments-project2013-mspdi.xml"));
            // MSPDI elements live in the root element's namespace, and an unprefixed XPath name
            // matches only elements in no namespace. The prefix p is therefore bound to that
            // namespace, and every path below uses it.
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("p", doc.DocumentElement.NamespaceURI);
            XmlNode node = doc.SelectSingleNode("//p:Resource[p:Name='" + resource + "']", ns);
            // The arguments are taken in pairs: ("Type", "2", "IsCostResource", "1") sets two
            // child elements of the resource. Each name must already exist as a child element, or
            // SelectSingleNode returns null.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                node.SelectSingleNode("p:" + namesAndValues[i], ns).InnerText = namesAndValues[i + 1];
            MemoryStream stream = new MemoryStream();
            doc.Save(stream);
            // The edited document is re-read from memory into a new file. The sample on disk is
            // never changed.
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(new MemoryStream(stream.ToArray())));
            return xml;
        }

        private static List<int> PredecessorIDs(Task task)
        {
            List<int> ids = new List<int>();
            // A task without predecessors gives an empty list. IDs keep the order of the
            // Predecessors collection, so a comparison of two lists also compares that order.
            if (task.Predecessors != null)
                foreach (MPPRelation r in task.Predecessors)
                    ids.Add(r.RelTask.ID);
            return ids;
        }

        private static void AssertSameTasks(MPPFile mpp, MPPFile xml)
        {
            // Only real tasks with an ID above 0 are compared, which leaves out the task at ID 0.
            var expected = mpp.AllTasks.Cast<Task>().Where(t => !t.IsNull && t.ID > 0).ToList();
            // Without this check, an empty source file would let the loop pass without asserting
            // anything.
            Assert.NotEmpty(expected);
            foreach (Task t in expected)
            {
                // Tasks are matched by ID, so the second file must hold exactly one task with each
                // ID.
                Task x = TaskWithID(xml, t.ID);
                Assert.Equal(t.Name, x.Name);
                Assert.Equal(t.Start.Date, x.Start.Date);
                Assert.Equal(t.Finish.Date, x.Finish.Date);
                Assert.Equal(PredecessorIDs(t), PredecessorIDs(x));
                // AssignedNames sorts the names and skips assignments that have no resource, so
                // assignment order and unassigned placeholders do not matter.
                Assert.Equal(AssignedNames(t), AssignedNames(x));
            }
        }

        [Fact]
        public void OpeningTheXmlFileFindsTheTasksDatesAndLinksOfTheMppFile()
        {
            // Checks one known task first (Task 2 starts 20 October 2014 at 08:00, after Task 1),
            // then compares every task with the .mpp14 copy of the same project.
            MPPFile xml = Open("task-links-project2013-mspdi.xml");
            Task task2 = TaskWithID(xml, 2);
            Assert.Equal("Task 2", task2.Name);
            Assert.Equal(new DateTime(2014, 10, 20, 8, 0, 0), task2.Start.Date);
            Assert.Equal(new[] { 1 }, PredecessorIDs(task2));
            AssertSameTasks(Open("task-links-project2013-mpp14.mpp"), xml);
        }

        [Fact]
        public void AnXmlFileOpensInTheStandardViews()
        {
            // MS Project XML holds no views: the file opens in the Gantt chart, and each view
            // binds to a table, filter and group of its items, as the viewers bind them.
            MPPFile xml = Open("assignment-assignments-project2013-mspdi.xml");
            Assert.Equal("Gantt Chart", xml.DefaultViewName);
            Assert.Same(xml.Views["Gantt Chart"], xml.ActiveViewData);
            // Every view is bound with SetRel before either view below is filled.
            foreach (ViewData view in xml.Views.Values)
                view.SetRel(xml);

            ViewData gantt = xml.Views["Gantt Chart"];
            gantt.Fill(xml, gantt.Name);
            Assert.Equal(ScreenTypes.GANTT_CHART, gantt.ScreenType);
            // The Gantt table must hold at least one column of that field type. The field number
            // is used as the reader sets it.
            Assert.Contains(gantt.Table.Columns.Cast<Column>(), c => c.FieldType == 14);
            Assert.Equal(new[] { "Task 1", "Task 2", "Task 3" }, gantt.m_allTasksViewsSortFilter.Cast<Task>().Where(t => t.ID > 0).Select(t => t.Name));

            ViewData sheet = xml.Views["Resource Sheet"];
            sheet.Fill(xml, sheet.Name);
            Assert.True(sheet.Table.ResourceFlag);
            Assert.Equal(new[] { "Resource 1", "Resource 2", "Resource 3" }, sheet.AllResources.Cast<Resource>().Where(r => r.ID > 0).Select(r => r.Name));
        }

        [Fact]
        public void AnXmlFilesAssignmentsWorkTheirUnitsOnItsCalendar()
        {
            // As the reports count work: per day from the time-phased data, at the peak units.
            MPPFile xml = Open("assignment-assignments-project2013-mspdi.xml");
            DateTime monday = new DateTime(2016, 1, 4), saturday = new DateTime(2016, 1, 9);
            // Monday 4 January 2016 alone, intersected with the working week up to Saturday 9,
            // gives 8 working hours. The two asserts show that Duration and getDuration(HOURS)
            // agree here.
            Assert.Equal(8, xml.GetProjectCalendar().GetIntersectionForWork(monday, monday.AddDays(1), monday, saturday).Duration);
            Assert.Equal(8, xml.GetProjectCalendar().GetIntersectionForWork(monday, monday.AddDays(1), monday, saturday).getDuration(MPXDuration.HOURS));
            var assignments = xml.AllResourceAssignments.Cast<ResourceAssignment>().Where(a => a.Resource != null).ToList();
            Assert.Equal(3, assignments.Count);
            foreach (ResourceAssignment a in assignments)
            {
                // 100m is the peak units as a percent, so each assignment works full time.
                Assert.Equal(100m, a.AssignmentPeakUnits);
                Assert.Equal(8, a.TPDList.GetDurationForInterval(monday, monday.AddDays(1)).Duration);
                // Saturday 9 January is a non-working day, so the time-phased data gives it no
                // work.
                Assert.Equal(0, a.TPDList.GetDurationForInterval(saturday, saturday.AddDays(1)).Duration);
            }
        }

        [Fact]
        public void ImportFindsTheResourcesAndAssignmentsOfTheMppFile()
        {
            MPPFile xml = NewFile();
            // Import here runs straight on a new file, without the Reprocess step that Open adds.
            Assert.True(new XMLConvertor(xml).Import(Data("assignment-assignments-project2013-mspdi.xml")));
            Assert.Equal(new[] { "Resource 1", "Resource 2", "Resource 3" },
                xml.AllResources.Cast<Resource>().Where(r => !r.IsNull && r.ID > 0).Select(r => r.Name).OrderBy(n => n));
            AssertSameTasks(Open("assignment-assignments-project2013-mpp14.mpp"), xml);
        }

        [Fact]
        public void SavedXmlReadsBackToTheSameProject()
        {
            MPPFile mpp = Open("assignment-assignments-project2003-mpp9.mpp");
            // The .mpp9 sample goes through an export and an import, and must match itself.
            MPPFile xml = ReadBack(mpp);
            AssertSameTasks(mpp, xml);
        }

        [Fact]
        public void AnXmlFileWithUnassignedTasksSavesAndReadsBack()
        {
            // MS Project writes each task without a resource as an assignment to resource -65535.
            MPPFile xml = Open("task-links-project2013-mspdi.xml");
            MPPFile again = ReadBack(xml);
            AssertSameTasks(xml, again);
        }

        [Fact]
        public void ANewProjectExportsToXmlThatReadsBack()
        {
            // The viewers' project while no file is open: nothing read, no options of a file.
            MemoryStream stream = new MemoryStream();
            // An empty NewFile, never read from any file, must still export XML that imports.
            new XMLConvertor(NewFile()).ExportToStream(stream);
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(new MemoryStream(stream.ToArray())));
            // The read-back project has no real tasks, since the exported one had none.
            Assert.DoesNotContain(xml.AllTasks.Cast<Task>(), t => !t.IsNull && t.ID > 0);
        }

        [Fact]
        public void ACostResourceIsReadAsOneAndKeptByTheExport()
        {
            // MS Project writes a cost resource as Type 2 with IsCostResource 1.
            MPPFile xml = ImportWithResourceValues("Resource 3", "Type", "2", "IsCostResource", "1");
            Assert.Equal(MPPResourceTypeEnum.WORK, ResourceNamed(xml, "Resource 1").Type.ResourceType);
            Assert.Equal(MPPResourceTypeEnum.COST, ResourceNamed(xml, "Resource 3").Type.ResourceType);

            MPPFile again = ReadBack(xml);
            // The cost type must also survive this program's own export and import.
            Assert.Equal(MPPResourceTypeEnum.COST, ResourceNamed(again, "Resource 3").Type.ResourceType);
        }

        [Fact]
        public void ARecurringTaskStaysRecurringThroughTheExport()
        {
            MPPFile xml = Open("task-links-project2013-mspdi.xml");
            // Only Task 2 is made recurring. Task 1 checks that the flag does not spread to other
            // tasks on export.
            TaskWithID(xml, 2).Recurring = new MPPBool(xml, true);
            MPPFile again = ReadBack(xml);
            Assert.True(TaskWithID(again, 2).Recurring.Bool);
            Assert.False(TaskWithID(again, 1).Recurring.Bool);
        }

        [Fact]
        public void AnInactiveAndGenericResourceIsReadAsOne()
        {
            // MS Project writes the flags as IsInactive and IsGeneric.
            MPPFile xml = ImportWithResourceValues("Resource 2", "IsInactive", "1", "IsGeneric", "1");
            Resource resource = ResourceNamed(xml, "Resource 2");
            Assert.True(resource.Inactive.Bool);
            Assert.True(resource.Generic.Bool);
            // Resource 1 was not edited, so it must still read as not generic.
            Assert.False(ResourceNamed(xml, "Resource 1").Generic.Bool);
        }

        [Fact]
        public void AResourcesPeakUnitsAreAPercentAsTheMaxUnits()
        {
            // The file holds 1.00 for 100 %, and the export writes the percent so again.
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(Data("assignment-assignments-project2013-mspdi.xml")));
            // The file stores 1.00 for this resource, and it reads as 100 percent.
            Assert.Equal(100m, ResourceNamed(xml, "Resource 1").Peak.Percent);

            MPPFile again = ReadBack(xml);
            Assert.Equal(100m, ResourceNamed(again, "Resource 1").Peak.Percent);
        }

        [Fact]
        public void ATasksBaselineIsRead()
        {
            // MS Project writes a task's baseline as a Baseline element of Number, Start, Finish and Duration.
            string text = File.ReadAllText(Data("assignment-assignments-project2013-mspdi.xml")).Replace("<Name>Task 1</Name>",
                "<Name>Task 1</Name><Baseline><Number>0</Number><Start>2015-12-28T08:00:00</Start><Finish>2016-01-08T17:00:00</Finish><Duration>PT80H0M0S</Duration></Baseline>");
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text))));
            Task task1 = TaskNamed(xml, "Task 1");
            Assert.Equal(new DateTime(2015, 12, 28, 8, 0, 0), task1.BaselineStart.Date);
            Assert.Equal(new DateTime(2016, 1, 8, 17, 0, 0), task1.BaselineFinish.Date);
        }

        [Fact]
        public void ACurrencySymbolAfterTheAmountIsRead()
        {
            // The trailing "<" limits the match to a position of exactly 0, which becomes 3.
            string text = File.ReadAllText(Data("assignment-assignments-project2013-mspdi.xml")).Replace("<CurrencySymbolPosition>0<", "<CurrencySymbolPosition>3<");
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text))));
            Assert.Equal(3, xml.CurrencySettings.SymbolPosition);
        }

        [Fact]
        public void NumbersKeepTheirDecimalPointWhereTheCultureWritesAComma()
        {
            // The file's numbers are written as 1.00 whatever the machine's culture.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma. A reader or writer that followed the current
                // culture would fail on 1.00 or write 0,5.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                MPPFile xml = NewFile();
                Assert.True(new XMLConvertor(xml).Import(Data("assignment-assignments-project2013-mspdi.xml")));
                Resource resource = ResourceNamed(xml, "Resource 1");
                Assert.Equal(100m, resource.MaxUnits.Percent);
                // 50 percent must be written as the fraction 0.5, in the same form the sample uses
                // for 1.00.
                resource.MaxUnits.Percent = 50m;

                MemoryStream saved = new MemoryStream();
                xml.SaveXMLToStream(saved);
                Assert.Contains("<MaxUnits>0.5</MaxUnits>", System.Text.Encoding.UTF8.GetString(saved.ToArray()));
                MPPFile again = NewFile();
                Assert.True(new XMLConvertor(again).Import(new MemoryStream(saved.ToArray())));
                Assert.Equal(50m, ResourceNamed(again, "Resource 1").MaxUnits.Percent);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ADashboardFileKeepsItsCurrencyAndColumnsThroughExport()
        {
            MPPFile mpp = Open("assignment-assignments-project2013-mpp14.mpp");
            mpp.IsDashboardFile = true;
            // The active view is bound again after the flag is set and before the export runs.
            mpp.ActiveViewData.SetRel(mpp);
            MPPFile xml = ReadBack(mpp);
            Assert.Equal("GBP", xml.CurrencySettings.CurrencyName);
            // The default view of the read-back file must use the Dashboard table.
            Assert.Equal("Dashboard", xml.Views[xml.DefaultViewName].TableName);
        }

        [Fact]
        public void ImportOnlyReadsTheFile()
        {
            // A file that another program holds open for reading only is opened for reading.
            string path = Path.Combine(Path.GetTempPath(), "mspdi-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Data("task-links-project2013-mspdi.xml"), path);
            try
            {
                // The file is held open for reading with FileShare.Read. An import that asked for
                // write access, or refused shared readers, would then fail with a sharing
                // violation.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Both forms are tried: a path passed to Import, and a path given to the
                    // constructor.
                    Assert.True(new XMLConvertor(NewFile()).Import(path));
                    Assert.True(new XMLConvertor(NewFile(), path).Import());
                }
            }
            finally
            {
                // The file is deleted only after the using block has closed the reading handle.
                File.Delete(path);
            }
        }

        [Fact]
        public void ExportToTheNamedFileReportsThatItWroteIt()
        {
            string path = Path.Combine(Path.GetTempPath(), "mspdi-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Assert.True(new XMLConvertor(Open("task-links-project2013-mspdi.xml"), path).Export());
                // The written file is imported again, which shows it is complete and readable.
                Assert.True(new XMLConvertor(NewFile()).Import(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ImportAndExportRefuseMissingInput()
        {
            XMLConvertor convertor = new XMLConvertor(NewFile());
            // The cast to Stream picks the stream overload, and a null stream throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => convertor.Import((Stream)null));
            // The parameterless Import needs a path from the constructor. This convertor has none,
            // so the call throws.
            Assert.Throws<ArgumentException>(() => convertor.Import());
            // An empty path is refused in the constructor with ArgumentNullException, not
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => new XMLConvertor(NewFile(), ""));
        }
    }
}
