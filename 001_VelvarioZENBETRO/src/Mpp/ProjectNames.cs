/*
 * Holds the name and description of an MPX project names record, record number 80, and writes them
 * back as one delimited line.
 */
namespace Velvario.ZENBETRO.Mpp
{
    #region Usings

    using System;
    using System.Text;
    #endregion Usings

    internal class ProjectNames:MPXRecord
    {
        internal const int RECORD_NUMBER = 80;
        private string m_name;

        private String m_description;

        internal virtual string Name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
            }
        }

        internal virtual string Description
        {
            get
            {
                return m_description;
            }

            set
            {
                m_description = value;
            }
        }



        /// <summary>
        /// Creates an empty project names record.
        /// </summary>
        /// <param name="file">MPX file</param>
        internal ProjectNames(MPPFile file)
            : this(file, Record.EMPTY_RECORD)
        {
        }

        /// <summary>
        /// Creates the project names record from the given record.
        /// </summary>
        /// <param name="file">MPX file</param>
        /// <param name="record">parent record</param>
        internal ProjectNames(MPPFile file, Record record)
            : base(file, 0)
        {
            // Fields 0 and 1 of the parsed record become the name and description; the shorter
            // constructor passes Record.EMPTY_RECORD instead.
            m_name = record.getString(0);
            m_description = record.getString(1);
        }

        /// <summary>
        /// Writes the record number, the file's delimiter, the name, the delimiter again and the
        /// description, ending with CRLF. With a comma delimiter, name Alpha and description Pilot,
        /// the line is 80,Alpha,Pilot followed by CRLF. A null name or description adds no text but
        /// leaves the delimiters in place.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();
            char delimiter = ParentFile.Delimiter;

            buffer.Append(RECORD_NUMBER);
            buffer.Append(delimiter);
            buffer.Append(m_name);
            buffer.Append(delimiter);
            buffer.Append(m_description);
            buffer.Append("\r\n");
            
            return (buffer.ToString());
        }
    }
}
