using System.Collections;
using System.Globalization;
using System.Resources;

namespace Velvario.ZENBETRO.Mpp
{
	/*
	/// <summary>
	/// title: MPP columns and column titles
	/// </summary>
	 * */
	internal class ResourceBundle
	{
		internal enum ResourceBundles
		{
			RB_Task_Columns = 1,
			RB_Resource_Columns = 2
		}

		internal enum BundleType
		{
			BT_ColumnTitles = 1
		}

		private SortedList colColumnTitles;
		private CultureInfo mLocaleCulture;
		/*
		/// <summary>
		/// title: constructor
		/// </summary>
		* */

		internal ResourceBundle(CultureInfo mLocale)
		{
			mLocaleCulture = mLocale;
		}

		/*
		/// <summary>
		/// get resource bundle
		/// </summary>
		* */

		internal SortedList getBundle(ResourceBundle.BundleType mBType)
		{
			SortedList collResources = null;
			// Only BT_ColumnTitles is backed by a list. Any other bundle type returns null, so
			// callers need a null check.
			switch (mBType)
			{
				case ResourceBundle.BundleType.BT_ColumnTitles:
					collResources = colColumnTitles;
					break;
				default:
					collResources = null;
					break;
			}
			return collResources;
		}
		/*
		/// <summary>
		/// get resource string array
		/// </summary>
		* */

		internal object getStringArray(SortedList mResource, string mKey)
		{
			object colValue = null;
			// An unknown key gives null instead of throwing. The stored value is returned uncast,
			// so the caller decides its type.
			if (colColumnTitles.ContainsKey(mKey))
				colValue = colColumnTitles.GetByIndex(colColumnTitles.IndexOfKey(mKey));
			return colValue;
		}
	}
}
