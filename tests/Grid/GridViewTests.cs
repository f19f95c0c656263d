using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Velvario.Print;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.HPV_Solo.Screens.Gantt_Chart;
using Velvario.HPV_Solo.Screens.Resource_Sheet;
using Velvario.HPV_Solo.Screens.Task_Sheet;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Grid
{
	// The views of the grid (Gantt Chart, Tracking Gantt, Task Sheet, Resource Sheet) on sample
	// projects loaded into the main window behind the licence: the set-up the licence form does,
	// then MainSolo with the file named on its command line. sample.mpp holds 23 tasks ("First
	// Task", "Recurring Task", "Task Relationships", "Resource Assignments" and their subtasks)
	// and two resources, and the Gantt Chart and Resource Sheet views; a Task Sheet and a
	// Tracking Gantt are added to it as a project file holds them, and the views are made again.
	// task-links-project2003-mpp9.mpp holds 16 top-level tasks: odd IDs "Task 1" starting
	// 2014-10-17 08:00, even IDs "Task 2" starting 10-20, 10-21, 10-22, 10-27 or 11-03.
	[Collection("WinForms")]
	public class GridViewTests
	{
		private static MainSolo Open(string sample)
		{
			string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
			Global.mAppPath = appPath;
			MPPFile.AppPath = appPath;
			ErrorHandler.appPath = appPath;
			Global.Settings = new Recent(Global.GetAppPath());
			Lang lang = new Lang();
			lang.PathToLangFile = Global.LanguagePath;
			lang.LoadLangFile();
			Global.lang = lang;
			ColumnRelationship rel = ColumnRelationship.Instance;
			rel.TaskPath = Global.TaskRelationshipPath;
			rel.ResourcePath = Global.ResourceRelationshipPath;
			rel.SetLang(lang);

			MainSolo.cmdFile = Path.Combine(Views.LanguageFileTests.RepoRoot, "tests", "data", sample);
			try
			{
				MainSolo main = new MainSolo();
				main.StartPosition = FormStartPosition.Manual;
				main.Bounds = new Rectangle(0, 0, 1100, 700);
				main.Show();
				Application.DoEvents();
				return main;
			}
			finally
			{
				MainSolo.cmdFile = null;
			}
		}

		/// <summary>
		/// A view of the Entry table of the given screen, as the file would hold it, then the
		/// main window switches to it.
		/// </summary>
		private static ScreenControl Show(MainSolo main, string name, ScreenTypes screenType)
		{
			if (!main.mFile.Views.ContainsKey(name))
			{
				ViewData view = (ViewData)main.mFile.Views["Gantt Chart"].Clone();
				view.Name = name;
				view.ScreenType = screenType;
				view.SetRel(main.mFile);
				main.mFile.Views[name] = view;
				main.ConstructViews();
			}
			main.SwitchToView(name);
			Application.DoEvents();
			Assert.Equal(name, main.activeView.View.Name);
			return main.activeView;
		}

		private static string[] Names(GridControl grid)
		{
			return grid.ShownRows.Cast<TRow>().Select(r => r.Tag is Task ? ((Task)r.Tag).Name : ((Resource)r.Tag).Name).ToArray();
		}

		private static void Screenshot(Form form, string name)
		{
			string folder = Environment.GetEnvironmentVariable("SCREENSHOTS");
			if (string.IsNullOrEmpty(folder))
				return;
			form.Refresh();
			Application.DoEvents();
			try
			{
				Directory.CreateDirectory(folder);
				Rectangle shown = Rectangle.Intersect(form.Bounds, Screen.PrimaryScreen.Bounds);
				using (Bitmap bitmap = new Bitmap(shown.Width, shown.Height))
				{
					using (Graphics g = Graphics.FromImage(bitmap))
						g.CopyFromScreen(shown.Location, Point.Empty, shown.Size);
					bitmap.Save(Path.Combine(folder, "grid-" + name + ".png"));
				}
			}
			catch (Exception)
			{
				// The picture is for people to look at; the assertions do not need it.
			}
		}

		[Fact]
		public void EachViewShowsTheProjectsTasksOrResources()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				string[] tasks = main.mFile.AllTasks.Cast<Task>().Where(t => t.UniqueID != 0).Select(t => t.Name).ToArray();

				// The file's Gantt Chart shows the tasks the file lists as its visible items.
				SGanttChart gantt = Assert.IsType<SGanttChart>(main.activeView);
				Assert.Equal(gantt.View.AllTasks.Cast<Task>().Select(t => t.Name).ToArray(), Names(gantt.gridControl));
				// The Entry table of the file titles its Name column "Task Name".
				Assert.Equal("Task Name", gantt.gridControl.TColumns[gantt.gridControl.IndexOfNameColumnValue].Title);
				Screenshot(main, "gantt-chart");

				STaskSheet sheet = Assert.IsType<STaskSheet>(Show(main, "Task Sheet", ScreenTypes.TASK_SHEET));
				Assert.Equal(tasks, Names(sheet.gridControl));
				TRow first = sheet.gridControl.TRows[0];
				Assert.Equal("First Task", ((TCell)first.Cells[sheet.gridControl.IndexOfNameColumnValue]).Text);
				Screenshot(main, "task-sheet");

				SGanttChart tracking = Assert.IsType<SGanttChart>(Show(main, "Tracking Gantt", ScreenTypes.GANTT_CHART));
				Assert.Equal(tasks, Names(tracking.gridControl));
				Screenshot(main, "tracking-gantt");

				SResourceSheet resources = Assert.IsType<SResourceSheet>(Show(main, "Resource Sheet", ScreenTypes.RESOURCE_SHEET));
				Assert.Equal(new[] { "First Resource", "Second Resource" }, Names(resources.gridControl));
				Screenshot(main, "resource-sheet");
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void CollapsingARowHidesItsSubtasksInTheGridAndTheChart()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				SGanttChart screen = (SGanttChart)Show(main, "Task Gantt", ScreenTypes.GANTT_CHART);
				GridControl grid = screen.gridControl;
				TRow relationships = grid.TRows.Cast<TRow>().First(r => ((Task)r.Tag).Name == "Task Relationships");
				int all = grid.ShownRows.Count;
				Assert.Equal(all, screen.ganttControl.gantt.mVisibleCount);

				// Its twelve related tasks and "Resource Assignments" with its two subtasks go.
				grid.Collapse(relationships);
				Assert.Equal(all - relationships.NumberOfChildren, grid.ShownRows.Count);
				Assert.Equal(15, relationships.NumberOfChildren);
				Assert.DoesNotContain("Related Task 1a", Names(grid));
				Assert.Equal(grid.ShownRows.Count, screen.ganttControl.gantt.mVisibleCount);
				Assert.True(((Task)relationships.Tag).Collapsed);
				Screenshot(main, "gantt-chart-collapsed");

				grid.Expand(relationships);
				Assert.Equal(all, grid.ShownRows.Count);
				Assert.Equal(all, screen.ganttControl.gantt.mVisibleCount);

				// Level 1 shows the four top tasks only; a row collapsed inside a collapsed row
				// stays hidden when the outer one opens.
				grid.ShowLevel(1);
				Assert.Equal(new[] { "First Task", "Recurring Task", "Task Relationships" }, Names(grid).Take(3).ToArray());
				Assert.True(Names(grid).All(n => !n.StartsWith("Related") && !n.StartsWith("Assigned")));
				Assert.Equal(grid.ShownRows.Count, screen.ganttControl.gantt.mVisibleCount);
				grid.Expand(relationships);
				Assert.Contains("Related Task 1a", Names(grid));
				Assert.DoesNotContain("Assigned Task 1", Names(grid));
				Assert.Equal(grid.ShownRows.Count, screen.ganttControl.gantt.mVisibleCount);
				grid.ExpandAll();
				Assert.Equal(all, grid.ShownRows.Count);
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void BarsStartAtTheirTasksDatesOnTheTimescale()
		{
			MainSolo main = Open("task-links-project2003-mpp9.mpp");
			try
			{
				SGanttChart screen = Assert.IsType<SGanttChart>(Show(main, "Task Gantt", ScreenTypes.GANTT_CHART));
				Timescale timescale = screen.View.Timescale;
				// Days under weeks at Size 100: a day is a bottom cell of 21 pixels.
				Assert.Equal(UnitsTypes.Days, timescale.BottomTier.Units);
				float perDay = GanttUnit.GetStep(timescale.BottomTier.Units, timescale.Size, timescale.BottomTier.Count, timescale.Same, 100);
				Assert.Equal(21f * timescale.Size / 100, perDay, 3);

				screen.ganttControl.panelTasks.Refresh();
				Screenshot(main, "gantt-bars");
				ArrayList tasks = screen.View.AllTasks;
				for (int i = 0; i + 1 < tasks.Count; i += 2)
				{
					Task first = (Task)tasks[i], second = (Task)tasks[i + 1];
					Assert.Equal("Task 1", first.Name);
					Assert.True(first.DrawFinish > first.DrawStart);
					int days = (int)((DateTime)second.Start - (DateTime)first.Start).TotalDays;
					int left1 = first.DrawOffset.X + first.DrawStart, left2 = second.DrawOffset.X + second.DrawStart;
					Assert.InRange(left2 - left1, days * perDay - 1, days * perDay + 1);
					// One row each: the second bar is a row below the first.
					Assert.Equal(first.DrawOffset.Y + screen.gridControl.TRowEmpty.Height, second.DrawOffset.Y);
				}
				// The chart starts at the project's first day, so the first bar starts at 0.
				Task task1 = (Task)tasks[0];
				Assert.Equal(screen.ganttControl.gantt.mDate, GanttUnit.SetStart(task1.Start, UnitsTypes.Days, 1, 0));
				Assert.InRange(task1.DrawOffset.X + task1.DrawStart, -1, 1);

				// The finish-to-start link of task 9 to task 10, two weeks later, runs along the
				// middle of task 9's row in the colour of its bar.
				Task task9 = (Task)tasks[8];
				Color link = (Color)task9.LinkColor[screen.View.Name];
				PanelDB panel = screen.ganttControl.panelTasks;
				int rowHeight = screen.gridControl.TRowEmpty.Height;
				using (Bitmap chart = new Bitmap(panel.Width, panel.Height))
				{
					using (Graphics g = Graphics.FromImage(chart))
						screen.ganttControl.gantt.Draw(g, panel.Height);
					int y = 8 * rowHeight + rowHeight / 2;
					Assert.True(Enumerable.Range(60, 260).Count(x => chart.GetPixel(x, y).ToArgb() == link.ToArgb()) > 250);
					Assert.Equal(0, Enumerable.Range(60, 260).Count(x => chart.GetPixel(x, y + rowHeight).ToArgb() == link.ToArgb()));
				}
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void TrackingGanttDrawsProgressUpToThePercentCompleteAndBaselinesAtTheirDates()
		{
			MainSolo main = Open("assignment-assignments-project2003-mpp9.mpp");
			try
			{
				// Tasks 1 to 3 run from 2016-01-04 08:00 to 01-15 17:00, 0, 25 and 50 % complete.
				// No sample file holds a baseline: task 1 gets one two days later, as a file holds it,
				// and the view a bar style of a file's Tracking Gantt: baselines grey, in the bottom
				// half of the row.
				SGanttChart screen = Assert.IsType<SGanttChart>(Show(main, "Tracking Gantt", ScreenTypes.GANTT_CHART));
				Task[] tasks = screen.View.AllTasks.Cast<Task>().ToArray();
				Assert.Equal(new[] { 0m, 25m, 50m }, tasks.Select(t => t.PercentComplete.Percent));
				tasks[0].BaselineStart = new MPPDate(main.mFile, new DateTime(2016, 1, 6, 8, 0, 0));
				tasks[0].BaselineFinish = new MPPDate(main.mFile, new DateTime(2016, 1, 8, 17, 0, 0));
				main.mFile.SetMetricsForTask(tasks[0]);
				const int none = 65535;
				screen.View.BarStyles.Add(new BarStyleGanttChart(0, 0, 0, 4, 1, 14, 0, 0, 0, none, none, none, none, none, "Baseline", BarStyleGanttChart.TYPE_NORMAL, 0, 43, 44, 15));
				screen.ganttControl.panelTasks.Refresh();
				Screenshot(main, "tracking-gantt-progress-baseline");

				Timescale timescale = screen.View.Timescale;
				float perDay = GanttUnit.GetStep(timescale.BottomTier.Units, timescale.Size, timescale.BottomTier.Count, timescale.Same, 100);
				PanelDB panel = screen.ganttControl.panelTasks;
				using (Bitmap chart = new Bitmap(panel.Width, panel.Height))
				{
					using (Graphics g = Graphics.FromImage(chart))
						screen.ganttControl.gantt.Draw(g, panel.Height);
					// The x of each pixel in the given colour on a line of a task's bar.
					Func<Task, int, Color, int[]> line = (t, y, c) => Enumerable.Range(0, t.DrawFinish).Where(x => chart.GetPixel(t.DrawOffset.X + x, t.DrawOffset.Y + y).ToArgb() == c.ToArgb()).ToArray();

					// The black progress bar along the middle runs from the bar's start over its
					// % complete of the bar (rounding to whole days moves it by up to a third of a day).
					Assert.Empty(line(tasks[0], tasks[0].DrawHeight / 2, Color.Black));
					foreach (Task task in tasks.Skip(1))
					{
						int[] progress = line(task, task.DrawHeight / 2, Color.Black);
						float share = task.DrawStart + (task.DrawFinish - task.DrawStart) * (float)task.PercentComplete.Percent / 100;
						Assert.Equal(task.DrawStart, progress.First());
						Assert.InRange(progress.Last(), share, share + perDay / 3);
						Assert.Equal(progress.Last() - progress.First() + 1, progress.Length);
					}

					// Task 1's baseline covers the 6th to the 8th under its bar, which stays above it.
					int[] baseline = line(tasks[0], tasks[0].DrawHeight - 2, Color.Gray);
					Assert.Equal(new[] { (int)(2 * perDay), (int)(5 * perDay) }, new[] { baseline.First(), baseline.Last() });
					Assert.Equal(baseline.Last() - baseline.First() + 1, baseline.Length);
					Assert.Empty(line(tasks[0], 2, Color.Gray));
					Assert.Empty(line(tasks[1], tasks[1].DrawHeight - 2, Color.Gray));
				}
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void FilterAndAutoFilterLeaveTheRowsThatPass()
		{
			MainSolo main = Open("task-links-project2003-mpp9.mpp");
			try
			{
				SGanttChart screen = Assert.IsType<SGanttChart>(Show(main, "Task Gantt", ScreenTypes.GANTT_CHART));
				Assert.Equal(16, screen.gridControl.TRows.Count);

				// The file's filter of one name, applied as the Project > Filtered for menu does.
				Filter filter = Velvario.Tests.Views.ViewTests.NameEquals("Task 2");
				main.mFile.Filters.Add(filter);
				main.SwitchToFilter(filter.Name, false);
				Assert.Equal(new[] { 2, 4, 6, 8, 10, 12, 14, 16 }, screen.gridControl.ShownRows.Cast<TRow>().Select(r => ((Task)r.Tag).ID).ToArray());
				Assert.Equal(8, screen.ganttControl.gantt.AllTasks.Count);

				// The auto-filter of the Name column keeps the value picked in its list; the
				// columns get their filter buttons.
				main.SwitchToFilter(main.mFile.Filters.Cast<Filter>().First(f => f.Type == ClassType.TASK && f.Rows.Count == 0).Name, false);
				main.menuProjectAutoFilter_Click(null, EventArgs.Empty);
				Assert.True(main.mFile.AutoFilterActive);
				Assert.Contains(screen.gridControl.Controls.Cast<Control>(), c => c is Button);
				AutoFilter autoFilter = screen.View.AutoFilter;
				ColumnAutoFilter names = (ColumnAutoFilter)autoFilter.Columns[TaskFieldConstants.Name];
				object[] entries = autoFilter.GetObjectList(main.mFile, screen.View.AllTasks, TaskFieldConstants.Name);
				names.SelectedItem = (AutoFilterListItem)entries.First(e => e.ToString() == "Task 1");
				main.SwitchToAutoFilter();
				Assert.Equal(new[] { 1, 3, 5, 7, 9, 11, 13, 15 }, screen.gridControl.ShownRows.Cast<TRow>().Select(r => ((Task)r.Tag).ID).ToArray());
				Screenshot(main, "gantt-auto-filter");
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void ResourceFilterHoldsWhileTheAutoFilterIsOn()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				SResourceSheet screen = Assert.IsType<SResourceSheet>(Show(main, "Resource Sheet", ScreenTypes.RESOURCE_SHEET));
				main.menuProjectAutoFilter_Click(null, EventArgs.Empty);
				Assert.True(main.mFile.AutoFilterActive);

				// A filter on the resource's name, applied as the Project > Filtered for menu does.
				Filter filter = Velvario.Tests.Views.ViewTests.NameEquals("Second Resource", ClassType.RESOURCE, HPV7Lib.FIELD_RESOURCE_NAME);
				main.mFile.Filters.Add(filter);
				main.SwitchToFilter(filter.Name, false);
				Assert.Equal(new[] { "Second Resource" }, Names(screen.gridControl));
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void HideInsertAndCopyWorkOnTheViewsTable()
		{
			MainSolo main = Open("task-links-project2003-mpp9.mpp");
			try
			{
				STaskSheet screen = (STaskSheet)Show(main, "Task Sheet", ScreenTypes.TASK_SHEET);
				GridControl grid = screen.gridControl;
				Table table = screen.View.Table;
				int columns = grid.TColumns.Count;
				TColumn duration = grid.TColumns.Cast<TColumn>().First(c => c.FieldType == TaskFieldConstants.Duration);
				int at = grid.TColumns.IndexOf(duration);

				// A click on the title selects the column; Hide takes it out of the grid and the
				// table.
				grid.SelectColumn(at, false);
				Assert.True(screen.CanHide);
				screen.HideColumn();
				Assert.Equal(columns - 1, grid.TColumns.Count);
				Assert.Null(table.getColumn(29));
				Assert.All(grid.TRows.Cast<TRow>(), r => Assert.Equal(columns - 1, r.Cells.Count));

				// Inserting a Duration column puts it back where it was, with the tasks' values.
				grid.InsertColumn(new Column(table, TaskFieldConstants.Duration, 10, 2, 3, null, false), at);
				Assert.Equal(29, grid.TColumns[at].FieldType);
				Assert.Equal(29, ((Column)table.Columns[at]).FieldType);
				Task task2 = (Task)grid.TRows[1].Tag;
				Assert.Equal(task2.GetTaskFieldText(29, grid.DatePattern, main.mFile.Lang), ((TCell)grid.TRows[1].Cells[at]).Text);

				// Copy takes the selected rows, a line each, their cells in column order.
				grid.SelectRow(grid.TRows[0], 1, false, false);
				grid.SelectRow(grid.TRows[1], 1, false, true);
				string[] lines = grid.GetSelectionText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				Assert.Equal(2, lines.Length);
				string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
				Assert.StartsWith("1" + separator, lines[0]);
				Assert.Contains("Task 2", lines[1]);
				Assert.Equal(new[] { grid.TRows[0].Tag, grid.TRows[1].Tag }, screen.GetSelectedItems().Cast<object>().ToArray());
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void SplitWindowShowsTheTasksSelectedAbove()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				STaskSheet upper = (STaskSheet)Show(main, "Task Sheet", ScreenTypes.TASK_SHEET);
				upper.gridControl.SelectRow(upper.gridControl.TRows[7], 1, false, false);
				main.menuSplit_Activate(null, EventArgs.Empty);
				STaskSheet lower = Assert.IsType<STaskSheet>(main.lowerView);
				Assert.Equal(new[] { "Related Task 1a" }, Names(lower.gridControl));

				// A new selection above changes the rows below.
				upper.gridControl.SelectRow(upper.gridControl.TRows[8], 1, false, false);
				upper.gridControl.SelectRow(upper.gridControl.TRows[9], 1, true, false);
				Assert.Equal(new[] { "Related Task 1b", "Related Task 2a" }, Names(lower.gridControl));
				Screenshot(main, "split-window");
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void FindSelectsTheNextTaskWhoseNameMatches()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				STaskSheet screen = (STaskSheet)Show(main, "Task Sheet", ScreenTypes.TASK_SHEET);
				ScreenControl.FindTasks_Status.FindWhat = "related task 3";
				screen.FindTasks_status.FieldType = TaskFieldConstants.Name;
				screen.FindTasks_status.MatchCase = false;
				screen.gridControl.Collapse(screen.gridControl.TRows[6]);
				screen.FindTasks_Initiate();
				Assert.True(screen.FindTasks_FindNext());
				Assert.Equal("Related Task 3a", ((Task)screen.GetSelectedItems()[0]).Name);
				// The collapsed summary opens to show the task found.
				Assert.Contains("Related Task 3a", Names(screen.gridControl));
				Assert.True(screen.FindTasks_FindNext());
				Assert.Equal("Related Task 3b", ((Task)screen.GetSelectedItems()[0]).Name);
				Assert.False(screen.FindTasks_FindNext());

				screen.FindTasks_status.Direction = ScreenControl.FindTasks_Status.EDirection.Up;
				Assert.True(screen.FindTasks_FindNext());
				Assert.Equal("Related Task 3a", ((Task)screen.GetSelectedItems()[0]).Name);
			}
			finally
			{
				ScreenControl.FindTasks_Status.FindWhat = "";
				main.Dispose();
			}
		}

		[Fact]
		public void TimescaleUnitsFollowWeekAndYearStarts()
		{
			DateTime wednesday = new DateTime(2014, 10, 22, 13, 30, 0);
			Assert.Equal(new DateTime(2014, 10, 19), GanttUnit.SetStart(wednesday, UnitsTypes.Weeks, 1, 0));
			Assert.Equal(new DateTime(2014, 10, 20), GanttUnit.SetStart(wednesday, UnitsTypes.Weeks, 1, 1));
			Assert.Equal(new DateTime(2014, 10, 21), GanttUnit.SetStart(wednesday, UnitsTypes.ThirdsOfMonths, 1, 0));
			// A fiscal year from April: the quarter holding October starts in October, the year in April.
			Assert.Equal(new DateTime(2014, 10, 1), GanttUnit.SetStart(wednesday, UnitsTypes.Quarters, 4, 0));
			Assert.Equal(new DateTime(2014, 4, 1), GanttUnit.SetStart(wednesday, UnitsTypes.Years, 4, 0));
			Assert.Equal(new DateTime(2014, 10, 23), GanttUnit.SetFinish(wednesday, UnitsTypes.Days, 1, 0));
			Assert.Equal(new DateTime(2014, 11, 1), GanttUnit.AddUnit(new DateTime(2014, 10, 21), UnitsTypes.ThirdsOfMonths, 1));
			Assert.Equal(new DateTime(2014, 9, 21), GanttUnit.AddUnit(new DateTime(2014, 10, 1), UnitsTypes.ThirdsOfMonths, -1));

			// Whole cells of two days from the 17th, rounded down also before the start.
			DateTime start = new DateTime(2014, 10, 17);
			Assert.Equal(2, GanttUnit.UnitsDifCount(start, new DateTime(2014, 10, 22), UnitsTypes.Days, 2));
			Assert.Equal(-1, GanttUnit.UnitsDifCount(start, new DateTime(2014, 10, 16), UnitsTypes.Days, 2));
			Assert.Equal(new DateTime(2014, 10, 23), GanttUnit.SetFinishCount(start, new DateTime(2014, 10, 22, 8, 0, 0), UnitsTypes.Days, 1, 0, 2));
			Assert.Equal(2, GanttUnit.UnitsDif(new DateTime(2014, 1, 31), new DateTime(2014, 3, 31), UnitsTypes.Months));

			// The bottom tier may not be coarser than the middle one.
			Assert.True(GanttUnit.Compare(UnitsTypes.Days, 7, UnitsTypes.Weeks, 1));
			Assert.False(GanttUnit.Compare(UnitsTypes.Days, 8, UnitsTypes.Weeks, 1));
		}

		/// <summary>
		/// Runs a print command of the main window, accepting its print dialog, and returns the
		/// PDF the CUPS queue of .ci/setup-print.sh writes.
		/// </summary>
		private static string PrintToPdf(MainSolo main)
		{
			const string folder = "/var/spool/cups-pdf/out";
			string[] before = Directory.GetFiles(folder, "*.pdf");
			using (System.Windows.Forms.Timer accept = new System.Windows.Forms.Timer { Interval = 300 })
			{
				accept.Tick += Velvario.Tests.Print.PrintTestDocument.AcceptDialogs;
				accept.Start();
				main.menuFilePrint_Click(null, EventArgs.Empty);
			}
			for (int wait = 0; wait < 600; wait++, Thread.Sleep(100))
			{
				string pdf = Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault();
				if (pdf != null && Run("pdfinfo", pdf).Contains("Pages:"))
					return pdf;
			}
			throw new Exception("no PDF came out of the queue");
		}

		private static string Run(string tool, string args)
		{
			using (Process p = Process.Start(new ProcessStartInfo(tool, args) { RedirectStandardOutput = true, UseShellExecute = false }))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		private static int PdfPages(string pdf)
		{
			return int.Parse(Run("pdfinfo", pdf).Split('\n').First(l => l.StartsWith("Pages:")).Substring(6).Trim());
		}

		/// <summary>
		/// The number of pages the screen lays out on the default printer's page.
		/// </summary>
		private static int PagesOnPaper(STaskSheet screen)
		{
			screen.PrintStart(Velvario.PrintEngine.PrintEngine.GetUsefulAreaOfThePage(screen.PageSettings.GetPrinterSettings().DefaultPageSettings));
			return screen.NumberOfPages;
		}

		[Fact]
		public void GanttChartAndTaskSheetPrintTheirTasksToThePdfQueue()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Assert.True(main.PrinterAvailable, "the print tests' PDF queue");
				string[] tasks = main.mFile.AllTasks.Cast<Task>().Where(t => t.UniqueID != 0).Select(t => t.Name).ToArray();

				SGanttChart gantt = Assert.IsType<SGanttChart>(main.activeView);
				Assert.True(gantt.CanPrint && gantt.HasPrintData());
				int pages = PagesOnPaper(gantt);
				string pdf = PrintToPdf(main);
				Assert.Equal(pages, PdfPages(pdf));
				string text = Run("pdftotext", pdf + " -");
				Assert.All(tasks, name => Assert.Contains(name, text));
				// The bars print: right of the columns, Second Task's row (the project's length) is
				// mostly blue (First Task above it is a summary task: its bar is black). The bar is
				// patterned, so a column counts when one of the row's middle three pixels is blue.
				string words = Run("pdftotext", "-bbox -f 1 -l 1 " + pdf + " -");
				Func<string, Match> word = w => Regex.Match(words, "xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\" xMax=\"([0-9.]+)\" yMax=\"([0-9.]+)\">" + w + "<");
				Func<Match, int, int> at = (m, i) => (int)float.Parse(m.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture);
				int left = at(word("Finish"), 3) + 10, row = (at(word("Second"), 2) + at(word("Second"), 4)) / 2;
				string png = Path.Combine(Path.GetTempPath(), "gantt-print");
				Run("pdftoppm", "-r 72 -png -f 1 -l 1 -singlefile " + pdf + " " + png);
				using (Bitmap page = new Bitmap(png + ".png"))
				{
					int blue = Enumerable.Range(left, page.Width - 60 - left).Count(x => Enumerable.Range(row - 1, 3).Any(y => { Color c = page.GetPixel(x, y); return c.B - c.R > 15; }));
					Assert.True(blue > (page.Width - 60 - left) / 2, blue + " blue pixels in the row");
				}

				STaskSheet sheet = (STaskSheet)Show(main, "Task Sheet", ScreenTypes.TASK_SHEET);
				sheet.View.Footer_RTF_Center = "Page &[Page] of &[Pages]";
				pages = PagesOnPaper(sheet);
				pdf = PrintToPdf(main);
				Assert.Equal(pages, PdfPages(pdf));
				text = Run("pdftotext", pdf + " -");
				Assert.All(tasks, name => Assert.Contains(name, text));
				Assert.Contains("Page " + pages + " of " + pages, text);

				// Print Preview opens on the first page.
				float shown = 0;
				using (System.Windows.Forms.Timer look = new System.Windows.Forms.Timer { Interval = 1000 })
				{
					look.Tick += (o, e) =>
					{
						look.Stop();
						PrintPreview2 preview = PrintPreview2.OpenedInstance;
						shown = ((VelvarioCustomControls.HSimpleUpAndDown)preview.Controls.Find("soloNumericUpDown_Page", true)[0]).Amount;
						preview.Close();
					};
					look.Start();
					main.menuFilePrintPreview_Click(null, EventArgs.Empty);
				}
				Assert.Equal(1, shown);
			}
			finally
			{
				main.Dispose();
			}
		}

		private static STaskSheet.PrintPageInfo PrintedPage(STaskSheet screen, int index)
		{
			return (STaskSheet.PrintPageInfo)screen.PrintPages[index];
		}

		[Fact]
		public void PagesCutTheRowsTheColumnsAndTheTimescaleAsThePageSetupSays()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				STaskSheet sheet = (STaskSheet)Show(main, "Task Sheet", ScreenTypes.TASK_SHEET);
				ViewData view = sheet.View;
				view.Header_RTF_Left = view.Header_RTF_Center = view.Header_RTF_Right = "";
				view.Footer_RTF_Left = view.Footer_RTF_Center = view.Footer_RTF_Right = "";
				AdvancedPrintSettings settings = sheet.PageSettings;
				settings.PrintNotes = false;
				GridControl grid = sheet.gridControl;
				int rowHeight = grid.TRowEmpty.Height;

				// Five rows a page (under the titles) and the columns in pages 300 wide: every
				// shown row on one page of each column of pages, every column once on each row.
				sheet.PrintStart(new RectangleF(0, 0, 300, grid.HeaderHeight + 5 * rowHeight + 2));
				int across = sheet.NumberOfColumns;
				Assert.True(across > 1);
				Assert.Equal(5 * across, sheet.NumberOfPages);
				Assert.Equal(5, sheet.NumberOfRows);
				for (int page = 0; page < sheet.NumberOfPages; page++)
				{
					STaskSheet.PrintPageInfo info = PrintedPage(sheet, page);
					Assert.Equal(page / across * 5, info.Rows.X);
					Assert.Equal(page / across < 4 ? 5 : grid.ShownRows.Count - 20, info.Rows.Y);
					Assert.True(info.Columns.Count == 1 || info.Columns.Cast<TColumn>().Sum(c => c.Width) <= 300);
				}
				Assert.Equal(grid.TColumns.Cast<TColumn>(), Enumerable.Range(0, across).SelectMany(p => PrintedPage(sheet, p).Columns.Cast<TColumn>()));

				// The first two columns again on every page; at half the size twice as much fits.
				settings.PrintColumns = true;
				settings.PrintColumnsCount = 2;
				sheet.PrintStart(new RectangleF(0, 0, 300, grid.HeaderHeight + 5 * rowHeight + 2));
				Assert.All(sheet.PrintPages.Cast<STaskSheet.PrintPageInfo>(), p => Assert.Equal(new[] { grid.TColumns[0], grid.TColumns[1] }, p.Columns.Cast<TColumn>().Take(2)));
				settings.PrintColumns = false;
				settings.AdjustTo = 50;
				sheet.PrintStart(new RectangleF(0, 0, 300, grid.HeaderHeight / 2 + 5 * rowHeight + 2));
				Assert.Equal(10, PrintedPage(sheet, 0).Rows.Y);

				// Fit to one page lowers the scale until all fits.
				settings.Scaling = ScalingType.Fit;
				settings.FitTo = new Size(1, 1);
				sheet.PrintStart(new RectangleF(0, 0, 300, 200));
				Assert.Equal(1, sheet.NumberOfPages);
				Assert.True(sheet.PrintZoom < 50);
				settings.Scaling = ScalingType.Adjust;
				settings.AdjustTo = 100;

				// The notes of the three tasks that have them follow on a page of their own.
				settings.PrintNotes = true;
				sheet.PrintStart(new RectangleF(0, 0, 700, 1000));
				Assert.Equal(2, sheet.NumberOfPages);
				Velvario.HPV_Solo.Screens.Print.PageInfoNotes notes = Assert.IsType<Velvario.HPV_Solo.Screens.Print.PageInfoNotes>(sheet.PrintPages[1]);
				Assert.Equal(new[] { "First Task", "Second Task", "Third task" }, notes.Tasks.Cast<Task>().Select(t => t.Name));

				// The Gantt Chart prints the columns left of its splitter, then its timescale:
				// the page setup's dates in whole days, 10 of 21 pixels a page beside no column.
				SGanttChart gantt = (SGanttChart)Show(main, "Task Gantt", ScreenTypes.GANTT_CHART);
				settings = gantt.PageSettings;
				settings.PrintNotes = false;
				settings.PrintLegend = LegendType.None;
				gantt.UpdateSplitterPosition(0);
				settings.Timescale = TimescaleType.Dates;
				settings.TimescaleStart = new DateTime(2003, 1, 6);
				settings.TimescaleFinish = new DateTime(2003, 2, 5);
				gantt.PrintStart(new RectangleF(0, 0, 215, 1000));
				Assert.Equal(1, gantt.NumberOfRows);
				Assert.Equal(3, gantt.NumberOfPages);
				Assert.All(gantt.PrintPages.Cast<STaskSheet.PrintPageInfo>(), p => Assert.Empty(p.Columns));
				Assert.Equal(new[] { 0, 1, 2 }, gantt.PrintPages.Cast<STaskSheet.PrintPageInfo>().Select(p => p.ChartPage));

				// The legend on a page of its own comes after them.
				settings.PrintLegend = LegendType.LegendPage;
				gantt.PrintStart(new RectangleF(0, 0, 215, 1000));
				Assert.Equal(4, gantt.NumberOfPages);
				Assert.True(PrintedPage(gantt, 3).Legend);

				// The printed days of the timescale are as wide as the bars' days: the ticks of
				// the bottom tier (below the middle one, 17 pixels high, and under its labels) are
				// 21 pixels apart.
				using (Bitmap bitmap = new Bitmap(215, 1000))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					gantt.PrintPage(new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(0, 0, 215, 1000), new Rectangle(0, 0, 215, 1000), new System.Drawing.Printing.PageSettings()), 0);
					int[] ticks = Enumerable.Range(1, 210).Where(x => bitmap.GetPixel(x, 30).ToArgb() != Color.White.ToArgb()).ToArray();
					Assert.Equal(10, ticks.Length);
					Assert.All(ticks.Skip(1).Zip(ticks, (b, a) => b - a), d => Assert.Equal(21, d));
				}
			}
			finally
			{
				main.Dispose();
			}
		}
	}
}
