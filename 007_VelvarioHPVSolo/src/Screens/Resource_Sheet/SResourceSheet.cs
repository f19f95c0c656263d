using Velvario.HPV_Solo.Screens.Task_Sheet;

namespace Velvario.HPV_Solo.Screens.Resource_Sheet
{
	/// <summary>
	/// The Resource Sheet: the sheet screen on the view's resources. Find searches tasks, so it
	/// is not offered here; Information opens the resource's dialog.
	/// </summary>
	public class SResourceSheet : STaskSheet
	{
		public SResourceSheet()
		{
			CanFind = false;
		}
	}
}
