/*
 * Holds a duration amount together with its time unit for a project file, either set at once from
 * a raw value counted in tenths of a minute, copied from an MPPDuration built from a TimeSpan, or
 * worked out lazily from two dates measured over a calendar. The date-based constructor leaves the
 * amount uncomputed, so the first read of Duration runs the date calculation and caches the
 * result. The ToString overloads print the amount in the file's number format, followed by an
 * English or language-table unit label and a "?" when estimated. The minus operator subtracts two
 * amounts and keeps the first operand's unit.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
  [Serializable]
  public class MPPDurationVariance
  {
    /// <summary>
    /// Only the low five bits of a raw unit code pick the unit; for example 0x25 &amp; 0x1f = 5,
    /// which maps to HOURS.
    /// </summary>
    private const int DURATION_UNITS_MASK = 0x1f;

    /// <summary>
    /// Amount expressed in m_type units; for a date-based instance it stays 0 until Duration is
    /// first read.
    /// </summary>
    private decimal m_duration = 0;
    private MPPDate m_date1;
    private MPPDate m_date2;
    private MPXCalendar m_cal;
    private TimeUnitsEnum m_type;
    private MPPFile m_file;
    private bool m_estimated;
    /// <summary>
    /// False only while the amount still has to be derived from m_date1, m_date2 and m_cal; the raw
    /// and TimeSpan constructors set it to true.
    /// </summary>
    private bool m_IsCalculated = false;

    public decimal Duration
    {
      get
      {
        // Lazy step: the date calculation runs once, and later reads return the cached value.
        if (!m_IsCalculated)
        {
          m_duration = GetDuration();
          m_IsCalculated = true;
        }
        return m_duration;
      }
    }

    public MPPFile ParentFile
    {
      get { return m_file; }
    }

    public TimeUnitsEnum Type
    {
      get { return m_type; }
    }

    public bool Estimated
    {
      get { return m_estimated; }
    }

    /// <summary>
    /// m_file is assigned first because GetTimeUnits may fall back to the file's default unit, and
    /// m_type must be set before GetDuration switches on it. Example: raw 4800 with code 5 gives
    /// HOURS, and 4800 / 600 = 8 hours.
    /// </summary>
    public MPPDurationVariance(MPPFile _file, int _mppduration, int _type)
    {
      m_file = _file;
      m_type = GetTimeUnits(_type);
      m_IsCalculated = true;
      m_duration = GetDuration(_mppduration);
      m_estimated = false;
    }

    public MPPDurationVariance(MPPFile _file, TimeSpan _duration)
    {
      MPPDuration dur = new MPPDuration(_file, _duration);
      m_file = _file;
      m_type = dur.Type;
      m_IsCalculated = true;
      m_duration = dur.Duration;
      m_estimated = false;
    }

    public MPPDurationVariance(MPPFile _file, string _mppduration)
    {

    }

    /// <summary>
    /// Stores the inputs only; nothing is computed until Duration is read.
    /// </summary>
    public MPPDurationVariance(MPPFile _file, MPPDate _date1, MPPDate _date2, MPXCalendar _cal, int _type)
    {
      m_file = _file;
      m_type = GetTimeUnits(_type);
      m_estimated = false;
      m_date1 = _date1;
      m_date2 = _date2;
      m_cal = _cal;
    }

    /// <summary>
    /// Codes 3 to 12 map to units in pairs of working and elapsed; any other code falls back to the
    /// file's default schedule duration unit.
    /// </summary>
    private TimeUnitsEnum GetTimeUnits(int _type)
    {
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

    /// <summary>
    /// Returns 0 unless both dates are valid and a calendar is present. The calendar interval is
    /// treated as hours and divided by hours per day to give days, then scaled to m_type. Example
    /// with 8 hours per day and 40 per week: an interval of 16 hours is 2 days, which is 0.4 weeks
    /// or 0.1 months, since a month counts as 20 days. YEARS, PERCENT and other units give 0.
    /// </summary>
    private decimal GetDuration()
    {
      if (m_date1.IsValid() && m_date2.IsValid() && m_cal != null)
      {
        decimal sixty = new decimal(60);
        decimal one = new decimal(1);
        decimal hoursInDay;
        decimal minsInDay;
        decimal weeksInDay;
        decimal monthsInDay;
        hoursInDay = (decimal)(m_file.DefaultSettings.DefaultHoursInDay) * one;
        minsInDay = hoursInDay * sixty;
        weeksInDay = hoursInDay / (decimal)(m_file.DefaultSettings.DefaultHoursInWeek);
        monthsInDay = one / new decimal(20);

        decimal duration;
        decimal totalDays = ((decimal)(m_cal.GetIntervalDuration(m_date1.Date, m_date2.Date))) / hoursInDay;
        duration = totalDays;
        // The sign is flipped when the first date is earlier, so the result is positive only when
        // m_date1 falls after m_date2.
        if (m_date1.Ticks < m_date2.Ticks)
        {
          duration = -duration;
        }
        decimal ret = new decimal(0);

        switch (this.m_type)
        {
          case TimeUnitsEnum.MINUTES:
          case TimeUnitsEnum.ELAPSED_MINUTES:
            ret = duration * minsInDay;
            break;
          case TimeUnitsEnum.HOURS:
          case TimeUnitsEnum.ELAPSED_HOURS:
            ret = duration * hoursInDay;
            break;
          case TimeUnitsEnum.DAYS:
          case TimeUnitsEnum.ELAPSED_DAYS:
            ret = duration * one;
            break;
          case TimeUnitsEnum.WEEKS:
          case TimeUnitsEnum.ELAPSED_WEEKS:
            ret = duration * weeksInDay;
            break;
          case TimeUnitsEnum.MONTHS:
          case TimeUnitsEnum.ELAPSED_MONTHS:
            ret = duration * monthsInDay;
            break;
          case TimeUnitsEnum.YEARS:
            break;
          case TimeUnitsEnum.PERCENT:
            break;
          default:
            break;
        }

        return ret;
      }
      else
      {
        return new decimal(0);
      }
    }

    /// <summary>
    /// Converts a raw value in tenths of a minute, using the file's hours per day and per week and
    /// 20 days per month. Example with 8 hours per day: a day is 4800 tenths, so 9600 gives 2 days.
    /// Units without a case, such as YEARS, give 0.
    /// </summary>
    private decimal GetDuration(decimal _mppvalue)
    {
      decimal tenthsOfMinute = new decimal(10);
      decimal tenthsOfHour = new decimal(600);
      decimal tenthsOfDay = (decimal)(m_file.DefaultSettings.DefaultHoursInDay) *
        tenthsOfHour;
      decimal tenthsOfWeek = (decimal)(m_file.DefaultSettings.DefaultHoursInWeek) *
        tenthsOfHour;
      decimal tenthsOfMonth = new decimal(20) * tenthsOfDay;

      decimal decRet = new decimal(0);
      switch (this.m_type)
      {
        case TimeUnitsEnum.MINUTES:
        case TimeUnitsEnum.ELAPSED_MINUTES:
          decRet = _mppvalue / tenthsOfMinute;
          break;
        case TimeUnitsEnum.HOURS:
        case TimeUnitsEnum.ELAPSED_HOURS:
          decRet = _mppvalue / tenthsOfHour;
          break;
        case TimeUnitsEnum.DAYS:
        case TimeUnitsEnum.ELAPSED_DAYS:
          decRet = _mppvalue / tenthsOfDay;
          break;
        case TimeUnitsEnum.WEEKS:
        case TimeUnitsEnum.ELAPSED_WEEKS:
          decRet = _mppvalue / tenthsOfWeek;
          break;
        case TimeUnitsEnum.MONTHS:
        case TimeUnitsEnum.ELAPSED_MONTHS:
          decRet = _mppvalue / tenthsOfMonth;
          break;
        default:
          break;
      }

      return decRet;
    }

    /// <summary>
    /// Returns "" without a file. Otherwise it uses language-table labels when the file has a Lang
    /// and fixed English abbreviations when it does not.
    /// </summary>
    public override string ToString()
    {
      if (m_file == null)
      {
        return "";
      }
      else
      {
        string spacebefore;
        string estimated;
        if (m_file.Lang != null)
        {
          spacebefore = m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel ? " " : "";
          estimated = m_estimated ? "?" : "";
          // GetDurationAsString runs first, and it reads Duration, which forces the lazy
          // calculation before GetTypeAsString compares m_duration with 1 to choose singular or
          // plural.
          return (GetDurationAsString() + spacebefore + GetTypeAsString(m_file.Lang) + estimated);
        }
        else
        {
          spacebefore = m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel ? " " : "";
          estimated = m_estimated ? "?" : "";
          return (GetDurationAsString() + spacebefore + GetTypeAsString() + estimated);
        }
      }
    }

    /// <summary>
    /// Returns "" when either the language or the file is missing.
    /// </summary>
    public string ToString(Lang lang)
    {
      if (lang == null || m_file == null)
      {
        return "";
      }
      else
      {
        string spacebefore = m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel ? " " : "";
        string estimated = m_estimated ? "?" : "";
        return (GetDurationAsString() + spacebefore + GetTypeAsString(lang) + estimated);
      }
    }
    /// <summary>
    /// "PT" gives hours and minutes with seconds always 0, and only HOURS and DAYS are converted,
    /// so any other unit prints PT0H0M0S. "VAR" gives a minute count chosen by the file's work
    /// unit, not by m_type, followed by the literal "000.00". Any other argument returns "". Both
    /// branches read m_duration directly, so a date-based instance reports 0 until Duration has
    /// been read.
    /// </summary>
    public string ToString(string XMLString)
    {
      int hours = 0,
      mins = 0,
      secs = 0;
      string ret = "";
      if (XMLString == "PT")
      {
        switch (m_type)
        {
          case TimeUnitsEnum.HOURS:
            // Casts truncate, so 2.75 hours gives 2 hours and 0.75 × 60 = 45 minutes.
            hours = (int)m_duration;
            mins = (int)((m_duration - hours) * 60);
            
            break;
          case TimeUnitsEnum.DAYS:
            // Days become hours through the file's hours per day; for example 1.5 days at 8 hours
            // gives PT12H0M0S.
            decimal hoursTot = m_duration * Convert.ToDecimal(m_file.DefaultSettings.DefaultHoursInDay);
            hours = (int)hoursTot;
            mins = (int)((hoursTot - hours) * 60);
            
            break;
        }
        ret = "PT" + hours.ToString() + "H" + mins.ToString() + "M" + secs.ToString() + "S";
      }
      else if (XMLString == "VAR")
      {
        decimal tot;
        switch (m_file.Options.Schedule.WorkTypeUnits)
        {
          case TimeUnitsEnum.HOURS:
            tot = m_duration * 60;
            break;
          case TimeUnitsEnum.DAYS:
            tot = m_duration * Convert.ToDecimal(m_file.DefaultSettings.DefaultHoursInDay) * 60;
            break;
          default:
            tot = new decimal(0);
            break;
        }
        ret = tot + "000.00";
      }

      return ret;
    }
    /// <summary>
    /// Singular is used only when the amount is exactly 1. DAYS and any unit not listed fall to
    /// "day" or "days".
    /// </summary>
    private string GetTypeAsString()
    {
      switch (m_type)
      {
        case TimeUnitsEnum.MINUTES:
        case TimeUnitsEnum.ELAPSED_MINUTES:
          return m_duration == new decimal(1) ? "min" : "mins";
        case TimeUnitsEnum.HOURS:
        case TimeUnitsEnum.ELAPSED_HOURS:
          return m_duration == new decimal(1) ? "hr" : "hrs";
        case TimeUnitsEnum.WEEKS:
        case TimeUnitsEnum.ELAPSED_WEEKS:
          return m_duration == new decimal(1) ? "wk" : "wks";
        case TimeUnitsEnum.MONTHS:
        case TimeUnitsEnum.ELAPSED_MONTHS:
          return m_duration == new decimal(1) ? "mon" : "mons";
        case TimeUnitsEnum.YEARS:
        case TimeUnitsEnum.ELAPSED_YEARS:
          return m_duration == new decimal(1) ? "yr" : "yrs";
        default:
          return m_duration == new decimal(1) ? "day" : "days";
      }
    }

    /// <summary>
    /// Keys are built from "kDate_", the file's chosen label variant for that unit, and a singular
    /// or plural suffix. For example, a TimeUnits_Hours setting of 1 with an amount of 2 looks up
    /// "kDate_1_Hrs".
    /// </summary>
    private string GetTypeAsString(Lang lang)
    {
      if (lang == null || m_file == null)
      {
        return "";
      }

      switch (m_type)
      {
        case TimeUnitsEnum.MINUTES:
        case TimeUnitsEnum.ELAPSED_MINUTES:
          return m_duration == new decimal(1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes + "_Min") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes + "_Mins");
        case TimeUnitsEnum.HOURS:
        case TimeUnitsEnum.ELAPSED_HOURS:
          return m_duration == new decimal(1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours + "_Hr") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours + "_Hrs");
        case TimeUnitsEnum.WEEKS:
        case TimeUnitsEnum.ELAPSED_WEEKS:
          return m_duration == new decimal(1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks + "_Wk") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks + "_Wks");
        case TimeUnitsEnum.MONTHS:
        case TimeUnitsEnum.ELAPSED_MONTHS:
          return m_duration == new decimal(1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months + "_Mon") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months + "_Mons");
        case TimeUnitsEnum.YEARS:
        case TimeUnitsEnum.ELAPSED_YEARS:
          return m_duration == new decimal(1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years + "_Yr") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years + "_Yrs");
        default:
          return m_duration == new decimal(1) ? lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days + "_Day") : lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days + "_Days");
      }
    }

    /// <summary>
    /// Reads the Duration property rather than the field, so it triggers the date calculation when
    /// that is still pending.
    /// </summary>
    private string GetDurationAsString()
    {
      return MPPUtility.FormatNumber(this.Duration, m_file.CurrencyFormat);
    }

    /// <summary>
    /// The difference is kept as is in the first operand's unit.
    /// </summary>
    public static MPPDurationVariance operator -(MPPDurationVariance _mppdur1, MPPDurationVariance _mppdur2)
    {
      // The constructor reads its int argument as a raw unit code and computes 0 from the raw
      // amount 0. The next two lines then set the unit and the difference directly. The second
      // amount is subtracted without unit conversion, so 3 days minus 4 hours gives -1 days.
      MPPDurationVariance ret = new MPPDurationVariance(_mppdur1.ParentFile, 0, (int)_mppdur1.Type);
      ret.m_type = _mppdur1.Type;
      ret.m_duration = _mppdur1.Duration - _mppdur2.Duration;
      return ret;
    }
  }
}
