namespace Velvario.ZENBETRO.util
{
	/// <summary>Conversions that the Java-to-C# port of the compound-file code relies on.</summary>
	internal static class POISupportClass
	{
		/// <summary>Each character becomes one byte (its low 8 bits), as Java's String.getBytes did for ASCII.</summary>
		internal static byte[] ToByteArray(string text)
		{
			byte[] bytes = new byte[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				bytes[i] = (byte) text[i];
			}
			return bytes;
		}
	}
}
