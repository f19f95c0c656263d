/*
 * Reads every task record in an MPP task block into Task objects on the project file, then links
 * each child task to its parent. processTaskData walks the task map in ascending unique-ID order
 * and decrypts each fixed-data record. It then fills a blank placeholder for a null row, hands a
 * 206-byte or 2010-layout record to MPP14File.processTask14, or decodes a 2007-layout record field
 * by field from the fixed data, the fixed meta flag bytes and the var data block. Each task is
 * registered in allTasks, TasksUniqueIDs and TasksIDs, and its parent ID goes into a local map.
 * That map is resolved only after every record is read, so a parent stored later in the block is
 * still found. The first non-null task also seeds the project header's dates, and SetID runs only
 * after the parent links are set.
 */
using System.Collections;
using System;
using System.Collections.Generic;
namespace Velvario.ZENBETRO.Mpp
{
	internal partial class MPP12File
	{
		/// <summary>
		/// Builds mFile's task collections from one task block. Each key of mTaskMap is a task
		/// unique ID, and its value is an offset used to read both the fixed data and the fixed
		/// meta for that task. The project calendar, base calendars, Outline_Code lookup values,
		/// ExternalTasks, SubProjectsInfo and ProjectHeader are all read here, so they must be
		/// loaded on mFile before this is called. mFile.IsFrom2010 and ProjectHeader.IsFirst are
		/// read and changed during the loop, so the results depend on the order in which records
		/// are processed.
		/// </summary>
		private void processTaskData(MPPFile mFile, Var2Data outlineCodeVarData, Var2Data mTaskVarData, FixedMeta mTaskFixedMeta, FixedData mTaskFixedData, SortedList mTaskMap)
		{
			// The var2Data for the Task Block
			Var2Data mTaskVarData1 = mTaskVarData;
			// The fixed meta data for the Task Block
			FixedMeta mTaskFixedMeta1 = mTaskFixedMeta;
			// The fixed data for the Task Block
			FixedData mTaskFixedData1 = mTaskFixedData;
			// The task map  that has Task ID vs offset in the fixed data
			SortedList mTaskMap1 = mTaskMap;
			 
			// This map assigns the subtasks to the parent tasks
			SortedList mTaskParentMap = new SortedList();
			// Collects tasks, other than unique ID 0, whose stored parent unique ID matches no
			// registered task. It is filled only in the linking pass after the main loop.
			List<Task> tasksNoParent = new List<Task>();
            RTFUtility rtfUtility = new RTFUtility();
            int taskOffset;
			int taskID;
			byte[] mFixedDataTask;
			byte[] metaData;
			// Calendar that will be associated with tasks
			MPXCalendar taskCalendar = null;
			// The project calendar
			MPXCalendar mpxCalendar = mFile.GetProjectCalendar();
			//Map that stores the Task UID vs. baseline calendar unique ID
			SortedList taskBaselineCalendarMap = new System.Collections.SortedList();
			// Task object for each task.
			Task task;
			
			// When true, the ten numbered durations and the twenty numbered numbers get fixed
			// defaults instead of being read from var data. It is set once for the whole block,
			// not per task.
			bool excludeArrayFlags = false;
			
			// Var data type keys checked as a group. If the var data meta holds none of them, the
			// numbered duration and number fields are skipped for every task.
			int[] arrNums = new int[]{103, 104, 105, 275, 276, 277, 278, 279, 280, 281, 87, 88, 89, 90, 91, 302, 303, 304, 305, 306, 307, 308, 309, 310, 311, 312, 313, 314, 315, 316, 416, 418, 420, 422, 424, 426, 428, 430, 432, 434};
			// Copies the int array into an ArrayList one boxed element at a time, because intColl
			// is the collection passed to m_metaContainsAnytype.
			System.Collections.IEnumerator stepsEnum = new System.Collections.ArrayList(arrNums).GetEnumerator();
			System.Collections.ArrayList intColl = new System.Collections.ArrayList();
			while (stepsEnum.MoveNext())
			{
				intColl.Add(stepsEnum.Current);
			}
			
			// A false result from m_metaContainsAnytype for this list switches every task to the
			// default values; any other result makes the 2007 branch read those fields from var
			// data.
			if (!mTaskVarData1.m_metaContainsAnytype(intColl)) 
			{
				excludeArrayFlags = true;
			}
			else 
			{
				excludeArrayFlags = false;
			}
			
			// DateTime.MinValue here means the header holds no status date. In that case the check
			// below uses today's date, so a file without a status date can yield different task
			// statuses depending on the day it is read.
			DateTime statusDate = mFile.ProjectHeader.DateStatus;
			// default to today
			if (statusDate == DateTime.MinValue)
			{
				// DateTime.Today is midnight of the current day, so the time part of statusDate is
				// zero in this case.
				statusDate = DateTime.Today;
			}

			// A task whose Start is later than this is marked FUTURE_TASK. For example, with
			// statusDate at midnight of day D, a start at 08:00 on day D+1 is later than tomorrow,
			// but a start at exactly midnight of D+1 is not.
			DateTime tomorrow = statusDate.AddDays(1);

			// Both lookup maps are replaced, not cleared, and allTasks is emptied, so a second
			// call rebuilds all three from scratch instead of adding to them.
			mFile.TasksUniqueIDs = new SortedList();
			mFile.TasksIDs = new SortedList();

			// Loop through all available tasks.
			mFile.allTasks.Clear();
			// Indexing a SortedList by position visits unique IDs in ascending order. That order
			// decides which task wins a shared ID in TasksIDs, which task seeds the project
			// header, and when IsFrom2010 first becomes true.
			for (int loop = 0; loop < mTaskMap1.Count; loop++)
			{
				// Get the offset
				taskID = (int) mTaskMap1.GetKey(loop);
				// The same offset is used for the fixed data below and for the fixed meta, so the
				// two arrays describe the same task.
				taskOffset = (int) mTaskMap1[taskID];
				// Get the data
				mFixedDataTask = mTaskFixedData1.getByteArrayValue(taskOffset);
				// Decryption works on mFixedDataTask in place and must run before any read from
				// it; the metaData array is not passed to this call.
				MPPUtility.Decrypt(mFile, mFixedDataTask, true);
				// Get the Meta data
				metaData = mTaskFixedMeta1.getByteArrayValue(taskOffset);
				// Records shorter than 8 bytes produce no task at all. The ID read at offset 4
				// needs 4 bytes starting there. A shorter record that is neither a null row nor of
				// the 2010 layout is skipped too, as the 2007 layout reads up to byte 240.
				if (mFixedDataTask.Length >= MPP12File.MINIMUM_EXPECTED_TASK_SIZE || (mFixedDataTask.Length >= 8 && (metaData[0] == MPP12File.FLAGS.NULL || mFixedDataTask.Length == 206 || (mFile.IsFrom2010 && mFixedDataTask.Length > 206))))
				{ 
					// addTask creates the task on mFile before its fields are known, so null rows
					// become tasks too, only with placeholder values.
					task = mFile.addTask();
					task.UniqueID = taskID;
					// A null row is marked by the NULL flag in the first meta byte, not by the
					// content of the fixed data.
					task.IsNull = (metaData[0] == MPP12File.FLAGS.NULL);
					mFile.allTasks.Add(task.UniqueID, task);
					// A null row gets outline level 1, zero durations and costs, and start and
					// finish dates equal to the project start. It gets no parent map entry, so the
					// linking pass never sets its ParentTask.
					if (task.IsNull)
					{
						task.OutlineLevel = 1;
						task.OutlineLevelOriginal = task.OutlineLevel;
						// The chained assignment gives all six flags the same false MPPBool value.
						task.Marked = task.Milestone = task.Critical = task.HideBar = task.Rollup = task.Summary = new MPPBool(mFile, false);
						task.BaselineDuration = task.Duration = new MPPDuration(mFile, 0, 0);
						// Baseline and current start and finish all take the same project start
						// date, so their variances would be zero.
						task.BaselineStart = task.BaselineFinish = task.Start = task.Finish = new MPPDate(mFile, mFile.ProjectHeader.StartDate);
						task.BaselineCost = task.Cost = new MPPCost(mFile, 0L);
						task.Deadline = new MPPDate(mFile, DateTime.MinValue);
						task.Name = "";
						task.Priority = 0;
						task.Type = new MPPTaskType(0);
						task.BaselineCost = task.Cost = new MPPCost(mFile, 0L);
						task.ExternalTask = new MPPBool(mFile, false);
						task.OldUniqueID = taskID;
						// The visible ID is read from bytes 4 to 7 of the decrypted record, which
						// the size test above guarantees are present.
						task.VisibleID = task.ID = MPPUtility.getInt(mFixedDataTask, 4);
						
						// Unique IDs come from the keys of a SortedList, so each one is seen once
						// per call.
						if (!mFile.TasksUniqueIDs.ContainsKey(task.UniqueID)) 
						{
							mFile.TasksUniqueIDs.Add(task.UniqueID, task);
						}
						// Two records with the same ID keep only the first one, which is the one
						// with the lower unique ID because of the loop order; the later task stays
						// in allTasks but cannot be found by ID.
						if (!mFile.TasksIDs.ContainsKey(task.ID)) 
						{
							mFile.TasksIDs.Add(task.ID, task);
						}
					}
					else
					{
						// Non-null tasks register their unique ID and ID the same way as null rows
						// before either layout branch runs.
						task.OldUniqueID = taskID;

						task.VisibleID = task.ID = MPPUtility.getInt(mFixedDataTask, 4);
						
						if (!mFile.TasksUniqueIDs.ContainsKey(task.UniqueID)) 
						{
							mFile.TasksUniqueIDs.Add(task.UniqueID, task);
						}
						if (!mFile.TasksIDs.ContainsKey(task.ID)) 
						{
							mFile.TasksIDs.Add(task.ID, task);
						}
						
						// Baseline splits are read from var data type 145 for every non-null task,
						// whatever its layout, and before the layout-specific fields are set.
						processBaselineTaskSplits(mFile, mTaskVarData1.getByteArray(taskID, 145), taskID);
						
						// Because && binds tighter than ||, this is true for exactly 206 bytes, or
						// for any longer record once IsFrom2010 is set. Setting IsFrom2010 below
						// makes every later record longer than 206 bytes take this branch and also
						// pass the outer size test.
						if (mFixedDataTask.Length == 206 || mFile.IsFrom2010 && mFixedDataTask.Length > 206) 
						{
							// processTask14 fills the task's fields from this record, its meta
							// bytes and the var data, so the Finish, Start and baseline dates used
							// just below come from that call.
							MPP14File.processTask14(mFile, task, mFixedDataTask, null, metaData, null, mTaskVarData1, taskID);
							// taskCalendar is set from this task's calendar, or the project
							// calendar when the task has none.
							taskCalendar = (task.TaskCalendar != null) ? task.TaskCalendar : mpxCalendar;
							task.FinishVariance = new MPPDurationVariance(mFile, task.Finish, task.BaselineFinish, taskCalendar, MPPDurationVarianceEnum.WEEKS);
							task.StartVariance = new MPPDurationVariance(mFile, task.Start, task.BaselineStart, taskCalendar, MPPDurationVarianceEnum.WEEKS);
							
							// The parent unique ID is a 16-bit value in the fixed data. It is only
							// stored here; the Task link is made after the loop, when every task
							// exists.
							int parentId2010 = MPPUtility.getShort(mFixedDataTask, MPP12File.ASSIGNMENT_BASELINE_START);
							
							mTaskParentMap.Add(taskID, parentId2010);
							// Once set, this flag stays set for the rest of the loop and for
							// anything that reads mFile later.
							mFile.IsFrom2010 = true;
						}
						else
						{
							////// 2007 data
							task.ActualCost = new MPPCost(mFile, MPPUtility.getDouble(mFixedDataTask, 216));
							
							// A duration is built from an int value and a units short. Offset 64
							// supplies the units for this duration and for several others below:
							// FinishSlack, FreeSlack, StartSlack and RemainingDuration.
							task.ActualDuration = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, 66), MPPUtility.getShort(mFixedDataTask, 64));
							task.ActualFinish = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 100));
							// Overtime cost and work come from var data, not from the fixed
							// record.
							task.ActualOvertimeCost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 169));
							task.ActualOvertimeWork = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 164));
							// Not Available in MPP Files
							task.ActualOvertimeWorkProtected = new MPPWork(mFile, 0);
							task.ActualStart = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 96));
							task.ActualWork = new MPPWork(mFile, MPPUtility.getDouble(mFixedDataTask, 184));
							// Not Available in MPP Files
							task.ActualWorkProtected = new MPPWork(mFile, 0);
							task.ACWP = new MPPCost(mFile, MPPUtility.getDouble(mFixedDataTask, 216));
							task.Assignment = new MPPBool(mFile, false);
							// The pair (0, -1) is the same empty-duration form used for the
							// numbered durations when they are excluded, and for TotalSlack.
							task.AssignmentDelay = new MPPDuration(mFile, 0, - 1);
							// Not Available in MPP Files
							task.AssignmentUnits = new MPPPercent(mFile, 0);
							// The plain baseline comes from the fixed record, while baselines 1 to
							// 10 come from var data. The type keys for each baseline sit close
							// together: for Baseline1 they are start 482, finish 483, cost 484,
							// work 485 and duration value 487 with units 488.
							task.BaselineCost = new MPPCost(mFile, MPPUtility.getDouble(mFixedDataTask, 232));
							task.Baseline1Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 484));
							task.Baseline2Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 495));
							task.Baseline3Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 506));
							task.Baseline4Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 517));
							task.Baseline5Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 528));
							task.Baseline6Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 546));
							task.Baseline7Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 557));
							task.Baseline8Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 568));
							task.Baseline9Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 579));
							task.Baseline10Cost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 590));
							task.BaselineDuration = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, 74), MPPUtility.getShort(mFixedDataTask, 78));
							// Each numbered baseline duration pairs an int value from one var data
							// type with a units short from the next type up.
							task.Baseline1Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 487), mTaskVarData1.getShort(taskID, 488));
							task.Baseline2Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 498), mTaskVarData1.getShort(taskID, 499));
							task.Baseline3Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 509), mTaskVarData1.getShort(taskID, 510));
							task.Baseline4Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 520), mTaskVarData1.getShort(taskID, 521));
							task.Baseline5Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 531), mTaskVarData1.getShort(taskID, 532));
							task.Baseline6Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 549), mTaskVarData1.getShort(taskID, 550));
							task.Baseline7Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 560), mTaskVarData1.getShort(taskID, 561));
							task.Baseline8Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 571), mTaskVarData1.getShort(taskID, 572));
							task.Baseline9Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 582), mTaskVarData1.getShort(taskID, 583));
							task.Baseline10Duration = new MPPDuration(mFile, mTaskVarData1.getInt(taskID, 593), mTaskVarData1.getShort(taskID, 594));
							task.BaselineFinish = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 108));
							task.Baseline1Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 483));
							task.Baseline2Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 494));
							task.Baseline3Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 505));
							task.Baseline4Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 516));
							task.Baseline5Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 527));
							task.Baseline6Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 545));
							task.Baseline7Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 556));
							task.Baseline8Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 567));
							task.Baseline9Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 578));
							task.Baseline10Finish = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 589));
							task.BaselineStart = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 104));
							task.Baseline1Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 482));
							task.Baseline2Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 493));
							task.Baseline3Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 504));
							task.Baseline4Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 515));
							task.Baseline5Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 526));
							task.Baseline6Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 544));
							task.Baseline7Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 555));
							task.Baseline8Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 566));
							task.Baseline9Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 577));
							task.Baseline10Start = new MPPDate(mFile, mTaskVarData1.getTimestamp(taskID, 588));
							task.BaselineWork = new MPPWork(mFile, MPPUtility.getDouble(mFixedDataTask, 176));
							task.Baseline1Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 485));
							task.Baseline2Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 496));
							task.Baseline3Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 507));
							task.Baseline4Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 518));
							task.Baseline5Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 529));
							task.Baseline6Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 547));
							task.Baseline7Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 558));
							task.Baseline8Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 569));
							task.Baseline9Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 580));
							task.Baseline10Work = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 591));
							// Not available in MPP Files
							task.BCWP = task.ACWP;
							// Not available in MPP Files
							task.BCWS = task.ACWP;
							task.BookingType = new MPPBookingType(mFile, MPPBookingTypeEnum.PROPOSED);
							// Collapsed is a plain bool read from bit 0x02 of the meta byte at the
							// index given by the constant, unlike most flags here, which are
							// wrapped in MPPBool.
							task.Collapsed = ((metaData[MPP12File.ASSIGNMENT_START] & 0x02) != 0);
							task.Confirmed = new MPPBool(mFile, false);
							task.ConstraintDate = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 112));
							task.ConstraintType = new MPPConstraintType(MPPUtility.getShort(mFixedDataTask, 80));
							task.Contact = mTaskVarData1.getUnicodeString(taskID, 112);
							task.Cost = new MPPCost(mFile, MPPUtility.getDouble(mFixedDataTask, 200));
							// Relies on BaselineCost, read above, being set before this
							// subtraction.
							task.CostVariance = task.Cost - task.BaselineCost;
							
							// Numbered costs are fetched through getArray, which also takes the
							// outline code lookup values, and are converted by getDouble2. The
							// same pattern is used for the numbered dates, finishes, starts,
							// numbers and texts below.
							task.Cost1 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 106, mFile.Outline_Code.LookupTableValues)));
							task.Cost2 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 107, mFile.Outline_Code.LookupTableValues)));
							task.Cost3 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 108, mFile.Outline_Code.LookupTableValues)));
							task.Cost4 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 258, mFile.Outline_Code.LookupTableValues)));
							task.Cost5 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 259, mFile.Outline_Code.LookupTableValues)));
							task.Cost6 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 260, mFile.Outline_Code.LookupTableValues)));
							task.Cost7 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 261, mFile.Outline_Code.LookupTableValues)));
							task.Cost8 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 262, mFile.Outline_Code.LookupTableValues)));
							task.Cost9 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 263, mFile.Outline_Code.LookupTableValues)));
							task.Cost10 = new MPPCost(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, MPP12File.MINIMUM_EXPECTED_TASK_SIZE, mFile.Outline_Code.LookupTableValues)));
							
							// A calendar unique ID of -1 means the task has no calendar, and the
							// lookup is skipped.
							int calID = MPPUtility.getInt(mFixedDataTask, 160);
							
							if (calID != - 1)
							{
								// getBaseCalendarByUniqueID may return null for an unknown ID; the
								// branch below then falls back to the project calendar.
								task.TaskCalendar = mFile.getBaseCalendarByUniqueID(calID);
							}
							
							// Determine calendar
							if (task.TaskCalendar != null)
							{
								taskCalendar = task.TaskCalendar;
							}
							else
							{
								taskCalendar = mpxCalendar;
							}
							
							// BCWP was set equal to ACWP above, so this ratio is 1 whenever ACWP
							// is non-zero; for example, 350 / 350 = 1. The guard gives 0 instead
							// of dividing by zero.
							task.CPI = new MPPNumber(mFile, task.ACWP.Cost != 0?task.BCWP.Cost / task.ACWP.Cost:0);
							task.Created = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 130));
							// Critical is bit 0x40 of meta byte 8; Milestone, Marked, HideBar and
							// Rollup below are other single bits of nearby meta bytes.
							task.Critical = new MPPBool(mFile, ((metaData[8] & 0x40) != 0));
							task.CV = task.BCWP - task.ACWP;
							// The zero guard returns 0 percent when BCWP is zero, instead of
							// dividing by zero.
							task.CVPercent = new MPPPercent(mFile, task.BCWP.Cost != 0?task.CV.Cost / task.BCWP.Cost * 100:0);
							// Numbered dates use var data types 265 to 274 in order.
							task.Date1 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 265, mFile.Outline_Code.LookupTableValues)));
							task.Date2 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 266, mFile.Outline_Code.LookupTableValues)));
							task.Date3 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 267, mFile.Outline_Code.LookupTableValues)));
							task.Date4 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 268, mFile.Outline_Code.LookupTableValues)));
							task.Date5 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 269, mFile.Outline_Code.LookupTableValues)));
							task.Date6 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 270, mFile.Outline_Code.LookupTableValues)));
							task.Date7 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 271, mFile.Outline_Code.LookupTableValues)));
							task.Date8 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 272, mFile.Outline_Code.LookupTableValues)));
							task.Date9 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 273, mFile.Outline_Code.LookupTableValues)));
							task.Date10 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 274, mFile.Outline_Code.LookupTableValues)));
							
							// Set the deadline if its flag is present
							if ((mFixedDataTask[147] & 0x04) != 0)
							{
								task.Deadline = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 164));
							}
							else
							{
								task.Deadline = new MPPDate(mFile, DateTime.MinValue);
							}
							// Estimated must be worked out from the units short before Duration is
							// built, because Duration takes its Bool as the fourth argument.
							task.Estimated = new MPPBool(mFile, getDurationEstimated(MPPUtility.getShort(mFixedDataTask, 64)));
							task.Duration = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, 60), MPPUtility.getShort(mFixedDataTask, 64), task.Estimated.Bool);
							// Relies on BaselineDuration from the fixed record being set above.
							task.DurationVariance = task.Duration - task.BaselineDuration;
							
							if (!excludeArrayFlags)
							{
								// Each numbered duration is read with two var data type keys; for
								// example, Duration1 uses 103 and 183, and Duration4 uses 275 and
								// 337.
								task.Duration1 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 103, 183, mFile.Outline_Code.LookupTableValues));
								task.Duration2 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 104, 184, mFile.Outline_Code.LookupTableValues));
								task.Duration3 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 105, 185, mFile.Outline_Code.LookupTableValues));
								task.Duration4 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 275, 337, mFile.Outline_Code.LookupTableValues));
								task.Duration5 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 276, 338, mFile.Outline_Code.LookupTableValues));
								task.Duration6 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 277, 339, mFile.Outline_Code.LookupTableValues));
								task.Duration7 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 278, 340, mFile.Outline_Code.LookupTableValues));
								task.Duration8 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 279, 341, mFile.Outline_Code.LookupTableValues));
								task.Duration9 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 280, 342, mFile.Outline_Code.LookupTableValues));
								task.Duration10 = new MPPDuration(mFile, mTaskVarData1.getArray(taskID, 281, 343, mFile.Outline_Code.LookupTableValues));
							}
							else
							{
								// When the var data holds none of the checked types, every
								// numbered duration gets the empty (0, -1) form, marked as not
								// estimated.
								task.Duration1 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration2 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration3 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration4 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration5 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration6 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration7 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration8 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration9 = new MPPDuration(mFile, 0, - 1, false);
								task.Duration10 = new MPPDuration(mFile, 0, - 1, false);
							}
							
							
							// A CPI of zero or less is replaced by 1 so the EAC division never
							// divides by zero.
							decimal tempCPI = (task.CPI.Number > 0)?task.CPI.Number:1;
							// For example, with ACWP 200, BaselineCost 1000 and BCWP 200, CPI is
							// 1, so EAC = 200 + (1000 - 200) / 1 = 1000. With ACWP 0, CPI is 0,
							// tempCPI becomes 1, and EAC equals BaselineCost.
							task.EAC = new MPPCost(mFile, task.ACWP.Cost + (task.BaselineCost.Cost - task.BCWP.Cost) / tempCPI);
							task.EarlyFinish = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 8));
							task.EarlyStart = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 148));
							// Not Available in MPP Files
							task.EarnedValueMethod = new MPPEarnedValueMethod(mFile, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
							// EffortDriven tests meta byte 11 against the bit value held in the
							// constant; the constant is used here as a mask.
							task.EffortDriven = new MPPBool(mFile, (metaData[11] & MPP12File.ASSIGNMENT_FINISH) != 0);
							task.ExternalTask_ID = mTaskVarData1.getInt(taskID, MPP12File.TASK_EXTERNAL_ID);
							// The low 22 bits of this value are the external task UID. The bits
							// from 22 up, minus 1, are the external project ID. For example,
							// 0x00C00005 gives a UID of 5 and a project ID of 3 - 1 = 2.
							task.ExternalTask_UID = mTaskVarData1.getInt(taskID, MPP12File.TASK_EXTERNAL_UID) & 0x3FFFFF;
							task.ExternalProject_ID = (mTaskVarData1.getInt(taskID, MPP12File.TASK_EXTERNAL_UID) >> 22) - 1;
							// Only a project ID above zero marks the task as external. A stored
							// value of 0 gives a project ID of -1, and 0x00400007 gives a UID of 7
							// with a project ID of 0; neither is external.
							bool isExternalTask = task.ExternalProject_ID > 0;
							// The first SubprojectInfo whose ID matches supplies the path. If none
							// matches, ExternalProjectPath is not assigned here.
							foreach (SubprojectInfo subprojectInfo in mFile.ExternalTasks)
							{
								if (task.ExternalProject_ID == subprojectInfo.ID)
								{
									task.ExternalProjectPath = subprojectInfo.BrowsePath;
									break;
								}
							}
							task.ExternalTask = new MPPBool(mFile, isExternalTask);
							task.ExternalPredecessor = new MPPBool(mFile, false);
							task.ExternalSuccessor = new MPPBool(mFile, false);
							task.Finish = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 92));
							// Slack values reuse the units short at offset 64 with their own int
							// value.
							task.FinishSlack = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, MPP12File.DURATION_CONFIRMED_MASK), MPPUtility.getShort(mFixedDataTask, 64));
							// Needs both Finish and BaselineFinish, which are set above, and the
							// calendar chosen above.
							task.FinishVariance = new MPPDurationVariance(mFile, task.Finish, task.BaselineFinish, taskCalendar, MPPDurationVarianceEnum.WEEKS);
							// Numbered finishes use var data types interleaved with the numbered
							// start types; for example, Finish1 uses 53 while Start1 uses 52.
							task.Finish1 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 53, mFile.Outline_Code.LookupTableValues)));
							task.Finish2 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 56, mFile.Outline_Code.LookupTableValues)));
							task.Finish3 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 59, mFile.Outline_Code.LookupTableValues)));
							task.Finish4 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, MPP12File.ASSIGNMENT_WORK, mFile.Outline_Code.LookupTableValues)));
							task.Finish5 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 65, mFile.Outline_Code.LookupTableValues)));
							task.Finish6 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 283, mFile.Outline_Code.LookupTableValues)));
							task.Finish7 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 285, mFile.Outline_Code.LookupTableValues)));
							task.Finish8 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 287, mFile.Outline_Code.LookupTableValues)));
							task.Finish9 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 289, mFile.Outline_Code.LookupTableValues)));
							task.Finish10 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 291, mFile.Outline_Code.LookupTableValues)));
							task.FixedCost = new MPPCost(mFile, MPPUtility.getDouble(mFixedDataTask, 208));
							task.FixedCostAccrual = new MPPAccrueType(MPPUtility.getShort(mFixedDataTask, 128));
							
							// Flags 1 to 20 are single bits spread over meta bytes 37 to 39 and
							// one further byte. Flags 1 to 3 use the upper bits of byte 37, and
							// each following group of eight runs from bit 0x01 upward.
							task.Flag1 = new MPPBool(mFile, (metaData[37] & MPP12File.DURATION_CONFIRMED_MASK) != 0);
							task.Flag2 = new MPPBool(mFile, (metaData[37] & 0x40) != 0);
							task.Flag3 = new MPPBool(mFile, (metaData[37] & 0x80) != 0);
							
							task.Flag4 = new MPPBool(mFile, (metaData[38] & 0x01) != 0);
							task.Flag5 = new MPPBool(mFile, (metaData[38] & 0x02) != 0);
							task.Flag6 = new MPPBool(mFile, (metaData[38] & 0x04) != 0);
							task.Flag7 = new MPPBool(mFile, (metaData[38] & 0x08) != 0);
							task.Flag8 = new MPPBool(mFile, (metaData[38] & MPP12File.ASSIGNMENT_FINISH) != 0);
							
							task.Flag9 = new MPPBool(mFile, (metaData[38] & MPP12File.DURATION_CONFIRMED_MASK) != 0);
							task.Flag10 = new MPPBool(mFile, (metaData[38] & 0x40) != 0);
							task.Flag11 = new MPPBool(mFile, (metaData[38] & 0x80) != 0);
							
							task.Flag12 = new MPPBool(mFile, (metaData[39] & 0x01) != 0);
							task.Flag13 = new MPPBool(mFile, (metaData[39] & 0x02) != 0);
							task.Flag14 = new MPPBool(mFile, (metaData[39] & 0x04) != 0);
							task.Flag15 = new MPPBool(mFile, (metaData[39] & 0x08) != 0);
							task.Flag16 = new MPPBool(mFile, (metaData[39] & MPP12File.ASSIGNMENT_FINISH) != 0);
							
							task.Flag17 = new MPPBool(mFile, (metaData[39] & MPP12File.DURATION_CONFIRMED_MASK) != 0);
							task.Flag18 = new MPPBool(mFile, (metaData[39] & 0x40) != 0);
							task.Flag19 = new MPPBool(mFile, (metaData[39] & 0x80) != 0);
							
							// Flag20 is bit 0x01 of the meta byte at the index given by the
							// constant.
							task.Flag20 = new MPPBool(mFile, (metaData[MPP12File.ASSIGNMENT_BASELINE_FINISH] & 0x01) != 0);
							
							task.FreeSlack = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, 24), MPPUtility.getShort(mFixedDataTask, 64));
							task.GroupBySummary = new MPPBool(mFile, false);
							task.HideBar = new MPPBool(mFile, ((metaData[10] & 0x80) != 0));
							// processHyperlinkData reads the hyperlink fields from var data type
							// 215 and stores them on the task.
							processHyperlinkData(task, mTaskVarData1.getByteArray(taskID, 215));
							
							// Not available in MPP Files
							task.IgnoreResourceCalendar = new MPPBool(mFile, false);
							task.LateFinish = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 152));
							task.LateStart = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, MPP12File.ASSIGNMENT_START));
							task.LevelAssignments = new MPPBool(mFile, (metaData[13] & 0x04) != 0);
							task.LevelingCanSplit = new MPPBool(mFile, (metaData[13] & 0x02) != 0);
							// The stored int is divided by 3 as a decimal, so 4800 becomes 1600
							// and 100 becomes about 33.33 with no rounding to an integer. The
							// units come from a separate short.
							task.LevelingDelay = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, 82) / 3m, MPPUtility.getShort(mFixedDataTask, MPP12File.ASSIGNMENT_REMAINING_WORK));
							task.LinkedFields = new MPPBool(mFile, false);
							task.Marked = new MPPBool(mFile, (metaData[9] & 0x40) != 0);
							task.Milestone = new MPPBool(mFile, (metaData[8] & MPP12File.DURATION_CONFIRMED_MASK) != 0);
							// The name is var data type 14 as a Unicode string.
							task.Name = mTaskVarData1.getUnicodeString(taskID, 14);
							task.Notes = mTaskVarData1.getString(taskID, MPP12File.TASK_RTF_NOTES);
							
							// A missing notes entry becomes an empty string, so GetNotesText never
							// receives null.
							if (task.Notes == null)
							{
								task.Notes = "";
							}
							
							task.NotesText = mFile.GetNotesText(task.Notes);
							
							if (excludeArrayFlags) 
							{
							
								// Excluded numbers default to 0 instead of being read.
								task.Number1 = new MPPNumber(mFile, 0m);
								task.Number2 = new MPPNumber(mFile, 0m);
								task.Number3 = new MPPNumber(mFile, 0m);
								task.Number4 = new MPPNumber(mFile, 0m);
								task.Number5 = new MPPNumber(mFile, 0m);
								task.Number6 = new MPPNumber(mFile, 0m);
								task.Number7 = new MPPNumber(mFile, 0m);
								task.Number8 = new MPPNumber(mFile, 0m);
								task.Number9 = new MPPNumber(mFile, 0m);
								task.Number10 = new MPPNumber(mFile, 0m);
								task.Number11 = new MPPNumber(mFile, 0m);
								task.Number12 = new MPPNumber(mFile, 0m);
								task.Number13 = new MPPNumber(mFile, 0m);
								task.Number14 = new MPPNumber(mFile, 0m);
								task.Number15 = new MPPNumber(mFile, 0m);
								task.Number16 = new MPPNumber(mFile, 0m);
								task.Number17 = new MPPNumber(mFile, 0m);
								task.Number18 = new MPPNumber(mFile, 0m);
								task.Number19 = new MPPNumber(mFile, 0m);
								task.Number20 = new MPPNumber(mFile, 0m);
							
							}
							else 
							{
							
								// Numbers 1 to 5 use var data types 87 to 91, and Numbers 6 to 20
								// use types 302 to 316.
								task.Number1 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 87, mFile.Outline_Code.LookupTableValues)));
								task.Number2 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 88, mFile.Outline_Code.LookupTableValues)));
								task.Number3 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 89, mFile.Outline_Code.LookupTableValues)));
								task.Number4 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 90, mFile.Outline_Code.LookupTableValues)));
								task.Number5 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 91, mFile.Outline_Code.LookupTableValues)));
								task.Number6 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 302, mFile.Outline_Code.LookupTableValues)));
								task.Number7 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 303, mFile.Outline_Code.LookupTableValues)));
								task.Number8 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 304, mFile.Outline_Code.LookupTableValues)));
								task.Number9 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 305, mFile.Outline_Code.LookupTableValues)));
								task.Number10 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 306, mFile.Outline_Code.LookupTableValues)));
								task.Number11 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 307, mFile.Outline_Code.LookupTableValues)));
								task.Number12 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 308, mFile.Outline_Code.LookupTableValues)));
								task.Number13 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 309, mFile.Outline_Code.LookupTableValues)));
								task.Number14 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 310, mFile.Outline_Code.LookupTableValues)));
								task.Number15 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 311, mFile.Outline_Code.LookupTableValues)));
								task.Number16 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 312, mFile.Outline_Code.LookupTableValues)));
								task.Number17 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 313, mFile.Outline_Code.LookupTableValues)));
								task.Number18 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 314, mFile.Outline_Code.LookupTableValues)));
								task.Number19 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 315, mFile.Outline_Code.LookupTableValues)));
								task.Number20 = new MPPNumber(mFile, MPPUtility.getDouble2(mTaskVarData1.getArray(taskID, 316, mFile.Outline_Code.LookupTableValues)));
							
							}
							
							// Each outline code is found in two steps: getArrayIndex reads an
							// index from var data (odd types 417 to 435), and GetCode turns that
							// index into the code.
							task.OutlineCode1 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 417));
							task.OutlineCode2 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 419));
							task.OutlineCode3 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 421));
							task.OutlineCode4 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 423));
							task.OutlineCode5 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 425));
							task.OutlineCode6 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 427));
							task.OutlineCode7 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 429));
							task.OutlineCode8 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 431));
							task.OutlineCode9 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 433));
							task.OutlineCode10 = mFile.Outline_Code.GetCode(mTaskVarData1.getArrayIndex(taskID, 435));
							task.Objects = 0;
							// OutlineLevelOriginal keeps a copy of the level as read, so later
							// changes to OutlineLevel do not affect it.
							task.OutlineLevel = MPPUtility.getShort(mFixedDataTask, MPP12File.ASSIGNMENT_BASELINE_FINISH);
							task.OutlineLevelOriginal = task.OutlineLevel;
							task.Overallocated = new MPPBool(mFile, false);
							task.OvertimeCost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 168));
							task.OvertimeWork = new MPPWork(mFile, 0);
							// Same parent handling as the 2010 branch: a 16-bit unique ID is
							// stored now and linked after the loop.
							int parentId = MPPUtility.getShort(mFixedDataTask, MPP12File.ASSIGNMENT_BASELINE_START);
							mTaskParentMap.Add(taskID, parentId);
							task.PercentComplete = new MPPPercent(mFile, MPPUtility.getShort(mFixedDataTask, 122));
							task.PercentWorkComplete = new MPPPercent(mFile, MPPUtility.getShort(mFixedDataTask, 124));
							// Physical percent complete comes from var data, while the other two
							// percentages come from the fixed record.
							task.PhysicalPercentComplete = new MPPPercent(mFile, mTaskVarData1.getShort(taskID, 1119));
							task.Predecessors = new MPPRelationList();
							task.PreleveledFinish = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 140));
							task.PreleveledStart = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 136));
							task.Priority = MPPUtility.getShort(mFixedDataTask, 120);
							// The project name falls back to the header's ProjectTab when
							// mFile.Project is null or empty.
							task.Project = (mFile.Project == null || mFile.Project.Length == 0)?mFile.ProjectHeader.ProjectTab:mFile.Project;
							byte[] recurbyte = mTaskVarData1.getByteArray(taskID, 203);
							
							//here we determine that this is a recurring task, how ar the data bytes do not mean anything.
							 
							task.Recurring = new MPPBool(mFile, recurbyte != null);
							
							
							// Not available in MPP Files
							task.RegularWork = new MPPWork(mFile, 0);
							// Remaining duration uses the units short at offset 64, like the other
							// durations here.
							task.RemainingCost = new MPPCost(mFile, MPPUtility.getDouble(mFixedDataTask, 224));
							task.RemainingDuration = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, MPP12File.ASSIGNMENT_ACTUAL_WORK), MPPUtility.getShort(mFixedDataTask, 64));
							task.RemainingOvertimeCost = new MPPCost(mFile, mTaskVarData1.getDouble(taskID, 170));
							task.RemainingOvertimeWork = new MPPWork(mFile, mTaskVarData1.getDouble(taskID, 165));
							task.RemainingWork = new MPPWork(mFile, MPPUtility.getDouble(mFixedDataTask, 192));
							// Not available in MPP Files
							task.ResponsePending = new MPPBool(mFile, false);
							task.Resume = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, MPP12File.ASSIGNMENT_RESUME_DATE));
							task.Rollup = new MPPBool(mFile, ((metaData[10] & 0x08) != 0));
							// Not available in MPP Files
							task.SPI = new MPPNumber(mFile, task.BCWS.Cost != 0?task.BCWP.Cost / task.BCWS.Cost:0);
							task.Start = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, 88));
							
							task.StartSlack = new MPPDuration(mFile, MPPUtility.getInt(mFixedDataTask, 28), MPPUtility.getShort(mFixedDataTask, 64));
							// Uses the same calendar as FinishVariance, and needs Start and
							// BaselineStart set first.
							task.StartVariance = new MPPDurationVariance(mFile, task.Start, task.BaselineStart, taskCalendar, MPPDurationVarianceEnum.WEEKS);
							
							// Numbered starts 1 to 5 use types 52, 55, 58, 61 and 64, and starts 6
							// to 10 use the even types 282 to 290.
							task.Start1 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 52, mFile.Outline_Code.LookupTableValues)));
							task.Start2 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 55, mFile.Outline_Code.LookupTableValues)));
							task.Start3 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 58, mFile.Outline_Code.LookupTableValues)));
							task.Start4 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 61, mFile.Outline_Code.LookupTableValues)));
							task.Start5 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 64, mFile.Outline_Code.LookupTableValues)));
							task.Start6 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 282, mFile.Outline_Code.LookupTableValues)));
							task.Start7 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 284, mFile.Outline_Code.LookupTableValues)));
							task.Start8 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 286, mFile.Outline_Code.LookupTableValues)));
							task.Start9 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 288, mFile.Outline_Code.LookupTableValues)));
							task.Start10 = new MPPDate(mFile, MPPUtility.getTimestamp(mTaskVarData1.getArray(taskID, 290, mFile.Outline_Code.LookupTableValues)));
							
							// Status is set only for 2007-layout tasks. It is checked in this
							// order: complete, then not yet started, then on schedule or late.
							if (task.PercentComplete.Percent == 100)
							{
								task.Status.StatusType = MPPStatusTypeEnum.COMPLETE;
							}
							// Not started
							else if (task.Start.Date > tomorrow)
							{
								task.Status.StatusType = MPPStatusTypeEnum.FUTURE_TASK;
							}
							else
							{
								// Otherwise the calendar works out a finish date from the start,
								// the status date, the duration and the percent complete. A result
								// on or after statusDate means ON_SCHEDULE, and an earlier one
								// means LATE.
								DateTime finish = taskCalendar.AddDays((DateTime) task.Start, statusDate, task.Duration, task.PercentComplete);
								if (finish >= statusDate)
								{
									task.Status.StatusType = MPPStatusTypeEnum.ON_SCHEDULE; //Current
								}
								else
								{
									task.Status.StatusType = MPPStatusTypeEnum.LATE;
								}
							}
							
							task.Stop = new MPPDate(mFile, MPPUtility.getTimestamp(mFixedDataTask, MPP12File.ASSIGNMENT_FINISH));
							
							// This default is the owning project's path; the subproject loop below
							// replaces it when the task is a subproject.
							task.SubprojectFile = mFile.ProjectPath;
							task.SubprojectReadonly = new MPPBool(mFile, false);
							task.Successors = new MPPRelationList();
							task.Summary = new MPPBool(mFile, false);
							// With BCWP equal to BCWS as set above, SVPercent goes through the
							// zero guard when BCWS is zero.
							task.SV = task.BCWP - task.BCWS;
							task.SVPercent = new MPPPercent(mFile, task.BCWS.Cost != 0?task.SV.Cost / task.BCWS.Cost * 100:0);
							// Not available in MPP Files
							task.TeamStatusPending = new MPPBool(mFile, false);
							
							// Text fields 1 to 10 use a mix of literal type keys and constants;
							// Text11 to Text30 use types 317 to 336 in order.
							task.Text1 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 51, mFile.Outline_Code.LookupTableValues));
							task.Text2 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, MPP12File.ASSIGNMENT_UNITS, mFile.Outline_Code.LookupTableValues));
							task.Text3 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 57, mFile.Outline_Code.LookupTableValues));
							task.Text4 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 60, mFile.Outline_Code.LookupTableValues));
							task.Text5 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 63, mFile.Outline_Code.LookupTableValues));
							task.Text6 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 66, mFile.Outline_Code.LookupTableValues));
							task.Text7 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 67, mFile.Outline_Code.LookupTableValues));
							task.Text8 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 68, mFile.Outline_Code.LookupTableValues));
							task.Text9 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 69, mFile.Outline_Code.LookupTableValues));
							task.Text10 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, MPP12File.ASSIGNMENT_ACTUAL_WORK, mFile.Outline_Code.LookupTableValues));
							task.Text11 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 317, mFile.Outline_Code.LookupTableValues));
							task.Text12 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 318, mFile.Outline_Code.LookupTableValues));
							task.Text13 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 319, mFile.Outline_Code.LookupTableValues));
							task.Text14 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 320, mFile.Outline_Code.LookupTableValues));
							task.Text15 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 321, mFile.Outline_Code.LookupTableValues));
							task.Text16 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 322, mFile.Outline_Code.LookupTableValues));
							task.Text17 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 323, mFile.Outline_Code.LookupTableValues));
							task.Text18 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 324, mFile.Outline_Code.LookupTableValues));
							task.Text19 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 325, mFile.Outline_Code.LookupTableValues));
							task.Text20 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 326, mFile.Outline_Code.LookupTableValues));
							task.Text21 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 327, mFile.Outline_Code.LookupTableValues));
							task.Text22 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 328, mFile.Outline_Code.LookupTableValues));
							task.Text23 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 329, mFile.Outline_Code.LookupTableValues));
							task.Text24 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 330, mFile.Outline_Code.LookupTableValues));
							task.Text25 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 331, mFile.Outline_Code.LookupTableValues));
							task.Text26 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 332, mFile.Outline_Code.LookupTableValues));
							task.Text27 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 333, mFile.Outline_Code.LookupTableValues));
							task.Text28 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 334, mFile.Outline_Code.LookupTableValues));
							task.Text29 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 335, mFile.Outline_Code.LookupTableValues));
							task.Text30 = MPPUtility.getUnicodeString(mTaskVarData1.getArray(taskID, 336, mFile.Outline_Code.LookupTableValues));
							task.TotalSlack = new MPPDuration(mFile, 0, - 1);
							// The task type is a 16-bit value read from the fixed-data offset
							// named by the constant.
							task.Type = new MPPTaskType(MPPUtility.getShort(mFixedDataTask, MPP12File.ASSIGNMENT_BASELINE_COST));
							task.UniqueIDPredecessors = task.Predecessors;
							// Same as Predecessors
							task.UniqueIDSuccessors = task.Successors;
							// Not available in MPP Files
							task.UpdateNeeded = new MPPBool(mFile, false);
							// Not available in MPP Files
							task.VAC = task.BaselineCost - task.EAC;
							task.WBS = mTaskVarData1.getUnicodeString(taskID, MPP12File.ASSIGNMENT_FINISH);
							task.WBSPredecessors = task.Predecessors;
							// Same as Predecessors
							task.WBSSuccessors = task.Successors;
							// Same as Successors
							task.Work = task.ActualWork + task.RemainingWork;
							task.WorkVariance = task.Work - task.BaselineWork;
						}
						// Runs for both layouts. The loop does not stop at the first match, so if
						// several entries share this task's unique ID, the last one wins.
						foreach (SubprojectInfo subprojectInfo in mFile.SubProjectsInfo.Values)
						{
							if (subprojectInfo.TaskUniqueId == task.UniqueID)
							{
								task.IsSubproject = true;
								// A subproject task is marked as not yet loaded, and its
								// SubprojectFile points at the entry's local path.
								task.IsSubprojectLoaded = false;
								task.SubprojectFile = subprojectInfo.SubProjectLocalPath;
								task.SubPrjInfo = subprojectInfo;
							}
						}
						
						// Only the task with unique ID 0 copies its priority and
						// as-soon-as-possible constraint into the header, and only while IsFirst
						// is still set.
						if (mFile.ProjectHeader.IsFirst)
						{
							if (task.UniqueID == 0 && mFile.ProjectHeader.IsFirst)
							{
								mFile.ProjectHeader.Priority = task.Priority;
								mFile.ProjectHeader.StartSoon = task.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
							}
									// The first non-null task with a unique ID of 0 or more clears
									// IsFirst. Because of that, the header date code below runs
									// for just that one task per load.
									if (task.UniqueID >= 0 && !task.IsNull)
									{
										mFile.ProjectHeader.IsFirst = false;
										// A header year before 1980 is treated as unset, so the
										// task's date is taken as it is. The tick comparisons that
										// follow keep the earlier start and the later finish.
										if (mFile.ProjectHeader.StartDate.Year < 1980)
										{
											mFile.ProjectHeader.StartDate = task.Start.Date;
										}
										if (mFile.ProjectHeader.FinishDate.Year < 1980)
										{
											mFile.ProjectHeader.FinishDate = task.Finish.Date;
										}
										if (task.Start.Date.Ticks < mFile.ProjectHeader.StartDate.Ticks)
										{
											mFile.ProjectHeader.StartDate = task.Start.Date;
										}
										
										if (task.Finish.Date.Ticks > mFile.ProjectHeader.FinishDate.Ticks)
										{
											mFile.ProjectHeader.FinishDate = task.Finish.Date;
										}
										
										// ActualStart is only considered when ValidateDate accepts
										// it. The header keeps the earlier of its own actual start
										// and the task's.
										if (ValidateDate(task.ActualStart.Date))
										{
											if (mFile.ProjectHeader.ActualStart.Year < 1980)
											{
												mFile.ProjectHeader.ActualStart = task.ActualStart.Date;
											}
										
												if (task.ActualStart.Date.Ticks < mFile.ProjectHeader.ActualStart.Ticks)
												{
													mFile.ProjectHeader.ActualStart = task.ActualStart.Date;
												}
											
										}
										
										// An unset baseline start is seeded from the header start
										// date and then moved earlier if the start date or a valid
										// task baseline start is earlier.
										if (mFile.ProjectHeader.BaselineStart.Year < 1980)
										{
											mFile.ProjectHeader.BaselineStart = mFile.ProjectHeader.StartDate;
										}
										if (mFile.ProjectHeader.StartDate.Ticks < mFile.ProjectHeader.BaselineStart.Ticks)
										{
											mFile.ProjectHeader.BaselineStart = mFile.ProjectHeader.StartDate;
										}
										if (ValidateDate(task.BaselineStart.Date))
										{
											if (task.BaselineStart.Date.Ticks < mFile.ProjectHeader.BaselineStart.Ticks)
											{
												mFile.ProjectHeader.BaselineStart = task.BaselineStart.Date;
											}
										}
										
										// Same rule as for the actual start, but keeps the later
										// actual finish.
										if (ValidateDate(task.ActualFinish.Date))
										{
											if (mFile.ProjectHeader.ActualFinish.Year < 1980)
											{
												mFile.ProjectHeader.ActualFinish = task.ActualFinish.Date;
											}
											if (task.ActualFinish.Date.Ticks > mFile.ProjectHeader.ActualFinish.Ticks)
											{
												mFile.ProjectHeader.ActualFinish = task.ActualFinish.Date;
											}
										}
										
										// An unset baseline finish is seeded from the header
										// finish date and then moved later if the finish date or a
										// valid task baseline finish is later.
										if (mFile.ProjectHeader.BaselineFinish.Year < 1980)
										{
											mFile.ProjectHeader.BaselineFinish = mFile.ProjectHeader.FinishDate;
										}
										if (mFile.ProjectHeader.FinishDate.Ticks > mFile.ProjectHeader.BaselineFinish.Ticks)
										{
											mFile.ProjectHeader.BaselineFinish = mFile.ProjectHeader.FinishDate;
										}
										if (ValidateDate(task.BaselineFinish.Date))
										{
											if (task.BaselineFinish.Date.Ticks > mFile.ProjectHeader.BaselineFinish.Ticks)
											{
												mFile.ProjectHeader.BaselineFinish = task.BaselineFinish.Date;
											}
										}
									}
						}
								}
				}
			}
			
			// Runs only after every record is read, so a parent whose unique ID is higher than its
			// child's is still found. Null rows have no entry and keep no parent.
			foreach (System.Collections.DictionaryEntry entry in mTaskParentMap)
			{
				// entry.Value is a boxed int, which SortedList compares with its int keys, so the
				// lookup matches a registered unique ID.
				if (mFile.TasksUniqueIDs.Contains(entry.Value))
				{
					((Task) mFile.TasksUniqueIDs[entry.Key]).ParentTask = (Task) mFile.TasksUniqueIDs[entry.Value];
				}
				// tasks whose parent was not found, other than the root task, are collected here
				else if ((int) entry.Key != 0)
				{
					// The root task, unique ID 0, is left out because it has no parent of its own.
					tasksNoParent.Add((Task)mFile.TasksUniqueIDs[entry.Key]);
				}
			}
			
			// SetID runs after the ParentTask links are set.
			SetID();
			// The root task's name is replaced with the header's ProjectTab, overwriting any name
			// read from var data.
			if (mFile.TasksUniqueIDs.Contains(0))
			{
				((Task) mFile.TasksUniqueIDs[0]).Name = mFile.ProjectHeader.ProjectTab;
			}
		}
	}
}
