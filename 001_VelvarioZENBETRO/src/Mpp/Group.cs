/*
 * Builds grouped views of project tasks, resources or resource assignments by inserting synthetic
 * summary rows, called headers, between the items. A Group holds an ordered list of GroupBy rows.
 * GroupList applies these rows one after another, and each pass feeds its output to the next.
 * GroupSubList splits one run of items by one row and calls Insert to create each header. Headers
 * get negative UniqueIDs counted down from the shared UniqueID field, which is how later passes
 * tell them from real items; members are linked to headers through their per-view ParentItem entry
 * and their OutlineLevel.
 */
using System;
using System.Data;
using System.Collections;
using System.Text.RegularExpressions;

namespace Velvario.ZENBETRO.Mpp
{
	[Serializable]
	public class Group : ICloneable
	{
		/// <summary>
		/// Compared with ClassType.TASK and RESOURCE to choose whether Task or Resource headers are
		/// built and which casts are used; GroupList also uses its integer value to cut Rows when
		/// GroupAssignments is set.
		/// </summary>
		public ClassType Type;
		public string Name;
		public int ID;
		public bool ShowInMenu;
		public bool ShowSummaryTasks;
		/// <summary>
		/// When true, GroupList trims Rows at the first row whose FieldType equals (int)Type and,
		/// at the end, rewraps tasks as ResourceAssignment rows under their resources.
		/// </summary>
		public bool GroupAssignments;
		/// <summary>
		/// Ordered GroupBy rows; each one adds a further level of nesting inside the groups made by
		/// the rows before it.
		/// </summary>
		public ArrayList Rows;
		[NonSerialized]
		private ColumnTitles Column_Titles;
		[NonSerialized]
		private int UniqueID;

		[Serializable]
		public class GroupInterval
		{
			public GroupOn GroupOn;
			/// <summary>
			/// StartAt and Interval are unboxed as int in the interval branch, so they must hold
			/// boxed int values.
			/// </summary>
			public object StartAt;
			public object Interval;
		}
		/// <summary>
		/// GroupSubList has branches only for GroupOnEachValue, GroupOnInterval and GroupOnPct1_99;
		/// every other value returns the run of items ungrouped.
		/// </summary>
		public enum GroupOn
		{
			GroupOnEachValue = 0,
			GroupOnInterval = 1,
			GroupOnPct1_99 = 2,
			GroupOnPct1_50 = 43,
			GroupOnPct1_25 = 44,
			GroupOnPct1_10 = 45,
			GroupOnDateEachValue = 10,
			GroupOnDateMinute = 11,
			GroupOnDateHour = 12,
			GroupOnDateDay = 13,
			GroupOnDateWeek = 14,
			GroupOnDateThirdOfMonth = 15,
			GroupOnDateMonth = 16,
			GroupOnDateQtr = 17,
			GroupOnDateYear = 18,
			GroupOnDurationEachValue = 20,
			GroupOnDurationMinutes = 21,
			GroupOnDurationHours = 22,
			GroupOnDurationDays = 23,
			GroupOnDurationWeeks = 24,
			GroupOnDurationMonths = 25,
			GroupOnOutlineEachValue = 30,
			GroupOnOutlineLevel = 31,
			GroupOnPctEachValue = 40,
			GroupOnPctInterval = 41,
			GroupOnTextEachValue = 50,
			GroupOnTextPrefix = 51
		}

		[Serializable]
		public class GroupBy
		{
			/// <summary>
			/// Field id passed to the MPPFields getters and used to look up the column title; 102,
			/// and 442 when FieldType is RESOURCE, select the outline-rebuilding branch.
			/// </summary>
			public int FieldName;
			/// <summary>
			/// Compared with ClassType values; RESOURCE here on a task Group means assignments are
			/// grouped by a resource field.
			/// </summary>
			public int FieldType;
			/// <summary>
			/// True keeps the ascending sort of group keys; false reverses it.
			/// </summary>
			public bool Order;
			/// <summary>
			/// Must be non-null, because GroupSubList switches on Interval.GroupOn.
			/// </summary>
			public GroupInterval Interval;
			public TextStyle Style;
			public int CellBackground;
			public int Pattern;
			public bool ColorRGB;
		}

		public Group()
		{
			Rows = new ArrayList();
		}

		/// <summary>
		/// True when there are no rows, so GroupList adds no headers.
		/// </summary>
		public bool IsNoGroup
		{
			get
			{
				return Rows.Count == 0;
			}
		}

		/// <summary>
		/// Returns a new list with headers and members in display order. Only the copy is
		/// reordered, but the items' ParentItem and OutlineLevel values for ViewName are changed in
		/// place. Example with two rows: the first pass gives [H-1, a, b, H-2, c]; the second pass
		/// keeps H-1 and H-2, regroups a and b under H-1 and c under H-2, and numbers the new
		/// headers from -3 onward.
		/// </summary>
		public ArrayList GroupList(ArrayList mItems, MPPFile mFile, string ViewName)
		{
			// Restarts header numbering, so each call numbers its headers from -1.
			this.UniqueID = 0;

			ArrayList rc = new ArrayList();
			ArrayList tempGroup = new ArrayList();
			ArrayList Group = new ArrayList();
			ArrayList l = new ArrayList();

			// Works on a copy; an empty input returns that empty copy before Column_Titles is
			// read.
			rc = (ArrayList)mItems.Clone();
			if (rc.Count == 0)
			{
				return rc;
			}

			int UniqueID;

			object Property;
			object lastTask = null;
			Column_Titles = mFile.Column_Titles;

			int OutlineLevel = 1;
			// With no grouping, resources lose any parent left from an earlier grouping of this
			// view, so they show flat.
			if (Rows.Count == 0 && Type == ClassType.RESOURCE)
			{
				foreach (Resource r in mItems)
				{
					r.ParentItem[ViewName] = null;
				}
			}

			// Keeps the rows up to and including the first one whose FieldType equals (int)Type
			// and stores that shorter list in Rows, so the cut stays on this Group after the call.
			// If no row matches, all rows are kept.
			if (GroupAssignments)
			{
				int resType = (int)Type;
				ArrayList a = new ArrayList();
				foreach (GroupBy gb in Rows)
				{
					a.Add(gb);
					if (gb.FieldType == resType)
					{
						break;
					}
				}
				this.Rows = a;
			}

			bool isAssignments = false;
			foreach (GroupBy Row in Rows)
			{
				tempGroup = (ArrayList)rc.Clone();
				rc.Clear();

				 // Only the second-to-last row is treated as the assignment level, so there
				 // GroupSubList attaches assignments instead of resources.
				 isAssignments = GroupAssignments && Rows.IndexOf(Row) == Rows.Count - 2;

				if (tempGroup.Count > 0)
				{
					// Only the first item is checked. A non-negative id means no headers exist
					// yet, so the whole list is grouped at the top level; otherwise the list comes
					// from an earlier pass and starts with a header.
					Property = tempGroup[0];
					if (Property is Task)
					{
						UniqueID = ((Task)Property).UniqueID;
					}
					else
					{
						UniqueID = ((Resource)Property).UniqueID;
					}
					if (UniqueID >= 0)
					{
						l = GroupSubList(Row, tempGroup, mFile, ViewName, OutlineLevel, null, isAssignments);
						rc = (ArrayList)l.Clone();
					}
					else
					{
						// Runs of real items between headers are regrouped separately, each under
						// the header before it, which lastTask tracks. OutlineLevel is taken from
						// the first header only.
						lastTask = Property;
						if (Property is Task)
						{
							OutlineLevel = ((Task)Property).OutlineLevel + 1;
						}
						Group.Clear();
						foreach(object o in tempGroup)
						{
							if(o is Task)
							{
								UniqueID = ((Task)o).UniqueID;
							}
							else if(o is Resource)
							{
								UniqueID = ((Resource)o).UniqueID;
							}
							else
							{
								// Any other item is taken to be a ResourceAssignment and judged by
								// its task's id.
								UniqueID = ((ResourceAssignment)o).Task.UniqueID;
							}
							if (UniqueID >= 0)
							{
								Group.Add(o);
							}
							else
							{
								// A header ends the current run: the run is grouped under the
								// previous header, then the header itself is copied and becomes
								// the parent for the next run.
								if (Group.Count > 0)
								{
									l = GroupSubList(Row, Group, mFile, ViewName, OutlineLevel, lastTask, isAssignments);
									Group.Clear();
									foreach (object o2 in l)
									{
										rc.Add(o2);
									}
								}
								rc.Add(o);
								lastTask = o;
							}
						}
						// Flushes the run that follows the last header.
						if (Group.Count > 0)
						{
							l = GroupSubList(Row, Group, mFile, ViewName, OutlineLevel, lastTask, isAssignments);
							Group.Clear();
							foreach (object o2 in l)
							{
								rc.Add(o2);
							}
						}
					}
				}

			}
			// Turns each Task row into a new ResourceAssignment for the nearest Resource row above
			// it. ht maps each original Task or Resource to its output row, so a task's view
			// parent can be swapped for the row that replaced it. Hashtable.Add throws if the same
			// object appears twice in rc.
			if (GroupAssignments)
			{
				ArrayList newList = new ArrayList();
				ArrayList newList2 = new ArrayList();

				Resource lastParent = null;
				ResourceAssignment lastResource = null;
				Hashtable ht = new Hashtable();
				foreach (object o in rc)
				{
					if (o is Task)
					{
						ResourceAssignment ra = new ResourceAssignment(mFile, (Task)o, lastParent);
						newList2.Add(ra);
						newList.Add(ra);
						lastResource = ra;
						ra.ParentItem.Add(ViewName, ht[((Task)o).ParentItem[ViewName]]);
						ht.Add(o, ra);
					}
					if (o is Resource)
					{
						lastParent = (Resource)o;
						newList2.Clear();
						newList.Add(o);
						ht.Add(o, o);
					}
					// An existing assignment row is parented to the last created assignment, and
					// its time-phased data is shared with every assignment created since the last
					// Resource row.
					if (o is ResourceAssignment)
					{
						newList.Add(o);
						ResourceAssignment ta = (ResourceAssignment)o;
						ta.ParentItem[ViewName] = lastResource;
						foreach (ResourceAssignment ra in newList2)
						{
							ra.TPDList = ta.TPDList;
							ra.TimePhasedAssignments = ta.TimePhasedAssignments;
							ra.TimePhasedAssignmentsIntervals = ta.TimePhasedAssignmentsIntervals;
						}
					}
				}
				// Tasks that GroupSubList marked as their own parent are pointed back at the task
				// with UniqueID 0, which removes that marker from every task in the file.
				Task rootParent = mFile.getTaskByUniqueID(0);
				foreach (Task t in mFile.AllTasks)
				{
					if (t == t.ParentTask)
					{
                        t.ParentTask = rootParent;
					}
				}
				rc = newList;
			}
			return rc;
		}
		/// <summary>
		/// Groups one run of items by one GroupBy row and appends each header followed by its
		/// members to a new list; pGroup is the header the run sits under, or null at the top
		/// level. Insert appends each header itself, so a header always comes just before its
		/// members.
		/// </summary>
		private ArrayList GroupSubList(GroupBy mGroupBy, ArrayList mItems, MPPFile mFile, string ViewName, int OutlineLevel, object pGroup, bool mGroupAssignments)
		{
			ArrayList rc = new ArrayList();
			object Property;

			switch (mGroupBy.Interval.GroupOn)
			{
				case GroupOn.GroupOnEachValue:
					// Keys match without regard to case, so values that differ only in case share
					// one group; groups keeps the first spelling seen.
					Hashtable hashDef = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);

					ArrayList groups = new ArrayList();

					string noValue = "No Value";
					string order = "";
					string prefix = "";
					// Task headers are built for task groups, and also when assignments are
					// grouped by a resource field, in which case the items are
					// ResourceAssignments.
					if (Type == ClassType.TASK || mGroupBy.FieldType == (int)ClassType.RESOURCE)
					{
						// For these fields the task outline itself is rebuilt: each ancestor with
						// a positive id gets a header copy, and items sit under the copy of their
						// parent.
						if (mGroupBy.FieldName == 102 || (mGroupBy.FieldType == (int)ClassType.RESOURCE && mGroupBy.FieldName == 442))
						{
							Hashtable htt = new Hashtable();

                            // Reduces assignments to distinct tasks and keeps the first assignment
                            // per task in htt for later. A task directly under the UniqueID 0 task
                            // is made its own parent, which marks it as top-level for the loops
                            // below.
                            if (mGroupBy.FieldType == (int)ClassType.RESOURCE)
                            {
                                ArrayList t2 = new ArrayList();
                                foreach (ResourceAssignment ra in mItems)
                                {
                                    if (!htt.Contains(ra.Task))
                                    {
                                        htt.Add(ra.Task, ra);
                                        t2.Add(ra.Task);
                                        if (ra.Task != null && ra.Task.ParentTask != null && ra.Task.ParentTask.UniqueID == 0)
                                        {
                                            ra.Task.ParentTask = ra.Task;
                                        }
                                    }
                                }
                                mItems = t2;
                            }

							Hashtable hashParent = new Hashtable();

							ArrayList tl = new ArrayList();
							Task parentTask = null;
							// Summary tasks are skipped when FieldType is TASK but kept otherwise.
							foreach (Task t in mItems)
							{
								if (!t.IsNull)
								{
									if (!t.Summary.Bool || mGroupBy.FieldType != (int)ClassType.TASK)
									{
										tl.Add(t);
									}
								}
							}
							// Collects each ancestor with UniqueID above 0 once, by id; the
							// self-parent check stops the climb at a task marked top-level.
							foreach (Task t in tl)
							{
								parentTask = t.ParentTask;
								while (parentTask != null && parentTask.UniqueID > 0)
								{
									if (!hashParent.Contains(parentTask.UniqueID))
									{
										hashParent.Add(parentTask.UniqueID, parentTask);
									}
                                    if (parentTask == parentTask.ParentTask)
                                    {
                                        break;
                                    }
									parentTask = parentTask.ParentTask;
								}
							}

							// newHashParent starts with the original ancestors, and each entry is
							// overwritten with the header made for it, so a later lookup by parent
							// id finds the header.
							Hashtable newHashParent = (Hashtable)hashParent.Clone();
							ArrayList restTasks = new ArrayList();
							ArrayList curTask = new ArrayList();
							object parentItem=pGroup;
							foreach (Task t in tl)
							{
								restTasks.Clear();
								parentTask = t.ParentTask;
								// Takes the ancestors that have no header yet, root first, and
								// removes them from hashParent, so each ancestor gets exactly one
								// header across all tasks.
								while (parentTask != null && hashParent.Contains(parentTask.UniqueID))
								{
									restTasks.Insert(0, parentTask);
									hashParent.Remove(parentTask.UniqueID);
									parentTask = parentTask.ParentTask;
								}
								if (restTasks.Count > 0)
								{
									parentItem = pGroup;
								}
								foreach (Task t2 in restTasks)
								{
									curTask.Clear();
									curTask.Add(t2);

									// Level-1 and self-parented ancestors go under pGroup; the
									// others go under their parent's header, which already exists
									// because parents are handled before children.
									if (t2.OutlineLevel == 1)
									{
										parentItem = pGroup;
									}
									else
									{
										if (t2.UniqueID == t2.ParentTask.UniqueID)
										{
											parentItem = pGroup;
										}
										else
										{
											parentItem = (Task)newHashParent[t2.ParentTask.UniqueID];
										}
									}
									// Insert places the header one level below a Task parentItem;
									// the level passed here is used only when parentItem is null.
									newHashParent[t2.UniqueID] = Insert(mFile, rc, mGroupBy.FieldName, "", curTask, t.OutlineLevel + OutlineLevel - 1, parentItem, ViewName, mGroupBy); 
								}
								// t is appended only when a header exists for its parent.
								parentItem = null;
								if (t.ParentTask != null)
								{
									parentItem = (Task)newHashParent[t.ParentTask.UniqueID];
								}

								if (parentItem != null)
								{
									// In the usual case t goes one level below its parent's
									// header. When t is its own parent, the header made from t is
									// removed and t takes its level and parent. For a task with
									// several assignments, ParentItem holds a Hashtable keyed by
									// assignment, so only that assignment's parent is set.
									if (t != t.ParentTask)
									{
										t.OutlineLevel = ((Task)parentItem).OutlineLevel + 1;
										if (t.ParentItem[ViewName] is Hashtable)
										{
											((Hashtable)t.ParentItem[ViewName])[(ResourceAssignment)htt[t]] = (Task)parentItem;
										}
										else
										{
											t.ParentItem[ViewName] = (Task)parentItem;
										}
									}
									else
									{
										t.OutlineLevel = ((Task)parentItem).OutlineLevel;
										if (t.ParentItem[ViewName] is Hashtable && htt[t] != null)
										{
											((Hashtable)t.ParentItem[ViewName])[(ResourceAssignment)htt[t]] = ((Task)parentItem).ParentItem[ViewName];
										}
										else
										{
											t.ParentItem[ViewName] = ((Task)parentItem).ParentItem[ViewName];
										}
										rc.Remove(parentItem);
									}
									rc.Add(t);
								}
							}
							// Whenever an earlier summary and a later non-summary share the same
							// view parent, the non-summary moves to the earlier slot and the rows
							// between shift down, so plain tasks come before their summary
							// siblings. Example: [S1, S2, a] under one parent becomes [a, S1, S2].
							Task[] tt = (Task[])rc.ToArray(typeof(Task));
							for (int i = 0; i < tt.Length - 1; i++)
							{
								for (int j = i + 1; j < tt.Length; j++)
								{
									object o1 = null;
									object o2 = null;
									if (tt[i].ParentItem[ViewName] is Hashtable)
									{
										if (htt[tt[i]] != null)
										{
											o1 = ((Hashtable)tt[i].ParentItem[ViewName])[(ResourceAssignment)htt[tt[i]]];
										}
									}
									else
									{
										o1 = tt[i].ParentItem[ViewName];
									}
									if (tt[j].ParentItem[ViewName] is Hashtable)
									{
										if (htt[tt[j]] != null)
										{
											o2 = ((Hashtable)tt[j].ParentItem[ViewName])[(ResourceAssignment)htt[tt[j]]];
										}
									}
									else
									{
										o2 = tt[j].ParentItem[ViewName];
									}
									if (o1 == o2 && tt[i].Summary.Bool == true && tt[j].Summary.Bool == false)
									{
										Task t = tt[j];
										for (int x = j; x > i; x--)
										{
											tt[x] = tt[x - 1];
										}
										tt[i] = t;
									}
								}
							}
							rc.Clear();
							for (int i = 0; i < tt.Length; i++)
							{
								rc.Add(tt[i]);
							}

							// Maps tasks back to assignments. A summary task also gets a new
							// header copy under its parent, and its assignment takes a copy of the
							// task's ParentItem table that points at that header. Headers and
							// tasks without an assignment are kept as they are.
							if (mGroupBy.FieldType == (int)ClassType.RESOURCE)
							{
								ArrayList t2 = new ArrayList();
								foreach (Task t in rc)
								{
									if (htt.Contains(t))
									{
										Task newT = null;
										if (t.Summary.Bool)
										{
											ArrayList al = new ArrayList();
											object o = null;
											al.Add(t);
											if (t.ParentItem[ViewName] is Hashtable)
											{
												o = ((Hashtable)t.ParentItem[ViewName])[(ResourceAssignment)htt[t]]; 
											}
											else
											{
												o = t.ParentItem[ViewName];
											}

											newT =(Task) Insert(mFile, t2, mGroupBy.FieldName, "", al, t.OutlineLevel + OutlineLevel - 1, o, ViewName, mGroupBy);
										}

										((ResourceAssignment)htt[t]).ParentItem = (Hashtable)t.ParentItem.Clone();
										if (newT != null)
										{
											((ResourceAssignment)htt[t]).ParentItem[ViewName] = newT;
										}

										t2.Add(htt[t]);
									}
									else
									{
										t2.Add(t);
									}
								}
								rc = t2;
							}
							break;

						}

						// Summary tasks are left out; every other task is filed under its field
						// text, or under "No Value" when the value is null or empty.
						foreach (Task t in mItems)
						{
							if (!t.IsNull)
							{
								if (!t.Summary.Bool)
								{
									Property = MPPFields.GetTaskPropertyValue(mGroupBy.FieldName, t);
									if (Property == null || Property.ToString() == string.Empty)
									{
										order = noValue;
									}
									else
									{
										order = t.GetTaskFieldText(mGroupBy.FieldName, t.ParentFile.OptionsViewDate.Default,t.ParentFile.Lang);
										// A boolean adds a one-character 0 or 1 before the sort
										// key, so false sorts before true; after sorting the first
										// character is stripped so the keys match hashDef again.
										if (Property is MPPBool)
										{
											prefix = Convert.ToByte(((MPPBool)Property).Bool).ToString();
										}
										else if (Property is MPPDuration)
										{
											// Durations use ToString(true) as the key instead of
											// the field text.
											order = ((MPPDuration)Property).ToString(true);
										}
									}
									if (!hashDef.Contains(order))
									{
										hashDef.Add(order, new ArrayList());
										groups.Add(prefix + order);
									}
									((ArrayList)hashDef[order]).Add(t);
								}
							}
						}

						groups.Sort(new NamesComparer());
						if (prefix != string.Empty)
						{
							for (int i = 0; i < groups.Count; i++)
							{
								groups[i] = ((string)groups[i]).Remove(0, 1);
							}
						}
						if (!mGroupBy.Order)
						{
							groups.Reverse();
						}

						// Each header is inserted before its members, which then point at it and
						// sit one level below it.
						foreach (string s in groups)
						{
							Task rootGroup = (Task)Insert(mFile, rc, mGroupBy.FieldName, s, (ArrayList)hashDef[s], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Task t in (ArrayList)hashDef[s])
							{
								t.ParentItem[ViewName] = rootGroup;
								 t.OutlineLevel = rootGroup.OutlineLevel + 1;
								rc.Add(t);
							}
						}
						break;
					}

					// Resource groups key on the value's ToString(); after sorting, "No Value" is
					// moved to the front, so it ends up last when Order is false.
					foreach (Resource r in mItems)
					{
						if (!r.IsNull)
						{
							Property = MPPFields.GetResourcePropertyValue(mGroupBy.FieldName, r);
							if (Property == null || Property.ToString() == string.Empty)
							{
								order = noValue;
							}
							else
							{
								order = Property.ToString();
							}
							if (!hashDef.Contains(order))
							{
								hashDef.Add(order, new ArrayList());
								groups.Add(order);
							}
							((ArrayList)hashDef[order]).Add(r);
						}
					}

					groups.Sort(new NamesComparer());
					if (groups.Contains(noValue))
					{
						groups.Remove(noValue);
						groups.Insert(0, noValue);
					}
					if (!mGroupBy.Order)
					{
						groups.Reverse();
					}

					foreach (string s in groups)
					{
						// In assignment mode, a group whose resources have no assignments is
						// skipped entirely and gets no header.
						if (mGroupAssignments)
						{
							bool isAssignments = false;
							foreach (Resource r1 in (ArrayList)hashDef[s])
							{
								if (r1.ResourceAssignments.Count > 0)
								{
									isAssignments = true;
									break;
								}
							}
							if (isAssignments != true)
							{
								continue;
							}
						}
						Resource rootGroup = (Resource)Insert(mFile, rc, mGroupBy.FieldName, s, (ArrayList)hashDef[s], OutlineLevel, pGroup, ViewName, mGroupBy);

						foreach (Resource r in (ArrayList)hashDef[s])
						{
							// The resource rows themselves are not added, but their assignments
							// are, each task getting this header as its parent. A task with more
							// than one assignment keeps a Hashtable keyed by assignment, so it can
							// appear under several headers.
							if (mGroupAssignments)
							{
								ArrayList a = new ArrayList();
								foreach (ResourceAssignment ra in r.ResourceAssignments)
								{
									if (ra.Task.ResourceAssignments.Count > 1)
									{
										if (ra.Task.ParentItem[ViewName] is Hashtable == false)
										{
											ra.Task.ParentItem[ViewName] = new Hashtable();
										}
										if (((Hashtable)ra.Task.ParentItem[ViewName]).Contains(ra))
										{
											((Hashtable)ra.Task.ParentItem[ViewName])[ra] = rootGroup;
										}
										else 
										{
											((Hashtable)ra.Task.ParentItem[ViewName]).Add(ra, rootGroup);
										}
										
									}
									else
									{
										ra.Task.ParentItem[ViewName] = rootGroup;
									}
									a.Add(ra);
								}
								// Exchange sort of one resource's assignments by task VisibleID,
								// ascending.
								ResourceAssignment[] rr = (ResourceAssignment[])a.ToArray(typeof(ResourceAssignment));
								for (int i = 0; i < rr.Length - 1; i++)
								{
									for (int j = i + 1; j < rr.Length; j++)
									{
										if (rr[i].Task.VisibleID > rr[j].Task.VisibleID)
										{
											ResourceAssignment t = rr[i];
											rr[i] = rr[j];
											rr[j] = t;
										}
									}
								}
								for (int i = 0; i < rr.Length; i++)
								{
									rc.Add(rr[i]);
								}
							}
							else
							{
								r.ParentItem[ViewName] = rootGroup;
								rc.Add(r);
							}
						}
					}
					break;
				case GroupOn.GroupOnInterval:
					// Grouping by interval applies to tasks only; resources are returned as an
					// unchanged copy.
					Hashtable hashInt = new Hashtable();
					ArrayList keys = new ArrayList();
					string Value = "";
					double v = 0;
					if (Type == ClassType.TASK)
					{
						foreach (Task t in mItems)
						{
							if (!t.IsNull)
							{
								if (!t.Summary.Bool)
								{
									Property = MPPFields.GetTaskPropertyValue(mGroupBy.FieldName, t);
									if (Property != null)
									{
										// GetValue fills v; null values, NaN values and summary
										// tasks go into no group.
										MPPTypes.GetValue(Property, ref v, ref Value);
										if (!double.IsNaN(v))
										{
											int splitedValue;
											// An interval of 0 is replaced by 1 on the shared
											// GroupBy itself, so the change persists.
											if ((int)mGroupBy.Interval.Interval == 0)
											{
												mGroupBy.Interval.Interval = 1;
											}
											// The bucket arithmetic truncates to int. Example:
											// StartAt 0, Interval 10 and v 27 give index 2 and key
											// "20-29"; v -5 truncates to index 0 and lands in
											// "0-9".
											splitedValue = ((int)v - (int)mGroupBy.Interval.StartAt) / (int)mGroupBy.Interval.Interval;
											int splitedStart = splitedValue * (int)mGroupBy.Interval.Interval + (int)mGroupBy.Interval.StartAt;
											int splitedEnd = splitedStart + (int)mGroupBy.Interval.Interval - 1;
											Value = splitedStart.ToString() + "-" + splitedEnd.ToString();
											if (!hashInt.Contains(Value))
											{
												hashInt.Add(Value, new ArrayList());
												keys.Add(Value);
											}
											((ArrayList)hashInt[Value]).Add(t);

										}
									}
								}
							}
						}
						keys.Sort(new NamesComparer());
						if (!mGroupBy.Order)
						{
							keys.Reverse();
						}
						foreach (string s in keys)
						{
							Task rootGroup = (Task)Insert(mFile, rc, mGroupBy.FieldName, s, (ArrayList)hashInt[s], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Task t in (ArrayList)hashInt[s])
							{
								t.ParentItem[ViewName] = rootGroup;
								 t.OutlineLevel = rootGroup.OutlineLevel + 1;
								rc.Add(t);
							}
						}

						break;
					}
					rc = (ArrayList)mItems.Clone();
					break;
				case GroupOn.GroupOnPct1_99:
					// Three fixed buckets: a Compare result of 0 against 0 goes to "0%", a result
					// of -1 against 100 goes to "1% - 99%", and anything else goes to "100%". Only
					// non-empty buckets get a header, always in this order whatever Order says.
					ArrayList[] hashGroup = new ArrayList[3];
					for(int i=0;i<hashGroup.Length;i++)
					{
						hashGroup[i] = new ArrayList();
					}

					if (Type == ClassType.TASK)
					{
						foreach (Task t in mItems)
						{
							if (!t.IsNull)
							{
								if (!t.Summary.Bool)
								{
									Property = MPPFields.GetTaskPropertyValue(mGroupBy.FieldName, t);
									int pctVal = MPPTypes.Compare(Property, 0);
									int ctpVal = MPPTypes.Compare(Property, 100);
									if (pctVal == 0)
									{
										hashGroup[0].Add(t);
									}
									else if (ctpVal == -1)
									{
										hashGroup[1].Add(t);
									}
									else 
									{
										hashGroup[2].Add(t);
									}
								}
							}
						}
						if (hashGroup[0].Count > 0)
						{
							Task rootGroup = (Task)Insert(mFile, rc, mGroupBy.FieldName, "0%", hashGroup[0], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Task t in hashGroup[0])
							{
								t.ParentItem[ViewName] = rootGroup;
								 t.OutlineLevel = rootGroup.OutlineLevel + 1;
								rc.Add(t);
							}
						}
						if (hashGroup[1].Count > 0)
						{
							Task rootGroup = (Task)Insert(mFile, rc, mGroupBy.FieldName, "1% - 99%", hashGroup[1], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Task t in hashGroup[1])
							{
								t.ParentItem[ViewName] = rootGroup;
								 t.OutlineLevel = rootGroup.OutlineLevel + 1;
								rc.Add(t);
							}
						}
						if (hashGroup[2].Count > 0)
						{
							Task rootGroup = (Task)Insert(mFile, rc, mGroupBy.FieldName, "100%", hashGroup[2], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Task t in hashGroup[2])
							{
								t.ParentItem[ViewName] = rootGroup;
								 t.OutlineLevel = rootGroup.OutlineLevel + 1;
								rc.Add(t);
							}
						}

						break;
					}
					else
					{
						// Resource members get a parent but keep their OutlineLevel.
						foreach (Resource r in mItems)
						{
							if (!r.IsNull)
							{
								Property = MPPFields.GetResourcePropertyValue(mGroupBy.FieldName, r);
								int pctVal = MPPTypes.Compare(Property, 0);
								int ctpVal = MPPTypes.Compare(Property, 100);
								if (pctVal == 0)
								{
									hashGroup[0].Add(r);
								}
								else if (ctpVal == -1)
								{
									hashGroup[1].Add(r);
								}
								else 
								{
									hashGroup[2].Add(r);
								}
							}
						}
						if (hashGroup[0].Count > 0)
						{
							Resource rootGroup = (Resource)Insert(mFile, rc, mGroupBy.FieldName, "0%", hashGroup[0], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Resource r in hashGroup[0])
							{
								r.ParentItem[ViewName] = rootGroup;
								rc.Add(r);
							}
						}
						if (hashGroup[1].Count > 0)
						{
							Resource rootGroup = (Resource)Insert(mFile, rc, mGroupBy.FieldName, "1% - 99%", hashGroup[1], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Resource r in hashGroup[1])
							{
								r.ParentItem[ViewName] = rootGroup;
								rc.Add(r);
							}
						}
						if (hashGroup[2].Count > 0)
						{
							Resource rootGroup = (Resource)Insert(mFile, rc, mGroupBy.FieldName, "100%", hashGroup[2], OutlineLevel, pGroup, ViewName, mGroupBy);

							foreach (Resource r in hashGroup[2])
							{
								r.ParentItem[ViewName] = rootGroup;
								rc.Add(r);
							}
						}

						break;
					}
				// Unhandled GroupOn values return a copy of the run unchanged.
				default:
					rc = (ArrayList)mItems.Clone();
					break;
			}
			return rc;
		}
		/// <summary>
		/// Creates one header row, appends it to mItems and returns it; mGroup must hold at least
		/// one item, whose column values seed the header. UniqueID is decremented first, so the
		/// header's negative id is unique within the current GroupList call.
		/// </summary>
		private object Insert(MPPFile mFile, ArrayList mItems, int FieldID, string mValue, ArrayList mGroup, int OutlineLevel, object pGroup, string ViewName, GroupBy mGroupBy)
		{
			object rc = null;
			UniqueID--;

			if (Type == ClassType.TASK || mGroupBy.FieldType == (int)ClassType.RESOURCE)
			{
				Task t = new Task();
				t.m_parentfile = mFile;
				// Copies every task column from the first member, giving the header its starting
				// values.
				for (int i = 0; i < Column_Titles.TASK_COLUMNS.Count; i++)
				{
					object o = MPPFields.GetTaskPropertyValue(i, (Task)mGroup[0]);

					MPPFields.SetTaskPropertyValue(i, t, o);
				}
				// For the outline fields, the header copies the ancestor task, is named by its
				// outline number and name, and keeps its chart positions.
				if (FieldID == 102 || (mGroupBy.FieldType == (int)ClassType.RESOURCE && mGroupBy.FieldName == 442))
				{
					Task t2 = (Task)mGroup[0];
					t.Metrics.Start = t2.Metrics.Start;
					t.Metrics.Finish = t2.Metrics.Finish;
					t.Name = t2.OutlineNumber + " " + t2.Name;
				}
				else
				{
					// The name is the column title, then a colon, then the key, using the file's
					// custom column name when one is set.
					string Title = "";
					if (mFile.ColumnsTask.ContainsKey(FieldID))
					{
						ColumnTitle ct = mFile.ColumnsTask[FieldID];
						Title = ct.HasCustom ? ct.CustomName : ct.Name;
					}
					else
					{
						Title = mFile.Column_Titles.TASK_COLUMNS[FieldID];
					}
					t.Name = Title + ": " + mValue;

					DateTime tstart = t.Start.Date;
					DateTime tfinish = t.Finish.Date;
					MPPDate start, finish;
					MPPDuration duration;
					MPPWork work = t.Work;
					duration = t.Duration;
					bool isFirst = true;
					// Spans the earliest start and latest finish of all members, truncated to
					// whole days.
					foreach (Task t1 in mGroup)
					{
						if (t1.Start.Ticks < tstart.Ticks)
						{
							tstart = t1.Start.Date;
						}
						if (t1.Finish.Ticks > tfinish.Ticks)
						{
							tfinish = t1.Finish.Date;
						}
					}
					start = new MPPDate(mFile, tstart);
					finish = new MPPDate(mFile, tfinish);
					// Duration follows the project calendar, and a zero duration makes the header
					// a milestone.
					duration = new MPPDuration(mFile, start, finish, mFile.GetProjectCalendar(), -1);

					if (duration.Duration != 0)
					{
						t.Milestone = new MPPBool(mFile, false);
					}
					else
					{
						t.Milestone = new MPPBool(mFile, true);
					}
					t.GroupBySummary = new MPPBool(mFile, true);


					// Chart positions are counted in days from midnight of the project start date.
					DateTime pstart = mFile.ProjectHeader.StartDate;
					DateTime pstart2 = new DateTime(pstart.Year, pstart.Month, pstart.Day);
					t.Start = start;
					t.Finish = finish;
					t.Duration = duration;
					t.Metrics.Start = (t.Start.Date - pstart2).TotalDays;
					t.Metrics.Finish = (t.Finish.Date - pstart2).TotalDays;
					t.Summary = new MPPBool(mFile, true);

					// Costs and work are summed. The first member's values were already copied, so
					// only later members are added; other columns keep the first member's values.
					foreach (Task t1 in mGroup)
					{
						if (!isFirst)
						{
							for (int i = 0; i < Column_Titles.TASK_COLUMNS.Count; i++)
							{
								object o1 = MPPFields.GetTaskPropertyValue(i, t1);
								object o2 = MPPFields.GetTaskPropertyValue(i, t);

								if (o1 is MPPCost)
								{
									MPPCost c1 = (MPPCost)o2;
									c1 += (MPPCost)o1;
									o2 = c1;
								}
								if (o1 is MPPWork)
								{
									MPPWork c1 = (MPPWork)o2;
									c1 += (MPPWork)o1;
									o2 = c1;
								}
								MPPFields.SetTaskPropertyValue(i, t, o2);
							}
						}
						else
						{
							isFirst = false;
						}
					}
				}
				// A Task parent puts the header one level below it, any other non-null parent
				// fixes level 2, and with no parent the passed level is used.
				if (pGroup != null)
				{
					if (pGroup is Task)
					{
						t.OutlineLevel = ((Task)pGroup).OutlineLevel + 1;
					}
					else
					{
						t.OutlineLevel = 2;
					}
				}
				else
				{
					t.OutlineLevel = OutlineLevel;
				}
				t.ParentItem[ViewName] = pGroup;
				t.UniqueID = t.VisibleID = UniqueID;
				t.GroupStyle = mGroupBy;
				t.IsCreatedByAGroupStyle = true;

				mItems.Add(t);

				rc = t;
			}
			else
			{
				Resource r = new Resource();
				r.m_file = mFile;
				// Resource header: copies the first member's columns, takes the column name when
				// that field id is known, and sums work over all members.
				for (int i = 0; i < Column_Titles.RESOURCE_COLUMNS.Count; i++)
				{
					object o = MPPFields.GetResourcePropertyValue(i, (Resource)mGroup[0]);

					MPPFields.SetResourcePropertyValue(i, r, o);
				}
				if (ColumnTitles.RESOURCE_COLUMNS_KEYS[FieldID] != null)
				{
					r.Name = Column_Titles.RESOURCE_COLUMNS[FieldID] + ": " + mValue;
				}
				bool isFirst = true;
				bool isWork = false;
				foreach (Resource r1 in mGroup)
				{
					if (r1.IsWork())
					{
						isWork = true;
					}
					if (!isFirst)
					{
						for (int i = 0; i < Column_Titles.RESOURCE_COLUMNS.Count; i++)
						{
							object o1 = MPPFields.GetResourcePropertyValue(i, r1);
							object o2 = MPPFields.GetResourcePropertyValue(i, r);
							if (o1 is MPPWork && o2 is MPPWork)
							{
								MPPWork w = (MPPWork)o2;
								w += (MPPWork)o1;
								o2 = w;
							}
							MPPFields.SetResourcePropertyValue(i, r, o2);
						}
					}
					else
					{
						isFirst = false;
					}
				}
				r.ParentItem[ViewName] = pGroup;
				r.UniqueID = r.ID = UniqueID;
				r.GroupStyle = mGroupBy;
				r.IsCreatedByAGroupStyle = true;
				// If any member is a work resource, the header becomes a work resource before
				// roll-ups are computed.
				if (isWork)
				{
					r.Type = new MPPResourceType(r.ParentFile, MPPResourceTypeEnum.WORK);
				}
				r.CalculateRollups();

				mItems.Add(r);

				rc = r;
			}
			return rc;

		}
		public override string ToString()
		{
			return Name;
		}
		#region ICloneable Members

		/// <summary>
		/// Copies the settings and makes a new Rows list that still shares its GroupBy objects, so
		/// a change to a row affects both groups. The non-serialized fields are not copied.
		/// </summary>
		public object Clone()
		{
			return new Group()
			{
				ID = this.ID,
				Name = this.Name,
				Rows = this.Rows != null ? (ArrayList)this.Rows.Clone() : null,
				ShowInMenu = this.ShowInMenu,
				ShowSummaryTasks = this.ShowSummaryTasks,
				GroupAssignments = this.GroupAssignments,
				Type = this.Type
			};
		}

		#endregion
	}
}
