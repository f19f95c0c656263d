/*
 * Builds filter list entries, each holding a label and up to two comparison conditions joined by
 * an and/or setting, either from concrete values found in the data or from a fixed catalogue of
 * preset conditions. Presets are identified by small integer indexes and built lazily into a
 * static 100-slot array shared by every caller. Each preset object is therefore created once, with
 * the file, field type and class type of the first request, and the same instance is returned
 * afterwards. CreateArrayWithSpecificFilter maps a class type and a field code to an ordered list
 * of preset indexes and resolves each through AutoFilterListSpecific.
 * CreateArrayFromArrayListOfObject wraps each given item value in its own entry.
 */
namespace Velvario.ZENBETRO.Mpp
{
    using System;
    using System.Collections;

    /// <summary>
    /// A filter entry whose two conditions, Value1 and Value2, and their AndOr link come from
    /// AutoFilterListItem; FilterName, when set, overrides the text that ToString returns.
    /// </summary>
    public class AutoFilterListItemValueTag : AutoFilterListItem
    {
        /// <summary>
        /// Label returned by ToString; null means the label is taken from the first item of Value1
        /// instead.
        /// </summary>
        public string FilterName;
        /// <summary>
        /// Lazy cache of preset entries indexed by preset number, shared across all files, fields
        /// and class types. Slots stay null until AutoFilterListSpecific fills them, and only the
        /// indexes named in its switch are ever written, so every other slot stays null for the
        /// life of the program.
        /// </summary>
        private static AutoFilterListItemValueTag[] AutoFilterListAllSpecificList = new AutoFilterListItemValueTag[100];

        /// <summary>
        /// Creates a blank entry in which both conditions start with no items, FilterType NONE and
        /// ValueType VALUE, joined by AndOr DEFAULT.
        /// </summary>
        public AutoFilterListItemValueTag()
        {
            this.FilterName = null;
            // Each condition gets its own AutoFilterValue object, so later edits to Value1 do not
            // reach Value2.
            AutoFilterValue value1 = new AutoFilterValue {
                FilterType = AutoFilter.FilterType.FilterTypesEnum.NONE,
                ValueType = AutoFilterValue.ValueEnum.VALUE
            };
            this.Value1 = value1;
            this.AndOr = AutoFilter.AndOrEnum.DEFAULT;
            AutoFilterValue value2 = new AutoFilterValue {
                FilterType = AutoFilter.FilterType.FilterTypesEnum.NONE,
                ValueType = AutoFilterValue.ValueEnum.VALUE
            };
            this.Value2 = value2;
        }

        /// <summary>
        /// Wraps one concrete value from the data as a single-condition entry whose label is that
        /// value's own text.
        /// </summary>
        public AutoFilterListItemValueTag(AutoFilterItemValue mItem)
        {
            // The label is copied as a string at construction, so ToString keeps returning this
            // text even if the item's value changes afterwards.
            this.FilterName = mItem.ToString();
            AutoFilterValue value1 = new AutoFilterValue();
            value1.Add(mItem);
            // Text-like values, namely plain strings, text lists, relation lists and single
            // relations, are matched with CONTAINS_EXACTLY, and every other value type with
            // EQUALS. For example, a string value yields a CONTAINS_EXACTLY condition, while an
            // MPPDate value yields EQUALS.
            if (((mItem.Value is string) || (mItem.Value is MPPTextList)) || ((mItem.Value is MPPRelationList) || (mItem.Value is Velvario.ZENBETRO.Mpp.MPPRelation)))
            {
                value1.FilterType = AutoFilter.FilterType.FilterTypesEnum.CONTAINS_EXACTLY;
            }
            else
            {
                value1.FilterType = AutoFilter.FilterType.FilterTypesEnum.EQUALS;
            }
            value1.ValueType = AutoFilterValue.ValueEnum.VALUE;
            this.Value1 = value1;
            this.AndOr = AutoFilter.AndOrEnum.DEFAULT;
            // The second condition stays empty with FilterType NONE, so this entry carries only
            // one test value.
            AutoFilterValue value2 = new AutoFilterValue {
                FilterType = AutoFilter.FilterType.FilterTypesEnum.NONE,
                ValueType = AutoFilterValue.ValueEnum.VALUE
            };
            this.Value2 = value2;
        }

        /// <summary>
        /// Builds a preset entry from an explicit label and two conditions, each holding exactly
        /// one AutoFilterItemValue tagged with the given field type and class type.
        /// </summary>
        public AutoFilterListItemValueTag(int mFieldType, ClassType mClassType, string FilterName, AutoFilter.FilterType.FilterTypesEnum mFilterType1, object Value1, AutoFilter.AndOrEnum AndOr, AutoFilter.FilterType.FilterTypesEnum mFilterType2, object Value2)
        {
            this.FilterName = FilterName;
            AutoFilterValue value3 = new AutoFilterValue();
            value3.Add(new AutoFilterItemValue(null, Value1, mFieldType, mClassType));
            value3.FilterType = mFilterType1;
            value3.ValueType = AutoFilterValue.ValueEnum.VALUE;
            this.Value1 = value3;
            // The caller's AndOr joins the two conditions. Presets pass AND even when the second
            // condition is NONE, except indexes 9 and 22, which pass DEFAULT.
            this.AndOr = AndOr;
            // Value2 is wrapped in an item just like Value1, even when the caller passes null with
            // NONE as every single-condition preset does; in that case Value2 holds one item whose
            // value is null.
            AutoFilterValue value4 = new AutoFilterValue();
            value4.Add(new AutoFilterItemValue(null, Value2, mFieldType, mClassType));
            value4.FilterType = mFilterType2;
            value4.ValueType = AutoFilterValue.ValueEnum.VALUE;
            this.Value2 = value4;
        }

        /// <summary>
        /// Returns the explicit label when one is set, otherwise the text of the first item in
        /// Value1. The fallback is reached when FilterName is null, as after the parameterless
        /// constructor.
        /// </summary>
        public override string ToString()
        {
            if (this.FilterName == null)
            {
                return this.Value1.First.ToString();
            }
            return this.FilterName;
        }

        /// <summary>
        /// Returns the shared preset for Index, building it first if its slot is empty. Only the
        /// first call for a given index uses mFile, mFiledType and mClassType. Later calls return
        /// the stored object unchanged, so its field type, class type, localized label and any
        /// computed date, such as today's date for index 3, stay as they were at creation. Indexes
        /// the switch does not name return the slot's content, which is null.
        /// </summary>
        public static AutoFilterListItemValueTag AutoFilterListSpecific(MPPFile mFile, int Index, int mFiledType, ClassType mClassType)
        {
            AutoFilterListItemValueTag tag = null;
            switch (Index)
            {
                // Indexes 3 and 4 are single-day presets: one EQUALS test against today's or
                // tomorrow's date, with no second condition.
                case 3:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Today"), AutoFilter.FilterType.FilterTypesEnum.EQUALS, MPPDate.GetToday(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 4:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Tomorrow"), AutoFilter.FilterType.FilterTypesEnum.EQUALS, MPPDate.GetTomorrow(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                // Week and month ranges are closed intervals: both the first and the last day
                // match. The previous-month range ends just before the first day of the current
                // month; the others use the "or equal" tests on both bounds.
                case 5:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_This_Week"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, MPPDate.GetFirstDayOfTheCurrentWeek(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, MPPDate.GetLastDayOfTheCurrentWeek(mFile));
                    }
                    break;

                case 6:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Next_Week"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, MPPDate.GetFirstDayOfTheNextWeek(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, MPPDate.GetLastDayOfTheNextWeek(mFile));
                    }
                    break;

                case 7:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_This_Month"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, MPPDate.GetFirstDayOfTheCurrentMonth(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, MPPDate.GetLastDayOfTheCurrentMonth(mFile));
                    }
                    break;

                case 8:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Next_Month"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, MPPDate.GetFirstDayOfTheNextMonth(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, MPPDate.GetLastDayOfTheNextMonth(mFile));
                    }
                    break;

                case 9:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        // Index 9 tests DOES_NOT_EQUAL against the localized not-available text,
                        // which is a string rather than an MPPDate, and it has one condition
                        // joined by DEFAULT.
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Not_Equals_NA"), AutoFilter.FilterType.FilterTypesEnum.DOES_NOT_EQUAL, mFile.Lang.ValueForKey("kDate_NotAvailable"), AutoFilter.AndOrEnum.DEFAULT, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 10:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Previous_Week"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, MPPDate.GetFirstDayOfThePreviousWeek(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, MPPDate.GetLastDayOfThePreviousWeek(mFile));
                    }
                    break;

                case 11:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        // Using the first day of the current month as the exclusive upper bound
                        // covers the whole previous month, whether it has 28, 29, 30 or 31 days.
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Previous_Month"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, MPPDate.GetFirstDayOfThePreviousMonth(mFile), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN, MPPDate.GetFirstDayOfTheCurrentMonth(mFile));
                    }
                    break;

                // Duration presets 12 to 15 compare against one day or one week, and each label is
                // the comparison sign prefixed to localized text, e.g. "> " plus the one-day text
                // for index 12. Indexes 12 and 13 split durations at exactly one day: a one-day
                // duration matches 13 (<=) but not 12 (>).
                case 12:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, "> " + mFile.Lang.ValueForKey("kAutoFilter_1_Day"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN, new MPPDuration(mFile, new decimal(1), TimeUnitsEnum.DAYS, false), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 13:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, "<= " + mFile.Lang.ValueForKey("kAutoFilter_1_Day"), AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPDuration(mFile, new decimal(1), TimeUnitsEnum.DAYS, false), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                // Indexes 14 and 15 split durations at one week in the same way, so exactly one
                // week matches 14 and not 15.
                case 14:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, "<= " + mFile.Lang.ValueForKey("kAutoFilter_1_Week"), AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPDuration(mFile, new decimal(1), TimeUnitsEnum.WEEKS, false), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 15:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, "> " + mFile.Lang.ValueForKey("kAutoFilter_1_Week"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN, new MPPDuration(mFile, new decimal(1), TimeUnitsEnum.WEEKS, false), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                // Percent presets: index 16 accepts 1 to 99 inclusive, 17 accepts only 100, and 18
                // to 21 divide 1 to 99 into the inclusive bands 1-25, 26-50, 51-75 and 76-99. A
                // value of 50 therefore matches 16 and 19, 100 matches only 17, and 0 matches none
                // of them.
                case 0x10:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_In_Progress"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 1), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x63));
                    }
                    break;

                case 0x11:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Complete"), AutoFilter.FilterType.FilterTypesEnum.EQUALS, new MPPPercent(mFile, 100), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 0x12:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Within_1_and_25"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 1), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x19));
                    }
                    break;

                case 0x13:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Within_26_and_50"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x1a), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 50));
                    }
                    break;

                case 20:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Within_51_and_75"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x33), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x4b));
                    }
                    break;

                case 0x15:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        // This band ends at 99, the same upper bound as index 16, so the four
                        // bands together cover exactly index 16's range with no gaps or overlap.
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kAutoFilter_Within_76_and_99"), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x4c), AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN_OR_EQUAL_TO, new MPPPercent(mFile, 0x63));
                    }
                    break;

                case 0x16:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        // Index 22 matches costs strictly above zero. Its label is "> " followed
                        // by the zero cost as MPPCost.ToString renders it, so the label follows
                        // that type's cost formatting.
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, "> " + new MPPCost(mFile, 0L).ToString(), AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN, new MPPCost(mFile, 0L), AutoFilter.AndOrEnum.DEFAULT, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 0x22:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        // Index 34 applies a CONTAINS test for the question-mark string, labelled
                        // with the localized estimated-duration text.
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, mFile.Lang.ValueForKey("kDuration_Estimated"), AutoFilter.FilterType.FilterTypesEnum.CONTAINS, "?", AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                // Numeric presets 35 to 40 use plain int values. Index 35 is exactly 1000, and 36
                // to 40 are bands of 200 below it with an inclusive lower bound and an exclusive
                // upper bound. So 800 falls in 36 and not in 37, and 0 through 1000 is covered
                // without overlap. A value of 500 matches only index 38 (>= 400 and < 600).
                case 0x23:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, "= 1000", AutoFilter.FilterType.FilterTypesEnum.EQUALS, 0x3e8, AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.NONE, null);
                    }
                    break;

                case 0x24:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, ">= 800 and < 1000", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, 800, AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN, 0x3e8);
                    }
                    break;

                case 0x25:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, ">= 600 and < 800", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, 600, AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN, 800);
                    }
                    break;

                case 0x26:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, ">= 400 and < 600", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, 400, AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN, 600);
                    }
                    break;

                case 0x27:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, ">= 200 and < 400", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, 200, AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN, 400);
                    }
                    break;

                case 40:
                    if (AutoFilterListAllSpecificList[Index] == null)
                    {
                        AutoFilterListAllSpecificList[Index] = new AutoFilterListItemValueTag(mFiledType, mClassType, ">= 0 and < 200", AutoFilter.FilterType.FilterTypesEnum.IS_GREATER_THAN_OR_EQUAL_TO, 0, AutoFilter.AndOrEnum.AND, AutoFilter.FilterType.FilterTypesEnum.IS_LESS_THAN, 200);
                    }
                    break;
            }
            // Indexes of 100 or more skip the read and leave tag null, since no case of the switch
            // can reach them.
            if (Index < AutoFilterListAllSpecificList.Length)
            {
                tag = AutoFilterListAllSpecificList[Index];
            }
            return tag;
        }

        /// <summary>
        /// Chooses the ordered preset list for one field. The outer switch on class type and the
        /// inner switch on field code pick a fixed sequence of preset indexes, and each index is
        /// resolved through AutoFilterListSpecific, so arrays for different fields share the same
        /// cached preset objects. Class types other than TASK and RESOURCE, and field codes not
        /// listed, return null rather than an empty array.
        /// </summary>
        public static AutoFilterListItemValueTag[] CreateArrayWithSpecificFilter(MPPFile mFile, ClassType mClassType, int mFieldType)
        {
            AutoFilterListItemValueTag[] tagArray = null;
            // Write position in tagArray. Each branch sizes its array to exactly its number of
            // assignments, so every slot is written.
            int num = 0;
            switch (mClassType)
            {
                case ClassType.TASK:
                    switch (mFieldType)
                    {
                        // These task fields get only preset 22, the cost greater-than-zero test.
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 83:
                        case 106:
                        case 107:
                        case 108:
                        case 120:
                        case 168:
                        case 169:
                        case 170:
                        case 258:
                        case 259:
                        case 260:
                        case 261:
                        case 262:
                        case 263:
                        case 264:
                        case 441:
                            tagArray = new AutoFilterListItemValueTag[1];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 22, mFieldType, mClassType);
                            return tagArray;

                        // Six date presets in this order: not available, today, this week,
                        // previous week, this month, previous month. Tomorrow, next week and next
                        // month are left out.
                        case 41:
                        case 42:
                            tagArray = new AutoFilterListItemValueTag[6];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 9, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 3, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 5, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 10, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 7, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 11, mFieldType, mClassType);
                            return tagArray;

                        // The full set of nine date presets: not available, today, tomorrow, this
                        // week, next week, previous week, this month, next month and previous
                        // month.
                        case 52:
                        case 53:
                        case 55:
                        case 56:
                        case 58:
                        case 59:
                        case 61:
                        case 62:
                        case 64:
                        case 65:
                        case 282:
                        case 283:
                        case 284:
                        case 285:
                        case 286:
                        case 287:
                        case 288:
                        case 289:
                        case 290:
                        case 291:
                        case 369:
                        case 370:
                        case 437:
                            tagArray = new AutoFilterListItemValueTag[9];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 9, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 3, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 4, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 5, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 6, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 10, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 7, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 8, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 11, mFieldType, mClassType);
                            return tagArray;

                        // Six date presets without the not-available and previous-period entries:
                        // today, tomorrow, this week, next week, this month, next month.
                        case 35:
                        case 36:
                            tagArray = new AutoFilterListItemValueTag[6];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 3, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 4, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 5, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 6, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 7, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 8, mFieldType, mClassType);
                            return tagArray;

                        // Duration presets in the order <= 1 day, > 1 day, <= 1 week, > 1 week,
                        // followed by preset 34 with the question-mark test.
                        case 20:
                        case 21:
                        case 22:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                        case 103:
                        case 104:
                        case 105:
                        case 275:
                        case 276:
                        case 277:
                        case 278:
                        case 279:
                        case 280:
                        case 281:
                        case 438:
                        case 439:
                        case 487:
                        case 498:
                        case 509:
                        case 520:
                        case 531:
                        case 549:
                        case 560:
                        case 571:
                        case 582:
                        case 593:
                            tagArray = new AutoFilterListItemValueTag[5];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 13, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 12, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 14, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 15, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 34, mFieldType, mClassType);
                            return tagArray;

                        // Percent presets 16 to 21: the 1-99 range, exactly 100, then the four
                        // bands in ascending order.
                        case 32:
                        case 33:
                            tagArray = new AutoFilterListItemValueTag[6];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 16, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 17, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 18, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 19, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 20, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 21, mFieldType, mClassType);
                            return tagArray;

                        // Field 25 alone uses the numeric bands 35 to 40, ordered from exactly
                        // 1000 down to >= 0 and < 200.
                        case 25:
                            tagArray = new AutoFilterListItemValueTag[6];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 35, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 36, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 37, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 38, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 39, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 40, mFieldType, mClassType);
                            return tagArray;
                    }
                    // A task field code that matches no case leaves tagArray null and ends up
                    // here.
                    break;

                case ClassType.RESOURCE:
                    switch (mFieldType)
                    {
                        // Resource field codes that get only preset 22, the cost greater-than-zero
                        // test.
                        case 11:
                        case 12:
                        case 17:
                        case 18:
                        case 21:
                        case 24:
                        case 47:
                        case 48:
                        case 49:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 123:
                        case 124:
                        case 125:
                        case 166:
                        case 167:
                        case 168:
                        case 169:
                        case 170:
                        case 171:
                        case 172:
                        case 268:
                        case 301:
                            tagArray = new AutoFilterListItemValueTag[1];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 22, mFieldType, mClassType);
                            return tagArray;

                        // The same nine date presets, in the same order, as the largest task date
                        // group.
                        case 102:
                        case 103:
                        case 104:
                        case 105:
                        case 106:
                        case 107:
                        case 108:
                        case 109:
                        case 110:
                        case 111:
                        case 190:
                        case 191:
                        case 192:
                        case 193:
                        case 194:
                        case 220:
                        case 221:
                        case 222:
                        case 223:
                        case 224:
                            tagArray = new AutoFilterListItemValueTag[9];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 9, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 3, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 4, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 5, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 6, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 10, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 7, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 8, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 11, mFieldType, mClassType);
                            return tagArray;

                        // Resource durations use the four day and week presets but not preset 34,
                        // so this array has four entries instead of five.
                        case 117:
                        case 118:
                        case 119:
                        case 183:
                        case 184:
                        case 185:
                        case 186:
                        case 187:
                        case 188:
                        case 189:
                            tagArray = new AutoFilterListItemValueTag[4];
                            tagArray[num++] = AutoFilterListSpecific(mFile, 13, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 12, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 14, mFieldType, mClassType);
                            tagArray[num++] = AutoFilterListSpecific(mFile, 15, mFieldType, mClassType);
                            return tagArray;
                    }
                    break;
            }
            // Reached only for unlisted class types or field codes, so the value returned here is
            // null.
            return tagArray;
        }

        /// <summary>
        /// Turns a list of item values into entries, one per element and in list order, each built
        /// by the single-item constructor. Text-like values therefore get CONTAINS_EXACTLY and all
        /// others get EQUALS. A null list returns null, while an empty list returns an empty array.
        /// The file and field-type arguments do not affect the result.
        /// </summary>
        public static AutoFilterListItemValueTag[] CreateArrayFromArrayListOfObject(MPPFile mFile, int mFieldType, ArrayList mList)
        {
            if (mList != null)
            {
                AutoFilterListItemValueTag[] tagArray = new AutoFilterListItemValueTag[mList.Count];
                int index = 0;
                // The foreach casts each element to AutoFilterItemValue, so an element of another
                // type throws InvalidCastException. A null element passes the cast, but the
                // constructor then calls ToString on it.
                foreach (AutoFilterItemValue value in mList)
                {
                    tagArray[index++] = new AutoFilterListItemValueTag(value);
                }
                return tagArray;
            }
            return null;
        }
    }
}
