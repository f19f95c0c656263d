/*
 * A typed list of TColumn built from a view's table columns that renders the table's header and
 * rows as HTML strings. Every row method hands each column the same index and pixel height, so
 * cells line up. For printing, Print_Start resets a cursor, and repeated NextCollumnsThatFitIn
 * calls hand out page-wide slices of columns until AreColumnsStillToPrint turns false.
 * FillWholePage widens a slice to fill the page.
 */
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;

using Velvario.Web.Print;
using System.Resources;
using Velvario.ZENBETRO.Mpp;
using Velvario.ZENBETRO;


namespace Velvario.Web
{
    public class TColumnCollection :
       System.Collections.CollectionBase
    {
        System.Web.UI.Page m_page;
        MPPFile m_mpp = null;
        ViewData m_CView;

        /// <summary>
        /// Each column counts one pixel more than its width, so columns of 100 and 50 give 152.
        /// </summary>
        public int Width
        {
            get
            {
                int w = 0;
                foreach (TColumn c in List)
                {
                    w += c.Width + 1;
                }
                return w;
            }
        }

        public TColumnCollection()
        {
            m_page = null;
            m_mpp = null;
            m_CView = null;
        }

        public TColumnCollection(System.Web.UI.Page _page, MPPFile _mpp, ViewData _CView)
            : this()
        {
            m_page = _page;
            m_mpp = _mpp;
            m_CView = _CView;

            // Skips null and zero-width columns; first marks only the first added column, and j
            // counts only added columns, so the indices have no gaps.
            if (null != _CView &&
                null != _CView.Table &&
                _CView.Table.Columns != null &&
                _CView.Table.Columns.Count > 0)
            {
                int j = 0; bool first = true;
                foreach (Column column in _CView.Table.Columns)
                {
                    if (column != null &&
                        column.Width > 0)
                    {
                        Add(new TColumn(column, first, _CView, j, m_page));
                        first = false;
                        j++;
                    }
                }
            }
        }

        public TColumn this[int index]
        {
            get { return (TColumn)List[index]; }
            set { List[index] = value; }
        }

        public TColumn Add(TColumn _column)
        {
            List.Add(_column);
            return _column;
        }

        /// <summary>
        /// Header cells are appended in column order with their 0-based index.
        /// </summary>
        public string Titles_ToHtmlString()
        {
            StringBuilder _s = new StringBuilder("");

            int i = 0;
            foreach (TColumn _c in List)
            {
                _c.Title_AppendToHtml(_s, i++);
            }
           return _s.ToString();
        }

        // ----------------------------------------------------------------------------
        public string Data_ToHtmlString_NoTags(int index, Task task)
        {
            // Gives the same cells as Data_ToHtmlString without the surrounding tr element; the
            // row height comes from the task and view and is passed to every cell.
            int TaskHeight = Utils.HeightPixelsForTask(task, m_CView);

            ZENBETRO.util.StringBuilder2 s = new ZENBETRO.util.StringBuilder2();
           
            foreach (TColumn c in List)
            {
                c.Data_AppendToHtml(s.stream, task, index, TaskHeight);
            }

            return s.ToString();
        }

        // ----------------------------------------------------------------------------
        public string Data_ToHtmlString(int index, Task task, bool TaskIsVisible)
        {
            int TaskHeight = Utils.HeightPixelsForTask(task, m_CView);

            ZENBETRO.util.StringBuilder2 s = new ZENBETRO.util.StringBuilder2();
           
            // The row element has id item_ plus the index, the pixel height, display:none when the
            // task is hidden, a grey hover highlight, and both a click handler and a class set to
            // the task's UniqueID.
            s += "<tr id='item_"; s += index;
            s += "' height='"; s += TaskHeight; s += "px'";
            s += TaskIsVisible?"":" style='display:none;'";
            s += " onmouseover=\"HighlightRow( this, '";
            s += "#E8e8E8";
            s += "' );\" onmouseout=\"HighlightRow( this ";
            s += ", 'transparent' );\" "; 
            s += " onclick='SetSelectedTask(";s += task.UniqueID; s += ");' ";
            s += "class='"; s += task.UniqueID; s += "' ";

            s += ">";
            
            foreach (TColumn c in List)
            {
                c.Data_AppendToHtml(s.stream, task, index, TaskHeight);
            }

            s += "</tr>\r\n";

            return s.ToString(); 
        }

        // ---------------------------------------------------------------------------------------------
        // two blank spaces after the Gantt chart - so that 
        // the HTML table looks like the MS Project Tables
        // ---------------------------------------------------------------------------------------------
        public string Data_ToHtmlString(int index, int TaskHeight)
        {
            // A filler row with class -1 and no click handler; its cells come from the overload
            // that takes no task.
            ZENBETRO.util.StringBuilder2 s = new ZENBETRO.util.StringBuilder2();
           
            s += "<tr id='item_"; s += index;
            s += "' height='"; s += TaskHeight; s += "'";
            s += " onmouseover=\"HighlightRow( this, '";
            s += "#E8e8E8";
            s += "' );\" onmouseout=\"HighlightRow( this";
            s += ", 'transparent' );\" "; 
            s += "class='-1' ";

            s += ">";
            
            foreach (TColumn c in List)
            {
                c.Data_AppendToHtml(s.stream, index, TaskHeight);
            }

            s += "</tr>\r\n";

            return s.ToString(); 
        }


        /// <summary>
        /// Must run before the first NextCollumnsThatFitIn so that paging starts at column 0.
        /// </summary>
        public void Print_Start()
        {
            ColumnNextToBePrinted = 0;
        }

        /// <summary>
        /// Returns the next columns that fit one page width, counting each as Width + 1, and moves
        /// ColumnNextToBePrinted past them. A column wider than the page is narrowed in place to
        /// pagewidth - 1 so it fits, so each call takes at least one column while any remain. With
        /// a 300-pixel page and widths 100, 150 and 80, it takes 101 + 151 = 252 and stops, since
        /// the next column would bring the total to 333.
        /// </summary>
        public TColumnCollection NextCollumnsThatFitIn(int pagewidth)
        {
            int padding = 0;
            TColumnCollection subcollection = new TColumnCollection();
            int i = ColumnNextToBePrinted;
            if (i < Count && this[i].Width + 1 > pagewidth)
            {
                this[i].Width = pagewidth - 1;
            }
            while (i < Count && padding + this[i].Width + 1 <= pagewidth)
            {
                padding += this[i].Width + 1;
                subcollection.Add(this[i]);
                i++;
            }

            ColumnNextToBePrinted = i;
            return subcollection;
        }

        /// <summary>
        /// Spreads the gap up to the page width evenly by integer division, so any remainder stays
        /// unused, and a page narrower than Width shrinks every column: 500 pixels over Width 433
        /// with 3 columns adds 22 to each and leaves 1.
        /// </summary>
        public void FillWholePage(int pagewidth)
        {
            if (Count == 0)
                return;

            int width = Width;
            
            int increment = (pagewidth - width) / Count;
            int sum = 0;
            foreach (TColumn c in this)
            {
                c.Width += increment;
                sum += increment;
            }
        }

        public bool AreColumnsStillToPrint
        {
            get 
            {
                return ColumnNextToBePrinted < Count;
            }
        }

        /// <summary>
        /// Index of the first column that NextCollumnsThatFitIn has not yet handed out.
        /// </summary>
        public int ColumnNextToBePrinted;
        public int LastColumnIndexToBePrintedInThisPage;
    }
}
