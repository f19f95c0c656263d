// Stand-in for the commercial TD.SandBar library: the item lists of bars and menus, written from
// what HPV Solo calls. Each list keeps the WinForms ToolStrip items that show it in step with its
// own order, with a separator before each item that begins a group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TD.SandBar
{
	public abstract class ItemCollectionBase : IEnumerable
	{
		internal readonly List<ToolbarItemBase> list = new List<ToolbarItemBase>();
		/// <summary>The menu or drop-down holding the list, or null for a bar's list.</summary>
		internal readonly ToolbarItemBase ownerItem;
		/// <summary>The bar holding the list, or null for a menu's list.</summary>
		internal readonly ToolStrip bar;
		private readonly ToolStripItemCollection target;

		internal ItemCollectionBase(ToolbarItemBase ownerItem, ToolStrip bar, ToolStripItemCollection target)
		{
			this.ownerItem = ownerItem;
			this.bar = bar;
			this.target = target;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.ToArray().GetEnumerator();
		}

		public void RemoveAt(int index)
		{
			list[index].owner = null;
			list.RemoveAt(index);
			Sync();
		}

		public void Clear()
		{
			foreach (ToolbarItemBase item in list)
				item.owner = null;
			list.Clear();
			Sync();
		}

		/// <summary>Adds items given as the base type; each must be of the list's item type.</summary>
		public void AddRange(ToolbarItemBase[] items)
		{
			foreach (ToolbarItemBase item in items)
				Take(item, list.Count);
			Sync();
		}

		internal int AddItem(ToolbarItemBase item)
		{
			Take(item, list.Count);
			Sync();
			return list.IndexOf(item);
		}

		internal void InsertItem(int index, ToolbarItemBase item)
		{
			Take(item, index);
			Sync();
		}

		internal void RemoveItem(ToolbarItemBase item)
		{
			if (list.Remove(item))
			{
				item.owner = null;
				Sync();
			}
		}

		internal virtual void Check(ToolbarItemBase item)
		{
		}

		/// <summary>An item stands in one list at a time: adding it here takes it out of the other.</summary>
		private void Take(ToolbarItemBase item, int index)
		{
			Check(item);
			if (item.owner != null)
				item.owner.RemoveItem(item);
			list.Insert(index, item);
			item.owner = this;
		}

		/// <summary>Items that stay out of the shown bar (a menu bar's context menus).</summary>
		internal virtual bool Shows(ToolbarItemBase item)
		{
			return true;
		}

		internal ImageList Images
		{
			get { return bar != null ? bar.ImageList : ownerItem.FindImageList(); }
		}

		internal void ApplyImages()
		{
			ImageList images = Images;
			foreach (ToolbarItemBase item in list)
				item.ApplyImage(images);
		}

		/// <summary>Rebuilds the shown items from the list.</summary>
		internal void Sync()
		{
			target.Clear();
			foreach (ToolbarItemBase item in list)
			{
				if (!Shows(item))
					continue;
				if (item.BeginGroup && target.Count > 0)
					target.Add(new ToolStripSeparator());
				target.Add(item.strip);
			}
			ApplyImages();
		}
	}

	public class ItemCollection<T> : ItemCollectionBase where T : ToolbarItemBase
	{
		internal ItemCollection(ToolbarItemBase ownerItem, ToolStrip bar, ToolStripItemCollection target)
			: base(ownerItem, bar, target)
		{
		}

		public T this[int index]
		{
			get { return (T)list[index]; }
		}

		public int Add(T item)
		{
			return AddItem(item);
		}

		public void Insert(int index, T item)
		{
			InsertItem(index, item);
		}

		public void Remove(T item)
		{
			RemoveItem(item);
		}

		public int IndexOf(T item)
		{
			return list.IndexOf(item);
		}

		public bool Contains(T item)
		{
			return list.Contains(item);
		}

		internal override void Check(ToolbarItemBase item)
		{
			if (!(item is T))
				throw new ArgumentException("A " + item.GetType().Name + " cannot stand in a list of " + typeof(T).Name + ".");
		}
	}

	/// <summary>The items of a menu: MenuButtonItems.</summary>
	public class MenuItemCollection : ItemCollection<MenuButtonItem>
	{
		internal MenuItemCollection(ToolbarItemBase ownerItem, ToolStripItemCollection target)
			: base(ownerItem, null, target)
		{
		}

		/// <summary>Adds a new item with the given text and click handler; returns its index.</summary>
		public int Add(string text, EventHandler activate)
		{
			return Add(new MenuButtonItem(text, activate));
		}
	}

	/// <summary>The items of a bar.</summary>
	public class ToolbarItemCollection : ItemCollection<ToolbarItemBase>
	{
		internal ToolbarItemCollection(ToolStrip bar, ToolStripItemCollection target)
			: base(null, bar, target)
		{
		}

		internal override bool Shows(ToolbarItemBase item)
		{
			return !(item is ContextMenuBarItem);
		}
	}
}
