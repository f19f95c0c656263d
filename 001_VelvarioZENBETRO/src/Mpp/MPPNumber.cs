/*
 * Wraps a decimal with its owning file and prints it in the file's number format with trailing
 * fractional zeros removed. Constructors take text, a decimal, or a double passed through
 * MPPUtility.getDecimal2, and each one finishes in Init.
 */
using System;
using System.Globalization;

namespace Velvario.ZENBETRO.Mpp
{
  [Serializable]
  public class MPPNumber
  {
    /// <summary>
    /// Set once from the culture current when the type loads.
    /// </summary>
    public static string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    private decimal m_number;
    private MPPFile m_file;

    public decimal Number
    {
      get { return m_number; }
      set { m_number = value; }
    }

    public MPPFile ParentFile
    {
      get { return m_file; }
    }

    public MPPNumber(MPPFile _file, string _number)
    {
      // decimal.Parse uses the current culture and throws on text it cannot read.
      this.Init(_file, decimal.Parse(_number));
    }

    public MPPNumber(MPPFile _file, decimal _number)
    {
      this.Init(_file, _number);
    }

    public MPPNumber(MPPFile _file, double _mppnumber)
    {
      this.Init(_file,  MPPUtility.getDecimal2(_mppnumber));
    }

    public void Init(MPPFile _file, decimal _number)
    {
      m_file = _file;
      m_number = _number;
    }

    /// <summary>
    /// Trimming happens only when the formatted text contains the decimal separator, so the zeros
    /// of an integer part such as "1,200" are kept. Example: 3.50 formats as "3.50" and trims to
    /// "3.5", and 3 formats as "3.00", trims to "3.", and then loses the separator to give "3".
    /// </summary>
    public override string ToString()
    {
      string ret = m_number.ToString("N", m_file.CurrencyFormat);
      string fileDecimalSeparator = NumberFormatInfo.GetInstance(m_file.CurrencyFormat).NumberDecimalSeparator;
      int indexOfDecimalSep = ret.IndexOf(fileDecimalSeparator);
      if (indexOfDecimalSep != -1)
      {
        indexOfDecimalSep = ret.Length - 1;
        while (ret[indexOfDecimalSep] == '0')
        {
          indexOfDecimalSep--;
        }
        ret = ret.Remove(indexOfDecimalSep + 1);
        if (ret.EndsWith(fileDecimalSeparator))
        {
          ret = ret.Remove(ret.Length - fileDecimalSeparator.Length);
        }
      }

      return ret;
    }
  }
}
