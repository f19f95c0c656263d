#region uses

using System.Collections;

#endregion

namespace Velvario.ZENBETRO.poifs.property
{
	/// <summary> Utility class used for creation of Property objects. No one actually
	/// creates these, but they are available as static methods.
	/// 
	/// </summary>
	internal class PropertyFactory
	{
		/// <summary>
		/// Only static members, so instances are not created.
		/// </summary>
		private PropertyFactory()
		{
		}

		/// <summary> Convert an array of 128-byte blocks containing properties into an
		/// ArrayList of instances of the correct descendant of Property.
		/// 
		/// </summary>
		/// <param name="blocks">
		/// the raw data
		/// 
		/// </param>
		/// <returns> all the properties as a collection
		/// </returns>
		internal static ArrayList convertToProperties(Velvario.ZENBETRO.poifs.storage.ListManagedBlock[] blocks)
		{
			// A null is added for each unknown type, so each property's index equals its position
			// in the raw table and the list index.
			var _properties = new ArrayList();
			for (int j = 0; j < blocks.Length; j++)
			{
				byte[] data = blocks[j].Data;
				// Trailing bytes shorter than PROPERTY_SIZE are ignored.
				int property_count = data.Length/Velvario.ZENBETRO.poifs.common.POIFSConstants_Fields.PROPERTY_SIZE;
				int offset = 0;
				int jj = 0;
			    while (jj < property_count)
			    {
			        // The byte at offset 66 selects the type: 1 directory, 2 document, 5 root.
			        switch (data[offset + 66])
			        {
			            case 1:
			                _properties.Add(new DirectoryProperty(_properties.Count, data, offset));
			                break;
			            case 2:
			                _properties.Add(new DocumentProperty(_properties.Count, data, offset));
			                break;
			            case 5:
			                _properties.Add(new RootProperty(_properties.Count, data, offset));
			                break;
			            default:
			                _properties.Add(null);
			                break;
			        }
			        offset += Velvario.ZENBETRO.poifs.common.POIFSConstants_Fields.PROPERTY_SIZE;
			        jj++;
			    }
			}
			return _properties;
		}
	}
}
