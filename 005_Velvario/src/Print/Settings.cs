    using System;
    using System.Drawing.Printing;

namespace Velvario.Print
{
    public enum AdditionalType
    {
        AfterEveryPage,

        AfterLastPage
    }

    public enum BordersType
    {
        EveryPage,

        None,

        /// <summary>
        /// One frame around the whole printout: each page draws only its edges on the outside of
        /// the grid of pages.
        /// </summary>
        btOnceForAllPages,

        // the same choices under the names the reports use
        All = EveryPage,
        btBoxed = EveryPage
    }

    public enum Orientation
    {
        /// <summary>
        /// Portrait and Landscape are fixed at 1 and 2, so the default value 0 is not a defined
        /// orientation.
        /// </summary>
        Portrait = 1,

        Landscape = 2
    }

    public enum ScalingType
    {
        Adjust,

        Fit,


        /// <summary>
        /// Default is last, so an unset ScalingType is Adjust, not Default.
        /// </summary>
        Default,

        // the same choice under the names the reports use
        AdjustTo = Adjust,
        stAdjustTo = Adjust,
        stCustom = Adjust
    }

    public enum SettingType
    {
        View,

        Report,

        /// <summary>
        /// Any printable shown in the print preview: page, margins, header and footer only.
        /// </summary>
        Common,

        // the same kinds under the names the desktop and the reports use
        SingleView = View,
        NONE_Pages = View,
        stGanttRow = Report,
        stForDetail = Report,
        TimescaledGrid = Report
    }

    public enum TRType
    {
        All,

        Range
    }
}
