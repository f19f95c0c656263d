/*
 * Holds a percentage on a scale where 100 means 100 percent, tied to a file whose format is used
 * for parsing and printing. Constructors accept text, a decimal, a double or an int, and each one
 * ends in Init.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
  [Serializable]
  public class MPPPercent
  {
    private decimal m_percent;
    private MPPFile m_file;

    public decimal Percent
    {
      get { return m_percent; }
      set { m_percent = value; }
    }

    public MPPFile ParentFile
    {
      get { return m_file; }
      set { m_file = value; }
    }

    public MPPPercent(MPPFile _file, string _percent)
    {
      // The file's percent symbol is stripped before parsing, so "45%" becomes 45.
      string percent = _percent.Replace(_file.CurrencyFormat.PercentSymbol, "").ToString();
      this.Init(_file, decimal.Parse(percent));
    }

    public MPPPercent(MPPFile _file, decimal _percent)
    {
      this.Init(_file, _percent);
    }

    public MPPPercent(MPPFile _file, double _mpp9percent)
    {
      this.Init(_file, MPPUtility.getDecimal(_mpp9percent));
    }

    public MPPPercent(MPPFile _file, int _mpp8percent)
    {
      this.Init(_file, MPPUtility.getDecimal(_mpp8percent));
    }

    public void Init(MPPFile _file, decimal _percent)
    {
      m_file = _file;
      m_percent = _percent;
    }

    public static implicit operator int(MPPPercent p)
    {
      // The cast truncates toward zero, so 45.9 becomes 45.
      return (int)p.m_percent;
    }
    public static implicit operator decimal(MPPPercent p)
    {
      return p.m_percent;
    }

    public override string ToString()
    {
      // The value is divided by 100 because the "P" format multiplies by 100; 45 is printed as 45
      // percent.
      return (m_percent / new decimal(100)).ToString("P", m_file.CurrencyFormat);
    }
  }
}
