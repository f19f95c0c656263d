using Velvario.MPPPCL.src.support.Exceptions;

namespace Velvario.HReports
{
    /// <summary>
    /// The layout of a report: a plain list of rows (SimpleReport) or rows against a time scale
    /// (UsageReport, CashFlowReport).
    /// </summary>
    public enum ReportTypesEnum
    {
        rtSimple,

        rtCrosstab
    }

    /// <summary>
    /// Where a report is shown: the web viewer's pages or the desktop program's windows.
    /// </summary>
    public enum ReportDestinationEnum
    {
        rdWeb,

        rdWin
    }

    /// <summary>
    /// The picture that stands for the report's layout in a report list.
    /// </summary>
    public enum ReportImageEnum
    {
        riSimpleOneLev,

        riCrossTab
    }

    /// <summary>
    /// The period a simple report covers (rpDefinition.Period).
    /// </summary>
    public enum rpDurationEnum
    {
        rpdEntireProject,

        rpdWeeks,

        rpdMonths
    }

    /// <summary>
    /// Thrown by the usage report's layout when the widest row name leaves no room on the page for
    /// a single week column; the print preview shows its message.
    /// </summary>
    public class TaskTitleTooLongException : LocalizedException
    {
        public TaskTitleTooLongException()
            : base("The names in this report are too long to leave room for a week column on the page.")
        {
        }
    }
}
