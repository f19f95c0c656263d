using System;
using System.Drawing;
using System.IO;
using System.Reflection;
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
		/// <summary>
		/// Looks for data/&lt;name&gt; in the base directory, then in each parent up to the root.
		/// The nearest match wins, and FileNotFoundException is thrown when no directory has it.
		/// </summary>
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

		private static Lang StartBehindLicence()
		{
			string appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
			Global.mAppPath = appPath;
			MPPFile.AppPath = appPath;
			ErrorHandler.appPath = appPath;

			// Recent has to come first. Constructing it sets Global.LanguagePath (the language
			// test checks this), and the Lang below loads from that path.
			Global.Settings = new Recent(Global.GetAppPath());
			Lang lang = new Lang();
			lang.PathToLangFile = Global.LanguagePath;
			lang.LoadLangFile();
			Global.lang = lang;
			// ColumnRelationship is one shared instance, so its paths and language stay set for
			// every later test.
			ColumnRelationship rel = ColumnRelationship.Instance;
			rel.TaskPath = Global.TaskRelationshipPath;
			rel.ResourcePath = Global.ResourceRelationshipPath;
			rel.SetLang(lang);
			return lang;
		}

		[Fact]
		public void MainWindowOpensTheProjectNamedOnTheCommandLine()
		{
			Lang lang = StartBehindLicence();
			string file = FindTestData("assignment-assignments-project2003-mpp9.mpp");
			// cmdFile is static and read by the constructor. It is cleared in finally so later
			// windows start with no project.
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

		private static void ClickViewBarItem(MainSolo main, string text)
		{
			// The view bar is a private field and OnMouseUp is non-public, so renaming either
			// breaks this helper.
			SoloViewBar bar = (SoloViewBar)typeof(MainSolo).GetField("listViewShortcuts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
			ListViewItem item = null;
			foreach (ListViewItem i in bar.Items)
				if (i.Text == text)
					item = i;
			// If no item has that text, item stays null and this line fails.
			Rectangle r = item.Bounds;
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
			try
			{
				typeof(SoloViewBar).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { click });
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the handler's own exception with its stack, instead of the reflection
				// wrapper.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		[Fact]
		public void ViewBarClickWithNoFileOpenSwitchesNothing()
		{
			StartBehindLicence();
			MainSolo.cmdFile = null;
			MainSolo main = new MainSolo();
			try
			{
				main.Show();
				Assert.False(main.mppIsOpen);
				object before = main.activeView;
				ClickViewBarItem(main, "Gantt Chart");
				Assert.Null(main.mFile);
				Assert.Same(before, main.activeView);
			}
			finally
			{
				main.Dispose();
			}
		}
	}
}
