using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPResourceType
    /// <summary>
    /// Class to hold the types of resources in Microsoft Project
    /// </summary>
    [Serializable]
    public class MPPResourceType
    {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">String representation of the resource type</param>
        public MPPResourceType(MPPFile _file, String _type)
        {
            m_file = _file;
            // Unknown text leaves the type at the enum's default value without throwing.
            if (Enum.IsDefined(typeof(MPPResourceTypeEnum), _type.ToUpper()))
            {
                m_resourcetype = (MPPResourceTypeEnum)Enum.Parse(typeof(MPPResourceTypeEnum), _type, true);
            }

        }

        /// <summary>
        /// Constructor to bypass the string to object conversion
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPResource Enumeration</param>
        public MPPResourceType(MPPFile _file, MPPResourceTypeEnum _type)
        {
            Init(_file, _type);
        }

        public MPPResourceType(MPPFile _file, int _type)
        {
            MPPResourceTypeEnum doResource;
            // Codes 1 and 2 are cast directly, 8 maps to MATERIAL, and every other code becomes
            // WORK.
            if (_type == 1 || _type == 2)
                doResource = (MPPResourceTypeEnum)_type;
            else
                if (_type == 8)
                    doResource = MPPResourceTypeEnum.MATERIAL;
                else
                    doResource = MPPResourceTypeEnum.WORK;
            Init(_file, doResource);
        }
        #endregion

        #region Init function to solve chained constructor issues with OnTime
        /// <summary>
        /// Local Version of the constructor that the OnTime objects can call
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPResourceTypeEnum</param>
        public void Init(MPPFile _file, MPPResourceTypeEnum _type)
        {
            m_file = _file;
            m_resourcetype = _type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the object to a string representation
        /// </summary>
        /// <returns>Language specific name of the resource type</returns>
        public override string ToString()
        {
            // Types other than WORK and MATERIAL give an empty string.
            string retVal = "";

            switch (m_resourcetype)
            {
                case MPPResourceTypeEnum.WORK:
                    retVal = m_file.Lang.HPVDictionary["kFRMResSheet_Work"].ToString();
                    break;
                case MPPResourceTypeEnum.MATERIAL:
                    retVal = m_file.Lang.HPVDictionary["kFRMResSheet_Material"].ToString();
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
            // WORK gives 0 and MATERIAL gives 1; other types also give 0.
            double retVal = 0.0;

            switch (m_resourcetype)
            {
                case MPPResourceTypeEnum.WORK:
                    retVal = 0;
                    break;
                case MPPResourceTypeEnum.MATERIAL:
                    retVal = 1;
                    break;
            }

            return (retVal);
        }
        #endregion

        #region Private Variables
        private MPPFile m_file;

        private MPPResourceTypeEnum m_resourcetype;
        #endregion

        #region Properties

        public MPPResourceTypeEnum ResourceType
        {
            get { return m_resourcetype; }
        }
        #endregion
    }
    #endregion
}
