using System;
using System.Drawing;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Gantt_Chart
{
	/// <summary>
	/// What the timescale header (DrawHeader) and the chart background (DrawBackground) share: the
	/// view and timescale they draw, the date at the left edge, the project's start and finish,
	/// the date pattern of the labels and the panel they paint on. A PanelDB paints through
	/// Draw; scrolling moves the left edge with SetDate.
	/// </summary>
	public abstract class DrawHeadBack
	{
		public ViewData mView;
		public Timescale mTimescale;
		/// <summary>
		/// The date at the left edge of the panel.
		/// </summary>
		public DateTime mStart;
		public DateTime mProjectStart;
		public DateTime mProjectFinish;
		public MPPDatePattern mDatePattern;
		public Panel mPanel;
		/// <summary>
		/// Whether Draw first clears the panel; printing and the Gantt, which clears the chart
		/// itself, turn it off.
		/// </summary>
		public bool mClear = true;
		/// <summary>
		/// A fixed width of a bottom-tier cell in pixels, or -1 to take it from the timescale.
		/// </summary>
		public int mUnitSize = -1;

		/// <summary>
		/// _Height is the height of what is drawn as the callers give it (-1 on the screen, the
		/// header's or the chart's height when printing); the width of a cell is not given there.
		/// </summary>
		protected DrawHeadBack(ViewData _View, Timescale _Timescale, DateTime _Start, DateTime _ProjectStart, DateTime _ProjectFinish, MPPDatePattern _DatePattern, Panel _Panel, int _Height)
		{
			mView = _View;
			mTimescale = _Timescale;
			mStart = _Start;
			mProjectStart = _ProjectStart;
			mProjectFinish = _ProjectFinish;
			mDatePattern = _DatePattern;
			mPanel = _Panel;
		}

		public abstract void Draw(Graphics g, bool DrawNW);

		public void SetDate(DateTime _Start)
		{
			mStart = _Start;
		}

		/// <summary>
		/// The tooltip of a cell found by GetTipPoint; empty where there is none.
		/// </summary>
		public virtual string GetTipText(Point mTip)
		{
			return "";
		}

		/// <summary>
		/// The cell under a mouse position, as (cell, tier), or (-1, -1).
		/// </summary>
		public virtual Point GetTipPoint(int mX, int mY)
		{
			return new Point(-1, -1);
		}
	}
}
