/*
 * Builds a side-by-side comparison of the tasks of this project file against another project file
 * that is passed in, and writes the result into the task list of the task sheet view. Tasks are
 * first paired by unique id and creation time and linked to each other through ProjectTask. Tasks
 * of the other file that stay unlinked are then inserted at their row id, and visible ids are
 * renumbered. A custom field is set up as a graphical indicator over labels that are also written
 * to Text30, and the table name decides which task values go into the numbered Text fields as new
 * value, old value and comparison. ParentFile is switched to this file only at the very end,
 * because every table block tells new rows from old ones by comparing ParentFile with the other
 * file.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ServiceModel;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// This class represents a microsoft project file.
	/// </summary>
	public partial class MPPFile
	{
		// Methods used by the compare dialog
		public void Compare(MPPFile file, string table)
		{
			// The counter goes up once per clash: the first clashing task of the other file gets
			// 65536, the next gets 65537, and so on. It is a local, so each call to Compare starts
			// again at 65536.
			int newUniqueID = 65536; // first unique id given to tasks whose ids clash

			// make a local copy of all the tasks which can be manipulated
			ArrayList allTasks = Views[Lang.ValueForKey("kView_Task_Sheet")].AllTasks;
			// The task sheet view's list is emptied here and then refilled with the compare rows,
			// so any rows it held before this call are gone from it.
			allTasks.Clear();

			// match corresponding tasks to each other
			foreach (Task taskTemp in AllTasks)
			{
				// Unique id 0 is skipped here, and the reinsertion pass further down only takes
				// tasks with a unique id above 0. As a result, no task with unique id 0 from
				// either file reaches the compare list.
				if ( taskTemp.UniqueID == 0)
				{
					// dont add the project summary task
				} else {

					// The unique-id lookup is only a first candidate. The scan that follows
					// replaces it whenever a task of the other file has the same creation time.
					Task taskCompare = null;
					taskCompare = file.getTaskByUniqueID(taskTemp.UniqueID);

					// The scan checks every task of the other file for an equal creation time in
					// ticks. Each tick match overwrites the candidate, so without an OldUniqueID
					// match the last one wins. A task whose OldUniqueID also matches ends the scan
					// at once, so among several tasks created at the same tick the first one with
					// an equal OldUniqueID is kept.
					foreach (Task taskCompareTemp in file.AllTasks)
					{
						// Both Created values must be non-null before Ticks is read. A task
						// without a creation time can only be found through the unique-id lookup,
						// and such a pair then fails the creation-time test below, so it is never
						// linked.
						if ((taskCompareTemp.Created != null && taskTemp.Created != null
							&& taskCompareTemp.Created.Ticks == taskTemp.Created.Ticks))
						{
							// possible match because creation date is identical and the ids match
							taskCompare = taskCompareTemp;

							if (taskTemp.OldUniqueID == taskCompareTemp.OldUniqueID)
								break;
						}
					}

					// A null candidate means no task in the older file shares this unique id or creation time.
					// The current task is still added to the list, and its ProjectTask stays as it
					// was.
					if (taskCompare != null)
					{
						// The creation time is tested again because taskCompare may still be the
						// plain unique-id result when the scan found no equal tick. In that case
						// the two tasks only share an id, and the else branch moves the other
						// file's task to a new unique id of 65536 or above.
						if (taskCompare.Created != null && taskTemp.Created != null
							&& taskCompare.Created.Ticks == taskTemp.Created.Ticks)
						{
							// real match
							taskTemp.ProjectTask = taskCompare;
							// The link is set in both directions. The other file's task now has a
							// ProjectTask, which keeps it out of the reinsertion pass, and each
							// table block later reaches the counterpart through ProjectTask from
							// whichever side the row belongs to.
							taskCompare.ProjectTask = taskTemp;
						}
						else
						{
							// same IDs, but different creation time
							taskCompare.UniqueID = newUniqueID++;
						}
					}

					// add to compare collection
					allTasks.Add(taskTemp);
				}
			}

			// reinsert missing tasks2 tasks
			foreach (Task taskCompare in file.AllTasks)
			{
				// Tasks of the other file whose ProjectTask is still null are added here, for
				// example one whose unique id clashed and was moved to 65536 or above. Unique id 0
				// is left out, as in the first pass.
				if (taskCompare.ProjectTask == null
					&& taskCompare.UniqueID > 0)
				{
					// ID is treated as a 1-based row number. A task with ID 3 and a list of 10
					// rows is inserted at index 2, which makes it the third row at that moment;
					// later insertions can still shift it. An ID that is not below the current
					// count appends the task at the end.
					if (taskCompare.ID < allTasks.Count)
						allTasks.Insert(taskCompare.ID - 1, taskCompare); // id starts at 1
					else 
						allTasks.Add(taskCompare);
				}
			}
			
			// reset visible id
			int count = 1;
			// VisibleID is renumbered 1, 2, 3 and so on in final list order, so rows inserted from
			// the other file are numbered by their position and not by their own ID.
			foreach (Task taskCompare in allTasks)
				taskCompare.VisibleID = count++;
		
			
			// In each localised text, %1 is replaced by the project name of this file and of the
			// other file. Each resulting string serves as a Text30 label for unmatched rows and as
			// the test value of one indicator row.
			string current = Lang.ValueForKey("kCompare_Project_Current").Replace("%1", Project); // for example project file <filename>
			string old = Lang.ValueForKey("kCompare_Project_Previous").Replace("%1", file.Project); // for example project file <filename>
			// diff is used twice: as the prefix that Text30 gets for a renamed task, and as the
			// text that the third indicator row searches for.
			string diff = Lang.ValueForKey("kCompare_Project_Diff");
						
			{
				// set column name
				this.ColumnsTask[336].Name = "";

				// assign indicator
				CustomField field = (CustomField)Task_Custom_Fields[336];
				
				// The custom field is reset to no calculation and no custom attribute, with a
				// Maximum rollup and a graphical indicator display. Its name is cleared, like the
				// column name above.
				field.Calculation = CustomField.Calculations.None;
				field.CustomAttribute = CustomField.CustomAttributes.None;
				field.Name = "";
				field.Rollup = CustomField.Rollups.Maximum;
				field.Value = CustomField.Values.GraphicalIndicators;

				// A new GraphicalIndicators object and four new lists replace whatever the field
				// held, so a repeated Compare call does not keep rows from an earlier run.
				field.Indicators = new GraphicalIndicators(336, false);
				field.Indicators.ShowValues = true;
				field.Indicators.Criterias = new ArrayList();
				field.Indicators.NonsummaryRows = new ArrayList();
				field.Indicators.ProjectSummary = new ArrayList();
				field.Indicators.SummaryRows = new ArrayList();

				// Each Row carries one test, the values it tests against and an ImageID. Three
				// rows are built in the same way, each with a single value.
				GraphicalIndicators.Row row = new GraphicalIndicators.Row();
				row.ImageID = 27; // red blomb
				row.Test = GraphicalIndicators.TestTypes.EQUALS;
				row.Values = new ArrayList();

				// This value holds the current-project label, which is exactly what Text30 gets
				// for an unmatched row from this file.
				GraphicalIndicators.Value value = new GraphicalIndicators.Value();
				value.Data = current;
				value.ValueType = GraphicalIndicators.Value.ValueTypes.VALUE;

				row.Values.Add(value);
				// The same Row object is added to all three lists, so changing it later would
				// change the nonsummary, project summary and summary criteria alike.
				field.Indicators.NonsummaryRows.Add(row);
				field.Indicators.ProjectSummary.Add(row);
				field.Indicators.SummaryRows.Add(row);
				
				// The second row repeats the pattern for the other file's label, which Text30 gets
				// for rows inserted from the other file.
				row = new GraphicalIndicators.Row();
				row.ImageID = 35; // blue blomb
				row.Test = GraphicalIndicators.TestTypes.EQUALS;
				row.Values = new ArrayList();

				value = new GraphicalIndicators.Value();
				value.Data = old;
				value.ValueType = GraphicalIndicators.Value.ValueTypes.VALUE;

				row.Values.Add(value);
				field.Indicators.NonsummaryRows.Add(row);
				field.Indicators.ProjectSummary.Add(row);
				field.Indicators.SummaryRows.Add(row);

				row = new GraphicalIndicators.Row();
				row.ImageID = 56; // warning
				// This row uses CONTAINS rather than EQUALS because Text30 for a renamed task is
				// the diff text followed by the other task's name, for example the diff label plus
				// "Draft". An exact match on the diff text alone would never hit. A matched task
				// with the same name gets an empty Text30, which none of the three rows tests for.
				row.Test = GraphicalIndicators.TestTypes.CONTAINS;
				row.Values = new ArrayList();

				value = new GraphicalIndicators.Value();
				value.Data = diff; 
				value.ValueType = GraphicalIndicators.Value.ValueTypes.VALUE;

				row.Values.Add(value);
				field.Indicators.NonsummaryRows.Add(row);
				field.Indicators.ProjectSummary.Add(row);
				field.Indicators.SummaryRows.Add(row);

				// Criterias holds the three row lists themselves, in the order nonsummary, project
				// summary, summary.
				field.Indicators.Criterias.Add(field.Indicators.NonsummaryRows);
				field.Indicators.Criterias.Add(field.Indicators.ProjectSummary);
				field.Indicators.Criterias.Add(field.Indicators.SummaryRows);

				// display projectname
				foreach (Task task in allTasks)
					task.Text30 = (task.ProjectTask != null ? (task.Name != task.ProjectTask.Name ? diff + task.ProjectTask.Name : "") : task.ParentFile != file ? current : old);

				// The equal and different labels are written only when both the new and the old
				// task of a row exist. A row with a single side gets an empty label column, except
				// in the columns that fall back to the literal text 0 days.
				string equal = Lang.ValueForKey("kCompare_Value_Equal");
				string different = Lang.ValueForKey("kCompare_Value_Diff");

				// cost
				if (table == Lang.ValueForKey("kTable_Cost") )
				{
					// Exactly one of the blocks below runs for a given table name. If the name
					// matches none of them, the numbered Text fields keep their earlier contents
					// and only Text30 and the indicator are set.
					foreach (Task taskCompare in allTasks)
					{
						// taskNew and taskOld are set again for each row, and either one can be
						// null. Every value expression below checks them before reading a
						// property.
						Task taskNew, taskOld;

						// A row owned by this file is the new task and its ProjectTask is the old
						// one. A row from the other file is the old task and its ProjectTask is
						// the new one, which is null for every row inserted by the reinsertion
						// pass.
						if ( taskCompare.ParentFile != file) 
						{
							taskNew = taskCompare; 
							taskOld = taskNew.ProjectTask; 
						} 
						else 
						{ 
							taskOld = taskCompare; 
							taskNew = taskOld.ProjectTask; 
						}

						// Columns come in groups of three: the new value, the old value, and then
						// a comparison column.
						taskCompare.Text1 = taskNew != null ? taskNew.FixedCost.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null ? taskOld.FixedCost.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal ) : string.Empty );
						// When both value strings are non-empty, the equal or different label is
						// replaced by new minus old. For example, a fixed cost of 1500 against
						// 1200 gives 300, formatted by its ToString. The label from the line above
						// survives only when a value string is empty.
						taskCompare.Text3 = (taskCompare.Text1 != string.Empty && taskCompare.Text2 != string.Empty ) ? ( taskNew.FixedCost - taskOld.FixedCost).ToString(   ) : taskCompare.Text3;

						// FixedCostAccrual is not subtracted, so its third column keeps equal or
						// different. A null accrual on either side gives an empty string, and an
						// empty string next to a filled one is still labelled different when both
						// tasks exist.
						taskCompare.Text4 = taskNew != null && taskNew.FixedCostAccrual != null ? taskNew.FixedCostAccrual.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null && taskOld.FixedCostAccrual != null ? taskOld.FixedCostAccrual.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);

						// Cost is read without a null check, so only a missing task makes its
						// string empty and skips the subtraction.
						taskCompare.Text7 = taskNew != null ? taskNew.Cost.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null ? taskOld.Cost.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty ) ? (taskNew.Cost - taskOld.Cost).ToString() : taskCompare.Text9;

						// BaselineCost and CostVariance are checked for null before ToString. A
						// null on either side leaves that string empty, so the subtraction is
						// skipped and the label is kept.
						taskCompare.Text10 = taskNew != null && taskNew.BaselineCost != null ? taskNew.BaselineCost.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null && taskOld.BaselineCost != null ? taskOld.BaselineCost.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.BaselineCost - taskOld.BaselineCost).ToString() : taskCompare.Text12;

						taskCompare.Text13 = taskNew != null && taskNew.CostVariance != null ? taskNew.CostVariance.ToString() : string.Empty;
						taskCompare.Text14 = taskOld != null && taskOld.CostVariance != null ? taskOld.CostVariance.ToString() : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						taskCompare.Text15 = (taskCompare.Text13 != string.Empty && taskCompare.Text14 != string.Empty) ? (taskNew.CostVariance - taskOld.CostVariance).ToString() : taskCompare.Text15;

						// ActualCost and RemainingCost follow the same pattern as Cost: subtracted
						// whenever both tasks exist.
						taskCompare.Text16 = taskNew != null ? taskNew.ActualCost.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null ? taskOld.ActualCost.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
						taskCompare.Text18 = (taskCompare.Text16 != string.Empty && taskCompare.Text17 != string.Empty ) ? (taskNew.ActualCost - taskOld.ActualCost).ToString() : taskCompare.Text18;

						taskCompare.Text19 = taskNew != null ? taskNew.RemainingCost.ToString() : string.Empty;
						taskCompare.Text20 = taskOld != null ? taskOld.RemainingCost.ToString() : string.Empty;
						taskCompare.Text21 = (taskNew != null && taskOld != null ? (taskCompare.Text19 != taskCompare.Text20 ? different : equal) : string.Empty);
						taskCompare.Text21 = (taskCompare.Text19 != string.Empty && taskCompare.Text20 != string.Empty) ? (taskNew.RemainingCost - taskOld.RemainingCost).ToString() : taskCompare.Text21;
					}
				}

				// entry
				if (table == Lang.ValueForKey("kTable_Entry"))
				{
					// The entry table fills Text1 to Text18 from TaskMode, Duration, Start,
					// Finish, predecessors and resource names, with the same new and old
					// assignment as the cost table.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						// TaskMode is compared by its text only. No difference is computed, so the
						// third column stays equal, different or empty.
						taskCompare.Text1 = taskNew != null && taskNew.TaskMode != null ? taskNew.TaskMode.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null && taskOld.TaskMode != null ? taskOld.TaskMode.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);

						// Duration is shown only when PlaceholderDuration is absent or its Bool is
						// true. A false flag leaves the string empty, so the subtraction is
						// skipped and the label stays; for example, it reads different when the
						// other side does show a duration.
						taskCompare.Text4 = taskNew != null && (taskNew.PlaceholderDuration == null || taskNew.PlaceholderDuration.Bool == true) ? taskNew.Duration.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null && (taskOld.PlaceholderDuration == null || taskOld.PlaceholderDuration.Bool == true) ? taskOld.Duration.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != string.Empty && taskCompare.Text5 != string.Empty) ? (taskNew.Duration - taskOld.Duration).ToString() : taskCompare.Text6;

						// Start and Finish follow the same placeholder rule, using their own
						// PlaceholderStart and PlaceholderFinish flags.
						taskCompare.Text7 = taskNew != null && (taskNew.PlaceholderStart == null || taskNew.PlaceholderStart.Bool == true) ? taskNew.Start.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null && (taskOld.PlaceholderStart == null || taskOld.PlaceholderStart.Bool == true) ? taskOld.Start.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.Start - taskOld.Start).ToString() : taskCompare.Text9;

						taskCompare.Text10 = taskNew != null && (taskNew.PlaceholderFinish == null || taskNew.PlaceholderFinish.Bool == true) ? taskNew.Finish.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null && (taskOld.PlaceholderFinish == null || taskOld.PlaceholderFinish.Bool == true) ? taskOld.Finish.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.Finish - taskOld.Finish).ToString() : taskCompare.Text12;

						// Predecessors are compared as the text produced with
						// RelationTypeEnum.DEFAULT, and resource names as their text. Both pairs
						// only get a label, never a difference.
						taskCompare.Text13 = taskNew != null ? taskNew.Predecessors.ToString(RelationTypeEnum.DEFAULT) : string.Empty;
						taskCompare.Text14 = taskOld != null ? taskOld.Predecessors.ToString(RelationTypeEnum.DEFAULT) : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);

						taskCompare.Text16 = taskNew != null ? taskNew.ResourceNames.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null ? taskOld.ResourceNames.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
					}
				}

				// hyperlink
				if (table == Lang.ValueForKey("kTable_Hyperlink"))
				{
					// The hyperlink table compares the hyperlink, its address and its sub address
					// as strings, each with a label column and no difference.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						// An absent task gives an empty string. A present task passes its property
						// through unchanged, so a null hyperlink on both sides compares as equal.
						taskCompare.Text1 = taskNew != null ? taskNew.Hyperlink : string.Empty;
						taskCompare.Text2 = taskOld != null ? taskOld.Hyperlink : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);

						taskCompare.Text4 = taskNew != null ? taskNew.HyperlinkAddress : string.Empty;
						taskCompare.Text5 = taskOld != null ? taskOld.HyperlinkAddress : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);

						taskCompare.Text7 = taskNew != null ? taskNew.HyperlinkSubAddress : string.Empty;
						taskCompare.Text8 = taskOld != null ? taskOld.HyperlinkSubAddress : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
					}
				}

				// schedule
				if (table == Lang.ValueForKey("kTable_Schedule"))
				{
					// The schedule table writes TaskMode, Start, Finish, LateStart, LateFinish,
					// FreeSlack and TotalSlack into Text1 to Text21.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						taskCompare.Text1 = taskNew != null && taskNew.TaskMode != null ? taskNew.TaskMode.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null && taskOld.TaskMode != null ? taskOld.TaskMode.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);

						// Start and Finish apply the same placeholder rule as in the entry table.
						taskCompare.Text4 = taskNew != null && (taskNew.PlaceholderStart == null || taskNew.PlaceholderStart.Bool == true) ? taskNew.Start.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null && (taskOld.PlaceholderStart == null || taskOld.PlaceholderStart.Bool == true) ? taskOld.Start.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != string.Empty && taskCompare.Text5 != string.Empty) ? (taskNew.Start - taskOld.Start).ToString() : taskCompare.Text6;

						taskCompare.Text7 = taskNew != null && (taskNew.PlaceholderFinish == null || taskNew.PlaceholderFinish.Bool == true) ? taskNew.Finish.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null && (taskOld.PlaceholderFinish == null || taskOld.PlaceholderFinish.Bool == true) ? taskOld.Finish.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.Finish - taskOld.Finish).ToString() : taskCompare.Text9;

						// LateStart and LateFinish write the text NA for a missing task instead of
						// an empty string.
						taskCompare.Text10 = taskNew != null ? taskNew.LateStart.ToString() : "NA";
						taskCompare.Text11 = taskOld != null ? taskOld.LateStart.ToString() : "NA";
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						// This assignment always replaces the label. When both sides are present
						// it holds new minus old; otherwise it holds the literal text 0 days. A
						// row with only one task therefore reads 0 days in this column, not an
						// empty label.
						taskCompare.Text12 = (taskCompare.Text10 != "NA" && taskCompare.Text11 != "NA") ? (taskNew.LateStart - taskOld.LateStart).ToString() : "0 days";

						taskCompare.Text13 = taskNew != null ? taskNew.LateFinish.ToString() : "NA";
						taskCompare.Text14 = taskOld != null ? taskOld.LateFinish.ToString() : "NA";
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						// LateFinish ends the same way: a difference when both tasks exist,
						// otherwise 0 days.
						taskCompare.Text15 = (taskCompare.Text13 != "NA" && taskCompare.Text14 != "NA") ? (taskNew.LateFinish - taskOld.LateFinish).ToString() : "0 days";

						// FreeSlack is null-checked and TotalSlack is not, so only FreeSlack can
						// be empty while its task exists.
						taskCompare.Text16 = taskNew != null && taskNew.FreeSlack != null ? taskNew.FreeSlack.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null && taskOld.FreeSlack != null ? taskOld.FreeSlack.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
						taskCompare.Text18 = (taskCompare.Text16 != string.Empty && taskCompare.Text17 != string.Empty) ? (taskNew.FreeSlack - taskOld.FreeSlack).ToString() : taskCompare.Text18;

						taskCompare.Text19 = taskNew != null ? taskNew.TotalSlack.ToString() : string.Empty;
						taskCompare.Text20 = taskOld != null ? taskOld.TotalSlack.ToString() : string.Empty;
						taskCompare.Text21 = (taskNew != null && taskOld != null ? (taskCompare.Text19 != taskCompare.Text20 ? different : equal) : string.Empty);
						taskCompare.Text21 = (taskCompare.Text19 != string.Empty && taskCompare.Text20 != string.Empty) ? (taskNew.TotalSlack - taskOld.TotalSlack).ToString() : taskCompare.Text21;
					}
				}

				// summary
				if (table == Lang.ValueForKey("kTable_Summary"))
				{
					// The summary table writes TaskMode, Duration, Start, Finish, PercentComplete,
					// Cost and Work into Text1 to Text21.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						taskCompare.Text1 = taskNew != null && taskNew.TaskMode != null ? taskNew.TaskMode.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null && taskOld.TaskMode != null ? taskOld.TaskMode.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);

						// Duration, Start and Finish follow the placeholder rule, so a hidden
						// value on one side keeps the label instead of a difference.
						taskCompare.Text4 = taskNew != null && (taskNew.PlaceholderDuration == null || taskNew.PlaceholderDuration.Bool == true) ? taskNew.Duration.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null && (taskOld.PlaceholderDuration == null || taskOld.PlaceholderDuration.Bool == true) ? taskOld.Duration.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != string.Empty && taskCompare.Text5 != string.Empty) ? (taskNew.Duration - taskOld.Duration).ToString() : taskCompare.Text6;

						taskCompare.Text7 = taskNew != null && (taskNew.PlaceholderStart == null || taskNew.PlaceholderStart.Bool == true) ? taskNew.Start.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null && (taskOld.PlaceholderStart == null || taskOld.PlaceholderStart.Bool == true) ? taskOld.Start.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.Start - taskOld.Start).ToString() : taskCompare.Text9;

						taskCompare.Text10 = taskNew != null && (taskNew.PlaceholderFinish == null || taskNew.PlaceholderFinish.Bool == true) ? taskNew.Finish.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null && (taskOld.PlaceholderFinish == null || taskOld.PlaceholderFinish.Bool == true) ? taskOld.Finish.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.Finish - taskOld.Finish).ToString() : taskCompare.Text12;

						// PercentComplete, Cost and Work are subtracted whenever both tasks exist.
						// For example, 75 against 50 percent complete gives 25.
						taskCompare.Text13 = taskNew != null ? taskNew.PercentComplete.ToString() : string.Empty;
						taskCompare.Text14 = taskOld != null ? taskOld.PercentComplete.ToString() : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						taskCompare.Text15 = (taskCompare.Text13 != string.Empty && taskCompare.Text14 != string.Empty) ? (taskNew.PercentComplete - taskOld.PercentComplete).ToString() : taskCompare.Text15;

						taskCompare.Text16 = taskNew != null ? taskNew.Cost.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null ? taskOld.Cost.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
						taskCompare.Text18 = (taskCompare.Text16 != string.Empty && taskCompare.Text17 != string.Empty) ? (taskNew.Cost - taskOld.Cost).ToString() : taskCompare.Text18;

						taskCompare.Text19 = taskNew != null ? taskNew.Work.ToString() : string.Empty;
						taskCompare.Text20 = taskOld != null ? taskOld.Work.ToString() : string.Empty;
						taskCompare.Text21 = (taskNew != null && taskOld != null ? (taskCompare.Text19 != taskCompare.Text20 ? different : equal) : string.Empty);
						taskCompare.Text21 = (taskCompare.Text19 != string.Empty && taskCompare.Text20 != string.Empty) ? (taskNew.Work - taskOld.Work).ToString() : taskCompare.Text21;
					}
				}

				// tracking
				if (table == Lang.ValueForKey("kTable_Tracking"))
				{
					// The tracking table is the only one that fills Text22 to Text24, which hold
					// actual work as new value, old value and difference.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						// ActualStart and ActualFinish use NA for a missing task. As in the
						// schedule table, their third column always ends up as either the
						// difference or the literal text 0 days.
						taskCompare.Text1 = taskNew != null ? taskNew.ActualStart.ToString() : "NA";
						taskCompare.Text2 = taskOld != null ? taskOld.ActualStart.ToString() : "NA";
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);
						taskCompare.Text3 = (taskCompare.Text1 != "NA" && taskCompare.Text2 != "NA") ? (taskNew.ActualStart - taskOld.ActualStart).ToString() : "0 days";

						taskCompare.Text4 = taskNew != null ? taskNew.ActualFinish.ToString() : "NA";
						taskCompare.Text5 = taskOld != null ? taskOld.ActualFinish.ToString() : "NA";
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != "NA" && taskCompare.Text5 != "NA") ? (taskNew.ActualFinish - taskOld.ActualFinish).ToString() : "0 days";

						// PercentComplete is subtracted when both tasks exist.
						taskCompare.Text7 = taskNew != null ? taskNew.PercentComplete.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null ? taskOld.PercentComplete.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.PercentComplete - taskOld.PercentComplete).ToString() : taskCompare.Text9;

						// PhysicalPercentComplete is null-checked, so a null on either side keeps
						// the equal or different label instead of a difference.
						taskCompare.Text10 = taskNew != null && taskNew.PhysicalPercentComplete != null ? taskNew.PhysicalPercentComplete.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null && taskOld.PhysicalPercentComplete != null ? taskOld.PhysicalPercentComplete.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.PhysicalPercentComplete - taskOld.PhysicalPercentComplete).ToString() : taskCompare.Text12;

						// ActualDuration and RemainingDuration are read without a null check and
						// subtracted whenever both tasks exist.
						taskCompare.Text13 = taskNew != null ? taskNew.ActualDuration.ToString() : string.Empty;
						taskCompare.Text14 = taskOld != null ? taskOld.ActualDuration.ToString() : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						taskCompare.Text15 = (taskCompare.Text13 != string.Empty && taskCompare.Text14 != string.Empty) ? (taskNew.ActualDuration - taskOld.ActualDuration).ToString() : taskCompare.Text15;

						taskCompare.Text16 = taskNew != null ? taskNew.RemainingDuration.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null ? taskOld.RemainingDuration.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
						taskCompare.Text18 = (taskCompare.Text16 != string.Empty && taskCompare.Text17 != string.Empty) ? (taskNew.RemainingDuration - taskOld.RemainingDuration).ToString() : taskCompare.Text18;

						// ActualCost and ActualWork follow the same pattern.
						taskCompare.Text19 = taskNew != null ? taskNew.ActualCost.ToString() : string.Empty;
						taskCompare.Text20 = taskOld != null ? taskOld.ActualCost.ToString() : string.Empty;
						taskCompare.Text21 = (taskNew != null && taskOld != null ? (taskCompare.Text19 != taskCompare.Text20 ? different : equal) : string.Empty);
						taskCompare.Text21 = (taskCompare.Text19 != string.Empty && taskCompare.Text20 != string.Empty) ? (taskNew.ActualCost - taskOld.ActualCost).ToString() : taskCompare.Text21;

						taskCompare.Text22 = taskNew != null ? taskNew.ActualWork.ToString() : string.Empty;
						taskCompare.Text23 = taskOld != null ? taskOld.ActualWork.ToString() : string.Empty;
						taskCompare.Text24 = (taskNew != null && taskOld != null ? (taskCompare.Text22 != taskCompare.Text23 ? different : equal) : string.Empty);
						taskCompare.Text24 = (taskCompare.Text22 != string.Empty && taskCompare.Text23 != string.Empty) ? (taskNew.ActualWork - taskOld.ActualWork).ToString() : taskCompare.Text24;
					}
				}

				// usage
				if (table == Lang.ValueForKey("kTable_Usage"))
				{
					// The usage table writes TaskMode, Work, Duration, Start and Finish into Text1
					// to Text15. Text16 and above are not touched by this block.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						taskCompare.Text1 = taskNew != null && taskNew.TaskMode != null ? taskNew.TaskMode.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null && taskOld.TaskMode != null ? taskOld.TaskMode.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);

						// Work is read without a null check and subtracted whenever both tasks
						// exist.
						taskCompare.Text4 = taskNew != null ? taskNew.Work.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null ? taskOld.Work.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != string.Empty && taskCompare.Text5 != string.Empty) ? (taskNew.Work - taskOld.Work).ToString() : taskCompare.Text6;

						// Duration, Start and Finish apply the placeholder rule used in the entry
						// table.
						taskCompare.Text7 = taskNew != null && (taskNew.PlaceholderDuration == null || taskNew.PlaceholderDuration.Bool == true) ? taskNew.Duration.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null && (taskOld.PlaceholderDuration == null || taskOld.PlaceholderDuration.Bool == true) ? taskOld.Duration.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.Duration - taskOld.Duration).ToString() : taskCompare.Text9;

						taskCompare.Text10 = taskNew != null && (taskNew.PlaceholderStart == null || taskNew.PlaceholderStart.Bool == true) ? taskNew.Start.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null && (taskOld.PlaceholderStart == null || taskOld.PlaceholderStart.Bool == true) ? taskOld.Start.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.Start - taskOld.Start).ToString() : taskCompare.Text12;

						taskCompare.Text13 = taskNew != null && (taskNew.PlaceholderFinish == null || taskNew.PlaceholderFinish.Bool == true) ? taskNew.Finish.ToString() : string.Empty;
						taskCompare.Text14 = taskOld != null && (taskOld.PlaceholderFinish == null || taskOld.PlaceholderFinish.Bool == true) ? taskOld.Finish.ToString() : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						taskCompare.Text15 = (taskCompare.Text13 != string.Empty && taskCompare.Text14 != string.Empty) ? (taskNew.Finish - taskOld.Finish).ToString() : taskCompare.Text15;
					}
				}

				// variance
				if (table == Lang.ValueForKey("kTable_Variance"))
				{
					// The variance table writes TaskMode, Start, Finish, BaselineStart,
					// BaselineFinish, StartVariance and FinishVariance into Text1 to Text21.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						taskCompare.Text1 = taskNew != null && taskNew.TaskMode != null ? taskNew.TaskMode.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null && taskOld.TaskMode != null ? taskOld.TaskMode.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);

						// Start and Finish apply the placeholder rule.
						taskCompare.Text4 = taskNew != null && (taskNew.PlaceholderStart == null || taskNew.PlaceholderStart.Bool == true) ? taskNew.Start.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null && (taskOld.PlaceholderStart == null || taskOld.PlaceholderStart.Bool == true) ? taskOld.Start.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != string.Empty && taskCompare.Text5 != string.Empty) ? (taskNew.Start - taskOld.Start).ToString() : taskCompare.Text6;

						taskCompare.Text7 = taskNew != null && (taskNew.PlaceholderFinish == null || taskNew.PlaceholderFinish.Bool == true) ? taskNew.Finish.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null && (taskOld.PlaceholderFinish == null || taskOld.PlaceholderFinish.Bool == true) ? taskOld.Finish.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.Finish - taskOld.Finish).ToString() : taskCompare.Text9;

						// BaselineStart and BaselineFinish skip both the placeholder test and the
						// null check. They are shown for any present task, so they are subtracted
						// whenever both tasks exist.
						taskCompare.Text10 = taskNew != null ? taskNew.BaselineStart.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null ? taskOld.BaselineStart.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.BaselineStart - taskOld.BaselineStart).ToString() : taskCompare.Text12;

						taskCompare.Text13 = taskNew != null ? taskNew.BaselineFinish.ToString() : string.Empty;
						taskCompare.Text14 = taskOld != null ? taskOld.BaselineFinish.ToString() : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						taskCompare.Text15 = (taskCompare.Text13 != string.Empty && taskCompare.Text14 != string.Empty) ? (taskNew.BaselineFinish - taskOld.BaselineFinish).ToString() : taskCompare.Text15;

						// StartVariance and FinishVariance are null-checked. A null on either side
						// keeps the equal or different label instead of a difference.
						taskCompare.Text16 = taskNew != null && taskNew.StartVariance != null ? taskNew.StartVariance.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null && taskOld.StartVariance != null ? taskOld.StartVariance.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
						taskCompare.Text18 = (taskCompare.Text16 != string.Empty && taskCompare.Text17 != string.Empty) ? (taskNew.StartVariance - taskOld.StartVariance).ToString() : taskCompare.Text18;

						taskCompare.Text19 = taskNew != null && taskNew.FinishVariance != null ? taskNew.FinishVariance.ToString() : string.Empty;
						taskCompare.Text20 = taskOld != null && taskOld.FinishVariance != null ? taskOld.FinishVariance.ToString() : string.Empty;
						taskCompare.Text21 = (taskNew != null && taskOld != null ? (taskCompare.Text19 != taskCompare.Text20 ? different : equal) : string.Empty);
						taskCompare.Text21 = (taskCompare.Text19 != string.Empty && taskCompare.Text20 != string.Empty) ? (taskNew.FinishVariance - taskOld.FinishVariance).ToString() : taskCompare.Text21;
					}
				}

				// work
				if (table == Lang.ValueForKey("kTable_Work"))
				{
					// The work table writes Work, BaselineWork, WorkVariance, ActualWork,
					// RemainingWork and PercentWorkComplete into Text1 to Text18.
					foreach (Task taskCompare in allTasks)
					{
						Task taskNew, taskOld;

						if (taskCompare.ParentFile != file)
						{
							taskNew = taskCompare;
							taskOld = taskNew.ProjectTask;
						}
						else
						{
							taskOld = taskCompare;
							taskNew = taskOld.ProjectTask;
						}

						taskCompare.Text1 = taskNew != null ? taskNew.Work.ToString() : string.Empty;
						taskCompare.Text2 = taskOld != null ? taskOld.Work.ToString() : string.Empty;
						taskCompare.Text3 = (taskNew != null && taskOld != null ? (taskCompare.Text1 != taskCompare.Text2 ? different : equal) : string.Empty);
						taskCompare.Text3 = (taskCompare.Text1 != string.Empty && taskCompare.Text2 != string.Empty ) ? (taskNew.Work - taskOld.Work).ToString() : taskCompare.Text3;

						// BaselineWork and WorkVariance are null-checked, so a null on either side
						// skips the subtraction and keeps the label.
						taskCompare.Text4 = taskNew != null && taskNew.BaselineWork != null ? taskNew.BaselineWork.ToString() : string.Empty;
						taskCompare.Text5 = taskOld != null && taskOld.BaselineWork != null ? taskOld.BaselineWork.ToString() : string.Empty;
						taskCompare.Text6 = (taskNew != null && taskOld != null ? (taskCompare.Text4 != taskCompare.Text5 ? different : equal) : string.Empty);
						taskCompare.Text6 = (taskCompare.Text4 != string.Empty && taskCompare.Text5 != string.Empty ) ? (taskNew.BaselineWork - taskOld.BaselineWork).ToString() : taskCompare.Text6;

						taskCompare.Text7 = taskNew != null && taskNew.WorkVariance != null ? taskNew.WorkVariance.ToString() : string.Empty;
						taskCompare.Text8 = taskOld != null && taskOld.WorkVariance != null ? taskOld.WorkVariance.ToString() : string.Empty;
						taskCompare.Text9 = (taskNew != null && taskOld != null ? (taskCompare.Text7 != taskCompare.Text8 ? different : equal) : string.Empty);
						taskCompare.Text9 = (taskCompare.Text7 != string.Empty && taskCompare.Text8 != string.Empty) ? (taskNew.WorkVariance - taskOld.WorkVariance).ToString() : taskCompare.Text9;

						// ActualWork, RemainingWork and PercentWorkComplete are read without a
						// null check and subtracted whenever both tasks exist.
						taskCompare.Text10 = taskNew != null ? taskNew.ActualWork.ToString() : string.Empty;
						taskCompare.Text11 = taskOld != null ? taskOld.ActualWork.ToString() : string.Empty;
						taskCompare.Text12 = (taskNew != null && taskOld != null ? (taskCompare.Text10 != taskCompare.Text11 ? different : equal) : string.Empty);
						taskCompare.Text12 = (taskCompare.Text10 != string.Empty && taskCompare.Text11 != string.Empty) ? (taskNew.ActualWork - taskOld.ActualWork).ToString() : taskCompare.Text12;

						taskCompare.Text13 = taskNew != null ? taskNew.RemainingWork.ToString() : string.Empty;
						taskCompare.Text14 = taskOld != null ? taskOld.RemainingWork.ToString() : string.Empty;
						taskCompare.Text15 = (taskNew != null && taskOld != null ? (taskCompare.Text13 != taskCompare.Text14 ? different : equal) : string.Empty);
						taskCompare.Text15 = (taskCompare.Text13 != string.Empty && taskCompare.Text14 != string.Empty) ? (taskNew.RemainingWork - taskOld.RemainingWork).ToString() : taskCompare.Text15;

						taskCompare.Text16 = taskNew != null ? taskNew.PercentWorkComplete.ToString() : string.Empty;
						taskCompare.Text17 = taskOld != null ? taskOld.PercentWorkComplete.ToString() : string.Empty;
						taskCompare.Text18 = (taskNew != null && taskOld != null ? (taskCompare.Text16 != taskCompare.Text17 ? different : equal) : string.Empty);
						taskCompare.Text18 = (taskCompare.Text16 != string.Empty && taskCompare.Text17 != string.Empty) ? (taskNew.PercentWorkComplete - taskOld.PercentWorkComplete).ToString() : taskCompare.Text18;
					}
				}

				// assign tasks to current mpp
				foreach (Task taskCompare in allTasks)
					taskCompare.ParentFile = this;

			}
		}
	}
}
