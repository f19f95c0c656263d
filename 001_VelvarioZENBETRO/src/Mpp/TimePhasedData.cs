/*
 * Holds one time-phased record: a type code, a peak, a minute count and a start-to-end date span,
 * with the unit always set to 2 by the constructor.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    internal class TimePhasedData
    {
        internal DateTime startDate;
        internal DateTime endDate;
        internal double Minutes;
        internal int Type;
        internal int Unit;
        internal double Peak;

        internal TimePhasedData(int type, double peak, double minutes, DateTime start, DateTime end)
        {
            startDate = start;
            endDate = end;
            Minutes = minutes;
            Type = type;
            Unit = 2;
            Peak = peak;
        }
    }
}
