namespace Velvario.ZENBETRO.poifs.storage
{
	/// <summary>Something that writes itself out as whole blocks.</summary>
	internal interface BlockWritable
	{
		void writeBlocks(System.IO.Stream stream);
	}
}
