using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace System.Runtime.InteropServices.APIs
{
	/// <summary>
	/// Signatures for Win32 window procedure calls and the scroll message codes used with them.
	/// </summary>
	public class APIsWndProc
	{
		/// <summary>
		/// Three overloads target the same Win32 entry point so a callback delegate or a raw
		/// pointer can be passed as the new value.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		public static extern IntPtr SetWindowLong( IntPtr window, int index, WndProc value );
		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		public static extern IntPtr SetWindowLong( IntPtr window, int index, GetWndProc value );
		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		public static extern IntPtr SetWindowLong( IntPtr window, int index, IntPtr value );
		[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
		public static extern int GetWindowLong( IntPtr window, int index );
		[DllImport("user32.dll", EntryPoint = "CallWindowProc")]
		public static extern int CallWindowProc( IntPtr value, IntPtr Handle, int Msg,
			IntPtr WParam, IntPtr LParam );
		[DllImport("user32.dll", EntryPoint = "DefWindowProc")]
		public static extern int DefWindowProc( IntPtr Handle, int Msg,
			IntPtr WParam, IntPtr LParam );
		/// <summary>
		/// A delegate passed to native code must be kept referenced by the caller, or the garbage
		/// collector may free it while the window still calls it.
		/// </summary>
		public delegate void WndProc( ref Message m );
		public delegate int GetWndProc( IntPtr hWnd, int Msg, IntPtr WParam, IntPtr LParam );
		public const int WM_HSCROLL = 276; // Horizontal scroll 
		public const int WM_VSCROLL = 277; // Vertical scroll 
		/// <summary>
		/// Vertical and horizontal codes share values, so WM_VSCROLL or WM_HSCROLL decides which
		/// meaning applies.
		/// </summary>
		public const int SB_LINEUP = 0; // Scrolls one line up 
		public const int SB_LINELEFT = 0; // Scrolls one cell left 
		public const int SB_LINEDOWN = 1; // Scrolls one line down 
		public const int SB_LINERIGHT = 1; // Scrolls one cell right 
		public const int SB_PAGEUP = 2; // Scrolls one page up 
		public const int SB_PAGELEFT = 2; // Scrolls one page left 
		public const int SB_PAGEDOWN = 3; // Scrolls one page down 
		public const int SB_PAGERIGHT = 3; // Scrolls one page right 
		public const int SB_THUMBPOSITION = 4; // The user has dragged the scroll box (thumb) and released the mouse button. The HIWORD indicates the position of the scroll box at the end of the drag operation. 
		public const int SB_THUMBTRACK = 5; // The user is dragging the scroll box. This message is sent repeatedly until the user releases the mouse button. The HIWORD indicates the position that the scroll box has been dragged to. 
		public const int SB_TOP = 6; // Scrolls to the upper left 
		public const int SB_LEFT = 6; // Scrolls to the far left 
		public const int SB_BOTTOM = 7; // Scrolls to the lower right. 
		public const int SB_RIGHT = 7; // Scrolls to the far right 
		public const int SB_ENDSCROLL = 8; // Ends scroll 
	}
}
