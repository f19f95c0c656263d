/*
 * Holds a calendar exception running from FromDate to ToDate, flagged as working or not, on top of
 * the day intervals it inherits from MPXCalendarHours.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Summary description for MPXCalendarException.
	/// </summary>
	[Serializable]
	public class MPXCalendarException : MPXCalendarHours
	{
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		private bool m_IsWorking = false;

		public virtual DateTime FromDate
		{
			get { return m_FromDate; } 
			set { m_FromDate = value; }
		}
		
		public virtual DateTime ToDate
		{
			get { return m_ToDate; } 
			set { m_ToDate = value; }
		}

		public virtual bool IsWorking
		{
			get { return m_IsWorking; } 
			set { m_IsWorking = value; }
		}

		public MPXCalendarException (MPPFile file, MPXCalendar calendar):base(file,calendar)
		{
		}

		/// <summary>
		/// A MinValue date never matches. Otherwise a date matches if it lies between FromDate and
		/// ToDate inclusive, or on the same calendar day as either end, so 14:00 on ToDate's day
		/// matches even when ToDate is 00:00.
		/// </summary>
		public bool contains(DateTime date)
		{
			bool ret=false;

			if(date!=DateTime.MinValue)
			{
				if(date.Ticks >= FromDate.Ticks && date.Ticks <= ToDate.Ticks)
				{
						ret=true;
				}
				else
				{
					if((date.Year==FromDate.Year && date.Month==FromDate.Month && date.Day==FromDate.Day) ||
						(date.Year==ToDate.Year && date.Month==ToDate.Month && date.Day==ToDate.Day))
					{
						ret=true;
					}
				}
			}
			return ret;
		}
		


	}
}
