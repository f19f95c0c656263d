using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPCostRateTable
    /// <summary>
    /// Class to hold the cost rate table selection in Microsoft Project
    /// </summary>
    [Serializable]
    public class MPPCostRateTable
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="_type">String representation of the cost rate table</param>
        public MPPCostRateTable(String _type)
        {
            // An empty string means no table. Other unknown text leaves the enum's default value,
            // and null is compared without error but then throws on ToUpper.
            if (_type == "")
                m_costratetable = MPPCostRateTableEnum.NONE;
            else
                if (Enum.IsDefined(typeof(MPPCostRateTableEnum), (_type.ToUpper())))
                    m_costratetable = (MPPCostRateTableEnum)Enum.Parse(typeof(MPPCostRateTableEnum), _type, true);
        }

        /// <summary>
        /// Constructor to bypass the string to object conversion
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPCostRateTable Enumeration</param>
        public MPPCostRateTable(MPPFile _file, MPPCostRateTableEnum _type)
        {
            Init(_file, _type);
        }

        public MPPCostRateTable(MPPFile _file, int _type)
        {
            MPPCostRateTableEnum doRetVal;
            // Only codes 1..6 are cast; anything else becomes NONE.
            if (_type < 1 || _type > 6)
                doRetVal = MPPCostRateTableEnum.NONE;
            else
                doRetVal = (MPPCostRateTableEnum)_type;
            Init(_file, doRetVal);
        }
        #endregion

        #region Init function to solve chained constructor issues with OnTime
        /// <summary>
        /// Local Version of the constructor that the OnTime objects can call
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPCostRateTableEnum</param>
        private void Init(MPPFile _file, MPPCostRateTableEnum _type)
        {
            m_file = _file;
            m_costratetable = _type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the object to a string representation
        /// </summary>
        /// <returns>Letter of the cost rate table, or an empty string for none</returns>
        public override string ToString()
        {
            // NONE and undefined values both give an empty string.
            string retVal = "";

            switch (m_costratetable)
            {
                case MPPCostRateTableEnum.NONE:
                    retVal = "";
                    break;
                case MPPCostRateTableEnum.A:
                    retVal = "A";
                    break;
                case MPPCostRateTableEnum.B:
                    retVal = "B";
                    break;
                case MPPCostRateTableEnum.C:
                    retVal = "C";
                    break;
                case MPPCostRateTableEnum.D:
                    retVal = "D";
                    break;
                case MPPCostRateTableEnum.E:
                    retVal = "E";
                    break;
            }

            return retVal;
        }
        #endregion

        #region Private Variables
        private MPPFile m_file;

        private MPPCostRateTableEnum m_costratetable;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the CostRateTable enumeration
        /// </summary>
        public MPPCostRateTableEnum CostRateTable
        {
            get { return m_costratetable; }
        }
        #endregion
    }
    #endregion
}
