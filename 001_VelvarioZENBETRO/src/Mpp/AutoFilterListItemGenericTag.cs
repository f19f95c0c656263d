/*
 * Marks a list entry that stands for a generic choice, "All" or "Custom", rather than a concrete
 * filter value. Its label is looked up in the owning file's language table. Both constructors set
 * Value2 to a NONE condition. The three-argument constructor also gives Value1 a starting
 * comparison and resets AndOr.
 */
namespace Velvario.ZENBETRO.Mpp
{
	public class AutoFilterListItemGenericTag : AutoFilterListItem
	{
		public enum GenericInformationTypes
		{
			All,
			Custom
		}

		public MPPFile mFile;

		public GenericInformationTypes InformationType;

		public AutoFilterListItemGenericTag(MPPFile mFile, GenericInformationTypes InformationType)
		{
			this.mFile = mFile;
			this.InformationType = InformationType;
			Value1 = new AutoFilterValue
			{
				FilterType = AutoFilter.FilterType.FilterTypesEnum.NONE,
				ValueType = AutoFilterValue.ValueEnum.VALUE
			};
			Value2 = new AutoFilterValue
			{
				FilterType = AutoFilter.FilterType.FilterTypesEnum.NONE,
				ValueType = AutoFilterValue.ValueEnum.VALUE
			};
		}

		/// <summary>
		/// Text-like types (STRING, relation list, text list, calendar) start with CONTAINS. Every
		/// other type starts with EQUALS.
		/// </summary>
		public AutoFilterListItemGenericTag(MPPFile mFile, GenericInformationTypes InformationType, GetFieldType.MPPType mType)
		{
			this.mFile = mFile;
			this.InformationType = InformationType;
			switch (mType)
			{
			default:
				Value1 = new AutoFilterValue
				{
					FilterType = AutoFilter.FilterType.FilterTypesEnum.EQUALS,
					ValueType = AutoFilterValue.ValueEnum.VALUE
				};
				break;
			case GetFieldType.MPPType.STRING:
			case GetFieldType.MPPType.MPPRelationList:
			case GetFieldType.MPPType.MPPTextList:
			case GetFieldType.MPPType.MPXCalendar:
				Value1 = new AutoFilterValue
				{
					FilterType = AutoFilter.FilterType.FilterTypesEnum.CONTAINS,
					ValueType = AutoFilterValue.ValueEnum.VALUE
				};
				break;
			}
			// Only this constructor sets AndOr. The two-argument one leaves the base value
			// unchanged.
			base.AndOr = AutoFilter.AndOrEnum.DEFAULT;
			Value2 = new AutoFilterValue
			{
				FilterType = AutoFilter.FilterType.FilterTypesEnum.NONE,
				ValueType = AutoFilterValue.ValueEnum.VALUE
			};
		}

		/// <summary>
		/// The looked-up label is wrapped in parentheses, and Custom also gets "..." appended. An
		/// InformationType outside the two named members yields a fixed diagnostic string rather
		/// than throwing.
		/// </summary>
		public override string ToString()
		{
			return InformationType switch
			{
				GenericInformationTypes.All => "(" + mFile.Lang.ValueForKey("kAll") + ")", 
				GenericInformationTypes.Custom => "(" + mFile.Lang.ValueForKey("kCustom") + "...)", 
				_ => "AutoFilterListItemGenericTag.ToString: unknown generic type", 
			};
		}
	}
}
