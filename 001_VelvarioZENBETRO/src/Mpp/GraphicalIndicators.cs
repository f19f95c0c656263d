/*
 * Chooses the indicator image shown for a task or resource field by testing the field's value
 * against ordered criteria. Rows are kept in three lists, for ordinary items, summary tasks and
 * the project summary task, and Criterias holds the same three lists. GetImageID picks the list
 * for the item, reads the field through MPPFields, and asks RowImageID about each row until one
 * matches. RowImageID resolves each row's operands as literals or as other fields of the same
 * item, aligns dates and costs through Normalize, and compares using MPPTypes.Compare, string
 * tests or the WildMatch pattern matcher. Images is one ImageList shared by all instances.
 */
namespace Velvario.ZENBETRO.Mpp
{
    #region Usings

    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion Usings

    [Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    public class GraphicalIndicators
    {
        /// <summary>
        /// These are the comparisons a Row can apply. RowImageID gives each one its own case, and
        /// GetValuesCount says how many operands it needs.
        /// </summary>
        internal enum TestTypes
        {
            NONE = 0,
            EQUALS = 1005,
            DOES_NOT_EQUAL = 1006,
            IS_GREATER_THAN = 1001,
            IS_GREATER_THAN_OR_EQUAL_TO = 1003,
            IS_LESS_THAN = 1002,
            IS_LESS_THAN_OR_EQUAL_TO = 1004,
            IS_WITHIN = 1000,
            IS_NOT_WITHIN = 1008,
            CONTAINS = 1007,
            DOES_NOT_CONTAIN = 1009,
            CONTAINS_EXACTLY = 1010,
        }

        /// <summary>
        /// One operand of a Row. With ValueType VALUE, Data is the literal to compare against. With
        /// FIELD, Data must be a boxed int field ID, and RowImageID reads that field from the same
        /// task or resource being tested.
        /// </summary>
        [Serializable]
        internal class Value
        {
            internal enum ValueTypes
            {
                VALUE = 1,
                FIELD = 7,
            }

            internal enum DataTypes
            {
                DURATION = 3,
                DECIMAL = 5,
                STRING = 8,
                BOOL = 11,
                DATE = 19,
            }

            internal ValueTypes ValueType;
            internal object Data;
        }

        /// <summary>
        /// One criterion. Values must hold exactly as many entries as GetValuesCount returns for
        /// Test; with any other count RowImageID leaves the row unmatched, except for NONE, which
        /// ignores Values.
        /// </summary>
        [Serializable]
        internal class Row
        {
            internal int ImageID;
            internal TestTypes Test;
            internal ArrayList Values = new ArrayList();
        }

        #region variable
        /// <summary>
        /// Shared by every instance and filled once by the static constructor with 16 by 15 pixel
        /// images.
        /// </summary>
        public static ImageList Images;

        /// <summary>
        /// ID of the field whose value GetImageID reads from each item and tests against the rows.
        /// </summary>
        internal int FieldID;
        /// <summary>
        /// Decides whether GetImageID casts items to Resource or to Task, and so which MPPFields
        /// getter it uses.
        /// </summary>
        internal bool IsResource;
        internal ArrayList NonsummaryRows;
        internal ArrayList SummaryRows;
        internal ArrayList ProjectSummary;
        /// <summary>
        /// Holds references to the three lists above, in the order nonsummary, summary, project
        /// summary, so a row added through either path is seen by both.
        /// </summary>
        internal ArrayList Criterias;
        public bool ShowValues;
        #endregion
        /// <summary>
        /// Runs once, before the type is first used: it builds the shared ImageList and loads its
        /// image stream from the resource Images.ImageStream tied to this type.
        /// </summary>
        static GraphicalIndicators()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphicalIndicators));
            Images = new ImageList();
            Images.ImageSize = new Size(16, 15);
            Images.ImageStream = ((ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            Images.TransparentColor = Color.Transparent;
        }

        /// <summary>
        /// Starts with three empty row lists, each registered in Criterias, and with ShowValues set
        /// to true.
        /// </summary>
        internal GraphicalIndicators(int _FieldID, bool _IsResource)
        {
            FieldID = _FieldID;
            IsResource = _IsResource;
            NonsummaryRows = new ArrayList();
            SummaryRows = new ArrayList();
            ProjectSummary = new ArrayList();
            Criterias = new ArrayList();
            Criterias.Add(NonsummaryRows);
            Criterias.Add(SummaryRows);
            Criterias.Add(ProjectSummary);
            ShowValues = true;
        }

        /// <summary>
        /// Returns 0 for NONE, 2 for IS_WITHIN and IS_NOT_WITHIN, and 1 for every other test. This
        /// is the Values count that each RowImageID case requires, NONE aside.
        /// </summary>
        internal static int GetValuesCount(TestTypes _test)
        {
            var count = 1;
            if (_test == TestTypes.NONE)
            {
                count = 0;
            }
            else if (_test == TestTypes.IS_WITHIN || _test == TestTypes.IS_NOT_WITHIN)
            {
                count = 2;
            }
            return count;
        }

        /// <summary>
        /// Returns the image ID for item. The result is 0 when no row matches, when a task's IsNull
        /// is set, or when the chosen list is empty. Rows are tried in list order and the first
        /// match wins. Example: with rows EQUALS A* giving image 3, then NONE giving image 5, a
        /// string field Alpha gets 3 and Beta gets 5.
        /// </summary>
        public int GetImageID(object item)
        {
            var imageID = 0;
            object field = null;
            ArrayList rows = null;
            if (!IsResource)
            {
                // This is an explicit cast, so an item that is not a Task throws
                // InvalidCastException here.
                var task = (Task)item;
                if (!task.IsNull)
                {
                    rows = NonsummaryRows;
                    if ((bool)task.Summary)
                    {
                        // A summary task with UniqueID 0 uses the ProjectSummary rows. Other
                        // summary tasks use SummaryRows, and non-summary tasks use NonsummaryRows.
                        if (task.UniqueID == 0)
                        {
                            rows = ProjectSummary;
                        }
                        else
                        {
                            rows = SummaryRows;
                        }
                    }
                    field = MPPFields.GetTaskPropertyValue(FieldID, task);
                }
            }
            else
            {
                var resource = (Resource)item;
                // Resources always use NonsummaryRows; SummaryRows and ProjectSummary are
                // consulted only for tasks.
                rows = NonsummaryRows;
                field = MPPFields.GetResourcePropertyValue(FieldID, resource);
            }
            if (rows != null)
            {
	            foreach (Row row in rows)	            
	            {
		            var iD = RowImageID(row, field, item);
		            // RowImageID signals no match with -1 rather than 0, so a matching row whose
		            // ImageID is 0 still ends the search.
		            if (iD != -1)
		            {
			            imageID = iD;
			            break;
		            }
	            }
	        }
            return imageID;
        }

        /// <summary>
        /// Returns mRow.ImageID when the row's test passes for mField, and -1 otherwise. Every case
        /// except NONE first checks the Values count, then resolves each operand. A VALUE operand
        /// is used as it is; a FIELD operand is read from item, as a Task when item is one and
        /// otherwise as a Resource.
        /// </summary>
        private int RowImageID(Row mRow, object mField, object item)
        {
            int imageID = -1;
            bool matched = false;
            Value rowValue;
            object compareValue = null;
            object upperValue = null;
            // A null field value never matches, not even a NONE row.
            if (mField == null)
            {
                return imageID;
            }
            switch (mRow.Test)
            {
                case TestTypes.EQUALS:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        // String fields are compared as patterns. The row's value is the pattern
                        // and the field text is the subject, with no character limit. Example: a
                        // value of A?c matches the field Abc but not Abcd.
                        if (mField is string)
                        {
                            matched = WildMatch((string)compareValue, (string)mField, "");
                        }
                        else
                        {
                            // Non-string fields are first aligned with the operand, which drops
                            // the time of day from dates and scales a double compared against a
                            // cost. They count as equal only when MPPTypes.Compare returns 0.
                            Normalize(ref mField, ref compareValue);
                            matched = MPPTypes.Compare(mField, compareValue) == 0;
                        }
                    }
                    break;

                case TestTypes.DOES_NOT_EQUAL:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        if (mField is string)
                        {
                            // Exact negation of the EQUALS result for the same pattern or
                            // comparison.
                            matched = !WildMatch((string)compareValue, (string)mField, "");
                        }
                        else
                        {
                            Normalize(ref mField, ref compareValue);
                            matched = MPPTypes.Compare(mField, compareValue) != 0;
                        }
                    }
                    break;

                case TestTypes.IS_GREATER_THAN:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        // Matches only when Compare returns exactly 1. The ordered tests below
                        // likewise check for exactly -1 or 1, or for a result other than that
                        // value.
                        matched = MPPTypes.Compare(mField, compareValue) == 1;
                    }
                    break;

                case TestTypes.IS_GREATER_THAN_OR_EQUAL_TO:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        // Greater than or equal is expressed as Compare not returning -1.
                        matched = MPPTypes.Compare(mField, compareValue) != -1;
                    }
                    break;

                case TestTypes.IS_LESS_THAN:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        matched = MPPTypes.Compare(mField, compareValue) == -1;
                    }
                    break;

                case TestTypes.IS_LESS_THAN_OR_EQUAL_TO:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        // Less than or equal is expressed as Compare not returning 1.
                        matched = MPPTypes.Compare(mField, compareValue) != 1;
                    }
                    break;

                case TestTypes.CONTAINS:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        // Compares the normalized values through their ToString text, using a
                        // case-sensitive substring search. For example, a field of Design review
                        // contains the value view.
                        matched = mField.ToString().IndexOf(compareValue.ToString()) != -1;
                    }
                    break;

                case TestTypes.CONTAINS_EXACTLY:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        // Tests whole-text equality of the ToString forms, with no wildcard
                        // handling, unlike EQUALS on string fields.
                        matched = mField.ToString() == compareValue.ToString();
                    }
                    break;

                case TestTypes.DOES_NOT_CONTAIN:
                    if (mRow.Values.Count == 1)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        Normalize(ref mField, ref compareValue);
                        // Opposite of CONTAINS: matches when the value's text does not occur in
                        // the field's text.
                        matched = mField.ToString().IndexOf(compareValue.ToString()) == -1;
                    }
                    break;

                case TestTypes.IS_NOT_WITHIN:
                    if (mRow.Values.Count == 2)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        rowValue = (Value)mRow.Values[1];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                upperValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    upperValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    upperValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        // Normalize replaces its first argument, so after the lower-bound call an
                        // MPPDate field would already be a DateTime, and the upper-bound call
                        // would then skip converting upperValue. This copy keeps the original
                        // field for the second comparison.
                        var upperField = mField;
                        Normalize(ref mField, ref compareValue);
                        // The first line sets matched when Compare against the lower bound gives
                        // -1. The second forces it true when Compare against the upper bound gives
                        // 1. So with bounds 10 and 20, a field of 5 or 25 matches and 15 does not.
                        matched = MPPTypes.Compare(mField, compareValue) == -1;
                        Normalize(ref upperField, ref upperValue);
                        matched = MPPTypes.Compare(upperField, upperValue) == 1 ? true : matched;
                    }
                    break;

                case TestTypes.IS_WITHIN:
                    if (mRow.Values.Count == 2)
                    {
                        rowValue = (Value)mRow.Values[0];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                compareValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    compareValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    compareValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        rowValue = (Value)mRow.Values[1];
                        switch (rowValue.ValueType)
                        {
                            case Value.ValueTypes.VALUE:
                                upperValue = rowValue.Data;
                                break;
                            case Value.ValueTypes.FIELD:
                                if (item is Task)
                                {
                                    upperValue = MPPFields.GetTaskPropertyValue((int)rowValue.Data, (Task)item);
                                }
                                else
                                {
                                    upperValue = MPPFields.GetResourcePropertyValue((int)rowValue.Data, (Resource)item);
                                }
                                break;
                        }
                        var upperField = mField;
                        Normalize(ref mField, ref compareValue);
                        // This is an inclusive range: the lower comparison must not be -1 and the
                        // upper must not be 1. With bounds 10 and 20, fields of 10, 15 and 20
                        // match and 21 does not. The upper bound again uses the copied field, as
                        // in IS_NOT_WITHIN.
                        matched = MPPTypes.Compare(mField, compareValue) != -1;
                        Normalize(ref upperField, ref upperValue);
                        matched = MPPTypes.Compare(upperField, upperValue) == 1 ? false : matched;
                    }
                    break;

                case TestTypes.NONE:
                    // A NONE row matches any non-null field, so it acts as a catch-all when placed
                    // last.
                    matched = true;
                    break;
            }
            if (matched)
            {
                imageID = mRow.ImageID;
            }
            return imageID;
        }

        /// <summary>
        /// Aligns a field value with its comparison operand in place. Dates are cut to their
        /// calendar day on both sides, so the time of day never affects a comparison. A double
        /// compared against an MPPCost field is divided by 100, so 2500.0 becomes 25.0. Other pairs
        /// are left unchanged.
        /// </summary>
        private void Normalize(ref object _field, ref object _value)
        {
            DateTime time;
            if (_field is MPPDate)
            {
                time = ((MPPDate)_field).Date;
                _field = new DateTime(time.Year, time.Month, time.Day);
                // The operand may arrive as a DateTime or as an MPPDate; any other type makes the
                // MPPDate branch throw.
                if (_value is DateTime)
                {
                    time = (DateTime)_value;
                }
                else
                {
                    time = ((MPPDate)_value).Date;
                }
                _value = new DateTime(time.Year, time.Month, time.Day);
            }
            else if ((_field is MPPCost) && (_value is double))
            {
                _value = ((double)_value) / 100.0;
            }
        }

        /// <summary>
        /// Matches sString against the pattern sWild in one left-to-right pass, with no
        /// backtracking. A star starts a run that skips text characters until one equals the next
        /// pattern character, and a question mark takes any one character. A caret lets the next
        /// pattern character be stepped over when it does not match outside a star run, and other
        /// characters must match exactly. A non-empty sLimitChar restricts which characters a
        /// question mark or a star run may take. Example: the pattern a^xb matches ab.
        /// </summary>
        private bool WildMatch(string sWild, string sString, string sLimitChar)
        {
            // inAnyRun stays set inside a star run until a text character equals the pattern
            // character. mayAdvance is set by a star or a caret and cleared once a pattern
            // character is used. charAllowed tells whether the current text character is in
            // sLimitChar, and is true when no limit is given.
            var inAnyRun = false;
            var mayAdvance = false;
            var charAllowed = true;
            var stringPos = 0;
            var wildPos = 0;
            while (stringPos < sString.Length)
            {
                if (wildPos < sWild.Length)
                {
                    if (sWild[wildPos] == '*')
                    {
                        wildPos++;
                        // A star that ends the pattern accepts the rest of the text at once,
                        // provided every remaining character is in sLimitChar when a limit is
                        // given.
                        if (wildPos >= sWild.Length)
                        {
                            if (sLimitChar.Length > 0)
                            {
                                for (var i = stringPos; i < sString.Length; i++)
                                {
                                    if (sLimitChar.IndexOf(sString[i]) < 0)
                                    {
                                        return false;
                                    }
                                }
                            }
                            return true;
                        }
                        inAnyRun = true;
                        mayAdvance = true;
                        continue;
                    }
                    switch (sWild[wildPos])
                    {
                        case '^':
                            wildPos++;
                            mayAdvance = true;
                            continue;
                        default:
                            {
                                charAllowed = (sLimitChar.Length == 0) || (sLimitChar.IndexOf(sString[stringPos]) >= 0);
                                // The pattern character is used when it equals the text character,
                                // when it is a question mark and the text character is allowed, or
                                // when a preceding caret or star lets it be stepped over. Only an
                                // equal character or a question mark consumes text, and an equal
                                // character also closes a star run.
                                if ((sWild[wildPos] == sString[stringPos]) || ((sWild[wildPos] == '?') && charAllowed) || (mayAdvance && (!inAnyRun || !charAllowed)))
                                {
                                    if (sWild[wildPos] == sString[stringPos])
                                    {
                                        inAnyRun = false;
                                    }
                                    if ((sWild[wildPos] == sString[stringPos]) || (sWild[wildPos] == '?'))
                                    {
                                        stringPos++;
                                    }
                                    wildPos++;
                                    mayAdvance = false;
                                }
                                else
                                {
                                    // Outside a star run, or on a character the limit forbids, a
                                    // mismatch fails at once; inside a run, the text character is
                                    // skipped. Example: *c against abc skips a and b, then matches
                                    // c.
                                    if (!inAnyRun || !charAllowed)
                                    {
                                        return false;
                                    }
                                    stringPos++;
                                }
                                continue;
                            }
                    }
                }
                // Text remains but the pattern is used up, so the match fails; A?c against Abcd
                // ends here.
                return false;
            }
            // After the text is used up, a caret, any stars, and one more pattern character while
            // mayAdvance is still set are stepped over. The match succeeds only if the whole
            // pattern is then used, so a* matches a, and an empty pattern matches only empty text.
            if ((wildPos < sWild.Length) && (sWild[wildPos] == '^'))
            {
                mayAdvance = false;
                wildPos++;
            }
            while (((wildPos < sWild.Length) && (sWild[wildPos] == '*')) || mayAdvance)
            {
                wildPos++;
                mayAdvance = false;
                if ((wildPos < sWild.Length) && (sWild[wildPos] == '^'))
                {
                    mayAdvance = false;
                    wildPos++;
                }
            }
            return wildPos >= sWild.Length;
        }
    }
}
