/*
 * Holds the state of one project task as a large set of instance fields: wrapper-typed dates,
 * durations, work, cost, percent and flag values, baseline groups, numbered custom and enterprise
 * slots, relation lists, and references to a parent task, untyped child lists and an owning
 * MPPFile. No field has an initializer, so a newly constructed instance starts with every
 * reference null, every int and double zero, every bool false and ProjectStart at
 * default(DateTime). Most fields are private and a few are internal. A group of public fields can
 * be read and written directly by any caller, with no validation. Because the class is marked
 * Serializable, binary serialization walks every instance field, including references to other
 * Task objects and to the MPPFile, so each referenced runtime type must also be serializable or
 * serialization throws SerializationException.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Velvario.ZENBETRO.Mpp {
    // <SUMMARY>
    // Represents a task in a project.
    // </SUMMARY>
    [Serializable()]
    public partial class Task : ICloneable {
        /// <summary>
        /// absoluteX and absoluteY are public doubles with no accessor, so any caller can overwrite
        /// them directly. Both start at 0.0, and a 0.0 left by construction looks the same as one
        /// that was assigned.
        /// </summary>
        public double absoluteX;
        public double absoluteY;
        /// <summary>
        /// Public bool that starts false and can be set by any caller; these declarations neither
        /// assign it nor read it.
        /// </summary>
        public bool isHyperlinkHrefDangerous;
        /// <summary>
        /// Public bool that starts false. Like every other field here it is written out and
        /// restored by binary serialization, so a deserialized Task keeps the value it had when it
        /// was serialized.
        /// </summary>
        public bool BarRefresh;

        /// <summary>
        /// From here on, most per-task values are stored in wrapper types rather than raw numbers.
        /// These include MPPPercent, MPPBool, MPPCost, MPPDuration, MPPDate and MPPWork. Each holds
        /// its type's default until assigned, which is null wherever the wrapper is a reference
        /// type.
        /// </summary>
        private MPPPercent m_PercentComplete;
        private MPPPercent m_PercentWorkComplete;
        private MPPBool m_Active;
        private MPPCost m_ActualCost;
        private MPPDuration m_ActualDuration;
        private MPPDate m_ActualFinish;
        private MPPCost m_ActualOvertimeCost;
        /// <summary>
        /// ActualOvertimeWork and ActualOvertimeWorkProtected are two independent MPPWork fields.
        /// Assigning one leaves the other as it was, so code that needs them to agree must write
        /// both.
        /// </summary>
        private MPPWork m_ActualOvertimeWork;
        private MPPWork m_ActualOvertimeWorkProtected;
        private MPPDate m_ActualStart;
        /// <summary>
        /// ActualWork and ActualWorkProtected are likewise separate MPPWork fields with nothing
        /// tying one to the other.
        /// </summary>
        private MPPWork m_ActualWork;
        private MPPWork m_ActualWorkProtected;
        private MPPCost m_ACWP;
        private MPPBool m_Assignment;
        private MPPDuration m_AssignmentDelay;
        private MPPPercent m_AssignmentUnits;
        /// <summary>
        /// The unnumbered baseline group (Cost, Duration, Finish, Start, Work) is followed by ten
        /// numbered groups, Baseline1 through Baseline10, each with the same five members and
        /// types: 55 fields in all. They are separate fields rather than an array, so code that
        /// works on "baseline n" must map n to a field by name, and an eleventh slot would need
        /// five new declarations.
        /// </summary>
        private MPPCost m_BaselineCost;
        private MPPDuration m_BaselineDuration;
        private MPPDate m_BaselineFinish;
        private MPPDate m_BaselineStart;
        private MPPWork m_BaselineWork;
        private MPPCost m_Baseline1Cost;
        private MPPDuration m_Baseline1Duration;
        private MPPDate m_Baseline1Finish;
        private MPPDate m_Baseline1Start;
        private MPPWork m_Baseline1Work;
        private MPPCost m_Baseline2Cost;
        private MPPDuration m_Baseline2Duration;
        private MPPDate m_Baseline2Finish;
        private MPPDate m_Baseline2Start;
        private MPPWork m_Baseline2Work;
        private MPPCost m_Baseline3Cost;
        private MPPDuration m_Baseline3Duration;
        private MPPDate m_Baseline3Finish;
        private MPPDate m_Baseline3Start;
        private MPPWork m_Baseline3Work;
        private MPPCost m_Baseline4Cost;
        private MPPDuration m_Baseline4Duration;
        private MPPDate m_Baseline4Finish;
        private MPPDate m_Baseline4Start;
        private MPPWork m_Baseline4Work;
        private MPPCost m_Baseline5Cost;
        private MPPDuration m_Baseline5Duration;
        private MPPDate m_Baseline5Finish;
        private MPPDate m_Baseline5Start;
        private MPPWork m_Baseline5Work;
        private MPPCost m_Baseline6Cost;
        private MPPDuration m_Baseline6Duration;
        private MPPDate m_Baseline6Finish;
        private MPPDate m_Baseline6Start;
        private MPPWork m_Baseline6Work;
        private MPPCost m_Baseline7Cost;
        private MPPDuration m_Baseline7Duration;
        private MPPDate m_Baseline7Finish;
        private MPPDate m_Baseline7Start;
        private MPPWork m_Baseline7Work;
        private MPPCost m_Baseline8Cost;
        private MPPDuration m_Baseline8Duration;
        private MPPDate m_Baseline8Finish;
        private MPPDate m_Baseline8Start;
        private MPPWork m_Baseline8Work;
        private MPPCost m_Baseline9Cost;
        private MPPDuration m_Baseline9Duration;
        private MPPDate m_Baseline9Finish;
        private MPPDate m_Baseline9Start;
        private MPPWork m_Baseline9Work;
        private MPPCost m_Baseline10Cost;
        private MPPDuration m_Baseline10Duration;
        private MPPDate m_Baseline10Finish;
        private MPPDate m_Baseline10Start;
        private MPPWork m_Baseline10Work;
        private MPPCost m_BCWP;
        private MPPCost m_BCWS;
        private MPPBookingType m_BookingType;
        private MPPBool m_Confirmed;
        /// <summary>
        /// ConstraintDate and ConstraintType are stored separately, so a date can be present with
        /// any constraint value and the reverse.
        /// </summary>
        private MPPDate m_ConstraintDate;
        private MPPConstraintType m_ConstraintType;
        /// <summary>
        /// String fields such as this one start as null, not as an empty string, so a reader that
        /// calls string members on them before assignment gets a NullReferenceException.
        /// </summary>
        private String m_Contact;
        private MPPCost m_Cost;
        private MPPCost m_CostVariance;
        /// <summary>
        /// Cost1 through Cost10 are ten separate MPPCost slots; like the other numbered runs, they
        /// are picked by field name, not by index.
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
        private MPPNumber m_CPI;
        private MPPDate m_Created;
        private MPPBool m_Critical;
        private MPPCost m_CV;
        private MPPPercent m_CVPercent;
        /// <summary>
        /// Date1 through Date10: ten MPPDate slots.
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
        private MPPDate m_Deadline;
        /// <summary>
        /// Duration and DurationVariance are both MPPDuration, while FinishVariance and
        /// StartVariance below are MPPDurationVariance. A variance moved between these fields
        /// therefore crosses two different types.
        /// </summary>
        private MPPDuration m_Duration;
        private MPPDuration m_DurationVariance;
        /// <summary>
        /// Duration1 through Duration10: ten MPPDuration slots.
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
        private MPPCost m_EAC;
        private MPPDate m_EarlyFinish;
        private MPPDate m_EarlyStart;
        private MPPEarnedValueMethod m_EarnedValueMethod;
        private MPPBool m_EffortDriven;
        private MPPBool m_Estimated;
        /// <summary>
        /// The enterprise task runs have these sizes: Cost 10, Date 30, Duration 10, Flag 20,
        /// Number 40, TaskOutlineCode 30 and Text 40. The EnterpriseProject runs below use the same
        /// sizes, so a loop written for one family fits its counterpart.
        /// </summary>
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
        /// <summary>
        /// EnterpriseDate1 through EnterpriseDate30: thirty MPPDate slots.
        /// </summary>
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
        /// <summary>
        /// EnterpriseDuration1 through EnterpriseDuration10: ten MPPDuration slots.
        /// </summary>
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
        /// <summary>
        /// EnterpriseFlag1 through EnterpriseFlag20: twenty MPPBool slots.
        /// </summary>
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
        /// <summary>
        /// EnterpriseNumber1 through EnterpriseNumber40: forty MPPNumber slots.
        /// </summary>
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
        /// <summary>
        /// EnterpriseTaskOutlineCode1 through EnterpriseTaskOutlineCode30 are plain strings and
        /// start null.
        /// </summary>
        private String m_EnterpriseTaskOutlineCode1;
        private String m_EnterpriseTaskOutlineCode2;
        private String m_EnterpriseTaskOutlineCode3;
        private String m_EnterpriseTaskOutlineCode4;
        private String m_EnterpriseTaskOutlineCode5;
        private String m_EnterpriseTaskOutlineCode6;
        private String m_EnterpriseTaskOutlineCode7;
        private String m_EnterpriseTaskOutlineCode8;
        private String m_EnterpriseTaskOutlineCode9;
        private String m_EnterpriseTaskOutlineCode10;
        private String m_EnterpriseTaskOutlineCode11;
        private String m_EnterpriseTaskOutlineCode12;
        private String m_EnterpriseTaskOutlineCode13;
        private String m_EnterpriseTaskOutlineCode14;
        private String m_EnterpriseTaskOutlineCode15;
        private String m_EnterpriseTaskOutlineCode16;
        private String m_EnterpriseTaskOutlineCode17;
        private String m_EnterpriseTaskOutlineCode18;
        private String m_EnterpriseTaskOutlineCode19;
        private String m_EnterpriseTaskOutlineCode20;
        private String m_EnterpriseTaskOutlineCode21;
        private String m_EnterpriseTaskOutlineCode22;
        private String m_EnterpriseTaskOutlineCode23;
        private String m_EnterpriseTaskOutlineCode24;
        private String m_EnterpriseTaskOutlineCode25;
        private String m_EnterpriseTaskOutlineCode26;
        private String m_EnterpriseTaskOutlineCode27;
        private String m_EnterpriseTaskOutlineCode28;
        private String m_EnterpriseTaskOutlineCode29;
        private String m_EnterpriseTaskOutlineCode30;
        /// <summary>
        /// EnterpriseText1 through EnterpriseText40: forty strings, each null until assigned.
        /// </summary>
        private String m_EnterpriseText1;
        private String m_EnterpriseText2;
        private String m_EnterpriseText3;
        private String m_EnterpriseText4;
        private String m_EnterpriseText5;
        private String m_EnterpriseText6;
        private String m_EnterpriseText7;
        private String m_EnterpriseText8;
        private String m_EnterpriseText9;
        private String m_EnterpriseText10;
        private String m_EnterpriseText11;
        private String m_EnterpriseText12;
        private String m_EnterpriseText13;
        private String m_EnterpriseText14;
        private String m_EnterpriseText15;
        private String m_EnterpriseText16;
        private String m_EnterpriseText17;
        private String m_EnterpriseText18;
        private String m_EnterpriseText19;
        private String m_EnterpriseText20;
        private String m_EnterpriseText21;
        private String m_EnterpriseText22;
        private String m_EnterpriseText23;
        private String m_EnterpriseText24;
        private String m_EnterpriseText25;
        private String m_EnterpriseText26;
        private String m_EnterpriseText27;
        private String m_EnterpriseText28;
        private String m_EnterpriseText29;
        private String m_EnterpriseText30;
        private String m_EnterpriseText31;
        private String m_EnterpriseText32;
        private String m_EnterpriseText33;
        private String m_EnterpriseText34;
        private String m_EnterpriseText35;
        private String m_EnterpriseText36;
        private String m_EnterpriseText37;
        private String m_EnterpriseText38;
        private String m_EnterpriseText39;
        private String m_EnterpriseText40;
        /// <summary>
        /// EnterpriseProjectCost1 through EnterpriseProjectCost10 begin the project-level runs,
        /// which match the task-level enterprise runs in type and size.
        /// </summary>
        private MPPCost m_EnterpriseProjectCost1;
        private MPPCost m_EnterpriseProjectCost2;
        private MPPCost m_EnterpriseProjectCost3;
        private MPPCost m_EnterpriseProjectCost4;
        private MPPCost m_EnterpriseProjectCost5;
        private MPPCost m_EnterpriseProjectCost6;
        private MPPCost m_EnterpriseProjectCost7;
        private MPPCost m_EnterpriseProjectCost8;
        private MPPCost m_EnterpriseProjectCost9;
        private MPPCost m_EnterpriseProjectCost10;
        /// <summary>
        /// EnterpriseProjectDate1 through EnterpriseProjectDate30: thirty MPPDate slots.
        /// </summary>
        private MPPDate m_EnterpriseProjectDate1;
        private MPPDate m_EnterpriseProjectDate2;
        private MPPDate m_EnterpriseProjectDate3;
        private MPPDate m_EnterpriseProjectDate4;
        private MPPDate m_EnterpriseProjectDate5;
        private MPPDate m_EnterpriseProjectDate6;
        private MPPDate m_EnterpriseProjectDate7;
        private MPPDate m_EnterpriseProjectDate8;
        private MPPDate m_EnterpriseProjectDate9;
        private MPPDate m_EnterpriseProjectDate10;
        private MPPDate m_EnterpriseProjectDate11;
        private MPPDate m_EnterpriseProjectDate12;
        private MPPDate m_EnterpriseProjectDate13;
        private MPPDate m_EnterpriseProjectDate14;
        private MPPDate m_EnterpriseProjectDate15;
        private MPPDate m_EnterpriseProjectDate16;
        private MPPDate m_EnterpriseProjectDate17;
        private MPPDate m_EnterpriseProjectDate18;
        private MPPDate m_EnterpriseProjectDate19;
        private MPPDate m_EnterpriseProjectDate20;
        private MPPDate m_EnterpriseProjectDate21;
        private MPPDate m_EnterpriseProjectDate22;
        private MPPDate m_EnterpriseProjectDate23;
        private MPPDate m_EnterpriseProjectDate24;
        private MPPDate m_EnterpriseProjectDate25;
        private MPPDate m_EnterpriseProjectDate26;
        private MPPDate m_EnterpriseProjectDate27;
        private MPPDate m_EnterpriseProjectDate28;
        private MPPDate m_EnterpriseProjectDate29;
        private MPPDate m_EnterpriseProjectDate30;
        private MPPDuration m_EnterpriseProjectDuration1;
        private MPPDuration m_EnterpriseProjectDuration2;
        private MPPDuration m_EnterpriseProjectDuration3;
        private MPPDuration m_EnterpriseProjectDuration4;
        private MPPDuration m_EnterpriseProjectDuration5;
        private MPPDuration m_EnterpriseProjectDuration6;
        private MPPDuration m_EnterpriseProjectDuration7;
        private MPPDuration m_EnterpriseProjectDuration8;
        private MPPDuration m_EnterpriseProjectDuration9;
        private MPPDuration m_EnterpriseProjectDuration10;
        /// <summary>
        /// EnterpriseProjectFlag1 through EnterpriseProjectFlag20: twenty MPPBool slots.
        /// </summary>
        private MPPBool m_EnterpriseProjectFlag1;
        private MPPBool m_EnterpriseProjectFlag2;
        private MPPBool m_EnterpriseProjectFlag3;
        private MPPBool m_EnterpriseProjectFlag4;
        private MPPBool m_EnterpriseProjectFlag5;
        private MPPBool m_EnterpriseProjectFlag6;
        private MPPBool m_EnterpriseProjectFlag7;
        private MPPBool m_EnterpriseProjectFlag8;
        private MPPBool m_EnterpriseProjectFlag9;
        private MPPBool m_EnterpriseProjectFlag10;
        private MPPBool m_EnterpriseProjectFlag11;
        private MPPBool m_EnterpriseProjectFlag12;
        private MPPBool m_EnterpriseProjectFlag13;
        private MPPBool m_EnterpriseProjectFlag14;
        private MPPBool m_EnterpriseProjectFlag15;
        private MPPBool m_EnterpriseProjectFlag16;
        private MPPBool m_EnterpriseProjectFlag17;
        private MPPBool m_EnterpriseProjectFlag18;
        private MPPBool m_EnterpriseProjectFlag19;
        private MPPBool m_EnterpriseProjectFlag20;
        /// <summary>
        /// EnterpriseProjectNumber1 through EnterpriseProjectNumber40: forty MPPNumber slots.
        /// </summary>
        private MPPNumber m_EnterpriseProjectNumber1;
        private MPPNumber m_EnterpriseProjectNumber2;
        private MPPNumber m_EnterpriseProjectNumber3;
        private MPPNumber m_EnterpriseProjectNumber4;
        private MPPNumber m_EnterpriseProjectNumber5;
        private MPPNumber m_EnterpriseProjectNumber6;
        private MPPNumber m_EnterpriseProjectNumber7;
        private MPPNumber m_EnterpriseProjectNumber8;
        private MPPNumber m_EnterpriseProjectNumber9;
        private MPPNumber m_EnterpriseProjectNumber10;
        private MPPNumber m_EnterpriseProjectNumber11;
        private MPPNumber m_EnterpriseProjectNumber12;
        private MPPNumber m_EnterpriseProjectNumber13;
        private MPPNumber m_EnterpriseProjectNumber14;
        private MPPNumber m_EnterpriseProjectNumber15;
        private MPPNumber m_EnterpriseProjectNumber16;
        private MPPNumber m_EnterpriseProjectNumber17;
        private MPPNumber m_EnterpriseProjectNumber18;
        private MPPNumber m_EnterpriseProjectNumber19;
        private MPPNumber m_EnterpriseProjectNumber20;
        private MPPNumber m_EnterpriseProjectNumber21;
        private MPPNumber m_EnterpriseProjectNumber22;
        private MPPNumber m_EnterpriseProjectNumber23;
        private MPPNumber m_EnterpriseProjectNumber24;
        private MPPNumber m_EnterpriseProjectNumber25;
        private MPPNumber m_EnterpriseProjectNumber26;
        private MPPNumber m_EnterpriseProjectNumber27;
        private MPPNumber m_EnterpriseProjectNumber28;
        private MPPNumber m_EnterpriseProjectNumber29;
        private MPPNumber m_EnterpriseProjectNumber30;
        private MPPNumber m_EnterpriseProjectNumber31;
        private MPPNumber m_EnterpriseProjectNumber32;
        private MPPNumber m_EnterpriseProjectNumber33;
        private MPPNumber m_EnterpriseProjectNumber34;
        private MPPNumber m_EnterpriseProjectNumber35;
        private MPPNumber m_EnterpriseProjectNumber36;
        private MPPNumber m_EnterpriseProjectNumber37;
        private MPPNumber m_EnterpriseProjectNumber38;
        private MPPNumber m_EnterpriseProjectNumber39;
        private MPPNumber m_EnterpriseProjectNumber40;
        /// <summary>
        /// EnterpriseProjectOutlineCode1 through EnterpriseProjectOutlineCode30 and
        /// EnterpriseProjectText1 through EnterpriseProjectText40 are strings that start null.
        /// </summary>
        private String m_EnterpriseProjectOutlineCode1;
        private String m_EnterpriseProjectOutlineCode2;
        private String m_EnterpriseProjectOutlineCode3;
        private String m_EnterpriseProjectOutlineCode4;
        private String m_EnterpriseProjectOutlineCode5;
        private String m_EnterpriseProjectOutlineCode6;
        private String m_EnterpriseProjectOutlineCode7;
        private String m_EnterpriseProjectOutlineCode8;
        private String m_EnterpriseProjectOutlineCode9;
        private String m_EnterpriseProjectOutlineCode10;
        private String m_EnterpriseProjectOutlineCode11;
        private String m_EnterpriseProjectOutlineCode12;
        private String m_EnterpriseProjectOutlineCode13;
        private String m_EnterpriseProjectOutlineCode14;
        private String m_EnterpriseProjectOutlineCode15;
        private String m_EnterpriseProjectOutlineCode16;
        private String m_EnterpriseProjectOutlineCode17;
        private String m_EnterpriseProjectOutlineCode18;
        private String m_EnterpriseProjectOutlineCode19;
        private String m_EnterpriseProjectOutlineCode20;
        private String m_EnterpriseProjectOutlineCode21;
        private String m_EnterpriseProjectOutlineCode22;
        private String m_EnterpriseProjectOutlineCode23;
        private String m_EnterpriseProjectOutlineCode24;
        private String m_EnterpriseProjectOutlineCode25;
        private String m_EnterpriseProjectOutlineCode26;
        private String m_EnterpriseProjectOutlineCode27;
        private String m_EnterpriseProjectOutlineCode28;
        private String m_EnterpriseProjectOutlineCode29;
        private String m_EnterpriseProjectOutlineCode30;
        private String m_EnterpriseProjectText1;
        private String m_EnterpriseProjectText2;
        private String m_EnterpriseProjectText3;
        private String m_EnterpriseProjectText4;
        private String m_EnterpriseProjectText5;
        private String m_EnterpriseProjectText6;
        private String m_EnterpriseProjectText7;
        private String m_EnterpriseProjectText8;
        private String m_EnterpriseProjectText9;
        private String m_EnterpriseProjectText10;
        private String m_EnterpriseProjectText11;
        private String m_EnterpriseProjectText12;
        private String m_EnterpriseProjectText13;
        private String m_EnterpriseProjectText14;
        private String m_EnterpriseProjectText15;
        private String m_EnterpriseProjectText16;
        private String m_EnterpriseProjectText17;
        private String m_EnterpriseProjectText18;
        private String m_EnterpriseProjectText19;
        private String m_EnterpriseProjectText20;
        private String m_EnterpriseProjectText21;
        private String m_EnterpriseProjectText22;
        private String m_EnterpriseProjectText23;
        private String m_EnterpriseProjectText24;
        private String m_EnterpriseProjectText25;
        private String m_EnterpriseProjectText26;
        private String m_EnterpriseProjectText27;
        private String m_EnterpriseProjectText28;
        private String m_EnterpriseProjectText29;
        private String m_EnterpriseProjectText30;
        private String m_EnterpriseProjectText31;
        private String m_EnterpriseProjectText32;
        private String m_EnterpriseProjectText33;
        private String m_EnterpriseProjectText34;
        private String m_EnterpriseProjectText35;
        private String m_EnterpriseProjectText36;
        private String m_EnterpriseProjectText37;
        private String m_EnterpriseProjectText38;
        private String m_EnterpriseProjectText39;
        private String m_EnterpriseProjectText40;
        /// <summary>
        /// EnterpriseResourceOutlineCode runs from 1 through 29, which is 29 fields. An index of 30
        /// therefore has no matching field in this run.
        /// </summary>
        private String m_EnterpriseResourceOutlineCode1;
        private String m_EnterpriseResourceOutlineCode2;
        private String m_EnterpriseResourceOutlineCode3;
        private String m_EnterpriseResourceOutlineCode4;
        private String m_EnterpriseResourceOutlineCode5;
        private String m_EnterpriseResourceOutlineCode6;
        private String m_EnterpriseResourceOutlineCode7;
        private String m_EnterpriseResourceOutlineCode8;
        private String m_EnterpriseResourceOutlineCode9;
        private String m_EnterpriseResourceOutlineCode10;
        private String m_EnterpriseResourceOutlineCode11;
        private String m_EnterpriseResourceOutlineCode12;
        private String m_EnterpriseResourceOutlineCode13;
        private String m_EnterpriseResourceOutlineCode14;
        private String m_EnterpriseResourceOutlineCode15;
        private String m_EnterpriseResourceOutlineCode16;
        private String m_EnterpriseResourceOutlineCode17;
        private String m_EnterpriseResourceOutlineCode18;
        private String m_EnterpriseResourceOutlineCode19;
        private String m_EnterpriseResourceOutlineCode20;
        private String m_EnterpriseResourceOutlineCode21;
        private String m_EnterpriseResourceOutlineCode22;
        private String m_EnterpriseResourceOutlineCode23;
        private String m_EnterpriseResourceOutlineCode24;
        private String m_EnterpriseResourceOutlineCode25;
        private String m_EnterpriseResourceOutlineCode26;
        private String m_EnterpriseResourceOutlineCode27;
        private String m_EnterpriseResourceOutlineCode28;
        private String m_EnterpriseResourceOutlineCode29;
        /// <summary>
        /// EnterpriseResourceMultiValue20 through EnterpriseResourceMultiValue29 are typed Object,
        /// ten fields, and there are none numbered below 20. Any value can be stored, and value
        /// types are boxed on assignment. Readers must cast, and a wrong cast throws
        /// InvalidCastException. For binary serialization to succeed, whatever runtime object is
        /// stored must itself be serializable.
        /// </summary>
        private Object m_EnterpriseResourceMultiValue20;
        private Object m_EnterpriseResourceMultiValue21;
        private Object m_EnterpriseResourceMultiValue22;
        private Object m_EnterpriseResourceMultiValue23;
        private Object m_EnterpriseResourceMultiValue24;
        private Object m_EnterpriseResourceMultiValue25;
        private Object m_EnterpriseResourceMultiValue26;
        private Object m_EnterpriseResourceMultiValue27;
        private Object m_EnterpriseResourceMultiValue28;
        private Object m_EnterpriseResourceMultiValue29;
        /// <summary>
        /// The external-link state is spread across separate fields: three MPPBool flags, a path
        /// string and three ints. Nothing here keeps them consistent with one another.
        /// </summary>
        private MPPBool m_ExternalTask;
        private MPPBool m_ExternalPredecessor;
        private String m_ExternalProjectPath;
        private MPPBool m_ExternalSuccessor;
        /// <summary>
        /// These three ints start at 0, so a 0 cannot be told apart from a value never assigned
        /// unless other state records that.
        /// </summary>
        private int m_ExternalTask_ID;
        private int m_ExternalTask_UID;
        private int m_ExternalProject_ID;
        private MPPDate m_Finish;
        private MPPDuration m_FinishSlack;
        /// <summary>
        /// FinishVariance uses MPPDurationVariance, the same type as StartVariance, unlike
        /// DurationVariance above.
        /// </summary>
        private MPPDurationVariance m_FinishVariance;
        /// <summary>
        /// Finish1 through Finish10: ten MPPDate slots, mirrored by Start1 through Start10 further
        /// down.
        /// </summary>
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
        /// FixedCost and its MPPAccrueType are separate fields, each defaulting independently.
        /// </summary>
        private MPPCost m_FixedCost;
        private MPPAccrueType m_FixedCostAccrual;
        /// <summary>
        /// Flag1 through Flag20: twenty MPPBool slots.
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
        private MPPDuration m_FreeSlack;
        private MPPBool m_GroupBySummary;
        private MPPBool m_HideBar;
        /// <summary>
        /// The four hyperlink strings are independent and each starts null. Changing one does not
        /// rewrite the others.
        /// </summary>
        private String m_Hyperlink;
        private String m_HyperlinkAddress;
        private String m_HyperlinkHref;
        private String m_HyperlinkSubAddress;
        private int m_ID;
        private MPPBool m_IgnoreResourceCalendar;
        private MPPDate m_LateFinish;
        private MPPDate m_LateStart;
        private MPPBool m_LevelAssignments;
        private MPPBool m_LevelingCanSplit;
        private MPPDuration m_LevelingDelay;
        private MPPBool m_LinkedFields;
        private MPPBool m_Marked;
        private MPPBool m_Milestone;
        /// <summary>
        /// Name and Notes start null. Notes is a different field from m_notestext further down.
        /// </summary>
        private String m_Name;
        private String m_Notes;
        /// <summary>
        /// Number1 through Number20: twenty MPPNumber slots.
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
        /// Plain int that starts at 0.
        /// </summary>
        private int m_Objects;
        /// <summary>
        /// OutlineCode1 through OutlineCode10: ten strings, null until assigned.
        /// </summary>
        private String m_OutlineCode1;
        private String m_OutlineCode2;
        private String m_OutlineCode3;
        private String m_OutlineCode4;
        private String m_OutlineCode5;
        private String m_OutlineCode6;
        private String m_OutlineCode7;
        private String m_OutlineCode8;
        private String m_OutlineCode9;
        private String m_OutlineCode10;
        /// <summary>
        /// OutlineLevel and OutlineLevelOriginal are two separate ints, both 0 at construction.
        /// Because they are separate fields, one can change while the other keeps its earlier
        /// value.
        /// </summary>
        private int m_OutlineLevel;
        private int m_OutlineLevelOriginal;
        private String m_OutlineNumber;
        private MPPBool m_Overallocated;
        private MPPCost m_OvertimeCost;
        private MPPWork m_OvertimeWork;
        private MPPBool m_Placeholder;
        private MPPBool m_PlaceholderDuration;
        private MPPBool m_PlaceholderFinish;
        private MPPBool m_PlaceholderStart;
        private MPPPercent m_PhysicalPercentComplete;
        /// <summary>
        /// Relation lists are held in four separate pairs: plain, Undo, UniqueID and WBS
        /// predecessors and successors. Each field is its own reference, so replacing or editing
        /// one list does not touch the other seven.
        /// </summary>
        private MPPRelationList m_Predecessors;
        private MPPDate m_PreleveledFinish;
        private MPPDate m_PreleveledStart;
        /// <summary>
        /// Priority is a plain int and starts at 0.
        /// </summary>
        private int m_Priority;
        private String m_Project;
        /// <summary>
        /// m_Recurring (an MPPBool) and m_recurring (a RecurringTask) are distinct fields because
        /// C# names are case-sensitive. Assigning one has no effect on the other.
        /// </summary>
        private MPPBool m_Recurring;
        private MPPWork m_RegularWork;
        private MPPCost m_RemainingCost;
        private MPPDuration m_RemainingDuration;
        private MPPCost m_RemainingOvertimeCost;
        private MPPWork m_RemainingOvertimeWork;
        private MPPWork m_RemainingWork;
        /// <summary>
        /// Four MPPTextList fields, each an independent reference.
        /// </summary>
        private MPPTextList m_ResourceGroup;
        private MPPTextList m_ResourceInitials;
        private MPPTextList m_ResourceNames;
        private MPPTextList m_ResourcePhonetics;
        private MPPBool m_ResponsePending;
        private MPPDate m_Resume;
        private MPPBool m_Rollup;
        private MPPDuration m_ScheduledDuration;
        private MPPDate m_ScheduledFinish;
        private MPPDate m_ScheduledStart;
        private MPPNumber m_SPI;
        /// <summary>
        /// Plain int that starts at 0.
        /// </summary>
        private int m_Standard;
        private MPPDate m_Start;
        private MPPDuration m_StartSlack;
        private MPPDurationVariance m_StartVariance;
        /// <summary>
        /// Start1 through Start10: ten MPPDate slots paired by number with Finish1 through
        /// Finish10.
        /// </summary>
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
        private MPPStatus m_Status;
        private MPPDate m_Stop;
        /// <summary>
        /// The subproject file path is a string that starts null, and its read-only flag is a
        /// separate MPPBool.
        /// </summary>
        private String m_SubprojectFile;
        private MPPBool m_SubprojectReadonly;
        private MPPRelationList m_Successors;
        private MPPBool m_Summary;
        private MPPCost m_SV;
        private MPPPercent m_SVPercent;
        /// <summary>
        /// The task calendar is held as an MPXCalendar reference. This field is the only member of
        /// that type in the class, and for binary serialization it must be serializable.
        /// </summary>
        private MPXCalendar m_TaskCalendar;
        private MPPTaskMode m_TaskMode;
        private MPPBool m_TeamStatusPending;
        /// <summary>
        /// Text1 through Text30: thirty strings that start null.
        /// </summary>
        private String m_Text1;
        private String m_Text2;
        private String m_Text3;
        private String m_Text4;
        private String m_Text5;
        private String m_Text6;
        private String m_Text7;
        private String m_Text8;
        private String m_Text9;
        private String m_Text10;
        private String m_Text11;
        private String m_Text12;
        private String m_Text13;
        private String m_Text14;
        private String m_Text15;
        private String m_Text16;
        private String m_Text17;
        private String m_Text18;
        private String m_Text19;
        private String m_Text20;
        private String m_Text21;
        private String m_Text22;
        private String m_Text23;
        private String m_Text24;
        private String m_Text25;
        private String m_Text26;
        private String m_Text27;
        private String m_Text28;
        private String m_Text29;
        private String m_Text30;
        private MPPDuration m_TotalSlack;
        private MPPTaskType m_Type;
        /// <summary>
        /// The Undo relation lists are separate references from Predecessors and Successors.
        /// Assigning one to the other makes both names point at the same list object, because
        /// assignment copies the reference.
        /// </summary>
        private MPPRelationList m_UndoPredecessors;
        private MPPRelationList m_UndoSuccessors;
        /// <summary>
        /// UniqueID and OldUniqueID (below) are separate ints that both start at 0.
        /// </summary>
        private int m_UniqueID;
        private MPPRelationList m_UniqueIDPredecessors;
        private MPPRelationList m_UniqueIDSuccessors;
        private MPPBool m_UpdateNeeded;
        private MPPCost m_VAC;
        private String m_WBS;
        private MPPRelationList m_WBSPredecessors;
        private MPPRelationList m_WBSSuccessors;
        private MPPWork m_Work;
        private MPPWork m_WorkVariance;
        /// <summary>
        /// m_styles is a non-generic Hashtable with object keys and values, so reads need a cast.
        /// Reading a missing key through the indexer returns null. Add throws ArgumentException on
        /// a duplicate key, while assigning through the indexer replaces the existing entry.
        /// </summary>
        private Hashtable m_styles;
        /// <summary>
        /// m_parent refers to another Task, so instances form a graph. Binary serialization records
        /// each object in such a graph once, so reference cycles serialize without looping.
        /// Serializing a single Task, however, brings in every object reachable through these
        /// references.
        /// </summary>
        private Task m_parent;
        /// <summary>
        /// m_parentfile is internal, so any code in the same assembly can read or replace it
        /// directly. Its MPPFile must be serializable for a Task to be binary-serialized.
        /// </summary>
        internal MPPFile m_parentfile;
        /// <summary>
        /// These ArrayList fields are untyped and accept null and duplicate entries, and their
        /// items come back as object. The fields have no initializer, so calling Add on one before
        /// it is assigned throws NullReferenceException.
        /// </summary>
        private ArrayList m_children;
        private ArrayList m_assignments;
        /// <summary>
        /// Plain int that starts at 0.
        /// </summary>
        private int m_height;
        /// <summary>
        /// Splits and BaselineSplits are separate ArrayLists, and RollupTasks is a third. Each must
        /// be assigned before use.
        /// </summary>
        private ArrayList m_Splits;
        private ArrayList m_BaselineSplits;
        private ArrayList m_RollupTasks;
        /// <summary>
        /// Held by reference; null until assigned.
        /// </summary>
        private TaskTPDCollection m_TPDList;
        private RecurringTask m_recurring;
        /// <summary>
        /// Bool that starts false.
        /// </summary>
        private bool m_isnull;
        private int m_visibleid;
        private int m_OldUniqueID;
        /// <summary>
        /// LinkColor, LinkRow and ParentItem are three independent Hashtables with the same key
        /// rules as m_styles: a missing key reads as null, and Add rejects duplicates.
        /// </summary>
        private Hashtable m_LinkColor;
        private Hashtable m_LinkRow;
        /// <summary>
        /// Another untyped ArrayList, null until assigned.
        /// </summary>
        private ArrayList m_Highlighted;
        private Hashtable m_ParentItem;
        /// <summary>
        /// IsSubproject and IsSubprojectLoaded are two separate bools, both false at construction,
        /// so either can be true while the other is false.
        /// </summary>
        private bool m_IsSubproject;
        private bool m_IsSubprojectLoaded;
        /// <summary>
        /// m_SubPrjInfo and IsFromSubProject below are two distinct SubprojectInfo references, each
        /// null until assigned.
        /// </summary>
        private SubprojectInfo m_SubPrjInfo;
        private bool m_islast;
        /// <summary>
        /// Despite the "Is" prefix, IsFromSubProject is a SubprojectInfo reference, not a bool, so
        /// callers test it against null. It is internal, so code anywhere in the assembly can set
        /// it.
        /// </summary>
        internal SubprojectInfo IsFromSubProject;
        /// <summary>
        /// Bool that starts false.
        /// </summary>
        private bool m_collapsed;
        /// <summary>
        /// ProjectStart is a public DateTime value type. It cannot be null, and an unassigned value
        /// equals DateTime.MinValue, so "not set" and MinValue cannot be told apart.
        /// </summary>
        public DateTime ProjectStart;
        /// <summary>
        /// m_notestext is a string separate from m_Notes; writing one leaves the other unchanged.
        /// </summary>
        private String m_notestext;
        private bool m_IsCreatedByAGroupStyle;
        /// <summary>
        /// Held by reference; null until assigned.
        /// </summary>
        private ProgressLineInfo m_ProgressLineStart;
        /// <summary>
        /// ProjectTask is a public Task reference. Assigning it shares the existing object rather
        /// than copying it, and binary serialization follows it like m_parent.
        /// </summary>
        public Task ProjectTask;
        public Group.GroupBy GroupStyle;

        #region HPV5 Code for Task Export
        /// <summary>
        /// Adding or renaming a field in this class means that binary data written earlier lacks
        /// that field name. Deserializing such data then throws, unless the field is marked
        /// OptionalField.
        /// </summary>
        public TaskMetrics Metrics;
        #endregion
        /// <summary>
        /// _IsUnassigned and alreadyCalculated are private bools that start false. Because binary
        /// serialization restores them, a deserialized Task carries whatever values they held when
        /// it was written.
        /// </summary>
        private bool _IsUnassigned;
        private bool alreadyCalculated;

        /// <summary>
        /// TimelineRow, DrawStart, DrawFinish and DrawHeight are public ints that start at 0 and
        /// can be set by any caller without checks.
        /// </summary>
        public int TimelineRow;
        public int DrawStart;
        public int DrawFinish;
        public int DrawHeight;
    }
}
