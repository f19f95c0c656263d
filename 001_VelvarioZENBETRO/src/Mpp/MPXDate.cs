using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Holds a date with the format it is printed in; the constructor shifts the date by the local
    /// UTC offset for that date.
    /// </summary>
    class MPXDate
    {
        private string m_format = null;
        private DateTime m_Date;

        internal MPXDate(string format, DateTime date)
        {
            // Correcting of time. When reading the MPXTimeString , the software automatically corrects it by adding the users TimeZone
            m_Date = new DateTime(date.Ticks - TimeZone.CurrentTimeZone.GetUtcOffset(date).Ticks);
            m_format = format;
        }
        
        internal string toString()
        {
            return m_Date.ToString(m_format);
        }
    }
}
