using System;
using System.Collections.Generic;
using System.IO;

namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// A storage of a compound file: holds documents and further directories, in file order.
	/// </summary>
	[Serializable]
	public class DirectoryEntry : Entry
	{
		private readonly List<Entry> _entries = new List<Entry>();
		private readonly Guid _classId;

		internal DirectoryEntry(string name, Guid classId) : base(name)
		{
			_classId = classId;
		}

		internal Guid ClassId
		{
			get { return _classId; }
		}

		internal IList<Entry> Entries
		{
			get { return _entries; }
		}

		internal void Add(Entry entry)
		{
			_entries.Add(entry);
		}

		/// <summary>
		/// Returns the child with the given name; throws FileNotFoundException when there is none,
		/// which the readers catch to detect optional parts.
		/// </summary>
		public Entry getEntry(string name)
		{
			foreach (Entry entry in _entries)
			{
				if (entry.Name == name)
				{
					return entry;
				}
			}
			throw new FileNotFoundException("no such entry: \"" + name + "\"", name);
		}
	}
}
