using System;
using System.Globalization;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// A plain amount of time in one unit, used for calendar arithmetic and for the time-phased
    /// work shown in the usage views. Unlike MPPDuration it holds no file; conversions between
    /// units use the standard working time of 8 hours a day, 40 hours a week and 20 days a month
    /// (elapsed units count whole clock days, 30-day months and 365-day years).
    /// </summary>
    [Serializable]
    public class MPXDuration
    {
        public const int MINUTES = 0;
        public const int HOURS = 1;
        public const int DAYS = 2;
        public const int WEEKS = 3;
        public const int MONTHS = 4;
        public const int PERCENT = 5;
        public const int YEARS = 6;
        public const int ELAPSED_MINUTES = 7;
        public const int ELAPSED_HOURS = 8;
        public const int ELAPSED_DAYS = 9;
        public const int ELAPSED_WEEKS = 10;
        public const int ELAPSED_MONTHS = 11;
        public const int ELAPSED_YEARS = 12;
        public const int ELAPSED_PERCENT = 13;

        // Minutes in one of each unit, indexed by the unit code. Percent has no length and keeps
        // its amount when converted.
        private static readonly double[] MinutesPerUnit =
        {
            1, 60, 8 * 60, 40 * 60, 20 * 8 * 60, 0, 52 * 40 * 60,
            1, 60, 24 * 60, 7 * 24 * 60, 30 * 24 * 60, 365 * 24 * 60, 0
        };

        private double m_duration;
        private int m_type;

        public MPXDuration(double duration, int type)
        {
            m_duration = duration;
            m_type = type;
        }

        /// <summary>
        /// Reads a duration typed as text, for example "3 days" or "2.5h", with the file's unit
        /// labels (see MPPDuration); a bare number is in the file's default duration units.
        /// </summary>
        public MPXDuration(MPPFile file, string duration)
        {
            MPPDuration parsed = new MPPDuration(file, duration);
            m_duration = (double)parsed.Duration;
            m_type = UnitCode(parsed.Type);
        }

        /// <summary>
        /// The MPX unit code of one of the file's time units (days for an unknown one).
        /// </summary>
        internal static int UnitCode(TimeUnitsEnum unit)
        {
            switch (unit)
            {
                case TimeUnitsEnum.MINUTES: return MINUTES;
                case TimeUnitsEnum.ELAPSED_MINUTES: return ELAPSED_MINUTES;
                case TimeUnitsEnum.HOURS: return HOURS;
                case TimeUnitsEnum.ELAPSED_HOURS: return ELAPSED_HOURS;
                case TimeUnitsEnum.ELAPSED_DAYS: return ELAPSED_DAYS;
                case TimeUnitsEnum.WEEKS: return WEEKS;
                case TimeUnitsEnum.ELAPSED_WEEKS: return ELAPSED_WEEKS;
                case TimeUnitsEnum.MONTHS: return MONTHS;
                case TimeUnitsEnum.ELAPSED_MONTHS: return ELAPSED_MONTHS;
                case TimeUnitsEnum.YEARS: return YEARS;
                case TimeUnitsEnum.ELAPSED_YEARS: return ELAPSED_YEARS;
                case TimeUnitsEnum.PERCENT: return PERCENT;
                default: return DAYS;
            }
        }

        public MPXDuration(MPXDuration duration)
        {
            m_duration = duration.m_duration;
            m_type = duration.m_type;
            Overallocated = duration.Overallocated;
            ResourceMaterialLabel = duration.ResourceMaterialLabel;
        }

        /// <summary>The amount, in the units of Type.</summary>
        public double Duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }

        /// <summary>The unit code (MINUTES ... ELAPSED_PERCENT).</summary>
        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>Set by the usage views when the work of an interval exceeds the resource.</summary>
        public bool Overallocated { get; set; }

        /// <summary>
        /// The label shown after the amount instead of a time unit, for material resources.
        /// Null for work.
        /// </summary>
        public string ResourceMaterialLabel { get; set; }

        /// <summary>
        /// The amount expressed in another unit.
        /// </summary>
        public double getDuration(int type)
        {
            if (type == m_type)
            {
                return m_duration;
            }
            double from = UnitLength(m_type);
            double to = UnitLength(type);
            if (from == 0 || to == 0)
            {
                return m_duration;
            }
            return m_duration * from / to;
        }

        /// <summary>
        /// A new duration holding this amount in another unit.
        /// </summary>
        public MPXDuration convertUnits(int type)
        {
            MPXDuration result = new MPXDuration(this);
            result.convertToUnits(type);
            return result;
        }

        /// <summary>
        /// Changes this duration to another unit, keeping its length.
        /// </summary>
        public MPXDuration convertToUnits(int type)
        {
            m_duration = getDuration(type);
            m_type = type;
            return this;
        }

        public override string ToString()
        {
            return FormatAmount() + (ResourceMaterialLabel ?? UnitLabel(m_type));
        }

        /// <summary>
        /// The amount followed by the unit label of the file's language and edit options, as
        /// MPPWork shows work; for a material resource the material label follows instead.
        /// </summary>
        public string ToString(Lang lang, MPPFile file)
        {
            if (ResourceMaterialLabel != null)
            {
                return (FormatAmount() + ResourceMaterialLabel).TrimEnd();
            }
            if (lang == null || file == null)
            {
                return ToString();
            }
            string key;
            int style;
            OptionsEdit edit = file.Options.Edit;
            switch (m_type)
            {
                case MINUTES:
                case ELAPSED_MINUTES:
                    key = "Min"; style = edit.TimeUnits_Minutes; break;
                case HOURS:
                case ELAPSED_HOURS:
                    key = "Hr"; style = edit.TimeUnits_Hours; break;
                case WEEKS:
                case ELAPSED_WEEKS:
                    key = "Wk"; style = edit.TimeUnits_Weeks; break;
                case MONTHS:
                case ELAPSED_MONTHS:
                    key = "Mon"; style = edit.TimeUnits_Months; break;
                case YEARS:
                case ELAPSED_YEARS:
                    key = "Yr"; style = edit.TimeUnits_Years; break;
                case PERCENT:
                case ELAPSED_PERCENT:
                    return FormatAmount() + "%";
                default:
                    key = "Day"; style = edit.TimeUnits_Days; break;
            }
            string label = lang.ValueForKey("kDate_" + style + "_" + key + (m_duration == 1 ? "" : "s"));
            return FormatAmount() + (edit.TimeUnits_AddSpaceBeforeLabel ? " " : "") + label;
        }

        private static double UnitLength(int type)
        {
            return (type >= 0 && type < MinutesPerUnit.Length) ? MinutesPerUnit[type] : 0;
        }

        private string FormatAmount()
        {
            return Math.Round(m_duration, 2).ToString("0.##", CultureInfo.CurrentCulture);
        }

        private static string UnitLabel(int type)
        {
            switch (type)
            {
                case MINUTES: return "m";
                case HOURS: return "h";
                case DAYS: return "d";
                case WEEKS: return "w";
                case MONTHS: return "mo";
                case PERCENT: return "%";
                case YEARS: return "y";
                case ELAPSED_MINUTES: return "em";
                case ELAPSED_HOURS: return "eh";
                case ELAPSED_DAYS: return "ed";
                case ELAPSED_WEEKS: return "ew";
                case ELAPSED_MONTHS: return "emo";
                case ELAPSED_YEARS: return "ey";
                default: return "e%";
            }
        }
    }

    /// <summary>
    /// The unit that the time-phased collections (AssignmentTPDCollection) give their interval
    /// totals in. Those totals are sums of MPXCalendar.GetIntervalDuration, which counts hours of
    /// working time, so the code is the one for hours.
    /// </summary>
    public static class MPXDurUOM
    {
        public const int Milliseconds = MPXDuration.HOURS;
    }

    /// <summary>
    /// Unit codes of MS Project XML (MSPDI) durations, which are the same as the file's codes.
    /// </summary>
    internal static class MSPDI
    {
        internal const int timeunit_type_minutes = 3;
    }
}
