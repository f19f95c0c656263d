/*
 * Chooses the text style for one report item in a given view. GetStyle first works out what the
 * item stands for: a column header, a task, a resource or a resource assignment. For a cell, it
 * takes this from the cell's column and from its row's Tag2 and Tag. It then picks an entry of the
 * view's TextStyles array by screen type and by the item's state. A task's per-view format can
 * override that choice, and a fixed Arial style is the fallback when nothing applies.
 */
using System;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    public class RTextStyles
    {
        /// <summary>
        /// Never returns null. A null item or a null view gives the fallback style; with a null
        /// view the switch is skipped because mStyles stays null.
        /// </summary>
        public static TextStyle GetStyle(Object mItem, ViewData mView)
        {

            TextStyle mStyle = null;
            TextStyle[] mStyles = null;
            // Set for items that take the column style at index 1 in every screen type handled
            // below.
            bool isColumn = false;
            // Stays 0 unless the item is a cell; it is the key looked up in a task's per-view text
            // styles.
            int iFieldType = 0;
            Task mTask = null;
            Resource mResource = null;
            ResourceAssignment mAssign = null;
            if (mItem != null)
            {
                
               // Any item that is not an RColumn, RCell or Task is cast to Resource.
               if( mItem is RColumn )
                isColumn = true;
                else if (mItem is RCell)
                {
                    RCell oCell = (RCell)mItem;
                    iFieldType = oCell.PColumn.FieldType;
                    // A fixed column's cells are styled like column headers. Otherwise a non-null
                    // Tag2 decides the row's meaning and Tag is not read. A Tag2 that is not a
                    // ResourceAssignment leaves task, resource and assignment all null, which
                    // leads to the fallback style.
                    if (oCell.PColumn.Fixed)
                        isColumn = true;
                    else if (oCell.PRow.Tag2 != null)
                    {
                        if (oCell.PRow.Tag2 is ResourceAssignment)
                            mAssign = (ResourceAssignment)oCell.PRow.Tag2;
                    }
                    else if (oCell.PRow.Tag != null)
                    {
                        // A row Tag that is not a Task is cast to Resource.
                        if (oCell.PRow.Tag is ZENBETRO.Mpp.Task)
                            mTask = (ZENBETRO.Mpp.Task)oCell.PRow.Tag;
                        else
                            mResource = (Resource)oCell.PRow.Tag;
                    }
                }
               else if( mItem is ZENBETRO.Mpp.Task )
                    mTask = (ZENBETRO.Mpp.Task)mItem;
               else
                    mResource = (Resource)mItem;
            }

            if (mView != null)
                mStyles = mView.TextStyles;
            // mStyles can be non-null only when mView is non-null, so mView is set inside the
            // switch; screen types other than the five below keep mStyle null.
            if (mStyles != null)
            switch (mView.ScreenType)
            {
                case ScreenTypes.GANTT_CHART:

                    // Gantt indices reach 14, so the view's array needs at least 15 entries here.
                    if (isColumn)
                        mStyle = mStyles[1];
                    else if (mTask != null)
                    {
                        // These checks run in sequence and a later match overwrites an earlier
                        // one. The priority is therefore marked (13), then project summary or
                        // subproject (14), then summary (4), then milestone (5). Example: a
                        // summary milestone ends with mStyles[4], and if it is also marked it ends
                        // with mStyles[13].
                        if (mTask.Milestone.Bool)
                            mStyle = mStyles[5];
                        if (mTask.Summary.Bool)
                            mStyle = mStyles[4];

                        if (mTask.UniqueID == 0 || mTask.IsSubproject)
                            mStyle = mStyles[14];
                        if (mTask.Marked.Bool)
                            mStyle = mStyles[13];
                        
                        // Critical (3) or ordinary (2) applies only when none of the four states
                        // above matched.
                        if (mStyle == null)
                        {
                            if (mTask.Critical.Bool)
                                mStyle = mStyles[3];
                            else
                                mStyle = mStyles[2];
                        }
                        
                        // A format stored on the task under this view's name overrides everything
                        // chosen above. The entry for the cell's field type wins, and key 65535 is
                        // used only when that field type has no entry. For a non-cell item
                        // iFieldType is 0, so only key 0 or 65535 can match.
                        Format mFormat = (Format)mTask.Styles[mView.Name];
                        TextStyleEx mTextStyle = null;
                        if (mFormat != null && mFormat.HasTextStyles)
                        {
                            if (mFormat.TextStyles.ContainsKey(iFieldType))
                                mTextStyle = (TextStyleEx)mFormat.TextStyles[iFieldType];
                            else if (mFormat.TextStyles.ContainsKey(65535))
                                mTextStyle = (TextStyleEx)mFormat.TextStyles[65535];
                        }
                        // The TextStyleEx values are copied into a new TextStyle.
                        if (mTextStyle != null)
                            mStyle = new TextStyle(mTextStyle.FontName, mTextStyle.FontSize, mTextStyle.color, mTextStyle.backColor, mTextStyle.backPattern,
                                mTextStyle.Bold, mTextStyle.Italic, mTextStyle.Underline);
                    }
                    break;
                // Same order and override as the Gantt chart, but a marked task uses index 6 and a
                // project summary or subproject uses 7.
                case ScreenTypes.TASK_USAGE:
                    if (isColumn)
                        mStyle = mStyles[1];
                    else if (mTask != null)
                    {
                        if (mTask.Milestone.Bool)
                            mStyle = mStyles[5];
                        if (mTask.Summary.Bool)
                            mStyle = mStyles[4];

                        if (mTask.UniqueID == 0 || mTask.IsSubproject)
                            mStyle = mStyles[7];
                        if (mTask.Marked.Bool)
                            mStyle = mStyles[6];

                        if (mStyle == null)
                        {
                            if (mTask.Critical.Bool)
                                mStyle = mStyles[3];
                            else
                                mStyle = mStyles[2];
                        }

                        Format mFormat = (Format)mTask.Styles[mView.Name];
                        TextStyleEx mTextStyle = null;
                        if (mFormat != null && mFormat.HasTextStyles)
                        {
                            if (mFormat.TextStyles.ContainsKey(iFieldType))
                                mTextStyle = (TextStyleEx)mFormat.TextStyles[iFieldType];
                            else if (mFormat.TextStyles.ContainsKey(65535))
                                mTextStyle = (TextStyleEx)mFormat.TextStyles[65535];
                        }
                        if (mTextStyle != null)
                            mStyle = new TextStyle(mTextStyle.FontName, mTextStyle.FontSize, mTextStyle.color, mTextStyle.backColor, mTextStyle.backPattern,
                                mTextStyle.Bold, mTextStyle.Italic, mTextStyle.Underline);
                    }
                    break;

                // Only resources get a state-based style here; tasks and assignments fall through
                // to the fallback.
                case ScreenTypes.RESOURCE_SHEET:
                    if (isColumn)
                        mStyle = mStyles[1];
                    else if (mResource != null)
                    {
                        if (mResource.Overallocated.Bool)
                            mStyle = mStyles[3];
                        else
                            mStyle = mStyles[2];
                    }
                    break;

                // The cell logic never sets both mAssign and mResource, so an assignment row gets
                // 4 and a resource row gets 3 or 2. Task rows get the fallback.
                case ScreenTypes.RESOURCE_USAGE:
                    if (isColumn)
                        mStyle = mStyles[1];
                    else
                    {
                        if (mAssign != null)
                            mStyle = mStyles[4];

                        if (mResource != null)
                        {
                            if (mResource.Overallocated.Bool)
                                mStyle = mStyles[3];
                            else
                                mStyle = mStyles[2];
                        }
                    }
                    break;
                    
                // An assignment gets index 8. A task follows the Task Usage order and indices,
                // including its per-view format override.
                case ScreenTypes.NETWORK_DIAGRAM:
                    if (isColumn)
                        mStyle = mStyles[1];
                    else
                    {
                        if (mAssign != null)
                            mStyle = mStyles[8];
                        
                        if (mTask != null)
                        {
                            if (mTask.Milestone.Bool)
                                mStyle = mStyles[5];
                            if (mTask.Summary.Bool)
                                mStyle = mStyles[4];

                            if (mTask.UniqueID == 0 || mTask.IsSubproject)
                                mStyle = mStyles[7];
                            if (mTask.Marked.Bool)
                                mStyle = mStyles[6];

                            if (mStyle == null)
                            {
                                if (mTask.Critical.Bool)
                                    mStyle = mStyles[3];
                                else
                                    mStyle = mStyles[2];
                            }

                            Format mFormat = (Format)mTask.Styles[mView.Name];
                            TextStyleEx mTextStyle = null;
                            if (mFormat != null && mFormat.HasTextStyles)
                            {
                                if (mFormat.TextStyles.ContainsKey(iFieldType))
                                    mTextStyle = (TextStyleEx)mFormat.TextStyles[iFieldType];
                                else if (mFormat.TextStyles.ContainsKey(65535))
                                    mTextStyle = (TextStyleEx)mFormat.TextStyles[65535];
                            }
                            if (mTextStyle != null)
                                mStyle = new TextStyle(mTextStyle.FontName, mTextStyle.FontSize, mTextStyle.color, mTextStyle.backColor, mTextStyle.backPattern,
                                    mTextStyle.Bold, mTextStyle.Italic, mTextStyle.Underline);
                        }
                    }
                    
                    break;
            }

            // Fallback for unhandled screen types, a missing style array and items that matched no
            // rule.
            if (mStyle == null)
                mStyle = new TextStyle("Arial", 7.9f, 0, 16, 1, false, false, false);
            return mStyle;
        }
    
    }
}
