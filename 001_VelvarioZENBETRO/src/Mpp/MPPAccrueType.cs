namespace Velvario.ZENBETRO.Mpp
{
	using System;
	/// <summary>
	/// classe représentant le type d'accumulation d'une ressource
	/// </summary>
	[Serializable]
	public class MPPAccrueType : IComparable
	{
		// attributs
		private const int ACCRUE_COUNT = 3;

		private AccrueTypeEnum m_type;
		/// <summary>
		/// accesseur
		/// </summary>
		virtual internal AccrueTypeEnum Type 
		{
			get 
			{
				return m_type;
			}
		}

		readonly string[] TYPE_NAMES = { "Start", "End", "Prorated"};


		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="_type">le type</param>
		internal MPPAccrueType(AccrueTypeEnum _type) 
		{
			m_type = _type;
		}

		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="_type">le type</param>
		internal MPPAccrueType(String _type) 
		{
			// Unknown text falls back to PRORATED, and null throws on ToUpper.
			if (Enum.IsDefined (typeof (AccrueTypeEnum), _type.ToUpper())) 
			{
				// The check uses the upper-cased text while Parse ignores case, so "prorated" and
				// "PRORATED" both give PRORATED.
				m_type = (AccrueTypeEnum) (Enum.Parse (typeof (AccrueTypeEnum), _type, true));
			} 
			else
				m_type = AccrueTypeEnum.PRORATED;
		}

		/// <summary>
		/// constructeur
		/// </summary>
		/// <param name="_type">le type</param>
		internal MPPAccrueType(int _type) 
		{
			// Integers outside the numeric range from START to PRORATED fall back to PRORATED;
			// inside it, the integer is cast unchanged.
			if ((_type < ((int)AccrueTypeEnum.START)) || (_type > ((int)AccrueTypeEnum.PRORATED))) 
				m_type = AccrueTypeEnum.PRORATED;
			else
				m_type = (AccrueTypeEnum)_type;
		}


		/// <summary>rend une chaine</summary>
		/// <returns>le libelle</returns>
		public override string ToString() 
		{
			// The name is read at the enum's numeric value minus one, so TYPE_NAMES must stay in
			// the same order as the enum's values.
			return TYPE_NAMES[((int)m_type)-1];
		}

		internal string ToString(Lang mLang) 
		{
			string s="";
			switch(m_type) 
			{
				case AccrueTypeEnum.START:
					s =mLang.HPVDictionary["kAccrue_Start"].ToString();
					break;
	
				case AccrueTypeEnum.PRORATED:
					s =mLang.HPVDictionary["kAccrue_Prorated"].ToString();
					break;

				// END is looked up under the Finish key; any value without a case here returns the
				// empty string.
				case AccrueTypeEnum.END:
					s =mLang.HPVDictionary["kAccrue_Finish"].ToString();
					break;				
			}
			return s;		
		}
		
		/// <summary>
		/// compare deux types
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>-1, 0 or 1</returns>
		public int CompareTo(Object obj) 
		{
			// Anything that is not an MPPAccrueType, null included, compares as equal.
			if(! (obj is MPPAccrueType))
				return 0;
			MPPAccrueType accrue = (MPPAccrueType) obj;
			int result = 0;
			switch(m_type) 
			{
				case AccrueTypeEnum.START:
					if (accrue.m_type == AccrueTypeEnum.START)
						result = 0;
					else
						result = -1;
					break;

				case AccrueTypeEnum.PRORATED:
					switch(accrue.m_type) 
					{
						case AccrueTypeEnum.START:
							result = 1; 
							break;
						case AccrueTypeEnum.PRORATED:
							result = 0;
							break;
						case AccrueTypeEnum.END:
							result = -1;
							break;
					}
					break;

				case AccrueTypeEnum.END:
					if (accrue.m_type == AccrueTypeEnum.END)
						result = 0;
					else
						result = 1;
					break;

			}
			return result;
		}

		

		internal double ToDouble() 
		{
			// Maps to 0, 1 or 2 in the same START < PRORATED < END order as CompareTo; the initial
			// 1 is kept for any other value.
			double dret = 1;
			switch (m_type) 
			{
				case AccrueTypeEnum.START:	 
					dret = 0;
					break;
				case AccrueTypeEnum.PRORATED:
					dret = 1;
					break;
				case AccrueTypeEnum.END:
					dret = 2;
					break;
			}
			return dret;
		}
	}
}
