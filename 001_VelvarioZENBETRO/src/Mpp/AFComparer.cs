using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Orders the values of an auto-filter list: by the values themselves where they compare
	/// (numbers, dates, durations, costs), otherwise by their text as names are sorted.
	/// </summary>
	public class AFComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			object a = (x is AutoFilterItemValue) ? ((AutoFilterItemValue)x).Value : x;
			object b = (y is AutoFilterItemValue) ? ((AutoFilterItemValue)y).Value : y;
			if (a != null && b != null && a.GetType() == b.GetType() && !(a is string))
			{
				int result = MPPTypes.Compare(a, b);
				if (result != 0)
				{
					return result;
				}
			}
			return new NamesComparer().Compare(x, y);
		}
	}
}
