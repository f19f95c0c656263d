using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TD.SandBar;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Utils;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Dialogs
{
	// Runs the desktop program behind the licence (the set-up the licence form's constructor does,
	// then the main window with a sample project named on the command line) and answers the modal
	// dialogs its commands open: each answer is given, in turn, to the next form that comes up.
	internal static class DialogDriver
	{
		internal static string TestData(string name)
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(Path.Combine(dir.FullName, "data"), name);
				if (File.Exists(path))
					return path;
			}
			throw new FileNotFoundException(name);
		}

		internal static void SetUp()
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
		}

		// The main window with the sample open (none when sample is null), as the start makes it
		// before the message loop runs; dialogs met while opening get the answers.
		internal static MainSolo Open(string sample, params Action<Form>[] answers)
		{
			SetUp();
			Global.Settings.OpenLastFileOnStartup = false;
			MainSolo.cmdFile = (sample == null) ? null : TestData(sample);
			MainSolo main = null;
			try
			{
				Answer(() => { main = new MainSolo(); }, answers);
			}
			finally
			{
				MainSolo.cmdFile = null;
			}
			return main;
		}

		// Runs open, which shows modal dialogs, and gives each form that comes up the next answer
		// (the answer closes it). A form that comes up with no answer left is closed, and the test
		// fails, as it does when an answer is left over.
		internal static List<Form> Answer(Action open, params Action<Form>[] answers)
		{
			List<Form> seen = new List<Form>();
			HashSet<Form> before = new HashSet<Form>();
			foreach (Form f in Application.OpenForms)
				before.Add(f);
			Exception failure = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (before.Contains(f) || seen.Contains(f) || !f.Visible)
						continue;
					seen.Add(f);
					try
					{
						if (seen.Count > answers.Length)
							throw new Exception("unexpected form " + f.GetType().Name + ": " + f.Text + FieldText(f));
						answers[seen.Count - 1](f);
					}
					catch (Exception e)
					{
						if (failure == null)
							failure = e;
						f.Close();
					}
					return;
				}
			};
			timer.Start();
			try
			{
				open();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			if (failure != null)
				throw new Exception("answering " + failure.Message, failure);
			Assert.Equal(answers.Length, seen.Count);
			return seen;
		}

		// An answer for a form of type T.
		internal static Action<Form> As<T>(Action<T> answer) where T : Form
		{
			return f =>
			{
				Assert.IsType<T>(f);
				answer((T)f);
			};
		}

		// Closes a message box after checking its text.
		internal static Action<Form> Message(string text)
		{
			return f =>
			{
				Assert.Contains(text, AllText(f) + FieldText(f));
				f.Close();
			};
		}

		// Mono draws the text of a message box itself: it is kept in a field of the form.
		static string FieldText(object o)
		{
			string text = "";
			foreach (FieldInfo field in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (field.FieldType == typeof(string))
					text += "\n" + field.GetValue(o);
			return text;
		}

		internal static string AllText(Control c)
		{
			string text = c.Text;
			foreach (Control child in c.Controls)
				text += "\n" + AllText(child);
			return text;
		}

		internal static T Find<T>(Form form, string name) where T : Control
		{
			Control[] found = form.Controls.Find(name, true);
			Assert.True(found.Length == 1, "no control " + name + " on " + form.Name);
			return (T)found[0];
		}

		internal static void Click(Form form, string button)
		{
			Button b = Find<Button>(form, button);
			Assert.True(b.Visible && b.Enabled, button + " cannot be clicked");
			b.PerformClick();
		}

		internal static void Choose(Form form, string list, string item)
		{
			Control c = Find<Control>(form, list);
			IList items = (c is ListBox) ? (IList)((ListBox)c).Items : ((ComboBox)c).Items;
			int index = -1;
			for (int i = 0; i < items.Count; i++)
				if (items[i].ToString() == item)
					index = i;
			Assert.True(index >= 0, item + " is not in " + list);
			if (c is ListBox)
				((ListBox)c).SelectedIndex = index;
			else
				((ComboBox)c).SelectedIndex = index;
		}

		// A menu command of the main window, as the user clicks it.
		internal static void Menu(MainSolo main, string item)
		{
			FieldInfo field = typeof(MainSolo).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			Assert.NotNull(field);
			ToolbarItemBase command = (ToolbarItemBase)field.GetValue(main);
			Assert.True(command.Enabled, item + " is disabled");
			command.PerformActivate();
		}

		// Saves a picture of the form, as the screen shows it, to the folder named by SCREENSHOTS
		// when it is set (with ImageMagick's import).
		internal static void Shoot(Form form, string name)
		{
			string folder = Environment.GetEnvironmentVariable("SCREENSHOTS");
			if (string.IsNullOrEmpty(folder))
				return;
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(100);
			}
			Rectangle r = form.RectangleToScreen(form.ClientRectangle);
			System.Diagnostics.Process.Start("import", "-window root -crop " + r.Width + "x" + r.Height + "+" + r.X + "+" + r.Y + " \"" + Path.Combine(folder, name + ".png") + "\"").WaitForExit();
		}
	}
}
