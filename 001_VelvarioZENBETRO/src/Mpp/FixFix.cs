using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// An MPP8 "FixFix" stream: a table of records of one fixed size. Diff is what is left over
	/// after the last whole record; a non-zero Diff tells the reader it guessed the wrong size.
	/// </summary>
	internal sealed class FixFix : MPPComponent
	{
		private readonly byte[][] m_array;
		private readonly int m_diff;

		internal FixFix(int itemSize, Stream mInputStream)
		{
			byte[] buffer = readByteArray(mInputStream, (int) (mInputStream.Length - mInputStream.Position));
			m_diff = buffer.Length % itemSize;
			m_array = new byte[buffer.Length / itemSize][];
			for (int loop = 0; loop < m_array.Length; loop++)
			{
				m_array[loop] = MPPUtility.cloneSubArray(buffer, loop * itemSize, itemSize);
			}
		}

		internal int ItemCount
		{
			get { return m_array.Length; }
		}

		internal int Diff
		{
			get { return m_diff; }
		}

		internal byte[] getByteArrayValue(int index)
		{
			return index >= 0 && index < m_array.Length ? m_array[index] : null;
		}
	}
}
