/*
 * Holds a printed page's place in the page grid, a blank flag and a zoom pair that starts at 100
 * on both axes; ToString puts the page index and the zoom on separate lines.
 */
using System;
using System.Drawing;

namespace Velvario.Reports.NewVisualReports
{
    public abstract class PageInfoBase
    {
        public int PageIndex;
        public int ColumnIndex;
        private bool m_IsBlank;

        public virtual bool IsBlank
        {
            get { return m_IsBlank; }
            set { m_IsBlank = value; }
        }

        public Point Zoom = new Point(100, 100);

        override public String ToString()
        {
            return PageIndex.ToString() + "\n" + Zoom.ToString() + "\n";
        }
    }
}
