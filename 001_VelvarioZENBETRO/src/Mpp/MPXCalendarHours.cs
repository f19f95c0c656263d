/*
 * Stores the working hours of one weekday as up to three time-of-day intervals, each with a start,
 * an end and a length in hours, plus their sum in IntervalTotal. Starts and ends sit on day 1 of
 * year 1, so only the time of day counts, and an unset slot keeps DateTime.MinValue with a length
 * of 0. The SetInterval overloads strip the date from their inputs and recompute IntervalTotal,
 * while GetMinValue, GetMaxValue and IntervalContains read the stored slots back.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for MPXCalendarHours.
	/// </summary>
	[Serializable]
	public class MPXCalendarHours
	{
		/// <summary>
		/// Day numbers used by Day, from SUNDAY=1 to SATURDAY=7.
		/// </summary>
		public const int SUNDAY=1;
		public const int MONDAY=2;
		public const int TUESDAY=3;
		public const int WEDNESDAY=4;
		public const int THURSDAY=5;
		public const int FRIDAY=6;
		public const int SATURDAY=7;

		
		MPXCalendar m_parentCalendar = null;

		private System.DateTime	m_FromTime1 = DateTime.MinValue;
		private System.DateTime	m_ToTime1 = DateTime.MinValue;
		private double			m_Interval1 = 0;

		private System.DateTime	m_FromTime2 = DateTime.MinValue;
		private System.DateTime	m_ToTime2 = DateTime.MinValue;
		private double			m_Interval2 = 0;

		private System.DateTime	m_FromTime3 = DateTime.MinValue;
		private System.DateTime	m_ToTime3 = DateTime.MinValue;
		private double			m_Interval3 = 0;

		private int				m_Day=1; // Day for this hour. 1=Sunday,2=Monday, ... ,7=Saturday
		/// <summary>
		/// Sum of the three interval lengths in hours. The SetInterval overloads recompute it, but
		/// this property's setter and the individual Interval setters leave it unchanged.
		/// </summary>
		private double			m_IntervalTotal = 0;

		/// <summary>
		/// Not serialized, so a deserialized instance has a null ParentFile until it is set again.
		/// </summary>
		[NonSerialized]
		private MPPFile		m_ParentFile = null;


		public virtual int Day
		{
			get { return m_Day; } 
			set { m_Day = value; }
		}

		public virtual DateTime FromTime1
		{
			get { return m_FromTime1; } 
			set { m_FromTime1 = value; }
		}
		
		public virtual DateTime ToTime1
		{
			get { return m_ToTime1; } 
			set { m_ToTime1 = value; }
		}
		
		public virtual double Interval1
		{
			get { return m_Interval1; } 
			set { m_Interval1 = value; }
		}

		public virtual double Interval2
		{
			get { return m_Interval2; } 
			set { m_Interval2 = value; }
		}
		
		public virtual double Interval3
		{
			get { return m_Interval3; } 
			set { m_Interval3 = value; }
		}

		public virtual DateTime FromTime2
		{
			get { return m_FromTime2; } 
			set { m_FromTime2 = value; }
		}
		
		public virtual DateTime ToTime2
		{
			get { return m_ToTime2; } 
			set { m_ToTime2 = value; }
		}
		
		public virtual DateTime FromTime3
		{
			get { return m_FromTime3; } 
			set { m_FromTime3 = value; }
		}
		
		public virtual DateTime ToTime3
		{
			get { return m_ToTime3; } 
			set { m_ToTime3 = value; }
		}
		
		public virtual MPPFile ParentFile
		{
			get { return m_ParentFile; } 
			set{ m_ParentFile = value; }
		}

		public virtual double IntervalTotal
		{
			get { return m_IntervalTotal; } 
			set { m_IntervalTotal = value; }
		}

		/// <summary>
		/// Resets every slot to unset and Day to 1 (Sunday), and keeps references to the given file
		/// and calendar.
		/// </summary>
		public MPXCalendarHours(MPPFile _file,MPXCalendar _ParentCalendar)
		{
			m_parentCalendar = _ParentCalendar;
			m_ParentFile = _file;
            m_FromTime1 = DateTime.MinValue;
            m_ToTime1 = DateTime.MinValue;
            m_Interval1 = 0;

		    m_FromTime2 = DateTime.MinValue;
		    m_ToTime2 = DateTime.MinValue;
		    m_Interval2 = 0;

		    m_FromTime3 = DateTime.MinValue;
		    m_ToTime3 = DateTime.MinValue;
		    m_Interval3 = 0;

            m_IntervalTotal=0;
			m_Day=1;
		}

		/// <summary>
		/// Sets a standard 8-hour day of 08:00-12:00 and 13:00-17:00, each 4 hours long, and clears
		/// the third slot.
		/// </summary>
		public void SetDefaultIntervals()
		{
			m_FromTime1=new DateTime(1,1,1,8,00,0);
			m_ToTime1=new DateTime(1,1,1,12,00,0);
			m_Interval1=4;

			m_FromTime2=new DateTime(1,1,1,13,00,0);
			m_ToTime2=new DateTime(1,1,1,17,00,0);
			m_Interval2=4;

		    m_FromTime3 = DateTime.MinValue;
		    m_ToTime3 = DateTime.MinValue;
		    m_Interval3 = 0;

            m_IntervalTotal=8;
		}

		/// <summary>
		/// Each case stores only the time of day, found by subtracting the ticks of midnight on the
		/// input's own date. The length in hours comes from the full tick difference, so 13:00 to
		/// 17:30 on one day gives 162,000,000,000 / 36,000,000,000 = 4.5. Any type other than
		/// Interval_2 or Interval_3 writes slot 1.
		/// </summary>
		public void SetInterval(DateTime _FromTime,DateTime _ToTime,IntervalType _Type)
		{
			

			switch (_Type)
			{
				case IntervalType.Interval_2:
                    m_FromTime2=new DateTime(_FromTime.Ticks - new DateTime(_FromTime.Year,_FromTime.Month,_FromTime.Day).Ticks);
                    m_ToTime2=new DateTime(_ToTime.Ticks - new DateTime(_ToTime.Year,_ToTime.Month,_ToTime.Day).Ticks);
					m_Interval2 = ((_ToTime.Ticks-_FromTime.Ticks)/(double)(TimeSpan.TicksPerMinute*60));
					break;
				case IntervalType.Interval_3:
					m_FromTime3=new DateTime(_FromTime.Ticks - new DateTime(_FromTime.Year,_FromTime.Month,_FromTime.Day).Ticks);
					m_ToTime3=new DateTime(_ToTime.Ticks - new DateTime(_ToTime.Year,_ToTime.Month,_ToTime.Day).Ticks);
					m_Interval3 = ((_ToTime.Ticks-_FromTime.Ticks)/(double)(TimeSpan.TicksPerMinute*60));
					break;
				default:
					m_FromTime1=new DateTime(_FromTime.Ticks - new DateTime(_FromTime.Year,_FromTime.Month,_FromTime.Day).Ticks);
					m_ToTime1=new DateTime(_ToTime.Ticks- new DateTime(_ToTime.Year,_ToTime.Month,_ToTime.Day).Ticks);
					m_Interval1 = ((_ToTime.Ticks-_FromTime.Ticks)/(double)(TimeSpan.TicksPerMinute*60));
					break;
			}
			// Recomputed from all three slots, so the total keeps the lengths of the slots this
			// call did not touch.
			m_IntervalTotal=m_Interval1+m_Interval2+m_Interval3;
		}

		/// <summary>
		/// One hour is 36,000,000,000 ticks, so passing 180,000,000,000 ticks sets a 5-hour
		/// interval. The end is counted from the time of day of the start, so an interval that
		/// ends at midnight ends on 2 January 0001, after its start.
		/// </summary>
		public void SetInterval(DateTime _FromTime,long _Ticks,IntervalType _Type)
		{
			
			// Unlike the other overload, the end is derived from the stripped start plus _Ticks,
			// so the stored end and the length in hours agree.
			switch (_Type)
			{
				case IntervalType.Interval_2:
					
					m_FromTime2=new DateTime(_FromTime.Ticks - new DateTime(_FromTime.Year,_FromTime.Month,_FromTime.Day).Ticks);
					m_Interval2 = ((_Ticks)/(double)(TimeSpan.TicksPerMinute*60));
					m_ToTime2 = new DateTime(m_FromTime2.Ticks + _Ticks);
					break;
				case IntervalType.Interval_3:
					
					m_FromTime3=new DateTime(_FromTime.Ticks - new DateTime(_FromTime.Year,_FromTime.Month,_FromTime.Day).Ticks);
					m_Interval3 = ((_Ticks)/(double)(TimeSpan.TicksPerMinute*60));
					m_ToTime3 = new DateTime(m_FromTime3.Ticks + _Ticks);
					break;
				default:
					
					m_FromTime1=new DateTime(_FromTime.Ticks - new DateTime(_FromTime.Year,_FromTime.Month,_FromTime.Day).Ticks);
					m_Interval1 = ((_Ticks)/(double)(TimeSpan.TicksPerMinute*60));				
					m_ToTime1 = new DateTime(m_FromTime1.Ticks + _Ticks);
					break;
			}
			m_IntervalTotal=m_Interval1+m_Interval2+m_Interval3;
		}

		
		/// <summary>
		/// Returns "0" whatever the intervals hold.
		/// </summary>
		public override string ToString()
		{
			return 0.ToString();
		}

		/// <summary>
		/// Latest end among the three slots. Unset slots are MinValue and never win, so with no
		/// slot set the result is MinValue.
		/// </summary>
		public DateTime GetMaxValue()
		{
			DateTime MaxValue = DateTime.MinValue;

			if(m_ToTime1.Ticks > MaxValue.Ticks)
			{
				MaxValue = m_ToTime1;
			}
			if(m_ToTime2.Ticks > MaxValue.Ticks)
			{
				MaxValue = m_ToTime2;
			}
		    if(m_ToTime3.Ticks > MaxValue.Ticks)
			{
				MaxValue = m_ToTime3;
			}

			return MaxValue;
		}

		/// <summary>
		/// Starts from FromTime1 only when it is set, then takes an earlier set start from slot 2
		/// or 3. If FromTime1 is unset, the result stays MinValue because no tick count lies below
		/// it. A start of exactly 00:00 equals MinValue and counts as unset.
		/// </summary>
		public DateTime GetMinValue()
		{
			DateTime MinValue = DateTime.MinValue;

			if(m_FromTime1 != DateTime.MinValue)
			{
				MinValue = m_FromTime1;
			}
			if(m_FromTime2.Ticks < MinValue.Ticks && m_FromTime2 != DateTime.MinValue)
			{
				MinValue = m_FromTime2;
			}
			if(m_FromTime3.Ticks < MinValue.Ticks && m_FromTime3 != DateTime.MinValue)
			{
				MinValue = m_FromTime3;
			}

			return MinValue;
		}

		/// <summary>
		/// Strips _date to its time of day and tests it against the chosen slot, with the start
		/// inclusive and the end exclusive. With slot 1 at 08:00-12:00, 08:00 matches and 12:00
		/// does not. An unset slot spans MinValue to MinValue and matches nothing, and a type
		/// outside the three cases returns false.
		/// </summary>
		public bool IntervalContains(DateTime _date,IntervalType _type)
		{
			bool contains = false;

			_date=new DateTime(_date.Ticks - new DateTime(_date.Year,_date.Month,_date.Day).Ticks);
			
			switch (_type)
			{
				case  IntervalType.Interval_1 : 
					if(m_FromTime1.Ticks <= _date.Ticks && m_ToTime1.Ticks > _date.Ticks)
					{
						contains = true;
					}
					break;
				case  IntervalType.Interval_2 : 
					if(m_FromTime2.Ticks <= _date.Ticks && m_ToTime2.Ticks > _date.Ticks)
					{
						contains = true;
					}
					break;
				case  IntervalType.Interval_3 : 
					if(m_FromTime3.Ticks <= _date.Ticks && m_ToTime3.Ticks > _date.Ticks)
					{
						contains = true;
					}
					break;
			}

			return contains;
		}

	}
}
