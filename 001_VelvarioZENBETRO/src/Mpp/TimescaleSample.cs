/*
 * Holds one timescale sample: an ID and the text shown for it. Init either keeps the given text or
 * builds it by having the owning MPPDatePattern render consecutive dates, then adds an ellipsis
 * and suffix labels. The text is fixed at construction, and ToString returns it.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
	[Serializable]
	public class TimescaleSample
	{
		internal string Text;
		public int ID;

		/// <summary>
		/// Lets the number of rendered values differ from the real count that decides whether ',
		/// ...' is added.
		/// </summary>
		public TimescaleSample(MPPDatePattern mDatePattern, int mID, string mText, int mCount, bool mFromStart, bool mFromEnd, bool mDayOfYear, DateTime mDate, DateTime mStart, DateTime mFinish, UnitsTypes mUnitType, int mRealCount)
		{
			Init(mDatePattern, mID, mText, mCount, mFromStart, mFromEnd, mDayOfYear, mDate, mStart, mFinish, mUnitType, mRealCount);
		}

		/// <summary>
		/// Passes the count as the real count too, so ', ...' appears whenever more than one value
		/// is rendered.
		/// </summary>
		public TimescaleSample(MPPDatePattern mDatePattern, int mID, string mText, int mCount, bool mFromStart, bool mFromEnd, bool mDayOfYear, DateTime mDate, DateTime mStart, DateTime mFinish, UnitsTypes mUnitType)
		{
			Init(mDatePattern, mID, mText, mCount, mFromStart, mFromEnd, mDayOfYear, mDate, mStart, mFinish, mUnitType, mCount);
		}

		internal void Init(MPPDatePattern mDatePattern, int mID, string mText, int mCount, bool mFromStart, bool mFromEnd, bool mDayOfYear, DateTime mDate, DateTime mStart, DateTime mFinish, UnitsTypes mUnitType, int mRealCount)
		{
			ID = mID;
			Text = mText;
			// Text is generated only when none is given. The date pattern's FromStart, FromEnd and
			// DayOfYear must already be set by then.
			if (mText == null)
			{
				System.Text.StringBuilder Pattern = new System.Text.StringBuilder();
				Pattern.Append(mDatePattern.GetTimescaleText(ID, mDate, mStart, mFinish));
				for (int i = 1; i < mCount; i++)
				{
					Pattern.Append(", ");
					// Steps the date by one unit for each extra value. A unit not listed here
					// repeats the same date.
					switch (mUnitType)
					{
						case UnitsTypes.Minutes:
							mDate = mDate.AddMinutes(1);
							break;
						case UnitsTypes.Hours:
							mDate = mDate.AddHours(1);
							break;
						case UnitsTypes.Days:
							mDate = mDate.AddDays(1);
							break;
						case UnitsTypes.Weeks:
							mDate = mDate.AddDays(7);
							break;
						case UnitsTypes.ThirdsOfMonths:
							mDate = mDate.AddDays(10);
							break;
						case UnitsTypes.Months:
							mDate = mDate.AddMonths(1);
							break;
						case UnitsTypes.Quarters:
							mDate = mDate.AddMonths(3);
							break;
						case UnitsTypes.HalfYears:
							mDate = mDate.AddMonths(6);
							break;
						case UnitsTypes.Years:
							mDate = mDate.AddYears(1);
							break;
					}
					Pattern.Append(mDatePattern.GetTimescaleText(ID, mDate, mStart, mFinish));
				}
				// The ellipsis comes first, then the suffixes in a fixed order: FromStart,
				// FromEnd, DayOfYear, each preceded by a space.
				if (mRealCount > 1)
				{
					Pattern.Append(", ...");
				}
				if (mFromStart)
				{
					Pattern.Append(" ");
					Pattern.Append(mDatePattern.FromStart);
				}
				if (mFromEnd)
				{
					Pattern.Append(" ");
					Pattern.Append(mDatePattern.FromEnd);
				}
				if (mDayOfYear)
				{
					Pattern.Append(" ");
					Pattern.Append(mDatePattern.DayOfYear);
				}
				Text = Pattern.ToString();
			}
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
