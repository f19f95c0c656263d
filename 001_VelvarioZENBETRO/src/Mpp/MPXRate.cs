using System;
using System.Text;
using System.Globalization;
			
namespace Velvario.ZENBETRO.Mpp
{
	// 
	//  The MPXRate class represents a rate type in the MPX file.
	// 
	[Serializable]
	internal class MPXRate
	{
        // 
		//  Gets the Amount of the Rate
		// 
		internal virtual double Amount
		{
			get
			{
				return m_amount;
			}
		}
		
        // 
		//  Gets the Time of the Rate
		// 
		internal virtual int Time
		{
			get
			{
				return m_time;
			}
		}
		// 
		//  Constructor to parse a rate string.
		// 
		//  <param name="file">parent MPP File</param>
		//  <param name="rate"></param>
		// 
		internal MPXRate(MPPFile mFile, String rate)
		{
			// Text without a '/' is read as an amount with time unit 1. "25/h" splits into amount
			// 25 and the unit parsed from "h".
			int index = rate.IndexOf('/');
			if (index == -1)
			{
                // Parsed with the current culture. Text that is not a number throws
                // FormatException, and a null rate throws before this line.
                m_amount = Double.Parse(rate, NumberStyles.Currency | NumberStyles.AllowExponent);
				m_time = 1;
			}
			else
			{
                m_amount = Double.Parse(rate.Substring(0, index), NumberStyles.Currency | NumberStyles.AllowExponent);
                m_time = TimeUnit.parse(mFile, rate.Substring(index + 1));
			}
		}
		// 
		//  Standard constructor.
		// 
		//  <param name="amount"></param>
		//  <param name="time"></param>
		// 
		internal MPXRate(double amount, int time)
		{
			this.m_amount = amount;
			this.m_time = time;
		}

		// 
		//  Constructor for a rate per one of the file's time units, kept as the MPX unit code.
		// 
		internal MPXRate(double amount, TimeUnitsEnum time)
			: this(amount, MPXDuration.UnitCode(time))
		{
		}

		// 
		//  Method used to store the rate in a string format.
		//  
		//  <param name="format"></param>
		//  <returns></returns>
		// 
		internal String ToString(NumberFormatInfo format)
		{
			// The "C" format adds the currency symbol and separators from the given format, so the
			// output is not plain numeric text.
			StringBuilder buffer = new StringBuilder(this.m_amount.ToString("C", format));
			buffer.Append("/");
			buffer.Append(TimeUnit.format(this.m_time));
			return buffer.ToString();
		}
		private double m_amount;
		private int m_time;
	}

}
