/*
 * Builds the label text for one timescale cell from a date, choosing the layout by the integer
 * tier ID passed in. One switch on that ID appends pieces to a StringBuilder: culture-formatted
 * calendar parts, first letters or bare numbers, or running counts measured forward from the start
 * date or backward from the finish date. Most date layouts branch again on the instance's
 * DateOrder to place day, month and year, and localized unit words come from Dictionary by key.
 * Calendar parts are formatted with Culture.DateTimeFormat and clock parts with
 * Current.DateTimeFormat. The method assigns no fields, so calls need no particular order.
 */
using System;
using System.Text;

namespace Velvario.ZENBETRO.Mpp
{
    public partial class MPPDatePattern
    {
        # region MPPDatePattern Timescale-Specific Methods

        /// <summary>
        /// Retrieves the Timescale text. 
        /// </summary>
        /// <param name="ID">(Required) The TimescaleTier ID.</param>
        /// <param name="mDate">(Required) Date of interest.</param>
        /// <param name="mStart">(Required) Date representing a start date.</param>
        /// <param name="mFinish">(Required) Date representing a finish date.</param>
        public String GetTimescaleText(Int32 ID, DateTime mDate, DateTime mStart, DateTime mFinish)
        {
            // Every case appends into this one builder and then breaks, and the whole text is
            // returned at the end. An ID that matches no case, or a DateOrder value that matches
            // none of the six branches of a nested switch, therefore yields an empty string rather
            // than an exception.
            StringBuilder sb = new StringBuilder();

            // The IDs are integer literals in no numeric order. Many IDs form families that share
            // one computation and differ only in whether they print the full localized unit word,
            // its first character, or the bare number. Locals declared in an unbraced section
            // share the switch's single declaration space, which is why these sections use
            // numbered names such as tMinute_Cont2 and tMinute_Cont3 instead of reusing one name.
            switch (ID)
            {
                // Standard format "t" is the short time pattern of Current.DateTimeFormat, so this
                // tier shows the clock time of the date; ID 30 produces the same text.
                case 33: // MPPDatePattern.mTimescaleTierMinute
                    sb.Append(mDate.ToString("t", Current.DateTimeFormat));
                    break;

                // The minute component, 0 to 59, is appended as a plain integer with no padding,
                // so 09:05 gives 5 and 09:45 gives 45; the start and finish dates play no part.
                case 34: // MPPDatePattern.mTimescaleTierMinuteNumbered
                    sb.Append(mDate.Minute);
                    break;

                case 36: // MPPDatePattern.mTimescaleTierMinuteNumbered_Cont = 36;
                    // The whole minutes of the span are used, truncated toward zero, so the
                    // count keeps running across hours.
                    int tMinute_Cont = (int)mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day, mStart.Hour, mStart.Minute, 0)).TotalMinutes;
                    // Counts are one-based and dates before the start keep their negative value,
                    // so no label 0 appears. Traced: start 09:15:40 is cut to 09:15:00; a date of
                    // 09:17:10 is 2.17 minutes later, cast to 2 and shown as 3; 09:13:00 gives -2
                    // and stays -2. A date 30 seconds before the cut start gives -0.5, which the
                    // cast turns into 0, so it also shows 1.
                    tMinute_Cont = tMinute_Cont < 0 ? tMinute_Cont: tMinute_Cont + 1;
                    // The full localized unit word is read from Dictionary by key, then one space
                    // and the count follow, giving text of the form "<minute label> 3".
                    sb.Append(Dictionary["kTimescaleLabel_Minute"]);
                    sb.Append(" ");
                    sb.Append(tMinute_Cont);
                    break;

                // Same one-based count as ID 36, but only the first character of the minute label
                // is written, with no space before the number, so a label beginning with M and a
                // count of 3 give "M3".
                case 82: // MPPDatePattern.mTimescaleTierFirstLetterMinuteNumbered_Cont = 82;
                    int tMinute_Cont2 = (int)mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day, mStart.Hour, mStart.Minute, 0)).TotalMinutes;
                    tMinute_Cont2 = tMinute_Cont2 < 0 ? tMinute_Cont2 : tMinute_Cont2 + 1;
                    // The Dictionary entry is turned into text before Substring(0, 1), so the
                    // entry must hold at least one character; an empty one makes Substring throw
                    // ArgumentOutOfRangeException.
                    sb.Append(Dictionary["kTimescaleLabel_Minute"].ToString().Substring(0,1));
                    sb.Append(tMinute_Cont2);
                    break;

                // Bare form of the ID 36 count: the cell holds just the number, for example 3, or
                // a negative value for dates before the start minute.
                case 83: // MPPDatePattern.mTimescaleTierMinuteNumbered_Cont= 83;
                    int tMinute_Cont3 = (int)mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day, mStart.Hour, mStart.Minute, 0)).TotalMinutes;
                    tMinute_Cont3 = tMinute_Cont3 < 0 ? tMinute_Cont3 : tMinute_Cont3 + 1;
                    sb.Append(tMinute_Cont3);
                    break;

                // Count back from the finish, with the finish truncated to its whole minute. As
                // with ID 36, the whole minutes of the span are used.
                case 37: // MPPDatePattern.mTimescaleTierMinute_Reversed = 37;
                    int tMinute_Reversed = (int)mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day, mFinish.Hour, mFinish.Minute, 0)).TotalMinutes;
                    // Dates after the finish minute are negated and dates at or before it become 1
                    // minus the difference, so the label reaches 1 at the finish and turns
                    // negative after it, skipping 0. Traced with finish 17:45:30, cut to 17:45:00:
                    // a date of 17:45:00 gives 0 and shows 1; 17:40:00 gives -5 and shows 6;
                    // 17:48:00 gives 3 and shows -3.
                    tMinute_Reversed = tMinute_Reversed > 0 ? tMinute_Reversed * -1 : (tMinute_Reversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Minute"]);
                    sb.Append(" ");
                    sb.Append(tMinute_Reversed);
                    break;

                // First-letter form of the ID 37 countdown: the first character of the minute
                // label is followed directly by the number, so six minutes before the finish
                // minute shows the initial and 6 with no space.
                case 80: // MPPDatePattern.mTimescaleTierFirstLetterMinute_Reversed = 80;
                    int tMinute_Reversed2 = (int)mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day, mFinish.Hour, mFinish.Minute, 0)).TotalMinutes;
                    tMinute_Reversed2 = tMinute_Reversed2 > 0 ? tMinute_Reversed2 * -1 : (tMinute_Reversed2 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Minute"].ToString().Substring(0,1));
                    sb.Append(tMinute_Reversed2);
                    break;

                // Bare form of the ID 37 countdown, writing only the number; the finish minute
                // shows 1 and the minute after it shows -1.
                case 81: // MPPDatePattern.mTimescaleTierMinute_Reversed = 81;
                    int tMinute_Reversed3 = (int)mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day, mFinish.Hour, mFinish.Minute, 0)).TotalMinutes;
                    tMinute_Reversed3 = tMinute_Reversed3 > 0 ? tMinute_Reversed3 * -1 : (tMinute_Reversed3 - 1) * -1;
                    sb.Append(tMinute_Reversed3);
                    break;

                // Layout is weekday, abbreviated month, day, a comma and the hour. MDY, MYD and
                // YMD print the month before the day; DMY, DYM and YDM print the day first. No
                // year appears in any branch, so the year letter of DateOrder only matters through
                // this month/day placement.
                case 28: // MPPDatePattern.mTimescaleTierDayInLongMonthDateTime: // mTimescaleTierDayInLongMonthDateTime = 28;
                    // The six MDYOrder branches differ only in where the month sits relative to
                    // the day; the three orders with the month before the day share one layout and
                    // the other three share the other.
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            // The weekday is cut from the full name ("dddd") rather than the
                            // abbreviated one, so the text is the first three characters of the
                            // full localized name; that name needs at least three characters or
                            // Substring throws ArgumentOutOfRangeException.
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            // Spaces inside a custom format string are copied literally, so " MMM
                            // " yields the abbreviated month with one space on each side, which
                            // supplies the separators around it.
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(", ");
                            // Only this hour part uses Current.DateTimeFormat; the weekday, month
                            // and day above use Culture.DateTimeFormat, so the two parts follow
                            // different format objects if those hold different cultures.
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                    }
                    break;

                // Same layout as ID 28 without the weekday: abbreviated month and day in the order
                // DateOrder gives, then a comma and the hour pattern. MDY, MYD and YMD put the
                // month first; DMY, DYM and YDM put the day first.
                case 29: // MPPDatePattern.mTimescaleTierDayInLongMonthNumberDateTime: // mTimescaleTierDayInLongMonthNumberDateTime = 29;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            sb.Append(", ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                    }
                    break;

                // Numeric month and day joined by DateSeparator, then a space and the hour
                // pattern. The separator is appended as its own string between formatted pieces,
                // so it is not read as a format character.
                case 120 /*MPPDatePattern.mTimescaleTierDayInNumberMonthNumberDateTime*/:
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            // MonthPattern and DayPattern are format strings held by the instance;
                            // whatever they contain decides padding and width of the numbers,
                            // while this branch only decides their order.
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                            break;
                    }
                    break;

                // Produces the same text as ID 33: the short time pattern "t" of
                // Current.DateTimeFormat.
                case 30: // MPPDatePattern.mTimescaleTierHourDateTime: // mTimescaleTierHourDateTime = 30;
                    sb.Append(mDate.ToString("t", Current.DateTimeFormat));
                    break;

                // The hour is formatted with HourPattern against Current.DateTimeFormat; the same
                // pattern closes the date-and-time layouts of IDs 28, 29 and 120.
                case 31: // MPPDatePattern.mTimescaleTierHour: // mTimescaleTierHour = 31;
                    sb.Append(mDate.ToString(HourPattern, Current.DateTimeFormat));
                    break;

                // Uses HourPatternSimple instead of HourPattern, formatted with
                // Current.DateTimeFormat; no count against the finish date is made here.
                case 32: // MPPDatePattern.mTimescaleTierHour_Reveresed: // mTimescaleTierHour_Reveresed = 32;
                    sb.Append(mDate.ToString(HourPatternSimple, Current.DateTimeFormat));
                    break;

                case 38: // MPPDatePattern.mTimescaleTierHour_Cont: // mTimescaleTierHour_Cont = 38;
                    // The whole hours of the span are used, truncated toward zero, so the count
                    // keeps running across days.
                    int tHour_Cont = (int)mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day, mStart.Hour, 0, 0)).TotalHours;
                    // Traced with start 14:35, cut to 14:00: a date of 17:10 is 3.17 hours later,
                    // cast to 3 and shown as 4; 13:20 gives -0.67, which the cast turns into 0, so
                    // it shows 1; 12:00 gives -2 and stays -2. Dates inside the start's own hour
                    // give 0 and show 1.
                    tHour_Cont = tHour_Cont < 0 ? tHour_Cont : tHour_Cont + 1;
                    // The localized hour word, one space and the count, giving text of the form
                    // "<hour label> 4".
                    sb.Append(Dictionary["kTimescaleLabel_Hour"]);
                    sb.Append(" ");
                    sb.Append(tHour_Cont);
                    break;

                // First character of the hour label followed directly by the ID 38 count, with no
                // space, for example an initial and 4.
                case 78: // MPPDatePattern.mTimescaleTierFirstLetterHour_Cont: // mTimescaleTierHour_Cont= 78;
                    int tHour_Cont2 = (int)mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day, mStart.Hour, 0, 0)).TotalHours;
                    tHour_Cont2 = tHour_Cont2 < 0 ? tHour_Cont2 : tHour_Cont2 + 1;
                    // The hour label must hold at least one character, or Substring(0, 1) throws
                    // ArgumentOutOfRangeException.
                    sb.Append(Dictionary["kTimescaleLabel_Hour"].ToString().Substring(0, 1));
                    sb.Append(tHour_Cont2);
                    break;

                // Bare number from the ID 38 count; the hour containing the start shows 1.
                case 79: // MPPDatePattern.mTimescaleTierHour_Cont: // 79;
                    int tHour_Cont3 = (int)mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day, mStart.Hour, 0, 0)).TotalHours;
                    tHour_Cont3 = tHour_Cont3 < 0 ? tHour_Cont3 : tHour_Cont3 + 1;
                    sb.Append(tHour_Cont3);
                    break;

                // Count back from the finish hour, using the whole hours of the span.
                case 39: // MPPDatePattern.mTimescaleTierHour_Reversed: // mTimescaleTierHour_Reversed = 39;
                    int tHour_Reversed = (int)mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day, mFinish.Hour, 0, 0)).TotalHours;
                    // Traced with finish 18:20, cut to 18:00: a date of 18:00 gives 0 and shows 1;
                    // 15:00 gives -3 and shows 4; 20:00 gives 2 and shows -2. Dates after the
                    // finish hour turn negative and 0 never appears.
                    tHour_Reversed = tHour_Reversed > 0 ? tHour_Reversed * -1 : (tHour_Reversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Hour"]);
                    sb.Append(" ");
                    sb.Append(tHour_Reversed);
                    break;

                // First character of the hour label followed by the ID 39 countdown with no space
                // between.
                case 76: // MPPDatePattern.mTimescaleTierFirstLetterHour_Reversed: // mTimescaleTierHour_Reversed = 76;
                    int tHour_Reversed2 = (int)mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day, mFinish.Hour, 0, 0)).TotalHours;
                    tHour_Reversed2 = tHour_Reversed2 > 0 ? tHour_Reversed2 * -1 : (tHour_Reversed2 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Hour"].ToString().Substring(0, 1));
                    sb.Append(tHour_Reversed2);
                    break;

                // Bare number from the ID 39 countdown, 1 in the finish hour and counting up
                // toward earlier hours.
                case 77: // MPPDatePattern.mTimescaleTierHour_Reversed: // mTimescaleTierHour_Reversed = 77;
                    int tHour_Reversed3 = (int)mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day, mFinish.Hour, 0, 0)).TotalHours;
                    tHour_Reversed3 = tHour_Reversed3 > 0 ? tHour_Reversed3 * -1 : (tHour_Reversed3 - 1) * -1;
                    sb.Append(tHour_Reversed3);
                    break;

                // Weekday, abbreviated month, day and a two-digit year marked with an apostrophe,
                // with the year moved to the position DateOrder names. MDY ends with YearSeparator
                // and the year; DMY ends with month then year; DYM puts the year before the month;
                // MYD, YMD and YDM place the year ahead of the day.
                case 22: // MPPDatePattern.mTimescaleTierDayInYearDateTime: // mTimescaleTierDayInYearDateTime = 22;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            // MDY is the one branch here that appends YearSeparator, and its
                            // apostrophe goes through the builder directly, where it is plain text
                            // and needs no escaping.
                            sb.Append(YearSeparator);
                            sb.Append(" '");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            // Inside a .NET custom format string a bare apostrophe opens a quoted
                            // literal instead of printing itself, so the apostrophe before the
                            // two-digit year is placed between StringConstants.Quote pieces within
                            // the format rather than written bare.
                            sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            // Year-led layout: weekday, then apostrophe year and abbreviated month
                            // in one format call, then the day, so the weekday is immediately
                            // followed by the format's leading space.
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday, full month name ("MMMM") and day, with no year. MDY, MYD and YMD put
                // the month before the day; DMY, DYM and YDM put the day first.
                case 111: // MPPDatePattern.mTimescaleTierDayInLongMonthNumber: // mTimescaleTierDayInLongMonthNumber = 111;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday, abbreviated month and day with no year or hour; the text matches ID 93
                // for every DateOrder branch.
                case 23: // MPPDatePattern.mTimescaleTierDayInMonthDateTime: // mTimescaleTierDayInMonthDateTime = 23;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday, the first character of the abbreviated month and the day, each
                // separated by one space; MDY, MYD and YMD put the month initial before the day.
                case 112: // MPPDatePattern.mTimescaleTierDayInLongMonthFirstInitialNumber: // mTimescaleTierDayInLongMonthFirstInitialNumber = 112;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            // The month initial is the first character of the abbreviated name, so
                            // months sharing an initial produce the same letter; the abbreviated
                            // name must be non-empty.
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                    }
                    break;

                // Like ID 112 but the weekday is the first two characters of the abbreviated name
                // ("ddd") instead of three characters of the full name.
                case 113: // MPPDatePattern.mTimescaleTierDayOfWeek_FirstTwoInLongMonthNumberDateTime: // mTimescaleTierDayOfWeek_FirstTwoInLongMonthNumberDateTime = 113;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            {
                                // Each branch is wrapped in braces so it can declare its own
                                // weekday local; without them the six declarations would clash in
                                // the switch's shared scope.
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                // Math.Min guards abbreviated names shorter than two characters: a
                                // one-character name is used whole instead of making Substring
                                // throw.
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DMY:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            }
                            break;
                        case MDYOrder.DYM:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            }
                            break;
                        case MDYOrder.MYD:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YMD:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YDM:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            }
                            break;
                    }
                    break;

                // Weekday initial from the abbreviated name, then month initial and day, spaced;
                // MDY, MYD and YMD put the month initial first, the other three orders put the day
                // first.
                case 114: // MPPDatePattern.mTimescaleTierDayOfWeek_InitialInLongMonthNumberDateTime: // mTimescaleTierDayOfWeek_InitialInLongMonthNumberDateTime = 114;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                    }
                    break;

                // Weekday from three characters of the full name, a space, then numeric month and
                // day joined by DateSeparator, with no year; only the month/day order changes
                // between branches.
                case 108: // MPPDatePattern.mTimescaleTierDayOfWeek_FullInNumberMonthNumberDateTime: // mTimescaleTierDayOfWeek_FullInNumberMonthNumberDateTime = 108;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Two-character weekday, a space, then numeric month and day joined by
                // DateSeparator in the order DateOrder gives.
                case 109: // MPPDatePattern.mTimescaleTierDayOfWeek_FirstTwoInNumberMonthNumberDateTime: // mTimescaleTierDayOfWeek_FirstTwoInNumberMonthNumberDateTime = 109;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DMY:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DYM:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.MYD:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YMD:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YDM:
                            {
                                String weekday = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekday.Substring(0, Math.Min(2, weekday.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            }
                            break;
                    }
                    break;

                // Weekday initial, a space, then numeric month and day joined by DateSeparator;
                // the abbreviated weekday name must be non-empty.
                case 110: // MPPDatePattern.mTimescaleTierDayOfWeek_InitialInNumberMonthNumberDateTime: // mTimescaleTierDayOfWeek_InitialInNumberMonthNumberDateTime = 110;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday cut to three characters of the full name, a space and the day; DateOrder
                // plays no part because no month or year is printed. ID 88 produces the same text.
                case 105: // MPPDatePattern.mTimescaleTierDayOfWeek_FullInDay: // mTimescaleTierDayOfWeek_FullInDay = 105;
                    sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                    sb.Append(" ");
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                // The braces scope weekDay to this section so that other sections can declare a
                // local of the same name.
                case 106: // MPPDatePattern.mTimescaleTierDayOfWeek_FirstTwoInDay: // mTimescaleTierDayOfWeek_FirstTwoInDay = 106;
                    {
                        String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                        // Two characters of the abbreviated weekday, or the whole name when it is
                        // shorter, then a space and the day.
                        sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                        sb.Append(" ");
                        sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    }
                    break;

                // Weekday initial from the abbreviated name, a space and the day number formatted
                // by DayPattern.
                case 107: // MPPDatePattern.mTimescaleTierDayOfWeek_InitialInDay: // mTimescaleTierDayOfWeek_InitialInDay = 107;
                    sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                    sb.Append(" ");
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                // Same as ID 107 without the space, so the weekday initial is followed directly by
                // the day.
                case 121 /*MPPDatePattern.mTimescaleTierDayOfWeek_InitialInDayInsideNoSpace */:
                    sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                // Abbreviated month, day and an apostrophe two-digit year, ordered by DateOrder.
                // MDY appends YearSeparator, a space and the apostrophe through the builder; the
                // other branches build the apostrophe into a format string between
                // StringConstants.Quote pieces.
                case 24: // MPPDatePattern.mTimescaleTierDayInMonthNumberDateTime: // mTimescaleTierDayInMonthNumberDateTime = 24;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(YearSeparator);
                            sb.Append(" '");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM " + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" " + StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Abbreviated month and day with no year; MDY, MYD and YMD print month first and
                // DMY, DYM and YDM print day first, the same text IDs 15 and 142 produce.
                case 25: // MPPDatePattern.mTimescaleTierDayInMonthNumber: // mTimescaleTierDayInMonthNumber = 25;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Month initial and day separated by a space, with no weekday or year; ID 89
                // produces the same text.
                case 115: // MPPDatePattern.mTimescaleTierNumberDayInLongMonthFirstInitial: // mTimescaleTierNumberDayInLongMonthFirstInitial = 115;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                    }
                    break;

                // Full localized weekday name from Culture.DateTimeFormat, with nothing else
                // appended.
                case 18: // MPPDatePattern.mTimescaleTierDayOfWeekFullName: // mTimescaleTierDayOfWeekFullName = 18;
                    sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat));
                    break;

                // First three characters of the full weekday name, which needs at least three
                // characters; this is not the culture's own abbreviated name.
                case 19: // MPPDatePattern.mTimescaleTierDayOfWeek: // mTimescaleTierDayOfWeek = 19;
                    sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                    break;

                // First two characters of the abbreviated weekday name, or the whole name if it
                // has fewer.
                case 119: //MPPDatePattern.mTimescaleTierDayOfWeek_FirstTwo: // mTimescaleTierDayOfWeek_FirstTwo = 119;
                    {
                        String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                        sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                    }
                    break;

                // First character of the abbreviated weekday name; the name must be non-empty.
                case 20: // MPPDatePattern.mTimescaleTierDayOfWeekFirstLetter: // mTimescaleTierDayOfWeekFirstLetter = 20;
                    sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                    break;

                // Numeric month, day and two-digit year joined by DateSeparator, each of the six
                // orders laying them out exactly as its letters read, e.g. YDM gives year, day,
                // month. IDs 16 and 145 produce the same text.
                case 26: // MPPDatePattern.mTimescaleTierNumberMonthNumberforLongNumericDateTime: // mTimescaleTierNumberMonthNumberforLongNumericDateTime =26;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday cut to three characters of the full name, a space, then the same fully
                // ordered numeric date as ID 26; ID 100 produces the same text.
                case 52: // MPPDatePattern.mTimescaleTierDayOfWeek_NumberMonthNumeric: // mTimescaleTierDayOfWeek_NumberMonthNumeric = 52;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Numeric month and day joined by DateSeparator with no year; MDY, MYD and YMD put
                // the month first, the rest the day. IDs 17 and 139 match this text.
                case 27: // MPPDatePattern.mTimescaleTierNumberMonthNumberDateTime: // mTimescaleTierNumberMonthNumberDateTime = 27;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // The day of the month formatted by DayPattern alone; IDs 87 and 136 produce the
                // same text.
                case 21: // MPPDatePattern.mTimescaleTierDayOfMonthNumber: // mTimescaleTierDayOfMonthNumber = 21;
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                // Day of the year as a plain number, 1 to 366, with a four-digit year. MDY, DMY
                // and DYM put the number first; MYD, YMD and YDM put the year first. For 1
                // February 2024 the number is 32.
                case 117: // MPPDatePattern.mTimescaleTierDayOfYear_YearNumber: // mTimescaleTierDayOfYear_YearNumber = 117;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.DayOfYear);
                            sb.Append(mDate.ToString(" yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.DayOfYear);
                            sb.Append(mDate.ToString(" yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.DayOfYear);
                            sb.Append(mDate.ToString(" yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.DayOfYear);
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.DayOfYear);
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.DayOfYear);
                            break;
                    }
                    break;

                // Same as ID 117 with an apostrophe two-digit year; the apostrophe sits between
                // StringConstants.Quote pieces inside the format so it prints rather than opening
                // a literal.
                case 116: // MPPDatePattern.mTimescaleTierDayOfYear_YearNumber2: // mTimescaleTierDayOfYear_YearNumber2 = 116;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.DayOfYear);
                            sb.Append(mDate.ToString(" " + StringConstants.Quote + "'" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.DayOfYear);
                            sb.Append(mDate.ToString(" " + StringConstants.Quote + "'" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.DayOfYear);
                            sb.Append(mDate.ToString(" " + StringConstants.Quote + "'" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.DayOfYear);
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.DayOfYear);
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.DayOfYear);
                            break;
                    }
                    break;

                // Day of the year only, as an unpadded integer, for example 32 for 1 February.
                case 118: // MPPDatePattern.mTimescaleTierDayOfYear: // mTimescaleTierDayOfYear = 118;
                    sb.Append(mDate.DayOfYear);
                    break;

                // Counts calendar days from the start's date with its time of day dropped.
                // TimeSpan.Days keeps only whole days and truncates toward zero, so the time of
                // day in mDate is ignored for dates after the start.
                case 40: // MPPDatePattern.mTimescaleTierDay_Cont: // mTimescaleTierDay_Cont = 40;
                    int tDay_Cont = mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day)).Days;
                    // Traced with start 3 March 14:00, cut to 3 March 00:00: 5 March 08:00 gives 2
                    // days 8 hours, Days 2, shown as 3; 2 March 12:00 gives minus 12 hours, Days
                    // 0, shown as 1; 1 March 00:00 gives -2 and stays -2.
                    tDay_Cont = tDay_Cont < 0 ? tDay_Cont : tDay_Cont + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Day"]);
                    sb.Append(" ");
                    sb.Append(tDay_Cont);
                    break;

                // First character of the day label followed directly by the ID 40 count, with no
                // space; the label must be non-empty.
                case 55 /*mTimescaleTierFirstLetterDay_Cont*/:
                    int tDay_Cont2 = mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day)).Days;
                    tDay_Cont2 = tDay_Cont2 < 0 ? tDay_Cont2 : tDay_Cont2 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Day"].ToString().Substring(0, 1));
                    sb.Append(tDay_Cont2);
                    break;

                // Bare number from the ID 40 count, 1 on the start's own date.
                case 56 /*mTimescaleTierDay_Cont*/:
                    int tDay_Cont3 = mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day)).Days;
                    tDay_Cont3 = tDay_Cont3 < 0 ? tDay_Cont3 : tDay_Cont3 + 1;
                    sb.Append(tDay_Cont3);
                    break;

                case 41: // MPPDatePattern.mTimescaleTierDay_Reversed: // mTimescaleTierDay_Reversed = 41;
                    int tDay_Reversed = mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day)).Days;
                    // Traced with finish 30 June: 30 June gives 0 and shows 1; 28 June gives -2
                    // and shows 3; 2 July gives 2 and shows -2. A date of 29 June 18:00 is six
                    // hours before midnight of the finish date, whose Days is 0, so it also shows
                    // 1.
                    tDay_Reversed = tDay_Reversed > 0 ? tDay_Reversed * -1 : (tDay_Reversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Day"]);
                    sb.Append(" ");
                    sb.Append(tDay_Reversed);
                    break;

                // First character of the day label followed by the ID 41 countdown with no space
                // between.
                case 53 /*MPPDatePattern.mTimescaleTierFirstLatterDay_Reversed = 53*/:
                    int tDay_Reversed2 = mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day)).Days;
                    tDay_Reversed2 = tDay_Reversed2 > 0 ? tDay_Reversed2 * -1 : (tDay_Reversed2 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Day"].ToString().Substring(0, 1));
                    sb.Append(tDay_Reversed2);
                    break;

                // Bare number from the ID 41 countdown.
                case 54 /*MPPDatePattern.mTimescaleTierDay_Reversed = 54*/:
                    int tDay_Reversed3 = mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day)).Days;
                    tDay_Reversed3 = tDay_Reversed3 > 0 ? tDay_Reversed3 * -1 : (tDay_Reversed3 - 1) * -1;
                    sb.Append(tDay_Reversed3);
                    break;

                // Full month name, day and four-digit year ordered by DateOrder. MDY adds
                // YearSeparator and a space before the year; DMY, DYM, MYD, YMD and YDM put the
                // spaces into format strings instead and use no YearSeparator.
                case 12: // MPPDatePattern.mTimescaleTierMonthInYearDateTime: // mTimescaleTierMonthInYearDateTime = 12;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(YearSeparator);
                            sb.Append(" ");
                            sb.Append(mDate.ToString("yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" yyyy MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMMM yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yyyy MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                case 13: // MPPDatePattern.mTimescaleTierMonthInYearDateTimeAbbr: // mTimescaleTierMonthInYearDateTimeAbbr = 13;
                    // When IsJp is true the DateOrder switch is skipped and standard format "D",
                    // the long date pattern of Culture.DateTimeFormat, supplies the whole text,
                    // year included.
                    if (IsJp)
                    {
                        sb.Append(mDate.ToString("D", Culture.DateTimeFormat));
                    }
                    else
                    {
                        // Otherwise abbreviated month, day and an apostrophe two-digit year are
                        // ordered by DateOrder, matching ID 24 except for spacing in the DMY and
                        // DYM format strings.
                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(YearSeparator);
                                sb.Append(" '");
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DMY:
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                break;
                            case MDYOrder.YDM:
                                sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                                break;
                        }
                    }
                    break;

                // Full month name and day with no year; MDY, MYD and YMD print month first. ID 144
                // produces the same text.
                case 14: // MPPDatePattern.mTimescaleTierMonthNotInYearDateTimeAbbr: // mTimescaleTierMonthInYearDateTimeAbbr = 14;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Abbreviated month and day; the text matches IDs 25 and 142 in every branch.
                case 15: // MPPDatePattern.mTimescaleTierMonthInYearDateTimeNum: // mTimescaleTierMonthInYearDateTimeNum = 15;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Month initial and day separated by a space, month first for MDY, MYD and YMD;
                // identical in every branch to ID 115.
                case 89 /*Month_Init_Cont*/:
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                    }
                    break;

                // Numeric month, day and two-digit year joined by DateSeparator in the order each
                // MDYOrder value spells out; the same text as IDs 26 and 145.
                case 16: // MPPDatePattern.mTimescaleTierMonthNumberNumeric: // mTimescaleTierMonthNumberNumeric = 16;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Numeric month and day joined by DateSeparator, no year; matches IDs 27 and 139.
                case 17: // MPPDatePattern.mTimescaleTierMonthNumberNumeric_Simple: // mTimescaleTierMonthNumberNumeric_Simple = 17;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Day of month by DayPattern only, the same as IDs 21 and 136.
                case 87: // MPPDatePattern.mTimescaleTierDayOfMonth_Number: // mTimescaleTierDayOfMonth_Number = 87;
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                // Three characters of the full weekday name, a space and the day; the same as ID
                // 105.
                case 88: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonth: // mTimescaleTierWeekDay_DayOfMonth = 88;
                    sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                    sb.Append(" ");
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                // Weekday plus the fully ordered numeric date with two-digit year; the same
                // branches and text as ID 52.
                case 100: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthNumeric: // mTimescaleTierWeekDay_DayOfMonthNumeric = 100;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday, full month name, day and apostrophe two-digit year, ordered by
                // DateOrder. MDY alone appends YearSeparator; in the other branches the apostrophe
                // is built into the format between StringConstants.Quote pieces.
                case 102: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYear: // mTimescaleTierWeekDay_DayOfMonthInYear = 102;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(YearSeparator);
                            sb.Append(" '");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Same layout as ID 102 with the abbreviated month; the branches match ID 22 line
                // for line.
                case 101: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYearNumeric: // mTimescaleTierWeekDay_DayOfMonthInYearNumeric = 101;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(YearSeparator);
                            sb.Append(" '");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday, full month name and day with no year, month before day for MDY, MYD and
                // YMD; this matches ID 111.
                case 96: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYear_FirstLetter: // mTimescaleTierWeekDay_DayOfMonthInYear_FirstLetter = 96;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday, abbreviated month and day with no year; matches ID 23.
                case 93: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYear_Simple: // mTimescaleTierWeekDay_DayOfMonthInYear_Simple = 93;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Two-character weekday, abbreviated month and day; the braces give each branch
                // its own weekDay local in the shared switch scope.
                case 94: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthFirstTwo: // mTimescaleTierWeekDay_DayOfMonthFirstTwo = 94;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                // The " MMM " format supplies the spaces on both sides of the
                                // month, so no separate space is appended after the weekday in
                                // this branch.
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DMY:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DYM:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.MYD:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YMD:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YDM:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            }
                            break;
                    }
                    break;

                // Weekday initial, abbreviated month and day; month first for MDY, MYD and YMD,
                // day first for the others.
                case 95: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYear_Initial: // mTimescaleTierWeekDay_DayOfMonthInYear_Initial = 95;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(mDate.ToString(" MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Weekday from three characters of the full name, then month initial and day,
                // spaced; the same text as ID 112.
                case 97: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYearWithNumericMonth: // mTimescaleTierWeekDay_DayOfMonthInYearWithNumericMonth = 97;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                    }
                    break;

                // Two-character weekday, month initial and day, spaced; the same text as ID 113.
                case 98: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYearWithInitialMonth: // mTimescaleTierWeekDay_DayOfMonthInYearWithInitialMonth = 98;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DMY:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            }
                            break;
                        case MDYOrder.DYM:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            }
                            break;
                        case MDYOrder.MYD:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YMD:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YDM:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(" ");
                                sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            }
                            break;
                    }
                    break;

                // Weekday initial, month initial and day, spaced; the same text as ID 114.
                case 99: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthInYearWithInitials: // mTimescaleTierWeekDay_DayOfMonthInYearWithInitials = 99;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(" ");
                            sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                            break;
                    }
                    break;

                // Weekday and numeric month/day joined by DateSeparator with no year; the same
                // text as ID 108.
                case 90: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthNumeric: // mTimescaleTierWeekDay_DayOfMonthNumeric = 90;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Two-character weekday and numeric month/day joined by DateSeparator; the same
                // text as ID 109.
                case 91: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthNumeric_FirstTwo: // mTimescaleTierWeekDay_DayOfMonthNumeric_FirstTwo = 91;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DMY:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.DYM:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.MYD:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YMD:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            }
                            break;
                        case MDYOrder.YDM:
                            {
                                String weekDay = mDate.ToString("ddd", Culture.DateTimeFormat);
                                sb.Append(weekDay.Substring(0, Math.Min(2, weekDay.Length)));
                                sb.Append(" ");
                                sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            }
                            break;
                    }
                    break;

                // Weekday initial and numeric month/day joined by DateSeparator; the same text as
                // ID 110.
                case 92: // MPPDatePattern.mTimescaleTierWeekDay_DayOfMonthNumeric_Initial: // mTimescaleTierWeekDay_DayOfMonthNumeric_Initial = 92;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("ddd", Culture.DateTimeFormat).Substring(0, 1));
                            sb.Append(" ");
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                case 50: // MPPDatePattern.mTimescaleTierWeekInYear: // mTimescaleTierWeekInYear = 50;
                    // The date is moved three days forward and its day of the year divided by
                    // seven, rounded up. 1 January becomes day 4, week 1; 5 January becomes day 8,
                    // week 2; 28 December of a non-leap year becomes day 365, week 53; from 29
                    // December the shifted date lands in January and the count restarts at 1. The
                    // weekday does not enter the formula.
                    int tWeekInYear = (Int32)Math.Ceiling(mDate.AddDays(3).DayOfYear / 7.0);
                    sb.Append(tWeekInYear);
                    break;

                // Three characters of the full weekday name, a space, then the same shifted
                // week-of-year number as ID 50.
                case 103: // MPPDatePattern.mTimescaleTierWeekInYearDateTime: // mTimescaleTierWeekInYearDateTime = 103;
                    int tWeekDay = (Int32)Math.Ceiling(mDate.AddDays(3).DayOfYear / 7.0);
                    sb.Append(mDate.ToString("dddd", Culture.DateTimeFormat).Substring(0, 3));
                    sb.Append(" ");
                    sb.Append(tWeekDay);
                    break;

                // The literal "1 " is written before the same shifted week-of-year number ID 50
                // shows, so 5 January gives "1 2".
                case 104: // MPPDatePattern.mTimescaleTierWeekInMonth: // mTimescaleTierWeekInMonth = 104;
                    int tWeekYear = (Int32)Math.Ceiling(mDate.AddDays(3).DayOfYear / 7.0);
                    sb.Append("1 ");
                    sb.Append(tWeekYear);
                    break;

                case 42: // MPPDatePattern.mTimescaleTierWeek_Cont: // mTimescaleTierWeek_Cont = 42;
                    int tWeek_Cont = mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day)).Days;
                    // Day offsets from the start's date are grouped into one-based weeks. Offsets
                    // -6 to 0 give week 1, 1 to 7 give 2, and 8 to 14 give 3; below -6, integer
                    // division truncates toward zero, so -7 to -13 give -1 and -14 to -20 give -2.
                    // No week 0 appears.
                    int tWeek_Cont2 = tWeek_Cont < -6 ? tWeek_Cont / 7: (tWeek_Cont + 6) / 7 + 1;
                    // The localized week word, one space and the week number, such as "<week
                    // label> 2" for a date one to seven days after the start.
                    sb.Append(Dictionary["kTimescaleLabel_Week"]);
                    sb.Append(" ");
                    sb.Append(tWeek_Cont2);
                    break;

                // First character of the week label followed by the ID 42 week number with no
                // space.
                case 69: // MPPDatePattern.mTimescaleTierFirstLetterWeek_Cont: // mTimescaleTierFirstLetterWeek_Cont = 69;
                    int tWeek_Cont3 = mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day)).Days;
                    int tWeek_Cont4 = tWeek_Cont3 < -6 ? tWeek_Cont3 / 7 : (tWeek_Cont3 + 6) / 7 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Week"].ToString().Substring(0, 1));
                    sb.Append(tWeek_Cont4);
                    break;

                // Bare week number from the ID 42 grouping.
                case 70: // MPPDatePattern.mTimescaleTierWeek_Cont: // mTimescaleTierWeek_Cont = 70;
                    int tWeek_Cont5 = mDate.Subtract(new DateTime(mStart.Year, mStart.Month, mStart.Day)).Days;
                    int tWeek_Cont6 = tWeek_Cont5 < -6 ? tWeek_Cont5 / 7 : (tWeek_Cont5 + 6) / 7 + 1;
                    sb.Append(tWeek_Cont6);
                    break;

                case 43: // MPPDatePattern.mTimescaleTierWeek_Reversed: // mTimescaleTierWeek_Reversed = 43;
                    int tWeek_Reversed = mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day)).Days;
                    tWeek_Reversed = tWeek_Reversed - 6;
                    // Offsets are taken from the finish date and shifted down by six before
                    // grouping. Offsets 0 to 6 give 1, -1 to -7 give 2, -8 to -14 give 3; after
                    // the finish, 7 to 13 give -1 and 14 to 20 give -2. Traced: offset -8 becomes
                    // -14, 14 / 7 + 1 = 3; offset 14 becomes 8, (-8 + 1) / 7 - 1 = -2.
                    tWeek_Reversed = tWeek_Reversed > 0 ? ((tWeek_Reversed * -1 + 1) / 7) - 1 : (tWeek_Reversed * -1) / 7 + 1;
                    // The localized week word, a space and the reversed week number.
                    sb.Append(Dictionary["kTimescaleLabel_Week"]);
                    sb.Append(" ");
                    sb.Append(tWeek_Reversed);
                    break;

                // First character of the week label followed by the ID 43 number with no space.
                case 67: // MPPDatePattern.mTimescaleTierFirstLetterWeek_Reversed: //mTimescaleTierFirstLetterWeek_Reversed = 67;
                    int tWeek_Reversed2 = mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day)).Days;
                    tWeek_Reversed2 = tWeek_Reversed2 - 6;
                    tWeek_Reversed2 = tWeek_Reversed2 > 0 ? ((tWeek_Reversed2 * -1 + 1) / 7) - 1 : (tWeek_Reversed2 * -1) / 7 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Week"].ToString().Substring(0, 1));
                    sb.Append(tWeek_Reversed2);
                    break;

                // Bare number from the ID 43 reversed grouping.
                case 68: // MPPDatePattern.mTimescaleTierWeek_Reversed: // mTimescaleTierWeek_Reversed = 68;
                    int tWeek_Reversed3 = mDate.Subtract(new DateTime(mFinish.Year, mFinish.Month, mFinish.Day)).Days;
                    tWeek_Reversed3 = tWeek_Reversed3 - 6;
                    tWeek_Reversed3 = tWeek_Reversed3 > 0 ? ((tWeek_Reversed3 * -1 + 1) / 7) - 1 : (tWeek_Reversed3 * -1) / 7 + 1;
                    sb.Append(tWeek_Reversed3);
                    break;

                // Day of month by DayPattern only; the same text as IDs 21 and 87.
                case 136: // MPPDatePattern.mTimescaleTierDayLongNumericDateTime: // mTimescaleTierDayLongNumericDateTime = 136;
                    sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                    break;

                case 137: // MPPDatePattern.mTimescaleTierPartOfMonthFirstLetter: // mTimescaleTierPartOfMonthFirstLetter = 137;
                    // Days 1 to 10 map to Beginning, 11 to 20 to Middle and 21 onward to End, so
                    // the last part spans 8 to 11 days depending on month length. The word is only
                    // a key suffix; the displayed text comes from Dictionary.
                    String tPartOfMonth = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                    // Writes just the first character of the localized part label, which must be
                    // non-empty.
                    sb.Append(Dictionary["kTimescaleLabel_" + tPartOfMonth].ToString().Substring(0, 1));
                    break;

                // Writes the whole localized part-of-month label chosen by the same 10 and 20 day
                // thresholds.
                case 138: // MPPDatePattern.mTimescaleTierPartOfMonth: // mTimescaleTierPartOfMonth = 138;
                    String tPartOfMonth2 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                    sb.Append(Dictionary["kTimescaleLabel_" + tPartOfMonth2]);
                    break;

                // Numeric month and day joined by DateSeparator; matches IDs 17 and 27.
                case 139: // MPPDatePattern.mTimescaleTierMonthNumberNumeric2: // mTimescaleTierMonthNumberNumeric2 = 139;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Numeric month and the part-of-month initial joined by DateSeparator, with no
                // year. MDY, MYD and YMD put the month first; DMY, DYM and YDM put the part first,
                // so it takes the day's place.
                case 140: //140 MPPDatePattern.mTimescaleTierMonthNumberAndPartNumeric: // mTimescaleTierMonthNumberAndPartNumeric = 140;
                    {
                        String tPartOfMonth1 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                        // The part label is looked up once before the order switch and reduced to
                        // its first character, so every branch writes the same initial.
                        String partOfMonth = Dictionary["kTimescaleLabel_" + tPartOfMonth1].ToString().Substring(0, 1);
                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.DMY:
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YDM:
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                break;
                        }
                        // This break sits inside the section's braces and still ends the switch
                        // section, just as a break after the closing brace would.
                        break;
                    }

                // Full month name and the full part-of-month label separated by a space, month
                // first for MDY, MYD and YMD.
                case 141: //141 MPPDatePattern.mTimescaleTierMonthWithPartOfMonth: // mTimescaleTierMonthWithPartOfMonth = 141;
                    {
                        String tPartOfMonth1 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                        String partOfMonth = Dictionary["kTimescaleLabel_" + tPartOfMonth1].ToString();
                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.DMY:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YDM:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                                break;
                        }
                    }
                    break;

                // Abbreviated month and day with no year, the same text as IDs 15 and 25.
                case 142: //142 MPPDatePattern.mTimescaleTierMonthInYearDateTimeNum2: // mTimescaleTierMonthInYearDateTimeNum2 = 142;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Abbreviated month and the part-of-month initial separated by a space, month
                // first for MDY, MYD and YMD and part first otherwise.
                case 143: //143 MPPDatePattern.mTimescaleTierMonthInYearDateWithPofM: // mTimescaleTierMonthInYearDateWithPofM = 143;
                    {
                        String tPartOfMonth1 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                        String partOfMonth = Dictionary["kTimescaleLabel_" + tPartOfMonth1].ToString().Substring(0, 1);
                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.DMY:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YDM:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                                break;
                        }
                        break;
                    }

                // Full month name and day with no part-of-month or year; the same text as ID 14.
                case 144: //144 MPPDatePattern.mTimescaleTierMonthInYearWithPOfMonthNum: // mTimescaleTierMonthInYearWithPOfMonthNum = 144;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Numeric month, day and two-digit year joined by DateSeparator, each order laid
                // out as its letters read; matches IDs 16 and 26.
                case 145: //145 MPPDatePattern.mTimescaleTierMonthYearDateNumeric: // mTimescaleTierMonthYearDateNumeric = 145;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Same fully ordered numeric layout as ID 145, with the part-of-month initial in
                // the day's slot, so YMD gives year, month, part.
                case 146: //146 MPPDatePattern.mTimescaleTierMonthYearPartDateNumeric: // mTimescaleTierMonthYearPartDateNumeric = 146;
                    {
                        String tPartOfMonth1 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                        String partOfMonth = Dictionary["kTimescaleLabel_" + tPartOfMonth1].ToString().Substring(0, 1);
                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DMY:
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YDM:
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                sb.Append(DateSeparator);
                                sb.Append(partOfMonth);
                                sb.Append(DateSeparator);
                                sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                                break;
                        }
                        break;
                    }

                // Abbreviated month, day and apostrophe two-digit year like ID 13 without the IsJp
                // switch; only DMY differs, with a comma inside the literal before the apostrophe.
                case 147: // MPPDatePattern.mTimescaleTierMonthInYearDateTimeAbbr2: // mTimescaleTierMonthInYearDateTimeAbbr2 = 147;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(YearSeparator);
                            sb.Append(" '");
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + ", '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Like ID 147 with the part-of-month initial in place of the day. MDY ends with
                // YearSeparator, a space, the apostrophe and the year; DMY also carries the comma
                // literal.
                case 148: //148 MPPDatePattern.mTimescaleTierMonthInYearWithFLetterOfPpartNumeric: // mTimescaleTierMonthInYearWithFLetterOfPpartNumeric = 148;
                    {
                        String tPartOfMonth1 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                        String partOfMonth = Dictionary["kTimescaleLabel_" + tPartOfMonth1].ToString().Substring(0, 1);
                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString("MMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                sb.Append(YearSeparator);
                                sb.Append(" '");
                                sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DMY:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMM" + StringConstants.Quote + ", '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy MMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YDM:
                                sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMM", Culture.DateTimeFormat));
                                break;
                        }
                        break;
                    }

                // Full month name, day and four-digit year like ID 12, except the DMY format puts
                // a comma between month and year.
                case 149: // MPPDatePattern.mTimescaleTierMonthInYearDateTime2: // mTimescaleTierMonthInYearDateTime2 = 149;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(YearSeparator);
                            sb.Append(" ");
                            sb.Append(mDate.ToString("yyyy", Culture.DateTimeFormat));
                            break;

                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM, yyyy", Culture.DateTimeFormat));
                            break;

                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" yyyy MMMM", Culture.DateTimeFormat));
                            break;

                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMMM yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;

                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yyyy MMMM ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            break;

                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(DayPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Full month name, full part-of-month label and four-digit year, placed by
                // DateOrder; no YearSeparator is used in any branch.
                case 150: // MPPDatePattern.mTimescaleTierMonthInYearWithPOfMonth: // mTimescaleTierMonthInYearWithPOfMonth = 150;
                    {
                        String tPartOfMonth1 = mDate.Day < 11 ? "Beginning" : mDate.Day < 21 ? "Middle" : "End";
                        String partOfMonth = Dictionary["kTimescaleLabel_" + tPartOfMonth1].ToString();

                        switch (DateOrder)
                        {
                            case MDYOrder.MDY:
                                sb.Append(mDate.ToString("MMMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                sb.Append(" ");
                                sb.Append(mDate.ToString("yyyy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DMY:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMMM yyyy", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.DYM:
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" yyyy MMMM", Culture.DateTimeFormat));
                                break;
                            case MDYOrder.MYD:
                                sb.Append(mDate.ToString("MMMM yyyy ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YMD:
                                sb.Append(mDate.ToString("yyyy MMMM ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                break;
                            case MDYOrder.YDM:
                                sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                                sb.Append(partOfMonth);
                                sb.Append(mDate.ToString(" MMMM", Culture.DateTimeFormat));
                                break;
                        }
                    }
                    break;

                // Full month name and four-digit year. MDY, DMY and MYD put the month first; DYM,
                // YMD and YDM put the year first. No day appears.
                case 7: // MPPDatePattern.mTimescaleTierMonthInYearDateTime3: // mTimescaleTierMonthInYearDateTime3 = 7;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMMM yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("MMMM yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("yyyy MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMMM yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yyyy MMMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yyyy MMMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Abbreviated month and apostrophe two-digit year; MDY, DMY and MYD put the month
                // first with a space before the apostrophe, while DYM, YMD and YDM start with the
                // apostrophe year.
                case 8: // MPPDatePattern.mTimescaleTierMonthInYearDateTime4: // mTimescaleTierMonthInYearDateTime4 = 8;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("MMM" + StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy MMM", Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Full localized month name from Culture.DateTimeFormat, nothing else.
                case 9: // MPPDatePattern.mTimescaleTierMonthInYear: // mTimescaleTierMonthInYear = 9;
                    sb.Append(mDate.ToString("MMMM", Culture.DateTimeFormat));
                    break;

                // Abbreviated localized month name from Culture.DateTimeFormat.
                case 10: // MPPDatePattern.mTimescaleTierMonthInYearAbbr: // mTimescaleTierMonthInYearAbbr = 10;
                    sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat));
                    break;

                // First character of the abbreviated month name; months with the same initial look
                // alike and the name must be non-empty.
                case 11: // MPPDatePattern.mTimescaleTierMonthInYearFirstLetter: // mTimescaleTierMonthInYearFirstLetter = 11;
                    sb.Append(mDate.ToString("MMM", Culture.DateTimeFormat).Substring(0, 1));
                    break;

                // Month formatted by the instance's MonthPattern, the same pattern the numeric
                // layouts use, with no year.
                case 57: // MPPDatePattern.mTimescaleTierMonth_Name: // mTimescaleTierMonth_Name = 57;
                    sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                    break;

                // Month by MonthPattern plus an apostrophe two-digit year. MDY, DMY and YMD append
                // the year after the month; DYM, MYD and YDM put it before.
                case 85: // MPPDatePattern.mTimescaleTierMonthName: // mTimescaleTierMonthName = 85;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                // Month by MonthPattern and two-digit year joined by DateSeparator; the year comes
                // last for MDY, DMY and YMD and first for DYM, MYD and YDM.
                case 86: // MPPDatePattern.mTimescaleTierMonthNumber: // mTimescaleTierMonthNumber = 86;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.MYD:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                            sb.Append(DateSeparator);
                            sb.Append(mDate.ToString(MonthPattern, Culture.DateTimeFormat));
                            break;
                    }
                    break;

                case 44: // MPPDatePattern.mTimescaleTierMonth_Cont: // mTimescaleTierMonth_Cont = 44;
                    // Counts calendar months and ignores the day: year difference times 12 plus
                    // month difference. Start 20 November 2023 and date 1 February 2024 give 12 +
                    // (2 - 11) = 3, shown as 4; any date in November 2023 gives 0 and shows 1;
                    // October 2023 gives -1 and stays -1.
                    int tMonth_Cont = (mDate.Year - mStart.Year) * 12 + (mDate.Month - mStart.Month);
                    tMonth_Cont = tMonth_Cont < 0 ? tMonth_Cont : tMonth_Cont +1;
                    // The localized month word, a space and the count.
                    sb.Append(Dictionary["kTimescaleLabel_Month"]);
                    sb.Append(" ");
                    sb.Append(tMonth_Cont);
                    break;

                // First character of the month label followed by the ID 44 count with no space.
                case 60: // MPPDatePattern.mTimescaleTierFirstLetterMonth_Cont: // mTimescaleTierMonth_Cont = 60;
                    int tMonth_Cont2 = (mDate.Year - mStart.Year) * 12 + (mDate.Month - mStart.Month);
                    tMonth_Cont2 = tMonth_Cont2 < 0 ? tMonth_Cont2 : tMonth_Cont2 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Month"].ToString().Substring(0, 1));
                    sb.Append(tMonth_Cont2);
                    break;

                // Bare number from the ID 44 count.
                case 61: // MPPDatePattern.mTimescaleTierMonth_Cont: // mTimescaleTierMonth_Cont = 61;
                    int tMonth_Cont3 = (mDate.Year - mStart.Year) * 12 + (mDate.Month - mStart.Month);
                    tMonth_Cont3 = tMonth_Cont3 < 0 ? tMonth_Cont3 : tMonth_Cont3 + 1;
                    sb.Append(tMonth_Cont3);
                    break;

                case 45: // MPPDatePattern.mTimescaleTierMonth_Reversed: // mTimescaleTierMonth_Reversed = 45;
                    int tMonth_Reversed = (mDate.Year - mFinish.Year) * 12 + (mDate.Month - mFinish.Month);
                    // Counted against the finish month, ignoring days: the finish month shows 1,
                    // two months earlier gives -2 and shows 3, and one month later gives 1 and
                    // shows -1, so 0 is skipped.
                    tMonth_Reversed = tMonth_Reversed > 0 ? tMonth_Reversed * -1 : (tMonth_Reversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Month"]);
                    sb.Append(" ");
                    sb.Append(tMonth_Reversed);
                    break;

                // First character of the month label followed by the ID 45 countdown.
                case 58: // MPPDatePattern.mTimescaleTierFirstLetterMonth_Reversed: // mTimescaleTierMonth_Reversed = 58;
                    int tMonth_Reversed2 = (mDate.Year - mFinish.Year) * 12 + (mDate.Month - mFinish.Month);
                    tMonth_Reversed2 = tMonth_Reversed2 > 0 ? tMonth_Reversed2 * -1 : (tMonth_Reversed2 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Month"].ToString().Substring(0, 1));
                    sb.Append(tMonth_Reversed2);
                    break;

                // Bare number from the ID 45 countdown.
                case 59: // MPPDatePattern.mTimescaleTierMonth_Reversed: // mTimescaleTierMonth_Reversed = 59;
                    int tMonth_Reversed3 = (mDate.Year - mFinish.Year) * 12 + (mDate.Month - mFinish.Month);
                    tMonth_Reversed3 = tMonth_Reversed3 > 0 ? tMonth_Reversed3 * -1 : (tMonth_Reversed3 - 1) * -1;
                    sb.Append(tMonth_Reversed3);
                    break;

                case 2: // MPPDatePattern.mTimescaleTierQuarterInYear: // mTimescaleTierQuarterInYear = 2;
                    // Integer division maps months 1-3 to 1, 4-6 to 2, 7-9 to 3 and 10-12 to 4;
                    // August gives (8 - 1) / 3 + 1 = 3.
                    int tQuarterInYear = (mDate.Month - 1) / 3 + 1;
                    // The quarter number is spliced into a Dictionary key, so quarter 3 reads the
                    // entry under "kTimescaleLabel_3", and a space and the quarter word follow.
                    // The half-year tier ID 123 reads the keys for 1 and 2 as well.
                    sb.Append(Dictionary["kTimescaleLabel_" + tQuarterInYear]);
                    sb.Append(" ");
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"]);
                    break;

                // Quarter abbreviation, a space, the quarter number and the four-digit year. MDY,
                // DMY and MYD end with a comma and the year; DYM, YMD and YDM start with the year
                // and a space.
                case 3: // MPPDatePattern.mTimescaleTierQuarterInYearDateTime: // mTimescaleTierQuarterInYearDateTime = 3;
                    int tQuarterInYear2 = (mDate.Month - 1) / 3 + 1;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                            sb.Append(" ");
                            sb.Append(tQuarterInYear2);
                            sb.Append(mDate.ToString(", yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                            sb.Append(" ");
                            sb.Append(tQuarterInYear2);
                            sb.Append(mDate.ToString(", yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                            sb.Append(" ");
                            sb.Append(tQuarterInYear2);
                            break;
                        case MDYOrder.MYD:
                            sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                            sb.Append(" ");
                            sb.Append(tQuarterInYear2);
                            sb.Append(mDate.ToString(", yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                            sb.Append(" ");
                            sb.Append(tQuarterInYear2);
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                            sb.Append(" ");
                            sb.Append(tQuarterInYear2);
                            break;
                    }
                    break;

                // The quarter abbreviation from Dictionary, a space and the quarter number, with
                // no year.
                case 5: // MPPDatePattern.mTimescaleTierQuarterAbbr: // mTimescaleTierQuarterAbbr = 5;
                    int tQuarterInYear3 = (mDate.Month - 1) / 3 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Qtr"]);
                    sb.Append(" ");
                    sb.Append(tQuarterInYear3);
                    break;

                // First character of the quarter label, the quarter number and an apostrophe
                // two-digit year. MDY, DMY and MYD put the year last after a space; DYM, YMD and
                // YDM put it first followed by a space.
                case 4: // MPPDatePattern.mTimescaleTierQuarterAbbrDateTime: // mTimescaleTierQuarterAbbrDateTime = 4;
                    int tQuarterInYear4 = (mDate.Month - 1) / 3 + 1;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                            sb.Append(tQuarterInYear4);
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                            sb.Append(tQuarterInYear4);
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                            sb.Append(tQuarterInYear4);
                            break;
                        case MDYOrder.MYD:
                            sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                            sb.Append(tQuarterInYear4);
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                            sb.Append(tQuarterInYear4);
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                            sb.Append(tQuarterInYear4);
                            break;
                    }
                    break;

                // First character of the quarter label followed directly by the quarter number,
                // with no year.
                case 6: // MPPDatePattern.mTimescaleTierQuarterInFirstLetter: // mTimescaleTierQuarterInFirstLetter = 6;
                    int tQuarterInYear5 = (mDate.Month - 1) / 3 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                    sb.Append(tQuarterInYear5);
                    break;

                // The quarter number 1 to 4 alone.
                case 62: // MPPDatePattern.mTimescaleTierQuarterNumber: // mTimescaleTierQuarterNumber = 62;
                    int tQuarterInYear6 = (mDate.Month - 1) / 3 + 1;
                    sb.Append(tQuarterInYear6);
                    break;

                // Quarter number, first character of the quarter label and two-digit year with no
                // spaces, so quarter 3 of 2024 with a label beginning Q reads "3Q24".
                case 51: // MPPDatePattern.mTimescaleTierQuarterNumberYeayr: // mTimescaleTierQuarterNumberYeayr = 51;
                    int tQuarterInYear7 = (mDate.Month - 1) / 3 + 1;
                    sb.Append(tQuarterInYear7);
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                    sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                    break;

                case 46: // MPPDatePattern.mTimescaleTierQuarter_Cont: // mTimescaleTierQuarter_Cont = 46;
                    int tQuarterInYear8 = (mDate.Month - 1) / 3 + 1;
                    int tQuarterInYear9 = (mStart.Month - 1) / 3 + 1;
                    // Counts calendar quarters: year difference times 4 plus quarter difference. A
                    // start in November 2023 is quarter 4 and a date in February 2024 is quarter
                    // 1, so 4 + (1 - 4) = 1, shown as 2. Any date in the start's own quarter gives
                    // 0 and shows 1; earlier quarters stay negative.
                    int tQuarter_Cont = (mDate.Year - mStart.Year) * 4 + ( tQuarterInYear8 - tQuarterInYear9 );
                    tQuarter_Cont = tQuarter_Cont < 0 ? tQuarter_Cont : tQuarter_Cont + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"]);
                    sb.Append(" ");
                    sb.Append(tQuarter_Cont);
                    break;

                // First character of the quarter label followed by the ID 46 count with no space.
                case 65: // MPPDatePattern.mTimescaleTierFirstLetterQuarter_Cont: // mTimescaleTierQuarter_Cont = 65;
                    int tQuarterInYear10 = (mDate.Month - 1) / 3 + 1;
                    int tQuarterInYear11 = (mStart.Month - 1) / 3 + 1;
                    int tQuarter_Cont3 = (mDate.Year - mStart.Year) * 4 + (tQuarterInYear10 - tQuarterInYear11);
                    tQuarter_Cont3 = tQuarter_Cont3 < 0 ? tQuarter_Cont3 : tQuarter_Cont3 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                    sb.Append(tQuarter_Cont3);
                    break;

                // Bare number from the ID 46 count.
                case 66: // MPPDatePattern.mTimescaleTierQuarter_Cont: // mTimescaleTierQuarter_Cont = 66;
                    int tQuarterInYear12 = (mDate.Month - 1) / 3 + 1;
                    int tQuarterInYear13 = (mStart.Month - 1) / 3 + 1;
                    int tQuarter_Cont4 = (mDate.Year - mStart.Year) * 4 + (tQuarterInYear12 - tQuarterInYear13);
                    tQuarter_Cont4 = tQuarter_Cont4 < 0 ? tQuarter_Cont4 : tQuarter_Cont4 + 1;
                    sb.Append(tQuarter_Cont4);
                    break;

                case 47: // MPPDatePattern.mTimescaleTierQuarter_Reversed: // mTimescaleTierQuarter_Cont = 47;
                    int tQuarterInYear14 = (mDate.Month - 1) / 3 + 1;
                    int tQuarterInYear15 = (mFinish.Month - 1) / 3 + 1;
                    int tQuarter_Reversed = (mDate.Year - mFinish.Year) * 4 + ( tQuarterInYear14 - tQuarterInYear15);
                    // Counted against the finish quarter: with a finish in August 2024 (quarter
                    // 3), a date in quarter 3 of 2024 gives 0 and shows 1, quarter 1 of 2024 gives
                    // -2 and shows 3, and quarter 1 of 2025 gives 4 + (1 - 3) = 2 and shows -2.
                    tQuarter_Reversed = tQuarter_Reversed > 0 ? tQuarter_Reversed * -1 : (tQuarter_Reversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"]);
                    sb.Append(" ");
                    sb.Append(tQuarter_Reversed);
                    break;

                // First character of the quarter label followed by the ID 47 countdown.
                case 63: // MPPDatePattern.mTimescaleTierFirstLetterQuarter_Reversed = 63;
                    int tQuarterInYear16 = (mDate.Month - 1) / 3 + 1;
                    int tQuarterInYear17 = (mFinish.Month - 1) / 3 + 1;
                    int tQuarter_Reversed3 = (mDate.Year - mFinish.Year) * 4 + (tQuarterInYear16 - tQuarterInYear17);
                    tQuarter_Reversed3 = tQuarter_Reversed3 > 0 ? tQuarter_Reversed3 * -1 : (tQuarter_Reversed3 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Quarter"].ToString().Substring(0, 1));
                    sb.Append(tQuarter_Reversed3);
                    break;

                // Bare number from the ID 47 countdown.
                case 64: // MPPDatePattern.mTimescaleTierQuarter_Reversed = 64;
                    int tQuarterInYear18 = (mDate.Month - 1) / 3 + 1;
                    int tQuarterInYear19 = (mFinish.Month - 1) / 3 + 1;
                    int tQuarter_Reversed4 = (mDate.Year - mFinish.Year) * 4 + (tQuarterInYear18 - tQuarterInYear19);
                    tQuarter_Reversed4 = tQuarter_Reversed4 > 0 ? tQuarter_Reversed4 * -1 : (tQuarter_Reversed4 - 1) * -1;
                    sb.Append(tQuarter_Reversed4);
                    break;

                case 123: // MPPDatePattern.mTimescaleTierHalf: // mTimescaleTierHalf = 123;
                    // Months 1-6 give half 1 and 7-12 give half 2; July gives (7 - 1) / 6 + 1 = 2.
                    int tHalfInYear = (mDate.Month - 1) / 6 + 1;
                    // The half number forms a key such as "kTimescaleLabel_2", the same keys the
                    // quarter tier ID 2 reads for its first two quarters, followed by a space and
                    // the half word.
                    sb.Append(Dictionary["kTimescaleLabel_" + tHalfInYear]);
                    sb.Append(" ");
                    sb.Append(Dictionary["kTimescaleLabel_Half"]);
                    break;

                // Half word, a space, the half number and the four-digit year; MDY, DMY and MYD
                // end with a comma and the year, while DYM, YMD and YDM start with the year.
                case 124: // MPPDatePattern.mTimescaleTierHalfInYear: // mTimescaleTierHalfInYear = 124;
                    int tHalfInYear2 = (mDate.Month - 1) / 6 + 1;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(Dictionary["kTimescaleLabel_Half"]);
                            sb.Append(" ");
                            sb.Append(tHalfInYear2);
                            sb.Append(mDate.ToString(", yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(Dictionary["kTimescaleLabel_Half"]);
                            sb.Append(" ");
                            sb.Append(tHalfInYear2);
                            sb.Append(mDate.ToString(", yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Half"]);
                            sb.Append(" ");
                            sb.Append(tHalfInYear2);
                            break;
                        case MDYOrder.MYD:
                            sb.Append(Dictionary["kTimescaleLabel_Half"]);
                            sb.Append(" ");
                            sb.Append(tHalfInYear2);
                            sb.Append(mDate.ToString(", yyyy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Half"]);
                            sb.Append(" ");
                            sb.Append(tHalfInYear2);
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString("yyyy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Half"]);
                            sb.Append(" ");
                            sb.Append(tHalfInYear2);
                            break;
                    }
                    break;

                // Half word from Dictionary, a space and the half number, with no year.
                case 125: // MPPDatePattern.mTimescaleTierHalfAbbr: // mTimescaleTierHalfAbbr = 125;
                    int tHalfInYear3 = (mDate.Month - 1) / 6 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Half"]);
                    sb.Append(" ");
                    sb.Append(tHalfInYear3);
                    break;

                // First character of the half label, the half number and an apostrophe two-digit
                // year, the year last for MDY, DMY and MYD and first for the other three orders.
                case 126: // MPPDatePattern.mTimescaleTierHalfAbbrInYear: // mTimescaleTierHalfAbbrInYear = 126;
                    int tHalfInYear4 = (mDate.Month - 1) / 6 + 1;
                    switch (DateOrder)
                    {
                        case MDYOrder.MDY:
                            sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                            sb.Append(tHalfInYear4);
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DMY:
                            sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                            sb.Append(tHalfInYear4);
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.DYM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                            sb.Append(tHalfInYear4);
                            break;
                        case MDYOrder.MYD:
                            sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                            sb.Append(tHalfInYear4);
                            sb.Append(mDate.ToString(StringConstants.Quote + " '" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                            break;
                        case MDYOrder.YMD:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                            sb.Append(tHalfInYear4);
                            break;
                        case MDYOrder.YDM:
                            sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy ", Culture.DateTimeFormat));
                            sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                            sb.Append(tHalfInYear4);
                            break;
                    }
                    break;

                // First character of the half label followed directly by 1 or 2.
                case 127: // MPPDatePattern.mTimescaleTierHalfInFirstLetter: // mTimescaleTierHalfInFirstLetter = 127;
                    int tHalfInYear5 = (mDate.Month - 1) / 6 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                    sb.Append(tHalfInYear5);
                    break;

                // The half number 1 or 2 alone.
                case 128: // MPPDatePattern.mTimescaleTierHalfNumber: // mTimescaleTierHalfNumber = 128;
                    int tHalfInYear6 = (mDate.Month - 1) / 6 + 1;
                    sb.Append(tHalfInYear6);
                    break;

                // Half number, first character of the half label and two-digit year with no spaces
                // between them.
                case 129: // MPPDatePattern.mTimescaleTierHalfNumberAbbr: // mTimescaleTierHalfNumberAbbr = 129;
                    int tHalfInYear7 = (mDate.Month - 1) / 6 + 1;
                    sb.Append(tHalfInYear7);
                    sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                    sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                    break;

                case 130: // MPPDatePattern.mTimescaleTierHalf_Cont: // mTimescaleTierHalf_Cont = 130;
                    int tHalfInYear8 = (mDate.Month - 1) / 6 + 1;
                    int tHalfInYear9 = (mStart.Month - 1) / 6 + 1;
                    // Counts half-years: year difference times 2 plus half difference. A start in
                    // May 2023 (half 1) and a date in September 2024 (half 2) give 2 + (2 - 1) =
                    // 3, shown as 4; the start's own half shows 1.
                    int tHalf_Cont = (mDate.Year - mStart.Year) * 2 + (tHalfInYear8 - tHalfInYear9);
                    tHalf_Cont = tHalf_Cont < 0 ? tHalf_Cont : tHalf_Cont + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Half"]);
                    sb.Append(" ");
                    sb.Append(tHalf_Cont);
                    break;

                // First character of the half label followed by the ID 130 count.
                case 131: // MPPDatePattern.mTimescaleTierFirstLetterHalf_Cont: // mTimescaleTierHalf_Cont = 131;
                    int tHalfInYear10 = (mDate.Month - 1) / 6 + 1;
                    int tHalfInYear11 = (mStart.Month - 1) / 6 + 1;
                    int tHalf_Cont5 = (mDate.Year - mStart.Year) * 2 + (tHalfInYear10 - tHalfInYear11);
                    tHalf_Cont5 = tHalf_Cont5 < 0 ? tHalf_Cont5 : tHalf_Cont5 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                    sb.Append(tHalf_Cont5);
                    break;

                // Bare number from the ID 130 count.
                case 132: // MPPDatePattern.mTimescaleTierHalf_Cont: // mTimescaleTierHalf_Cont = 132;
                    int tHalfInYear12 = (mDate.Month - 1) / 6 + 1;
                    int tHalfInYear13 = (mStart.Month - 1) / 6 + 1;
                    int tHalf_Cont6 = (mDate.Year - mStart.Year) * 2 + (tHalfInYear12 - tHalfInYear13);
                    tHalf_Cont6 = tHalf_Cont6 < 0 ? tHalf_Cont6 : tHalf_Cont6 + 1;
                    sb.Append(tHalf_Cont6);
                    break;

                case 133: // MPPDatePattern.mTimescaleTierHalf_Reversed: // mTimescaleTierHalf_Reversed = 133;
                    int tHalfInYear14 = (mDate.Month - 1) / 6 + 1;
                    int tHalfInYear15 = (mFinish.Month - 1) / 6 + 1;
                    int tHalf_Reversed = (mDate.Year - mFinish.Year) * 2 + (tHalfInYear14 - tHalfInYear15);
                    // Counted against the finish half: with a finish in October 2024 (half 2),
                    // March 2024 gives -1 and shows 2, the finish half shows 1, and February 2025
                    // gives 2 + (1 - 2) = 1 and shows -1.
                    tHalf_Reversed = tHalf_Reversed > 0 ? tHalf_Reversed * -1 : (tHalf_Reversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Half"]);
                    sb.Append(" ");
                    sb.Append(tHalf_Reversed);
                    break;

                // First character of the half label followed by the ID 133 countdown.
                case 134: // MPPDatePattern.mTimescaleTierFirstLetterHalf_Reversed: // mTimescaleTierHalf_Reversed = 134;
                    int tHalfInYear16 = (mDate.Month - 1) / 6 + 1;
                    int tHalfInYear17 = (mFinish.Month - 1) / 6 + 1;
                    int tHalf_Reversed3 = (mDate.Year - mFinish.Year) * 2 + (tHalfInYear16 - tHalfInYear17);
                    tHalf_Reversed3 = tHalf_Reversed3 > 0 ? tHalf_Reversed3 * -1 : (tHalf_Reversed3 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Half"].ToString().Substring(0, 1));
                    sb.Append(tHalf_Reversed3);
                    break;

                // Bare number from the ID 133 countdown.
                case 135: // MPPDatePattern.mTimescaleTierHalf_Reversed: // mTimescaleTierHalf_Reversed = 135;
                    int tHalfInYear18 = (mDate.Month - 1) / 6 + 1;
                    int tHalfInYear19 = (mFinish.Month - 1) / 6 + 1;
                    int tHalf_Reversed4 = (mDate.Year - mFinish.Year) * 2 + (tHalfInYear18 - tHalfInYear19);
                    tHalf_Reversed4 = tHalf_Reversed4 > 0 ? tHalf_Reversed4 * -1 : (tHalf_Reversed4 - 1) * -1;
                    sb.Append(tHalf_Reversed4);
                    break;

                // Four-digit year from Culture.DateTimeFormat.
                case 0: // MPPDatePattern.mTimescaleTierYearNumeric: // mTimescaleTierYearNumeric = 0;
                    sb.Append(mDate.ToString("yyyy", Culture.DateTimeFormat));
                    break;

                // Apostrophe and two-digit year; the apostrophe sits between StringConstants.Quote
                // pieces so the format prints it instead of starting a literal.
                case 1: // MPPDatePattern.mTimescaleTierYTierYearInsideNumericDateTime: // mTimescaleTierYTierYearInsideNumericDateTime = 1;
                    sb.Append(mDate.ToString(StringConstants.Quote + "'" + StringConstants.Quote + "yy", Culture.DateTimeFormat));
                    break;

                // Two-digit year with no apostrophe.
                case 75: // MPPDatePattern.mTimescaleTierYearNumeric_Minor: // mTimescaleTierYearNumeric_Minor = 75;
                    sb.Append(mDate.ToString("yy", Culture.DateTimeFormat));
                    break;

                case 48: // MPPDatePattern.mTimescaleTierYear_Cont: // mTimescaleTierYear_Cont = 48;
                    int tYearCont = mDate.Year - mStart.Year;
                    // Counts calendar years, ignoring month and day: a start in 2022 and a date in
                    // 2024 give 2, shown as 3; a date in 2021 gives -1 and stays -1.
                    tYearCont = tYearCont < 0 ? tYearCont : tYearCont + 1;
                    // The localized year word, a space and the count.
                    sb.Append(Dictionary["kTimescaleLabel_Year"]);
                    sb.Append(" ");
                    sb.Append(tYearCont);
                    break;

                // First character of the year label followed by the ID 48 count.
                case 73: // MPPDatePattern.mTimescaleTierFirstLetterYear_Cont: // mTimescaleTierYear_Cont = 73;
                    int tYearCont2 = mDate.Year - mStart.Year;
                    tYearCont2 = tYearCont2 < 0 ? tYearCont2 : tYearCont2 + 1;
                    sb.Append(Dictionary["kTimescaleLabel_Year"].ToString().Substring(0, 1));
                    sb.Append(tYearCont2);
                    break;

                // Bare number from the ID 48 count.
                case 74: // MPPDatePattern.mTimescaleTierYear_Cont: // mTimescaleTierYear_Cont = 74;
                    int tYearCont3 = mDate.Year - mStart.Year;
                    tYearCont3 = tYearCont3 < 0 ? tYearCont3 : tYearCont3 + 1;
                    sb.Append(tYearCont3);
                    break;

                case 49: // MPPDatePattern.mTimescaleTierYear_Reversed: // mTimescaleTierYear_Reversed = 49;
                    int tYearReversed = mDate.Year - mFinish.Year;
                    // Counted against the finish year: with a finish in 2025, 2025 shows 1, 2023
                    // gives -2 and shows 3, and 2026 gives 1 and shows -1.
                    tYearReversed = tYearReversed > 0 ? tYearReversed * -1 : (tYearReversed - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Year"]);
                    sb.Append(" ");
                    sb.Append(tYearReversed);
                    break;

                // First character of the year label followed by the ID 49 countdown.
                case 71: // MPPDatePattern.mTimescaleTierFirstLetterYear_Reversed: // mTimescaleTierYear_Reversed = 71;
                    int tYearReversed2 = mDate.Year - mFinish.Year;
                    tYearReversed2 = tYearReversed2 > 0 ? tYearReversed2 * -1 : (tYearReversed2 - 1) * -1;
                    sb.Append(Dictionary["kTimescaleLabel_Year"].ToString().Substring(0, 1));
                    sb.Append(tYearReversed2);
                    break;

                // Bare number from the ID 49 countdown.
                case 72: // MPPDatePattern.mTimescaleTierYear_Reversed: // mTimescaleTierYear_Reversed = 72;
                    int tYearReversed3 = mDate.Year - mFinish.Year;
                    tYearReversed3 = tYearReversed3 > 0 ? tYearReversed3 * -1 : (tYearReversed3 - 1) * -1;
                    sb.Append(tYearReversed3);
                    break;
            }

            // The builder holds whatever the chosen case appended, possibly nothing, and its text
            // is the method's result.
            return sb.ToString();
        }
        
        # endregion
    }
}
