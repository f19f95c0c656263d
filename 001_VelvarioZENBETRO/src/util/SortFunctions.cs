using System;
using System.Collections;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.ZENBETRO.util
{
	/// <summary>
	/// Sorts the items of a view by the view's sort criteria (Sort_Criteria_1..3 and their
	/// directions) and its Sort.KeepOutlineStructure.
	/// </summary>
	public class SortFunctions
	{
		private readonly ClassType mType;
		private readonly MPPFile mFile;

		public SortFunctions(ClassType type, MPPFile file)
		{
			this.mType = type;
			this.mFile = file;
		}

		/// <summary>
		/// Task views: sorts the view's AllTasks and puts the result in AllTasks and
		/// AllItemsSorted. Resource views: sorts the file's resources (its resource pool's, once
		/// the pool is loaded, as the views take them) into AllItemsSorted.
		/// </summary>
		public void Sort(ViewData view)
		{
			Velvario.ZENBETRO.Mpp.Sort sort = new Velvario.ZENBETRO.Mpp.Sort();
			sort.Sort_Criteria_1 = view.Sort_Criteria_1;
			sort.Sort_Criteria_1_Ascending = view.Sort_Criteria_1_Ascending;
			sort.Sort_Criteria_2 = view.Sort_Criteria_2;
			sort.Sort_Criteria_2_Ascending = view.Sort_Criteria_2_Ascending;
			sort.Sort_Criteria_3 = view.Sort_Criteria_3;
			sort.Sort_Criteria_3_Ascending = view.Sort_Criteria_3_Ascending;
			sort.KeepOutlineStructure = view.Sort == null || view.Sort.KeepOutlineStructure;

			if (mType == ClassType.TASK)
			{
				ArrayList sorted = sort.SortList(view.AllTasks ?? mFile.AllTasks);
				view.AllTasks = sorted;
				view.AllItemsSorted = sorted;
			}
			else
			{
				bool pool = mFile.HasResourcePool && mFile.ResourcePool != null && mFile.ResourcePool.RPFile != null;
				view.AllItemsSorted = sort.SortList(pool ? mFile.ResourcePool.RPFile.AllResources : mFile.AllResources);
			}
		}
	}
}
