using System.Configuration;
using System.Web.UI;
using Velvario.HPV_Solo.Screens;
using Velvario.HPV_Solo.Screens.Calendar;
using Velvario.HPV_Solo.Screens.Gantt_Chart;
using Velvario.HPV_Solo.Screens.Network_Diagram;
using Velvario.HPV_Solo.Screens.Resource_Graph;
using Velvario.HPV_Solo.Screens.Resource_Sheet;
using Velvario.HPV_Solo.Screens.Resource_Usage;
using Velvario.HPV_Solo.Screens.Task_Sheet;
using Velvario.HPV_Solo.Screens.Task_Usage;
using Velvario.Print;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;

namespace Velvario.Web
{
	/// <summary>Base of the main page (Views.aspx).</summary>
	public abstract class AbstractViews : Page
	{
		/// <summary>State of a menu item for the menu script: "0" (disabled) when its web.config
		/// switch is false, else "null".</summary>
		public static string GetState(string key)
		{
			string setting = ConfigurationManager.AppSettings[key];
			return (setting.ToLower() == "false") ? "0" : "null";
		}

		/// <summary>The view as the session's print pages print it (Session["ScreenControl"]): the
		/// desktop's screen of the active view of the session's project, made when that view has
		/// none yet. The server has no printer, so the view's page settings are
		/// AdvancedPrintSettings_NoPrinter.</summary>
		public static ScreenControl ScreenControl(Page page)
		{
			ScreenControl sc = page.Session["ScreenControl"] as ScreenControl;
			MPPFile mpp = page.Session["MPP"] as MPPFile;
			ViewData view = mpp != null ? mpp.ActiveViewData : null;
			// the desktop's screens take their texts from its language: the project's
			if (mpp != null)
				Velvario.HPV_Solo.Global.lang = mpp.Lang;
			if (view != null && (sc == null || sc.View != view))
			{
				if (sc != null)
					sc.Dispose();
				// the screen of the view's type, as the desktop's main window makes it
				switch (view.ScreenType)
				{
					case ScreenTypes.CALENDAR: sc = new SCalendar(); break;
					case ScreenTypes.NETWORK_DIAGRAM: sc = new SNetworkDiagram(); break;
					case ScreenTypes.RESOURCE_GRAPH: sc = new SResourceGraph(); break;
					case ScreenTypes.RESOURCE_SHEET: sc = new SResourceSheet(); break;
					case ScreenTypes.RESOURCE_USAGE: sc = new SResourceUsage(); break;
					case ScreenTypes.TASK_SHEET: sc = new STaskSheet(); break;
					case ScreenTypes.TASK_USAGE: sc = new STaskUsage(); break;
					default: sc = new SGanttChart(); break;
				}
				sc.View = view;
				view.mFile = mpp;
				if (view.AdvancedPrintSettings == null)
					sc.PageSettings = new AdvancedPrintSettings_NoPrinter(SettingType.View, view.ScreenType, view);
				page.Session["ScreenControl"] = sc;
			}
			return sc;
		}
	}
}
