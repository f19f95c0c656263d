/*
 * Reads the CTable storage of a project file into Table objects with their columns and registers
 * them on the MPPFile. process_212_CTable chooses one of two FixedMeta readings of the same stream
 * and uses it to decode the FixedData rows. Each row is decrypted, and its first int then keys the
 * VarMeta lookups that fetch the row's column blob from Var2Data. Rows marked deleted or left
 * without a name are dropped. Every other row becomes a Table that is added to the file before
 * processColumnData parses its column entries.
 */
using Velvario.ZENBETRO.poifs.filesystem;

namespace Velvario.ZENBETRO.Mpp
{
    internal partial class MPP12File
    {
        private void process_212_CTable(MPPFile file, DirectoryEntry projectDir)
        {
            DirectoryEntry dir = (DirectoryEntry)projectDir.getEntry("CTable");

            FixedMeta fixedMetaSrc1 = null;

            // Both readings parse the same FixedMeta stream with the same argument 10 and differ
            // only in the extra true argument; the scan below decides which one is used.
            FixedMeta fixedMetaSrc2 = new FixedMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta"))), 10, true);
            FixedMeta fixedMetaSrc3 = new FixedMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedMeta"))), 10);

            bool offsets = true;
            int loop;

            // The reading without the flag is kept only when every item's leading short is zero. A
            // single nonzero value switches to the flagged reading, and with no items at all the
            // unflagged reading is kept.
            for (loop = 0; loop < fixedMetaSrc3.ItemCount; loop++)
            {
                if (MPPUtility.getShort(fixedMetaSrc3.getByteArrayValue(loop)) != 0)
                {
                    offsets = false;
                    break;
                }
            }

            fixedMetaSrc1 = offsets ? fixedMetaSrc3 : fixedMetaSrc2;

            // FixedData is built from the chosen metadata, so the selection above has to come
            // first.
            FixedData tableFixedData = new FixedData(fixedMetaSrc1, new DocumentInputStream(((DocumentEntry)dir.getEntry("FixedData"))));

            tableFixedData.Decode(file);

            VarMeta tableVarMeta = new VarMeta(new DocumentInputStream(((DocumentEntry)dir.getEntry("VarMeta"))), ASSIGNMENT_START);

            Var2Data varMeta2Data = new Var2Data(tableVarMeta, new DocumentInputStream(((DocumentEntry)dir.getEntry("Var2Data"))), file);

            int itemCount = tableFixedData.ItemCount;
            byte[] data;
            byte[] metaData;
            byte[] column_data;
            byte[] tableExData;
            Table table;
            string tableName;
            int NameMissing = 0;

            for (int row = 0; row < itemCount; row++)
            {
                data = tableFixedData.getByteArrayValue(row);
                // The metadata index matches the data row, whether or not nameless tables were
                // skipped earlier.
                metaData = fixedMetaSrc1.getByteArrayValue(row);
                if (data != null && data.Length > 0)
                {
                    // Decryption changes the row in place and must come before every read from it,
                    // including the ID that keys the VarMeta lookups below.
                    MPPUtility.Decrypt(file, data, true);
                    column_data = varMeta2Data.getByteArray(tableVarMeta.getOffset(MPPUtility.getInt(data, 0), TABLE_COLUMN_DATA));
                    // When the extended column blob exists it replaces the basic one; otherwise
                    // the basic blob, which may be null, is used.
                    tableExData = varMeta2Data.getByteArray(tableVarMeta.getOffset(MPPUtility.getInt(data, 0), TABLE_COLUMN_DATA_EX));
                    if (tableExData != null)
                    {
                        column_data = tableExData;
                    }

                    if (metaData != null && metaData[0] != FLAGS.DELETED_NORMAL)
                    {
                        table = new Table();
                        table.ID = MPPUtility.getInt(data, 0);
                        tableName = MPPUtility.getUnicodeString(data, 4);
                        tableName = MPPUtility.RemoveAmp(tableName);
                        table.Name = tableName;

                        // Tables whose name is empty after RemoveAmp are counted and skipped, so
                        // they are never added to the file.
                        if (table.Name == string.Empty)
                        {
                            NameMissing++;
                            continue;
                        }

                        table.ResourceFlag = MPPUtility.getShort(data, 108) == 1;
                        table.ShowInMenu = ((MPPUtility.getByte(metaData, 8) & 8) != 0);
                        // Without column data the date format falls back to 255 and the row height
                        // to 1.
                        table.DateFormat = (byte)(column_data == null ? 255 : MPPUtility.getByte(column_data, 7));
                        table.RowHeight = (byte)(column_data == null ? 1 : MPPUtility.getByte(column_data, 6));

                        int pos = -1;
                        bool auto = true;

                        if (column_data != null)
                        {
                            // The scan reads two-byte shorts from offset 8, and the extra ++y
                            // makes each step two bytes. On a match at y = 8, y becomes 9 and pos
                            // becomes 10, the byte right after the 0xff00 short. If no match is
                            // found, AutoAdjust stays true.
                            for (int y = 8; y < column_data.Length - 4; ++y)
                            {
                                int ptr = MPPUtility.getShort(column_data, y);
                                ++y;
                                if (ptr == 0xff00)
                                {
                                    pos = y + 1;
                                    break;
                                }
                            }
                        }

                        if (pos > -1)
                        {
                            auto = ((MPPUtility.getByte(column_data, pos) & 2) != 0);
                        }

                        table.AutoAdjust = auto;

                        // The table is registered before its columns are parsed; processColumnData
                        // then adds columns to this same Table object.
                        file.addTable(table);

                        processColumnData(table, column_data);

                        if (table.Columns.Count > 0)
                        {
                            // The first column is locked unless its FieldType is 0xffff.
                            table.LockFirstColumn = ((Column)table.Columns[0]).FieldType != 0xffff;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method extracts the table columns from the
        /// Microsoft Project file.
        /// </summary>
        /// <param name="table">Parent table.</param>
        /// <param name="data">Table property data.</param>
        private void processColumnData(Table table, byte[] data)
        {
            if (data == null)
            {
                return;
            }

            // The stored count is one less than the number of columns. A value of 2 gives three
            // entries, starting at offsets 8, 8 + ASSIGNMENT_START and 8 + 2 * ASSIGNMENT_START.
            int numcolumns = MPPUtility.getShort(data, 4) + 1;
            int offset = 8;

            for (int loop = 0; loop < numcolumns; loop++)
            {
                Column column = new Column(table);
                column.FieldType = MPPUtility.getShort(data, offset);
                column.Width = MPPUtility.getByte(data, offset + 4);
                int titleptr = MPPUtility.getShort(data, offset + 6);

                // A zero title pointer leaves Title unset; otherwise the pointer is an offset
                // within this same buffer.
                if (titleptr != 0)
                {
                    column.Title = MPPUtility.getUnicodeString(data, titleptr);
                }

                int v = MPPUtility.getByte(data, offset + 8);
                // Only the low two bits count: 0 maps to 1, 1 maps to 2, and both 2 and 3 map to
                // 3.
                v = v & 3;
                if (v == 0) { column.AlignTitle = 1; }
                else if (v == 1) { column.AlignTitle = 2; }
                else { column.AlignTitle = 3; }

                v = MPPUtility.getByte(data, offset + 10);
                v = v & 3;
                if (v == 0) { column.AlignData = 1; }
                else if (v == 1) { column.AlignData = 2; }
                else { column.AlignData = 3; }

                // Text wrapping comes from bit 16 of the same byte that holds the title alignment.
                column.TextWrapping = (MPPUtility.getByte(data, offset + 8) & 16) != 0;

                table.addColumn(column);

                offset += ASSIGNMENT_START;
            }
        }

        private void process_212_CUdm(MPPFile file, DirectoryEntry projectDir)
        {
        }
    }
}
