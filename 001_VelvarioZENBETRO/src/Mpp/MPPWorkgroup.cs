using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region Workgroup
    /// <summary>
    /// Class to hold the various workgroup types in Microsoft Project
    /// </summary>
    [Serializable]
    public class MPPWorkgroup
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">String representation of the workgroup</param>
        public MPPWorkgroup(MPPFile _file, String _type)
        {
            // An empty string means NONE. Unknown text keeps the enum's default value, and m_file
            // is not set.
            if (_type == "")
                m_workgroup = MPPWorkgroupEnum.NONE;
            else
                if (Enum.IsDefined(typeof(MPPWorkgroupEnum), _type.ToUpper()))
                    m_workgroup = (MPPWorkgroupEnum)Enum.Parse(typeof(MPPWorkgroupEnum), _type, true);
        }

        /// <summary>
        /// Constructor to bypass the string to object conversion
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPWorkgroup Enumeration</param>
        public MPPWorkgroup(MPPFile _file, MPPWorkgroupEnum _type)
        {
            Init(_file, _type);
        }

        public MPPWorkgroup(MPPFile _file, int _type)
        {
            MPPWorkgroupEnum doWorkgroup;
            // Codes 0..3 are cast; anything else becomes DEFAULT.
            if (_type < 0 || _type > 3)
                doWorkgroup = MPPWorkgroupEnum.DEFAULT;
            else
                doWorkgroup = (MPPWorkgroupEnum)_type;
            Init(_file, doWorkgroup);
        }
        #endregion

        #region Init function to solve chained constructor issues with OnTime
        /// <summary>
        /// Local Version of the constructor that the OnTime objects can call
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPWorkgroupEnum</param>
        public void Init(MPPFile _file, MPPWorkgroupEnum _type)
        {
            m_file = _file;
            m_workgroup = _type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the object to a string representation
        /// </summary>
        /// <returns>Name of the workgroup type</returns>
        public override string ToString()
        {
            // The names are always English, with no localized form.
            string retVal = "";

            switch (m_workgroup)
            {
                case MPPWorkgroupEnum.DEFAULT:
                    retVal = "Default";
                    break;
                case MPPWorkgroupEnum.PROJECT_SERVER:
                    retVal = "Microsoft Office Project Server";
                    break;
                case MPPWorkgroupEnum.E_MAIL_ONLY:
                    retVal = "E-mail only";
                    break;
                case MPPWorkgroupEnum.NONE:
                    retVal = "None";
                    break;
            }

            return retVal;
        }
        #endregion

        #region Private Variables
        private MPPFile m_file;

        private MPPWorkgroupEnum m_workgroup;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Workgroup enumeration
        /// </summary>
        public MPPWorkgroupEnum Workgroup
        {
            get { return m_workgroup; }
        }
        #endregion
    }
    #endregion
}
