/*
 * Holds an ordered list of strings, each paired by index with an extra string kept in a second
 * list, and renders it as comma-separated text in which a non-empty extra appears in brackets
 * after its item. Add, AddNew, SetExtData and the one-item constructor append to both lists
 * together, and Clear and Remove shrink both, so index i in one list matches index i in the other.
 * Two static helpers turn field values of resources or tasks from an MPPFile into flat lists,
 * expanding text and relation lists into their separate entries.
 */
using System.Collections;
using System;
using System.Collections.Generic;
//
// Velvario.ZENBETRO.Mpp.MPPTextList
//
namespace Velvario.ZENBETRO.Mpp {
	[Serializable]
	public class MPPTextList {
        //
        // Fields
        //

	    private ArrayList BaseData = new ArrayList();
        /// <summary>
        /// Parallel to BaseData: entry i is the extra text for BaseData[i], with string.Empty
        /// meaning none.
        /// </summary>
        private ArrayList ExtData = new ArrayList();

        //
        // Constructors
        //
		public MPPTextList() 
        {
		}

		/// <summary>
		/// Starts the list with one item and no extra text.
		/// </summary>
		public MPPTextList(string mb) 
        {
			BaseData.Add(mb);
			ExtData.Add(string.Empty);
		}

        //
        // Methods
        //
		public void Add(string mb, string me) 
        {
			BaseData.Add(mb);
			ExtData.Add(me);
		}

		/// <summary>
		/// Appends only when no equal item is present; ArrayList.Contains uses string equality, so
		/// this check is case-sensitive, unlike ContainsExactly.
		/// </summary>
		public void AddNew(string mb) 
        {
			if (!BaseData.Contains(mb)) 
            {
				BaseData.Add(mb);
				ExtData.Add(string.Empty);
			}
		}

        /// <summary>
        /// For items A and B where B carries the extra x this gives "A,B[x]"; an empty list gives
        /// an empty string, and no comma follows the last item.
        /// </summary>
        public override string ToString() {
            string str = "";
            int i = 0;
            while (i < this.BaseData.Count) {
                string item = (string) this.BaseData[i];
                string ext = (string) this.ExtData[i];
                str = str + item;
                if (ext != string.Empty) {
                    str = str + "[" + ext + "]";
                }
                if (i < (this.BaseData.Count - 1)) {
                    str = str + ",";
                }
                i++;
            }
            return str;
        }

		/// <summary>
		/// Returns a new list of the items in order; with mExtData true each item whose extra is
		/// non-empty comes back as item[extra], otherwise the extras are dropped.
		/// </summary>
		public ArrayList GetList(bool mExtData) 
        {
			ArrayList list = new ArrayList();
			for (int i = 0; i < BaseData.Count; i++) 
            {
				string item = (string) BaseData[i];
				string ext = (string) ExtData[i];
				if (mExtData) 
                {
					if (ext != string.Empty) 
                    {
						item = item + "[" + ext + "]";
					}
				}
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Lets an instance be used where a string is expected, yielding the ToString text; t must
		/// not be null because its ToString is called.
		/// </summary>
		public static implicit operator string(MPPTextList t) 
        {
			return t.ToString();
		}

		/// <summary>
		/// Matches the items alone, ignoring extras, by case-insensitive ordinal comparison. An
		/// empty value also matches an empty list; mValue must not be null because its Length is
		/// read first.
		/// </summary>
		public bool ContainsExactly(string mValue) 
        {
			if ((mValue.Length == 0) && (BaseData.Count == 0)) 
            {
				return true;
			}

            foreach (string str in this.BaseData) {
                if (string.Compare(str, mValue, StringComparison.OrdinalIgnoreCase) == 0) {
                    return true;
                }
            }
            return false;
		}

		/// <summary>
		/// Only resource field 49 yields anything: when the file has resources the list starts with
		/// an empty string, followed by each resource name that is neither null nor empty, in file
		/// order. Any other type or field gives an empty list.
		/// </summary>
		public static ArrayList GetList(int mFieldID, ClassType mType, MPPFile mFile) 
        {
			ArrayList list = new ArrayList();
			if (mType == ClassType.RESOURCE) 
            {
                if (mFieldID == 49) 
                {
					if (mFile.AllResources.Count > 0)
					{
						list.Add("");
					}
					foreach (Resource resource in mFile.AllResources) 
                    {
						if ((!string.IsNullOrEmpty(resource.Name)) && (resource.Name != null)) 
                        {
							list.Add(resource.Name);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Builds one AFList entry per value of the given field across Items, which must hold
		/// Resource objects for RESOURCE or Task objects for TASK; any other class type gives an
		/// empty list. Resources add each non-null value as it is.
		/// </summary>
		public static AFList GetAFSortedList(int mFieldType, ClassType mClassType, ArrayList Items, MPPFile mFile, bool mGroupActive) 
        {
			AFList list = new AFList();
			object mValue = null;
            ClassType type = mClassType;
            if (type != ClassType.TASK) 
            {
                if (type == ClassType.RESOURCE) 
                {
                    foreach (Resource re in Items) {
                        mValue = MPPFields.GetResourcePropertyValue(mFieldType, re);
                        if (mValue != null) {
                            list.Add(null, mFieldType, ClassType.RESOURCE, mValue);
                        }
                    }
                }
            } else if (mClassType == ClassType.TASK) {
                IEnumerator enumerator = Items.GetEnumerator();
                while (enumerator.MoveNext()) {
                    Task item = (Task)enumerator.Current;

                    // Null tasks and tasks under a collapsed parent are skipped; summary tasks
                    // count only when mGroupActive is set, and the task with UniqueID 0 only when
                    // the project header shows the project summary task.
                    if (!item.HasACollapsedParent && !item.IsNull) 
                    {
                        if (mGroupActive || !item.Summary.Bool)
                        {
                            if (mFile.ProjectHeader.ShowProjectSummaryTask || item.UniqueID != 0)
                            {
                                mValue = MPPFields.GetTaskPropertyValue(mFieldType, item);
                                if (mValue != null)
                                {
                                    switch (GetFieldType.GetType(mFieldType, ClassType.TASK))
                                    {
                                        case GetFieldType.MPPType.MPPTextList:
                                            // A text list adds each item, without extras, as its
                                            // own entry, and an empty list adds a single empty
                                            // string so the task still gets an entry.
                                            ArrayList lista = (mValue as MPPTextList).GetList(false);
                                            if (lista.Count != 0)
                                            {
                                                foreach (object element in lista)
                                                {
                                                    list.Add(null, mFieldType, ClassType.TASK, element);
                                                }
                                            }
                                            else
                                            {
                                                list.Add(null, mFieldType, ClassType.TASK, "");
                                            }
                                            break;

                                        case GetFieldType.MPPType.MPPRelationList:
                                            // Relation lists expand the same way, one entry per
                                            // relation or one empty string.
                                            ArrayList listb = (mValue as MPPRelationList).GetListAsRelation();
                                            if (listb.Count != 0)
                                            {
                                                foreach (object relation in listb)
                                                {
                                                    list.Add(null, mFieldType, ClassType.TASK, relation);
                                                }
                                            }
                                            else
                                            {
                                                list.Add(null, mFieldType, ClassType.TASK, "");
                                            }
                                            break;

                                        case GetFieldType.MPPType.MPPDuration:
                                            MPPDuration duration = mValue as MPPDuration;
                                            // Adds a new MPPDuration built for this file from the
                                            // value's MppValue and TypeAsInt, with the final
                                            // argument false, instead of the task's own object.
                                            MPPDuration duration2 = new MPPDuration(mFile, (decimal)((double)duration.MppValue), duration.TypeAsInt, false);
                                            list.Add(null, mFieldType, ClassType.TASK, duration2);
                                            break;

                                        default:
                                            // For field 94 the task's NotesText is passed as the
                                            // first argument in place of null.
                                            if (mFieldType == 94)
                                            {
                                                list.Add(item.NotesText, mFieldType, ClassType.TASK, mValue);
                                            }
                                            else
                                            {
                                                list.Add(null, mFieldType, ClassType.TASK, mValue);
                                            }
                                            break;
                                    }
                                }
                                else if (mFieldType == 0x192)
                                {
                                    // A missing value for field 0x192 still adds the text None;
                                    // other missing values add nothing.
                                    list.Add(null, mFieldType, ClassType.TASK, "None");
                                }
                            } 
                        }
                    }
                }
            }
			return list;
		}

		public void Clear() 
        {
			BaseData.Clear();
			ExtData.Clear();
		}

		public void Remove(string mValue) 
        {
			// The index is taken before removal; ArrayList.Remove drops the first equal item, the
			// same one IndexOf finds, so the matching extra goes at that index. An absent value
			// changes nothing.
			int index = BaseData.IndexOf(mValue);
			BaseData.Remove(mValue);
			if (index != -1) 
            {
				ExtData.RemoveAt(index);
			}
		}

		public int Count() 
        {
			return BaseData.Count;
		}

		/// <summary>
		/// Returns the item without its extra; an i outside 0 to Count-1 makes ArrayList throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public object elemAt(int i) 
        {
			return BaseData[i];
		}

		/// <summary>
		/// Sets the extra on every item equal to mBase under case-sensitive comparison, since Add
		/// allows duplicates; if none matches, mBase is appended with mExt.
		/// </summary>
		public void SetExtData(string mBase, string mExt) 
        {
			bool flag = false;
			for (int i = 0; i < BaseData.Count; i++) 
            {
				if (((string) BaseData[i]) == mBase) 
                {
					ExtData[i] = mExt;
					flag = true;
				}
			}
			if (!flag) 
            {
				BaseData.Add(mBase);
				ExtData.Add(mExt);
			}
		}
	}
}
