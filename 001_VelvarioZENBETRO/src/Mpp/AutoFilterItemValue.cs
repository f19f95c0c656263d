/*
 * Holds one value offered in an autofilter list, with an optional display name and the field and
 * class type it came from. ToString builds the text shown for it. A set name always wins over the
 * value. Relation-list values are printed by a relation key chosen from the field type.
 */
namespace Velvario.ZENBETRO.Mpp
{
	public class AutoFilterItemValue
	{
		private object mValue;

		private int mFieldType;

		private ClassType mClassType;

		private string mName;

		public object Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
			}
		}

		public AutoFilterItemValue()
		{
			mName = null;
			mValue = null;
		}

		public AutoFilterItemValue(string mName, object mValue, int mFieldType, ClassType mClassType)
		{
			this.mName = mName;
			this.mValue = mValue;
			this.mFieldType = mFieldType;
			this.mClassType = mClassType;
		}

		/// <summary>
		/// Checks run in a fixed order: the name first, then an empty string returned unchanged.
		/// Only after that is the field type resolved, so named or empty items never reach GetType.
		/// </summary>
		public override string ToString()
		{
			string text = null;
			if (mName != null)
			{
				return mName;
			}
			if (mValue is string && (mValue as string) == "")
			{
				return mValue as string;
			}
			GetFieldType.MPPType type = GetFieldType.GetType(mFieldType, mClassType);
			if (type == GetFieldType.MPPType.MPPRelationList)
			{
				if (mValue is ColumnRelationListValue)
				{
					return (mValue as ColumnRelationListValue).ToString();
				}
				// Each pair of field numbers picks which relation key MPPRelation prints: ID,
				// UNIQUEID or WBS. Non-MPPRelation values fall back to their own ToString.
				switch (mFieldType)
				{
				case 47:
				case 48:
					if (mValue is MPPRelation)
					{
						return (mValue as MPPRelation).ToString(RelationTypeEnum.ID);
					}
					return mValue.ToString();
				case 95:
				case 96:
					if (mValue is MPPRelation)
					{
						return (mValue as MPPRelation).ToString(RelationTypeEnum.UNIQUEID);
					}
					return mValue.ToString();
				case 449:
				case 450:
					if (mValue is MPPRelation)
					{
						return (mValue as MPPRelation).ToString(RelationTypeEnum.WBS);
					}
					return mValue.ToString();
				// Other relation-list field numbers return null, because text is never assigned.
				default:
					return text;
				}
			}
			return mValue.ToString();
		}
	}
}
