using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Orders names (of views, tables, filters, groups, columns) by their text, ignoring case and
	/// putting "Text9" before "Text10", the same way column titles sort.
	/// </summary>
	public class NamesComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			if (x == null || y == null)
			{
				return (x == null ? 0 : 1) - (y == null ? 0 : 1);
			}
			return new ColumnTitle(x.ToString() ?? "").CompareTo(y.ToString() ?? "");
		}
	}
}
