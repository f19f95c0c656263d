using System;
using System.Collections.Generic;
using Velvario.ZENBETRO.poifs.common;
using Velvario.ZENBETRO.util;

namespace Velvario.ZENBETRO.poifs.property
{
	/// <summary>
	/// One 128-byte entry of a compound file's property table: the name (UTF-16, up to 31
	/// characters) at 0, its size in bytes at 0x40, the type at 0x42, and the previous, next and
	/// child indexes at 0x44, 0x48 and 0x4C (-1 for none).
	/// </summary>
	[Serializable]
	internal abstract class Property
	{
		private const int NO_INDEX = -1;
		private const int PREVIOUS_OFFSET = 0x44;
		private const int NEXT_OFFSET = 0x48;
		protected const int CHILD_OFFSET = 0x4C;

		protected readonly byte[] _raw = new byte[POIFSConstants_Fields.PROPERTY_SIZE];
		private int _index;

		/// <summary>A new entry with the given name and type byte and no links.</summary>
		protected Property(string name, byte type)
		{
			Array.Copy(EmptyEntry(), _raw, _raw.Length);
			for (int i = 0; i < name.Length; i++)
			{
				_raw[i * 2] = (byte) name[i];
				_raw[i * 2 + 1] = (byte) (name[i] >> 8);
			}
			_raw[0x40] = (byte) ((name.Length + 1) * 2);
			_raw[0x42] = type;
		}

		/// <summary>The entry stored at the given offset of a property-table block.</summary>
		protected Property(int index, byte[] data, int offset)
		{
			Array.Copy(data, offset, _raw, 0, _raw.Length);
			_index = index;
		}

		internal int Index
		{
			get { return _index; }
			set { _index = value; }
		}

		internal abstract bool Directory { get; }

		internal string Name
		{
			get
			{
				int length = Math.Max(0, Math.Min(64, _raw[0x40] | (_raw[0x41] << 8)) / 2 - 1);
				char[] name = new char[length];
				for (int i = 0; i < length; i++)
				{
					name[i] = (char) (_raw[i * 2] | (_raw[i * 2 + 1] << 8));
				}
				return new string(name);
			}
		}

		internal int PreviousChildIndex
		{
			get { return LittleEndian.getInt(_raw, PREVIOUS_OFFSET); }
		}

		internal int NextChildIndex
		{
			get { return LittleEndian.getInt(_raw, NEXT_OFFSET); }
		}

		internal byte[] RawData
		{
			get { return _raw; }
		}

		/// <summary>Links are set by the parent directory's preWrite; nothing else is due here.</summary>
		internal virtual void preWrite()
		{
		}

		internal void SetSiblings(int previous, int next)
		{
			LittleEndian.putInt(_raw, PREVIOUS_OFFSET, previous);
			LittleEndian.putInt(_raw, NEXT_OFFSET, next);
		}

		internal static bool isValidIndex(int index)
		{
			return index != NO_INDEX;
		}

		/// <summary>An unused entry: no name, type 0, no links.</summary>
		internal static byte[] EmptyEntry()
		{
			byte[] entry = new byte[POIFSConstants_Fields.PROPERTY_SIZE];
			LittleEndian.putInt(entry, PREVIOUS_OFFSET, NO_INDEX);
			LittleEndian.putInt(entry, NEXT_OFFSET, NO_INDEX);
			LittleEndian.putInt(entry, CHILD_OFFSET, NO_INDEX);
			return entry;
		}
	}

	/// <summary>A storage entry; its children form a tree reached through ChildIndex.</summary>
	[Serializable]
	internal class DirectoryProperty : Property
	{
		private readonly List<Property> _children = new List<Property>();

		protected DirectoryProperty(string name, byte type) : base(name, type)
		{
		}

		internal DirectoryProperty(int index, byte[] data, int offset) : base(index, data, offset)
		{
		}

		internal override bool Directory
		{
			get { return true; }
		}

		internal int ChildIndex
		{
			get { return LittleEndian.getInt(_raw, CHILD_OFFSET); }
		}

		internal void addChild(Property property)
		{
			_children.Add(property);
		}

		/// <summary>
		/// Links the children in compound-file order (shorter names first, then by upper-case
		/// name), each child pointing at the next, with the first as this directory's child.
		/// </summary>
		internal override void preWrite()
		{
			List<Property> sorted = new List<Property>(_children);
			sorted.Sort(delegate(Property a, Property b)
			{
				int byLength = a.Name.Length.CompareTo(b.Name.Length);
				return byLength != 0 ? byLength : string.CompareOrdinal(a.Name.ToUpperInvariant(), b.Name.ToUpperInvariant());
			});
			for (int i = 0; i < sorted.Count; i++)
			{
				sorted[i].SetSiblings(-1, i + 1 < sorted.Count ? sorted[i + 1].Index : -1);
			}
			LittleEndian.putInt(_raw, CHILD_OFFSET, sorted.Count > 0 ? sorted[0].Index : -1);
		}
	}

	/// <summary>A stream entry.</summary>
	[Serializable]
	internal class DocumentProperty : Property
	{
		internal DocumentProperty(int index, byte[] data, int offset) : base(index, data, offset)
		{
		}

		internal override bool Directory
		{
			get { return false; }
		}
	}

	/// <summary>The root storage entry, index 0 of the table.</summary>
	[Serializable]
	internal class RootProperty : DirectoryProperty
	{
		internal RootProperty() : base("Root Entry", 5)
		{
		}

		internal RootProperty(int index, byte[] data, int offset) : base(index, data, offset)
		{
		}
	}
}
