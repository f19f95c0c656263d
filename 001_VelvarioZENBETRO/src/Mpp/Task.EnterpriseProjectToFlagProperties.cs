/*
 * Stores a task's enterprise custom fields and a further group of task attributes as a block of
 * properties, each read from and written to one m_ field of the partial Task class. Every accessor
 * except the ExternalProjectPath getter reads or writes its field directly, with no validation,
 * conversion, change notification or link to other members. Properties can therefore be set in any
 * order, and a read returns the value last assigned. The enterprise series, the ExternalTask and
 * ExternalProject ids, Finish1 to Finish10 and Flag1 to Flag10 are internal and visible only
 * inside this assembly, while attributes such as Finish, FixedCost and ExternalProjectPath are
 * public.
 */
using System;
using System.Drawing.Design;

namespace Velvario.ZENBETRO.Mpp
{
	public partial class Task : ICloneable
	{		
		// All properties: Alphabetical order
		internal MPPNumber EnterpriseProjectNumber10
		{
			// The enterprise number series starts at 10, not 1, and runs through 40, giving 31
			// MPPNumber properties; the getter returns whatever was last stored in
			// m_EnterpriseProjectNumber10.
			get { return m_EnterpriseProjectNumber10; }
			// The value is stored unchanged, with no range or null check, so a default or null
			// MPPNumber is returned unchanged by the getter.
			set { m_EnterpriseProjectNumber10 = value; }
		}
		/// <summary>
		/// Each numbered property has its own field, so EnterpriseProjectNumber11 and
		/// EnterpriseProjectNumber10 never affect each other even when assigned the same value.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber11
		{
			// A plain field read with no computed value or fallback; code that needs a default
			// when nothing was assigned has to supply it when reading.
			get { return m_EnterpriseProjectNumber11; }
			// Assigning twice simply overwrites the field; nothing records that the value changed.
			set { m_EnterpriseProjectNumber11 = value; }
		}
		/// <summary>
		/// Like its neighbours, this property is internal, so only code compiled into this assembly
		/// can read or write it.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber12
		{
			get { return m_EnterpriseProjectNumber12; }
			set { m_EnterpriseProjectNumber12 = value; }
		}
		/// <summary>
		/// The series has no shared array or indexer, so code that walks the enterprise numbers has
		/// to name each property from 10 to 40 one at a time.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber13
		{
			get { return m_EnterpriseProjectNumber13; }
			set { m_EnterpriseProjectNumber13 = value; }
		}
		/// <summary>
		/// Adding a number beyond 40 would need both a new property and a new m_ field in the same
		/// pattern.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber14
		{
			get { return m_EnterpriseProjectNumber14; }
			set { m_EnterpriseProjectNumber14 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber15
		{
			get { return m_EnterpriseProjectNumber15; }
			set { m_EnterpriseProjectNumber15 = value; }
		}
		/// <summary>
		/// The accessors here match those of every other EnterpriseProjectNumber property: a direct
		/// get and set of the matching field.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber16
		{
			get { return m_EnterpriseProjectNumber16; }
			set { m_EnterpriseProjectNumber16 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber17
		{
			get { return m_EnterpriseProjectNumber17; }
			set { m_EnterpriseProjectNumber17 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber18
		{
			get { return m_EnterpriseProjectNumber18; }
			set { m_EnterpriseProjectNumber18 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber19
		{
			get { return m_EnterpriseProjectNumber19; }
			set { m_EnterpriseProjectNumber19 = value; }
		}
		/// <summary>
		/// From 20 onwards the series keeps exactly the same get and set pair; only the suffix of
		/// the field changes.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber20
		{
			get { return m_EnterpriseProjectNumber20; }
			set { m_EnterpriseProjectNumber20 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber21
		{
			get { return m_EnterpriseProjectNumber21; }
			set { m_EnterpriseProjectNumber21 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber22
		{
			get { return m_EnterpriseProjectNumber22; }
			set { m_EnterpriseProjectNumber22 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber23
		{
			get { return m_EnterpriseProjectNumber23; }
			set { m_EnterpriseProjectNumber23 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber24
		{
			get { return m_EnterpriseProjectNumber24; }
			set { m_EnterpriseProjectNumber24 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber25
		{
			get { return m_EnterpriseProjectNumber25; }
			set { m_EnterpriseProjectNumber25 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber26
		{
			get { return m_EnterpriseProjectNumber26; }
			set { m_EnterpriseProjectNumber26 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber27
		{
			get { return m_EnterpriseProjectNumber27; }
			set { m_EnterpriseProjectNumber27 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber28
		{
			get { return m_EnterpriseProjectNumber28; }
			set { m_EnterpriseProjectNumber28 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber29
		{
			get { return m_EnterpriseProjectNumber29; }
			set { m_EnterpriseProjectNumber29 = value; }
		}
		/// <summary>
		/// EnterpriseProjectNumber40, declared below, ends the number series; the string-typed
		/// outline codes follow.
		/// </summary>
		internal MPPNumber EnterpriseProjectNumber30
		{
			get { return m_EnterpriseProjectNumber30; }
			set { m_EnterpriseProjectNumber30 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber31
		{
			get { return m_EnterpriseProjectNumber31; }
			set { m_EnterpriseProjectNumber31 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber32
		{
			get { return m_EnterpriseProjectNumber32; }
			set { m_EnterpriseProjectNumber32 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber33
		{
			get { return m_EnterpriseProjectNumber33; }
			set { m_EnterpriseProjectNumber33 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber34
		{
			get { return m_EnterpriseProjectNumber34; }
			set { m_EnterpriseProjectNumber34 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber35
		{
			get { return m_EnterpriseProjectNumber35; }
			set { m_EnterpriseProjectNumber35 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber36
		{
			get { return m_EnterpriseProjectNumber36; }
			set { m_EnterpriseProjectNumber36 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber37
		{
			get { return m_EnterpriseProjectNumber37; }
			set { m_EnterpriseProjectNumber37 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber38
		{
			get { return m_EnterpriseProjectNumber38; }
			set { m_EnterpriseProjectNumber38 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber39
		{
			get { return m_EnterpriseProjectNumber39; }
			set { m_EnterpriseProjectNumber39 = value; }
		}
		internal MPPNumber EnterpriseProjectNumber40
		{
			get { return m_EnterpriseProjectNumber40; }
			set { m_EnterpriseProjectNumber40 = value; }
		}
		/// <summary>
		/// The project outline codes run from 1 to 30 and are held as plain strings, so any text,
		/// including null or an empty string, is kept exactly as assigned.
		/// </summary>
		internal string EnterpriseProjectOutlineCode1
		{
			// The getter does no lookup or parsing of the stored code; it returns the raw string
			// in m_EnterpriseProjectOutlineCode1.
			get { return m_EnterpriseProjectOutlineCode1; }
			// No format is enforced on assignment, so keeping a code's separators or levels
			// consistent is up to whoever sets it.
			set { m_EnterpriseProjectOutlineCode1 = value; }
		}
		internal string EnterpriseProjectOutlineCode2
		{
			get { return m_EnterpriseProjectOutlineCode2; }
			set { m_EnterpriseProjectOutlineCode2 = value; }
		}
		internal string EnterpriseProjectOutlineCode3
		{
			get { return m_EnterpriseProjectOutlineCode3; }
			set { m_EnterpriseProjectOutlineCode3 = value; }
		}
		internal string EnterpriseProjectOutlineCode4
		{
			get { return m_EnterpriseProjectOutlineCode4; }
			set { m_EnterpriseProjectOutlineCode4 = value; }
		}
		internal string EnterpriseProjectOutlineCode5
		{
			get { return m_EnterpriseProjectOutlineCode5; }
			set { m_EnterpriseProjectOutlineCode5 = value; }
		}
		internal string EnterpriseProjectOutlineCode6
		{
			get { return m_EnterpriseProjectOutlineCode6; }
			set { m_EnterpriseProjectOutlineCode6 = value; }
		}
		internal string EnterpriseProjectOutlineCode7
		{
			get { return m_EnterpriseProjectOutlineCode7; }
			set { m_EnterpriseProjectOutlineCode7 = value; }
		}
		internal string EnterpriseProjectOutlineCode8
		{
			get { return m_EnterpriseProjectOutlineCode8; }
			set { m_EnterpriseProjectOutlineCode8 = value; }
		}
		internal string EnterpriseProjectOutlineCode9
		{
			get { return m_EnterpriseProjectOutlineCode9; }
			set { m_EnterpriseProjectOutlineCode9 = value; }
		}
		/// <summary>
		/// Every outline code property is independent; setting OutlineCode10 does not touch
		/// OutlineCode1 even though the names share a prefix.
		/// </summary>
		internal string EnterpriseProjectOutlineCode10
		{
			get { return m_EnterpriseProjectOutlineCode10; }
			set { m_EnterpriseProjectOutlineCode10 = value; }
		}
		internal string EnterpriseProjectOutlineCode11
		{
			get { return m_EnterpriseProjectOutlineCode11; }
			set { m_EnterpriseProjectOutlineCode11 = value; }
		}
		internal string EnterpriseProjectOutlineCode12
		{
			get { return m_EnterpriseProjectOutlineCode12; }
			set { m_EnterpriseProjectOutlineCode12 = value; }
		}
		internal string EnterpriseProjectOutlineCode13
		{
			get { return m_EnterpriseProjectOutlineCode13; }
			set { m_EnterpriseProjectOutlineCode13 = value; }
		}
		internal string EnterpriseProjectOutlineCode14
		{
			get { return m_EnterpriseProjectOutlineCode14; }
			set { m_EnterpriseProjectOutlineCode14 = value; }
		}
		internal string EnterpriseProjectOutlineCode15
		{
			get { return m_EnterpriseProjectOutlineCode15; }
			set { m_EnterpriseProjectOutlineCode15 = value; }
		}
		internal string EnterpriseProjectOutlineCode16
		{
			get { return m_EnterpriseProjectOutlineCode16; }
			set { m_EnterpriseProjectOutlineCode16 = value; }
		}
		internal string EnterpriseProjectOutlineCode17
		{
			get { return m_EnterpriseProjectOutlineCode17; }
			set { m_EnterpriseProjectOutlineCode17 = value; }
		}
		internal string EnterpriseProjectOutlineCode18
		{
			get { return m_EnterpriseProjectOutlineCode18; }
			set { m_EnterpriseProjectOutlineCode18 = value; }
		}
		internal string EnterpriseProjectOutlineCode19
		{
			get { return m_EnterpriseProjectOutlineCode19; }
			set { m_EnterpriseProjectOutlineCode19 = value; }
		}
		/// <summary>
		/// Null and empty strings are distinct values here; the getter does not turn one into the
		/// other.
		/// </summary>
		internal string EnterpriseProjectOutlineCode20
		{
			get { return m_EnterpriseProjectOutlineCode20; }
			set { m_EnterpriseProjectOutlineCode20 = value; }
		}
		internal string EnterpriseProjectOutlineCode21
		{
			get { return m_EnterpriseProjectOutlineCode21; }
			set { m_EnterpriseProjectOutlineCode21 = value; }
		}
		internal string EnterpriseProjectOutlineCode22
		{
			get { return m_EnterpriseProjectOutlineCode22; }
			set { m_EnterpriseProjectOutlineCode22 = value; }
		}
		internal string EnterpriseProjectOutlineCode23
		{
			get { return m_EnterpriseProjectOutlineCode23; }
			set { m_EnterpriseProjectOutlineCode23 = value; }
		}
		internal string EnterpriseProjectOutlineCode24
		{
			get { return m_EnterpriseProjectOutlineCode24; }
			set { m_EnterpriseProjectOutlineCode24 = value; }
		}
		internal string EnterpriseProjectOutlineCode25
		{
			get { return m_EnterpriseProjectOutlineCode25; }
			set { m_EnterpriseProjectOutlineCode25 = value; }
		}
		internal string EnterpriseProjectOutlineCode26
		{
			get { return m_EnterpriseProjectOutlineCode26; }
			set { m_EnterpriseProjectOutlineCode26 = value; }
		}
		internal string EnterpriseProjectOutlineCode27
		{
			get { return m_EnterpriseProjectOutlineCode27; }
			set { m_EnterpriseProjectOutlineCode27 = value; }
		}
		internal string EnterpriseProjectOutlineCode28
		{
			get { return m_EnterpriseProjectOutlineCode28; }
			set { m_EnterpriseProjectOutlineCode28 = value; }
		}
		internal string EnterpriseProjectOutlineCode29
		{
			get { return m_EnterpriseProjectOutlineCode29; }
			set { m_EnterpriseProjectOutlineCode29 = value; }
		}
		internal string EnterpriseProjectOutlineCode30
		{
			// EnterpriseProjectOutlineCode30 is the last project outline code; the text fields
			// after it go up to 40.
			get { return m_EnterpriseProjectOutlineCode30; }
			set { m_EnterpriseProjectOutlineCode30 = value; }
		}
		/// <summary>
		/// The project text series runs from 1 to 40, ten more than the project outline codes, and
		/// each entry is a plain string field.
		/// </summary>
		internal string EnterpriseProjectText1
		{
			// The getter returns m_EnterpriseProjectText1 with no trimming or length limit.
			get { return m_EnterpriseProjectText1; }
			// Any string, including null, is accepted and stored as given.
			set { m_EnterpriseProjectText1 = value; }
		}
		internal string EnterpriseProjectText2
		{
			get { return m_EnterpriseProjectText2; }
			set { m_EnterpriseProjectText2 = value; }
		}
		internal string EnterpriseProjectText3
		{
			get { return m_EnterpriseProjectText3; }
			set { m_EnterpriseProjectText3 = value; }
		}
		internal string EnterpriseProjectText4
		{
			get { return m_EnterpriseProjectText4; }
			set { m_EnterpriseProjectText4 = value; }
		}
		internal string EnterpriseProjectText5
		{
			get { return m_EnterpriseProjectText5; }
			set { m_EnterpriseProjectText5 = value; }
		}
		internal string EnterpriseProjectText6
		{
			get { return m_EnterpriseProjectText6; }
			set { m_EnterpriseProjectText6 = value; }
		}
		internal string EnterpriseProjectText7
		{
			get { return m_EnterpriseProjectText7; }
			set { m_EnterpriseProjectText7 = value; }
		}
		internal string EnterpriseProjectText8
		{
			get { return m_EnterpriseProjectText8; }
			set { m_EnterpriseProjectText8 = value; }
		}
		internal string EnterpriseProjectText9
		{
			get { return m_EnterpriseProjectText9; }
			set { m_EnterpriseProjectText9 = value; }
		}
		/// <summary>
		/// Text10 sorts after Text9 here by number, not by character order, so the text series
		/// reads 1, 2, 3 and so on up to 40.
		/// </summary>
		internal string EnterpriseProjectText10
		{
			get { return m_EnterpriseProjectText10; }
			set { m_EnterpriseProjectText10 = value; }
		}
		internal string EnterpriseProjectText11
		{
			get { return m_EnterpriseProjectText11; }
			set { m_EnterpriseProjectText11 = value; }
		}
		internal string EnterpriseProjectText12
		{
			get { return m_EnterpriseProjectText12; }
			set { m_EnterpriseProjectText12 = value; }
		}
		internal string EnterpriseProjectText13
		{
			get { return m_EnterpriseProjectText13; }
			set { m_EnterpriseProjectText13 = value; }
		}
		internal string EnterpriseProjectText14
		{
			get { return m_EnterpriseProjectText14; }
			set { m_EnterpriseProjectText14 = value; }
		}
		internal string EnterpriseProjectText15
		{
			get { return m_EnterpriseProjectText15; }
			set { m_EnterpriseProjectText15 = value; }
		}
		internal string EnterpriseProjectText16
		{
			get { return m_EnterpriseProjectText16; }
			set { m_EnterpriseProjectText16 = value; }
		}
		internal string EnterpriseProjectText17
		{
			get { return m_EnterpriseProjectText17; }
			set { m_EnterpriseProjectText17 = value; }
		}
		internal string EnterpriseProjectText18
		{
			get { return m_EnterpriseProjectText18; }
			set { m_EnterpriseProjectText18 = value; }
		}
		internal string EnterpriseProjectText19
		{
			get { return m_EnterpriseProjectText19; }
			set { m_EnterpriseProjectText19 = value; }
		}
		/// <summary>
		/// Reading a text property that was never assigned returns whatever
		/// m_EnterpriseProjectText20 holds by default; this accessor does not substitute another
		/// value.
		/// </summary>
		internal string EnterpriseProjectText20
		{
			get { return m_EnterpriseProjectText20; }
			set { m_EnterpriseProjectText20 = value; }
		}
		internal string EnterpriseProjectText21
		{
			get { return m_EnterpriseProjectText21; }
			set { m_EnterpriseProjectText21 = value; }
		}
		internal string EnterpriseProjectText22
		{
			get { return m_EnterpriseProjectText22; }
			set { m_EnterpriseProjectText22 = value; }
		}
		internal string EnterpriseProjectText23
		{
			get { return m_EnterpriseProjectText23; }
			set { m_EnterpriseProjectText23 = value; }
		}
		internal string EnterpriseProjectText24
		{
			get { return m_EnterpriseProjectText24; }
			set { m_EnterpriseProjectText24 = value; }
		}
		internal string EnterpriseProjectText25
		{
			get { return m_EnterpriseProjectText25; }
			set { m_EnterpriseProjectText25 = value; }
		}
		internal string EnterpriseProjectText26
		{
			get { return m_EnterpriseProjectText26; }
			set { m_EnterpriseProjectText26 = value; }
		}
		internal string EnterpriseProjectText27
		{
			get { return m_EnterpriseProjectText27; }
			set { m_EnterpriseProjectText27 = value; }
		}
		internal string EnterpriseProjectText28
		{
			get { return m_EnterpriseProjectText28; }
			set { m_EnterpriseProjectText28 = value; }
		}
		internal string EnterpriseProjectText29
		{
			get { return m_EnterpriseProjectText29; }
			set { m_EnterpriseProjectText29 = value; }
		}
		internal string EnterpriseProjectText30
		{
			get { return m_EnterpriseProjectText30; }
			set { m_EnterpriseProjectText30 = value; }
		}
		internal string EnterpriseProjectText31
		{
			get { return m_EnterpriseProjectText31; }
			set { m_EnterpriseProjectText31 = value; }
		}
		internal string EnterpriseProjectText32
		{
			get { return m_EnterpriseProjectText32; }
			set { m_EnterpriseProjectText32 = value; }
		}
		internal string EnterpriseProjectText33
		{
			get { return m_EnterpriseProjectText33; }
			set { m_EnterpriseProjectText33 = value; }
		}
		internal string EnterpriseProjectText34
		{
			get { return m_EnterpriseProjectText34; }
			set { m_EnterpriseProjectText34 = value; }
		}
		internal string EnterpriseProjectText35
		{
			get { return m_EnterpriseProjectText35; }
			set { m_EnterpriseProjectText35 = value; }
		}
		internal string EnterpriseProjectText36
		{
			get { return m_EnterpriseProjectText36; }
			set { m_EnterpriseProjectText36 = value; }
		}
		internal string EnterpriseProjectText37
		{
			get { return m_EnterpriseProjectText37; }
			set { m_EnterpriseProjectText37 = value; }
		}
		internal string EnterpriseProjectText38
		{
			get { return m_EnterpriseProjectText38; }
			set { m_EnterpriseProjectText38 = value; }
		}
		internal string EnterpriseProjectText39
		{
			get { return m_EnterpriseProjectText39; }
			set { m_EnterpriseProjectText39 = value; }
		}
		internal string EnterpriseProjectText40
		{
			// EnterpriseProjectText40 closes the project text series; resource-level outline codes
			// follow.
			get { return m_EnterpriseProjectText40; }
			set { m_EnterpriseProjectText40 = value; }
		}
		/// <summary>
		/// The resource outline codes run from 1 to 29, one fewer than the project outline codes,
		/// and are stored as strings in the same way.
		/// </summary>
		internal string EnterpriseResourceOutlineCode1
		{
			// The getter returns the stored code as is; it does not consult any resource or
			// outline table.
			get { return m_EnterpriseResourceOutlineCode1; }
			// The setter stores the string without checking it against any list of allowed codes.
			set { m_EnterpriseResourceOutlineCode1 = value; }
		}
		internal string EnterpriseResourceOutlineCode2
		{
			get { return m_EnterpriseResourceOutlineCode2; }
			set { m_EnterpriseResourceOutlineCode2 = value; }
		}
		internal string EnterpriseResourceOutlineCode3
		{
			get { return m_EnterpriseResourceOutlineCode3; }
			set { m_EnterpriseResourceOutlineCode3 = value; }
		}
		internal string EnterpriseResourceOutlineCode4
		{
			get { return m_EnterpriseResourceOutlineCode4; }
			set { m_EnterpriseResourceOutlineCode4 = value; }
		}
		internal string EnterpriseResourceOutlineCode5
		{
			get { return m_EnterpriseResourceOutlineCode5; }
			set { m_EnterpriseResourceOutlineCode5 = value; }
		}
		internal string EnterpriseResourceOutlineCode6
		{
			get { return m_EnterpriseResourceOutlineCode6; }
			set { m_EnterpriseResourceOutlineCode6 = value; }
		}
		internal string EnterpriseResourceOutlineCode7
		{
			get { return m_EnterpriseResourceOutlineCode7; }
			set { m_EnterpriseResourceOutlineCode7 = value; }
		}
		internal string EnterpriseResourceOutlineCode8
		{
			get { return m_EnterpriseResourceOutlineCode8; }
			set { m_EnterpriseResourceOutlineCode8 = value; }
		}
		internal string EnterpriseResourceOutlineCode9
		{
			get { return m_EnterpriseResourceOutlineCode9; }
			set { m_EnterpriseResourceOutlineCode9 = value; }
		}
		internal string EnterpriseResourceOutlineCode10
		{
			get { return m_EnterpriseResourceOutlineCode10; }
			set { m_EnterpriseResourceOutlineCode10 = value; }
		}
		internal string EnterpriseResourceOutlineCode11
		{
			get { return m_EnterpriseResourceOutlineCode11; }
			set { m_EnterpriseResourceOutlineCode11 = value; }
		}
		internal string EnterpriseResourceOutlineCode12
		{
			get { return m_EnterpriseResourceOutlineCode12; }
			set { m_EnterpriseResourceOutlineCode12 = value; }
		}
		internal string EnterpriseResourceOutlineCode13
		{
			get { return m_EnterpriseResourceOutlineCode13; }
			set { m_EnterpriseResourceOutlineCode13 = value; }
		}
		internal string EnterpriseResourceOutlineCode14
		{
			get { return m_EnterpriseResourceOutlineCode14; }
			set { m_EnterpriseResourceOutlineCode14 = value; }
		}
		internal string EnterpriseResourceOutlineCode15
		{
			get { return m_EnterpriseResourceOutlineCode15; }
			set { m_EnterpriseResourceOutlineCode15 = value; }
		}
		internal string EnterpriseResourceOutlineCode16
		{
			get { return m_EnterpriseResourceOutlineCode16; }
			set { m_EnterpriseResourceOutlineCode16 = value; }
		}
		internal string EnterpriseResourceOutlineCode17
		{
			get { return m_EnterpriseResourceOutlineCode17; }
			set { m_EnterpriseResourceOutlineCode17 = value; }
		}
		internal string EnterpriseResourceOutlineCode18
		{
			get { return m_EnterpriseResourceOutlineCode18; }
			set { m_EnterpriseResourceOutlineCode18 = value; }
		}
		internal string EnterpriseResourceOutlineCode19
		{
			get { return m_EnterpriseResourceOutlineCode19; }
			set { m_EnterpriseResourceOutlineCode19 = value; }
		}
		/// <summary>
		/// As in the project series, each resource outline code keeps its own field, so changing
		/// one never changes another.
		/// </summary>
		internal string EnterpriseResourceOutlineCode20
		{
			get { return m_EnterpriseResourceOutlineCode20; }
			set { m_EnterpriseResourceOutlineCode20 = value; }
		}
		internal string EnterpriseResourceOutlineCode21
		{
			get { return m_EnterpriseResourceOutlineCode21; }
			set { m_EnterpriseResourceOutlineCode21 = value; }
		}
		internal string EnterpriseResourceOutlineCode22
		{
			get { return m_EnterpriseResourceOutlineCode22; }
			set { m_EnterpriseResourceOutlineCode22 = value; }
		}
		internal string EnterpriseResourceOutlineCode23
		{
			get { return m_EnterpriseResourceOutlineCode23; }
			set { m_EnterpriseResourceOutlineCode23 = value; }
		}
		internal string EnterpriseResourceOutlineCode24
		{
			get { return m_EnterpriseResourceOutlineCode24; }
			set { m_EnterpriseResourceOutlineCode24 = value; }
		}
		internal string EnterpriseResourceOutlineCode25
		{
			get { return m_EnterpriseResourceOutlineCode25; }
			set { m_EnterpriseResourceOutlineCode25 = value; }
		}
		internal string EnterpriseResourceOutlineCode26
		{
			get { return m_EnterpriseResourceOutlineCode26; }
			set { m_EnterpriseResourceOutlineCode26 = value; }
		}
		internal string EnterpriseResourceOutlineCode27
		{
			get { return m_EnterpriseResourceOutlineCode27; }
			set { m_EnterpriseResourceOutlineCode27 = value; }
		}
		internal string EnterpriseResourceOutlineCode28
		{
			get { return m_EnterpriseResourceOutlineCode28; }
			set { m_EnterpriseResourceOutlineCode28 = value; }
		}
		internal string EnterpriseResourceOutlineCode29
		{
			// EnterpriseResourceOutlineCode29 is the last resource outline code; the multi-value
			// properties that follow use object instead of string.
			get { return m_EnterpriseResourceOutlineCode29; }
			set { m_EnterpriseResourceOutlineCode29 = value; }
		}
		/// <summary>
		/// The multi-value properties run only from 20 to 29, ten in all, and are typed object, so
		/// the setter accepts a value of any type.
		/// </summary>
		internal object EnterpriseResourceMultiValue20
		{
			// The stored object is returned as is; the caller must cast it to the expected type,
			// and a cast to the wrong type throws InvalidCastException.
			get { return m_EnterpriseResourceMultiValue20; }
			// No type check is made when assigning, so two of these properties can hold values of
			// different types.
			set { m_EnterpriseResourceMultiValue20 = value; }
		}
		internal object EnterpriseResourceMultiValue21
		{
			get { return m_EnterpriseResourceMultiValue21; }
			set { m_EnterpriseResourceMultiValue21 = value; }
		}
		internal object EnterpriseResourceMultiValue22
		{
			get { return m_EnterpriseResourceMultiValue22; }
			set { m_EnterpriseResourceMultiValue22 = value; }
		}
		internal object EnterpriseResourceMultiValue23
		{
			get { return m_EnterpriseResourceMultiValue23; }
			set { m_EnterpriseResourceMultiValue23 = value; }
		}
		internal object EnterpriseResourceMultiValue24
		{
			get { return m_EnterpriseResourceMultiValue24; }
			set { m_EnterpriseResourceMultiValue24 = value; }
		}
		internal object EnterpriseResourceMultiValue25
		{
			get { return m_EnterpriseResourceMultiValue25; }
			set { m_EnterpriseResourceMultiValue25 = value; }
		}
		internal object EnterpriseResourceMultiValue26
		{
			get { return m_EnterpriseResourceMultiValue26; }
			set { m_EnterpriseResourceMultiValue26 = value; }
		}
		internal object EnterpriseResourceMultiValue27
		{
			get { return m_EnterpriseResourceMultiValue27; }
			set { m_EnterpriseResourceMultiValue27 = value; }
		}
		internal object EnterpriseResourceMultiValue28
		{
			get { return m_EnterpriseResourceMultiValue28; }
			set { m_EnterpriseResourceMultiValue28 = value; }
		}
		/// <summary>
		/// EnterpriseResourceMultiValue29 ends the enterprise properties; the region below holds
		/// the remaining task attributes.
		/// </summary>
		internal object EnterpriseResourceMultiValue29
		{
			get { return m_EnterpriseResourceMultiValue29; }
			set { m_EnterpriseResourceMultiValue29 = value; }
		}
		
		#region Other (custom ) properties

		/// <summary>Is the task's duration estimated? V8.</summary>
		public MPPBool Estimated
		{
			// Unlike the enterprise series, Estimated is public, so code outside this assembly can
			// read and change it.
			get { return m_Estimated; }
			set { m_Estimated = value; }
		}

		/// <summary>Is this task which has been copied from an external project? V5.</summary>
		public MPPBool ExternalTask
		{
			// ExternalTask is stored on its own and is not derived from ExternalTask_ID,
			// ExternalTask_UID or ExternalProjectPath; keeping these consistent is up to the
			// caller.
			get { return m_ExternalTask; }
			set { m_ExternalTask = value; }
		}

		/// <summary>Has this task an external predecessor? V5.</summary>
		public MPPBool ExternalPredecessor
		{
			// ExternalPredecessor and ExternalSuccessor are separate flags, so setting one leaves
			// the other unchanged.
			get { return m_ExternalPredecessor; }
			set { m_ExternalPredecessor = value; }
		}
		
		/// <summary>Path of the project file. V5.</summary>
		public string ExternalProjectPath
		{
			get
			{
				// A null path is returned as null rather than replaced with an empty string, so
				// callers can tell an unset path from an empty one.
				if( m_ExternalProjectPath == null)
					return null;
				// An empty path is returned as an empty string straight away, so only a non-empty
				// path reaches the GetFileName call below.
				if( m_ExternalProjectPath == "")
					return "";

				// Unfortunately some external tasks contain the whole file path.
				// Unfortunately ZENBETRO.Mpp.File, then, doesn't construct path correctly from Name.
				System.IO.Path.GetFileName( m_ExternalProjectPath);
				// For every input, including a full path such as a drive, folders and a file name,
				// the getter returns the value held in m_ExternalProjectPath unchanged.
				return m_ExternalProjectPath;
			}

			// The setter stores the path exactly as given, whether it is a bare file name, a full
			// path, empty or null.
			set { m_ExternalProjectPath = value; }
		}

		/// <summary>Has this task an external successor? V5.</summary>
		public MPPBool ExternalSuccessor
		{
			// ExternalSuccessor is public and stored independently of the external id properties
			// below.
			get { return m_ExternalSuccessor; }
			set { m_ExternalSuccessor = value; }
		}

		/// <summary>Id for the task external to the project. V5.</summary>
		internal int ExternalTask_ID
		{
			// ExternalTask_ID is an int, so it holds 0 until assigned and cannot be null; a zero
			// id is not distinguished from an unset one here.
			get { return m_ExternalTask_ID; }
			set { m_ExternalTask_ID = value; }
		}

		/// <summary>Unique id for the task exernal to the project. V5.</summary>
		internal int ExternalTask_UID
		{
			// ExternalTask_UID is held separately from ExternalTask_ID, and nothing here keeps the
			// two in step.
			get { return m_ExternalTask_UID; }
			set { m_ExternalTask_UID = value; }
		}

		/// <summary>Project which contains the external task. V5.</summary>
		internal int ExternalProject_ID
		{
			// ExternalProject_ID is an internal int with the same default of 0 as the other
			// external ids.
			get { return m_ExternalProject_ID; }
			set { m_ExternalProject_ID = value; }
		}

		/// <summary>Current finish date. V2.</summary>
		public MPPDate Finish
		{
			// Finish is a plain stored date; assigning it does not recompute FinishSlack,
			// FinishVariance or any other property.
			get { return m_Finish; }
			set { m_Finish = value; }
		}

		/// <summary>Finish Slack. V8.</summary>
		public MPPDuration FinishSlack
		{
			// FinishSlack is stored as given rather than calculated from Finish, so it stays as
			// set until assigned again.
			get { return m_FinishSlack; }
			set { m_FinishSlack = value; }
		}

		/// <summary>Difference between scheduled finish date and baseline finish date. V8.</summary>
		public MPPDurationVariance FinishVariance
		{
			// FinishVariance uses MPPDurationVariance, not MPPDuration, and like FinishSlack it is
			// stored, not computed, by this accessor.
			get { return m_FinishVariance; }
			set { m_FinishVariance = value; }
		}

		/// <summary>Finish1</summary>
		internal MPPDate Finish1
		{
			// Finish1 to Finish10 are ten internal custom dates, separate from the public Finish
			// property; none of them is read or written when Finish changes.
			get { return m_Finish1; }
			set { m_Finish1 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish2
		{
			get { return m_Finish2; }
			set { m_Finish2 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish3
		{
			get { return m_Finish3; }
			set { m_Finish3 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish4
		{
			get { return m_Finish4; }
			set { m_Finish4 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish5
		{
			get { return m_Finish5; }
			set { m_Finish5 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish6
		{
			get { return m_Finish6; }
			set { m_Finish6 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish7
		{
			get { return m_Finish7; }
			set { m_Finish7 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish8
		{
			get { return m_Finish8; }
			set { m_Finish8 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish9
		{
			get { return m_Finish9; }
			set { m_Finish9 = value; }
		}

		/// <summary>Finish</summary>
		internal MPPDate Finish10
		{
			// Finish10 closes the custom date series; no Finish11 or higher is declared here.
			get { return m_Finish10; }
			set { m_Finish10 = value; }
		}

		/// <summary>Fixed cost amount. V9.</summary>
		public MPPCost FixedCost
		{
			// FixedCost is stored as given; the accrual rule in FixedCostAccrual is not applied
			// when it is read or written.
			get { return m_FixedCost; }
			set { m_FixedCost = value; }
		}

		/// <summary>Indicates how a cost is accrued in Microsoft Project. V9.</summary>
		public MPPAccrueType FixedCostAccrual
		{
			// The accrual type is a separate field, so changing it leaves the stored FixedCost
			// unchanged.
			get { return m_FixedCostAccrual; }
			set { m_FixedCostAccrual = value; }
		}

		/// <summary>Flag1</summary>
		internal MPPBool Flag1
		{
			// Flag1 to Flag10 are ten internal MPPBool custom flags, each with its own field and
			// no link to the others.
			get { return m_Flag1; }
			set { m_Flag1 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag2
		{
			get { return m_Flag2; }
			set { m_Flag2 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag3
		{
			get { return m_Flag3; }
			set { m_Flag3 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag4
		{
			get { return m_Flag4; }
			set { m_Flag4 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag5
		{
			get { return m_Flag5; }
			set { m_Flag5 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag6
		{
			get { return m_Flag6; }
			set { m_Flag6 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag7
		{
			get { return m_Flag7; }
			set { m_Flag7 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag8
		{
			get { return m_Flag8; }
			set { m_Flag8 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag9
		{
			get { return m_Flag9; }
			set { m_Flag9 = value; }
		}

		/// <summary>Flag</summary>
		internal MPPBool Flag10
		{
			// Flag10 ends both the flag series and this group of properties; like the other flags
			// it is a direct get and set of its field.
			get { return m_Flag10; }
			set { m_Flag10 = value; }
		}
		#endregion Other (custom ) properties
	}
}
