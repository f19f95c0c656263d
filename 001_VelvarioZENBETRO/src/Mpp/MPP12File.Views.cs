/*
 * Reads the saved view definitions of a project file and attaches them, with their display
 * settings, to the MPPFile model. A first pass over the fixed view table creates one ViewData per
 * named row and registers it with the file. A second pass walks the variable-length view blocks,
 * finds each view again by its ID and fills in sort, legend, filter, progress line, text style,
 * bar style, timescale, layout, gridline and timeline settings, and writes per-task and
 * per-resource formats. Header, footer and legend text blocks and drawing blocks carry no view ID,
 * so they are paired with views by the order in which views were queued. Every field is read from
 * a fixed byte position inside a decrypted block.
 */
namespace Velvario.ZENBETRO.Mpp {
    using Velvario.ZENBETRO.poifs.filesystem;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    
    
    internal partial class MPP12File {
        
        /// <summary>
        /// Runs three passes over the CV_iew storage under projectDir, and their order matters.
        /// Pass one must finish before pass two, because GetViewByID only finds views that pass one
        /// added with file.addView. Pass two queues views in ggg_list and tv1_list: a header block
        /// that follows view blocks fills the oldest queued view, and pass three hands drawing
        /// blocks to the queued Gantt views in the same order. Task, resource and assignment
        /// lookups read whatever file already holds, so styles attach only to items loaded before
        /// this method runs.
        /// </summary>
        private void process_212_CView(MPPFile file, DirectoryEntry projectDir) {
            DocumentInputStream dis;
            byte[] data;
            byte[] metadata;
            ViewData viewData;
            bool viewOK;
            int screenID;
            int count;
            int loop;
            int entryID;
            int entryType;
            int itemID;
            int itemType;
            bool underlined;
            bool italics;
            bool bold;
            int magicID;
            int v2item;
            int item;
            int pos;
            int entryLength;
            bool OK;
            Task task = null;
            ResourceAssignment ass = null;
            Resource r = null;
            DirectoryEntry viewdata = ((DirectoryEntry)(projectDir.getEntry("CV_iew")));
            // The loop below reads itemGroups and views at the same index, treating the i-th meta
            // row as describing the i-th data row; views is decoded with the file before any row
            // is read.
            FixedMeta itemGroups = new FixedMeta(new DocumentInputStream(((DocumentEntry)(viewdata.getEntry("FixedMeta")))), 10);
            FixedData views = new FixedData(itemGroups, new DocumentInputStream(((DocumentEntry)(viewdata.getEntry("FixedData")))));
            views.Decode(file);
            int iterViews;
            int cvx;
            Format item_format;
            ViewData item_view;
            ArrayList tv1_list;
            int last_style;
            ArrayList ggg_list;
            int iterGGG;
            ViewData view;
            byte[] m_data;
            SortedList metaDict;
            bool metaFiltered;
            double metaDivisor;
            int pp;
            int yn;
            System.Drawing.FontStyle metaStyle;
            string metaName;
            float metaHeight;
            string metaField;
            ColumnAutoFilter item_cf;
            AutoFilterValue item_filter;
            AutoFilterListItem item_filterList;
            AutoFilter.ColumnTypes item_filterType;
            byte[] data1;
            int count1;
            int local_count1;
            int fieldID;
            int filterCode;
            int percentValue;
            int loop1;
            int offset;
            object term;
            int offsetStrings1;
            int size;
            TextStyle style1;
            BarStyleCalendar bar_calendar;
            bool bar_Rounding;
            string _caption;
            long datetime;
            int h;
            int v;
            int color;
            int back;
            int backPattern;
            int pattern;
            BoxStyleNetworkDiagram network;
            int uniqueID;
            int styleRow;
            int visiStyleIndex;
            int textStyleIndex;
            int fill;
            int show;
            int font;
            int textLeft;
            int textRight;
            int textTop;
            int textBottom;
            int textInside;
            int barFlags;
            int stringOffset;
            int taskUniqueID;
            int barType;
            int detailFlag1;
            int detailFlag2;
            int taskID;
            int styleFlags;
            int colorByte;
            int rowCount;
            bool printMode;
            bool showText;
            TextStyleEx text;
            Timescale ts_gant;
            Timescale ts_usage;
            Timescale ts_tiers;
            Timescale ts_top;
            int tslayout_Accrual;
            int tslayout_Task;
            int tslayout_Status;
            int tslayout_BaseLine;
            int tslayout_Summary;
            int tslayout_Marked;
            int tslayout_Critical;
            int tslayout_Noncritical;
            XmlDocument doc;
            int atoi;
            XmlNode node;
            string styleType;
            string styleBy;
            string styleSize;
            string styleFont;
            string styleColor;
            string styleBold;
            string styleItalic;
            string styleUnderline;
            string styleStrikeThrough;
            string styleT1;
            ArrayList styles;
            XmlNode style;
            XmlNode style2;
            XmlNode style3;
            TextStyleEx text2;
            int magic4;
            long signature;
            int t;
            int cx;
            int sz;
            int v1_len_hdr1;
            int v1_len_hdr2;
            int v1_len_hdr3;
            int v1_len_ftr1;
            int v1_len_ftr2;
            int v1_len_ftr3;
            int v1_len_legend1;
            int v1_len_legend2;
            int v1_len_legend3;
            int ntl;
            byte[] bar;
            Drawing drawing;
            System.Drawing.Point _point;
            int _count;
            int version2;
            ScreenTypes enum_screenID;
            // Pass one: each fixed row becomes a ViewData. It is registered only if it has a name
            // and, for single views, a screen type from the task or resource lists in the switch
            // below.
            for (iterViews = views.ItemCount, cvx = 0; (cvx < iterViews); cvx++) {
                viewOK = true;
                m_data = views.getByteArrayValue(cvx);
                metadata = itemGroups.getByteArrayValue(cvx);
                // Ignore short rows
                if ((m_data.Length >= 112)) {
                    // Each row is run through MPPUtility.Decrypt before any field is read from it.
                    // The layout byte at ASSIGNMENT_ACTUAL_COST then decides whether the row is a
                    // single view or a combination view, which changes how later sections are
                    // interpreted.
                    MPPUtility.Decrypt(file, m_data, true);
                    viewData = new ViewData();
                    viewData.Layout = ((ViewData.LayoutType)(MPPUtility.getByte(m_data, ASSIGNMENT_ACTUAL_COST)));
                    // The ID at offset 0 is the key that pass two later uses with GetViewByID to
                    // find this view again. The name is the Unicode string at offset 4, with
                    // RemoveAmp applied.
                    viewData.ID = MPPUtility.getInt(m_data, 0);
                    viewData.Name = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(m_data, 4));
                    if ((viewData.Name == string.Empty)) {
                        // Ignore any Views with no name.
                        continue;
                    }
                    // The bit with value 8 in metadata byte 8 sets ShowInMenu. For example, a byte
                    // of 0x0C gives true and a byte of 0x04 gives false.
                    viewData.ShowInMenu = (((MPPUtility.getByte(metadata, 8) & 8)) != 0);
                    if ((viewData.Layout == ViewData.LayoutType.SingleView)) {
                        // Here we set the for Task/Resource/Assignment.
                        viewData.ScreenType = ((ScreenTypes)(MPPUtility.getByte(m_data, 112)));
                        enum_screenID = viewData.ScreenType;
                        // The screen type sets ItemsType, which pass two passes to every auto
                        // filter field and column it builds. A screen type that is not listed here
                        // clears viewOK, so the row is not added and any pass-two block naming its
                        // ID is skipped.
                        switch (enum_screenID) {
                        case ScreenTypes.GANTT_CHART:
                        case ScreenTypes.NETWORK_DIAGRAM:
                        case ScreenTypes.TASK_FORM:
                        case ScreenTypes.TASK_SHEET:
                        case ScreenTypes.TASK_DETAILS_FORM:
                        case ScreenTypes.TASK_NAME_FORM:
                        case ScreenTypes.CALENDAR:
                        case ScreenTypes.TASK_USAGE:
                        case ScreenTypes.TIMELINE:
                            viewData.ItemsType = ClassType.TASK;
                            break;
                        case ScreenTypes.RESOURCE_FORM:
                        case ScreenTypes.RESOURCE_SHEET:
                        case ScreenTypes.RESOURCE_GRAPH:
                        case ScreenTypes.RESOURCE_NAME_FORM:
                        case ScreenTypes.RESOURCE_USAGE:
                            viewData.ItemsType = ClassType.RESOURCE;
                            break;
                        default:
                            viewOK = false;
                            break;
                        }
                    }
                    else {
                        // Combination views keep the ItemsType that a new ViewData starts with,
                        // and they are always added, because only single views can fail the
                        // screen-type check.
                        viewData.ScreenType = ScreenTypes.COMBINATION_VIEW;
                    }
                    if (viewOK) {
                        file.addView(viewData);
                    }
                }
            }
            // Pass two reopens CV_iew. FixedData is read again as fixed 122-byte records, and the
            // variable view data is loaded through VarMeta and Var2Data, whose m_map holds one
            // byte block per entry.
            viewdata = ((DirectoryEntry)(projectDir.getEntry("CV_iew")));
            const int views_length = 122;
            views = new FixedData(views_length, new DocumentInputStream(((DocumentEntry)(viewdata.getEntry("FixedData")))));
            views.Decode(file);
            VarMeta varViewsMeta = new VarMeta(new DocumentInputStream(((DocumentEntry)(viewdata.getEntry("VarMeta")))), ASSIGNMENT_START);
            Var2Data varView = new Var2Data(varViewsMeta, new DocumentInputStream(((DocumentEntry)(viewdata.getEntry("Var2Data")))), file);
            // The whole Var2Data stream is also read raw into data and passed to GetDecArray, so
            // that the project-level outline display flags can be read from it.
            dis = new DocumentInputStream(((DocumentEntry)(viewdata.getEntry("Var2Data"))));
            data = new byte[(dis.Length)];
            dis.Read(data, 0, data.Length);
            Var2Data.GetDecArray(data, file);
            // The outline flags need more than 64 bytes. Each flag is one bit of the byte at
            // ASSIGNMENT_WORK. For example, 0x0B turns on summary tasks, indented names and
            // outline symbols, and leaves outline numbers off.
            if ((data.Length > 64)) {
                file.ProjectHeader.IndentName = (((data[ASSIGNMENT_WORK] & 2)) == 2);
                file.ProjectHeader.ShowOutlineNumber = (((data[ASSIGNMENT_WORK] & 4)) == 4);
                file.ProjectHeader.ShowOutlineSymbol = (((data[ASSIGNMENT_WORK] & 8)) == 8);
                file.ProjectHeader.ShowSummaryTasks = (((data[ASSIGNMENT_WORK] & 1)) == 1);
            }
            // State shared across the blocks of the loop: tv1_list queues Gantt views for the
            // drawings pass, and ggg_list queues views that are waiting for their header and
            // footer block. last_style records what the current block turned out to be: 0 unknown,
            // 1 view settings, 2 header and footer text.
            item_view = null;
            item_format = null;
            tv1_list = new ArrayList();
            local_count1 = 0;
            last_style = 0;
            ggg_list = new ArrayList();
            // Each map entry is one block, read by index. The byte at offset 24 identifies the
            // kind of block; a value of 23 means a view settings block, whose view ID is the short
            // at offset 29.
            for (iterGGG = 0; (iterGGG < varView.m_map.Count); iterGGG++) {
                data1 = ((byte[])(varView.m_map.GetByIndex(iterGGG)));
                last_style = 0;
                if ((data1.Length > 24)) {
                    local_count1 = MPPUtility.getByte(data1, 24);
                    if ((local_count1 == 23)) {
                        loop1 = MPPUtility.getShort(data1, 29);
                        view = file.GetViewByID(loop1);
                        // A view block of less than 100 bytes, or one whose ID matches no
                        // registered view, is skipped entirely, including the header check at the
                        // end of the loop body.
                        if (((data1.Length < 100) 
                                    || (view == null))) continue;
                        // screenID is fixed here, and every later switch casts it back, so each
                        // section below is interpreted by the screen type that pass one stored,
                        // not by anything in this block.
                        screenID = ((int)(view.ScreenType));
                        item_view = view;
                        // Queueing the view here lets a later header and footer block, which
                        // carries no view ID, be given to the oldest view still waiting.
                        ggg_list.Add(view);
                        last_style = 1;
                        // The rest of the block is a chain of sub-entries. Each has an int payload
                        // size, an int entry ID and a third int, followed by the payload. They are
                        // collected into metaDict keyed by entry ID, so the sections below can
                        // look them up in any order.
                        metaDict = new SortedList();
                        pos = ASSIGNMENT_FINISH;
                        // The scan starts at ASSIGNMENT_FINISH and stops once fewer than
                        // ASSIGNMENT_START bytes remain, since each sub-entry header is skipped by
                        // that many bytes.
                        while ((pos < (data1.Length - ASSIGNMENT_START))) {
                            entryType = MPPUtility.getInt(data1, pos);
                            entryID = MPPUtility.getInt(data1, (pos + 4));
                            entryLength = MPPUtility.getInt(data1, (pos + 8));
                            // An odd payload size is rounded up to the next even number, so the
                            // padding byte is consumed too. For example, a size of 13 moves pos on
                            // by 14 bytes after the header.
                            if (((entryType % 2) 
                                        == 1)) {
                                entryType = (entryType + 1);
                            }
                            pos = (pos + ASSIGNMENT_START);
                            // A negative size, or one larger than what remains, stops the scan. A
                            // damaged chain therefore yields only the entries read before it.
                            if (((entryType < 0) 
                                        || (entryType > (data1.Length - pos)))) {
                                break;
                            }
                            m_data = new byte[entryType];
                            Array.Copy(data1, pos, m_data, 0, entryType);
                            pos = (pos + entryType);
                            // When an entry ID repeats, the first payload is kept and later ones
                            // are dropped.
                            if ((metaDict.Contains(entryID) == false)) {
                                metaDict.Add(entryID, m_data);
                            }
                        }
                        // Sort and split settings. A value of 1 in byte 26 keeps the outline
                        // structure, and a nonzero byte 7 turns on filter highlighting. The three
                        // sort fields and their ascending flags are read only when the payload
                        // exceeds 24 bytes, and the split value only when it exceeds 35 bytes.
                        if (metaDict.Contains(574619655)) {
                            m_data = ((byte[])(metaDict[574619655]));
                            view.Sort.KeepOutlineStructure = (MPPUtility.getByte(m_data, 26) == 1);
                            view.HighlightFilter = Convert.ToBoolean(m_data[7]);
                            if ((m_data.Length > 24)) {
                                view.Sort_Criteria_1 = MPPUtility.getShort(m_data, 8);
                                view.Sort_Criteria_1_Ascending = (MPPUtility.getByte(m_data, ASSIGNMENT_START) == 1);
                                view.Sort_Criteria_2 = MPPUtility.getShort(m_data, 14);
                                view.Sort_Criteria_2_Ascending = (MPPUtility.getByte(m_data, 18) == 1);
                                view.Sort_Criteria_3 = MPPUtility.getShort(m_data, ASSIGNMENT_RESUME_DATE);
                                view.Sort_Criteria_3_Ascending = (MPPUtility.getByte(m_data, 24) == 1);
                            }
                            if ((m_data.Length > 35)) {
                                view.Split = MPPUtility.getShort(m_data, 35);
                            }
                        }
                        if (metaDict.Contains(574619657)) {
                            m_data = ((byte[])(metaDict[574619657]));
                            // The legend width is an int at ASSIGNMENT_FINISH. It is divided by
                            // 1000 when bit 0 of byte 23 is clear and by 2540 when it is set; for
                            // example, a stored 25400 gives 25.4 or 10. LegendType keeps only the
                            // low two bits of byte 24.
                            metaFiltered = ((MPPUtility.getByte(m_data, 23) & 1) == 0);
                            metaDivisor = (metaFiltered ? 1000 : 2540);
                            view.LegendWidth = (MPPUtility.getInt(m_data, ASSIGNMENT_FINISH) / metaDivisor);
                            view.LegendType = ((LegendType)(MPPUtility.getByte(m_data, 24) & 3));
                            view.LegendBarLabelsColor = DrawShape.ScreenGantt.GetColor(MPPUtility.getByte(m_data, 130));
                            // Byte 128 is a key into file.MPPFonts and byte 129 holds style bits
                            // (1 bold, 2 italic, 4 underline), so 5 gives bold underline. The font
                            // is created only when the key exists; otherwise LegendBarLabelsFont
                            // keeps its previous value.
                            yn = MPPUtility.getByte(m_data, 128);
                            pp = MPPUtility.getByte(m_data, 129);
                            metaStyle = System.Drawing.FontStyle.Regular;
                            if (((pp & 1) 
                                        != 0)) {
                                metaStyle = (metaStyle | System.Drawing.FontStyle.Bold);
                            }
                            if (((pp & 2) 
                                        != 0)) {
                                metaStyle = (metaStyle | System.Drawing.FontStyle.Italic);
                            }
                            if (((pp & 4) 
                                        != 0)) {
                                metaStyle = (metaStyle | System.Drawing.FontStyle.Underline);
                            }
                            if (file.MPPFonts.ContainsKey(yn)) {
                                metaName = ((MPPFont)(file.MPPFonts[yn])).FontName;
                                metaHeight = ((MPPFont)(file.MPPFonts[yn])).FontSize;
                                view.LegendBarLabelsFont = new System.Drawing.Font(metaName, metaHeight, metaStyle, System.Drawing.GraphicsUnit.Point);
                            }
                        }
                        if (metaDict.Contains(574619658)) {
                            m_data = ((byte[])(metaDict[574619658]));
                            // The same entry holds the table name for a single view, or the name
                            // of the top pane for a combination view.
                            metaField = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(m_data));
                            if ((view.Layout == ViewData.LayoutType.SingleView)) view.TableName = metaField;
                            else view.ViewTop = metaField;
                        }
                        // Auto filter section. The short at offset 8 gives the number of column
                        // records, and the records start at ASSIGNMENT_START. The running filter,
                        // list item and column variables are reset once here, not per column, so a
                        // column can continue with values left by the previous one.
                        if (metaDict.Contains(574619669)) {
                            item_cf = null;
                            item_filter = null;
                            item_filterList = null;
                            item_filterType = AutoFilter.ColumnTypes.NONE;
                            m_data = ((byte[])(metaDict[574619669]));
                            view.AutoFilter = new AutoFilter(mFile);
                            offset = 8;
                            count = MPPUtility.getShort(m_data, offset);
                            offset = ASSIGNMENT_START;
                            for (t = 0; (t < count); t++) {
                                // A column record needs 8 bytes left for its field ID, its flag
                                // byte at offset+2 and its length short at offset+4. A shorter
                                // tail, a length below 8, or a length running past the payload
                                // ends the column loop.
                                if (((offset + 8) > m_data.Length)) {
                                    break;
                                }
                                fieldID = MPPUtility.getShort(m_data, offset);
                                offset = (offset + 4);
                                entryLength = MPPUtility.getShort(m_data, offset);
                                if (((entryLength < 8) 
                                            || ((offset + (entryLength - 4)) > m_data.Length))) {
                                    break;
                                }
                                // The column body is the entryLength-8 bytes after the length
                                // field, copied into a buffer of entryLength bytes, so its last 8
                                // bytes stay zero. Offset then moves to the next field ID. For
                                // example, a 100-byte record starting at 12 has its length at 16,
                                // its body from 20, and the next record at 112.
                                data1 = new byte[entryLength];
                                magic4 = MPPUtility.getByte(m_data, (offset + 2));
                                Array.Copy(m_data, (offset + 4), data1, 0, (entryLength - 8));
                                offset = (offset + (entryLength - 4));
                                // The body holds count1 condition records of 80 bytes each,
                                // starting at ASSIGNMENT_RESUME_DATE, followed by a string area.
                                // String offsets in the records are counted from the end of the
                                // last record. For example, with 3 records, a string offset of 10
                                // is read at ASSIGNMENT_RESUME_DATE + 240 + 10.
                                count1 = MPPUtility.getShort(data1, 14);
                                pos = ASSIGNMENT_RESUME_DATE;
                                entryLength = 80;
                                for (cx = 0; (cx < count1); cx++) {
                                    filterCode = MPPUtility.getShort(data1, (pos 
                                                    + (cx * entryLength)));
                                    item_filterType = AutoFilter.ColumnTypes.NONE;
                                    // The short at the start of each condition sets its role. A
                                    // value of 1000 or more is a test. A value of 7 is a
                                    // field-name or values marker, when the short at
                                    // +ASSIGNMENT_RESUME_DATE is 3 or 4. Values 25 to 28 are an
                                    // and/or join. A value of 0 or 1 is a value whose kind becomes
                                    // 1 minus the byte at +64, so that byte 1 gives 0. Roles with
                                    // no case in the switch below add nothing.
                                    if ((filterCode >= 1000)) {
                                        item_filterType = AutoFilter.ColumnTypes.TEST;
                                    }
                                    if ((filterCode == 7)) {
                                        sz = MPPUtility.getShort(data1, ((pos 
                                                        + ((cx * entryLength) + ASSIGNMENT_RESUME_DATE))));
                                        if ((sz == 3)) {
                                            item_filterType = AutoFilter.ColumnTypes.FIELD_NAME;
                                        }
                                        if ((sz == 4)) {
                                            item_filterType = AutoFilter.ColumnTypes.VALUES;
                                        }
                                    }
                                    if (((filterCode >= 25) 
                                                && (filterCode <= 28))) {
                                        item_filterType = AutoFilter.ColumnTypes.AND_OR;
                                    }
                                    if (((filterCode >= 0) 
                                                && (filterCode <= 1))) {
                                        filterCode = (1 - MPPUtility.getByte(data1, ((pos 
                                                            + ((cx * entryLength) + 64)))));
                                        item_filterType = AutoFilter.ColumnTypes.VALUES;
                                    }
                                    switch (item_filterType) {
                                    // An and/or condition opens a new list item: generic when the
                                    // column flag is 2, value-tagged otherwise. The join is stored
                                    // by casting the raw code straight to AndOrEnum.
                                    case AutoFilter.ColumnTypes.AND_OR:
                                        if ((magic4 == 2)) {
                                            item_filterList = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom);
                                        }
                                        else {
                                            item_filterList = new AutoFilterListItemValueTag();
                                        }
                                        item_filterList.AndOr = ((AutoFilter.AndOrEnum)(filterCode));
                                        break;
                                    case AutoFilter.ColumnTypes.TEST:
                                        // A test reuses the current filter value unless there is
                                        // none yet, the previous test was not AUTO_FILTER, or the
                                        // current list item joins with OR. In those cases a fresh
                                        // value and list item are created and linked, so
                                        // successive tests under AND share one AutoFilterValue.
                                        if (((item_filter == null) 
                                                    || ((item_filter.FilterType != AutoFilter.FilterType.FilterTypesEnum.AUTO_FILTER) 
                                                    || (item_filterList.AndOr == AutoFilter.AndOrEnum.OR)))) {
                                            item_filter = new AutoFilterValue();
                                            if ((magic4 == 2)) {
                                                item_filterList = new AutoFilterListItemGenericTag(mFile, AutoFilterListItemGenericTag.GenericInformationTypes.Custom);
                                            }
                                            else {
                                                item_filterList = new AutoFilterListItemValueTag();
                                            }
                                            item_filterList.Add(item_filter);
                                        }
                                        // The test code, 1000 or more, is cast directly to
                                        // FilterTypesEnum, so the stored type is the raw code.
                                        item_filter.FilterType = ((AutoFilter.FilterType.FilterTypesEnum)(filterCode));
                                        break;
                                    case AutoFilter.ColumnTypes.VALUES:
                                        // A value condition sets ValueType from the code worked
                                        // out above. READ takes its text from the string area
                                        // through the short at +72, and its data type from
                                        // +ASSIGNMENT_BASELINE_FINISH. FIELD adds a field
                                        // reference at once. VALUE decodes the stored constant by
                                        // its data type.
                                        item_filter.ValueType = ((AutoFilterValue.ValueEnum)(filterCode));
                                        term = null;
                                        switch (item_filter.ValueType) {
                                        case AutoFilterValue.ValueEnum.READ:
                                            offsetStrings1 = MPPUtility.getShort(data1, ((pos + ((cx * entryLength) + 72))));
                                            term = MPPUtility.getUnicodeString(data1, (pos 
                                                            + ((count1 * entryLength) + offsetStrings1)));
                                            item_filter.DataType = ((AutoFilterValue.DataTypes)(MPPUtility.getShort(data1, (pos 
                                                            + ((cx * entryLength) + ASSIGNMENT_BASELINE_FINISH)))));
                                            break;
                                        case AutoFilterValue.ValueEnum.FIELD:
                                            item_filter.Add((new AutoFilterItemValue(null, 
                                                            MPPUtility.getShort(data1, ((pos 
                                                                        + ((cx * entryLength) + ASSIGNMENT_BASELINE_FINISH))))
                                                            , fieldID, item_view.ItemsType)));
                                            break;
                                        case AutoFilterValue.ValueEnum.VALUE:
                                            item_filter.DataType = ((AutoFilterValue.DataTypes)(MPPUtility.getShort(data1, (pos 
                                                            + ((cx * entryLength) + ASSIGNMENT_BASELINE_FINISH)))));
                                            // Every data type reads its constant from the slot at
                                            // +DURATION_CONFIRMED_MASK, except dates and times,
                                            // which are read at +34. Work is floored, percent is
                                            // kept as decimal text (for example 50 becomes "50"),
                                            // and any other type falls back to a short.
                                            switch (item_filter.DataType) {
                                            case AutoFilterValue.DataTypes.BOOL:
                                                term = MPPUtility.getByte(data1, (pos + ((cx * entryLength) + DURATION_CONFIRMED_MASK)));
                                                break;
                                            case AutoFilterValue.DataTypes.COST:
                                                term = MPPUtility.getDouble(data1, (pos 
                                                                + ((cx * entryLength) + DURATION_CONFIRMED_MASK)));
                                                break;
                                            case AutoFilterValue.DataTypes.TIME:
                                            case AutoFilterValue.DataTypes.DATE:
                                                term = MPPUtility.getDate(data1, (pos + ((cx * entryLength) + 34)));
                                                break;
                                            case AutoFilterValue.DataTypes.WORK:
                                                term = Math.Floor(MPPUtility.getDouble(data1, (pos 
                                                                + ((cx * entryLength) + DURATION_CONFIRMED_MASK))));
                                                break;
                                            case AutoFilterValue.DataTypes.DURATION:
                                                term = MPPUtility.getInt(data1, (pos + ((cx * entryLength) + DURATION_CONFIRMED_MASK)));
                                                break;
                                            case AutoFilterValue.DataTypes.ENUMERATION:
                                            case AutoFilterValue.DataTypes.SHORT:
                                                term = MPPUtility.getShort(data1, (pos 
                                                                + ((cx * entryLength) + DURATION_CONFIRMED_MASK)));
                                                break;
                                            case AutoFilterValue.DataTypes.PERCENT:
                                                percentValue = MPPUtility.getShort(data1, (pos 
                                                                + ((cx * entryLength) + DURATION_CONFIRMED_MASK)));
                                                term = percentValue.ToString();
                                                break;
                                            case AutoFilterValue.DataTypes.STRING:
                                                offsetStrings1 = MPPUtility.getShort(data1, (pos 
                                                                + ((cx * entryLength) + 68)));
                                                // A string offset of 65535 means there is no text,
                                                // so the term is an empty string instead of a read
                                                // from the string area.
                                                if ((offsetStrings1 != 65535)) {
                                                    term = MPPUtility.getUnicodeString(data1, (pos 
                                                                    + ((count1 * entryLength) + offsetStrings1)));
                                                }
                                                else {
                                                    term = "";
                                                }
                                                break;
                                            default:
                                                term = MPPUtility.getShort(data1, (pos 
                                                                + ((cx * entryLength) + DURATION_CONFIRMED_MASK)));
                                                break;
                                            }
                                            break;
                                        }
                                        // Only READ and VALUE leave a term behind. It is converted
                                        // by MPPCreateField for this field and item type before
                                        // being added; FIELD was already added above and leaves
                                        // term null.
                                        if ((term != null)) {
                                            term = MPPCreateField.CreateField(mFile, item_view.ItemsType, fieldID, term);
                                            item_filter.Add((new AutoFilterItemValue(null, term, fieldID, item_view.ItemsType)));
                                        }
                                        break;
                                    }
                                }
                                // The column flag decides how the column is built. Flags 2 and 255
                                // attach the list item assembled above. Any other value attaches
                                // no list and instead selects an entry from AutoFilterListSpecific
                                // using that flag as input.
                                switch (magic4) {
                                case 2:
                                    item_cf = new ColumnAutoFilter(mFile, item_filterList, fieldID, item_view.ItemsType, item_view.ScreenType);
                                    break;
                                case 255:
                                    item_cf = new ColumnAutoFilter(mFile, item_filterList, fieldID, item_view.ItemsType, item_view.ScreenType);
                                    break;
                                default:
                                    item_cf = new ColumnAutoFilter(mFile, null, fieldID, item_view.ItemsType, item_view.ScreenType);
                                    item_cf.SelectedItem = AutoFilterListItemValueTag.AutoFilterListSpecific(mFile, magic4, fieldID, item_view.ItemsType);
                                    break;
                                }
                                // Columns are added keyed by their field type, in record order.
                                view.AutoFilter.AddColumn(item_cf.FieldType, item_cf);
                            }
                        }
                        // progressLines
                        if (metaDict.Contains(574619671)) {
                            // Progress line settings are single bytes at fixed offsets, and status
                            // flags count as set only when equal to 1. The begin-at project date
                            // is copied from the project header, not read from the block.
                            m_data = ((byte[])(metaDict[574619671]));
                            view.ProgressLines = new ProgressLines(mFile);
                            view.ProgressLines.ProgressLinesAlwaysDisplayCurrent.Status = (MPPUtility.getByte(m_data, 0) == 1);
                            view.ProgressLines.ProgressLinesAlwaysDisplayCurrent.Value = ((ProgressLinesAlwaysDisplayCurrent.ValueEnum)(MPPUtility.getByte(m_data, 2)));
                            view.ProgressLines.ProgressLinesRecurringInterval.Status = (MPPUtility.getByte(m_data, 4) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.Value = ((ProgressLinesRecurringIntervals.RecurringValueEnum)(MPPUtility.getByte(m_data, 6)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalDaily.Every = ((ProgressLinesRecurringIntervals.EveryEnum)(MPPUtility.getByte(m_data, 8)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalDaily.Day = ((ProgressLinesRecurringIntervals.RecurringDaily.RecurringDailyEnum)(MPPUtility.getByte(m_data, 10)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Every = ((ProgressLinesRecurringIntervals.EveryEnum)(MPPUtility.getByte(m_data, ASSIGNMENT_START)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Sun = (MPPUtility.getByte(m_data, 14) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Mon = (MPPUtility.getByte(m_data, ASSIGNMENT_FINISH) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Tue = (MPPUtility.getByte(m_data, 18) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Wed = (MPPUtility.getByte(m_data, ASSIGNMENT_RESUME_DATE) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Thu = (MPPUtility.getByte(m_data, 22) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Fri = (MPPUtility.getByte(m_data, 24) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalWeekly.Sat = (MPPUtility.getByte(m_data, 26) == 1);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.Value = ((ProgressLinesRecurringIntervals.RecurringMonthly.ValueEnum)(MPPUtility.getByte(m_data, DURATION_CONFIRMED_MASK)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.DayEvery = ((ProgressLinesRecurringIntervals.EveryEnum)(MPPUtility.getByte(m_data, 28)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.Every = ((ProgressLinesRecurringIntervals.EveryEnum)(MPPUtility.getByte(m_data, 30)));
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.DayValue = MPPUtility.getByte(m_data, 34);
                            view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.Type = ((ProgressLinesRecurringIntervals.RecurringMonthly.TypeEnum)(MPPUtility.getByte(m_data, ASSIGNMENT_BASELINE_START)));
                            if ((MPPUtility.getByte(m_data, ASSIGNMENT_BASELINE_FINISH) == 1)) {
                                view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.When = ProgressLinesRecurringIntervals.RecurringMonthly.WhenEnum.FIRST;
                            }
                            else {
                                view.ProgressLines.ProgressLinesRecurringInterval.IntervalMonthly.When = ProgressLinesRecurringIntervals.RecurringMonthly.WhenEnum.LAST;
                            }
                            view.ProgressLines.ProgressLinesRecurringInterval.BeginAt.Begin = ((ProgressLinesRecurringIntervals.RecurringBeginAt.ValueEnum)(MPPUtility.getByte(m_data, 44)));
                            view.ProgressLines.ProgressLinesRecurringInterval.BeginAt.DateProjectStart = mFile.ProjectHeader.StartDate;
                            view.ProgressLines.ProgressLinesRecurringInterval.BeginAt.DateCustom = MPPUtility.getDate(m_data, 46);
                            view.ProgressLines.ProgressLinesDateList.Status = (MPPUtility.getByte(m_data, 48) == 1);
                            view.ProgressLines.ProgressLinesRelationTo.Value = ((ProgressLinesRelationTo.ValueEnum)(MPPUtility.getByte(m_data, 52)));
                            // The byte at ASSIGNMENT_DATA_PAST_KEY counts the listed dates, each
                            // read with getDate from offset 72 onward in steps of 2. The list is
                            // created only when at least one date exists, so with a count of 0 it
                            // keeps its previous value.
                            for (cx = 0; (cx < MPPUtility.getByte(m_data, ASSIGNMENT_DATA_PAST_KEY)); cx++) {
                                if ((view.ProgressLines.ProgressLinesDateList.List == null)) {
                                    view.ProgressLines.ProgressLinesDateList.List = new ArrayList();
                                }
                                view.ProgressLines.ProgressLinesDateList.List.Add(MPPUtility.getDate(m_data, (72 + (cx * 2))));
                            }
                            view.ProgressLines.ProgressLinesType.Type = ((ProgressLinesType.TypeEnum)(MPPUtility.getByte(m_data, ASSIGNMENT_UNITS)));
                            // Colour bytes are reduced modulo ASSIGNMENT_FINISH before they are
                            // stored.
                            view.ProgressLines.ProgressLinesLineStyle.LineColorCurrent = (MPPUtility.getByte(m_data, 64) % ASSIGNMENT_FINISH);
                            view.ProgressLines.ProgressLinesLineStyle.LineTypeCurrent = ((ProgressLinesLineStyle.LineDashStyleEnum)(MPPUtility.getByte(m_data, 65)));
                            view.ProgressLines.ProgressLinesLineStyle.LinePointColorCurrent = (MPPUtility.getByte(m_data, 66) % ASSIGNMENT_FINISH);
                            view.ProgressLines.ProgressLinesLineStyle.LinePointShapeCurrent = MPPUtility.getByte(m_data, 67);
                            view.ProgressLines.ProgressLinesLineStyle.LineColorAllOther = (MPPUtility.getByte(m_data, 68) % ASSIGNMENT_FINISH);
                            view.ProgressLines.ProgressLinesLineStyle.LineTypeAllOther = ((ProgressLinesLineStyle.LineDashStyleEnum)(MPPUtility.getByte(m_data, 69)));
                            view.ProgressLines.ProgressLinesLineStyle.LinePointColorAllOther = (MPPUtility.getByte(m_data, ASSIGNMENT_ACTUAL_WORK) % ASSIGNMENT_FINISH);
                            view.ProgressLines.ProgressLinesLineStyle.LinePointShapeAllOther = MPPUtility.getByte(m_data, ASSIGNMENT_RTF_NOTES_KEY);
                            view.ProgressLines.ProgressLinesDateDisplay.Show = (MPPUtility.getByte(m_data, 56) == 1);
                            view.ProgressLines.ProgressLinesDateDisplay.Value = MPPUtility.getByte(m_data, 58);
                            // The label font starts as Arial 8 regular. If the font lookup by byte
                            // 60, or a later read, throws, the empty catch keeps whatever had
                            // already been set. A missing font key therefore leaves the defaults,
                            // and the label font is still created.
                            metaName = "Arial";
                            metaHeight = 8f;
                            metaStyle = System.Drawing.FontStyle.Regular;
                            try {
                                yn = MPPUtility.getByte(m_data, 60);
                                metaName = ((MPPFont)(file.MPPFonts[yn])).FontName;
                                metaHeight = ((MPPFont)(file.MPPFonts[yn])).FontSize;
                                pp = MPPUtility.getByte(m_data, 61);
                                if (((pp & 1) 
                                            != 0)) {
                                    metaStyle = (metaStyle | System.Drawing.FontStyle.Bold);
                                }
                                if (((pp & 2) 
                                            != 0)) {
                                    metaStyle = (metaStyle | System.Drawing.FontStyle.Italic);
                                }
                                if (((pp & 4) 
                                            != 0)) {
                                    metaStyle = (metaStyle | System.Drawing.FontStyle.Underline);
                                }
                            }
                            catch  {
                            }
                            view.ProgressLines.ProgressLinesDateDisplay.Label = new System.Drawing.Font(metaName, metaHeight, metaStyle, System.Drawing.GraphicsUnit.Point);
                        }
                        if (metaDict.Contains(574619672)) {
                            // The group name is a Unicode string with RemoveAmp applied, stored as
                            // is.
                            view.GroupName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(((byte[])(metaDict[574619672]))));
                        }
                        if (metaDict.Contains(574619659)) {
                            m_data = ((byte[])(metaDict[574619659]));
                            metaField = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(m_data));
                            // The filter name for a single view, or the name of the bottom pane
                            // for a combination view.
                            if ((view.Layout == ViewData.LayoutType.SingleView)) view.FilterName = metaField;
                            else view.ViewBottom = metaField;
                        }
                        if (metaDict.Contains(574619656)) {
                            m_data = ((byte[])(metaDict[574619656]));
                            // Sheet text styles. The screen type sets how many 4-byte records are
                            // read from offset 26; for example, a Gantt chart reads 17 records,
                            // the third at 26 + 8. Other screen types get count 0.
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.CALENDAR:
                                item = 4;
                                count = ASSIGNMENT_FINISH;
                                v2item = 26;
                                break;
                            case ScreenTypes.GANTT_CHART:
                                item = 4;
                                count = 17;
                                v2item = 26;
                                break;
                            case ScreenTypes.RESOURCE_SHEET:
                                item = 4;
                                count = 4;
                                v2item = 26;
                                break;
                            case ScreenTypes.RESOURCE_USAGE:
                                item = 4;
                                count = 8;
                                v2item = 26;
                                break;
                            case ScreenTypes.TASK_SHEET:
                                item = 4;
                                count = 9;
                                v2item = 26;
                                break;
                            case ScreenTypes.TASK_USAGE:
                                item = 4;
                                count = 13;
                                v2item = 26;
                                break;
                            default:
                                item = 0;
                                count = 0;
                                v2item = 0;
                                break;
                            }
                            // The array is allocated before filling, so screen types with a count
                            // of 0 end up with an empty TextStyles array rather than null.
                            view.TextStyles = new TextStyle[count];
                            for (loop = 0; (loop < count); loop++) {
                                // Each record holds a font key, style bits (1 bold, 2 italic, 4
                                // underline), a colour byte and a pattern byte. The colour byte's
                                // low five bits give the foreground (0xE5 gives 5). Its top three
                                // bits give part of the background index, with further bits
                                // shifted in from the pattern byte. The pattern byte shifted right
                                // by two is the back pattern (9 gives 2).
                                style1 = new TextStyle();
                                magicID = MPPUtility.getByte(m_data, ((item * loop) 
                                                + v2item));
                                styleFlags = MPPUtility.getByte(m_data, ((item * loop) 
                                                + (v2item + 1)));
                                colorByte = MPPUtility.getByte(m_data, ((item * loop) 
                                                + (v2item + 2)));
                                entryType = MPPUtility.getByte(m_data, ((item * loop) 
                                                + (v2item + 3)));
                                bold = ((styleFlags & 1) 
                                            != 0);
                                italics = ((styleFlags & 2) 
                                            != 0);
                                underlined = ((styleFlags & 4) 
                                            != 0);
                                style1.Bold = bold;
                                style1.Italic = italics;
                                style1.Underline = underlined;
                                style1.color = (colorByte & 31);
                                style1.backColor = (((colorByte >> 5) & 15) 
                                            + ((entryType << 3) & ASSIGNMENT_FINISH));
                                style1.backPattern = (entryType >> 2);
                                if (file.MPPFonts.ContainsKey(magicID)) {
                                    style1.FontName = ((MPPFont)(file.MPPFonts[magicID])).FontName;
                                    style1.FontSize = ((MPPFont)(file.MPPFonts[magicID])).FontSize;
                                }
                                view.TextStyles[loop] = style1;
                            }
                        }
                        // Bar styles from the same entry. Gantt charts take their record count
                        // from byte 1162 and read 58-byte records from offset 1190, with the
                        // captions after them. Calendars read a fixed 8 records of 28 bytes from
                        // offset 512.
                        if (metaDict.Contains(574619656)) {
                            m_data = ((byte[])(metaDict[574619656]));
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                                itemID = 58;
                                itemType = 1166;
                                count = MPPUtility.getByte(m_data, (itemType - 4));
                                itemType = (itemType + 24);
                                // When the block is too short for all the records, the Gantt case
                                // stops before touching BarStyles, so any list built earlier stays
                                // in place.
                                if (((m_data.Length 
                                            >= (itemType + (count * itemID))) 
                                            == false)) {
                                    break;
                                }
                                view.BarStyles = new ArrayList();
                                // Captions are consecutive UTF-16 strings after the last record,
                                // and each advances the offset by (length + 1) * 2. For example,
                                // with 3 records they start at 1190 + 174 = 1364, and a caption
                                // "Task" moves the next one to 1374.
                                stringOffset = (itemType + (count * itemID));
                                for (loop = 0; (loop < count); loop++) {
                                    visiStyleIndex = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 0)));
                                    fill = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 1)));
                                    show = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 2)));
                                    // The byte at +4 packs two values as the remainder and
                                    // quotient by 21: the remainder is the back value and the
                                    // quotient is the colour, so 47 gives back 5 and colour 2. The
                                    // byte at +6 splits the same way into pattern and back
                                    // pattern.
                                    back = ((MPPUtility.getByte(m_data, ((itemID * loop) 
                                                        + (itemType + 4))) % 21));
                                    h = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 5)));
                                    color = (MPPUtility.getByte(m_data, ((itemID * loop) 
                                                        + (itemType + 4))) / 21);
                                    pattern = ((MPPUtility.getByte(m_data, ((itemID * loop) 
                                                        + (itemType + 6))) % 21));
                                    v = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 7)));
                                    backPattern = (MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 6))) / 21);
                                    textStyleIndex = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 8)));
                                    font = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + ASSIGNMENT_START)));
                                    datetime = MPPUtility.getLong(m_data, ((itemID * loop) 
                                                    + (itemType + ASSIGNMENT_FINISH)));
                                    styleRow = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + DURATION_CONFIRMED_MASK)));
                                    textLeft = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 34)));
                                    textRight = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 38)));
                                    textTop = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 42)));
                                    textBottom = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 46)));
                                    textInside = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + ASSIGNMENT_DATA_PAST_KEY)));
                                    // A text position of 65535 means none. Any other value flags
                                    // the style's row in TextBottom or TextTop. BarRows grows to
                                    // one more than the highest row seen, so rows 0 and 2 give 3.
                                    if ((textBottom != 65535)) view.TextBottom[styleRow] = 1;
                                    if ((textTop != 65535)) view.TextTop[styleRow] = 1;
                                    barFlags = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 56)));
                                    _caption = MPPUtility.getUnicodeString(m_data, stringOffset);
                                    stringOffset = (stringOffset + ((_caption.Length + 1) * 2));
                                    if ((styleRow >= view.BarRows)) {
                                        view.BarRows = (styleRow + 1);
                                    }
                                    view.BarStyles.Add(new BarStyleGanttChart(back, color, h, visiStyleIndex, fill, show, pattern, backPattern, v, textLeft, textRight, textTop, textBottom, textInside, _caption, datetime, styleRow, textStyleIndex, font, barFlags));
                                }
                                break;
                            case ScreenTypes.CALENDAR:
                                if ((view.BarStyles == null)) {
                                    view.BarStyles = new ArrayList();
                                }
                                // The rounding flag at byte 462 is shared by all eight calendar
                                // bar styles. Each style has up to five field IDs, at 4-byte steps
                                // from +4, and 65535 marks an empty slot.
                                bar_Rounding = (MPPUtility.getByte(m_data, 462) == 1);
                                item = 28;
                                v2item = 512;
                                count = 8;
                                for (loop = 0; (loop < count); loop++) {
                                    bar_calendar = new BarStyleCalendar();
                                    bar_calendar.BarType = MPPUtility.getByte(m_data, ((item * loop) 
                                                    + (v2item + 0)));
                                    bar_calendar.Pattern = MPPUtility.getByte(m_data, ((item * loop) 
                                                    + (v2item + 1)));
                                    // Calendar colours are shifted by one, modulo 17: 3 becomes 4,
                                    // and 16 wraps to 0.
                                    bar_calendar.Color = ((MPPUtility.getByte(m_data, ((item * loop) 
                                                        + (v2item + 2))) + 1) 
                                                % 17);
                                    bar_calendar.SplitPattern = MPPUtility.getByte(m_data, ((item * loop) 
                                                    + (v2item + 3)));
                                    bar_calendar.Align = MPPUtility.getByte(m_data, ((item * loop) 
                                                    + (v2item + 24)));
                                    bar_calendar.WrapTextInBars = (MPPUtility.getByte(m_data, ((item * loop) 
                                                        + (v2item + 25))) == 1);
                                    bar_calendar.Shadow = (MPPUtility.getByte(m_data, ((item * loop) 
                                                        + (v2item + 26))) == 1);
                                    bar_calendar.BarRounding = bar_Rounding;
                                    for (loop1 = 0; (loop1 < 5); loop1++) {
                                        itemType = MPPUtility.getShort(m_data, ((item * loop) 
                                                        + ((loop1 * 4) 
                                                        + (v2item + 4))));
                                        if ((itemType != 65535)) {
                                            bar_calendar.Fields.Add(itemType);
                                        }
                                    }
                                    view.BarStyles.Add(bar_calendar);
                                }
                                break;
                            default:
                                break;
                            }
                        }
                        // This entry uses the same Gantt record layout, with the count at byte 812
                        // and records from offset 840. It runs after the block above and builds a
                        // new list, so whenever it is long enough it replaces the bar styles read
                        // from the other entry.
                        if (metaDict.Contains(574619686)) {
                            m_data = ((byte[])(metaDict[574619686]));
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                                itemID = 58;
                                itemType = 816;
                                count = MPPUtility.getByte(m_data, (itemType - 4));
                                itemType = (itemType + 24);
                                if (((m_data.Length 
                                            >= (itemType + (count * itemID))) 
                                            == false)) {
                                    break;
                                }
                                view.BarStyles = new ArrayList();
                                stringOffset = (itemType + (count * itemID));
                                view.BarStyles.Clear();
                                for (loop = 0; (loop < count); loop++) {
                                    visiStyleIndex = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 0)));
                                    fill = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 1)));
                                    show = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 2)));
                                    back = ((MPPUtility.getByte(m_data, ((itemID * loop) 
                                                        + (itemType + 4))) % 21));
                                    h = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 5)));
                                    color = (MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 4))) / 21);
                                    pattern = ((MPPUtility.getByte(m_data, ((itemID * loop) 
                                                        + (itemType + 6))) % 21));
                                    v = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 7)));
                                    backPattern = (MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + 6))) / 21);
                                    textStyleIndex = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 8)));
                                    font = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + ASSIGNMENT_START)));
                                    datetime = MPPUtility.getLong(m_data, ((itemID * loop) 
                                                    + (itemType + ASSIGNMENT_FINISH)));
                                    styleRow = MPPUtility.getByte(m_data, ((itemID * loop) 
                                                    + (itemType + DURATION_CONFIRMED_MASK)));
                                    textLeft = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 34)));
                                    textRight = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 38)));
                                    textTop = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 42)));
                                    textBottom = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 46)));
                                    textInside = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + ASSIGNMENT_DATA_PAST_KEY)));
                                    if ((textBottom != 65535)) view.TextBottom[styleRow] = 1;
                                    if ((textTop != 65535)) view.TextTop[styleRow] = 1;
                                    barFlags = MPPUtility.getShort(m_data, ((itemID * loop) 
                                                    + (itemType + 56)));
                                    _caption = MPPUtility.getUnicodeString(m_data, stringOffset);
                                    stringOffset = (stringOffset + ((_caption.Length + 1) * 2));
                                    if ((styleRow >= view.BarRows)) {
                                        view.BarRows = (styleRow + 1);
                                    }
                                    view.BarStyles.Add(new BarStyleGanttChart(back, color, h, visiStyleIndex, fill, show, pattern, backPattern, v, textLeft, textRight, textTop, textBottom, textInside, _caption, datetime, styleRow, textStyleIndex, font, barFlags));
                                }
                                break;
                            default:
                                break;
                            }
                        }
                        if (metaDict.Contains(574619661)) {
                            m_data = ((byte[])(metaDict[574619661]));
                            // Per-task bar overrides are 38-byte records, and any trailing partial
                            // record is ignored; 80 bytes give 2 records.
                            item = 38;
                            count = (m_data.Length / item);
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                                for (t = 0; (t < count); t++) {
                                    taskUniqueID = MPPUtility.getShort(m_data, (item * t));
                                    barType = MPPUtility.getShort(m_data, ((item * t) 
                                                    + 4));
                                    visiStyleIndex = MPPUtility.getByte(m_data, ((item * t) 
                                                    + 6));
                                    fill = MPPUtility.getByte(m_data, ((item * t) 
                                                    + 7));
                                    show = MPPUtility.getByte(m_data, ((item * t) 
                                                    + 8));
                                    back = ((MPPUtility.getByte(m_data, ((item * t) 
                                                        + 9)) % 21));
                                    h = MPPUtility.getByte(m_data, ((item * t) 
                                                    + 10));
                                    pattern = ((MPPUtility.getByte(m_data, ((item * t) 
                                                        + 11)) % 21));
                                    v = MPPUtility.getByte(m_data, ((item * t) 
                                                    + ASSIGNMENT_START));
                                    detailFlag1 = MPPUtility.getByte(m_data, ((item * t) 
                                                    + 13));
                                    detailFlag2 = MPPUtility.getByte(m_data, ((item * t) 
                                                    + 14));
                                    textLeft = MPPUtility.getShort(m_data, ((item * t) 
                                                    + ASSIGNMENT_FINISH));
                                    textRight = MPPUtility.getShort(m_data, ((item * t) 
                                                    + ASSIGNMENT_RESUME_DATE));
                                    textTop = MPPUtility.getShort(m_data, ((item * t) 
                                                    + 24));
                                    textBottom = MPPUtility.getShort(m_data, ((item * t) 
                                                    + 28));
                                    textInside = MPPUtility.getShort(m_data, ((item * t) 
                                                    + DURATION_CONFIRMED_MASK));
                                    // A text position set on an override also flags the rows of
                                    // every view-level bar style with the same bar type.
                                    foreach (BarStyleGanttChart item_GantBar in view.BarStyles) {
                                        if ((item_GantBar.Bar_Type == barType)) {
                                            if (textBottom != 65535) view.TextBottom[item_GantBar.Style_Row] = 1;
                                            if (textTop != 65535) view.TextTop[item_GantBar.Style_Row] = 1;
                                        }
                                    }
                                    // The override is stored on the task's Format for this view
                                    // name, and that Format is created on first use. Unknown task
                                    // IDs are skipped.
                                    task = file.getTaskByUniqueID(taskUniqueID);
                                    if ((task != null)) {
                                        if ((task.Styles.Contains(view.Name) == false)) task.Styles.Add(view.Name, new Format());
                                        item_format = ((Format)(task.Styles[view.Name]));
                                        item_format.HasBarStyles = true;
                                        item_format.BarStyles.Add(new BarStyleGanttChartEx(back, detailFlag1, h, visiStyleIndex, fill, show, pattern, detailFlag2, v, textLeft, textRight, textTop, textBottom, textInside, barType));
                                    }
                                }
                                break;
                            default:
                                break;
                            }
                        }
                        if (metaDict.Contains(574619674)) {
                            m_data = ((byte[])(metaDict[574619674]));
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.NETWORK_DIAGRAM:
                                if ((view.BoxStyles == null)) {
                                    view.BoxStyles = new ArrayList();
                                }
                                // Network diagram box styles: 14 records spaced ASSIGNMENT_FINISH
                                // bytes apart, one byte per field. The gridline flags count as set
                                // only when equal to 1.
                                item = ASSIGNMENT_FINISH;
                                count = 14;
                                for (t = 0; (t < count); t++) {
                                    network = new BoxStyleNetworkDiagram();
                                    network.DataTemplate = MPPUtility.getByte(m_data, (item 
                                                        * t));
                                    network.Shape = MPPUtility.getByte(m_data, ((item * t) 
                                                        + 4));
                                    network.Color = MPPUtility.getByte(m_data, ((item * t) 
                                                        + 8));
                                    network.Width = MPPUtility.getByte(m_data, ((item * t) 
                                                        + 9));
                                    network.BackgroundColor = MPPUtility.getByte(m_data, ((item * t) 
                                                        + 10));
                                    network.BackgroundPattern = MPPUtility.getByte(m_data, ((item * t) 
                                                        + 11));
                                    network.ShowHorizontalGridlines = (MPPUtility.getByte(m_data, ((item * t) 
                                                            + ASSIGNMENT_START)) == 1);
                                    network.ShowVerticalGridlines = (MPPUtility.getByte(m_data, ((item * t) 
                                                            + 13)) == 1);
                                    view.BoxStyles.Add(network);
                                }
                                break;
                            default:
                                break;
                            }
                        }
                        // Per-row text styles. Records are ASSIGNMENT_FINISH bytes apart, and the
                        // count is the payload length divided by that stride, with any remainder
                        // dropped.
                        if (metaDict.Contains(574619660)) {
                            m_data = ((byte[])(metaDict[574619660]));
                            item = ASSIGNMENT_FINISH;
                            count = (m_data.Length / item);
                            for (t = 0; (t < count); t++) {
                                uniqueID = MPPUtility.getShort(m_data, (item * t));
                                taskID = MPPUtility.getShort(m_data, ((item * t) 
                                                + 2));
                                textStyleIndex = MPPUtility.getShort(m_data, ((item * t) 
                                                + 4));
                                magicID = MPPUtility.getByte(m_data, ((item * t) 
                                                + 8));
                                styleFlags = MPPUtility.getByte(m_data, ((item * t) 
                                                + 9));
                                colorByte = MPPUtility.getByte(m_data, ((item * t) 
                                                + 10));
                                back = MPPUtility.getByte(m_data, ((item * t) 
                                                + 11));
                                pattern = MPPUtility.getByte(m_data, ((item * t) 
                                                + ASSIGNMENT_START));
                                rowCount = MPPUtility.getByte(m_data, ((item * t) 
                                                + 13));
                                bold = (((styleFlags & 1)) 
                                            != 0);
                                italics = (((styleFlags & 2)) 
                                            != 0);
                                underlined = (((styleFlags & 4)) 
                                            != 0);
                                // printMode is set when the pattern byte has any bit of the mask
                                // 100 (binary 1100100). With none of those bits set, the
                                // background colour is later forced to 22, whatever the colour
                                // byte says.
                                printMode = (((pattern & 100)) 
                                            != 0);
                                OK = true;
                                // Text formatting is applied unless byte 13 is 1 and byte 14 is 0.
                                // The row count is taken from byte 13 in either case.
                                showText = ((MPPUtility.getByte(m_data, ((item * t) 
                                                            + 13)) != 1) 
                                            || (MPPUtility.getByte(m_data, ((item * t) 
                                                        + 14)) != 0));
                                item_format = null;
                                task = null;
                                r = null;
                                enum_screenID = ((ScreenTypes)(screenID));
                                // In usage views, a positive taskID marks an assignment row keyed
                                // by uniqueID. Resource usage attaches the style to the
                                // assignment's task, and task usage to its resource. Otherwise the
                                // ID names the resource or task itself. Resource sheets resolve to
                                // resources, and every other screen type resolves to tasks.
                                switch (enum_screenID) {
                                case ScreenTypes.RESOURCE_USAGE:
                                    if ((taskID > 0)) {
                                        ass = ((ResourceAssignment)(file.AssignmentsByAssignID[uniqueID]));
                                        if ((ass != null)) {
                                            task = file.getTaskByUniqueID(ass.TaskUniqueId);
                                        }
                                    }
                                    else {
                                        r = file.getResourceByUniqueID(uniqueID);
                                    }
                                    break;
                                case ScreenTypes.TASK_USAGE:
                                    if ((taskID > 0)) {
                                        ass = ((ResourceAssignment)(file.AssignmentsByAssignID[uniqueID]));
                                        if ((ass != null)) {
                                            r = file.getResourceByUniqueID(ass.ResourceUniqueID);
                                        }
                                    }
                                    else {
                                        task = file.getTaskByUniqueID(uniqueID);
                                    }
                                    break;
                                case ScreenTypes.RESOURCE_SHEET:
                                    r = file.getResourceByUniqueID(uniqueID);
                                    break;
                                default:
                                    task = file.getTaskByUniqueID(uniqueID);
                                    break;
                                }
                                // A task match takes priority over a resource match. The Format
                                // for this view name is created on first use, and rows that
                                // resolve to nothing are skipped.
                                if ((task != null)) {
                                    if ((task.Styles.Contains(view.Name) == false)) {
                                        task.Styles.Add(view.Name, new Format());
                                    }
                                    item_format = ((Format)(task.Styles[view.Name]));
                                }
                                else {
                                    if ((r != null)) {
                                        if ((r.Styles.Contains(view.Name) == false)) {
                                            r.Styles.Add(view.Name, new Format());
                                        }
                                        item_format = ((Format)(r.Styles[view.Name]));
                                    }
                                }
                                if ((item_format != null)) {
                                    item_format.Rows = rowCount;
                                    if ((showText == true)) {
                                        item_format.HasTextStyles = true;
                                        // Styles are keyed by textStyleIndex, so a later record
                                        // with the same index updates the existing TextStyleEx
                                        // instead of adding another one.
                                        if (item_format.TextStyles.ContainsKey(textStyleIndex)) {
                                            text = ((TextStyleEx)(item_format.TextStyles[textStyleIndex]));
                                        }
                                        else {
                                            text = new TextStyleEx();
                                            item_format.TextStyles.Add(textStyleIndex, text);
                                        }
                                        text.Bold = bold;
                                        text.Italic = italics;
                                        text.Underline = underlined;
                                        text.color = (colorByte & 31);
                                        text.backColor = (((colorByte >> 5) & 15) 
                                                        + ((back << 3) & ASSIGNMENT_FINISH));
                                        text.backPattern = (back >> 2);
                                        if ((printMode == false)) {
                                            text.backColor = 22;
                                        }
                                        if ((OK 
                                                    && file.MPPFonts.ContainsKey(magicID))) {
                                            text.FontName = ((MPPFont)(file.MPPFonts[magicID])).FontName;
                                            text.FontSize = ((MPPFont)(file.MPPFonts[magicID])).FontSize;
                                        }
                                    }
                                }
                            }
                        }
                        // Timescale basics. Gantt charts read the draw mode, the colour (shifted
                        // by one, modulo 17), the pattern, the calendar name at 352, the size at
                        // 268 and the separator from bit 4 of byte 228. Usage views read only the
                        // size. Repair is called after the fields are set.
                        if (metaDict.Contains(574619656)) {
                            m_data = ((byte[])(metaDict[574619656]));
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                                if ((view.Timescale == null)) {
                                    view.Timescale = new Timescale();
                                }
                                ts_gant = view.Timescale;
                                ts_gant.Draw = MPPUtility.getByte(m_data, 1152);
                                ts_gant.Color = ((MPPUtility.getByte(m_data, 1153) + 1) 
                                            % 17);
                                ts_gant.Pattern = MPPUtility.getByte(m_data, 1154);
                                ts_gant.CalendarName = MPPUtility.getUnicodeString(m_data, 352);
                                ts_gant.Size = MPPUtility.getShort(m_data, 268);
                                ts_gant.ScaleSeparator = ((MPPUtility.getByte(m_data, 228) & 4) 
                                            == 4);
                                ts_gant.Repair();
                                break;
                            case ScreenTypes.RESOURCE_USAGE:
                            case ScreenTypes.TASK_USAGE:
                                if ((view.Timescale == null)) {
                                    view.Timescale = new Timescale();
                                }
                                ts_usage = view.Timescale;
                                ts_usage.Size = MPPUtility.getShort(m_data, 268);
                                ts_usage.Repair();
                                break;
                            default:
                                break;
                            }
                        }
                        // The middle and bottom tiers share byte 228 for tick lines (bits 1 and 2)
                        // and fiscal year (bit 8 and the ASSIGNMENT_FINISH bit). Show is 2 minus
                        // bit 0 of byte 258, so a set bit gives one tier and a clear bit gives
                        // two, and HeightRows starts equal to Show.
                        if (metaDict.Contains(574619656)) {
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                            case ScreenTypes.RESOURCE_USAGE:
                            case ScreenTypes.TASK_USAGE:
                                if ((view.Timescale == null)) {
                                    view.Timescale = new Timescale();
                                }
                                ts_tiers = view.Timescale;
                                m_data = ((byte[])(metaDict[574619656]));
                                ts_tiers.MiddleTier.Units = ((UnitsTypes)(MPPUtility.getByte(m_data, 242)));
                                ts_tiers.BottomTier.Units = ((UnitsTypes)(MPPUtility.getByte(m_data, 244)));
                                ts_tiers.MiddleTier.Count = MPPUtility.getByte(m_data, 246);
                                ts_tiers.BottomTier.Count = MPPUtility.getByte(m_data, 248);
                                ts_tiers.MiddleTier.Align = (MPPUtility.getByte(m_data, 256) & 3);
                                ts_tiers.BottomTier.Align = (MPPUtility.getByte(m_data, 254) & 3);
                                ts_tiers.MiddleTier.TickLines = (((MPPUtility.getByte(m_data, 228) & 1)) 
                                            != 0);
                                ts_tiers.BottomTier.TickLines = (((MPPUtility.getByte(m_data, 228) & 2)) 
                                            != 0);
                                ts_tiers.MiddleTier.UseFiscalYear = (((MPPUtility.getByte(m_data, 228) & 8)) 
                                            != 0);
                                ts_tiers.BottomTier.UseFiscalYear = (((MPPUtility.getByte(m_data, 228) & ASSIGNMENT_FINISH)) 
                                            != 0);
                                ts_tiers.MiddleTier.Label = MPPUtility.getByte(m_data, 250);
                                ts_tiers.BottomTier.Label = MPPUtility.getByte(m_data, 252);
                                ts_tiers.Show = (2 
                                            - (MPPUtility.getByte(m_data, 258) & 1));
                                ts_tiers.HeightRows = ts_tiers.Show;
                                ts_tiers.Repair();
                                break;
                            default:
                                break;
                            }
                        }
                        // The top tier must be read after the middle and bottom tiers, because it
                        // adds to Show: a clear bit 0 at ASSIGNMENT_DATA_PAST_KEY adds one tier.
                        // HeightRows from byte 0 is raised to at least Show, and HeightFixed marks
                        // a larger value, so Show 3 with 4 rows gives a fixed height.
                        if (metaDict.Contains(574619678)) {
                            m_data = ((byte[])(metaDict[574619678]));
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                            case ScreenTypes.RESOURCE_USAGE:
                            case ScreenTypes.TASK_USAGE:
                                if ((view.Timescale == null)) {
                                    view.Timescale = new Timescale();
                                }
                                ts_top = view.Timescale;
                                ts_top.TopTier.Units = ((UnitsTypes)(MPPUtility.getByte(m_data, 30)));
                                ts_top.TopTier.Count = MPPUtility.getByte(m_data, DURATION_CONFIRMED_MASK);
                                ts_top.TopTier.Align = (MPPUtility.getByte(m_data, ASSIGNMENT_BASELINE_START) & 3);
                                ts_top.TopTier.TickLines = (((MPPUtility.getByte(m_data, 48) & 1)) 
                                                != 0);
                                ts_top.TopTier.UseFiscalYear = (((MPPUtility.getByte(m_data, 60) & 1)) 
                                                != 0);
                                ts_top.TopTier.Label = MPPUtility.getByte(m_data, 34);
                                ts_top.Show = (ts_top.Show 
                                            + (1 - (MPPUtility.getByte(m_data, ASSIGNMENT_DATA_PAST_KEY) & 1)));
                                ts_top.HeightRows = MPPUtility.getByte(m_data);
                                if ((ts_top.HeightRows < ts_top.Show)) {
                                    ts_top.HeightRows = ts_top.Show;
                                }
                                ts_top.HeightFixed = (ts_top.HeightRows > ts_top.Show);
                                ts_top.Repair();
                                // The type and colour of the top tier's column gridlines also live
                                // in this entry, at bytes 42 and 39.
                                view.GGridlines.TopTierColumn.Type = MPPUtility.getByte(m_data, 42);
                                view.GGridlines.TopTierColumn.Color = MPPUtility.getByte(m_data, 39);
                                break;
                            default:
                                break;
                            }
                        }
                        // A non-empty entry of 4 bytes or more queues a Gantt view for the
                        // drawings pass. The queue order decides which drawing block the view
                        // receives.
                        if (metaDict.Contains(574619662)) {
                            m_data = ((byte[])(metaDict[574619662]));
                            enum_screenID = ((ScreenTypes)(screenID));
                            switch (enum_screenID) {
                            case ScreenTypes.GANTT_CHART:
                                count = (m_data.Length / 4);
                                if ((count > 0)) {
                                    tv1_list.Add(view);
                                }
                                break;
                            default:
                                break;
                            }
                        }
                        // Layout values start from defaults and are read only from blocks longer
                        // than 1182 bytes. Each byte is checked against its allowed range and
                        // replaced by its default when it falls outside; for example, 5 at byte
                        // 1155 falls back to 1.
                        if (metaDict.Contains(574619656)) {
                            m_data = ((byte[])(metaDict[574619656]));
                            tslayout_Accrual = 1;
                            tslayout_Task = 255;
                            tslayout_Status = 3;
                            tslayout_BaseLine = 0;
                            tslayout_Summary = 0;
                            tslayout_Marked = 1;
                            tslayout_Critical = 1;
                            tslayout_Noncritical = 1;
                            if ((m_data.Length > 1182)) {
                                tslayout_Accrual = MPPUtility.getByte(m_data, 1155);
                                if (((tslayout_Accrual < 0) 
                                            || (tslayout_Accrual > 2))) {
                                    tslayout_Accrual = 1;
                                }
                                tslayout_Task = MPPUtility.getByte(m_data, 1182);
                                if (((tslayout_Task < 0) 
                                            || (tslayout_Task > 255))) {
                                    tslayout_Task = 255;
                                }
                                tslayout_BaseLine = MPPUtility.getByte(m_data, 1186);
                                if (((tslayout_BaseLine < 0) 
                                            || (tslayout_BaseLine > 1))) {
                                    tslayout_BaseLine = 0;
                                }
                                tslayout_Summary = MPPUtility.getByte(m_data, 1188);
                                if (((tslayout_Summary < 0) 
                                            || (tslayout_Summary > 1))) {
                                    tslayout_Summary = 0;
                                }
                                tslayout_Status = MPPUtility.getByte(m_data, 1163);
                                if (((tslayout_Status < 0) 
                                            || (tslayout_Status > 6))) {
                                    tslayout_Status = 3;
                                }
                                tslayout_Marked = MPPUtility.getByte(m_data, 1158);
                                if (((tslayout_Marked < 0) 
                                            || (tslayout_Marked > 1))) {
                                    tslayout_Marked = 1;
                                }
                                tslayout_Critical = MPPUtility.getByte(m_data, 1160);
                                if (((tslayout_Critical < 0) 
                                            || (tslayout_Critical > 1))) {
                                    tslayout_Critical = 1;
                                }
                                tslayout_Noncritical = MPPUtility.getByte(m_data, 1156);
                                if (((tslayout_Noncritical < 0) 
                                            || (tslayout_Noncritical > 1))) {
                                    tslayout_Noncritical = 1;
                                }
                            }
                            // Each checked value is mapped onto one GLayout property: the first as
                            // a link type, the next two as numbers, and the 0/1 values as
                            // booleans.
                            view.GLayout.LinkType = ((LinkTypeEnum)(((byte)(tslayout_Accrual))));
                            view.GLayout.DateFormatType = tslayout_Task;
                            view.GLayout.BarHeight = tslayout_Status;
                            view.GLayout.AllwaysRollup = (tslayout_BaseLine == 1);
                            view.GLayout.HideRollup = (tslayout_Summary == 1);
                            view.GLayout.RoundBars = (tslayout_Marked == 1);
                            view.GLayout.ShowSplit = (tslayout_Critical == 1);
                            view.GLayout.ShowDrawings = (tslayout_Noncritical == 1);
                        }
                        // Gridlines are read as pairs of a type byte and a colour byte three
                        // positions earlier, such as Gantt rows with the type at 162 and the
                        // colour at 159. Several lines also carry a secondary interval, type and
                        // colour in the three bytes after the type.
                        if (metaDict.Contains(574619656)) {
                            m_data = ((byte[])(metaDict[574619656]));
                            view.GGridlines.GanttRows.Type = MPPUtility.getByte(m_data, 162);
                            view.GGridlines.GanttRows.Color = MPPUtility.getByte(m_data, 159);
                            view.GGridlines.GanttRows.SInterval = MPPUtility.getByte(m_data, 163);
                            view.GGridlines.GanttRows.SType = MPPUtility.getByte(m_data, 164);
                            view.GGridlines.GanttRows.SColor = MPPUtility.getByte(m_data, 165);
                            view.GGridlines.BarRows.Type = MPPUtility.getByte(m_data, 172);
                            view.GGridlines.BarRows.Color = MPPUtility.getByte(m_data, 169);
                            view.GGridlines.MiddleTierColumn.Type = MPPUtility.getByte(m_data, 142);
                            view.GGridlines.MiddleTierColumn.Color = MPPUtility.getByte(m_data, 139);
                            view.GGridlines.BottomTierColumn.Type = MPPUtility.getByte(m_data, 152);
                            view.GGridlines.BottomTierColumn.Color = MPPUtility.getByte(m_data, 149);
                            view.GGridlines.CurrentDate.Type = MPPUtility.getByte(m_data, 182);
                            view.GGridlines.CurrentDate.Color = MPPUtility.getByte(m_data, 179);
                            view.GGridlines.SheetRows.Type = MPPUtility.getByte(m_data, ASSIGNMENT_COST);
                            view.GGridlines.SheetRows.Color = MPPUtility.getByte(m_data, 99);
                            view.GGridlines.SheetRows.SInterval = MPPUtility.getByte(m_data, 103);
                            view.GGridlines.SheetRows.SType = MPPUtility.getByte(m_data, 104);
                            view.GGridlines.SheetRows.SColor = MPPUtility.getByte(m_data, 105);
                            view.GGridlines.SheetColumns.Type = MPPUtility.getByte(m_data, 112);
                            view.GGridlines.SheetColumns.Color = MPPUtility.getByte(m_data, 109);
                            view.GGridlines.SheetColumns.SInterval = MPPUtility.getByte(m_data, 113);
                            view.GGridlines.SheetColumns.SType = MPPUtility.getByte(m_data, 114);
                            view.GGridlines.SheetColumns.SColor = MPPUtility.getByte(m_data, 115);
                            view.GGridlines.TitleVertical.Type = MPPUtility.getByte(m_data, 122);
                            view.GGridlines.TitleVertical.Color = MPPUtility.getByte(m_data, 119);
                            view.GGridlines.TitleHorizontal.Type = MPPUtility.getByte(m_data, 132);
                            view.GGridlines.TitleHorizontal.Color = MPPUtility.getByte(m_data, 129);
                            view.GGridlines.PageBreaks.Type = MPPUtility.getByte(m_data, 192);
                            view.GGridlines.PageBreaks.Color = MPPUtility.getByte(m_data, 189);
                            view.GGridlines.ProjectStart.Type = MPPUtility.getByte(m_data, 202);
                            view.GGridlines.ProjectStart.Color = MPPUtility.getByte(m_data, 199);
                            view.GGridlines.ProjectFinish.Type = MPPUtility.getByte(m_data, 212);
                            view.GGridlines.ProjectFinish.Color = MPPUtility.getByte(m_data, 209);
                            view.GGridlines.StatusDate.Type = MPPUtility.getByte(m_data, 222);
                            view.GGridlines.StatusDate.Color = MPPUtility.getByte(m_data, 219);
                        }
                        // Timeline contents are stored as XML. AllTasks is cleared first, then
                        // refilled with the tasks marked onTL=1 in tskSet and then in fltSet. Uids
                        // that don't parse, or that match no task, are skipped.
                        if (metaDict.Contains(574619695)) {
                            m_data = ((byte[])(metaDict[574619695]));
                            doc = new XmlDocument();
                            doc.LoadXml(MPPUtility.getUnicodeString(m_data));
                            view.AllTasks.Clear();
                            foreach (XmlNode sx in doc.SelectNodes("TLViewData/tskSet/t[@onTL=1]")) {
                                if (int.TryParse(sx.Attributes["uid"].InnerText, out atoi)) {
                                    task = file.getTaskByUniqueID(atoi);
                                    if ((task != null)) {
                                        view.AllTasks.Add(task);
                                        // A task's fmt attribute points at a fmtSet entry. That
                                        // entry's clr gives the background and its t1 names a
                                        // txtSet style, and that style's type also brings in the
                                        // unshared style of the same type.
                                        node = sx.Attributes["fmt"];
                                        if ((node != null)) {
                                            styleBy = "";
                                            styleColor = "";
                                            styleFont = "";
                                            styleSize = "";
                                            styleBold = "";
                                            styleItalic = "";
                                            styleUnderline = "";
                                            styleStrikeThrough = "";
                                            styleType = "";
                                            styleT1 = "";
                                            styles = new ArrayList();
                                            style2 = null;
                                            // The fmt id is inserted unquoted into the XPath
                                            // expression, so it is compared as a number.
                                            style = doc.SelectSingleNode(("TLViewData/fmtSet/fmt[@id=" 
                                                            + (node.InnerText + "]")));
                                            if ((style.Attributes["clr"] != null)) {
                                                styleBy = style.Attributes["clr"].InnerText;
                                            }
                                            if ((style.Attributes["t1"] != null)) {
                                                styleT1 = style.Attributes["t1"].InnerText;
                                            }
                                            if ((styleT1 != string.Empty)) {
                                                style2 = doc.SelectSingleNode(("TLViewData/txtSet/style[@id=" 
                                                                + (styleT1 + "]")));
                                            }
                                            if ((style2 != null)) {
                                                if ((style2.Attributes["type"] != null)) {
                                                    styleType = style2.Attributes["type"].InnerText;
                                                }
                                                style3 = doc.SelectSingleNode(("TLViewData/txtSet/style[@shared=\'0\' and @type=" 
                                                                + (styleType + "]")));
                                                if ((style3 != null)) {
                                                    styles.Add(style3);
                                                }
                                                // The unshared style is added before the named
                                                // style. When both set an attribute, the later
                                                // assignment in the loop below wins, so the named
                                                // style takes precedence.
                                                styles.Add(style2);
                                            }
                                            if ((styles.Count != 0)) {
                                                foreach (XmlNode tn in styles) {
                                                    if ((tn.Attributes["clr"] != null)) {
                                                        styleColor = tn.Attributes["clr"].InnerText;
                                                    }
                                                    if ((tn.Attributes["sz"] != null)) {
                                                        styleSize = tn.Attributes["sz"].InnerText;
                                                    }
                                                    if ((tn.Attributes["font"] != null)) {
                                                        styleFont = tn.Attributes["font"].InnerText;
                                                    }
                                                    if ((tn.Attributes["bold"] != null)) {
                                                        styleBold = tn.Attributes["bold"].InnerText;
                                                    }
                                                    if ((tn.Attributes["ital"] != null)) {
                                                        styleItalic = tn.Attributes["ital"].InnerText;
                                                    }
                                                    if ((tn.Attributes["und"] != null)) {
                                                        styleUnderline = tn.Attributes["und"].InnerText;
                                                    }
                                                    if ((tn.Attributes["strk"] != null)) {
                                                        styleStrikeThrough = tn.Attributes["strk"].InnerText;
                                                    }
                                                }
                                                // A new Format, holding one TextStyleEx under the
                                                // key 65535, replaces any existing Format for this
                                                // view on the task.
                                                item_format = new Format();
                                                item_format.HasTextStyles = true;
                                                text2 = new TextStyleEx();
                                                item_format.TextStyles.Add(65535, text2);
                                                if ((task.Styles.Contains(view.Name) == false)) {
                                                    task.Styles.Add(view.Name, item_format);
                                                }
                                                else {
                                                    task.Styles[view.Name] = item_format;
                                                }
                                                text2.Bold = (styleBold == "1");
                                                text2.Italic = (styleItalic == "1");
                                                text2.Underline = (styleUnderline == "1");
                                                text2.Strike = (styleStrikeThrough == "1");
                                                // Colours are hex strings; a # is prefixed for
                                                // ColorTranslator.FromHtml and the result is stored
                                                // as an ARGB int, so FF0000 becomes opaque red.
                                                // Missing text colour falls back to black, and
                                                // colorRGB marks these colours as ARGB values.
                                                if ((styleColor != "")) {
                                                    text2.color = System.Drawing.ColorTranslator.FromHtml(("#" + styleColor)).ToArgb();
                                                }
                                                else {
                                                    text2.color = System.Drawing.Color.Black.ToArgb();
                                                }
                                                if ((styleBy != "")) {
                                                    text2.backColor = System.Drawing.ColorTranslator.FromHtml(("#" + styleBy)).ToArgb();
                                                }
                                                else {
                                                    // When the fmt entry has no clr, the background is
                                                    // set to this fixed ARGB value.
                                                    text2.backColor = -2102281;
                                                }
                                                text2.colorRGB = true;
                                                text2.FontName = styleFont;
                                                float parsedSize;
                                                // The font size is parsed with the invariant
                                                // culture, so "10.5" reads as 10.5 under any system
                                                // locale. A missing or unparsable size leaves
                                                // FontSize unchanged.
                                                if (float.TryParse(styleSize, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedSize)) {
                                                    text2.FontSize = parsedSize;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Tasks listed in fltSet are appended after those from tskSet, and
                            // they get no formatting of their own.
                            foreach (XmlNode filter in doc.SelectNodes("TLViewData/fltSet/ft[@onTL=1]")) {
                                if (int.TryParse(filter.Attributes["uid"].InnerText, out atoi)) {
                                    task = file.getTaskByUniqueID(atoi);
                                    if ((task != null)) {
                                        view.AllTasks.Add(task);
                                    }
                                }
                            }
                        }
                    }
                    // Classify the block for the header check. A byte of 188 at offset 24 marks
                    // header and footer text. Otherwise, if the block was not a view block, it is
                    // searched for the signature constant.
                    if ((local_count1 == 188)) {
                        last_style = 2;
                    }
                    else {
                        if ((last_style == 0)) {
                            signature = 0;
                            // The search reads a long at every byte offset up to Length-9 and
                            // stops at the first match.
                            for (itemType = 0; (itemType < (data1.Length - 8)); itemType++) {
                                signature = MPPUtility.getLong(data1, itemType);
                                if ((signature == 3559660590009614336)) {
                                    last_style = 2;
                                    break;
                                }
                            }
                        }
                    }
                    // A header block is given to the oldest queued view, which is then removed
                    // from the queue. With no view queued, the block is ignored.
                    if (((last_style == 2) 
                                && (ggg_list.Count > 0))) {
                        item_view = ((ViewData)(ggg_list[0]));
                        ggg_list.RemoveAt(0);
                        // Nine int lengths at the start give the sizes of the left, centre and
                        // right header, footer and legend texts. The texts themselves are stored
                        // one after another from ASSIGNMENT_BASELINE_START.
                        v1_len_hdr1 = MPPUtility.getInt(data1, 0);
                        v1_len_hdr2 = MPPUtility.getInt(data1, 4);
                        v1_len_hdr3 = MPPUtility.getInt(data1, 8);
                        v1_len_ftr1 = MPPUtility.getInt(data1, ASSIGNMENT_START);
                        v1_len_ftr2 = MPPUtility.getInt(data1, ASSIGNMENT_FINISH);
                        v1_len_ftr3 = MPPUtility.getInt(data1, ASSIGNMENT_RESUME_DATE);
                        v1_len_legend1 = MPPUtility.getInt(data1, 24);
                        v1_len_legend2 = MPPUtility.getInt(data1, 28);
                        v1_len_legend3 = MPPUtility.getInt(data1, DURATION_CONFIRMED_MASK);
                        ntl = ASSIGNMENT_BASELINE_START;
                        // Header Left
                        if ((((v1_len_hdr1 > 0) 
                                    && (v1_len_hdr1 <= (data1.Length - ntl))) 
                                    == true)) {
                            // Each part is taken only when its length is positive and fits in what
                            // remains. A skipped part doesn't advance ntl, so lengths 10, 0 and 20
                            // read the right header directly after the left one. The same rule
                            // holds for every later part.
                            bar = new byte[v1_len_hdr1];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_hdr1);
                            item_view.Header_RTF_Left = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_hdr1);
                        }
                        // Header Middle
                        if ((((v1_len_hdr2 > 0) 
                                    && (v1_len_hdr2 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_hdr2];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_hdr2);
                            item_view.Header_RTF_Center = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_hdr2);
                        }
                        // Header Right
                        if ((((v1_len_hdr3 > 0) 
                                    && (v1_len_hdr3 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_hdr3];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_hdr3);
                            item_view.Header_RTF_Right = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_hdr3);
                        }
                        // Footer Left
                        if ((((v1_len_ftr1 > 0) 
                                    && (v1_len_ftr1 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_ftr1];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_ftr1);
                            item_view.Footer_RTF_Left = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_ftr1);
                        }
                        // Footer Middle
                        if ((((v1_len_ftr2 > 0) 
                                    && (v1_len_ftr2 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_ftr2];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_ftr2);
                            item_view.Footer_RTF_Center = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_ftr2);
                        }
                        // Footer Right
                        if ((((v1_len_ftr3 > 0) 
                                    && (v1_len_ftr3 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_ftr3];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_ftr3);
                            item_view.Footer_RTF_Right = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_ftr3);
                        }
                        // Legend Left
                        if ((((v1_len_legend1 > 0) 
                                    && (v1_len_legend1 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_legend1];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_legend1);
                            item_view.Legend_RTF_Left = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_legend1);
                        }
                        // Legend Middle
                        if ((((v1_len_legend2 > 0) 
                                    && (v1_len_legend2 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_legend2];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_legend2);
                            item_view.Legend_RTF_Center = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_legend2);
                        }
                        // Legend Right
                        if ((((v1_len_legend3 > 0) 
                                    && (v1_len_legend3 <= (data1.Length - ntl))) 
                                    == true)) {
                            bar = new byte[v1_len_legend3];
                            System.Array.Copy(data1, ntl, bar, 0, v1_len_legend3);
                            item_view.Legend_RTF_Right = this.ReplaceKeys(MPPUtility.getString(bar));
                            ntl = (ntl + v1_len_legend3);
                        }
                    }
                }
            }
            // Pass three reuses t as the index into tv1_list, and it runs only when at least one
            // Gantt view was queued.
            t = 0;
            const int fddata_offset = 0;
            if (tv1_list.Count > 0) {
                for (iterGGG = 0; (iterGGG < varView.m_map.Count); iterGGG++) {
                    data1 = ((byte[])(varView.m_map.GetByIndex(iterGGG)));
                    if ((data1.Length > 24)) {
                        local_count1 = MPPUtility.getByte(data1, 24);
                        // Drawing blocks are those whose byte 24 is 0 and whose short at offset 0
                        // gives a positive drawing count. Each one goes to the next queued Gantt
                        // view, and blocks beyond the end of the queue are skipped.
                        if ((local_count1 == 0)) {
                            count = MPPUtility.getShort(data1, fddata_offset);
                            if (((count > 0) 
                                        && (t < tv1_list.Count))) {
                                view = ((ViewData)(tv1_list[t]));
                                t++;
                                if ((view.Drawings == null)) {
                                    view.Drawings = new ArrayList();
                                }
                                // Drawings start at offset 2, each with a base size of 83 bytes.
                                // If that many records would run past the end, count is cut to
                                // what fits: a 200-byte block claiming 5 drawings keeps (200-2)/83
                                // = 2.
                                size = 83;
                                cx = 2;
                                pos = (cx + (size * count));
                                if (((pos 
                                            > data1.Length) 
                                            == true)) {
                                    count = (data1.Length - cx);
                                    count = (count / size);
                                }
                                // Drawing Data
                                for (loop = 0; (loop < count); loop++) {
                                    drawing = new Drawing();
                                    drawing.Type = MPPUtility.getByte(data1, cx);
                                    // Shorts are cast to short, so 65535 becomes -1. A task
                                    // position ID of -1 marks a drawing attached to the timescale
                                    // instead of to a task.
                                    drawing.Pos_H_Task = ((short)(MPPUtility.getShort(data1, (cx + 7))));
                                    drawing.Pos_V_Task = ((short)(MPPUtility.getShort(data1, (cx + 9))));
                                    drawing.AttachmentPoint = MPPUtility.getByte(data1, (cx + 11));
                                    drawing.SizeWidth = ((short)(MPPUtility.getShort(data1, (cx + 13))));
                                    drawing.SizeHeight = ((short)(MPPUtility.getShort(data1, (cx + 15))));
                                    drawing.Pos_ID_Task = ((short)(MPPUtility.getShort(data1, (cx + 17))));
                                    drawing.ZOrder = MPPUtility.getByte(data1, (cx + 21));
                                    drawing.Fill_Color = MPPUtility.getByte(data1, (cx + 25));
                                    drawing.Fill_Pattern = MPPUtility.getByte(data1, (cx + 26));
                                    drawing.Line_Color = MPPUtility.getByte(data1, (cx + 27));
                                    drawing.Line_Line = MPPUtility.getByte(data1, (cx + 28));
                                    drawing.Pos_Date_Tml = MPPUtility.getAvailDate(data1, (cx + 29));
                                    drawing.Pos_V_Tml = MPPUtility.getByte(data1, (cx + 33));
                                    drawing.AttachedToTimescale = (drawing.Pos_ID_Task == -1);
                                    // Shape-specific data follows the base fields, and some shapes
                                    // lengthen their record. A polygon adds 4 bytes per point plus
                                    // 18, a text box adds its UTF-16 text length plus 29, and an
                                    // arc adds 1. Lines, arrows, ovals and rectangles add nothing.
                                    switch (((Drawing.ShapeTypes)(drawing.Type))) {
                                    case Drawing.ShapeTypes.POLYGON:
                                        // Polygon points are X,Y short pairs from +101, with their
                                        // count in the byte at +83. For example, 3 points occupy
                                        // +101 to +112 and add 30 bytes to cx.
                                        _count = MPPUtility.getByte(data1, (cx + 83));
                                        for (version2 = 0; (version2 < _count); version2++) {
                                            _point = new System.Drawing.Point();
                                            _point.X = ((short)(MPPUtility.getShort(data1, (cx + (101 + (version2 * 4))))));
                                            _point.Y = ((short)(MPPUtility.getShort(data1, (cx + ((101 + (version2 * 4)) 
                                                                + 2)))));
                                            drawing.Coordinates.Add(_point);
                                        }
                                        cx = (cx + ((_count * 4) 
                                                    + 18));
                                        break; 
                                    case Drawing.ShapeTypes.TEXT_BOX:
                                        // The text box string starts at +112. For example, "Hi"
                                        // adds (2+1)*2 + 29 = 35 bytes to cx before the base size.
                                        drawing.Text = MPPUtility.getUnicodeString(data1, (cx + 112));
                                        cx = (cx 
                                                    + (((drawing.Text.Length + 1) 
                                                    * 2) + 29));
                                        break; 
                                    case Drawing.ShapeTypes.ARC:
                                        _point = new System.Drawing.Point();
                                        _point.X = ((short)(MPPUtility.getShort(data1, (cx + 77))));
                                        _point.Y = ((short)(MPPUtility.getShort(data1, (cx + 79))));
                                        drawing.Coordinates.Add(_point);
                                        drawing.Orientation = MPPUtility.getByte(data1, (cx + 83));
                                        cx = (cx + 1);
                                        break; 
                                    // Lines, arrows and rectangles store two points, at +73 and
                                    // +77. Ovals and arcs store only the one at +77.
                                    case Drawing.ShapeTypes.LINE:
                                    case Drawing.ShapeTypes.ARROW:
                                        _point = new System.Drawing.Point();
                                        _point.X = ((short)(MPPUtility.getShort(data1, (cx + 73))));
                                        _point.Y = ((short)(MPPUtility.getShort(data1, (cx + 75))));
                                        drawing.Coordinates.Add(_point);
                                        _point = new System.Drawing.Point();
                                        _point.X = ((short)(MPPUtility.getShort(data1, (cx + 77))));
                                        _point.Y = ((short)(MPPUtility.getShort(data1, (cx + 79))));
                                        drawing.Coordinates.Add(_point);
                                        break; 
                                    case Drawing.ShapeTypes.OVAL:
                                        _point = new System.Drawing.Point();
                                        _point.X = ((short)(MPPUtility.getShort(data1, (cx + 77))));
                                        _point.Y = ((short)(MPPUtility.getShort(data1, (cx + 79))));
                                        drawing.Coordinates.Add(_point);
                                        break; 
                                    case Drawing.ShapeTypes.RECTANGLE:
                                        _point = new System.Drawing.Point();
                                        _point.X = ((short)(MPPUtility.getShort(data1, (cx + 73))));
                                        _point.Y = ((short)(MPPUtility.getShort(data1, (cx + 75))));
                                        drawing.Coordinates.Add(_point);
                                        _point = new System.Drawing.Point();
                                        _point.X = ((short)(MPPUtility.getShort(data1, (cx + 77))));
                                        _point.Y = ((short)(MPPUtility.getShort(data1, (cx + 79))));
                                        drawing.Coordinates.Add(_point);
                                        break; 
                                    }
                                    view.Drawings.Add(drawing);
                                    // Every drawing advances cx by at least the 83-byte base,
                                    // after any shape-specific extra added above.
                                    cx = (cx + size);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
