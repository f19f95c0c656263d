/*
 * Paints the Gantt chart's time-grid background behind the bars. It draws hatched fills for
 * non-working bottom-tier units, vertical lines at bottom- and middle-tier boundaries, and marker
 * lines for project start, project finish, status date and today. Draw sets the order of the two
 * layers from mTimescale.Draw. The public DrawLines/DrawBack and Print methods all lead into two
 * private workers, which walk the visible width one bottom-tier unit at a time. Screen calls use
 * the origin field and the inherited mStart, while print calls pass their own origin, start date
 * and zoom. Before it reads gridline pens, the line worker may replace the shared mView with the
 * upper, lower or active window's view.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;
using static Velvario.ZENBETRO.Mpp.DrawShape;
using Velvario.HPV_Solo.Screens.Common;
using Velvario.HPV_Solo;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	public class DrawBackground: DrawHeadBack
	{
		/// <summary>
		/// Origin for screen drawing; the Print methods take their own origin instead.
		/// </summary>
		private System.Drawing.Point		mDrawPoint=new Point(0,0);
		public bool parentIsLowerView = false;	// indicates if is child of Upper or Lower View (used to set the correct view when splitting vertically)

		public DrawBackground(ViewData _View, Timescale _Timescale, DateTime _Start, DateTime _ProjectStartDate, DateTime _ProjectFinishDate, MPPDatePattern _DatePattern, Panel _Panel, int _Height): base(_View, _Timescale, _Start, _ProjectStartDate, _ProjectFinishDate, _DatePattern, _Panel, _Height)
		{
		}

		/// <summary>
		/// Layer order follows mTimescale.Draw. With 1, lines are painted first and the hatched
		/// fill over them. With 0 or less, the fill comes first and the lines go on top. Above 1,
		/// only lines are drawn, because the fill is skipped both here and inside the fill worker.
		/// </summary>
		override public void Draw(System.Drawing.Graphics g, bool DrawNW)
		{
			// PrintLines and PrintBack set mClear to false, which also suppresses this clear on
			// later calls unless it is set again.
			if (mClear) 
			{
				g.Clear(System.Drawing.Color.White);
			}

			if(mTimescale.Draw==1)
			{
				DrawLines(	g, DrawNW, mPanel.Size);
			}
			if(mTimescale.Draw<=1)
			{
				DrawBack(	g, DrawNW, mPanel.Size);
			}
			if(mTimescale.Draw!=1)
			{
				DrawLines(	g, DrawNW, mPanel.Size);
			}
		}

		/// <summary>
		/// A unit size of -1 selects a zoom of 100; otherwise mUnitSize itself is passed as the
		/// zoom. The worker also receives mUnitSize, so GetUnitSize gets a fixed-size flag whenever
		/// it is not -1.
		/// </summary>
		public void DrawLines(System.Drawing.Graphics g, bool DrawNW, System.Drawing.Size AreaSize)
		{
			if(mUnitSize==-1)
			{
				DrawLines(	g, mDrawPoint, mStart, DrawNW, 100, AreaSize);
			}
			else
			{
				DrawLines(	g, mDrawPoint, mStart, DrawNW, mUnitSize, AreaSize);
			}
		}

		/// <summary>
		/// Same zoom choice as DrawLines: 100 when mUnitSize is -1, otherwise mUnitSize.
		/// </summary>
		public void DrawBack(System.Drawing.Graphics g, bool DrawNW, System.Drawing.Size AreaSize)
		{
			if(mUnitSize==-1)
			{
				DrawBack(	g, mDrawPoint, mStart, DrawNW, 100, AreaSize);
			}
			else
			{
				DrawBack(	g, mDrawPoint, mStart, DrawNW, mUnitSize, AreaSize);
			}
		}


		/// <summary>
		/// Printing always passes DrawNW true with the caller's origin, start date and zoom, and
		/// turns mClear off first.
		/// </summary>
		public void PrintLines(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, int xZoom, System.Drawing.Size AreaSize)
		{
			mClear=false;
			DrawLines(	g, mStartPoint, mStartDate, true, xZoom, AreaSize);
		}

		public void PrintBack(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, int xZoom, System.Drawing.Size AreaSize)
		{
			mClear=false;
			DrawBack(	g, mStartPoint, mStartDate, true, xZoom, AreaSize);
		}






		/// <summary>
		/// Forwards with the inherited mUnitSize as the explicit unit size.
		/// </summary>
		private void DrawLines(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, bool DrawNW, int xZoom, System.Drawing.Size AreaSize) 
		{
			DrawLines( g, mStartPoint, mStartDate, DrawNW, xZoom, mUnitSize, AreaSize);
		}

		/// <summary>
		/// For each bottom-tier unit, draws any marker line whose date falls inside the unit at a
		/// proportional offset. It then draws the unit's left boundary line or, where middle-tier
		/// boundaries fall inside the unit, those lines instead.
		/// </summary>
		private void DrawLines(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, bool DrawNW, int xZoom, int mUnitSize, System.Drawing.Size AreaSize) 
		{
			// The split state picks which window's view supplies the gridline colours. The current
			// view is kept if the chosen one has none, or when there is no main window (the web's
			// print).
			bool IsWindowSplit = Global.app != null && Global.app.IsWindowSplit;

			// find out if in split mode so that we know which view were using
			if (IsWindowSplit)
			{
				if (parentIsLowerView)
				{
					if (Global.app.lowerView.View != null)
						mView = Global.app.lowerView.View;
				}
				else
				{
					if (Global.app.upperView.View != null)
						mView = Global.app.upperView.View;
				}
			}
			else if (Global.app != null)
			{
				if (Global.app.activeView.View != null)
					mView = Global.app.activeView.View;
			}

			DateTime dBPeriodStart = mStartDate;
			DateTime dBPeriodEnd;

			// Middle and top tier periods are first aligned from the project start, then moved
			// forward by whole periods to the display start, so boundaries stay on the project's
			// grid when scrolling.
			DateTime dMPeriodStart = GanttUnit.SetStartCount(mProjectStart, mTimescale.MiddleTier.Units, mTimescale.MiddleYearStartMonth, mTimescale.WeekStart, mTimescale.MiddleTier.Count);
			DateTime dMPeriodEnd;

			DateTime dTPeriodStart = GanttUnit.SetStartCount(mProjectStart, mTimescale.TopTier.Units, mTimescale.MiddleYearStartMonth, mTimescale.WeekStart, mTimescale.TopTier.Count);

			int iCount;
			int periodsToStart = GanttUnit.UnitsDifCount(dMPeriodStart, mStartDate, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);   // get date period from original to display start
			dMPeriodStart = GanttUnit.AddUnit(dMPeriodStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count*periodsToStart); // fix to original start time
			periodsToStart = GanttUnit.UnitsDifCount(dTPeriodStart, mStartDate, mTimescale.TopTier.Units, mTimescale.TopTier.Count);   // get date period from original to display start
			dTPeriodStart = GanttUnit.AddUnit(dTPeriodStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count*periodsToStart); // fix to original start time
			// dBPeriodEnd is the end of the first visible bottom unit; the loop begins by shifting
			// to the next unit.
			dBPeriodEnd = GanttUnit.AddUnit(dBPeriodStart, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);
			dMPeriodEnd = GanttUnit.AddUnit(dMPeriodStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
			GanttUnit.AddUnit(dTPeriodStart, mTimescale.TopTier.Units, mTimescale.TopTier.Count);

			// Pixels per bottom-tier unit; a result of 0 would throw on the NumUnits division
			// below.
			int SizePerUnit= GanttUnit.GetUnitSize(mTimescale, mDatePattern, xZoom, (mUnitSize!=-1), mUnitSize);
			long BPeriodLine=dBPeriodStart.Ticks;

			// BTickDiff is the tick length of the bottom unit ending at the display start and
			// serves as the pixels-per-tick scale for middle-tier lines; daily units give
			// 864,000,000,000 ticks.
			DateTime dBPeriodPreviousEnd = GanttUnit.AddUnit(dBPeriodStart, mTimescale.BottomTier.Units, -mTimescale.BottomTier.Count);
			double BTickDiff=BPeriodLine - dBPeriodPreviousEnd.Ticks;

			int ClientWidth = AreaSize.Width;
			int ClientHeight = AreaSize.Height;

			// One extra unit covers the partial unit at the right edge: a width of 500 with 40 px
			// units gives 13.
			int NumUnits=ClientWidth/SizePerUnit+1;

			int MSize=0;
			int	Xpos=MSize, LastXpos=MSize;

			int XPos2 = Xpos - (int)((( dBPeriodStart.Ticks - dMPeriodStart.Ticks ) / BTickDiff) * SizePerUnit);
			double xAccLines2 = ( dBPeriodStart.Ticks - dTPeriodStart.Ticks ) / BTickDiff;

			// Marker and unit pens default to transparent, so those lines stay invisible unless a
			// view supplies colours; only the middle-tier pen has a visible default, a silver
			// dotted line.
			Pen penYear = new Pen(Color.Silver);
			penYear.DashPattern = new float[] {1,1};
			Pen penUnitLine = new Pen(System.Drawing.Color.Transparent);
			Pen penHorizonGridline = new Pen(System.Drawing.Color.Transparent);
			Pen penCurrentDate = new Pen(System.Drawing.Color.Transparent);
			Pen penProjectStart = new Pen(System.Drawing.Color.Transparent);
			Pen penProjectFinish = new Pen(System.Drawing.Color.Transparent);
			Pen penStatusDate = new Pen(System.Drawing.Color.Transparent);
			Pen penUnitColumn = new Pen(System.Drawing.Color.Transparent);
			float GanttUnitLineWidth = 0;

			if ((Global.app != null ? Global.app.activeView.View : mView) != null)
			{
				penUnitLine = ScreenGantt.GetPen(mView.GGridlines.BottomTierColumn.Color, mView.GGridlines.BottomTierColumn.Type, mView.GGridlines.ColorRGB);
				penYear		= ScreenGantt.GetPen(mView.GGridlines.MiddleTierColumn.Color, mView.GGridlines.MiddleTierColumn.Type, mView.GGridlines.ColorRGB);
				penCurrentDate = ScreenGantt.GetPen(mView.GGridlines.CurrentDate.Color, mView.GGridlines.CurrentDate.Type, mView.GGridlines.ColorRGB);
				penProjectStart	= ScreenGantt.GetPen(mView.GGridlines.ProjectStart.Color, mView.GGridlines.ProjectStart.Type, mView.GGridlines.ColorRGB);
				penProjectFinish = ScreenGantt.GetPen(mView.GGridlines.ProjectFinish.Color, mView.GGridlines.ProjectFinish.Type, mView.GGridlines.ColorRGB);
				penStatusDate = ScreenGantt.GetPen(mView.GGridlines.StatusDate.Color, mView.GGridlines.StatusDate.Type, mView.GGridlines.ColorRGB);
				penUnitColumn = ScreenGantt.GetPen(mView.GGridlines.TopTierColumn.Color, mView.GGridlines.TopTierColumn.Type, mView.GGridlines.ColorRGB);
			}

			for (int x=0; x<NumUnits; x++) 
			{
				LastXpos=Xpos;
				Xpos= LastXpos + SizePerUnit;

				// After this shift, Xpos is the left pixel edge of dBPeriodStart. On the first
				// pass, the unit handled is the second visible one, starting at SizePerUnit.
				dBPeriodStart = dBPeriodEnd;
			
				dBPeriodEnd=GanttUnit.AddUnit(dBPeriodStart, mTimescale.BottomTier.Units, (mTimescale.BottomTier.Count));

				GanttUnitLineWidth = 0;

				if (mView != null)
				{
					// The project start line belongs to a unit whose start date is on or before
					// the project start date and whose end date is on or after it; dates are
					// compared without their time.
					if (dBPeriodStart.Date < mView.mFile.ProjectHeader.StartDate.Date || dBPeriodStart.Date == mView.mFile.ProjectHeader.StartDate.Date)
					{
						if (dBPeriodEnd.Date >= mView.mFile.ProjectHeader.StartDate.Date)
						{
							DateTime DateTemp;
							if (mView.GLayout.RoundBars)
							{
								DateTemp = new DateTime(mView.mFile.ProjectHeader.StartDate.Year, mView.mFile.ProjectHeader.StartDate.Month, mView.mFile.ProjectHeader.StartDate.Day, 0, 0, 0, 0);
							}
							else
							{
								DateTemp = mView.mFile.ProjectHeader.StartDate;
							}
							// This is the fraction of the unit elapsed at the marker time. A start
							// at 08:00 in a one-day unit gives 8/24 ≈ 0.33, so with 30 px units
							// the line sits 10 px into the unit, less the usual 1 px.
							GanttUnitLineWidth = (DateTemp.Ticks-dBPeriodStart.Ticks)/(float)(dBPeriodEnd.Ticks-dBPeriodStart.Ticks);
							g.DrawLine(penProjectStart, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), mStartPoint.Y, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), ClientHeight-1+mStartPoint.Y);
						}
					}
				}

				if (mView != null)
				{
					// The finish marker sits at the end of the finish day: with RoundBars at the
					// following midnight, otherwise at the exact finish time.
					if (dBPeriodStart.Date < mView.mFile.ProjectHeader.FinishDate.Date.AddDays(1) || dBPeriodStart.Date == mView.mFile.ProjectHeader.FinishDate.Date.AddDays(1))
					{
						if (dBPeriodEnd.Date >= mView.mFile.ProjectHeader.FinishDate.Date.AddDays(1))
						{
							DateTime DateTemp;
							if (mView.GLayout.RoundBars)
							{
								DateTemp = new DateTime(mView.mFile.ProjectHeader.FinishDate.Year, mView.mFile.ProjectHeader.FinishDate.Month, mView.mFile.ProjectHeader.FinishDate.Day, 0, 0, 0, 0);
								DateTemp = DateTemp.AddDays(1);
							}
							else
							{
								DateTemp = mView.mFile.ProjectHeader.FinishDate;
							}
							GanttUnitLineWidth = (DateTemp.Ticks-dBPeriodStart.Ticks)/(float)(dBPeriodEnd.Ticks-dBPeriodStart.Ticks);
							g.DrawLine(penProjectFinish, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), mStartPoint.Y, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), ClientHeight-1+mStartPoint.Y);
						}
					}
				}
				
				if (mView != null)
				{
					if (dBPeriodStart.Date < mView.mFile.ProjectHeader.DateStatus.Date.AddDays(1) || dBPeriodStart.Date == mView.mFile.ProjectHeader.DateStatus.Date.AddDays(1))
					{
						if (dBPeriodEnd.Date >= mView.mFile.ProjectHeader.DateStatus.Date.AddDays(1))
						{
							// The status date line is placed one full day after DateStatus and
							// keeps its time of day.
							DateTime DateTemp = mView.mFile.ProjectHeader.DateStatus;
							DateTime DateTemp2 = DateTemp.AddDays(1);
							GanttUnitLineWidth = (DateTemp2.Ticks-dBPeriodStart.Ticks)/(float)(dBPeriodEnd.Ticks-dBPeriodStart.Ticks);
							g.DrawLine(penStatusDate, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), mStartPoint.Y, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), ClientHeight-1+mStartPoint.Y);
						}
					}
				}

				// Today's line is placed at midnight at the start of the current day.
				if (dBPeriodStart <= DateTime.Today && dBPeriodEnd >= DateTime.Today)
				{
					GanttUnitLineWidth = (DateTime.Today.Ticks-dBPeriodStart.Ticks)/(float)(dBPeriodEnd.Ticks-dBPeriodStart.Ticks);
					g.DrawLine(penCurrentDate, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), mStartPoint.Y, Xpos-1+mStartPoint.X+(SizePerUnit*GanttUnitLineWidth), ClientHeight-1+mStartPoint.Y);
				}

				// The bottom boundary at Xpos-1 is drawn only when no middle boundary falls before
				// this unit's end; otherwise the middle lines below take its place. For example,
				// with daily units under weeks, the week end on the first day of a week equals
				// that day's start, so the week line replaces the day line at that edge.
				if (dMPeriodEnd.Ticks >= dBPeriodEnd.Ticks) 
				{
					g.DrawLine(penUnitLine, Xpos-1+mStartPoint.X, mStartPoint.Y, Xpos-1+mStartPoint.X, ClientHeight-1+mStartPoint.Y);
				}

				while (dMPeriodEnd.Ticks < dBPeriodEnd.Ticks) 
				{
					// The offset uses the fixed BTickDiff scale, not this unit's own length, so
					// units of varying length such as months are spaced by the length of the unit
					// before the display start.
					iCount= (int)(((dMPeriodEnd.Ticks - dBPeriodStart.Ticks) / ((double) BTickDiff)) * SizePerUnit);

					MSize = Xpos+iCount;

					g.DrawLine(penYear, MSize-1+mStartPoint.X, mStartPoint.Y, MSize-1+mStartPoint.X, ClientHeight-1+mStartPoint.Y);

					dMPeriodStart=dMPeriodEnd;
					// Advancing the middle period lets several middle boundaries inside one bottom
					// unit each get their own line.
					dMPeriodEnd=GanttUnit.AddUnit(dMPeriodStart, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
				}
			}
		}

		private void DrawBack(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, bool DrawNW, int xZoom, System.Drawing.Size AreaSize) 
		{
			DrawBack(	g, mStartPoint, mStartDate, DrawNW, xZoom, mUnitSize, AreaSize);
		}

		/// <summary>
		/// Fills each visible bottom unit that is non-working, starting at x = 0 for the unit that
		/// begins at the display date. Each rectangle starts one pixel left and is one pixel wider,
		/// so it covers the boundary line.
		/// </summary>
		private void DrawBack(System.Drawing.Graphics g, System.Drawing.Point mStartPoint, System.DateTime mStartDate, bool DrawNW, int xZoom, int mUnitSize, System.Drawing.Size AreaSize) 
		{
			bool IsWindowSplit = Global.app != null && Global.app.IsWindowSplit;

			int							iStart=0;
			System.DateTime 			mStartTemp=mStartDate;
			System.DateTime 			mEndTemp=mStartDate;
			int							SizePerUnit;
			Color						pen=Color.Black;
			Color						back=Color.White;

			int		ClientWidth = AreaSize.Width;
			int		ClientHeight = AreaSize.Height;
			SizePerUnit= GanttUnit.GetUnitSize(mTimescale, mDatePattern, xZoom, (mUnitSize!=-1), mUnitSize);

			int	NumUnits=ClientWidth/SizePerUnit+1;
			// The hatch foreground colour comes from the timescale's index into
			// TimescaleDialog.ColorItems.
			pen=TimescaleDialog.ColorItems[mTimescale.Color].Color;

			// create brush to paint with
			HatchBrush hbBrush = ScreenGantt.GetHatchBrush(mTimescale.Pattern, ref pen, ref back);

			Velvario.ZENBETRO.Mpp.MPXCalendar rk = null;
			// the main window's file, or without one (the web's print) the view's
			Velvario.ZENBETRO.Mpp.MPPFile file = Global.app != null ? Global.app.mFile : (mView != null ? mView.mFile : null);
			if (mTimescale != null && file != null)
			{
				// rk stays null when there is no file, and the loop then falls back to weekend
				// shading.
				rk = file.getCalendarByUniqueID(mTimescale.Calendar);
			}


			for (int x=0; x<NumUnits; x++) 
			{
				if (DrawNW  && mTimescale.Draw<2 ) 
				{
					// After this step, mEndTemp is the unit's start and mStartTemp its end.
					mEndTemp=mStartTemp;
					mStartTemp= GanttUnit.AddUnit(mEndTemp, mTimescale.BottomTier.Units, mTimescale.BottomTier.Count);

					if (rk != null)
					{
						// The unit is shaded when the calendar reports the range from its start to
						// its end as not working.
						if (!rk.isWorkingRange(mEndTemp, mStartTemp))
						{
							g.FillRectangle(hbBrush, new Rectangle(iStart-1+mStartPoint.X, mStartPoint.Y, SizePerUnit+1, ClientHeight));
						}

					}
					else
					{
						// Without a calendar, only the weekday of the unit's start counts, so a
						// week-long unit starting on a Saturday is shaded as a whole.
						if (mEndTemp.DayOfWeek == System.DayOfWeek.Saturday || mEndTemp.DayOfWeek == System.DayOfWeek.Sunday) 
						{
							g.FillRectangle(hbBrush, new Rectangle(iStart-1+mStartPoint.X, mStartPoint.Y, SizePerUnit+1, ClientHeight));
						}
					}

				}

					// iStart advances even when nothing is filled, which keeps unit x at x *
					// SizePerUnit.
					iStart+=SizePerUnit;
			}

		}
	}
}
