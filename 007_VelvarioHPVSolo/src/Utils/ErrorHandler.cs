using System;
using System.IO;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Utils
{
	/// <summary>
	/// Reports an unexpected error: adds it, with the program version, to Error.log in the program
	/// folder and shows it to the user.
	/// </summary>
	public class ErrorHandler
	{
		/// <summary>
		/// The program folder, where Error.log is written.
		/// </summary>
		public static string appPath;

		/// <summary>
		/// The program version written with each error.
		/// </summary>
		public static string version;

		/// <summary>
		/// Logs and shows an error raised in method of source (a class or window name).
		/// </summary>
		public static void ShowError(string source, string method, Exception e)
		{
			string text = source + "." + method + ": " + e.Message;
			try
			{
				File.AppendAllText(Path.Combine(appPath == null ? "" : appPath, "Error.log"),
					DateTime.Now.ToString("s") + " " + version + " " + text + Environment.NewLine + e + Environment.NewLine);
			}
			catch
			{
				// The message below is still shown when the folder cannot be written.
			}
			MessageBox.Show(text, "HPV Solo", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
