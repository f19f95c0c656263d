using System;

namespace Velvario.ZENBETRO.poifs.property
{
	using System ;

	using RawDataBlockList = Velvario.ZENBETRO.poifs.storage.RawDataBlockList ;
	using BATManaged       = Velvario.ZENBETRO.poifs.filesystem.BATManaged ;
	using BlockWritable    = Velvario.ZENBETRO.poifs.storage.BlockWritable ;
	using PropertyBlock    = Velvario.ZENBETRO.poifs.storage.PropertyBlock ;

	/// <summary> This class embodies the Property Table for the
	/// filesystem. This is basically a linked list that allows
	/// recovery of the properties.
	/// </summary>

	[Serializable()]
	internal class PropertyTable : BATManaged, BlockWritable
	{
		virtual internal RootProperty Root
		{
			get
			{       
				// Index 0 of the table is always the root. Both constructors rely on this, and
				// preWrite gives the root index 0.
				return (RootProperty) _properties[0];
			}
			
		}

		virtual public int StartBlock
		{
			set
			{       
				_start_block = value;
			}
			get
			{       
				return _start_block;
			}
			
		}
		private int                           _start_block;
		private System.Collections.ArrayList _properties;
		private BlockWritable[]               _blocks;

		/// <summary> Constructor for a PropertyTable
		/// 
		/// </summary>

		internal PropertyTable()
		{
			_start_block = Velvario.ZENBETRO.poifs.common.POIFSConstants_Fields.END_OF_CHAIN;
			_properties  = new System.Collections.ArrayList();
			addProperty(new RootProperty());
			_blocks = null;
		}

		/// <summary> Constructor for an existing PropertyTable
		/// 
		/// </summary>

		internal PropertyTable(int startBlock, RawDataBlockList blockList)
		{
			
			_start_block = Velvario.ZENBETRO.poifs.common.POIFSConstants_Fields.END_OF_CHAIN;
			_blocks = null;
			// Properties are read in table order. The child, previous and next indexes stored in
			// each entry point into this list.
			_properties = PropertyFactory.convertToProperties(blockList.fetchBlocks(startBlock));
			try
			{
				
				populatePropertyTree((DirectoryProperty) _properties[0]);
			}
			catch
			{
				// Any failure while linking the tree, including a bad cast at entry 0 or a bad
				// index, is reported as a single invalid-file error.
				throw new Velvario.ZENBETRO.Mpp.MPXException("kException_InvalidFile");
			}
		}

		/// <summary> add a new Property
		/// 
		/// </summary>
		/// <param name="property">the new Property to be added
		/// 
		/// </param>

		internal virtual  void  addProperty(Property property)
		{
			_properties.Add(property);
		}

		/// <summary> remove a property
		/// 
		/// </summary>
		/// <param name="property">the Property to be removed; ignored if
		/// null
		/// 
		/// </param>

		internal virtual void removeProperty(Property property)
		{
			_properties.Remove(property);
		}

		/// <summary> implementation of abstract method, used before writing
		/// the block array
		/// 
		/// </summary>

		internal virtual void preWrite()
		{
			// Indexes are assigned before the blocks are built and the properties are prepared for
			// writing, so links written out match the current list order after additions and
			// removals.
			Property[] properties = (Property[])(_properties.ToArray(typeof(Property)));
			
			// give each property its index
			for (int k = 0; k < properties.Length; k++)
			{
				properties[k].Index = k;
			}
			
			// create the data block array used for I/O
			_blocks = PropertyBlock.createPropertyBlockArray(_properties);
			
			// prepare each property for writing
			for (int k2 = 0; k2 < properties.Length; k2++)
			{
				properties[k2].preWrite();
			}
		}

		/// <summary> Read all the properties from the specified streams.
		/// 
		/// </summary>
		/// <param name="root">the root DirectoryProperty
		/// 
		/// </param>

		private void  populatePropertyTree(DirectoryProperty root)
		{
			System.Collections.Hashtable seen = new System.Collections.Hashtable();
			// The root is marked as seen up front, so a child link that points back to it is
			// rejected.
			seen[_properties.IndexOf(root)] = true;
			populatePropertyTree(root, seen);
		}

		/// <summary> Fetch the property at the given index, making sure the
		/// index lies within the table and has not been visited before.
		/// </summary>

		private Property fetchProperty(int index, System.Collections.Hashtable seen)
		{
			// Each index may be visited only once. This catches links that are out of range or
			// that form a cycle, which would otherwise loop forever or overflow the stack through
			// the nested call below.
			if (index < 0 || index >= _properties.Count || seen.ContainsKey(index))
			{
				throw new Velvario.ZENBETRO.Mpp.MPXException("kException_InvalidFile");
			}
			seen[index] = true;
			return (Property) _properties[index];
		}

		private void  populatePropertyTree(DirectoryProperty root, System.Collections.Hashtable seen)
		{
			int        index = root.ChildIndex;
			
			if (!Property.isValidIndex(index))
			{
				
				// property has no children
				return ;
			}
			System.Collections.Stack stack = new System.Collections.Stack();
			
			// pool of children still need to be processed
			stack.Push(fetchProperty(index, seen));
			
			// stack is used to proved depth-first recursion
			// and avoid actual recursive method calls (in
			// the name of avoiding stack overflow)
			while (stack.Count != 0)
			{
				Property property = (Property)(stack.Pop());
				
				root.addChild(property);
				if (property.Directory)
				{
					// Nested directories are handled by a recursive call, so very deep directory
					// nesting still uses call stack.
					populatePropertyTree((DirectoryProperty) property, seen);
				}
				// Previous and next links join siblings into a tree under one directory. Each
				// sibling found is added to the same parent root.
				index = property.PreviousChildIndex;
				
				// push all children belonging to
				// this property onto the stack
				if (Property.isValidIndex(index))
				{
					stack.Push(fetchProperty(index, seen));
				}
				index = property.NextChildIndex;
				if (Property.isValidIndex(index))
				{
					stack.Push(fetchProperty(index, seen));
				}
			}
		}
		
		public virtual int countBlocks()
		{
			if (_blocks == null)
			{
				return 0;
			}
			
			return _blocks.Length;
		}
		
		public virtual void  writeBlocks(System.IO.Stream stream)
		{
			if (_blocks != null)
			{
				for (int k = 0; k < _blocks.Length; k++)
				{
					_blocks[k].writeBlocks(stream);
				}
			}
		}
	}
}
