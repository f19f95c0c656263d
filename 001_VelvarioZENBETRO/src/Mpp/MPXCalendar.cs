/*
 * Models a working-time calendar built from three tables: a weekly table of day types (m_days),
 * per-weekday working hours with up to three from/to intervals (m_hours), and a list of date
 * exceptions. A calendar built with base ID -1 is a base calendar. Any other calendar hands its
 * DEFAULT weekdays to a base calendar, which it looks up lazily in the parent MPPFile. The
 * calculations get a date's hours from getCalHours and its status from isWorkingDate, then walk
 * the intervals to convert between instants and working hours, minutes or days, forward and
 * backward. Interval times are compared by Ticks, so they are expected to lie on day 0001-01-01.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Serialization skips the base calendar link, the parent file and the culture, so a
    /// deserialized calendar has no ParentFile until one is assigned. Because the link is then
    /// null, BaseCalendar repeats its lookup on the next read after ParentFile is set.
    /// </summary>
    [Serializable()]
    public class MPXCalendar : System.ICloneable
    {
        /// <summary>
        /// A base ID of -1 makes a base calendar named Standard, with Sunday and Saturday
        /// non-working and Monday to Friday working. Any other ID makes a derived calendar that
        /// copies day types, exceptions and hours from whatever BaseCalendar resolves to. If no
        /// base resolves, every day type stays 0 (NON_WORKING), every hours slot stays null and the
        /// exception list stays empty.
        /// </summary>
        public MPXCalendar(MPPFile file, int _BaseCalendarUniqueID)
        {
            en.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            // Both tables have seven slots indexed by DayOfWeek, so 0 is Sunday; the public
            // setters and getters take 1-based days and subtract one.
            m_hours = new MPXCalendarHours[7];
            m_days = new int[7];
            m_exceptions = new System.Collections.SortedList();
            m_BaseCalendar = null;
            m_BaseCalendarUniqueID = _BaseCalendarUniqueID;
            m_BaseCalendarName = null;
            m_IsBaseCalendar = (_BaseCalendarUniqueID == -1);
            // ParentFile must be set before BaseCalendar is read below, because the lookup
            // searches this file's base calendars.
            m_ParentFile = file;

            // Sunday and Saturday should be considered non-working days by default...
            if (m_IsBaseCalendar)
            {
                Name = DEFAULT_BASE_CALENDAR_NAME;
                // Day numbers run from 1 = Sunday to 7 = Saturday; these int constants go through
                // the int overload of SetWorkingDay.
                SetWorkingDay(1, NON_WORKING);
                SetWorkingDay(2, WORKING);
                SetWorkingDay(3, WORKING);
                SetWorkingDay(4, WORKING);
                SetWorkingDay(5, WORKING);
                SetWorkingDay(6, WORKING);
                SetWorkingDay(7, NON_WORKING);
            }
            else
            {
                MPXCalendar defCalendar = BaseCalendar;
                if (defCalendar != null)
                {
                    // Array and list clones copy references only. Editing an MPXCalendarHours or
                    // exception object through this calendar also changes the base calendar's
                    // copy, while adding or replacing whole entries here does not.
                    m_days = (int[])defCalendar.Days.Clone();
                    m_exceptions = (System.Collections.SortedList)defCalendar.Exceptions.Clone();
                    m_hours = (MPXCalendarHours[])defCalendar.Hours.Clone();
                }
            }

            // Without automatic IDs, UniqueID stays 0 until a caller sets it.
            if (file.AutoCalendarUniqueID)
            {
                UniqueID = file.CalendarUniqueID;
            }
        }

        /// <summary>
        /// Returns the live exception list, the same object as Exceptions, so changes made through
        /// it affect every calculation in this class.
        /// </summary>
        public virtual System.Collections.SortedList CalendarExceptions
        {
            get { return m_exceptions; }
        }

        public virtual string Name
        {
            get { return (m_Name); }

            set { m_Name = value; }
        }

        /// <summary>
        /// Null until BaseCalendar has resolved a base, which fills it from that calendar's Name.
        /// </summary>
        public virtual string BaseCalendarName
        {
            get
            {
                return m_BaseCalendarName;
            }
        }

        public virtual MPXCalendar BaseCalendar
        {
            get
            {
                // The search runs only for derived calendars and only while no base is linked; a
                // base calendar returns the field as stored. A search that finds nothing is
                // retried on every read.
                if (m_BaseCalendar == null && !m_IsBaseCalendar)
                {
                    // try and find the base calendar in the parent file that was loaded byt ID
                    if (ParentFile != null && ParentFile.BaseCalendars != null)
                    {
                        foreach (MPXCalendar calendar in ParentFile.BaseCalendars)
                        {
                            // The first calendar with a matching UniqueID wins, so later
                            // duplicates are never reached.
                            if (calendar.UniqueID == m_BaseCalendarUniqueID)
                            {
                                m_BaseCalendar = calendar;
                                m_BaseCalendarName = calendar.Name;
                                break;
                            }
                        }
                    }

                    // if we haven't found the base calendar then find the standard calendar and use that
                    if (m_BaseCalendar == null && ParentFile != null)
                    {
                        // try and find the standard calendar
                        m_BaseCalendar = ParentFile.getBaseCalendar(DEFAULT_BASE_CALENDAR_NAME);
                        // The fallback is used only when ParentFile holds a calendar named
                        // "Standard".
                        if (m_BaseCalendar != null)
                        {
                            m_BaseCalendarName = m_BaseCalendar.Name;
                            // Overwriting the stored ID with the fallback's ID means Clone copies
                            // and later reads point at the Standard calendar rather than at the ID
                            // given to the constructor.
                            m_BaseCalendarUniqueID = m_BaseCalendar.UniqueID;
                        }
                    }

                }

                return m_BaseCalendar;
            }
        }

        public virtual bool IsBaseCalendar
        {
            get
            {
                return m_IsBaseCalendar;
            }
        }

        public virtual int UniqueID
        {
            get  { return (m_UniqueID); }

            set { m_UniqueID = value; }
        }

        public MPPFile ParentFile
        {
            get { return (m_ParentFile); }

            set { m_ParentFile = value; }
        }

        /// <summary>
        /// Array of working days
        /// </summary>
        public int[] Days
        {
            // Live array that callers can modify in place; entries are NON_WORKING, WORKING or
            // DEFAULT, with index 0 for Sunday.
            get { return (m_days); }
        }

        /// <summary>
        /// Exception Calendar
        /// </summary>
        public System.Collections.SortedList Exceptions
        {
            get { return (m_exceptions); }
        }

        /// <summary>
        /// MPXCalendarHours containting the start and end times
        /// </summary>
        public MPXCalendarHours[] Hours
        {
            // Entries may be null for weekdays never given hours; getCalHours substitutes a new
            // MPXCalendarHours in that case.
            get { return (m_hours); }
        }

        public void SetWorkingDay(int day, bool working)
        {
            // Maps the flag to WORKING or NON_WORKING. The short cast selects the short overload
            // that stores the value, rather than the int overload.
            SetWorkingDay(day, (short)(working ? WORKING : NON_WORKING));
        }

        public void SetWorkingDay(int day, int working)
        {
            // int.MinValue stands for an unset type. Base calendars turn it into WORKING, and
            // derived calendars into DEFAULT, which hands that weekday to the base calendar.
            SetWorkingDay(day, (short)(working == int.MinValue ? (m_IsBaseCalendar ? WORKING : DEFAULT) : working));
        }

        public void SetWorkingDay(int day, short working)
        {
            // day must be 1 to 7, and anything else throws IndexOutOfRangeException; the value is
            // not checked against the three day-type constants.
            m_days[day - 1] = working;
        }


        /// <summary>
        /// Working hours between two instants. Example with hours 8:00–12:00 and 13:00–17:00
        /// (IntervalTotal 8, Interval1 4), from Monday 10:00 to Wednesday 15:00: Monday adds
        /// GetHoursTillDayEnd = 6, Wednesday adds 8 − 2 = 6 and Tuesday adds 8, giving 20.
        /// </summary>
        public double GetIntervalDuration(System.DateTime _start, System.DateTime _finish)
        {
            double _return = 0;
            // Swapping makes the order of the two arguments irrelevant.
            if (_start.Ticks > _finish.Ticks)
            {
                System.DateTime temp = _start;
                _start = _finish;
                _finish = temp;
            }

            // Day equality compares year, month and day only, so any two times on the same date
            // count as the same day.
            bool sameDay = _start.Year == _finish.Year && _start.Month == _finish.Month && _start.Day == _finish.Day;
            System.DateTime st = _start.AddDays(1.0);
            // nextDay is true when finish falls on the date right after start; then there are no
            // whole days in between and the loop below is skipped.
            bool nextDay = st.Year == _finish.Year && st.Month == _finish.Month && st.Day == _finish.Day;

            double tmpSum;

            if (sameDay)
            {
                // On one date, the hours remaining after start minus those remaining after finish
                // is the working time between them; 10:00 to 15:00 on the day above gives 6 − 2 =
                // 4.
                tmpSum = GetHoursTillDayEnd(_start) - GetHoursTillDayEnd(_finish);
                _return += tmpSum;
            }
            else
            {
                MPXCalendarHours calFinish = getCalHours(_finish);

                tmpSum = GetHoursTillDayEnd(_start);
                _return += tmpSum;

                // IntervalTotal minus the hours still ahead at finish gives the hours already
                // worked that day before finish.
                tmpSum = calFinish.IntervalTotal - GetHoursTillDayEnd(_finish);
                _return += tmpSum;

                if (!nextDay)
                {
                    st = _start.AddDays(1.0);
                    // The loop runs from midnight of the day after start to midnight of the day
                    // before finish, both inclusive, and adds each working date's full
                    // IntervalTotal.
                    System.DateTime st1 = new System.DateTime(st.Year, st.Month, st.Day);
                    st = _finish.AddDays(-1.0);
                    System.DateTime fin = new System.DateTime(st.Year, st.Month, st.Day);
                    for (st = st1; st <= fin; st = st.AddDays(1.0))
                    {
                        if (isWorkingDate(st))
                        {
                            _return += getCalHours(st).IntervalTotal;
                        }
                    }
                }
            }
            return _return;
        }

        /// <summary>
        /// Splits the span into start day, finish day and days in between like GetIntervalDuration.
        /// The days in between add getCalHours(date).IntervalTotal without asking isWorkingDate, so
        /// a weekday's hours count whenever its MPXCalendarHours holds any.
        /// </summary>
        public double GetIntervalDuration2(System.DateTime _start, System.DateTime _finish)
        {
            double _return = 0;
            if (_start.Ticks > _finish.Ticks)
            {
                System.DateTime temp = _start;
                _start = _finish;
                _finish = temp;
            }

            bool sameDay = _start.Year == _finish.Year && _start.Month == _finish.Month && _start.Day == _finish.Day;
            System.DateTime st = _start.AddDays(1.0);
            bool nextDay = st.Year == _finish.Year && st.Month == _finish.Month && st.Day == _finish.Day;

            double tmpSum;

            if (sameDay)
            {
                tmpSum = GetHoursTillDayEnd(_start) - GetHoursTillDayEnd(_finish);
                _return += tmpSum;
            }
            else
            {
                MPXCalendarHours calFinish = getCalHours(_finish);

                tmpSum = GetHoursTillDayEnd(_start);
                _return += tmpSum;

                tmpSum = calFinish.IntervalTotal - GetHoursTillDayEnd(_finish);
                _return += tmpSum;

                if (!nextDay)
                {
                    st = _start.AddDays(1.0);
                    System.DateTime st1 = new System.DateTime(st.Year, st.Month, st.Day);
                    st = _finish.AddDays(-1.0);
                    System.DateTime fin = new System.DateTime(st.Year, st.Month, st.Day);
                    for (st = st1; st <= fin; st = st.AddDays(1.0))
                    {
                        _return += getCalHours(st).IntervalTotal;
                    }
                }
            }
            return _return;
        }

        /// <summary>
        /// Returns number of working hours between given time and the end of the day
        /// </summary>
        /// <param name="_date">Time and date in the day</param>
        public double GetHoursTillDayEnd(System.DateTime _date)
        {
            double _return = 0;
            // Non-working dates report 0 hours, including dates made non-working by an exception.
            if (!isWorkingDate(_date))
            {
                return _return;
            }

            double tmpSum = 0;
            System.DateTime tmpTime2;
            System.DateTime tmpTime1 = new System.DateTime(_date.Year, _date.Month, _date.Day);
            // tmpTime2 is the time of day placed on 0001-01-01, so its Ticks can be compared
            // directly with the interval times, which must lie on that same day for the
            // comparisons to hold.
            tmpTime2 = new System.DateTime(_date.Ticks - tmpTime1.Ticks);
            MPXCalendarHours calHours = getCalHours(_date);
            long tickFromTime1 = calHours.FromTime1.Ticks;
            long tickToTime1 = calHours.ToTime1.Ticks;
            long tickFromTime2 = calHours.FromTime2.Ticks;
            long tickToTime2 = calHours.ToTime2.Ticks;
            long tickFromTime3 = calHours.FromTime3.Ticks;
            long tickToTime3 = calHours.ToTime3.Ticks;
            // The branches walk the intervals in order. Before an interval, its hours and all
            // later ones remain; inside one, the elapsed part is subtracted; after the last, 0
            // remains. An interval left at MinValue has 0 ticks and so never matches. With
            // 8:00–12:00 and 13:00–17:00: 7:00 gives 8, 10:30 gives 8 − 2.5 = 5.5, 12:30 gives 8 −
            // 4 = 4 and 18:00 gives 0.
            if (tmpTime2.Ticks < tickFromTime1)
            {
                tmpSum = calHours.IntervalTotal;
            }
            else if (tmpTime2.Ticks >= tickFromTime1 && tmpTime2.Ticks < tickToTime1)
            {
                // Converts ticks to hours: 60 × 60 × 1000 × 10,000 = 36,000,000,000 ticks per
                // hour, since one tick is 100 nanoseconds.
                tmpSum = calHours.IntervalTotal - ((tmpTime2.Ticks - tickFromTime1) / (60.0 * 60.0 * 1000.0 * 10000.0));
            }
            else if (tmpTime2.Ticks < tickFromTime2)
            {
                tmpSum = calHours.IntervalTotal - calHours.Interval1;
            }
            else if (tmpTime2.Ticks >= tickFromTime2 && tmpTime2.Ticks < tickToTime2)
            {
                tmpSum = calHours.IntervalTotal - ((tmpTime2.Ticks - tickFromTime2) / (60.0 * 60.0 * 1000.0 * 10000.0)) - calHours.Interval1;
            }
            else if (tmpTime2.Ticks < tickFromTime3)
            {
                tmpSum = calHours.IntervalTotal - calHours.Interval1 - calHours.Interval2;
            }
            else if (tmpTime2.Ticks >= tickFromTime3 && tmpTime2.Ticks < tickToTime3)
            {
                tmpSum = calHours.IntervalTotal - ((tmpTime2.Ticks - tickFromTime3) / (60.0 * 60.0 * 1000.0 * 10000.0)) - calHours.Interval1 - calHours.Interval2;
            }
            else
            {
                tmpSum = 0.0;
            }
            return tmpSum;
        }

        /// <summary>
        /// Returns number of working minutes between given time and the end of the day
        /// </summary>
        /// <param name="_date">Time and date in the day</param>
        public int GetMinutesTillDayEnd(System.DateTime _date)
        {
            int _return = 0;
            if (!isWorkingDate(_date))
            {
                return _return;
            }

            double tmpSum = 0;
            System.DateTime tmpTime2;
            System.DateTime tmpTime1 = new System.DateTime(_date.Year, _date.Month, _date.Day);
            tmpTime2 = new System.DateTime(_date.Ticks - tmpTime1.Ticks);
            MPXCalendarHours calHours = getCalHours(_date);
            long tickFromTime1 = calHours.FromTime1.Ticks;
            long tickToTime1 = calHours.ToTime1.Ticks;
            long tickFromTime2 = calHours.FromTime2.Ticks;
            long tickToTime2 = calHours.ToTime2.Ticks;
            long tickFromTime3 = calHours.FromTime3.Ticks;
            long tickToTime3 = calHours.ToTime3.Ticks;
            // Walks the intervals like GetHoursTillDayEnd, but in minutes and rounded up with
            // Ceiling, so a partial minute counts as a whole one. With 8:00–12:00 and 13:00–17:00,
            // 10:20 gives 480 − 140 = 340, and 10:20:30 gives the ceiling of 339.5, also 340.
            if (tmpTime2.Ticks < tickFromTime1)
            {
                tmpSum = calHours.IntervalTotal * 60.0;
                _return = (int)System.Math.Ceiling(tmpSum);
            }
            else if (tmpTime2.Ticks >= tickFromTime1 && tmpTime2.Ticks < tickToTime1)
            {
                // 60 × 1000 × 10,000 = 600,000,000 ticks per minute.
                tmpSum = calHours.IntervalTotal * 60.0 - ((tmpTime2.Ticks - tickFromTime1) / (60.0 * 1000.0 * 10000.0));
                _return = (int)System.Math.Ceiling(tmpSum);
            }
            else if (tmpTime2.Ticks < tickFromTime2)
            {
                tmpSum = calHours.IntervalTotal * 60.0 - calHours.Interval1 * 60.0;
                _return = (int)System.Math.Ceiling(tmpSum);
            }
            else if (tmpTime2.Ticks >= tickFromTime2 && tmpTime2.Ticks < tickToTime2)
            {
                tmpSum = calHours.IntervalTotal * 60.0 - ((tmpTime2.Ticks - tickFromTime2) / (60.0 * 1000.0 * 10000.0)) - calHours.Interval1 * 60.0;
                _return = (int)System.Math.Ceiling(tmpSum);
            }
            else if (tmpTime2.Ticks < tickFromTime3)
            {
                tmpSum = calHours.IntervalTotal * 60.0 - calHours.Interval1 * 60.0 - calHours.Interval2 * 60.0;
                _return = (int)System.Math.Ceiling(tmpSum);
            }
            else if (tmpTime2.Ticks >= tickFromTime3 && tmpTime2.Ticks < tickToTime3)
            {
                tmpSum = calHours.IntervalTotal * 60.0 - ((tmpTime2.Ticks - tickFromTime3) / (60.0 * 1000.0 * 10000.0)) - calHours.Interval1 * 60.0 - calHours.Interval2 * 60.0;
                _return = (int)System.Math.Ceiling(tmpSum);
            }
            else
            {
                _return = 0;
            }
            return _return;
        }

        public int GetMinutesTillDayBegins(System.DateTime _date)
        {
            int _return = 0;
            // A non-working date reports 0 whatever the time.
            if (!isWorkingDate(_date))
            {
                return 0;
            }

            double tmpSum = 0;
            System.DateTime tmpTime2;
            System.DateTime tmpTime1 = new System.DateTime(_date.Year, _date.Month, _date.Day);
            tmpTime2 = new System.DateTime(_date.Ticks - tmpTime1.Ticks);
            MPXCalendarHours calHours = getCalHours(_date);
            long tickFromTime1 = calHours.FromTime1.Ticks;
            long tickToTime1 = calHours.ToTime1.Ticks;
            long tickFromTime2 = calHours.FromTime2.Ticks;
            long tickToTime2 = calHours.ToTime2.Ticks;
            long tickFromTime3 = calHours.FromTime3.Ticks;
            long tickToTime3 = calHours.ToTime3.Ticks;
            // Gives the working minutes already passed on the date before the given time, rounded
            // up. Before the first interval the result is 0, and after the last it is the whole
            // day. With 8:00–12:00 and 13:00–17:00, 10:15 gives 135, 14:30 gives 240 + 90 = 330
            // and 18:00 gives 480.
            if (tmpTime2.Ticks < tickFromTime1)
            {
                tmpSum = 0;
                _return = (int)System.Math.Ceiling((double)tmpSum);
            }
            else if (tmpTime2.Ticks > tickFromTime1 && tmpTime2.Ticks < tickToTime1)
            {
                tmpSum = (tmpTime2.Ticks - tickFromTime1) / (60.0 * 1000.0 * 10000.0);
                _return = (int)System.Math.Ceiling((double)tmpSum);
            }
            else if (tmpTime2.Ticks < tickFromTime2)
            {
                _return = 0;
            }
            else if (tmpTime2.Ticks >= tickFromTime2 && tmpTime2.Ticks < tickToTime2)
            {
                tmpSum = (tmpTime2.Ticks - tickFromTime2) / (60.0 * 1000.0 * 10000.0) + calHours.Interval1 * 60.0;
                _return = (int)System.Math.Ceiling((double)tmpSum);
            }
            else if (tmpTime2.Ticks < tickFromTime3)
            {
                tmpSum = calHours.Interval1 * 60.0 + calHours.Interval2 * 60.0;
                _return = (int)System.Math.Ceiling((double)tmpSum);
            }
            else if (tmpTime2.Ticks >= tickFromTime3 && tmpTime2.Ticks < tickToTime3)
            {
                tmpSum = (tmpTime2.Ticks - tickFromTime3) / (60.0 * 1000.0 * 10000.0) + calHours.Interval1 * 60.0 + calHours.Interval2 * 60.0;
                _return = (int)System.Math.Ceiling((double)tmpSum);
            }
            else
            {
                tmpSum = calHours.IntervalTotal * 60.0;
                _return = (int)System.Math.Ceiling((double)tmpSum);
            }
            return _return;
        }

        public MPXDuration GetIntersectionForWork(
            System.DateTime Int1Start,
            System.DateTime Int1Finish,
            System.DateTime Int2Start,
            System.DateTime Int2Finish)
        {
            double tmpDuration = 0;
            // Overlaps that only touch at one end count as no overlap. The shared part is measured
            // with GetIntervalDuration, which returns hours, and the result is wrapped as an
            // MPXDuration in HOURS units.
            if (Int2Finish.Ticks <= Int1Start.Ticks || Int2Start.Ticks >= Int1Finish.Ticks)
            {
                tmpDuration = 0;
            }
            else
            {
                // The overlap runs from the later of the two starts to the earlier of the two
                // finishes. For 8:00–12:00 and 10:00–15:00 on one working day that is 10:00–12:00,
                // which measures as 2 working hours.
                System.DateTime tmpStart = Int1Start.Ticks > Int2Start.Ticks ? Int1Start : Int2Start;
                System.DateTime tmpFinish = Int1Finish.Ticks < Int2Finish.Ticks ? Int1Finish : Int2Finish;

                tmpDuration = GetIntervalDuration(tmpStart, tmpFinish);
            }
            return new MPXDuration(tmpDuration, MPXDuration.HOURS);
        }

        /// <summary>
        /// Moves forward from _start by _duration working minutes and returns the resulting
        /// instant; a duration of zero returns _start unchanged. Calendars named Standard, Work
        /// Saturdays or Work Sat and Sundays use fixed arithmetic for an 8:00–17:00 day with
        /// 12:00–13:00 off, which is 480 minutes a day. All other calendars walk their own hours
        /// date by date.
        /// </summary>
        public System.DateTime GetDate(System.DateTime _start, int _duration)
        {
            if (_duration == 0)
            {
                return _start;
            }

            // left holds the minutes still to place, curDate is the date examined on each pass,
            // and tmpDate is the latest candidate result.
            int left = _duration;
            MPXCalendarHours calHours;
            System.DateTime tmpDate = _start;
            System.DateTime curDate = _start;
            System.DateTime tmpTime, result;
            int tmpMinute, tmpDuration;
            bool setToMinValue = true;

            // The named shortcuts ignore the weekday tables, hours and exceptions; they depend
            // only on the calendar's name and the fixed shape of the day.
            if (Name == MPXCalendar.DEFAULT_BASE_CALENDAR_NAME)
            {
                // A start inside the noon break moves to 13:00, where work resumes.
                if (_start.Hour == 12)
                    _start = new System.DateTime(_start.Year, _start.Month, _start.Day, 13, 0, 0);

                // diff is the working minutes already used since 8:00, with the noon hour removed
                // after 13:00: 10:30 gives 150 and 14:00 gives 300.
                int diff = _start.Minute + (_start.Hour - 8) * 60;
                if (_start.Hour >= 13)
                    diff -= 60;
                // At 17:00 the day is used up (480 minutes), so the start moves 15 hours ahead to
                // 8:00 the next morning, and a Saturday start becomes Monday.
                if (diff == 480)
                {
                    _start = _start.AddHours(15);
                    if (_start.DayOfWeek == System.DayOfWeek.Saturday)
                        _start = _start.AddDays(2);
                    diff = 0;
                }
                else if (diff > 0)
                {
                    // Otherwise the used minutes are folded into the duration and the start is
                    // rewound to 8:00, so the whole-day arithmetic below counts from the start of
                    // a day. For example, 10:30 plus 300 becomes 8:00 plus 450.
                    _duration += diff;
                    _start = new System.DateTime(_start.Year, _start.Month, _start.Day, 8, 0, 0);
                }

                // tmp1 is the number of whole 480-minute days and tmp2 the days left before
                // Saturday (Monday 5, Friday 1). Days that fit before Saturday are added directly.
                // Otherwise the walk jumps to Monday and adds 7 calendar days per 5 working days
                // plus the remainder. From Thursday 8:00 with 1440 minutes: tmp1 is 3 and tmp2 is
                // 2, so the walk reaches Monday and then adds one more day, giving Tuesday 8:00.
                int tmp1 = _duration / 480;
                int tmp2 = 6 - (int)_start.DayOfWeek;
                if (tmp2 > tmp1)
                    tmpDate = _start.AddDays(tmp1);
                else
                {
                    tmpDate = _start.AddDays(tmp2 + 2);
                    tmp1 -= tmp2;
                    tmpDate = tmpDate.AddDays((7 * (tmp1 / 5)) + (tmp1 % 5));
                }

                // The leftover minutes are added on the clock, then one hour is inserted when the
                // result lands past noon: 8:00 plus 250 gives 12:10, which moves to 13:10, and
                // 8:00 plus 300 gives 13:00, which moves to 14:00.
                _duration = _duration % 480;
                tmpDate = tmpDate.AddMinutes(_duration);
                if (tmpDate.Hour > 12)
                    tmpDate = tmpDate.AddHours(1);
                if (tmpDate.Hour == 12 && tmpDate.Minute > 0)
                    tmpDate = tmpDate.AddHours(1);

                // An exact multiple of 480 leaves the result at 8:00 of the following day. Moving
                // back 15 hours puts it at 17:00 of the last working day, and a Sunday result
                // steps back to Friday, so the Thursday example ends on Monday at 17:00.
                if (_duration == 0)
                {
                    tmpDate = tmpDate.AddHours(-15);
                    if (tmpDate.DayOfWeek == 0)
                        tmpDate = tmpDate.AddDays(-2);
                }

                return tmpDate;
            }
            else if (Name == "Work Saturdays")
            {
                // Same scheme with Saturday as a working day: tmp2 counts the days left before
                // Sunday, the jump lands on Monday, and every 6 working days span 7 calendar days.
                if (_start.Hour == 12)
                    _start = new System.DateTime(_start.Year, _start.Month, _start.Day, 13, 0, 0);
                int diff = _start.Minute + (_start.Hour - 8) * 60;
                if (_start.Hour >= 13)
                    diff -= 60;
                if (diff == 480)
                {
                    // A start at 17:00 moves to the next morning, and a Sunday morning moves on to
                    // Monday.
                    _start = _start.AddHours(15);
                    if (_start.DayOfWeek == 0)
                        _start = _start.AddDays(1);
                    diff = 0;
                }
                else if (diff > 0)
                {
                    _duration += diff;
                    _start = new System.DateTime(_start.Year, _start.Month, _start.Day, 8, 0, 0);
                }

                int tmp1 = _duration / 480;
                int tmp2 = 7 - Math.Abs(0 - (int)_start.DayOfWeek);
                if (tmp2 > tmp1)
                    tmpDate = _start.AddDays(tmp1);
                else
                {
                    tmpDate = _start.AddDays(tmp2 + 1);
                    tmp1 -= tmp2;
                    tmpDate = tmpDate.AddDays((7 * (tmp1 / 6)) + (tmp1 % 6));
                }

                _duration = _duration % 480;
                tmpDate = tmpDate.AddMinutes(_duration);
                if (tmpDate.Hour > 12)
                    tmpDate = tmpDate.AddHours(1);
                if (tmpDate.Hour == 12 && tmpDate.Minute > 0)
                    tmpDate = tmpDate.AddHours(1);

                if (_duration == 0)
                {
                    // Exact multiples end at 17:00 of the previous day, and a Sunday result steps
                    // back to Saturday.
                    tmpDate = tmpDate.AddHours(-15);
                    if (tmpDate.DayOfWeek == 0)
                        tmpDate = tmpDate.AddDays(-1);
                }

                return tmpDate;
            }
            else if (Name == "Work Sat and Sundays")
            {
                // Every day is a working day here, so whole days are added directly and no weekend
                // step applies.
                if (_start.Hour == 12)
                    _start = new System.DateTime(_start.Year, _start.Month, _start.Day, 13, 0, 0);
                int diff = _start.Minute + (_start.Hour - 8) * 60;
                if (_start.Hour >= 13)
                    diff -= 60;
                if (diff == 480)
                {
                    _start = _start.AddHours(15);
                    diff = 0;
                }
                else if (diff > 0)
                {
                    _duration += diff;
                    _start = new System.DateTime(_start.Year, _start.Month, _start.Day, 8, 0, 0);
                }

                int tmp1 = _duration / 480;
                tmpDate = _start.AddDays(tmp1);

                _duration = _duration % 480;
                tmpDate = tmpDate.AddMinutes(_duration);
                if (tmpDate.Hour > 12)
                    tmpDate = tmpDate.AddHours(1);
                if (tmpDate.Hour == 12 && tmpDate.Minute > 0)
                    tmpDate = tmpDate.AddHours(1);

                if (_duration == 0)
                {
                    tmpDate = tmpDate.AddHours(-15);
                }

                return tmpDate;
            }

            // General path: each pass examines one date, first the partial start day and then
            // whole working dates. Minutes are taken from interval 1, then 2, then 3, until left
            // reaches 0.
            while (left > 0)
            {
                // Only the first pass enters here, because setToMinValue is cleared at once and
                // tmpDate equals _start only until it is first set.
                if (_start == tmpDate && setToMinValue != false)
                {
                    setToMinValue = false;
                    // If the minutes left on the start day are enough, the interval holding _start
                    // is used first and later intervals follow. Otherwise the whole rest of the
                    // day is subtracted and tmpDate is parked at the day's latest time.
                    tmpMinute = GetMinutesTillDayEnd(_start);
                    calHours = getCalHours(_start);
                    if (tmpMinute >= left)
                    {
                        if (calHours.IntervalContains(_start, IntervalType.Interval_1))
                        {
                            if (calHours.ToTime1 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                // Minutes from _start to the end of interval 1, truncated by
                                // integer division of ticks (600,000,000 per minute).
                                tmpDuration = (int)(((calHours.ToTime1).Ticks - tmpTime.Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    // The result falls inside the current interval, so the minutes
                                    // are simply added on the clock.
                                    tmpDate = _start.AddMinutes(left);
                                    left = 0;
                                }
                                else
                                {
                                    left -= tmpDuration;
                                    if (calHours.ToTime2 != DateTime.MinValue)
                                    {
                                        tmpDuration = (int)(calHours.Interval2 * 60.0);
                                        if (tmpDuration >= left)
                                        {
                                            // A later interval is entered at its from time on the
                                            // start's date, taking hours and minutes only, and
                                            // then the remaining minutes are added.
                                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime2.Hour, calHours.FromTime2.Minute, 0);
                                            tmpDate = tmpDate.AddMinutes(left);
                                            left = 0;
                                        }
                                        else
                                        {
                                            left -= tmpDuration;
                                            if (calHours.ToTime3 != DateTime.MinValue)
                                            {
                                                tmpDuration = (int)(calHours.Interval3 * 60.0);
                                                if (tmpDuration >= left)
                                                {
                                                    tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                                                    tmpDate = tmpDate.AddMinutes(left);
                                                    left = 0;
                                                }
                                                else
                                                {
                                                    // Reached when the day's remaining minutes said they
                                                    // could cover left but the intervals ran out, so the
                                                    // interval lengths disagree with the day's total.
                                                    throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (calHours.IntervalContains(_start, IntervalType.Interval_2))
                        {
                            if (calHours.ToTime2 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)(((calHours.ToTime2).Ticks - tmpTime.Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(left);
                                    left = 0;
                                }
                                else
                                {
                                    left -= tmpDuration;
                                    if (calHours.ToTime3 != DateTime.MinValue)
                                    {
                                        tmpDuration = (int)(calHours.Interval3 * 60.0);
                                        if (tmpDuration >= left)
                                        {
                                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                                            tmpDate = tmpDate.AddMinutes(left);
                                            left = 0;
                                        }
                                        else
                                        {
                                            throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                        }
                                    }
                                }
                            }
                        }
                        else if (calHours.IntervalContains(_start, IntervalType.Interval_3))
                        {
                            if (calHours.ToTime3 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)(((calHours.ToTime3).Ticks - tmpTime.Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(left);
                                    left = 0;
                                }
                                else
                                {
                                    throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                }
                            }
                        }
                    }
                    else
                    {
                        left -= tmpMinute;
                        // The time of day from GetMaxValue, placed on curDate, is kept as the
                        // result in case nothing later is found.
                        result = calHours.GetMaxValue();
                        tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, result.Hour, result.Minute, result.Second);
                    }
                }
                else
                {
                    // Whole-day passes skip non-working dates and dates whose hours total 0,
                    // leaving left unchanged.
                    if (isWorkingDate(curDate))
                    {
                        calHours = getCalHours(curDate);
                        if (calHours != null && calHours.IntervalTotal > 0)
                        {
                            result = calHours.GetMinValue();
                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, result.Hour, result.Minute, 0);
                            // The full day's minutes are truncated to an int. If they cover left,
                            // the result falls within this date's intervals; otherwise the whole
                            // day is spent.
                            tmpMinute = (int)(calHours.IntervalTotal * 60.0);
                            if (tmpMinute >= left)
                            {
                                if (calHours.ToTime1 != DateTime.MinValue)
                                {
                                    tmpDuration = (int)(calHours.Interval1 * 60.0);
                                    if (tmpDuration >= left)
                                    {
                                        tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime1.Hour, calHours.FromTime1.Minute, 0);
                                        tmpDate = tmpDate.AddMinutes(left);
                                        left = 0;
                                    }
                                    else
                                    {
                                        left -= tmpDuration;
                                        if (calHours.ToTime2 != DateTime.MinValue)
                                        {
                                            tmpDuration = (int)(calHours.Interval2 * 60.0);
                                            if (tmpDuration >= left)
                                            {
                                                tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime2.Hour, calHours.FromTime2.Minute, 0);
                                                tmpDate = tmpDate.AddMinutes(left);
                                                left = 0;
                                            }
                                            else
                                            {
                                                left -= tmpDuration;
                                                if (calHours.ToTime3 != DateTime.MinValue)
                                                {
                                                    tmpDuration = (int)(calHours.Interval3 * 60.0);
                                                    if (tmpDuration >= left)
                                                    {
                                                        tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                                                        tmpDate = tmpDate.AddMinutes(left);
                                                        left = 0;
                                                    }
                                                    else
                                                    {
                                                        throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                left -= tmpMinute;

                                result = calHours.GetMaxValue();
                                tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, result.Hour, result.Minute, result.Second);
                            }
                        }
                    }
                }

                // The date advances after every pass, so each date is examined once.
                curDate = curDate.AddDays(1);
            }
            return tmpDate;
        }

        /// <summary>
        /// Moves backward from _start by −_duration working minutes. A positive duration returns
        /// _start unchanged, and zero also returns it because the loop never runs. The first pass
        /// uses GetMinutesTillDayBegins to see whether the start day alone holds enough minutes.
        /// Later passes step back one date at a time and fill from the end of interval 2, then
        /// interval 1.
        /// </summary>
        public System.DateTime GetDateNegative(System.DateTime _start, int _duration)
        {
            if (_duration > 0)
            {
                return _start;
            }

            int left = -_duration;
            MPXCalendarHours calHours;
            System.DateTime tmpDate = _start;
            System.DateTime curDate = _start;
            System.DateTime tmpTime;
            int tmpMinute, tmpDuration;
            bool setToMinValue = true;

            while (left > 0)
            {
                if (_start == tmpDate && setToMinValue != false)
                {
                    setToMinValue = false;
                    tmpMinute = GetMinutesTillDayBegins(_start);
                    calHours = getCalHours(_start);
                    if (tmpMinute >= left)
                    {
                        // The interval holding the start is looked for in the order 2, 1, 3.
                        // Within it, the minutes from the interval's from time up to _start are
                        // used before any earlier interval.
                        if (calHours.IntervalContains(_start, IntervalType.Interval_2))
                        {
                            if (calHours.ToTime2 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                // Minutes between the interval's start and _start, truncated to
                                // whole minutes.
                                tmpDuration = (int)((tmpTime.Ticks - (calHours.FromTime2).Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    // When the current interval has enough room, the result is
                                    // simply _start minus left minutes.
                                    tmpDate = _start.AddMinutes(-left);
                                    left = 0;
                                }
                                else
                                {
                                    left -= tmpDuration;
                                    if (calHours.FromTime1 != DateTime.MinValue)
                                    {
                                        tmpDuration = (int)(calHours.Interval1 * 60.0);
                                        if (tmpDuration >= left)
                                        {
                                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime1.Hour, 0, 0);
                                            tmpDate = tmpDate.AddMinutes(-left);
                                            left = 0;
                                        }
                                        else
                                        {
                                            left -= tmpDuration;
                                            if (calHours.FromTime3 != DateTime.MinValue)
                                            {
                                                tmpDuration = (int)(calHours.Interval3 * 60.0);
                                                if (tmpDuration >= left)
                                                {
                                                    tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                                                    tmpDate = tmpDate.AddMinutes(-left);
                                                    left = 0;
                                                }
                                                else
                                                {
                                                    throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (calHours.IntervalContains(_start, IntervalType.Interval_1))
                        {
                            if (calHours.FromTime1 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)((tmpTime.Ticks - (calHours.FromTime1).Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(-left);
                                    left = 0;
                                }
                                else
                                {
                                    left -= tmpDuration;
                                    if (calHours.FromTime3 != DateTime.MinValue)
                                    {
                                        tmpDuration = (int)(calHours.Interval3 * 60.0);
                                        if (tmpDuration >= left)
                                        {
                                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, 0, 0);
                                            tmpDate = tmpDate.AddMinutes(-left);
                                            left = 0;
                                        }
                                        else
                                        {
                                            throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                        }
                                    }
                                }
                            }
                        }
                        else if (calHours.IntervalContains(_start, IntervalType.Interval_3))
                        {
                            if (calHours.FromTime3 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)((tmpTime.Ticks - (calHours.FromTime3).Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(-left);
                                    left = 0;
                                }
                                else
                                {
                                    throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                }
                            }
                        }
                    }
                    else
                    {
                        left -= tmpMinute;
                        curDate = curDate.AddDays(-1);
                        tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime2.Hour, 0, 0);
                    }
                }
                else
                {
                    if (isWorkingDate(curDate))
                    {
                        calHours = getCalHours(curDate);
                        if (calHours != null && calHours.IntervalTotal > 0)
                        {
                            System.DateTime result;
                            result = calHours.GetMaxValue();
                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, result.Hour, 0, 0);
                            tmpMinute = (int)(calHours.IntervalTotal * 60.0);
                            if (tmpMinute >= left)
                            {
                                // A day with an interval 2 is filled backward from ToTime2. A day
                                // with only interval 1 ends at ToTime1 minus left.
                                if (calHours.FromTime2 != DateTime.MinValue)
                                {
                                    tmpDuration = (int)(calHours.Interval2 * 60.0);
                                    if (tmpDuration >= left)
                                    {
                                        tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime2.Hour, calHours.ToTime2.Minute, 0);
                                        tmpDate = tmpDate.AddMinutes(-left);
                                        left = 0;
                                    }
                                    else
                                    {
                                        left -= tmpDuration;
                                        if (calHours.FromTime1 != DateTime.MinValue)
                                        {
                                            tmpDuration = (int)(calHours.Interval1 * 60.0);
                                            if (tmpDuration >= left)
                                            {
                                                tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime1.Hour, 0, 0);
                                                tmpDate = tmpDate.AddMinutes(-left);
                                                left = 0;
                                            }
                                            else
                                            {
                                                left -= tmpDuration;
                                                if (calHours.ToTime3 != DateTime.MinValue)
                                                {
                                                    tmpDuration = (int)(calHours.Interval3 * 60.0);
                                                    if (tmpDuration >= left)
                                                    {
                                                        tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                                                        tmpDate = tmpDate.AddMinutes(-left);
                                                        left = 0;
                                                    }
                                                    else
                                                    {
                                                        throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (calHours.FromTime1 != DateTime.MinValue)
                                {
                                    tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime1.Hour, calHours.ToTime1.Minute, 0);
                                    tmpDate = tmpDate.AddMinutes(-left);
                                    left = 0;
                                }
                            }
                            else
                            {
                                left -= tmpMinute;
                                curDate = curDate.AddDays(-1);
                                tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime2.Hour, 0, 0);
                            }
                        }
                    }
                    else
                    {
                        // Non-working dates only step the walk back one day.
                        curDate = curDate.AddDays(-1);
                    }
                }
            }
            return tmpDate;
        }

        /// <summary>
        /// Backward counterpart of GetDate that measures the start day with getMinutesWorkedToday.
        /// Once the day holding the target is found, it calls GetDate to move forward from that
        /// day's start, or from the previous date, instead of subtracting from interval ends.
        /// </summary>
        public System.DateTime GetDateTimeNegative(System.DateTime _start, int _duration)
        {
            if (_duration > 0)
            {
                return _start;
            }

            int left = -_duration;
            MPXCalendarHours calHours;
            System.DateTime tmpDate = _start;
            System.DateTime curDate = _start;
            System.DateTime tmpTime;
            int tmpMinute, tmpDuration;
            bool setToMinValue = true;

            while (left > 0)
            {
                if (_start == tmpDate && setToMinValue != false)
                {
                    setToMinValue = false;
                    // Minutes worked on the start date before _start, truncated to an int.
                    tmpMinute = (int)getMinutesWorkedToday(_start);
                    calHours = getCalHours(_start);
                    if (tmpMinute >= left)
                    {
                        if (calHours.IntervalContains(_start, IntervalType.Interval_2))
                        {
                            if (calHours.ToTime2 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)((tmpTime.Ticks - (calHours.FromTime2).Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(-left);
                                    left = 0;
                                }
                                else
                                {
                                    left -= tmpDuration;
                                    if (calHours.FromTime1 != DateTime.MinValue)
                                    {
                                        tmpDuration = (int)(calHours.Interval1 * 60.0);
                                        if (tmpDuration >= left)
                                        {
                                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime1.Hour, 0, 0);
                                            tmpDate = tmpDate.AddMinutes(-left);
                                            left = 0;
                                        }
                                        else
                                        {
                                            left -= tmpDuration;
                                            if (calHours.FromTime3 != DateTime.MinValue)
                                            {
                                                tmpDuration = (int)(calHours.Interval3 * 60.0);
                                                if (tmpDuration >= left)
                                                {
                                                    tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                                                    tmpDate = tmpDate.AddMinutes(-left);
                                                    left = 0;
                                                }
                                                else
                                                {
                                                    throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (calHours.IntervalContains(_start, IntervalType.Interval_1))
                        {
                            if (calHours.FromTime1 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)((tmpTime.Ticks - (calHours.FromTime1).Ticks) / (60L * 1000L * 10000L));
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(-left);
                                    left = 0;
                                }
                                else
                                {
                                    left -= tmpDuration;
                                    if (calHours.FromTime3 != DateTime.MinValue)
                                    {
                                        tmpDuration = (int)(calHours.Interval3 * 60.0);
                                        if (tmpDuration >= left)
                                        {
                                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime3.Hour, 0, 0);
                                            tmpDate = tmpDate.AddMinutes(-left);
                                            left = 0;
                                        }
                                        else
                                        {
                                            throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                        }
                                    }
                                }
                            }
                        }
                        else if (calHours.IntervalContains(_start, IntervalType.Interval_3))
                        {
                            if (calHours.FromTime3 != DateTime.MinValue)
                            {
                                tmpTime = new DateTime(_start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks);
                                tmpDuration = (int)((tmpTime.Ticks / (60L * 1000L * 10000L)) - calHours.Interval3 * 60.0);
                                if (tmpDuration >= left)
                                {
                                    tmpDate = _start.AddMinutes(-left);
                                    left = 0;
                                }
                                else
                                {
                                    throw new System.Exception("GetDate - Total interval mismatched the current value.");
                                }
                            }
                        }
                    }
                    else
                    {
                        // The start day's worked minutes are spent, and the walk moves to the
                        // previous date at the same time of day. With 100 minutes left and 14:00
                        // on an 8:00–12:00, 13:00–17:00 day, 180 minutes remain till the day's
                        // end, so GetDate moves 80 minutes forward to 15:20, which is 100 working
                        // minutes before 17:00.
                        left -= tmpMinute;
                        curDate = curDate.AddDays(-1);
                        tmpMinute = this.GetMinutesTillDayEnd(curDate);
                        if (tmpMinute < left)
                        {
                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime2.Hour, 0, 0);
                        }
                        else
                        {
                            curDate = GetDate(curDate, tmpMinute - left);
                            left = 0;
                            tmpDate = curDate;
                        }
                    }
                }
                else
                {
                    if (isWorkingDate(curDate))
                    {
                        calHours = getCalHours(curDate);
                        if (calHours != null && calHours.IntervalTotal > 0)
                        {
                            System.DateTime result;
                            result = calHours.GetMaxValue();
                            tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, result.Hour, 0, 0);
                            tmpMinute = (int)(calHours.IntervalTotal * 60.0);
                            if (tmpMinute >= left)
                            {
                                // The result lies on this date: moving forward from its FromTime1
                                // by the day's minutes minus left is the same as moving back left
                                // minutes from its end. With 480 minutes and 100 left, GetDate
                                // from 8:00 by 380 gives 15:20 on an 8:00–17:00 day with the noon
                                // hour off.
                                tmpDate = GetDate(new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.FromTime1.Hour, calHours.FromTime1.Minute, 0), tmpMinute - left);
                                left = 0;
                            }
                            else
                            {
                                left -= tmpMinute;
                                curDate = curDate.AddDays(-1);
                                tmpDate = new System.DateTime(curDate.Year, curDate.Month, curDate.Day, calHours.ToTime2.Hour, 0, 0);
                            }
                        }
                    }
                    else
                    {
                        curDate = curDate.AddDays(-1);
                    }
                }
            }
            return tmpDate;
        }

        /// <summary>
        ///  Method returns the MPXCalendarHours(MPXCalendarHours) from the hours array.
        /// </summary>
        /// <param name="date"> the day for which the MPXCalendarHours is required </param>
        /// <returns> returns the MPXCalendarHours for the day</returns>
        public MPXCalendarHours getCalHours(System.DateTime date)
        {
            // Lookup order: a matching exception's hours, then the weekday's entry, then a new
            // MPXCalendarHours for this calendar, so the result is never null. That new object is
            // not stored in m_hours, so each call for such a weekday builds another one.
            MPXCalendarHours hours = getExceptionCalHours(date);

            if (hours == null)
            {
                hours = m_hours[(int)date.DayOfWeek];
            }

            if (hours == null)
            {
                hours = new MPXCalendarHours(ParentFile, this);
            }

            return hours;
        }

        /// <summary>
        /// This method is called to see if there is any exception defined for that day.
        /// Checks for all the exceptions included in the ProjectCalendarException.
        /// </summary>
        /// <param name="date"> the day for which exception is required. </param>
        /// <returns> returns MPXCalendarHours for the exception if defined otherwise returns null.
        /// </returns>
        public MPXCalendarHours getExceptionCalHours(System.DateTime date)
        {
            MPXCalendarHours hours = null;

            // Exceptions are checked in key order. Exceptions added through addCalendarException
            // are keyed by a running count, so their key order is the order they were added. The
            // first one whose contains(date) is true wins, so overlapping exceptions resolve to
            // the earliest one added.
            foreach (MPXCalendarException except in m_exceptions.Values)
            {
                if (except.contains(date))
                {
                    hours = except;
                    break;
                }
            }
            return hours;
        }

        /// <summary>
        /// Find the day with the start time and end time found in the
        /// MPXCalendarHours for that day and return the full date (date and time).
        /// </summary>
        /// <param name="sDate"> the start Date.</param>
        /// <param name="fDate"> the finish Date.</param>
        public void ExpandToFullDate(ref System.DateTime sDate, ref System.DateTime fDate)
        {
            // Both results use the hours of sDate's date. sDate gets that day's FromTime1, and
            // fDate keeps its own date but gets the end of the last interval in use (ToTime3, else
            // ToTime2, else ToTime1). With 8:00–12:00 and 13:00–17:00, Monday 10:00 to Wednesday
            // 15:00 becomes Monday 8:00 to Wednesday 17:00.
            MPXCalendarHours cal = getCalHours(sDate);

            System.DateTime fTime = cal.FromTime1;
            System.DateTime tTime;

            if (cal.ToTime3 == System.DateTime.MinValue)
            {
                if (cal.ToTime2 == System.DateTime.MinValue)
                {
                    tTime = cal.ToTime1;
                }
                else
                {
                    tTime = cal.ToTime2;
                }
            }
            else
            {
                tTime = cal.ToTime3;
            }

            sDate = new System.DateTime(sDate.Year, sDate.Month, sDate.Day, fTime.Hour, fTime.Minute, fTime.Second);
            fDate = new System.DateTime(fDate.Year, fDate.Month, fDate.Day, tTime.Hour, tTime.Minute, tTime.Second);
        }

        /// <summary>
        /// Returns the name of the calendar.
        /// </summary>
        /// <returns> Returns the string corresponding to calendar name. </returns>

        public override string ToString()
        {
            return m_Name;
        }

        /// <summary>
        /// This method adds a new calendar hours for a particular day of the week.
        /// </summary>
        /// <param name="day"> the weekday </param>
        /// <returns> returns the newly created MPXCalendarHours
        /// </returns>
        public MPXCalendarHours addCalendarHours(int day)
        {
            // ph.Day keeps the 1-based day (1 = Sunday), while the array slot uses day − 1. The
            // new hours replace whatever that weekday held, including entries copied from a base
            // calendar.
            MPXCalendarHours ph = new MPXCalendarHours(ParentFile, this);
            ph.Day = day;
            day--;
            if (day < 0 || day > m_hours.Length)
            {
                throw new MPXException(ParentFile.Lang.ValueForKeyNewLine("kException_Maximum"));
            }
            m_hours[day] = ph;
            return ph;
        }

        /// <summary>
        /// This method is used to add default calendar hours for the entire week.
        /// The default hours are 8:00 to 12:00, followed by a lunch break at 12:00 and the
        /// regular day is resumed at 13:00 and is until 17:00.
        /// MPP Standard define.
        /// </summary>
        public void addDefaultCalendarHours()
        {
            try
            {
                MPXCalendarHours rec;
                System.DateTime fTime1;
                System.DateTime tTime1;
                System.DateTime fTime2;
                System.DateTime tTime2;

                // The culture name selects the two intervals, and ParentFile and its Lang must
                // already be set. Every case builds its times on 0001-01-01 so their Ticks equal
                // the time of day, as the tick comparisons in the hour methods require. Cultures
                // not listed get 8:00–12:00 and 13:00–17:00.
                switch (ParentFile.Lang.FileCulture.Name)
                {
                    // we need to check the US format as its always valid in an MS Project file irrespective
                    // of the current locale.
                    case "en-US":
                        fTime1 = new System.DateTime(1, 1, 1, 8, 0, 0);
                        tTime1 = new System.DateTime(1, 1, 1, 12, 0, 0);
                        fTime2 = new System.DateTime(1, 1, 1, 13, 0, 0);
                        tTime2 = new System.DateTime(1, 1, 1, 17, 0, 0);
                        break;

                    case "fr-FR":
                        fTime1 = new System.DateTime(1, 1, 1, 9, 0, 0);
                        tTime1 = new System.DateTime(1, 1, 1, 12, 0, 0);
                        fTime2 = new System.DateTime(1, 1, 1, 14, 0, 0);
                        tTime2 = new System.DateTime(1, 1, 1, 18, 0, 0);
                        break;

                    case "de-DE":
                        fTime1 = new System.DateTime(1, 1, 1, 8, 0, 0);
                        tTime1 = new System.DateTime(1, 1, 1, 12, 0, 0);
                        fTime2 = new System.DateTime(1, 1, 1, 13, 0, 0);
                        tTime2 = new System.DateTime(1, 1, 1, 17, 0, 0);
                        break;

                    case "it-IT":
                        fTime1 = new System.DateTime(1, 1, 1, 9, 0, 0);
                        tTime1 = new System.DateTime(1, 1, 1, 13, 0, 0);
                        fTime2 = new System.DateTime(1, 1, 1, 14, 0, 0);
                        tTime2 = new System.DateTime(1, 1, 1, 18, 0, 0);
                        break;

                    case "es-ES":
                        fTime1 = new System.DateTime(1, 1, 1, 9, 0, 0);
                        tTime1 = new System.DateTime(1, 1, 1, 13, 0, 0);
                        fTime2 = new System.DateTime(1, 1, 1, 15, 0, 0);
                        tTime2 = new System.DateTime(1, 1, 1, 19, 0, 0);
                        break;

                    default:
                        fTime1 = new System.DateTime(1, 1, 1, 8, 0, 0);
                        tTime1 = new System.DateTime(1, 1, 1, 12, 0, 0);
                        fTime2 = new System.DateTime(1, 1, 1, 13, 0, 0);
                        tTime2 = new System.DateTime(1, 1, 1, 17, 0, 0);
                        break;
                }

                // Sunday (1) and Saturday (7) get a zero-length interval from MinValue to
                // MinValue, while days 2 to 6 get both intervals.
                rec = addCalendarHours(1);
                rec.SetInterval(System.DateTime.MinValue, System.DateTime.MinValue, IntervalType.Interval_1);

                rec = addCalendarHours(2);
                rec.SetInterval(fTime1, tTime1, IntervalType.Interval_1);
                rec.SetInterval(fTime2, tTime2, IntervalType.Interval_2);

                rec = addCalendarHours(3);
                rec.SetInterval(fTime1, tTime1, IntervalType.Interval_1);
                rec.SetInterval(fTime2, tTime2, IntervalType.Interval_2);

                rec = addCalendarHours(4);
                rec.SetInterval(fTime1, tTime1, IntervalType.Interval_1);
                rec.SetInterval(fTime2, tTime2, IntervalType.Interval_2);

                rec = addCalendarHours(5);
                rec.SetInterval(fTime1, tTime1, IntervalType.Interval_1);
                rec.SetInterval(fTime2, tTime2, IntervalType.Interval_2);

                rec = addCalendarHours(6);
                rec.SetInterval(fTime1, tTime1, IntervalType.Interval_1);
                rec.SetInterval(fTime2, tTime2, IntervalType.Interval_2);

                rec = addCalendarHours(7);
                rec.SetInterval(System.DateTime.MinValue, System.DateTime.MinValue, IntervalType.Interval_1);
            }
            catch (System.FormatException fmt)
            {
                // Only FormatException is turned into an MPXException; other exceptions pass
                // through unchanged.
                throw new MPXException(m_ParentFile.Lang.ValueForKeyNewLine("kException_InvalidTime"), fmt);
            }
        }

        /// <summary>
        /// This method is called to verify if the date is a working hour or not.
        /// </summary>
        /// <param name="date"> date for which the check is to made. </param>
        public bool isWorkingHour(System.DateTime date)
        {
            MPXCalendarHours hours = getCalHours(date); //returns the Calendar Hours for the exception day(if there are any exceptions on that day), otherwise it returns the CalendarHours for the day.
            // A time counts as working only if its date is a working date and IntervalContains
            // places the time in one of the three intervals.
            return (isWorkingDate(date) && (hours.IntervalContains(date, IntervalType.Interval_1) || hours.IntervalContains(date, IntervalType.Interval_2) || hours.IntervalContains(date, IntervalType.Interval_3)));
        }

        /// <summary>
        /// This method is called to verify if the date is a working day or not.
        /// </summary>
        /// <param name="date"> date for which the check is to made. </param>
        public bool isWorkingDate(System.DateTime date)
        {
            // Working status of a date. A matching exception decides first. Otherwise a base
            // calendar, or a calendar without a resolvable base, uses its own weekday table (1 =
            // Sunday ... 7 = Saturday), and a derived calendar asks its base calendar only for
            // weekdays whose own type is DEFAULT.
            bool working = false;
            MPXCalendarException ex = null;
            //checks for exception in the days
            foreach (MPXCalendarException _ex in m_exceptions.Values)
            {
                ex = _ex;
                if (ex.contains(date))
                {
                    working = ex.IsWorking;
                    break;
                }
                // ex is cleared after each exception that does not match, so after the loop it is
                // non-null only when an exception decided the status.
                ex = null;
            }

            // if not exception was found then get the working status from the base calendar or the current one
            if (ex == null)
            {
                // if this is the base calendar then get its default working status
                // if no base calendar found then we are using the calendar we are a clone of and we need a valid working day
                // so get the working day status
                if (IsBaseCalendar || BaseCalendar == null || m_days[(int)date.DayOfWeek] != DEFAULT)
                {
                    // isWorkingDay takes 1-based days, hence the + 1. A DEFAULT day with no base
                    // calendar comes out non-working.
                    working = isWorkingDay(((int)date.DayOfWeek) + 1);
                }
                else
                {
                    // Recursive step: the base calendar applies its own exceptions and weekday
                    // table, and may hand the question on to its own base in turn.
                    working = BaseCalendar.isWorkingDate(date);
                }
            }

            return working;
        }

        /// <summary>
        /// This method is called to verify if the week day is working day or not.
        /// </summary>
        /// <param name="day"> the weekday that needs to be verified for working. </param>
        public bool isWorkingDay(int day)
        {
            // Only the weekday table is consulted, never exceptions. DEFAULT hands the question to
            // the base calendar; with no base, DEFAULT and NON_WORKING both count as non-working.
            int type = m_days[day - 1];

            if (type == DEFAULT && BaseCalendar != null)
            {
                return BaseCalendar.isWorkingDay(day);
            }

            return (type == WORKING);
        }

        /// <summary>
        /// This method tests whether the date span from start to finish contains
        /// any working time.
        /// </summary>
        /// <param name="_start">Date object that shows start date</param>
        /// <param name="_finish">Date object that shows finish date</param>
        public bool isWorkingRange(System.DateTime _start, System.DateTime _finish)
        {
            // Follows the same steps as GetIntervalDuration but stops at the first positive part:
            // the start day's remaining hours, then the finish day's worked hours, then any
            // working date in between. A span lying wholly in the noon break, such as 12:10 to
            // 12:50 on an 8:00–12:00, 13:00–17:00 day, gives 4 − 4 = 0 and returns false.
            if (_start.Ticks > _finish.Ticks)
            {
                System.DateTime temp = _start;
                _start = _finish;
                _finish = temp;
            }

            bool sameDay = _start.Year == _finish.Year && _start.Month == _finish.Month && _start.Day == _finish.Day;
            System.DateTime st = _start.AddDays(1.0);
            bool nextDay = st.Year == _finish.Year && st.Month == _finish.Month && st.Day == _finish.Day;

            if (sameDay)
            {
                if (GetHoursTillDayEnd(_start) - GetHoursTillDayEnd(_finish) > 0)
                {
                    return true;
                }
            }
            else
            {
                MPXCalendarHours calFinish = getCalHours(_finish);

                if ((GetHoursTillDayEnd(_start) > 0))
                {
                    return true;
                }

                if ((calFinish.IntervalTotal - GetHoursTillDayEnd(_finish) > 0))
                {
                    return true;
                }

                if (!nextDay)
                {
                    st = _start.AddDays(1.0);
                    System.DateTime st1 = new System.DateTime(st.Year, st.Month, st.Day);
                    st = _finish.AddDays(-1.0);
                    System.DateTime fin = new System.DateTime(st.Year, st.Month, st.Day);
                    for (st = st1; st <= fin; st = st.AddDays(1.0))
                    {
                        if (isWorkingDate(st))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Method returns the given date if it lies in working hours,
        /// otherwise the next start of working time.
        /// </summary>
        /// <param name="date"> the calendar date to be verified. </param>
        public System.DateTime getNextWorkingDateHour(System.DateTime date)
        {
            if (!isWorkingDate(date))
            {
                return getNextWorkingDate(date);
            }

            if (isWorkingHour(date))
            {
                return date;
            }

            // From here the date is a working date but the time falls outside the intervals.
            // Before interval 1 the result is that day's FromTime1, in a gap it is the next
            // interval's start, and after the last interval in use it is the next working date. On
            // an 8:00–12:00, 13:00–17:00 day, 12:30 gives 13:00. For 17:30, the unused interval 3
            // has 0 ticks, which sends it to the last branch and the next working date at 8:00.
            MPXCalendarHours cal = getCalHours(date);
            System.DateTime tmpTime = new System.DateTime(date.Ticks - new System.DateTime(date.Year, date.Month, date.Day).Ticks);

            if ((cal.FromTime1).Ticks > tmpTime.Ticks)
            {
                return new System.DateTime(date.Year, date.Month, date.Day, cal.FromTime1.Hour, cal.FromTime1.Minute, cal.FromTime1.Second);
            }
            else
            {
                if ((cal.ToTime1).Ticks <= tmpTime.Ticks &&
                    (cal.FromTime2).Ticks > tmpTime.Ticks)
                {
                    return new System.DateTime(date.Year, date.Month, date.Day, cal.FromTime2.Hour, cal.FromTime2.Minute, cal.FromTime2.Second);
                }
                else
                {
                    if ((cal.ToTime2).Ticks <= tmpTime.Ticks &&
                        (cal.FromTime3).Ticks > tmpTime.Ticks)
                    {
                        return new System.DateTime(date.Year, date.Month, date.Day, cal.FromTime3.Hour, cal.FromTime3.Minute, cal.FromTime3.Second);
                    }
                    else
                    {
                        if ((cal.ToTime3).Ticks <= tmpTime.Ticks)
                        {
                            return getNextWorkingDate(date);
                        }
                    }
                }
            }
            // Times not matched by any branch are returned unchanged.
            return date;
        }

        /// <summary>
        /// Method returns the given date if it lies in working hours,
        /// otherwise the previous end of working time.
        /// </summary>
        /// <param name="date"> the calendar date to be verified. </param>
        public System.DateTime getNextWorkingDateHourNegative(System.DateTime date)
        {
            if (!isWorkingDate(date))
            {
                return getNextWorkingDateNegative(date);
            }

            MPXCalendarHours cal = getCalHours(date);
            System.DateTime tmpTime = new System.DateTime(date.Ticks - new System.DateTime(date.Year, date.Month, date.Day).Ticks);

            // Inside an interval the date is returned as it is. Here the from time is exclusive
            // and the to time inclusive, so 12:00 counts as inside an 8:00–12:00 interval while
            // 8:00 does not.
            if ((cal.FromTime1).Ticks < tmpTime.Ticks && (cal.ToTime1).Ticks >= tmpTime.Ticks)
            {
                return date;
            }
            else
            {
                if ((cal.FromTime2).Ticks < tmpTime.Ticks && (cal.ToTime2).Ticks >= tmpTime.Ticks)
                {
                    return date;
                }
                else
                {
                    if ((cal.FromTime3).Ticks < tmpTime.Ticks && (cal.ToTime3).Ticks >= tmpTime.Ticks)
                    {
                        return date;
                    }
                    else
                    {
                        // At or before the first interval, when one is set, the result comes from
                        // getNextWorkingDateNegative.
                        if ((cal.FromTime1).Ticks > 0 && (cal.FromTime1).Ticks >= tmpTime.Ticks)
                        {
                            return getNextWorkingDateNegative(date);
                        }
                    }
                }
            }

            // Otherwise the time lies after some interval. The checks run in order and the last
            // one that applies wins, so the result is the end of the latest interval already over:
            // 12:30 gives 12:00 and 17:30 gives 17:00.
            System.DateTime tmpDate = date;
            if ((cal.FromTime1).Ticks > 0 && (cal.ToTime1).Ticks < tmpTime.Ticks)
            {
                tmpDate = new System.DateTime(date.Year, date.Month, date.Day, cal.ToTime1.Hour, cal.ToTime1.Minute, cal.ToTime1.Second);
            }

            if ((cal.FromTime2).Ticks > 0 && (cal.ToTime2).Ticks < tmpTime.Ticks)
            {
                tmpDate = new System.DateTime(date.Year, date.Month, date.Day, cal.ToTime2.Hour, cal.ToTime2.Minute, cal.ToTime2.Second);
            }

            if ((cal.FromTime3).Ticks > 0 && (cal.ToTime3).Ticks < tmpTime.Ticks)
            {
                tmpDate = new System.DateTime(date.Year, date.Month, date.Day, cal.ToTime3.Hour, cal.ToTime3.Minute, cal.ToTime3.Second);
            }

            return tmpDate;
        }

        /// <summary>
        /// This method returns date which is the next working date after the given date.
        /// </summary>
        /// <param name="_start">
        /// the start date
        /// </param>
        public System.DateTime getNextWorkingDate(System.DateTime _start)
        {
            System.DateTime result = _start;
            // When no working hours are left on the start date (a non-working date, or a time past
            // the last interval), the method scans forward date by date. It returns the next
            // working date at its FromTime1 hour and minute, and the scan ends only when
            // isWorkingDate finds such a date.
            if (GetHoursTillDayEnd(_start) == 0)
            {
                result = new System.DateTime(_start.Year, _start.Month, _start.Day);
                result = result.AddDays(1);
                for (; !isWorkingDate(result); result = result.AddDays(1))
                {
                }

                MPXCalendarHours hours = getCalHours(result);
                result = result.AddMinutes(hours.FromTime1.Hour * 60 + hours.FromTime1.Minute);
            }
            else
            {
                // Otherwise the result stays on the same date: unchanged inside an interval, or
                // moved to the start of the next interval when the time is in a gap or before the
                // first interval.
                MPXCalendarHours calHours = getCalHours(_start);
                long timeOfDay = _start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks;

                if (timeOfDay < calHours.FromTime1.Ticks)
                {
                    // Adding an interval's Ticks to midnight works because interval times lie on
                    // 0001-01-01, whose Ticks are just the time of day.
                    result = new System.DateTime(_start.Year, _start.Month, _start.Day).AddTicks(calHours.FromTime1.Ticks);
                }
                else if ((timeOfDay >= calHours.FromTime1.Ticks) && (timeOfDay < calHours.ToTime1.Ticks))
                {
                    result = _start;
                }
                else if (timeOfDay < calHours.FromTime2.Ticks)
                {
                    result = new System.DateTime(_start.Year, _start.Month, _start.Day).AddTicks(calHours.FromTime2.Ticks);
                }
                else if ((timeOfDay >= calHours.FromTime2.Ticks) && (timeOfDay < calHours.ToTime2.Ticks))
                {
                    result = _start;
                }
                else if (timeOfDay < calHours.FromTime3.Ticks)
                {
                    result = new System.DateTime(_start.Year, _start.Month, _start.Day).AddTicks(calHours.FromTime3.Ticks);
                }
                else
                {
                    if ((timeOfDay >= calHours.FromTime3.Ticks) && (timeOfDay < calHours.ToTime3.Ticks))
                    {
                        result = _start;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This method returns previous day which is the next working date before the given date.
        /// </summary>
        /// <param name="_start">
        /// the start date
        /// </param>
        public System.DateTime getNextWorkingDateNegative(System.DateTime _start)
        {
            System.DateTime result = _start;
            // With no working hours left on the date, the scan goes backward to the previous
            // working date and returns it at the time given by GetMaxValue.
            if (GetHoursTillDayEnd(_start) == 0)
            {
                result = new System.DateTime(_start.Year, _start.Month, _start.Day);
                result = result.AddDays(-1);
                for (; !isWorkingDate(result); result = result.AddDays(-1))
                {
                }

                MPXCalendarHours hours = getCalHours(result);
                System.DateTime endTime = hours.GetMaxValue();
                result = result.Add(endTime.TimeOfDay);
            }
            else
            {
                MPXCalendarHours calHours = getCalHours(_start);
                long timeOfDay = _start.Ticks - new System.DateTime(_start.Year, _start.Month, _start.Day).Ticks;

                // Before the first interval the result is likewise the previous working date at
                // its GetMaxValue time; inside an interval the date is returned unchanged.
                if (timeOfDay < calHours.FromTime1.Ticks)
                {
                    result = new System.DateTime(_start.Year, _start.Month, _start.Day).AddDays(-1);
                    for (; !isWorkingDate(result); result = result.AddDays(-1))
                    {
                    }

                    System.DateTime endTime = getCalHours(result).GetMaxValue();
                    result = result.Add(endTime.TimeOfDay);
                }
                else if ((timeOfDay >= calHours.FromTime1.Ticks) && (timeOfDay < calHours.ToTime1.Ticks))
                {
                    result = _start;
                }
                else if (timeOfDay < calHours.FromTime2.Ticks)
                {
                    result = new System.DateTime(_start.Year, _start.Month, _start.Day).AddTicks(-calHours.FromTime2.Ticks);
                }
                else if ((timeOfDay >= calHours.FromTime2.Ticks) && (timeOfDay < calHours.ToTime2.Ticks))
                {
                    result = _start;
                }
                else if (timeOfDay < calHours.FromTime3.Ticks)
                {
                    result = new System.DateTime(_start.Year, _start.Month, _start.Day).AddTicks(-calHours.FromTime3.Ticks);
                }
                else
                {
                    if ((timeOfDay >= calHours.FromTime3.Ticks) && (timeOfDay < calHours.ToTime3.Ticks))
                    {
                        result = _start;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This method returns the finishtime starting given starttime and add duration(hour and minute).
        /// </summary>
        /// <param name="start">
        /// the start date
        /// </param>
        /// <param name="status">
        /// new finish date
        /// </param>
        /// <param name="duration">
        /// the amount of time the task required to complete
        /// </param>
        /// <param name="complete">
        /// the percent completion of the task
        /// </param>
        /// <returns> the finish time
        /// </returns>
        public System.DateTime AddDays(System.DateTime start, System.DateTime status, MPPDuration duration, MPPPercent complete)
        {
            // in MPP, duration is defined as 1 min (unit) = 4800 (MPP Count)
            int days = 0;

            // calc days to just add by time: ex. 8hour(1day)
            int tmpDays = (int)System.Math.Floor(((duration.MppValue / 4800.0) * (double)complete.Percent) / 100);
            // When the computed whole-day count is 0, for example with a zero duration or 0
            // percent, start is returned unchanged.
            if (tmpDays == 0)
                return start;

            //calc weektime of start date
            // DayOfWeek starts Sunday = 0, Saturday = 6
            int dayOfWeek = (int)(start.DayOfWeek == System.DayOfWeek.Sunday || start.DayOfWeek == System.DayOfWeek.Saturday ? System.DayOfWeek.Monday : start.DayOfWeek);

            // Days left in the working week counted from dayOfWeek, where Saturday and Sunday
            // count as Monday. Monday gives 5, Tuesday 4, Wednesday 3, Thursday 2 and Friday 1.
            int day = (1 - dayOfWeek + 5);   //weekday

            // Weekend handling: reaching the end of the first week adds two days, and every
            // further five working days add two more. From Wednesday with 4 days, day is 3, so
            // days becomes 6 and 1 day remains, which adds nothing more; Wednesday plus 6 is
            // Tuesday.
            days = tmpDays;
            if (day <= tmpDays)
            {
                days += 2;
                tmpDays -= day;
            }

            if (tmpDays > 0)
                days += ((tmpDays - 1) / 5) * 2;

            // Non-working exceptions lying strictly between start and status extend the result by
            // their length, less 2 days for each whole 7; a 10-day exception adds 10 − 2 = 8.
            // Working exceptions add nothing.
            foreach (MPXCalendarException excep in m_exceptions.Values)
            {
                if (excep.FromDate > start && excep.ToDate < status)
                {
                    int cnt = ((excep.ToDate.Subtract(excep.FromDate)).Days) + 1;
                    if (cnt > 1)
                        cnt -= (cnt / 7) * 2;

                    days += (excep.IsWorking ? 0 : cnt);
                }
            }

            return start.AddDays(days);
        }

        /// <summary>
        /// This method adds a new calendar exception
        /// </summary>
        /// <returns> returns the newly created MPXCalendarException
        /// </returns>
        public MPXCalendarException addCalendarException()
        {
            // Passes Record.EMPTY_RECORD through to the internal overload.
            return addCalendarException(Record.EMPTY_RECORD);
        }

        /// <summary>
        /// This method adds a new calendar exception.
        /// </summary>
        /// <returns> returns the newly created MPXCalendarException
        /// </returns>
        internal MPXCalendarException addCalendarException(Record record)
        {
            //only allow 1000 calendar exceptions
            if (m_exceptions.Count == MAX_EXCEPTIONS)
            {
                throw new MPXException(ParentFile.Lang.ValueForKeyNewLine("kException_Maximum"));
            }
            MPXCalendarException ex = new MPXCalendarException(ParentFile, this);
            // The key is the count before insertion (0, 1, 2 and so on), so SortedList order
            // matches the order of addition. The check above stops this method from adding past
            // MAX_EXCEPTIONS.
            m_exceptions.Add((m_exceptions.Count), ex);
            return ex;
        }

        /// <summary>
        /// Method returns duration between 2 given dates
        /// The duration is only the working duration not the total duration between start and end date.
        /// </summary>
        /// <param name="startDate"> the calendar date to be verified. </param>
        public MPXDuration getDuration(System.DateTime startDate, System.DateTime endDate)
        {
            System.Globalization.Calendar calendar = new System.Globalization.GregorianCalendar();
            System.DateTime date = startDate;
            int dayOfWeek = System.Convert.ToInt32(calendar.GetDayOfWeek(date));
            // Counts working dates from startDate's date through endDate's date, both included,
            // and returns them as a DAYS duration; times of day play no part. A Monday-to-Sunday
            // span with Saturday and Sunday off gives 5.
            int days = getDaysInRange(startDate, endDate);
            int numberOfDays = 0;

            while (days > 0)
            {
                if (isWorkingDate(date))
                {
                    numberOfDays++;
                }
                days--;
                dayOfWeek++;
                if (dayOfWeek > 7)
                {
                    dayOfWeek = 1;
                }
                date = date.AddDays(1.0);
            }
            return new MPXDuration(numberOfDays, MPXDuration.DAYS);
        }

        /// <summary>
        /// Method returns duration in Minutes between 2 given dates
        /// The duration is only the working duration not the total duration between start and end date.
        /// </summary>
        /// <param name="startDate"> the calendar date to be verified. </param>
        public MPXDuration getDurationInMinutes(System.DateTime startDate, MPXDuration duration)
        {
            // The end instant comes from getDate3, so its weekday and exception rules apply before
            // the minutes are measured.
            System.DateTime endDate = getDate3(startDate, duration);
            return getDurationInMinutes(startDate, endDate);
        }

        /// <summary>
        /// Method returns duration in Minutes between 2 given dates
        /// The duration is only the working duration not the total duration between start and end date.
        /// </summary>
        /// <param name="startDate"> the calendar date to be verified. </param>
        public MPXDuration getDurationInMinutes(System.DateTime startDate, System.DateTime endDate)
        {
            try
            {
                // Adds the start date's minutes till day end, the full minutesToday of each date
                // strictly between, and then the end date's worked minutes; on a single date the
                // minutes left after endDate are subtracted instead. With 8:00–12:00 and
                // 13:00–17:00, Monday 10:00 to Wednesday 15:00 gives 360 + 480 + 360 = 1200, and
                // Monday 10:00 to 15:00 gives 360 − 120 = 240.
                System.DateTime currDate = startDate.AddDays(1);
                // lastDate takes currDate's time of day so the loop compares whole dates, running
                // only for the dates after startDate and before endDate's date.
                System.DateTime lastDate = new System.DateTime(endDate.Year, endDate.Month, endDate.Day, currDate.Hour, currDate.Minute, currDate.Second);
                double minutes = 0;
                if (isWorkingDate(startDate))
                {
                    minutes += GetMinutesTillDayEnd(startDate);
                }

                for (; currDate < lastDate; currDate = currDate.AddDays(1))
                {
                    if (isWorkingDate(currDate))
                    {
                        // minutesToday reports 480 for a date whose intervals add up to 0, so a
                        // working date with no hours still adds 480.
                        minutes += minutesToday(currDate);
                    }
                }

                if (isWorkingDate(endDate))
                {
                    if (startDate.Date == endDate.Date)
                    {
                        minutes -= GetMinutesTillDayEnd(endDate);
                    }
                    else
                    {
                        minutes += getMinutesWorkedToday(endDate);
                    }
                }
                return new MPXDuration(minutes, MPXDuration.MINUTES);
            }
            catch (System.Exception)
            {
                // Any exception raised while measuring yields a zero-minute duration instead of
                // propagating.
                return new MPXDuration(0, MPXDuration.MINUTES);
            }
        }

        /// <summary>
        /// This method adds a new calendar hours.
        /// </summary>
        /// <returns> returns the newly created MPXCalendarHours
        /// </returns>
        internal MPXCalendarHours addCalendarHours(Record record)
        {
            // The slot comes from the Day value the new MPXCalendarHours starts with; the record
            // argument does not affect it.
            MPXCalendarHours ph = new MPXCalendarHours(ParentFile, this);
            int day = ph.Day - 1;
            if (day < 0 || day > m_hours.Length)
            {
                throw new MPXException(ParentFile.Lang.ValueForKeyNewLine("kException_Maximum"));
            }
            m_hours[day] = ph;

            return ph;
        }

        /// <summary>
        /// Method returns the calendar hours of the day of the week.
        /// </summary>
        /// <param name="day"> the day of the week for which the calendar Hours is required </param>
        public MPXCalendarHours getCalendarHours(int day)
        {
            // Returns the raw entry for a 1-based weekday, which is null if it was never set or
            // copied.
            return m_hours[day - 1];
        }

        /// <summary>
        /// Method returns weekday.
        /// </summary>
        /// <param name="day"> the day of the week for which the calendar Hours is required </param>
        public int getWorkingDay(int day)
        {
            // Returns the stored type, possibly DEFAULT, without consulting the base calendar.
            return m_days[day - 1];
        }

        /// <summary>
        /// Method returns tickvalue of given MPXCalendarHours.
        /// Return Total tickvalue between fromHour:fromMinute To toHour:toMinute.
        /// </summary>
        public double getTotalTicks(MPXCalendarHours calHours, int number)
        {
            double duration = 0;
            // number 0, 1 and 2 select intervals 1, 2 and 3, and any other number gives 0. An
            // interval left at MinValue to MinValue gives 0 ticks.
            switch (number)
            {
                case 0:
                    duration = (calHours.ToTime1).Subtract(calHours.FromTime1).Ticks;
                    break;

                case 1:
                    duration = (calHours.ToTime2).Subtract(calHours.FromTime2).Ticks;
                    break;

                case 2:
                    duration = (calHours.ToTime3).Subtract(calHours.FromTime3).Ticks;
                    break;
            }
            return duration;
        }

        /// <summary>
        /// Method returns tickvalue of given MPXCalendarHours.
        /// Return Total tickvalue from fromHour:fromMinute.
        /// </summary>
        private System.TimeSpan getFromTimeHM(MPXCalendarHours calHours, int number)
        {
            System.TimeSpan tmpDate;
            // 1 and 2 select intervals 2 and 3, and any other number selects interval 1; seconds
            // are dropped.
            switch (number)
            {
                case 1:
                    tmpDate = new System.TimeSpan(calHours.FromTime2.Hour, calHours.FromTime2.Minute, 0);
                    break;

                case 2:
                    tmpDate = new System.TimeSpan(calHours.FromTime3.Hour, calHours.FromTime3.Minute, 0);
                    break;

                default:
                    tmpDate = new System.TimeSpan(calHours.FromTime1.Hour, calHours.FromTime1.Minute, 0);
                    break;
            }
            return tmpDate;
        }

        /// <summary>
        /// This method returns the number of days a date has come between the given start and end date.
        /// </summary>
        /// <param name="startDate"> the search start date. </param>
        /// <param name="endDate"> the search end date. </param>
        /// <param name="day"> the date that needs to be found between start and end date. </param>
        public int getNumberOfDatesBetween(System.DateTime startDate, System.DateTime endDate, System.DateTime day)
        {
            // The result is the year difference, plus one when day's day-of-year is at or before
            // endDate's, whichever branch is taken. With start on day 100, end on day 50 of the
            // next year and day 30, that gives 1 + 1 = 2; day 120 gives 1.
            int result = endDate.Year - startDate.Year;

            if (day.DayOfYear >= startDate.DayOfYear)
            {
                if (day.DayOfYear <= endDate.DayOfYear)
                {
                    return result + 1;
                }
            }
            else
            {
                if (day.DayOfYear <= endDate.DayOfYear)
                {
                    return result + 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Method returns the number of days between the given start and end date,
        /// for the given exception.
        /// </summary>
        /// <param name="startDate"> the search start date. </param>
        /// <param name="endDate"> the search end date. </param>
        /// <param name="except"> the exception that needs to be found between start and
        /// end date. </param>
        public int getNumberOfDatesBetween(System.DateTime startDate, System.DateTime endDate, MPXCalendarException except)
        {
            // Counts the days of a non-working exception that fall between startDate and endDate,
            // both included, comparing dates by year and day-of-year only. Working exceptions and
            // exceptions entirely outside the range count 0.
            if (except.IsWorking)
            {
                return 0;
            }

            if (except.ToDate < startDate || except.FromDate > endDate)
            {
                return 0;
            }

            System.DateTime day1 = except.FromDate;
            int running = 0;
            int result = 0;

            // running starts at 1 when the exception begins on or after startDate's date;
            // otherwise counting waits until the walk reaches startDate's date.
            if (day1.Year == startDate.Year)
            {
                if (day1.DayOfYear >= startDate.DayOfYear)
                {
                    running = 1;
                }
            }
            else if (day1.Year > startDate.Year)
            {
                running = 1;
            }

            // The walk stops at whichever comes first, the exception's end or endDate.
            if (except.ToDate < endDate)
            {
                endDate = except.ToDate;
            }

            // Example: an exception covering days 10 to 14 and a range of days 12 to 20 in the
            // same year skips days 10 and 11, counts 12, 13 and 14, and returns 3.
            for (; ; )
            {
                if (running == 0 && day1.Year == startDate.Year && day1.DayOfYear == startDate.DayOfYear)
                {
                    running = 1;
                }

                if (running == 1)
                {
                    if (day1.Year == endDate.Year && day1.DayOfYear == endDate.DayOfYear)
                    {
                        return result + 1;
                    }
                    result++;
                }

                day1 = day1.AddDays(1.0);
            }
        }

        /// <summary>
        /// Adds specified number of minutes to the given date. This method uses only
        /// the given date and current calendar to find the working hours and corresponding
        /// updated date. It does not change the date exception in the calendar to check
        /// for the next working day i.e., irrespective of date exception, the next possible
        /// date is found depending upon the working hours.
        /// </summary>
        /// <param name="start">
        /// the given date
        /// </param>
        /// <param name="minutes">
        /// the no. of minutes that need to be added
        /// </param>
        /// <returns> the new date with the minutes added
        /// </returns>
        public System.DateTime addWorkingMinutes(System.DateTime start, double minutes)
        {
            // getDate3 calls this with a day's start time. Each interval's length is taken in
            // turn, and once an interval can hold the remaining minutes, the result is start plus
            // the minutes plus the unworked gap from start to that interval's from time. From 8:00
            // with 300 minutes on an 8:00–12:00, 13:00–17:00 day, interval 1 uses 240 and the
            // other 60 fit into interval 2, so the result is 8:00 + 60 + 300 = 14:00.
            if (!isWorkingDate(start))
            {
                // A non-working date is returned as it is, with no minutes added.
                return start;
            }

            MPXCalendarHours hours = getCalHours(start);
            System.DateTime fromTime = hours.FromTime1;
            System.DateTime toTime = hours.ToTime1;
            double diff = minutesInterval(fromTime, toTime);

            if (diff < minutes)
            {
                minutes -= diff;
            }
            else
            {
                System.DateTime tmpDate = start.AddMinutes(minutes);
                // minutesInterval returns 0 when start is already past fromTime, so for a start
                // inside interval 1 only the minutes themselves are added.
                return tmpDate.AddMinutes(minutesInterval(start, fromTime));
            }

            fromTime = hours.FromTime2;
            toTime = hours.ToTime2;
            diff = minutesInterval(fromTime, toTime);

            if (diff < minutes)
            {
                minutes -= diff;
            }
            else
            {
                System.DateTime tmpDate = start.AddMinutes(minutes);
                return tmpDate.AddMinutes(minutesInterval(start, fromTime));
            }

            fromTime = hours.FromTime3;
            toTime = hours.ToTime3;
            diff = minutesInterval(fromTime, toTime);

            if (diff < minutes)
            {
                minutes -= diff;
            }
            else
            {
                return (start.AddMinutes(minutes)).AddMinutes(minutesInterval(start, fromTime));
            }
            // If the three intervals cannot hold the minutes, start is returned unchanged.
            return start;
        }

        /// <summary>
        /// This method calculates the difference between first date and second date in minutes.
        /// If the difference is negative returns 0.If same returns 0.
        /// </summary>
        /// <param name="d1">
        /// the first date
        /// </param>
        /// <param name="d2">
        /// the second date
        /// </param>
        /// <returns> the difference between two dates in minutes
        /// </returns>
        public double minutesInterval(System.DateTime d1, System.DateTime d2)
        {
            // Only the times of day count and dates are ignored, so 23:00 on one day to 01:00 the
            // next gives 0.
            if (d2.TimeOfDay <= d1.TimeOfDay)
            {
                return 0;
            }
            return d2.TimeOfDay.Subtract(d1.TimeOfDay).TotalMinutes;
        }

        /// <summary>
        /// This method gets the no. of minutes worked today by comparing current time with the working hours.
        /// </summary>
        /// <param name="today">
        /// current date with current time
        /// </param>
        /// <returns> the minutes worked today
        /// </returns>
        public double getMinutesWorkedToday(System.DateTime today)
        {
            // Adds the full length of each interval that has ended and the elapsed part of the
            // interval holding the time, with interval ends counted as inside. With 8:00–12:00 and
            // 13:00–17:00, 7:00 gives 0, 10:00 gives 120, 15:00 gives 240 + 120 = 360 and 17:30
            // gives 480. The date's working status is not checked.
            double sum = 0;
            MPXCalendarHours hours = getCalHours(today);
            System.DateTime fromTime = hours.FromTime1;
            System.DateTime toTime = hours.ToTime1;
            if (today.TimeOfDay < fromTime.TimeOfDay)
            {
                return sum;
            }

            if (fromTime.TimeOfDay <= today.TimeOfDay && today.TimeOfDay <= toTime.TimeOfDay)
            {
                return sum + minutesInterval(fromTime, today);
            }

            sum += minutesInterval(fromTime, toTime);
            fromTime = hours.FromTime2;
            toTime = hours.ToTime2;

            if (fromTime.TimeOfDay <= today.TimeOfDay && today.TimeOfDay <= toTime.TimeOfDay)
            {
                return sum + minutesInterval(fromTime, today);
            }

            sum += minutesInterval(fromTime, toTime);
            fromTime = hours.FromTime3;
            toTime = hours.ToTime3;
            if (fromTime.TimeOfDay <= today.TimeOfDay && today.TimeOfDay <= toTime.TimeOfDay)
            {
                return sum + minutesInterval(fromTime, today);
            }

            sum += minutesInterval(fromTime, toTime);
            return sum;
        }

        /// <summary>
        /// This method gets the datetime pointing to the start of the work day.
        /// </summary>
        /// <param name="currentDate">
        /// current date with current (usually) time
        /// </param>
        /// <returns> the date of working day start time
        /// </returns>
        public System.DateTime workingDayStarting(System.DateTime currentDate)
        {
            MPXCalendarHours calHours = getCalHours(currentDate);
            // Takes FromTime1's hour and minute on the given date and sets seconds to 0; if
            // FromTime1 is MinValue, the result is midnight.
            return new System.DateTime(currentDate.Year, currentDate.Month, currentDate.Day, calHours.FromTime1.Hour, calHours.FromTime1.Minute, 0);
        }

        public System.DateTime getDate2(System.DateTime startDate, MPXDuration duration, int type)
        {
            // The type argument plays no part in the result.
            return getDate3(startDate, duration);
        }

        /// <summary>
        /// This method gets you the no. of working minutes on given day.
        /// </summary>
        /// <param name="today">
        /// current date with current time
        /// </param>
        /// <returns> the no. of working minutes on given day
        /// </returns>
        public double minutesToday(System.DateTime today)
        {
            MPXCalendarHours hours = getCalHours(today);
            // Adds up the three interval lengths in minutes, with intervals at MinValue to
            // MinValue adding 0. Totals above 1440 or exactly 0 are replaced by 480, so a date
            // with no hours still reports a full 480-minute day and the divisions by minToday in
            // getDate3 never divide by zero.
            double duration = (hours.ToTime1).Subtract(hours.FromTime1).TotalMinutes +
                (hours.ToTime2).Subtract(hours.FromTime2).TotalMinutes +
                (hours.ToTime3).Subtract(hours.FromTime3).TotalMinutes;

            if (duration > 1440)
            {
                return 480;
            }
            else if (duration == 0)
            {
                return 480;
            }
            return duration;
        }

        /// <summary>
        /// Minute and elapsed-minute durations go straight to getDate3. Other durations become
        /// days: whole days are counted off on working dates while current advances one date per
        /// step, then any fraction becomes minutes of the date reached and goes to getDate3. From
        /// Monday 8:00 with 2.5 days on an 8:00–12:00, 13:00–17:00 week, Monday and Tuesday use 2
        /// days, and Wednesday 8:00 plus 240 minutes gives Wednesday 12:00.
        /// </summary>
        public System.DateTime getDateFromDuration(System.DateTime start, MPXDuration days)
        {
            if (days.Type == MPXDuration.ELAPSED_MINUTES || days.Type == MPXDuration.MINUTES)
            {
                return getDate3(start, days);
            }

            MPXDuration tmpDays;
            if (days.Type != MPXDuration.WEEKS && days.Type != MPXDuration.DAYS)
            {
                tmpDays = new MPXDuration(days.getDuration(MPXDuration.DAYS), MPXDuration.DAYS);
            }
            else
            {
                tmpDays = new MPXDuration(days);
            }

            System.DateTime current = start;
            // Each date costs one step, and only working dates reduce the count, so non-working
            // dates are passed over.
            while (tmpDays.Duration >= 1)
            {
                if (isWorkingDate(current))
                {
                    tmpDays.Duration -= 1;
                }
                current = current.AddDays(1.0);
            }

            if (tmpDays.Duration > 0)
            {
                double minToday = tmpDays.Duration * minutesToday(current);
                current = getDate3(current, minToday);
            }
            return current;
        }

        /// <summary>
        /// Adds a working duration to startDate using weekday arithmetic that assumes Monday to
        /// Friday, then recurses to make up for non-working exceptions. A non-working start date
        /// first moves forward one day at a time, keeping its time.
        /// </summary>
        public System.DateTime getDate3(System.DateTime startDate, MPXDuration duration)
        {
            if (!isWorkingDate(startDate))
            {
                return getDate3(startDate.AddDays(1.0), duration);
            }

            double minToday = minutesToday(startDate);
            // pos, the minutes already worked on the start date, is added to the duration so the
            // count can restart from the day's first working minute.
            double pos = getMinutesWorkedToday(startDate);
            double _duration = System.Math.Ceiling(duration.convertUnits(MPXDuration.MINUTES).Duration);
            System.DateTime finalDate;
            _duration += pos;
            // days is the number of whole working days and mins the rest. An exact multiple steps
            // back one day and uses a full day of minutes, so the end lands at the end of a day
            // rather than the start of the next. From Thursday 8:00 with 1440 minutes, 3 days with
            // 0 left become 2 days with 480.
            double mins = _duration % minToday;
            int days = (int)(_duration / minToday);
            startDate = workingDayStarting(startDate);
            if (days > 0 && mins == 0)
            {
                days--;
                mins = minToday;
            }

            int add;
            int minus = days / 5;
            int f = days % 5;
            try
            {
                // add converts working days to calendar days: 7 for every 5 whole days, plus the
                // remainder, plus 2 more when the remainder crosses a weekend. For Thursday (4)
                // with f = 2: 2 + 2 × ((3 + 2) / 5) = 4, which reaches Monday, and
                // addWorkingMinutes then fills 480 minutes to Monday 17:00.
                add = minus * 7 + f + (2 * (((((int)startDate.DayOfWeek - 1)) + f) / 5));
                finalDate = startDate.AddDays(add);
            }
            catch (System.Exception)
            {
                // If AddDays goes out of the DateTime range, default(DateTime) is returned.
                return default(System.DateTime);
            }

            int cnt = 0;
            MPXCalendarException excep = null;
            // cnt totals, through getNumberOfDatesBetween, the non-working exception days that
            // fall between the day's start and finalDate.
            for (int i = 0; i < m_exceptions.Count; i++)
            {
                excep = (MPXCalendarException)m_exceptions.GetByIndex(i);
                cnt += getNumberOfDatesBetween(startDate, finalDate, excep);
            }

            if (cnt == 0)
            {
                return addWorkingMinutes(finalDate, mins);
            }

            // When exceptions intervene, the calculation restarts on the day after finalDate with
            // cnt − 1 full days plus mins still to place.
            return getDate3(finalDate.AddDays(1.0), new MPXDuration(((cnt - 1) * minToday) + mins, MPXDuration.MINUTES));
        }

        /// <summary>
        /// Follows the same steps as the MPXDuration overload but takes minutes directly. It has no
        /// guard around AddDays, so a result outside the DateTime range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public System.DateTime getDate3(System.DateTime startDate, double minutes)
        {
            if (!isWorkingDate(startDate))
            {
                return getDate3(startDate.AddDays(1.0), minutes);
            }

            double minToday = minutesToday(startDate);
            double pos = getMinutesWorkedToday(startDate);
            double _duration = System.Math.Ceiling(minutes);
            System.DateTime finalDate;
            _duration += pos;
            double mins = _duration % minToday;
            int days = (int)(_duration / minToday);
            startDate = workingDayStarting(startDate);
            if (days > 0 && mins == 0)
            {
                days--;
                mins = minToday;
            }

            int add;
            int minus = days / 5;
            int f = days % 5;
            add = minus * 7 + f + (2 * (((((int)startDate.DayOfWeek - 1)) + f) / 5));
            finalDate = startDate.AddDays(add);

            int cnt = 0;
            MPXCalendarException excep = null;
            for (int i = 0; i < m_exceptions.Count; i++)
            {
                excep = (MPXCalendarException)m_exceptions.GetByIndex(i);
                cnt += getNumberOfDatesBetween(startDate, finalDate, excep);
            }

            if (cnt == 0)
            {
                return addWorkingMinutes(finalDate, mins);
            }

            return getDate3(finalDate.AddDays(1.0), new MPXDuration(((cnt - 1) * minToday) + mins, MPXDuration.MINUTES));
        }

        /// <summary>
        /// Converts the duration to days and truncates it to an int, then counts working dates
        /// forward, or backward when negative. Each step tests the current date before moving, so
        /// the result is one date past the last counted working date, with the time of day kept.
        /// From Monday with 2 days, Monday and Tuesday count and Wednesday is returned.
        /// </summary>
        public System.DateTime getDate(System.DateTime startDate, MPXDuration duration)
        {
            MPXDuration tmp = duration.convertUnits(MPXDuration.DAYS);
            int left = (int)tmp.Duration;
            bool negative;

            if (left < 0)
            {
                negative = true;
                left = -left;
            }
            else
            {
                negative = false;
            }

            System.DateTime currDate = startDate;
            // This variable is never used.
            new System.Globalization.GregorianCalendar();
            int dayOfWeek = (int)(currDate).DayOfWeek;
            while (left > 0)
            {
                if (isWorkingDate(currDate))
                {
                    left--;
                }

                if (negative)
                {
                    dayOfWeek++;
                    if (dayOfWeek > 7)
                    {
                        dayOfWeek = 1;
                    }
                    currDate = currDate.AddDays(-1.0);
                }
                else
                {
                    dayOfWeek++;
                    if (dayOfWeek < 1)
                        dayOfWeek = 6;

                    currDate = currDate.AddDays(1.0);
                }
            }
            return currDate;
        }

        /// <summary>
        /// Status codes: a matching working exception gives WORKING (1) and a non-working exception
        /// gives 3; otherwise a working weekday gives 0 and a non-working one gives 2. The weekday
        /// test uses isWorkingDay, so DEFAULT weekdays follow the base calendar's weekday table but
        /// not its exceptions.
        /// </summary>
        public int getWorkingStatus(System.DateTime date)
        {
            MPXCalendarException rec = null;
            foreach (MPXCalendarException _rec in m_exceptions.Values)
            {
                rec = _rec;
                if (rec.contains(date))
                {
                    if (rec.IsWorking)
                    {
                        return WORKING;
                    }
                    else
                    {
                        return 3;
                    }
                }
                rec = null;
            }

            // rec is reset after each exception that does not match, so it is null here whenever
            // no exception matched.
            if (rec == null && isWorkingDay((((int)date.DayOfWeek) + 1)))
            {
                return 0;
            }
            else
            {
                return 2;
            }
        }

        public MPXCalendarException GetExceptionForDate(System.DateTime mDate)
        {
            // Returns the first matching exception in key order, or null. getExceptionCalHours
            // makes the same search but returns the match as MPXCalendarHours.
            foreach (MPXCalendarException excep in m_exceptions.Values)
            {
                if (excep.contains(mDate))
                {
                    return excep;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns fractional working days between two instants, in either order, with equal
        /// instants giving 0. Calendar days strictly between the two dates count 1 each, whatever
        /// their status. Each end day adds its share of its own full-day hours, or a whole 1 when
        /// it has no working hours. Monday 10:00 to Wednesday 15:00 on an 8:00–12:00, 13:00–17:00
        /// week gives 1 + 6/8 + 6/8 = 2.5.
        /// </summary>
        public double getDistance(System.DateTime startDate, System.DateTime finishDate)
        {
            double _return = 0;
            if (startDate.Ticks == finishDate.Ticks)
            {
                return _return;
            }

            if (startDate.Ticks > finishDate.Ticks)
            {
                System.DateTime temp = startDate;
                startDate = finishDate;
                finishDate = temp;
            }

            _return = getFullDaysInRange(startDate, finishDate);
            double duration = getFullDayDuration(startDate);

            if (duration > 0)
            {
                _return += getStartDistance(startDate) / duration;
            }
            else
            {
                _return++;
            }

            duration = getFullDayDuration(finishDate);
            if (duration > 0)
            {
                _return += getFinishDistance(finishDate) / duration;
            }
            else
            {
                _return++;
            }
            return _return;
        }

        /// <summary>
        /// Get the number of days of the start-finish interval, not counting the first one.
        /// </summary>
        public double getFullDistance(System.DateTime startDate, System.DateTime finishDate)
        {
            // Example: Monday to Wednesday gives 3 − 1 = 2, whatever the times of day.
            double _return = 0;
            if (startDate.Ticks == finishDate.Ticks)
            {
                return _return;
            }

            if (startDate.Ticks > finishDate.Ticks)
            {
                System.DateTime temp = startDate;
                startDate = finishDate;
                finishDate = temp;
            }

            _return = getDaysInRange(startDate, finishDate) - 1;
            return _return;
        }

        /// <summary>
        /// Get the working duration of the given day within the start-finish interval.
        /// If the day equals the first or last day of the interval, only the part
        /// inside the interval is taken into account.
        /// </summary>
        public double getDuration(System.DateTime currentDate, System.DateTime startDate, System.DateTime finishDate)
        {
            // Status 2 or 3, a non-working weekday or non-working exception, gives 0. On the start
            // date the hours after startDate count, on the finish date the hours before
            // finishDate, and when both are the same date the full day is subtracted once: 10:00
            // to 15:00 gives 6 + 6 − 8 = 4. Other dates take a full day from getFullDayDuration3.
            double _return = 0;
            int status = getWorkingStatus(currentDate);
            if (status >= DEFAULT)
            {
                return 0;
            }

            if (startDate.Ticks > finishDate.Ticks)
            {
                System.DateTime temp = startDate;
                startDate = finishDate;
                finishDate = temp;
            }

            if (currentDate.Day == startDate.Day && currentDate.Month == startDate.Month && currentDate.Year == startDate.Year)
            {
                _return += getStartDistance2(startDate);
                if (currentDate.Day == finishDate.Day && currentDate.Month == finishDate.Month && currentDate.Year == finishDate.Year)
                {
                    _return += getFinishDistance2(finishDate);
                    _return -= getFullDayDuration2(startDate);
                }
                return _return;
            }
            else
            {
                if (currentDate.Day == finishDate.Day && currentDate.Month == finishDate.Month && currentDate.Year == finishDate.Year)
                {
                    _return += getFinishDistance2(finishDate);
                    return _return;
                }

                _return += getFullDayDuration3(currentDate, status);
                return _return;
            }
        }

        public double getFullDayDuration3(System.DateTime mDate, int workingStatus)
        {
            // Working exceptions are measured afresh each time. Other dates use week, a
            // per-weekday cache in which -1 means not yet computed. Once filled, an entry is
            // reused for every later date on that weekday, and Clone copies the array.
            if (workingStatus == WORKING)
            {
                return getFullDayDuration2(mDate);
            }

            int pos = (int)mDate.DayOfWeek;
            if (week[pos] >= 0)
            {
                return week[pos];
            }

            week[pos] = getFullDayDuration2(mDate);
            return week[pos];
        }

        public double getFullDayDuration(System.DateTime mDate)
        {
            // Non-working dates give 0; otherwise the result is the sum of the interval lengths in
            // hours.
            if (!isWorkingDate(mDate))
            {
                return 0;
            }

            return getFullDayDuration2(mDate);
        }

        public double getFullDayDuration2(System.DateTime mDate)
        {
            double _return = 0;
            MPXCalendarHours calHours = getCalHours(mDate);
            // Each interval's ticks are divided by 36,000,000,000, the number of ticks in an hour,
            // so 8:00–12:00 and 13:00–17:00 give 8.
            for (int i = 0; i < 3; i++)
            {
                _return += getTotalTicks(calHours, i) / (1000.0 * 60.0 * 60.0 * 10000.0);
            }
            return _return;
        }

        /// <summary>
        /// Returns the hours of currentDate that fall between startDate and finishDate; non-working
        /// dates give 0. The start date adds the hours after startDate, and the finish date adds
        /// the hours before finishDate. When start and finish share a date, one full day of it is
        /// subtracted, so that date yields only the hours between them. Any other date adds its
        /// full day.
        /// </summary>
        public double getDuration3(System.DateTime currentDate, System.DateTime startDate, System.DateTime finishDate)
        {
            double _return = 0;
            if (!isWorkingDate(currentDate))
            {
                return _return;
            }

            if (startDate.Ticks > finishDate.Ticks)
            {
                System.DateTime temp = startDate;
                startDate = finishDate;
                finishDate = temp;
            }

            bool a = currentDate.Day == startDate.Day && currentDate.Month == startDate.Month && currentDate.Year == startDate.Year;
            bool b = currentDate.Day == finishDate.Day && currentDate.Month == finishDate.Month && currentDate.Year == finishDate.Year;
            bool c = startDate.Day == finishDate.Day && startDate.Month == finishDate.Month && startDate.Year == finishDate.Year;
            if (a)
            {
                _return += getStartDistance2(startDate);
            }

            if (b)
            {
                _return += getFinishDistance2(finishDate);
            }

            if (c)
            {
                _return -= getFullDayDuration2(startDate);
            }

            if (!(a || b))
            {
                _return += getFullDayDuration2(currentDate);
            }
            return _return;
        }

        /// <summary>
        /// Computes the same sum as getDuration3, with the date comparisons written out in place.
        /// </summary>
        public double getDuration2(System.DateTime currentDate, System.DateTime startDate, System.DateTime finishDate)
        {
            double _return = 0;
            if (!isWorkingDate(currentDate))
            {
                return _return;
            }

            if (startDate.Ticks > finishDate.Ticks)
            {
                System.DateTime temp = startDate;
                startDate = finishDate;
                finishDate = temp;
            }

            if (currentDate.Year == startDate.Year && currentDate.Month == startDate.Month && currentDate.Day == startDate.Day)
            {
                _return += getStartDistance2(startDate);
            }

            if (currentDate.Year == finishDate.Year && currentDate.Month == finishDate.Month && currentDate.Day == finishDate.Day)
            {
                _return += getFinishDistance2(finishDate);
            }

            if (startDate.Year == finishDate.Year && startDate.Month == finishDate.Month && startDate.Day == finishDate.Day)
            {
                _return -= getFullDayDuration2(startDate);
            }

            if ((currentDate.Year != startDate.Year || currentDate.Month != startDate.Month || currentDate.Day != startDate.Day)
                && (currentDate.Year != finishDate.Year || currentDate.Month != finishDate.Month || currentDate.Day != finishDate.Day))
            {
                _return += getFullDayDuration2(currentDate);
            }

            return _return;
        }

        /// <summary>
        /// Non-working dates give 0; otherwise the result comes from getStartDistance2.
        /// </summary>
        private double getStartDistance(System.DateTime date)
        {
            if (!isWorkingDate(date))
            {
                return 0;
            }

            return getStartDistance2(date);
        }

        private double getStartDistance2(System.DateTime date)
        {
            double _return = 0;
            double tmpSum;
            MPXCalendarHours calHours = getCalHours(date);
            System.DateTime tmpDate;
            System.TimeSpan span1, span2;

            // The date's time is moved onto FromTime1's date, in hours and minutes only, so
            // subtracting interval times yields time-of-day differences.
            tmpDate = new System.DateTime(calHours.FromTime1.Year, calHours.FromTime1.Month, calHours.FromTime1.Day, date.Hour, date.Minute, 0);
            span1 = (calHours.ToTime1).Subtract(calHours.FromTime1);
            span2 = (calHours.ToTime1).Subtract(tmpDate);
            // Each interval adds the hours from the time to its end, capped at its length. Zero or
            // negative amounts are skipped, including intervals already over and intervals left at
            // MinValue. 10:00 on an 8:00–12:00, 13:00–17:00 day gives 2 + 4 = 6.
            tmpSum = System.Math.Min(span1.TotalHours, span2.TotalHours);

            if (tmpSum > 0)
            {
                _return += tmpSum;
            }

            span1 = (calHours.ToTime2).Subtract(calHours.FromTime2);
            span2 = (calHours.ToTime2).Subtract(tmpDate);
            tmpSum = System.Math.Min(span1.TotalHours, span2.TotalHours);

            if (tmpSum > 0)
            {
                _return += tmpSum;
            }

            span1 = (calHours.ToTime3).Subtract(calHours.FromTime3);
            span2 = (calHours.ToTime3).Subtract(tmpDate);
            tmpSum = System.Math.Min(span1.TotalHours, span2.TotalHours);

            if (tmpSum > 0)
            {
                _return += tmpSum;
            }
            return _return;
        }

        private double getFinishDistance(System.DateTime date)
        {
            if (!isWorkingDate(date))
            {
                return 0;
            }

            return getFinishDistance2(date);
        }

        private double getFinishDistance2(System.DateTime date)
        {
            double _return = 0;
            double tmpSum;
            MPXCalendarHours calHours = getCalHours(date);
            System.DateTime tmpDate;
            System.TimeSpan span1, span2;

            tmpDate = new System.DateTime(calHours.FromTime1.Year, calHours.FromTime1.Month, calHours.FromTime1.Day, date.Hour, date.Minute, 0);
            span1 = (calHours.ToTime1).Subtract(calHours.FromTime1);
            span2 = tmpDate.Subtract(calHours.FromTime1);
            // Mirror of getStartDistance2: each interval adds the hours from its start to the
            // time, capped at its length, so 15:00 gives 4 + 2 = 6.
            tmpSum = System.Math.Min(span1.TotalHours, span2.TotalHours);

            if (tmpSum > 0)
            {
                _return += tmpSum;
            }

            span1 = (calHours.ToTime2).Subtract(calHours.FromTime2);
            span2 = tmpDate.Subtract(calHours.FromTime2);
            tmpSum = System.Math.Min(span1.TotalHours, span2.TotalHours);

            if (tmpSum > 0)
            {
                _return += tmpSum;
            }

            span1 = (calHours.ToTime3).Subtract(calHours.FromTime3);
            span2 = tmpDate.Subtract(calHours.FromTime3);
            tmpSum = System.Math.Min(span1.TotalHours, span2.TotalHours);
            if (tmpSum > 0)
            {
                _return += tmpSum;
            }
            return _return;
        }

        private int getFullDaysInRange(System.DateTime startDate, System.DateTime endDate)
        {
            // Whole calendar days strictly between the two dates: Monday to Wednesday gives 1,
            // adjacent dates give 0, and the same date gives −1.
            System.DateTime start = new DateTime(startDate.Year, startDate.Month, startDate.Day);
            start = start.AddDays(1);
            System.DateTime end = new DateTime(endDate.Year, endDate.Month, endDate.Day);
            return (end.Subtract(start)).Days;
        }

        public int getDaysInRange(System.DateTime startDate, System.DateTime endDate)
        {
            // Calendar dates from start through end inclusive, with times ignored: Monday to
            // Wednesday gives 3 and a single date gives 1.
            System.DateTime start = new DateTime(startDate.Year, startDate.Month, startDate.Day);
            System.DateTime end = new DateTime(endDate.Year, endDate.Month, endDate.Day);
            end = end.AddDays(1);
            return (end.Subtract(start)).Days;
        }

        /// <summary>
        /// Gets the number of working(not exceptioned) days in a given time range,
        /// using this calendar.
        /// Includes the first day, but last only if the time is something else than 00:00:00.
        /// </summary>
        public int getWorkingDaysInRange(System.DateTime startDate, System.DateTime endDate)
        {
            // calculate start and end dates without the time info
            System.DateTime start = new System.DateTime(startDate.Year, startDate.Month, startDate.Day);
            System.DateTime end = new System.DateTime(endDate.Year, endDate.Month, endDate.Day);

            int result = 0;
            // Counts working dates before endDate's date. Non-working dates jump ahead through
            // getNextWorkingDate, which lands on a later time of day; the comparison with end
            // still holds because end is at midnight.
            while (start < end)
            {
                if (isWorkingDate(start))
                {
                    result++;
                    start = start.AddDays(1);
                }
                else
                {
                    start = getNextWorkingDate(start);
                }
            }

            result++; // the first day is aways working day
            // Example: Monday to Wednesday 10:00 counts Monday and Tuesday and adds 1 to reach 3,
            // while Wednesday at 00:00 gives 2. Only the hour is tested, so 00:30 also drops the
            // last day.
            if (endDate.Hour == 0)
                result--; // the last day is not working day if its hour is 0

            return result;
        }

        public object Clone()
        {
            // The constructor runs first, so with automatic IDs it reads the file's
            // CalendarUniqueID and may resolve and copy a base calendar; each field it sets is
            // then overwritten from this instance. Arrays and the exception list are copied
            // shallowly, so the clone shares MPXCalendarHours and exception objects with the
            // original, while the week cache becomes an independent copy.
            MPXCalendar xstClass = new MPXCalendar(m_ParentFile, m_UniqueID);

            xstClass.ID = this.ID;
            xstClass.m_BaseCalendar = this.m_BaseCalendar;
            xstClass.m_BaseCalendarName = this.m_BaseCalendarName;
            xstClass.m_BaseCalendarUniqueID = this.m_BaseCalendarUniqueID;
            xstClass.m_days = this.m_days == null ? null : (int[])this.m_days.Clone();
            xstClass.m_exceptions = this.m_exceptions == null ? null : (System.Collections.SortedList)this.m_exceptions.Clone();
            xstClass.m_hours = this.m_hours == null ? null : (MPXCalendarHours[])this.m_hours.Clone();
            xstClass.m_IsBaseCalendar = this.m_IsBaseCalendar;
            xstClass.m_Name = this.m_Name;
            xstClass.m_ParentFile = this.m_ParentFile;
            xstClass.m_UniqueID = this.m_UniqueID;
            xstClass.week = this.week == null ? null : (double[])this.week.Clone();
            xstClass.weekMinutes = this.weekMinutes == null ? null : (double[])this.weekMinutes.Clone();

            return xstClass;
        }

        /// <summary>
        /// Default Base Calendar Name
        /// </summary>
        public const string DEFAULT_BASE_CALENDAR_NAME = "Standard";

        /// <summary>
        /// Non-working day type
        /// </summary>
        public const int NON_WORKING = 0;

        /// <summary>
        /// Working day type
        /// </summary>
        public const int WORKING = 1;

        /// <summary>
        /// Default day type
        /// </summary>
        public const int DEFAULT = 2;

        /// <summary>
        /// Limit checked by addCalendarException, which raises an MPXException with the
        /// kException_Maximum text once the list holds this many entries.
        /// </summary>
        public const int MAX_EXCEPTIONS = 1000;

        private string m_BaseCalendarName;
        [System.NonSerialized()]
        private MPXCalendar m_BaseCalendar;
        /// <summary>
        /// -1 for base calendars. For derived calendars it is the ID searched in the parent file's
        /// BaseCalendars, replaced by the Standard calendar's ID when that fallback is used.
        /// </summary>
        private int m_BaseCalendarUniqueID;
        private bool m_IsBaseCalendar;
        private int m_UniqueID;
        private string m_Name;
        private int[] m_days;
        /// <summary>
        /// Keys are the running counts assigned by addCalendarException, and values are
        /// MPXCalendarException objects.
        /// </summary>
        private System.Collections.SortedList m_exceptions;
        private MPXCalendarHours[] m_hours;
        [System.NonSerialized()]
        private MPPFile m_ParentFile;
        private double[] weekMinutes = new double[] { -1, -1, -1, -1, -1, -1, -1 };
        /// <summary>
        /// Per-weekday cache of full-day hours for getFullDayDuration3, indexed by DayOfWeek, with
        /// -1 marking an empty entry.
        /// </summary>
        private double[] week = new double[] { -1, -1, -1, -1, -1, -1, -1 };
        public int ID;
        [System.NonSerialized()]
        System.Globalization.CultureInfo en = new System.Globalization.CultureInfo("en-us");
    }
}
