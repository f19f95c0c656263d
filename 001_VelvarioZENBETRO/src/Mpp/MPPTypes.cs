/*
 * Orders field values of mixed types for sorting. GetValue reduces a value to either a number or a
 * string, and Compare then compares two numbers numerically or two strings with CompareStrings, a
 * case-insensitive comparison that reads digit runs as numbers. Nulls sort before any value, and a
 * pair that gives one number and one string, or that GetValue does not recognise, compares as
 * equal.
 */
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
			int result = 0;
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
			double d1 = double.NaN;
			double d2 = double.NaN;
			string s1 = null;
			string s2 = null;
			MPPTypes.GetValue(o1, ref d1, ref s1);
			MPPTypes.GetValue(o2, ref d2, ref s2);
			// GetValue fills at most one of d or s for a given object, so at most one of these two
			// branches sets the result.
			if (!(double.IsNaN(d1) || double.IsNaN(d2)))
			{
				result = d1.CompareTo(d2);
			}
			if (s1 != null && s2 != null)
			{
				result = MPPTypes.CompareStrings(s1, s2);
			}
			return result;
		}

		/// <summary>
		/// Follows the same steps as Compare and returns the same result.
		/// </summary>
		public static int CompareAsString(object o1,object o2)
		{
			int result = 0;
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
			double d1 = double.NaN;
			double d2 = double.NaN;
			string s = null;
			string s2 = null;
			MPPTypes.GetValue(o1, ref d1, ref s);
			MPPTypes.GetValue(o2, ref d2, ref s2);
			if (!double.IsNaN(d1) && !double.IsNaN(d2))
			{
				result = d1.CompareTo(d2);
			}
			if (s != null && s2 != null)
			{
				result = MPPTypes.CompareStrings(s, s2);
			}
			return result;
		}

		/// <summary>
		/// Fills d for numeric kinds and s for text kinds, leaving the other untouched; callers
		/// start d at NaN and s at null so an unmatched type stays recognisable.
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
				// Booleans become 1 for true and 0 for false.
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
				// DateTime.MinValue is mapped to MaxValue, so it sorts after every other date;
				// MPPDate below does the same.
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
				// Text lists compare by their comma-joined ToString text, relation lists by their
				// ID form.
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
		/// Compares case-insensitively character by character, but when two digit runs first differ
		/// at a non-zero digit it keeps that digit order as a tentative result and goes on
		/// scanning, because the run that continues longer is the larger number. For "a9" against
		/// "a10", 9 against 1 gives 1, yet s2 still has a digit past the common length, so the
		/// result becomes -1.
		/// </summary>
		public static int CompareStrings(string s1, string s2)
		{
			int result = 0;
			int length = Math.Min(s1.Length, s2.Length);
			bool comparingRunLength = false;
			bool leadingZero = false;
			int i = 0;
			while (i < length)
			{
				if (comparingRunLength)
				{
					// Inside a run, the first position where only one side is still a digit gives
					// the longer run the higher value; if both runs end together the tentative
					// result stands.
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
						comparingRunLength = false;
						break;
					}
				}
				else
				{
					if (Char.ToLower(s1[i]) != Char.ToLower(s2[i]))
					{
						result = (Char.ToLower(s1[i]) < Char.ToLower(s2[i])) ? -1 : 1;
						if (leadingZero || !Char.IsDigit(s1[i]) || !Char.IsDigit(s2[i]) || ((s1[i] == '0' || s2[i] == '0') && (i == 0 || !Char.IsDigit(s1[i - 1]) || !Char.IsDigit(s2[i - 1]))))
						{
							break;
						}
						comparingRunLength = true;
					}
					else
					{
						// A zero that opens a digit run sets leadingZero, after which a difference
						// in that run is decided by single characters, so "007" sorts before "07";
						// a later equal non-digit clears the flag.
						if (s1[i] == '0' && (i == 0 || !Char.IsDigit(s1[i - 1]) || !Char.IsDigit(s2[i - 1])))
						{
							leadingZero = true;
						}
						else
						{
							if (!Char.IsDigit(s1[i]))
							{
								leadingZero = false;
							}
						}
					}
				}
				i++;
			}
			if (comparingRunLength)
			{
				if (s1.Length > length && Char.IsDigit(s1[length]))
				{
					result = 1;
				}
				if (s2.Length > length && Char.IsDigit(s2[length]))
				{
					result = -1;
				}
			}
			// With no difference in the common part, the longer string sorts after, so "ab" comes
			// before "abc".
			if (result == 0)
			{
				if(s1.Length > length)
				{
					result = 1;
				}
				if (s2.Length > length)
				{
					result = -1;
				}
			}
			return result;
		}
	}
}
