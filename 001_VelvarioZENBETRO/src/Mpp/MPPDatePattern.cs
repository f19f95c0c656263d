/*
 * Works out how the current thread culture writes dates and times: its date separator, year
 * separator, day-month-year order and the custom format strings for hour, day and month. The
 * application culture taken from the Lang is used here only to set the Japanese flag. GetDateOrder
 * supplies the order string that the constructor maps to an MDYOrder value. The constructor then
 * fills the timescale sample lists and creates an empty unit-size list.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Xml.Serialization;
using File = System.IO.File;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// MPPDatePattern handles the task of determining what is the canonical format of string
	/// representation of Date and Time (and Date+Time) not only in a local culture but in an 
	/// international culture being represented.
	/// </summary>
	[Serializable()]
	public partial class MPPDatePattern 
	{

		// True when the application culture is Japanese
		private bool IsJp;

		// Use the Application culture (normally international)
		private CultureInfo Current;
		/// <summary>
		/// Set from the Lang's application culture; the shown code reads only its Name, to set
		/// IsJp, while all format data comes from Current.
		/// </summary>
		private CultureInfo Culture;
		private SortedList Dictionary;

		// These seven elements are derivables of the Current CultureInfo's
		private String DateSeparator;
		private String YearSeparator;
		private MDYOrder DateOrder;

		private String HourPatternSimple;
		private String HourPattern;
		private String DayPattern;
		private String MonthPattern;

		/// <summary>
		/// These fields are culture-dependent timescale samples.
		/// </summary>
		private ArrayList TimescaleSampleMinutes;
		private ArrayList TimescaleSampleHours;
		private ArrayList TimescaleSampleDays;
		private ArrayList TimescaleSampleWeeks;
		private ArrayList TimescaleSampleThirdsOfMonths;
		private ArrayList TimescaleSampleMonths;
		private ArrayList TimescaleSampleQuarters;
		private ArrayList TimescaleSampleHalfYears;
		private ArrayList TimescaleSampleYears;

		internal string FromStart;
		internal string FromEnd;
		internal string DayOfYear;
		internal string None;

		/// <summary>
		/// Sizes of the timescale units.
		/// </summary>
		private SortedList UnitSizes;

		public MPPDatePattern(Lang language)
		{
			Culture = language.ApplicationCulture;
			Current = CultureInfo.CurrentCulture;
			Dictionary = language.HPVDictionary;
			// Only the first character of the separator is kept, so a multi-character separator is
			// cut to its first character.
			DateSeparator = Current.DateTimeFormat.DateSeparator[0].ToString();

			string[] dateParts = Current.DateTimeFormat.YearMonthPattern.Split(" ".ToCharArray());
			string[] monthDayParts = Current.DateTimeFormat.MonthDayPattern.Split(" ".ToCharArray());
			// Takes the last character of the first space-separated token of YearMonthPattern, or
			// "" when that character is a letter: "MMMM, yyyy" gives ",", while "MMMM yyyy" gives
			// "".
			YearSeparator = Char.IsLetter(dateParts[0][dateParts[0].Length - 1]) ? "" : dateParts[0][dateParts[0].Length - 1].ToString();

			String s = GetDateOrder();
			// Any order string other than these six falls back to MDY.
			switch(s)
			{
				case "MDY":
					DateOrder = MDYOrder.MDY;
					break;
				case "DMY":
					DateOrder = MDYOrder.DMY;
					break;
				case "DYM":
					DateOrder = MDYOrder.DYM;
					break;
				case "MYD":
					DateOrder = MDYOrder.MYD;
					break;
				case "YMD":
					DateOrder = MDYOrder.YMD;
					break;
				case "YDM":
					DateOrder = MDYOrder.YDM;
					break;
				default:
					DateOrder = MDYOrder.MDY;
					break;
			}
			// Keeps the hour part before the first colon, e.g. "h:mm tt" gives "h".
			HourPatternSimple = Current.DateTimeFormat.ShortTimePattern.Split(":".ToCharArray())[0];
			// A 12-hour pattern gets the AM/PM designator added, and a pattern starting with
			// neither h nor H becomes "HH".
			HourPattern = (HourPatternSimple[0] == 'h') ? HourPatternSimple + " tt" : (HourPatternSimple[0] == 'H') ? HourPatternSimple : "HH";
			// .NET reads a lone character as a standard format specifier, so one-character custom
			// patterns need a leading "%": "h" becomes "%h".
			HourPatternSimple = (HourPatternSimple.Length == 1) ? "%" + HourPatternSimple : HourPatternSimple;
			HourPattern = (HourPattern.Length == 1) ? "%" + HourPattern : HourPattern;

			String shortDatePattern = Current.DateTimeFormat.ShortDatePattern;

			int i = shortDatePattern.IndexOf("d");
			// "dd" only when the first d is directly followed by another d: "dd.MM.yyyy" gives
			// "dd", while "M/d/yyyy" or a pattern ending in d gives "%d".
			DayPattern = (i >= 0 && i < shortDatePattern.Length - 1) ? (shortDatePattern[i + 1] == 'd') ? "dd" : "%d" : "%d";
			i = shortDatePattern.IndexOf("M");
			MonthPattern = (i >= 0 && i < shortDatePattern.Length - 1) ? (shortDatePattern[i + 1] == 'M') ? "MM" : "%M" : "%M";
			IsJp = (Culture.Name == "ja-JP");
			SetTimescaleSamples();
			UnitSizes = new SortedList();
		}
		private String GetDateOrder()
		{
			String dateOrder = "MDY";		// Assume Month-Day-Year if we get lost.
			String dateFormat = null;
			// A short date pattern without a year falls back to the first of all the culture's
			// patterns.
			if (CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.IndexOf("y") >= 0)
				dateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			else
			{
				String[] dateFormats = CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns();
				if (dateFormats.Length > 0)
					dateFormat = dateFormats[0];

			}
			if (dateFormat != null)
			{
				int day = dateFormat.IndexOf("d");
				int month = dateFormat.IndexOf("M");
				int year = dateFormat.IndexOf("y");
				// If any of d, M or y is missing, the "MDY" default is returned.
				if (day >= 0 && month >= 0 && year >= 0)
				{
					dateOrder = "";
					// Keyed by each letter's first position, so the values come out in the order
					// the letters appear: "dd.MM.yyyy" has d=0, M=3, y=6 and gives "DMY". The
					// three keys differ because they are positions of different letters, so Add
					// never meets a duplicate.
					SortedList possDateOrders = new SortedList();
					possDateOrders.Add(day, "D");
					possDateOrders.Add(month, "M");
					possDateOrders.Add(year, "Y");
					foreach (String yearDayMonthOrder in possDateOrders.Values)
						dateOrder += yearDayMonthOrder;
				}
			}
			return dateOrder;
		}
	}
}
