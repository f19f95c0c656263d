using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Screens.Calendar;
using Velvario.HPV_Solo.Screens.Network_Diagram;
using Velvario.HPV_Solo.Screens.Resource_Graph;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Screens
{
	// The desktop's Network Diagram, Calendar and Resource Graph on sample projects opened in the
	// main window behind the licence (the set-up the licence form does, then MainSolo with the file
	// named on the command line). The sample files hold only some of these views, so a test adds
	// the view it needs as a copy of one the file has, as the file would hold it, and switches to
	// it. Each view is also saved as a screenshot in the folder SCREENSHOTS names.
	[Collection("WinForms")]
	public class ScreenTests
	{
		internal static string FindTestData(string name)
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(Path.Combine(dir.FullName, "data"), name);
				if (File.Exists(path))
					return path;
			}
			throw new FileNotFoundException(name);
		}

		internal static MainSolo Open(string sample)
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

			MainSolo.cmdFile = FindTestData(sample);
			try
			{
				MainSolo main = new MainSolo();
				Rectangle screen = Screen.PrimaryScreen.WorkingArea;
				main.Location = screen.Location;
				main.Size = new Size(Math.Min(1100, screen.Width), Math.Min(700, screen.Height));
				main.Show();
				return main;
			}
			finally
			{
				MainSolo.cmdFile = null;
			}
		}

		/// <summary>
		/// The file's view of the given name, or one added as a copy of a single view the file
		/// has (of the same items when it can), showing the given screen; then the main window
		/// switches to it.
		/// </summary>
		internal static ScreenControl Show(MainSolo main, string name, ScreenTypes type, ClassType items)
		{
			MPPFile file = main.mFile;
			if (!file.Views.ContainsKey(name))
			{
				ViewData model = null;
				foreach (ViewData v in file.Views.Values)
					if (v.Layout == ViewData.LayoutType.SingleView && (model == null || (v.ItemsType == items && model.ItemsType != items)))
						model = v;
				ViewData view = (ViewData)model.Clone();
				view.Name = name;
				view.ScreenType = type;
				view.ItemsType = items;
				if (items != model.ItemsType || type == ScreenTypes.NETWORK_DIAGRAM || type == ScreenTypes.RESOURCE_GRAPH || type == ScreenTypes.CALENDAR)
				{
					view.TableName = "";
					view.Table = null;
				}
				view.BarStyles = null;
				view.Filter = null;
				view.Group = null;
				view.mFile = file;
				view.SetRel(file);
				// A file that holds no view on these items holds no table for them either,
				if (view.Table == null)
					view.Table = new Table(view.TableName, items == ClassType.RESOURCE, file.Lang);
				// Nor filters or groups for them.
				if (view.Filter == null)
				{
					view.Filter = new Filter();
					view.Filter.Type = items;
					view.Filter.Name = "All";
					file.Filters.Add(view.Filter);
				}
				if (view.Group == null)
				{
					view.Group = new Group();
					view.Group.Type = items;
					view.Group.Name = "No Group";
					file.Groups.Add(view.Group);
				}
				file.Views[name] = view;
				main.ConstructViews();
			}
			main.SwitchToView(name);
			Application.DoEvents();
			return main.activeView;
		}

		internal static void Screenshot(Form form, string name)
		{
			string folder = Environment.GetEnvironmentVariable("SCREENSHOTS");
			if (string.IsNullOrEmpty(folder))
				return;
			form.Refresh();
			Application.DoEvents();
			try
			{
				Directory.CreateDirectory(folder);
				Rectangle shown = Rectangle.Intersect(form.Bounds, Screen.FromControl(form).Bounds);
				using (Bitmap bitmap = new Bitmap(shown.Width, shown.Height))
				{
					using (Graphics g = Graphics.FromImage(bitmap))
						g.CopyFromScreen(shown.Location, Point.Empty, shown.Size);
					bitmap.Save(Path.Combine(folder, name + ".png"));
				}
			}
			catch (Exception)
			{
				// The screenshot is for people to look at; the assertions do not need it.
			}
		}

		[Fact]
		public void NetworkDiagramShowsABoxPerTaskAndALinkPerPredecessor()
		{
			MainSolo main = Open("task-links-project2003-mpp9.mpp");
			try
			{
				SNetworkDiagram screen = Assert.IsType<SNetworkDiagram>(Show(main, "Network Diagram", ScreenTypes.NETWORK_DIAGRAM, ClassType.TASK));
				Screenshot(main, "network-diagram");
				NetworkDiagram diagram = screen.networkDiagram;

				// 16 tasks in pairs: each "Task 2" follows its "Task 1" one column to the right, on
				// the same row, and each link joins the two.
				Assert.Equal(16, diagram.Tasks.Count);
				Hashtable byID = new Hashtable();
				foreach (NetworkDiagram.NetworkTask box in diagram.Tasks)
					byID[box.MppTask.ID] = box;
				for (int id = 1; id < 16; id += 2)
				{
					NetworkDiagram.NetworkTask first = (NetworkDiagram.NetworkTask)byID[id];
					NetworkDiagram.NetworkTask second = (NetworkDiagram.NetworkTask)byID[id + 1];
					Assert.Equal(first.Position.X + 1, second.Position.X);
					Assert.Equal(first.Position.Y, second.Position.Y);
				}
				foreach (NetworkDiagram.Line line in diagram.Lines)
				{
					Assert.Equal(line.first.MppTask.ID + 1, line.last.MppTask.ID);
					bool predecessor = false;
					foreach (MPPRelation relation in line.last.MppTask.Predecessors)
						predecessor |= relation.RelTask == line.first.MppTask;
					Assert.True(predecessor);
				}

				// A box is 250 by 72 pixels at 100 %, boxes 1.2 box sizes apart; a click on the
				// box of task 4 selects it.
				NetworkDiagram.NetworkTask task4 = (NetworkDiagram.NetworkTask)byID[4];
				Point where = task4.PositionPixels(new Point(-diagram.Offset.X, -diagram.Offset.Y), 100);
				Assert.Equal(new Size(250, 72), task4.SizePixels(100));
				Assert.Equal(300 * task4.Position.X - diagram.Offset.X, where.X);
				Assert.Same(task4, screen.TaskAt(new Point(where.X + 10, where.Y + 10)));
				Assert.Null(screen.TaskAt(new Point(where.X + 260, where.Y + 10)));
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void NetworkDiagramZoomsInSteps()
		{
			MainSolo main = Open("task-links-project2003-mpp9.mpp");
			try
			{
				SNetworkDiagram screen = (SNetworkDiagram)Show(main, "Network Diagram", ScreenTypes.NETWORK_DIAGRAM, ClassType.TASK);
				Size full = screen.networkDiagram.SizePixels;
				screen.ZoomOut();
				screen.ZoomOut();
				Assert.Equal(50, screen.panel.Zoom);
				Size half = screen.networkDiagram.SizePixels;
				Assert.InRange(half.Width, full.Width / 2 - 2, full.Width / 2 + 2);
				screen.ZoomOut();
				Assert.False(screen.CanZoomOut);
				screen.ZoomOut();
				Assert.Equal(25, screen.panel.Zoom);
				for (int i = 0; i < 10; i++)
					screen.ZoomIn();
				Assert.Equal(200, screen.panel.Zoom);
				Assert.False(screen.CanZoomIn);
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void NetworkDiagramPrintsInPagesOfThePageSize()
		{
			MainSolo main = Open("task-links-project2003-mpp9.mpp");
			try
			{
				SNetworkDiagram screen = (SNetworkDiagram)Show(main, "Network Diagram", ScreenTypes.NETWORK_DIAGRAM, ClassType.TASK);
				Assert.True(main.PrinterAvailable, "the print tests' PDF queue");
				screen.PageSettings.PrintLegend = LegendType.None;
				screen.PageSettings.PrintNotes = false;
				Size diagram = screen.networkDiagram.SizePixels;

				// Pages of 300 by 200 pixels (less the page setup's header and footer) cover the
				// diagram in columns and rows; every box is on a page, a box across a page edge on
				// each page it touches.
				screen.PrintStart(new RectangleF(0, 0, 300, 200));
				Size page = screen.printComputations.UsefulPageSize;
				Assert.Equal(300, page.Width);
				int columns = (diagram.Width + page.Width - 1) / page.Width, rows = (diagram.Height + page.Height - 1) / page.Height;
				Assert.Equal(columns, screen.NumberOfColumns);
				Assert.Equal(rows, screen.NumberOfRows);
				Assert.Equal(columns * rows, screen.NumberOfPages);
				ArrayList printed = new ArrayList();
				foreach (Velvario.HPV_Solo.Screens.Print.PageInfoNetwork info in screen.printComputations.PagesInfo)
					foreach (NetworkDiagram.NetworkTask box in info.Tasks)
						if (!printed.Contains(box))
							printed.Add(box);
				Assert.Equal(screen.networkDiagram.Tasks.Count, printed.Count);

				// The legend on a page of its own adds one page.
				screen.PageSettings.PrintLegend = LegendType.Separate;
				screen.PrintStart(new RectangleF(0, 0, 300, 200));
				Assert.Equal(columns * rows + 1, screen.NumberOfPages);
				Assert.False(screen.IsPageBlank(screen.NumberOfPages - 1));
				screen.PrintEnd();
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void AnMsProjectXmlProjectShowsABoxPerTaskAndRefusesToPrintAnEmptyView()
		{
			MainSolo main = Open("task-links-project2013-mspdi.xml");
			try
			{
				// Its views are the default ones: a box for each of the 16 tasks under the
				// project's summary task.
				SNetworkDiagram screen = Assert.IsType<SNetworkDiagram>(Show(main, "Network Diagram", ScreenTypes.NETWORK_DIAGRAM, ClassType.TASK));
				Assert.Equal(16, screen.networkDiagram.Tasks.Count);

				// It has no resources: File > Print of the Resource Graph says there is no data
				// to print, as Page Setup does, instead of opening the print dialog.
				Show(main, "Resource Graph", ScreenTypes.RESOURCE_GRAPH, ClassType.RESOURCE);
				Assert.True(main.PrinterAvailable, "the print tests' PDF queue");
				ArrayList shown = new ArrayList();
				using (Timer close = new Timer { Interval = 500 })
				{
					close.Tick += (o, e) =>
					{
						foreach (Form form in Application.OpenForms)
							if (form.Modal)
							{
								// Mono's message box keeps its text in a field of its own.
								System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
								shown.Add(text != null ? text.GetValue(form) : form.Text);
								form.Close();
								return;
							}
					};
					close.Start();
					main.menuFilePrint_Click(null, EventArgs.Empty);
				}
				Assert.Equal(new object[] { "There is no data to print." }, shown.ToArray());
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void CalendarPutsEachTaskOnTheWeeksItSpans()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				SCalendar screen = Assert.IsType<SCalendar>(Show(main, "Calendar", ScreenTypes.CALENDAR, ClassType.TASK));
				Screenshot(main, "calendar");
				CalendarMPP calendar = screen.calendarMPP;
				DateTime start = main.mFile.ProjectHeader.StartDate.Date;
				DateTime week = start.AddDays(-(int)start.DayOfWeek);

				// With room for no bar line, every bar of a week is listed as hidden: the view's tasks
				// that are not summaries and cross that week.
				for (int w = 0; w < 3; w++, week = week.AddDays(7))
				{
					SortedList hidden = new SortedList();
					calendar.AddOverflowForWeek(week, hidden, CalendarMPP.TaskHeight);
					ArrayList names = new ArrayList();
					foreach (OverflowTask task in hidden.Values)
						names.Add(task.Name);
					ArrayList expected = new ArrayList();
					foreach (Task t in screen.View.AllTasks)
						if (!t.IsNull && !t.Summary.Bool && (DateTime)t.Start < week.AddDays(7) && (DateTime)t.Finish > week)
							expected.Add(t.Name);
					names.Sort();
					expected.Sort();
					Assert.Equal(expected.ToArray(), names.ToArray());
				}

				// A milestone fills its day: a click on the day's first bar line that holds it
				// selects it once the week is drawn.
				Task milestone = null;
				foreach (Task t in main.mFile.AllTasks)
					if (!t.IsNull && t.Milestone.Bool && !t.Summary.Bool)
						milestone = t;
				Assert.NotNull(milestone);
				DateTime day = milestone.Start.Date;
				DateTime sunday = day.AddDays(-(int)day.DayOfWeek);
				bool found = false;
				using (Bitmap bitmap = new Bitmap(700, 400))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					for (int line = 0; line < 20 && !found; line++)
					{
						if (calendar.SelectTask(day, line, 0.5))
						{
							calendar.DrawWeekTasks(g, sunday, 400, 100, new Point(0, 0), false);
							found = calendar.Selected == milestone;
						}
					}
				}
				Assert.True(found);
				Assert.False(calendar.SelectTask(day, 25, 0.5));
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void SwitchingFromThePaintedGanttChartToTheCalendarAndBackKeepsTheWindow()
		{
			// Mono hands an exception thrown while a control paints to Application.ThreadException.
			ArrayList thrown = new ArrayList();
			System.Threading.ThreadExceptionEventHandler record = (o, e) => thrown.Add(e.Exception);
			Application.ThreadException += record;
			MainSolo main = Open("sample.mpp");
			try
			{
				Assert.IsType<Velvario.HPV_Solo.Screens.Gantt_Chart.SGanttChart>(main.activeView);
				main.Refresh();
				Application.DoEvents();
				main.SwitchToView("Calendar");
				main.Refresh();
				Application.DoEvents();
				Assert.IsType<SCalendar>(main.activeView);
				main.SwitchToView("Gantt Chart");
				main.Refresh();
				Application.DoEvents();
				Assert.IsType<Velvario.HPV_Solo.Screens.Gantt_Chart.SGanttChart>(main.activeView);
				Assert.Empty(thrown);
				Assert.True(main.Visible && !main.IsDisposed);
			}
			finally
			{
				Application.ThreadException -= record;
				main.Dispose();
			}
		}

		[Fact]
		public void CalendarPrintsTheProjectsMonths()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				SCalendar screen = (SCalendar)Show(main, "Calendar", ScreenTypes.CALENDAR, ClassType.TASK);
				Assert.True(main.PrinterAvailable, "the print tests' PDF queue");
				// The project runs from January to March 2003: a page a month, or two months a
				// page.
				screen.PageSettings.PrintMonthsPerPage = 1;
				screen.PrintStart(new RectangleF(0, 0, 700, 900));
				Assert.Equal(3, screen.NumberOfPages);
				screen.PageSettings.PrintMonthsPerPage = 2;
				screen.PrintStart(new RectangleF(0, 0, 700, 900));
				Assert.Equal(2, screen.NumberOfPages);
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void PrintPreviewOpensOnTheFirstPageOfEachScreen()
		{
			MainSolo main = Open("sample.mpp");
			try
			{
				Assert.True(main.PrinterAvailable, "the print tests' PDF queue");
				Show(main, "Network Diagram", ScreenTypes.NETWORK_DIAGRAM, ClassType.TASK);
				Show(main, "Calendar", ScreenTypes.CALENDAR, ClassType.TASK);
				Show(main, "Resource Graph", ScreenTypes.RESOURCE_GRAPH, ClassType.RESOURCE);
				foreach (string name in new[] { "Network Diagram", "Calendar", "Resource Graph" })
				{
					// The preview asks for the number of pages before it starts the printout.
					main.SwitchToView(name);
					float shown = 0, pages = 0;
					using (Timer look = new Timer { Interval = 1000 })
					{
						look.Tick += (o, e) =>
						{
							look.Stop();
							Velvario.Print.PrintPreview2 preview = Velvario.Print.PrintPreview2.OpenedInstance;
							VelvarioCustomControls.HSimpleUpAndDown page = (VelvarioCustomControls.HSimpleUpAndDown)preview.Controls.Find("soloNumericUpDown_Page", true)[0];
							shown = page.Amount;
							pages = page.MaximumAmount;
							preview.Close();
						};
						look.Start();
						main.menuFilePrintPreview_Click(null, EventArgs.Empty);
					}
					Assert.Equal(1, shown);
					Assert.True(pages >= 1, name);
				}
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void ResourceGraphDrawsTheResourcePeakUnitsPerDay()
		{
			MainSolo main = Open("assignment-assignments-project2003-mpp9.mpp");
			try
			{
				SResourceGraph screen = Assert.IsType<SResourceGraph>(Show(main, "Resource Graph", ScreenTypes.RESOURCE_GRAPH, ClassType.RESOURCE));
				Screenshot(main, "resource-graph");
				Assert.Equal("Resource 1", screen.CurrentResource.Name);

				// Resource 1 works full time on Task 1 from Monday 4 to Friday 15 January 2016:
				// the graph starts on the 4th with one day a column, a bar up to the 100 % line on
				// each working day and none on the weekend.
				PanelResGraph panel = screen.controlRight.panel;
				int unit = screen.resGraph.unit.width;
				Assert.Equal(Velvario.HPV_Solo.Screens.Common.Unit.Days, screen.resGraph.unit.bottomUnitsIndex);
				using (Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
				{
					// What the right pane paints.
					using (Graphics g = Graphics.FromImage(bitmap))
						screen.resGraph.DrawRight(g);
					int y = 2 * Velvario.HPV_Solo.Screens.Common.Unit.TierHeight + 6;
					for (int day = 0; day < 12; day++)
					{
						Color c = bitmap.GetPixel(day * unit + unit / 2, y);
						bool weekend = day == 5 || day == 6;
						Assert.Equal(weekend ? Color.White.ToArgb() : Color.CornflowerBlue.ToArgb(), c.ToArgb());
					}
				}

				// The scroll bar under the left pane steps to the next resource.
				screen.ShowResource(1);
				Assert.Equal("Resource 2", screen.CurrentResource.Name);
				Assert.Equal("Resource 2", ((Resource)screen.GetSelectedItems()[0]).Name);
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void ResourceGraphPrintsThePeakUnitsOverTheProjectsDays()
		{
			MainSolo main = Open("assignment-assignments-project2003-mpp9.mpp");
			try
			{
				SResourceGraph screen = (SResourceGraph)Show(main, "Resource Graph", ScreenTypes.RESOURCE_GRAPH, ClassType.RESOURCE);
				Assert.True(main.PrinterAvailable, "the print tests' PDF queue");
				// The 12 days of the project fit on a wide page; a page 100 pixels wider than the
				// scale takes a few days each.
				screen.PrintStart(new RectangleF(0, 0, 900, 500));
				Assert.Equal(1, screen.NumberOfPages);
				screen.PrintStart(new RectangleF(0, 0, 100 + 4 * screen.resGraph.unit.width, 500));
				Assert.InRange(screen.NumberOfPages, 3, 4);
				screen.PrintEnd();
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void ResourceGraphZoomsThroughTheUnits()
		{
			MainSolo main = Open("assignment-assignments-project2003-mpp9.mpp");
			try
			{
				SResourceGraph screen = (SResourceGraph)Show(main, "Resource Graph", ScreenTypes.RESOURCE_GRAPH, ClassType.RESOURCE);
				Velvario.HPV_Solo.Screens.Common.Unit unit = screen.resGraph.unit;
				// Weeks over days to start with; out goes to months over weeks, then years over
				// months; in goes back, then to days alone, wider and wider.
				Assert.Equal(2, unit.topUnitsIndex);
				screen.ZoomOut();
				Assert.Equal(new[] { 1, 2 }, new[] { unit.topUnitsIndex, unit.bottomUnitsIndex });
				screen.ZoomOut();
				Assert.Equal(new[] { 0, 1 }, new[] { unit.topUnitsIndex, unit.bottomUnitsIndex });
				screen.ZoomIn();
				screen.ZoomIn();
				screen.ZoomIn();
				Assert.Equal(new[] { 3, 3, 2 }, new[] { unit.topUnitsIndex, unit.bottomUnitsIndex, unit.sizeIndex });
				screen.ZoomIn();
				Assert.Equal(4, unit.sizeIndex);
				Assert.False(screen.CanZoomIn);
				Assert.True(screen.CanZoomOut);
			}
			finally
			{
				main.Dispose();
			}
		}
	}
}
