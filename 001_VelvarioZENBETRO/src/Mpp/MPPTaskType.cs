using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPTaskType
    /// <summary>
    /// Holds the Task Type property of Microsoft Project
    /// </summary>
    [Serializable]
    public class MPPTaskType
    {
        /// <summary>
        /// Private variables
        /// </summary>
        #region Private Variables
        private MPPTaskTypeEnum m_tasktype;
        #endregion

        /// <summary>
        /// Public properties
        /// </summary>
        #region Properties
        /// <summary>
        /// Gets or sets the TaskType
        /// </summary>
        public MPPTaskTypeEnum TaskType
        {
            get { return m_tasktype; }
            set { m_tasktype = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor to convert string representation to MPPTaskType Object
        /// </summary>
        /// <param name="_type">String representation of the task type</param>
        public MPPTaskType(String _type)
        {
            // Unknown text leaves the enum's default value, and null throws.
            if (Enum.IsDefined(typeof(MPPTaskTypeEnum), _type.ToUpper()))
            {
                m_tasktype = (MPPTaskTypeEnum)Enum.Parse(typeof(MPPTaskTypeEnum), _type, true);
            }
        }

        /// <summary>
        /// Constructor to bypass the string Constructor
        /// </summary>
        /// <param name="_type">MPPTaskTypeEnum value</param>
        public MPPTaskType(MPPTaskTypeEnum _type)
        {
            m_tasktype = _type;
        }

        public MPPTaskType(int _type)
        {
            // Only codes 0..2 are cast; anything else becomes FIXED_UNITS.
            if (_type < 0 || _type > 2)
                m_tasktype = MPPTaskTypeEnum.FIXED_UNITS;
            else
                m_tasktype = (MPPTaskTypeEnum)_type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the MPPTaskType to a string
        /// </summary>
        /// <returns>String</returns>
        public override String ToString()
        {
            // An undefined value gives an empty string.
            String retVal = "";

            switch (m_tasktype)
            {
                case MPPTaskTypeEnum.FIXED_DURATION:
                    retVal = "Fixed Duration";
                    break;
                case MPPTaskTypeEnum.FIXED_UNITS:
                    retVal = "Fixed Units";
                    break;
                case MPPTaskTypeEnum.FIXED_WORK:
                    retVal = "Fixed Work";
                    break;
            }

            return (retVal);
        }

        /// <summary>
        /// Convert the object to its foreign numeral equvilant based on the supplied language object
        /// </summary>
        /// <param name="lang">Language object to use</param>
        /// <returns>String of appropriate language setting</returns>
        public String ToString(Lang lang)
        {
            String retVal = "";

            switch (m_tasktype)
            {
                case MPPTaskTypeEnum.FIXED_DURATION:
                    retVal = lang.HPVDictionary["kTaskType_duration"].ToString();
                    break;
                case MPPTaskTypeEnum.FIXED_UNITS:
                    retVal = lang.HPVDictionary["kTaskType_units"].ToString();
                    break;
                case MPPTaskTypeEnum.FIXED_WORK:
                    retVal = lang.HPVDictionary["kTaskType_work"].ToString();
                    break;
            }

            return (retVal);
        }
        #endregion

        /// <summary>
        /// Gets the available items for the given class
        /// </summary>
        /// <param name="mFile">MPPFile to get the lang object from</param>
        /// <returns>ArrayList</returns>
        public static ArrayList GetList(MPPFile mFile)
        {
            // The order is duration, units, work, and it must stay in step with any index-based
            // use of this list.
            return new ArrayList(new object[]{mFile.Lang.HPVDictionary["kTaskType_duration"].ToString(),
                mFile.Lang.HPVDictionary["kTaskType_units"].ToString(),
                mFile.Lang.HPVDictionary["kTaskType_work"].ToString()});
        }
    }
    #endregion
}
