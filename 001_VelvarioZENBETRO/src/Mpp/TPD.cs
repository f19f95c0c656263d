using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// One time-phased period of work: a stretch of time over which an assignment (or, in a
    /// resource's list, all its assignments together) works at a constant rate, Peak, where 1.0
    /// is 100 %. The readers give a period as working minutes counted from the assignment's start
    /// (past data) or resume date (remaining data): it begins LastDuration minutes in and ends
    /// Duration minutes in, and the calendar turns those minutes into Start and Finish
    /// (CalculateStartDate, CalculateFinishDate).
    /// </summary>
    [Serializable]
    public class TPD
    {
        private int m_duration;
        private int m_lastDuration;
        private int m_work;
        private int m_lastWork;
        private double m_peak;
        private bool m_isDataPast;
        private MPXCalendar m_calendar;
        private ResourceAssignment m_assignment;
        private Resource m_resource;
        private DateTime m_start = DateTime.MinValue;
        private DateTime m_finish = DateTime.MinValue;
        private bool m_overallocated;
        private bool m_isFinishCalculated;

        /// <summary>
        /// A period read from the time-phased data: it ends duration working minutes into the
        /// assignment and begins lastDuration minutes in; work and lastWork are the cumulative work
        /// at those points. Start and Finish stay unset until they are calculated.
        /// </summary>
        public TPD(int duration, int work, int lastDuration, int lastWork, double peak, bool isDataPast,
            MPXCalendar calendar, ResourceAssignment assignment, Resource resource)
        {
            m_duration = duration;
            m_work = work;
            m_lastDuration = lastDuration;
            m_lastWork = lastWork;
            m_peak = peak;
            m_isDataPast = isDataPast;
            m_calendar = calendar;
            m_assignment = assignment;
            m_resource = resource;
        }

        /// <summary>
        /// A period whose dates are already known (MS Project XML gives them).
        /// </summary>
        public TPD(int duration, int work, int lastDuration, MPPDate start, MPPDate finish, int lastWork,
            double peak, bool isDataPast, MPXCalendar calendar, ResourceAssignment assignment, Resource resource)
            : this(duration, work, lastDuration, lastWork, peak, isDataPast, calendar, assignment, resource)
        {
            m_start = start == null ? DateTime.MinValue : (DateTime)start;
            m_finish = finish == null ? DateTime.MinValue : (DateTime)finish;
            m_isFinishCalculated = true;
        }

        /// <summary>
        /// One period over the whole assignment, at its units.
        /// </summary>
        public TPD(ResourceAssignment assignment)
            : this(assignment, assignment.Units == null ? 1.0 : (double)assignment.Units.Percent / 100.0)
        {
        }

        /// <summary>
        /// One period over the whole assignment, at the given rate.
        /// </summary>
        public TPD(ResourceAssignment assignment, double peak)
        {
            m_assignment = assignment;
            m_resource = assignment.Resource;
            m_calendar = assignment.Calendar;
            m_peak = peak;
            m_start = assignment.Start == null ? DateTime.MinValue : (DateTime)assignment.Start;
            m_finish = assignment.Finish == null ? DateTime.MinValue : (DateTime)assignment.Finish;
            m_isFinishCalculated = true;
        }

        public DateTime Start
        {
            get { return m_start; }
            set { m_start = value; }
        }

        public DateTime Finish
        {
            get { return m_finish; }
            set { m_finish = value; }
        }

        /// <summary>Working minutes from the anchor to the end of the period.</summary>
        public int Duration
        {
            get { return m_duration; }
        }

        /// <summary>Working minutes from the anchor to the start of the period.</summary>
        public int LastDuration
        {
            get { return m_lastDuration; }
        }

        /// <summary>Cumulative work at the end of the period, as the reader gave it.</summary>
        public int Work
        {
            get { return m_work; }
        }

        /// <summary>Cumulative work at the start of the period.</summary>
        public int LastWork
        {
            get { return m_lastWork; }
        }

        /// <summary>Rate of work, 1.0 being one full-time resource.</summary>
        public double Peak
        {
            get { return m_peak; }
            set { m_peak = value; }
        }

        /// <summary>True for actual (past) work, false for remaining work.</summary>
        public bool IsDataPast
        {
            get { return m_isDataPast; }
            set { m_isDataPast = value; }
        }

        public MPXCalendar Calendar
        {
            get { return m_calendar; }
            set { m_calendar = value; }
        }

        public ResourceAssignment Assignment
        {
            get { return m_assignment; }
        }

        public Resource Resource
        {
            get { return m_resource; }
        }

        public bool Overallocated
        {
            get { return m_overallocated; }
            set { m_overallocated = value; }
        }

        public bool IsFinishCalculated
        {
            get { return m_isFinishCalculated; }
            set { m_isFinishCalculated = value; }
        }

        /// <summary>
        /// Sets Start to LastDuration working minutes after the anchor (the assignment's start
        /// for past data, its resume date for remaining data).
        /// </summary>
        public void CalculateStartDate(DateTime anchor)
        {
            m_start = AddWorkingMinutes(anchor, m_lastDuration);
        }

        /// <summary>
        /// Sets Finish to the end of the period: its length in working minutes after Start.
        /// </summary>
        public void CalculateFinishDate()
        {
            m_finish = AddWorkingMinutes(m_start, m_duration - m_lastDuration);
            m_isFinishCalculated = true;
        }

        /// <summary>
        /// True when the period asks more of its resource than the resource's maximum units (100 %
        /// when none is set). Periods without a work resource are never overallocated.
        /// </summary>
        public bool CalculateOverallocation()
        {
            if (m_resource == null || m_resource.IsNull || !m_resource.IsWork())
            {
                return false;
            }
            double capacity = m_resource.MaxUnits == null ? 1.0 : (double)m_resource.MaxUnits.Percent / 100.0;
            return m_peak > capacity + 1e-6;
        }

        private DateTime AddWorkingMinutes(DateTime from, int minutes)
        {
            if (m_calendar == null)
            {
                return from.AddMinutes(minutes);
            }
            return m_calendar.GetDate(from, minutes);
        }
    }
}
