using System.Configuration;
using System.Web.UI;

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

		/// <summary>The view as the session's print pages print it (Session["ScreenControl"]),
		/// made on first use.</summary>
		public static Print.ScreenControl ScreenControl(Page page)
		{
			Print.ScreenControl sc = page.Session["ScreenControl"] as Print.ScreenControl;
			if (sc == null)
			{
				sc = new Print.ScreenControl();
				page.Session["ScreenControl"] = sc;
			}
			return sc;
		}
	}
}
