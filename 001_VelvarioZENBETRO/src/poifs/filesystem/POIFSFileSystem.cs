using System;
using System.IO;
using OpenMcdf;

namespace Velvario.ZENBETRO.poifs.filesystem
{
	/// <summary>
	/// An OLE2 compound file (the container of .mpp files) held in memory as a tree of
	/// DirectoryEntry and DocumentNode objects. The compound-file format itself is read and written
	/// by the OpenMcdf package.
	/// </summary>
	[Serializable]
	public class POIFSFileSystem
	{
		private readonly DirectoryEntry _root;

		/// <summary>
		/// Reads the whole compound file from the stream's current position. The stream is left
		/// open.
		/// </summary>
		public POIFSFileSystem(Stream stream)
		{
			MemoryStream copy = new MemoryStream();
			stream.CopyTo(copy);
			copy.Position = 0;
			using (RootStorage storage = RootStorage.Open(copy, StorageModeFlags.None))
			{
				_root = ReadDirectory(storage, "Root Entry");
			}
		}

		public DirectoryEntry Root
		{
			get { return _root; }
		}

		private static DirectoryEntry ReadDirectory(Storage storage, string name)
		{
			DirectoryEntry directory = new DirectoryEntry(name, storage.CLSID);
			foreach (EntryInfo info in storage.EnumerateEntries())
			{
				if (info.Type == EntryType.Storage)
				{
					directory.Add(ReadDirectory(storage.OpenStorage(info.Name), info.Name));
				}
				else
				{
					using (CfbStream data = storage.OpenStream(info.Name))
					{
						directory.Add(new DocumentNode(new POIFSDocument(info.Name, data)));
					}
				}
			}
			return directory;
		}

		/// <summary>
		/// Writes the tree, with the documents' current contents, as a compound file to the stream.
		/// </summary>
		public void writeFilesystem(Stream stream)
		{
			MemoryStream output = new MemoryStream();
			using (RootStorage storage = RootStorage.Create(output, OpenMcdf.Version.V3, StorageModeFlags.LeaveOpen))
			{
				storage.CLSID = _root.ClassId;
				WriteDirectory(storage, _root);
			}
			output.WriteTo(stream);
			stream.Flush();
		}

		private static void WriteDirectory(Storage storage, DirectoryEntry directory)
		{
			foreach (Entry entry in directory.Entries)
			{
				DirectoryEntry child = entry as DirectoryEntry;
				if (child != null)
				{
					Storage childStorage = storage.CreateStorage(child.Name);
					childStorage.CLSID = child.ClassId;
					WriteDirectory(childStorage, child);
				}
				else
				{
					POIFSDocument document = ((DocumentNode) entry).Document;
					byte[] data = new byte[document.Size];
					document.read(data, 0);
					using (CfbStream target = storage.CreateStream(document.Name))
					{
						target.Write(data, 0, data.Length);
					}
				}
			}
		}
	}
}
