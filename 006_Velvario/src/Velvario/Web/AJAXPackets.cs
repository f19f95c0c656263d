using System;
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

	/// <summary>
	/// A request and answer of the grid and chart page methods (RefreshRow, RefreshView,
	/// SubmitChanges, ...): the cell (row, column, item, field) the browser names, the values
	/// it sends, and the HTML or error the server gives back.
	/// </summary>
	public class GridControlPacket
	{
		public bool Accept;
		public bool Error;
		public string ErrorMessage;
		public bool Refresh;
		public int RowIndex;
		public int ColIndex;
		public string RowType;
		public int ItemUniqueID;
		public int FieldType;
		public string NewValue;
		public string OldValue;
		public string InnerHTML;
	}

	/// <summary>Answer of QueryNumericControl, NumericControlUp/Down: whether the field takes
	/// the up-down control, and the value stepped.</summary>
	public class NumericControlPacket
	{
		public bool Accept;
		public string NewValue;
	}

	/// <summary>Answer of QueryComboBox: the choices of the field, joined by "%,%".</summary>
	public class ComboControlPacket
	{
		public bool Accept;
		public string InnerHTML;
	}

	/// <summary>Answer of QueryCalendar: whether the field takes the date picker, and its date.</summary>
	public class CalendarControlPacket
	{
		public bool Accept;
		public string NewValue;
	}

	/// <summary>A date typed in the grid (ParseDate): the text sent and the date as the file writes it.</summary>
	public class DatePacket
	{
		public bool Accept;
		public string NewValue;
		public string OldValue;
	}

	/// <summary>Answer of Link and Unlink.</summary>
	public class LinkTasksPacket
	{
		public bool Accept;
		public bool Error;
		public string ErrorMessage;
	}

	/// <summary>A task box of the network diagram (RefreshTask, SelectTask, RefreshView): the
	/// task, whether it is selected, and its image URL or the diagram's HTML.</summary>
	public class NetworkDiagramPacket
	{
		public bool Accept;
		public bool Refresh;
		public int ItemUniqueID;
		public string InnerHTML;
	}

	/// <summary>The edit box over a field of a network diagram task box (ShowEditControl,
	/// SubmitChanges): where it stands, the field, its value and whether it may be changed.</summary>
	public class NetworkDiagramEditControlPacket
	{
		public bool Accept;
		public bool Refresh;
		public bool ReadOnly;
		public int TaskUniqueID;
		public int FieldType;
		public string Value;
		public int FontSize;
		public float x, y, width, height;

		public static NetworkDiagramEditControlPacket FromRectangleF(System.Drawing.RectangleF rect)
		{
			NetworkDiagramEditControlPacket p = new NetworkDiagramEditControlPacket();
			p.x = rect.X;
			p.y = rect.Y;
			p.width = rect.Width;
			p.height = rect.Height;
			return p;
		}

		/// <summary>The box starts after the field's label (labelWidth pixels wide).</summary>
		public void CorrectValues(int labelWidth)
		{
			x += labelWidth;
			width = Math.Max(1, width - labelWidth);
		}
	}
}
