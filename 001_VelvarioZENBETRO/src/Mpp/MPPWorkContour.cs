using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region WorkContour
    /// <summary>
    /// Class to hold the various workcontour types in Microsoft Project
    /// </summary>
    [Serializable]
    public class MPPWorkContour
    {
        #region Constructors
        /// <summary>
        /// Constructor to bypass the string to object conversion
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPWorkContour Enumeration</param>
        public MPPWorkContour(MPPFile _file, MPPWorkContourEnum _type)
        {
            Init(_file, _type);
        }

        public MPPWorkContour(MPPFile _file, int _type)
        {
            // Codes above 8 are clamped to 8, but negative codes are cast unchanged.
            if (_type > 8)
                _type = 8;
            Init(_file, (MPPWorkContourEnum)_type);
        }
        #endregion

        #region Init function to solve chained constructor issues with OnTime
        /// <summary>
        /// Local Version of the constructor that the OnTime objects can call
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">MPPWorkContourEnum</param>
        public void Init(MPPFile _file, MPPWorkContourEnum _type)
        {
            m_file = _file;
            m_workcontour = _type;
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Convert the object to a string representation
        /// </summary>
        /// <returns>Name of the work contour</returns>
        public override string ToString()
        {
            // An undefined value, such as one from a negative code, gives an empty string.
            string retVal = "";

            switch (m_workcontour)
            {
                case MPPWorkContourEnum.BACK_LOADED:
                    retVal = "Back Loaded";
                    break;
                case MPPWorkContourEnum.BELL:
                    retVal = "Bell";
                    break;
                case MPPWorkContourEnum.CONTOURED:
                    retVal = "Contoured";
                    break;
                case MPPWorkContourEnum.DOUBLE_PEAK:
                    retVal = "Double Peak";
                    break;
                case MPPWorkContourEnum.EARLY_PEAK:
                    retVal = "Early Peak";
                    break;
                case MPPWorkContourEnum.FLAT:
                    retVal = "Flat";
                    break;
                case MPPWorkContourEnum.FRONT_LOADED:
                    retVal = "Front Loaded";
                    break;
                case MPPWorkContourEnum.LATE_PEAK:
                    retVal = "Late Peak";
                    break;
                case MPPWorkContourEnum.TURTLE:
                    retVal = "Turtle";
                    break;
            }

            return retVal;
        }
        #endregion

        #region Private Variables
        private MPPFile m_file;

        private MPPWorkContourEnum m_workcontour;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the WorkContourType enumeration
        /// </summary>
        public MPPWorkContourEnum WorkContour
        {
            get { return m_workcontour; }
        }
        #endregion
    }
    #endregion
}
