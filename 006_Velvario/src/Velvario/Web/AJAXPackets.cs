namespace Velvario.Web.AJAXPackets
{
	// Answers of the main page's page methods (Views.aspx), sent to the browser as JSON.

	/// <summary>Answer of OpenFile: the script that shows the opened project.</summary>
	public class OpenFilePacket
	{
		public bool Accept;
		public string ErrorMessage;
		public string JSToInvoke;
	}

	/// <summary>Answer of PrepareView and PrepareLowerView: the script that opens the view.</summary>
	public class SwitchViewPacket
	{
		public bool Accept;
		public string ErrorMessage;
		public string JSToInvoke;
	}

	public class MenuActionPacket
	{
		public bool Accept;
		public bool Error;
		public string ErrorMessage;
		public string JSToInvoke;
	}

	/// <summary>The filters of a view for the Project menu and the toolbar (names joined by "%,%").</summary>
	public class FilterMenuPacket
	{
		public bool Accept;
		public string FilterNames;
		public int FilterCount;
		public string SelectedFilter;
		public int SelectedFilterIndex;
		public string ProjectFilter;
		public string ProjectFilterState;
		public string ProjectFilterMore;
		public string ProjectFilterMoreState;
	}

	/// <summary>The sort entries of the Project menu, with their states.</summary>
	public class SortMenuPacket
	{
		public bool Accept;
		public bool TaskView;
		public string ProjectSortStartDate, ProjectSortStartDateState;
		public string ProjectSortFinishDate, ProjectSortFinishDateState;
		public string ProjectSortPriority, ProjectSortPriorityState;
		public string ProjectSortCost, ProjectSortCostState;
		public string ProjectSortID, ProjectSortIDState;
		public string ProjectSortName, ProjectSortNameState;
		public string ProjectSortSortBy, ProjectSortSortByState;
	}

	/// <summary>The tables of a view for the View menu (names joined by "%,%").</summary>
	public class TableMenuPacket
	{
		public bool Accept;
		public string TableNames;
		public int TableCount;
		public bool HasTable;
		public string SelectedTable;
		public string TableLabel;
		public string TableLabelState;
		public string TableMore;
		public string TableMoreState;
	}
}
