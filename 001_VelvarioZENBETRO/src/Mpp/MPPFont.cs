using System;

namespace Velvario.ZENBETRO.Mpp
{
    /// <summary>
    /// One entry of a file's font table: the face name and the size in points that text styles
    /// refer to by index.
    /// </summary>
    [Serializable]
    public class MPPFont
    {
        public MPPFont(string fontName, float fontSize)
        {
            FontName = fontName;
            FontSize = fontSize;
        }

        public string FontName;
        public float FontSize;
    }
}
