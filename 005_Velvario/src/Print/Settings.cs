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

        None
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
        Default
    }

    public enum SettingType
    {
        View,

        Report
    }

    public enum TRType
    {
        All,

        Range
    }
}
