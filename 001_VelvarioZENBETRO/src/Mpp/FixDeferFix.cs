using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// An MPP8 "FixDeferFix" stream: variable-length items stored as chains of blocks. At an
	/// item's offset stand the offset of its next block (-1 for none), the item's size, and then
	/// the data: 28 bytes in the first block, 32 after each further block's link.
	/// </summary>
	internal sealed class FixDeferFix : MPPComponent
	{
		private readonly byte[] m_data;

		/// <summary>The items that the rows of a FixFix point to, by row.</summary>
		internal object[] m_array;

		internal FixDeferFix(Stream mInputStream)
		{
			m_data = readByteArray(mInputStream, (int) (mInputStream.Length - mInputStream.Position));
		}

		internal FixDeferFix(FixFix rows, Stream mInputStream) : this(mInputStream)
		{
			m_array = new object[rows.ItemCount];
			for (int loop = 0; loop < rows.ItemCount; loop++)
			{
				m_array[loop] = getByteArray(-1 - MPPUtility.getInt(rows.getByteArrayValue(loop), 4));
			}
		}

		/// <summary>The item at the offset, or null where there is none.</summary>
		internal byte[] getByteArray(int offset)
		{
			if (offset <= 0 || offset > m_data.Length - 8)
			{
				return null;
			}
			int nextBlockOffset = MPPUtility.getInt(m_data, offset);
			int itemSize = MPPUtility.getInt(m_data, offset + 4);
			offset += 8;
			if (itemSize <= 0 || itemSize > m_data.Length)
			{
				return null;
			}
			byte[] result = new byte[itemSize];
			int resultOffset = 0;
			int blockRemaining = 28;
			while (nextBlockOffset != -1 && resultOffset + blockRemaining < itemSize)
			{
				if (offset + blockRemaining > m_data.Length || nextBlockOffset < 0 || nextBlockOffset > m_data.Length - 4)
				{
					return null;
				}
				MPPUtility.getByteArray(m_data, offset, blockRemaining, result, resultOffset);
				resultOffset += blockRemaining;
				offset = nextBlockOffset;
				nextBlockOffset = MPPUtility.getInt(m_data, offset);
				offset += 4;
				blockRemaining = 32;
			}
			int rest = itemSize - resultOffset;
			if (offset + rest > m_data.Length)
			{
				return null;
			}
			MPPUtility.getByteArray(m_data, offset, rest, result, resultOffset);
			return result;
		}

		internal string getUnicodeString(int offset)
		{
			byte[] data = getByteArray(offset);
			return data == null ? null : MPPUtility.getUnicodeString(data);
		}

		internal string getString(int offset)
		{
			byte[] data = getByteArray(offset);
			return data == null ? null : MPPUtility.getString(data);
		}
	}
}
