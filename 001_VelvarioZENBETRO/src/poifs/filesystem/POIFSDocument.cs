using System;
using System.IO;
using Velvario.ZENBETRO.poifs.common;
using Velvario.ZENBETRO.poifs.storage;

namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// The data of one document, held as the blocks a compound file stores it in: 64-byte small
	/// blocks for documents under 4096 bytes, 512-byte big blocks otherwise. Changing a block's
	/// Data changes the document.
	/// </summary>
	[Serializable]
	public class POIFSDocument
	{
		private const int SMALL_BLOCK_SIZE = 64;
		private const int SMALL_DOCUMENT_LIMIT = 4096;

		private string _name;
		private int _size;
		private SmallDocumentBlock[] _smallBlocks = new SmallDocumentBlock[0];
		private DocumentBlock[] _bigBlocks = new DocumentBlock[0];

		internal POIFSDocument(string name, Stream stream)
		{
			SetData(name, stream);
		}

		public string Name
		{
			get { return _name; }
		}

		public int Size
		{
			get { return _size; }
		}

		public SmallDocumentBlock[] SmallBlocks
		{
			get { return _smallBlocks; }
		}

		public DocumentBlock[] BigBlocks
		{
			get { return _bigBlocks; }
		}

		/// <summary>
		/// Replaces the document's name and data with the bytes from the stream's current position
		/// to its end.
		/// </summary>
		public void SetData(string name, Stream stream)
		{
			MemoryStream buffer = new MemoryStream();
			stream.CopyTo(buffer);
			byte[] data = buffer.ToArray();
			_name = name;
			_size = data.Length;
			if (_size < SMALL_DOCUMENT_LIMIT)
			{
				_smallBlocks = new SmallDocumentBlock[(_size + SMALL_BLOCK_SIZE - 1) / SMALL_BLOCK_SIZE];
				for (int i = 0; i < _smallBlocks.Length; i++)
				{
					_smallBlocks[i] = new SmallDocumentBlock(Slice(data, i * SMALL_BLOCK_SIZE, SMALL_BLOCK_SIZE));
				}
				_bigBlocks = new DocumentBlock[0];
			}
			else
			{
				int blockSize = POIFSConstants_Fields.BIG_BLOCK_SIZE;
				_bigBlocks = new DocumentBlock[(_size + blockSize - 1) / blockSize];
				for (int i = 0; i < _bigBlocks.Length; i++)
				{
					_bigBlocks[i] = new DocumentBlock(Slice(data, i * blockSize, blockSize));
				}
				_smallBlocks = new SmallDocumentBlock[0];
			}
		}

		/// <summary>
		/// Fills the buffer with the document's bytes starting at the given document offset.
		/// </summary>
		public void read(byte[] buffer, int offset)
		{
			int blockSize = _smallBlocks.Length > 0 ? SMALL_BLOCK_SIZE : POIFSConstants_Fields.BIG_BLOCK_SIZE;
			for (int done = 0; done < buffer.Length; )
			{
				int position = offset + done;
				byte[] block = _smallBlocks.Length > 0 ? _smallBlocks[position / blockSize].Data : _bigBlocks[position / blockSize].Data;
				int count = Math.Min(blockSize - position % blockSize, buffer.Length - done);
				Array.Copy(block, position % blockSize, buffer, done, count);
				done += count;
			}
		}

		/// <summary>A block-sized copy of part of the data, padded with zeros at the end.</summary>
		private static byte[] Slice(byte[] data, int start, int blockSize)
		{
			byte[] block = new byte[blockSize];
			Array.Copy(data, start, block, 0, Math.Min(blockSize, data.Length - start));
			return block;
		}
	}
}
