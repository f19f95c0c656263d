using System.Collections;
using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The Var2Data stream of an MPP block: at each offset its VarMeta lists, an int size and that
	/// many bytes of data. m_map holds the items by offset; the getters find an item by unique ID
	/// and type through the VarMeta and return 0, null or DateTime.MinValue where it is missing.
	/// </summary>
	internal sealed partial class Var2Data : MPPComponent
	{
		private readonly VarMeta m_meta;
		internal SortedList m_map = new SortedList();

		internal Var2Data(VarMeta meta, Stream mInputStream)
		{
			m_meta = meta;
			byte[] buffer = readByteArray(mInputStream, (int) (mInputStream.Length - mInputStream.Position));
			for (int index = 0; index < meta.ItemCount; index++)
			{
				int offset = meta.getOffset(index);
				if (offset < 0 || offset > buffer.Length - 4 || m_map.ContainsKey(offset))
				{
					continue;
				}
				int size = MPPUtility.getInt(buffer, offset);
				if (size >= 0 && size <= buffer.Length - offset - 4)
				{
					m_map.Add(offset, MPPUtility.cloneSubArray(buffer, offset + 4, size));
				}
			}
		}

		internal byte[] getByteArray(int offset)
		{
			return (byte[]) m_map[offset];
		}

		internal byte[] getByteArray(int id, int type)
		{
			return getByteArray(m_meta.getOffset(id, type));
		}

		/// <summary>Whether any item of the block has one of the given types.</summary>
		internal bool m_metaContainsAnytype(ArrayList types)
		{
			foreach (object type in types)
			{
				if (m_meta.m_allTypes.Contains(type))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The item of a custom field; where the field takes its value from a value list, the
		/// item holds the unique ID of the list entry, and the entry's data is returned instead.
		/// </summary>
		internal byte[] getArray(int id, int type, IDictionary lookup)
		{
			byte[] data = getByteArray(id, type);
			if (data != null && data.Length == 4 && lookup != null && lookup.Contains(MPPUtility.getInt(data)))
			{
				return (byte[]) lookup[MPPUtility.getInt(data)];
			}
			return data;
		}

		/// <summary>A custom duration: the 4-byte value of one type followed by the 2-byte units of the other.</summary>
		internal byte[] getArray(int id, int valueType, int unitsType, IDictionary lookup)
		{
			byte[] value = getArray(id, valueType, lookup);
			byte[] units = getByteArray(id, unitsType);
			if (value == null)
			{
				return null;
			}
			byte[] result = new byte[6];
			System.Array.Copy(value, result, System.Math.Min(4, value.Length));
			if (units != null)
			{
				System.Array.Copy(units, 0, result, 4, System.Math.Min(2, units.Length));
			}
			return result;
		}

		/// <summary>The unique ID of the value-list entry an outline code holds, or -1.</summary>
		internal int getArrayIndex(int id, int type)
		{
			byte[] data = getByteArray(id, type);
			return data != null && data.Length >= 4 ? MPPUtility.getInt(data) : -1;
		}

		internal string getUnicodeString(int id, int type)
		{
			byte[] data = getByteArray(id, type);
			return data == null ? null : MPPUtility.getUnicodeString(data);
		}

		/// <summary>As getUnicodeString, but an empty string where the item is missing.</summary>
		internal string getUnicodeString2(int id, int type)
		{
			return getUnicodeString(id, type) ?? "";
		}

		internal string getString(int id, int type)
		{
			byte[] data = getByteArray(id, type);
			return data == null ? null : MPPUtility.getString(data);
		}

		internal System.DateTime getTimestamp(int id, int type)
		{
			byte[] data = getByteArray(id, type);
			return data == null || data.Length < 4 ? System.DateTime.MinValue : MPPUtility.getTimestamp(data);
		}

		internal int getShort(int id, int type)
		{
			byte[] data = getByteArray(id, type);
			return data == null || data.Length < 2 ? 0 : MPPUtility.getShort(data);
		}

		internal int getInt(int id, int type)
		{
			byte[] data = getByteArray(id, type);
			return data == null || data.Length < 4 ? 0 : MPPUtility.getInt(data);
		}

		/// <summary>The MPP9 reader's name for getInt.</summary>
		internal int getInt2(int id, int type)
		{
			return getInt(id, type);
		}

		/// <summary>The MPP9 reader's name for getShort.</summary>
		internal int getShort2(int id, int type)
		{
			return getShort(id, type);
		}

		internal double getDouble(int id, int type)
		{
			return MPPUtility.getDouble2(getByteArray(id, type));
		}
	}
}
