/*
 * Stores one filter condition: a filter type, a value or field kind, a data type and up to two
 * operands. Each operand is wrapped in an AutoFilterItemValue held in a two-slot list. Add fills
 * the operands in order, First and Second read or write their Value, and isValid checks that the
 * number of operands present matches what the filter type needs.
 */
using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Used for storing/converting AutoFilter internal 8 bit data to something readable
    /// </summary>
    public class AutoFilterValue
    {
        public ArrayList Values;
	    private int Index;
	    public ValueEnum ValueType;
	    public AutoFilter.FilterType.FilterTypesEnum FilterType;
	    public enum ValueEnum : int
	    {
		    VALUE = 1,
		    FIELD = 7,
		    READ = 0
	    }
	    public enum DataTypes : int
	    {
		    STRING = 21,
		    BOOL = 17,
		    PERCENT = 5,
		    COST = 9,
		    DURATION = 6,
		    WORK = 8,
		    DATE = 27,
		    ENUMERATION = 3,
		    INT = 37,
		    TIME = 4,
		    ENUM_TYPE = 29,
		    SHORT = 20
	    }
	    public DataTypes DataType;

        public AutoFilterValue()
	    {
            Values = new ArrayList();
            Values.Add(new AutoFilterItemValue());
            Values.Add(new AutoFilterItemValue());
		    Index = 0;
	    }

        public object First
        {
            get
            {
                return (Values[0] == null ? null : (Values[0] as AutoFilterItemValue).Value);
            }
            set
            {
                (Values[0] as AutoFilterItemValue).Value = value;
            }
        }

        public object Second
        {
            get
            {
                return (Values[1] == null ? null : (Values[1] as AutoFilterItemValue).Value);
            }
            set
            {
                (Values[1] as AutoFilterItemValue).Value = value;
            }
        }
        public void Add(object Value)
        {
            if (Value is AutoFilterItemValue)
                Values[this.Index] = Value;
            else
                (Values[this.Index] as AutoFilterItemValue).Value = Value;
            // Index stops at the last slot (Count - 1 = 1), so a third Add overwrites the second
            // operand instead of running past the list.
            this.Index = Math.Min(this.Index + 1, Values.Count - 1);
        }
	    public Boolean isValid()
	    {
		    // NONE needs both operands absent, IS_WITHIN and IS_NOT_WITHIN need both present, and
		    // every other type allows at most one. For example, an IS_WITHIN condition with only
		    // First set fails.
		    switch(this.FilterType)
		    {
			    case AutoFilter.FilterType.FilterTypesEnum.NONE:
				    if(this.First != null || this.Second != null)
				    {
					    return false;
				    }
				    break;
				    
			    case AutoFilter.FilterType.FilterTypesEnum.IS_WITHIN:
			    case AutoFilter.FilterType.FilterTypesEnum.IS_NOT_WITHIN:
				    if(this.First == null || this.Second == null)
				    {
					    return false;
				    }
				    break;
				    
			    default:
				    if(this.First != null && this.Second != null)
				    {
					    return false;
				    }
				    break;
		    }

		    // A first operand whose text form is empty is rejected unless it is a String,
		    // MPPTextList, MPPRelationList or MPXCalendar, where empty text is allowed.
		    if(First != null  && First.ToString() == "" && !(First is String) && !(First is MPPTextList) && !(First is MPPRelationList) && !(First is MPXCalendar))
		    {
			    return false;
		    }
		    return true;
        }
    }
}
