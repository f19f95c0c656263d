using System;
using System.Collections;
using System.IO;
using System.Linq;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Reader
{
    /// <summary>
    /// Opens the sample project files of tests/data through MPPFile, as the viewers do, and checks
    /// them against what the paired MS Project XML files list.
    /// </summary>
    public class ReaderTests
    {
        private static string DataFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "data", name)))
                dir = Path.GetDirectoryName(dir);
            Assert.NotNull(dir);
            return Path.Combine(dir, "data", name);
        }

        /// <summary>The English language file, loaded as the viewers load theirs before opening a file.</summary>
        private static Lang English()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "001_VelvarioZENBETRO")))
                dir = Path.GetDirectoryName(dir);
            Lang lang = new Lang();
            lang.PathToLangFile = Path.Combine(dir, "001_VelvarioZENBETRO", "Languages", "English.xml");
            lang.LoadLangFile();
            return lang;
        }

        private static MPPFile Open(string name, string password = "")
        {
            MPPFile file = new MPPFile(DataFile(name), 0, English());
            file.PasswordProtection = password;
            file.Reprocess();
            return file;
        }

        private static Task FindTask(MPPFile file, string name, int id)
        {
            foreach (Task task in file.AllTasks)
            {
                if (!task.IsNull && task.Name == name && task.ID == id)
                    return task;
            }
            return null;
        }

        [Theory]
        [InlineData("task-links-project98-mpp8.mpp")]
        [InlineData("task-links-project2003-mpp9.mpp")]
        [InlineData("task-links-project2007-mpp12.mpp")]
        [InlineData("task-links-project2010-mpp14.mpp")]
        [InlineData("task-links-project2013-mpp14.mpp")]
        public void ReadsTasksDatesAndLinks(string name)
        {
            MPPFile file = Open(name);

            // task 1 "Task 1" 2014-10-17 08:00-17:00; task 2 "Task 2" 2014-10-20 08:00-17:00,
            // finish-to-start after task 1.
            Task task1 = FindTask(file, "Task 1", 1);
            Task task2 = FindTask(file, "Task 2", 2);
            Assert.NotNull(task1);
            Assert.NotNull(task2);
            Assert.Equal(new DateTime(2014, 10, 17, 8, 0, 0), task1.Start.Date);
            Assert.Equal(new DateTime(2014, 10, 17, 17, 0, 0), task1.Finish.Date);
            Assert.Equal(new DateTime(2014, 10, 20, 8, 0, 0), task2.Start.Date);
            Assert.Equal(new DateTime(2014, 10, 20, 17, 0, 0), task2.Finish.Date);

            Assert.NotNull(task2.Predecessors);
            MPPRelation link = task2.Predecessors.RelationForTask(task1);
            Assert.NotNull(link);
            Assert.Equal(RelationEnum.FS, link.Type);
            Assert.True(task1.Successors.Contains(task2));
            // Read last from the project's properties: the whole header was read.
            Assert.Equal("\u00A3", file.CurrencySettings.CurrencySymbol);
        }

        [Theory]
        [InlineData("assignment-assignments-project2003-mpp9.mpp")]
        [InlineData("assignment-assignments-project2007-mpp12.mpp")]
        [InlineData("assignment-assignments-project2010-mpp14.mpp")]
        [InlineData("assignment-assignments-project2013-mpp14.mpp")]
        public void ReadsResourcesAndAssignments(string name)
        {
            MPPFile file = Open(name);

            for (int i = 1; i <= 3; i++)
            {
                Task task = FindTask(file, "Task " + i, i);
                Assert.NotNull(task);
                Assert.Equal(new DateTime(2016, 1, 4, 8, 0, 0), task.Start.Date);
                Assert.Equal(new DateTime(2016, 1, 15, 17, 0, 0), task.Finish.Date);

                Resource resource = file.getResourceByUniqueID(i);
                Assert.NotNull(resource);
                Assert.Equal("Resource " + i, resource.Name);
                // Work, actual and remaining work in hours (raw values are thousandths of a
                // minute), as the XML lists them: 80 each, 0, 20 and 40 done.
                Assert.Equal(80.0, resource.Work.MppValueRaw / 60000);
                Assert.Equal(20.0 * (i - 1), resource.ActualWork.MppValueRaw / 60000);
                Assert.Equal(80.0 - 20.0 * (i - 1), resource.RemainingWork.MppValueRaw / 60000);

                // Each task has one assignment, to the resource of the same number.
                Assert.Single(task.ResourceAssignments);
                ResourceAssignment assignment = (ResourceAssignment)task.ResourceAssignments[0];
                Assert.Same(resource, assignment.Resource);
                Assert.Equal(new DateTime(2016, 1, 4, 8, 0, 0), assignment.Start.Date);
                Assert.Equal(new DateTime(2016, 1, 15, 17, 0, 0), assignment.Finish.Date);
            }
            Assert.Equal(3, file.AllResourceAssignments.Count);
        }

        [Theory]
        [InlineData("task-links-project2010-mpp14.mpp")]
        [InlineData("task-links-project2013-mpp14.mpp")]
        public void Mpp14ViewsKeepTheirScreenLayoutAndPanes(string name)
        {
            MPPFile file = Open(name);

            ViewData gantt = file.Views["Gantt Chart"];
            Assert.Equal(ScreenTypes.GANTT_CHART, gantt.ScreenType);
            Assert.Equal(ViewData.LayoutType.SingleView, gantt.Layout);
            Assert.Equal("Entry", gantt.TableName);
            Assert.Equal("All Tasks", gantt.FilterName);
            // The file's own filter, read from its record (rule blocks of 36 bytes in these files).
            gantt.SetRel(file);
            Assert.Equal(1, gantt.Filter.ID);
            Assert.Equal(ScreenTypes.TIMELINE, file.Views["Timeline"].ScreenType);

            ViewData combined = file.Views["Gantt with Timeline"];
            Assert.Equal(ScreenTypes.COMBINATION_VIEW, combined.ScreenType);
            Assert.Equal(ViewData.LayoutType.CombinationView, combined.Layout);
            Assert.Equal("Gantt Chart", combined.ViewTop);
            Assert.Equal("Timeline", combined.ViewBottom);
            // Bound as the viewers bind a view: the combination takes its top view's items.
            combined.SetRel(file);
            Assert.False(combined.Deleted);
            Assert.Equal(ClassType.TASK, combined.ItemsType);
        }

        [Theory]
        [InlineData("task-links-project2003-mpp9.mpp")]
        [InlineData("task-links-project2007-mpp12.mpp")]
        [InlineData("task-links-project2013-mpp14.mpp")]
        public void DefaultVisibleItemsListEveryShownTaskFromTheFirst(string name)
        {
            // The viewers open the default view with the tasks of this list.
            MPPFile file = Open(name);
            Assert.Equal(Enumerable.Range(1, 16).ToArray(), file.DefaultVisibleItems.Cast<int>().ToArray());
        }

        [Theory]
        [InlineData("sample98.mpp")]
        [InlineData("sample.mpp")]
        public void ReadsLargerSamples(string name)
        {
            MPPFile file = Open(name);
            Assert.NotEmpty(file.AllTasks);
            Assert.NotNull(file.GetProjectCalendar());
            foreach (Task task in file.AllTasks)
                Assert.Same(task, file.getTaskByUniqueID(task.UniqueID));
        }

        [Theory]
        [InlineData("sample.mpp", 5)]
        [InlineData("task-links-project2013-mpp14.mpp", 1)]
        public void TasksWithSubtasksAreSummaryTasks(string name, int summaries)
        {
            // The files hold no summary flag: a task with subtasks is one, the project summary
            // task too (as the 2013 XML file marks it).
            MPPFile file = Open(name);
            foreach (Task task in file.AllTasks)
                Assert.Equal(task.ChildTasks.Cast<Task>().Any(t => !t.IsNull), task.Summary.Bool);
            Assert.True(file.getTaskByUniqueID(0).Summary.Bool);
            Assert.Equal(summaries, file.AllTasks.Cast<Task>().Count(t => t.Summary.Bool));
        }

        [Fact]
        public void ANightShiftWorksFromItsStartToMidnight()
        {
            // sample98.mpp: "Second Resource" works task 2 at 75 % from Tuesday 2003-01-07 23:00
            // on the Night Shift calendar (23:00-24:00, 00:00-03:00 and 04:00-08:00).
            MPPFile file = Open("sample98.mpp");
            ResourceAssignment night = file.AllResourceAssignments.Cast<ResourceAssignment>().Single(a => a.Resource != null && a.Resource.Name == "Second Resource");
            DateTime tuesday = new DateTime(2003, 1, 7);
            Assert.Equal(0.75, night.TPDList.GetDurationForInterval(tuesday, tuesday.AddDays(1)).Duration, 6);
            Assert.Equal(6, night.TPDList.GetDurationForInterval(tuesday.AddDays(1), tuesday.AddDays(2)).Duration, 6);
        }

        [Theory]
        [InlineData("password-protected-mpp9.mpp", "password", "Task from a password protected file")]
        [InlineData("readpassword9.mpp", "password1", null)]
        public void ProtectedFileOpensOnlyWithItsPassword(string name, string password, string firstTask)
        {
            MPPPasswordException none = Assert.Throws<MPPPasswordException>(() => Open(name));
            Assert.Equal(MPXException.INVALID_PASSWORD_PROTECTED, none.Message);

            MPPPasswordException wrong = Assert.Throws<MPPPasswordException>(() => Open(name, "wrong"));
            Assert.Equal(MPPPasswordException.INCORRECT_PASSWORD, wrong.Message);

            MPPFile file = Open(name, password);
            Assert.NotEmpty(file.AllTasks);
            if (firstTask != null)
                Assert.NotNull(FindTask(file, firstTask, 1));
            // The view definitions are encrypted too: the Gantt chart shows its Entry table.
            ViewData gantt = file.Views["Gantt Chart"];
            gantt.SetRel(file);
            Assert.Equal(new[] { 23, 205, 14, 29, 35, 36, 47, 49 }, gantt.Table.Columns.Cast<Column>().Select(c => c.FieldType));
        }

        [Fact]
        public void ASubProjectsTasksAndResourcesComeInUnderItsTask()
        {
            MPPFile file = Open("task-links-project2007-mpp12.mpp");
            Task host = FindTask(file, "Task 1", 1);
            int tasks = file.AllTasks.Count;

            SubprojectInfo info = new SubprojectInfo();
            info.TaskUniqueId = host.UniqueID;
            file.LoadSubproject(host.UniqueID, host.UniqueID, DataFile("assignment-assignments-project2007-mpp12.mpp"), info, file.Lang);

            // The three tasks of the sub-project follow the host task, one level below it, with
            // unique IDs of their own; its three resources join the project's.
            Assert.Equal(tasks + 3, file.AllTasks.Count);
            for (int i = 1; i <= 3; i++)
            {
                Task task = (Task)file.AllTasks[file.AllTasks.IndexOf(host) + i];
                Assert.Equal("Task " + i, task.Name);
                Assert.Equal(host.OutlineLevel + 1, task.OutlineLevel);
                Assert.Same(task, file.getTaskByUniqueID(task.UniqueID));
                Assert.Equal(new DateTime(2016, 1, 15, 17, 0, 0), task.Finish.Date);
            }
            Assert.True(host.Summary.Bool);
            Assert.Equal(3, file.AllResources.Cast<Resource>().Count(r => r.Name.StartsWith("Resource ")));
        }

        [Fact]
        public void AResourcePoolIsReadAndWidensTheProjectDates()
        {
            // The pool link as the readers record it for a file that shares a pool's resources.
            MPPFile file = Open("task-links-project2007-mpp12.mpp");
            string pool = DataFile("assignment-assignments-project2013-mpp14.mpp");
            file.HasResourcePool = true;
            file.ResourcePool = new ResourcePoolInfo(pool, pool, pool, pool, true, 1);
            file.LoadResourcePool(file.ResourcePool.ResourcePoolLocalPath);

            Assert.True(file.ResourcePool.RPFile.IsResourcePool);
            Assert.Equal(new[] { "Resource 1", "Resource 2", "Resource 3" }, file.ResourcePool.RPFile.AllResources.Cast<Resource>().Select(r => r.Name).ToArray());
            // The project ran in 2014; the pool's work runs to 2016-01-15.
            Assert.Equal(new DateTime(2016, 1, 15, 17, 0, 0), file.ProjectHeader.FinishDate);
        }

        [Fact]
        public void LinkingMovesTheSuccessorAfterThePredecessor()
        {
            MPPFile file = Open("assignment-assignments-project2007-mpp12.mpp");
            Task task1 = FindTask(file, "Task 1", 1);
            Task task2 = FindTask(file, "Task 2", 2);
            Task task3 = FindTask(file, "Task 3", 3);

            // As the web viewer's link page does it. Linking alone moves the successor (the
            // page's list form does no more); reading a file does not (see the XML tests).
            // Task 1 ends on Friday 2016-01-15 at 17:00: task 2 starts at the next working time.
            DateTime monday = new DateTime(2016, 1, 18, 8, 0, 0);
            file.LinkTasks(task1, task2);
            Assert.Equal(monday, task2.Start.Date);
            file.MoveTaskToNewStart(task2, file.ProjectHeader.StartDate);
            file.RecalculateStartAndFinishDates(task2);

            Assert.Equal(monday, task2.Start.Date);
            Assert.Equal(new DateTime(2016, 1, 29, 17, 0, 0), task2.Finish.Date);
            Assert.NotNull(task2.Predecessors.RelationForTask(task1));
            // Unlink (the editing command's list, in any order) moves the successor back to the
            // project's start, and no task of a pair without a link
            file.UnlinkTasks(new ArrayList { task2, task3 });
            Assert.Equal(monday, task2.Start.Date);
            file.UnlinkTasks(new ArrayList { task2, task1 });
            Assert.Null(task2.Predecessors.RelationForTask(task1));
            Assert.Equal(file.ProjectHeader.StartDate, task2.Start.Date);
        }
    }
}
