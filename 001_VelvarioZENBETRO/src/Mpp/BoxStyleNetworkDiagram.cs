using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// One box style of a Network Diagram view: the data template, the border shape, colour
	/// index and width, the background colour index and pattern, and the gridlines inside the box.
	/// A colour of 255 means the default colour.
	/// </summary>
	[Serializable]
	public class BoxStyleNetworkDiagram
	{
		public int DataTemplate;
		public int Shape;
		public int Color;
		public int Width;
		public int BackgroundColor;
		public int BackgroundPattern;
		public bool ShowHorizontalGridlines;
		public bool ShowVerticalGridlines;
	}
}
