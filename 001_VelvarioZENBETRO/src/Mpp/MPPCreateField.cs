/*
 * Turns a raw field value into the typed object that represents it. The target type comes from
 * passing the numeric field code to GetFieldType.Task when the class type is Task, and to
 * GetFieldType.Resource for every other class type. CreateField(string) parses text,
 * CreateField(object) converts values that are already decoded, and CreateField14 does the same
 * for values whose booleans, dates, durations and task mode are encoded differently. Each
 * conversion sits in a try whose catch discards the error, so a failed conversion, or a type with
 * no matching case, yields null instead of an exception.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    public class MPPCreateField
    {
        // ******************************************************************
        /// <summary>
        /// returns a field type corresponding to the value and the designated field
        /// </summary>
        public static object CreateField( MPPFile mFile, ClassType ClassType, int FieldType, string value)
        {
            object oertn = null;
            // The value is dereferenced here, outside the try, so it must not be null. An empty
            // string returns null before any field lookup.
            if (value.CompareTo("") == 0) 
            {
                return oertn;
            }
            // Unlike in the object overloads, this lookup runs outside the try, so an exception
            // from GetFieldType reaches the caller.
            GetFieldType.MPPType fieldType;
            if (ClassType == ClassType.Task)
            {
                fieldType = GetFieldType.Task(FieldType);
            }
            else
            {
                fieldType = GetFieldType.Resource(FieldType);
            }
            // If a parse or constructor throws, the assignment never completes, so oertn keeps
            // null and the empty catch below lets it be returned.
            try 
            {
                switch (fieldType)
                {
                    // NONE yields null for text, whereas both object overloads return the value
                    // unchanged for it.
                    case GetFieldType.MPPType.NONE:
                        oertn = null;
                        break;
                    case GetFieldType.MPPType.INT:
                        // int.Parse accepts only integer text under the current culture: "12"
                        // gives 12, while "12.5" throws and the method returns null.
                        oertn = int.Parse(value);
                        break;
                    case GetFieldType.MPPType.MPPAccrueAt:
                        oertn = new MPPAccrueAt(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPAccrueType:
                        oertn = new MPPAccrueType(value);
                        break;
                    case GetFieldType.MPPType.MPPBookingType:
                        oertn = new MPPBookingType(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPBool:
                        oertn = new MPPBool(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPConstraintType:
                        oertn = new MPPConstraintType(value);
                        break;
                    case GetFieldType.MPPType.MPPCost:
                        oertn = new MPPCost(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPCostRateTable:
                        oertn = new MPPCostRateTable(value);
                        break;
                    case GetFieldType.MPPType.MPPDate:
                        oertn = new MPPDate(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPDuration:
                        oertn = new MPPDuration(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPEarnedValueMethod:
                        oertn = new MPPEarnedValueMethod(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPNumber:
                        oertn = new MPPNumber(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPPercent:
                        oertn = new MPPPercent(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPRate:
                        oertn = new MPPRate(mFile, value);
                        break;
                    // Relation lists, statuses and plain strings are returned as the input text
                    // itself, without parsing.
                    case GetFieldType.MPPType.MPPRelationList:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.MPPResourceType:
                        oertn = new MPPResourceType(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPTaskType:
                        oertn = new MPPTaskType(value);
                        break;
                    case GetFieldType.MPPType.MPPTextList:
                        oertn = new MPPTextList(value);
                        break;
                    case GetFieldType.MPPType.MPPWork:
                        oertn = new MPPWork(mFile,value);
                        break;
                    case GetFieldType.MPPType.MPPWorkContour:
                        // Only this overload handles MPPWorkContour, converting the text to an int
                        // first; the object overloads have no such case and return null for it.
                        oertn = new MPPWorkContour(mFile,System.Convert.ToInt32(value));
                        break;
                    case GetFieldType.MPPType.MPPWorkgroup:
                        oertn = new MPPWorkgroup(mFile, value);
                        break;
                    case GetFieldType.MPPType.MPPStatus:
                        oertn = value;
                        break;
                    // DECIMAL is likewise handled only in this overload; decimal.Parse follows the
                    // current culture.
                    case GetFieldType.MPPType.DECIMAL:
                        oertn = decimal.Parse(value);
                        break;
                    case GetFieldType.MPPType.STRING:
                        oertn = value;
                        break;
                }
            }
            catch {}
            // Reaches here with null when the field type matched no case or the conversion threw.
            return oertn;
        }

        public static object CreateField(MPPFile mFile, ClassType ClassType, int FieldType, object value)
        {
            object oertn = null;
            // A null input returns null straight away, without a field lookup.
            if (value == null)
            {
                return oertn;
            }
            // The cases below use unboxing casts, which need the boxed type to match exactly. A
            // boxed short or long given to an (int) cast throws InvalidCastException, and the
            // catch turns that into a null result.
            try
            {
                GetFieldType.MPPType fieldType;
                if (ClassType == ClassType.Task)
                {
                    fieldType = GetFieldType.Task(FieldType);
                }
                else
                {
                    fieldType = GetFieldType.Resource(FieldType);
                }
                switch (fieldType)
                {
                    case GetFieldType.MPPType.NONE:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.INT:
                        oertn = (int)value;
                        break;
                    case GetFieldType.MPPType.MPPAccrueAt:
                        oertn = new MPPAccrueAt(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPAccrueType:
                        oertn = new MPPAccrueType((int)value);
                        break;
                    case GetFieldType.MPPType.MPPBookingType:
                        oertn = new MPPBookingType(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPBool:
                        // Booleans arrive here as real bool values, whereas CreateField14 derives
                        // them from an int.
                        oertn = new MPPBool(mFile, (bool)value);
                        break;
                    case GetFieldType.MPPType.MPPConstraintType:
                        oertn = new MPPConstraintType((int)value);
                        break;
                    case GetFieldType.MPPType.MPPCost:
                        // Picks MPPCost's double overload, which divides by 100 before calling
                        // MPPUtility.getDecimal2, so 12345.0 is scaled to 123.45 first.
                        oertn = new MPPCost(mFile, (double)value);
                        break;
                    case GetFieldType.MPPType.MPPCostRateTable:
                        // Here a cost rate table uses the (file, int) constructor, while the
                        // string overload calls a constructor that takes only the text.
                        oertn = new MPPCostRateTable(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPDate:
                        oertn = new MPPDate(mFile, (DateTime)value);
                        break;
                    case GetFieldType.MPPType.MPPDuration:
                        // The int is read as a count in the file's default duration units from
                        // Options.Schedule.DurationTypeUnits, so the same number means different
                        // lengths in files with different settings.
                        oertn = new MPPDuration(mFile, System.Convert.ToDecimal((int)value), mFile.Options.Schedule.DurationTypeUnits, false);
                        break;
                    case GetFieldType.MPPType.MPPEarnedValueMethod:
                        oertn = new MPPEarnedValueMethod(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPNumber:
                        // MPPNumber is built from the value's text form, so any boxed type gets
                        // through this cast-free case.
                        oertn = new MPPNumber(mFile, value.ToString());
                        break;
                    case GetFieldType.MPPType.MPPPercent:
                        // A short goes to the decimal overload of MPPPercent; any other type is
                        // formatted with ToString and parsed as text.
                        if (value is short)
                        {
                            oertn = new MPPPercent(mFile, System.Convert.ToDecimal((short)value));
                        }
                        else
                        {
                            oertn = new MPPPercent(mFile, value.ToString());
                        }
                        break;
                    case GetFieldType.MPPType.MPPRate:
                        // Rates and work both need a boxed double; a float or decimal fails the
                        // cast and yields null.
                        oertn = new MPPRate(mFile, (double)value);
                        break;
                    case GetFieldType.MPPType.MPPRelationList:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.MPPResourceType:
                        oertn = new MPPResourceType(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPTaskType:
                        oertn = new MPPTaskType((int)value);
                        break;
                    case GetFieldType.MPPType.MPPTextList:
                        oertn = new MPPTextList(value.ToString());
                        break;
                    case GetFieldType.MPPType.MPPWork:
                        oertn = new MPPWork(mFile, (double)value);
                        break;
                    case GetFieldType.MPPType.MPPWorkgroup:
                        oertn = new MPPWorkgroup(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPStatus:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.STRING:
                        // Unlike the string overload's STRING case, any object is accepted here
                        // and turned into its text form.
                        oertn = value.ToString();
                        break;
                }
            }
            catch { }
            return oertn;
        }

        public static object CreateField14(MPPFile mFile, ClassType ClassType, int FieldType, object value)
        {
            // Uses the same dispatch and null handling as CreateField(object), but differs in the
            // bool, date, duration and task-mode cases below.
            object oertn = null;
            if (value == null)
            {
                return oertn;
            }
            try
            {
                GetFieldType.MPPType fieldType;
                if (ClassType == ClassType.Task)
                {
                    fieldType = GetFieldType.Task(FieldType);
                }
                else
                {
                    fieldType = GetFieldType.Resource(FieldType);
                }
                switch (fieldType)
                {
                    case GetFieldType.MPPType.NONE:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.INT:
                        oertn = (int)value;
                        break;
                    case GetFieldType.MPPType.MPPAccrueAt:
                        oertn = new MPPAccrueAt(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPAccrueType:
                        oertn = new MPPAccrueType((int)value);
                        break;
                    case GetFieldType.MPPType.MPPBookingType:
                        oertn = new MPPBookingType(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPBool:
                        // Any nonzero int counts as true, so 1 and -1 both give true and only 0
                        // gives false.
                        oertn = new MPPBool(mFile, ((int)value == 0 ? false : true));
                        break;
                    case GetFieldType.MPPType.MPPConstraintType:
                        oertn = new MPPConstraintType((int)value);
                        break;
                    case GetFieldType.MPPType.MPPCost:
                        oertn = new MPPCost(mFile, (double)value);
                        break;
                    case GetFieldType.MPPType.MPPCostRateTable:
                        oertn = new MPPCostRateTable(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPDate:
                        // The date arrives as an int and is converted by MPPUtility.getDate2
                        // before wrapping, rather than arriving as a boxed DateTime.
                        oertn = new MPPDate(mFile, MPPUtility.getDate2((int)value));
                        break;
                    case GetFieldType.MPPType.MPPDuration:
                        // In Project 14, the units for duration are TENTHS OF MINUTES
                        oertn = new MPPDuration(mFile, System.Convert.ToDecimal((int)value / (decimal)10), TimeUnitsEnum.MINUTES, false);
                        break;
                    case GetFieldType.MPPType.MPPEarnedValueMethod:
                        oertn = new MPPEarnedValueMethod(mFile, (int)value); 
                        break;
                    case GetFieldType.MPPType.MPPNumber:
                        oertn = new MPPNumber(mFile, value.ToString());
                        break;
                    case GetFieldType.MPPType.MPPPercent:
                        if (value is short)
                        {
                            oertn = new MPPPercent(mFile, System.Convert.ToDecimal((short)value));
                        }
                        else
                        {
                            oertn = new MPPPercent(mFile, value.ToString());
                        }
                        break;
                    case GetFieldType.MPPType.MPPRate:
                        oertn = new MPPRate(mFile, (double)value);
                        break;
                    case GetFieldType.MPPType.MPPRelationList:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.MPPResourceType:
                        oertn = new MPPResourceType(mFile, (int)value);
                        break;
                    // Only this overload handles MPPTaskMode; the other two return null for it.
                    case GetFieldType.MPPType.MPPTaskMode:
                        // The stored int is inverted before wrapping: 0 becomes 1 and 1 becomes 0,
                        // and any other value v becomes 1 - v, so 2 gives -1.
                        oertn = new MPPTaskMode(mFile, 1-(int)value);
                        break;
                    case GetFieldType.MPPType.MPPTaskType:
                        oertn = new MPPTaskType((int)value);
                        break;
                    case GetFieldType.MPPType.MPPTextList:
                        oertn = new MPPTextList(value.ToString());
                        break;
                    case GetFieldType.MPPType.MPPWork:
                        oertn = new MPPWork(mFile, (double)value);
                        break;
                    case GetFieldType.MPPType.MPPWorkgroup:
                        oertn = new MPPWorkgroup(mFile, (int)value);
                        break;
                    case GetFieldType.MPPType.MPPStatus:
                        oertn = value;
                        break;
                    case GetFieldType.MPPType.STRING:
                        oertn = value.ToString();
                        break;
                }
            }
            catch { }
            // As in the other overloads, the result is null when no case matched or a cast or
            // constructor threw.
            return oertn;
        }
    }
}
