using System;
using System.Globalization;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The currency options of a project: symbol, its placement (0 before the amount, 1 after,
    /// 2 before with a space, 3 after with a space, as MPPFile.UpdateCurrencyFormat applies it),
    /// decimal digits and the ISO currency code.
    /// </summary>
    [Serializable]
    public class CurrencySettings : MPXRecord
    {
        /// <summary>
        /// ISO 4217 currency codes in alphabetical order, as MS Project lists them; project XML
        /// refers to a currency by its index here.
        /// </summary>
        public static readonly string[] CURRENCIES =
        {
            "AED", "AFN", "ALL", "AMD", "ANG", "AOA", "ARS", "AUD", "AWG", "AZN", "BAM", "BBD", "BDT",
            "BGN", "BHD", "BIF", "BMD", "BND", "BOB", "BRL", "BSD", "BTN", "BWP", "BYN", "BZD", "CAD",
            "CDF", "CHF", "CLP", "CNY", "COP", "CRC", "CUP", "CVE", "CZK", "DJF", "DKK", "DOP", "DZD",
            "EGP", "ERN", "ETB", "EUR", "FJD", "FKP", "GBP", "GEL", "GHS", "GIP", "GMD", "GNF", "GTQ",
            "GYD", "HKD", "HNL", "HRK", "HTG", "HUF", "IDR", "ILS", "INR", "IQD", "IRR", "ISK", "JMD",
            "JOD", "JPY", "KES", "KGS", "KHR", "KMF", "KPW", "KRW", "KWD", "KYD", "KZT", "LAK", "LBP",
            "LKR", "LRD", "LSL", "LYD", "MAD", "MDL", "MGA", "MKD", "MMK", "MNT", "MOP", "MRU", "MUR",
            "MVR", "MWK", "MXN", "MYR", "MZN", "NAD", "NGN", "NIO", "NOK", "NPR", "NZD", "OMR", "PAB",
            "PEN", "PGK", "PHP", "PKR", "PLN", "PYG", "QAR", "RON", "RSD", "RUB", "RWF", "SAR", "SBD",
            "SCR", "SDG", "SEK", "SGD", "SHP", "SLL", "SOS", "SRD", "SSP", "STN", "SYP", "SZL", "THB",
            "TJS", "TMT", "TND", "TOP", "TRY", "TTD", "TWD", "TZS", "UAH", "UGX", "USD", "UYU", "UZS",
            "VES", "VND", "VUV", "WST", "XAF", "XCD", "XOF", "XPF", "YER", "ZAR", "ZMW", "ZWL"
        };

        public CurrencySettings(MPPFile file)
            : base(file, 0)
        {
            CurrencySymbol = "$";
            SymbolPosition = 0;
            CurrencyDigits = 2;
            CurrencyName = "USD";
        }

        public string CurrencySymbol { get; set; }

        public int SymbolPosition { get; set; }

        public int CurrencyDigits { get; set; }

        /// <summary>The ISO code of the currency, for example USD.</summary>
        public string CurrencyName { get; set; }

        public void setCurrencyName(string name)
        {
            CurrencyName = name;
        }

        /// <summary>
        /// Takes the values of an MPX currency record: symbol, placement, digits. MPX numbers the
        /// placements differently (0 after, 1 before, 2 after with a space, 3 before with a space).
        /// </summary>
        public void update(Record record)
        {
            if (record.getString(0) != null)
            {
                CurrencySymbol = record.getString(0);
            }
            int position;
            if (int.TryParse(record.getString(1), out position) && position >= 0 && position <= 3)
            {
                SymbolPosition = new int[] { 1, 0, 3, 2 }[position];
            }
            int digits;
            if (int.TryParse(record.getString(2), out digits))
            {
                CurrencyDigits = digits;
            }
        }
    }

    /// <summary>
    /// The scheduling defaults of a project: working hours per day and week, days per month,
    /// default units, rates and task type. The readers write through the setXxx properties,
    /// which stand for the same values as the properties without the prefix.
    /// </summary>
    [Serializable]
    public class DefaultSettings : MPXRecord
    {
        public DefaultSettings(MPPFile file)
            : base(file, 0)
        {
            DefaultHoursInDay = 8;
            DefaultHoursInWeek = 40;
            DefaultDaysPerMonth = 20;
            DefaultDurationUnits = TimeUnitsEnum.DAYS;
            DefaultWorkUnits = TimeUnit.Hours;
            DefaultStandardRate = new MPXRate(0, TimeUnit.Hours);
            DefaultOvertimeRate = new MPXRate(0, TimeUnit.Hours);
            DefaultTaskType = MPPTaskTypeEnum.FIXED_UNITS;
            SplitInProgressTasks = true;
            UpdatingTaskStatusUpdatesResourceStatus = true;
        }

        public float DefaultHoursInDay { get; set; }

        public float DefaultHoursInWeek { get; set; }

        public float DefaultDaysPerMonth { get; set; }

        public TimeUnitsEnum DefaultDurationUnits { get; set; }

        /// <summary>The default work unit as the source stores it.</summary>
        public int DefaultWorkUnits { get; set; }

        internal MPXRate DefaultStandardRate { get; set; }

        internal MPXRate DefaultOvertimeRate { get; set; }

        public MPPTaskTypeEnum DefaultTaskType { get; set; }

        public bool SplitInProgressTasks { get; set; }

        public bool UpdatingTaskStatusUpdatesResourceStatus { get; set; }

        public float setDefaultHoursInDay { get { return DefaultHoursInDay; } set { DefaultHoursInDay = value; } }

        public float setDefaultHoursInWeek { get { return DefaultHoursInWeek; } set { DefaultHoursInWeek = value; } }

        public float setDefaultDaysPerMonth { get { return DefaultDaysPerMonth; } set { DefaultDaysPerMonth = value; } }

        public TimeUnitsEnum setDefaultDurationUnits { get { return DefaultDurationUnits; } set { DefaultDurationUnits = value; } }

        public int setDefaultWorkUnits { get { return DefaultWorkUnits; } set { DefaultWorkUnits = value; } }

        internal MPXRate setDefaultStandardRate { get { return DefaultStandardRate; } set { DefaultStandardRate = value; } }

        internal MPXRate setDefaultOvertimeRate { get { return DefaultOvertimeRate; } set { DefaultOvertimeRate = value; } }

        public bool setSplitInProgressTasks { get { return SplitInProgressTasks; } set { SplitInProgressTasks = value; } }

        public bool setUpdatingTaskStatusUpdatesResourceStatus { get { return UpdatingTaskStatusUpdatesResourceStatus; } set { UpdatingTaskStatusUpdatesResourceStatus = value; } }

        /// <summary>
        /// Takes the values of an MPX default settings record: duration units, duration type,
        /// work units, hours per day, hours per week, standard rate, overtime rate, "updating task
        /// status updates resource status" and "split in-progress tasks".
        /// </summary>
        public void update(Record record)
        {
            int units;
            if (int.TryParse(record.getString(0), out units))
            {
                TimeUnitsEnum[] durationUnits = { TimeUnitsEnum.MINUTES, TimeUnitsEnum.HOURS, TimeUnitsEnum.DAYS, TimeUnitsEnum.WEEKS };
                if (units >= 0 && units < durationUnits.Length)
                {
                    DefaultDurationUnits = durationUnits[units];
                }
            }
            if (int.TryParse(record.getString(2), out units))
            {
                DefaultWorkUnits = units;
            }
            float hours;
            if (float.TryParse(record.getString(3), NumberStyles.Float, CultureInfo.InvariantCulture, out hours))
            {
                DefaultHoursInDay = hours;
            }
            if (float.TryParse(record.getString(4), NumberStyles.Float, CultureInfo.InvariantCulture, out hours))
            {
                DefaultHoursInWeek = hours;
            }
            if (record.getString(5) != null)
            {
                DefaultStandardRate = new MPXRate(ParentFile, record.getString(5));
            }
            if (record.getString(6) != null)
            {
                DefaultOvertimeRate = new MPXRate(ParentFile, record.getString(6));
            }
            if (record.getString(7) != null)
            {
                UpdatingTaskStatusUpdatesResourceStatus = record.getString(7) == "1";
            }
            if (record.getString(8) != null)
            {
                SplitInProgressTasks = record.getString(8) == "1";
            }
        }
    }

    /// <summary>
    /// The default start and end of a working day (only the time of day matters).
    /// </summary>
    [Serializable]
    public class DateTimeSettings : MPXRecord
    {
        public DateTimeSettings(MPPFile file)
            : base(file, 0)
        {
            DefaultStartTimeAsDate = new DateTime(1, 1, 1, 8, 0, 0);
            DefaultEndTimeAsDate = new DateTime(1, 1, 1, 17, 0, 0);
        }

        public DateTime DefaultStartTimeAsDate { get; set; }

        public DateTime DefaultEndTimeAsDate { get; set; }

        public DateTime setDefaultStartTime { get { return DefaultStartTimeAsDate; } set { DefaultStartTimeAsDate = value; } }

        public DateTime setDefaultEndTime { get { return DefaultEndTimeAsDate; } set { DefaultEndTimeAsDate = value; } }

        /// <summary>
        /// Takes the default start time of an MPX date and time record (its third field, minutes
        /// after midnight or a time of day).
        /// </summary>
        public void update(Record record)
        {
            string text = record.getString(2);
            int minutes;
            DateTime time;
            if (int.TryParse(text, out minutes))
            {
                DefaultStartTimeAsDate = new DateTime(1, 1, 1).AddMinutes(minutes);
            }
            else if (text != null && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                DefaultStartTimeAsDate = new DateTime(1, 1, 1).Add(time.TimeOfDay);
            }
        }
    }
}
