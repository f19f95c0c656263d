/*
 * Stores and returns a task's scheduling, cost, work, baseline, numbered and enterprise field
 * values, each property being a plain get/set pair over one m_-prefixed field of the same name. No
 * accessor checks, converts or derives anything: a get returns exactly what the last set stored,
 * and no set changes any other property. Related values stay consistent only if the code that
 * fills them keeps them so, such as actual start, duration and finish, cost and its variances, or
 * work and its protected copy. Public members can be used outside the assembly, while the internal
 * ones, including every numbered series, are reachable only from inside it. Calls can come in any
 * order, since no accessor depends on another.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;

namespace Velvario.ZENBETRO.Mpp
{
	public partial class Task: ICloneable
	{
		/// <summary>
		/// Percent values are held as MPPPercent. Writing this one leaves PercentWorkComplete
		/// untouched, so a task can hold 50 here and 0 there until both are set.
		/// </summary>
		public MPPPercent	 PercentComplete
		{ // PercentComplete
			// Returns the field as it stands with no default substituted, so reading before any
			// set gives the field's initial value.
			get 	{	return m_PercentComplete;	}
			// No range check runs here, so any value the MPPPercent type can hold is kept as
			// given.
			set 	{	m_PercentComplete = value;	}
		} // PercentComplete
		/// <summary>
		/// Stored apart from PercentComplete and from ActualWork, and these accessors never compute
		/// any of the three from the others.
		/// </summary>
		public MPPPercent	 PercentWorkComplete
		{ // PercentWorkComplete
			get 	{	return m_PercentWorkComplete;	}
			set 	{	m_PercentWorkComplete = value;	}
		} // PercentWorkComplete
		/// <summary>
		/// Flags here use MPPBool, so callers read and write that type rather than a plain bool.
		/// </summary>
		public MPPBool	 Active
		{ // Active
			get 	{	return m_Active;	}
			set 	{	m_Active = value;	}
		} // Active
		/// <summary>
		/// Actual cost is stored on its own and is not derived from ActualWork or
		/// ActualOvertimeCost. Setting any of them leaves the others as they were.
		/// </summary>
		public MPPCost 	 ActualCost
		{ // ActualCost
			get 	{	return m_ActualCost;	}
			set 	{	m_ActualCost = value;	}
		} // ActualCost
		/// <summary>
		/// Actual dates and duration are independent fields. Setting ActualStart and ActualDuration
		/// does not compute ActualFinish, so after assigning only those two the finish still
		/// returns its earlier value.
		/// </summary>
		public MPPDuration 	 ActualDuration
		{ // ActualDuration
			get 	{	return m_ActualDuration;	}
			set 	{	m_ActualDuration = value;	}
		} // ActualDuration
		public MPPDate 	 ActualFinish
		{ // ActualFinish
			get 	{	return m_ActualFinish;	}
			set 	{	m_ActualFinish = value;	}
		} // ActualFinish
		/// <summary>
		/// Internal members like this one can be read and written only by code in the same
		/// assembly, and otherwise behave like the public ones.
		/// </summary>
		internal MPPCost 	 ActualOvertimeCost
		{ // ActualOvertimeCost
			get 	{	return m_ActualOvertimeCost;	}
			set 	{	m_ActualOvertimeCost = value;	}
		} // ActualOvertimeCost
		/// <summary>
		/// ActualOvertimeWork is typed MPPWork, the same as ActualWork, but is kept in its own
		/// field and is not added into ActualWork when set.
		/// </summary>
		internal MPPWork 	 ActualOvertimeWork
		{ // ActualOvertimeWork
			get 	{	return m_ActualOvertimeWork;	}
			set 	{	m_ActualOvertimeWork = value;	}
		} // ActualOvertimeWork
		/// <summary>
		/// Kept in a separate field from ActualOvertimeWork, so assigning one does not mirror into
		/// the other. Any copying between the plain and protected values has to be done by the
		/// caller.
		/// </summary>
		internal MPPWork	 ActualOvertimeWorkProtected
		{ // ActualOvertimeWorkProtected
			get 	{	return m_ActualOvertimeWorkProtected;	}
			set 	{	m_ActualOvertimeWorkProtected = value;	}
		} // ActualOvertimeWorkProtected
		public MPPDate 	 ActualStart
		{ // ActualStart
			get 	{	return m_ActualStart;	}
			set 	{	m_ActualStart = value;	}
		} // ActualStart
		/// <summary>
		/// ActualWork and ActualWorkProtected are two separate MPPWork fields. Reading one after
		/// writing the other returns the first field's own last value.
		/// </summary>
		public MPPWork 	 ActualWork
		{ // ActualWork
			get 	{	return m_ActualWork;	}
			set 	{	m_ActualWork = value;	}
		} // ActualWork
		internal MPPWork	 ActualWorkProtected
		{ // ActualWorkProtected
			get 	{	return m_ActualWorkProtected;	}
			set 	{	m_ActualWorkProtected = value;	}
		} // ActualWorkProtected
		/// <summary>
		/// ACWP, BCWP and BCWS are plain stored MPPCost values. These accessors do no arithmetic on
		/// them, so CV, CPI and EAC do not change when any of them is set.
		/// </summary>
		public MPPCost 	 ACWP
		{ // ACWP
			get 	{	return m_ACWP;	}
			set 	{	m_ACWP = value;	}
		} // ACWP
		/// <summary>
		/// Assignment is a stored MPPBool and is not worked out from AssignmentDelay or
		/// AssignmentUnits.
		/// </summary>
		public MPPBool 	 Assignment
		{ // Assignment
			get 	{	return m_Assignment;	}
			set 	{	m_Assignment = value;	}
		} // Assignment
		/// <summary>
		/// AssignmentDelay is an MPPDuration and AssignmentUnits an MPPPercent, both internal, and
		/// each keeps whatever value it was last given.
		/// </summary>
		internal MPPDuration	 AssignmentDelay
		{ // AssignmentDelay
			get 	{	return m_AssignmentDelay;	}
			set 	{	m_AssignmentDelay = value;	}
		} // AssignmentDelay
		internal MPPPercent	 AssignmentUnits
		{ // AssignmentUnits
			get 	{	return m_AssignmentUnits;	}
			set 	{	m_AssignmentUnits = value;	}
		} // AssignmentUnits
		/// <summary>
		/// The unnumbered baseline set of five members is public, unlike the numbered sets that
		/// follow. No accessor copies values between it and Baseline1 through Baseline10.
		/// </summary>
		public MPPCost 	 BaselineCost
		{ // BaselineCost
			get 	{	return m_BaselineCost;	}
			set 	{	m_BaselineCost = value;	}
		} // BaselineCost
		public MPPDuration 	 BaselineDuration
		{ // BaselineDuration
			get 	{	return m_BaselineDuration;	}
			set 	{	m_BaselineDuration = value;	}
		} // BaselineDuration
		/// <summary>
		/// BaselineFinish is not derived from BaselineStart plus BaselineDuration. Setting only
		/// start and duration leaves the finish as it was.
		/// </summary>
		public MPPDate 	 BaselineFinish
		{ // BaselineFinish
			get 	{	return m_BaselineFinish;	}
			set 	{	m_BaselineFinish = value;	}
		} // BaselineFinish
		public MPPDate 	 BaselineStart
		{ // BaselineStart
			get 	{	return m_BaselineStart;	}
			set 	{	m_BaselineStart = value;	}
		} // BaselineStart
		public MPPWork 	 BaselineWork
		{ // BaselineWork
			get 	{	return m_BaselineWork;	}
			set 	{	m_BaselineWork = value;	}
		} // BaselineWork
		/// <summary>
		/// Ten numbered baseline sets, Baseline1 to Baseline10, each repeat the same five members
		/// in the order Cost, Duration, Finish, Start, Work, giving 50 internal properties. Each
		/// has its own field, so writing Baseline1Cost leaves Baseline2Cost and BaselineCost
		/// unchanged.
		/// </summary>
		internal MPPCost 	 Baseline1Cost
		{ // Baseline1Cost
			get 	{	return m_Baseline1Cost;	}
			set 	{	m_Baseline1Cost = value;	}
		} // Baseline1Cost
		internal MPPDuration 	 Baseline1Duration
		{ // Baseline1Duration
			get 	{	return m_Baseline1Duration;	}
			set 	{	m_Baseline1Duration = value;	}
		} // Baseline1Duration
		internal MPPDate 	 Baseline1Finish
		{ // Baseline1Finish
			get 	{	return m_Baseline1Finish;	}
			set 	{	m_Baseline1Finish = value;	}
		} // Baseline1Finish
		internal MPPDate 	 Baseline1Start
		{ // Baseline1Start
			get 	{	return m_Baseline1Start;	}
			set 	{	m_Baseline1Start = value;	}
		} // Baseline1Start
		internal MPPWork 	 Baseline1Work
		{ // Baseline1Work
			get 	{	return m_Baseline1Work;	}
			set 	{	m_Baseline1Work = value;	}
		} // Baseline1Work
		internal MPPCost 	 Baseline2Cost
		{ // Baseline2Cost
			get 	{	return m_Baseline2Cost;	}
			set 	{	m_Baseline2Cost = value;	}
		} // Baseline2Cost
		internal MPPDuration 	 Baseline2Duration
		{ // Baseline2Duration
			get 	{	return m_Baseline2Duration;	}
			set 	{	m_Baseline2Duration = value;	}
		} // Baseline2Duration
		internal MPPDate 	 Baseline2Finish
		{ // Baseline2Finish
			get 	{	return m_Baseline2Finish;	}
			set 	{	m_Baseline2Finish = value;	}
		} // Baseline2Finish
		internal MPPDate 	 Baseline2Start
		{ // Baseline2Start
			get 	{	return m_Baseline2Start;	}
			set 	{	m_Baseline2Start = value;	}
		} // Baseline2Start
		internal MPPWork 	 Baseline2Work
		{ // Baseline2Work
			get 	{	return m_Baseline2Work;	}
			set 	{	m_Baseline2Work = value;	}
		} // Baseline2Work
		/// <summary>
		/// The numbered sets are exposed only as separately named properties, not by an index.
		/// Adding or removing a set means writing all five members and their fields by hand.
		/// </summary>
		internal MPPCost 	 Baseline3Cost
		{ // Baseline3Cost
			get 	{	return m_Baseline3Cost;	}
			set 	{	m_Baseline3Cost = value;	}
		} // Baseline3Cost
		internal MPPDuration 	 Baseline3Duration
		{ // Baseline3Duration
			get 	{	return m_Baseline3Duration;	}
			set 	{	m_Baseline3Duration = value;	}
		} // Baseline3Duration
		internal MPPDate 	 Baseline3Finish
		{ // Baseline3Finish
			get 	{	return m_Baseline3Finish;	}
			set 	{	m_Baseline3Finish = value;	}
		} // Baseline3Finish
		internal MPPDate 	 Baseline3Start
		{ // Baseline3Start
			get 	{	return m_Baseline3Start;	}
			set 	{	m_Baseline3Start = value;	}
		} // Baseline3Start
		internal MPPWork 	 Baseline3Work
		{ // Baseline3Work
			get 	{	return m_Baseline3Work;	}
			set 	{	m_Baseline3Work = value;	}
		} // Baseline3Work
		internal MPPCost 	 Baseline4Cost
		{ // Baseline4Cost
			get 	{	return m_Baseline4Cost;	}
			set 	{	m_Baseline4Cost = value;	}
		} // Baseline4Cost
		internal MPPDuration	 Baseline4Duration
		{ // Baseline4Duration
			get 	{	return m_Baseline4Duration;	}
			set 	{	m_Baseline4Duration = value;	}
		} // Baseline4Duration
		internal MPPDate 	 Baseline4Finish
		{ // Baseline4Finish
			get 	{	return m_Baseline4Finish;	}
			set 	{	m_Baseline4Finish = value;	}
		} // Baseline4Finish
		internal MPPDate 	 Baseline4Start
		{ // Baseline4Start
			get 	{	return m_Baseline4Start;	}
			set 	{	m_Baseline4Start = value;	}
		} // Baseline4Start
		internal MPPWork 	 Baseline4Work
		{ // Baseline4Work
			get 	{	return m_Baseline4Work;	}
			set 	{	m_Baseline4Work = value;	}
		} // Baseline4Work
		internal MPPCost 	 Baseline5Cost
		{ // Baseline5Cost
			get 	{	return m_Baseline5Cost;	}
			set 	{	m_Baseline5Cost = value;	}
		} // Baseline5Cost
		internal MPPDuration 	 Baseline5Duration
		{ // Baseline5Duration
			get 	{	return m_Baseline5Duration;	}
			set 	{	m_Baseline5Duration = value;	}
		} // Baseline5Duration
		internal MPPDate 	 Baseline5Finish
		{ // Baseline5Finish
			get 	{	return m_Baseline5Finish;	}
			set 	{	m_Baseline5Finish = value;	}
		} // Baseline5Finish
		internal MPPDate 	 Baseline5Start
		{ // Baseline5Start
			get 	{	return m_Baseline5Start;	}
			set 	{	m_Baseline5Start = value;	}
		} // Baseline5Start
		internal MPPWork 	 Baseline5Work
		{ // Baseline5Work
			get 	{	return m_Baseline5Work;	}
			set 	{	m_Baseline5Work = value;	}
		} // Baseline5Work
		/// <summary>
		/// A numbered set whose members were never written returns its fields' initial values; it
		/// does not fall back to the unnumbered baseline.
		/// </summary>
		internal MPPCost 	 Baseline6Cost
		{ // Baseline6Cost
			get 	{	return m_Baseline6Cost;	}
			set 	{	m_Baseline6Cost = value;	}
		} // Baseline6Cost
		internal MPPDuration 	 Baseline6Duration
		{ // Baseline6Duration
			get 	{	return m_Baseline6Duration;	}
			set 	{	m_Baseline6Duration = value;	}
		} // Baseline6Duration
		internal MPPDate 	 Baseline6Finish
		{ // Baseline6Finish
			get 	{	return m_Baseline6Finish;	}
			set 	{	m_Baseline6Finish = value;	}
		} // Baseline6Finish
		internal MPPDate 	 Baseline6Start
		{ // Baseline6Start
			get 	{	return m_Baseline6Start;	}
			set 	{	m_Baseline6Start = value;	}
		} // Baseline6Start
		internal MPPWork 	 Baseline6Work
		{ // Baseline6Work
			get 	{	return m_Baseline6Work;	}
			set 	{	m_Baseline6Work = value;	}
		} // Baseline6Work
		internal MPPCost 	 Baseline7Cost
		{ // Baseline7Cost
			get 	{	return m_Baseline7Cost;	}
			set 	{	m_Baseline7Cost = value;	}
		} // Baseline7Cost
		internal MPPDuration	 Baseline7Duration
		{ // Baseline7Duration
			get 	{	return m_Baseline7Duration;	}
			set 	{	m_Baseline7Duration = value;	}
		} // Baseline7Duration
		internal MPPDate 	 Baseline7Finish
		{ // Baseline7Finish
			get 	{	return m_Baseline7Finish;	}
			set 	{	m_Baseline7Finish = value;	}
		} // Baseline7Finish
		internal MPPDate 	 Baseline7Start
		{ // Baseline7Start
			get 	{	return m_Baseline7Start;	}
			set 	{	m_Baseline7Start = value;	}
		} // Baseline7Start
		internal MPPWork 	 Baseline7Work
		{ // Baseline7Work
			get 	{	return m_Baseline7Work;	}
			set 	{	m_Baseline7Work = value;	}
		} // Baseline7Work
		internal MPPCost 	 Baseline8Cost
		{ // Baseline8Cost
			get 	{	return m_Baseline8Cost;	}
			set 	{	m_Baseline8Cost = value;	}
		} // Baseline8Cost
		internal MPPDuration 	 Baseline8Duration
		{ // Baseline8Duration
			get 	{	return m_Baseline8Duration;	}
			set 	{	m_Baseline8Duration = value;	}
		} // Baseline8Duration
		internal MPPDate 	 Baseline8Finish
		{ // Baseline8Finish
			get 	{	return m_Baseline8Finish;	}
			set 	{	m_Baseline8Finish = value;	}
		} // Baseline8Finish
		internal MPPDate 	 Baseline8Start
		{ // Baseline8Start
			get 	{	return m_Baseline8Start;	}
			set 	{	m_Baseline8Start = value;	}
		} // Baseline8Start
		internal MPPWork 	 Baseline8Work
		{ // Baseline8Work
			get 	{	return m_Baseline8Work;	}
			set 	{	m_Baseline8Work = value;	}
		} // Baseline8Work
		internal MPPCost 	 Baseline9Cost
		{ // Baseline9Cost
			get 	{	return m_Baseline9Cost;	}
			set 	{	m_Baseline9Cost = value;	}
		} // Baseline9Cost
		internal MPPDuration 	 Baseline9Duration
		{ // Baseline9Duration
			get 	{	return m_Baseline9Duration;	}
			set 	{	m_Baseline9Duration = value;	}
		} // Baseline9Duration
		internal MPPDate 	 Baseline9Finish
		{ // Baseline9Finish
			get 	{	return m_Baseline9Finish;	}
			set 	{	m_Baseline9Finish = value;	}
		} // Baseline9Finish
		internal MPPDate 	 Baseline9Start
		{ // Baseline9Start
			get 	{	return m_Baseline9Start;	}
			set 	{	m_Baseline9Start = value;	}
		} // Baseline9Start
		internal MPPWork 	 Baseline9Work
		{ // Baseline9Work
			get 	{	return m_Baseline9Work;	}
			set 	{	m_Baseline9Work = value;	}
		} // Baseline9Work
		/// <summary>
		/// Baseline10 is the highest numbered set declared, so there is no Baseline11 member to
		/// read or write.
		/// </summary>
		internal MPPCost 	 Baseline10Cost
		{ // Baseline10Cost
			get 	{	return m_Baseline10Cost;	}
			set 	{	m_Baseline10Cost = value;	}
		} // Baseline10Cost
		internal MPPDuration 	 Baseline10Duration
		{ // Baseline10Duration
			get 	{	return m_Baseline10Duration;	}
			set 	{	m_Baseline10Duration = value;	}
		} // Baseline10Duration
		internal MPPDate 	 Baseline10Finish
		{ // Baseline10Finish
			get 	{	return m_Baseline10Finish;	}
			set 	{	m_Baseline10Finish = value;	}
		} // Baseline10Finish
		internal MPPDate 	 Baseline10Start
		{ // Baseline10Start
			get 	{	return m_Baseline10Start;	}
			set 	{	m_Baseline10Start = value;	}
		} // Baseline10Start
		internal MPPWork 	 Baseline10Work
		{ // Baseline10Work
			get 	{	return m_Baseline10Work;	}
			set 	{	m_Baseline10Work = value;	}
		} // Baseline10Work
		/// <summary>
		/// BCWP and BCWS are public stored costs alongside ACWP, and whatever is assigned is
		/// returned unchanged by the next read.
		/// </summary>
		public MPPCost 	 BCWP
		{ // BCWP
			get 	{	return m_BCWP;	}
			set 	{	m_BCWP = value;	}
		} // BCWP
		public MPPCost 	 BCWS
		{ // BCWS
			get 	{	return m_BCWS;	}
			set 	{	m_BCWS = value;	}
		} // BCWS
		/// <summary>
		/// Typed as MPPBookingType, so only values of that type can be assigned. The setter does
		/// not compare the value with Confirmed or any other field.
		/// </summary>
		internal MPPBookingType	 BookingType
		{ // BookingType
			get 	{	return m_BookingType;	}
			set 	{	m_BookingType = value;	}
		} // BookingType
		internal MPPBool 	 Confirmed
		{ // Confirmed
			get 	{	return m_Confirmed;	}
			set 	{	m_Confirmed = value;	}
		} // Confirmed
		/// <summary>
		/// ConstraintDate and ConstraintType are set separately and neither setter checks the
		/// other. A type can be stored with no matching date, and the reverse.
		/// </summary>
		public MPPDate 	 ConstraintDate
		{ // ConstraintDate
			get 	{	return m_ConstraintDate;	}
			set 	{	m_ConstraintDate = value;	}
		} // ConstraintDate
		public MPPConstraintType 	 ConstraintType
		{ // ConstraintType
			get 	{	return m_ConstraintType;	}
			set 	{	m_ConstraintType = value;	}
		} // ConstraintType
		/// <summary>
		/// Contact is the only plain string member, so a null or empty string is stored and handed
		/// back exactly as given.
		/// </summary>
		internal string 	 Contact
		{ // Contact
			get 	{	return m_Contact;	}
			set 	{	m_Contact = value;	}
		} // Contact
		/// <summary>
		/// Cost is stored, not summed from ActualCost. CostVariance is not refreshed when Cost or
		/// BaselineCost changes, so both hold only what was last assigned.
		/// </summary>
		public MPPCost 	 Cost
		{ // Cost
			get 	{	return m_Cost;	}
			set 	{	m_Cost = value;	}
		} // Cost
		public MPPCost 	 CostVariance
		{ // CostVariance
			get 	{	return m_CostVariance;	}
			set 	{	m_CostVariance = value;	}
		} // CostVariance
		/// <summary>
		/// Cost1 to Cost10 are ten internal numbered MPPCost members, distinct from Cost and from
		/// EnterpriseCost1 to EnterpriseCost10. Each is written and read on its own.
		/// </summary>
		internal MPPCost	 Cost1
		{ // Cost1
			get 	{	return m_Cost1;	}
			set 	{	m_Cost1 = value;	}
		} // Cost1
		internal MPPCost 	 Cost2
		{ // Cost2
			get 	{	return m_Cost2;	}
			set 	{	m_Cost2 = value;	}
		} // Cost2
		internal MPPCost 	 Cost3
		{ // Cost3
			get 	{	return m_Cost3;	}
			set 	{	m_Cost3 = value;	}
		} // Cost3
		internal MPPCost 	 Cost4
		{ // Cost4
			get 	{	return m_Cost4;	}
			set 	{	m_Cost4 = value;	}
		} // Cost4
		internal MPPCost 	 Cost5
		{ // Cost5
			get 	{	return m_Cost5;	}
			set 	{	m_Cost5 = value;	}
		} // Cost5
		internal MPPCost 	 Cost6
		{ // Cost6
			get 	{	return m_Cost6;	}
			set 	{	m_Cost6 = value;	}
		} // Cost6
		internal MPPCost 	 Cost7
		{ // Cost7
			get 	{	return m_Cost7;	}
			set 	{	m_Cost7 = value;	}
		} // Cost7
		internal MPPCost 	 Cost8
		{ // Cost8
			get 	{	return m_Cost8;	}
			set 	{	m_Cost8 = value;	}
		} // Cost8
		internal MPPCost 	 Cost9
		{ // Cost9
			get 	{	return m_Cost9;	}
			set 	{	m_Cost9 = value;	}
		} // Cost9
		internal MPPCost 	 Cost10
		{ // Cost10
			get 	{	return m_Cost10;	}
			set 	{	m_Cost10 = value;	}
		} // Cost10
		/// <summary>
		/// CPI is held as MPPNumber and is not calculated from BCWP and ACWP. A reader gets the
		/// last stored number even if those costs have changed since.
		/// </summary>
		internal MPPNumber 	 CPI
		{ // CPI
			get 	{	return m_CPI;	}
			set 	{	m_CPI = value;	}
		} // CPI
		/// <summary>
		/// Created is an internal MPPDate like the other dates. The setter keeps the value passed
		/// in and does not stamp the current time.
		/// </summary>
		internal MPPDate 	 Created
		{ // Created
			get 	{	return m_Created;	}
			set 	{	m_Created = value;	}
		} // Created
		/// <summary>
		/// Critical is a stored flag. Nothing here compares EarlyFinish with Deadline or any other
		/// date to set it.
		/// </summary>
		public MPPBool 	 Critical
		{ // Critical
			get 	{	return m_Critical;	}
			set 	{	m_Critical = value;	}
		} // Critical
		/// <summary>
		/// CV has a separate field from CostVariance, so the two can be assigned different MPPCost
		/// values and each returns its own.
		/// </summary>
		public MPPCost 	 CV
		{ // CV
			get 	{	return m_CV;	}
			set 	{	m_CV = value;	}
		} // CV
		/// <summary>
		/// CVPercent is not derived from CV and BCWP; it keeps its own MPPPercent value.
		/// </summary>
		internal MPPPercent 	 CVPercent
		{ // CVPercent
			get 	{	return m_CVPercent;	}
			set 	{	m_CVPercent = value;	}
		} // CVPercent
		/// <summary>
		/// Date1 to Date10 are ten internal numbered MPPDate members, separate from the
		/// EnterpriseDate series. Each reads and writes its own field only.
		/// </summary>
		internal MPPDate 	 Date1
		{ // Date1
			get 	{	return m_Date1;	}
			set 	{	m_Date1 = value;	}
		} // Date1
		internal MPPDate 	 Date2
		{ // Date2
			get 	{	return m_Date2;	}
			set 	{	m_Date2 = value;	}
		} // Date2
		internal MPPDate 	 Date3
		{ // Date3
			get 	{	return m_Date3;	}
			set 	{	m_Date3 = value;	}
		} // Date3
		internal MPPDate 	 Date4
		{ // Date4
			get 	{	return m_Date4;	}
			set 	{	m_Date4 = value;	}
		} // Date4
		internal MPPDate 	 Date5
		{ // Date5
			get 	{	return m_Date5;	}
			set 	{	m_Date5 = value;	}
		} // Date5
		internal MPPDate 	 Date6
		{ // Date6
			get 	{	return m_Date6;	}
			set 	{	m_Date6 = value;	}
		} // Date6
		internal MPPDate 	 Date7
		{ // Date7
			get 	{	return m_Date7;	}
			set 	{	m_Date7 = value;	}
		} // Date7
		internal MPPDate 	 Date8
		{ // Date8
			get 	{	return m_Date8;	}
			set 	{	m_Date8 = value;	}
		} // Date8
		internal MPPDate 	 Date9
		{ // Date9
			get 	{	return m_Date9;	}
			set 	{	m_Date9 = value;	}
		} // Date9
		internal MPPDate 	 Date10
		{ // Date10
			get 	{	return m_Date10;	}
			set 	{	m_Date10 = value;	}
		} // Date10
		/// <summary>
		/// Deadline is not compared with EarlyFinish or BaselineFinish, so a deadline earlier than
		/// either finish is stored as given.
		/// </summary>
		public MPPDate 	 Deadline
		{ // Deadline
			get 	{	return m_Deadline;	}
			set 	{	m_Deadline = value;	}
		} // Deadline
		/// <summary>
		/// Duration is not tied to EarlyStart, EarlyFinish or ActualDuration. Changing it leaves
		/// every date member as it was.
		/// </summary>
		public MPPDuration 	 Duration
		{ // Duration
			get 	{	return m_Duration;	}
			set 	{	m_Duration = value;	}
		} // Duration
		/// <summary>
		/// DurationVariance holds its own value and is not refreshed from Duration and
		/// BaselineDuration. After Duration changes, the variance read back is still the earlier
		/// one.
		/// </summary>
		public MPPDuration 	 DurationVariance
		{ // DurationVariance
			get 	{	return m_DurationVariance;	}
			set 	{	m_DurationVariance = value;	}
		} // DurationVariance
		/// <summary>
		/// Duration1 to Duration10 form a ten-member internal MPPDuration series, independent of
		/// Duration, BaselineDuration and EnterpriseDuration1 to EnterpriseDuration10.
		/// </summary>
		internal MPPDuration 	 Duration1
		{ // Duration1
			get 	{	return m_Duration1;	}
			set 	{	m_Duration1 = value;	}
		} // Duration1
		internal MPPDuration 	 Duration2
		{ // Duration2
			get 	{	return m_Duration2;	}
			set 	{	m_Duration2 = value;	}
		} // Duration2
		internal MPPDuration 	 Duration3
		{ // Duration3
			get 	{	return m_Duration3;	}
			set 	{	m_Duration3 = value;	}
		} // Duration3
		internal MPPDuration 	 Duration4
		{ // Duration4
			get 	{	return m_Duration4;	}
			set 	{	m_Duration4 = value;	}
		} // Duration4
		internal MPPDuration 	 Duration5
		{ // Duration5
			get 	{	return m_Duration5;	}
			set 	{	m_Duration5 = value;	}
		} // Duration5
		internal MPPDuration 	 Duration6
		{ // Duration6
			get 	{	return m_Duration6;	}
			set 	{	m_Duration6 = value;	}
		} // Duration6
		internal MPPDuration 	 Duration7
		{ // Duration7
			get 	{	return m_Duration7;	}
			set 	{	m_Duration7 = value;	}
		} // Duration7
		internal MPPDuration 	 Duration8
		{ // Duration8
			get 	{	return m_Duration8;	}
			set 	{	m_Duration8 = value;	}
		} // Duration8
		internal MPPDuration 	 Duration9
		{ // Duration9
			get 	{	return m_Duration9;	}
			set 	{	m_Duration9 = value;	}
		} // Duration9
		internal MPPDuration 	 Duration10
		{ // Duration10
			get 	{	return m_Duration10;	}
			set 	{	m_Duration10 = value;	}
		} // Duration10
		/// <summary>
		/// EAC is a stored public MPPCost and is not worked out from ActualCost, CPI or
		/// BaselineCost.
		/// </summary>
		public MPPCost 	 EAC
		{ // EAC
			get 	{	return m_EAC;	}
			set 	{	m_EAC = value;	}
		} // EAC
		/// <summary>
		/// EarlyFinish and EarlyStart are public dates in separate fields. Setting EarlyStart does
		/// not shift EarlyFinish by Duration.
		/// </summary>
		public MPPDate 	 EarlyFinish
		{ // EarlyFinish
			get 	{	return m_EarlyFinish;	}
			set 	{	m_EarlyFinish = value;	}
		} // EarlyFinish
		public MPPDate 	 EarlyStart
		{ // EarlyStart
			get 	{	return m_EarlyStart;	}
			set 	{	m_EarlyStart = value;	}
		} // EarlyStart
		/// <summary>
		/// EarnedValueMethod has its own MPPEarnedValueMethod type. Choosing a value here does not
		/// alter PercentComplete, PercentWorkComplete or any cost member.
		/// </summary>
		internal MPPEarnedValueMethod	 EarnedValueMethod
		{ // EarnedValueMethod
			get 	{	return m_EarnedValueMethod;	}
			set 	{	m_EarnedValueMethod = value;	}
		} // EarnedValueMethod
		/// <summary>
		/// EffortDriven is an internal MPPBool, and setting it does not change Duration, ActualWork
		/// or AssignmentUnits.
		/// </summary>
		internal MPPBool 	 EffortDriven
		{ // EffortDriven
			get 	{	return m_EffortDriven;	}
			set 	{	m_EffortDriven = value;	}
		} // EffortDriven
		/// <summary>
		/// The enterprise members are internal numbered series with their own counts: ten costs
		/// here, then thirty dates, ten durations, twenty flags and fifteen numbers, each backed by
		/// its own field.
		/// </summary>
		internal MPPCost 	 EnterpriseCost1
		{ // EnterpriseCost1
			get 	{	return m_EnterpriseCost1;	}
			set 	{	m_EnterpriseCost1 = value;	}
		} // EnterpriseCost1
		internal MPPCost 	 EnterpriseCost2
		{ // EnterpriseCost2
			get 	{	return m_EnterpriseCost2;	}
			set 	{	m_EnterpriseCost2 = value;	}
		} // EnterpriseCost2
		internal MPPCost 	 EnterpriseCost3
		{ // EnterpriseCost3
			get 	{	return m_EnterpriseCost3;	}
			set 	{	m_EnterpriseCost3 = value;	}
		} // EnterpriseCost3
		internal MPPCost 	 EnterpriseCost4
		{ // EnterpriseCost4
			get 	{	return m_EnterpriseCost4;	}
			set 	{	m_EnterpriseCost4 = value;	}
		} // EnterpriseCost4
		internal MPPCost 	 EnterpriseCost5
		{ // EnterpriseCost5
			get 	{	return m_EnterpriseCost5;	}
			set 	{	m_EnterpriseCost5 = value;	}
		} // EnterpriseCost5
		internal MPPCost 	 EnterpriseCost6
		{ // EnterpriseCost6
			get 	{	return m_EnterpriseCost6;	}
			set 	{	m_EnterpriseCost6 = value;	}
		} // EnterpriseCost6
		internal MPPCost 	 EnterpriseCost7
		{ // EnterpriseCost7
			get 	{	return m_EnterpriseCost7;	}
			set 	{	m_EnterpriseCost7 = value;	}
		} // EnterpriseCost7
		internal MPPCost 	 EnterpriseCost8
		{ // EnterpriseCost8
			get 	{	return m_EnterpriseCost8;	}
			set 	{	m_EnterpriseCost8 = value;	}
		} // EnterpriseCost8
		internal MPPCost 	 EnterpriseCost9
		{ // EnterpriseCost9
			get 	{	return m_EnterpriseCost9;	}
			set 	{	m_EnterpriseCost9 = value;	}
		} // EnterpriseCost9
		internal MPPCost 	 EnterpriseCost10
		{ // EnterpriseCost10
			get 	{	return m_EnterpriseCost10;	}
			set 	{	m_EnterpriseCost10 = value;	}
		} // EnterpriseCost10
		/// <summary>
		/// EnterpriseDate1 to EnterpriseDate30 is the longest numbered series. Reading one of them
		/// never falls back to Date1 to Date10.
		/// </summary>
		internal MPPDate 	 EnterpriseDate1
		{ // EnterpriseDate1
			get 	{	return m_EnterpriseDate1;	}
			set 	{	m_EnterpriseDate1 = value;	}
		} // EnterpriseDate1
		internal MPPDate 	 EnterpriseDate2
		{ // EnterpriseDate2
			get 	{	return m_EnterpriseDate2;	}
			set 	{	m_EnterpriseDate2 = value;	}
		} // EnterpriseDate2
		internal MPPDate 	 EnterpriseDate3
		{ // EnterpriseDate3
			get 	{	return m_EnterpriseDate3;	}
			set 	{	m_EnterpriseDate3 = value;	}
		} // EnterpriseDate3
		internal MPPDate 	 EnterpriseDate4
		{ // EnterpriseDate4
			get 	{	return m_EnterpriseDate4;	}
			set 	{	m_EnterpriseDate4 = value;	}
		} // EnterpriseDate4
		internal MPPDate 	 EnterpriseDate5
		{ // EnterpriseDate5
			get 	{	return m_EnterpriseDate5;	}
			set 	{	m_EnterpriseDate5 = value;	}
		} // EnterpriseDate5
		internal MPPDate 	 EnterpriseDate6
		{ // EnterpriseDate6
			get 	{	return m_EnterpriseDate6;	}
			set 	{	m_EnterpriseDate6 = value;	}
		} // EnterpriseDate6
		internal MPPDate 	 EnterpriseDate7
		{ // EnterpriseDate7
			get 	{	return m_EnterpriseDate7;	}
			set 	{	m_EnterpriseDate7 = value;	}
		} // EnterpriseDate7
		internal MPPDate 	 EnterpriseDate8
		{ // EnterpriseDate8
			get 	{	return m_EnterpriseDate8;	}
			set 	{	m_EnterpriseDate8 = value;	}
		} // EnterpriseDate8
		internal MPPDate 	 EnterpriseDate9
		{ // EnterpriseDate9
			get 	{	return m_EnterpriseDate9;	}
			set 	{	m_EnterpriseDate9 = value;	}
		} // EnterpriseDate9
		internal MPPDate 	 EnterpriseDate10
		{ // EnterpriseDate10
			get 	{	return m_EnterpriseDate10;	}
			set 	{	m_EnterpriseDate10 = value;	}
		} // EnterpriseDate10
		/// <summary>
		/// From EnterpriseDate11 on, no plain Date member has the same number, so these twenty
		/// dates exist only in the enterprise series.
		/// </summary>
		internal MPPDate 	 EnterpriseDate11
		{ // EnterpriseDate11
			get 	{	return m_EnterpriseDate11;	}
			set 	{	m_EnterpriseDate11 = value;	}
		} // EnterpriseDate11
		internal MPPDate 	 EnterpriseDate12
		{ // EnterpriseDate12
			get 	{	return m_EnterpriseDate12;	}
			set 	{	m_EnterpriseDate12 = value;	}
		} // EnterpriseDate12
		internal MPPDate 	 EnterpriseDate13
		{ // EnterpriseDate13
			get 	{	return m_EnterpriseDate13;	}
			set 	{	m_EnterpriseDate13 = value;	}
		} // EnterpriseDate13
		internal MPPDate 	 EnterpriseDate14
		{ // EnterpriseDate14
			get 	{	return m_EnterpriseDate14;	}
			set 	{	m_EnterpriseDate14 = value;	}
		} // EnterpriseDate14
		internal MPPDate 	 EnterpriseDate15
		{ // EnterpriseDate15
			get 	{	return m_EnterpriseDate15;	}
			set 	{	m_EnterpriseDate15 = value;	}
		} // EnterpriseDate15
		internal MPPDate 	 EnterpriseDate16
		{ // EnterpriseDate16
			get 	{	return m_EnterpriseDate16;	}
			set 	{	m_EnterpriseDate16 = value;	}
		} // EnterpriseDate16
		internal MPPDate 	 EnterpriseDate17
		{ // EnterpriseDate17
			get 	{	return m_EnterpriseDate17;	}
			set 	{	m_EnterpriseDate17 = value;	}
		} // EnterpriseDate17
		internal MPPDate 	 EnterpriseDate18
		{ // EnterpriseDate18
			get 	{	return m_EnterpriseDate18;	}
			set 	{	m_EnterpriseDate18 = value;	}
		} // EnterpriseDate18
		internal MPPDate 	 EnterpriseDate19
		{ // EnterpriseDate19
			get 	{	return m_EnterpriseDate19;	}
			set 	{	m_EnterpriseDate19 = value;	}
		} // EnterpriseDate19
		internal MPPDate 	 EnterpriseDate20
		{ // EnterpriseDate20
			get 	{	return m_EnterpriseDate20;	}
			set 	{	m_EnterpriseDate20 = value;	}
		} // EnterpriseDate20
		internal MPPDate 	 EnterpriseDate21
		{ // EnterpriseDate21
			get 	{	return m_EnterpriseDate21;	}
			set 	{	m_EnterpriseDate21 = value;	}
		} // EnterpriseDate21
		internal MPPDate 	 EnterpriseDate22
		{ // EnterpriseDate22
			get 	{	return m_EnterpriseDate22;	}
			set 	{	m_EnterpriseDate22 = value;	}
		} // EnterpriseDate22
		internal MPPDate 	 EnterpriseDate23
		{ // EnterpriseDate23
			get 	{	return m_EnterpriseDate23;	}
			set 	{	m_EnterpriseDate23 = value;	}
		} // EnterpriseDate23
		internal MPPDate 	 EnterpriseDate24
		{ // EnterpriseDate24
			get 	{	return m_EnterpriseDate24;	}
			set 	{	m_EnterpriseDate24 = value;	}
		} // EnterpriseDate24
		internal MPPDate 	 EnterpriseDate25
		{ // EnterpriseDate25
			get 	{	return m_EnterpriseDate25;	}
			set 	{	m_EnterpriseDate25 = value;	}
		} // EnterpriseDate25
		/// <summary>
		/// The getters and setters take no lock. When several threads write the same task, the
		/// order of those writes is set only by the callers.
		/// </summary>
		internal MPPDate 	 EnterpriseDate26
		{ // EnterpriseDate26
			get 	{	return m_EnterpriseDate26;	}
			set 	{	m_EnterpriseDate26 = value;	}
		} // EnterpriseDate26
		internal MPPDate 	 EnterpriseDate27
		{ // EnterpriseDate27
			get 	{	return m_EnterpriseDate27;	}
			set 	{	m_EnterpriseDate27 = value;	}
		} // EnterpriseDate27
		internal MPPDate 	 EnterpriseDate28
		{ // EnterpriseDate28
			get 	{	return m_EnterpriseDate28;	}
			set 	{	m_EnterpriseDate28 = value;	}
		} // EnterpriseDate28
		internal MPPDate 	 EnterpriseDate29
		{ // EnterpriseDate29
			get 	{	return m_EnterpriseDate29;	}
			set 	{	m_EnterpriseDate29 = value;	}
		} // EnterpriseDate29
		internal MPPDate 	 EnterpriseDate30
		{ // EnterpriseDate30
			get 	{	return m_EnterpriseDate30;	}
			set 	{	m_EnterpriseDate30 = value;	}
		} // EnterpriseDate30
		/// <summary>
		/// EnterpriseDuration1 to EnterpriseDuration10 match Duration1 to Duration10 in type and
		/// count but use separate fields, so the two series never share a value.
		/// </summary>
		internal MPPDuration 	 EnterpriseDuration1
		{ // EnterpriseDuration1
			get 	{	return m_EnterpriseDuration1;	}
			set 	{	m_EnterpriseDuration1 = value;	}
		} // EnterpriseDuration1
		internal MPPDuration 	 EnterpriseDuration2
		{ // EnterpriseDuration2
			get 	{	return m_EnterpriseDuration2;	}
			set 	{	m_EnterpriseDuration2 = value;	}
		} // EnterpriseDuration2
		internal MPPDuration 	 EnterpriseDuration3
		{ // EnterpriseDuration3
			get 	{	return m_EnterpriseDuration3;	}
			set 	{	m_EnterpriseDuration3 = value;	}
		} // EnterpriseDuration3
		internal MPPDuration 	 EnterpriseDuration4
		{ // EnterpriseDuration4
			get 	{	return m_EnterpriseDuration4;	}
			set 	{	m_EnterpriseDuration4 = value;	}
		} // EnterpriseDuration4
		internal MPPDuration 	 EnterpriseDuration5
		{ // EnterpriseDuration5
			get 	{	return m_EnterpriseDuration5;	}
			set 	{	m_EnterpriseDuration5 = value;	}
		} // EnterpriseDuration5
		internal MPPDuration 	 EnterpriseDuration6
		{ // EnterpriseDuration6
			get 	{	return m_EnterpriseDuration6;	}
			set 	{	m_EnterpriseDuration6 = value;	}
		} // EnterpriseDuration6
		internal MPPDuration 	 EnterpriseDuration7
		{ // EnterpriseDuration7
			get 	{	return m_EnterpriseDuration7;	}
			set 	{	m_EnterpriseDuration7 = value;	}
		} // EnterpriseDuration7
		internal MPPDuration 	 EnterpriseDuration8
		{ // EnterpriseDuration8
			get 	{	return m_EnterpriseDuration8;	}
			set 	{	m_EnterpriseDuration8 = value;	}
		} // EnterpriseDuration8
		internal MPPDuration 	 EnterpriseDuration9
		{ // EnterpriseDuration9
			get 	{	return m_EnterpriseDuration9;	}
			set 	{	m_EnterpriseDuration9 = value;	}
		} // EnterpriseDuration9
		internal MPPDuration 	 EnterpriseDuration10
		{ // EnterpriseDuration10
			get 	{	return m_EnterpriseDuration10;	}
			set 	{	m_EnterpriseDuration10 = value;	}
		} // EnterpriseDuration10
		/// <summary>
		/// EnterpriseFlag1 to EnterpriseFlag20 are twenty internal MPPBool members. None is tied to
		/// Active, Critical, Confirmed or EffortDriven.
		/// </summary>
		internal MPPBool	 EnterpriseFlag1
		{ // EnterpriseFlag1
			get 	{	return m_EnterpriseFlag1;	}
			set 	{	m_EnterpriseFlag1 = value;	}
		} // EnterpriseFlag1
		internal MPPBool 	 EnterpriseFlag2
		{ // EnterpriseFlag2
			get 	{	return m_EnterpriseFlag2;	}
			set 	{	m_EnterpriseFlag2 = value;	}
		} // EnterpriseFlag2
		internal MPPBool 	 EnterpriseFlag3
		{ // EnterpriseFlag3
			get 	{	return m_EnterpriseFlag3;	}
			set 	{	m_EnterpriseFlag3 = value;	}
		} // EnterpriseFlag3
		internal MPPBool 	 EnterpriseFlag4
		{ // EnterpriseFlag4
			get 	{	return m_EnterpriseFlag4;	}
			set 	{	m_EnterpriseFlag4 = value;	}
		} // EnterpriseFlag4
		internal MPPBool 	 EnterpriseFlag5
		{ // EnterpriseFlag5
			get 	{	return m_EnterpriseFlag5;	}
			set 	{	m_EnterpriseFlag5 = value;	}
		} // EnterpriseFlag5
		internal MPPBool 	 EnterpriseFlag6
		{ // EnterpriseFlag6
			get 	{	return m_EnterpriseFlag6;	}
			set 	{	m_EnterpriseFlag6 = value;	}
		} // EnterpriseFlag6
		internal MPPBool 	 EnterpriseFlag7
		{ // EnterpriseFlag7
			get 	{	return m_EnterpriseFlag7;	}
			set 	{	m_EnterpriseFlag7 = value;	}
		} // EnterpriseFlag7
		internal MPPBool 	 EnterpriseFlag8
		{ // EnterpriseFlag8
			get 	{	return m_EnterpriseFlag8;	}
			set 	{	m_EnterpriseFlag8 = value;	}
		} // EnterpriseFlag8
		internal MPPBool 	 EnterpriseFlag9
		{ // EnterpriseFlag9
			get 	{	return m_EnterpriseFlag9;	}
			set 	{	m_EnterpriseFlag9 = value;	}
		} // EnterpriseFlag9
		internal MPPBool 	 EnterpriseFlag10
		{ // EnterpriseFlag10
			get 	{	return m_EnterpriseFlag10;	}
			set 	{	m_EnterpriseFlag10 = value;	}
		} // EnterpriseFlag10
		/// <summary>
		/// Flags 11 to 20 extend the series past the ten that the enterprise cost and duration
		/// series stop at, with the same plain get and set.
		/// </summary>
		internal MPPBool	 EnterpriseFlag11
		{ // EnterpriseFlag11
			get 	{	return m_EnterpriseFlag11;	}
			set 	{	m_EnterpriseFlag11 = value;	}
		} // EnterpriseFlag11
		internal MPPBool 	 EnterpriseFlag12
		{ // EnterpriseFlag12
			get 	{	return m_EnterpriseFlag12;	}
			set 	{	m_EnterpriseFlag12 = value;	}
		} // EnterpriseFlag12
		internal MPPBool 	 EnterpriseFlag13
		{ // EnterpriseFlag13
			get 	{	return m_EnterpriseFlag13;	}
			set 	{	m_EnterpriseFlag13 = value;	}
		} // EnterpriseFlag13
		internal MPPBool 	 EnterpriseFlag14
		{ // EnterpriseFlag14
			get 	{	return m_EnterpriseFlag14;	}
			set 	{	m_EnterpriseFlag14 = value;	}
		} // EnterpriseFlag14
		internal MPPBool 	 EnterpriseFlag15
		{ // EnterpriseFlag15
			get 	{	return m_EnterpriseFlag15;	}
			set 	{	m_EnterpriseFlag15 = value;	}
		} // EnterpriseFlag15
		internal MPPBool 	 EnterpriseFlag16
		{ // EnterpriseFlag16
			get 	{	return m_EnterpriseFlag16;	}
			set 	{	m_EnterpriseFlag16 = value;	}
		} // EnterpriseFlag16
		internal MPPBool 	 EnterpriseFlag17
		{ // EnterpriseFlag17
			get 	{	return m_EnterpriseFlag17;	}
			set 	{	m_EnterpriseFlag17 = value;	}
		} // EnterpriseFlag17
		internal MPPBool 	 EnterpriseFlag18
		{ // EnterpriseFlag18
			get 	{	return m_EnterpriseFlag18;	}
			set 	{	m_EnterpriseFlag18 = value;	}
		} // EnterpriseFlag18
		internal MPPBool 	 EnterpriseFlag19
		{ // EnterpriseFlag19
			get 	{	return m_EnterpriseFlag19;	}
			set 	{	m_EnterpriseFlag19 = value;	}
		} // EnterpriseFlag19
		internal MPPBool 	 EnterpriseFlag20
		{ // EnterpriseFlag20
			get 	{	return m_EnterpriseFlag20;	}
			set 	{	m_EnterpriseFlag20 = value;	}
		} // EnterpriseFlag20
		/// <summary>
		/// EnterpriseNumber1 to EnterpriseNumber15 are MPPNumber members, the same type as CPI.
		/// Each keeps its own field, and none feeds a calculation here.
		/// </summary>
		internal MPPNumber 	 EnterpriseNumber1
		{ // EnterpriseNumber1
			get 	{	return m_EnterpriseNumber1;	}
			set 	{	m_EnterpriseNumber1 = value;	}
		} // EnterpriseNumber1
		internal MPPNumber 	 EnterpriseNumber2
		{ // EnterpriseNumber2
			get 	{	return m_EnterpriseNumber2;	}
			set 	{	m_EnterpriseNumber2 = value;	}
		} // EnterpriseNumber2
		internal MPPNumber 	 EnterpriseNumber3
		{ // EnterpriseNumber3
			get 	{	return m_EnterpriseNumber3;	}
			set 	{	m_EnterpriseNumber3 = value;	}
		} // EnterpriseNumber3
		internal MPPNumber 	 EnterpriseNumber4
		{ // EnterpriseNumber4
			get 	{	return m_EnterpriseNumber4;	}
			set 	{	m_EnterpriseNumber4 = value;	}
		} // EnterpriseNumber4
		internal MPPNumber 	 EnterpriseNumber5
		{ // EnterpriseNumber5
			get 	{	return m_EnterpriseNumber5;	}
			set 	{	m_EnterpriseNumber5 = value;	}
		} // EnterpriseNumber5
		/// <summary>
		/// Numbers 6 to 15 follow the same pattern. Writing EnterpriseNumber6 leaves
		/// EnterpriseNumber1 to EnterpriseNumber5 and CPI unchanged.
		/// </summary>
		internal MPPNumber 	 EnterpriseNumber6
		{ // EnterpriseNumber6
			get 	{	return m_EnterpriseNumber6;	}
			set 	{	m_EnterpriseNumber6 = value;	}
		} // EnterpriseNumber6
		internal MPPNumber 	 EnterpriseNumber7
		{ // EnterpriseNumber7
			get 	{	return m_EnterpriseNumber7;	}
			set 	{	m_EnterpriseNumber7 = value;	}
		} // EnterpriseNumber7
		internal MPPNumber 	 EnterpriseNumber8
		{ // EnterpriseNumber8
			get 	{	return m_EnterpriseNumber8;	}
			set 	{	m_EnterpriseNumber8 = value;	}
		} // EnterpriseNumber8
		internal MPPNumber 	 EnterpriseNumber9
		{ // EnterpriseNumber9
			get 	{	return m_EnterpriseNumber9;	}
			set 	{	m_EnterpriseNumber9 = value;	}
		} // EnterpriseNumber9
		internal MPPNumber 	 EnterpriseNumber10
		{ // EnterpriseNumber10
			get 	{	return m_EnterpriseNumber10;	}
			set 	{	m_EnterpriseNumber10 = value;	}
		} // EnterpriseNumber10
		internal MPPNumber 	 EnterpriseNumber11
		{ // EnterpriseNumber11
			get 	{	return m_EnterpriseNumber11;	}
			set 	{	m_EnterpriseNumber11 = value;	}
		} // EnterpriseNumber11
		internal MPPNumber 	 EnterpriseNumber12
		{ // EnterpriseNumber12
			get 	{	return m_EnterpriseNumber12;	}
			set 	{	m_EnterpriseNumber12 = value;	}
		} // EnterpriseNumber12
		internal MPPNumber 	 EnterpriseNumber13
		{ // EnterpriseNumber13
			get 	{	return m_EnterpriseNumber13;	}
			set 	{	m_EnterpriseNumber13 = value;	}
		} // EnterpriseNumber13
		internal MPPNumber 	 EnterpriseNumber14
		{ // EnterpriseNumber14
			get 	{	return m_EnterpriseNumber14;	}
			set 	{	m_EnterpriseNumber14 = value;	}
		} // EnterpriseNumber14
		/// <summary>
		/// EnterpriseNumber15 ends the numbered series at fifteen members, and no
		/// EnterpriseNumber16 is declared.
		/// </summary>
		internal MPPNumber 	 EnterpriseNumber15
		{ // EnterpriseNumber15
			get 	{	return m_EnterpriseNumber15;	}
			set 	{	m_EnterpriseNumber15 = value;	}
		} // EnterpriseNumber15
	}
}
