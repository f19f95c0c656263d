using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.SessionState;

namespace Velvario.Web
{
	/// <summary>
	/// The application class of the web viewer (code-behind of Global.asax): Application_Start
	/// copies the settings of web.config into Application and starts the licence code,
	/// Session_Start gives each session the values its pages read (version, language, theme,
	/// licence type and error, pagination, e-mail), and the sessions that opened the main page are
	/// counted in Users against the licence.
	/// </summary>
	public class Global : HttpApplication
	{
		/// <summary>Sessions that opened Views.aspx; the licence counts them.</summary>
		public static readonly SessionUsers Users = new SessionUsers();

		/// <summary>Editing mode of the task views (HPP); the viewer leaves it off.</summary>
		public static bool HPPMode = false;

		/// <summary>The Application state, for code that runs without a page.</summary>
		public static HttpApplicationState GlobalApp;

		static string Setting(string key, string fallback)
		{
			string value = ConfigurationManager.AppSettings[key];
			return (value == null) ? fallback : value;
		}

		static bool IsOn(string key, bool fallback)
		{
			string value = ConfigurationManager.AppSettings[key];
			if (value == null) return fallback;
			value = value.Trim().ToLower();
			return value == "true" || value == "yes";
		}

		static int Number(string key, int fallback)
		{
			int value;
			return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : fallback;
		}

		protected void Application_Start(object sender, EventArgs e)
		{
			GlobalApp = Application;
			Application["ApplicationMode"] = Setting("ApplicationMode", "");
			Application["UseClientLocale"] = IsOn("UseClientLocale", false);
			Application["DefaultZoom"] = Setting("DefaultZoom", "100");
			Application["MSPCentral_Link"] = Setting("MSPCentral_Link", "");
			Application["MSPCentral_Connection"] = Setting("MSPCentral_Connection", "");
			Application["ConnectionString"] = Setting("ConnectionString", "");
			Application["ODBC_USE"] = Setting("ODBC_USE", "no");
			Application["ODBC_ALLOWED_DSN_LIST"] = Setting("ODBC_ALLOWED_DSN_LIST", "");
			Application["ResourceUsage_NumberOfWeeksDisplayed"] = Number("ResourceUsage_NumberOfWeeksDisplayed", 4);
			Application["ResourceUsage_ShowUnassigned_FilterResourceName"] = IsOn("ResourceUsage_ShowUnassigned_FilterResourceName", false);
			Application["ResourceUsage_UseHierarchicalDisplay"] = IsOn("ResourceUsage_UseHierarchicalDisplay", false);
			Application["ResourceUsage_DisplayCurrentDateWeek"] = IsOn("ResourceUsage_DisplayCurrentDateWeek", false);
			Application["GlobalEmailBody"] = Setting("EmailBody", "");

			LicenseManagement.Start(Server.MapPath("~"), Setting("License_Key", ""));
		}

		protected void Session_Start(object sender, EventArgs e)
		{
			Session["Version"] = typeof(Global).Assembly.GetName().Version.ToString();
			Session["Language"] = Setting("Language", "English");
			Utils.LoadTheme(Session, Server, Response, Setting("Theme", "XPSilver"));

			LicenseManagement.LicenseError error;
			Session["LicenseType"] = LicenseManagement.GetLicense(out error);
			Session["LicenseError"] = error;

			Session["Pagination_Enabled"] = IsOn("Pagination_Enabled", true);
			Session["Pagination_TasksPageSize"] = Number("Pagination_TasksPageSize", 150);
			Session["Pagination_ResourcesPageSize"] = Number("Pagination_ResourcesPageSize", 150);
			Session["ShowLinkOnTop"] = IsOn("ShowLinkOnTop", false);
			Session["DisableCaching"] = IsOn("DisableCaching", false);
			Session["AllowNetworkPaths"] = IsOn("AllowNetworkPaths", false);
			Session["LogOff_RedirectTo"] = Setting("LogOff_RedirectTo", "Default.aspx");
			Session["SMTP"] = Setting("SMTPServerName", "");
			Session["Sender"] = Setting("MailSender", "");
			Session["EmailLocation"] = Setting("emailAddressFrom", "");
			// the session's connection to Project Server, as the desktop keeps one in its settings:
			// MSPCentralLogon logs it on (MSPCentralLogin puts its logged-on one in its place),
			// MSPCentralProjects lists its projects and the main page opens one through it
			Session["MSPCentral"] = new Velvario.ZENBETRO.Mpp.MPPCentral();
			// a project with a resource pool asks to open it (OpenResourcePool.aspx) until the
			// session answers "do not open"
			Session["OpenResourcePool"] = true;
			if (IsOn("Session_UseTimeout", false))
				Session.Timeout = Number("Session_Timeout", Session.Timeout);
		}

		// the pages are written in web.config's responseEncoding (UTF-8); Mono names it in the
		// Content-Type only once the response's Charset is set
		protected void Application_BeginRequest(object sender, EventArgs e)
		{
			Response.Charset = Response.ContentEncoding.WebName;
		}

		protected void Session_End(object sender, EventArgs e)
		{
			Users.RemoveUser(Session.SessionID);
		}
	}

	/// <summary>The ids of the sessions counted by the licence.</summary>
	public class SessionUsers
	{
		readonly Hashtable ids = new Hashtable();

		public int Count
		{
			get { lock (ids) return ids.Count; }
		}

		public void AddUser(string sessionID)
		{
			lock (ids) ids[sessionID] = DateTime.Now;
		}

		public void RemoveUser(string sessionID)
		{
			lock (ids) ids.Remove(sessionID);
		}
	}
}

namespace ASP
{
	/// <summary>
	/// The application class that the pages' typed ApplicationInstance accessors name. Global.asax
	/// inherits it (with a ClassName of its own), so the instance ASP.NET creates is one.
	/// </summary>
	public class global_asax : Velvario.Web.Global
	{
	}
}
