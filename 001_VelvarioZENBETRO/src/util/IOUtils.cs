namespace Velvario.ZENBETRO.util {
	using System.IO;

	internal class IOUtils
	{
		
		// No instances should be created.
		private IOUtils()
		{
		}
		
		/// <summary> Reads bytes into the whole array.
		/// 
		/// </summary>
		/// <param name="mInputStream">the stream to read data from
		/// </param>
		/// <param name="b">the buffer to read data into
		/// </param>
		/// <returns> Returns the total number of bytes read into the buffer, or
		/// -1 is there is no more data because the end of the stream
		/// has been reached.
		/// </returns>
		internal static int readFully(Stream mInputStream, byte[] b)
		{
			// Fills from offset 0 up to the whole array length.
			return readFully(mInputStream, b, 0, b.Length);
		}
		
		/// <summary> Reads a specified number of bytes into an array at the specified offset.
		/// 
		/// </summary>
		/// <param name="mInputStream">the stream to read data from
		/// </param>
		/// <param name="b">the buffer to read data into
		/// </param>
		/// <param name="off">the offset to start reading data into
		/// </param>
		/// <param name="len">the number of bytes to read
		/// </param>
		/// <returns> Returns the total number of bytes read into the buffer, or
		/// -1 is there is no more data because the end of the stream
		/// has been reached.
		/// </returns>
		internal static int readFully(Stream mInputStream, byte[] b, int off, int len)
		{
			int total = 0;
			while (true)
			{
				// Read may return fewer bytes than asked for, so keep reading into the remaining
				// space until len bytes arrive or the stream ends.
				int got = mInputStream.Read(b, off + total, len - total);
				if (got <= 0)
				{
					// -1 only when nothing was read; a partial fill at end of stream returns the
					// short count. With len 0, Read returns 0, so the result is -1.
					return (total == 0)?- 1:total;
				}
				total += got;
				if (total == len)
					return total;
			}
		}
	}
}
