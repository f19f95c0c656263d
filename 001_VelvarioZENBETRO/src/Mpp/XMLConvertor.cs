/*
 * Converts a project between the in-memory MPPFile model and a project XML document, in both
 * directions. Import(Stream) loads the XML and binds the prefix "msp" to the root element's own
 * namespace. It then runs fixed readers in a set order: header, extended-attribute names,
 * dashboard, calendars, tasks, resources, assignments. Later readers find objects made by earlier
 * ones through sorted lists keyed by UID. ConstructXML rebuilds xDoc from an empty, namespace-less
 * Project root and runs the writers, and the three export entry points save whatever it last
 * built. getInnerText is the one place where element text becomes model values; CreateElement is
 * the one place where export nodes are made.
 */
namespace Velvario.ZENBETRO.Mpp
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;
    using System.IO;
    using System.Globalization;

    /// <summary>
    /// One instance wraps one MPPFile and, optionally, one XML path. Import fills the model from
    /// XML and the export methods write it back. The xDoc and nsmgr fields hold the working state
    /// of whichever operation ran last, so an instance runs one operation at a time.
    /// </summary>
    public class XMLConvertor
            {
        private const int MPP_DURATION = 4800;
        private const int MPP_WORK = 60000;
        private const int MPP_PRIORITY = 100;
        private const int MPP_COST = 100;
        private const int MPP_PERCENT = 1;

        /// <summary>
        /// The "s" sortable pattern gives six numeric parts, as in YYYY-MM-DDThh:mm:ss. That is the
        /// exact shape the MPPDate branch of getInnerText splits on '-', 'T' and ':' when it reads
        /// a date back.
        /// </summary>
        private static String mDateExportFormat = "s";
        /// <summary>
        /// On export this value becomes the root's xmlns attribute. Import(Stream) declares a local
        /// of the same name that hides this field, so reading uses the namespace found in the
        /// loaded file.
        /// </summary>
        private String xmlNS = "http://schemas.microsoft.com/project"; 
        private static String mTimeExportFormat = "T";
        /// <summary>
        /// The working XML document. Import(Stream) replaces it with the parsed input, and
        /// ConstructXML replaces it with a freshly built export before every save.
        /// </summary>
        [NonSerialized()]
        private XmlDocument xDoc;
        /// <summary>
        /// The path used by the parameterless Import() and by Export/ExportAndSave. It stays null
        /// when the one-argument constructor is used, and those methods then throw
        /// ArgumentException.
        /// </summary>
        private string mXmlFile = null;
        /// <summary>
        /// The project model that imports write into and exports read from. It is set once by
        /// either constructor and never null afterwards.
        /// </summary>
        private MPPFile mMPP;

        /// <summary>
        /// Handed to every MPPDuration that getInnerText builds. readTasks sets it from a task's
        /// Estimated flag only around the Duration read, and resets it to false straight after.
        /// </summary>
        private bool estimate;
        /// <summary>
        /// Set by readDashboard when the input has a Dashboard element. Import then keeps the view
        /// name the dashboard chose instead of overwriting it with the Gantt chart name.
        /// </summary>
        private bool dashboardProject;
        /// <summary>
        /// Resolves the "msp" prefix for every XPath query during import, including inside
        /// getInnerText. It is created in Import(Stream) before any reader runs, and the readers
        /// fail without it.
        /// </summary>
        private XmlNamespaceManager nsmgr;
                
        /// <summary>
        /// Orders Task objects by ascending ID, for use with ArrayList.Sort or similar. The result
        /// is the difference of the IDs: IDs 3 and 7 give -4, so the first sorts earlier.
        /// </summary>
        public class TaskComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                Task tx = (Task)x;
                Task ty = (Task)y;
                return tx.ID - ty.ID;
            }
        }

        /// <summary>
        /// For file-based use: both the model and a non-empty path are required, and the path is
        /// kept for Import(), Export() and ExportAndSave.
        /// </summary>
        public XMLConvertor(MPPFile mMPPFile, String mXMLFileName)
        {
            if (mMPPFile == null)
            {
                throw new ArgumentNullException("mMPPFile");
            }
            if (String.IsNullOrEmpty(mXMLFileName))
            {
                throw new ArgumentNullException("mXMLFileName");
            }
            mMPP = mMPPFile;
            mXmlFile = mXMLFileName;
        }

        /// <summary>
        /// For stream or explicit-path use. Because no path is stored, Import() and Export() on an
        /// instance built this way throw ArgumentException.
        /// </summary>
        public XMLConvertor(MPPFile mMPPFile)
        {
            if (mMPPFile == null)
            {
                throw new ArgumentNullException("mMPPFile");
            }
            mMPP = mMPPFile;
        }

        /// <summary>
        /// Import file stream file name stored in private variable. Only for
        /// non dialog processing.
        /// </summary>
        /// <returns>Is Import successfullfy perfromed?</returns>
        public bool Import()
        {
            // Checked here as well as in the constructor, because the one-argument constructor
            // leaves the path null.
            if (String.IsNullOrEmpty(mXmlFile))
            {
                throw new ArgumentException(
                    "Invalid file name specified.",
                    "mXmlFile");
            }
            bool bReturn = false;
            // The stream is opened read-only and closed once Import(Stream) returns, even if
            // parsing throws.
            using (FileStream fs = new FileStream(mXmlFile, FileMode.Open, FileAccess.Read))
            {
                // All parsing happens in Import(Stream). That method either returns true or
                // throws, so this result is true whenever control gets here.
                bReturn = Import(fs);
            }
            return bReturn;
        }

        /// <summary>
        /// Imports file stream file name stored in parameter 
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>Is Import successfullfy perfromed?</returns>
        public bool Import(String fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(
                    "Invalid file name specified.",
                    "fileName");
            }
            bool bReturn = false;
            // The file is opened read-only, and disposal closes it even when parsing throws, so a
            // failed import leaves no open handle.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                bReturn = Import(fs);
            }
            return bReturn;
        }
        /// <summary>
        /// Imports file stream from Input stream
        /// </summary>
        /// <param name="stream">Stream to import from</param>
        /// <returns>Is Import successfullfy perfromed?</returns>
        public bool Import(Stream stream)
        {
            // Only set to true after every reader has finished. Parse errors and lookup failures
            // surface as exceptions, never as a false return.
            bool bReturn = false;

            // A write-only stream fails here before any state changes; xDoc and nsmgr are left as
            // they were.
            if (stream == null || !stream.CanRead)
            {
                throw new ArgumentException(
                    "Input stream is null or can't be read.",
                    "stream");
            }

            // Each import starts with a new document, so nothing from an earlier Import or
            // ConstructXML leaks into the XPath queries.
            xDoc = new XmlDocument();
            // With no resolver, DTDs and external entities named in the input are not fetched
            // while loading.
            xDoc.XmlResolver = null;
            // Malformed XML makes Load throw XmlException, which leaves Import(Stream) before any
            // reader has touched the model.
            xDoc.Load(stream);
            // Taking the URI from the document itself lets "msp:" queries match whatever default
            // namespace the root declares. This local hides the field of the same name.
            string xmlNS = xDoc.DocumentElement.NamespaceURI;
            // The prefix manager shares the document's name table, as XmlNamespaceManager requires
            // for efficient matching. It is stored in the field so every reader and getInnerText
            // can reach it.
            nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace("msp", xmlNS);

            XmlElement root = xDoc.DocumentElement;
            // Lookup tables shared between readers. mCUID maps calendar UID to MPXCalendar for
            // readResources, mRUIDs maps resource UID to Resource for readAssigments, and mTUID
            // records task UIDs seen. SortedList.Add throws on a duplicate key, so a file with two
            // calendars or two resources sharing a UID stops the import.
            SortedList mTUID = new SortedList();
            SortedList mRUID = new SortedList();
            SortedList mCUID = new SortedList();
            SortedList mRUIDs = new SortedList();
            // mFUID maps extended-attribute FieldID to FieldName, filled by readExtended and read
            // by readTasks to choose a value type. The readers below must keep this order. The
            // header sets the hours per day that duration parsing divides by, and the start and
            // finish dates that readTasks widens. Views must exist before the dashboard looks one
            // up by name, calendars before resources, and tasks and resources before assignments.
            SortedList mFUID = new SortedList();
            
            //Version and company and options
            readProjectHeader(mMPP, xDoc);
            
            //MetaData
            readExtended(mMPP, xDoc, mFUID);
            
            //Views (MS Project XML holds none; the dashboard names one of these)
            mMPP.AddDefaultViews();

            //Dashboard
            readDashboard(mMPP, xDoc);
            
            //Calendar
            readCalendars(mMPP, xDoc, mCUID);
            
            //Task
            readTasks(mMPP, xDoc, mTUID, mFUID);

            //Resource
            readResources(mMPP, xDoc, mCUID, mRUIDs);

            //Assignment
            readAssigments(mMPP, xDoc, mRUIDs);

            // Without a dashboard the default view is the localized Gantt chart name; a dashboard
            // keeps its own choice.
            if (!dashboardProject)
            {
                mMPP.DefaultViewName = mMPP.Lang.ValueForKey("kView_Gantt_Chart");
            }
            // The bottom pane shows the same view as the top pane after any import.
            mMPP.DefaultViewBottomName = mMPP.DefaultViewName;
            
            // Display state is reset to a single unfiltered pane that shows summary tasks and
            // hides external links, whatever state the model had before.
            mMPP.WindowSplit = false;
            mMPP.ProjectHeader.ShowSummaryTasks = true;
            mMPP.AutoFilterActive = false;
            mMPP.ProjectHeader.ShowExternalSuccessors = false;
            mMPP.ProjectHeader.ShowExternalPredecessors = false;
            // Reached only when every reader above completed without throwing.
            bReturn = true;
            return bReturn;
        }

        /// <summary>
        /// For each Assignment element, finds the task and resource by UID and attaches a new
        /// ResourceAssignment to the task, and also to the resource when that resource came from
        /// this import. It picks a calendar, copies the scalar fields, rebuilds TPD entries from
        /// the TimephasedData children, and adds the resource's name, initials and group to the
        /// task's lists. Tasks and resources must already be in the model.
        /// </summary>
        private void readAssigments(MPPFile mFile, XmlDocument mDoc, SortedList mRUIDs)
        {
            XmlNodeList allAssignments =
                mDoc.DocumentElement.SelectNodes(
                "//msp:Assignments/msp:Assignment",
                nsmgr);
            XmlNode node;
            XmlElement ele;
            // Assignments are processed in document order, and each one adds to its task's
            // resource lists, so the order of names in those lists follows the file.
            foreach (XmlNode itemNode in allAssignments)
            {
                node = itemNode;
                ele = (XmlElement)node;
                // A missing or non-numeric TaskUID or ResourceUID reads as 0 through
                // getInnerText's INT branch.
                int taskUniqueID = (int)getInnerText(mFile, ele, "TaskUID", GetFieldType.MPPType.INT);
                int resUniqueID = (int)getInnerText(mFile, ele, "ResourceUID", GetFieldType.MPPType.INT);
                MPXCalendar resCal = null;
                // readResources never adds a resource for UID 0, so an assignment naming UID 0
                // finds a resource only if the model already held one before this import.
                Resource r = mFile.getResourceByUniqueID(resUniqueID);
                Task t = mFile.getTaskByUniqueID(taskUniqueID);
                ResourceAssignment ra;
                // With a resource, the assignment is bound to it. Without one, an assignment with
                // no resource is created, and the name, initials, group and interval steps at the
                // end are skipped.
                if (r != null)
                {
                    ra = t.addResourceAssignment(r);
                }
                else
                {
                    ra = t.addResourceAssignment();
                }
                // Flags the task as having at least one assignment; it is set every time and never
                // cleared here.
                t.Assignment = new MPPBool(mFile, true);
                // This UID is replaced below by the UID of each TimephasedData child.
                // writeAssignments writes the assignment's own UID into every child, so a file
                // from this program gives the same value.
                ra.AssignmentUniqueID = (int)getInnerText(mFile, ele, "UID", GetFieldType.MPPType.INT);
                ra.ResourceUniqueID = resUniqueID;
                // Only resources created by this import are in mRUIDs. For those, the assignment
                // is also registered on the resource, and a work resource's own calendar, if any,
                // is used.
                if (mRUIDs.Contains(ra.ResourceUniqueID))
                {
                    r.addResourceAssignment(ra);
                    if (r.Type.ResourceType == MPPResourceTypeEnum.WORK)
                    {
                        resCal = r.ResourceCalendar;
                        if (resCal != null)
                        {
                            resCal.ParentFile = mFile;
                        }
                    }
                }
                // Material and cost resources, work resources without a calendar, and assignments
                // without a resource all fall back to the project calendar.
                if (resCal == null)
                {
                    resCal = mFile.GetProjectCalendar();
                    resCal.ParentFile = mFile;
                }
                
                // Every field below goes through getInnerText, so a missing element gives zero
                // cost, zero work or a DateTime.MinValue date rather than null.
                ra.ActualCost = (MPPCost)getInnerText(mFile, ele, "ActualCost", GetFieldType.MPPType.MPPCost);
                ra.ActualFinish = (MPPDate)getInnerText(mFile, ele, "ActualFinish", GetFieldType.MPPType.MPPDate);
                ra.ActualStart = (MPPDate)getInnerText(mFile, ele, "ActualStart", GetFieldType.MPPType.MPPDate);
                ra.ActualWork = (MPPWork)getInnerText(mFile, ele, "ActualWork", GetFieldType.MPPType.MPPWork);
                ra.Cost = (MPPCost)getInnerText(mFile, ele, "Cost", GetFieldType.MPPType.MPPCost);
                ra.Calendar = resCal;
                ra.Delay = (MPPDuration)getInnerText(mFile, ele, "Delay", GetFieldType.MPPType.MPPDuration);
                ra.Finish = (MPPDate)getInnerText(mFile, ele, "Finish", GetFieldType.MPPType.MPPDate);
                ra.LinkedFields = (MPPBool)getInnerText(mFile, ele, "LinkedFields", GetFieldType.MPPType.MPPBool);
                ra.Notes = (string)getInnerText(mFile, ele, "Notes", GetFieldType.MPPType.STRING);
                ra.OvertimeWork = (MPPWork)getInnerText(mFile, ele, "OvertimeWork", GetFieldType.MPPType.MPPWork);
                // The element name "PeekUnits" is the one writeAssignments emits, so a round trip
                // finds it. The value is kept as read, with no scaling.
                ra.AssignmentPeakUnits = (decimal)getInnerText(mFile, ele, "PeekUnits", GetFieldType.MPPType.DECIMAL);
                ra.Start = (MPPDate)getInnerText(mFile, ele, "Start", GetFieldType.MPPType.MPPDate);
                ra.Units = (MPPPercent)getInnerText(mFile, ele, "Units", GetFieldType.MPPType.MPPPercent);
                // Units arrives as a fraction and is stored as a percent: "0.5" becomes 0.5, then
                // 50. If PeekUnits was missing or 0, the following step takes this 50 as the peak.
                ra.Units.Percent = ra.Units.Percent * new decimal(100);
                // MS Project writes no peak of an assignment: as the .mpp readers do, it is the units.
                if (ra.AssignmentPeakUnits == 0)
                    ra.AssignmentPeakUnits = ra.Units.Percent;
                ra.Work = (MPPWork)getInnerText(mFile, ele, "Work", GetFieldType.MPPType.MPPWork);
                ra.WorkContour = (MPPWorkContour)getInnerText(mFile, ele, "WorkContour", GetFieldType.MPPType.MPPWorkContour);
                ra.Created = (MPPDate)getInnerText(mFile, ele, "CreationDate", GetFieldType.MPPType.MPPDate);
                ra.BaselineStart = (MPPDate)getInnerText(mFile, ele, "BaselineStart", GetFieldType.MPPType.MPPDate);
                ra.BaselineWork = (MPPWork)getInnerText(mFile, ele, "BaselineWork", GetFieldType.MPPType.MPPWork);
                ra.BaselineFinish = (MPPDate)getInnerText(mFile, ele, "BaselineFinish", GetFieldType.MPPType.MPPDate);
                ra.BaselineCost = (MPPCost)getInnerText(mFile, ele, "BaselineCost", GetFieldType.MPPType.MPPCost);
                //Create timephased data
                XmlNodeList alltimephasedata = ele.SelectNodes("msp:TimephasedData", nsmgr);
                // The extremes make the first TimephasedData set both bounds. With no children
                // they stay at the extremes, which is why the interval markers below are added
                // only when Count is above zero.
                DateTime start = DateTime.MaxValue;
                DateTime finish = DateTime.MinValue;
                foreach (XmlNode timephasedata in alltimephasedata)
                {
                    XmlElement xtimephaseddata = (XmlElement)timephasedata;
                    // Each child carries its own Type, UID, Start, Finish, Value and Unit. Only
                    // the dates and the Value become part of the TPD.
                    int tpType = (int)getInnerText(mFile, xtimephaseddata, "Type", GetFieldType.MPPType.INT);
                    ra.AssignmentUniqueID = (int)getInnerText(mFile, xtimephaseddata, "UID", GetFieldType.MPPType.INT);
                    MPPDate tpStart = (MPPDate)getInnerText(mFile, xtimephaseddata, "Start", GetFieldType.MPPType.MPPDate);
                    MPPDate tpFinish = (MPPDate)getInnerText(mFile, xtimephaseddata, "Finish", GetFieldType.MPPType.MPPDate);
                    String tpValue = (string)getInnerText(mFile, xtimephaseddata, "Value", GetFieldType.MPPType.STRING);
                    // The Value duration becomes whole minutes: "PT7H30M0S" gives 7*60 + 30 = 450.
                    int value = (int)getValueInMinutes(tpValue);
                    int unit = (int)getInnerText(mFile, xtimephaseddata, "Unit", GetFieldType.MPPType.INT);
                    // The parsed minutes are passed as both of the first two arguments. The
                    // remaining arguments are fixed, with the assignment's calendar, the
                    // assignment itself and its resource attached.
                    TPD tpd = new TPD(
                        value,
                        value, 
                        0, 
                        tpStart,
                        tpFinish, 
                        0, 
                        1, 
                        true, 
                        ra.Calendar,
                        ra, 
                        ra.Resource);
                    // Entries are appended in document order; CalculateTPDFinishDates is run on
                    // this list before export.
                    ra.TPDList.Add(tpd);
                    // MPPDate converts to DateTime for comparison. This tracks the earliest start
                    // and the latest finish across all children, so the span covers gaps between
                    // entries.
                    if ((DateTime)tpStart < start) 
                    {
                        start = (DateTime)tpStart;
                    }
                    if ((DateTime)tpFinish > finish)
                    {
                        finish = (DateTime)tpFinish;
                    }
                }
                // Only an assignment with a resource adds that resource to the task's name,
                // initials and group lists.
                if (r != null)
                {
                    // The label shown next to the resource name. A work resource at 100 percent
                    // gets none, and at 50 percent it gets Units.ToString(). A material resource
                    // at 300 percent with label "kg" gets "3 kg", because 300/100 = 3 and a
                    // non-empty label is appended after a space.
                    String tUnits = r.IsWork() ? ra.Units.Percent == new decimal(100) ? "" : ra.Units.ToString() :
                        ((ra.Units.Percent / new decimal(100)).ToString() + (r.MaterialLabel != String.Empty ? " " + r.MaterialLabel : ""));
                    // Initials and group are added with empty values; only names carry a units
                    // label.
                    t.ResourceNames.Add(r.Name, tUnits);
                    t.ResourceInitials.Add(r.Initials, "");
                    t.ResourceGroup.Add(r.Group, "");
                    // Start and finish markers spanning all of the assignment's timephased rows go
                    // into the resource's interval list. writeAssignments later queries that list
                    // with GetIntervalPeak.
                    if (alltimephasedata.Count > 0)
                    {
                        ResourceIntervalItem sitem = new ResourceIntervalItem(start, 1, IntervalItemTypes.Start, false);
                        ResourceIntervalItem fitem = new ResourceIntervalItem(finish, 1, IntervalItemTypes.Finish, false);
                        r.TPDList.m_IntervalItems.Add(sitem);
                        r.TPDList.m_IntervalItems.Add(fitem);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a "PT{hours}H{minutes}M..." duration into minutes, as in "PT480H0M0S" = 480*60 + 0
        /// = 28800. Empty text or text with no H gives 0. Text with an H but no later M makes
        /// Substring throw.
        /// </summary>
        private double getValueInMinutes(String value)
        {
            //"PT480H0M0S"
            if (value == "")
            {
                // An empty Value means no work in that period.
                return 0;
            }
            // Every "PT" is removed, not just a leading one, leaving "480H0M0S" in the example.
            value = value.Replace("PT", "");
            // The hours end at the first H; without one the text is not in this form and counts as
            // 0.
            int endh = value.IndexOf("H");
            if (endh == -1)
            {
                return 0;
            }
            // The search for M starts at the H, so it finds the minutes marker.
            int endm = value.IndexOf("M", endh);
            double ret = Convert.ToDouble(value.Substring(0, endh)) * 60;
            // The minutes are the digits between H and M: "0" in the example, adding nothing.
            ret += Convert.ToDouble(value.Substring(endh + 1, (endm - (endh + 1))));
            return ret;
        }

        /// <summary>
        /// Creates one Resource per Resource element, skipping UID 0, and links it to a calendar
        /// through the calendar table. It copies the fields and records each resource in mRUIDs for
        /// readAssigments. Calendars must be read first.
        /// </summary>
        private void readResources(MPPFile mFile, XmlDocument mDoc, SortedList mCUIDs, SortedList mRUIDs)
        {
            XmlNodeList alResources = null;
            alResources = mDoc.DocumentElement.SelectNodes("//msp:Resources/msp:Resource", nsmgr);

            foreach (XmlNode item in alResources)
            {
                var curElement = (XmlElement)item;
                //Add resource
                int uuid = (int)getInnerText(mFile, curElement, "UID", GetFieldType.MPPType.INT);
                // writeResources always emits a blank resource with UID 0 first, and skipping it
                // keeps re-imports from gaining that placeholder. Elements whose UID is missing or
                // not numeric also read as 0 and are skipped.
                if (uuid == 0)
                {
                    continue;
                }
                // The resource is created before the calendar lookup, so it exists in the model
                // even if a later field read throws.
                Resource r = mFile.addResource();
                int calUUID = (int)getInnerText(mFile, curElement, "CalendarUID", GetFieldType.MPPType.INT);
                MPXCalendar mpxCalendar;
                // A missing CalendarUID reads as 0. writeResources writes no CalendarUID for real
                // resources, so files from this program take the project calendar.
                if (mCUIDs.ContainsKey(calUUID))
                {
                    // Same result as the indexer: the calendar registered under that UID by
                    // readCalendars.
                    mpxCalendar = (MPXCalendar)mCUIDs.GetByIndex(mCUIDs.IndexOfKey(calUUID));
                    mpxCalendar.ParentFile = mFile;
                }
                else
                {
                    mpxCalendar = mFile.GetProjectCalendar();
                    mpxCalendar.ParentFile = mFile;
                }
                // The resource stores its base calendar by name, not by reference.
                r.BaseCalendar = mpxCalendar.Name;
                // Read again rather than reusing uuid; both come from the same element, so the
                // values are equal.
                r.UniqueID = (int)getInnerText(mFile, curElement, "UID", GetFieldType.MPPType.INT);
                r.ID = (int)getInnerText(mFile, curElement, "ID", GetFieldType.MPPType.INT);
                r.Name = (string)getInnerText(mFile, curElement, "Name", GetFieldType.MPPType.STRING);
                // "1" gives a work resource and any other value a material one. The cost flag read
                // next then overrides both.
                r.Type = (MPPResourceType)getInnerText(mFile, curElement, "Type", GetFieldType.MPPType.MPPResourceType);
                if (((MPPBool)getInnerText(mFile, curElement, "IsCostResource", GetFieldType.MPPType.MPPBool)).Bool)
                    r.Type = new MPPResourceType(mFile, MPPResourceTypeEnum.COST);
                // IsNull and the other MPPBool flags are true only for the exact text "1".
                r.IsNull = ((MPPBool)(getInnerText(mFile, curElement, "IsNull", GetFieldType.MPPType.MPPBool))).Bool;
                r.Initials = (string)getInnerText(mFile, curElement, "Initials", GetFieldType.MPPType.STRING);
                r.Phonetics = (string)getInnerText(mFile, curElement, "Phonetics", GetFieldType.MPPType.STRING);
                r.MaterialLabel = (string)getInnerText(mFile, curElement, "MaterialLabel", GetFieldType.MPPType.STRING);
                r.Code = (string)getInnerText(mFile, curElement, "Code", GetFieldType.MPPType.STRING);
                r.Group = (string)getInnerText(mFile, curElement, "Group", GetFieldType.MPPType.STRING);
                r.Workgroup = (MPPWorkgroup)getInnerText(mFile, curElement, "WorkGroup", GetFieldType.MPPType.MPPWorkgroup);
                r.EmailAddress = (string)getInnerText(mFile, curElement, "EmailAddress", GetFieldType.MPPType.STRING);
                r.Hyperlink = (string)getInnerText(mFile, curElement, "Hyperlink", GetFieldType.MPPType.STRING);
                r.HyperlinkAddress = (string)getInnerText(mFile, curElement, "HyperlinkAddress", GetFieldType.MPPType.STRING);
                r.HyperlinkSubAddress = (string)getInnerText(mFile, curElement, "HyperlinkSubAddress", GetFieldType.MPPType.STRING);
                r.MaxUnits = (MPPPercent)getInnerText(mFile, curElement, "MaxUnits", GetFieldType.MPPType.MPPPercent);
                // MaxUnits arrives as a fraction, for example 1.00, and is stored as a percent,
                // 100. PeakUnits below is scaled the same way.
                r.MaxUnits.Percent = r.MaxUnits.Percent * new decimal(100);
                // PeakUnits gets the same fraction-to-percent scaling as MaxUnits: "1.5" becomes
                // 150.
                r.Peak = (MPPPercent)getInnerText(mFile, curElement, "PeakUnits", GetFieldType.MPPType.MPPPercent);
                r.Peak.Percent = r.Peak.Percent * new decimal(100);
                r.Overallocated = (MPPBool)getInnerText(mFile, curElement, "OverAllocated", GetFieldType.MPPType.MPPBool);
                r.AvailableFrom = (MPPDate)getInnerText(mFile, curElement, "AvailableFrom", GetFieldType.MPPType.MPPDate);
                r.AvailableTo = (MPPDate)getInnerText(mFile, curElement, "AvailableTo", GetFieldType.MPPType.MPPDate);
                r.Start = (MPPDate)getInnerText(mFile, curElement, "Start", GetFieldType.MPPType.MPPDate);
                r.Finish = (MPPDate)getInnerText(mFile, curElement, "Finish", GetFieldType.MPPType.MPPDate);
                r.CanLevel = (MPPBool)getInnerText(mFile, curElement, "CanLevel", GetFieldType.MPPType.MPPBool);
                r.AccrueAt = (MPPAccrueAt)getInnerText(mFile, curElement, "AccrueAt", GetFieldType.MPPType.MPPAccrueAt);
                r.Work = (MPPWork)getInnerText(mFile, curElement, "Work", GetFieldType.MPPType.MPPWork);
                r.RegularWork = (MPPWork)getInnerText(mFile, curElement, "RegularWork", GetFieldType.MPPType.MPPWork);
                r.OvertimeWork = (MPPWork)getInnerText(mFile, curElement, "OvertimeWork", GetFieldType.MPPType.MPPWork);
                r.ActualWork = (MPPWork)getInnerText(mFile, curElement, "ActualWork", GetFieldType.MPPType.MPPWork);
                r.RemainingWork = (MPPWork)getInnerText(mFile, curElement, "RemainingWork", GetFieldType.MPPType.MPPWork);
                r.RemainingOvertimeWork = (MPPWork)getInnerText(mFile, curElement, "RemainingOvertimeWork", GetFieldType.MPPType.MPPWork);
                // PercentWorkComplete is kept as read, with no scaling, unlike MaxUnits and
                // PeakUnits.
                r.PercentWorkComplete = (MPPPercent)getInnerText(mFile, curElement, "PercentWorkComplete", GetFieldType.MPPType.MPPPercent);
                r.StandardRate = (MPPRate)getInnerText(mFile, curElement, "StandardRate", GetFieldType.MPPType.MPPRate);
                r.Cost = (MPPCost)getInnerText(mFile, curElement, "Cost", GetFieldType.MPPType.MPPCost);
                r.OvertimeRate = (MPPRate)getInnerText(mFile, curElement, "OvertimeRate", GetFieldType.MPPType.MPPRate);
                r.OvertimeCost = (MPPCost)getInnerText(mFile, curElement, "OvertimeCost", GetFieldType.MPPType.MPPCost);
                r.CostPerUse = (MPPCost)getInnerText(mFile, curElement, "CostPerUse", GetFieldType.MPPType.MPPCost);
                r.ActualCost = (MPPCost)getInnerText(mFile, curElement, "ActualCost", GetFieldType.MPPType.MPPCost);
                r.ActualOvertimeCost = (MPPCost)getInnerText(mFile, curElement, "ActualOvertimeCost", GetFieldType.MPPType.MPPCost);
                r.RemainingCost = (MPPCost)getInnerText(mFile, curElement, "RemainingCost", GetFieldType.MPPType.MPPCost);
                r.RemainingOvertimeCost = (MPPCost)getInnerText(mFile, curElement, "RemainingOvertimeCost", GetFieldType.MPPType.MPPCost);
                r.WorkVariance = (MPPWork)getInnerText(mFile, curElement, "WorkVariance", GetFieldType.MPPType.MPPWork);
                r.CostVariance = (MPPCost)getInnerText(mFile, curElement, "CostVariance", GetFieldType.MPPType.MPPCost);
                r.SV = (MPPCost)getInnerText(mFile, curElement, "SV", GetFieldType.MPPType.MPPCost);
                r.CV = (MPPCost)getInnerText(mFile, curElement, "CV", GetFieldType.MPPType.MPPCost);
                r.ACWP = (MPPCost)getInnerText(mFile, curElement, "ACWP", GetFieldType.MPPType.MPPCost);
                // The project name comes from the header already read, not from this element.
                r.Project = mFile.ProjectHeader.ProjectTab;
                r.Notes = (string)getInnerText(mFile, curElement, "Notes", GetFieldType.MPPType.STRING);
                r.BCWS = (MPPCost)getInnerText(mFile, curElement, "BCWS", GetFieldType.MPPType.MPPCost);
                r.BCWP = (MPPCost)getInnerText(mFile, curElement, "BCWP", GetFieldType.MPPType.MPPCost);
                r.Inactive = (MPPBool)getInnerText(mFile, curElement, "IsInactive", GetFieldType.MPPType.MPPBool);
                r.Generic = (MPPBool)getInnerText(mFile, curElement, "IsGeneric", GetFieldType.MPPType.MPPBool);
                r.BookingType = (MPPBookingType)getInnerText(mFile, curElement, "BookingType", GetFieldType.MPPType.MPPBookingType);
                r.ActualWorkProtected = (MPPWork)getInnerText(mFile, curElement, "ActualWorkProtected", GetFieldType.MPPType.MPPWork);
                r.ActualOvertimeWorkProtected = (MPPWork)getInnerText(mFile, curElement, "ActualOvertimeWorkProtected", GetFieldType.MPPType.MPPWork);
                r.ActualOvertimeWork = (MPPWork)getInnerText(mFile, curElement, "ActualOvertimeWork", GetFieldType.MPPType.MPPWork);
                r.Created = (MPPDate)getInnerText(mFile, curElement, "CreationDate", GetFieldType.MPPType.MPPDate);
                // The table key is the resource UID. A second resource with the same UID makes
                // SortedList.Add throw ArgumentException and ends the import.
                mRUIDs.Add(r.UniqueID, r);
            }
        }

        /// <summary>
        /// Creates one MPXCalendar per Calendar element and records each in the model and in mCUIDs
        /// by UID. Week days and working times in the element are not copied; a base calendar holds
        /// whatever addDefaultBaseCalendar gives it.
        /// </summary>
        private void readCalendars(MPPFile mFile, XmlDocument mDoc, SortedList mCUIDs)
        {
            // The "//" query finds Calendar elements anywhere under a Calendars element, in
            // document order.
            XmlNodeList allCals = mDoc.DocumentElement.SelectNodes("//msp:Calendars/msp:Calendar", nsmgr);
            foreach (XmlNode item in allCals)
            {
                var curEle = (XmlElement)item;
                // A missing BaseCalendarUID reads as 0, which the test below treats as a base
                // calendar.
                int baseUUid = (int)getInnerText(mFile, curEle, "BaseCalendarUID", GetFieldType.MPPType.INT);
                MPXCalendar cal;
                // A base calendar names no base: -1 in this program's export, 0 in MS Project's.
                if (baseUUid <= 0)
                {
                    // Every base calendar in the file, whatever its name, starts from the model's
                    // default base calendar.
                    cal = mFile.addDefaultBaseCalendar();
                    cal.ParentFile = mFile;
                }
                else
                {
                    // A calendar on a base (a resource's) takes its working time from the base,
                    // as the .mpp readers build resource calendars.
                    cal = mFile.addResourceCalendar(baseUUid);
                    cal.ParentFile = mFile;
                    // Each Exceptions child adds one exception to the calendar through
                    // addCalendarException.
                    XmlNodeList allCalExp = curEle.SelectNodes("msp:Exceptions", nsmgr);
                    foreach (XmlNode item2 in allCalExp)
                    {
                        var curEle2 = (XmlElement)item2;
                        cal.addCalendarException();
                    }
                }
                // UID and name are set after the calendar is created, since the table below is
                // keyed by the UID.
                cal.UniqueID = (int)getInnerText(mFile, curEle, "UID", GetFieldType.MPPType.INT);
                cal.Name = (string)getInnerText(mFile, curEle, "Name", GetFieldType.MPPType.STRING);
                // A duplicate UID makes mCUIDs.Add throw after the calendar has already been added
                // to the model's list.
                mFile.Calendars.Add(cal);
                mCUIDs.Add(cal.UniqueID, cal);
            }
        }

        /// <summary>
        /// Reads the project-level elements that are direct children of the root into the header,
        /// currency, default and option settings. It runs first because later readers depend on the
        /// project name, the hours per day and the start and finish dates it sets.
        /// </summary>
        private void readProjectHeader(MPPFile mFile, XmlDocument mDoc)
        {
            // Every lookup here is a direct child of the root, so nested elements with the same
            // names are not picked up.
            var curElement = mDoc.DocumentElement;

            // The project name becomes the header tab. readTasks copies it to task 0 and
            // readResources to each resource.
            mFile.ProjectHeader.ProjectTab = (string)getInnerText(mFile, curElement, "Name", GetFieldType.MPPType.STRING);

            // This is a placeholder; the method ends by replacing it with the file's CurrentDate,
            // or DateTime.MinValue if that element is missing.
            mFile.ProjectHeader.CurrentDate = DateTime.Now;
            // Comments are cleared, not read.
            mFile.ProjectHeader.Comments = null;
            mFile.ProjectHeader.Subject = (string)getInnerText(mFile, curElement, "Subject", GetFieldType.MPPType.STRING);
            mFile.ProjectHeader.Category = (string)getInnerText(mFile, curElement, "Category", GetFieldType.MPPType.STRING);
            mFile.ProjectHeader.Company = (string)getInnerText(mFile, curElement, "Company", GetFieldType.MPPType.STRING);
            mFile.ProjectHeader.Manager = (string)getInnerText(mFile, curElement, "Manager", GetFieldType.MPPType.STRING);
            mFile.ProjectHeader.Author = (string)getInnerText(mFile, curElement, "Author", GetFieldType.MPPType.STRING);

            // Missing dates become DateTime.MinValue. readTasks treats a header date with a year
            // before 1980 as unset and replaces it from the tasks.
            mFile.ProjectHeader.DateCreated = (DateTime)((MPPDate)getInnerText(mFile, curElement, "CreationDate", GetFieldType.MPPType.MPPDate));
            mFile.ProjectHeader.DateLastUpdated = (DateTime)((MPPDate)getInnerText(mFile, curElement, "LastSaved", GetFieldType.MPPType.MPPDate));
            // Read as an integer; writeProjectheader always writes "1" here.
            mFile.ProjectHeader.ScheduleFrom = (int)getInnerText(mFile, curElement, "ScheduleFromStart", GetFieldType.MPPType.INT);
            mFile.ProjectHeader.StartDate = (DateTime)(MPPDate)getInnerText(mFile, curElement, "StartDate", GetFieldType.MPPType.MPPDate);
            mFile.ProjectHeader.FinishDate = (DateTime)((MPPDate)getInnerText(mFile, curElement, "FinishDate", GetFieldType.MPPType.MPPDate));
            // FYStartDate is stored as an integer fiscal-year setting, and the same number is
            // written back on export.
            mFile.ProjectHeader.FiscalYear = (int)getInnerText(mFile, curElement, "FYStartDate", GetFieldType.MPPType.INT);
            //Currency and code always sent
            mFile.CurrencySettings.CurrencyDigits = (int)getInnerText(mFile, curElement, "CurrencyDigits", GetFieldType.MPPType.INT);
            // Symbol and position are read before UpdateCurrencyFormat, which needs all three
            // currency values.
            mFile.CurrencySettings.CurrencySymbol = (string)getInnerText(mFile, curElement, "CurrencySymbol", GetFieldType.MPPType.STRING);
            mFile.CurrencySettings.SymbolPosition = (int)getInnerText(mFile, curElement, "CurrencySymbolPosition", GetFieldType.MPPType.INT);
            // Rebuilds the currency format from the three values just set.
            mFile.UpdateCurrencyFormat();
            
            // The project calendar name is fixed; writeProjectheader turns "Standard" back into
            // CalendarUID "1".
            mFile.ProjectHeader.Calendar = "Standard";

            // Read as a raw string so that number parsing can use the invariant culture below.
            String overRT = (string)getInnerText(mFile, curElement, "DefaultOvertimeRate", GetFieldType.MPPType.STRING);
            // The rate is parsed from "0" in place of an empty string when the element is missing.
            if (overRT == "")
            {
                overRT = "0";
            }
            // Currency style with exponents allowed: "12.5" gives 12.5 and "1E2" gives 100. Text
            // that is not numeric makes double.Parse throw.
            mFile.DefaultSettings.setDefaultOvertimeRate = new MPXRate(double.Parse(overRT, NumberStyles.Currency | NumberStyles.AllowExponent, CultureInfo.InvariantCulture), 1);
            String stdRT = (string)getInnerText(mFile, curElement, "DefaultStandardRate", GetFieldType.MPPType.STRING);
            if (stdRT == "")
            {
                stdRT = "0";
            }
            // Same parsing and the same "0" fallback as the overtime rate above.
            mFile.DefaultSettings.setDefaultStandardRate = new MPXRate(double.Parse(stdRT, NumberStyles.Currency | NumberStyles.AllowExponent, CultureInfo.InvariantCulture), 1);
            // Both flags are true only for the exact text "1".
            mFile.DefaultSettings.setSplitInProgressTasks = 
                ((MPPBool)getInnerText(mFile, curElement, "SplitsInProgressTasks", GetFieldType.MPPType.MPPBool)).Bool;
            mFile.DefaultSettings.setUpdatingTaskStatusUpdatesResourceStatus = 
                ((MPPBool)getInnerText(mFile, curElement, "TaskUpdatesResource", GetFieldType.MPPType.MPPBool)).Bool;
            // Integer division: MinutesPerDay 480 gives 8 hours and 450 gives 7. A missing element
            // gives 0, and getInnerText's duration branch divides by this value.
            mFile.DefaultSettings.DefaultHoursInDay = (int) getInnerText(mFile, curElement, "MinutesPerDay", GetFieldType.MPPType.INT) / 60;
            // MinutesPerWeek 2400 gives 40 hours.
            mFile.DefaultSettings.DefaultHoursInWeek = (int)getInnerText(mFile, curElement, "MinutesPerWeek", GetFieldType.MPPType.INT) / 60;

            //Durations and Units sent and the week start day
            TimeUnitsEnum mDurationUnits = TimeUnitsEnum.DAYS;
            // The options are rebuilt with work in hours and duration in days, whatever the file
            // says. writeProjectheader writes these back as WorkFormat 2 and DurationFormat 7.
            TimeUnitsEnum mWorkUnits = TimeUnitsEnum.HOURS;
            // This replaces the model's whole Options object, dropping any edit or schedule
            // options set before import.
            mFile.Options = new Options(new OptionsSchedule(mWorkUnits, mDurationUnits), new OptionsEdit());
            mFile.Options.Edit.TimeUnits_Days = 2;
            
            // Stored as the plain integer from the file.
            mFile.ProjectHeader.WeekStartDay = (int)getInnerText(mFile, curElement, "WeekStartDay", GetFieldType.MPPType.INT);

            //Status date and current
            mFile.ProjectHeader.DateStatus = (DateTime)((MPPDate)getInnerText(mFile, curElement, "StatusDate", GetFieldType.MPPType.MPPDate));
            // A missing or unparseable StatusDate becomes today at midnight, so the status date is
            // never MinValue after import.
            if (mFile.ProjectHeader.DateStatus == DateTime.MinValue)
            {
                mFile.ProjectHeader.DateStatus = DateTime.Today;
            }
            // No fallback here: a missing CurrentDate leaves DateTime.MinValue.
            mFile.ProjectHeader.CurrentDate = (DateTime)((MPPDate)getInnerText(mFile, curElement, "CurrentDate", GetFieldType.MPPType.MPPDate));
        }

        /// <summary>
        /// Builds the model's custom field tables, then records each ExtendedAttribute's FieldID
        /// and FieldName in the list passed in. When an Alias is present, it also renames the
        /// matching task custom field. Import passes mFUID here, which readTasks later uses to type
        /// the attribute values.
        /// </summary>
        private void readExtended(MPPFile mFile, XmlDocument mDoc, SortedList mCUID)
        {
            // Creates the custom fields before they are looked up by ID below.
            CustomField.CreateCustomFields(mFile);
            // Attribute definitions are found anywhere under an ExtendedAttributes element.
            XmlNodeList allExtendedAttribute =
                mDoc.DocumentElement.SelectNodes(
                "//msp:ExtendedAttributes/msp:ExtendedAttribute",
                nsmgr);
            // The list is emptied first, so it holds only this document's definitions.
            mCUID.Clear();
            foreach (XmlNode item in allExtendedAttribute)
            {
                var curElement = (XmlElement)item;
                // A missing FieldID reads as 0; two such definitions would collide in the Add at
                // the end.
                int fieldId = (int)getInnerText(mFile, curElement, "FieldID", GetFieldType.MPPType.INT);
                string fieldName = (string)getInnerText(mFile, curElement, "FieldName", GetFieldType.MPPType.STRING);
                // Only the presence of Alias matters here; its text is read through getInnerText.
                XmlNode alias = curElement.SelectSingleNode("msp:Alias", nsmgr);
                if (alias != null)
                {
                    string aliasTxt = (string)getInnerText(mFile, curElement, "Alias", GetFieldType.MPPType.STRING);
                    // The low 16 bits select the field: 0x0B400033 & 0xFFFF = 0x33.
                    int pseudoId = fieldId & 0xffff;
                    CustomField pureCustomField = null;
                    // Only task custom and task enterprise-extra fields are renamed. An alias for
                    // any other kind of field is recorded but has no effect.
                    if (mFile.Task_Custom_Fields.Contains(pseudoId))
                    {
                        pureCustomField = (CustomField)mFile.Task_Custom_Fields[pseudoId];
                    }
                    else if (mFile.Task_Enterprise_Extra_Fields.Contains(pseudoId))
                    {
                        pureCustomField = (CustomField)mFile.Task_Enterprise_Extra_Fields[pseudoId];
                    }
                    if (pureCustomField != null)
                    {
                        pureCustomField.Name = aliasTxt;
                    }
                }
                // Duplicate FieldIDs make SortedList.Add throw.
                mCUID.Add(fieldId, fieldName);
            }
        }

        /// <summary>
        /// Creates one Task per Task element in document order. Each task gets its IDs and outline
        /// levels adjusted, its fields copied, the project dates widened and its notes turned into
        /// RTF. The first predecessor link and any extended attribute values are applied, and the
        /// task is registered in the model's UID and ID lookups. The header and the
        /// extended-attribute table must already be read.
        /// </summary>
        private void readTasks(MPPFile mFile, XmlDocument mDoc, SortedList mTUID, SortedList mFUID)
        {
            // Tasks are processed in document order; that order decides the ID shift below and
            // which earlier tasks exist when links are made.
            XmlNodeList allTasks = mDoc.DocumentElement.SelectNodes("//msp:Tasks/msp:Task", nsmgr);
            XmlNodeList allExtended = null;
            // Both lookups are replaced, discarding any entries from before this import.
            mFile.TasksUniqueIDs = new SortedList();
            mFile.TasksIDs = new SortedList();
            // plusUUids is an outline-level offset and plusIDs is a running ID offset. Both
            // persist across iterations, so one early task changes every task after it.
            int plusUUids = 0;
            int plusIDs = 0;
            foreach (XmlNode item in allTasks)
            {
                var curElement = (XmlElement)item;
                allExtended = curElement.SelectNodes("msp:ExtendedAttribute", nsmgr);
                Task t = mFile.addTask();
                // A missing UID reads as 0, which is the UID of the project summary task.
                t.UniqueID = (int)getInnerText(mFile, curElement, "UID", GetFieldType.MPPType.INT);
                t.ID = (int)getInnerText(mFile, curElement, "ID", GetFieldType.MPPType.INT);
                // Each task with ID 0 but a non-zero UID raises the offset, and that task and
                // every later one shift by the running count. A file whose first real task has ID
                // 0 gets IDs 1, 2, 3 instead of 0, 1, 2.
                if (t.ID == 0 && t.UniqueID != 0)
                {
                    plusIDs++;
                }
                // The offset is applied to every task, including those read before it became
                // non-zero.
                t.ID += plusIDs;
                // The file's UID and the shifted ID are kept as the task's original UID and
                // visible ID.
                t.OldUniqueID = t.UniqueID;
                t.VisibleID = t.ID;
                t.Name = (string)getInnerText(mFile, curElement, "Name", GetFieldType.MPPType.STRING);
                t.Type = (MPPTaskType)getInnerText(mFile, curElement, "Type", GetFieldType.MPPType.MPPTaskType);
                t.IsNull = (bool)((MPPBool)getInnerText(mFile, curElement, "IsNull", GetFieldType.MPPType.MPPBool));
                t.Created = (MPPDate)getInnerText(mFile, curElement, "CreateDate", GetFieldType.MPPType.MPPDate);
                t.Contact = (string)getInnerText(mFile, curElement, "Contact", GetFieldType.MPPType.STRING);
                t.WBS = (string)getInnerText(mFile, curElement, "WBS", GetFieldType.MPPType.STRING);
                t.OutlineNumber = (string)getInnerText(mFile, curElement, "OutlineNumber", GetFieldType.MPPType.STRING);
                t.OutlineLevel = (int)getInnerText(mFile, curElement, "OutlineLevel", GetFieldType.MPPType.INT);
                // Once any non-summary task is found at outline level 0, the offset is set to 1,
                // not incremented. From then on every task, including that one, is one level
                // deeper, so top-level tasks sit under task 0.
                if (t.OutlineLevel == 0 && t.UniqueID != 0)
                {
                    plusUUids = 1;
                }
                // Tasks read before the offset was set keep their file level.
                t.OutlineLevel += plusUUids;
                t.Priority = (int)getInnerText(mFile, curElement, "Priority", GetFieldType.MPPType.INT);
                t.Start = (MPPDate)getInnerText(mFile, curElement, "Start", GetFieldType.MPPType.MPPDate);
                t.Finish = (MPPDate)getInnerText(mFile, curElement, "Finish", GetFieldType.MPPType.MPPDate);
                // The project spans its tasks, as the other readers set it (a header date before
                // 1980 is unset): the file's StartDate may be later than its tasks' start.
                if (t.UniqueID >= 0 && !t.IsNull)
                {
                    // Only real tasks with non-negative UIDs widen the project span; a null row
                    // does not.
                    if (mFile.ProjectHeader.StartDate.Year < 1980 || t.Start.Date < mFile.ProjectHeader.StartDate)
                        mFile.ProjectHeader.StartDate = t.Start.Date;
                    if (mFile.ProjectHeader.FinishDate.Year < 1980 || t.Finish.Date > mFile.ProjectHeader.FinishDate)
                        mFile.ProjectHeader.FinishDate = t.Finish.Date;
                }
                // Work is read as hours. A missing element gives 0 through the MPPWork branch.
                t.Work = (MPPWork)getInnerText(mFile, curElement, "Work", GetFieldType.MPPType.MPPWork);
                t.Stop = (MPPDate)getInnerText(mFile, curElement, "Stop", GetFieldType.MPPType.MPPDate);
                t.Resume = (MPPDate)getInnerText(mFile, curElement, "Resume", GetFieldType.MPPType.MPPDate);
                t.EffortDriven = (MPPBool)getInnerText(mFile, curElement, "EffortDriven", GetFieldType.MPPType.MPPBool);
                t.Recurring = (MPPBool)getInnerText(mFile, curElement, "Recurring", GetFieldType.MPPType.MPPBool);
                t.Overallocated = (MPPBool)getInnerText(mFile, curElement, "OverAllocated", GetFieldType.MPPType.MPPBool);
                t.Milestone = (MPPBool)getInnerText(mFile, curElement, "Milestone", GetFieldType.MPPType.MPPBool);
                t.Summary = (MPPBool)getInnerText(mFile, curElement, "Summary", GetFieldType.MPPType.MPPBool);
                t.Critical = (MPPBool)getInnerText(mFile, curElement, "Critical", GetFieldType.MPPType.MPPBool);
                t.IsSubproject = (bool)((MPPBool)getInnerText(mFile, curElement, "IsSubproject", GetFieldType.MPPType.MPPBool));
                t.SubprojectName = (string)getInnerText(mFile, curElement, "SubprojectName", GetFieldType.MPPType.STRING);
                t.ExternalTask = (MPPBool)getInnerText(mFile, curElement, "ExternalTask", GetFieldType.MPPType.MPPBool);
                t.EarlyStart = (MPPDate)getInnerText(mFile, curElement, "EarlyStart", GetFieldType.MPPType.MPPDate);
                t.EarlyFinish = (MPPDate)getInnerText(mFile, curElement, "EarlyFinish", GetFieldType.MPPType.MPPDate);
                t.LateStart = (MPPDate)getInnerText(mFile, curElement, "LateStart", GetFieldType.MPPType.MPPDate);
                t.LateFinish = (MPPDate)getInnerText(mFile, curElement, "LateFinish", GetFieldType.MPPType.MPPDate);
                t.StartVariance = (MPPDurationVariance)getInnerText(mFile, curElement, "StartVariance", GetFieldType.MPPType.MPPDurationVariance);
                t.FinishVariance = (MPPDurationVariance)getInnerText(mFile, curElement, "FinishVariance", GetFieldType.MPPType.MPPDurationVariance);
                t.WorkVariance = (MPPWork)getInnerText(mFile, curElement, "WorkVariance", GetFieldType.MPPType.MPPWork);
                t.FreeSlack = (MPPDuration)getInnerText(mFile, curElement, "FreeSlack", GetFieldType.MPPType.MPPDuration);
                t.TotalSlack = (MPPDuration)getInnerText(mFile, curElement, "TotalSlack", GetFieldType.MPPType.MPPDuration);
                t.FixedCost = (MPPCost)getInnerText(mFile, curElement, "FixedCost", GetFieldType.MPPType.MPPCost);
                t.FixedCostAccrual = (MPPAccrueType)getInnerText(mFile, curElement, "FixedCostAccrual", GetFieldType.MPPType.MPPAccrueType);
                t.PercentComplete = (MPPPercent)getInnerText(mFile, curElement, "PercentComplete", GetFieldType.MPPType.MPPPercent);
                t.PercentWorkComplete = (MPPPercent)getInnerText(mFile, curElement, "PercentWorkComplete", GetFieldType.MPPType.MPPPercent);
                t.Cost = (MPPCost)getInnerText(mFile, curElement, "Cost", GetFieldType.MPPType.MPPCost);
                t.OvertimeCost = (MPPCost)getInnerText(mFile, curElement, "OvertimeCost", GetFieldType.MPPType.MPPCost);
                t.OvertimeWork = (MPPWork)getInnerText(mFile, curElement, "OvertimeWork", GetFieldType.MPPType.MPPWork);
                t.ActualStart = (MPPDate)getInnerText(mFile, curElement, "ActualStart", GetFieldType.MPPType.MPPDate);
                t.ActualFinish = (MPPDate)getInnerText(mFile, curElement, "ActualFinish", GetFieldType.MPPType.MPPDate);
                t.ActualDuration = (MPPDuration)getInnerText(mFile, curElement, "ActualDuration", GetFieldType.MPPType.MPPDuration);
                t.ActualCost = (MPPCost)getInnerText(mFile, curElement, "ActualCost", GetFieldType.MPPType.MPPCost);
                t.ActualOvertimeCost = (MPPCost)getInnerText(mFile, curElement, "ActualOvertimeCost", GetFieldType.MPPType.MPPCost);
                t.ActualWork = (MPPWork)getInnerText(mFile, curElement, "ActualWork", GetFieldType.MPPType.MPPWork);
                t.ActualOvertimeWork = (MPPWork)getInnerText(mFile, curElement, "ActualOvertimeWork", GetFieldType.MPPType.MPPWork);
                t.RegularWork = (MPPWork)getInnerText(mFile, curElement, "RegularWork", GetFieldType.MPPType.MPPWork);
                t.RemainingDuration = (MPPDuration)getInnerText(mFile, curElement, "RemainingDuration", GetFieldType.MPPType.MPPDuration);
                t.RemainingCost = (MPPCost)getInnerText(mFile, curElement, "RemainingCost", GetFieldType.MPPType.MPPCost);
                t.RemainingWork = (MPPWork)getInnerText(mFile, curElement, "RemainingWork", GetFieldType.MPPType.MPPWork);
                t.RemainingOvertimeCost = (MPPCost)getInnerText(mFile, curElement, "RemainingOvertimeCost", GetFieldType.MPPType.MPPCost);
                t.RemainingOvertimeWork = (MPPWork)getInnerText(mFile, curElement, "RemainingOvertimeWork", GetFieldType.MPPType.MPPWork);
                t.ACWP = (MPPCost)getInnerText(mFile, curElement, "ACWP", GetFieldType.MPPType.MPPCost);
                t.CV = (MPPCost)getInnerText(mFile, curElement, "CV", GetFieldType.MPPType.MPPCost);
                t.ConstraintType = (MPPConstraintType)getInnerText(mFile, curElement, "ConstraintType", GetFieldType.MPPType.MPPConstraintType);
                t.ConstraintDate = (MPPDate)getInnerText(mFile, curElement, "ConstraintDate", GetFieldType.MPPType.MPPDate);
                t.Deadline = (MPPDate)getInnerText(mFile, curElement, "Deadline", GetFieldType.MPPType.MPPDate);
                t.LevelAssignments = (MPPBool)getInnerText(mFile, curElement, "LevelAssignments", GetFieldType.MPPType.MPPBool);
                t.LevelingCanSplit = (MPPBool)getInnerText(mFile, curElement, "LevelingCanSplit", GetFieldType.MPPType.MPPBool);
                t.PreleveledStart = (MPPDate)getInnerText(mFile, curElement, "PreleveledStart", GetFieldType.MPPType.MPPDate);
                t.PreleveledFinish = (MPPDate)getInnerText(mFile, curElement, "PreleveledFinish", GetFieldType.MPPType.MPPDate);
                t.Hyperlink = (string)getInnerText(mFile, curElement, "Hyperlink", GetFieldType.MPPType.STRING);
                t.HyperlinkAddress = (string)getInnerText(mFile, curElement, "HyperlinkAddress", GetFieldType.MPPType.STRING);
                t.HyperlinkSubAddress = (string)getInnerText(mFile, curElement, "HyperlinkSubAddress", GetFieldType.MPPType.STRING);
                t.IgnoreResourceCalendar = (MPPBool)getInnerText(mFile, curElement, "IgnoreResourceCalendar", GetFieldType.MPPType.MPPBool);
                // A missing Notes element gives "", which is kept as is and leaves NotesText
                // unset.
                string text = (string)getInnerText(mFile, curElement, "Notes", GetFieldType.MPPType.STRING);
                if (text == String.Empty)
                {
                    t.Notes = text;
                }
                else
                {
                    // A WinForms RichTextBox turns the plain text into RTF for Notes. The plain
                    // text is kept in NotesText, which is the field writeTasks exports.
                    RichTextBox rtb = new RichTextBox();
                    rtb.Text = text;
                    t.Notes = rtb.Rtf;
                    t.NotesText = text;
                }
                t.HideBar = (MPPBool)getInnerText(mFile, curElement, "HideBar", GetFieldType.MPPType.MPPBool);
                t.Rollup = (MPPBool)getInnerText(mFile, curElement, "Rollup", GetFieldType.MPPType.MPPBool);
                t.BCWS = (MPPCost)getInnerText(mFile, curElement, "BCWS", GetFieldType.MPPType.MPPCost);
                t.BCWP = (MPPCost)getInnerText(mFile, curElement, "BCWP", GetFieldType.MPPType.MPPCost);
                t.PhysicalPercentComplete = (MPPPercent)getInnerText(mFile, curElement, "PhysicalPercentComplete", GetFieldType.MPPType.MPPPercent);
                t.EarnedValueMethod = (MPPEarnedValueMethod)getInnerText(mFile, curElement, "EarnedValueMethod", GetFieldType.MPPType.MPPEarnedValueMethod);
                t.ActualWorkProtected = (MPPWork)getInnerText(mFile, curElement, "ActualWorkProtected", GetFieldType.MPPType.MPPWork);
                t.ActualOvertimeWorkProtected = (MPPWork)getInnerText(mFile, curElement, "ActualOvertimeWorkProtected", GetFieldType.MPPType.MPPWork);
                // The path becomes "msp:Baseline/msp:Start", matching the nested Baseline element
                // that writeTasks writes.
                t.BaselineStart = (MPPDate)getInnerText(mFile, curElement, "Baseline/Start", GetFieldType.MPPType.MPPDate);
                t.BaselineFinish = (MPPDate)getInnerText(mFile, curElement, "Baseline/Finish", GetFieldType.MPPType.MPPDate);
                t.BaselineDuration = (MPPDuration)getInnerText(mFile, curElement, "Baseline/Duration", GetFieldType.MPPType.MPPDuration);
                // Every imported task starts unmarked.
                t.Marked = new MPPBool(mFile, false);

                // Recorded after the level offset above, so the original level already includes
                // it.
                t.OutlineLevelOriginal = t.OutlineLevel;

                //Project name to the first
                if (mFile.TasksUniqueIDs.Contains(0))
                {
                    ((Task)mFile.TasksUniqueIDs[0]).Name = mFile.ProjectHeader.ProjectTab;
                }

                // Only Duration is read with the task's Estimated flag in effect. Every other
                // duration read, for this and other tasks, runs with estimate false.
                t.Estimated = (MPPBool)getInnerText(mFile, curElement, "Estimated", GetFieldType.MPPType.MPPBool);
                estimate = t.Estimated.Bool;
                // With H present, the value becomes days using the header's hours per day:
                // "PT16H0M0S" with 8 hours a day gives "2".
                t.Duration = (MPPDuration) getInnerText(mFile, curElement, "Duration", GetFieldType.MPPType.MPPDuration);
                t.ConstraintType = (MPPConstraintType)getInnerText(mFile, curElement, "ConstraintType", GetFieldType.MPPType.MPPConstraintType);
                estimate = false;
                // Each pair shares one list object, so a relation added through either name is
                // seen by both.
                t.UniqueIDPredecessors = t.Predecessors = new MPPRelationList();
                t.UniqueIDSuccessors = t.Successors = new MPPRelationList();
                // SelectSingleNode takes the first PredecessorLink child of this task.
                XmlNode nPredecessorLink = curElement.SelectSingleNode("msp:PredecessorLink", nsmgr);
                if (nPredecessorLink != null)
                {
                    XmlElement ePredecessorLink = (XmlElement)nPredecessorLink;
                    // The predecessor is found by UID among the tasks already in the model.
                    int uidP = (int)getInnerText(mFile, ePredecessorLink, "PredecessorUID", GetFieldType.MPPType.INT);
                    Task Tp = mFile.getTaskByUniqueID(uidP);
                    // The Type number is cast straight to RelationEnum, so the file's relation
                    // codes must match that enum's values.
                    RelationEnum tType = (RelationEnum) getInnerText(mFile, ePredecessorLink, "Type", GetFieldType.MPPType.INT);
                    // LinkLag is read as an integer and, together with LagFormat, is turned into
                    // an MPPDuration by the constructor below.
                    decimal linkLag = (int)getInnerText(mFile, ePredecessorLink, "LinkLag", GetFieldType.MPPType.INT);
                    int lagFormat = (int) getInnerText(mFile, ePredecessorLink, "LagFormat", GetFieldType.MPPType.INT);
                    MPPDuration dur = new MPPDuration(mFile, linkLag, lagFormat);
                    // The link gets the lag's numeric duration and, as its unit text, the second
                    // space-separated word of that duration's string form.
                    mFile.LinkTasks(Tp, t, tType, dur.Duration, dur.ToString().Split(" ".ToCharArray())[1]);
                }
                //Read and add ExtendedAttribute values ...
                foreach (XmlNode itemNodeExt in allExtended)
                {
                    // Each ExtendedAttribute child of the task carries a FieldID and a Value.
                    var curElementExt = (XmlElement)itemNodeExt;
                    Object pfix = null;
                    int fieldId = (int)getInnerText(mFile, curElementExt, "FieldID", GetFieldType.MPPType.INT);
                    string sfixed = null;
                    // The field name recorded by readExtended decides how the value is parsed. An
                    // ID with no definition is skipped.
                    if (mFUID.Contains(fieldId))
                    {
                        sfixed = (string)mFUID[fieldId];
                    }
                    // Each prefix test is separate. A name such as "Number3" matches only
                    // "Number"; "Start5" and "Finish5" are read as dates, as are names starting
                    // with "Date".
                    if (sfixed != null)
                    {
                        if (sfixed.StartsWith("Text"))
                        {
                            pfix = getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.STRING);
                        }
                        if (sfixed.StartsWith("Start") || sfixed.StartsWith("Finish"))
                        {
                            pfix = getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.MPPDate);
                        }
                        if (sfixed.StartsWith("Number"))
                        {
                            pfix = (MPPNumber)getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.MPPNumber);
                        }
                        if (sfixed.StartsWith("Duration"))
                        {
                            pfix = (MPPDuration)getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.MPPDuration);
                        }
                        if (sfixed.StartsWith("Date"))
                        {
                            pfix = (MPPDate)getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.MPPDate);
                        }
                        if (sfixed.StartsWith("Flag"))
                        {
                            pfix = (MPPBool)getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.MPPBool);
                        }
                        if (sfixed.StartsWith("Cost"))
                        {
                            pfix = (MPPCost)getInnerText(mFile, curElementExt, "Value", GetFieldType.MPPType.MPPCost);
                        }
                        if (pfix != null)
                        {
                            // Only a recognised prefix yields a value; it is written into the task
                            // property picked by the low 16 bits of the FieldID.
                            MPPFields.SetTaskPropertyValue(fieldId & 0xffff, t, pfix);
                        }
                    }
                }
                // Records each distinct task UID seen; repeated UIDs are recorded once.
                if (!mTUID.Contains(t.UniqueID))
                {
                    mTUID.Add(t.UniqueID, null);
                }
                // A later task with the same UID replaces the earlier one in the lookup; removing
                // first avoids SortedList.Add throwing on the duplicate key.
                if (mFile.TasksUniqueIDs.Contains(t.UniqueID))
                {
                    mFile.TasksUniqueIDs.Remove(t.UniqueID);
                }
                mFile.TasksUniqueIDs.Add(t.UniqueID, t);
                if (mFile.TasksIDs.Contains(t.ID))
                {
                    mFile.TasksIDs.Remove(t.ID);
                }
                // The lookup by ID is replaced the same way, so after an ID collision only the
                // last task with that ID is reachable through it.
                mFile.TasksIDs.Add(t.ID, t);
            }
        }

        /// <summary>
        /// Reads the optional Dashboard element: it marks the project, sets its name, default view
        /// and currency, and can replace the default view's table with a "Dashboard" column set.
        /// The whole body sits in a try whose catch is empty, so a malformed dashboard ends the
        /// method quietly and whatever was set before the failure stays.
        /// </summary>
        private void readDashboard(MPPFile mFile, XmlDocument mDoc)
        {
            try
            {
                // Without a Dashboard element nothing changes and dashboardProject keeps its
                // value.
                XmlNode theDashboardNode =
                    mDoc.DocumentElement.SelectSingleNode("//msp:Dashboard", nsmgr);
                if (theDashboardNode == null)
                {
                    return;
                }
                // The flags are set before the defaults are read, so they stay set even if reading
                // the defaults throws.
                dashboardProject = mFile.IsDashboardProject = true;
                mFile.ProjectHeader.ShowProjectSummaryTask = true;
                XmlNode defaultNode = theDashboardNode.SelectSingleNode("msp:Defaults", nsmgr);
                XmlNode dNameNode = defaultNode.SelectSingleNode("msp:Name", nsmgr);
                XmlNode viewNode = defaultNode.SelectSingleNode("msp:View", nsmgr);
                XmlNode currencyNode = defaultNode.SelectSingleNode("msp:Currency", nsmgr);
                // The dashboard name replaces the header Name read earlier, in both the file name
                // and the project tab.
                mFile.mFileName = mFile.ProjectHeader.ProjectTab = dNameNode.InnerText;
                // The index order 0 to 9 matches the list writeDashboard searches. Index 8 sets
                // the view name but leaves ActiveView unchanged, and any other text falls back to
                // the task sheet.
                switch (viewNode.InnerText)
                {
                    case "0":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Task_Sheet");
                        mFile.ActiveView = ViewTypes.TaskSheet;
                        break;
                    case "1":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Gantt_Chart");
                        mFile.ActiveView = ViewTypes.GanttChart;
                        break;
                    case "2":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Tracking_Gantt");
                        mFile.ActiveView = ViewTypes.TrackingGantt;
                        break;
                    case "3":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Task_Usage");
                        mFile.ActiveView = ViewTypes.TaskUsage;
                        break;
                    case "4":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Calendar");
                        mFile.ActiveView = ViewTypes.Calendar;
                        break;
                    case "5":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Resource_Sheet");
                        mFile.ActiveView = ViewTypes.ResourceSheet;
                        break;
                    case "6":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Resource_Usage");
                        mFile.ActiveView = ViewTypes.ResourceUsage;
                        break;
                    case "7":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Resource_Graph");
                        mFile.ActiveView = ViewTypes.ResourceGraph;
                        break;
                    case "8":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Team_Planner");
                        break;
                    case "9":
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Network_Diagram");
                        mFile.ActiveView = ViewTypes.NetworkDiagram;
                        break;
                    default:
                        mFile.DefaultViewName = mFile.Lang.ValueForKey("kView_Task_Sheet");
                        mFile.ActiveView = ViewTypes.TaskSheet;
                        break;
                }
                // The bottom pane follows the chosen view.
                mFile.DefaultViewBottomName = mFile.DefaultViewName;
                string currencyTxt = "";
                // An index at or past the end of CURRENCIES gives "USD"; writeDashboard writes
                // CURRENCIES.Length for a currency not in the list. A negative index throws and
                // ends the method through the catch.
                if (Int32.Parse(currencyNode.InnerText) >= CurrencySettings.CURRENCIES.Length)
                {
                    currencyTxt = "USD";
                }
                else
                {
                    currencyTxt = CurrencySettings.CURRENCIES[Int32.Parse(currencyNode.InnerText)];
                }
                mFile.CurrencySettings.setCurrencyName(currencyTxt);
                // Rebuilt here because the currency name has just changed.
                mFile.UpdateCurrencyFormat();

                XmlNode columnsNode = theDashboardNode.SelectSingleNode("msp:Columns", nsmgr);
                //The columns
                if (columnsNode != null)
                {
                    // Column values are field numbers, kept in document order.
                    XmlNodeList columnNodes = columnsNode.SelectNodes("msp:Column", nsmgr);
                    ArrayList arrayColumns = new ArrayList();
                    // An empty Columns element returns early, so the view keeps its existing
                    // table.
                    if (columnNodes.Count == 0)
                    {
                        return;
                    }
                    foreach (XmlNode columnNode in columnNodes)
                    {
                        arrayColumns.Add(Int32.Parse(columnNode.InnerText));
                    }
                    // The view is looked up by the name chosen above, which is why Import adds the
                    // default views before calling this method.
                    ViewData viewWorker = mFile.Views[mFile.DefaultViewName];
                    bool isResource = false;
                    // Resource views read the field numbers below as resource fields, and task
                    // views as task fields.
                    if (viewWorker.ItemsType == ClassType.RESOURCE)
                    {
                        isResource = true;
                    }
                    // A new table named "Dashboard" replaces the view's table; its columns come
                    // only from the file.
                    Table tableO = new Table("Dashboard", isResource, mFile.Lang);
                    tableO.AutoAdjust = true;
                    tableO.DateFormat = 255;
                    viewWorker.TableName = "Dashboard";
                    foreach (int cell in arrayColumns)
                    {
                        Column column = new Column(tableO);
                        column.FieldType = cell;
                        column.AlignTitle = column.AlignData = 1;
                        // A few field numbers get fixed widths of 50, 30 or 5, with different
                        // numbers for task and resource views; every other column is 20. In each
                        // test, && binds tighter than ||.
                        if (cell == 14 && !isResource || cell == 1 && isResource)
                        {
                            column.Width = 50;
                        }
                        else if (cell == 29 && !isResource)
                        {
                            column.Width = 30;
                        }
                        else if (cell == 23 && !isResource 
                            || cell == 0 && isResource)
                        {
                            column.Width = 5;
                        }
                        else if (cell == 205 && !isResource 
                            || cell == 86 && isResource)
                        {
                            column.Width = 5;
                        }
                        else
                        {
                            column.Width = 20;
                        }
                        // Every dashboard column wraps text, whatever its width.
                        column.TextWrapping = true;
                        tableO.addColumn(column);
                    }
                    viewWorker.Table = tableO;
                }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Reads the child element "msp:" + node of currentRoot (each step of a path such as
        /// "Baseline/Start" is prefixed) and converts it to the requested
        /// type. A missing element gives a type-specific default and never null: false, 0, "",
        /// DateTime.MinValue, or the first-listed enum value. Several branches parse without
        /// TryParse and throw on malformed text.
        /// </summary>
        private Object getInnerText(MPPFile mFile, XmlElement currentRoot, string node, GetFieldType.MPPType type)
        {
            // Each path step gets the prefix: "Baseline/Start" becomes "msp:Baseline/msp:Start".
            // The lookup is relative to currentRoot, and only the first match is used.
            XmlElement anode = (XmlElement)currentRoot.SelectSingleNode("msp:" + node.Replace("/", "/msp:"), nsmgr);
            switch (type)
            {
                // Only the exact text "1" is true; "true", "0" and empty text are all false.
                case GetFieldType.MPPType.MPPBool:
                    if (anode == null)
                    {
                        return new MPPBool(mFile, false);
                    }
                    else
                    {
                        if (anode.InnerText == "1")
                        {
                            return new MPPBool(mFile, true);
                        }
                        else
                        {
                            return new MPPBool(mFile, false);
                        }
                    }
                // TryParse uses the current culture; text such as "abc" gives 0 rather than
                // throwing.
                case GetFieldType.MPPType.INT:
                    if (anode == null)
                    {
                        return 0;
                    }
                    else
                    {
                        int ri;
                        if (int.TryParse(anode.InnerText, out ri))
                        {
                            return ri;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                // The text of the element and all its descendants is returned as is, with no
                // trimming.
                case GetFieldType.MPPType.STRING:
                    if (anode == null)
                    {
                        return "";
                    }
                    else
                    {
                        return anode.InnerText;
                    }
                // A missing date is DateTime.MinValue, which the writers treat as unset and leave
                // out.
                case GetFieldType.MPPType.MPPDate:
                    if (anode == null)
                    {                        
                        return new MPPDate(mFile, DateTime.MinValue);
                    }
                    else
                    {
                        //convert times with timezones
                        String[] timezoned = anode.InnerText.Split('-', 'T', ':');
                        // Exactly six parts are needed: YYYY-MM-DDThh:mm:ss splits into three date
                        // parts and three time parts. An offset such as "-05:00" adds two more
                        // parts, and empty text gives one, so both read as MinValue.
                        if (timezoned.Length != 6)
                        {
                            return new MPPDate(mFile, DateTime.MinValue);
                        }
                        // Fractional seconds make the last Int32.Parse throw, and out-of-range
                        // parts make the DateTime constructor throw.
                        DateTime x = new DateTime(Int32.Parse(timezoned[0]), Int32.Parse(timezoned[1]), Int32.Parse(timezoned[2]),
                             Int32.Parse(timezoned[3]), Int32.Parse(timezoned[4]), Int32.Parse(timezoned[5]));
                        return new MPPDate(mFile, x);
                    }
                // The result is a duration in days, built from hours and the header's
                // DefaultHoursInDay.
                case GetFieldType.MPPType.MPPDuration:
                    if (anode == null)
                    {
                        return new MPPDuration(mFile, "0", estimate);
                    }
                    else
                    {
                        // PT0H960M0S
                        string formatedDurationS = anode.InnerText;
                        // "PT0H960M0S" becomes "0H960M0S".
                        formatedDurationS = formatedDurationS.Replace("PT", "");
                        int endofh = formatedDurationS.IndexOf("H");
                        // Text with no H is parsed as a plain number, truncated to an int and
                        // given a fixed unit argument of 1.
                        if (endofh == -1)
                        {
                            return new MPPDuration(mFile, (int)float.Parse(formatedDurationS), 
                                1, estimate);
                        }
                        // Hours divided by hours per day: with 8 hours a day, 0 hours give 0 days.
                        float fHours = float.Parse(formatedDurationS.Substring(0, endofh)) 
                            / mFile.DefaultSettings.DefaultHoursInDay;
                        int endofm = formatedDurationS.IndexOf("M");
                        string minutesS = formatedDurationS.Substring(endofh + 1, (endofm - (endofh + 1)));
                        // Minutes are added as days: 960 / 8 / 60 = 2, so "PT0H960M0S" gives "2".
                        // Text without an M after the H makes Substring throw.
                        fHours += (float.Parse(minutesS) / mFile.DefaultSettings.DefaultHoursInDay/ 60);
                        return new MPPDuration(mFile, fHours.ToString(), estimate);
                    }
                // A missing cost is zero.
                case GetFieldType.MPPType.MPPCost:
                    if (anode == null)
                    {
                        return new MPPCost(mFile, 0);
                    }
                    else
                    {
                        float fc = 0;
                        // Parsed with the invariant culture and thousands separators allowed, so
                        // "1,234.5" gives 1234.5. Text that is not numeric becomes cost "0".
                        if (float.TryParse(anode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fc))
                        {
                            return new MPPCost(mFile, fc.ToString());
                        }
                        else
                        {
                            return new MPPCost(mFile, "0");
                        }
                    }
                // The element text is handed straight to MPPTaskType, which does its own
                // interpretation.
                case GetFieldType.MPPType.MPPTaskType:
                    if (anode == null)
                    {
                        return new MPPTaskType(0);
                    }
                    else
                    {
                        return new MPPTaskType(anode.InnerText);
                    }
                // Work is in hours. A missing element gives 0.
                case GetFieldType.MPPType.MPPWork:
                    if (anode == null)
                    {
                        return new MPPWork(mFile, 0);
                    }
                    else
                    {
                        if (anode == null)
                        {
                            return new MPPWork(mFile, 0);
                        }
                        else
                        {
                            // "PT7H30M0S" becomes "7H30M0S". Text with no H is read as a plain
                            // number of hours, with empty or non-numeric text giving 0.
                            string formatedDuration = anode.InnerText;
                            formatedDuration = formatedDuration.Replace("PT", "");
                            int endOfHoursD = formatedDuration.IndexOf("H");
                            if (endOfHoursD == -1)
                            {
                                if (formatedDuration == "")
                                {
                                    formatedDuration = "0";
                                }
                                float xd = 0;
                                if (float.TryParse(formatedDuration, out xd))
                                {
                                    return new MPPWork(mFile, (double)xd);
                                }
                                else
                                {
                                    return new MPPWork(mFile, 0);
                                }
                                
                            }
                            // Hours plus minutes/60: 7 + 30/60 = 7.5, passed on as a string. Hours
                            // that are not numeric make float.Parse throw.
                            float fHoursD = float.Parse(formatedDuration.Substring(0, endOfHoursD));
                            int endOfMinutesD = formatedDuration.IndexOf("M");
                            string minutesSD = formatedDuration.Substring(endOfHoursD + 1, (endOfMinutesD - (endOfHoursD + 1)));
                            fHoursD += (float.Parse(minutesSD) / 60);
                            return new MPPWork(mFile, fHoursD.ToString());
                        }
                    }
                // The variance is in whole hours with a fixed unit argument of 1.
                case GetFieldType.MPPType.MPPDurationVariance:
                    if (anode == null)
                    {
                        return new MPPDurationVariance(mFile, 0, 1);
                    }
                    else
                    {
                        string formatedDurationV = anode.InnerText;
                        formatedDurationV = formatedDurationV.Replace("PT", "");
                        int endOfHoursV = formatedDurationV.IndexOf("H");
                        if (endOfHoursV == -1)
                        {
                            if (formatedDurationV == "")
                            {
                                formatedDurationV = "0";
                            }
                            return new MPPDurationVariance(mFile, (int)float.Parse(formatedDurationV), 
                                1);
                        }
                        // Built like MPPWork, then truncated: "PT7H30M0S" gives 7.5 and then 7.
                        float fHoursV = float.Parse(formatedDurationV.Substring(0, endOfHoursV));
                        int endOfMinutesV = formatedDurationV.IndexOf("M");
                        string minutesSV = formatedDurationV.Substring(endOfHoursV + 1, (endOfMinutesV - (endOfHoursV + 1)));
                        fHoursV += (float.Parse(minutesSV) / 60);
                        return new MPPDurationVariance(mFile, (int)fHoursV, 
                            1);
                    }
                // "1" maps to start, "2" to prorated and "3" to end; any other text or a missing
                // element is prorated.
                case GetFieldType.MPPType.MPPAccrueType:
                    if (anode == null)
                    {
                        return new MPPAccrueType(AccrueTypeEnum.PRORATED);
                    }
                    else
                    {
                        switch (anode.InnerText)
                        {
                            case "1":
                                return new MPPAccrueType(AccrueTypeEnum.START);
                            case "2":
                                return new MPPAccrueType(AccrueTypeEnum.PRORATED);
                            case "3":
                                return new MPPAccrueType(AccrueTypeEnum.END);
                        }
                        return new MPPAccrueType(AccrueTypeEnum.PRORATED);
                    }
                // The raw number is returned with the invariant culture, so "0.5" stays 0.5.
                // Callers scale to percent where the file holds fractions. Text that is not
                // numeric makes decimal.Parse throw.
                case GetFieldType.MPPType.MPPPercent:
                    if (anode == null)
                    {
                        return new MPPPercent(mFile, 0);
                    }
                    else
                    {
                        return new MPPPercent(mFile, decimal.Parse(anode.InnerText, CultureInfo.InvariantCulture));
                    }
                // Parsed with the invariant culture, with zero for a missing element.
                case GetFieldType.MPPType.MPPNumber:
                    if (anode == null)
                    {
                        return new MPPNumber(mFile, 0m);
                    }
                    else
                    {
                        return new MPPNumber(mFile, decimal.Parse(anode.InnerText, CultureInfo.InvariantCulture));
                    }
                // A missing element means no constraint; otherwise the integer code goes to
                // MPPConstraintType, and text that is not numeric throws.
                case GetFieldType.MPPType.MPPConstraintType:
                    if (anode == null)
                    {
                        return new MPPConstraintType(ConstraintTypeEnum.NONE);
                    }
                    else
                    {
                        return new MPPConstraintType(Int32.Parse(anode.InnerText));
                    }
                // Percent complete is the default earned-value method; otherwise the integer code
                // is passed on.
                case GetFieldType.MPPType.MPPEarnedValueMethod:
                    if (anode == null)
                    {
                        return new MPPEarnedValueMethod(mFile, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
                    }
                    else
                    {
                        return new MPPEarnedValueMethod(mFile, Int32.Parse(anode.InnerText));
                    }
                case GetFieldType.MPPType.MPPResourceType:
                    if (anode == null)
                    {
                        return new MPPResourceType(mFile, MPPResourceTypeEnum.WORK);
                    }
                    else
                    {
                        // Only "1" is a work resource. Every other value, including "2", becomes
                        // material; readResources then takes a resource flagged IsCostResource
                        // as a cost resource.
                        if (anode.InnerText == "1")
                        {
                            return new MPPResourceType(mFile, MPPResourceTypeEnum.WORK);
                        }
                        else
                        {
                            return new MPPResourceType(mFile, MPPResourceTypeEnum.MATERIAL);
                        }
                    }
                // "0" to "3" map in order to default, none, e-mail only and project server; any
                // other text is the default.
                case GetFieldType.MPPType.MPPWorkgroup:
                    if (anode == null)
                    {
                        return new MPPWorkgroup(mFile, MPPWorkgroupEnum.DEFAULT);
                    }
                    else
                    {
                        switch (anode.InnerText)
                        {
                            case "0":
                                return new MPPWorkgroup(mFile, MPPWorkgroupEnum.DEFAULT);
                            case "1":
                                return new MPPWorkgroup(mFile, MPPWorkgroupEnum.NONE);
                            case "2":
                                return new MPPWorkgroup(mFile, MPPWorkgroupEnum.E_MAIL_ONLY);
                            case "3":
                                return new MPPWorkgroup(mFile, MPPWorkgroupEnum.PROJECT_SERVER);
                        }
                        return new MPPWorkgroup(mFile, MPPWorkgroupEnum.DEFAULT);
                    }
                // A missing element is prorated; otherwise the integer code is passed to
                // MPPAccrueAt.
                case GetFieldType.MPPType.MPPAccrueAt:
                    if (anode == null)
                    {
                        return new MPPAccrueAt(mFile, MPPAccrueAtEnum.PRORATED);
                    }
                    else
                    {
                        return new MPPAccrueAt(mFile, Int32.Parse(anode.InnerText));
                    }
                // The rate is parsed with the invariant culture and always tagged as per hour.
                case GetFieldType.MPPType.MPPRate:
                    if (anode == null)
                    {
                        return new MPPRate(mFile, 0);
                    }
                    else
                    {
                        return new MPPRate(mFile, decimal.Parse(anode.InnerText, CultureInfo.InvariantCulture), TimeUnitsEnum.HOURS);
                    }
                // Only "0" is committed; any other text, including "1", is proposed.
                case GetFieldType.MPPType.MPPBookingType:
                    if (anode == null)
                    {
                        return new MPPBookingType(mFile, MPPBookingTypeEnum.COMMITTED);
                    }
                    else
                    {
                        if (anode.InnerText == "0")
                        {
                            return new MPPBookingType(mFile, MPPBookingTypeEnum.COMMITTED);
                        }
                        else
                        {
                            return new MPPBookingType(mFile, MPPBookingTypeEnum.PROPOSED);
                        }
                    }
                // A missing contour is flat; otherwise the integer code is passed on.
                case GetFieldType.MPPType.MPPWorkContour:
                    if (anode == null)
                    {
                        return new MPPWorkContour(mFile, MPPWorkContourEnum.FLAT);
                    }
                    else
                    {
                        return new MPPWorkContour(mFile, Int32.Parse(anode.InnerText));
                    }
                // Parsed with the invariant culture; used for PeekUnits.
                case GetFieldType.MPPType.DECIMAL:
                    if (anode == null)
                    {
                        return Convert.ToDecimal(0);
                    }
                    else
                    {
                        return decimal.Parse(anode.InnerText, CultureInfo.InvariantCulture);
                    }
                // For a type with no case above, the element's text is returned, and a missing
                // element makes this throw.
                default:
                    return anode.InnerText;
            }
        }

        /// <summary>
        /// Exports the current MPPFile to XML document.
        /// !!!XML path stored in private variable mXmlFile!!!
        /// Only for non dialog processing.
        /// </summary>
        /// <returns>Is the operation was successfull</returns>
        public bool Export()
        {
            bool bReturn = false;
            // The path must have been given to the two-argument constructor.
            if (String.IsNullOrEmpty(mXmlFile))
            {
                throw new ArgumentException(
                    "Invalid file name specified.",
                    "mXmlFile");
            }
            // Rebuilds xDoc from the model; Save then overwrites any file at the path. The method
            // returns true or throws.
            ConstructXML();
            
            xDoc.Save(mXmlFile);
            bReturn = true;
            return bReturn;
        }

        /// <summary>
        /// Exports and saves XML document with dialog
        /// </summary>
        /// <param name="name">The file name</param>
        /// <returns>Is the export successfully performed?</returns>
        public bool ExportAndSave(String name)
        {
            bool bReturn = false;
            // The path is required even though the dialog picks the final destination, because the
            // document is first saved to it.
            if (String.IsNullOrEmpty(mXmlFile))
            {
                throw new ArgumentException(
                    "Invalid file name specified.",
                    "mXmlFile");
            }
            // The export is written to the stored path before the dialog opens, so that file
            // exists even if the user cancels.
            ConstructXML();
            xDoc.Save(mXmlFile);
            // The dialog offers only .xml files. A non-empty name pre-fills it as name + ".xml".
            SaveFileDialog fsDialog = new SaveFileDialog();
            fsDialog.Filter = "XML Format (*.xml)|*.xml";
            if (!string.IsNullOrEmpty(name))
            {
                fsDialog.FileName = name + ".xml";
            }

            // Only an OK result saves a second copy and makes the method return true; cancelling
            // returns false.
            if (fsDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                xDoc.Save(fsDialog.FileName);
                bReturn = true;
            }
            fsDialog.Dispose();
            return bReturn;
        }

        /// <summary>
        /// Exports XML document to stream
        /// </summary>
        /// <param name="stream">Input stream</param>
        public void ExportToStream(Stream stream)
        {
            // No stored path is needed. The stream must be writable, and XmlDocument.Save writes
            // the whole document to it.
            ConstructXML();
            xDoc.Save(stream);
        }

        /// <summary>
        /// Rebuilds xDoc: header elements first, then the sections in a fixed order, each created
        /// empty and then filled by its writer. Sections without a writer stay empty. Each writer
        /// finds its section with an unprefixed XPath such as "//Project/Tasks", which matches
        /// because CreateElement makes every node with an empty namespace.
        /// </summary>
        private void ConstructXML()
        {
            // A new document each time, so nothing from an import or an earlier export carries
            // over.
            xDoc = new XmlDocument();
            // The root is parsed with no namespace declaration, which keeps the unprefixed XPath
            // queries in the writers working.
            xDoc.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?> <Project />");
            XmlElement root = xDoc.DocumentElement;
            // Header fields are written as direct children of Project, before any section.
            writeProjectheader(xDoc, mMPP);
            // These three sections are always written empty.
            CreateElement("OutlineCodes", "", root, xDoc);
            CreateElement("WBSMasks", "", root, xDoc);
            CreateElement("ExtendedAttributes", "", root, xDoc);
            // A Dashboard section is written only for dashboard files, between the extended
            // attributes and the calendars.
            if (mMPP.IsDashboardFile == true)
            {
                CreateElement("Dashboard", "", root, xDoc);
                writeDashboard(xDoc, mMPP);
            }

            // Each section element is appended before its writer runs, since the writer looks it
            // up by path.
            CreateElement("Calendars", "", root, xDoc);
            writeCalendar(xDoc, mMPP);
            
            CreateElement("Tasks", "", root, xDoc);
            writeTasks(xDoc, mMPP);
            
            CreateElement("Resources", "", root, xDoc);
            writeResources(xDoc, mMPP);
            
            CreateElement("Assignments", "", root, xDoc);
            writeAssignments(xDoc, mMPP);
            
            // Set last, after every writer has found its section. This adds an attribute only; the
            // elements themselves keep their empty namespace.
            xDoc.DocumentElement.SetAttribute("xmlns", xmlNS);
        }

        /// <summary>
        /// Writes one Assignment element per model assignment, skipping those on task 0. Each gets
        /// its scalar fields; when the assignment has a resource, it also gets one TimephasedData
        /// row per working day across each TPD entry, with a last partial-day row. Working days and
        /// hours come from the resource's calendar, or from the model's first calendar when the
        /// resource has none.
        /// </summary>
        private void writeAssignments(XmlDocument mDoc, MPPFile mFile)
        {
            // The Assignments section created by ConstructXML.
            XmlNode root = mDoc.SelectSingleNode("//Project/Assignments");
            XmlNode curNode;
            ResourceAssignment ra = null;
            // Assignments are written in the order of the model's list.
            for (int i = 0; i < mFile.AllResourceAssignments.Count; i++)
            {
                ra = (ResourceAssignment)mFile.AllResourceAssignments[i];
                // 0 task not exported
                if (ra.Task.UniqueID == 0)
                {
                    continue;
                }
                curNode = CreateElement("Assignment", "", root, mDoc);
                CreateElement(
                    "UID",
                    ra.AssignmentUniqueID.ToString(),
                    curNode,
                    mDoc);

                int resourceUniqueID = ra.ResourceUniqueID;
                // A ResourceUniqueID of -1 is written as -65535; any other value is written
                // unchanged.
                if (resourceUniqueID == -1)
                {
                    resourceUniqueID = -65535;
                }
                CreateElement(
                    "ResourceUID",
                    resourceUniqueID.ToString(),
                    curNode,
                    mDoc);

                CreateElement(
                    "TaskUID",
                    ra.Task.UniqueID.ToString(),
                    curNode,
                    mDoc);

                if (ra.ActualCost != null)
                {
                    CreateElement(
                        "ActualCost",
                        ra.ActualCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                // A date is written only when set; DateTime.MinValue means unset and is left out.
                if (ra.ActualFinish != null && ra.ActualFinish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "ActualFinish",
                        ra.ActualFinish.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                if (ra.ActualStart != null && ra.ActualStart.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "ActualStart",
                        ra.ActualStart.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                // Work values use MPPWork's "PT" string format.
                if (ra.ActualWork != null)
                {
                    CreateElement(
                        "ActualWork",
                        ra.ActualWork.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (ra.Cost != null)
                {
                    CreateElement(
                        "Cost",
                        ra.Cost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }
                
                // Delay is always written as "0"; the assignment's Delay value is not exported.
                CreateElement("Delay", "0", curNode, mDoc);

                if (ra.Finish != null && ra.Finish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Finish",
                        ra.Finish.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                String linked;
                if (ra.LinkedFields != null && ra.LinkedFields.Bool)
                {
                    linked = "1";
                }
                else
                {
                    linked = "0";
                }
                CreateElement(
                    "LinkedFields",
                    linked,
                    curNode,
                    mDoc);
                
                // Notes come from the plain-text NotesText and are left out when empty.
                if (ra.NotesText != null && ra.NotesText != "")
                {
                    CreateElement(
                        "Notes",
                        ra.NotesText.ToString(),
                        curNode,
                        mDoc);
                }
                
                // Peak units are written as held, not divided by 100, and the reader does not
                // scale them. A peak of 50 is written as "50" and read back as 50.
                CreateElement(
                    "PeekUnits",
                    ra.AssignmentPeakUnits.ToString(CultureInfo.InvariantCulture),
                    curNode,
                    mDoc);
                
                if (ra.OvertimeWork != null)
                {
                    CreateElement(
                        "OvertimeWork",
                        ra.OvertimeWork.ToString(),
                        curNode,
                        mDoc);
                }

                // Start is written in the same sortable format as the other dates.
                if (ra.Start.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Start",
                        ra.Start.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                // The Finish date is written a second time, under the name Stop.
                if (ra.Finish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Stop",
                        ra.Finish.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                // Units are written as a fraction: 50 percent becomes "0.5", which readAssigments
                // multiplies back to 50.
                if (ra.Units != null)
                {
                    CreateElement(
                        "Units",
                        (ra.Units.Percent / new decimal(100)).ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (ra.Work != null)
                {
                    CreateElement(
                        "Work",
                        ra.Work.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (ra.WorkContour != null)
                {
                    CreateElement(
                        "WorkContour",
                        ((int)ra.WorkContour.WorkContour).ToString(),
                        curNode,
                        mDoc);
                }

                if (ra.Created != null && ra.Created.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "CreationDate",
                        ra.Created.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                if (ra.BaselineStart != null && ra.BaselineStart.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "BaselineStart",
                        ra.BaselineStart.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                if (ra.BaselineWork != null && ra.BaselineWork.MppValue != 0)
                {
                    CreateElement(
                        "BaselineWork",
                        ra.BaselineWork.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (ra.BaselineFinish != null && ra.BaselineFinish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "BaselineFinish",
                        ra.BaselineFinish.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                if (ra.BaselineCost != null && ra.BaselineCost.Cost != new decimal(0))
                {
                    CreateElement(
                        "BaselineCost",
                        ra.BaselineCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                // This percentage comes from the assignment's task, not the assignment.
                if (ra.Task.PercentWorkComplete != null)
                {
                    CreateElement(
                        "PercentWorkComplete",
                        ra.Task.PercentWorkComplete.ToString(),
                        curNode,
                        mDoc);
                }

                // The rows below take the resource's calendar and units: an assignment with no
                // resource gets none, as the .mpp readers give it none.
                if (ra.Resource == null)
                {
                    continue;
                }

                // Finish dates are computed before the loop, since the day walk runs up to each
                // entry's Finish.
                ra.TPDList.CalculateTPDFinishDates();
                // Each TPD entry is walked one day at a time from its Start up to the day before
                // its Finish date; its Finish day is handled after the loop.
                foreach (TPD tpd in ra.TPDList)
                {
                    DateTime currStart = tpd.Start;
                    // Only whole days before the finish date are handled here.
                    while (currStart.Date < tpd.Finish.Date)
                    {
                        // Non-working days are skipped by moving to the next midnight. The
                        // resource's own calendar is used when it has one, otherwise the model's
                        // first calendar.
                        if (ra.Resource.ResourceCalendar != null)
                        {
                            if (!ra.Resource.ResourceCalendar.isWorkingDate(currStart))
                            {
                                currStart = currStart.Date.AddDays(1);
                                continue;
                            }
                        }
                        else if (!((MPXCalendar)mFile.Calendars[0]).isWorkingDate(currStart))
                        {
                            currStart = currStart.Date.AddDays(1);
                            continue;
                        }
                        //TimephasedData
                        XmlNode tdnode = CreateElement("TimephasedData", "", curNode, mDoc);
                        CreateElement("Type", "1", tdnode, mDoc);
                        CreateElement("UID", ra.AssignmentUniqueID.ToString(), tdnode, mDoc);
                        // The row starts at the current position, which is the day's first working
                        // time after the first day.
                        CreateElement("Start", currStart.ToString(mDateExportFormat), tdnode, mDoc);
                        
                        //start of working hours in the day
                        MPXCalendarHours resHours = null;
                        if (ra.Resource.ResourceCalendar != null)
                        {
                            resHours = ra.Resource.ResourceCalendar.getCalHours(currStart);
                        }
                        else
                        {
                            resHours = ((MPXCalendar)mFile.Calendars[0]).getCalHours(currStart);
                        }
                        //we are monitoring full days one at a time
                        TimeSpan ts = resHours.ToTime2.TimeOfDay;
                        // The row ends at the day's ToTime2 time of day, which is the end of its
                        // second working-time range.
                        DateTime finish = currStart.Date;
                        finish = finish.Add(ts);
                        CreateElement("Finish", finish.ToString(mDateExportFormat), tdnode, mDoc);
                        //we have working hours for the day, tell work
                        MPXDuration on = null;
                        if (ra.Resource.ResourceCalendar != null)
                        {
                            // The calendar measures working minutes between the row's start and
                            // end.
                            on = ra.Resource.ResourceCalendar.getDurationInMinutes(currStart, finish);
                        }
                        else
                        {
                            on = ((MPXCalendar)mFile.Calendars[0]).getDurationInMinutes(currStart, finish);
                        }

                        // Minutes are split into hours and remainder: 450 gives 7 and 30, written
                        // as "PT7H30M0S".
                        int durationHrs = (int)(on.Duration / 60);
                        int minutesPart = (int)(on.Duration - (60 * durationHrs));
                        string durationStr = "PT" + durationHrs + "H" + minutesPart + "M0S";
                        // The resource's peak over this span comes from the interval markers that
                        // readAssigments and other code add to its TPD list. It is truncated to an
                        // int and written as Unit.
                        int peakUnits = (int)ra.Resource.TPDList.GetIntervalPeak(currStart, finish);

                        CreateElement("Unit", peakUnits.ToString(), tdnode, mDoc);
                        CreateElement("Value", durationStr, tdnode, mDoc);
                        // The next day starts at that day's FromTime1, the start of its first
                        // working-time range.
                        currStart = currStart.Date.AddDays(1);
                        if (ra.Resource.ResourceCalendar != null)
                        {
                            resHours = ra.Resource.ResourceCalendar.getCalHours(currStart);
                        }
                        else
                        {
                            resHours = ((MPXCalendar)mFile.Calendars[0]).getCalHours(currStart);
                        }
                        // FromTime1 is used for the next day, while ToTime2 above ended this one.
                        ts = resHours.FromTime1.TimeOfDay;
                        // Only the time of day is taken, so the day itself comes from currStart.
                        currStart = currStart.Date.Add(ts);
                    }
                    //left over time!
                    if (currStart.Date == tpd.Finish.Date)
                    {
                        // The last day of the entry runs from that day's FromTime1 to the entry's
                        // exact Finish, and is written as one more row.
                        MPXCalendarHours resHours = null;
                        if (ra.Resource.ResourceCalendar != null)
                        {
                            resHours = ra.Resource.ResourceCalendar.getCalHours(currStart);
                        }
                        else
                        {
                            resHours = ((MPXCalendar)mFile.Calendars[0]).getCalHours(currStart);
                        }
                        // The row start is moved to the first working time of the finish day,
                        // whatever time currStart held.
                        TimeSpan ts = resHours.FromTime1.TimeOfDay;
                        currStart = currStart.Date.Add(ts);
                        // The end is the entry's own finish time, not the calendar's end of day.
                        DateTime finish = tpd.Finish;
                        //we have working hours for the day, tell work
                        MPXDuration on = null;
                        if (ra.Resource.ResourceCalendar != null)
                        {
                            on = ra.Resource.ResourceCalendar.getDurationInMinutes(currStart, finish);
                        }
                        else
                        {
                            on = ((MPXCalendar)mFile.Calendars[0]).getDurationInMinutes(currStart, finish);
                        }
                        // Same split as the full days: 240 minutes gives "PT4H0M0S".
                        int durationHrs = (int)(on.Duration / 60);
                        int minutesPart = (int)(on.Duration - (60 * durationHrs));
                        //Get an extra timephased data and configure
                        XmlNode tdnode = CreateElement("TimephasedData", "", curNode, mDoc);
                        CreateElement("Type", "1", tdnode, mDoc);
                        CreateElement("UID", ra.AssignmentUniqueID.ToString(), tdnode, mDoc);
                        CreateElement("Start", currStart.ToString(mDateExportFormat), tdnode, mDoc);
                        CreateElement("Finish", finish.ToString(mDateExportFormat), tdnode, mDoc);
                        // The peak is computed over the partial span, as for full days.
                        int peakUnits = (int)ra.Resource.TPDList.GetIntervalPeak(currStart, finish);
                        string durationStr = "PT" + durationHrs + "H" + minutesPart + "M0S";
                        CreateElement("Unit", peakUnits.ToString(), tdnode, mDoc);
                        CreateElement("Value", durationStr, tdnode, mDoc);
                    }
                }
            }
        }

        /// <summary>
        /// First writes a fixed, blank resource with UID 0, then one Resource element per model
        /// resource. readResources skips UID 0, so the blank one does not come back on import. Null
        /// fields among Peak, Overallocated, AvailableFrom/To, Start/Finish and CanLevel are filled
        /// with defaults on the Resource objects themselves, so exporting changes the model.
        /// </summary>
        private void writeResources(XmlDocument mDoc, MPPFile mFile)
        {
            // The Resources section created by ConstructXML.
            XmlNode root = mDoc.SelectSingleNode("//Project/Resources");
            Resource r = null;
            // The blank resource has fixed values only, ending with its creation time.
            XmlNode curNode = CreateElement("Resource", "", root, mDoc);
            CreateElement("UID", "0", curNode, mDoc);
            CreateElement("ID", "0", curNode, mDoc);
            CreateElement("Type", "1", curNode, mDoc);
            CreateElement("IsNull", "0", curNode, mDoc);
            CreateElement("WorkGroup", "0", curNode, mDoc);
            CreateElement("MaxUnits", "1.00", curNode, mDoc);
            CreateElement("PeakUnits", "0.00", curNode, mDoc);
            CreateElement("OverAllocated", "0", curNode, mDoc);
            CreateElement("CanLevel", "1", curNode, mDoc);
            CreateElement("AccrueAt", "3", curNode, mDoc);
            CreateElement("Work", "PT0H0M0S", curNode, mDoc);
            CreateElement("RegularWork", "PT0H0M0S", curNode, mDoc);
            CreateElement("OvertimeWork", "PT0H0M0S", curNode, mDoc);
            CreateElement("ActualWork", "PT0H0M0S", curNode, mDoc);
            CreateElement("RemainingWork", "PT0H0M0S", curNode, mDoc);
            CreateElement("ActualOvertimeWork", "PT0H0M0S", curNode, mDoc);
            CreateElement("RemainingOvertimeWork", "PT0H0M0S", curNode, mDoc);
            CreateElement("PercentWorkComplete", "0", curNode, mDoc);
            CreateElement("StandardRate", "0", curNode, mDoc);
            CreateElement("StandardRateFormat", "2", curNode, mDoc);
            CreateElement("Cost", "0", curNode, mDoc);
            CreateElement("OvertimeRate", "0", curNode, mDoc);
            CreateElement("OvertimeRateFormat", "2", curNode, mDoc);
            CreateElement("OvertimeCost", "0", curNode, mDoc);
            CreateElement("CostPerUse", "0", curNode, mDoc);
            CreateElement("ActualCost", "0", curNode, mDoc);
            CreateElement("ActualOvertimeCost", "0", curNode, mDoc);
            CreateElement("RemainingCost", "0", curNode, mDoc);
            CreateElement("RemainingOvertimeCost", "0", curNode, mDoc);
            CreateElement("WorkVariance", "0.00", curNode, mDoc);
            CreateElement("CostVariance", "0", curNode, mDoc);
            CreateElement("SV", "0.00", curNode, mDoc);
            CreateElement("CV", "0.00", curNode, mDoc);
            CreateElement("ACWP", "0.00", curNode, mDoc);
            CreateElement("CalendarUID", "2", curNode, mDoc);
            CreateElement("BCWS", "0.00", curNode, mDoc);
            CreateElement("BCWP", "0.00", curNode, mDoc);
            CreateElement("IsInactive", "0", curNode, mDoc);
            CreateElement("IsGeneric", "0", curNode, mDoc);
            CreateElement("IsEnterprise", "0", curNode, mDoc);
            CreateElement("IsBudget", "0", curNode, mDoc);
            CreateElement("BookingType", "0", curNode, mDoc);
            CreateElement("IsCostResource", "0", curNode, mDoc);
            // This resource's creation time is the moment of export.
            CreateElement("CreationDate", DateTime.Now.ToString(mDateExportFormat), curNode, mDoc);
            //empty work resource at the top of the document

            for (int i = 0; i < mFile.AllResources.Count; i++)
            {
                // Resources are written in the model's list order.
                r = (Resource)mFile.AllResources[i];
                curNode = CreateElement("Resource", "", root, mDoc);
                CreateElement(
                    "UID",
                    r.UniqueID.ToString(),
                    curNode,
                    mDoc);
                CreateElement(
                    "ID",
                    r.ID.ToString(),
                    curNode,
                    mDoc);
                CreateElement(
                    "Name",
                    r.Name.ToString(),
                    curNode,
                    mDoc);
                // Work is "1" and everything else "2"; a cost resource is also flagged by
                // IsCostResource. On import, "2" becomes material and the flag turns it back into
                // cost.
                if (r.Type.ResourceType == MPPResourceTypeEnum.WORK)
                {
                    CreateElement(
                        "Type", 
                        "1",
                        curNode,
                        mDoc);
                }
                else
                {
                    CreateElement(
                        "Type",
                        "2",
                        curNode,
                        mDoc);
                }
                // Only a cost resource gets "1".
                CreateElement("IsCostResource", r.Type.ResourceType == MPPResourceTypeEnum.COST ? "1" : "0", curNode, mDoc);

                String isNul;
                if (r.IsNull)
                {
                    isNul = "1";
                }
                else
                {
                    isNul = "0";
                }
                CreateElement(
                    "IsNull",
                    isNul,
                    curNode,
                    mDoc);

                if ("" != r.Initials)
                {
                    CreateElement(
                        "Initials",
                        r.Initials.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.Phonetics != null && "" != r.Phonetics)
                {
                    CreateElement(
                        "Phonetics",
                        r.Phonetics.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.MaterialLabel != null && "" != r.MaterialLabel)
                {
                    CreateElement(
                        "MaterialLabel",
                        r.MaterialLabel.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.Code != null && "" != r.Code)
                {
                    CreateElement(
                        "Code",
                        r.Code.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.Group != null && "" != r.Group)
                {
                    CreateElement(
                        "Group",
                        r.Group.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.Workgroup != null)
                {
                    CreateElement(
                        "WorkGroup",
                        ((int)r.Workgroup.Workgroup).ToString(),
                        curNode,
                        mDoc);
                }
                if (r.EmailAddress != null && "" != r.EmailAddress)
                {
                    CreateElement(
                        "EmailAddress",
                        r.EmailAddress.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.Hyperlink != null)
                {
                    CreateElement(
                        "Hyperlink",
                        r.Hyperlink.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.HyperlinkAddress != null)
                {
                    CreateElement(
                        "HyperlinkAddress",
                        r.HyperlinkAddress.ToString(),
                        curNode,
                        mDoc);
                }
                if (r.HyperlinkSubAddress != null)
                {
                    CreateElement(
                        "HyperlinkSubAddress",
                        r.HyperlinkSubAddress.ToString(),
                        curNode,
                        mDoc);
                }
                // The stored percent is written as a fraction: 100 becomes "1".
                CreateElement(
                    "MaxUnits",
                    (r.MaxUnits.Percent / new decimal(100)).ToString(CultureInfo.InvariantCulture),
                    curNode,
                    mDoc);

                // A null Peak is written as 100 percent, and that value stays on the resource.
                if (r.Peak == null)
                {
                    r.Peak = new MPPPercent(mFile, 100);
                }
                CreateElement(
                    "PeakUnits",
                    (r.Peak.Percent / new decimal(100)).ToString(CultureInfo.InvariantCulture),
                    curNode,
                    mDoc);
                if (r.Overallocated == null)
                {
                    r.Overallocated = new MPPBool(mFile, false);
                }
                // isNul holds the "0" or "1" text for each flag in turn.
                if (r.Overallocated.Bool)
                {
                    isNul = "1";
                }
                else
                {
                    isNul = "0";
                }
                CreateElement(
                    "OverAllocated",
                    isNul,
                    curNode,
                    mDoc);


                // Null availability dates are stored as MinValue and then left out of the file.
                if (r.AvailableFrom == null)
                {
                    r.AvailableFrom = new MPPDate(mFile, DateTime.MinValue);
                }
                if (r.AvailableTo == null)
                {
                    r.AvailableTo = new MPPDate(mFile, DateTime.MinValue);
                }
                if (r.AvailableFrom.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "AvailableFrom",
                        r.AvailableFrom.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }
                if (r.AvailableTo.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "AvailableTo",
                        r.AvailableTo.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }
                
                if (r.Start == null)
                {
                    r.Start = new MPPDate(mFile, DateTime.MinValue);
                }
                if (r.Finish == null)
                {
                    r.Finish = new MPPDate(mFile, DateTime.MinValue);
                }
                if (r.Start.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Start",
                        r.Start.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }
                if (r.Finish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Finish",
                        r.Finish.Date.ToString(mDateExportFormat),
                        curNode,
                        mDoc);
                }

                if (r.CanLevel == null)
                {
                    r.CanLevel = new MPPBool(mFile, false);
                }
                if (r.CanLevel.Bool)
                {
                    isNul = "1";
                }
                else
                {
                    isNul = "0";
                }
                CreateElement(
                    "CanLevel",
                    isNul,
                    curNode,
                    mDoc);

                // Accrual is written as its integer enum value; readResources hands that integer
                // back to MPPAccrueAt.
                CreateElement(
                    "AccrueAt",
                    ((int)r.AccrueAt.AccrueAt).ToString(),
                    curNode,
                    mDoc);
                
                CreateElement(
                    "Work",
                    r.Work.ToString("PT"),
                    curNode,
                    mDoc);

                if (r.RegularWork != null)
                {
                    CreateElement(
                        "RegularWork",
                        r.RegularWork.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (r.OvertimeWork != null)
                {
                    CreateElement(
                        "OvertimeWork",
                        r.OvertimeWork.ToString("PT"),
                        curNode,
                        mDoc);
                }
				
				if (r.ActualWork != null)
				{
					CreateElement(
                        "ActualWork",
                        r.ActualWork.ToString("PT"),
                        curNode,
                        mDoc);
				}
				
                if (r.RemainingWork != null)
                {
                    CreateElement(
                        "RemainingWork",
                        r.RemainingWork.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (r.ActualOvertimeWork != null)
                {
                    CreateElement(
                        "ActualOvertimeWork",
                        r.ActualOvertimeWork.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (r.RemainingOvertimeWork != null)
                {
                    CreateElement(
                        "RemainingOvertimeWork",
                        r.RemainingOvertimeWork.ToString("PT"),
                        curNode,
                        mDoc);
                }

                if (r.PercentWorkComplete != null)
                {
                    CreateElement(
                        "PercentWorkComplete",
                        r.PercentWorkComplete.Percent.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.StandardRate != null)
                {
                    CreateElement(
                        "StandardRate",
                        r.StandardRate.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.Cost != null)
                {
                    CreateElement(
                        "Cost",
                        r.Cost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.OvertimeRate != null)
                {
                    CreateElement(
                        "OvertimeRate",
                        r.OvertimeRate.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                // OvertimeRateFormat is always written as "2".
                CreateElement("OvertimeRateFormat", "2", curNode, mDoc);

                if (r.OvertimeCost != null)
                {
                    CreateElement(
                        "OvertimeCost",
                        r.OvertimeCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.CostPerUse != null)
                {
                    CreateElement(
                        "CostPerUse",
                        r.CostPerUse.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.ActualCost != null)
                {
                    CreateElement(
                        "ActualCost",
                        r.ActualCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.ActualOvertimeCost != null)
                {
                    CreateElement(
                        "ActualOvertimeCost",
                        r.ActualOvertimeCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.RemainingCost != null)
                {
                    CreateElement(
                        "RemainingCost",
                        r.RemainingCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.RemainingOvertimeCost != null)
                {
                    CreateElement(
                        "RemainingOvertimeCost",
                        r.RemainingOvertimeCost.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                // The variance uses MPPWork's "VAR" format rather than "PT".
                if (r.WorkVariance != null)
                {
                    CreateElement(
                        "WorkVariance",
                        r.WorkVariance.ToString("VAR"),
                        curNode,
                        mDoc);
                }

                if (r.CostVariance != null)
                {
                    CreateElement(
                        "CostVariance",
                        r.CostVariance.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.SV != null)
                {
                    CreateElement(
                        "SV",
                        r.SV.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.CV != null)
                {
                    CreateElement(
                        "CV",
                        r.CV.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.ACWP != null)
                {
                    CreateElement(
                        "ACWP",
                        r.ACWP.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.NotesText != null && "" != r.NotesText)
                {
                    CreateElement(
                        "Notes",
                        r.NotesText.ToString(),
                        curNode,
                        mDoc);
                }

                if (r.BCWS != null)
                {
                    CreateElement(
                        "BCWS",
                        r.BCWS.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                if (r.BCWP != null)
                {
                    CreateElement(
                        "BCWP",
                        r.BCWP.Cost.ToString(CultureInfo.InvariantCulture),
                        curNode,
                        mDoc);
                }

                // A null Inactive flag is written as "0".
                if (r.Inactive != null)
                {
                    if (r.Inactive.Bool)
                    {
                        isNul = "1";
                    }
                    else
                    {
                        isNul = "0";
                    }
                }
                else
                {
                    isNul = "0";
                }
                CreateElement(
                    "IsInactive",
                    isNul,
                    curNode,
                    mDoc);

                if (r.Generic != null)
                {
                    if (r.Generic.Bool)
                    {
                        isNul = "1";
                    }
                    else
                    {
                        isNul = "0";
                    }
                }

                // The flag text is the value left in isNul.
                CreateElement("IsGeneric", isNul, curNode, mDoc);
                // BookingType is always written as "0", committed; the resource's own booking type
                // is not exported.
                CreateElement("BookingType", "0", curNode, mDoc);
                // The creation date is written only when it is set.
                if (r.Created != null && r.Created.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "CreationDate",
                        r.Created.Date.ToString(),
                        curNode,
                        mDoc);
                }
                CreateElement("IsEnterprise", "0", curNode, mDoc);
            }
        }

        /// <summary>
        /// Writes one Task element per entry in the model's AllTasks. The task with UID 0 is placed
        /// first, and every top-level task is parented to it. Both changes are made on the model
        /// itself and stay after export.
        /// </summary>
        private void writeTasks(XmlDocument mDoc, MPPFile mFile)
        {
            // The Tasks section created by ConstructXML.
            XmlElement root = (XmlElement)mDoc.SelectSingleNode("//Project/Tasks");
            Task t;
            XmlNode node;
            String txtBool;
            // 0 task - mandatory for the planning tasks at index 0
            Task task0 = mFile.getTaskByUniqueID(0);
            // Task 0 is inserted at the front only when it exists and is not already in the list.
            if (task0 != null && !mFile.AllTasks.Contains(task0))
            {
                mFile.AllTasks.Insert(0, task0);
            }
            // Every task with a positive UID and no parent gets task 0 as its parent. When there
            // is no task 0 this assigns null, so nothing changes.
            foreach (Task item in mFile.AllTasks)
            {
                //as parent only of node that isn't alone
                if (item.UniqueID > 0 && item.ParentTask == null)
                {
                    // The parent is set on the model task itself, not only in the output.
                    item.ParentTask = task0;
                }
            }
            //planning tasks 
            for (int i = 0; i < mFile.AllTasks.Count; i++)
            {
                // Tasks are written in list order, task 0 first.
                t = (Task)mFile.AllTasks[i];
                node = CreateElement("Task", "", root, mDoc);
                CreateElement("UID", t.UniqueID.ToString(), node, mDoc);
                CreateElement("Name", t.Name, node, mDoc);
                CreateElement("ID", t.ID.ToString(), node, mDoc);
                CreateElement("Type", ((int)t.Type.TaskType).ToString(), node, mDoc);
                if (t.IsNull)
                {
                    txtBool = "1";
                }
                else
                {
                    txtBool = "0";
                }
                CreateElement("IsNull", txtBool, node, mDoc);
                // A null creation date is written as empty text, which the importer reads back as
                // DateTime.MinValue.
                CreateElement("CreateDate", t.Created != null
                    ? (t.Created.Date.ToString(mDateExportFormat)) : "", node, mDoc);
                if (t.Contact != null && "" != t.Contact)
                {
                    CreateElement("Contact", t.Contact, node, mDoc);
                }
                CreateElement("WBS", t.WBS, node, mDoc);
                CreateElement("OutlineNumber", t.OutlineNumber, node, mDoc);
                CreateElement("OutlineLevel", t.OutlineLevel.ToString(), node, mDoc);
                CreateElement("Priority", t.Priority.ToString(), node, mDoc);
                // Start and Finish are always written, even when unset.
                CreateElement("Start", t.Start.Date.ToString(mDateExportFormat), node, mDoc);
                CreateElement("Finish", t.Finish.Date.ToString(mDateExportFormat), node, mDoc);
                // Duration uses MPPDuration's "PT" format, which the importer turns into days.
                CreateElement("Duration", t.Duration.ToString("PT"), node, mDoc);
                // Null work is written as an empty element, which the MPPWork reader treats as 0
                // hours.
                if (t.Work != null)
                {
                    txtBool = t.Work.ToString("PT");
                }
                else
                {
                    txtBool = "";
                }
                CreateElement(
                    "Work",
                    txtBool,
                    node,
                    mDoc);

                // Stop and Resume are written only when set.
                if (t.Stop != null && (DateTime) t.Stop != DateTime.MinValue)
                {
                    CreateElement(
                        "Stop",
                        t.Stop.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.Resume != null && (DateTime) t.Resume != DateTime.MinValue)
                {
                    CreateElement(
                        "Resume",
                        t.Resume.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.EffortDriven != null)
                {
                    if (!t.EffortDriven.Bool)
                    {
                        txtBool = "0";
                    }
                    else
                    {
                        txtBool = "1";
                    }
                    CreateElement(
                        "EffortDriven",
                        txtBool,
                        node,
                        mDoc);
                }

                if (t.Recurring != null)
                {
                    if (!t.Recurring.Bool)
                    {
                        txtBool = "0";
                    }
                    else
                    {
                        txtBool = "1";
                    }
                    CreateElement(
                        "Recurring",
                        txtBool,
                        node,
                        mDoc);
                }

                if (t.Overallocated != null)
                {
                    if (!t.Overallocated.Bool)
                    {
                        txtBool = "0";
                    }
                    else
                    {
                        txtBool = "1";
                    }
                    CreateElement(
                        "OverAllocated",
                        txtBool,
                        node,
                        mDoc);
                }

                if (t.Estimated != null)
                {
                    if (!t.Estimated.Bool)
                    {
                        txtBool = "0";
                    }
                    else
                    {
                        txtBool = "1";
                    }
                    CreateElement(
                        "Estimated",
                        txtBool,
                        node,
                        mDoc);
                }

                if (!t.Milestone.Bool)
                {
                    txtBool = "0";
                }
                else
                {
                    txtBool = "1";
                }
                CreateElement(
                    "Milestone",
                    txtBool,
                    node,
                    mDoc);

                if (!t.Summary.Bool)
                {
                    txtBool = "0";
                }
                else
                {
                    txtBool = "1";
                }
                CreateElement(
                    "Summary",
                    txtBool,
                    node,
                    mDoc);

                if (!t.Critical.Bool)
                {
                    txtBool = "0";
                }
                else
                {
                    txtBool = "1";
                }
                CreateElement(
                    "Critical",
                    txtBool,
                    node,
                    mDoc);

                if (!t.IsSubproject)
                {
                    txtBool = "0";
                }
                else
                {
                    txtBool = "1";
                }
                CreateElement("IsSubproject", txtBool, node, mDoc);
                if (t.SubprojectName != null && "" != t.SubprojectName)
                {
                    CreateElement(
                        "SubprojectName",
                        t.SubprojectName,
                        node,
                        mDoc);
                }

                if (!t.ExternalTask.Bool)
                {
                    txtBool = "0";
                }
                else
                {
                    txtBool = "1";
                }
                CreateElement(
                    "ExternalTask",
                    txtBool,
                    node,
                    mDoc);

                if (t.EarlyFinish != null)
                {
                    CreateElement(
                        "EarlyFinish",
                        t.EarlyFinish.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.EarlyStart != null)
                {
                    CreateElement(
                        "EarlyStart",
                        t.EarlyStart.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.LateStart != null)
                {
                    CreateElement(
                        "LateStart",
                        t.LateStart.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.LateFinish != null)
                {
                    CreateElement(
                        "LateFinish",
                        t.LateFinish.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.StartVariance != null)
                {
                    CreateElement(
                        "StartVariance",
                        t.StartVariance.ToString("VAR"),
                        node,
                        mDoc);
                }

                if (t.FinishVariance != null)
                {
                    CreateElement(
                        "FinishVariance",
                        t.FinishVariance.ToString("VAR"),
                        node,
                        mDoc);
                }

                if (t.WorkVariance != null)
                {
                    CreateElement(
                        "WorkVariance",
                        t.WorkVariance.ToString("VAR"),
                        node,
                        mDoc);
                }

                // Slack is written as the number held in Duration, not in the "PT" form used for
                // Duration itself.
                if (t.FreeSlack != null)
                {
                    CreateElement(
                        "FreeSlack",
                        t.FreeSlack.Duration.ToString(),
                        node,
                        mDoc);
                }

                if (t.TotalSlack != null)
                {
                    CreateElement(
                        "TotalSlack",
                        t.TotalSlack.Duration.ToString(),
                        node,
                        mDoc);
                }

                if (t.FixedCost != null)
                {
                    CreateElement(
                        "FixedCost",
                        t.FixedCost.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.FixedCostAccrual != null)
                {
                    CreateElement(
                        "FixedCostAccrual",
                        ((int)t.FixedCostAccrual.Type).ToString(),
                        node,
                        mDoc);
                }

                // Task percentages are written as held, with no division by 100; readTasks does
                // not scale them either.
                if (t.PercentComplete != null)
                {
                    CreateElement(
                        "PercentComplete",
                        t.PercentComplete.Percent.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.PercentWorkComplete != null)
                {
                    CreateElement(
                        "PercentWorkComplete",
                        t.PercentWorkComplete.Percent.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.Cost != null)
                {
                    CreateElement(
                        "Cost",
                        t.Cost.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.OvertimeCost != null)
                {
                    CreateElement(
                        "OvertimeCost",
                        t.OvertimeCost.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.OvertimeWork != null)
                {
                    CreateElement(
                        "OvertimeWork",
                        t.OvertimeWork.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.ActualStart != null && (DateTime)t.ActualStart != DateTime.MinValue)
                {
                    CreateElement(
                        "ActualStart",
                        t.ActualStart.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }
                
                if (t.ActualFinish != null && t.ActualFinish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "ActualFinish",
                        t.ActualFinish.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.ActualDuration != null)
                {
                    CreateElement(
                        "ActualDuration",
                        t.ActualDuration.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.ActualCost != null)
                {
                    CreateElement(
                        "ActualCost",
                        t.ActualCost.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.ActualOvertimeCost != null)
                {
                    CreateElement(
                        "ActualOvertimeCost",
                        t.ActualOvertimeCost.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.ActualWork != null)
                {
                    CreateElement(
                        "ActualWork",
                        t.ActualWork.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.ActualOvertimeWork != null)
                {
                    CreateElement(
                        "ActualOvertimeWork",
                        t.ActualOvertimeWork.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.RegularWork != null)
                {
                    CreateElement(
                        "RegularWork",
                        t.RegularWork.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.RemainingDuration != null)
                {
                    CreateElement(
                        "RemainingDuration",
                        t.RemainingDuration.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.RemainingWork != null)
                {
                    CreateElement(
                        "RemainingWork",
                        t.RemainingWork.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.RemainingOvertimeCost != null)
                {
                    CreateElement(
                        "RemainingOvertimeCost",
                        t.RemainingOvertimeCost.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.RemainingOvertimeWork != null)
                {
                    CreateElement(
                        "RemainingOvertimeWork",
                        t.RemainingOvertimeWork.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.ACWP != null)
                {
                    CreateElement(
                        "ACWP",
                        t.ACWP.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.CV != null)
                {
                    CreateElement(
                        "CV",
                        t.CV.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.ConstraintType != null)
                {
                    CreateElement(
                        "ConstraintType",
                        ((int)t.ConstraintType.Type).ToString(),
                        node,
                        mDoc);
                }

                if (t.ConstraintDate != null && t.ConstraintDate.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "ConstraintDate",
                        t.ConstraintDate.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.Deadline.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Deadline",
                        t.Deadline.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.LevelAssignments != null)
                {
                    if ((bool)t.LevelAssignments)
                    {
                        txtBool = "1";
                    }
                    else
                    {
                        txtBool = "0";
                    }
                    CreateElement(
                        "LevelAssignments",
                        txtBool,
                        node,
                        mDoc);
                }

                if (t.LevelingCanSplit != null)
                {
                    if ((bool)t.LevelingCanSplit)
                    {
                        txtBool = "1";
                    }
                    else
                    {
                        txtBool = "0";
                    }
                    CreateElement(
                        "LevelingCanSplit",
                        txtBool,
                        node,
                        mDoc);
                }
                if (t.LevelingDelay != null)
                {
                    CreateElement(
                        "LevelingDelay",
                        t.LevelingDelay.Duration.ToString(),
                        node,
                        mDoc);
                }
                // Every task is written with CalendarUID "-1".
                CreateElement("CalendarUID", "-1", node, mDoc);
                if (t.PreleveledStart != null && t.PreleveledStart != null && t.PreleveledStart.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "PreleveledStart",
                        t.PreleveledStart.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.PreleveledFinish != null && t.PreleveledFinish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "PreleveledFinish",
                        t.PreleveledFinish.Date.ToString(mDateExportFormat),
                        node,
                        mDoc);
                }

                if (t.Hyperlink != null)
                {
                    CreateElement(
                        "Hyperlink",
                        t.Hyperlink.ToString(),
                        node,
                        mDoc);
                }

                if (t.HyperlinkAddress != null)
                {
                    CreateElement(
                        "HyperlinkAddress",
                        t.HyperlinkAddress.ToString(),
                        node,
                        mDoc);
                }

                if (t.HyperlinkSubAddress != null)
                {
                    CreateElement(
                        "HyperlinkSubAddress",
                        t.HyperlinkSubAddress.ToString(),
                        node,
                        mDoc);
                }
                if (t.IgnoreResourceCalendar != null)
                {
                    if (!(bool)t.IgnoreResourceCalendar)
                    {
                        txtBool = "0";
                    }
                    else
                    {
                        txtBool = "1";
                    }
                    CreateElement(
                        "IgnoreResourceCalendar",
                        txtBool,
                        node,
                        mDoc);
                }

                // Notes are exported as plain text; readTasks wraps them into RTF again on import.
                if (t.NotesText != null)
                {
                    CreateElement(
                        "Notes",
                        t.NotesText.ToString(),
                        node,
                        mDoc);
                }

                if (t.HideBar.Bool)
                {
                    txtBool = "1";
                }
                else
                {
                    txtBool = "0";
                }
                CreateElement(
                    "HideBar",
                    txtBool,
                    node,
                    mDoc);

                if (t.Rollup.Bool)
                {
                    txtBool = "1";
                }
                else
                {
                    txtBool = "0";
                }
                CreateElement(
                    "Rollup",
                    txtBool,
                    node,
                    mDoc);

                if (t.BCWS != null)
                {
                    CreateElement(
                        "BCWS",
                        t.BCWS.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.BCWP != null)
                {
                    CreateElement(
                        "BCWP",
                        t.BCWP.Cost.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.PhysicalPercentComplete != null)
                {
                    CreateElement(
                        "PhysicalPercentComplete",
                        t.PhysicalPercentComplete.Percent.ToString(CultureInfo.InvariantCulture),
                        node,
                        mDoc);
                }

                if (t.EarnedValueMethod != null)
                {
                    CreateElement(
                        "EarnedValueMethod",
                        ((int)t.EarnedValueMethod.EarnedValueMethod).ToString(),
                        node,
                        mDoc);
                }

                if (t.ActualWorkProtected != null && t.ActualWorkProtected.Work != new decimal(0))
                {
                    CreateElement(
                        "ActualWorkProtected",
                        t.ActualWorkProtected.ToString("PT"),
                        node,
                        mDoc);
                }

                if (t.ActualOvertimeWorkProtected != null && t.ActualOvertimeWorkProtected.Work != new decimal(0))
                {
                    CreateElement(
                        "ActualOvertimeWorkProtected",
                        t.ActualOvertimeWorkProtected.ToString("PT"),
                        node,
                        mDoc);
                }
                // The Baseline element is always present, even when all its children are left out;
                // readTasks reads its children through "Baseline/..." paths.
                XmlNode baselineNode = CreateElement("Baseline", "", node, mDoc);
                if (t.BaselineStart != null && t.BaselineStart.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Start",
                        t.BaselineStart.Date.ToString(mDateExportFormat),
                        baselineNode,
                        mDoc);
                }

                if (t.BaselineFinish != null && t.BaselineFinish.Date != DateTime.MinValue)
                {
                    CreateElement(
                        "Finish",
                        t.BaselineFinish.Date.ToString(mDateExportFormat),
                        baselineNode,
                        mDoc);
                }

                if (t.BaselineDuration != null)
                {
                    CreateElement(
                        "Duration",
                        t.BaselineDuration.ToString("PT"),
                        baselineNode,
                        mDoc);
                }
                // IsPublished is always "1".
                CreateElement("IsPublished", "1", node, mDoc);

                // One PredecessorLink is written per predecessor, each naming the other task by
                // UID.
                if (t.Predecessors != null)
                {
                    foreach (MPPRelation itemRelation in t.Predecessors)
                    {
                        // The variable is reused for each link element.
                        baselineNode = CreateElement("PredecessorLink", "", node, mDoc);
                        CreateElement("PredecessorUID", itemRelation.RelTask.UniqueID.ToString(), baselineNode, mDoc);
                        CreateElement("Type", ((int)itemRelation.Type).ToString(), baselineNode, mDoc);
                        //foreign projects not supported
                        CreateElement("CrossProject", "0", baselineNode, mDoc);
                        // The lag is written as MppValue with its format code, the two values
                        // readTasks passes back into MPPDuration.
                        CreateElement("LinkLag", itemRelation.Duration.MppValue.ToString(), baselineNode, mDoc);
                        CreateElement("LagFormat", itemRelation.Duration.TypeAsInt.ToString(), baselineNode, mDoc);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every model calendar with UID, name, base flag and base UID, where -1 means no
        /// base. Only base calendars get WeekDays, each day with its working flag and up to three
        /// working-time ranges. Each calendar's ParentFile is set to the model before it is used.
        /// </summary>
        private void writeCalendar(XmlDocument mDoc, MPPFile mFile)
        {
            // The Calendars section created by ConstructXML.
            XmlElement root = (XmlElement)mDoc.SelectSingleNode("//Project/Calendars");
            MPXCalendar cal;
            MPXCalendarHours calH;
            XmlNode calNode;
            XmlNode workDaysNode;
            XmlNode workDayNode;
            XmlNode timesNode;
            XmlNode timeNode;
            // Calendars are written in the model's list order.
            for (int i = 0; i < mFile.Calendars.Count; i++)
            {
                cal = (MPXCalendar)mFile.Calendars[i];
                // ParentFile is set on the model calendar before its days and hours are queried.
                cal.ParentFile = mFile;
                calNode = CreateElement("Calendar", "", root, mDoc);

                CreateElement("UID", cal.UniqueID.ToString(), calNode, mDoc);
                CreateElement("Name", cal.Name, calNode, mDoc);
                CreateElement("IsBaseCalendar",
                                            cal.IsBaseCalendar ? "1" : "0",
                                            calNode,
                                            mDoc);
                // A calendar with no base gets "-1", which readCalendars treats as a base
                // calendar.
                CreateElement(
                    "BaseCalendarUID",
                    cal.BaseCalendar == null ? "-1" : cal.BaseCalendar.UniqueID.ToString(),
                    calNode,
                    mDoc);
                // Calendars on a base write no week days of their own.
                if (cal.IsBaseCalendar)
                {
                    workDaysNode = CreateElement("WeekDays", "", calNode, mDoc);

                    // Day numbers 1 to 7 are used both for the output and for the calendar
                    // queries.
                    for (int x = 1; x <= 7; x++)
                    {
                        workDayNode = CreateElement("WeekDay", "", workDaysNode, mDoc);
                        // The range of values is "1" - "7", with Sunday = 1, Saturday = 7.
                        CreateElement("DayType", x.ToString(), workDayNode, mDoc);
                        // Working days are written as "1" and others as "0".
                        CreateElement("DayWorking", cal.isWorkingDay(x) ? "1" : "0", workDayNode, mDoc);
                        //working hours
                        if (cal.isWorkingDay(x))
                        {
                            timesNode = CreateElement("WorkingTimes", "", workDayNode, mDoc);
                            // The hours object for day x supplies up to three from/to pairs.
                            calH = cal.getCalendarHours(x);
                            //1
                            if (calH.FromTime1 != DateTime.MinValue && calH.ToTime1 != DateTime.MinValue)
                            {
                                // A range is written only when both ends are set, that is, not
                                // DateTime.MinValue.
                                timeNode = CreateElement("WorkingTime", "", timesNode, mDoc);
                                CreateElement("FromTime", calH.FromTime1.ToString("HH:mm:ss"), 
                                                timeNode, mDoc);
                                CreateElement("ToTime", calH.ToTime1.ToString("HH:mm:ss"), 
                                                timeNode, mDoc);
                            }
                            //2
                            if (calH.FromTime2 != DateTime.MinValue && calH.ToTime2 != DateTime.MinValue)
                            {
                                timeNode = CreateElement("WorkingTime", "", timesNode, mDoc);
                                CreateElement("FromTime", calH.FromTime2.ToString("HH:mm:ss"), 
                                                timeNode, mDoc);
                                CreateElement("ToTime", calH.ToTime2.ToString("HH:mm:ss"), 
                                                timeNode, mDoc);
                            }
                            //3
                            if (calH.FromTime3 != DateTime.MinValue && calH.ToTime3 != DateTime.MinValue)
                            {
                                timeNode = CreateElement("WorkingTime", "", timesNode, mDoc);
                                CreateElement("FromTime", calH.FromTime3.ToString("HH:mm:ss"), 
                                                timeNode, mDoc);
                                CreateElement("ToTime", calH.ToTime3.ToString("HH:mm:ss"), 
                                                timeNode, mDoc);
                            }
                        }
                    }
                }
            }
        }

        private void writeProjectheader(XmlDocument mDoc, MPPFile mFile)
        {
            //ProjectHeader and Currency and key parameters
            XmlElement root = (XmlElement)mDoc.SelectSingleNode("//Project");
            // Header elements are direct children of Project; SaveVersion is always written as
            // "12".
            CreateElement("SaveVersion","12",root,mDoc);
            // Name and Title both carry the project tab text that readProjectHeader reads from
            // Name.
            CreateElement("Name", mFile.ProjectHeader.ProjectTab, root, mDoc);
            CreateElement("Title", mFile.ProjectHeader.ProjectTab, root, mDoc);
            if (mMPP.ProjectHeader.Company != "")
            {
                CreateElement(
                     "Company",
                     mMPP.ProjectHeader.Company,
                     root,
                     mDoc);
            }
            if (mMPP.ProjectHeader.Subject != null && "" != mMPP.ProjectHeader.Subject)
            {
                CreateElement(
                    "Subject",
                    mMPP.ProjectHeader.Subject,
                    root,
                    mDoc);
            }
            
            if (mMPP.ProjectHeader.Category != null && mMPP.ProjectHeader.Category != "")
            {
                CreateElement(
                    "Category",
                    mMPP.ProjectHeader.Category,
                    root,
                    mDoc);
            }
            
            if (mMPP.ProjectHeader.Manager != null && "" != mMPP.ProjectHeader.Manager)
            {
                CreateElement(
                    "Manager",
                    mMPP.ProjectHeader.Manager,
                    root,
                    mDoc);
            }
            CreateElement(
                "Author",
                mMPP.ProjectHeader.Author,
                root,
                mDoc);
            CreateElement(
                "CreationDate",
                mFile.ProjectHeader.DateCreated.ToString(mDateExportFormat),
                root,
                mDoc);
            // LastSaved is the moment of export, not a stored value.
            CreateElement(
                "LastSaved",
                System.DateTime.Now.ToString(mDateExportFormat),
                root,
                mDoc);
            // Always "1", whatever the model holds.
            CreateElement("ScheduleFromStart","1",root,mDoc);
            CreateElement(
                "StartDate",
                mMPP.ProjectHeader.StartDate.ToString(mDateExportFormat),
                root,
                mDoc);
            CreateElement(
                "FinishDate",
                mMPP.ProjectHeader.FinishDate.ToString(mDateExportFormat),
                root,
                mDoc);
            CreateElement(
                "FYStartDate",
                mFile.ProjectHeader.FiscalYear.ToString(),
                root,
                mDoc);
            
            CreateElement(
                "CurrencyDigits",
                mMPP.CurrencySettings.CurrencyDigits.ToString(),
                root,
                mDoc);
            CreateElement(
                "CurrencySymbol",
                mMPP.CurrencySettings.CurrencySymbol,
                root,
                mDoc);
            CreateElement(
                "CurrencySymbolPosition",
                mMPP.CurrencySettings.SymbolPosition.ToString(),
                root,
                mDoc);

            // The "Standard" calendar name, which readProjectHeader always sets, becomes
            // CalendarUID "1"; any other name gives an empty element.
            if (mFile.ProjectHeader.Calendar == "Standard")
            {
                CreateElement(
                    "CalendarUID",
                    "1",
                    root,
                    mDoc);
            }
            else
            {
                CreateElement(
                    "CalendarUID",
                    "",
                    root,
                    mDoc);
            }
            // Default start and finish times use the 24-hour "HH:mm:ss" format.
            CreateElement(
                "DefaultStartTime",
                mMPP.DateTimeSettings.DefaultStartTimeAsDate.ToString("HH:mm:ss"),
                root,
                mDoc);
            CreateElement(
                "DefaultFinishTime",
                mMPP.DateTimeSettings.DefaultEndTimeAsDate.ToString("HH:mm:ss"),
                root,
                mDoc);
            // Hours are turned back into minutes: 8 hours gives "480", which readProjectHeader
            // divides by 60 to get 8 again.
            CreateElement("MinutesPerDay", System.Convert.ToString(mMPP.DefaultSettings.DefaultHoursInDay * 60f), root, mDoc);
            CreateElement("MinutesPerWeek", System.Convert.ToString(mMPP.DefaultSettings.DefaultHoursInWeek * 60f), root, mDoc);
            CreateElement("DefaultStandardRate", mFile.DefaultSettings.DefaultStandardRate.Amount.ToString(CultureInfo.InvariantCulture), root, mDoc);
            CreateElement("DefaultOvertimeRate", mFile.DefaultSettings.DefaultOvertimeRate.Amount.ToString(CultureInfo.InvariantCulture), root, mDoc);
            int setter;
            // Duration units become format codes: minutes 3, hours 5, days 7, and so on up to
            // elapsed months 12. Any other unit gets 7, the same as days.
            switch (mFile.Options.Schedule.DurationTypeUnits)
            {
                case TimeUnitsEnum.MINUTES:
                    setter = 3; break;
                case TimeUnitsEnum.ELAPSED_MINUTES:
                    setter = 4; break;
                case TimeUnitsEnum.HOURS:
                    setter = 5; break;
                case TimeUnitsEnum.ELAPSED_HOURS:
                    setter = 6; break;
                case TimeUnitsEnum.DAYS:
                    setter = 7; break;
                case TimeUnitsEnum.ELAPSED_DAYS:
                    setter = 8; break;
                case TimeUnitsEnum.WEEKS:
                    setter = 9; break;
                case TimeUnitsEnum.ELAPSED_WEEKS:
                    setter = 10; break;
                case TimeUnitsEnum.MONTHS:
                    setter = 11; break;
                case TimeUnitsEnum.ELAPSED_MONTHS:
                    setter = 12; break;
                default:
                    setter = 7; break;
            }
            // readProjectHeader ignores this value and always sets days.
            CreateElement("DurationFormat", setter.ToString(), root, mDoc);
            // Work units map to 1 for minutes up to 5 for months; anything else gets 2, the hours
            // code.
            switch (mFile.Options.Schedule.WorkTypeUnits)
            {
                case TimeUnitsEnum.MINUTES:
                    setter = 1; break;
                case TimeUnitsEnum.HOURS:
                    setter = 2; break;
                case TimeUnitsEnum.DAYS:
                    setter = 3; break;
                case TimeUnitsEnum.WEEKS:
                    setter = 4; break;
                case TimeUnitsEnum.MONTHS:
                    setter = 5; break;
                default:
                    setter = 2; break;
            }
            // readProjectHeader ignores this value and always sets hours.
            CreateElement("WorkFormat", setter.ToString(), root, mDoc);
            // The current date is written in the sortable format.
            CreateElement("CurrentDate", mMPP.ProjectHeader.CurrentDate.ToString(mDateExportFormat), root, mDoc);
            CreateElement("SplitsInProgressTasks", mFile.DefaultSettings.SplitInProgressTasks.ToString(), root, mDoc);
            CreateElement("TaskUpdatesResource", mFile.DefaultSettings.UpdatingTaskStatusUpdatesResourceStatus.ToString(), root, mDoc);
            CreateElement("WeekStartDay", mFile.ProjectHeader.WeekStartDay.ToString(), root, mDoc);
            // The remaining header settings are fixed values, whatever the model holds.
            CreateElement("CriticalSlackLimit", "0", root, mDoc);
            CreateElement("DaysPerMonth", "", root, mDoc);
            CreateElement("DefaultTaskType", "0", root, mDoc);
            CreateElement("DefaultFixedCostAccrual", "3", root, mDoc);
            CreateElement("EditableActualCosts", "0", root, mDoc);
            CreateElement("HonorConstraints", "0", root, mDoc);
            CreateElement("InsertedProjectsLikeSummary", "1", root, mDoc);
            CreateElement("MultipleCriticalPaths", "0", root, mDoc);
            CreateElement("NewTasksEffortDriven", "1", root, mDoc);
            CreateElement("NewTasksEstimated", "1", root, mDoc);
            CreateElement("SpreadActualCost", "0", root, mDoc);
            CreateElement("SpreadPercentComplete", "0", root, mDoc);
            CreateElement("FiscalYearStart", "0", root, mDoc);
            CreateElement("MoveCompletedEndsBack", "0", root, mDoc);
            CreateElement("MoveRemainingStartsBack", "0", root, mDoc);
            CreateElement("MoveRemainingStartsForward", "0", root, mDoc);
            CreateElement("MoveCompletedEndsForward", "0", root, mDoc);
            CreateElement("BaselineForEarnedValue", "0", root, mDoc);
            CreateElement("AutoAddNewResourcesAndTasks", "1", root, mDoc);
            CreateElement("MicrosoftProjectServerURL", "1", root, mDoc);
            CreateElement("Autolink", "1", root, mDoc);
            CreateElement("NewTaskStartDate", "0", root, mDoc);
            CreateElement("DefaultTaskEVMethod", "0", root, mDoc);
            CreateElement("ProjectExternallyEdited", "0", root, mDoc);
            CreateElement("ExtendedCreationDate", "1984-01-01T00:00:00", root, mDoc);
            CreateElement("ActualsInSync", "1", root, mDoc);
            CreateElement("RemoveFileProperties", "0", root, mDoc);
            CreateElement("AdminProject", "0", root, mDoc);
        }

        /// <summary>
        /// Writes the dashboard defaults: the name, the view index, the currency index and, for task
        /// views, the column field numbers.
        /// </summary>
        private void writeDashboard(XmlDocument mDoc, MPPFile mFile)
        {
            // The Dashboard section created by ConstructXML, which calls this only for dashboard
            // files.
            XmlElement root = (XmlElement)mDoc.SelectSingleNode("//Project/Dashboard");
            XmlNode node;
            XmlNode node2;
            // The Defaults element holds the name, the view index and the currency index.
            node = CreateElement("Defaults", "", root, mDoc);
            CreateElement("Name", mMPP.mFileName, node, mDoc);
            // Set when the active view is not one of the ten named views; index 0 is then written
            // and no columns are exported.
            bool isDefaultView = false;
            int viewString = 0;
            ArrayList viewValues = new ArrayList();
            
            // If building the list or looking up the name throws ArgumentOutOfRangeException,
            // index 0 is used and columns are skipped.
            try
            {
                // The order of these names must match readDashboard's mapping from index 0 to 9.
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Task_Sheet"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Gantt_Chart"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Tracking_Gantt"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Task_Usage"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Calendar"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Resource_Sheet"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Resource_Usage"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Resource_Graph"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Team_Planner"));
                viewValues.Add(mMPP.Lang.ValueForKey("kView_Network_Diagram"));
                // IndexOf gives -1 for a name not in the list, handled just below.
                viewString = viewValues.IndexOf(mMPP.ActiveViewData.Name);
            }
            catch (ArgumentOutOfRangeException)
            {
                viewString = 0;
                isDefaultView = true;
            }
            // An unknown view name becomes index 0, the task sheet.
            if (viewString < 0)
            {
                viewString = 0;
                isDefaultView = true;
            }
            // The index is written as text, the form readDashboard's switch compares against.
            CreateElement("View", viewString.ToString(), node, mDoc);
            // The reader takes an index in CURRENCIES; an unlisted currency goes past the end, read as USD.
            int currency = Array.IndexOf(CurrencySettings.CURRENCIES, mMPP.CurrencySettings.CurrencyName);
            CreateElement("Currency", (currency < 0 ? CurrencySettings.CURRENCIES.Length : currency).ToString(), node, mDoc);
            //Columns
            String tableO = mMPP.ActiveViewData.TableName;
            // isTask decides whether columns are exported for the chosen view.
            bool isTask = true;
            // Indexes 4, 7, 8 and 9 (calendar, resource graph, team planner and network diagram in
            // readDashboard's mapping) export no columns. The other views do.
            switch (viewString)
            {
                case 4:
                case 7:
                case 8:
                case 9:
                    isTask = false;
                    break;
            }
            // Columns are written only for a known view with a named table.
            if (!isDefaultView && !String.IsNullOrEmpty(tableO))
            {
                if (isTask)
                {
                    // The active view's table must exist and have at least one column.
                    Table curTable = mMPP.ActiveViewData.Table;
                    if (curTable != null && curTable.Columns.Count > 0)
                    {
                        // Columns sits directly under Dashboard, beside Defaults, where
                        // readDashboard looks for it.
                        node = CreateElement("Columns", "", root, mDoc);
                        // Each column is written as its field number, in table order.
                        foreach (Object curCol in curTable.Columns)
                        {
                            CreateElement(
                            "Column",
                            ((Column)curCol).FieldType.ToString(),
                            node,
                            mDoc
                            );
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Creates an element with an empty namespace, sets its text and appends it to xRoot. The
        /// new node is returned so callers can add children. The empty namespace is what lets the
        /// writers find sections with unprefixed XPath.
        /// </summary>
        private XmlNode CreateElement(
            string mElementName,
            String mValue,
            XmlNode xRoot,
            XmlDocument xDocument)
        {
            XmlNode anode =
                xDocument.CreateNode(XmlNodeType.Element, mElementName, "");
            // InnerText escapes markup characters, so values such as names or notes cannot add
            // child elements. An empty value gives an empty element.
            anode.InnerText = mValue;
            // Appending keeps document order equal to call order, which decides the order of
            // elements in the file.
            xRoot.AppendChild(anode);
            return anode;
        }
    }
}
