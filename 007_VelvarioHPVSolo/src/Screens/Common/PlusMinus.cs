/*
 * Loads a 9-by-9 image list once from this class's embedded resources and exposes it as a static
 * field that other screens can share.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms ;

namespace Velvario.HPV_Solo.Screens.Common
{
	public class PlusMinus
	{
		static PlusMinus()
		{
			ResourceManager ResourceManager = new ResourceManager(typeof(PlusMinus));
			Images = new ImageList();
			Images.ImageSize = new Size(9, 9);
			Images.ImageStream = (ImageListStreamer)ResourceManager.GetObject("imageListPlusMinus.ImageStream");
			Images.TransparentColor = System.Drawing.Color.Transparent;
		}

		public static ImageList Images;
	}
}
