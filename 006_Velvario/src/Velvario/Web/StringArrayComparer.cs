using System;
using System.Collections;

namespace Velvario.Web
{
	/// <summary>
	/// Orders rows given as string arrays (the DSN lists: name, driver) by the text of one column,
	/// ascending or descending.
	/// </summary>
	public class StringArrayComparer : IComparer
	{
		public enum SortTypes { Ascending, Descending }

		int index;
		SortTypes sortType;

		public StringArrayComparer(int index, SortTypes sortType)
		{
			this.index = index;
			this.sortType = sortType;
		}

		public int Compare(object x, object y)
		{
			int r = string.Compare(((string[])x)[index], ((string[])y)[index], StringComparison.CurrentCultureIgnoreCase);
			return sortType == SortTypes.Descending ? -r : r;
		}
	}
}
