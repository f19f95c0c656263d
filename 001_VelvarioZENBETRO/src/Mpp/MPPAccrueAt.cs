using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPAccrueAt
    /// <summary>
    /// Class to hold the cost accrual methods in Microsoft Project
    /// </summary>
    [Serializable]
    public class MPPAccrueAt
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">String representation of the accrual method</param>
        public MPPAccrueAt(MPPFile _file, String _type)
        {
            // PRORATED is the fallback when the text doesn't match a name in the enum.
            MPPAccrueAtEnum retVal = MPPAccrueAtEnum.PRORATED;
            if (Enum.IsDefined(typeof(MPPAccrueAtEnum), (_type.ToUpper())))
                retVal = (MPPAccrueAtEnum)Enum.Parse(typeof(MPPAccrueAtEnum), _type, true);
            Init(_file, retVal);
        }

        /// <summary>
        /// Constructor to bypass the string to object conversion
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPAccrueAt Enumeration</param>
        public MPPAccrueAt(MPPFile _file, MPPAccrueAtEnum _type)
        {
            Init(_file, _type);
        }

        public MPPAccrueAt(MPPFile _file, int _type)
        {
            MPPAccrueAtEnum doRetVal;
            // Only codes 1..3 are cast; anything else, including 0, becomes PRORATED.
            if (_type < 1 || _type > 3)
                doRetVal = MPPAccrueAtEnum.PRORATED;
            else
                doRetVal = (MPPAccrueAtEnum)_type;
            Init(_file, doRetVal);
        }
        #endregion

        #region Init function to solve chained constructor issues with OnTime
        /// <summary>
        /// Local Version of the constructor that the OnTime objects can call
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPAccrueAtEnum</param>
        private void Init(MPPFile _file, MPPAccrueAtEnum _type)
        {
            m_file = _file;
            m_accrueat = _type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the object to a string representation
        /// </summary>
        /// <returns>Language specific name of the accrual method</returns>
        public override string ToString()
        {
            string retVal = "";

            switch (m_accrueat)
            {
                case MPPAccrueAtEnum.START:
                    retVal = m_file.Lang.HPVDictionary["kAccrue_Start"].ToString();
                    break;
                case MPPAccrueAtEnum.PRORATED:
                    retVal = m_file.Lang.HPVDictionary["kAccrue_Prorated"].ToString();
                    break;
                case MPPAccrueAtEnum.END:
                    retVal = m_file.Lang.HPVDictionary["kAccrue_Finish"].ToString();
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Convert the object to the double representation as the value stored in the MPP
        /// </summary>
        /// <returns>double representation of the object</returns>
        public double ToDouble()
        {
            // Written values run from 0 to 2, while the int constructor reads 1..3 by enum cast,
            // so a value read in and then written out is not necessarily the same number.
            double retVal = 0.0;

            switch (m_accrueat)
            {
                case MPPAccrueAtEnum.START:
                    retVal = 0;
                    break;
                case MPPAccrueAtEnum.PRORATED:
                    retVal = 1;
                    break;
                case MPPAccrueAtEnum.END:
                    retVal = 2;
                    break;
            }

            return (retVal);
        }
        #endregion

        #region Private Variables
        private MPPFile m_file;

        private MPPAccrueAtEnum m_accrueat;
        #endregion

        #region Properties
        /// <summary>
        /// Get the accrue at enumeration
        /// </summary>
        public MPPAccrueAtEnum AccrueAt
        {
            get
            {
                return m_accrueat;
            }
        }
        #endregion
    }
    #endregion
}
