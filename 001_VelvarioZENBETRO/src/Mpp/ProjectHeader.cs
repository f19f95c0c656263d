using System;
using System.Globalization;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// The project-wide information of a file: title, summary dates, status and current dates,
    /// the document properties, and the view options that apply to the whole project (project
    /// summary task, outline, external links).
    /// </summary>
    [Serializable]
    public class ProjectHeader : MPXRecord
    {
        public ProjectHeader(MPPFile file)
            : base(file, 0)
        {
            ProjectTab = "";
            Calendar = "Standard";
            Company = "";
            Manager = "";
            Subject = "";
            Author = "";
            Category = "";
            Comments = "";
            StartDate = DateTime.MinValue;
            FinishDate = DateTime.MinValue;
            CurrentDate = DateTime.Now;
            ScheduleFrom = 1;
            Priority = 500;
            FiscalYear = 1;
            WeekStartDay = 0;
            StartSoon = true;
            IsFirst = true;
            ShowSummaryTasks = true;
            ShowOutlineSymbol = true;
            IndentName = true;
            ShowExternalPredecessors = true;
            ShowExternalSuccessors = true;
            ShowExternaLinkForm = true;
        }

        /// <summary>The project's title, shown as the name of the project summary task.</summary>
        public string ProjectTab { get; set; }

        public string Company { get; set; }

        public string Manager { get; set; }

        public string Subject { get; set; }

        public string Author { get; set; }

        public string Category { get; set; }

        public string Comments { get; set; }

        /// <summary>Name of the project calendar.</summary>
        public string Calendar { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime FinishDate { get; set; }

        public DateTime BaselineStart { get; set; }

        public DateTime BaselineFinish { get; set; }

        public DateTime ActualStart { get; set; }

        public DateTime ActualFinish { get; set; }

        /// <summary>Start and finish as last saved in the project properties.</summary>
        public DateTime SavedStartDate { get; set; }

        public DateTime SavedFinishDate { get; set; }

        public DateTime CurrentDate { get; set; }

        public DateTime DateStatus { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateLastUpdated { get; set; }

        /// <summary>1 when the project is scheduled from its start date, 0 from its finish date.</summary>
        public int ScheduleFrom { get; set; }

        /// <summary>True while tasks start as soon as possible (the project is scheduled from its start).</summary>
        public bool StartSoon { get; set; }

        public int Priority { get; set; }

        /// <summary>First day of the week, 0 for Sunday (as System.DayOfWeek).</summary>
        public int WeekStartDay { get; set; }

        /// <summary>Month the fiscal year starts in.</summary>
        public int FiscalYear { get; set; }

        /// <summary>Set until the readers have taken the project values from the summary task.</summary>
        public bool IsFirst { get; set; }

        public bool ShowProjectSummaryTask { get; set; }

        public bool ShowSummaryTasks { get; set; }

        public bool ShowOutlineNumber { get; set; }

        public bool ShowOutlineSymbol { get; set; }

        public bool IndentName { get; set; }

        public bool ShowExternalPredecessors { get; set; }

        public bool ShowExternalSuccessors { get; set; }

        /// <summary>Show the links-between-projects dialog when the file is opened.</summary>
        public bool ShowExternaLinkForm { get; set; }

        public bool AutoAcceptExternalChanges { get; set; }

        /// <summary>
        /// Takes the values of an MPX project header record: title, company, manager, calendar,
        /// start, finish, schedule from, current date and comments, then the baseline and actual
        /// dates (fields 20 to 23), subject and author (26, 27).
        /// </summary>
        public void update(Record record)
        {
            ProjectTab = record.getString(0) ?? ProjectTab;
            Company = record.getString(1) ?? Company;
            Manager = record.getString(2) ?? Manager;
            Calendar = record.getString(3) ?? Calendar;
            StartDate = Date(record, 4, StartDate);
            FinishDate = Date(record, 5, FinishDate);
            int scheduleFrom;
            if (int.TryParse(record.getString(6), out scheduleFrom))
            {
                // MPX writes 0 for "from start".
                ScheduleFrom = scheduleFrom == 0 ? 1 : 0;
                StartSoon = ScheduleFrom == 1;
            }
            CurrentDate = Date(record, 7, CurrentDate);
            Comments = record.getString(8) ?? Comments;
            BaselineStart = Date(record, 20, BaselineStart);
            BaselineFinish = Date(record, 21, BaselineFinish);
            ActualStart = Date(record, 22, ActualStart);
            ActualFinish = Date(record, 23, ActualFinish);
            Subject = record.getString(26) ?? Subject;
            Author = record.getString(27) ?? Author;
        }

        private static DateTime Date(Record record, int index, DateTime current)
        {
            DateTime value;
            string text = record.getString(index);
            if (text != null && text != "NA" && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return current;
        }
    }
}
