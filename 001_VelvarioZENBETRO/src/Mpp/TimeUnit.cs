using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The time units of rates ("25/h") and of time-phased data, with the codes of the MPX
    /// format, the same as MPXDuration's: 0 minutes, 1 hours, 2 days, 3 weeks, 4 months, 6 years.
    /// </summary>
    internal static class TimeUnit
    {
        internal const int Minutes = MPXDuration.MINUTES;
        internal const int Hours = MPXDuration.HOURS;
        internal const int Days = MPXDuration.DAYS;
        internal const int Weeks = MPXDuration.WEEKS;
        internal const int Months = MPXDuration.MONTHS;
        internal const int Years = MPXDuration.YEARS;

        private static readonly int[] Codes = { Minutes, Hours, Days, Weeks, Months, Years };
        private static readonly string[] Labels = { "m", "h", "d", "w", "mo", "y" };
        // The label keys of the language file (singular; the plural adds an s), in the order of
        // Codes.
        private static readonly string[] Keys = { "Min", "Hr", "Day", "Wk", "Mon", "Yr" };

        /// <summary>
        /// Reads a unit label: the short labels m, h, d, w, mo, y (and min, hr, day, wk, mon, yr,
        /// with or without a plural s), or any of the file language's unit labels.
        /// </summary>
        internal static int parse(MPPFile file, string unit)
        {
            string u = (unit ?? "").Trim().ToLowerInvariant();
            for (int i = 0; i < Codes.Length; i++)
            {
                string key = Keys[i].ToLowerInvariant();
                if (u == Labels[i] || u == key || u == key + "s")
                {
                    return Codes[i];
                }
            }
            if (file != null && file.Lang != null)
            {
                for (int style = 0; style <= 2; style++)
                {
                    for (int i = 0; i < Codes.Length; i++)
                    {
                        string key = "kDate_" + style + "_" + Keys[i];
                        if (u == file.Lang.ValueForKey(key).Trim().ToLowerInvariant() ||
                            u == file.Lang.ValueForKey(key + "s").Trim().ToLowerInvariant())
                        {
                            return Codes[i];
                        }
                    }
                }
            }
            throw new FormatException("Unknown time unit: " + unit);
        }

        /// <summary>
        /// The short label of a unit code; an unknown code gives an empty string.
        /// </summary>
        internal static string format(int time)
        {
            int index = Array.IndexOf(Codes, time);
            return index < 0 ? "" : Labels[index];
        }
    }
}
