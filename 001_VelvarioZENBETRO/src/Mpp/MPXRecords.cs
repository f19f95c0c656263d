using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Base of the records an MPX file is made of (the settings, the project header, comments,
    /// ...): each belongs to its file.
    /// </summary>
    [Serializable]
    public class MPXRecord
    {
        private readonly MPPFile m_file;

        /// <param name="file">The file the record belongs to.</param>
        /// <param name="size">The number of fields of the record in the MPX format.</param>
        protected MPXRecord(MPPFile file, int size)
        {
            m_file = file;
        }

        public MPPFile ParentFile
        {
            get { return m_file; }
        }
    }

    /// <summary>
    /// One line of an MPX file, split into fields: the record number first, then the values
    /// (getString(0) is the first value after the number).
    /// </summary>
    [Serializable]
    public class Record
    {
        /// <summary>A record without fields, for building records that were not read.</summary>
        public static readonly Record EMPTY_RECORD = new Record();

        private readonly string m_recordNumber;
        private readonly string[] m_fields;

        private Record()
        {
            m_fields = new string[0];
        }

        /// <summary>
        /// Reads the next line from the tokenizer. At the end of the input RecordNumber is null.
        /// </summary>
        public Record(MPPFile file, Tokenizer tokenizer)
        {
            string[] line = tokenizer.NextLine();
            if (line == null || line.Length == 0)
            {
                m_fields = new string[0];
                return;
            }
            m_recordNumber = line[0].Trim();
            m_fields = new string[line.Length - 1];
            Array.Copy(line, 1, m_fields, 0, m_fields.Length);
        }

        public string RecordNumber
        {
            get { return m_recordNumber; }
        }

        public int Length
        {
            get { return m_fields.Length; }
        }

        /// <summary>The value at index, or null when the record has no such field or it is empty.</summary>
        public string getString(int index)
        {
            if (index < 0 || index >= m_fields.Length || m_fields[index].Length == 0)
            {
                return null;
            }
            return m_fields[index];
        }
    }

    /// <summary>
    /// Splits MPX text into lines of fields at the delimiter. A field may be quoted, in which case
    /// it may hold the delimiter and line breaks, and a doubled quote stands for one quote.
    /// </summary>
    public class Tokenizer
    {
        private readonly TextReader m_reader;

        public Tokenizer(TextReader reader)
        {
            m_reader = reader;
            Delimiter = ',';
        }

        public char Delimiter { get; set; }

        /// <summary>The fields of the next line, or null at the end of the input.</summary>
        public string[] NextLine()
        {
            int c = m_reader.Read();
            if (c == -1)
            {
                return null;
            }
            ArrayList fields = new ArrayList();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            while (c != -1)
            {
                char ch = (char)c;
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (m_reader.Peek() == '"')
                        {
                            field.Append('"');
                            m_reader.Read();
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(ch);
                    }
                }
                else if (ch == '"' && field.Length == 0)
                {
                    quoted = true;
                }
                else if (ch == Delimiter)
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else if (ch == '\n')
                {
                    break;
                }
                else if (ch != '\r')
                {
                    field.Append(ch);
                }
                c = m_reader.Read();
            }
            fields.Add(field.ToString());
            return (string[])fields.ToArray(typeof(string));
        }
    }

    /// <summary>
    /// The file creation record of an MPX file (record 999, its first line): format, program,
    /// version and code page.
    /// </summary>
    [Serializable]
    public class FileCreationRecord : MPXRecord
    {
        public FileCreationRecord(MPPFile file)
            : base(file, 0)
        {
            Values = Record.EMPTY_RECORD;
        }

        /// <summary>The record as read.</summary>
        public Record Values { get; set; }
    }

    /// <summary>
    /// A comment line of an MPX file (record 0).
    /// </summary>
    [Serializable]
    public class Comments : MPXRecord
    {
        public Comments(MPPFile file, Record record)
            : base(file, 0)
        {
            Text = record.getString(0) ?? "";
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// The DDE and OLE client links of an MPX file (record 81): source and link text.
    /// </summary>
    [Serializable]
    public class DdeOleClientLinks : MPXRecord
    {
        public DdeOleClientLinks(MPPFile file, Record record)
            : base(file, 0)
        {
            Source = record.getString(0) ?? "";
            Link = record.getString(1) ?? "";
        }

        public string Source { get; private set; }

        public string Link { get; private set; }
    }
}
