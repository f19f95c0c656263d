using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Utils
{
	/// <summary>
	/// The view bar at the left of the main window: a column of views, each a large icon over its
	/// name. The item under the mouse gets a frame, the selected one a filled box; a click on an
	/// item whose View menu entry is enabled reports its name and tag through ItemNameSelected.
	/// </summary>
	public class SoloViewBar : ListView
	{
		public delegate void DelegateItemNameSelected(string Name, object Tag);

		/// <summary>
		/// Raised when the user clicks an item (not when code selects one).
		/// </summary>
		public event DelegateItemNameSelected ItemNameSelected;

		private ListViewItem hoverItem;
		private int listViewItemStart;

		public Color ItemColor = Color.Empty;
		public Color ItemHoverColor = Color.White;
		public Color ItemSelectedColor = Color.Empty;
		public Color TextColor = Color.White;
		public Color TextHoverColor = Color.White;
		public Color TextSelectedColor = Color.White;

		public SoloViewBar()
		{
			View = View.LargeIcon;
			OwnerDraw = true;
			MultiSelect = false;
			HideSelection = false;
			Alignment = ListViewAlignment.Top;
			BorderStyle = BorderStyle.None;
		}

		public Color BackgroundColor
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		/// <summary>
		/// Index of the first item shown; the bar scrolls to it.
		/// </summary>
		public int ListViewItemStart
		{
			get { return listViewItemStart; }
			set
			{
				listViewItemStart = value;
				if (value >= 0 && value < Items.Count)
					EnsureVisible(value);
			}
		}

		/// <summary>
		/// Takes the bar's colours from the current colour scheme.
		/// </summary>
		public void SetCorectXPColors()
		{
			BackgroundColor = XPTheme.SystemColors_ControlDark;
			ItemColor = XPTheme.LighterColor(XPTheme.SystemColors_ControlDark, 0.3f);
			ItemSelectedColor = XPTheme.LighterColor(XPTheme.SystemColors_ControlDark, 0.5f);
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			ListViewItem item = e.Item;
			Rectangle bounds = e.Bounds;
			bool selected = item.Selected;
			bool hover = item == hoverItem;

			using (Brush back = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(back, bounds);

			Image image = null;
			if (LargeImageList != null && item.ImageIndex >= 0 && item.ImageIndex < LargeImageList.Images.Count)
				image = LargeImageList.Images[item.ImageIndex];
			Size imageSize = LargeImageList == null ? new Size(32, 32) : LargeImageList.ImageSize;
			Rectangle box = new Rectangle(bounds.Left + (bounds.Width - imageSize.Width) / 2 - 3, bounds.Top + 2, imageSize.Width + 6, imageSize.Height + 6);

			if (selected && !ItemSelectedColor.IsEmpty)
				using (Brush fill = new SolidBrush(ItemSelectedColor))
					e.Graphics.FillRectangle(fill, box);
			if (hover || selected)
				using (Pen frame = new Pen(hover ? ItemHoverColor : ItemColor.IsEmpty ? ItemHoverColor : ItemColor))
					e.Graphics.DrawRectangle(frame, box);
			if (image != null)
				e.Graphics.DrawImage(image, box.Left + 3, box.Top + 3, imageSize.Width, imageSize.Height);

			Color text = selected ? TextSelectedColor : hover ? TextHoverColor : TextColor;
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(text))
			{
				format.Alignment = StringAlignment.Center;
				RectangleF textBounds = new RectangleF(bounds.Left, box.Bottom + 1, bounds.Width, bounds.Bottom - box.Bottom - 1);
				e.Graphics.DrawString(item.Text, Font, brush, textBounds, format);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ListViewItem item = GetItemAt(e.X, e.Y);
			if (item != hoverItem)
			{
				hoverItem = item;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			hoverItem = null;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left)
				return;
			ListViewItem item = GetItemAt(e.X, e.Y);
			// An item tagged with a disabled View menu entry (no file open) does nothing, as the menu.
			TD.SandBar.ToolbarItemBase menuItem = item == null ? null : item.Tag as TD.SandBar.ToolbarItemBase;
			if (item != null && ItemNameSelected != null && (menuItem == null || menuItem.Enabled))
				ItemNameSelected(item.Text, item.Tag);
		}
	}
}
