using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The auto-filter of a view: one ColumnAutoFilter per column (keyed by the column's field ID),
	/// each with the entry chosen in its drop-down. An item passes when it passes the chosen entry
	/// of every active column. An entry holds one or two conditions (Value1, Value2) joined by AND
	/// or OR; a condition compares the item's field value with a value, or with another field of
	/// the same item. The test codes are those of Filter.TestTypes.
	/// </summary>
	public class AutoFilter
	{
		public enum AndOrEnum
		{
			DEFAULT = 0,
			AND = 25,
			OR = 26
		}

		public enum ColumnTypes
		{
			NONE,
			AND_OR,
			TEST,
			FIELD_NAME,
			VALUES
		}

		public class FilterType
		{
			public enum FilterTypesEnum
			{
				NONE = 0,
				IS_WITHIN = 1000,
				IS_GREATER_THAN = 1001,
				IS_LESS_THAN = 1002,
				IS_GREATER_THAN_OR_EQUAL_TO = 1003,
				IS_LESS_THAN_OR_EQUAL_TO = 1004,
				EQUALS = 1005,
				DOES_NOT_EQUAL = 1006,
				CONTAINS = 1007,
				IS_NOT_WITHIN = 1008,
				DOES_NOT_CONTAIN = 1009,
				CONTAINS_EXACTLY = 1010,
				/// <summary>The value is a list; the field must equal one of its entries.</summary>
				EQUALS_ARRAY = 1011,
				/// <summary>A value picked in the drop-down; it is tested as EQUALS.</summary>
				AUTO_FILTER = 1012
			}
		}

		public MPPFile mFile;
		public SortedList Columns = new SortedList();
		/// <summary>
		/// Keeps the summary tasks of the tasks that pass, as MS Project does when summary tasks
		/// are shown.
		/// </summary>
		public bool ShowSummaryRows;
		/// <summary>
		/// Whether group rows take part when the value lists are built.
		/// </summary>
		public bool GroupActive;

		public AutoFilter(MPPFile mFile)
		{
			this.mFile = mFile;
		}

		/// <summary>
		/// Sets the filter of a column, replacing the one it had.
		/// </summary>
		public void AddColumn(int fieldType, ColumnAutoFilter column)
		{
			Columns[fieldType] = column;
		}

		public bool isActive(int fieldType)
		{
			ColumnAutoFilter column = Columns[fieldType] as ColumnAutoFilter;
			return column != null && column.IsActive;
		}

		/// <summary>
		/// Turns every column back to "(All)".
		/// </summary>
		public void Reset()
		{
			foreach (ColumnAutoFilter column in Columns.Values)
			{
				column.Reset();
			}
		}

		/// <summary>
		/// The entries for the drop-down of a column: one per distinct value of its field in the
		/// given items, in sorted order.
		/// </summary>
		public object[] GetObjectList(MPPFile file, ArrayList items, int fieldType)
		{
			ArrayList result = new ArrayList();
			ColumnAutoFilter column = Columns[fieldType] as ColumnAutoFilter;
			if (column != null)
			{
				column.GroupActive = GroupActive;
				AFList list = column.GetList(items);
				if (list != null)
				{
					foreach (AutoFilterItemValue value in list.SortedList)
					{
						result.Add(new AutoFilterListItemValueTag(value));
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// The items that pass every active column, in their order. With ShowSummaryRows, a
		/// summary task that does not pass itself stays when one of its subtasks in the view
		/// passes.
		/// </summary>
		public ArrayList AutoFilterList(ArrayList items, string viewName)
		{
			ArrayList active = new ArrayList();
			foreach (ColumnAutoFilter column in Columns.Values)
			{
				if (column.IsActive && column.SelectedItem != null)
				{
					active.Add(column);
				}
			}
			if (active.Count == 0)
			{
				return (ArrayList)items.Clone();
			}

			Hashtable keep = new Hashtable();
			foreach (object item in items)
			{
				bool pass = true;
				foreach (ColumnAutoFilter column in active)
				{
					if (!Passes(item, column))
					{
						pass = false;
						break;
					}
				}
				if (!pass)
				{
					continue;
				}
				keep[item] = item;
				if (ShowSummaryRows && item is Task)
				{
					Task parent = Parent((Task)item, viewName);
					while (parent != null && !keep.Contains(parent))
					{
						keep[parent] = parent;
						parent = Parent(parent, viewName);
					}
				}
			}

			ArrayList result = new ArrayList();
			foreach (object item in items)
			{
				if (keep.Contains(item))
				{
					result.Add(item);
				}
			}
			return result;
		}

		private static Task Parent(Task task, string viewName)
		{
			Task parent = (viewName != null && task.ParentItem.Contains(viewName)) ? task.ParentItem[viewName] as Task : task.ParentTask;
			return parent == task ? null : parent;
		}

		private static bool Passes(object item, ColumnAutoFilter column)
		{
			AutoFilterListItem entry = column.SelectedItem;
			object testValue = GetValue(item, column.FieldType);
			bool pass = Passes(item, testValue, entry.Value1);
			if (entry.Value2 != null && entry.Value2.FilterType != FilterType.FilterTypesEnum.NONE)
			{
				bool second = Passes(item, testValue, entry.Value2);
				pass = (entry.AndOr == AndOrEnum.OR) ? (pass || second) : (pass && second);
			}
			return pass;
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
		/// One condition. A field value that is empty fails every test but NONE.
		/// </summary>
		private static bool Passes(object item, object testValue, AutoFilterValue condition)
		{
			if (condition == null || condition.FilterType == FilterType.FilterTypesEnum.NONE)
			{
				return true;
			}
			if (testValue == null)
			{
				return false;
			}
			object first = condition.First;
			object second = condition.Second;
			if (condition.ValueType == AutoFilterValue.ValueEnum.FIELD)
			{
				first = (first == null) ? null : GetValue(item, Convert.ToInt32(first));
			}

			switch (condition.FilterType)
			{
				case FilterType.FilterTypesEnum.EQUALS:
				case FilterType.FilterTypesEnum.AUTO_FILTER:
					return Compare(testValue, first) == 0;
				case FilterType.FilterTypesEnum.DOES_NOT_EQUAL:
					return Compare(testValue, first) != 0;
				case FilterType.FilterTypesEnum.IS_GREATER_THAN:
					return Compare(testValue, first) > 0;
				case FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO:
					return Compare(testValue, first) >= 0;
				case FilterType.FilterTypesEnum.IS_LESS_THAN:
					return Compare(testValue, first) < 0;
				case FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO:
					return Compare(testValue, first) <= 0;
				case FilterType.FilterTypesEnum.IS_WITHIN:
					return Compare(testValue, first) >= 0 && Compare(testValue, second) <= 0;
				case FilterType.FilterTypesEnum.IS_NOT_WITHIN:
					return Compare(testValue, first) < 0 || Compare(testValue, second) > 0;
				case FilterType.FilterTypesEnum.CONTAINS:
					return first != null && testValue.ToString().IndexOf(first.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
				case FilterType.FilterTypesEnum.DOES_NOT_CONTAIN:
					return first != null && testValue.ToString().IndexOf(first.ToString(), StringComparison.OrdinalIgnoreCase) < 0;
				case FilterType.FilterTypesEnum.CONTAINS_EXACTLY:
					if (first == null)
					{
						return false;
					}
					if (testValue is MPPTextList)
					{
						return ((MPPTextList)testValue).ContainsExactly(first.ToString());
					}
					return testValue.ToString() == first.ToString();
				case FilterType.FilterTypesEnum.EQUALS_ARRAY:
					if (first is IList)
					{
						foreach (object value in (IList)first)
						{
							if (Compare(testValue, value) == 0)
							{
								return true;
							}
						}
					}
					return false;
			}
			return false;
		}

		/// <summary>
		/// Compares a field value with a condition value: as text when either is text (so a date
		/// field can be compared with the "NA" text), otherwise as values. A missing value sorts
		/// first.
		/// </summary>
		private static int Compare(object testValue, object value)
		{
			if (value == null)
			{
				return 1;
			}
			if (testValue is string || value is string)
			{
				return string.Compare(testValue.ToString(), value.ToString(), StringComparison.OrdinalIgnoreCase);
			}
			return MPPTypes.Compare(testValue, value);
		}
	}
}
