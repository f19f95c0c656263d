using System;

namespace Velvario.ZENBETRO.poifs.storage
{
	/// <summary>A 512-byte block of a document's data.</summary>
	[Serializable]
	public class DocumentBlock : ListManagedBlock, BlockWritable
	{
		private readonly byte[] _data;

		internal DocumentBlock(byte[] data)
		{
			_data = data;
		}

		public byte[] Data
		{
			get { return _data; }
		}

		void BlockWritable.writeBlocks(System.IO.Stream stream)
		{
			stream.Write(_data, 0, _data.Length);
		}
	}

	/// <summary>A 64-byte block of a small document's data.</summary>
	[Serializable]
	public class SmallDocumentBlock : ListManagedBlock, BlockWritable
	{
		private readonly byte[] _data;

		internal SmallDocumentBlock(byte[] data)
		{
			_data = data;
		}

		public byte[] Data
		{
			get { return _data; }
		}

		void BlockWritable.writeBlocks(System.IO.Stream stream)
		{
			stream.Write(_data, 0, _data.Length);
		}
	}
}
