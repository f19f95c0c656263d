/*
 * Builds, for one time interval, a table of work keyed by object. The keys are each resource in
 * the view, each of their assignments, each unassigned task of the file, and the string
 * "Unassigned" holding those tasks' total. CreateColumn overrides the base builder, and
 * GetDuration reads one entry through the base GetColumn.
 */
using System;
using Velvario.ZENBETRO.Mpp;
using System.Collections;

namespace Velvario.Web
{
	public class RUCachedColumns : TUCachedColumns, IDisposable
	{
		public ViewData mCView;

		public RUCachedColumns(MPPFile _File, ViewData _CView) : base (_File)
		{
			mCView = _CView;		
		}

		public override Hashtable CreateColumn(DateTime start, DateTime finish)
		{
			Hashtable ResourcesAvailability = new Hashtable();

			foreach (Resource AResource in mCView.AllResources)
			{
				if (!AResource.IsNull)
				{
					MPXDuration AResourceAvailability = new MPXDuration(0, 0);
					AResourceAvailability.Overallocated = false;
					if (AResource.Type.ResourceType == MPPResourceTypeEnum.MATERIAL) AResourceAvailability.ResourceMaterialLabel = " ";
					foreach (ResourceAssignment AResourceAssignemnt in AResource.ResourceAssignments)
					{
						MPXDuration DurationForInterval = AResourceAssignemnt.TPDList.GetDurationForInterval(start, finish);
						if (AResourceAssignemnt.Resource.Type.ResourceType == MPPResourceTypeEnum.MATERIAL) DurationForInterval.ResourceMaterialLabel = " ";
						// An assignment is stored with its own interval work only the first time
						// it is seen, but the resource total always adds it.
						if (!ResourcesAvailability.Contains(AResourceAssignemnt)) ResourcesAvailability.Add(AResourceAssignemnt, DurationForInterval);
						AResourceAvailability.Duration += DurationForInterval.Duration;
						// The total's Type ends up as the Type of the last assignment read.
						AResourceAvailability.Type = DurationForInterval.Type;

						if (DurationForInterval.Overallocated == true) AResourceAvailability.Overallocated = true;
					}
					
					// When no assignment is overallocated, the resource's own TPDList decides.
					if (AResourceAvailability.Overallocated == false) AResourceAvailability.Overallocated = AResource.TPDList.GetIntervalOverallocation(start, finish);
					if (!ResourcesAvailability.Contains(AResource)) ResourcesAvailability.Add(AResource, AResourceAvailability);

				}
			}

			MPXDuration UnAssignedAvailability = new MPXDuration(0, 0);
			// The total is stored first and changed afterwards, so the stored entry ends up
			// holding the sum for all unassigned tasks.
			ResourcesAvailability.Add("Unassigned", UnAssignedAvailability);
						
			foreach (Task ATask in mFile.AllTasks)
			{
				if (ATask.Unassigned)
				{
					MPXDuration DurationForInterval = ATask.TPDList.GetDurationForInterval(start, finish);
					// Unlike the guarded adds above, Hashtable.Add throws if this task is already
					// a key.
					ResourcesAvailability.Add(ATask, DurationForInterval);
					UnAssignedAvailability.Duration += DurationForInterval.Duration;
					UnAssignedAvailability.Type = DurationForInterval.Type;
				}
			}

			return ResourcesAvailability;	
		}

		/// <summary>The work of an item of the column from start to finish (a resource, an
		/// assignment, an unassigned task, or "Unassigned"); null for an item the column lacks.</summary>
		public MPXDuration GetDuration(object item, DateTime start, DateTime finish)
		{
			return GetColumn(start, finish)[item] as MPXDuration;
		}

		#region IDisposable Members

		/// <summary>
		/// This hides the base Dispose rather than overriding it, so a call through a base
		/// reference skips this method.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose ();
		}

		#endregion
	}
}
