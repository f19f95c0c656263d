/*
 * Helpers for drawing text in a fixed space: one shortens a string with an ellipsis until it fits
 * a pixel width, two pick the largest Arial size whose line height fits a pixel height. Measuring
 * is done with the caller's Graphics, and one shared hidden RichTextBox turns RTF text into plain
 * text before it is shortened.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
namespace Velvario.HPV_Solo.Utils
{
    internal class Util
    {
        /// <summary>
        /// measure receives the width of the string that is returned, in whole pixels.
        /// </summary>
        public static string StringToFit(string text, Font font, int width, Graphics g, out int measure)
        {
            // measure text length
            if ((measure = (int)g.MeasureString(text, font).Width) < width)
                // return original
                return text;
            else
            {
                string result;
                // decode RTF if needed
                if (text.Length >= 6 && text.Substring(0, 6).CompareTo(@"{\rtf1") == 0)
                {
                    rtb.Rtf = text;
                    result = rtb.Text;
                }
                else
                    result = text;

                // Only the first 256 characters are tried, which bounds the number of measuring
                // steps.
                if (result.Length > 256)
                    result = result.Substring(0, 256);
                // Drops one character at a time from the end; at fit 0 the result is "..." alone
                // even if that is still too wide.
                for (int fit = result.Length; ; fit--)
                {
                    SizeF size = g.MeasureString(result.Substring(0, fit) + "...", font);
                    if (size.Width <= width || fit <= 0)
                    {
                        measure = (int)g.MeasureString(result.Substring(0, fit) + "...", font).Width;

                        return result.Substring(0, fit) + "...";
                    }
                }
            }
        }

        /// <summary>
        /// The start size uses integer division: Zoom 150 gives 30 points, Zoom 10 gives 2, which
        /// Math.Max raises to 5. Size drops by 0.25 until the height of "MQ" is below height; if
        /// nothing fits, the 3-point font from the last step is returned. The caller owns and
        /// disposes the result.
        /// </summary>
        public static Font FontForHeight(Graphics g, int height, int Zoom, bool Bold)
        {
            Font f = null;
            for (float size = Math.Max(5, 20 * Zoom / 100); size >= 3; size -= 0.25F)
            {
                // Each rejected font is disposed before the next is created, so only the returned
                // font stays alive.
                if (f != null)
                    f.Dispose();

                f = new Font("Arial", size, Bold ? FontStyle.Bold : FontStyle.Regular);
                if (f == null)
                    throw new Exception("new Font returned null");

                if (g.MeasureString("MQ", f).Height < height)
                    return f;
            }
            return f;
        }
        /// <summary>
        /// Same search as the overload above, with Bold and Italic combined into one style when
        /// both are set.
        /// </summary>
        public static Font FontForHeight(Graphics g, int height, int Zoom, bool Bold, bool Italic)
        {
            Font f = null;
            for (float size = Math.Max(5, 20 * Zoom / 100); size >= 3; size -= 0.25F)
            {
                if (f != null)
                    f.Dispose();

                FontStyle style = FontStyle.Regular;
                if (Bold) style = FontStyle.Bold;
                if (Italic)
                {
                    if (Bold)
                        style |= FontStyle.Italic;
                    else
                        style = FontStyle.Italic;
                }

                f = new Font("Arial", size, style);
                if (f == null)
                    throw new Exception("new Font returned null");

                if (g.MeasureString("MQ", f).Height < height)
                    return f;
            }
            return f;
        }
        /// <summary>
        /// Hidden control used only to turn RTF into plain text in StringToFit; it is shared by
        /// every call.
        /// </summary>
        static RichTextBox rtb = new RichTextBox();
    }
}
