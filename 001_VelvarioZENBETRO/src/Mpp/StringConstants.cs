namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Characters that date patterns need as literals.
	/// </summary>
	public static class StringConstants
	{
		/// <summary>
		/// A double quote. In a .NET date format string it opens and closes a literal section, so
		/// "MMM\" '\"yy" writes an apostrophe before the two-digit year.
		/// </summary>
		public const string Quote = "\"";
	}
}
