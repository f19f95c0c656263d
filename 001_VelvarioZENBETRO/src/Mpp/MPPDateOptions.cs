/*
 * Builds and applies the set of date display formats offered to users, keyed by numeric pattern
 * IDs. A constructor first works out the system's day, month and year order from the current
 * culture's short date pattern (SetOrder, GetDateOrder). It then fills Patterns with DateFormat
 * entries whose format strings follow that order, plus OrderList and OrderListHPS, which map
 * display positions to pattern IDs. GetDate turns a DateTime and a pattern ID into text: it builds
 * week-number text itself for two IDs and passes every other ID to DateFormat.ToString. Fill
 * renders each OrderList entry with a fixed sample date into a ComboBox. With the user-format flag
 * set, only two numeric patterns with IDs 1 and 2 are built, instead of the culture-derived set.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;



namespace Velvario.ZENBETRO.Mpp




{
    /// <summary>
    /// Holds one pattern table for one Lang. The constructor builds the table, the public methods
    /// read it, and Order and Separator report what it was built from.
    /// </summary>
    [Serializable]
    public class OptionsViewDate
    {
        /// <summary>
        /// When true, the two-argument constructor builds only the two fixed numeric patterns, and
        /// format returns an en-US or en-GB format instead of the current culture's.
        /// </summary>
        public bool UserFormat = false;
        /// <summary>
        /// Pattern ID used by GetPattern() and GetDefaultDate. Both constructors set it to 0, which
        /// is a key only in the culture-derived table, so GetPattern and GetDate use 1 instead in
        /// user-format mode.
        /// </summary>
        public int Default = 0;
        /// <summary>
        /// Pattern ID read by GetShortDate. Key 1 exists in both tables: the short date, or the
        /// month-first pattern with a four-digit year.
        /// </summary>
        private int ShortID = 1;
        /// <summary>
        /// Values 0 to 5 stand for MDY, DMY, DYM, MYD, YMD and YDM, as set by SetOrder. The
        /// switches in SetPatterns pick their case by this value.
        /// </summary>
        private int _Order;                     //  Store the current system's date order.
        /// <summary>
        /// Maps a pattern ID to a DateFormat. In the culture-derived table the IDs are 0 to 20,
        /// where 18 and 19 hold blank DateFormat entries because GetDate formats those two IDs
        /// itself.
        /// </summary>
        public SortedList Patterns;
        /// <summary>
        /// Keys are display positions and values are pattern IDs. SortedList.Add throws on a
        /// repeated key, so the orderID values chosen in SetPatterns must stay distinct within the
        /// Japanese set and within the non-Japanese set.
        /// </summary>
        public SortedList OrderList;            //  Store a list of pattern ID's sorted according to the user's options.
        /// <summary>
        /// Subset of OrderList that leaves out IDs 2, 3, 6, 10, 11, 14, 15, 18 and 19. The
        /// remaining IDs keep the same position keys as in OrderList.
        /// </summary>
        public SortedList OrderListHPS;         //  Store a list of pattern ID's sorted according to the HPS Patterns.
        /// <summary>
        /// Inserted into format strings when they are built, and refreshed from the current culture
        /// on every GetDate call.
        /// </summary>
        private string dSep;                    //  Store the current system'd date separator.
        /// <summary>
        /// True only when the Lang's culture name is exactly ja-JP. It changes both the display
        /// positions and several of the patterns.
        /// </summary>
        private bool IsJp;
        /// <summary>
        /// Fixed cultures for the few patterns and format cases that need them. The single-argument
        /// constructor creates CInfoEn and CInfoJp only for Japanese and does not create CInfoEnGB.
        /// </summary>
        private CultureInfo CInfoEn;
        private CultureInfo CInfoJp;
        private CultureInfo CInfoEnGB;
        /// <summary>
        /// Localized text returned for dates whose year is the first or the last year that DateTime
        /// supports.
        /// </summary>
        private string NotAvail;
        private Lang mLang;
        /// <summary>
        /// DateTime.MinValue here means not yet set; DateTemplate replaces it on first read.
        /// </summary>
        private DateTime mDateTemplate = DateTime.MinValue; //non-leap year
        /// <summary>
        /// Project file whose week start day Fill passes to GetDate for its previews. It may stay
        /// null, and then weeks start on Sunday.
        /// </summary>
        private MPPFile mFile;

        #region Public Properties

        public int Order { get { return _Order; } }


        public string Separator
        {
            get { return dSep; }
        }

        /// <summary>
        /// Returns a cloned DateTimeFormatInfo, so callers may change it without altering the
        /// culture it came from. In user-format mode, Default 1 selects en-US and any other value
        /// selects en-GB. That branch needs CInfoEn and CInfoEnGB, which the two-argument
        /// constructor creates.
        /// </summary>
        public System.Globalization.DateTimeFormatInfo format
        {
            get
            {
                DateTimeFormatInfo df;
                if (!UserFormat)
                {
                    df = (DateTimeFormatInfo)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.Clone();
                }
                else
                {
                    if (Default == 1)
                    {
                        df = (DateTimeFormatInfo)CInfoEn.DateTimeFormat.Clone();
                    }
                    else
                    {
                        df = (DateTimeFormatInfo)CInfoEnGB.DateTimeFormat.Clone();
                    }
                }
                return df;
            }
        }

        public MPPFile File
        {
            get { return mFile; }
            set { mFile = value; }
        }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Builds the culture-derived table. SetOrder must run before SetPatterns, because the
        /// pattern switches read _Order. The en-US and Japanese cultures are created only for
        /// Japanese, the only case in which SetPatterns uses them.
        /// </summary>
        public OptionsViewDate(Lang lang)
        {
            mLang = lang;

            IsJp = lang.CultureName == "ja-JP";
            if (IsJp)
            {
                CInfoEn = new CultureInfo("en-US", true);
                CInfoJp = new CultureInfo("ja-JP", false);
                // With the Japanese calendar, the gg and y specifiers in the era-based patterns
                // print the era name and the year within that era.
                CInfoJp.DateTimeFormat.Calendar = new JapaneseCalendar();
            }

            Default = 0;

            NotAvail = mLang.HPVDictionary["kDate_NotAvailable"].ToString();
            SetOrder();
            SetPatterns();
        }

        /// <summary>
        /// Follows the same start-up order as the other constructor. It creates all three fixed
        /// cultures every time and lets SetPatternData choose between the two-entry user table and
        /// the culture-derived one.
        /// </summary>
        public OptionsViewDate(Lang lang, bool userFormat)
        {
            mLang = lang;
            UserFormat = userFormat;

            IsJp = lang.CultureName == "ja-JP";
            CInfoEn = new CultureInfo("en-US", true);
            CInfoEnGB = new CultureInfo("en-GB", true);
            CInfoJp = new CultureInfo("ja-JP", false);
            CInfoJp.DateTimeFormat.Calendar = new JapaneseCalendar();

            Default = 0;

            NotAvail = mLang.HPVDictionary["kDate_NotAvailable"].ToString();
            SetOrder();
            SetPatternData();
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// In user-format mode, builds IDs 1 and 2 under position keys 1 and 2 in both lists, all
        /// formatted with en-US. Otherwise it falls through to SetPatterns.
        /// </summary>
        private void SetPatternData()
        {
            if (UserFormat)
            {
                Patterns = new SortedList();
                OrderList = new SortedList();
                OrderListHPS = new SortedList();
                // A slash inside a .NET custom format string is the date-separator specifier, so
                // the output uses the separator of the entry's culture rather than a literal
                // slash.
                dSep = "/";

                DateFormat df;
                int pID;
                int orderID;
                // i = 0 gives ID 1, month first; i = 1 gives ID 2, day first. Both use a
                // four-digit year and no time.
                for (int i = 0; i <2; i++)
                {
                    pID = i + 1;
                    df = new DateFormat();
                    Patterns.Add(pID, df);

                    orderID = i + 1;
                    OrderList.Add(orderID, pID);
                    OrderListHPS.Add(orderID, pID);

                    df.CInfo = CInfoEn;
                    switch (i)
                    {
                        case (0): df.Pattern = "M" + dSep + "d" + dSep + "yyyy";  break;
                        case (1): df.Pattern = "d" + dSep + "M" + dSep + "yyyy"; break;
                    }
                    df.HasTime = false;
                }
            }
            else
            {
                SetPatterns();
            }
        }

        /// <summary>
        /// Builds twenty-one entries in one pass. Each block creates a DateFormat and stores it
        /// under its pattern ID. It registers the ID in OrderList, and for some IDs in
        /// OrderListHPS, under a position that differs for Japanese. It then sets the culture, the
        /// pattern and whether the short time is appended.
        /// </summary>
        private void SetPatterns()
        {
            Patterns = new SortedList();
            OrderList = new SortedList();
            OrderListHPS = new SortedList();
            // The separator is joined into the patterns as text. If it is a slash, it still works
            // as the separator specifier and is resolved again against each entry's culture when
            // formatting.
            dSep = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
            DateFormat df;
            int pID;
            int orderID;

            //short date(s) and time  
            pID = 0;
            df = new DateFormat();
            Patterns.Add(pID, df);

            // Position keys set where each entry appears in the combo list. Here the non-Japanese
            // list shows this entry first (key 0), while the Japanese list places it at key 15.
            orderID = (IsJp) ? 15 : 0;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);

            df.CInfo = mLang.ApplicationCulture;
            // Example: _Order 1 (DMY) with separator '.' gives d.M.yy, and HasTime then appends
            // the short time.
            switch (_Order)
            {
                case (0): df.Pattern = "M" + dSep + "d" + dSep + "yy";  break;
                case (1): df.Pattern = "d" + dSep + "M" + dSep + "yy"; break;
                case (2): df.Pattern = "d" + dSep + "yy" + dSep + "M"; break;
                case (3): df.Pattern = "M" + dSep + "yy" + dSep + "d"; break;
                case (4): df.Pattern = "yy" + dSep + "M" + dSep + "d"; break;
                case (5): df.Pattern = "yy" + dSep + "d" + dSep + "M"; break;
            }
            df.HasTime = true;
            
            //short date
            pID = 1;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 12 : 1;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);

            df.CInfo = mLang.ApplicationCulture;
            switch (_Order)
            {
                case (0): df.Pattern = "M" + dSep + "d" + dSep + "yy"; break;
                case (1): df.Pattern = "d" + dSep + "M" + dSep + "yy"; break;
                case (2): df.Pattern = "d" + dSep + "yy" + dSep + "M"; break;
                case (3): df.Pattern = "M" + dSep + "yy" + dSep + "d"; break;
                case (4): df.Pattern = "yy" + dSep + "M" + dSep + "d"; break;
                case (5): df.Pattern = "yy" + dSep + "d" + dSep + "M"; break;
            }
            df.HasTime = false;

            //long date(s) and time
            pID = 2;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 17 : 3;
            OrderList.Add(orderID, pID);

            df.CInfo = (mLang.ApplicationCulture);

            // Japanese uses the standard long date specifier D, so the layout comes from the
            // application culture and not from _Order.
            if (IsJp)
            {
                df.Pattern = "D";
            }
            else
            {
                // Spells out the month name (MMMM), with a two-digit day and a four-digit year, in
                // the same order as the system's short date.
                switch (_Order)
                {
                    case (0): df.Pattern = "MMMM dd, yyyy"; break;
                    case (1): df.Pattern = "dd MMMM, yyyy"; break;
                    case (2): df.Pattern = "dd, yyyy MMMM"; break;
                    case (3): df.Pattern = "MMMM, yyyy dd"; break;
                    case (4): df.Pattern = "yyyy MMMM dd"; break;
                    case (5): df.Pattern = "yyyy dd MMMM"; break;
                }
            }
            df.HasTime = true;
            
            //long date
            pID = 3;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 11 : 4;
            OrderList.Add(orderID, pID);
           
            df.CInfo = (mLang.ApplicationCulture);

            if (IsJp)
            {
                df.Pattern = "D";
            }
            else
            {
                switch (_Order)
                {
                    case (0): df.Pattern = "MMMM dd, yyyy"; break;
                    case (1): df.Pattern = "dd MMMM, yyyy"; break;
                    case (2): df.Pattern = "dd, yyyy MMMM"; break;
                    case (3): df.Pattern = "MMMM, yyyy dd"; break;
                    case (4): df.Pattern = "yyyy MMMM dd"; break;
                    case (5): df.Pattern = "yyyy dd MMMM"; break;
                }
            }
            df.HasTime = false;

            //month day and time
            pID = 4;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 8 : 5;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
          
            df.CInfo = (mLang.ApplicationCulture);

            // Month-first orders (MDY, MYD, YMD) put the month before the day; the other orders
            // put the day first. The Japanese variant adds a quoted literal marker after the day
            // number.
            if (IsJp)
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "MMMMd'日'"; break;
                    case (1): case (2): case (5): df.Pattern = "d'日'MMMM"; break;
                }
            }
            else
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "MMM dd"; break;
                    case (1): case (2): case (5): df.Pattern = "dd MMM"; break;
                }
            }
            df.HasTime = true;

            //YMon
            pID = 5;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 10 : 6;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
        
            // The Japanese variant uses the era-calendar culture and ignores _Order.
            df.CInfo = (IsJp) ? CInfoJp : mLang.ApplicationCulture;

            if (IsJp)
            {
                df.Pattern = "gg y'年'M'月'd'日'";
            }
            else
            {
                // The backtick is not a format specifier, so it is copied into the output just
                // before the two-digit year.
                switch (_Order)
                {
                    case (0): df.Pattern = "MMM dd `yy"; break;
                    case (1): df.Pattern = "dd MMM `yy"; break;
                    case (2): df.Pattern = "dd `yy MMM"; break;
                    case (3): df.Pattern = "MMM `yy dd"; break;
                    case (4): df.Pattern = "`yy MMM dd"; break;
                    case (5): df.Pattern = "`yy dd MMM"; break;
                }
            }
            df.HasTime = false;

            //month day
            pID = 6;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 4 : 7;
            OrderList.Add(orderID, pID);
           
            df.CInfo = (mLang.ApplicationCulture); 

            if (IsJp)
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "MMMMd'日'"; break;
                    case (1): case (2): case (5): df.Pattern = "d'日'MMMM"; break;
                }
            }
            else
            {
                switch (_Order)
                {
                    case (0): case (3):  case (4): df.Pattern = "MMMM dd"; break;
                    case (1): case (2): case (5): df.Pattern = "dd MMMM"; break;
                }
            }
            df.HasTime = false;

            //Doy
            pID = 7;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 5 : 8;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
           
            // For Japanese, this entry is formatted with en-US, so the abbreviated month name
            // comes from that culture.
            df.CInfo = (IsJp) ? CInfoEn : mLang.ApplicationCulture; 

            switch (_Order)
            {
                case (0): case (3): case (4): df.Pattern = "MMM dd"; break;
                case (1): case (2): case (5): df.Pattern = "dd MMM"; break;
            }
            df.HasTime = false;

            //DOWDate and time
            pID = 8;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 16 : 9;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
     
            df.CInfo = mLang.ApplicationCulture; 

            // Japanese puts the abbreviated weekday in parentheses after the numeric date; other
            // cultures put it in front of the date.
            if (IsJp)
            {
                switch (_Order)
                {
                    case (0): df.Pattern = "M" + dSep + "d" + dSep + "yy (ddd)"; break;
                    case (1): df.Pattern = "d" + dSep + "M" + dSep + "yy (ddd)"; break;
                    case (2): df.Pattern = "d" + dSep + "yy" + dSep + "M (ddd)"; break;
                    case (3): df.Pattern = "M" + dSep + "yy" + dSep + "d (ddd)"; break;
                    case (4): df.Pattern = "yy" + dSep + "M" + dSep + "d (ddd)"; break;
                    case (5): df.Pattern = "yy" + dSep + "d" + dSep + "M (ddd)"; break;
                }
            }
            else
            {
                switch (_Order)
                {
                    case (0): df.Pattern = "ddd M" + dSep + "d" + dSep + "yy"; break;
                    case (1): df.Pattern = "ddd d" + dSep + "M" + dSep + "yy"; break;
                    case (2): df.Pattern = "ddd d" + dSep + "yy" + dSep + "M"; break;
                    case (3): df.Pattern = "ddd M" + dSep + "yy" + dSep + "d"; break;
                    case (4): df.Pattern = "ddd yy" + dSep + "M" + dSep + "d"; break;
                    case (5): df.Pattern = "ddd yy" + dSep + "d" + dSep + "M"; break;
                }
            }
            df.HasTime = true;

            //DOW Date 
            pID = 9;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 14 : 10;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
           
            df.CInfo = mLang.ApplicationCulture; // use user set locale

            if (IsJp)
            {
                switch (_Order)
                {
                    case (0): df.Pattern = "M" + dSep + "d" + dSep + "yy (ddd)"; break;
                    case (1): df.Pattern = "d" + dSep + "M" + dSep + "yy (ddd)"; break;
                    case (2): df.Pattern = "d" + dSep + "yy" + dSep + "M (ddd)"; break;
                    case (3): df.Pattern = "M" + dSep + "yy" + dSep + "d (ddd)"; break;
                    case (4): df.Pattern = "yy" + dSep + "M" + dSep + "d (ddd)"; break;
                    case (5): df.Pattern = "yy" + dSep + "d" + dSep + "M (ddd)"; break;
                }
            }
            else
            {
                switch (_Order)
                {
                    case (0): df.Pattern = "ddd M" + dSep + "d" + dSep + "yy"; break;
                    case (1): df.Pattern = "ddd d" + dSep + "M" + dSep + "yy"; break;
                    case (2): df.Pattern = "ddd d" + dSep + "yy" + dSep + "M"; break;
                    case (3): df.Pattern = "ddd M" + dSep + "yy" + dSep + "d"; break;
                    case (4): df.Pattern = "ddd yy" + dSep + "M" + dSep + "d"; break;
                    case (5): df.Pattern = "ddd yy" + dSep + "d" + dSep + "M"; break;
                }
            }
            df.HasTime = false;

            //YMD-ddd
            pID = 10;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 18 : 11;
            OrderList.Add(orderID, pID);
           
            df.CInfo = (IsJp) ? CInfoJp : mLang.ApplicationCulture; 

            if (IsJp)
            {
                df.Pattern = "gg y'年'M'月'd'日' dddd";
            }
            else
            {
                switch (_Order)
                {
                    case (0): df.Pattern = "ddd MMM d, `yy"; break;
                    case (1): df.Pattern = "ddd d MMM, `yy"; break;
                    case (2): df.Pattern = "ddd d, `yy MMM"; break;
                    case (3): df.Pattern = "ddd MMM, `yy d"; break;
                    case (4): df.Pattern = "ddd, `yy MMM d"; break;
                    case (5): df.Pattern = "ddd, `yy d MMM"; break;
                }
            }
            df.HasTime = false;
            
            //dow
            pID = 11;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 2 : 12;
            OrderList.Add(orderID, pID);
           
            df.CInfo = mLang.ApplicationCulture; 

            // dddd is the full weekday name and ddd the abbreviation. HasTime adds the short time
            // after it.
            if (IsJp)
            {
                df.Pattern = "dddd";
            }
            else
            {
                df.Pattern = "ddd";
            }
            df.HasTime = true;

            //day month
            pID = 12;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 6 : 16;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
          
            df.CInfo = (mLang.ApplicationCulture);

            switch (_Order)
            {
                case (0): case (3): case (4): df.Pattern = "M" + dSep + "d"; break;
                case (1): case (2): case (5): df.Pattern = "d" + dSep + "M"; break;
            }
            df.HasTime = false;

            //day number
            pID = 13;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 0 : 17;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
           
            df.CInfo = (mLang.ApplicationCulture); 
            // Two-digit day of the month only. "dd" is read as a custom format, unlike a lone "d",
            // which .NET treats as the standard short date specifier.
            df.Pattern = "dd";
            df.HasTime = false;
            
            //only time
            pID = 14;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 3 : 18;
            OrderList.Add(orderID, pID);
           
            df.CInfo = (mLang.ApplicationCulture); // Use user set locale
            // Empty pattern, so DateFormat.ToString skips the date part and returns only the short
            // time.
            df.Pattern = "";
            df.HasTime = true;

            //ddd d d-month
            pID = 15;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 9 : 13;
            OrderList.Add(orderID, pID);
          
            // Japanese again takes the month abbreviation from en-US and puts the weekday last.
            df.CInfo = (IsJp) ? CInfoEn : mLang.ApplicationCulture; // Use user set locale

            if (IsJp)
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "MMM d ddd"; break;
                    case (1): case (2): case (5): df.Pattern = "d MMM ddd"; break;
                }
            }
            else
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "ddd MMM d"; break;
                    case (1): case (2): case (5): df.Pattern = "ddd d MMM"; break;
                }
            }
            df.HasTime = false;

            //Dow DMon
            pID = 16;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 7 : 14;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
          
            df.CInfo = (mLang.ApplicationCulture); 

            if (IsJp)
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "M" + dSep + "d (ddd)"; break;
                    case (1): case (2): case (5): df.Pattern = "d" + dSep + "M (ddd)"; break;
                }
            }
            else
            {
                switch (_Order)
                {
                    case (0): case (3): case (4): df.Pattern = "ddd M" + dSep + "d"; break;
                    case (1): case (2): case (5): df.Pattern = "ddd d" + dSep + "M"; break;
                }
            }
            df.HasTime = false;

            //Dow D
            pID = 17;
            df = new DateFormat();
            Patterns.Add(pID, df);
            orderID = (IsJp) ? 1 : 15;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);
          
            df.CInfo = (mLang.ApplicationCulture); 

            if (IsJp)
            {
                df.Pattern = "d (ddd)";
            }
            else
            {
                df.Pattern = "ddd d";
            }
            df.HasTime = false;
            
            //user defined date order   
            pID = 20;
            df = new DateFormat();
            Patterns.Add(pID, df);
            // ID 20 is the system order with a four-digit year. It sits second in the non-Japanese
            // list (key 2).
            orderID = (IsJp) ? 13 : 2;
            OrderList.Add(orderID, pID);
            OrderListHPS.Add(orderID, pID);

            df.CInfo = (mLang.ApplicationCulture); 

            switch (_Order)
            {
                case (0): df.Pattern = "M" + dSep + "d" + dSep + "yyyy"; break;
                case (1): df.Pattern = "d" + dSep + "M" + dSep + "yyyy"; break;
                case (2): df.Pattern = "d" + dSep + "yyyy" + dSep + "M"; break;
                case (3): df.Pattern = "M" + dSep + "yyyy" + dSep + "d"; break;
                case (4): df.Pattern = "yyyy" + dSep + "M" + dSep + "d"; break;
                case (5): df.Pattern = "yyyy" + dSep + "d" + dSep + "M"; break;
            }
            df.HasTime = false;

            // IDs 18 and 19 get blank DateFormat entries and the last two positions in both
            // languages. The entries let Patterns.Contains and OrderList accept these IDs, while
            // GetDate builds their week-number text itself. Neither ID is in OrderListHPS.
            pID = 18;
            orderID = 19;
            df = new DateFormat();
            Patterns.Add(pID, df);
            OrderList.Add(orderID, pID);

            pID = 19;
            orderID = 20;
            df = new DateFormat();
            Patterns.Add(pID, df);
            OrderList.Add(orderID, pID);
        }


        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Returns the format text of the default entry, with the short time pattern appended when
        /// that entry has time. In user-format mode key 0 does not exist, so Default is first moved
        /// to 1. That change stays in place for later calls.
        /// </summary>
        public string GetPattern()
        {
            if (UserFormat && Default == 0)
            {
                Default = 1;
            }
            // SortedList returns null for a missing key, so a Default absent from Patterns throws
            // here.
            return Patterns[Default].ToString();
        }

        /// <summary>
        /// Same lookup for a caller-chosen ID, with no fallback. For IDs 18 and 19 the blank
        /// entries give an empty string.
        /// </summary>
        public string GetPattern(int mID)
        {
            return Patterns[mID].ToString();
        }

        /// <summary>
        /// Formats mDate with pattern mID. An unknown ID falls back to the default entry, using 1
        /// instead of 0 in user-format mode. Dates in year 1 or year 9999 give the not-available
        /// text. IDs 18 and 19 give week-based text, and every other ID goes through
        /// DateFormat.ToString with that entry's culture.
        /// </summary>
        public string GetDate(DateTime mDate, int mID, MPPFile mFile)
        {
            string dteStr = "";
            // Refreshed on each call because the week-number strings below insert it as literal
            // text.
            dSep = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
            if (!Patterns.Contains(mID))
            {
                mID = (UserFormat && Default == 0) ? 1 : Default;
            }

            // DateTime.MinValue and MaxValue fall in these two excluded years, so they act as
            // markers for a missing date.
            if ((mDate.Year > DateTime.MinValue.Year) && (mDate.Year < DateTime.MaxValue.Year))
            {
                // Week of the year under the first-four-day rule. It counts from the project's
                // week start day when a file is given and from Sunday otherwise. The text is the
                // upper-cased localized week prefix followed by the week and day numbers.
                if (mID == 18)
                {
                    string wk = mLang.HPVDictionary["kDate_0_Wk"].ToString().ToUpper();
                    Calendar calendar = mLang.FileCulture.Calendar;
                    int weeknum;
                    if (mFile != null)
                    {
                        weeknum = calendar.GetWeekOfYear(mDate, CalendarWeekRule.FirstFourDayWeek, (DayOfWeek)mFile.ProjectHeader.WeekStartDay);
                    }
                    else
                    {
                        weeknum = calendar.GetWeekOfYear(mDate, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Sunday);
                    }
                    string day;
                    if (mFile != null)
                    {
                        // Day number within the week, 1 to 7, counted from the week start day.
                        // Adding 7 before the second modulo keeps a negative difference positive.
                        // Example: Sunday (0) with a Monday start (1) gives ((-1 % 7) + 7) % 7 + 1
                        // = 7.
                        day = (((int)(calendar.GetDayOfWeek(mDate) - mFile.ProjectHeader.WeekStartDay) % 7 + 7) % 7 + 1).ToString();
                    } else
                    {
                        // Without a file, Sunday is day 1 and Saturday is day 7.
                        day = ((int)(calendar.GetDayOfWeek(mDate) ) % 7 + 1).ToString();
                    }                  
                    // Example: week 5, day 3 and separator '/' give the prefix followed by 5/3.
                    dteStr = wk + String.Format("{0}" + dSep + "{1}", weeknum, day);
                }
                else
                    if (mID == 19)
                    {
                        // Same as ID 18 but under the first-full-week rule. The two-digit year and
                        // the file culture's short time are then added, giving the prefix followed
                        // by week/day/yy and the time.
                        string wk = mLang.HPVDictionary["kDate_0_Wk"].ToString().ToUpper();
                        Calendar calendar = mLang.FileCulture.Calendar;
                        int weeknum;
                        if (mFile != null)
                        {
                            weeknum = calendar.GetWeekOfYear(mDate, CalendarWeekRule.FirstFullWeek, (DayOfWeek)mFile.ProjectHeader.WeekStartDay);
                        }
                        else
                        {
                            weeknum = calendar.GetWeekOfYear(mDate, CalendarWeekRule.FirstFullWeek, DayOfWeek.Sunday);
                        }
                        string day;
                        if (mFile != null)
                        {
                            day = (((int)(calendar.GetDayOfWeek(mDate) - mFile.ProjectHeader.WeekStartDay) % 7 + 7) % 7 + 1).ToString();
                        }
                        else
                        {
                            day = ((int)(calendar.GetDayOfWeek(mDate)) % 7 + 1).ToString();
                        }
                        string sTime = mDate.ToString(mLang.FileCulture.DateTimeFormat.ShortTimePattern);
                        string year = mDate.ToString("yy");
                        dteStr = wk + String.Format("{0}" + dSep + "{1}" + dSep + "{2} {3}", weeknum, day, year, sTime);
                    }
                    else
                    {
                        // NotAvail is passed by reference; the DateFormat.ToString shown here only
                        // reads it.
                        dteStr = ((DateFormat)Patterns[mID]).ToString(mDate, ref NotAvail);
                    }
            }
            else
            {
                dteStr = NotAvail;
            }
            return dteStr;
        }

        // returns the string in the default setting using the mDate
        public string GetDefaultDate(DateTime mDate, MPPFile mFile)
        {
            // Uses Default as the ID. In user-format mode with Default 0, GetDate's fallback
            // handles the missing key.
            return GetDate(mDate, Default, mFile);
        }

        /// <summary>
        /// Formats through ID 1 without GetDate's fallback or week handling. Out-of-range years
        /// still give the not-available text from DateFormat.ToString.
        /// </summary>
        internal string GetShortDate(DateTime mDate)
        {
            string dteStr = "";
            dteStr = ((DateFormat)Patterns[ShortID]).ToString(mDate, ref NotAvail);
            return dteStr;
        }

        /// <summary>
        /// Maps a display position to a pattern ID. The position is a zero-based index into the
        /// sorted keys, not the key itself, and an index outside the list makes GetByIndex throw.
        /// </summary>
        public int GetID(int index)
        {
            return (int)OrderList.GetByIndex(index);
        }

        /// <summary>
        /// The index counts only the HPS entries. For non-Japanese, index 2 is the entry at key 2
        /// (ID 20) and index 3 is the one at key 5 (ID 4), because keys 3 and 4 are absent.
        /// </summary>
        public int GetIDHPS(int index)
        {
            return (int)OrderListHPS.GetByIndex(index);
        }

        /// <summary>
        /// Sample date that Fill uses to preview each pattern. It is built once, on first read, at
        /// a fixed time with nonzero minutes so the time parts show.
        /// </summary>
        public DateTime DateTemplate
        {
            // DO NOT USE CURRENT DATETIME, OR ACTUAL START DEATE WILL COUSE A POSSIBLE 
            // LEAP YEAR PROBLEM THAT PLACES THE YEAR IN THE WRONG VERSION OFDATE FORMATING
            get
            {
                if (mDateTemplate == DateTime.MinValue)
                {
                    mDateTemplate = new DateTime(2014, 1, 28, 12, 33, 0); //non-leap year
                }
                return mDateTemplate;
            }
        }

        /// <summary>
        /// Fills Combo with a preview of each OrderList entry in position order, optionally
        /// preceded by a localized Default item. j holds the combo index of the next item, so the
        /// item matching SelectedID can be selected. If nothing matches and there is no Default
        /// item, this method selects nothing.
        /// </summary>
        public void Fill(ComboBox Combo, int SelectedID, bool ShowDefault)
        {
            int j = 0;
            Combo.Items.Clear();

            if (ShowDefault)
            {
                Combo.Items.Add(mLang.HPVDictionary["kTools_Options_View_DateDefault"].ToString());
                // [kTools_Options_View_DateDefault] = "Default"
                if (SelectedID == 255 || !Patterns.Contains(SelectedID))
                {
                    Combo.SelectedIndex = j;
                }
                j++;

            }
            foreach (int id in OrderList.Values)
            {
                // Each preview goes through GetDate, so IDs 18 and 19 show week-number text and
                // use the week start of the File property's project.
                Combo.Items.Add(GetDate(DateTemplate, id, mFile));
                if (id == SelectedID)
                {
                    Combo.SelectedIndex = j;
                }
                j++;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Maps the order string to 0 to 5; any other string becomes 0.
        /// </summary>
        private void SetOrder()
        {
            string dateOrder = GetDateOrder();
            switch (dateOrder)
            {
                case ("MDY"):
                    _Order = 0;
                    break;

                case ("DMY"):
                    _Order = 1;
                    break;

                case ("DYM"):
                    _Order = 2;
                    break;

                case ("MYD"):
                    _Order = 3;
                    break;

                case ("YMD"):
                    _Order = 4;
                    break;

                case ("YDM"):
                    _Order = 5;
                    break;

                // Default to US
                default:
                    _Order = 0;
                    break;
            }
        }

        /// <summary>
        /// Finds the order of day, month and year from where the first d, M and y occur in the
        /// current culture's short date pattern. When that pattern has no y, it uses the first of
        /// all the culture's date-time patterns. Example: dd.MM.yyyy gives d at 0, M at 3 and y at
        /// 6, so DMY. If any of the three letters is missing, MDY is returned.
        /// </summary>
        private string GetDateOrder()
        {
            string pattern = "MDY";
            string systemPattern = null;
            if (System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.IndexOf("y") >= 0)
            {
                systemPattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
            else
            {
                string[] patterns = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns();
                if (patterns.Length > 0)
                {
                    systemPattern = patterns[0];
                }
            }
            if (systemPattern != null)
            {
                int indexD = systemPattern.IndexOf("d");
                int indexM = systemPattern.IndexOf("M");
                int indexY = systemPattern.IndexOf("y");
                if (indexD >= 0 && indexM >= 0 && indexY >= 0)
                {
                    // Possible alphabetical order are: D,M,Y - M,D,Y - Y,M,D - D,Y,M - Y,D,M - M,Y,D
                    pattern = "";
                    // The three indexes belong to different characters, so they never collide as
                    // keys, and iterating the SortedList yields the letters in position order.
                    SortedList order = new SortedList();
                    order.Add(indexD, "D");
                    order.Add(indexM, "M");
                    order.Add(indexY, "Y");
                    foreach (string o in order.Values)
                    {
                        pattern += o;
                    }
                }
            }
            return pattern;
        }

        #endregion Private Methods
    }

    /// <summary>
    /// One display format: a .NET format string, the culture to format with, and whether the
    /// current culture's short time follows the date.
    /// </summary>
    [Serializable]
    public class DateFormat
    {
        public string Pattern;
        internal bool HasTime;
        internal CultureInfo CInfo;

        internal DateFormat()
        {
        }

        /// <summary>
        /// Returns the pattern text itself, not a formatted date. When HasTime is set, it appends
        /// the current culture's short time pattern, after a space if there is a date part.
        /// GetPattern returns this text.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            s += Pattern;

            if (HasTime)
            {
                if (s != string.Empty)
                {
                    s += " ";
                }
                s += System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }
            return s;
        }

        /// <summary>
        /// Formats a date with Pattern and CInfo, then appends mDate.ToShortTimeString(), which
        /// uses the current culture rather than CInfo. An empty Pattern yields only the time, and a
        /// year of 1 or 9999 yields mNotAvailable.
        /// </summary>
        internal string ToString(DateTime mDate, ref string mNotAvailable)
        {
            string s = "";

            if ((mDate.Year > DateTime.MinValue.Year) && (mDate.Year < DateTime.MaxValue.Year))
            {
                if (Pattern != string.Empty)
                {
                    s = mDate.ToString(Pattern, CInfo);
                }
                if (HasTime)
                {
                    if (Pattern != string.Empty)
                    {
                        s += " ";
                    }
                    s += mDate.ToShortTimeString();
                }
            }
            else
            {
                s = mNotAvailable;
            }
            return s;
        }
    }

}
