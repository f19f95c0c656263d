using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The standard titles of the task and resource fields, by field ID, in the language given.
	/// The language keys come from the field catalog: TaskFieldConstants.ActualCost gives the key
	/// TASK_ACTUAL_COST, HPV7Lib.FIELD_RESOURCE_ACTUAL_COST gives RESOURCE_ACTUAL_COST. A field ID
	/// the catalog does not name has a null key and a null title.
	/// </summary>
	[Serializable]
	public class ColumnTitles
	{
		public static readonly string[] TASK_COLUMNS_KEYS = BuildKeys(typeof(TaskFieldConstants), "", "TASK_");
		public static readonly string[] RESOURCE_COLUMNS_KEYS = BuildKeys(typeof(HPV7Lib), "FIELD_RESOURCE_", "RESOURCE_");

		public List<string> TASK_COLUMNS;
		public List<string> RESOURCE_COLUMNS;

		public ColumnTitles(Lang lang)
		{
			TASK_COLUMNS = Titles(TASK_COLUMNS_KEYS, lang);
			RESOURCE_COLUMNS = Titles(RESOURCE_COLUMNS_KEYS, lang);
		}

		/// <summary>
		/// Gives a read file its column titles: Column_Titles, and in ColumnsTask and
		/// ColumnsResource one ColumnTitle for each field that has a title, with the custom name
		/// the file gives it (custom name first, as MS Project lists them). ColumnsTaskTitle and
		/// ColumnsResourceTitle hold the same titles in sorted order.
		/// </summary>
		public static void SetFileColumns(MPPFile file)
		{
			ColumnTitles titles = new ColumnTitles(file.Lang);
			file.Column_Titles = titles;
			file.ColumnsTask = Columns(titles, TASK_COLUMNS_KEYS.Length, false, file.Task_Custom_Fields);
			file.ColumnsResource = Columns(titles, RESOURCE_COLUMNS_KEYS.Length, true, file.Resource_Custom_Fields);
			file.ColumnsTaskTitle = Sorted(file.ColumnsTask);
			file.ColumnsResourceTitle = Sorted(file.ColumnsResource);
		}

		private static SortedList<int, ColumnTitle> Columns(ColumnTitles titles, int count, bool isResource, System.Collections.SortedList custom)
		{
			SortedList<int, ColumnTitle> columns = new SortedList<int, ColumnTitle>();
			for (int id = 0; id < count; id++)
			{
				ColumnTitle title = new ColumnTitle(titles, id, isResource, false, custom ?? new System.Collections.SortedList());
				if (!title.IsNull)
				{
					columns.Add(id, title);
				}
			}
			return columns;
		}

		private static ColumnTitle[] Sorted(SortedList<int, ColumnTitle> columns)
		{
			ColumnTitle[] sorted = new ColumnTitle[columns.Count];
			columns.Values.CopyTo(sorted, 0);
			Array.Sort(sorted);
			return sorted;
		}

		/// <summary>
		/// The field ID whose title is the given text (ignoring case), or -1.
		/// </summary>
		public int GetFieldIDByTitle(ClassType type, string title)
		{
			List<string> titles = (type == ClassType.RESOURCE) ? RESOURCE_COLUMNS : TASK_COLUMNS;
			for (int i = 0; i < titles.Count; i++)
			{
				if (titles[i] != null && string.Compare(titles[i], title, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private static List<string> Titles(string[] keys, Lang lang)
		{
			List<string> titles = new List<string>(keys.Length);
			foreach (string key in keys)
			{
				titles.Add(key == null ? null : lang.ValueForKey(key));
			}
			return titles;
		}

		/// <summary>
		/// One key per constant of the catalog class whose name starts with prefix, at the index
		/// of its value: the rest of the name in capitals with words split by "_", after
		/// keyPrefix. Where two constants share a value the first keeps it.
		/// </summary>
		private static string[] BuildKeys(Type catalog, string prefix, string keyPrefix)
		{
			SortedList<int, string> keys = new SortedList<int, string>();
			foreach (FieldInfo field in catalog.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (field.IsLiteral && field.FieldType == typeof(int) && field.Name.StartsWith(prefix))
				{
					int id = (int)field.GetRawConstantValue();
					if (id >= 0 && !keys.ContainsKey(id))
					{
						string name = field.Name.Substring(prefix.Length);
						name = Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", "_");
						keys.Add(id, keyPrefix + name.ToUpperInvariant());
					}
				}
			}
			string[] result = new string[keys.Count == 0 ? 0 : keys.Keys[keys.Count - 1] + 1];
			foreach (KeyValuePair<int, string> pair in keys)
			{
				result[pair.Key] = pair.Value;
			}
			return result;
		}
	}
}
