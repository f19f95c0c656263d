using System;
using System.Drawing;
using System.Globalization;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Common
{
	/// <summary>
	/// The two-tier timescale of the resource graph: the units of the top and bottom tiers
	/// (0 years, 1 months, 2 weeks, 3 days, the indexes the Zoom dialog's levels use) and the
	/// size index (0 to 5) that sets the width of one bottom unit. hDate is the first date on the
	/// screen, pDate the first date of the page being printed; the "Bottom" and "Top" dates are
	/// those dates moved back to the start of their bottom or top unit.
	/// </summary>
	public class Unit
	{
		public const int Years = 0;
		public const int Months = 1;
		public const int Weeks = 2;
		public const int Days = 3;

		/// <summary>
		/// Height of one tier of the header; the header is two tiers.
		/// </summary>
		public const int TierHeight = 18;

		/// <summary>
		/// Width in pixels of one bottom unit, by units index and size index.
		/// </summary>
		private static readonly int[,] Widths = new int[,] {
			{ 30, 40, 50, 60, 80, 100 },   // years
			{ 25, 32, 40, 50, 65, 80 },    // months
			{ 20, 28, 36, 48, 60, 72 },    // weeks
			{ 12, 16, 22, 30, 40, 56 } };  // days

		protected MPPFile mFile;
		public int topUnitsIndex = Weeks;
		public int bottomUnitsIndex = Days;
		public int sizeIndex = 2;

		/// <summary>
		/// Zoom of the page being printed, in percent of the screen width of a unit.
		/// </summary>
		public int pZoom = 100;
		public DateTime hDate;
		public DateTime pDate;
		public DateTime pDateBottom;
		public DateTime pDateTop;

		private Font font = new Font("Arial", 8);

		/// <summary>
		/// The unit starts at start, with weeks over days at the middle size (the Zoom dialog's
		/// level 2). printing tells a print-only unit from the screen's; the screen passes false.
		/// </summary>
		public Unit(MPPFile mFile, DateTime start, bool printing)
		{
			this.mFile = mFile;
			hDate = start;
			pDate = start;
			pDateBottom = start;
			pDateTop = start;
		}

		/// <summary>
		/// Width in pixels of one bottom unit on the screen.
		/// </summary>
		public int width
		{
			get { return Widths[bottomUnitsIndex, sizeIndex]; }
		}

		/// <summary>
		/// The first screen date at the start of its bottom unit: the bars begin there.
		/// </summary>
		public DateTime hDateBottom
		{
			get { return StartOfUnit(hDate, bottomUnitsIndex); }
		}

		public DateTime hDateTop
		{
			get { return StartOfUnit(hDate, topUnitsIndex); }
		}

		/// <summary>
		/// First day of the week, from the project (0 for Sunday).
		/// </summary>
		private DayOfWeek WeekStart
		{
			get
			{
				if (mFile != null && mFile.ProjectHeader != null)
					return (DayOfWeek)(mFile.ProjectHeader.WeekStartDay % 7);
				return DayOfWeek.Sunday;
			}
		}

		/// <summary>
		/// The date at midnight on the first day of its unit: the year's 1 January, the month's
		/// 1st, the week's first day or the day itself.
		/// </summary>
		public DateTime StartOfUnit(DateTime date, int unitsIndex)
		{
			date = date.Date;
			switch (unitsIndex)
			{
				case Years:
					return new DateTime(date.Year, 1, 1);
				case Months:
					return new DateTime(date.Year, date.Month, 1);
				case Weeks:
					return date.AddDays(-(((int)date.DayOfWeek - (int)WeekStart + 7) % 7));
				default:
					return date;
			}
		}

		/// <summary>
		/// The date count units of the given kind later (earlier when count is negative).
		/// </summary>
		public DateTime AddUnits(DateTime date, int unitsIndex, int count)
		{
			switch (unitsIndex)
			{
				case Years:
					return date.AddYears(count);
				case Months:
					return date.AddMonths(count);
				case Weeks:
					return date.AddDays(7 * count);
				default:
					return date.AddDays(count);
			}
		}

		/// <summary>
		/// Number of whole or started bottom units from the unit holding start to the one
		/// holding finish (0 when both are in the same unit).
		/// </summary>
		public int GetDistanceInUnits(DateTime start, DateTime finish)
		{
			DateTime a = StartOfUnit(start, bottomUnitsIndex);
			DateTime b = StartOfUnit(finish, bottomUnitsIndex);
			switch (bottomUnitsIndex)
			{
				case Years:
					return b.Year - a.Year;
				case Months:
					return (b.Year - a.Year) * 12 + b.Month - a.Month;
				case Weeks:
					return (b - a).Days / 7;
				default:
					return (b - a).Days;
			}
		}

		/// <summary>
		/// Width in pixels of a span shown with the given bottom units and size (the Zoom
		/// dialog's Custom choice looks for the finest one that fits). With oneTier false the top
		/// tier is a unit coarser; the width of a bottom unit does not depend on it.
		/// </summary>
		public int Size(TimeSpan span, int unitsIndex, int size, bool oneTier)
		{
			double days = span.TotalDays;
			double units;
			switch (unitsIndex)
			{
				case Years:
					units = days / 365;
					break;
				case Months:
					units = days / 30;
					break;
				case Weeks:
					units = days / 7;
					break;
				default:
					units = days;
					break;
			}
			return (int)Math.Ceiling(units * Widths[unitsIndex, size]);
		}

		#region printing
		/// <summary>
		/// Puts the page's first date at the start of its bottom unit; with next, one unit on.
		/// </summary>
		public void SetPDateBottom(bool next)
		{
			pDateBottom = StartOfUnit(pDate, bottomUnitsIndex);
			if (next)
				pDateBottom = AddUnits(pDateBottom, bottomUnitsIndex, 1);
		}

		/// <summary>
		/// The page starts at its first bottom unit: its header is drawn from there.
		/// </summary>
		public void SetPDateTop()
		{
			pDateTop = StartOfUnit(pDateBottom, topUnitsIndex);
			pDate = pDateBottom;
		}

		/// <summary>
		/// Moves the first bottom unit on by the units that fit in width pixels at the print zoom.
		/// </summary>
		public void AddPDateBottom(int width)
		{
			int unitWidth = Math.Max(1, this.width * pZoom / 100);
			pDateBottom = AddUnits(pDateBottom, bottomUnitsIndex, width / unitWidth);
		}

		/// <summary>
		/// Whether the page's first date has reached date, so that nothing is left to print.
		/// </summary>
		public bool IsOver(DateTime date)
		{
			return pDateBottom >= date;
		}

		/// <summary>
		/// The end of the bottom unit that holds finish: the printout covers whole units. (The
		/// last page is stretched to the page's width by ResGraph, so unitsPerPage, the units a
		/// full page holds, does not move the end.)
		/// </summary>
		public DateTime NormalizeEndDate(DateTime start, DateTime finish, int unitsPerPage)
		{
			return AddUnits(StartOfUnit(finish, bottomUnitsIndex), bottomUnitsIndex, 1);
		}
		#endregion

		#region drawing
		public void DrawWhiteBackground(Graphics g)
		{
			g.Clear(Color.White);
		}

		/// <summary>
		/// The two tiers of the header from date on, at where, across hWidth pixels: the top
		/// tier's units over the bottom tier's, each with its label and a line at its start.
		/// When printing the units take the print zoom. The graph below the header gets a grey
		/// line at each bottom unit, down to the peak units band when that is shown.
		/// </summary>
		public void DrawHeader(Graphics g, DateTime date, Point where, int hWidth, int hHeight, bool IsPrinting, bool peakUnits, OptionsViewDate dateOptions)
		{
			DateTimeFormatInfo format = dateOptions != null ? dateOptions.format : CultureInfo.CurrentCulture.DateTimeFormat;
			int unitWidth = IsPrinting ? Math.Max(1, this.width * pZoom / 100) : this.width;
			DateTime bottom = StartOfUnit(date, bottomUnitsIndex);
			int bottomOfGraph = where.Y + hHeight - (peakUnits ? 13 + 19 : 0);

			g.FillRectangle(SystemBrushes.Control, where.X, where.Y, hWidth, 2 * TierHeight);
			g.DrawLine(Pens.Gray, where.X, where.Y + TierHeight, where.X + hWidth, where.Y + TierHeight);
			g.DrawLine(Pens.Black, where.X, where.Y + 2 * TierHeight, where.X + hWidth, where.Y + 2 * TierHeight);

			// Bottom tier: one cell per unit.
			int x = where.X;
			for (DateTime d = bottom; x < where.X + hWidth; d = AddUnits(d, bottomUnitsIndex, 1), x += unitWidth)
			{
				g.DrawLine(Pens.Gray, x, where.Y + TierHeight, x, where.Y + 2 * TierHeight);
				g.DrawLine(Pens.LightGray, x, where.Y + 2 * TierHeight, x, bottomOfGraph);
				DrawLabel(g, Label(d, bottomUnitsIndex, unitWidth, format), x, where.Y + TierHeight, unitWidth);
			}

			// Top tier: from the unit holding the first date, placed by the bottom units before it.
			DateTime top = StartOfUnit(bottom, topUnitsIndex);
			while (true)
			{
				DateTime next = AddUnits(top, topUnitsIndex, 1);
				int left = where.X + PixelsBetween(bottom, top, unitWidth);
				int right = where.X + PixelsBetween(bottom, next, unitWidth);
				if (left >= where.X + hWidth)
					break;
				int shownLeft = Math.Max(left, where.X);
				g.DrawLine(Pens.Gray, left, where.Y, left, where.Y + TierHeight);
				DrawLabel(g, Label(top, topUnitsIndex, right - shownLeft, format), shownLeft, where.Y, right - shownLeft);
				top = next;
			}
		}

		/// <summary>
		/// Pixels from from to to, at unitWidth pixels a bottom unit; a part of a unit counts by
		/// its days.
		/// </summary>
		private int PixelsBetween(DateTime from, DateTime to, int unitWidth)
		{
			int whole = GetDistanceInUnits(from, to);
			DateTime unitStart = AddUnits(StartOfUnit(from, bottomUnitsIndex), bottomUnitsIndex, whole);
			double unitDays = (AddUnits(unitStart, bottomUnitsIndex, 1) - unitStart).TotalDays;
			double part = (to - unitStart).TotalDays / unitDays;
			return (int)Math.Round((whole + part) * unitWidth);
		}

		private void DrawLabel(Graphics g, string text, int x, int y, int cellWidth)
		{
			if (cellWidth <= 4)
				return;
			RectangleF cell = new RectangleF(x + 1, y + 2, cellWidth - 2, TierHeight - 2);
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.Alignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.None;
			g.DrawString(text, font, Brushes.Black, cell, sf);
		}

		/// <summary>
		/// The label of a unit, shorter when the cell is narrow.
		/// </summary>
		public string Label(DateTime date, int unitsIndex, int cellWidth, DateTimeFormatInfo format)
		{
			switch (unitsIndex)
			{
				case Years:
					return date.ToString(cellWidth >= 30 ? "yyyy" : "yy", format);
				case Months:
					if (cellWidth >= 90)
						return date.ToString("MMMM yyyy", format);
					string month = date.ToString("MMM", format);
					return cellWidth >= 28 || month.Length == 0 ? month : month.Substring(0, 1);
				case Weeks:
					return date.ToString(cellWidth >= 80 ? "MMM d, yyyy" : "MMM d", format);
				default:
					if (cellWidth >= 60)
						return date.ToString("ddd d", format);
					if (cellWidth >= 20)
						return date.Day.ToString();
					return format.GetAbbreviatedDayName(date.DayOfWeek).Substring(0, 1);
			}
		}
		#endregion
	}

	/// <summary>
	/// The timescale unit of the usage screens, which the Zoom dialog sets like the resource
	/// graph's. Its days start wider, so that a cell holds its hours.
	/// </summary>
	public class UnitUsage : Unit
	{
		public UnitUsage(MPPFile mFile, DateTime start)
			: base(mFile, start, false)
		{
			sizeIndex = 4;
		}
	}
}
