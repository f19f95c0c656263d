/*
 * Parses a stream positioned at a CompObj record. It skips a fixed 28-byte header, then reads
 * three length-prefixed byte strings in this order: application name, file format and application
 * ID. Each string is exposed through a read-only property.
 */
using System;
using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
    internal sealed class CompObj : MPPComponent
    {
        private string m_applicationName;
        private string m_applicationID;
        private string m_fileFormat;

        internal string ApplicationName
        {
            get { return (m_applicationName); }
        }

        internal string ApplicationID
        {
            get { return (m_applicationID); }
        }

        internal string FileFormat
        {
            get { return (m_fileFormat); }
        }

        /// <summary>
        /// Reads from the stream's current position and leaves it just past the third string; a bad
        /// length at any step aborts construction with an IOException.
        /// </summary>
        internal CompObj(System.IO.Stream mInputStream)
        {
            System.IO.Stream tmpInputStream = mInputStream;
            long tmpLength = tmpInputStream.Position;
            tmpLength = tmpInputStream.Seek(28, System.IO.SeekOrigin.Current) - tmpLength;
			int tmpStringLength = readStringLength(mInputStream);
			char[] tmpStringArray = new char[tmpStringLength];
			readByteArray(mInputStream, tmpStringLength).CopyTo(tmpStringArray, 0);
			// The stored length counts a trailing terminator, so the last char is dropped: a
			// length of 5 reads 5 bytes and keeps the first 4 as chars.
			m_applicationName = new string(tmpStringArray, 0, tmpStringLength - 1);

			tmpStringLength = readStringLength(mInputStream);
			tmpStringArray = new char[tmpStringLength];
			readByteArray(mInputStream, tmpStringLength).CopyTo(tmpStringArray, 0);
			m_fileFormat = new string(tmpStringArray, 0, tmpStringLength - 1);

			tmpStringLength = readStringLength(mInputStream);
			tmpStringArray = new char[tmpStringLength];
			readByteArray(mInputStream, tmpStringLength).CopyTo(tmpStringArray, 0);
			m_applicationID = new string(tmpStringArray, 0, tmpStringLength - 1);
        }

        /// <summary>
        /// Rejects lengths below 1, which would make the terminator trim negative, and lengths
        /// larger than the bytes left in the stream.
        /// </summary>
        private int readStringLength(System.IO.Stream mInputStream)
        {
            int tmpStringLength = readInt(mInputStream);
            if (tmpStringLength < 1 || tmpStringLength > mInputStream.Length - mInputStream.Position)
            {
                throw new IOException("Invalid string length in CompObj stream");
            }
            return tmpStringLength;
        }
    }
}
