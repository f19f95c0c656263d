/*
 * Draws Gantt bars, labels and related view bars with GDI+. Shape, pattern and color codes are
 * integers. Bar and BarS build a task bar from a middle band plus start and end markers. They call
 * Middle, Start and End, which forward to PMiddle and PStartEnd. Those two methods derive marker
 * size from the row height through GetStartSize, pick colors through GetColor, and take their
 * geometry from GetMap/MAP_SE_n or MAP_M. The static is3D flag is the one piece of shared state:
 * BarS3D sets it around a single BarS call so PMiddle and PStartEnd switch to shadowed, rounded,
 * gradient fills. ScreenTeamPlanner and ScreenTimeline draw flat filled rectangles with text, and
 * ScreenTimeline also draws milestone triangles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace Velvario.ZENBETRO.Mpp
{
    #region Screen related classes

    /// <summary>
    /// Holds the drawing code as nested classes; everything used for drawing is a static member of
    /// ScreenGantt, ScreenTeamPlanner or ScreenTimeline, so the empty constructor is never needed
    /// to draw.
    /// </summary>
    public class DrawShape
    {
        public DrawShape()
        {
        }


        /// <summary>
        /// Bar drawing for the Gantt view; the public entry points are BarS, BarS3D and
        /// PStartEnd/PMiddle, and all positions are in pixels relative to an offset point.
        /// </summary>
        public class ScreenGantt
        {
            /// <summary>
            /// Read by PStartEnd and PMiddle to choose between flat and 3D rendering; being static
            /// it is process-wide, so while BarS3D runs every drawing call that reads it sees true.
            /// </summary>
            public static bool is3D = false;

            #region Draw Bar

            /// <summary>
            /// Draws one unbroken bar: the middle band from mStart to mFinish, then the start
            /// marker at mStart and the end marker at mFinish, each shifted by mOffset.X; markers
            /// are painted after the band so they sit on top of its ends.
            /// </summary>
            internal static void Bar(Graphics g,
                                    int mStartShape, int mStartType, int mStartColor,
                                    int mMiddleShape, int mMiddlePattern, int mMiddleColor,
                                    int mEndShape, int mEndType, int mEndColor,
                                    int mStart, int mFinish, Point mOffset, int mHeight, bool mIsRGB)
            {
                // A bar whose finish lies left of the offset origin is skipped entirely, whatever
                // its start.
                if (mFinish < 0) return;

                // With no markers a zero-length bar would draw nothing, so it is widened to one
                // pixel; e.g. mStart = mFinish = 40 gives mFinish = 41 and a 1-pixel band.
                if (mStartShape == 0 && mEndShape == 0 && mStart == mFinish) mFinish = mStart + 1;

                // Start shapes 7 and 8 set the mArr flag, which makes PMiddle begin the band two
                // marker sizes to the right of the start; at height 17 that is 2 * 7 = 14 pixels.
                Middle(g, mMiddleShape, mMiddlePattern, mMiddleColor,
                        mOffset.X + mStart, mOffset.Y, mFinish - mStart, mHeight, mStartShape == 7 || mStartShape == 8, mIsRGB);

                Start(g, mStartShape, mStartType, mStartColor, mOffset.X + mStart, mOffset.Y, mHeight, mIsRGB);

                End(g, mEndShape, mEndType, mEndColor, mOffset.X + mFinish, mOffset.Y, mHeight, mIsRGB);
            }

            #endregion

            /// <summary>
            /// 3D variant of the split-aware BarS: it raises is3D for the duration of the call and
            /// clears it afterwards so later calls draw flat again.
            /// </summary>
            public static void BarS3D(Graphics g,
                                   int mStartShape, int mStartType, int mStartColor,
                                   int mMiddleShape, int mMiddlePattern, int mMiddleColor,
                                   int mEndShape, int mEndType, int mEndColor,
                                   int mStart, int mFinish, Point mOffset, int mHeight, double[] mSplits, bool mDrawSplit, float mStep,
                                   bool ShowSplits, bool mIsRGB)
            {
                is3D = true;
                BarS(g, mStartShape, mStartType, mStartColor, mMiddleShape, mMiddlePattern, mMiddleColor,
                    mEndShape, mEndType, mEndColor, mStart, mFinish, mOffset, mHeight, mSplits, mDrawSplit, mStep, ShowSplits, mIsRGB);
                is3D = false;
            }
            /// <summary>
            /// Convenience overload that always shows splits (ShowSplits = true) and otherwise
            /// passes every argument through unchanged.
            /// </summary>
            internal static void BarS(Graphics g,
                                   int mStartShape, int mStartType, int mStartColor,
                                   int mMiddleShape, int mMiddlePattern, int mMiddleColor,
                                   int mEndShape, int mEndType, int mEndColor,
                                   int mStart, int mFinish, Point mOffset, int mHeight, double[] mSplits, bool mDrawSplit, float mStep, bool mIsRGB)
            {
                BarS(g, mStartShape, mStartType, mStartColor, mMiddleShape, mMiddlePattern, mMiddleColor,
                    mEndShape, mEndType, mEndColor, mStart, mFinish, mOffset, mHeight, mSplits, mDrawSplit, mStep, true, mIsRGB);
            }
            /// <summary>
            /// Draws a bar that may be interrupted. mSplits holds positions in units that mStep
            /// turns into pixels, read in pairs. Depending on the flags the bar is drawn whole, as
            /// separate bars per pair, or as one bar whose band skips the gaps.
            /// </summary>
            public static void BarS(Graphics g,
										int mStartShape, int mStartType, int mStartColor,
										int mMiddleShape, int mMiddlePattern, int mMiddleColor,
										int mEndShape, int mEndType, int mEndColor,
										int mStart, int mFinish, Point mOffset, int mHeight, double[] mSplits, bool mDrawSplit, float mStep,
                                        bool ShowSplits, bool mIsRGB)
            {
                try
                {
                    // Splits count only if there is at least one value, the first scaled split
                    // lies after mStart and the last lies before mFinish; scaling truncates, e.g.
                    // 2.5 * 12 = 30.
                    bool hasSplits = mSplits != null
                                     && mSplits.Length > 0
                                     && mStart < (int)(mSplits[0] * mStep)
                                     && mFinish > (int)(mSplits[mSplits.Length - 1] * mStep);

                    // Without usable splits, or when splits are hidden, the whole range
                    // mStart..mFinish is drawn as a single bar with both markers.
                    if (!hasSplits || !ShowSplits)
                    {
                        Bar(g, mStartShape, mStartType, mStartColor,
                            mMiddleShape, mMiddlePattern, mMiddleColor,
                            mEndShape, mEndType, mEndColor,
                            mStart, mFinish, mOffset, mHeight, mIsRGB);
                        return;

                    }
                    else if (mDrawSplit)
                    {
                        // Each pair (i, i + 1) is drawn as its own complete bar with start and end
                        // markers; i + 1 must exist, so this branch needs an even number of
                        // values.
                        for (int i = 0; i < mSplits.Length; i = i + 2)
                        {
                            Bar(g, mStartShape, mStartType, mStartColor,
                                mMiddleShape, mMiddlePattern, mMiddleColor,
                                mEndShape, mEndType, mEndColor,
                                (int)(mSplits[i] * mStep), (int)(mSplits[i + 1] * mStep), mOffset, mHeight, mIsRGB);
                        }
                    }
                    else
                    {

                        // Calculation tracking with interruptions.
                        int start = mStart;
                        // First working segment runs from the task start to the first split,
                        // clamped so it never passes mFinish. Example: mStep 10, splits {3, 5},
                        // start 10, finish 80 draws 10..30 here, skips 30..50, and the last block
                        // draws 50..80.
                        int end = ((int)(mSplits[0] * mStep) <= mFinish) ? (int)(mSplits[0] * mStep) : mFinish;

                        // 1.Let's bring the segment from the beginning of task to the first dowtime.
                        Middle(g, mMiddleShape, mMiddlePattern, mMiddleColor,
                            mOffset.X + start, mOffset.Y, end - start, mHeight, mStartShape == 7 || mStartShape == 8, mIsRGB);

                        // 2.Now let's draw on operating segmenets between interruptions.
                        // Note that all segments will be drawnon (both from and to the last interruption).
                        for (int i = 1; i < mSplits.Length - 1; i = i + 2)
                        {
                            // Odd indices start a working segment that ends at the next value; a
                            // segment is drawn only when its start is before the finish.
                            if ((int)(mSplits[i] * mStep) < mFinish)
                            {
                                start = (int)(mSplits[i] * mStep);
                                // The segment end is clamped to mFinish so no band runs past the
                                // bar's finish.
                                end = ((int)(mSplits[i + 1] * mStep) <= mFinish) ? (int)(mSplits[i + 1] * mStep) : mFinish;
                                Middle(g, mMiddleShape, mMiddlePattern, mMiddleColor,
                                    mOffset.X + start, mOffset.Y, end - start, mHeight, mStartShape == 7 || mStartShape == 8, mIsRGB);

                            }
                        } // last segment drawn from the last to finish

                        // The last value opens the final segment up to mFinish; with exactly two
                        // values the loop above does nothing and only the first and this segment
                        // are drawn.
                        if ((int)(mSplits[mSplits.Length - 1] * mStep) < mFinish)
                        {
                            start = (int)(mSplits[mSplits.Length - 1] * mStep);
                            end = mFinish;
                            Middle(g, mMiddleShape, mMiddlePattern, mMiddleColor,
                                mOffset.X + start, mOffset.Y, end - start, mHeight, mStartShape == 7 || mStartShape == 8, mIsRGB);
                        }

                        // Markers are drawn once, at the real start and finish, after all band
                        // pieces so they cover the segment ends.
                        Start(g, mStartShape, mStartType, mStartColor, mOffset.X + mStart, mOffset.Y, mHeight, mIsRGB);
                        End(g, mEndShape, mEndType, mEndColor, mOffset.X + mFinish, mOffset.Y, mHeight, mIsRGB);

                    }
                }
                catch (Exception ex)
                {
                    // Callers receive a plain Exception whose message carries a class prefix; the
                    // caught exception is not attached as InnerException.
                    throw new Exception("DrawShape.ScreenGantt: " + ex.Message);
                }
            }

            #region Draw Texts
            /// <summary>
            /// Draws up to five labels around a bar: left of the start, inside the bar, right of
            /// the finish, centered in the row above and centered in the row below. It returns the
            /// pixel room used by the left and right labels so the caller can reserve space; an
            /// empty string skips that label.
            /// </summary>
            internal static void Text(ViewData mView, Graphics g,
                                    string mLeft, Font mFLeft, Color mCLeft,
                                    string mInside, Font mFInside, Color mCInside,
                                    string mRight, Font mFRight, Color mCRight,
                                    string mTop, Font mFTop, Color mCTop,
                                    string mBottom, Font mFBottom, Color mCBottom,
                                    int mStart, int mFinish, Point mOffset, int mHeight,
                                    out int LeftBarTextWidth, out int RightBarTextWidth, bool isPrinting)
            {
                // Both widths stay 0 when the matching label is empty.
                LeftBarTextWidth = 0;
                RightBarTextWidth = 0;
                if (mLeft != "")
                {
                    // Printing and text size
                    if (mHeight != mView.MinRowHeight)
                    {
                        // When printing at a row height other than the view's minimum, the font is
                        // scaled by the height ratio and enlarged by 5 points, e.g. size 8 at
                        // height 34 with minimum 17 becomes 8 * 34 / 17 + 5 = 21.
                        if (isPrinting)
                            mFLeft = new Font(mFLeft.Name, (float)(mFLeft.Size * mHeight / mView.MinRowHeight + 5), FontStyle.Regular, GraphicsUnit.Point);
                    }

                    StringFormat sf = new StringFormat();
                    sf.Trimming = StringTrimming.Character;
                    // The measured width decides where the left label begins: it is placed so its
                    // right edge ends 5 pixels past the bar start.
                    SizeF csize = g.MeasureString(mLeft, mFLeft);
                    int ssize = (int)csize.Width;
                    int s = (int)csize.Height;

                    // Reported width is the text width plus 15 pixels of margin.
                    LeftBarTextWidth = ssize + 15;

                    // Rectangle runs from mStart - width to mStart + 5 at the row top, one font
                    // line tall; Character trimming cuts text that does not fit.
                    g.DrawString(mLeft, mFLeft, new SolidBrush(mCLeft), new Rectangle(mOffset.X + mStart - ssize, mOffset.Y, ssize + 5, mFLeft.Height), sf);
                }

                if (mInside != "")
                {
                    // Printing and text size
                    if (mHeight != 17)
                    {
                        // The inside label scales against a fixed height of 17 instead of the view
                        // minimum, with the same + 5 point enlargement.
                        if (isPrinting)
                            mFInside = new Font(mFInside.Name, (float)(mFInside.Size * mHeight / 17f + 5), FontStyle.Regular, GraphicsUnit.Point);
                    }

                    SizeF csize = g.MeasureString(mInside, mFInside);
                    int s = (int)csize.Height;

                    // When a right label exists the inside text is clipped to the bar so it does
                    // not run into it; otherwise it is drawn freely and may extend past the
                    // finish.
                    if (mRight != "")
                    {
                        StringFormat sf = new StringFormat();
                        sf.Trimming = StringTrimming.Character;

                        // Usable width leaves 5 pixels at the left and 1 at the right, e.g. a
                        // 40-pixel bar gives 34; a bar of 11 pixels or less gives 5 or less and
                        // the inside label is skipped.
                        int fwidth = mFinish - mStart - 6;

                        if (fwidth > 5)
                        {
                            g.DrawString(mInside, mFInside,
                                new SolidBrush(mCInside),
                                new Rectangle(mOffset.X + mStart + 5, mOffset.Y + (mHeight - s) / 2, fwidth, mFInside.Height),
                                sf);
                        }

                    }
                    else
                    {
                        // Vertically centered in the row: the offset is half the difference
                        // between row height and measured text height.
                        g.DrawString(mInside, mFInside, new SolidBrush(mCInside), mOffset.X + mStart + 5, mOffset.Y + (mHeight - s) / 2);
                    }
                }

                if (mRight != "")
                {
                    // Printing and text size
                    if (mHeight != mView.MinRowHeight)
                    {
                        if (isPrinting)
                            mFRight = new Font(mFRight.Name, (float)(mFRight.Size * mHeight / mView.MinRowHeight + 5), FontStyle.Regular, GraphicsUnit.Point);
                    }

                    // Reported width is the text width plus the 10-pixel gap left between the
                    // finish and the label.
                    RightBarTextWidth = (int)g.MeasureString(mRight, mFRight).Width + 10;

                    SizeF csize = g.MeasureString(mRight, mFRight);
                    int s = (int)csize.Height;

                    // Right label starts 10 pixels after the finish and is vertically centered in
                    // the row.
                    g.DrawString(mRight, mFRight, new SolidBrush(mCRight), mOffset.X + mFinish + 10,
                                mOffset.Y + (mHeight - s) / 2);
                }

                if (mTop != "")
                {
                    // Printing and text size
                    if (mHeight != mView.MinRowHeight)
                    {
                        if (isPrinting)
                            mFTop = new Font(mFTop.Name, (float)(mFTop.Size * mHeight / mView.MinRowHeight + 5), FontStyle.Regular, GraphicsUnit.Point);
                    }

                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.Trimming = StringTrimming.Character;

                    SizeF csize = g.MeasureString(mTop, mFTop);
                    int s = (int)csize.Height;

                    // Centered on the bar midpoint inside a 2000-pixel-wide box, and placed one
                    // row height above the bar row, vertically centered within that row.
                    g.DrawString(mTop, mFTop, new SolidBrush(mCTop), new Rectangle(mOffset.X + (mStart + mFinish) / 2 - 1000, mOffset.Y - mHeight + (mHeight - s) / 2, 2000, mFTop.Height), sf);
                }

                if (mBottom != "")
                {
                    // Printing and text size
                    if (mHeight != mView.MinRowHeight)
                    {
                        if (isPrinting)
                            mFBottom = new Font(mFBottom.Name, (float)(mFBottom.Size * mHeight / mView.MinRowHeight + 5), FontStyle.Regular, GraphicsUnit.Point);
                    }

                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.Trimming = StringTrimming.Character;
                    // Centered the same way as the top label, placed directly below the row
                    // without vertical centering.
                    g.DrawString(mBottom, mFBottom, new SolidBrush(mCBottom), new Rectangle(mOffset.X + (mStart + mFinish) / 2 - 1000, mOffset.Y + mHeight, 2000, mFBottom.Height), sf);
                }
            }
            #endregion

            #region Draw Start shape
            internal static void Start(Graphics g, int mShape, int mType, int mColor, int mX, int mY, int mHeight, bool mColorRGB)
            {
                // Start markers and end markers share the same geometry; only the x position the
                // caller passes differs.
                PStartEnd(g, mShape, mType, mColor, mX, mY, mHeight, mColorRGB);
            }
            internal static void Start(Graphics g, int mShape, int mType, int mColor, int mX, int mY, bool mColorRGB)
            {
                // Overload without a height assumes a row height of 17.
                PStartEnd(g, mShape, mType, mColor, mX, mY, 17, mColorRGB);
            }
            #endregion

            #region Draw Middle shape
            internal static void Middle(Graphics g, int mShape, int mPattern, int mColor, int mX, int mY, int mWidth, int mHeight, bool mArr, bool mIsRGB)
            {
                // Thin forwarder; mArr tells PMiddle to leave room for an arrow-like start marker.
                PMiddle(g, mShape, mPattern, mColor, mX, mY, mWidth, mHeight, mArr, mIsRGB);
            }
            internal static void Middle(Graphics g, int mShape, int mPattern, int mColor, int mX, int mY, int mWidth, bool mIsRGB)
            {
                // Overload without a height assumes 17 and never leaves room for a start marker.
                PMiddle(g, mShape, mPattern, mColor, mX, mY, mWidth, 17, false, mIsRGB);
            }
            #endregion

            #region Draw End shape
            internal static void End(Graphics g, int mShape, int mType, int mColor, int mX, int mY, int mHeight, bool mColorRGB)
            {
                // Same drawing as Start; the caller passes the finish x.
                PStartEnd(g, mShape, mType, mColor, mX, mY, mHeight, mColorRGB);
            }
            internal static void End(Graphics g, int mShape, int mType, int mColor, int mX, int mY, bool mColorRGB)
            {
                // Overload without a height assumes a row height of 17.
                PStartEnd(g, mShape, mType, mColor, mX, mY, 17, mColorRGB);
            }
            #endregion

            #region Other methodes

            /// <summary>
            /// Maps a row height to two numbers: [0] is the vertical offset of shapes from the row
            /// top, and [1] is the marker size, so most markers span 2 * [1] pixels tall.
            /// </summary>
            private static int[] GetStartSize(int mHeight)
            {
                int[] ret = new int[2];

                // Example: height 20 falls in the 17..23 band, giving offset 2 and size 7, so a
                // full marker covers rows y + 2 to y + 16.
                if (mHeight >= 24)
                {
                    ret[0] = 3;
                    ret[1] = 8;
                }
                else if (mHeight < 24 && mHeight >= 17)
                {
                    ret[0] = 2;
                    ret[1] = 7;
                }
                else if (mHeight < 17 && mHeight >= 14)
                {
                    ret[0] = 1;
                    ret[1] = 6;
                }
                else if (mHeight < 14 && mHeight >= 12)
                {
                    ret[0] = 1;
                    ret[1] = 5;
                }
                else if (mHeight < 12 && mHeight >= 10)
                {
                    ret[0] = 1;
                    ret[1] = 4;
                }
                else if (mHeight < 10 && mHeight >= 7)
                {
                    ret[0] = 1;
                    ret[1] = 3;
                }
                else if (mHeight < 7 && mHeight >= 3)
                {
                    ret[0] = 0;
                    ret[1] = 2;
                }
                else if (mHeight < 3)
                {
                    // Zero and negative heights land here as well, giving offset 0 and size 1.
                    ret[0] = 0;
                    ret[1] = 1;
                }
                return ret;
            }

            /// <summary>
            /// Palette lookup for codes 0 to 15 (the same order as the COLOR_ constants), with 255
            /// as white and every other code falling back to black.
            /// </summary>
            public static Color GetColor(int mColor)
            {
                Color ret;
                switch (mColor)
                {
                    case 0:
                        ret = Color.Black;
                        break;
                    case 1:
                        ret = Color.Red;
                        break;
                    case 2:
                        ret = Color.Yellow;
                        break;
                    case 3:
                        ret = Color.Lime;
                        break;
                    case 4:
                        ret = Color.Aqua;
                        break;
                    case 5:
                        ret = Color.Blue;
                        break;
                    case 6:
                        ret = Color.Fuchsia;
                        break;
                    case 7:
                        ret = Color.White;
                        break;
                    case 8:
                        ret = Color.Maroon;
                        break;
                    case 9:
                        ret = Color.Green;
                        break;
                    case 10:
                        ret = Color.Olive;
                        break;
                    case 11:
                        ret = Color.Navy;
                        break;
                    case 12:
                        ret = Color.Purple;
                        break;
                    case 13:
                        ret = Color.Teal;
                        break;
                    case 14:
                        ret = Color.Gray;
                        break;
                    case 15:
                        ret = Color.Silver;
                        break;
                    case 255:
                        ret = Color.White;
                        break;
                    default:
                        ret = Color.Black;
                        break;
                }
                return ret;
            }

            public static Color GetColor(int mColor, bool mFull)
            {
                // Full-color codes are unpacked with red in the low byte, green in the next and
                // blue in the third; the top byte is ignored and the color is opaque, e.g.
                // 0x0000FF gives pure red.
                if (mFull) return Color.FromArgb(mColor & 0x000000ff, (mColor & 0x0000ff00) >> 8, (mColor & 0x00ff0000) >> 16);
                return GetColor(mColor);
            }

            public static Color GetColor(int mColor, Color auto, bool mColorRGB)
            {
                if (mColorRGB)
                {
                    // In RGB mode the value -16777216 (the 32-bit pattern 0xFF000000) returns the
                    // automatic color instead of being unpacked; unpacking would have produced
                    // black.
                    if (mColor == -16777216) return auto;
                    return GetColor(mColor, mColorRGB);
                }
                else return GetColor(mColor, auto);
            }
            /// <summary>
            /// Same palette as the single-argument overload, except that 16, 255 and any unknown
            /// code return the supplied automatic color instead of white or black.
            /// </summary>
            public static Color GetColor(int mColor, Color auto)
            {
                Color ret;
                switch (mColor)
                {
                    case 0:
                        ret = Color.Black;
                        break;
                    case 1:
                        ret = Color.Red;
                        break;
                    case 2:
                        ret = Color.Yellow;
                        break;
                    case 3:
                        ret = Color.Lime;
                        break;
                    case 4:
                        ret = Color.Aqua;
                        break;
                    case 5:
                        ret = Color.Blue;
                        break;
                    case 6:
                        ret = Color.Fuchsia;
                        break;
                    case 7:
                        ret = Color.White;
                        break;
                    case 8:
                        ret = Color.Maroon;
                        break;
                    case 9:
                        ret = Color.Green;
                        break;
                    case 10:
                        ret = Color.Olive;
                        break;
                    case 11:
                        ret = Color.Navy;
                        break;
                    case 12:
                        ret = Color.Purple;
                        break;
                    case 13:
                        ret = Color.Teal;
                        break;
                    case 14:
                        ret = Color.Gray;
                        break;
                    case 15:
                        ret = Color.Silver;
                        break;
                    case 16:
                        ret = auto;
                        break;
                    default:
                        ret = auto;
                        break;
                }
                return ret;
            }

            /// <summary>
            /// Builds an outline pen: the color comes from the palette or RGB decoding, and the
            /// shape code picks the dash style; shape 0 yields an invisible pen.
            /// </summary>
            public static Pen GetPen(int mColor, int mShape, bool mColorRGB)
            {
                Pen ret = new Pen(Color.Transparent);
                // The color is set before the switch so that case 0 can override it with
                // transparent.
                ret.Color = GetColor(mColor, mColorRGB);
                switch (mShape)
                {
                    case 0:
                        ret.Color = Color.Transparent;
                        break;
                    case 1:
                        ret.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        break;
                    case 2:
                        ret.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        break;
                    case 3:
                        // Assigning a DashPattern turns the pen's dash style to custom; here
                        // 1-pixel dashes are separated by 3-pixel gaps.
                        ret.DashPattern = new float[] { 1, 3 };
                        break;
                    case 4:
                        ret.DashPattern = new float[] { 4, 4 };
                        break;
                    default:
                        ret.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        break;
                }
                return ret;
            }

            /// <summary>
            /// Routes a shape code to its point builder; the codes do not follow the builder
            /// numbering (13 uses MAP_SE_4, 8 uses MAP_SE_11, and so on). Codes 0 and any unlisted
            /// code return null with mEncircled false, so nothing is drawn for them.
            /// </summary>
            internal static Point[] GetMap(int mShape, int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] ret = null;
                mEncircled = false;
                switch (mShape)
                {
                    case 1:
                        ret = MAP_SE_1(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 2:
                        ret = MAP_SE_2(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 3:
                        ret = MAP_SE_3(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 13:
                        ret = MAP_SE_4(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 4:
                        ret = MAP_SE_5(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 5:
                        ret = MAP_SE_6(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 6:
                        ret = MAP_SE_7(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 7:
                        ret = MAP_SE_8(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 15:
                        ret = MAP_SE_9(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 16:
                        ret = MAP_SE_10(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 8:
                        ret = MAP_SE_11(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 14:
                        ret = MAP_SE_12(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 17:
                        ret = MAP_SE_13(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 18:
                        ret = MAP_SE_14(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 9:
                        ret = MAP_SE_15(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 10:
                        ret = MAP_SE_16(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 11:
                        ret = MAP_SE_17(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 12:
                        ret = MAP_SE_18(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 19:
                        ret = MAP_SE_19(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 20:
                        ret = MAP_SE_20(mX, mY, mStart, mSize, out mEncircled);
                        break;
                    case 0: break;
                }

                return ret;
            }

            #endregion

            #region Draw Start-Finish

            /// <summary>
            /// Marker fill styles: Solid fills with the marker color, while Framed and Dashed fill
            /// white; Dashed also dashes the outline. A type outside 0..2 is treated like Framed.
            /// </summary>
            enum SE_Type { Solid = 0, Framed = 1, Dashed = 2 };

            /// <summary>
            /// Palette indexes accepted by the GetColor overloads; their order matches the switch
            /// cases there.
            /// </summary>
            internal const int COLOR_BLACK = 0;
            internal const int COLOR_RED = 1;
            internal const int COLOR_YELLOW = 2;
            internal const int COLOR_LIME = 3;
            internal const int COLOR_AQUA = 4;
            internal const int COLOR_BLUE = 5;
            internal const int COLOR_FUCHSIA = 6;
            internal const int COLOR_WHITE = 7;
            internal const int COLOR_MAROON = 8;
            internal const int COLOR_GREEN = 9;
            internal const int COLOR_OLIVE = 10;
            internal const int COLOR_NAVY = 11;
            internal const int COLOR_PURPLE = 12;
            internal const int COLOR_TEAL = 13;
            internal const int COLOR_GRAY = 14;
            internal const int COLOR_SILVER = 15;

            /// <summary>
            /// Draws one start or end marker centered horizontally on mX. It works out the size
            /// from the row height, builds the polygon, then paints in this order: optional backing
            /// circle, fill, optional 3D gradient, outline. When the map is null, only a circle is
            /// drawn if the shape asks for one.
            /// </summary>
            public static void PStartEnd(Graphics g, int mShape, int mType, int mColor, int mX, int mY, int mHeight, bool mColorRGB)
            {
                // Shape 0 means no marker.
                if (mShape == 0) return;

                int[] start = GetStartSize(mHeight);
                Point[] map = null;
                bool encircled;
                SE_Type _mType = (SE_Type)mType;
                Color _mColor = GetColor(mColor, mColorRGB);
                Pen p = new Pen(_mColor);
                // Solid markers fill with their own color; all other types fill white so only the
                // outline shows the color.
                SolidBrush b = new SolidBrush((_mType == SE_Type.Solid) ? _mColor : Color.White);
                Pen bPen = new Pen(_mColor);
                System.Drawing.Drawing2D.LinearGradientBrush b3d = null;

                // Dashed markers get a 2-on, 2-off outline.
                if (_mType == SE_Type.Dashed)
                    p.DashPattern = new float[] { 2, 2 };

                map = GetMap(mShape, mX, mY, start[0], start[1], out encircled);

                // The gradient is sized from the polygon's bounding box but anchored at the
                // origin, because GetRectangle returns only width and height.
                if (is3D)
                {
                    b3d = new System.Drawing.Drawing2D.LinearGradientBrush(GetRectangle(map),
                                                                           Color.FromArgb(255, Color.White),
                                                                           Color.FromArgb(50, Color.Black), 90.0f);
                }
                if (map != null)
                {
                    // Encircled shapes get a white disc with a colored ring first, so the small
                    // polygon drawn next sits inside it; the circle diameter is twice the marker
                    // size.
                    if (encircled)
                    {
                        FillCircle(g, mX, mY, start[0], 2 * start[1], new SolidBrush(Color.White));
                        DrawCircle(g, mX, mY, start[0], 2 * start[1], bPen);
                    }
                    // Fill, then 3D shading, then outline: in this order the outline stays visible
                    // on top of both fills.
                    g.FillPolygon(b, map);
                    if (is3D && b3d != null) g.FillPolygon(b3d, map);
                    g.DrawPolygon(p, map);
                }
                else
                {
                    // Only the circle-only shape (code 19, map null, encircled) reaches here; its
                    // disc takes the marker's fill brush instead of white.
                    if (encircled)
                    {
                        FillCircle(g, mX, mY, start[0], 2 * start[1], b);
                        // The shading gradient here fades from translucent black to translucent
                        // white, the reverse of the polygon gradient, and is applied only in 3D
                        // mode.
                        b3d = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, start[0], start[1] * 2, start[1] * 2),
                                                                               Color.FromArgb(50, Color.Black),
                                                                               Color.FromArgb(150, Color.White), 90.0f);
                        if (is3D && b3d != null) FillCircle(g, mX, mY, start[0], 2 * start[1], b3d);
                        DrawCircle(g, mX, mY, start[0], 2 * start[1], bPen);

                    }
                }


            }

            /// <summary>
            /// Returns the width and height of a point set's bounding box as a rectangle at (0, 0),
            /// for sizing gradient brushes; a null or empty map yields 1x1.
            /// </summary>
            private static Rectangle GetRectangle(Point[] Map)
            {
                if (Map == null) return new Rectangle(0, 0, 1, 1);
                if (Map.Length == 0) return new Rectangle(0, 0, 1, 1);
                int Xmin, Xmax;
                Xmin = Xmax = Map[0].X;
                int Ymin, Ymax;
                // Extremes start from the first points; all maps built in this class have at least
                // three points, so Map[1] exists.
                Ymin = Ymax = Map[1].Y;
                for (int i = 1; i < Map.Length; i++)
                {
                    if (Map[i].X < Xmin) Xmin = Map[i].X;
                    if (Map[i].X > Xmax) Xmax = Map[i].X;
                    if (Map[i].Y < Ymin) Ymin = Map[i].Y;
                    if (Map[i].Y > Ymax) Ymax = Map[i].Y;
                }
                // A zero extent is bumped to 1 because a gradient brush cannot be built on a
                // rectangle with zero width or height. Example: the diamond at size 7 spans mX - 7
                // to mX + 7, giving width 14.
                if (Xmax == Xmin) Xmax++;
                if (Ymax == Ymin) Ymax++;
                return new Rectangle(0, 0, Xmax - Xmin, Ymax - Ymin);
            }

            /// <summary>
            /// mSize is the diameter; the circle is centered on mX and its top is at mY + mStart,
            /// e.g. size 14 at mX 100 spans x 93..107.
            /// </summary>
            private static void DrawCircle(Graphics g, int mX, int mY, int mStart, int mSize, Pen mPen)
            {
                g.DrawEllipse(mPen, mX - mSize / 2, mY + mStart, mSize, mSize);
            }

            private static void FillCircle(Graphics g, int mX, int mY, int mStart, int mSize, Brush mBrush)
            {
                g.FillEllipse(mBrush, mX - mSize / 2, mY + mStart, mSize, mSize);
            }

            /// <summary>
            /// Upward-pointing pentagon: apex at (mX, top), shoulders at top + size, base at top +
            /// 2 * size, width 2 * size.
            /// </summary>
            private static Point[] MAP_SE_1(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[5];
                map[0].X = mX;
                map[1].X = mX - mSize;
                map[2].X = mX - mSize;
                map[3].X = mX + mSize;
                map[4].X = mX + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize * 2;
                map[3].Y = mY + mStart + mSize * 2;
                map[4].Y = mY + mStart + mSize;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Downward-pointing pentagon: flat top edge, vertical sides down to top + size, tip at
            /// (mX, top + 2 * size).
            /// </summary>
            private static Point[] MAP_SE_2(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[5];
                map[0].X = mX - mSize;
                map[1].X = mX - mSize;
                map[2].X = mX;
                map[3].X = mX + mSize;
                map[4].X = mX + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize * 2;
                map[3].Y = mY + mStart + mSize;
                map[4].Y = mY + mStart;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Diamond centered at (mX, top + size) with a half-diagonal of size.
            /// </summary>
            private static Point[] MAP_SE_3(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[4];
                map[0].X = mX;
                map[1].X = mX - mSize;
                map[2].X = mX;
                map[3].X = mX + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize * 2;
                map[3].Y = mY + mStart + mSize;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Half-size diamond centered at the same point, flagged as encircled so it is drawn
            /// inside a circle of diameter 2 * size.
            /// </summary>
            private static Point[] MAP_SE_4(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[4];
                map[0].X = mX;
                map[1].X = mX - mSize / 2;
                map[2].X = mX;
                map[3].X = mX + mSize / 2;
                map[0].Y = mY + mStart + mSize / 2;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize + mSize / 2;
                map[3].Y = mY + mStart + mSize;
                mEncircled = true;
                return map;
            }

            /// <summary>
            /// Triangle with apex up at (mX, top) and a base 2 * size wide at top + 2 * size.
            /// </summary>
            private static Point[] MAP_SE_5(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[3];
                map[0].X = mX;
                map[1].X = mX - mSize;
                map[2].X = mX + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize * 2;
                map[2].Y = mY + mStart + mSize * 2;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Triangle with a flat top 2 * size wide and its tip pointing down at (mX, top + 2 *
            /// size).
            /// </summary>
            private static Point[] MAP_SE_6(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[3];
                map[0].X = mX - mSize;
                map[1].X = mX;
                map[2].X = mX + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize * 2;
                map[2].Y = mY + mStart;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Right-pointing triangle: the vertical edge is at mX (the -size + size terms cancel)
            /// and the tip is at mX + 2 * size, mid-height.
            /// </summary>
            private static Point[] MAP_SE_7(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[3];
                map[0].X = mX - mSize + mSize;
                map[1].X = mX - mSize + mSize;
                map[2].X = mX + mSize + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize * 2;
                map[2].Y = mY + mStart + mSize;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Left-pointing triangle: tip at mX, mid-height, and a vertical edge at mX + 2 * size,
            /// so the marker lies entirely right of mX.
            /// </summary>
            private static Point[] MAP_SE_8(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[3];
                map[0].X = mX - mSize + mSize;
                map[1].X = mX + mSize + mSize;
                map[2].X = mX + mSize + mSize;
                map[0].Y = mY + mStart + mSize;
                map[1].Y = mY + mStart + mSize * 2;
                map[2].Y = mY + mStart;
                mEncircled = false;
                return map;
            }

            /// <summary>
            /// Half-size upward triangle centered on the circle (apex top + size / 2, base top + 3
            /// * size / 2), encircled.
            /// </summary>
            private static Point[] MAP_SE_9(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[3];
                map[0].X = mX;
                map[1].X = mX - mSize / 2;
                map[2].X = mX + mSize / 2;
                map[0].Y = mY + mStart + mSize / 2;
                map[1].Y = mY + mStart + mSize + mSize / 2;
                map[2].Y = mY + mStart + mSize + mSize / 2;
                mEncircled = true;
                return map;
            }

            /// <summary>
            /// Half-size downward triangle inside the circle, encircled.
            /// </summary>
            private static Point[] MAP_SE_10(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[3];
                map[0].X = mX - mSize / 2;
                map[1].X = mX;
                map[2].X = mX + mSize / 2;
                map[0].Y = mY + mStart + mSize / 2;
                map[1].Y = mY + mStart + mSize + mSize / 2;
                map[2].Y = mY + mStart + mSize / 2;
                mEncircled = true;
                return map;
            }

            /// <summary>
            /// Upward arrow: head from mX - size to mX + size at top + size, a shaft size wide (mX
            /// ± size / 2) down to top + 2 * size. Integer division means size 7 gives a shaft from
            /// mX - 3 to mX + 3.
            /// </summary>
            private static Point[] MAP_SE_11(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[7];
                map[0].X = mX;
                map[1].X = mX - mSize;
                map[2].X = mX - mSize / 2;
                map[3].X = mX - mSize / 2;
                map[4].X = mX + mSize / 2;
                map[5].X = mX + mSize / 2;
                map[6].X = mX + mSize;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize;
                map[3].Y = mY + mStart + mSize * 2;
                map[4].Y = mY + mStart + mSize * 2;
                map[5].Y = mY + mStart + mSize;
                map[6].Y = mY + mStart + mSize;
                mEncircled = false;
                return map;
            }
            /// <summary>
            /// Downward arrow: shaft mX ± size / 2 from top to top + size, head 2 * size wide, tip
            /// at (mX, top + 2 * size).
            /// </summary>
            private static Point[] MAP_SE_12(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[7];
                map[0].X = mX - mSize / 2;
                map[1].X = mX - mSize / 2;
                map[2].X = mX - mSize;
                map[3].X = mX;
                map[4].X = mX + mSize;
                map[5].X = mX + mSize / 2;
                map[6].X = mX + mSize / 2;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize;
                map[3].Y = mY + mStart + mSize * 2;
                map[4].Y = mY + mStart + mSize;
                map[5].Y = mY + mStart + mSize;
                map[6].Y = mY + mStart;
                mEncircled = false;
                return map;
            }
            /// <summary>
            /// Half-size upward arrow inside the circle: apex at top + size / 2, head mX ± size /
            /// 2, shaft mX ± size / 4 down to top + 3 * size / 2; encircled.
            /// </summary>
            private static Point[] MAP_SE_13(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[7];
                map[0].X = mX;
                map[1].X = mX - mSize / 2;
                map[2].X = mX - mSize / 4;
                map[3].X = mX - mSize / 4;
                map[4].X = mX + mSize / 4;
                map[5].X = mX + mSize / 4;
                map[6].X = mX + mSize / 2;
                map[0].Y = mY + mStart + mSize / 2;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize;
                map[3].Y = mY + mStart + mSize + mSize / 2;
                map[4].Y = mY + mStart + mSize + mSize / 2;
                map[5].Y = mY + mStart + mSize;
                map[6].Y = mY + mStart + mSize;
                mEncircled = true;
                return map;
            }
            /// <summary>
            /// Half-size downward arrow inside the circle: shaft mX ± size / 4 from top + size / 2,
            /// tip at top + 3 * size / 2; encircled.
            /// </summary>
            private static Point[] MAP_SE_14(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[7];
                map[0].X = mX - mSize / 4;
                map[1].X = mX - mSize / 4;
                map[2].X = mX - mSize / 2;
                map[3].X = mX;
                map[4].X = mX + mSize / 2;
                map[5].X = mX + mSize / 4;
                map[6].X = mX + mSize / 4;
                map[0].Y = mY + mStart + mSize / 2;
                map[1].Y = mY + mStart + mSize;
                map[2].Y = mY + mStart + mSize;
                map[3].Y = mY + mStart + mSize + mSize / 2;
                map[4].Y = mY + mStart + mSize;
                map[5].Y = mY + mStart + mSize;
                map[6].Y = mY + mStart + mSize / 2;
                mEncircled = true;
                return map;
            }
            /// <summary>
            /// Half-width downward pentagon occupying only the upper half (top to top + size).
            /// </summary>
            private static Point[] MAP_SE_15(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[5];
                map[0].X = mX - mSize / 2;
                map[1].X = mX - mSize / 2;
                map[2].X = mX;
                map[3].X = mX + mSize / 2;
                map[4].X = mX + mSize / 2;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize / 2;
                map[2].Y = mY + mStart + mSize;
                map[3].Y = mY + mStart + mSize / 2;
                map[4].Y = mY + mStart;
                mEncircled = false;
                return map;
            }
            /// <summary>
            /// Half-width upward pentagon occupying only the lower half (apex top + size, base top
            /// + 2 * size).
            /// </summary>
            private static Point[] MAP_SE_16(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[5];
                map[0].X = mX;
                map[1].X = mX - mSize / 2;
                map[2].X = mX - mSize / 2;
                map[3].X = mX + mSize / 2;
                map[4].X = mX + mSize / 2;
                map[0].Y = mY + mStart + mSize;
                map[1].Y = mY + mStart + mSize + mSize / 2;
                map[2].Y = mY + mStart + mSize * 2;
                map[3].Y = mY + mStart + mSize * 2;
                map[4].Y = mY + mStart + mSize + mSize / 2;
                mEncircled = false;
                return map;
            }
            /// <summary>
            /// Narrow vertical bar, half a size wide (mX ± size / 4) and 2 * size tall; at size 3
            /// or less, size / 4 is 0 and it collapses to a line.
            /// </summary>
            private static Point[] MAP_SE_17(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[4];
                map[0].X = mX - mSize / 4;
                map[1].X = mX - mSize / 4;
                map[2].X = mX + mSize / 4;
                map[3].X = mX + mSize / 4;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize * 2;
                map[2].Y = mY + mStart + mSize * 2;
                map[3].Y = mY + mStart;
                mEncircled = false;
                return map;
            }
            /// <summary>
            /// Square of side size centered at (mX, top + size), not encircled.
            /// </summary>
            private static Point[] MAP_SE_18(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[4];
                map[0].X = mX - mSize / 2;
                map[1].X = mX - mSize / 2;
                map[2].X = mX + mSize / 2;
                map[3].X = mX + mSize / 2;
                map[0].Y = mY + mStart + mSize / 2;
                map[1].Y = mY + mStart + mSize + mSize / 2;
                map[2].Y = mY + mStart + mSize + mSize / 2;
                map[3].Y = mY + mStart + mSize / 2;
                mEncircled = false;
                return map;
            }
            /// <summary>
            /// No polygon, only the encircled flag: PStartEnd then draws a filled circle alone.
            /// </summary>
            private static Point[] MAP_SE_19(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = null;
                mEncircled = true;
                return map;
            }
            /// <summary>
            /// Five-pointed star: outer points at the top, the two sides and the two lower corners,
            /// with inner points between them. At size 7: side points at top + 6, lower points at
            /// top + 13 (7 * 2 - (int)(7 / 6.5) = 14 - 1), inner bottom point at top + 8.
            /// </summary>
            private static Point[] MAP_SE_20(int mX, int mY, int mStart, int mSize, out bool mEncircled)
            {
                Point[] map = new Point[10];
                map[0].X = mX;
                map[1].X = mX - mSize / 4;
                map[2].X = mX - mSize;
                map[3].X = mX - mSize / 2;
                map[4].X = mX - mSize * 2 / 3;
                map[5].X = mX;
                map[6].X = mX + mSize * 2 / 3;
                map[7].X = mX + mSize / 2;
                map[8].X = mX + mSize;
                map[9].X = mX + mSize / 4;
                map[0].Y = mY + mStart;
                map[1].Y = mY + mStart + mSize - mSize / 4;
                map[2].Y = mY + mStart + mSize - mSize / 4;
                map[3].Y = mY + mStart + mSize;
                map[4].Y = mY + mStart + mSize * 2 - (int)(mSize / 6.5);
                map[5].Y = mY + mStart + mSize + mSize / 4;
                map[6].Y = mY + mStart + mSize * 2 - (int)(mSize / 6.5);
                map[7].Y = mY + mStart + mSize;
                map[8].Y = mY + mStart + mSize - mSize / 4;
                map[9].Y = mY + mStart + mSize - mSize / 4;
                mEncircled = false;
                return map;
            }
            #endregion

            #region Draw Middle

            /// <summary>
            /// Draws the middle band of a bar. It trims the width to the visible area, maps the row
            /// height to offset and size, then gets a hatch brush for the pattern and a rectangle
            /// for the shape code. The result is a flat fill, or in 3D mode a shadowed, rounded,
            /// gradient-shaded capsule.
            /// </summary>
            public static void PMiddle(Graphics g, int mShape, int mPattern, int mColor, int mX, int mY, int mWidth, int mHeight, bool mArr, bool mIsRGB)
            {
                // Widths are cut to 100 pixels past the visible clip, which keeps very long bars
                // from producing huge GDI+ rectangles. Mono's printer graphics know no visible
                // area (VisibleClipBounds has no width there): nothing is cut.
                RectangleF visible = g.VisibleClipBounds;
                // Example: a clip right edge of 800, mX 50 and width 2000 trims the width to 800 +
                // 100 - 50 = 850.
                if (visible.Width > 0 && mX + mWidth > (int)visible.Right + 100)
                    mWidth = (int)visible.Right + 100 - mX;

                // Shape 0 draws no band; the trimming above has no effect in that case.
                if (mShape == 0) return;
                int[] start = GetStartSize(mHeight);
                Color fore, back;
                Rectangle r;

                HatchBrush b;
                bool mBordered = false;
                fore = GetColor(mColor, mIsRGB);
                back = Color.White;
                Pen p = new Pen(fore);
                // The pen is created before this call on purpose: GetHatchBrush may rewrite fore
                // (pattern 0 makes it white), but the border keeps the bar's color.
                b = GetHatchBrush(mPattern, ref fore, ref back);
                if (mArr)
                {
                    // Leaves room for a start marker that reaches right of the start: at height 17
                    // the band begins 14 pixels later and loses 14 pixels of width; a band that is
                    // then empty or negative is not drawn.
                    mX = mX + start[1] * 2;
                    mWidth = mWidth - start[1] * 2;
                    if (mWidth <= 0) return;
                }
                // Shape codes without a case in MAP_M give a zero-height, unbordered rectangle, so
                // a flat fill paints nothing for them.
                r = MAP_M(mShape, mX, mY, start[0], start[1], mWidth, out mBordered);

                if (is3D)
                {
                    // Degenerate sizes are raised to 1 because the gradient brush cannot be built
                    // on an empty rectangle.
                    if (r.Width == 0) r.Width = 1;
                    if (r.Height == 0) r.Height = 1;

                    System.Drawing.Drawing2D.LinearGradientBrush b3d = new System.Drawing.Drawing2D.LinearGradientBrush(r,
                                                                           Color.FromArgb(255, Color.White),
                                                                           Color.FromArgb(50, Color.Black), 90.0f);
                    SolidBrush shadow = new SolidBrush(Color.DarkGray);
                    // Shadow is the same capsule offset 2 pixels right and down in dark gray,
                    // drawn first so the bar covers most of it.
                    FillRoundedRect(g, shadow, r.X + 2, r.Y + 2, r.Width, r.Height, r.Height / 2f);
                    // Hatch fill first, then the translucent white-to-gray gradient over it; the
                    // radius of half the height makes the ends fully round.
                    FillRoundedRect(g, b, r, r.Height / 2f);
                    FillRoundedRect(g, b3d, r, r.Height / 2f);
                    if (mBordered) DrawRoundedRect(g, p, r, r.Height / 2f);
                }
                else
                {
                    // Flat mode: plain rectangle fill, outlined in the bar color only for the
                    // bordered shapes 1 to 4.
                    g.FillRectangle(b, r);
                    if (mBordered) g.DrawRectangle(p, r);
                }
            }

            private static void DrawRoundedRect(Graphics g, Pen p, Rectangle r, float radius)
            {
                DrawRoundedRect(g, p, r.X, r.Y, r.Width, r.Height, radius);
            }

            /// <summary>
            /// Builds a temporary capsule path, strokes it, and disposes it at once; the Fill
            /// variant below works the same way.
            /// </summary>
            private static void DrawRoundedRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
            {
                System.Drawing.Drawing2D.GraphicsPath path = GetRoundedRect(x, y, width, height, radius);
                g.DrawPath(p, path);
                path.Dispose();
            }

            private static void FillRoundedRect(Graphics g, Brush b, Rectangle r, float radius)
            {
                FillRoundedRect(g, b, r.X, r.Y, r.Width, r.Height, radius);
            }

            private static void FillRoundedRect(Graphics g, Brush b, float x, float y, float width, float height, float radius)
            {
                System.Drawing.Drawing2D.GraphicsPath path = GetRoundedRect(x, y, width, height, radius);
                g.FillPath(b, path);
                path.Dispose();
            }

            /// <summary>
            /// Builds a capsule outline: when the rectangle is wider than the diameter, two
            /// horizontal edges are joined by half-circle arcs at each end. The arcs are 2 * radius
            /// tall, so the outline matches the rectangle height only when radius is half of it, as
            /// every caller here passes.
            /// </summary>
            private static System.Drawing.Drawing2D.GraphicsPath GetRoundedRect(float x, float y, float width, float height, float radius)
            {
                System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
                float w = Math.Abs(width);
                float h = Math.Abs(height);
                float r = Math.Abs(radius);

                // Example: height 14 gives radius 7, and a 100-wide bar takes this branch; a
                // 10-wide bar does not.
                if (radius * 2 < width)
                {
                    p.AddLine(x + r, y, x + w - r * 2, y);
                    p.AddArc(x + w - r * 2, y, r * 2, r * 2, 270, 180);
                    p.AddLine(x + r, y + h, x + w - r * 2, y + h);
                    p.AddArc(x, y, r * 2, r * 2, 90, 180);
                }
                else
                {
                    // Narrow case: the outline is two half-ellipses, each half the width, one
                    // facing right and one facing left.
                    p.AddArc(x + w/2, y, w/2, r * 2, 270, 180);
                    p.AddArc(x, y, w/2, r * 2, 90, 180);
                }
                p.CloseFigure();
                return p;
            }
            
            
            /// <summary>
            /// Band rectangle per shape code, starting at the shape offset below mY with the given
            /// width. Heights derive from the marker size; with size 7 they are 14 (1), 6 (2), 4 at
            /// +4 (3), 6 at +8 (4), and 2 at +0, +6 or +11 (5, 6, 7).
            /// </summary>
            private static Rectangle MAP_M(int mShape, int mX, int mY, int mStart, int mSize, int mWidth, out bool mBordered)
            {
                Rectangle ret = new Rectangle(mX, mStart + mY, mWidth, 0);
                mBordered = false;
                switch (mShape)
                {
                    // Full band: as tall as the markers (2 * size) and bordered.
                    case 1:
                        mBordered = true;
                        ret.Height = mSize * 2;
                        break;
                    case 2:
                        mBordered = true;
                        ret.Height = mSize - mSize / 4;
                        break;
                    // Centered thinner band: moved down by size - size / 2 and as tall as that
                    // same amount.
                    case 3:
                        mBordered = true;
                        ret.Y = ret.Y + mSize - mSize / 2;
                        ret.Height = mSize - mSize / 2;
                        break;
                    case 4:
                        mBordered = true;
                        ret.Y = ret.Y + mSize + mSize / 4;
                        ret.Height = mSize - mSize / 4;
                        break;
                    // Shapes 5 to 7 are thin unbordered lines at the top, upper middle and bottom
                    // of the marker area; at small sizes (size / 2 - size / 4 = 0 when size is 1)
                    // they vanish.
                    case 5:
                        mBordered = false;
                        ret.Height = mSize / 2 - mSize / 4;
                        break;
                    case 6:
                        mBordered = false;
                        ret.Y = ret.Y + mSize - mSize / 4;
                        ret.Height = mSize / 2 - mSize / 4;
                        break;
                    case 7:
                        mBordered = false;
                        ret.Y = ret.Y + mSize + mSize / 2 + mSize / 4;
                        ret.Height = mSize / 2 - mSize / 4;
                        break;
                }
                return ret;
            }

            /// <summary>
            /// Picks a hatch style for a pattern code and may rewrite the caller's colors through
            /// the ref parameters. Unknown codes keep Horizontal with both colors untouched; codes
            /// 2 and 11 give the same Percent25 hatch.
            /// </summary>
            public static HatchBrush GetHatchBrush(int mPattern, ref Color mFore, ref Color mBack)
            {

                HatchBrush ret;
                System.Drawing.Drawing2D.HatchStyle style = System.Drawing.Drawing2D.HatchStyle.Horizontal;
                switch (mPattern)
                {
                    // Pattern 0 sets the hatch color equal to the background, so the fill looks
                    // plain in the background color (white from PMiddle): a hollow bar.
                    case 0:
                        style = System.Drawing.Drawing2D.HatchStyle.Horizontal;
                        mFore = mBack;
                        break;
                    // Pattern 1 sets the background equal to the hatch color, so the fill looks
                    // solid in the bar color.
                    case 1:
                        style = System.Drawing.Drawing2D.HatchStyle.Cross;
                        mBack = mFore;
                        break;
                    case 2:
                        style = System.Drawing.Drawing2D.HatchStyle.Percent25;
                        break;
                    case 3:
                        style = System.Drawing.Drawing2D.HatchStyle.Percent50;
                        break;
                    case 4:
                        style = System.Drawing.Drawing2D.HatchStyle.Percent70;
                        break;
                    case 5:
                        style = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;
                        break;
                    case 6:
                        style = System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal;
                        break;
                    case 7:
                        style = System.Drawing.Drawing2D.HatchStyle.Percent30;
                        break;
                    case 8:
                        style = System.Drawing.Drawing2D.HatchStyle.LightVertical;
                        break;
                    case 9:
                        style = System.Drawing.Drawing2D.HatchStyle.LightHorizontal;
                        break;
                    case 10:
                        style = System.Drawing.Drawing2D.HatchStyle.SmallGrid;
                        break;
                    case 11:
                        style = System.Drawing.Drawing2D.HatchStyle.Percent25;
                        break;
                    case 12:
                        style = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
                        break;
                    case 13:
                        style = System.Drawing.Drawing2D.HatchStyle.Percent90;
                        break;
                }
                ret = new HatchBrush(style, mFore, mBack);
                return ret;
            }
            #endregion

        }
        #endregion


        #region MPP View related classes
        /// <summary>
        /// Bars for a team-planner view: a filled, ARGB-colored rectangle with either a full border
        /// or top and bottom lines, plus text drawn in a separate call.
        /// </summary>
        public class ScreenTeamPlanner
        {
            #region Custom draw bars
            public static void Bar(Graphics g,
                                    int mFillColor, int mBorderColor, int mStart, int mFinish,
                                    Point mOffset, int mHeight, float mStep, string mText,
                                    bool isFirst, bool isLast, bool drawBorder, bool drawText)
            {
                // First and last rows in a stack get extra spacing. For mHeight 20: first and last
                // gives height 14 at y + 2, first only gives 17, a middle bar gives 19, and last
                // only gives 16.
                TeamPlannerBar(g, mFillColor, mBorderColor,
                                mOffset.X + mStart, mOffset.Y + (isFirst ? 2 : 0),
                                mFinish - mStart, mHeight - (isLast ? 6 : 3) + (isFirst ? 0 : 2),
                                mText, drawBorder, drawText);
            }
            /// <summary>
            /// One call draws either the text or the fill, never both, so callers draw the bar
            /// first and the text afterwards with drawText true.
            /// </summary>
            public static void TeamPlannerBar(Graphics g, int mFillColor, int mBorderColor, int mX, int mY, int mWidth, int mHeight,
                                 string mText, bool drawBorder, bool drawText)
            {
                Color fill = GetColor(mFillColor, true);
                Color border = GetColor(mBorderColor, true);
                // Text color is chosen from the fill so labels stay readable on dark or light
                // bars.
                Color textColor = GetTextColor(fill);
                Rectangle rect;

                Pen penBorder = new Pen(border);
                SolidBrush brushFill = new SolidBrush(fill);
                SolidBrush brushText = new SolidBrush(textColor);

                rect = new Rectangle(mX, mY, mWidth, mHeight);

                if (drawText == true)
                {
                    Font f = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
                    StringFormat sf = new StringFormat(StringFormatFlags.LineLimit);
                    // LineLimit shows only whole lines that fit in the bar rectangle, so text in a
                    // short bar may not appear at all.
                    g.DrawString(mText, f, brushText, rect, sf);
                }
                else
                {
                    g.FillRectangle(brushFill, rect);

                    if (drawBorder == true)
                    {
                        g.DrawRectangle(penBorder, rect);
                    }
                    else
                    {
                        // Without a border, 2-pixel lines in the border color mark the top and
                        // bottom edges only.
                        Pen boldPen = new Pen(border, 2f);
                        g.DrawLine(boldPen, mX, mY, mX + mWidth, mY);
                        g.DrawLine(boldPen, mX, mY + mHeight, mX + mWidth, mY + mHeight);
                    }
                }
            }

            static Color GetTextColor(Color backColor)
            {
                // GetBrightness is the HSL lightness from 0 to 1. Navy (0, 0, 128) gives about
                // 0.25 and gets white text; yellow (255, 255, 0) gives 0.5 and gets black text.
                if (backColor.GetBrightness() < 0.45)
                    return Color.White;
                else
                    return Color.Black;
            }

            #endregion

            #region Colors
            /// <summary>
            /// Decodes a packed color with red in the low byte; unlike ScreenGantt.GetColor it
            /// keeps the top byte as alpha, and mFull is ignored.
            /// </summary>
            public static Color GetColor(int mColor, bool mFull)
            {
                // A zero alpha byte is replaced by 220 (slightly translucent), so plain RGB values
                // still show. Example: 0x00FF8000 gives alpha 220, red 0, green 128, blue 255.
                int alpha = (mColor >> 24) & 0xff;

                if (alpha == 0)
                    alpha = 220;

                return Color.FromArgb(alpha, mColor & 0xff, (mColor >> 8) & 0xff, (mColor >> 16) & 0xff);
            }
            #endregion
        }
        /// <summary>
        /// Bars and milestones for a timeline view, styled by a BarStyleTimeline object holding
        /// fill and text colors and font settings.
        /// </summary>
        public class ScreenTimeline
        {
            #region Custom draw bars
            public static void Bar(Graphics g, BarStyleTimeline style,
                                    int mStart, int mFinish,
                                    Point mOffset, int mHeight, float mStep, string mText1, string mText2,
                                    bool isFirst, bool isLast, bool drawBorder, bool drawText, bool isMilestone)
            {
                // Only the first row is pushed down 2 pixels; the height is passed through
                // unchanged.
                TimelineBar(g, style,
                                mOffset.X + mStart, mOffset.Y + (isFirst ? 2 : 0),
                                mFinish - mStart, mHeight,
                                mText1, mText2, drawBorder, drawText, isMilestone);
            }
            /// <summary>
            /// Draws a translucent bar, or a milestone triangle, then optional two-line text.
            /// Milestones away from the axis (mY not 0) sit above the bar and use the shared text
            /// block. Milestones on the axis (mY 0) draw their own line and centered caption below.
            /// </summary>
            public static void TimelineBar(Graphics g, BarStyleTimeline style,
                                            int mX, int mY, int mWidth, int mHeight,
                                           string mText1, string mText2, bool drawBorder, bool drawText, bool isMilestone)
            {
                // The stored fill's alpha is replaced by 225 so bars are always slightly
                // translucent; the text color keeps whatever alpha its stored value carries.
                Color fill = Color.FromArgb(225, Color.FromArgb(style.Fill_Color));
                Color textColor = Color.FromArgb(style.Text_Color);
                Rectangle rect;
                SolidBrush brushFill;
                SolidBrush brushText;

                // The border uses the fill color, so a bordered bar looks the same color all
                // round.
                Pen penBorder = new Pen(fill);
                brushFill = new SolidBrush(fill);
                brushText = new SolidBrush(textColor);

                rect = new Rectangle(mX, mY, mWidth, mHeight);

                if (!isMilestone)
                {
                    g.FillRectangle(brushFill, rect); 

                    if (drawBorder == true)
                    {
                        // Bordered bars get a 1-pixel outline; otherwise the 2-pixel lines below
                        // mark only the top and bottom.
                        g.DrawRectangle(penBorder, rect);
                    }
                    else
                    {
                        // adding two lines around
                        Pen boldPen = new Pen(fill, 2f);
                        g.DrawLine(boldPen, mX, mY, mX + mWidth, mY);
                        g.DrawLine(boldPen, mX, mY + mHeight, mX + mWidth, mY + mHeight);
                    }

                }
                else
                {
                    // Which milestone form is drawn depends only on mY: any nonzero y means a
                    // milestone row above the axis.
                    if (mY != 0)
                    {
                        // milestone - small dark gray triangle above the bar
                        Pen p1 = new Pen(Color.White);

                        Point[] mp = new Point[3];

                        // White outline triangle 16 pixels wide pointing up, with its base just
                        // above mY; the dark fill below is 12 pixels wide and shifted up 1 pixel
                        // inside it.
                        mp[0] = new Point(mX - 8, mY - 1);
                        mp[1] = new Point(mX, mY - 7);
                        mp[2] = new Point(mX + 8, mY - 1);

                        g.DrawPolygon(p1, mp);

                        Brush b1 = new SolidBrush(Color.DarkSlateGray);
                        Point[] mp2 = new Point[3];

                        mp2[0] = new Point(mX - 6, mY - 2);
                        mp2[1] = new Point(mX, mY - 8);
                        mp2[2] = new Point(mX + 6, mY - 2);

                        g.FillPolygon(b1, mp2);
                    }
                    else
                    {
                        // milestone on the axis - a triangle with a line and the texts below it
                        mX++;  // otherwise one pixel off to the left
                        // Same two-layer triangle but pointing down from the axis, 6 pixels deep.
                        Pen p1 = new Pen(Color.White);

                        Point[] mp = new Point[3];

                        mp[0] = new Point(mX - 8, mY - 1);
                        mp[1] = new Point(mX, mY + 5);
                        mp[2] = new Point(mX + 8, mY - 1);

                        g.DrawPolygon(p1, mp);

                        Brush b1 = new SolidBrush(Color.DarkSlateGray);
                        Point[] mp2 = new Point[3];

                        mp2[0] = new Point(mX - 6, mY + 0);
                        mp2[1] = new Point(mX, mY + 6);
                        mp2[2] = new Point(mX + 6, mY + 0);

                        g.FillPolygon(b1, mp2);

                        // A 40-pixel connector runs from just under the triangle (mY + 7) down to
                        // mY + 47, where the caption box begins.
                        g.DrawLine(new Pen(Color.DarkSlateGray), new Point(mX, mY + 7), new Point(mX, mY + 47));

                        // Caption box 100 pixels wide, centered on the milestone x, starting 2
                        // pixels below the connector; both texts go into one centered string
                        // separated by a line break.
                        Rectangle drawRect = new Rectangle(new Point(mX - 50, mY + 49), new Size(100, 150));
                        Font f = new Font("Arial", 8.5f, FontStyle.Regular, GraphicsUnit.Point);
                        StringFormat sf = new StringFormat(StringFormatFlags.LineLimit);
                        sf.Alignment = StringAlignment.Center;

                        g.DrawString(mText1 + "\r\n" + mText2, f, brushText, drawRect, sf);


                    }
                }

                // Don't draw text here if timale and milestone because data are drawn above
                if (Convert.ToBoolean(isMilestone != true && drawText != false ||
                                     (isMilestone == true && mY != 0)))
                {
                    // Text is drawn for normal bars when drawText is set, and for above-axis
                    // milestones even when it is not. An empty font name falls back to Arial.
                    string fontName = (style.FontName != "")? style.FontName: "Arial";
                    FontStyle ss = FontStyle.Regular;
                    // Bold, italic and underline flags combine into one style; the first line
                    // always adds bold on top of it.
                    ss = style.IsBold ? FontStyle.Bold : ss;
                    ss = style.IsItalic ? (ss | FontStyle.Italic) : ss;
                    ss = style.IsUnderline ? (ss | FontStyle.Underline) : ss;

                    // draw first line
                    Rectangle r1 = new Rectangle(rect.Location, new Size(rect.Width, rect.Height / 2));
                    // The first text fills the upper half of the bar rectangle; with integer
                    // halving an odd height leaves the lowest pixel row unused.
                    Font f = new Font(fontName, 8.5f, ss | FontStyle.Bold, GraphicsUnit.Point);

                    StringFormat sf = new StringFormat(StringFormatFlags.LineLimit);

                    g.DrawString(mText1, f, brushText, r1, sf);

                    // draw second line
                    Rectangle r2 = new Rectangle(new Point(r1.X, r1.Y + r1.Height), new Size(rect.Width, rect.Height / 2));
                    // Second text uses the style without forced bold and fills the lower half.
                    f = new Font(fontName, 8.5f, ss, GraphicsUnit.Point);

                    g.DrawString(mText2, f, brushText, r2, sf);
                }
            }
            #endregion
        }
        #endregion
    }

}
