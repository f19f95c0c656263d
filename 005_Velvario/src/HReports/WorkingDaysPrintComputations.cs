using System;
using System.Drawing.Printing;

using Velvario.ZENBETRO.Mpp;
using System.Collections;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Velvario.Print;

namespace Velvario.HReports
{
    /// <summary>
    /// Informations nécessaire pour l'impression des Jours Ouvrés
    /// </summary>
    public class WorkingDaysPrintComputations : IDisposable
    {
        private int m_NumberOfColumns = 0;

        /// <summary>
        /// Advanced Preference Information of the Printer
        /// </summary>
        public AdvancedPrintSettings m_AdvancedPrintSettings;

        /// <summary>
        /// Zoom Y
        /// </summary>
        public Point Zoom;


        /// <summary>
        /// Dimension d'une page
        /// </summary>
        public SizeF PageSize;

        /// <summary>
        /// Rapport
        /// </summary>
        public WorkingDays SReport;

        /// <summary>
        /// Liste des Grid contenu dans chaque page
        /// </summary>
        public System.Collections.ArrayList PagesInfo = new System.Collections.ArrayList();

        /// <summary>
        /// Constructeur de la classe permettant d'initialiser les champs indispensable au calcul
        /// </summary>
        /// <param name="_Report">le Rapport a analysé</param>
        /// <param name="_Zoom">niveaux de zoom par rapport a l'a taille reel du rapport</param>
        /// <param name="_AdvancedPrintSettings">information sur l'impression</param>
        /// <param name="_UsefulPageSize">Preference d'impression</param>
        public WorkingDaysPrintComputations(WorkingDays _Report, Point _Zoom, AdvancedPrintSettings _AdvancedPrintSettings, SizeF _UsefulPageSize)
        {
            PageSize = _UsefulPageSize;

            SReport = _Report;

            Zoom = _Zoom;

            m_AdvancedPrintSettings = _AdvancedPrintSettings;         
        }
        /// <summary>
        /// Calcule le nombre de page en fonction du niveau de zoom
        /// </summary>
        public void Compute()
        {
            // These drawing objects are disposed only at the end of Compute; an exception thrown
            // in between leaves them undisposed.
            Bitmap b = new Bitmap(1, 1);
            Graphics wpaintBox = Graphics.FromImage(b);
            StringFormat stringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);


            // Measured once on a 1x1 bitmap surface; the sample string mixes tall capitals and
            // descenders so the height covers a full line, plus 2 units of spacing between rows.
            float TextH = wpaintBox.MeasureString("ifgpqyYjJxW", SReport.fDetailsFont, 1000, stringFormat).Height + 2;
            // Zoom.Y is a percentage: a 20-unit row at zoom 150 becomes 30 units.
            TextH = TextH * Zoom.Y / 100;

            int InitialRow = 0;

            int NbOfRowInCurrentCalendarView = 0;

            ArrayList ArrayOfList = new ArrayList();
            ArrayList ColumnIndex = new ArrayList();
            ArrayList RowPages = new ArrayList();
            ArrayList RowIndex = new ArrayList();

            int ColumnPageIdx = 0;
            int RowPageIdx = 0;

            // Only one column page ever exists, covering column 0; ColumnPageIdx stays at 1.
            ColumnIndex.Add(0);
            ColumnPageIdx++;

            ArrayOfList.Add(ColumnIndex);

            int YOffset = (int)TextH;


            RowIndex = new ArrayList();


            foreach (MPXCalendar Cal in SReport.GetBaseCalendars())
            {

                SReport.FillCalendars(Cal);

                // Each calendar takes its base rows, its exception rows and six more rows; e.g. 7
                // base and 3 exceptions give 16 rows.
                NbOfRowInCurrentCalendarView = SReport.BaseCalendar.Count + SReport.ExceptionsCal.Count + 6;

                for (int i = 0; i < NbOfRowInCurrentCalendarView; i++)
                {
                    // A row only goes on this page if half a row of margin still fits below it;
                    // otherwise a new row-page starts with YOffset at two rows, leaving one row of
                    // space at its top.
                    if (YOffset + TextH + TextH / 2 > PageSize.Height)
                    {
                        YOffset = (int)TextH + (int)TextH;
                        RowPageIdx++;
                        RowPages.Add(RowIndex);
                        RowIndex = new ArrayList();
                        RowIndex.Add(InitialRow + i);
                    }
                    else
                    {
                        YOffset += (int)TextH;
                        RowIndex.Add(InitialRow + i);
                    }
                }

                // Every calendar closes its last page, so calendars never share a row-page and the
                // next one restarts at YOffset 0.
                if (RowIndex.Count > 0)
                {
                    RowPages.Add(RowIndex);
                    RowPageIdx++;
                    YOffset = 0;
                    RowIndex = new ArrayList();
                }

                // Row indexes are global across calendars, so each page's list points into the
                // whole report rather than into one calendar.
                InitialRow += NbOfRowInCurrentCalendarView;
            }

            PagesInfo.Clear();

            for (int i = 0; i < RowPageIdx; i++)
            {
                for (int j = 0; j < ColumnPageIdx; j++)
                {
                    PageInfoSimpleReport PageInfo = new PageInfoSimpleReport();
                    // Pages are numbered from 1 row by row: with 2 columns, row-page 1 column 1
                    // would be page 3.
                    PageInfo.PageIndex = (ColumnPageIdx * i) + j + 1;
                    PageInfo.ColumnIndex = j + 1;
                    PageInfo.GridColumnsIndexes = (ArrayList)ArrayOfList[j];
                    PageInfo.GridRowsIndexes = (ArrayList)RowPages[i];

                    PagesInfo.Add(PageInfo);
                }
            }

            m_NumberOfColumns = ColumnPageIdx;

            wpaintBox.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// Retourne le nombre total de page
        /// </summary>
        public int NumberOfPages
        {
            get
            {
                return PagesInfo.Count;
            }
        }

        /// <summary>
        /// Retourne le nombre de ligne de page necessaire a l'impression
        /// </summary>
        public int NumberOfRows
        {
            get
            {
                // Before Compute runs there are no columns, and this guard avoids a division by
                // zero.
                if (m_NumberOfColumns == 0) return 0;

                // Ceiling division of page count by columns; with one column this equals the
                // number of row-pages.
                return (PagesInfo.Count % m_NumberOfColumns == 0 ? 0 : 1) + (PagesInfo.Count / m_NumberOfColumns);
            }
        }

        /// <summary>
        /// Retourne le nombre de colonne necessaire a l'impression
        /// </summary>
        public int NumberOfColumns
        {
            get
            {
                return m_NumberOfColumns;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// IDisposable
        /// </summary>
        public void Dispose()
        {
           
        }

        #endregion
    }
}
