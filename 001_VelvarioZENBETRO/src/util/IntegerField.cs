using System;

namespace Velvario.ZENBETRO.util
{
	/// <summary>
	/// Handles reading and writing to a little endian int field.
	/// ie an unsigned 4-byte integer
	/// </summary>
	[Serializable]
	class IntegerField : FixedField
	{
		// member variables
		int _value;
		int _offset;
		
		/* constructors */
		
		/// <summary> Create an IntegerField</summary>
		/// <param name="offset">the offset the int is at</param>
		internal IntegerField(int offset)
		{
			// A negative offset is rejected here, so every constructor leaves the field with a
			// usable offset.
			if (offset < 0)
			{
				throw new System.IndexOutOfRangeException("negative offset");
			}
			_offset = offset;
		}
		
		/// <summary> Create the int field, with a value already set up</summary>
		/// <param name="offset">the offset the int is at</param>
		/// <param name="value_Renamed">the int</param>
		internal IntegerField(int offset, int value_Renamed):this(offset)
		{
			this.set(value_Renamed);
		}
		
		/// <summary> Create an IntegerField and fill accordingly, advance through the array
		///
		/// </summary>
		/// <param name="offset">the offset the int is at
		/// </param>
		/// <param name="data">the array to read the int from
		/// </param>
		internal IntegerField(int offset, byte[] data):this(offset)
		{
			readFromBytes(data);
		}
		
		/// <summary> Create an IntegerField with a value and serialise it. 
		///
		/// </summary>
		/// <param name="offset">the offset the int is at
		/// </param>
		/// <param name="value_Renamed">the value of the int
		/// </param>
		/// <param name="data">the array to write the int to
		/// </param>
		internal IntegerField(int offset, int value_Renamed, byte[] data):this(offset)
		{
			set(value_Renamed, data);
		}
		
		/// <summary>
		/// Returns the cached value. It does not re-read any byte array.
		/// </summary>
		internal virtual int get()
		{
			return _value;
		}
		
		/// <summary>
		/// Changes only the cached value. Call writeToBytes or set(value, data) to store it.
		/// </summary>
		internal virtual void set(int value_Renamed)
		{
			_value = value_Renamed;
		}
		internal virtual void set(int value_Renamed, byte[] data)
		{
			_value = value_Renamed;
			writeToBytes(data);
		}
		
		public virtual void  readFromBytes(byte[] data)
		{
			// Reads the int stored at the offset given at construction. The array must hold four
			// bytes from there.
			_value = LittleEndian.getInt(data, _offset);
		}
		
		public virtual void  readFromStream(System.IO.Stream stream)
		{
			_value = LittleEndian.readInt(stream);
		}
		
		public virtual void  writeToBytes(byte[] data)
		{
			LittleEndian.putInt(data, _offset, _value);
		}
		
		public virtual string toString()
		{
			return _value.ToString();
		}
	} // IntegerField
}
