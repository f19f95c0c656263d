using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// A link to an external source
	/// may contains recorded differences
	/// </summary>
	[Serializable]
	public class ExternalLink 
	{
		/// <summary>
		/// the task linking to an external source
		/// </summary>
		private Task localTask;

		/// <summary>
		/// the external task
		/// </summary>
		private Task externalTask;

		/// <summary>
		/// the task that points to this external link
		/// </summary>
		private Task linkedTask;

		private LinkType type;
		private MPPRelation linkingType;
		private MPPDate date;
		private MPPPercent completed;
		private bool hasVisibleDifferences;
		/// <summary>
		/// when determining visible differences we remmeber the textual name representation
		/// which we later can use to display. Since this list is static we do not incure
		/// any information with this change
		/// </summary>
		public static Dictionary<string, DifferenceType> TaskPropertiesToCompare;
		public static Dictionary<string, string> TaskVisibleDifference;


		/// <summary>
		/// contains list of differences
		/// </summary>
		private ArrayList differences = new ArrayList();

		#region Properties

		/// <summary>
		/// Returns the Task containing this link
		/// </summary>
		public Task LocalTask
		{
			get { return this.localTask; }
		}

		/// <summary>
		/// Returns the referenced external Task
		/// </summary>
		public Task ExternalTask
		{
			get { return this.externalTask; }
		}

		/// <summary>
		/// Returns the other linking Task
		/// </summary>
		public Task LinkedTask
		{
			get { return this.linkedTask; }
		}

		/// <summary>
		/// Returns the type of this link
		/// </summary>
		public LinkType Type
		{
			get { return type; }
		}

		/// <summary>
		/// return a list of recorded Differences
		/// </summary>
		public ArrayList Differences
		{
			get { return differences; }
		}
		/// <summary>
		/// return the full linking type string
		/// </summary>
		public string LinkingType
		{
			get
			{
				if (linkingType != null)
					return linkingType.FullTypeString;
				return "";
			}
		}

		/// <summary>
		/// Sets the Relation for this ExternalLink
		/// </summary>
		public MPPRelation Relation
		{
			set
			{
				linkingType = value;
			}
		}

		/// <summary>
		/// the date of the linking task
		/// </summary>
		public MPPDate Date
		{
			get { return date; }
		}

		/// <summary>
		/// return the percent complete for this external link
		/// </summary>
		public MPPPercent Completed
		{
			get
			{
				return completed;
			}
		}

		/// <summary>
		/// Returns true if there are visible differences
		/// This suppresses any behind the scenes difference
		/// </summary>
		public bool HasVisibleDifferences
		{
			get
			{
				return hasVisibleDifferences;
			}
		}

		#endregion

		#region Constructor and Init

		/// <summary>
		/// Create a new External Link.
		/// </summary>
		/// <param name="linkedTask">the internal Task referencing an external task</param>
		/// <param name="localTask">the copy of the external task</param>
		/// <param name="externalTask">the external task</param>
		/// <param name="relation">the Relation of the internal and external task</param>
		/// <param name="type">the type of this link</param>
		/// <param name="newLink">create a new or update external link</param>
		public ExternalLink(Task linkedTask, Task localTask, Task externalTask, MPPRelation relation, LinkType type, bool newLink)
		{
			this.localTask = localTask;
			this.externalTask = externalTask;
			this.type = type;
			this.linkingType = relation;
			this.linkedTask = linkedTask;

			this.completed = localTask.PercentComplete;

			if (externalTask != null)
			{
				// A predecessor link records the finish date and a successor link the start date;
				// a new link takes it from the external task, an update keeps the local copy's
				// date.
				if (type == Mpp.LinkType.Predecessor)
					date = newLink ? externalTask.Finish : localTask.Finish;
				if (type == Mpp.LinkType.Successor)
					date = newLink ? externalTask.Start : localTask.Start;
			}
			else
			{
				if (type == Mpp.LinkType.Predecessor)
					date = localTask.Finish;
				if (type == Mpp.LinkType.Successor)
					date = localTask.Start;
			}
		}
		/// <summary>
		/// Keys must match public property names on Task, since FindDifferences looks them up by
		/// reflection and Difference maps the name back to its DifferenceType.
		/// </summary>
		static ExternalLink()
		{
			TaskPropertiesToCompare = new Dictionary<string, DifferenceType>();
			TaskVisibleDifference = new Dictionary<string, string>();
			TaskVisibleDifference.Add("Name", "Name to {0}");
			TaskVisibleDifference.Add("Start", "Start to {0}");
			TaskVisibleDifference.Add("Finish", "Finish to {0}");

			TaskPropertiesToCompare.Add("Name", DifferenceType.Name);
			TaskPropertiesToCompare.Add("Start", DifferenceType.StartDate);
			TaskPropertiesToCompare.Add("Finish", DifferenceType.FinishDate);
		}


		#endregion

		/// <summary>
		/// Add a Difference to this external link
		/// </summary>
		/// <param name="propertyName">the property name which caused the difference</param>
		/// <param name="propertyValue">the value applicable for this property</param>
		public void AddDifference(string propertyName, Object propertyValue)
		{
			Difference difference = new Difference(LocalTask, ExternalTask, propertyName, this, propertyValue);
			differences.Add(difference);
		}

		/// <summary>
		/// Add a Difference to this external link
		/// </summary>
		/// <param name="type">the difference type</param>
		/// <param name="propertyValue">the value applicable for this property</param>
		public void AddDifference(DifferenceType type, Object propertyValue)
		{
			Difference difference = new Difference(LocalTask, ExternalTask, this, type, propertyValue);
			differences.Add(difference);
		}

		/// <summary>
		/// Recompute the difference.
		/// </summary>
		/// <param name="sourceFile">pass a new sourcefile to reread the new external values.</param>
		public void RecomputeDifferences(MPPFile sourceFile)
		{
			// The external task is looked up again by the ID stored on the local copy, so a
			// missing task leaves externalTask null and yields a FileNotFound difference.
			externalTask = sourceFile.getTaskByID(localTask.ExternalTask_ID);
			if (externalTask != null)
			{
				// The stored date is refreshed from the external start for a successor link and
				// from the external finish otherwise.
				this.date = type == Mpp.LinkType.Successor ? externalTask.Start : externalTask.Finish;
				this.completed = externalTask.PercentComplete;
			}
			// A fresh list replaces the old one so earlier differences are not reported twice.
			differences = new ArrayList();
			hasVisibleDifferences = false;

			FindDifferences();
		}

		/// <summary>
		/// return if there are real differences for this ExternalLink object.
		/// These are the differences which need to get folded in.
		/// </summary>
		/// <returns></returns>
		public bool HasDifferences()
		{
			if (differences == null || differences.Count == 0)
				return false;
			return true;
		}

		/// <summary>
		/// Find the differences between the two tasks.
		/// </summary>
		public void FindDifferences()
		{
			// A missing external task is the only difference recorded; no other comparison runs.
			if (externalTask == null)
			{
				hasVisibleDifferences = true;
				AddDifference(DifferenceType.FileNotFound, null);

				return;
			}

			// check to see if the linked task has been removed from this external file
			bool removed = true;
			if (type == LinkType.Successor && linkedTask.Successors != null && linkedTask.Successors.Count > 0)
			{
				foreach (MPPRelation relation in linkedTask.Successors)
				{
					if (relation.RelTask.UniqueID == localTask.UniqueID)
					{
						removed = false;
					}
				}
			}
			else if (type == LinkType.Predecessor && linkedTask.Predecessors != null && linkedTask.Predecessors.Count > 0)
			{
				foreach (MPPRelation relation in linkedTask.Predecessors)
				{
					if (relation.RelTask.UniqueID == localTask.UniqueID)
					{
						removed = false;
					}
				}
			}

			// A removed link records CreateExternal and stops, so no lag or property differences
			// are added with it.
			if (removed)
			{
				hasVisibleDifferences = true;
				AddDifference(DifferenceType.CreateExternal, null);
				return;
			}

			// Lag is compared between the local relation, matched by UniqueID, and the external
			// relation, matched by ID; if either is absent no lag difference is recorded.
			if (type == LinkType.Successor)
			{
				MPPDuration found = null;
				MPPDuration expected = null;
				if (linkedTask.Successors != null && linkedTask.Successors.Count > 0)
				{
					foreach (MPPRelation relation in linkedTask.Successors)
					{
						if (relation.RelTask.UniqueID == localTask.UniqueID)
						{
							found = relation.Duration;
						}
					}
				}

				if (externalTask.Predecessors != null && externalTask.Predecessors.Count > 0)
				{
					foreach (MPPRelation relation in externalTask.Predecessors)
					{
						if (relation.RelTask.ID == linkedTask.ID)
						{
							expected = relation.Duration;
						}
					}
				}

				if (found != null && expected != null)
				{
					// Lag differences do not set hasVisibleDifferences, so they stay hidden from
					// that flag.
					if (MPPTypes.Compare(found, expected) != 0)
					{
						AddDifference(DifferenceType.Lag, expected);
					}
				}
			}

			if (type == LinkType.Predecessor)
			{
				MPPDuration found = null;
				MPPDuration expected = null;
				if (linkedTask.Predecessors != null && linkedTask.Predecessors.Count > 0)
				{
					foreach (MPPRelation relation in linkedTask.Predecessors)
					{
						if (relation.RelTask.UniqueID == localTask.UniqueID)
						{
							found = relation.Duration;
						}
					}
				}

				if (externalTask.Successors != null && externalTask.Successors.Count > 0)
				{
					foreach (MPPRelation relation in externalTask.Successors)
					{
						if (relation.RelTask.ID == linkedTask.ID)
						{
							expected = relation.Duration;
						}
					}
				}

				if (found != null && expected != null)
				{
					if (MPPTypes.Compare(found, expected) != 0)
					{
						AddDifference(DifferenceType.Lag, expected);
					}
				}
			}

			// Each property named in TaskPropertiesToCompare is read by reflection from both
			// tasks; a name Task lacks is skipped.
			Type taskType = localTask.GetType();

			foreach (String key in TaskPropertiesToCompare.Keys)
			{
				PropertyInfo p;
				Object localProperty;
				Object externalProperty;

				try
				{
					p = taskType.GetProperty(key);

					if (p == null)
						continue;
				}
				catch (Exception)
				{
					continue;
				}

				localProperty = p.GetValue(localTask, null);
				externalProperty = p.GetValue(externalTask, null);

				bool found = false;

				// Equal nulls are no difference; a null on one side only also records nothing,
				// because found blocks the comparison below.
				if (localProperty == null && externalProperty == null)
				{
					continue;
				}

				if (!found && (localProperty == null && externalProperty != null) || (localProperty != null && externalProperty == null))
					found = true;

				if (!found && !CompareMPPTypes(localProperty, externalProperty))
				{
					hasVisibleDifferences = true;
					AddDifference(p.Name, externalProperty);
				}
			}
		}

		/// <summary>
		/// Accept all differences, which are not hidden
		/// </summary>
		public void AcceptDifferences()
		{
			hasVisibleDifferences = false;
			foreach (Difference difference in differences)
			{
				difference.AcceptDifference();
				if (difference.IsAccepted == false)
				{
					hasVisibleDifferences = true;
					continue;
				}
			}
		}

		/// <summary>
		/// Returns true, meaning equal, for nulls, mismatched types and the types that are not
		/// compared by value; false only when no branch matches.
		/// </summary>
		private bool CompareMPPTypes(Object arg1, Object arg2)
		{
			if (arg1 == null || arg2 == null || arg1.GetType() != arg2.GetType())
				return true;

			#region MPPBookingType

			if (arg1 is MPPBookingType && arg1 is MPPBookingType)
			{
				MPPBookingType lhs = (MPPBookingType)arg1;
				MPPBookingType rhs = (MPPBookingType)arg2;

				return (lhs.BookingType == rhs.BookingType);
			}
			#endregion	
			#region MPPConstraintType

			if (arg1 is MPPConstraintType && arg1 is MPPConstraintType)
			{
				MPPConstraintType lhs = (MPPConstraintType)arg1;
				MPPConstraintType rhs = (MPPConstraintType)arg2;

				return (lhs.Type == rhs.Type);
			}
			#endregion
			#region MPPEarnedValueMethod

			if (arg1 is MPPEarnedValueMethod && arg1 is MPPEarnedValueMethod)
			{
				MPPEarnedValueMethod lhs = (MPPEarnedValueMethod)arg1;
				MPPEarnedValueMethod rhs = (MPPEarnedValueMethod)arg2;

				return (lhs.EarnedValueMethod == rhs.EarnedValueMethod);
			}
			#endregion
			#region MPPAccrueType

			if (arg1 is MPPAccrueType && arg1 is MPPAccrueType)
			{
				MPPAccrueType lhs = (MPPAccrueType)arg1;
				MPPAccrueType rhs = (MPPAccrueType)arg2;

				return (lhs.Type == rhs.Type);
			}

			#endregion

			#region MPPTextList

			if (arg1 is MPPTextList && arg1 is MPPTextList)
			{
				return true;
			}
			#endregion

			#region MPPNumber

			if (arg1 is MPPNumber && arg1 is MPPNumber)
			{
				MPPNumber lhs = (MPPNumber)arg1;
				MPPNumber rhs = (MPPNumber)arg2;

				return (lhs.Number == rhs.Number);
			}
			#endregion

			#region MPPDurationVariance

			if (arg1 is MPPDurationVariance && arg1 is MPPDurationVariance)
			{

				return true;
			}
			#endregion

			#region MPPDate

			if (arg1 is MPPDate && arg1 is MPPDate)
			{
				MPPDate lhs = (MPPDate)arg1;
				MPPDate rhs = (MPPDate)arg2;

				return (lhs.Date == rhs.Date);
			}

			#endregion

			#region MPPPercent

			if (arg1 is MPPPercent && arg1 is MPPPercent)
			{
				MPPPercent lhs = (MPPPercent)arg1;
				MPPPercent rhs = (MPPPercent)arg2;

				return (lhs.Percent == rhs.Percent);
			}
			#endregion
			
			#region MPXCalendar

			if (arg1 is MPXCalendar && arg1 is MPXCalendar)
			{
				return true;
			}
			#endregion
			#region MPPDuration

			if (arg1 is MPPDuration && arg1 is MPPDuration)
			{
				MPPDuration lhs = (MPPDuration)arg1;
				MPPDuration rhs = (MPPDuration)arg2;

				return (lhs.Duration == rhs.Duration);
			}

			#endregion

			#region MPPTaskType

			if (arg1 is MPPTaskType && arg1 is MPPTaskType)
			{
				MPPTaskType lhs = (MPPTaskType)arg1;
				MPPTaskType rhs = (MPPTaskType)arg2;

				return (lhs.TaskType == rhs.TaskType);
			}
			#endregion

			#region int

			if (arg1 is int && arg1 is int)
			{
				int lhs = (int)arg1;
				int rhs = (int)arg2;

				return (lhs == rhs);
			}
			#endregion

			#region bool

			if (arg1 is MPPBool && arg1 is MPPBool)
			{
				MPPBool lhs = (MPPBool)arg1;
				MPPBool rhs = (MPPBool)arg2;

				return (lhs.Bool == rhs.Bool);
			}
			#endregion

			#region MPPCost

			if (arg1 is MPPCost && arg1 is MPPCost)
			{
				MPPCost lhs = (MPPCost)arg1;
				MPPCost rhs = (MPPCost)arg2;

				return (lhs.Cost == rhs.Cost);
			}

			#endregion

			#region string

			if (arg1 is string && arg1 is string)
			{
				string lhs = (string)arg1;
				string rhs = (string)arg2;

				return lhs.Equals(rhs);
			}
			#endregion

			#region MPPRelationList

			if (arg1 is MPPRelationList && arg1 is MPPRelationList)
			{ 
  
				return true; 
			} 
			#endregion

			#region MPPWork

			if (arg1 is MPPWork && arg1 is MPPWork)
			{ 
  
				return true; 
			} 
			#endregion

			return false;
		}
	}
}
