/*
 * Reads document summary properties from a property-set stream. The constructor reads the section
 * count at byte 24, the first section's offset at byte 44 and, only when there are exactly two
 * sections, the second section's offset at byte 64. It then loads each section whole and indexes
 * its table of ID and offset pairs. Manager, company and category come from the first section
 * through GetData, properties 12 and 13 of that section are walked into DocumentContents, and the
 * hyperlink base comes from the second section. All parsing happens during construction, and any
 * property that is absent stays null.
 */
namespace Velvario.ZENBETRO.Mpp
{
    #region Usings

    using System.Collections;
    using System.IO;
    #endregion Usings

    internal sealed class DocumentSummaryInformation : MPPComponent
    {
        /// <summary>
        /// Fixed byte positions in the stream header come first, then property IDs looked up in the
        /// section tables. CATEGORY is looked up in the first section and HYPERLINK_BASE in the
        /// second, so their equal values refer to different tables.
        /// </summary>
        private static int MAPS_COUNT = 24;
        private static int HEADER_LENGTH = 44;
        private static int SECOND_MAP = 64;
        private static int MANAGER = 14;
        private static int COMPANY = 15;
        private static int CATEGORY = 2;
        private static int HYPERLINK_BASE = 2;

        private string m_manager;
        private string m_company;
        private string m_category;
        private string m_hyperlinkBase;

        internal string Manager
        {
            get
            {
                return m_manager;
            }
        }

        internal string Company
        {
            get
            {
                return m_company;
            }
        }

        internal string Category
        {
            get
            {
                return m_category;
            }
        }

        internal string HyperlinkBase
        {
            get
            {
                return m_hyperlinkBase;
            }
        }

        /// <summary>
        /// Reads a property whose 4-byte length sits 4 bytes past offset and whose data starts 8
        /// bytes past it. The check keeps both header and data inside mValues: in a 200-byte
        /// section with offset 100, the length may be at most 92.
        /// </summary>
        private byte[] GetData(byte[] mValues, int offset)
        {
            int length = MPPUtility.getInt(mValues, offset + 4);
            if (offset < 0 || length < 0 || offset > mValues.Length - 8 || length > mValues.Length - offset - 8)
            {
                throw new InvalidDataException("Invalid property length.");
            }
            byte[] data = new byte[length];
            System.Array.Copy(mValues, offset + 8, data, 0, length);
            return data;
        }

        /// <summary>
        /// Copies count bytes starting 8 bytes past offset, taking the length from the caller
        /// rather than from the stored one.
        /// </summary>
        private byte[] GetDataCount(byte[] mValues, int offset, int count)
        {
            int length = count;
            byte[] data = new byte[length];
            System.Array.Copy(mValues, offset + 8, data, 0, length);
            return data;
        }
        internal string  DocumentContents = "";
        internal DocumentSummaryInformation(Stream mInputStream)
        {
            
            mInputStream.Position = MAPS_COUNT;
            int mapCount = readInt(mInputStream);
            if (mapCount < 1 || mapCount > mInputStream.Length)
            {
                throw new InvalidDataException("Invalid property set count.");
            }
            int codePage, mapLength, propertyCount, index;
            
            int[] address = new int[mapCount];

            byte[][] map;
            
            SortedList[] info = new SortedList[mapCount];
            
            map = new byte[mapCount][];

            mInputStream.Position = HEADER_LENGTH;
            int firstAddress = readInt(mInputStream);
            address[0] = firstAddress;
            
            if (mapCount == 2)
            {
                mInputStream.Position = SECOND_MAP;
                address[1] = readInt(mInputStream);
            }

            for (int i = 0; i < mapCount; i++)
            {
                info[i] = new SortedList();
                // The section must start at least 8 bytes before the end of the stream, so that
                // its length and property count can be read.
                if (address[i] < 0 || address[i] > mInputStream.Length - 8)
                {
                    throw new InvalidDataException("Invalid property set offset.");
                }
                mInputStream.Position = address[i];
                mapLength = readInt(mInputStream);
                propertyCount = readInt(mInputStream);
                if (mapLength < 8 || mapLength > mInputStream.Length - address[i])
                {
                    throw new InvalidDataException("Invalid property set length.");
                }
                // Each table entry takes 8 bytes after the 8-byte header, so a 48-byte section can
                // list at most 5 properties.
                if (propertyCount < 0 || propertyCount > (mapLength - 8) / 8)
                {
                    throw new InvalidDataException("Invalid property count.");
                }
                map[i] = new byte[mapLength];
                // Rewinds to the section start so that map[i] includes the header. Table entry j
                // then sits at bytes 8 + 8j, and stored property offsets are taken relative to
                // this array.
                mInputStream.Position = address[i];
                mInputStream.Read(map[i], 0, map[i].Length);
                for (int j = 0; j < propertyCount; j++)
                {
                    codePage = MPPUtility.getInt(map[i], j * 8 + 8);
                    index = MPPUtility.getInt(map[i], j * 8 + 12);
                    // The first int of each entry, read into codePage, is the key. A repeated ID
                    // keeps the first offset.
                    if (!info[i].Contains(codePage))
                    {
                        info[i].Add(codePage, index);
                    }
                }
            }
            if (info[0].Contains(MANAGER))
            {
                index = (int)info[0][MANAGER];
                m_manager = MPPUtility.getString (GetData(map[0], index));
            }
            if (info[0].Contains(COMPANY))
            {
                index = (int)info[0][COMPANY];
                m_company = MPPUtility.getString (GetData(map[0], index));
            }
            if (info[0].Contains(CATEGORY))
            {
                index = (int)info[0][CATEGORY];
                m_category = MPPUtility.getString (GetData(map[0], index));
            }
            string[,] size = new string[7, 2];

            // Walks up to seven strings from property 12. A 4-byte count precedes each string, the
            // first count sits 12 bytes into the property, and each step moves count plus 16
            // bytes. The walk stops early when the position or count would run past the section,
            // leaving the remaining slots null.
            if (info[0].Contains(12))
            {
                int count;
                index = (int)info[0][12] + 12;
                
                for (int i = 0; i < 7; i++)
                {
                    if (index < 0 || index > map[0].Length - 5)
                    {
                        break;
                    }
                    count = MPPUtility.getInt(map[0], index);
                    if (count < 0 || count > map[0].Length - index - 4)
                    {
                        break;
                    }
                    size[i, 0] = MPPUtility.getString (map[0], index + 4);
                    index += count + 16;
                }
            }

            // Runs the same walk for property 13, starting 8 bytes in and moving count plus 4
            // bytes per entry; its strings fill the second column of each slot.
            if (info[0].Contains(13))
            {
                int count;
                index = (int)info[0][13] + 8;
                
                for (int i = 0; i < 7; i++)
                {
                    if (index < 0 || index > map[0].Length - 5)
                    {
                        break;
                    }
                    count = MPPUtility.getInt(map[0], index);
                    if (count < 0 || count > map[0].Length - index - 4)
                    {
                        break;
                    }
                    size[i, 1] = MPPUtility.getString (map[0], index + 4);
                    index += count + 4;
                }
            }
            // Each of the seven slots always adds the first string, a newline and a tab, the
            // second string and a newline. Null slots add empty text, so slot values A and B give
            // A, newline, tab, B, newline.
            for (int i = 0; i < 7; i++)
            {
                DocumentContents += size[i, 0] + "\n\t" + size[i, 1] + "\n";
            }
            // The mapCount test comes first so that info[1] and map[1] are touched only when a
            // second section exists. The property is taken only when the byte at its offset equals
            // 0x41, and it is decoded as a Unicode string.
            if (((mapCount == 2) && info[1].Contains(HYPERLINK_BASE)) && (map[1][(int)info[1][HYPERLINK_BASE]] == 0x41))
            {
                index = (int)info[1][HYPERLINK_BASE];
                m_hyperlinkBase = MPPUtility.getUnicodeString (GetData(map[1], index));
            }
        }
    }
}
