using System;

namespace Velvario.ZENBETRO.Mpp
{
	/// <summary>
	/// The "time units" part of the project's edit options: which label each unit gets when a
	/// duration or work value is written, and whether a space goes before it. Each TimeUnits_ value
	/// picks a label form (0 short, 1 abbreviated, 2 full word), which is the n of the language
	/// keys kDate_n_Min, kDate_n_Hr, kDate_n_Day and so on.
	/// </summary>
	[Serializable]
	public class OptionsEdit
	{
		public int TimeUnits_Minutes;
		public int TimeUnits_Hours;
		public int TimeUnits_Days;
		public int TimeUnits_Weeks;
		public int TimeUnits_Months;
		public int TimeUnits_Years;
		public bool TimeUnits_AddSpaceBeforeLabel;

		/// <summary>
		/// The labels a new project starts with: min, hr, day, wk, mon, yr, with a space.
		/// </summary>
		public OptionsEdit()
		{
			TimeUnits_Minutes = 1;
			TimeUnits_Hours = 1;
			TimeUnits_Days = 2;
			TimeUnits_Weeks = 1;
			TimeUnits_Months = 1;
			TimeUnits_Years = 1;
			TimeUnits_AddSpaceBeforeLabel = true;
		}

		/// <summary>
		/// Built from the file's options block. Where the edit options sit in that block is not
		/// known, so the labels of a new project are kept.
		/// </summary>
		internal OptionsEdit(byte[] data) : this()
		{
		}
	}
}
