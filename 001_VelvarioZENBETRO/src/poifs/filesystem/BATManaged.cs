namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// A structure whose blocks are placed in the block allocation table when a file is written.
	/// </summary>
	internal interface BATManaged
	{
		/// <summary>The number of big blocks the structure takes.</summary>
		int countBlocks();

		/// <summary>The first block the structure is written at.</summary>
		int StartBlock { set; }
	}
}
