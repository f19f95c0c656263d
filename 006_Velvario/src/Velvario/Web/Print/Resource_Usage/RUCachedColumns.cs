/*
 * Builds one interval column of load values for a resource usage view, mapping keys to MPXDuration
 * values. Each non-null resource's assignments get their own interval duration, and the resource
 * gets their sum. Overallocation comes from any assignment, or else from the resource's own
 * interval check. Unassigned tasks are keyed individually and summed under an "Unassigned" entry.
 */
#region Using
using System;
using System.Collections;
using Velvario.HPV_Solo.Screens.Task_Usage;
using Velvario.ZENBETRO.Mpp;
#endregion

namespace Velvario.HPV_Solo.Screens.Resource_Usage
{
    public class RUCachedColumns : TUCachedColumns, IDisposable
    {
        public RUCachedColumns(ScreenControl sc, MPPFile mFile) : base(sc, mFile) { }

        /// <summary>
        /// This function creates a one column Hashtable
        /// </summary>
        /// <param name="start">Start date</param>
        /// <param name="finish">Finish date</param>
        /// <returns>A single column values</returns>
        public override Hashtable CreateColumn(DateTime start, DateTime finish)
        {
            Hashtable cached = new Hashtable();
            foreach (Resource r in mFile.AllResources)
            {
                if (r.IsNull == false)
                {
                    // Accumulator for the resource total; for assignments of 4h and 3h it ends at
                    // 7h, and its Type is taken from the last assignment seen.
                    MPXDuration household = new MPXDuration(0, 0);
                    household.Overallocated = false;
                    if (r.Type.ResourceType == MPPResourceTypeEnum.MATERIAL) // added to omit material resource units
                    {
                        household.ResourceMaterialLabel = " ";
                    }
                    foreach (ResourceAssignment ar in r.ResourceAssignments)
                    {
                        MPXDuration oneday = ar.TPDList.GetDurationForInterval(start, finish);
                        if (ar.Resource.Type.ResourceType == MPPResourceTypeEnum.MATERIAL) // added to omit material resource units
                        {
                            oneday.ResourceMaterialLabel = " ";
                        }
                        // An assignment already in the table keeps its first value, but its
                        // duration still adds to the resource total.
                        if (!cached.Contains(ar))
                            cached.Add(ar, oneday);
                        household.Duration += oneday.Duration;
                        household.Type = oneday.Type;
                        if (oneday.Overallocated == true)
                            household.Overallocated = true;
                    }
                    // The resource-level interval check runs only when no assignment was
                    // overallocated.
                    if (household.Overallocated == false)
                        household.Overallocated = r.TPDList.GetIntervalOverallocation(start, finish);
                    if (!cached.Contains(r))
                        cached.Add(r, household);
                }
            }
            MPXDuration unassignedLoad = new MPXDuration(0, 0);
            // The entry is added before the task loop accumulates into unassignedLoad.
            cached.Add("Unassigned", unassignedLoad);
            foreach (Task t in mFile.AllTasks)
            {
                if (t.Unassigned)
                {
                    MPXDuration unassignedOneDay = t.TPDList.GetDurationForInterval(start, finish);
                    cached.Add(t, unassignedOneDay);
                    unassignedLoad.Duration += unassignedOneDay.Duration;
                    unassignedLoad.Type = unassignedOneDay.Type;
                }
            }
            // Keys mix Resource, ResourceAssignment, Task and the string "Unassigned", so callers
            // look values up with those same objects.
            return cached;
        }

        public void Dispose()
        {
            base.Dispose();
        }

    }
}
