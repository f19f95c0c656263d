/*
 * Holds an amount of work in two linked forms: a decimal count in a time unit, and a raw double in
 * which one minute is 1000 units. Each constructor takes the amount from one kind of input, such
 * as a raw double or long, a decimal, a TimeSpan, text with a unit label, or another MPPWork. It
 * then derives the other form with SetMPPWork (count to raw) or GetMPPWork (raw to count). Both
 * helpers first call LoadWorkSizes, so day, week and month sizes come from the attached file's
 * defaults. The unit usually comes from the file's schedule work units, but text with a unit
 * label, a TimeSpan, the explicit-fields constructor and a material resource in the double
 * overload set their own. The ToString overloads turn the count back into text, a PT duration or a
 * minutes string, and the + and - operators combine raw values.
 */
using System;
namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// MPPWork
	/// 
	/// A class to hold an MPP Work Value
	/// </summary>
	[Serializable()]
	public class MPPWork
	{

        /// <summary>
        /// One minute is 1000 raw units, so one raw unit is a thousandth of a minute, and an hour
        /// is 60 × 1000 = 60000.
        /// </summary>
        static readonly decimal WORK_MINUTES = 1000M;
        static readonly decimal WORK_HOURS = 60000M;
        /// <summary>
        /// These start at 8 hours a day, 40 hours a week and 20 eight-hour days a month, and
        /// GetMPPWork, SetMPPWork and CorrectMPPValue overwrite them from the file's default
        /// settings.
        /// </summary>
        decimal WORK_DAYS = 8M * WORK_HOURS;
        /// <summary>
        /// Unlike the two static sizes above, these are instance fields, so each value holds the
        /// sizes loaded from its own file.
        /// </summary>
        decimal WORK_WEEKS = 40M * WORK_HOURS;
        decimal WORK_MONTHS = 20M * (8M * WORK_HOURS);

        /// <summary>
        /// The count in units of m_type; with 8-hour days, 2 in HOURS goes with a raw 120000 and 2
        /// in DAYS with a raw 960000.
        /// </summary>
        decimal m_work = 0.0M;
        TimeUnitsEnum m_type = 0;
        MPPFile m_file = null;
        /// <summary>
        /// Raw value in thousandths of a minute; MppValue and MppValueRaw expose it, and the + and
        /// - operators work on it alone.
        /// </summary>
        double m_mppvalue = 0.0;
        /// <summary>
        /// When not empty, the ToString overloads print this text instead of a unit name; the
        /// constructors taking a material Resource set it to the resource's label plus a trailing
        /// space.
        /// </summary>
        public string ResourceMaterialLabel = "";

		public MPPWork(MPPFile _file, MPPWork _work)
		{
			// Save value
			this.m_file = _file;
			this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;	// Use _file work type - to ensure calcs are OK.
			// Only the raw value is taken from _work and then converted in the file's unit: a raw
			// 480000 gives 8 in HOURS, or 1 in DAYS at 8 hours a day.
			this.m_work = GetMPPWork((decimal)_work.m_mppvalue);
			this.m_mppvalue = _work.m_mppvalue;
		}

		public MPPWork(MPPFile _file, TimeSpan _work)
		{
			// Save value
			this.m_file = _file;
			// A TimeSpan is always stored in hours: 1 h 30 min gives 1.5 and a raw 90000.
			m_type = TimeUnitsEnum.HOURS;
			this.m_work = (decimal)_work.TotalHours;
            this.m_mppvalue = SetMPPWork(m_work);
		}

        /// <summary>
        /// Parses text as a plain number or as a number with a localized unit label. If nothing
        /// below matches, m_work and the raw value stay 0 and m_type keeps its initial value.
        /// </summary>
        public MPPWork(MPPFile _file, string _work)
		{
			// Save value
			this.m_file = _file;

			// Ensure a decimal is stored
			decimal workvalue;
			// A plain number carries no unit, so it is read in the file's schedule work units;
			// TryParse without a provider uses the current culture.
			if (decimal.TryParse(_work, out workvalue))
			{
				this.m_file = _file;
				this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
				this.m_work = workvalue;
				this.m_mppvalue = SetMPPWork(this.m_work);
				return;
			}

            // Check for units - e.g. this could be 20 days or 20 hours
            for (int labels = 2; labels >= 0; labels--)
            {
				// Forms 2, 1 and 0 of the label keys are tried in that order. Within a form the
				// plural key is tested before the singular one, so if a singular label is
				// contained in its plural, the longer text is matched and removed whole. Replace
				// removes every occurrence, and decimal.Parse throws FormatException when what
				// remains is not a number.
				if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Mins")))
                {
                    this.m_type = TimeUnitsEnum.MINUTES;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Mins"), "");
                    this.m_work = decimal.Parse(_work);
                    this.m_mppvalue = SetMPPWork(this.m_work);
                    return;
                }
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Min")))
                {
                    this.m_type = TimeUnitsEnum.MINUTES;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Min"), "");
                    this.m_work = decimal.Parse(_work);
                    this.m_mppvalue = SetMPPWork(this.m_work);
                    return;
                }
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Hrs")))
                {
                    this.m_type = TimeUnitsEnum.HOURS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Hrs"), "");
                    this.m_work = decimal.Parse(_work);
                    this.m_mppvalue = SetMPPWork(this.m_work);
                    return;
                }
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Hr")))
                {
                    this.m_type = TimeUnitsEnum.HOURS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Hr"), "");
                    this.m_work = decimal.Parse(_work);
                    this.m_mppvalue = SetMPPWork(this.m_work);
                    return;
                }
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Wks")))
				{
					this.m_type = TimeUnitsEnum.WEEKS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Wks"), "");
					this.m_work = decimal.Parse(_work);
					this.m_mppvalue = SetMPPWork(this.m_work);
					return;
				}
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Wk")))
				{
					this.m_type = TimeUnitsEnum.WEEKS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Wk"), "");
					this.m_work = decimal.Parse(_work);
					this.m_mppvalue = SetMPPWork(this.m_work);
					return;
				}
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Mons")))
				{
					this.m_type = TimeUnitsEnum.MONTHS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Mons"), "");
					this.m_work = decimal.Parse(_work);
					this.m_mppvalue = SetMPPWork(this.m_work);
					return;
				}
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Mon")))
				{
					this.m_type = TimeUnitsEnum.MONTHS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Mon"), "");
					this.m_work = decimal.Parse(_work);
					this.m_mppvalue = SetMPPWork(this.m_work);
					return;
				}
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Yrs")))
				{
					this.m_type = TimeUnitsEnum.YEARS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Yrs"), "");
					this.m_work = decimal.Parse(_work);
					this.m_mppvalue = SetMPPWork(this.m_work);
					return;
				}
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Yr")))
				{
					this.m_type = TimeUnitsEnum.YEARS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Yr"), "");
					this.m_work = decimal.Parse(_work);
					this.m_mppvalue = SetMPPWork(this.m_work);
					return;
				}
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Days")))
                {
                    this.m_type = TimeUnitsEnum.DAYS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Days"), "");
                    this.m_work = decimal.Parse(_work);
                    this.m_mppvalue = SetMPPWork(this.m_work);
                    return;
                }
				else if (_work.Contains(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Day")))
                {
                    this.m_type = TimeUnitsEnum.DAYS;
					_work = _work.Replace(_file.Lang.ValueForKey("kDate_" + labels.ToString() + "_Day"), "");
                    this.m_work = decimal.Parse(_work);
                    this.m_mppvalue = SetMPPWork(this.m_work);
                    // This applies only when the unit has a case in SetMPPWork. For YEARS the raw
                    // value comes out 0.
                    return;
                }

                // Check for just Hours, days and weeks
                {
                    // These single-letter tests sit inside the loop, so they run on its first
                    // pass, after only the form-2 labels have been tried. For example, '16h'
                    // becomes '16H', then '16', giving 16 hours and a raw 960000.
                    if (_work.ToUpper().EndsWith("H"))
                    {
                        this.m_type = TimeUnitsEnum.HOURS;
                        _work = _work.ToUpper().Replace("H", "");
                        this.m_work = decimal.Parse(_work);
                        this.m_mppvalue = SetMPPWork(this.m_work);
                        return;
                    }
                    else if (_work.ToUpper().EndsWith("D"))
                    {
                        this.m_type = TimeUnitsEnum.DAYS;
                        _work = _work.ToUpper().Replace("D", "");
                        this.m_work = decimal.Parse(_work);
                        this.m_mppvalue = SetMPPWork(this.m_work);
                        return;
                    }
                    else if (_work.ToUpper().EndsWith("W"))
                    {
                        this.m_type = TimeUnitsEnum.WEEKS;
                        _work = _work.ToUpper().Replace("W", "");
                        this.m_work = decimal.Parse(_work);
                        this.m_mppvalue = SetMPPWork(this.m_work);
                        return;
                    }
                }
            }
		}

		/// <summary>
		/// A decimal is read in the file's schedule work units: with HOURS, 2.5 gives a raw 150000.
		/// </summary>
		public MPPWork(MPPFile _file, decimal _work)
		{
			// Save value
			this.m_file = _file;
			this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
			this.m_work = _work;
			this.m_mppvalue = SetMPPWork(this.m_work);
		}

		/// <summary>
		/// Stores the three values exactly as given, with no conversion and no loading of sizes, so
		/// the caller has to pass a raw value that matches _work and _type.
		/// </summary>
		public MPPWork(MPPFile _file, double _mppwork, decimal _work, TimeUnitsEnum _type)
		{
			// Save value
			this.m_file = _file;
			this.m_type = _type;
			this.m_work = _work;
            this.m_mppvalue = _mppwork;
		}

		/// <summary>
		/// Unlike the double overload with a resource, a material resource here only sets the
		/// label; the unit stays the file's schedule unit.
		/// </summary>
		public MPPWork(MPPFile _file, decimal _work, Resource res)
		{
			// Save value
			this.m_file = _file;

			this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
			this.m_work = _work;
			if (res != null)
				if (res.Type != null)
					if (res.Type.ResourceType == MPPResourceTypeEnum.MATERIAL)
					{
						this.ResourceMaterialLabel = res.MaterialLabel + " ";
					}
			this.m_mppvalue = SetMPPWork(this.m_work);
		}

		public MPPWork(MPPFile _file, double _mpp9work)
		{
			// Save value
			this.m_file = _file;
			this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
            // Positive infinity fails the upper bound and negative infinity the lower one, so both
            // become 0, as -5 does, and the decimal cast below cannot overflow.
            if ((Double.IsNaN(_mpp9work)) || (_mpp9work > 600000000000) || (_mpp9work < 0))
            {
                _mpp9work = 0.0;
            }
            this.m_work = GetMPPWork((decimal)_mpp9work);
            this.m_mppvalue = _mpp9work;
		}

		public MPPWork(MPPFile _file, double _mpp9work, Resource res)
		{
			// Save value
			this.m_file = _file;
			this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
            // NaN, negative values and values above 600000000000 raw units are treated as zero,
            // as in the double constructor above.
            if ((Double.IsNaN(_mpp9work)) || (_mpp9work > 600000000000) || (_mpp9work < 0))
            {
                _mpp9work = 0.0;
            }

			// A Material Resource keeps its label and is calculated in hours.
			if (res != null)
				if (res.Type != null)
					if (res.Type.ResourceType == MPPResourceTypeEnum.MATERIAL)
					{
						this.ResourceMaterialLabel = res.MaterialLabel + " ";
                        // Setting HOURS before GetMPPWork makes the count hours whatever the
                        // file's unit, so a raw 120000 gives 2 even in a file that works in DAYS.
                        this.m_type = TimeUnitsEnum.HOURS;
					}
			this.m_work = GetMPPWork((decimal)_mpp9work);
            this.m_mppvalue = _mpp9work;
		}

		/// <summary>
		/// A long always fits in a decimal, so no range check is made, and the same number is kept
		/// as the raw double.
		/// </summary>
		public MPPWork(MPPFile _file, long _mpp8work)
		{
			// Save value
			this.m_file = _file;
            this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
            this.m_work = GetMPPWork(_mpp8work);
            this.m_mppvalue = _mpp8work;
		}

		/// <summary>
		/// Sets the material label but, unlike the double overload with a resource, keeps the
		/// file's schedule unit.
		/// </summary>
		public MPPWork(MPPFile _file, long _mpp8work, Resource res)
		{
			// Save value
			this.m_file = _file;
			this.m_type = this.m_file.Options.Schedule.WorkTypeUnits;
			this.m_work = GetMPPWork(_mpp8work);
			if (res != null)
				if (res.Type != null)
					if (res.Type.ResourceType == MPPResourceTypeEnum.MATERIAL)
					{
						this.ResourceMaterialLabel = res.MaterialLabel + " ";
					}
			this.m_mppvalue = _mpp8work;
		}

        /// <summary>
        /// Each size falls back to its initial value (8 hours, 40 hours, 20 days) when the file's
        /// setting is 0 or below. WORK_MONTHS is built from WORK_DAYS, so WORK_DAYS must be set
        /// first: 7.5 hours a day and 20 days a month give 450000 and 9000000 raw units.
        /// </summary>
        private void LoadWorkSizes()
        {
            WORK_DAYS = m_file.DefaultSettings.DefaultHoursInDay  > 0 ? ((decimal)m_file.DefaultSettings.DefaultHoursInDay * WORK_HOURS) : (8M * WORK_HOURS);
            WORK_WEEKS = m_file.DefaultSettings.DefaultHoursInWeek > 0 ? ((decimal)m_file.DefaultSettings.DefaultHoursInWeek * WORK_HOURS) : (40M * WORK_HOURS);
            WORK_MONTHS = m_file.DefaultSettings.DefaultDaysPerMonth > 0 ? ((decimal)m_file.DefaultSettings.DefaultDaysPerMonth * WORK_DAYS) : (20 * WORK_DAYS);
        }

        /// <summary>
        /// Multiplies a count in m_type units by that unit's size: 3 DAYS at 8 hours a day is 3 ×
        /// 480000 = 1440000. Sizes are reloaded only when a file is attached; otherwise the current
        /// sizes are used. A unit without a case gives 0.
        /// </summary>
        private double SetMPPWork(decimal _mppvalue)
        {
            if (m_file != null)
                LoadWorkSizes();
            decimal value = 0.0M;
            switch (m_type)
            {
                case TimeUnitsEnum.MINUTES:
                case TimeUnitsEnum.ELAPSED_MINUTES:
                    value = _mppvalue * WORK_MINUTES;
                    break;
                case TimeUnitsEnum.HOURS:
                case TimeUnitsEnum.ELAPSED_HOURS:
                    value = _mppvalue * WORK_HOURS;
                    break;
                case TimeUnitsEnum.DAYS:
                case TimeUnitsEnum.ELAPSED_DAYS:
                    value = _mppvalue * WORK_DAYS;
                    break;
                case TimeUnitsEnum.WEEKS:
                case TimeUnitsEnum.ELAPSED_WEEKS:
                    value = _mppvalue * WORK_WEEKS;
                    break;
                case TimeUnitsEnum.MONTHS:
                case TimeUnitsEnum.ELAPSED_MONTHS:
                    value = _mppvalue * WORK_MONTHS;
                    break;
            }
            return (double)value;
        }
        /// <summary>
        /// Divides a raw value by the size of m_type, the inverse of SetMPPWork: 1440000 in DAYS at
        /// 8 hours a day gives 3. It reloads sizes without checking m_file, so a file has to be
        /// attached first. A unit without a case gives 0.
        /// </summary>
        private decimal GetMPPWork(decimal _mppvalue)
        {
            LoadWorkSizes();

            decimal value = 0.0M;
            switch (m_type)
            {
                case TimeUnitsEnum.MINUTES:
                case TimeUnitsEnum.ELAPSED_MINUTES:
                    value = _mppvalue / WORK_MINUTES;
                    break;
                case TimeUnitsEnum.HOURS:
                case TimeUnitsEnum.ELAPSED_HOURS:
                    value = _mppvalue / WORK_HOURS;
                    break;
                case TimeUnitsEnum.DAYS:
                case TimeUnitsEnum.ELAPSED_DAYS:
                    value = _mppvalue / WORK_DAYS;
                    break;
                case TimeUnitsEnum.WEEKS:
                case TimeUnitsEnum.ELAPSED_WEEKS:
                    value = _mppvalue / WORK_WEEKS;
                    break;
                case TimeUnitsEnum.MONTHS:
                case TimeUnitsEnum.ELAPSED_MONTHS:
                    value = _mppvalue / WORK_MONTHS;
                    break;
            }
            return value;
        }
        /// <summary>
        /// Changes the unit but keeps the count and recomputes the raw value, so the amount of work
        /// itself changes: 2 HOURS (raw 120000) corrected to DAYS at 8 hours a day becomes 2 days,
        /// raw 960000. For a unit without a case only m_type changes and the raw value stays as it
        /// was.
        /// </summary>
        public void CorrectMPPValue(TimeUnitsEnum _type)
        {
            LoadWorkSizes();

            m_type = _type;

            switch (m_type)
            {
                case TimeUnitsEnum.MINUTES:
                case TimeUnitsEnum.ELAPSED_MINUTES:
                    m_mppvalue = (double)(m_work * WORK_MINUTES);
                    break;
                case TimeUnitsEnum.HOURS:
                case TimeUnitsEnum.ELAPSED_HOURS:
                    m_mppvalue = (double)(m_work * WORK_HOURS);
                    break;
                case TimeUnitsEnum.DAYS:
                case TimeUnitsEnum.ELAPSED_DAYS:
                    m_mppvalue = (double)(m_work * WORK_DAYS);
                    break;
                case TimeUnitsEnum.WEEKS:
                case TimeUnitsEnum.ELAPSED_WEEKS:
                    m_mppvalue = (double)(m_work * WORK_WEEKS);
                    break;
                case TimeUnitsEnum.MONTHS:
                case TimeUnitsEnum.ELAPSED_MONTHS:
                    m_mppvalue = (double)(m_work * WORK_MONTHS);
                    break;
            }

        }
		#region Prop - Values
		/// <summary>
		/// The count in the units reported by Type.
		/// </summary>
		public decimal Work
		{
			get { return this.m_work; }
		}

		public MPPFile ParentFile
		{
			get { return this.m_file; }
		}

		public TimeUnitsEnum Type
		{
			get { return this.m_type; }
		}

		/// <summary>
		/// The raw value divided by 100, which is tenths of a minute: 8 hours, raw 480000, gives
		/// 4800.
		/// </summary>
		public double MppValue
		{
			get { return (double)((this.m_mppvalue / 1000.0) * 10.0); }
		}

		public double MppValueRaw
		{
			get { return this.m_mppvalue; }
		}

		#endregion

		#region Utils

		/// <summary>
		/// Returns an empty string without a file. Otherwise it appends to the formatted number the
		/// material label if set, else a localized unit name from the file's Lang, else the fixed
		/// English abbreviation.
		/// </summary>
		public override string ToString()
		{
			if (this.m_file == null) return "";
			string outresult = "";

            if (ResourceMaterialLabel.Length > 0)
            {
                // The optional space comes from the file's edit options, and Trim drops the
                // material label's own trailing space.
                string units = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel == true) ? " " : "";
			    outresult = (GetWorkAsString() + units + ResourceMaterialLabel).Trim();
            }
			else
                if (m_file.Lang != null)
			    {
                    string units = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel == true) ? " " : "";
				    outresult = (GetWorkAsString() + units +  GetTypeAsString(this.m_file.Lang)).Trim();
			    }
			    else
			    {
                    string units = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel == true) ? " " : "";
				    outresult = (GetWorkAsString() + units +  GetTypeAsString()).Trim();
			    }

			// Make sure we don't have a space at the end - this can occaionally happen.
			return outresult.TrimEnd(" ".ToCharArray());
		}

		/// <summary>
		/// The material branch is trimmed at both ends, while the unit-name branch loses only its
		/// trailing spaces.
		/// </summary>
		public string ToString(Lang lang)
		{
			if (lang == null) return "";
			if (this.m_file == null) return "";
			string space = (m_file.Options.Edit.TimeUnits_AddSpaceBeforeLabel == true) ? " " : "";
			string outresult;
			if (ResourceMaterialLabel.Length > 0)
				outresult = (GetWorkAsString() + space + ResourceMaterialLabel).Trim();
			else
				outresult = GetWorkAsString() + space + GetTypeAsString(lang);

			// Remove any end spaces
			return outresult.TrimEnd(" ".ToCharArray());
		}

		/// <summary>
		/// Uses no space and the form-0 labels whatever the file's edit options: 3 HOURS puts the
		/// text for key kDate_0_Hrs right after the number. TrimEnd removes the material label's
		/// trailing space.
		/// </summary>
		public string ToStringShort(Lang lang)
		{
			if (lang == null) return "";
			if (this.m_file == null) return "";
			string outresult = GetWorkAsString() + GetTypeAsString(lang, 0);

			// Remove any end spaces
			return outresult.TrimEnd(" ".ToCharArray());
		}

		/// <summary>
		/// English fallback when no Lang is available. The singular is used only for exactly 1, and
		/// 1.00M also counts because decimal equality ignores trailing zeros; 0 and 0.5 are plural.
		/// DAYS, ELAPSED_DAYS and any unit not listed fall through to day or days.
		/// </summary>
		private string GetTypeAsString()
		{
			if (ResourceMaterialLabel != "") return ResourceMaterialLabel.Trim();
			switch (this.m_type)
			{
				case TimeUnitsEnum.MINUTES:
				case TimeUnitsEnum.ELAPSED_MINUTES:
					if (this.m_work == 1.0M)
						return "min";
					else
						return "mins";
				case TimeUnitsEnum.HOURS:
				case TimeUnitsEnum.ELAPSED_HOURS:
					if (this.m_work == 1.0M)
						return "hr";
					else
						return "hrs";
                case TimeUnitsEnum.WEEKS:
				case TimeUnitsEnum.ELAPSED_WEEKS:
					if (this.m_work == 1.0M)
						return "wk";
					else
						return "wks";
			    case TimeUnitsEnum.MONTHS:
				case TimeUnitsEnum.ELAPSED_MONTHS:
					if (this.m_work == 1.0M)
						return "mon";
					else
						return "mons";
                case TimeUnitsEnum.YEARS:
				case TimeUnitsEnum.ELAPSED_YEARS:
					if (this.m_work == 1.0M)
						return "yr";
					else
						return "yrs";
				default:
					if (this.m_work == 1.0M)
						return "day";
					else
						return "days";
			}
		}

		/// <summary>
		/// Builds the Lang key from the per-unit form index in the file's edit options: with
		/// TimeUnits_Hours set to 1, a count of 2 hours looks up kDate_1_Hrs. The material check
		/// comes before the null checks, so the label is returned even without a Lang.
		/// </summary>
		private string GetTypeAsString(Lang lang)
		{
			if (ResourceMaterialLabel != "") return ResourceMaterialLabel.Trim();
			if (lang == null) return "";
			if (this.m_file == null) return "";
			switch (this.m_type)
			{
				case TimeUnitsEnum.MINUTES:
				case TimeUnitsEnum.ELAPSED_MINUTES:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Minutes).ToString() + "_Min"));
					else
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Minutes).ToString() + "_Mins"));
				case TimeUnitsEnum.HOURS:
				case TimeUnitsEnum.ELAPSED_HOURS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Hours).ToString() + "_Hr"));
					else
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Hours).ToString() + "_Hrs"));
				case TimeUnitsEnum.WEEKS:
				case TimeUnitsEnum.ELAPSED_WEEKS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Weeks).ToString() + "_Wk"));
					else
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Weeks).ToString() + "_Wks"));
				case TimeUnitsEnum.MONTHS:
				case TimeUnitsEnum.ELAPSED_MONTHS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Months).ToString() + "_Mon"));
					else
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Months).ToString() + "_Mons"));
				case TimeUnitsEnum.YEARS:
				case TimeUnitsEnum.ELAPSED_YEARS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Years).ToString() + "_Yr"));
					else
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Years).ToString() + "_Yrs"));
				default:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Days).ToString() + "_Day"));
					else
						return (lang.ValueForKey("kDate_" + (this.m_file.Options.Edit.TimeUnits_Days).ToString() + "_Days"));
			}
		}

		/// <summary>
		/// Same keys, but with the form index passed in by the caller; here the material label is
		/// returned untrimmed, unlike in the other two overloads.
		/// </summary>
		private string GetTypeAsString(Lang lang, int formType)
		{
			if (ResourceMaterialLabel != "") return ResourceMaterialLabel;
			if (lang == null) return "";
			if (this.m_file == null) return "";
			switch (this.m_type)
			{
				case TimeUnitsEnum.MINUTES:
				case TimeUnitsEnum.ELAPSED_MINUTES:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Min"));
					else
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Mins"));
				case TimeUnitsEnum.HOURS:
				case TimeUnitsEnum.ELAPSED_HOURS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Hr"));
					else
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Hrs"));
                case TimeUnitsEnum.WEEKS:
				case TimeUnitsEnum.ELAPSED_WEEKS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Wk"));
					else
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Wks"));
			    case TimeUnitsEnum.MONTHS:
				case TimeUnitsEnum.ELAPSED_MONTHS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Mon"));
					else
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Mons"));
                case TimeUnitsEnum.YEARS:
				case TimeUnitsEnum.ELAPSED_YEARS:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Yr"));
					else
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Yrs"));
				default:
					if (this.m_work == 1.0M)
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Day"));
					else
						return (lang.ValueForKey("kDate_" + formType.ToString() + "_Days"));
			}
		}

		/// <summary>
		/// Formats m_work with the file's CurrencyFormat, so m_file has to be set; each of the
		/// three callers checks this first.
		/// </summary>
		private string GetWorkAsString()
		{
            return MPPUtility.FormatNumber(this.m_work, m_file.CurrencyFormat);
		}

		/// <summary>
		/// XMLString selects the output: 'PT' gives a duration text, 'VAR' a minutes count with
		/// '000' appended, and any other value an empty string. Both modes take the unit from the
		/// file's schedule settings rather than from m_type.
		/// </summary>
		public string ToString(string XMLString)
		{
			int intSeconds = 0;
			// Hours and minutes start at 0, so in PT mode units other than HOURS and DAYS print
			// PT0H0M0S, and seconds are always 0.
			int intMinutes, intHours = intMinutes = intSeconds;
			decimal decmin;
            string str = "";

			if (XMLString == "PT")
			{
				// Stored as: PT8H0M0S

				// Gets the Type from the file, not the Work Value
				TimeUnitsEnum mpdUnitType = this.m_file.Options.Schedule.WorkTypeUnits;

				switch (mpdUnitType)
				{
					case TimeUnitsEnum.HOURS:
						// Eg. 16
						// HV/60000   HV 16
						intHours = (int)this.m_work; // 16.0M to 16
						// The fraction becomes minutes, truncated toward zero: 16.5 gives 16 hours
						// and 30 minutes, printed as PT16H30M0S.
						intMinutes = (int)((this.m_work - intHours) * 60);	// (16.0 - 16)
						break;
					case TimeUnitsEnum.DAYS:
						// Eg: 2
						// DV/60000 * 8  DV 16
						decmin = this.m_work * Convert.ToDecimal(m_file.DefaultSettings.DefaultHoursInDay);
						intHours = (int)decmin;
						intMinutes = (int)((decmin - intHours) * 60);
						break;
				}
				str = "PT" + intHours + "H" + intMinutes + "M" + intSeconds + "S";	// PT8H0M0S
			}
			else
				if (XMLString == "VAR")
			{
				switch (m_file.Options.Schedule.WorkTypeUnits)
				{
					case TimeUnitsEnum.HOURS:
						// Eg. 16
						// HV/60000   HV 16
						decmin = m_work * 60;
						break;
					case TimeUnitsEnum.DAYS:
						// Eg: 2
						// DV/60000 * 8  DV 16
						decmin = m_work * Convert.ToDecimal(m_file.DefaultSettings.DefaultHoursInDay) * 60;
						break;
					default:
						decmin = 0;
						break;
				}
				// '000' is appended as text: 16 hours gives decmin 960 and the string 960000.
				str = decmin + "000";
			}
			return str;
		}
		#endregion

        #region Operators
        public static MPPWork operator +(MPPWork _mppwork1, MPPWork _mppwork2)
        {
            // Builds the result through the double constructor, so it takes the first operand's
            // file and that file's schedule unit; the operands' own units and material labels are
            // not carried over.
            return new MPPWork(_mppwork1.ParentFile, _mppwork1.m_mppvalue + _mppwork2.m_mppvalue);
        }

        public static MPPWork operator -(MPPWork _mppwork1, MPPWork _mppwork2)
        {
            // The difference goes through the double constructor's range check, so a negative
            // result becomes 0: 480000 - 600000 gives zero work.
            return new MPPWork(_mppwork1.ParentFile, _mppwork1.m_mppvalue - _mppwork2.m_mppvalue);
        }

        #endregion
    }
}
