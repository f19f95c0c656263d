using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Cell styling kept as plain fields so it can be serialized; the font and brushes are built
	/// from them on demand.
	/// </summary>
	[Serializable()]
	public class TextStyleEx
	{
		public Boolean Bold;        /// Text Styles (not a class var)
		public Boolean Italic;      /// Text Styles (not a class var)
		public Boolean Underline;   /// Text Styles (not a class var)
		public Boolean Strike;      /// Text Styles (not a class var)
		public String FontName;	    /// Text Styles (not a class var)
		public Single FontSize;	    /// Text Styles (not a class var)
		public int color;
		public int backColor;
		public int backPattern;
		public bool colorRGB;

		private System.Drawing.Font staticCellFont;
		public System.Drawing.Font CellFont
		{
			get
			{
				System.Drawing.FontStyle tempFontStyle = System.Drawing.FontStyle.Regular;
				if(this.Bold == true)
				{
					tempFontStyle |= System.Drawing.FontStyle.Bold;
				}
				if(this.Italic == true)
				{
					tempFontStyle |= System.Drawing.FontStyle.Italic;
				}
				if(this.Underline == true)
				{
					tempFontStyle |= System.Drawing.FontStyle.Underline;
				}
				if(this.Strike == true)
				{
					tempFontStyle |= System.Drawing.FontStyle.Strikeout;
				}
				// Reuses the cached font until name, style or size changes, so repeated reads
				// during painting build no new Font.
				if((staticCellFont == null || this.FontName != staticCellFont.Name || tempFontStyle != staticCellFont.Style || this.FontSize != staticCellFont.Size))
				{
					// Size is taken in points, so a FontSize of 8 means 8pt whatever the screen
					// resolution.
					staticCellFont = new System.Drawing.Font(this.FontName, this.FontSize, tempFontStyle, System.Drawing.GraphicsUnit.Point);
				}
				return(staticCellFont);
			}
		}

		public Color CellColor
		{
			get
			{
				return(MPPColors.GetColor(this.color,colorRGB));
			}
		}
		
		public HatchBrush CellBackground
		{
			get
			{
				// White is the fallback when backColor cannot be resolved. It is also the
				// pattern's second colour below.
				Color b = DrawShape.ScreenGantt.GetColor(backColor, Color.White, colorRGB);
				Color f = Color.White;

				return (DrawShape.ScreenGantt.GetHatchBrush(backPattern, ref b, ref f));
			}
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public TextStyleEx()
		{
			this.Bold = false;
			this.Italic = false;
			this.Underline = false;
			this.FontName = "Arial";
			this.FontSize = 8;
			// Color and backColor 16 and backPattern 1 are the stock values. Strike and colorRGB
			// keep their false defaults.
			this.color = 16;
			this.backColor = 16;
			this.backPattern = 1;

		}

		/// <summary>
		/// Normal Constructor
		/// </summary>
		public TextStyleEx(String mFontName, Single mFontSize, int mColor, Boolean mBold, Boolean mItalic, Boolean mUnderline)
		{
			this.Bold = mBold;
			this.Italic = mItalic;
			this.Underline = mUnderline;
			this.FontName = mFontName;
			this.FontSize = mFontSize;
			// backColor, backPattern, Strike and colorRGB stay at zero or false here, so the
			// background comes from index 0 and pattern 0.
			this.color = mColor;
		}

		/// <summary>
		/// Create a subset for clipboard
		/// </summary>
		public TextStyleEx(TextStyle style)
		{
			// Copies every style field, including the background and RGB flag that the normal
			// constructor leaves out.
			this.Bold = style.Bold;
			this.Italic = style.Italic;
			this.Underline = style.Underline;
			this.Strike = style.Strike;
			this.FontName = style.FontName;
			this.FontSize = style.FontSize;
			this.color = style.color;
			this.backColor = style.backColor;
			this.backPattern = style.backPattern;
			this.colorRGB = style.colorRGB;
		}

	}

	/// <summary>
	/// The text style of a view (ViewData.TextStyles). It is the same record as TextStyleEx, the
	/// per-task override kept in a Format, and adds only its constructors; the copy constructor
	/// TextStyleEx(TextStyle) turns a view style into an override.
	/// </summary>
	[Serializable()]
	public class TextStyle : TextStyleEx
	{
		/// <summary>
		/// Arial 8 pt, with the stock colour, background and pattern.
		/// </summary>
		public TextStyle()
		{
		}

		/// <summary>
		/// A style with every field given except Strike and colorRGB, which stay false.
		/// </summary>
		public TextStyle(String mFontName, Single mFontSize, int mColor, int mBackColor, int mBackPattern,
			Boolean mBold, Boolean mItalic, Boolean mUnderline)
			: base(mFontName, mFontSize, mColor, mBold, mItalic, mUnderline)
		{
			this.backColor = mBackColor;
			this.backPattern = mBackPattern;
		}
	}
}
