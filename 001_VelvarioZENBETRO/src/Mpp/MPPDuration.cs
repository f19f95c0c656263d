/*
 * Holds a duration in two forms: an amount in display units (m_duration, with unit m_type) and a
 * raw value in tenths of a minute (m_mppvalue). The two are converted using the file's
 * hours-per-day, hours-per-week and days-per-month settings. Constructors fill the fields from raw
 * file data through Init and GetDuration, from an amount already in units, from two dates and a
 * calendar, from a TimeSpan, or by parsing localized text. Each constructor sets m_file and m_type
 * before converting, because both conversions read them. The ToString overloads render the value
 * with English or language-table labels, as an XML duration, or as minutes text, and the operators
 * build new durations in the left operand's units.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
	[Serializable]
	public class MPPDuration
	{
		/// <summary>
		/// Keeps the low five bits of a stored unit code and ignores the higher bits, so 0x27 masks
		/// to 7 (DAYS) and -1 masks to 31, which falls to the schedule default.
		/// </summary>
		private const int DURATION_UNITS_MASK = 0x001F;
		
		/// <summary>
		/// Raw value in tenths of a minute: 1 hour is 600, and 1 day with an 8-hour day is 4800.
		/// </summary>
		private double m_mppvalue;
		/// <summary>
		/// Amount in the units of m_type; this is the number that ToString shows.
		/// </summary>
		decimal m_duration;
		TimeUnitsEnum m_type;
		MPPFile m_file;
		/// <summary>
		/// When set, the ToString overloads that add labels append a trailing '?'.
		/// </summary>
		bool m_estimated;


		public decimal Duration
		{
			get { return m_duration; }
		}

		public MPPFile ParentFile
		{
			get { return m_file; }
		}

		public TimeUnitsEnum Type
		{
			get { return m_type; }
		}

		public int TypeAsInt
		{
			// Maps the unit back to its stored code, 3 to 12; units that have no code report the
			// code of the schedule's default units.
			get { return GetTimeInt(m_type); }
		}

		public bool Estimated
		{
			get { return m_estimated; }
		}

		public double MppValue
		{
			get { return m_mppvalue; }
		}
		
		/// <summary>
		/// Like the int overloads, this passes the value through Init, so it is read as a raw value
		/// in tenths of a minute, not as an amount in units; 600 with code 5 gives 1 hour.
		/// </summary>
		public MPPDuration(MPPFile _file, decimal _duration, int _type, bool _estimated)
		{
			Init(_file, _duration, _type, _estimated);
		}

		public MPPDuration(MPPFile _file, MPPDuration _duration)
		{
			// A null source is replaced by a zero duration built from an empty TimeSpan, so the
			// copy is 0 days and not estimated.
			if (_duration == null)
				_duration = new MPPDuration(_file, new TimeSpan());
			
			// Copies the amount, units, flag and raw value but attaches them to _file, so later
			// labels and formatting come from the new file.
			m_file = _file;
			m_type = _duration.m_type;
			m_duration = _duration.m_duration;
			m_estimated = _duration.m_estimated;
			m_mppvalue = _duration.m_mppvalue;
		}

		public MPPDuration(MPPFile _file, decimal _duration, int _type)
		{
			Init(_file, _duration, _type, false);
		}

		public MPPDuration(MPPFile _file, int _mppduration, int _type, bool _estimated)
		{
			Init(_file, _mppduration, _type, _estimated);
		}

		public MPPDuration(MPPFile _file, int _mppduration, int _type)
		{
			Init(_file, _mppduration, _type, false);
		}

		public MPPDuration(MPPFile _file, byte[] _data)
		{
			// The stored value is read from the first four bytes, and the unit code from the short
			// at offset 4. A missing item (null) gives 0 in units -1, the readers' default.
			Init(_file, MPPUtility.getInt2(_data, 0), _data == null ? -1 : MPPUtility.getShort(_data, 4), false);
		}

		public MPPDuration(MPPFile _file, decimal _mppduration, TimeUnitsEnum _type)
			: this(_file, _mppduration, _type, false)
		{
		}

		/// <summary>
		/// Here the amount is already in units, so the raw value is derived from it; m_file and
		/// m_type must be set first because SetDuration reads both. 2 DAYS with an 8-hour day gives
		/// 9600.
		/// </summary>
		public MPPDuration(MPPFile _file, decimal _mppduration, TimeUnitsEnum _type, bool _estimated)
		{
			m_file = _file;
			m_type = _type;
			m_duration = _mppduration;
			m_estimated = _estimated;
			m_mppvalue = (Double)SetDuration(m_duration);
		}

		public MPPDuration(MPPFile _file, DateTime _date1, DateTime _date2, MPXCalendar _cal, int _type)
		{
			m_file = _file;
			// The unit code is mapped before GetDuration runs, because that conversion switches on
			// m_type.
			m_type = GetTimeUnits(_type);
			m_estimated = false;
			m_duration = GetDuration(_date1, _date2, _cal);
			m_mppvalue = (Double)SetDuration(m_duration);
		}

		public MPPDuration(MPPFile _file, string _duration, bool estimate)
		{
			m_file = _file;
			decimal l_val;
			// decimal.TryParse follows the current culture; text that fails to parse becomes 0 in
			// the schedule's default units and is marked estimated whatever the flag says.
			if (decimal.TryParse(_duration, out l_val)) {
				m_type = _file.Options.Schedule.DurationTypeUnits;
				m_duration = l_val;
				m_estimated = estimate;
				m_mppvalue = (Double)SetDuration(m_duration);
			}
			else {
				m_duration = 0;
				m_mppvalue = 0;
				m_estimated = true;
				m_type = _file.Options.Schedule.DurationTypeUnits;
			}
		}
		public MPPDuration(MPPFile _file, TimeSpan _duration)
		{
			m_file = _file;
			m_type = TimeUnitsEnum.DAYS;
			// Converts at a fixed 8 hours per day regardless of DefaultHoursInDay, so 16 hours
			// gives 2 days; the raw value then uses the file's setting, and the estimated flag
			// stays false.
			m_duration = (decimal)_duration.TotalHours / 8;
			m_mppvalue = (Double)SetDuration(m_duration);
		}
		public MPPDuration(MPPFile _file, string _duration)
		{
			m_file = _file;
			//Estimated
			m_estimated = (_duration.IndexOf('?') != -1);
			if (m_estimated)
				_duration = _duration.Replace("?", "");
			//Check for just a int - in which case use the type in options
			decimal l_int;
			if (decimal.TryParse(_duration, out l_int))
			{
			    m_type = _file.Options.Schedule.DurationTypeUnits;
				m_duration = l_int;
				m_mppvalue = (Double)SetDuration(m_duration);
				return;
			}
			// Tries the label sets numbered 2, 1 and 0, the same numbers that
			// GetTypeAsString(Lang) builds keys from, and stops at the first label found. Within a
			// set, minutes, hours, weeks, months, years and days are tested in that order, each
			// plural before its singular, so a plural that contains its singular is removed whole.
			// If no label matches, m_type keeps its default enum value and the amount stays 0.
			for (int l_days=2;l_days>=0;l_days--)
			{
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Mins")))
				{
					m_type = TimeUnitsEnum.MINUTES;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Mins"), "");
					// decimal.Parse allows surrounding white space, so the "5 " left after
					// removing a label parses, but any other leftover text throws FormatException.
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Min")))
				{
					m_type = TimeUnitsEnum.MINUTES;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Min"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Hrs")))
				{
					m_type = TimeUnitsEnum.HOURS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Hrs"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Hr")))
				{
					m_type = TimeUnitsEnum.HOURS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Hr"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Wks")))
				{
					m_type = TimeUnitsEnum.WEEKS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Wks"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Wk")))
				{
					m_type = TimeUnitsEnum.WEEKS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Wk"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Mons")))
				{
					m_type = TimeUnitsEnum.MONTHS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Mons"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Mon")))
				{
					m_type = TimeUnitsEnum.MONTHS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Mon"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Yrs")))
				{
					m_type = TimeUnitsEnum.YEARS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Yrs"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Yr")))
				{
					m_type = TimeUnitsEnum.YEARS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Yr"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Days")))
				{
					m_type = TimeUnitsEnum.DAYS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Days"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
				if (_duration.Contains(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Day")))
				{
					m_type = TimeUnitsEnum.DAYS;
					_duration = _duration.Replace(_file.Lang.ValueForKey("kDate_" + l_days.ToString() + "_Day"), "");
					m_duration = decimal.Parse(_duration);
					m_mppvalue = (Double)SetDuration(m_duration);
					break;
				}
			}
		}

		/// <summary>
		/// Treats _duration as the raw value: it is stored unchanged as m_mppvalue and converted
		/// into units. m_file must be set before GetTimeUnits, whose default branch reads the file
		/// options, and m_type before GetDuration, which switches on it.
		/// </summary>
		private void Init(MPPFile _file, decimal _duration, int _type, bool _estimated)
		{
			m_file = _file;
			m_type = GetTimeUnits(_type);
			m_duration = GetDuration(_duration);
			m_estimated = _estimated;
			m_mppvalue = (Double)_duration;
		}

		private TimeUnitsEnum GetTimeUnits(int _type)
		{
			// Codes 3 to 12 alternate work and elapsed units from minutes to months. Any other
			// code, including the -1 used for missing data, takes the schedule's default units,
			// and there is no code for years.
			switch (_type & DURATION_UNITS_MASK)
			{
				case 3:
					return TimeUnitsEnum.MINUTES;
				case 4:
					return TimeUnitsEnum.ELAPSED_MINUTES;
				case 5:
					return TimeUnitsEnum.HOURS;
				case 6:
					return TimeUnitsEnum.ELAPSED_HOURS;
				case 7:
					return TimeUnitsEnum.DAYS;
				case 8:
					return TimeUnitsEnum.ELAPSED_DAYS;
				case 9:
					return TimeUnitsEnum.WEEKS;
				case 10:
					return TimeUnitsEnum.ELAPSED_WEEKS;
				case 11:
					return TimeUnitsEnum.MONTHS;
				case 12:
					return TimeUnitsEnum.ELAPSED_MONTHS;
				default:
					return m_file.Options.Schedule.DurationTypeUnits;
			}
		}

		private int GetTimeInt(TimeUnitsEnum _type)
		{
			switch (_type)
			{
				case TimeUnitsEnum.MINUTES:
					return 3;
				case TimeUnitsEnum.ELAPSED_MINUTES:
					return 4;
				case TimeUnitsEnum.HOURS:
					return 5;
				case TimeUnitsEnum.ELAPSED_HOURS:
					return 6;
				case TimeUnitsEnum.DAYS:
					return 7;
				case TimeUnitsEnum.ELAPSED_DAYS:
					return 8;
				case TimeUnitsEnum.WEEKS:
					return 9;
				case TimeUnitsEnum.ELAPSED_WEEKS:
					return 10;
				case TimeUnitsEnum.MONTHS:
					return 11;
				case TimeUnitsEnum.ELAPSED_MONTHS:
					return 12;
				default:
					return GetTimeInt(m_file.Options.Schedule.DurationTypeUnits);
			}
		}

		/// <summary>
		/// Divides the calendar interval by hours per day to get days, so the interval is handled
		/// as hours, then scales the days into m_type. With 8 hours per day and 40 per week, an
		/// interval of 40 is 5 days, 2400 minutes, 40 hours or 1 week (5 × 8/40). Months use
		/// 1/DefaultDaysPerMonth, or 1/20 when that setting is not positive; years and other units
		/// give 0.
		/// </summary>
		private decimal GetDuration(DateTime _date1, DateTime _date2, MPXCalendar _cal)
		{
			decimal l_1 = new decimal(1);
			// Multiplying by one only converts the setting to decimal. A zero hours-per-day or
			// hours-per-week setting makes the divisions below throw DivideByZeroException.
			decimal l_hoursday = (decimal)m_file.DefaultSettings.DefaultHoursInDay * l_1;
			decimal l_hourmin = l_hoursday * 60;
			decimal l_hoursweek = l_hoursday / (decimal)m_file.DefaultSettings.DefaultHoursInWeek;
			decimal l_result = (decimal)m_file.DefaultSettings.DefaultDaysPerMonth > 0 ? l_1 / (decimal)m_file.DefaultSettings.DefaultDaysPerMonth : l_1 / 20;
			decimal l_duration = (decimal)_cal.GetIntervalDuration(_date1, _date2) / l_hoursday;
			decimal l_unitConvert = 0;
			switch (m_type)
			{
				case TimeUnitsEnum.MINUTES:
				case TimeUnitsEnum.ELAPSED_MINUTES:
					l_unitConvert = l_duration * l_hourmin;
					break;
				case TimeUnitsEnum.HOURS:
				case TimeUnitsEnum.ELAPSED_HOURS:
					l_unitConvert = l_duration * l_hoursday;
					break;
				case TimeUnitsEnum.DAYS:
				case TimeUnitsEnum.ELAPSED_DAYS:
					l_unitConvert = l_duration * l_1;
					break;
				case TimeUnitsEnum.WEEKS:
				case TimeUnitsEnum.ELAPSED_WEEKS:
					l_unitConvert = l_duration * l_hoursweek;
					break;
				case TimeUnitsEnum.MONTHS:
				case TimeUnitsEnum.ELAPSED_MONTHS:
					l_unitConvert = l_duration * l_result;
					break;
			}
			return l_unitConvert;
		}

		/// <summary>
		/// Converts a raw value in tenths of a minute into an amount in m_type. Work units use the
		/// file settings, with 8 hours per day, 40 hours per week or 20 days per month used when a
		/// setting is not positive. Elapsed units use fixed 24-hour days, 7-day weeks and 30-day
		/// months. With those defaults, 4800 is 1 day, 24000 is 1 week, 96000 is 1 month and 14400
		/// is 1 elapsed day; years give 0.
		/// </summary>
		public decimal GetDuration(decimal _mppvalue)
		{
			decimal l_10 = 10;
			decimal l_600 = 600;
			decimal l_hoursday = m_file.DefaultSettings.DefaultHoursInDay > 0 ? (decimal)m_file.DefaultSettings.DefaultHoursInDay * l_600 : 8 * l_600; ;
			decimal l_hoursweek = m_file.DefaultSettings.DefaultHoursInWeek > 0 ? (decimal)m_file.DefaultSettings.DefaultHoursInWeek * l_600 : 40 * l_600;
			decimal l_result = m_file.DefaultSettings.DefaultDaysPerMonth > 0 ? (decimal)m_file.DefaultSettings.DefaultDaysPerMonth * l_hoursday : 20 * l_hoursday;
			// l_600000 holds 10 and l_elapsedminute holds 600, so elapsed minutes and elapsed
			// hours divide the same as minutes and hours.
			decimal l_600000 = 10;
			decimal l_elapsedminute = 600;
			decimal l_elapsedhour = 24 * l_elapsedminute;
			decimal l_elapsedweek = 7 * l_elapsedhour;
			decimal l_elapsedmonth = 30 * l_elapsedhour;
			decimal l_unitConvert = 0;
			switch (m_type)
			{
				case TimeUnitsEnum.MINUTES:
					l_unitConvert = _mppvalue / l_10;
					break;
				case TimeUnitsEnum.ELAPSED_MINUTES:
					l_unitConvert = _mppvalue / l_600000;
					break;
				case TimeUnitsEnum.HOURS:
					l_unitConvert = _mppvalue / l_600;
					break;
				case TimeUnitsEnum.ELAPSED_HOURS:
					l_unitConvert = _mppvalue / l_elapsedminute;
					break;
				case TimeUnitsEnum.DAYS:
					l_unitConvert = _mppvalue / l_hoursday;
					break;
				case TimeUnitsEnum.ELAPSED_DAYS:
					l_unitConvert = _mppvalue / l_elapsedhour;
					break;
				case TimeUnitsEnum.WEEKS:
					l_unitConvert = _mppvalue / l_hoursweek;
					break;
				case TimeUnitsEnum.ELAPSED_WEEKS:
					l_unitConvert = _mppvalue / l_elapsedweek;
					break;
				case TimeUnitsEnum.MONTHS:
					l_unitConvert = _mppvalue / l_result;
					break;
				case TimeUnitsEnum.ELAPSED_MONTHS:
					l_unitConvert = _mppvalue / l_elapsedmonth;
					break;
			}
			return l_unitConvert;
		}

		/// <summary>
		/// Turns an amount in m_type into tenths of a minute, the reverse of GetDuration(decimal),
		/// so 1.5 hours gives 900. The file settings are used as they are, with no 8/40/20
		/// defaults, so a zero DefaultHoursInDay gives 0 for days. Elapsed units use 24-hour days,
		/// 7-day weeks and 30-day months, and years give 0.
		/// </summary>
		private decimal SetDuration(decimal _mppvalue)
		{
			decimal l_10 = 10;
			decimal l_600 = 600;
			decimal l_hoursday = (decimal)m_file.DefaultSettings.DefaultHoursInDay * l_600;
			decimal l_hoursweek = (decimal)m_file.DefaultSettings.DefaultHoursInWeek * l_600;
			decimal l_result = (decimal)m_file.DefaultSettings.DefaultDaysPerMonth * l_hoursday;
			decimal l_unitConvert = 0;
			switch (m_type)
			{
				case TimeUnitsEnum.MINUTES:
				case TimeUnitsEnum.ELAPSED_MINUTES:
					l_unitConvert = _mppvalue * l_10;
					break;
				case TimeUnitsEnum.HOURS:
				case TimeUnitsEnum.ELAPSED_HOURS:
					l_unitConvert = _mppvalue * l_600;
					break;
				case TimeUnitsEnum.DAYS:
					l_unitConvert = _mppvalue * l_hoursday;
					break;
				case TimeUnitsEnum.ELAPSED_DAYS:
					l_unitConvert = _mppvalue * 24 * l_600;
					break;
				case TimeUnitsEnum.WEEKS:
					l_unitConvert = _mppvalue * l_hoursweek;
					break;
				case TimeUnitsEnum.ELAPSED_WEEKS:
					l_unitConvert = _mppvalue * 7 * 24 * l_600;
					break;
				case TimeUnitsEnum.MONTHS:
					l_unitConvert = _mppvalue * l_result;
					break;
				case TimeUnitsEnum.ELAPSED_MONTHS:
					l_unitConvert = _mppvalue * 30 * 24 * l_600;
					break;
			}
			return l_unitConvert;
		}

		/// <summary>
		/// Normal to String for the MPPDuration
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (m_file == null)
				return "";
			
			// The language table supplies the labels when present, otherwise fixed English ones
			// are used. The result is the formatted amount, an optional space, the label and '?'
			// if estimated, for example the formatted 2, a space, "days" and "?".
			if (m_file.Lang != null)
			{
				string l_units = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel ? " " : "");
				string l_estimated = (m_estimated ? "?" : "");
				return GetDurationAsString() + l_units + GetTypeAsString(m_file.Lang) + l_estimated;
			}
			else
			{
				string l_units = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel ? " " : "");
				string l_estimated = (m_estimated ? "?" : "");
				return GetDurationAsString() + l_units + GetTypeAsString() + l_estimated;
			}
		}

		/// <summary>
		/// Returns the String for the MPPDuration but limited to the specified NoOfChars 
		/// </summary>
		/// <returns></returns>
		public string ToString(int NoOfChars)
		{
			if (m_file == null)
				return "";

			if (m_file.Lang != null)
			{
				string l_type = GetTypeAsString(m_file.Lang) ?? "";
				// Only the label is cut, to at most NoOfChars characters, and no space or '?' is
				// added; a negative count gives an empty label and a null label counts as empty,
				// so "days" cut to 1 gives "d".
				return GetDurationAsString() + l_type.Substring(0, Math.Max(0, Math.Min(NoOfChars, l_type.Length)));
			}
			else
			{
				string l_type = GetTypeAsString();
				return GetDurationAsString() + l_type.Substring(0, Math.Max(0, Math.Min(NoOfChars, l_type.Length)));
			}
		}

		/// <summary>
		/// This ToString will choose based on UseScheduleUnits to return the schedule or non schedule units
		/// </summary>
		/// <returns></returns>
		public string ToString(bool UseScheduleUnits)
		{
			string l_value = "";
			if (UseScheduleUnits)
			{
				// Reinterprets the raw stored value, truncated to a whole number, under the
				// schedule's default units and drops the estimated flag.
				MPPDuration Dur = new MPPDuration(m_file, (int)m_mppvalue, (int)m_file.Options.Schedule.DurationTypeUnits, false);
				l_value = Dur.ToString();
			}
			else
				l_value = this.ToString();

			return l_value;
		}


		/// <summary>
		/// Returns a duration value as the XML format needs it.  If VAR is passed in it will
		/// return the work duration as it should be when there is a flag in the rtf that shows we should recalculate
		/// </summary>
		/// <returns></returns>
		public string ToString(string XMLString)
		{
			int l_seconds = 0;
			int l_minutes = 0;
			int l_hours = 0;
			decimal l_duration;
			string l_result = "";
			// PT reads m_duration in the schedule's default units rather than m_type, keeps whole
			// minutes and always writes zero seconds. 2.5 hours gives "PT2H30M0S", 1.5 days at 8
			// hours per day gives "PT12H0M0S", and other default units give "PT0H0M0S".
			if (XMLString == "PT")
			{
				switch (m_file.Options.Schedule.DurationTypeUnits)
				{
					case TimeUnitsEnum.HOURS:
						l_hours = (int)m_duration;
						l_minutes = (int)(((m_duration - l_hours) * 60));
						break;
					case TimeUnitsEnum.DAYS:
						l_duration = m_duration * System.Convert.ToDecimal(m_file.DefaultSettings.DefaultHoursInDay);
						l_hours = (int)l_duration;
						l_minutes = (int)(((l_duration - l_hours) * 60));
						break;
					default:
						break;
				}
				l_result = "PT" + l_hours + "H" + l_minutes + "M" + l_seconds + "S";
			}
			else if (XMLString == "VAR")
			{
				// The amount in minutes gets the literal "000.00" appended as text, so 2 hours
				// gives "120000.00", and 2 days of 8 hours give "960000.00".
				switch (m_file.Options.Schedule.WorkTypeUnits)
				{
					case TimeUnitsEnum.HOURS:
						l_duration = m_duration * 60;
						break;
					case TimeUnitsEnum.DAYS:
						l_duration = m_duration * System.Convert.ToDecimal(m_file.DefaultSettings.DefaultHoursInDay) * 60;
						break;
					default:
						l_duration = 0;
						break;
				}
				l_result = l_duration + "000.00";
			}

			// Any argument other than "PT" or "VAR" yields an empty string.
			return l_result;
		}

		/// <summary>
		/// Normal to String for the MPPDuration
		/// </summary>
		/// <returns></returns>
		public string ToString(Lang lang)
		{
			// Same layout as ToString(), but with the given table; a null table gives an empty
			// string rather than English labels.
			if (lang == null || m_file == null)
				return "";

			string l_units = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel ? " " : "");
			string l_estimated = (m_estimated ? "?" : "");
			return GetDurationAsString() + l_units + GetTypeAsString(lang) + l_estimated;
		}

		public string GetTypeAsString()
		{
			// English labels are singular only when the amount is exactly 1, so 0 and 1.5 take the
			// plural; days and any unlisted unit share the day labels.
			switch (m_type)
			{
				case TimeUnitsEnum.MINUTES:
				case TimeUnitsEnum.ELAPSED_MINUTES:
					return ((m_duration == 1) ? "min" : "mins");
				case TimeUnitsEnum.HOURS:
				case TimeUnitsEnum.ELAPSED_HOURS:
					return ((m_duration == 1) ? "hr" : "hrs");
				case TimeUnitsEnum.WEEKS:
				case TimeUnitsEnum.ELAPSED_WEEKS:
					return ((m_duration == 1) ? "wk" : "wks");
				case TimeUnitsEnum.MONTHS:
				case TimeUnitsEnum.ELAPSED_MONTHS:
					return ((m_duration == 1) ? "mon" : "mons");
				case TimeUnitsEnum.YEARS:
				case TimeUnitsEnum.ELAPSED_YEARS:
					return ((m_duration == 1) ? "yr" : "yrs");
				case TimeUnitsEnum.DAYS:
				case TimeUnitsEnum.ELAPSED_DAYS:
				default:
					return ((m_duration == 1) ? "day" : "days");
			}
		}

		private string GetTypeAsString(Lang lang)
		{
			if (lang == null || m_file == null)
				return "";

			// Builds the key from the unit family's TimeUnits option and a suffix, with an E for
			// elapsed units. If TimeUnits_Hours prints as 1, then 2 hours looks up "kDate_1_Hrs".
			// The same keys without the E are the ones the parsing constructor searches for.
			switch (m_type)
			{
				case TimeUnitsEnum.MINUTES:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes.ToString() + "_Min") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes.ToString() + "_Mins"));
				case TimeUnitsEnum.ELAPSED_MINUTES:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes.ToString() + "_EMin") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes.ToString() + "_EMins"));
				case TimeUnitsEnum.HOURS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours.ToString() + "_Hr") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours.ToString() + "_Hrs"));
				case TimeUnitsEnum.ELAPSED_HOURS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours.ToString() + "_EHr") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours.ToString() + "_EHrs"));
				case TimeUnitsEnum.WEEKS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks.ToString() + "_Wk") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks.ToString() + "_Wks"));
				case TimeUnitsEnum.ELAPSED_WEEKS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks.ToString() + "_EWk") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks.ToString() + "_EWks"));
				case TimeUnitsEnum.MONTHS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months.ToString() + "_Mon") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months.ToString() + "_Mons"));
				case TimeUnitsEnum.ELAPSED_MONTHS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months.ToString() + "_EMon") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months.ToString() + "_EMons"));
				case TimeUnitsEnum.YEARS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years.ToString() + "_Yr") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years.ToString() + "_Yrs"));
				case TimeUnitsEnum.ELAPSED_YEARS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years.ToString() + "_EYr") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years.ToString() + "_EYrs"));
				case TimeUnitsEnum.DAYS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days.ToString() + "_Day") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days.ToString() + "_Days"));
				case TimeUnitsEnum.ELAPSED_DAYS:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days.ToString() + "_EDay") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days.ToString() + "_EDays"));
				default:
					return ((m_duration == 1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days.ToString() + "_Day") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days.ToString() + "_Days"));
			}
		}

		public string GetDurationAsString()
		{
			// Formats the amount with MPPUtility.FormatNumber and the file's CurrencyFormat, so
			// m_file must not be null here.
			return MPPUtility.FormatNumber(m_duration, m_file.CurrencyFormat);
		}

		public static MPPDuration operator+(MPPDuration _mppdur1, MPPDuration _mppdur2)
		{
			// Adds the amounts without converting units and keeps the left operand's file and
			// units, so 2 days plus 4 hours gives 6 days. The sum is estimated if either side is,
			// and its raw value is recomputed from the new amount.
			return new MPPDuration(_mppdur1.ParentFile, _mppdur1.Duration + _mppdur2.Duration, _mppdur1.Type, _mppdur1.Estimated || _mppdur2.Estimated);
		}

		public static MPPDuration operator-(MPPDuration _mppdur1, MPPDuration _mppdur2)
		{
			// The difference is never marked estimated, whatever the operands.
			return new MPPDuration(_mppdur1.ParentFile, _mppdur1.Duration - _mppdur2.Duration, _mppdur1.Type);
		}

		public static MPPDuration operator*(MPPDuration _mppdur1, decimal _mppdur2)
		{
			// Scales the amount in the left operand's units and keeps its estimated flag; 3 days ×
			// 0.5 gives 1.5 days.
			return new MPPDuration(_mppdur1.ParentFile, _mppdur1.Duration * _mppdur2, _mppdur1.Type, _mppdur1.Estimated);
		}
	}
}
