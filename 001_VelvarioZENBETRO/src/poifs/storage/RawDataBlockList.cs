using System.Collections.Generic;
using System.IO;
using Velvario.ZENBETRO.poifs.common;

namespace Velvario.ZENBETRO.poifs.storage
{
	/// <summary>
	/// The big blocks of a compound file as read, with the block allocation table that chains
	/// them.
	/// </summary>
	internal class RawDataBlockList
	{
		private readonly List<DocumentBlock> _blocks = new List<DocumentBlock>();
		private readonly int[] _allocationTable;

		/// <summary>
		/// Reads every block that follows the file's 512-byte header; allocationTable[n] gives
		/// the block after block n, or END_OF_CHAIN.
		/// </summary>
		internal RawDataBlockList(Stream stream, int[] allocationTable)
		{
			_allocationTable = allocationTable;
			int size = POIFSConstants_Fields.BIG_BLOCK_SIZE;
			stream.Seek(size, SeekOrigin.Begin);
			byte[] block = new byte[size];
			while (stream.Read(block, 0, size) == size)
			{
				_blocks.Add(new DocumentBlock((byte[]) block.Clone()));
			}
		}

		/// <summary>The chain of blocks that starts at startBlock, in chain order.</summary>
		internal ListManagedBlock[] fetchBlocks(int startBlock)
		{
			List<ListManagedBlock> chain = new List<ListManagedBlock>();
			for (int index = startBlock; index != POIFSConstants_Fields.END_OF_CHAIN; index = _allocationTable[index])
			{
				if (index < 0 || index >= _blocks.Count || chain.Count > _blocks.Count)
				{
					throw new IOException("Bad block chain at block " + index);
				}
				chain.Add(_blocks[index]);
			}
			return chain.ToArray();
		}
	}
}
