using System;
using System.Collections.Generic;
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
        // A file opened the way the viewers open one: constructed with its path, then read.
        private static MPPFile Open(string name)
        {
            MPPFile file = new MPPFile(Data(name), 0, English());
            file.Reprocess();
            return file;
        }

        private static Task TaskWithID(MPPFile file, int id)
        {
            return file.AllTasks.Cast<Task>().Single(t => !t.IsNull && t.ID == id);
        }

        private static List<int> PredecessorIDs(Task task)
        {
            List<int> ids = new List<int>();
            if (task.Predecessors != null)
                foreach (MPPRelation r in task.Predecessors)
                    ids.Add(r.RelTask.ID);
            return ids;
        }

        private static void AssertSameTasks(MPPFile mpp, MPPFile xml)
        {
            var expected = mpp.AllTasks.Cast<Task>().Where(t => !t.IsNull && t.ID > 0).ToList();
            Assert.NotEmpty(expected);
            foreach (Task t in expected)
            {
                Task x = TaskWithID(xml, t.ID);
                Assert.Equal(t.Name, x.Name);
                Assert.Equal(t.Start.Date, x.Start.Date);
                Assert.Equal(t.Finish.Date, x.Finish.Date);
                Assert.Equal(PredecessorIDs(t), PredecessorIDs(x));
                Assert.Equal(AssignedNames(t), AssignedNames(x));
            }
        }

        [Fact]
        public void OpeningTheXmlFileFindsTheTasksDatesAndLinksOfTheMppFile()
        {
            MPPFile xml = Open("task-links-project2013-mspdi.xml");
            Task task2 = TaskWithID(xml, 2);
            Assert.Equal("Task 2", task2.Name);
            Assert.Equal(new DateTime(2014, 10, 20, 8, 0, 0), task2.Start.Date);
            Assert.Equal(new[] { 1 }, PredecessorIDs(task2));
            AssertSameTasks(Open("task-links-project2013-mpp14.mpp"), xml);
        }

        [Fact]
        public void ImportFindsTheResourcesAndAssignmentsOfTheMppFile()
        {
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(Data("assignment-assignments-project2013-mspdi.xml")));
            Assert.Equal(new[] { "Resource 1", "Resource 2", "Resource 3" },
                xml.AllResources.Cast<Resource>().Where(r => !r.IsNull && r.ID > 0).Select(r => r.Name).OrderBy(n => n));
            AssertSameTasks(Open("assignment-assignments-project2013-mpp14.mpp"), xml);
        }

        [Fact]
        public void SavedXmlReadsBackToTheSameProject()
        {
            MPPFile mpp = Open("assignment-assignments-project2003-mpp9.mpp");
            MemoryStream stream = new MemoryStream();
            mpp.SaveXMLToStream(stream);
            MPPFile xml = NewFile();
            Assert.True(new XMLConvertor(xml).Import(new MemoryStream(stream.ToArray())));
            AssertSameTasks(mpp, xml);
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
