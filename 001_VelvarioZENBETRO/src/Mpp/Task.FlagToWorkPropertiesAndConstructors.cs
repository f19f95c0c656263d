/*
 * Holds most of Task's state accessors, several computed properties and the constructors. Nearly
 * all properties simply read or write a backing field declared elsewhere in the partial class.
 * Every constructor runs Init, which allocates the lists, hashtables and helper objects that the
 * read-only collection properties hand out. The two file-bound constructors then attach the owning
 * MPPFile and, depending on its Auto switches, take outline number, outline level, unique ID and
 * ID from it. The computed getters either walk the ParentTask chain (IsHidden,
 * HasACollapsedParent) or scan ResourceAssignments (Unassigned, IsUnassigned, ResourceUniqueIDs),
 * and IsUnassigned caches its answer after the first read.
 */
using System;
using System.Data.SqlClient;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for Task.
	/// </summary>
	public partial class Task : ICloneable
	{   // in structure order, not alphabetical order
        /// <summary>
        /// These accessors are plain pass-throughs with no validation or change tracking, so a
        /// setter stores whatever it is given, null included. Callers that read a value-wrapper
        /// property such as MPPBool or MPPNumber must allow for a null field unless something else
        /// has filled it.
        /// </summary>
        internal MPPBool Flag11		{ get { return this.m_Flag11;		} set { m_Flag11 = value;			} }
        internal MPPBool Flag12		{ get { return this.m_Flag12;		} set { m_Flag12 = value;			} }
        internal MPPBool Flag13		{ get { return this.m_Flag13;		} set { m_Flag13 = value;			} }
        internal MPPBool Flag14		{ get { return this.m_Flag14;		} set { m_Flag14 = value;			} }
        internal MPPBool Flag15		{ get { return this.m_Flag15;		} set { m_Flag15 = value;			} }
        internal MPPBool Flag16		{ get { return this.m_Flag16;		} set { m_Flag16 = value;			} }
        internal MPPBool Flag17		{ get { return this.m_Flag17;		} set { m_Flag17 = value;			} }
        internal MPPBool Flag18		{ get { return this.m_Flag18;		} set { m_Flag18 = value;			} }
        internal MPPBool Flag19		{ get { return this.m_Flag19;		} set { m_Flag19 = value;			} }
        internal MPPBool Flag20		{ get { return this.m_Flag20;		} set { m_Flag20 = value;			} }
        public MPPDuration FreeSlack	{ get { return this.m_FreeSlack;	} set { m_FreeSlack = value;		} }

        internal MPPBool GroupBySummary { get { return this.m_GroupBySummary; } set { m_GroupBySummary = value;	} }

        public MPPBool HideBar		{ get { return this.m_HideBar;		} set { m_HideBar = value;			} }
        /// <summary>
        /// Reports true as soon as any one of the four hyperlink strings is non-null. An empty
        /// string counts as present, so a task whose HyperlinkAddress was set to "" still reports a
        /// hyperlink.
        /// </summary>
        public bool HasHypelink
        {
            get
            {
                // The chain builds "all four are null" step by step. For example, Hyperlink null
                // and HyperlinkHref "x" make result false at the HyperlinkHref step, and the
                // getter then returns true.
                bool result = this.m_Hyperlink == null;
                result = result && this.m_HyperlinkAddress == null;
                result = result && this.m_HyperlinkHref == null;
                result = result && this.m_HyperlinkSubAddress == null;
                // Negating the all-null test gives "at least one is set".
                return !result;
            }
        }
        /// <summary>
        /// The four hyperlink setters store their values independently; HasHypelink is the only
        /// place in this code that looks at them together.
        /// </summary>
        public string Hyperlink			{ get { return this.m_Hyperlink;			} set { m_Hyperlink = value;		} }
        public string HyperlinkAddress	{ get { return this.m_HyperlinkAddress;		} set { m_HyperlinkAddress = value;	} }
        public string HyperlinkHref		{ get { return this.m_HyperlinkHref;		} set { m_HyperlinkHref = value;	} }
        public string HyperlinkSubAddress { get { return this.m_HyperlinkSubAddress; } set { m_HyperlinkSubAddress = value; } }
        /// <summary>
        /// ID and UniqueID are plain settable ints here; the file-bound constructors may fill them
        /// from the MPPFile when its AutoTaskID or AutoTaskUniqueID switch is on.
        /// </summary>
        public int ID					{ get { return this.m_ID;			} set { m_ID = value;				} }

        internal MPPBool IgnoreResourceCalendar { get { return this.m_IgnoreResourceCalendar;} set { m_IgnoreResourceCalendar = value;} }
        public MPPDate LateFinish		{ get { return this.m_LateFinish;	} set { m_LateFinish = value;		} }
        public MPPDate LateStart		{ get { return this.m_LateStart;	} set { m_LateStart = value;		} }
        internal MPPBool LevelAssignments	{ get { return this.m_LevelAssignments;	} set { m_LevelAssignments = value; } }
        internal MPPBool LevelingCanSplit	{ get { return this.m_LevelingCanSplit;	} set { m_LevelingCanSplit = value; } }
        internal MPPDuration LevelingDelay	{ get { return this.m_LevelingDelay;	} set { m_LevelingDelay = value;	} }
        internal MPPBool LinkedFields	{ get { return this.m_LinkedFields;} set { m_LinkedFields = value;	} }

        public MPPBool Marked			{ get { return this.m_Marked;		} set { m_Marked = value;			} }
        public MPPBool Milestone		{ get { return this.m_Milestone;	} set { m_Milestone = value;		} }
        public string  Name				{ get { return this.m_Name;			} set { m_Name = value;				} }
        public string Notes				{ get { return this.m_Notes;		} set { m_Notes = value;			} }

        /// <summary>
        /// The numbered custom fields Number1 to Number20, and the Text, Start and OutlineCode
        /// series below, are independent slots with nothing in this code linking one index to
        /// another.
        /// </summary>
        internal MPPNumber Number1		{ get { return this.m_Number1;		} set { m_Number1 = value;			} }
        internal MPPNumber Number2		{ get { return this.m_Number2;		} set { m_Number2 = value;			} }
        internal MPPNumber Number3		{ get { return this.m_Number3;		} set { m_Number3 = value;			} }
        internal MPPNumber Number4		{ get { return this.m_Number4;		} set { m_Number4 = value;			} }
        internal MPPNumber Number5		{ get { return this.m_Number5;		} set { m_Number5 = value;			} }
        internal MPPNumber Number6		{ get { return this.m_Number6;		} set { m_Number6 = value;			} }
        internal MPPNumber Number7		{ get { return this.m_Number7;		} set { m_Number7 = value;			} }
        internal MPPNumber Number8		{ get { return this.m_Number8;		} set { m_Number8 = value;			} }
        internal MPPNumber Number9		{ get { return this.m_Number9;		} set { m_Number9 = value;			} }
        internal MPPNumber Number10		{ get { return this.m_Number10;		} set { m_Number10 = value;			} }
        internal MPPNumber Number11		{ get { return this.m_Number11;		} set { m_Number11 = value;			} }
        internal MPPNumber Number12		{ get { return this.m_Number12;		} set { m_Number12 = value;			} }
        internal MPPNumber Number13		{ get { return this.m_Number13;		} set { m_Number13 = value;			} }
        internal MPPNumber Number14		{ get { return this.m_Number14;		} set { m_Number14 = value;			} }
        internal MPPNumber Number15		{ get { return this.m_Number15;		} set { m_Number15 = value;			} }
        internal MPPNumber Number16		{ get { return this.m_Number16;		} set { m_Number16 = value;			} }
        internal MPPNumber Number17		{ get { return this.m_Number17;		} set { m_Number17 = value;			} }
        internal MPPNumber Number18		{ get { return this.m_Number18;		} set { m_Number18 = value;			} }
        internal MPPNumber Number19		{ get { return this.m_Number19;		} set { m_Number19 = value;			} }
        internal MPPNumber Number20		{ get { return this.m_Number20;		} set { m_Number20 = value;			} }

        internal int Objects			{ get { return this.m_Objects;		} set { m_Objects = value;			} }
        internal string OutlineCode1	{ get { return this.m_OutlineCode1;	} set { m_OutlineCode1 = value;		} }
        internal string OutlineCode2	{ get { return this.m_OutlineCode2;	} set { m_OutlineCode2 = value;		} }
        internal string OutlineCode3	{ get { return this.m_OutlineCode3;	} set { m_OutlineCode3 = value;		} }
        internal string OutlineCode4	{ get { return this.m_OutlineCode4;	} set { m_OutlineCode4 = value;		} }
        internal string OutlineCode5	{ get { return this.m_OutlineCode5;	} set { m_OutlineCode5 = value;		} }
        internal string OutlineCode6	{ get { return this.m_OutlineCode6;	} set { m_OutlineCode6 = value;		} }
        internal string OutlineCode7	{ get { return this.m_OutlineCode7;	} set { m_OutlineCode7 = value;		} }
        internal string OutlineCode8	{ get { return this.m_OutlineCode8;	} set { m_OutlineCode8 = value;		} }
        internal string OutlineCode9	{ get { return this.m_OutlineCode9;	} set { m_OutlineCode9 = value;		} }
        internal string OutlineCode10	{ get { return this.m_OutlineCode10;} set { m_OutlineCode10 = value;	} }
        /// <summary>
        /// OutlineLevel is set by the constructors to one more than the parent's level, or to 1 for
        /// a top-level task, when the file's AutoOutlineLevel switch is on; otherwise it stays at
        /// its default until assigned.
        /// </summary>
        public int OutlineLevel			{ get { return this.m_OutlineLevel;	} set { m_OutlineLevel = value;		} }
        public int OutlineLevelOriginal	{ get { return this.m_OutlineLevelOriginal; } set { m_OutlineLevelOriginal = value;	} }
        public string OutlineNumber		{ get { return this.m_OutlineNumber;} set { m_OutlineNumber = value;}	}
        internal MPPBool Overallocated	{ get { return this.m_Overallocated;} set { m_Overallocated = value;}	}
        internal MPPCost OvertimeCost	{ get { return this.m_OvertimeCost;	} set { m_OvertimeCost = value;		} }
        internal MPPWork OvertimeWork	{ get { return this.m_OvertimeWork;	} set { m_OvertimeWork = value;		} }

        public MPPPercent PhysicalPercentComplete { get { return this.m_PhysicalPercentComplete;} set { m_PhysicalPercentComplete = value;}	}
        public MPPBool Placeholder				{ get { return this.m_Placeholder;	} set { m_Placeholder = value;		} }
        public MPPBool PlaceholderDuration		{ get { return this.m_PlaceholderDuration;} set { m_PlaceholderDuration = value;}	}
        public MPPBool PlaceholderFinish		{ get { return this.m_PlaceholderFinish;} set { m_PlaceholderFinish = value;}	}
        public MPPBool PlaceholderStart			{ get { return this.m_PlaceholderStart;} set { m_PlaceholderStart = value;}	}

        /// <summary>
        /// The relation-list properties are settable references, so assigning one replaces the
        /// whole list object rather than merging into it.
        /// </summary>
        public MPPRelationList Predecessors		{ get { return this.m_Predecessors; } set { m_Predecessors = value; } }
        internal MPPDate PreleveledFinish		{ get { return this.m_PreleveledFinish;} set { m_PreleveledFinish = value;}	}
        internal MPPDate PreleveledStart		{ get { return this.m_PreleveledStart;} set { m_PreleveledStart = value;}	}
        public int Priority						{ get { return this.m_Priority;		} set { m_Priority = value;			} }
        public string Project					{ get { return this.m_Project;		} set { m_Project = value;			} }

        public MPPBool Recurring				{ get { return this.m_Recurring;	} set { m_Recurring = value;		} }
        internal MPPWork RegularWork			{ get { return this.m_RegularWork;	} set { m_RegularWork = value;		} }
        public MPPCost RemainingCost			{ get { return this.m_RemainingCost;} set { m_RemainingCost = value;}	}
        public MPPDuration RemainingDuration	{ get { return this.m_RemainingDuration;} set { m_RemainingDuration = value;}	}
        internal MPPCost RemainingOvertimeCost	{ get { return this.m_RemainingOvertimeCost;} set { m_RemainingOvertimeCost = value;}	}
        internal MPPWork RemainingOvertimeWork	{ get { return this.m_RemainingOvertimeWork;} set { m_RemainingOvertimeWork = value;}	}
        public MPPWork RemainingWork			{ get { return this.m_RemainingWork;} set { m_RemainingWork = value;}	}

        /// <summary>
        /// The four resource text lists are created empty by Init, so they are non-null on a
        /// freshly constructed task until a caller assigns null.
        /// </summary>
        public MPPTextList ResourceGroup		{ get { return this.m_ResourceGroup;	} set { m_ResourceGroup = value;	} }
        public MPPTextList ResourceInitials		{ get { return this.m_ResourceInitials;	} set { m_ResourceInitials = value; } }
        public MPPTextList ResourceNames		{ get { return this.m_ResourceNames;	} set { m_ResourceNames = value;	} }
        internal MPPTextList ResourcePhonetics	{ get { return this.m_ResourcePhonetics;} set { m_ResourcePhonetics = value;}	}
        internal MPPBool ResponsePending		{ get { return this.m_ResponsePending;	} set { m_ResponsePending = value;	} }
        internal MPPDate Resume					{ get { return this.m_Resume;		} set { m_Resume = value;			} }
        public MPPBool Rollup					{ get { return this.m_Rollup;		} set { m_Rollup = value;			} }


        public MPPDuration ScheduledDuration	{ get { return this.m_ScheduledDuration;} set { m_ScheduledDuration = value;}	}
        public MPPDate ScheduledFinish			{ get { return this.m_ScheduledFinish;} set { m_ScheduledFinish = value;}	}
        public MPPDate ScheduledStart			{ get { return this.m_ScheduledStart;} set { m_ScheduledStart = value;}	}
        internal MPPNumber SPI					{ get { return this.m_SPI;			} set { m_SPI = value;				} }
        public int Standard						{ get { return this.m_Standard;		} set { m_Standard = value;			} }
        public MPPDate Start					{ get { return this.m_Start;		} set { m_Start = value;			} }
        public MPPDuration StartSlack			{ get { return this.m_StartSlack;	} set { m_StartSlack = value;		} }
        public MPPDurationVariance StartVariance{ get { return this.m_StartVariance;} set { m_StartVariance = value;}	}
        internal MPPDate Start1					{ get { return this.m_Start1;		} set { m_Start1 = value;			} }
        internal MPPDate Start2					{ get { return this.m_Start2;		} set { m_Start2 = value;			} }
        internal MPPDate Start3					{ get { return this.m_Start3;		} set { m_Start3 = value;			} }
        internal MPPDate Start4					{ get { return this.m_Start4;		} set { m_Start4 = value;			} }
        internal MPPDate Start5					{ get { return this.m_Start5;		} set { m_Start5 = value;			} }
        internal MPPDate Start6					{ get { return this.m_Start6;		} set { m_Start6 = value;			} }
        internal MPPDate Start7					{ get { return this.m_Start7;		} set { m_Start7 = value;			} }
        internal MPPDate Start8					{ get { return this.m_Start8;		} set { m_Start8 = value;			} }
        internal MPPDate Start9					{ get { return this.m_Start9;		} set { m_Start9 = value;			} }
        internal MPPDate Start10				{ get { return this.m_Start10;		} set { m_Start10 = value;			} }
        /// <summary>
        /// Status gets a new MPPStatus bound to the owning file in both file-bound constructors;
        /// the parameterless constructor leaves it unset.
        /// </summary>
        public MPPStatus Status					{ get { return this.m_Status;		} set { m_Status = value;			} }
        public MPPDate Stop						{ get { return this.m_Stop;			} set { m_Stop = value;				} }
        public string SubprojectFile			{ get { return this.m_SubprojectFile;	} set { m_SubprojectFile = value;	} }
        internal MPPBool SubprojectReadonly		{ get { return this.m_SubprojectReadonly;} set { m_SubprojectReadonly = value;}	}
        public MPPRelationList Successors		{ get { return this.m_Successors;	} set { m_Successors = value;		} }
        public MPPBool Summary					{ get { return this.m_Summary;		} set { m_Summary = value;			} }
        public MPPCost SV						{ get { return this.m_SV;			} set { m_SV = value;				} }
        internal MPPPercent SVPercent			{ get { return this.m_SVPercent;	} set { m_SVPercent = value;		} }
        public MPXCalendar TaskCalendar					{ get { return this.m_TaskCalendar;	} set { m_TaskCalendar = value;		} }
        public MPPTaskMode TaskMode				{ get { return this.m_TaskMode;		} set { m_TaskMode = value;			} }
        internal MPPBool TeamStatusPending		{ get { return this.m_TeamStatusPending;} set { m_TeamStatusPending = value;}	}
        internal string Text1					{ get { return this.m_Text1;		} set { m_Text1 = value;			} }
        internal string Text2					{ get { return this.m_Text2;		} set { m_Text2 = value;			} }
        internal string Text3					{ get { return this.m_Text3;		} set { m_Text3 = value;			} }
        internal string Text4					{ get { return this.m_Text4;		} set { m_Text4 = value;			} }
        internal string Text5					{ get { return this.m_Text5;		} set { m_Text5 = value;			} }
        internal string Text6					{ get { return this.m_Text6;		} set { m_Text6 = value;			} }
        internal string Text7					{ get { return this.m_Text7;		} set { m_Text7 = value;			} }
        internal string Text8					{ get { return this.m_Text8;		} set { m_Text8 = value;			} }
        internal string Text9					{ get { return this.m_Text9;		} set { m_Text9 = value;			} }
        internal string Text10					{ get { return this.m_Text10;		} set { m_Text10 = value;			} }
        internal string Text11					{ get { return this.m_Text11;		} set { m_Text11 = value;			} }
        internal string Text12					{ get { return this.m_Text12;		} set { m_Text12 = value;			} }
        internal string Text13					{ get { return this.m_Text13;		} set { m_Text13 = value;			} }
        internal string Text14					{ get { return this.m_Text14;		} set { m_Text14 = value;			} }
        internal string Text15					{ get { return this.m_Text15;		} set { m_Text15 = value;			} }
        internal string Text16					{ get { return this.m_Text16;		} set { m_Text16 = value;			} }
        internal string Text17					{ get { return this.m_Text17;		} set { m_Text17 = value;			} }
        internal string Text18					{ get { return this.m_Text18;		} set { m_Text18 = value;			} }
        internal string Text19					{ get { return this.m_Text19;		} set { m_Text19 = value;			} }
        internal string Text20					{ get { return this.m_Text20;		} set { m_Text20 = value;			} }
        internal string Text21					{ get { return this.m_Text21;		} set { m_Text21 = value;			} }
        internal string Text22					{ get { return this.m_Text22;		} set { m_Text22 = value;			} }
        internal string Text23					{ get { return this.m_Text23;		} set { m_Text23 = value;			} }
        internal string Text24					{ get { return this.m_Text24;		} set { m_Text24 = value;			} }
        internal string Text25					{ get { return this.m_Text25;		} set { m_Text25 = value;			} }
        internal string Text26					{ get { return this.m_Text26;		} set { m_Text26 = value;			} }
        internal string Text27					{ get { return this.m_Text27;		} set { m_Text27 = value;			} }
        internal string Text28					{ get { return this.m_Text28;		} set { m_Text28 = value;			} }
        internal string Text29					{ get { return this.m_Text29;		} set { m_Text29 = value;			} }
        internal string Text30					{ get { return this.m_Text30;		} set { m_Text30 = value;			} }
        public MPPDuration TotalSlack			{ get { return this.m_TotalSlack;	} set { m_TotalSlack = value;		} }
        public MPPTaskType Type					{ get { return this.m_Type;			} set { m_Type = value;				} }
        public MPPRelationList UndoPredecessors	{ get { return this.m_UndoPredecessors;	} set { m_UndoPredecessors = value; } }
        public MPPRelationList UndoSuccessors	{ get { return this.m_UndoSuccessors;} set { m_UndoSuccessors = value;}	}
        /// <summary>
        /// UniqueID 0 has a special role in IsHidden: a parent with that ID is treated as the
        /// project-level root, whose own Collapsed flag is ignored when the summary task is not
        /// shown.
        /// </summary>
        public int UniqueID						{ get { return this.m_UniqueID;		} set { m_UniqueID = value;			} }
        /// <summary>
        /// Ids of predecessor tasks
        /// </summary>
        public MPPRelationList UniqueIDPredecessors { get { return this.m_UniqueIDPredecessors;} set { m_UniqueIDPredecessors = value;}	}
        /// <summary>
        /// Ids of successor tasks
        /// </summary>
        public MPPRelationList UniqueIDSuccessors { get { return this.m_UniqueIDSuccessors;} set { m_UniqueIDSuccessors = value;}	}
        internal MPPBool UpdateNeeded			{ get { return this.m_UpdateNeeded;	} set { m_UpdateNeeded = value;		} }
        public MPPCost VAC						{ get { return this.m_VAC;			} set { m_VAC = value;				} }
        public string WBS						{ get { return this.m_WBS;			} set { m_WBS = value;				} }
        internal MPPRelationList WBSPredecessors{ get { return this.m_WBSPredecessors;} set { m_WBSPredecessors = value;}	}
        internal MPPRelationList WBSSuccessors	{ get { return this.m_WBSSuccessors;} set { m_WBSSuccessors = value;}	}
        public MPPWork Work						{ get { return this.m_Work;			} set { m_Work = value;				} }
        public MPPWork WorkVariance				{ get { return this.m_WorkVariance;	} set { m_WorkVariance = value;		} }
        public ProgressLineInfo ProgressLineStart { get { return m_ProgressLineStart; } set { m_ProgressLineStart = value; } }

        /// <summary>
        /// Styles is created empty by Init and can be replaced wholesale through this setter.
        /// </summary>
        public Hashtable Styles { get { return this.m_styles; } set { m_styles = value; } }

        /// <summary>
        /// Init starts Height at 17; nothing in this code changes it afterwards.
        /// </summary>
        internal int Height { get { return this.m_height; } set { m_height = value; } }

        /// <summary>
        /// Splits, BaselineSplits, RollupTasks, TPDList and ResourceAssignments have getters only.
        /// Callers change their contents in place, and the list objects themselves are only ever
        /// created by Init.
        /// </summary>
        internal ArrayList Splits { get { return this.m_Splits; } }
        internal ArrayList BaselineSplits { get { return this.m_BaselineSplits; } }

        internal ArrayList RollupTasks { get { return this.m_RollupTasks; } }

        /// <summary>
        /// The TPD collection is built in Init with this task passed in, so it is tied to the task
        /// it was created for.
        /// </summary>
        public TaskTPDCollection TPDList { get { return this.m_TPDList; } }

        public RecurringTask RecurringTask { get { return this.m_recurring; } }

        /// <summary>
        /// This returns the live list, not a copy; use ResourceAssignmentsSorted for an ordered
        /// copy that leaves this list untouched.
        /// </summary>
        public ArrayList ResourceAssignments { get { return this.m_assignments; } }

        /// <summary>
        /// True when the task has no assignment that both points back at this very task object and
        /// names a resource. An empty or null list counts as unassigned, unlike IsUnassigned below,
        /// which reports false in that case.
        /// </summary>
        public bool Unassigned
        {
            get
            {
                // Checking for null first keeps the getter from throwing on a task whose
                // assignment list was never created.
                if (this.m_assignments == null || this.m_assignments.Count == 0)
                    return true;
                // The cast in foreach throws InvalidCastException if a non-ResourceAssignment
                // object has been added to the list.
                foreach (ResourceAssignment assignment in this.m_assignments)
                {
                    // Reference equality is used, so an assignment that points at a clone or
                    // another copy of this task does not count.
                    if (assignment.Task == this && assignment.Resource != null)
                    {
                        return false;
                    }
                }

                // Reached when every assignment either belongs to another task or has no resource,
                // e.g. two entries both with a null Resource.
                return true;
            }
        }

        // These aren't part of MPXTask, but they are used
        public int VisibleID { get { return this.m_visibleid; } set { m_visibleid = value; } }

        /// <summary>
        /// Tooltip strings start empty rather than null, so callers can concatenate or measure them
        /// without a null check.
        /// </summary>
        public string TooltipText = "";
        public string BaselineTooltipText = "";
        
        /// <summary>
        /// This is the case where a task (we will call tcore) is splitting into two(or more) parts. At this said, second (or 3d or 4th)
        /// part of tcore is a separate task within the MPP, but MS Project doesn't deannounce it anyhow.
        /// In this field we put the oldUniqueID.
        /// Further, we use this info on the serializing phase.
        /// </summary>
        public int OldUniqueID { get { return this.m_OldUniqueID; } set { this.m_OldUniqueID = value; } }

        /// <summary>
        /// Starting at "" means SubprojectName reads as an empty string, not null, until it is set.
        /// </summary>
        private string m_SubprojectName = "";

        /// <summary>
        /// LinkColor, LinkRow and ParentItem are created empty by Init and exposed read-only, so
        /// callers fill them in place.
        /// </summary>
        public Hashtable LinkColor { get { return this.m_LinkColor; } }

        public Hashtable LinkRow { get { return this.m_LinkRow; } }

        /// <summary>
        /// Nulls is created by its field initializer, before any constructor body runs, so it is
        /// non-null on every Task.
        /// </summary>
        public ArrayList Nulls = new ArrayList();

        /// <summary>
        /// Highlighted is created empty by Init but, unlike the neighbouring collections, it can
        /// also be replaced through the setter.
        /// </summary>
        public ArrayList Highlighted { get { return this.m_Highlighted; } set { this.m_Highlighted = value; } }

        public Hashtable ParentItem { get { return this.m_ParentItem; } }

        public bool IsSubproject { get { return this.m_IsSubproject; } set { this.m_IsSubproject = value; } }

        public bool IsSubprojectLoaded { get { return this.m_IsSubprojectLoaded; } set { this.m_IsSubprojectLoaded = value; } }

        internal string SubprojectName { get { return this.m_SubprojectName; } set { this.m_SubprojectName = value; } }

        public SubprojectInfo SubPrjInfo { get { return this.m_SubPrjInfo; } set { this.m_SubPrjInfo = value; } }

        /// <summary>
        /// Reads the count straight from the child list, which Init always allocates, so it gives 0
        /// rather than throwing for a task without children.
        /// </summary>
        internal int ChildTaskCount { get { return m_children.Count; } }
				/// <summary>
				/// These members are virtual, so a derived task type may replace how null status,
				/// parentage and children are stored.
				/// </summary>
				public virtual bool IsNull		{ get { return m_isnull; } set { m_isnull = value; } }

				internal virtual bool IsLast	{ get { return m_islast; } set { m_islast = value; } }

				/// <summary>
				/// ParentTask is the link that IsHidden and HasACollapsedParent follow upward; null
				/// marks the top of the chain.
				/// </summary>
				public virtual Task ParentTask	{ get { return m_parent; } set { m_parent = value; } }

				public virtual MPPFile ParentFile { get { return m_parentfile; } set { m_parentfile = value; } }

				/// <summary>
				/// The child list is exposed read-only as a reference; adding to it does not set
				/// the child's ParentTask, which has to be kept in step separately.
				/// </summary>
				public virtual ArrayList ChildTasks { get { return m_children; } }
				
				public virtual bool Collapsed	{ get { return m_collapsed; } set { m_collapsed = value; } }

				public virtual string NotesText	{ get { return m_notestext; } set { m_notestext = value; } }
				
				// Not real anymore, was used before we had resource assingment ID
				internal virtual string ResourceUniqueIDs { 
        				// Builds a comma-separated list of resource unique IDs from the current
        				// assignments, in list order. For assignments with ResourceUniqueID 3, -1
        				// and 7 the result is "3,7"; with no qualifying assignment it is "".
        				get { 
					        string result = "";
					        foreach(object o in ResourceAssignments)
					        {
						        ResourceAssignment a = (ResourceAssignment)o;
						        // Negative IDs are left out entirely, so they never produce an
						        // empty slot between commas.
						        if(a.ResourceUniqueID >= 0)
						        {
							        // A comma is written only before the second and later entries,
							        // so there is no leading or trailing separator.
							        if(result != "") result += ",";
							        result += a.ResourceUniqueID;
						        }
					        }
        					
					        // Rebuilt from scratch on every read, so it always reflects the
					        // assignment list as it stands at that moment.
					        return result; 
				        } }


        /// <summary>
        /// This property says whether the task is hidden under a collapsed parent task
        /// </summary>
        public bool IsHidden
        {
            get
            {
                // Reads ParentFile without a null check, so a task made by the parameterless
                // constructor, which sets no file, throws here. When this task is the file's
                // project task, the only thing that decides hiding is whether the summary task is
                // shown.
                if (ParentFile.ProjectTask == this)
                {   // This should never really happen because the Project Summary
                    // task is not serialized and shouldn't that be in thcore visible
                    // tasks list at the first place...
                    return !ParentFile.ProjectHeader.ShowProjectSummaryTask;
                }

                bool result = false;
                // A direct child of the root task (UniqueID 0) is never hidden while the summary
                // task is not shown, even if the root's Collapsed flag is set. The local result is
                // still false at this point, so returning false here matches what result would
                // have held.
                if (this.UniqueID != 0 && ParentTask != null && ParentTask.UniqueID == 0 && !ParentFile.ProjectHeader.ShowProjectSummaryTask)
                    return false;

                // Walks upward from the parent and stops at the first collapsed ancestor. When the
                // summary task is hidden the walk also stops at a UniqueID-0 ancestor without
                // checking its Collapsed flag. Example: a task under B under root, with B
                // collapsed, gives true; if only the root is collapsed and the summary is hidden,
                // the result is false.
                for (Task task = ParentTask; task != null && (task.UniqueID != 0 || ParentFile.ProjectHeader.ShowProjectSummaryTask); task = task.ParentTask)
                {
                    if (task.Collapsed)
                    {
                        result = true;
                        break;
                    }
                }
                // False when no examined ancestor is collapsed or when the task has no parent at
                // all.
                return result;
            }
        }

        public bool IsUnscheduled
        {
            get
            {
                // A null Placeholder reads as scheduled, so only an explicitly set Placeholder
                // whose Bool is true makes the task unscheduled.
                if (this.m_Placeholder == null)
                    return false;
                return this.m_Placeholder.Bool;
            }
        }

        public bool IsCreatedByAGroupStyle { get { return m_IsCreatedByAGroupStyle; } set { m_IsCreatedByAGroupStyle = value; } }

        /// <summary>
        /// Unlike IsHidden, this follows the whole parent chain, root included, and does not
        /// consult ShowProjectSummaryTask, so a collapsed root counts here.
        /// </summary>
        internal bool HasACollapsedParent
        {
            get
            {
                for (Task t = this.ParentTask; t != null; t = t.ParentTask)
                {
                    if (t.Collapsed)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// All this stuff is for the sake of optimization only...
        /// </summary>
        public bool IsUnassigned
        {
            get
            {
                // After the first read the stored answer is returned every time. Nothing in this
                // getter clears the flag, so later changes to assignments, Summary or IsNull are
                // not seen here.
                if (alreadyCalculated)
                {
                    return _IsUnassigned;//if already calculated then return back
                }

                // The flag is raised before the work is done, so null and summary tasks get the
                // default false stored as their permanent answer.
                _IsUnassigned = false;
                alreadyCalculated = true;

                // Reads Summary.Bool without a null check, so a non-null task whose Summary was
                // never set throws here on the first read.
                if (!this.IsNull && !this.Summary.Bool)
                {
                    // Starts as true only when there is at least one assignment. A task with an
                    // empty list therefore ends with false, the opposite of what the Unassigned
                    // property returns for the same task.
                    bool unasigned = this.ResourceAssignments.Count > 0;
                    if (unasigned)
                    {
                        // The task stays unassigned only if no assignment has both a resource and
                        // a task. Unlike Unassigned, it accepts an assignment pointing at any
                        // task, not just this one. Example: two assignments, one with a null
                        // Resource and one complete, give false.
                        foreach (ResourceAssignment assignment in this.ResourceAssignments)
                        {
                            if (assignment.Resource != null && assignment.Task != null)
                            {
                                unasigned = false;
                                break;
                            }
                        }
                    }
                    // The computed value is stored in the cache field that later reads return.
                    _IsUnassigned = unasigned;
                }
                return _IsUnassigned;
            }
        }

        public string TimelineTooltip = "";

        /// <summary>
        /// DrawOffset starts at the origin, and SetDrawProps overwrites it on each call.
        /// </summary>
        public System.Drawing.Point DrawOffset = new System.Drawing.Point(0, 0);
        public int LeftBarTextLength = -1;
        public int RightBarTextLength = -1;

        /// <summary>
        /// Only Init runs here, so ParentFile, ParentTask and Status stay null. Members that
        /// dereference ParentFile, such as IsHidden, throw on a task made this way until a file is
        /// attached.
        /// </summary>
        internal Task()
        {
            Init();
        }

        /// <summary>
        /// Allocates every collection and helper the read-only properties hand out. It must run
        /// before any of them is used, which is why each constructor calls it first.
        /// </summary>
        private void Init()
        {
            // not part of the MPX Standard, done for ease of use
            this.m_ResourceGroup = new MPPTextList();
            this.m_ResourceInitials = new MPPTextList();
            this.m_ResourceNames = new MPPTextList();
            this.m_ResourcePhonetics = new MPPTextList();

            // Styles, child and assignment lists start empty, so ChildTaskCount is 0 and
            // Unassigned is true on a new task.
            this.m_styles = new Hashtable();

            this.m_children = new ArrayList();
            this.m_assignments = new ArrayList();

            this.m_height = 17;

            // All six metric positions start as NaN. Any comparison with NaN is false, so code
            // comparing these positions gets false until real values are assigned.
            this.Metrics.BaselineFinish = this.Metrics.BaselineStart = this.Metrics.CompleteThrough = this.Metrics.Deadline = this.Metrics.Finish = this.Metrics.Start = double.NaN;
            this.Metrics.ShapeStart = new Hashtable();
            this.Metrics.ShapeMiddle = new Hashtable();
            this.Metrics.ShapeFinish = new Hashtable();
            // Each task gets its own fresh lists and tables here, so no two tasks share these
            // objects unless a caller later assigns the same instance to both.
            this.m_RollupTasks = new ArrayList();
            this.m_Splits = new ArrayList();
            this.m_BaselineSplits = new ArrayList();
            // The TPD collection and progress-line info both receive this task, so they must be
            // built after the task object exists, which is why they are created here rather than
            // in field initializers.
            this.m_TPDList = new TaskTPDCollection(this);
            this.m_LinkColor = new Hashtable();
            this.m_LinkRow = new Hashtable();
            this.m_Highlighted = new ArrayList();
            this.m_ParentItem = new Hashtable();
            this.m_islast = false;
            this.m_ProgressLineStart = new ProgressLineInfo(this);
        }

        /// <summary>
        /// Creates a task under the given parent in the given file. When the file's
        /// AutoOutlineLevel is on, parent must be non-null, because its OutlineLevel is read; for
        /// instance a parent at level 2 makes this task level 3.
        /// </summary>
        public Task(MPPFile _file, Task parent)
        {   
            // Init, called next, assigns m_ProgressLineStart again, so the object the task ends up
            // holding is the one Init creates.
            this.ProgressLineStart = new ProgressLineInfo(this);
            this.Init();

            this.m_parent = parent;
            this.m_parentfile = _file;

            // Each Auto switch on the file is checked on its own, so a file can supply, for
            // example, unique IDs while leaving the outline number to the caller.
            if (_file.AutoOutlineNumber)
            {
                this.generateOutlineNumber(_file, parent);
            }

            if (_file.AutoOutlineLevel)
                this.OutlineLevel = parent.OutlineLevel + 1;

            // UniqueID and ID are copied from the file's current counters; whatever those
            // properties do when read decides whether the next task gets a different value.
            if (_file.AutoTaskUniqueID)
                this.UniqueID = _file.TaskUniqueID;

            if (_file.AutoTaskID)
                this.ID = _file.TaskID;

            // The status object is bound to the owning file rather than shared between tasks.
            this.Status = new MPPStatus(_file);
            // Only this public constructor stamps Created with the local clock; tasks made by the
            // file-only constructor keep an unset Created.
            this.Created = new MPPDate(_file, System.DateTime.Now);
        }

        /// <summary>
        /// Builds a top-level task with no parent: the outline number is generated with a null
        /// parent, and an automatic outline level is fixed at 1.
        /// </summary>
        internal Task(MPPFile _file)
        {
            this.ProgressLineStart = new ProgressLineInfo(this);
            this.Init();

            this.m_parentfile = _file;

            if (_file.AutoOutlineNumber)
            {
                this.generateOutlineNumber(_file, null);
            }

            if (_file.AutoOutlineLevel)
                this.OutlineLevel = 1;

            if (_file.AutoTaskUniqueID)
                this.UniqueID = _file.TaskUniqueID;

            if (_file.AutoTaskID)
                this.ID = _file.TaskID;

            // Status is created as in the public constructor, but no Created date is set here.
            this.Status = new MPPStatus(_file);
        }

        /// <summary>
        /// Returns a sorted copy so the live assignment list keeps its order. ArrayList.Clone is
        /// shallow, so the copy holds the same assignment objects, and changes to them show in both
        /// lists.
        /// </summary>
        public ArrayList ResourceAssignmentsSorted()
        {
            ArrayList sorted = (ArrayList)this.m_assignments.Clone();
            sorted.Sort(new ResourceAssignmentComparer());
            return sorted;
        }

        /// <summary>
        /// Merges a new drawn extent into the task's existing one, widening it but never shrinking
        /// it. DrawStart 0 means no start yet. Example: from DrawStart 0, a call with start 120,
        /// finish 130 and milestone true leaves 115 to 135. The widening is applied on every
        /// milestone call, so repeating that call leaves 110 to 140.
        /// </summary>
        private void SetDrawProps(int mDS, int mDF, System.Drawing.Point mDO, int mDH, 
            bool mMilestone)
        {
            // With no start recorded the incoming start is taken as is; otherwise only an earlier
            // start replaces the stored one.
            if (this.DrawStart == 0)
                this.DrawStart = mDS;
            else
            {
                if (this.DrawStart > mDS)
                    this.DrawStart = mDS;
            }
            // Only a later finish replaces the stored finish, so DrawFinish keeps the largest
            // value seen.
            if (this.DrawFinish < mDF)
                this.DrawFinish = mDF;
            this.DrawOffset = mDO;
            this.DrawHeight = mDH;

            // Milestones are padded by 5 on each side after the min/max merge, so the padding
            // comes on top of the merged extent.
            if (mMilestone)
            {
                this.DrawStart = this.DrawStart - 5;
                this.DrawFinish = this.DrawFinish + 5;
            }
        }

        /// <summary>
        /// Moves a date by whole weekdays, skipping Saturdays and Sundays, forward for positive
        /// counts and backward for negative ones. Example: Friday plus 1 steps to Saturday, then
        /// skips Sunday and lands on Monday; Monday minus 1 lands on the previous Friday.
        /// </summary>
        private System.DateTime AddDays(System.DateTime date, int days)
        {
            System.DateTime result = date;
            // Zero counts as negative here, but days * -1 is still 0, so the loop does not run and
            // the date comes back unchanged, even if it is a weekend day.
            int sign = days > 0 ? 1 : -1;
            days *= sign;

            // Each turn counts one weekday; the inner loop makes sure the date reached is not a
            // weekend before the next turn starts.
            for (int i = 0; i < days; i++)
            {
                result = result.AddDays(sign);
                // Keeps stepping in the same direction until a weekday is reached, so one step
                // from Saturday backward skips to Friday.
                while (result.DayOfWeek == System.DayOfWeek.Saturday || result.DayOfWeek == System.DayOfWeek.Sunday)
                    result = result.AddDays(sign);
            }

            return result;
        }
    }
}
