using System;

namespace Velvario.ZENBETRO.Mpp
{
    #region MPPBookingType
    /// <summary>
    /// Holds the booking types for the MPP File (Proposed or Commited)
    /// </summary>
    [Serializable]
    public class MPPBookingType
    {

        #region Private Variables
        private MPPFile m_file;
        private MPPBookingTypeEnum m_bookingtype;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or Sets the booking type
        /// </summary>
        public MPPBookingTypeEnum BookingType
        {
            get { return m_bookingtype; }
            set { m_bookingtype = value; }
        }

        /// <summary>
        /// Gets the parent file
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
        /// Constructor to create object from the booking type enumeration
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">The MPPBookingTypeEnum value</param>
        public MPPBookingType(MPPFile _file, MPPBookingTypeEnum _type)
        {
            m_file = _file;
            m_bookingtype = _type;
        }

        /// <summary>
        /// Only stored codes 0 and 1 are cast; anything else falls back to PROPOSED.
        /// </summary>
        public MPPBookingType(MPPFile _file, int _type)
        {
            m_file = _file;
            if (_type < 0 || _type > 1)
                m_bookingtype = MPPBookingTypeEnum.PROPOSED;
            else
                m_bookingtype = (MPPBookingTypeEnum)_type;
        }

        /// <summary>
        /// Constructor to create object from strings
        /// </summary>
        /// <param name="_file">Parent File</param>
        /// <param name="_type">String representation of booking type</param>
        public MPPBookingType(MPPFile _file, String _type)
        {
            m_file = _file;
            // Only names that are defined in the enum are accepted. Unknown text leaves the field
            // at the enum's default value without throwing, and null throws.
            if (Enum.IsDefined(typeof(MPPBookingTypeEnum), _type.ToUpper()))
            {
                m_bookingtype = (MPPBookingTypeEnum)Enum.Parse(typeof(MPPBookingTypeEnum), _type, true);
            }
        }
        #endregion

        #region Overloaded Functions
        /// <summary>
        /// Gets the string representation of the value
        /// </summary>
        /// <returns>String</returns>
        public override String ToString()
        {
            switch (m_bookingtype)
            {
                case MPPBookingTypeEnum.COMMITTED:
                    return ("Committed");
                case MPPBookingTypeEnum.PROPOSED:
                // Values that are not defined are shown as Proposed.
                default:
                    return ("Proposed");
            }
        }

        /// <summary>
        /// Convert the class into a foreign numeral equvilant the supplied Lang object
        /// </summary>
        /// <param name="_lang">The Lang object</param>
        /// <returns>Language specific string</returns>
        public String ToString(Lang _lang)
        {
            switch (m_bookingtype)
            {
                case MPPBookingTypeEnum.COMMITTED:
                    return (_lang.HPVDictionary["kBooking_Committed"].ToString());
                case MPPBookingTypeEnum.PROPOSED:
                default:
                    return (_lang.HPVDictionary["kBooking_Proposed"].ToString());
            }
        }

        /// <summary>
        /// Convert the value into a double for internal file values
        /// </summary>
        /// <returns>The double value</returns>
        public double ToDouble()
        {
            // Note that this numbering is not the enum cast used by the int constructor: COMMITTED
            // gives 0 and PROPOSED gives 1. A value that is not defined gives 0.
            double retVal = 0.0;

            switch (m_bookingtype)
            {
                case MPPBookingTypeEnum.COMMITTED:
                    retVal = 0;
                    break;
                case MPPBookingTypeEnum.PROPOSED:
                    retVal = 1;
                    break;
            }

            return (retVal);
        }
        #endregion
    }
    #endregion
}
