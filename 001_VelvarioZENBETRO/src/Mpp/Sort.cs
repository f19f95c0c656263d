using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// A sort of a view's items by up to three fields (field IDs; 65535 means the criterion is not
	/// used), each ascending or descending. With KeepOutlineStructure, tasks are sorted only among
	/// the tasks of the same summary task and each summary task keeps its subtasks below it;
	/// otherwise all items are sorted as one list. Items that compare equal keep their order.
	/// </summary>
	[Serializable]
	public class Sort
	{
		private const int NO_CRITERIA = 65535;

		public int Sort_Criteria_1 = NO_CRITERIA;
		public bool Sort_Criteria_1_Ascending = true;
		public int Sort_Criteria_2 = NO_CRITERIA;
		public bool Sort_Criteria_2_Ascending = true;
		public int Sort_Criteria_3 = NO_CRITERIA;
		public bool Sort_Criteria_3_Ascending = true;
		public bool KeepOutlineStructure = true;

		/// <summary>
		/// Returns a new list with the items in sorted order; the given list is not changed.
		/// Tasks and resources are compared by their field values, other items (such as group rows)
		/// count as empty values.
		/// </summary>
		public ArrayList SortList(ArrayList items)
		{
			if (items == null)
			{
				return null;
			}
			ItemComparer comparer = new ItemComparer(this, items);
			if (!comparer.HasCriteria)
			{
				return (ArrayList)items.Clone();
			}
			if (!KeepOutlineStructure)
			{
				ArrayList flat = (ArrayList)items.Clone();
				flat.Sort(comparer);
				return flat;
			}

			// The outline: each task goes under its summary task when that is in the list too;
			// everything else is a top item.
			Hashtable inList = new Hashtable();
			foreach (object item in items)
			{
				if (item is Task)
				{
					inList[item] = item;
				}
			}
			ArrayList top = new ArrayList();
			Hashtable children = new Hashtable();
			foreach (object item in items)
			{
				Task parent = (item is Task) ? ((Task)item).ParentTask : null;
				if (parent != null && parent != item && inList.Contains(parent))
				{
					if (!children.Contains(parent))
					{
						children[parent] = new ArrayList();
					}
					((ArrayList)children[parent]).Add(item);
				}
				else
				{
					top.Add(item);
				}
			}
			ArrayList result = new ArrayList(items.Count);
			AddSorted(top, children, comparer, result);
			return result;
		}

		private static void AddSorted(ArrayList siblings, Hashtable children, ItemComparer comparer, ArrayList result)
		{
			siblings.Sort(comparer);
			foreach (object item in siblings)
			{
				result.Add(item);
				if (children.Contains(item))
				{
					AddSorted((ArrayList)children[item], children, comparer, result);
				}
			}
		}

		private static object GetValue(object item, int field)
		{
			if (item is Task)
			{
				return MPPFields.GetTaskPropertyValue(field, (Task)item);
			}
			if (item is Resource)
			{
				return MPPFields.GetResourcePropertyValue(field, (Resource)item);
			}
			return null;
		}

		/// <summary>
		/// Compares by the criteria in turn, then by the position in the original list, which makes
		/// the sort stable.
		/// </summary>
		private class ItemComparer : IComparer
		{
			private readonly int[] fields;
			private readonly bool[] ascending;
			private readonly Hashtable position = new Hashtable();

			public ItemComparer(Sort sort, ArrayList items)
			{
				ArrayList f = new ArrayList();
				ArrayList a = new ArrayList();
				int[] criteria = { sort.Sort_Criteria_1, sort.Sort_Criteria_2, sort.Sort_Criteria_3 };
				bool[] asc = { sort.Sort_Criteria_1_Ascending, sort.Sort_Criteria_2_Ascending, sort.Sort_Criteria_3_Ascending };
				for (int i = 0; i < criteria.Length; i++)
				{
					if (criteria[i] != NO_CRITERIA)
					{
						f.Add(criteria[i]);
						a.Add(asc[i]);
					}
				}
				fields = (int[])f.ToArray(typeof(int));
				ascending = (bool[])a.ToArray(typeof(bool));
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i] != null && !position.Contains(items[i]))
					{
						position[items[i]] = i;
					}
				}
			}

			public bool HasCriteria
			{
				get { return fields.Length > 0; }
			}

			public int Compare(object x, object y)
			{
				if (x == y)
				{
					return 0;
				}
				for (int i = 0; i < fields.Length; i++)
				{
					int result = MPPTypes.Compare(GetValue(x, fields[i]), GetValue(y, fields[i]));
					if (result != 0)
					{
						return ascending[i] ? result : -result;
					}
				}
				int px = (x != null && position.Contains(x)) ? (int)position[x] : -1;
				int py = (y != null && position.Contains(y)) ? (int)position[y] : -1;
				return px.CompareTo(py);
			}
		}
	}
}
