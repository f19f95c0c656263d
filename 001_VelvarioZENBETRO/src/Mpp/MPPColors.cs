using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Velvario.ZENBETRO.Mpp
{
	/*
	/// <summary>
	/// title: project coloring
	/// </summary>
	 * */

	public class MPPColors
	{
		// Standard MS Project Colors
		public const int COLOR_BLACK = 0;
		public const int COLOR_RED = 1;
		public const int COLOR_YELLOW = 2;
		public const int COLOR_LIME = 3;
		public const int COLOR_AQUA = 4;
		public const int COLOR_BLUE = 5;
		public const int COLOR_FUCHSIA = 6;
		public const int COLOR_WHITE = 7;
		public const int COLOR_MAROON = 8;
		public const int COLOR_GREEN = 9;
		public const int COLOR_OLIVE = 10;
		public const int COLOR_NAVY = 11;
		public const int COLOR_PURPLE = 12;
		public const int COLOR_TEAL = 13;
		public const int COLOR_GRAY = 14;
		public const int COLOR_SILVER = 15;
		public const int COLOR_AUTOMATIC = 16;
		// Color Mapping between MSProject and System.Drawing
		private static SortedList ColorMappings;
		private static SortedList SoftColorMappings;

		/// <summary>
		/// Both lists use the same keys 0 to 16, and SortedList orders by key, so index i is colour
		/// id i in each list. GetSofterColor and GetColor2 depend on this.
		/// </summary>
		static MPPColors()
		{
			ColorMappings = new SortedList();

			ColorMappings.Add(COLOR_BLACK, Color.Black);
			ColorMappings.Add(COLOR_RED, Color.Red);
			ColorMappings.Add(COLOR_YELLOW, Color.Yellow);
			ColorMappings.Add(COLOR_LIME, Color.Lime);
			ColorMappings.Add(COLOR_AQUA, Color.Aqua);
			ColorMappings.Add(COLOR_BLUE, Color.Blue);
			ColorMappings.Add(COLOR_FUCHSIA, Color.Fuchsia);
			ColorMappings.Add(COLOR_WHITE, Color.White);
			ColorMappings.Add(COLOR_MAROON, Color.Maroon);
			ColorMappings.Add(COLOR_GREEN, Color.Green);
			ColorMappings.Add(COLOR_OLIVE, Color.Olive);
			ColorMappings.Add(COLOR_NAVY, Color.Navy);
			ColorMappings.Add(COLOR_PURPLE, Color.Purple);
			ColorMappings.Add(COLOR_TEAL, Color.Teal);
			ColorMappings.Add(COLOR_GRAY, Color.Gray);
			ColorMappings.Add(COLOR_SILVER, Color.Silver);
			// Automatic is drawn black. Reverse lookups reach COLOR_BLACK first, so black never
			// maps back to COLOR_AUTOMATIC.
			ColorMappings.Add(COLOR_AUTOMATIC, Color.Black);

			SoftColorMappings = new SortedList();

			SoftColorMappings.Add(COLOR_BLACK, Color.Black);
			SoftColorMappings.Add(COLOR_RED, Color.FromArgb(255, 128, 128));
			SoftColorMappings.Add(COLOR_YELLOW, Color.FromArgb(255, 255, 128));
			SoftColorMappings.Add(COLOR_LIME, Color.FromArgb(128, 255, 128));
			SoftColorMappings.Add(COLOR_AQUA, Color.FromArgb(128, 255, 255));
			SoftColorMappings.Add(COLOR_BLUE, Color.FromArgb(128, 128, 255));
			SoftColorMappings.Add(COLOR_FUCHSIA, Color.FromArgb(255, 128, 255));
			SoftColorMappings.Add(COLOR_WHITE, Color.White);
			SoftColorMappings.Add(COLOR_MAROON, Color.FromArgb(192, 0, 0));
			SoftColorMappings.Add(COLOR_GREEN, Color.FromArgb(0, 192, 0));
			SoftColorMappings.Add(COLOR_OLIVE, Color.FromArgb(192, 192, 0));
			SoftColorMappings.Add(COLOR_NAVY, Color.FromArgb(0, 0, 192));
			SoftColorMappings.Add(COLOR_PURPLE, Color.FromArgb(192, 0, 192));
			SoftColorMappings.Add(COLOR_TEAL, Color.FromArgb(0, 192, 192));
			SoftColorMappings.Add(COLOR_GRAY, Color.DarkGray);
			SoftColorMappings.Add(COLOR_SILVER, Color.LightGray);
			SoftColorMappings.Add(COLOR_AUTOMATIC, Color.Black);
		}


		/*
		/// <summary>
		/// map MS Project color to system color
		/// </summary>
		* */
		internal static int GetMapColor(int mColor)
		{
			// This exact value means automatic. It is checked before the RGB analysis, which would
			// otherwise read it as black.
			if (mColor == -16777216)
			{
				return COLOR_AUTOMATIC;
			}
			// Red sits in the low byte, green in the next and blue in the third. The masks keep
			// each part within 0 to 255.
			Color c = Color.FromArgb(mColor & 0xFF, (mColor & 0xFF00) >> 8, (mColor & 0xFF0000) >> 16);
			int factor = 127;
			int overflow = 0xFF;
			// Components below 127 count as off; 127 and above count as on.
			int rg = c.R / factor;
			int gg = c.G / factor;
			int bg = c.B / factor;
			int rgbsum = (c.R + c.G + c.B);
			int nonZeros = (rg > 0 ? 0xff : 0) + (gg > 0 ? 0xff : 0) + (bg > 0 ? 0xff : 0);
			int nonZeros2 = (rg > 0 ? 128 : 0) + (gg > 0 ? 128 : 0) + (bg > 0 ? 128 : 0);
			// This picks full (255) or half (128) intensity, whichever total is closer to the real
			// sum, and ties keep 255. For example, (128,0,0) compares 127 against 0, giving 128
			// and maroon; (200,0,0) compares 55 against 72, giving red.
			if (Math.Abs(nonZeros - rgbsum) > Math.Abs(nonZeros2 - rgbsum))
			{
				overflow = 128;
			}
			rg = rg > 0 ? overflow : 0;
			gg = gg > 0 ? overflow : 0;
			bg = bg > 0 ? overflow : 0;
			// (128,128,128) -> dark gray
			if (rg == 128 && gg == 128 && bg == 128)
			{
				// All-half input becomes (192,192,192), which equals Color.Silver, so this path
				// yields COLOR_SILVER.
				rg = bg = gg = 0xc0;
			}
			c = Color.FromArgb(rg, gg, bg);
			// Every quantised result has an exact table entry.
			return GetColor2(c);
		}

		/*
		/// <summary>
		/// get system color from MS Project color
		/// </summary>
		* */

		internal static Color GetColor(int colorid)
		{
			// Unknown ids fall back to automatic, which is black.
			if (ColorMappings.ContainsKey(colorid))
			{
				return (Color)ColorMappings[colorid];
			}
			else
			{
				return (Color)ColorMappings[COLOR_AUTOMATIC];
			}
		}

		/*
		/// <summary>
		/// color in rgb or mpp format
		/// </summary>
		* */

		public static Color GetColor(int mColor, bool colorrgb)
		{
			// True means mColor is a packed RGB value; false means it is already a palette id.
			if (colorrgb)
				return Color.FromArgb(mColor & 0xFF, (mColor & 0xFF00) >> 8, (mColor & 0xFF0000) >> 16);
			return GetColor(mColor);
		}

		internal static int GetMapColor(int mColor, bool colorrgb)
		{
			if (colorrgb)
				return GetMapColor(mColor);
			return mColor;
		}

		/// <summary>
		/// Get a softer color up to 50% of contrast
		/// </summary>
		/// <param name="cl"></param>
		/// <returns></returns>
		public static Color GetSofterColor(Color cl)
		{
			Color softer=Color.Black;
			for (int i = 0; i < ColorMappings.Count; i++)
			{
				// The == operator on Color also compares known-colour identity, so
				// Color.FromArgb(255,0,0) does not match Color.Red. Unmatched colours give black.
				if (cl == (Color)ColorMappings.GetByIndex(i))
				{
					softer = (Color)SoftColorMappings.GetByIndex(i);
					break;
				}
			}
			return softer;
		}
		/*
		/// <summary>
		///  get MS Project color id from system color
		/// </summary>
		* */

		public static int GetColor(Color c1)
		{
			int ColorId = COLOR_BLACK;
			for (int i = 0; i < ColorMappings.Count; i++)
			{
				Color c2 = (Color)ColorMappings.GetByIndex(i);
				// Only R, G and B are compared, so alpha is ignored, and the first match wins.
				if (c1.R == c2.R && c1.G == c2.G && c1.B == c2.B)
				{
					ColorId = i;
					break;
				}
			}
			return ColorId;
		}

		public static int GetColor2(Color c1)
		{
			int ColorId = COLOR_BLACK;
			for (int i = 0; i < ColorMappings.Count; i++)
			{
				Color c2 = (Color)ColorMappings.GetByIndex(i);
				if (c1.R == c2.R && c1.G == c2.G && c1.B == c2.B)
				{
					ColorId = i;
					break;
				}
			}
			return ColorId;
		}

		/*
		/// <summary>
		/// get system color with components
		/// </summary>
		* */

		internal static string ColorComponentsToString(Color c)
		{
			// Produces decimal A.R.G.B; opaque red, for example, is 255.255.0.0.
			// ColorFromStringWithComponents reads the same order.
			return c.A.ToString() + "."
				+ c.R + "."
				+ c.G + "."
				+ c.B;
		}
		/*
		/// <summary>
		/// get system color with components from a string
		/// </summary>
		* */

		public static Color ColorFromStringWithComponents(String s)
		{
			// Null gives yellow. Fewer than four parts, non-numbers, or values outside 0 to 255
			// throw.
			if (s == null)
				return Color.Yellow;
			String[] s2 = s.Split('.');
			return Color.FromArgb(Int32.Parse(s2[0]), Int32.Parse(s2[1]), Int32.Parse(s2[2]), Int32.Parse(s2[3]));
		}
		/*
		/// <summary>
		/// hexadecimal digit from integer
		/// </summary>
		* */

		internal static string DigitToHexaString(int digit)
		{
			if (digit >= 10)
			{
				return ((char)(97 + (digit - 10))).ToString(); // "a" is 97 
			}
			return digit.ToString();
		}
		/*
		/// <summary>
		/// convert number from 0-255 to hexadecimal string representation
		/// </summary>
		* */

		internal static string NumberToHexaString(int nr)
		{
			// Valid for 0 to 255 and always two lowercase digits: 171 gives ab, 5 gives 05.
			return DigitToHexaString(nr / 16) + DigitToHexaString(nr % 16);
		}
		/*
		/// <summary>
		/// convert system color to HTML/XML RGB hex value
		/// </summary>
		* */

		internal static string ColorToHexaString(Color c)
		{
			return "#"
				+ NumberToHexaString(c.R)
				+ NumberToHexaString(c.G)
				+ NumberToHexaString(c.B);
		}

		/*
		/// <summary>
		/// contrasting color
		/// </summary>
		* */

		public static Color ContrastingColor(Color color)
		{
			int argb = color.ToArgb();
			// XOR flips R, G and B and keeps alpha: white becomes black, and (255,128,0) becomes
			// (0,127,255).
			argb ^= 0xffffff;
			return Color.FromArgb(argb);
		}
	}
}
