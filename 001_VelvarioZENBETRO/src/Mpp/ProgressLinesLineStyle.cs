/*
 * Holds the drawing style of progress lines for one MPPFile, with separate settings for the
 * current line and for all other lines: dash type, line color, point shape and point color. Colors
 * are stored as plain ints whose meaning depends on ColorRGB, either a palette index from
 * ColorEnum or an RGB value. The Pen properties turn these settings into a new System.Drawing.Pen
 * on every read through GetPen, and GetColor maps a stored color to a System.Drawing.Color.
 */
namespace Velvario.ZENBETRO.Mpp
{
    public class ProgressLinesLineStyle
    {
        /// <summary>
        /// Palette indices for colors stored when ColorRGB is false; GetColor maps 0 to 15 to named
        /// colors, while AUTOMATIC and any other value fall through to black.
        /// </summary>
        public enum ColorEnum : int
        {
            AUTOMATIC = 16,
            BLACK = 0,
            RED = 1,
            YELLOW = 2,
            LIME = 3,
            AQUA = 4,
            BLUE = 5,
            FUCHSIA = 6,
            WHITE = 7,
            MAROON = 8,
            GREEN = 9,
            OLIVE = 10,
            NAIVY = 11,
            PURPLE = 12,
            TEAL = 13,
            GRAY = 14,
            SILVER = 15
        }

        /// <summary>
        /// Line types understood by GetPen: NONE draws transparent, DASH is drawn solid, and the
        /// other four get custom dash patterns.
        /// </summary>
        public enum LineDashStyleEnum : int
        {
            NONE = 0
            , DASH = 1
            , DASHDASH = 2
            , DOTDOT = 3
            , DASHDOT = 4
            , DASHDOTDOT = 5
        }

        private MPPFile mFile;

        private ProgressLinesLineStyle.LineDashStyleEnum mLineTypeCurrent;
        private ProgressLinesLineStyle.LineDashStyleEnum mLineTypeAllOther;


        /// <summary>
        /// Color fields hold either a ColorEnum index or an RGB value, depending on ColorRGB; point
        /// shape values are stored but not interpreted in this class.
        /// </summary>
        private int mLineColorCurrent;
        private int mLineColorAllOther;
        private int mLinePointShapeCurrent;
        private int mLinePointShapeAllOther;
        private int mLinePointColorCurrent;
        private int mLinePointColorAllOther;
        /// <summary>
        /// Shared by all four Pen properties; it defaults to false, so stored colors are read as
        /// palette indices until a caller sets it.
        /// </summary>
        public bool ColorRGB;

        public MPPFile File
        {
            get { return (mFile); }
            set { mFile = value; }
        }

        public ProgressLinesLineStyle.LineDashStyleEnum LineTypeCurrent
        {
            get { return (mLineTypeCurrent); }
            set { mLineTypeCurrent = value; }
        }

        public ProgressLinesLineStyle.LineDashStyleEnum LineTypeAllOther
        {
            get { return (mLineTypeAllOther); }
            set { mLineTypeAllOther = value; }
        }

        /// <summary>
        /// Each read builds a new Pen; the caller receives a disposable GDI+ object and should
        /// dispose it after drawing.
        /// </summary>
        public System.Drawing.Pen PenLineColorCurrent
        {
            get { return (GetPen(this.LineColorCurrent, (int)LineTypeCurrent, ColorRGB)); }
        }

        public int LineColorCurrent
        {
            get { return (mLineColorCurrent); }
            set { mLineColorCurrent = value; }
        }

        public System.Drawing.Pen PenLineColorAllOther
        {
            get { return (GetPen(mLineColorAllOther, (int)LineTypeAllOther, ColorRGB)); }
        }

        public int LineColorAllOther
        {
            get { return (mLineColorAllOther); }
            set { mLineColorAllOther = value; }
        }

        public int LinePointShapeCurrent
        {
            get { return (mLinePointShapeCurrent); }
            set { mLinePointShapeCurrent = value; }
        }

        public int LinePointShapeAllOther
        {
            get { return (mLinePointShapeAllOther); }
            set { mLinePointShapeAllOther = value; }
        }

        /// <summary>
        /// Point pens always pass line type 1, which GetPen draws as a solid line, whatever the
        /// line type settings are.
        /// </summary>
        public System.Drawing.Pen PenLinePointColorCurrent
        {
            get { return (GetPen(mLinePointColorCurrent, 1, ColorRGB)); }
        }

        public int LinePointColorCurrent
        {
            get { return (mLinePointColorCurrent); }
            set { mLinePointColorCurrent = value; }
        }

        public System.Drawing.Pen PenLinePointColorAllOther
        {
            get { return (GetPen(mLinePointColorAllOther, 1, ColorRGB)); }
        }

        public int LinePointColorAllOther
        {
            get { return (mLinePointColorAllOther); }
            set { mLinePointColorAllOther = value; }
        }

        /// <summary>
        /// The current line defaults to red with point shape 13 and red points; all other lines
        /// default to black with point shape 0 and black points. Both line types are DASH, which
        /// GetPen draws solid.
        /// </summary>
        public ProgressLinesLineStyle(MPPFile mFile)
        {
            this.mFile = mFile;

            // Set default for current
            mLineTypeCurrent = LineDashStyleEnum.DASH;
            mLineColorCurrent = 1; // Red
            mLinePointShapeCurrent = 13;
            mLinePointColorCurrent = 1; // Red

            // Set default for all other
            mLineTypeAllOther = LineDashStyleEnum.DASH;
            mLineColorAllOther = 0; // Black
            mLinePointShapeAllOther = 0; // None
            mLinePointColorAllOther = 0; // Black
        }

        /// <summary>
        /// In RGB mode the value -16777216 maps straight to black and every other value is passed
        /// to ScreenGantt.GetColor. Otherwise the value is a ColorEnum index; for example, 11 gives
        /// Navy.
        /// </summary>
        public static System.Drawing.Color GetColor(int mColor, bool mColorRGB)
        {
            System.Drawing.Color color;

            if (mColorRGB)
                if (mColor == -16777216)
                    color = System.Drawing.Color.Black;
                else
                    color = Mpp.DrawShape.ScreenGantt.GetColor(mColor, mColorRGB);
            else
                switch (mColor)
                {
                    case (int)ColorEnum.BLACK:
                        color = System.Drawing.Color.Black;
                        break;
                    case (int)ColorEnum.RED:
                        color = System.Drawing.Color.Red;
                        break;
                    case (int)ColorEnum.YELLOW:
                        color = System.Drawing.Color.Yellow;
                        break;
                    case (int)ColorEnum.LIME:
                        color = System.Drawing.Color.Lime;
                        break;
                    case (int)ColorEnum.AQUA:
                        color = System.Drawing.Color.Aqua;
                        break;
                    case (int)ColorEnum.BLUE:
                        color = System.Drawing.Color.Blue;
                        break;
                    case (int)ColorEnum.FUCHSIA:
                        color = System.Drawing.Color.Fuchsia;
                        break;
                    case (int)ColorEnum.WHITE:
                        color = System.Drawing.Color.White;
                        break;
                    case (int)ColorEnum.MAROON:
                        color = System.Drawing.Color.Maroon;
                        break;
                    case (int)ColorEnum.GREEN:
                        color = System.Drawing.Color.Green;
                        break;
                    case (int)ColorEnum.OLIVE:
                        color = System.Drawing.Color.Olive;
                        break;
                    case (int)ColorEnum.NAIVY:
                        color = System.Drawing.Color.Navy;
                        break;
                    case (int)ColorEnum.PURPLE:
                        color = System.Drawing.Color.Purple;
                        break;
                    case (int)ColorEnum.TEAL:
                        color = System.Drawing.Color.Teal;
                        break;
                    case (int)ColorEnum.GRAY:
                        color = System.Drawing.Color.Gray;
                        break;
                    case (int)ColorEnum.SILVER:
                        color = System.Drawing.Color.Silver;
                        break;
                    // Covers AUTOMATIC (16) and out-of-range indices, so no input leaves color
                    // unassigned.
                    default:
                        color = System.Drawing.Color.Black;
                        break;
                }

            return (color);
        }

        /// <summary>
        /// Takes the color from ScreenGantt.GetColor, not from this class's GetColor, then applies
        /// the dash style for mShape; unknown shapes are drawn solid.
        /// </summary>
        public static System.Drawing.Pen GetPen(int mColor, int mShape, bool mColorRGB)
        {
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Transparent);
            pen.Color = Mpp.DrawShape.ScreenGantt.GetColor(mColor, mColorRGB);
            switch (mShape)
            {
                case (int)LineDashStyleEnum.NONE:
                    // NONE keeps the pen but makes it transparent, so drawing with it leaves no
                    // visible mark.
                    pen.Color = System.Drawing.Color.Transparent;
                    break;
                case (int)LineDashStyleEnum.DASH:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
                case (int)LineDashStyleEnum.DASHDASH:
                    // Dash pattern entries are dash and gap lengths in multiples of the pen width,
                    // so {18, 6} with a 1-pixel pen draws 18 pixels on and 6 off. Assigning
                    // DashPattern also switches DashStyle to Custom.
                    pen.DashPattern = new float[] { 18, 6 };
                    break;
                case (int)LineDashStyleEnum.DOTDOT:
                    pen.DashPattern = new float[] { 3, 3 };
                    break;
                case (int)LineDashStyleEnum.DASHDOT:
                    pen.DashPattern = new float[] { 9, 5, 3, 6 };
                    break;
                case (int)LineDashStyleEnum.DASHDOTDOT:
                    pen.DashPattern = new float[] { 9, 3, 3, 3, 3, 3 };
                    break;
                default:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
            }

            return (pen);
        }
    }
}
