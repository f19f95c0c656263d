using System;

namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// A document (stream) of a compound file, as handed to DocumentInputStream.
	/// </summary>
	[Serializable]
	public abstract class DocumentEntry : Entry
	{
		protected DocumentEntry(string name) : base(name)
		{
		}
	}

	/// <summary>
	/// The document entry of the tree, holding the document's data.
	/// </summary>
	[Serializable]
	public class DocumentNode : DocumentEntry
	{
		private readonly POIFSDocument _document;

		internal DocumentNode(POIFSDocument document) : base(document.Name)
		{
			_document = document;
		}

		public POIFSDocument Document
		{
			get { return _document; }
		}
	}
}
