/*
 * Loads a project's outline codes, tasks, properties, calendars, resources, constraints and
 * assignments from a compound-file storage into an MPPFile. `process` opens the "   114" storage
 * and reads each group of streams in a fixed order, raising progress values from 2 up to 75. Each
 * group follows the same pattern: VarMeta and Var2Data streams, then FixedMeta and FixedData
 * streams, with the pass index group set before them. State passes between steps in local maps.
 * The task map gives each task ID its FixedData item index, and one calendar map is handed first
 * to calendar and then to resource processing.
 */
using System;
using System.Collections;
using System.Globalization;
using Velvario.ZENBETRO.poifs.filesystem;
using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
    internal partial class MPP14File
    {

        #region Column Positions

        /// <summary>
        /// The first six offsets are chained 4-byte fields, giving 0, 4, 8, 12, 16 and 20. The
        /// FINISH value of 16 is also used by createTaskMap as a record-length threshold.
        /// </summary>
        internal const int ASSIGNMENT_UNIQUEID = 0;
        internal const int ASSIGNMENT_TASK_UNIQUEID = ASSIGNMENT_UNIQUEID + 4;
        internal const int ASSIGNMENT_RESOURCE_UNIQUEID = ASSIGNMENT_TASK_UNIQUEID + 4;
        internal const int ASSIGNMENT_START = ASSIGNMENT_RESOURCE_UNIQUEID + 4;
        internal const int ASSIGNMENT_FINISH = ASSIGNMENT_START + 4;
        internal const int ASSIGNMENT_RESUME_DATE = ASSIGNMENT_FINISH + 4;
        internal const int ASSIGNMENT_UNITS = 54;
        internal const int ASSIGNMENT_WORK = 62;
        /// <summary>
        /// Derived offsets: ACTUAL_WORK is 62+8=70, BASELINE_WORK is 70+24=94, ACTUAL_COST is
        /// 102+8=110, BASELINE_COST is 110+16=126 and RTF_NOTES_KEY is 70+1=71.
        /// </summary>
        private const int ASSIGNMENT_ACTUAL_WORK = ASSIGNMENT_WORK + 8;
        private const int ASSIGNMENT_COST = 102;

        private const int ASSIGNMENT_ACTUAL_COST = ASSIGNMENT_COST + 8;
        private const int ASSIGNMENT_BASELINE_COST = ASSIGNMENT_ACTUAL_COST + 16;

        private const int ASSIGNMENT_BASELINE_WORK = ASSIGNMENT_ACTUAL_WORK + 24;
        private const int ASSIGNMENT_BASELINE_START = 36;
        private const int ASSIGNMENT_BASELINE_FINISH = 40;
        private const int ASSIGNMENT_DATA_PAST_KEY = 50;
        private const int ASSIGNMENT_DATA_REMAINING_KEY = 49;
        private const int ASSIGNMENT_DATA_CREATED_KEY = 634;
        private const int ASSIGNMENT_RTF_NOTES_KEY = ASSIGNMENT_ACTUAL_WORK + 1;
        private const int DURATION_CONFIRMED_MASK = 32;

        private const int MINIMUM_EXPECTED_TASK_SIZE = 264;

        #endregion

        private readonly int CALENDAR_NAME = 1;
        private readonly int CALENDAR_DATA = 8;

        private readonly int TABLE_COLUMN_DATA = 6;
        private readonly int TABLE_COLUMN_DATA_EX = 8;


        private readonly int RESOURCE_RTF_NOTES = 20;

        /// <summary>
        /// Seven flags where only indices 1 through 5 are true.
        /// </summary>
        private readonly bool[] DEFAULT_WORKING_WEEK = new bool[] { false, true, true, true, true, true, false };

        #region SavedView

        /// <summary>
        /// Holds 21 entries, in the same order as the 21 codes in _SavedKeys. For example, index 2
        /// pairs "Project Title" with "&amp;p" and index 12 pairs "Group name" with
        /// "&amp;N181&amp;".
        /// </summary>
        private string[] _GeneralKeys = new string[] {"Page", "Pages" ,"Project Title","Company","Manager","Start Date",
"Finish Date","Current Date","Status Date","View","Report","Filter","Group name","File","File Name and Path","Saved Date",
"Date","Time","Subject","Author","Keyword"};

        private string[] _SavedKeys = new string[] { "&P", "&2", "&p", "&c", "&m", "&s", "&f", "&d", "&t", "&v", "&r", "&1", "&N181&", "&F", "&N23&", "&3",
"&D","&T","&S","&A","&K"};


        #endregion

        /// <summary>
        /// Culture whose short date pattern the constructor fixes to MM/dd/yyyy, so it does not
        /// follow the current thread culture.
        /// </summary>
        private CultureInfo en;

        int Mask = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal MPP14File(MPPFile mFile)
        {
            en = new CultureInfo("en-us");
            en.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            this.mFile = mFile;   
        }

        internal MPPFile mFile;

        /// <summary>
        /// Some steps read or write the mFile field rather than the file argument, including the
        /// IsGlobal and IsSubProject checks and the outline code tables. Callers should therefore
        /// pass the same MPPFile that was given to the constructor.
        /// </summary>
        internal void process(MPPFile file, DirectoryEntry dir)
        {
            // Filled from the task map and then handed to property processing. The second list is
            // passed to reprocessTaskData without being filled here.
            SortedList taskUniqueIDs = new SortedList();
            SortedList confirmedDurationTaskList = new SortedList();

            file.RaiseLoadProgressChanged(2);

            #region NotDone

            // Every later group is read from this storage. The cast throws if the entry is not a
            // directory.
            DirectoryEntry viewGroup = (DirectoryEntry)dir.getEntry("   114"); //0x00072

            file.RaiseLoadProgressChanged(4);

            #region OutlineCode

            // The index group is set before each group's streams are constructed, so outline code
            // streams use group 0 and task streams use GROUP_TASK.
            file.Pass.SetIndexGroup(0); // Arbitrary value, just to differentiate these streams
            DirectoryEntry outlineCodeDir = (DirectoryEntry)viewGroup.getEntry("TBkndOutlCode");

            VarMeta outlineCodeVarMeta = new VarMeta(new DocumentInputStream((DocumentEntry)outlineCodeDir.getEntry("VarMeta")), 12, file);
            Var2Data outlineCodeVarData = new Var2Data(outlineCodeVarMeta, new DocumentInputStream((DocumentEntry)outlineCodeDir.getEntry("Var2Data")), file);

            FixedMeta outlineCodeFixedMeta = new FixedMeta(new DocumentInputStream((DocumentEntry)outlineCodeDir.getEntry("FixedMeta")), 10);
            FixedData outlineCodeFixedData = new FixedData(outlineCodeFixedMeta, new DocumentInputStream((DocumentEntry)outlineCodeDir.getEntry("FixedData")), file);

            // Outline code tables are filled before resources and tasks are processed, and those
            // later steps also receive outlineCodeVarData.
            processOutlineCode(outlineCodeFixedMeta, outlineCodeFixedData, outlineCodeVarMeta, outlineCodeVarData);
            #endregion

            #region Task

            // Starts empty and is passed to calendar processing and then resource processing, so
            // the calendar step has to run first.
            SortedList calMap = new SortedList();

            file.Pass.SetIndexGroup(MPPPassProtection.GROUP_TASK); // Arbitrary value, just to differentiate these streams
            DirectoryEntry taskDir = (DirectoryEntry)viewGroup.getEntry("TBkndTask"); //0x0005c

            VarMeta taskVarMeta = new VarMeta(new DocumentInputStream((DocumentEntry)taskDir.getEntry("VarMeta")), 12);
            Var2Data taskVarData = new Var2Data(taskVarMeta, new DocumentInputStream((DocumentEntry)taskDir.getEntry("Var2Data")), file);

            FixedMeta taskFixedMeta = new FixedMeta(new DocumentInputStream((DocumentEntry)taskDir.getEntry("FixedMeta")), 47);
            FixedData taskFixedData = new FixedData(taskFixedMeta, new DocumentInputStream((DocumentEntry)taskDir.getEntry("FixedData")), file);
            // The whole FixedData block is decoded before createTaskMap reads its items.
            taskFixedData.Decode(file);



            SortedList taskMap = createTaskMap(taskFixedMeta, taskFixedData, file);
            // The Fixed2Meta constructor receives 93 for files from 2013 and 92 otherwise.
            FixedMeta dataFixed2Meta = file.IsFrom2013 ?
                new FixedMeta(new DocumentInputStream((DocumentEntry)taskDir.getEntry("Fixed2Meta")), 93) :
                new FixedMeta(new DocumentInputStream((DocumentEntry)taskDir.getEntry("Fixed2Meta")), 92);
            FixedData dataFixed2Data = new FixedData(dataFixed2Meta, new DocumentInputStream((DocumentEntry)taskDir.getEntry("Fixed2Data")));

            file.RaiseLoadProgressChanged(5);

            processGetTaskUniqueList(file, taskUniqueIDs, taskFixedMeta, taskFixedData, taskMap);


            #endregion

            #region Property
            processPropertyData(file, viewGroup, taskUniqueIDs);
        #endregion


            file.RaiseLoadProgressChanged(7);

            #region Calendar
			processCalendarData(file, viewGroup, calMap);
            #endregion

            file.RaiseLoadProgressChanged(10);

            #region Resource

            processResourceData(file, viewGroup, outlineCodeVarData, calMap);
            // Resources are sorted once, after they have all been loaded and before task and
            // assignment processing.
            file.AllResources.Sort(new ResourceComparer());

            #endregion

 



            file.RaiseLoadProgressChanged(20);

            #region TaskData

            processTaskData(file, outlineCodeVarData, taskVarData, taskFixedMeta, taskFixedData, dataFixed2Meta, dataFixed2Data, taskMap);

            #endregion

            file.RaiseLoadProgressChanged(35);

            // Global files skip constraint processing, and also skip the progress value of 40.
            if (!mFile.IsGlobal)
            {
                #region Task2
                processConstraintData(file, viewGroup);
                #endregion

                file.RaiseLoadProgressChanged(40);
            }


            #region AssignmentData

            processAssignmentData(file, viewGroup);
            #endregion

            file.RaiseLoadProgressChanged(55);


            // Resource pool files get an extra assignment pass after the normal one.
            if (file.IsResourcePool)
            {
                processAssignmentRPData(file, viewGroup);
            }

            // Project 2013 writes no work or cost totals into its resource rows (see
            // MPP9File.processResourceData): they are the sums of each resource's assignments.
            if (file.IsFrom2013)
            {
                file.reprocessResourceData();
                foreach (Resource resource in file.AllResources)
                {
                    // Example: Work of 40h with 5h of overtime gives RegularWork of 35h, and a
                    // baseline of 32h gives a WorkVariance of 8h. Both values depend on the
                    // recomputed totals above.
                    resource.RegularWork = resource.Work - resource.OvertimeWork;
                    resource.WorkVariance = resource.Work - resource.BaselineWork;
                }
            }


            #endregion


            // MPPFile.IsStandard is read on the type, not on the instance.
            if (!mFile.IsSubProject && !MPPFile.IsStandard)
            {
                process_214(file, dir);
            }

            // Runs after assignments are loaded, so task reprocessing sees the complete assignment
            // data.
            reprocessTaskData(file, confirmedDurationTaskList);

            file.RaiseLoadProgressChanged(75);
            return;

        }
                #region processMethods

        /// <summary>
        /// Walks taskMap in ascending ID order, because SortedList keeps its keys sorted. It adds
        /// each ID whose fixed-data record is at least 8 bytes long to mTUID.
        /// </summary>
        private void processGetTaskUniqueList(MPPFile mFile, SortedList mTUID, FixedMeta mTaskFixedMeta, FixedData mTaskFixedData, SortedList mTaskMap)
        {
            FixedMeta fixedMeta = mTaskFixedMeta;
            FixedData fixedData = mTaskFixedData;
            SortedList taskMap = mTaskMap;

            for (int loop = 0; loop < taskMap.Count; loop++)
            {
                int id = (int)taskMap.GetKey(loop);
                // The map value is the FixedData item index stored by createTaskMap, not a byte
                // offset.
                int offset = (int)taskMap[id];
                byte[] data = fixedData.getByteArrayValue(offset);
                byte[] metaData = fixedMeta.getByteArrayValue(offset);
                if (data.Length >= MINIMUM_EXPECTED_TASK_SIZE || data.Length >= 8)
                {
                    // Existing IDs are left alone, so a repeated call adds nothing twice.
                    if (!mTUID.ContainsKey(id))
                    {
                        mTUID.Add(id, null);
                    }
                }
            }
        }

        /// <summary>
        /// Create a mapping between task ID and the position in the
        /// FixedData block which contains the data for this task.
        /// </summary>
        /// <param name="taskFixedMeta">Task fixed meta data</param>
        /// <param name="taskFixedData">Task fixed data</param>
        /// <returns>Map instance</returns>
        private SortedList createTaskMap(FixedMeta taskFixedMeta, FixedData taskFixedData, MPPFile file)
        {
            SortedList map = new SortedList();
            SortedList map2 = new SortedList();

            int items = taskFixedMeta.ItemCount;
            byte[] metaData;
            byte[] itemData;
            int offset;

            int id;



            int startOffset;
            int uniqIDStart;
            uniqIDStart = 0;
            // Holds the highest ID seen so far. Any record whose ID is lower is skipped, so IDs
            // have to be non-decreasing. Example: IDs 1, 3, 2, 3 in items 0 to 3 give {1:0, 3:1}.
            // ID 2 is below 3, and the second 3 is already a key.
            int maxDupID = -1;

            for (int loop = 0; loop < items; loop++)
            {
                itemData = taskFixedData.getByteArrayValue(loop);

                
                // Each item is passed to MPPUtility.Decrypt before any of its fields are read.
                MPPUtility.Decrypt(file, itemData, true);

                metaData = taskFixedMeta.getByteArrayValue(loop);

                if (metaData != null && metaData.Length >= 4)
                {
                    int metaI = MPPUtility.getInt(metaData, 0);

                    // Items whose meta flag word has bit 0x02 set are not mapped.
                    if ((metaI & 0x02) == 0)
                    {
                        
                        if (itemData != null && itemData.Length >= 8)
                        {
                            // For 2013 files with records longer than 16 bytes, the ID comes from
                            // offset 4 and the second value from offset 0. Otherwise the positions
                            // are swapped. Example: a 200-byte 2013 record takes its ID from bytes
                            // 4 to 7.
                            bool useIdFirst =  file.IsFrom2013 && itemData.Length > ASSIGNMENT_FINISH;
                            startOffset = useIdFirst ? 4 : 0;
                            uniqIDStart = useIdFirst ? 0 : 4;

                            id = MPPUtility.getInt(itemData, startOffset);
                            // This value is only checked for being non-negative. The map stores
                            // the item index instead.
                            offset = MPPUtility.getInt(itemData, uniqIDStart);
                            if (id >= maxDupID)
                            {
                                maxDupID = id;
                                // maxDupID has already been raised at this point, so a record
                                // rejected for a negative value still blocks lower IDs after it.
                                if (id >= 0 && offset >= 0 && !map.ContainsKey(id))
                                {
                                    map.Add(id, loop);
                                }
                            }
                        }
                    }
                }
            }
            return map;
        }

        /// <summary>
        /// Extracts the outline code information.
        /// </summary>
        /// <param name="mOutlineCodeFixedMeta"></param>
        /// <param name="mOutlineCodeFixedData"></param>
        /// <param name="mOutlineCodeVarMeta"></param>
        /// <param name="mOutlineCodeVarData"></param>
        private void processOutlineCode(FixedMeta mOutlineCodeFixedMeta,
            FixedData mOutlineCodeFixedData, VarMeta mOutlineCodeVarMeta,
            Var2Data mOutlineCodeVarData)
        {
            byte[] data;

            // Get the outline code names
            foreach (int key in mOutlineCodeVarMeta.UniqueIdentifiers)
            {
                // Stores the variable field of type 0x16 for each unique identifier, keyed by that
                // identifier.
                data = mOutlineCodeVarData.getByteArray(key, 0x16);//0x0a + 12
                mFile.Outline_Code.LookupTableValues.Add(key, data);
            }


            // Now actually build the definitions
            for (int loop = 0; loop < mOutlineCodeFixedData.ItemCount; loop++)
            {
                data = mOutlineCodeFixedData.getByteArrayValue(loop);
                // Records that are exactly 16 bytes are skipped. Any other record needs at least
                // 14 bytes to hold row (0), item (4), parent (8) and the 2-byte level (12).
                // Example: 14- and 20-byte records are read, and 16-byte records are not.
                if (data.Length != 0x10 && data.Length >= 0xe)
                {
                    OutlineCode.OutlineDefinition o = new OutlineCode.OutlineDefinition();
                    o.Row = MPPUtility.getInt(data, 0x00);
                    o.Item = MPPUtility.getInt(data, 0x04);
                    o.Parent = MPPUtility.getInt(data, 0x8);
                    o.Level = MPPUtility.getShort(data, 0xc);
                    // When several records share an Item, only the first one is kept.
                    if (!mFile.Outline_Code.LookupTable.Contains(o.Item))
                        mFile.Outline_Code.LookupTable.Add(o.Item, o);
                }
            }
        }




        #endregion
    }
}
