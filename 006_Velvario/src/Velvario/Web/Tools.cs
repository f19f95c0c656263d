namespace Velvario.Web
{
	/// <summary>The Tools (Options) dialog of the main page.</summary>
	public class Tools
	{
		/// <summary>Width and height of the dialog's window, as the page's script opens it.</summary>
		public const string RequiredWindowSize = "450,350";
	}
}
