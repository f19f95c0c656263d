using System;
using System.Data;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
//
// Velvario.ZENBETRO.Mpp.MPPTypes
//
namespace Velvario.ZENBETRO.Mpp {
	[Serializable]
	public class MPPTypes {
        //
        // Constructors
        //
		public MPPTypes() {
		}

        //
        // Static Methods
        //
		public static int Compare(object o1, object o2)
		{
			// Orders two field values: null sorts before any value, numbers compare numerically,
			// strings by CompareStrings.
			int num = 0;
			if ((o1 == null) && (o2 == null))
			{
				return 0;
			}
			if ((o1 == null) && (o2 != null))
			{
				return -1;
			}
			if ((o1 != null) && (o2 == null))
			{
				return 1;
			}
			// Both start as NaN so a value with no numeric form is skipped by the numeric
			// comparison.
			double num2 = 0.0 / 0.0;
			double num3 = 0.0 / 0.0;
			string s1 = null;
			string s2 = null;
			MPPTypes.GetValue(o1, ref num2, ref s1);
			MPPTypes.GetValue(o2, ref num3, ref s2);
			if (!(double.IsNaN(num2) || double.IsNaN(num3)))
			{
				num = num2.CompareTo(num3);
			}
			// The string result wins when both sides are strings; a mixed number/string pair gives
			// 0.
			if (s1 != null && s2 != null)
			{
				num = MPPTypes.CompareStrings(s1, s2);
			}
			return num;
		}

		public static int CompareAsString(object o1,object o2)
		{
			int num = 0;
			if (o1 == null && o2 == null)
			{
				return 0;
			}
			if (o1 == null && o2 != null)
			{
				return -1;
			}
			if (o1 != null && o2 == null)
			{
				return 1;
			}
			double num2 = 0.0 / 0.0;
			double num3 = 0.0 / 0.0;
			string s = null;
			string s2 = null;
			MPPTypes.GetValue(o1, ref num2, ref s);
			MPPTypes.GetValue(o2, ref num3, ref s2);
			if (!double.IsNaN(num2) && !double.IsNaN(num3))
			{
				num = num2.CompareTo(num3);
			}
			if (s != null && s2 != null)
			{
				num = MPPTypes.CompareStrings(s, s2);
			}
			return num;
		}

		/// <summary>
		/// Converts a value to a number in d or to text in s; types not listed leave both
		/// unchanged.
		/// </summary>
		public static void GetValue(object o, ref double d, ref string s)
		{
			if (o is int)
			{
				d = Convert.ToDouble((int)o);
			}
			else if (o is long)
			{
				d = Convert.ToDouble((long)o);
			}
			else if (o is double)
			{
				d = (double)o;
			}
			else if (o is decimal)
			{
				d = Convert.ToDouble((decimal)o);
			}
			if (o is bool)
			{
				d = Convert.ToDouble((bool)o);
				return;
			}
			if (o is string)
			{
				s = (string)o;
				return;
			}
			if (o is DateTime)
			{
				DateTime t = (DateTime)o;
				// An unset date (MinValue) becomes MaxValue so empty dates sort after all real
				// dates.
				if (t == DateTime.MinValue)
				{
					t = DateTime.MaxValue;
				}
				d = Convert.ToDouble(t.Ticks);
				return;
			}
			if (o is MPXDuration)
			{
				d = Convert.ToDouble(((MPXDuration)o).getDuration(0));
				return;
			}
			if (o is MPXRate)
			{
				d = Convert.ToDouble(((MPXRate)o).Amount);
				return;
			}
			if (o is MPXCalendar)
			{
				s = ((MPXCalendar)o).Name;
				return;
			}
			if (o is MPPCost)
			{
				d = Convert.ToDouble(((MPPCost)o).Cost);
				return;
			}
			if (o is MPPWork)
			{
				d = ((MPPWork)o).MppValueRaw;
				return;
			}
			if (o is MPPDuration)
			{
				d = (double)((MPPDuration)o).Duration;
				return;
			}
			if (o is MPPRate)
			{
				d = Convert.ToDouble(((MPPRate)o).Cost);
				return;
			}
			if (o is MPPNumber)
			{
				d = Convert.ToDouble(((MPPNumber)o).Number);
				return;
			}
			if (o is MPPPercent)
			{
				d = Convert.ToDouble(((MPPPercent)o).Percent);
				return;
			}
			if (o is MPPDate)
			{
				 DateTime dt = ((MPPDate)o).Date;
				if (dt == DateTime.MinValue)
				{
					dt = DateTime.MaxValue;
				}
				d = Convert.ToDouble(dt.Ticks);
				return;
			}
			if ((o is MPPBool) || (o is MPPBool))
			{
				d = Convert.ToDouble(((MPPBool)o).Bool);
				return;
			}
			if (o is MPPAccrueType)
			{
				d = ((MPPAccrueType)o).ToDouble();
				return;
			}
			if (o is MPPAccrueAt)
			{
				d = ((MPPAccrueAt)o).ToDouble();
				return;
			}
			if (o is MPPBookingType)
			{
				d = ((MPPBookingType)o).ToDouble();
				return;
			}
			if (o is MPPResourceType)
			{
				d = ((MPPResourceType)o).ToDouble();
				return;
			}
			if (o is MPPConstraintType)
			{
				d = ((MPPConstraintType)o).ToDouble();
				return;
			}
			if (o is MPPTextList)
			{
				s = ((MPPTextList)o).ToString();
				return;
			}
			if (o is MPPRelationList)
			{
				s = ((MPPRelationList)o).ToString(RelationTypeEnum.ID);
				return;
			}
			if (o is MPPStatus)
			{
				d = ((int)((MPPStatus)o).StatusType);
			}
			if (o is MPPTaskMode)
			{
				d = ((MPPTaskMode)o).ToDouble();
			}
		}

		/// <summary>
		/// Compares case-insensitively, but a run of digits compares by its length first, so "a9"
		/// &lt; "a10". Runs starting with '0' compare digit by digit.
		/// </summary>
		public static int CompareStrings(string s1, string s2)
		{
			int result = 0;
			int num = Math.Min(s1.Length, s2.Length);
			bool flag = false;
			bool flag2 = false;
			int i = 0;
			while (i < num)
			{
				if (flag)
				{
					if (!(Char.IsDigit(s1[i]) && Char.IsDigit(s2[i])))
					{
						if (Char.IsDigit(s1[i]))
						{
							result = 1;
						}
						if (Char.IsDigit(s2[i]))
						{
							result = -1;
						}
						flag = false;
						break;
					}
				}
				else
				{
					if (Char.ToLower(s1[i]) != Char.ToLower(s2[i]))
					{
						result = (Char.ToLower(s1[i]) < Char.ToLower(s2[i])) ? -1 : 1;
						// Stops on the first differing character unless both are digits inside a
						// number not started by a leading zero; then the longer digit run decides.
						if (flag2 || !Char.IsDigit(s1[i]) || !Char.IsDigit(s2[i]) || ((s1[i] == '0' || s2[i] == '0') && (i == 0 || !Char.IsDigit(s1[i - 1]) || !Char.IsDigit(s2[i - 1]))))
						{
							break;
						}
						flag = true;
					}
					else
					{
						// A leading zero marks the number as compared digit by digit, like text.
						if (s1[i] == '0' && (i == 0 || !Char.IsDigit(s1[i - 1]) || !Char.IsDigit(s2[i - 1])))
						{
							flag2 = true;
						}
						else
						{
							if (!Char.IsDigit(s1[i]))
							{
								flag2 = false;
							}
						}
					}
				}
				i++;
			}
			// When one string ends mid-number and the other still has a digit, the longer number
			// is greater.
			if (flag)
			{
				if (s1.Length > num && Char.IsDigit(s1[num]))
				{
					result = 1;
				}
				if (s2.Length > num && Char.IsDigit(s2[num]))
				{
					result = -1;
				}
			}
			// Equal prefixes: the longer string sorts after, e.g. "ab" < "abc".
			if (result == 0)
			{
				if(s1.Length > num)
				{
					result = 1;
				}
				if (s2.Length > num)
				{
					result = -1;
				}
			}
			return result;
		}
	}
}
