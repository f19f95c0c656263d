/*
 * Draws the multi-row date header above the Gantt chart and records each label's pixel span and
 * date text for hover tips. The private Draw walks the bottom tier column by column. After each
 * bottom step, inner loops close every middle and top unit that ended before the next bottom
 * boundary, drawing its tick and label and storing its span. Once the walk ends, the middle and
 * top units still open at the right edge are labeled. GetTipPoint maps a mouse position to a row
 * and an index into those spans, and GetTipText returns the matching text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Mpp.DrawShape;

namespace Velvario.Web.Print.Gantt_Chart
{
    public class DrawHeader : DrawHeadBack
    {
        /// <summary>
        /// Tip data filled by the bottom, middle and top loops of Draw. Text lists hold the hover
        /// text. Point lists hold each label's pixel span, with X as the left edge and Y as the
        /// right edge rather than a coordinate pair.
        /// </summary>
        private ArrayList mBTipText;
        private ArrayList mMTipText;
        private ArrayList mTTipText;
        private ArrayList mBTipPoint;
        private ArrayList mMTipPoint;
        private ArrayList mTTipPoint;
        private Point mDrawPoint = new Point(0, 0);

        /// <summary>
        /// Date display options handed to the GanttUnit text helpers.
        /// </summary>
        private OptionsViewDate OptionsView;

        public DrawHeader(ViewData _View, Timescale _Timescale, DateTime _Start, DateTime _ProjectStart, Panel _Panel, int _Heigth)
            : base(_View, _Timescale, _Start, _ProjectStart, _Panel, _Heigth)
        {
            mBTipText = new ArrayList();
            mBTipPoint = new ArrayList();
            mMTipText = new ArrayList();
            mMTipPoint = new ArrayList();
            mTTipText = new ArrayList();
            mTTipPoint = new ArrayList();

            // Taken from the view's file; with no view, the text helpers receive null.
            OptionsView = _View == null ? null : _View.mFile.OptionsViewDate;
        }

        /// <summary>
        /// Screen drawing: origin (0,0), inherited start date, zoom 100 and 17-pixel tiers, the
        /// tier height GetTipPoint assumes.
        /// </summary>
        public override void Draw(System.Drawing.Graphics g, bool DrawNW)
        {
            Draw(g, this.mDrawPoint, this.mStart, DrawNW, 100, 17, this.mUnitSize);
        }

        /// <summary>
        /// Same as the override but with a caller-given unit size, where -1 turns off the
        /// fixed-size flag passed to GetUnitSize.
        /// </summary>
        public void Draw(Graphics g, bool DrawNW, int mUnitSize)
        {
            Draw(g, this.mDrawPoint, this.mStart, DrawNW, 100, 17, mUnitSize);
        }

        /// <summary>
        /// Uses the inherited mUnitSize.
        /// </summary>
        public void Print(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, DateTime mStartDate, int xZoom, int mTierHeight)
        {
            Print(g, mStartPoint, mStartDate, xZoom, mTierHeight, this.mUnitSize);
        }
        public void Print(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, DateTime mStartDate, int xZoom, int mTierHeight, int mUnitSize)
        {
            // Later screen Draw calls on this instance will no longer clear the surface first.
            mClear = false;
            Draw(g, mStartPoint, mStartDate, true, xZoom, mTierHeight, mUnitSize);
        }

        private void Draw(System.Drawing.Graphics g, Point mStartPoint, DateTime mStartDate, bool DrawNW, int xZoom, int mTierHeight, int mUnitSize)
        {
            // Only exactly zero throws; any value below 10, negatives included, is raised to 10.
            if (xZoom == 0)
                throw new Exception("DrawHeader.Draw: xZoom must be greater than zero.");

            if (xZoom < 10)
               xZoom = 10;

            // Tips are rebuilt on every draw, so lookups see only the last rendering.
            mBTipText.Clear();
            mBTipPoint.Clear();
            mMTipText.Clear();
            mMTipPoint.Clear();
            mTTipPoint.Clear();
            mTTipText.Clear();


            Font mTFont = new Font("Arial",8.0f);
            Font mMFont = new Font("Arial", 8.0f);
            Font mBFont = new Font("Arial", 8.0f);

            // Scale the 8-point font by tier height over 17: a 34-pixel tier gives 16 points.
            mTFont = new Font(mTFont.Name,
                              mTFont.Size * (float)mTierHeight / (float)17,
                              mTFont.Style, GraphicsUnit.Point);
            mMFont = new Font(mMFont.Name,
                              mMFont.Size * (float)mTierHeight / (float)17,
                              mMFont.Style, GraphicsUnit.Point);
            mBFont = new Font(mBFont.Name,
                              mBFont.Size * (float)mTierHeight / (float)17,
                              mBFont.Style, GraphicsUnit.Point);


            SolidBrush mBTextBrush = new SolidBrush(System.Drawing.Color.Black);
            SolidBrush mMTextBrush = new SolidBrush(System.Drawing.Color.Black);
            SolidBrush mTTextBrush = new SolidBrush(System.Drawing.Color.Black);

            bool mMiddleFound = false;
            bool mTopFound = false;

            /* variables for Drawing */
            DateTime mBStart = mStartDate;
            // Align middle and top tiers to the project start, jump by whole units toward mBStart,
            // then step back while they start after mBStart, so each first label begins at or left
            // of x 0.
            DateTime mMStart = GanttUnit.SetStartCount(mProjectStart, mTimescale.MiddleTier.Units, mTimescale.MiddleYearStartMonth, mTimescale.WeekStart, mTimescale.MiddleTier.Count);
            int mCount = GanttUnit.UnitsDifCount(mMStart, mBStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
            mMStart = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count * mCount);
            while (mMStart.Ticks > mBStart.Ticks)
                mMStart = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count * -1);

            DateTime mTStart = GanttUnit.SetStartCount(mProjectStart, mTimescale.TopTier.Units, mTimescale.TopYearStartMonth, mTimescale.WeekStart, mTimescale.TopTier.Count);
            mCount = GanttUnit.UnitsDifCount(mTStart, mBStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count);
            mTStart = GanttUnit.AddUnit(mTStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count * mCount);
            while (mTStart.Ticks > mBStart.Ticks)
                mTStart = GanttUnit.AddUnit(mTStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count * -1);

            // End of the first unit in each tier; the loops below compare these ends to decide
            // when a label closes.
            DateTime mBEnd = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
            DateTime mMEnd = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
            DateTime mTEnd = GanttUnit.AddUnit(mTStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count);

            // The fourth argument is true only when bottom and middle tiers share both unit and
            // count.
            int mBSize = GanttUnit.GetUnitSize(mTimescale.BottomTier.Units,
                                               mTimescale.Size,
                                               (mTimescale.BottomTier.Units == mTimescale.MiddleTier.Units && 
                                                mTimescale.BottomTier.Count == mTimescale.MiddleTier.Count),
                                               xZoom,
                                               mUnitSize != -1,
                                               mUnitSize
                                              );
            DateTime mPreviousBStart = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, -mTimescale.BottomTier.Count);
            // Length of the bottom unit ending at mBStart, used as ticks per mBSize pixels for
            // middle and top offsets.
            double mBTicks = mBStart.Ticks - mPreviousBStart.Ticks;

            // Without a panel, the width runs from mStartPoint.X to the right edge of the clip,
            // inclusive.
            int mWidth = mPanel == null ? (int)g.ClipBounds.Right - mStartPoint.X + 1 : mPanel.Width;

            // These guards come before the divisions they protect: mWidth / mBSize and the offsets
            // divided by mBTicks.
            if (mBSize == 0)
                throw new Exception("DrawHeader.Draw: mBSize is 0. Avoided divide by 0.");

            int mBCount = mWidth / mBSize + 1;
            int mBStartX = 0;
            int mBEndX = 0;

                if (mBTicks == 0)
                    throw new Exception("DrawHeader.Draw: mBTicks is 0. Avoided divide by 0.");
            // x where the current middle unit began, zero or negative; a weekly unit that started
            // 3 days earlier over 30-pixel days gives -90.
            int mMEndX = mBEndX - (int)((double)(mBStart.Ticks - mMStart.Ticks) / mBTicks * (double)mBSize);
            int mMStartX = mMEndX;

            int mTEndX = mBEndX - (int)((mBStart.Ticks - mTStart.Ticks) / mBTicks * (double)mBSize);
            int mTStartX= mTEndX;

            // mShow sets the rows. At 3, the top tier is row 0, middle row 1 and bottom row 2. At
            // 2, middle is row 0 and bottom row 1. At 1, only the middle tier is drawn, in row 0.
            int mShow = mTimescale.Show;
            RectangleF mNameBox = new RectangleF(
                                                   (float)0,
                                                   (float)((mShow - 1) * mTierHeight + 1 + mStartPoint.Y),
                                                   (float)0,
                                                   (float)(mTierHeight - 1)
                                                  );

            StringFormat mBNameFormat = new StringFormat();
            // Tier Align is cast directly to StringAlignment; LineLimit shows only whole lines and
            // Character trimming cuts overflow at any character.
            mBNameFormat.Alignment = (StringAlignment)mTimescale.BottomTier.Align;
            mBNameFormat.FormatFlags = StringFormatFlags.LineLimit;
            mBNameFormat.Trimming = StringTrimming.Character;

            RectangleF mMNameBox = new RectangleF(
                                                   0,
                                                   (float)(((mShow - 2 > 0 ? 1 : 0) * mTierHeight) + 1 + mStartPoint.Y),
                                                   (float)0,
                                                   (float)(mTierHeight - 1)
                                                  );

            StringFormat mMNameFormat = new StringFormat();
            mMNameFormat.Alignment = (StringAlignment)mTimescale.MiddleTier.Align;
            mMNameFormat.FormatFlags = StringFormatFlags.LineLimit;
            mMNameFormat.Trimming = StringTrimming.Character;

            RectangleF mTNameBox2 = new RectangleF(
                                                   (float)0,
                                                   (float)(1 + mStartPoint.Y),
                                                   (float)0,
                                                   (float)(mTierHeight - 1)
                                                  );

            StringFormat mTNameFormat = new StringFormat();
            mTNameFormat.Alignment = (StringAlignment)mTimescale.TopTier.Align;
            mTNameFormat.FormatFlags = StringFormatFlags.LineLimit;
            mTNameFormat.Trimming = StringTrimming.Character;

            // Screen draws clear to the control colour; prints keep existing content because Print
            // resets mClear.
            if (mClear)
                g.Clear(System.Drawing.SystemColors.Control);
            
            // pX draws the vertical ticks between labels and pY the horizontal tier lines; both
            // are gray when there is no view.
            System.Drawing.Pen pX = new Pen(Color.Gray);
            if (mView != null)
            {
            pX = ScreenGantt.GetPen(mView.GGridlines.TitleVertical.Color, mView.GGridlines.TitleVertical.Type, mView.GGridlines.ColorRGB);
            }

            System.Drawing.Pen pY = new Pen(Color.Gray);
            if (mView != null)
            {
                pY = ScreenGantt.GetPen(mView.GGridlines.TitleHorizontal.Color, mView.GGridlines.TitleHorizontal.Type, mView.GGridlines.ColorRGB);
            }

            string mBName;
            string mMName;
            string mTName;

            for (int i = 0; i < mBCount; i++)
                {

                    mBEndX = mBStartX;
                    mBStartX = mBEndX + mBSize;
                    // x 0 is mStartDate and the box leaves 2 pixels each side, so mBSize 30 gives
                    // a 26-pixel label at x 2 + mStartPoint.X for the first column.
                    mNameBox.X = (float)(mBEndX + 2 + mStartPoint.X);
                  mNameBox.Width = (float)(mBStartX - mBEndX - 4);
                  mBName = GanttUnit.GetBottomText(mBStart, mTimescale.BottomTier.Units, OptionsView);
                    // Bottom labels and ticks appear only with two or more rows, but their tip
                    // data is recorded regardless.
                    if (mShow > 1)
                    {
                        if (mTimescale.BottomTier.TickLines == true)
                            g.DrawLine(pX, mBStartX - 1 + mStartPoint.X, ((mShow - 1) * mTierHeight) + mStartPoint.Y, mBStartX - 1 + mStartPoint.X, (mTierHeight * mShow) - 1 + mStartPoint.Y);
                        g.DrawString(mBName, mBFont, mBTextBrush, mNameBox, mBNameFormat);
                    }

                    // Spans are stored without mStartPoint, so tip lookups use coordinates
                    // relative to the drawing origin.
                    mBTipPoint.Add(new Point(mBEndX, mBStartX - 1));
                    mBTipText.Add(mBStart.ToShortDateString());

                    // After this step mBStartX is the x of mBStart, which the offsets below are
                    // measured from.
                    mBStart = mBEnd;
                    mBEnd = GanttUnit.AddUnit(mBStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);

                    // Close every middle unit that ends before the new mBEnd. The offset is never
                    // negative, since the previous pass left mMEnd at or past this mBStart; a
                    // boundary at 12:00 over 30-pixel days gives 15.
                    while (mMEnd.Ticks < mBEnd.Ticks)
                    {
                        int mMOffset = (int)((mMEnd.Ticks - mBStart.Ticks) / mBTicks * mBSize);
                        mMStartX = mMEndX;
                        mMEndX = mBStartX + mMOffset;
                        mMNameBox.X = (float)(mMStartX + 2 + mStartPoint.X);
                        mMNameBox.Width = (float)(mMEndX - mMStartX - 4);
                        mMName = GanttUnit.GetMiddleText(mMStart, mTimescale.MiddleTier.Units, OptionsView);
                        if (mTimescale.MiddleTier.TickLines == true)
                            g.DrawLine(pX, mMEndX - 1 + mStartPoint.X, (mShow > 2 ? mTierHeight : 0) + mStartPoint.Y, mMEndX - 1 + mStartPoint.X, (mShow > 2 ? mTierHeight : 0) + 16 + mStartPoint.Y);
                        g.DrawString(mMName, mMFont, mMTextBrush, mMNameBox, mMNameFormat);

                        mMTipPoint.Add(new Point(mMStartX, mMEndX - 1));
                        mMTipText.Add(mMStart.ToShortDateString() + " - " + mMEnd.ToShortDateString());

                        mMStart = mMEnd;
                        mMEnd = GanttUnit.AddUnit(mMStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
                        // True only if a middle unit closed in the last column; otherwise the
                        // still-open unit is labeled after the loop.
                        mMiddleFound = (i == mBCount - 1);
                    }
                    // Same walk for the top tier, done only when three rows are shown.
                    while (mTEnd.Ticks < mBEnd.Ticks && mShow == 3)
                    {
                        int mTOffset = (int)((mTEnd.Ticks - mBStart.Ticks) / mBTicks * mBSize);
                        mTStartX = mTEndX;
                        mTEndX = mBStartX + mTOffset;
                        mTNameBox2.X = (float)(mTStartX + 2 + mStartPoint.X);
                        mTNameBox2.Width = (float)(mTEndX - mTStartX - 4);
                        mTName = GanttUnit.GetTopText(mTStart, mTimescale.TopTier.Units, OptionsView);
                        if (mTimescale.TopTier.TickLines == true)
                            g.DrawLine(pX, mTEndX - 1 + mStartPoint.X, mStartPoint.Y, mTEndX - 1 + mStartPoint.X, 16 + mStartPoint.Y);
                        g.DrawString(mTName, mTFont, mTTextBrush, mTNameBox2, mTNameFormat);

                        mTTipPoint.Add(new Point(mTStartX, mTEndX - 1));
                        mTTipText.Add(mTStart.ToShortDateString() + " - " + mTEnd.ToShortDateString());

                        mTStart = mTEnd;
                        mTEnd = GanttUnit.AddUnit(mTStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count);
                        mTopFound = (i == mBCount - 1);
                    }
                }

                // Label the middle unit still open at the right edge. Its end lies at or past
                // mBStart, so the box can run beyond mWidth. Its tick uses the fixed gray pen at
                // full tier height.
                if (!mMiddleFound)
                {
                    int mMOffset = (int)((mMEnd.Ticks - mBStart.Ticks) / mBTicks * mBSize);
                    mMStartX = mMEndX;
                    mMEndX = mBStartX + mMOffset;
                    mMNameBox.X = (float)(mMStartX + 2 + mStartPoint.X);
                    mMNameBox.Width = (float)(mMEndX - mMStartX - 4);
                    mMName = GanttUnit.GetMiddleText(mMStart, mTimescale.MiddleTier.Units, OptionsView);
                    if (mTimescale.MiddleTier.TickLines == true)
                        g.DrawLine(Pens.Gray, mMEndX - 1 + mStartPoint.X, (mShow > 2 ? mTierHeight : 0) + mStartPoint.Y, mMEndX - 1 + mStartPoint.X, (mShow > 2 ? mTierHeight : 0) + mTierHeight - 1 + mStartPoint.Y);
                    g.DrawString(mMName, mMFont, mMTextBrush, mMNameBox, mMNameFormat);

                    mMTipPoint.Add(new Point(mMStartX, mMEndX - 1));
                    mMTipText.Add(mMStart.ToShortDateString() + " - " + mMEnd.ToShortDateString());
                }

                // Same for the still-open top unit, only with three rows.
                if (!mTopFound && mShow == 3)
                {
                    int mTOffset = (int)((mTEnd.Ticks - mBStart.Ticks) / mBTicks * mBSize);
                    mTStartX = mTEndX;
                    mTEndX = mBStartX + mTOffset;
                    mTNameBox2.X = (float)(mTStartX + 2 + mStartPoint.X);
                    mTNameBox2.Width = (float)(mTEndX - mTStartX - 4);
                    mTName = GanttUnit.GetTopText(mTStart, mTimescale.TopTier.Units, OptionsView);
                    if (mTimescale.TopTier.TickLines == true)
                        g.DrawLine(Pens.Gray, mTEndX - 1 + mStartPoint.X, mStartPoint.Y, mTEndX - 1 + mStartPoint.X, mTierHeight - 1 + mStartPoint.Y );
                    g.DrawString(mTName, mTFont, mTTextBrush, mTNameBox2, mTNameFormat);

                    mTTipPoint.Add(new Point(mTStartX, mTEndX - 1));
                    mTTipText.Add(mTStart.ToShortDateString() + " - " + mTEnd.ToShortDateString());
                }

                // Separators sit on the last pixel row of every tier except the bottom one, which
                // the line below always draws.
                if (mTimescale.ScaleSeparator)  //show the lines that separate the date headings
                {
                    for (int j = 1; j < mShow; j++)
                    {
                        g.DrawLine(pY, mStartPoint.X, (j * mTierHeight) - 1 + mStartPoint.Y, mWidth - 1 + mStartPoint.X, (j * mTierHeight) - 1 + mStartPoint.Y);
                    }
                }

                //the bottom line
                g.DrawLine(pY, mStartPoint.X, mTierHeight * mShow - 1 + mStartPoint.Y, mWidth - 1 + mStartPoint.X, (mTierHeight * mShow) - 1 + mStartPoint.Y);
        }

        /// <summary>
        /// Row 0 reads the middle-tier tips and row 1 the bottom-tier tips; any other row, or an
        /// index outside the list such as -1 from GetTipPoint, yields an empty string.
        /// </summary>
        public override string GetTipText(Point mTip)
        {
            string mString = "";
            if (mTip.Y == 0)
            {
                if (mTip.X >= 0 && mTip.X < mMTipText.Count)
                    mString = (string)mMTipText[mTip.X];
            }
            if (mTip.Y == 1)
            {
                if (mTip.X >= 0 && mTip.X < mBTipText.Count)
                    mString = (string)mBTipText[mTip.X];
            }
            return mString;
        }

        /// <summary>
        /// The row is mY / 17, so y 0 to 16 is row 0 and 17 to 33 row 1. X stays -1 when no span
        /// contains mX. Spans include both edges, and the last match wins.
        /// </summary>
        public override Point GetTipPoint(int mX, int mY)
        {
            Point mTip = new Point(-1, -1);
            int i = -1;
            mTip.Y = mY / 17;
            if (mTip.Y == 0)
            {
                foreach (Point mPoint in mMTipPoint)
                {
                    i++;
                    if (mX >= mPoint.X && mX <= mPoint.Y)
                        mTip.X = i;
                }
            }
            if (mTip.Y == 1)
            {
                foreach (Point mPoint in mBTipPoint)
                {
                    i++;
                    if (mX >= mPoint.X && mX <= mPoint.Y)
                        mTip.X = i;
                }
            }
            return mTip;
        }
    }
}
