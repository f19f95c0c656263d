/*
 * Builds one fixed list of sample entries for each timescale unit, and works out widths for
 * timescale tiers. SetTimescaleSamples first loads four labels from Dictionary. It then fills nine
 * ArrayLists with TimescaleSample objects, whose constructors render their example text at once
 * through GetTimescaleText. GetTimescaleSamples hands those lists back by unit. GetSize combines
 * the widths that GetIDSize measures and caches for the bottom and middle tier IDs with a span
 * ratio from GetRatio and GetSeconds. GetTimescaleDefaultID maps a tier number and unit to an ID,
 * falling back to 35, the ID of the None entry that closes every sample list.
 */
using System;
using Velvario.ZENBETRO.Mpp;
using System.Collections;
using System.Collections.Generic;

namespace Velvario.ZENBETRO.Mpp
{
	public partial class MPPDatePattern
	{
		/// <summary>
		/// Lists all six permutations of the letters M, D and Y, one member each.
		/// </summary>
		private enum MDYOrder
		{
			MDY,
			DMY,
			DYM,
			MYD,
			YMD,
			YDM,
		}

		/// <summary>
		/// Returns the very ArrayList instance held in the field for the unit, not a copy, so
		/// anything a caller adds or removes changes what later calls see. A unit outside the nine
		/// handled cases leaves List at null and returns null. For handled units the result is
		/// whatever the field currently holds, so it depends on SetTimescaleSamples having filled
		/// it.
		/// </summary>
		public System.Collections.ArrayList GetTimescaleSamples(UnitsTypes mUnitType)
		{
			System.Collections.ArrayList List = null;

			switch (mUnitType)
			{
				case UnitsTypes.Minutes:
					List = TimescaleSampleMinutes;
					break;
				case UnitsTypes.Hours:
					List = TimescaleSampleHours;
					break;
				case UnitsTypes.Days:
					List = TimescaleSampleDays;
					break;
				case UnitsTypes.Weeks:
					List = TimescaleSampleWeeks;
					break;
				case UnitsTypes.ThirdsOfMonths:
					List = TimescaleSampleThirdsOfMonths;
					break;
				case UnitsTypes.Months:
					List = TimescaleSampleMonths;
					break;
				case UnitsTypes.Quarters:
					List = TimescaleSampleQuarters;
					break;
				case UnitsTypes.Years:
					List = TimescaleSampleYears;
					break;
				case UnitsTypes.HalfYears:
					List = TimescaleSampleHalfYears;
					break;
			}
			return List;
		}

		/// <summary>
		/// Fills the nine per-unit sample lists, replacing lists from any earlier call with new
		/// ArrayLists. Every entry is built from fixed reference dates (late January 2014 for the
		/// finer units, 1 January 2014 for the coarser ones), so the example text never depends on
		/// the current date.
		/// </summary>
		private void SetTimescaleSamples()
		{
			// The four labels must be read before any sample is created. Init appends FromStart,
			// FromEnd and DayOfYear to generated text, and None is passed as the fixed text of
			// each list's last entry. Moving these lines below the lists would bake whatever the
			// fields held before into the samples.
			FromStart = Dictionary["kTimescaleLabel_FromStart"].ToString();
			FromEnd = Dictionary["kTimescaleLabel_FromEnd"].ToString();
            DayOfYear = Dictionary["kTimescaleLabel_DayOfYear"].ToString();
			None = Dictionary["kTimescaleLabel_None"].ToString();

			// Arguments in order: owner, ID, fixed text (null means generate it), how many
			// consecutive values to render, the from-start, from-end and day-of-year suffix flags,
			// the first date rendered, the range start and finish, and the unit to step by. Minute
			// samples use the range 13:45 to 13:48 on one day.
			TimescaleSampleMinutes = new System.Collections.ArrayList();
            // ID 33 renders the text for 13:45 and 13:46 followed by ', ...', and ID 34 with count
            // 3 adds 13:47.
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 33, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 34, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            // From-start entries begin at the range start and put the FromStart label after the
            // values and the ellipsis. For example, ID 36 renders 13:45 and 13:46, then ', ...'
            // and the label.
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 36, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 82, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 83, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            // From-end entries move the first date back by count minus one units, so the last
            // rendered value lands on the range finish. ID 37 with count 2 starts at 13:47 and
            // renders 13:47 and 13:48. ID 80 with count 3 starts at 13:46, and ID 81 with count 4
            // starts at 13:45; both also end at 13:48.
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 37, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0).AddMinutes(2), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 80, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0).AddMinutes(1), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 81, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));
            // The closing entry of every list has ID 35 and the None label as fixed text. Init
            // keeps that text verbatim, so the count of 0 and the dates here are never used for
            // rendering.
            TimescaleSampleMinutes.Add(new TimescaleSample(this, 35, None, 0, false, false, false, new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 45, 0), new DateTime(2014, 1, 28, 13, 48, 0), UnitsTypes.Minutes));

			// Hour samples span 11:00 to 14:00. Several count 1 entries share the same dates and
			// differ only in the ID passed to GetTimescaleText, so each shows one value with no
			// ellipsis.
			TimescaleSampleHours = new System.Collections.ArrayList();
            TimescaleSampleHours.Add(new TimescaleSample(this, 28, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 29, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 120, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 30, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 31, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 32, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            // ID 38 renders 11:00 and 12:00, then ', ...' and the FromStart label. IDs 78 and 79
            // render three and four hours from 11:00.
            TimescaleSampleHours.Add(new TimescaleSample(this, 38, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 78, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 79, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            // AddHours(2) starts at 13:00, so two values reach 14:00. ID 76 starts at 12:00 for
            // three values and ID 77 at 11:00 for four, ending on the finish too.
            TimescaleSampleHours.Add(new TimescaleSample(this, 39, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0).AddHours(2), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 76, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0).AddHours(1), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 77, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));
            TimescaleSampleHours.Add(new TimescaleSample(this, 35, None, 1, false, false, false, new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 11, 0, 0), new DateTime(2014, 1, 28, 14, 0, 0), UnitsTypes.Hours));

			// Day samples span 28 to 31 January 2014. The count 1 entries that follow differ only
			// by ID, so each renders a single value for 28 January without ', ...'.
			TimescaleSampleDays = new System.Collections.ArrayList();
            TimescaleSampleDays.Add(new TimescaleSample(this, 22, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 111, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 23, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 112, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 113, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 114, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 108, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 109, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 110, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 105, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 106, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 107, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 121, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));

            TimescaleSampleDays.Add(new TimescaleSample(this, 24, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            // Entries with count 2 or 3 render that many consecutive days from their first date,
            // then ', ...', because the real count equals the count.
            TimescaleSampleDays.Add(new TimescaleSample(this, 25, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 115, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            // These four entries start one day before the range start, on 27 January, rather than
            // on it.
            TimescaleSampleDays.Add(new TimescaleSample(this, 18, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(-1), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 19, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(-1), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 119, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(-1), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 20, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(-1), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 26, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 52, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 27, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            // AddDays(-27) moves the first date back to 1 January 2014.
            TimescaleSampleDays.Add(new TimescaleSample(this, 21, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(-27), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            // The day-of-year entries render a date 100 days after 28 January: 8 May 2014, day 128
            // of the year. They append the DayOfYear label after that single value. With count 1
            // no ', ...' comes before the label.
            TimescaleSampleDays.Add(new TimescaleSample(this, 117, null, 1, false, false, true /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(100), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 116, null, 1, false, false, true /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(100), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
            TimescaleSampleDays.Add(new TimescaleSample(this, 118, null, 1, false, false, true /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(100), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));

			// ID 40 renders 28 and 29 January before the FromStart label. IDs 55 and 56 render
			// three and four days from the range start.
			TimescaleSampleDays.Add(new TimescaleSample(this, 40, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
			TimescaleSampleDays.Add(new TimescaleSample(this, 55, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
			TimescaleSampleDays.Add(new TimescaleSample(this, 56, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
			// AddDays(2) starts at 30 January, so two values end on 31 January, the finish. ID 53
			// starts on 29 January for three values and ID 54 on the range start for four.
			TimescaleSampleDays.Add(new TimescaleSample(this, 41, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(2), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
			TimescaleSampleDays.Add(new TimescaleSample(this, 53, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0).AddDays(1), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
			TimescaleSampleDays.Add(new TimescaleSample(this, 54, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));
			TimescaleSampleDays.Add(new TimescaleSample(this, 35, None, 1, false, false, false, new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 28, 0, 0, 0), new DateTime(2014, 1, 31, 0, 0, 0), UnitsTypes.Days));

			// Week samples run from Monday 27 January to 17 February 2014, three weeks later. Init
			// steps them by seven days, so count 1 entries render only 27 January and count 2
			// entries add 3 February.
			TimescaleSampleWeeks = new System.Collections.ArrayList();
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 12, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 13, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 14, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 15, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 89, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 16, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 17, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 87, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 88, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 100, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 102, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 101, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 96, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 93, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 94, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 95, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 97, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 98, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 99, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 90, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 91, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 92, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			// Entries given non-null text keep it verbatim. Init then skips GetTimescaleText, and
			// the count, flags and dates of the entry play no part in its text.
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 50, "1, 2, ... 52,1,2,...", 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			// The literal's 'ddd' markers are replaced by the first three characters of the full
			// day name that Culture gives for 27 January 2014. The shown sample therefore follows
			// the culture while the rest of the literal stays fixed.
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 103, "ddd 1, ..., ddd 52, ddd 1, ...".Replace("ddd", (new DateTime(2014, 1, 27, 0, 0, 0)).ToString("dddd", Culture).Substring(0, 3)), 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 104, "1 1, ..., 7 1, 1 2, ..., 7 52", 1, false, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));

			// ID 42 renders 27 January and 3 February before the FromStart label. IDs 69 and 70
			// render all four weekly values up to 17 February.
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 42, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 69, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 70, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			// AddDays(14) starts on 10 February, so the two weekly values are 10 and 17 February,
			// ending on the finish. IDs 67 and 68 instead start at the range start, and their four
			// values reach 17 February as well.
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 43, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0).AddDays(14), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 67, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 68, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));
			TimescaleSampleWeeks.Add(new TimescaleSample(this, 35, None, 1, false, false, false, new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 1, 27, 0, 0, 0), new DateTime(2014, 2, 17, 0, 0, 0), UnitsTypes.Weeks));

			// Thirds-of-month samples use 1 January 2014 as the first date, the start and the
			// finish alike.
			TimescaleSampleThirdsOfMonths = new ArrayList();
			// Init steps thirds of months by ten days, so count 3 entries render 1, 11 and 21
			// January followed by ', ...'.
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 136, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 137, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 138, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 139, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 140, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			// Count 2 stops after 1 and 11 January.
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 141, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 142, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 143, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 144, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 145, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 146, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 147, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
            TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 148, null, 3, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 149, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));
			// This is the only entry built with a separate real count. It renders one value (count
			// 1), but because the real count 3 is above 1 it still gets ', ...'. Count 1 entries
			// built with the shorter constructor get no ellipsis.
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 150, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths, 3));
			TimescaleSampleThirdsOfMonths.Add(new TimescaleSample(this, 35, None, 1, false, false, false, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), UnitsTypes.ThirdsOfMonths));

			// Month samples span January to April 2014 and are stepped by calendar month through
			// AddMonths.
			TimescaleSampleMonths = new System.Collections.ArrayList();
			// Count 1 entries render January only, and count 2 entries add February with ', ...'.
			TimescaleSampleMonths.Add(new TimescaleSample(this, 7, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 8, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 9, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 10, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 11, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 57, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 85, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 86, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));

			// ID 44 renders January and February with the FromStart label. IDs 60 and 61 render
			// three and four months from January.
			TimescaleSampleMonths.Add(new TimescaleSample(this, 44, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 60, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 61, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			// AddMonths(2) starts in March, so two monthly values reach April, the finish. ID 58
			// starts in February for three values and ID 59 in January for four.
			TimescaleSampleMonths.Add(new TimescaleSample(this, 45, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0).AddMonths(2), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 58, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0).AddMonths(1), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 59, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));
			TimescaleSampleMonths.Add(new TimescaleSample(this, 35, None, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 4, 1, 0, 0, 0), UnitsTypes.Months));

			// Quarter samples span January to October 2014 and are stepped three months at a time.
			// Count 2 entries render January and April.
			TimescaleSampleQuarters = new System.Collections.ArrayList();
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 2, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 3, null, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 5, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 4, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 6, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 62, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 51, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));

			// IDs 65 and 66 render all four quarters, January to October, before the FromStart
			// label.
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 46, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 65, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 66, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			// AddMonths(6) starts in July, so the two quarterly values are July and October,
			// ending on the finish. IDs 63 and 64 start in January and their four values also end
			// in October.
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 47, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0).AddMonths(6), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 63, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 64, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));
			TimescaleSampleQuarters.Add(new TimescaleSample(this, 35, None, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 10, 1, 0, 0, 0), UnitsTypes.Quarters));

			// Half-year samples render from 1 January 2014, stepped six months at a time, with 1
			// January 2003 passed as the finish.
			TimescaleSampleHalfYears = new System.Collections.ArrayList();
			// Count 2 renders 1 January and 1 July 2014, then ', ...'.
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 123, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 124, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 125, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 126, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 127, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 128, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 129, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			// These from-start entries render three half-years from January 2014, then ', ...' and
			// the FromStart label.
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 130, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 131, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 132, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			// These from-end entries start on 1 January 2014, as the other half-year entries do,
			// and render three values before the FromEnd label.
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 133, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 134, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 135, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));
			TimescaleSampleHalfYears.Add(new TimescaleSample(this, 35, None, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2003, 1, 1, 0, 0, 0), UnitsTypes.HalfYears));

			// Year samples render from 2014, stepped one year at a time, with 1 January 2005
			// passed as the finish. Count 2 entries render 2014 and 2015.
			TimescaleSampleYears = new System.Collections.ArrayList();
			TimescaleSampleYears.Add(new TimescaleSample(this, 0, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 1, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 75, null, 2, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));

			// From-start year entries render two, three and four years from 2014, then ', ...' and
			// the FromStart label.
			TimescaleSampleYears.Add(new TimescaleSample(this, 48, null, 2, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 73, null, 3, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 74, null, 4, true, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			// The AddYears shifts make entries 49, 71 and 72 render 2016 to 2017, 2015 to 2017 and
			// 2014 to 2017, so all three end on 2017.
			TimescaleSampleYears.Add(new TimescaleSample(this, 49, null, 2, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0).AddYears(2), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 71, null, 3, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0).AddYears(1), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 72, null, 4, false, true, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
			TimescaleSampleYears.Add(new TimescaleSample(this, 35, None, 1, false, false, false /*DOY*/, new DateTime(2014, 1, 1, 0, 0, 0), new DateTime(2014, 1, 1, 0, 0, 0),new DateTime(2005, 1, 1, 0, 0, 0), UnitsTypes.Years));
		}

		/// <summary>
		/// Returns the largest of three values: the bottom label's measured width, the middle
		/// label's width divided by the number of bottom spans one middle span covers, and MinSize.
		/// For example, bottom Days ×1 with width 40 and middle Weeks ×1 with width 120 give ratio
		/// 7. Then ceil(120 / 7) = 18, so the size is max(40, 18) = 40 unless MinSize is larger.
		/// </summary>
		public int GetSize(Timescale mTimescale)
		{
			int Size;

			// Both widths come from GetIDSize, which caches per ID, so repeated calls with the
			// same labels reuse the first measurement.
			int Size1 = GetIDSize(mTimescale.BottomTier.Label);
			int Size2 = GetIDSize(mTimescale.MiddleTier.Label);

			// The bottom tier is passed first, so the ratio is middle span over bottom span, and
			// GetRatio never lets it fall below 1. Dividing by it can therefore only shrink the
			// middle width, never enlarge it.
			double ratio = GetRatio(mTimescale.BottomTier.Units, mTimescale.BottomTier.Count, mTimescale.MiddleTier.Units, mTimescale.MiddleTier.Count);
			// Math.Ceiling rounds the share up, so 17.14 becomes 18 and a fractional part still
			// counts before the int cast.
			Size = Math.Max(Size1, (int)Math.Ceiling(Size2 / ratio));

			// MinSize is applied last, as a floor under both label-derived widths.
			Size = Math.Max(Size, mTimescale.MinSize);

			return Size;
		}

		/// <summary>
		/// Compares count2 units of mUnit2 with count1 units of mUnit1 using the fixed lengths from
		/// GetSeconds. For example, Months ×1 against Quarters ×1 gives 91 / 30 ≈ 3.03, and Hours
		/// ×6 against Days ×1 gives 86400 / 21600 = 4.
		/// </summary>
		private double GetRatio(UnitsTypes mUnit1, int mCount1, UnitsTypes mUnit2, int mCount2)
		{
			// Casting the counts to double makes both products floating point, so a Years span of
			// 31,536,000 seconds times a count cannot overflow int.
			double ratio = GetSeconds(mUnit2) * (double)mCount2 / (GetSeconds(mUnit1) * (double)mCount1);

			// A middle span shorter than the bottom span would give a ratio below 1. Clamping it
			// to 1 makes GetSize use the middle width as it is instead of enlarging it.
			if (ratio < 1)
			{
				ratio = 1;
			}
			return ratio;
		}

		/// <summary>
		/// Returns a nominal length in seconds for one unit. Calendar units use fixed day counts:
		/// 10 for a third of a month, 30 for a month, 91 for a quarter, 182 for a half year and 365
		/// for a year. The result is therefore an approximation, good for proportions rather than
		/// exact calendar spans.
		/// </summary>
		private int GetSeconds(UnitsTypes mUnit)
		{
			int Count;

			switch (mUnit)
			{
				case UnitsTypes.Minutes:
					Count = 60;
					break;
				case UnitsTypes.Hours:
					Count = 3600;
					break;
				case UnitsTypes.Days:
					Count = 24 * 3600;
					break;
				case UnitsTypes.Weeks:
					Count = 7 * 24 * 3600;
					break;
				case UnitsTypes.ThirdsOfMonths:
					// Ten days per third of a month matches the ten-day step Init uses when it
					// renders these samples.
					Count = 10 * 24 * 3600;
					break;
				case UnitsTypes.Months:
					Count = 30 * 24 * 3600;
					break;
				case UnitsTypes.Quarters:
					Count = 91 * 24 * 3600;
					break;
				case UnitsTypes.HalfYears:
					Count = 182 * 24 * 3600;
					break;
				case UnitsTypes.Years:
					Count = 365 * 24 * 3600;
					break;
				// Any unlisted unit counts as one second, so its factor in GetRatio is never zero.
				default:
					Count = 1;
					break;
			}
			return Count;
		}

		/// <summary>
		/// Measures the widest text an ID produces over a fixed set of dates and stores it in
		/// UnitSizes under that ID. The sampling below then runs only the first time an ID is asked
		/// for, as long as the cache keeps the entry.
		/// </summary>
		private int GetIDSize(int ID)
		{
			// A non-null entry means the ID was already measured, and that value is returned
			// without sampling again.
			if (UnitSizes[ID] != null)
			{
				return (int)UnitSizes[ID];
			}
			int Size;

			int Wide = 0;
			// Fixed dates keep the measured width independent of when this runs. Start and End
			// form the range passed with every sampled date.
			DateTime now = new DateTime(2006, 1, 10, 11, 22, 0);
			DateTime Start = new DateTime(1931, 1, 10, 0, 0, 0);
			DateTime End = new DateTime(2028, 1, 10, 0, 0, 0);
            DateTime rawDate = now;
			string Text;

			// Twelve monthly passes of seven dates each measure 84 texts across 2006, and the
			// widest one sets the size. Each pass starts on the month's 10th at 11:22 and steps
			// two days, covering the 10th, 12th and so on to the 22nd.
			for (int i = 0; i < 12; i++)
			{
				for (int j = 0; j < 7; j++)
				{
					Text = GetTimescaleText(ID, rawDate, Start, End);
					Wide = Math.Max(Wide, GetStringWidth(Text));
                    // rawDate moves within the month while now stays on the 10th. Resetting
                    // rawDate from now after each inner loop starts every month's pass on its own
                    // 10th rather than carrying on from the 22nd.
                    rawDate = rawDate.AddDays(2);
				}
                now = now.AddMonths(1);
                rawDate = now;
			}
			// The maximum is stored before returning, so the next request for this ID is answered
			// from the cache.
			Size = Wide;
			UnitSizes[ID] = Size;
			return Size;
		}

		/// <summary>
		/// Estimates width without font metrics, at 8 per character plus 8. A three-character text
		/// gives 3 × 8 + 8 = 32, and an empty one gives 8.
		/// </summary>
		private int GetStringWidth(string mText)
		{
			return mText.Length * 8 + 8;
		}

		/// <summary>
		/// Picks the default ID for a tier number and unit. Tiers 1, 2 and 3 are mapped per unit;
		/// any other tier, or a unit outside the nine handled ones, keeps the initial 35. Every ID
		/// returned, 35 included, is one of the IDs in that unit's list from SetTimescaleSamples.
		/// For example, Weeks on tier 2 gives 13, and Years on tier 5 gives 35.
		/// </summary>
		public int GetTimescaleDefaultID(int mTier, UnitsTypes mUnit)
		{
			int ID = 35;

			switch (mUnit)
			{
				case UnitsTypes.Minutes:
					switch (mTier)
					{
						case 1:
							ID = 34;
							break;
						case 2:
							ID = 33;
							break;
						case 3:
							ID = 33;
							break;
					}
					break;
				case UnitsTypes.Hours:
					switch (mTier)
					{
						case 1:
							ID = 32;
							break;
						case 2:
							ID = 30;
							break;
						case 3:
							ID = 31;
							break;
					}
					break;
				case UnitsTypes.Days:
					switch (mTier)
					{
						case 1:
							ID = 20;
							break;
						case 2:
							ID = 23;
							break;
						case 3:
							ID = 23;
							break;
					}
					break;
				case UnitsTypes.Weeks:
					switch (mTier)
					{
						case 1:
							ID = 17;
							break;
						case 2:
							ID = 13;
							break;
						case 3:
							ID = 12;
							break;
					}
					break;

				// Thirds of months use 137 on tiers 1 and 3 and 144 on tier 2.
				case UnitsTypes.ThirdsOfMonths:
					switch (mTier)
					{
						case 1:
							ID = 137;
							break;
						case 2:
							ID = 144;
							break;
						case 3:
							ID = 137;
							break;
					}
					break;
				case UnitsTypes.Months:
					switch (mTier)
					{
						case 1:
							ID = 10;
							break;
						case 2:
							ID = 9;
							break;
						case 3:
							ID = 7;
							break;
					}
					break;
				case UnitsTypes.Quarters:
					switch (mTier)
					{
						case 1:
							ID = 5;
							break;
						case 2:
							ID = 2;
							break;
						case 3:
							ID = 3;
							break;
					}
					break;
				case UnitsTypes.HalfYears:
					switch (mTier)
					{
						case 1:
							ID = 127;
							break;
						case 2:
							ID = 123;
							break;
						case 3:
							ID = 123;
							break;
					}
					break;
				case UnitsTypes.Years:
					switch (mTier)
					{
						case 1:
							ID = 1;
							break;
						case 2:
							ID = 0;
							break;
						case 3:
							ID = 0;
							break;
					}
					break;
			}
			return ID;
		}
	}
}
