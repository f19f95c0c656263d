// Typed DataSet of the Project Server 2007 PSI (the ProjectDataSet that Project.ReadProject and
// Project.ReadProjectStatus return): the tables, columns and typed row members that MPPCentral reads.
namespace Velvario.ZENBETRO.PSIProject {
    using System;
    using System.Collections;
    using System.Data;

    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ProjectDataSet : DataSet {
        /// <summary>
        /// Each table is looked up by name on every access. The constructor adds all seven, so a
        /// new set returns them non-null. If a table is removed, the property returns null. If it
        /// is replaced by a plain DataTable of the same name, it throws InvalidCastException.
        /// </summary>
        public ProjectDataTable Project { get { return (ProjectDataTable)Tables["Project"]; } }
        public ProjectResourceDataTable ProjectResource { get { return (ProjectResourceDataTable)Tables["ProjectResource"]; } }
        public ProjectResourceCustomFieldsDataTable ProjectResourceCustomFields { get { return (ProjectResourceCustomFieldsDataTable)Tables["ProjectResourceCustomFields"]; } }
        public TaskDataTable Task { get { return (TaskDataTable)Tables["Task"]; } }
        public TaskCustomFieldsDataTable TaskCustomFields { get { return (TaskCustomFieldsDataTable)Tables["TaskCustomFields"]; } }
        public DependencyDataTable Dependency { get { return (DependencyDataTable)Tables["Dependency"]; } }
        public AssignmentDataTable Assignment { get { return (AssignmentDataTable)Tables["Assignment"]; } }

        public ProjectDataSet() {
            DataSetName = "ProjectDataSet";
            Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ProjectDataSet/";
            // The names passed to each table must stay distinct, since Tables.Add throws
            // DuplicateNameException on a repeated table name.
            Tables.Add(new ProjectDataTable());
            Tables.Add(new ProjectResourceDataTable());
            Tables.Add(new ProjectResourceCustomFieldsDataTable());
            Tables.Add(new TaskDataTable());
            Tables.Add(new TaskCustomFieldsDataTable());
            Tables.Add(new DependencyDataTable());
            Tables.Add(new AssignmentDataTable());
        }

        /// <summary>
        /// Returns a fresh set built by the constructor, with the seven tables, their columns and
        /// the Project key, and no rows. Anything changed on this instance after construction is
        /// not carried into the clone. That includes added tables, columns or relations and a
        /// changed DataSetName or Namespace.
        /// </summary>
        public override DataSet Clone() {
            return new ProjectDataSet();
        }

        // The columns of one table, each with the type the PSI gives it.
        public abstract class TypedTable : DataTable, IEnumerable {
            /// <summary>
            /// The names and types arrays run in parallel: column i gets names[i] and types[i], and
            /// column ordinals follow array order. If types is shorter, this throws
            /// IndexOutOfRangeException. If it is longer, the extra entries are ignored, and a
            /// column inserted in one array but not the other silently shifts the type of every
            /// later column. A repeated name throws DuplicateNameException.
            /// </summary>
            protected TypedTable(string name, string[] names, Type[] types) : base(name) {
                for (int i = 0; i < names.Length; i++) Columns.Add(names[i], types[i]);
            }
            /// <summary>
            /// Yields every row as DataRow. A foreach can still declare the typed row class,
            /// because every row is created by NewRowFromBuilder.
            /// </summary>
            public IEnumerator GetEnumerator() {
                return Rows.GetEnumerator();
            }
        }

        public partial class ProjectDataTable : TypedTable {
            /// <summary>
            /// Only this table has a primary key. Making PROJ_UID the key forbids null and
            /// duplicate values there, so adding a second row with the same PROJ_UID throws
            /// ConstraintException, while Merge updates the matching row. The other six tables have
            /// no key, and merging into them appends every incoming row, duplicates included.
            /// </summary>
            public ProjectDataTable() : base("Project", new string[] { "PROJ_UID", "PROJ_NAME", "PROJ_TYPE", "PROJ_CHECKOUTBY", "CAL_NAME", "CREATED_DATE", "PROJ_INFO_STATUS_DATE", "PROJ_LAST_SAVED", "PROJ_OPT_CURRENCY_DIGITS", "PROJ_OPT_CURRENCY_POSITION", "PROJ_OPT_CURRENCY_SYMBOL", "PROJ_OPT_DEF_FINISH_TIME", "PROJ_OPT_DEF_OVT_RATE", "PROJ_OPT_DEF_START_TIME", "PROJ_OPT_DEF_STD_RATE", "PROJ_OPT_DUR_ENTRY_FMT", "PROJ_OPT_FY_START_MONTH", "PROJ_OPT_MINUTES_PER_DAY", "PROJ_OPT_MINUTES_PER_WEEK", "PROJ_OPT_SPLIT_IN_PROGRESS", "PROJ_OPT_TASK_UPDATES_RES", "PROJ_OPT_WEEK_START_DAY", "PROJ_OPT_WORK_ENTRY_FMT", "PROJ_PROP_TITLE" },
                new Type[] { typeof(Guid), typeof(string), typeof(int), typeof(Guid), typeof(string), typeof(DateTime), typeof(DateTime), typeof(DateTime), typeof(int), typeof(int), typeof(string), typeof(DateTime), typeof(double), typeof(DateTime), typeof(double), typeof(int), typeof(int), typeof(int), typeof(int), typeof(bool), typeof(bool), typeof(int), typeof(int), typeof(string) }) {
                // Project lists of several calls merge into one row per project.
                PrimaryKey = new DataColumn[] { Columns["PROJ_UID"] };
            }
            /// <summary>
            /// Casts the row at that position; an index outside Rows throws
            /// IndexOutOfRangeException.
            /// </summary>
            public ProjectRow this[int index] { get { return (ProjectRow)Rows[index]; } }
            /// <summary>
            /// GetRowType and NewRowFromBuilder make NewRow, Load and Merge create ProjectRow
            /// objects. Without them, the cast in the indexer and a typed foreach would fail with
            /// InvalidCastException.
            /// </summary>
            protected override Type GetRowType() { return typeof(ProjectRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectRow(builder); }
            /// <summary>
            /// DataTable.Clone and Copy create their result through CreateInstance, so a cloned
            /// table keeps this typed class and the constructor's columns.
            /// </summary>
            protected override DataTable CreateInstance() { return new ProjectDataTable(); }
        }

        public partial class ProjectRow : DataRow {
            /// <summary>
            /// Has no typed column members, so callers read columns through the string indexer and
            /// check DBNull themselves.
            /// </summary>
            internal ProjectRow(DataRowBuilder builder) : base(builder) { }
        }

        public partial class ProjectResourceDataTable : TypedTable {
            public ProjectResourceDataTable() : base("ProjectResource", new string[] { "RES_UID", "RES_ID", "RB_BASE_COST", "RB_BASE_WORK", "RES_ACCRUE_AT", "RES_ACT_COST", "RES_ACT_OVT_COST", "RES_ACT_OVT_WORK", "RES_ACT_WORK", "RES_ACWP", "RES_ASSN_FINISH", "RES_ASSN_START", "RES_AVAIL_FROM", "RES_AVAIL_TO", "RES_BCWP", "RES_BCWS", "RES_BOOKING_TYPE", "RES_CAN_LEVEL", "RES_CODE", "RES_COST", "RES_COST_PER_USE", "RES_COST_VAR", "RES_CV", "RES_GROUP", "RES_HAS_LINKED_FIELDS", "RES_HYPERLINK_ADDRESS", "RES_HYPERLINK_FRIENDLY_NAME", "RES_HYPERLINK_SUB_ADDRESS", "RES_INITIALS", "RES_IS_OVERALLOCATED", "RES_MATERIAL_LABEL", "RES_MAX_UNITS", "RES_NAME", "RES_NOTES", "RES_OVT_COST", "RES_OVT_RATE", "RES_OVT_WORK", "RES_PCT_WORK_COMPLETE", "RES_PEAK", "RES_PHONETICS", "RES_REG_WORK", "RES_REM_COST", "RES_REM_OVT_COST", "RES_REM_OVT_WORK", "RES_REM_WORK", "RES_STD_RATE", "RES_STD_RATE_FMT", "RES_SV", "RES_TYPE", "RES_VAC", "RES_WORK", "RES_WORK_VAR", "ResourceIsGeneric" },
                new Type[] { typeof(Guid), typeof(int), typeof(double), typeof(double), typeof(int), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(DateTime), typeof(DateTime), typeof(DateTime), typeof(DateTime), typeof(double), typeof(double), typeof(int), typeof(bool), typeof(string), typeof(double), typeof(double), typeof(double), typeof(double), typeof(string), typeof(bool), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(string), typeof(double), typeof(string), typeof(string), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(string), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(int), typeof(double), typeof(int), typeof(double), typeof(double), typeof(double), typeof(bool) }) { }
            public ProjectResourceRow this[int index] { get { return (ProjectResourceRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(ProjectResourceRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectResourceRow(builder); }
            protected override DataTable CreateInstance() { return new ProjectResourceDataTable(); }
        }

        public partial class ProjectResourceRow : DataRow {
            internal ProjectResourceRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// The typed getters cast the stored object directly, so a DBNull value throws
            /// InvalidCastException. No null check exists for these columns.
            /// </summary>
            public Guid RES_UID { get { return (Guid)this["RES_UID"]; } set { this["RES_UID"] = value; } }
            public int RES_ID { get { return (int)this["RES_ID"]; } set { this["RES_ID"] = value; } }
        }

        public partial class ProjectResourceCustomFieldsDataTable : TypedTable {
            public ProjectResourceCustomFieldsDataTable() : base("ProjectResourceCustomFields", new string[] { "CUSTOM_FIELD_UID", "RES_UID", "MD_PROP_UID", "MD_PROP_ID", "DATE_VALUE", "DUR_FMT", "DUR_VALUE", "FLAG_VALUE", "NUM_VALUE", "TEXT_VALUE" },
                new Type[] { typeof(Guid), typeof(Guid), typeof(Guid), typeof(int), typeof(DateTime), typeof(int), typeof(double), typeof(bool), typeof(double), typeof(string) }) { }
            public ProjectResourceCustomFieldsRow this[int index] { get { return (ProjectResourceCustomFieldsRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(ProjectResourceCustomFieldsRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectResourceCustomFieldsRow(builder); }
            protected override DataTable CreateInstance() { return new ProjectResourceCustomFieldsDataTable(); }
        }

        public partial class ProjectResourceCustomFieldsRow : DataRow {
            internal ProjectResourceCustomFieldsRow(DataRowBuilder builder) : base(builder) { }
            public Guid RES_UID { get { return (Guid)this["RES_UID"]; } set { this["RES_UID"] = value; } }
            public int MD_PROP_ID { get { return (int)this["MD_PROP_ID"]; } set { this["MD_PROP_ID"] = value; } }
            /// <summary>
            /// Only the value columns have null checks, and they have no typed getters. Read one
            /// through this["..."] only after its Is...Null returns false, because DBNull does not
            /// cast to DateTime, double, bool or string.
            /// </summary>
            public bool IsDATE_VALUENull() { return IsNull("DATE_VALUE"); }
            public bool IsDUR_VALUENull() { return IsNull("DUR_VALUE"); }
            public bool IsFLAG_VALUENull() { return IsNull("FLAG_VALUE"); }
            public bool IsNUM_VALUENull() { return IsNull("NUM_VALUE"); }
            public bool IsTEXT_VALUENull() { return IsNull("TEXT_VALUE"); }
        }

        public partial class TaskDataTable : TypedTable {
            /// <summary>
            /// This table's 98 names and 98 types must stay index-aligned, like every table built
            /// on TypedTable.
            /// </summary>
            public TaskDataTable() : base("Task", new string[] { "TASK_UID", "TASK_ID", "CREATED_DATE", "TASK_ACT_COST", "TASK_ACT_DUR", "TASK_ACT_FINISH", "TASK_ACT_OVT_COST", "TASK_ACT_OVT_WORK", "TASK_ACT_START", "TASK_ACT_WORK", "TASK_ACWP", "TASK_BCWP", "TASK_BCWS", "TASK_CONSTRAINT_DATE", "TASK_CONSTRAINT_TYPE", "TASK_CONTACT", "TASK_COST", "TASK_COST_VAR", "TASK_CPI", "TASK_CV", "TASK_DEADLINE", "TASK_DUR", "TASK_DUR_FMT", "TASK_DUR_IS_EST", "TASK_DUR_VAR", "TASK_EAC", "TASK_EARLY_FINISH", "TASK_EARLY_START", "TASK_EVMETHOD", "TASK_EXT_PROJ_UID", "TASK_FINISH_DATE", "TASK_FINISH_SLACK", "TASK_FINISH_VAR", "TASK_FIXED_COST", "TASK_FIXED_COST_ACCRUAL", "TASK_FREE_SLACK", "TASK_HAS_LINKED_FIELDS", "TASK_HYPERLINK_ADDRESS", "TASK_HYPERLINK_FRIENDLY_NAME", "TASK_HYPERLINK_SUB_ADDRESS", "TASK_IGNORES_RES_CAL", "TASK_IS_CRITICAL", "TASK_IS_EFFORT_DRIVEN", "TASK_IS_EXTERNAL", "TASK_IS_MARKED", "TASK_IS_MILESTONE", "TASK_IS_NULL", "TASK_IS_OVERALLOCATED", "TASK_IS_READONLY_SUBPROJ", "TASK_IS_RECURRING", "TASK_IS_ROLLED_UP", "TASK_IS_SUBPROJ", "TASK_IS_SUMMARY", "TASK_LATE_FINISH", "TASK_LATE_START", "TASK_LEVELING_ADJUSTS_ASSN", "TASK_LEVELING_CAN_SPLIT", "TASK_LEVELING_DELAY", "TASK_LEVELING_DELAY_FMT", "TASK_NAME", "TASK_NOTES", "TASK_OUTLINE_LEVEL", "TASK_OUTLINE_NUM", "TASK_OVT_COST", "TASK_OVT_WORK", "TASK_PCT_COMP", "TASK_PCT_WORK_COMP", "TASK_PHY_PCT_COMP", "TASK_PRELEVELED_FINISH", "TASK_PRELEVELED_START", "TASK_PRIORITY", "TASK_REG_WORK", "TASK_REM_COST", "TASK_REM_DUR", "TASK_REM_OVT_COST", "TASK_REM_OVT_WORK", "TASK_REM_WORK", "TASK_RESUME_DATE", "TASK_SPI", "TASK_START_DATE", "TASK_START_SLACK", "TASK_START_VAR", "TASK_STOP_DATE", "TASK_SV", "TASK_TOTAL_SLACK", "TASK_TYPE", "TASK_VAC", "TASK_WBS", "TASK_WORK", "TASK_WORK_VAR", "TB_COST", "TB_DUR", "TB_DUR_FMT", "TB_FINISH", "TB_START", "TB_WORK" },
                new Type[] { typeof(Guid), typeof(int), typeof(DateTime), typeof(double), typeof(double), typeof(DateTime), typeof(double), typeof(double), typeof(DateTime), typeof(double), typeof(double), typeof(double), typeof(double), typeof(DateTime), typeof(int), typeof(string), typeof(double), typeof(double), typeof(double), typeof(double), typeof(DateTime), typeof(double), typeof(int), typeof(bool), typeof(double), typeof(double), typeof(DateTime), typeof(DateTime), typeof(int), typeof(Guid), typeof(DateTime), typeof(double), typeof(double), typeof(double), typeof(int), typeof(double), typeof(bool), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(DateTime), typeof(DateTime), typeof(bool), typeof(bool), typeof(double), typeof(int), typeof(string), typeof(string), typeof(int), typeof(string), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(DateTime), typeof(DateTime), typeof(int), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(DateTime), typeof(double), typeof(DateTime), typeof(double), typeof(double), typeof(DateTime), typeof(double), typeof(double), typeof(int), typeof(double), typeof(string), typeof(double), typeof(double), typeof(double), typeof(double), typeof(int), typeof(DateTime), typeof(DateTime), typeof(double) }) { }
            public TaskRow this[int index] { get { return (TaskRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(TaskRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TaskRow(builder); }
            protected override DataTable CreateInstance() { return new TaskDataTable(); }
        }

        public partial class TaskRow : DataRow {
            internal TaskRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// TASK_UID has no key or unique constraint, so duplicates are accepted. A lookup by it
            /// may find more than one row.
            /// </summary>
            public Guid TASK_UID { get { return (Guid)this["TASK_UID"]; } set { this["TASK_UID"] = value; } }
            public int TASK_ID { get { return (int)this["TASK_ID"]; } set { this["TASK_ID"] = value; } }
        }

        public partial class TaskCustomFieldsDataTable : TypedTable {
            public TaskCustomFieldsDataTable() : base("TaskCustomFields", new string[] { "CUSTOM_FIELD_UID", "TASK_UID", "MD_PROP_UID", "MD_PROP_ID", "DATE_VALUE", "DUR_FMT", "DUR_VALUE", "FLAG_VALUE", "NUM_VALUE", "TEXT_VALUE" },
                new Type[] { typeof(Guid), typeof(Guid), typeof(Guid), typeof(int), typeof(DateTime), typeof(int), typeof(double), typeof(bool), typeof(double), typeof(string) }) { }
            public TaskCustomFieldsRow this[int index] { get { return (TaskCustomFieldsRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(TaskCustomFieldsRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TaskCustomFieldsRow(builder); }
            protected override DataTable CreateInstance() { return new TaskCustomFieldsDataTable(); }
        }

        public partial class TaskCustomFieldsRow : DataRow {
            internal TaskCustomFieldsRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Custom field rows are not linked to Task rows by any relation, so a TASK_UID here
            /// may match no task.
            /// </summary>
            public Guid TASK_UID { get { return (Guid)this["TASK_UID"]; } set { this["TASK_UID"] = value; } }
            public int MD_PROP_ID { get { return (int)this["MD_PROP_ID"]; } set { this["MD_PROP_ID"] = value; } }
            public bool IsDATE_VALUENull() { return IsNull("DATE_VALUE"); }
            public bool IsDUR_VALUENull() { return IsNull("DUR_VALUE"); }
            public bool IsFLAG_VALUENull() { return IsNull("FLAG_VALUE"); }
            public bool IsNUM_VALUENull() { return IsNull("NUM_VALUE"); }
            public bool IsTEXT_VALUENull() { return IsNull("TEXT_VALUE"); }
        }

        public partial class DependencyDataTable : TypedTable {
            public DependencyDataTable() : base("Dependency", new string[] { "LINK_UID", "LINK_PRED_UID", "LINK_SUCC_UID", "LINK_LAG", "LINK_LAG_FMT", "LINK_TYPE" },
                new Type[] { typeof(Guid), typeof(Guid), typeof(Guid), typeof(double), typeof(int), typeof(int) }) { }
            public DependencyRow this[int index] { get { return (DependencyRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(DependencyRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DependencyRow(builder); }
            protected override DataTable CreateInstance() { return new DependencyDataTable(); }
        }

        public partial class DependencyRow : DataRow {
            internal DependencyRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// No DataRelation or constraint ties these UIDs to Task rows, so a link naming a task
            /// absent from the Task table is accepted. A DBNull value throws on read.
            /// </summary>
            public Guid LINK_PRED_UID { get { return (Guid)this["LINK_PRED_UID"]; } set { this["LINK_PRED_UID"] = value; } }
            public Guid LINK_SUCC_UID { get { return (Guid)this["LINK_SUCC_UID"]; } set { this["LINK_SUCC_UID"] = value; } }
        }

        public partial class AssignmentDataTable : TypedTable {
            /// <summary>
            /// TASK_UID and RES_UID here are plain Guid columns without constraints, so an
            /// assignment may name a task or resource not present in this set.
            /// </summary>
            public AssignmentDataTable() : base("Assignment", new string[] { "ASSN_UID", "TASK_UID", "RES_UID", "AB_COST", "AB_FINISH", "AB_START", "AB_WORK", "ASSN_ACT_COST", "ASSN_ACT_FINISH", "ASSN_ACT_START", "ASSN_ACT_WORK", "ASSN_COST", "ASSN_DELAY", "ASSN_DELAY_FMT", "ASSN_FINISH_DATE", "ASSN_HAS_LINKED_FIELDS", "ASSN_NOTES", "ASSN_OVT_WORK", "ASSN_RESUME_DATE", "ASSN_START_DATE", "ASSN_UNITS", "ASSN_WORK", "ASSN_WORK_CONTOUR", "CREATED_DATE" },
                new Type[] { typeof(Guid), typeof(Guid), typeof(Guid), typeof(double), typeof(DateTime), typeof(DateTime), typeof(double), typeof(double), typeof(DateTime), typeof(DateTime), typeof(double), typeof(double), typeof(double), typeof(int), typeof(DateTime), typeof(bool), typeof(string), typeof(double), typeof(DateTime), typeof(DateTime), typeof(double), typeof(double), typeof(int), typeof(DateTime) }) { }
            public AssignmentRow this[int index] { get { return (AssignmentRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(AssignmentRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AssignmentRow(builder); }
            protected override DataTable CreateInstance() { return new AssignmentDataTable(); }
        }

        public partial class AssignmentRow : DataRow {
            /// <summary>
            /// Has no typed column members, so reads go through the string indexer with the
            /// caller's own DBNull checks.
            /// </summary>
            internal AssignmentRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
