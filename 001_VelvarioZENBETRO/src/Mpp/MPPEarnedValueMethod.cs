using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPEarnedValueMethod
    /// <summary>
    /// Class to store the methods used to calculate earned value in MS Project
    /// </summary>
    [Serializable]
    public class MPPEarnedValueMethod
    {
        #region Private Variables
        private MPPFile m_file;
        private MPPEarnedValueMethodEnum m_EVM;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the EVM value
        /// </summary>
        public MPPEarnedValueMethodEnum EarnedValueMethod
        {
            get { return m_EVM; }
            set { m_EVM = value; }
        }

        /// <summary>
        /// Gets the parent file this object is associated with
        /// </summary>
        public MPPFile ParentFile
        {
            get
            {
                return(m_file);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor to convert the constant falues from strings into a object
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">String representing the MPPE arnedValueMethodEnum</param>
        public MPPEarnedValueMethod(MPPFile _file, String _type)
        {
            m_file = _file;
            // Unlike the other wrappers, unknown text throws here rather than leaving a default
            // value.
            if (Enum.IsDefined(typeof(MPPEarnedValueMethodEnum), _type.ToUpper()))
                m_EVM = (MPPEarnedValueMethodEnum)Enum.Parse(typeof(MPPEarnedValueMethodEnum), _type, true);
            else
                throw new Exception();
        }

        /// <summary>
        /// Overloaded Constructor to create the object while bypassing the string to obejct constructor
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">The MPPEarnedValueEnum to set the internal variable to</param>
        public MPPEarnedValueMethod(MPPFile _file, MPPEarnedValueMethodEnum _type)
        {
            m_file = _file;
            m_EVM = _type;
        }

        /// <summary>
        /// Codes outside 0..1 fall back to PERCENT_COMPLETE.
        /// </summary>
        public MPPEarnedValueMethod(MPPFile _file, int _type)
        {
            m_file = _file;
            if (_type < 0 || _type > 1)
                m_EVM = MPPEarnedValueMethodEnum.PERCENT_COMPLETE;
            else
                m_EVM = (MPPEarnedValueMethodEnum)_type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the Object to string
        /// </summary>
        /// <returns>String</returns>
        public override String ToString()
        {
            switch (m_EVM)
            {
                case MPPEarnedValueMethodEnum.PERCENT_COMPLETE:
                    return ("% Complete");
                case MPPEarnedValueMethodEnum.PHYSICAL_PERCENT_COMPLETE:
                // Values that are not defined are shown as Physical % Complete.
                default:
                    return ("Physical % Complete");
            }
        }

        /// <summary>
        /// Convert the class to a string of the foreign numeral equvilant based on supplied lang object
        /// </summary>
        /// <param name="_lang">The Lang object to use</param>
        /// <returns>Language specific string</returns>
        public String ToString(Lang _lang)
        {
            switch (m_EVM)
            {
                case MPPEarnedValueMethodEnum.PERCENT_COMPLETE:
                    return (_lang.HPVDictionary["kEVM_PC"].ToString());
                case MPPEarnedValueMethodEnum.PHYSICAL_PERCENT_COMPLETE:
                default:
                    return (_lang.HPVDictionary["kEVM_PCP"].ToString());
            }
        }
        #endregion
    }
    #endregion
}
