using System;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPBool
    /// <summary>
    /// Holds boolean values in MS Project
    /// </summary>
    [Serializable]
    public class MPPBool
    {
        #region Private Variables
        private bool m_bool;
        private MPPFile m_file;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the boolean value of the class
        /// </summary>
        public bool Bool
        {
            get { return m_bool; }
            set { m_bool = value;}
        }
        /// <summary>
        /// Gets the parent file this class is associated with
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
        /// Constructor to convert MS Project Booleans into MPPBool objects
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_bool">Project Boolean (Yes or No)</param>
        public MPPBool(MPPFile _file, String _bool)
        {
            m_file = _file;

            // Only an exact, case-sensitive match with the localized "yes" text gives true. Any
            // other text, including English "Yes" under another language, gives false, and a null
            // string throws.
            if(_bool.CompareTo(_file.Lang.ValueForKey("kBool_yes")) == 0)
                m_bool = true;
            else
                m_bool = false;
        }

        /// <summary>
        /// Constructor to cast Boolean vales into MPP vales
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_bool">Boolean value</param>
        public MPPBool(MPPFile _file, bool _bool)
        {
            m_file = _file;
            m_bool = _bool;
        }
        #endregion

        #region Operator Overload
        /// <summary>
        /// Casting from MPPBool to Boolean
        /// </summary>
        /// <param name="mb">An MPPBool object</param>
        /// <returns>Boolean value hold in the MPPBool object</returns>
        public static implicit operator bool(MPPBool mb)
        {
            return (mb.Bool);
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the object into a String representation
        /// </summary>
        /// <returns>"Yes" or "No" for true and false usually</returns>
        public override string ToString()
        {
            // Always English, whatever the file's language; use ToString(Lang) for localized text.
            if(m_bool == false)
                return("No");
            else
                return("Yes");
        }

        /// <summary>
        /// Convert the object to its foreign numeral equvilant based on supplied lang object
        /// </summary>
        /// <param name="_lang">The Language object being used</param>
        /// <returns>Language specific string</returns>
        public string ToString(Lang _lang)
        {
            if (m_bool == false)
                return(_lang.HPVDictionary["kBool_no"].ToString());
            else
                return(_lang.HPVDictionary["kBool_yes"].ToString());
        }
        #endregion

        /// <summary>
        /// Gets a list of the items in the boolean object based upon lang
        /// </summary>
        /// <param name="mFile">MPPFile to get options from</param>
        /// <returns>ArrayList of items</returns>
        public static ArrayList GetList(MPPFile mFile)
        {
            // The order is yes then no, so a list index of 0 means true.
            return new ArrayList(new object[]{mFile.Lang.HPVDictionary["kBool_yes"].ToString(),mFile.Lang.HPVDictionary["kBool_no"].ToString()});
        }
    }
    #endregion
}
