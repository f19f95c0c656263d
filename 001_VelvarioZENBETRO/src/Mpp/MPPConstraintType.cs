/*
 * Wraps a constraint type so it can be built from an enum value, an integer or a name, turned into
 * an English or localized label, and returned as a number. Integers outside 0..7 become
 * AS_SOON_AS_POSSIBLE and an empty name becomes NONE. Unlike the accrual type, the settable Type
 * property lets callers change the value after construction.
 */
namespace Velvario.ZENBETRO.Mpp 
{
	using System;
	
	/// <summary>
	/// MPP Constraint démonstrative class
	/// </summary>
	[Serializable]
	public class MPPConstraintType
	{
		private const int CONSTRAINTS_COUNT = 8;

		/// <summary>
		/// Indexed directly by the enum's numeric value, so the eight names must follow the enum
		/// order for values 0..7.
		/// </summary>
		internal readonly string[] TYPE_NAMES = { "As Soon As Possible", "As Late As Possible", "Must Start On", "Must Finish On", "Start No Earlier Than", "Start No Later Than", "Finish No Earlier Than", "Finish No Later Than"};

		private ConstraintTypeEnum m_type;

		/// <summary>accesseur</summary>
		public virtual ConstraintTypeEnum Type 
		{
			set 
			{
				m_type = value;
			}
			get 
			{
				return m_type;
			}
		}

		/// <summary>construct from enum</summary>
		public MPPConstraintType(ConstraintTypeEnum _type) 
		{
			m_type = _type;
		}
		/// <summary>construct from int</summary>
		public MPPConstraintType(int _type) 
		{
			// CONSTRAINTS_COUNT matches the eight TYPE_NAMES, so, for example, 8 or -1 fall back
			// to AS_SOON_AS_POSSIBLE.
			if ((_type < 0) || (_type > CONSTRAINTS_COUNT-1))
				m_type = ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
			else
				m_type = (ConstraintTypeEnum)_type;
		}
		internal MPPConstraintType(string _type) 
		{
			// A non-empty name that is not a defined member sets nothing, leaving m_type at the
			// enum's zero value.
			if (_type == "")
				m_type = ConstraintTypeEnum.NONE;
			else if (Enum.IsDefined(typeof(ConstraintTypeEnum), _type.ToUpper()))
				m_type = (ConstraintTypeEnum)Enum.Parse(typeof(ConstraintTypeEnum), _type, true);
		}
		/// <summary>rend une chaine</summary>
		public override string ToString() 
		{
			// A type whose value lies outside 0..7, such as NONE, gives an empty string.
			if (((int)m_type < 0) || ((int)m_type >= TYPE_NAMES.Length))
				return "";
			return TYPE_NAMES[(int)m_type];
		}
		/// <summary>rend une chaine</summary>
		public string ToString(Lang lang) 
		{
			// Without a language, the English names from TYPE_NAMES are used; a type with no case
			// below, such as NONE, gives the empty string.
			if (lang == null)
				return ToString();

			string s="";
			switch(m_type) 
			{
				case ConstraintTypeEnum.AS_SOON_AS_POSSIBLE:
					s =lang.HPVDictionary["kConstraint_assoon_possible"].ToString();
					break;

				case ConstraintTypeEnum.AS_LATE_AS_POSSIBLE:
					s =lang.HPVDictionary["kConstraint_aslate_possible"].ToString();
					break;

				case ConstraintTypeEnum.MUST_START_ON:
					s =lang.HPVDictionary["kConstraint_must_start"].ToString();
					break;

				case ConstraintTypeEnum.MUST_FINISH_ON:
					s =lang.HPVDictionary["kConstraint_must_finish"].ToString();
					break;

				case ConstraintTypeEnum.START_NO_EARLIER_THAN:
					s =lang.HPVDictionary["kConstraint_start_no_earlier"].ToString();
					break;

				case ConstraintTypeEnum.START_NO_LATER_THAN:
					s =lang.HPVDictionary["kConstraint_start_no_later"].ToString();
					break;

				case ConstraintTypeEnum.FINISH_NO_EARLIER_THAN:
					s =lang.HPVDictionary["kConstraint_finish_no_earlier"].ToString();
					break;

				case ConstraintTypeEnum.FINISH_NO_LATER_THAN:
					s =lang.HPVDictionary["kConstraint_finish_no_later"].ToString();
					break;
			}
			return s;		
		}

		internal double ToDouble() 
		{
			// Returns the raw enum number with no range check, so NONE gives whatever number it is
			// defined with.
			return (int)m_type;
		}

		
	}
}
