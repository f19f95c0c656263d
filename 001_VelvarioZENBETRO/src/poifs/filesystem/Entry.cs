using System;

namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// A named entry of a compound file: a DirectoryEntry or a DocumentEntry.
	/// </summary>
	[Serializable]
	public abstract class Entry
	{
		private readonly string _name;

		protected Entry(string name)
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}
	}
}
