namespace Velvario.ZENBETRO.poifs.storage
{
	/// <summary>A block whose data is read as part of a chain of blocks.</summary>
	internal interface ListManagedBlock
	{
		byte[] Data { get; }
	}
}
