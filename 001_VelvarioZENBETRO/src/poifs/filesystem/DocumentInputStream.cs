using System.IO;

namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// A read-only, seekable stream over a copy of a document's data.
	/// </summary>
	public class DocumentInputStream : MemoryStream
	{
		public DocumentInputStream(DocumentEntry document) : base(ReadAll((DocumentNode) document), false)
		{
		}

		private static byte[] ReadAll(DocumentNode node)
		{
			byte[] data = new byte[node.Document.Size];
			node.Document.read(data, 0);
			return data;
		}

		/// <summary>Reads up to buffer.Length bytes into the buffer.</summary>
		public int Read(byte[] buffer)
		{
			return Read(buffer, 0, buffer.Length);
		}
	}
}
