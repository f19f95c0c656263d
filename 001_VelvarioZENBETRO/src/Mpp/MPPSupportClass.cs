namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>Helpers that the Java-to-C# conversion of the MPP readers relies on.</summary>
	internal static class MPPSupportClass
	{
		/// <summary>Returns the value unchanged; the converter used it to carry Java literals.</summary>
		internal static long Identity(long literal)
		{
			return literal;
		}
	}
}
