using System;
using System.Collections;
using System.Text;

namespace Velvario.ZENBETRO.Mpp
{


	/// <summary>
	/// This class represents a set of Relations.
	/// </summary>
	[Serializable]
	public class MPPRelationList : IEnumerable
	{
		/// <summary>
		/// Default constructor. </summary>

		public MPPRelationList()
		{
			m_list = new ArrayList();
		}

		/// <summary>
		/// Constructor. Builds a List made of 1 Relation. </summary>

		internal MPPRelationList(MPPFile _file, string Relation)
		{
			MPPRelation relation = new MPPRelation(_file,Relation);
			m_list = new ArrayList();
			m_list.Add(relation);
		}

		/// <summary>
		/// Present the Relations contained within this list as a string.
		/// Each item's ID will be contained in the string delimited by a comma.
		/// </summary>
		/// <returns> The Gantt Project representation of this Relation List </returns>
		internal string ToString(RelationTypeEnum _RelType)
		{
			StringBuilder buf = new StringBuilder();

			IEnumerator iter = m_list.GetEnumerator();

			while (iter.MoveNext())
			{
				// The comma depends on the buffer length, not the position, so leading relations
				// that render as empty strings add no separator.
				if (buf.Length != 0)
				{
					buf.Append(',');
				}
				buf.Append(((MPPRelation) iter.Current).ToString(_RelType));
			}

			return (buf.ToString());
		}
		/// <summary>
		/// Present the Relations contained within this list as a string.
		/// Each item's ID will be contained in the string delimited by a comma.
		/// </summary>
		/// <returns> The Gantt Project representation of this Relation List </returns>
		public override string ToString()
		{
			// Without a type the ID form is used.
			return ToString(RelationTypeEnum.ID);
		}

		/// <summary>
		/// Present the Relations contained within this list as a string cotaining Name+Type+Lag
		/// </summary>
		/// <returns> The Gantt Project representation of this Relation List </returns>
		public string ToString(RelationTypeEnum _RelType, Lang mLang)
		{
			StringBuilder buf = new StringBuilder();

			IEnumerator iter = m_list.GetEnumerator();

			while (iter.MoveNext())
			{
				if (buf.Length != 0)
				{
					buf.Append(',');
				}
				buf.Append(((MPPRelation) iter.Current).ToString(_RelType, mLang));
			}

			return (buf.ToString());
		}

		/// <summary>
		/// Used to return an enumeration of the Relation objects </summary>
		/// <returns> An enumeration of Relation objects representing this list. </returns>
		internal IEnumerator iterator()
		{
			return m_list.GetEnumerator();
		}

		/// <summary>
		/// Add a relation to the list </summary>
		/// <param name="relation"> A relation object to be added. </param>
		public void add(MPPRelation relation)
		{
			// Duplicates are allowed and insertion order is kept; that order drives ToString and
			// Compare.
			m_list.Add(relation);
		}

		/// <summary>
		/// Remove a relation from the list </summary>
		/// <param name="relation"> A relation object t be removed. </param>
		public void remove(MPPRelation relation)
		{
			// Only the first entry equal to the argument is removed; an absent relation leaves the
			// list unchanged.
			m_list.Remove(relation);
		}

		/// <summary>
		/// Removes all relations.
		/// </summary>
		public void removeAll()
		{
			int i = m_list.Count;
			m_list.RemoveRange(0,i);
		}

		/// <summary>
		/// Checks for a relation to a *specific* task.  This differs from the remove
		/// code in equals in that this code relies only upon the task object and not
		/// any other attribute.
		/// </summary>
		/// <param name="task"> The task on the other end of the relation. </param>
		/// <returns>  A Relation object, or null if none is found. </returns>
		public MPPRelation RelationForTask(Task task)
		{
			IEnumerator iter = m_list.GetEnumerator();

			while (iter.MoveNext())
			{
				MPPRelation relation = (MPPRelation) iter.Current;

				// Matches by reference only, so another Task object with the same ID is not found;
				// Contains compares by ID instead.
				if (relation.RelTask == task)
				{
					return (relation);
				}
			}
			return (null);
		}

		/// <summary>
		/// Present the Relation contained within this list as a formatted ArrayList
		/// </summary>
		/// <returns> The ArrayList representation of this Relation List </returns>
		internal ArrayList GetList(RelationTypeEnum _RelType)
		{
			ArrayList returnList = new ArrayList();

			IEnumerator iter = m_list.GetEnumerator();

			while (iter.MoveNext())
			{
				returnList.Add(((MPPRelation) iter.Current).ToString(_RelType));
			}

			return returnList;
		}

		/// <summary>
		/// Present the Relation contained within this list as an ArrayList of Relation objects
		/// </summary>
		/// <returns> The ArrayList of Relation objects present by this Relation List </returns>
		internal ArrayList GetListAsRelation()
		{
			ArrayList returnList = new ArrayList();

			IEnumerator iter = m_list.GetEnumerator();

			while (iter.MoveNext())
			{
				returnList.Add(iter.Current as MPPRelation);
			}

			return returnList;
		}

		/// <summary>
		/// This property returns the number of relations in this list. </summary>


		public int Count
		{
			get
			{
				return m_list.Count;
			}
		}

		/// <summary>
		/// Returns the relation at the given index. </summary>
		public MPPRelation this[int index]
		{
			get
			{
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
				return (MPPRelation)m_list[index];
			}
		}

		/// <summary>
		/// Compares a Relation with the start of a list.
		/// </summary>
		/// <param name="mRelation">Relation to check.  If null, comparison is done to an empty list.</param>
		/// <returns>Zero if the beginning of this list is equal to the target Relation, else a negative or positive value.</returns>
		internal int Compare(MPPRelation mRelation, RelationTypeEnum mRelType)
		{
			// An empty list sorts before any relation and a non-empty list sorts after null;
			// otherwise only the first entry is compared.
			if (m_list.Count == 0 && mRelation != null)
			{
				return -1;
			}
			if (m_list.Count != 0 && mRelation == null)
			{
				return 1;
			}
			if (m_list.Count == 0 && mRelation == null)
			{
				return 0;
			}
			return MPPRelation.Compare(mRelType, ((MPPRelation)m_list[0]), mRelation);

		}

		internal bool ContainsExactly(MPPRelation mValue, RelationTypeEnum mRelType)
		{
			bool returnValue = false;
			// An empty list matches a null value; a null value never matches a non-empty list.
			if (m_list.Count == 0 && mValue == null)
			{
				return true;
			}
			if (mValue == null)
			{
				return false;
			}
			foreach (MPPRelation mRel in m_list)
			{
				// Relations are matched by their rendered string for the given type, ignoring case
				// with ordinal rules, so distinct objects can match.
				if (String.Compare(mRel.ToString(mRelType), mValue.ToString(mRelType), StringComparison.OrdinalIgnoreCase) == 0)
				{
					returnValue = true;
					break;
				}
			}
			return returnValue;
		}

		public bool Contains(Task task)
		{
			bool returnValue = false;
			if (task == null)
			{
				return true;
			}
			foreach (MPPRelation mRel in m_list)
			{
				// Matching is by task ID rather than by object identity.
				if (mRel.RelTask.ID == task.ID)
				{
					returnValue = true;
					break;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Both constructors set this list, so it is never null after construction.
		/// </summary>
		ArrayList m_list = null;

		public IEnumerator GetEnumerator()
		{
			return iterator();
		}
	}


}
