using System.Collections.Generic;
using System.IO;
using System.Xml;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Utils
{
	/// <summary>
	/// The standard views, named in a given language, that the main window lists (disabled) in its
	/// View menu and view bar while no project is open: the task views Calendar, Gantt Chart,
	/// Network Diagram, Task Usage and Tracking Gantt, and the resource views Resource Graph,
	/// Resource Sheet and Resource Usage.
	/// </summary>
	public class Defaults
	{
		public Dictionary<string, ViewData> Views = new Dictionary<string, ViewData>();

		/// <summary>
		/// language is a language file's LangName (as Lang.Language gives it); the file is looked
		/// up in the program's Languages folder, and the current language is used when none has
		/// that name.
		/// </summary>
		public Defaults(string language)
		{
			Lang lang = FindLanguage(language);
			Add(lang, "kView_Calendar", ScreenTypes.CALENDAR, ClassType.Task);
			Add(lang, "kView_Gantt_Chart", ScreenTypes.GANTT_CHART, ClassType.Task);
			Add(lang, "kView_Network_Diagram", ScreenTypes.NETWORK_DIAGRAM, ClassType.Task);
			Add(lang, "kView_Task_Usage", ScreenTypes.TASK_USAGE, ClassType.Task);
			Add(lang, "kView_Tracking_Gantt", ScreenTypes.GANTT_CHART, ClassType.Task);
			Add(lang, "kView_Resource_Graph", ScreenTypes.RESOURCE_GRAPH, ClassType.Resource);
			Add(lang, "kView_Resource_Sheet", ScreenTypes.RESOURCE_SHEET, ClassType.Resource);
			Add(lang, "kView_Resource_Usage", ScreenTypes.RESOURCE_USAGE, ClassType.Resource);
		}

		private void Add(Lang lang, string key, ScreenTypes screenType, ClassType itemsType)
		{
			ViewData view = new ViewData();
			view.Name = lang.ValueForKey(key);
			view.ScreenType = screenType;
			view.ItemsType = itemsType;
			view.Layout = ViewData.LayoutType.SingleView;
			view.ShowInMenu = true;
			Views[view.Name] = view;
		}

		private static Lang FindLanguage(string language)
		{
			if (Global.lang != null && Global.lang.Language == language)
				return Global.lang;
			try
			{
				foreach (FileInfo file in new DirectoryInfo(Path.Combine(Global.GetAppPath(), "Languages")).GetFiles("*.xml"))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(file.FullName);
					XmlNode name = doc.SelectSingleNode("//Root/Info/LangName");
					if (name != null && name.InnerText == language)
					{
						Lang lang = new Lang();
						lang.PathToLangFile = file.FullName;
						lang.LoadLangFile();
						return lang;
					}
				}
			}
			catch (System.Exception)
			{
				// An unreadable Languages folder or file leaves the current language.
			}
			return Global.lang;
		}
	}
}
