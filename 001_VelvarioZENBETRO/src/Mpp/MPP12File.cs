/*
 * Reads a project file's compound-document storage tree into the MPPFile given to the constructor.
 * process opens the task and outline-code streams under the projects directory and builds
 * outline-code lookup tables. It then maps task IDs to fixed-data items through createTaskMap, and
 * runs the property, calendar, resource, task, constraint and assignment passes in a fixed order.
 * Progress is reported through the file at rising percentages along the way. State shared between
 * passes is held in fields: the target file, the IDRenumber flag set while mapping tasks, and a
 * culture with a month-first short date pattern.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Velvario.ZENBETRO.poifs.filesystem;
using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
    internal partial class MPP12File
    {
        #region ASSIGNMENT CONSTANTS

        internal const int ASSIGNMENT_UNIQUEID = 0;
        internal const int ASSIGNMENT_TASK_UNIQUEID = 4;
        internal const int ASSIGNMENT_RESOURCE_UNIQUEID = 8;
        internal const int ASSIGNMENT_START = 12;
        internal const int ASSIGNMENT_FINISH = 16;
        private const int ASSIGNMENT_BASELINE_START = 36;
        private const int ASSIGNMENT_BASELINE_FINISH = 40;
        internal const int ASSIGNMENT_RESUME_DATE = 20;
        private const int ASSIGNMENT_DATA_PAST_KEY = 50; // 0x00000032

	private const int ASSIGNMENT_DATA_REMAINING_KEY = 49; // 0x00000031

	private const int ASSIGNMENT_DATA_CREATED_KEY = 634; // 0x0000027A
	internal const int ASSIGNMENT_UNITS = 54;
        internal const int ASSIGNMENT_WORK = 62;
        internal const int ASSIGNMENT_ACTUAL_WORK = 70;
        internal const int ASSIGNMENT_REMAINING_WORK = 86;
        internal const int ASSIGNMENT_COST = 102;
        internal const int ASSIGNMENT_ACTUAL_COST = 110;
        internal const int ASSIGNMENT_REMAINING_COST = 118;
        private const int ASSIGNMENT_BASELINE_COST = 126; // 0x0000007E
	private const int ASSIGNMENT_BASELINE_WORK = 94; // 0x0000005E
        private const int ASSIGNMENT_RTF_NOTES_KEY = 71; // 0x00000047
        private const int DURATION_CONFIRMED_MASK = 32;
        private const int MINIMUM_EXPECTED_TASK_SIZE = 264;


    	private readonly int CALENDAR_NAME = 1;
		private readonly int CALENDAR_DATA = 8;

        /**
         * Column data is stored in flexible structures. The following constants
         * represent the keys required to extract column data. Note that I don't know
         * what many of these keys represent yet.
         */
        private readonly int TABLE_COLUMN_DATA = 6;
        private readonly int TABLE_COLUMN_DATA_EX = 8;

        private const int TASK_RTF_NOTES = 15;
        private const int TASK_EXTERNAL_UID = 242;
        private const int TASK_EXTERNAL_ID = 255;
        private readonly int RESOURCE_RTF_NOTES = 20;

        /// <summary>
        /// Seven flags, one per day position, with the first and last positions false and the five
        /// between them true.
        /// </summary>
        private readonly bool[] DEFAULT_WORKING_WEEK = { false, true, true, true, true, true, false };
        #endregion

        int Mask;
        /// <summary>
        /// Set by createTaskMap once two accepted task items carry the same second integer; after
        /// that createTaskMap no longer collects those values.
        /// </summary>
        bool IDRenumber;

        CultureInfo en;

        internal MPP12File(MPPFile mFile)
        {
            // Fixing the short date pattern to MM/dd/yyyy makes any "d" formatting or parsing
            // through this culture month-first, whatever the machine's settings.
            en = new CultureInfo("en-us");
            en.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";

            this.mFile = mFile;
        }
        #region constant mpp file properties

        /// <summary>
        /// Holds 21 entries, the same count as _SavedKeys, so an index valid in one array is valid
        /// in the other.
        /// </summary>
        string[] _GeneralKeys = new string[] {"Page","Pages", "Project Title","Company","Manager","Start Date","Finish Date","Current Date","Status Date",
				"View","Report","Filter","Group name","File","File Name and Path","Saved Date","Date","Time","Subject","Author","Keyword"};

        string[] _SavedKeys = new string[] {"&P", "&2", "&p", "&c", "&m", "&s", "&f", "&d", "&t", "&v", "&r", "&1", "&N181&", "&F", "&N23&", "&3", "&D", "&T", "&S", "&A", "&K"};

        /// <summary>
        /// This file handles MPP12 files (MS Project 2007)
        /// </summary>

        
        internal MPPFile mFile;

        #endregion

        #region process methods
        /// <summary>
        /// Order matters: task fixed data is decoded and mapped before the unique-ID list and the
        /// task pass use it, and calendars run before resources, which share mCalColByID. Resources
        /// are sorted before tasks are processed. Constraints are skipped for a global file, and
        /// the two resource-pool passes run only for a pool.
        /// </summary>
        internal void process(MPPFile file, DirectoryEntry root)
        {
            // Used as a set of task IDs: keys are added with null values and passed on to the
            // property pass.
            SortedList mTUIDToIDMap = new SortedList();

            // Starts empty here and is handed to reprocessTaskData at the end.
            SortedList NEWTASK = new SortedList();
 
            file.RaiseLoadProgressChanged(2);

            DirectoryEntry projectsDir =(DirectoryEntry)root.getEntry("   112");

            file.RaiseLoadProgressChanged(4);

            DirectoryEntry outlineCodeDir = (DirectoryEntry) projectsDir.getEntry("TBkndOutlCode");
            VarMeta outlineCodeVarMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) outlineCodeDir.getEntry("VarMeta"))), 12);
            Var2Data outlineCodeVarData = new Var2Data(outlineCodeVarMeta, new DocumentInputStream(((DocumentEntry) outlineCodeDir.getEntry("Var2Data"))), file);
            FixedMeta outlineCodeFixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) outlineCodeDir.getEntry("FixedMeta"))), 10);
            FixedData  outlineCodeFixedData = new FixedData(outlineCodeFixedMeta, new DocumentInputStream(((DocumentEntry) outlineCodeDir.getEntry("FixedData"))));
            processOutlineCode(outlineCodeFixedMeta, outlineCodeFixedData, outlineCodeVarMeta, outlineCodeVarData);

            SortedList mCalColByID = new SortedList();
            DirectoryEntry calColDataDir =(DirectoryEntry)root.getEntry("   212");
            // The calendar data under the "   212" root entry is read before any task or resource
            // data.
            process_212_CEdl(file, calColDataDir);


            DirectoryEntry tasksDir = (DirectoryEntry) projectsDir.getEntry("TBkndTask");
            VarMeta mTaskVarMeta = new VarMeta(new DocumentInputStream(((DocumentEntry) tasksDir.getEntry("VarMeta"))), 12);
            Var2Data mTaskVarData = new Var2Data(mTaskVarMeta, new DocumentInputStream(((DocumentEntry) tasksDir.getEntry("Var2Data"))), file);
            FixedMeta mTaskFixedMeta = new FixedMeta(new DocumentInputStream(((DocumentEntry) tasksDir.getEntry("FixedMeta"))), 47);
            FixedData mTaskFixedData = new FixedData(mTaskFixedMeta, new DocumentInputStream(((DocumentEntry) tasksDir.getEntry("FixedData"))));
            // The task fixed data is decoded as a whole before createTaskMap reads item values
            // from it.
            mTaskFixedData.Decode(file);

            SortedList mTaskMap = createTaskMap(mTaskFixedMeta, mTaskFixedData, file);
            file.RaiseLoadProgressChanged(5);

            processGetTaskUniqueList(file, mTUIDToIDMap, mTaskFixedMeta, mTaskFixedData, mTaskMap);

            processPropertyData(file, projectsDir, mTUIDToIDMap);
            file.RaiseLoadProgressChanged(7);

            processCalendarData(file, projectsDir, mCalColByID);
            file.RaiseLoadProgressChanged(10);
            processResourceData(file, projectsDir, outlineCodeVarData, mCalColByID);
            file.AllResources.Sort(new ResourceComparer());

            file.RaiseLoadProgressChanged(20);
            processTaskData(file, outlineCodeVarData, mTaskVarData, mTaskFixedMeta, mTaskFixedData, mTaskMap);
            file.RaiseLoadProgressChanged(35);
            // A global file gets no constraint pass, and its progress jumps from 35 straight to
            // 55.
            if(!mFile.IsGlobal)
            {
                processConstraintData(file, projectsDir);
                file.RaiseLoadProgressChanged(40);
            }
            processAssignmentData(file, projectsDir);
            file.RaiseLoadProgressChanged(55);
            if (file.IsResourcePool)
            {
                processAssignmentRPData(file, projectsDir);
                reprocessResourceRPWork(file);
            }
            //  process 212. it could bring task cost and holidays... for project defined recurring calendar
            if (!mFile.IsSubProject && !MPPFile.IsStandard)
            {
                process_212(file, root);
            }

            reprocessTaskData(file, NEWTASK);
            file.RaiseLoadProgressChanged(75);
        }


        /// <summary>
        /// Walks the task map in ascending task ID order and adds each ID whose fixed-data item is
        /// long enough to mTUID. IDs already present are left as they are, so calling this twice
        /// adds nothing new.
        /// </summary>
        private void processGetTaskUniqueList(MPPFile mFile, SortedList mTUID, FixedMeta mTaskFixedMeta, FixedData mTaskFixedData, SortedList mTaskMap)
        {
            FixedMeta fm1 = mTaskFixedMeta;
            FixedData fd1 = mTaskFixedData;
            SortedList tm1 = mTaskMap;
            for (int i1 = 0; i1 < tm1.Count; i1++)
            {
                int key1 = (int)tm1.GetKey(i1);
                int value1 = (int)tm1[key1];
                byte[] bv1 = fd1.getByteArrayValue(value1);
                byte[] fv2 = fm1.getByteArrayValue(value1);
                // Any item of at least 8 bytes qualifies, and a 264-byte item also meets that
                // test.
                if (bv1.Length >= 264 || bv1.Length >= 8)
                {
                    if (!mTUID.ContainsKey(key1))
                    {
                        mTUID.Add(key1, null);   //i don't use value at this time
                    }
                }
            }
        }



        #region aging level2, level3
        /// <summary>
        /// Items 0 to 2 are never examined. Each later item is kept only when its metadata flag bit
        /// 2 is clear and its data holds at least 8 bytes. The first integer in the data is the
        /// task ID, and the second is used only to spot repeats. The result maps task ID to item
        /// index, sorted by ID.
        /// </summary>
        private SortedList createTaskMap(FixedMeta taskFixedMeta, FixedData taskFixedData, MPPFile file)
        {
            //
            // Create a map of task IDs to fixed data items. We use this to
            // cross reference information between the fixed and var data, and
            // for cross referencing task links.
            //
            SortedList result = new SortedList();
            // Maps the second integer to item index and serves only to detect a repeated value,
            // which sets IDRenumber; it is not returned.
            SortedList result1 = new SortedList();
            //
            // First filter the fixed data to remove any items which don't contain
            // task unique ID data.
            //
            int itemCount = taskFixedMeta.ItemCount;
            byte[] fixedMetaData;
            byte[] fixedData;
            int index;
            int val1, val2, flag1;
            // Running highest ID seen so far. An item whose ID is lower than an earlier one is
            // dropped: for IDs arriving as 1, 2, 5, 3, the item with 3 never enters the map.
            int MaxTaskID = -1;
            for (int loop = 3; loop < itemCount; loop++)
            {
                fixedData = taskFixedData.getByteArrayValue(loop);
                // Decryption is applied to each item before its integers are read.
                MPPUtility.Decrypt(file, fixedData, true);

                fixedMetaData = taskFixedMeta.getByteArrayValue(loop);
                if (fixedMetaData != null && fixedMetaData.Length >= 4)
                {
                    flag1 = MPPUtility.getInt(fixedMetaData, 0);
                    if ((flag1 & 2) == 0)
                    {
                        if (fixedData != null && fixedData.Length >= 8)
                        {
                            val1 = MPPUtility.getInt(fixedData, 0);
                            val2 = MPPUtility.getInt(fixedData, 4);
                            // An ID equal to the current maximum passes this test, but ContainsKey
                            // below keeps the first item seen for that ID. A negative ID can raise
                            // the maximum from -1 but is never added.
                            if (val1 >= MaxTaskID)
                            {
                                MaxTaskID = val1;
                                if (val1 >= 0 && !result.ContainsKey(val1))
                                {
                                    result.Add(val1, loop);
                                    if(!IDRenumber)
                                    {
                                        if (!result1.ContainsKey(val2))
                                        {
                                            result1.Add(val2, loop);
                                        }
                                        else
                                        {
                                            IDRenumber = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region aging, level4

        /// <summary>
        /// Builds both parts of the outline-code lookup on the target file: raw values keyed by
        /// unique ID from the var data, and parent/level definitions keyed by item from the fixed
        /// data.
        /// </summary>
        private void processOutlineCode(FixedMeta mOutlineCodeFixedMeta, FixedData mOutlineCodeFixedData, VarMeta mOutlineCodeVarMeta, Var2Data mOutlineCodeVarData)
        {

            foreach (int i1 in mOutlineCodeVarMeta.UniqueIdentifiers)
            {
                // Each unique identifier from the var metadata fetches its byte array under type
                // 22 and is stored under that identifier.
                byte[] byte1 = mOutlineCodeVarData.getByteArray(i1, 22);
                mFile.Outline_Code.LookupTableValues.Add(i1,byte1);
            }


            for (int i2 = 0; i2 < mOutlineCodeFixedData.ItemCount; i2++)
            {
                byte[] byte1 = mOutlineCodeFixedData.getByteArrayValue(i2);
                // Items of exactly 16 bytes are skipped. Items of 14, 15 or 17 and more bytes are
                // read, since the fields below need 14 bytes.
                if(byte1.Length != 16 && byte1.Length >= 14)
                {
                    OutlineCode.OutlineDefinition od1 = new OutlineCode.OutlineDefinition();
                    // Row, item and parent are 4-byte integers at offsets 0, 4 and 8, and the
                    // level is a 2-byte value at offset 12.
                    od1.Row = MPPUtility.getInt(byte1, 0 );
                    od1.Item = MPPUtility.getInt(byte1, 4 );
                    od1.Parent = MPPUtility.getInt(byte1, 8 );
                    od1.Level = MPPUtility.getShort(byte1, 12 );
                    mFile.Outline_Code.LookupTable.Add(od1.Item, od1);
                }
            }

        }



        #endregion
        #endregion
    }
}
