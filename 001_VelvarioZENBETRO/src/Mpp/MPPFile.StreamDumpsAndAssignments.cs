/*
 * Moves binary document streams between the compound file in fs and loose files on disk, and
 * appends new assignment records to the TBkndAssn streams. SetItems, SetSelectedItems and
 * SetTaskItems fill the shared items field with a three-level table of directory, subdirectory and
 * document names. GetTask, SetEntries and AddTask each rebuild that table and then walk it,
 * calling DumpData or SetData for each path. SaveDiffs compares pairs of dumped files.
 * AddAssignmentManual appends one record to each of four TBkndAssn streams by cloning a template
 * from entriesData and filling it through SetAssignmentField; SetResourceField encodes resource
 * values the same way.
 */
namespace Velvario.ZENBETRO.Mpp;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Velvario.ZENBETRO.poifs.filesystem;
using Velvario.ZENBETRO.util;
using System.Collections;


public partial class MPPFile
{
    /// <summary>
    /// Fills items with the stream paths that GetTask dumps. The outer SortedList maps a top-level
    /// directory name to a SortedList, which maps a child name to an ArrayList of document names. A
    /// child with an empty list, like Props, is treated by the walkers as a document directly in
    /// the top-level directory, not as a subdirectory.
    /// </summary>
    internal void SetItems()
    {
        // A new SortedList on each call, so entries from an earlier table never mix in;
        // SortedList.Add throws on a duplicate key, so each name may appear only once per level.
        items = new SortedList();
        SortedList parent;
        ArrayList item;

        parent = new SortedList();
        // SortedList enumerates in key order, not in the order of these Add calls; only the
        // ArrayList document lists keep insertion order.
        items.Add("   112", parent);
        item = new ArrayList();
        parent.Add("TBkndAssn", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndCal", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        // TBkndCons has no Var2Data entry, so its list is one shorter than its siblings' lists.
        parent.Add("TBkndCons", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndRsc", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndOutlCode", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndTask", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        // Empty list: the walkers pass "" as the subdirectory and Props as the document name, as
        // in SetData("   112", "", "Props").
        item = new ArrayList();
        parent.Add("Props", item);

        // Second top-level directory; its children list four documents each, with no Fixed2Data or
        // Fixed2Meta.
        parent = new SortedList();
        items.Add("   212", parent);
        item = new ArrayList();
        parent.Add("CCommandBar", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        // This document name is used verbatim as a stream name in the lookups and file names.
        item.Add("2a400000_ffffffff");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CEdl", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CFilter", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CGrouping", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CMap", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CReport", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CTable", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CUdm", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CV_iew", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("Props", item);
    }

    /// <summary>
    /// Builds the same table as SetItems, entry for entry. SetEntries reads this one, so changing
    /// the set of streams restored from disk means editing here, not in SetItems.
    /// </summary>
    internal void SetSelectedItems()
    {
        items = new SortedList();
        SortedList parent;
        ArrayList item;

        parent = new SortedList();
        items.Add("   112", parent);
        item = new ArrayList();
        parent.Add("TBkndAssn", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndCal", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndCons", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndRsc", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndOutlCode", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("TBkndTask", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Fixed2Data");
        item.Add("Fixed2Meta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item.Add("Props");
        item = new ArrayList();
        parent.Add("Props", item);

        parent = new SortedList();
        items.Add("   212", parent);
        item = new ArrayList();
        parent.Add("CCommandBar", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("2a400000_ffffffff");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CEdl", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CFilter", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CGrouping", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CMap", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CReport", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CTable", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CUdm", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("CV_iew", item);
        item.Add("FixedData");
        item.Add("FixedMeta");
        item.Add("Var2Data");
        item.Add("VarMeta");
        item = new ArrayList();
        parent.Add("Props", item);
    }

    /// <summary>
    /// Builds items with the single top-level key "   112" and no children under it; this is the
    /// table AddTask walks.
    /// </summary>
    internal void SetTaskItems()
    {
        items = new SortedList();

        SortedList parent;
        ArrayList item;

        parent = new SortedList();
        items.Add("   112", parent);
        item = new ArrayList();
    }

    /// <summary>
    /// Walks the table from SetTaskItems with the same three-level loop as SetEntries, calling
    /// SetData once per document. A top-level directory whose SortedList is empty produces no
    /// calls.
    /// </summary>
    internal void AddTask()
    {
        SetTaskItems();

        foreach (System.Collections.DictionaryEntry dirEntry in items)
        {
            SortedList lookupTable = (SortedList)dirEntry.Value;
        
            // Skips a directory with no children, so nothing under it is read or written.
            if (lookupTable.Count > 0)
            {
                foreach (System.Collections.DictionaryEntry children in lookupTable)
                {
                    ArrayList documents = (ArrayList)children.Value;

                    // Non-empty list: each name is a document inside the subdirectory named by
                    // children.Key.
                    if (documents.Count > 0)
                    {
                        foreach (string i in documents)
                        {
                            SetData((string)dirEntry.Key, (string)children.Key, i);
                        }
                    }
                    else
                    {
                        // Empty list: the child key itself is the document, and "" tells SetData
                        // to look it up directly in the top-level directory.
                        SetData((string)dirEntry.Key, "", (string)children.Key);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces each stream listed by SetSelectedItems with the contents of a matching disk file
    /// through SetData. It follows the key order of the SortedLists and the list order of each
    /// ArrayList. If an input file is missing, FileStream throws and the walk stops, but the
    /// streams replaced before that point keep their new data.
    /// </summary>
    public void SetEntries()
    {
        SetSelectedItems();

        foreach (System.Collections.DictionaryEntry dirEntry in items)
        {
            SortedList lookupTable = (SortedList)dirEntry.Value;
        
            if (lookupTable.Count > 0)
            {
                foreach (System.Collections.DictionaryEntry children in lookupTable)
                {
                    ArrayList documents = (ArrayList)children.Value;

                    if (documents.Count > 0)
                    {
                        foreach (string i in documents)
                        {
                            SetData((string)dirEntry.Key, (string)children.Key, i);
                        }
                    }
                    else
                    {
                        SetData((string)dirEntry.Key, "", (string)children.Key);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Dumps each stream listed by SetItems to its own file through DumpData, walking the table in
    /// the same way as SetEntries. The dump names carry no "1_" prefix, while SetData reads names
    /// with that prefix, so SetData reads a dump back only under the prefixed name.
    /// </summary>
    public void GetTask()
    {
        SetItems();

        foreach (System.Collections.DictionaryEntry dirEntry in items)
        {
            SortedList lookupTable = (SortedList)dirEntry.Value;
        
            if (lookupTable.Count > 0)
            {
                foreach (System.Collections.DictionaryEntry children in lookupTable)
                {
                    ArrayList documents = (ArrayList)children.Value;

                    if (documents.Count > 0)
                    {
                        foreach (string i in documents)
                        {
                            DumpData((string)dirEntry.Key, (string)children.Key, i);
                        }
                    }
                    else
                    {
                        DumpData((string)dirEntry.Key, "", (string)children.Key);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolves dir, then subDir (or dir itself when subDir is empty), then entry. It then replaces
    /// that document's data with the bytes of a disk file named "1_" + dir + "_" + subDir + "_" +
    /// entry. Example: ("   212", "CFilter", "VarMeta") reads 1_   212_CFilter_VarMeta. With an
    /// empty subDir the name has two underscores in a row, as in 1_   112__Props.
    /// </summary>
    internal void SetData(string dir, string subDir, string entry)
    {
        DirectoryEntry dirRoot = (DirectoryEntry)fs.Root.getEntry(dir);  
        // An empty subDir means the document lies directly in dir, so no second lookup is made.
        DirectoryEntry subDirEntry = (subDir.Equals(string.Empty)) ? dirRoot : (DirectoryEntry)dirRoot.getEntry(subDir);
        // The casts require dir and subDir to be directories and entry to be a document node; an
        // entry of another type throws InvalidCastException.
        DocumentNode document = (DocumentNode)subDirEntry.getEntry(entry);
        POIFSDocument documentStream = document.Document;
        // FileMode.Open requires the file to exist already; the open stream is passed to SetData
        // as the document's new content.
        documentStream.SetData(documentStream.Name, new FileStream(@"c:\hpp2\1_" + dir + "_" + subDir + "_" + entry, System.IO.FileMode.Open));
    }

    /// <summary>
    /// Reads the whole document found by the same dir, subDir and entry rules as SetData. It writes
    /// those bytes through Debugging.DumpBinaryToFile to a disk file named dir + "_" + subDir + "_"
    /// + entry.
    /// </summary>
    internal void DumpData(string dir, string subDir, string entry)
    {
        DirectoryEntry dirRoot = (DirectoryEntry)fs.Root.getEntry(dir);  
        DirectoryEntry subDirEntry = (subDir.Equals(string.Empty)) ? dirRoot : (DirectoryEntry)dirRoot.getEntry(subDir);
        DocumentNode document = (DocumentNode)subDirEntry.getEntry(entry);
        DocumentInputStream documentStream = new DocumentInputStream((DocumentEntry)subDirEntry.getEntry(entry));  
        
        // The buffer is sized from the stream's Length, so it is exactly as large as the document.
        byte[] buffer = new byte[documentStream.Length];
        documentStream.Read(buffer);
        documentStream.Close();

        Debugging.DumpBinaryToFile(buffer, @"c:\hpp2\" + dir + "_" + subDir + "_" + entry);
    }

    /// <summary>
    /// For six TBkndAssn documents of "   112", writes the bytes by which the "1_" copy is longer
    /// than the "3_" copy, one output file per document; Props is not included.
    /// </summary>
    public void SaveDiffs()
    {
        SaveDiff("   112", "TBkndAssn", "FixedData");
        SaveDiff("   112", "TBkndAssn", "FixedMeta");
        SaveDiff("   112", "TBkndAssn", "Fixed2Data");
        SaveDiff("   112", "TBkndAssn", "Fixed2Meta");
        SaveDiff("   112", "TBkndAssn", "Var2Data");
        SaveDiff("   112", "TBkndAssn", "VarMeta");
    }

    /// <summary>
    /// Copies the part of the "1_" file that lies past the length of the "3_" file into a new file
    /// named parent + "_" + entry + "_2". Example: a 1000-byte "1_" file and a 900-byte "3_" file
    /// give a 100-byte output holding bytes 900 to 999 of the first. Both input files must exist,
    /// and the "1_" file must not be shorter than the "3_" file, because a negative length cannot
    /// size the buffer.
    /// </summary>
    internal void SaveDiff(string project, string parent, string entry)
    {
        FileStream t2 = new FileStream(@"c:\hpp\1_" + project + "_" + parent + "_" + entry, System.IO.FileMode.Open);
        FileStream t1 = new FileStream(@"c:\hpp\3_" + project + "_" + parent + "_" + entry, System.IO.FileMode.Open);
        // FileMode.Create overwrites an existing output file of the same name.
        FileStream f2 = new FileStream(@"c:\hpp\" + parent + "_" + entry + "_2", System.IO.FileMode.Create);

        // t1 is used only for its Length; none of its bytes are read.
        byte[] buffer = new byte[(t2.Length - t1.Length)];

        // Seeking to t1.Length skips as many bytes as t1 holds, so only the extra part of t2 is
        // copied.
        t2.Seek(t1.Length, System.IO.SeekOrigin.Begin);
        t2.Read(buffer, 0, buffer.Length);
        f2.Write(buffer, 0, buffer.Length);

        t2.Close();
        t1.Close();
        f2.Close();
    }

    /// <summary>
    /// Appends one assignment record to each of the FixedData, FixedMeta, Fixed2Data and Fixed2Meta
    /// streams of TBkndAssn, in that order; Var2Data and VarMeta are not written here. assign must
    /// not be null, because the Fixed2Data and Fixed2Meta steps read its AssignmentUniqueID without
    /// a check.
    /// </summary>
    internal void AddAssignmentManual(ResourceAssignment assign)
    {
        AddAssignmentFixedData(assign);
        AddAssignmentFixedMeta(assign);
        AddAssignmentFixed2Data(assign);
        AddAssignmentFixed2Meta(assign);
    }

    /// <summary>
    /// Encodes one assignment value into data, using field both as the case label and as the byte
    /// offset to write at. Costs and units are scaled by 100 and work by 60000. IDs are written as
    /// ints and dates as two shorts. A field with no matching case leaves data unchanged.
    /// </summary>
    internal void SetAssignmentField(byte[] data, ResourceAssignment assign, int field)
    {
        switch (field)
        {
            case 102: {
                int i = 102;
                // Example: a Cost of 12.34 becomes 1234.0, written as a double at offset 102.
                double j = Convert.ToDouble(assign.Cost.Cost) * 100;
                setDouble(data, i, j);
                break;
            }
            case 110: {
                int i = 110;
                double j = Convert.ToDouble(assign.ActualCost.Cost) * 100;
                setDouble(data, i, j);
                break;
            }
            case 118: {
                int i = 118;
                double j = Convert.ToDouble(assign.RemainingCost.Cost) * 100;
                setDouble(data, i, j);
                break;
            }
            case 0: {
                int i = 0;
                int j = assign.AssignmentUniqueID;
                setInt(data, i, j);
                break;
            }
            case 4: {
                int i = 4;
                int j = assign.Task.UniqueID;
                setInt(data, i, j);
                break;
            }
            case 8: {
                int i = 8;
                int j = assign.Resource.UniqueID;
                setInt(data, i, j);
                break;
            }
            case 12: {
                int i = 12;
                DateTime j = assign.Start.Date;
                long ticks = j.Ticks - MPPUtility.TICKS_EPOCH;
                // TimeSpan.TicksPerDay is the number of ticks in one day, so days is the whole days since
                // MPPUtility.TICKS_EPOCH; any time of day is dropped by the integer division.
                short days = (short)(ticks / TimeSpan.TicksPerDay);
                // Minutes past midnight times ten, written before the day count. Example: 09:30
                // gives (9 * 60 + 30) * 10 = 5700 at offset 12, with the day count at offset 14.
                short timeOfDay = (short)((j.Hour * 60 + j.Minute) * 10);
                setShort(data, i, timeOfDay);
                setShort(data, i + 2, days);
                break;
            }
            // Same two-short encoding as Start, here for Finish at offsets 16 and 18.
            case 16: {
                int i = 16;
                DateTime j = assign.Finish.Date;
                long ticks = j.Ticks - MPPUtility.TICKS_EPOCH;
                short days = (short)(ticks / TimeSpan.TicksPerDay);
                short timeOfDay = (short)((j.Hour * 60 + j.Minute) * 10);
                setShort(data, i, timeOfDay);
                setShort(data, i + 2, days);
                break;
            }
            case 20: {
                int i = 20;
                DateTime j = assign.resumeDate;
                long ticks = j.Ticks - MPPUtility.TICKS_EPOCH;
                short days = (short)(ticks / TimeSpan.TicksPerDay);
                short timeOfDay = (short)((j.Hour * 60 + j.Minute) * 10);
                setShort(data, i, timeOfDay);
                setShort(data, i + 2, days);
                break;
            }
            case 62: {
                int i = 62;
                // Example: a Work value of 2 is stored as 120000.0.
                double j = (double)assign.Work.Work * 60000;
                setDouble(data, i, j);
                break;
            }
            case 70: {
                int i = 70;
                double j = (double)assign.ActualWork.Work * 60000;
                setDouble(data, i, j);
                break;
            }
            case 86: {
                int i = 86;
                double j = (double)assign.RemainingWork.Work * 60000;
                setDouble(data, i, j);
                break;
            }
            case 54: {
                int i = 54;
                // Example: a Percent of 1.5 is stored as 150.0.
                double j = (double)assign.Units.Percent * 100;
                setDouble(data, i, j);
                break;
            }
            case 78: {
                int i = 78;
                // Offset 78 is filled from Work, the same source as offset 62.
                double j = (double)assign.Work.Work * 60000;
                setDouble(data, i, j);
                break;
            }
        }
    }

    /// <summary>
    /// Appends one FixedData record for assign after the stream's existing bytes. The record starts
    /// as a copy of the template stored in entriesData under "TBkndAssn_FixedData". With a null
    /// assign the template is appended unchanged. The combined bytes then replace the document's
    /// data.
    /// </summary>
    internal void AddAssignmentFixedData(ResourceAssignment assign)
    {
        string projectNumber = "   112";
        string parent = "TBkndAssn";
        string doc = "FixedData";

        int assignUniqueId = assign != null ? assign.AssignmentUniqueID : 0;

        DirectoryEntry projectDir = (DirectoryEntry)fs.Root.getEntry(projectNumber);
        DirectoryEntry parent1 = (DirectoryEntry)projectDir.getEntry(parent);
        var docNode = (DocumentNode)parent1.getEntry(doc);
        POIFSDocument documentFixedData = docNode.Document;
        var streamOutput = new System.IO.MemoryStream();

        byte[] origdata = { };
        // An empty document is not read, so origdata stays a zero-length array and the result is
        // the new record alone.
        if (documentFixedData.Size > 0)
        {
            origdata = new byte[documentFixedData.Size];
            documentFixedData.read(origdata, 0);
        }

        // Cloning keeps the shared template in entriesData unmodified, so every call starts from
        // the same bytes.
        var mapData = (byte[])entriesData[parent + "_" + doc].Clone();

        // Each listed offset is filled from assign; any offset not in this list keeps the
        // template's bytes.
        if (assign != null)
        {
            SetAssignmentField(mapData, assign, 102);
            SetAssignmentField(mapData, assign, 110);
            SetAssignmentField(mapData, assign, 118);
            SetAssignmentField(mapData, assign, 0);
            SetAssignmentField(mapData, assign, 4);
            SetAssignmentField(mapData, assign, 8);
            SetAssignmentField(mapData, assign, 12);
            SetAssignmentField(mapData, assign, 16);
            SetAssignmentField(mapData, assign, 20);
            SetAssignmentField(mapData, assign, 62);
            SetAssignmentField(mapData, assign, 70);
            SetAssignmentField(mapData, assign, 86);
            SetAssignmentField(mapData, assign, 54);
            SetAssignmentField(mapData, assign, 78);
            SetAssignmentField(mapData, assign, 86);
        }
        // Old bytes go first and the new record last, so existing records keep their positions.
        streamOutput.Write(origdata, 0, origdata.Length);
        streamOutput.Write(mapData, 0, mapData.Length);
        // Rewinds the MemoryStream, whose position is at the end after writing, so SetData can
        // read it from the first byte.
        streamOutput.Seek(0, System.IO.SeekOrigin.Begin);
        documentFixedData.SetData(documentFixedData.Name, streamOutput);
    }

    /// <summary>
    /// Appends one FixedMeta entry for assign after adjusting the existing bytes. IntAdd is called
    /// on the old data at offsets 8 and 12 with 1 and 142. The copied template gets
    /// (AssignmentUniqueID - 1) * 142 at offset 4. Example: an ID of 3 writes 284; a null assign
    /// gives -1 and writes -142.
    /// </summary>
    internal void AddAssignmentFixedMeta(ResourceAssignment assign)
    {
        string projectNumber = "   112";
        string parent = "TBkndAssn";
        string doc = "FixedMeta";

        int assignUniqueId = assign != null ? assign.AssignmentUniqueID - 1 : -1;

        DirectoryEntry projectDir = (DirectoryEntry)fs.Root.getEntry(projectNumber);
        DirectoryEntry parent1 = (DirectoryEntry)projectDir.getEntry(parent);
        var docNode = (DocumentNode)parent1.getEntry(doc);
        POIFSDocument document = docNode.Document;
        var streamOutput = new System.IO.MemoryStream();

        byte[] origdata = new byte[document.Size];
        document.read(origdata, 0);
        // The old data is changed in place before it is written out, so the adjusted ints replace
        // the originals in the stream.
        IntAdd(origdata, 8, 1);
        IntAdd(origdata, 12, 142);

        var mapData = (byte[])entriesData[parent + "_" + doc].Clone();

        // This uses the same constant 142 as the amount passed to IntAdd at offset 12, so the
        // value written here grows by 142 for each step in assignment ID.
        setInt(mapData, 4, assignUniqueId * 142);
        streamOutput.Write(origdata, 0, origdata.Length);
        streamOutput.Write(mapData, 0, mapData.Length);
        streamOutput.Seek(0, System.IO.SeekOrigin.Begin);
        document.SetData(document.Name, streamOutput);
    }

    /// <summary>
    /// Appends the TBkndAssn_Fixed2Data template to the existing stream without changes; no
    /// assignment field is written into it. Reading assign.AssignmentUniqueID makes a null assign
    /// throw here.
    /// </summary>
    internal void AddAssignmentFixed2Data(ResourceAssignment assign)
    {
        string projectNumber = "   112";
        string parent = "TBkndAssn";
        string doc = "Fixed2Data";

        int assignUniqueId = assign.AssignmentUniqueID;

        DirectoryEntry projectDir = (DirectoryEntry)fs.Root.getEntry(projectNumber);
        DirectoryEntry parent1 = (DirectoryEntry)projectDir.getEntry(parent);
        var docNode = (DocumentNode)parent1.getEntry(doc);
        POIFSDocument document = docNode.Document;
        var streamOutput = new System.IO.MemoryStream();

        byte[] origdata = { };
        if (document.Size > 0)
        {
            origdata = new byte[document.Size];
            document.read(origdata, 0);
        }

        var mapData = (byte[])entriesData[parent + "_" + doc].Clone();

        streamOutput.Write(origdata, 0, origdata.Length);
        streamOutput.Write(mapData, 0, mapData.Length);
        streamOutput.Seek(0, System.IO.SeekOrigin.Begin);
        document.SetData(document.Name, streamOutput);
    }

    /// <summary>
    /// Works like AddAssignmentFixedMeta but for Fixed2Meta: IntAdd is applied at offsets 8 and 12
    /// with 1 and 48, and the template is appended without edits.
    /// </summary>
    internal void AddAssignmentFixed2Meta(ResourceAssignment assign)
    {
        string projectNumber = "   112";
        string parent = "TBkndAssn";
        string doc = "Fixed2Meta";

        int assignUniqueId = assign.AssignmentUniqueID;

        DirectoryEntry projectDir = (DirectoryEntry)fs.Root.getEntry(projectNumber);
        DirectoryEntry parent1 = (DirectoryEntry)projectDir.getEntry(parent);
        var docNode = (DocumentNode)parent1.getEntry(doc);
        POIFSDocument document = docNode.Document;
        var streamOutput = new System.IO.MemoryStream();

        byte[] origdata = new byte[document.Size];
        document.read(origdata, 0);
        IntAdd(origdata, 8, 1);
        IntAdd(origdata, 12, 48);

        var mapData = (byte[])entriesData[parent + "_" + doc].Clone();

        streamOutput.Write(origdata, 0, origdata.Length);
        streamOutput.Write(mapData, 0, mapData.Length);
        streamOutput.Seek(0, System.IO.SeekOrigin.Begin);
        document.SetData(document.Name, streamOutput);
    }

    /// <summary>
    /// Builds a byte array by passing each non-empty string in mode to StringInsert, per
    /// assignment, and clearing mode between assignments. The result is written to a MemoryStream
    /// that is then rewound.
    /// </summary>
    internal void SetTBkndAssnVar2Data()
    {
        string projectNumber = "   112";
        string parent = "TBkndAssn";
        string doc = "Var2Data";

        DirectoryEntry projectDir = (DirectoryEntry)fs.Root.getEntry(projectNumber);
        DirectoryEntry parent1 = (DirectoryEntry)projectDir.getEntry(parent);
        var docNode = (DocumentNode)parent1.getEntry(doc);
        POIFSDocument documentFixedData = docNode.Document;
        var streamOutput = new System.IO.MemoryStream();

        var mode = new SortedList<int, string>();
        byte[] origdata = new byte[0];

        // AllResourceAssignments is walked in its own order, and each element is cast to
        // ResourceAssignment, so an element of another type throws InvalidCastException.
        foreach (var assign in AllResourceAssignments)
        {
            var item = (ResourceAssignment)assign;
            foreach (var k in mode)
            {
                // Null and empty values are skipped, so StringInsert only receives text.
                if (k.Value != null && k.Value != string.Empty)
                {
                    origdata = StringInsert(origdata, k.Value);
                }
            }
            // Cleared after each assignment, so strings gathered for one assignment are not
            // inserted again for the next.
            mode.Clear();
        }

        streamOutput.Write(origdata, 0, origdata.Length);
        streamOutput.Seek(0, System.IO.SeekOrigin.Begin);
    }

    /// <summary>
    /// Walks AllResourceAssignments like SetTBkndAssnVar2Data, clearing keyValue after each
    /// assignment, and writes origdata into a MemoryStream that is then rewound.
    /// </summary>
    internal void SetTBkndAssnVarMeta()
    {
        string projectNumber = "   112";
        string parent = "TBkndAssn";
        string doc = "VarMeta";

        DirectoryEntry projectDir = (DirectoryEntry)fs.Root.getEntry(projectNumber);
        DirectoryEntry parent1 = (DirectoryEntry)projectDir.getEntry(parent);
        var docNode = (DocumentNode)parent1.getEntry(doc);
        POIFSDocument documentFixedData = docNode.Document;
        var streamOutput = new System.IO.MemoryStream();

        byte[] origdata = new byte[0];

        var keyValue = new SortedList<int, string>();

        int counter = 0;
        counter++;
        foreach (var assign in AllResourceAssignments)
        {
            var item = (ResourceAssignment)assign;
            foreach (var k in keyValue)
            {
                if (k.Value != null && k.Value != string.Empty)
                {
                }
            }
            keyValue.Clear();
        }

        streamOutput.Write(origdata, 0, origdata.Length);
        streamOutput.Seek(0, System.IO.SeekOrigin.Begin);
    }

    /// <summary>
    /// Appends a resource's FixedData record and then its FixedMeta entry, in that order.
    /// </summary>
    internal void AddResourceManual(Resource res)
    {
        AddResourceFixedData(res);
        AddResourceFixedMeta(res);
    }

    /// <summary>
    /// Encodes one resource value into data. Unlike SetAssignmentField, field is a field ID, and
    /// each case maps it to its own byte offset; for example, ID 18 maps to offset 84. An ID with
    /// no matching case leaves data unchanged.
    /// </summary>
    internal void SetResourceField(byte[] data, Resource res, int field)
    {
        switch (field)
        {
            //RES_COST_VARIABLE_RATE: id="18", type="cost", alias="CostPerUse"
            case 18: {
                int i = 84;
                double j = Convert.ToDouble(res.CostPerUse.Cost) * 100;
                setDouble(data, i, j);
                break;
            }

            //RES_MAX_UNITS: id="4", type="units", alias="MaxUnits"
            case 4: {
                int i = 44;
                // Example: a MaxUnits Percent of 1 is written as 100.0 at offset 44.
                double j = Convert.ToDouble(res.MaxUnits.Percent) * 100;
                setDouble(data, i, j);
                break;
            }

            //RES_STANDARD_RATE: id="6", type="cost", alias="StandardRate"
            case 6: {
                int i = 28;
                // StandardRate is written without the ×100 scaling that the other cost fields here
                // receive.
                double j = Convert.ToDouble(res.StandardRate.Cost);
                setDouble(data, i, j);
                break;
            }

            //RES_TYPE: id="300", alias="Type"
            case 300: {
                int i = 8;
                int j = 14;
                short k1 = 8;
                short k2 = 1;
                // Only MATERIAL resources change data: the short 8 is written at offset 8 and the
                // short 1 at offset 14. Resources of any other type keep the template's bytes.
                if (res.Type.ResourceType == MPPResourceTypeEnum.MATERIAL)
                {
                    setShort(data, i, k1);
                    setShort(data, j, k2);
                }
                break;
            }

            //RES_WORK: id="13", type="duration", alias="Work"
            case 13: {
                int i = 52; 
                // Example: an MppValue of 1.5 gives 1.5 * 60000 * 100 = 9,000,000.
                var j = (double)res.Work.MppValue * 60000.0 * 100.0;
                // Rounds the product to six decimal places, so digits past the sixth are dropped.
                // Example: 9000000.00000001 becomes 9000000.
                j = System.Math.Round(j * 1000000.0) / 1000000.0;
                setDouble(data, i, j);
                break;
            }

            //RES_ACTUAL_WORK: id="14", type="duration", alias="ActualWork"
            case 14: {
                int i = 60; 
                var j = (double)res.ActualWork.MppValue * 60000.0 * 100.0;
                j = System.Math.Round(j * 1000000.0) / 1000000.0;
                setDouble(data, i, j);
                break;
            }

            //RES_REMAINING_WORK: id="22", type="duration", alias="RemainingWork"
            case 22: {
                int i = 92; 
                var j = (double)res.RemainingWork.MppValue * 60000.0 * 100.0;
                j = System.Math.Round(j * 1000000.0) / 1000000.0;
                setDouble(data, i, j);
                break;
            }


            //RES_COST: id="12", type="cost", alias="Cost"
            case 12: {
                int i = 140;
                // Cost, ActualCost and RemainingCost use offsets 140, 132 and 156, with the same
                // ×100 scaling as the assignment costs.
                double j = Convert.ToDouble(res.Cost.Cost) * 100;
                setDouble(data, i, j);
                break;
            }

            //RES_ACTUAL_COST: id="11", type="cost", alias="ActualCost"
            case 11: {
                int i = 132;
                double j = Convert.ToDouble(res.ActualCost.Cost) * 100;
                setDouble(data, i, j);
                break;
            }

            //RES_REMAINING_COST: id="21", type="cost", alias="RemainingCost"
            case 21: {
                int i = 156;
                double j = Convert.ToDouble(res.RemainingCost.Cost) * 100;
                setDouble(data, i, j);
                break;
            }
        }
    }

}
