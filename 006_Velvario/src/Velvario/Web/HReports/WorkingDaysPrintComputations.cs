/*
 * Splits the Working Days report into printed pages. Compute measures one text row with the
 * report's details font and scales it by the vertical zoom. It then walks every row of every
 * calendar and starts a new page when the next row plus half a row would pass the usable page
 * height. Each calendar begins on a fresh page, and there is only ever one horizontal page column.
 * The page-count properties read what Compute stored, so they are meaningful only after Compute
 * runs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO.Print;
using Velvario.Print;

namespace Velvario.Web.HReports
{
    /// <summary>
    /// Computations of report Working Days
    /// </summary>
    public class WorkingDaysPrintComputations : IDisposable
    {
        /// <summary>
        /// Set only at the end of Compute; it stays zero before that, which makes NumberOfRows
        /// return 0.
        /// </summary>
        private int m_NumberOfColumns;
        public AdvancedPrintSettings m_AdvancedPrintSettings;
        public Point Zoom;
        public Size PageSize;
        public WorkingDays SReport;
        /// <summary>
        /// 
        /// </summary>
        public ArrayList PagesInfo = new ArrayList();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_Report"></param>
        /// <param name="_Zoom"></param>
        /// <param name="_AdvancedPrintSettings"></param>
        /// <param name="_UsefulPageSize"></param>
        public WorkingDaysPrintComputations( WorkingDays _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, Size _UsefulPageSize )
        {
            // The constructor only stores its inputs; no layout happens until Compute is called.
            PageSize = _UsefulPageSize;
            SReport = _Report;
            Zoom = _Zoom;
            m_AdvancedPrintSettings = _AdvancedPrintSettings;
        }
        /// <summary>
        /// 
        /// </summary>
        public void Compute()
        {
            // A 1x1 bitmap exists only to supply a Graphics for MeasureString; both are disposed
            // at the end of Compute.
            Bitmap b = new Bitmap( 1, 1 );
            Graphics g = Graphics.FromImage( b );

            StringFormat f = new StringFormat( StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit );
            // The sample text has tall and descending letters, so the measured height covers a
            // full line.
            SizeF size = g.MeasureString( "ifgpqyYjJxW", SReport.fDetailsFont, 1000, f );

            // size to be declare by Groups
            float rowWidth = size.Height + 2;
            // Zoom.Y is a percentage: a measured height of 14 gives 16, and at 150 % that becomes
            // 24.
            rowWidth = ( rowWidth * Zoom.Y ) / 100.0f;

            int IndexDebutTableauRow = 0;
            int NumberOfCalendarRows = 0;
            int i;
            int NumberOfArrayGridColumnsIndexes = 0;
            int NumberOfArrayGridRowsIndexes = 0;
            ArrayList PagesX = new ArrayList();
            ArrayList CurrentSetX = new ArrayList();
            ArrayList PagesY = new ArrayList();
            ArrayList CurrentSetY = new ArrayList();

            // calculate number of pages
            int currentY = 0;


            // Calculate PagesX
            {
                // The single horizontal page holds grid column 0, so the column count is always 1.
                CurrentSetX.Add( 0 );
                NumberOfArrayGridColumnsIndexes++;
                PagesX.Add( CurrentSetX );
            }


            // Calculate PagesY
            currentY = (int)rowWidth;
            // Y starts one row down because currentY was just set to one row height.
            CurrentSetY = new ArrayList();

            // calculate 1st offset ;
            for ( int JJ = 0; JJ < SReport.mppReportFile.Calendars.Count; JJ++ )
            {
                // Loads BaseCalendar and ExceptionsCal for calendar JJ; the row count on the next
                // line depends on it.
                SReport.FillCalendars( JJ );

                // Six fixed rows are added to the base and exception entries, so each calendar has
                // at least six rows.
                NumberOfCalendarRows = SReport.BaseCalendar.Count + SReport.ExceptionsCal.Count + 6;

                for ( i = 0; i < NumberOfCalendarRows; i++ )
                {
                    // The half row is kept free at the page foot. With rows of 24 and a height of
                    // 500, Y=464 still fits (464+24+12=500), while Y=488 breaks.
                    if ( currentY + rowWidth + ( rowWidth / 2.0f )/*pour pieds de tableaux*/ > PageSize.Height )
                    {
                        // The new page starts two rows down, one for the top row and one for the
                        // row placed on it here.
                        currentY = (int)rowWidth + (int)rowWidth;

                        NumberOfArrayGridRowsIndexes++;
                        PagesY.Add( CurrentSetY );  // remplissage du tableau....

                        CurrentSetY = new ArrayList();
                        // Row indexes run across all calendars, offset by the rows of the earlier
                        // calendars.
                        CurrentSetY.Add( IndexDebutTableauRow + i );
                    }
                    else
                    {
                        currentY += (int)rowWidth;
                        CurrentSetY.Add( IndexDebutTableauRow + i );
                    }
                }

                // remplissage du G.F.
                if ( CurrentSetY.Count > 0 )
                {
                    // Closes the calendar's last page and resets Y to 0, so the next calendar
                    // starts on a new page.
                    PagesY.Add( CurrentSetY );

                    NumberOfArrayGridRowsIndexes++;
                    currentY = 0;
                    CurrentSetY = new ArrayList();
                }
                IndexDebutTableauRow += NumberOfCalendarRows;
            }


            // Clearing lets Compute run again without appending duplicate pages.
            PagesInfo.Clear();

            for ( int YY = 0; YY < NumberOfArrayGridRowsIndexes; YY++ )
            {
                for ( int XX = 0; XX < NumberOfArrayGridColumnsIndexes; XX++ )
                {
                    PageInfoSimpleReport oPage = new PageInfoSimpleReport();
                    // PageIndex is 1-based and row-major; with one column it is simply YY+1.
                    oPage.PageIndex = ( NumberOfArrayGridColumnsIndexes * YY ) + XX + 1;
                    oPage.ColumnIndex = XX + 1;
                    oPage.GridColumnsIndexes = (ArrayList)PagesX[XX];
                    oPage.GridRowsIndexes = (ArrayList)PagesY[YY];
                    PagesInfo.Add( oPage );
                }
            }

            m_NumberOfColumns = NumberOfArrayGridColumnsIndexes;
            g.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int NumberOfPages { get { return PagesInfo.Count; } }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int NumberOfRows
        {
            get
            {
                if ( m_NumberOfColumns == 0 ) return 0;
                // Rounded-up division: 7 pages over 2 columns gives 3+1=4 rows, and 6 pages gives
                // 3.
                return ( ( PagesInfo.Count % m_NumberOfColumns == 0 ) ? 0 : 1 ) + ( PagesInfo.Count / m_NumberOfColumns );
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int NumberOfColumns { get { return m_NumberOfColumns; } }

        #region IDisposable Members

        /// <summary>
        /// 
        /// </summary>
        public void Dispose() { }

        #endregion
    }
}
