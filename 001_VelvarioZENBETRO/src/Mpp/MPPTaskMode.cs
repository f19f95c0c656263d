using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPTaskMode
    /// <summary>
    /// Class to hold the Task Mode property of MSP
    /// </summary>
    [Serializable]
    public class MPPTaskMode
    {
        #region Private Variables
        private MPPTaskModeEnum m_taskmode;
        private MPPFile m_file;
        #endregion

        #region Properties
        /// <summary>
        /// Sets of Gets the task mode from MmPPTaskMode enumeration
        /// </summary>
        public MPPTaskModeEnum TaskMode
        {
            get { return m_taskmode; }
            set { m_taskmode = value; }
        }

        /// <summary>
        /// Gets the Parent File associated with the Task mode Object
        /// </summary>
        public MPPFile ParentFile
        {
            get { return m_file; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor to avoid the string translation
        /// </summary>
        /// <param name="_file">The parent File</param>
        /// <param name="_mode">The MPPTaskModeEnum value</param>
        public MPPTaskMode(MPPFile _file, MPPTaskModeEnum _mode)
        {
            m_file = _file;
            m_taskmode = _mode;
        }

        /// <summary>
        /// The stored code is inverted, so 0 maps to enum value 1 and 1 maps to enum value 0.
        /// Out-of-range codes become MANUALLY_SCHEDULED.
        /// </summary>
        public MPPTaskMode(MPPFile _file, int _mode)
        {
            m_file = _file;
            if (_mode < 0 || _mode > 1)
                m_taskmode = MPPTaskModeEnum.MANUALLY_SCHEDULED;
            else
                m_taskmode = (MPPTaskModeEnum)(1 - _mode);
        }

        /// <summary>
        /// Constructor to translate MPPTaskMode strings into an MPPTaskMode object
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_mode">Task Mode String</param>
        public MPPTaskMode(MPPFile _file, String _mode)
        {
            m_file = _file;
            // Unknown text leaves the enum's default value without throwing.
            if (Enum.IsDefined(typeof(MPPTaskModeEnum), _mode.ToUpper()))
            {
                m_taskmode = (MPPTaskModeEnum)Enum.Parse(typeof(MPPTaskModeEnum), _mode, true);
            }
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Gets the string representation of the class
        /// </summary>
        /// <returns>String</returns>
        public override String ToString()
        {
            switch (m_taskmode)
            {
                case MPPTaskModeEnum.MANUALLY_SCHEDULED:
                    return ("Manually Scheduled");
                case MPPTaskModeEnum.AUTO_SCHEDULED:
                default:
                    return ("Auto Scheduled");
            }
        }

        /// <summary>
        /// Gets the foreign numeral representation based upon the language object
        /// </summary>
        /// <param name="_lang">Lang object to use</param>
        /// <returns>String in the appropriate translation</returns>
        public String ToString(Lang _lang)
        {
            switch (m_taskmode)
            {
                case MPPTaskModeEnum.MANUALLY_SCHEDULED:
                    return (_lang.HPVDictionary["kTaskMode_Manually"].ToString());
                case MPPTaskModeEnum.AUTO_SCHEDULED:
                default:
                    return (_lang.HPVDictionary["kTaskMode_Auto"].ToString());
            }
        }

        /// <summary>
        /// Convert the class to its double representation
        /// </summary>
        /// <returns>Double representation of the task mode</returns>
        public double ToDouble()
        {
            // MANUALLY_SCHEDULED gives 0 and AUTO_SCHEDULED gives 1; this follows the enum names,
            // not the inverted code read in by the int constructor.
            double retVal = 0.0;

            switch (m_taskmode)
            {
                case MPPTaskModeEnum.MANUALLY_SCHEDULED:
                    retVal = 0;
                    break;
                case MPPTaskModeEnum.AUTO_SCHEDULED:
                    retVal = 1;
                    break;
            }

            return (retVal);
        }
        #endregion
    }
    #endregion
}
