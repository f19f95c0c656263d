/*
 * Draws the two-row timescale header above the Gantt chart: middle-tier labels across the top row
 * and bottom-tier labels beneath, with optional tick lines and separators. Each draw walks
 * bottom-tier units across the visible width and emits a middle-tier cell whenever a middle
 * boundary passes. It records every cell's pixel span and date text as it goes. GetTipPoint maps a
 * mouse position to a row and cell index from those records, and GetTipText returns the matching
 * text, so both reflect only the most recent Draw or Print.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using static Velvario.ZENBETRO.Mpp.DrawShape;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo;
using Velvario.HPV_Solo.Utils;


namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	public class DrawHeader: DrawHeadBack
	{
		/// <summary>
		/// mBTipText/mBTipPoint hold the bottom-row cells and mMTipText/mMTipPoint the middle-row
		/// cells, in drawing order. Each span is a Point whose X is the left pixel and Y the right
		/// pixel, relative to the drawing origin.
		/// </summary>
		private System.Collections.ArrayList mBTipText;
		private System.Collections.ArrayList mMTipText;
		private System.Collections.ArrayList mBTipPoint;
		private System.Collections.ArrayList mMTipPoint;

		private Point		mDrawPoint=new Point(0,0);

		public DrawHeader(ViewData _View, Timescale _Timescale, DateTime _Start, DateTime _ProjectStart, DateTime _ProjectFinish, MPPDatePattern _DatePattern, Panel _Panel, int _Heigth): base(_View, _Timescale, _Start, _ProjectStart, _ProjectFinish, _DatePattern, _Panel, _Heigth)
		{
			mBTipText=new System.Collections.ArrayList();
			mBTipPoint=new System.Collections.ArrayList();
			mMTipText=new System.Collections.ArrayList();
			mMTipPoint=new System.Collections.ArrayList();
		}

		/// <summary>
		/// Screen drawing uses zoom 100 and a tier height of 17, the same 17 that GetTipPoint
		/// divides by.
		/// </summary>
		override public void Draw(System.Drawing.Graphics g, bool DrawNW)
		{
			Draw(	g, mDrawPoint, mStart, DrawNW, 100, 17, mUnitSize);
		}

		public void Draw(System.Drawing.Graphics g, bool DrawNW, int mUnitSize)
		{
			Draw(	g, mDrawPoint, mStart, DrawNW, 100, 17, mUnitSize);
		}

		public void Print(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, int xZoom, int mTierHeight)
		{
			this.Print ( g, mStartPoint, mStartDate, xZoom, mTierHeight, mUnitSize);
		}

		/// <summary>
		/// Printing turns mClear off for this object and always passes DrawNW true.
		/// </summary>
		public void Print(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, int xZoom, int mTierHeight, int mUnitSize)
		{
			mClear=false;
			Draw(g, mStartPoint, mStartDate, true, xZoom, mTierHeight, mUnitSize);
		}

		private void Draw(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, bool DrawNW, int xZoom, int mTierHeight, int mUnitSize) 
		{
			bool IsWindowSplit = Global.app != null && Global.app.IsWindowSplit;

			// A zoom of zero throws; any other value below 10, negatives included, is raised to
			// 10.
			if (xZoom == 0) 
			{
				throw new Exception("DrawHeader.Draw: xZoom must be greater than zero.");
			}
			if (xZoom < 10) 
			{
				xZoom = 10;
			}

			// Tooltip records are rebuilt on each draw, so their indexes match the cells just
			// drawn.
			mBTipText.Clear();
			mBTipPoint.Clear();
			mMTipText.Clear();
			mMTipPoint.Clear();

			TextStyle Front1=TextStyles.GetTierStyle(mView, 1);
			FontStyle fs1 = FontStyle.Regular;
			if (Front1.Bold) 
			{
				fs1|=FontStyle.Bold;
			}
			if (Front1.Italic) 
			{
				fs1|=FontStyle.Italic;
			}
			if (Front1.Underline) 
			{
				fs1|=FontStyle.Underline;
			}
			TextStyle Front2=TextStyles.GetTierStyle(mView, 2);
			FontStyle fs2 = FontStyle.Regular;
			if (Front2.Bold) 
			{
				fs2|=FontStyle.Bold;
			}
			if (Front2.Italic) 
			{
				fs2|=FontStyle.Italic;
			}
			if (Front2.Underline) 
			{
				fs2|=FontStyle.Underline;
			}
			// Font sizes above 8 points are capped at 8.
			Font fnt1=new Font(Front1.FontName, Front1.FontSize>8?8:Front1.FontSize, fs1, GraphicsUnit.Point);
			Font fnt2=new Font(Front2.FontName, Front2.FontSize>8?8:Front2.FontSize, fs2, GraphicsUnit.Point);

			SolidBrush		fb1=new SolidBrush(Front1.CellColor);
			SolidBrush 		fb2=new SolidBrush(Front2.CellColor);
			System.DateTime 	DateMiddle1, DateBottom1, DateMiddle2;
			System.DateTime 	xDateMiddle1;
			RectangleF 	mTierBottom, mTierMiddle;
			StringFormat 	sfFormat1, sfFormat2;
			bool		DrewLast=false;

			int		xXX1, xXX2;
			int SizePerUnit, Xpos, LastXpos, LastXXpos, NumUnits;


			double		MiddleTickDiff;
			string s;
			string m;

			// init vars
			DateMiddle1=mStartDate;
			// The middle period is aligned from the project start and moved forward in whole
			// periods to the display start. It is then stepped back until it is at or before the
			// display start, so the first middle cell may begin left of the visible area.
			DateMiddle2=GanttUnit.SetStartCount(mProjectStart, mTimescale.MiddleTier.Units, mTimescale.MiddleYearStartMonth, mTimescale.WeekStart, mTimescale.MiddleTier.Count); // fix to original start time
			int periodsToStart = GanttUnit.UnitsDifCount(DateMiddle2, DateMiddle1, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);   // get date period from original to display start
			DateMiddle2=GanttUnit.AddUnit(DateMiddle2, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count*periodsToStart); // fix to original start time
			while (DateMiddle2.Ticks > DateMiddle1.Ticks) 
			{
				DateMiddle2=GanttUnit.AddUnit(DateMiddle2, mTimescale.MiddleTier.Units, -mTimescale.MiddleTier.Count);  
			}
			// DateBottom1 is the end of the first bottom unit, and xDateMiddle1 is the end of the
			// current middle period.
			DateBottom1=GanttUnit.AddUnit(DateMiddle1, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
			xDateMiddle1=GanttUnit.AddUnit(DateMiddle2, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);

			SizePerUnit= GanttUnit.GetUnitSize(mTimescale, mDatePattern, xZoom, (mUnitSize!=-1), mUnitSize);
			System.DateTime dPreviousEndBottomTier = GanttUnit.AddUnit(DateMiddle1, mTimescale.BottomTier.Units, -mTimescale.BottomTier.Count);
			// MiddleTickDiff is the tick length of the bottom unit just before the display start
			// and serves as the ticks-to-pixels scale for middle-tier positions.
			MiddleTickDiff=DateMiddle1.Ticks-dPreviousEndBottomTier.Ticks;

			// Without a panel, the width runs from the origin to the right edge of the graphics
			// clip.
			int ClientWidth = (mPanel!=null)?mPanel.Width:(int) g.ClipBounds.Right - mStartPoint.X + 1;
			if (SizePerUnit == 0) 
			{
				throw new Exception("DrawHeader.Draw: mBSize is 0. Avoided divide by 0.");
			}

			NumUnits=ClientWidth/SizePerUnit+1;
			LastXpos=LastXXpos=Xpos=0;
			if (MiddleTickDiff == 0) 
			{
				throw new Exception("DrawHeader.Draw: mBTicks is 0. Avoided divide by 0.");
			}
			// This is the left edge of the first middle cell, which is negative when its period
			// began earlier. A week that started 2 days before the display start, with daily units
			// of 20 px, gives -40.
			LastXXpos=xXX2=Xpos - (int)(((DateMiddle1.Ticks - DateMiddle2.Ticks) / (MiddleTickDiff)) * SizePerUnit);
			// The bottom row starts at tierHeight+1 below the origin; text boxes in both rows are
			// later inset 2 px on each side.
			mTierBottom=new RectangleF(0, mTierHeight+1+mStartPoint.Y, 0, (mTierHeight-1));
			sfFormat1 = new StringFormat();
			sfFormat1.Alignment=(StringAlignment)mTimescale.BottomTier.Align;
			sfFormat1.FormatFlags=StringFormatFlags.LineLimit;
			sfFormat1.Trimming=StringTrimming.Character;
			mTierMiddle=new RectangleF(0, 1+mStartPoint.Y, 0, (mTierHeight-1));
			sfFormat2 = new StringFormat();
			sfFormat2.Alignment=(StringAlignment)mTimescale.MiddleTier.Align;
			sfFormat2.FormatFlags=StringFormatFlags.LineLimit;
			sfFormat2.Trimming=StringTrimming.Character;

			if (mClear) 
			{
				g.Clear(SystemColors.Control);
			}

			Pen penTitleVerticalGridline = new Pen(Color.Gray);
			if (mView!=null)
			{
				penTitleVerticalGridline = ScreenGantt.GetPen(mView.GGridlines.TitleVertical.Color, mView.GGridlines.TitleVertical.Type, mView.GGridlines.ColorRGB);
			}

			Pen penUnitSeparator = new Pen(Color.Gray);
			if (mView!=null)
			{
				penUnitSeparator = ScreenGantt.GetPen(mView.GGridlines.TitleHorizontal.Color, mView.GGridlines.TitleHorizontal.Type, mView.GGridlines.ColorRGB);
			}

			// loop through and draw each timescale bottom tier unit in area visible
			for (int x=0; x<NumUnits; x++) 
			{

				LastXpos=Xpos;
				Xpos= LastXpos + SizePerUnit;

				mTierBottom.X = LastXpos+2+mStartPoint.X;
				mTierBottom.Width= Xpos-LastXpos-4;

				// At this point, DateMiddle1 holds the start of the current bottom unit.
				s = mDatePattern.GetTimescaleText(mTimescale.BottomTier.Label, DateMiddle1, mProjectStart, mProjectFinish);

				// The tick marks the cell's right edge at Xpos-1.
				if (mTimescale.BottomTier.TickLines)
				{
					g.DrawLine(penTitleVerticalGridline, Xpos-1+mStartPoint.X, mTierHeight+mStartPoint.Y, Xpos-1+mStartPoint.X, mTierHeight*2-1+mStartPoint.Y);
				}
				g.DrawString(s, fnt1, fb1, mTierBottom, sfFormat1);

				mBTipPoint.Add(new Point(LastXpos, Xpos-1));
				mBTipText.Add(DateMiddle1.ToShortDateString());

				DateMiddle1=DateBottom1;
			
				DateBottom1=GanttUnit.AddUnit(DateMiddle1, mTimescale.BottomTier.Units, (mTimescale.BottomTier.Count));

				// After stepping, any middle boundary before the next unit's end closes a middle
				// cell. Its x is measured from Xpos, the next unit's left edge.
				while (xDateMiddle1.Ticks < DateBottom1.Ticks) 
				{
					xXX1= (int)(((xDateMiddle1.Ticks - DateMiddle1.Ticks) / (MiddleTickDiff)) * (SizePerUnit));
					LastXXpos=xXX2;
					xXX2= Xpos+xXX1;

					mTierMiddle.X = LastXXpos+2+mStartPoint.X;
					mTierMiddle.Width=xXX2-LastXXpos-4;

					m= mDatePattern.GetTimescaleText(mTimescale.MiddleTier.Label, DateMiddle2, mProjectStart, mProjectFinish);
					if (mTimescale.MiddleTier.TickLines)
					{
						g.DrawLine(penTitleVerticalGridline, xXX2-1+mStartPoint.X, 0+mStartPoint.Y, xXX2-1+mStartPoint.X, mTierHeight-1+mStartPoint.Y);
					}
					g.DrawString(m, fnt2, fb2, mTierMiddle, sfFormat2);

					mMTipPoint.Add(new Point(LastXXpos, xXX2-1));
					mMTipText.Add(DateMiddle2.ToShortDateString() + " - " + xDateMiddle1.ToShortDateString());

					DateMiddle2=xDateMiddle1;

					xDateMiddle1=GanttUnit.AddUnit(DateMiddle2, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);

					// DrewLast is true only if a middle cell closed during the final pass.
					DrewLast=(x==NumUnits-1);
				}
			}
			// Otherwise the still-open middle cell is drawn out to its full end, which may extend
			// past the visible width.
			if (!DrewLast) 
			{
				xXX1= (int)(((xDateMiddle1.Ticks - DateMiddle1.Ticks) / (MiddleTickDiff)) * (SizePerUnit));
				LastXXpos=xXX2;
				xXX2= Xpos+xXX1;

				mTierMiddle.X = LastXXpos+2+mStartPoint.X;
				mTierMiddle.Width=xXX2-LastXXpos-4;

				m= mDatePattern.GetTimescaleText(mTimescale.MiddleTier.Label, DateMiddle2, mProjectStart, mProjectFinish);
				if (mTimescale.MiddleTier.TickLines)
				{
					g.DrawLine(Pens.Gray, xXX2-1+mStartPoint.X, 0+mStartPoint.Y, xXX2-1+mStartPoint.X, mTierHeight-1+mStartPoint.Y);
				}
				g.DrawString(m, fnt2, fb2, mTierMiddle, sfFormat2);

				mMTipPoint.Add(new Point(LastXXpos, xXX2-1));
				mMTipText.Add(DateMiddle2.ToShortDateString() + " - " + xDateMiddle1.ToShortDateString());
			}

			// The line between the two rows is optional; the line under the bottom row is always
			// drawn.
			if (mTimescale.ScaleSeparator)
			{
				g.DrawLine(penUnitSeparator, mStartPoint.X, mTierHeight-1+mStartPoint.Y, ClientWidth-1+mStartPoint.X, mTierHeight-1+mStartPoint.Y);
			}
			g.DrawLine(penUnitSeparator, mStartPoint.X, mTierHeight*2-1+mStartPoint.Y, ClientWidth-1+mStartPoint.X, mTierHeight*2-1+mStartPoint.Y);
		}

		/// <summary>
		/// mTip.Y 0 reads the middle row and 1 the bottom row; any other row or an out-of-range
		/// index returns an empty string.
		/// </summary>
		public override string GetTipText(System.Drawing.Point mTip)
		{
			string	mRetString="";
			if(mTip.Y==0 && mTip.X>=0 && mTip.X<mMTipText.Count)
			{
				mRetString = (string) mMTipText[mTip.X];
			}
			if(mTip.Y==1 && mTip.X>=0 && mTip.X<mBTipText.Count)
			{
				mRetString = (string) mBTipText[mTip.X];
			}
			return(mRetString);
		}

		/// <summary>
		/// The row is mY / 17 with integer division: mY 0–16 gives row 0 and 17–33 row 1, and -16
		/// to -1 also truncates to 0. Rows beyond 1 leave X at -1. Otherwise the last matching span
		/// wins, and X stays -1 when no span matches.
		/// </summary>
		public override Point GetTipPoint(int mX, int mY)
		{
			Point	mRetValue=new Point (-1,-1);
			int		mXCount=-1;
			mRetValue.Y=mY/17;
			if(mRetValue.Y==0)
			{
				foreach (Point _point in mMTipPoint)
				{
					mXCount++; 
					if(mX>=_point.X && mX<=_point.Y)
					{
						mRetValue.X=mXCount;
					}
				}
			}
			if(mRetValue.Y==1)
			{
				foreach (Point _point in mBTipPoint)
				{
					mXCount++; 
					if(mX>=_point.X && mX<=_point.Y)
					{
						mRetValue.X=mXCount;
					}
				}
			}
			return(mRetValue);
		}

	}

}
