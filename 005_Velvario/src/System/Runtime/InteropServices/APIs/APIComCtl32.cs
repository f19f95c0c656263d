/*
 * Wraps user32 clipboard calls and the Comctl32 version query through P/Invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace System.Runtime.InteropServices.APIs
{
    public class APIsClipboard {
        [DllImport("user32.dll", EntryPoint = "EmptyClipboard")]
        protected static extern bool EmptyClipboard();

        [DllImport("user32.dll", EntryPoint = "OpenClipboard")]
        protected static extern bool OpenClipboard(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "CloseClipboard")]
        protected static extern bool CloseClipboard();

        /// <summary>
        /// Opens the clipboard for hWnd, empties it and closes it again; CloseClipboard runs only
        /// after a successful open. Returns the result of EmptyClipboard, or false when the
        /// clipboard could not be opened.
        /// </summary>
        public static bool ClearClipboard(IntPtr hWnd)
        {
            bool bRetVal = false;

            if (OpenClipboard(hWnd))
            {
                bRetVal = EmptyClipboard();

                CloseClipboard();
            }

            return bRetVal;
        }
    }

    public class APIsComctl32 {
        [DllImport("Comctl32.dll", CharSet = CharSet.Auto)]
        private static extern int DllGetVersion(ref APIsStructs.DLLVERSIONINFO2 pdvi);

        public static int GetMajorVersion()
        {
            APIsStructs.DLLVERSIONINFO2 pdvi = new APIsStructs.DLLVERSIONINFO2();
            // cbSize must hold the full structure size before the call so that DllGetVersion knows
            // which structure it was given; only the major number is returned.
            pdvi.info1.cbSize = Marshal.SizeOf(typeof(APIsStructs.DLLVERSIONINFO2));

            DllGetVersion(ref pdvi);

            return pdvi.info1.dwMajorVersion;
        }
    }
}
