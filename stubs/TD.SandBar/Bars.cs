// Stand-in for the commercial TD.SandBar library: the menu bar, toolbars, the containers that dock
// them to the sides of a form and the manager that ties them to it, written from what HPV Solo
// calls, over the standard WinForms MenuStrip and ToolStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>Ties the bars and their containers to the form that owns them.</summary>
	public class SandBarManager : Component
	{
		public Form OwnerForm { get; set; }
	}

	/// <summary>A toolbar of buttons, drop-downs and combo boxes.</summary>
	public class ToolBar : ToolStrip
	{
		public delegate void ButtonClickEventHandler(object sender, ToolBarItemEventArgs e);

		/// <summary>Raised after any button of the bar is clicked.</summary>
		public event ButtonClickEventHandler ButtonClick;

		private readonly ToolbarItemCollection items;

		public ToolBar()
		{
			items = new ToolbarItemCollection(this, base.Items);
			GripStyle = ToolStripGripStyle.Hidden;
		}

		public new ToolbarItemCollection Items
		{
			get { return items; }
		}

		public new ImageList ImageList
		{
			get { return base.ImageList; }
			set { base.ImageList = value; items.ApplyImages(); }
		}

		/// <summary>The row of its container the bar stands in (1 is the top row).</summary>
		public int DockLine { get; set; }

		public Guid Guid { get; set; }

		internal void OnButtonClick(ToolbarItemBase item)
		{
			if (ButtonClick != null)
				ButtonClick(this, new ToolBarItemEventArgs(item));
		}
	}

	/// <summary>The form's menu bar; its ContextMenuBarItems are held but not shown.</summary>
	public class MenuBar : MenuStrip
	{
		private readonly ToolbarItemCollection items;
		private Form ownerForm;

		public MenuBar()
		{
			items = new ToolbarItemCollection(this, base.Items);
		}

		public new ToolbarItemCollection Items
		{
			get { return items; }
		}

		public new ImageList ImageList
		{
			get { return base.ImageList; }
			set { base.ImageList = value; items.ApplyImages(); }
		}

		public Form OwnerForm
		{
			get { return ownerForm; }
			set
			{
				ownerForm = value;
				if (value != null)
					value.MainMenuStrip = this;
			}
		}

		public Guid Guid { get; set; }
	}

	/// <summary>
	/// Holds bars along one side of a form: the menu bar first, then the toolbars by DockLine, one
	/// under the other; a container at the top or bottom is as high as its shown bars.
	/// </summary>
	public class ToolBarContainer : Panel
	{
		public SandBarManager Manager { get; set; }

		public Guid Guid { get; set; }

		protected override void OnLayout(LayoutEventArgs e)
		{
			List<ToolStrip> bars = new List<ToolStrip>();
			foreach (Control control in Controls)
			{
				ToolStrip bar = control as ToolStrip;
				if (bar != null && bar.Visible)
					bars.Add(bar);
			}
			bars.Sort(delegate (ToolStrip a, ToolStrip b) { return Line(a).CompareTo(Line(b)); });
			int y = 0;
			foreach (ToolStrip bar in bars)
			{
				if (bar.Dock != DockStyle.None)
					bar.Dock = DockStyle.None;
				int height = bar.GetPreferredSize(Size.Empty).Height;
				bar.SetBounds(0, y, Width, height);
				y += height;
			}
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				Height = y;
			base.OnLayout(e);
		}

		private static int Line(ToolStrip bar)
		{
			ToolBar toolBar = bar as ToolBar;
			return toolBar == null ? 0 : toolBar.DockLine;
		}
	}
}
