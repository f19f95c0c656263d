/*
 * Holds a cost per time unit for a project file, such as an amount per hour. It can be built from
 * a decimal with an explicit unit, from a double using the file's default work unit or a raw unit
 * code, or by parsing text. The text parse strips the currency symbol and "/" and then looks for a
 * unit label from the file's language table. ToString prints the cost in the file's currency
 * format, followed by "/" and a unit label unless HasUnits is false.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
  [Serializable]
  public class MPPRate
  {
    /// <summary>
    /// The low five bits of a raw unit code select the unit, as in GetTimeUnits.
    /// </summary>
    private const int DURATION_UNITS_MASK = 0x1f;
    private decimal m_cost;
    private TimeUnitsEnum m_type;
    private MPPFile m_file;
    
    public decimal Cost
    {
      get { return m_cost; }
      set { m_cost = value; }
    }

    public MPPFile ParentFile
    {
      get { return m_file; }
    }

    public TimeUnitsEnum Type
    {
      get { return m_type; }
      set { m_type = value; }
    }

    /// <summary>
    /// Only the constructor with HasTimeUnits can set this to false; when it is false, ToString
    /// prints the cost alone.
    /// </summary>
    private bool HasUnits = true;

    public MPPRate(MPPFile _file, decimal _cost, TimeUnitsEnum _type)
    {
      m_file = _file;
          m_cost = _cost;
      m_type = _type;
    }

    public MPPRate(MPPFile _file, double _mppcost)
    {
      m_file = _file;
      m_cost = (decimal)_mppcost;
      // Without a unit code, the rate takes the file's default work unit.
      m_type = m_file.Options.Schedule.WorkTypeUnits;
    }

    public MPPRate(MPPFile _file, double _mppcost, bool HasTimeUnits)
    {
      m_file = _file;
      m_cost = (decimal)_mppcost;
      m_type = m_file.Options.Schedule.WorkTypeUnits;
      HasUnits = HasTimeUnits;
    }

    public MPPRate(MPPFile _file, double _mppcost, int _type)
    {
      m_file = _file;
      m_cost = (decimal)_mppcost;
      m_type = GetTimeUnits(_type);
    }

    /// <summary>
    /// Text that parses as a plain number after stripping is taken as a rate per hour. Otherwise
    /// the loop finds the first label present and parses what remains. Example: "$12.50/hr", with
    /// "$" as the symbol and "hr" as the hours label, becomes "12.50hr", then 12.50 per hour. If no
    /// label matches, cost and unit keep their default values; if the remainder is not a number,
    /// decimal.Parse throws.
    /// </summary>
    public MPPRate(MPPFile _file, string _mppcost)
    {
      m_file = _file;
      _mppcost = _mppcost.Replace(_file.CurrencySettings.CurrencySymbol, "");
      _mppcost = _mppcost.Replace("/", "");
      decimal holderDecimal;
      if (decimal.TryParse(_mppcost, out holderDecimal))
      {
        m_type = TimeUnitsEnum.HOURS;
        m_cost = holderDecimal;
        return;
      }

      // Label variants are tried from 2 down to 0, so a higher variant wins when several match.
      // Within each variant the plural key is checked before the singular one, so a singular label
      // that is part of its plural cannot strip only part of the plural.
      for (int i = 2; i >= 0; i--)
      {
        if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Mins")))
        {
          m_type = TimeUnitsEnum.MINUTES;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Mins"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Min")))
        {
          m_type = TimeUnitsEnum.MINUTES;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Min"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Hrs")))
        {
          m_type = TimeUnitsEnum.HOURS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Hrs"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Hr")))
        {
          m_type = TimeUnitsEnum.HOURS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Hr"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Wks")))
        {
          m_type = TimeUnitsEnum.WEEKS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Wks"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Wk")))
        {
          m_type = TimeUnitsEnum.WEEKS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Wk"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Mons")))
        {
          m_type = TimeUnitsEnum.MONTHS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Mons"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Mon")))
        {
          m_type = TimeUnitsEnum.MONTHS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Mon"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Yrs")))
        {
          m_type = TimeUnitsEnum.YEARS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Yrs"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Yr")))
        {
          m_type = TimeUnitsEnum.YEARS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Yr"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Days")))
        {
          m_type = TimeUnitsEnum.DAYS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Days"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
        else if (_mppcost.Contains(_file.Lang.ValueForKey("kDate_" + i + "_Day")))
        {
          m_type = TimeUnitsEnum.DAYS;
          _mppcost = _mppcost.Replace(_file.Lang.ValueForKey("kDate_" + i + "_Day"), "");
          m_cost = decimal.Parse(_mppcost);
          return;
        }
      }
    }

    /// <summary>
    /// Codes 3 to 12 map to units, and anything else falls back to the file's default duration
    /// unit, so m_file must be set before this is called.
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
    /// Returns "" without a file. For example, 12.5 per hour in a currency format using "$" prints
    /// "$12.50/hr".
    /// </summary>
    public override string ToString()
    {
      if (m_file == null)
      {
        return "";
      }
      else
      {
        return GetCostAsString() + (this.HasUnits ? "/" + GetTypeAsString() : "");
      }
    }

    /// <summary>
    /// A null language falls back to the English labels of ToString() instead of returning "".
    /// </summary>
    public string ToString(Lang lang)
    {
      if (m_file == null)
      {
        return "";
      }
      else
      {
        if (lang == null)
        {
          return ToString();
        }
        return GetCostAsString() + (this.HasUnits ? "/" + GetTypeAsString(lang) : "");
      }
    }

    /// <summary>
    /// Labels are always singular because the rate is per one unit. DAYS and any unit not listed
    /// give "day".
    /// </summary>
    private string GetTypeAsString()
    {
      switch (m_type)
      {
        case TimeUnitsEnum.MINUTES:
        case TimeUnitsEnum.ELAPSED_MINUTES:
          return "min";

        case TimeUnitsEnum.HOURS:
        case TimeUnitsEnum.ELAPSED_HOURS:
          return "hr";

        case TimeUnitsEnum.WEEKS:
        case TimeUnitsEnum.ELAPSED_WEEKS:
          return "wk";

        case TimeUnitsEnum.MONTHS:
        case TimeUnitsEnum.ELAPSED_MONTHS:
          return "mon";

        case TimeUnitsEnum.YEARS:
        case TimeUnitsEnum.ELAPSED_YEARS:
          return "yr";

        default:
          return "day";
      }
    }

    /// <summary>
    /// Keys are built from "kDate_", the file's label variant for the unit and a singular suffix,
    /// such as "kDate_1_Hr".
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
          return lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Minutes + "_Min");
        case TimeUnitsEnum.HOURS:
        case TimeUnitsEnum.ELAPSED_HOURS:
          return lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Hours + "_Hr");
        case TimeUnitsEnum.WEEKS:
        case TimeUnitsEnum.ELAPSED_WEEKS:
          return lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Weeks + "_Wk");
        case TimeUnitsEnum.MONTHS:
        case TimeUnitsEnum.ELAPSED_MONTHS:
          return lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Months + "_Mon");
        case TimeUnitsEnum.YEARS:
        case TimeUnitsEnum.ELAPSED_YEARS:
          return lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Years + "_Yr");
        default:
          return lang.ValueForKey("kDate_" + m_file.Options.Edit.TimeUnits_Days + "_Day");
      }
    }

    private string GetCostAsString()
    {
      return m_cost.ToString("C", m_file.CurrencyFormat);
    }
  }
}
