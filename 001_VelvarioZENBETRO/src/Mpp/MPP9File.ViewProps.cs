/*
 * Reads the project's "Props" stream from the "   29" directory, decrypts it, splits it into a
 * keyed map and copies fonts, default view names and display flags onto the MPPFile. process_29
 * then runs the Props, table, view, grouping, filter and Edl readers in a fixed order on the same
 * directory, raising load progress from 60 to 70 in steps of two. reprocessTaskData is a separate
 * pass over the loaded tasks that fills in total slack and resource lookups and attaches each null
 * task to a real task. ValidateDate and ReplaceKeys are small helpers for dates and header or
 * footer text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Velvario.ZENBETRO.poifs.filesystem;
using System.Drawing;

namespace Velvario.ZENBETRO.Mpp
{
    internal partial class MPP9File
    {
        private struct FLAGS
        {
            internal static Int32 DELETED_NULL = 6;
            internal static Int32 NULL = 4;
            internal static Int32 DELETED_NORMAL = 2;
        }

        private void process_29_CVba(MPPFile file, DirectoryEntry projectDir)
        {
            return;
        } // end process_29_CVba 

        private void process_29_Props(MPPFile file,
                                      DirectoryEntry projectDir)
        {
            DocumentInputStream dis = null;
            byte[] data;
            SortedList varmeta;
            byte[] fontBytes;
            byte[] tempBytes;

            // The stream is read whole into one buffer and decrypted in place before getMap9
            // splits it into entries keyed by property id.
            dis = new DocumentInputStream((DocumentEntry)projectDir.getEntry("Props"));
            data = new byte[dis.Length];
            dis.Read(data, 0, (int)dis.Length);
            MPPUtility.Decrypt(file, data, false);
            varmeta = MPPUtility.getMap9(data);

            //Get font bytes
            if (varmeta.Contains(0x3400000))
            {
                //This code search through all installed fonts on the local machine.
                //If MS Project uses a font that is not on the current machine, Arial is used instead.
                fontBytes = (byte[])varmeta[0x3400000];
                System.Collections.ArrayList localFonts = new System.Collections.ArrayList();

                foreach (FontFamily oneFont in FontFamily.Families)
                {
                    localFonts.Add(oneFont.Name);
                }


                // The font block holds 64 fixed 68-byte records. A record counts only when its
                // short at offset 2 is non-zero; its size is at offset 4 and its name at offset 6,
                // so record 3 starts at byte 204 with its name at 210. The record index is the key
                // in MPPFonts.
                for (Int32 i = 0; i < 64; i++)
                {
                    if (MPPUtility.getShort(fontBytes, i * 68 + 2) > 0) //If this font exists
                    {
                        Single size = MPPUtility.getShort(fontBytes, i * 68 + 4);
                        string name = MPPUtility.getUnicodeString(fontBytes, i * 68 + 6);

                        // A name that is not an installed family is replaced with Arial before the
                        // font is stored.
                        if (!localFonts.Contains(name))
                        {
                            name = "Arial";
                        }

                        if (size > 0 && name != String.Empty)
                        {
                            file.MPPFonts.Add(i, new MPPFont(name, size));
                        }
                    }
                }
            }

            //Get other properties
            if (varmeta.Contains(0x3400007))
            {
                tempBytes = (byte[])varmeta[0x3400007];
                file.DefaultViewName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(tempBytes));
            } // if

            if (varmeta.Contains(0x3400008))
            {
                tempBytes = (byte[])varmeta[0x3400008];
                file.DefaultViewBottomName = MPPUtility.RemoveAmp(MPPUtility.getUnicodeString(tempBytes));
            }
            // The window is split only when a bottom view name was read and is not empty.
            file.WindowSplit = (file.DefaultViewBottomName != null && file.DefaultViewBottomName != string.Empty);

            if (varmeta.Contains(0x3400009))
            {
                tempBytes = (byte[])varmeta[0x3400009];
                // This flag and each flag below are read from bit 0 of the entry's first byte.
                file.ProjectHeader.ShowProjectSummaryTask = ((tempBytes[0] & 0x01) == 0x01);
            } // if

            if (varmeta.Contains(0x340000A))
            {
                tempBytes = (byte[])varmeta[0x340000A];
                file.AutoFilterActive = ((tempBytes[0] & 0x01) == 0x01);
            } // if

            if (varmeta.Contains(0x3400019))
            {
                tempBytes = (byte[])varmeta[0x3400019];
                file.ProjectHeader.ShowExternalSuccessors = ((tempBytes[0] & 0x01) == 0x01);
            } // if

            if (varmeta.Contains(0x340001A))
            {
                tempBytes = (byte[])varmeta[0x340001A];
                file.ProjectHeader.ShowExternalPredecessors = ((tempBytes[0] & 0x01) == 0x01);
            } // if
        } // end process_29_Props 

        private void process_29(MPPFile file,
                                DirectoryEntry root)
        {
            DirectoryEntry dir;
            dir = (DirectoryEntry)root.getEntry("   29");
            process_29_Props(file, dir);
            file.RaiseLoadProgressChanged(60);
            process_29_CTable(file, dir);
            file.RaiseLoadProgressChanged(62);
            process_29_CView(file, dir);
            file.RaiseLoadProgressChanged(64);
            process_29_CGrouping(file, dir);
            file.RaiseLoadProgressChanged(66);
            process_29_CFilter(file, dir);
            file.RaiseLoadProgressChanged(68);
            process_29_CEdl(file, dir);
            file.RaiseLoadProgressChanged(70);
        } // end process_29 

        /// <summary>
        /// Walks the tasks from last to first. ctask is the nearest real task at a higher index, so
        /// each null task goes to the next real task after it and takes its outline level.
        /// </summary>
        private void reprocessTaskData(MPPFile file,
                                       SortedList SPs)
        {
            Task[] tasks;
            tasks = MPPFile.ToArrayOfTasks(file.AllTasks);
            Task ptask = null;
            Task ctask = null;
            Int32 l = 0;
            for (Int32 i = tasks.Length - 1; i >= 0; i--)
            {
                ptask = tasks[i];

                if (!ptask.IsNull)
                {
                    if (ctask != null)
                    {
                        // Null tasks arrive in descending index order; reversing the list once the
                        // next real task is reached puts them back in ascending order.
                        ctask.Nulls.Reverse();
                    }
                    ctask = ptask;
                    l = ptask.OutlineLevel;

                    bool hasSuccessors = ptask.Successors != null && ptask.Successors.Count > 0;
                    // With successors or no positive free slack, total slack is the smaller of
                    // start and finish slack, and finish slack wins a tie; otherwise it is the
                    // free slack.
                    ptask.TotalSlack = (hasSuccessors || ptask.FreeSlack.Duration <= 0)
                        ? (ptask.StartSlack.Duration < ptask.FinishSlack.Duration ? ptask.StartSlack : ptask.FinishSlack)
                        : ptask.FreeSlack;

                    String units = "";
                    foreach (ResourceAssignment ra in ptask.ResourceAssignments)
                    {
                        if (ra.Resource != null)
                        {
                            // A work resource at 100 percent gets an empty units string. A
                            // material resource gets its percent divided by 100 plus its label
                            // when the label is not empty.
                            units = ra.Resource.IsWork()
                                        ? (ra.Units.Percent == 100 ? "" : ra.Units.ToString())
                                        : ((ra.Units.Percent / 100).ToString() + (ra.Resource.MaterialLabel != String.Empty ? (" " + ra.Resource.MaterialLabel) : ""));
                            ptask.ResourceNames.Add(ra.Resource.Name, units);
                            ptask.ResourceInitials.Add(ra.Resource.Initials, "");
                            ptask.ResourceGroup.Add(ra.Resource.Group, "");
                            ptask.ResourcePhonetics.Add(ra.Resource.Phonetics, "");
                        }
                    }
                }
                else
                {
                    // l is still 0 for null tasks at the end of the list, since no real task has
                    // been seen yet; those tasks are also left unattached.
                    ptask.OutlineLevel = l;
                    if (ctask != null)
                    {
                        ctask.Nulls.Add(ptask);
                    }
                }
            } // end for
            // When the first task is null, the loop ends before the last real task's list is
            // reversed, so it is reversed here.
            if (ptask != null && ctask != null && ptask.IsNull)
            {
                ctask.Nulls.Reverse();
            }
        } // end reprocessTaskData

        /// <summary>
        /// Years 1984 through 2050 inclusive pass; any year outside that range fails.
        /// </summary>
        private bool ValidateDate(DateTime mDate)
        {
            //
            // Check that the date is within reason
            //
            if (mDate.Year < 1984 ||
                mDate.Year > 2050)
            {
                return false;
            } // if

            return true;
        } // end ValidateDate 

        private string ReplaceKeys(string sSource)
        {
            //
            // Replace field markers with descriptions
            //
            Int32 i;
            string mstrReplace;
            mstrReplace = sSource;
            // _SavedKeys and _GeneralKeys are read at the same index, so each saved key becomes
            // "&[" plus its matching general key plus "]". The second loop works on this pass's
            // output and handles HF_KEYS and HF_TASKS the same way.
            for (i = 0; i < _SavedKeys.Length; i++)
            {
                if (mstrReplace.IndexOf(_SavedKeys[i]) >= 0)
                {
                    mstrReplace = mstrReplace.Replace(_SavedKeys[i], "&[" + _GeneralKeys[i] + "]");
                } //  end if
            } // end for

            for (i = 0; i < MPPFields.HF_KEYS.Length; i++)
            {
                if (mstrReplace.IndexOf(MPPFields.HF_KEYS[i]) >= 0)
                {
                    mstrReplace = mstrReplace.Replace(MPPFields.HF_KEYS[i], "&[" + MPPFields.HF_TASKS[i] + "]");
                } // end if
            } // end for
            return mstrReplace;
        } // end ReplaceKeys 
    }
}
