/*
 * Emulates saving a project by rewriting documents inside the compound file held in fs, using byte
 * templates taken from entriesData or loaded from a Save.xml file. Whole-document setters replace
 * a document's bytes with a stored template. The Edl adders grow the CEdl Var2Data and VarMeta
 * documents one row at a time. SetDefaults drives them in display order, so the first row resets
 * both documents from their "_1" templates and later rows extend them. A set of little-endian byte
 * helpers does the in-place writes, inserts and counter adjustments that all of these edits rely
 * on.
 */
namespace Velvario.ZENBETRO.Mpp
{
    using Velvario.ZENBETRO.poifs.filesystem;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Class to allow us to represent a single Microsoft Project MPP file. Use the getAllTasks and
    /// getAllResources methods to return lists of tasks and resource assignments represented using classes
    /// from this package.
    /// </summary>
    public partial class MPPFile
    {
        #region EmulateSaveProjectFromExistingFile

        /// <summary>
        /// Walks root, then "   212", then "CTable", then "Var2Data", and replaces that document's
        /// contents with a copy of the template stored under the key "CTable_Var2Data". Each of the
        /// following Set* methods repeats this pattern for a different directory and document name
        /// pair.
        /// </summary>
        internal void SetCTableVar2Data()
        {

            string dn1 = "   212";
            string dn2 = "CTable";
            string dn3 = "Var2Data";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            // Write leaves the stream position at its end, so the stream is rewound before it is
            // handed to SetData.
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Same replacement for CTable VarMeta, keyed "CTable_VarMeta".
        /// </summary>
        internal void SetCTableVarMeta()
        {

            string dn1 = "   212";
            string dn2 = "CTable";
            string dn3 = "VarMeta";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Targets the "   112" directory instead of "   212" and replaces TBkndCal FixedData with
        /// its template.
        /// </summary>
        internal void SetTBkndCalFixedData()
        {

            string dn1 = "   112";
            string dn2 = "TBkndCal";
            string dn3 = "FixedData";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces TBkndCal FixedMeta under "   112" with the "TBkndCal_FixedMeta" template.
        /// </summary>
        internal void SetTBkndCalFixedMeta()
        {

            string dn1 = "   112";
            string dn2 = "TBkndCal";
            string dn3 = "FixedMeta";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces TBkndCal Var2Data under "   112" with the "TBkndCal_Var2Data" template.
        /// </summary>
        internal void SetTBkndCalVar2Data()
        {

            string dn1 = "   112";
            string dn2 = "TBkndCal";
            string dn3 = "Var2Data";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces TBkndCal VarMeta under "   112" with the "TBkndCal_VarMeta" template.
        /// </summary>
        internal void SetTBkndCalVarMeta()
        {

            string dn1 = "   112";
            string dn2 = "TBkndCal";
            string dn3 = "VarMeta";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// The directory name is "CV_iew" as written, and the template key is built from that same
        /// spelling, giving "CV_iew_FixedData".
        /// </summary>
        internal void SetCViewFixedData()
        {

            string dn1 = "   212";
            string dn2 = "CV_iew";
            string dn3 = "FixedData";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces CV_iew FixedMeta under "   212" with its template.
        /// </summary>
        internal void SetCViewFixedMeta()
        {

            string dn1 = "   212";
            string dn2 = "CV_iew";
            string dn3 = "FixedMeta";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces CV_iew Var2Data with its template. SetCV_iewVar2Data works on the same document
        /// through GetEntry and SetEntry.
        /// </summary>
        internal void SetCViewVar2Data()
        {

            string dn1 = "   212";
            string dn2 = "CV_iew";
            string dn3 = "Var2Data";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces CV_iew VarMeta under "   212" with its template.
        /// </summary>
        internal void SetCViewVarMeta()
        {

            string dn1 = "   212";
            string dn2 = "CV_iew";
            string dn3 = "VarMeta";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;
            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            byte[] data = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(data, 0, data.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Selects the default filter and then emits one CEdl row for each displayed item of the
        /// active view. Rows are numbered from 1 in display order.
        /// </summary>
        internal void SetDefaults()
        {

            int i;

            // Task views take the first filter named DefaultFilterName. If no name matches,
            // SetCEdlFixedData is not called and CEdl FixedData keeps its current value.
            if (ActiveViewData.ItemsType == ClassType.TASK)
            {
                for (i = 0; i < Filters.Count; i++)
                {
                    if (((string)Filters[i]) == DefaultFilterName)
                    {
                        SetCEdlFixedData(i);
                        break;
                    }
                }
            }
            else
            {
                // reverse search for the IsResource filter. the wrong filter is selected 
                // by default because there is an IsResource filter among the array list with an index < resource filter index 
                for (i = Filters.Count - 1; i >= 0; i--)
                {
                    if (((string)Filters[i]) == DefaultFilterName)
                    {
                        SetCEdlFixedData(i);
                        break;
                    }
                }
            }

            // offCount is incremented before each Add call, so the first row gets index 1. That
            // index makes both Add methods rebuild their documents from the "_1" templates, which
            // discards earlier rows. Later indexes 2, 3 and so on append to that fresh state.
            int offCount = 0;

            if (ActiveViewData.ItemsType == ClassType.TASK)
            {
                foreach (Task task in ActiveViewData.AllTasks)
                {

                    // filter project summary task
                    if ((task.UniqueID == 0 && ProjectHeader.ShowProjectSummaryTask) ||
                        task.UniqueID != 0)
                    {
                        // The task with UniqueID 0 gets a row only when ShowProjectSummaryTask is
                        // set. Every other task always gets one.
                        offCount += 1;

                        // Var2Data and VarMeta are always called as a pair with the same index, so
                        // both documents grow in step.
                        AddEdlVar2Data(task.UniqueID, offCount);
                        AddEdlVarMeta(task.UniqueID, offCount);

                        // In task usage views, each task's assignments follow it as extra rows, so
                        // they share one running index with the tasks.
                        if (ActiveViewData.ScreenType == ScreenTypes.TASK_USAGE)
                        {
                            foreach (ResourceAssignment ra in getTaskByUniqueID(task.UniqueID).ResourceAssignments)
                            {
                                offCount += 1;

                                // Assignment rows use AssignmentUniqueID plus 0x00200000 as their
                                // id. For example, assignment 5 is written as 0x00200005.
                                AddEdlVar2Data(ra.AssignmentUniqueID + 0x00200000, offCount);
                                AddEdlVarMeta(ra.AssignmentUniqueID + 0x00200000, offCount);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (Resource res in ActiveViewData.AllResources)
                {
                    // Resources with a UniqueID of 0 or below get no row, and neither do their
                    // assignments.
                    if (res.UniqueID > 0)
                    {
                        offCount += 1;

                        AddEdlVar2Data(res.UniqueID, offCount);
                        AddEdlVarMeta(res.UniqueID, offCount);

                        if (ActiveViewData.ScreenType == ScreenTypes.RESOURCE_USAGE)
                        {
                            foreach (ResourceAssignment ra in getResourceByUniqueID(res.UniqueID).ResourceAssignments)
                            {
                                offCount += 1;

                                AddEdlVar2Data(ra.AssignmentUniqueID + 0x00200000, offCount);
                                AddEdlVarMeta(ra.AssignmentUniqueID + 0x00200000, offCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Patches three field pairs in CV_iew Var2Data, and each pair is stored at three places.
        /// Each pair is a 4-byte value at a base offset followed by a short at base+4. The pairs
        /// are 6 bytes apart: 40, 46 and 52 in the first copy.
        /// </summary>
        internal void SetCV_iewVar2Data(int f1, int d1, int f2, int d2, int f3, int d3)
        {
            byte[] data = this.GetEntry(2, "CV_iew", "Var2Data");

            /**
             *
             * The following block of data uses hex addresses as part of the offset,
             * move them to a constant 188743680 which is 0x0B400000.
             * There are Three Locations to Changes, Offset 40, 578, and 3238
             * that have 0x0B400000 bytes added to the offset address.
             *
             */
            if (f1 != 65535) { setInt(data, 40, f1 + 188743680); }
            // Passing 65535 for f1, f2 or f3 leaves the 4-byte value unchanged. The matching d
            // value is always written, cast to short, so only its low 16 bits are kept.
            setShort(data, 44, (short)d1);
            if (f1 != 65535) { setInt(data, 578, f1 + 188743680); }
            setShort(data, 582, (short)d1);
            if (f1 != 65535) { setInt(data, 3238, f1 + 188743680); }
            setShort(data, 3242, (short)d1);

            if (f2 != 65535) { setInt(data, 46, f2 + 188743680); }
            setShort(data, 50, (short)d2);
            if (f2 != 65535) { setInt(data, 584, f2 + 188743680); }
            setShort(data, 588, (short)d2);
            if (f2 != 65535) { setInt(data, 3244, f2 + 188743680); }
            setShort(data, 3248, (short)d2);

            if (f3 != 65535) { setInt(data, 52, f3 + 188743680); }
            setShort(data, 56, (short)d3);
            if (f3 != 65535) { setInt(data, 590, f3 + 188743680); }
            setShort(data, 594, (short)d3);
            if (f3 != 65535) { setInt(data, 3250, f3 + 188743680); }
            setShort(data, 3254, (short)d3);

            this.SetEntry(2, "CV_iew", "Var2Data", data);
        }

        /// <summary>
        /// Adds the filter index to the 4-byte value at offset 128 of CEdl FixedData, rather than
        /// overwriting it. For example, a stored 0 with filter 3 becomes 3.
        /// </summary>
        internal void SetCEdlFixedData(int filter)
        {
            byte[] data = GetEntry(2, "CEdl", "FixedData");
            IntAdd(data, 128, filter);
            SetEntry(2, "CEdl", "FixedData", data);
        }

        internal void SetCEdlVar2Data()
        {
            byte[] data = GetEntry(2, "CEdl", "Var2Data");

            SetEntry(2, "CEdl", "Var2Data", data);
        }

        /// <summary>
        /// Appends one uid to CEdl Var2Data. It bumps the header counts and inserts the uid after
        /// the existing id list, then appends a copy of the "CEdl_Var2Data" template.
        /// </summary>
        internal void AddEdlVar2Data(int uid)
        {
            string dn1 = "   212";
            string dn2 = "CEdl";
            string dn3 = "Var2Data";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;

            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);
            // The three header values at 0, 4 and 8 each grow by 28. The count at 16 grows by 1,
            // and the list length at 152 grows by 4 for the uid added below.
            IntAdd(tblData, 0, 28);
            IntAdd(tblData, 4, 28);
            IntAdd(tblData, 8, 28);
            IntAdd(tblData, 16, 1);
            IntAdd(tblData, 152, 4);
            byte[] appendData = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            byte[] uniqueIDData = new byte[4];
            setInt(uniqueIDData, 0, uid);
            // The position is computed after the length at 152 has already grown. For example, a
            // stored 8 becomes 12, so offset = 152 + 12 - 4 = 160, and the uid lands right after
            // the old list.
            int offset = 152 + MPPUtility.getInt(tblData, 152) - 4;
            stream.Write(tblData, 0, offset);
            stream.Write(uniqueIDData, 0, uniqueIDData.Length);
            stream.Write(tblData, offset, tblData.Length - offset);
            // The template is appended after the shifted tail, so the document grows by 4 bytes
            // plus the template's length.
            stream.Write(appendData, 0, appendData.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Adds 28 to the value at offset 20 of CEdl VarMeta and appends a copy of the
        /// "CEdl_VarMeta" template. The uid argument is not written.
        /// </summary>
        internal void AddEdlVarMeta(int uid)
        {
            string dn1 = "   212";
            string dn2 = "CEdl";
            string dn3 = "VarMeta";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);
            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;

            MemoryStream stream = new MemoryStream();
            byte[] blockData = new byte[doc.Size];
            doc.read(blockData, 0);
            IntAdd(blockData, 20, 28);
            byte[] appendData = (byte[])entriesData[dn2 + "_" + dn3].Clone();
            stream.Write(blockData, 0, blockData.Length);
            stream.Write(appendData, 0, appendData.Length);
            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Writes the CEdl Var2Data entry for a row, and the index picks the method. Index 1
        /// rebuilds the document from the "_1" template. Index 2 and higher insert into the
        /// existing document. Index 0 or below behaves like the one-argument overload.
        /// </summary>
        internal void AddEdlVar2Data(int uid, int index)
        {

            string dn1 = "   212";
            string dn2 = "CEdl";
            string dn3 = "Var2Data";

            DirectoryEntry dir1 = (DirectoryEntry)fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);

            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;

            MemoryStream stream = new MemoryStream();
            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);

            // Two 4-byte inserts follow, so the document grows by 8 bytes. That is why the three
            // header values at 0, 4 and 8 each grow by 8.
            if (index > 1)
            {
                IntAdd(tblData, 0, 8);
                IntAdd(tblData, 4, 8);
                IntAdd(tblData, 8, 8);
                IntAdd(tblData, 156, 4);
                // The uid goes at 164 + index*4, and index*19 goes at 212 + index*8 in the already
                // grown array. For index 2 the uid lands at 172, the values at 204 and 216 are
                // bumped, and 38 is inserted at 228.
                tblData = IntInsert(tblData, 164 + index * 4, uid);
                IntAdd(tblData, 196 + index * 4, 4);
                IntAdd(tblData, 208 + index * 4, 1);   // this value specifies the type of following data. replacing it with 0 shows a new value
                // but replacing with 1 show a line in the variable
                tblData = IntInsert(tblData, 212 + index * 8, index * 19);
                stream.Write(tblData, 0, tblData.Length);
            }
            else if (index == 1)
            {
                // The existing document is ignored here. The "_1" template becomes the whole
                // document, with the uid written at 0xa8, 0xc4 and 0xf2.
                byte[] appendData = (byte[])entriesData[dn2 + "_" + dn3 + "_1"].Clone();
                setInt(appendData, 0xa8, uid);
                setInt(appendData, 0xc4, uid);
                setInt(appendData, 0xf2, uid);

                stream.Write(appendData, 0, appendData.Length);
            }
            else
            {
                // Uses the same uid placement and template append as the one-argument overload,
                // but without its header increments.
                byte[] appendData = (byte[])entriesData[dn2 + "_" + dn3].Clone();
                byte[] uidData = new byte[4];
                setInt(uidData, 0, uid);
                int offset = 152 + MPPUtility.getInt(tblData, 152) - 4;
                stream.Write(tblData, 0, offset);
                stream.Write(uidData, 0, uidData.Length);
                stream.Write(tblData, offset, tblData.Length - offset);
                stream.Write(appendData, 0, appendData.Length);
            }

            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// VarMeta counterpart of AddEdlVar2Data(uid, index), with the same three cases chosen by
        /// index.
        /// </summary>
        internal void AddEdlVarMeta(int uid, int index)
        {
            string dn1 = "   212";
            string dn2 = "CEdl";
            string dn3 = "VarMeta";

            DirectoryEntry dir1 = (DirectoryEntry)this.fs.Root.getEntry(dn1);
            DirectoryEntry dir2 = (DirectoryEntry)dir1.getEntry(dn2);

            DocumentNode dn = (DocumentNode)dir2.getEntry(dn3);
            POIFSDocument doc = dn.Document;

            MemoryStream stream = new MemoryStream();

            byte[] tblData = new byte[doc.Size];
            doc.read(tblData, 0);

            if (index > 1)
            {
                // A later row only adds 4 to the value at offset 20 and keeps the rest of the
                // document as it is.
                IntAdd(tblData, 20, 4);

                stream.Write(tblData, 0, tblData.Length);
            }
            else if (index == 1)
            {
                // The first row replaces the whole document with the "CEdl_VarMeta_1" template.
                tblData = (byte[])entriesData[dn2 + "_" + dn3 + "_1"].Clone();
                stream.Write(tblData, 0, tblData.Length);
            }
            else
            {
                // Index 0 or below adds 28 at offset 20 and appends the plain VarMeta template,
                // the same as the one-argument overload.
                IntAdd(tblData, 20, 28);

                byte[] appendData = (byte[])entriesData[dn2 + "_" + dn3].Clone();

                stream.Write(tblData, 0, tblData.Length);
                stream.Write(appendData, 0, appendData.Length);
            }

            stream.Seek(0, SeekOrigin.Begin);
            doc.SetData(doc.Name, stream);
        }

        /// <summary>
        /// Replaces a zero-terminated UTF-16 string at offset with another one and returns a new
        /// array. The old string is assumed to take up oldstring.Length*2+2 bytes; its actual bytes
        /// are not compared. For example, replacing "ab" (6 bytes) with "abcd" (10 bytes) gives gap
        /// 4, and a negative gap shrinks the array.
        /// </summary>
        internal byte[] replaceUnicodeString(byte[] data, int offset, string oldstring, string newstring)
        {
            int oldsize = (oldstring.Length * 2) + 2;
            int newsize = (newstring.Length * 2) + 2;
            int gap = newsize - oldsize;

            byte[] newdata = new byte[data.Length + gap];
            System.Array.Copy(data, 0, newdata, 0, offset);
            // The tail after the old string is moved so that it starts right after the new
            // string's terminator.
            System.Array.Copy(data, offset + oldsize, newdata, offset + newsize, data.Length - offset - oldsize);
            setUnicodeZero(newdata, offset, newstring);

            return newdata;
        }

        /// <summary>
        /// With no offset given, the string is appended at the end of the array.
        /// </summary>
        internal byte[] StringInsert(byte[] data, string insertValue)
        {
            return StringInsert(data, data.Length, insertValue);
        }

        /// <summary>
        /// Inserts a string block in the layout setString writes. For "abc" it inserts 12 bytes:
        /// the length value 8, then 6 bytes of characters, then a 2-byte zero.
        /// </summary>
        internal byte[] StringInsert(byte[] data, int offset, string insertValue)
        {
            int insertLength = (insertValue.Length + 1) * 2 + 4;
            byte[] newdata = new byte[data.Length + insertLength];
            Array.Copy(data, newdata, offset);
            Array.Copy(data, offset, newdata, offset + insertLength, data.Length - offset);
            setString(newdata, offset, insertValue);
            return newdata;
        }

        /// <summary>
        /// Appends a one-byte-per-character string block at the end of the array.
        /// </summary>
        internal byte[] StringInsert2(byte[] data, string insertValue)
        {
            return StringInsert2(data, data.Length, insertValue);
        }

        /// <summary>
        /// Single-byte counterpart of StringInsert. For "abc" it inserts 8 bytes: the length 4,
        /// then 3 character bytes, then one zero byte.
        /// </summary>
        internal byte[] StringInsert2(byte[] data, int offset, string insertValue)
        {
            int insertLength = (insertValue.Length + 1) + 4;
            byte[] newdata = new byte[data.Length + insertLength];
            Array.Copy(data, newdata, offset);
            Array.Copy(data, offset, newdata, offset + insertLength, data.Length - offset);
            setString2(newdata, offset, insertValue);
            return newdata;
        }

        /// <summary>
        /// Inserts UTF-16 characters plus a 2-byte zero terminator without a length prefix. For
        /// example, "ab" inserts 6 bytes.
        /// </summary>
        internal byte[] insertUnicode(byte[] data, int offset, string insertValue)
        {
            int insertLength = (insertValue.Length + 1) * 2;
            byte[] newdata = new byte[data.Length + insertLength];
            Array.Copy(data, newdata, offset);
            Array.Copy(data, offset, newdata, offset + insertLength, data.Length - offset);
            setUnicodeZero(newdata, offset, insertValue);
            return newdata;
        }

        /// <summary>
        /// Inserts only the UTF-16 characters, with no length and no terminator. For example, "ab"
        /// inserts 4 bytes.
        /// </summary>
        internal byte[] insertUnicodeNonZero(byte[] data, int offset, string insertValue)
        {
            int insertLength = (insertValue.Length) * 2;
            byte[] newdata = new byte[data.Length + insertLength];
            Array.Copy(data, newdata, offset);
            Array.Copy(data, offset, newdata, offset + insertLength, data.Length - offset);
            setUnicode(newdata, offset, insertValue);
            return newdata;
        }

        /// <summary>
        /// Writes a 4-byte length equal to (Length+1)*2, so the count includes the terminator. Then
        /// come the UTF-16 characters from offset+4 and a 2-byte zero. The caller must provide all
        /// of those bytes.
        /// </summary>
        internal void setString(byte[] data, int offset, string value)
        {
            int charLength = (value.Length + 1) * 2;
            setInt(data, offset, charLength);

            for (int i = 0; i < value.Length; i++)
            {
                // Each UTF-16 unit is stored as 16 bits, so a surrogate pair is written as its
                // two units.
                int left = value[i];
                setShort(data, offset + i * 2 + 4, (short)left);
            }

            setShort(data, offset + value.Length * 2 + 4, 0);
        }

        /// <summary>
        /// Writes the low byte of each character starting at offset, with no terminator for
        /// non-empty values. An empty value instead gets two zero bytes. The limit argument is not
        /// read.
        /// </summary>
        internal void setString(byte[] data, int offset, string value, int limit)
        {
            int i;

            for (i = 0; i < value.Length; i++)
            {
                data[offset + i] = (byte)value[i];
            }
            if (value.Length == 0)
            {
                data[offset] = 0;
                data[offset + 1] = 0;
            }

        }

        /// <summary>
        /// Writes a 4-byte count of Length+1, then one byte per character as its low 8 bits, then a
        /// single zero byte.
        /// </summary>
        internal void setString2(byte[] data, int offset, string value)
        {
            int charLength = (value.Length + 1);
            setInt(data, offset, charLength);

            for (int i = 0; i < value.Length; i++)
            {
                data[offset + i + 4] = (byte)(value[i]);
            }

            data[offset + value.Length + 4] = 0;
        }

        /// <summary>
        /// Writes each UTF-16 unit as a little-endian short, with nothing after the last character.
        /// </summary>
        internal void setUnicode(byte[] data, int offset, string value)
        {
            int left;
            for (int i = 0; i < value.Length; i++)
            {
                left = value[i];
                setShort(data, offset + i * 2, (short)left);
            }
        }

        /// <summary>
        /// Same as setUnicode, but followed by a 2-byte zero terminator.
        /// </summary>
        internal void setUnicodeZero(byte[] data, int offset, string value)
        {
            int left;
            for (int i = 0; i < value.Length; i++)
            {
                left = value[i];
                setShort(data, offset + i * 2, (short)left);
            }
            setShort(data, offset + value.Length * 2, 0);
        }

        /// <summary>
        /// Stores the 64-bit pattern returned by DoubleClass.doubleToLongBits as 8 little-endian
        /// bytes.
        /// </summary>
        internal void setDouble(byte[] data, int offset, double value)
        {
            long set = DoubleClass.doubleToLongBits(value);
            setLong(data, offset, set);
        }

        /// <summary>
        /// Little-endian with the least significant byte at offset. For example, 0x0102030405060708
        /// is written as 08 07 06 05 04 03 02 01.
        /// </summary>
        internal void setLong(byte[] data, int offset, long value)
        {
            data[offset] = (byte)((value) & 0xFF);
            data[offset + 1] = (byte)((value >> 8) & 0xFF);
            data[offset + 2] = (byte)((value >> 16) & 0xFF);
            data[offset + 3] = (byte)((value >> 24) & 0xFF);
            data[offset + 4] = (byte)((value >> 32) & 0xFF);
            data[offset + 5] = (byte)((value >> 40) & 0xFF);
            data[offset + 6] = (byte)((value >> 48) & 0xFF);
            data[offset + 7] = (byte)((value >> 56) & 0xFF);
        }

        /// <summary>
        /// Updates a 4-byte value in place: it reads with MPPUtility.getInt and writes back the sum
        /// with setInt. The Edl methods use it to adjust header counts before inserting data.
        /// </summary>
        internal void IntAdd(byte[] data, int offset, int addValue)
        {
            int set = MPPUtility.getInt(data, offset);
            setInt(data, offset, set + addValue);
        }

        /// <summary>
        /// In-place 4-byte decrement, read with MPPUtility.getInt and written back with setInt.
        /// </summary>
        internal void IntSub(byte[] data, int offset, int subValue)
        {
            int set = MPPUtility.getInt(data, offset);
            setInt(data, offset, set - subValue);
        }

        /// <summary>
        /// With no offset given, the value is appended at the end of the array.
        /// </summary>
        internal byte[] IntInsert(byte[] data, int insertValue)
        {
            return IntInsert(data, data.Length, insertValue);
        }

        /// <summary>
        /// Returns a new array 4 bytes longer. Bytes from offset onward shift right by 4, and the
        /// value is written at offset, so every later offset in the data moves by 4.
        /// </summary>
        internal byte[] IntInsert(byte[] data, int offset, int insertValue)
        {
            int insertLength = 4;
            byte[] newdata = new byte[data.Length + insertLength];
            Array.Copy(data, newdata, offset);
            Array.Copy(data, offset, newdata, offset + insertLength, data.Length - offset);
            setInt(newdata, offset, insertValue);
            return newdata;
        }

        /// <summary>
        /// Little-endian: 0x12345678 is written as 78 56 34 12 at offset through offset+3.
        /// </summary>
        internal void setInt(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value & 0xFF);
            data[offset + 1] = (byte)((value >> 8) & 0xFF);
            data[offset + 2] = (byte)((value >> 16) & 0xFF);
            data[offset + 3] = (byte)((value >> 24) & 0xFF);
        }

        /// <summary>
        /// Reads a short with MPPUtility.getShort, adds to it, and stores only the low 16 bits of
        /// the result.
        /// </summary>
        internal void ShortAdd(byte[] data, int offset, int addValue)
        {
            int set = MPPUtility.getShort(data, offset);
            setShort(data, offset, (short)(set + addValue));
        }

        /// <summary>
        /// Writes the low byte at offset and the high byte at offset+1.
        /// </summary>
        internal void setShort(byte[] data, int offset, short value)
        {
            data[offset] = (byte)(value & 0xFF);
            data[offset + 1] = (byte)((value >> 8) & 0xFF);
        }

        /// <summary>
        /// Adds only the low 8 bits of addValue to a single byte.
        /// </summary>
        internal void ByteAdd(byte[] data, int offset, int addValue)
        {
            data[offset] += (byte)addValue;
        }

        /// <summary>
        /// Writes a time short followed by a date short. The date is whole days since
        /// MPPUtility.TICKS_EPOCH, using integer division. The time is minutes since midnight times
        /// ten, so seconds are dropped. For example, 13:30 gives (13*60+30)*10 = 8100.
        /// </summary>
        internal void setTimestamp(byte[] data, int offset, DateTime value)
        {
            long dif = (value.Ticks - MPPUtility.TICKS_EPOCH);
            short dv = (short)(dif / TimeSpan.TicksPerDay);
            short tv = (short)(((value.Hour * 60 + value.Minute)) * 10);
            setShort(data, offset, tv);
            setShort(data, offset + 2, dv);
        }

        internal void SaveTemplate(String language, String block, String element, byte[] data)
        {
            String xmlPath = AppPath + "\\Save.xml";
            String path = "Save/" + language + (block != String.Empty ? "/DirectoryEntry[@name='" + block + "']" : "") + "/DocumentEntry[@name='" + element + "']";

            XmlDocument xd = new XmlDocument();
            // With no resolver, loading does not fetch external resources referenced by the XML.
            xd.XmlResolver = null;
            xd.Load(xmlPath);
            XmlNode xn = xd.SelectSingleNode(path);
            if (xn != null)
            {
                xn.InnerXml = Convert.ToBase64String(data);
            }
            // The file is saved even when no node matched, in which case its content stays as it
            // was.
            xd.Save(xmlPath);
        }

        /// <summary>
        /// Loads every DocumentEntry under the given language and block from Save.xml into entries.
        /// LoadTemplate always includes the DirectoryEntry step, unlike SaveTemplate.
        /// </summary>
        internal void LoadTemplate(String language, String block, SortedList<String, byte[]> entries)
        {
            String xmlPath = AppPath + "\\Save.xml";

            String path = "Save/" + language + "/DirectoryEntry[@name='" + block + "']/DocumentEntry";
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.Load(xmlPath);
            foreach (XmlNode xn in xd.SelectNodes(path))
            {
                // Keys take the form block + "_" + name, the same form the Set and Add methods use
                // to look up templates. A key that already exists is overwritten with the newly
                // loaded bytes.
                String name = block + "_" + xn.Attributes["name"].InnerText;
                Byte[] data = Convert.FromBase64String(xn.InnerXml);
                if (entries.ContainsKey(name))
                {
                    entries[name] = data;
                }
                else
                {
                    entries.Add(name, data);
                }
            }
        }

        #endregion EmulateSaveProjectFromExistingFile

    } // End of class

} // End of namespace
