/*
 * Models a named table layout: a set of display settings plus an ordered ArrayList of Column
 * objects. Each Column is built with the owning table, a field-type ID, a width, two alignment
 * codes, an optional title and a wrap flag. The parameterless constructor applies defaults through
 * InitBlock. The named constructor instead runs Init, which fills the column list from fixed
 * templates chosen by the table name, the resource flag and, through a Lang object, localized
 * titles and a localized compare prefix. Callers then use the virtual properties, addColumn,
 * getColumn and Clone on that shared list, and Dispose last, because it leaves the list null.
 */
namespace Velvario.ZENBETRO.Mpp
{
    using Velvario.ZENBETRO;
    using System;
    using System.Collections;

    /// <summary>
    /// Marked serializable, so its fields, including the column list and the Column items in it,
    /// take part in serializing a table.
    /// </summary>
    [Serializable]
    public class Table : ICloneable, IDisposable
    {
        /// <summary>
        /// False after InitBlock and after the named constructor unless a compare template matches.
        /// Init sets it true in every compare branch it recognizes; otherwise only the AutoAdjust
        /// setter and Clone change it.
        /// </summary>
        private bool m_autoAdjust;
        /// <summary>
        /// Set only by Init, when the name starts with the localized compare prefix, or copied by
        /// Clone. There is no setter; IsCompare is the only reader.
        /// </summary>
        private bool m_compare;
        /// <summary>
        /// InitBlock starts it at 0xff. The named constructor leaves it at 0, because Init never
        /// assigns it.
        /// </summary>
        private int m_dateFormat;
        /// <summary>
        /// Both constructors start it at -1; only the ID setter and Clone change it afterwards.
        /// </summary>
        private int m_id;
        /// <summary>
        /// True after InitBlock, but false after the named constructor, which never assigns it.
        /// </summary>
        private bool m_lockFirstColumn;
        /// <summary>
        /// Drives template selection in Init and is what ToString returns. Init matches it both
        /// against fixed English names and against the localized compare prefix.
        /// </summary>
        private string m_name;
        /// <summary>
        /// Selects between the task and resource variants of the Entry and Task Update templates.
        /// When it is true, Task Update gets no columns from the switch at all.
        /// </summary>
        private bool m_resourceFlag;
        /// <summary>
        /// 1 after InitBlock, 0 after the named constructor.
        /// </summary>
        private int m_rowHeight;

        /// <summary>
        /// Read-only view of m_compare. A table becomes a compare table only through Init or by
        /// cloning one that already is.
        /// </summary>
        public bool IsCompare()
        {
            return this.m_compare;
        }

        /// <summary>
        /// False under both constructors. The Team Planner template assigns false explicitly; only
        /// the ShowInMenu setter or Clone can make it true.
        /// </summary>
        private bool m_showInMenu;
        /// <summary>
        /// Columns in insertion order, as appended by Init and addColumn; getColumn relies on this
        /// order to return the earliest match. It becomes null after Dispose.
        /// </summary>
        private ArrayList m_columns;

        /// <summary>
        /// Creates an empty table with InitBlock defaults: no columns, ID -1, an empty name and no
        /// compare flag.
        /// </summary>
        public Table()
        {
            this.InitBlock();
        }

        /// <summary>
        /// Returns a deep copy. Scalar settings are copied field by field, and each column is
        /// rebuilt as a new Column bound to the copy, so edits to the copy's columns do not reach
        /// the original's Column objects. Only the seven values passed to the Column constructor
        /// carry over from each source column. The source list is iterated without a null check, so
        /// call this before Dispose.
        /// </summary>
        public object Clone()
        {
            // new Table() runs InitBlock first. Every field InitBlock sets is overwritten below,
            // so none of its defaults survive into the copy.
            Table table1 = new Table();
            
            table1.m_autoAdjust = this.m_autoAdjust;
            table1.m_compare = this.m_compare;
            table1.m_dateFormat = this.m_dateFormat;
            table1.m_id = this.m_id;
            table1.m_lockFirstColumn = this.m_lockFirstColumn;
            table1.m_name = this.m_name;
            table1.m_resourceFlag = this.m_resourceFlag;
            table1.m_rowHeight = this.m_rowHeight;
            table1.m_showInMenu = this.m_showInMenu;

            // A fresh list replaces the one InitBlock created, so the copy never shares the
            // source's ArrayList.
            table1.m_columns = new ArrayList();
            Column column;
            foreach (Column source in this.m_columns)
            {
                // Passing table1 rather than this ties each rebuilt column to the new table. Order
                // is kept, so column n of the copy corresponds to column n of the source, and
                // getColumn finds the same first matches in both.
                column = new Column(table1, source.FieldType, source.Width, source.AlignTitle, source.AlignData, source.Title, source.TextWrapping);
                table1.m_columns.Add(column);
            }
            return table1;
        }

        /// <summary>
        /// Builds a table from a name template. It skips InitBlock, so DateFormat, RowHeight and
        /// LockFirstColumn keep the CLR defaults 0, 0 and false, not the values the parameterless
        /// constructor gives. lang may be null, except for the Team Planner name, whose titles are
        /// read from it directly.
        /// </summary>
        public Table(string mName, bool rFlag, Lang lang)
        {
            this.Init(mName, rFlag, lang);
        }

        /// <summary>
        /// Fills the column list in two independent stages. First, a switch on the exact name picks
        /// one of three fixed templates. Then, if lang is given and the name begins with the
        /// localized compare prefix, a compare template is appended. Both stages add to the same
        /// list, so a name satisfying both would get both sets. A name matching neither leaves the
        /// table with no columns.
        /// </summary>
        private void Init(string mName, bool rFlag, Lang lang)
        {
            this.m_id = -1;
            this.m_name = mName;
            this.m_resourceFlag = rFlag;
            this.m_columns = new ArrayList();
            string entryTitle;
            string updateTitle;
            string baseTable;
            string separator;
            string currentSuffix;
            string previousSuffix;
            string diffSuffix;
            string fieldTitle;
            // Used only by the switch; a null name skips the switch entirely.
            string tableName = this.m_name;

            if (tableName != null)
            {
                string entryName;
                string updateName;

                // Matching here is exact and case-sensitive on English literals, unlike the
                // compare stage below, which tests localized strings.
                switch(tableName)
                {
                    case "Entry":
                        // Task variant: eight columns. Only the third, of width 0x18, has a title,
                        // taken from the dictionary when lang is given and from the literal
                        // fallback otherwise. The rest pass null titles.
                        if (!rFlag)
                        {
                            if (lang == null)
                            {
                                entryName = "Task Name";
                            }
                            else
                            {
                                // The same dictionary key feeds the Task Update template, so both
                                // task layouts show the same name-column title.
                                entryName = lang.HPVDictionary["kTaskFieldColumn_Name"].ToString();
                            }
                            entryTitle = entryName;
                            this.m_columns.Add(new Column(this, 0x17, 6, 1, 2, null, true));
                            this.m_columns.Add(new Column(this, 0xcd, 6, 1, 1, null, true));
                            this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, entryTitle, true));
                            this.m_columns.Add(new Column(this, 0x1d, 9, 2, 3, null, true));
                            this.m_columns.Add(new Column(this, 0x23, 12, 2, 3, null, true));
                            this.m_columns.Add(new Column(this, 0x24, 12, 2, 3, null, true));
                            this.m_columns.Add(new Column(this, 0x2f, 14, 1, 1, null, true));
                            this.m_columns.Add(new Column(this, 0x31, 0x11, 1, 1, null, true));
                            break;
                        }
                        // Resource variant, reached only when rFlag is true, because the task
                        // branch breaks before it. It adds fourteen columns and titles only the
                        // third, with an untranslated literal that is used even when lang is
                        // supplied.
                        this.m_columns.Add(new Column(this, 0, 6, 1, 2, null, true));
                        this.m_columns.Add(new Column(this, 0x56, 6, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 1, 0x18, 1, 1, "Resource Name", true));
                        this.m_columns.Add(new Column(this, 300, 9, 2, 3, null, true));
                        this.m_columns.Add(new Column(this, 0x12b, 12, 2, 3, null, true));
                        this.m_columns.Add(new Column(this, 2, 12, 2, 3, null, true));
                        this.m_columns.Add(new Column(this, 3, 14, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 4, 0x11, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 6, 0x11, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 7, 0x11, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 0x12, 0x11, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 0x13, 0x11, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 5, 0x11, 1, 1, null, true));
                        this.m_columns.Add(new Column(this, 10, 0x11, 1, 1, null, true));
                        break;

                    case "Task Update":
                        // Only the task variant has columns here. With rFlag true this case adds
                        // nothing, and the table stays empty unless the compare stage adds
                        // columns.
                        if (!rFlag)
                        {
                            if (lang == null)
                            {
                                updateName = "Task Name";
                            }
                            else
                            {
                                updateName = lang.HPVDictionary["kTaskFieldColumn_Name"].ToString();
                            }
                            updateTitle = updateName;
                            // Five columns, wider than their Entry counterparts; the second
                            // carries the task-name title.
                            this.m_columns.Add(new Column(this, 0x17, 8, 2, 2, null, true));
                            this.m_columns.Add(new Column(this, 14, 60, 1, 1, updateTitle, true));
                            this.m_columns.Add(new Column(this, 0x20, 20, 2, 3, null, true));
                            this.m_columns.Add(new Column(this, 0x31, 40, 1, 1, null, true));
                            this.m_columns.Add(new Column(this, 0x5e, 80, 1, 1, null, true));
                        }
                        break;
                    case "Team Planner":
                        // Three columns regardless of rFlag. The first has width 0. The two titles
                        // come from lang.HPVDictionary with no null check, so this name needs a
                        // non-null lang.
                        this.m_columns.Add(new Column(this, 0, 0, 1, 2, null, true));
                        this.m_columns.Add(new Column(this, 1, 24, 1, 1, (lang.HPVDictionary["kResourceFieldColumn_ResourceName"]).ToString(), true));
                        this.m_columns.Add(new Column(this, 144, 36, 1, 1, (lang.HPVDictionary["kTeamPlanner_UnscheduledTasks"]).ToString(), true));
                        // Repeats the false the field already holds, since this constructor path
                        // never sets it true.
                        this.m_showInMenu = false;
                        break;
                }
            }
            // Compare stage. With lang null it is skipped and m_compare stays false. m_name is
            // dereferenced here, so a name is needed whenever lang is given. StartsWith(string)
            // compares under the current culture's rules.
            if ((lang != null) && this.m_name.StartsWith(lang.ValueForKey("kCompare_Table")))
            {
                this.m_compare = true;
                // Replace removes every occurrence of the prefix, not only the leading one,
                // leaving the base table name. For a name made of prefix P followed by the
                // localized Cost table name, baseTable equals that Cost name and only the Cost
                // branch runs.
                baseTable = this.m_name.Replace(lang.ValueForKey("kCompare_Table"), "");
                // Each suffix is the separator plus a localized word. With a group's fieldTitle F
                // and kCompare_Current resolving to K, the group's first column is titled "F: K",
                // the second ends in the previous word, the third in the diff word.
                separator = ": ";
                currentSuffix = separator + lang.ValueForKey("kCompare_Current");
                previousSuffix = separator + lang.ValueForKey("kCompare_Previous");
                diffSuffix = separator + lang.ValueForKey("kCompare_Diff");
                // Cost compare: seven groups, so 3 + 21 = 24 columns. Branches are separate ifs
                // rather than else-if, so exact equality with one localized name decides which
                // runs. A base name matching none leaves m_compare true with no compare columns
                // added.
                if (baseTable == lang.ValueForKey("kTable_Cost"))
                {
                    // Every compare branch sets AutoAdjust and starts with the same three leading
                    // columns. It then adds one group of three columns per field, in the order
                    // current, previous, difference.
                    this.m_autoAdjust = true;
                    // Leading columns: this one uses alignment codes 1 and 3. The next is titled
                    // with a single space rather than null. The third is untitled with width 0x18.
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    // fieldTitle is reassigned before each group; the three columns of a group
                    // share this text and differ only in their suffix.
                    fieldTitle = lang.ValueForKey("TASK_FIXED_COST");
                    // Field IDs advance through one fixed sequence that every compare branch
                    // reuses in the same order. The nth group therefore has the same three IDs in
                    // every compare table, and only the titles tell the branches apart.
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FIXED_COST_ACCRUAL");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_COST");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_BASELINE_COST");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_COST_VARIANCE");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_COST");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_REMAINING_COST");
                    this.m_columns.Add(new Column(this, 0x145, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x146, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x147, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Entry compare: six groups, 3 + 18 = 21 columns, stopping after the group at IDs
                // 0x142 to 0x144.
                if (baseTable == lang.ValueForKey("kTable_Entry"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_TASK_MODE");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_DURATION");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_START");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FINISH");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_PREDECESSORS");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_RESOURCE_NAMES");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Hyperlink compare: three groups, 12 columns, ending at ID 0x45.
                if (baseTable == lang.ValueForKey("kTable_Hyperlink"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_HYPERLINK");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_HYPERLINK_ADDRESS");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_HYPERLINK_SUBADDRESS");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Schedule compare: seven groups, 24 columns, using the same ID run as Cost up to
                // 0x147.
                if (baseTable == lang.ValueForKey("kTable_Schedule"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_TASK_MODE");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_START");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FINISH");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_LATE_START");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_LATE_FINISH");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FREE_SLACK");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_TOTAL_SLACK");
                    this.m_columns.Add(new Column(this, 0x145, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x146, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x147, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Summary compare: seven groups, 24 columns, ending at 0x147.
                if (baseTable == lang.ValueForKey("kTable_Summary"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_TASK_MODE");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_DURATION");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_START");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FINISH");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_PERCENT_COMPLETE");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_COST");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_WORK");
                    this.m_columns.Add(new Column(this, 0x145, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x146, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x147, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Tracking compare: eight groups, 27 columns. It is the only branch that continues
                // past 0x147, using 0x148, 0x149 and 330 for its last group.
                if (baseTable == lang.ValueForKey("kTable_Tracking"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_START");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_FINISH");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_PERCENT_COMPLETE");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_PHYSICAL_PERCENT_COMPLETE");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_DURATION");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_REMAINING_DURATION");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_COST");
                    this.m_columns.Add(new Column(this, 0x145, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x146, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x147, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_WORK");
                    this.m_columns.Add(new Column(this, 0x148, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x149, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 330, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Usage compare: five groups, 18 columns, ending at 0x141.
                if (baseTable == lang.ValueForKey("kTable_Usage"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_TASK_MODE");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_WORK");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_DURATION");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_START");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FINISH");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Variance compare: seven groups, 24 columns.
                if (baseTable == lang.ValueForKey("kTable_Variance"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_TASK_MODE");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_START");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FINISH");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_BASELINE_START");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_BASELINE_FINISH");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_START_VARIANCE");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_FINISH_VARIANCE");
                    this.m_columns.Add(new Column(this, 0x145, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x146, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x147, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
                // Work compare: six groups, 21 columns, ending at 0x144.
                if (baseTable == lang.ValueForKey("kTable_Work"))
                {
                    this.m_autoAdjust = true;
                    this.m_columns.Add(new Column(this, 0x17, 10, 1, 3, null, true));
                    this.m_columns.Add(new Column(this, 0x150, 10, 1, 1, " ", true));
                    this.m_columns.Add(new Column(this, 14, 0x18, 1, 1, null, true));
                    fieldTitle = lang.ValueForKey("TASK_WORK");
                    this.m_columns.Add(new Column(this, 0x33, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x36, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x39, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_BASELINE_WORK");
                    this.m_columns.Add(new Column(this, 60, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x3f, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x42, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_WORK_VARIANCE");
                    this.m_columns.Add(new Column(this, 0x43, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x44, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x45, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_ACTUAL_WORK");
                    this.m_columns.Add(new Column(this, 70, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13d, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x13e, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_REMAINING_WORK");
                    this.m_columns.Add(new Column(this, 0x13f, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 320, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x141, 10, 1, 1, fieldTitle + diffSuffix, true));
                    fieldTitle = lang.ValueForKey("TASK_PERCENT_WORK_COMPLETE");
                    this.m_columns.Add(new Column(this, 0x142, 10, 1, 1, fieldTitle + currentSuffix, true));
                    this.m_columns.Add(new Column(this, 0x143, 10, 1, 1, fieldTitle + previousSuffix, true));
                    this.m_columns.Add(new Column(this, 0x144, 10, 1, 1, fieldTitle + diffSuffix, true));
                }
            }
        }

        /// <summary>
        /// Defaults for the parameterless constructor. m_compare is not touched and so stays false.
        /// Clone starts from these values but overwrites every one of them.
        /// </summary>
        private void InitBlock()
        {
            this.m_columns = new ArrayList();
            this.m_id = -1;
            this.m_name = "";
            this.m_resourceFlag = false;
            this.m_showInMenu = false;
            // Stored as a raw int; nothing in this class interprets DateFormat.
            this.m_dateFormat = 0xff;
            this.m_rowHeight = 1;
            this.m_lockFirstColumn = true;
            this.m_autoAdjust = false;
        }

        /// <summary>
        /// Plain get and set with no side effects. Changing it does not alter any column.
        /// </summary>
        public virtual bool AutoAdjust
        {
            get
            {
                return this.m_autoAdjust;
            }
            set
            {
                this.m_autoAdjust = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that add or remove items change the table
        /// directly. The setter accepts any list, including null, and does not touch the owner
        /// passed to each Column when it was built.
        /// </summary>
        public virtual ArrayList Columns
        {
            get
            {
                return this.m_columns;
            }
            set
            {
                this.m_columns = value;
            }
        }

        /// <summary>
        /// No range check on set.
        /// </summary>
        public virtual int DateFormat
        {
            get
            {
                return this.m_dateFormat;
            }
            set
            {
                this.m_dateFormat = value;
            }
        }

        /// <summary>
        /// No uniqueness check; -1 is the value both constructors start with.
        /// </summary>
        public virtual int ID
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        /// <summary>
        /// True by default only through the parameterless constructor; no side effects on set.
        /// </summary>
        public virtual bool LockFirstColumn
        {
            get
            {
                return this.m_lockFirstColumn;
            }
            set
            {
                this.m_lockFirstColumn = value;
            }
        }

        /// <summary>
        /// Changing Name after construction does not rebuild the columns, because templates are
        /// applied once, in Init. A null name makes ToString return null.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        /// <summary>
        /// Setting it later also leaves in place the columns that were built for the original flag.
        /// </summary>
        public virtual bool ResourceFlag
        {
            get
            {
                return this.m_resourceFlag;
            }
            set
            {
                this.m_resourceFlag = value;
            }
        }

        /// <summary>
        /// No range check; 1 after InitBlock, 0 after the named constructor.
        /// </summary>
        public virtual int RowHeight
        {
            get
            {
                return this.m_rowHeight;
            }
            set
            {
                this.m_rowHeight = value;
            }
        }

        /// <summary>
        /// Plain flag with no side effects; both constructors leave it false.
        /// </summary>
        public virtual bool ShowInMenu
        {
            get
            {
                return this.m_showInMenu;
            }
            set
            {
                this.m_showInMenu = value;
            }
        }

        /// <summary>
        /// Appends at the end with no duplicate check. A later column with an existing field ID is
        /// hidden from getColumn by the earlier one. The column keeps whatever table it was
        /// constructed with.
        /// </summary>
        public void addColumn(Column column)
        {
            this.m_columns.Add(column);
        }

        /// <summary>
        /// Linear scan in insertion order that returns the first column whose FieldType equals the
        /// ID, or null when none matches, so callers must handle null. In a compare table the IDs
        /// follow group position: asking for 0x33 returns the first group's current column,
        /// whichever field that table shows there.
        /// </summary>
        public Column getColumn(int mFieldID)
        {
            Column column = null;
            foreach (Column column2 in this.m_columns)
            {
                if (column2.FieldType == mFieldID)
                {
                    column = column2;
                    break;
                }
            }
            return column;
        }

        /// <summary>
        /// Returns the name, so string formatting and list displays show the table by its name.
        /// </summary>
        public override string ToString()
        {
            return this.m_name;
        }

        /// <summary>
        /// Empties and then drops the column list, and the null check makes a second call harmless.
        /// Afterwards Columns returns null, and addColumn, getColumn and Clone use the list without
        /// a check, so call them only before this. The Column objects themselves are only removed
        /// from the list, not disposed.
        /// </summary>
        public void Dispose()
        {
            if (this.m_columns != null)
            {
                this.m_columns.Clear();
                this.m_columns = null;
            }
        }
    }
}
