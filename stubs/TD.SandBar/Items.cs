// Stand-in for the commercial TD.SandBar library: the menu and toolbar items, written from what
// HPV Solo (007_VelvarioHPVSolo/src/MainSolo*.cs) calls. Each item wraps a standard WinForms
// ToolStripItem that shows it; only the members the program uses are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>Base of every item that stands in a bar or a menu.</summary>
	public class ToolbarItemBase : Component
	{
		internal readonly ToolStripItem strip;
		internal ItemCollectionBase owner;
		private int imageIndex = -1;
		private bool enabled = true;
		private bool visible = true;
		private bool beginGroup;

		internal EventHandler activate;

		/// <summary>Raised when the item is clicked or chosen.</summary>
		public event EventHandler Activate
		{
			add { activate += value; }
			remove { activate -= value; }
		}

		internal ToolbarItemBase(ToolStripItem strip)
		{
			this.strip = strip;
			strip.Click += delegate { OnClick(); };
		}

		internal virtual void OnClick()
		{
			PerformActivate();
		}

		/// <summary>Raises Activate as a click would.</summary>
		public void PerformActivate()
		{
			if (activate != null)
				activate(this, EventArgs.Empty);
		}

		public string Text
		{
			get { return strip.Text; }
			set { strip.Text = value; }
		}

		public string ToolTipText
		{
			get { return strip.ToolTipText; }
			set { strip.ToolTipText = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; strip.Enabled = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; strip.Available = value; }
		}

		public object Tag { get; set; }

		/// <summary>Index into the image list of the bar the item stands in; -1 for none.</summary>
		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; ApplyImage(FindImageList()); }
		}

		/// <summary>Puts a separator before the item.</summary>
		public bool BeginGroup
		{
			get { return beginGroup; }
			set
			{
				beginGroup = value;
				if (owner != null)
					owner.Sync();
			}
		}

		/// <summary>The menu or drop-down the item stands in; null on a bar or on none.</summary>
		public ToolbarItemBase Parent
		{
			get { return owner == null ? null : owner.ownerItem; }
		}

		internal ImageList FindImageList()
		{
			if (owner == null)
				return null;
			if (owner.bar != null)
				return owner.bar.ImageList;
			return owner.ownerItem.FindImageList();
		}

		internal virtual void ApplyImage(ImageList images)
		{
			if (images != null && imageIndex >= 0 && imageIndex < images.Images.Count)
				strip.Image = images.Images[imageIndex];
			else if (imageIndex < 0)
				strip.Image = null;
		}
	}

	/// <summary>An item that opens a menu of MenuButtonItems.</summary>
	public class MenuItemBase : ToolbarItemBase
	{
		public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

		/// <summary>Raised just before the item's menu opens, so it can be brought up to date.</summary>
		public event BeforePopupEventHandler BeforePopup;

		private readonly MenuItemCollection items;

		internal MenuItemBase(ToolStripMenuItem strip)
			: base(strip)
		{
			items = new MenuItemCollection(this, strip.DropDownItems);
			strip.DropDownOpening += delegate { OnPopup(); };
		}

		internal MenuItemBase(ToolStripMenuItem strip, ToolStripItemCollection target)
			: base(strip)
		{
			items = new MenuItemCollection(this, target);
		}

		public MenuItemCollection Items
		{
			get { return items; }
		}

		public bool Checked
		{
			get { return ((ToolStripMenuItem)strip).Checked; }
			set { ((ToolStripMenuItem)strip).Checked = value; }
		}

		internal void OnPopup()
		{
			if (BeforePopup != null)
				BeforePopup(this, new MenuPopupEventArgs());
			items.ApplyImages();
		}

		/// <summary>An item that opens a menu is not activated by the click that opens it.</summary>
		internal override void OnClick()
		{
			if (items.Count == 0)
				base.OnClick();
		}
	}

	/// <summary>A top-level entry of a menu bar.</summary>
	public class MenuBarItem : MenuItemBase
	{
		public MenuBarItem()
			: base(new ToolStripMenuItem())
		{
		}

		internal MenuBarItem(ToolStripItemCollection target)
			: base(new ToolStripMenuItem(), target)
		{
		}

		/// <summary>Whether the menu lists the MDI child windows (the main window has none).</summary>
		public bool MdiWindowList { get; set; }
	}

	/// <summary>A menu bar entry that is not shown in the bar; its items pop up where Show puts them.</summary>
	public class ContextMenuBarItem : MenuBarItem
	{
		private readonly ContextMenuStrip menu;

		public ContextMenuBarItem()
			: this(new ContextMenuStrip())
		{
		}

		private ContextMenuBarItem(ContextMenuStrip menu)
			: base(menu.Items)
		{
			this.menu = menu;
		}

		/// <summary>Shows the menu at a point in the control's client coordinates.</summary>
		public void Show(Control control, Point position)
		{
			OnPopup();
			menu.Show(control, position);
		}

		/// <summary>Shows the menu at a point in screen coordinates.</summary>
		public void ShowIndependent(Point screenPosition)
		{
			OnPopup();
			menu.Show(screenPosition);
		}
	}

	/// <summary>A command in a menu; it may open a sub-menu of its own.</summary>
	public class MenuButtonItem : MenuItemBase
	{
		public MenuButtonItem()
			: base(new ToolStripMenuItem())
		{
		}

		public MenuButtonItem(string text, EventHandler activate)
			: this()
		{
			Text = text;
			if (activate != null)
				Activate += activate;
		}

		public Shortcut Shortcut
		{
			get { return (Shortcut)((ToolStripMenuItem)strip).ShortcutKeys; }
			set { ((ToolStripMenuItem)strip).ShortcutKeys = (Keys)value; }
		}

		/// <summary>A copy of the item and its sub-items, with the same handlers, for use in another menu.</summary>
		public MenuButtonItem CloneItem()
		{
			MenuButtonItem copy = new MenuButtonItem(Text, activate);
			copy.ToolTipText = ToolTipText;
			copy.Enabled = Enabled;
			copy.Visible = Visible;
			copy.Checked = Checked;
			copy.ImageIndex = ImageIndex;
			copy.BeginGroup = BeginGroup;
			copy.Tag = Tag;
			foreach (MenuButtonItem item in Items)
				copy.Items.Add(item.CloneItem());
			return copy;
		}
	}

	/// <summary>A button of a toolbar.</summary>
	public class ButtonItem : ToolbarItemBase
	{
		public ButtonItem()
			: base(new ToolStripButton())
		{
		}

		/// <summary>The menu item that a click on this button activates as well.</summary>
		public MenuButtonItem BuddyMenu { get; set; }

		public bool Checked
		{
			get { return ((ToolStripButton)strip).Checked; }
			set { ((ToolStripButton)strip).Checked = value; }
		}

		internal override void OnClick()
		{
			base.OnClick();
			if (BuddyMenu != null)
				BuddyMenu.PerformActivate();
			ToolBar bar = owner == null ? null : owner.bar as ToolBar;
			if (bar != null)
				bar.OnButtonClick(this);
		}
	}

	/// <summary>A toolbar button that opens a menu.</summary>
	public class DropDownMenuItem : ToolbarItemBase
	{
		private readonly MenuItemCollection items;

		public DropDownMenuItem()
			: base(new ToolStripDropDownButton())
		{
			ToolStripDropDownButton button = (ToolStripDropDownButton)strip;
			items = new MenuItemCollection(this, button.DropDownItems);
			button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			button.DropDownOpening += delegate { items.ApplyImages(); };
		}

		public MenuItemCollection Items
		{
			get { return items; }
		}
	}

	/// <summary>A combo box standing in a toolbar.</summary>
	public class ComboBoxItem : ToolbarItemBase
	{
		private readonly ItemPadding padding;

		public ComboBoxItem()
			: base(new ToolStripComboBox())
		{
			padding = new ItemPadding(strip);
		}

		public ComboBox ComboBox
		{
			get { return ((ToolStripComboBox)strip).ComboBox; }
		}

		public ComboBox.ObjectCollection Items
		{
			get { return ComboBox.Items; }
		}

		public ComboBoxStyle DropDownStyle
		{
			get { return ComboBox.DropDownStyle; }
			set { ComboBox.DropDownStyle = value; }
		}

		public int MinimumControlWidth
		{
			get { return strip.Width; }
			set { strip.Width = value; }
		}

		public ItemPadding Padding
		{
			get { return padding; }
		}
	}

	/// <summary>The space around an item, set side by side.</summary>
	public class ItemPadding
	{
		private readonly ToolStripItem strip;

		internal ItemPadding(ToolStripItem strip)
		{
			this.strip = strip;
		}

		public int Left
		{
			get { return strip.Padding.Left; }
			set { Padding p = strip.Padding; p.Left = value; strip.Padding = p; }
		}

		public int Top
		{
			get { return strip.Padding.Top; }
			set { Padding p = strip.Padding; p.Top = value; strip.Padding = p; }
		}

		public int Right
		{
			get { return strip.Padding.Right; }
			set { Padding p = strip.Padding; p.Right = value; strip.Padding = p; }
		}

		public int Bottom
		{
			get { return strip.Padding.Bottom; }
			set { Padding p = strip.Padding; p.Bottom = value; strip.Padding = p; }
		}
	}

	public class MenuPopupEventArgs : EventArgs
	{
	}

	public class ToolBarItemEventArgs : EventArgs
	{
		public ToolBarItemEventArgs(ToolbarItemBase item)
		{
			Item = item;
		}

		/// <summary>The item that was clicked.</summary>
		public ToolbarItemBase Item { get; private set; }
	}
}
