/*
 * Holds up to two AutoFilterValue conditions joined by AndOr. They sit in a two-slot list that Add
 * fills in order and Value1 and Value2 read directly. IsValid rejects the pair when the first
 * condition has filter type NONE or when either condition fails its own isValid check.
 */
using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for AutoFilterListItem.
	/// </summary>
	public abstract class AutoFilterListItem
	{
		public AutoFilterValue Value1
		{
			get {return (AllFilters[0] as AutoFilterValue);}
			set {AllFilters[0] = value;}
		}
		
		public AutoFilterValue Value2
		{
			get {return (AllFilters[1] as AutoFilterValue);}
			set {AllFilters[1] = value;}
		}
		public AutoFilter.AndOrEnum AndOr;
		    
		private ArrayList AllFilters;
		private int Index;

		public AutoFilterListItem()
		{
			AllFilters = new ArrayList();
			
			AllFilters.Add(null);
			AllFilters.Add(null);
			
			Index = 0;
		}
		
		public void Add(AutoFilterValue FilterValue)
		{
			// Fills slot 0 and then slot 1. Only two calls fit, since the constructor creates
			// exactly two slots and Index is never reset.
			AllFilters[this.Index++] = FilterValue;
		}

		public Boolean IsValid()
		{
			if(Value1.FilterType == AutoFilter.FilterType.FilterTypesEnum.NONE || !Value1.isValid() || !Value2.isValid())
			{
				return false;
			}

			return true;
		}
	}
}
