using System;
using System.Globalization;
using System.IO;
using Velvario.ZENBETRO.Mpp;
using Xunit;

// The test classes run one after another: under Mono the test host has crashed (in the runtime's
// class loading, mono_conc_hashtable_insert) when classes that read the sample files through the
// whole reader ran in parallel with the others.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velvario.Tests.Model
{
    /// <summary>
    /// The project model's rules: field IDs as the files use them and the text a cell shows for
    /// them, links with their types and lags, and durations and work converted between units.
    /// </summary>
    public class ModelTests
    {
        private static string DataFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "data", name)))
                dir = Path.GetDirectoryName(dir);
            Assert.NotNull(dir);
            return Path.Combine(dir, "data", name);
        }

        // Unit labels for every label style, so that the texts do not depend on the file's
        // edit options.
        private static Lang Labels()
        {
            Lang lang = new Lang();
            // As a language file sets them (English).
            lang.ApplicationCulture = lang.FileCulture = new CultureInfo("en-US");
            lang.HPVDictionary["kDate_NotAvailable"] = "NA";
            foreach (string style in new[] { "0", "1", "2" })
            {
                foreach (string[] unit in new[] { new[] { "Min", "min" }, new[] { "Hr", "hr" }, new[] { "Day", "day" },
                                                  new[] { "Wk", "wk" }, new[] { "Mon", "mon" }, new[] { "Yr", "yr" } })
                {
                    lang.HPVDictionary["kDate_" + style + "_" + unit[0]] = unit[1];
                    lang.HPVDictionary["kDate_" + style + "_" + unit[0] + "s"] = unit[1] + "s";
                    lang.HPVDictionary["kDate_" + style + "_E" + unit[0]] = "e" + unit[1];
                    lang.HPVDictionary["kDate_" + style + "_E" + unit[0] + "s"] = "e" + unit[1] + "s";
                }
            }
            return lang;
        }

        private static MPPFile Open(string name)
        {
            Lang lang = Labels();
            MPPFile file = new MPPFile(DataFile(name), 0, lang);
            file.OptionsViewDate = new OptionsViewDate(lang);
            file.Reprocess();
            return file;
        }

        private static Task TaskByID(MPPFile file, int id)
        {
            foreach (Task task in file.AllTasks)
                if (!task.IsNull && task.ID == id)
                    return task;
            return null;
        }

        [Theory]
        [InlineData("task-links-project98-mpp8.mpp")]
        [InlineData("task-links-project2003-mpp9.mpp")]
        [InlineData("task-links-project2007-mpp12.mpp")]
        [InlineData("task-links-project2013-mpp14.mpp")]
        public void EntryTableColumnsAreFieldIDsThatShowTheTaskValues(string name)
        {
            MPPFile file = Open(name);
            Table entry = null;
            foreach (Table table in file.Tables)
                if (table.Name == "Entry")
                    entry = table;
            Assert.NotNull(entry);

            // The file names its columns by MS Project's field IDs; 2010 and later add Task Mode.
            var expected = new System.Collections.Generic.List<int>
            {
                TaskFieldConstants.ID, TaskFieldConstants.Indicators, TaskFieldConstants.Name, TaskFieldConstants.Duration,
                TaskFieldConstants.Start, TaskFieldConstants.Finish, TaskFieldConstants.Predecessors, TaskFieldConstants.ResourceNames
            };
            if (name.EndsWith("mpp14.mpp"))
                expected.Insert(2, TaskFieldConstants.TaskMode);
            Assert.Equal(expected.Count, entry.Columns.Count);
            for (int i = 0; i < expected.Count; i++)
                Assert.Equal(expected[i], ((Column)entry.Columns[i]).FieldType);

            Task task = TaskByID(file, 4);
            Assert.Equal("4", task.GetTaskFieldText(TaskFieldConstants.ID, 0, file.Lang));
            Assert.Equal("Task 2", task.GetTaskFieldText(TaskFieldConstants.Name, 0, file.Lang));
            Assert.Equal(task.Start.ToString(0), task.GetTaskFieldText(TaskFieldConstants.Start, 0, file.Lang));
            Assert.Matches(@"^3FS\+1(\.0+)? ?day$", task.GetTaskFieldText(TaskFieldConstants.Predecessors, 0, file.Lang));
        }

        [Theory]
        // successor ID, predecessor ID, type, lag and its unit, as the paired XML file lists them
        [InlineData(2, 1, RelationEnum.FINISH_START, 0, TimeUnitsEnum.DAYS)]
        [InlineData(4, 3, RelationEnum.FINISH_START, 1, TimeUnitsEnum.DAYS)]
        [InlineData(8, 7, RelationEnum.FINISH_START, 1, TimeUnitsEnum.WEEKS)]
        [InlineData(12, 11, RelationEnum.START_FINISH, 2, TimeUnitsEnum.DAYS)]
        [InlineData(14, 13, RelationEnum.START_START, 2, TimeUnitsEnum.DAYS)]
        [InlineData(16, 15, RelationEnum.FINISH_FINISH, 2, TimeUnitsEnum.DAYS)]
        public void LinksKeepTheirTypeAndLag(int successor, int predecessor, RelationEnum type, int lag, TimeUnitsEnum unit)
        {
            MPPFile file = Open("task-links-project2003-mpp9.mpp");
            Task task = TaskByID(file, successor);
            MPPRelation link = task.Predecessors.RelationForTask(TaskByID(file, predecessor));
            Assert.Equal(type, link.Type);
            Assert.Equal((decimal)lag, link.Duration.Duration);
            if (lag != 0)
                Assert.Equal(unit, link.Duration.Type);

            // A finish-to-start link without lag is shown by the ID alone; any other shows its
            // type and its signed lag. The full form always has both.
            string text = link.ToString(RelationTypeEnum.ID, file.Lang);
            if (lag == 0 && type == RelationEnum.FINISH_START)
                Assert.Equal(predecessor.ToString(), text);
            else
                Assert.Equal(predecessor + link.TypeString + "+" + link.Duration.ToString(file.Lang), text);
            Assert.StartsWith(predecessor + link.TypeString + "+", link.ToString(RelationTypeEnum.DEFAULT, file.Lang));
            Assert.Equal(new[] { "FF", "FS", "SF", "SS" }[(int)type], link.TypeString);
        }

        [Fact]
        public void ResourceAndAssignmentFieldsShowByFieldID()
        {
            MPPFile file = Open("assignment-assignments-project2003-mpp9.mpp");
            Resource resource = file.getResourceByUniqueID(2);
            Assert.Equal("Resource 2", resource.GetResourceFieldText(HPV7Lib.FIELD_RESOURCE_NAME, 0, file.Lang));
            // pjResourceName is 0x0C400001: the file's low word is 1.
            Assert.Equal("Resource 2", resource.GetResourceFieldText(1, 0, file.Lang));
            Assert.Equal(resource.Initials, resource.GetResourceFieldText(HPV7Lib.FIELD_RESOURCE_INITIALS, 0, file.Lang));

            // An assignment row names its task under a resource and its resource under a task.
            ResourceAssignment assignment = (ResourceAssignment)resource.ResourceAssignments[0];
            Assert.Equal("Task 2", assignment.GetAssignmetFieldText(HPV7Lib.FIELD_RESOURCE_NAME, assignment, ClassType.RESOURCE, 0, file.Lang));
            Assert.Equal("Resource 2", assignment.GetAssignmetFieldText(TaskFieldConstants.Name, assignment, ClassType.TASK, 0, file.Lang));
            Assert.Equal(assignment.Work.ToString(file.Lang),
                assignment.GetAssignmetFieldText(TaskFieldConstants.Work, assignment, ClassType.TASK, 0, file.Lang));
            Assert.Equal("", assignment.GetAssignmetFieldText(TaskFieldConstants.Text1, assignment, ClassType.TASK, 0, file.Lang));
        }

        [Fact]
        public void DurationsAndWorkConvertWithTheProjectsWorkingTime()
        {
            MPPFile file = Open("task-links-project2003-mpp9.mpp");
            file.DefaultSettings.DefaultHoursInDay = 8;
            file.DefaultSettings.DefaultHoursInWeek = 40;

            // Stored durations are tenths of a minute with the file's unit code.
            Assert.Equal(1m, new MPPDuration(file, 4800, 7).Duration);          // days
            Assert.Equal(1m, new MPPDuration(file, 24000, 9).Duration);         // weeks
            Assert.Equal(3m, new MPPDuration(file, 1800, 5).Duration);          // hours
            Assert.Equal(1m, new MPPDuration(file, 14400, 8).Duration);         // elapsed days: 24 hours
            Assert.Equal(TimeUnitsEnum.ELAPSED_DAYS, new MPPDuration(file, 14400, 8).Type);
            Assert.Equal(9600.0, new MPPDuration(file, 2m, TimeUnitsEnum.DAYS).MppValue);

            // A shorter working day makes the same stored time more days.
            file.DefaultSettings.DefaultHoursInDay = 6;
            Assert.Equal(2m, new MPPDuration(file, 7200, 7).Duration);

            // Work is stored in thousandths of a minute and shown in the schedule's work units.
            file.DefaultSettings.DefaultHoursInDay = 8;
            file.Options.Schedule.WorkTypeUnits = TimeUnitsEnum.HOURS;
            Assert.Equal(8m, new MPPWork(file, 480000.0).Work);
            file.Options.Schedule.WorkTypeUnits = TimeUnitsEnum.DAYS;
            Assert.Equal(1m, new MPPWork(file, 480000.0).Work);
            // The XML variance form: minutes, then "000.00".
            Assert.Equal("960000.00", new MPPDuration(file, 2m, TimeUnitsEnum.DAYS).ToString("VAR"));

            // Calendar arithmetic: a working week is 40 hours, five days; elapsed units are clock time.
            Assert.Equal(40.0, new MPXDuration(1, MPXDuration.WEEKS).getDuration(MPXDuration.HOURS));
            Assert.Equal(5.0, new MPXDuration(1, MPXDuration.WEEKS).convertUnits(MPXDuration.DAYS).Duration);
            Assert.Equal(48.0, new MPXDuration(2, MPXDuration.ELAPSED_DAYS).getDuration(MPXDuration.ELAPSED_HOURS));
        }
    }
}
