/*
 * Builds and draws a resource usage histogram for the resource held in the active view's Tag, both
 * on screen and on paged printouts. GenerateVisResAll turns the project's date span into one peak
 * value per calendar day. GenerateVisRes folds those days into one value per drawn column, by day,
 * week, month or year as set by unit.bottomUnitsIndex, and records the highest. GenerateLines
 * picks a gridline scale from that peak. DrawLeft paints the axis labels and legend and DrawRight
 * the bars, while Print repeats these steps on the separate pVisRes and pLines objects so a print
 * run leaves the screen state as it was.
 */
using System;
using System.Collections.Generic;
using Velvario.ZENBETRO.Mpp;
using System.Drawing;
using Velvario.HPV_Solo;
using Screen = Velvario.HPV_Solo.Screens.Common;

namespace Velvario.HPV_Solo.Screens.Resource_Graph
{
    public class ResGraph : IDisposable
    {
        /// <summary>
        /// May be null; the constructor then falls back to today's dates, and GetHSteps and
        /// PrintSize return 100.
        /// </summary>
        MPPFile mFile;

        DateTime startDate;
        DateTime endDate;
        /// <summary>
        /// Supplies the column width, the bottom unit index and the date cursors for screen (hDate,
        /// hDateBottom) and print (pDate, pDateBottom) that the generate and draw methods read.
        /// </summary>
        public Screen.Unit unit;
        DateTime hDate;
        int m_hScroll;
        int pixelStart;
        Point pBackPoint;
        public Screen.Zoom zoom;
        public int hScrollLeft;
        /// <summary>
        /// Setting the scroll position also recomputes pixelStart as columns times unit.width, e.g.
        /// 4 columns of 30 pixels give 120, so unit must already exist.
        /// </summary>
        public int hScroll
        {
            set
            {
                m_hScroll = value;
                
                pixelStart = m_hScroll * unit.width;
            }
            get
            {
                return m_hScroll;
            }
        }
        /// <summary>
        /// The time of day is dropped so the daily entries built in GenerateVisResAll fall on
        /// midnight and can equal the day-by-day dates compared in GenerateVisRes.
        /// </summary>
        public DateTime ProjectHeaderStartDate
        {
            get
            {
                return mFile.ProjectHeader.StartDate.Date;
            }
        }

        /// <summary>
        /// Holds one resource's load: allVal has one entry per calendar day of the project, values
        /// one aggregated entry per drawn column, count the number of columns and peak the highest
        /// entry of values.
        /// </summary>
        class VisRes : IDisposable
        {
            public int count;
            public double peak;
            public double[] values;
            
            public class Info : ICloneable
            {
                public double value;
                public DateTime dateTime = DateTime.MinValue;
                /// <summary>
                /// Copies both fields into a new entry, so the print copy made in Print has its own
                /// entries apart from the screen array.
                /// </summary>
                public object Clone()
                {
                    Info p = new Info();
                    p.value = this.value;
                    p.dateTime = this.dateTime;
                    return p;
                }
            }
            public Info[] allVal;
            public void Dispose()
            {
                values = null;
                allVal = null;
            }
        }
        /// <summary>
        /// Used for the screen; filled by GenerateVisResAll and re-aggregated by GenerateVisRes on
        /// each Generate.
        /// </summary>
        VisRes visRes;
        /// <summary>
        /// Used for printing; Print builds it on the first page of a run from clones of
        /// visRes.allVal.
        /// </summary>
        VisRes pVisRes;

        /// <summary>
        /// Describes the horizontal gridlines: count lines spaced scale apart, maxValue the top
        /// line's value, unitHeight the pixel gap and unitValue the value gap between lines, posVal
        /// each line's position and label. The defaults of 5 lines of 20 put the top line at 100.
        /// </summary>
        public class Lines : IDisposable
        {
            public int count = 5;
            public Info[] posVal;
            public float maxValue = 100;
            public double scale = 20d;
            public double unitHeight;
            public float unitValue;
            /// <summary>
            /// height is the line's y offset from the top of the drawing area and ResMaxUnits the
            /// value labelled beside it.
            /// </summary>
            public class Info : ICloneable
            {
                public float height;
                public float ResMaxUnits;
                public object Clone()
                {
                    Info o = new Info();
                    o.height = height;
                    o.ResMaxUnits = ResMaxUnits;
                    return o;
                }
            }
            public void Dispose()
            {
                posVal = null;
            }
        }
        public Resource res;
        /// <summary>
        /// Screen gridlines, rebuilt by GenerateLines with IsPrinting false.
        /// </summary>
        Lines lines;
        /// <summary>
        /// Print gridlines, built once per print run from the whole-project peak.
        /// </summary>
        Lines pLines;

        string Name = "ResGraph class";
        /// <summary>
        /// Default captions; SetLanguage replaces them with localized text when mFile is set.
        /// </summary>
        string m_Overallocated = "Overallocated:";
        string m_Allocated = "Allocated:";
        string m_PeakUnits = "Peak Units:";
        private Point hPoint = new Point(0, 0);

        /// <summary>
        /// -1 marks that the next Print call starts a new print run; Print sets it to 0 and no code
        /// here sets it back.
        /// </summary>
        public int prevLine = -1;

        System.Drawing.RectangleF textRectangle = new System.Drawing.RectangleF(0, 0, 0, 0);
        Font font = new Font("Arial", 9);
        Font fontOver = new Font("Arial", 9, FontStyle.Bold);
        Brush textBrush = Brushes.Black;
        SolidBrush textBrushOver = new SolidBrush(Color.Red);
        Brush subTextBrush = Brushes.Black;
        Font fontSub = new Font("Arial", 8);
        Pen penRectangle = Pens.Black;
        /// <summary>
        /// Never changed in this class; while true, a 32-pixel strip (13 + 19) at the bottom is
        /// reserved for the per-column value row.
        /// </summary>
        bool peakUnits = true;
        /// <summary>
        /// Set in Generate from res.IsWork(); material values are shown as value × 8, work values
        /// as percent.
        /// </summary>
        bool isMaterial;

        public bool ok;
        public int resStart;
        /// <summary>
        /// True when the active view has no resources besides a possibly unnamed first entry.
        /// </summary>
        public bool isEmpty;

        public ResGraph(MPPFile mFile_ref)
        {
            // mFile is still null at this point, so this call leaves the default captions in
            // place.
            SetLanguage(false);

            mFile = mFile_ref;
            if (mFile == null)
            {
                startDate = System.DateTime.Today;
                endDate = System.DateTime.Today.AddMonths(1);
            }
            else
            {
                startDate = ProjectHeaderStartDate;

                endDate = mFile.ProjectHeader.FinishDate;

                resStart = 0;
                // When the first resource has a null or empty name it is not counted and resStart
                // becomes 1; a list holding only that one entry then gives 1 - 1 = 0 and isEmpty
                // is true.
                if (mFile.ActiveViewData.AllResources.Count > 0)
                {
                    if (((Resource)mFile.ActiveViewData.AllResources[0]).Name != null &&
                        ((Resource)mFile.ActiveViewData.AllResources[0]).Name.CompareTo("") != 0)
                    {
                        resStart = 0;
                    }
                    else
                    {
                        resStart = 1;
                    }
                }
                isEmpty = (mFile.ActiveViewData.AllResources.Count - resStart) <= 0;
            }
            hDate = startDate;
            // The unit is built from the start date, and the zoom object wraps that same unit.
            unit = new Screen.Unit(mFile, startDate, false);
            zoom = new Screen.Zoom(unit);
            pBackPoint = new Point(0, 0);
        }
        public void Generate(int hWidth, int hHeight, bool resChange)
        {
            ok = true;
            try
            {
                // The resource to graph is whatever the active view holds in Tag; a null Tag only
                // rebuilds the default scale with peak 1, which gives 5 lines topped at 100.
                res = (Resource)mFile.ActiveViewData.Tag;
                if (res != null)
                {
                    isMaterial = (!res.IsWork());
                    // Only a resource change rebuilds the daily array; otherwise the existing one
                    // is re-aggregated into columns starting at unit.hDateBottom.
                    if (resChange)
                    {
                        GenerateVisResAll(res);
                    }
                    GenerateVisRes(hWidth, hHeight, unit.hDateBottom,false,1);
                    // visRes stays null until GenerateVisResAll has run, and the previous lines
                    // object is then kept.
                    if (visRes != null)
                    {
                        GenerateLines(hHeight, visRes.peak, false);
                    }
                }
                else
                {
                    GenerateLines(hHeight, 1, false);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Builds a fresh Lines object for the screen or the print run from the drawing height and
        /// the peak value, choosing a step size and line count so the top line is at least the
        /// peak.
        /// </summary>
        private void GenerateLines(int height, double peak, bool IsPrinting)
        {
            try
            {
                Lines lines_ref;
                if (IsPrinting)
                {
                    pLines = new Lines();
                    lines_ref = pLines;
                }
                else
                {
                    lines = new Lines();
                    lines_ref = lines;
                }
                // Takes off the 32-pixel value row; of what remains, 36 pixels above the first
                // gridline are left free, the rest is split between lines.
                if (peakUnits)
                {
                    height -= 13 + 19;
                }
                lines_ref.unitHeight = height - 36;
                // Below 136 pixels the defaults stay, 5 lines of 20 topped at 100, whatever the
                // peak.
                if (height >= 136)
                {
                    // Material values are shown as value × 8, so count is the ceiling of peak × 8
                    // / scale; e.g. peak 3 gives 24 / 20 = 1.2, count 2, scale 20 and a top of 40.
                    // A peak up to 1 keeps count 5 with scale 1.6, a top of 8.
                    if (isMaterial)
                    {
                        if (peak <= 1)
                        {
                            lines_ref.scale = 1.6;
                        }
                        else if (peak <= 20)
                        {
                            lines_ref.count = (int)(peak * 8) / 20; if (lines_ref.count != peak * 8 / 20) lines_ref.count++;
                            lines_ref.scale = 20d;
                        }
                        else if (peak <= 40)
                        {
                            lines_ref.count = (int)(peak * 8) / 50; if (lines_ref.count != peak * 8 / 50) lines_ref.count++;
                            lines_ref.scale = 50d;
                        }
                        else if (peak < 100)
                        {
                            lines_ref.count = (int)(peak * 8) / 100; if (lines_ref.count != peak * 8 / 100) lines_ref.count++;
                            lines_ref.scale = 100d;
                        }
                        else
                        {
                            // For peaks of 100 and more the step is the peak rounded down to
                            // hundreds, e.g. peak 250 gives s 200 and count 2000 / 200 = 10.
                            int s = (100) * ((int)(peak / 100));
                            lines_ref.count = (int)(peak * 8) / s; if (lines_ref.count != peak * 8 / s) lines_ref.count++;
                            lines_ref.scale = s;
                        }
                    }
                    else
                    {
                        // Work peaks are fractions of full time shown as percent; e.g. peak 1.5
                        // falls in the up-to-2 band, 150 / 20 is 7.5, so count rounds up to 8,
                        // scale is 20 and the top is 160%.
                        if (peak <= 1)
                        {
                            lines_ref.count = 5;
                            lines_ref.scale = 20d;
                        }
                        else if (peak <= 2)
                        {
                            lines_ref.count = (int)(peak * 100) / 20; if (lines_ref.count != peak * 100 / 20) lines_ref.count++;
                            lines_ref.scale = 20d;
                        }
                        else if (peak <= 4)
                        {
                            lines_ref.count = (int)(peak * 100) / 50; if (lines_ref.count != peak * 100 / 50) lines_ref.count++;
                            lines_ref.scale = 50d;
                        }
                        else if (peak < 10)
                        {
                            lines_ref.count = (int)(peak * 100) / 100; if (lines_ref.count != peak * 100 / 100) lines_ref.count++;
                            lines_ref.scale = 100d;
                        }
                        else
                        {
                            // From 10 (1000%) up the step is 100 per whole ten of the peak, e.g.
                            // peak 12 gives s 100 and count 1200 / 100 = 12.
                            int s = (100) * ((int)(peak / 10));
                            lines_ref.count = (int)(peak * 100) / s; if (lines_ref.count != peak * 100 / s) lines_ref.count++;
                            lines_ref.scale = s;
                        }
                    }
                }
                // e.g. 232 free pixels over 8 lines give a 29-pixel gap, and maxValue 160 over 8
                // lines gives steps of 20.
                lines_ref.maxValue = (float)(lines_ref.count * lines_ref.scale);
                lines_ref.unitHeight /= lines_ref.count;
                lines_ref.unitValue = lines_ref.maxValue / lines_ref.count;
                lines_ref.posVal = new Lines.Info[lines_ref.count];
                for (int i = 0; i < lines_ref.count; i++)
                {
                    lines_ref.posVal[i] = new Lines.Info();
                    lines_ref.posVal[i].height = 36 + (int)(i * lines_ref.unitHeight);
                    lines_ref.posVal[i].ResMaxUnits = lines_ref.maxValue - i * lines_ref.unitValue;
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Fills values with one entry per column starting at StartDate, each the highest daily
        /// value in that column's period, and sets peak to the highest column. zoom is a percentage
        /// applied to the column width when printing.
        /// </summary>
        public void GenerateVisRes(int width, int height, DateTime StartDate, bool IsPrinting, int zoom)
        {
            try
            {
                // visRes must have been built by GenerateVisResAll even when printing, since the
                // print array is cloned from it.
                if (res == null ||
                    visRes == null)
                {
                    return;
                }
                int unit_width;
                VisRes visRes_ref;
                // Printing fits only whole zoomed columns; the screen adds one more for a partly
                // visible column at the right, e.g. 500 / 30 + 1 = 17.
                if (IsPrinting)
                {
                    unit_width = unit.width * zoom / 100;
                    visRes_ref = pVisRes;
                    visRes_ref.count = width / unit_width;
                }
                else
                {
                    unit_width = unit.width;
                    visRes_ref = visRes;
                    visRes_ref.count = (width / unit.width) + 1;
                }
                DateTime dt = StartDate;

                int periodCount = visRes_ref.count;

                visRes_ref.values = new double[visRes_ref.count];
                visRes_ref.peak = 0;
                // dt moves forward across all columns, so each column starts where the previous
                // one ended.
                for (int i = 0; i < periodCount; i++)
                {
                    int dtUnitsType = unit.bottomUnitsIndex;
                    // Index 3 is one day per column, 2 seven days, 1 the rest of a calendar month
                    // and 0 the rest of a calendar year.
                    switch (dtUnitsType)
                    {
                        case 3:
                            {
                                int ii = 0;
                                visRes_ref.values[i] = 0;
                                // The search restarts at 0 for each column and stops at the first
                                // day not earlier than dt or at the last entry; this relies on
                                // allVal being in ascending date order. A date before the project
                                // start or after its finish finds no equal entry and counts as 0.
                                for (; dt > visRes_ref.allVal[ii].dateTime && ii < visRes_ref.allVal.Length - 1; ii++) ;
                                if (dt == visRes_ref.allVal[ii].dateTime)
                                {
                                    visRes_ref.values[i] = visRes_ref.allVal[ii].value;
                                }
                                if (visRes_ref.peak < visRes_ref.values[i]) visRes_ref.peak = visRes_ref.values[i];
                                dt = dt.AddDays(1);
                            }
                            break;
                        case 2:
                            {
                                int ii = 0;
                                // value keeps the last matched day, so days without an entry do
                                // not lower the column's maximum.
                                double value = 0;
                                visRes_ref.values[i] = 0;
                                for (int j = 0; j < 7; j++)
                                {
                                    for (; dt > visRes_ref.allVal[ii].dateTime && ii < visRes_ref.allVal.Length - 1; ii++) ;
                                    if (dt == visRes_ref.allVal[ii].dateTime)
                                    {
                                        value = visRes_ref.allVal[ii].value;
                                    }
                                    if (visRes_ref.values[i] < value) visRes_ref.values[i] = value;
                                    dt = dt.AddDays(1);
                                }
                                if (visRes_ref.peak < visRes_ref.values[i]) visRes_ref.peak = visRes_ref.values[i];
                            }
                            break;
                        case 1:
                            {
                                int ii = 0;
                                double value = 0;
                                int month = dt.Month;
                                visRes_ref.values[i] = 0;
                                // Runs until dt crosses into the next month, so a column starting
                                // mid-month covers only the rest of that month.
                                do
                                {
                                    for (; dt > visRes_ref.allVal[ii].dateTime && ii < visRes_ref.allVal.Length - 1; ii++) ;
                                    if (dt == visRes_ref.allVal[ii].dateTime)
                                    {
                                        value = visRes_ref.allVal[ii].value;
                                    }
                                    if (visRes_ref.values[i] < value) visRes_ref.values[i] = value;
                                    dt = dt.AddDays(1);
                                } while (dt.Month == month);
                                if (visRes_ref.peak < visRes_ref.values[i]) visRes_ref.peak = visRes_ref.values[i];
                            }
                            break;
                        case 0:
                            {
                                int ii = 0;
                                double value = 0;
                                int year = dt.Year;
                                visRes_ref.values[i] = 0;
                                // Runs until dt crosses into the next year, so a column starting
                                // mid-year covers only the rest of that year.
                                do
                                {
                                    for (; dt > visRes_ref.allVal[ii].dateTime && ii < visRes_ref.allVal.Length - 1; ii++) ;
                                    if (dt == visRes_ref.allVal[ii].dateTime)
                                    {
                                        value = visRes_ref.allVal[ii].value;
                                    }
                                    if (visRes_ref.values[i] < value) visRes_ref.values[i] = value;
                                    dt = dt.AddDays(1);
                                } while (dt.Year == year);
                                if (visRes_ref.peak < visRes_ref.values[i]) visRes_ref.peak = visRes_ref.values[i];
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrown with the method name prepended; Generate and Print both catch it.
                throw new Exception("ResGraph.GenerateVisRes: " + e.Message);
            }
        }
        /// <summary>
        /// Replaces visRes with a daily array covering the project from its start to its finish,
        /// each entry holding the resource's peak allocation for that day or 0 on non-working days.
        /// </summary>
        public void GenerateVisResAll(Resource res)
        {
            try
            {
                if (res == null)
                {
                    return;
                }
                visRes = new VisRes();
                DateTime finishDate = mFile.ProjectHeader.FinishDate;
                // One entry per day, start and finish inclusive; Days drops partial days, e.g. a
                // finish 9 days 17 hours after a midnight start gives 10 entries.
                TimeSpan tSpan = finishDate.Subtract(ProjectHeaderStartDate);
                int nrDays = tSpan.Days;

                visRes.allVal = new VisRes.Info[nrDays + 1];
                int allValIndex;
                for (allValIndex = 0; allValIndex < visRes.allVal.Length; allValIndex++)
                {
                    visRes.allVal[allValIndex] = new VisRes.Info();
                }
                allValIndex = 0;
                // The resource's own calendar wins; the project calendar is used only when it has
                // none.
                MPXCalendar cal = res.ResourceCalendar;
                if (cal == null)
                {
                    cal = res.ParentFile.GetProjectCalendar();
                }
                if (cal == null)
                {
                    // Caught below, so visRes is left allocated with every value 0 and every date
                    // MinValue.
                    throw new Exception("Project's calendar is null.");
                }
                DateTime date1 = this.ProjectHeaderStartDate;
                DateTime date2 = mFile.ProjectHeader.FinishDate;
                for (DateTime tempDate = date1; tempDate <= date2 && allValIndex < visRes.allVal.Length; ++allValIndex, tempDate = tempDate.AddDays(1.0))
                {
                    DateTime d1 = tempDate;
                    DateTime d2 = tempDate.AddDays(1.0);
                    double a = 0.0;
                    // Working days take the interval peak from midnight to the next midnight;
                    // non-working days stay 0.
                    if (cal.isWorkingDate(tempDate))
                        a = res.TPDList.GetIntervalPeak(d1, d2);
                    visRes.allVal[allValIndex].value = a;
                    visRes.allVal[allValIndex].dateTime = tempDate;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the largest daily value over the whole copied print array, not over
        /// the given dates.
        /// </summary>
        double Peak(DateTime startDate, DateTime endDate)
        {
            double peak = 0;
            // Reads pVisRes, so it only works after Print has cloned the daily array.
            for (int i = 0; i < pVisRes.allVal.Length; i++)
            {
                if (peak < pVisRes.allVal[i].value)
                {
                    peak = pVisRes.allVal[i].value;
                }
            }
            return peak;
        }



        /// <summary>
        /// Draws the right pane at the size of the current clip bounds and at the header point kept
        /// in hPoint.
        /// </summary>
        public void DrawRight(Graphics g)
        {
            DrawRightP(g, unit.hDate, hPoint, (int)g.VisibleClipBounds.Width, (int)g.VisibleClipBounds.Height,false);
        }
        private void DrawRightP(Graphics g, DateTime hDate, Point hPoint, int hWidth, int hHeight, bool IsPrinting)
        {
            try
            {
                // Work bars turn pink above the resource's maximum units in percent, 100 when
                // there is no resource.
                double peakValue = 100.0f;
                if (res != null)
                {
                    peakValue = (double)res.MaxUnits.Percent;
                }
                unit.DrawWhiteBackground(g);
                unit.DrawHeader(g, hDate, hPoint, hWidth, hHeight, IsPrinting, peakUnits,mFile.OptionsViewDate);

                if (peakUnits)
                {
                    // Separates the value row at the bottom from the plot.
                    g.DrawLine(Pens.Black, 0, hHeight - 13 - 19, hWidth, hHeight - 13 - 19);
                    if (lines == null)
                    {
                        // Builds a default scale when Generate has not yet created lines.
                        GenerateLines(hHeight, 1, false);
                    }
                    foreach (Lines.Info info in lines.posVal)
                    {
                        // The gridline whose label equals the maximum units is drawn two pixels
                        // thick, e.g. the 100 line for a full-time work resource.
                        if ((int)info.ResMaxUnits == (int)peakValue &&
                            res != null && !isMaterial)
                        {
                            g.DrawLine(Pens.Black, 0, info.height, g.VisibleClipBounds.Width, info.height);
                            g.DrawLine(Pens.Black, 0, info.height - 1, g.VisibleClipBounds.Width, info.height - 1);
                        }
                        else
                        {
                            g.DrawLine(Pens.Black, 0, info.height, g.VisibleClipBounds.Width, info.height);
                        }
                    }
                }
                // Without a resource only the column separators of the value row are drawn.
                if (res == null)
                {
                    for (int i = 0; i < hWidth / unit.width + 1; i++)
                    {
                        g.DrawLine(Pens.Black,
                              (i + 1) * unit.width, hHeight - 32,
                              (i + 1) * unit.width, hHeight);
                    }
                    return;
                }
                if (visRes != null && !isEmpty)
                {
                    for (int i = 0; i < visRes.count; i++)
                    {
                        g.DrawLine(Pens.Black,
                            (i + 1) * unit.width, hHeight - 32,
                            (i + 1) * unit.width, hHeight);

                        if (!isMaterial)
                        {
                            if (visRes.values[i] > 0)
                            {
                                Rectangle rect = new Rectangle(0, 0, 0, 0);
                                double value = visRes.values[i];
                                // Plot height is the space between the 36-pixel top margin and the
                                // 32-pixel value row.
                                int hHeight1 = hHeight - (13 + 19) - 36;

                                rect.X = i * unit.width + 2;
                                rect.Width = unit.width - 4;
                                double res1 = Math.Round(visRes.values[i] * 100);
                                string resString = res1.ToString() + "%";
                                g.DrawString(resString,
                                      fontSub, textBrush,
                                      i * unit.width + 5,
                                      hHeight - 11 - 19);
                                // e.g. plot 232, maxValue 160, maxUnits 100 and value 1.5 give a
                                // blue part of 232 × 100 / 160 = 145 pixels at y 122 and a pink
                                // part of 72 pixels stacked above it at y 50.
                                if (value * 100 > peakValue)
                                {
                                    rect.Height = (int)(hHeight1 * peakValue / lines.maxValue);
                                    rect.Y = 36 + hHeight1 - rect.Height - 1;
                                    g.FillRectangle(Brushes.CornflowerBlue, rect);
                                    g.DrawRectangle(Pens.Blue, rect);
                                    rect.Height = (int)(hHeight1 * (value * 100 - peakValue) / lines.maxValue);
                                    rect.Y -= rect.Height;
                                    g.FillRectangle(Brushes.Pink, rect);
                                    g.DrawRectangle(Pens.Red, rect);
                                }
                                else
                                {
                                    rect.Height = (int)(hHeight1 * (value * 100) / lines.maxValue);
                                    rect.Y = 36 + hHeight1 - rect.Height - 1;
                                    g.FillRectangle(Brushes.CornflowerBlue, rect);
                                    g.DrawRectangle(Pens.Blue, rect);
                                }
                            }
                        }
                        else
                        {
                            Rectangle rect = new Rectangle(0, 0, 0, 0);
                            double value = visRes.values[i];
                            // Pixels per unit of value × 8; e.g. plot 232, maxValue 40 and value 3
                            // give 232 × 8 / 40 × 3 = 139 pixels.
                            double height = hHeight - 36 - (13 + 19);
                            height = height * 8 / lines.maxValue;

                            rect.X = i * unit.width + 2;
                            rect.Width = unit.width - 4;
                            g.DrawString(Math.Round(visRes.values[i] * 8).ToString(),
                                  fontSub, textBrush,
                                  i * unit.width + 5,
                                  hHeight - 11 - 19);
                            rect.Y = hHeight - (13 + 19) - (int)(height * value) - 1;
                            rect.Height = (int)(height * value);
                            g.FillRectangle(Brushes.CornflowerBlue, rect);
                            g.DrawRectangle(Pens.Blue, rect);
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }


    
        #region Left Pane draw



        /// <summary>
        /// Paints the left pane: the Peak Units caption, the gridline labels with short ticks at
        /// the right edge, and, when the pane is at least 210 pixels wide, a framed legend with the
        /// resource name and the allocation colors.
        /// </summary>
        public void DrawLeft(Graphics g)
        {
            try
            {
                RectangleF rect = g.VisibleClipBounds;
                int hWidth = (int)rect.Width;
                g.Clear(Color.White);
                if (peakUnits)
                {
                    g.DrawString(m_PeakUnits, fontSub, subTextBrush, g.VisibleClipBounds.Width - g.MeasureString(m_PeakUnits, fontSub).Width - 5, g.VisibleClipBounds.Height - (13 + 19));
                }
                if (res == null)
                {
                    return;
                }

                // Labels sit 6 pixels above each line so they are roughly centered on it; lines
                // must already exist or the catch below ends the drawing.
                foreach (Lines.Info info in lines.posVal)
                {
                    if (isMaterial)
                    {
                        g.DrawString(info.ResMaxUnits.ToString(), fontSub, subTextBrush, g.VisibleClipBounds.Width - 35, info.height - 6);
                    }
                    else
                    {
                        g.DrawString(info.ResMaxUnits.ToString() + "%", fontSub, subTextBrush, g.VisibleClipBounds.Width - 35, info.height - 6);
                    }
                    g.DrawLine(Pens.Black, g.VisibleClipBounds.Width - 5, info.height, g.VisibleClipBounds.Width, info.height);
                }
                if (hWidth >= 210)
                {
                    textRectangle.X = 20;
                    textRectangle.Y = g.VisibleClipBounds.Height / 2f - 40;
                    textRectangle.Width = 145;
                    textRectangle.Height = 14;

                    if (!isEmpty)
                    {
                        // Overallocated work resources are named in bold red.
                        if (res.Overallocated.Bool && !isMaterial)
                        {
                            g.DrawString(res.Name, fontOver, textBrushOver, textRectangle);
                        }
                        else
                        {
                            g.DrawString(res.Name, font, textBrush, textRectangle);
                        }
                    }
                    // The name box grows into a frame 5 pixels outside the name, and two black
                    // 5-pixel strips along its right and bottom edges act as a shadow.
                    textRectangle.X -= 5;
                    textRectangle.Y -= 5;
                    textRectangle.Width += 5;
                    textRectangle.Height += 65;
                    g.DrawRectangle(penRectangle, textRectangle.X, textRectangle.Y,
                        textRectangle.Width, textRectangle.Height);
                    g.FillRectangle(Brushes.Black,
                        textRectangle.X + textRectangle.Width,
                        textRectangle.Y + 5,
                        5,
                        textRectangle.Height);
                    g.FillRectangle(Brushes.Black,
                        textRectangle.X + 5,
                        textRectangle.Y + textRectangle.Height,
                        textRectangle.Width,
                        5);
                    g.DrawString(m_Overallocated, fontSub, subTextBrush, 30, textRectangle.Y + 30);
                    g.DrawString(m_Allocated, fontSub, subTextBrush, 30, textRectangle.Y + 55);
                    g.FillRectangle(Brushes.LightPink, 120, textRectangle.Y + 30, 35, 15);
                    g.FillRectangle(Brushes.CornflowerBlue, 120, textRectangle.Y + 55, 35, 15);
                    g.DrawRectangle(Pens.Red, 120, textRectangle.Y + 30, 35, 15);
                    g.DrawRectangle(Pens.Blue, 120, textRectangle.Y + 55, 35, 15);
                    // The material label is drawn turned a quarter turn counterclockwise at the
                    // frame's right edge; ResetTransform undoes the move and turn so later drawing
                    // on g is not shifted.
                    g.TranslateTransform(175, textRectangle.Y + 78);
                    g.RotateTransform(-90);
                    g.DrawString(res.MaterialLabel, fontSub, textBrush, 0, 0);
                    g.ResetTransform();
                }
            }
            catch (Exception e)
            {

            }
        }
        #endregion




        /// <summary>
        /// Draws the print legend near the bottom of the page area: the resource name, then the
        /// Overallocated and Allocated captions with their swatches, moving one rectangle to the
        /// right. These captions are fixed text, not the localized fields.
        /// </summary>
        private void PDrawLegend(Graphics g, Point startPoint, int height)
        {
            Rectangle tempRect = new Rectangle(0, 0, 0, 0);
            tempRect.X = startPoint.X + 120;
            tempRect.Y = startPoint.Y + height - 20;
            tempRect.Width = 120;
            tempRect.Height = 20;

            if (res.Overallocated.Bool && !isMaterial)
            {
                g.DrawString(res.Name, fontOver, textBrushOver, tempRect);
            }
            else
            {
                g.DrawString(res.Name, font, textBrush, tempRect);
            }
            tempRect.Y += 2;
            tempRect.X += tempRect.Width + 20;
            g.DrawString("Overallocated:", fontSub, subTextBrush, tempRect);
            tempRect.X += 80;
            tempRect.Y -= 5;
            g.FillRectangle(Brushes.LightPink, tempRect);
            // The outline is inset one pixel on each side so it sits inside the fill, then the
            // width is restored before moving on.
            tempRect.X += 1; tempRect.Width -= 2;
            g.DrawRectangle(Pens.Red, tempRect);
            tempRect.X -= 1; tempRect.Width += 2;
            tempRect.Y += 5;
            tempRect.X += tempRect.Width + 20;
            g.DrawString("Allocated:", fontSub, subTextBrush, tempRect);
            tempRect.X += 60;
            tempRect.Y -= 5;
            g.FillRectangle(Brushes.CornflowerBlue, tempRect);
            tempRect.X += 1; tempRect.Width -= 2;
            g.DrawRectangle(Pens.Blue, tempRect);
        }
        /// <summary>
        /// Centers a title at the top: the project tab text, or the file name without its folder
        /// when the tab text equals that name minus its last four characters; a gray rule follows
        /// 30 pixels down.
        /// </summary>
        private void PDrawName(Graphics g, Point startPoint, int width)
        {
            string matFileName = mFile.ProjectHeader.ProjectTab;
            string fileName = mFile.mFileName;
            int ind = fileName.LastIndexOf('\\');
            if (ind >= 0) fileName = fileName.Remove(0, ind + 1);
            if (fileName.Length >= 4 && matFileName == fileName.Substring(0, fileName.Length - 4)) matFileName = fileName;
            SizeF size = g.MeasureString(matFileName, font);
            int sWidth = (int)size.Width;
            g.DrawString(matFileName, font, Brushes.Black, startPoint.X + (width - sWidth) / 2, startPoint.Y + 7);
            g.DrawLine(Pens.Gray, startPoint.X, startPoint.Y + 30, startPoint.X + width, startPoint.Y + 30);
        }
        /// <summary>
        /// Draws the print gridlines from 95 pixels right of startPoint to width, with their labels
        /// at the left; the offsets net out to startPoint.Y + info.height + 4. The line labelled
        /// 100 is drawn twice, one pixel apart.
        /// </summary>
        private void PDrawLines(Graphics g, Point startPoint, int width)
        {
            startPoint.Y -= 30;
            foreach (Lines.Info info in pLines.posVal)
            {
                if (info.ResMaxUnits == 100 &&
                    res != null && !isMaterial)
                {
                    g.DrawLine(Pens.Black, startPoint.X + 95, startPoint.Y + 30 + 35 + info.height - 31, startPoint.X + width, startPoint.Y + 30 + 35 + info.height - 31);
                    g.DrawLine(Pens.Black, startPoint.X + 95, startPoint.Y + 30 + 35 + info.height + 1 - 31, startPoint.X + width, startPoint.Y + 30 + 35 + info.height + 1 - 31);
                }
                else
                {
                    g.DrawLine(Pens.Black, startPoint.X + 95, startPoint.Y + 30 + 35 + info.height - 31, startPoint.X + width, startPoint.Y + 30 + 35 + info.height - 31);
                }
                if (isMaterial)
                {
                    g.DrawString(info.ResMaxUnits.ToString(), fontSub, subTextBrush, startPoint.X + 40, startPoint.Y + 30 + 35 + info.height - 31 - 6);
                }
                else
                {
                    g.DrawString(info.ResMaxUnits.ToString() + "%", fontSub, subTextBrush, startPoint.X + 30, startPoint.Y + 30 + 35 + info.height - 31 - 6);
                }
            }
        }
        /// <summary>
        /// Draws the value row under the print chart: one label per pVisRes column in a 16-pixel
        /// cell of the zoomed width, each followed by a separator line. Work values are shown as
        /// percent, material values × 8.
        /// </summary>
        private void PDrawPeakUnits(Graphics g, Point startPoint, int width, int height, int zoom)
        {
            int unit_width = unit.width * zoom / 100;
            startPoint.Y += height - 1;
            Rectangle rect = new Rectangle(startPoint.X, startPoint.Y + 1, unit_width, 16);
            g.DrawLine(Pens.Black, startPoint.X, startPoint.Y, startPoint.X + width, startPoint.Y);

            for (int i = 0; i < pVisRes.count; i++)
            {
                rect.X += 2;
                rect.Y += 1;
                if (!isMaterial)
                {
                    g.DrawString(Math.Round(pVisRes.values[i] * 100).ToString() + "%", fontSub, textBrush, rect);
                }
                else
                {
                    g.DrawString(Math.Round(pVisRes.values[i] * 8).ToString(), fontSub, textBrush, rect);
                }
                // After the 2-pixel inset the cell moves by width - 2, so each step is exactly one
                // zoomed column.
                rect.X += rect.Width - 2; rect.Y -= 1;
                g.DrawLine(Pens.Black, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
            }
        }
        /// <summary>
        /// Draws print bars from pVisRes against pLines and reports in IsPageBlank whether any bar
        /// taller than one pixel falls inside the page rectangle.
        /// </summary>
        private void PDrawBars(Graphics g, Point startPoint, int pHeight, int pWidth, int zoom,out bool IsPageBlank)
        {
            VisRes visRes_ref = pVisRes;
            Lines lines_ref = pLines;
            pHeight += 10;
            startPoint.Y += 13 + 8;
            int unit_width = unit.width * zoom / 100;
            IsPageBlank = true;
            Rectangle pageRect = new Rectangle(startPoint.X,startPoint.Y,pWidth,pHeight);
            for (int i = 0; i < visRes_ref.count; i++)
            {
                if (!isMaterial)
                {
                    if (visRes_ref.values[i] > 0)
                    {
                        Rectangle rect = new Rectangle(0, 0, 0, 0);
                        double value = visRes_ref.values[i];
                        double heightd = pHeight - 36 - 16;
                        // Pixels per unit of value, where value 1 means 100%; e.g. a 200-pixel
                        // plot and maxValue 160 give 125.
                        heightd = heightd * 100 / lines_ref.maxValue;

                        rect.X = i * unit_width + 2 + startPoint.X;
                        rect.Width = unit_width - 4;
                        // Above 1 the part beyond 100% is drawn pink and the rest blue; the split
                        // is at a fixed 100% here, not at the resource's maximum units.
                        if (value > 1)
                        {
                            rect.Y = pHeight - (13 + 19) - (int)(heightd * value) - 1 + startPoint.Y;
                            rect.Height = (int)(heightd * (value - 1));
                            g.FillRectangle(Brushes.Pink, rect);
                            g.DrawRectangle(Pens.Red, rect);
                            value = 1;
                        }
                        rect.Y = pHeight - (13 + 19) - (int)(heightd * value) - 1 + startPoint.Y;
                        rect.Height = (int)(heightd * value);
                        g.FillRectangle(Brushes.CornflowerBlue, rect);
                        g.DrawRectangle(Pens.Blue, rect);
                        if (rect.Height > 1)
                        {
                            if (IsPageBlank && pageRect.IntersectsWith(rect))
                            {
                                IsPageBlank = false;
                            }
                        }
                    }
                }
                else
                {
                    Rectangle rect = new Rectangle(0, 0, 0, 0);
                    double value = visRes_ref.values[i];
                    double heightd = pHeight - 36 - 16;
                    heightd = heightd * 8 / lines_ref.maxValue;

                    rect.X = i * unit_width + 2 + startPoint.X;
                    rect.Width = unit_width - 4;
                    rect.Y = pHeight - (13 + 19) - (int)(heightd * value) - 1 + startPoint.Y;
                    rect.Height = (int)(heightd * value);
                    g.FillRectangle(Brushes.CornflowerBlue, rect);
                    g.DrawRectangle(Pens.Blue, rect);
                    if (rect.Height > 1)
                    {
                        if (IsPageBlank && pageRect.IntersectsWith(rect))
                        {
                            IsPageBlank = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws one printed page and tells whether another follows. A run starts when prevLine is
        /// -1: the date cursor is set to startDate, the daily array is cloned into pVisRes and the
        /// print scale is built from its overall peak. Each page covers pWidth pixels and
        /// pDateBottom moves on by that width afterwards, so calls must come in page order.
        /// </summary>
        public bool Print(Graphics g, DateTime startDate, DateTime endDate, Point startPoint, int width, int height, int zoom,out bool IsPageBlank)
        {
            IsPageBlank = true;
            try
            {
                if (res != null)
                {
                    unit.pZoom = zoom;
                    // 100 pixels at the left are kept for labels; the height loses the header,
                    // legend and value rows.
                    int pWidth = width - 100;
                    int pHeight = height - 30 - 27 - 16;
                    Point pPoint = new Point(0, 0);
                    DateTime tempDate = endDate;
                    // endDate is snapped to unit boundaries for a page of pWidth divided by the
                    // zoomed column width; tempDate keeps the caller's value for the last-page
                    // count.
                    endDate = unit.NormalizeEndDate(startDate, endDate, pWidth / (unit.width * zoom / 100));
                    startPoint.X += 1;
                    pPoint.X = startPoint.X + 101;
                    pPoint.Y = startPoint.Y + 1;
                    if (prevLine == -1)
                    {
                        prevLine = 0;
                        unit.pDate = startDate;
                        unit.SetPDateBottom(false);
                        unit.SetPDateTop();
                        pVisRes = new VisRes();
                        pVisRes.allVal = new VisRes.Info[visRes.allVal.Length];
                        for (int i = 0; i < pVisRes.allVal.Length; i++)
                        {
                            pVisRes.allVal[i] = (VisRes.Info)visRes.allVal[i].Clone();
                        }
                        GenerateLines(pHeight + 26, Peak(startDate, endDate), true);
                    }
                    string debugToString = "no";
                    DateTime opDate = unit.pDateBottom;
                  
                    // A trial advance: if one page width passes endDate this is the last page, and
                    // zoom is recomputed so the remaining units fill it, e.g. 700 pixels, width 50
                    // and 10 units give 140; it never goes below 10.
                    unit.AddPDateBottom(pWidth);
                    if (unit.IsOver(endDate))
                    {
                        int nrUnits = System.Math.Max(1, unit.GetDistanceInUnits(opDate, tempDate));
                        zoom = (pWidth * 100) / (unit.width * nrUnits);
                        zoom = System.Math.Max(10, zoom);
                        debugToString = "yes " + zoom +
                            " | s=" + startDate + " | e=" + endDate + " | opD=" + opDate + " | pD=" + unit.pDateBottom + "\n" +
                            " nr_units=" + nrUnits + " unit.width=" + unit.width;
                        unit.pZoom = zoom;
                    }
                    // The cursor is put back so this page is generated and drawn from its own
                    // start.
                    unit.pDateBottom = opDate;
                    GenerateVisRes(pWidth, pHeight, unit.pDateBottom,true,zoom);
                    pVisRes.peak = Peak(startDate, endDate);
                    PDrawLegend(g, startPoint, height);

                    unit.DrawHeader(g, unit.pDate, pPoint, pWidth, pHeight + 15, true, peakUnits,mFile.OptionsViewDate);
                    g.DrawLine(Pens.Black, pPoint.X, pPoint.Y, pPoint.X, pPoint.Y + pHeight + 16);
                    g.DrawLine(Pens.Black, pPoint.X, pPoint.Y + pHeight + 16, pPoint.X + pWidth, pPoint.Y + pHeight + 16);
                    StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip);
                    format.Trimming = StringTrimming.Word;
                    SizeF tempSize = g.MeasureString(m_PeakUnits, fontSub, 140, format);
                    g.DrawString(m_PeakUnits, font, Brushes.Black,
                        new RectangleF(startPoint.X + 2, pPoint.Y + pHeight, tempSize.Width, tempSize.Height + 30),
                        format);


                    PDrawLines(g, startPoint, width);
                    PDrawPeakUnits(g, pPoint, pWidth, pHeight,zoom);
                    PDrawBars(g, pPoint, pHeight, pWidth, zoom, out IsPageBlank);

                    // Moves the cursor to the next page's start, then paints white over a
                    // 100-pixel strip right of the page and a 99 × 34 area below its top.
                    unit.AddPDateBottom(pWidth);
                    unit.SetPDateTop();
                    g.FillRectangle(Brushes.White, startPoint.X + width + 1, startPoint.Y, 100, height);
                    g.FillRectangle(Brushes.White, startPoint.X, startPoint.Y + 31, 99, 34);
                    unit.pZoom = 100;
                    // True only when the page did not reach endDate and the last-page zoom branch
                    // did not run; a null res or any exception returns false.
                    return !unit.IsOver(endDate) && debugToString == "no";
                }
            }
            catch
            {

            }
            return false;
        } 




        /// <summary>
        /// Counts scroll steps: the project's length in bottom units plus 3, minus the columns that
        /// fit in sWidth, with months taken as 30 days and years as 365. E.g. 100 days, day columns
        /// 25 wide and a 500-pixel view give 103 - 20 = 83; a short project can give a negative
        /// result.
        /// </summary>
        public int GetHSteps(int sWidth)
        {
            if (mFile == null)
            {
                return 100;
            }
            DateTime et = mFile.ProjectHeader.FinishDate;
            TimeSpan tSpan = et.Subtract(ProjectHeaderStartDate);
            int dtUnitsType = unit.bottomUnitsIndex;
            switch (dtUnitsType)
            {
                case 3:
                    return tSpan.Days + 3 - sWidth / unit.width;
                case 2:
                    return tSpan.Days / 7 + 3 - sWidth / unit.width;
                case 1:
                    return tSpan.Days / 30 + 3 - sWidth / unit.width;
                case 0:
                    return tSpan.Days / 365 + 3 - sWidth / unit.width;
            }
            return 100;
        }
        /// <summary>
        /// The same unit count as GetHSteps times the column width, giving the chart's full width
        /// in pixels; e.g. 100 days at 25 pixels give 2575.
        /// </summary>
        public int PrintSize()
        {
            if (mFile == null)
            {
                return 100;
            }
            DateTime et = mFile.ProjectHeader.FinishDate;
            TimeSpan tSpan = et.Subtract(ProjectHeaderStartDate);
            int dtUnitsType = unit.bottomUnitsIndex;
            switch (dtUnitsType)
            {
                case 3:
                    return (tSpan.Days + 3) * unit.width;
                case 2:
                    return (tSpan.Days / 7 + 3) * unit.width;
                case 1:
                    return (tSpan.Days / 30 + 3) * unit.width;
                case 0:
                    return (tSpan.Days / 365 + 3) * unit.width;
            }
            return 100;
        }
        /// <summary>
        /// Replaces the three captions with localized strings from mFile.Lang; ByPass is not read.
        /// </summary>
        public void SetLanguage(bool ByPass)
        {
            if (mFile != null)
            {
                m_Overallocated = mFile.Lang.ValueForKey("kFRMResGraph_Overalloc");
                m_Allocated = mFile.Lang.ValueForKey("kFRMResGraph_Alloc");
                m_PeakUnits = mFile.Lang.ValueForKey("kFRMResGraph_PeakUnits");
            }
        }
        /// <summary>
        /// Clears the gridline arrays of both the screen and the print scale, where they exist.
        /// </summary>
        public void Dispose()
        {
            if (lines != null)            
            { 
                lines.Dispose();
            }
            if (pLines != null)
            {
                pLines.Dispose();
            }
        }
    }
}
