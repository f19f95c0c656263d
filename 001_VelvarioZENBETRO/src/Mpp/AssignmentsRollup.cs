/*
 * Lays out one resource's assignments as grid rows at a given outline level. The constructor runs
 * CalculateRollups, which lifts each assignment to its ancestor task at that level, splits
 * scheduled from unscheduled, and merges overlapping bars through ConcatScheduled. It then runs
 * CalculateRows, which stacks overlapping scheduled bars into rows, and Rows reports the height
 * needed.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.Linq;

namespace Velvario.ZENBETRO.Mpp
{
    [Serializable()]
    public class AssignmentsRollup
    {
		/// <summary>
		/// A collapsed resource takes one row; otherwise the larger of the two row counts, never
		/// less than one.
		/// </summary>
		public int Rows
		{
			get
			{
				if (ParentResource.Collapsed)
				{
					return 1;
				}
				else
				{
					return Math.Max(1, Math.Max(RowsUnscheduled, RowsScheduled));
				}
			}
		}

        private Resource ParentResource;

        public int Level;

        public int RowsScheduled;

        public int RowsUnscheduled;

		public List<ResourceAssignment> Scheduled;

		public ArrayList Unscheduled;

		public AssignmentsRollup(Resource resource, int level)
		{
			ParentResource = resource;
			Level = level;

			// This order is required because CalculateRows sorts and places the Scheduled list
			// that CalculateRollups builds.
			CalculateRollups();
			CalculateRows();
		}

		/// <summary>
		/// Orders by start date only, and List.Sort is unstable, so equal starts may come out in
		/// any order.
		/// </summary>
		private static int CompareAssignments(ResourceAssignment x, ResourceAssignment y)
		{
			return x.Start.Date.CompareTo(y.Start.Date);
		}

        public void CalculateRows()
        {
			List<ResourceAssignment> compared_assignments = new List<ResourceAssignment>();

			Scheduled.Sort(CompareAssignments);
			Scheduled.Sort(CompareAssignments);

			// Each bar is checked in start order against every bar already placed, and it moves
			// one row past any overlapping bar at or above its row; touching ends don't count as
			// overlap. With rows starting at 0, bars 1–5, 3–7 and 6–9 land in rows 0, 1 and 2.
			foreach (ResourceAssignment assignmentToPlace in Scheduled)
			{
				foreach (ResourceAssignment assignmentAlreadyPlaced in compared_assignments)
				{
					if (assignmentToPlace.Finish.Date > assignmentAlreadyPlaced.Start.Date && assignmentToPlace.Start.Date < assignmentAlreadyPlaced.Finish.Date)
					{
						if (assignmentAlreadyPlaced.Row >= assignmentToPlace.Row)
						{
							assignmentToPlace.Row = assignmentAlreadyPlaced.Row + 1;
						}
					}
				}
				compared_assignments.Add(assignmentToPlace);

				if (assignmentToPlace.Row > RowsScheduled)
				{
					RowsScheduled = assignmentToPlace.Row;
				}
			}

            // Turns the highest zero-based row index into a count.
            RowsScheduled++;

			return;
		}

		public void CalculateRollups()
		{
			Scheduled = new List<ResourceAssignment>();
			Unscheduled = new ArrayList();

			ResourceAssignment resource_assignment_rollup;

			SortedList unscheduled_task_ids = new SortedList();
			foreach (ResourceAssignment ra in ParentResource.ResourceAssignments)
            {
                // If the level is zero (ie. the task level), then just set the
                // resource assignment so that there is no need to recreate it later.
                // Also, avoid reading the assignment's fields, as this will cause 
                // the grid to stutter on startup.
                if (Level == 0)
                {
                    resource_assignment_rollup = ra;
                }
                else
                {
                    Task task = ra.Task;

                    // For Level 1, a task at outline level 3 climbs twice; the climb stops at
                    // outline level 1.
                    while (Level < task.OutlineLevel && task.OutlineLevel > 1)
                    {
                        task = task.ParentTask;
                    }

					// Only assignments below the rollup level get a new assignment for the
					// ancestor; the unscheduled one is built from the resource alone.
					if (ra.Task != task)
					{
						if (ra.IsUnscheduled)
						{
							resource_assignment_rollup = new ResourceAssignment(task, ParentResource);
						}
						else
						{
							resource_assignment_rollup = new ResourceAssignment(task, ra);
						}
					}
					else
					{
						resource_assignment_rollup = ra;
					}
				}

                int taskID = resource_assignment_rollup.Task.UniqueID;

                // Unscheduled entries are kept once per rolled-up task ID; scheduled ones are all
                // kept and merged later.
                if (ra.IsUnscheduled)
                {
                    //If it wasn't in there, add it, and the uniqueID to the list ... so we avoid duplicate unscheduled ones.
                    if (unscheduled_task_ids.Contains(taskID) == false)
                    {
						Unscheduled.Add(resource_assignment_rollup);
						unscheduled_task_ids.Add(taskID, null);
                    }
                }
                else
                {
                    Scheduled.Add(resource_assignment_rollup);
                }
            }

            ConcatScheduled();
			RowsUnscheduled = Unscheduled.Count;
		}

		public void ConcatScheduled()
		{
			// An empty list has no first element to seed the merge.
			if (Level == 0) return;
			if (Scheduled.Count == 0) return;

			List<ResourceAssignment> scheduled_copy = new List<ResourceAssignment>();
			List<ResourceAssignment> assignments = new List<ResourceAssignment>(Scheduled);

			assignments.Sort(CompareAssignments);
			assignments.Sort(CompareAssignments);

			scheduled_copy.Add(assignments.First());

			foreach (ResourceAssignment ra in assignments)
			{
				if (ra != assignments.First())
				{
					ResourceAssignment last = scheduled_copy.Last();
					// The previous kept bar absorbs an overlapping same-task bar whose
					// AssignmentUniqueID is -1, and its finish is extended in place, so bars 1–4
					// and 3–6 become 1–6.
					if (ra.Finish.Date > last.Start.Date && ra.Start.Date < last.Finish.Date && ra.Task == last.Task && ra.AssignmentUniqueID == -1)
					{
						if (ra.Finish.Date > last.Finish.Date)
						{
							last.Finish.Date = ra.Finish.Date;
						}
					}
					else
					{
						scheduled_copy.Add(ra);
					}
				}
			}
			Scheduled = new List<ResourceAssignment>(scheduled_copy);
		}
    }
}
