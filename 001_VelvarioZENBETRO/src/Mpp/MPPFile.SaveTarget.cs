using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The members the save path (MPPFile.SaveAndLoad, SaveCopy, StreamDumpsAndAssignments,
    /// SaveEmulation, MPPFile2007) calls on the file it writes: a
    /// 2007 file read from the template starten.dat. They patch the stream images held by the
    /// poifs layer, with the blocks of start.dat and Save.xml held in entriesData.
    /// </summary>
    public partial class MPPFile
    {
        /// <summary>Set when Save.xml lies beside the program; SetViews then writes the views itself.</summary>
        internal bool UseNewSave;

        /// <summary>
        /// Names (keys of entriesData) and byte counts of the blocks that a raw start file holds
        /// one after another (SetStartup(path), SetStartupSer). The layout of those files is not
        /// known, so the lists are empty.
        /// </summary>
        private string[] entries = new string[0];
        private int[] sizes = new int[0];

        #region Streams of the project storages

        /// <summary>
        /// A stream of project storage "   1" + "12" or "   2" + "12"; an empty directory names
        /// a stream directly under the project storage.
        /// </summary>
        private POIFSDocument GetDocument(int project, string directory, string document)
        {
            DirectoryEntry dir = (DirectoryEntry)fs.Root.getEntry("   " + project + "12");
            if (directory != string.Empty)
            {
                dir = (DirectoryEntry)dir.getEntry(directory);
            }
            return ((DocumentNode)dir.getEntry(document)).Document;
        }

        /// <summary>A copy of a stream's bytes.</summary>
        internal byte[] GetEntry(int project, string directory, string document)
        {
            POIFSDocument doc = GetDocument(project, directory, document);
            byte[] data = new byte[doc.Size];
            doc.read(data, 0);
            return data;
        }

        /// <summary>Normal pieces (the views) are streams of "   212".</summary>
        internal byte[] GetEntry(TypeSavePeice piece, string directory, string document)
        {
            return GetEntry(2, directory, document);
        }

        /// <summary>Replaces a stream's bytes.</summary>
        internal void SetEntry(int project, string directory, string document, byte[] data)
        {
            POIFSDocument doc = GetDocument(project, directory, document);
            doc.SetData(doc.Name, new MemoryStream(data));
        }

        internal void SetEntry(TypeSavePeice piece, string directory, string document, byte[] data)
        {
            SetEntry(2, directory, document, data);
        }

        private static byte[] Join(byte[] first, byte[] second)
        {
            byte[] joined = new byte[first.Length + second.Length];
            Array.Copy(first, joined, first.Length);
            Array.Copy(second, 0, joined, first.Length, second.Length);
            return joined;
        }

        /// <summary>A copy of the template block "directory_document".</summary>
        private byte[] Template(string directory, string document)
        {
            return (byte[])entriesData[directory + "_" + document].Clone();
        }

        /// <summary>
        /// Appends to a FixedMeta or Fixed2Meta table of "   112" the template entry for the
        /// record just appended to its data table: an entry holds its record's offset at 4, and the
        /// table header counts the entries at 8 and the data bytes at 12.
        /// </summary>
        private void AppendMetaEntry(string directory, string meta, string data)
        {
            byte[] table = GetEntry(1, directory, meta);
            byte[] entry = Template(directory, meta);
            setInt(entry, 4, MPPUtility.getInt(table, 12));
            IntAdd(table, 8, 1);
            IntAdd(table, 12, entriesData[directory + "_" + data].Length);
            SetEntry(1, directory, meta, Join(table, entry));
        }

        /// <summary>
        /// Rebuilds the var data of a table of "   112" with one text per item: Var2Data holds each
        /// text as its byte count, UTF-16 and a zero; VarMeta keeps its 24-byte header (item count
        /// at 8, data size at 20) and lists unique ID, offset and type, 12 bytes per item.
        /// </summary>
        private void SetVarTexts(string directory, string document, SortedList<int, string> texts, int type)
        {
            byte[] data = new byte[0];
            byte[] items = new byte[texts.Count * 12];
            int i = 0;
            foreach (KeyValuePair<int, string> text in texts)
            {
                setInt(items, i * 12, text.Key);
                setInt(items, i * 12 + 4, data.Length);
                setShort(items, i * 12 + 8, (short)type);
                data = StringInsert(data, text.Value ?? string.Empty);
                i++;
            }
            if (document == "VarMeta")
            {
                byte[] header = GetEntry(1, directory, "VarMeta");
                Array.Resize(ref header, 24);
                setInt(header, 8, texts.Count);
                setInt(header, 20, data.Length);
                data = Join(header, items);
            }
            SetEntry(1, directory, document, data);
        }

        #endregion

        #region Tasks and resources

        /// <summary>
        /// Writes a task's fields into a fixed record of the 2007 layout, at the offsets the MPP12
        /// reader takes them from.
        /// </summary>
        private void SetTaskFixedFields(byte[] data, int at, Task task)
        {
            setInt(data, at, task.UniqueID);
            setInt(data, at + 4, task.ID);
            setShort(data, at + 36, (short)(task.ParentTask == null ? 0 : task.ParentTask.UniqueID));
            setShort(data, at + 40, (short)task.OutlineLevel);
            setInt(data, at + 60, (int)task.Duration.MppValue);
            setShort(data, at + 64, (short)task.Duration.TypeAsInt);
            setShort(data, at + 80, (short)task.ConstraintType.Type);
            setTimestamp(data, at + 88, task.Start);
            setTimestamp(data, at + 92, task.Finish);
            setTimestamp(data, at + 112, task.ConstraintDate);
            setShort(data, at + 122, (short)(int)task.PercentComplete);
            setDouble(data, at + 200, (double)task.Cost.Cost * 100);
        }

        /// <summary>Appends a task's fixed record and its meta entry to TBkndTask.</summary>
        internal void AddTaskManual(Task task)
        {
            byte[] record = Template("TBkndTask", "FixedData");
            SetTaskFixedFields(record, 0, task);
            SetEntry(1, "TBkndTask", "FixedData", Join(GetEntry(1, "TBkndTask", "FixedData"), record));
            AppendMetaEntry("TBkndTask", "FixedMeta", "FixedData");
        }

        /// <summary>
        /// Writes the project summary task's fields into the template's own record for it: the
        /// first record of template size that holds unique ID 0.
        /// </summary>
        internal void SetSummaryTaskFixedData(Task task)
        {
            if (task == null)
            {
                return;
            }
            byte[] meta = GetEntry(1, "TBkndTask", "FixedMeta");
            byte[] data = GetEntry(1, "TBkndTask", "FixedData");
            int count = MPPUtility.getInt(meta, 8);
            int entrySize = count == 0 ? 0 : (meta.Length - 16) / count;
            for (int i = 0; i < count; i++)
            {
                int offset = MPPUtility.getInt(meta, 16 + i * entrySize + 4);
                int end = i + 1 < count ? MPPUtility.getInt(meta, 16 + (i + 1) * entrySize + 4) : data.Length;
                if (end - offset >= entriesData["TBkndTask_FixedData"].Length && MPPUtility.getInt(data, offset) == 0)
                {
                    SetTaskFixedFields(data, offset, task);
                    SetEntry(1, "TBkndTask", "FixedData", data);
                    return;
                }
            }
        }

        internal void SetTBkndTaskVar2Data()
        {
            SetVarTexts("TBkndTask", "Var2Data", TaskNames(), 14);
        }

        internal void SetTBkndTaskVarMeta()
        {
            SetVarTexts("TBkndTask", "VarMeta", TaskNames(), 14);
        }

        private SortedList<int, string> TaskNames()
        {
            SortedList<int, string> names = new SortedList<int, string>();
            foreach (Task task in AllTasks)
            {
                names[task.UniqueID] = task.Name;
            }
            return names;
        }

        /// <summary>Appends one template record per task to TBkndTask's Fixed2Data.</summary>
        internal void SetTBkndTaskFixed2Data()
        {
            byte[] data = GetEntry(1, "TBkndTask", "Fixed2Data");
            foreach (Task task in AllTasks)
            {
                data = Join(data, Template("TBkndTask", "Fixed2Data"));
            }
            SetEntry(1, "TBkndTask", "Fixed2Data", data);
        }

        internal void SetTBkndTaskFixed2Meta()
        {
            foreach (Task task in AllTasks)
            {
                AppendMetaEntry("TBkndTask", "Fixed2Meta", "Fixed2Data");
            }
        }

        /// <summary>Appends a resource's fixed record (unique ID, ID and the fields of SetResourceField) to TBkndRsc.</summary>
        internal void AddResourceFixedData(Resource res)
        {
            byte[] record = Template("TBkndRsc", "FixedData");
            setInt(record, 0, res.UniqueID);
            setInt(record, 4, res.ID);
            foreach (int field in new int[] { 18, 4, 6, 300, 13, 14, 22, 12, 11, 21 })
            {
                SetResourceField(record, res, field);
            }
            SetEntry(1, "TBkndRsc", "FixedData", Join(GetEntry(1, "TBkndRsc", "FixedData"), record));
        }

        internal void AddResourceFixedMeta(Resource res)
        {
            AppendMetaEntry("TBkndRsc", "FixedMeta", "FixedData");
        }

        internal void SetTBkndRscVar2Data()
        {
            SetVarTexts("TBkndRsc", "Var2Data", ResourceNames(), 1);
        }

        internal void SetTBkndRscVarMeta()
        {
            SetVarTexts("TBkndRsc", "VarMeta", ResourceNames(), 1);
        }

        private SortedList<int, string> ResourceNames()
        {
            SortedList<int, string> names = new SortedList<int, string>();
            foreach (Resource res in AllResources)
            {
                names[res.UniqueID] = res.Name;
            }
            return names;
        }

        internal void SetTBkndRscFixed2Data()
        {
            byte[] data = GetEntry(1, "TBkndRsc", "Fixed2Data");
            foreach (Resource res in AllResources)
            {
                data = Join(data, Template("TBkndRsc", "Fixed2Data"));
            }
            SetEntry(1, "TBkndRsc", "Fixed2Data", data);
        }

        internal void SetTBkndRscFixed2Meta()
        {
            foreach (Resource res in AllResources)
            {
                AppendMetaEntry("TBkndRsc", "Fixed2Meta", "Fixed2Data");
            }
        }

        #endregion

        #region Project properties, comments, calendars, tables

        /// <summary>
        /// Writes the project values that SetMPP copies into the items of "   112/Props" that hold
        /// them. The block is masked with byte 3 of its header; its header holds the block size
        /// less 4 at 0 and 4 and the item count at 12; each item is a 12-byte header (data length,
        /// type, flags) and its data, padded to an even length.
        /// </summary>
        internal void SetProps()
        {
            byte[] props = GetEntry(1, string.Empty, "Props");
            byte key = props[3];
            for (int i = 0; i < props.Length; i++)
            {
                props[i] ^= key;
            }
            MemoryStream output = new MemoryStream();
            output.Write(props, 0, 16);
            int pos = 16;
            for (int item = MPPUtility.getShort(props, 12); item > 0 && pos + 12 <= props.Length; item--)
            {
                int length = MPPUtility.getInt(props, pos);
                byte[] data = new byte[length];
                Array.Copy(props, pos + 12, data, 0, length);
                data = PropsValue(MPPUtility.getInt(props, pos + 4), data);
                byte[] header = new byte[12];
                Array.Copy(props, pos, header, 0, 12);
                setInt(header, 0, data.Length);
                output.Write(header, 0, 12);
                output.Write(data, 0, data.Length);
                output.Write(new byte[data.Length % 2], 0, data.Length % 2);
                pos += 12 + length + length % 2;
            }
            props = output.ToArray();
            setInt(props, 0, props.Length - 4);
            setInt(props, 4, props.Length - 4);
            for (int i = 0; i < props.Length; i++)
            {
                props[i] ^= key;
            }
            SetEntry(1, string.Empty, "Props", props);
        }

        /// <summary>The new data of a Props item; items of other types keep theirs.</summary>
        private byte[] PropsValue(int type, byte[] data)
        {
            switch (type)
            {
                case Props.NAME: return Encoding.Unicode.GetBytes(ProjectHeader.ProjectTab + "\0");
                case Props.CALENDAR: return Encoding.Unicode.GetBytes(ProjectHeader.Calendar + "\0");
                case Props.CURRENCY_SYMBOL: return Encoding.Unicode.GetBytes(CurrencySettings.CurrencySymbol + "\0");
                case Props.CURRENCY_NAME: return Encoding.Unicode.GetBytes(CurrencySettings.CurrencyName + "\0");
                case Props.START: setTimestamp(data, 0, ProjectHeader.StartDate); break;
                case Props.FINISH: setTimestamp(data, 0, ProjectHeader.FinishDate); break;
                case Props.WEEK_START_DAY: setShort(data, 0, Convert.ToInt16(ProjectHeader.WeekStartDay)); break;
                case Props.DAYS_PER_MONTH: setShort(data, 0, Convert.ToInt16(DefaultSettings.DefaultDaysPerMonth)); break;
                case Props.HOURS_PER_WEEK: setInt(data, 0, (int)Math.Round(Convert.ToDouble(DefaultSettings.DefaultHoursInWeek) * 60)); break;
                case Props.TASK_TYPE: setShort(data, 0, Convert.ToInt16(DefaultSettings.DefaultTaskType)); break;
                case Props.CURRENCY_DIGITS: setShort(data, 0, Convert.ToInt16(CurrencySettings.CurrencyDigits)); break;
                case Props.CURRENCY_PLACEMENT: setShort(data, 0, Convert.ToInt16(CurrencySettings.SymbolPosition)); break;
            }
            return data;
        }

        /// <summary>Replaces "   212/Props" with the template block "212_Props" of Save.xml.</summary>
        internal void SetProps2()
        {
            SetEntry(2, string.Empty, "Props", Template("212", "Props"));
        }

        /// <summary>
        /// Writes ProjectHeader.Comments as the Comments property (ID 6, an 8-bit string in the
        /// section's code page, property 1) of the file's summary information, replacing the one
        /// there or adding it. The section is rebuilt: size and count, then ID and offset per
        /// property, then the values, each padded to 4 bytes.
        /// </summary>
        internal void SetComments()
        {
            POIFSDocument doc = ((DocumentNode)fs.Root.getEntry("\u0005SummaryInformation")).Document;
            byte[] data = new byte[doc.Size];
            doc.read(data, 0);
            int section = MPPUtility.getInt(data, 44);
            int size = MPPUtility.getInt(data, section);
            int count = MPPUtility.getInt(data, section + 4);
            SortedList<int, int> offsets = new SortedList<int, int>();
            for (int i = 0; i < count; i++)
            {
                offsets[MPPUtility.getInt(data, section + 12 + i * 8)] = MPPUtility.getInt(data, section + 8 + i * 8);
            }
            SortedList<int, byte[]> values = new SortedList<int, byte[]>();
            List<int> ends = new List<int>(offsets.Keys);
            ends.Add(size);
            for (int i = 0; i < offsets.Count; i++)
            {
                byte[] value = new byte[ends[i + 1] - ends[i]];
                Array.Copy(data, section + ends[i], value, 0, value.Length);
                values[offsets.Values[i]] = value;
            }
            int codePage = values.ContainsKey(1) ? MPPUtility.getShort(values[1], 4) : 1252;
            byte[] text = Encoding.GetEncoding(codePage).GetBytes((ProjectHeader.Comments ?? string.Empty) + "\0");
            byte[] comments = new byte[8 + (text.Length + 3) / 4 * 4];
            setInt(comments, 0, 30);
            setInt(comments, 4, text.Length);
            Array.Copy(text, 0, comments, 8, text.Length);
            values[6] = comments;

            MemoryStream output = new MemoryStream();
            output.Write(data, 0, section);
            byte[] table = new byte[8 + values.Count * 8];
            int offset = table.Length;
            int n = 0;
            foreach (KeyValuePair<int, byte[]> value in values)
            {
                setInt(table, 8 + n * 8, value.Key);
                setInt(table, 12 + n * 8, offset);
                offset += value.Value.Length;
                n++;
            }
            setInt(table, 0, offset);
            setInt(table, 4, values.Count);
            output.Write(table, 0, table.Length);
            foreach (byte[] value in values.Values)
            {
                output.Write(value, 0, value.Length);
            }
            output.Write(data, section + size, data.Length - section - size);
            output.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, output);
        }

        /// <summary>Replaces the calendar streams with the TBkndCal blocks of Save.xml.</summary>
        internal void SetCalendars()
        {
            SetTBkndCalFixedData();
            SetTBkndCalFixedMeta();
            SetTBkndCalVar2Data();
            SetTBkndCalVarMeta();
        }

        /// <summary>Replaces the table streams with the CTable blocks of Save.xml.</summary>
        internal void SetTables()
        {
            SetCTableFixedData();
            SetCTableFixedMeta();
            SetCTableVar2Data();
            SetCTableVarMeta();
        }

        #endregion
    }
}
