/*
 * Lays a project's tasks out as bars on a week-by-week calendar and draws one week at a time. The
 * constructor widens the date range to whole Sunday-to-Saturday weeks that cover the project and
 * every view task. Gen then cuts each task into one CTask piece per week it crosses, stores the
 * pieces in WeekTasks, and gives each task a stacking sub-row through the Order table that
 * GetSubRow shares across weeks. DrawWeekTasks paints one week's pieces into day columns, marks
 * days whose bars don't fit the cell with an overflow arrow, and records the drawn task that
 * matches SelectedID. SelectTask turns a click into SelectedID, and the task dialogs only open
 * once a draw has set SelectedTask.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Velvario.ZENBETRO.Mpp;
using System.Resources;
using Velvario.ZENBETRO;
using Velvario.HPV_Solo.Forms;
using static Velvario.ZENBETRO.Mpp.DrawShape;

namespace Velvario.HPV_Solo.Screens.Calendar
{
    /// <summary>
    /// Display strings for one bar that did not fit its day cell; AddOverflowForWeek fills these
    /// and stores them in a caller's sorted list.
    /// </summary>
    public class OverflowTask
    {
        /// <summary>
        /// Holds the task's VisibleID as text; the list key is the internal sequential ID instead.
        /// </summary>
        public string ID;
        public string Name;
        public string StartDate;
        public string FinishDate;
    }

    public class CalendarMPP
    {
        /// <summary>
        /// Sequential ID, as assigned in Gen, of the selected bar, or -1 when nothing is selected;
        /// all pieces of one task share it.
        /// </summary>
        private int SelectedID;
        /// <summary>
        /// Set only by DrawWeekTasks when it paints the bar whose ID equals SelectedID, and not
        /// while printing, so it stays null until a selected bar has been drawn on screen.
        /// </summary>
        private Task SelectedTask;

        private MPPFile mFile;
        private ViewData View;
        /// <summary>
        /// Calendar behind WorkingDay; it starts as the project calendar and SetCalendar can
        /// replace it.
        /// </summary>
        private MPXCalendar MCalendar;

        /// <summary>
        /// One list of CTask pieces per week, indexed from StartDate; an entry stays null for a
        /// week with no pieces.
        /// </summary>
        private ArrayList [] WeekTasks;
        /// <summary>
        /// Rows of occupied intervals for GetSubRow, each a list of SR items measured in days from
        /// StartDate; it is shared by all weeks, so a task keeps one row across the weeks it spans.
        /// </summary>
        private ArrayList Order;

        /// <summary>
        /// After the constructor this is midnight of the Sunday that starts the first week, and
        /// every week index and in-week offset is measured from it.
        /// </summary>
        private DateTime StartDate;
        private DateTime FinishDate;

        private int WeeksCount;

        private StringFormat format;
        /// <summary>
        /// Overwritten with each bar's font while drawing and reused for the overflow marker, so it
        /// carries over between DrawWeekTasks calls.
        /// </summary>
        private Font font;

        /// <summary>
        /// Height in pixels of one bar line in a day cell; the cell's first line shows the day.
        /// </summary>
        public const int TaskHeight = 16;

        /// <summary>
        /// Only widens the range: a task that starts before StartDate or finishes after FinishDate
        /// pulls that bound out to the task's date at midnight.
        /// </summary>
        private void RecalculateStartFinish()
        {
            ArrayList tasks = View.AllTasks;
            foreach (Task t in tasks)
            {
                if (StartDate > t.Start)
                     StartDate = t.Start.Date;
                if (FinishDate < t.Finish)
                    FinishDate = t.Finish.Date;
            }
        }

        /// <summary>
        /// The view's tasks (sorted, filtered and grouped) that fall between start and finish.
        /// </summary>
        private ArrayList TasksInRange(DateTime start, DateTime finish)
        {
            ArrayList tasks = new ArrayList();
            foreach (Task t in View.AllTasks)
            {
                if (t != null && !t.IsNull && t.Start <= finish && t.Finish >= start)
                    tasks.Add(t);
            }
            return tasks;
        }

        public CalendarMPP(MPPFile mFile, ViewData View)
        {
            this.mFile = mFile;
            this.View = View;
            MCalendar = mFile.GetProjectCalendar();

            StartDate = mFile.ProjectHeader.StartDate;
            FinishDate = mFile.ProjectHeader.FinishDate;
            // A missing project start or finish collapses the range to today before it is widened
            // to cover the tasks.
            if (StartDate == DateTime.MinValue || FinishDate == DateTime.MinValue)
            {
                StartDate = DateTime.Today;
                FinishDate = StartDate;
            }

            // The range is widened before selection, so TasksInRange keeps every view task that
            // overlaps the project span.
            RecalculateStartFinish();

            ArrayList Tasks = new ArrayList();
            Tasks.AddRange(TasksInRange(StartDate, FinishDate));
            // DayOfWeek counts Sunday as 0, so subtracting it moves back to that week's Sunday;
            // for a Wednesday (3) the start moves back three days.
            StartDate = StartDate.AddDays(-1 * (int)StartDate.DayOfWeek);
            StartDate = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, 0, 0, 0, 0);

            // Moves forward to the Saturday of the finish's week: a Wednesday gets -3 + 6 = +3
            // days.
            FinishDate = FinishDate.AddDays(-1 * (int)FinishDate.DayOfWeek + 6);


            // Whole weeks between the two bounds: a Sunday start and a Saturday finish 13 days
            // later give 13 / 7 + 1 = 2 weeks.
            WeeksCount = FinishDate.Subtract(StartDate).Days / 7 + 1;

            // WeekTasks and Order must exist before Gen runs, since Gen fills both.
            WeekTasks = new ArrayList[WeeksCount];
            Order = new ArrayList();
            Gen(Tasks);

            format = new StringFormat();
            format.Trimming = StringTrimming.Character;
            format.Alignment = StringAlignment.Center;

            SelectedID = -1;
        }

        /// <summary>
        /// Chooses how DrawWeekTasks paints a bar; Gen takes the first that applies in the order
        /// project summary, milestone, split, normal.
        /// </summary>
        enum TaskType
        {
            ProjectSummary,
            Milestone,
            Normal,
            Split
        }

        /// <summary>
        /// One task's interval on a stacking row, in days from StartDate, so intervals from
        /// different weeks compare directly.
        /// </summary>
        public class SR
        {
            public double Start;
            public double Finish;
            public int SubRow;
            public int ID;
        }

        /// <summary>
        /// One week's part of a split range: Week indexes WeekTasks, Start and Finish are days from
        /// that week's Sunday, and Finish can run past 7 when the range continues into later weeks.
        /// </summary>
        public class Split
        {
            public int Week;
            public double Start;
            public double Finish;
            public double Duration;
        }

        /// <summary>
        /// One week's piece of a task bar. Start and Finish are days from the week's Sunday; Finish
        /// may exceed 7 when the bar continues into the next week, while Duration is clipped at 7.
        /// Pieces of one task share ID, SubRow, Type and the same Splits list.
        /// </summary>
        private class CTask
        {
            public Task MPPTask;
            public double Start;
            public double Finish;
            public double Duration;

            public int ID;

            public TaskType Type;
            public ArrayList Splits;
            public int SubRow;
        }

        private void Gen(ArrayList Tasks)
        {
            if(Tasks == null)
                throw new Exception("Tasks is null");

            int ID = 0;
            foreach (Task task in Tasks)
            {
                if (task != null)
                {
                    // Summary tasks are left out, except the project summary (UniqueID 0) when the
                    // project header asks to show it.
                    if (!task.Summary.Bool || (task.UniqueID == 0 && mFile.ProjectHeader.ShowProjectSummaryTask))
                    {
                        if (!task.IsNull)
                        {
                            CTask cTask = new CTask();
                            cTask.MPPTask = task;

                            // Tasks that start before the calendar or in a week past WeekTasks are
                            // skipped and get no ID.
                            int Week = GetWeek(cTask.MPPTask.Start.Date);

                            if (Week != -1 && Week < WeekTasks.Length)
                            {
                                DateTime weekStartDate = GetWeekStartDate(Week);

                                // IDs count only placed tasks as 0, 1, 2 and so on; SelectTask and
                                // SelectedID use them.
                                cTask.ID = ID;

                                // The conditions short-circuit, so here SetSplits runs, and fills
                                // Splits, only for tasks that are neither the project summary nor
                                // milestones.
                                TaskType type = task.UniqueID == 0 ? TaskType.ProjectSummary :
                                    task.Milestone.Bool ? TaskType.Milestone :
                                    SetSplits(cTask) ? TaskType.Split :
                                    TaskType.Normal;

                                cTask.Type = type;

                                if (cTask.MPPTask.Milestone.Bool)
                                {
                                    // A milestone fills the whole day it falls on: a Tuesday
                                    // milestone gets Start 2 and Finish 3.
                                    cTask.Start = cTask.MPPTask.Start.Date.Subtract(weekStartDate).Days;
                                    cTask.Duration = 1.0;
                                    cTask.Finish = cTask.Start + cTask.Duration;
                                }
                                else
                                {
                                    // Both dates are cut to midnight first, so GetDistance adds no
                                    // working-hour fraction here, and Start and Finish are whole
                                    // days.
                                    cTask.Start = GetDistance(weekStartDate, cTask.MPPTask.Start.Date);
                                    cTask.Finish = GetDistance(weekStartDate, cTask.MPPTask.Finish.Date);
                                    // Duration stops at the week's end: Start 5 and Finish 17 give
                                    // a first piece of 2 days.
                                    cTask.Duration = (cTask.Finish <= 7 ? cTask.Finish : 7.0) - cTask.Start;
                                }

                                // The row is found once for the whole task, before any
                                // continuation piece is made.
                                cTask.SubRow = GetSubRow(cTask.Start, cTask.Finish, Week, cTask.ID);

                                if (WeekTasks[Week] == null)
                                    WeekTasks[Week] = new ArrayList();
                                WeekTasks[Week].Add(cTask);

                                // Each pass adds the next week's piece, starting at day 0 with
                                // Finish reduced by 7. With Finish 17, the next week gets Finish
                                // 10 and Duration 7, the one after gets Finish 3 and Duration 3,
                                // and the loop ends once the remainder reaches 0.
                                for (double df = cTask.Finish - 7; df > 0; df -= 7)
                                {
                                    CTask ctask = new CTask();
                                    Week++;
                                    if (WeekTasks[Week] == null)
                                        WeekTasks[Week] = new ArrayList();
                                    ctask.MPPTask = cTask.MPPTask;
                                    ctask.Start = 0;
                                    ctask.Finish = df;
                                    ctask.Duration = (ctask.Finish <= 7 ? ctask.Finish : 7.0) - ctask.Start;
                                    ctask.SubRow = cTask.SubRow;
                                    ctask.Type = cTask.Type;
                                    ctask.Splits = cTask.Splits;
                                    ctask.ID = cTask.ID;
                                    
                                    WeekTasks[Week].Add(ctask);
                                }
                                ID++;
                            }
                        }
                    }
                }
            }

            // Compacts each week's sub-rows on its own: rows used only by tasks in other weeks are
            // dropped, so the week's bars sit from row 0 upward with no empty rows between them.
            foreach (ArrayList tasks in WeekTasks)
            {
                if (tasks != null)
                {

                    // Counts bars per sub-row; a sub-row index must be below View.AllTasks.Count
                    // to fit this array.
                    int[] order = new int[View.AllTasks.Count];

                    int Max = 0;
                    foreach (CTask task in tasks)
                    {
                        order[task.SubRow] ++ ;
                        Max = Math.Max(Max, task.SubRow);
                    }

                    // Runs from the top row down, so order[] still holds the counts for rows i and
                    // below. Used rows {0, 2, 5} become {0, 1, 2}: empty row 4 moves 5 to 4, empty
                    // row 3 moves it to 3, and empty row 1 moves 2 and 3 to 1 and 2.
                    for (int i = Max; i >= 0; i--)
                    {
                        if (order[i] == 0)
                        {
                            foreach (CTask task in tasks)
                            {
                                if (task.SubRow > i)
                                    task.SubRow --;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Weeks count from StartDate in whole 7-day steps; a date before it gives -1, and a date
        /// past the last week gives WeekTasks.Length or more, so callers check both bounds.
        /// </summary>
        private int GetWeek(DateTime date)
        {
            if (date < StartDate)
                return -1;

            return (date - StartDate).Days / 7;
        }

        /// <summary>
        /// Midnight of the given week's Sunday.
        /// </summary>
        private DateTime GetWeekStartDate(int week)
        {
            DateTime date = StartDate.AddDays(week * 7);
            date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
            return date;
        }

        /// <summary>
        /// First-fit row search. The piece is shifted to days from StartDate, then placed in the
        /// first row of Order whose intervals it does not overlap; intervals that only touch, such
        /// as one ending at 12 and one starting at 12, count as free. If no row fits, a new row is
        /// appended and its index, the old Order.Count, is returned. The interval is recorded, so
        /// later calls see it.
        /// </summary>
        private int GetSubRow(double Start, double Finish, int Week, int ID)
        {
            int subRow = -1;
            int index = 0;

            double start = Start + Week * 7;
            double finish = Finish + Week * 7;

            foreach (ArrayList array in Order)
            {
                bool OK = true;
                foreach (SR sr in array)
                {
                    if (!(start >= sr.Finish || finish <= sr.Start ))
                    {
                        OK = false;
                        break;
                    }
                }

                if (OK)
                {
                    SR sr = new SR();
                    sr.Start = start;
                    sr.Finish = finish;
                    sr.SubRow = index;
                    sr.ID = ID;

                    array.Add(sr);
                    subRow = index;
                    break;
                }
                index++;
            }

            if (subRow == -1)
            {
                ArrayList array = new ArrayList();

                SR sr = new SR();
                sr.Start = start;
                sr.Finish = finish;
                sr.SubRow = index;
                sr.ID = ID;

                array.Add(sr);
                Order.Add(array);

                subRow = index;
            }

            return subRow;
        }

        /// <summary>
        /// Days from start to date, plus a working-day fraction built from the hour alone: hours 8
        /// to 12 and 13 to 17 count up to 4 each over an 8-hour day. For 15:00 that is 4 + 2 = 6
        /// hours, adding 0.75; for 10:00 it adds 0.25; minutes are ignored.
        /// </summary>
        private double GetDistance(DateTime start, DateTime date)
        {
            TimeSpan Diff = date.Subtract(start);
            double Distance = Diff.Days;

            double d = ((date.Hour - 8) < 4 ? ((date.Hour - 8) > 0 ? (date.Hour - 8) : 0) : 4);
            d += ((date.Hour - 13) < 4 ? ((date.Hour - 13) > 0 ? (date.Hour - 13) : 0) : 4);
            Distance += d / 8.0;

            return Distance;
        }

        /// <summary>
        /// Fills cTask.Splits from the file's split ranges whose TaskId equals the task's UniqueID,
        /// and returns true only if at least one matched, which makes Gen treat the task as a split
        /// bar.
        /// </summary>
        private bool SetSplits(CTask cTask)
        {
            if (null == cTask || null == cTask.MPPTask || null == mFile)
                throw new Exception ("null == cTask || null == cTask.MPPTask || null == mFile");

            bool ok = false;
            for (int i = 0; null != mFile.TaskSplits && i < mFile.TaskSplits.Count; i++)
            {
                // MPXTaskSplit is a struct, never null.
                MPXTaskSplit split = mFile.TaskSplits[i];
                {
                    if (split.TaskId == cTask.MPPTask.UniqueID)
                    {
                        if (cTask.Splits == null)
                        {
                            cTask.Splits = new ArrayList();
                            ok = true;
                        }

                        Split split2 = new Split();
                        // Each range is placed in the week of its own start, with time-of-day
                        // fractions from GetDistance.
                        int week = GetWeek(split.Start);
                        
                        split2.Week = week;

                        split2.Start = GetDistance(GetWeekStartDate(split2.Week), split.Start);
                        split2.Finish = GetDistance(GetWeekStartDate(split2.Week), split.Finish);
                        split2.Duration = (split2.Finish <= 7 ? split2.Finish : 7.0) - split2.Start;
                                    

                        cTask.Splits.Add(split2);

                        // Ranges longer than their first week continue week by week, in the same
                        // way as Gen's continuation pieces.
                        for (double df = split2.Finish - 7; df > 0; df -= 7)
                        {
                            Split s2 = new Split();
                            week++;
                            s2.Week = week;
                            s2.Start = 0;
                            s2.Finish = df;
                            s2.Duration = (s2.Finish <= 7 ? s2.Finish : 7.0) - s2.Start;
                                        
                            cTask.Splits.Add(s2);
                        }
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Hit test: turns the clicked day plus the in-day fraction xOffset into absolute days and
        /// searches the given sub-row among that week's bars. If several intervals contain the point, the last
        /// one wins.
        /// </summary>
        public bool SelectTask(DateTime date, int subRow, double xOffset)
        {
            bool retVal = false;
            int Week = GetWeek(date);

            // The old selection is cleared first, so a click on empty space leaves nothing
            // selected.
            SelectedID = -1;
            if (Week != -1)
            {
                // d is in days from StartDate: Week * 7 plus xOffset plus the clicked day's offset
                // in its week. Subtracting Week * 7 below gives the in-week position, so a click
                // halfway through Tuesday tests 2.5.
                double dInicial = Week * 7 + xOffset;
                TimeSpan Diff = date.Subtract(GetWeekStartDate(Week));

                double d = dInicial + Diff.Days;

                if (Week < WeekTasks.Length && WeekTasks[Week] != null)
                {
                    foreach (CTask cTask in WeekTasks[Week])
                    {
                        if (cTask.SubRow == subRow && cTask.Start <= d - Week * 7 && cTask.Finish >= d - Week * 7)
                        {
                            SelectedID = cTask.ID;
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Clears the selection but not SelectedTask; HasInfo checks SelectedID, so the stale task
        /// is not reported.
        /// </summary>
        public void SetNotSeleted()
        {
            SelectedID = -1;
        }

        public void ShowTaskInfo()
        {
            ShowInformation(false);
        }

        public void ShowNotes()
        {
            ShowInformation(true);
        }

        /// <summary>
        /// The information dialog of the selected task, on its notes tab when asked.
        /// </summary>
        private void ShowInformation(bool notes)
        {
            if (!HasInfo())
                return;
            TaskInfo dialog = new TaskInfo(SelectedTask, notes);
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// The selected task, once it has been drawn, or null.
        /// </summary>
        public Task Selected
        {
            get { return HasInfo() ? SelectedTask : null; }
        }

        /// <summary>
        /// True only when something is selected and a draw has recorded its task.
        /// </summary>
        public bool HasInfo()
        {
            return (SelectedID != -1 && SelectedTask != null);
        }

        public bool HasNotes()
        {
            return (SelectedID != -1 && SelectedTask != null && SelectedTask.Notes != "");
        }

        /// <summary>
        /// Lets the user pick another calendar for WorkingDay; returns true only when the dialog is
        /// confirmed with a calendar other than the current one.
        /// </summary>
        public bool SetCalendar()
        {
            bool retVal = false;

            CalendarTimescale calendarChooser = new CalendarTimescale(mFile.Calendars, mFile.GetProjectCalendar().UniqueID, MCalendar.UniqueID);
           if (calendarChooser.ShowDialog() == DialogResult.OK && calendarChooser.SelectedCalendar != MCalendar.UniqueID)
           {
               this.MCalendar = mFile.getCalendarByUniqueID(calendarChooser.SelectedCalendar);
               retVal = true;
           }

           return retVal;
        }

        public bool WorkingDay(DateTime date)
        {
            return MCalendar.isWorkingDate(date);
        }

        /// <summary>
        /// Paints the pieces of the week that holds date. start is the top-left of that week's row,
        /// each day is ColumnWidth pixels wide, and the first TaskHeight pixels are left for the
        /// day line. A RowHeight of 80 gives (80 - 16) / 16 = 4 bar lines, sub-rows 0 to 3.
        /// </summary>
        public void DrawWeekTasks(System.Drawing.Graphics g, DateTime date, int RowHeight, int ColumnWidth, Point start, bool printing)
        {

            SolidBrush New_BarBrush;
            // Highlight brushes take the bar colour from the sixth bar style and the text colour
            // from the first text style, falling back to blue and white; only highlighted
            // milestone and normal bars use them.
            if (View.BarStyles != null && View.BarStyles.Count > 5)
                New_BarBrush = new SolidBrush(ScreenGantt.GetColor(((BarStyleCalendar)View.BarStyles[5]).Color));
            else
                New_BarBrush = new SolidBrush(Color.Blue);

            SolidBrush New_TextBrush;
            if (View.TextStyles != null && View.TextStyles.Length > 0 && View.TextStyles[0] != null)
                New_TextBrush = new SolidBrush(ScreenGantt.GetColor(View.TextStyles[0].color));
            else
                New_TextBrush = new SolidBrush(Color.White);


            int Week = GetWeek(date);
            int Rows = (RowHeight - TaskHeight) / TaskHeight;

            bool [] overflow = new bool [7];

            if (Week >= 0 && Week < WeekTasks.Length && WeekTasks[Week] != null)
            {
                foreach (CTask cTask in WeekTasks[Week])
                {
                    bool Highlighted = cTask.MPPTask.Highlighted.Contains(View.Name);       // Highlight tasks from Selected+Linked views

                    // Sub-rows 0..Rows-1 are drawn, and any at Rows or above are marked as
                    // overflow.
                    if (cTask.SubRow < Rows)
                    {
                        // Bars are 2 pixels narrower and shorter than their slot to leave a gap:
                        // Start 1.5 and Duration 2 with ColumnWidth 100 give x + 150 and width
                        // 198.
                        Rectangle rectangle = new Rectangle(start.X + (int)(ColumnWidth * cTask.Start), start.Y + TaskHeight + cTask.SubRow * TaskHeight, (int)(ColumnWidth * cTask.Duration) - 2, TaskHeight - 2);

                        string name = cTask.MPPTask.Name;
                        switch (cTask.Type)
                        {
                            case TaskType.ProjectSummary:
                                
                                name += ", " + cTask.MPPTask.Duration.ToString(mFile.Lang);
                                font = new Font("Arial", View.BarText.FontSize, FontStyle.Bold);
                                g.DrawString(name, font, Brushes.Blue, rectangle, format);

                                // Sobra is the free width on each side of the centred text; side
                                // lines are drawn there at mid-height only when it is positive.
                                SizeF size = g.MeasureString(name, font);
                                int Size = (int)size.Width;
                                int Sobra = (rectangle.Width - Size) / 2;
                                if (Sobra > 0)
                                {
                                    g.DrawLine(Pens.Black, rectangle.X, rectangle.Y + 7, rectangle.X + Sobra, rectangle.Y + 7);
                                    g.DrawLine(Pens.Black, rectangle.X + rectangle.Width - Sobra, rectangle.Y + 7, rectangle.X + rectangle.Width, rectangle.Y + 7);
                                }
                                break;

                            case TaskType.Milestone:
                                font = new Font("Arial", View.BarText.FontSize, FontStyle.Bold);
                                g.FillRectangle(Highlighted ? New_BarBrush : Brushes.Black, rectangle);
                                g.DrawString(name, font, Highlighted ? New_TextBrush : (SolidBrush)Brushes.White, rectangle, format);
                                break;

                            case TaskType.Normal:

                                name += ", " + cTask.MPPTask.Duration.ToString(mFile.Lang);
                                font = new Font("Arial", View.BarText.FontSize);

                                g.FillRectangle(Highlighted ? New_BarBrush : Brushes.White, rectangle);
                                g.DrawRectangle(Pens.Blue, rectangle);
                                g.DrawString(name, font, Highlighted ? New_TextBrush : (SolidBrush)Brushes.Black, rectangle, format);
                                break;

                            case TaskType.Split:

                                name += ", " + cTask.MPPTask.Duration.ToString(mFile.Lang);
                                font = new Font("Arial", View.BarText.FontSize);

                                g.FillRectangle(Brushes.White, rectangle);
                                g.DrawRectangle(Pens.Blue, rectangle);

                                Pen p = new Pen(Color.White);
                                float[] FloatArray = {4.0f, 4.0f};
                                float[] FloatArray2 = (float[])FloatArray.Clone();
                                p.DashPattern = FloatArray2;

                                // Only split parts in the week being drawn are marked. Each gets
                                // blue lines at its ends, with the end clipped to the bar's right
                                // edge, and when it is over 10 pixels wide, a white dashed line
                                // over the top and bottom edges, inset 5 pixels from each end.
                                foreach (Split split in cTask.Splits)
                                {
                                    if (split.Week == Week)
                                    {
                                        int startLine = start.X + (int)(ColumnWidth * split.Start) - 1;
                                        int finishLine = start.X + (int)(ColumnWidth * split.Start) - 1 + (int)(split.Duration * ColumnWidth);

                                        if(finishLine > rectangle.X + rectangle.Width)
                                            finishLine = rectangle.X + rectangle.Width;

                                        g.DrawLine(Pens.Blue, startLine, rectangle.Y, startLine, rectangle.Y + rectangle.Height);
                                        g.DrawLine(Pens.Blue, finishLine, rectangle.Y, finishLine, rectangle.Y + rectangle.Height);

                                        if (finishLine - startLine > 10)
                                        {
                                            startLine += 5;
                                            finishLine -= 5;
                                            g.DrawLine(p, startLine, rectangle.Y, finishLine, rectangle.Y);
                                            g.DrawLine(p, startLine, rectangle.Y + rectangle.Height, finishLine, rectangle.Y + rectangle.Height);
                                        }
                                    }
                                }
                                g.DrawString(name, font, Brushes.Black, rectangle, format);
                                break;
                        }
                        // The selection is outlined twice in grey, the second outline 1 pixel
                        // inside, and skipped when printing; drawing it is also what sets
                        // SelectedTask.
                        if (cTask.ID == SelectedID && !printing)
                        {
                            g.DrawRectangle(Pens.Gray, rectangle);
                            g.DrawRectangle(Pens.Gray, new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 2, rectangle.Height - 2));
                            SelectedTask = cTask.MPPTask;
                        }
                    }
                    if (cTask.SubRow >= Rows)
                    {
                        // A bar that does not fit marks every day from floor(Start) to
                        // floor(Finish), capped at 6: Start 2.5 and Finish 9 mark days 2 to 6.
                        int startLine = (int)Math.Floor(cTask.Start);
                        int finishLine = (int)Math.Floor(cTask.Finish);
                        if (finishLine > 6)
                            finishLine = 6;

                        for (int d = startLine; d <= finishLine; d++)
                            overflow[d] = true;
                    }
                }

                for (int i = 0; i < 7; i++)
                {
                    if (overflow[i] == true)
                    {
                        // On a first draw no bar may have set the font yet, so a default is made.
                        if (font == null) 
                            font = new Font("Arial", 8);

                        int x = start.X + ColumnWidth * i;
                        int y = start.Y;

                        g.DrawString("...", font, Brushes.Black, x + 10, y + 1);

                        // Down-arrow polygon at the day cell's top-left: a shaft from x + 5 to x +
                        // 9 running down from y + 2, and a head from x + 3 to x + 11 with its tip
                        // at x + 7, y + 12.
                        Point[] points = new Point[7];
                        points[0].X = x + 5;
                        points[0].Y = y + 2;

                        points[1].X = points[0].X;
                        points[1].Y = points[0].Y + 6;

                        points[2].X = points[1].X - 2;
                        points[2].Y = points[1].Y;

                        points[3].X = points[2].X + 4;
                        points[3].Y = points[2].Y + 4;

                        points[4].X = points[3].X + 4;
                        points[4].Y = points[3].Y - 4;

                        points[5].X = points[4].X - 2;
                        points[5].Y = points[4].Y;

                        points[6].X = points[5].X;
                        points[6].Y = points[5].Y - 6;

                        g.FillPolygon(Brushes.Black, points);
                    }
                }
            }
        }

        /// <summary>
        /// Adds to overflows every piece of the week whose sub-row is at or past the cell's bar
        /// lines, using the same row count as DrawWeekTasks. Keys are the sequential IDs, so a task
        /// that overflows in several weeks is added once.
        /// </summary>
        public void AddOverflowForWeek(DateTime currentDate, SortedList overflows, int RowHeight)
        {
            int fWeek = GetWeek(currentDate);
            int fRowsCount = (RowHeight - TaskHeight) / TaskHeight;

            if (fWeek < 0 || fWeek >= WeekTasks.Length)
                return;

            if (WeekTasks[fWeek] == null)
                return;

            foreach (CTask fTask in WeekTasks[fWeek])
            {
                if (fTask.SubRow >= fRowsCount)
                {
                    if (!overflows.Contains(fTask.ID))
                    {
                        OverflowTask task = new OverflowTask();
                        task.ID = fTask.MPPTask.VisibleID.ToString();
                        task.Name = fTask.MPPTask.Name;
                        task.StartDate = fTask.MPPTask.Start.ToString();
                        task.FinishDate = fTask.MPPTask.Finish.ToString();
                        overflows.Add(fTask.ID, task);
                    }
                }
            }
        }
    }
}
