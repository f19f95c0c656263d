/*
 * Serves chart images over HTTP. Page_Load reads size, color, zoom and text values from the
 * request, picks a drawing routine by the What key, paints into a shared Bitmap with GDI+ and
 * writes the result to the response as JPEG or GIF. The string indexer is the accessor for
 * required parameters: a missing key throws, and so does any parse failure; the outer catch in
 * Page_Load turns every such exception into a small image with red error text. Page_Load stores
 * the parsed request state in fields, and the NetWorkDiagramBlock methods read the box texts,
 * color, Percent, Zoom, Width and Height from them. Those methods also overwrite some text fields
 * with data from the task held in session state. The time-scale branches walk dates hour by hour
 * or day by day and turn them into x pixels, using column widths from Utils helpers and the query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using Velvario.ZENBETRO;
using System.Runtime;
using Velvario.ZENBETRO.Mpp;
using static Velvario.ZENBETRO.Mpp.DrawShape;

namespace Velvario.Web
{
    public partial class GenerateImage : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState 
    {
        /// <summary>
        /// Texts for the rows of a network diagram box, read from query keys of the same names. The
        /// NetWorkDiagramBlock methods draw each one after the matching label argument. Line1,
        /// Line22 and Line41 are overwritten from the session task when that lookup succeeds.
        /// </summary>
        string Line1;
        string Line21;
        string Line22;
        string Line31;
        string Line32;
        string Line41;
        /// <summary>
        /// Bitmap size in pixels, clamped by Page_Load to 1..32760. Several branches later replace
        /// Width, and GCHeader also replaces Height, before creating their own bitmap. The network
        /// box methods scale both by Zoom.
        /// </summary>
        int Width; 
        int Height;
        /// <summary>
        /// Tier count, at least 1. The tier branches treat 3 as top, middle and bottom tiers, 2 as
        /// middle and bottom, and any other value as a single middle tier.
        /// </summary>
        int NumTiers;
        /// <summary>
        /// Request color built from the R, G and B keys. It is used for the line pen of GCBack,
        /// GCHeader and TUHeader, for the TVCellBackground hatch and for text in the network boxes.
        /// </summary>
        Color color;
        /// <summary>
        /// Whole percent parsed from the Percent key. A value from 1 to 100 draws one diagonal
        /// across a network box, and exactly 100 draws both diagonals.
        /// </summary>
        int Percent;
        /// <summary>
        /// Zoom from the query, 1 when absent. GCHeader truncates it to int to choose a layout. The
        /// ND branches compare it with 100 and pass it on as an int percentage.
        /// </summary>
        float Zoom;

        /// <summary>
        /// Utils.OpenMppFile fills these through ref and out in the GCHeaderTiers and GCBackTiers
        /// branches.
        /// </summary>
        public string mError = "";                                                      
        public string mppfile = "";

        /// <summary>
        /// Produces one image per request, chosen by the What key. Shared setup runs first for
        /// every kind: size, tier count, Percent, color, Zoom, a white Bitmap i with Graphics g, an
        /// 8-point font and the Line texts. Each branch either draws on that bitmap or assigns its
        /// own Bitmap and Graphics to i and g. Values read through the indexer throw when absent,
        /// so each branch's indexer calls list its required keys.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every exception raised below is caught at the end of the method and drawn as an
            // error image. This covers missing-key exceptions from the indexer and all number and
            // date parse failures.
            try
            {
                // With fewer than three query values nothing runs, and the response carries no
                // image at all.
                if (Request.QueryString.Count >= 3)
                {
                    // What is required. Each branch compares it exactly and case-sensitively, and
                    // an unknown value falls to the final turquoise branch.
                    string what = this["What"];
                    // An absent Width is parsed as "0". Math.Max then lifts it to 1, and it lifts
                    // zero or negative input the same way.
                    Width = Math.Max(1, int.Parse(Request["Width"] == null ? "0" : this["Width"]));
                    if (Width > 32760)
                        Width = 32760;
                    // Height gets the same rules: absent, zero or negative becomes 1, and anything
                    // above 32760 is capped.
                    Height = Math.Max(1, int.Parse(Request["Height"] == null ? "0" : this["Height"]));
                    if (Height > 32760)
                        Height = 32760;
                    // Zero, negative or absent NumTiers becomes 1, which the tier branches treat
                    // as a single middle tier.
                    NumTiers = Math.Max(1, int.Parse(Request["NumTiers"] == null ? "0" : this["NumTiers"]));
                    // Percent accepts forms like "45 %" or "45.6". Every '%' and space is removed
                    // and the rest is parsed as a double in the current culture.
                    string pString = Request["Percent"] != null ? this["Percent"] : "0";
                    pString = pString.Replace("%", "").Replace(" ", "");
                    // Convert.ToInt32 rounds half to even, so "45.6" gives 46 and "44.5" gives 44.
                    Percent = Convert.ToInt32(Convert.ToDouble(pString));
                    // Each color component defaults to 0, so with no R, G or B keys the color is
                    // black.
                    int R = int.Parse(Request["R"] != null ? this["R"] : "0");
                    int G = int.Parse(Request["G"] != null ? this["G"] : "0");
                    int B = int.Parse(Request["B"] != null ? this["B"] : "0");
                    // Zoom is parsed as a float in the current culture, so the decimal separator
                    // must match that culture.
                    Zoom = float.Parse(Request["Zoom"] != null ? this["Zoom"] : "1");
                    int taskpercentcomplete = int.Parse(Request["TaskPercentComplete"] != null ? this["TaskPercentComplete"] : "0");
                    // Color.FromArgb throws for a component outside 0..255, and that exception
                    // ends in the error image.
                    color = Color.FromArgb(R, G, B);
                    // Pen in the request color. GCBack, GCHeader and TUHeader draw their lines
                    // with it.
                    Pen p = new Pen(color);

                    // brushNero draws the day labels in GCHeader and TUHeader.
                    SolidBrush brushNero = new SolidBrush(Color.Black);
                    SolidBrush brushColor = new SolidBrush(color);
                    // Default canvas at the request size. Branches that compute their own width
                    // assign a new Bitmap to i and a new Graphics to g.
                    Bitmap i = new Bitmap(Width, Height);
                    Graphics g = Graphics.FromImage(i);
                    // White background for the default canvas. GanttLegend, GCBack, GCBackLineVert
                    // and the ND branches draw on it as it is.
                    g.Clear(Color.White);
                    // Eight-point font used for all time-scale labels and passed to
                    // NetWorkDiagramBlock. It is disposed after the branch ends.
                    Font MyFont = new Font("Arial", 8);

                    // Each box text defaults to empty. An empty Line21 switches the network box to
                    // the layout where the name fills two centered rows.
                    Line1 = Request["Line1"] != null ? this["Line1"] : "";
                    Line21 = Request["Line21"] != null ? this["Line21"] : "";
                    Line22 = Request["Line22"] != null ? this["Line22"] : "";
                    Line31 = Request["Line31"] != null ? this["Line31"] : "";
                    Line32 = Request["Line32"] != null ? this["Line32"] : "";
                    Line41 = Request["Line41"] != null ? this["Line41"] : "";

                    // Optional whole ARGB integers for the network box outline and fill. When
                    // either key is null, a default color for the shape is used.
                    string hFore = Request["HFore"];
                    string hBack = Request["HBack"];

                    // Three-tier time-scale header. It walks the timeline one hour at a time and
                    // decides, for each tier, whether that hour opens a labeled column and where
                    // its x lies.
                    if (what.Equals("GCHeaderTiers"))
                    {
                        // Response.Expires counts minutes, so clients may cache this header image
                        // for 30 minutes.
                        Response.Expires = 30;
                        // Opens the project file through Utils and selects the view named by
                        // ViewName. The view supplies the timescale settings and the per-column
                        // pixel widths.
                        MPPFile mpp = Utils.OpenMppFile(this, ref mError, false, true, out mppfile);
                        ViewData view = mpp.Views[this["ViewName"]];

                        // DateFrom is parsed with the current culture and then adjusted in place
                        // by Utils.SetTime000. Every span test below is measured from the adjusted
                        // value.
                        DateTime dtFrom = Convert.ToDateTime(this["DateFrom"]);
                        // The Day and Weeks tests count whole days from this value, so its time of
                        // day moves which hours count as column starts.
                        Utils.SetTime000(ref dtFrom);
                        // The tier image is cleared to this BackColor before separators and labels
                        // are drawn.
                        Color backColor = MPPColors.ColorFromStringWithComponents(this["BackColor"]);
                        // uPWSD is compared with (int)DayOfWeek, which numbers Sunday 0 through
                        // Saturday 6, to find week-start days.
                        int uPWSD = Convert.ToInt32(this["PWSD"]);
                        // The top tier's unit type comes from the first character of TopUnits, so
                        // an empty value throws on [0].
                        UnitsTypes mTopUnits = Utils.UnitsTypesFromChar(this["TopUnits"][0]);
                        // TopCount is the number of units per top column. It is used as a divisor
                        // in the % tests below, so 0 throws and the error image is shown.
                        int mTopCount = Convert.ToInt32(this["TopCount"]);
                        // mTopMinor is the length of one top unit in hours and converts hours to
                        // pixels. The switch matches the whole lowercased TopUnits string, so only
                        // one-character codes hit a case, and anything else keeps 168.
                        int mTopMinor = 168; 
                        // Counts the boundaries seen for month-like units. With TopCount n, only
                        // every n-th boundary draws.
                        int mTopMinorCount = 0;
                        switch(this["TopUnits"].ToLower())
                        {
                            case "y": mTopMinor = Convert.ToInt32(365 * 24); break;
                            // Half-year "j" is 8760/2 = 4380 hours. "q" is 91.2*24 = 2188.8,
                            // rounded to 2189. "m" is 730. "t" is 8760/36 = 243.33, rounded to
                            // 243.
                            case "j": mTopMinor = Convert.ToInt32(365 * 24 / 2.0); break;
                            case "q": mTopMinor = Convert.ToInt32(91.2 * 24); break;
                            case "m": mTopMinor = Convert.ToInt32(365 * 24 / 12.0); break;
                            case "t": mTopMinor = Convert.ToInt32(365 * 24 / 36.0); break;
                            case "w": mTopMinor = 7 * 24; break;
                            case "d": mTopMinor = 1 * 24; break;
                        }
                        // The middle tier uses the same unit codes and the same 168-hour default
                        // as the top tier.
                        UnitsTypes mMiddleUnits = Utils.UnitsTypesFromChar(this["MiddleUnits"][0]);
                        int mMiddleCount = Convert.ToInt32(this["MiddleCount"]);
                        int mMiddleMinor = 168;
                        int mMiddleMinorCount = 0;
                        switch (this["MiddleUnits"].ToLower())
                        {
                            case "y": mMiddleMinor = Convert.ToInt32(365 * 24); break;
                            case "j": mMiddleMinor = Convert.ToInt32(365 * 24 / 2.0); break;
                            case "q": mMiddleMinor = Convert.ToInt32(91.2 * 24); break;
                            case "m": mMiddleMinor = Convert.ToInt32(365 * 24 / 12.0); break;
                            case "t": mMiddleMinor = Convert.ToInt32(365 * 24 / 36.0); break;
                            case "w": mMiddleMinor = 7 * 24; break;
                            case "d": mMiddleMinor = 1 * 24; break;
                        }
                        
                        // The bottom tier defaults to 24 hours and adds "h" for single hours. It
                        // has no "y" case, so a year code keeps 24.
                        UnitsTypes mBottomUnits = Utils.UnitsTypesFromChar(this["BottomUnits"][0]);
                        int mBottomCount = Convert.ToInt32(this["BottomCount"]);
                        int mBottomMinor = 24; 
                        int mBottomMinorCount = 0;
                        switch (this["BottomUnits"].ToLower())
                        {
                            case "j": mBottomMinor = Convert.ToInt32(365 * 24 / 2.0); break;
                            case "q": mBottomMinor = Convert.ToInt32(91.2 * 24); break;
                            case "m": mBottomMinor = Convert.ToInt32(365 * 24 / 12.0); break;
                            case "t": mBottomMinor = Convert.ToInt32(365 * 24 / 36.0); break;
                            case "w": mBottomMinor = 7 * 24; break;
                            case "d": mBottomMinor = 1 * 24; break;
                            case "h": mBottomMinor = 1; break;
                        }
                        int widthPerTierSizeInDays = Convert.ToInt32(this["TsSize"]);
                        // ppbc is the pixel width of one bottom column group: the value from
                        // Utils.PixelsPerBottomColumn times BottomCount. The upper tier widths are
                        // scaled from it by their ratio of hours.
                        int ppbc;
                        float tMinorTicksSize;
                        float middleTicksSize;
                        // With Show above 1, both upper tier widths are derived from ppbc.
                        // Example: 20 px per day column, BottomCount 1, top in weeks with count 1
                        // gives 20*168*1/(24*1) = 140 px per top column. The integer product is
                        // formed before the float division.
                        if (view.Timescale.Show > 1)
                        {
                            ppbc = Utils.PixelsPerBottomColumn(Request, view) * mBottomCount;
                            tMinorTicksSize = ppbc * mTopMinor * mTopCount / (mBottomMinor * (float)mBottomCount);
                            middleTicksSize = ppbc * mMiddleMinor * mMiddleCount / (mBottomMinor * (float)mBottomCount);
                        }
                        else
                        {
                            // Otherwise the top tier is still derived from ppbc. The middle tier
                            // instead takes Utils.PixelsPerMiddleColumn times MiddleCount, so its
                            // pixels per hour can differ from the other tiers.
                            ppbc = Utils.PixelsPerBottomColumn(Request, view) * mBottomCount;
                            tMinorTicksSize = ppbc * mTopMinor * mTopCount / (mBottomMinor * (float)mBottomCount);
                            middleTicksSize = Utils.PixelsPerMiddleColumn(Request, view) * mMiddleCount;
                        }
                        g.Clear(backColor);
                        for (int iTier = 1; iTier < NumTiers; iTier++)
                        {
                            // Horizontal separators between tiers, using integer division. Height
                            // 60 with three tiers puts them at y 20 and 40.
                            g.DrawLine(Pens.DarkGray, 0, iTier * Height / NumTiers, Width, iTier * Height / NumTiers);
                        }
                        // The culture's date separator and short date pattern order the labels. A
                        // pattern starting with 'd' puts the day before the month; 'm' puts the
                        // month first.
                        string separator = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator;
                        string pattern = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
                        DateTime currentX;
                        float currentPosTopY;
                        float currentPosBottomY;
                        float currentPosMiddleY;
                        // With 3 or 2 tiers the walk begins one bottom column before DateFrom, at
                        // x -ppbc, so a column straddling the left edge is still traversed. A tier
                        // parked at Width is inert: it never draws, because drawing needs x <
                        // Width to matter, and it never keeps the loop open.
                        if (NumTiers == 3)
                        {
                            currentX = dtFrom.AddHours(-mBottomMinor * mBottomCount);
                            currentPosTopY = -ppbc;
                            currentPosMiddleY = -ppbc;
                            currentPosBottomY = -ppbc;
                        }
                        else if (NumTiers == 2)
                        {
                            currentX = dtFrom.AddHours(-mBottomMinor * mBottomCount);
                            // With two tiers the top position is parked at Width. Since it is only
                            // advanced when NumTiers == 3, it stays there.
                            currentPosTopY = Width;
                            currentPosMiddleY = -ppbc;
                            currentPosBottomY = -ppbc;
                        }
                        else
                        {
                            // A single tier starts one middle column early and only the middle
                            // position is live. Top and bottom stay at Width because the bottom is
                            // only advanced when NumTiers > 1.
                            currentX = dtFrom.AddHours(-mMiddleMinor * mMiddleCount);
                            currentPosTopY = Width;
                            currentPosMiddleY = -middleTicksSize;
                            currentPosBottomY = Width;
                        }
                        // One iteration per hour, until every live tier position reaches Width.
                        // When widths are derived from ppbc, every tier gains the same pixels per
                        // hour: 20 px day columns add 20/24 ≈ 0.83 px to each tier per hour.
                        while (currentPosTopY < Width || currentPosBottomY < Width || currentPosMiddleY < Width)
                        {
                            // The span is negative during the lead-in. (int) truncates toward zero
                            // and C# % keeps the sign, so a negative span passes a count test only
                            // when the remainder is exactly 0.
                            TimeSpan currentSpan = currentX - dtFrom;
                            bool drawTopLine = false;
                            string currentTopText = "";
                            // Each case decides whether this hour opens a top column and which
                            // label it would carry. Every top rule requires midnight, so only hour
                            // 0 of a day can open one.
                            switch (mTopUnits)
                            {
                                case UnitsTypes.Days:
                                    // Day columns open at midnight every TopCount days counted
                                    // from DateFrom. With count 2 they open at days 0, 2, 4 and so
                                    // on after DateFrom.
                                    drawTopLine = (currentX.Hour == 0 && ((int)currentSpan.TotalDays) % mTopCount == 0);
                                    // 'ddd' is the culture's abbreviated day name. Dots are
                                    // stripped from the month or day part of the label.
                                    if (pattern.ToLower()[0] == 'd')
                                        currentTopText = currentX.ToString("ddd")+ "," + currentX.ToString("dd") + " " + currentX.ToString("MMM").Replace(".", "");
                                    else
                                        currentTopText = currentX.ToString("ddd")+ "," + currentX.ToString("MMM") + " " + currentX.ToString("dd").Replace(".", "");
                                        break;
                                case UnitsTypes.Weeks:
                                    // Week columns open at midnight on the start weekday, every
                                    // TopCount whole weeks since DateFrom. Whole weeks are days/7
                                    // truncated, so days 0-6 are week 0.
                                    drawTopLine = (currentX.Hour == 0 && ((int)currentX.DayOfWeek == uPWSD && ((int)currentSpan.TotalDays / 7) % mTopCount == 0));
                                    string s1 = currentX.ToString("dd");
                                    string s2 = currentX.ToString("MMM").Replace(".", "");
                                    // The year is shown as an apostrophe plus two digits. Three
                                    // orderings follow from the first letter of the short date
                                    // pattern.
                                    string s3 = "'" + currentX.ToString("yy");
                                    if (pattern.ToLower()[0] == 'd')
                                        currentTopText = s1 + " " + s2 + separator + s3;
                                    else if (pattern.ToLower()[0] == 'm')
                                        currentTopText = s2 + " " + s1 + " " + s3;
                                    else
                                        currentTopText = s3 + ", " + s1 + separator + s2;
                                    break;
                                case UnitsTypes.ThirdsOfMonths:
                                    // Thirds open on days 1, 11 and 21. Day 31 also ends in 1, but
                                    // the Day < 30 test excludes it.
                                    drawTopLine = (currentX.Hour == 0 && (currentX.Day % 10) == 1 && (currentX.Day < 30));
                                    string[] stringsFromGantt1 = { "B", "M", "E" }; 

                                    // The index (Day-1)/10 maps days 1-10 to 0, 11-20 to 1 and
                                    // 21-30 to 2. Math.Min clamps day 31, index 3, to 2.
                                    currentTopText = stringsFromGantt1[Math.Min(2, (currentX.Day - 1) / 10)];
                                    if (drawTopLine)
                                    {
                                        // Only every TopCount-th boundary draws. With count 3,
                                        // boundaries numbered 0 to 4 draw at 0 and 3. The counter
                                        // advances on every boundary, including those still left
                                        // of x 0.
                                        if (mTopMinorCount % mTopCount != 0)
                                            drawTopLine = false;
                                        mTopMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Months:
                                    // Month columns open at midnight on day 1. The label is the
                                    // abbreviated month name and the four-digit year.
                                    drawTopLine = (currentX.Hour == 0 && currentX.Day == 1);
                                    currentTopText = currentX.ToString("MMM") + " " + currentX.ToString("yyyy");
                                    if (drawTopLine)
                                    {
                                        if (mTopMinorCount % mTopCount != 0)
                                            drawTopLine = false;
                                        mTopMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Quarters:
                                    // Quarters open on the first of January, April, July and
                                    // October, the months with Month % 3 == 1.
                                    drawTopLine = (currentX.Hour == 0 && currentX.Day == 1 && currentX.Month % 3 == 1);
                                    // Month/3+1 gives 1, 2, 3 and 4 for months 1, 4, 7 and 10.
                                    currentTopText = "Qtr " + (currentX.Month / 3 + 1) + " " + currentX.Year;
                                    if (drawTopLine)
                                    {
                                        if (mTopMinorCount % mTopCount != 0)
                                            drawTopLine = false;
                                        mTopMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.HalfYears:
                                    // Half years open on day-of-year 1 and 184, the only days
                                    // where DayOfYear % 183 == 1.
                                    drawTopLine = currentX.Hour == 0 && currentX.DayOfYear % 183 == 1;
                                    // 1 + DayOfYear/183 gives 1 for day 1 and 2 for day 184.
                                    currentTopText = "Half " + (1 + currentX.DayOfYear / 183) + " " + currentX.Year;
                                    if (drawTopLine)
                                    {
                                        if (mTopMinorCount % mTopCount != 0)
                                            drawTopLine = false;
                                        mTopMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Years:
                                    // Year columns open at midnight on day-of-year 1, and the
                                    // label is just the year number.
                                    drawTopLine = currentX.Hour == 0 && currentX.DayOfYear == 1;
                                    currentTopText = "" + currentX.Year;
                                    if (drawTopLine)
                                    {
                                        if (mTopMinorCount % mTopCount != 0)
                                            drawTopLine = false;
                                        mTopMinorCount++;
                                    }
                                    break;
                            }
                            // The middle tier repeats the top-tier rules with its own count and
                            // counter. Only the Months label differs.
                            bool drawMiddleLine = false;
                            string currentMiddleText = "";
                            switch (mMiddleUnits)
                            {
                                case UnitsTypes.Days:
                                    // Day columns again count whole days from DateFrom, this time
                                    // modulo MiddleCount.
                                    drawMiddleLine = (currentX.Hour == 0 && ((int)currentSpan.TotalDays) % mMiddleCount == 0);
                                    if (pattern.ToLower()[0] == 'd')
                                        currentMiddleText = currentX.ToString("ddd") + "," + currentX.ToString("dd") + " " + currentX.ToString("MMM").Replace(".", "");
                                    else
                                        currentMiddleText = currentX.ToString("ddd") + "," + currentX.ToString("MMM") + " " + currentX.ToString("dd").Replace(".", "");
                                    break;
                                case UnitsTypes.Weeks:
                                    drawMiddleLine = (currentX.Hour == 0 && ((int)currentX.DayOfWeek == uPWSD && ((int)currentSpan.TotalDays / 7) % mMiddleCount == 0));
                                    string s4 = currentX.ToString("dd");
                                    string s5 = currentX.ToString("MMM").Replace(".", "");
                                    string s6 = "'" + currentX.ToString("yy");
                                    if (pattern.ToLower()[0] == 'd')
                                        currentMiddleText = s4 + " " + s5 + separator + s6;
                                    else if (pattern.ToLower()[0] == 'm')
                                        currentMiddleText = s5 + " " + s4 + " " + s6;
                                    else
                                        currentMiddleText = s6 + ", " + s4 + separator + s5;
                                    break;
                                case UnitsTypes.ThirdsOfMonths:
                                    // Thirds of months open on days 1, 11 and 21, and day 31 is
                                    // excluded as in the top tier.
                                    drawMiddleLine = (currentX.Hour == 0 && (currentX.Day % 10) == 1 && (currentX.Day < 30));
                                    string[] stringsFromGantt2 = { "B", "M", "E" };
                                    currentMiddleText = stringsFromGantt2[Math.Min(2, (currentX.Day - 1) / 10)];
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Months:
                                    drawMiddleLine = (currentX.Hour == 0 && currentX.Day == 1);
                                    // With a three-day bottom tier, the month label uses the
                                    // 'MMMMM' format followed directly by the year. Otherwise it
                                    // is the abbreviated month, a space and the year.
                                    if ((mBottomUnits == UnitsTypes.Days && mBottomCount == 3))
                                        currentMiddleText = currentX.ToString("MMMMM") + currentX.ToString("yyyy");
                                    else
                                        currentMiddleText = currentX.ToString("MMM") + " " + currentX.ToString("yyyy");
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Quarters:
                                    drawMiddleLine = (currentX.Hour == 0 && currentX.Day == 1 && currentX.Month % 3 == 1);
                                    currentMiddleText = "Qtr " + (currentX.Month / 3 + 1) + " " + currentX.Year;
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.HalfYears:
                                    drawMiddleLine = currentX.Hour == 0 && currentX.DayOfYear % 183 == 1;
                                    currentMiddleText = "Half " + (1 + currentX.DayOfYear / 183) + " " + currentX.Year;
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Years:
                                    drawMiddleLine = currentX.Hour == 0 && currentX.DayOfYear == 1;
                                    currentMiddleText = "" + currentX.Year;
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                            }
                            // Bottom tier rules. Unlike the upper tiers, an Hours unit here needs
                            // no midnight.
                            bool drawBottomLine = false;
                            string currentBottomText = "";
                            switch (mBottomUnits)
                            {
                                case UnitsTypes.Hours:
                                    // Hour columns open every BottomCount hours since DateFrom,
                                    // and the label is the hour from 0 to 23.
                                    drawBottomLine = (((int)currentSpan.TotalHours % mBottomCount) == 0);
                                    currentBottomText = "" + currentX.Hour;
                                    break;
                                case UnitsTypes.Days:
                                    drawBottomLine = (currentX.Hour == 0 && ((int)currentSpan.TotalDays) % mBottomCount == 0);
                                    // Single-day columns show the uppercased first letter of the
                                    // 'ddddd' format. Multi-day columns show the day number.
                                    if (mBottomCount == 1)
                                        currentBottomText = "" + currentX.ToString("ddddd").ToUpper()[0];
                                    else
                                        currentBottomText = "" + currentX.Day;
                                    break;
                                case UnitsTypes.Weeks:
                                    // Week columns open on the start weekday every BottomCount
                                    // whole weeks since DateFrom.
                                    drawBottomLine = (currentX.Hour == 0 && 
                                        ((int)currentX.DayOfWeek == uPWSD && ((int)currentSpan.TotalDays) / 7 % mBottomCount == 0));
                                    // The label is two-digit day and month joined by the culture's
                                    // date separator, ordered by the short date pattern.
                                    if (pattern.ToLower()[0] == 'd')
                                        currentBottomText = currentX.ToString("dd") + separator + currentX.ToString("MM");
                                    else
                                        currentBottomText = currentX.ToString("MM") + separator + currentX.ToString("dd");
                                    break;
                                case UnitsTypes.ThirdsOfMonths:
                                    // Thirds open on days 1, 11 and 21, labeled by index the same
                                    // way as the top tier.
                                    drawBottomLine = (currentX.Hour == 0 && (currentX.Day % 10) == 1 && (currentX.Day < 30));
                                    string[] stringsFromGantt1 = { "B", "M", "E" }; 
                                    currentBottomText = stringsFromGantt1[Math.Min(2, (currentX.Day - 1) / 10)];
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Months:
                                    drawBottomLine = (currentX.Hour == 0 && currentX.Day == 1);
                                    // Under a half-year middle tier the month label is the
                                    // uppercased first letter of the 'MMMMM' format. Otherwise it
                                    // is the abbreviated month name.
                                    if (mMiddleUnits == UnitsTypes.HalfYears)
                                        currentBottomText = "" + currentX.ToString("MMMMM").ToUpper()[0];
                                    else
                                        currentBottomText = currentX.ToString("MMM");
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Quarters:
                                    drawBottomLine = (currentX.Hour == 0 && currentX.Day == 1 && currentX.Month % 3 == 1);
                                    // Month/3+1 gives Q1 to Q4 for months 1, 4, 7 and 10.
                                    currentBottomText = "Q" + (currentX.Month / 3 + 1);
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.HalfYears:
                                    drawBottomLine = currentX.Hour == 0 && currentX.DayOfYear % 183 == 1;
                                    // "H" plus 1 + DayOfYear/183 gives H1 on day 1 and H2 on day
                                    // 184.
                                    currentBottomText = "H" + (1 + currentX.DayOfYear / 183);
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                            }
                            // The top tier exists only with three tiers. Its position is advanced
                            // only inside this block, so with fewer tiers it stays where it
                            // started.
                            if (NumTiers == 3)
                            {
                                // Marks left of x 0, in the lead-in, are not drawn, but the date
                                // walk and the boundary counters still move forward.
                                if (drawTopLine && currentPosTopY >= 0)
                                {
                                    // The label is clipped to one top column, tMinorTicksSize wide
                                    // and one tier tall, so long text stops at the column edge.
                                    // The previous clip is restored before the separator line is
                                    // drawn.
                                    Region oldRegion = g.Clip;
                                    g.SetClip(new RectangleF((float)currentPosTopY, 0, (float)tMinorTicksSize, Height / NumTiers));
                                    string s = currentTopText;
                                    g.DrawString(s, MyFont, Brushes.Black, (float)currentPosTopY, 0);
                                    g.SetClip(oldRegion, CombineMode.Replace);
                                    // The top separator runs from y 0 to the tier height,
                                    // Height/NumTiers.
                                    g.DrawLine(Pens.DarkGray, (float)currentPosTopY, 0, (float)currentPosTopY, Height / NumTiers);
                                }
                                // Top tier pixels per hour: column width over hours per column.
                                // For the 140 px week column that is 140/(168*1) ≈ 0.83.
                                currentPosTopY += tMinorTicksSize / (mTopMinor * (float)mTopCount);
                            }
                            // The middle tier is drawn for every tier count. Its row is the second
                            // band with three tiers and the top band otherwise.
                            if (drawMiddleLine && currentPosMiddleY >= 0)
                            {
                                Region oldRegion = g.Clip;
                                // yTierBaTTT is the middle row's top edge: (3-2)*Height/3, which
                                // is 20 for Height 60. It is 0 when there is no top row.
                                float yTierBaTTT;
                                if (NumTiers == 3)
                                {
                                    // mid tier
                                    yTierBaTTT = (NumTiers - 2) * Height / NumTiers;
                                }
                                else
                                {
                                    yTierBaTTT = 0;
                                }
                                // Clips the label to one middle column, middleTicksSize wide, at
                                // the middle row.
                                g.SetClip(new RectangleF((float)currentPosMiddleY, yTierBaTTT, (float)middleTicksSize, Height / NumTiers));
                                string s = currentMiddleText;
                                g.DrawString(s, MyFont, Brushes.Black, (float)currentPosMiddleY, yTierBaTTT);
                                g.SetClip(oldRegion, CombineMode.Replace);
                                g.DrawLine(Pens.DarkGray, (float)currentPosMiddleY, yTierBaTTT, 
                                    (float)currentPosMiddleY, yTierBaTTT + Height / NumTiers);
                            }
                            // Advanced every hour even when nothing is drawn, so x stays in step
                            // with currentX.
                            currentPosMiddleY += middleTicksSize / (mMiddleMinor * (float)mMiddleCount);
                            if (NumTiers > 1)
                            {
                                // The bottom row starts at Height - Height/NumTiers: 40 for Height
                                // 60 with three tiers, and 30 with two.
                                if (drawBottomLine && currentPosBottomY >= 0 && (NumTiers > 1))
                                {
                                    string s = currentBottomText;
                                    float yTierBaBTT = Height - (Height / NumTiers);
                                    // The label is centered in a ppbc-wide column at x + (ppbc -
                                    // text width)/2, 2 px below the row top. Bottom labels are not
                                    // clipped.
                                    g.DrawString(s, MyFont, Brushes.Black, (float)currentPosBottomY + (float)(ppbc - g.MeasureString(currentBottomText, MyFont).Width) / 2, 
                                        yTierBaBTT + 2);
                                    g.DrawLine(Pens.DarkGray, (float)currentPosBottomY, yTierBaBTT, (float)currentPosBottomY, Height);
                                }
                                // Bottom tier pixels per hour: ppbc over hours per bottom column.
                                // For example 20/24 for single days.
                                currentPosBottomY += ppbc / (mBottomMinor * (float)mBottomCount);
                            }
                            // Advancing one hour per iteration is what ties pixels to time. Each
                            // tier's x increment above is its width per hour.
                            currentX = currentX.AddHours(1);
                        }
                        // Saved as JPEG through the encoder whose FormatDescription is "JPEG", at
                        // quality 100.
                        Response.ContentType = "image/jpeg";
                        ImageCodecInfo myImageCodecInfo;
                        System.Drawing.Imaging.Encoder myEncoder;
                        EncoderParameter myEncoderParameter;
                        EncoderParameters myEncoderParameters;
                        myImageCodecInfo = null;
                        ImageCodecInfo[] encoders;
                        encoders = ImageCodecInfo.GetImageEncoders();
                        // Searches the installed GDI+ encoders for that format description.
                        // myImageCodecInfo stays null when no encoder matches.
                        for (int j = 0; j < encoders.Length; ++j)
                        {
                            if (encoders[j].FormatDescription == "JPEG")
                            {
                                myImageCodecInfo = encoders[j];
                                break;
                            }
                        }
                        // A single Quality parameter of 100 asks the encoder for its highest
                        // quality setting.
                        myEncoder = System.Drawing.Imaging.Encoder.Quality;
                        long qualityParam = 100L;
                        myEncoderParameters = new EncoderParameters(1);
                        myEncoderParameter = new EncoderParameter(myEncoder, qualityParam);
                        myEncoderParameters.Param[0] = myEncoderParameter;
                        i.Save(Response.OutputStream, myImageCodecInfo, myEncoderParameters);
                    }
                    else if (what.Equals("GCBackTiers"))
                    {
                        MPPFile mpp = Utils.OpenMppFile(this, ref mError, false, true, out mppfile);
                        ViewData view = mpp.Views[this["ViewName"]];

                        DateTime dtFrom = Convert.ToDateTime(this["DateFrom"]);
                        Utils.SetTime000(ref dtFrom);
                        // dtTo is the span the image covers: Width divided by pixels per day. 700
                        // px at 20 px per day gives 35 days.
                        float pixelsPerDay = Utils.PixelsPerDay(Request, view);
                        DateTime dtTo = dtFrom.AddDays(Width / pixelsPerDay);
                        Color backColor = MPPColors.ColorFromStringWithComponents(this["BackColor"]);
                        int uPWSD = Convert.ToInt32(this["PWSD"]);
                        UnitsTypes mMiddleUnits = Utils.UnitsTypesFromChar(this["MiddleUnits"][0]);
                        // MiddleCount is a divisor in the % tests below, so 0 throws and the error
                        // image is shown.
                        int mMiddleCount = Convert.ToInt32(this["MiddleCount"]);
                        int mMiddleMinor = 168; 
                        int mMiddleMinorCount = 0;
                        switch (this["MiddleUnits"].ToLower())
                        {
                            case "y": mMiddleMinor = Convert.ToInt32(365 * 24); break;
                            case "j": mMiddleMinor = Convert.ToInt32(365 * 24 / 2.0); break;
                            case "q": mMiddleMinor = Convert.ToInt32(91.2 * 24); break;
                            case "m": mMiddleMinor = Convert.ToInt32(365 * 24 / 12.0); break;
                            case "t": mMiddleMinor = Convert.ToInt32(365 * 24 / 36.0); break;
                            case "w": mMiddleMinor = 7 * 24; break;
                            case "d": mMiddleMinor = 1 * 24; break;
                        }
                        UnitsTypes mBottomUnits = Utils.UnitsTypesFromChar(this["BottomUnits"][0]);
                        // BottomCount also divides, both in the % tests and in the per-hour x
                        // increment.
                        int mBottomCount = Convert.ToInt32(this["BottomCount"]);
                        int mBottomMinor = 24; 
                        int mBottomMinorCount = 0;
                        switch (this["BottomUnits"].ToLower())
                        {
                            case "j": mBottomMinor = Convert.ToInt32(365 * 24 / 2.0); break;
                            case "q": mBottomMinor = Convert.ToInt32(91.2 * 24); break;
                            case "m": mBottomMinor = Convert.ToInt32(365 * 24 / 12.0); break;
                            case "t": mBottomMinor = Convert.ToInt32(365 * 24 / 36.0); break;
                            case "w": mBottomMinor = 7 * 24; break;
                            case "d": mBottomMinor = 1 * 24; break;
                            case "h": mBottomMinor = 1; break;
                        }
                        string holidaydates = null;
                        // Non-working-day data is fetched only in three cases, because && binds
                        // tighter than ||: a single tier whose middle unit is one day or hours, or
                        // a bottom unit of one day, or a bottom unit of hours at any tier count.
                        // An mppfile key is also required; otherwise holidaydates stays null and
                        // no shading is drawn.
                        if (NumTiers == 1 && ((mMiddleUnits == UnitsTypes.Days && mMiddleCount == 1) || mMiddleUnits == UnitsTypes.Hours)
                            || (mBottomUnits == UnitsTypes.Days && mBottomCount == 1) || mBottomUnits == UnitsTypes.Hours)
                        {
                            if (Request["mppfile"] != null)
                            {
                                // holidaydates is indexed by whole days from DateFrom, and a '0'
                                // character marks a day to shade.
                                holidaydates = Utils.AllDaysWorking(mpp, dtFrom, dtTo);
                            }
                        }
                        int widthPerTierSizeInDays = Convert.ToInt32(this["TsSize"]);
                        int ppbc;
                        float middleTicksSize;
                        // With bottom columns, the middle column width is derived from ppbc by the
                        // ratio of hours. With a single tier it is read directly.
                        if (NumTiers > 1)
                        {
                            ppbc = Utils.PixelsPerBottomColumn(Request, view) * mBottomCount;
                            middleTicksSize = ppbc * mMiddleMinor * mMiddleCount / (mBottomMinor * (float)mBottomCount);
                        }
                        else
                        {
                            ppbc = Utils.PixelsPerBottomColumn(Request, view) * mBottomCount;
                            middleTicksSize = Utils.PixelsPerMiddleColumn(Request, view) * mMiddleCount;
                        }
                        // Clears to BackColor, then draws the shading, the current-hour marker and
                        // the column lines over it.
                        g.Clear(backColor);
                        // Unlike the header, the walk starts exactly at DateFrom with x 0. With a
                        // single tier the bottom position is parked at Width, so only the middle
                        // position drives the loop.
                        DateTime currentX = dtFrom;
                        float currentPosMiddleY = 0;
                        float currentPosBottomY = 0;
                        if (NumTiers == 1)
                            currentPosBottomY = Width;
                        // One iteration per hour, until both live positions pass Width.
                        while (currentPosMiddleY < Width || currentPosBottomY < Width)
                        {
                            TimeSpan currentSpan = currentX - dtFrom;
                            bool drawMiddleLine = false;
                            // Same column-start rules as the header's middle tier, without labels.
                            switch (mMiddleUnits)
                            {
                                case UnitsTypes.Days:
                                    // Counts whole days from DateFrom. Here the span is never
                                    // negative because the walk starts at DateFrom.
                                    drawMiddleLine = (currentX.Hour == 0 && ((int)currentSpan.TotalDays) % mMiddleCount == 0);
                                    break;
                                case UnitsTypes.Weeks:
                                    drawMiddleLine = (currentX.Hour == 0 && ((int)currentX.DayOfWeek == uPWSD && ((int)currentSpan.TotalDays) / 7 % mMiddleCount == 0));
                                    break;
                                case UnitsTypes.ThirdsOfMonths:
                                    drawMiddleLine = (currentX.Hour == 0 && (currentX.Day % 10) == 1 && (currentX.Day < 30));
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Months:
                                    drawMiddleLine = (currentX.Hour == 0 && currentX.Day == 1);
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Quarters:
                                    drawMiddleLine = (currentX.Hour == 0 && currentX.Day == 1 && currentX.Month % 3 == 1);
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.HalfYears:
                                    drawMiddleLine = currentX.Hour == 0 && currentX.DayOfYear % 183 == 1;
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Years:
                                    drawMiddleLine = currentX.Hour == 0 && currentX.DayOfYear == 1;
                                    if (drawMiddleLine)
                                    {
                                        if (mMiddleMinorCount % mMiddleCount != 0)
                                            drawMiddleLine = false;
                                        mMiddleMinorCount++;
                                    }
                                    break;
                            }
                            bool drawBottomLine = false;
                            switch (mBottomUnits)
                            {
                                case UnitsTypes.Hours:
                                    drawBottomLine = (((int)currentSpan.TotalHours % mBottomCount) == 0);
                                    break;
                                case UnitsTypes.Days:
                                    drawBottomLine = (currentX.Hour == 0 && ((int)currentSpan.TotalDays) % mBottomCount == 0);
                                    break;
                                case UnitsTypes.Weeks:
                                    drawBottomLine = (currentX.Hour == 0 && 
                                        ((int)currentX.DayOfWeek == uPWSD && ((int)currentSpan.TotalDays) / 7 % mBottomCount == 0));
                                    break;
                                case UnitsTypes.ThirdsOfMonths:
                                    drawBottomLine = (currentX.Hour == 0 && (currentX.Day % 10) == 1 && (currentX.Day < 30));
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Months:
                                    drawBottomLine = (currentX.Hour == 0 && currentX.Day == 1);
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.Quarters:
                                    drawBottomLine = (currentX.Hour == 0 && currentX.Day == 1 && currentX.Month % 3 == 1);
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                                case UnitsTypes.HalfYears:
                                    drawBottomLine = currentX.Hour == 0 && currentX.DayOfYear % 183 == 1;
                                    if (drawBottomLine)
                                    {
                                        if (mBottomMinorCount % mBottomCount != 0)
                                            drawBottomLine = false;
                                        mBottomMinorCount++;
                                    }
                                    break;
                            }
                            // x of the current hour for shading and the now marker. A single tier
                            // uses the middle position, and multiple tiers use the bottom
                            // position, read before it is advanced later in this iteration.
                            float currentMiddlePosY;
                            if (NumTiers == 1)
                            {
                                currentMiddlePosY = currentPosMiddleY;
                            }
                            else
                            {
                                currentMiddlePosY = currentPosBottomY;
                            }
                            // At each midnight the day index is the number of whole days since
                            // DateFrom. An index past the end of the string throws, and the empty
                            // catch swallows it, so that day stays unshaded.
                            if (currentX.Hour == 0 && holidaydates != null)
                            {
                                TimeSpan ts = currentX - dtFrom;
                                int index = Convert.ToInt32(ts.TotalDays);
                                try
                                {
                                    // A '0' shades the day with one light-gray vertical line per
                                    // pixel. At 20 px per day that is 20 adjacent lines from x to
                                    // x+19.
                                    if (holidaydates[index] == '0')
                                    {
                                        for (int dayWidth = 0; dayWidth < pixelsPerDay; dayWidth++)
                                        {
                                            g.DrawLine(Pens.LightGray, (float)currentMiddlePosY + dayWidth, 0, 
                                                (float)currentMiddlePosY + dayWidth, Height);
                                        }
                                    }
                                }
                                catch {}
                            }
                            // The current hour is matched by formatting both times to day, month,
                            // year and hour, so the marker lands on the column for this hour only.
                            string currentTimeString = currentX.ToString("dd MMM yyyy HH");
                            if (currentTimeString == DateTime.Now.ToString("dd MMM yyyy HH"))
                            {
                                // Dashed full-height marker: 1-px segments every 2 px, dark gray
                                // at y 0, 4, 8 and white at y 2, 6, 10.
                                for (int tick = 0; tick < Height; tick += 2)
                                {
                                    g.DrawLine((tick % 4 == 0 ? Pens.DarkGray : Pens.White), 
                                        (float)currentMiddlePosY, tick, (float)currentMiddlePosY, tick + 1);
                                }
                            }
                            // With bottom columns the bottom x moves by its pixels per hour. With
                            // a single tier it stays at Width.
                            if (NumTiers > 1)
                            {
                                currentPosBottomY += ppbc / (mBottomMinor * (float)mBottomCount);
                            }
                            // Middle column boundaries are full-height dark gray lines drawn over
                            // any shading.
                            if (drawMiddleLine)
                            {
                                g.DrawLine(Pens.DarkGray, (float)currentPosMiddleY, 0, (float)currentPosMiddleY, Height);
                            }
                            // Middle tier pixels per hour, the same formula as in the header.
                            currentPosMiddleY += middleTicksSize / (mMiddleMinor * (float)mMiddleCount);
                            currentX = currentX.AddHours(1);
                        }
                        Response.ContentType = "image/gif";
                        // The grid is written as GIF through SaveGIFWithNewColorTableGray with 256
                        // colors and its last flag true.
                        SaveGIFWithNewColorTableGray(i, Response.OutputStream, 256, true);
                    }
                    else if (what.Equals("GCHeaderAdv"))
                    {
                        // An unparsable Print value is caught and leaves print false. print lets
                        // the horizontal lines reach the right edge at zooms 2 and 3 and switches
                        // the output to JPEG.
                        bool print = false;
                        try
                        {
                            print = Request["Print"] == null ? false : bool.Parse(this["Print"]);
                        }
                        catch 
                        {
                            //in case wrong value to convert to a boolean, rollback value to false
                        }
                        // DateFrom and DateTo are both required and parsed with the current
                        // culture. The day loops below step from DateFrom toward DateTo.
                        DateTime dates = Convert.ToDateTime(this["DateFrom"]);
                        DateTime datee = Convert.ToDateTime(this["DateTo"]);
                        // uPWSD is matched against (int)DayOfWeek, with Sunday as 0, to find
                        // week-start days.
                        int uPWSD = int.Parse(this["PWSD"]);
                        // PixelsPerDay defaults to 16. ppdhgh keeps this raw value as the
                        // centering width for bottom labels.
                        float pixelsperday = Request["PixelsPerDay"] != null ? float.Parse(this["PixelsPerDay"]) : 16;
                        float ppdhgh = pixelsperday;      // distance between lines            
                        // increment is replaced below by Utils.GetIncrementor's result, and that
                        // is the amount w advances each step.
                        float increment = ppdhgh;      // distance between two days
                        Pen lg = Pens.DarkGray;

                        int doyf = dates.DayOfYear;
                        // adjZoom picks the layout. An absent Zoom key throws through the indexer.
                        int adjZoom = int.Parse(this["Zoom"]);
                        increment = Utils.GetIncrementor(Convert.ToInt32(this["Zoom"]), pixelsperday);
                        switch (adjZoom)
                        {
                            case 2:
                                {
                                    // Width is recomputed for the date range and trimmed down to a
                                    // multiple of whole pixels per day: 1000 at 16 px per day
                                    // becomes 992. PixelsPerDay below 1 makes the modulus 0, and
                                    // the DivideByZeroException ends in the error image.
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    // Fresh bitmap at the computed width. Height is still the
                                    // request height.
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    // Row divider at mid-height and bottom border. Unless
                                    // printing, both stop 50 px short of the right edge.
                                    g.DrawLine(lg, 0, Height / 2, Width - 1 - (print ? 0 : 50), Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1 - (print ? 0 : 50), Height - 1);
                                    float w = 0;
                                    int increase = 0;
                                    string s = "";

                                    // One step per day from DateFrom up to, but not including,
                                    // DateTo.
                                    for (DateTime date = dates; date.Ticks < datee.Ticks; date = date.AddDays(1))
                                    {
                                        // Month starts get a top-row divider and a label made of
                                        // the month in 'MMMMM' format and the year.
                                        if (date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, 0, (float)w, (Height / 2) - 1);
                                            g.DrawString(date.ToString("MMMMM yyyy"), MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        // Day numbers appear every third day of the year, where
                                        // DayOfYear is divisible by 3, centered in a ppdhgh-wide
                                        // slot.
                                        if ((date.DayOfYear % 3) == 0)
                                        {
                                            g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                            s = "" + date.Day;
                                            g.DrawString(s, MyFont, Brushes.Black, (float)w + (ppdhgh - g.MeasureString(s, MyFont).Width) / 2, (Height / 2) + 2);
                                        }
                                        // w accumulates as a float, so fractional increments do
                                        // not drift by rounding.
                                        w = w + increment;
                                        increase = increase + 1;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    g.DrawLine(lg, 0, Height / 2, Width - 1 - (print ? 0 : 50), Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1 - (print ? 0 : 50), Height - 1);
                                    float w = 0;
                                    int increase = 0;
                                    string s = "";

                                    for (DateTime date = dates; date.Ticks < datee.Ticks; date = date.AddDays(1))
                                    {
                                        if (date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, 0, (float)w, (Height / 2) - 1);
                                            g.DrawString(date.ToString("MMM yyyy"), MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        // At zoom 3, bottom marks fall on each week-start weekday
                                        // and are labeled with the day number.
                                        if ((int)date.DayOfWeek == uPWSD)
                                        {
                                            g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                            s = "" + date.Day;
                                            g.DrawString(s, MyFont, Brushes.Black, (float)w + (ppdhgh - g.MeasureString(s, MyFont).Width) / 2, (Height / 2) + 2);
                                        }
                                        w = w + increment;
                                        increase = increase + 1;
                                    }
                                }
                                break;
                            case 4:
                                {
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    g.DrawLine(lg, 0, Height / 2, Width - 1, Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1, Height - 1);
                                    float w = 0;
                                    string s = "";

                                    // From zoom 4 on, the loop includes DateTo itself.
                                    for (DateTime date = dates; date.Ticks <= datee.Ticks; date = date.AddDays(1))
                                    {
                                        // Quarter starts, months 1, 4, 7 and 10, label the top
                                        // row. Ceiling(Month/3.0) gives 1 for January and 2 for
                                        // April (4/3 = 1.33).
                                        if (date.Month % 3 == 1 && date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, 0, (float)w, (Height / 2) - 1);
                                            g.DrawString("Qtr ".ToString() + Math.Ceiling((double)(date.Month / 3d)).ToString() + ", " + date.Year, MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        // Every month start gets a bottom-row divider and the
                                        // abbreviated month name, left-aligned 2 px in.
                                        if (date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                            s = date.ToString("MMM");
                                            g.DrawString(s, MyFont, Brushes.Black, (float)w + 2, (Height / 2) + 2);
                                        }
                                        w = w + increment;
                                    }
                                    // Closing right border, drawn after the loop.
                                    g.DrawLine(lg, Width - 1, 0, Width - 1, Height - 1);
                                }
                                break;
                            case 5:
                                {
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    g.DrawLine(lg, 0, Height / 2, Width - 1, Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1, Height - 1);
                                    float w = 0;
                                    string s = "";

                                    for (DateTime date = dates; date.Ticks <= datee.Ticks; date = date.AddDays(1))
                                    {
                                        // Half-year starts are January and July, where Month % 6
                                        // == 1. Ceiling(Month/6.0) gives 1 and 2 (7/6 = 1.17).
                                        if (date.Month % 6 == 1 && date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, 0, (float)w, (Height / 2) - 1);
                                            g.DrawString("Half ".ToString() + Math.Ceiling((double)(date.Month / 6d)).ToString() + ", " + date.Year, MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        if (date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                            // The first character of the abbreviated month name,
                                            // centered in a ppdhgh-wide slot.
                                            s = date.ToString("MMM")[0].ToString();
                                            g.DrawString(s, MyFont, Brushes.Black, (float)w + (ppdhgh - g.MeasureString(s, MyFont).Width) / 2, (Height / 2) + 2);
                                        }
                                        w = w + increment;
                                    }
                                    g.DrawLine(lg, Width - 1, 0, Width - 1, Height - 1);
                                }
                                break;
                            case 6:
                                {
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    g.DrawLine(lg, 0, Height / 2, Width - 1, Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1, Height - 1);
                                    float w = 0;
                                    string s = "";

                                    for (DateTime date = dates; date.Ticks <= datee.Ticks; date = date.AddDays(1))
                                    {
                                        // Year label on 1 January. Quarter marks go in the bottom
                                        // row, labeled Q plus Ceiling(Month/3.0).
                                        if (date.DayOfYear == 1)
                                        {
                                            g.DrawLine(lg, (float)w, 0, (float)w, (Height / 2) - 1);
                                            g.DrawString("" + date.Year, MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        if (date.Month % 3 == 1 && date.Day == 1)
                                        {
                                            g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                            s = "Q" + Math.Ceiling((double)(date.Month / 3d)).ToString();
                                            g.DrawString(s, MyFont, Brushes.Black, (float)w + (ppdhgh - g.MeasureString(s, MyFont).Width) / 2, (Height / 2) + 2);
                                        }
                                        w = w + increment;
                                    }
                                    g.DrawLine(lg, Width - 1, 0, Width - 1, Height - 1);
                                }
                                break;
                            case 7:
                                {
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    g.DrawLine(lg, 0, Height / 2, Width - 1, Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1, Height - 1);
                                    float w = 0;
                                    string s = "";

                                    // Zoom 7 steps six months at a time from DateFrom itself, so
                                    // marks fall at DateFrom plus multiples of six months. The
                                    // year label appears only at steps that land on 1 January.
                                    for (DateTime date = dates; date.Ticks <= datee.Ticks; date = date.AddMonths(6))
                                    {
                                        if (date.DayOfYear == 1)
                                        {
                                            g.DrawLine(lg, (float)w, 0, (float)w, (Height / 2) - 1);
                                            g.DrawString("" + date.Year, MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        // Every step gets a bottom divider, and the marks are
                                        // 182.52*increment px apart.
                                        g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                        s = "H" + Math.Ceiling((double)(date.Month / 6d)).ToString();
                                        // The H label is centered in the half-year slot, which is
                                        // 182.52*increment px wide.
                                        g.DrawString(s, MyFont, Brushes.Black, (float)w + (182.52f * increment - g.MeasureString(s, MyFont).Width) / 2, (Height / 2) + 2);
                                        w = w + 182.52f * increment;
                                    }
                                    g.DrawLine(lg, Width - 1, 0, Width - 1, Height - 1);
                                }
                                break;
                            default:
                                {
                                    // Day-level layout for zoom 1 and any unlisted value.
                                    Width = Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                    Width = Width - (Width % (int)pixelsperday);
                                    i = new Bitmap(Width, Height);
                                    g = System.Drawing.Graphics.FromImage(i);
                                    g.Clear(Color.White);
                                    g.DrawLine(lg, 0, Height / 2, Width - 1, Height / 2);
                                    g.DrawLine(lg, 0, Height - 1, Width - 1, Height - 1);
                                    float w = 0 ;
                                    int increase = 0;
                                    string s = "";

                                    // Runs until w reaches Width rather than until DateTo, so the
                                    // whole bitmap gets day columns.
                                    for (DateTime date = dates; w < Width; date = date.AddDays(1))
                                    {
                                        // Week-start days get a full-height line one pixel left of
                                        // the day and a 'dd MMM yyyy' label in the top row. Other
                                        // days get a bottom-row tick.
                                        if ((int)date.DayOfWeek == uPWSD)
                                        {
                                            g.DrawLine(lg, w - 1, 0, w - 1, Height - 1);
                                            g.DrawString(date.ToString("dd MMM yyyy"), MyFont, Brushes.Black, (float)w + 2, 2);
                                        }
                                        else
                                        {
                                            g.DrawLine(lg, (float)w, Height / 2, (float)w, Height - 1);
                                        }
                                        // The initial comes from DayOfWeek.ToString(), which is
                                        // the English enum name whatever the culture, so Sunday
                                        // shows S.
                                        s = "" + date.DayOfWeek.ToString().ToUpper()[0];
                                        g.DrawString(s, MyFont, Brushes.Black, (float)w + (ppdhgh - g.MeasureString(s, MyFont).Width) / 2, (Height / 2) + 2);
                                        w = w + increment;

                                        increase = increase + 1;
                                    }
                                    g.DrawLine(lg, Width - 1, 0, Width - 1, Height - 1);
                                }
                                break;
                        }
                        // Print output is JPEG. Screen output goes through
                        // SaveGIFWithNewColorTableGray.
                        if (print)
                        {
                            Response.ContentType = "image/jpeg";
                            i.Save(Response.OutputStream, ImageFormat.Jpeg);
                        }
                        else
                        {
                            Response.ContentType = "image/gif";
                            SaveGIFWithNewColorTableGray(i, Response.OutputStream, 256, true);
                        }
                    }
                    else if (what.Equals("GCBackLong"))
                    {
                        bool print = false;
                        try
                        {
                            print = Request["Print"] == null ? false : bool.Parse(this["Print"]);
                        }
                        catch 
                        {
                            //in case wrong value to convert to a boolean, rollback value to false
                        }
                        DateTime dates = Convert.ToDateTime(this["DateFrom"]);
                        DateTime datee = Convert.ToDateTime(this["DateTo"]);

                        int uPWSD = int.Parse(this["PWSD"]);
                        int adjZoom = int.Parse(this["Zoom"]);
                        // Today counts as in range when it is strictly after DateFrom and no later
                        // than DateTo.
                        bool todayIsInScreen = (DateTime.Now.Ticks > dates.Ticks && DateTime.Now.Ticks <= datee.Ticks);
                        // Dotted 1-px dark gray pen, used for the today line.
                        Pen penWorkingDay = new Pen(System.Drawing.Color.DarkGray);
                        penWorkingDay.DashStyle = DashStyle.Dot;
                        penWorkingDay.Width = 1;
                        // Width starts at 2000, and each case adds the range width from
                        // Utils.GetWidthByRange, so the bitmap extends 2000 px past the range.
                        Width = 2000;
                        // PixelsPerDay is required here, unlike GCHeaderAdv where it has a
                        // default.
                        float pixelsperday = Convert.ToSingle(this["PixelsPerDay"]);
                        float increment = Utils.GetIncrementor(adjZoom, pixelsperday);
                        switch (adjZoom)
                        {
                            case 2:
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                // Finds the first month start on or after DateFrom: add a month,
                                // step back a day, then take day 1 of that month. From 15 March
                                // this gives 15 April, 14 April, then 1 April, 17 days on. From 1
                                // March it gives 1 March itself, 0 days on.
                                DateTime endOfFirstMonth = dates.AddMonths(1);
                                DateTime nextFirstMonth = endOfFirstMonth.AddDays(-1);
                                nextFirstMonth = new DateTime(nextFirstMonth.Year, nextFirstMonth.Month, 1);
                                int xUntilEndOfFirstMonth = nextFirstMonth.Subtract(dates).Days;
                                // x offset of that first boundary in pixels.
                                float currentPosX = (xUntilEndOfFirstMonth) * increment;
                                float drawX = 0;
                                // Left-edge line first. Then each month start gets a line at the
                                // whole days since the first boundary, times increment, plus the
                                // offset.
                                g.DrawLine(Pens.DarkGray, 0, 0, 0, Height - 1);
                                for (DateTime currentTime = nextFirstMonth; currentTime.Ticks <= datee.Ticks; currentTime = currentTime.AddMonths(1))
                                {
                                    int currentDaysX = currentTime.Subtract(nextFirstMonth).Days;
                                    drawX = currentDaysX * increment + currentPosX;
                                    g.DrawLine(Pens.DarkGray, drawX, 0, drawX, Height - 1);
                                }
                                if (todayIsInScreen)
                                {
                                    // Today's x is the whole days since DateFrom times increment.
                                    drawX = DateTime.Now.Subtract(dates).Days * increment;
                                    g.DrawLine(penWorkingDay, drawX, 0, drawX, Height - 1);
                                }
                                break;
                            // Same month-boundary drawing as zoom 2.
                            case 3:
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                DateTime endOfFirstMonth2 = dates.AddMonths(1);
                                DateTime nextFirstMonth2 = endOfFirstMonth2.AddDays(-1);
                                nextFirstMonth2 = new DateTime(nextFirstMonth2.Year, nextFirstMonth2.Month, 1);
                                int xUntilEndOfFirstMonth2 = nextFirstMonth2.Subtract(dates).Days;
                                float currentPosX2 = (xUntilEndOfFirstMonth2) * increment;
                                float drawX2 = 0;
                                g.DrawLine(Pens.DarkGray, 0, 0, 0, Height - 1);
                                for (DateTime currentTime = nextFirstMonth2; currentTime.Ticks <= datee.Ticks; currentTime = currentTime.AddMonths(1))
                                {
                                    int currentDaysX = currentTime.Subtract(nextFirstMonth2).Days;
                                    drawX2 = currentDaysX * increment + currentPosX2;
                                    g.DrawLine(Pens.DarkGray, drawX2, 0, drawX2, Height - 1);
                                }
                                if (todayIsInScreen)
                                {
                                    drawX2 = DateTime.Now.Subtract(dates).Days * increment;
                                    g.DrawLine(penWorkingDay, drawX2, 0, drawX2, Height - 1);
                                }
                                break;
                            case 4:
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                DateTime endOfFirstMonth3 = dates.AddMonths(1);
                                DateTime nextFirstMonth3 = endOfFirstMonth3.AddDays(-1);
                                nextFirstMonth3 = new DateTime(nextFirstMonth3.Year, nextFirstMonth3.Month, 1);
                                int xUntilEndOfFirstMonth3 = nextFirstMonth3.Subtract(dates).Days;
                                float currentPosX3 = (xUntilEndOfFirstMonth3) * increment;
                                float drawX3 = 0;
                                int middleTickCounter3 = 0;
                                g.DrawLine(Pens.DarkGray, 0, 0, 0, Height - 1);
                                for (DateTime currentTime = nextFirstMonth3; currentTime.Ticks <= datee.Ticks; currentTime = currentTime.AddMonths(1))
                                {
                                    // Only quarter-start months, 1, 4, 7 and 10, get a line.
                                    // Position counts months with each treated as 30 days, so the
                                    // third month after the first boundary sits at 90*increment
                                    // plus the offset.
                                    if (currentTime.Month % 3 == 1)
                                    {
                                        drawX3 = middleTickCounter3 * increment * 30 * 1 + currentPosX3;
                                        g.DrawLine(Pens.DarkGray, drawX3, 0, drawX3, Height - 1);
                                    }
                                    // The counter increases for every month, drawn or not, so it
                                    // stays equal to the months elapsed.
                                    middleTickCounter3++;
                                }
                                if (todayIsInScreen)
                                {
                                    drawX3 = DateTime.Now.Subtract(dates).Days * increment;
                                    g.DrawLine(penWorkingDay, drawX3, 0, drawX3, Height - 1);
                                }
                                break;
                            case 5:
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                DateTime endOfFirstMonth5 = dates.AddMonths(1);
                                DateTime nextFirstMonth5 = endOfFirstMonth5.AddDays(-1);
                                nextFirstMonth5 = new DateTime(nextFirstMonth5.Year, nextFirstMonth5.Month, 1);
                                int xUntilEndOfFirstMonth5 = nextFirstMonth5.Subtract(dates).Days;
                                float currentPosX5 = (xUntilEndOfFirstMonth5) * increment;
                                float drawX5 = 0;
                                int middleTickCounter5 = 0;
                                g.DrawLine(Pens.DarkGray, 0, 0, 0, Height - 1);
                                for (DateTime currentTime = nextFirstMonth5; currentTime.Ticks <= datee.Ticks; currentTime = currentTime.AddMonths(1))
                                {
                                    // Half-year starts, January and July, again placed with each
                                    // month counted as 30 days.
                                    if (currentTime.Month % 6 == 1)
                                    {
                                        drawX5 = middleTickCounter5 * increment * 30 + currentPosX5;
                                        g.DrawLine(Pens.DarkGray, drawX5, 0, drawX5, Height - 1);
                                    }
                                    middleTickCounter5++;
                                }
                                if (todayIsInScreen)
                                {
                                    drawX5 = DateTime.Now.Subtract(dates).Days * increment;
                                    g.DrawLine(penWorkingDay, drawX5, 0, drawX5, Height - 1);
                                }
                                break;
                            case 6:
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                DateTime endOfFirstMonth6 = dates.AddMonths(1);
                                DateTime nextFirstMonth6 = endOfFirstMonth6.AddDays(-1);
                                nextFirstMonth6 = new DateTime(nextFirstMonth6.Year, nextFirstMonth6.Month, 1);
                                int xUntilEndOfFirstMonth6 = nextFirstMonth6.Subtract(dates).Days;
                                float currentPosX6 = (xUntilEndOfFirstMonth6) * increment;
                                float drawX6 = 0;
                                int middleTickCounter6 = 0;
                                g.DrawLine(Pens.DarkGray, 0, 0, 0, Height - 1);
                                // Steps three months from the first boundary and draws only on 1
                                // January, at 90 days per step. 1 January is reached only when the
                                // first boundary falls in month 1, 4, 7 or 10.
                                for (DateTime currentTime = nextFirstMonth6; currentTime.Ticks <= datee.Ticks; currentTime = currentTime.AddMonths(3))
                                {
                                    if (currentTime.DayOfYear == 1)
                                    {
                                        drawX6 = middleTickCounter6 * 30 * 3 * increment + currentPosX6;
                                        g.DrawLine(Pens.DarkGray, drawX6, 0, drawX6, Height - 1);
                                    }
                                    middleTickCounter6++;
                                }
                                if (todayIsInScreen)
                                {
                                    drawX6 = DateTime.Now.Subtract(dates).Days * increment;
                                    g.DrawLine(penWorkingDay, drawX6, 0, drawX6, Height - 1);
                                }
                                break;
                            case 7:
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                DateTime endOfFirstMonth4 = dates.AddMonths(1);
                                DateTime nextFirstMonth4 = endOfFirstMonth4.AddDays(-1);
                                nextFirstMonth4 = new DateTime(nextFirstMonth4.Year, nextFirstMonth4.Month, 1);
                                int xUntilEndOfFirstMonth4 = nextFirstMonth4.Subtract(dates).Days;
                                float currentPosX4 = (xUntilEndOfFirstMonth4) * increment;
                                float drawX4 = 0;
                                int middleTickCounter4 = 0;
                                g.DrawLine(Pens.DarkGray, 0, 0, 0, Height - 1);
                                // Six-month steps at 180 days per step, with lines only on 1
                                // January.
                                for (DateTime currentTime = nextFirstMonth4; currentTime.Ticks <= datee.Ticks; currentTime = currentTime.AddMonths(6))
                                {
                                    if (currentTime.DayOfYear == 1)
                                    {
                                        drawX4 = middleTickCounter4 * 30 * 6 * increment + currentPosX4;
                                        g.DrawLine(Pens.DarkGray, drawX4, 0, drawX4, Height - 1);
                                    }
                                    middleTickCounter4++;
                                }
                                if (todayIsInScreen)
                                {
                                    drawX4 = DateTime.Now.Subtract(dates).Days * increment;
                                    g.DrawLine(penWorkingDay, drawX4, 0, drawX4, Height - 1);
                                }
                                break;
                            // Day-level background. WorkingDays needs one character per day from
                            // DateFrom through DateTo inclusive, and a '0' fills that day's column
                            // with Gainsboro. A shorter string throws and produces the error
                            // image.
                            default:
                                string workingDays = this["WorkingDays"];
                                Width = Width + Utils.GetWidthByRange(dates, datee, increment, adjZoom, print);
                                i = new Bitmap(Width, Height);
                                g = System.Drawing.Graphics.FromImage(i);
                                g.Clear(Color.White);
                                int x1 = 0;
                                float pos = 0;
                                // posHoy stays -1 when today is out of range, which suppresses the
                                // today line.
                                float posHoy = -1;
                                if (todayIsInScreen)
                                {
                                    posHoy = DateTime.Now.Subtract(dates).Days * increment;
                                }
                                for (DateTime date = dates; date <= datee; date = date.AddDays(1))
                                {
                                    x1 = date.Subtract(dates).Days;
                                    if (posHoy >= 0)
                                    {
                                        // The today line is redrawn at the same x on every
                                        // iteration.
                                        g.DrawLine(penWorkingDay, posHoy, 0, posHoy, Height - 1);
                                    }
                                    // The day's left edge is its index times increment, and the
                                    // shading fill is one increment wide and full height.
                                    pos = x1 * increment;
                                    if (workingDays[x1] == '0')
                                    {
                                        g.FillRectangle(Brushes.Gainsboro, pos, 0, increment, Height);
                                    }
                                    // Week-start days get a divider one pixel left of their
                                    // column.
                                    if ((int)date.DayOfWeek == uPWSD)
                                    {
                                            g.DrawLine(Pens.DarkGray, pos - 1, 0, pos - 1, Height - 1);
                                    }
                                }
                                break;
                        }
                        Response.ContentType = "image/gif";
                        SaveGIFWithNewColorTableGray(i, Response.OutputStream, 256, true);
                    }
                    else if (what.Equals("GanttLegend"))
                    {
                        Response.Expires = 30;
                        Rectangle rect = new Rectangle(0, 0, Width, Height);
                        // Each column is a quarter of the image width. Bars start barLength (90)
                        // px into a column, so with Width 800 each bar is 200-90 = 110 px.
                        int oneThirdWidth = rect.Width / 4;
                        SolidBrush mBrush = new SolidBrush(System.Drawing.Color.Black);
                        Font mFontt = new Font("Arial Unicode MS", 7f);
                        StringFormat format = new StringFormat();
                        format.Trimming = StringTrimming.Character;
                        format.FormatFlags = StringFormatFlags.LineLimit;
                        // pt is the top-left of the current column, 5 px in from the corner. Rows
                        // are lineSpacing (15) px apart.
                        System.Drawing.Point pt = new System.Drawing.Point(rect.X + 5, rect.Top + 5);
                        int lineSpacing = 15;
                        int barLength = 90;
                        int barWidth = oneThirdWidth - barLength;
                        int barHeight = 3;

                        g.DrawString("Task", mFontt, Brushes.Black, pt.X, pt.Y + 2);
                        // Task sample: softened blue from MPPColors.GetSofterColor with a blue
                        // outline, 9 px tall (15-3-3).
                        g.FillRectangle(new SolidBrush(MPPColors.GetSofterColor(Color.Blue)), pt.X + barLength, pt.Y + 3, oneThirdWidth - barLength, lineSpacing - barHeight - 3);
                        g.DrawRectangle(Pens.Blue, pt.X + barLength, pt.Y + 3, oneThirdWidth - barLength, lineSpacing - barHeight - 3);
                        g.DrawString("Split", mFontt, Brushes.Black, pt.X, pt.Y + lineSpacing + 2);
                        // Split sample: 2×2 blue dots every 4 px across the bar width.
                        for (int j = 0; j < barWidth; j += 4)
                            g.FillRectangle(Brushes.Blue, pt.X + barLength + j, pt.Y + 2 * lineSpacing - barHeight - 4, 2, 2);
                        g.DrawString("Progress", mFontt, Brushes.Black, pt.X, pt.Y + 2 * lineSpacing + 2);
                        // Progress sample: a black bar 2 px tall (15-3-10), 7 px into the third
                        // row.
                        g.FillRectangle(Brushes.Black, pt.X + barLength, pt.Y + 2 * lineSpacing + 7, oneThirdWidth - barLength, lineSpacing - barHeight - 10);
                        // The next column starts one column width plus 18 px (barHeight*6) to the
                        // right. With Width 800 the second column is at x 223, and 223+200 < 800
                        // lets it draw.
                        pt.X += (oneThirdWidth + barHeight * 6);
                        if (pt.X + oneThirdWidth < rect.Width + rect.X)
                        {
                            g.DrawString("Milestone", mFontt, Brushes.Black, pt.X, pt.Y + 2);
                            // Milestone diamond, 14 px across, with points at top, right, bottom
                            // and left around a half width of 7 px.
                            int mideOf = 7;
                            System.Drawing.Point[] lupin4 = new System.Drawing.Point[4] { new System.Drawing.Point(pt.X + barLength + mideOf, pt.Y), new System.Drawing.Point(pt.X + barLength + 2 * mideOf, pt.Y + mideOf), new System.Drawing.Point(pt.X + barLength + mideOf, pt.Y + 2 * mideOf), new System.Drawing.Point(pt.X + barLength, pt.Y + mideOf) };
                            g.FillPolygon(Brushes.Black, lupin4);
                            g.DrawString("Summary", mFontt, Brushes.Black, pt.X, pt.Y + lineSpacing + 2);
                            // Summary bar, 5 px tall, with a PointingDown cap at each end. The
                            // right cap starts 10 px before the column's right edge.
                            g.FillPolygon(Brushes.Black, PointingDown(10, pt.X + barLength, pt.Y + lineSpacing + 3));
                            g.FillRectangle(Brushes.Black, pt.X + barLength, pt.Y + lineSpacing + 3, oneThirdWidth - barLength, 5);
                            g.FillPolygon(Brushes.Black, PointingDown(10, pt.X + oneThirdWidth - 10, pt.Y + lineSpacing + 3));
                            g.DrawString("Project Summary", mFontt, Brushes.Black, pt.X, pt.Y + 2 * lineSpacing + 2);
                            // Project summary uses the same shape in gray.
                            g.FillPolygon(Brushes.Gray, PointingDown(10, pt.X + barLength, pt.Y + 2 * lineSpacing + 3));
                            g.FillRectangle(Brushes.Gray, pt.X + barLength, pt.Y + 2 * lineSpacing + 3, oneThirdWidth - barLength, 5);
                            g.FillPolygon(Brushes.Gray, PointingDown(10, pt.X + oneThirdWidth - 10, pt.Y + 2 * lineSpacing + 3));
                            pt.X += (oneThirdWidth + barHeight * 6);
                            // Third column, again drawn only if it fits. With Width 800 it starts
                            // at 441 and ends at 641.
                            if (pt.X + oneThirdWidth < rect.Width + rect.X)
                            {
                                g.DrawString("External Tasks", mFontt, Brushes.Black, pt.X, pt.Y + 2);
                                // External task sample: light gray fill with a gray outline, the
                                // same size as the task bar.
                                g.FillRectangle(Brushes.LightGray, pt.X + barLength, pt.Y + 3, oneThirdWidth - barLength, lineSpacing - barHeight - 3);
                                g.DrawRectangle(Pens.Gray, pt.X + barLength, pt.Y + 3, oneThirdWidth - barLength, lineSpacing - barHeight - 3);
                                g.DrawString("External Milestone", mFontt, Brushes.Black, pt.X, pt.Y + lineSpacing + 2);
                                // Moves the milestone diamond to the external-milestone row. Each
                                // offset is computed from lupin4[0]'s current position, so the
                                // loop runs from the last point down to index 0: point 0 moves
                                // last and every point gets the same shift.
                                for (int j2 = lupin4.Length - 1; j2 >= 0; j2--)
                                    lupin4[j2].Offset(pt.X + barLength + mideOf - lupin4[0].X, pt.Y + lineSpacing - lupin4[0].Y);
                                g.FillPolygon(Brushes.Gray, lupin4);
                                g.DrawString("Deadline", mFontt, Brushes.Black, pt.X, pt.Y + lineSpacing * 2 + 2);
                                // Deadline marker: a 7-point downward arrow outline, with a
                                // 4-px-wide shaft from y+3 to y+9 over a 12-px-wide head that ends
                                // at y+15.
                                System.Drawing.Point[] gantLupin = new System.Drawing.Point[7];
                                gantLupin[0].X = pt.X + barLength + 4;
                                gantLupin[0].Y = pt.Y + lineSpacing * 2 + 3;
                                gantLupin[1].X = pt.X + barLength + 4;
                                gantLupin[1].Y = pt.Y + lineSpacing * 2 + 9;
                                gantLupin[2].X = pt.X + barLength;
                                gantLupin[2].Y = pt.Y + lineSpacing * 2 + 9;
                                gantLupin[3].X = pt.X + barLength + 6;
                                gantLupin[3].Y = pt.Y + lineSpacing * 2 + 15;
                                gantLupin[4].X = pt.X + barLength + 12;
                                gantLupin[4].Y = pt.Y + lineSpacing * 2 + 9;
                                gantLupin[5].X = pt.X + barLength + 8;
                                gantLupin[5].Y = pt.Y + lineSpacing * 2 + 9;
                                gantLupin[6].X = pt.X + barLength + 8;
                                gantLupin[6].Y = pt.Y + lineSpacing * 2 + 3;
                                g.DrawPolygon(Pens.Black, gantLupin);
                            }
                        }
                        // The legend font is disposed before saving. The legend is sent as JPEG.
                        mFontt.Dispose();
                        Response.ContentType = "image/jpeg";
                        i.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (what.Equals("GCBack"))
                    {
                        // step is Width/7 in whole pixels. Width 100 gives 14, so the slots cover
                        // 98 px.
                        int step = Width / 7;
                        for (int j = 0; j < 7; j++)
                        {
                            bool draw = false;
                            if (Request["WhichDays"] != null)
                            {
                                // WhichDays is a bit mask where bit j selects slot j. 65 (bits 0
                                // and 6) selects the same slots as the default, the first and
                                // last.
                                draw = ((int.Parse(this["WhichDays"]) & (1 << j)) == 0 ? false : true);
                            }
                            else
                                draw = (j == 0 || j == 6);
                            if (draw)
                            {
                                g.DrawLine(p, j * step, 0, (j + 1) * step, 0);
                                g.DrawLine(p, j * step, 1, (j + 1) * step, 1);
                            }
                        }
                        // The top two pixels of the rightmost column are set black whether or not
                        // a day is selected.
                        i.SetPixel(Width - 1, 0, Color.Black);
                        i.SetPixel(Width - 1, 1, Color.Black);
                        Response.ContentType = "image/jpeg";
                        i.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (what.Equals("GCBackLineVert"))
                    {
                        i.SetPixel(Width - 1, 0, Color.Gray);
                        i.SetPixel(Width - 1, 1, Color.Gray);
                        Response.ContentType = "image/jpeg";
                        i.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else if (what.Equals("GCHeader"))
                    {
                        switch ((int)Zoom)
                        {
                            case 1:
                                {
                                    // One letter per column from a fixed string, starting with the
                                    // column for index 0.
                                    string daystring = "SMTWTFS";
                                    if (Width < 112)
                                        Width = 112;
                                    Height = 13;
                                    i = new Bitmap(Width, Height);
                                    g = Graphics.FromImage(i);
                                    Font MMyFont = new Font("Arial Unicode MS", 8f);
                                    g.Clear(Color.White);
                                    g.DrawLine(p, 0, 0, Width - 1, 0);
                                    for (int j = 0; j < daystring.Length; j++)
                                    {
                                        // Column j starts at j*Width/7. Its label is centered in
                                        // Width/7 and moved 1 px right, so with Width 112 and a
                                        // 6-px letter it lands at 16*j + 5 + 1.
                                        g.DrawLine(p, j * Width / 7, 0, j * Width / 7, Height - 1);
                                        int sizeOfString = (int)g.MeasureString("" + daystring[j], MMyFont).Width;
                                        g.DrawString("" + daystring[j], MMyFont, brushNero, j * Width / 7 + (Width / 7 - sizeOfString) / 2 + 1, 0);
                                    }
                                    MMyFont.Dispose();
                                }
                                Response.ContentType = "image/gif";
                                SaveGIFWithNewColorTableGray(i, Response.OutputStream, 256, true);
                                break;
                            case 2:
                            case 3:
                            case 4:
                                {
                                    if (Width < 112)
                                        Width = 112;
                                    Height = 13;
                                    i = new Bitmap(Width, Height);
                                    g = Graphics.FromImage(i);
                                    Font MMyFont = new Font("Arial Unicode MS", 8f);
                                    g.Clear(Color.White);
                                    g.DrawLine(p, 0, 0, Width - 1, 0);
                                    for (int j = 0; j < 7; j++)
                                    {
                                        g.DrawLine(p, j * Width / 7, 0, j * Width / 7, Height - 1);
                                        // Labels come from the D0 to D6 keys, and a missing key
                                        // throws through the indexer.
                                        int sizeOfString = (int)g.MeasureString(this["D" + j], MMyFont).Width;
                                        g.DrawString(this["D" + j], MMyFont, brushNero, j * Width / 7 + (Width / 7 - sizeOfString) / 2 + 1, 0);
                                    }
                                    MMyFont.Dispose();
                                    Response.ContentType = "image/gif";
                                    SaveGIFWithNewColorTableGray(i, Response.OutputStream, 256, true);
                                }
                                break;
                        }
                    }
                    else if (what.Equals("GanttTaskMppReader"))
                    {
                        string result = "";
                        try
                        {
                            string filename = "";
                            MPPFile mppfile = Utils.OpenMppFile(this, ref result, false, true, out filename);
                            ViewData view = mppfile.Views[this["ViewName"]];
                            // A DateFormatType of 255 makes the bars use the file's default date
                            // format instead of the view's own.
                            int uDateFormatType = view.GLayout.DateFormatType != 255 ? view.GLayout.DateFormatType : view.mFile.OptionsViewDate.Default;

                            g.Clear(System.Drawing.Color.Thistle);
                            float pixelsperday = Convert.ToSingle(this["pixelsperday"]);
                            float dayW = pixelsperday;
                            int numoftasks = Convert.ToInt32(this["taskrows"]);
                            int tasksize = Convert.ToInt32(this["rowheight"]);

                            DateTime refdate = Convert.ToDateTime(this["refdate"]);
                            string taskIndex = this["taskindex"];
                            // A task stored in session under "taskindex" plus the index is used
                            // once and removed after drawing. Otherwise the index selects a task
                            // from the view's AllTasks.
                            Task task = (Task)Session["taskindex" + taskIndex];
                            Lang lang = mppfile.Lang;
                            // A file without a Lang throws here, which the catch below turns into
                            // red text.
                            if (lang == null)
                                throw new Exception("lang is null");
                            bool fromweb2 = true;
                            if (task == null)
                            {
                                task = (Task)view.AllTasks[Convert.ToInt32(taskIndex)];
                                fromweb2 = false;
                            }
                            // Bars are placed from startdate when that key is present, otherwise
                            // from the task's Start.
                            DateTime date = Request["startdate"] == null ? (DateTime)task.Start : Convert.ToDateTime(this["startdate"]);

                            SizeF barSize = new SizeF(pixelsperday, view.GLayout.BarHeight);
                            TimeSpan difference = date - refdate;
                            // Horizontal shift: the days from refdate to date, times pixels per
                            // day, negated and truncated. A date 3 days after refdate at 16 px per
                            // day gives -48.
                            int xOffSet = -(int)(difference.TotalDays * pixelsperday);
                            int yOffSet = 0;
                            // Each row's y adds the view's TextTop lines before drawing and
                            // TextBottom plus one after, times rowheight. With rowheight 20,
                            // TextTop 0 and TextBottom 1, rows 0 and 1 draw at y 0 and 40.
                            for (int i2 = 0; i2 < numoftasks; i2++)
                            {
                                yOffSet += view.TextTop[i2] * tasksize;
                                task.DrawBar(g, mppfile, true, view, barSize, new Point(xOffSet, yOffSet), uDateFormatType, i2, true, dayW, true);
                                yOffSet += (view.TextBottom[i2] + 1) * tasksize;
                            }
                            if (fromweb2)
                                Session.Remove("taskindex" + taskIndex);
                        }
                        catch (Exception exc)
                        {
                            // The message gets a "GI.GTMP:" prefix, and any text OpenMppFile
                            // already returned is appended in parentheses.
                            result = "GI.GTMP:" + exc.Message + (result != "" ? "(" + result + ")" : "");
                        }
                        if (result != "")
                        {
                            g.DrawString(result, new System.Drawing.Font("Arial Unicode MS", 10), Brushes.Red, 0, 0);
                        }
                        Response.ContentType = "image/gif";
                        // Thistle is passed along with the transparency flag, the same color the
                        // bitmap was cleared to.
                        SaveGIFWithNewColorTableColor(i, Response.OutputStream, 256, true, Color.Thistle);
                    }
                    else if (what.Equals("TUHeader"))
                    {
                        g.Clear(Color.White);
                        g.DrawLine(p, 0, 0, Width - 1, 0);
                        for (int j = 0; j < 7; j++)
                        {
                            g.DrawLine(p, j * 51, 0, j * 51, Height - 1);
                            Font MMyFont = new Font("Arial Unicode MS", 8f);
                            int sizeOfString = (int)g.MeasureString(this["D" + j], MMyFont).Width;
                            g.DrawString(this["D" + j], MMyFont, brushNero, j * 51 + (51 - sizeOfString) / 2 + 1, 0);
                            MMyFont.Dispose();
                        }
                        Response.ContentType = "image/gif";
                        SaveGIFWithNewColorTableGray(i, Response.OutputStream, 256, true);
                    }
                    else if (what.Equals("NDMilestoneCritical"))
                    {
                        // The Lang object in session is reused when its Language matches the lng
                        // key, ignoring case. Otherwise it is loaded through Utils.LoadLanguage
                        // and stored for later requests.
                        object sessionLang = Session["lang"];
                        Lang lang = null;
                        if ((sessionLang != null) && (this["lng"].ToLower() == (sessionLang as Lang).Language.ToLower()))
                            lang = sessionLang as Lang;
                        else
                        {
                            string result = this["lng"];
                            Utils.LoadLanguage(ref lang, this, ref result);
                            Session["lang"] = lang;
                        }
                        // Hexagonal outline with side points at mid-height and bevels 36 px in
                        // from each side. Width 200 and Height 80 give (0,40), (36,0), (164,0),
                        // (199,40), (164,79), (36,79).
                        Point[] NetD = new Point[6];
                        NetD[0] = new Point(0, Height / 2);
                        NetD[1] = new Point(36, 0);
                        NetD[2] = new Point(Width - 36, 0);
                        NetD[3] = new Point(Width - 1, Height / 2);
                        NetD[4] = new Point(Width - 36, Height - 1);
                        NetD[5] = new Point(36, Height - 1);
                        Response.ContentType = "image/gif";
                        // Zoom 100 draws full size onto the request bitmap. Below 100 the box is
                        // drawn scaled into the top-left of that bitmap and copied into a bitmap
                        // of Width*Zoom/100 by Height*Zoom/100; Width 200 at Zoom 50 gives 100.
                        // Above 100 the box is drawn straight onto a larger bitmap of that size.
                        if (this.Zoom == 100)
                        {
                            // hFore and hBack are whole ARGB integers, so the alpha byte must be
                            // included. -65536 (0xFFFF0000) is opaque red, while 255 gives fully
                            // transparent blue.
                            NetWorkDiagramBlock(g, NetD, hFore == null ? Color.Red : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(255, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)), MyFont,
                                "", "", Utils.LangValue(lang, "kFRMNetwork_MileStart"), "", Utils.LangValue(lang, "kFRMNetwork_ID"));
                            i.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else if (this.Zoom < 100)
                        {
                            NetWorkDiagramBlock2(g, NetD, hFore == null ? Color.Red : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(255, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                "", "", Utils.LangValue(lang, "kFRMNetwork_MileStart"), "", Utils.LangValue(lang, "kFRMNetwork_ID"), (int)this.Zoom);
                            // The Bitmap(width, height, Graphics) constructor takes its resolution
                            // from g.
                            Bitmap f = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics g2 = System.Drawing.Graphics.FromImage(f);
                            g2.DrawImageUnscaled(i, 0, 0, f.Width, f.Height);
                            f.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else
                        {
                            Bitmap mBitmap = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics mGraphics = Graphics.FromImage(mBitmap);
                            NetWorkDiagramBlockZoomedOut(mGraphics, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                                Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            mBitmap.Save(Response.OutputStream, ImageFormat.Gif);
                            mGraphics.Dispose();
                        }
                    }
                    else if (what.Equals("NDMilestone"))
                    {
                        object sessionLang = Session["lang"];
                        Lang lang = null;
                        if ((sessionLang != null) && (this["lng"].ToLower() == (sessionLang as Lang).Language.ToLower()))
                            lang = sessionLang as Lang;
                        else
                        {
                            string result = this["lng"];
                            Utils.LoadLanguage(ref lang, this, ref result);
                            Session["lang"] = lang;
                        }
                        Point[] NetD = new Point[6];
                        NetD[0] = new Point(0, Height / 2);
                        NetD[1] = new Point(36, 0);
                        NetD[2] = new Point(Width - 36, 0);
                        NetD[3] = new Point(Width - 1, Height / 2);
                        NetD[4] = new Point(Width - 36, Height - 1);
                        NetD[5] = new Point(36, Height - 1);
                        Response.ContentType = "image/gif";
                        if (this.Zoom == 100)
                        {
                            NetWorkDiagramBlock(g, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)), MyFont,
                                "", "", Utils.LangValue(lang, "kFRMNetwork_MileStart"), "", "ID:");
                            i.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else if (this.Zoom < 100)
                        {
                            NetWorkDiagramBlock2(g, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                "", "", Utils.LangValue(lang, "kFRMNetwork_MileStart"), "", Utils.LangValue(lang, "kFRMNetwork_ID"), (int)this.Zoom);
                            Bitmap f = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics g2 = System.Drawing.Graphics.FromImage(f);
                            g2.DrawImageUnscaled(i, 0, 0, f.Width, f.Height);
                            f.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else
                        {
                            Bitmap mBitmap = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics mGraphics = Graphics.FromImage(mBitmap);
                            NetWorkDiagramBlockZoomedOut(mGraphics, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                                Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            mBitmap.Save(Response.OutputStream, ImageFormat.Gif);
                            mGraphics.Dispose();
                        }
                    }
                    else if (what.Equals("NDSummaryCritical"))
                    {
                        object sessionLang = Session["lang"];
                        Lang lang = null;
                        if ((sessionLang != null) && (this["lng"].ToLower() == (sessionLang as Lang).Language.ToLower()))
                            lang = sessionLang as Lang;
                        else
                        {
                            string result = this["lng"];
                            Utils.LoadLanguage(ref lang, this, ref result);
                            Session["lang"] = lang;
                        }
                        // Parallelogram corners: (36,0), (Width-1,0), (Width-36,Height-1),
                        // (0,Height-1).
                        Point[] NetD = new Point[4];
                        NetD[0] = new Point(36, 0);
                        NetD[1] = new Point(Width - 1, 0);
                        NetD[2] = new Point(Width - 36, Height - 1);
                        NetD[3] = new Point(0, Height - 1);
                        Response.ContentType = "image/gif";
                        if (this.Zoom == 100)
                        {
                            NetWorkDiagramBlock(g, NetD, hFore == null ? Color.Red : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.White : Color.FromArgb(Convert.ToInt32(hBack)), MyFont,
                                 Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                              Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Compl"));
                            i.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else if (this.Zoom < 100)
                        {
                            NetWorkDiagramBlock2(g, NetD, hFore == null ? Color.Red : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.White : Color.FromArgb(Convert.ToInt32(hBack)),
                                 Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"),
                                 Utils.LangValue(lang, "kFRMNetwork_Finish"),
                              Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Compl"), (int)this.Zoom);
                            // Built without a Graphics argument, so this bitmap gets the default
                            // resolution.
                            Bitmap f = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100));
                            Graphics g2 = System.Drawing.Graphics.FromImage(f);
                            g2.DrawImageUnscaled(i, 0, 0, f.Width, f.Height);
                            f.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else
                        {
                            Bitmap mBitmap = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics mGraphics = Graphics.FromImage(mBitmap);
                            NetWorkDiagramBlockZoomedOut(mGraphics, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                                Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            mBitmap.Save(Response.OutputStream, ImageFormat.Gif);
                            mGraphics.Dispose();
                        }
                    }
                    else if (what.Equals("NDSummary"))
                    {
                        object sessionLang = Session["lang"];
                        Lang lang = null;
                        if ((sessionLang != null) && (this["lng"].ToLower() == (sessionLang as Lang).Language.ToLower()))
                            lang = sessionLang as Lang;
                        else
                        {
                            string result = this["lng"];
                            Utils.LoadLanguage(ref lang, this, ref result);
                            Session["lang"] = lang;
                        }
                        Point[] NetD = new Point[4];
                        NetD[0] = new Point(36, 0);
                        NetD[1] = new Point(Width - 1, 0);
                        NetD[2] = new Point(Width - 36, Height - 1);
                        NetD[3] = new Point(0, Height - 1);
                        Response.ContentType = "image/gif";
                        if (this.Zoom == 100)
                        {
                            NetWorkDiagramBlock(g, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                            hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)), MyFont,
                             Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                            Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Compl"));
                            i.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else if (this.Zoom < 100)
                        {
                            NetWorkDiagramBlock2(g, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                              Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Compl"), (int)this.Zoom);
                            Bitmap f = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics g2 = System.Drawing.Graphics.FromImage(f);
                            g2.DrawImageUnscaled(i, 0, 0, f.Width, f.Height);
                            f.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else
                        {
                            Bitmap mBitmap = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics mGraphics = Graphics.FromImage(mBitmap);
                            NetWorkDiagramBlockZoomedOut(mGraphics, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                                Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            mBitmap.Save(Response.OutputStream, ImageFormat.Gif);
                            mGraphics.Dispose();
                        }
                    }
                    else if (what.Equals("NDNormalCritical"))
                    {
                        object sessionLang = Session["lang"];
                        Lang lang = null;
                        if ((sessionLang != null) && (this["lng"].ToLower() == (sessionLang as Lang).Language.ToLower()))
                            lang = sessionLang as Lang;
                        else
                        {
                            string result = this["lng"];
                            Utils.LoadLanguage(ref lang, this, ref result);
                            Session["lang"] = lang;
                        }
                        Point[] NetD = new Point[4];
                        NetD[0] = new Point(0, 0);
                        NetD[1] = new Point(Width - 1, 0);
                        NetD[2] = new Point(Width - 1, Height - 1);
                        NetD[3] = new Point(0, Height - 1);
                        Response.ContentType = "image/gif";
                        if (this.Zoom == 100)
                        {
                            NetWorkDiagramBlock(g, NetD, hFore == null ? Color.Red : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(255, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)), MyFont,
                                 Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                              Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"));
                            i.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else if (this.Zoom < 100)
                        {
                            NetWorkDiagramBlock2(g, NetD, hFore == null ? Color.Red : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(255, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                              Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            Bitmap f = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics g2 = System.Drawing.Graphics.FromImage(f);
                            g2.DrawImageUnscaled(i, 0, 0, f.Width, f.Height);
                            f.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else
                        {
                            Bitmap mBitmap = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics mGraphics = Graphics.FromImage(mBitmap);
                            NetWorkDiagramBlockZoomedOut(mGraphics, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                                Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            mBitmap.Save(Response.OutputStream, ImageFormat.Gif);
                            mGraphics.Dispose();
                        }
                    }
                    else if (what.Equals("NDNormal"))
                    {
                        object sessionLang = Session["lang"];
                        Lang lang = null;
                        if ((sessionLang != null) && (this["lng"].ToLower() == (sessionLang as Lang).Language.ToLower()))
                            lang = sessionLang as Lang;
                        else
                        {
                            string result = this["lng"];
                            Utils.LoadLanguage(ref lang, this, ref result);
                            Session["lang"] = lang;
                        }
                        Point[] NetD = new Point[4];
                        NetD[0] = new Point(0, 0);
                        NetD[1] = new Point(Width - 1, 0);
                        NetD[2] = new Point(Width - 1, Height - 1);
                        NetD[3] = new Point(0, Height - 1);
                        Response.ContentType = "image/gif";
                        if (this.Zoom == 100)
                        {
                            NetWorkDiagramBlock(g, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                            hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)), MyFont,
                             Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                            Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"));
                            i.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else if (this.Zoom < 100)
                        {
                            NetWorkDiagramBlock2(g, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                               Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            Bitmap f = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics g2 = System.Drawing.Graphics.FromImage(f);
                            g2.DrawImageUnscaled(i, 0, 0, f.Width, f.Height);
                            f.Save(Response.OutputStream, ImageFormat.Gif);
                        }
                        else
                        {
                            Bitmap mBitmap = new Bitmap((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), g);
                            Graphics mGraphics = Graphics.FromImage(mBitmap);
                            NetWorkDiagramBlockZoomedOut(mGraphics, NetD, hFore == null ? Color.Blue : Color.FromArgb(Convert.ToInt32(hFore)),
                                hBack == null ? Color.FromArgb(212, 255, 255) : Color.FromArgb(Convert.ToInt32(hBack)),
                                Utils.LangValue(lang, "kFRMNetwork_Start"), Utils.LangValue(lang, "kFRMNetwork_ID"), Utils.LangValue(lang, "kFRMNetwork_Finish"),
                                Utils.LangValue(lang, "kFRMNetwork_Dur"), Utils.LangValue(lang, "kFRMNetwork_Res"), (int)this.Zoom);
                            mBitmap.Save(Response.OutputStream, ImageFormat.Gif);
                            mGraphics.Dispose();
                        }
                    }
                    else if (what.Equals("TVCellBackground"))
                    {
                        g.Clear(Color.White);
                        // mPattern is read straight from Request and defaults to 0, so a missing
                        // key does not throw here.
                        int pattern = Request["mPattern"] != null ? int.Parse(Request["mPattern"].ToString()) : 0;
                        Color c1 = color;
                        Color c2 = Color.White;
                        HatchBrush b = ScreenGantt.GetHatchBrush(pattern, ref c1, ref c2);

                        g.FillRectangle(b, 0, 0, Width, Height);

                        // Transparent
                        Response.ContentType = "image/gif";
                        SaveGIFWithNewColorTableColor(i, Response.OutputStream, 256, true, Color.Thistle);
                    }
                    else
                    {
                        g.Clear(Color.Turquoise);
                        Response.ContentType = "image/gif";
                        Resize(i).Save(Response.OutputStream, ImageFormat.Gif);
                    }
                    // Disposes the shared font and whichever Graphics g refers to when the branch
                    // finishes.
                    MyFont.Dispose();
                    g.Dispose();
                }
            }
            catch (Exception exc)
            {
                // Error image: 400×20 with the exception message in red, cut off at the right
                // edge. It goes through the four-argument GIF overload with transparency off.
                Bitmap result = new Bitmap(400, 20);
                Graphics gr = Graphics.FromImage(result);
                gr.DrawString("GenerateImage: " + exc.Message, new Font("Arial", 9), System.Drawing.Brushes.Red, 2, 2);
                Response.ContentType = "image/gif";
                SaveGIFWithNewColorTableColor(result, Response.OutputStream, 256, false);
            }
        }
        
        /// <summary>
        /// Accessor for required parameters. It returns Request[querykey], which searches query
        /// string, form, cookies and server variables, and throws with the key and raw URL when the
        /// value is absent. Page_Load's catch turns that throw into the error image.
        /// </summary>
        public string this[string querykey] 
        {
            get 
            {
                string value = Request[querykey];
                if (value == null)
                    throw new Exception("Query key '" + querykey + "' is missing. The query is: " + Request.RawUrl);
                return value;
            }
        }

        /// <summary>
        /// Draws a full-size network box onto g. It fills and outlines pnts, then lays out four
        /// text rows, each 18*Zoom/100 px high, between side margins of 36*Zoom/100 px. Each Text
        /// argument is a label drawn before the matching Line field. Reads Line*, color, Percent,
        /// Zoom, Width and Height as Page_Load set them.
        /// </summary>
        public void NetWorkDiagramBlock(Graphics g, 
            System.Drawing.Point[] pnts, 
            Color clrLine, 
            Color clrBack, 
            System.Drawing.Font fontLetter, 
            string Text21, 
            string Text22, 
            string Text31, 
            string Text32, 
            string Text41)
        {
            // The fill comes from clrBack. Text in the rows below the name uses the request color
            // field, not clrLine.
            System.Drawing.SolidBrush brushBack = new System.Drawing.SolidBrush(clrBack);
            System.Drawing.SolidBrush brushColor = new System.Drawing.SolidBrush(color);
            System.Drawing.Pen penColor = new System.Drawing.Pen(clrLine);
            System.Drawing.Pen sampleLinePen = new System.Drawing.Pen(clrLine, 1);
            g.FillPolygon(brushBack, pnts);
            g.DrawPolygon(sampleLinePen, pnts);
            System.Drawing.Font boxFont = new System.Drawing.Font("Arial Unicode MS", 9.0f, System.Drawing.FontStyle.Bold);
            int id;
            Velvario.ZENBETRO.Mpp.MPPFile m_file;
            Velvario.ZENBETRO.Mpp.Task m_task;
            try
            {
                // Looks up the task by taskid in the file under Session["MPP"]. Its name becomes
                // Line1, its visible ID Line22, and the "_NumeleResurselor_" text in Line41 is
                // replaced by its resource names. Any failure, including no taskid or no file in
                // session, puts the exception message in Line1 and keeps the query texts for the
                // rest.
                id = int.Parse(Request != null ? this["taskid"] : "");
                m_file = Session["MPP"] as Velvario.ZENBETRO.Mpp.MPPFile;
                m_task = m_file.getTaskByUniqueID(id);
                Line1 = m_task.Name;
                Line22 = m_task.VisibleID.ToString();
                Line41 = Line41.Replace("_NumeleResurselor_", m_task.ResourceNames != null ? m_task.ResourceNames.ToString() : "");
            }
            catch(Exception exc)
            {
                Line1 = exc.Message;
            }
            // At Zoom 100 the rows are 18 px, the margins 36 px, the drawing width is Width and
            // the right-cell indent 10 px.
            float currentEmSize = 18.0f * Zoom / 100;
            float BorderAreaWidth = 36.0f * Zoom / 100;
            float controlhandle = Width * Zoom / 100;
            float groupIndent = 10.0f * Zoom / 100;
            // creates a StringFormat with the default settings.
            StringFormat stringFormatDefault = new StringFormat();
            // Cells are left-aligned, vertically centered and never wrapped. A centered variant is
            // used while the name spans two rows.
            stringFormatDefault.Alignment = StringAlignment.Near;
            stringFormatDefault.LineAlignment = StringAlignment.Center;
            stringFormatDefault.Trimming = StringTrimming.None;
            stringFormatDefault.FormatFlags = StringFormatFlags.NoWrap;
            StringFormat stringFormatCenterCtr = new StringFormat();
            stringFormatCenterCtr.Alignment = StringAlignment.Center;
            stringFormatCenterCtr.LineAlignment = StringAlignment.Center;

            stringFormatCenterCtr.FormatFlags = StringFormatFlags.NoWrap;
            stringFormatDefault.Trimming = StringTrimming.None;

            SolidBrush simplenero = new SolidBrush(color);
            // trebuiesaaparanume is true when Line21 is empty. The name then fills rows 0 and 1,
            // centered, and separators appear only at rows 2 and 3. The row 2 left cell and row 3
            // are also centered, and the row 2 left cell spans the full width.
            bool trebuiesaaparanume = Line21.Length == 0;

            // Horizontal separators sit at multiples of the row height: 18, 36 and 54 px at Zoom
            // 100, or only 36 and 54 when the name spans two rows.
            for (int bor = trebuiesaaparanume ? 2 : 1; bor <= 3; bor++)
                g.DrawLine(penColor, BorderAreaWidth, bor * currentEmSize, Width - BorderAreaWidth, bor * currentEmSize);
            RectangleF rect = new RectangleF(BorderAreaWidth, currentEmSize * 0, controlhandle - 2 * BorderAreaWidth, currentEmSize * (trebuiesaaparanume ? 2 : 1));
            g.DrawString(Line1, boxFont, simplenero, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            // Row 1 splits into two cells. With Width 200 the inner width is 128, so the left cell
            // is 64 px at x 36 and the right cell starts at 110 (36+64+10) with width 54.
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 1, (controlhandle - 2 * BorderAreaWidth) / 2, currentEmSize);
            RectangleF rect2 = new RectangleF(BorderAreaWidth + (controlhandle - 2 * BorderAreaWidth) / 2 + groupIndent, currentEmSize * 1, (controlhandle - 2 * BorderAreaWidth) / 2 - groupIndent, currentEmSize);
            g.DrawString(Text21 + Line21, fontLetter, brushColor, rect, stringFormatDefault);
            g.DrawString(Text22 + Line22, fontLetter, brushColor, rect2, stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 2, (controlhandle - 2 * BorderAreaWidth) / (trebuiesaaparanume ? 1 : 2), currentEmSize);
            rect2 = new RectangleF(BorderAreaWidth + (controlhandle - 2 * BorderAreaWidth) / 2 + groupIndent, currentEmSize * 2, (controlhandle - 2 * BorderAreaWidth) / 2 - groupIndent, currentEmSize);
            g.DrawString(Text31 + Line31, fontLetter, brushColor, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            g.DrawString(Text32 + Line32, fontLetter, brushColor, rect2, stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 3, controlhandle - 2 * BorderAreaWidth, currentEmSize);
            g.DrawString(Text41 + Line41, fontLetter, brushColor, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            // A Percent from 1 to 100 draws a diagonal from (36,0) to (Width-36, Height-1).
            // Exactly 100 adds the opposite diagonal, making a cross.
            if (Percent > 0 && Percent <= 100)
                g.DrawLine(penColor, 36, 0, Width - 36, Height - 1);
            if (Percent == 100)
                g.DrawLine(penColor, 36, Height - 1, Width - 36, 0);

            boxFont.Dispose();
            sampleLinePen.Dispose();
            penColor.Dispose();
            brushColor.Dispose();
            brushBack.Dispose();
        }

        /// <summary>
        /// Variant for Zoom below 100. It draws the box scaled by Zoom/100 into the top-left of g
        /// and picks font sizes by measuring text. The int Zoom parameter hides the float field
        /// inside this method. Side margins are 30 px scaled, instead of 36.
        /// </summary>
        public void NetWorkDiagramBlock2(Graphics g, 
            System.Drawing.Point[] pnts, 
            Color clrLine, 
            Color clrBack, 
            string Text21, 
            string Text22, 
            string Text31, 
            string Text32, 
            string Text41, 
            int Zoom)
        {
            // ClearType grid fitting is switched on below 75 percent.
            if (Zoom < 75)
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            int id;
            Velvario.ZENBETRO.Mpp.MPPFile m_file;
            Velvario.ZENBETRO.Mpp.Task m_task;
            try
            {
                // Same task lookup as the full-size block. A failure leaves the exception message
                // as the box name.
                id = int.Parse(Request != null ? this["taskid"] : "");
                m_file = Session["MPP"] as Velvario.ZENBETRO.Mpp.MPPFile;
                m_task = m_file.getTaskByUniqueID(id);
                Line1 = m_task.Name;
                Line22 = m_task.VisibleID.ToString();
                Line41 = Line41.Replace("_NumeleResurselor_", m_task.ResourceNames != null ? m_task.ResourceNames.ToString() : "");
            }
            catch (Exception exc)
            {
                Line1 = exc.Message;
            }
            // calculate the best size for this display
            Font MyFont = null;
            // Shrinks the regular font from 7 pt in 0.25 steps until "S/" is no taller than 1 plus
            // a quarter of the scaled height, using integer division. Height 80 at Zoom 50 gives
            // 80*50/100/4 = 10, a limit of 11 px. If no size fits, the 2-pt font from the last
            // step is kept.
            for (float i = 7f; i >= 2; i -= 0.25f)
                if (g.MeasureString("S/", MyFont = new Font("Arial Unicode MS", (float)i)).Height <= 1 + Height * Zoom / 100 / 4)
                    break;
            // Outline points are scaled by Zoom, and X is capped at the last scaled column.
            // (200,40) at Zoom 50 with Width 200 becomes (99,20).
            for (int i = 0; i < pnts.Length; i++)
            {
                pnts[i].X = Math.Min(pnts[i].X * Zoom / 100, Width * Zoom / 100 - 1);
                pnts[i].Y = pnts[i].Y * Zoom / 100;
            }
            float maxentrysize = Convert.ToInt32(Math.Ceiling(Math.Max(g.MeasureString(Text21, MyFont).Width, g.MeasureString(Text31, MyFont).Width)));
            float sizeofentry = Convert.ToInt32(Math.Ceiling(Math.Max(g.MeasureString(Text22, MyFont).Width, g.MeasureString(Text32, MyFont).Width)));

            SolidBrush brushBack = new SolidBrush(clrBack);
            // Text is lightened toward gray at small zooms, since each channel is at least
            // 200-3*Zoom. At Zoom 20, black becomes (140,140,140). From Zoom 67 up the floor is 0
            // or below and the color is unchanged.
            SolidBrush brushColor = new SolidBrush(Color.FromArgb(Math.Max(color.R, 200 - 3 * Zoom), Math.Max(color.G, 200 - 3 * Zoom), Math.Max(color.B, 200 - 3 * Zoom)));
            Pen penColor = new Pen(clrLine);
            Pen sampleLinePen = new Pen(clrLine, 1);
            // Draw Blocks
            g.FillPolygon(brushBack, pnts);
            g.DrawPolygon(sampleLinePen, pnts);
            System.Drawing.Font boxFont = null;
            // The bold name font gets the same search, starting from 9 pt, with a limit 2 px
            // taller than the regular font's.
            for (float i = 9; i >= 2; i -= 0.25f)
                if (g.MeasureString("S/", boxFont = new System.Drawing.Font("Arial Unicode MS", (float)i, System.Drawing.FontStyle.Bold)).Height <= 2 + Height * Zoom / 100 / 4)
                    break;
            // Float arithmetic: at Zoom 50, rows are 9 px, margins 15 px and the indent 5 px.
            float currentEmSize = 18 * Zoom / 100f;
            float BorderAreaWidth = 30 * Zoom / 100f;
            float controlhandle = Width * Zoom / 100f;
            float groupIndent = 10.0f * Zoom / 100;
            // creates a StringFormat with the default settings.
            StringFormat stringFormatDefault = new StringFormat();
            stringFormatDefault.Alignment = StringAlignment.Near;
            stringFormatDefault.LineAlignment = StringAlignment.Center;
            StringFormat stringFormatCenterCtr = new StringFormat();
            stringFormatCenterCtr.Alignment = StringAlignment.Center;
            stringFormatCenterCtr.LineAlignment = StringAlignment.Center;

            SolidBrush simplenero = new SolidBrush(color);
            // Draw text inside them
            bool trebuiesaaparanume = Line21.Length == 0;

            // Separators run from the left margin to the scaled width minus the margin.
            for (int bor = trebuiesaaparanume ? 2 : 1; bor <= 3; bor++)
                g.DrawLine(penColor, BorderAreaWidth, bor * currentEmSize, controlhandle - BorderAreaWidth, bor * currentEmSize);
            RectangleF rect = new RectangleF(BorderAreaWidth, currentEmSize * 0, controlhandle - 2 * BorderAreaWidth, currentEmSize * (trebuiesaaparanume ? 2 : 1));
            g.DrawString(Line1, boxFont, simplenero, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 1, (controlhandle - 2 * BorderAreaWidth) / 2, currentEmSize);
            RectangleF rect2 = new RectangleF(BorderAreaWidth + (controlhandle - 2 * BorderAreaWidth) / 2 + groupIndent, currentEmSize * 1, (controlhandle - 2 * BorderAreaWidth) / 2 - groupIndent, currentEmSize);
            g.DrawString(Text21 + Line21, MyFont, brushColor, rect, stringFormatDefault);
            g.DrawString(Text22 + Line22, MyFont, brushColor, rect2, stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 2, (controlhandle - 2 * BorderAreaWidth) / (trebuiesaaparanume ? 1 : 2), currentEmSize);
            rect2 = new RectangleF(BorderAreaWidth + (controlhandle - 2 * BorderAreaWidth) / 2 + groupIndent, currentEmSize * 2, (controlhandle - 2 * BorderAreaWidth) / 2 - groupIndent, currentEmSize);
            g.DrawString(Text31 + Line31, MyFont, brushColor, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            g.DrawString(Text32 + Line32, MyFont, brushColor, rect2, stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 3, controlhandle - 2 * BorderAreaWidth, currentEmSize);
            g.DrawString(Text41 + Line41, MyFont, brushColor, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            // The completion diagonals scale the full-size coordinates with integer math. At Zoom
            // 50 with Width 200 and Height 80 the first runs from (18,0) to (82,39).
            if (Percent > 0 && Percent <= 100)
                g.DrawLine(penColor, 36 * Zoom / 100, 0, (Width - 36) * Zoom / 100, (Height - 1) * Zoom / 100);
            if (Percent == 100)
                g.DrawLine(penColor, 36 * Zoom / 100, (Height - 1) * Zoom / 100, (Width - 36) * Zoom / 100, 0);
            boxFont.Dispose();
            sampleLinePen.Dispose();
            penColor.Dispose();
            brushColor.Dispose();
            brushBack.Dispose();
        }

        /// <summary>
        /// Variant for Zoom above 100. It is called with a Graphics on a bitmap already sized
        /// Width*Zoom/100 by Height*Zoom/100, and fonts grow instead of shrink.
        /// </summary>
        public void NetWorkDiagramBlockZoomedOut(Graphics g,
            System.Drawing.Point[] pnts,
            Color clrLine,
            Color clrBack,
            string Text21,
            string Text22,
            string Text31,
            string Text32,
            string Text41,
            int Zoom)
        {
            int id;
            Velvario.ZENBETRO.Mpp.MPPFile m_file;
            Velvario.ZENBETRO.Mpp.Task m_task;
            try
            {
                // Same task lookup and fallback as the other two block methods.
                id = int.Parse(Request != null ? this["taskid"] : "");
                m_file = Session["MPP"] as Velvario.ZENBETRO.Mpp.MPPFile;
                m_task = m_file.getTaskByUniqueID(id);
                Line1 = m_task.Name;
                Line22 = m_task.VisibleID.ToString();
                Line41 = Line41.Replace("_NumeleResurselor_", m_task.ResourceNames != null ? m_task.ResourceNames.ToString() : "");
            }
            catch (Exception exc)
            {
                Line1 = exc.Message;
            }
            // calculate the best size for this display
            Font MyFont = null;
            // Grows the font from 2 pt in 0.25 steps and stops at the first size whose "S/" height
            // reaches 1 plus a quarter of the scaled height; MyFont keeps that size. If none
            // reaches it, the loop ends at 19.75 pt. Height 80 at Zoom 150 gives 120/4 = 30, a
            // limit of 31 px.
            for (float i = 2f; i < 20; i += 0.25f)
                if (g.MeasureString("S/", MyFont = new Font("Arial Unicode MS", (float)i)).Height >= 1 + Height * Zoom / 100 / 4) { i -= 0.25f; break; }
            for (int i = 0; i < pnts.Length; i++)
            {
                // (200,40) at Zoom 150 with Width 200 becomes (299,60): X is capped at the scaled
                // width minus one.
                pnts[i].X = Math.Min(pnts[i].X * Zoom / 100, Width * Zoom / 100 - 1);
                pnts[i].Y = pnts[i].Y * Zoom / 100;
            }
            float maxentrysize = Convert.ToInt32(Math.Ceiling(Math.Max(g.MeasureString(Text21, MyFont).Width, g.MeasureString(Text31, MyFont).Width)));
            float sizeofentry = Convert.ToInt32(Math.Ceiling(Math.Max(g.MeasureString(Text22, MyFont).Width, g.MeasureString(Text32, MyFont).Width)));

            SolidBrush brushBack = new SolidBrush(clrBack);
            // For every Zoom above 100 the floor 200-3*Zoom is negative, so the request color is
            // used unchanged.
            SolidBrush brushColor = new SolidBrush(System.Drawing.Color.FromArgb(Math.Max(color.R, 200 - 3 * Zoom), Math.Max(color.G, 200 - 3 * Zoom), Math.Max(color.B, 200 - 3 * Zoom)));
            Pen penColor = new Pen(clrLine);
            Pen sampleLinePen = new Pen(clrLine, 1);
            // Draw Blocks
            g.FillPolygon(brushBack, pnts);
            g.DrawPolygon(sampleLinePen, pnts);
            System.Drawing.Font boxFont = null;
            // The bold name font grows the same way, to a limit 2 px taller.
            for (float i = 2f; i < 20; i += 0.25f)
                if (g.MeasureString("S/", boxFont = new System.Drawing.Font("Arial Unicode MS", (float)i, System.Drawing.FontStyle.Bold)).Height >= 2 + Height * Zoom / 100 / 4) { i -= 0.25f; break; }
            // At Zoom 150, rows are 27 px, margins 45 px and the indent 15 px.
            float currentEmSize = 18 * Zoom / 100f;
            float BorderAreaWidth = 30 * Zoom / 100f;
            float controlhandle = Width * Zoom / 100f;
            float groupIndent = 10.0f * Zoom / 100;
            // creates a StringFormat with the default settings.
            StringFormat stringFormatDefault = new StringFormat();
            stringFormatDefault.Alignment = StringAlignment.Near;
            stringFormatDefault.LineAlignment = StringAlignment.Center;
            StringFormat stringFormatCenterCtr = new StringFormat();
            stringFormatCenterCtr.Alignment = StringAlignment.Center;
            stringFormatCenterCtr.LineAlignment = StringAlignment.Center;

            SolidBrush simplenero = new SolidBrush(color);
            // Draw text inside them
            bool trebuiesaaparanume = Line21.Length == 0;

            for (int bor = trebuiesaaparanume ? 2 : 1; bor <= 3; bor++)
                g.DrawLine(penColor, BorderAreaWidth, bor * currentEmSize, controlhandle - BorderAreaWidth, bor * currentEmSize);
            RectangleF rect = new RectangleF(BorderAreaWidth, currentEmSize * 0, controlhandle - 2 * BorderAreaWidth, currentEmSize * (trebuiesaaparanume ? 2 : 1));
            g.DrawString(Line1, boxFont, simplenero, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 1, (controlhandle - 2 * BorderAreaWidth) / 2, currentEmSize);
            RectangleF rect2 = new RectangleF(BorderAreaWidth + (controlhandle - 2 * BorderAreaWidth) / 2 + groupIndent, currentEmSize * 1, (controlhandle - 2 * BorderAreaWidth) / 2 - groupIndent, currentEmSize);
            g.DrawString(Text21 + Line21, MyFont, brushColor, rect, stringFormatDefault);
            g.DrawString(Text22 + Line22, MyFont, brushColor, rect2, stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 2, (controlhandle - 2 * BorderAreaWidth) / (trebuiesaaparanume ? 1 : 2), currentEmSize);
            rect2 = new RectangleF(BorderAreaWidth + (controlhandle - 2 * BorderAreaWidth) / 2 + groupIndent, currentEmSize * 2, (controlhandle - 2 * BorderAreaWidth) / 2 - groupIndent, currentEmSize);
            g.DrawString(Text31 + Line31, MyFont, brushColor, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            g.DrawString(Text32 + Line32, MyFont, brushColor, rect2, stringFormatDefault);
            rect = new RectangleF(BorderAreaWidth, currentEmSize * 3, controlhandle - 2 * BorderAreaWidth, currentEmSize);
            g.DrawString(Text41 + Line41, MyFont, brushColor, rect, trebuiesaaparanume ? stringFormatCenterCtr : stringFormatDefault);
            if (Percent > 0 && Percent <= 100)
                g.DrawLine(penColor, 36 * Zoom / 100, 0, (Width - 36) * Zoom / 100, (Height - 1) * Zoom / 100);
            if (Percent == 100)
                g.DrawLine(penColor, 36 * Zoom / 100, (Height - 1) * Zoom / 100, (Width - 36) * Zoom / 100, 0);
            boxFont.Dispose();
            sampleLinePen.Dispose();
            penColor.Dispose();
            brushColor.Dispose();
            brushBack.Dispose();
        }

        /// <summary>
        /// Returns the image unchanged at Zoom 100. Otherwise it returns a thumbnail scaled by Zoom
        /// percent; Zoom 50 halves each side.
        /// </summary>
        private System.Drawing.Image Resize(System.Drawing.Image b)
        {
            if (this.Zoom == 100) return b;
            return b.GetThumbnailImage((int)(Width * this.Zoom / 100), (int)(Height * this.Zoom / 100), null, IntPtr.Zero);
        }
        /// <summary>
        /// Gets a palette sized for nColors from a temporary 1×1 indexed bitmap. 2 or fewer colors
        /// use 1 bpp, 3 to 16 use 4 bpp, and more use 8 bpp; nColors 0 gives the 1-bpp palette.
        /// </summary>
        protected ColorPalette GetColorPalette(uint nColors)
        {
            // For the palette, we'll steal the palette
            // from an existing Bitmap. We must first determine
            // the appropriate PixelFormat
            PixelFormat fmt = PixelFormat.Format1bppIndexed;
            if (nColors > 2)
            {
                fmt = PixelFormat.Format4bppIndexed;
            }
            if (nColors > 16)
            {
                fmt = PixelFormat.Format8bppIndexed;
            }

            // create a temporary Bitmap and retrieve its palette
            Bitmap tempBitmap = new Bitmap(1, 1, fmt);
            // The palette is read before the temporary bitmap is disposed.
            ColorPalette palette = tempBitmap.Palette;
            tempBitmap.Dispose();

            return palette;
        }
        /// <summary>
        /// Forwards to the five-argument overload with 256 colors and White. Page_Load's error
        /// image uses it with transparency off.
        /// </summary>
        public void SaveGIFWithNewColorTableColor(System.Drawing.Image image, System.IO.Stream stream, uint nColors, bool fTransparent)
        {
            SaveGIFWithNewColorTableColor(image, stream, 256, fTransparent, Color.White);
        }
        /// <summary>
        /// Builds a five-point, downward-pointing pentagon in a size×size box offset to (wherex,
        /// wherey). Size 10 at (100,50) gives (100,50), (110,50), (110,55), (105,60), (100,55). The
        /// legend uses it for the summary bar caps.
        /// </summary>
        public static Point[] PointingDown(int size, int wherex, int wherey)
        {
            System.Drawing.Point[] sensD = new System.Drawing.Point[5] { new System.Drawing.Point(0, 0), new System.Drawing.Point(size, 0), new System.Drawing.Point(size, size / 2), new System.Drawing.Point(size / 2, size), new System.Drawing.Point(0, size / 2) };

            for (int j = 0; j < sensD.Length; j++)
                sensD[j].Offset(wherex, wherey);
            return sensD;
        }

        /// <summary>
        /// Calls InitializeComponent before the base OnInit, which raises the page's Init event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {

        }
    }
}
