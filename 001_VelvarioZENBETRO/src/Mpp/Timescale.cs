/*
 * Keeps the layout of a three-tier timeline header: per-tier units, counts, alignment and labels,
 * the overall size, and shading and calendar settings. Vertical tier positions come from Show and
 * HeightRows with a fixed tier height of 17: Show 1 shows the middle tier, 2 the middle and
 * bottom, and 3 all three. Repair clamps values read from a file into usable ranges, and Copy,
 * CopySize and Clone move settings between instances. The tiers are structs, so assigning them
 * copies their fields.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// Holds a few Timescale things from MS Project that aren't available elsewhere in this library
	/// Most of this timescale stuff can be found in the ProjectTimescaleInterval
	/// </summary>
	[Serializable]
	public class Timescale: ICloneable
	{

		/// <summary>
		/// MinSize is left out of serialization; Repair sets it back to GANTT_DEFAULT_SIZE.
		/// </summary>
		[NonSerialized]
		public int MinSize = GANTT_DEFAULT_SIZE;
		public string CalendarName = "";
		
		public Tier TopTier;
		public Tier MiddleTier;
		public Tier BottomTier;
		
		public int Show;
		public int HeightRows;
		public bool HeightFixed;
		public int Size;
		
		public bool ScaleSeparator;
		
		public int Draw;
		public int Color;
		public int Pattern;

		public int CalendarIndex;			/// Undocumented
		public int Calendar;					/// Undocumented

		public int WeekStart;
		public int YearStart;

		public bool ColorRGB;

		public static int GANTT_DEFAULT_SIZE = 12;
		public static int USAGE_DEFAULT_SIZE = 50;

		[Serializable]
		public struct Tier
		{
			public UnitsTypes Units;
			public int Count;
			public int Align;
			public bool UseFiscalYear;
			public bool TickLines;
			public int Label;

			/// <summary>
			/// Clamps Count to 0..100, Align to 0..2 and Label to at least 0, so Count 150 becomes
			/// 100 and Align -1 becomes 0. Units is then compared against every integer value from
			/// Minutes to Years, and anything outside that range becomes Days.
			/// </summary>
			public void Repair()
			{
				if(this.Count < 0)
				{
					this.Count = 0;
				}
				if(this.Count > 100)
				{
					this.Count = 100;
				}
				if(this.Align < 0)
				{
					this.Align = 0;
				}
				if(this.Align > 2)
				{
					this.Align = 2;
				}
				if(this.Label < 0)
				{
					this.Label = 0;
				}
				Boolean valid = false;
				for(UnitsTypes max = UnitsTypes.Minutes; max <= UnitsTypes.Years && !valid; max ++)
				{
					valid = (this.Units == max);
				}
				if(!valid)
				{
					this.Units = UnitsTypes.Days;
				}
			}
		}

		/// <summary>
		/// Convenience Method
		/// </summary>
		public int Height
		{
			get
			{
				// HeightRows times the tier height of 17; with the default 2 rows this is 34.
				return(this.HeightRows * mTierHeight);
			}
		}

		/// <summary>
		/// Convenience Method
		/// </summary>
		public int Offset
		{
			get
			{
				// Space above the shown tiers is Height minus Show tiers of 17. With the defaults
				// it is 34 - 2*17 = 0; with HeightRows 3 and Show 2 the tiers start 17 down.
				return(this.Height - (this.Show * mTierHeight));
			}
		}


		/// <summary>
		/// Convenience Method
		/// </summary>
		public Boolean ShowTopTier
		{
			get
			{
				return(this.Show == 3);
			}
		}

		/// <summary>
		/// Convenience Method
		/// </summary>
		public int TopTopTier
		{
			get
			{
				// When the top tier is shown, it starts right at Offset.
				int topOffset = Offset;
				
				int temp = topOffset;
				return(temp);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int BottomTopTier
		{
			get
			{
				return(TopTopTier + mTierHeight);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public Boolean ShowMiddleTier
		{
			get
			{
				return(this.Show == 1 || this.Show == 2 || this.Show == 3);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int TopMiddleTier
		{
			get
			{
				int temp;
				// The middle tier sits one tier height under the top tier when that tier is shown,
				// and otherwise starts at Offset.
				if(ShowTopTier)
				{
					temp = (TopTopTier + mTierHeight);
				}
				else
				{
					int bottomOffset = Offset;
					temp = bottomOffset;
				}
				return(temp);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int BottomMiddleTier
		{
			get
			{
				return(TopMiddleTier + mTierHeight);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public Boolean ShowBottomTier
		{
			get
			{
				return(this.Show == 2 || this.Show == 3);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int TopBottomTier
		{
			get
			{
				// The bottom tier starts one tier height under the middle tier whenever the middle
				// tier is shown, and 0 is returned otherwise. With the defaults, TopMiddleTier is
				// 0, TopBottomTier 17 and BottomBottomTier 34.
				int temp = 0;
				if(ShowTopTier)
				{
					temp = (TopMiddleTier + mTierHeight);
				}
				else if(ShowMiddleTier)
				{
					temp = (TopMiddleTier + mTierHeight);
				}
				return(temp);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int BottomBottomTier
		{
			get
			{
				return(this.TopBottomTier + mTierHeight);
			}
		}
		/// <summary>
		/// Height of one tier row, shared by every position property above.
		/// </summary>
		static public readonly int mTierHeight = 17;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public Timescale()
		{
			//Timescale
			this.Show = 2;
			// With Show 2 and two rows, the header holds exactly the middle and bottom tiers, so
			// Offset starts at 0.
			this.HeightRows = 2;
			this.Size = 100;
			
			this.ScaleSeparator = true;
			
			this.Draw = 0;
			this.Color = 0;
			this.Pattern = 2;

			this.CalendarIndex = 0;
			this.Calendar = -1;

			this.WeekStart = 0;
			this.YearStart = 1;

			//Middle Tier
			this.MiddleTier.Units = UnitsTypes.Weeks;
			this.MiddleTier.Count = 1;
			this.MiddleTier.Align = 0;
			this.MiddleTier.TickLines = true;
			this.MiddleTier.UseFiscalYear = true;
			this.MiddleTier.Label = 13;

			//Bottom Tier
			this.BottomTier.Units = UnitsTypes.Days;
			this.BottomTier.Count = 1;
			this.BottomTier.Align = 1;
			this.BottomTier.TickLines = true;
			this.BottomTier.UseFiscalYear = true;
			this.BottomTier.Label = 20;

			//Top Tier
			this.TopTier.Units = UnitsTypes.Months;
			this.TopTier.Count = 1;
			this.TopTier.Align = 0;
			this.TopTier.TickLines = true;
			this.TopTier.UseFiscalYear = true;
			this.TopTier.Label = 35;
		}

		/// <summary>
		/// Verify data is 'reality'
		/// what it was in MSP is only a point of reference.
		/// </summary>
		public void Repair()
		{
			// Each tier is repaired in place; since the tiers are struct fields, calling Repair on
			// the field updates this instance directly.
			this.TopTier.Repair();
			this.MiddleTier.Repair();
			this.BottomTier.Repair();
			this.MinSize = GANTT_DEFAULT_SIZE;

			// Size is clamped to 10..1000, so 5 becomes 10 and 2000 becomes 1000.
			if(this.Size < 10)
			{
				this.Size = 10;
			}
			else if(this.Size > 1000)
			{
				this.Size = 1000;
			}
			if(this.WeekStart < 0)
			{
				this.WeekStart = 0;
			}
			if(this.YearStart < 0)
			{
				this.YearStart = 0;
			}
			if(this.Pattern < 0)
			{
				this.Pattern = 0;
			}
			// Show and HeightRows of zero or less fall back to the constructor's value of 2;
			// larger values are left as they are.
			if(this.Show <= 0)
			{
				this.Show = 2;
			}
			if(this.HeightRows <= 0)
			{
				this.HeightRows = 2;
			}
			// If the middle tier's Units value is numerically greater than the top tier's, the
			// whole top tier is reset to the constructor's settings (Months, count 1, label 35).
			if(this.MiddleTier.Units > this.TopTier.Units)
			{
				this.TopTier.Units = UnitsTypes.Months;
				this.TopTier.Count = 1;
				this.TopTier.Align = 0;
				this.TopTier.TickLines = true;
				this.TopTier.UseFiscalYear = true;
				this.TopTier.Label = 35;
			}
		}

		/// <summary>
		/// Convenience Method
		/// </summary>
		public int BottomYearStartMonth
		{	
			get
			{
				// A tier using the fiscal year starts its year at YearStart; any other tier starts
				// at month 1.
				return(!BottomTier.UseFiscalYear ? 1 : this.YearStart);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int MiddleYearStartMonth
		{		
			get
			{
				return(!MiddleTier.UseFiscalYear ? 1 : this.YearStart);
			}
		}
		/// <summary>
		/// Convenience Method
		/// </summary>
		public int TopYearStartMonth
		{	
			get
			{
				return(!TopTier.UseFiscalYear ? 1 : this.YearStart);
			}
		}
		
		/// <summary>
		/// Use this, in favor of cloning, it is safer data
		/// </summary>
		public void Copy(Timescale mTimescale)
		{
			// Copies every field except CalendarName. Tiers are copied by value, so later changes
			// to one instance's tiers do not reach the other.
			this.BottomTier = mTimescale.BottomTier;
			this.Calendar = mTimescale.Calendar;
			this.CalendarIndex = mTimescale.CalendarIndex;
			this.Color = mTimescale.Color;
			this.Draw = mTimescale.Draw;

			this.MiddleTier = mTimescale.MiddleTier;

			this.Pattern = mTimescale.Pattern;
			this.ScaleSeparator = mTimescale.ScaleSeparator;
			this.Show = mTimescale.Show;
			this.HeightRows = mTimescale.HeightRows;
			this.HeightFixed = mTimescale.HeightFixed;
			this.Size = mTimescale.Size;

			this.TopTier = mTimescale.TopTier;

			this.WeekStart = mTimescale.WeekStart;
			this.YearStart = mTimescale.YearStart;

			this.MinSize = mTimescale.MinSize;
			this.ColorRGB = mTimescale.ColorRGB;
		}

		/// <summary>
		/// Use this, in favor of cloning, it is safer data
		/// </summary>
		public void CopySize(Timescale mTimescale)
		{
			// Copies only the tier, sizing and week/year start settings, leaving calendar, colour,
			// pattern and draw fields untouched. MinSize keeps the larger of the two values, so it
			// never shrinks here.
			this.BottomTier = mTimescale.BottomTier;
			this.MiddleTier = mTimescale.MiddleTier;
			this.ScaleSeparator = mTimescale.ScaleSeparator;
			this.Show = mTimescale.Show;
			this.HeightRows = mTimescale.HeightRows;
			this.HeightFixed = mTimescale.HeightFixed;
			this.Size = mTimescale.Size;
			this.TopTier = mTimescale.TopTier;
			this.WeekStart = mTimescale.WeekStart;
			this.YearStart = mTimescale.YearStart;
			this.MinSize = System.Math.Max(this.MinSize,mTimescale.MinSize);
		}

		/// <summary>
		/// UI Convenience Method
		/// </summary>
		public Boolean Same
		{
			get
			{
				// True when the bottom and middle tiers use the same units and count, e.g. both
				// one day.
				return(this.BottomTier.Units == this.MiddleTier.Units && this.BottomTier.Count == this.MiddleTier.Count);
			}
		}
		/// <summary>
		/// Clone the Timescale Structure
		/// </summary>
		public object Clone()
		{
			// Starts from a default instance and overwrites fields. CalendarName and ColorRGB are
			// not copied, so the clone keeps an empty name and ColorRGB false.
			Timescale t = new Timescale();
			t.BottomTier = this.BottomTier;
			t.Calendar = this.Calendar;
			t.CalendarIndex = this.CalendarIndex;
			t.Color = this.Color;
			t.Draw = this.Draw;

			t.MiddleTier = this.MiddleTier;

			t.Pattern = this.Pattern;
			t.ScaleSeparator = this.ScaleSeparator;
			t.Show = this.Show;
			t.HeightRows = this.HeightRows;
			t.HeightFixed = this.HeightFixed;
			t.Size = this.Size;

			t.TopTier = this.TopTier;

			t.WeekStart = this.WeekStart;
			t.YearStart = this.YearStart;
			t.MinSize = this.MinSize;

			// When ColorRGB is set, the clone's Color becomes what MPPColors.GetColor returns for
			// the colour resolved from Color and ColorRGB.
			if(this.ColorRGB)
			{
				MPPColors.GetColor(this.Color, this.ColorRGB);
                t.Color = MPPColors.GetColor(MPPColors.GetColor(this.Color, this.ColorRGB));
			}

			return(t);
		}
	}
}
