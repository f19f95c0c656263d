/*
 * Holds one 64-bit value tied to a fixed byte offset, and copies it between that value and a byte
 * array or a stream in little-endian order. The offset is set once in the constructor and used by
 * every array read or write.
 */
using System;

namespace Velvario.ZENBETRO.util
{


	internal class LongField : FixedField
	{

		private int _offset;
		private long value;

		internal LongField(int offset)
		{
			// Only negative offsets are rejected here; the offset is not checked against any array
			// length.
			if (offset < 0)
			{
				throw new System.IndexOutOfRangeException("Illegal offset: " + offset);
			}
			this._offset = offset;
		}

		internal LongField(int offset, long Value) : this(offset)
		{
			@set(Value);
		}

		internal LongField(int offset, byte[] data) : this(offset)
		{
			readFromBytes(data);
		}

		internal LongField(int offset, long Value, byte[] data) : this(offset)
		{
			@set(Value, data);
		}

		internal virtual long get()
		{
			return value;
		}

		internal virtual void @set(long value_Renamed)
		{
			this.value = value_Renamed;
		}

		internal virtual void @set(long value_Renamed, byte[] data)
		{
			this.value = value_Renamed;
			writeToBytes(data);
		}

		public virtual void readFromBytes(byte[] data)
		{
			value = LittleEndian.getLong(data, _offset);
		}

		public virtual void readFromStream(System.IO.Stream stream)
		{
			// Reads from the stream's current position, so the stored offset plays no part.
			value = LittleEndian.readLong(stream);
		}

		public virtual void writeToBytes(byte[] data)
		{
			LittleEndian.putLong(data, _offset, value);
		}

		public virtual string toString()
		{
			return Convert.ToString(value);
		}
	}

}
