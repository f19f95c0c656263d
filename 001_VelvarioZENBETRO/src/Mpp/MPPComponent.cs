using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Base of the MPP block parsers: little-endian reads from a stream, each failing with
	/// EndOfStreamException when the stream runs out.
	/// </summary>
	internal abstract class MPPComponent
	{
		protected int readByte(Stream mInputStream)
		{
			return readByteArray(mInputStream, 1)[0];
		}

		protected int readShort(Stream mInputStream)
		{
			return MPPUtility.getShort(readByteArray(mInputStream, 2));
		}

		protected int readInt(Stream mInputStream)
		{
			return MPPUtility.getInt(readByteArray(mInputStream, 4));
		}

		protected byte[] readByteArray(Stream mInputStream, int size)
		{
			byte[] data = new byte[size];
			if (util.IOUtils.readFully(mInputStream, data) != size && size > 0)
			{
				throw new EndOfStreamException();
			}
			return data;
		}
	}
}
