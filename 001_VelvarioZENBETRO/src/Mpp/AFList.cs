using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp {
	/// <summary>
	/// Collection of autofilter values that drops duplicates, comparing values by their lowercased
	/// text.
	/// </summary>
	public class AFList {
		ArrayList List;
		private Boolean mSorted;
		private ArrayList ListUnique;

		// sort the list of AutoFilterItemValue
		public ArrayList SortedList {
			get {
				if (! mSorted) {
					// Sorting happens lazily on first read after an add, so repeated reads do not
					// re-sort.
					List.Sort(new AFComparer());
				}
				mSorted = true;
				return List;
			}
		}

		// constructor
		public AFList() {
			ListUnique = new ArrayList();
			List = new ArrayList();
			mSorted = false;
		}

		// add a AutoFilterItemValue to the list
		// use the constructor of AutoFilterItemValue at first
		public void Add(string mName, int mFieldType, ClassType mClassType, Object mObject) {
			AutoFilterItemValue mAFIV = new AutoFilterItemValue(mName, mObject, mFieldType, mClassType);
			string temp = mAFIV.ToString().ToLower();
			// "Abc" and "abc" count as one entry; the first one added is the one kept.
			if (! ListUnique.Contains(temp)) {
				mSorted = false;
				ListUnique.Add(temp);
				List.Add(mAFIV);
			}
		}
	}
}
