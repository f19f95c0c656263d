namespace Velvario.HPV_Solo.Utils.Toolbar
{
    using System;

    /// <summary>
    /// Defines the location of a DockableWindow control.
    /// </summary>
    public enum DockLocation : byte
    {
        /// <summary>
        /// The DockableWindow is docked at the top of the client area.
        /// </summary>
        Top = 0x01,
        /// <summary>
        /// The DockableWindow is docked at the left edge of the client area.
        /// </summary>
        Left = 0x02,
        /// <summary>
        /// The DockableWindow is docked at the bottom of the client area.
        /// </summary>
        Bottom = 0x03,
        /// <summary>
        /// The DockableWindow is docked at the right edge of the client area.
        /// </summary>
        Right = 0x04,
        /// <summary>
        /// The DockableWindow is not docked to a container.
        /// </summary>
        Floating = 0x05,
    }

    /// <summary>
    /// Describes which DockLocation options are allowed for a DockableWindow window.
    /// </summary>
    [Flags]
    public enum AllowedDockLocation : byte
    {
        /// <summary>
        /// The DockableWindow is docked at the top of the client area.
        /// </summary>
        Top = 0x01,
        /// <summary>
        /// The DockableWindow is docked at the left edge of the client area.
        /// </summary>
        Left = 0x02,
        /// <summary>
        /// The DockableWindow is docked at the bottom of the client area.
        /// </summary>
        Bottom = 0x04,
        /// <summary>
        /// The DockableWindow is docked at the right edge of the client area.
        /// </summary>
        Right = 0x08,
        /// <summary>
        /// The DockableWindow is not docked to a container.
        /// </summary>
        Floating = 0x10,
    }

    /// <summary>
    /// Defines which borders are docked with the container.
    /// </summary>
    [Flags]
    public enum AllowedBorders
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is always true; test for no borders with equality
        /// instead.
        /// </summary>
        None = 0x00,
        /// <summary>
        /// Each border is its own bit, so borders combine with |. The bits match
        /// AllowedDockLocation, but DockLocation numbers its values 1 to 5 in sequence (Bottom is
        /// 3), so casting between those enums mixes up positions.
        /// </summary>
        Top = 0x01,
        Left = 0x02,
        Bottom = 0x04,
        Right = 0x08,
        /// <summary>
        /// All is 0x0F, that is 1 + 2 + 4 + 8, the four borders together. It must be widened if
        /// another border bit is added.
        /// </summary>
        All = 0x0F
    }
}
