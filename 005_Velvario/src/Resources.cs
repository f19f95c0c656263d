using System.Drawing;
using System.Resources;

namespace Velvario
{
    /// <summary>
    /// The images of Resources.resx (embedded as "Velvario.Resources.resources").
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Velvario.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// The arrow on the date box's drop-down button.
        /// </summary>
        internal static Bitmap down_arrow
        {
            get { return (Bitmap)ResourceManager.GetObject("down_arrow"); }
        }
    }
}
