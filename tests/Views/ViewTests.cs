using System;
using System.Collections;
using System.IO;
using System.Linq;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.util;
using Xunit;

namespace Velvario.Tests.Views
{
    // Filters, groups, sorts and auto-filters applied to the tasks of a sample project the way a
    // view applies them. task-links-project2003-mpp9.mpp holds 16 tasks: odd IDs are "Task 1"
    // (start 2014-10-17), even IDs "Task 2" starting 10-20 (2, 12), 10-21 (4, 14, 16), 10-22 (6),
    // 10-27 (8) and 11-03 (10).
    public class ViewTests
    {
        /// <summary>
        /// Task field numbers from TaskFieldConstants. Filters, groups, sorts and auto-filters all
        /// take these same numbers.
        /// </summary>
        const int NameField = TaskFieldConstants.Name, IDField = TaskFieldConstants.ID, StartField = TaskFieldConstants.Start;

        static MPPFile Open(Lang lang, string name = "task-links-project2003-mpp9.mpp")
        {
            string path = Path.Combine(LanguageFileTests.RepoRoot, "tests", "data", name);
            MPPFile file = new MPPFile(path, 0, lang);
            // The date options are set before Reprocess for every file opened here.
            file.OptionsViewDate = new OptionsViewDate(lang);
            file.Reprocess();
            return file;
        }

        static ArrayList Tasks(MPPFile file)
        {
            ArrayList tasks = new ArrayList();
            foreach (Task task in file.AllTasks)
                if (task.UniqueID != 0 && !task.IsNull) tasks.Add(task);
            return tasks;
        }

        static int[] IDs(IEnumerable items)
        {
            return items.Cast<Task>().Select(t => t.ID).ToArray();
        }

        /// <summary>
        /// One row: the field equals the string. It defaults to the task Name field.
        /// </summary>
        internal static Filter NameEquals(string name, ClassType type = ClassType.TASK, int field = NameField)
        {
            Filter filter = new Filter();
            filter.Name = "Named " + name;
            filter.Type = type;
            Filter.Row row = new Filter.Row();
            row.FieldID = field;
            row.Test = Filter.TestTypes.EQUALS;
            FilterValue value = new FilterValue();
            value.ValueType = FilterValue.ValueTypes.VALUE;
            value.DataType = FilterValue.DataTypes.STRING;
            value.Value = name;
            row.Values.Add(value);
            filter.Rows.Add(row);
            return filter;
        }

        // A task group of one row: the field, ascending, in the given intervals.
        internal static Group GroupBy(string name, int field, Group.GroupOn on)
        {
            Group group = new Group();
            group.Type = ClassType.TASK;
            group.Name = name;
            Group.GroupBy by = new Group.GroupBy();
            by.FieldName = field;
            by.FieldType = (int)ClassType.TASK;
            by.Order = true;
            by.Interval = new Group.GroupInterval();
            by.Interval.GroupOn = on;
            group.Rows.Add(by);
            return group;
        }

        static ViewData GanttView(MPPFile file)
        {
            ViewData view = new ViewData();
            view.Name = "Views test";
            view.ItemsType = ClassType.TASK;
            view.ScreenType = ScreenTypes.GANTT_CHART;
            view.SetRel(file);
            return view;
        }

        [Fact]
        public void ViewFillFiltersSortsAndGroupsTheTasks()
        {
            Lang lang = LanguageFileTests.LoadEnglish();
            MPPFile file = Open(lang);
            ViewData view = GanttView(file);

            view.Filter = NameEquals("Task 2");
            view.Group = GroupBy("By name", NameField, Group.GroupOn.GroupOnEachValue);
            view.Sort_Criteria_1 = StartField;
            view.Sort_Criteria_1_Ascending = false;
            // Otherwise the sort keeps subtasks under their summaries, as
            // SortKeepsSubtasksUnderTheirSummaryOnlyWhenAsked shows.
            view.Sort.KeepOutlineStructure = false;

            // By the start days in the class comment, 10 is latest, then 8 and 6. The three tasks
            // 4, 14 and 16 share a day, as do 2 and 12, and each of those runs keeps ascending ID.
            view.Fill(file, view.Name);

            // Latest start first; tasks starting together keep their ID order.
            Assert.Equal(new[] { 10, 8, 6, 4, 14, 16, 2, 12 }, IDs(view.m_allTasksViewsFilter));
            ArrayList grouped = view.m_allTasksViewsSortFilter;
            // Nine rows: one header for the single value "Task 2", then its eight tasks.
            Assert.Equal(9, grouped.Count);
            Task header = (Task)grouped[0];
            Assert.True(header.IsCreatedByAGroupStyle);
            Assert.Equal("Name: Task 2", header.Name);
            // The header is followed by the filtered tasks in the same order.
            Assert.Equal(IDs(view.m_allTasksViewsFilter), IDs(grouped.GetRange(1, 8)));
        }

        [Fact]
        public void AGroupOnDateIntervalsKeepsTheViewsTasks()
        {
            MPPFile file = Open(LanguageFileTests.LoadEnglish());
            ViewData view = GanttView(file);
            view.Filter = NameEquals("Task 2");
            view.Group = GroupBy("By start day", StartField, Group.GroupOn.GroupOnDateDay);

            view.Fill(file, view.Name);

            // No grouping is drawn for date intervals, but the filter's tasks stay in the view.
            Assert.Equal(8, view.m_allTasksViewsFilter.Count);
            // Same IDs in the same order, so no header row is inserted.
            Assert.Equal(IDs(view.m_allTasksViewsFilter), IDs(view.m_allTasksViewsSortFilter));
        }

        [Theory]
        [InlineData("task-links-project98-mpp8.mpp")]
        [InlineData("sample.mpp")]
        [InlineData("task-links-project2010-mpp14.mpp")]
        public void EveryViewOfAFileGetsAFilterAndAGroupOfItsItemsAndFills(string name)
        {
            // Project 98 files have no groups and their filters are not read; the 2010 files
            // hold only the task filter their views use. A view whose filter or group the file
            // lacks takes the standard one, which selects and groups nothing.
            MPPFile file = Open(LanguageFileTests.LoadEnglish(), name);
            foreach (ViewData view in file.Views.Values)
            {
                view.SetRel(file);
                // Each view's filter and group take its items type, even when the file lacks them.
                Assert.Equal(view.ItemsType, view.Filter.Type);
                Assert.Equal(view.ItemsType, view.Group.Type);
                view.Fill(file, view.Name);
                if (view.ItemsType == ClassType.TASK)
                    Assert.Equal(view.AllTasks.Count, view.m_allTasksViewsSortFilter.Count);
                else
                    Assert.Equal(view.AllItemsSorted.Count, view.AllResources.Count);
            }
        }

        [Fact]
        public void SortKeepsSubtasksUnderTheirSummaryOnlyWhenAsked()
        {
            // The first four tasks have IDs 1 to 4. Tasks 2 and 4 are made children of 1 and 3.
            ArrayList tasks = Tasks(Open(LanguageFileTests.LoadEnglish())).GetRange(0, 4);
            ((Task)tasks[1]).ParentTask = (Task)tasks[0];
            ((Task)tasks[3]).ParentTask = (Task)tasks[2];
            Sort sort = new Sort();
            sort.Sort_Criteria_1 = IDField;
            sort.Sort_Criteria_1_Ascending = false;

            // Descending ID with the outline kept: summary 3 comes before 1, and each is followed
            // by its child, which gives 3, 4, 1, 2.
            Assert.Equal(new[] { 3, 4, 1, 2 }, IDs(sort.SortList(tasks)));
            sort.KeepOutlineStructure = false;
            Assert.Equal(new[] { 4, 3, 2, 1 }, IDs(sort.SortList(tasks)));
            sort.Sort_Criteria_1 = 65535;
            Assert.Equal(new[] { 1, 2, 3, 4 }, IDs(sort.SortList(tasks)));
        }

        [Fact]
        public void SortFunctionsSortsTheViewByItsCriteria()
        {
            MPPFile file = Open(LanguageFileTests.LoadEnglish());
            ViewData view = new ViewData();
            view.ItemsType = ClassType.TASK;
            view.AllTasks = Tasks(file);
            view.Sort_Criteria_1 = StartField;
            view.Sort_Criteria_1_Ascending = false;
            view.Sort_Criteria_2 = IDField;
            view.Sort_Criteria_2_Ascending = false;

            // Start descending, with ties broken by ID descending. After 10, 8 and 6 come 16, 14
            // and 4, which share a start.
            new SortFunctions(ClassType.TASK, file).Sort(view);

            Assert.Equal(new[] { 10, 8, 6, 16, 14, 4 }, IDs(view.AllItemsSorted.GetRange(0, 6)));
            // Sort stores its result in AllTasks as well, as the same ArrayList.
            Assert.Same(view.AllItemsSorted, view.AllTasks);
        }

        [Fact]
        public void AutoFilterListsTheValuesAndKeepsTheChosenOne()
        {
            MPPFile file = Open(LanguageFileTests.LoadEnglish());
            ArrayList tasks = Tasks(file);
            AutoFilter autoFilter = new AutoFilter(file);
            ColumnAutoFilter column = new ColumnAutoFilter(file, AutoFilterListItemGenericTag.GenericInformationTypes.All, NameField, ClassType.TASK, ScreenTypes.GANTT_CHART);
            autoFilter.AddColumn(NameField, column);
            // A column with no chosen item is inactive and lets every task through.
            Assert.False(autoFilter.isActive(NameField));
            Assert.Equal(tasks.Count, autoFilter.AutoFilterList(tasks, "Views test").Count);

            object[] entries = autoFilter.GetObjectList(file, tasks, NameField);
            // One entry for each distinct name.
            Assert.Equal(new[] { "Task 1", "Task 2" }, entries.Select(e => e.ToString()).ToArray());

            column.SelectedItem = (AutoFilterListItem)entries[0];
            Assert.True(autoFilter.isActive(NameField));
            // Choosing "Task 1" keeps only the odd IDs.
            Assert.Equal(new[] { 1, 3, 5, 7, 9, 11, 13, 15 }, IDs(autoFilter.AutoFilterList(tasks, "Views test")));

            autoFilter.Reset();
            Assert.False(autoFilter.isActive(NameField));
        }

        [Fact]
        public void PreviousMonthAutoFilterEndsBeforeThisMonth()
        {
            MPPFile file = Open(LanguageFileTests.LoadEnglish());
            ArrayList tasks = Tasks(file).GetRange(0, 2);
            // Dates are taken from the current month so the test holds on any day. Task 1 starts
            // at midnight on the 1st and task 2 at 17:00 on the previous month's last day.
            DateTime first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            ((Task)tasks[0]).Start = new MPPDate(file, first);
            ((Task)tasks[1]).Start = new MPPDate(file, first.AddDays(-1).AddHours(17));
            AutoFilter autoFilter = new AutoFilter(file);
            AutoFilterListItem previousMonth = AutoFilterListItemValueTag.AutoFilterListSpecific(file, 11, StartField, ClassType.TASK);
            autoFilter.AddColumn(StartField, new ColumnAutoFilter(file, previousMonth, StartField, ClassType.TASK, ScreenTypes.GANTT_CHART));

            // The first day of this month is not in the previous month; its last day is.
            Assert.Equal(new[] { 2 }, IDs(autoFilter.AutoFilterList(tasks, "Views test")));
        }

        [Fact]
        public void ColumnTitlesAndRelationshipsUseTheLanguageFile()
        {
            Lang lang = LanguageFileTests.LoadEnglish();
            foreach (string key in ColumnTitles.TASK_COLUMNS_KEYS.Concat(ColumnTitles.RESOURCE_COLUMNS_KEYS))
                if (key != null) Assert.True(lang.HPVDictionary.ContainsKey(key), key);

            ColumnTitles titles = new ColumnTitles(lang);
            Assert.Equal("Start", titles.TASK_COLUMNS[StartField]);
            // The title look-up ignores case, so "start" finds Start; an unknown title gives -1.
            Assert.Equal(StartField, titles.GetFieldIDByTitle(ClassType.TASK, "start"));
            Assert.Equal(-1, titles.GetFieldIDByTitle(ClassType.TASK, "no such field"));

            // Start may be compared with the other date fields, not with costs.
            ColumnRelationship.Instance.SetLang(lang);
            ColumnRelationshipValue start = ColumnRelationship.Instance.getRelationshipValue(StartField, ClassType.TASK);
            string[] related = start.RelationList.Values.Cast<object>().Select(v => v.ToString()).ToArray();
            Assert.Contains("[Finish]", related);
            Assert.Contains("[Deadline]", related);
            Assert.DoesNotContain("[Cost]", related);
        }
    }
}
