using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// A difference between a linked task and the external task
	/// </summary>
	[Serializable]
	public class Difference
	{
		/// <summary>
		/// the linked task
		/// </summary>
		private Task localTask;

		/// <summary>
		/// the task in the external source
		/// </summary>
		private Task externalTask;

		/// <summary>
		/// the property name which differs
		/// </summary>
		private string propertyName;

		/// <summary>
		/// the ExternalLink which possesses this difference
		/// </summary>
		private ExternalLink parent;

		/// <summary>
		/// the value which differs from the local copy
		/// </summary>
		private Object propertyValue;

		/// <summary>
		/// true if the difference is taken over
		/// </summary>
		private bool isAccepted;

		private DifferenceType type;

		/// <summary>
		/// Return the linked Task which was the
		/// trigger for this Difference
		/// </summary>
		public Task LocalTask
		{
			get { return localTask; }
		}

		/// <summary>
		/// Return the external Task which is now getting linked in
		/// </summary>
		public Task ExternalTask
		{
			get { return externalTask; }
		}

		/// <summary>
		/// Return the name of the therefore named Property
		/// </summary>
		public string PropertyName
		{
			get { return propertyName; }
		}

		/// <summary>
		/// Returns a formated text to the caller for display to unsophisticated user
		/// </summary>
		public string TextToDisplay
		{
			get
			{
				switch (type)
				{
					case DifferenceType.CreateExternal:
						return "Create External";
					case DifferenceType.FileNotFound:
						return "File Not Found";
					case DifferenceType.Lag:
						MPPDuration duration = propertyValue as MPPDuration;
						// Assumes the stored value is an MPPDuration, as FindDifferences supplies
						// for lag.
						return "Lag to " + duration.ToString(1);
					default:
						return propertyName + " to " + propertyValue.ToString();
				}
			}
		}

		/// <summary>
		/// Returns true if this difference was incorporatre
		/// into the local Task
		/// </summary>
		public bool IsAccepted
		{
			get { return this.isAccepted; }
		}

		/// <summary>
		/// Return this Differences Type
		/// </summary>
		public DifferenceType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Create a new Difference from a modified property name
		/// </summary>
		/// <param name="localTask">the linked copy of the external Task</param>
		/// <param name="externalTask">the external Task</param>
		/// <param name="propertyName">the name of the modified property</param>
		/// <param name="parent">the link instance holding this difference</param>
		/// <param name="propertyValue">the newly modified property</param>
		public Difference(Task localTask, Task externalTask, string propertyName, ExternalLink parent, Object propertyValue)
		{
			this.Init(localTask, externalTask, parent, propertyValue);
			this.propertyName = propertyName;
			// Throws if the name is not a key of TaskPropertiesToCompare.
			this.type = ExternalLink.TaskPropertiesToCompare[propertyName];
		}

		/// <summary>
		/// Create a new Difference from a known DifferenceType
		/// </summary>
		/// <param name="localTask">the linked copy of the external Task</param>
		/// <param name="externalTask">the external Task</param>
		/// <param name="parent">the link instance holding this Difference</param>
		/// <param name="type">the type of difference which occured</param>
		/// <param name="propertyValue">the newly modified property</param>
		public Difference(Task localTask, Task externalTask, ExternalLink parent, DifferenceType type, Object propertyValue)
		{
			this.Init(localTask, externalTask, parent, propertyValue);
			this.type = type;
		}
		private void Init(Task localTask, Task externalTask, ExternalLink parent, Object propertyValue)
		{
			this.localTask = localTask;
			this.externalTask = externalTask;
			this.parent = parent;
			this.propertyValue = propertyValue;
			this.isAccepted = false;
		}

		/// <summary>
		/// incorporte this players difference into the local Task
		/// </summary>
		public void AcceptDifference()
		{
			switch (type)
			{
				// Rebuilds the link by copying every external relation that points back to the
				// linked task, adding a matching pair to the local copy and the linked task.
				case DifferenceType.CreateExternal:
					Task linkedTask = parent.LinkedTask;
					Task newLocal = parent.LocalTask;
					Task newExternal = parent.ExternalTask;

					foreach (MPPRelation oldRelation in newExternal.Successors)
					{
						if (oldRelation.RelTask.ExternalTask_UID == linkedTask.UniqueID)
						{
							MPPRelation successor = this.CreateNewRelation(oldRelation, linkedTask.ParentFile, linkedTask);
							MPPRelation predecessor = this.CreateNewRelation(oldRelation, linkedTask.ParentFile, newLocal);
							newLocal.Successors.add(successor);
							linkedTask.Predecessors.add(predecessor);
							parent.Relation = oldRelation;
						}
					}
					foreach (MPPRelation oldRelation in newExternal.Predecessors)
					{
						if (oldRelation.RelTask.ExternalTask_UID == linkedTask.UniqueID)
						{
							MPPRelation predecessor = this.CreateNewRelation(oldRelation, linkedTask.ParentFile, linkedTask);
							MPPRelation successor = this.CreateNewRelation(oldRelation, linkedTask.ParentFile, newLocal);
							newLocal.Predecessors.add(predecessor);
							linkedTask.Successors.add(successor);
							parent.Relation = oldRelation;
						}
					}
					isAccepted = true;
					break;
				// Sets the new lag on both sides of the link so the two relations stay equal.
				case DifferenceType.Lag:
					if (parent.Type == LinkType.Successor)
					{
						if (parent.LinkedTask.Successors != null && parent.LinkedTask.Successors.Count > 0)
						{
							foreach (MPPRelation relation in parent.LinkedTask.Successors)
							{
								if (relation.RelTask.UniqueID == localTask.UniqueID)
								{
									relation.Duration = propertyValue as MPPDuration;
								}
							}
						}

						if (localTask.Predecessors != null && localTask.Predecessors.Count > 0)
						{
							foreach (MPPRelation relation in localTask.Predecessors)
							{
								if (relation.RelTask.ID == parent.LinkedTask.ID)
								{
									relation.Duration = propertyValue as MPPDuration;
								}
							}

						}

					}
					if (parent.Type == LinkType.Predecessor)
					{
						if (parent.LinkedTask.Predecessors != null && parent.LinkedTask.Predecessors.Count > 0)
						{
							foreach (MPPRelation relation in parent.LinkedTask.Predecessors)
							{
								if (relation.RelTask.UniqueID == localTask.UniqueID)
								{
									relation.Duration = propertyValue as MPPDuration;
								}
							}
						}

						if (localTask.Successors != null && localTask.Successors.Count > 0)
						{
							foreach (MPPRelation relation in localTask.Successors)
							{
								if (relation.RelTask.ID == parent.LinkedTask.ID)
								{
									relation.Duration = propertyValue as MPPDuration;
								}
							}
						}

					}
					isAccepted = true;
					break;
				case DifferenceType.StartDate:
					isAccepted = ChangeTaskDate(localTask, (MPPDate)propertyValue, localTask.Finish);
					localTask.ParentFile.SetMetrics();
					break;
				case DifferenceType.FinishDate:

					// The project finish is pushed far out first so the date change is not limited
					// by it, then reset below to the latest task finish.
					localTask.ParentFile.ProjectHeader.FinishDate = localTask.ParentFile.ProjectHeader.FinishDate.AddDays(100000);
					isAccepted = ChangeTaskDate(localTask, localTask.Start, (MPPDate)propertyValue);
					if (isAccepted)
					{
						localTask.ParentFile.SetMetrics();
					}
					DateTime finish = localTask.Finish.Date;
					foreach (Task task in localTask.ParentFile.AllTasks)
					{
						if (task.Finish.Date > finish)
						{
							finish = task.Finish.Date;
						}
					}

					localTask.ParentFile.ProjectHeader.FinishDate = finish;
					break;
				case DifferenceType.Name:
					localTask.Name = externalTask.Name;
					isAccepted = true;
					break;
				// VisibleID -1 marks the local copy as no longer tied to a file.
				case DifferenceType.FileNotFound:
					localTask.VisibleID = -1;
					isAccepted = true;
					break;
				default:
					break;
			}
		}

		private MPPRelation CreateNewRelation(MPPRelation oldRelation, MPPFile mppFile, Task RelTask)
		{
			return new MPPRelation(mppFile) { RelTask = RelTask, Duration = oldRelation.Duration, Type = oldRelation.Type };
		}
		/// <summary>
		/// Change the start and finish date of the task
		/// do not violate any hard constraint:
		///		FINISH_NO_EARLIER_THAN   Task must finish on or after the date you specify.
		///		FINISH_NO_LATER_THAN     Task must finish on or before the date you specify.
		///		MUST_FINISH_ON           Task must finish exactly on the date you specify.
		///		MUST_START_ON            Task must start exactly on the date you specify.
		///		START_NO_EARLIER_THAN    Task must start on or after the date you specify.
		///		START_NO_LATER_THAN      Task must start on or before the date you specify.
		/// </summary>
		/// <param name="task">the task</param>
		/// <param name="newStartDate">the new start date</param>
		/// <param name="newFinishDate">the new finish date</param>
		private bool ChangeTaskDate(Task task, MPPDate newStartDate, MPPDate newFinishDate)
		{
			bool allow = false;
			MPXCalendar cal = GetTaskCalendar(task);
			// A start at the very end of a working day is moved to the next working date.
			if (cal.GetMinutesTillDayEnd(newStartDate.Date) == 0)
			{
				newStartDate.Date = cal.getNextWorkingDate(newStartDate.Date);
			}
			ConstraintTypeEnum type = task.ConstraintType.Type;

			switch (type)
			{
				case ConstraintTypeEnum.FINISH_NO_EARLIER_THAN:
					allow = (newFinishDate.Date >= task.ConstraintDate.Date);
					break;
				case ConstraintTypeEnum.FINISH_NO_LATER_THAN:
					allow = (newFinishDate.Date <= task.ConstraintDate.Date);
					break;
				case ConstraintTypeEnum.MUST_FINISH_ON:
					allow = (newFinishDate.Date == task.ConstraintDate.Date);
					break;
				case ConstraintTypeEnum.MUST_START_ON:
					allow = (newStartDate.Date == task.ConstraintDate.Date);
					break;
				case ConstraintTypeEnum.START_NO_EARLIER_THAN:
					allow = (newStartDate.Date >= task.ConstraintDate.Date);
					break;
				case ConstraintTypeEnum.START_NO_LATER_THAN:
					allow = (newStartDate.Date <= task.ConstraintDate.Date);
					break;
				default:
					allow = true;
					break;
			}
			// Any predecessor finishing after the new start blocks the move, whatever its relation
			// type.
			foreach (MPPRelation relation in task.Predecessors)
			{
				if (relation.RelTask.Finish.Date > newStartDate.Date)
				{
					allow = false;
				}
			}
			if (allow)
			{
				task.Start = newStartDate;
				task.Finish = newFinishDate;

				foreach (MPPRelation relation in task.Successors)
				{
					MPPDate date;
					// Finish-start successors always move; start-start, finish-finish and
					// start-finish only move when the new date is later than theirs.
					if (relation.Type == RelationEnum.FINISH_START)
					{
						date = GetDate(task, newFinishDate, relation.Duration);
						MPPDate finishDate = GetDate(relation.RelTask, date, relation.RelTask.Duration);
						this.ChangeTaskDate(relation.RelTask, date, finishDate);
					}
					else if (relation.Type == RelationEnum.START_START)
					{
						date = GetDate(task, newStartDate, relation.Duration);

						if (date.Date > relation.RelTask.Start.Date)
						{
							MPPDate finishDate = GetDate(relation.RelTask, date, relation.RelTask.Duration);
							this.ChangeTaskDate(relation.RelTask, date, finishDate);
						}
					}
					else if (relation.Type == RelationEnum.FINISH_FINISH)
					{
						MPPDate finishDate = GetDate(task, newFinishDate, relation.Duration);
						if (finishDate.Date > relation.RelTask.Finish.Date)
						{
							// For finish-based links the successor keeps its length: the shift in
							// working minutes moves its start by the same amount.
							MPPDuration duration = new MPPDuration(task.ParentFile, relation.RelTask.Finish, finishDate, GetTaskCalendar(relation.RelTask), MSPDI.timeunit_type_minutes);
							MPPDate startDate = GetDate(relation.RelTask, relation.RelTask.Start, (int)duration.Duration);
							this.ChangeTaskDate(relation.RelTask, startDate, finishDate);
						}
					}
					else if (relation.Type == RelationEnum.START_FINISH)
					{
						MPPDate finishDate = GetDate(task, newStartDate, relation.Duration);
						if (finishDate.Date > relation.RelTask.Finish.Date)
						{
							MPPDuration duration = new MPPDuration(task.ParentFile, relation.RelTask.Finish, finishDate, GetTaskCalendar(relation.RelTask), MSPDI.timeunit_type_minutes);
							MPPDate startDate = GetDate(relation.RelTask, relation.RelTask.Start, (int)duration.Duration);
							this.ChangeTaskDate(relation.RelTask, startDate, finishDate);
						}
					}
				}

				// Children starting before the new parent start are moved up to it.
				foreach (Task childTask in task.ChildTasks)
				{
					if (childTask.Start.Date < task.Start.Date)
					{
						MPPDate finishDate = GetDate(childTask, task.Start, childTask.Duration);
						this.ChangeTaskDate(childTask, task.Start, finishDate);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Calendar precedence: the task's own, then the last assigned resource's, then the project
		/// calendar.
		/// </summary>
		private MPXCalendar GetTaskCalendar(Task task)
		{
			MPXCalendar calendar = null;
			if (!task.IsNull)
			{
				if (task.TaskCalendar != null)
				{
					calendar = task.TaskCalendar;
				}
				else if (task.ResourceUniqueIDs != null && task.ResourceUniqueIDs != String.Empty)
				{
					foreach (ResourceAssignment ra in task.ResourceAssignments)
					{
						if (ra.Resource != null)
						{
							calendar = ra.Resource.ResourceCalendar;
						}
					}

				}
			}
			if (calendar == null)
			{
				calendar = task.m_parentfile.GetProjectCalendar();
			}

			return calendar;
		}
		private MPPDate GetDate(Task task, MPPDate date, int minutes)
		{
			MPXCalendar calendar = GetTaskCalendar(task);
			DateTime result = calendar.GetDate(date, minutes);
			return new MPPDate(task.ParentFile, result);
		}
		private MPPDate GetDate(Task task, MPPDate date, MPPDuration Lag)
		{
			MPXCalendar calendar = GetTaskCalendar(task);
			// The lag's stored value is divided by 10 to get minutes, e.g. 4800 gives 480 minutes.
			DateTime result = calendar.GetDate(date, (int)Lag.MppValue / 10);
			return new MPPDate(task.ParentFile, result);
		}


		private Object CopyMPPTypes(Object arg1, Object arg2)
		{
			if (arg1 == null || arg2 == null || arg1.GetType() != arg2.GetType())
				return arg1;

			#region MPPBookingType

			if (arg1 is MPPBookingType && arg1 is MPPBookingType)
			{
				MPPBookingType lhs = (MPPBookingType)arg1;
				MPPBookingType rhs = (MPPBookingType)arg2;
				lhs.BookingType = rhs.BookingType;
				return lhs;
			}
			#endregion	
			#region MPPConstraintType

			if (arg1 is MPPConstraintType && arg1 is MPPConstraintType)
			{
				MPPConstraintType lhs = (MPPConstraintType)arg1;
				MPPConstraintType rhs = (MPPConstraintType)arg2;
				return lhs;
			}
			#endregion
			#region MPPEarnedValueMethod

			if (arg1 is MPPEarnedValueMethod && arg1 is MPPEarnedValueMethod)
			{
				MPPEarnedValueMethod lhs = (MPPEarnedValueMethod)arg1;
				MPPEarnedValueMethod rhs = (MPPEarnedValueMethod)arg2;
				lhs.EarnedValueMethod = rhs.EarnedValueMethod;
				return lhs;
			}
			#endregion
			#region MPPAccrueType

			if (arg1 is MPPAccrueType && arg1 is MPPAccrueType)
			{
				MPPAccrueType lhs = (MPPAccrueType)arg1;
				MPPAccrueType rhs = (MPPAccrueType)arg2;

				return lhs;
			}

			#endregion

			#region MPPTextList

			if (arg1 is MPPTextList && arg1 is MPPTextList)
			{
				return arg1;
			}
			#endregion

			#region MPPNumber

			if (arg1 is MPPNumber && arg1 is MPPNumber)
			{
				MPPNumber lhs = (MPPNumber)arg1;
				MPPNumber rhs = (MPPNumber)arg2;
				lhs.Number = rhs.Number;
				return lhs;
			}
			#endregion

			#region MPPDurationVariance

			if (arg1 is MPPDurationVariance && arg1 is MPPDurationVariance)
			{

				return arg1;
			}
			#endregion

			#region MPPDate

			if (arg1 is MPPDate && arg1 is MPPDate)
			{
				MPPDate lhs = (MPPDate)arg1;
				MPPDate rhs = (MPPDate)arg2;
				lhs.Date = rhs.Date;
				return lhs;
			}

			#endregion

			#region MPPPercent

			if (arg1 is MPPPercent && arg1 is MPPPercent)
			{
				MPPPercent lhs = (MPPPercent)arg1;
				MPPPercent rhs = (MPPPercent)arg2;
				lhs.Percent = rhs.Percent;
				return lhs;
			}
			#endregion
			
			#region MPXCalendar

			if (arg1 is MPXCalendar && arg1 is MPXCalendar)
			{
				return arg1;
			}
			#endregion
			#region MPPDuration

			if (arg1 is MPPDuration && arg1 is MPPDuration)
			{
				MPPDuration lhs = (MPPDuration)arg1;
				MPPDuration rhs = (MPPDuration)arg2;
				return lhs;
			}

			#endregion

			#region MPPTaskType

			if (arg1 is MPPTaskType && arg1 is MPPTaskType)
			{
				MPPTaskType lhs = (MPPTaskType)arg1;
				MPPTaskType rhs = (MPPTaskType)arg2;
				return lhs;
			}
			#endregion

			#region int

			if (arg1 is int && arg1 is int)
			{
				int lhs = (int)arg1;
				int rhs = (int)arg2;
				return lhs;
			}
			#endregion

			#region bool

			if (arg1 is MPPBool && arg1 is MPPBool)
			{
				MPPBool lhs = (MPPBool)arg1;
				MPPBool rhs = (MPPBool)arg2;
				lhs.Bool = rhs.Bool;
				return lhs;
			}
			#endregion

			#region MPPCost

			if (arg1 is MPPCost && arg1 is MPPCost)
			{
				MPPCost lhs = (MPPCost)arg1;
				MPPCost rhs = (MPPCost)arg2;
				return lhs;
			}

			#endregion

			#region string

			if (arg1 is string && arg1 is string)
			{
				string lhs = (string)arg1;
				string rhs = (string)arg2;
				return lhs;
			}
			#endregion

			#region MPPRelationList

			if (arg1 is MPPRelationList && arg1 is MPPRelationList)
			{	  
				return arg1; 
			} 
			
			#endregion

			#region MPPWork

			if (arg1 is MPPWork && arg1 is MPPWork)
			{
				return arg1; 
			} 
			 
			#endregion

			return arg1;

		}
	}
}
