/*
 * Holds a percentage as a double, parsed from text or given directly, and formats it with the
 * owning file's number format; the integer and float accessors narrow the stored value.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
	class MPXPercentage
	{
		/// <summary>
		/// Shows at most two decimals and drops trailing zeros, so 7 shows as "7" and 12.5 as
		/// "12.5".
		/// </summary>
		private const string FORMAT = "##0.##";
		
		private double m_value;
		private MPPFile file;
		
		
		internal MPXPercentage(string value_Renamed, MPPFile _file)
		{
			// Double.Parse uses the current culture and throws on text that is not a number.
			m_value = Double.Parse(value_Renamed);
			file = _file;
		}
		
		internal MPXPercentage(double value_Renamed, MPPFile _file)
		{
			m_value = value_Renamed;
			file = _file;
		}
		
		public override string ToString()
		{
			// The value is already a percentage, so 25 shows as 25 followed by a percent
			// sign.
			return m_value.ToString(FORMAT, file.CurrencyFormat) + "%";
		}
		
		internal int intValue()
		{
			// The cast truncates toward zero, so 99.9 becomes 99.
			return (int) m_value;
		}
		
		internal long longValue()
		{
			return (long) m_value;
		}
		
		internal float floatValue()
		{
			return (float) m_value;
		}
		
		internal double doubleValue()
		{
			return m_value;
		}
	}
}
