/*
 * Wraps each column of a table as a report-grid header column and draws its title. RColumn sets
 * its alignment from the resource or task flag and the field type, and scales its width. It takes
 * its title from the column, the shared title tables or an image, and draws it with the font
 * shrunk to fit the zoomed height. RColumnsCollection builds one RColumn per table column, with
 * the first marked Fixed, and pushes its Height to every column. Its Remove and RemoveAt also
 * change the table, while Move reorders only the list.
 */
using System;
using System.Drawing;

using Velvario.ZENBETRO.Mpp;
using System.Collections;

using System.ComponentModel;
using System.Windows.Forms;

namespace Velvario.HReports
{
    public class RColumn : IDisposable
    {
        public RGridControl ParentGrid;
        public ArrayList Cells = new ArrayList();

        /// <summary>
        /// Shared by all instances and filled once by the static constructor, only when Global.lang
        /// is set; while null, SetTitle never looks titles up.
        /// </summary>
        public static ColumnTitles mColumnTitles = null;

        public Column mColumn;
        public string Title = "";

        Font mFont;
        Color mColor;
        StringFormat mFormat;

        /// <summary>
        /// SetTitle casts this value minus one to StringAlignment, so 1 gives Near and 3 gives Far.
        /// </summary>
        int _AlignTitle = 1;// Left
        public int AlignTitle
        {
            get
            {
                return _AlignTitle;
            }
            set
            {
                _AlignTitle = value;
            }
        }

        int _AlignData;// Left
        public int AlignData
        {
            get
            {
                return _AlignData;
            }
            set
            {
                _AlignData = value;
            }
        }

        int _FieldType;
        public int FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                _FieldType = value;
            }
        }

        /// <summary>
        /// Converts column width units to pixels and sets the text-width cap: 128 * 6.3 = 806.4,
        /// truncated to 806.
        /// </summary>
        public static double WidthMultiplier = 6.3;
        float _Width;
        public float Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }
        public bool Fixed = false;

        int _TextWidth = 0;
        public int TextWidth
        {
            get
            {
                // Cells are skipped until the first one whose row is in ParentGrid.TRows; from
                // then on every cell counts. Of those, only cells in visible rows set the widest
                // text.
                _TextWidth = 0;
                bool First = true;
                foreach (RCell cell in Cells)
                {
                    if (!First || ParentGrid.TRows.IndexOf(cell.PRow) != -1)
                    {
                        First = false;
                        if (cell.PRow.Visible && _TextWidth < cell.TextWidth)
                            _TextWidth = cell.TextWidth;
                    }
                }
                // The title width plus a 5-pixel margin is the minimum, so a column is never
                // narrower than its header.
                int Titlewidth = ((int)RCell.GraphicsForMeasurement.MeasureString(Title, mFont).Width) + 5;

                if (_TextWidth < Titlewidth)
                    _TextWidth = Titlewidth;

                if (_TextWidth > 128 * WidthMultiplier)
                    _TextWidth = (int)(128 * WidthMultiplier);

                return _TextWidth;
            }
        }


        public float Height;
        public ClassType ColumnType;

        public bool TextWrapping
        {
            get
            {
                return mColumn.TextWrapping;
            }
        }

        public bool _Selected = false;
        public bool Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                _Selected = false;
            }
        }

        public int BestFit;

        static RColumn()
        {
            if (Global.lang != null)
                mColumnTitles = Global.Column_Titles;
        }

        /// <summary>
        /// Resource columns of field type 1 and task columns of field type 14 align left (1); all
        /// others align right (3). The first column of a table is the one passed with _Fixed true.
        /// </summary>
        public RColumn(RGridControl grid, Column _Column, bool _Fixed)
        {
            this.ParentGrid = grid;

            TextStyle myTextStyle = RTextStyles.GetStyle(this, null);

            this.Fixed = _Fixed;
            this.ColumnType = _Column.Parent.ResourceFlag ? ClassType.Resource : ClassType.Task;
            this.mColumn = _Column;

            InitializeComponent();

            this.mFont = myTextStyle.CellFont;
            this.mColor = myTextStyle.CellColor;

            _FieldType = _Column.FieldType;
            _AlignData = 1;
            _AlignTitle = 1;
            if (_Column.Parent.ResourceFlag)
            {
                if (_Column.FieldType == 1)
                {
                    _AlignData = 1;
                    _AlignTitle = 1;
                }
                else
                {
                    _AlignData = 3;
                    _AlignTitle = 3;
                }
            }
            else
            {
                if (_Column.FieldType == 14)
                {
                    _AlignData = 1;
                    _AlignTitle = 1;
                }
                else
                {
                    _AlignData = 3;
                    _AlignTitle = 3;
                }
            }

            // Example: a column width of 10 gives ceil(63.0) = 63, which is under 100 and becomes
            // (int)(63 * 1.4) = 88. A width of 20 gives 126, which stays unchanged.
            this._Width = (int)System.Math.Ceiling(mColumn.Width * WidthMultiplier);
            _Width = _Width < 100 ? (int)(_Width * 1.4) : _Width;

            // Runs before the collection assigns Height, so the LineLimit flag below is only set
            // when SetTitle is called again after Height exceeds 18.
            SetTitle();
        }

        public void SetTitle()
        {
            // Field type 65535 clears the title and sets the width to zero, which makes Draw skip
            // the column.
            if (FieldType != 65535)
            {
                HasImage = false;

                // Task field 205 and resource field 86 show image 0 from imageList in place of
                // text.
                if ((FieldType == 205 && ColumnType == ClassType.Task) || 
                    (FieldType == 86 && ColumnType == ClassType.Resource))
                {
                    HasImage = true;
                }

                // An explicit column title wins; otherwise the title comes from the shared table
                // indexed by field type.
                if (mColumn.Title != null && mColumn.Title != string.Empty)
                {
                    Title = mColumn.Title;
                }
                else if (!HasImage && mColumnTitles != null)
                {
                    if (ColumnType == ClassType.Task)
                    {
                        // The fixed first column keeps its current Title (empty unless set before)
                        // when its field type is 23 for tasks or 0 for resources.
                        if (!Fixed || mColumn.FieldType != 23)
                            Title = mColumnTitles.TASK_COLUMNS[mColumn.FieldType];
                    }
                    else
                    {
                        if (!Fixed || mColumn.FieldType != 0)
                            Title = mColumnTitles.RESOURCE_COLUMNS[mColumn.FieldType];
                    }
                }
            }
            else
            {
                Title = "";
                Width = 0;
            }

            // The format is rebuilt on each call, so alignment, line limit and trimming follow the
            // current AlignTitle, Height and TextWrapping.
            mFormat = new StringFormat();
            mFormat.Alignment = (StringAlignment)(AlignTitle - 1);
            if (Height > 18)
                mFormat.FormatFlags = StringFormatFlags.LineLimit;
            if (TextWrapping)
                mFormat.Trimming = StringTrimming.Word;
        }


        public Column GetColumnBase()
        {
            return mColumn;
        }

        private IContainer components;

        private ImageList imageList;

        /// <summary>
        /// Loads the image list from the class's resources; Draw uses only its first image.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RColumn));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.imageList.ImageSize = new System.Drawing.Size(15, 13);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        }


        bool HasImage = false;

        public void Draw(Graphics g, float x)
        {
            Draw(g, x, 0, false, 100, 100);
        }


        /// <summary>
        /// Draws only when Width is positive; the rectangle's width and height are scaled by xZoom
        /// and yZoom as percentages.
        /// </summary>
        public void Draw(Graphics g, float x, float y, bool print, int xZoom, int yZoom)
        {
            if (Width > 0)
            {
                // mFont is replaced by a bold copy on every call; Dispose releases only the copy
                // held at that time.
                if (mFont == null)
                    mFont = new Font("Arial", (float)(7.9), FontStyle.Bold);
                else
                    mFont = new Font(mFont.Name, mFont.Size, FontStyle.Bold);

                if (mFormat == null)
                    mFormat = new StringFormat();

                Font OldFont = mFont;
                if (yZoom != 100)
                {
                    // The starting size is twice the font size when zoomed in and equal to it when
                    // zoomed out. Each loop pass installs a font of size n and then lowers n by
                    // 0.5. The loop stops once the title's measured height fits under Height *
                    // yZoom / 100, or once n is no longer above 2.
                    float n = (yZoom > 100 ? 2 : 1) * mFont.Size;
                    if (n > 2)
                        while (n > 2 && g.MeasureString(Title, mFont).Height >= Height * yZoom / 100)
                        {
                            mFont = new Font(OldFont.Name, n, OldFont.Style);
                            n -= (float)(.5);
                        }
                }
                RectangleF rF = new RectangleF(x, y, Width * xZoom / 100, Height * yZoom / 100);

                if (HasImage)
                {
                    // The source rectangle clips the image to the header area, less 4 pixels of
                    // width and 6 of height, drawn with a 2,3 offset.
                    RectangleF sourceRect = new RectangleF(0, 0, rF.Width - 4, rF.Height - 6);
                    g.DrawImage(imageList.Images[0], x + 2, y + 3, sourceRect, GraphicsUnit.Pixel);
                }
                else
                {
                    // Text is inset 2 pixels from the top, widened by 1 and shortened by 4. Unless
                    // wrapping, it is capped at 16 pixels tall.
                    rF.Y += 2;
                    rF.Width += 1;
                    rF.Height -= 4;

                    if (rF.Height > 16 && !TextWrapping)
                        rF.Height = 16;
                    if (rF.Width > 3 && rF.Height > 3)
                    {
                        if (Title != null)
                            try
                            {
                                // Any exception from DrawString is ignored and the header is left
                                // without text.
                                g.DrawString(Title, mFont, new SolidBrush(mColor), rF, mFormat);
                            }
                            catch { }
                    }
                }
                // Restores the bold font so the next zoomed draw shrinks from the same size.
                mFont = OldFont;
            }
        }

        public override string ToString()
        {
            // Commas become spaces, so the title can be joined into comma-separated text.
            if (Title != null)
                return Title.Replace(",", " ");
            return "";
        }

        public void Dispose()
        {
            Cells.Clear();
            if (imageList != null)
                imageList.Dispose();
            if (mFont != null)
                mFont.Dispose();
        }
    }
    /// <summary>
    /// A list of header columns that mirrors a table's columns; Remove and RemoveAt change both the
    /// list and the table.
    /// </summary>
    public class RColumnsCollection : System.Collections.Generic.List<RColumn>, IDisposable
    {
        public RGridControl ParentGrid;

        Table mTable;

        int mHeight;
        public int Height
        {
            get
            {
                return mHeight;
            }
            // Setting Height copies the value to every column already in the list; Insert applies
            // it to columns added later.
            set
            {
                mHeight = value;
                foreach (RColumn col in this)
                {
                    col.Height = mHeight;
                }
            }
        }


        public void SelectAll()
        {
            foreach (RColumn col in this)
                col.Selected = true;
        }

        public RColumnsCollection(RGridControl grid)
        {
            ParentGrid = grid;
        }

        /// <summary>
        /// Only the first column of _Table is created as Fixed.
        /// </summary>
        public RColumnsCollection(RGridControl grid, Table _Table, int _Height)
        {
            ParentGrid = grid;
            bool IsFirst = true;
            foreach (Column col in _Table.Columns)
            {
                Add(new RColumn(ParentGrid, col, IsFirst));
                IsFirst = false;
            }
            mTable = _Table;
            Height = _Height;
        }

        /// <summary>
        /// Needs the three-argument constructor, since it rebuilds from mTable. It also needs at
        /// least one column, since this[0] is indexed. The replaced columns are dropped from the
        /// list without Dispose.
        /// </summary>
        public void Refresh()
        {
            bool IsFirst = true;
            Clear();
            foreach (Column col in mTable.Columns)
            {
                Add(new RColumn(ParentGrid, col, IsFirst));
                IsFirst = false;
            }
            Height = mHeight;
            this[0].Fixed = true;
        }

        public void Move(RColumn mColumn, RColumn afterColumn)
        {
            if (mColumn != afterColumn)
            {
                // Only the list entry is removed, so the table keeps the moved column.
                base.Remove(mColumn);
                // IndexOf is taken after the removal, so the column lands just before afterColumn.
                // Example: for A,B,C, Move(A, C) gives B,A,C. If afterColumn is not in the list,
                // IndexOf returns -1 and the insert throws.
                Insert(IndexOf(afterColumn), mColumn);
            }
        }

        /// <summary>
        /// Hides List.Insert, so the height is applied only when called through this type.
        /// </summary>
        public new void Insert(int index, RColumn column)
        {
            column.Height = Height;
            base.Insert(index, column);
        }

        public new void Remove(RColumn mColumn)
        {
            base.Remove(mColumn);
            mTable.Columns.Remove(mColumn.GetColumnBase());
        }

        public new void RemoveAt(int index)
        {
            // The same index is used for both lists, which assumes the grid order still matches
            // mTable.Columns. A Move can break that match.
            base.RemoveAt(index);
            mTable.Columns.RemoveAt(index);
        }

        public ArrayList GetListClone()
        {
            // A new ArrayList holding the same RColumn references, so changing it leaves the
            // collection unchanged.
            return new ArrayList(this);
        }

        public System.Collections.Generic.IEnumerable<object> GetList()
        {
            return this;
        }

        /// <summary>
        /// Disposes each column but leaves them in the list.
        /// </summary>
        public void Dispose()
        {
            foreach(RColumn col in this)
                col.Dispose();
        }
    }
}
