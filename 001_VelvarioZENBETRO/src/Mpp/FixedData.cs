using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The FixedData stream of an MPP block, cut into items: either at the offsets its FixedMeta
	/// gives (each item running to the next item's offset, the last to the end), or into items of
	/// one fixed size.
	/// </summary>
	internal sealed partial class FixedData : MPPComponent
	{
		private byte[][] m_array;
		private int[] m_offset;

		internal FixedData(FixedMeta meta, Stream mInputStream)
		{
			byte[] buffer = readByteArray(mInputStream, (int) (mInputStream.Length - mInputStream.Position));
			int itemCount = meta.ItemCount;
			m_array = new byte[itemCount][];
			m_offset = new int[itemCount];
			for (int loop = 0; loop < itemCount; loop++)
			{
				int itemOffset = MPPUtility.getInt(meta.getByteArrayValue(loop), 4);
				m_offset[loop] = itemOffset;
				if (itemOffset < 0 || itemOffset > buffer.Length)
				{
					continue;
				}
				int itemSize = buffer.Length - itemOffset;
				if (loop + 1 < itemCount)
				{
					int nextOffset = MPPUtility.getInt(meta.getByteArrayValue(loop + 1), 4);
					if (nextOffset >= itemOffset && nextOffset <= buffer.Length)
					{
						itemSize = nextOffset - itemOffset;
					}
				}
				m_array[loop] = MPPUtility.cloneSubArray(buffer, itemOffset, itemSize);
			}
		}

		internal FixedData(int itemSize, Stream mInputStream)
		{
			byte[] buffer = readByteArray(mInputStream, (int) (mInputStream.Length - mInputStream.Position));
			int itemCount = buffer.Length / itemSize;
			m_array = new byte[itemCount][];
			m_offset = new int[itemCount];
			for (int loop = 0; loop < itemCount; loop++)
			{
				m_offset[loop] = loop * itemSize;
				m_array[loop] = MPPUtility.cloneSubArray(buffer, loop * itemSize, itemSize);
			}
		}

		internal int ItemCount
		{
			get { return m_array.Length; }
		}

		/// <summary>The item at the index, or null outside the table or where its offset was bad.</summary>
		internal byte[] getByteArrayValue(int index)
		{
			return index >= 0 && index < m_array.Length ? m_array[index] : null;
		}

		/// <summary>The index of the item stored at the offset, or -1.</summary>
		internal int getIndexFromOffset(int offset)
		{
			return System.Array.IndexOf(m_offset, offset);
		}
	}
}
