namespace System.Runtime.InteropServices.APIs
{
    /// <summary>
    /// Win32 structures passed to the APIs of this folder, in their native layout.
    /// </summary>
    public class APIsStructs
    {
        /// <summary>
        /// DllGetVersion's answer (shlwapi.h).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DLLVERSIONINFO
        {
            public int cbSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformID;
        }

        /// <summary>
        /// The longer answer, chosen by setting cbSize to its size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DLLVERSIONINFO2
        {
            public DLLVERSIONINFO info1;
            public int dwFlags;
            public ulong ullVersion;
        }
    }
}
