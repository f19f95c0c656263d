using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The FixedMeta stream of an MPP block: a 16-byte header (magic 0xFADFADBA, a skipped int,
	/// the item count, a skipped int) followed by one fixed-size entry per item of the matching
	/// FixedData; the int at offset 4 of an entry is the item's offset in FixedData.
	/// </summary>
	internal sealed class FixedMeta : MPPComponent
	{
		private const int HEADER_SIZE = 16;
		private static readonly int MAGIC = (int) MPPSupportClass.Identity(4208963002L);

		private byte[][] m_array;

		/// <summary>Entries of itemSize bytes, as many as the header counts and the stream holds.</summary>
		internal FixedMeta(Stream mInputStream, int itemSize) : this(mInputStream, itemSize, false)
		{
		}

		/// <summary>Entries whose size is taken from the stream: its data divided by the item count.</summary>
		internal FixedMeta(Stream mInputStream) : this(mInputStream, 0, true)
		{
		}

		/// <summary>
		/// With sizeFromStream, the entry size is the data after the header divided by the item
		/// count (itemSize when there are no items), since the size differs between versions.
		/// </summary>
		internal FixedMeta(Stream mInputStream, int itemSize, bool sizeFromStream)
		{
			long dataSize = mInputStream.Length - mInputStream.Position - HEADER_SIZE;
			if (readInt(mInputStream) != MAGIC)
			{
				throw new IOException("Bad magic number");
			}
			readInt(mInputStream);
			int itemCount = readInt(mInputStream);
			readInt(mInputStream);
			if (itemCount < 0)
			{
				throw new IOException("Bad item count");
			}
			if (sizeFromStream && itemCount > 0)
			{
				itemSize = (int) (dataSize / itemCount);
			}
			if (itemSize <= 0)
			{
				itemCount = 0;
			}
			else if ((long) itemCount * itemSize > dataSize)
			{
				itemCount = (int) (dataSize / itemSize);
			}
			m_array = new byte[itemCount][];
			for (int i = 0; i < itemCount; i++)
			{
				m_array[i] = readByteArray(mInputStream, itemSize);
			}
		}

		internal int ItemCount
		{
			get { return m_array.Length; }
		}

		/// <summary>The entry at the index, or null outside the table.</summary>
		internal byte[] getByteArrayValue(int index)
		{
			return index >= 0 && index < m_array.Length ? m_array[index] : null;
		}
	}
}
