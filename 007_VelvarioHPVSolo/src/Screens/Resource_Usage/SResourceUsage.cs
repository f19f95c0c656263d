using System;
using System.Collections;
using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.HPV_Solo.Screens.Task_Usage;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Resource_Usage
{
	/// <summary>
	/// The Resource Usage view: each resource of the view with a row per assignment (its task)
	/// under it, and the tasks that have no resource under an "Unassigned" row; on the right the
	/// work of each row per period (RUCachedColumns), a resource's in red where it is
	/// overallocated.
	/// </summary>
	public class SResourceUsage : STaskUsage
	{
		protected override ScreenTypes GridScreenType
		{
			get { return ScreenTypes.RESOURCE_USAGE; }
		}

		protected override ArrayList ViewItems
		{
			get { return View.AllResources; }
		}

		protected override TUCachedColumns CreateCache(MPPFile mFile)
		{
			return new RUCachedColumns(this, mFile);
		}

		/// <summary>
		/// The "Unassigned" row has its work under that name, its tasks under themselves (their
		/// assignment has no resource); a resource and an assignment under themselves.
		/// </summary>
		protected override object UsageKey(TRow row)
		{
			if (row.Tag == null)
				return "Unassigned";
			ResourceAssignment assignment = row.Tag2 as ResourceAssignment;
			if (assignment != null && assignment.Resource == null)
				return row.Tag;
			return assignment != null ? assignment : row.Tag;
		}

		/// <summary>
		/// The resources of the selected rows: a resource row's resource, an assignment row's
		/// resource.
		/// </summary>
		public ArrayList GetSelectedResources()
		{
			ArrayList resources = new ArrayList();
			foreach (TRow row in gridControl.SelectedRows())
			{
				Resource resource = row.Tag2 is ResourceAssignment ? ((ResourceAssignment)row.Tag2).Resource : row.Tag as Resource;
				if (resource != null)
					resources.Add(resource);
			}
			return resources;
		}
	}
}
