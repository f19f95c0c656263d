using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Xml;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>
	/// Helpers shared by the pages: language texts, opening the project file into the session,
	/// themes, formatting and escaping, timescale units and errors.
	/// </summary>
	public class Utils
	{
		#region Language

		/// <summary>The text of a key with its accelerator ampersand removed.</summary>
		public static string LangValue(Lang lang, string key)
		{
			return LangValue(lang, key, 1, false);
		}

		public static string LangValue(Lang lang, string key, int amperstand)
		{
			return LangValue(lang, key, amperstand, false);
		}

		/// <summary>
		/// The text of a key. amperstand tells what becomes of the accelerator ampersand of a menu
		/// text ("&amp;File"): 0 keeps it, 1 removes it, 2 underlines the letter after it (HTML).
		/// javascript escapes the text for a JavaScript string literal.
		/// </summary>
		public static string LangValue(Lang lang, string key, int amperstand, bool javascript)
		{
			string value = lang.ValueForKey(key);
			int i = value.IndexOf('&');
			if (amperstand > 0 && i > -1 && i < value.Length - 1 && char.IsLetterOrDigit(value[i + 1]))
			{
				if (amperstand == 1)
					value = value.Remove(i, 1);
				else
					value = value.Substring(0, i) + "<u>" + value[i + 1] + "</u>" + value.Substring(i + 2);
			}
			if (javascript)
				value = value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n");
			return value;
		}

		/// <summary>The text of a key without its accelerator, apostrophes escaped for a script.</summary>
		public static string LangValueAp(Lang lang, string key)
		{
			return LangValue(lang, key, 1, false).Replace("'", "\\'");
		}

		/// <summary>The language of the request: the lng cookie, else the session's, else web.config's.</summary>
		public static string GetDefaultLanguage(Page page)
		{
			HttpCookie cookie = page.Request.Cookies["lng"];
			if (cookie != null && cookie.Value != "")
				return cookie.Value;
			if (page.Session != null && page.Session["Language"] != null)
				return page.Session["Language"].ToString();
			string language = ConfigurationManager.AppSettings["Language"];
			return (language == null || language == "") ? "English" : language;
		}

		public static void LoadLanguage(ref Lang lang, Page page)
		{
			string language = GetDefaultLanguage(page);
			LoadLanguage(ref lang, page, ref language);
		}

		/// <summary>
		/// Loads ~/Languages/LANGUAGE.xml (LANGUAGE is a file name or a two-letter short name, in
		/// any case; English.xml when none matches) into lang, gives back the language's name and
		/// keeps lang in the session for the page methods.
		/// </summary>
		public static void LoadLanguage(ref Lang lang, Page page, ref string language)
		{
			lang = LoadLanguage(page.Server.MapPath("~/Languages"), language);
			language = lang.Language;
			if (page.Session != null)
				page.Session["lang"] = lang;
		}

		internal static Lang LoadLanguage(string folder, string language)
		{
			string found = null, english = null;
			string wanted = (language == null) ? "" : language.ToLower();
			foreach (string file in Directory.GetFiles(folder, "*.xml"))
			{
				string name = Path.GetFileNameWithoutExtension(file).ToLower();
				if (name == "english") english = file;
				if (name == wanted || (wanted.Length == 2 && ShortName(file) == wanted))
				{
					found = file;
					break;
				}
			}
			Lang lang = new Lang();
			lang.PathToLangFile = found ?? english ?? Path.Combine(folder, "English.xml");
			lang.LoadLangFile();
			return lang;
		}

		static string ShortName(string file)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(file);
				XmlNode node = doc.SelectSingleNode("//Root/Info/SLangName");
				return (node == null) ? "" : node.InnerText.ToLower();
			}
			catch (XmlException)
			{
				return "";
			}
		}

		/// <summary>Makes language the session's language and remembers it in the lng cookie.</summary>
		public static void SetLanguage(Page page, string language)
		{
			page.Session["Language"] = language;
			HttpCookie cookie = new HttpCookie("lng", language);
			cookie.Path = "/";
			cookie.Expires = DateTime.Now.AddYears(1);
			page.Response.Cookies.Set(cookie);
		}

		#endregion

		#region Theme

		/// <summary>
		/// Makes theme (XPSilver, XPBlue, XPGreen or Standard, folders of ~/Themes) the session's:
		/// the paths of its styles and images and the colours the pages paint with.
		/// </summary>
		public static void LoadTheme(HttpSessionState session, HttpServerUtility server, HttpResponse response, string theme)
		{
			string menu, viewbar;
			switch (theme)
			{
				case "XPBlue": menu = "D6DFF7"; viewbar = "003366"; break;
				case "XPGreen": menu = "E6EBD4"; viewbar = "5A7A3A"; break;
				case "Standard": menu = "D4D0C8"; viewbar = "808080"; break;
				default: theme = "XPSilver"; menu = "E3E3E8"; viewbar = "7A7A86"; break;
			}
			session["sXPTheme"] = theme;
			session["sThemePath"] = "Themes/" + theme + "/";
			session["sImagePath"] = "Images/";
			session["menu_backcolor"] = menu;
			session["viewbar_backcolor"] = viewbar;
			session["header_backcolor"] = menu;
			session["header_rgb"] = Convert.ToInt32(menu.Substring(0, 2), 16) + "." + Convert.ToInt32(menu.Substring(2, 2), 16) + "." + Convert.ToInt32(menu.Substring(4, 2), 16);
		}

		#endregion

		#region Opening the project file

		/// <summary>The key under which the session keeps the subprojects of the file (FID).</summary>
		public static string GetFID(string mppfile)
		{
			return (mppfile == null) ? "" : Path.GetFileName(mppfile.Replace('\\', '/'));
		}

		/// <summary>
		/// The project of the request (query or form value mppfile, password pass as sent by the
		/// pages). keepOpenFile: the project open in the session serves whatever name is asked
		/// (sub-pages and images of the open project); otherwise only when its name is the one
		/// asked. reportErrors: a failed load also writes its message into mError. A password
		/// error (MPPPasswordException) and any other failure are thrown on.
		/// </summary>
		public static MPPFile OpenMppFile(Page page, ref string mError, bool reportErrors, bool keepOpenFile, out string mppfile)
		{
			mppfile = page.Request["mppfile"];
			if (keepOpenFile && page.Session["MPP"] is MPPFile)
			{
				if (mppfile == null) mppfile = (string)page.Session["mppfile"];
				return (MPPFile)page.Session["MPP"];
			}
			string password = null;
			if (mppfile == null && page.Session["txtMPPFileuf"] != null)
			{
				// the file Default.aspx or Open.aspx has just uploaded, with the password typed there
				mppfile = (string)page.Session["txtMPPFileuf"];
				password = page.Request.Form["TextBox_Password"];
			}
			else if (page.Request["pass"] != null && page.Request["pass"] != "")
				password = DecodePassword(page.Request["pass"]);
			string error = "";
			try
			{
				return Open(HttpContext.Current, ref mppfile, password, ref error);
			}
			finally
			{
				if (reportErrors) mError += error;
			}
		}

		/// <summary>
		/// Opens mppfile (a file of ~/Files/Mpp, or the file of Session["AbsolutePath"]) with the
		/// password pass (hex, as Default.aspx and Open.aspx send it) into Session["MPP"], or gives
		/// back the project already there under that name.
		/// </summary>
		public static MPPFile OpenMppFile(HttpContext context, ref string mppfile, string pass, ref string mError)
		{
			return Open(context, ref mppfile, (pass == null || pass == "") ? null : DecodePassword(pass), ref mError);
		}

		/// <summary>A password as the pages pass it in a URL: hex of its AES form.</summary>
		static string DecodePassword(string pass)
		{
			return LicenseManagement.GetUnencodedKeyP(LicenseManagement.StringToByteArray(pass)).Trim('\0');
		}

		static MPPFile Open(HttpContext context, ref string mppfile, string password, ref string mError)
		{
			HttpSessionState session = context.Session;
			if (mppfile == null) mppfile = "";
			MPPFile open = session["MPP"] as MPPFile;
			// no file named: the project the main page put in the session (the empty project of a
			// main page without a file, whose menus jsmenu.aspx writes)
			if (open != null && (mppfile == "" || mppfile == (string)session["mppfile"]))
				return open;
			try
			{
				string path = session["AbsolutePath"] as string;
				int odbcProject = ServerProject(mppfile, "DSN="), centralProject = ServerProject(mppfile, "MSPCID=");
				if (path == null && odbcProject < 0 && centralProject < 0)
				{
					string name = Path.GetFileName(mppfile.Replace('\\', '/'));
					if (name == "")
						throw new FileNotFoundException("No project file was given.");
					path = Path.Combine(context.Server.MapPath("~/Files/Mpp"), name);
				}
				Lang lang = session["lang"] as Lang;
				if (lang == null)
				{
					string language = (session["Language"] == null) ? "English" : session["Language"].ToString();
					lang = LoadLanguage(context.Server.MapPath("~/Languages"), language);
					session["lang"] = lang;
				}
				MPPFile mpp;
				if (odbcProject >= 0)
				{
					// a project of an ODBC database (DSNProjects, odbcdatasource): the connection
					// string is the rest after "DSN=(ID)"
					mpp = new MPPFile("", 0, lang);
					mpp.OptionsViewDate = new OptionsViewDate(lang);
					mpp.LoadODBC("DSN=" + mppfile.Substring(mppfile.IndexOf(')') + 1), odbcProject);
				}
				else if (centralProject >= 0)
				{
					// a project of Project Server (MSPCentralProjects: "MSPCID=(ID)"), through the
					// session's logged-on connection
					mpp = new MPPFile("", 0, lang);
					mpp.OptionsViewDate = new OptionsViewDate(lang);
					mpp.LoadMSPCentral((MPPCentral)session["MSPCentral"], centralProject);
				}
				else
				{
					mpp = new MPPFile(path, 0, lang);
					mpp.OptionsViewDate = new OptionsViewDate(lang);
					if (password != null && password != "")
						mpp.PasswordProtection = password;
					mpp.Reprocess();
				}
				AfterRead(mpp);
				session["MPP"] = mpp;
				session["mppfile"] = mppfile;
				session["TasksPasswords"] = null;
				return mpp;
			}
			catch (MPPPasswordException)
			{
				throw;
			}
			catch (Exception ex)
			{
				mError += ex.Message.Replace("\n", "<BR>") + "<BR><BR>";
				throw;
			}
		}

		/// <summary>What follows each read of a project (here and Tools > Language): the project
		/// summary task and the views no page shows are dropped, and the single views bound to the
		/// file: their table, filter, group, sort and timescale.</summary>
		public static void AfterRead(MPPFile mpp)
		{
			mpp.RemoveProjectSummary();
			RemoveUnknownViews(mpp.Views);
			foreach (ViewData view in mpp.Views.Values)
				if (view.Layout == ViewData.LayoutType.SingleView)
					view.SetRel(mpp);
		}

		/// <summary>
		/// The ID of a project of a database or server, as its pages name it: "(ID)" after the
		/// prefix ("DSN=(7)Plans;UID=x" is project 7 of the ODBC connection "DSN=Plans;UID=x",
		/// "MSPCID=(7)" project 7 of Project Server); -1 for a project file.
		/// </summary>
		static int ServerProject(string mppfile, string prefix)
		{
			if (!mppfile.StartsWith(prefix + "(", StringComparison.OrdinalIgnoreCase)) return -1;
			return int.Parse(mppfile.Substring(prefix.Length + 1, mppfile.IndexOf(')') - prefix.Length - 1));
		}

		/// <summary>A connection string as the database pages pass it to the main page in mppfile.</summary>
		public static string EncodedConnectionString(string connection)
		{
			return EscapeURL(HttpUtility.UrlEncode(connection));
		}

		/// <summary>Logs on to the Project Server at url with its own (forms) account; the logged-on
		/// connection becomes the session's (Session["MSPCentral"]: MSPCentralProjects).</summary>
		public static bool MSP_ProjectAuth(string url, string username, string password)
		{
			MPPCentral central = new MPPCentral();
			if (!central.LogonToProjectServer(url, false, username, password)) return false;
			HttpContext.Current.Session["MSPCentral"] = central;
			return true;
		}

		/// <summary>The project the main page shows while none is open: the language's start
		/// file (Views/start&lt;language&gt;.dat), or an empty project where the site has none.</summary>
		public static MPPFile StartProject(string path, Lang lang)
		{
			if (!File.Exists(path))
			{
				MPPFile empty = new MPPFile();
				empty.Lang = lang;
				empty.DefaultViewName = "";
				empty.DefaultViewBottomName = "";
				return empty;
			}
			MPPFile start = new MPPFile(path, 0, lang);
			start.Reprocess();
			return start;
		}

		/// <summary>Keeps the name under which the pages of this session reach the open file.</summary>
		public static void HTTPLocator(Page page, MPPFile mpp)
		{
			HTTPLocator(page.Session, page.Server, page.Request["mppfile"], mpp);
		}

		public static void HTTPLocator(HttpSessionState session, HttpServerUtility server, string mppfile, MPPFile mpp)
		{
			session["mppfile"] = mppfile;
		}

		/// <summary>Where a file that a project names (subproject, resource pool, external link)
		/// stands among the uploaded files: the folder uploads go to, with the file's own name.</summary>
		public static string ProcessFileName(string path, string folder)
		{
			if (path == null || path == "") return path;
			return Path.Combine(folder.Replace('\\', '/'), Path.GetFileName(path.Replace('\\', '/')));
		}

		public static FileInfo ProcessFileName(string path, string folder, string fid)
		{
			return ProcessFileName(path, folder, fid, false);
		}

		/// <summary>As the two-argument form; a project opened from a path of its own
		/// (absolutePath) finds the file at the path it names.</summary>
		public static FileInfo ProcessFileName(string path, string folder, string fid, bool absolutePath)
		{
			if (path == null || path == "") return null;
			return new FileInfo(absolutePath ? path : ProcessFileName(path, folder));
		}

		/// <summary>The name for an upload that no file of the folder has: name, name_1, name_2 ...</summary>
		public static string GetNextAvailableFilename(string filename, string folder)
		{
			folder = folder.Replace('\\', '/');
			string stem = Path.GetFileNameWithoutExtension(filename), extension = Path.GetExtension(filename);
			string name = filename;
			for (int i = 1; File.Exists(Path.Combine(folder, name)); i++)
				name = stem + "_" + i + extension;
			return name;
		}

		/// <summary>Drops the views whose screen no page shows (the screens of
		/// Views.NameOfScreenType_get are shown, but for the Task Name Form, whose page is another
		/// product's): as the desktop leaves them out of its View menu.</summary>
		public static void RemoveUnknownViews(Dictionary<string, ViewData> views)
		{
			List<string> unknown = new List<string>();
			foreach (KeyValuePair<string, ViewData> view in views)
			{
				switch (view.Value.ScreenType)
				{
					case ScreenTypes.CALENDAR:
					case ScreenTypes.GANTT_CHART:
					case ScreenTypes.NETWORK_DIAGRAM:
					case ScreenTypes.RESOURCE_GRAPH:
					case ScreenTypes.RESOURCE_SHEET:
					case ScreenTypes.RESOURCE_USAGE:
					case ScreenTypes.TASK_SHEET:
					case ScreenTypes.TASK_USAGE:
					case ScreenTypes.TASK_FORM:
					case ScreenTypes.TASK_DETAILS_FORM:
					case ScreenTypes.RESOURCE_NAME_FORM:
					case ScreenTypes.RESOURCE_FORM:
						break;
					default:
						unknown.Add(view.Key);
						break;
				}
			}
			foreach (string name in unknown)
				views.Remove(name);
		}

		public static void OpenMPPSubprojects(Page page)
		{
			OpenMPPSubprojects(page.Session, page.Server);
		}

		/// <summary>
		/// With LoadSubprojects on, loads the subprojects of the open project that stand among the
		/// uploaded files; those that ask for a password are kept in Session["TasksPasswords"]
		/// (task unique id to file) for SubprojectPassword.aspx.
		/// </summary>
		public static void OpenMPPSubprojects(HttpSessionState session, HttpServerUtility server)
		{
			string setting = ConfigurationManager.AppSettings["LoadSubprojects"];
			MPPFile mpp = session["MPP"] as MPPFile;
			if (mpp == null || setting == null || setting.ToLower() != "yes")
				return;
			SortedList passwords = new SortedList();
			bool loaded = false;
			foreach (Task task in mpp.AllTasks.ToArray())
			{
				if (!task.IsSubproject || task.IsSubprojectLoaded)
					continue;
				FileInfo file = ProcessFileName(task.SubprojectFile, server.MapPath("~/Files/Mpp"), (string)session["FID"], session["AbsolutePath"] != null);
				if (file == null || !file.Exists)
					continue;
				try
				{
					mpp.LoadSubproject(task.UniqueID, task.UniqueID, file.FullName, task.SubPrjInfo, mpp.Lang);
					loaded = true;
				}
				catch (MPPPasswordException)
				{
					passwords[task.UniqueID] = file.FullName;
				}
			}
			if (loaded)
				mpp.updateStructure();
			session["TasksPasswords"] = passwords;
		}

		#endregion

		#region Formatting and escaping

		/// <summary>Escapes a text for a JavaScript string literal in single quotes.</summary>
		public static string EscapeSQL(string text)
		{
			return (text == null) ? "" : text.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>Escapes the apostrophes that UrlEncode leaves in a URL written into a script.</summary>
		public static string EscapeURL(string url)
		{
			return (url == null) ? "" : url.Replace("'", "%27");
		}

		/// <summary>The request's query string without the given keys.</summary>
		public static string QueryStringWithout(HttpRequest request, params string[] keys)
		{
			StringBuilder query = new StringBuilder();
			foreach (string key in request.QueryString.AllKeys)
			{
				if (key == null || Array.IndexOf(keys, key) > -1) continue;
				if (query.Length > 0) query.Append('&');
				query.Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(request.QueryString[key]));
			}
			return query.ToString();
		}

		/// <summary>A number text written with either decimal separator, in the current culture's.</summary>
		public static string CorrectNumber(string number)
		{
			string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			return (number == null) ? "0" : number.Replace(",", separator).Replace(".", separator);
		}

		/// <summary>A number text of the current culture as the browser reads it (a point as
		/// decimal separator).</summary>
		public static string CorrectStringNumber(string number)
		{
			return number.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
		}

		public static string FormatDate(DateTime date, Lang lang)
		{
			return date.ToString("d", lang.CurrentCulture ?? CultureInfo.CurrentCulture);
		}

		/// <summary>A date in the short form of the current culture.</summary>
		public static string FDS(DateTime date)
		{
			return date.ToString("d", CultureInfo.CurrentCulture);
		}

		/// <summary>The text cut to fit width pixels in font (Arial 8 where none is given);
		/// dots ends a cut text with "...".</summary>
		public static string TruncString(string text, int width, System.Drawing.Font font, bool dots)
		{
			if (string.IsNullOrEmpty(text)) return text ?? "";
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
			using (System.Drawing.Font arial = new System.Drawing.Font("Arial", 8))
			{
				System.Drawing.Font measure = font ?? arial;
				if (g.MeasureString(text, measure).Width <= width) return text;
				string end = dots ? "..." : "";
				int length = text.Length;
				while (length > 0 && g.MeasureString(text.Substring(0, length) + end, measure).Width > width) length--;
				return text.Substring(0, length) + end;
			}
		}

		public static string TruncString(string text, int width, bool dots)
		{
			return TruncString(text, width, null, dots);
		}

		public static string TruncatedString(string text, int width, bool dots)
		{
			return TruncString(text, width, null, dots);
		}

		public static string FormatFloat(double number)
		{
			return number.ToString("0.##", CultureInfo.CurrentCulture);
		}

		#endregion

		#region Dates and timescale units

		/// <summary>
		/// Letters of the timescale units in the pages' query strings and scripts, the largest unit
		/// first: the letter of a unit stands at 8 - its value (years, half years, quarters,
		/// months, thirds of months, weeks, days, hours, minutes), as GenerateImage reads them.
		/// </summary>
		public static char[] UnitsTypesChars = new char[] { 'y', 'j', 'q', 'm', 't', 'w', 'd', 'h', 'n' };

		public static UnitsTypes UnitsTypesFromChar(char c)
		{
			int index = Array.IndexOf(UnitsTypesChars, c);
			return (UnitsTypes)(8 - ((index < 0) ? 6 : index));
		}

		public static char CharFromUnitsTypes(UnitsTypes units)
		{
			return UnitsTypesChars[Math.Min(UnitsTypesChars.Length - 1, Math.Max(0, 8 - (int)units))];
		}

		/// <summary>Days in one unit (a month is a twelfth of a year).</summary>
		static double DaysPerUnit(UnitsTypes units)
		{
			switch (8 - (int)units)
			{
				case 0: return 365.25;
				case 1: return 365.25 / 2;
				case 2: return 365.25 / 4;
				case 3: return 365.25 / 12;
				case 4: return 365.25 / 36;
				case 5: return 7;
				case 6: return 1;
				case 7: return 1.0 / 24;
				default: return 1.0 / 1440;
			}
		}

		/// <summary>Width in pixels of a bottom-tier column at a size of 100 percent.</summary>
		const int BottomColumnWidth = 32;

		/// <summary>Pixels a day takes on a timescale whose bottom tier shows count units per
		/// column at size percent.</summary>
		public static double PixelsPerDay(UnitsTypes units, int count, int size)
		{
			return BottomColumnWidth * size / 100.0 / (Math.Max(1, count) * DaysPerUnit(units));
		}

		/// <summary>The bottom tier of the view's timescale, or the one the request names
		/// (BottomUnits, BottomCount, TsSize, as the image URLs carry them).</summary>
		static void BottomTier(HttpRequest request, ViewData view, out UnitsTypes units, out int count, out int size)
		{
			Timescale ts = view.Timescale;
			units = (request != null && !string.IsNullOrEmpty(request["BottomUnits"])) ? UnitsTypesFromChar(request["BottomUnits"][0]) : ts.BottomTier.Units;
			count = (request != null && !string.IsNullOrEmpty(request["BottomCount"])) ? int.Parse(request["BottomCount"]) : ts.BottomTier.Count;
			size = (request != null && !string.IsNullOrEmpty(request["TsSize"])) ? int.Parse(request["TsSize"]) : ts.Size;
		}

		/// <summary>Width in pixels of one unit of the bottom tier (a column of count units is
		/// count times as wide).</summary>
		public static int PixelsPerBottomColumn(HttpRequest request, ViewData view)
		{
			UnitsTypes units; int count, size;
			BottomTier(request, view, out units, out count, out size);
			return PixelsPerBottomColumn(units, count, size);
		}

		public static int PixelsPerBottomColumn(UnitsTypes units, int count, int size)
		{
			return Math.Max(1, BottomColumnWidth * size / 100 / Math.Max(1, count));
		}

		/// <summary>
		/// The three tiers of the usage views' timescale at a zoom level (1 days, 2 three days,
		/// 3 weeks, 4 months in the bottom tier; the middle tier one step larger, the top tier
		/// months or years), as the letters of UnitsTypesChars, and the size in percent.
		/// </summary>
		public static void SetTimescaleParams(int zoom, int size, out int tsSize, out string topUnits, out int topCount,
			out string middleUnits, out int middleCount, out string bottomUnits, out int bottomCount)
		{
			tsSize = size;
			topCount = middleCount = bottomCount = 1;
			switch (zoom)
			{
				case 2: topUnits = "m"; middleUnits = "w"; bottomUnits = "d"; bottomCount = 3; break;
				case 3: topUnits = "m"; middleUnits = "m"; bottomUnits = "w"; break;
				case 4: topUnits = "y"; middleUnits = "q"; bottomUnits = "m"; break;
				default: topUnits = "m"; middleUnits = "w"; bottomUnits = "d"; break;
			}
		}

		/// <summary>Width in pixels of one unit of the middle tier: its bottom-tier columns.</summary>
		public static int CalculateTimescaleWidth(string middleUnits, int middleCount, string bottomUnits, int bottomCount, int tsSize)
		{
			UnitsTypes middle = UnitsTypesFromChar(middleUnits[0]), bottom = UnitsTypesFromChar(bottomUnits[0]);
			int columns = Math.Max(1, (int)Math.Round(DaysPerUnit(middle) * middleCount / (DaysPerUnit(bottom) * Math.Max(1, bottomCount))));
			return columns * PixelsPerBottomColumn(bottom, bottomCount, tsSize) * Math.Max(1, bottomCount);
		}

		/// <summary>The date count units after date.</summary>
		public static DateTime AddUnit(DateTime date, UnitsTypes units, int count)
		{
			switch (units)
			{
				case UnitsTypes.Years: return date.AddYears(count);
				case UnitsTypes.HalfYears: return date.AddMonths(6 * count);
				case UnitsTypes.Quarters: return date.AddMonths(3 * count);
				case UnitsTypes.Months: return date.AddMonths(count);
				case UnitsTypes.ThirdsOfMonths: return date.AddDays(10 * count);
				case UnitsTypes.Weeks: return date.AddDays(7 * count);
				case UnitsTypes.Hours: return date.AddHours(count);
				case UnitsTypes.Minutes: return date.AddMinutes(count);
				default: return date.AddDays(count);
			}
		}

		/// <summary>Width in pixels of one unit of the middle tier, on the scale of the bottom tier.</summary>
		public static int PixelsPerMiddleColumn(HttpRequest request, ViewData view)
		{
			return Math.Max(1, (int)Math.Round(PixelsPerDay(request, view) * DaysPerUnit(view.Timescale.MiddleTier.Units)));
		}

		/// <summary>Pixels a day takes in the chart of the view.</summary>
		public static float PixelsPerDay(HttpRequest request, ViewData view)
		{
			UnitsTypes units; int count, size;
			BottomTier(request, view, out units, out count, out size);
			return (float)(PixelsPerBottomColumn(request, view) / DaysPerUnit(units));
		}

		/// <summary>Pixels from one date to another at pixelsPerDay (negative when to is earlier).</summary>
		public static int GetPixels2(DateTime from, float pixelsPerDay, DateTime to)
		{
			return (int)Math.Round((to - from).TotalDays * pixelsPerDay);
		}

		/// <summary>Pixels a day takes at a zoom level; the level chooses the labels of the old
		/// one-tier images (GCHeader, GCBack), the width is the one given.</summary>
		public static float GetIncrementor(int zoom, float pixelsPerDay)
		{
			return pixelsPerDay;
		}

		/// <summary>The days (zoom 1 to 3) or months (zoom 4) a column of the zoom level's bottom
		/// tier adds to a date (SetTimescaleParams: days, three days, weeks, months).</summary>
		public static float GetIncrementorUnitToAdd(int zoom)
		{
			switch (zoom)
			{
				case 2: return 3;
				case 3: return 7;
				default: return 1;
			}
		}

		/// <summary>Width of the chart from start to finish; on screen with 50 pixels to spare
		/// at the right.</summary>
		public static int GetWidthByRange(DateTime start, DateTime finish, float pixelsPerDay, int zoom, bool print)
		{
			return Math.Max(0, (int)Math.Ceiling((finish - start).TotalDays * pixelsPerDay)) + (print ? 0 : 50);
		}

		/// <summary>One letter a day from start to finish: 1 for a working day of the project
		/// calendar, 0 for a day off.</summary>
		public static string AllDaysWorking(MPPFile mpp, DateTime start, DateTime finish)
		{
			MPXCalendar calendar = mpp.GetProjectCalendar();
			StringBuilder days = new StringBuilder();
			for (DateTime day = start.Date; day <= finish.Date; day = day.AddDays(1))
				days.Append(calendar == null || calendar.isWorkingDate(day) ? '1' : '0');
			return days.ToString();
		}

		/// <summary>
		/// The dates the chart of the view shows: from the earliest start to the latest finish
		/// of its tasks (the project's dates when it has none), with room at the right for the
		/// texts beside the bars on screen.
		/// </summary>
		public static void GetStartAndFinishDatesForTasksInView(out DateTime start, out DateTime finish, ViewData view, Timescale timescale, float pixelsPerDay, bool print)
		{
			start = DateTime.MaxValue;
			finish = DateTime.MinValue;
			IList tasks = view.AllTasks != null && view.AllTasks.Count > 0 ? view.AllTasks : view.mFile.AllTasks;
			foreach (Task task in tasks)
			{
				if (task.IsNull || task.Start == null || task.Finish == null) continue;
				if ((DateTime)task.Start < start) start = task.Start;
				if ((DateTime)task.Finish > finish) finish = task.Finish;
			}
			if (start > finish)
			{
				start = view.mFile.ProjectHeader.StartDate;
				finish = view.mFile.ProjectHeader.FinishDate;
			}
			if (!print)
				finish = finish.AddDays(200 / Math.Max(0.01f, pixelsPerDay));
		}

		/// <summary>Widens the dates to whole units of the top tier: weeks begin on the
		/// project's first day of the week (0 Sunday), larger units on the first of the month.</summary>
		public static void CorrectStartAndFinishDates(ref DateTime start, ref DateTime finish, Timescale timescale, int weekStartDay)
		{
			start = start.Date;
			finish = finish.Date;
			if (timescale.TopTier.Units >= UnitsTypes.ThirdsOfMonths)
			{
				start = new DateTime(start.Year, start.Month, 1);
				finish = new DateTime(finish.Year, finish.Month, 1).AddMonths(1);
			}
			else
			{
				start = start.AddDays(-(((int)start.DayOfWeek - weekStartDay + 7) % 7));
				finish = finish.AddDays(7 - (((int)finish.DayOfWeek - weekStartDay + 7) % 7));
			}
		}

		/// <summary>As the timescale form for the zoom of the resource graph (1 days, 2 three
		/// days, 3 weeks: whole weeks; 4 months: whole months).</summary>
		public static void CorrectStartAndFinishDates(ref DateTime start, ref DateTime finish, int zoom, int weekStartDay)
		{
			Timescale timescale = new Timescale();
			timescale.TopTier.Units = (zoom == 4) ? UnitsTypes.Months : UnitsTypes.Weeks;
			CorrectStartAndFinishDates(ref start, ref finish, timescale, weekStartDay);
		}

		/// <summary>Height in pixels of a grid row at one row of bars.</summary>
		public const int TaskHeight = 21;

		/// <summary>Rows of bars the view draws for a task.</summary>
		public static int NumberOfRowsForTaskForView(Task task, ViewData view)
		{
			return Math.Max(1, view.BarRows);
		}

		/// <summary>Height in pixels of the row of a task in the view.</summary>
		public static int HeightPixelsForTask(Task task, ViewData view)
		{
			return TaskHeight * (task.IsNull ? 1 : NumberOfRowsForTaskForView(task, view));
		}

		/// <summary>
		/// The tasks of one page of the view (GridControlMethods.getVisibleTasksForView): the shown
		/// tasks (not under a collapsed summary) in visibleTasks, those of page pageIndex in the
		/// answer, paged as the session's pagination settings say unless showAllTasks.
		/// </summary>
		public static Task[] GetTasksForThisPage(Page page, ViewData view, ref int pageIndex, ref int pageSize, out int numberOfPages, out ArrayList visibleTasks, bool showAllTasks)
		{
			return GridControlMethods.getVisibleTasksForView(page != null ? page.Session : HttpContext.Current.Session, view, ref pageIndex, ref pageSize, out numberOfPages, out visibleTasks, showAllTasks);
		}

		public static Task[] GetTasksForThisPage(Page page, ViewData view, ref int pageIndex, ref int pageSize, out int numberOfPages, out ArrayList visibleTasks)
		{
			return GetTasksForThisPage(page, view, ref pageIndex, ref pageSize, out numberOfPages, out visibleTasks, false);
		}

		/// <summary>
		/// The shown tasks of the view (not under a collapsed summary, no blank rows) that run
		/// between start and finish: those starting before finish and finishing on or after start.
		/// </summary>
		public static Task[] GetTasksForThisPage(Page page, ViewData view, DateTime start, DateTime finish)
		{
			List<Task> tasks = new List<Task>();
			foreach (Task task in GridControlMethods.getVisibleTasksForView(view))
				if (!task.IsNull && task.Start.Date < finish && task.Finish.Date >= start)
					tasks.Add(task);
			return tasks.ToArray();
		}

		/// <summary>Where the bar of a task stands in the chart of a page: from X1 to X2, in the
		/// row that begins Y pixels below the first row of the page.</summary>
		public class GanttLocation
		{
			public int X1, X2, Y, Height;
			public Task Task;

			public GanttLocation(int x1, int x2, GanttLocation previous, ViewData view, Task task)
			{
				X1 = x1;
				X2 = x2;
				Task = task;
				Y = previous == null ? 0 : previous.Y + previous.Height;
				Height = HeightPixelsForTask(task, view);
			}
		}

		/// <summary>
		/// Draws the links between the bars of the page (the tasks from startLocation, count of
		/// them, with their locations) as lines of the chart: from the end (finish) or the start
		/// of the predecessor's bar to the start or the end of the successor's, as the type of
		/// the link says, with a mark at the successor. The view's layout (Format > Layout) gives
		/// their style, as in the print's Gantt chart: none, or finish-to-start links L-shaped
		/// (down onto the successor's row) or S-shaped (into its start).
		/// </summary>
		public static void HtmlForGanttLinks(MPPFile mpp, ArrayList tasks, DateTime start, DateTime finish, GanttLocation[] locations, float pixelsPerDay, int startLocation, int count, StringBuilder html, int left, ViewData view, int zoom)
		{
			int end = Math.Min(locations.Length, startLocation + count);
			if (startLocation >= end || view.GLayout.LinkType == LinkTypeEnum.None) return;
			GanttLocation last = locations[end - 1];
			int pageHeight = last == null ? 0 : last.Y + last.Height;
			html.Append("<tr style='height:0'><td colspan='2' style='position:relative;height:0'>");
			for (int i = startLocation; i < end; i++)
			{
				GanttLocation successor = locations[i];
				if (successor == null || successor.Task.IsNull || successor.Task.Predecessors == null) continue;
				foreach (MPPRelation relation in successor.Task.Predecessors)
				{
					int p = tasks.IndexOf(relation.RelTask);
					if (p < startLocation || p >= end || locations[p] == null) continue;
					GanttLocation predecessor = locations[p];
					bool fromFinish = relation.Type == RelationEnum.FINISH_START || relation.Type == RelationEnum.FINISH_FINISH;
					bool toStart = relation.Type == RelationEnum.FINISH_START || relation.Type == RelationEnum.START_START;
					int x0 = left + 1 + (fromFinish ? predecessor.X2 : predecessor.X1);
					int xElbow = x0 + (fromFinish ? 6 : -6);
					int x1 = left + 1 + (toStart ? successor.X1 : successor.X2);
					int y0 = predecessor.Y + predecessor.Height / 2 - pageHeight;
					int y1 = successor.Y + successor.Height / 2 - pageHeight;
					// where the successor starts little before the predecessor's finish (L) or well
					// after it (S); else round, as the other links
					if (relation.Type == RelationEnum.FINISH_START && view.GLayout.LinkType == LinkTypeEnum.LShaped && x1 - x0 > -12)
					{
						bool down = successor.Y > predecessor.Y;
						int xL = Math.Max(x0, x1) + 3, yL = successor.Y - pageHeight + (down ? 3 : successor.Height - 3);
						LinkLine(html, x0, y0, xL, y0);
						LinkLine(html, xL, y0, xL, yL);
						html.Append("<div style='position:absolute;overflow:hidden;background-color:#0000ff;left:" + (xL - 2) + "px;top:" + (yL - (down ? 4 : 0)) + "px;width:5px;height:4px'></div>");
						continue;
					}
					if (relation.Type == RelationEnum.FINISH_START && view.GLayout.LinkType == LinkTypeEnum.SShaped && x1 - x0 > 12)
						xElbow = x1 - 6;
					LinkLine(html, x0, y0, xElbow, y0);
					LinkLine(html, xElbow, y0, xElbow, y1);
					LinkLine(html, xElbow, y1, x1, y1);
					html.Append("<div style='position:absolute;overflow:hidden;background-color:#0000ff;left:" + (x1 - (toStart ? 4 : 0)) + "px;top:" + (y1 - 2) + "px;width:4px;height:5px'></div>");
				}
			}
			html.Append("</td></tr>");
		}

		static void LinkLine(StringBuilder html, int xa, int ya, int xb, int yb)
		{
			html.Append("<div style='position:absolute;overflow:hidden;background-color:#0000ff;left:" + Math.Min(xa, xb) + "px;top:" + Math.Min(ya, yb)
				+ "px;width:" + (Math.Abs(xb - xa) + 1) + "px;height:" + (Math.Abs(yb - ya) + 1) + "px'></div>");
		}

		public static void SetTime000(ref DateTime date)
		{
			date = date.Date;
		}

		public static void SetTime235959(ref DateTime date)
		{
			date = date.Date.AddDays(1).AddSeconds(-1);
		}

		#endregion

		#region Errors and images

		/// <summary>Writes an error to ~/Files/errors.txt and gives back its text for the page.</summary>
		public static string ErrorHandler(string page, string method, Exception ex)
		{
			string message = page + "." + method + ": " + ex.Message;
			try
			{
				HttpContext context = HttpContext.Current;
				if (context != null)
					File.AppendAllText(context.Server.MapPath("~/Files/errors.txt"), DateTime.Now.ToString("s") + " " + message + Environment.NewLine + ex + Environment.NewLine);
			}
			catch (IOException)
			{
			}
			return message.Replace("\n", "<BR>") + "<BR>";
		}

		/// <summary>The codec of an image type ("image/jpeg"), or null.</summary>
		public static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
				if (codec.MimeType == mimeType)
					return codec;
			return null;
		}

		#endregion
	}
}
