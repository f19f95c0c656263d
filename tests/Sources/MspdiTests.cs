using System;
using System.IO;
using System.Linq;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using static Velvario.Tests.Sources.SourcesData;

namespace Velvario.Tests.Sources
{
    // MS Project XML (MSPDI): the sample XML files are the .mpp samples saved as XML, so reading
    // them must find what the .mpp readers find.
    public class MspdiTests
    {
        private static void AssertSameTasks(MPPFile mpp, MPPFile xml)
        {
            var expected = mpp.AllTasks.Cast<Task>().Where(t => !t.IsNull && t.ID > 0).ToList();
            Assert.NotEmpty(expected);
            foreach (Task t in expected)
            {
                Task x = TaskNamed(xml, t.Name);
                Assert.Equal(t.Start.Date, x.Start.Date);
                Assert.Equal(t.Finish.Date, x.Finish.Date);
                Assert.Equal(PredecessorNames(t), PredecessorNames(x));
                Assert.Equal(AssignedNames(t), AssignedNames(x));
            }
        }

        [Fact]
        public void OpeningTheXmlFileFindsTheTasksDatesAndLinksOfTheMppFile()
        {
            MPPFile xml = new MPPFile(Data("task-links-project2013-mspdi.xml"), 0, new Lang());
            Task task2 = TaskNamed(xml, "Task 2");
            Assert.Equal(new DateTime(2014, 10, 20, 8, 0, 0), task2.Start.Date);
            Assert.Equal(new[] { "Task 1" }, PredecessorNames(task2));
            AssertSameTasks(new MPPFile(Data("task-links-project2013-mpp14.mpp"), 0, new Lang()), xml);
        }

        [Fact]
        public void ImportFindsTheResourcesAndAssignmentsOfTheMppFile()
        {
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(Data("assignment-assignments-project2013-mspdi.xml")));
            Assert.Equal(new[] { "Resource 1", "Resource 2", "Resource 3" },
                xml.AllResources.Cast<Resource>().Where(r => !r.IsNull && r.ID > 0).Select(r => r.Name).OrderBy(n => n));
            AssertSameTasks(new MPPFile(Data("assignment-assignments-project2013-mpp14.mpp"), 0, new Lang()), xml);
        }

        [Fact]
        public void ExportedXmlReadsBackToTheSameProject()
        {
            MPPFile first = NewFile();
            new XMLConvertor(first).Import(Data("assignment-assignments-project2013-mspdi.xml"));
            MemoryStream stream = new MemoryStream();
            new XMLConvertor(first).ExportToStream(stream);
            MPPFile second = NewFile();
            Assert.True(new XMLConvertor(second).Import(new MemoryStream(stream.ToArray())));
            AssertSameTasks(first, second);
        }

        [Fact]
        public void ImportAndExportRefuseMissingInput()
        {
            XMLConvertor convertor = new XMLConvertor(NewFile());
            Assert.Throws<ArgumentException>(() => convertor.Import((Stream)null));
            Assert.Throws<ArgumentException>(() => convertor.Import());
            Assert.Throws<ArgumentNullException>(() => new XMLConvertor(NewFile(), ""));
        }
    }
}
