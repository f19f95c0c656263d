using System;
using System.Collections;
using System.Windows.Forms;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.HPV_Solo.Screens.Resource_Usage;
using Velvario.HPV_Solo.Screens.Task_Usage;
using Velvario.ZENBETRO.Mpp;
using Xunit;

namespace Velvario.Tests.Screens
{
	// The Task Usage and Resource Usage views in the main window: the work of each row per period
	// of the timescale, as the screen lays it out beside the grid's rows.
	[Collection("WinForms")]
	public class UsageTests
	{
		/// <summary>
		/// The cell texts of each shown row, by the row's task, resource or "Unassigned", with
		/// " / " and the assignment's other side for an assignment row.
		/// </summary>
		static Hashtable Cells(STaskUsage screen)
		{
			Hashtable cells = new Hashtable();
			foreach (TRow row in screen.gridControl.ShownRows)
			{
				TaskUsageInfo info = screen.UsageRow(row, 0, 14 * screen.unit.width);
				string[] texts = new string[info.Days.Count];
				for (int d = 0; d < texts.Length; d++)
					texts[d] = info.Days.GetByIndex(d).text;
				string name = row.Tag == null ? "Unassigned" : row.Tag is Task ? ((Task)row.Tag).Name : ((Resource)row.Tag).Name;
				ResourceAssignment assignment = row.Tag2 as ResourceAssignment;
				if (assignment != null && assignment.Resource != null && assignment.Task != null)
					name = assignment.Task.Name + " / " + assignment.Resource.Name;
				cells[name] = string.Join("|", texts);
			}
			return cells;
		}

		[Fact]
		public void TaskUsageShowsTheWorkOfTasksAndAssignmentsPerDay()
		{
			MainSolo main = ScreenTests.Open("assignment-assignments-project2003-mpp9.mpp");
			try
			{
				STaskUsage screen = Assert.IsType<STaskUsage>(ScreenTests.Show(main, "Task Usage", ScreenTypes.TASK_USAGE, ClassType.TASK));
				ScreenTests.Screenshot(main, "task-usage");

				// Each task runs Monday 4 to Friday 15 January 2016 with one resource full time:
				// 8 hours a working day, nothing on the weekend, on the task and its assignment.
				string days = string.Join("|", new[] { "8 h", "8 h", "8 h", "8 h", "8 h", "", "", "8 h", "8 h", "8 h", "8 h", "8 h", "", "" });
				Hashtable cells = Cells(screen);
				Assert.Equal(6, cells.Count);
				for (int i = 1; i <= 3; i++)
				{
					Assert.Equal(days, cells["Task " + i]);
					Assert.Equal(days, cells["Task " + i + " / Resource " + i]);
				}

				// Zoomed out to weeks, a week holds its five days.
				screen.ZoomOut();
				Assert.Equal(Velvario.HPV_Solo.Screens.Common.Unit.Weeks, screen.unit.bottomUnitsIndex);
				string[] weeks = ((string)Cells(screen)["Task 1"]).Split('|');
				Assert.Equal(new[] { "40 h", "40 h", "" }, new[] { weeks[0], weeks[1], weeks[2] });

				// Selecting an assignment row gives its task to the lower pane.
				TRow assignmentRow = (TRow)screen.gridControl.ShownRows[1];
				screen.gridControl.SelectRow(assignmentRow, 1, false, false);
				Assert.Equal("Task 1", ((Task)screen.GetSelectedTasks()[0]).Name);
			}
			finally
			{
				main.Dispose();
			}
		}

		[Fact]
		public void ResourceUsageAddsTheAssignmentsOfEachResource()
		{
			MainSolo main = ScreenTests.Open("sample.mpp");
			try
			{
				SResourceUsage screen = Assert.IsType<SResourceUsage>(ScreenTests.Show(main, "Resource Usage", ScreenTypes.RESOURCE_USAGE, ClassType.RESOURCE));
				ScreenTests.Screenshot(main, "resource-usage");
				Hashtable cells = Cells(screen);

				// First Resource works half time on Second Task and full time on Assigned Task 1
				// (Tuesday 7 to Monday 13 January 2003): its row is their sum, day by day.
				string[] resource = ((string)cells["First Resource"]).Split('|');
				string[] second = ((string)cells["Second Task / First Resource"]).Split('|');
				string[] assigned = ((string)cells["Assigned Task 1 / First Resource"]).Split('|');
				Assert.Equal("4 h", second[0]);
				Assert.Equal("8 h", assigned[0]);
				for (int d = 0; d < resource.Length; d++)
					Assert.Equal(Hours(second[d]) + Hours(assigned[d]), Hours(resource[d]));
				Assert.Equal("12 h", resource[0]);

				// Tasks without a resource are listed under "Unassigned".
				Assert.True(cells.ContainsKey("Unassigned"));
				TRow first = (TRow)screen.gridControl.ShownRows[0];
				Assert.Null(first.Tag);

				// Selecting an assignment row gives its resource to the lower pane.
				foreach (TRow row in screen.gridControl.ShownRows)
				{
					ResourceAssignment assignment = row.Tag2 as ResourceAssignment;
					if (assignment != null && assignment.Resource != null && assignment.Resource.Name == "Second Resource")
					{
						screen.gridControl.SelectRow(row, 1, false, false);
						break;
					}
				}
				Assert.Equal("Second Resource", ((Resource)screen.GetSelectedResources()[0]).Name);
			}
			finally
			{
				main.Dispose();
			}
		}

		static double Hours(string text)
		{
			return text == "" ? 0 : double.Parse(text.Replace(" h", ""), System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
