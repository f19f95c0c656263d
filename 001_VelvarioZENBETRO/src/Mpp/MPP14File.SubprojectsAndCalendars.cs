/*
 * Reads two kinds of data for a project file: the subproject list stored in a property blob, and
 * the calendars stored in the TBkndCal directory streams. The subproject blob is walked as a
 * stream of (offset, type) pairs per item, and each item's type bits decide whether it is recorded
 * as a subproject task, an external task, a resource pool reference or resource pool membership on
 * the MPPFile. Calendars are built in two passes over the fixed data records: base calendars
 * first, then resource calendars, sharing a map keyed by calendar ID so none is added twice.
 * processCalendarHours and processCalendarExceptions decode the same per-calendar var data block:
 * seven 60-byte day blocks, then an exception list at byte 420. Base calendars without a name or
 * with a repeated name are then dropped.
 */
using System;
using System.IO;
using Velvario.ZENBETRO.poifs.filesystem;
using System.Collections;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// This class represents the contents of a Microsoft Project MPP14 file.
    /// </summary>
    internal partial class MPP14File
    {
        #region sub project data

        /// <summary>
        /// Method to extract sub project data
        /// </summary>
        /// <param name="file"></param>
        /// <param name="props"></param>
        private void processSubProjectsData(MPPFile file, Props12 props, SortedList TUID)
        {
            // The raw subproject blob from the property map; the walk below indexes into it
            // directly.
            byte[] subProjectData = (byte[])props.m_map[Props.SUBPROJECTS];
            // Returns when the blob is missing or no longer than ASSIGNMENT_FINISH bytes, so the
            // header reads below stay inside the array.
            if (subProjectData == null || subProjectData.Length <= ASSIGNMENT_FINISH) // empty, that means no sub project data
                return;
            SubprojectsInfo addedSbinfo = new SubprojectsInfo();

            int offset;
            int s;
            int startOffset = 0;
            int nullOffset = 0;
            int type = 0;
            // The int at byte 8 is the offset of the item table, whose first int is the item
            // count; that offset also serves as the end bound for the entry stream that starts at
            // byte 12.
            offset = MPPUtility.getInt(subProjectData, 8);
            int stOffset = offset;
            int itemCount = MPPUtility.getInt(subProjectData, offset);

            offset = 12; // skip past header

            // Starts at -1 so the first id produced by the increments in the resource pool branch
            // is not negative.
            int id = -1;
            for (int loop = 0; loop < itemCount; loop++)
            {
                SubprojectInfo sinfo = new SubprojectInfo();
                sinfo.ID = loop + 1;
                // Reset to -1 for each item so the inner loop runs at least once; it keeps reading
                // pairs until a type of 7 or the table offset is reached.
                type = -1;
                while (type < 7)
                {
                    if (offset >= stOffset)
                        break;
                    s = MPPUtility.getShort(subProjectData, offset);
                    // Stored offsets are 16-bit, so a value smaller than the previous one is taken
                    // as a wrap and 65536 is added from then on; e.g. 65000 followed by 200 yields
                    // 65736.
                    if (startOffset > s)
                        nullOffset += 65536;
                    startOffset = s;
                    s += nullOffset;

                    offset += 2;
                    if (offset >= stOffset)
                        break;

                    // The type is bits 3 to 5 of the second short; e.g. 0x0028 (40) gives 40 >> 3
                    // = 5, and 5 & 7 = 5.
                    type = ((MPPUtility.getShort(subProjectData, offset) >> 3) & 7);
                    offset += 2;
                    // Each (type, offset) pair fills one field of sinfo; the file and project
                    // paths are passed along with the blob.
                    sinfo.SetValue(type, s, subProjectData, file.Path, file.ProjectPath);
                }

                // Items whose path stays empty are skipped entirely, though their entries have
                // still been consumed from the stream.
                if (sinfo.SubProjectPath != "") // null value, ignore it
                {
                    // Type is a bit set, so one item can match several of the branches below.
                    int infoType = sinfo.Type;
                    // Keep table and subprojectid for future use.
                    if ((infoType & 1) != 0 && sinfo.TaskUniqueId >= 0 && TUID.ContainsKey(sinfo.TaskUniqueId)
                        && !file.SubProjectsInfo.Contains(sinfo.TaskUniqueId))
                    {
                        file.SubProjectsInfo.Add(sinfo.TaskUniqueId, sinfo);
                        if (!sinfo.Exists)
                            addedSbinfo.Add(sinfo.TaskUniqueId, sinfo);
                    }
                    // Bits 4 or 64 name a resource pool this project uses; only the first such
                    // item is taken, and only when this file is not itself a pool.
                    if ((infoType & 4) != 0 || (infoType & 64) != 0)
                    {
                        if (!file.HasResourcePool && !file.IsResourcePool)
                        {
                            file.HasResourcePool = true;
                            file.ResourcePool = new ResourcePoolInfo(sinfo.SubProjectPath, sinfo.SubProjectRelativePath, sinfo.SubProjectLocalPath, sinfo.BrowsePath, sinfo.Exists, sinfo.ID);
                        }
                    }
                    // Bit 8 marks an external task; entries without a positive task unique ID are
                    // left out.
                    if ((infoType & 8) != 0)
                    {
                        if (sinfo.TaskUniqueId > 0) // add sub project task uid
                            file.ExternalTasks.Add(sinfo);
                    }
                    // Bit 2 marks this file as a resource pool and records each sharing project in
                    // ResourcePoolColl.
                    if ((infoType & 2) != 0) // Resouce pool project
                    {
                        file.IsResourcePool = true;
                        id++;
                        file.ResourcePoolColl.Add(id++, new ResourcePoolInfo(sinfo.SubProjectPath, sinfo.SubProjectRelativePath, sinfo.SubProjectLocalPath, sinfo.BrowsePath, sinfo.Exists, sinfo.ID));
                    }
                }
            }
        }
        #endregion

        #region Calendars

        /// <summary>
        /// This method extracts calendar data from an MPP14 file.
        /// </summary>
        /// <param name="projectDir">Directory entry</param>
        /// <throws>MPXJException</throws>
        private void processCalendarData(MPPFile file, DirectoryEntry projectDir, SortedList resourceMap)
        {
            // The calendar group is selected on the file's password protection before any calendar
            // stream below is opened and decoded.
            file.Pass.SetIndexGroup(MPPPassProtection.GROUP_CALENDAR);

            DirectoryEntry calDir = (DirectoryEntry)projectDir.getEntry("TBkndCal");
            // VarMeta and Var2Data hold the variable-length calendar data and names, read by
            // calendar ID; FixedMeta and FixedData hold the fixed records listing the IDs.
            VarMeta varMeta = new VarMeta(new DocumentInputStream((DocumentEntry)calDir.getEntry("VarMeta")),
                                          12);
            Var2Data varData = new Var2Data(varMeta, new DocumentInputStream((DocumentEntry)calDir.getEntry("Var2Data")), file);
            FixedMeta fixedMeta = new FixedMeta(new DocumentInputStream((DocumentEntry)calDir.getEntry("FixedMeta")), 10);
            FixedData fixedData = new FixedData(fixedMeta, new DocumentInputStream((DocumentEntry)calDir.getEntry("FixedData")), file);
            fixedData.Decode(file);
            // Maps calendar ID to base ID across both passes, so an ID seen once is never built
            // again.
            SortedList calendarMap = new SortedList();

            int items = fixedData.ItemCount;
            byte[] fixedDataItem;
            byte[] data;
            int calID;
            int baseID;
            int resourceID;
            int resID;
            int i;
            MPXCalendar cal;
            bool is2013 = file.IsFrom2013;
            // The record layout differs by version: before 2013 the calendar ID is at 0, base ID
            // at 4, resource ID at 8; from 2013 base ID is at 0, resource ID at 4, calendar ID at
            // 8.
            int offset1 = is2013 ? 0 : 4;
            int offset2 = is2013 ? 8 : 0;
            int offset3 = is2013 ? 4 : 8;

            for (i = 0; i < items; i++)
            {
                fixedDataItem = fixedData.getByteArrayValue(i);
                // Each fixed data item is decrypted before its fields are read.
                MPPUtility.Decrypt(file, fixedDataItem, true);
                // Items are used only when their length is an exact multiple of ASSIGNMENT_START,
                // and each is split into records of that size; record j starts at j *
                // ASSIGNMENT_START.
                if (fixedDataItem.Length % ASSIGNMENT_START == 0)
                {
                    for (int j = 0; j < fixedDataItem.Length / ASSIGNMENT_START; j++)
                    {
                        baseID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset1);
                        // A base ID of zero or less marks a base calendar; records with a positive
                        // base ID are left for the second pass.
                        if (baseID <= 0)
                        {
                            calID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset2);
                            if (calID >= 0 && !calendarMap.ContainsKey(calID))
                            {
                                data = varData.getByteArray(calID, CALENDAR_DATA);
                                // Without var data a default base calendar is created instead, but
                                // it still gets the ID and name below.
                                if (data != null)
                                {
                                    cal = file.addBaseCalendar();
                                    processCalendarHours(data, cal);
                                    processCalendarExceptions(data, cal);
                                } else
                                {
                                    cal = file.addDefaultBaseCalendar();
                                }
                                cal.UniqueID = (calID);
                                cal.Name = (varData.getUnicodeString(calID, CALENDAR_NAME));
                                // The ID is recorded here so the second pass skips any calendar
                                // already built as a base calendar.
                                calendarMap.Add(calID, baseID);
                                file.Calendars.Add(cal);
                            }
                        }
                    }
                }
            }
            // Creates  resource map
            for (i = 0; i < items; i++)
            {
                fixedDataItem = fixedData.getByteArrayValue(i);
                if (fixedDataItem.Length % ASSIGNMENT_START == 0)
                {
                    for (int j = 0; j < fixedDataItem.Length / ASSIGNMENT_START; j++)
                    {
                        baseID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset1);
                        // The second pass handles records with a positive base ID, which are
                        // resource calendars tied to that base; it runs only after every base
                        // calendar from the first pass has been added.
                        if (baseID > 0)
                        {
                            calID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset2);
                            resourceID = MPPUtility.getInt(fixedDataItem, j * ASSIGNMENT_START + offset3);
                            // The resource ID must be positive and not yet in the caller's
                            // resourceMap, so each resource gets at most one calendar.
                            if (calID >= 0 && !calendarMap.ContainsKey(calID) && resourceID > 0
                                && !resourceMap.Contains(resourceID))
                            {
                                data = varData.getByteArray(calID, CALENDAR_DATA);
                                if (data != null)
                                {
                                    cal = file.addResourceCalendar(baseID);
                                    processCalendarHours(data, cal);
                                    processCalendarExceptions(data, cal);
                                } else
                                {
                                    cal = file.addDefaultResourceCalendar(baseID);
                                }
                                cal.UniqueID = (calID);
                                // Resource calendars are named by their resource ID as text, e.g.
                                // resource 12 gives "12".
                                cal.Name = (resourceID.ToString());
                                calendarMap.Add(calID, baseID);
                                // Fills the caller's map from resource ID to calendar for use once
                                // this method returns.
                                resourceMap.Add(resourceID, cal);
                                file.Calendars.Add(cal);
                            }
                        }
                    }
                }
            }

            // Tracks the first calendar seen for each name while scanning the base calendars.
            SortedList list = new SortedList();
            ArrayList rem = new ArrayList();
            foreach (MPXCalendar calendar in file.BaseCalendars)
            {
                // Calendars without a name are queued for removal.
                if (calendar.Name == null)
                {
                    rem.Add(calendar);
                }
                else if (list.ContainsKey(calendar.Name))
                {
                    // When a name repeats, the calendar stored under that name first is queued for
                    // removal.
                    rem.Add(list[calendar.Name]);
                } else
                    list.Add(calendar.Name, calendar);
            }
            // Removal happens after the scan so BaseCalendars is not changed while it is being
            // enumerated.
            foreach (MPXCalendar calendar in rem)
            {
                file.BaseCalendars.Remove(calendar);
            }
        }

        /// <summary>
        /// Process working hours for a day. 
        /// 
        /// Seems to be 7 blocks of 60 bytes. A block seems to start with a 
        /// value indicating day type. 0 = exception/working day, 1 = day off.
        /// Next two bytes count how many ranges are defined in the
        /// block. 
        /// </summary>
        /// <param name="data">calendar data block</param>
        /// <param name="cal">parent calendar</param>
        private void processCalendarHours(byte[] data, MPXCalendar cal)
        {
            int offset;
            for (int i = 0; i < 7; i++)
            {
                // Day i (0 to 6) occupies bytes 60*i to 60*i+59 and is stored as day number i+1;
                // e.g. i = 2 starts at 120.
                offset = 60 * i;
                int dayType = MPPUtility.getShort(data, offset);
                MPXCalendarHours hours;
                // Day type 1 marks a day with no hours of its own in this block.
                if (dayType == 1) // day not working
                {
                    //for base calendar work day = false.
                    if (cal.IsBaseCalendar)
                    {
                        // A base calendar then falls back to DEFAULT_WORKING_WEEK for that day,
                        // with default intervals if it is a working day; for a non-base calendar
                        // nothing is set for that day.
                        cal.SetWorkingDay(i + 1, DEFAULT_WORKING_WEEK[i]);
                        hours = cal.addCalendarHours(i + 1);
                        if (cal.isWorkingDay(i + 1))
                        {
                            hours.SetDefaultIntervals();
                        }
                    }
                } else
                {
                    // The range count sits 2 bytes into the block.
                    int hourCount = MPPUtility.getShort(data, offset + 2);
                    if (hourCount == 0) // No working hours so non-working day
                    {
                        cal.SetWorkingDay(i + 1, false);
                        hours = cal.addCalendarHours(i + 1);
                    } else // Working 
                    {
                        cal.SetWorkingDay(i + 1, true);
                        hours = cal.addCalendarHours(i + 1);

                        // Range starts are 2 bytes apart at +8, +10 and +12, and durations 4 bytes
                        // apart at +20, +24 and +28; for i = 2 the first start is at byte 128 and
                        // its duration at 140.
                        DateTime start = MPPUtility.getTime(data, offset + 8);
                        long duration = MPPUtility.getDuration(data, offset + 20);
                        hours.SetInterval(start, duration, IntervalType.Interval_1);

                        // Only three ranges are read, so a count above 3 still yields three
                        // intervals.
                        if (hourCount > 1)
                        {
                            start = MPPUtility.getTime(data, offset + 10);
                            duration = MPPUtility.getDuration(data, offset + 24);
                            hours.SetInterval(start, duration, IntervalType.Interval_2);
                            if (hourCount > 2)
                            {
                                start = MPPUtility.getTime(data, offset + 12);
                                duration = MPPUtility.getDuration(data, offset + 28);
                                hours.SetInterval(start, duration, IntervalType.Interval_3);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// process exceptions for calendar
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cal"></param>
        private void processCalendarExceptions(byte[] data, MPXCalendar cal)
        {
            // Any error while reading ends the exception loop silently; exceptions added before
            // the error stay on the calendar.
            try
            {
                // The exception count sits at byte 420, just past the seven 60-byte day blocks (7
                // * 60 = 420).
                int exceptionCount = MPPUtility.getShort(data, 420); // Read exception count

                int moreDetails = 0; // Size of extra data following the exceptions read so far

                if (exceptionCount != 0)
                {
                    // Exceptions start at byte 424, each a 92-byte record followed by a variable
                    // amount of extra data.
                    int exceptionStartOffset = 424; // Starting offset for Exceptions
                    int exceptionStopOffset;

                    for (int i = 0; i < exceptionCount; i++)
                    {
                        // The cursor is the fixed 92-byte stride plus all extra data from earlier
                        // records; e.g. if record 0 carries 12 extra bytes, record 1 starts at 424
                        // + 92 + 12 = 528.
                        int cursorpos = exceptionStartOffset + (i * 92) + moreDetails;
                        // The int in the last 4 bytes of the record gives the size of the extra
                        // data after it.
                        exceptionStopOffset = MPPUtility.getInt(data, cursorpos + 92 - 4); // Last bytes of the default 92 bytes
                        // A positive size that is not a multiple of 4 gets 2 added; e.g. 10
                        // becomes 12.
                        if (exceptionStopOffset > 0 && (exceptionStopOffset % 4) != 0)
                            exceptionStopOffset = exceptionStopOffset + 2;
                        moreDetails += exceptionStopOffset;

                        // Only records with 0 at +8 become exceptions; the rest are skipped but
                        // still move the cursor through their extra data.
                        int isWorkingValue = MPPUtility.getShort(data, cursorpos + 8);
                        if (isWorkingValue == 0) // Exception
                        {
                            MPXCalendarException calendarException = cal.addCalendarException();

                            // Start and End date for exception
                            calendarException.FromDate = MPPUtility.getDate(data, cursorpos);
                            // From date at +0 and to date at +2 of the record.
                            calendarException.ToDate = MPPUtility.getDate(data, cursorpos + 2);
                            DateTime startDate = calendarException.FromDate;
                            // When both dates are equal, the end is pushed forward by one day
                            // minus one millisecond, so a midnight date becomes 23:59:59.999 of
                            // the same day.
                            if (startDate.Ticks == calendarException.ToDate.Ticks)
                            {
                                //make at least one day:
                                calendarException.ToDate = calendarException.ToDate.AddDays(1);
                                calendarException.ToDate = calendarException.ToDate.AddMilliseconds(-1);
                            }

                            // Get all coming data
                            int numberExceptions = MPPUtility.getShort(data, cursorpos + 6);
                            // The interval count at +6 decides the result: 0 gives a non-working
                            // exception, otherwise working time with up to three intervals.
                            if (numberExceptions == 0)
                            {
                                calendarException.IsWorking = false;

                            } else
                            {
                                calendarException.IsWorking = true;

                                // Added time specified
                                // 1st Time Period
                                DateTime fStart = MPPUtility.getTime(data, cursorpos + 12);
                                // Interval starts at +12, +14 and +16, and durations at +24, +28
                                // and +32, like the day block layout.
                                long fDuration = MPPUtility.getDuration(data, cursorpos + 24);
                                calendarException.SetInterval(fStart, fDuration, IntervalType.Interval_1);

                                // 2nd Time
                                if (numberExceptions > 1)
                                {
                                    fStart = MPPUtility.getTime(data, cursorpos + 14);
                                    fDuration = MPPUtility.getDuration(data, cursorpos + 28);
                                    calendarException.SetInterval(fStart, fDuration, IntervalType.Interval_2);

                                    // 3rd Time Value
                                    if (numberExceptions > 2)
                                    {
                                        // A count above 3 still yields only these three intervals.
                                        fStart = MPPUtility.getTime(data, cursorpos + 16);
                                        fDuration = MPPUtility.getDuration(data, cursorpos + 32);
                                        calendarException.SetInterval(fStart, fDuration, IntervalType.Interval_3);
                                    }
                                }
                            }
                        }
                    }
                }

            } catch (Exception)
            {
            }
        }
        #endregion
    }
}
