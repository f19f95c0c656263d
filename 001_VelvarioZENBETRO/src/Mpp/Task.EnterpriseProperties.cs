/*
 * Gives Task internal get/set accessors for a fixed set of enterprise custom values: numbers,
 * outline codes, text, project costs, dates, durations, flags and project numbers. Each accessor
 * maps one-to-one onto an m_ field with the same name after the prefix. Each getter only returns
 * its field and each setter only overwrites it. Any defaulting, conversion or validation therefore
 * has to happen in the code that calls them. No accessor reads or writes another's field, so they
 * can be called in any order.
 */
using System;

namespace Velvario.ZENBETRO.Mpp
{
    public partial class Task : System.ICloneable
    {

        /// <summary>
        /// The enterprise number accessors in this list run from EnterpriseNumber16 to
        /// EnterpriseNumber40, which is 25 properties of type MPPNumber. The setter stores whatever
        /// MPPNumber it is given, including null if MPPNumber is a reference type, with no range
        /// check. A later get returns exactly what was last set, or the field's initial value if
        /// nothing was set.
        /// </summary>
        internal MPPNumber EnterpriseNumber16 { get { return m_EnterpriseNumber16; } set { m_EnterpriseNumber16 = value; } }
        internal MPPNumber EnterpriseNumber17 { get { return m_EnterpriseNumber17; } set { m_EnterpriseNumber17 = value; } }
        internal MPPNumber EnterpriseNumber18 { get { return m_EnterpriseNumber18; } set { m_EnterpriseNumber18 = value; } }
        internal MPPNumber EnterpriseNumber19 { get { return m_EnterpriseNumber19; } set { m_EnterpriseNumber19 = value; } }
        internal MPPNumber EnterpriseNumber20 { get { return m_EnterpriseNumber20; } set { m_EnterpriseNumber20 = value; } }
        internal MPPNumber EnterpriseNumber21 { get { return m_EnterpriseNumber21; } set { m_EnterpriseNumber21 = value; } }
        internal MPPNumber EnterpriseNumber22 { get { return m_EnterpriseNumber22; } set { m_EnterpriseNumber22 = value; } }
        internal MPPNumber EnterpriseNumber23 { get { return m_EnterpriseNumber23; } set { m_EnterpriseNumber23 = value; } }
        internal MPPNumber EnterpriseNumber24 { get { return m_EnterpriseNumber24; } set { m_EnterpriseNumber24 = value; } }
        internal MPPNumber EnterpriseNumber25 { get { return m_EnterpriseNumber25; } set { m_EnterpriseNumber25 = value; } }
        internal MPPNumber EnterpriseNumber26 { get { return m_EnterpriseNumber26; } set { m_EnterpriseNumber26 = value; } }
        internal MPPNumber EnterpriseNumber27 { get { return m_EnterpriseNumber27; } set { m_EnterpriseNumber27 = value; } }
        internal MPPNumber EnterpriseNumber28 { get { return m_EnterpriseNumber28; } set { m_EnterpriseNumber28 = value; } }
        internal MPPNumber EnterpriseNumber29 { get { return m_EnterpriseNumber29; } set { m_EnterpriseNumber29 = value; } }
        internal MPPNumber EnterpriseNumber30 { get { return m_EnterpriseNumber30; } set { m_EnterpriseNumber30 = value; } }
        internal MPPNumber EnterpriseNumber31 { get { return m_EnterpriseNumber31; } set { m_EnterpriseNumber31 = value; } }
        internal MPPNumber EnterpriseNumber32 { get { return m_EnterpriseNumber32; } set { m_EnterpriseNumber32 = value; } }
        internal MPPNumber EnterpriseNumber33 { get { return m_EnterpriseNumber33; } set { m_EnterpriseNumber33 = value; } }
        internal MPPNumber EnterpriseNumber34 { get { return m_EnterpriseNumber34; } set { m_EnterpriseNumber34 = value; } }
        internal MPPNumber EnterpriseNumber35 { get { return m_EnterpriseNumber35; } set { m_EnterpriseNumber35 = value; } }
        internal MPPNumber EnterpriseNumber36 { get { return m_EnterpriseNumber36; } set { m_EnterpriseNumber36 = value; } }
        internal MPPNumber EnterpriseNumber37 { get { return m_EnterpriseNumber37; } set { m_EnterpriseNumber37 = value; } }
        internal MPPNumber EnterpriseNumber38 { get { return m_EnterpriseNumber38; } set { m_EnterpriseNumber38 = value; } }
        internal MPPNumber EnterpriseNumber39 { get { return m_EnterpriseNumber39; } set { m_EnterpriseNumber39 = value; } }
        /// <summary>
        /// EnterpriseNumber40 ends the numeric series. A caller that walks these values by index
        /// has to stay within 16 to 40, because no other EnterpriseNumberN accessor exists in this
        /// list.
        /// </summary>
        internal MPPNumber EnterpriseNumber40 { get { return m_EnterpriseNumber40; } set { m_EnterpriseNumber40 = value; } }
        /// <summary>
        /// Thirty outline-code accessors, EnterpriseTaskOutlineCode1 to
        /// EnterpriseTaskOutlineCode30, hold plain strings. The setter keeps the string exactly as
        /// passed, so null, an empty string and a string with surrounding spaces stay distinct.
        /// Nothing here checks the value against an outline structure; any such check belongs to
        /// the caller.
        /// </summary>
        internal string EnterpriseTaskOutlineCode1 { get { return m_EnterpriseTaskOutlineCode1; } set { m_EnterpriseTaskOutlineCode1 = value; } }
        internal string EnterpriseTaskOutlineCode2 { get { return m_EnterpriseTaskOutlineCode2; } set { m_EnterpriseTaskOutlineCode2 = value; } }
        internal string EnterpriseTaskOutlineCode3 { get { return m_EnterpriseTaskOutlineCode3; } set { m_EnterpriseTaskOutlineCode3 = value; } }
        internal string EnterpriseTaskOutlineCode4 { get { return m_EnterpriseTaskOutlineCode4; } set { m_EnterpriseTaskOutlineCode4 = value; } }
        internal string EnterpriseTaskOutlineCode5 { get { return m_EnterpriseTaskOutlineCode5; } set { m_EnterpriseTaskOutlineCode5 = value; } }
        internal string EnterpriseTaskOutlineCode6 { get { return m_EnterpriseTaskOutlineCode6; } set { m_EnterpriseTaskOutlineCode6 = value; } }
        internal string EnterpriseTaskOutlineCode7 { get { return m_EnterpriseTaskOutlineCode7; } set { m_EnterpriseTaskOutlineCode7 = value; } }
        internal string EnterpriseTaskOutlineCode8 { get { return m_EnterpriseTaskOutlineCode8; } set { m_EnterpriseTaskOutlineCode8 = value; } }
        internal string EnterpriseTaskOutlineCode9 { get { return m_EnterpriseTaskOutlineCode9; } set { m_EnterpriseTaskOutlineCode9 = value; } }
        internal string EnterpriseTaskOutlineCode10 { get { return m_EnterpriseTaskOutlineCode10; } set { m_EnterpriseTaskOutlineCode10 = value; } }
        internal string EnterpriseTaskOutlineCode11 { get { return m_EnterpriseTaskOutlineCode11; } set { m_EnterpriseTaskOutlineCode11 = value; } }
        internal string EnterpriseTaskOutlineCode12 { get { return m_EnterpriseTaskOutlineCode12; } set { m_EnterpriseTaskOutlineCode12 = value; } }
        internal string EnterpriseTaskOutlineCode13 { get { return m_EnterpriseTaskOutlineCode13; } set { m_EnterpriseTaskOutlineCode13 = value; } }
        internal string EnterpriseTaskOutlineCode14 { get { return m_EnterpriseTaskOutlineCode14; } set { m_EnterpriseTaskOutlineCode14 = value; } }
        internal string EnterpriseTaskOutlineCode15 { get { return m_EnterpriseTaskOutlineCode15; } set { m_EnterpriseTaskOutlineCode15 = value; } }
        internal string EnterpriseTaskOutlineCode16 { get { return m_EnterpriseTaskOutlineCode16; } set { m_EnterpriseTaskOutlineCode16 = value; } }
        internal string EnterpriseTaskOutlineCode17 { get { return m_EnterpriseTaskOutlineCode17; } set { m_EnterpriseTaskOutlineCode17 = value; } }
        internal string EnterpriseTaskOutlineCode18 { get { return m_EnterpriseTaskOutlineCode18; } set { m_EnterpriseTaskOutlineCode18 = value; } }
        internal string EnterpriseTaskOutlineCode19 { get { return m_EnterpriseTaskOutlineCode19; } set { m_EnterpriseTaskOutlineCode19 = value; } }
        internal string EnterpriseTaskOutlineCode20 { get { return m_EnterpriseTaskOutlineCode20; } set { m_EnterpriseTaskOutlineCode20 = value; } }
        internal string EnterpriseTaskOutlineCode21 { get { return m_EnterpriseTaskOutlineCode21; } set { m_EnterpriseTaskOutlineCode21 = value; } }
        internal string EnterpriseTaskOutlineCode22 { get { return m_EnterpriseTaskOutlineCode22; } set { m_EnterpriseTaskOutlineCode22 = value; } }
        internal string EnterpriseTaskOutlineCode23 { get { return m_EnterpriseTaskOutlineCode23; } set { m_EnterpriseTaskOutlineCode23 = value; } }
        internal string EnterpriseTaskOutlineCode24 { get { return m_EnterpriseTaskOutlineCode24; } set { m_EnterpriseTaskOutlineCode24 = value; } }
        internal string EnterpriseTaskOutlineCode25 { get { return m_EnterpriseTaskOutlineCode25; } set { m_EnterpriseTaskOutlineCode25 = value; } }
        internal string EnterpriseTaskOutlineCode26 { get { return m_EnterpriseTaskOutlineCode26; } set { m_EnterpriseTaskOutlineCode26 = value; } }
        internal string EnterpriseTaskOutlineCode27 { get { return m_EnterpriseTaskOutlineCode27; } set { m_EnterpriseTaskOutlineCode27 = value; } }
        internal string EnterpriseTaskOutlineCode28 { get { return m_EnterpriseTaskOutlineCode28; } set { m_EnterpriseTaskOutlineCode28 = value; } }
        internal string EnterpriseTaskOutlineCode29 { get { return m_EnterpriseTaskOutlineCode29; } set { m_EnterpriseTaskOutlineCode29 = value; } }
        /// <summary>
        /// EnterpriseTaskOutlineCode30 is the highest outline-code index available here.
        /// </summary>
        internal string EnterpriseTaskOutlineCode30 { get { return m_EnterpriseTaskOutlineCode30; } set { m_EnterpriseTaskOutlineCode30 = value; } }
        /// <summary>
        /// Forty free-text accessors, EnterpriseText1 to EnterpriseText40, store strings unchanged,
        /// with no trimming and no length limit. Because .NET strings are immutable, a caller that
        /// keeps the string it set cannot change the stored value through that reference.
        /// </summary>
        internal string EnterpriseText1 { get { return m_EnterpriseText1; } set { m_EnterpriseText1 = value; } }
        internal string EnterpriseText2 { get { return m_EnterpriseText2; } set { m_EnterpriseText2 = value; } }
        internal string EnterpriseText3 { get { return m_EnterpriseText3; } set { m_EnterpriseText3 = value; } }
        internal string EnterpriseText4 { get { return m_EnterpriseText4; } set { m_EnterpriseText4 = value; } }
        internal string EnterpriseText5 { get { return m_EnterpriseText5; } set { m_EnterpriseText5 = value; } }
        internal string EnterpriseText6 { get { return m_EnterpriseText6; } set { m_EnterpriseText6 = value; } }
        internal string EnterpriseText7 { get { return m_EnterpriseText7; } set { m_EnterpriseText7 = value; } }
        internal string EnterpriseText8 { get { return m_EnterpriseText8; } set { m_EnterpriseText8 = value; } }
        internal string EnterpriseText9 { get { return m_EnterpriseText9; } set { m_EnterpriseText9 = value; } }
        internal string EnterpriseText10 { get { return m_EnterpriseText10; } set { m_EnterpriseText10 = value; } }
        internal string EnterpriseText11 { get { return m_EnterpriseText11; } set { m_EnterpriseText11 = value; } }
        internal string EnterpriseText12 { get { return m_EnterpriseText12; } set { m_EnterpriseText12 = value; } }
        internal string EnterpriseText13 { get { return m_EnterpriseText13; } set { m_EnterpriseText13 = value; } }
        internal string EnterpriseText14 { get { return m_EnterpriseText14; } set { m_EnterpriseText14 = value; } }
        internal string EnterpriseText15 { get { return m_EnterpriseText15; } set { m_EnterpriseText15 = value; } }
        internal string EnterpriseText16 { get { return m_EnterpriseText16; } set { m_EnterpriseText16 = value; } }
        internal string EnterpriseText17 { get { return m_EnterpriseText17; } set { m_EnterpriseText17 = value; } }
        internal string EnterpriseText18 { get { return m_EnterpriseText18; } set { m_EnterpriseText18 = value; } }
        internal string EnterpriseText19 { get { return m_EnterpriseText19; } set { m_EnterpriseText19 = value; } }
        internal string EnterpriseText20 { get { return m_EnterpriseText20; } set { m_EnterpriseText20 = value; } }
        internal string EnterpriseText21 { get { return m_EnterpriseText21; } set { m_EnterpriseText21 = value; } }
        internal string EnterpriseText22 { get { return m_EnterpriseText22; } set { m_EnterpriseText22 = value; } }
        internal string EnterpriseText23 { get { return m_EnterpriseText23; } set { m_EnterpriseText23 = value; } }
        internal string EnterpriseText24 { get { return m_EnterpriseText24; } set { m_EnterpriseText24 = value; } }
        internal string EnterpriseText25 { get { return m_EnterpriseText25; } set { m_EnterpriseText25 = value; } }
        internal string EnterpriseText26 { get { return m_EnterpriseText26; } set { m_EnterpriseText26 = value; } }
        internal string EnterpriseText27 { get { return m_EnterpriseText27; } set { m_EnterpriseText27 = value; } }
        internal string EnterpriseText28 { get { return m_EnterpriseText28; } set { m_EnterpriseText28 = value; } }
        internal string EnterpriseText29 { get { return m_EnterpriseText29; } set { m_EnterpriseText29 = value; } }
        internal string EnterpriseText30 { get { return m_EnterpriseText30; } set { m_EnterpriseText30 = value; } }
        internal string EnterpriseText31 { get { return m_EnterpriseText31; } set { m_EnterpriseText31 = value; } }
        internal string EnterpriseText32 { get { return m_EnterpriseText32; } set { m_EnterpriseText32 = value; } }
        internal string EnterpriseText33 { get { return m_EnterpriseText33; } set { m_EnterpriseText33 = value; } }
        internal string EnterpriseText34 { get { return m_EnterpriseText34; } set { m_EnterpriseText34 = value; } }
        internal string EnterpriseText35 { get { return m_EnterpriseText35; } set { m_EnterpriseText35 = value; } }
        internal string EnterpriseText36 { get { return m_EnterpriseText36; } set { m_EnterpriseText36 = value; } }
        internal string EnterpriseText37 { get { return m_EnterpriseText37; } set { m_EnterpriseText37 = value; } }
        internal string EnterpriseText38 { get { return m_EnterpriseText38; } set { m_EnterpriseText38 = value; } }
        internal string EnterpriseText39 { get { return m_EnterpriseText39; } set { m_EnterpriseText39 = value; } }
        /// <summary>
        /// EnterpriseText40 closes the text series; text indices here cover 1 to 40 with no gaps.
        /// </summary>
        internal string EnterpriseText40 { get { return m_EnterpriseText40; } set { m_EnterpriseText40 = value; } }
        /// <summary>
        /// Ten cost accessors, EnterpriseProjectCost1 to EnterpriseProjectCost10, store MPPCost
        /// values as given. The accessor does no rounding, currency handling or sign check, so a
        /// negative or zero cost is kept exactly as set.
        /// </summary>
        internal MPPCost EnterpriseProjectCost1 { get { return m_EnterpriseProjectCost1; } set { m_EnterpriseProjectCost1 = value; } }
        internal MPPCost EnterpriseProjectCost2 { get { return m_EnterpriseProjectCost2; } set { m_EnterpriseProjectCost2 = value; } }
        internal MPPCost EnterpriseProjectCost3 { get { return m_EnterpriseProjectCost3; } set { m_EnterpriseProjectCost3 = value; } }
        internal MPPCost EnterpriseProjectCost4 { get { return m_EnterpriseProjectCost4; } set { m_EnterpriseProjectCost4 = value; } }
        internal MPPCost EnterpriseProjectCost5 { get { return m_EnterpriseProjectCost5; } set { m_EnterpriseProjectCost5 = value; } }
        internal MPPCost EnterpriseProjectCost6 { get { return m_EnterpriseProjectCost6; } set { m_EnterpriseProjectCost6 = value; } }
        internal MPPCost EnterpriseProjectCost7 { get { return m_EnterpriseProjectCost7; } set { m_EnterpriseProjectCost7 = value; } }
        internal MPPCost EnterpriseProjectCost8 { get { return m_EnterpriseProjectCost8; } set { m_EnterpriseProjectCost8 = value; } }
        internal MPPCost EnterpriseProjectCost9 { get { return m_EnterpriseProjectCost9; } set { m_EnterpriseProjectCost9 = value; } }
        internal MPPCost EnterpriseProjectCost10 { get { return m_EnterpriseProjectCost10; } set { m_EnterpriseProjectCost10 = value; } }
        /// <summary>
        /// Thirty date accessors, EnterpriseProjectDate1 to EnterpriseProjectDate30, hold MPPDate
        /// values. Neither the getter nor the setter compares the date with any other Task date, so
        /// a date may be earlier or later than any other value.
        /// </summary>
        internal MPPDate EnterpriseProjectDate1 { get { return m_EnterpriseProjectDate1; } set { m_EnterpriseProjectDate1 = value; } }
        internal MPPDate EnterpriseProjectDate2 { get { return m_EnterpriseProjectDate2; } set { m_EnterpriseProjectDate2 = value; } }
        internal MPPDate EnterpriseProjectDate3 { get { return m_EnterpriseProjectDate3; } set { m_EnterpriseProjectDate3 = value; } }
        internal MPPDate EnterpriseProjectDate4 { get { return m_EnterpriseProjectDate4; } set { m_EnterpriseProjectDate4 = value; } }
        internal MPPDate EnterpriseProjectDate5 { get { return m_EnterpriseProjectDate5; } set { m_EnterpriseProjectDate5 = value; } }
        internal MPPDate EnterpriseProjectDate6 { get { return m_EnterpriseProjectDate6; } set { m_EnterpriseProjectDate6 = value; } }
        internal MPPDate EnterpriseProjectDate7 { get { return m_EnterpriseProjectDate7; } set { m_EnterpriseProjectDate7 = value; } }
        internal MPPDate EnterpriseProjectDate8 { get { return m_EnterpriseProjectDate8; } set { m_EnterpriseProjectDate8 = value; } }
        internal MPPDate EnterpriseProjectDate9 { get { return m_EnterpriseProjectDate9; } set { m_EnterpriseProjectDate9 = value; } }
        internal MPPDate EnterpriseProjectDate10 { get { return m_EnterpriseProjectDate10; } set { m_EnterpriseProjectDate10 = value; } }
        internal MPPDate EnterpriseProjectDate11 { get { return m_EnterpriseProjectDate11; } set { m_EnterpriseProjectDate11 = value; } }
        internal MPPDate EnterpriseProjectDate12 { get { return m_EnterpriseProjectDate12; } set { m_EnterpriseProjectDate12 = value; } }
        internal MPPDate EnterpriseProjectDate13 { get { return m_EnterpriseProjectDate13; } set { m_EnterpriseProjectDate13 = value; } }
        internal MPPDate EnterpriseProjectDate14 { get { return m_EnterpriseProjectDate14; } set { m_EnterpriseProjectDate14 = value; } }
        internal MPPDate EnterpriseProjectDate15 { get { return m_EnterpriseProjectDate15; } set { m_EnterpriseProjectDate15 = value; } }
        internal MPPDate EnterpriseProjectDate16 { get { return m_EnterpriseProjectDate16; } set { m_EnterpriseProjectDate16 = value; } }
        internal MPPDate EnterpriseProjectDate17 { get { return m_EnterpriseProjectDate17; } set { m_EnterpriseProjectDate17 = value; } }
        internal MPPDate EnterpriseProjectDate18 { get { return m_EnterpriseProjectDate18; } set { m_EnterpriseProjectDate18 = value; } }
        internal MPPDate EnterpriseProjectDate19 { get { return m_EnterpriseProjectDate19; } set { m_EnterpriseProjectDate19 = value; } }
        internal MPPDate EnterpriseProjectDate20 { get { return m_EnterpriseProjectDate20; } set { m_EnterpriseProjectDate20 = value; } }
        internal MPPDate EnterpriseProjectDate21 { get { return m_EnterpriseProjectDate21; } set { m_EnterpriseProjectDate21 = value; } }
        internal MPPDate EnterpriseProjectDate22 { get { return m_EnterpriseProjectDate22; } set { m_EnterpriseProjectDate22 = value; } }
        internal MPPDate EnterpriseProjectDate23 { get { return m_EnterpriseProjectDate23; } set { m_EnterpriseProjectDate23 = value; } }
        internal MPPDate EnterpriseProjectDate24 { get { return m_EnterpriseProjectDate24; } set { m_EnterpriseProjectDate24 = value; } }
        internal MPPDate EnterpriseProjectDate25 { get { return m_EnterpriseProjectDate25; } set { m_EnterpriseProjectDate25 = value; } }
        internal MPPDate EnterpriseProjectDate26 { get { return m_EnterpriseProjectDate26; } set { m_EnterpriseProjectDate26 = value; } }
        internal MPPDate EnterpriseProjectDate27 { get { return m_EnterpriseProjectDate27; } set { m_EnterpriseProjectDate27 = value; } }
        internal MPPDate EnterpriseProjectDate28 { get { return m_EnterpriseProjectDate28; } set { m_EnterpriseProjectDate28 = value; } }
        internal MPPDate EnterpriseProjectDate29 { get { return m_EnterpriseProjectDate29; } set { m_EnterpriseProjectDate29 = value; } }
        internal MPPDate EnterpriseProjectDate30 { get { return m_EnterpriseProjectDate30; } set { m_EnterpriseProjectDate30 = value; } }
        /// <summary>
        /// Ten duration accessors, EnterpriseProjectDuration1 to EnterpriseProjectDuration10, hold
        /// MPPDuration values unchanged. No unit conversion or normalisation takes place, so any
        /// duration units stay as the caller supplied them.
        /// </summary>
        internal MPPDuration EnterpriseProjectDuration1 { get { return m_EnterpriseProjectDuration1; } set { m_EnterpriseProjectDuration1 = value; } }
        internal MPPDuration EnterpriseProjectDuration2 { get { return m_EnterpriseProjectDuration2; } set { m_EnterpriseProjectDuration2 = value; } }
        internal MPPDuration EnterpriseProjectDuration3 { get { return m_EnterpriseProjectDuration3; } set { m_EnterpriseProjectDuration3 = value; } }
        internal MPPDuration EnterpriseProjectDuration4 { get { return m_EnterpriseProjectDuration4; } set { m_EnterpriseProjectDuration4 = value; } }
        internal MPPDuration EnterpriseProjectDuration5 { get { return m_EnterpriseProjectDuration5; } set { m_EnterpriseProjectDuration5 = value; } }
        internal MPPDuration EnterpriseProjectDuration6 { get { return m_EnterpriseProjectDuration6; } set { m_EnterpriseProjectDuration6 = value; } }
        internal MPPDuration EnterpriseProjectDuration7 { get { return m_EnterpriseProjectDuration7; } set { m_EnterpriseProjectDuration7 = value; } }
        internal MPPDuration EnterpriseProjectDuration8 { get { return m_EnterpriseProjectDuration8; } set { m_EnterpriseProjectDuration8 = value; } }
        internal MPPDuration EnterpriseProjectDuration9 { get { return m_EnterpriseProjectDuration9; } set { m_EnterpriseProjectDuration9 = value; } }
        internal MPPDuration EnterpriseProjectDuration10 { get { return m_EnterpriseProjectDuration10; } set { m_EnterpriseProjectDuration10 = value; } }
        /// <summary>
        /// Twenty flag accessors, EnterpriseProjectFlag1 to EnterpriseProjectFlag20, hold MPPBool
        /// values. Because the type is MPPBool rather than the built-in bool, any distinction
        /// MPPBool makes between set and unset is carried through unchanged by these accessors.
        /// </summary>
        internal MPPBool EnterpriseProjectFlag1 { get { return m_EnterpriseProjectFlag1; } set { m_EnterpriseProjectFlag1 = value; } }
        internal MPPBool EnterpriseProjectFlag2 { get { return m_EnterpriseProjectFlag2; } set { m_EnterpriseProjectFlag2 = value; } }
        internal MPPBool EnterpriseProjectFlag3 { get { return m_EnterpriseProjectFlag3; } set { m_EnterpriseProjectFlag3 = value; } }
        internal MPPBool EnterpriseProjectFlag4 { get { return m_EnterpriseProjectFlag4; } set { m_EnterpriseProjectFlag4 = value; } }
        internal MPPBool EnterpriseProjectFlag5 { get { return m_EnterpriseProjectFlag5; } set { m_EnterpriseProjectFlag5 = value; } }
        internal MPPBool EnterpriseProjectFlag6 { get { return m_EnterpriseProjectFlag6; } set { m_EnterpriseProjectFlag6 = value; } }
        internal MPPBool EnterpriseProjectFlag7 { get { return m_EnterpriseProjectFlag7; } set { m_EnterpriseProjectFlag7 = value; } }
        internal MPPBool EnterpriseProjectFlag8 { get { return m_EnterpriseProjectFlag8; } set { m_EnterpriseProjectFlag8 = value; } }
        internal MPPBool EnterpriseProjectFlag9 { get { return m_EnterpriseProjectFlag9; } set { m_EnterpriseProjectFlag9 = value; } }
        internal MPPBool EnterpriseProjectFlag10 { get { return m_EnterpriseProjectFlag10; } set { m_EnterpriseProjectFlag10 = value; } }
        internal MPPBool EnterpriseProjectFlag11 { get { return m_EnterpriseProjectFlag11; } set { m_EnterpriseProjectFlag11 = value; } }
        internal MPPBool EnterpriseProjectFlag12 { get { return m_EnterpriseProjectFlag12; } set { m_EnterpriseProjectFlag12 = value; } }
        internal MPPBool EnterpriseProjectFlag13 { get { return m_EnterpriseProjectFlag13; } set { m_EnterpriseProjectFlag13 = value; } }
        internal MPPBool EnterpriseProjectFlag14 { get { return m_EnterpriseProjectFlag14; } set { m_EnterpriseProjectFlag14 = value; } }
        internal MPPBool EnterpriseProjectFlag15 { get { return m_EnterpriseProjectFlag15; } set { m_EnterpriseProjectFlag15 = value; } }
        internal MPPBool EnterpriseProjectFlag16 { get { return m_EnterpriseProjectFlag16; } set { m_EnterpriseProjectFlag16 = value; } }
        internal MPPBool EnterpriseProjectFlag17 { get { return m_EnterpriseProjectFlag17; } set { m_EnterpriseProjectFlag17 = value; } }
        internal MPPBool EnterpriseProjectFlag18 { get { return m_EnterpriseProjectFlag18; } set { m_EnterpriseProjectFlag18 = value; } }
        internal MPPBool EnterpriseProjectFlag19 { get { return m_EnterpriseProjectFlag19; } set { m_EnterpriseProjectFlag19 = value; } }
        /// <summary>
        /// EnterpriseProjectFlag20 is the last flag; flag indices run from 1 to 20.
        /// </summary>
        internal MPPBool EnterpriseProjectFlag20 { get { return m_EnterpriseProjectFlag20; } set { m_EnterpriseProjectFlag20 = value; } }
        /// <summary>
        /// Project-level number accessors run from EnterpriseProjectNumber1 to
        /// EnterpriseProjectNumber9, which is 9 properties of the same MPPNumber type as the
        /// EnterpriseNumber series above. Like every other accessor here, each one only reads or
        /// writes its own field.
        /// </summary>
        internal MPPNumber EnterpriseProjectNumber1 { get { return m_EnterpriseProjectNumber1; } set { m_EnterpriseProjectNumber1 = value; } }
        internal MPPNumber EnterpriseProjectNumber2 { get { return m_EnterpriseProjectNumber2; } set { m_EnterpriseProjectNumber2 = value; } }
        internal MPPNumber EnterpriseProjectNumber3 { get { return m_EnterpriseProjectNumber3; } set { m_EnterpriseProjectNumber3 = value; } }
        internal MPPNumber EnterpriseProjectNumber4 { get { return m_EnterpriseProjectNumber4; } set { m_EnterpriseProjectNumber4 = value; } }
        internal MPPNumber EnterpriseProjectNumber5 { get { return m_EnterpriseProjectNumber5; } set { m_EnterpriseProjectNumber5 = value; } }
        internal MPPNumber EnterpriseProjectNumber6 { get { return m_EnterpriseProjectNumber6; } set { m_EnterpriseProjectNumber6 = value; } }
        internal MPPNumber EnterpriseProjectNumber7 { get { return m_EnterpriseProjectNumber7; } set { m_EnterpriseProjectNumber7 = value; } }
        internal MPPNumber EnterpriseProjectNumber8 { get { return m_EnterpriseProjectNumber8; } set { m_EnterpriseProjectNumber8 = value; } }
        /// <summary>
        /// EnterpriseProjectNumber9 is the highest project-number index in this list. Code that
        /// loops over project numbers must stop at 9, since EnterpriseProjectNumber10 is not
        /// declared here.
        /// </summary>
        internal MPPNumber EnterpriseProjectNumber9 { get { return m_EnterpriseProjectNumber9; } set { m_EnterpriseProjectNumber9 = value; } }

    }  /* end public class Task */
}  /* end namespace Velvario.ZENBETRO.Mpp */
