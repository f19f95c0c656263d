/*
 * Applies a saved set of filter rows to project tasks and resources and returns the items that
 * pass. Passes combines the rows and calls PassesRow for each ordinary row. PassesRow reads the
 * item's field through MPPFields, resolves the row's FilterValue operands and compares them with
 * MPPTypes.Compare or the WildMatch pattern matcher. The two FilterList overloads run Passes over
 * a list and can put failing summary tasks back above their kept descendants; the view overload
 * also rewrites each task's per-view parent link. FilterListValues finds a filter by name and type
 * on a file, asks for its values in a dialog, then filters.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// A named list of Row criteria for tasks or resources; rows are evaluated in list order with
	/// no operator precedence.
	/// </summary>
	[Serializable()]
	public class Filter : ICloneable
	{
//-----------------------------------------------------
		[Serializable()]
		public class Row
		{
			/// <summary>
			/// Field read from each item through MPPFields.GetTaskPropertyValue or
			/// GetResourcePropertyValue; it is ignored on GROUP_AND and GROUP_OR rows, which only
			/// split the rows into groups.
			/// </summary>
			public int FieldID;
			/// <summary>
			/// Selects the comparison in PassesRow; NONE, or any value without a case there, makes
			/// the row fail.
			/// </summary>
			public TestTypes Test;
			/// <summary>
			/// FilterValue operands: exactly one for single-value tests, and exactly two (lower
			/// bound, then upper) for IS_WITHIN and IS_NOT_WITHIN; any other count makes the row
			/// fail.
			/// </summary>
			public ArrayList Values;
			/// <summary>
			/// How this row's result joins the running result of its group; AND and DEFAULT both
			/// act as AND.
			/// </summary>
			public AndOrTypes AndOr;

			public Row()
			{
				// Values starts empty, so a new Row fails every test until operands are added.
				this.Values = new ArrayList();
			}
		}
//-----------------------------------------------------
		public enum ColumnTypes
		{
			NONE,
			AND_OR,
			TEST,
			FIELD_NAME,
			VALUES
		}
		
		public enum TestTypes
		{
			NONE = 0,
			/// <summary>
			/// UNKNOWN and NONE are the same value, so a switch can name only one of them.
			/// </summary>
			UNKNOWN = NONE,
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
			CONTAINS_EXACTLY = 1010
		}

		/// <summary>
		/// GROUP_AND and GROUP_OR mark a row that closes the group before it and opens a new one;
		/// the groups are then joined left to right with these operators.
		/// </summary>
		public enum AndOrTypes
		{
			DEFAULT = 0,
			AND = 25,
			OR = 26,
			GROUP_AND = 27,
			GROUP_OR = 28
		}
//-----------------------------------------------------
		public int ID;
		/// <summary>
		/// Matched against the requested name in FilterListValues and returned by ToString.
		/// </summary>
		public string Name;
		public ArrayList Rows;
		/// <summary>
		/// Compared with the requested type in FilterListValues and passed to MPPFields.GetType for
		/// CONTAINS_EXACTLY.
		/// </summary>
		public ClassType Type;
		public bool ShowInMenu;
		public bool ShowSummaryRows;
		public bool RequestValues;
//-----------------------------------------------------

		public Filter()
		{
			// Rows starts empty, which IsNoFilter reports and which makes Passes accept every
			// item.
			this.Rows = new ArrayList();
		}
//-----------------------------------------------------

		public bool IsNoFilter
		{
			get{ return this.Rows.Count == 0; }
		}
//-----------------------------------------------------

		public bool Passes(object item)
		{
			// Each group is evaluated left to right starting from true, applying AND/DEFAULT and
			// OR in turn. passList ends up alternating group results and group operators. For
			// example, rows A, B(OR), GROUP_AND, C give [A||B, GROUP_AND, C]. The results are then
			// folded left to right by their operators. With no rows passList is just [true].
			bool passed = true, foo;
			ArrayList passList = new ArrayList();
			int row = 0;

			foreach(Row r in this.Rows)
			{
				if(r.AndOr == Filter.AndOrTypes.GROUP_AND || r.AndOr == Filter.AndOrTypes.GROUP_OR)
				{
					// The first pass collects only the group operators, in order; the second pass
					// inserts each group result in front of the operator that ends that group.
					passList.Add(r.AndOr);
				}
			}

			foreach(Row r in this.Rows)
			{
				if(r.AndOr == Filter.AndOrTypes.GROUP_AND || r.AndOr == Filter.AndOrTypes.GROUP_OR)
				{
					// row*2 is the slot just before the row-th operator, because the earlier
					// results and operators fill 2*row slots: [op0, op1] becomes [r0, op0, op1],
					// then [r0, op0, r1, op1].
					passList.Insert(row*2, passed);
					// Each new group restarts from true.
					passed = true;
					row++;
				}
				else
				{
					// The row is evaluated even when the running result is already settled.
					foo = this.PassesRow(item, r);
					if(r.AndOr == Filter.AndOrTypes.AND || r.AndOr == Filter.AndOrTypes.DEFAULT)
					{
						// AND: once false, the group stays false.
						passed = (passed == false) ? false : foo;
					}
					else
					{
						// OR: once true, the group stays true.
						passed = (passed == true) ? true : foo;
					}
				}
			}

			// The last group's result goes after the final operator.
			passList.Insert(row*2, passed);

			if(passList.Count > 1)
			{
				// Even indexes hold group results and odd indexes hold the operators between them.
				passed = (bool)passList[0];
				for(row = 2; row < passList.Count; row+=2)
				{
					if((Filter.AndOrTypes)passList[row-1] == Filter.AndOrTypes.GROUP_AND)
					{
						passed = (passed == true && (bool)passList[row] == true) ? true : false;
					}
					else
					{
						passed = (passed == true || (bool)passList[row] == true) ? true : false;
					}
				}
			}

			return passed;
		}
//-----------------------------------------------------
		
		private bool PassesRow(object item, Row row)
		{
			// Returns false unless the item is a non-null Task or Resource with a non-null field
			// value and the row's test passes. Every test resolves its operands the same way.
			// VALUE and READ take the stored Value, divided by 100 for COST (a stored 1250 becomes
			// 12.5). FIELD treats Value as another field ID read from the same item. A null
			// operand fails the row.
			bool pass = false;
			object testValue = null, filterValue = null, converted = null;
			MPPFile mFile = null;

			if(item != null)
			{
				if(item is Task)
				{
					if(((Task)item).IsNull) return false;
					testValue = MPPFields.GetTaskPropertyValue(row.FieldID, (Task)item);
					mFile = ((Task)item).ParentFile;
				}
				else if(item is Resource)
				{
					if(((Resource)item).IsNull) return false;
					testValue = MPPFields.GetResourcePropertyValue(row.FieldID, (Resource)item);
					mFile = ((Resource)item).ParentFile;
				}
			}

			// Other item types leave testValue null and fail here, as does an empty field.
			if(testValue == null) return pass;

			switch(row.Test)
			{
				case Filter.TestTypes.EQUALS:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}

						// Text lists are compared as their string form, so the wildcard match
						// below applies to them.
						if(testValue is MPPTextList)
						{
							testValue = testValue.ToString();
						}

						if(testValue is string)
						{
							// The filter text is the pattern: '*' and '?' are wildcards, letters
							// match regardless of case, and the whole field text must be covered.
							pass = this.WildMatch((string)filterValue, (string)testValue, "");
						}
						else
						{
							// Non-text values pass only when MPPTypes.Compare returns 0.
							pass = (MPPTypes.Compare(testValue, filterValue) == 0) ? true : false;
						}
					}
					break;
				}

				case Filter.TestTypes.DOES_NOT_EQUAL:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}

						if(testValue is MPPTextList)
						{
							testValue = testValue.ToString();
						}

						if(testValue is string)
						{
							// Negation of EQUALS for the same operands; a null operand still fails
							// the row rather than passing it.
							pass = (this.WildMatch((string)filterValue, (string)testValue, "") == false) ? true : false;
						}
						else
						{
							pass = (MPPTypes.Compare(testValue, filterValue) == 0) ? false : true;
						}
					}
					break;
				}

				case Filter.TestTypes.IS_GREATER_THAN:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						// Passes only when Compare returns 1.
						pass = (MPPTypes.Compare(testValue, filterValue) == 1);
					}
					break;
				}

				case Filter.TestTypes.IS_GREATER_THAN_OR_EQUAL_TO:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}

								// For literal dates and times both sides are cut to midnight, so
								// the time of day is ignored. A field at 5 p.m. and a filter value
								// at 9 a.m. on the same day compare equal and pass.
								// IS_GREATER_THAN and IS_LESS_THAN compare full date-times
								// instead.
								if(value.DataType == FilterValue.DataTypes.DATE || value.DataType == FilterValue.DataTypes.TIME)
								{
									DateTime dateValue = (DateTime)filterValue;
									filterValue = dateValue.Date;
									// testValue is rebuilt as an MPPDate tied to the item's file,
									// so this cast requires the field to hold an MPPDate.
									testValue = new MPPDate(mFile, ((MPPDate)testValue).Date.Date);
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						// Anything but -1 passes, so equal values pass.
						pass = (MPPTypes.Compare(testValue, filterValue) != -1);
					}
					break;
				}

				case Filter.TestTypes.IS_LESS_THAN:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						// Passes only when Compare returns -1.
						pass = (MPPTypes.Compare(testValue, filterValue) == -1);
					}
					break;
				}

				case Filter.TestTypes.IS_LESS_THAN_OR_EQUAL_TO:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}

								if(value.DataType == FilterValue.DataTypes.DATE || value.DataType == FilterValue.DataTypes.TIME)
								{
									DateTime dateValue = (DateTime)filterValue;
									filterValue = dateValue.Date;
									testValue = new MPPDate(mFile, ((MPPDate)testValue).Date.Date);
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						// Anything but 1 passes, so equal values pass.
						pass = (MPPTypes.Compare(testValue, filterValue) != 1);
					}
					break;
				}

				case Filter.TestTypes.CONTAINS:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}

						// An empty filter text matches only a field whose text is also empty,
						// rather than every item.
						if(filterValue.ToString() == "")
						{
							pass = (testValue.ToString() == "");
						}
						else
						{
							// Case-insensitive substring test on the ToString forms: filter 'des'
							// passes a field 'Design'.
							pass = (testValue.ToString().ToLower().IndexOf(filterValue.ToString().ToLower()) != -1) ? true : false;
						}
					}
					break;
				}

				case Filter.TestTypes.CONTAINS_EXACTLY:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}

						// The field's declared type, looked up with this filter's Type, chooses
						// between list-item matching and plain text equality.
						Type type = MPPFields.GetType(row.FieldID, this.Type);

						if(type == typeof(MPPTextList))
						{
							pass = ((MPPTextList)testValue).ContainsExactly(filterValue.ToString());
						}
						else
						{
							// Case-sensitive comparison of the whole text.
							pass = (testValue.ToString() == filterValue.ToString()) ? true : false;
						}
					}
					break;
				}

				case Filter.TestTypes.DOES_NOT_CONTAIN:
				{
					if(row.Values.Count == 1)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						// Case-sensitive, unlike CONTAINS: 'des' is not found in 'Design', so that
						// row passes. An empty filter text is found at index 0 of any string, so
						// it always fails.
						pass = (testValue.ToString().IndexOf(filterValue.ToString()) == -1) ? true : false;
					}
					break;
				}

				case Filter.TestTypes.IS_NOT_WITHIN:
				{
					// Values[0] is the lower bound (filterValue) and Values[1] the upper bound
					// (converted).
					if(row.Values.Count == 2)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						
						value = (FilterValue)row.Values[1];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								converted = value.Value;
								if(converted == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									converted = (double)converted / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									converted = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									converted = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(converted == null) return pass;
								break;
						}


						// Passes when the value is below the lower bound or above the upper one.
						// With bounds 10 and 20, 9 and 21 pass while 10, 15 and 20 fail.
						pass = (MPPTypes.Compare(testValue, filterValue) == -1);
						pass = (MPPTypes.Compare(testValue, converted) == 1) ? true : pass;
					}
					break;
				}

				case Filter.TestTypes.IS_WITHIN:
				{
					if(row.Values.Count == 2)
					{
						FilterValue value = (FilterValue)row.Values[0];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								filterValue = value.Value;
								if(filterValue == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									filterValue = (double)filterValue / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									filterValue = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									filterValue = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(filterValue == null) return pass;
								break;
						}
						
						value = (FilterValue)row.Values[1];
						switch(value.ValueType)
						{
							case FilterValue.ValueTypes.VALUE:
							case FilterValue.ValueTypes.READ:
								converted = value.Value;
								if(converted == null) return pass;

								if(value.DataType == FilterValue.DataTypes.COST)
								{
									converted = (double)converted / 100;
								}
								break;

							case FilterValue.ValueTypes.FIELD:
								if(item is Task)
								{
									converted = MPPFields.GetTaskPropertyValue((int)value.Value, (Task)item);
								}
								else
								{
									converted = MPPFields.GetResourcePropertyValue((int)value.Value, (Resource)item);
								}

								if(converted == null) return pass;
								break;
						}


						// Inclusive at both ends: with bounds 10 and 20, the values 10 and 20 pass
						// and 21 fails. Bounds given as 20 then 10 let no value pass.
						pass = (MPPTypes.Compare(testValue, filterValue) != -1);
						pass = (MPPTypes.Compare(testValue, converted) == 1) ? false : pass;
					}
					break;
				}

			}
			return pass;
		}
//-----------------------------------------------------

		public ArrayList FilterList(ArrayList mItems)
		{
			// Keeps passing items in input order. With ShowSummaryRows set, failing summary tasks
			// are held by UniqueID. Each is put back just above the first kept descendant that
			// reaches it through ParentTask, outermost ancestor first. Summaries with no kept
			// descendant stay out. A duplicate UniqueID among failing summaries makes
			// Hashtable.Add throw.
			ArrayList list = new ArrayList();
			Hashtable summaries = new Hashtable();
			Task p;
			int uid = 1;

			if(this.Rows.Count == 0)
			{
				// With no rows a shallow copy of the input is returned, so callers can change the
				// list without touching mItems.
				list = (ArrayList)mItems.Clone();
				return list;
			}

			foreach(object item in mItems)
			{
				if(this.Passes(item)) //Passes filter criteria
				{
					list.Add(item);
				}
				else if(this.ShowSummaryRows == true && item is Task && ((Task)item).Summary.Bool) //Stores unpassed Summary Tasks
				{
					summaries.Add(((Task)item).UniqueID, item);
				}
			}

			if(this.ShowSummaryRows == true)
			{
				ArrayList summaryList = new ArrayList();
				foreach(object item in list) // Inserts unpassed Summary Tasks
				{
					summaryList.Add(item);
					if(item is Task)
					{
						p = ((Task)item).ParentTask;
						// uid is one more than the number of ancestors inserted for this item.
						// After the parent lands at Count-1, a grandparent lands at Count-2, above
						// it.
						uid = 1;
						while(p != null)
						{
							if(summaries.Contains(p.UniqueID))
							{
								summaryList.Insert(summaryList.Count-uid, p);
								// Removing the entry means each summary is inserted once, above
								// the first kept descendant, even when later items share that
								// ancestor.
								summaries.Remove(p.UniqueID);
								uid++;
							}
							p = p.ParentTask;
						}
					}
				}
				list = summaryList;
			}

			return list;
		}
//-----------------------------------------------------

		public ArrayList FilterList(ArrayList mItems, bool Highlight, string ViewName)
		{
			// Works like the other overload but walks the per-view links in ParentItem[ViewName].
			// When Highlight is true it adds no summary tasks, and with no rows it returns an
			// empty list instead of a copy.
			ArrayList list = new ArrayList();
			Hashtable summaries = new Hashtable();
			Task p;
			int uid = 1;
			bool Visible;

			foreach(object item in mItems)
			{
				// Highlighted is cleared on every Task, Resource and ResourceAssignment in the
				// input, before the no-rows check.
				if(item is Task)
				{
					((Task)item).Highlighted.Clear();
				}
				else if(item is Resource)
				{
					((Resource)item).Highlighted.Clear();
				}
				else if(item is ResourceAssignment)
				{
					((ResourceAssignment)item).Highlighted.Clear();
				}
			}

			if(this.Rows.Count == 0)
			{
				if(Highlight == false)
				{
					list = (ArrayList)mItems.Clone();
				}
				return list;
			}

			foreach(object item in mItems)
			{
				Visible = true;
				if(item is Task)
				{
					// Visibility is read from the per-view links as they stand before this call
					// rewrites them at the end.
					p = (Task)((Task)item).ParentItem[ViewName];
					while(p != null)
					{
						if(p.Collapsed)
						{
							Visible = false;
							break;
						}
						p = (Task)p.ParentItem[ViewName];
					}
				}
				// Items hidden under a collapsed ancestor are dropped without testing unless
				// ShowSummaryRows is set.
				if((Visible == true || this.ShowSummaryRows == true) && this.Passes(item)) //Passes filter criteria
				{
					list.Add(item);
				}
				else if(this.ShowSummaryRows == true && item is Task && ((Task)item).Summary.Bool) //Stores unpassed Summary Tasks
				{
					summaries.Add(((Task)item).UniqueID, item);
				}
			}

			if(this.ShowSummaryRows == true && !Highlight)
			{
				ArrayList summaryList = new ArrayList();
				foreach(object item in list) // Inserts unpassed Summary Tasks
				{
					summaryList.Add(item);
					if(item is Task)
					{
						p = (Task)((Task)item).ParentItem[ViewName];
						uid = 1;
						while(p != null)
						{
							if(summaries.Contains(p.UniqueID))
							{
								summaryList.Insert(summaryList.Count-uid, p);
								summaries.Remove(p.UniqueID);
								uid++;
							}
							p = (Task)p.ParentItem[ViewName];
						}
					}
				}
				list = summaryList;
			}

			// The first item decides: when it is a Task, every item is cast to Task. Each kept
			// task's link for this view then points to its real ParentTask only if that parent is
			// also in the result, otherwise null, so the view's tree runs only through kept rows.
			if(list.Count > 0 && list[0] is Task)
			{
				foreach(Task item in list)
				{
					if(list.Contains(item.ParentTask))
					{
						item.ParentItem[ViewName] = item.ParentTask;
					}
					else
					{
						item.ParentItem[ViewName] = null;
					}
				}
			}

			return list;
		}
//-----------------------------------------------------
		
		public static ArrayList FilterListValues(MPPFile mFile, string mFilterName, ArrayList mItems, ClassType mType)
		{
			// Uses the first filter on the file with this name and type and shows the FilterValues
			// dialog for it. Cancelling, or finding no such filter, returns an unfiltered copy of
			// mItems. On OK the filter runs with Highlight false, so summary rows can be added.
			ArrayList list = (ArrayList)mItems.Clone();
			foreach(Filter filter in mFile.Filters)
			{
				if(filter.Name == mFilterName && filter.Type == mType)
				{
					Velvario.ZENBETRO.Mpp.FilterValues fv = new Velvario.ZENBETRO.Mpp.FilterValues(filter, mFile);
					if(fv.ShowDialog() != DialogResult.OK)
					{
						break;
					}

					list = filter.FilterList(mItems, false, "");
					break;
				}
			}
			return list;
		}
//-----------------------------------------------------

		private bool WildMatch(string sWild, string sString, string sLimitChar)
		{
			// Matches the whole of sString against the pattern sWild, one character at a time and
			// ignoring case. '?' takes any single character and '*' takes any run, including none.
			// A '*' followed by more pattern skips text until the next pattern character matches,
			// with no backtracking: '*b' fails on 'abab', while 'ab*' and 'a?c' match 'abc'. This
			// class always passes sLimitChar empty.
			bool bPositiveLimit = false;
			bool bFirstCharFound = false;
			bool bCheckLimit = true ;
			int i=0, j=0 ;
			int iWildLen = sWild.Length ;
			int iStrLen = sString.Length ;

			while( i < iStrLen ) 
			{
				if( j < iWildLen ) 
				{
					if (sWild[j] == '*') 
					{
						bFirstCharFound = true ;
						j++;
				
						// A trailing '*' accepts the rest of the string at once when sLimitChar is
						// empty.
						if (j >= iWildLen ) 
						{
							// remaining should be of the same pattern as limitchars or all sString is covered
							while( sLimitChar.Length > 0  &&  i < iStrLen )
							{
								if( sLimitChar.IndexOf(sString[i]) < 0 ) 
								{
									return false ;
								}
								i++ ;
							}
							return true ;
						}

						bPositiveLimit = true ;
					}
					else if (sWild[j] == '^') 
					{
						j++ ;
						bFirstCharFound = true ;
					}
					else 
					{
						bCheckLimit = (sLimitChar.Length == 0 || sLimitChar.IndexOf(sString[i]) >= 0) ;
						bool bIsBreak = false ;
						bool tMatch ;

						var tChar = sWild[j] ;
						var tText = sString[i] ;

						tMatch = ( String.Compare(tChar.ToString(),tText.ToString(),StringComparison.OrdinalIgnoreCase) == 0) ;

						if (tMatch || ( sWild[j] == '?' && bCheckLimit != false) || (bFirstCharFound && (!bPositiveLimit || !bCheckLimit)) )
						{
							if( tMatch )	
							{
								bPositiveLimit  = false; // match found in -ve, goto reset -ve processing
							}
							if( tMatch || sWild[j] == '?' )
							{
								i++ ;
							}
							j++ ;
							bFirstCharFound = false ;
							bIsBreak = true ;
						}
						if (!bIsBreak)
						{
							if( bPositiveLimit && bCheckLimit != false)
							{
								i++ ;
							}
							else
							{
								return false ;
							}
						}
					}
				}
				else
				{
					// The pattern is used up while text remains, so the match fails; this anchors
					// the match at the end of the text.
					return false ;
				}
			}
			if( j < iWildLen && sWild[j] == '^' )
			{
				bFirstCharFound = false ;
				j++ ;

			}
			// The text is used up, so only trailing '*' or '^' may remain in the pattern: pattern
			// 'abc*' matches 'abc', but pattern 'abcd' does not.
			while( j < iWildLen && sWild[j] == '*' || bFirstCharFound )
			{
				j++ ;
				bFirstCharFound = false ;
				if( j < iWildLen && sWild[j] == '^' )
				{
					bFirstCharFound = false ;
					j++ ;
				}
			}
			return ( j >= iWildLen ) ;
		}
//-----------------------------------------------------

		public override string ToString()
		{
			return this.Name;
		}
//-----------------------------------------------------

		public object Clone()
		{
			// Copies every field. Rows is a shallow ArrayList copy, so the Row objects and their
			// Values lists are shared with the source, and editing a row affects both.
			Filter f = new Filter();
			f.ID = this.ID;
			f.Name = this.Name;
			f.RequestValues = this.RequestValues;
			f.Rows = (this.Rows == null) ? null : (ArrayList)this.Rows.Clone();
			f.ShowInMenu = this.ShowInMenu;
			f.ShowSummaryRows = this.ShowSummaryRows;
			f.Type = this.Type;
			return f;
		}
	}
//-----------------------------------------------------

	[Serializable()]
	public class FilterValue
	{
		/// <summary>
		/// The numeric values are kept as they stand and should not be renumbered.
		/// READ asks the user for the value when the filter is applied; Prompt, FilterValue and
		/// AnyValue are the viewers' names for it.
		/// </summary>
		public enum ValueTypes { READ = 0, VALUE = 1, FIELD = 7, Prompt = READ, FilterValue = READ, AnyValue = READ };
		/// <summary>
		/// The second set of names is the one the web viewer's value dialog uses.
		/// </summary>
		public enum DataTypes { TEXT = 0, STRING = 21, BOOL = 17, PERCENT = 5, COST = 9, DURATION = 6, WORK = 8, DATE = 27, ENUMERATION = 3, INT = 37, TIME = 4, ENUM_TYPE = 29, SHORT = 20,
			Boolean = BOOL, Constant = ENUMERATION, TaskTypes = ENUM_TYPE, Currency = COST, DateTime = DATE, Duration = DURATION, LookupTable = STRING, Number = INT, Percent = PERCENT, Share = WORK };
		
		public string Text;
		/// <summary>
		/// The literal for VALUE and READ operands (COST held in hundredths, which PassesRow
		/// divides by 100), or for FIELD an int field ID read from the same item.
		/// </summary>
		public object Value;
		public ValueTypes ValueType;
		/// <summary>
		/// Read only for VALUE and READ operands: COST triggers the divide by 100, and DATE or TIME
		/// triggers the day-only comparison in the inclusive tests.
		/// </summary>
		public DataTypes DataType;

		public FilterValue()
		{
		}
	}
}
