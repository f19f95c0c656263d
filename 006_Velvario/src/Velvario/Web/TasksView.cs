using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web
{
	/// <summary>Base of the task sheet page (Views/TasksView.aspx, Migrated_TasksView): the
	/// project and language the page works with.</summary>
	public abstract class TasksView : ScreenView
	{
		protected MPPFile mpp;
		protected Lang lang;

		/// <summary>A bool as a script writes it.</summary>
		public virtual string jscriptbool(bool truth)
		{
			return BoolJS(truth);
		}
	}
}
