/*
 * Holds a units amount scaled by 100. The string constructor parses with the current culture and
 * multiplies by 100, while the double constructor stores its argument as given.
 */
namespace Velvario.ZENBETRO.Mpp
{
    #region Usings

    using System;
    #endregion Usings

    internal class MPXUnits
    {

        private static readonly String FORMAT = "#.##";

        private double m_value;

        private MPPFile file;

        internal MPXUnits(string value_Renamed, MPPFile _file)
        {
            this.m_value = double.Parse(value_Renamed) * 100;
            this.file = _file;
        }
        internal MPXUnits(double value_Renamed, MPPFile _file)
        {
            this.m_value = value_Renamed;
            this.file = _file;
        }

        /// <summary>
        /// Divides the scale back out and formats with the file's CurrencyFormat. The numeric
        /// accessors return the scaled value, so "1.5" gives 150 from intValue.
        /// </summary>
        public override string ToString()
        {
            return (m_value / 100).ToString ("N", file.CurrencyFormat);
        }

        internal int intValue()
        {
            return (int)m_value;
        }

        internal long longValue()
        {
            return (long)m_value;
        }

        internal float floatValue()
        {
            return (float)m_value;
        }

        internal double doubleValue()
        {
            return m_value;
        }
    }
}
