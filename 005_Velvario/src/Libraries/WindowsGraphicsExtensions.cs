/*
 * Converts the portable VelvarioDrawing_PCL.PseudoDrawing types into their System.Drawing and
 * Windows Forms counterparts through ToWin extension methods. The enum converters match values
 * case by case and fall back to a fixed default for anything not listed. The StringFormat and Font
 * converters build new GDI+ objects by running those enum converters on each member.
 * ToWinTextFormatFlags instead folds alignment and trimming into a single TextFormatFlags value,
 * as used by TextRenderer.
 */
using System.Drawing;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using GraphicsUnit = System.Drawing.GraphicsUnit;
using StringAlignment = System.Drawing.StringAlignment;
using StringFormat = System.Drawing.StringFormat;
using StringFormatFlags = System.Drawing.StringFormatFlags;
using StringTrimming = System.Drawing.StringTrimming;

namespace Velvario.Libraries
{
    public static class WindowsGraphicsExtensions
    {
        #region StringAlignment

        /// <summary>
        /// Maps each pseudo alignment to the System.Drawing member of the same name.
        /// </summary>
        public static StringAlignment ToWin(this VelvarioDrawing_PCL.PseudoDrawing.StringAlignment stringAlignment)
        {
            switch (stringAlignment)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Center:
                    return StringAlignment.Center;

                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Far:
                    return StringAlignment.Far;

                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Near:
                    return StringAlignment.Near;

                default:
                    return StringAlignment.Near;
            }
        }

        #endregion StringAlignment

        #region StringFormatFlags

        /// <summary>
        /// Matches whole values, not bits: any value that equals none of the listed members falls
        /// to the default and becomes NoClip, and the result is always exactly one flag.
        /// </summary>
        public static StringFormatFlags ToWin(this VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags stringFormatFlags)
        {
            switch (stringFormatFlags)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.DirectionRightToLeft:
                    return StringFormatFlags.DirectionRightToLeft;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.DirectionVertical:
                    return StringFormatFlags.DirectionVertical;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.DisplayFormatControl:
                    return StringFormatFlags.DisplayFormatControl;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.FitBlackBox:
                    return StringFormatFlags.FitBlackBox;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.LineLimit:
                    return StringFormatFlags.LineLimit;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.MeasureTrailingSpaces:
                    return StringFormatFlags.MeasureTrailingSpaces;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.NoClip:
                    return StringFormatFlags.NoClip;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.NoFontFallback:
                    return StringFormatFlags.NoFontFallback;

                case VelvarioDrawing_PCL.PseudoDrawing.StringFormatFlags.NoWrap:
                    return StringFormatFlags.NoWrap;

                default:
                    return StringFormatFlags.NoClip;
            }
        }

        #endregion StringFormatFlags

        #region StringTrimming

        /// <summary>
        /// Maps by name one to one; an unlisted value falls back to None, so the text is not
        /// trimmed.
        /// </summary>
        public static StringTrimming ToWin(this VelvarioDrawing_PCL.PseudoDrawing.StringTrimming stringTrimming)
        {
            switch (stringTrimming)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.Character:
                    return StringTrimming.Character;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.EllipsisCharacter:
                    return StringTrimming.EllipsisCharacter;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.EllipsisPath:
                    return StringTrimming.EllipsisPath;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.EllipsisWord:
                    return StringTrimming.EllipsisWord;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.None:
                    return StringTrimming.None;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.Word:
                    return StringTrimming.Word;

                default:
                    return StringTrimming.None;
            }
        }

        #endregion StringTrimming

        #region StringFormat

        /// <summary>
        /// Returns a new, disposable System.Drawing StringFormat that belongs to the caller.
        /// </summary>
        public static StringFormat ToWin(this VelvarioDrawing_PCL.PseudoDrawing.StringFormat stringFormat)
        {
            // Each member is converted on its own, so an unlisted value in one member takes that
            // converter's default (Near, NoClip or None) without affecting the others.
            return new StringFormat
            {
                Alignment = stringFormat.Alignment.ToWin(),
                FormatFlags = stringFormat.FormatFlags.ToWin(),
                LineAlignment = stringFormat.LineAlignment.ToWin(),
                Trimming = stringFormat.Trimming.ToWin()
            };
        }

        /// <summary>
        /// Builds the flags by OR-ing one flag per property onto Default: first the horizontal
        /// alignment, then the vertical alignment, then the trimming; FormatFlags is not read.
        /// Example: Center, Far and EllipsisWord yield HorizontalCenter | Bottom | WordEllipsis |
        /// PreserveGraphicsClipping.
        /// </summary>
        public static System.Windows.Forms.TextFormatFlags ToWinTextFormatFlags(this VelvarioDrawing_PCL.PseudoDrawing.StringFormat stringFormat)
        {
            var ret = System.Windows.Forms.TextFormatFlags.Default;

            switch (stringFormat.Alignment)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Far:
                    ret |= System.Windows.Forms.TextFormatFlags.Right;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Center:
                    ret |= System.Windows.Forms.TextFormatFlags.HorizontalCenter;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Near:
                    // Default adds no bits, so Near leaves the text left-aligned.
                    ret |= System.Windows.Forms.TextFormatFlags.Default;
                    break;
            }

            // For LineAlignment, Far means bottom and Center means vertical centre, in the same
            // way as the horizontal switch.
            switch (stringFormat.LineAlignment)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Far:
                    ret |= System.Windows.Forms.TextFormatFlags.Bottom;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Center:
                    ret |= System.Windows.Forms.TextFormatFlags.VerticalCenter;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringAlignment.Near:
                    ret |= System.Windows.Forms.TextFormatFlags.Default;
                    break;
            }

            switch (stringFormat.Trimming)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.Character:
                    // Character and EllipsisCharacter both become EndEllipsis, and Word and
                    // EllipsisWord both become WordEllipsis; None, or a value not listed, adds no
                    // trimming flag.
                    ret |= System.Windows.Forms.TextFormatFlags.EndEllipsis;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.EllipsisCharacter:
                    ret |= System.Windows.Forms.TextFormatFlags.EndEllipsis;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.EllipsisWord:
                    ret |= System.Windows.Forms.TextFormatFlags.WordEllipsis;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.EllipsisPath:
                    ret |= System.Windows.Forms.TextFormatFlags.PathEllipsis;
                    break;

                case VelvarioDrawing_PCL.PseudoDrawing.StringTrimming.Word:
                    ret |= System.Windows.Forms.TextFormatFlags.WordEllipsis;
                    break;
            }

			// Added in every case, so that drawing with these flags respects the clip region
			// already set on the Graphics.
			ret |= System.Windows.Forms.TextFormatFlags.PreserveGraphicsClipping;

			return ret;
        }

        #endregion StringFormat

        #region FontStyle

        /// <summary>
        /// Tests each style bit on its own and ORs the matching System.Drawing flag onto Regular,
        /// so combined styles carry over: Bold | Italic becomes Bold | Italic, and a value with
        /// none of the four bits becomes Regular.
        /// </summary>
        public static FontStyle ToWin(this VelvarioDrawing_PCL.PseudoDrawing.FontStyle fontStyle)
        {
            var ret = FontStyle.Regular;

            if (((int)fontStyle & (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Bold) == (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Bold)
            {
                ret |= FontStyle.Bold;
            }

            if (((int)fontStyle & (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Italic) == (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Italic)
            {
                ret |= FontStyle.Italic;
            }

            if (((int)fontStyle & (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Strikeout) == (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Strikeout)
            {
                ret |= FontStyle.Strikeout;
            }

            if (((int)fontStyle & (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Underline) == (int)VelvarioDrawing_PCL.PseudoDrawing.FontStyle.Underline)
            {
                ret |= FontStyle.Underline;
            }

            return ret;
        }

        #endregion FontStyle

        #region GraphicsUnit

        /// <summary>
        /// Maps each unit by name one to one; an unlisted value falls back to Pixel.
        /// </summary>
        public static GraphicsUnit ToWin(this VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit graphicsUnit)
        {
            switch (graphicsUnit)
            {
                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.Display:
                    return GraphicsUnit.Display;

                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.Document:
                    return GraphicsUnit.Document;

                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.Inch:
                    return GraphicsUnit.Inch;

                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.Millimeter:
                    return GraphicsUnit.Millimeter;

                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.Pixel:
                    return GraphicsUnit.Pixel;

                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.Point:
                    return GraphicsUnit.Point;

                case VelvarioDrawing_PCL.PseudoDrawing.GraphicsUnit.World:
                    return GraphicsUnit.World;

                default:
                    return GraphicsUnit.Pixel;
            }
        }

        #endregion GraphicsUnit

        #region Font

        /// <summary>
        /// Creates a new Font from the family, the size, the converted style and the converted
        /// unit; the caller owns the Font and must dispose it.
        /// </summary>
        public static Font ToWin(this VelvarioDrawing_PCL.PseudoDrawing.Font font)
        {
            return new Font(font.FontFamily, font.Size, font.Style.ToWin(), font.Unit.ToWin());
        }

        #endregion Font
    }
}
