/*
 * Holds one project resource as a large set of typed field values, plus the assignments, rollups,
 * time-phased data and per-view styles that link it to tasks and views. Values go in through the
 * properties. GetResourceFieldText reads them back as display text by field id. The two Reset
 * methods recompute totals from the assignment list. CalculateRollups must run before RollupLevel
 * is set or DrawBar draws a team planner row, because both read RollupAssignmentsGroup and
 * RollupAssignments. IsAvailable combines the resource calendar, the availability window and Peak
 * into working minutes for one day.
 */
namespace Velvario.ZENBETRO.Mpp
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The class is marked Serializable, so every field below, including the assignment list, the
    /// style table and the calendar reference, is part of the serialized object graph. A new field
    /// whose type is not serializable makes serializing a Resource throw unless that field is
    /// marked NonSerialized. Clone from ICloneable is a partial copy; see its comment.
    /// </summary>
    [Serializable]
    public class Resource : ICloneable
    {
        /// <summary>
        /// Public list of ResourceAssignment objects for this resource, and the same list that
        /// ResourceAssignments returns. addResourceAssignment skips entries already present, but
        /// code that adds here directly gets no such check. Both Reset methods sum over every
        /// entry, so a duplicate entry would be counted twice in work, cost and actuals.
        /// </summary>
        public ArrayList m_assignments = new ArrayList();

        /// <summary>
        /// Backing fields for the properties below, one per resource field. MPP-typed values start
        /// null and stay null until a loader or the Unassigned constructor sets them. Reading a
        /// null one inside GetResourceFieldText throws within its try block, so that field shows as
        /// empty text rather than failing the call.
        /// </summary>
        private MPPAccrueAt m_AccrueAt;
        private MPPCost m_ActualCost;
        /// <summary>
        /// ActualStart and ActualFinish are internal dates that GetResourceFieldText shows with the
        /// date pattern. The Unassigned placeholder sets both to DateTime.MinValue.
        /// </summary>
        private MPPDate m_ActualFinish;
        private MPPCost m_ActualOvertimeCost;
        /// <summary>
        /// Overtime work and cost values. GetResourceFieldText hides ActualOvertimeWork,
        /// RemainingOvertimeWork, OvertimeCost, ActualOvertimeCost and RemainingOvertimeCost for
        /// material resources. The two Protected work values are shown for every type.
        /// </summary>
        private MPPWork m_ActualOvertimeWork;
        private MPPWork m_ActualOvertimeWorkProtected;
        private MPPDate m_ActualStart;
        /// <summary>
        /// ActualWork is rewritten by ResetActualsWorkCostPercentforResource as the sum of
        /// ActualWork.Work over the assignments. ActualWorkProtected is not touched by either Reset
        /// method.
        /// </summary>
        private MPPWork m_ActualWork;
        private MPPWork m_ActualWorkProtected;
        /// <summary>
        /// ACWP, BCWP, BCWS, SV, CV and VAC are cost values shown with plain ToString and no
        /// language argument. No method in this class computes them; they keep whatever a loader
        /// stored.
        /// </summary>
        private MPPCost m_ACWP;
        /// <summary>
        /// Assignment-level values held on the resource. AssignmentDelay is shown through
        /// ToString(mLang) and AssignmentUnits through plain ToString. AssignmentStart and
        /// AssignmentFinish have no case in GetResourceFieldText, so any text for them can only
        /// come from the MPPFields fallback in its default branch.
        /// </summary>
        private MPPDuration m_AssignmentDelay;
        private MPPBool m_Assignment;
        private MPPDate m_AssignmentFinish;
        private MPPDate m_AssignmentStart;
        private MPPPercent m_AssignmentUnits;
        /// <summary>
        /// The availability window read by IsAvailable. A date with a year before 1984 on either
        /// side counts there as no bound.
        /// </summary>
        private MPPDate m_AvailableFrom;
        private MPPDate m_AvailableTo;
        /// <summary>
        /// Calendar name held as text. The calendar object that IsAvailable consults is
        /// m_ResourceCalendar; setting this name does not change it. GetResourceFieldText hides the
        /// name for material resources.
        /// </summary>
        private string m_BaseCalendar;
        /// <summary>
        /// The unnumbered baseline set comes first, then ten numbered sets, Baseline1 to
        /// Baseline10, each with cost, finish, start and work. GetResourceFieldText shows costs
        /// with plain ToString, starts and finishes with the date pattern, and work with the
        /// language.
        /// </summary>
        private MPPCost m_BaselineCost;
        private MPPDate m_BaselineFinish;
        private MPPDate m_BaselineStart;
        private MPPWork m_BaselineWork;
        private MPPCost m_Baseline1Cost;
        private MPPDate m_Baseline1Finish;
        private MPPDate m_Baseline1Start;
        private MPPWork m_Baseline1Work;
        private MPPCost m_Baseline2Cost;
        private MPPDate m_Baseline2Finish;
        private MPPDate m_Baseline2Start;
        private MPPWork m_Baseline2Work;
        private MPPCost m_Baseline3Cost;
        private MPPDate m_Baseline3Finish;
        private MPPDate m_Baseline3Start;
        private MPPWork m_Baseline3Work;
        private MPPCost m_Baseline4Cost;
        private MPPDate m_Baseline4Finish;
        private MPPDate m_Baseline4Start;
        private MPPWork m_Baseline4Work;
        private MPPCost m_Baseline5Cost;
        private MPPDate m_Baseline5Finish;
        private MPPDate m_Baseline5Start;
        private MPPWork m_Baseline5Work;
        private MPPCost m_Baseline6Cost;
        private MPPDate m_Baseline6Finish;
        private MPPDate m_Baseline6Start;
        private MPPWork m_Baseline6Work;
        private MPPCost m_Baseline7Cost;
        private MPPDate m_Baseline7Finish;
        private MPPDate m_Baseline7Start;
        private MPPWork m_Baseline7Work;
        private MPPCost m_Baseline8Cost;
        private MPPDate m_Baseline8Finish;
        private MPPDate m_Baseline8Start;
        private MPPWork m_Baseline8Work;
        private MPPCost m_Baseline9Cost;
        private MPPDate m_Baseline9Finish;
        private MPPDate m_Baseline9Start;
        private MPPWork m_Baseline9Work;
        private MPPCost m_Baseline10Cost;
        private MPPDate m_Baseline10Finish;
        private MPPDate m_Baseline10Start;
        private MPPWork m_Baseline10Work;
        private MPPCost m_BCWP;
        private MPPCost m_BCWS;
        /// <summary>
        /// Public booking type. GetResourceFieldText has no case for it, so its text comes only
        /// from the MPPFields fallback.
        /// </summary>
        private MPPBookingType m_BookingType;
        private MPPBool m_CanLevel;
        /// <summary>
        /// Free-form code string. Clone copies it, fillResource does not, and the Unassigned
        /// placeholder sets it to an empty string.
        /// </summary>
        private string m_Code;
        /// <summary>
        /// Plain bool rather than an MPP value. When it is true, DrawBar draws every scheduled
        /// assignment on whatever row it is asked for, instead of only the assignment whose Row
        /// equals that row.
        /// </summary>
        private bool m_Collapsed;
        private MPPBool m_Confirmed;
        /// <summary>
        /// Cost is the planned total. ResetWorkCostTPDForResource replaces it with the sum of
        /// assignment costs, and ResetActualsWorkCostPercentforResource subtracts actual cost from
        /// it to get RemainingCost.
        /// </summary>
        private MPPCost m_Cost;
        /// <summary>
        /// CostPerUse is copied by Clone as text and set to zero on the Unassigned placeholder.
        /// </summary>
        private MPPCost m_CostPerUse;
        /// <summary>
        /// Rate table value, shown with plain ToString.
        /// </summary>
        private MPPCostRateTable m_CostRateTable;
        private MPPCost m_CostVariance;
        /// <summary>
        /// Ten custom cost values. Among the custom fields, only these ten are set to zero by the
        /// Unassigned constructor; every other custom value of that placeholder stays null and
        /// shows as empty text.
        /// </summary>
        private MPPCost m_Cost1;
        private MPPCost m_Cost2;
        private MPPCost m_Cost3;
        private MPPCost m_Cost4;
        private MPPCost m_Cost5;
        private MPPCost m_Cost6;
        private MPPCost m_Cost7;
        private MPPCost m_Cost8;
        private MPPCost m_Cost9;
        private MPPCost m_Cost10;
        /// <summary>
        /// The Unassigned constructor stamps this with DateTime.Now, so two placeholders built at
        /// different moments hold different Created values.
        /// </summary>
        private MPPDate m_Created;
        private MPPCost m_CV;
        /// <summary>
        /// Ten custom dates, each shown with the mPattern date pattern.
        /// </summary>
        private MPPDate m_Date1;
        private MPPDate m_Date2;
        private MPPDate m_Date3;
        private MPPDate m_Date4;
        private MPPDate m_Date5;
        private MPPDate m_Date6;
        private MPPDate m_Date7;
        private MPPDate m_Date8;
        private MPPDate m_Date9;
        private MPPDate m_Date10;
        /// <summary>
        /// Ten custom durations, each shown through ToString(mLang), so unit names follow the
        /// language passed in.
        /// </summary>
        private MPPDuration m_Duration1;
        private MPPDuration m_Duration2;
        private MPPDuration m_Duration3;
        private MPPDuration m_Duration4;
        private MPPDuration m_Duration5;
        private MPPDuration m_Duration6;
        private MPPDuration m_Duration7;
        private MPPDuration m_Duration8;
        private MPPDuration m_Duration9;
        private MPPDuration m_Duration10;
        /// <summary>
        /// Plain string, returned as is by GetResourceFieldText; a null value is turned into an
        /// empty string there.
        /// </summary>
        private string m_EmailAddress;
        /// <summary>
        /// Enterprise values: a base-calendar flag, ten costs, thirty dates, ten durations, twenty
        /// flags, forty numbers, twenty-nine outline codes, a required-values flag, a team-member
        /// flag, forty texts, ten object values numbered 20 to 29, and a unique ID. Every property
        /// over them is internal, so callers outside the assembly read them only as text.
        /// </summary>
        private MPPBool m_EnterpriseBaseCalendar;
        private MPPCost m_EnterpriseCost1;
        private MPPCost m_EnterpriseCost2;
        private MPPCost m_EnterpriseCost3;
        private MPPCost m_EnterpriseCost4;
        private MPPCost m_EnterpriseCost5;
        private MPPCost m_EnterpriseCost6;
        private MPPCost m_EnterpriseCost7;
        private MPPCost m_EnterpriseCost8;
        private MPPCost m_EnterpriseCost9;
        private MPPCost m_EnterpriseCost10;
        private MPPDate m_EnterpriseDate1;
        private MPPDate m_EnterpriseDate2;
        private MPPDate m_EnterpriseDate3;
        private MPPDate m_EnterpriseDate4;
        private MPPDate m_EnterpriseDate5;
        private MPPDate m_EnterpriseDate6;
        private MPPDate m_EnterpriseDate7;
        private MPPDate m_EnterpriseDate8;
        private MPPDate m_EnterpriseDate9;
        private MPPDate m_EnterpriseDate10;
        private MPPDate m_EnterpriseDate11;
        private MPPDate m_EnterpriseDate12;
        private MPPDate m_EnterpriseDate13;
        private MPPDate m_EnterpriseDate14;
        private MPPDate m_EnterpriseDate15;
        private MPPDate m_EnterpriseDate16;
        private MPPDate m_EnterpriseDate17;
        private MPPDate m_EnterpriseDate18;
        private MPPDate m_EnterpriseDate19;
        private MPPDate m_EnterpriseDate20;
        private MPPDate m_EnterpriseDate21;
        private MPPDate m_EnterpriseDate22;
        private MPPDate m_EnterpriseDate23;
        private MPPDate m_EnterpriseDate24;
        private MPPDate m_EnterpriseDate25;
        private MPPDate m_EnterpriseDate26;
        private MPPDate m_EnterpriseDate27;
        private MPPDate m_EnterpriseDate28;
        private MPPDate m_EnterpriseDate29;
        private MPPDate m_EnterpriseDate30;
        private MPPDuration m_EnterpriseDuration1;
        private MPPDuration m_EnterpriseDuration2;
        private MPPDuration m_EnterpriseDuration3;
        private MPPDuration m_EnterpriseDuration4;
        private MPPDuration m_EnterpriseDuration5;
        private MPPDuration m_EnterpriseDuration6;
        private MPPDuration m_EnterpriseDuration7;
        private MPPDuration m_EnterpriseDuration8;
        private MPPDuration m_EnterpriseDuration9;
        private MPPDuration m_EnterpriseDuration10;
        private MPPBool m_EnterpriseFlag1;
        private MPPBool m_EnterpriseFlag2;
        private MPPBool m_EnterpriseFlag3;
        private MPPBool m_EnterpriseFlag4;
        private MPPBool m_EnterpriseFlag5;
        private MPPBool m_EnterpriseFlag6;
        private MPPBool m_EnterpriseFlag7;
        private MPPBool m_EnterpriseFlag8;
        private MPPBool m_EnterpriseFlag9;
        private MPPBool m_EnterpriseFlag10;
        private MPPBool m_EnterpriseFlag11;
        private MPPBool m_EnterpriseFlag12;
        private MPPBool m_EnterpriseFlag13;
        private MPPBool m_EnterpriseFlag14;
        private MPPBool m_EnterpriseFlag15;
        private MPPBool m_EnterpriseFlag16;
        private MPPBool m_EnterpriseFlag17;
        private MPPBool m_EnterpriseFlag18;
        private MPPBool m_EnterpriseFlag19;
        private MPPBool m_EnterpriseFlag20;
        private MPPNumber m_EnterpriseNumber1;
        private MPPNumber m_EnterpriseNumber2;
        private MPPNumber m_EnterpriseNumber3;
        private MPPNumber m_EnterpriseNumber4;
        private MPPNumber m_EnterpriseNumber5;
        private MPPNumber m_EnterpriseNumber6;
        private MPPNumber m_EnterpriseNumber7;
        private MPPNumber m_EnterpriseNumber8;
        private MPPNumber m_EnterpriseNumber9;
        private MPPNumber m_EnterpriseNumber10;
        private MPPNumber m_EnterpriseNumber11;
        private MPPNumber m_EnterpriseNumber12;
        private MPPNumber m_EnterpriseNumber13;
        private MPPNumber m_EnterpriseNumber14;
        private MPPNumber m_EnterpriseNumber15;
        private MPPNumber m_EnterpriseNumber16;
        private MPPNumber m_EnterpriseNumber17;
        private MPPNumber m_EnterpriseNumber18;
        private MPPNumber m_EnterpriseNumber19;
        private MPPNumber m_EnterpriseNumber20;
        private MPPNumber m_EnterpriseNumber21;
        private MPPNumber m_EnterpriseNumber22;
        private MPPNumber m_EnterpriseNumber23;
        private MPPNumber m_EnterpriseNumber24;
        private MPPNumber m_EnterpriseNumber25;
        private MPPNumber m_EnterpriseNumber26;
        private MPPNumber m_EnterpriseNumber27;
        private MPPNumber m_EnterpriseNumber28;
        private MPPNumber m_EnterpriseNumber29;
        private MPPNumber m_EnterpriseNumber30;
        private MPPNumber m_EnterpriseNumber31;
        private MPPNumber m_EnterpriseNumber32;
        private MPPNumber m_EnterpriseNumber33;
        private MPPNumber m_EnterpriseNumber34;
        private MPPNumber m_EnterpriseNumber35;
        private MPPNumber m_EnterpriseNumber36;
        private MPPNumber m_EnterpriseNumber37;
        private MPPNumber m_EnterpriseNumber38;
        private MPPNumber m_EnterpriseNumber39;
        private MPPNumber m_EnterpriseNumber40;
        private MPPBool m_EnterpriseRequiredValues;
        private string m_EnterpriseResourceOutlineCode1;
        private string m_EnterpriseResourceOutlineCode2;
        private string m_EnterpriseResourceOutlineCode3;
        private string m_EnterpriseResourceOutlineCode4;
        private string m_EnterpriseResourceOutlineCode5;
        private string m_EnterpriseResourceOutlineCode6;
        private string m_EnterpriseResourceOutlineCode7;
        private string m_EnterpriseResourceOutlineCode8;
        private string m_EnterpriseResourceOutlineCode9;
        private string m_EnterpriseResourceOutlineCode10;
        private string m_EnterpriseResourceOutlineCode11;
        private string m_EnterpriseResourceOutlineCode12;
        private string m_EnterpriseResourceOutlineCode13;
        private string m_EnterpriseResourceOutlineCode14;
        private string m_EnterpriseResourceOutlineCode15;
        private string m_EnterpriseResourceOutlineCode16;
        private string m_EnterpriseResourceOutlineCode17;
        private string m_EnterpriseResourceOutlineCode18;
        private string m_EnterpriseResourceOutlineCode19;
        private string m_EnterpriseResourceOutlineCode20;
        private string m_EnterpriseResourceOutlineCode21;
        private string m_EnterpriseResourceOutlineCode22;
        private string m_EnterpriseResourceOutlineCode23;
        private string m_EnterpriseResourceOutlineCode24;
        private string m_EnterpriseResourceOutlineCode25;
        private string m_EnterpriseResourceOutlineCode26;
        private string m_EnterpriseResourceOutlineCode27;
        private string m_EnterpriseResourceOutlineCode28;
        private string m_EnterpriseResourceOutlineCode29;
        private MPPBool m_EnterpriseTeamMember;
        private string m_EnterpriseText1;
        private string m_EnterpriseText2;
        private string m_EnterpriseText3;
        private string m_EnterpriseText4;
        private string m_EnterpriseText5;
        private string m_EnterpriseText6;
        private string m_EnterpriseText7;
        private string m_EnterpriseText8;
        private string m_EnterpriseText9;
        private string m_EnterpriseText10;
        private string m_EnterpriseText11;
        private string m_EnterpriseText12;
        private string m_EnterpriseText13;
        private string m_EnterpriseText14;
        private string m_EnterpriseText15;
        private string m_EnterpriseText16;
        private string m_EnterpriseText17;
        private string m_EnterpriseText18;
        private string m_EnterpriseText19;
        private string m_EnterpriseText20;
        private string m_EnterpriseText21;
        private string m_EnterpriseText22;
        private string m_EnterpriseText23;
        private string m_EnterpriseText24;
        private string m_EnterpriseText25;
        private string m_EnterpriseText26;
        private string m_EnterpriseText27;
        private string m_EnterpriseText28;
        private string m_EnterpriseText29;
        private string m_EnterpriseText30;
        private string m_EnterpriseText31;
        private string m_EnterpriseText32;
        private string m_EnterpriseText33;
        private string m_EnterpriseText34;
        private string m_EnterpriseText35;
        private string m_EnterpriseText36;
        private string m_EnterpriseText37;
        private string m_EnterpriseText38;
        private string m_EnterpriseText39;
        private string m_EnterpriseText40;
        /// <summary>
        /// Unlike the other enterprise fields these are typed object, and GetResourceFieldText has
        /// no case for them; any text they get comes from the MPPFields fallback, formatted by the
        /// value's own ToString.
        /// </summary>
        private object m_EnterpriseResourceMultiValue20;
        private object m_EnterpriseResourceMultiValue21;
        private object m_EnterpriseResourceMultiValue22;
        private object m_EnterpriseResourceMultiValue23;
        private object m_EnterpriseResourceMultiValue24;
        private object m_EnterpriseResourceMultiValue25;
        private object m_EnterpriseResourceMultiValue26;
        private object m_EnterpriseResourceMultiValue27;
        private object m_EnterpriseResourceMultiValue28;
        private object m_EnterpriseResourceMultiValue29;
        /// <summary>
        /// Plain int shown with ToString, so the default 0 appears as "0". ID and UniqueID, by
        /// contrast, are hidden when negative.
        /// </summary>
        private int m_EnterpriseUniqueID;
        /// <summary>
        /// Finish is the resource finish date; Finish1 to Finish10 are custom dates. All are shown
        /// with the date pattern.
        /// </summary>
        private MPPDate m_Finish;
        private MPPDate m_Finish1;
        private MPPDate m_Finish2;
        private MPPDate m_Finish3;
        private MPPDate m_Finish4;
        private MPPDate m_Finish5;
        private MPPDate m_Finish6;
        private MPPDate m_Finish7;
        private MPPDate m_Finish8;
        private MPPDate m_Finish9;
        private MPPDate m_Finish10;
        /// <summary>
        /// Twenty custom flags, each shown through ToString(mLang), so the yes or no text follows
        /// the language passed in.
        /// </summary>
        private MPPBool m_Flag1;
        private MPPBool m_Flag2;
        private MPPBool m_Flag3;
        private MPPBool m_Flag4;
        private MPPBool m_Flag5;
        private MPPBool m_Flag6;
        private MPPBool m_Flag7;
        private MPPBool m_Flag8;
        private MPPBool m_Flag9;
        private MPPBool m_Flag10;
        private MPPBool m_Flag11;
        private MPPBool m_Flag12;
        private MPPBool m_Flag13;
        private MPPBool m_Flag14;
        private MPPBool m_Flag15;
        private MPPBool m_Flag16;
        private MPPBool m_Flag17;
        private MPPBool m_Flag18;
        private MPPBool m_Flag19;
        private MPPBool m_Flag20;
        /// <summary>
        /// Public flag shown through ToString(mLang).
        /// </summary>
        private MPPBool m_Generic;
        /// <summary>
        /// Group name as text. Clone copies it, and the Unassigned placeholder sets it to an empty
        /// string.
        /// </summary>
        private string m_Group;
        private MPPBool m_GroupBySummary;
        /// <summary>
        /// Four hyperlink strings. HasHypelink reports true when any of them is non-null.
        /// </summary>
        private string m_Hyperlink;
        private string m_HyperlinkAddress;
        private string m_HyperlinkHref;
        private string m_HyperlinkSubAddress;
        /// <summary>
        /// Display ID. It is -1 on the Unassigned placeholder, and GetResourceFieldText prints it
        /// only when it is zero or more.
        /// </summary>
        private int m_ID;
        private MPPBool m_Inactive;
        /// <summary>
        /// Initials. fillResource and Clone both copy them.
        /// </summary>
        private string m_Initials;
        /// <summary>
        /// LevelingDelay is shown through ToString(mLang), like the other duration values.
        /// </summary>
        private MPPDuration m_LevelingDelay;
        private MPPBool m_LinkedFields;
        private string m_MaterialLabel;
        /// <summary>
        /// Maximum units as a percent. It is 100 on the Unassigned placeholder and is hidden in
        /// text for material resources.
        /// </summary>
        private MPPPercent m_MaxUnits;
        private string m_Name;
        /// <summary>
        /// Notes held here are not what GetResourceFieldText shows for the notes field. That case
        /// reads NotesText, which is kept separately in m_notestext.
        /// </summary>
        private string m_Notes;
        /// <summary>
        /// Twenty custom numbers, each shown with plain ToString and no language.
        /// </summary>
        private MPPNumber m_Number1;
        private MPPNumber m_Number2;
        private MPPNumber m_Number3;
        private MPPNumber m_Number4;
        private MPPNumber m_Number5;
        private MPPNumber m_Number6;
        private MPPNumber m_Number7;
        private MPPNumber m_Number8;
        private MPPNumber m_Number9;
        private MPPNumber m_Number10;
        private MPPNumber m_Number11;
        private MPPNumber m_Number12;
        private MPPNumber m_Number13;
        private MPPNumber m_Number14;
        private MPPNumber m_Number15;
        private MPPNumber m_Number16;
        private MPPNumber m_Number17;
        private MPPNumber m_Number18;
        private MPPNumber m_Number19;
        private MPPNumber m_Number20;
        /// <summary>
        /// Plain int, so it always renders as a number, 0 included.
        /// </summary>
        private int m_Objects;
        /// <summary>
        /// Ten custom outline codes, returned as plain strings.
        /// </summary>
        private string m_OutlineCode1;
        private string m_OutlineCode2;
        private string m_OutlineCode3;
        private string m_OutlineCode4;
        private string m_OutlineCode5;
        private string m_OutlineCode6;
        private string m_OutlineCode7;
        private string m_OutlineCode8;
        private string m_OutlineCode9;
        private string m_OutlineCode10;
        /// <summary>
        /// ResetWorkCostTPDForResource sets the Bool of this object to false in place, so it must
        /// already hold an MPPBool before that call.
        /// </summary>
        private MPPBool m_Overallocated;
        private MPPCost m_OvertimeCost;
        private MPPRate m_OvertimeRate;
        private MPPWork m_OvertimeWork;
        /// <summary>
        /// Percent that IsAvailable multiplies daily calendar minutes by, divided by 100.
        /// </summary>
        private MPPPercent m_Peak;
        /// <summary>
        /// Percent of planned work done. ResetActualsWorkCostPercentforResource derives it from
        /// ActualWork and Work.
        /// </summary>
        private MPPPercent m_PercentWorkComplete;
        private string m_Phonetics;
        private string m_Project;
        /// <summary>
        /// Internal string with no case in GetResourceFieldText.
        /// </summary>
        private string m_RBS;
        private MPPWork m_RegularWork;
        /// <summary>
        /// RemainingCost is rewritten by ResetActualsWorkCostPercentforResource as Cost minus the
        /// summed actual cost, and it can go negative.
        /// </summary>
        private MPPCost m_RemainingCost;
        private MPPCost m_RemainingOvertimeCost;
        private MPPWork m_RemainingOvertimeWork;
        /// <summary>
        /// RemainingWork is Work minus the summed actual work after
        /// ResetActualsWorkCostPercentforResource runs, and it can go negative.
        /// </summary>
        private MPPWork m_RemainingWork;
        private MPPBool m_ResponsePending;
        /// <summary>
        /// StandardRate is shown for every resource type. OvertimeRate, just above, is hidden for
        /// material resources.
        /// </summary>
        private MPPRate m_StandardRate;
        /// <summary>
        /// Start is the resource start date; Start1 to Start10 are custom dates shown with the date
        /// pattern.
        /// </summary>
        private MPPDate m_Start;
        private MPPDate m_Start1;
        private MPPDate m_Start2;
        private MPPDate m_Start3;
        private MPPDate m_Start4;
        private MPPDate m_Start5;
        private MPPDate m_Start6;
        private MPPDate m_Start7;
        private MPPDate m_Start8;
        private MPPDate m_Start9;
        private MPPDate m_Start10;
        private MPPCost m_SV;
        private string m_TaskSummaryName;
        private MPPBool m_TeamStatusPending;
        /// <summary>
        /// Thirty custom texts, returned as plain strings; a null one becomes an empty string in
        /// GetResourceFieldText.
        /// </summary>
        private string m_Text1;
        private string m_Text2;
        private string m_Text3;
        private string m_Text4;
        private string m_Text5;
        private string m_Text6;
        private string m_Text7;
        private string m_Text8;
        private string m_Text9;
        private string m_Text10;
        private string m_Text11;
        private string m_Text12;
        private string m_Text13;
        private string m_Text14;
        private string m_Text15;
        private string m_Text16;
        private string m_Text17;
        private string m_Text18;
        private string m_Text19;
        private string m_Text20;
        private string m_Text21;
        private string m_Text22;
        private string m_Text23;
        private string m_Text24;
        private string m_Text25;
        private string m_Text26;
        private string m_Text27;
        private string m_Text28;
        private string m_Text29;
        private string m_Text30;
        /// <summary>
        /// Resource type, read by GetResourceFieldText for the material checks, by IsWork, and by
        /// fillResource and Clone when they rebuild it. With no type set, those copy methods and
        /// IsWork on a resource whose IsNull is false throw NullReferenceException.
        /// </summary>
        private MPPResourceType m_Type;
        /// <summary>
        /// Unique ID. It is -1 on the Unassigned placeholder and hidden in text when negative.
        /// </summary>
        private int m_UniqueID;
        private MPPBool m_UpdateNeeded;
        private MPPCost m_VAC;
        private string m_WindowsUserAccount;
        /// <summary>
        /// Planned work. ResetWorkCostTPDForResource replaces it with the sum of assignment work,
        /// and ResetActualsWorkCostPercentforResource divides by it.
        /// </summary>
        private MPPWork m_Work;
        private MPPWork m_WorkVariance;
        private MPPWorkgroup m_Workgroup;
        public Resource ProjectResource;
        /// <summary>
        /// Per-view Format objects keyed by view name; DrawBar looks one up with mView.Name.
        /// </summary>
        private Hashtable m_styles;
        /// <summary>
        /// Marks a placeholder resource. DrawBar draws nothing for it, IsWork reports it as work,
        /// and Clone copies the mark.
        /// </summary>
        private bool m_IsNull;

        /// <summary>
        /// Builds a detached resource with no file: m_file stays null and no IDs are assigned.
        /// getMyCopy, xchangeResources and Clone start from this constructor and then set
        /// ParentFile themselves.
        /// </summary>
        internal Resource()
        {
            // Init must run in every constructor, because TPDList, Highlighted, ParentItem and
            // Styles are created only there.
            this.Init();
        }

        /// <summary>
        /// With Unassigned true, builds the placeholder row that stands for unassigned work: ID and
        /// UniqueID are -1, so GetResourceFieldText leaves them blank, and zero or empty values are
        /// set so the common columns render. With Unassigned false, only the file and collections
        /// are set, and no IDs are taken from the file, unlike the internal constructor that takes
        /// a file.
        /// </summary>
        public Resource(MPPFile mFile, bool Unassigned)
        {
            // m_file is set first, because every value built below is constructed with it.
            this.m_file = mFile;
            this.Init();
            if (Unassigned)
            {
                this.Name = "Unassigned";
                // The chained assignment gives UniqueID and then ID the same value, -1.
                this.ID = this.UniqueID = -1;
                // WORK type makes IsWork true and keeps the material checks in
                // GetResourceFieldText from hiding max units, overtime and calendar columns.
                this.Type = new MPPResourceType(this.m_file, MPPResourceTypeEnum.WORK);
                this.Cost = new MPPCost(this.m_file, 0L);
                this.Work = new MPPWork(this.m_file, 0L);
                this.WorkVariance = new MPPWork(this.m_file, 0L);
                // MaxUnits of 100 percent is the only non-zero numeric default on the placeholder.
                this.MaxUnits = new MPPPercent(this.m_file, 100);
                this.StandardRate = new MPPRate(this.m_file, 0.0);
                this.OvertimeRate = new MPPRate(this.m_file, 0.0);
                this.AccrueAt = new MPPAccrueAt(this.m_file, 0);
                this.CostPerUse = new MPPCost(this.m_file, 0L);
                this.Group = "";
                this.ActualStart = new MPPDate(this.m_file, DateTime.MinValue);
                this.ActualFinish = new MPPDate(this.m_file, DateTime.MinValue);
                this.ActualCost = new MPPCost(this.m_file, 0L);
                this.ActualWork = new MPPWork(this.m_file, 0L);
                this.RemainingWork = new MPPWork(this.m_file, 0L);
                this.Overallocated = new MPPBool(this.m_file, false);
                this.Initials = "";
                this.Code = "";
                // Created is the only time-dependent value on the placeholder.
                this.Created = new MPPDate(this.m_file, DateTime.Now);
                this.LinkedFields = new MPPBool(this.m_file, false);
                this.Notes = "";
                this.Objects = 0;
                this.OvertimeWork = new MPPWork(this.m_file, 0L);
                this.BaselineStart = new MPPDate(this.m_file, DateTime.MinValue);
                this.BaselineFinish = new MPPDate(this.m_file, DateTime.MinValue);
                this.BaselineWork = new MPPWork(this.m_file, 0L);
                this.PercentWorkComplete = new MPPPercent(this.m_file, 0);
                // Cost1 to Cost10 are the only custom fields given values here; the other custom
                // dates, numbers, flags and texts stay null.
                this.Cost1 = new MPPCost(this.m_file, 0L);
                this.Cost2 = new MPPCost(this.m_file, 0L);
                this.Cost3 = new MPPCost(this.m_file, 0L);
                this.Cost4 = new MPPCost(this.m_file, 0L);
                this.Cost5 = new MPPCost(this.m_file, 0L);
                this.Cost6 = new MPPCost(this.m_file, 0L);
                this.Cost7 = new MPPCost(this.m_file, 0L);
                this.Cost8 = new MPPCost(this.m_file, 0L);
                this.Cost9 = new MPPCost(this.m_file, 0L);
                this.Cost10 = new MPPCost(this.m_file, 0L);
            }
        }

        /// <summary>
        /// Creates the per-instance collections, handing this resource to TPDList as its owner.
        /// Without Init, ResetWorkCostTPDForResource would fail on TPDList.ClearAll, and DrawBar on
        /// TPDList and the Styles lookup.
        /// </summary>
        private void Init()
        {
            this.TPDList = new ResourceTPDCollection(this);
            this.m_Highlighted = new ArrayList();
            this.m_ParentItem = new Hashtable();
            this.m_styles = new Hashtable();
        }


        /// <summary>
        /// Used when a resource is created for a file. UniqueID and ID are taken from the file only
        /// when its auto-numbering flags are on; otherwise both stay at the int default 0 for the
        /// caller to set.
        /// </summary>
        internal Resource(MPPFile file)
        {
            this.m_file = file;
            this.Init();
            if (file.AutoResourceUniqueID)
            {
                this.UniqueID = file.ResourceUniqueID;
            }
            if (file.AutoResourceID)
            {
                this.ID = file.ResourceID;
            }
        }

        /// <summary>
        /// Copies name, ID, initials, file, work, unique ID, max units, notes and type from res
        /// into newRes, and nothing else. newRes keeps its own assignments, costs, dates, custom
        /// fields and collections. res.Work and res.Type must be non-null, since both are read to
        /// build new values.
        /// </summary>
        public static void fillResource(Resource newRes, Resource res, bool inTheFile)
        {
            newRes.Name = res.Name;
            newRes.ID = res.ID;
            newRes.Initials = res.Initials;
            newRes.ParentFile = res.ParentFile;
            // Work is rebuilt by turning res.Work.MppValue into a string and parsing it in the
            // MPPWork constructor, so the result depends on that string round trip.
            newRes.Work = new MPPWork(res.ParentFile, res.Work.MppValue.ToString());
            newRes.UniqueID = res.UniqueID;
            // MaxUnits is assigned as the same reference, not rebuilt like Work and Type.
            newRes.MaxUnits = res.MaxUnits;
            newRes.Notes = res.Notes;
            newRes.Type = new MPPResourceType(res.ParentFile, res.Type.ResourceType);
        }

        /// <summary>
        /// Returns a detached copy holding only the fields fillResource copies. It is not added to
        /// any file or assignment list, and its other MPP values are null.
        /// </summary>
        public Resource getMyCopy()
        {
            Resource res = new Resource();
            fillResource(res, this, false);
            return res;
        }

        /// <summary>
        /// Swaps the fields fillResource copies between r1 and r2 through a temporary. tmp must
        /// take r1's values before r1 is overwritten with r2's. Everything outside that set,
        /// including each resource's assignment list, TPDList and styles, stays with its original
        /// object, so names and IDs move while assignments do not.
        /// </summary>
        internal static void xchangeResources(Resource r1, Resource r2)
        {
            Resource tmp = new Resource();
            fillResource(tmp, r1, false);
            fillResource(r1, r2, false);
            fillResource(r2, tmp, false);
        }

        /// <summary>
        /// A partial copy that differs from fillResource: it takes name, type, initials, group,
        /// both rates, cost per use, code and IsNull, but not ID, UniqueID, work, max units or
        /// notes. The copy has no assignments and a new TPDList.
        /// </summary>
        public object Clone()
        {
            Resource mMyRes = new Resource();
            // ParentFile is set first, because the type, rates and cost below are built with it.
            mMyRes.ParentFile = this.ParentFile;
            mMyRes.Name = this.Name;
            mMyRes.Type = new MPPResourceType(mMyRes.ParentFile, this.Type.ResourceType);
            mMyRes.Initials = this.Initials;
            mMyRes.Group = this.Group;
            // Rates and cost per use are rebuilt from their ToString text, so the copy holds
            // whatever those constructors parse back from that text.
            mMyRes.StandardRate = new MPPRate(mMyRes.ParentFile, this.StandardRate.ToString());
            mMyRes.OvertimeRate = new MPPRate(mMyRes.ParentFile, this.OvertimeRate.ToString());
            mMyRes.CostPerUse = new MPPCost(mMyRes.ParentFile, this.CostPerUse.ToString());
            mMyRes.Code = this.Code;
            mMyRes.IsNull = this.IsNull;
            return mMyRes;
        }

        /// <summary>
        /// Builds the ten rollup levels once per resource, with index i from 0 to 9, then selects
        /// level 0 through the RollupLevel setter, which also sets RollupAssignments. Later calls
        /// return at once because of m_Rollup_Calculated. That flag is public; clearing it and
        /// calling again appends ten more levels after the existing ones, leaving indexes 0 to 9
        /// unchanged.
        /// </summary>
        public void CalculateRollups()
        {
            // Calculate Rollups
            if (m_Rollup_Calculated) return;
            for (int i = 0; i < 10; i++)
            {
                RollupAssignmentsGroup.Add(new AssignmentsRollup(this, i));
            }
            // Set only after the list is filled, because the setter indexes RollupAssignmentsGroup
            // and would throw on an empty list.
            this.RollupLevel = 0;
            m_Rollup_Calculated = true;
            return;
        }

        /// <summary>
        /// Adds ra unless the list already contains it; ArrayList.Contains compares with Equals.
        /// Returns ra either way, so the caller gets back the object it passed. A null ra is
        /// accepted once like any other value.
        /// </summary>
        public ResourceAssignment addResourceAssignment(ResourceAssignment ra)
        {
            if (!this.m_assignments.Contains(ra))
            {
                this.m_assignments.Add(ra);
            }
            return ra;
        }

        /// <summary>
        /// Returns the Type of a given field. This is used to define the ordering of a sorted column.
        /// </summary>
        /// <param name="fieldid">Field ID: FIELD_TASK_NUM etc.</param>
        /// <returns></returns>
        /// <remarks>
        /// The type is taken from the value the field holds for this resource, so that numbers are
        /// compared against numbers and not just strings. If the value is null, object is returned.
        /// </remarks>
        public System.Type GetResourceFieldType(int fieldid)
        {
            System.Type objType = typeof(object);
            //DO NOT DEFINE A BASE TYPE HERE. THE SORT ORDER WILL BE MESSED UP WHEN MIXING TASKS AND RESOURCES!
            //OBJECT IS THE BASETYPE. IT IS THEN OVERRIDDEN BY THE TYPE OF THE FIELD VALUE.
            object fieldValue = MPPFields.GetResourcePropertyValue(fieldid, this);
            if (fieldValue != null)
            {
                objType = fieldValue.GetType();
            }
            return objType;
        }

        /// <summary>
        /// This is the main output method from this class. For the mentioned field id, this method will return
        /// the value for the field in the form of a string value.
        /// </summary>
        /// <param name="fieldid">Integer representing the field column to retrieve data from.</param>
        /// <param name="mPattern">Date pattern</param>
        /// <param name="mLang">Language class</param>
        /// <returns>String will be the data relative to the requested column.</returns>
        /// <remarks>
        /// VALUE MUST BE A STRING. ToString() will create one from the specified type.
        /// If not found, default to MPPFields.
        /// </remarks>
        public string GetResourceFieldText(int fieldid, int mPattern, Lang mLang)
        {
            // Starts empty, so any path that assigns nothing returns "": the blank-field cases, a
            // hidden material column, or an exception.
            string retString = "";
            // Every accessor below runs inside this try. A null MPP value, such as a field that
            // was never loaded, throws NullReferenceException, and the empty catch turns that into
            // an empty result.
            try
            {
                // Each case maps one field id to one property. The pattern for new cases: dates
                // take mPattern; work, durations and flags take mLang; costs, numbers and percents
                // use plain ToString; strings are returned as they are.
                switch (fieldid)
                {
                    case HPV7Lib.FIELD_RESOURCE_ID:
                        // Negative IDs, such as the -1 of the Unassigned placeholder, are shown
                        // blank.
                        if (this.ID >= 0) { retString = this.ID.ToString(); }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NAME:
                        retString = this.Name;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_INITIALS:
                        retString = this.Initials;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_GROUP:
                        retString = this.Group;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_MAX_UNITS:
                        // Material resources show no max units. The same Type check guards the
                        // base calendar, overtime rate, overtime work, and the actual and
                        // remaining overtime work and cost cases below.
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.MaxUnits.ToString();
                        }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASE_CALENDAR:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.BaseCalendar;
                        }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_STANDARD_RATE:
                        // StandardRate takes the language, while the cost fields use plain
                        // ToString.
                        retString = this.StandardRate.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OVERTIME_RATE:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.OvertimeRate.ToString(mLang);
                        }
                        break;
                    // Text fields are returned directly; a null value is turned into "" after the
                    // switch.
                    case HPV7Lib.FIELD_RESOURCE_TEXT1:
                        retString = this.Text1;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT2:
                        retString = this.Text2;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_CODE:
                        retString = this.Code;
                        break;
                    // Costs render through plain ToString, so their format does not depend on
                    // mLang.
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_COST:
                        retString = this.ActualCost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST:
                        retString = this.Cost.ToString();
                        break;
                    // Work values take the language for their unit text.
                    case HPV7Lib.FIELD_RESOURCE_WORK:
                        retString = this.Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_WORK:
                        retString = this.ActualWork.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE_WORK:
                        retString = this.BaselineWork.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OVERTIME_WORK:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.OvertimeWork.ToString(mLang);
                        }
                        break;
                    // BaselineCost renders without language, next to BaselineWork, which uses it.
                    case HPV7Lib.FIELD_RESOURCE_BASELINE_COST:
                        retString = this.BaselineCost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST_PER_USE:
                        retString = this.CostPerUse.ToString();
                        break;
                    // AccrueAt uses plain ToString; how a value such as the placeholder's 0 reads
                    // depends on MPPAccrueAt.
                    case HPV7Lib.FIELD_RESOURCE_ACCRUE_AT:
                        retString = this.AccrueAt.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_REMAINING_COST:
                        retString = this.RemainingCost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_REMAINING_WORK:
                        retString = this.RemainingWork.ToString(mLang);
                        break;
                    // WorkVariance is formatted like other work values.
                    case HPV7Lib.FIELD_RESOURCE_WORK_VARIANCE:
                        retString = this.WorkVariance.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST_VARIANCE:
                        retString = this.CostVariance.ToString();
                        break;
                    // Overallocated follows the flag pattern and takes mLang, even though it is a
                    // status rather than a custom flag.
                    case HPV7Lib.FIELD_RESOURCE_OVERALLOCATED:
                        retString = this.Overallocated.ToString(mLang);
                        break;
                    // Peak is rendered as a percent with plain ToString.
                    case HPV7Lib.FIELD_RESOURCE_PEAK:
                        retString = this.Peak.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_UID:
                        // UniqueID follows the same rule as ID: negative values are shown blank.
                        if (this.UniqueID >= 0) { retString = this.UniqueID.ToString(); }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NOTES:
                        // The notes column shows NotesText, not Notes, so a resource with only
                        // Notes set shows an empty cell.
                        retString = this.NotesText;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_PERCENT_WORK_COMPLETE:
                        retString = this.PercentWorkComplete.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT3:
                        retString = this.Text3;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT4:
                        retString = this.Text4;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT5:
                        retString = this.Text5;
                        break;
                    // Objects is a plain int, so it always shows a number, 0 included.
                    case HPV7Lib.FIELD_RESOURCE_OBJECTS:
                        retString = this.Objects.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_LINKED_FIELDS:
                        retString = this.LinkedFields.ToString(mLang);
                        break;
                    // EmailAddress is returned as stored, with no formatting.
                    case HPV7Lib.FIELD_RESOURCE_EMAIL_ADDRESS:
                        retString = this.EmailAddress;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_REGULAR_WORK:
                        retString = this.RegularWork.ToString(mLang);
                        break;
                    // Overtime variants are hidden for material resources, matching the
                    // OvertimeWork case above.
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_OVERTIME_WORK:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.ActualOvertimeWork.ToString(mLang);
                        }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_REMAINING_OVERTIME_WORK:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.RemainingOvertimeWork.ToString(mLang);
                        }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OVERTIME_COST:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.OvertimeCost.ToString();
                        }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_OVERTIME_COST:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.ActualOvertimeCost.ToString();
                        }
                        break;
                    case HPV7Lib.FIELD_RESOURCE_REMAINING_OVERTIME_COST:
                        if (this.Type.ResourceType != MPPResourceTypeEnum.MATERIAL)
                        {
                            retString = this.RemainingOvertimeCost.ToString();
                        }
                        break;
                    // Earned-value costs use plain ToString like other costs.
                    case HPV7Lib.FIELD_RESOURCE_BCWS:
                        retString = this.BCWS.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BCWP:
                        retString = this.BCWP.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ACWP:
                        retString = this.ACWP.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_SV:
                        retString = this.SV.ToString();
                        break;
                    // Availability dates take the date pattern; IsAvailable reads the same values.
                    case HPV7Lib.FIELD_RESOURCE_AVAILABLE_FROM:
                        retString = this.AvailableFrom.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_AVAILABLE_TO:
                        retString = this.AvailableTo.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT6:
                        retString = this.Text6;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT7:
                        retString = this.Text7;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT8:
                        retString = this.Text8;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT9:
                        retString = this.Text9;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT10:
                        retString = this.Text10;
                        break;
                    // Start1 to Start5 are handled here; Start6 to Start10 appear further down.
                    case HPV7Lib.FIELD_RESOURCE_START1:
                        retString = this.Start1.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START2:
                        retString = this.Start2.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START3:
                        retString = this.Start3.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START4:
                        retString = this.Start4.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START5:
                        retString = this.Start5.ToString(mPattern);
                        break;
                    // Finish1 to Finish5 are handled here; Finish6 to Finish10 appear further
                    // down.
                    case HPV7Lib.FIELD_RESOURCE_FINISH1:
                        retString = this.Finish1.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH2:
                        retString = this.Finish2.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH3:
                        retString = this.Finish3.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH4:
                        retString = this.Finish4.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH5:
                        retString = this.Finish5.ToString(mPattern);
                        break;
                    // Number1 to Number5 are handled here; Number6 to Number20 come later.
                    case HPV7Lib.FIELD_RESOURCE_NUMBER1:
                        retString = this.Number1.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER2:
                        retString = this.Number2.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER3:
                        retString = this.Number3.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER4:
                        retString = this.Number4.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER5:
                        retString = this.Number5.ToString();
                        break;
                    // Duration1 to Duration3 are handled here; Duration4 to Duration10 come later.
                    case HPV7Lib.FIELD_RESOURCE_DURATION1:
                        retString = this.Duration1.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION2:
                        retString = this.Duration2.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION3:
                        retString = this.Duration3.ToString(mLang);
                        break;
                    // Cost1 to Cost3 are handled here; Cost4 to Cost10 follow the CanLevel case.
                    case HPV7Lib.FIELD_RESOURCE_COST1:
                        retString = this.Cost1.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST2:
                        retString = this.Cost2.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST3:
                        retString = this.Cost3.ToString();
                        break;
                    // Flag10 comes before Flag1. The order of case labels does not affect which
                    // one matches.
                    case HPV7Lib.FIELD_RESOURCE_FLAG10:
                        retString = this.Flag10.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG1:
                        retString = this.Flag1.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG2:
                        retString = this.Flag2.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG3:
                        retString = this.Flag3.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG4:
                        retString = this.Flag4.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG5:
                        retString = this.Flag5.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG6:
                        retString = this.Flag6.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG7:
                        retString = this.Flag7.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG8:
                        retString = this.Flag8.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG9:
                        retString = this.Flag9.ToString(mLang);
                        break;
                    // The four hyperlink strings are returned as stored; HasHypelink uses the same
                    // four values.
                    case HPV7Lib.FIELD_RESOURCE_HYPERLINK:
                        retString = this.Hyperlink;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_HYPERLINK_ADDRESS:
                        retString = this.HyperlinkAddress;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_HYPERLINK_SUB_ADDRESS:
                        retString = this.HyperlinkSubAddress;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_HYPERLINK_HREF:
                        retString = this.HyperlinkHref;
                        break;
                    // Assignment is an MPPBool, so it takes the language.
                    case HPV7Lib.FIELD_RESOURCE_ASSIGNMENT:
                        retString = this.Assignment.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TASK_SUMMARY_NAME:
                        retString = this.TaskSummaryName;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_CAN_LEVEL:
                        retString = this.CanLevel.ToString(mLang);
                        break;
                    // Cost4 to Cost10 continue the custom cost series started above.
                    case HPV7Lib.FIELD_RESOURCE_COST4:
                        retString = this.Cost4.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST5:
                        retString = this.Cost5.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST6:
                        retString = this.Cost6.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST7:
                        retString = this.Cost7.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST8:
                        retString = this.Cost8.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST9:
                        retString = this.Cost9.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_COST10:
                        retString = this.Cost10.ToString();
                        break;
                    // Custom dates Date1 to Date10 all take mPattern.
                    case HPV7Lib.FIELD_RESOURCE_DATE1:
                        retString = this.Date1.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE2:
                        retString = this.Date2.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE3:
                        retString = this.Date3.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE4:
                        retString = this.Date4.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE5:
                        retString = this.Date5.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE6:
                        retString = this.Date6.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE7:
                        retString = this.Date7.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE8:
                        retString = this.Date8.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE9:
                        retString = this.Date9.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DATE10:
                        retString = this.Date10.ToString(mPattern);
                        break;
                    // Duration4 to Duration10 continue the custom duration series.
                    case HPV7Lib.FIELD_RESOURCE_DURATION4:
                        retString = this.Duration4.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION5:
                        retString = this.Duration5.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION6:
                        retString = this.Duration6.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION7:
                        retString = this.Duration7.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION8:
                        retString = this.Duration8.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION9:
                        retString = this.Duration9.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_DURATION10:
                        retString = this.Duration10.ToString(mLang);
                        break;
                    // Finish6 to Finish10 continue the custom finish series.
                    case HPV7Lib.FIELD_RESOURCE_FINISH6:
                        retString = this.Finish6.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH7:
                        retString = this.Finish7.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH8:
                        retString = this.Finish8.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH9:
                        retString = this.Finish9.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FINISH10:
                        retString = this.Finish10.ToString(mPattern);
                        break;
                    // Flag11 to Flag20 continue the flag series.
                    case HPV7Lib.FIELD_RESOURCE_FLAG11:
                        retString = this.Flag11.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG12:
                        retString = this.Flag12.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG13:
                        retString = this.Flag13.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG14:
                        retString = this.Flag14.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG15:
                        retString = this.Flag15.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG16:
                        retString = this.Flag16.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG17:
                        retString = this.Flag17.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG18:
                        retString = this.Flag18.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG19:
                        retString = this.Flag19.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_FLAG20:
                        retString = this.Flag20.ToString(mLang);
                        break;
                    // Number6 to Number20 continue the number series.
                    case HPV7Lib.FIELD_RESOURCE_NUMBER6:
                        retString = this.Number6.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER7:
                        retString = this.Number7.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER8:
                        retString = this.Number8.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER9:
                        retString = this.Number9.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER10:
                        retString = this.Number10.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER11:
                        retString = this.Number11.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER12:
                        retString = this.Number12.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER13:
                        retString = this.Number13.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER14:
                        retString = this.Number14.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER15:
                        retString = this.Number15.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER16:
                        retString = this.Number16.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER17:
                        retString = this.Number17.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER18:
                        retString = this.Number18.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER19:
                        retString = this.Number19.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_NUMBER20:
                        retString = this.Number20.ToString();
                        break;
                    // Start6 to Start10 continue the custom start series.
                    case HPV7Lib.FIELD_RESOURCE_START6:
                        retString = this.Start6.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START7:
                        retString = this.Start7.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START8:
                        retString = this.Start8.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START9:
                        retString = this.Start9.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START10:
                        retString = this.Start10.ToString(mPattern);
                        break;
                    // Text11 to Text30 continue the custom text series.
                    case HPV7Lib.FIELD_RESOURCE_TEXT11:
                        retString = this.Text11;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT12:
                        retString = this.Text12;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT13:
                        retString = this.Text13;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT14:
                        retString = this.Text14;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT15:
                        retString = this.Text15;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT16:
                        retString = this.Text16;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT17:
                        retString = this.Text17;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT18:
                        retString = this.Text18;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT19:
                        retString = this.Text19;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT20:
                        retString = this.Text20;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT21:
                        retString = this.Text21;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT22:
                        retString = this.Text22;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT23:
                        retString = this.Text23;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT24:
                        retString = this.Text24;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT25:
                        retString = this.Text25;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT26:
                        retString = this.Text26;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT27:
                        retString = this.Text27;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT28:
                        retString = this.Text28;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT29:
                        retString = this.Text29;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEXT30:
                        retString = this.Text30;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_PHONETICS:
                        retString = this.Phonetics;
                        break;
                    // AssignmentDelay takes the language like durations; AssignmentUnits below
                    // uses plain ToString.
                    case HPV7Lib.FIELD_RESOURCE_ASSIGNMENT_DELAY:
                        retString = this.AssignmentDelay.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ASSIGNMENT_UNITS:
                        retString = this.AssignmentUnits.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE_START:
                        retString = this.BaselineStart.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE_FINISH:
                        retString = this.BaselineFinish.ToString(mPattern);
                        break;
                    // Confirmed, ResponsePending, TeamStatusPending and UpdateNeeded are MPPBool
                    // values rendered with the language.
                    case HPV7Lib.FIELD_RESOURCE_CONFIRMED:
                        retString = this.Confirmed.ToString(mLang);
                        break;
                    // Finish and Start are the resource dates, shown with the date pattern.
                    case HPV7Lib.FIELD_RESOURCE_FINISH:
                        retString = this.Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_LEVELING_DELAY:
                        retString = this.LevelingDelay.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_RESPONSE_PENDING:
                        retString = this.ResponsePending.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_START:
                        retString = this.Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TEAM_STATUS_PENDING:
                        retString = this.TeamStatusPending.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_CV:
                        retString = this.CV.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_UPDATE_NEEDED:
                        retString = this.UpdateNeeded.ToString(mLang);
                        break;
                    // CostRateTable, Workgroup and Type use plain ToString, so their text comes
                    // from those types alone.
                    case HPV7Lib.FIELD_RESOURCE_COST_RATE_TABLE:
                        retString = this.CostRateTable.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_START:
                        retString = this.ActualStart.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_FINISH:
                        retString = this.ActualFinish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_WORKGROUP:
                        retString = this.Workgroup.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_PROJECT:
                        retString = this.Project;
                        break;
                    // OutlineCode1 to OutlineCode10 are returned as stored strings.
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE1:
                        retString = this.OutlineCode1;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE2:
                        retString = this.OutlineCode2;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE3:
                        retString = this.OutlineCode3;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE4:
                        retString = this.OutlineCode4;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE5:
                        retString = this.OutlineCode5;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE6:
                        retString = this.OutlineCode6;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE7:
                        retString = this.OutlineCode7;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE8:
                        retString = this.OutlineCode8;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE9:
                        retString = this.OutlineCode9;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_OUTLINE_CODE10:
                        retString = this.OutlineCode10;
                        break;
                    // MaterialLabel is returned for every resource type, with no material check.
                    case HPV7Lib.FIELD_RESOURCE_MATERIAL_LABEL:
                        retString = this.MaterialLabel;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_TYPE:
                        retString = this.Type.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_VAC:
                        retString = this.VAC.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_GROUP_BY_SUMMARY:
                        retString = this.GroupBySummary.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_WINDOWS_USER_ACCOUNT:
                        retString = this.WindowsUserAccount;
                        break;
                    // The numbered baseline cases go by baseline number, cost then finish, start
                    // and work, unlike the property declarations, which group by kind.
                    case HPV7Lib.FIELD_RESOURCE_BASELINE1_COST:
                        retString = this.Baseline1Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE1_FINISH:
                        retString = this.Baseline1Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE1_START:
                        retString = this.Baseline1Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE1_WORK:
                        retString = this.Baseline1Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE2_COST:
                        retString = this.Baseline2Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE2_FINISH:
                        retString = this.Baseline2Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE2_START:
                        retString = this.Baseline2Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE2_WORK:
                        retString = this.Baseline2Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE3_COST:
                        retString = this.Baseline3Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE3_FINISH:
                        retString = this.Baseline3Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE3_START:
                        retString = this.Baseline3Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE3_WORK:
                        retString = this.Baseline3Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE4_COST:
                        retString = this.Baseline4Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE4_FINISH:
                        retString = this.Baseline4Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE4_START:
                        retString = this.Baseline4Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE4_WORK:
                        retString = this.Baseline4Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE5_COST:
                        retString = this.Baseline5Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE5_FINISH:
                        retString = this.Baseline5Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE5_START:
                        retString = this.Baseline5Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE5_WORK:
                        retString = this.Baseline5Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE6_COST:
                        retString = this.Baseline6Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE6_FINISH:
                        retString = this.Baseline6Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE6_START:
                        retString = this.Baseline6Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE6_WORK:
                        retString = this.Baseline6Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE7_COST:
                        retString = this.Baseline7Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE7_FINISH:
                        retString = this.Baseline7Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE7_START:
                        retString = this.Baseline7Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE7_WORK:
                        retString = this.Baseline7Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE8_COST:
                        retString = this.Baseline8Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE8_FINISH:
                        retString = this.Baseline8Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE8_START:
                        retString = this.Baseline8Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE8_WORK:
                        retString = this.Baseline8Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE9_COST:
                        retString = this.Baseline9Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE9_FINISH:
                        retString = this.Baseline9Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE9_START:
                        retString = this.Baseline9Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE9_WORK:
                        retString = this.Baseline9Work.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE10_COST:
                        retString = this.Baseline10Cost.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE10_FINISH:
                        retString = this.Baseline10Finish.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE10_START:
                        retString = this.Baseline10Start.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_BASELINE10_WORK:
                        retString = this.Baseline10Work.ToString(mLang);
                        break;
                    // EnterpriseUniqueID is a plain int, so 0 renders as "0" and negatives are not
                    // hidden.
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_UID:
                        retString = this.EnterpriseUniqueID.ToString();
                        break;
                    // Enterprise costs, dates, durations, flags and numbers follow the same
                    // formatting rules as their non-enterprise counterparts.
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST1:
                        retString = this.EnterpriseCost1.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST2:
                        retString = this.EnterpriseCost2.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST3:
                        retString = this.EnterpriseCost3.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST4:
                        retString = this.EnterpriseCost4.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST5:
                        retString = this.EnterpriseCost5.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST6:
                        retString = this.EnterpriseCost6.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST7:
                        retString = this.EnterpriseCost7.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST8:
                        retString = this.EnterpriseCost8.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST9:
                        retString = this.EnterpriseCost9.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_COST10:
                        retString = this.EnterpriseCost10.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE1:
                        retString = this.EnterpriseDate1.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE2:
                        retString = this.EnterpriseDate2.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE3:
                        retString = this.EnterpriseDate3.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE4:
                        retString = this.EnterpriseDate4.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE5:
                        retString = this.EnterpriseDate5.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE6:
                        retString = this.EnterpriseDate6.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE7:
                        retString = this.EnterpriseDate7.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE8:
                        retString = this.EnterpriseDate8.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE9:
                        retString = this.EnterpriseDate9.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE10:
                        retString = this.EnterpriseDate10.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE11:
                        retString = this.EnterpriseDate11.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE12:
                        retString = this.EnterpriseDate12.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE13:
                        retString = this.EnterpriseDate13.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE14:
                        retString = this.EnterpriseDate14.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE15:
                        retString = this.EnterpriseDate15.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE16:
                        retString = this.EnterpriseDate16.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE17:
                        retString = this.EnterpriseDate17.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE18:
                        retString = this.EnterpriseDate18.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE19:
                        retString = this.EnterpriseDate19.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE20:
                        retString = this.EnterpriseDate20.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE21:
                        retString = this.EnterpriseDate21.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE22:
                        retString = this.EnterpriseDate22.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE23:
                        retString = this.EnterpriseDate23.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE24:
                        retString = this.EnterpriseDate24.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE25:
                        retString = this.EnterpriseDate25.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE26:
                        retString = this.EnterpriseDate26.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE27:
                        retString = this.EnterpriseDate27.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE28:
                        retString = this.EnterpriseDate28.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE29:
                        retString = this.EnterpriseDate29.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DATE30:
                        retString = this.EnterpriseDate30.ToString(mPattern);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION1:
                        retString = this.EnterpriseDuration1.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION2:
                        retString = this.EnterpriseDuration2.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION3:
                        retString = this.EnterpriseDuration3.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION4:
                        retString = this.EnterpriseDuration4.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION5:
                        retString = this.EnterpriseDuration5.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION6:
                        retString = this.EnterpriseDuration6.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION7:
                        retString = this.EnterpriseDuration7.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION8:
                        retString = this.EnterpriseDuration8.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION9:
                        retString = this.EnterpriseDuration9.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_DURATION10:
                        retString = this.EnterpriseDuration10.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG1:
                        retString = this.EnterpriseFlag1.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG2:
                        retString = this.EnterpriseFlag2.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG3:
                        retString = this.EnterpriseFlag3.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG4:
                        retString = this.EnterpriseFlag4.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG5:
                        retString = this.EnterpriseFlag5.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG6:
                        retString = this.EnterpriseFlag6.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG7:
                        retString = this.EnterpriseFlag7.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG8:
                        retString = this.EnterpriseFlag8.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG9:
                        retString = this.EnterpriseFlag9.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG10:
                        retString = this.EnterpriseFlag10.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG11:
                        retString = this.EnterpriseFlag11.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG12:
                        retString = this.EnterpriseFlag12.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG13:
                        retString = this.EnterpriseFlag13.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG14:
                        retString = this.EnterpriseFlag14.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG15:
                        retString = this.EnterpriseFlag15.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG16:
                        retString = this.EnterpriseFlag16.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG17:
                        retString = this.EnterpriseFlag17.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG18:
                        retString = this.EnterpriseFlag18.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG19:
                        retString = this.EnterpriseFlag19.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_FLAG20:
                        retString = this.EnterpriseFlag20.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER1:
                        retString = this.EnterpriseNumber1.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER2:
                        retString = this.EnterpriseNumber2.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER3:
                        retString = this.EnterpriseNumber3.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER4:
                        retString = this.EnterpriseNumber4.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER5:
                        retString = this.EnterpriseNumber5.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER6:
                        retString = this.EnterpriseNumber6.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER7:
                        retString = this.EnterpriseNumber7.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER8:
                        retString = this.EnterpriseNumber8.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER9:
                        retString = this.EnterpriseNumber9.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER10:
                        retString = this.EnterpriseNumber10.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER11:
                        retString = this.EnterpriseNumber11.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER12:
                        retString = this.EnterpriseNumber12.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER13:
                        retString = this.EnterpriseNumber13.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER14:
                        retString = this.EnterpriseNumber14.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER15:
                        retString = this.EnterpriseNumber15.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER16:
                        retString = this.EnterpriseNumber16.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER17:
                        retString = this.EnterpriseNumber17.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER18:
                        retString = this.EnterpriseNumber18.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER19:
                        retString = this.EnterpriseNumber19.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER20:
                        retString = this.EnterpriseNumber20.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER21:
                        retString = this.EnterpriseNumber21.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER22:
                        retString = this.EnterpriseNumber22.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER23:
                        retString = this.EnterpriseNumber23.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER24:
                        retString = this.EnterpriseNumber24.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER25:
                        retString = this.EnterpriseNumber25.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER26:
                        retString = this.EnterpriseNumber26.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER27:
                        retString = this.EnterpriseNumber27.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER28:
                        retString = this.EnterpriseNumber28.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER29:
                        retString = this.EnterpriseNumber29.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER30:
                        retString = this.EnterpriseNumber30.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER31:
                        retString = this.EnterpriseNumber31.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER32:
                        retString = this.EnterpriseNumber32.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER33:
                        retString = this.EnterpriseNumber33.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER34:
                        retString = this.EnterpriseNumber34.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER35:
                        retString = this.EnterpriseNumber35.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER36:
                        retString = this.EnterpriseNumber36.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER37:
                        retString = this.EnterpriseNumber37.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER38:
                        retString = this.EnterpriseNumber38.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER39:
                        retString = this.EnterpriseNumber39.ToString();
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_NUMBER40:
                        retString = this.EnterpriseNumber40.ToString();
                        break;
                    // Enterprise outline codes and texts are returned as stored strings.
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE1:
                        retString = this.EnterpriseResourceOutlineCode1;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE2:
                        retString = this.EnterpriseResourceOutlineCode2;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE3:
                        retString = this.EnterpriseResourceOutlineCode3;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE4:
                        retString = this.EnterpriseResourceOutlineCode4;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE5:
                        retString = this.EnterpriseResourceOutlineCode5;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE6:
                        retString = this.EnterpriseResourceOutlineCode6;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE7:
                        retString = this.EnterpriseResourceOutlineCode7;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE8:
                        retString = this.EnterpriseResourceOutlineCode8;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE9:
                        retString = this.EnterpriseResourceOutlineCode9;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE10:
                        retString = this.EnterpriseResourceOutlineCode10;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE11:
                        retString = this.EnterpriseResourceOutlineCode11;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE12:
                        retString = this.EnterpriseResourceOutlineCode12;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE13:
                        retString = this.EnterpriseResourceOutlineCode13;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE14:
                        retString = this.EnterpriseResourceOutlineCode14;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE15:
                        retString = this.EnterpriseResourceOutlineCode15;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE16:
                        retString = this.EnterpriseResourceOutlineCode16;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE17:
                        retString = this.EnterpriseResourceOutlineCode17;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE18:
                        retString = this.EnterpriseResourceOutlineCode18;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE19:
                        retString = this.EnterpriseResourceOutlineCode19;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE20:
                        retString = this.EnterpriseResourceOutlineCode20;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE21:
                        retString = this.EnterpriseResourceOutlineCode21;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE22:
                        retString = this.EnterpriseResourceOutlineCode22;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE23:
                        retString = this.EnterpriseResourceOutlineCode23;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE24:
                        retString = this.EnterpriseResourceOutlineCode24;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE25:
                        retString = this.EnterpriseResourceOutlineCode25;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE26:
                        retString = this.EnterpriseResourceOutlineCode26;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE27:
                        retString = this.EnterpriseResourceOutlineCode27;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE28:
                        retString = this.EnterpriseResourceOutlineCode28;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_RESOURCE_OUTLINE_CODE29:
                        retString = this.EnterpriseResourceOutlineCode29;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT1:
                        retString = this.EnterpriseText1;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT2:
                        retString = this.EnterpriseText2;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT3:
                        retString = this.EnterpriseText3;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT4:
                        retString = this.EnterpriseText4;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT5:
                        retString = this.EnterpriseText5;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT6:
                        retString = this.EnterpriseText6;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT7:
                        retString = this.EnterpriseText7;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT8:
                        retString = this.EnterpriseText8;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT9:
                        retString = this.EnterpriseText9;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT10:
                        retString = this.EnterpriseText10;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT11:
                        retString = this.EnterpriseText11;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT12:
                        retString = this.EnterpriseText12;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT13:
                        retString = this.EnterpriseText13;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT14:
                        retString = this.EnterpriseText14;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT15:
                        retString = this.EnterpriseText15;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT16:
                        retString = this.EnterpriseText16;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT17:
                        retString = this.EnterpriseText17;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT18:
                        retString = this.EnterpriseText18;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT19:
                        retString = this.EnterpriseText19;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT20:
                        retString = this.EnterpriseText20;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT21:
                        retString = this.EnterpriseText21;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT22:
                        retString = this.EnterpriseText22;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT23:
                        retString = this.EnterpriseText23;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT24:
                        retString = this.EnterpriseText24;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT25:
                        retString = this.EnterpriseText25;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT26:
                        retString = this.EnterpriseText26;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT27:
                        retString = this.EnterpriseText27;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT28:
                        retString = this.EnterpriseText28;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT29:
                        retString = this.EnterpriseText29;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT30:
                        retString = this.EnterpriseText30;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT31:
                        retString = this.EnterpriseText31;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT32:
                        retString = this.EnterpriseText32;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT33:
                        retString = this.EnterpriseText33;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT34:
                        retString = this.EnterpriseText34;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT35:
                        retString = this.EnterpriseText35;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT36:
                        retString = this.EnterpriseText36;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT37:
                        retString = this.EnterpriseText37;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT38:
                        retString = this.EnterpriseText38;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT39:
                        retString = this.EnterpriseText39;
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEXT40:
                        retString = this.EnterpriseText40;
                        break;
                    // The remaining MPPBool values all render with the language.
                    case HPV7Lib.FIELD_RESOURCE_GENERIC:
                        retString = this.Generic.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_BASE_CALENDAR:
                        retString = this.EnterpriseBaseCalendar.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_REQUIRED_VALUES:
                        retString = this.EnterpriseRequiredValues.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ENTERPRISE_TEAM_MEMBER:
                        retString = this.EnterpriseTeamMember.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_INACTIVE:
                        retString = this.Inactive.ToString(mLang);
                        break;
                    // The protected work values take the language but, unlike the overtime
                    // variants, are shown for material resources too.
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_WORK_PROTECTED:
                        retString = this.ActualWorkProtected.ToString(mLang);
                        break;
                    case HPV7Lib.FIELD_RESOURCE_ACTUAL_OVERTIME_WORK_PROTECTED:
                        retString = this.ActualOvertimeWorkProtected.ToString(mLang);
                        break;
                    // Created is shown with the date pattern; on the placeholder it holds the time
                    // the placeholder was built.
                    case HPV7Lib.FIELD_RESOURCE_CREATED:
                        retString = this.Created.ToString(mPattern);
                        break;
                    // These field ids always return empty text and never reach the MPPFields
                    // fallback in default. A new case for one of them must also remove it from
                    // this list, since C# rejects duplicate case labels.
                    case 86:
                    case 164:
                    case 340:
                    case 442:
                    case 690:
                    case 699:
                    case 700:
                    case 702:
                    case 704:
                    case 706:
                    case 708:
                    case 710:
                    case 712:
                    case 714:
                    case 716:
                    case 718:
                        break;
                    default:
                        // Any other id is looked up through MPPFields and shown with the value's
                        // own ToString, without pattern or language. A null value leaves the text
                        // empty.
                        object fieldValue = MPPFields.GetResourcePropertyValue(fieldid, this);
                        if (fieldValue != null)
                        {
                            retString = fieldValue.ToString();
                        }
                        break;
                }
            }
            catch { }
            // String properties such as Name or Text1 may be null; this step makes sure the method
            // never returns null.
            if (retString == null)
            {
                retString = "";
            }
            return retString;
        }

        /// <summary>
        /// Returns the minutes this resource can work on _date. It is 0 outside the availability
        /// window or when no resource calendar is set. Otherwise it is the calendar's working hours
        /// for that day, converted to minutes and scaled by Peak.Percent over 100, with each step
        /// cut to a whole number. Example: an 8-hour day gives 480 minutes, and with Peak.Percent
        /// at 50 the result is 240.
        /// </summary>
        internal int IsAvailable(DateTime _date)
        {
            // Both bounds are taken as dates at midnight, dropping any time of day they carried.
            DateTime afrom = this.AvailableFrom.Date;
            DateTime ato = this.AvailableTo.Date;
            // A year before 1984 is treated as an unset bound: AvailableFrom opens to MinValue and
            // AvailableTo to MaxValue, so a resource with neither set is available on every date
            // its calendar allows.
            if (afrom.Year < 1984)
                afrom = DateTime.MinValue;
            if (ato.Year < 1984)
                ato = DateTime.MaxValue;
            int retValue = 0;
            // The window is inclusive and compared on full ticks, so _date should be a midnight
            // date; 14:00 on the AvailableTo day is later than ato and gives 0. Without a resource
            // calendar the result is also 0.
            if ((afrom.Ticks <= _date.Ticks) && (ato.Ticks >= _date.Ticks) && (this.ResourceCalendar != null))
            {
                // IntervalTotal is multiplied by 60 and the cast drops any fraction of a minute;
                // 7.99 hours gives 479.
                retValue = (int)(ResourceCalendar.getCalHours(_date).IntervalTotal * 60);
                // The second cast also truncates. Example: 450 minutes at 33 percent gives 148.5,
                // stored as 148.
                retValue = (int)(retValue * Peak.Percent / 100);
            }
            return retValue;
        }

        /// <summary>
        /// True for an IsNull placeholder without reading Type; otherwise true only for WORK
        /// resources. A placeholder whose Type is null still returns true.
        /// </summary>
        public bool IsWork()
        {
            return this.IsNull || (this.Type.ResourceType == MPPResourceTypeEnum.WORK);
        }

        /// <summary>
        /// Shown with plain ToString; the Unassigned placeholder sets it to a zero value.
        /// </summary>
        public MPPAccrueAt AccrueAt
        {
            get { return this.m_AccrueAt; }
            set { this.m_AccrueAt = value; }
        }

        /// <summary>
        /// Recomputed by ResetActualsWorkCostPercentforResource as the sum of assignment actual
        /// costs, replacing any loaded value.
        /// </summary>
        public MPPCost ActualCost
        {
            get { return this.m_ActualCost; }
            set { this.m_ActualCost = value; }
        }

        /// <summary>
        /// Internal, like many properties below. From outside the assembly these are read as text
        /// through GetResourceFieldText.
        /// </summary>
        internal MPPDate ActualFinish
        {
            get { return this.m_ActualFinish; }
            set { this.m_ActualFinish = value; }
        }

        internal MPPCost ActualOvertimeCost
        {
            get { return this.m_ActualOvertimeCost; }
            set { this.m_ActualOvertimeCost = value; }
        }

        internal MPPWork ActualOvertimeWork
        {
            get { return this.m_ActualOvertimeWork; }
            set { this.m_ActualOvertimeWork = value; }
        }

        internal MPPWork ActualOvertimeWorkProtected
        {
            get { return this.m_ActualOvertimeWorkProtected; }
            set { this.m_ActualOvertimeWorkProtected = value; }
        }

        internal MPPDate ActualStart
        {
            get { return this.m_ActualStart; }
            set { this.m_ActualStart = value; }
        }

        /// <summary>
        /// Recomputed by ResetActualsWorkCostPercentforResource as the sum of assignment actual
        /// work.
        /// </summary>
        public MPPWork ActualWork
        {
            get { return this.m_ActualWork; }
            set { this.m_ActualWork = value; }
        }

        internal MPPWork ActualWorkProtected
        {
            get { return this.m_ActualWorkProtected; }
            set { this.m_ActualWorkProtected = value; }
        }

        internal MPPCost ACWP
        {
            get { return this.m_ACWP; }
            set { this.m_ACWP = value; }
        }

        /// <summary>
        /// Shown through ToString(mLang), like the other durations.
        /// </summary>
        internal MPPDuration AssignmentDelay
        {
            get { return this.m_AssignmentDelay; }
            set { this.m_AssignmentDelay = value; }
        }

        /// <summary>
        /// Public, unlike most assignment-level values here, which are internal.
        /// </summary>
        public MPPBool Assignment
        {
            get { return this.m_Assignment; }
            set { this.m_Assignment = value; }
        }

        /// <summary>
        /// No case in GetResourceFieldText reads this or AssignmentStart.
        /// </summary>
        internal MPPDate AssignmentFinish
        {
            get { return this.m_AssignmentFinish; }
            set { this.m_AssignmentFinish = value; }
        }

        internal MPPDate AssignmentStart
        {
            get { return this.m_AssignmentStart; }
            set { this.m_AssignmentStart = value; }
        }

        internal MPPPercent AssignmentUnits
        {
            get { return this.m_AssignmentUnits; }
            set { this.m_AssignmentUnits = value; }
        }

        /// <summary>
        /// Read by IsAvailable as the lower bound of the window and shown with the date pattern.
        /// </summary>
        public MPPDate AvailableFrom
        {
            get { return this.m_AvailableFrom; }
            set { this.m_AvailableFrom = value; }
        }

        /// <summary>
        /// Read by IsAvailable as the upper bound of the window; a year before 1984 removes that
        /// bound.
        /// </summary>
        public MPPDate AvailableTo
        {
            get { return this.m_AvailableTo; }
            set { this.m_AvailableTo = value; }
        }

        /// <summary>
        /// Getter and setter for the calendar the resource uses. No Validation is done.
        /// </summary>
        /// <returns>the name of taskbase calendar this resource has</returns>
        public string BaseCalendar
        {
            get { return this.m_BaseCalendar; }
            set { this.m_BaseCalendar = value; }
        }

        internal MPPCost BaselineCost
        {
            get { return this.m_BaselineCost; }
            set { this.m_BaselineCost = value; }
        }

        internal MPPDate BaselineFinish
        {
            get { return this.m_BaselineFinish; }
            set { this.m_BaselineFinish = value; }
        }

        internal MPPDate BaselineStart
        {
            get { return this.m_BaselineStart; }
            set { this.m_BaselineStart = value; }
        }

        internal MPPWork BaselineWork
        {
            get { return this.m_BaselineWork; }
            set { this.m_BaselineWork = value; }
        }

        /// <summary>
        /// Baseline1Cost to Baseline10Cost, then the Finish, Start and Work series below, are
        /// ten-element sets grouped by kind rather than by baseline number.
        /// </summary>
        internal MPPCost Baseline1Cost
        {
            get { return this.m_Baseline1Cost; }
            set { this.m_Baseline1Cost = value; }
        }

        internal MPPCost Baseline2Cost
        {
            get { return this.m_Baseline2Cost; }
            set { this.m_Baseline2Cost = value; }
        }

        internal MPPCost Baseline3Cost
        {
            get { return this.m_Baseline3Cost; }
            set { this.m_Baseline3Cost = value; }
        }

        internal MPPCost Baseline4Cost
        {
            get { return this.m_Baseline4Cost; }
            set { this.m_Baseline4Cost = value; }
        }

        internal MPPCost Baseline5Cost
        {
            get { return this.m_Baseline5Cost; }
            set { this.m_Baseline5Cost = value; }
        }

        internal MPPCost Baseline6Cost
        {
            get { return this.m_Baseline6Cost; }
            set { this.m_Baseline6Cost = value; }
        }

        internal MPPCost Baseline7Cost
        {
            get { return this.m_Baseline7Cost; }
            set { this.m_Baseline7Cost = value; }
        }

        internal MPPCost Baseline8Cost
        {
            get { return this.m_Baseline8Cost; }
            set { this.m_Baseline8Cost = value; }
        }

        internal MPPCost Baseline9Cost
        {
            get { return this.m_Baseline9Cost; }
            set { this.m_Baseline9Cost = value; }
        }

        internal MPPCost Baseline10Cost
        {
            get { return this.m_Baseline10Cost; }
            set { this.m_Baseline10Cost = value; }
        }

        internal MPPDate Baseline1Finish
        {
            get { return this.m_Baseline1Finish; }
            set { this.m_Baseline1Finish = value; }
        }

        internal MPPDate Baseline2Finish
        {
            get { return this.m_Baseline2Finish; }
            set { this.m_Baseline2Finish = value; }
        }

        internal MPPDate Baseline3Finish
        {
            get { return this.m_Baseline3Finish; }
            set { this.m_Baseline3Finish = value; }
        }

        internal MPPDate Baseline4Finish
        {
            get { return this.m_Baseline4Finish; }
            set { this.m_Baseline4Finish = value; }
        }

        internal MPPDate Baseline5Finish
        {
            get { return this.m_Baseline5Finish; }
            set { this.m_Baseline5Finish = value; }
        }

        internal MPPDate Baseline6Finish
        {
            get { return this.m_Baseline6Finish; }
            set { this.m_Baseline6Finish = value; }
        }

        internal MPPDate Baseline7Finish
        {
            get { return this.m_Baseline7Finish; }
            set { this.m_Baseline7Finish = value; }
        }

        internal MPPDate Baseline8Finish
        {
            get { return this.m_Baseline8Finish; }
            set { this.m_Baseline8Finish = value; }
        }

        internal MPPDate Baseline9Finish
        {
            get { return this.m_Baseline9Finish; }
            set { this.m_Baseline9Finish = value; }
        }

        internal MPPDate Baseline10Finish
        {
            get { return this.m_Baseline10Finish; }
            set { this.m_Baseline10Finish = value; }
        }

        internal MPPDate Baseline1Start
        {
            get { return this.m_Baseline1Start; }
            set { this.m_Baseline1Start = value; }
        }

        internal MPPDate Baseline2Start
        {
            get { return this.m_Baseline2Start; }
            set { this.m_Baseline2Start = value; }
        }

        internal MPPDate Baseline3Start
        {
            get { return this.m_Baseline3Start; }
            set { this.m_Baseline3Start = value; }
        }

        internal MPPDate Baseline4Start
        {
            get { return this.m_Baseline4Start; }
            set { this.m_Baseline4Start = value; }
        }

        internal MPPDate Baseline5Start
        {
            get { return this.m_Baseline5Start; }
            set { this.m_Baseline5Start = value; }
        }

        internal MPPDate Baseline6Start
        {
            get { return this.m_Baseline6Start; }
            set { this.m_Baseline6Start = value; }
        }

        internal MPPDate Baseline7Start
        {
            get { return this.m_Baseline7Start; }
            set { this.m_Baseline7Start = value; }
        }

        internal MPPDate Baseline8Start
        {
            get { return this.m_Baseline8Start; }
            set { this.m_Baseline8Start = value; }
        }

        internal MPPDate Baseline9Start
        {
            get { return this.m_Baseline9Start; }
            set { this.m_Baseline9Start = value; }
        }

        internal MPPDate Baseline10Start
        {
            get { return this.m_Baseline10Start; }
            set { this.m_Baseline10Start = value; }
        }

        internal MPPWork Baseline1Work
        {
            get { return this.m_Baseline1Work; }
            set { this.m_Baseline1Work = value; }
        }

        internal MPPWork Baseline2Work
        {
            get { return this.m_Baseline2Work; }
            set { this.m_Baseline2Work = value; }
        }

        internal MPPWork Baseline3Work
        {
            get { return this.m_Baseline3Work; }
            set { this.m_Baseline3Work = value; }
        }

        internal MPPWork Baseline4Work
        {
            get { return this.m_Baseline4Work; }
            set { this.m_Baseline4Work = value; }
        }

        internal MPPWork Baseline5Work
        {
            get { return this.m_Baseline5Work; }
            set { this.m_Baseline5Work = value; }
        }

        internal MPPWork Baseline6Work
        {
            get { return this.m_Baseline6Work; }
            set { this.m_Baseline6Work = value; }
        }

        internal MPPWork Baseline7Work
        {
            get { return this.m_Baseline7Work; }
            set { this.m_Baseline7Work = value; }
        }

        internal MPPWork Baseline8Work
        {
            get { return this.m_Baseline8Work; }
            set { this.m_Baseline8Work = value; }
        }

        internal MPPWork Baseline9Work
        {
            get { return this.m_Baseline9Work; }
            set { this.m_Baseline9Work = value; }
        }

        internal MPPWork Baseline10Work
        {
            get { return this.m_Baseline10Work; }
            set { this.m_Baseline10Work = value; }
        }

        internal MPPCost BCWP
        {
            get { return this.m_BCWP; }
            set { this.m_BCWP = value; }
        }

        internal MPPCost BCWS
        {
            get { return this.m_BCWS; }
            set { this.m_BCWS = value; }
        }

        /// <summary>
        /// Public, but GetResourceFieldText has no case for it, so its text comes from MPPFields.
        /// </summary>
        public MPPBookingType BookingType
        {
            get { return this.m_BookingType; }
            set { this.m_BookingType = value; }
        }

        /// <summary>
        /// Shown through ToString(mLang) by GetResourceFieldText.
        /// </summary>
        internal MPPBool CanLevel
        {
            get { return this.m_CanLevel; }
            set { this.m_CanLevel = value; }
        }

        /// <summary>
        /// Copied by Clone but not by fillResource.
        /// </summary>
        public string Code
        {
            get { return this.m_Code; }
            set { this.m_Code = value; }
        }

        /// <summary>
        /// Virtual, so a subclass can change it; DrawBar reads it through this property when
        /// deciding which assignments to draw on a row.
        /// </summary>
        public virtual bool Collapsed
        {
            get { return this.m_Collapsed; }
            set { this.m_Collapsed = value; }
        }

        internal MPPBool Confirmed
        {
            get { return this.m_Confirmed; }
            set { this.m_Confirmed = value; }
        }

        /// <summary>
        /// Replaced with a new MPPCost by ResetWorkCostTPDForResource.
        /// ResetActualsWorkCostPercentforResource reads it to derive RemainingCost.
        /// </summary>
        public MPPCost Cost
        {
            get { return this.m_Cost; }
            set { this.m_Cost = value; }
        }

        /// <summary>
        /// Clone copies this through its text form.
        /// </summary>
        public MPPCost CostPerUse
        {
            get { return this.m_CostPerUse; }
            set { this.m_CostPerUse = value; }
        }

        /// <summary>
        /// Public, and shown with plain ToString.
        /// </summary>
        public MPPCostRateTable CostRateTable
        {
            get { return this.m_CostRateTable; }
            set { this.m_CostRateTable = value; }
        }

        internal MPPCost CostVariance
        {
            get { return this.m_CostVariance; }
            set { this.m_CostVariance = value; }
        }

        /// <summary>
        /// Cost1 to Cost10 are the custom costs the Unassigned constructor sets to zero.
        /// </summary>
        internal MPPCost Cost1
        {
            get { return this.m_Cost1; }
            set { this.m_Cost1 = value; }
        }

        internal MPPCost Cost2
        {
            get { return this.m_Cost2; }
            set { this.m_Cost2 = value; }
        }

        internal MPPCost Cost3
        {
            get { return this.m_Cost3; }
            set { this.m_Cost3 = value; }
        }

        internal MPPCost Cost4
        {
            get { return this.m_Cost4; }
            set { this.m_Cost4 = value; }
        }

        internal MPPCost Cost5
        {
            get { return this.m_Cost5; }
            set { this.m_Cost5 = value; }
        }

        internal MPPCost Cost6
        {
            get { return this.m_Cost6; }
            set { this.m_Cost6 = value; }
        }

        internal MPPCost Cost7
        {
            get { return this.m_Cost7; }
            set { this.m_Cost7 = value; }
        }

        internal MPPCost Cost8
        {
            get { return this.m_Cost8; }
            set { this.m_Cost8 = value; }
        }

        internal MPPCost Cost9
        {
            get { return this.m_Cost9; }
            set { this.m_Cost9 = value; }
        }

        internal MPPCost Cost10
        {
            get { return this.m_Cost10; }
            set { this.m_Cost10 = value; }
        }

        /// <summary>
        /// Set to DateTime.Now on the Unassigned placeholder.
        /// </summary>
        internal MPPDate Created
        {
            get { return this.m_Created; }
            set { this.m_Created = value; }
        }

        internal MPPCost CV
        {
            get { return this.m_CV; }
            set { this.m_CV = value; }
        }

        /// <summary>
        /// Date1 to Date10 are custom dates shown with the date pattern.
        /// </summary>
        internal MPPDate Date1
        {
            get { return this.m_Date1; }
            set { this.m_Date1 = value; }
        }

        internal MPPDate Date2
        {
            get { return this.m_Date2; }
            set { this.m_Date2 = value; }
        }

        internal MPPDate Date3
        {
            get { return this.m_Date3; }
            set { this.m_Date3 = value; }
        }

        internal MPPDate Date4
        {
            get { return this.m_Date4; }
            set { this.m_Date4 = value; }
        }

        internal MPPDate Date5
        {
            get { return this.m_Date5; }
            set { this.m_Date5 = value; }
        }

        internal MPPDate Date6
        {
            get { return this.m_Date6; }
            set { this.m_Date6 = value; }
        }

        internal MPPDate Date7
        {
            get { return this.m_Date7; }
            set { this.m_Date7 = value; }
        }

        internal MPPDate Date8
        {
            get { return this.m_Date8; }
            set { this.m_Date8 = value; }
        }

        internal MPPDate Date9
        {
            get { return this.m_Date9; }
            set { this.m_Date9 = value; }
        }

        internal MPPDate Date10
        {
            get { return this.m_Date10; }
            set { this.m_Date10 = value; }
        }

        /// <summary>
        /// Duration1 to Duration10 are custom durations shown with the language.
        /// </summary>
        internal MPPDuration Duration1
        {
            get { return this.m_Duration1; }
            set { this.m_Duration1 = value; }
        }

        internal MPPDuration Duration2
        {
            get { return this.m_Duration2; }
            set { this.m_Duration2 = value; }
        }

        internal MPPDuration Duration3
        {
            get { return this.m_Duration3; }
            set { this.m_Duration3 = value; }
        }

        internal MPPDuration Duration4
        {
            get { return this.m_Duration4; }
            set { this.m_Duration4 = value; }
        }

        internal MPPDuration Duration5
        {
            get { return this.m_Duration5; }
            set { this.m_Duration5 = value; }
        }

        internal MPPDuration Duration6
        {
            get { return this.m_Duration6; }
            set { this.m_Duration6 = value; }
        }

        internal MPPDuration Duration7
        {
            get { return this.m_Duration7; }
            set { this.m_Duration7 = value; }
        }

        internal MPPDuration Duration8
        {
            get { return this.m_Duration8; }
            set { this.m_Duration8 = value; }
        }

        internal MPPDuration Duration9
        {
            get { return this.m_Duration9; }
            set { this.m_Duration9 = value; }
        }

        internal MPPDuration Duration10
        {
            get { return this.m_Duration10; }
            set { this.m_Duration10 = value; }
        }

        /// <summary>
        /// Public and returned as stored.
        /// </summary>
        public string EmailAddress
        {
            get { return this.m_EmailAddress; }
            set { this.m_EmailAddress = value; }
        }

        internal MPPBool EnterpriseBaseCalendar
        {
            get { return this.m_EnterpriseBaseCalendar; }
            set { this.m_EnterpriseBaseCalendar = value; }
        }

        /// <summary>
        /// The enterprise properties below are all internal plain getters and setters, with no
        /// checks or side effects.
        /// </summary>
        internal MPPCost EnterpriseCost1
        {
            get { return this.m_EnterpriseCost1; }
            set { this.m_EnterpriseCost1 = value; }
        }

        internal MPPCost EnterpriseCost2
        {
            get { return this.m_EnterpriseCost2; }
            set { this.m_EnterpriseCost2 = value; }
        }

        internal MPPCost EnterpriseCost3
        {
            get { return this.m_EnterpriseCost3; }
            set { this.m_EnterpriseCost3 = value; }
        }

        internal MPPCost EnterpriseCost4
        {
            get { return this.m_EnterpriseCost4; }
            set { this.m_EnterpriseCost4 = value; }
        }

        internal MPPCost EnterpriseCost5
        {
            get { return this.m_EnterpriseCost5; }
            set { this.m_EnterpriseCost5 = value; }
        }

        internal MPPCost EnterpriseCost6
        {
            get { return this.m_EnterpriseCost6; }
            set { this.m_EnterpriseCost6 = value; }
        }

        internal MPPCost EnterpriseCost7
        {
            get { return this.m_EnterpriseCost7; }
            set { this.m_EnterpriseCost7 = value; }
        }

        internal MPPCost EnterpriseCost8
        {
            get { return this.m_EnterpriseCost8; }
            set { this.m_EnterpriseCost8 = value; }
        }

        internal MPPCost EnterpriseCost9
        {
            get { return this.m_EnterpriseCost9; }
            set { this.m_EnterpriseCost9 = value; }
        }

        internal MPPCost EnterpriseCost10
        {
            get { return this.m_EnterpriseCost10; }
            set { this.m_EnterpriseCost10 = value; }
        }

        internal MPPDate EnterpriseDate1
        {
            get { return this.m_EnterpriseDate1; }
            set { this.m_EnterpriseDate1 = value; }
        }

        internal MPPDate EnterpriseDate2
        {
            get { return this.m_EnterpriseDate2; }
            set { this.m_EnterpriseDate2 = value; }
        }

        internal MPPDate EnterpriseDate3
        {
            get { return this.m_EnterpriseDate3; }
            set { this.m_EnterpriseDate3 = value; }
        }

        internal MPPDate EnterpriseDate4
        {
            get { return this.m_EnterpriseDate4; }
            set { this.m_EnterpriseDate4 = value; }
        }

        internal MPPDate EnterpriseDate5
        {
            get { return this.m_EnterpriseDate5; }
            set { this.m_EnterpriseDate5 = value; }
        }

        internal MPPDate EnterpriseDate6
        {
            get { return this.m_EnterpriseDate6; }
            set { this.m_EnterpriseDate6 = value; }
        }

        internal MPPDate EnterpriseDate7
        {
            get { return this.m_EnterpriseDate7; }
            set { this.m_EnterpriseDate7 = value; }
        }

        internal MPPDate EnterpriseDate8
        {
            get { return this.m_EnterpriseDate8; }
            set { this.m_EnterpriseDate8 = value; }
        }

        internal MPPDate EnterpriseDate9
        {
            get { return this.m_EnterpriseDate9; }
            set { this.m_EnterpriseDate9 = value; }
        }

        internal MPPDate EnterpriseDate10
        {
            get { return this.m_EnterpriseDate10; }
            set { this.m_EnterpriseDate10 = value; }
        }

        internal MPPDate EnterpriseDate11
        {
            get { return this.m_EnterpriseDate11; }
            set { this.m_EnterpriseDate11 = value; }
        }

        internal MPPDate EnterpriseDate12
        {
            get { return this.m_EnterpriseDate12; }
            set { this.m_EnterpriseDate12 = value; }
        }

        internal MPPDate EnterpriseDate13
        {
            get { return this.m_EnterpriseDate13; }
            set { this.m_EnterpriseDate13 = value; }
        }

        internal MPPDate EnterpriseDate14
        {
            get { return this.m_EnterpriseDate14; }
            set { this.m_EnterpriseDate14 = value; }
        }

        internal MPPDate EnterpriseDate15
        {
            get { return this.m_EnterpriseDate15; }
            set { this.m_EnterpriseDate15 = value; }
        }

        internal MPPDate EnterpriseDate16
        {
            get { return this.m_EnterpriseDate16; }
            set { this.m_EnterpriseDate16 = value; }
        }

        internal MPPDate EnterpriseDate17
        {
            get { return this.m_EnterpriseDate17; }
            set { this.m_EnterpriseDate17 = value; }
        }

        internal MPPDate EnterpriseDate18
        {
            get { return this.m_EnterpriseDate18; }
            set { this.m_EnterpriseDate18 = value; }
        }

        internal MPPDate EnterpriseDate19
        {
            get { return this.m_EnterpriseDate19; }
            set { this.m_EnterpriseDate19 = value; }
        }

        internal MPPDate EnterpriseDate20
        {
            get { return this.m_EnterpriseDate20; }
            set { this.m_EnterpriseDate20 = value; }
        }

        internal MPPDate EnterpriseDate21
        {
            get { return this.m_EnterpriseDate21; }
            set { this.m_EnterpriseDate21 = value; }
        }

        internal MPPDate EnterpriseDate22
        {
            get { return this.m_EnterpriseDate22; }
            set { this.m_EnterpriseDate22 = value; }
        }

        internal MPPDate EnterpriseDate23
        {
            get { return this.m_EnterpriseDate23; }
            set { this.m_EnterpriseDate23 = value; }
        }

        internal MPPDate EnterpriseDate24
        {
            get { return this.m_EnterpriseDate24; }
            set { this.m_EnterpriseDate24 = value; }
        }

        internal MPPDate EnterpriseDate25
        {
            get { return this.m_EnterpriseDate25; }
            set { this.m_EnterpriseDate25 = value; }
        }

        internal MPPDate EnterpriseDate26
        {
            get { return this.m_EnterpriseDate26; }
            set { this.m_EnterpriseDate26 = value; }
        }

        internal MPPDate EnterpriseDate27
        {
            get { return this.m_EnterpriseDate27; }
            set { this.m_EnterpriseDate27 = value; }
        }

        internal MPPDate EnterpriseDate28
        {
            get { return this.m_EnterpriseDate28; }
            set { this.m_EnterpriseDate28 = value; }
        }

        internal MPPDate EnterpriseDate29
        {
            get { return this.m_EnterpriseDate29; }
            set { this.m_EnterpriseDate29 = value; }
        }

        internal MPPDate EnterpriseDate30
        {
            get { return this.m_EnterpriseDate30; }
            set { this.m_EnterpriseDate30 = value; }
        }

        internal MPPDuration EnterpriseDuration1
        {
            get { return this.m_EnterpriseDuration1; }
            set { this.m_EnterpriseDuration1 = value; }
        }

        internal MPPDuration EnterpriseDuration2
        {
            get { return this.m_EnterpriseDuration2; }
            set { this.m_EnterpriseDuration2 = value; }
        }

        internal MPPDuration EnterpriseDuration3
        {
            get { return this.m_EnterpriseDuration3; }
            set { this.m_EnterpriseDuration3 = value; }
        }

        internal MPPDuration EnterpriseDuration4
        {
            get { return this.m_EnterpriseDuration4; }
            set { this.m_EnterpriseDuration4 = value; }
        }

        internal MPPDuration EnterpriseDuration5
        {
            get { return this.m_EnterpriseDuration5; }
            set { this.m_EnterpriseDuration5 = value; }
        }

        internal MPPDuration EnterpriseDuration6
        {
            get { return this.m_EnterpriseDuration6; }
            set { this.m_EnterpriseDuration6 = value; }
        }

        internal MPPDuration EnterpriseDuration7
        {
            get { return this.m_EnterpriseDuration7; }
            set { this.m_EnterpriseDuration7 = value; }
        }

        internal MPPDuration EnterpriseDuration8
        {
            get { return this.m_EnterpriseDuration8; }
            set { this.m_EnterpriseDuration8 = value; }
        }

        internal MPPDuration EnterpriseDuration9
        {
            get { return this.m_EnterpriseDuration9; }
            set { this.m_EnterpriseDuration9 = value; }
        }

        internal MPPDuration EnterpriseDuration10
        {
            get { return this.m_EnterpriseDuration10; }
            set { this.m_EnterpriseDuration10 = value; }
        }

        internal MPPBool EnterpriseFlag1
        {
            get { return this.m_EnterpriseFlag1; }
            set { this.m_EnterpriseFlag1 = value; }
        }

        internal MPPBool EnterpriseFlag2
        {
            get { return this.m_EnterpriseFlag2; }
            set { this.m_EnterpriseFlag2 = value; }
        }

        internal MPPBool EnterpriseFlag3
        {
            get { return this.m_EnterpriseFlag3; }
            set { this.m_EnterpriseFlag3 = value; }
        }

        internal MPPBool EnterpriseFlag4
        {
            get { return this.m_EnterpriseFlag4; }
            set { this.m_EnterpriseFlag4 = value; }
        }

        internal MPPBool EnterpriseFlag5
        {
            get { return this.m_EnterpriseFlag5; }
            set { this.m_EnterpriseFlag5 = value; }
        }

        internal MPPBool EnterpriseFlag6
        {
            get { return this.m_EnterpriseFlag6; }
            set { this.m_EnterpriseFlag6 = value; }
        }

        internal MPPBool EnterpriseFlag7
        {
            get { return this.m_EnterpriseFlag7; }
            set { this.m_EnterpriseFlag7 = value; }
        }

        internal MPPBool EnterpriseFlag8
        {
            get { return this.m_EnterpriseFlag8; }
            set { this.m_EnterpriseFlag8 = value; }
        }

        internal MPPBool EnterpriseFlag9
        {
            get { return this.m_EnterpriseFlag9; }
            set { this.m_EnterpriseFlag9 = value; }
        }

        internal MPPBool EnterpriseFlag10
        {
            get { return this.m_EnterpriseFlag10; }
            set { this.m_EnterpriseFlag10 = value; }
        }

        internal MPPBool EnterpriseFlag11
        {
            get { return this.m_EnterpriseFlag11; }
            set { this.m_EnterpriseFlag11 = value; }
        }

        internal MPPBool EnterpriseFlag12
        {
            get { return this.m_EnterpriseFlag12; }
            set { this.m_EnterpriseFlag12 = value; }
        }

        internal MPPBool EnterpriseFlag13
        {
            get { return this.m_EnterpriseFlag13; }
            set { this.m_EnterpriseFlag13 = value; }
        }

        internal MPPBool EnterpriseFlag14
        {
            get { return this.m_EnterpriseFlag14; }
            set { this.m_EnterpriseFlag14 = value; }
        }

        internal MPPBool EnterpriseFlag15
        {
            get { return this.m_EnterpriseFlag15; }
            set { this.m_EnterpriseFlag15 = value; }
        }

        internal MPPBool EnterpriseFlag16
        {
            get { return this.m_EnterpriseFlag16; }
            set { this.m_EnterpriseFlag16 = value; }
        }

        internal MPPBool EnterpriseFlag17
        {
            get { return this.m_EnterpriseFlag17; }
            set { this.m_EnterpriseFlag17 = value; }
        }

        internal MPPBool EnterpriseFlag18
        {
            get { return this.m_EnterpriseFlag18; }
            set { this.m_EnterpriseFlag18 = value; }
        }

        internal MPPBool EnterpriseFlag19
        {
            get { return this.m_EnterpriseFlag19; }
            set { this.m_EnterpriseFlag19 = value; }
        }

        internal MPPBool EnterpriseFlag20
        {
            get { return this.m_EnterpriseFlag20; }
            set { this.m_EnterpriseFlag20 = value; }
        }

        internal MPPNumber EnterpriseNumber1
        {
            get { return this.m_EnterpriseNumber1; }
            set { this.m_EnterpriseNumber1 = value; }
        }

        internal MPPNumber EnterpriseNumber2
        {
            get { return this.m_EnterpriseNumber2; }
            set { this.m_EnterpriseNumber2 = value; }
        }

        internal MPPNumber EnterpriseNumber3
        {
            get { return this.m_EnterpriseNumber3; }
            set { this.m_EnterpriseNumber3 = value; }
        }

        internal MPPNumber EnterpriseNumber4
        {
            get { return this.m_EnterpriseNumber4; }
            set { this.m_EnterpriseNumber4 = value; }
        }

        internal MPPNumber EnterpriseNumber5
        {
            get { return this.m_EnterpriseNumber5; }
            set { this.m_EnterpriseNumber5 = value; }
        }

        internal MPPNumber EnterpriseNumber6
        {
            get { return this.m_EnterpriseNumber6; }
            set { this.m_EnterpriseNumber6 = value; }
        }

        internal MPPNumber EnterpriseNumber7
        {
            get { return this.m_EnterpriseNumber7; }
            set { this.m_EnterpriseNumber7 = value; }
        }

        internal MPPNumber EnterpriseNumber8
        {
            get { return this.m_EnterpriseNumber8; }
            set { this.m_EnterpriseNumber8 = value; }
        }

        internal MPPNumber EnterpriseNumber9
        {
            get { return this.m_EnterpriseNumber9; }
            set { this.m_EnterpriseNumber9 = value; }
        }

        internal MPPNumber EnterpriseNumber10
        {
            get { return this.m_EnterpriseNumber10; }
            set { this.m_EnterpriseNumber10 = value; }
        }

        internal MPPNumber EnterpriseNumber11
        {
            get { return this.m_EnterpriseNumber11; }
            set { this.m_EnterpriseNumber11 = value; }
        }

        internal MPPNumber EnterpriseNumber12
        {
            get { return this.m_EnterpriseNumber12; }
            set { this.m_EnterpriseNumber12 = value; }
        }

        internal MPPNumber EnterpriseNumber13
        {
            get { return this.m_EnterpriseNumber13; }
            set { this.m_EnterpriseNumber13 = value; }
        }

        internal MPPNumber EnterpriseNumber14
        {
            get { return this.m_EnterpriseNumber14; }
            set { this.m_EnterpriseNumber14 = value; }
        }

        internal MPPNumber EnterpriseNumber15
        {
            get { return this.m_EnterpriseNumber15; }
            set { this.m_EnterpriseNumber15 = value; }
        }

        internal MPPNumber EnterpriseNumber16
        {
            get { return this.m_EnterpriseNumber16; }
            set { this.m_EnterpriseNumber16 = value; }
        }

        internal MPPNumber EnterpriseNumber17
        {
            get { return this.m_EnterpriseNumber17; }
            set { this.m_EnterpriseNumber17 = value; }
        }

        internal MPPNumber EnterpriseNumber18
        {
            get { return this.m_EnterpriseNumber18; }
            set { this.m_EnterpriseNumber18 = value; }
        }

        internal MPPNumber EnterpriseNumber19
        {
            get { return this.m_EnterpriseNumber19; }
            set { this.m_EnterpriseNumber19 = value; }
        }

        internal MPPNumber EnterpriseNumber20
        {
            get { return this.m_EnterpriseNumber20; }
            set { this.m_EnterpriseNumber20 = value; }
        }

        internal MPPNumber EnterpriseNumber21
        {
            get { return this.m_EnterpriseNumber21; }
            set { this.m_EnterpriseNumber21 = value; }
        }

        internal MPPNumber EnterpriseNumber22
        {
            get { return this.m_EnterpriseNumber22; }
            set { this.m_EnterpriseNumber22 = value; }
        }

        internal MPPNumber EnterpriseNumber23
        {
            get { return this.m_EnterpriseNumber23; }
            set { this.m_EnterpriseNumber23 = value; }
        }

        internal MPPNumber EnterpriseNumber24
        {
            get { return this.m_EnterpriseNumber24; }
            set { this.m_EnterpriseNumber24 = value; }
        }

        internal MPPNumber EnterpriseNumber25
        {
            get { return this.m_EnterpriseNumber25; }
            set { this.m_EnterpriseNumber25 = value; }
        }

        internal MPPNumber EnterpriseNumber26
        {
            get { return this.m_EnterpriseNumber26; }
            set { this.m_EnterpriseNumber26 = value; }
        }

        internal MPPNumber EnterpriseNumber27
        {
            get { return this.m_EnterpriseNumber27; }
            set { this.m_EnterpriseNumber27 = value; }
        }

        internal MPPNumber EnterpriseNumber28
        {
            get { return this.m_EnterpriseNumber28; }
            set { this.m_EnterpriseNumber28 = value; }
        }

        internal MPPNumber EnterpriseNumber29
        {
            get { return this.m_EnterpriseNumber29; }
            set { this.m_EnterpriseNumber29 = value; }
        }

        internal MPPNumber EnterpriseNumber30
        {
            get { return this.m_EnterpriseNumber30; }
            set { this.m_EnterpriseNumber30 = value; }
        }

        internal MPPNumber EnterpriseNumber31
        {
            get { return this.m_EnterpriseNumber31; }
            set { this.m_EnterpriseNumber31 = value; }
        }

        internal MPPNumber EnterpriseNumber32
        {
            get { return this.m_EnterpriseNumber32; }
            set { this.m_EnterpriseNumber32 = value; }
        }

        internal MPPNumber EnterpriseNumber33
        {
            get { return this.m_EnterpriseNumber33; }
            set { this.m_EnterpriseNumber33 = value; }
        }

        internal MPPNumber EnterpriseNumber34
        {
            get { return this.m_EnterpriseNumber34; }
            set { this.m_EnterpriseNumber34 = value; }
        }

        internal MPPNumber EnterpriseNumber35
        {
            get { return this.m_EnterpriseNumber35; }
            set { this.m_EnterpriseNumber35 = value; }
        }

        internal MPPNumber EnterpriseNumber36
        {
            get { return this.m_EnterpriseNumber36; }
            set { this.m_EnterpriseNumber36 = value; }
        }

        internal MPPNumber EnterpriseNumber37
        {
            get { return this.m_EnterpriseNumber37; }
            set { this.m_EnterpriseNumber37 = value; }
        }

        internal MPPNumber EnterpriseNumber38
        {
            get { return this.m_EnterpriseNumber38; }
            set { this.m_EnterpriseNumber38 = value; }
        }

        internal MPPNumber EnterpriseNumber39
        {
            get { return this.m_EnterpriseNumber39; }
            set { this.m_EnterpriseNumber39 = value; }
        }

        internal MPPNumber EnterpriseNumber40
        {
            get { return this.m_EnterpriseNumber40; }
            set { this.m_EnterpriseNumber40 = value; }
        }

        internal MPPBool EnterpriseRequiredValues
        {
            get { return this.m_EnterpriseRequiredValues; }
            set { this.m_EnterpriseRequiredValues = value; }
        }

        internal string EnterpriseResourceOutlineCode1
        {
            get { return this.m_EnterpriseResourceOutlineCode1; }
            set { this.m_EnterpriseResourceOutlineCode1 = value; }
        }

        internal string EnterpriseResourceOutlineCode2
        {
            get { return this.m_EnterpriseResourceOutlineCode2; }
            set { this.m_EnterpriseResourceOutlineCode2 = value; }
        }

        internal string EnterpriseResourceOutlineCode3
        {
            get { return this.m_EnterpriseResourceOutlineCode3; }
            set { this.m_EnterpriseResourceOutlineCode3 = value; }
        }

        internal string EnterpriseResourceOutlineCode4
        {
            get { return this.m_EnterpriseResourceOutlineCode4; }
            set { this.m_EnterpriseResourceOutlineCode4 = value; }
        }

        internal string EnterpriseResourceOutlineCode5
        {
            get { return this.m_EnterpriseResourceOutlineCode5; }
            set { this.m_EnterpriseResourceOutlineCode5 = value; }
        }

        internal string EnterpriseResourceOutlineCode6
        {
            get { return this.m_EnterpriseResourceOutlineCode6; }
            set { this.m_EnterpriseResourceOutlineCode6 = value; }
        }

        internal string EnterpriseResourceOutlineCode7
        {
            get { return this.m_EnterpriseResourceOutlineCode7; }
            set { this.m_EnterpriseResourceOutlineCode7 = value; }
        }

        internal string EnterpriseResourceOutlineCode8
        {
            get { return this.m_EnterpriseResourceOutlineCode8; }
            set { this.m_EnterpriseResourceOutlineCode8 = value; }
        }

        internal string EnterpriseResourceOutlineCode9
        {
            get { return this.m_EnterpriseResourceOutlineCode9; }
            set { this.m_EnterpriseResourceOutlineCode9 = value; }
        }

        internal string EnterpriseResourceOutlineCode10
        {
            get { return this.m_EnterpriseResourceOutlineCode10; }
            set { this.m_EnterpriseResourceOutlineCode10 = value; }
        }

        internal string EnterpriseResourceOutlineCode11
        {
            get { return this.m_EnterpriseResourceOutlineCode11; }
            set { this.m_EnterpriseResourceOutlineCode11 = value; }
        }

        internal string EnterpriseResourceOutlineCode12
        {
            get { return this.m_EnterpriseResourceOutlineCode12; }
            set { this.m_EnterpriseResourceOutlineCode12 = value; }
        }

        internal string EnterpriseResourceOutlineCode13
        {
            get { return this.m_EnterpriseResourceOutlineCode13; }
            set { this.m_EnterpriseResourceOutlineCode13 = value; }
        }

        internal string EnterpriseResourceOutlineCode14
        {
            get { return this.m_EnterpriseResourceOutlineCode14; }
            set { this.m_EnterpriseResourceOutlineCode14 = value; }
        }

        internal string EnterpriseResourceOutlineCode15
        {
            get { return this.m_EnterpriseResourceOutlineCode15; }
            set { this.m_EnterpriseResourceOutlineCode15 = value; }
        }

        internal string EnterpriseResourceOutlineCode16
        {
            get { return this.m_EnterpriseResourceOutlineCode16; }
            set { this.m_EnterpriseResourceOutlineCode16 = value; }
        }

        internal string EnterpriseResourceOutlineCode17
        {
            get { return this.m_EnterpriseResourceOutlineCode17; }
            set { this.m_EnterpriseResourceOutlineCode17 = value; }
        }

        internal string EnterpriseResourceOutlineCode18
        {
            get { return this.m_EnterpriseResourceOutlineCode18; }
            set { this.m_EnterpriseResourceOutlineCode18 = value; }
        }

        internal string EnterpriseResourceOutlineCode19
        {
            get { return this.m_EnterpriseResourceOutlineCode19; }
            set { this.m_EnterpriseResourceOutlineCode19 = value; }
        }

        internal string EnterpriseResourceOutlineCode20
        {
            get { return this.m_EnterpriseResourceOutlineCode20; }
            set { this.m_EnterpriseResourceOutlineCode20 = value; }
        }

        internal string EnterpriseResourceOutlineCode21
        {
            get { return this.m_EnterpriseResourceOutlineCode21; }
            set { this.m_EnterpriseResourceOutlineCode21 = value; }
        }

        internal string EnterpriseResourceOutlineCode22
        {
            get { return this.m_EnterpriseResourceOutlineCode22; }
            set { this.m_EnterpriseResourceOutlineCode22 = value; }
        }

        internal string EnterpriseResourceOutlineCode23
        {
            get { return this.m_EnterpriseResourceOutlineCode23; }
            set { this.m_EnterpriseResourceOutlineCode23 = value; }
        }

        internal string EnterpriseResourceOutlineCode24
        {
            get { return this.m_EnterpriseResourceOutlineCode24; }
            set { this.m_EnterpriseResourceOutlineCode24 = value; }
        }

        internal string EnterpriseResourceOutlineCode25
        {
            get { return this.m_EnterpriseResourceOutlineCode25; }
            set { this.m_EnterpriseResourceOutlineCode25 = value; }
        }

        internal string EnterpriseResourceOutlineCode26
        {
            get { return this.m_EnterpriseResourceOutlineCode26; }
            set { this.m_EnterpriseResourceOutlineCode26 = value; }
        }

        internal string EnterpriseResourceOutlineCode27
        {
            get { return this.m_EnterpriseResourceOutlineCode27; }
            set { this.m_EnterpriseResourceOutlineCode27 = value; }
        }

        internal string EnterpriseResourceOutlineCode28
        {
            get { return this.m_EnterpriseResourceOutlineCode28; }
            set { this.m_EnterpriseResourceOutlineCode28 = value; }
        }

        internal string EnterpriseResourceOutlineCode29
        {
            get { return this.m_EnterpriseResourceOutlineCode29; }
            set { this.m_EnterpriseResourceOutlineCode29 = value; }
        }

        internal MPPBool EnterpriseTeamMember
        {
            get { return this.m_EnterpriseTeamMember; }
            set { this.m_EnterpriseTeamMember = value; }
        }

        internal string EnterpriseText1
        {
            get { return this.m_EnterpriseText1; }
            set { this.m_EnterpriseText1 = value; }
        }

        internal string EnterpriseText2
        {
            get { return this.m_EnterpriseText2; }
            set { this.m_EnterpriseText2 = value; }
        }

        internal string EnterpriseText3
        {
            get { return this.m_EnterpriseText3; }
            set { this.m_EnterpriseText3 = value; }
        }

        internal string EnterpriseText4
        {
            get { return this.m_EnterpriseText4; }
            set { this.m_EnterpriseText4 = value; }
        }

        internal string EnterpriseText5
        {
            get { return this.m_EnterpriseText5; }
            set { this.m_EnterpriseText5 = value; }
        }

        internal string EnterpriseText6
        {
            get { return this.m_EnterpriseText6; }
            set { this.m_EnterpriseText6 = value; }
        }

        internal string EnterpriseText7
        {
            get { return this.m_EnterpriseText7; }
            set { this.m_EnterpriseText7 = value; }
        }

        internal string EnterpriseText8
        {
            get { return this.m_EnterpriseText8; }
            set { this.m_EnterpriseText8 = value; }
        }

        internal string EnterpriseText9
        {
            get { return this.m_EnterpriseText9; }
            set { this.m_EnterpriseText9 = value; }
        }

        internal string EnterpriseText10
        {
            get { return this.m_EnterpriseText10; }
            set { this.m_EnterpriseText10 = value; }
        }

        internal string EnterpriseText11
        {
            get { return this.m_EnterpriseText11; }
            set { this.m_EnterpriseText11 = value; }
        }

        internal string EnterpriseText12
        {
            get { return this.m_EnterpriseText12; }
            set { this.m_EnterpriseText12 = value; }
        }

        internal string EnterpriseText13
        {
            get { return this.m_EnterpriseText13; }
            set { this.m_EnterpriseText13 = value; }
        }

        internal string EnterpriseText14
        {
            get { return this.m_EnterpriseText14; }
            set { this.m_EnterpriseText14 = value; }
        }

        internal string EnterpriseText15
        {
            get { return this.m_EnterpriseText15; }
            set { this.m_EnterpriseText15 = value; }
        }

        internal string EnterpriseText16
        {
            get { return this.m_EnterpriseText16; }
            set { this.m_EnterpriseText16 = value; }
        }

        internal string EnterpriseText17
        {
            get { return this.m_EnterpriseText17; }
            set { this.m_EnterpriseText17 = value; }
        }

        internal string EnterpriseText18
        {
            get { return this.m_EnterpriseText18; }
            set { this.m_EnterpriseText18 = value; }
        }

        internal string EnterpriseText19
        {
            get { return this.m_EnterpriseText19; }
            set { this.m_EnterpriseText19 = value; }
        }

        internal string EnterpriseText20
        {
            get { return this.m_EnterpriseText20; }
            set { this.m_EnterpriseText20 = value; }
        }

        internal string EnterpriseText21
        {
            get { return this.m_EnterpriseText21; }
            set { this.m_EnterpriseText21 = value; }
        }

        internal string EnterpriseText22
        {
            get { return this.m_EnterpriseText22; }
            set { this.m_EnterpriseText22 = value; }
        }

        internal string EnterpriseText23
        {
            get { return this.m_EnterpriseText23; }
            set { this.m_EnterpriseText23 = value; }
        }

        internal string EnterpriseText24
        {
            get { return this.m_EnterpriseText24; }
            set { this.m_EnterpriseText24 = value; }
        }

        internal string EnterpriseText25
        {
            get { return this.m_EnterpriseText25; }
            set { this.m_EnterpriseText25 = value; }
        }

        internal string EnterpriseText26
        {
            get { return this.m_EnterpriseText26; }
            set { this.m_EnterpriseText26 = value; }
        }

        internal string EnterpriseText27
        {
            get { return this.m_EnterpriseText27; }
            set { this.m_EnterpriseText27 = value; }
        }

        internal string EnterpriseText28
        {
            get { return this.m_EnterpriseText28; }
            set { this.m_EnterpriseText28 = value; }
        }

        internal string EnterpriseText29
        {
            get { return this.m_EnterpriseText29; }
            set { this.m_EnterpriseText29 = value; }
        }

        internal string EnterpriseText30
        {
            get { return this.m_EnterpriseText30; }
            set { this.m_EnterpriseText30 = value; }
        }

        internal string EnterpriseText31
        {
            get { return this.m_EnterpriseText31; }
            set { this.m_EnterpriseText31 = value; }
        }

        internal string EnterpriseText32
        {
            get { return this.m_EnterpriseText32; }
            set { this.m_EnterpriseText32 = value; }
        }

        internal string EnterpriseText33
        {
            get { return this.m_EnterpriseText33; }
            set { this.m_EnterpriseText33 = value; }
        }

        internal string EnterpriseText34
        {
            get { return this.m_EnterpriseText34; }
            set { this.m_EnterpriseText34 = value; }
        }

        internal string EnterpriseText35
        {
            get { return this.m_EnterpriseText35; }
            set { this.m_EnterpriseText35 = value; }
        }

        internal string EnterpriseText36
        {
            get { return this.m_EnterpriseText36; }
            set { this.m_EnterpriseText36 = value; }
        }

        internal string EnterpriseText37
        {
            get { return this.m_EnterpriseText37; }
            set { this.m_EnterpriseText37 = value; }
        }

        internal string EnterpriseText38
        {
            get { return this.m_EnterpriseText38; }
            set { this.m_EnterpriseText38 = value; }
        }

        internal string EnterpriseText39
        {
            get { return this.m_EnterpriseText39; }
            set { this.m_EnterpriseText39 = value; }
        }

        internal string EnterpriseText40
        {
            get { return this.m_EnterpriseText40; }
            set { this.m_EnterpriseText40 = value; }
        }

        /// <summary>
        /// Typed object with no case in GetResourceFieldText; the MPPFields fallback decides their
        /// text.
        /// </summary>
        internal object EnterpriseResourceMultiValue20
        {
            get { return this.m_EnterpriseResourceMultiValue20; }
            set { this.m_EnterpriseResourceMultiValue20 = value; }
        }

        internal object EnterpriseResourceMultiValue21
        {
            get { return this.m_EnterpriseResourceMultiValue21; }
            set { this.m_EnterpriseResourceMultiValue21 = value; }
        }

        internal object EnterpriseResourceMultiValue22
        {
            get { return this.m_EnterpriseResourceMultiValue22; }
            set { this.m_EnterpriseResourceMultiValue22 = value; }
        }

        internal object EnterpriseResourceMultiValue23
        {
            get { return this.m_EnterpriseResourceMultiValue23; }
            set { this.m_EnterpriseResourceMultiValue23 = value; }
        }

        internal object EnterpriseResourceMultiValue24
        {
            get { return this.m_EnterpriseResourceMultiValue24; }
            set { this.m_EnterpriseResourceMultiValue24 = value; }
        }

        internal object EnterpriseResourceMultiValue25
        {
            get { return this.m_EnterpriseResourceMultiValue25; }
            set { this.m_EnterpriseResourceMultiValue25 = value; }
        }

        internal object EnterpriseResourceMultiValue26
        {
            get { return this.m_EnterpriseResourceMultiValue26; }
            set { this.m_EnterpriseResourceMultiValue26 = value; }
        }

        internal object EnterpriseResourceMultiValue27
        {
            get { return this.m_EnterpriseResourceMultiValue27; }
            set { this.m_EnterpriseResourceMultiValue27 = value; }
        }

        internal object EnterpriseResourceMultiValue28
        {
            get { return this.m_EnterpriseResourceMultiValue28; }
            set { this.m_EnterpriseResourceMultiValue28 = value; }
        }

        internal object EnterpriseResourceMultiValue29
        {
            get { return this.m_EnterpriseResourceMultiValue29; }
            set { this.m_EnterpriseResourceMultiValue29 = value; }
        }

        /// <summary>
        /// Plain int; its text is shown even when 0.
        /// </summary>
        internal int EnterpriseUniqueID
        {
            get { return this.m_EnterpriseUniqueID; }
            set { this.m_EnterpriseUniqueID = value; }
        }

        /// <summary>
        /// Finish1 to Finish10 below are custom dates, separate from this resource finish date.
        /// </summary>
        internal MPPDate Finish
        {
            get { return this.m_Finish; }
            set { this.m_Finish = value; }
        }

        internal MPPDate Finish1
        {
            get { return this.m_Finish1; }
            set { this.m_Finish1 = value; }
        }

        internal MPPDate Finish2
        {
            get { return this.m_Finish2; }
            set { this.m_Finish2 = value; }
        }

        internal MPPDate Finish3
        {
            get { return this.m_Finish3; }
            set { this.m_Finish3 = value; }
        }

        internal MPPDate Finish4
        {
            get { return this.m_Finish4; }
            set { this.m_Finish4 = value; }
        }

        internal MPPDate Finish5
        {
            get { return this.m_Finish5; }
            set { this.m_Finish5 = value; }
        }

        internal MPPDate Finish6
        {
            get { return this.m_Finish6; }
            set { this.m_Finish6 = value; }
        }

        internal MPPDate Finish7
        {
            get { return this.m_Finish7; }
            set { this.m_Finish7 = value; }
        }

        internal MPPDate Finish8
        {
            get { return this.m_Finish8; }
            set { this.m_Finish8 = value; }
        }

        internal MPPDate Finish9
        {
            get { return this.m_Finish9; }
            set { this.m_Finish9 = value; }
        }

        internal MPPDate Finish10
        {
            get { return this.m_Finish10; }
            set { this.m_Finish10 = value; }
        }

        /// <summary>
        /// Flag1 to Flag20 are custom flags shown with the language.
        /// </summary>
        internal MPPBool Flag1
        {
            get { return this.m_Flag1; }
            set { this.m_Flag1 = value; }
        }

        internal MPPBool Flag2
        {
            get { return this.m_Flag2; }
            set { this.m_Flag2 = value; }
        }

        internal MPPBool Flag3
        {
            get { return this.m_Flag3; }
            set { this.m_Flag3 = value; }
        }

        internal MPPBool Flag4
        {
            get { return this.m_Flag4; }
            set { this.m_Flag4 = value; }
        }

        internal MPPBool Flag5
        {
            get { return this.m_Flag5; }
            set { this.m_Flag5 = value; }
        }

        internal MPPBool Flag6
        {
            get { return this.m_Flag6; }
            set { this.m_Flag6 = value; }
        }

        internal MPPBool Flag7
        {
            get { return this.m_Flag7; }
            set { this.m_Flag7 = value; }
        }

        internal MPPBool Flag8
        {
            get { return this.m_Flag8; }
            set { this.m_Flag8 = value; }
        }

        internal MPPBool Flag9
        {
            get { return this.m_Flag9; }
            set { this.m_Flag9 = value; }
        }

        internal MPPBool Flag10
        {
            get { return this.m_Flag10; }
            set { this.m_Flag10 = value; }
        }

        internal MPPBool Flag11
        {
            get { return this.m_Flag11; }
            set { this.m_Flag11 = value; }
        }

        internal MPPBool Flag12
        {
            get { return this.m_Flag12; }
            set { this.m_Flag12 = value; }
        }

        internal MPPBool Flag13
        {
            get { return this.m_Flag13; }
            set { this.m_Flag13 = value; }
        }

        internal MPPBool Flag14
        {
            get { return this.m_Flag14; }
            set { this.m_Flag14 = value; }
        }

        internal MPPBool Flag15
        {
            get { return this.m_Flag15; }
            set { this.m_Flag15 = value; }
        }

        internal MPPBool Flag16
        {
            get { return this.m_Flag16; }
            set { this.m_Flag16 = value; }
        }

        internal MPPBool Flag17
        {
            get { return this.m_Flag17; }
            set { this.m_Flag17 = value; }
        }

        internal MPPBool Flag18
        {
            get { return this.m_Flag18; }
            set { this.m_Flag18 = value; }
        }

        internal MPPBool Flag19
        {
            get { return this.m_Flag19; }
            set { this.m_Flag19 = value; }
        }

        internal MPPBool Flag20
        {
            get { return this.m_Flag20; }
            set { this.m_Flag20 = value; }
        }

        /// <summary>
        /// Public flag shown with the language.
        /// </summary>
        public MPPBool Generic
        {
            get { return this.m_Generic; }
            set { this.m_Generic = value; }
        }

        /// <summary>
        /// Copied by Clone; the Unassigned placeholder sets it to an empty string.
        /// </summary>
        public string Group
        {
            get { return this.m_Group; }
            set { this.m_Group = value; }
        }

        internal MPPBool GroupBySummary
        {
            get { return this.m_GroupBySummary; }
            set { this.m_GroupBySummary = value; }
        }

        /// <summary>
        /// True when any of the four hyperlink strings is non-null. The getter starts from "all
        /// null" and negates it, so an empty string still counts as a hyperlink.
        /// </summary>
        public bool HasHypelink
        {
            get
            {
                bool retBool = this.m_Hyperlink == null;
                retBool &= this.m_HyperlinkAddress == null;
                retBool &= this.m_HyperlinkHref == null;
                retBool &= this.m_HyperlinkSubAddress == null;
                return !retBool;
            }
        }

        /// <summary>
        /// Public, as is HyperlinkHref; HyperlinkAddress and HyperlinkSubAddress are internal.
        /// </summary>
        public string Hyperlink
        {
            get { return this.m_Hyperlink; }
            set { this.m_Hyperlink = value; }
        }

        internal string HyperlinkAddress
        {
            get { return this.m_HyperlinkAddress; }
            set { this.m_HyperlinkAddress = value; }
        }

        public string HyperlinkHref
        {
            get { return this.m_HyperlinkHref; }
            set { this.m_HyperlinkHref = value; }
        }

        internal string HyperlinkSubAddress
        {
            get { return this.m_HyperlinkSubAddress; }
            set { this.m_HyperlinkSubAddress = value; }
        }

        /// <summary>
        /// Plain int with no validation. -1 marks the Unassigned placeholder; the internal file
        /// constructor copies file.ResourceID when auto-numbering is on.
        /// </summary>
        public int ID
        {
            get { return this.m_ID; }
            set { this.m_ID = value; }
        }

        /// <summary>
        /// Public flag shown with the language.
        /// </summary>
        public MPPBool Inactive
        {
            get { return this.m_Inactive; }
            set { this.m_Inactive = value; }
        }

        /// <summary>
        /// Copied by both fillResource and Clone.
        /// </summary>
        public string Initials
        {
            get { return this.m_Initials; }
            set { this.m_Initials = value; }
        }

        internal MPPDuration LevelingDelay
        {
            get { return this.m_LevelingDelay; }
            set { this.m_LevelingDelay = value; }
        }

        internal MPPBool LinkedFields
        {
            get { return this.m_LinkedFields; }
            set { this.m_LinkedFields = value; }
        }

        public string MaterialLabel
        {
            get { return this.m_MaterialLabel; }
            set { this.m_MaterialLabel = value; }
        }

        /// <summary>
        /// Public; fillResource passes it by reference rather than building a new value.
        /// </summary>
        public MPPPercent MaxUnits
        {
            get { return this.m_MaxUnits; }
            set { this.m_MaxUnits = value; }
        }

        /// <summary>
        /// Copied by both fillResource and Clone. "Unassigned" on the placeholder.
        /// </summary>
        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        /// <summary>
        /// Public notes text, separate from NotesText, which the notes column in
        /// GetResourceFieldText shows.
        /// </summary>
        public string Notes
        {
            get { return this.m_Notes; }
            set { this.m_Notes = value; }
        }

        /// <summary>
        /// Number1 to Number20 are custom numbers shown with plain ToString.
        /// </summary>
        internal MPPNumber Number1
        {
            get { return this.m_Number1; }
            set { this.m_Number1 = value; }
        }

        internal MPPNumber Number2
        {
            get { return this.m_Number2; }
            set { this.m_Number2 = value; }
        }

        internal MPPNumber Number3
        {
            get { return this.m_Number3; }
            set { this.m_Number3 = value; }
        }

        internal MPPNumber Number4
        {
            get { return this.m_Number4; }
            set { this.m_Number4 = value; }
        }

        internal MPPNumber Number5
        {
            get { return this.m_Number5; }
            set { this.m_Number5 = value; }
        }

        internal MPPNumber Number6
        {
            get { return this.m_Number6; }
            set { this.m_Number6 = value; }
        }

        internal MPPNumber Number7
        {
            get { return this.m_Number7; }
            set { this.m_Number7 = value; }
        }

        internal MPPNumber Number8
        {
            get { return this.m_Number8; }
            set { this.m_Number8 = value; }
        }

        internal MPPNumber Number9
        {
            get { return this.m_Number9; }
            set { this.m_Number9 = value; }
        }

        internal MPPNumber Number10
        {
            get { return this.m_Number10; }
            set { this.m_Number10 = value; }
        }

        internal MPPNumber Number11
        {
            get { return this.m_Number11; }
            set { this.m_Number11 = value; }
        }

        internal MPPNumber Number12
        {
            get { return this.m_Number12; }
            set { this.m_Number12 = value; }
        }

        internal MPPNumber Number13
        {
            get { return this.m_Number13; }
            set { this.m_Number13 = value; }
        }

        internal MPPNumber Number14
        {
            get { return this.m_Number14; }
            set { this.m_Number14 = value; }
        }

        internal MPPNumber Number15
        {
            get { return this.m_Number15; }
            set { this.m_Number15 = value; }
        }

        internal MPPNumber Number16
        {
            get { return this.m_Number16; }
            set { this.m_Number16 = value; }
        }

        internal MPPNumber Number17
        {
            get { return this.m_Number17; }
            set { this.m_Number17 = value; }
        }

        internal MPPNumber Number18
        {
            get { return this.m_Number18; }
            set { this.m_Number18 = value; }
        }

        internal MPPNumber Number19
        {
            get { return this.m_Number19; }
            set { this.m_Number19 = value; }
        }

        internal MPPNumber Number20
        {
            get { return this.m_Number20; }
            set { this.m_Number20 = value; }
        }

        /// <summary>
        /// Plain int; the Unassigned placeholder sets it to 0.
        /// </summary>
        internal int Objects
        {
            get { return this.m_Objects; }
            set { this.m_Objects = value; }
        }

        /// <summary>
        /// OutlineCode1 to OutlineCode10 are internal strings returned as stored.
        /// </summary>
        internal string OutlineCode1
        {
            get { return this.m_OutlineCode1; }
            set { this.m_OutlineCode1 = value; }
        }

        internal string OutlineCode2
        {
            get { return this.m_OutlineCode2; }
            set { this.m_OutlineCode2 = value; }
        }

        internal string OutlineCode3
        {
            get { return this.m_OutlineCode3; }
            set { this.m_OutlineCode3 = value; }
        }

        internal string OutlineCode4
        {
            get { return this.m_OutlineCode4; }
            set { this.m_OutlineCode4 = value; }
        }

        internal string OutlineCode5
        {
            get { return this.m_OutlineCode5; }
            set { this.m_OutlineCode5 = value; }
        }

        internal string OutlineCode6
        {
            get { return this.m_OutlineCode6; }
            set { this.m_OutlineCode6 = value; }
        }

        internal string OutlineCode7
        {
            get { return this.m_OutlineCode7; }
            set { this.m_OutlineCode7 = value; }
        }

        internal string OutlineCode8
        {
            get { return this.m_OutlineCode8; }
            set { this.m_OutlineCode8 = value; }
        }

        internal string OutlineCode9
        {
            get { return this.m_OutlineCode9; }
            set { this.m_OutlineCode9 = value; }
        }

        internal string OutlineCode10
        {
            get { return this.m_OutlineCode10; }
            set { this.m_OutlineCode10 = value; }
        }

        /// <summary>
        /// Is this Resource overallocated?
        /// </summary>
        public MPPBool Overallocated
        {
            // ResetWorkCostTPDForResource writes Bool on this object rather than replacing it, so
            // the getter must return a non-null value before that call.
            get { return this.m_Overallocated; }
            set { this.m_Overallocated = value; }
        }

        internal MPPCost OvertimeCost
        {
            get { return this.m_OvertimeCost; }
            set { this.m_OvertimeCost = value; }
        }

        /// <summary>
        /// Public; Clone copies it through its text form, and GetResourceFieldText hides it for
        /// material resources.
        /// </summary>
        public MPPRate OvertimeRate
        {
            get { return this.m_OvertimeRate; }
            set { this.m_OvertimeRate = value; }
        }

        internal MPPWork OvertimeWork
        {
            get { return this.m_OvertimeWork; }
            set { this.m_OvertimeWork = value; }
        }

        /// <summary>
        /// Read by IsAvailable to scale daily minutes; its text is shown with plain ToString.
        /// </summary>
        internal MPPPercent Peak
        {
            get { return this.m_Peak; }
            set { this.m_Peak = value; }
        }

        /// <summary>
        /// Set by ResetActualsWorkCostPercentforResource to 100 times actual work over planned
        /// work, or 0 when planned work is 0.
        /// </summary>
        public MPPPercent PercentWorkComplete
        {
            get { return this.m_PercentWorkComplete; }
            set { this.m_PercentWorkComplete = value; }
        }

        internal string Phonetics
        {
            get { return this.m_Phonetics; }
            set { this.m_Phonetics = value; }
        }

        public string Project
        {
            get { return this.m_Project; }
            set { this.m_Project = value; }
        }

        internal string RBS
        {
            get { return this.m_RBS; }
            set { this.m_RBS = value; }
        }

        internal MPPWork RegularWork
        {
            get { return this.m_RegularWork; }
            set { this.m_RegularWork = value; }
        }

        /// <summary>
        /// Public; ResetActualsWorkCostPercentforResource sets it to Cost minus the summed actual
        /// cost.
        /// </summary>
        public MPPCost RemainingCost
        {
            get { return this.m_RemainingCost; }
            set { this.m_RemainingCost = value; }
        }

        internal MPPCost RemainingOvertimeCost
        {
            get { return this.m_RemainingOvertimeCost; }
            set { this.m_RemainingOvertimeCost = value; }
        }

        internal MPPWork RemainingOvertimeWork
        {
            get { return this.m_RemainingOvertimeWork; }
            set { this.m_RemainingOvertimeWork = value; }
        }

        /// <summary>
        /// Public; ResetActualsWorkCostPercentforResource sets it to Work minus the summed actual
        /// work.
        /// </summary>
        public MPPWork RemainingWork
        {
            get { return this.m_RemainingWork; }
            set { this.m_RemainingWork = value; }
        }

        internal MPPBool ResponsePending
        {
            get { return this.m_ResponsePending; }
            set { this.m_ResponsePending = value; }
        }

        /// <summary>
        /// Public; Clone copies it through its text form.
        /// </summary>
        public MPPRate StandardRate
        {
            get { return this.m_StandardRate; }
            set { this.m_StandardRate = value; }
        }

        /// <summary>
        /// Public resource start date, shown with the date pattern.
        /// </summary>
        public MPPDate Start
        {
            get { return this.m_Start; }
            set { this.m_Start = value; }
        }

        /// <summary>
        /// Start1 to Start10 are custom dates shown with the date pattern.
        /// </summary>
        internal MPPDate Start1
        {
            get { return this.m_Start1; }
            set { this.m_Start1 = value; }
        }

        internal MPPDate Start2
        {
            get { return this.m_Start2; }
            set { this.m_Start2 = value; }
        }

        internal MPPDate Start3
        {
            get { return this.m_Start3; }
            set { this.m_Start3 = value; }
        }

        internal MPPDate Start4
        {
            get { return this.m_Start4; }
            set { this.m_Start4 = value; }
        }

        internal MPPDate Start5
        {
            get { return this.m_Start5; }
            set { this.m_Start5 = value; }
        }

        internal MPPDate Start6
        {
            get { return this.m_Start6; }
            set { this.m_Start6 = value; }
        }

        internal MPPDate Start7
        {
            get { return this.m_Start7; }
            set { this.m_Start7 = value; }
        }

        internal MPPDate Start8
        {
            get { return this.m_Start8; }
            set { this.m_Start8 = value; }
        }

        internal MPPDate Start9
        {
            get { return this.m_Start9; }
            set { this.m_Start9 = value; }
        }

        internal MPPDate Start10
        {
            get { return this.m_Start10; }
            set { this.m_Start10 = value; }
        }

        internal MPPCost SV
        {
            get { return this.m_SV; }
            set { this.m_SV = value; }
        }

        internal string TaskSummaryName
        {
            get { return this.m_TaskSummaryName; }
            set { this.m_TaskSummaryName = value; }
        }

        internal MPPBool TeamStatusPending
        {
            get { return this.m_TeamStatusPending; }
            set { this.m_TeamStatusPending = value; }
        }

        /// <summary>
        /// Text1 to Text30 are internal custom strings returned as stored.
        /// </summary>
        internal string Text1
        {
            get { return this.m_Text1; }
            set { this.m_Text1 = value; }
        }

        internal string Text2
        {
            get { return this.m_Text2; }
            set { this.m_Text2 = value; }
        }

        internal string Text3
        {
            get { return this.m_Text3; }
            set { this.m_Text3 = value; }
        }

        internal string Text4
        {
            get { return this.m_Text4; }
            set { this.m_Text4 = value; }
        }

        internal string Text5
        {
            get { return this.m_Text5; }
            set { this.m_Text5 = value; }
        }

        internal string Text6
        {
            get { return this.m_Text6; }
            set { this.m_Text6 = value; }
        }

        internal string Text7
        {
            get { return this.m_Text7; }
            set { this.m_Text7 = value; }
        }

        internal string Text8
        {
            get { return this.m_Text8; }
            set { this.m_Text8 = value; }
        }

        internal string Text9
        {
            get { return this.m_Text9; }
            set { this.m_Text9 = value; }
        }

        internal string Text10
        {
            get { return this.m_Text10; }
            set { this.m_Text10 = value; }
        }

        internal string Text11
        {
            get { return this.m_Text11; }
            set { this.m_Text11 = value; }
        }

        internal string Text12
        {
            get { return this.m_Text12; }
            set { this.m_Text12 = value; }
        }

        internal string Text13
        {
            get { return this.m_Text13; }
            set { this.m_Text13 = value; }
        }

        internal string Text14
        {
            get { return this.m_Text14; }
            set { this.m_Text14 = value; }
        }

        internal string Text15
        {
            get { return this.m_Text15; }
            set { this.m_Text15 = value; }
        }

        internal string Text16
        {
            get { return this.m_Text16; }
            set { this.m_Text16 = value; }
        }

        internal string Text17
        {
            get { return this.m_Text17; }
            set { this.m_Text17 = value; }
        }

        internal string Text18
        {
            get { return this.m_Text18; }
            set { this.m_Text18 = value; }
        }

        internal string Text19
        {
            get { return this.m_Text19; }
            set { this.m_Text19 = value; }
        }

        internal string Text20
        {
            get { return this.m_Text20; }
            set { this.m_Text20 = value; }
        }

        internal string Text21
        {
            get { return this.m_Text21; }
            set { this.m_Text21 = value; }
        }

        internal string Text22
        {
            get { return this.m_Text22; }
            set { this.m_Text22 = value; }
        }

        internal string Text23
        {
            get { return this.m_Text23; }
            set { this.m_Text23 = value; }
        }

        internal string Text24
        {
            get { return this.m_Text24; }
            set { this.m_Text24 = value; }
        }

        internal string Text25
        {
            get { return this.m_Text25; }
            set { this.m_Text25 = value; }
        }

        internal string Text26
        {
            get { return this.m_Text26; }
            set { this.m_Text26 = value; }
        }

        internal string Text27
        {
            get { return this.m_Text27; }
            set { this.m_Text27 = value; }
        }

        internal string Text28
        {
            get { return this.m_Text28; }
            set { this.m_Text28 = value; }
        }

        internal string Text29
        {
            get { return this.m_Text29; }
            set { this.m_Text29 = value; }
        }

        internal string Text30
        {
            get { return this.m_Text30; }
            set { this.m_Text30 = value; }
        }

        /// <summary>
        /// Public. The copy methods rebuild it from Type.ResourceType, so it must be non-null when
        /// they run.
        /// </summary>
        public MPPResourceType Type
        {
            get { return this.m_Type; }
            set { this.m_Type = value; }
        }

        /// <summary>
        /// Public; -1 on the placeholder and hidden in text when negative. The internal file
        /// constructor copies file.ResourceUniqueID when auto-numbering is on.
        /// </summary>
        public int UniqueID
        {
            get { return this.m_UniqueID; }
            set { this.m_UniqueID = value; }
        }

        internal MPPBool UpdateNeeded
        {
            get { return this.m_UpdateNeeded; }
            set { this.m_UpdateNeeded = value; }
        }

        internal MPPCost VAC
        {
            get { return this.m_VAC; }
            set { this.m_VAC = value; }
        }

        public string WindowsUserAccount
        {
            get { return this.m_WindowsUserAccount; }
            set { this.m_WindowsUserAccount = value; }
        }

        /// <summary>
        /// Replaced by ResetWorkCostTPDForResource with the sum of assignment work.
        /// ResetActualsWorkCostPercentforResource divides by it for percent complete.
        /// </summary>
        public MPPWork Work
        {
            get { return this.m_Work; }
            set { this.m_Work = value; }
        }

        internal MPPWork WorkVariance
        {
            get { return this.m_WorkVariance; }
            set { this.m_WorkVariance = value; }
        }

        internal MPPWorkgroup Workgroup
        {
            get { return this.m_Workgroup; }
            set { this.m_Workgroup = value; }
        }
        public bool isHyperlinkHrefDangerous = false;
        /// <summary>
        /// Returns the m_assignments list itself, so changes made through it change the resource's
        /// assignments directly.
        /// </summary>
        public ArrayList ResourceAssignments
        {
            get { return this.m_assignments; }
        }
        /// <summary>
        /// Filled by CalculateRollups with ten entries, indexed 0 to 9. The capacity of 10 only
        /// preallocates; the list starts empty.
        /// </summary>
        public List<AssignmentsRollup> RollupAssignmentsGroup = new List<AssignmentsRollup>(10);
        /// <summary>
        /// The setter stores the level and then switches RollupAssignments to that entry of
        /// RollupAssignmentsGroup. A value outside 0 to Count-1 throws ArgumentOutOfRangeException
        /// after m_Rollup_Level has already been changed.
        /// </summary>
        public int RollupLevel
        {
            get { return m_Rollup_Level; }
            set
            {
                m_Rollup_Level = value;
                RollupAssignments = RollupAssignmentsGroup[m_Rollup_Level];
            }
        }

        /// <summary>
        /// Maps view names to Format objects; DrawBar reads it by mView.Name. The setter replaces
        /// the whole table.
        /// </summary>
        public Hashtable Styles
        {
            get { return this.m_styles; }
            set { this.m_styles = value; }
        }

        /// <summary>
        /// Marks a placeholder resource. Clone copies it, DrawBar skips such resources, and IsWork
        /// reports them as work.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return this.m_IsNull;
            }
            set
            {
                this.m_IsNull = value;
            }
        }

        /// <summary>
        /// Virtual; starts as an empty string and is what GetResourceFieldText shows for the notes
        /// field.
        /// </summary>
        public virtual string NotesText
        {
            get
            {
                return this.m_notestext;
            }
            set
            {
                this.m_notestext = value;
            }
        }

        /// <summary>
        /// When null, IsAvailable returns 0 for every day.
        /// </summary>
        public MPXCalendar ResourceCalendar
        {
            get { return this.m_ResourceCalendar; }
            set { this.m_ResourceCalendar = value; }
        }

        private MPXCalendar m_ResourceCalendar;

        /// <summary>
        /// Internal field also exposed through ParentFile. Constructors that take a file set it
        /// before Init runs.
        /// </summary>
        internal MPPFile m_file;
        /// <summary>
        /// The MPPFile object that represents the File this Resource belongs to.
        /// </summary>
        public MPPFile ParentFile
        {
            get { return this.m_file; }
            set { this.m_file = value; }
        }

        /// <summary>
        /// Created in Init and exposed read-only; callers change its contents, not the list itself.
        /// </summary>
        private ArrayList m_Highlighted;
        public ArrayList Highlighted
        {
            get { return this.m_Highlighted; }
        }
        string m_notestext = "";
        /// <summary>
        /// Created in Init and exposed read-only through ParentItem.
        /// </summary>
        Hashtable m_ParentItem;
        /// <summary>
        /// Read by DrawBar through IsCreatedByAGroupStyle to choose the single group bar over
        /// assignment bars.
        /// </summary>
        bool m_IsCreatedByAGroupStyle = false;
        /// <summary>
        /// Public guard for CalculateRollups; clearing it lets the next call append ten more rollup
        /// levels.
        /// </summary>
        public bool m_Rollup_Calculated = false;
        /// <summary>
        /// Backing value of RollupLevel; writing it directly does not update RollupAssignments the
        /// way the setter does.
        /// </summary>
        public int m_Rollup_Level = 0;


        /// <summary>
        /// This retrieves the specified rows parent Item.
        /// </summary>
        /// <returns>Hashtable representing the values surrounding the resource.</returns>
        public Hashtable ParentItem
        {
            get { return this.m_ParentItem; }
        }
        /// <summary>
        /// Null until CalculateRollups or the RollupLevel setter runs. DrawBar reads Rows,
        /// Unscheduled and Scheduled from it, so it must be set before a team planner draw.
        /// </summary>
        public AssignmentsRollup RollupAssignments;

        /// <summary>
        /// When true, DrawBar draws one fixed-color bar spanning the rollup rows instead of
        /// overallocation and assignment bars.
        /// </summary>
        public bool IsCreatedByAGroupStyle
        {
            get
            {
                return this.m_IsCreatedByAGroupStyle;
            }
            set
            {
                this.m_IsCreatedByAGroupStyle = value;
            }
        }

        /// <summary>
        /// Created in Init with this resource as owner. ResetWorkCostTPDForResource refills it with
        /// one TPD per assignment, and DrawBar reads its overallocated entries.
        /// </summary>
        public ResourceTPDCollection TPDList;
        public bool CollapsedInResourceUsage = false;
        public Group.GroupBy GroupStyle;
        /// <summary>
        /// Drawing a Resource's bar in TEAM PLANNER view is defferent.
        /// </summary>
        /// <param name="g"> GDI Graphics Handle</param>
        /// <param name="mFile">MPPFile object containing ProjectHeader data</param>
        /// <param name="isPrinting">Is the graphic object a printer device context?</param>
        /// <param name="mView">The default ViewData object that is currently displayed.</param>
        /// <param name="mSize">Size (SizeF) currently set for the time scale.</param>
        /// <param name="mOffset">
        /// Representative of the Point coordinates where the TaskBar should be drawn.
        /// This is the procedure's X/Y offset, whichever you prefer to call it, from the 0,0 crossing lines of the Graph.
        /// </param>
        /// <param name="mDatePattern">Date Pattern for the associated language (used for elements such as the Tooltip hover)</param>
        /// <param name="mRow">Row number in the spreadsheet/graph</param>
        /// <param name="mShowDeadline">Are deadlines being shown? If true, the triangular arrow symbol could be shown, if there is a deadline specified.</param>
        /// <param name="mUnitSize">How many pixels per default Unit.</param>
        /// <param name="mDrawText">Are the bar Texts retrieved from the ViewData object?</param>
        /// <param name="is3D">Drawing the specific style as a three-dimensional object</param>
        public void DrawBar(Graphics g, MPPFile mFile, bool isPrinting, ViewData mView,
            SizeF mSize, Point mOffset, int mDatePattern, int mRow, bool mShowDeadline,
            float mUnitSize, bool mDrawText, bool is3D)
        {
            // Only team planner views draw anything; a null view or a placeholder resource returns
            // at once.
            if (mView == null || IsNull || mView.ScreenType != ScreenTypes.TEAM_PLANNER) return;
            ArrayList mStyles = mView.BarStyles;
            Format mFormat = (Format)this.Styles[mView.Name];
            if (mView.ScreenType == ScreenTypes.TEAM_PLANNER)
            {
                // Group header rows get one bar in the fixed color 0xBBFFFF from offset 0 to
                // 10000, with a height of row height times the rollup's row count.
                if (this.IsCreatedByAGroupStyle)
                {
                    DrawShape.ScreenTeamPlanner.Bar(g, 0xBBFFFF, 0xBBFFFF, 0, 10000, mOffset,
                        (int)mSize.Height * RollupAssignments.Rows, mSize.Width,
                        "", false, false, false, false);
                }
                else
                {
                    double lBarWidth; //The bar shape's width size
                    double lBarOffset;
                    // The view's first bar style must be a BarStyleTeamPlanner, since it is cast
                    // here without a check. Its Fill_Color colors the overallocation bars.
                    BarStyleTeamPlanner lStyle = (BarStyleTeamPlanner)mStyles[0];
                    DateTime lBarFinishDate, lBarStartDate;
                    // Bar positions are measured in days from the project start date cut to
                    // midnight, times mSize.Width pixels per day.
                    DateTime lMPPStartDate = ParentFile.ProjectHeader.StartDate;
                    lMPPStartDate = new DateTime(
                        lMPPStartDate.Year, lMPPStartDate.Month, lMPPStartDate.Day, 0, 0, 0);
                    // Overallocation bars are drawn only for row 0, so they appear once per
                    // resource, not once per assignment row.
                    if (mRow == 0)
                    {
                        foreach (TPD lTPD in TPDList)
                        {
                            // Only TPD entries flagged Overallocated get a bar, and only when no
                            // unscheduled assignment overlaps them.
                            if (lTPD.Overallocated)
                            {
                                bool IsEmpty = true;
                                foreach (ResourceAssignment ra in RollupAssignments.Unscheduled)
                                {
                                    // Overlap test on whole dates: an assignment overlaps when it
                                    // finishes after the TPD start and starts before the TPD
                                    // finish. One ending exactly on the TPD start does not count.
                                    if (ra.Finish.Date > lTPD.Start &&
                                        ra.Start.Date < lTPD.Finish)
                                    {
                                        IsEmpty = false;
                                        break;
                                    }
                                }
                                if (IsEmpty)
                                {
                                    lBarStartDate = lTPD.Start.Date;
                                    // AddDays(1) makes the bar cover the finish day itself.
                                    lBarFinishDate = lTPD.Finish.Date.AddDays(1);

                                    // Worked example with mSize.Width 20: project start Monday,
                                    // TPD Wednesday to Thursday gives lBarOffset of 2 days, so 40,
                                    // and lBarWidth of Friday minus Monday, 4 days, so 80. Both
                                    // are measured from the project start, so lBarWidth is the far
                                    // edge's position from that start.
                                    lBarOffset = (lBarStartDate - lMPPStartDate).TotalDays; //value in days
                                    lBarWidth = (lBarFinishDate - lMPPStartDate).TotalDays;
                                    if (double.IsNaN(lBarOffset) == false)
                                        lBarOffset *= mSize.Width;
                                    if (double.IsNaN(lBarWidth) == false)
                                        lBarWidth *= mSize.Width;
                                    DrawShape.ScreenTeamPlanner.Bar(g,
                                        lStyle.Fill_Color, 0xFF,
                                        (int)(lBarOffset), (int)lBarWidth,
                                        mOffset,
                                        (int)mSize.Height * RollupAssignments.Rows, mSize.Width,
                                        "", false, false, false, false);
                                }
                            }
                        }
                    }
                    // Each scheduled assignment is drawn on its own row; when the resource is
                    // collapsed, all of them are drawn on the row asked for. Items flagged
                    // IsUnscheduled are skipped even though they are in this list.
                    foreach (ResourceAssignment ra in RollupAssignments.Scheduled)
                    {
                        if (!ra.IsUnscheduled)
                        {
                            if (ra.Row == mRow || this.Collapsed)
                            {
                                ra.DrawBar(g, mFile, isPrinting, mView, mSize, mOffset, mDatePattern, mRow, mShowDeadline, mUnitSize, mDrawText, is3D);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Recomputes actual work and cost from the assignment list, then derives remaining work,
        /// percent complete and remaining cost against the current Work and Cost. Example: Work 40
        /// with assignment actual work 10 and 6 gives ActualWork 16, RemainingWork 24 and
        /// PercentWorkComplete 40. Work and Cost must be non-null; run ResetWorkCostTPDForResource
        /// first if they should reflect the current assignments.
        /// </summary>
        public void ResetActualsWorkCostPercentforResource()
        {
            decimal WorkSum = 0;
            decimal CostSum = 0;
            // With no assignments both sums stay 0, so the actuals become zero and the remaining
            // values equal the planned totals.
            foreach (ResourceAssignment myAssignment in this.ResourceAssignments)
            {
                WorkSum = WorkSum + myAssignment.ActualWork.Work;
                CostSum = CostSum + myAssignment.ActualCost.Cost;
            }
            this.ActualWork = new MPPWork(this.ParentFile, WorkSum, this);
            this.RemainingWork = new MPPWork(this.ParentFile, this.Work.Work - WorkSum, this);
            // Zero planned work gives 0 percent instead of a division by zero. Actual work above
            // planned gives more than 100 percent and a negative remaining work, with no clamping.
            this.PercentWorkComplete = new MPPPercent(this.ParentFile,
                (this.Work.Work == 0 ? 0 : (100 * this.ActualWork.Work / this.Work.Work)));
            this.ActualCost = new MPPCost(this.ParentFile, CostSum);
            this.RemainingCost = new MPPCost(this.ParentFile, this.Cost.Cost - CostSum);
        }

        /// <summary>
        /// Rebuilds the time-phased list from scratch and sets Work and Cost to the sums over all
        /// assignments. TPDList is cleared and Overallocated reset before the loop, so nothing from
        /// an earlier run remains. ParentFile.IsTPDAdded is set only when at least one assignment
        /// exists and is never cleared here.
        /// </summary>
        public void ResetWorkCostTPDForResource()
        {
            decimal WorkSum = 0;
            decimal CostSum = 0;
            TPDList.ClearAll();
            // Changes the existing MPPBool in place, so Overallocated must not be null.
            this.Overallocated.Bool = false;
            double percent;
            TPD lTPD;
            foreach (ResourceAssignment myAssignment in ResourceAssignments)
            {
                WorkSum = WorkSum + myAssignment.Work.Work;
                CostSum = CostSum + myAssignment.Cost.Cost;

                // Units are passed as a fraction: 50 percent becomes 0.5 and 150 percent becomes
                // 1.5.
                percent = (double)(double)myAssignment.Units.Percent / 100.0;
                lTPD = new TPD(myAssignment, percent);
                TPDList.Add(lTPD);
                this.ParentFile.IsTPDAdded = true;
            }
            // Work and Cost are replaced only after the loop, so an exception from one assignment
            // leaves the previous totals in place while TPDList is already partly rebuilt.
            this.Work = new MPPWork(this.ParentFile, WorkSum, this);
            this.Cost = new MPPCost(this.ParentFile, CostSum);
        }
    }
}
