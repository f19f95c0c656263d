using System;
using System.IO;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// Base for props blocks: m_map maps int entry IDs to raw byte arrays, which ToString dumps in
    /// hex.
    /// </summary>
    internal abstract class Props : MPPComponent, CPropHandler
    {
        // Keys of the entries in a project's Props block (the same in MPP8 to MPP14). Checked on
        // the sample files against their MSPDI exports; the keys marked "layout" were matched by
        // the shape of their data alone, as no sample holds such data.
        internal const int TASK_CUSTOM_FIELDS_NAMES = 0x00100001;
        internal const int RESOURCE_CUSTOM_FIELDS_NAMES = 0x00100002;
        // Not known: no sample holds enterprise field names. (0x00200001 and 0x00200002 hold the
        // alias lists again in the MPP9 samples, not the id-and-name records these keys are read
        // as; read as such they stopped every MPP9 header.) -1 is no block's key.
        internal const int ENTERPRISE_TASK_CUSTOM_FIELDS_NAMES = -1;
        internal const int ENTERPRISE_RESOURCE_CUSTOM_FIELDS_NAMES = -1;
        internal const int START = 0x02400002;
        internal const int FINISH = 0x02400003;
        internal const int DATE_CREATED = 0x02400006;
        internal const int DATE_LAST_UPDATED = 0x02400007;
        internal const int NAME = 0x02400008;
        internal const int CALENDAR = 0x0240000E;
        internal const int CURRENCY_SYMBOL = 0x02400010;
        internal const int CURRENCY_PLACEMENT = 0x02400011;
        internal const int CURRENCY_DIGITS = 0x02400012;
        internal const int DURATION_UNITS = 0x02400015;
        internal const int WORK_UNITS = 0x02400016;
        internal const int TASK_UPDATES_RESOURCE = 0x02400019;
        internal const int SPLIT_TASKS = 0x0240001A;
        internal const int START_TIME = 0x0240001C;
        internal const int HOURS_PER_DAY = 0x0240001D;
        internal const int HOURS_PER_WEEK = 0x0240001E;
        internal const int STANDARD_RATE = 0x0240001F;
        internal const int OVERTIME_RATE = 0x02400020;
        internal const int END_TIME = 0x02400021;
        internal const int WEEK_START_DAY = 0x02400025;
        internal const int FISCAL_YEAR_START = 0x0240002C;
        internal const int TASK_TYPE = 0x02400031;
        // layout: the two of the four cross-project link options (defaults on, on, on, off)
        internal const int SHOW_LINKS_BETWEEN_PROJECTS = 0x02400038;
        internal const int ACCEPT_EXTERNAL_DATA = 0x02400039;
        internal const int DATE_STATUS = 0x02400045;
        internal const int CULTURE_IDENTIFIER = 0x0240005E;
        internal const int SUBPROJECTS = 0x024000A2;
        // layout
        internal const int WBS_DEFINE_CODE = 0x02401388;
        internal const int OUTLINE_MASK = 0x0240138C;
        internal const int DAYS_PER_MONTH = 0x0240138F;
        // layout: an end offset and an item count, 8 and 0 when there are none
        internal const int CUSTOM_FIELDS_PROPS = 0x02401390;
        internal const int ENTERPRISE_CUSTOM_FIELDS_PROPS = 0x024013A8;
        internal const int CURRENCY_NAME = 0x024013BB;

        protected internal System.Collections.Hashtable m_map = new System.Collections.Hashtable();
        /// <summary>
        /// Stays false unless a subclass sets it; Props14 never does.
        /// </summary>
        protected internal bool m_encrypted = false;

        public override String ToString()
        {
            StringWriter tmpWriter = new StringWriter();
            tmpWriter.WriteLine("BEGIN Props");
            IEnumerator tmpKeys = m_map.Keys.GetEnumerator();
            while (tmpKeys.MoveNext())
            {
                // Keys must be boxed ints, as added by the parsers, or this cast throws.
                int key = (int)tmpKeys.Current;
                tmpWriter.WriteLine("   Key: " + key + " Value: " + MPPUtility.hexdump((byte[])m_map[key], true));
            }
            tmpWriter.WriteLine("END Props");
            tmpWriter.WriteLine();
            tmpWriter.Close();
            return (tmpWriter.ToString());
        }

        public int getShort(int type)
        {
            byte[] item = (byte[])m_map[type];
            return item == null ? 0 : MPPUtility.getShort(item);
        }

        public int getInt(int type)
        {
            byte[] item = (byte[])m_map[type];
            return item == null ? 0 : MPPUtility.getInt(item);
        }

        public double getDouble(int type)
        {
            return MPPUtility.getDouble2((byte[])m_map[type]);
        }

        /// <summary>A time of day; the epoch day where the entry is missing.</summary>
        public DateTime getTime(int type)
        {
            byte[] item = (byte[])m_map[type];
            return MPPUtility.getTime(item ?? new byte[2], 0);
        }

        /// <summary>A timestamp; DateTime.MinValue where the entry is missing.</summary>
        public DateTime getTimestamp(int type)
        {
            byte[] item = (byte[])m_map[type];
            return item == null ? DateTime.MinValue : MPPUtility.getTimestamp(item);
        }

        /// <summary>True where the entry's first short is non-zero.</summary>
        public bool getBoolean(int type)
        {
            return getShort(type) != 0;
        }

        /// <summary>UTF-16 text; null where the entry is missing.</summary>
        public string getUnicodeString(int type)
        {
            byte[] item = (byte[])m_map[type];
            return item == null ? null : MPPUtility.getUnicodeString(item);
        }

        /// <summary>Returns whether or not the file data requires decrypting.</summary>
        /// <remarks>Returns true if the Props file indicates the data is encrypted</remarks>
        public bool IsEncrypted()
        {
            return m_encrypted;
        }
    }
}
