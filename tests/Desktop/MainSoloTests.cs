using System;
using System.IO;
using System.Windows.Forms;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Desktop
{
	// The desktop start, begun behind the licence: the set-up the licence form's constructor
	// does (settings, language, column relationships), then the main window with a project named
	// on the command line.
	public class MainSoloTests
	{
		private static string FindTestData(string name)
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(Path.Combine(dir.FullName, "data"), name);
				if (File.Exists(path))
					return path;
			}
			throw new FileNotFoundException(name);
		}

		[Fact]
		public void MainWindowOpensTheProjectNamedOnTheCommandLine()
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

			string file = FindTestData("assignment-assignments-project2003-mpp9.mpp");
			MainSolo.cmdFile = file;
			MainSolo main = new MainSolo();
			try
			{
				Assert.Same(main, Global.app);
				Assert.True(main.mppIsOpen);
				Assert.Contains(main.mFile.AllTasks.ToArray(), t => ((Task)t).Name == "Task 1");
				Assert.EndsWith("assignment-assignments-project2003-mpp9.mpp", main.Text);
				Assert.Equal(file, main.AppSettings.items[0]);

				MenuStrip menu = main.MainMenuStrip;
				Assert.NotNull(menu);
				Assert.Equal(lang.ValueForKey("kFile"), menu.Items[0].Text);
				Assert.True(((ToolStripMenuItem)menu.Items[0]).DropDownItems.Count > 5);
				Assert.NotNull(main.activeView);
			}
			finally
			{
				MainSolo.cmdFile = null;
				main.Dispose();
			}
		}
	}
}
