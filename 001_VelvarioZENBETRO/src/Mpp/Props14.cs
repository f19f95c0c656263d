using System;
using System.IO;
using System.Collections;
using System.Text;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Parses a props block into m_map keyed by entry ID, undoing a single-byte XOR over header,
    /// entries and data when header byte 3 is non-zero. Any read failure ends parsing quietly,
    /// keeping the entries read so far.
    /// </summary>
    internal sealed class Props14 : Props
    {
        internal Props14(System.IO.Stream mInputStream)
        {
            try
            {
                int xorKey = 0;
                byte[] header = new byte[12];
                byte[] data;

                byte[] headerPart1 = new byte[16];

                /// <summary>read the standard data block header </summary>
                mInputStream.Read(headerPart1, 0, headerPart1.Length);

                // A zero byte 3 means the block is not scrambled; XOR with zero would change
                // nothing anyway.
                if (headerPart1[3] != 0)
                {
                    xorKey = headerPart1[3];
                }

                if (xorKey != 0)
                {
                    // The whole 16-byte header is unscrambled, including byte 3 itself, before the
                    // entry count at offset 12 is read.
                    for (int i = 0; i < headerPart1.Length; i++)
                    {
                        headerPart1[i] = (byte)(headerPart1[i] ^ xorKey);
                    }
                }

                int blockSize = headerPart1.Length;

                /// <summary>get the number of entries in this data block </summary>
                int numberOfEntries = MPPUtility.getShort(headerPart1, 12);

                /// <summary>process each of the entries </summary>
                for (int loop = 0; loop < numberOfEntries; loop++)
                {
                    /// <summary>read the entry </summary>
                    mInputStream.Read(header, 0, header.Length);

                    if (xorKey != 0)
                    {
                        for (int i = 0; i < header.Length; i++)
                        {
                            header[i] = (byte)(header[i] ^ xorKey);
                        }
                    }

                    /// <summary>extract some key fields </summary>
                    int varDataKey = MPPUtility.getInt(header, 0);
                    int varDataID = MPPUtility.getInt(header, 4);
                    int entryOffset = MPPUtility.getInt(header, 8);

                    // blockSize counts the 12-byte entry header plus its data, e.g. a 5-byte entry
                    // adds 17, then 1 more for padding; it is not read after this.
                    blockSize += 12 + varDataKey;

                    /// <summary>if we have a valid length, process the entry </summary>
                    if (varDataKey > 0 && varDataKey < mInputStream.Length)
                    {
                        // Entries whose length is zero, negative, or not below the stream length
                        // are skipped without reading their data.
                        data = new byte[varDataKey];
                        try
                        {
                            /// <summary>read it in </summary>
                            mInputStream.Read(data, 0, data.Length);

                            if (xorKey != 0)
                            {
                                for (int i = 0; i < data.Length; i++)
                                {
                                    data[i] = (byte)(data[i] ^ xorKey);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }


                        /// <summary>try and process unknown blocks </summary>
                        if (!m_map.ContainsKey(varDataID))
                        {
                            // The first entry seen for an ID wins; later duplicates are dropped.
                            m_map.Add(varDataID, data);
                        }
                    }

                    // Entry data is padded to an even length, so one byte is skipped after
                    // odd-sized data.
                    if (varDataKey % 2 != 0)
                    {
                        mInputStream.Seek(1, SeekOrigin.Current);
                        blockSize += 1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        override public String ToString()
        {
            StringWriter tmpWriter = new StringWriter();
            tmpWriter.WriteLine("BEGIN Props");
            IEnumerator tmpKeys = m_map.Keys.GetEnumerator();
            while (tmpKeys.MoveNext())
            {
                int key = (int)tmpKeys.Current;
                tmpWriter.WriteLine("   Key: " + key + " Value: " + MPPUtility.hexdump((byte[])m_map[key], true));
            }
            tmpWriter.WriteLine("END Props");
            tmpWriter.WriteLine();
            tmpWriter.Close();
            return (tmpWriter.ToString());
        }

        /// <summary>This method extracts the XML data out of the interal props fields
        /// If a custom field has been renamed, the extracted XML will contain
        /// the new field names, which will need to be mapped to the field
        /// numbers used by MPXJ
        /// </summary>
        /// <returns>XML header</returns>
        public byte[] getXMLheader()
        {
            // Finds XML in the hex dump text from the first "<?xml" to the last '>'; if either is
            // missing an empty array is returned.
            string xmlData = "";
            string propsData = ToString();
            int xmlStart = propsData.IndexOf("<?xml");
            int xmlEnd = propsData.LastIndexOf(">");

            if (xmlStart != -1 && xmlEnd != -1)
            {
                xmlData = propsData.Substring(xmlStart, xmlEnd - xmlStart + 1);
            }

            return Encoding.ASCII.GetBytes(xmlData);
        }
    }
}
