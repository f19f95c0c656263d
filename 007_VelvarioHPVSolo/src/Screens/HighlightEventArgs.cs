using System;

namespace Velvario.HPV_Solo.Screens
{
	/// <summary>
	/// Tells the views of a split window which row to highlight.
	/// </summary>
	public class HighlightEventArgs : EventArgs
	{
		/// <summary>
		/// The highlighted row, or the mouse position over a row while the mouse moves.
		/// </summary>
		public int HighlightedRow;
	}
}
