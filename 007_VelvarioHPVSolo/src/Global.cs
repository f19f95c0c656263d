using Velvario.HPV_Solo.Utils;

namespace Velvario.HPV_Solo
{
	/// <summary>
	/// State the whole desktop program shares. Solo.Main sets the program folder, the licence
	/// form's set-up sets the settings, language and relationship-file paths, and the main window
	/// puts itself in app as soon as it is created.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// The folder of HPV Solo.exe, which also holds Settings.ini, Task.xml, Resource.xml and
		/// the Languages folder.
		/// </summary>
		public static string mAppPath;

		/// <summary>
		/// The main window.
		/// </summary>
		public static MainSolo app;

		/// <summary>
		/// The texts of the current language.
		/// </summary>
		public static Velvario.ZENBETRO.Mpp.Lang lang;

		/// <summary>
		/// Settings.ini and the recent files.
		/// </summary>
		public static Recent Settings;

		/// <summary>
		/// Short name of the current language, e.g. "En".
		/// </summary>
		public static string Language;

		/// <summary>
		/// Full path of the current language file.
		/// </summary>
		public static string LanguagePath;

		/// <summary>
		/// Full paths of the files that map task and resource columns to their fields.
		/// </summary>
		public static string TaskRelationshipPath;
		public static string ResourceRelationshipPath;

		public static string GetAppPath()
		{
			return mAppPath;
		}
	}
}
