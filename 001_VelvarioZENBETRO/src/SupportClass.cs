/*
 * Provides date, number and stream helpers, most of them keeping per-object state in static
 * Hashtables shared by every caller in the process. CalendarManager.manager holds a DateTime, and
 * later a DateTimeFormatInfo, for each Calendar object, and its readers create an entry set to the
 * current time on first use. DateTimeFormatManager.manager holds date and time patterns for each
 * DateTimeFormatInfo, and FormatDateTime joins them to format a date.
 * BufferedStreamManager.manager records a position for each Stream so that a later ResetMark call
 * can return it. TextNumberFormat builds .NET standard numeric format strings from a format type
 * and a decimal count.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;

internal class SupportClass {

    /// <summary>
    /// Joins the stored date and time patterns for this format object with a space, or the defaults
    /// when none are stored, and formats with that object's culture data. With a new
    /// DateTimeFormatInfo and no stored patterns, 5 March 2024 14:07:09 gives "5-Mar-24 2:07:09
    /// PM".
    /// </summary>
    internal static string FormatDateTime (DateTimeFormatInfo format, DateTime date) {
        string timePattern = DateTimeFormatManager.manager.GetTimeFormatPattern (format);
        string datePattern = DateTimeFormatManager.manager.GetDateFormatPattern (format);
        return date.ToString (datePattern + " " + timePattern, format);
    }

    /// <summary>
    /// Writes only the stack trace text, not the message or the exception type. StackTrace is null
    /// for an exception that was never thrown, and writing a null string writes nothing.
    /// </summary>
    internal static void WriteStackTrace (Exception throwable, TextWriter stream) {
        stream.Write (throwable.StackTrace);
        stream.Flush ();
    }

    public SupportClass () {
    }

    /// <summary>
    /// The field numbers 0 to 8 choose which part of the stored DateTime the Set and Get methods
    /// read or change.
    /// </summary>
    internal class CalendarManager {
        internal const int YEAR = 0;
        /// <summary>
        /// Months passed through this class are zero-based, with 0 for January, so Set adds one and
        /// Get subtracts one against DateTime.Month.
        /// </summary>
        internal const int MONTH = 1;
        internal const int DATE = 2;
        internal const int HOUR = 3;
        internal const int MINUTE = 4;
        internal const int SECOND = 5;
        internal const int MILLISECOND = 6;
        /// <summary>
        /// DAY_OF_MONTH behaves exactly like DATE, and HOUR_OF_DAY behaves like HOUR in Set; only
        /// Get treats HOUR differently.
        /// </summary>
        internal const int DAY_OF_MONTH = 7;
        internal const int HOUR_OF_DAY = 8;

        public CalendarManager () {
        }

        /// <summary>
        /// Entries are keyed by the Calendar object passed in, and a missing key reads as null
        /// through the indexer.
        /// </summary>
        internal static CalendarHashTable manager = new CalendarHashTable ();

        internal class CalendarHashTable : Hashtable {

            /// <summary>
            /// Reading a calendar that has no entry stores DateTime.Now and recurses once, and the
            /// second call finds the entry. Later reads return that same stored instant, not a
            /// fresh clock reading.
            /// </summary>
            internal DateTime GetDateTime (Calendar calendar) {
                if (this[calendar] != null) {
                    return ((CalendarProperties)this[calendar]).dateTime;
                }
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = DateTime.Now;
                // Add is reached only after the indexer returned null for this key, so Hashtable's
                // duplicate-key exception cannot occur here.
                Add (calendar, properties);
                return GetDateTime (calendar);
            }

            /// <summary>
            /// Replaces only the stored instant; a format object already on the entry is kept.
            /// </summary>
            internal void SetDateTime (Calendar calendar, DateTime date) {
                if (this[calendar] != null) {
                    ((CalendarProperties)this[calendar]).dateTime = date;
                    return;
                }
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = date;
                Add (calendar, properties);
            }

            /// <summary>
            /// Each field changes by adding the difference between the wanted value and the current
            /// one, so other fields stay put unless the step crosses a boundary. From 10 January,
            /// DATE 32 adds 22 days and gives 1 February. From 31 March, MONTH 1 adds -1 month, and
            /// AddMonths clamps the day to 29 February in a leap year.
            /// </summary>
            internal void Set (Calendar calendar, int field, int fieldValue) {
                if (this[calendar] != null) {
                    DateTime date = ((CalendarProperties)this[calendar]).dateTime;
                    // An unknown field number leaves the date unchanged, but the date is still
                    // written back.
                    switch (field) {
                        case DATE:
                            date = date.AddDays (fieldValue - date.Day);
                            break;
                        case HOUR:
                            date = date.AddHours (fieldValue - date.Hour);
                            break;
                        case MILLISECOND:
                            date = date.AddMilliseconds (fieldValue - date.Millisecond);
                            break;
                        case MINUTE:
                            date = date.AddMinutes (fieldValue - date.Minute);
                            break;
                        case MONTH:
                            // The +1 turns the zero-based month into DateTime's 1 to 12 before the
                            // difference is taken.
                            date = date.AddMonths (fieldValue + 1 - date.Month);
                            break;
                        case SECOND:
                            date = date.AddSeconds (fieldValue - date.Second);
                            break;
                        case YEAR:
                            date = date.AddYears (fieldValue - date.Year);
                            break;
                        case DAY_OF_MONTH:
                            date = date.AddDays (fieldValue - date.Day);
                            break;
                        case HOUR_OF_DAY:
                            date = date.AddHours (fieldValue - date.Hour);
                            break;
                    }
                    ((CalendarProperties)this[calendar]).dateTime = date;
                    return;
                }
                // With no entry, the single field is applied on top of the current time, so every
                // other field comes from the clock.
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = DateTime.Now;
                Add (calendar, properties);
                Set (calendar, field, fieldValue);
            }

            /// <summary>
            /// On an existing entry, the year, month and day are applied in that order and the time
            /// of day is kept. The day comes last so that a day clamped by AddMonths is
            /// overwritten. From 31 January 2023, Set(2024, 1, 15) gives 31 January 2024, then 29
            /// February 2024, then 15 February 2024.
            /// </summary>
            internal void Set (Calendar calendar, int year, int month, int day) {
                if (this[calendar] != null) {
                    Set (calendar, YEAR, year);
                    Set (calendar, MONTH, month);
                    Set (calendar, DATE, day);
                    return;
                }
                CalendarProperties properties = new CalendarProperties ();
                // A new entry is built directly at 00:00:00. DateTime's constructor throws
                // ArgumentOutOfRangeException for out-of-range parts, where the existing-entry
                // path rolls them into nearby months.
                properties.dateTime = new DateTime (year, month + 1, day);
                Add (calendar, properties);
            }

            /// <summary>
            /// Follows the same two paths as the date-only overload: an existing entry keeps its
            /// seconds and milliseconds, while a new entry gets zero seconds.
            /// </summary>
            internal void Set (Calendar calendar, int year, int month, int day, int hour, int minute) {
                if (this[calendar] != null) {
                    Set (calendar, YEAR, year);
                    Set (calendar, MONTH, month);
                    Set (calendar, DATE, day);
                    Set (calendar, HOUR, hour);
                    Set (calendar, MINUTE, minute);
                    return;
                }
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = new DateTime (year, month + 1, day, hour, minute, 0);
                Add (calendar, properties);
            }

            /// <summary>
            /// Uses the same two paths, with the second applied last on an existing entry; its
            /// milliseconds are kept.
            /// </summary>
            internal void Set (Calendar calendar, int year, int month, int day, int hour, int minute, int second) {
                if (this[calendar] != null) {
                    Set (calendar, YEAR, year);
                    Set (calendar, MONTH, month);
                    Set (calendar, DATE, day);
                    Set (calendar, HOUR, hour);
                    Set (calendar, MINUTE, minute);
                    Set (calendar, SECOND, second);
                    return;
                }
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = new DateTime (year, month + 1, day, hour, minute, second);
                Add (calendar, properties);
            }

            /// <summary>
            /// Missing entries are created from DateTime.Now first, so reading a field of an
            /// unknown calendar returns part of the current time.
            /// </summary>
            internal int Get (Calendar calendar, int field) {
                if (this[calendar] != null) {
                    DateTime date = ((CalendarProperties)this[calendar]).dateTime;
                    switch (field) {
                        case DATE:
                            return date.Day;
                        // HOUR returns hours 0 to 12 unchanged and maps 13 to 23 onto 1 to 11. So
                        // 15:00 gives 3, while midnight gives 0 and noon gives 12.
                        case HOUR:
                            int hour = date.Hour;
                            if (hour <= 12) {
                                return hour;
                            }
                            return hour - 12;
                        case MILLISECOND:
                            return date.Millisecond;
                        case MINUTE:
                            return date.Minute;
                        case MONTH:
                            return date.Month - 1;
                        case SECOND:
                            return date.Second;
                        case YEAR:
                            return date.Year;
                        case DAY_OF_MONTH:
                            return date.Day;
                        case HOUR_OF_DAY:
                            return date.Hour;
                        // An unknown field number reads as 0 instead of throwing.
                        default:
                            return 0;
                    }
                }
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = DateTime.Now;
                Add (calendar, properties);
                return Get (calendar, field);
            }

            /// <summary>
            /// Treats the value as milliseconds since 00:00 on 1 January of year 1, since one
            /// millisecond is 10,000 DateTime ticks; 1000 gives 00:00:01 on that day. Negative
            /// results or results past DateTime.MaxValue make the constructor throw
            /// ArgumentOutOfRangeException.
            /// </summary>
            internal void SetTimeInMilliseconds (Calendar calendar, long milliseconds) {
                if (this[calendar] != null) {
                    ((CalendarProperties)this[calendar]).dateTime = new DateTime (10000L * milliseconds);
                    return;
                }
                CalendarProperties properties = new CalendarProperties ();
                properties.dateTime = new DateTime (10000L * milliseconds);
                Add (calendar, properties);
            }

            internal DayOfWeek GetFirstDayOfWeek (Calendar calendar) {
                // An entry made by a date setter has no format object yet. That case falls through
                // to the code below, which gives the existing entry a format object.
                if (this[calendar] != null && ((CalendarProperties)this[calendar]).dateTimeFormat != null) {
                    return ((CalendarProperties)this[calendar]).dateTimeFormat.FirstDayOfWeek;
                }
                // Reusing an existing entry keeps its stored instant. Assigning through the
                // indexer instead of calling Add avoids the duplicate-key exception when the key
                // is already present.
                CalendarProperties properties = this[calendar] != null ? (CalendarProperties)this[calendar] : new CalendarProperties ();
                properties.dateTimeFormat = new DateTimeFormatInfo ();
                // Sunday is the starting value for any calendar whose entry has no format object
                // yet.
                properties.dateTimeFormat.FirstDayOfWeek = DayOfWeek.Sunday;
                this[calendar] = properties;
                return GetFirstDayOfWeek (calendar);
            }

            /// <summary>
            /// When the format object is missing, the first pass creates it and the recursive call
            /// stores the value on the second pass.
            /// </summary>
            internal void SetFirstDayOfWeek (Calendar calendar, DayOfWeek firstDayOfWeek) {
                if (this[calendar] != null && ((CalendarProperties)this[calendar]).dateTimeFormat != null) {
                    ((CalendarProperties)this[calendar]).dateTimeFormat.FirstDayOfWeek = firstDayOfWeek;
                    return;
                }
                CalendarProperties properties = this[calendar] != null ? (CalendarProperties)this[calendar] : new CalendarProperties ();
                properties.dateTimeFormat = new DateTimeFormatInfo ();
                this[calendar] = properties;
                SetFirstDayOfWeek (calendar, firstDayOfWeek);
            }

            /// <summary>
            /// Removes the whole entry, so the next read starts again from DateTime.Now and the
            /// first day of the week reverts to Sunday.
            /// </summary>
            internal void Clear (Calendar calendar) {
                if (this[calendar] != null) {
                    Remove (calendar);
                }
            }

            /// <summary>
            /// With an entry, the whole entry is removed whatever field is named. Without one, the
            /// field is set to 0 on the current time, which leaves a new entry behind; MINUTE gives
            /// the current time with minute 0.
            /// </summary>
            internal void Clear (Calendar calendar, int field) {
                if (this[calendar] != null) {
                    Remove (calendar);
                    return;
                }
                Set (calendar, field, 0);
            }

            public CalendarHashTable () {
            }

            /// <summary>
            /// Holds per-calendar state; dateTimeFormat stays null until a first-day-of-week method
            /// runs for that calendar.
            /// </summary>
            private class CalendarProperties {
                internal DateTime dateTime;
                internal DateTimeFormatInfo dateTimeFormat;

                public CalendarProperties () {
                }
            }
        }
    }

    internal class DateTimeFormatManager {

        public DateTimeFormatManager () {
        }

        /// <summary>
        /// Entries are keyed by the DateTimeFormatInfo object that FormatDateTime and the setters
        /// receive.
        /// </summary>
        internal static DateTimeFormatHashTable manager = new DateTimeFormatHashTable ();

        internal class DateTimeFormatHashTable : Hashtable {

            /// <summary>
            /// A new entry starts with the default time pattern, so setting only the date pattern
            /// still leaves a complete pattern for FormatDateTime.
            /// </summary>
            internal void SetDateFormatPattern (DateTimeFormatInfo format, string newPattern) {
                if (this[format] != null) {
                    ((DateTimeFormatProperties)this[format]).DateFormatPattern = newPattern;
                    return;
                }
                DateTimeFormatProperties properties = new DateTimeFormatProperties ();
                properties.DateFormatPattern = newPattern;
                Add (format, properties);
            }

            /// <summary>
            /// With no entry, the default is returned without creating one, so the getters never
            /// change the table.
            /// </summary>
            internal string GetDateFormatPattern (DateTimeFormatInfo format) {
                if (this[format] == null) {
                    return "d-MMM-yy";
                }
                return ((DateTimeFormatProperties)this[format]).DateFormatPattern;
            }

            internal void SetTimeFormatPattern (DateTimeFormatInfo format, string newPattern) {
                if (this[format] != null) {
                    ((DateTimeFormatProperties)this[format]).TimeFormatPattern = newPattern;
                    return;
                }
                DateTimeFormatProperties properties = new DateTimeFormatProperties ();
                properties.TimeFormatPattern = newPattern;
                Add (format, properties);
            }

            internal string GetTimeFormatPattern (DateTimeFormatInfo format) {
                if (this[format] == null) {
                    return "h:mm:ss tt";
                }
                return ((DateTimeFormatProperties)this[format]).TimeFormatPattern;
            }

            public DateTimeFormatHashTable () {
            }

            private class DateTimeFormatProperties {
                internal string DateFormatPattern = "d-MMM-yy";
                internal string TimeFormatPattern = "h:mm:ss tt";

                public DateTimeFormatProperties () {
                }
            }
        }
    }

    internal class BufferedStreamManager {

        public BufferedStreamManager () {
        }

        /// <summary>
        /// Entries are keyed by the Stream object and hold its marked position.
        /// </summary>
        internal static BufferedStreamsHashTable manager = new BufferedStreamsHashTable ();

        internal class BufferedStreamsHashTable : Hashtable {

            /// <summary>
            /// Returns the recorded position without seeking, so the caller must move the stream
            /// itself. With no mark, the current position is returned, which makes a seek to it a
            /// no-op. Reading Position throws NotSupportedException on streams that cannot seek.
            /// </summary>
            internal long ResetMark (Stream stream) {
                if (this[stream] != null) {
                    return ((StreamProperties)this[stream]).markposition;
                }
                return stream.Position;
            }

            /// <summary>
            /// Each call replaces the earlier mark, storing index as the limit next to the position
            /// read at the moment of the call.
            /// </summary>
            internal void MarkPosition (int index, Stream stream) {
                if (this[stream] == null) {
                    StreamProperties properties = new StreamProperties ();
                    properties.marklimit = index;
                    properties.markposition = stream.Position;
                    Add (stream, properties);
                    return;
                }
                ((StreamProperties)this[stream]).marklimit = index;
                ((StreamProperties)this[stream]).markposition = stream.Position;
            }

            public BufferedStreamsHashTable () {
            }

            private class StreamProperties {
                internal long marklimit;
                internal long markposition = -1L;

                public StreamProperties () {
                }
            }
        }
    }

    internal class TextNumberFormat {
        private NumberFormatInfo numberFormat;
        private int numberFormatType;
        private bool groupingActivated;
        /// <summary>
        /// The group separator that matches the format type, read once at construction; the format
        /// methods remove it from output when grouping is off.
        /// </summary>
        private string separator;
        private int maxIntDigits;
        private int minIntDigits;
        private int maxFractionDigits;
        private int minFractionDigits;

        /// <summary>
        /// A new NumberFormatInfo carries invariant symbols, "," for grouping and "." for decimals.
        /// The General type formats like Number.
        /// </summary>
        internal TextNumberFormat () {
            numberFormat = new NumberFormatInfo ();
            numberFormatType = (int)formatTypes.General;
            groupingActivated = true;
            separator = GetSeparator ((int)formatTypes.General);
            maxIntDigits = 127;
            minIntDigits = 1;
            maxFractionDigits = 3;
            minFractionDigits = 0;
        }

        /// <summary>
        /// Takes the current thread culture's number format as it is when the instance is created.
        /// </summary>
        private TextNumberFormat (formatTypes theType, int digits) {
            numberFormat = NumberFormatInfo.CurrentInfo;
            numberFormatType = (int)theType;
            groupingActivated = true;
            separator = GetSeparator ((int)theType);
            maxIntDigits = 127;
            minIntDigits = 1;
            maxFractionDigits = 3;
            minFractionDigits = 0;
        }

        private TextNumberFormat (formatTypes theType, CultureInfo cultureNumberFormat, int digits) {
            numberFormat = cultureNumberFormat.NumberFormat;
            numberFormatType = (int)theType;
            groupingActivated = true;
            separator = GetSeparator ((int)theType);
            maxIntDigits = 127;
            minIntDigits = 1;
            maxFractionDigits = 3;
            minFractionDigits = 0;
        }

        /// <summary>
        /// These factories choose the format type; the overloads without a culture follow the
        /// current culture.
        /// </summary>
        internal static TextNumberFormat getTextNumberInstance () {
            return new TextNumberFormat (formatTypes.Number, 3);
        }

        internal static TextNumberFormat getTextNumberCurrencyInstance () {
            return new TextNumberFormat (formatTypes.Currency, 3);
        }

        internal static TextNumberFormat getTextNumberPercentInstance () {
            return new TextNumberFormat (formatTypes.Percent, 3);
        }

        internal static TextNumberFormat getTextNumberInstance (CultureInfo culture) {
            return new TextNumberFormat (formatTypes.Number, culture, 3);
        }

        internal static TextNumberFormat getTextNumberCurrencyInstance (CultureInfo culture) {
            return new TextNumberFormat (formatTypes.Currency, culture, 3);
        }

        internal static TextNumberFormat getTextNumberPercentInstance (CultureInfo culture) {
            return new TextNumberFormat (formatTypes.Percent, culture, 3);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy shares its NumberFormatInfo object
        /// with the original.
        /// </summary>
        internal object Clone () {
            return MemberwiseClone ();
        }

        /// <summary>
        /// Equality and the hash code stay reference-based, so two instances with the same settings
        /// are not equal.
        /// </summary>
        public override bool Equals (object textNumberObject) {
            return base.Equals (textNumberObject);
        }

        /// <summary>
        /// The format string is the type letter followed by MaxFractionDigits, such as "n3". With
        /// invariant symbols, 1234.5678 gives "1,234.568", and with grouping off the separator is
        /// cut out to give "1234.568". The percent letter multiplies by 100 first.
        /// </summary>
        internal string FormatDouble (double number) {
            if (groupingActivated) {
                return number.ToString (GetCurrentFormatString () + maxFractionDigits, numberFormat);
            }
            return number.ToString (GetCurrentFormatString () + maxFractionDigits, numberFormat).Replace (separator, "");
        }

        /// <summary>
        /// A long formatted with "n3" still shows decimals: 1234 gives "1,234.000".
        /// </summary>
        internal string FormatLong (long number) {
            if (groupingActivated) {
                return number.ToString (GetCurrentFormatString () + maxFractionDigits, numberFormat);
            }
            return number.ToString (GetCurrentFormatString () + maxFractionDigits, numberFormat).Replace (separator, "");
        }

        /// <summary>
        /// CultureTypes.AllCultures includes neutral and specific cultures alike.
        /// </summary>
        internal static CultureInfo[] GetAvailableCultures () {
            return CultureInfo.GetCultures (CultureTypes.AllCultures);
        }

        public override int GetHashCode () {
            return base.GetHashCode ();
        }

        /// <summary>
        /// The letters are .NET standard numeric format specifiers, and a type outside the enum
        /// falls back to "n".
        /// </summary>
        private string GetCurrentFormatString () {
            string currentFormatString = "n";
            switch (numberFormatType) {
                case (int)formatTypes.Currency:
                    currentFormatString = "c";
                    break;
                case (int)formatTypes.General:
                    // All types use the short specifiers with no count, so the decimal count
                    // appended by the caller applies.
                    currentFormatString = "n";
                    break;
                case (int)formatTypes.Number:
                    currentFormatString = "n";
                    break;
                case (int)formatTypes.Percent:
                    currentFormatString = "p";
                    break;
            }
            return currentFormatString;
        }

        /// <summary>
        /// Each type reads its own group-separator property from numberFormat, and a type outside
        /// the enum gets a single space.
        /// </summary>
        private string GetSeparator (int numberFormatType) {
            string groupSeparator = " ";
            switch (numberFormatType) {
                case (int)formatTypes.Currency:
                    groupSeparator = numberFormat.CurrencyGroupSeparator;
                    break;
                case (int)formatTypes.General:
                    groupSeparator = numberFormat.NumberGroupSeparator;
                    break;
                case (int)formatTypes.Number:
                    groupSeparator = numberFormat.NumberGroupSeparator;
                    break;
                case (int)formatTypes.Percent:
                    groupSeparator = numberFormat.PercentGroupSeparator;
                    break;
            }
            return groupSeparator;
        }

        /// <summary>
        /// Read on every format call, so a change applies to the next FormatDouble or FormatLong.
        /// </summary>
        internal bool GroupingUsed {
            get {
                return groupingActivated;
            }
            set {
                groupingActivated = value;
            }
        }

        internal int MinIntDigits {
            get {
                return minIntDigits;
            }
            set {
                minIntDigits = value;
            }
        }

        internal int MaxIntDigits {
            get {
                return maxIntDigits;
            }
            set {
                maxIntDigits = value;
            }
        }

        internal int MinFractionDigits {
            get {
                return minFractionDigits;
            }
            set {
                minFractionDigits = value;
            }
        }

        /// <summary>
        /// Supplies the precision that FormatDouble and FormatLong append to the format letter; 0
        /// gives "n0", which rounds to whole numbers.
        /// </summary>
        internal int MaxFractionDigits {
            get {
                return maxFractionDigits;
            }
            set {
                maxFractionDigits = value;
            }
        }

        /// <summary>
        /// The values are stored as int in numberFormatType and compared in GetCurrentFormatString
        /// and GetSeparator.
        /// </summary>
        internal enum formatTypes : int {
            General = 0,
            Number = 1,
            Currency = 2,
            Percent = 3,
        }
    }
}
