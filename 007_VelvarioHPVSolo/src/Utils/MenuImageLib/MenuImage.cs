using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.HPV_Solo.Utils.MenuImageLib
{
	/// <summary>
	/// Draws the items of a classic context menu in the style of the main window's menus: a
	/// coloured margin that holds the item's image, if it has one, then the text; a separator is
	/// a line.
	/// </summary>
	public class MenuImage : Component
	{
		private const int Margin = 24;
		private readonly Hashtable images = new Hashtable();

		public MenuImage(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Has item drawn by this component, with image (or none) in its margin.
		/// </summary>
		public void SetMenuImage(MenuItem item, Image image)
		{
			if (!images.ContainsKey(item))
			{
				item.OwnerDraw = true;
				item.MeasureItem += new MeasureItemEventHandler(MeasureItem);
				item.DrawItem += new DrawItemEventHandler(DrawItem);
			}
			images[item] = image;
		}

		private void MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				e.ItemHeight = 3;
				return;
			}
			SizeF size = e.Graphics.MeasureString(item.Text, SystemInformation.MenuFont);
			e.ItemWidth = Margin + (int)size.Width + 8;
			e.ItemHeight = System.Math.Max(SystemInformation.MenuHeight, (int)size.Height + 4);
		}

		private void DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			Rectangle bounds = e.Bounds;
			Rectangle margin = new Rectangle(bounds.Left, bounds.Top, Margin, bounds.Height);
			bool selected = (e.State & DrawItemState.Selected) != 0 && item.Enabled;

			using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : SystemColors.Menu))
				e.Graphics.FillRectangle(back, bounds);
			if (!selected)
				using (Brush back = new SolidBrush(XPTheme.LighterColor(XPTheme.SystemColors_ControlDark, 0.6f)))
					e.Graphics.FillRectangle(back, margin);

			if (item.Text == "-")
			{
				int y = bounds.Top + bounds.Height / 2;
				e.Graphics.DrawLine(SystemPens.ControlDark, bounds.Left + Margin + 2, y, bounds.Right, y);
				return;
			}

			Image image = (Image)images[item];
			if (image != null)
				e.Graphics.DrawImage(image, margin.Left + (Margin - image.Width) / 2, margin.Top + (margin.Height - image.Height) / 2);

			Color text = !item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(text))
			{
				format.LineAlignment = StringAlignment.Center;
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				RectangleF textBounds = new RectangleF(bounds.Left + Margin + 4, bounds.Top, bounds.Width - Margin - 4, bounds.Height);
				e.Graphics.DrawString(item.Text, SystemInformation.MenuFont, brush, textBounds, format);
			}
		}
	}
}
