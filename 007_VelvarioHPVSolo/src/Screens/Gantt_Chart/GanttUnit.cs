using System;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	/// <summary>
	/// Date arithmetic of the timescale: adding units of a tier, snapping a date to the start or
	/// end of the unit that holds it, counting units between two dates, and the pixel width of a
	/// bottom-tier cell. A cell covers Count units of its tier; its width at a timescale Size of
	/// 100 and a zoom of 100 is the width its label needs, so Size and zoom scale it, and
	/// GetStep turns it into pixels per day.
	/// </summary>
	public class GanttUnit
	{
		/// <summary>
		/// Width in pixels of one bottom-tier cell at Size 100 and zoom 100, by unit (minutes up to
		/// years).
		/// </summary>
		private static readonly int[] BaseWidth = { 30, 30, 21, 42, 42, 50, 60, 60, 60 };

		/// <summary>
		/// Mean length of a unit in days, for estimates and comparisons.
		/// </summary>
		private static double Days(UnitsTypes units)
		{
			switch (units)
			{
				case UnitsTypes.Minutes: return 1.0 / 1440;
				case UnitsTypes.Hours: return 1.0 / 24;
				case UnitsTypes.Days: return 1;
				case UnitsTypes.Weeks: return 7;
				case UnitsTypes.ThirdsOfMonths: return 365.25 / 36;
				case UnitsTypes.Months: return 365.25 / 12;
				case UnitsTypes.Quarters: return 365.25 / 4;
				case UnitsTypes.HalfYears: return 365.25 / 2;
				default: return 365.25;
			}
		}

		/// <summary>
		/// Thirds of a month begin on the 1st, 11th and 21st.
		/// </summary>
		private static DateTime ThirdStart(DateTime date)
		{
			return new DateTime(date.Year, date.Month, date.Day <= 10 ? 1 : (date.Day <= 20 ? 11 : 21));
		}

		public static DateTime AddUnit(DateTime date, UnitsTypes units, int count)
		{
			switch (units)
			{
				case UnitsTypes.Minutes: return date.AddMinutes(count);
				case UnitsTypes.Hours: return date.AddHours(count);
				case UnitsTypes.Days: return date.AddDays(count);
				case UnitsTypes.Weeks: return date.AddDays(7.0 * count);
				case UnitsTypes.ThirdsOfMonths:
					DateTime start = ThirdStart(date);
					int third = (start.Day - 1) / 10 + count;
					// Floor division, so that going back from the first third of a month lands in
					// the last third of the month before.
					int months = third >= 0 ? third / 3 : (third - 2) / 3;
					DateTime target = start.AddDays(1 - start.Day).AddMonths(months).AddDays((third - months * 3) * 10);
					return target + (date - start);
				case UnitsTypes.Months: return date.AddMonths(count);
				case UnitsTypes.Quarters: return date.AddMonths(3 * count);
				case UnitsTypes.HalfYears: return date.AddMonths(6 * count);
				default: return date.AddYears(count);
			}
		}

		/// <summary>
		/// The start of the unit that holds the date. Weeks start on weekStart (0 Sunday, 1 Monday,
		/// ...); quarters, half years and years are counted from the month yearStartMonth (1 to
		/// 12; 0 means January).
		/// </summary>
		public static DateTime SetStart(DateTime date, UnitsTypes units, int yearStartMonth, int weekStart)
		{
			if (yearStartMonth < 1 || yearStartMonth > 12)
				yearStartMonth = 1;
			int monthsIntoYear = (date.Month - yearStartMonth + 12) % 12;
			DateTime month = new DateTime(date.Year, date.Month, 1);
			switch (units)
			{
				case UnitsTypes.Minutes: return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
				case UnitsTypes.Hours: return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
				case UnitsTypes.Days: return date.Date;
				case UnitsTypes.Weeks: return date.Date.AddDays(-(((int)date.DayOfWeek - weekStart % 7 + 7) % 7));
				case UnitsTypes.ThirdsOfMonths: return ThirdStart(date);
				case UnitsTypes.Months: return month;
				case UnitsTypes.Quarters: return month.AddMonths(-(monthsIntoYear % 3));
				case UnitsTypes.HalfYears: return month.AddMonths(-(monthsIntoYear % 6));
				default: return month.AddMonths(-monthsIntoYear);
			}
		}

		/// <summary>
		/// The end of the unit that holds the date: the date itself when it is a unit boundary,
		/// otherwise the start of the next unit.
		/// </summary>
		public static DateTime SetFinish(DateTime date, UnitsTypes units, int yearStartMonth, int weekStart)
		{
			DateTime start = SetStart(date, units, yearStartMonth, weekStart);
			return start == date ? date : AddUnit(start, units, 1);
		}

		/// <summary>
		/// The first cell boundary of a timescale whose cells are count units wide, for a chart
		/// that starts at the date.
		/// </summary>
		public static DateTime SetStartCount(DateTime date, UnitsTypes units, int yearStartMonth, int weekStart, int count)
		{
			return SetStart(date, units, yearStartMonth, weekStart);
		}

		/// <summary>
		/// The first boundary of whole cells of count units, counted from start, that is on or after
		/// finish.
		/// </summary>
		public static DateTime SetFinishCount(DateTime start, DateTime finish, UnitsTypes units, int yearStartMonth, int weekStart, int count)
		{
			count = Math.Max(1, count);
			DateTime end = AddUnit(start, units, UnitsDifCount(start, finish, units, count) * count);
			return end < finish ? AddUnit(end, units, count) : end;
		}

		/// <summary>
		/// Whole units from start to finish, negative when finish comes first: the largest n with
		/// AddUnit(start, units, n) not after finish.
		/// </summary>
		public static int UnitsDif(DateTime start, DateTime finish, UnitsTypes units)
		{
			int n = (int)Math.Floor((finish - start).TotalDays / Days(units));
			while (AddUnit(start, units, n) > finish)
				n--;
			while (AddUnit(start, units, n + 1) <= finish)
				n++;
			return n;
		}

		/// <summary>
		/// Whole cells of count units from start to finish (rounded down, also below zero).
		/// </summary>
		public static int UnitsDifCount(DateTime start, DateTime finish, UnitsTypes units, int count)
		{
			count = Math.Max(1, count);
			int n = UnitsDif(start, finish, units);
			return n >= 0 ? n / count : -((-n + count - 1) / count);
		}

		/// <summary>
		/// True when a bottom tier of count1 units1 is not coarser than a middle tier of count2
		/// units2, the order the timescale requires.
		/// </summary>
		public static bool Compare(UnitsTypes units1, int count1, UnitsTypes units2, int count2)
		{
			return Days(units1) * Math.Max(1, count1) <= Days(units2) * Math.Max(1, count2) + 1e-9;
		}

		public static int GetUnitSize(Timescale timescale, MPPDatePattern datePattern, int zoom)
		{
			return GetUnitSize(timescale, datePattern, zoom, false, -1);
		}

		/// <summary>
		/// Width of a bottom-tier cell of the timescale; with useMinSize the cell is at least
		/// minSize pixels wide (the usage views' cells hold numbers).
		/// </summary>
		public static int GetUnitSize(Timescale timescale, MPPDatePattern datePattern, int zoom, bool useMinSize, int minSize)
		{
			return GetUnitSize(timescale.BottomTier.Units, timescale.Size, timescale.Same, zoom, useMinSize, minSize);
		}

		public static int GetUnitSize(UnitsTypes units, int size, bool same, int zoom)
		{
			return GetUnitSize(units, size, same, zoom, false, -1);
		}

		/// <summary>
		/// Width of a bottom-tier cell: the unit's label width scaled by the timescale Size and the
		/// zoom, both in percent, never below one pixel: a day cell is 21 pixels at Size 100 and 42 at
		/// Size 200.
		/// </summary>
		public static int GetUnitSize(UnitsTypes units, int size, bool same, int zoom, bool useMinSize, int minSize)
		{
			int index = Math.Max(0, Math.Min(BaseWidth.Length - 1, (int)units));
			int width = (int)((long)BaseWidth[index] * size * zoom / 10000);
			if (useMinSize && minSize > width)
				width = minSize;
			return Math.Max(1, width);
		}

		/// <summary>
		/// Pixels per day of a timescale whose bottom cells are count units wide.
		/// </summary>
		public static float GetStep(UnitsTypes units, int size, int count, bool same, int zoom)
		{
			return (float)(GetUnitSize(units, size, same, zoom) / (Days(units) * Math.Max(1, count)));
		}

		public static double GetStep(Timescale timescale, MPPDatePattern datePattern, UnitsTypes units, int size, int count, bool same, int zoom, int minSize)
		{
			return GetUnitSize(units, size, same, zoom, minSize > 0, minSize) / (Days(units) * Math.Max(1, count));
		}
	}
}
