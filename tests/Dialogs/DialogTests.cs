/*
 * Drives the desktop main window through the DialogDriver helpers, one dialog per test. A test
 * opens a sample with Open, then runs a menu command, or builds the dialog itself, inside Answer.
 * The answer fills controls found by name, clicks a button, and in doing so closes the form. After
 * Answer returns, the test checks the active view's ViewData, the grid, or the project file. Every
 * test closes and disposes the window in a finally block. The Collection attribute puts these
 * tests in the xUnit "Desktop" collection, so they run one after another rather than side by side.
 * That matters because they share static state such as Global.lang, Global.Settings,
 * MainSolo.cmdFile and, in the ODBC tests, the ODBCINI environment variable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Forms;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Task_Sheet;
using Velvario.HPV_Solo.Screens.Gantt_Chart;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;
using Xunit;
using static Velvario.Tests.Dialogs.DialogDriver;

namespace Velvario.Tests.Dialogs
{
	// The desktop dialogs, each opened by its menu command on a sample project, and what is chosen
	// in them changing the view. sample.mpp holds the tasks "First Task", "Second Task", "Third
	// task", recurring tasks and pairs of "Related Task ..."; its own filters, groups and tables
	// are only the "all" ones, so the tests add the ones they choose.
	[Collection("Desktop")]
	public class DialogTests
	{
		/// <summary>
		/// Field IDs of the task name and the task ID, used to build filters, groups, tables and
		/// columns and as the expected sort criteria.
		/// </summary>
		const int NameField = TaskFieldConstants.Name, IDField = TaskFieldConstants.ID;

		/// <summary>
		/// Keeps only Task objects, drops the header rows a group style creates and the task whose
		/// unique ID is 0, and returns the names in list order, so order assertions can compare
		/// against it directly.
		/// </summary>
		static List<string> Names(IEnumerable items)
		{
			return items.OfType<Task>().Where(t => !t.IsCreatedByAGroupStyle && t.UniqueID != 0).Select(t => t.Name).ToList();
		}

		/// <summary>
		/// Takes the first task of the whole file with exactly this name; LINQ's First throws when
		/// no task matches, which fails the test.
		/// </summary>
		static Task TaskNamed(MainSolo main, string name)
		{
			return main.mFile.AllTasks.Cast<Task>().First(t => t.Name == name);
		}

		/// <summary>
		/// A one-row task filter, "name contains text", holding a literal string value; the
		/// interactive-filter test passes null text and then turns the value into a READ prompt.
		/// </summary>
		static Filter NameContains(string name, string text)
		{
			Filter filter = new Filter();
			filter.Name = name;
			filter.Type = ClassType.TASK;
			Filter.Row row = new Filter.Row();
			row.FieldID = NameField;
			row.Test = Filter.TestTypes.CONTAINS;
			FilterValue value = new FilterValue();
			value.ValueType = FilterValue.ValueTypes.VALUE;
			value.DataType = FilterValue.DataTypes.STRING;
			value.Value = text;
			row.Values.Add(value);
			filter.Rows.Add(row);
			return filter;
		}

		/// <summary>
		/// Called from every test's finally block, so a failed assertion still closes and disposes
		/// the main window before the next test opens another.
		/// </summary>
		static void Close(MainSolo main)
		{
			main.Close();
			main.Dispose();
		}

		[Fact]
		public void PropertiesShowTheFileAndTheProjectSummary()
		{
			// No answers are passed, so any dialog that came up while the sample opens would make
			// Answer fail the test.
			MainSolo main = Open("sample.mpp");
			try
			{
				// The Properties menu command opens the dialog modally; the answer checks the
				// name, size and author fields and then closes the dialog with OK.
				Answer(() => Menu(main, "menuFileProperties"), As<Properties>(f =>
				{
					Assert.Equal("sample.mpp", Find<TextBox>(f, "textBoxFileName").Text);
					// The size is the file's length formatted with "N0" in the current culture
					// plus " bytes"; for example, 123456 bytes reads "123,456 bytes" in an English
					// culture.
					Assert.Equal(new FileInfo(TestData("sample.mpp")).Length.ToString("N0") + " bytes", Find<TextBox>(f, "textBoxSize").Text);
					Assert.Equal(main.mFile.ProjectHeader.Author, Find<TextBox>(f, "textBoxAuthor").Text);
					Shoot(f, "dialogs-file-properties");
					Click(f, "buttonOK");
				}));
			}
			finally { Close(main); }
		}

		[Fact]
		public void AboutShowsTheBuildAndTheCopyright()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Answer(() => Menu(main, "menuHelpAbout"), As<About>(f =>
				{
					Assert.Equal("build " + typeof(MainSolo).Assembly.GetName().Version, Find<Label>(f, "labelBuild").Text);
					Assert.Equal(Global.lang.ValueForKey("kFRMAbout_Copy"), Find<Label>(f, "labelCopyright").Text);
					Shoot(f, "dialogs-help-about");
					Click(f, "buttonOK");
				}));
			}
			finally { Close(main); }
		}

		/// <summary>
		/// An answer for the Password form that types the given password and clicks OK; it can be
		/// reused more than once in a sequence of answers.
		/// </summary>
		static Action<Form> TypePassword(string password)
		{
			return As<Password>(f =>
			{
				Find<TextBox>(f, "textBoxPassword").Text = password;
				Shoot(f, "dialogs-password");
				Click(f, "buttonOK");
			});
		}

		[Fact]
		public void AProtectedFileOpensWithThePasswordTypedInTheDialog()
		{
			// The Password form comes up inside the MainSolo constructor, while the command-line
			// file is being read, so its answer is passed to Open rather than to a later Answer.
			MainSolo main = Open("password-protected-mpp9.mpp", TypePassword("password"));
			try
			{
				Assert.True(main.mppIsOpen);
				Assert.Equal("Task from a password protected file", ((Task)main.mFile.AllTasks[1]).Name);
			}
			finally { Close(main); }
		}

		[Fact]
		public void AWrongPasswordIsReportedAndAskedAgainAndCancelOpensNothing()
		{
			// Loads Global.lang before the arguments of Open are evaluated: Message reads the
			// localized text at that point, and Open only runs SetUp afterwards.
			SetUp();
			// The expected sequence is Password with a wrong entry, the message box with the
			// incorrect-password text, Password again, then Cancel. Answer asserts that exactly
			// these three forms came up.
			MainSolo main = Open("password-protected-mpp9.mpp", TypePassword("wrong"),
				Message(Global.lang.ValueForKey(MPPPasswordException.INCORRECT_PASSWORD)),
				As<Password>(f => Click(f, "buttonCancel")));
			try
			{
				Assert.False(main.mppIsOpen);
				// After a cancelled open, newFile may be null or a file with no password; either
				// way the compared text is empty.
				Assert.Equal("", main.newFile == null ? "" : main.newFile.PasswordProtection);
			}
			finally { Close(main); }
		}

		[Fact]
		public void MoreFiltersFiltersTheViewWithTheChosenFilter()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// The filter is added to the file before the dialog opens, so the dialog lists it.
				main.mFile.Filters.Add(NameContains("Related tasks", "Related"));
				Answer(() => Menu(main, "menuProjectFilteredMore"), As<MoreFilters>(f =>
				{
					ListBox list = Find<ListBox>(f, "listBoxFilters");
					// The filter without rows comes first, the others by name.
					Assert.Equal(new[] { "All Tasks", "Related tasks" }, list.Items.Cast<object>().Select(o => o.ToString()));
					Choose(f, "listBoxFilters", "Related tasks");
					Shoot(f, "dialogs-more-filters");
					Click(f, "buttonApply");
				}));
				ViewData view = main.activeView.View;
				Assert.Equal("Related tasks", view.Filter.Name);
				Assert.False(view.Highlight);
				// The sample holds 12 tasks whose names contain "Related", and the filtered list
				// shows only those.
				Assert.Equal(12, Names(view.m_allTasksViewsFilter).Count);
				Assert.All(Names(view.m_allTasksViewsFilter), n => Assert.StartsWith("Related Task", n));
			}
			finally { Close(main); }
		}

		[Fact]
		public void MoreFiltersHighlightsAndOffersNoFilterOfTheOtherKind()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				main.mFile.Filters.Add(NameContains("Related tasks", "Related"));
				Answer(() => Menu(main, "menuProjectFilteredMore"), As<MoreFilters>(f =>
				{
					// Choosing the resource kind switches the list to resource filters, where only
					// "All Resources" exists and neither Apply nor Highlight can be clicked; the
					// test then switches back to the task kind.
					Find<RadioButton>(f, "radioButtonResource").Checked = true;
					Assert.Equal(new[] { "All Resources" }, Find<ListBox>(f, "listBoxFilters").Items.Cast<object>().Select(o => o.ToString()));
					Assert.False(Find<Button>(f, "buttonApply").Enabled);
					Assert.False(Find<Button>(f, "buttonHighlight").Enabled);
					Find<RadioButton>(f, "radioButtonTask").Checked = true;
					Choose(f, "listBoxFilters", "Related tasks");
					Click(f, "buttonHighlight");
				}));
				ViewData view = main.activeView.View;
				Assert.Equal("Related tasks", view.Filter.Name);
				Assert.True(view.Highlight);
				// Highlighting keeps every task in the view and marks the ones the filter passes.
				Assert.Contains("First Task", Names(view.m_allTasksViewsFilter));
				// The highlighted task records the name of every view that marks it, so the active
				// view's name appears in its Highlighted list.
				Assert.Contains(view.Name, TaskNamed(main, "Related Task 1a").Highlighted.Cast<object>().Select(o => o.ToString()));
			}
			finally { Close(main); }
		}

		// No sample holds an interactive filter (a row whose value is asked for, as the MPP reader
		// reads them), so the test builds one: the name contains what the user types.
		[Fact]
		public void AnInteractiveFilterAsksForItsValueAndShowsTheRowsThatPass()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// The filter starts with null text; its value is then switched to READ with a
				// prompt, so the value is asked for when the filter is applied.
				Filter filter = NameContains("Name contains...", null);
				FilterValue prompt = (FilterValue)((Filter.Row)filter.Rows[0]).Values[0];
				prompt.ValueType = FilterValue.ValueTypes.READ;
				prompt.Text = "Name contains:";
				main.mFile.Filters.Add(filter);
				Answer(() => Menu(main, "menuProjectFilteredMore"), As<MoreFilters>(f =>
				{
					// The nested Answer handles the FilterValues form that the Apply click shows
					// modally. It returns once that form is closed, before the outer answer
					// finishes.
					Choose(f, "listBoxFilters", "Name contains...");
					// Apply asks for the value while the list is still open.
					Answer(() => Click(f, "buttonApply"), As<FilterValues>(v =>
					{
						Assert.Contains("Name contains:", AllText(v));
						// Single requires exactly one text box on the values form; none, or more
						// than one, throws and fails the answer.
						v.Controls.OfType<TextBox>().Single().Text = "1a";
						Shoot(v, "dialogs-filter-values");
						v.AcceptButton.PerformClick();
					}));
				}));
				ViewData view = main.activeView.View;
				Assert.Same(filter, view.Filter);
				// With "1a" typed, only one task's name contains it, and the filter object passed
				// to the view is the same one that was added.
				Assert.Equal(new[] { "Related Task 1a" }, Names(view.m_allTasksViewsFilter));
			}
			finally { Close(main); }
		}

		[Fact]
		public void MoreViewsSwitchesTheMainWindowToTheChosenView()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Answer(() => Menu(main, "menuViewMoreViews"), As<MoreViews>(f =>
				{
					ListBox list = Find<ListBox>(f, "listBoxViews");
					// The dialog opens with the current view's name selected in the list.
					Assert.Equal(main.activeView.View.Name, list.SelectedItem);
					Choose(f, "listBoxViews", "Resource Sheet");
					Shoot(f, "dialogs-more-views");
					Click(f, "buttonApply");
				}));
				Assert.Equal("Resource Sheet", main.activeView.View.Name);
				// Switching to Resource Sheet also switches the kind of item the view holds to
				// resources.
				Assert.Equal(ClassType.RESOURCE, main.activeView.View.ItemsType);
			}
			finally { Close(main); }
		}

		[Fact]
		public void MoreGroupsGroupsTheViewByTheChosenGroup()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// A group with one entry on each value of the Name field, built by the helper
				// shared with the view tests.
				Group group = Velvario.Tests.Views.ViewTests.GroupBy("By name", NameField, Group.GroupOn.GroupOnEachValue);
				main.mFile.Groups.Add(group);
				Answer(() => Menu(main, "menuProjectGroupMore"), As<MoreGroups>(f =>
				{
					// The added group is listed before "No Group".
					Assert.Equal(new[] { "By name", "No Group" }, Find<ListBox>(f, "listBoxGroups").Items.Cast<object>().Select(o => o.ToString()));
					Choose(f, "listBoxGroups", "By name");
					Shoot(f, "dialogs-more-groups");
					Click(f, "buttonApply");
				}));
				ViewData view = main.activeView.View;
				Assert.Same(group, view.Group);
				// When grouped, the first item of the sorted, filtered list is a header task
				// created by the group style rather than a task of the file.
				Task header = view.m_allTasksViewsSortFilterAutoFilter.OfType<Task>().First();
				Assert.True(header.IsCreatedByAGroupStyle);
			}
			finally { Close(main); }
		}

		[Fact]
		public void MoreTablesGivesTheViewTheChosenTable()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// A task table (ResourceFlag false) holding a single Name column. ShowInMenu is
				// true, so the Table menu checked at the end of the test can list it.
				Table table = new Table();
				table.Name = "Dialog table";
				table.ResourceFlag = false;
				table.ShowInMenu = true;
				table.addColumn(new Column(table, NameField, 30, 1, 1, null, false));
				main.mFile.Tables.Add(table);
				Answer(() => Menu(main, "menuViewTablesMore"), As<MoreTables>(f =>
				{
					// Only task tables for a task view; the resource Entry table is on the other list.
					Assert.Equal(new[] { "Dialog table", "Entry" }, Find<ListBox>(f, "listBoxTables").Items.Cast<object>().Select(o => o.ToString()));
					Choose(f, "listBoxTables", "Dialog table");
					Shoot(f, "dialogs-more-tables");
					Click(f, "buttonApply");
				}));
				ViewData view = main.activeView.View;
				// The view keeps both the table's name and the table object itself, so both are
				// checked.
				Assert.Equal("Dialog table", view.TableName);
				Assert.Same(table, view.Table);
				// The table menu lists the view's own kind of tables, the chosen one checked.
				Assert.Contains(MenuItems(main, "menuViewTable"), i => i.Text == "Dialog table" && i.Checked);
				Assert.DoesNotContain(MenuItems(main, "menuViewTable"), i => i.Text == "Entry" && i.Checked);
			}
			finally { Close(main); }
		}

		/// <summary>
		/// Reads a non-public instance field of the main window by reflection (a public field would
		/// not be found, and the null result would throw). The cast fails on any item that is not a
		/// MenuButtonItem.
		/// </summary>
		static List<TD.SandBar.MenuButtonItem> MenuItems(MainSolo main, string menu)
		{
			TD.SandBar.MenuItemBase item = (TD.SandBar.MenuItemBase)typeof(MainSolo).GetField(menu, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(main);
			return item.Items.Cast<TD.SandBar.MenuButtonItem>().ToList();
		}

		[Fact]
		public void SortByOrdersTheViewByTheChosenFields()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// The sort list shows column names rather than field IDs, so the display name of
				// the Name field is looked up first.
				string name = main.mFile.ColumnsTask[NameField].Name;
				Answer(() => Menu(main, "menuProjectSortSortBy"), As<SoloSort>(f =>
				{
					// The dialog opens with the view's first criterion, the ID, already chosen.
					Assert.Equal(main.mFile.ColumnsTask[IDField].Name, Find<ComboBox>(f, "comboBoxSortBy").Text);
					Choose(f, "comboBoxSortBy", name);
					Find<RadioButton>(f, "radioButtonSortByDescending").Checked = true;
					Find<CheckBox>(f, "checkBoxKeepOutlineStructure").Checked = false;
					Shoot(f, "dialogs-sort");
					Click(f, "buttonSort");
				}));
				ViewData view = main.activeView.View;
				Assert.Equal(NameField, view.Sort_Criteria_1);
				Assert.False(view.Sort_Criteria_1_Ascending);
				// After only the first criterion is chosen, the second holds 65535, the same value
				// the reset test expects in the fields it leaves empty.
				Assert.Equal(65535, view.Sort_Criteria_2);
				Assert.False(view.Sort.KeepOutlineStructure);
				List<string> names = Names(view.AllItemsSorted);
				// Descending order without case: "Third task", then "Second Task", then the
				// "Related Task" names, then "First Task".
				Assert.Equal(names.OrderByDescending(n => n, StringComparer.OrdinalIgnoreCase).ToList(), names);
			}
			finally { Close(main); }
		}

		[Fact]
		public void SortResetGoesBackToTheIdAndLeavesTheOtherFieldsEmpty()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				ViewData view = main.activeView.View;
				// The criteria are set on the view directly, so the dialog opens on a non-default
				// state: Name first, then ID descending.
				view.Sort_Criteria_1 = NameField;
				view.Sort_Criteria_2 = IDField;
				view.Sort_Criteria_2_Ascending = false;
				SoloSort dialog = null;
				// The dialog is built here rather than through the menu so the test keeps a
				// reference to it and can read its DialogResult afterwards.
				Answer(() => { dialog = new SoloSort(view.ItemsType, view); dialog.ShowDialog(); }, As<SoloSort>(f =>
				{
					Assert.Equal(main.mFile.ColumnsTask[IDField].Name, Find<ComboBox>(f, "comboBoxThenBy1").Text);
					// Reset puts the fields back before Sort applies them, so the view ends up
					// with the ID ascending and nothing after it.
					Click(f, "buttonReset");
					Click(f, "buttonSort");
				}));
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				Assert.Equal(IDField, view.Sort_Criteria_1);
				Assert.True(view.Sort_Criteria_1_Ascending);
				Assert.Equal(65535, view.Sort_Criteria_2);
				Assert.Equal(65535, view.Sort_Criteria_3);
			}
			finally { Close(main); }
		}

		[Fact]
		public void FindSelectsTheNextTaskWhoseFieldPassesTheTest()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Answer(() => Menu(main, "menuEditFind"), As<FindTask>(f =>
				{
					// "second" with "contains" on Name, case ignored, matches "Second Task" (ID
					// 2). A second Find Next searches on from that task and finds nothing more.
					Find<TextBox>(f, "textBoxFindWhat").Text = "second";
					Choose(f, "comboBoxField", "Name");
					Choose(f, "comboBoxTest", "contains");
					Click(f, "buttonFindNext");
					Assert.Equal("Found the task (ID:2) \"Second Task\"", Find<Label>(f, "labelFound").Text);
					Shoot(f, "dialogs-find");
					Click(f, "buttonFindNext");
					Assert.Equal("No task was found.", Find<Label>(f, "labelFound").Text);
					Click(f, "buttonClose");
				}));
				ScreenControl screen = main.activeView;
				// The search moves the grid selection to the found task, and the screen keeps the
				// last search state.
				Assert.Equal("Second Task", ((Task)screen.GetSelectedItems()[0]).Name);
				Assert.Equal(NameField, screen.FindTasks_status.FieldType);
				Assert.False(screen.FindTasks_status.MatchCase);

				// The dialog keeps the last search; "does not equal" on the ID field, with match
				// case: from the task found before, the next whose ID is not 2.
				Answer(() => Menu(main, "menuEditFind"), As<FindTask>(f =>
				{
					// Opened again, the dialog shows the text of the last search.
					Assert.Equal("second", Find<TextBox>(f, "textBoxFindWhat").Text);
					Find<TextBox>(f, "textBoxFindWhat").Text = "2";
					Choose(f, "comboBoxField", "ID");
					Choose(f, "comboBoxTest", "does not equal");
					Find<CheckBox>(f, "checkBoxMatchCase").Checked = true;
					Click(f, "buttonFindNext");
					Click(f, "buttonClose");
				}));
				Assert.Equal("Third task", ((Task)screen.GetSelectedItems()[0]).Name);
				Assert.True(screen.FindTasks_status.MatchCase);
				// The stored test "ID does not equal 2" rejects Second Task itself, whose ID is 2.
				Assert.False(screen.FindTasks_DoesThisTaskMatches(TaskNamed(main, "Second Task")));
			}
			finally { Close(main); }
		}

		[Fact]
		public void InsertColumnAddsTheColumnToTheViewsGrid()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				string name = main.mFile.ColumnsTask[NameField].Name;
				// The Insert Column command opens the column definition dialog; on OK it inserts
				// the new column into the view's grid.
				Answer(() => Menu(main, "menuInsertColumn"), As<ColumnDefinition>(f =>
				{
					Choose(f, "comboBoxFields", name);
					Find<TextBox>(f, "textBoxTitle").Text = "Task name";
					Choose(f, "comboBoxAlignData", "Left");
					Find<NumericUpDown>(f, "numericUpDownWidth").Value = 25;
					Shoot(f, "dialogs-insert-column");
					Click(f, "buttonOK");
				}));
				GridControl grid = ((STaskSheet)main.activeView).gridControl;
				TColumn column = grid.TColumns.Cast<TColumn>().Single(c => c.Title == "Task name");
				Assert.Equal(NameField, column.FieldType);
				// Choosing "Left" for the data alignment is stored on the grid column as 1.
				Assert.Equal(1, column.AlignData);
				// The new grid column wraps a column that belongs to the active view's table, so
				// the width chosen in the dialog is kept on that table.
				Assert.Same(main.activeView.View.Table, column.mColumn.Parent);
				Assert.Equal(25, column.mColumn.Width);
			}
			finally { Close(main); }
		}

		[Fact]
		public void LayoutAndGridlinesChangeTheGanttViewsDrawing()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// The Gantt screen opens both from its Format menu commands and context menu.
				ViewData view = main.activeView.View;
				// The Layout dialog is built on the view directly, and its OK writes the choices
				// into the view's GLayout.
				Answer(() => new Layout(view).ShowDialog(), As<Layout>(f =>
				{
					Find<RadioButton>(f, "radioButtonSShaped").Checked = true;
					Choose(f, "comboBoxBarHeight", "18");
					Find<CheckBox>(f, "checkBoxShowSplits").Checked = false;
					Shoot(f, "dialogs-layout");
					Click(f, "buttonOK");
				}));
				// The S-shaped link type, bar height 18 and hidden splits are read back from
				// GLayout.
				Assert.Equal(LinkTypeEnum.SShaped, view.GLayout.LinkType);
				Assert.Equal(18, view.GLayout.BarHeight);
				Assert.False(view.GLayout.ShowSplit);

				// The bar-row settings are kept before the dialog opens, to show that the type and
				// colour chosen for Current Date stay with that line after the list moves to Bar
				// Rows.
				GridlinesDetails rows = view.GGridlines.GanttRows;
				Answer(() => new GridlinesForm(view).ShowDialog(), As<GridlinesForm>(f =>
				{
					Choose(f, "listBoxLines", "Current Date");
					Choose(f, "comboBoxType", "Dotted");
					Choose(f, "comboBoxColor", "Red");
					Choose(f, "listBoxLines", "Bar Rows");
					Shoot(f, "dialogs-gridlines");
					Click(f, "buttonOK");
				}));
				// Choosing "Dotted" stores type 2 on the current-date line.
				Assert.Equal(2, view.GGridlines.CurrentDate.Type);
				// The colour is resolved through GetColor together with the ColorRGB flag, because
				// the stored value depends on that flag.
				Assert.Equal(Color.Red.ToArgb(), DrawShape.ScreenGantt.GetColor(view.GGridlines.CurrentDate.Color, view.GGridlines.ColorRGB).ToArgb());
				Assert.Equal(rows.Type, view.GGridlines.GanttRows.Type);
				Assert.Equal(rows.Color, view.GGridlines.GanttRows.Color);
			}
			finally { Close(main); }
		}

		// View > Zoom on a usage view: the Solo Zoom dialog sets the periods of the timescale.
		[Fact]
		public void ZoomSetsTheUsageViewsPeriods()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// Switches the main window to a Task Usage screen, so View > Zoom opens the usage
				// Zoom dialog rather than the Gantt one.
				Velvario.Tests.Screens.ScreenTests.Show(main, "Task Usage", ScreenTypes.TASK_USAGE, ClassType.TASK);
				Answer(() => Menu(main, "menuViewZoom"), As<Velvario.HPV_Solo.Screens.Common.Zoom>(f =>
				{
					// The dialog opens on the week level.
					Assert.True(Find<RadioButton>(f, "radioButtonWeek").Checked);
					Find<RadioButton>(f, "radioButtonMonth").Checked = true;
					Shoot(f, "dialogs-zoom");
					Click(f, "buttonOK");
				}));
				Unit unit = ((Velvario.HPV_Solo.Screens.Task_Usage.STaskUsage)main.activeView).unit;
				// The month level: months over weeks.
				Assert.Equal(Unit.Months, unit.topUnitsIndex);
				Assert.Equal(Unit.Weeks, unit.bottomUnitsIndex);
			}
			finally { Close(main); }
		}

		// Its Custom choice: a year shown in months, the finest units that fit it in the view.
		[Fact]
		public void ZoomCustomSpanSetsTheUsageViewsPeriods()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Velvario.Tests.Screens.ScreenTests.Show(main, "Task Usage", ScreenTypes.TASK_USAGE, ClassType.TASK);
				Answer(() => Menu(main, "menuViewZoom"), As<Velvario.HPV_Solo.Screens.Common.Zoom>(f =>
				{
					// The custom span is given as a count and a unit index picked from the combo
					// box.
					Find<RadioButton>(f, "radioButtonCustom").Checked = true;
					Find<NumericUpDown>(f, "numericUpDownCustom").Value = 1;
					Find<ComboBox>(f, "comboBoxCustom").SelectedIndex = 3;
					Click(f, "buttonOK");
				}));
				Unit unit = ((Velvario.HPV_Solo.Screens.Task_Usage.STaskUsage)main.activeView).unit;
				Assert.Equal(Unit.Months, unit.topUnitsIndex);
				Assert.Equal(Unit.Months, unit.bottomUnitsIndex);
			}
			finally { Close(main); }
		}

		// The forms that were there before (Options, Project and Task Information, Timescale,
		// the Gantt Zoom) opened by their commands.
		[Fact]
		public void OptionsHideTheOutlineSymbols()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// Unchecking the outline-symbol box and pressing OK writes the choice into the
				// project header.
				Answer(() => Menu(main, "menuToolsOptions"), As<ToolsOptions>(f =>
				{
					Find<CheckBox>(f, "chkVShowOutlineSymbol").Checked = false;
					Shoot(f, "dialogs-options");
					Click(f, "btnOK");
				}));
				Assert.False(main.mFile.ProjectHeader.ShowOutlineSymbol);
			}
			finally { Close(main); }
		}

		[Fact]
		public void ProjectAndTaskInformationShowTheProjectAndTheSelectedTask()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Answer(() => Menu(main, "menuProjectProjectInformation"), As<ProjectInfo>(f =>
				{
					// The start field shows the project start date formatted by the window's date
					// options.
					Assert.Equal(main.OptionsViewDate.GetDefaultDate(main.mFile.ProjectHeader.StartDate, main.mFile), Find<TextBox>(f, "textBoxStart").Text);
					Shoot(f, "dialogs-project-information");
					Click(f, "buttonOK");
				}));
				GridControl grid = ((STaskSheet)main.activeView).gridControl;
				// Selects the grid row whose Tag is Second Task, so Task Information opens on that
				// task.
				grid.SelectRow(grid.TRows.Cast<Velvario.HPV_Solo.Screens.Common.TGridEvents.TRow>().First(r => r.Tag == TaskNamed(main, "Second Task")), 1, false, false);
				Answer(() => Menu(main, "menuProjectTaskInformation"), As<TaskInfo>(f =>
				{
					// The General tab is selected first; the name box read next lies on it.
					Find<TabControl>(f, "tabControlTaskInfo").SelectedTab = Find<TabPage>(f, "General");
					Assert.Equal("Second Task", Find<TextBox>(f, "textBoxGName").Text);
					Shoot(f, "dialogs-task-information");
					Click(f, "buttonGClose");
				}));
			}
			finally { Close(main); }
		}

		[Fact]
		public void TimescaleAndZoomChangeTheGanttTimescale()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				ViewData view = main.activeView.View;
				// The timescale dialog's bottom-tier page has its own OK button, which applies the
				// count of 2.
				Answer(() => Menu(main, "menuFormatTimescale"), As<TimescaleDialog>(f =>
				{
					Find<TabControl>(f, "tabControl").SelectedTab = Find<TabPage>(f, "tabPageBottomTier");
					Find<NumericUpDown>(f, "numericUpDownBCount").Value = 2;
					Shoot(f, "dialogs-timescale");
					Click(f, "buttonBOK");
				}));
				Assert.Equal(2, view.Timescale.BottomTier.Count);

				((STaskSheet)main.activeView).Size = new Size(1000, 600);
				// On the Gantt screen the Zoom command opens ZoomGantt; As checks that type.
				Answer(() => Menu(main, "menuViewZoom"), As<ZoomGantt>(f =>
				{
					Find<RadioButton>(f, "radioButton3months").Checked = true;
					Shoot(f, "dialogs-zoom-gantt");
					Click(f, "buttonOK");
				}));
				Assert.NotEqual(2, view.Timescale.BottomTier.Count);
			}
			finally { Close(main); }

			// A 2013 file holds the non-working colour as RGB; the dialog opens on it and shows
			// the tiers as read, the colour that no list entry matches as Automatic.
			main = Open("task-links-project2013-mpp14.mpp");
			try
			{
				Timescale read = main.activeView.View.Timescale;
				Assert.True(read.ColorRGB);
				Answer(() => Menu(main, "menuFormatTimescale"), As<TimescaleDialog>(f =>
				{
					// The unit lists run in reverse of the units value: index is 8 minus the
					// units, so units 3 shows at index 5.
					Assert.Equal(8 - (int)read.MiddleTier.Units, Find<ComboBox>(f, "comboBoxMUnits").SelectedIndex);
					Assert.Equal(8 - (int)read.BottomTier.Units, Find<ComboBox>(f, "comboBoxBUnits").SelectedIndex);
					Assert.Equal(read.BottomTier.Count, (int)Find<NumericUpDown>(f, "numericUpDownBCount").Value);
					Assert.Equal(read.BottomTier.Align, Find<ComboBox>(f, "comboBoxBAlign").SelectedIndex);
					Assert.Equal(0, Find<ComboBox>(f, "comboBoxNColor").SelectedIndex);
					Click(f, "buttonMCancel");
				}));
			}
			finally { Close(main); }

			// A Project 98 file: the dialog opens on its Gantt Chart and shows its tiers as read.
			main = Open("sample98.mpp");
			try
			{
				Timescale read = main.activeView.View.Timescale;
				Answer(() => Menu(main, "menuFormatTimescale"), As<TimescaleDialog>(f =>
				{
					Assert.Equal(8 - (int)read.MiddleTier.Units, Find<ComboBox>(f, "comboBoxMUnits").SelectedIndex);
					Assert.Equal(8 - (int)read.BottomTier.Units, Find<ComboBox>(f, "comboBoxBUnits").SelectedIndex);
					Assert.Equal(read.BottomTier.Count, (int)Find<NumericUpDown>(f, "numericUpDownBCount").Value);
					// The selected label sample's ID equals the label code read from the file.
					Assert.Equal(read.BottomTier.Label, ((TimescaleSample)Find<ComboBox>(f, "comboBoxBLabels").SelectedItem).ID);
					Click(f, "buttonMCancel");
				}));
			}
			finally { Close(main); }
		}

		[Fact]
		public void CustomAutoFilterShowsTheRowsThatPassEitherTest()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// Runs the AutoFilter menu handler directly to turn auto filtering on before a
				// column filter is added to the upper view.
				main.menuProjectAutoFilter_Click(null, EventArgs.Empty);
				ViewData view = main.upperView.View;
				// A custom auto filter on the Name column. Passing it to AutoFilter_Choose opens
				// the CustomAutoFilter dialog for it.
				ColumnAutoFilter column = new ColumnAutoFilter(main.mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom, NameField, ClassType.TASK, view.ScreenType);
				view.AutoFilter.AddColumn(NameField, column);
				Answer(() => main.activeView.AutoFilter_Choose(view.AutoFilter, column), As<CustomAutoFilter>(f =>
				{
					Choose(f, "comboBoxTest1", "contains");
					Find<ComboBox>(f, "comboBoxValue1").Text = "1a";
					// With Or, a task passes when either test passes: "Related Task 1a" contains
					// "1a" and "Third task" equals the second value, while "Second Task" and
					// "Related Task 1b" pass neither.
					Find<RadioButton>(f, "radioButtonOr").Checked = true;
					Choose(f, "comboBoxTest2", "equals");
					// (First Task has subtasks: a summary task's name is not in the value list)
					Choose(f, "comboBoxValue2", "Third task");
					Shoot(f, "dialogs-custom-autofilter");
					Click(f, "buttonOK");
				}));
				Assert.True(view.AutoFilter.isActive(NameField));
				List<string> shown = Names(view.m_allTasksViewsSortFilter);
				Assert.Contains("Third task", shown);
				Assert.Contains("Related Task 1a", shown);
				Assert.DoesNotContain("Second Task", shown);
				Assert.DoesNotContain("Related Task 1b", shown);
			}
			finally { Close(main); }
		}

		// With no project open the main window changes language at once.
		[Fact]
		public void LanguagePutsTheMenusInTheChosenLanguageAndKeepsIt()
		{
			// Copies the English language file with a new long name, a new short name and a
			// translated kFile entry, and saves it in the Languages folder so the dialog lists it.
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
			string english = Path.Combine(folder, "English.xml");
			string testish = Path.Combine(folder, "Testish.xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(english);
			doc.SelectSingleNode("//Root/Info/LangName").InnerText = "Testish";
			doc.SelectSingleNode("//Root/Info/SLangName").InnerText = "Ts";
			doc.SelectSingleNode("//Root/Dictionary/Key[@name='kFile']").InnerText = "Fichier";
			doc.Save(testish);
			// Opens with no project, so the change of language takes effect at once.
			MainSolo main = Open(null);
			try
			{
				Answer(() => Menu(main, "menuToolsSelectLang"), As<SelectLang>(f =>
				{
					ComboBox languages = Find<ComboBox>(f, "comboBoxLanguages");
					Assert.Equal("English", languages.Text);
					Assert.Equal(new[] { "English", "Testish" }, languages.Items.Cast<object>().Select(o => o.ToString()));
					Choose(f, "comboBoxLanguages", "Testish");
					Shoot(f, "dialogs-language");
					Click(f, "buttonOK");
				}));
				// The first menu of the main strip now shows the translated kFile text.
				Assert.Equal("Fichier", main.MainMenuStrip.Items[0].Text);
				Assert.Equal("Ts", Global.Language);
				Assert.Equal("Fichier", Global.lang.ValueForKey("kFile"));
				// The next start reads the language from the settings.
				XmlDocument settings = new XmlDocument();
				// Settings.ini is read as XML; the chosen short name is stored as the Value
				// attribute of the Language element.
				settings.Load(Path.Combine(Global.GetAppPath(), "Settings.ini"));
				Assert.Equal("Ts", settings.SelectSingleNode("//SETTINGS/Language").Attributes["Value"].Value);
				// Building a new Recent reloads the settings, which sets Global.Language and
				// LanguagePath as a next start would.
				new Recent(Global.GetAppPath());
				Assert.Equal("Ts", Global.Language);
				Assert.Equal(testish, Global.LanguagePath);
			}
			finally
			{
				// Restores English in the settings and deletes the extra file, so later tests
				// start in English.
				Global.Settings.SaveLanguage("En", english);
				File.Delete(testish);
				Close(main);
			}
		}

		[Fact]
		public void LinksBetweenProjectsOpensOnTheProject()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Answer(() => Menu(main, "menuToolsExternalLinks"), As<ExternalLinks>(f =>
				{
					// The window title ends with the open project's path, and the sample has no
					// predecessors in other projects.
					Assert.EndsWith(main.mFile.ProjectPath, f.Text);
					Assert.Empty(Find<ListView>(f, "listViewPredecessors").Items);
					Shoot(f, "dialogs-external-links");
					Click(f, "buttonClose");
				}));
				// Closing the dialog leaves the project open.
				Assert.True(main.mppIsOpen);
			}
			finally { Close(main); }
		}

		[Fact]
		public void ResourcePoolQuestionAnswersYesOnlyToOpen()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				// The dialog is built directly. OK with the default choice returns Yes, while OK
				// with "do not open" returns No.
				OpenResourcePool dialog = null;
				Answer(() => { dialog = new OpenResourcePool(); dialog.ShowDialog(); }, As<OpenResourcePool>(f =>
				{
					Shoot(f, "dialogs-resource-pool");
					Click(f, "buttonOK");
				}));
				Assert.Equal(DialogResult.Yes, dialog.DialogResult);
				Answer(() => { dialog = new OpenResourcePool(); dialog.ShowDialog(); }, As<OpenResourcePool>(f =>
				{
					Find<RadioButton>(f, "radioButtonDoNotOpen").Checked = true;
					Click(f, "buttonOK");
				}));
				Assert.Equal(DialogResult.No, dialog.DialogResult);
			}
			finally { Close(main); }
		}

		/// <summary>
		/// Marks a task of the open file as an expanded inserted project pointing at another
		/// sample, with subproject info carrying the task's unique ID. Nothing is loaded until the
		/// view expands it.
		/// </summary>
		static Task InsertSubproject(MainSolo main, string host, string file)
		{
			Task task = TaskNamed(main, host);
			task.IsSubproject = true;
			task.Collapsed = false;
			task.SubprojectFile = TestData(file);
			SubprojectInfo info = new SubprojectInfo();
			info.TaskUniqueId = task.UniqueID;
			task.SubPrjInfo = info;
			return task;
		}

		// An expanded inserted project is loaded under its task when the view is shown.
		[Fact]
		public void AnInsertedProjectIsLoadedUnderItsTask()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Task host = InsertSubproject(main, "Third task", "assignment-assignments-project2003-mpp9.mpp");
				// Expanding the view loads the inserted file under its task; this file has no
				// password, so no dialog is answered here.
				main.activeView.DefaultExpand();
				Assert.True(host.IsSubprojectLoaded);
				Assert.Contains(main.mFile.AllTasks.Cast<Task>(), t => t.Name == "Task 3");
			}
			finally { Close(main); }
		}

		// A protected inserted project brings up the subproject dialog to ask for its password.
		[Fact]
		public void AProtectedInsertedProjectAsksForItsPassword()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Task host = InsertSubproject(main, "Third task", "password-protected-mpp9.mpp");
				Answer(() => main.activeView.DefaultExpand(), As<OpenSubproject>(f =>
				{
					// The label first shows the Text1 prompt; after a wrong password the dialog
					// stays open and shows Text2, and the right password then loads the file.
					Assert.Equal(Global.lang.ValueForKey("kPassword_Text1"), Find<Label>(f, "labelPassword").Text);
					Find<TextBox>(f, "textBoxPassword").Text = "wrong";
					Click(f, "buttonOpen");
					Assert.Equal(Global.lang.ValueForKey("kPassword_Text2"), Find<Label>(f, "labelPassword").Text);
					Find<TextBox>(f, "textBoxPassword").Text = "password";
					Shoot(f, "dialogs-subproject-password");
					Click(f, "buttonOpen");
				}));
				Assert.True(host.IsSubprojectLoaded);
				Assert.Contains(main.mFile.AllTasks.Cast<Task>(), t => t.Name == "Task from a password protected file");
			}
			finally { Close(main); }
		}

		[Fact]
		public void OpenViaOdbcOpensTheProjectChosenInTheDataSource()
		{
			// Creates a small project database and a temporary ini file with one SQLite3 data
			// source, and points ODBCINI at it. The earlier value is restored in finally.
			string db = Velvario.Tests.Sources.SourcesData.CreateSmallProject();
			string ini = Path.Combine(Path.GetTempPath(), "dialogs-odbc-" + Guid.NewGuid().ToString("N") + ".ini");
			File.WriteAllText(ini, "[Dialogs Small]\nDriver=SQLite3\nDatabase=" + db + "\n");
			string odbcIni = Environment.GetEnvironmentVariable("ODBCINI");
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			MainSolo main = Open("sample.mpp");
			try
			{
				// Two forms come up in order: the data source list, then the list of projects in
				// the chosen source.
				Answer(() => Menu(main, "menuFileOpenODBC"),
					As<ODBCDataSource>(f =>
					{
						Choose(f, "listBoxUser", "Dialogs Small");
						Shoot(f, "dialogs-odbc-data-source");
						Click(f, "buttonOK");
					}),
					As<ODBCChooseProject>(f =>
					{
						ListView projects = Find<ListView>(f, "lstProjects");
						// The project row is picked by its second column, "Small".
						ListViewItem small = projects.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Small");
						small.Selected = true;
						Click(f, "cmdOpen");
					}));
				// The opened project replaces the sample: its task is present and the sample's
				// tasks are gone.
				Assert.Contains(main.mFile.AllTasks.Cast<Task>(), t => t.Name == "Design");
				Assert.DoesNotContain(main.mFile.AllTasks.Cast<Task>(), t => t.Name == "First Task");
			}
			finally
			{
				Environment.SetEnvironmentVariable("ODBCINI", odbcIni);
				File.Delete(ini);
				File.Delete(db);
				Close(main);
			}
		}

		[Fact]
		public void OpenViaOdbcOnADatabaseWithoutProjectsShowsTheDriversError()
		{
			// The database file path names a file that nothing creates before the test runs.
			string db = Path.Combine(Path.GetTempPath(), "dialogs-odbc-" + Guid.NewGuid().ToString("N") + ".db");
			string ini = Path.Combine(Path.GetTempPath(), "dialogs-odbc-" + Guid.NewGuid().ToString("N") + ".ini");
			File.WriteAllText(ini, "[Dialogs Empty]\nDriver=SQLite3\nDatabase=" + db + "\n");
			string odbcIni = Environment.GetEnvironmentVariable("ODBCINI");
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			MainSolo main = Open("sample.mpp");
			try
			{
				// The query of the project list fails on the missing table: the driver's error is
				// shown, then the empty list.
				Answer(() => Menu(main, "menuFileOpenODBC"),
					As<ODBCDataSource>(f =>
					{
						Choose(f, "listBoxUser", "Dialogs Empty");
						Click(f, "buttonOK");
					}),
					Message("MSP_PROJECTS"),
					As<ODBCChooseProject>(f => Click(f, "cmdCancel")));
			}
			finally
			{
				Environment.SetEnvironmentVariable("ODBCINI", odbcIni);
				File.Delete(ini);
				File.Delete(db);
				Close(main);
			}
		}

		[Fact]
		public void OpenFromProjectServerOpensTheProjectChosenOnTheServer()
		{
			// False: the server answers as the older kind, and no extra message comes up.
			OpenFromProjectServer("alice", false, "dialogs-project-server");
		}

		[Fact]
		public void OpenFromProjectOnlineOpensTheProjectChosenOnTheServer()
		{
			// True: the server answers as the newer kind, and the user name holds "@".
			OpenFromProjectServer("pm@contoso.example", true, "dialogs-project-online");
		}

		// File > Open MS Project Server on the stand-in (a 2003 server, or with psi a 2007 one,
		// which is Project Online to a user name with "@"). The logon is done first: the logon
		// pages of a Project Server 2003 cannot be shown here (no web browser control on this
		// system), and the desktop asks for no password itself.
		static void OpenFromProjectServer(string user, bool psi, string picture)
		{
			// Starts a local server over a fresh small database for the given user; the sign-in
			// address is pointed at it.
			string db = Velvario.Tests.Sources.SourcesData.CreateSmallProject();
			Velvario.Stubs.ProjectServer.ProjectServer server = Velvario.Tests.Sources.ProjectServerTests.StartServer(db, user, psi);
			MsOnlineClaimsHelper.SignInUrl = server.Url + "/signin";
			MainSolo main = Open("sample.mpp");
			try
			{
				Recent settings = main.AppSettings;
				// Method 0 with the server's address; the connection test and the logon are done
				// here before the menu command, so the command finds a session already open.
				settings.CollaborateMethodIndex = 0;
				settings.CollaborateURL = server.Url;
				string error;
				Assert.Equal(MPPCentral.PS_VALID, settings.CollaborateMPP.TestConnection(server.Url, true));
				Assert.True(settings.CollaborateMPP.LogonToPS(server.Url, false, user, "secret", out error), error);
				// The project list answer is shared by both branches; it checks that "Small" is
				// the only project, selects it and clicks Open.
				Action<Form> list = As<OpenCentral>(f =>
				{
					ListView projects = Find<ListView>(f, "listViewProjects");
					Assert.Equal(new[] { "Small" }, projects.Items.Cast<ListViewItem>().Select(i => i.Text));
					projects.Items[0].Selected = true;
					Shoot(f, picture);
					Click(f, "buttonOpen");
				});
				// the logon dialog tests the server as a Project Server 2003, which a 2007 one does
				// not answer: it says so, then the session already open lists the projects
				if (psi)
					Answer(() => Menu(main, "menuFileOpenProject"), Message("The connection to the server failed."), list);
				else
					Answer(() => Menu(main, "menuFileOpenProject"), list);
				// The opened project takes the server project's name as its file name and holds
				// its tasks.
				Assert.Equal("Small", main.mFile.mFileName);
				Assert.Contains(main.mFile.AllTasks.Cast<Task>(), t => t.Name == "Build");
			}
			finally
			{
				// The window is closed before the server stops and its database is deleted.
				Close(main);
				server.Dispose();
				File.Delete(db);
			}
		}
	}
}
