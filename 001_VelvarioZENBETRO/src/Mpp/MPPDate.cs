using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPDate
    /// <summary>
    /// Class to hold Date fields in MS Project
    /// </summary>
    [Serializable]
    public class MPPDate
    {
        /// <summary>
        /// Years outside 1984 to 2100 make IsValid return false; the range is checked by year only,
        /// so any day within 2100 still passes.
        /// </summary>
        private const int MinYear = 1984;
        private const int MaxYear = 2100;

        #region Private Variables
        /// <summary>
        /// The wrapped value, kept with whatever time of day it was given; the week and month
        /// helpers set midnight, but the day helpers keep the current clock time.
        /// </summary>
        private DateTime m_date;
        private MPPFile m_file;
        #endregion

        #region Properties
        /// <summary>
        /// Get or Set the Date Held in the MPPDate Field
        /// </summary>
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        /// <summary>
        /// Get the Parent File
        /// </summary>
        public MPPFile ParentFile
        {
            get { return m_file; }
        }

        /// <summary>
        /// Support to compare Date's quickly
        /// </summary>
        public Int64 Ticks
        {
            // Comparing Ticks orders two dates down to the 100-nanosecond unit, so two dates on
            // the same day but at different times are not equal.
            get { return m_date.Ticks; }
        }
        #endregion

        /// <summary>
        /// Casting from MPPDate to DateTime
        /// </summary>
        /// <param name="md">An MPPDate object</param>
        /// <returns>A DateTime object </returns>
        public static implicit operator DateTime(MPPDate md)
        {
            // A null MPPDate throws here because the field is read directly, so check for null
            // before converting.
            return (md.m_date);
        }

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_file">MPPFile object</param>
        /// <param name="_date">The date to hold</param>
        public MPPDate(MPPFile _file, DateTime _date)
        {
            m_file = _file;
            m_date = _date;
        }

        /// <summary>
        /// Constructor to parse a string into an MPPDate object
        /// </summary>
        /// <param name="_file">MPPFile object</param>
        /// <param name="_date">String version of a date</param>
        public MPPDate(MPPFile _file, String _date)
        {
            m_file = _file;
            // Parsing uses the file's date view pattern and the language culture, not the OS
            // culture, so text must match that exact pattern or ParseExact throws a
            // FormatException.
            m_date = DateTime.ParseExact(_date, m_file.OptionsViewDate.GetPattern(), m_file.Lang.CurrentCulture);
        }
        #endregion

        /// <summary>
        /// Convert a Date into its default memeber
        /// </summary>
        /// <returns>A String version of the date as specified in the viewdate options</returns>
        public override String ToString()
        {
            // The display text follows the file's date view options, which can differ from
            // ToShortDateString below.
            return m_file.OptionsViewDate.GetDefaultDate(m_date, m_file);
        }

        /// <summary>
        /// Convert a date to a string with a supplied date pattern
        /// </summary>
        /// <param name="_pattern">The date pattern</param>
        /// <returns>The converted date</returns>
        public String ToString(int _pattern)
        {
            return m_file.OptionsViewDate.GetDate(m_date, _pattern, m_file);
        }

        /// <summary>
        /// Convert a Date into a short date format (MM/dd)
        /// </summary>
        /// <returns>A String version of the date</returns>
        public String ToShortDate()
        {
            return m_file.OptionsViewDate.GetShortDate(m_date);
        }

        /// <summary>
        /// Convert a Date into Short date format as specified by the OS
        /// </summary>
        /// <returns>A String version of the date</returns>
        public String ToShortDateString()
        {
            // Unlike ToShortDate, this uses the current thread culture and ignores the file's
            // options.
            return m_date.ToShortDateString();
        }

        #region Overloads the MPPDate Class with various possible date values
        /// <summary>
        /// Gets Todays date
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg Today's date</returns>
        public static MPPDate GetToday(MPPFile mFile)
        {
            MPPDate retVal = null;

            // DateTime.Now keeps the clock time, so two calls made moments apart hold different
            // values.
            retVal = new MPPDate(mFile, DateTime.Now);

            return retVal;
        }

        #region Day overloads
        /// <summary>
        /// Gets yesterday's date
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg yesterday's date</returns>
        public static MPPDate GetYesterday(MPPFile mFile)
        {
            MPPDate retVal = null;

            retVal = new MPPDate(mFile, DateTime.Now.AddDays(-1));

            return retVal;
        }

        /// <summary>
        /// Gets tomorrow
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg tomorrow's date</returns>
        public static MPPDate GetTomorrow(MPPFile mFile)
        {
            MPPDate retVal = null;

            retVal = new MPPDate(mFile, DateTime.Now.AddDays(1));

            return retVal;
        }
        #endregion

        #region Week overloads
        /// <summary>
        /// Get first day of the current week
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the first day of the current week</returns>
        public static MPPDate GetFirstDayOfTheCurrentWeek(MPPFile mFile)
        {
            MPPDate retVal = null;

            // Steps back to the most recent WeekStartDay on or before today.
            retVal = new MPPDate(mFile, GetCurrentWeekStart(mFile));

            return retVal;
        }

        /// <summary>
        /// Get the last day of the current week
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the last day of the current week</returns>
        public static MPPDate GetLastDayOfTheCurrentWeek(MPPFile mFile)
        {
            MPPDate retVal = null;

            // Same anchor as the first day of the current week, plus 6 days to end the seven-day
            // span.
            retVal = new MPPDate(mFile, GetCurrentWeekStart(mFile).AddDays(6));

            return retVal;
        }

        /// <summary>
        /// Get the first day of the previous week
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the first day of the previous week</returns>
        public static MPPDate GetFirstDayOfThePreviousWeek(MPPFile mFile)
        {
            MPPDate retVal = null;

            // Current week's first day minus 7, so any offset the anchor has is carried into the
            // previous week.
            retVal = new MPPDate(mFile, GetCurrentWeekStart(mFile).AddDays(-7));

            return retVal;
        }

        /// <summary>
        /// Get the last day of the previous week
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the last day of the previous week</returns>
        public static MPPDate GetLastDayOfThePreviousWeek(MPPFile mFile)
        {
            MPPDate retVal = null;

            // One day before the current week's first day.
            retVal = new MPPDate(mFile, GetCurrentWeekStart(mFile).AddDays(-1));

            return retVal;
        }

        /// <summary>
        /// Get the first day of the next week
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the first day of the next week</returns>
        public static MPPDate GetFirstDayOfTheNextWeek(MPPFile mFile)
        {
            MPPDate retVal = null;

            // Current week's first day plus 7.
            retVal = new MPPDate(mFile, GetCurrentWeekStart(mFile).AddDays(7));

            return retVal;
        }

        /// <summary>
        /// Gets the last day of the next week
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the last day of the next week</returns>
        public static MPPDate GetLastDayOfTheNextWeek(MPPFile mFile)
        {
            MPPDate retVal = null;

            // Current week's first day plus 13, which is 7 plus 6.
            retVal = new MPPDate(mFile, GetCurrentWeekStart(mFile).AddDays(13));

            return retVal;
        }

        private static DateTime GetCurrentWeekStart(MPPFile mFile)
        {
            DateTime today = DateTime.Now.Date;
            int diff = (((int)today.DayOfWeek - mFile.ProjectHeader.WeekStartDay) % 7 + 7) % 7;
            return today.AddDays(-diff);
        }
        #endregion

        #region Month Overloads
        /// <summary>
        /// Gets the first day of the current month
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the first day of the current month</returns>
        public static MPPDate GetFirstDayOfTheCurrentMonth(MPPFile mFile)
        {
            MPPDate retVal = null;

            retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));

            return retVal;
        }

        /// <summary>
        /// Gets the last day of the current month
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the last day of the current month</returns>
        public static MPPDate GetLastDayOfTheCurrentMonth(MPPFile mFile)
        {
            MPPDate retVal = null;

            // DaysInMonth takes leap years into account, so February gives 29 in a leap year.
            retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));

            return retVal;
        }

        /// <summary>
        /// Gets the first day of the previous month
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the first day of the previous month</returns>
        public static MPPDate GetFirstDayOfThePreviousMonth(MPPFile mFile)
        {
            MPPDate retVal = null;

            // January has to roll back to December of the year before, because Month - 1 would be
            // 0 and the DateTime constructor rejects it.
            if (DateTime.Now.Month != 1)
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, 1));
            }
            else
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year - 1, 12, 1));
            }

            return retVal;
        }

        /// <summary>
        /// Gets the last day of the previous month
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the last day of the previous month</returns>
        public static MPPDate GetLastDayOfThePreviousMonth(MPPFile mFile)
        {
            MPPDate retVal = null;

            if (DateTime.Now.Month != 1)
            {
                // Month - 1 can't be 0 in this branch, because January is handled below.
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
            }
            else
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year - 1, 12, DateTime.DaysInMonth(DateTime.Now.Year - 1, 12)));
            }

            return retVal;
        }

        /// <summary>
        /// Gets the first day of the next month
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the first day of the next month</returns>
        public static MPPDate GetFirstDayOfTheNextMonth(MPPFile mFile)
        {
            MPPDate retVal = null;

            // December has to roll forward to January of the next year, because month 13 is out of
            // range.
            if (DateTime.Now.Month != 12)
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year, DateTime.Now.Month + 1, 1));
            }
            else
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year + 1, 1, 1));
            }

            return retVal;
        }

        /// <summary>
        /// Gets the last day of the next month
        /// </summary>
        /// <param name="mFile">MPPFile Object</param>
        /// <returns>MPPDate object containg the last day of the next month</returns>
        public static MPPDate GetLastDayOfTheNextMonth(MPPFile mFile)
        {
            MPPDate retVal = null;

            if (DateTime.Now.Month != 12)
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year, DateTime.Now.Month + 1, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month + 1)));
            }
            else
            {
                retVal = new MPPDate(mFile, new DateTime(DateTime.Now.Year + 1, 1, DateTime.DaysInMonth(DateTime.Now.Year + 1, 1)));
            }

            return retVal;
        }
        #endregion
        #endregion

        /// <summary>
        /// Validate the date for the range of Microsoft supported dates
        /// </summary>
        /// <returns>True if the year of the date lies within the supported range</returns>
        public bool IsValid()
        {
            // Only the year is compared; month and day don't matter.
            if (m_date.Year < MinYear || m_date.Year > MaxYear)
            {
                return (false);
            }
            else
            {
                return (true);
            }
        }

        /// <summary>
        /// Subtract the dates to get the duration between the two
        /// </summary>
        /// <param name="_mppdate1">Start Date</param>
        /// <param name="_mppdate2">End Date</param>
        /// <returns>MppDuration Object</returns>
        public static MPPDuration operator -(MPPDate _mppdate1, MPPDate _mppdate2)
        {
            // The left operand supplies the file and calendar, and the duration runs from the left
            // date to the right one. The meaning of the -1 argument is set by MPPDuration.
            return (new MPPDuration(_mppdate1.ParentFile, _mppdate1.Date, _mppdate2.Date, _mppdate1.m_file.GetProjectCalendar(), -1));
        }
    }
    #endregion
}
