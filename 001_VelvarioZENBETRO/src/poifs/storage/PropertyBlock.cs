using System.Collections;
using System.IO;
using Velvario.ZENBETRO.poifs.common;
using Velvario.ZENBETRO.poifs.property;

namespace Velvario.ZENBETRO.poifs.storage
{
	/// <summary>A big block holding four 128-byte property entries.</summary>
	internal class PropertyBlock : BlockWritable
	{
		private readonly Property[] _properties;

		private PropertyBlock(Property[] properties)
		{
			_properties = properties;
		}

		/// <summary>
		/// Packs the properties four to a block; unused places in the last block are written as
		/// empty entries.
		/// </summary>
		internal static BlockWritable[] createPropertyBlockArray(ArrayList properties)
		{
			int perBlock = POIFSConstants_Fields.BIG_BLOCK_SIZE / POIFSConstants_Fields.PROPERTY_SIZE;
			BlockWritable[] blocks = new BlockWritable[(properties.Count + perBlock - 1) / perBlock];
			for (int i = 0; i < blocks.Length; i++)
			{
				Property[] group = new Property[perBlock];
				for (int j = 0; j < perBlock && i * perBlock + j < properties.Count; j++)
				{
					group[j] = (Property) properties[i * perBlock + j];
				}
				blocks[i] = new PropertyBlock(group);
			}
			return blocks;
		}

		public void writeBlocks(Stream stream)
		{
			foreach (Property property in _properties)
			{
				byte[] data = property != null ? property.RawData : Property.EmptyEntry();
				stream.Write(data, 0, data.Length);
			}
		}
	}
}
