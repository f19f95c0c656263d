namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The standard Gantt bar kinds, numbered as their bar styles are in a project file (0 task
	/// bar, 2 milestone, 3 summary).
	/// </summary>
	public enum BarType
	{
		BAR = 0,
		MILESTONE = 2,
		SUMMARY = 3
	}
}
