/*
 * Describes one printed page of a table report: the elements drawn on it with their offsets, and
 * the grid row and column indexes that fall on that page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Velvario.MPPPCL.Support.Collections;
using Velvario.Reports.NewVisualReports.VisualElements;

namespace Velvario.Reports.NewVisualReports
{
    public class PageInfoVisualTableReport : PageInfoBase, IDisposable
    {
        /// <summary>
        /// Reads the last stored row index, so GridRowsIndexes needs at least one entry before this
        /// is read.
        /// </summary>
        public int LastRowIndex
        {
            get { return (int)GridRowsIndexes[GridRowsIndexes.Count - 1]; }
        }

        public int LastColumnIndex
        {
            get { return (int)GridColumnsIndexes[GridColumnsIndexes.Count - 1]; }
        }

        public readonly List<VisualElementInfo> VisualElements = new List<VisualElementInfo>();

        public ArrayList GridRowsIndexes = new ArrayList();
        public ArrayList GridColumnsIndexes = new ArrayList();

        public void Dispose()
        {
        }

        /// <summary>
        /// Pairs an element with the point on the page where it is drawn.
        /// </summary>
        public class VisualElementInfo
        {
            public VisualElement VisualElement;
            public PointF DrawOffset;

            public VisualElementInfo(VisualElement visualElement, PointF drawOffset)
            {
                VisualElement = visualElement;
                DrawOffset = drawOffset;
            }
        }
    }
}
