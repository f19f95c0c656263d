using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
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
	// The views of issue 9 on sample.mpp (23 tasks: "First Task", "Recurring Task", "Task
	// Relationships" and their subtasks, two resources), loaded into the main window behind the
	// licence: the set-up the licence form does, then MainSolo with the file on its command line.
	// The file holds the Gantt Chart and the Resource Sheet; a Task Sheet and a Tracking Gantt are
	// added to it as a project file holds them (a view of the Entry table), then the views are
	// made again. A picture of each view goes to /work/screens.
	[Collection("MainSolo")]
	public class GridViewTests : IDisposable
	{
		private readonly MainSolo main;

		public GridViewTests()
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

			MainSolo.cmdFile = Path.Combine(Views.LanguageFileTests.RepoRoot, "tests", "data", "sample.mpp");
			main = new MainSolo();
			main.Size = new Size(1000, 600);
			main.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			MainSolo.cmdFile = null;
			main.Dispose();
		}

		private void AddView(string name, ScreenTypes screenType)
		{
			ViewData view = (ViewData)main.mFile.Views["Gantt Chart"].Clone();
			view.Name = name;
			view.ScreenType = screenType;
			view.SetRel(main.mFile);
			main.mFile.Views[name] = view;
		}

		private ScreenControl Switch(string name)
		{
			main.SwitchToView(name);
			Application.DoEvents();
			Assert.Equal(name, main.activeView.View.Name);
			return main.activeView;
		}

		private static string[] Names(GridControl grid)
		{
			return grid.ShownRows.Cast<TRow>().Select(r => r.Tag is Task ? ((Task)r.Tag).Name : ((Resource)r.Tag).Name).ToArray();
		}

		private void Picture(string name)
		{
			main.Refresh();
			Application.DoEvents();
			using (Bitmap bitmap = new Bitmap(main.Width, main.Height))
			{
				main.DrawToBitmap(bitmap, new Rectangle(0, 0, main.Width, main.Height));
				if (Directory.Exists("/work/screens"))
					bitmap.Save("/work/screens/grid-" + name + ".png", ImageFormat.Png);
			}
		}

		[Fact]
		public void EachViewShowsTheProject()
		{
			SGanttChart gantt = Assert.IsType<SGanttChart>(main.activeView);
			Assert.Equal(22, gantt.gridControl.TRows.Count);
			Assert.Equal("First Task", Names(gantt.gridControl)[0]);
			Picture("gantt-chart");

			AddView("Task Sheet", ScreenTypes.TASK_SHEET);
			AddView("Tracking Gantt", ScreenTypes.GANTT_CHART);
			main.ConstructViews();
			STaskSheet sheet = Assert.IsType<STaskSheet>(Switch("Task Sheet"));
			Assert.Equal(Names(gantt.gridControl), Names(sheet.gridControl));
			Picture("task-sheet");

			SGanttChart tracking = Assert.IsType<SGanttChart>(Switch("Tracking Gantt"));
			Assert.Equal(22, tracking.gridControl.TRows.Count);
			Picture("tracking-gantt");

			SResourceSheet resources = Assert.IsType<SResourceSheet>(Switch("Resource Sheet"));
			Assert.Equal(main.mFile.AllResources.Cast<Resource>().Where(r => !r.IsNull).Select(r => r.Name).ToArray(), Names(resources.gridControl));
			Picture("resource-sheet");
		}
	}
}
