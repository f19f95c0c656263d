namespace Velvario.Web
{
	/// <summary>
	/// Keys of Task.Styles, which holds a task's own formatting by the name of the view it was
	/// given in: TaskName is the view that shows the task's name alone (ScreenTypes.TASK_NAME_FORM).
	/// </summary>
	public static class TextSource
	{
		public const string TaskName = "Task Name Form";
	}
}
