using System;
using System.Collections.Generic;
using System.IO;

namespace Velvario.ZENBETRO.Mpp
{
	#region Class VarMeta
	/// <summary> </summary>
	partial class VarMeta : MPPComponent
	{
		/// <summary>
		/// Expected first value of the offset table; any other value rejects the stream.
		/// </summary>
		private static int MAGIC;
		private int m_unknown1;
		private int m_itemCount;
		private int m_unknown2;
		private int m_unknown3;
		private int m_dataSize;
		private int[] m_offsets;
		/// <summary> The offsets where fields in the file are stored. It 
		/// looks like they're pretty random. These are unsorted, and
		/// may get bigger as time goes on. 
		/// 
		/// Now it's a hashtable based on unique id of the object.
		/// </summary>
		internal System.Collections.SortedList m_table;
		/// <summary>
		/// Maps unique id to a SortedList from item type to offset.
		/// </summary>
		private void  InitBlock()
		{
			m_table = new System.Collections.SortedList();
		}
		/// <summary> </summary>
		internal virtual int ItemCount
		{
			get
			{
				return m_itemCount;
			}
			
		}
		/// <summary> </summary>
		internal virtual int DataSize
		{
			get
			{
				return m_dataSize;
			}
			
		}
		/// <summary> </summary>
		internal virtual int[] UniqueIdentifiers
		{
			get
			{
				int[] uniqueIdentifiers = new int[m_table.Count];
				System.Collections.IEnumerator enumerator = m_table.Keys.GetEnumerator();
				int counter = 0;
				while (enumerator.MoveNext())
				{
					uniqueIdentifiers[counter] = (int) enumerator.Current;
					counter++;
				}
				return uniqueIdentifiers;
			}
			
		}
		/// <summary>
		/// Each item type seen in the table, kept once.
		/// </summary>
		internal System.Collections.ArrayList m_allTypes = new System.Collections.ArrayList();
		
		internal VarMeta(System.IO.Stream mInputStream): this(mInputStream, 8)
		{
		}
		
		internal VarMeta(System.IO.Stream mInputStream, int m_itemSize)
		{
			Init(mInputStream, m_itemSize);
		}
		
		/// <summary> Populate our structures from the MPP file.</summary>
		internal void  Init(System.IO.Stream mInputStream, int m_itemSize)
		{
			InitBlock();
			// Header is six ints: magic, three fields kept, item count, and the data size.
			if (readInt(mInputStream) != MAGIC)
				throw new System.IO.IOException("Bad magic number");
			m_unknown1 = readInt(mInputStream);
			m_itemCount = readInt(mInputStream);
			m_unknown2 = readInt(mInputStream);
			m_unknown3 = readInt(mInputStream);
			m_dataSize = readInt(mInputStream);

			if (m_itemCount < 0)
				throw new System.IO.IOException("Bad item count");
			// On seekable streams the count is checked against the bytes left so a corrupt count
			// cannot force a huge array; e.g. 1000 items of 8 bytes need 8000 bytes.
			if (mInputStream.CanSeek)
			{
				long entrySize = (m_itemSize == 12) ? 12 : 8;
				long remaining = mInputStream.Length - mInputStream.Position;
				if (m_itemCount * entrySize > remaining)
					throw new System.IO.IOException("Bad item count");
			}

			int uniqueIdentifier = 0;
			m_offsets = new int[m_itemCount];

			for (int i = 0; i < m_itemCount; i++)
			{
				int itemType;
				int offset;
				// A 12 byte entry holds an int id, int offset, short type and a skipped short; the
				// 8 byte form builds a 24 bit id from a short plus a byte shifted by 16, then a
				// byte type and int offset.
				if (m_itemSize == 12)
				{
					uniqueIdentifier = readInt(mInputStream);
					offset = readInt(mInputStream);
					itemType = readShort(mInputStream);
					readShort(mInputStream);
				}
				else
				{
					uniqueIdentifier = readShort(mInputStream);
					uniqueIdentifier += readByte(mInputStream) << 16;
					itemType = readByte(mInputStream);
					offset = readInt(mInputStream);
				}
				System.Collections.SortedList table = (System.Collections.SortedList) m_table[uniqueIdentifier];
				if (table == null)
				{
					table = new System.Collections.SortedList();
					if (!m_table.ContainsKey(uniqueIdentifier)) 
					m_table.Add(uniqueIdentifier, table);
				}
				// The first offset for a given id and type wins; later duplicates only reach
				// m_offsets.
				if (!table.ContainsKey(itemType))
				{
					table.Add(itemType, offset);
					if (!m_allTypes.Contains(itemType))  // only add if it does not already exist
						m_allTypes.Add(itemType);
				}
				m_offsets[i] = offset;
			}
		}
		
		/// <summary> Return the offset for a given ID searching on item type.
		/// Sometimes multiple blocks can represent the same ID,
		/// so we need to find the right one.
		/// </summary>
		internal int getOffset(int id, int type)
		{
			System.Collections.SortedList table = (System.Collections.SortedList) m_table[id];
			if (table != null)
			{
				if (table.ContainsKey(type))
					return (int) table[type];
			}
			// Int32.MinValue signals that no offset exists for the id and type.
			return System.Int32.MinValue;
		}
		
		/// <summary> Return the offset for a given index in the offsets array
		/// 
		/// </summary>
		/// <param name="index">The index of the offset to return</param>
		/// <returns> The offset, or -1 if the index is out of range
		/// </returns>
		internal int getOffset(int index)
		{
			if ((index < m_offsets.Length) && (index >= 0))
			{
				return (m_offsets[index]);
			}
			return (-1);
		}

		/// <summary> </summary>
		public override System.String ToString()
		{
			System.IO.StringWriter sw = new System.IO.StringWriter();
			sw.WriteLine("BEGIN: VarMeta");
			sw.WriteLine("   Item count: " + m_itemCount);
			sw.WriteLine("   Data size: " + m_dataSize);

			System.Collections.IEnumerator keys = m_table.Keys.GetEnumerator();

			while (keys.MoveNext())
			{
				int uniqueID = (int)keys.Current;
				sw.WriteLine("   Entries for Unique ID: " + uniqueID);
				System.Collections.SortedList types = (System.Collections.SortedList)m_table[uniqueID];

				System.Collections.IEnumerator typeKeys = types.Keys.GetEnumerator();

				while (typeKeys.MoveNext())
				{
					int type = (int)typeKeys.Current;
					int offset = (int)types[type];
					sw.WriteLine("      Type=" + type + " Offset=" + offset);
				}
			}

			sw.WriteLine("END: VarMeta");
			sw.WriteLine();
			sw.Close();
			return sw.ToString();
		}
		static VarMeta()
		{
			MAGIC = (int) MPPSupportClass.Identity(4208963002L);
		}
	}
	#endregion
}
