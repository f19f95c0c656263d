/*
 * Holds a money amount as a decimal, together with the MPPFile whose CurrencyFormat is used to
 * parse and print it. A decimal is stored unchanged. The double and long overloads divide by 100
 * first. The string overload strips the file's currency symbol and parses the rest. The + and -
 * operators build a new instance bound to the left operand's file.
 */
using System;
using System.Windows.Forms;
namespace Velvario.ZENBETRO.Mpp
{
    [Serializable]
    public class MPPCost
    {
        private decimal m_cost;			//	this the cost in the standard cost format XXXXXXXXX.YY
        private MPPFile m_file;
        public decimal Cost
        {
            get
            {
                return (m_cost);
            }
            set
            {
                m_cost = value;
            }
        }
        public MPPFile ParentFile
        {
            get
            {
                return (m_file);
            }
        }
        public MPPCost(MPPFile _file, decimal _cost)
        {
            Init(_file, _cost);
        }

        public MPPCost(MPPFile _file, double _mpp9cost)
        {
            Init(_file, MPPUtility.getDecimal2(_mpp9cost / 100));
        }

        /// <summary>
        /// The division is done in decimal, so 12345 becomes exactly 123.45.
        /// </summary>
        public MPPCost(MPPFile _file, long _mpp8cost)
        {
            Init(_file, ((decimal)_mpp8cost / 100));
        }
        public MPPCost(MPPFile _file, string _cost)
        {
            m_file = _file;
            // The file must not be null. With a symbol of "$", the text "$12.50" becomes "12.50"
            // and then 12.5. double.Parse follows the current culture and throws on text it cannot
            // read.
            string forParse = _cost.Replace(m_file.CurrencyFormat.CurrencySymbol, "");
            m_cost = (decimal)double.Parse(forParse);			//	just leave as is
        }
        private void Init(MPPFile _file, decimal _cost)
        {
            m_file = _file;
            m_cost = _cost;
        }
        public override string ToString()
        {
            return (m_cost.ToString("C", m_file.CurrencyFormat));
        }
        /// <summary>
        /// The right operand's file is ignored, so the result displays with the left operand's
        /// currency format.
        /// </summary>
        public static MPPCost operator +(MPPCost _mppcost1, MPPCost _mppcost2)
        {
            return (new MPPCost(_mppcost1.ParentFile, _mppcost1.Cost + _mppcost2.Cost));
        }

        public static MPPCost operator -(MPPCost _mppcost1, MPPCost _mppcost2)
        {
            return (new MPPCost(_mppcost1.ParentFile, _mppcost1.Cost - _mppcost2.Cost));
        }


    }
}
