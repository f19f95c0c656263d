/*
 * Picks the text style for a report column header, a grid cell, or a task or resource row, using
 * the view's style table and the item's own formatting. GetStyle first works out what the item
 * stands for: a fixed column, a resource assignment, a task or a resource. It then indexes the
 * view's TextStyles array by rules that depend on the screen type. For task rows, a per-view
 * Format entry can replace that choice. When nothing is chosen, a built-in Arial style is
 * returned, so the result is never null.
 */
using System;

using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.HReports
{
    public class RTextStyles
    {
        /// <summary>
        /// mItem may be an RColumn, an RCell, a Task or a Resource, and any other non-null object
        /// is cast to Resource. mView may be null.
        /// </summary>
        public static TextStyle GetStyle(Object mItem, ViewData mView)
        {
            TextStyle RTS = null;
            TextStyle[] view_text_styles = null;

            bool fixed_column = false;
            // Stays 0 unless mItem is an RCell, so a bare Task looks up its format entries under
            // key 0.
            int column_field_type = 0;

            Task task1 = null;
            Resource resource1 = null;
            ResourceAssignment ra = null;

            if (mItem != null)
            {
                // RColumn items are column titles; they are marked fixed so they take entry 1 on
                // every listed screen.
                if (mItem is RColumn)
                {
                    //FIXED TEXT COLUMN TITLE
                    fixed_column = true;
                }
                else if (mItem is RCell)
                {
                    RCell rcell = (RCell)mItem;
                    // The column's field type is kept for the per-view format lookup further down,
                    // even when the row turns out to be fixed.
                    column_field_type = rcell.PColumn.FieldType;

                    // Precedence is a fixed column first, then a non-null Tag2, then Tag. When
                    // Tag2 is set but is not a ResourceAssignment, Tag is never examined and the
                    // cell gets no item.
                    if (rcell.PColumn.Fixed)
                    {
                        //FIXED TEXT COLUMN
                        fixed_column = true;
                    }
                    else if (rcell.PRow.Tag2 != null)
                    {
                        if (rcell.PRow.Tag2 is ResourceAssignment)
                        {
                            //RESOURCE ASSIGNMENT
                            ra = (ResourceAssignment)rcell.PRow.Tag2;
                        }
                    }
                    else if (rcell.PRow.Tag != null)
                    {
                        // Any Tag that is not a Task is cast to Resource.
                        if (rcell.PRow.Tag is Task)
                        {
                            //TASK
                            task1 = (Task)rcell.PRow.Tag;
                        }
                        else
                        {
                            //RESOURCE
                            resource1 = (Resource)rcell.PRow.Tag;
                        }
                    }
                }
                else if (mItem is Task)
                {
                    //TASK
                    task1 = (Task)mItem;
                }
                else
                {
                    //RESOURCE
                    resource1 = (Resource)mItem;
                }
            }

            if (mView != null)
                view_text_styles = mView.TextStyles;

            // A null view or a null TextStyles array skips every rule below and falls through to
            // the default style.
            if (view_text_styles != null)
            {
                switch (mView.ScreenType)
                {
                    // Indices on this screen reach 14, so the view's array must hold at least 15
                    // entries or indexing throws.
                    case ScreenTypes.GANTT_CHART://GANTT
                        // Fixed columns use entry 1. Assignment and resource rows are not handled
                        // on this screen and end up with the default.
                        if (fixed_column == true)
                        {
                            RTS = view_text_styles[1];
                        }
                        else if (task1 != null)
                        {
                            //CHECK TEXTSTYLE
                            if (task1.Milestone.Bool == true)
                            {
                                RTS = view_text_styles[5];
                            }
                            // Each later check overwrites the one before it, so the priority is
                            // Marked, then UniqueID 0 or subproject, then Summary, then Milestone.
                            // For example, a marked summary task gets entry 13, and an unmarked
                            // summary milestone gets entry 4.
                            if (task1.Summary.Bool == true)
                            {
                                RTS = view_text_styles[4];
                            }
                            if (task1.UniqueID == 0 || task1.IsSubproject)
                            {
                                RTS = view_text_styles[14];
                            }
                            if (task1.Marked.Bool == true)
                            {
                                RTS = view_text_styles[13];
                            }
                            // The critical or normal entries apply only when none of the four
                            // flags matched. A null entry picked above also reaches this point and
                            // is replaced.
                            if (RTS == null)
                            {
                                if (task1.Critical.Bool == true)
                                {
                                    RTS = view_text_styles[3];
                                }
                                else
                                {
                                    RTS = view_text_styles[2];
                                }
                            }

                            //CHECK FORMAT
                            TextStyleEx TSE = null;
                            // The task's Format for this view, looked up by view name, overrides
                            // the array choice. An entry for this cell's column field type is
                            // preferred; otherwise the entry under 65535 is used. The array choice
                            // stays only when neither entry exists.
                            Format format_1 = (Format)task1.Styles[mView.Name];
                            bool HasTextStyles = format_1 != null && format_1.HasTextStyles;
                            if (HasTextStyles)
                            {
                                if (format_1.TextStyles.ContainsKey(column_field_type))
                                {
                                    //COLUMN TEXTSTYLE
                                    TSE = (TextStyleEx)format_1.TextStyles[column_field_type];
                                }
                                else if (format_1.TextStyles.ContainsKey(65535))
                                {
                                    //GENERIC TEXTSTYLE
                                    TSE = (TextStyleEx)format_1.TextStyles[65535];
                                }
                            }

                            if (TSE != null)
                            {
                                // A new TextStyle is built from the entry's font, colours, pattern
                                // and emphasis flags, so a formatted task never receives one of
                                // the view's shared array entries.
                                RTS = new TextStyle(TSE.FontName, TSE.FontSize, TSE.color, TSE.backColor, TSE.backPattern, TSE.Bold, TSE.Italic, TSE.Underline);
                            }
                        }
                        break;
                    case ScreenTypes.RESOURCE_USAGE://RESOURCE USAGE
                        // Only resource rows are styled here: entry 3 if the resource is
                        // overallocated, otherwise entry 2. Task and assignment rows get the
                        // default.
                        if (fixed_column == true)
                        {
                            RTS = view_text_styles[1];
                        }
                        else if (resource1 != null)
                        {
                            if (resource1.Overallocated.Bool == true)
                            {
                                //OVERALLOCATED RESOURCE
                                RTS = view_text_styles[3];
                            }
                            else
                            {
                                //REGULAR RESOURCE
                                RTS = view_text_styles[2];
                            }
                        }
                        break;
                    case ScreenTypes.TASK_USAGE://TASK USAGE
                        // Assignment rows use entry 4. Task rows get nothing on this screen and
                        // fall back to the default.
                        if (fixed_column == true)
                        {
                            RTS = view_text_styles[1];
                        }
                        else if (ra != null)
                        {
                            RTS = view_text_styles[4];
                        }

                        // This check is not chained to the ones above, but resource1 is only set
                        // when the item is neither a fixed column nor an assignment row, so at
                        // most one of them assigns.
                        if (resource1 != null)
                        {
                            if (resource1.Overallocated.Bool == true)
                            {
                                //OVERALLOCATED RESOURCE
                                RTS = view_text_styles[3];
                            }
                            else
                            {
                                //REGULAR RESOURCE
                                RTS = view_text_styles[2];
                            }
                        }
                        break;
                    // Same rules as the Gantt case, except that subprojects and UniqueID 0 use
                    // entry 7 and marked tasks use entry 6, so the indices here reach 7.
                    case ScreenTypes.ScreenTAG_GOLDIESCREEN:
                        if (fixed_column == true)
                        {
                            RTS = view_text_styles[1];
                        }
                        else if (task1 != null)
                        {
                            //CHECK TEXTSTYLE
                            if (task1.Milestone.Bool == true)
                            {
                                RTS = view_text_styles[5];
                            }
                            if (task1.Summary.Bool == true)
                            {
                                RTS = view_text_styles[4];
                            }
                            if (task1.UniqueID == 0 || task1.IsSubproject)
                            {
                                RTS = view_text_styles[7];
                            }
                            if (task1.Marked.Bool == true)
                            {
                                RTS = view_text_styles[6];
                            }
                            if (RTS == null)
                            {
                                if (task1.Critical.Bool == true)
                                {
                                    RTS = view_text_styles[3];
                                }
                                else
                                {
                                    RTS = view_text_styles[2];
                                }
                            }

                            //CHECK FORMAT
                            TextStyleEx TSE = null;
                            // Same per-view format override as the Gantt case, using this cell's
                            // column field type or the 65535 entry.
                            Format format_1 = (Format)task1.Styles[mView.Name];
                            bool HasTextStyles = format_1 != null && format_1.HasTextStyles;
                            if (HasTextStyles)
                            {
                                if (format_1.TextStyles.ContainsKey(column_field_type))
                                {
                                    //COLUMN TEXTSTYLE
                                    TSE = (TextStyleEx)format_1.TextStyles[column_field_type];
                                }
                                else if (format_1.TextStyles.ContainsKey(65535))
                                {
                                    //GENERIC TEXTSTYLE
                                    TSE = (TextStyleEx)format_1.TextStyles[65535];
                                }
                            }

                            if (TSE != null)
                            {
                                RTS = new TextStyle(TSE.FontName, TSE.FontSize, TSE.color, TSE.backColor, TSE.backPattern, TSE.Bold, TSE.Italic, TSE.Underline);
                            }
                        }
                        break;
                    case ScreenTypes.TEAM_PLANNER://TEAM ASSIGNMENT
                        // Fixed columns use entry 1. Otherwise assignment rows use entry 8, and
                        // task rows follow the rules of the screen above, including the format
                        // override. Resource rows get the default.
                        if (fixed_column == true)
                        {
                            RTS = view_text_styles[1];
                        }
                        else
                        {
                            // ra and task1 come from separate branches of the item check, so the
                            // task rules never overwrite entry 8.
                            if (ra != null)
                            {
                                RTS = view_text_styles[8];
                            }
                            if (task1 != null)
                            {
                                //CHECK TEXTSTYLE
                                if (task1.Milestone.Bool == true)
                                {
                                    RTS = view_text_styles[5];
                                }
                                if (task1.Summary.Bool == true)
                                {
                                    RTS = view_text_styles[4];
                                }
                                if (task1.UniqueID == 0 || task1.IsSubproject)
                                {
                                    RTS = view_text_styles[7];
                                }
                                if (task1.Marked.Bool == true)
                                {
                                    RTS = view_text_styles[6];
                                }
                                if (RTS == null)
                                {
                                    if (task1.Critical.Bool == true)
                                    {
                                        RTS = view_text_styles[3];
                                    }
                                    else
                                    {
                                        RTS = view_text_styles[2];
                                    }
                                }

                                //CHECK FORMAT
                                TextStyleEx TSE = null;
                                Format format_1 = (Format)task1.Styles[mView.Name];
                                bool HasTextStyles = format_1 != null && format_1.HasTextStyles;
                                if (HasTextStyles)
                                {
                                    if (format_1.TextStyles.ContainsKey(column_field_type))
                                    {
                                        //COLUMN TEXTSTYLE
                                        TSE = (TextStyleEx)format_1.TextStyles[column_field_type];
                                    }
                                    else if (format_1.TextStyles.ContainsKey(65535))
                                    {
                                        //GENERIC TEXTSTYLE
                                        TSE = (TextStyleEx)format_1.TextStyles[65535];
                                    }
                                }

                                if (TSE != null)
                                {
                                    RTS = new TextStyle(TSE.FontName, TSE.FontSize, TSE.color, TSE.backColor, TSE.backPattern, TSE.Bold, TSE.Italic, TSE.Underline);
                                }
                            }
                        }
                        break;
                }
            }

            // Reached for a null view, a null TextStyles array, an unlisted screen type, an
            // unstyled row, or a null array entry that nothing replaced. The default is built
            // fresh on every call.
            if (RTS == null)
            {
                RTS = new TextStyle("Arial", 7.9f, 0, 16, 1, false, false, false);
            }

            return RTS;
        }
    }
}
